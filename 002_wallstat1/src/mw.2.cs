using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
namespace wallstat1 {
	/// <summary>
	/// Opening a model: the readers of class input build the analysis model (nodes and springs) from it, the solver's
	/// model file test.mod and parm.csv are written beside the program, and the plan is drawn.
	/// </summary>
	public partial class mw {
		/// <summary>Asks for the file and opens it. An exception a reader throws is shown by its message, as WinForms shows an unhandled one.</summary>
		void open_file(string filter, bool csv) {
			using (OpenFileDialog ofd = new OpenFileDialog { Filter = filter, InitialDirectory = Application.StartupPath }) {
				if (ofd.ShowDialog() != DialogResult.OK) return;
				try { open_model(csv ? Path.GetDirectoryName(ofd.FileName) : ofd.FileName, csv); }
				catch (Exception ex) { MessageBox.Show(ex.Message); }
			}
		}

		public static string model_file; // the model file opened last ("" for a CSV set): calc.file_combine copies it into the .trj2
		/// <summary>
		/// Opens the sectioned model file that input.edit reads (or a .trj2), or with csv the folder of a CSV set as the CEDXML
		/// import writes it (frame1.csv, wall1.csv, wall2.csv, brace1.csv, damper1.csv, weight1.csv with parm.csv; roof.csv has
		/// no reader). The element records keep their arrays from one model to the next, as edit expects; the node and spring
		/// arrays are sized anew.
		/// </summary>
		public static void open_model(string path, bool csv) {
			model_file = csv ? "" : path;
			Output.trj_x1 = !csv && Path.GetExtension(path) == ".trj2" ? path : null;	// the run the reports read: a .trj2 holds its own, another model has none yet
			alloc_model();
			string dir = path;
			if (csv) {
				string parm = Path.Combine(path, "parm.csv");
				read_parm(File.Exists(parm) ? File.ReadAllLines(parm, Encoding.Default) : new string[0]);
				title = Path.GetFileName(path);
			} else {
				input.edit(path);
				if (Path.GetExtension(path) != ".trj2") title = Path.GetFileNameWithoutExtension(path);
				dir = write_set();
			}
			build(dir, csv);
			write_model();
			if (mwins == null) return;
			mwins.mwText = title;
			mwins.draw_plan();
			if (Movie.Movieins != null && !Movie.Movieins.IsDisposed && Movie.Movieins.Visible) Movie.Movieins.Movie_refresh();
		}

