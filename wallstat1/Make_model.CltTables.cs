/*
 * Holds the CLT builders' tables as shared statics of Make_model, and CLT_alloc replaces most of
 * them with new zeroed arrays for a build, dropping what an earlier build stored. Each array gets
 * count + 1 entries, so indices 0 through the node or panel count are valid. The F_ tables, F_Inc,
 * fl_s1 and fl_e1 are not touched by CLT_alloc.
 */
using System.Windows.Forms;

namespace wallstat1
{
	public partial class Make_model : Form
	{
		public static int F_Inc;
		public static int fl_s1;
		public static int fl_e1;
		public static bool[] F_exist;
		public static int[] F_ParmID;
		public static int[] F_SParmID1;
		public static int[] F_SParmID2;
		public static int[] c_p1;
		public static int[] c_p2;
		public static int[] c_p3;
		public static int[] c_p4;
		public static int[] c_clt2;
		public static double[] F_b;
		public static double[] F_h;
		public static double[] F_x1;
		public static double[] F_x2;
		public static double[] F_y1;
		public static double[] F_y2;
		public static double[] F_z1;
		public static double[] F_z2;
		public static double[] c_b1;
		public static double[] c_b2;
		public static double[] c_b3;
		public static double[] c_b4;

		/// <summary>
		/// Sizes the CLT builders' tables afresh for a model build: ele_clt and ele_jointed by node, the rest by panel. The floor
		/// node ranges start again, so the first floor panel meshed marks fl_start_all.
		/// </summary>
		public static void CLT_alloc(int nodes, int panels)
		{
			// These two are sized by node count, so nodes = 10 gives indices 0..10.
			ele_clt = new int[nodes + 1];
			ele_jointed = new int[nodes + 1];
			// From here on each table is sized by panel count; panels = 4 gives five entries.
			ce_x = new double[panels + 1];
			ce_y = new double[panels + 1];
			ce_z = new double[panels + 1];
			c_b1 = new double[panels + 1];
			c_b2 = new double[panels + 1];
			c_b3 = new double[panels + 1];
			c_b4 = new double[panels + 1];
			Spr_x = new int[panels + 1];
			Spr_y = new int[panels + 1];
			fl_start = new int[panels + 1];
			fl_end = new int[panels + 1];
			c_j1 = new int[panels + 1];
			c_j2 = new int[panels + 1];
			c_j3 = new int[panels + 1];
			c_j4 = new int[panels + 1];
			c_j5 = new int[panels + 1];
			c_j6 = new int[panels + 1];
			c_j7 = new int[panels + 1];
			c_j8 = new int[panels + 1];
			c_clt = new int[panels + 1];
			c_clt2 = new int[panels + 1];
			c_p1 = new int[panels + 1];
			c_p2 = new int[panels + 1];
			c_p3 = new int[panels + 1];
			c_p4 = new int[panels + 1];
			fl_start_all = 0;
		}
	}
}
