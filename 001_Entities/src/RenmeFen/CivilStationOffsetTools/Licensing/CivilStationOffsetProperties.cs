/*
 * Keeps one cached instance, loaded lazily from the settings file in WorkingPath and reloaded on
 * the next Properties read whenever WorkingPath has changed. The constructor parses the file once,
 * and every setProperty call rewrites the whole file from the in-memory dictionary. Keys and
 * values are escaped on write and unescaped on read, so backslashes, line breaks and '=' survive
 * the round trip.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace RenmeFen.CivilStationOffsetTools.Licensing
{
    /// <summary>
    /// The plug-in's stored settings (licence keys, registration flags, the accepted agreement), kept
    /// as name=value lines in a file under WorkingPath. A name never set reads as an empty string.
    /// </summary>
    public sealed class CivilStationOffsetProperties
    {
        private const string FileName = "CivilStationOffsetTools.properties";

        private static CivilStationOffsetProperties properties;

        private readonly string folder;
        private readonly Dictionary<string, string> values = new Dictionary<string, string>();

        /// <summary>
        /// The plug-in's working folder under the user's application data.
        /// </summary>
        public static string WorkingPath { get; set; } =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "RenmeFen", "CivilStationOffsetTools");

        /// <summary>
        /// The settings stored under the current WorkingPath.
        /// </summary>
        public static CivilStationOffsetProperties Properties
        {
            get
            {
                // An instance obtained before WorkingPath changed still reads and writes its own
                // folder, because folder is fixed when it is built.
                if (properties == null || properties.folder != WorkingPath)
                    properties = new CivilStationOffsetProperties(WorkingPath);
                return properties;
            }
        }

        private CivilStationOffsetProperties(string folder)
        {
            this.folder = folder;
            string path = Path.Combine(folder, FileName);
            if (!File.Exists(path))
                return;
            foreach (string line in File.ReadAllLines(path))
            {
                int eq = line.IndexOf('=');
                // The split is at the first '=', which is safe because Escape writes '=' as \e;
                // lines with no '=' or an empty name are skipped, and a repeated name keeps its
                // last value.
                if (eq > 0)
                    values[Unescape(line.Substring(0, eq))] = Unescape(line.Substring(eq + 1));
            }
        }

        public string getProperty(string name)
        {
            string value;
            return values.TryGetValue(name, out value) ? value : string.Empty;
        }

        public void setProperty(string name, string value)
        {
            // A null value is stored as empty text, so it reads back the same as a name that was
            // never set.
            values[name] = value ?? string.Empty;

            Directory.CreateDirectory(folder);
            var text = new StringBuilder();
            foreach (KeyValuePair<string, string> pair in values)
                text.Append(Escape(pair.Key)).Append('=').Append(Escape(pair.Value)).Append('\n');
            File.WriteAllText(Path.Combine(folder, FileName), text.ToString());
        }

        private static string Escape(string s)
        {
            // Backslashes are doubled first; otherwise the backslashes added by the later escapes
            // would be doubled too. For example, x=1\y is written as x\e1\\y.
            return s.Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\r", "\\r").Replace("=", "\\e");
        }

        private static string Unescape(string s)
        {
            var result = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                // A backslash at the very end is kept as it is. After any other backslash, n, r
                // and e become a line feed, a carriage return and '=', and any other character is
                // taken literally, so \\ gives one backslash.
                if (s[i] != '\\' || i + 1 == s.Length)
                {
                    result.Append(s[i]);
                    continue;
                }
                char c = s[++i];
                result.Append(c == 'n' ? '\n' : c == 'r' ? '\r' : c == 'e' ? '=' : c);
            }
            return result.ToString();
        }
    }
}
