/*
 * Checks the display rules of Uma for horse weight and win odds, fed with hand-made BATAIJYU_INFO
 * values and odds strings. It also checks how IniFile reads and rewrites sections of an INI file
 * on disk.
 */
using System.IO;
using JVData_Struct_C;
using LibIniFile;
using Xunit;

namespace BtjGraph.Tests
{
    /// <summary>
    /// 馬体重・オッズの表示の規則と、INIファイル
    /// </summary>
    public class RuleTests
    {
        /// <summary>
        /// Any real SE record will do, because the tests only overwrite its weight and odds.
        /// </summary>
        private static Uma NewUma()
        {
            string buff = TestData.Record("0B15", "SE", TestData.HanshinFirst);
            return new Uma(ref buff);
        }

        [Fact]
        public void SetBataijyu_TakesTheSignFromZogenFugo_AndShowsLargeChangesAsUnknown()
        {
            Uma uma = NewUma();
            uma.SetBataijyu(new BATAIJYU_INFO { Umaban = "01", BaTaijyu = "430", ZogenFugo = "-", ZogenSa = "010" });
            // ZogenFugo gives the sign and ZogenSa the size: "-" and "010" give -10, which also
            // raises the warning.
            Assert.Equal(" 430(-10)", uma.TaijuZogen());
            Assert.True(uma.BaTaijyuWarning);

            uma.SetBataijyu(new BATAIJYU_INFO { Umaban = "01", BaTaijyu = "530", ZogenFugo = "+", ZogenSa = "100" });
            // A change of 100 is shown as 前計不 instead of a number.
            Assert.Equal(" 530(前計不)", uma.TaijuZogen());

            uma.SetBataijyu(new BATAIJYU_INFO { Umaban = "01", BaTaijyu = "999", ZogenFugo = " ", ZogenSa = "   " });
            // A blank sign and change give a single space, even with a weight present.
            Assert.Equal(" ", uma.TaijuZogen());
        }

        [Fact]
        public void SetOdds_ReadsTenthsAndMarksWithdrawn()
        {
            Uma uma = NewUma();
            uma.SetOdds("0009", "01");
            // The odds string is in tenths, so "0009" becomes 0.9.
            Assert.Equal("  0.9", uma.OddsDisp);
            Assert.Equal(1, uma.Ninki);

            uma.SetOdds("----", "**");
            Assert.True(uma.isTorikeshi);
            Assert.Equal("----", uma.OddsDisp);
        }

        [Fact]
        public void IniFile_ReadsKeysOfItsSectionOnly_AndReplacesAValueKeepingTheRest()
        {
            string path = Path.GetTempFileName();
            File.WriteAllLines(path, new[] { "[Data]", "LastUpdate=x", "", "[Yosou]", "id1=True,", "id2=False," });
            IniFile ini = new IniFile(path);
            ini.Section = "Yosou";

            Assert.Equal("-", ini.GetValue("LastUpdate", "-"));
            ini.SetValue("id1", "False,");
            ini.SetValue("id3", 3);
            ini.Section = "Data";
            ini.SetValue("Next", true);

            // An existing key is replaced in place. A new key goes at the end of its section,
            // after any blank line and before the next header.
            Assert.Equal(new[] { "[Data]", "LastUpdate=x", "", "Next=True", "[Yosou]", "id1=False,", "id2=False,", "id3=3" }, File.ReadAllLines(path));
            // Reading from a file that does not exist gives the default.
            Assert.Equal("-", new IniFile(path + ".none").GetValue("id1", "-"));
            File.Delete(path);
        }
    }
}
