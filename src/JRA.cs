/*
 * Holds a single shared object that owns the JV-Link wrapper and loads race data through it.
 * Connect must run first to create and initialise the wrapper. GetRaceProgram then builds a
 * RaceProgram, fills each race's Uma list and reads earlier race records into it, reporting
 * progress to a frmProgress along the way. SetPrevRace streams records from one JVOpen session,
 * sends RA records to RaceMaster and SE records to the program, and closes the session on both
 * success and failure.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace BtjGraph
{
    /// <summary>
    /// JRAの処理を提供するクラスです。
    /// </summary>
    class JRA
    {
        /// <summary>
        /// JV-Linkラッパー
        /// </summary>
        public AxJVLinkWrapper JVLink = null;

        // 唯一のインスタンス
        private static JRA m_Instance = new JRA();

        /// <summary>
        /// インスタンスを取得する
        /// </summary>
        public static JRA GetInstance()
        {
            return m_Instance;
        }

        /// <summary>
        /// JRAへ接続する
        /// </summary>
        public void Connect(AxJVDTLabLib.AxJVLink jvlink)
        {
            // A nonzero JVInit return is turned into a BtjJVLinkException that carries the code,
            // so callers handle failure as an exception.
            JVLink = new AxJVLinkWrapper(jvlink);
            int ret = JVLink.JVInit();
            if (ret != 0)
            {
                throw new BtjJVLinkException("JVInit()でエラー発生", ret);
            }
        }

        /// <summary>
        /// JRAから切断する
        /// </summary>
        public void Disconnect()
        {
        }

        /// <summary>
        /// レース出走プログラムを返す
        /// </summary>
        public RaceProgram GetRaceProgram(frmProgress progress)
        {
            RaceProgram program = new RaceProgram();
            // The sub bar counts one step per race. The main bar then jumps to 70, which also
            // resets the sub bar, before the previous-race phase starts.
            progress.InitSub(program.Races.Count());
            foreach (Race race in program.Races)
            {
                race.GetUmaList();
                progress.IncSub();
            }
            progress.SetMain(70);

            // レース前情報を取得する
            SetPrevRace(program, progress);

            return program;
        }

        /// <summary>
        /// レース前情報を取得する。
        /// </summary>
        private void SetPrevRace(RaceProgram program, frmProgress progress)
        {
            // The wrapper comes from the shared instance, so Connect must have been called before
            // this.
            AxJVLinkWrapper jvlink = JRA.GetInstance().JVLink;
            string dataspec = "RCOV"; // レース情報（レース以外）
            string fromtime = "00000000000000";
            int option = 2;
            int readcount = 0; // 読み込み件数
            int downloadcount = 0; // ダウンロード件数
            int i;
            string buff;
            // The line count is not known in advance, so the sub bar gets this fixed maximum.
            // IncSub stops at the maximum, so more lines than this leave the bar full.
            const int MAX = 20000;
            int workCount = 0; // デバッグ用

            // 指定したパラメータに基づきデータ提供サーバへのデータ取得要求を発行する。
            i = jvlink.JVOpen(dataspec, fromtime, option, ref readcount, ref downloadcount, out string timestamp);
            // A failed open throws before the try block, so no JVClose is attempted for a session
            // that never opened.
            if (i != 0) 
            {
                throw new BtjJVLinkException("JVOpen()" + dataspec + "でエラー発生", i);
            }

            try
            {
                // データがあるか。
                if (readcount > 0)
                {
                    progress.InitSub(MAX);
                    RaceMaster master = RaceMaster.GetInstance();
                    while ((buff = jvlink.JVReadLine()) != null)
                    {
                        workCount++;
                        // The first two characters identify the record type. Lines of other types
                        // are read and counted on the progress bar but otherwise ignored.
                        switch (buff.Substring(0, 2))
                        {
                            case "RA": // レース情報（レース）
                                master.Set(buff);
                                break;
                            case "SE": // 馬毎レース情報
                                JVData_Struct_C.CJV_SE_RACE_UMA uma = new JVData_Struct_C.CJV_SE_RACE_UMA(ref buff);
                                program.SetPrevRace(uma);
                                break;
                        }
                        progress.IncSub();
                    }
                }
            }
            catch
            {
                // 読み込み中のエラーでも、開いたデータは閉じる
                jvlink.JVClose();
                // After the session is closed, the bare throw rethrows the original exception with
                // its stack trace, so the caller sees the read error rather than any close result.
                throw;
            }
            // The sub bar is filled to its end whether or not the loop read MAX lines.
            progress.SetSub(MAX);
            

            // Ｊ－ＤａｔａをＣｌｏｓｅする。
            i = jvlink.JVClose(); 
            // On the success path, a nonzero JVClose result is reported as an EzdmException with
            // the code in its message.
            if (i != 0) 
            {
                throw new EzdmException("JVClose()" + dataspec + "の戻り値：" + i.ToString());
            }
        }
    }
}
