namespace BtjGraph
{
    partial class frmGraphPointInfo
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.lblHassou = new System.Windows.Forms.Label();
            this.lblRaceName = new System.Windows.Forms.Label();
            this.lbliJyuniNinki = new System.Windows.Forms.Label();
            this.lblBataiju = new System.Windows.Forms.Label();
            this.lblRaceCourceNo = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblHassou
            // 
            this.lblHassou.AutoSize = true;
            this.lblHassou.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblHassou.Location = new System.Drawing.Point(12, 10);
            this.lblHassou.Name = "lblHassou";
            this.lblHassou.Size = new System.Drawing.Size(84, 14);
            this.lblHassou.TabIndex = 0;
            this.lblHassou.Text = "2021年2月21";
            // 
            // lblRaceName
            // 
            this.lblRaceName.AutoSize = true;
            this.lblRaceName.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblRaceName.Location = new System.Drawing.Point(12, 50);
            this.lblRaceName.Name = "lblRaceName";
            this.lblRaceName.Size = new System.Drawing.Size(118, 14);
            this.lblRaceName.TabIndex = 0;
            this.lblRaceName.Text = "フェブラリーステークス";
            // 
            // lbliJyuniNinki
            // 
            this.lbliJyuniNinki.AutoSize = true;
            this.lbliJyuniNinki.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbliJyuniNinki.Location = new System.Drawing.Point(12, 70);
            this.lbliJyuniNinki.Name = "lbliJyuniNinki";
            this.lbliJyuniNinki.Size = new System.Drawing.Size(99, 14);
            this.lbliJyuniNinki.TabIndex = 0;
            this.lbliJyuniNinki.Text = "1着 / 11番人気";
            // 
            // lblBataiju
            // 
            this.lblBataiju.AutoSize = true;
            this.lblBataiju.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblBataiju.Location = new System.Drawing.Point(12, 90);
            this.lblBataiju.Name = "lblBataiju";
            this.lblBataiju.Size = new System.Drawing.Size(40, 14);
            this.lblBataiju.TabIndex = 0;
            this.lblBataiju.Text = "512kg";
            // 
            // lblRaceCourceNo
            // 
            this.lblRaceCourceNo.AutoSize = true;
            this.lblRaceCourceNo.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblRaceCourceNo.Location = new System.Drawing.Point(12, 30);
            this.lblRaceCourceNo.Name = "lblRaceCourceNo";
            this.lblRaceCourceNo.Size = new System.Drawing.Size(67, 14);
            this.lblRaceCourceNo.TabIndex = 0;
            this.lblRaceCourceNo.Text = "東京　11R";
            // 
            // frmGraphPointInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Info;
            this.ClientSize = new System.Drawing.Size(210, 117);
            this.Controls.Add(this.lblBataiju);
            this.Controls.Add(this.lbliJyuniNinki);
            this.Controls.Add(this.lblRaceCourceNo);
            this.Controls.Add(this.lblRaceName);
            this.Controls.Add(this.lblHassou);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmGraphPointInfo";
            this.Text = "frmGraphPointInfo";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblHassou;
        private System.Windows.Forms.Label lblRaceName;
        private System.Windows.Forms.Label lbliJyuniNinki;
        private System.Windows.Forms.Label lblBataiju;
        private System.Windows.Forms.Label lblRaceCourceNo;
    }
}
