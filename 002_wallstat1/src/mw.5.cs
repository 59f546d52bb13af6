using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
namespace wallstat1 {
	/// <summary>
	/// The CEDXML import (ファイル → CEDXML読込), and the grid-line input mode of the main window (通り芯入力).
	/// </summary>
	public partial class mw {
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
		void import_file() {
			using (OpenFileDialog ofd = new OpenFileDialog { Filter = "CEDXML(*.xml)|*.xml|All files(*.*)|*.*", InitialDirectory = Application.StartupPath }) {
				if (ofd.ShowDialog() != DialogResult.OK) return;
				try { import_xml(ofd.FileName); }
				catch (Exception ex) { MessageBox.Show(ex.Message); }
			}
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
		public static void import_xml(string file) {
			string dir = Application.StartupPath;
			Func<string, string> F = n => Path.Combine(dir, n);
			XmlDocument doc = new XmlDocument();
			doc.Load(file);
			Func<XmlNode, string, string> val = (n, p) => n.SelectSingleNode(p)?.InnerText;
			Func<XmlNode, string, double[]> pt = (n, p) => ((XmlElement)n.SelectSingleNode(p)).GetAttribute("点").Split(sep).Select(v => double.Parse(v) / 1000).ToArray();
			XmlNode grid = doc.SelectSingleNode("//CADIF/入力点情報/通り芯");
			double[] lv = doc.SelectNodes("//CADIF/物件情報/構造基準レベル/レベル").Cast<XmlNode>().Select(n => double.Parse(n.InnerText) / 1000).ToArray();

			alloc_model();
			File.WriteAllLines(F("parm.csv"), xml_parm, Encoding.Default);
			read_parm(xml_parm);
			w_ex_ParmID = Parm_list.IndexOf("701");
			w_in_ParmID = Parm_list.IndexOf("702");
			last_fl_ParmID = Parm_list.IndexOf("801");
			Action levels = () => { floor_number = lv.Length - 1; for (int i = 0; i < lv.Length; i++) w_floor[i] = lv[i]; };
			levels();
			double[] o = grid == null ? new double[2] : pt(grid, "座標");
			XmlElement span = (XmlElement)grid?.SelectSingleNode("番付間距離");
			input.start_x = o[0] * 1000; input.start_y = o[1] * 1000;
			input.module_x = span == null ? 910 : double.Parse(span.GetAttribute("X"));
			input.module_y = span == null ? 910 : double.Parse(span.GetAttribute("Y"));
			double mod = input.module_x / 1000;

			var beams = doc.SelectNodes("//CADIF/構造材情報/横架材").Cast<XmlNode>().Select(n => (p: pt(n, "始端3D").Concat(pt(n, "終端3D")).ToArray(),
				b: double.Parse(val(n, "寸法/寸法1")) / 1000, h: double.Parse(val(n, "寸法/寸法2")) / 1000, t: val(n, "種類/コード") == "1" ? 3 : 2)).ToList();
			var cols = doc.SelectNodes("//CADIF/構造材情報/柱材").Cast<XmlNode>().Select(n => (p: pt(n, "配置点"), z1: double.Parse(val(n, "下端/Z")) / 1000,
				z2: double.Parse(val(n, "上端/Z")) / 1000, b: double.Parse(val(n, "寸法/寸法1")) / 1000, h: double.Parse(val(n, "寸法/寸法2")) / 1000)).ToList();
			Func<int, double, double, double, double, double, double, double, double, string> line = (t, x1, y1, z1, x2, y2, z2, b, h) =>
				string.Join(",", t, x1, y1, z1, x2, y2, z2, 0, 0, b, h, 101, 201, 201);
			using (StreamWriter sw = new StreamWriter(F("frame1.csv"), false, Encoding.Default)) {
				foreach (var c in cols) {
					var on = beams.FirstOrDefault(e => (c.p[0] - e.p[0]) * (e.p[3] - c.p[0]) >= 0 && (c.p[1] - e.p[1]) * (e.p[4] - c.p[1]) >= 0 && Math.Abs(c.z2 - e.p[2] + e.h) < 0.3);
					sw.WriteLine(line(1, c.p[0], c.p[1], c.z1, c.p[0], c.p[1], on.p == null ? c.z2 : on.p[2], c.b, c.h));
				}
				foreach (var e in beams) sw.WriteLine(line(e.t, e.p[0], e.p[1], e.p[2], e.p[3], e.p[4], e.p[5], e.b, e.h));
			}
			foreach (string n in new[] { "damper1.csv", "roof.csv", "weight1.csv" }) File.Delete(F(n));
			input.init_array(N_node, N_spring);
			EleInc = 0; SprInc = 0;
			input.flm(F("frame1.csv"));
			input.column_sprinc = cols.Count; input.column_eleinc = 2 * cols.Count; input.beam_eleinc = EleInc;
			input.min_x = x.Skip(1).Take(EleInc).DefaultIfEmpty().Min(); input.max_x = x.Skip(1).Take(EleInc).DefaultIfEmpty().Max();
			input.min_y = y.Skip(1).Take(EleInc).DefaultIfEmpty().Min(); input.max_y = y.Skip(1).Take(EleInc).DefaultIfEmpty().Max();
			module = mod;

			input.xmlwall(file);
			input.xmlbrace(file);
			// the model stands on the file's first level (CEDXM出力's base height): the levels, weight1.csv's heights and the roof are taken off it
			CEDXM.z_min = lv[0];
			for (int i = 0; i < lv.Length; i++) lv[i] = Math.Round(lv[i] - CEDXM.z_min, 6);
			levels();
			if (doc.SelectNodes("//CADIF/物件情報/地震用重量/重量").Count > 0) input.xmlweight(file);
			input.xy_shift();
			input.xmlfloor(file);
			input.xmlroof(file);
			foreach (string n in new[] { "frame1.csv", "wall1.csv", "wall2.csv", "brace1.csv", "damper1.csv" }) {
				int k = n == "frame1.csv" ? 1 : 0; // the heights: fields 3 and 6 of frame1.csv, 2 and 5 of the others
				if (File.Exists(F(n))) File.WriteAllLines(F(n), File.ReadAllLines(F(n), Encoding.Default).Select(l => string.Join(",", l.Split(',').Select((v, j) =>
					j == 2 + k || j == 5 + k ? Math.Round(double.Parse(v) - CEDXM.z_min, 6).ToString() : v))), Encoding.Default);
			}
			open_model(dir, true);
			title = Path.GetFileNameWithoutExtension(file);
			module = mod;
			// the set's parameter read leaves one storey at 0 (a set takes its storeys from weight1.csv, which a file without 地震用重量 does not give)
			levels();
			write_model();
			if (mwins == null) return;
			mwins.mwText = title;
			mwins.draw_plan();
		}

		/// <summary>The grid-line menu: X, Y or Z starts the input mode (base_input, base_direction 0, 1, 2); a click on the plan then opens input_baseline.</summary>
		ToolStripMenuItem base_menu() {
			ToolStripMenuItem m = new ToolStripMenuItem("通り芯入力");
			string[] d = { "X通り芯", "Y通り芯", "Z基準レベル" };
			for (int i = 0; i < 3; i++) {
				int k = i;
				m.DropDownItems.Add(d[i], null, (s, e) => { base_input = true; base_direction = k; });
			}
			PictureBox1.MouseClick += (s, e) => base_click(e.X, e.Y);
			return m;
		}

		/// <summary>
		/// In the grid-line input mode, a click on the plan (laid out as draw_plan lays the storeys side by side) gives the point; the
		/// nearest grid line of that direction (base_select), or without one the nearest module mesh line, is mox/moy (mm), and the
		/// point's distance from it px/py (mm); pz (mm) is the top of the clicked storey. input_baseline then takes the value and
		/// adds the line to bx/by/bz; the plan is drawn again with the X and Y lines.
		/// </summary>
		void base_click(int ex, int ey) {
			if (!base_input || PictureBox1.Image == null) return;
			int n = Math.Max(floor_number, 1), W = PictureBox1.Image.Width, H = PictureBox1.Image.Height;
			double x1 = 0, x2 = 1, y1 = 0, y2 = 1;
			if (f_Inc > 0) {
				var fx = f_x1.Skip(1).Take(f_Inc).Concat(f_x2.Skip(1).Take(f_Inc)); var fy = f_y1.Skip(1).Take(f_Inc).Concat(f_y2.Skip(1).Take(f_Inc));
				x1 = fx.Min(); x2 = fx.Max(); y1 = fy.Min(); y2 = fy.Max();
			}
			double s = Math.Min((W / n - 60) / Math.Max(x2 - x1, 0.1), (H - 90) / Math.Max(y2 - y1, 0.1));
			int k = Math.Min(ex * n / W, n - 1) + 1;
			double v = base_direction == 0 ? x1 + (ex - (k - 1) * W / n - 30) / s : y1 + (H - 30 - ey) / s;
			double[] lines = (base_direction == 0 ? bx.Skip(1).Take(bx_N) : by.Skip(1).Take(by_N)).ToArray();
			base_select = lines.Length > 0;
			double o = base_select ? lines.OrderBy(b => Math.Abs(b - v)).First() : module > 0 ? Math.Round(v / module) * module : 0;
			if (base_direction == 0) { mox = o * 1000; px = (v - o) * 1000; } else { moy = o * 1000; py = (v - o) * 1000; }
			pz = w_floor[k] * 1000;
			using (input_baseline f = new input_baseline()) f.ShowDialog(this);
			draw_plan();
			using (Graphics g = Graphics.FromImage(PictureBox1.Image))
			using (Pen p = new Pen(Color.Purple) { DashStyle = DashStyle.Dash })
				for (int j = 0; j < n; j++) {
					float ox = j * W / n + 30;
					foreach (double b in bx.Skip(1).Take(bx_N)) g.DrawLine(p, ox + (float)((b - x1) * s), 30, ox + (float)((b - x1) * s), H - 10);
					foreach (double b in by.Skip(1).Take(by_N)) g.DrawLine(p, ox - 20, H - 30 - (float)((b - y1) * s), ox + W / n - 40, H - 30 - (float)((b - y1) * s));
				}
			PictureBox1.Invalidate();
		}
	}
}
