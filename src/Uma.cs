/*
 * Builds one runner from an SE record, then takes realtime odds (SetOdds) and body weight
 * (SetBataijyu) from Race, and past SE records (Set) from RaceProgram.SetPrevRace. Its properties
 * turn these values into display text and sort keys. isTorikeshi is raised by SetOdds when the
 * odds or popularity value is a no-value marker, and it suppresses both the odds and the weight
 * display.
 */
using System;
using JVData_Struct_C;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace BtjGraph {
	class Uma {
		public int RaceJyokenID;
		public int BaTaijyu;
		public string ZogenSa;
		public string KettoNum { get; private set; }	// 血統番号
		public string Name { get; private set; }
		public int SexCD { get; private set; }
		public int Barei { get; private set; }
		public int Wakuban { get; private set; }
		public int Umaban { get; private set; }
		public bool isTorikeshi { get; private set; }	// 値不定の場合に取消フラグを立てる。
		public double Futan { get; private set; }
		public bool Mark { get; set; }
		public bool BaTaijyuWarning = true;

		// 騎手変更理由はSE_RACE_UMAには無いので未表示
		public string KisyuRyakusyo;	// 騎手略称(SEデータから読んだ値が直接入る)
		public string KisyuCode;
		public bool Blinker;			// ブリンカーを付けている場合"1"
		private string SE_ID;       // このSEレコードの作成時刻。大きい方が新しい。
		public string KisyuRyakusyoPrev;	// 騎手略称(最新の前走SEデータから読んだ値)
		public bool BlinkerPrev;			// ブリンカーを付けている場合"1"
		public int SexCDPrev;
		public CJV_SE_RACE_UMA Current;

		// 過去のRaceを突っ込んでいく
		public List<CJV_SE_RACE_UMA> History = new List<CJV_SE_RACE_UMA>();
		public int RaceCount {
			get {
				return this.History.Count;
			}
		}
		public int WinCount {
			get {
				int ret = 0;
				foreach (CJV_SE_RACE_UMA se in this.History) {
					// Counts history entries whose KakuteiJyuni converts to 1.
					if (Common.ToInt(se.KakuteiJyuni, 0) == 1) {
						ret += 1;
					}
				}
				return ret;
			}
		}
		public double Odds { get; private set; }
		public string OddsDisp {
			get {
				// Shows "----" for a cancelled runner or unset odds (0); otherwise it shows one
				// decimal padded to five characters, so 3.5 becomes "  3.5".
				if (this.isTorikeshi || this.Odds == 0) {
					return "----";
				} else {
					return this.Odds.ToString("F1").PadLeft(5);
				}
			}
		}
		public int Ninki { get; private set; }
		public bool BaTaijyuIsInvalid {
			get {
				// Only 2 to 998 counts as valid, so the default 0 before any weight arrives is
				// invalid.
				return (2 <= BaTaijyu && BaTaijyu <= 998) ? false : true;
			}
		}
		public int SeireiForSort {
			get {
				// Sex dominates and age breaks ties, so SexCD 2 with Barei 4 gives 204.
				return SexCD * 100 + Barei;
			}
		}
		public string Sex {
			get {
				return GetSex(SexCD);
			}
		}
		public bool KisyuChange {
			get {
				// Stays false until Set has stored a previous jockey, so a runner with no history
				// never shows a change.
				if (KisyuRyakusyoPrev != null && KisyuRyakusyo != KisyuRyakusyoPrev) {
					return true;
				} else {
					return false;
				}
			}
		}
		public string SexPrev {
			get {
				return GetSex(SexCDPrev);
			}
		}
		public int Kinsa { get; private set; }
		public int KinsaCount { get; private set; }
		public string KinsaDisp {
			get {
				return this.Kinsa.ToString() + "/" + this.KinsaCount.ToString();
			}
		}
		public int KinsaForSort {
			get {
				if(KinsaCount!=0){
					// With Kinsa 2 and KinsaCount 4: 2000 + 200/4 (integer) 50 + (5-4) 1 = 2051. A
					// zero count returns 10 and avoids dividing by zero.
					return Kinsa * 1000 + Kinsa * 100/ KinsaCount + (5 - KinsaCount);
				} else {
					return 10;
				}
			}
		}

		#region コンストラクタで配合する
		public Uma(ref string buff) {
			CJV_SE_RACE_UMA se = new CJV_SE_RACE_UMA(ref buff);
			this.Current = se;
			CodeConverter convert = CodeConverter.GetInstance();
			this.KettoNum = se.KettoNum;
			this.Name = se.Bamei.Trim();
			this.SexCD = int.Parse(se.SexCD);
			this.Wakuban = int.Parse(se.Wakuban);
			this.Umaban = int.Parse(se.Umaban);
			this.Barei = int.Parse(se.Barei);
			this.KisyuRyakusyo = se.KisyuRyakusyo.Trim();
			this.KisyuCode = se.KisyuCode;
			// Only the exact string "1" counts as wearing blinkers.
			this.Blinker = se.Blinker == "1" ? true : false;
			// The record stores weight carried in tenths, so "550" becomes 55.0.
			this.Futan = double.Parse(se.Futan) / 10;
		}
		#endregion

		#region レースチェンジー
		public void Set(CJV_SE_RACE_UMA se) {
			// 血統が違う
			if (this.KettoNum != se.KettoNum) {
				return;
			}

			// 前レースとして登録
			this.History.Add(se);

			// 最新SEレコードより前のレコードか
			string seId = se.id.ToString();
			if (this.SE_ID != null) {
				// An older record arriving after a newer one returns here, leaving the Prev fields
				// from the newer record.
				if(this.SE_ID.CompareTo(seId) > 0){
					return;
				}
			}

			// 最新レコードを持っている（一番最後に登録されたSEレコードである）
			this.KisyuRyakusyoPrev = se.KisyuRyakusyo.Trim();
			this.BlinkerPrev = se.Blinker == "1" ? true : false;
			this.SexCDPrev = int.Parse(se.SexCD);
			this.SE_ID = seId;
		}
		public void RaceSetEnd() {

		}
		#endregion

		#region Set/Update関数ゾーン
		public void SetOdds(string odds, string ninki) {
			// 上3桁ゼロ詰め（例：000）を除去
			string strOdds = Regex.Replace(odds.Substring(0, 3), "^0+", "") + '.' + odds.Substring(3);

			if (this.isInvalidOdds(strOdds) == false) {
				this.Odds = double.Parse(strOdds);
			} else {
				// An invalid value sets odds to double.MaxValue and marks the runner cancelled.
				this.Odds = double.MaxValue;
				this.isTorikeshi = true;
			}

			// A non-numeric popularity value becomes 99999 without cancelling; only the invalid
			// markers set isTorikeshi.
			if (this.isInvalidOdds(ninki) == false) {
				int no;
				if (int.TryParse(ninki, out no)) {
					this.Ninki = no;
				} else {
					this.Ninki = 99999;
				}
			} else {
				this.Ninki = 99999;
				this.isTorikeshi = true;
			}
		}

		bool isInvalidOdds(string odds) {
			string head = odds.Substring(0, 1);
			// Treats a value as no-value when it starts with "*" or "-", or is blank.
			return (head == "*" || head == "-" || odds.Trim() == "")? true : false;
		}
		public void SetBataijyu(BATAIJYU_INFO btInfo) {
			this.BaTaijyu = int.Parse(btInfo.BaTaijyu);
			// 増減ゾーン。
			int zogen;
			if (btInfo.ZogenSa.Trim() != "") {
				// For example, ZogenSa "008" with ZogenFugo "-" gives -8 and displays "(-8)" with
				// no warning. A change of 12 sets the warning, and a change of 100 or more
				// displays "(前計不)" and also warns.
				zogen = int.Parse(btInfo.ZogenSa);
			} else {
				zogen = 0;
			}
			if (btInfo.ZogenFugo.Trim() == "-") {
				zogen *= -1; // ZogenSaはあっても減を現す記号が付いていない場合がある
			}

			int absZogen = Math.Abs(zogen);
			string sign = "";
			if (zogen > 0) {
				sign = "+";
			}
			if (zogen < 0) {
				sign = "-";
			}

			if (absZogen < 100) {
				this.ZogenSa = "(" + sign + absZogen.ToString() + ")";
			} else {
				this.ZogenSa = "(前計不)";
			}

			// 増減が乱降下していないか調査する
			this.BaTaijyuWarning = false;
			if (Math.Abs(zogen) >= 10) {
				this.BaTaijyuWarning = true;
			}
        }
        #endregion

        #region お父さんにしかわからない関数
	// グラフ表示かどうかで、単位（"KG"）を付けるかどうか制御する
	public string TaijuZogen(bool isGraph = false) {
	    string ret = "";
	    string kg = (isGraph)? "kg " : "";
	    // A cancelled runner or an invalid weight gives a single space. Otherwise weight 480 with
	    // "(+4)" gives " 480kg (+4)" in graph mode and " 480(+4)" outside it.
	    if (this.isTorikeshi == false && this.BaTaijyuIsInvalid == false) {
	        ret = " " + this.BaTaijyu.ToString() + kg + this.ZogenSa;
	    } else {
	        ret = " ";
	    }
	    return ret;
	}
	string GetSex(int code) {
		// Codes 1 to 3 have labels; any other code, including 0, gives "".
		switch (code) {
			case 1:
				return "牡";
			case 2:
				return "牝";
			case 3:
				return "せん";
			default:
				return "";
		}
	}
	#endregion
	}
}
