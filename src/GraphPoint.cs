/*
 * Holds one plotted race record of an Uma: its Hassou, Bataiju, KakuteiJyuni, Ninki and race
 * details looked up from RaceMaster. The constructor fills these fields from a CJV_SE_RACE_UMA
 * record, with optional ninki and bataiju overrides for the current entry. When the lookup or
 * parsing fails, or Bataiju is out of range, it marks the point IsInvalid instead of throwing.
 * GraphArea skips invalid points when computing the Bataiju range and when drawing lines and
 * markers.
 */
using System;

namespace BtjGraph
{
    /// <summary>
    /// グラフポイントの情報を提供するクラスです。
    /// </summary>
    class GraphPoint
    {
        /// <summary>
        /// ＩＤ
        /// </summary>
        public string ID { get; private set; }
        /// <summary>
        /// 発走日時
        /// </summary>
        public DateTime Hassou { get; private set; }
        /// <summary>
        /// 馬体重
        /// </summary>
        public int Bataiju { get; private set; }
        /// <summary>
        /// 確定着順
        /// </summary>
        public int KakuteiJyuni { get; private set; }
        /// <summary>
        /// 今日がこの日付か
        /// </summary>
        public bool IsToday
        {
            get
            {
                // Only the calendar date is compared with CurrentApp.Now; the time of day is
                // ignored.
                if (CurrentApp.Now.Year != Hassou.Year)
                {
                    return false;
                }
                if (CurrentApp.Now.Month != Hassou.Month)
                {
                    return false;
                }
                if (CurrentApp.Now.Day != Hassou.Day)
                {
                    return false;
                }
                return true;
            }
        }
        /// <summary>
        /// 無効なデータか
        /// </summary>
        public bool IsInvalid;
        /// <summary>
        /// レース名
        /// </summary>
        public string RaceName { get; private set; }
        /// <summary>
        /// コース
        /// </summary>
        public string Course { get; private set; }
        /// <summary>
        /// レース番号
        /// </summary>
        public int RaceNo { get; private set; }
        /// <summary>
        /// 人気
        /// </summary>
        public int Ninki { get; private set; }

        /// <summary>
        /// グラフポイントを作成する
        /// </summary>
        public GraphPoint(JVData_Struct_C.CJV_SE_RACE_UMA his, int ninki=0, int bataiju=0)
        {
            try
            {
                // ＩＤをセットする
                ID = his.id.ToString();

                // 発走日時をセットする
                Race race = RaceMaster.GetInstance().Dic[his.id.ToString()];
                // The race must already be in RaceMaster under the record's id. A missing key
                // throws, and the outer catch marks the point invalid, leaving the later fields at
                // their defaults.
                RaceName = race.NameForRacePanel;
                Course = race.Course;
                RaceNo = race.No;
                try
                {
                    // A ninki of 0 means no override, so the value comes from the record. A
                    // non-numeric value there only resets Ninki to 0 and does not invalidate the
                    // point.
                    if(ninki==0)
                    {
                        Ninki = Int32.Parse(his.Ninki);
                    }
                    else
                    {
                        Ninki = ninki;
                    }
                }
                catch
                {
                    Ninki = 0;
                }
                Hassou = race.Hassou;

                // 馬体重
                if(bataiju==0)
                {
                    // As with ninki, 0 means the value is read from the record. A parse failure
                    // here marks the point invalid through the outer catch.
                    Bataiju = Int32.Parse(his.BaTaijyu);
                }
                else
                {
                    Bataiju = bataiju;
                }
                // Values outside 2 to 998 are kept but flagged invalid, so they are left out of
                // the range and the line.
                if (Bataiju < 2 || 998 < Bataiju)
                {
                    IsInvalid = true;
                }

                // 確定着順
                KakuteiJyuni = Int32.Parse(his.KakuteiJyuni);
            }
            catch (Exception) 
            {
                // Any failure above, including the final KakuteiJyuni parse, flags only this point
                // as invalid rather than stopping the building of the whole list.
                IsInvalid = true;
            }

        }
    }
}
