/*
 * Checks RaceProgram built from the sample jvdata files through TestData.Program. It covers
 * grouping by date and course, dropping a repeated race record, filling realtime weights and odds,
 * saving and reloading Yosou marks, and choosing races by post time. Most tests share the one
 * cached program. The test that edits RACE.txt therefore builds its own RaceProgram and restores
 * the file's bytes afterward. Tests that set CurrentApp.DebugDate reset it to DateTime.MinValue in
 * finally.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace BtjGraph.Tests
{
    /// <summary>
    /// JV-Linkからのレース出走プログラムの読み込みと、リアルタイム情報・予想
    /// </summary>
    public class RaceProgramTests
    {
        [Fact]
        public void GetRaceProgram_GroupsRacesByDateAndCourse_WithRunnersAndPastRaces()
        {
            RaceProgram program = TestData.Program;

            RaceDate date = Assert.Single(program.RaceDates.Values);
            Assert.Equal("2026年12月20日", date.ToString());
            Assert.Equal(new[] { "中山", "阪神" }, date.RaceCourses.Keys);
            // Races within a course are listed in race-number order.
            Assert.Equal(new[] { 4, 11 }, date.RaceCourses["中山"].Races.Select(r => r.No));
            Assert.Equal(new[] { 5, 11 }, date.RaceCourses["阪神"].Races.Select(r => r.No));

            Race race = TestData.Race(TestData.NakayamaGraded);
            Assert.Equal(new[] { 1, 2, 3, 4 }, race.UmaList.UmabanJyun.Select(u => u.Umaban));
            Uma uma = race.UmaList.UmabanJyun[3];
            Assert.Equal("ウィンターソング", uma.Name);
            Assert.Equal(4, uma.RaceCount);
            Assert.Equal(1, uma.WinCount);
            // 前走（霜月Ｓ）と騎手が替わった馬
            Assert.True(race.UmaList.UmabanJyun[1].KisyuChange);
            Assert.False(uma.KisyuChange);
            // 過去のレースはRaceMasterから引ける
            Assert.Equal("霜月Ｓ  芝1600m", RaceMaster.GetInstance().Dic["2026112205050611"].NameForRacePanel);
        }

        [Fact]
        public void RaceProgram_WithTheSameRaceTwice_KeepsOneRace()
        {
            RaceProgram program = TestData.Program;
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "jvdata", "RACE.txt");
            // The original bytes are kept so finally can undo the append exactly.
            byte[] race = File.ReadAllBytes(path);
            try
            {
                // 出馬表（RA2）の後に同じレースの成績（RA7）
                File.AppendAllText(path, "RA7" + TestData.Record("RACE", "RA2", TestData.NakayamaJump).Substring(3));
                // A new RaceProgram rereads RACE.txt, which now holds NakayamaJump twice: once
                // from the RA2 record and once as the same text relabelled RA7.
                RaceProgram again = new RaceProgram();

                // The cached program from before the append is the reference, so a duplicated race
                // would show up as an extra ID.
                Assert.Equal(program.Races.Select(r => r.ID), again.Races.Select(r => r.ID));
                Assert.Equal(new[] { 4, 11 }, again.RaceDates["20261220"].RaceCourses["中山"].Races.Select(r => r.No));
            }
            finally
            {
                File.WriteAllBytes(path, race);
            }
        }

        [Fact]
        public void UpdateRealtimeData_GivesWeightsWithChangeAndOdds()
        {
            Race race = TestData.Race(TestData.NakayamaGraded);
            race.UpdateRealtimeData();
            Uma[] uma = race.UmaList.UmabanJyun.ToArray();

            Assert.Equal(" 486(+2)", uma[0].TaijuZogen());
            Assert.False(uma[0].BaTaijyuWarning);
            Assert.Equal(" 452(+12)", uma[1].TaijuZogen());
            // A change of +12 raises the warning while +2 does not.
            Assert.True(uma[1].BaTaijyuWarning);
            Assert.Equal(" 500(0)", uma[2].TaijuZogen());
            Assert.Equal("  2.1", uma[0].OddsDisp);
            Assert.Equal(1, uma[0].Ninki);
            // 取消
            Assert.Equal("----", uma[3].OddsDisp);
            Assert.Equal(" ", uma[3].TaijuZogen());

            // 馬体重の発表前はオッズだけ
            Race before = TestData.Race(TestData.HanshinLast);
            before.UpdateRealtimeData();
            // Before weights are published the weight text is a single space, while odds are
            // already filled.
            Assert.Equal(" ", before.UmaList.UmabanJyun[0].TaijuZogen());
            Assert.Equal("  3.1", before.UmaList.UmabanJyun[0].OddsDisp);
        }

        [Fact]
        public void Yosou_WrittenForARace_IsReadBackByANewRace()
        {
            string buff = TestData.Record("RACE", "RA", TestData.HanshinFirst);
            Race race = new Race(buff);
            race.GetUmaList();
            race.UmaList.UmabanJyun[1].Mark = true;
            // Each WriteYosou keeps the marks already saved for other races on the same day, as
            // the read-back below shows.
            race.WriteYosou();
            // 同じ日の別レースの予想も同じファイルに残る
            Race other = new Race(TestData.Record("RACE", "RA", TestData.HanshinLast));
            other.GetUmaList();
            other.UmaList.UmabanJyun[3].Mark = true;
            other.WriteYosou();

            // A Race rebuilt from the same record has no marks until ReadYosou loads them.
            Race again = new Race(buff);
            again.GetUmaList();
            again.ReadYosou();

            Assert.Equal(new[] { false, true, false, false }, again.UmaList.UmabanJyun.Select(u => u.Mark));
            Assert.True(again.IsMarked);
        }

        [Fact]
        public void RaceSelect_MovesByPostTime_WithinTheFixedCourse_AndStopsAtTheEnds()
        {
            RaceProgram program = TestData.Program;
            Race jump = TestData.Race(TestData.NakayamaJump);

            // Forward with no course goes to the next race by post time across both courses; from
            // NakayamaJump (10:10) that is HanshinFirst.
            Assert.Equal(TestData.HanshinFirst, program.RaceSelect(jump, true, null).ID);
            Assert.Equal(TestData.NakayamaGraded, program.RaceSelect(jump, true, "中山").ID);
            // Backward from the earliest race and forward from the latest return the same race
            // object, not null.
            Assert.Same(jump, program.RaceSelect(jump, false, null));
            Race last = TestData.Race(TestData.NakayamaGraded);
            Assert.Same(last, program.RaceSelect(last, true, null));
        }

        [Fact]
        public void GetNextRace_IsTheNearestRaceNotYetStarted()
        {
            RaceProgram program = TestData.Program;
            try
            {
                CurrentApp.DebugDate = new DateTime(2026, 12, 20, 12, 0, 0);
                // At 12:00 NakayamaJump has started. The nearest unstarted race is HanshinFirst
                // overall, and NakayamaGraded when limited to 中山.
                Assert.Equal(TestData.HanshinFirst, program.GetNextRace(null).ID);
                Assert.Equal(TestData.NakayamaGraded, program.GetNextRace("中山").ID);
                CurrentApp.DebugDate = new DateTime(2026, 12, 20, 16, 0, 0);
                // By 16:00 the last race, NakayamaGraded at 15:45, has started, so none is left.
                Assert.Null(program.GetNextRace(null));
            }
            finally
            {
                CurrentApp.DebugDate = DateTime.MinValue;
            }
        }
    }
}