		/// <summary>The model arrays, allocated once (at start, so the windows open before a model does) and kept between models, as edit expects.</summary>
		static void alloc_model() {
			// records: edit's corner_f/top_f (5000) bound the element indices; parameters are indexed up to cross's 9999;
			// the spring-indexed tables of convert_ID follow the spring arrays; floors follow input.d/w (100)
			alloc("a_e1 a_e2 a_exist a_ParmID a_spec_name a_x1 a_x2 a_y1 a_y2 a_z1 a_z2 b_exist b_ParmID b_r b_x1 b_x2 b_y1 b_y2 b_z1 b_z2 " +
				"c_b c_b2 c_bk5 c_center c_e1 c_e2 c_e3 c_e4 c_exist c_Fcv c_fR c_fv_lam_0 c_fv_lam_90 c_fv_tor c_m c_nca c_ParmID c_species c_tgross c_tnet " +
				"c_type c_w c_x1 c_x2 c_y1 c_y2 c_z1 c_z2 d_exist d_ParmID d_x1 d_x2 d_y1 d_y2 d_z1 d_z2 f_b f_e1 f_e2 f_ele f_exist f_h f_ParmID f_r1 f_r2 " +
				"f_SParmID1 f_SParmID1b f_SParmID2 f_SParmID2b f_species f_w f_x1 f_x2 f_y1 f_y2 f_z1 f_z2 m_exist m_g m_type m_x1 m_x2 m_y1 m_y2 m_z1 m_z2 " +
				"o_exist o_x1 o_x2 o_y1 o_y2 o_z1 o_z2 p_exist p_ParmID p_r p_selected p_x1 p_x2 p_y1 p_y2 p_z1 p_z2 w_diag w_er_x1 w_er_x2 w_er_y1 w_er_y2 " +
				"w_er_z1 w_er_z2 w_exist w_ParmID w_r w_w w_x1 w_x2 w_y1 w_y2 w_z1 w_z2 w_zm w2_diag w2_exist w2_ParmID w2_r w2_w w2_x1 w2_x2 w2_y1 w2_y2 " +
				"w2_z1 w2_z2 w2_zm w3_exist w3_ParmID w3_r w3_w w3_x1 w3_x2 w3_y1 w3_y2 w3_z1 w3_z2", 5000);
			alloc("P_d P_ParmID S_ParmID T_con T_d", 5000, 5);
			alloc("c_Fs", 5000, 2);
			alloc("Du Dv Dy f_Fb f_Fc f_Fcv f_Fs f_Fs2 K myu p_Fcv parm_hN parm_id parm_name parm_type parm_use parm_value Parm_Sign2 Parm_SignBool Qu Qy TensJoint_used ShearJoint_used", 10000);
			alloc("Parm_Sign", 60000); // the CLT builders name their own springs' parameters 59997-59999
			alloc("c_place", 5000);
			alloc("T_ParmID", 5000, 5);
			alloc("parm_hid", 10000, 100);
			alloc("axis c_R Fcv species springCLT", N_spring);
			alloc("Fs", N_spring, 2);
			alloc("er_x er_y er_z", N_node);
			alloc("w_floor w_weight bx by bz roof_number spec_name spec_type", 100);
			alloc("roof_x roof_y roof_z roof_EleID", 100, 100);
			alloc("spec_v", 100, 12);
			if (x == null) input.init_array(N_node, N_spring); // edit reads mw.x[1]
		}

		/// <summary>Parameter records (sign,type,values...,name) read by edit's own [parm] section, from a file of a header line, two floor lines and the records.</summary>
		static void read_parm(string[] rec) {
			string tmp = Path.Combine(Path.GetTempPath(), "wallstat1_parm.txt");
			File.WriteAllLines(tmp, new[] { "csv,1,0", "0,0", "0,0", "[parm]," + rec.Length }.Concat(rec), Encoding.Default);
			input.edit(tmp);
		}

		// nodes and springs: the readers' own tables (edge's edge_count, input.fix) hold at most 9999 nodes
		const int N_node = 10000, N_spring = 30000;

		static void alloc(string names, params int[] size) {
			foreach (string s in names.Split(' ')) {
				var f = typeof(mw).GetField(s);
				if (f.GetValue(null) == null) f.SetValue(null, Array.CreateInstance(f.FieldType.GetElementType(), size));
			}
		}

