using System;
namespace wallstat1
{
	/// <summary>Weight inputs shared by standard and input.</summary>
	public static class weight
	{
		public static double W1;
		public static double W2;
		public static double W3;
		public static int cB7;
		public static int cB8;
		public static int cB9;
		public static int cB10;
		public static int cB11;
		public static bool chB6;
		public static bool detail;
		public static string det;
		public static string sim;
		public static string w25;
		public static string tB34;
		public static string tB35;
		public static string tB36;
		public static string tB37;
		public static string tB38;
		public static string tB39;
		public static string tB47;
		public static string tB48;
		public static string tB49;
		public static string tB50;
		public static string tB51;
		public static string tB52;
		public static string tB53;
		public static string tB54;
		public static string tB57;
		public static string tB58;
		public static string tB59;
		public static string tB60;
		public static string tB61;
		/// <summary>
		/// The storey weights W1..W3 (kN) for the 2025 wall quantity, from the wall check form: the floor areas (m2) of storeys 1-3
		/// (tB36, tB35, tB34; the storeys are those up to the last with an area); loads per floor area (kN/m2) of the roof tB47, the
		/// walls tB48 and a floor with its seismic live load tB49; with chB6 the solar panels tB37 (kN/m2 of roof). The weight of a
		/// storey is what lies on its top: the floor of the storey above, or on the top storey the roof and panels over its area,
		/// and half the walls of the storeys below and above that level.
		/// </summary>
		public static void calc_weight2()
		{
			double[] A = { 0, double.Parse(tB36), double.Parse(tB35), double.Parse(tB34), 0 };
			double[] W = new double[4];
			double roof = double.Parse(tB47) + (chB6 ? double.Parse(tB37) : 0);
			double wall = double.Parse(tB48);
			double floor = double.Parse(tB49);
			int n = A[3] > 0 ? 3 : A[2] > 0 ? 2 : 1;
			for (int i = 1; i <= n; i++)
				W[i] = (i < n ? A[i + 1] * floor : A[i] * roof) + wall * (A[i] + A[i + 1]) / 2;
			W1 = W[1];
			W2 = W[2];
			W3 = W[3];
		}
	}
}
