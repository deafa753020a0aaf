/*
 * Wraps the JVLink ActiveX control so callers receive its records as plain strings. The expected
 * order is JVInit first, then JVOpen or JVRTOpen, which also record the data spec, then repeated
 * JVReadLine calls until it returns null, then JVClose. The recorded data spec is used only in the
 * text of the BtjJVLinkException that JVReadLine throws on an error code, so callers can see which
 * request failed.
 */
using System;

namespace BtjGraph
{
    /// <summary>
    /// JRA-VAN Data Lab.のJVLinkインタフェースを扱う
    /// </summary>
    public class AxJVLinkWrapper
    {
        private AxJVDTLabLib.AxJVLink m_JVLink;
        /// <summary>
        /// Stays empty until JVOpen or JVRTOpen runs; only JVReadLine's error messages read it.
        /// </summary>
        private string m_DataSpec = "";

        public AxJVLinkWrapper(AxJVDTLabLib.AxJVLink jvlink)
        {
            m_JVLink = jvlink;
        }

        /// <summary>
        /// JVLink の利用を開始処理を行います。
        /// </summary>
        /// <returns>0：正常終了、負値：エラー</returns>
        /// <remarks>他のJVLink関数より先に呼ばれる必要があります。</remarks>
        public int JVInit()
        {
            // The init key joins fixed text with CurrentApp.Version, for example "Ver.1.2.3", so
            // the version reaches the control on every start.
            return m_JVLink.JVInit("YOUR_SA_ID/YOUR_SD_ID/BtjGraph/" + CurrentApp.Version);
        }

        /// <summary>
        /// パラメータで指定されたデータを読み込みます。
        /// </summary>
        /// <param name="dataspec">
        /// 今回取得しようとしているデータ種別IDを指定します
        /// </param>
        /// <param name="fromdate">
        /// データ取得開始日を指定します
        /// </param>
        /// <param name="option">
        /// オプションを指定します。
        /// </param>
        /// <param name="readcount">
        /// 今回のダウンロードによって確保したファイルの個数
        /// </param>
        /// <param name="downloadcount">
        /// 今回サーバーへアクセスして、ダウンロードしてきたファイルの個数
        /// </param>
        /// <param name="lastfiletimestamp">
        /// 最後に作成されたファイルのタイムスタンプ
        /// </param>
        /// <returns>
        /// 0：正常終了、負値：エラー
        /// </returns>
        public int JVOpen(string dataspec, string fromdate, int option, ref int readcount, ref int downloadcount, out string lastfiletimestamp)
        {
            m_DataSpec = dataspec;
            return m_JVLink.JVOpen(dataspec, fromdate, option, ref readcount, ref downloadcount,
                                   out lastfiletimestamp);
        }

        /// <summary>
        /// Works like JVOpen but makes the real-time request, and it also records dataspec for
        /// later error messages.
        /// </summary>
        public int JVRTOpen(string dataspec,string key)
        {
            m_DataSpec = dataspec;
            return m_JVLink.JVRTOpen(dataspec, key);
        }

        /// <summary>
        /// 文字列型変数へデータを読みこむ
        /// 引数渡しのためにnew stringしているのがいやなかんじ
        /// </summary>
        /// <returns></returns>
        public string JVReadLine()
        {
            string buffer = new string('\0', 110000);
            string filename = new string('\0', 256);
            int buffsize = 110000;
            // Loops because some return codes mean no record is ready yet rather than end or
            // failure; only a positive code or 0 leaves without throwing.
            while (true)
            {
                int retval = m_JVLink.JVRead(out buffer, out buffsize, out filename);
                // A positive value is the length of the record now held in buffer, so the buffer
                // is returned as is.
                if (retval > 0)
                {
                    return buffer;
                }
                switch (retval)
                {
                    case 0: // 読込終了
                        // null is the end-of-data signal that callers loop on.
                        return null;
                    case -1: // ファイルの区切り。続けてJVReadする。
                        continue;
                    case -3: // ダウンロード中。少し待って再実行する。
                        // Sleeping 1 ms keeps the retry from spinning at full speed while the
                        // download finishes.
                        System.Threading.Thread.Sleep(1);
                        continue;
                    case -20: // JVInitが行われていない
                        throw new BtjJVLinkException("JVInit()が行われていません。" + m_DataSpec, retval);
                    case -203: // JVOpenが行われていない
                        throw new BtjJVLinkException("JVOpen()が行われていません。" + m_DataSpec, retval);
                    case -503: // ファイルが存在しない
                        throw new BtjJVLinkException(filename + "が存在しません。" + m_DataSpec, retval);
                    // Any other code is wrapped with its value in ErrorNo, so callers can tell
                    // failures apart.
                    default:
                        throw new BtjJVLinkException("JVRead()でエラー発生（" + m_DataSpec + "）", retval);
                }
            }
        }

        /// <summary>
        /// JVLink 利用終了処理をおこないます
        /// </summary>
        /// <returns>
        /// 0：正常終了、負値：エラー
        /// </returns>
        public int JVClose()
        {
            return m_JVLink.JVClose();
        }
    }
}
