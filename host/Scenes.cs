// The host's scene builders: they do the engine player's part of loading a scene, composing each
// one from the scripts in src/ on the engine stand-in in stubs/, with the public fields set as the
// scene would set them. Sprites are blank placeholders.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// The scene the game starts in: it reads the records, then moves on to Title.
    /// </summary>
    public const string First = "Load";

    const int Ground = 8, Boss = 9, BossBullet = 10;
    static readonly LayerMask GroundMask = 1 << Ground;
    static readonly Sprite Blank = new Sprite { name = "blank" };

    /// <summary>
    /// The name of the scene built last.
    /// </summary>
    public static string Current { get; private set; }

    /// <summary>
    /// Registers every scene under the name the scripts load; controls is "buttons", "keys" or
    /// "touch".
    /// </summary>
    public static void Register(string controls)
    {
        // The boss shoots from inside itself and the ring it follows, so their layers pass its bullets.
        Physics2D.IgnoreLayerCollision(Boss, BossBullet);
        Add(First, BuildLoad);
        Add("Title", () => BuildTitle(controls));
        Add("Main", () => BuildMain(controls));
        Add("rank_menu", BuildRankMenu);
        Add("depth", BuildDepth);
        Add("blocks", BuildBlocks);
    }

    static void Add(string name, Action build)
    {
        SceneManager.Register(name, () =>
        {
            Current = name;
            Console.WriteLine("load " + name);
            build();
        });
    }

    static void BuildLoad()
    {
        MainCamera();
        var load = new GameObject("GameLoad");
        load.AddComponent<loadgame>();
        load.AddComponent<collisiondesign>();
        new GameObject("Fade").AddComponent<colorchange>().color = new[] { new Color(1f, 0.6f, 0f), new Color(0f, 0.6f, 1f), new Color(0.4f, 0.9f, 0.3f) };
    }

    static void BuildTitle(string controls)
    {
        Solid(new GameObject("Ground"), 0f, -16f, 400f, 16f).layer = Ground;
        Solid(new GameObject("Gate") { tag = "Finish" }, 100f, 0f, 16f, 400f).GetComponent<BoxCollider2D>().isTrigger = true;
        // No contact resolution holds the player up, so the title floor has no gravity.
        GameObject player = Player(0f);
        Wire(player.AddComponent<Title_Player_ctrl>(), ("speed", 50f), ("jumppow", 2000f), ("groundLayer", GroundMask), ("warp", Effect("Warp")));
        if (controls == "keys")
        {
            player.AddComponent<Title_Player_keybord>().groundLayer = GroundMask;
        }
        GameObject carSmoke = Engine.Prefab("CarSmoke");
        carSmoke.AddComponent<SpriteRenderer>().sprite = Blank;
        carSmoke.AddComponent<Rigidbody2D>().gravityScale = 0f;
        carSmoke.AddComponent<car_smoke>();
        GameObject car = Solid(new GameObject("Car"), -200f, 40f, 24f, 12f);
        car.AddComponent<Rigidbody2D>().gravityScale = 0f;
        car.AddComponent<car>().smoke = carSmoke;
        Solid(new GameObject("Sign"), -100f, 40f, 8f, 24f);
        new GameObject("Menu").AddComponent<TransitionButton>();
    }

    static void BuildMain(string controls)
    {
        MainCamera().AddComponent<Pfollow>();
        var sound = new GameObject("01(CriAtomSource)");
        sound.AddComponent<CriAtomSource>();
        sound.AddComponent<SoundMaster>().effect_obj = Effect("MusicEffect");

        GameObject shot = Solid(Engine.Prefab("Shot"), 0f, 0f, 6f, 6f);
        shot.tag = "Shot";
        shot.AddComponent<Rigidbody2D>().gravityScale = 10f;
        shot.AddComponent<shot_ball>();

        GameObject player = Player(10f);
        Component control = controls == "keys" ? player.AddComponent<Player_keybord>()
            : controls == "touch" ? player.AddComponent<Player_pad>() : (Component)player.AddComponent<Player_ctrl>();
        GameObject save = Engine.Prefab("Save");
        save.AddComponent<savegame>();
        Wire(control, ("groundLayer", GroundMask), ("pdead", Effect("PlayerDead")), ("Shot", shot), ("Save", save),
            ("levelup", Prefab<levelup>("Levelup")), ("cloudstop", Prefab<cloudstop>("Cloudstop")));

        GameObject star = Effect("Star"), particle = Effect("Particle");
        GameObject openerL = Prefab<GateOpener_L>("GateOpenerL"), openerR = Prefab<GateOpener_R>("GateOpenerR");
        GameObject Kind<T>(string name) where T : Component
        {
            GameObject prefab = Solid(Engine.Prefab(name), 0f, 0f, 16f, 16f);
            prefab.layer = Ground;
            prefab.AddComponent<CriAtomSource>();
            Wire(prefab.AddComponent<T>(), ("Star", star), ("Particle", particle), ("G_openL", openerL), ("G_opneR", openerR));
            return prefab;
        }
        GameObject block = Kind<block>("Block"), gate = Kind<gate_block>("GateBlock"), sheld = Kind<sheld_block>("SheldBlock");
        sheld.GetComponent<BoxCollider2D>().isTrigger = true;
        GameObject enemy = Kind<Blocks>("Enemy");
        enemy.tag = "Enemy";
        GameObject preset = Kind<Blocks>("Preset");
        preset.GetComponent<BoxCollider2D>().size = new Vector2(176f, 16f);
        var world = new GameObject("World").AddComponent<World_master>();
        world.border = Kind<Blocks>("Border");
        world.prefabs0 = new[] { preset };
        world.prefabs = new[] { block, block, sheld };
        world.prefabs2 = new[] { block, gate, Kind<r_m_block>("RandomMusicBlock") };
        world.prefabs3 = world.prefabs4 = world.prefabs5 = new[] { block, gate, enemy };
        world.music = Kind<m_block>("MusicBlock");
        world.your_rec = Prefab<YourRecord>("YourRecord");

        Texts(new GameObject("Counter").AddComponent<p_count>()).Life = new GameObject("LifeBar").AddComponent<Image>();
        Sprite empty = new Sprite { name = "empty" }, full = new Sprite { name = "full" };
        for (int i = 1; i <= 8; i++)
        {
            var stock = new GameObject("BulletStock" + i);
            stock.AddComponent<SpriteRenderer>();
            Wire(stock.AddComponent(typeof(World_master).Assembly.GetType("bullet_stock" + i)), ("emptySprite", empty), ("fullSprite", full));
        }
        var rankingEnter = new GameObject("RankingEnter");
        rankingEnter.AddComponent<Canvas>();
        rankingEnter.AddComponent<RankingEnter>();
        rankingEnter.AddComponent<TransitionButton>();

        // The wall ball rides 60 units above the player, and the boss follows it.
        GameObject ring = Solid(new GameObject("Ring"), 0f, 60f, 16f, 16f);
        ring.layer = Boss;
        ring.AddComponent<Pfollow>().Y = 60;
        Wire(ring.AddComponent<ball>(), ("Shot", shot), ("adx2", sound));
        GameObject boss = Solid(new GameObject("Scalper") { tag = "Ball" }, 0f, 60f, 16f, 16f);
        boss.layer = Boss;
        boss.AddComponent<CriAtomSource>();
        boss.AddComponent<followball>().ring = ring;
        GameObject bullet = Solid(Engine.Prefab("Bullet"), 0f, 0f, 4f, 4f);
        bullet.tag = "Bullet";
        bullet.layer = BossBullet;
        bullet.AddComponent<bullet>();
        Wire(boss.AddComponent<Scalper>(), ("smoke", Prefab<smoke>("Smoke")), ("bullet", bullet));
    }

    static void BuildRankMenu()
    {
        Texts(new GameObject("RankMenu").AddComponent<rank_menu_canvas>());
        Texts(new GameObject("Entry").AddComponent<ranking_entry>()).inputField = new GameObject("NameField").AddComponent<InputField>();
        new GameObject("Menu").AddComponent<TransitionButton>();
    }

    static void BuildDepth()
    {
        new GameObject("LoadDepth").AddComponent<load_depth>();
        Texts(new GameObject("DepthRank").AddComponent<depth_rank>());
        new GameObject("Menu").AddComponent<TransitionButton>();
    }

    static void BuildBlocks()
    {
        new GameObject("LoadBlocks").AddComponent<load_blocks>();
        Texts(new GameObject("BlocksRank").AddComponent<blocks_rank>());
        new GameObject("Menu").AddComponent<TransitionButton>();
    }

    static GameObject MainCamera()
    {
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        return camera;
    }

    static GameObject Player(float gravityScale)
    {
        GameObject player = Solid(new GameObject("Player") { tag = "Player" }, 0f, 0f, 12f, 16f);
        player.AddComponent<CircleCollider2D>().radius = 6f;
        player.AddComponent<Rigidbody2D>().gravityScale = gravityScale;
        player.AddComponent<Animator>();
        player.AddComponent<CriAtomSource>();
        return player;
    }

    /// <summary>
    /// Places the object with a blank sprite and a box collider of the given size.
    /// </summary>
    static GameObject Solid(GameObject target, float x, float y, float width, float height)
    {
        target.transform.position = new Vector3(x, y, 0f);
        target.AddComponent<SpriteRenderer>().sprite = Blank;
        target.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
        return target;
    }

    // A prefab with a blank sprite and the script T.
    static GameObject Prefab<T>(string name) where T : Component
    {
        GameObject prefab = Engine.Prefab(name);
        prefab.AddComponent<SpriteRenderer>().sprite = Blank;
        prefab.AddComponent<T>();
        return prefab;
    }

    // An effect that shows for a second and goes.
    static GameObject Effect(string name)
    {
        return Prefab<destroy>(name);
    }

    /// <summary>
    /// Gives each public Text field of the component a Text object named after the field.
    /// </summary>
    static T Texts<T>(T component) where T : Component
    {
        foreach (var field in typeof(T).GetFields().Where(f => f.FieldType == typeof(Text)))
        {
            field.SetValue(component, new GameObject(field.Name).AddComponent<Text>());
        }
        return component;
    }

    // Sets those of the named public fields that the component has.
    static void Wire(Component component, params (string field, object value)[] values)
    {
        foreach (var (field, value) in values)
        {
            component.GetType().GetField(field)?.SetValue(component, value);
        }
    }
}
