// Stand-in for Unity's PlayerPrefs: ints and strings kept in a text file (PlayerPrefs.FilePath), read on first use, written by Save().
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> data = new Dictionary<string, object>();
        static bool loaded;
        static string path = string.IsNullOrEmpty(Environment.GetEnvironmentVariable("PLAYERPREFS_FILE")) ? "playerprefs.txt" : Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");

        // File of the saved prefs; setting it reloads from that file on next use; null keeps them in memory only.
        public static string FilePath { get { lock (data) return path; } set { lock (data) { path = value; loaded = false; } } }

        public static int GetInt(string key, int defaultValue = 0) { lock (data) return Data().TryGetValue(key, out var v) && v is int i ? i : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { lock (data) return Data().TryGetValue(key, out var v) && v is string s ? s : defaultValue; }
        public static void SetInt(string key, int value) { lock (data) Data()[key] = value; }
        public static void SetString(string key, string value) { lock (data) Data()[key] = value ?? ""; }
        public static void DeleteAll() { lock (data) Data().Clear(); }

        public static void Save()
        {
            lock (data)
            {
                if (string.IsNullOrEmpty(path)) return;
                var sb = new StringBuilder();
                foreach (var kv in Data())
                    sb.Append(kv.Value is int ? 'i' : 's').Append('\t').Append(Esc(kv.Key)).Append('\t').Append(Esc(kv.Value.ToString())).Append('\n');
                // The prefs are saved as a tab-separated text file, one entry per line. Unity
                // keeps them in a platform store such as the Windows registry.
                File.WriteAllText(path, sb.ToString());
            }
        }

        internal static void ResetInMemory() { lock (data) { data.Clear(); loaded = true; path = null; } }

        static Dictionary<string, object> Data()
        {
            if (loaded) return data;
            loaded = true;
            data.Clear();
            if (string.IsNullOrEmpty(path) || !File.Exists(path)) return data;
            foreach (var line in File.ReadAllLines(path))
            {
                var p = line.Split('\t');
                if (p.Length != 3) continue;
                if (p[0] == "i" && int.TryParse(p[2], out int i)) data[Unesc(p[1])] = i;
                else if (p[0] == "s") data[Unesc(p[1])] = Unesc(p[2]);
            }
            return data;
        }

        static string Esc(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        static string Unesc(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
                char c = s[++i];
                sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
            }
            return sb.ToString();
        }
    }
}
