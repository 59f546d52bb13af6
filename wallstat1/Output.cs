namespace wallstat1
{
	/// <summary>
	/// Report settings. route is the design route (2 picks the CLT route-2 report and its joint increase factors
	/// Tens_factor[1..3] by joint kind: wall-foundation, wall-roof, wall-floor; else route 3); trj_x1 is the run the report
	/// reads (null for none: diagram then reads nothing and the model is drawn unloaded; "" is no path and throws there); the font sizes are the viewer's label sizes for each figure kind.
	/// </summary>
	public static class Output
	{
		public static int D_fontsize = 10;
		public static int M_fontsize = 10;
		public static int N_fontsize = 10;
		public static int Q_fontsize = 10;
		public static int Tens_fontsize = 10;
		public static int calcdoc_fontsize = 10;
		public static int route = 3;
		public static double[] Tens_factor = { 1, 1, 1, 1 };
		public static double fontsize_Elevation = 10;
		public static double minimumdef = 1;
		public static string trj_x1;
	}
}
