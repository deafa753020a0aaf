/*
 * Holds a race's runners; SortByNo orders them by ascending Umaban, so 3,1,2 becomes 1,2,3.
 */
using System;
using System.Collections.Generic;

namespace BtjGraph {
	class UmaList {
		public List<Uma> UmabanJyun = new List<Uma>();
		public UmaList() {
			UmabanJyun = new List<Uma>();
		}

		// 番順に並べ替える
		public void SortByNo() {
			UmabanJyun.Sort(
				delegate(Uma a, Uma b) {
					return a.Umaban - b.Umaban;
				});
		}
	}
}
