/*
 * Every frame, fills a five-row block-count leaderboard around the player's rank: two rows above,
 * the player's own row and two below, plus the rank on its own in ranking00. The rank comes from
 * World_master.My_rank2 and the other rows from the static load_blocks arrays, which load_blocks
 * fills asynchronously and rank_menu_canvas clears, so rows read as empty or zero until the fetch
 * lands. Polling in Update is what picks up the late data.
 */
using UnityEngine;
using UnityEngine.UI;
using NCMB;
using UnityEngine.SceneManagement;

public class blocks_rank : MonoBehaviour
{
    /// <summary>
    /// Shows the player's rank alone with its suffix, e.g. 2 becomes 2nd.
    /// </summary>
    public Text ranking00;
    public Text ranking01;
    public Text ranking02;
    public Text ranking03;
    public Text ranking04;
    public Text ranking05;
    public Text ranking06;
    public Text ranking07;
    public Text ranking08;
    public Text ranking09;
    public Text ranking10;
    /// <summary>
    /// Ordinal suffixes per row: index 0 for rank minus 2 up to index 4 for rank plus 2; rank 3
    /// gives st, nd, rd, th, th.
    /// </summary>
    string[] st_th = new string[5];
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        //順位テキスト
        if (World_master.My_rank2 == 1)
        {
            ranking00.text = World_master.My_rank2.ToString() + "st";
            // Rank 1 has no rows above, so indexes 0 and 1 hold dashes.
            st_th[0] = "--";
            st_th[1] = "--";
            st_th[2] = "st";
            st_th[3] = "nd";
            st_th[4] = "rd";
        }
        else if (World_master.My_rank2 == 2)
        {
            ranking00.text = World_master.My_rank2.ToString() + "nd";
            st_th[0] = "--";
            st_th[1] = "st";
            st_th[2] = "nd";
            st_th[3] = "rd";
            st_th[4] = "th";
        }
        else if (World_master.My_rank2 == 3)
        {
            ranking00.text = World_master.My_rank2.ToString() + "rd";
            st_th[0] = "st";
            st_th[1] = "nd";
            st_th[2] = "rd";
            st_th[3] = "th";
            st_th[4] = "th";
        }
        else if (World_master.My_rank2 == 4)
        {
            ranking00.text = World_master.My_rank2.ToString() + "th";
            st_th[0] = "nd";
            st_th[1] = "rd";
            st_th[2] = "th";
            st_th[3] = "th";
            st_th[4] = "th";
        }
        else if (World_master.My_rank2 == 5)
        {
            ranking00.text = World_master.My_rank2.ToString() + "th";
            st_th[0] = "rd";
            st_th[1] = "th";
            st_th[2] = "th";
            st_th[3] = "th";
            st_th[4] = "th";
        }
        else
        {
            // Ranks of 6 and up, and any value outside 1 to 5, use th for every row.
            ranking00.text = World_master.My_rank2.ToString() + "th";
            st_th[0] = "th";
            st_th[1] = "th";
            st_th[2] = "th";
            st_th[3] = "th";
            st_th[4] = "th";
        }

        // The player's row uses the local name and block count, not the server slot at index 2.
        ranking05.text = "[" + World_master.My_rank2 + st_th[2] + "] " + World_master.user_name.ToString();
        ranking06.text = World_master.blokenblocks.ToString();
        //一位なら１位以上を表示しない。
        if (World_master.My_rank2 == 1)
        {
            //上位２名テキスト
            ranking01.text = "[--]";
            // load_blocks clamped its skip to 0 at rank 1, so the list starts at rank 1 and ranks
            // 2 and 3 sit at indexes 1 and 2.
            ranking02.text = "--";
            //ランキング上位１名表示
            ranking03.text = "[--]";
            ranking04.text = "--";
            //下１〜３位
            ranking07.text = "[" + (World_master.My_rank2 + 1) + st_th[3] + "] " + load_blocks.block_rank_name[1];
            ranking08.text = load_blocks.block_rank[1].ToString();
            ranking09.text = "[" + (World_master.My_rank2 + 2) + st_th[4] + "] " + load_blocks.block_rank_name[2];
            ranking10.text = load_blocks.block_rank[2].ToString();

        }
        //二位なら１位のみを表示。
        else if (World_master.My_rank2 == 2)
        {
            //上位２名テキスト
            ranking01.text = "[--]";
            // At rank 2 the skip is also 0: index 0 is rank 1 and indexes 2 and 3 are ranks 3 and
            // 4.
            ranking02.text = "--";
            //ランキング上位1名表示
            ranking03.text = "[" + (World_master.My_rank2 - 1) + st_th[1] + "] " + load_blocks.block_rank_name[0];
            ranking04.text = load_blocks.block_rank[0].ToString();
            //下１〜３位
            ranking07.text = "[" + (World_master.My_rank2 + 1) + st_th[3] + "] " + load_blocks.block_rank_name[2];
            ranking08.text = load_blocks.block_rank[2].ToString();
            ranking09.text = "[" + (World_master.My_rank2 + 2) + st_th[4] + "] " + load_blocks.block_rank_name[3];
            ranking10.text = load_blocks.block_rank[3].ToString();
        }
        //３位以下
        else
        {
            //上位２名テキスト
            ranking01.text = "[" + (World_master.My_rank2 - 2) + st_th[0] + "] " + load_blocks.block_rank_name[0];
            // From rank 3 the fetch skipped rank minus 3 records, so indexes 0 to 4 hold ranks r-2
            // to r+2; rank 7 skips 4, giving ranks 5 to 9.
            ranking02.text = load_blocks.block_rank[0].ToString();
            //ランキング上位3名表示
            ranking03.text = "[" + (World_master.My_rank2 - 1) + st_th[1] + "] " + load_blocks.block_rank_name[1];
            ranking04.text = load_blocks.block_rank[1].ToString();
            //下１〜３位
            ranking07.text = "[" + (World_master.My_rank2 + 1) + st_th[3] + "] " + load_blocks.block_rank_name[3];
            ranking08.text = load_blocks.block_rank[3].ToString();
            ranking09.text = "[" + (World_master.My_rank2 + 2) + st_th[4] + "] " + load_blocks.block_rank_name[4];
            ranking10.text = load_blocks.block_rank[4].ToString();
        }

    }
}
