using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
namespace wallstat1
{
	/// <summary>
	/// The result and 3D viewer. Its statics hold the run read back from the solver's files (Read_trj, Calc_max); its time bar
	/// moves the model's nodes through that run (floor displacements times the scale) and the view redraws.
	/// </summary>
	public partial class Movie : Form
	{
		public static Movie Movieins;
		public static int EleInc_r;
		public static int floor_number_r;
		public static int imax;
		public static int out_div;
		public static int timer_j;
		public static int ultimate_step;
		public static int yield_step;
		public static bool a_flag;
		public static bool d_flag;
		public static double d_limit;
		public static double out_dt;
		public static string out_wave = "";
		public static double[] maxx = new double[100];
		public static double[] w_floor_r = new double[100];
		public static double[] x0_max = new double[100];
		public static double[] y0_max = new double[100];
		public static int[] maxx_d = new int[100];
		public static int[] maxx_p = new int[100];
		// [step 1..imax, storey 1..floor_number_r]: storey drift (m), storey shear (kN); x0A/y0A the floor displacement relative to the ground (m)
		public static double[,] Qx = new double[1, 1];
		public static double[,] Qy = new double[1, 1];
		public static double[,] x0 = new double[1, 1];
		public static double[,] y0 = new double[1, 1];
		public static double[,] x0A = new double[1, 1];
		public static double[,] y0A = new double[1, 1];
		static int[,] nodes = new int[0, 2];    // the run's nodes: id, level
		static readonly CultureInfo inv = CultureInfo.InvariantCulture;
		public int combo3index;
		GLSharp.GLHost host = new GLSharp.GLHost(new model_view());
		HScrollBar hScrollBar1 = new HScrollBar();
		Label label22 = new Label();
		Button button1 = new Button();
		NumericUpDown numericUpDown1 = new NumericUpDown();
		ComboBox comboBox2 = new ComboBox();
		ComboBox comboBox4 = new ComboBox();
		Timer timer1 = new Timer();
		public int combo2index
		{
			get
			{
				return comboBox2.SelectedIndex;
			}
			set
			{
				comboBox2.SelectedIndex = value;
			}
		}
		public int combo4index
		{
			get
			{
				return comboBox4.SelectedIndex;
			}
			set
			{
				comboBox4.SelectedIndex = value;
			}
		}
		public int combo4count
		{
			get
			{
				return comboBox4.Items.Count - 1;
			}
		}
		public string combo4item
		{
			get
			{
				return comboBox4.Text;
			}
		}
		public int hScrollBar1Maximum
		{
			get
			{
				return hScrollBar1.Maximum;
			}
		}
		public bool label22Visible
		{
			get
			{
				return label22.Visible;
			}
			set
			{
				label22.Visible = value;
			}
		}

		public Movie()
		{
			host.Dock = DockStyle.Fill;
			hScrollBar1.Dock = DockStyle.Fill;
			hScrollBar1.LargeChange = 1;
			label22.Dock = DockStyle.Left;
			label22.Width = 90;
			label22.TextAlign = ContentAlignment.MiddleLeft;
			button1.Dock = DockStyle.Left;
			button1.Width = 40;
			button1.Text = "▶";
			numericUpDown1.Dock = DockStyle.Right;
			numericUpDown1.Width = 60;
			numericUpDown1.Minimum = 1;
			numericUpDown1.Maximum = 1000;
			numericUpDown1.Value = 10;
			comboBox2.Dock = DockStyle.Right;
			comboBox2.Width = 80;
			comboBox2.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBox4.Dock = DockStyle.Right;
			comboBox4.Width = 90;
			comboBox4.DropDownStyle = ComboBoxStyle.DropDownList;
			timer1.Interval = 50;
			Movieins = this;
			Text = "3D表示";
			ClientSize = new Size(model_view.w_width, model_view.w_height);
			Controls.Add(host);
			Panel bar = new Panel();
			bar.Dock = DockStyle.Bottom;
			bar.Height = 24;
			Label label_scale = new Label();
			label_scale.Text = "倍率";
			label_scale.Dock = DockStyle.Right;
			label_scale.Width = 36;
			label_scale.TextAlign = ContentAlignment.MiddleRight;
			bar.Controls.AddRange(new Control[] { hScrollBar1, label22, button1, label_scale, numericUpDown1, comboBox4, comboBox2 });
			Controls.Add(bar);
			comboBox2.Items.AddRange(mw.culture.ToLower().Contains("ja") ? new object[] { "全体", "階", "X通り", "Y通り" } : new object[] { "All", "Floor", "X line", "Y line" });
			comboBox2.SelectedIndex = 0;
			comboBox2.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
			hScrollBar1.ValueChanged += new System.EventHandler(this.hScrollBar1_ValueChanged);
			numericUpDown1.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
			button1.Click += new System.EventHandler(this.button1_Click);
			timer1.Tick += new System.EventHandler(this.timer1_Tick);
			FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Movie_FormClosed);
			load();
		}

