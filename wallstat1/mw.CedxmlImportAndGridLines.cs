using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
namespace wallstat1
{
	/// <summary>
	/// The CEDXML import (ファイル → CEDXML読込), and the grid-line input mode of the main window (通り芯入力).
	/// </summary>
	public partial class mw
	{
		/// <summary>
		/// The parameters the readers name by sign or index: the members xmlwall adds to frame1.csv (101 with joint 201), the braces
		/// xmlbrace picks (601 for a 寸法2 of 30, else 602), the exterior and interior glass/partition walls of mod15 (w_ex_ParmID,
		/// w_in_ParmID) and the floor diagonals of xmlfloor (last_fl_ParmID). Records as in parm.csv: sign,type,values…,name.
		/// </summary>
		static readonly string[] xml_parm = { "101,1,0,0,0,0,0,0,column_beam", "201,2,0,0,0,0,0,joint",
			"601,6,1.800,5.700,6.300,0,0.01,0.06,0.12,0.3,0.02,brace_90x30", "602,6,2.400,7.600,8.400,0,0.01,0.06,0.12,0.3,0.02,brace_90x45",
			"701,5,0.600,1.900,2.100,0,0.01,0.06,0.12,0.3,0.02,outer_wall", "702,5,0.600,1.900,2.100,0,0.01,0.06,0.12,0.3,0.02,inner_wall",
			"801,5,12.00,38.00,42.00,0,0.01,0.06,0.12,0.3,0.02,floor" };

		/// <summary>Asks for the CEDXML file and imports it; an exception a reader throws is shown by its message.</summary>
		void import_file()
		{
			using (OpenFileDialog ofd = new OpenFileDialog())
			{
				ofd.Filter = "CEDXML(*.xml)|*.xml|All files(*.*)|*.*";
				ofd.InitialDirectory = Application.StartupPath;
				if (ofd.ShowDialog() != DialogResult.OK)
					return;
				try
				{
					import_xml(ofd.FileName);
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message);
				}
			}
		}

		/// <summary>The text of the node at path p under n, null without one.</summary>
		static string xml_text(XmlNode n, string p)
		{
			return n.SelectSingleNode(p)?.InnerText;
		}

		/// <summary>The coordinates of the 点 attribute of the element at path p under n, in m.</summary>
		static double[] xml_point(XmlNode n, string p)
		{
			string[] v = ((XmlElement)n.SelectSingleNode(p)).GetAttribute("点").Split(sep);
			double[] a = new double[v.Length];
			for (int i = 0; i < v.Length; i++)
				a[i] = double.Parse(v[i]) / 1000;
			return a;
		}

		/// <summary>The file's levels as the storeys: floor_number and w_floor.</summary>
		static void xml_levels(double[] lv)
		{
			floor_number = lv.Length - 1;
			for (int i = 0; i < lv.Length; i++)
				w_floor[i] = lv[i];
		}

