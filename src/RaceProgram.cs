/*
 * Loads every race record once, on construction, through JVOpen with data spec "RACE", building a
 * Race from each RA7 or RA2 line. Each race is registered in m_RaceDic, in the RaceDates
 * date-and-course tree and in the global RaceMaster, and is linked to its neighbours through Prev
 * and Next in read order. Races is a snapshot of m_RaceDic taken after reading. GetNextRace and
 * RaceSelect search m_RaceDic by start time, optionally limited to one course, while SetPrevRace
 * walks Races and needs every race's UmaList loaded first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JVData_Struct_C;

namespace BtjGraph {
	class RaceProgram {
		Dictionary<string, Race> m_RaceDic = new Dictionary<string, Race>();	// 競馬場とRaceの辞書
		public Dictionary<string, RaceDate> RaceDates = new Dictionary<string, RaceDate>();				// 日付と開催の辞書

		// 全レース
		public Race[] Races { get; private set; }
		public RaceProgram() {
			this.Clear();
			this.GetRaces();
		}

		private void GetRaces() {
			AxJVLinkWrapper jvLink = JRA.GetInstance().JVLink;

			string dataSpec = "RACE";
			string fromTime = "00000000000000";
			const int OPTION = 2;
			int readCount = 0;
			int downloadCount = 0;
			string lastFileTimestamp;

			// A nonzero open result throws before the try block, so no close is attempted for a
			// failed open.
			int result = jvLink.JVOpen(dataSpec, fromTime, OPTION, ref readCount, ref downloadCount, out lastFileTimestamp);
			if (result != 0) {
				throw new BtjJVLinkException("JVOpen()" + dataSpec + "でエラー発生", result);
			}

			try {
				// With nothing to read the loop is skipped, and Races still becomes an empty
				// array.
				if (readCount > 0){
					// RA2とRA7を拾って、辞書に突っ込んでいく。
					string buff;
					Race prevRace = null;
					RaceMaster master = RaceMaster.GetInstance();
					while ((buff = jvLink.JVReadLine()) != null) {
						string recordSpec = buff.Substring(0,3);

						// RA2
						if (recordSpec == "RA7" || recordSpec == "RA2") {
							Race crr = new Race(buff);
							this.Add(crr);
							master.Set(crr);
							if (prevRace != null) {
								prevRace.Next = crr;
							}
							crr.Prev = prevRace;
							prevRace = crr;
						}
					}
				}
				// 読めたレースが無ければ空の配列になる
				this.Races = this.m_RaceDic.Values.ToArray<Race>();
			} catch {
				// 読み込み中のエラーでも、開いたデータは閉じる
				jvLink.JVClose();
				// The stream is closed before rethrowing, so the same exception reaches the caller
				// with the link released.
				throw;
			}

			result = jvLink.JVClose();
			// On the normal path a nonzero close result is raised as EzdmException.
			if (result != 0) {
				throw new EzdmException("JVClose()" + dataSpec + "の戻り値：" + result);
			}
		}
		void Clear() {
			this.m_RaceDic.Clear();
		}

		// （生成時の）引数raceをm_RaceDicに加える
		void Add(Race race) {
			// 同じレースIDのレコードが再び来たら（速報と確定など）、RaceMasterと同じく最初のものを残す
			if (this.m_RaceDic.ContainsKey(race.ID)) {
				// The first record seen for an ID is kept, the same as RaceMaster.
				return;
			}
			this.m_RaceDic.Add(race.ID, race);

			// RaceListを作成
			if (!this.RaceDates.ContainsKey(race.DateID)) {
				RaceDate lrd = new RaceDate(race.DateID);
				this.RaceDates.Add(race.DateID, lrd);
			}
			this.RaceDates[race.DateID].Add(race);
		}
		public void SetPrevRace(CJV_SE_RACE_UMA se) {
			foreach (Race race in this.Races) {
				foreach (Uma uma in race.UmaList.UmabanJyun) {
					// Every horse sees every record; Uma.Set ignores records whose KettoNum
					// differs, so only the matching horse keeps it.
					uma.Set(se);
				}
			}
			foreach (Race race in this.Races) {
				foreach (Uma uma in race.UmaList.UmabanJyun) {
					// Runs only after all records have been offered to all horses.
					uma.RaceSetEnd();
				}
			}
		}

		#region 次レースを返す
		// 「次レース」と見なせるレースを取得する
		public Race GetNextRace(string fixedCourse) {
			// 現在すでに始まっているレースは、このメソッドでは次レースと見なさない
			TimeSpan margin = new TimeSpan(3, 0, 0, 0, 0);	// 始めの位置は、現在時刻から3日後とする。これより後のレースは基本的に無視する。

			// 現在時刻
			DateTime now = CurrentApp.Now;

			// 現在時刻からもっとも近い発走時刻を探す
			Race near = null;
			// Keeps the race with the smallest positive gap to now, under three days. With races
			// at now+40 min and now+10 min, the margin shrinks to 40 and then 10 minutes, and the
			// second race wins. A race that started one second ago has a negative gap and is
			// skipped. Ties keep the first race found, and the result is null when nothing
			// qualifies.
			foreach (Race race in m_RaceDic.Values) {
				if (fixedCourse == null || (race.Course == fixedCourse)) {
					TimeSpan interval = race.Hassou - now;
					if (interval.TotalSeconds > 0 && interval.TotalSeconds < margin.TotalSeconds) {
						margin = interval;
						near = race;
					}
				}
			}
			return near;
		}
		#endregion

		#region 次レース/前レースを返す
		public Race RaceSelect(Race nowRace,bool isNext,string fixedCourse) {
			// 競馬場が指定されていたら指定に絞り込む。し無いなら全レースを対象とする
			List<Race> races = new List<Race>();
			foreach (Race race in m_RaceDic.Values) {
				if (fixedCourse == null || (race.Course == fixedCourse)) {
					races.Add(race);
				}
			}

			// 発走時刻順にソート
			races.Sort(delegate(Race a,Race b) {
					// Orders the filtered races by start time so that neighbours in the list are
					// the previous and next races.
					return a.Hassou.CompareTo(b.Hassou);
				});

			// 今のレースが何番目のレースか探す
			DateTime hassou = nowRace.Hassou;
			int pos=0;
			for (pos=0; pos<races.Count; pos++) {
				// The match is by start time, not by object, so when several races share a time
				// the first one in sorted order is taken as the current position.
				if (races[pos].Hassou == hassou) {
					break;
				}
			}
			if (pos >= races.Count) {
				// Returns null only when no filtered race has nowRace's start time, for example
				// when nowRace is at another course than fixedCourse.
				return null;
			}

			if (isNext) {
				// 次レースを返す
				if ((pos+1) < races.Count) {
					return races[pos+1];
				} else {
					return races[pos];	// 1つも無かったら今のレースを返す
				}
			} else {
				if ((pos - 1) >= 0) {
					return races[pos - 1];
				} else {
					return races[pos];	// 1つも無かったら今のレースを返す
				}
			}
		}
		#endregion

		// debug用関数：レース一覧を走査する
		public void Dump() {
			foreach (Race r in Races) {
				foreach (Uma u in r.UmaList.UmabanJyun) {
				}
			}
		}
	}

}