		private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
		{
			comboBox2_UpDate();
			comboBox4_UpDate();
		}

		private void hScrollBar1_ValueChanged(object sender, EventArgs e)
		{
			show(hScrollBar1.Value);
		}

		private void numericUpDown1_ValueChanged(object sender, EventArgs e)
		{
			show(hScrollBar1.Value);
		}

		private void button1_Click(object sender, EventArgs e)
		{
			if (hScrollBar1.Value >= imax)
				hScrollBar1.Value = 0;
			timer1.Enabled = !timer1.Enabled;
			button1.Text = timer1.Enabled ? "■" : "▶";
		}

		private void timer1_Tick(object sender, EventArgs e)
		{
			hScrollBar1.Value = Math.Min(hScrollBar1.Value + Math.Max(1, imax / 200), imax);
			if (hScrollBar1.Value >= imax)
				button1.PerformClick();
		}

		private void Movie_FormClosed(object sender, FormClosedEventArgs e)
		{
			timer1.Stop();
			show(0);
		}

		/// <summary>Sets the time bar to the run read (0 = the model at rest, 1..imax the output steps) and shows the model at rest.</summary>
		void load()
		{
			hScrollBar1.Maximum = imax;
			hScrollBar1.Value = 0;
			show(0);
		}

		/// <summary>Step k of the run: each node moves by its floor's displacement relative to the ground times the scale; step 0 is the model at rest.</summary>
		void show(int k)
		{
			timer_j = k;
			result.now_j = k;
			double m = (double)numericUpDown1.Value;
			for (int n = 0; n < nodes.GetLength(0); n++)
			{
				int i = nodes[n, 0];
				int L = nodes[n, 1];
				if (i > mw.EleInc)
					continue;   // a run of another model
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
		public static void Read_trj(string path)
		{
			imax = 0;
			yield_step = 0;
			ultimate_step = 0;
			mw.Read_Nmax = 0;
			nodes = new int[0, 2];
			Array.Clear(mw.en, 0, mw.en.Length);
			Array.Clear(mw.un, 0, mw.un.Length);
			try
			{
				string[] L = File.ReadAllLines(path, Encoding.Default);
				out_wave = trj_fields(L, "wave")[1];
				out_dt = double.Parse(trj_fields(L, "dt")[1], inv);
				out_div = int.Parse(trj_fields(L, "div")[1]);
				int N = int.Parse(trj_fields(L, "floors")[1]);
				string[] hg = trj_fields(L, "height");
				string[] wg = trj_fields(L, "weight");
				for (int j = 0; j <= N; j++)
					w_floor_r[j] = double.Parse(hg[j + 1], inv);
				for (int j = 1; j <= N; j++)
					calc.wi[j] = double.Parse(wg[j], inv);
				yield_step = int.Parse(trj_fields(L, "yield")[1]);
				ultimate_step = int.Parse(trj_fields(L, "ultimate")[1]);
				int a = trj_line(L, "nodes");
				int M = int.Parse(L[a].Split(',')[1]);
				int[,] nd = new int[M, 2];
				for (int n = 0; n < M; n++)
				{
					string[] f = L[a + 1 + n].Split(',');
					nd[n, 0] = int.Parse(f[1]);
					nd[n, 1] = int.Parse(f[5]);
				}
				// each spring's axial force and deformation at the row of the largest drift: the demands of the check tables
				int c = trj_line(L, "springs");
				int S = c < 0 ? 0 : int.Parse(L[c].Split(',')[1]);
				for (int n = 0; n < S; n++)
				{
					string[] f = L[c + 1 + n].Split(',');
					int id = int.Parse(f[1]);
					if (id > mw.SprInc)
						continue;   // a run of another model
					mw.en[id] = double.Parse(f[2], inv);
					mw.un[id] = double.Parse(f[3], inv);
				}
				int b = trj_line(L, "steps");
				int K = int.Parse(L[b].Split(',')[1]);
				double[][] r = new double[K][];
				for (int k = 0; k < K; k++)
				{
					string[] f = L[b + 1 + k].Split(',');
					r[k] = new double[f.Length];
					for (int q = 0; q < f.Length; q++)
						r[k][q] = double.Parse(f[q], inv);
				}
				x0 = new double[K + 1, N + 1];
				y0 = new double[K + 1, N + 1];
				Qx = new double[K + 1, N + 1];
				Qy = new double[K + 1, N + 1];
				x0A = new double[K + 1, N + 1];
				y0A = new double[K + 1, N + 1];
				mw.GL_x = new double[K + 2];
				mw.GL_y = new double[K + 2];
				mw.GL_ax = new double[K + 2];
				mw.GL_ay = new double[K + 2];
				for (int j = 1; j <= N; j++)
				{
					x0_max[j] = 0;
					y0_max[j] = 0;
				}
				for (int k = 1; k <= K; k++)
				{
					for (int j = 1; j <= N; j++)
					{
						x0[k, j] = r[k - 1][j];
						y0[k, j] = r[k - 1][N + j];
						Qx[k, j] = r[k - 1][2 * N + j];
						Qy[k, j] = r[k - 1][3 * N + j];
						x0A[k, j] = x0A[k, j - 1] + x0[k, j];
						y0A[k, j] = y0A[k, j - 1] + y0[k, j];
						if (Math.Abs(x0[k, j]) > Math.Abs(x0_max[j]))
							x0_max[j] = x0[k, j];
						if (Math.Abs(y0[k, j]) > Math.Abs(y0_max[j]))
							y0_max[j] = y0[k, j];
					}
					mw.GL_x[k] = r[k - 1][4 * N + 1];
					mw.GL_y[k] = r[k - 1][4 * N + 2];
				}
				// the ground acceleration (m/s2) the viewer's graph shows, by central differences of the ground displacement
				for (int k = 2; k < K; k++)
				{
					mw.GL_ax[k] = (mw.GL_x[k + 1] - 2 * mw.GL_x[k] + mw.GL_x[k - 1]) / (out_dt * out_dt);
					mw.GL_ay[k] = (mw.GL_y[k + 1] - 2 * mw.GL_y[k] + mw.GL_y[k - 1]) / (out_dt * out_dt);
				}
				floor_number_r = N;
				EleInc_r = M;
				nodes = nd;
				imax = K;
				mw.Read_Nmax = K;
				result.Gx1 = max_of(mw.GL_x);
				result.Gx2 = min_of(mw.GL_x);
				result.Gy1 = max_of(mw.GL_y);
				result.Gy2 = min_of(mw.GL_y);
				result.Gax1 = max_of(mw.GL_ax);
				result.Gax2 = min_of(mw.GL_ax);
				result.Gay1 = max_of(mw.GL_ay);
				result.Gay2 = min_of(mw.GL_ay);
				result.direction = Math.Abs(x0_max[1]) >= Math.Abs(y0_max[1]) ? 1 : 2;
			}
			catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is FormatException || ex is InvalidOperationException || ex is IndexOutOfRangeException)
			{
				imax = 0;
				floor_number_r = 0;
				mw.Read_Nmax = 0;
				nodes = new int[0, 2];
				Array.Clear(mw.en, 0, mw.en.Length);
				Array.Clear(mw.un, 0, mw.un.Length);
			}
			result.wave_name = out_wave;
			result.model_name = mw.title;
			result.resultfile = path;
			if (Movieins != null && !Movieins.IsDisposed)
				Movieins.load();
			if (mw.result != null && mw.result.Visible)
				mw.result.value_update();
		}

		/// <summary>The index of the trj's first line that starts with key and a comma, -1 if none.</summary>
		static int trj_line(string[] L, string key)
		{
			for (int i = 0; i < L.Length; i++)
				if (L[i].StartsWith(key + ","))
					return i;
			return -1;
		}

		/// <summary>The fields of the trj's first line that starts with key and a comma; InvalidOperationException if none.</summary>
		static string[] trj_fields(string[] L, string key)
		{
			int i = trj_line(L, key);
			if (i < 0)
				throw new InvalidOperationException("no " + key + " line");
			return L[i].Split(',');
		}

		/// <summary>The largest value, NaNs left out (NaN if all are).</summary>
		static double max_of(double[] v)
		{
			double m = v[0];
			for (int i = 1; i < v.Length; i++)
				if (v[i] > m || double.IsNaN(m))
					m = v[i];
			return m;
		}

		/// <summary>The smallest value; NaN if any value is NaN.</summary>
		static double min_of(double[] v)
		{
			double m = v[0];
			for (int i = 1; i < v.Length; i++)
				if (v[i] < m || double.IsNaN(v[i]))
					m = v[i];
			return m;
		}

		/// <summary>
		/// Reads the stress csv (-d; format at the top of stubs/solver/Program.cs) and returns the summary: the largest storey drift
		/// angle, then per storey and direction the largest drift (mm), its angle and the largest shear (kN). It sets maxx[verify]
		/// (that drift, m), maxx_p[verify] (its storey) and maxx_d[verify] (1 X, 2 Y). For verify 0 (the run on show) the summary is
		/// also the result window's text, after the lines a caller put there ending in a blank line (contents.diagram). A missing
		/// or unreadable file returns a message in place of the summary, with maxx[verify] 0.
		/// </summary>
		public static string Calc_max(string path, int verify)
		{
			bool ja = mw.culture.ToLower().Contains("ja");
			maxx[verify] = 0;
			maxx_p[verify] = 0;
			maxx_d[verify] = 0;
			StringBuilder s = new StringBuilder();
			try
			{
				string[] lines = File.ReadAllLines(path, Encoding.Default);
				int count = 0;
				for (int i = 1; i < lines.Length; i++)
					if (lines[i].Trim() != "")
						count++;
				string[][] rows = new string[count][];
				count = 0;
				for (int i = 1; i < lines.Length; i++)
					if (lines[i].Trim() != "")
					{
						rows[count] = lines[i].Split(',');
						count++;
					}
				int N = (rows[0].Length - 41) / 4;  // every value is followed by a comma
				if (N < 1)
					throw new FormatException("no storey columns: " + path);
				double[,] m = new double[N + 1, 4];
				for (int k = 0; k < rows.Length; k++)
					for (int j = 1; j <= N; j++)
						for (int q = 0; q < 4; q++)
							m[j, q] = Math.Max(m[j, q], Math.Abs(double.Parse(rows[k][40 + 4 * (j - 1) + q], inv)));
				double worst = -1;
				for (int j = 1; j <= N; j++)
					for (int d = 0; d < 2; d++)
					{
						double h = mw.w_floor[j] - mw.w_floor[j - 1];
						double ang = h > 0 ? m[j, d] / h : m[j, d];
						if (ang > worst)
						{
							worst = ang;
							maxx[verify] = m[j, d];
							maxx_p[verify] = j;
							maxx_d[verify] = d + 1;
						}
					}
				string[] xy = { "X", "Y" };
				s.Append((ja ? "最大層間変形角：" : "Max drift angle：") + drift_angle(m, maxx_p[verify], maxx_d[verify] - 1) + " " + (ja ? maxx_p[verify] + "層 " : "story" + maxx_p[verify] + " ") + xy[maxx_d[verify] - 1] + "\r\n");
				for (int j = 1; j <= N; j++)
					for (int d = 0; d < 2; d++)
						s.Append((ja ? j + "層 " : "story" + j + " ") + xy[d] + "：" + (m[j, d] * 1000).ToString("F1") + " mm " + drift_angle(m, j, d) + " " + m[j, d + 2].ToString("F1") + " kN\r\n");
			}
			catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is FormatException || ex is IndexOutOfRangeException)
			{
				maxx[verify] = 0;
				maxx_p[verify] = 0;
				maxx_d[verify] = 0;
				s.Clear().Append((ja ? "結果ファイルを読めません：" : "Cannot read the result file：") + path + "\r\n");
			}
			if (verify == 0 && mw.result != null)
				mw.result.calc_resultText = (mw.result.calc_resultText.EndsWith("\r\n\r\n") ? mw.result.calc_resultText : "") + s;
			return s.ToString();
		}