		/// <summary>
		/// edit fills the element records only; the readers build nodes and springs from files. So the records are written in
		/// the readers' csv formats (the CSV set's names, in a temporary folder): frames, walls, braces, dampers and the weights
		/// (the [area] boxes as add_weight's area layout, their load per area times the box's plan area; else the floor weights).
		/// </summary>
		static string write_set() {
			string dir = Path.Combine(Path.GetTempPath(), "wallstat1_model");
			Directory.CreateDirectory(dir);
			Func<int, int, string> side = (a, b) => Parm_Sign[a] + (b > 0 ? "-" + Parm_Sign[b] : "");
			Func<double, double, double, double, double, double, int, int, double, string> wall = (x1, y1, z1, x2, y2, z2, p, diag, zm) =>
				string.Join(",", x1, y1, z1, x2, y2, top(z1, z2, diag, zm), Parm_Sign[p]) + (diag > 0 ? "," + diag : "");
			write(dir, "frame1.csv", f_Inc, i => string.Join(",", f_ele[i], f_x1[i], f_y1[i], f_z1[i], f_x2[i], f_y2[i], f_z2[i], f_e1[i], f_e2[i], f_b[i], f_h[i],
				Parm_Sign[f_ParmID[i]], side(f_SParmID1[i], f_SParmID1b[i]), side(f_SParmID2[i], f_SParmID2b[i])));
			write(dir, "wall1.csv", w_Inc, i => wall(w_x1[i], w_y1[i], w_z1[i], w_x2[i], w_y2[i], w_z2[i], w_ParmID[i], w_diag[i], w_zm[i]));
			write(dir, "wall2.csv", w2_Inc, i => wall(w2_x1[i], w2_y1[i], w2_z1[i], w2_x2[i], w2_y2[i], w2_z2[i], w2_ParmID[i], w2_diag[i], w2_zm[i]));
			write(dir, "wall3.csv", w3_Inc, i => wall(w3_x1[i], w3_y1[i], w3_z1[i], w3_x2[i], w3_y2[i], w3_z2[i], w3_ParmID[i], 0, 0));
			write(dir, "brace1.csv", b_Inc, i => string.Join(",", b_x1[i], b_y1[i], b_z1[i], b_x2[i], b_y2[i], b_z2[i], Parm_Sign[b_ParmID[i]]));
			write(dir, "damper1.csv", d_Inc, i => string.Join(",", d_x1[i], d_y1[i], d_z1[i], d_x2[i], d_y2[i], d_z2[i], Parm_Sign[d_ParmID[i]]));
			string fl = string.Join(",", w_floor.Take(floor_number + 1));
			if (m_Inc > 0)
				write(dir, "weight1.csv", m_Inc + 2, i => i == 1 ? "area," + floor_number : i == 2 ? fl : string.Join(",", m_x1[i - 2], m_y1[i - 2], m_z1[i - 2],
					m_x2[i - 2], m_y2[i - 2], m_z2[i - 2], m_g[i - 2] * Math.Abs((m_x2[i - 2] - m_x1[i - 2]) * (m_y2[i - 2] - m_y1[i - 2]))));
			else write(dir, "weight1.csv", 3, i => i == 1 ? floor_number.ToString() : i == 2 ? fl : string.Join(",", w_weight.Take(floor_number + 1)));
			return dir;
		}

		/// <summary>A wall with a diagonal layout keeps its height in zm over a flat footprint (as wall() stores it); this is its real top.</summary>
		static double top(double z1, double z2, int diag, double zm) { return diag > 0 && Math.Abs(z2 - z1) < 0.001 ? z1 + zm : z2; }

		static void write(string dir, string name, int n, Func<int, string> line) {
			using (StreamWriter sw = new StreamWriter(Path.Combine(dir, name), false, Encoding.Default))
				for (int i = 1; i <= n; i++) sw.WriteLine(line(i));
		}

