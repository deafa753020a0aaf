/*
 * Shows a version dialog. The constructor replaces the designer's placeholder name and version
 * with CurrentApp values, the link label opens its own text through the shell, and OK or Escape
 * closes the window.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace BtjGraph
{
    /// <summary>
    /// バージョン情報ウィンドウです。
    /// </summary>
    public class frmVersion : Form
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private IContainer components = null;
        private LinkLabel lblURL;
        private PictureBox pictureBox1;
        private Label lblName;
        private Label lblVersion;
        private Label label2;
        private Button btnOK;

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public frmVersion()
        {
            InitializeComponent();
            lblName.Text = CurrentApp.Name;
            lblVersion.Text = CurrentApp.Version;
        }

        /// <summary>
        /// OKボタンクリック
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// リンクラベルクリック
        /// </summary>
        private void lblURL_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Passing the label text to Process.Start lets the system's default handler open the
            // address.
            System.Diagnostics.Process.Start(lblURL.Text);
        }

        /// <summary>
        /// キー入力
        /// </summary>
        private void frmVersion_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in InitializeComponent, so the form sees Escape before the focused
            // control does and routes it through the OK button's Click handler.
            if (e.KeyData == Keys.Escape)
            {
                btnOK.PerformClick();
            }
        }

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmVersion));
            lblURL = new System.Windows.Forms.LinkLabel();
            pictureBox1 = new System.Windows.Forms.PictureBox();
            lblName = new System.Windows.Forms.Label();
            lblVersion = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            btnOK = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).BeginInit();
            SuspendLayout();
            lblURL.AutoSize = true;
            lblURL.Location = new System.Drawing.Point(92, 64);
            lblURL.Name = "lblURL";
            lblURL.Size = new System.Drawing.Size(247, 12);
            lblURL.TabIndex = 19;
            lblURL.TabStop = true;
            lblURL.Text = "https://software.example/software/";
            lblURL.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lblURL_LinkClicked);
            pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            pictureBox1.Location = new System.Drawing.Point(14, 12);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(64, 64);
            pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            pictureBox1.TabIndex = 20;
            pictureBox1.TabStop = false;
            lblName.AutoSize = true;
            lblName.Font = new System.Drawing.Font("MS UI Gothic", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            lblName.Location = new System.Drawing.Point(92, 16);
            lblName.Name = "lblName";
            lblName.Size = new System.Drawing.Size(84, 15);
            lblName.TabIndex = 21;
            lblName.Text = "馬体重グラフ";
            lblVersion.AutoSize = true;
            lblVersion.Font = new System.Drawing.Font("MS UI Gothic", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            lblVersion.Location = new System.Drawing.Point(261, 16);
            lblVersion.Name = "lblVersion";
            lblVersion.Size = new System.Drawing.Size(60, 15);
            lblVersion.TabIndex = 22;
            lblVersion.Text = "ver.0.0.0";
            label2.AutoSize = true;
            label2.Font = new System.Drawing.Font("MS UI Gothic", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            label2.Location = new System.Drawing.Point(92, 40);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(113, 15);
            label2.TabIndex = 23;
            label2.Text = "(C)cysavel";
            btnOK.Location = new System.Drawing.Point(357, 49);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(77, 27);
            btnOK.TabIndex = 24;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new System.EventHandler(btnOK_Click);
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(448, 90);
            Controls.Add(btnOK);
            Controls.Add(label2);
            Controls.Add(lblVersion);
            Controls.Add(lblName);
            Controls.Add(pictureBox1);
            Controls.Add(lblURL);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmVersion";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "バージョン情報";
            KeyPreview = true;
            KeyDown += new System.Windows.Forms.KeyEventHandler(frmVersion_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
