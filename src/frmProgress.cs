/*
 * Shows a dialog with a main and a sub progress bar while data is loaded on the UI thread. The
 * constructor stores a callback. The timer that InitializeComponent enables fires once after the
 * form starts running, disables itself and calls the callback with the form, so the loading code
 * runs while the dialog is on screen. That code drives the main bar with SetMain and the sub bar
 * with InitSub, IncSub and SetSub, while DoEvents keeps the dialog repainting.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace BtjGraph
{
    /// <summary>
    /// 進捗表示ウィンドウです。
    /// </summary>
    class frmProgress : Form
    {
        // 完了時のコールバック
        private ProgressCallBack m_Callback;
        // サブ進捗のインクリメント回数
        private int debugSubCount;

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private IContainer components;
        private Label label1;
        private ProgressBar pbrProgressMain;
        private ProgressBar pbrProgressSub;
        private Timer timer1;

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="callback"></param>
        public frmProgress(ProgressCallBack callback)
        {
            InitializeComponent();
            m_Callback = callback;
            Text = CurrentApp.Name;
        }

        /// <summary>
        /// タイマーイベント
        /// </summary>
        private void timer1_Tick(Object sender, EventArgs e)
        {
            // Disabling the timer first keeps the callback from starting again on a later tick,
            // since DoEvents inside the callback would otherwise process further ticks.
            timer1.Enabled = false;

            m_Callback(this);
        }

        /// <summary>
        /// メインの進捗値を設定します。
        /// </summary>
        /// <param name="progress"></param>
        public void SetMain(int progress)
        {
            // Values above the main bar's Maximum are clamped because ProgressBar rejects them.
            // Moving the main bar also restarts the sub bar at 0.
            progress = (progress > pbrProgressMain.Maximum ? pbrProgressMain.Maximum : progress);
            pbrProgressMain.Value = progress;
            pbrProgressSub.Value = 0;
            Application.DoEvents();
        }

        /// <summary>
        /// サブの進捗値を初期化します。
        /// </summary>
        /// <param name="max"></param>
        public void InitSub(int max)
        {
            pbrProgressSub.Value = 0;
            pbrProgressSub.Maximum = max;
            Application.DoEvents();
        }

        /// <summary>
        /// サブの進捗値をインクリメントします。
        /// </summary>
        public void IncSub()
        {
            debugSubCount+=1;
            // Calls beyond Maximum are still counted in debugSubCount but leave the bar full, so
            // callers may step more times than the maximum they set.
            if(pbrProgressSub.Value < pbrProgressSub.Maximum)
            {
                pbrProgressSub.Value++;
            }
            Application.DoEvents();
        }

        /// <summary>
        /// サブの進捗値を設定します。
        /// </summary>
        /// <param name="progress"></param>
        public void SetSub(int progress)
        {
            // This clamps like SetMain but does not call DoEvents, so the change appears on the
            // next repaint.
            pbrProgressSub.Value = (progress > pbrProgressSub.Maximum ? pbrProgressSub.Maximum : progress);
        }

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // components holds timer1, so disposing it also stops the timer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container(); 
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmProgress));
            label1 = new System.Windows.Forms.Label();
            pbrProgressMain = new System.Windows.Forms.ProgressBar();
            pbrProgressSub = new System.Windows.Forms.ProgressBar();
            timer1 = new System.Windows.Forms.Timer(components);
            SuspendLayout();
            label1.AutoSize = true;
            label1.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            label1.Location = new System.Drawing.Point(13, 16);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(246, 16);
            label1.TabIndex = 0;
            label1.Text = "データ取得中。しばらくお待ちください。";
            pbrProgressMain.Location = new System.Drawing.Point(16, 44);
            pbrProgressMain.Name = "pbrProgressMain";
            pbrProgressMain.Size = new System.Drawing.Size(380, 14);
            pbrProgressMain.TabIndex = 1;
            pbrProgressSub.Location = new System.Drawing.Point(16, 64);
            pbrProgressSub.Name = "pbrProgressSub";
            pbrProgressSub.Size = new System.Drawing.Size(380, 14);
            pbrProgressSub.TabIndex = 1;
            timer1.Enabled = true;
            timer1.Tick += new System.EventHandler(timer1_Tick);
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(419, 95);
            Controls.Add(pbrProgressSub);
            Controls.Add(pbrProgressMain);
            Controls.Add(label1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmProgress";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "馬体重グラフ";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