		/// <summary>Storey j's drift angle in direction d (m[j, d] the drift, m) as "1/n"; "0" without drift or storey height.</summary>
		static string drift_angle(double[,] m, int j, int d)
		{
			return m[j, d] > 0 && mw.w_floor[j] > mw.w_floor[j - 1] ? "1/" + ((mw.w_floor[j] - mw.w_floor[j - 1]) / m[j, d]).ToString("F0") : "0";
		}

		public static Bitmap CaptureBufferAsBitmap(int x, int y, int width, int height)
		{
			return Movieins.host.CaptureBuffer(x, y, width, height);
		}
		public void Movie_refresh()
		{
			model_view.center();
			host.Refresh();
		}

		/// <summary>The view comboBox2 chooses: all from above a corner, a floor from above, an X line from the front (-Y), a Y line from the side (+X).</summary>
		public void comboBox2_UpDate()
		{
			double[][] cam = { new[] { -1.1, 0.45 }, new[] { -Math.PI / 2, 1.5 }, new[] { -Math.PI / 2, 0 }, new[] { 0, 0.0 } };
			func.thetaC = cam[Math.Max(comboBox2.SelectedIndex, 0)][0];
			func.phaiC = cam[Math.Max(comboBox2.SelectedIndex, 0)][1];
			Movie_refresh();
		}

