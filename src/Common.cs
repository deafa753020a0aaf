/*
 * Static helpers for the forms: message boxes titled with CurrentApp.Name, error marking on a
 * control through an ErrorProvider, background colours for finishing-place and gate (枠番) labels,
 * and a forgiving string-to-int conversion. No state is shared between calls except the read-only
 * date format string.
 */
using System.Windows.Forms;

namespace BtjGraph
{
    class Common
    {
        /// <summary>
        /// Pattern for DateTime formatting, with zero-padded fields and 24-hour time to the minute.
        /// </summary>
        public static readonly string DateTimeFormat = "yyyy-MM-dd HH:mm";

        /// <summary>
        /// エラーメッセージ表示
        /// </summary>
        /// <param name="msg">メッセージ</param>
        public static void ShowErrorMessage(string msg)
        {
            MessageBox.Show(msg, CurrentApp.Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// 警告メッセージ表示
        /// </summary>
        /// <param name="msg">メッセージ</param>
        /// <returns>メッセージボックス戻り値</returns>
        public static DialogResult ShowWarningMessage(string msg)
        {
            // Returns the button pressed, DialogResult.Yes or DialogResult.No, so the caller can
            // stop on No.
            return MessageBox.Show(msg, CurrentApp.Name, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// メッセージ表示
        /// </summary>
        /// <param name="msg">メッセージ</param>
        /// <returns>メッセージボックス戻り値</returns>
        public static DialogResult ShowMessage(string msg)
        {
            // Offers only an OK button, with the warning icon rather than the error icon used by
            // ShowErrorMessage.
            return MessageBox.Show(msg, CurrentApp.Name, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Shows the box first, then clears the provider so that afterwards only ctl carries the
        /// error mark, with msg as its text.
        /// </summary>
        public static void ShowErrorMessageWithControl(string msg, Control ctl, ErrorProvider provider)
        {
            ShowErrorMessage(msg);
            provider.Clear();
            provider.SetError(ctl, msg);
        }

        /// <summary>
        /// Ranks 1 to 3 each get their own colour; every other value, including 0 or a negative
        /// number, resets the label to transparent.
        /// </summary>
        public static void SetLabelRankColor(Label lbl, int rank)
        {
            if (rank == 1)
            {
                lbl.BackColor = System.Drawing.Color.Yellow;
            }
            else if (rank == 2)
            {
                lbl.BackColor = System.Drawing.Color.Aquamarine;
            }
            else if (rank == 3)
            {
                lbl.BackColor = System.Drawing.Color.LimeGreen;
            }
            else
            {
                lbl.BackColor = System.Drawing.Color.Transparent;
            }
        }

        /// <summary>
        /// int.Parse throws on null, empty, non-numeric or out-of-range text, and each such case is
        /// caught and defaultVal returned: "12" gives 12, "12a" gives 0, and ToInt("", -1) gives
        /// -1.
        /// </summary>
        public static int ToInt(string str, int defaultVal = 0)
        {
            try
            {
                return int.Parse(str);
            }
            catch
            {
            }
            return defaultVal;
        }

        /// <summary>
        /// 枠番の背景色と文字色の取得
        /// </summary>
        /// <param name="wakuban">枠番</param>
        /// <param name="wakuColor">枠番の背景色</param>
        /// <param name="fontColor">枠番の文字色</param>
        public static void GetWakuColor(int wakuban, out System.Drawing.Color wakuColor, out System.Drawing.Color fontColor)
        {
            // Both out values must be assigned on every path, so they start white and the switch
            // overrides them only for gate numbers 1 to 8.
            wakuColor = System.Drawing.Color.White;
            fontColor = System.Drawing.Color.White;
            switch (wakuban)
            {
                case 1:
                    wakuColor = System.Drawing.Color.White;
                    fontColor = System.Drawing.Color.Black;
                    break;
                case 2:
                    wakuColor = System.Drawing.Color.Black;
                    fontColor = System.Drawing.Color.White;
                    break;
                case 3:
                    wakuColor = System.Drawing.Color.Red;
                    fontColor = System.Drawing.Color.White;
                    break;
                case 4:
                    wakuColor = System.Drawing.Color.DodgerBlue;
                    fontColor = System.Drawing.Color.White;
                    break;
                case 5:
                    wakuColor = System.Drawing.Color.Yellow;
                    fontColor = System.Drawing.Color.Black;
                    break;
                case 6:
                    wakuColor = System.Drawing.Color.LimeGreen;
                    fontColor = System.Drawing.Color.White;
                    break;
                case 7:
                    wakuColor = System.Drawing.Color.Orange;
                    fontColor = System.Drawing.Color.Black;
                    break;
                case 8:
                    wakuColor = System.Drawing.Color.Pink;
                    fontColor = System.Drawing.Color.Black;
                    break;
            }
        }

    }
}
