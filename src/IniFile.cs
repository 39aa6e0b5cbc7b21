using System.Collections.Generic;
using System.IO;
using ZalleDor;

namespace Ini
{
    /// <summary>
    /// Reads and writes a Windows style settings file ([Section] and Key=Value lines) in managed code.
    /// </summary>
    public class IniFile
    {
        public string path;

        public IniFile(string INIPath)
        {
            path = ApplicationPath.LocalPath(INIPath);
        }

        public void IniWriteValue(string Section, string Key, string Value)
        {
            List<string> lines = File.Exists(path) ? new List<string>(File.ReadAllLines(path)) : new List<string>();
            int sectionLine = lines.IndexOf("[" + Section + "]");
            if (sectionLine == -1)
            {
                lines.Add("[" + Section + "]");
                lines.Add(Key + "=" + Value);
            }
            else
            {
                int i = sectionLine + 1;
                for (; i < lines.Count && !lines[i].StartsWith("["); i++)
                {
                    if (lines[i].StartsWith(Key + "="))
                    {
                        lines[i] = Key + "=" + Value;
                        break;
                    }
                }
                if (i == lines.Count || lines[i].StartsWith("["))
                {
                    lines.Insert(i, Key + "=" + Value);
                }
            }
            File.WriteAllLines(path, lines);
        }

        public string IniReadValue(string Section, string Key)
        {
            if (!File.Exists(path))
            {
                return "";
            }
            bool inSection = false;
            foreach (string line in File.ReadAllLines(path))
            {
                if (line.StartsWith("["))
                {
                    inSection = line == "[" + Section + "]";
                }
                else if (inSection && line.StartsWith(Key + "="))
                {
                    return line.Substring(Key.Length + 1);
                }
            }
            return "";
        }
    }
}
