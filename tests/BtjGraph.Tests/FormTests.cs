/*
 * Drives the main window end to end against the sample data in jvdata. It fixes the clock, seeds a
 * saved Yosou and hides the odds file, then opens frmMain. It checks the first race shown, race
 * stepping, odds sorting, mark saving and the graph. Private controls are reached by reflection
 * through Get, and ListView.OnColumnClick is invoked the same way. The odds file is restored and
 * DebugDate reset in finally, because other tests read the same files and clock.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace BtjGraph.Tests
{
    /// <summary>
    /// メインウィンドウ
    /// </summary>
    public class FormTests
    {
        /// <summary>
        /// Reads a private instance field of the form by name; a wrong name makes GetField return
        /// null, so the call fails with NullReferenceException.
        /// </summary>
        private static T Get<T>(Form form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        [Fact]
        public void MainWindow_LoadsTheNextRace_ChangesRace_AndDrawsTheGraph()
        {
            TestData.Init();
            // At 9:00 the nearest race not yet started is NakayamaJump (post time 10:10), so the
            // form should open on it.
            CurrentApp.DebugDate = new DateTime(2026, 12, 20, 9, 0, 0);
            // 前回の起動で保存された予想
            new YosouFile().Write(TestData.NakayamaJump, new[] { false, true, false, false });
            // 最初のレースはオッズ（0B31）がまだ出ていない
            string odds = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "jvdata", "0B31.txt");
            // File.Move throws when the target exists, so a .bak left by an aborted run is removed
            // first.
            File.Delete(odds + ".bak");
            File.Move(odds, odds + ".bak");
            try
            {
                using (frmMain form = new frmMain())
                {
                    ListView lvwUma = Get<ListView>(form, "lvwUma");
                    ComboBox cmbRace = Get<ComboBox>(form, "cmbRace");
                    form.Show();
                    Stopwatch watch = Stopwatch.StartNew();
                    // Pumps the message loop until the horse list has rows, giving up after 20
                    // seconds; on timeout the asserts below fail.
                    while (lvwUma.Items.Count == 0 && watch.ElapsedMilliseconds < 20000)
                    {
                        Application.DoEvents();
                    }

                    Assert.Equal(CurrentApp.NameWithVersion, form.Text);
                    Assert.Equal(TestData.NakayamaJump, ((Race)cmbRace.SelectedItem).ID);
                    Assert.Equal(new object[] { "中山", "阪神" }, Get<ComboBox>(form, "cmbRaceCourse").Items.Cast<object>().Select(c => c.ToString()));
                    Assert.Equal("ジャンプマスター", lvwUma.Items[0].SubItems[2].Text);
                    Assert.Equal(" 512(+2)", lvwUma.Items[0].SubItems[6].Text);
                    Assert.True(lvwUma.Items[1].Checked);
                    Assert.Equal("", lvwUma.Items[0].SubItems[8].Text);
                    // The odds file is put back here so the races selected next get odds.
                    File.Move(odds + ".bak", odds);

                    // 競馬場固定なら同じ競馬場の次のレース、外せば発走時刻順の前のレース
                    Get<CheckBox>(form, "chkCourseFixed").Checked = true;
                    Get<Button>(form, "btnNextRace").PerformClick();
                    Assert.Equal(TestData.NakayamaGraded, ((Race)cmbRace.SelectedItem).ID);
                    Get<CheckBox>(form, "chkCourseFixed").Checked = false;
                    // With the course lock off, Prev goes to the race before NakayamaGraded in
                    // post-time order, which is at Hanshin.
                    Get<Button>(form, "btnPrevRace").PerformClick();
                    Assert.Equal(TestData.HanshinLast, ((Race)cmbRace.SelectedItem).ID);
                    Assert.Equal("ダートフリーダム", lvwUma.Items[0].SubItems[2].Text);

                    // 列見出しのクリックで単勝の昇順、もう一度で降順
                    MethodInfo columnClick = typeof(ListView).GetMethod("OnColumnClick", BindingFlags.NonPublic | BindingFlags.Instance);
                    // OnColumnClick is protected, so it is invoked by reflection to act as a click
                    // on column 7, the odds column.
                    columnClick.Invoke(lvwUma, new object[] { new ColumnClickEventArgs(7) });
                    Assert.Equal(new[] { "  3.1", "  4.5", "  7.6", " 11.2" }, lvwUma.Items.Cast<ListViewItem>().Select(i => i.SubItems[7].Text));
                    columnClick.Invoke(lvwUma, new object[] { new ColumnClickEventArgs(7) });
                    Assert.Equal(" 11.2", lvwUma.Items[0].SubItems[7].Text);

                    // チェックが予想として保存される
                    ListViewItem hoshi = lvwUma.Items.Cast<ListViewItem>().Single(i => i.SubItems[2].Text == "ホシノカケラ");
                    hoshi.Checked = true;
                    Assert.True(((Uma)hoshi.Tag).Mark);
                    // Checking a row sets the horse's Mark and writes the Yosou file at once,
                    // which a fresh YosouFile reads back.
                    Assert.True(new YosouFile().Read(TestData.HanshinLast)[2]);

                    hoshi.Selected = true;
                    PictureBox picGraph = Get<PictureBox>(form, "picGraph");
                    Assert.Equal("ホシノカケラ", GraphArea.GetInstance().Uma.Name);
                    Assert.Same(GraphArea.GetInstance().Image, picGraph.Image);
                    // The graph image is built to the picture box's size.
                    Assert.Equal(picGraph.Size, picGraph.Image.Size);
                    form.Close();
                }
            }
            finally
            {
                // The .bak exists here only if the test failed before the odds file was moved
                // back.
                if (File.Exists(odds + ".bak"))
                {
                    File.Move(odds + ".bak", odds);
                }
                CurrentApp.DebugDate = DateTime.MinValue;
            }
        }
    }
}
