using System;
using System.Windows.Forms;
namespace wallstat1 {
	/// <summary>The result window (mw.result); its statics describe the result on show.</summary>
	public partial class result : Form {
		public static result resultins;
		public static double Gax1, Gax2, Gay1, Gay2, Gx1, Gx2, Gy1, Gy2;
		public static bool abs;
		public static int direction, now_j;
		public static string chart_xmax = "", chart_xmin = "", chart_ymax = "", chart_ymin = "", model_name, model_name2, now_path, result_max, resultfile, wave_name;
		public string calc_resultText, textBox1text;
		public int tabControlSlected;
		public result() {
			resultins = this;
		}
		public void value_update() { throw new NotImplementedException(); }
		public void save_chart1() { throw new NotImplementedException(); }
		public void save_chartx1() { throw new NotImplementedException(); }
		public void save_chartx2() { throw new NotImplementedException(); }
		public void save_charty1() { throw new NotImplementedException(); }
		public void save_charty2() { throw new NotImplementedException(); }
	}
}
