/*
 * Starts two independent server queries on HighScore sorted by depth and stores the results in
 * static arrays read by depth_rank. The first fetches the five deepest records into slots 0 to 4.
 * The second counts records deeper than World_master.Max_depth, sets World_master.My_rank to that
 * count plus one, then fetches three records starting one rank above the player into slots 5 to 7.
 * Each callback writes its own slots with its own counter, so the order in which they finish does
 * not matter.
 */
using System.Collections.Generic;
using UnityEngine;
using NCMB;
using UnityEngine.SceneManagement;

//ランキング用変数のデータ読み込み
public class load_depth : MonoBehaviour
{
    /// <summary>
    /// i walks slots 0 to 4 and ii slots 5 to 7; neither is reset, so each instance fills each
    /// range once.
    /// </summary>
    int i = 0, ii = 5; // オブジェクトを反復するために

    //ランキング用
    public static int[] rank = new int[8];
    public static string[] rank_name = new string[8];

    // Use this for initialization
    void Start()
    {
        /*ランキング*/
        //1.上位ランキング読み込み
        //スコア項目でソート
        NCMBQuery<NCMBObject> topquery = new NCMBQuery<NCMBObject>("HighScore");
        topquery.OrderByDescending("depth");
        //上位３位を表示
        topquery.Limit = 5;
        topquery.FindAsync((List<NCMBObject> objList, NCMBException e) =>
        {
            if (e != null)
            {
                //検索失敗時の処理
                rank_name[0] = "error_1";
                rank_name[1] = "error_1";
                rank_name[2] = "error_1";
                rank_name[3] = "error_1";
                rank_name[4] = "error_1";
            }
            else
            {
                foreach (NCMBObject obj in objList)
                {
                    rank[i] = System.Convert.ToInt32(obj["depth"]);
                    rank_name[i] = System.Convert.ToString(obj["Name"]);
                    i++;
                }
            }
        });

        //2.下位ランキング読み込み
        //スコア項目でソート
        NCMBQuery<NCMBObject> query = new NCMBQuery<NCMBObject>("HighScore");
        //World_Master.My_rank以上のデータをカウント
        query.WhereGreaterThan("depth", World_master.Max_depth);
        query.CountAsync((int count, NCMBException e) => {
            if (e != null)
            {
                // Failures of the window queries mark only slot 7.
                rank_name[7] = "error_2";
            }
            else
            {
                //取得件数を元に順位計算
                World_master.My_rank = count + 1;
                NCMBQuery<NCMBObject> igaiquery = new NCMBQuery<NCMBObject>("HighScore");
                igaiquery.OrderByDescending("depth");
                //上位３位を表示
                int skip = World_master.My_rank - 2;
                // Skip is rank minus 2: rank 5 skips 3 records, giving ranks 4 to 6; rank 1 clamps
                // to 0, giving ranks 1 to 3.
                if (skip < 0) // 1位以上の値にはならないように
                {
                    skip = 0;
                }
                igaiquery.Skip = skip;
                igaiquery.Limit = 3;

                igaiquery.FindAsync((List<NCMBObject> objList, NCMBException e2) =>
                {
                    if (e2 != null)
                    {
                        //検索失敗時の処理
                        rank_name[7] = "error_3";
                    }
                    else
                    {
                        foreach (NCMBObject obj in objList)
                        {
                            rank[ii] = System.Convert.ToInt32(obj["depth"]);
                            rank_name[ii] = System.Convert.ToString(obj["Name"]);
                            ii++;
                        }
                    }
                });


            }

        });
    }
}
