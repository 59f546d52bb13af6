using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
namespace wallstat1
{
	/// <summary>
	/// Opening a model: the readers of class input build the analysis model (nodes and springs) from it, the solver's
	/// model file test.mod and parm.csv are written beside the program, and the plan is drawn.
	/// </summary>
	public partial class mw
	{
		/// <summary>Asks for the file and opens it. An exception a reader throws is shown by its message, as WinForms shows an unhandled one.</summary>
		void open_file(string filter, bool csv)
		{
			using (OpenFileDialog ofd = new OpenFileDialog())
			{
				ofd.Filter = filter;
				ofd.InitialDirectory = Application.StartupPath;
				if (ofd.ShowDialog() != DialogResult.OK) return;
				try
				{
					open_model(csv ? Path.GetDirectoryName(ofd.FileName) : ofd.FileName, csv);
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message);
				}
			}
		}

		public static string model_file; // the model file opened last ("" for a CSV set): calc.file_combine copies it into the .trj2
		/// <summary>
		/// Opens the sectioned model file that input.edit reads (or a .trj2), or with csv the folder of a CSV set as the CEDXML
		/// import writes it (frame1.csv, wall1.csv, wall2.csv, brace1.csv, damper1.csv, weight1.csv with parm.csv; roof.csv has
		/// no reader). The element records keep their arrays from one model to the next, as edit expects; the node and spring
		/// arrays are sized anew.
		/// </summary>
		public static void open_model(string path, bool csv)
		{
			model_file = csv ? "" : path;
			Output.trj_x1 = !csv && Path.GetExtension(path) == ".trj2" ? path : null;   // the run the reports read: a .trj2 holds its own, another model has none yet
			alloc_model();
			string dir = path;
			if (csv)
			{
				string parm = Path.Combine(path, "parm.csv");
				read_parm(File.Exists(parm) ? File.ReadAllLines(parm, Encoding.Default) : new string[0]);
				title = Path.GetFileName(path);
			}
			else
			{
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
		static void alloc_model()
		{
			// records: edit's corner_f/top_f (5000) bound the element indices; parameters are indexed up to cross's 9999;
			// the spring-indexed tables of convert_ID follow the spring arrays; floors follow input.d/w (100)
			if (a_e1 == null)
			{
				a_e1 = new int[5000];
				a_e2 = new int[5000];
				a_exist = new bool[5000];
				a_ParmID = new int[5000];
				a_spec_name = new string[5000];
				a_x1 = new double[5000];
				a_x2 = new double[5000];
				a_y1 = new double[5000];
				a_y2 = new double[5000];
				a_z1 = new double[5000];
				a_z2 = new double[5000];
				b_exist = new bool[5000];
				b_ParmID = new int[5000];
				b_r = new double[5000];
				b_x1 = new double[5000];
				b_x2 = new double[5000];
				b_y1 = new double[5000];
				b_y2 = new double[5000];
				b_z1 = new double[5000];
				b_z2 = new double[5000];
				c_b = new double[5000];
				c_b2 = new double[5000];
				c_bk5 = new double[5000];
				c_center = new int[5000];
				c_e1 = new int[5000];
				c_e2 = new int[5000];
				c_e3 = new int[5000];
				c_e4 = new int[5000];
				c_exist = new bool[5000];
				c_Fcv = new int[5000];
				c_fR = new double[5000];
				c_fv_lam_0 = new double[5000];
				c_fv_lam_90 = new double[5000];
				c_fv_tor = new double[5000];
				c_m = new double[5000];
				c_nca = new double[5000];
				c_ParmID = new int[5000];
				c_species = new string[5000];
				c_tgross = new double[5000];
				c_tnet = new double[5000];
				c_type = new int[5000];
				c_w = new int[5000];
				c_x1 = new double[5000];
				c_x2 = new double[5000];
				c_y1 = new double[5000];
				c_y2 = new double[5000];
				c_z1 = new double[5000];
				c_z2 = new double[5000];
				d_exist = new bool[5000];
				d_ParmID = new int[5000];
				d_x1 = new double[5000];
				d_x2 = new double[5000];
				d_y1 = new double[5000];
				d_y2 = new double[5000];
				d_z1 = new double[5000];
				d_z2 = new double[5000];
				f_b = new double[5000];
				f_e1 = new int[5000];
				f_e2 = new int[5000];
				f_ele = new int[5000];
				f_exist = new bool[5000];
				f_h = new double[5000];
				f_ParmID = new int[5000];
				f_r1 = new double[5000];
				f_r2 = new double[5000];
				f_SParmID1 = new int[5000];
				f_SParmID1b = new int[5000];
				f_SParmID2 = new int[5000];
				f_SParmID2b = new int[5000];
				f_species = new string[5000];
				f_w = new int[5000];
				f_x1 = new double[5000];
				f_x2 = new double[5000];
				f_y1 = new double[5000];
				f_y2 = new double[5000];
				f_z1 = new double[5000];
				f_z2 = new double[5000];
				m_exist = new bool[5000];
				m_g = new double[5000];
				m_type = new int[5000];
				m_x1 = new double[5000];
				m_x2 = new double[5000];
				m_y1 = new double[5000];
				m_y2 = new double[5000];
				m_z1 = new double[5000];
				m_z2 = new double[5000];
				o_exist = new bool[5000];
				o_x1 = new double[5000];
				o_x2 = new double[5000];
				o_y1 = new double[5000];
				o_y2 = new double[5000];
				o_z1 = new double[5000];
				o_z2 = new double[5000];
				p_exist = new bool[5000];
				p_ParmID = new int[5000];
				p_r = new double[5000];
				p_selected = new bool[5000];
				p_x1 = new double[5000];
				p_x2 = new double[5000];
				p_y1 = new double[5000];
				p_y2 = new double[5000];
				p_z1 = new double[5000];
				p_z2 = new double[5000];
				w_diag = new int[5000];
				w_er_x1 = new double[5000];
				w_er_x2 = new double[5000];
				w_er_y1 = new double[5000];
				w_er_y2 = new double[5000];
				w_er_z1 = new double[5000];
				w_er_z2 = new double[5000];
				w_exist = new bool[5000];
				w_ParmID = new int[5000];
				w_r = new double[5000];
				w_w = new int[5000];
				w_x1 = new double[5000];
				w_x2 = new double[5000];
				w_y1 = new double[5000];
				w_y2 = new double[5000];
				w_z1 = new double[5000];
				w_z2 = new double[5000];
				w_zm = new double[5000];
				w2_diag = new int[5000];
				w2_exist = new bool[5000];
				w2_ParmID = new int[5000];
				w2_r = new double[5000];
				w2_w = new int[5000];
				w2_x1 = new double[5000];
				w2_x2 = new double[5000];
				w2_y1 = new double[5000];
				w2_y2 = new double[5000];
				w2_z1 = new double[5000];
				w2_z2 = new double[5000];
				w2_zm = new double[5000];
				w3_exist = new bool[5000];
				w3_ParmID = new int[5000];
				w3_r = new double[5000];
				w3_w = new int[5000];
				w3_x1 = new double[5000];
				w3_x2 = new double[5000];
				w3_y1 = new double[5000];
				w3_y2 = new double[5000];
				w3_z1 = new double[5000];
				w3_z2 = new double[5000];
				P_d = new double[5000, 5];
				P_ParmID = new int[5000, 5];
				S_ParmID = new int[5000, 5];
				T_con = new int[5000, 5];
				T_d = new double[5000, 5];
				c_Fs = new double[5000, 2];
				Du = new double[10000];
				Dv = new double[10000];
				Dy = new double[10000];
				f_Fb = new double[10000];
				f_Fc = new double[10000];
				f_Fcv = new int[10000];
				f_Fs = new double[10000];
				f_Fs2 = new int[10000];
				K = new double[10000];
				myu = new double[10000];
				p_Fcv = new double[10000];
				parm_hN = new int[10000];
				parm_id = new int[10000];
				parm_name = new string[10000];
				parm_type = new int[10000];
				parm_use = new bool[10000];
				parm_value = new string[10000];
				Parm_Sign2 = new string[10000];
				Parm_SignBool = new bool[10000];
				Qu = new double[10000];
				Qy = new double[10000];
				TensJoint_used = new bool[10000];
				ShearJoint_used = new bool[10000];
				Parm_Sign = new string[60000]; // the CLT builders name their own springs' parameters 59997-59999
				c_place = new int[5000];
				T_ParmID = new int[5000, 5];
				parm_hid = new int[10000, 100];
				axis = new int[N_spring];
				c_R = new double[N_spring];
				Fcv = new int[N_spring];
				species = new string[N_spring];
				springCLT = new int[N_spring];
				Fs = new double[N_spring, 2];
				er_x = new double[N_node];
				er_y = new double[N_node];
				er_z = new double[N_node];
				w_floor = new double[100];
				w_weight = new double[100];
				bx = new double[100];
				by = new double[100];
				bz = new double[100];
				roof_number = new int[100];
				spec_name = new string[100];
				spec_type = new string[100];
				roof_x = new float[100, 100];
				roof_y = new float[100, 100];
				roof_z = new float[100, 100];
				roof_EleID = new int[100, 100];
				spec_v = new string[100, 12];
			}
			if (x == null) input.init_array(N_node, N_spring); // edit reads mw.x[1]
		}

		/// <summary>Parameter records (sign,type,values...,name) read by edit's own [parm] section, from a file of a header line, two floor lines and the records.</summary>
		static void read_parm(string[] rec)
		{
			string tmp = Path.Combine(Path.GetTempPath(), "wallstat1_parm.txt");
			string[] lines = new string[rec.Length + 4];
			lines[0] = "csv,1,0";
			lines[1] = "0,0";
			lines[2] = "0,0";
			lines[3] = "[parm]," + rec.Length;
			Array.Copy(rec, 0, lines, 4, rec.Length);
			File.WriteAllLines(tmp, lines, Encoding.Default);
			input.edit(tmp);
		}

		// nodes and springs: the readers' own tables (edge's edge_count, input.fix) hold at most 9999 nodes
		const int N_node = 10000, N_spring = 30000;

		/// <summary>
		/// edit fills the element records only; the readers build nodes and springs from files. So the records are written in
		/// the readers' csv formats (the CSV set's names, in a temporary folder): frames, walls, braces, dampers and the weights
		/// (the [area] boxes as add_weight's area layout, their load per area times the box's plan area; else the floor weights).
		/// </summary>
		static string write_set()
		{
			string dir = Path.Combine(Path.GetTempPath(), "wallstat1_model");
			Directory.CreateDirectory(dir);
			using (StreamWriter sw = new StreamWriter(Path.Combine(dir, "frame1.csv"), false, Encoding.Default))
			{
				for (int i = 1; i <= f_Inc; i++)
				{
					sw.WriteLine(string.Join(",", f_ele[i], f_x1[i], f_y1[i], f_z1[i], f_x2[i], f_y2[i], f_z2[i], f_e1[i], f_e2[i], f_b[i], f_h[i],
						Parm_Sign[f_ParmID[i]], side(f_SParmID1[i], f_SParmID1b[i]), side(f_SParmID2[i], f_SParmID2b[i])));
				}
			}
			using (StreamWriter sw = new StreamWriter(Path.Combine(dir, "wall1.csv"), false, Encoding.Default))
			{
				for (int i = 1; i <= w_Inc; i++) sw.WriteLine(wall_line(w_x1[i], w_y1[i], w_z1[i], w_x2[i], w_y2[i], w_z2[i], w_ParmID[i], w_diag[i], w_zm[i]));
			}
			using (StreamWriter sw = new StreamWriter(Path.Combine(dir, "wall2.csv"), false, Encoding.Default))
			{
				for (int i = 1; i <= w2_Inc; i++) sw.WriteLine(wall_line(w2_x1[i], w2_y1[i], w2_z1[i], w2_x2[i], w2_y2[i], w2_z2[i], w2_ParmID[i], w2_diag[i], w2_zm[i]));
			}
			using (StreamWriter sw = new StreamWriter(Path.Combine(dir, "wall3.csv"), false, Encoding.Default))
			{
				for (int i = 1; i <= w3_Inc; i++) sw.WriteLine(wall_line(w3_x1[i], w3_y1[i], w3_z1[i], w3_x2[i], w3_y2[i], w3_z2[i], w3_ParmID[i], 0, 0));
			}
			using (StreamWriter sw = new StreamWriter(Path.Combine(dir, "brace1.csv"), false, Encoding.Default))
			{
				for (int i = 1; i <= b_Inc; i++) sw.WriteLine(string.Join(",", b_x1[i], b_y1[i], b_z1[i], b_x2[i], b_y2[i], b_z2[i], Parm_Sign[b_ParmID[i]]));
			}
			using (StreamWriter sw = new StreamWriter(Path.Combine(dir, "damper1.csv"), false, Encoding.Default))
			{
				for (int i = 1; i <= d_Inc; i++) sw.WriteLine(string.Join(",", d_x1[i], d_y1[i], d_z1[i], d_x2[i], d_y2[i], d_z2[i], Parm_Sign[d_ParmID[i]]));
			}
			string fl = floor_list(w_floor);
			using (StreamWriter sw = new StreamWriter(Path.Combine(dir, "weight1.csv"), false, Encoding.Default))
			{
				if (m_Inc > 0)
				{
					sw.WriteLine("area," + floor_number);
					sw.WriteLine(fl);
					for (int i = 1; i <= m_Inc; i++)
					{
						sw.WriteLine(string.Join(",", m_x1[i], m_y1[i], m_z1[i], m_x2[i], m_y2[i], m_z2[i], m_g[i] * Math.Abs((m_x2[i] - m_x1[i]) * (m_y2[i] - m_y1[i]))));
					}
				}
				else
				{
					sw.WriteLine(floor_number.ToString());
					sw.WriteLine(fl);
					sw.WriteLine(floor_list(w_weight));
				}
			}
			return dir;
		}

		/// <summary>A frame's joint signs as flm reads them: the first, and "-" and the second when there is one.</summary>
		static string side(int a, int b)
		{
			return Parm_Sign[a] + (b > 0 ? "-" + Parm_Sign[b] : "");
		}

		/// <summary>A wall line of wall1.csv, wall2.csv or wall3.csv: both ends (the real top), the parameter's sign and the diagonal layout if any.</summary>
		static string wall_line(double x1, double y1, double z1, double x2, double y2, double z2, int p, int diag, double zm)
		{
			return string.Join(",", x1, y1, z1, x2, y2, top(z1, z2, diag, zm), Parm_Sign[p]) + (diag > 0 ? "," + diag : "");
		}

		/// <summary>The values of floors 0 to floor_number of a floor table, comma-separated.</summary>
		static string floor_list(double[] v)
		{
			string s = "";
			for (int k = 0; k <= floor_number; k++)
			{
				if (k > 0) s += ",";
				s += v[k];
			}
			return s;
		}

		/// <summary>A wall with a diagonal layout keeps its height in zm over a flat footprint (as wall() stores it); this is its real top.</summary>
		static double top(double z1, double z2, int diag, double zm)
		{
			return diag > 0 && Math.Abs(z2 - z1) < 0.001 ? z1 + zm : z2;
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
		static void build(string dir, bool csv)
		{
			input.init_array(N_node, N_spring);
			EleInc = 0;
			SprInc = 0;
			er_Inc = 0;
			w_er_Inc = 0;
			if (csv) input.flm(Path.Combine(dir, "frame1.csv"));
			else input.flm_m(Path.Combine(dir, "frame1.csv"));
			input.edge();
			input.joint();
			input.cross();
			if (csv)
			{
				if (File.Exists(Path.Combine(dir, "wall1.csv"))) input.wall(Path.Combine(dir, "wall1.csv"));
				if (File.Exists(Path.Combine(dir, "wall2.csv"))) input.wall2(Path.Combine(dir, "wall2.csv"));
			}
			else
			{
				input.wall_m(Path.Combine(dir, "wall1.csv"));
				input.wall2_m(Path.Combine(dir, "wall2.csv"));
				input.wall3_m(Path.Combine(dir, "wall3.csv"));
				b_Inc = 0;
				d_Inc = 0;
			}
			if (File.Exists(Path.Combine(dir, "brace1.csv"))) input.brace(Path.Combine(dir, "brace1.csv"));
			if (File.Exists(Path.Combine(dir, "damper1.csv"))) input.damper(Path.Combine(dir, "damper1.csv"));
			bool clt = ver == "CLT" && c_Inc > 0;
			if (clt) build_CLT();
			input.spparm();
			if (File.Exists(Path.Combine(dir, "weight1.csv"))) input.add_weight(Path.Combine(dir, "weight1.csv"));
			for (int i = 1; i <= EleInc; i++)
			{
				x0[i] = x[i];
				y0[i] = y[i];
				z0[i] = z[i];
			}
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
		static void build_CLT()
		{
			Make_model.CLT_alloc(N_node, c_Inc);
			int n = c_Inc;
			bool[] wall = new bool[n + 1];
			for (int j = 1; j <= n; j++) wall[j] = Math.Abs(c_z2[j] - c_z1[j]) > 0.1;
			for (int j = 1; j <= n; j++)
			{
				if (wall[j]) Make_model.CLT_input1(j);
			}
			for (int j = 1; j <= n; j++)
			{
				if (wall[j])
				{
					Make_model.CLT_joint2(j);
					Make_model.CLT_joint3(j);
				}
			}
			for (int j = 1; j <= n; j++)
			{
				if (!wall[j]) Make_model.CLT_input_floor(j);
			}
			Make_model.fl_s1 = EleInc + 1;
			for (int j = 1; j <= n; j++)
			{
				if (!wall[j]) Make_model.CLT_floor2beam_cut(j);
			}
			Make_model.fl_e1 = EleInc;
			for (int j = 1; j <= n; j++)
			{
				if (!wall[j]) Make_model.CLT_floor_joint(j);
			}
		}

		/// <summary>The floor whose band holds height z, as add_weight splits the weights: floor k owns the heights between the midpoints to its neighbours.</summary>
		static int band(double z)
		{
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
		static void write_model()
		{
			CultureInfo inv = CultureInfo.InvariantCulture;
			int[] panel = new int[SprInc + 1];
			if (ver == "CLT") // build_CLT has run for these panels
			{
				for (int j = 1; j <= c_Inc; j++)
				{
					if (Math.Abs(c_z2[j] - c_z1[j]) > 0.1) panel[Make_model.c_clt[j]] = j;
				}
			}
			using (StreamWriter sw = new StreamWriter(Path.Combine(Application.StartupPath, "test.mod"), false, Encoding.Default))
			{
				sw.WriteLine("# " + title);
				sw.WriteLine("[node]");
				for (int i = 1; i <= EleInc; i++) sw.WriteLine(string.Format(inv, "{0},{1},{2},{3},{4}", i, x[i], y[i], w_floor[band(z[i])], mg[i]));
				sw.WriteLine("[spring]");
				for (int i = 1; i <= SprInc; i++)
				{
					if (S_i[i] == 0 || S_j[i] == 0) continue;
					double dx = x[S_j[i]] - x[S_i[i]];
					double dy = y[S_j[i]] - y[S_i[i]];
					double dz = z[S_j[i]] - z[S_i[i]];
					double L2 = dx * dx + dy * dy + dz * dz;
					double k = 0;
					int c = panel[i];
					if (c > 0)
					{
						dx = c_x2[c] - c_x1[c];
						dy = c_y2[c] - c_y1[c];
						L2 = dx * dx + dy * dy;
					}
					if ((typ[i] == 5 || typ[i] == 6 || c > 0) && ParmID[i] > 0 && (parm_type[ParmID[i]] == 5 || parm_type[ParmID[i]] == 6) && L2 > 0)
					{
						string[] v = parm_value[ParmID[i]].Split(',');
						k = double.Parse(v[0]) / double.Parse(v[4]) / L2;
					}
					sw.WriteLine(string.Format(inv, "{0},{1},{2},{3},{4}", i, S_i[i], S_j[i], k * dx * dx, k * dy * dy));
				}
			}
			using (StreamWriter sw = new StreamWriter(Path.Combine(Application.StartupPath, "parm.csv"), false, Encoding.Default))
			{
				for (int i = 1; i <= parm_N; i++)
				{
					if (Parm_Sign[i] != null) sw.WriteLine(Parm_Sign[i] + "," + parm_type[i] + "," + parm_value[i].Remove(parm_value[i].Length - 1));
				}
			}
		}

		/// <summary>The plan's extent (frames and CLT panels; 0 to 1 with neither) and its scale in pixels per m for n storeys side by side in W x H.</summary>
		static double plan_scale(int W, int H, int n, out double x1, out double x2, out double y1, out double y2)
		{
			x1 = 0;
			x2 = 1;
			y1 = 0;
			y2 = 1;
			if (f_Inc + c_Inc > 0)
			{
				x1 = double.MaxValue;
				x2 = double.MinValue;
				y1 = double.MaxValue;
				y2 = double.MinValue;
				for (int i = 1; i <= f_Inc; i++)
				{
					x1 = Math.Min(x1, Math.Min(f_x1[i], f_x2[i]));
					x2 = Math.Max(x2, Math.Max(f_x1[i], f_x2[i]));
					y1 = Math.Min(y1, Math.Min(f_y1[i], f_y2[i]));
					y2 = Math.Max(y2, Math.Max(f_y1[i], f_y2[i]));
				}
				for (int i = 1; i <= c_Inc; i++)
				{
					x1 = Math.Min(x1, Math.Min(c_x1[i], c_x2[i]));
					x2 = Math.Max(x2, Math.Max(c_x1[i], c_x2[i]));
					y1 = Math.Min(y1, Math.Min(c_y1[i], c_y2[i]));
					y2 = Math.Max(y2, Math.Max(c_y1[i], c_y2[i]));
				}
			}
			return Math.Min((W / n - 60) / Math.Max(x2 - x1, 0.1), (H - 90) / Math.Max(y2 - y1, 0.1));
		}

		// the storey draw_plan is drawing: its graphics, number and origin, and the plan's lower left corner and scale
		Graphics plan_g;
		int plan_k;
		float plan_ox;
		float plan_oy;
		double plan_x1;
		double plan_y1;
		double plan_s;

		/// <summary>The plan's point (px, py) m as drawn in the storey draw_plan is drawing.</summary>
		PointF plan_point(double px, double py)
		{
			return new PointF(plan_ox + (float)((px - plan_x1) * plan_s), plan_oy - (float)((py - plan_y1) * plan_s));
		}

		/// <summary>
		/// An element from (ax, ay, az) to (bx_, by_, bz_) in the storey draw_plan is drawing, if its middle lies in that storey's band
		/// (the ground's with the first): a vertical one as a square, a flat one spanning both x and y (a floor panel) as an outline, else a line.
		/// </summary>
		void plan_line(Pen p, double ax, double ay, double az, double bx_, double by_, double bz_)
		{
			if (Math.Max(band((az + bz_) / 2), 1) != plan_k) return;
			if (Math.Abs(ax - bx_) < 0.001 && Math.Abs(ay - by_) < 0.001) plan_g.FillRectangle(p.Brush, plan_point(ax, ay).X - 4, plan_point(ax, ay).Y - 4, 8, 8);
			else if (Math.Abs(az - bz_) < 0.001 && Math.Abs(ax - bx_) > 0.001 && Math.Abs(ay - by_) > 0.001)
				plan_g.DrawPolygon(Pens.YellowGreen, new PointF[] { plan_point(ax, ay), plan_point(bx_, ay), plan_point(bx_, by_), plan_point(ax, by_) });
			else plan_g.DrawLine(p, plan_point(ax, ay), plan_point(bx_, by_));
		}

		/// <summary>The plan of each storey side by side: members (columns as squares), walls, braces, dampers, CLT panels (floors as outlines), and in red the walls and braces no node was found for.</summary>
		void draw_plan()
		{
			int n = Math.Max(floor_number, 1), W = Math.Max(PictureBox1.Width, 250 * n), H = Math.Max(PictureBox1.Height, 300);
			double x1, x2, y1, y2, s = plan_scale(W, H, n, out x1, out x2, out y1, out y2);
			Bitmap bmp = new Bitmap(W, H);
			using (Graphics g = Graphics.FromImage(bmp))
			{
				g.Clear(Color.White);
				g.DrawString(title, fnt, Brushes.Black, 5, 5);
				plan_g = g;
				plan_x1 = x1;
				plan_y1 = y1;
				plan_s = s;
				for (int k = 1; k <= n; k++)
				{
					float ox = (k - 1) * W / n + 30, oy = H - 30;
					plan_k = k;
					plan_ox = ox;
					plan_oy = oy;
					g.DrawString(k + "F", fnt, Brushes.Black, ox, 30);
					using (Pen pf = new Pen(Color.Gray, 2), pw = new Pen(Color.SteelBlue, 6), pw2 = new Pen(Color.Orange, 4), pw3 = new Pen(Color.SeaGreen, 4),
						pb = new Pen(Color.Magenta, 3), pd = new Pen(Color.DarkCyan, 3), pe = new Pen(Color.Red, 3), pc = new Pen(Color.SaddleBrown, 6))
					{
						for (int i = 1; i <= f_Inc; i++) plan_line(pf, f_x1[i], f_y1[i], f_z1[i], f_x2[i], f_y2[i], f_z2[i]);
						for (int i = 1; i <= w_Inc; i++) plan_line(pw, w_x1[i], w_y1[i], w_z1[i], w_x2[i], w_y2[i], top(w_z1[i], w_z2[i], w_diag[i], w_zm[i]));
						for (int i = 1; i <= w2_Inc; i++) plan_line(pw2, w2_x1[i], w2_y1[i], w2_z1[i], w2_x2[i], w2_y2[i], top(w2_z1[i], w2_z2[i], w2_diag[i], w2_zm[i]));
						for (int i = 1; i <= w3_Inc; i++) plan_line(pw3, w3_x1[i], w3_y1[i], w3_z1[i], w3_x2[i], w3_y2[i], w3_z2[i]);
						for (int i = 1; i <= b_Inc; i++) plan_line(pb, b_x1[i], b_y1[i], b_z1[i], b_x2[i], b_y2[i], b_z2[i]);
						for (int i = 1; i <= d_Inc; i++) plan_line(pd, d_x1[i], d_y1[i], d_z1[i], d_x2[i], d_y2[i], d_z2[i]);
						for (int i = 1; i <= c_Inc; i++) plan_line(pc, c_x1[i], c_y1[i], c_z1[i], c_x2[i], c_y2[i], c_z2[i]);
						for (int i = 1; i <= w_er_Inc; i++) plan_line(pe, w_er_x1[i], w_er_y1[i], w_er_z1[i], w_er_x2[i], w_er_y2[i], w_er_z2[i]);
					}
				}
			}
			PictureBox1.Image = bmp;
		}
	}
}