		/// <summary>
		/// Builds nodes and springs in the order the readers' data needs: the frames give the nodes (flm; flm_m when edit holds
		/// the records already); edge flags one end per shared point, which joint needs and which holds only while node 2e-1, 2e
		/// are member e's ends; joint splits members and links their ends (moving column ends by half a section, so walls and
		/// braces then find them 0.001-0.2 m off their corners); cross links members crossing in plan; the walls, braces and
		/// dampers match their corners to those nodes (the _m readers add springs only, for records edit holds; brace and damper
		/// refill their own records); with the CLT edition the CLT panels follow (build_CLT); add_weight spreads the weights over
		/// the final nodes. Then, with CLT panels, convert_ID links each spring to its panel and grulamspecies gives each frame
		/// its glulam strengths (for the reports).
		/// </summary>
		static void build(string dir, bool csv) {
			Func<string, string> F = n => Path.Combine(dir, n);
			input.init_array(N_node, N_spring);
			EleInc = 0; SprInc = 0; er_Inc = 0; w_er_Inc = 0;
			if (csv) input.flm(F("frame1.csv")); else input.flm_m(F("frame1.csv"));
			input.edge();
			input.joint();
			input.cross();
			if (csv) {
				if (File.Exists(F("wall1.csv"))) input.wall(F("wall1.csv"));
				if (File.Exists(F("wall2.csv"))) input.wall2(F("wall2.csv"));
			} else {
				input.wall_m(F("wall1.csv"));
				input.wall2_m(F("wall2.csv"));
				input.wall3_m(F("wall3.csv"));
				b_Inc = 0; d_Inc = 0;
			}
			if (File.Exists(F("brace1.csv"))) input.brace(F("brace1.csv"));
			if (File.Exists(F("damper1.csv"))) input.damper(F("damper1.csv"));
			bool clt = ver == "CLT" && c_Inc > 0;
			if (clt) build_CLT();
			input.spparm();
			if (File.Exists(F("weight1.csv"))) input.add_weight(F("weight1.csv"));
			for (int i = 1; i <= EleInc; i++) { x0[i] = x[i]; y0[i] = y[i]; z0[i] = z[i]; }
			if (!clt) return;
			for (int i = 1; i <= f_Inc; i++) input.grulamspecies(i);
			for (int i = 1; i <= SprInc; i++) input.convert_ID(i);
		}

		/// <summary>
		/// The CLT panels in the order the builders' data needs. A wall panel (more than 0.1 m high, as CLT_input1 tells a panel
		/// from a joint) gets its plates, panel spring and supports from CLT_input1 (its corners find the frame nodes built before;
		/// on the ground it makes its own support nodes); CLT_joint2 (panels standing on it) and CLT_joint3 (panels beside it) need
		/// every wall's corner nodes, so they follow. The floor panels are meshed after all walls (CLT_input_floor takes every
		/// panel's edges as grid lines, and fl_start_all then marks the nodes a floor pins to); CLT_floor2beam_cut splits the
		/// frame beams at the floor corners, and these new nodes (fl_s1..fl_e1) are pinned as well; CLT_floor_joint then joins
		/// each floor at its corners and pins it to the coincident nodes. CLT_input2 and CLT_joint1 (a panel hung between the
		/// plates of others) are not called: no field of the [CLT] record marks such a panel.
		/// </summary>
		static void build_CLT() {
			Make_model.CLT_alloc(N_node, c_Inc);
			var walls = Enumerable.Range(1, c_Inc).Where(j => Math.Abs(c_z2[j] - c_z1[j]) > 0.1).ToArray();
			var floors = Enumerable.Range(1, c_Inc).Except(walls).ToArray();
			foreach (int j in walls) Make_model.CLT_input1(j);
			foreach (int j in walls) { Make_model.CLT_joint2(j); Make_model.CLT_joint3(j); }
			foreach (int j in floors) Make_model.CLT_input_floor(j);
			Make_model.fl_s1 = EleInc + 1;
			foreach (int j in floors) Make_model.CLT_floor2beam_cut(j);
			Make_model.fl_e1 = EleInc;
			foreach (int j in floors) Make_model.CLT_floor_joint(j);
		}

		/// <summary>The floor whose band holds height z, as add_weight splits the weights: floor k owns the heights between the midpoints to its neighbours.</summary>
		static int band(double z) {
			int k = 0;
			while (k < floor_number && z >= (w_floor[k] + w_floor[k + 1]) / 2) k++;
			return k;
		}

