/*
 * Stores a race's marks as comma-joined True/False text, keyed by race ID, in the "Yosou" section
 * of one file per date. The file sits in a folder named after the product under local application
 * data, and IniFile from LibIniFile reads and writes it.
 */
using System;
using System.Windows.Forms;
using LibIniFile;

namespace BtjGraph {
	class YosouFile {
        #region パス取得プロパティーゾーン
        //実行ファイル名取得プロパティ
        public static string ExeName
        {
            get
            {
                return Application.ProductName;
            }
        }
        //データ保存フォルダ
        public static string DataPath
        {
            get { return Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\" + Application.ProductName + @"\"; }
        }
        static string IniPath
        {
            get
            {
                return DataPath + YosouFile.ExeName + ".ini";
            }
        }
        #endregion

        public void Write(string id, bool[] yosou) {
			string val = "";
			for (int i = 0; i < yosou.Length; i++) {
				// Every value is followed by a comma, so {true,false} is written as "True,False,",
				// and Read then returns one extra false.
				val += yosou[i].ToString() + ",";
			}
			IniFile file = new IniFile(GetFilePath(id));
			file.Section = "Yosou";
			file.SetValue<string>(id, val);
		}

		public bool[] Read(string id) {
			IniFile file = new IniFile(GetFilePath(id));
			file.Section = "Yosou";
			// A missing key gives "", which splits into one empty item, so the result is a single
			// false.
			string str = file.GetValue(id, "");
			string[] strList = str.Split(',');
			bool[] ret = new bool[strList.Length];
			for (int i = 0; i < strList.Length; i++) {
				var item = strList[i];
				ret[i] = (item == "True" ? true : false);
			}
			return ret;
		}

		string GetFilePath(string id) {
			// Uses the first eight characters of the ID, so all races of one date share a file.
			string dateID = id.Substring(0, 8);
			return DataPath + dateID + ".txt";
		}
	}
}
