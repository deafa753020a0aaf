/*
 * Process-wide registry of races keyed by race ID; both Set overloads keep the first race seen for
 * an ID and ignore later duplicates.
 */
using JVData_Struct_C;
using System.Collections.Generic;

namespace BtjGraph {
	class RaceMaster {
		private static RaceMaster m_Instance = new RaceMaster();
		public static RaceMaster GetInstance() {
			return RaceMaster.m_Instance;
		}
		public Dictionary<string, Race> Dic = new Dictionary<string, Race>();
		public RaceMaster() {
		}

		public void Set(string buff) {
			// Parsing can throw EzdmException from the Race constructor, in which case nothing is
			// added.
			Race race = new Race(buff);
			if (!this.Dic.ContainsKey(race.ID)) {
				this.Dic.Add(race.ID, race);
			}
		}
		public void Set(Race race) {
			if (!this.Dic.ContainsKey(race.ID)) {
				this.Dic.Add(race.ID, race);
			}
		}
	}
}
