using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The scripts share statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test from a new game: an empty engine, the scripts' statics as at start-up, the host's
/// scenes registered and the records and the ranking store in files of the test's own.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly string folder = Directory.CreateTempSubdirectory("game-test").FullName;

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(folder, "prefs.json"));
        Environment.SetEnvironmentVariable("NCMB_STORE", Path.Combine(folder, "ncmb.json"));
        Engine.Reset();
        UnityEngine.Random.InitState(7);
        foreach (var field in typeof(World_master).GetFields(BindingFlags.Public | BindingFlags.Static))
        {
            field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
        }
        World_master.Life = 100;
        World_master.Bullet_Max = 1;
        p_count.PC = 0;
        Array.Clear(load_depth.rank);
        Array.Clear(load_depth.rank_name);
        Array.Clear(load_blocks.block_rank);
        Array.Clear(load_blocks.block_rank_name);
        Scenes.Register("buttons");
    }

    public void Dispose()
    {
        Directory.Delete(folder, true);
    }

    protected static T Find<T>() where T : Component
    {
        return UnityEngine.Object.FindObjectsOfType<T>().First();
    }

    protected static int Count(string name)
    {
        return UnityEngine.Object.FindObjectsOfType<Transform>().Count(t => t.gameObject.name == name);
    }

    protected static string Text(string name)
    {
        return UnityEngine.Object.FindObjectsOfType<UnityEngine.UI.Text>().First(t => t.gameObject.name == name).text;
    }
}
