using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
namespace wallstat1 {
	/// <summary>
	/// The spring parameter window: the parameter types of the model (combo1), the parameters of the chosen type (the id
	/// list, by sign), the chosen one's description and the plot of its skeleton curve.
	/// </summary>
	public partial class Parm : Form {
		public static Parm Parmins;
		public int combo1index, idcount, idindex;
		public string explaintext, idtext;
		public List<int> types = new List<int>(), ids = new List<int>();
		ComboBox comboBox1 = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
		ListBox listBox1 = new ListBox { Dock = DockStyle.Left, Width = 120 };
		Label label1 = new Label { Dock = DockStyle.Bottom, Height = 40 };
		PictureBox plot = new PictureBox { Dock = DockStyle.Fill, Image = new Bitmap(400, 300) };
		public Parm() {
			Parmins = this;
			Text = "パラメータ";
			ClientSize = new Size(520, 380);
			Controls.AddRange(new Control[] { plot, listBox1, label1, comboBox1 });
			comboBox1.SelectionChangeCommitted += (s, e) => { combo1index = comboBox1.SelectedIndex; idindex = 0; id_Update(); };
			listBox1.Click += (s, e) => { idindex = listBox1.SelectedIndex; id_Update(); };
			comboBox1_Updata();
		}

		/// <summary>Lists the parameter types of the open model, in the order the parameters come.</summary>
		public void comboBox1_Updata() {
			types = Enumerable.Range(1, mw.parm_N).Where(i => mw.Parm_Sign[i] != null).Select(i => mw.parm_type[i]).Distinct().ToList();
			comboBox1.Items.Clear();
			comboBox1.Items.AddRange(types.Select(t => (object)("type " + t)).ToArray());
		}

		/// <summary>Lists the parameters of type combo1index and shows the one at idindex (none when either is out of range).</summary>
		public void id_Update() {
			int type = combo1index >= 0 && combo1index < types.Count ? types[combo1index] : -1;
			ids = Enumerable.Range(1, mw.parm_N).Where(i => mw.Parm_Sign[i] != null && mw.parm_type[i] == type).ToList();
			idcount = ids.Count;
			listBox1.Items.Clear();
			listBox1.Items.AddRange(ids.Select(i => (object)mw.Parm_Sign[i]).ToArray());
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
		void draw(int id) {
			using (Graphics g = Graphics.FromImage(plot.Image)) {
				g.Clear(Color.White);
				g.DrawLines(Pens.Gray, new[] { new Point(40, 10), new Point(40, 260), new Point(390, 260) });
				g.DrawString("荷重 kN", Font, Brushes.Black, 45, 10);
				g.DrawString("変形 m", Font, Brushes.Black, 330, 265);
				if (id > 0 && (mw.parm_type[id] == 5 || mw.parm_type[id] == 6)) {
					string[] v = mw.parm_value[id].Split(',');
					double[] P = { 0, double.Parse(v[0]), double.Parse(v[1]), double.Parse(v[2]) }, d = { 0, double.Parse(v[4]), double.Parse(v[5]), double.Parse(v[6]) };
					double sx = 340 / d.Max(), sy = 240 / P.Max();
					g.DrawLines(new Pen(Color.Blue, 2), Enumerable.Range(0, 4).Select(i => new PointF(40 + (float)(d[i] * sx), 260 - (float)(P[i] * sy))).ToArray());
					for (int i = 1; i < 4; i++) g.DrawString(P[i] + "kN, " + d[i] + "m", Font, Brushes.Black, 42 + (float)(d[i] * sx), 262 - (float)(P[i] * sy) - 14);
				}
			}
			plot.Invalidate();
		}

		/// <summary>Saves the plot as a PNG. The callers build paths with '\\', which System.Drawing under Mono does not map.</summary>
		public void SavePlotImage(string path) { plot.Image.Save(path.Replace('\\', System.IO.Path.DirectorySeparatorChar), ImageFormat.Png); }
	}
}
