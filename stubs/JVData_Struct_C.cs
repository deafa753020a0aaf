// JRA-VAN の JV-Data 構造体クラス（名前空間 JVData_Struct_C）の代替です。
// 本物は JRA-VAN が配布する外部コードで、ここでは入手できないため、このプログラムが呼ぶメンバだけを持ちます。
// 各項目は、レコードを Shift-JIS に変換したバイト位置で切り出した文字列をそのまま持ちます（Trim や数値化は呼び出し側）。
using System.Text;

namespace JVData_Struct_C
{
    /// <summary>
    /// レコードを Shift-JIS のバイト位置で切り出すクラスです。
    /// </summary>
    class JVRecord
    {
        private static readonly Encoding m_Encoding = Encoding.GetEncoding("shift_jis");
        private byte[] m_Bytes;

        public JVRecord(string buff)
        {
            m_Bytes = m_Encoding.GetBytes(buff);
        }

        /// <summary>
        /// pos バイト目（1始まり）から len バイトを切り出す
        /// </summary>
        public string Mid(int pos, int len)
        {
            return m_Encoding.GetString(m_Bytes, pos - 1, len);
        }
    }

    /// <summary>
    /// レースキー（全レコード共通の 12-27 バイト目）
    /// </summary>
    public struct RACE_ID
    {
        public string Year;
        public string MonthDay;
        public string JyoCD;
        public string Kaiji;
        public string Nichiji;
        public string RaceNum;

        internal RACE_ID(JVRecord r)
        {
            Year = r.Mid(12, 4);
            MonthDay = r.Mid(16, 4);
            JyoCD = r.Mid(20, 2);
            Kaiji = r.Mid(22, 2);
            Nichiji = r.Mid(24, 2);
            RaceNum = r.Mid(26, 2);
        }

        public override string ToString()
        {
            return Year + MonthDay + JyoCD + Kaiji + Nichiji + RaceNum;
        }
    }

    public struct RACE_INFO
    {
        public string Hondai;
        public string Fukudai;
        public string Ryakusyo6;
    }

    public struct JYOKEN_INFO
    {
        public string SyubetuCD;
        public string JyuryoCD;
        public string[] JyokenCD;
    }

    /// <summary>
    /// RA：レース詳細
    /// </summary>
    public struct JV_RA_RACE
    {
        public RACE_ID id;
        public RACE_INFO RaceInfo;
        public string GradeCD;
        public JYOKEN_INFO JyokenInfo;
        public string Kyori;
        public string TrackCD;
        public string HassoTime;
        public string TorokuTosu;

        public void SetDataB(ref string buff)
        {
            JVRecord r = new JVRecord(buff);
            id = new RACE_ID(r);
            RaceInfo.Hondai = r.Mid(33, 60);
            RaceInfo.Fukudai = r.Mid(93, 60);
            RaceInfo.Ryakusyo6 = r.Mid(593, 12);
            GradeCD = r.Mid(615, 1);
            JyokenInfo.SyubetuCD = r.Mid(617, 2);
            JyokenInfo.JyuryoCD = r.Mid(622, 1);
            JyokenInfo.JyokenCD = new string[5];
            for (int i = 0; i < 5; i++)
            {
                JyokenInfo.JyokenCD[i] = r.Mid(623 + i * 3, 3);
            }
            Kyori = r.Mid(698, 4);
            TrackCD = r.Mid(706, 2);
            HassoTime = r.Mid(874, 4);
            TorokuTosu = r.Mid(882, 2);
        }
    }

    /// <summary>
    /// SE：馬毎レース情報
    /// </summary>
    public class CJV_SE_RACE_UMA
    {
        public RACE_ID id;
        public string Wakuban;
        public string Umaban;
        public string KettoNum;
        public string Bamei;
        public string SexCD;
        public string Barei;
        public string Futan;
        public string Blinker;
        public string KisyuCode;
        public string KisyuRyakusyo;
        public string BaTaijyu;
        public string KakuteiJyuni;
        public string Ninki;

        public CJV_SE_RACE_UMA(ref string buff)
        {
            JVRecord r = new JVRecord(buff);
            id = new RACE_ID(r);
            Wakuban = r.Mid(28, 1);
            Umaban = r.Mid(29, 2);
            KettoNum = r.Mid(31, 10);
            Bamei = r.Mid(41, 36);
            SexCD = r.Mid(79, 1);
            Barei = r.Mid(83, 2);
            Futan = r.Mid(289, 3);
            Blinker = r.Mid(295, 1);
            KisyuCode = r.Mid(297, 5);
            KisyuRyakusyo = r.Mid(307, 8);
            BaTaijyu = r.Mid(325, 3);
            KakuteiJyuni = r.Mid(335, 2);
            Ninki = r.Mid(364, 2);
        }
    }

    /// <summary>
    /// 馬体重（1頭分）
    /// </summary>
    public struct BATAIJYU_INFO
    {
        public string Umaban;
        public string BaTaijyu;
        public string ZogenFugo;
        public string ZogenSa;
    }

    /// <summary>
    /// WH：馬体重
    /// </summary>
    public class CJV_WH_BATAIJYU
    {
        public BATAIJYU_INFO[] BataijyuInfo = new BATAIJYU_INFO[18];

        public CJV_WH_BATAIJYU(ref string buff)
        {
            JVRecord r = new JVRecord(buff);
            for (int i = 0; i < BataijyuInfo.Length; i++)
            {
                int pos = 36 + i * 45;
                BataijyuInfo[i].Umaban = r.Mid(pos, 2);
                BataijyuInfo[i].BaTaijyu = r.Mid(pos + 38, 3);
                BataijyuInfo[i].ZogenFugo = r.Mid(pos + 41, 1);
                BataijyuInfo[i].ZogenSa = r.Mid(pos + 42, 3);
            }
        }
    }

    /// <summary>
    /// 単勝オッズ（1頭分）
    /// </summary>
    public struct ODDS_TANSYO_INFO
    {
        public string Umaban;
        public string Odds;
        public string Ninki;
    }

    /// <summary>
    /// O1：オッズ（単複枠）
    /// </summary>
    public class CJV_O1_ODDS_TANFUKUWAKU
    {
        public string TorokuTosu;
        public ODDS_TANSYO_INFO[] OddsTansyoInfo = new ODDS_TANSYO_INFO[28];

        public CJV_O1_ODDS_TANFUKUWAKU(ref string buff)
        {
            JVRecord r = new JVRecord(buff);
            TorokuTosu = r.Mid(36, 2);
            for (int i = 0; i < OddsTansyoInfo.Length; i++)
            {
                int pos = 44 + i * 8;
                OddsTansyoInfo[i].Umaban = r.Mid(pos, 2);
                OddsTansyoInfo[i].Odds = r.Mid(pos + 2, 4);
                OddsTansyoInfo[i].Ninki = r.Mid(pos + 6, 2);
            }
        }
    }
}
