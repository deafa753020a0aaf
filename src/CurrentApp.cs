/*
 * Holds application-wide static state: display name and version, file locations under the user's
 * local application data folder, a debug flag and a clock that can be pinned. Init must run first:
 * it records the executable path that Path depends on, creates the data folder that ErrorLogFile
 * and the ini file live in, reads the debug switch, and then calls Load.
 */
using System;
using System.Windows.Forms;
using System.IO;
using LibIniFile;

namespace BtjGraph
{
    /// <summary>
    /// アプリケーション情報
    /// </summary>
    class CurrentApp
    {
        /// <summary>
        /// アプリケーション名(コピーライト名）
        /// </summary>
        public static string Name
        {
            get
            {
                return "簡単！馬体重グラフ";
            }
        }

        /// <summary>
        /// アプリケーションのバージョン
        /// </summary>
        public static string Version
        {
            get
            {
                return "Ver." + System.Text.RegularExpressions.Regex.Replace(System.Windows.Forms.Application.ProductVersion, @"\.\d+$", "");
            }
        }

        /// <summary>
        /// アプリケーション名＋バージョン
        /// </summary>
        public static string NameWithVersion
        {
            get
            {
                return Name + "  " + Version;
            }
        }

        /// <summary>
        /// EXE名
        /// </summary>
        public static string ExeName
        {
            get
            {
                return System.IO.Path.GetFileName(Application.ExecutablePath);
            }
        }

        public static string PathName
        {
            get; private set;
        }

        /// <summary>
        /// EXEのパス
        /// </summary>
        public static string Path
        {
            get
            {
                // Depends on PathName, which only Init assigns; the trailing backslash lets
                // callers append a file name directly.
                return System.IO.Path.GetDirectoryName(PathName) + @"\";
            }
        }

        /// <summary>
        /// エラーログファイル
        /// </summary>
        public static string ErrorLogFile
        {
            get
            {
                return DataPath + @"ErrorLog.txt";
            }
        }

        /// <summary>
        /// iniファイル
        /// </summary>
        private static string IniPath
        {
            get
            {
                // Uses the full executable file name, so "App.exe" gives "App.exe.ini" inside
                // DataPath.
                return DataPath + CurrentApp.ExeName + ".ini";
            }
        }

        /// <summary>
        /// DateTime.MinValue means no pinned date; any other value is returned by Now in place of
        /// the system clock.
        /// </summary>
        public static DateTime DebugDate = DateTime.MinValue;


        public static bool IsDebug { get; private set; }

        public static DateTime Now
        {
            get
            {
                // Code that reads CurrentApp.Now instead of DateTime.Now can be run against a
                // fixed moment by setting DebugDate.
                if (DebugDate == DateTime.MinValue)
                {
                    return DateTime.Now;
                }
                return DebugDate;
            }
        }

        /// <summary>
        /// データ格納パス
        /// </summary>
        public static string DataPath
        {
            get
            {
                // Ends with a backslash, so ErrorLogFile and IniPath build file paths by plain
                // concatenation.
                return Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\" + Application.ProductName + @"\";
            }
        }

        /// <summary>
        /// アプリケーション初期化
        /// </summary>
        public static void Init()
        {
            PathName = Application.ExecutablePath;

            // ディレクトリ作成 
            if (!System.IO.Directory.Exists(DataPath))
            {
                // Created before Load runs, because Load reads the ini file from this folder.
                System.IO.Directory.CreateDirectory(DataPath);
            }

            String debugArg = "";
            string[] args = System.Environment.GetCommandLineArgs();
            // args[0] is the executable itself, so only the first real argument is checked, and it
            // must equal "-debug" exactly.
            if (args.Length >= 2)
            {
                debugArg = args[1];
            }
            if (debugArg == "-debug")
            {
                IsDebug = true;
            }
            Load();
        }

        /// <summary>
        /// 設定保存
        /// </summary>
        public static void Save()
        {
            IniFile ini = new IniFile(IniPath);
            ini.Section = "Data";
        }

        /// <summary>
        /// 設定読み込み
        /// </summary>
        public static void Load()
        {
            IniFile ini = new IniFile(IniPath);
            ini.Section = "Data";
            ini.GetValue("LastUpdate", Now.ToString());
        }
    }
}
