/*
 * Counts HighScore records with a higher block count than World_master.blokenblocks, sets
 * World_master.My_rank2 to that count plus one, and only then fetches up to five records, sorted
 * descending, into static arrays read by blocks_rank. The fetch is nested in the count callback
 * because its skip depends on the rank. A failure at either step fills every name with an error
 * marker.
 */
using System.Collections.Generic;
using UnityEngine;
using NCMB;
using UnityEngine.SceneManagement;

//ランキング用変数のデータ読み込み
public class load_blocks : MonoBehaviour
{
    int i = 0; // オブジェクトを反復するために

    //ランキング用
    public static int[] block_rank = new int[5];
    public static string[] block_rank_name = new string[5];

    // Use this for initialization
    void Start()
    {
        /*ランキング*/
        //2.下位ランキング読み込み
        //スコア項目でソート
        NCMBQuery<NCMBObject> query = new NCMBQuery<NCMBObject>("HighScore");
        query.OrderByDescending("blokenblocks");
        //World_Master.My_rank以上のデータをカウント
        query.WhereGreaterThan("blokenblocks", World_master.blokenblocks);
        // Only strictly higher scores count, so ties share the player's rank; three higher scores
        // give rank 4.
        query.CountAsync((int count, NCMBException e) => {
            if (e != null)
            {
                //カウント失敗時の処理
                for (int k = 0; k < block_rank_name.Length; k++)
                {
                    block_rank_name[k] = "error_2";
                }
            }
            else
            {
                //取得件数を元に順位計算
                World_master.My_rank2 = count + 1;
                NCMBQuery<NCMBObject> igaiquery = new NCMBQuery<NCMBObject>("HighScore");
                igaiquery.OrderByDescending("blokenblocks");
                //上位３位を表示
                int skip = World_master.My_rank2 - 3;
                // Skip is rank minus 3: rank 7 skips 4 and starts at rank 5; ranks 1 and 2 clamp
                // to 0.
                if (skip < 0) // 1位以上の値にはならないように
                {
                    skip = 0;
                }
                igaiquery.Skip = skip;
                igaiquery.Limit = 5;

                igaiquery.FindAsync((List<NCMBObject> objList, NCMBException e2) =>
                {
                    if (e2 != null)
                    {
                        //検索失敗時の処理
                        for (int k = 0; k < block_rank_name.Length; k++)
                        {
                            block_rank_name[k] = "error_3";
                        }
                    }
                    else
                    {
                        // Records fill slots in sorted order; fewer than five leave later slots
                        // untouched.
                        foreach (NCMBObject obj in objList)
                        {
                            block_rank[i] = System.Convert.ToInt32(obj["blokenblocks"]);
                            block_rank_name[i] = System.Convert.ToString(obj["Name"]);
                            i++;
                        }
                    }
                });
            }
        });
    }
}
