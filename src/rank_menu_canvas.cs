/*
 * On start, puts "???" in place of a null player name and resets every slot of the load_depth and
 * load_blocks ranking arrays to an empty name and zero score; each frame it shows the local best
 * depth, block count and name.
 */
using UnityEngine;
using UnityEngine.UI;
using NCMB;
using UnityEngine.SceneManagement;

public class rank_menu_canvas : MonoBehaviour
{
    public Text depth;
    public Text blocks;
    public Text uname;
    // Use this for initialization
    void Start()
    {
        if (World_master.user_name == null)
        {
            World_master.user_name = "???";
        }
        // The arrays are static, so without this earlier results would still show.
        for (int i = 0; i < load_depth.rank_name.Length; i++)
        {
            load_depth.rank_name[i] = string.Empty;
            load_depth.rank[i] = 0;
        }
        for (int i = 0; i < load_blocks.block_rank_name.Length; i++)
        {
            load_blocks.block_rank_name[i] = string.Empty;
            load_blocks.block_rank[i] = 0;
        }
    }

    // Update is called once per frame
    void Update()
    {
        depth.text = World_master.Max_depth.ToString() + "m";
        blocks.text = World_master.blokenblocks.ToString();
        uname.text = World_master.user_name.ToString();
    }
}
