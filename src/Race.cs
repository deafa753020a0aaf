/*
 * Turns one fixed-width race record into a Race whose constructor fills start time, course,
 * conditions and display strings, rethrowing any parse failure as EzdmException. Later calls go
 * through the shared JVLink instance from JRA. GetUmaList loads the runners and must run before
 * UpdateRealtimeData, IsMarked, WriteYosou or ReadYosou, because they all read UmaList. Each
 * realtime read opens a stream for this race's ID and closes it in a finally block. Marks pass
 * between UmaList and YosouFile as bool arrays in UmabanJyun order, which is horse-number order
 * after SortByNo.
 */
using System;
using JVData_Struct_C;

namespace BtjGraph {
	class Race {
		JV_RA_RACE jv_ra_race;
		public int No;

		string m_Ryakusyo6;		// 略称6文字
		string m_Hondai;		// 本題
		string m_Fukudai;       // 付題
		public UmaList UmaList;
		/// <summary>
		/// Set by ReadYosou only after a successful load, so the saved marks are applied at most
		/// once per Race.
		/// </summary>
		bool IsRead = false;
		/// <summary>
		/// Neighbours in record read order, linked by RaceProgram.GetRaces; the first race's Prev
		/// and the last race's Next stay null.
		/// </summary>
		public Race Prev;
		public Race Next;
		#region プロパティゾーン
		public bool BataijyuSet {
			get;
			private set;
		}
		public string SortKey {
			get;
			private set;
		}
		public DateTime Hassou {
			get;
			private set;
		}
		public string HassouDisp {
			get {
				// H has no padding and mm is two digits, so 9:05 shows as "9時05分".
				return Hassou.ToString("H時mm分");
			}
		}
		public string Course { get; private set; } // 競馬場
		public bool IsSyogai {
			get;
			private set;
		}

		// 「3歳未勝利　ダ1200m」
		string RaceDetail {
			get {
				return Syubetu + " " + Jyoken + " " + TrackRyakusyo + Kyori.ToString() + "m";
			}
		}
		// 「菊花賞(GI) ダ1200m」
		public string NameForRacePanel {
			get {
				string grade;
				string name;
				// Without a short name the race is named by class, condition, track initial and
				// distance. Otherwise it uses the short name, the grade (possibly empty), the
				// track initial and the distance, giving something like "菊花賞 (GI) ダ1200m".
				if (m_Ryakusyo6 == "") {
					name = RaceDetail;
				} else {
					grade = this.Grade != "" ? Grade : "";
					name = m_Ryakusyo6 + " " + grade +
														" " + TrackRyakusyo + Kyori.ToString() + "m";
				}

				return name;
			}
		}
		public string NameForRaceView {
			get {
				if (m_Ryakusyo6 != "") {
					// With a short name this also appends the full RaceDetail. Without one, the
					// panel name already is RaceDetail, so it is not repeated. Both forms end with
					// the weight rule in ［］ and the start time.
					return m_Ryakusyo6 + " " + Grade + " " + RaceDetail + " ［" + Jyuryo + "］ " + HassouDisp;
				} else {
					return NameForRacePanel + " ［" + Jyuryo + "］ " + HassouDisp;
				}
			}
		}
		public string Syubetu {
			get;
			private set;
		}
		// JyokenCD[]の共通コード（3桁）
		// 001=新馬
		// 005=1勝
		// 010=2勝
		// 016=3勝
		// 701-703=OP
		// 999=その他
		// 990=その他（略号：特指）
		public int JyokenID {
			get;
			private set;
		}
		public string Jyoken {
			get;
			private set;
		}
		public string Grade {
			get;
			private set;
		}
		public string Track {
			get;
			private set;
		}
		public string TrackRyakusyo {
			get;
			private set;
		}
		public int Kyori {
			get;
			private set;
		}
		public string Jyuryo {
			get;
			private set;
		}
		public int TorokuTosu {
			get;
			private set;
		}
		public bool IsClose {
			get {
				// True once CurrentApp.Now is past the start time; a race exactly at its start
				// time is still open.
				return (CurrentApp.Now > this.Hassou)? true: false;
			}
		}

