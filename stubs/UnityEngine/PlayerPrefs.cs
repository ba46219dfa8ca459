// Stand-in for Unity's PlayerPrefs, written for this project: keys are kept in memory, read from
// a plain text file at first use and written to it on Save(). The file is the one named by the
// environment variable GAME_PREFS, else playerprefs.txt in the working folder.
// One line a key: name, a tab, the value (strings escape backslash, tab and new line).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;

        static string FilePath => Environment.GetEnvironmentVariable("GAME_PREFS") is { Length: > 0 } p ? p : "playerprefs.txt";

        static Dictionary<string, string> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, string>();
                if (File.Exists(FilePath))
                    foreach (string line in File.ReadAllLines(FilePath).Where(l => l.Contains('\t')))
                    {
                        int tab = line.IndexOf('\t');
                        values[line.Substring(0, tab)] = Unescape(line.Substring(tab + 1));
                    }
                return values;
            }
        }

        /// <summary>Forgets what is in memory, so that the next use reads the file again (a new start of the game).</summary>
        public static void Reload() => values = null;

        public static void SetInt(string key, int value) => Values[key] = value.ToString(CultureInfo.InvariantCulture);

        public static int GetInt(string key, int defaultValue = 0) =>
            Values.TryGetValue(key, out string v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : defaultValue;

        public static void SetString(string key, string value) => Values[key] = value ?? "";

        public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out string v) ? v : defaultValue;

        public static bool HasKey(string key) => Values.ContainsKey(key);

        public static void DeleteAll() => Values.Clear();

        public static void Save() =>
            File.WriteAllLines(FilePath, Values.OrderBy(p => p.Key, StringComparer.Ordinal).Select(p => p.Key + "\t" + Escape(p.Value)));

        static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n");

        static string Unescape(string s)
        {
            var sb = new System.Text.StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
                char next = s[++i];
                sb.Append(next == 't' ? '\t' : next == 'n' ? '\n' : next);
            }
            return sb.ToString();
        }
    }
}
