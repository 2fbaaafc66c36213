// The host program: it does the engine player's part for the scripts in src/. It registers the
// scenes (Scenes.cs), loads the first one and steps the engine stand-in's frame loop from commands
// typed on standard input, one a line, as the device and the event system would deliver them.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Flags come in pairs. A flag without a value, an unknown flag or value, or a seed that is not
    /// an integer prints this and exits with 2.
    /// </summary>
    const string Usage = "usage: host [--controls buttons|keys|touch] [--seed N] < commands";

    public static int Main(string[] args)
    {
        string controls = "buttons";
        int seed = 1;
        // The step of 2 takes a flag and its value together. An odd trailing word fails the i + 1
        // check and ends up at the usage error.
        for (int i = 0; i < args.Length; i += 2)
        {
            if (i + 1 < args.Length && args[i] == "--controls" && new[] { "buttons", "keys", "touch" }.Contains(args[i + 1]))
            {
                controls = args[i + 1];
            }
            else if (i + 1 < args.Length && args[i] == "--seed" && int.TryParse(args[i + 1], out seed))
            {
            }
            else
            {
                Console.Error.WriteLine(Usage);
                return 2;
            }
        }
        // The seed is set before the scenes are registered and loaded, so anything they draw while
        // being built repeats for the same seed.
        UnityEngine.Random.InitState(seed);
        Scenes.Register(controls);
        SceneManager.LoadScene(Scenes.First);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            try
            {
                // Text after '#' is a comment. A blank or comment-only line splits into no words
                // and does nothing.
                Command(line.Split('#')[0].Trim());
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
            {
                Console.WriteLine("cannot read: " + line);
            }
        }
        return 0;
    }

    static void Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case null:
                break;
            case "run":
                Engine.Run(int.Parse(words[1]));
                break;
            case "hold":
                Input.Hold(words[1]);
                break;
            case "release":
                Input.Release(words[1]);
                break;
            case "touch":
                // The phase name is matched ignoring case, so "began" and "Began" both work.
                Input.SetTouch(new Vector2(Number(words[1]), Number(words[2])), Enum.Parse<TouchPhase>(words[3], true));
                break;
            case "untouch":
                Input.EndTouch();
                break;
            case "press":
                Press(words[1]);
                break;
            case "type":
                foreach (var field in UnityEngine.Object.FindObjectsOfType<InputField>())
                {
                    // The first four characters are "type", since the line was trimmed before the
                    // switch. Spaces inside the rest are kept. Every input field gets the same
                    // text.
                    field.text = line.Substring(4).Trim();
                }
                break;
            case "show":
                Console.WriteLine("scene " + Scenes.Current);
                foreach (var text in UnityEngine.Object.FindObjectsOfType<Text>())
                {
                    Console.WriteLine($"  {text.gameObject.name}: {text.text}");
                }
                foreach (var image in UnityEngine.Object.FindObjectsOfType<Image>())
                {
                    Console.WriteLine($"  {image.gameObject.name}: fill {image.fillAmount:0.00}");
                }
                break;
            default:
                // An unknown command goes to the same "cannot read" report as a malformed one.
                throw new FormatException();
        }
    }

    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    // A UI button: calls the public method of that name on the scene's script that has it.
    static void Press(string handler)
    {
        foreach (var script in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>())
        {
            // Only public parameterless methods declared by the script's own class count, not
            // inherited ones. The first script that has one wins.
            MethodInfo method = script.GetType().GetMethod(handler, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes);
            if (method != null)
            {
                method.Invoke(script, null);
                return;
            }
        }
        Console.WriteLine("no button calls " + handler);
    }
}
