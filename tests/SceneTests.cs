using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Jobs 1 to 8, through the host's scene builders and the engine stand-in's loop.
/// </summary>
public class SceneTests : GameTest
{
    static GameObject Player => GameObject.Find("Player");

    // An object of the given tag that begins to overlap the target in the next physics step.
    static GameObject Hit(GameObject target, string tag, bool trigger = false)
    {
        var other = new GameObject(tag) { tag = tag };
        other.transform.position = target.transform.position;
        var box = other.AddComponent<BoxCollider2D>();
        box.size = new Vector2(4f, 4f);
        box.isTrigger = trigger;
        return other;
    }

    [Fact]
    public void StartUpReadsTheRecordsAndMovesOnToTitle()
    {
        PreviewLabs.PlayerPrefs.SetString("name", "Mole");
        PreviewLabs.PlayerPrefs.SetString("blokenblocks", AvoEx.AesEncryptor.Encrypt(77));
        PreviewLabs.PlayerPrefs.SetString("depth", AvoEx.AesEncryptor.Encrypt(31));
        SceneManager.LoadScene(Scenes.First);
        Engine.Run(60);
        Assert.Equal("Mole", World_master.user_name);
        Assert.Equal(77, World_master.blokenblocks);
        Assert.Equal(31, World_master.Max_depth);
        Assert.Equal(Color.black, Camera.main.backgroundColor);
        Engine.Run(180);
        Assert.Equal(Scenes.First, Scenes.Current);
        Engine.Run(20);
        Assert.Equal("Title", Scenes.Current);
    }

    [Fact]
    public void StartUpWithOneRecordMissingStartsBothAtZero()
    {
        PreviewLabs.PlayerPrefs.SetString("blokenblocks", AvoEx.AesEncryptor.Encrypt(77));
        World_master.blokenblocks = 5;
        World_master.Max_depth = 5;
        SceneManager.LoadScene(Scenes.First);
        Engine.Frame();
        Assert.Equal(0, World_master.blokenblocks);
        Assert.Equal(0, World_master.Max_depth);
        Assert.Null(World_master.NCMB_id);
    }

    [Fact]
    public void TitleButtonsWalkTurnAndEnterTheGate()
    {
        World_master.Life = 3;
        World_master.Gameover = true;
        SceneManager.LoadScene("Title");
        var title = Find<Title_Player_ctrl>();
        title.right_movedown();
        Engine.Run(10);
        Assert.Equal(100, World_master.Life);
        Assert.False(World_master.Gameover);
        Assert.True(Player.transform.position.x < -5f);
        Assert.Equal(-1f, Player.transform.localScale.x);
        title.right_moveup();
        title.jump_movedown();
        Engine.Run(2);
        Assert.True(Player.GetComponent<Rigidbody2D>().velocity.y > 0f);
        title.jump_up();

        title.left_movedown();
        Engine.Run(120);
        Assert.False(Player.GetComponent<Renderer>().enabled);
        Assert.Equal(RigidbodyConstraints2D.FreezeAll, Player.GetComponent<Rigidbody2D>().constraints);
        Assert.Equal(9, Player.GetComponent<CriAtomSource>().lastCue);
        Assert.Equal(1, Count("Warp(Clone)"));
        Assert.Equal(RigidbodyConstraints2D.FreezeAll, GameObject.Find("Car").GetComponent<Rigidbody2D>().constraints);
        Assert.True(Count("CarSmoke(Clone)") > 0);
        Engine.Run(60);
        Assert.Equal("Main", Scenes.Current);
    }

    [Fact]
    public void TitleKeysWalkJumpAndTurn()
    {
        Scenes.Register("keys");
        SceneManager.LoadScene("Title");
        Input.Hold("left");
        Engine.Run(10);
        Assert.True(Player.transform.position.x < -5f);
        Assert.Equal(-1f, Player.transform.localScale.x);
        Input.Release("left");
        Input.Hold("space");
        Engine.Run(2);
        Assert.Equal(4, Player.GetComponent<CriAtomSource>().lastCue);
        Assert.True(Player.GetComponent<Rigidbody2D>().velocity.y > 0f);
    }

    [Fact]
    public void MainSpawnsRowsAsThePlayerDescends()
    {
        World_master.blokenblocks = 300;
        World_master.Max_depth = 40;
        SceneManager.LoadScene("Main");
        Assert.Equal(3, World_master.Bullet_Max);
        // Nothing breaks blocks here, so every spawned cell is counted.
        foreach (var collider in Object.FindObjectsOfType<Collider2D>())
        {
            collider.enabled = false;
        }
        Player.transform.position = new Vector3(0f, -13 * 16f - 1f, 0f);
        Engine.Run(13);
        Assert.Equal(new Vector3(97f, -400f, 0f), GameObject.Find("YourRecord(Clone)").transform.position);
        Assert.Equal(12 * 2, Count("Border(Clone)"));
        Assert.Equal(1, Count("Preset(Clone)"));
        int cells = new[] { "Block(Clone)", "SheldBlock(Clone)", "MusicBlock(Clone)" }.Sum(Count);
        Assert.Equal(12 * 11, cells);
        Assert.InRange(Count("MusicBlock(Clone)"), 1, 4);
        Assert.True(World_master.Depth <= -209f);

        // Far below, the first rows are gone.
        Player.transform.position = new Vector3(0f, -1000f, 0f);
        Player.GetComponent<Rigidbody2D>().gravityScale = 0f;
        Engine.Run(2);
        Assert.DoesNotContain(Object.FindObjectsOfType<Blocks>(), b => b.transform.position.y > -360f);
    }
}
