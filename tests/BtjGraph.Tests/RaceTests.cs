/*
 * Checks the parsing of single sample records: a Race from an RA record, with names looked up
 * through CodeConverter, and an Uma from an SE record. It also checks CodeConverter's fallback to
 * the given default, and the error the JV-Link wrapper raises when it reads without opening.
 */
using System;
using AxJVDTLabLib;
using Xunit;

namespace BtjGraph.Tests
{
    /// <summary>
    /// RA・SEレコードとコード変換テーブルからのレース・出走馬
    /// </summary>
    public class RaceTests
    {
        [Fact]
        public void Race_FromRaRecord_HasPostTimeDistanceIdAndNamesFromCodeTable()
        {
            Race race = new Race(TestData.Record("RACE", "RA", TestData.NakayamaGraded));

            Assert.Equal(TestData.NakayamaGraded, race.ID);
            Assert.Equal("20261220", race.DateID);
            Assert.Equal(new DateTime(2026, 12, 20, 15, 45, 0), race.Hassou);
            Assert.Equal(1600, race.Kyori);
            Assert.Equal(11, race.No);
            Assert.Equal("中山", race.Course);
            Assert.Equal("3歳以上", race.Syubetu);
            Assert.Equal("オープン", race.Jyoken);
            Assert.Equal("ハンデ", race.Jyuryo);
            Assert.Equal("芝右外", race.Track);
            Assert.Equal("(GIII)", race.Grade);
            Assert.False(race.IsSyogai);
            // ToString joins race number, name, grade, conditions, distance, weight rule and post
            // time.
            Assert.Equal("11R : 冬至Ｓ (GIII) 3歳以上 オープン 芝1600m ［ハンデ］ 15時45分", race.ToString());
        }

        [Fact]
        public void Race_WithoutNameOrGrade_IsNamedByItsConditions()
        {
            Race race = new Race(TestData.Record("RACE", "RA", TestData.NakayamaJump));

            // A jump race with no name or grade gets a view name built from its conditions, with 障
            // before the distance.
            Assert.True(race.IsSyogai);
            Assert.Equal("", race.Grade);
            Assert.Equal("障害3歳以上 未勝利 障2880m ［定量］ 10時10分", race.NameForRaceView);
        }

        [Fact]
        public void CodeConverter_UnknownCodeOrColumn_GivesDefault()
        {
            TestData.Init();
            CodeConverter convert = CodeConverter.GetInstance();

            // Convert takes a table code, a key and a column, and returns the given default when
            // the key is not in that table.
            Assert.Equal("阪神", convert.Convert("2001", "09", 2, "？"));
            Assert.Equal("？", convert.Convert("2001", "99", 2, "？"));
            Assert.Equal("？", convert.Convert("2008", "1", 1, "？"));
            // A blank key with an empty default gives the empty string.
            Assert.Equal("", convert.Convert("2003", " ", 1, ""));
        }

        [Fact]
        public void Uma_FromSeRecord_HasNameGateNumberSexAgeAndWeightCarried()
        {
            // Index 1 picks the second SE record of the race, the horse with Umaban 2.
            string buff = TestData.Record("0B15", "SE", TestData.NakayamaGraded, 1);
            Uma uma = new Uma(ref buff);

            Assert.Equal("ミヤビクイーン", uma.Name);
            Assert.Equal(2, uma.Wakuban);
            Assert.Equal(2, uma.Umaban);
            Assert.Equal("牝", uma.Sex);
            Assert.Equal(4, uma.Barei);
            Assert.Equal(54.0, uma.Futan);
            Assert.Equal("北原翔", uma.KisyuRyakusyo);
            Assert.Equal("2022101102", uma.KettoNum);
        }

        [Fact]
        public void JVReadLine_WithoutOpen_ThrowsWithJVLinkCode()
        {
            // The wrapper reads through an AxJVLink that was never opened, so JVReadLine throws
            // BtjJVLinkException carrying the JV-Link return code.
            AxJVLinkWrapper jvlink = new AxJVLinkWrapper(new AxJVLink());

            BtjJVLinkException ex = Assert.Throws<BtjJVLinkException>(() => jvlink.JVReadLine());
            Assert.Equal(-203, ex.ErrorNo);
        }
    }
}
