/*
 * Sends the local name, best depth and block count to the HighScore class on the server when
 * input_name is called. With no stored record id it creates a record, then keeps the new id and
 * the name in PreviewLabs.PlayerPrefs and flushes them; with an id it overwrites that record and
 * stores only the name. The result text shows OK! or Error! once the save answers.
 */
using UnityEngine;
using NCMB;
using UnityEngine.UI;

public class ranking_entry : MonoBehaviour
{
    public InputField inputField;
    public Text result;

    /// <summary>
    /// One object serves every call; the update path sets its ObjectId to the stored id.
    /// </summary>
    NCMBObject obj = new NCMBObject("HighScore");
    // ユーザー名など他のクラスを書き換える
    public void input_name()
    {
        //入力が空ならスルーする
        if (inputField.text != string.Empty)
        {
            World_master.user_name = inputField.text;
        }

        // With no stored id (missing or empty) a new record is created, and its id is stored so
        // later saves update it.
        if (string.IsNullOrEmpty(World_master.NCMB_id))
        {
            //新規作成
            obj["Name"] = World_master.user_name;
            obj["depth"] = World_master.Max_depth;
            obj["blokenblocks"] = World_master.blokenblocks;

            // SaveAsync returns at once; the id and result text are set only in the callback.
            obj.SaveAsync((NCMBException e) =>
            {
                if (e != null)
                {
                    result.text = ("Error!");
                }
                else
                {
                    //objectIdを取得
                    World_master.NCMB_id = obj.ObjectId;
                    result.text = ("OK!");
                    // Saved so loadgame restores the name and id on the next start.
                    PreviewLabs.PlayerPrefs.SetString("name", World_master.user_name);
                    PreviewLabs.PlayerPrefs.SetString("ncmb", World_master.NCMB_id);
                    // 保存した内容を、ファイルに書き出す。
                    PreviewLabs.PlayerPrefs.Flush();
                }
            });
        }
        else
        {
            //削除されていなかったら
            obj.ObjectId = World_master.NCMB_id;
            obj["Name"] = World_master.user_name;
            obj["depth"] = World_master.Max_depth;
            obj["blokenblocks"] = World_master.blokenblocks;


            obj.SaveAsync((NCMBException e) =>
            {
                if (e != null)
                {
                    result.text = ("Error!");
                }
                else
                {
                    result.text = ("OK!");
                    PreviewLabs.PlayerPrefs.SetString("name", World_master.user_name);
                }
            });
        }

    }
}
