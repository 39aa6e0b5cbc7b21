/*
 * Each read or write loads the whole file, locates the key with FindKey, and a write then rewrites
 * every line, so nothing is cached between calls.
 */
using System.Collections.Generic;
using System.IO;
using ZalleDor;

namespace Ini
{
    // A Windows style settings file ([Section] and Key=Value lines), read and written in managed code.
    public class IniFile
    {
        public string path;

        public IniFile(string INIPath)
        {
            // The path is normalised once here and used for every later read and write.
            path = ApplicationPath.LocalPath(INIPath);
        }

        // Index of the key's line in its section, or where it belongs (-1: no such section).
        private static int FindKey(List<string> lines, string Section, string Key, out int end)
        {
            // Headers and keys match exactly and case-sensitively, with no trimming, so [Main] and
            // Key= must appear exactly like that.
            int start = lines.IndexOf("[" + Section + "]");
            // The scan stops at the next header or at the end of the file, which leaves end at the
            // section's insertion point: with [A], x=1, [B], a missing key in A gets end = 2.
            for (end = start + 1; start > -1 && end < lines.Count && !lines[end].StartsWith("["); end++)
            {
                if (lines[end].StartsWith(Key + "="))
                {
                    return end;
                }
            }
            return -1;
        }

        public void IniWriteValue(string Section, string Key, string Value)
        {
            List<string> lines = File.Exists(path) ? new List<string>(File.ReadAllLines(path)) : new List<string>();
            int end;
            int line = FindKey(lines, Section, Key, out end);
            if (line > -1)
            {
                lines[line] = Key + "=" + Value;
            }
            else if (lines.Contains("[" + Section + "]"))
            {
                // The new key goes at the end of its section, before the next header.
                lines.Insert(end, Key + "=" + Value);
            }
            else
            {
                // A missing section is appended to the end of the file together with its key.
                lines.AddRange(new[] { "[" + Section + "]", Key + "=" + Value });
            }
            File.WriteAllLines(path, lines);
        }

        public string IniReadValue(string Section, string Key)
        {
            List<string> lines = File.Exists(path) ? new List<string>(File.ReadAllLines(path)) : new List<string>();
            int end;
            int line = FindKey(lines, Section, Key, out end);
            // Returns the text after "Key=", so Port=1100 gives 1100; a missing key and an empty
            // value both give "".
            return line > -1 ? lines[line].Substring(Key.Length + 1) : "";
        }
    }
}
