namespace BtjGraph
{
    partial class frmMain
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
            this.axJVLink1 = new AxJVDTLabLib.AxJVLink();
            this.cmbRaceDate = new System.Windows.Forms.ComboBox();
            this.cmbRaceCourse = new System.Windows.Forms.ComboBox();
            this.cmbRace = new System.Windows.Forms.ComboBox();
            this.btnPrevRace = new System.Windows.Forms.Button();
            this.btnNextRace = new System.Windows.Forms.Button();
            this.chkCourseFixed = new System.Windows.Forms.CheckBox();
            this.lblRaceName = new System.Windows.Forms.Label();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.btnVersion = new System.Windows.Forms.Button();
            this.lvwUma = new System.Windows.Forms.ListView();
            this.colWakuban = new System.Windows.Forms.ColumnHeader();
            this.colUmaban = new System.Windows.Forms.ColumnHeader();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colSeirei = new System.Windows.Forms.ColumnHeader();
            this.colFutan = new System.Windows.Forms.ColumnHeader();
            this.colKisyu = new System.Windows.Forms.ColumnHeader();
            this.colBataijyu = new System.Windows.Forms.ColumnHeader();
            this.colOdds = new System.Windows.Forms.ColumnHeader();
            this.colNinki = new System.Windows.Forms.ColumnHeader();
            this.picGraph = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picGraph)).BeginInit();
            this.SuspendLayout();
            // 
            // axJVLink1
            // 
            this.axJVLink1.Location = new System.Drawing.Point(0, 0);
            this.axJVLink1.Name = "axJVLink1";
            this.axJVLink1.Size = new System.Drawing.Size(0, 0);
            this.axJVLink1.Visible = false;
            // 
            // cmbRaceDate
            // 
            this.cmbRaceDate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRaceDate.Location = new System.Drawing.Point(12, 12);
            this.cmbRaceDate.Name = "cmbRaceDate";
            this.cmbRaceDate.Size = new System.Drawing.Size(130, 20);
            this.cmbRaceDate.TabIndex = 0;
            this.cmbRaceDate.SelectionChangeCommitted += new System.EventHandler(this.cmbRaceDate_SelectionChangeCommitted);
            // 
            // cmbRaceCourse
            // 
            this.cmbRaceCourse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRaceCourse.Location = new System.Drawing.Point(148, 12);
            this.cmbRaceCourse.Name = "cmbRaceCourse";
            this.cmbRaceCourse.Size = new System.Drawing.Size(80, 20);
            this.cmbRaceCourse.TabIndex = 1;
            this.cmbRaceCourse.SelectionChangeCommitted += new System.EventHandler(this.cmbRaceCourse_SelectionChangeCommitted);
            // 
            // cmbRace
            // 
            this.cmbRace.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRace.Location = new System.Drawing.Point(234, 12);
            this.cmbRace.Name = "cmbRace";
            this.cmbRace.Size = new System.Drawing.Size(420, 20);
            this.cmbRace.TabIndex = 2;
            this.cmbRace.SelectionChangeCommitted += new System.EventHandler(this.cmbRace_SelectionChangeCommitted);
            // 
            // btnPrevRace
            // 
            this.btnPrevRace.Location = new System.Drawing.Point(660, 10);
            this.btnPrevRace.Name = "btnPrevRace";
            this.btnPrevRace.Size = new System.Drawing.Size(75, 24);
            this.btnPrevRace.TabIndex = 3;
            this.btnPrevRace.Text = "前レース";
            this.btnPrevRace.UseVisualStyleBackColor = true;
            this.btnPrevRace.Click += new System.EventHandler(this.btnPrevRace_Click);
            // 
            // btnNextRace
            // 
            this.btnNextRace.Location = new System.Drawing.Point(741, 10);
            this.btnNextRace.Name = "btnNextRace";
            this.btnNextRace.Size = new System.Drawing.Size(75, 24);
            this.btnNextRace.TabIndex = 4;
            this.btnNextRace.Text = "次レース";
            this.btnNextRace.UseVisualStyleBackColor = true;
            this.btnNextRace.Click += new System.EventHandler(this.btnNextRace_Click);
            // 
            // chkCourseFixed
            // 
            this.chkCourseFixed.AutoSize = true;
            this.chkCourseFixed.Location = new System.Drawing.Point(822, 14);
            this.chkCourseFixed.Name = "chkCourseFixed";
            this.chkCourseFixed.Size = new System.Drawing.Size(84, 16);
            this.chkCourseFixed.TabIndex = 5;
            this.chkCourseFixed.Text = "競馬場固定";
            this.chkCourseFixed.UseVisualStyleBackColor = true;
            // 
            // lblRaceName
            // 
            this.lblRaceName.AutoSize = true;
            this.lblRaceName.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblRaceName.Location = new System.Drawing.Point(12, 46);
            this.lblRaceName.Name = "lblRaceName";
            this.lblRaceName.Size = new System.Drawing.Size(0, 16);
            this.lblRaceName.TabIndex = 6;
            // 
            // btnUpdate
            // 
            this.btnUpdate.Location = new System.Drawing.Point(741, 42);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(75, 24);
            this.btnUpdate.TabIndex = 7;
            this.btnUpdate.Text = "更新";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // btnVersion
            // 
            this.btnVersion.Location = new System.Drawing.Point(822, 42);
            this.btnVersion.Name = "btnVersion";
            this.btnVersion.Size = new System.Drawing.Size(96, 24);
            this.btnVersion.TabIndex = 8;
            this.btnVersion.Text = "バージョン情報";
            this.btnVersion.UseVisualStyleBackColor = true;
            this.btnVersion.Click += new System.EventHandler(this.btnVersion_Click);
            // 
            // lvwUma
            // 
            this.lvwUma.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lvwUma.CheckBoxes = true;
            this.lvwUma.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colWakuban,
            this.colUmaban,
            this.colName,
            this.colSeirei,
            this.colFutan,
            this.colKisyu,
            this.colBataijyu,
            this.colOdds,
            this.colNinki});
            this.lvwUma.FullRowSelect = true;
            this.lvwUma.HideSelection = false;
            this.lvwUma.Location = new System.Drawing.Point(12, 74);
            this.lvwUma.MultiSelect = false;
            this.lvwUma.Name = "lvwUma";
            this.lvwUma.Size = new System.Drawing.Size(906, 250);
            this.lvwUma.TabIndex = 9;
            this.lvwUma.UseCompatibleStateImageBehavior = false;
            this.lvwUma.View = System.Windows.Forms.View.Details;
            this.lvwUma.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvwUma_ColumnClick);
            this.lvwUma.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvwUma_ItemChecked);
            this.lvwUma.SelectedIndexChanged += new System.EventHandler(this.lvwUma_SelectedIndexChanged);
            // 
            // colWakuban
            // 
            this.colWakuban.Text = "枠";
            this.colWakuban.Width = 50;
            // 
            // colUmaban
            // 
            this.colUmaban.Text = "馬番";
            this.colUmaban.Width = 40;
            // 
            // colName
            // 
            this.colName.Text = "馬名";
            this.colName.Width = 170;
            // 
            // colSeirei
            // 
            this.colSeirei.Text = "性齢";
            this.colSeirei.Width = 50;
            // 
            // colFutan
            // 
            this.colFutan.Text = "斤量";
            this.colFutan.Width = 50;
            // 
            // colKisyu
            // 
            this.colKisyu.Text = "騎手";
            this.colKisyu.Width = 90;
            // 
            // colBataijyu
            // 
            this.colBataijyu.Text = "馬体重";
            this.colBataijyu.Width = 90;
            // 
            // colOdds
            // 
            this.colOdds.Text = "単勝";
            this.colOdds.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colOdds.Width = 60;
            // 
            // colNinki
            // 
            this.colNinki.Text = "人気";
            this.colNinki.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colNinki.Width = 50;
            // 
            // picGraph
            // 
            this.picGraph.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.picGraph.BackColor = System.Drawing.Color.Black;
            this.picGraph.Location = new System.Drawing.Point(12, 332);
            this.picGraph.Name = "picGraph";
            this.picGraph.Size = new System.Drawing.Size(906, 300);
            this.picGraph.TabIndex = 10;
            this.picGraph.TabStop = false;
            this.picGraph.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picGraph_MouseMove);
            this.picGraph.Resize += new System.EventHandler(this.picGraph_Resize);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(930, 644);
            this.Controls.Add(this.axJVLink1);
            this.Controls.Add(this.cmbRaceDate);
            this.Controls.Add(this.cmbRaceCourse);
            this.Controls.Add(this.cmbRace);
            this.Controls.Add(this.btnPrevRace);
            this.Controls.Add(this.btnNextRace);
            this.Controls.Add(this.chkCourseFixed);
            this.Controls.Add(this.lblRaceName);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.btnVersion);
            this.Controls.Add(this.lvwUma);
            this.Controls.Add(this.picGraph);
            this.Name = "frmMain";
            this.Text = "馬体重グラフ";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Shown += new System.EventHandler(this.frmMain_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.picGraph)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private AxJVDTLabLib.AxJVLink axJVLink1;
        private System.Windows.Forms.ComboBox cmbRaceDate;
        private System.Windows.Forms.ComboBox cmbRaceCourse;
        private System.Windows.Forms.ComboBox cmbRace;
        private System.Windows.Forms.Button btnPrevRace;
        private System.Windows.Forms.Button btnNextRace;
        private System.Windows.Forms.CheckBox chkCourseFixed;
        private System.Windows.Forms.Label lblRaceName;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.Button btnVersion;
        private System.Windows.Forms.ListView lvwUma;
        private System.Windows.Forms.ColumnHeader colWakuban;
        private System.Windows.Forms.ColumnHeader colUmaban;
        private System.Windows.Forms.ColumnHeader colName;
        private System.Windows.Forms.ColumnHeader colSeirei;
        private System.Windows.Forms.ColumnHeader colFutan;
        private System.Windows.Forms.ColumnHeader colKisyu;
        private System.Windows.Forms.ColumnHeader colBataijyu;
        private System.Windows.Forms.ColumnHeader colOdds;
        private System.Windows.Forms.ColumnHeader colNinki;
        private System.Windows.Forms.PictureBox picGraph;
    }
}
