using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
namespace wallstat1 {
	/// <summary>
	/// The result and 3D viewer. Its statics hold the run read back from the solver's files (Read_trj, Calc_max); its time bar
	/// moves the model's nodes through that run (floor displacements times the scale) and the view redraws.
	/// </summary>
	public partial class Movie : Form {
		public static Movie Movieins;
		public static int EleInc_r, floor_number_r, imax, out_div, timer_j, ultimate_step, yield_step;
		public static bool a_flag, d_flag;
		public static double d_limit, out_dt;
		public static string out_wave = "";
		public static double[] maxx = new double[100], w_floor_r = new double[100], x0_max = new double[100], y0_max = new double[100];
		public static int[] maxx_d = new int[100], maxx_p = new int[100];
		// [step 1..imax, storey 1..floor_number_r]: storey drift (m), storey shear (kN); x0A/y0A the floor displacement relative to the ground (m)
		public static double[,] Qx = new double[1, 1], Qy = new double[1, 1], x0 = new double[1, 1], y0 = new double[1, 1], x0A = new double[1, 1], y0A = new double[1, 1];
		static int[,] nodes = new int[0, 2];	// the run's nodes: id, level
		static readonly CultureInfo inv = CultureInfo.InvariantCulture;
		public int combo3index;
		GLSharp.GLHost host = new GLSharp.GLHost(new model_view()) { Dock = DockStyle.Fill };
		HScrollBar hScrollBar1 = new HScrollBar { Dock = DockStyle.Fill, LargeChange = 1 };
		Label label22 = new Label { Dock = DockStyle.Left, Width = 90, TextAlign = ContentAlignment.MiddleLeft };
		Button button1 = new Button { Dock = DockStyle.Left, Width = 40, Text = "▶" };
		NumericUpDown numericUpDown1 = new NumericUpDown { Dock = DockStyle.Right, Width = 60, Minimum = 1, Maximum = 1000, Value = 10 };
		ComboBox comboBox2 = new ComboBox { Dock = DockStyle.Right, Width = 80, DropDownStyle = ComboBoxStyle.DropDownList };
		ComboBox comboBox4 = new ComboBox { Dock = DockStyle.Right, Width = 90, DropDownStyle = ComboBoxStyle.DropDownList };
		Timer timer1 = new Timer { Interval = 50 };
		public int combo2index { get { return comboBox2.SelectedIndex; } set { comboBox2.SelectedIndex = value; } }
		public int combo4index { get { return comboBox4.SelectedIndex; } set { comboBox4.SelectedIndex = value; } }
		public int combo4count { get { return comboBox4.Items.Count - 1; } }
		public string combo4item { get { return comboBox4.Text; } }
		public int hScrollBar1Maximum { get { return hScrollBar1.Maximum; } }
		public bool label22Visible { get { return label22.Visible; } set { label22.Visible = value; } }

		public Movie() {
			Movieins = this;
			Text = "3D表示";
			ClientSize = new Size(model_view.w_width, model_view.w_height);
			Controls.Add(host);
			Panel bar = new Panel { Dock = DockStyle.Bottom, Height = 24 };
			bar.Controls.AddRange(new Control[] { hScrollBar1, label22, button1, new Label { Text = "倍率", Dock = DockStyle.Right, Width = 36, TextAlign = ContentAlignment.MiddleRight }, numericUpDown1, comboBox4, comboBox2 });
			Controls.Add(bar);
			comboBox2.Items.AddRange(mw.culture.ToLower().Contains("ja") ? new object[] { "全体", "階", "X通り", "Y通り" } : new object[] { "All", "Floor", "X line", "Y line" });
			comboBox2.SelectedIndex = 0;
			comboBox2.SelectedIndexChanged += (s, e) => { comboBox2_UpDate(); comboBox4_UpDate(); };
			hScrollBar1.ValueChanged += (s, e) => show(hScrollBar1.Value);
			numericUpDown1.ValueChanged += (s, e) => show(hScrollBar1.Value);
			button1.Click += (s, e) => { if (hScrollBar1.Value >= imax) hScrollBar1.Value = 0; timer1.Enabled = !timer1.Enabled; button1.Text = timer1.Enabled ? "■" : "▶"; };
			timer1.Tick += (s, e) => {
				hScrollBar1.Value = Math.Min(hScrollBar1.Value + Math.Max(1, imax / 200), imax);
				if (hScrollBar1.Value >= imax) button1.PerformClick();
			};
			FormClosed += (s, e) => { timer1.Stop(); show(0); };
			load();
		}

