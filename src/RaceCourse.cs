/*
 * Holds one course name and the races RaceDate.Add files under it, in the order added.
 */
using System.Collections.Generic;

namespace BtjGraph {
	// 競馬場を表すクラス。開催毎に作成される
	class RaceCourse {
		public string Name { get; private set; }

		#region メンバ変数ゾーン
		public List<Race> Races = new List<Race>();
		#endregion
		public RaceCourse(string course) {
			this.Name = course;
		}

		public override string ToString() {
			return this.Name;
		}
	}
}
