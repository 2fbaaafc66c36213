// Small working replacement for PreviewLabs.PlayerPrefs: string values kept in one JSON file, named
// by the PLAYERPREFS_FILE environment variable (default playerprefs.json in the working folder).
// Each SetString writes the file, so what is set survives a restart of the program.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace PreviewLabs
{
    public static class PlayerPrefs
    {
        static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.json";

        static Dictionary<string, string> Read()
        {
            return File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new Dictionary<string, string>();
        }

        // A missing key answers null.
        public static string GetString(string key)
        {
            return GetString(key, null);
        }

        public static string GetString(string key, string defaultValue)
        {
            return Read().TryGetValue(key, out string value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            var prefs = Read();
            prefs[key] = value;
            File.WriteAllText(FilePath, JsonSerializer.Serialize(prefs));
        }

        // SetString has already written every value to the file.
        public static void Flush()
        {
        }
    }
}
