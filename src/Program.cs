/*
 * Starts the application. It installs handlers for UI-thread and other unhandled exceptions,
 * initialises CurrentApp and loads the code table, then allows only one running copy by taking a
 * named Mutex before opening frmMain. Both handlers go through ShowErrorMessage, which appends the
 * message and stack trace to the error log and then displays them.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Text;

namespace BtjGraph
{
    /// <summary>
    /// アプリケーションエントリです。
    /// </summary>
    static class Program
    {
        /// <summary>
        /// アプリケーション入口
        /// </summary>
        [STAThread]
        static void Main()
        {
            // スレッドの例外ハンドラ
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);

            // UI以外の例外ハンドラ
            Thread.GetDomain().UnhandledException += Application_UnhandledException;

            // アプリケーションで最初に表示されるコントロールの外観をユーザーのオペレーティング システムで
            // 設定された外観に合せて設定します。次に Application.Run が呼び出される前に、コントロールが
            // プロセスに作用できるようにする必要があります。
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // アプリケーション全体で共通なクラスを初期化する。
            CurrentApp.Init();

            // コード変換テーブルを読み込む
            CodeConverter.GetInstance().Read("CodeTable.csv");

            // 重複起動を禁止するためにミューテックスを作成します。
            string mutexName = $"{CurrentApp.ExeName}Mutex";
            // The name is built from CurrentApp.ExeName, so CurrentApp.Init must run first. Every
            // copy of the same executable opens the same named mutex.
            Mutex mutex = new Mutex(false, mutexName);

            // try-finallyで囲って確実に開放する。
            bool gotHandleFlg = false;
            try
            {
                // 所有権を得られない場合は多重起動と判断。
                try
                {
                    // A timeout of 0 tests ownership without waiting, so a second copy fails at
                    // once instead of blocking.
                    gotHandleFlg = mutex.WaitOne(0, false);
                }
                catch (AbandonedMutexException)
                {
                    // An abandoned mutex means an earlier copy ended without releasing it. WaitOne
                    // still grants ownership in that case, so startup continues.
                    gotHandleFlg = true;
                }
                if (gotHandleFlg == false)
                {
                    Common.ShowErrorMessage("多重起動はできません。");
                    // Returning inside the try still runs the finally block, which closes the
                    // handle without releasing it, since ownership was never taken.
                    return;
                }

                // メインウィンドウを開く。
                Application.Run(new frmMain());
            }
            finally
            {
                // 所有権を開放する。
                if (gotHandleFlg)
                {
                    // Only the owning thread may call ReleaseMutex, which is why the flag is
                    // checked first.
                    mutex.ReleaseMutex();
                }
                mutex.Close();
            }
        }

        /// <summary>
        /// スレッドの例外ハンドラ
        /// </summary>
        public static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            ShowErrorMessage(e.Exception);
        }

        /// <summary>
        /// スレッド以外の例外ハンドラ
        /// </summary>
        public static void Application_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject is typed as object, so anything that is not an Exception is ignored.
            if (e.ExceptionObject is Exception ex)
            {
                ShowErrorMessage(ex);
            }
        }

        /// <summary>
        /// エラーメッセージを画面表示する。
        /// </summary>
        public static void ShowErrorMessage(Exception ex)
        {
            string msg = "【エラー内容】" + Environment.NewLine
                       + ex.Message + Environment.NewLine
                       + Environment.NewLine
                       + "【スタックトレース】" + Environment.NewLine
                       + ex.StackTrace;
            // The message is shown even when the log cannot be written.
            try
            {
                // エラーログにも残す。
                Encoding enc = Encoding.GetEncoding("shift_jis");
                // The log is opened in append mode, and each entry is separated by a dashed line
                // and stamped with CurrentApp.Now.
                using (StreamWriter sw = new StreamWriter(CurrentApp.ErrorLogFile, true, enc))
                {
                    sw.WriteLine("---------------------------------------------");
                    sw.WriteLine(CurrentApp.Now.ToString());
                    sw.WriteLine();
                    sw.WriteLine(msg);
                }
            }
            catch
            {
                ;
            }
            Common.ShowErrorMessage($"エラーが発生しました。開発元にお知らせください" + Environment.NewLine + Environment.NewLine + msg);
        }
    }
}