		public bool IsError {
			get;
			private set;
		}
		public string ErrorMessage {
			get;
			private set;
		}
		string JyoCD { get; set; }
		public string RaceNum { get; set; }
		public string ID { get; private set; }
		public string DateID {
			get {
				// The first eight characters of ID, which RaceDate parses as yyyyMMdd and
				// YosouFile uses as the file name.
				return ID.Substring(0, 8);
			}
		}
		// 競走区分（初日、連続2日目、最終日）
		public int Kubun {
			get;
			private set;
		}
		public bool IsMarked {
			get {
				// Needs UmaList from GetUmaList; returns true on the first marked runner.
				foreach (Uma uma in this.UmaList.UmabanJyun) {
					if (uma.Mark) {
						return true;
					}
				}
				return false;
			}
		}
        #endregion
        public Race(string buff) {
            // Fills jv_ra_race from the raw record before any of its fields are read below.
            jv_ra_race.SetDataB(ref buff);
            CodeConverter convert = CodeConverter.GetInstance();
            try {
                this.JyoCD = jv_ra_race.id.JyoCD;
                this.RaceNum = jv_ra_race.id.RaceNum;

                // The converted course text is used both as Course and inside SortKey, between the
                // date digits and the race number.
                string track = convert.Convert("2001", this.JyoCD, 2, "");
                this.SortKey = jv_ra_race.id.Year +
                               jv_ra_race.id.MonthDay +
                             track +
                             this.RaceNum;

                // 発走時刻取得
                int year = int.Parse(jv_ra_race.id.Year);
                // With MonthDay "1025" and HassoTime "1540" this gives month 10, day 25 and 15:40,
                // with seconds set to zero.
                int month = int.Parse(jv_ra_race.id.MonthDay.Substring(0,2));
                int day = int.Parse(jv_ra_race.id.MonthDay.Substring(2,2));
                int hour =  int.Parse(jv_ra_race.HassoTime.Substring(0, 2));
                int min = int.Parse(jv_ra_race.HassoTime.Substring(2, 2));
                this.Hassou = new DateTime(year, month, day, hour, min, 0);

                // 表示名を取得（グレードがあったらグレード）
                this.ID = jv_ra_race.id.ToString();
                this.TorokuTosu = int.Parse(jv_ra_race.TorokuTosu);
                this.Course = track;
                this.No = int.Parse(jv_ra_race.id.RaceNum);
                this.Syubetu = convert.Convert("2005", jv_ra_race.JyokenInfo.SyubetuCD, 0, "");
                // The fifth JyokenCD entry drives both the numeric class ID and the displayed
                // condition text.
                this.JyokenID = GetJyokenID(jv_ra_race.JyokenInfo.JyokenCD[4]);
                this.Jyoken = convert.Convert("2007", jv_ra_race.JyokenInfo.JyokenCD[4], 0, "");

                this.Track = convert.Convert("2009", jv_ra_race.TrackCD, 1, "").Trim();
                // Only the first character of the converted track text is kept, for short forms
                // such as "ダ1200m".
                this.TrackRyakusyo = convert.Convert("2009", jv_ra_race.TrackCD, 1, "？").Substring(0, 1);
                this.Kyori = int.Parse(jv_ra_race.Kyori);
                this.Jyuryo = convert.Convert("2008", jv_ra_race.JyokenInfo.JyuryoCD, 0, "");

                // 障害は（51-59）
                int track_n = int.Parse(jv_ra_race.TrackCD);
                // Track codes 51 and above count as jump races.
                IsSyogai = (track_n >= 51)? true: false;
                this.m_Ryakusyo6 = jv_ra_race.RaceInfo.Ryakusyo6.Trim();
                this.m_Hondai = jv_ra_race.RaceInfo.Hondai.Trim();
                this.m_Fukudai = jv_ra_race.RaceInfo.Fukudai.Trim();
                string grade1 = convert.Convert("2003", jv_ra_race.GradeCD, 1, "");
                // Non-blank grade text is wrapped in parentheses, so "GI" becomes "(GI)"; blank
                // text gives "".
                this.Grade = (grade1.Trim() != "") ? "(" + grade1 + ")" : "";
            } catch (Exception e) {
				IsError = true;
				ErrorMessage = e.Message;
				// Any int.Parse or Substring failure above ends construction and is rethrown as
				// EzdmException with the same message.
				throw new EzdmException(e.Message);
            }
        }

        public override string ToString() {
            // The race number is padded to two characters, so race 5 gives " 5R : " followed by
            // NameForRaceView.
            return this.No.ToString().PadLeft(2) + "R : " + this.NameForRaceView;
        }

        #region 出馬表を取得する
        // JyokenCD[]の共通コード（3桁）
        // 001=新馬
        // 005=1勝
        // 010=2勝
        // 016=3勝
        // 701-703=OP
        // 999=その他
        // 990=その他（略号：特指）
        public int GetJyokenID(string jyokenCD) {
            // "701" to "703" map to 1, and "005", "010", "016" and "999" map to 5, 10, 16 and 999.
            // Any other code, including "001" and "990", yields 0.
            switch (jyokenCD) {
                case "701":
                case "702":
                case "703":
                    return 1;
                case "005":
                case "010":
                case "016":
                case "999":
                    return int.Parse(jyokenCD);
            }
            return 0;
        }
        public bool GetUmaList() {
            AxJVLinkWrapper jvLink = JRA.GetInstance().JVLink;
            // A fresh list replaces any earlier one, so marks set on previously loaded runners are
            // dropped.
            this.UmaList = new UmaList();

            try {
                int ret;
                ret = jvLink.JVRTOpen("0B15", this.ID);
                // A nonzero open result is thrown into the catch below, which turns it into
                // IsError and a false return.
                if (ret != 0) {
                    throw new EzdmException("JVRTOpenエラー(0B15)：" + ret);
                }

                string buff;
                while ((buff = jvLink.JVReadLine()) != null) {
                    // Only lines whose first two characters are "SE" become runners; every other
                    // record type is skipped.
                    if (buff.Substring(0, 2) == "SE") {
                        Uma uma = new Uma(ref buff);
                        // Each runner copies the race's class ID for its own use.
                        uma.RaceJyokenID = this.JyokenID;
                        this.UmaList.UmabanJyun.Add(uma);
                    }
                }
                this.UmaList.SortByNo();
            } catch (Exception ex) {
                // Failures are recorded on the race rather than thrown, so callers must check the
                // false return.
                this.IsError = true;
                this.ErrorMessage = ex.Message;
                return false;

            } finally {
                // Runs on both success and failure, so the link is closed before the next
                // JVRTOpen.
                jvLink.JVClose();
            }
            return true;
        }
        #endregion

