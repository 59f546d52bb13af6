using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
namespace wallstat1 {
	/// <summary>
	/// The main window. Its statics are the model state every other class reads as mw.X;
	/// the menu opens the program's windows.
	/// </summary>
	public partial class mw : Form {
		public static int a_Inc, a_Inc0, b_Inc, b_Inc0, base_direction, bx_N, bx_N0, by_N, by_N0, bz_N, bz_N0, c_Inc, c_Inc0, csection_Inc, d_Inc, d_Inc0;
		public static int EleInc, er_Inc, f_Inc, f_Inc0, floor_number, fsection_Inc, last_fl2_ParmID, last_fl_ParmID, layer_number, m_Inc, m_Inc0, Multi_N;
		public static int o_Inc, o_Inc0, p_Inc, p_Inc0, parm_N, PBCAD, px0, py0, r_max, r_max0, roof_N, spec_N, SprInc, view_floor, view_mode, w2_Inc;
		public static int w2_Inc0, w3_Inc, w3_Inc0, w_er_Inc, w_ex_ParmID, w_in_ParmID, w_Inc, w_Inc0;
		public static int[] a_e1, a_e2, A_N, a_ParmID, axis, b_ParmID, br, c_center, c_e1, c_e2, c_e3, c_e4, c_Fcv, c_ParmID, c_place, c_type, c_w, d_ParmID;
		public static int[] down_y1, down_y2, down_z1, down_z2, f, f_e1, f_e2, f_ele, f_Fcv, f_Fs2, f_ParmID, f_SParmID1, f_SParmID1b, f_SParmID2;
		public static int[] f_SParmID2b, f_w, Fcv, fric, m_type, MemberID, mf_y1, mf_y2, mf_z1, mf_z2, Multi_ID, p1, p2, p_ParmID, parm_hN, parm_id;
		public static int[] parm_type, ParmID, pf_y1, pf_y2, pf_z1, pf_z2, roof_number, S_i, S_j, Side_ParmID, Side_ParmIDb, springCLT, typ, UnitID, w2_diag;
		public static int[] w2_ParmID, w2_w, w3_ParmID, w3_w, w_diag, w_ParmID, w_w;
		public static int[,] P_ParmID, parm_hid, roof_EleID, S_ParmID, T_con, T_ParmID;
		public static double drift, Fh, module, px, py, Read_Nmax, short_L, view_size, x_max, x_min, y_max, y_min, mox, moy, pz;
		public static double[] a_x1, a_x2, a_y1, a_y2, a_z1, a_z2, atx0, aty0, atz0, ax0, ay0, az0, b, b_r, b_x1, b_x2, b_y1, b_y2, b_z1, b_z2, bx, by, bz;
		public static double[] c_b, c_b2, c_bk5, c_fR, c_fv_lam_0, c_fv_lam_90, c_fv_tor, c_m, c_nca, c_R, c_tgross, c_tnet, c_x1, c_x2, c_y1, c_y2, c_z1;
		public static double[] c_z2, D0, d_x1, d_x2, d_y1, d_y2, d_z1, d_z2, dtx, dty, dtz, Du, dx, dy, dz, en, enMax, enMin, er_x, er_y, er_z, f_b, f_Fb;
		public static double[] f_Fc, f_Fs, f_h, f_r1, f_r2, f_x1, f_x2, f_y1, f_y2, f_z1, f_z2, fn, fx, fy, fz, GL_ax, GL_ay, GL_x, GL_y, GL_z, Gx, Gy, h;
		public static double[] lx0, ly0, lz0, m_g, m_x1, m_x2, m_y1, m_y2, m_z1, m_z2, mg, Mpy1_max, Mpy1_min, Mpy2_max, Mpy2_min, Mpz1_max, Mpz1_min;
		public static double[] Mpz2_max, Mpz2_min, mr, mx, mx0, mx1, mx2, my, my0, my1, my2, myu, mz, mz0, mz1, mz2, nx0, ny0, nz0, o_x1, o_x2, o_y1, o_y2;
		public static double[] o_z1, o_z2, OpLx, OpLy, p_Fcv, p_r, p_x1, p_x2, p_y1, p_y2, p_z1, p_z2, px1, px2, py1, py2, pz1, pz2, Qu, Qy, Rex, Rey, ry1;
		public static double[] ry2, rz1, rz2, S_t, SA, SLx, SLy, tx, tx1, tx2, ty, ty1, ty2, tz, tz1, tz2, u1, u2, un, unMax, unMin, us, v1, v2, vtx, vty;
		public static double[] vtz, vx, vy, vz, w1, w2, w2_r, w2_x1, w2_x2, w2_y1, w2_y2, w2_z1, w2_z2, w2_zm, w3_r, w3_x1, w3_x2, w3_y1, w3_y2, w3_z1;
		public static double[] w3_z2, w_er_x1, w_er_x2, w_er_y1, w_er_y2, w_er_z1, w_er_z2, w_floor, w_r, w_weight, w_x1, w_x2, w_y1, w_y2, w_z1, w_z2, w_zm;
		public static double[] x, x0, y, y0, z, z0, Multi, Dv, Dy, K;
		public static double[,] A, c_Ec, c_Fb, c_Fc, c_Fs, c_Ft, c_β, CLTsection, Fs, P_d, p_Ec, ratio, T_d, t_px1, c_Eb2, c_Eb, c_Fb2, c_Fs2, c_G2, c_G;
		public static double[,] Grulamsection;
		public static float[,] roof_x, roof_y, roof_z;
		public static bool base_input, base_select, module_select, result_clear, ufo, y_beam;
		public static bool[] a_exist, b_exist, c_exist, corner_f, d_exist, f_exist, m_exist, o_exist, p_exist, p_selected, Parm_SignBool, parm_use;
		public static bool[] ShearJoint_used, TensJoint_used, top_f, w2_exist, w3_exist, w_exist;
		public static string AMP, culture, decimal_p, seps, title, ver, ver2, ver_no, WAVE_direction, WAVE_time;
		public static string AUTO_filename = "", CONT = "", PARM_filename = "", RESULT_filename = "", WAVE_name = "";
		public static string[] a_spec_name, c_species, f_species, parm_name, Parm_Sign, Parm_Sign2, parm_value, spec_name, spec_type, species;
		public static string[,] Grulamproperty, spec_v, CLTproperty;
		public static char sep;
		public static Image test01, test02, test03, test04, test1;
		public static Font fnt = new Font("ＭＳ ゴシック", Properties.Settings.Default.fnt1), fnt2 = new Font("ＭＳ ゴシック", Properties.Settings.Default.fnt2), fnt2b = new Font(fnt2, FontStyle.Bold);
		public static List<string> Parm_list = new List<string>();
		public static mw mwins;
		public static result result;
		MenuStrip menuStrip1 = new MenuStrip();
		TabControl tabControl1 = new TabControl();
		TabPage tabPage1 = new TabPage("解析モデル編集");
		PictureBox PictureBox1 = new PictureBox();
		public string mwText { get { return Text; } set { Text = value; } }
		public string tabPage1Text { get { return tabPage1.Text; } set { tabPage1.Text = value; } }
		public mw() {
			mwins = this;
			result = new result();
			alloc_model();
			Text = "wallstat1";
			ClientSize = new Size(1024, 768);
			ToolStripMenuItem file = new ToolStripMenuItem("ファイル");
			file.DropDownItems.Add("開く", null, (s, e) => open_file("model file(*.txt;*.trj2)|*.txt;*.trj2|All files(*.*)|*.*", false));
			file.DropDownItems.Add("CSVセット読込", null, (s, e) => open_file("frame1.csv|frame1.csv|csv file(*.csv)|*.csv", true));
			file.DropDownItems.Add("CEDXML読込", null, (s, e) => import_file());
			menuStrip1.Items.Add(file);
			foreach (var (text, open) in new (string, Func<Form>)[] { ("解析", () => new calc()), ("壁の検定", () => new standard()), ("重量", () => new weight2()),
				("設定", () => new Make_model()), ("計算書出力", () => new contents()), ("CEDXM出力", () => new CEDXM_out()) })
				menuStrip1.Items.Add(text, null, (s, e) => open().Show());
			menuStrip1.Items.Add("3D表示", null, (s, e) => { if (Movie.Movieins == null || Movie.Movieins.IsDisposed) new Movie(); Movie.Movieins.Show(); });
			menuStrip1.Items.Add(base_menu());
			PictureBox1.Dock = DockStyle.Fill;
			tabPage1.Controls.Add(PictureBox1);
			tabControl1.TabPages.Add(tabPage1);
			tabControl1.Dock = DockStyle.Fill;
			Controls.Add(tabControl1);
			Controls.Add(menuStrip1);
			MainMenuStrip = menuStrip1;
		}
		/// <summary>The picture of the main view as PNG in Base64, for the HTML report.</summary>
		public string PictureBox1ToBase64() {
			using (MemoryStream ms = new MemoryStream()) {
				PictureBox1.Image.Save(ms, ImageFormat.Png);
				return Convert.ToBase64String(ms.ToArray());
			}
		}
	}
}
