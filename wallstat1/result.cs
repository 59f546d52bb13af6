using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
namespace wallstat1
{
	/// <summary>
	/// The result window (mw.result): the summary text and file name, the storey shear–drift curves, and the drift and shear
	/// time histories of each direction, from the run Movie read. Its statics describe the result on show; closing it hides it,
	/// as mw keeps the one instance.
	/// </summary>
	public partial class result : Form
	{
		public static result resultins;
		public static double Gax1;
		public static double Gax2;
		public static double Gay1;
		public static double Gay2;
		public static double Gx1;
		public static double Gx2;
		public static double Gy1;
		public static double Gy2;
		public static bool abs;
		public static int direction;
		public static int now_j;
		public static string chart_xmax = "";
		public static string chart_xmin = "";
		public static string chart_ymax = "";
		public static string chart_ymin = "";
		public static string model_name;
		public static string model_name2;
		public static string now_path;
		public static string result_max;
		public static string resultfile = "";
		public static string wave_name = "";
		TabControl tabControl1 = new TabControl();
		TextBox textBox1 = new TextBox();
		TextBox textBox2 = new TextBox();
		Chart chart1 = new Chart();
		Chart chartx1 = new Chart();
		Chart chartx2 = new Chart();
		Chart charty1 = new Chart();
		Chart charty2 = new Chart();
		public string calc_resultText
		{
			get
			{
				return textBox2.Text;
			}
			set
			{
				textBox2.Text = value;
			}
		}
		public string textBox1text
		{
			get
			{
				return textBox1.Text;
			}
			set
			{
				textBox1.Text = value;
			}
		}
		public int tabControlSlected
		{
			get
			{
				return tabControl1.SelectedIndex;
			}
			set
			{
				tabControl1.SelectedIndex = value;
			}
		}

		public result()
		{
			tabControl1.Dock = DockStyle.Fill;
			textBox1.Dock = DockStyle.Top;
			textBox1.ReadOnly = true;
			textBox2.Dock = DockStyle.Fill;
			textBox2.Multiline = true;
			textBox2.ScrollBars = ScrollBars.Both;
			textBox2.ReadOnly = true;
			chart1.Dock = DockStyle.Fill;
			chartx1.Dock = DockStyle.Fill;
			chartx2.Dock = DockStyle.Fill;
			charty1.Dock = DockStyle.Fill;
			charty2.Dock = DockStyle.Fill;
			resultins = this;
			bool ja = mw.culture.ToLower().Contains("ja");
			Text = ja ? "解析結果" : "Result";
			ClientSize = new Size(720, 600);
			TabPage p1 = new TabPage(ja ? "結果" : "Result");
			TabPage p2 = new TabPage(ja ? "層せん断力-層間変形" : "Shear-drift");
			TabPage p3 = new TabPage(ja ? "X方向" : "X");
			TabPage p4 = new TabPage(ja ? "Y方向" : "Y");
			p1.Controls.Add(textBox2);
			p1.Controls.Add(textBox1);
			p2.Controls.Add(chart1);
			p3.Controls.Add(pair(chartx1, chartx2));
			p4.Controls.Add(pair(charty1, charty2));
			tabControl1.TabPages.AddRange(new TabPage[] { p1, p2, p3, p4 });
			Controls.Add(tabControl1);
			FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.result_FormClosing);
			VisibleChanged += new System.EventHandler(this.result_VisibleChanged);
		}

		private void result_FormClosing(object sender, FormClosingEventArgs e)
		{
			e.Cancel = true;
			Hide();
		}

		private void result_VisibleChanged(object sender, EventArgs e)
		{
			if (Visible)
				value_update();
		}

		static TableLayoutPanel pair(Chart a, Chart b)
		{
			TableLayoutPanel t = new TableLayoutPanel();
			t.Dock = DockStyle.Fill;
			t.RowCount = 2;
			t.ColumnCount = 1;
			t.RowStyles.Add(new RowStyle(SizeType.Percent, 50));
			t.RowStyles.Add(new RowStyle(SizeType.Percent, 50));
			t.Controls.Add(a, 0, 0);
			t.Controls.Add(b, 0, 1);
			return t;
		}

		/// <summary>Redraws the charts from the run Movie read: storey curves (drift mm, shear kN) and, against time, the drift and shear of each storey.</summary>
		public void value_update()
		{
			bool ja = mw.culture.ToLower().Contains("ja");
			plot(chart1, "d[mm]", "Q[kN]", ja ? "層X" : "story X", Movie.x0, 1000, Movie.Qx, 1);
			plot(chart1, null, null, ja ? "層Y" : "story Y", Movie.y0, 1000, Movie.Qy, 1);
			plot(chartx1, "t[s]", "dx[mm]", ja ? "層" : "story", null, 0, Movie.x0, 1000);
			plot(chartx2, "t[s]", "Qx[kN]", ja ? "層" : "story", null, 0, Movie.Qx, 1);
			plot(charty1, "t[s]", "dy[mm]", ja ? "層" : "story", null, 0, Movie.y0, 1000);
			plot(charty2, "t[s]", "Qy[kN]", ja ? "層" : "story", null, 0, Movie.Qy, 1);
		}

		/// <summary>
		/// One series a storey, named storey number + name, of the points (x[k, j] × xs, y[k, j] × ys) of steps k; a null x takes
		/// the time of step k instead. A null x title adds to the chart instead of starting it anew.
		/// </summary>
		static void plot(Chart c, string xt, string yt, string name, double[,] x, double xs, double[,] y, double ys)
		{
			if (xt != null)
			{
				c.Series.Clear();
				c.ChartAreas.Clear();
				c.Legends.Clear();
				c.ChartAreas.Add(new ChartArea("Area1"));
				c.ChartAreas[0].AxisX.Title = xt;
				c.ChartAreas[0].AxisY.Title = yt;
				c.ChartAreas[0].AxisX.LabelStyle.Format = "G4";
				c.ChartAreas[0].AxisY.LabelStyle.Format = "G4";
				c.Legends.Add(new Legend("Legend1"));
			}
			for (int j = 1; j <= Movie.floor_number_r; j++)
			{
				Series s = c.Series.Add(j + name);
				s.ChartType = SeriesChartType.Line;
				for (int k = 1; k <= Movie.imax; k++)
					s.Points.Add(new DataPoint(x == null ? (k - 1) * Movie.out_dt : x[k, j] * xs, y[k, j] * ys));
			}
		}

		/// <summary>The chart as chart1.png in the working folder, where the report reads it back.</summary>
		static void save(Chart c)
		{
			Size z = c.Width > 0 && c.Height > 0 ? c.Size : new Size(640, 400);
			c.Size = z;
			using (Bitmap b = new Bitmap(z.Width, z.Height))
			{
				c.DrawToBitmap(b, new Rectangle(Point.Empty, z));
				b.Save(Path.Combine(Environment.CurrentDirectory, "chart1.png"), ImageFormat.Png);
			}
		}
		public void save_chart1()
		{
			save(chart1);
		}
		public void save_chartx1()
		{
			save(chartx1);
		}
		public void save_chartx2()
		{
			save(chartx2);
		}
		public void save_charty1()
		{
			save(charty1);
		}
		public void save_charty2()
		{
			save(charty2);
		}
	}
}