		/// <summary>
		/// Lists in comboBox4 what the view chooses among: the floors, the X lines (the node rows of one y) or the Y lines (the node
		/// columns of one x), each marked shown in model_view.floordis/ydis/xdis in list order.
		/// </summary>
		public void comboBox4_UpDate()
		{
			comboBox4.Items.Clear();
			int v = comboBox2.SelectedIndex;
			if (v < 1)
				return;
			double[] at;
			int n = 0;
			if (v == 1)
			{
				at = new double[mw.floor_number];
				for (int j = 1; j <= mw.floor_number; j++)
				{
					at[n] = mw.w_floor[j];
					n++;
				}
			}
			else
			{
				// the distinct coordinates (to the mm) of the nodes, in ascending order
				at = new double[mw.EleInc];
				for (int i = 1; i <= mw.EleInc; i++)
				{
					double c = Math.Round(v == 2 ? mw.y0[i] : mw.x0[i], 3);
					int k = 0;
					while (k < n && !at[k].Equals(c))
						k++;
					if (k == n)
					{
						at[n] = c;
						n++;
					}
				}
				Array.Sort(at, 0, n);
			}
			bool[] dis = v == 1 ? model_view.floordis : v == 2 ? model_view.xdis : model_view.ydis;
			for (int i = 0; i < n; i++)
			{
				comboBox4.Items.Add(v == 1 ? (i + 1) + "F" : (v == 2 ? "X" : "Y") + (i + 1) + " (" + at[i].ToString("F3") + ")");
				dis[i] = true;
			}
			comboBox4.SelectedIndex = 0;
		}
	}
}
