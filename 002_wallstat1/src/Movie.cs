using System;
using System.Drawing;
using System.Windows.Forms;
namespace wallstat1 {
	/// <summary>The result and 3D viewer; its statics hold the time history read from the result file.</summary>
	public partial class Movie : Form {
		public static Movie Movieins;
		public static int EleInc_r, floor_number_r, imax, out_div, timer_j, ultimate_step, yield_step;
		public static bool a_flag, d_flag;
		public static double d_limit, out_dt;
		public static string out_wave;
		public static double[] maxx, w_floor_r, x0_max, y0_max;
		public static int[] maxx_d, maxx_p;
		public static double[,] Qx, Qy, x0, y0, x0A, y0A;
		public int combo2index, combo3index, combo4count, combo4index, hScrollBar1Maximum;
		public string combo4item;
		public bool label22Visible;
		GLSharp.GLHost host = new GLSharp.GLHost(new model_view()) { Dock = DockStyle.Fill };
		public Movie() {
			Movieins = this;
			Text = "3D表示";
			ClientSize = new Size(model_view.w_width, model_view.w_height);
			Controls.Add(host);
		}
		public static void Read_trj(string path) { throw new NotImplementedException(); }
		public static string Calc_max(string path, int verify) { throw new NotImplementedException(); }
		public static Bitmap CaptureBufferAsBitmap(int x, int y, int width, int height) { return Movieins.host.CaptureBuffer(x, y, width, height); }
		public void Movie_refresh() { host.Refresh(); }
		public void comboBox2_UpDate() { throw new NotImplementedException(); }
		public void comboBox4_UpDate() { throw new NotImplementedException(); }
	}
}
