namespace wallstat1 {
	/// <summary>Report settings.</summary>
	public static class Output {
		public static int D_fontsize, M_fontsize, N_fontsize, Q_fontsize, Tens_fontsize, calcdoc_fontsize, route;
		public static double[] Tens_factor;
		public static double fontsize_Elevation, minimumdef;
		public static string trj_x1;
	}
}
