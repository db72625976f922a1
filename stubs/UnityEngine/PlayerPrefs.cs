// Stand-in for the Unity engine (PlayerPrefs): keys live in memory; Save writes them all to a JSON
// file outside the repository (PLAYERPREFS_FILE, else ~/.config/unity3d/Game/prefs.json), which is
// read back at first use, so progress survives a restart.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        class Store
        {
            public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
        }

        static Store store;

        static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".config", "unity3d", "Game", "prefs.json");

        static Store Keys => store ??= File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) : new Store();

        public static int GetInt(string key, int defaultValue = 0) => Keys.Ints.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetInt(string key, int value) => Keys.Ints[key] = value;
        public static string GetString(string key) => Keys.Strings.TryGetValue(key, out var v) ? v : "";
        public static void SetString(string key, string value) => Keys.Strings[key] = value;
        public static void DeleteAll() => store = new Store();

        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Keys));
        }

        // A new start of the player: what was not saved is gone.
        internal static void Forget() => store = null;
    }
}
