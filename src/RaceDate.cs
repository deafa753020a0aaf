/*
 * Groups one date's races by course name, creating each RaceCourse the first time its course
 * appears in Add.
 */
using System.Collections.Generic;

namespace BtjGraph {
	// あるDateIDのレースリストを表すクラス
	class RaceDate {
		public string DateID { get; private set; }
		public override string ToString() {
			// Reads DateID as yyyyMMdd; parsing to int drops leading zeros, so month "03" prints
			// as 3.
			int year = int.Parse(DateID.Substring(0, 4));
			int month = int.Parse(DateID.Substring(4, 2));
			int day = int.Parse(DateID.Substring(6, 2));
			return year.ToString() + "年" + month.ToString() + "月" + day.ToString() + "日";
		}

		#region メンバ変数ゾーン
		public Dictionary<string, RaceCourse> RaceCourses = new Dictionary<string, RaceCourse>();
		#endregion
		public RaceDate(string dateID) {
			this.DateID = dateID;
		}

		public void Add(Race race) {
			// The key is Race.Course, the converted course text, so races only group together when
			// that text matches exactly.
			if (!this.RaceCourses.ContainsKey(race.Course)) {
				RaceCourse rc = new RaceCourse(race.Course);
				this.RaceCourses.Add(race.Course, rc);
			}

			this.RaceCourses[race.Course].Races.Add(race);
		}
	}
}