		/// <summary>
		/// StartupPath\test.mod for the solver and parm.csv (the [parm] records). A node is written at the level of its floor
		/// band (the solver's levels are the floors) with its weight mg in kN. A wall (typ 5) or brace (typ 6) spring whose
		/// parameter is a wall or brace record (type 5 or 6: sign,type,P1,P2,P3,?,d1,..., as xmlwall writes 1.2m,3.8m,4.2m,0,
		/// 0.01,...) takes the first point of that skeleton curve, k = P1 (kN) / d1 (m), as its axial stiffness and gives
		/// k(dx/L)^2 in X and k(dy/L)^2 in Y. The panel spring of a CLT wall panel (Make_model.c_clt, built with the CLT
		/// edition) takes the same rule when its panel's parameter is such a record, with dx, dy and L of the panel's plan (the
		/// spring itself stands vertical); every other spring gives 0. A spring with an unmatched end (the walls listed in
		/// w_er_*) has no node there and is left out.
		/// </summary>
		static void write_model() {
			CultureInfo inv = CultureInfo.InvariantCulture;
			int[] panel = new int[SprInc + 1];
			if (ver == "CLT") // build_CLT has run for these panels
				for (int j = 1; j <= c_Inc; j++) if (Math.Abs(c_z2[j] - c_z1[j]) > 0.1) panel[Make_model.c_clt[j]] = j;
			using (StreamWriter sw = new StreamWriter(Path.Combine(Application.StartupPath, "test.mod"), false, Encoding.Default)) {
				sw.WriteLine("# " + title);
				sw.WriteLine("[node]");
				for (int i = 1; i <= EleInc; i++) sw.WriteLine(string.Format(inv, "{0},{1},{2},{3},{4}", i, x[i], y[i], w_floor[band(z[i])], mg[i]));
				sw.WriteLine("[spring]");
				for (int i = 1; i <= SprInc; i++) {
					if (S_i[i] == 0 || S_j[i] == 0) continue;
					double dx = x[S_j[i]] - x[S_i[i]], dy = y[S_j[i]] - y[S_i[i]], dz = z[S_j[i]] - z[S_i[i]], L2 = dx * dx + dy * dy + dz * dz, k = 0;
					int c = panel[i];
					if (c > 0) { dx = c_x2[c] - c_x1[c]; dy = c_y2[c] - c_y1[c]; L2 = dx * dx + dy * dy; }
					if ((typ[i] == 5 || typ[i] == 6 || c > 0) && ParmID[i] > 0 && (parm_type[ParmID[i]] == 5 || parm_type[ParmID[i]] == 6) && L2 > 0) {
						string[] v = parm_value[ParmID[i]].Split(',');
						k = double.Parse(v[0]) / double.Parse(v[4]) / L2;
					}
					sw.WriteLine(string.Format(inv, "{0},{1},{2},{3},{4}", i, S_i[i], S_j[i], k * dx * dx, k * dy * dy));
				}
			}
			using (StreamWriter sw = new StreamWriter(Path.Combine(Application.StartupPath, "parm.csv"), false, Encoding.Default))
				for (int i = 1; i <= parm_N; i++)
					if (Parm_Sign[i] != null) sw.WriteLine(Parm_Sign[i] + "," + parm_type[i] + "," + parm_value[i].Remove(parm_value[i].Length - 1));
		}

		/// <summary>The plan's extent (frames and CLT panels; 0 to 1 with neither) and its scale in pixels per m for n storeys side by side in W x H.</summary>
		static double plan_scale(int W, int H, int n, out double x1, out double x2, out double y1, out double y2) {
			x1 = 0; x2 = 1; y1 = 0; y2 = 1;
			if (f_Inc + c_Inc > 0) {
				var fx = f_x1.Skip(1).Take(f_Inc).Concat(f_x2.Skip(1).Take(f_Inc)).Concat(c_x1.Skip(1).Take(c_Inc)).Concat(c_x2.Skip(1).Take(c_Inc));
				var fy = f_y1.Skip(1).Take(f_Inc).Concat(f_y2.Skip(1).Take(f_Inc)).Concat(c_y1.Skip(1).Take(c_Inc)).Concat(c_y2.Skip(1).Take(c_Inc));
				x1 = fx.Min(); x2 = fx.Max(); y1 = fy.Min(); y2 = fy.Max();
			}
			return Math.Min((W / n - 60) / Math.Max(x2 - x1, 0.1), (H - 90) / Math.Max(y2 - y1, 0.1));
		}

