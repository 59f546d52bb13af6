using System;
using System.Windows.Forms;

namespace wallstat1
{
	public partial class standard : Form
	{
		string message_all, message_all2, message_all3, message_all4;
		bool open_add, reduction;
		double[] w_r0 = new double[5000], w2_r0 = new double[5000], w3_r0 = new double[5000], b_r0 = new double[5000];
		/// <summary>The reduction for the eccentricity Re of the general diagnosis: 1 below 0.15, else 1 / (3.33 Re + 0.5) with Re taken at most as limit.</summary>
		private double calc_Fe(double Re, double limit) { return Re < 0.15 ? 1 : 1 / (3.33 * Math.Min(Re, limit) + 0.5); }
	}
}
