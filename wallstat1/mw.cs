/*
 * Holds the main window and the program's shared model state. Its public statics are counts,
 * element arrays, per-storey results and settings that other classes read and write as mw.X, and
 * the partial wall_capacity fills the per-storey wall results among them. The constructor stores
 * the one instance in mwins, creates the result window, calls alloc_model, and then builds a menu.
 * Its items open the model file, the CSV set or a CEDXML import, or show new analysis, check,
 * weight, settings, report and export windows. The 3D view is kept as a single Movie window reused
 * across clicks. PictureBox1ToBase64 turns the main view into PNG text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
namespace wallstat1
{
	/// <summary>
	/// The main window. Its statics are the model state every other class reads as mw.X;
	/// the menu opens the program's windows.
	/// </summary>
	public partial class mw : Form
	{
		public static int a_Inc;
		public static int a_Inc0;
		public static int b_Inc;
		public static int b_Inc0;
		public static int base_direction;
		public static int bx_N;
		public static int bx_N0;
		public static int by_N;
		public static int by_N0;
		public static int bz_N;
		public static int bz_N0;
		public static int c_Inc;
		public static int c_Inc0;
		public static int csection_Inc;
		public static int d_Inc;
		public static int d_Inc0;
		/// <summary>
		/// wall_capacity reads x, y, z and mg at indices 1..EleInc to find each storey's centre of
		/// gravity, so those arrays need at least EleInc + 1 slots.
		/// </summary>
		public static int EleInc;
		public static int er_Inc;
		public static int f_Inc;
		public static int f_Inc0;
		/// <summary>
		/// wall_capacity loops over storeys 1..floor_number into result arrays of 100 slots, so the
		/// count must stay below 100, and w_floor must hold floor_number + 1 bounds.
		/// </summary>
		public static int floor_number;
		public static int fsection_Inc;
		public static int last_fl2_ParmID;
		public static int last_fl_ParmID;
		public static int layer_number;
		public static int m_Inc;
		public static int m_Inc0;
		/// <summary>
		/// Set by wall_capacity to the number of definition lines, or 0 when none were read; with
		/// 0, Multi_ID and Multi have only slot 0 and no element is counted.
		/// </summary>
		public static int Multi_N;
		public static int o_Inc;
		public static int o_Inc0;
		public static int p_Inc;
		public static int p_Inc0;
		public static int parm_N;
		public static int PBCAD;
		public static int px0;
		public static int py0;
		public static int r_max;
		public static int r_max0;
		public static int roof_N;
		public static int spec_N;
		public static int SprInc;
		public static int view_floor;
		public static int view_mode;
		public static int w2_Inc;
		public static int w2_Inc0;
		public static int w3_Inc;
		public static int w3_Inc0;
		public static int w_er_Inc;
		public static int w_ex_ParmID;
		public static int w_in_ParmID;
		/// <summary>
		/// wall_capacity copies walls, w2, w3 and braces from index 1 to these counts into one
		/// list, so each w_*, w2_*, w3_* and b_* array needs count + 1 slots, and index 0 is not
		/// read there.
		/// </summary>
		public static int w_Inc;
		public static int w_Inc0;
		public static int[] a_e1;
		public static int[] a_e2;
		public static int[] A_N;
		public static int[] a_ParmID;
		public static int[] axis;
		public static int[] b_ParmID;
		public static int[] br;
		public static int[] c_center;
		public static int[] c_e1;
		public static int[] c_e2;
		public static int[] c_e3;
		public static int[] c_e4;
		public static int[] c_Fcv;
		public static int[] c_ParmID;
		public static int[] c_place;
		public static int[] c_type;
		public static int[] c_w;
		public static int[] d_ParmID;
		public static int[] down_y1;
		public static int[] down_y2;
		public static int[] down_z1;
		public static int[] down_z2;
		public static int[] f;
		public static int[] f_e1;
		public static int[] f_e2;
		public static int[] f_ele;
		public static int[] f_Fcv;
		public static int[] f_Fs2;
		public static int[] f_ParmID;
		public static int[] f_SParmID1;
		public static int[] f_SParmID1b;
		public static int[] f_SParmID2;
		public static int[] f_SParmID2b;
		public static int[] f_w;
		public static int[] Fcv;
		public static int[] fric;
		public static int[] m_type;
		public static int[] MemberID;
		public static int[] mf_y1;
		public static int[] mf_y2;
		public static int[] mf_z1;
		public static int[] mf_z2;
		/// <summary>
		/// Slot k holds the Parm_list index of definition k's sign, or -1 if the sign is absent;
		/// the search for an element's ParmID starts at 1, so with duplicate signs the first
		/// definition wins.
		/// </summary>
		public static int[] Multi_ID;
		public static int[] p1;
		public static int[] p2;
		public static int[] p_ParmID;
		public static int[] parm_hN;
		public static int[] parm_id;
		public static int[] parm_type;
		public static int[] ParmID;
		public static int[] pf_y1;
		public static int[] pf_y2;
		public static int[] pf_z1;
		public static int[] pf_z2;
		public static int[] roof_number;
		public static int[] S_i;
		public static int[] S_j;
		public static int[] Side_ParmID;
		public static int[] Side_ParmIDb;
		public static int[] springCLT;
		public static int[] typ;
		public static int[] UnitID;
		public static int[] w2_diag;
		public static int[] w2_ParmID;
		public static int[] w2_w;
		public static int[] w3_ParmID;
		public static int[] w3_w;
		public static int[] w_diag;
		public static int[] w_ParmID;
		public static int[] w_w;
		public static int[,] P_ParmID;
		public static int[,] parm_hid;
		public static int[,] roof_EleID;
		public static int[,] S_ParmID;
		public static int[,] T_con;
		public static int[,] T_ParmID;
		public static double drift;
		public static double Fh;
		public static double module;
		public static double px;
		public static double py;
		public static double Read_Nmax;
		public static double short_L;
		public static double view_size;
		public static double x_max;
		public static double x_min;
		public static double y_max;
		public static double y_min;
		public static double mox;
		public static double moy;
		public static double pz;
		public static double[] a_x1;
		public static double[] a_x2;
		public static double[] a_y1;
		public static double[] a_y2;
		public static double[] a_z1;
		public static double[] a_z2;
		public static double[] atx0;
		public static double[] aty0;
		public static double[] atz0;
		public static double[] ax0;
		public static double[] ay0;
		public static double[] az0;
		public static double[] b;
		public static double[] b_r;
		public static double[] b_x1;
		public static double[] b_x2;
		public static double[] b_y1;
		public static double[] b_y2;
		public static double[] b_z1;
		public static double[] b_z2;
		public static double[] bx;
		public static double[] by;
		public static double[] bz;
		public static double[] c_b;
		public static double[] c_b2;
		public static double[] c_bk5;
		public static double[] c_fR;
		public static double[] c_fv_lam_0;
		public static double[] c_fv_lam_90;
		public static double[] c_fv_tor;
		public static double[] c_m;
		public static double[] c_nca;
		public static double[] c_R;
		public static double[] c_tgross;
		public static double[] c_tnet;
		public static double[] c_x1;
		public static double[] c_x2;
		public static double[] c_y1;
		public static double[] c_y2;
		public static double[] c_z1;
		public static double[] c_z2;
		public static double[] D0;
		public static double[] d_x1;
		public static double[] d_x2;
		public static double[] d_y1;
		public static double[] d_y2;
		public static double[] d_z1;
		public static double[] d_z2;
		public static double[] dtx;
		public static double[] dty;
		public static double[] dtz;
		public static double[] Du;
		public static double[] dx;
		public static double[] dy;
		public static double[] dz;
		public static double[] en;
		public static double[] enMax;
		public static double[] enMin;
		public static double[] er_x;
		public static double[] er_y;
		public static double[] er_z;
		public static double[] f_b;
		public static double[] f_Fb;
		public static double[] f_Fc;
		public static double[] f_Fs;
		public static double[] f_h;
		public static double[] f_r1;
		public static double[] f_r2;
		public static double[] f_x1;
		public static double[] f_x2;
		public static double[] f_y1;
		public static double[] f_y2;
		public static double[] f_z1;
		public static double[] f_z2;
		public static double[] fn;
		public static double[] fx;
		public static double[] fy;
		public static double[] fz;
		public static double[] GL_ax;
		public static double[] GL_ay;
		public static double[] GL_x;
		public static double[] GL_y;
		public static double[] GL_z;
		/// <summary>
		/// For example, two nodes of a storey weighing 1 and 3 at x = 0 and x = 4 give Gx = (0 +
		/// 12) / 4 = 3.
		/// </summary>
		public static double[] Gx;
		public static double[] Gy;
		public static double[] h;
		public static double[] lx0;
		public static double[] ly0;
		public static double[] lz0;
		public static double[] m_g;
		public static double[] m_x1;
		public static double[] m_x2;
		public static double[] m_y1;
		public static double[] m_y2;
		public static double[] m_z1;
		public static double[] m_z2;
		/// <summary>
		/// If every node in a storey has zero weight, the centre falls back to the plain mean; a
		/// storey with no nodes gives 0 / 0, which is NaN.
		/// </summary>
		public static double[] mg;
		public static double[] Mpy1_max;
		public static double[] Mpy1_min;
		public static double[] Mpy2_max;
		public static double[] Mpy2_min;
		public static double[] Mpz1_max;
		public static double[] Mpz1_min;
		public static double[] Mpz2_max;
		public static double[] Mpz2_min;
		public static double[] mr;
		public static double[] mx;
		public static double[] mx0;
		public static double[] mx1;
		public static double[] mx2;
		public static double[] my;
		public static double[] my0;
		public static double[] my1;
		public static double[] my2;
		public static double[] myu;
		public static double[] mz;
		public static double[] mz0;
		public static double[] mz1;
		public static double[] mz2;
		public static double[] nx0;
		public static double[] ny0;
		public static double[] nz0;
		public static double[] o_x1;
		public static double[] o_x2;
		public static double[] o_y1;
		public static double[] o_y2;
		public static double[] o_z1;
		public static double[] o_z2;
		/// <summary>
		/// Reset to 0 for each storey on every wall_capacity call. For example, in mode 2 an X wall
		/// 3 m long and 2.0 m high, at 5.88 kN/m with no reduction, adds 17.64 kN to both SLx and
		/// OpLx.
		/// </summary>
		public static double[] OpLx;
		public static double[] OpLy;
		public static double[] p_Fcv;
		public static double[] p_r;
		public static double[] p_x1;
		public static double[] p_x2;
		public static double[] p_y1;
		public static double[] p_y2;
		public static double[] p_z1;
		public static double[] p_z2;
		public static double[] px1;
		public static double[] px2;
		public static double[] py1;
		public static double[] py2;
		public static double[] pz1;
		public static double[] pz2;
		public static double[] Qu;
		public static double[] Qy;
		/// <summary>
		/// Worked case: X quantities of 10 at y = 0 and y = 4, Y quantities of 10 at x = 0 and x =
		/// 4, and Gy = 1. This gives ly = 2 and a torsional sum of 160, so Rex = 1 / sqrt(160 / 20)
		/// ≈ 0.354. A direction with nothing counted gives NaN.
		/// </summary>
		public static double[] Rex;
		public static double[] Rey;
		public static double[] ry1;
		public static double[] ry2;
		public static double[] rz1;
		public static double[] rz2;
		public static double[] S_t;
		public static double[] SA;
		/// <summary>
		/// The units depend on the mode of the last wall_capacity call and the mode is not stored,
		/// so readers must know it. For example, mode 1 with a 2 m wall, multiplier 2.5 and factor
		/// 0.8 gives 2 × 2.5 × 0.8 = 4.0 m. All ten result arrays, A included, are allocated
		/// together on the first call, when SLx is null.
		/// </summary>
		public static double[] SLx;
		public static double[] SLy;
		public static double[] tx;
		public static double[] tx1;
		public static double[] tx2;
		public static double[] ty;
		public static double[] ty1;
		public static double[] ty2;
		public static double[] tz;
		public static double[] tz1;
		public static double[] tz2;
		public static double[] u1;
		public static double[] u2;
		public static double[] un;
		public static double[] unMax;
		public static double[] unMin;
		public static double[] us;
		public static double[] v1;
		public static double[] v2;
		public static double[] vtx;
		public static double[] vty;
		public static double[] vtz;
		public static double[] vx;
		public static double[] vy;
		public static double[] vz;
		public static double[] w1;
		public static double[] w2;
		public static double[] w2_r;
		public static double[] w2_x1;
		public static double[] w2_x2;
		public static double[] w2_y1;
		public static double[] w2_y2;
		public static double[] w2_z1;
		public static double[] w2_z2;
		public static double[] w2_zm;
		public static double[] w3_r;
		public static double[] w3_x1;
		public static double[] w3_x2;
		public static double[] w3_y1;
		public static double[] w3_y2;
		public static double[] w3_z1;
		public static double[] w3_z2;
		public static double[] w_er_x1;
		public static double[] w_er_x2;
		public static double[] w_er_y1;
		public static double[] w_er_y2;
		public static double[] w_er_z1;
		public static double[] w_er_z2;
		/// <summary>
		/// Storey j takes elements whose mid-height z lies in [w_floor[j-1], w_floor[j]). With
		/// bounds {0, 2.9, 5.8}, a mid-height of exactly 2.9 belongs to storey 2.
		/// </summary>
		public static double[] w_floor;
		/// <summary>
		/// wall_capacity treats a factor below 0.00001 as 1, so the default 0 means no reduction;
		/// the same holds for w2_r, w3_r and b_r.
		/// </summary>
		public static double[] w_r;
		public static double[] w_weight;
		public static double[] w_x1;
		public static double[] w_x2;
		public static double[] w_y1;
		public static double[] w_y2;
		public static double[] w_z1;
		public static double[] w_z2;
		public static double[] w_zm;
		public static double[] x;
		public static double[] x0;
		public static double[] y;
		public static double[] y0;
		public static double[] z;
		public static double[] z0;
		/// <summary>
		/// Parsed with double.Parse, which uses the current culture's decimal mark. A definition
		/// line with fewer than two fields, or text that is not a number, throws an exception.
		/// </summary>
		public static double[] Multi;
		public static double[] Dv;
		public static double[] Dy;
		public static double[] K;
		public static double[,] A;
		public static double[,] c_Ec;
		public static double[,] c_Fb;
		public static double[,] c_Fc;
		public static double[,] c_Fs;
		public static double[,] c_Ft;
		public static double[,] c_β;
		public static double[,] CLTsection;
		public static double[,] Fs;
		public static double[,] P_d;
		public static double[,] p_Ec;
		public static double[,] ratio;
		public static double[,] T_d;
		public static double[,] t_px1;
		public static double[,] c_Eb2;
		public static double[,] c_Eb;
		public static double[,] c_Fb2;
		public static double[,] c_Fs2;
		public static double[,] c_G2;
		public static double[,] c_G;
		public static double[,] Grulamsection;
		public static float[,] roof_x;
		public static float[,] roof_y;
		public static float[,] roof_z;
		public static bool base_input;
		public static bool base_select;
		public static bool module_select;
		public static bool result_clear;
		public static bool ufo;
		public static bool y_beam;
		public static bool[] a_exist;
		public static bool[] b_exist;
		public static bool[] c_exist;
		public static bool[] corner_f;
		public static bool[] d_exist;
		public static bool[] f_exist;
		public static bool[] m_exist;
		public static bool[] o_exist;
		public static bool[] p_exist;
		public static bool[] p_selected;
		public static bool[] Parm_SignBool;
		public static bool[] parm_use;
		public static bool[] ShearJoint_used;
		public static bool[] TensJoint_used;
		public static bool[] top_f;
		public static bool[] w2_exist;
		public static bool[] w3_exist;
		public static bool[] w_exist;
		public static string AMP;
		public static string culture;
		public static string decimal_p;
		public static string seps;
		public static string title;
		public static string ver;
		public static string ver2;
		public static string ver_no;
		public static string WAVE_direction;
		public static string WAVE_time;
		public static string AUTO_filename = "";
		public static string CONT = "";
		public static string PARM_filename = "";
		public static string RESULT_filename = "";
		public static string WAVE_name = "";
		public static string[] a_spec_name;
		public static string[] c_species;
		public static string[] f_species;
		public static string[] parm_name;
		public static string[] Parm_Sign;
		public static string[] Parm_Sign2;
		public static string[] parm_value;
		public static string[] spec_name;
		public static string[] spec_type;
		public static string[] species;
		public static string[,] Grulamproperty;
		public static string[,] spec_v;
		public static string[,] CLTproperty;
		/// <summary>
		/// read_etc splits each definition line on this character, so it must be set before
		/// read_etc runs. Its default '\0' leaves a line as one field, and then wall_capacity
		/// cannot read the multiplier.
		/// </summary>
		public static char sep;
		public static Image test01;
		public static Image test02;
		public static Image test03;
		public static Image test04;
		public static Image test1;
		/// <summary>
		/// Built when the type is first used, from the font sizes in the application settings.
		/// </summary>
		public static Font fnt = new Font("ＭＳ ゴシック", Properties.Settings.Default.fnt1);
		public static Font fnt2 = new Font("ＭＳ ゴシック", Properties.Settings.Default.fnt2);
		/// <summary>
		/// Static initializers run in the order written, so fnt2 already exists when its bold copy
		/// is made.
		/// </summary>
		public static Font fnt2b = new Font(fnt2, FontStyle.Bold);
		/// <summary>
		/// Starts empty, so wall_capacity's IndexOf lookups return -1 until signs are added, and an
		/// element counts only when its ParmID is above 0 and matches.
		/// </summary>
		public static List<string> Parm_list = new List<string>();
		public static mw mwins;
		public static result result;
		MenuStrip menuStrip1 = new MenuStrip();
		TabControl tabControl1 = new TabControl();
		TabPage tabPage1 = new TabPage("解析モデル編集");
		PictureBox PictureBox1 = new PictureBox();
		/// <summary>
		/// The controls are private, so other classes change the window title and the first tab's
		/// label through mw.mwins and these properties.
		/// </summary>
		public string mwText
		{
			get
			{
				return Text;
			}
			set
			{
				Text = value;
			}
		}
		public string tabPage1Text
		{
			get
			{
				return tabPage1.Text;
			}
			set
			{
				tabPage1.Text = value;
			}
		}
		/// <summary>
		/// mwins is set before result and alloc_model run, so anything they do can already reach
		/// this window through mw.mwins.
		/// </summary>
		public mw()
		{
			mwins = this;
			// The result constructor calls mw.culture.ToLower(), so culture must be non-null
			// before this window is built. The result window hides instead of closing, which keeps
			// this single instance usable.
			result = new result();
			alloc_model();
			Text = "wallstat1";
			ClientSize = new Size(1024, 768);
			ToolStripMenuItem file = new ToolStripMenuItem("ファイル");
			file.DropDownItems.Add("開く", null, new System.EventHandler(this.open_Click));
			file.DropDownItems.Add("CSVセット読込", null, new System.EventHandler(this.csv_Click));
			file.DropDownItems.Add("CEDXML読込", null, new System.EventHandler(this.cedxml_Click));
			menuStrip1.Items.Add(file);
			menuStrip1.Items.Add("解析", null, new System.EventHandler(this.calc_Click));
			menuStrip1.Items.Add("壁の検定", null, new System.EventHandler(this.standard_Click));
			menuStrip1.Items.Add("重量", null, new System.EventHandler(this.weight2_Click));
			menuStrip1.Items.Add("設定", null, new System.EventHandler(this.Make_model_Click));
			menuStrip1.Items.Add("計算書出力", null, new System.EventHandler(this.contents_Click));
			menuStrip1.Items.Add("CEDXM出力", null, new System.EventHandler(this.CEDXM_out_Click));
			menuStrip1.Items.Add("3D表示", null, new System.EventHandler(this.Movie_Click));
			// base_menu's item is added after all the others, so it is the last item on the menu
			// bar.
			menuStrip1.Items.Add(base_menu());
			PictureBox1.Dock = DockStyle.Fill;
			tabPage1.Controls.Add(PictureBox1);
			tabControl1.TabPages.Add(tabPage1);
			tabControl1.Dock = DockStyle.Fill;
			// WinForms docks the control added last first, so adding the menu after the Fill tab
			// control keeps the picture from sliding under the menu.
			Controls.Add(tabControl1);
			Controls.Add(menuStrip1);
			MainMenuStrip = menuStrip1;
		}
		private void open_Click(object sender, EventArgs e)
		{
			// Filter text pairs a description with its patterns, separated by |; the second
			// argument differs between this call and the CSV set call.
			open_file("model file(*.txt;*.trj2)|*.txt;*.trj2|All files(*.*)|*.*", false);
		}
		private void csv_Click(object sender, EventArgs e)
		{
			// The first filter choice shows only files named frame1.csv, and the second widens
			// this to any CSV file.
			open_file("frame1.csv|frame1.csv|csv file(*.csv)|*.csv", true);
		}
		private void cedxml_Click(object sender, EventArgs e)
		{
			import_file();
		}
		private void calc_Click(object sender, EventArgs e)
		{
			// Each click builds a new window, so several analysis windows, and likewise the other
			// windows below, can be open at once.
			new calc().Show();
		}
		private void standard_Click(object sender, EventArgs e)
		{
			new standard().Show();
		}
		private void weight2_Click(object sender, EventArgs e)
		{
			new weight2().Show();
		}
		private void Make_model_Click(object sender, EventArgs e)
		{
			new Make_model().Show();
		}
		private void contents_Click(object sender, EventArgs e)
		{
			new contents().Show();
		}
		private void CEDXM_out_Click(object sender, EventArgs e)
		{
			new CEDXM_out().Show();
		}
		private void Movie_Click(object sender, EventArgs e)
		{
			// A closed Movie window is disposed, so a new one is made only when none exists or the
			// old one is gone. Show is then called through the static Movie.Movieins, not through
			// the new object.
			if (Movie.Movieins == null || Movie.Movieins.IsDisposed)
				new Movie();
			Movie.Movieins.Show();
		}
		/// <summary>The picture of the main view as PNG in Base64, for the HTML report.</summary>
		public string PictureBox1ToBase64()
		{
			// The stream is disposed when the block ends, but ToArray has already copied its bytes
			// into the returned string.
			using (MemoryStream ms = new MemoryStream())
			{
				// PictureBox1.Image must be set first; the main view is saved as PNG at its
				// current size.
				PictureBox1.Image.Save(ms, ImageFormat.Png);
				return Convert.ToBase64String(ms.ToArray());
			}
		}
	}
}
