using System.Collections.Generic;
using NCMB;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Jobs 9 to 12: the saved records and the online rankings.
/// </summary>
public class RecordTests : GameTest
{
    /// <summary>
    /// Each call adds a new record, so two calls for one name leave two records.
    /// </summary>
    static void Store(string name, int depth, int blocks)
    {
        var obj = new NCMBObject("HighScore");
        obj["Name"] = name;
        obj["depth"] = depth;
        obj["blokenblocks"] = blocks;
        obj.SaveAsync(e => Assert.Null(e));
    }

    static List<NCMBObject> Stored()
    {
        List<NCMBObject> found = null;
        // found is returned right after FindAsync, so this relies on the callback having already
        // run; otherwise it returns null.
        new NCMBQuery<NCMBObject>("HighScore").FindAsync((list, e) => found = list);
        return found;
    }

    [Fact]
    public void SavegameEncryptsRecordsThatLoadgameReadsBack()
    {
        World_master.blokenblocks = 321;
        World_master.Depth = -1234f;
        new GameObject("Save").AddComponent<savegame>();
        Engine.Frame();
        // 1234 units down is expected as 124 m, which is 123.4 rounded up; the HUD test likewise
        // shows -123 as 13m. A stored string other than "321" means the count is not kept as plain
        // text.
        Assert.Equal(124, World_master.Max_depth);
        Assert.NotEqual("321", PreviewLabs.PlayerPrefs.GetString("blokenblocks"));

        // A shallower run saves its blocks but keeps the deeper record.
        World_master.blokenblocks = 400;
        World_master.Depth = -50f;
        new GameObject("Save").AddComponent<savegame>();
        Engine.Frame();

        // Both values are cleared first, so those asserted after the load can only come from the
        // records: 400 from the newer run and 124 from the deeper one.
        World_master.blokenblocks = 0;
        World_master.Max_depth = 0;
        new GameObject("Load").AddComponent<loadgame>();
        Engine.Frame();
        Assert.Equal(400, World_master.blokenblocks);
        Assert.Equal(124, World_master.Max_depth);
    }

    [Fact]
    public void RankingEntryCreatesThenUpdatesTheRecord()
    {
        World_master.Max_depth = 12;
        World_master.blokenblocks = 34;
        SceneManager.LoadScene("rank_menu");
        Engine.Frame();
        Assert.Equal("???", Text("uname"));
        Assert.Equal("12m", Text("depth"));
        Find<UnityEngine.UI.InputField>().text = "Mole";
        // An empty stored id counts as none, as a missing one does.
        World_master.NCMB_id = string.Empty;
        Find<ranking_entry>().input_name();
        Assert.Equal("OK!", Text("result"));
        Assert.Equal(World_master.NCMB_id, PreviewLabs.PlayerPrefs.GetString("ncmb"));
        Assert.Equal("Mole", PreviewLabs.PlayerPrefs.GetString("name"));

        // Back on the screen later: an empty field keeps the name and the same record is updated.
        Find<TransitionButton>().move_title();
        Assert.Equal("Title", Scenes.Current);
        World_master.Max_depth = 20;
        SceneManager.LoadScene("rank_menu");
        Engine.Frame();
        Find<ranking_entry>().input_name();
        Assert.Equal("OK!", Text("result"));
        // A single record after the second entry means the first was updated in place; the blocks
        // keep their 34.
        NCMBObject record = Assert.Single(Stored());
        Assert.Equal("Mole", record["Name"]);
        // The store gives numbers back as long, so the expected values are long too; a boxed int
        // would not equal them.
        Assert.Equal(20L, record["depth"]);
        Assert.Equal(34L, record["blokenblocks"]);
    }

    [Fact]
    public void RankingEntryReportsAnErrorForARecordNoLongerStored()
    {
        World_master.NCMB_id = "gone";
        SceneManager.LoadScene("rank_menu");
        Engine.Frame();
        Find<ranking_entry>().input_name();
        Assert.Equal("Error!", Text("result"));
        Assert.Empty(Stored());
    }

