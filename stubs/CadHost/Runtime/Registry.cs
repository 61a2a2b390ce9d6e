// Stand-in for the CAD host's registry access (Autodesk.AutoCAD.Runtime.Registry). The registry is
// a text file in the .reg format: "[HKEY_LOCAL_MACHINE\Path\To\Key]" lines open a key and
// "\"Name\"=\"Value\"" lines under it set its string values. The file is the one that the
// CADHOST_REGISTRY environment variable names, else CadHost.reg beside the host program; it is
// read at each OpenSubKey, and a missing file is an empty registry.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Autodesk.AutoCAD.Runtime
{
    public static class Registry
    {
        public static RegistryKey LocalMachine { get; } = new RegistryKey("HKEY_LOCAL_MACHINE");

        internal static string FilePath => Environment.GetEnvironmentVariable("CADHOST_REGISTRY")
            ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CadHost.reg");

        /// The values of every key in the file, by full key path (case aside).
        internal static Dictionary<string, Dictionary<string, object>> Read()
        {
            var keys = new Dictionary<string, Dictionary<string, object>>(StringComparer.OrdinalIgnoreCase);
            if (!File.Exists(FilePath))
                return keys;
            Dictionary<string, object> key = null;
            foreach (string raw in File.ReadAllLines(FilePath))
            {
                string line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    string path = line.Substring(1, line.Length - 2).Trim('\\');
                    if (!keys.TryGetValue(path, out key))
                        keys[path] = key = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                }
                else if (key != null && line.StartsWith("\""))
                {
                    int at = 1;
                    string name = ReadQuoted(line, ref at);
                    if (at < line.Length && line[at] == '=' && at + 1 < line.Length && line[at + 1] == '"')
                    {
                        at += 2;
                        key[name] = ReadQuoted(line, ref at);
                    }
                }
            }
            return keys;
        }

        /// Reads a quoted string whose opening quote is before at, with \\ and \" escapes; at ends
        /// after the closing quote.
        private static string ReadQuoted(string line, ref int at)
        {
            var text = new StringBuilder();
            for (; at < line.Length && line[at] != '"'; at++)
            {
                if (line[at] == '\\' && at + 1 < line.Length)
                    at++;
                text.Append(line[at]);
            }
            at++;
            return text.ToString();
        }
    }
}
