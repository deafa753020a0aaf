/*
 * Shared setup for the tests. Init runs the program's start-up once, and Program connects to
 * JV-Link, loads the race program on first use and caches it. Record pulls raw lines for a race
 * out of the sample jvdata files. Parallel test runs are off for the assembly because tests share
 * this cache, CurrentApp.DebugDate, and files that they rename or append to.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using BtjGraph;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BtjGraph.Tests
{
    /// <summary>
    /// プログラムの起動時と同じ初期化と、stubs/jvdata のサンプルデータの読み込み。
    /// </summary>
    static class TestData
    {
        // 中山4R（障害）、中山11R（GIII）、阪神5R、阪神11R
        public const string NakayamaJump = "2026122006050604";
        public const string NakayamaGraded = "2026122006050611";
        public const string HanshinFirst = "2026122009050605";
        public const string HanshinLast = "2026122009050611";

        /// <summary>
        /// Built once by Program and shared by every test that reads it.
        /// </summary>
        private static RaceProgram m_Program;
        private static bool m_IsInit;

        /// <summary>
        /// Program.Main と同じく、アプリケーションを初期化してコード変換テーブルを読み込む
        /// </summary>
        public static void Init()
        {
            // Keeps start-up from running again when many tests call Init.
            if (!m_IsInit)
            {
                CurrentApp.Init();
                CodeConverter.GetInstance().Read(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CodeTable.csv"));
                m_IsInit = true;
            }
        }

        /// <summary>
        /// JRAに接続してレース出走プログラムを読み込む（1回だけ）
        /// </summary>
        public static RaceProgram Program
        {
            get
            {
                if (m_Program == null)
                {
                    Init();
                    JRA.GetInstance().Connect(new AxJVDTLabLib.AxJVLink());
                    // The progress form gets a callback that does nothing.
                    using (frmProgress progress = new frmProgress(p => { }))
                    {
                        m_Program = JRA.GetInstance().GetRaceProgram(progress);
                    }
                }
                return m_Program;
            }
        }

        public static Race Race(string id)
        {
            // Single throws if the ID is not in the program or appears twice.
            return Program.Races.Single(r => r.ID == id);
        }

        /// <summary>
        /// サンプルデータのレコード（dataspec のファイルで、raceId のレースの recordSpec で始まるもの）
        /// </summary>
        public static string Record(string dataspec, string recordSpec, string raceId, int index = 0)
        {
            Init();
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "jvdata", dataspec + ".txt");
            // A line matches when it starts with recordSpec and characters 11 to 26 equal raceId.
            // ElementAt throws when fewer than index+1 lines match, and CRLF is appended to the
            // result.
            return File.ReadAllLines(path, Encoding.UTF8)
                .Where(r => r.StartsWith(recordSpec) && r.Substring(11, 16) == raceId)
                .ElementAt(index) + "\r\n";
        }
    }
}