    [Fact]
    public void RankingEntryReportsAnErrorWhenTheStoreCannotBeWritten()
    {
        // The store path is now the folder itself, a directory, so its file cannot be written.
        System.Environment.SetEnvironmentVariable("NCMB_STORE", folder);
        SceneManager.LoadScene("rank_menu");
        Engine.Frame();
        Find<ranking_entry>().input_name();
        Assert.Equal("Error!", Text("result"));
        Assert.Null(World_master.NCMB_id);
    }

    [Fact]
    public void DepthRankingShowsTopFiveAndNeighbours()
    {
        string[] names = { "A", "B", "C", "D", "E", "F", "G" };
        // Depths run from 100 down to 40. With Me at 55 the order is A, B, C, D, E, Me, F, G, so
        // Me is 6th. Rows 01 to 05 hold the top five, row 06 holds the place, and rows 07 to 09
        // hold the entries above, at and below it.
        for (int i = 0; i < names.Length; i++)
        {
            Store(names[i], 100 - i * 10, 0);
        }
        Store("Me", 55, 0);
        World_master.user_name = "Me";
        World_master.Max_depth = 55;
        SceneManager.LoadScene("rank_menu");
        Find<TransitionButton>().move_depth();
        Assert.Equal("depth", Scenes.Current);
        Engine.Frame();
        Assert.Equal("[1st] A/100m", Text("ranking01"));
        Assert.Equal("[5th] E/60m", Text("ranking05"));
        Assert.Equal("6th", Text("ranking06"));
        Assert.Equal("[5th] E/60m", Text("ranking07"));
        Assert.Equal("[6th] Me/55m", Text("ranking08"));
        Assert.Equal("[7th] F/50m", Text("ranking09"));

        World_master.Max_depth = 200;
        // A second Me record at 200 now leads, so with nobody above it row 07 reads "[--]".
        Store("Me", 200, 0);
        SceneManager.LoadScene("depth");
        Engine.Frame();
        Assert.Equal("[1st] Me/200m", Text("ranking01"));
        Assert.Equal("[--]", Text("ranking07"));
        Assert.Equal("[1st] Me/200m", Text("ranking08"));
        Assert.Equal("[2nd] A/100m", Text("ranking09"));
    }

    [Fact]
    public void BlocksRankingShowsTwoAboveAndTwoBelow()
    {
        // Counts run from 600 down to 100. With Me at 350 the order is A, B, C, Me, D, E, F, so Me
        // is 4th. Each neighbour shown has a name row and the next row for its count: B is in 01
        // with 500 in 02, and E is in 09 with 200 in 10.
        string[] names = { "A", "B", "C", "D", "E", "F" };
        for (int i = 0; i < names.Length; i++)
        {
            Store(names[i], 0, 600 - i * 100);
        }
        Store("Me", 0, 350);
        World_master.user_name = "Me";
        World_master.blokenblocks = 350;
        SceneManager.LoadScene("depth");
        Find<TransitionButton>().move_blocks();
        Assert.Equal("blocks", Scenes.Current);
        Engine.Frame();
        Assert.Equal("4th", Text("ranking00"));
        Assert.Equal("[2nd] B", Text("ranking01"));
        Assert.Equal("500", Text("ranking02"));
        Assert.Equal("[3rd] C", Text("ranking03"));
        Assert.Equal("[4th] Me", Text("ranking05"));
        Assert.Equal("[5th] D", Text("ranking07"));
        Assert.Equal("[6th] E", Text("ranking09"));
        Assert.Equal("200", Text("ranking10"));

        World_master.blokenblocks = 900;
        Store("Me", 0, 900);
        SceneManager.LoadScene("blocks");
        Engine.Frame();
        Assert.Equal("1st", Text("ranking00"));
        Assert.Equal("[--]", Text("ranking03"));
        Assert.Equal("[2nd] A", Text("ranking07"));
        Assert.Equal("[3rd] B", Text("ranking09"));
    }
}