		/// <summary>Sets the time bar to the run read (0 = the model at rest, 1..imax the output steps) and shows the model at rest.</summary>
		void load() {
			hScrollBar1.Maximum = imax;
			hScrollBar1.Value = 0;
			show(0);
		}

		/// <summary>Step k of the run: each node moves by its floor's displacement relative to the ground times the scale; step 0 is the model at rest.</summary>
		void show(int k) {
			timer_j = k;
			result.now_j = k;
			double m = (double)numericUpDown1.Value;
			for (int n = 0; n < nodes.GetLength(0); n++) {
				int i = nodes[n, 0], L = nodes[n, 1];
				if (i > mw.EleInc) continue;	// a run of another model
				mw.x[i] = mw.x0[i] + (k > 0 && L > 0 ? m * x0A[k, L] : 0);
				mw.y[i] = mw.y0[i] + (k > 0 && L > 0 ? m * y0A[k, L] : 0);
			}
			label22.Text = k > 0 ? ((k - 1) * out_dt).ToString("F2") + " s" : "";
			host.Invalidate();
		}

		/// <summary>
		/// Reads the trj the solver wrote (-o; its format is at the top of stubs/solver/Program.cs) into the statics the calc window's
		/// charts, the result window and the viewer use; the floor weights become calc.wi, the springs' forces and deformations
		/// mw.en and mw.un. A missing or unreadable file leaves no run (imax 0, floor_number_r 0, en and un 0), so the charts and
		/// the viewer show nothing.
		/// </summary>
		public static void Read_trj(string path) {
			imax = 0; yield_step = 0; ultimate_step = 0; mw.Read_Nmax = 0; nodes = new int[0, 2];
			Array.Clear(mw.en, 0, mw.en.Length);
			Array.Clear(mw.un, 0, mw.un.Length);
			try {
				string[] L = File.ReadAllLines(path, Encoding.Default);
				Func<string, string[]> F = key => L.First(l => l.StartsWith(key + ",")).Split(',');
				Func<string, double> D = v => double.Parse(v, inv);
				out_wave = F("wave")[1];
				out_dt = D(F("dt")[1]);
				out_div = int.Parse(F("div")[1]);
				int N = int.Parse(F("floors")[1]);
				string[] hg = F("height"), wg = F("weight");
				for (int j = 0; j <= N; j++) w_floor_r[j] = D(hg[j + 1]);
				for (int j = 1; j <= N; j++) calc.wi[j] = D(wg[j]);
				yield_step = int.Parse(F("yield")[1]);
				ultimate_step = int.Parse(F("ultimate")[1]);
				int a = Array.FindIndex(L, l => l.StartsWith("nodes,")), M = int.Parse(L[a].Split(',')[1]);
				int[,] nd = new int[M, 2];
				for (int n = 0; n < M; n++) { string[] f = L[a + 1 + n].Split(','); nd[n, 0] = int.Parse(f[1]); nd[n, 1] = int.Parse(f[5]); }
				// each spring's axial force and deformation at the row of the largest drift: the demands of the check tables
				int c = Array.FindIndex(L, l => l.StartsWith("springs,"));
				int S = c < 0 ? 0 : int.Parse(L[c].Split(',')[1]);
				for (int n = 0; n < S; n++)
				{
					string[] f = L[c + 1 + n].Split(',');
					int id = int.Parse(f[1]);
					if (id > mw.SprInc) continue;	// a run of another model
					mw.en[id] = D(f[2]);
					mw.un[id] = D(f[3]);
				}
				int b = Array.FindIndex(L, l => l.StartsWith("steps,")), K = int.Parse(L[b].Split(',')[1]);
				double[][] r = Enumerable.Range(b + 1, K).Select(i => L[i].Split(',').Select(D).ToArray()).ToArray();
				x0 = new double[K + 1, N + 1]; y0 = new double[K + 1, N + 1]; Qx = new double[K + 1, N + 1]; Qy = new double[K + 1, N + 1];
				x0A = new double[K + 1, N + 1]; y0A = new double[K + 1, N + 1];
				mw.GL_x = new double[K + 2]; mw.GL_y = new double[K + 2]; mw.GL_ax = new double[K + 2]; mw.GL_ay = new double[K + 2];
				for (int j = 1; j <= N; j++) { x0_max[j] = 0; y0_max[j] = 0; }
				for (int k = 1; k <= K; k++) {
					for (int j = 1; j <= N; j++) {
						x0[k, j] = r[k - 1][j]; y0[k, j] = r[k - 1][N + j]; Qx[k, j] = r[k - 1][2 * N + j]; Qy[k, j] = r[k - 1][3 * N + j];
						x0A[k, j] = x0A[k, j - 1] + x0[k, j]; y0A[k, j] = y0A[k, j - 1] + y0[k, j];
						if (Math.Abs(x0[k, j]) > Math.Abs(x0_max[j])) x0_max[j] = x0[k, j];
						if (Math.Abs(y0[k, j]) > Math.Abs(y0_max[j])) y0_max[j] = y0[k, j];
					}
					mw.GL_x[k] = r[k - 1][4 * N + 1]; mw.GL_y[k] = r[k - 1][4 * N + 2];
				}
				// the ground acceleration (m/s2) the viewer's graph shows, by central differences of the ground displacement
				for (int k = 2; k < K; k++) {
					mw.GL_ax[k] = (mw.GL_x[k + 1] - 2 * mw.GL_x[k] + mw.GL_x[k - 1]) / (out_dt * out_dt);
					mw.GL_ay[k] = (mw.GL_y[k + 1] - 2 * mw.GL_y[k] + mw.GL_y[k - 1]) / (out_dt * out_dt);
				}
				floor_number_r = N; EleInc_r = M; nodes = nd; imax = K; mw.Read_Nmax = K;
				result.Gx1 = mw.GL_x.Max(); result.Gx2 = mw.GL_x.Min(); result.Gy1 = mw.GL_y.Max(); result.Gy2 = mw.GL_y.Min();
				result.Gax1 = mw.GL_ax.Max(); result.Gax2 = mw.GL_ax.Min(); result.Gay1 = mw.GL_ay.Max(); result.Gay2 = mw.GL_ay.Min();
				result.direction = Math.Abs(x0_max[1]) >= Math.Abs(y0_max[1]) ? 1 : 2;
			} catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is FormatException || ex is InvalidOperationException || ex is IndexOutOfRangeException) {
				imax = 0; floor_number_r = 0; mw.Read_Nmax = 0; nodes = new int[0, 2];
				Array.Clear(mw.en, 0, mw.en.Length);
				Array.Clear(mw.un, 0, mw.un.Length);
			}
			result.wave_name = out_wave;
			result.model_name = mw.title;
			result.resultfile = path;
			if (Movieins != null && !Movieins.IsDisposed) Movieins.load();
			if (mw.result != null && mw.result.Visible) mw.result.value_update();
		}

