/*
 * Every frame, writes a depth leaderboard: the fixed top five from load_depth slots 0 to 4, then a
 * three-row window around World_master.My_rank with the row above, the player and the row below.
 * The window rows come from slots 5 to 7, which load_depth fills from the record just above the
 * player, while the player's own row uses the local name and best depth.
 */
using UnityEngine;
using UnityEngine.UI;
using NCMB;
using UnityEngine.SceneManagement;

public class depth_rank : MonoBehaviour
{
    public Text ranking01;
    public Text ranking02;
    public Text ranking03;
    public Text ranking04;
    public Text ranking05;
    public Text ranking06;
    public Text ranking07;
    public Text ranking08;
    public Text ranking09;
    /// <summary>
    /// Ordinal suffixes for the row above, the player and the row below; rank 4 gives rd, th, th.
    /// </summary>
    string[] st_th = new string[3];
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        //ランキング上位１名表示
        if (load_depth.rank_name[0] != null)
        {
            // Only a null first name skips these rows; empty strings left by rank_menu_canvas
            // still fill them, e.g. "[1st] /0m".
            ranking01.text = "[1st] " + load_depth.rank_name[0] + "/" + load_depth.rank[0] + "m";
            ranking02.text = "[2nd] " + load_depth.rank_name[1] + "/" + load_depth.rank[1] + "m";
            ranking03.text = "[3rd] " + load_depth.rank_name[2] + "/" + load_depth.rank[2] + "m";
            ranking04.text = "[4th] " + load_depth.rank_name[3] + "/" + load_depth.rank[3] + "m";
            ranking05.text = "[5th] " + load_depth.rank_name[4] + "/" + load_depth.rank[4] + "m";
        }
        //順位テキスト
        if (World_master.My_rank == 1)
        {
            ranking06.text = World_master.My_rank.ToString() + "st";
            // Rank 1 has no row above, so index 0 is left as it was.
            st_th[1] = "st";
            st_th[2] = "nd";
        }
        else if (World_master.My_rank == 2)
        {
            ranking06.text = World_master.My_rank.ToString() + "nd";
            st_th[0] = "st";
            st_th[1] = "nd";
            st_th[2] = "rd";
        }
        else if (World_master.My_rank == 3)
        {
            ranking06.text = World_master.My_rank.ToString() + "rd";
            st_th[0] = "nd";
            st_th[1] = "rd";
            st_th[2] = "th";
        }
        else if (World_master.My_rank == 4)
        {
            ranking06.text = World_master.My_rank.ToString() + "th";
            st_th[0] = "rd";
            st_th[1] = "th";
            st_th[2] = "th";
        }
        else
        {
            // Rank 5 and up, and any other value, use th for all three rows.
            ranking06.text = World_master.My_rank.ToString() + "th";
            st_th[0] = "th";
            st_th[1] = "th";
            st_th[2] = "th";
        }
        //一位なら１位以上を表示しない。
        if (World_master.My_rank == 1)
        {
            //ランク以上
            ranking07.text = "[--]";
            //ランキング下すぐ一位
            ranking09.text = "[" + (World_master.My_rank + 1) + st_th[2] + "] " + load_depth.rank_name[6] + "/" + load_depth.rank[6] + "m";
        }
        else
        {
            //ランク以上
            ranking07.text = "[" + (World_master.My_rank - 1) + st_th[0] + "] " + load_depth.rank_name[5] + "/" + load_depth.rank[5] + "m";
            //ランキング下すぐ一位
            ranking09.text = "[" + (World_master.My_rank + 1) + st_th[2] + "] " + load_depth.rank_name[7] + "/" + load_depth.rank[7] + "m";
        }
        //自分の順位表示
        ranking08.text = "[" + World_master.My_rank + st_th[1] + "] " + World_master.user_name.ToString() + "/" + World_master.Max_depth + "m";
    }
}
