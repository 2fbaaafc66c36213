/*
 * On start, encrypts and stores the broken block count every time, but stores depth only when this
 * run's metres, rounded up as the HUD does, beat World_master.Max_depth, which is then raised to
 * match.
 */
using UnityEngine;
using UnityEngine.EventSystems;//ラグ回避
using System.Text;//文字コード用

public class savegame : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        string encText = AvoEx.AesEncryptor.Encrypt(World_master.blokenblocks);
        //小数点切り上げ
        int metres = Mathf.CeilToInt(Mathf.Abs(World_master.Depth) / 10f);
        if (World_master.Max_depth < metres)
        {
            //暗号化
            string encText2 = AvoEx.AesEncryptor.Encrypt(metres);
            PreviewLabs.PlayerPrefs.SetString("depth", encText2);
            World_master.Max_depth = metres;
        }
        //暗号化
        PreviewLabs.PlayerPrefs.SetString("blokenblocks", encText);
    }
}
