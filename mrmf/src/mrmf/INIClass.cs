/*
 * Keeps settings as plain text lines. Every read or write loads the whole file and finds section
 * headers and key lines by case-insensitive match, and every write saves all lines back. Writes
 * change the first matching section; reads return the first matching key line found.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace mrmf
{
    /// <summary>
    /// ini 文件读写：默认为程序目录下的 SGJXCPOS.ini；节和键不区分大小写，没有的键读出 ""。
    /// </summary>
    public class INIClass
    {
        public string inipath;

        public INIClass()
        {
            inipath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "SGJXCPOS.ini");
        }

        private List<string> DuQu()
        {
            // A missing file counts as no lines, so the first write creates it.
            return File.Exists(inipath) ? new List<string>(File.ReadAllLines(inipath, Encoding.UTF8)) : new List<string>();
        }

        private static bool ShiJie(string line, string section)
        {
            line = line.Trim();
            // Headers match ignoring outer spaces and case, so "  [ Set ] " matches "SET".
            return line.StartsWith("[") && line.EndsWith("]")
                && string.Equals(line.Substring(1, line.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase);
        }

        private static bool ShiJian(string line, string key)
        {
            int i = line.IndexOf('=');
            // The key is the text before the first '=', so "k = a=b" has key "k"; a line without
            // '=', or starting with it, never matches.
            return i > 0 && string.Equals(line.Substring(0, i).Trim(), key, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 写入 ini 文件：有该键则替换，否则加在节末尾，没有该节则新建。
        /// </summary>
        public void IniWriteValue(string Section, string Key, string Value)
        {
            List<string> lines = DuQu();
            int jie = lines.FindIndex(l => ShiJie(l, Section));
            if (jie < 0)
            {
                lines.Add("[" + Section + "]");
                lines.Add(Key + "=" + Value);
            }
            else
            {
                // The section ends at the next header or at the file end. For lines [A], x=1, [B],
                // writing y to A gives end 2, searches only index 1, and inserts y=2 before [B].
                int end = lines.FindIndex(jie + 1, l => l.Trim().StartsWith("["));
                if (end < 0) end = lines.Count;
                int jian = lines.FindIndex(jie + 1, end - jie - 1, l => ShiJian(l, Key));
                if (jian >= 0) lines[jian] = Key + "=" + Value;
                else lines.Insert(end, Key + "=" + Value);
            }
            File.WriteAllLines(inipath, lines.ToArray(), new UTF8Encoding(false));
        }

        /// <summary>
        /// 读出 ini 文件中的值，没有时为 ""。
        /// </summary>
        public string IniReadValue(string Section, string Key)
        {
            bool zaiJie = false;
            foreach (string line in DuQu())
            {
                // Each header line resets zaiJie, so key lines count only while inside a header
                // named Section.
                if (line.Trim().StartsWith("[")) zaiJie = ShiJie(line, Section);
                else if (zaiJie && ShiJian(line, Key)) return line.Substring(line.IndexOf('=') + 1).Trim();
            }
            return "";
        }
    }
}
