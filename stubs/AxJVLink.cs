// JRA-VAN の JV-Link（ActiveX コントロール AxJVDTLabLib.AxJVLink と、その先のデータ提供サーバ）の代替です。
// COM もサーバも無いここでは、EXE と同じフォルダの jvdata\（データ種別ID.txt、1行1レコード、UTF-8）から
// JV-Data レコードを返します。メンバは AxJVLinkWrapper が呼ぶものだけです。
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace AxJVDTLabLib
{
    public class AxJVLink : Control
    {
        private static readonly Encoding m_Encoding = Encoding.GetEncoding("shift_jis");
        // 読み込み中のレコード（null：JVOpen/JVRTOpen されていない）
        private List<string> m_Records;
        private int m_Position;
        private string m_FileName = "";

        /// <summary>
        /// This stub ignores sid and always returns 0, whereas the real JV-Link returns a negative
        /// code when initialisation fails.
        /// </summary>
        public int JVInit(string sid)
        {
            return 0;
        }

        /// <summary>
        /// 作成日（4-11バイト目）が fromdate より後のレコードを開く。無ければ -1
        /// </summary>
        public int JVOpen(string dataspec, string fromdate, int option, ref int readcount, ref int downloadcount, out string lastfiletimestamp)
        {
            // option is ignored and downloadcount is always 0 because records come only from the
            // local jvdata file; the real control can report files to download from the server.
            lastfiletimestamp = "";
            downloadcount = 0;
            if (!Open(dataspec, r => string.CompareOrdinal(r.Substring(3, 8), fromdate.Substring(0, 8)) > 0))
            {
                return -1;
            }
            readcount = m_Records.Count;
            lastfiletimestamp = File.GetLastWriteTime(DataFile(dataspec)).ToString("yyyyMMddHHmmss");
            return 0;
        }

        /// <summary>
        /// レースキー（12-27バイト目）が key で始まるレコードを開く。無ければ -1
        /// </summary>
        public int JVRTOpen(string dataspec, string key)
        {
            return Open(dataspec, r => r.Substring(11, 16).StartsWith(key)) ? 0 : -1;
        }

        /// <summary>
        /// 次のレコードを返す。戻り値はバイト数、0：読込終了、-203：開かれていない
        /// </summary>
        public int JVRead(out string buff, out int size, out string filename)
        {
            buff = "";
            size = 0;
            filename = m_FileName;
            if (m_Records == null)
            {
                return -203;
            }
            if (m_Position >= m_Records.Count)
            {
                return 0;
            }
            buff = m_Records[m_Position++] + "\r\n";
            size = m_Encoding.GetByteCount(buff);
            return size;
        }

        public int JVClose()
        {
            m_Records = null;
            return 0;
        }

        private static string DataFile(string dataspec)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "jvdata", dataspec + ".txt");
        }

        private bool Open(string dataspec, Func<string, bool> match)
        {
            m_Records = null;
            string path = DataFile(dataspec);
            if (!File.Exists(path))
            {
                return false;
            }
            List<string> records = File.ReadAllLines(path, Encoding.UTF8).Where(r => r.Length > 0 && match(r)).ToList();
            if (records.Count == 0)
            {
                return false;
            }
            m_Records = records;
            m_Position = 0;
            m_FileName = Path.GetFileName(path);
            return true;
        }
    }
}
