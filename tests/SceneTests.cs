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
    static GameObject Hit(GameObject target, string tag)
    {
        // The object is named after its tag without "(Clone)", so counts of "Shot(Clone)" or
        // "Bullet(Clone)" include only copies the game itself made. It has no Rigidbody2D, which
        // the physics stub's overlap messages do not need.
        var other = new GameObject(tag) { tag = tag };
        other.transform.position = target.transform.position;
        other.AddComponent<BoxCollider2D>().size = new Vector2(4f, 4f);
        return other;
    }

    [Fact]
    public void StartUpReadsTheRecordsAndMovesOnToTitle()
    {
        PreviewLabs.PlayerPrefs.SetString("name", "Mole");
        PreviewLabs.PlayerPrefs.SetString("blokenblocks", AvoEx.AesEncryptor.Encrypt(77));
        PreviewLabs.PlayerPrefs.SetString("depth", AvoEx.AesEncryptor.Encrypt(31));
        // Nothing is pressed; the scene is expected to stay for 240 frames and to be Title by
        // frame 260.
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
        // Only the blocks record is saved. Both values are expected back at zero over the preset
        // 5s, so one record alone is not taken.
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
        // Life and Gameover are set to a finished run's values, so the checks can see Title reset
        // them to 100 and false.
        World_master.Life = 3;
        World_master.Gameover = true;
        SceneManager.LoadScene("Title");
        var title = Find<Title_Player_ctrl>();
        title.left_movedown();
        Engine.Run(10);
        Assert.Equal(100, World_master.Life);
        Assert.False(World_master.Gameover);
        Assert.True(Player.transform.position.x < -5f);
        // A scale x of -1 is the player mirrored, as after walking left.
        Assert.Equal(-1f, Player.transform.localScale.x);
        title.left_moveup();
        title.jump_movedown();
        Engine.Run(2);
        Assert.True(Player.GetComponent<Rigidbody2D>().velocity.y > 0f);
        title.jump_up();

        // Walking right for 120 frames takes the player into the gate. The player is hidden and
        // frozen, cue 9 has played, one Warp appears, and the car is frozen with its smoke; 60
        // frames later Main is loaded.
        title.right_movedown();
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
        // Registers the "keys" controls, so the Input.Hold and Input.Release calls below drive the
        // player.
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
        // 300 broken blocks are expected to give a stock of 3 right after loading, before any
        // frame runs.
        Assert.Equal(3, World_master.Bullet_Max);
        // Nothing breaks blocks here, so every spawned cell is counted.
        foreach (var collider in Object.FindObjectsOfType<Collider2D>())
        {
            collider.enabled = false;
        }
        // -13 * 16 - 1 = -209 puts the player just past 13 times 16 units down. The counts below
        // expect 12 rows, each with two borders and 11 cells.
        Player.transform.position = new Vector3(0f, -13 * 16f - 1f, 0f);
        Engine.Run(13);
        // Max_depth 40 is drawn at y -400, ten units per metre, as 1234 units shows as 124 m in
        // the record test.
        Assert.Equal(new Vector3(97f, -400f, 0f), GameObject.Find("YourRecord(Clone)").transform.position);
        Assert.Equal(12 * 2, Count("Border(Clone)"));
        Assert.Equal(1, Count("Preset(Clone)"));
        int cells = new[] { "Block(Clone)", "SheldBlock(Clone)", "MusicBlock(Clone)" }.Sum(Count);
        Assert.Equal(12 * 11, cells);
        Assert.InRange(Count("MusicBlock(Clone)"), 1, 4);
        Assert.True(World_master.Depth <= -209f);

        // Far below, the first rows are gone.
        Player.transform.position = new Vector3(0f, -1000f, 0f);
        // With gravity off, the player stays at -1000 through both frames.
        Player.GetComponent<Rigidbody2D>().gravityScale = 0f;
        Engine.Run(2);
        Assert.DoesNotContain(Object.FindObjectsOfType<Blocks>(), b => b.transform.position.y > -360f);
    }

    static void Ground()
    {
        // A 64 by 16 box centred at y -16 spans x -32 to 32 and y -24 to -8.
        var ground = new GameObject("Ground") { layer = 8 };
        ground.transform.position = new Vector3(0f, -16f, 0f);
        ground.AddComponent<BoxCollider2D>().size = new Vector2(64f, 16f);
    }

    [Fact]
    public void MainButtonsPlayerJumpsShootsLevelsUpAndTakesHits()
    {
        SceneManager.LoadScene("Main");
        Ground();
        var control = Find<Player_ctrl>();
        control.jump_movedown();
        Engine.Run(2);
        control.jump_up();
        Assert.Equal(1, Count("Shot(Clone)"));
        Assert.True(Player.GetComponent<Rigidbody2D>().velocity.y > 0f);
        World_master.blokenblocks = 150;
        World_master.combo = 50;
        Engine.Run(3);
        Assert.Equal(1, Count("Levelup(Clone)"));
        Assert.Equal(1, Count("Cloudstop(Clone)"));

        GameObject ball = Hit(Player, "Ball");
        Engine.Frame();
        // The ball costs 10 life and the combo, and the bullet costs 1 more: 100 goes to 90, then
        // to 89.
        Assert.Equal(90, World_master.Life);
        Assert.Equal(0, World_master.combo);
        Assert.Equal(1, World_master.Scalper_status);
        // Scalper_status 1 with the ball tagged Ball_dead is the state from which the Scalper test
        // starts its smoke.
        Assert.Equal("Ball_dead", ball.tag);
        Hit(Player, "Bullet");
        Engine.Frame();
        Assert.Equal(89, World_master.Life);
        control.right_movedown();
        Engine.Run(5);
        Assert.Equal(0f, Player.GetComponent<Rigidbody2D>().velocity.x);
        // Once the shock is over, the left button walks left.
        control.right_moveup();
        control.left_movedown();
        Engine.Run(60);
        // The walking velocity is -50, the same as with the keys and touch controls.
        Assert.Equal(-50f, Player.GetComponent<Rigidbody2D>().velocity.x);
        Assert.Equal(-1f, Player.transform.localScale.x);

        Hit(Player, "Enemy");
        Engine.Run(3);
        Assert.True(World_master.Gameover);
        Assert.False(Player.GetComponent<Renderer>().enabled);
        Assert.Equal(RigidbodyConstraints2D.FreezeAll, Player.GetComponent<Rigidbody2D>().constraints);
        Assert.Equal(1, Count("PlayerDead(Clone)"));
        // Dying after button play saves the records; the keys run below is expected to make no
        // Save(Clone).
        Assert.NotNull(PreviewLabs.PlayerPrefs.GetString("blokenblocks"));
    }

    [Fact]
    public void MainKeysPlayerMovesTurnsShootsAndDiesWithoutSaving()
    {
        Scenes.Register("keys");
        SceneManager.LoadScene("Main");
        Ground();
        Input.Hold("left");
        Engine.Run(5);
        Assert.Equal(-50f, Player.GetComponent<Rigidbody2D>().velocity.x);
        Assert.Equal(-1f, Player.transform.localScale.x);
        Input.Release("left");
        Input.Hold("space");
        Engine.Run(2);
        Assert.Equal(1, Count("Shot(Clone)"));
        Hit(Player, "Enemy");
        Engine.Run(3);
        Assert.True(World_master.Gameover);
        Assert.Equal(1, Count("PlayerDead(Clone)"));
        Assert.Equal(0, Count("Save(Clone)"));
    }

    [Fact]
    public void MainTouchPlayerJumpsOnTheUpperHalfAndWalksOnTheLower()
    {
        Scenes.Register("touch");
        SceneManager.LoadScene("Main");
        Ground();
        // The stub screen is 1920 by 1080, so y 900 is in the upper half (above 540). That gives a
        // jump, which also fires a shot.
        Input.SetTouch(new Vector2(1500f, 900f), TouchPhase.Began);
        Engine.Run(2);
        Assert.Equal(1, Count("Shot(Clone)"));
        // y 100 is in the lower half and x 300 is left of the centre at 960, so the player walks
        // left.
        Input.SetTouch(new Vector2(300f, 100f), TouchPhase.Moved);
        Engine.Run(2);
        Assert.Equal(-50f, Player.GetComponent<Rigidbody2D>().velocity.x);
        Assert.Equal(-1f, Player.transform.localScale.x);
    }

    [Fact]
    public void HudShowsDepthBlocksComboLifeAndStock()
    {
        World_master.Depth = -123f;
        World_master.blokenblocks = 7;
        World_master.combo = 1;
        World_master.Life = 40;
        World_master.Bullet_Max = 3;
        World_master.Bullet_count = 2;
        World_master.interstitial_flag = true;
        SceneManager.LoadScene("Main");
        Engine.Frame();
        // Depth -123 is expected as 13m, which is 12.3 rounded up. A combo of 1 leaves P_count3
        // empty, while 5 shows "5COMBO".
        Assert.Equal("13m", Text("P_count"));
        Assert.Equal("B=7", Text("P_count2"));
        Assert.Null(Text("P_count3"));
        // A life of 40 out of the starting 100 fills the bar to 0.4.
        Assert.Equal(0.4f, Find<UnityEngine.UI.Image>().fillAmount);
        // With interstitial_flag true the Canvas stays on; setting it false turns the Canvas off
        // by the next frame.
        Assert.True(Find<Canvas>().enabled);
        SpriteRenderer Stock(int i) => GameObject.Find("BulletStock" + i).GetComponent<SpriteRenderer>();
        // With 2 of 3 shots in stock, stock 2 shows the full sprite and stock 3 the empty one;
        // stock 4, past the maximum, is hidden.
        Assert.Equal("full", Stock(2).sprite.name);
        Assert.Equal("empty", Stock(3).sprite.name);
        Assert.True(Stock(3).enabled);
        Assert.False(Stock(4).enabled);
        World_master.combo = 5;
        World_master.interstitial_flag = false;
        Engine.Frame();
        Assert.Equal("5COMBO", Text("P_count3"));
        Assert.False(Find<Canvas>().enabled);
    }

    [Fact]
    public void BlocksBreakOpenAndSwitchMusic()
    {
        SceneManager.LoadScene("Main");
        // The player stays put, so no row is spawned.
        Player.GetComponent<Rigidbody2D>().gravityScale = 0f;
        var world = Find<World_master>();
        // These three prefabs make the Block, GateBlock and SheldBlock clones counted below.
        GameObject block = Object.Instantiate(world.prefabs[0], new Vector2(50f, 100f), Quaternion.identity);
        GameObject gate = Object.Instantiate(world.prefabs2[1], new Vector2(-50f, 100f), Quaternion.identity);
        GameObject sheld = Object.Instantiate(world.prefabs[2], new Vector2(50f, -100f), Quaternion.identity);
        Hit(block, "Bullet");
        Hit(gate, "Ball");
        Hit(sheld, "Bullet");
        Engine.Frame();
        Assert.Equal(3, World_master.blokenblocks);
        Assert.Equal(1, World_master.combo);
        Assert.Equal(6, block.GetComponent<CriAtomSource>().lastCue);
        Assert.Equal(2, Count("Star(Clone)"));
        Assert.Equal(3, Count("Particle(Clone)"));
        Assert.Equal(1, Count("GateOpenerL(Clone)"));
        Engine.Run(10);
        Assert.Equal(0, Count("Block(Clone)") + Count("GateBlock(Clone)") + Count("SheldBlock(Clone)"));
        // The gate stood at x -50; after ten frames GateOpenerR is past -40.
        Assert.True(GameObject.Find("GateOpenerR(Clone)").transform.position.x > -40f);
        Engine.Run(50);
        Assert.Equal(0, Count("GateOpenerL(Clone)") + Count("GateOpenerR(Clone)"));

        // A music block set on the player switches to track 1, but it is not counted as broken:
        // the count stays 3.
        Object.Instantiate(world.music, Player.transform.position, Quaternion.identity);
        Engine.Run(2);
        Assert.Equal(1, World_master.CurrentMusic);
        Assert.Equal(3, World_master.blokenblocks);
    }

    [Fact]
    public void SoundMasterSwitchesMusicWithAnEffect()
    {
        SceneManager.LoadScene("Main");
        var world = Find<World_master>();
        Engine.Frame();
        Assert.Equal(0, Count("MusicEffect(Clone)"));
        // Placed on the player, prefabs2[2] picks a track from 1 to 13. Hitting the Ring then
        // steps it up by one, and each change adds one MusicEffect.
        Object.Instantiate(world.prefabs2[2], Player.transform.position, Quaternion.identity);
        Engine.Run(2);
        Assert.InRange(World_master.CurrentMusic, 1, 13);
        Assert.Equal(1, Count("MusicEffect(Clone)"));
        int random = World_master.CurrentMusic;
        Hit(GameObject.Find("Ring"), "Shot");
        Engine.Run(2);
        Assert.Equal(random + 1, World_master.CurrentMusic);
        Assert.Equal(2, Count("MusicEffect(Clone)"));
    }

    [Fact]
    public void ScalperShootsWhileBulletsRemainThenTurnsBackIntoABall()
    {
        SceneManager.LoadScene("Main");
        Player.GetComponent<Rigidbody2D>().gravityScale = 0f;
        GameObject boss = GameObject.Find("Scalper");
        // With 2 bullets in stock, the Scalper that is shot fires them: one is out after the first
        // frame. After 60 frames both have hit the player for 1 each, taking life from 100 to 98.
        World_master.Bullet_count = 2;
        GameObject shot = Hit(boss, "Shot");
        Engine.Frame();
        // Disabling the spent shot's collider drops it from later physics steps, so it cannot
        // begin another overlap.
        shot.GetComponent<Collider2D>().enabled = false;
        Assert.Equal(2, World_master.Scalper_status);
        Assert.Equal(1, Count("Bullet(Clone)"));
        Assert.Equal(2, boss.GetComponent<CriAtomSource>().lastCue);
        Engine.Run(60);
        // Both bullets flew down onto the player.
        Assert.Equal(98, World_master.Life);
        Assert.Equal(0, Count("Bullet(Clone)"));
        Assert.Equal(0, World_master.Scalper_status);

        // Status 1 with the tag Ball_dead is what a ball hitting the player leaves. From it the
        // boss smokes twice within 16 frames and is a Ball again 140 frames later.
        World_master.Scalper_status = 1;
        boss.tag = "Ball_dead";
        Engine.Run(16);
        Assert.Equal(2, Count("Smoke(Clone)"));
        Engine.Run(140);
        Assert.Equal("Ball", boss.tag);
        Assert.Equal(0, World_master.Scalper_status);
        // At game over the boss loses its tag.
        World_master.Gameover = true;
        Engine.Frame();
        Assert.Equal("Untagged", boss.tag);
    }

    [Fact]
    public void BallGrowsOnShotsAndSplitsIntoTwoAtFullSize()
    {
        SceneManager.LoadScene("Main");
        Player.GetComponent<Rigidbody2D>().gravityScale = 0f;
        GameObject ring = GameObject.Find("Ring");
        // Five shots grow the ring from the default scale 1 to 2 and step the music from 0 to 5,
        // one step per shot. The ring ends at the Scalper's position.
        for (int i = 0; i < 5; i++)
        {
            GameObject shot = Hit(ring, "Shot");
            Engine.Frame();
            shot.GetComponent<Collider2D>().enabled = false;
        }
        Assert.Equal(2f, ring.transform.localScale.x, 3);
        Assert.Equal(5, World_master.CurrentMusic);
        Assert.Equal(ring.transform.position, GameObject.Find("Scalper").transform.position);
        // A sixth shot at full size sets the ring back to scale 1 and makes two Shot clones, which
        // are gone within 200 frames.
        Hit(ring, "Shot");
        Engine.Frame();
        Assert.Equal(1f, ring.transform.localScale.x);
        Assert.Equal(2, Count("Shot(Clone)"));
        Engine.Run(200);
        Assert.Equal(0, Count("Shot(Clone)"));
    }
}
