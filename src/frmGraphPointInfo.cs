/*
 * Borderless info form that shows the race behind one graph point: date, course and race number,
 * race name, popularity and finish, and body weight. A single instance is built when the class is
 * first used and GetInstance hands it out, so every caller fills and shows the same form.
 */
using System;
using System.Windows.Forms;

namespace BtjGraph
{
    partial class frmGraphPointInfo : Form
    {
        public static frmGraphPointInfo GetInstance()
        {
            return m_Instance;
        }

        private static frmGraphPointInfo m_Instance = new frmGraphPointInfo();
        private frmGraphPointInfo()
        {
            InitializeComponent();
        }

        public void Set(GraphPoint point)
        {
            Set(point.Hassou, point.Course, point.RaceNo, point.RaceName, point.KakuteiJyuni, point.Ninki, point.Bataiju);
        }

        /// <summary>
        /// 表示情報の設定
        /// </summary>
        public void Set(DateTime hassou, string cource, int no, string name, int jun, int ninki, int taiju)
        {
            // Month and day are written without leading zeros.
            lblHassou.Text = hassou.ToString("yyyy年M月d日");
            lblRaceCourceNo.Text = cource + "  " + no.ToString() + "R";
            lblRaceName.Text = name;
            string raceResult = "";
            // Zero or less means no value: ninki 11 and jun 1 give "11番人気 -> 1着", ninki 0 and jun
            // 3 give " -> 3着", and both 0 leave the label empty.
            if (ninki > 0)
            {
                raceResult = ninki.ToString() + "番人気";
            }
            if (jun > 0)
            {
                raceResult += " -> " + jun.ToString() + "着";
            }
            lbliJyuniNinki.Text = raceResult;
            lblBataiju.Text = taiju + "kg";
        }
    }
}
