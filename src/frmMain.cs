/*
 * Main window that loads the race program when it is first shown and lets the user move between
 * dates, courses and races. It lists the shown race's horses with their checks and data, and
 * redraws the shared GraphArea for the selected horse. m_Race holds the shown race, and every
 * selection path ends in ShowRace, which realigns all three combo boxes and rebuilds the list.
 * Loading runs inside a progress dialog; closing the form calls CurrentApp.Save and disconnects
 * the JRA instance.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BtjGraph
{
    /// <summary>
    /// メインウィンドウです。
    /// </summary>
    partial class frmMain : Form
    {
        // レース出走プログラム
        private RaceProgram m_RaceProgram;
        // 表示中のレース
        private Race m_Race;
        // 出馬表のソート
        private ListViewItemComparer m_Comparer;

        public frmMain()
        {
            InitializeComponent();
            Text = CurrentApp.NameWithVersion;
            // After the first column click installs this comparer, the Sort in ShowUmaList
            // reapplies the chosen column's order to every rebuilt list.
            m_Comparer = new ListViewItemComparer(lvwUma.Columns.Count);
        }

        #region 読み込み
        /// <summary>
        /// 初回表示時にレース出走プログラムを読み込む
        /// </summary>
        private void frmMain_Shown(object sender, EventArgs e)
        {
            // ShowDialog returns once the dialog closes. LoadRaceProgram closes it in its finally
            // block even on failure, so after a failed load m_RaceProgram is still null and the
            // method returns below.
            using (frmProgress progress = new frmProgress(LoadRaceProgram))
            {
                progress.ShowDialog(this);
            }
            if (m_RaceProgram == null || m_RaceProgram.Races.Length == 0)
            {
                return;
            }
            // 次に発走するレース、無ければ最初のレース
            ShowRace(m_RaceProgram.GetNextRace(null) ?? m_RaceProgram.Races[0]);
        }

        /// <summary>
        /// 進捗ウィンドウから呼ばれる読み込み処理
        /// </summary>
        private void LoadRaceProgram(frmProgress progress)
        {
            try
            {
                JRA.GetInstance().Connect(axJVLink1);
                m_RaceProgram = JRA.GetInstance().GetRaceProgram(progress);
                progress.SetMain(100);
            }
            catch (Exception ex)
            {
                // The error is reported here rather than thrown, so the form stays open with no
                // race shown.
                Program.ShowErrorMessage(ex);
            }
            finally
            {
                progress.Close();
            }
        }
        #endregion

        #region レース選択
        private void cmbRaceDate_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Choosing a date jumps to race 0 of the first course in that date's
            // RaceCourses.Values.
            ShowRace(((RaceDate)cmbRaceDate.SelectedItem).RaceCourses.Values.First().Races[0]);
        }

        private void cmbRaceCourse_SelectionChangeCommitted(object sender, EventArgs e)
        {
            ShowRace(((RaceCourse)cmbRaceCourse.SelectedItem).Races[0]);
        }

        private void cmbRace_SelectionChangeCommitted(object sender, EventArgs e)
        {
            ShowRace((Race)cmbRace.SelectedItem);
        }

        private void btnPrevRace_Click(object sender, EventArgs e)
        {
            SelectRace(false);
        }

        private void btnNextRace_Click(object sender, EventArgs e)
        {
            SelectRace(true);
        }

        /// <summary>
        /// 前／次のレースを表示する（競馬場固定なら表示中の競馬場の中で）
        /// </summary>
        private void SelectRace(bool isNext)
        {
            if (m_Race == null)
            {
                return;
            }
            // When the box is checked, the shown race's course is passed to RaceSelect, otherwise
            // null; a null result leaves the current race on screen.
            string fixedCourse = chkCourseFixed.Checked ? m_Race.Course : null;
            Race race = m_RaceProgram.RaceSelect(m_Race, isNext, fixedCourse);
            if (race != null)
            {
                ShowRace(race);
            }
        }

        /// <summary>
        /// レースを表示し、開催日・競馬場・レースの選択をそのレースに合わせる
        /// </summary>
        private void ShowRace(Race race)
        {
            // All three lists are refilled rather than just reselected, because the course and
            // race lists depend on the date and course. Setting SelectedItem in code does not
            // raise SelectionChangeCommitted, so this does not loop back into ShowRace.
            m_Race = race;
            RaceDate date = m_RaceProgram.RaceDates[race.DateID];
            RaceCourse course = date.RaceCourses[race.Course];
            SetItems(cmbRaceDate, m_RaceProgram.RaceDates.Values, date);
            SetItems(cmbRaceCourse, date.RaceCourses.Values, course);
            SetItems(cmbRace, course.Races, race);

            lblRaceName.Text = race.IsError ? race.ErrorMessage : race.NameForRaceView;
            // UpdateRealtimeData and ReadYosou run before ShowUmaList, so the rows are built from
            // the refreshed values and from the checks that were read.
            race.UpdateRealtimeData();
            race.ReadYosou();
            ShowUmaList();
        }

        /// <summary>
        /// Items are added as objects, so each combo box shows the text that the date, course or
        /// race gives from ToString.
        /// </summary>
        private static void SetItems(ComboBox cmb, IEnumerable<object> items, object selected)
        {
            cmb.Items.Clear();
            cmb.Items.AddRange(items.ToArray());
            cmb.SelectedItem = selected;
        }
        #endregion

        #region 出馬表
        /// <summary>
        /// 表示中のレースの出走馬を一覧にする
        /// </summary>
        private void ShowUmaList()
        {
            // Each row's Tag keeps its Uma, which the check and selection handlers read back.
            lvwUma.BeginUpdate();
            lvwUma.Items.Clear();
            foreach (Uma uma in m_Race.UmaList.UmabanJyun)
            {
                ListViewItem item = new ListViewItem(uma.Wakuban.ToString());
                item.Tag = uma;
                // With this off, the frame colours stay on the first cell only, and the jockey and
                // weight cells can turn red on their own.
                item.UseItemStyleForSubItems = false;
                Common.GetWakuColor(uma.Wakuban, out Color wakuColor, out Color fontColor);
                item.BackColor = wakuColor;
                item.ForeColor = fontColor;
                item.SubItems.Add(uma.Umaban.ToString().PadLeft(2));
                item.SubItems.Add(uma.Name);
                item.SubItems.Add(uma.Sex + uma.Barei.ToString());
                item.SubItems.Add(uma.Futan.ToString("F1"));
                ListViewItem.ListViewSubItem kisyu = item.SubItems.Add(uma.KisyuRyakusyo);
                ListViewItem.ListViewSubItem taiju = item.SubItems.Add(uma.TaijuZogen());
                item.SubItems.Add(uma.OddsDisp);
                // A scratched horse, or a popularity of 0, gives an empty cell.
                item.SubItems.Add(uma.isTorikeshi || uma.Ninki == 0 ? "" : uma.Ninki.ToString().PadLeft(2));
                if (uma.KisyuChange)
                {
                    kisyu.ForeColor = Color.Red;
                }
                if (uma.BaTaijyuWarning)
                {
                    taiju.ForeColor = Color.Red;
                }
                item.Checked = uma.Mark;
                lvwUma.Items.Add(item);
            }
            lvwUma.Sort();
            lvwUma.EndUpdate();
        }

        private void lvwUma_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            m_Comparer.Column = e.Column;
            lvwUma.ListViewItemSorter = m_Comparer;
            lvwUma.Sort();
        }

        /// <summary>
        /// 予想（チェック）を保存する
        /// </summary>
        private void lvwUma_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            Uma uma = (Uma)e.Item.Tag;
            // 一覧を作るときのチェックは変更ではない
            if (uma.Mark == e.Item.Checked)
            {
                return;
            }
            // Mark is updated before WriteYosou so that the write sees the new state.
            uma.Mark = e.Item.Checked;
            m_Race.WriteYosou();
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            if (m_Race == null)
            {
                return;
            }
            // Refreshes only the data of the shown race and rebuilds the list; the combo boxes and
            // checks are left as they are.
            m_Race.UpdateRealtimeData();
            ShowUmaList();
        }
        #endregion

        #region グラフ
        private void lvwUma_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the selection also raises this event; the graph then keeps showing the last
            // horse.
            if (lvwUma.SelectedItems.Count == 0)
            {
                return;
            }
            GraphArea.GetInstance().Set((Uma)lvwUma.SelectedItems[0].Tag);
            DrawGraph();
        }

        private void picGraph_Resize(object sender, EventArgs e)
        {
            DrawGraph();
        }

        private void picGraph_MouseMove(object sender, MouseEventArgs e)
        {
            GraphArea.GetInstance().MouseMove(e.X, e.Y);
        }

        /// <summary>
        /// グラフを描き直す
        /// </summary>
        private void DrawGraph()
        {
            GraphArea graph = GraphArea.GetInstance();
            // Resize は古いイメージを破棄するので、先に外しておく
            picGraph.Image = null;
            graph.Resize(picGraph.Width, picGraph.Height);
            graph.Draw();
            picGraph.Image = graph.Image;
        }
        #endregion

        private void btnVersion_Click(object sender, EventArgs e)
        {
            using (frmVersion version = new frmVersion())
            {
                version.ShowDialog(this);
            }
        }

        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            CurrentApp.Save();
            JRA.GetInstance().Disconnect();
        }
    }
}