		/// <summary>
		/// Writes the CSV set and parm.csv beside the program from a CEDXML file and opens it. The readers find the frame's nodes in
		/// mw.x/y/z and the parameters in mw.parm_*, so first parm.csv gets the records above (loaded as the CSV set loads them) and
		/// frame1.csv the 構造材情報: columns (柱材, lines 1..column_sprinc, nodes 1..column_eleinc; a column's top goes up to the
		/// beam on it, whose underside the file gives) and then beams (横架材, nodes up to beam_eleinc; 種類 code 1 = sill, type 3),
		/// built by flm. Then, as the readers' data needs: walls (on the file's coordinates and the frame's nodes), braces, weights
		/// (a file without 地震用重量 leaves no weight1.csv), xy_shift onto the module grid, the floor diagonals on that grid
		/// (xmlfloor writes them back in the file's coordinates), roofs; then every height of the set is taken off the file's first
		/// level (the base height CEDXM出力 adds, CEDXM.z_min), and the set opens as a CSV set, with the file's levels as its storeys.
		/// </summary>
		public static void import_xml(string file)
		{
			string dir = Application.StartupPath;
			XmlDocument doc = new XmlDocument();
			doc.Load(file);
			XmlNode grid = doc.SelectSingleNode("//CADIF/入力点情報/通り芯");
			XmlNodeList nodes = doc.SelectNodes("//CADIF/物件情報/構造基準レベル/レベル");
			double[] lv = new double[nodes.Count];
			for (int i = 0; i < nodes.Count; i++)
				lv[i] = double.Parse(nodes[i].InnerText) / 1000;

			alloc_model();
			File.WriteAllLines(Path.Combine(dir, "parm.csv"), xml_parm, Encoding.Default);
			read_parm(xml_parm);
			w_ex_ParmID = Parm_list.IndexOf("701");
			w_in_ParmID = Parm_list.IndexOf("702");
			last_fl_ParmID = Parm_list.IndexOf("801");
			xml_levels(lv);
			double[] o = grid == null ? new double[2] : xml_point(grid, "座標");
			XmlElement span = (XmlElement)grid?.SelectSingleNode("番付間距離");
			input.start_x = o[0] * 1000;
			input.start_y = o[1] * 1000;
			input.module_x = span == null ? 910 : double.Parse(span.GetAttribute("X"));
			input.module_y = span == null ? 910 : double.Parse(span.GetAttribute("Y"));
			double mod = input.module_x / 1000;

			// the beams: both ends (x, y, z of the start, then of the end), width, height and member type
			nodes = doc.SelectNodes("//CADIF/構造材情報/横架材");
			double[][] beam_p = new double[nodes.Count][];
			double[] beam_b = new double[nodes.Count];
			double[] beam_h = new double[nodes.Count];
			int[] beam_t = new int[nodes.Count];
			for (int i = 0; i < nodes.Count; i++)
			{
				double[] p1 = xml_point(nodes[i], "始端3D");
				double[] p2 = xml_point(nodes[i], "終端3D");
				beam_p[i] = new double[p1.Length + p2.Length];
				p1.CopyTo(beam_p[i], 0);
				p2.CopyTo(beam_p[i], p1.Length);
				beam_b[i] = double.Parse(xml_text(nodes[i], "寸法/寸法1")) / 1000;
				beam_h[i] = double.Parse(xml_text(nodes[i], "寸法/寸法2")) / 1000;
				beam_t[i] = xml_text(nodes[i], "種類/コード") == "1" ? 3 : 2;
			}
			// the columns: the point, bottom and top, width and height
			nodes = doc.SelectNodes("//CADIF/構造材情報/柱材");
			int cols = nodes.Count;
			double[][] col_p = new double[cols][];
			double[] col_z1 = new double[cols];
			double[] col_z2 = new double[cols];
			double[] col_b = new double[cols];
			double[] col_h = new double[cols];
			for (int i = 0; i < cols; i++)
			{
				col_p[i] = xml_point(nodes[i], "配置点");
				col_z1[i] = double.Parse(xml_text(nodes[i], "下端/Z")) / 1000;
				col_z2[i] = double.Parse(xml_text(nodes[i], "上端/Z")) / 1000;
				col_b[i] = double.Parse(xml_text(nodes[i], "寸法/寸法1")) / 1000;
				col_h[i] = double.Parse(xml_text(nodes[i], "寸法/寸法2")) / 1000;
			}
			using (StreamWriter sw = new StreamWriter(Path.Combine(dir, "frame1.csv"), false, Encoding.Default))
			{
				for (int i = 0; i < cols; i++)
				{
					double[] c = col_p[i];
					double top = col_z2[i];
					for (int j = 0; j < beam_p.Length; j++)
					{
						double[] e = beam_p[j];
						if ((c[0] - e[0]) * (e[3] - c[0]) >= 0 && (c[1] - e[1]) * (e[4] - c[1]) >= 0 && Math.Abs(col_z2[i] - e[2] + beam_h[j]) < 0.3)
						{
							top = e[2];
							break;
						}
					}
					sw.WriteLine(string.Join(",", 1, c[0], c[1], col_z1[i], c[0], c[1], top, 0, 0, col_b[i], col_h[i], 101, 201, 201));
				}
				for (int j = 0; j < beam_p.Length; j++)
				{
					double[] e = beam_p[j];
					sw.WriteLine(string.Join(",", beam_t[j], e[0], e[1], e[2], e[3], e[4], e[5], 0, 0, beam_b[j], beam_h[j], 101, 201, 201));
				}
			}
			File.Delete(Path.Combine(dir, "damper1.csv"));
			File.Delete(Path.Combine(dir, "roof.csv"));
			File.Delete(Path.Combine(dir, "weight1.csv"));
			input.init_array(N_node, N_spring);
			EleInc = 0;
			SprInc = 0;
			input.flm(Path.Combine(dir, "frame1.csv"));
			input.column_sprinc = cols;
			input.column_eleinc = 2 * cols;
			input.beam_eleinc = EleInc;
			input.min_x = 0;
			input.max_x = 0;
			input.min_y = 0;
			input.max_y = 0;
			for (int i = 1; i <= EleInc; i++)
			{
				if (i == 1 || x[i] < input.min_x)
					input.min_x = x[i];
				if (i == 1 || x[i] > input.max_x)
					input.max_x = x[i];
				if (i == 1 || y[i] < input.min_y)
					input.min_y = y[i];
				if (i == 1 || y[i] > input.max_y)
					input.max_y = y[i];
			}
			module = mod;

			input.xmlwall(file);
			input.xmlbrace(file);
			// the model stands on the file's first level (CEDXM出力's base height): the levels, weight1.csv's heights and the roof are taken off it
			CEDXM.z_min = lv[0];
			for (int i = 0; i < lv.Length; i++)
				lv[i] = Math.Round(lv[i] - CEDXM.z_min, 6);
			xml_levels(lv);
			if (doc.SelectNodes("//CADIF/物件情報/地震用重量/重量").Count > 0)
				input.xmlweight(file);
			input.xy_shift();
			input.xmlfloor(file);
			input.xmlroof(file);
			string[] names = { "frame1.csv", "wall1.csv", "wall2.csv", "brace1.csv", "damper1.csv" };
			for (int m = 0; m < names.Length; m++)
			{
				string f = Path.Combine(dir, names[m]);
				int k = m == 0 ? 1 : 0; // the heights: fields 3 and 6 of frame1.csv, 2 and 5 of the others
				if (!File.Exists(f))
					continue;
				string[] rows = File.ReadAllLines(f, Encoding.Default);
				using (StreamWriter sw = new StreamWriter(f, false, Encoding.Default))
				{
					for (int i = 0; i < rows.Length; i++)
					{
						string[] v = rows[i].Split(',');
						if (v.Length > 2 + k)
							v[2 + k] = Math.Round(double.Parse(v[2 + k]) - CEDXM.z_min, 6).ToString();
						if (v.Length > 5 + k)
							v[5 + k] = Math.Round(double.Parse(v[5 + k]) - CEDXM.z_min, 6).ToString();
						sw.WriteLine(string.Join(",", v));
					}
				}
			}
			open_model(dir, true);
			title = Path.GetFileNameWithoutExtension(file);
			module = mod;
			// the set's parameter read leaves one storey at 0 (a set takes its storeys from weight1.csv, which a file without 地震用重量 does not give)
			xml_levels(lv);
			write_model();
			if (mwins == null)
				return;
			mwins.mwText = title;
			mwins.draw_plan();
		}

