using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace LORDELIX.LIB
{
    /// <summary>
    /// The settings store behind EnvCode: Env.ini in the program's folder, read and written as
    /// UTF-8 with [section] headers and key=value lines.
    /// </summary>
    public static class Env
    {
        private static readonly string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Env.ini");

        /// <summary>
        /// The stored value, or "" when the file, the section or the key is absent.
        /// </summary>
        public static string Read(string section, string key)
        {
            if (!File.Exists(path))
                return "";

            List<string> lines = new List<string>(File.ReadAllLines(path, Encoding.UTF8));
            int i = Find(lines, section, key, out _);
            return i < 0 ? "" : lines[i].Substring(lines[i].IndexOf('=') + 1).Trim();
        }

        /// <summary>
        /// Sets the key's value in its section, adding the section, the key or the file when absent;
        /// every other line stays as it was.
        /// </summary>
        public static void Write(string section, string key, string value)
        {
            List<string> lines = File.Exists(path) ? new List<string>(File.ReadAllLines(path, Encoding.UTF8)) : new List<string>();
            int i = Find(lines, section, key, out int end);

            if (i >= 0)
                lines[i] = key + "=" + value;
            else if (end >= 0)
                lines.Insert(end, key + "=" + value);
            else
            {
                lines.Add("[" + section + "]");
                lines.Add(key + "=" + value);
            }
            File.WriteAllLines(path, lines, Encoding.UTF8);
        }

        /// <summary>
        /// Returns the index of the key's line in the section, or -1; end is the index just after
        /// the section's last line, or -1 when the section is absent.
        /// </summary>
        private static int Find(List<string> lines, string section, string key, out int end)
        {
            end = -1;
            bool inSection = false;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                if (line.StartsWith("["))
                    inSection = line == "[" + section + "]";
                else if (inSection && line.IndexOf('=') > 0 && line.Substring(0, line.IndexOf('=')).Trim() == key)
                    return i;

                if (inSection && line != "")
                    end = i + 1;
            }
            return -1;
        }
    }
}
