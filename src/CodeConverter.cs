/*
 * Keeps one shared lookup from a code-table number and a code to a row of names. Read fills it
 * from a UTF-8 comma-separated file, replacing any earlier contents, and Convert picks one name
 * from a row, so Convert gives only defaults until Read has run.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace BtjGraph
{
    /// <summary>
    /// JV-Dataのコードを名称に変換するクラスです。
    /// </summary>
    class CodeConverter
    {
        // 唯一のインスタンス
        private static CodeConverter m_Instance = new CodeConverter();
        // 「コード表番号,コード」と名称の辞書
        private Dictionary<string, string[]> m_Names = new Dictionary<string, string[]>();

        /// <summary>
        /// インスタンスを取得する
        /// </summary>
        public static CodeConverter GetInstance()
        {
            return m_Instance;
        }

        /// <summary>
        /// コード変換テーブルを読み込む（1行1コード：コード表番号,コード,名称0,名称1,...）
        /// </summary>
        public void Read(string path)
        {
            m_Names.Clear();
            foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
            {
                string[] cols = line.Split(',');
                if (cols.Length >= 3)
                {
                    // Line "2001,01,A,B" is stored under key "2001,01" with names {A, B}; a
                    // repeated key overwrites the earlier row, and lines with fewer than three
                    // columns are skipped.
                    m_Names[cols[0] + "," + cols[1]] = cols.Skip(2).ToArray();
                }
            }
        }

        /// <summary>
        /// コード表 codeNo のコード code の index 番目の名称を返す。無ければ defaultValue
        /// </summary>
        public string Convert(string codeNo, string code, int index, string defaultValue)
        {
            // A missing key, an index past the row's end or an empty name all give defaultValue.
            if (m_Names.TryGetValue(codeNo + "," + code, out string[] names) && index < names.Length && names[index] != "")
            {
                return names[index];
            }
            return defaultValue;
        }
    }
}