		/// <summary>
		/// Reads the stress csv (-d; format at the top of stubs/solver/Program.cs) and returns the summary: the largest storey drift
		/// angle, then per storey and direction the largest drift (mm), its angle and the largest shear (kN). It sets maxx[verify]
		/// (that drift, m), maxx_p[verify] (its storey) and maxx_d[verify] (1 X, 2 Y). For verify 0 (the run on show) the summary is
		/// also the result window's text, after the lines a caller put there ending in a blank line (contents.diagram). A missing
		/// or unreadable file returns a message in place of the summary, with maxx[verify] 0.
		/// </summary>
		public static string Calc_max(string path, int verify) {
			bool ja = mw.culture.ToLower().Contains("ja");
			maxx[verify] = 0; maxx_p[verify] = 0; maxx_d[verify] = 0;
			StringBuilder s = new StringBuilder();
			try {
				string[][] rows = File.ReadAllLines(path, Encoding.Default).Skip(1).Where(l => l.Trim() != "").Select(l => l.Split(',')).ToArray();
				int N = (rows[0].Length - 41) / 4;	// every value is followed by a comma
				if (N < 1) throw new FormatException("no storey columns: " + path);
				double[,] m = new double[N + 1, 4];
				foreach (string[] r in rows)
					for (int j = 1; j <= N; j++)
						for (int q = 0; q < 4; q++) m[j, q] = Math.Max(m[j, q], Math.Abs(double.Parse(r[40 + 4 * (j - 1) + q], inv)));
				double worst = -1;
				for (int j = 1; j <= N; j++)
					for (int d = 0; d < 2; d++) {
						double h = mw.w_floor[j] - mw.w_floor[j - 1], ang = h > 0 ? m[j, d] / h : m[j, d];
						if (ang > worst) { worst = ang; maxx[verify] = m[j, d]; maxx_p[verify] = j; maxx_d[verify] = d + 1; }
					}
				Func<int, int, string> A = (j, d) => m[j, d] > 0 && mw.w_floor[j] > mw.w_floor[j - 1] ? "1/" + ((mw.w_floor[j] - mw.w_floor[j - 1]) / m[j, d]).ToString("F0") : "0";
				string[] xy = { "X", "Y" };
				s.Append((ja ? "最大層間変形角：" : "Max drift angle：") + A(maxx_p[verify], maxx_d[verify] - 1) + " " + (ja ? maxx_p[verify] + "層 " : "story" + maxx_p[verify] + " ") + xy[maxx_d[verify] - 1] + "\r\n");
				for (int j = 1; j <= N; j++)
					for (int d = 0; d < 2; d++)
						s.Append((ja ? j + "層 " : "story" + j + " ") + xy[d] + "：" + (m[j, d] * 1000).ToString("F1") + " mm " + A(j, d) + " " + m[j, d + 2].ToString("F1") + " kN\r\n");
			} catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is FormatException || ex is IndexOutOfRangeException) {
				maxx[verify] = 0; maxx_p[verify] = 0; maxx_d[verify] = 0;
				s.Clear().Append((ja ? "結果ファイルを読めません：" : "Cannot read the result file：") + path + "\r\n");
			}
			if (verify == 0 && mw.result != null)
				mw.result.calc_resultText = (mw.result.calc_resultText.EndsWith("\r\n\r\n") ? mw.result.calc_resultText : "") + s;
			return s.ToString();
		}

		public static Bitmap CaptureBufferAsBitmap(int x, int y, int width, int height) { return Movieins.host.CaptureBuffer(x, y, width, height); }
		public void Movie_refresh() { model_view.center(); host.Refresh(); }

		/// <summary>The view comboBox2 chooses: all from above a corner, a floor from above, an X line from the front (-Y), a Y line from the side (+X).</summary>
		public void comboBox2_UpDate() {
			double[][] cam = { new[] { -1.1, 0.45 }, new[] { -Math.PI / 2, 1.5 }, new[] { -Math.PI / 2, 0 }, new[] { 0, 0.0 } };
			func.thetaC = cam[Math.Max(comboBox2.SelectedIndex, 0)][0];
			func.phaiC = cam[Math.Max(comboBox2.SelectedIndex, 0)][1];
			Movie_refresh();
		}

		/// <summary>
		/// Lists in comboBox4 what the view chooses among: the floors, the X lines (the node rows of one y) or the Y lines (the node
		/// columns of one x), each marked shown in model_view.floordis/ydis/xdis in list order.
		/// </summary>
		public void comboBox4_UpDate() {
			comboBox4.Items.Clear();
			int v = comboBox2.SelectedIndex;
			if (v < 1) return;
			double[] at = v == 1 ? Enumerable.Range(1, mw.floor_number).Select(j => mw.w_floor[j]).ToArray()
				: Enumerable.Range(1, mw.EleInc).Select(i => Math.Round(v == 2 ? mw.y0[i] : mw.x0[i], 3)).Distinct().OrderBy(c => c).ToArray();
			bool[] dis = v == 1 ? model_view.floordis : v == 2 ? model_view.xdis : model_view.ydis;
			for (int i = 0; i < at.Length; i++) {
				comboBox4.Items.Add(v == 1 ? (i + 1) + "F" : (v == 2 ? "X" : "Y") + (i + 1) + " (" + at[i].ToString("F3") + ")");
				dis[i] = true;
			}
			comboBox4.SelectedIndex = 0;
		}
	}
}
