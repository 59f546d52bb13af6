using System;
using System.Diagnostics;
using System.Windows.Forms;
namespace wallstat1
{
	public partial class calc : Form
	{
		public static calc calcins;
		public static string ARG = "";
		public static string str1, str2, str3, str4;
		public static int mode1, mode2, mode3, mode4, verify1, verify2, verify3, verify4, load_N, di, t, soil1, Qu_min, ult_Qu_min;
		public static bool axial, cB6, verify_finish;
		public static bool[] v_finish = new bool[100];
		public static double dt, Z, p, q, g1, Rt, C0, Ds, Fe, Fs, Qu_angle, safe_angle, damage_angle;
		public static double[] dx1 = new double[100], dx2 = new double[100], dy1 = new double[100], dy2 = new double[100];
		public static int[] y1 = new int[100], y2 = new int[100];
		public static string[] load_name = new string[100], load_x = new string[100], load_y = new string[100], load_z = new string[100];
		public static int[] load_type_x = new int[100], load_type_y = new int[100], load_type_z = new int[100];
		public static double[] phase_x = new double[100], phase_y = new double[100], phase_z = new double[100];
		Process proc, proc1, proc2, proc3, proc4;
		wave_select select_wave = new wave_select();
		void setPB1() { throw new NotImplementedException(); }
		void setPB4() { throw new NotImplementedException(); }
		void verify_grade() { throw new NotImplementedException(); }
		void judge_grade() { throw new NotImplementedException(); }
		void grade_output(string kind) { throw new NotImplementedException(); }
		void file_combine(string path) { throw new NotImplementedException(); }
	}
}
