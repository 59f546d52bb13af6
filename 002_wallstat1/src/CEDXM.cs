namespace wallstat1 {
	/// <summary>Options of the CEDXM import.</summary>
	public static class CEDXM {
		public static bool mod15, mod3, mod4, mod5;
		public static double val3, val4, x_minf, y_minf, z_min;
	}
}
