using System;
using System.Windows.Forms;

namespace wallstat1
{
	public partial class standard : Form
	{
		string message_all;
		string message_all2;
		string message_all3;
		string message_all4;
		bool open_add;
		bool reduction;
		double[] w_r0 = new double[5000];
		double[] w2_r0 = new double[5000];
		double[] w3_r0 = new double[5000];
		double[] b_r0 = new double[5000];
		/// <summary>The reduction for the eccentricity Re of the general diagnosis: 1 below 0.15, else 1 / (3.33 Re + 0.5) with Re taken at most as limit.</summary>
		private double calc_Fe(double Re, double limit)
		{
			return Re < 0.15 ? 1 : 1 / (3.33 * Math.Min(Re, limit) + 0.5);
		}
	}
}