		/// <summary>The plan of each storey side by side: members (columns as squares), walls, braces, dampers, CLT panels (floors as outlines), and in red the walls and braces no node was found for.</summary>
		void draw_plan() {
			int n = Math.Max(floor_number, 1), W = Math.Max(PictureBox1.Width, 250 * n), H = Math.Max(PictureBox1.Height, 300);
			double x1, x2, y1, y2, s = plan_scale(W, H, n, out x1, out x2, out y1, out y2);
			Bitmap bmp = new Bitmap(W, H);
			using (Graphics g = Graphics.FromImage(bmp)) {
				g.Clear(Color.White);
				g.DrawString(title, fnt, Brushes.Black, 5, 5);
				for (int k = 1; k <= n; k++) {
					float ox = (k - 1) * W / n + 30, oy = H - 30;
					Func<double, double, PointF> P = (px, py) => new PointF(ox + (float)((px - x1) * s), oy - (float)((py - y1) * s));
					Action<Pen, double, double, double, double, double, double> L = (p, ax, ay, az, bx_, by_, bz_) => {
						if (Math.Max(band((az + bz_) / 2), 1) != k) return;
						if (Math.Abs(ax - bx_) < 0.001 && Math.Abs(ay - by_) < 0.001) g.FillRectangle(p.Brush, P(ax, ay).X - 4, P(ax, ay).Y - 4, 8, 8);
						else if (Math.Abs(az - bz_) < 0.001 && Math.Abs(ax - bx_) > 0.001 && Math.Abs(ay - by_) > 0.001)
							g.DrawPolygon(Pens.YellowGreen, new[] { P(ax, ay), P(bx_, ay), P(bx_, by_), P(ax, by_) });
						else g.DrawLine(p, P(ax, ay), P(bx_, by_));
					};
					g.DrawString(k + "F", fnt, Brushes.Black, ox, 30);
					using (Pen pf = new Pen(Color.Gray, 2), pw = new Pen(Color.SteelBlue, 6), pw2 = new Pen(Color.Orange, 4), pw3 = new Pen(Color.SeaGreen, 4),
						pb = new Pen(Color.Magenta, 3), pd = new Pen(Color.DarkCyan, 3), pe = new Pen(Color.Red, 3), pc = new Pen(Color.SaddleBrown, 6)) {
						for (int i = 1; i <= f_Inc; i++) L(pf, f_x1[i], f_y1[i], f_z1[i], f_x2[i], f_y2[i], f_z2[i]);
						for (int i = 1; i <= w_Inc; i++) L(pw, w_x1[i], w_y1[i], w_z1[i], w_x2[i], w_y2[i], top(w_z1[i], w_z2[i], w_diag[i], w_zm[i]));
						for (int i = 1; i <= w2_Inc; i++) L(pw2, w2_x1[i], w2_y1[i], w2_z1[i], w2_x2[i], w2_y2[i], top(w2_z1[i], w2_z2[i], w2_diag[i], w2_zm[i]));
						for (int i = 1; i <= w3_Inc; i++) L(pw3, w3_x1[i], w3_y1[i], w3_z1[i], w3_x2[i], w3_y2[i], w3_z2[i]);
						for (int i = 1; i <= b_Inc; i++) L(pb, b_x1[i], b_y1[i], b_z1[i], b_x2[i], b_y2[i], b_z2[i]);
						for (int i = 1; i <= d_Inc; i++) L(pd, d_x1[i], d_y1[i], d_z1[i], d_x2[i], d_y2[i], d_z2[i]);
						for (int i = 1; i <= c_Inc; i++) L(pc, c_x1[i], c_y1[i], c_z1[i], c_x2[i], c_y2[i], c_z2[i]);
						for (int i = 1; i <= w_er_Inc; i++) L(pe, w_er_x1[i], w_er_y1[i], w_er_z1[i], w_er_x2[i], w_er_y2[i], w_er_z2[i]);
					}
				}
			}
			PictureBox1.Image = bmp;
		}
	}
}
