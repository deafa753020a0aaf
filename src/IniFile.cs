/*
 * Reads and writes single key=value entries in one section of a Shift-JIS INI file. Each GetValue
 * and SetValue call rereads the whole file through ReadLines and locates the entry with FindKey,
 * matching section and key names without regard to case. SetValue then rewrites the whole file.
 * Section has to be set before either call, because FindKey compares headers against it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace LibIniFile
{
    /// <summary>
    /// INIファイル（[セクション]、キー=値）を読み書きするクラスです。
    /// </summary>
    class IniFile
    {
        private static readonly Encoding m_Encoding = Encoding.GetEncoding("shift_jis");
        // ファイルパス
        private string m_Path;

        /// <summary>
        /// 読み書きするセクション
        /// </summary>
        public string Section { get; set; }

        public IniFile(string path)
        {
            m_Path = path;
        }

        /// <summary>
        /// 値を取得する。ファイル・セクション・キーが無ければ defaultValue
        /// </summary>
        public string GetValue(string key, string defaultValue)
        {
            List<string> lines = ReadLines();
            int index = FindKey(lines, key, out _);
            if (index < 0)
            {
                return defaultValue;
            }
            // The value is everything after the first '=', trimmed, so "Width = 640 " gives "640".
            return lines[index].Substring(lines[index].IndexOf('=') + 1).Trim();
        }

        /// <summary>
        /// 値を設定する。ファイル・セクション・キーが無ければ作成し、他の行はそのまま残す
        /// </summary>
        public void SetValue<T>(string key, T value)
        {
            List<string> lines = ReadLines();
            // The value is turned into text by string concatenation, so its ToString decides what
            // is written, and null writes an empty value.
            string line = key + "=" + value;
            int index = FindKey(lines, key, out int end);
            if (index >= 0)
            {
                lines[index] = line;
            }
            else if (end >= 0)
            {
                // end is the line of the next header, or the list's length when the section runs
                // to the end of the file, so a new key becomes the section's last line.
                lines.Insert(end, line);
            }
            else
            {
                // With no matching section, a new header and the key are appended at the end of
                // the file.
                lines.Add("[" + Section + "]");
                lines.Add(line);
            }
            File.WriteAllLines(m_Path, lines, m_Encoding);
        }

        private List<string> ReadLines()
        {
            if (!File.Exists(m_Path))
            {
                return new List<string>();
            }
            return File.ReadAllLines(m_Path, m_Encoding).ToList();
        }

        /// <summary>
        /// セクション内のキーの行を探す。無ければ -1。end はセクションの終わり（次の見出し）の行で、セクションが無ければ -1
        /// </summary>
        private int FindKey(List<string> lines, string key, out int end)
        {
            end = -1;
            int found = -1;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    // end doubles as an in-section flag: it becomes non-negative at the matching
                    // header, and at the next header it is set to that line and the search stops.
                    if (end >= 0)
                    {
                        end = i;
                        return found;
                    }
                    if (string.Equals(line.Substring(1, line.Length - 2).Trim(), Section, StringComparison.OrdinalIgnoreCase))
                    {
                        end = lines.Count;
                    }
                    continue;
                }
                int eq = line.IndexOf('=');
                // Only the first matching key in the section counts; lines without '=', or with
                // '=' as their first character, are skipped.
                if (end >= 0 && found < 0 && eq > 0 && string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    found = i;
                }
            }
            return found;
        }
    }
}
