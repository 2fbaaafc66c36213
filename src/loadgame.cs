/*
 * On start, restores the player's name and server record id from PreviewLabs.PlayerPrefs, then the
 * encrypted block count and best depth. If either score key is missing, marked by the default
 * "non", both scores reset to zero; otherwise both are decrypted with AvoEx.AesEncryptor into
 * World_master.
 */
using UnityEngine;
using System.Text;//文字コード用

public class loadgame : MonoBehaviour
{
    string encText;
    string encText2;

    // Use this for initialization
    void Start()
    {
        //ローカルから名前読み込み
        World_master.user_name = PreviewLabs.PlayerPrefs.GetString("name");
        //ローカルからobjectId読み込み
        World_master.NCMB_id = PreviewLabs.PlayerPrefs.GetString("ncmb");

        encText = PreviewLabs.PlayerPrefs.GetString("blokenblocks", "non");
        encText2 = PreviewLabs.PlayerPrefs.GetString("depth", "non");

        //空だった時用
        if (encText == "non" || encText2 == "non")
        {
            //Blocks
            Debug.Log("nashi");
            World_master.blokenblocks = 0;
            //depth.
            World_master.Max_depth = 0;
        }
        //ローカルからアイテムｚ読み込み
        else
        {
            //Blocks
            World_master.blokenblocks = AvoEx.AesEncryptor.DecryptInt(encText);
            //depth.
            World_master.Max_depth = AvoEx.AesEncryptor.DecryptInt(encText2);
        }
    }
}
