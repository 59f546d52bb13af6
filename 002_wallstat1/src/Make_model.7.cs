using System.Windows.Forms;

namespace wallstat1
{
	public partial class Make_model : Form
	{
		public static int F_Inc, fl_s1, fl_e1;
		public static bool[] F_exist;
		public static int[] F_ParmID, F_SParmID1, F_SParmID2, c_p1, c_p2, c_p3, c_p4, c_clt2;
		public static double[] F_b, F_h, F_x1, F_x2, F_y1, F_y2, F_z1, F_z2, c_b1, c_b2, c_b3, c_b4;
	}
}
