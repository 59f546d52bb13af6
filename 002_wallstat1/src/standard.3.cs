using System;
using System.Windows.Forms;

namespace wallstat1
{
	public partial class standard : Form
	{
		string message_all, message_all2, message_all3, message_all4;
		bool open_add, reduction;
		double[] w_r0, w2_r0, w3_r0, b_r0;
		private double calc_Fe(double Re, double limit) { throw new NotImplementedException(); }
	}
}
