using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
namespace wallstat1
{
	/// <summary>
	/// The spring parameter window: the parameter types of the model (combo1), the parameters of the chosen type (the id
	/// list, by sign), the chosen one's description and the plot of its skeleton curve.
	/// </summary>
	public partial class Parm : Form
	{
		public static Parm Parmins;
		public int combo1index;
		public int idcount;
		public int idindex;
		public string explaintext;
		public string idtext;
		public List<int> types = new List<int>();
		public List<int> ids = new List<int>();
		ComboBox comboBox1 = new ComboBox();
		ListBox listBox1 = new ListBox();
		Label label1 = new Label();
		PictureBox plot = new PictureBox();
		public Parm()
		{
			comboBox1.Dock = DockStyle.Top;
			comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
			listBox1.Dock = DockStyle.Left;
			listBox1.Width = 120;
			label1.Dock = DockStyle.Bottom;
			label1.Height = 40;
			plot.Dock = DockStyle.Fill;
			plot.Image = new Bitmap(400, 300);
			Parmins = this;
			Text = "パラメータ";
			ClientSize = new Size(520, 380);
			Controls.AddRange(new Control[] { plot, listBox1, label1, comboBox1 });
			comboBox1.SelectionChangeCommitted += new System.EventHandler(this.comboBox1_SelectionChangeCommitted);
			listBox1.Click += new System.EventHandler(this.listBox1_Click);
			comboBox1_Updata();
		}

		private void comboBox1_SelectionChangeCommitted(object sender, EventArgs e)
		{
			combo1index = comboBox1.SelectedIndex;
			idindex = 0;
			id_Update();
		}

		private void listBox1_Click(object sender, EventArgs e)
		{
			idindex = listBox1.SelectedIndex;
			id_Update();
		}

		/// <summary>Lists the parameter types of the open model, in the order the parameters come.</summary>
		public void comboBox1_Updata()
		{
			List<int> t = new List<int>();
			for (int i = 1; i <= mw.parm_N; i++)
				if (mw.Parm_Sign[i] != null && !t.Contains(mw.parm_type[i]))
					t.Add(mw.parm_type[i]);
			types = t;
			comboBox1.Items.Clear();
			object[] items = new object[types.Count];
			for (int i = 0; i < types.Count; i++)
				items[i] = "type " + types[i];
			comboBox1.Items.AddRange(items);
		}

		/// <summary>Lists the parameters of type combo1index and shows the one at idindex (none when either is out of range).</summary>
		public void id_Update()
		{
			int type = combo1index >= 0 && combo1index < types.Count ? types[combo1index] : -1;
			List<int> found = new List<int>();
			for (int i = 1; i <= mw.parm_N; i++)
				if (mw.Parm_Sign[i] != null && mw.parm_type[i] == type)
					found.Add(i);
			ids = found;
			idcount = ids.Count;
			listBox1.Items.Clear();
			object[] items = new object[ids.Count];
			for (int i = 0; i < ids.Count; i++)
				items[i] = mw.Parm_Sign[ids[i]];
			listBox1.Items.AddRange(items);
			comboBox1.SelectedIndex = type < 0 ? -1 : combo1index;
			int id = idindex >= 0 && idindex < idcount ? ids[idindex] : 0;
			listBox1.SelectedIndex = id > 0 ? idindex : -1;
			idtext = id > 0 ? mw.Parm_Sign[id] : "";
			explaintext = id > 0 ? idtext + " " + mw.parm_name[id] + " (type " + type + ")" : "";
			label1.Text = id > 0 ? explaintext + "\n" + mw.parm_value[id] : "";
			draw(id);
		}

		/// <summary>
		/// Load against deformation. A wall or brace record (type 5 or 6: P1,P2,P3,?,d1,d2,d3,... after its type, as
		/// write_model reads it) draws its skeleton curve (0,0)-(d1,P1)-(d2,P2)-(d3,P3); other types draw the axes only.
		/// </summary>
		void draw(int id)
		{
			using (Graphics g = Graphics.FromImage(plot.Image))
			{
				g.Clear(Color.White);
				g.DrawLines(Pens.Gray, new[] { new Point(40, 10), new Point(40, 260), new Point(390, 260) });
				g.DrawString("荷重 kN", Font, Brushes.Black, 45, 10);
				g.DrawString("変形 m", Font, Brushes.Black, 330, 265);
				if (id > 0 && (mw.parm_type[id] == 5 || mw.parm_type[id] == 6))
				{
					string[] v = mw.parm_value[id].Split(',');
					double[] P = { 0, double.Parse(v[0]), double.Parse(v[1]), double.Parse(v[2]) };
					double[] d = { 0, double.Parse(v[4]), double.Parse(v[5]), double.Parse(v[6]) };
					double dmax = d[0];
					double Pmax = P[0];
					for (int i = 1; i < 4; i++)
					{
						if (d[i] > dmax)
							dmax = d[i];
						if (P[i] > Pmax)
							Pmax = P[i];
					}
					double sx = 340 / dmax;
					double sy = 240 / Pmax;
					PointF[] curve = new PointF[4];
					for (int i = 0; i < 4; i++)
						curve[i] = new PointF(40 + (float)(d[i] * sx), 260 - (float)(P[i] * sy));
					g.DrawLines(new Pen(Color.Blue, 2), curve);
					for (int i = 1; i < 4; i++)
						g.DrawString(P[i] + "kN, " + d[i] + "m", Font, Brushes.Black, 42 + (float)(d[i] * sx), 262 - (float)(P[i] * sy) - 14);
				}
			}
			plot.Invalidate();
		}

		/// <summary>Saves the plot as a PNG. The callers build paths with '\\', which System.Drawing under Mono does not map.</summary>
		public void SavePlotImage(string path)
		{
			plot.Image.Save(path.Replace('\\', System.IO.Path.DirectorySeparatorChar), ImageFormat.Png);
		}
	}
}