        #region リアルタイム情報を更新する
        public void UpdateRealtimeData()
        {
            // Weights are read first and odds second; each method opens and closes its own stream.
            UpdateWH();
            UpdateOdds();
		}

		private void UpdateWH()
		{
			AxJVLinkWrapper jvLink = JRA.GetInstance().JVLink;

			try
			{
				int result = jvLink.JVRTOpen("0B11", this.ID);
				if (result != 0)
				{
					// If the weight stream cannot be opened, the method returns without error; the
					// finally block still closes the link.
					return;
				}

				string buff;
				while ((buff = jvLink.JVReadLine()) != null)
				{
					if (buff.Substring(0, 2) == "WH")
					{
						CJV_WH_BATAIJYU wh = new CJV_WH_BATAIJYU(ref buff);
						// 出走馬数文繰り返し
						for (int i = 0; i < 18; i++)
						{
							BATAIJYU_INFO info = wh.BataijyuInfo[i];
							foreach (Uma uma in this.UmaList.UmabanJyun)
							{
								int umaban;
								if (int.TryParse(info.Umaban, out umaban) && uma.Umaban == umaban)
								{
									uma.SetBataijyu(info);

									break;
								}
							}
						}
					}
				}
			}
			finally
			{
				jvLink.JVClose();
			}
		}

		public void UpdateOdds()
		{
			AxJVLinkWrapper jvLink = JRA.GetInstance().JVLink;

			try
			{
				int result = jvLink.JVRTOpen("0B31", this.ID);
				if (result != 0)
				{
					// This throw is caught by the catch below, so an open failure ends the method
					// silently.
					throw new EzdmException("JVRTOpenエラー(0B31)：" + result);
				}

				string buff;
				while ((buff = jvLink.JVReadLine()) != null)
				{
					if (buff.Substring(0, 2) == "O1")
					{
						CJV_O1_ODDS_TANFUKUWAKU o1 = new CJV_O1_ODDS_TANFUKUWAKU(ref buff);
						// Only the first TorokuTosu entries of the tansyo table are read.
						int num = int.Parse(o1.TorokuTosu);
						for (int i = 0; i < num; i++)
						{
							foreach (Uma uma in this.UmaList.UmabanJyun)
							{
								if (uma.Umaban == int.Parse(o1.OddsTansyoInfo[i].Umaban))
								{
									uma.SetOdds(o1.OddsTansyoInfo[i].Odds, o1.OddsTansyoInfo[i].Ninki);
								}
							}
						}
					}
				}
			}
			catch (Exception)
			{
				// Any exception is swallowed. Odds already applied to earlier runners stay in
				// place.
				return;
			}
			finally
			{
				jvLink.JVClose();
			}
		}
        #endregion

        #region 予想ファイルの操作
        public void WriteYosou()
        {
            try
            {
                // The array follows UmabanJyun order, so index i is the i-th runner by horse
                // number, not the horse number itself.
                bool[] yosou = new bool[this.UmaList.UmabanJyun.Count];
                for (int i = 0; i < yosou.Length; i++)
                {
                    yosou[i] = this.UmaList.UmabanJyun[i].Mark;
                }
                YosouFile file = new YosouFile();
                file.Write(this.ID, yosou);
            }
            catch (Exception ex)
            {
                // 保存できなかったことを知らせる
                Program.ShowErrorMessage(ex);
            }
        }
        public void ReadYosou()
        {
            // Any exception, such as a missing file or UmaList not yet loaded, is ignored; IsRead
            // then stays false, so a later call tries again.
            try
            {
                // Saved marks are loaded only when no runner is marked yet and no earlier load
                // succeeded, so marks made in this session are not overwritten.
                if (!this.IsMarked && !this.IsRead)
                {
                    YosouFile file = new YosouFile();
                    bool[] yosou = file.Read(this.ID);

                    // Copies only as many entries as both sides have. For example, 16 runners and
                    // 17 stored values (the trailing comma adds an empty one) copy 16.
                    int num = Math.Min(this.UmaList.UmabanJyun.Count, yosou.Length);
                    for (int i = 0; i < num; i++)
                    {
                        this.UmaList.UmabanJyun[i].Mark = yosou[i];
                    }
                    this.IsRead = true;
                }

            }
            catch
            {

            }
        }
		#endregion
	}
}