		/// <summary>The grid-line menu: X, Y or Z starts the input mode (base_input, base_direction 0, 1, 2); a click on the plan then opens input_baseline.</summary>
		ToolStripMenuItem base_menu()
		{
			ToolStripMenuItem m = new ToolStripMenuItem("通り芯入力");
			string[] d = { "X通り芯", "Y通り芯", "Z基準レベル" };
			for (int i = 0; i < 3; i++)
			{
				ToolStripItem item = m.DropDownItems.Add(d[i], null, new System.EventHandler(this.base_menu_Click));
				item.Tag = i;
			}
			PictureBox1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PictureBox1_MouseClick);
			return m;
		}

		/// <summary>The grid-line menu's X, Y or Z (the direction in its Tag).</summary>
		void base_menu_Click(object sender, EventArgs e)
		{
			base_input = true;
			base_direction = (int)((ToolStripItem)sender).Tag;
		}

		void PictureBox1_MouseClick(object sender, MouseEventArgs e)
		{
			base_click(e.X, e.Y);
		}

		/// <summary>
		/// In the grid-line input mode, a click on the plan (laid out as draw_plan lays the storeys side by side, at plan_scale's
		/// extent and scale) gives the point; the nearest grid line of that direction (base_select), or without one the nearest
		/// module mesh line, is mox/moy (mm), and the point's distance from it px/py (mm); pz (mm) is the top of the clicked storey.
		/// input_baseline then takes the value and adds the line to bx/by/bz; the plan is drawn again with the X and Y lines.
		/// </summary>
		void base_click(int ex, int ey)
		{
			if (!base_input || PictureBox1.Image == null)
				return;
			int n = Math.Max(floor_number, 1), W = PictureBox1.Image.Width, H = PictureBox1.Image.Height;
			double x1, x2, y1, y2, s = plan_scale(W, H, n, out x1, out x2, out y1, out y2);
			int k = Math.Min(ex * n / W, n - 1) + 1;
			double v = base_direction == 0 ? x1 + (ex - (k - 1) * W / n - 30) / s : y1 + (H - 30 - ey) / s;
			double[] lines = base_direction == 0 ? bx : by;
			int lines_N = base_direction == 0 ? bx_N : by_N;
			base_select = lines_N > 0;
			double o;
			if (base_select)
			{
				o = lines[1];
				for (int i = 2; i <= lines_N; i++)
					if (Math.Abs(lines[i] - v) < Math.Abs(o - v))
						o = lines[i];
			}
			else
				o = module > 0 ? Math.Round(v / module) * module : 0;
			if (base_direction == 0)
			{
				mox = o * 1000;
				px = (v - o) * 1000;
			}
			else
			{
				moy = o * 1000;
				py = (v - o) * 1000;
			}
			pz = w_floor[k] * 1000;
			using (input_baseline f = new input_baseline())
				f.ShowDialog(this);
			draw_plan();
			using (Graphics g = Graphics.FromImage(PictureBox1.Image))
			using (Pen p = new Pen(Color.Purple))
			{
				p.DashStyle = DashStyle.Dash;
				for (int j = 0; j < n; j++)
				{
					float ox = j * W / n + 30;
					for (int i = 1; i <= bx_N; i++)
						g.DrawLine(p, ox + (float)((bx[i] - x1) * s), 30, ox + (float)((bx[i] - x1) * s), H - 10);
					for (int i = 1; i <= by_N; i++)
						g.DrawLine(p, ox - 20, H - 30 - (float)((by[i] - y1) * s), ox + W / n - 40, H - 30 - (float)((by[i] - y1) * s));
				}
			}
			PictureBox1.Invalidate();
		}
	}
}
