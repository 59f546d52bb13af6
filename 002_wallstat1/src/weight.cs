using System;
namespace wallstat1 {
	/// <summary>Weight inputs shared by standard and input.</summary>
	public static class weight {
		public static double W1, W2, W3;
		public static int cB7, cB8, cB9, cB10, cB11;
		public static bool chB6, detail;
		public static string det, sim, w25, tB34, tB35, tB36, tB37, tB38, tB39, tB47, tB48, tB49, tB50, tB51, tB52, tB53, tB54, tB57, tB58, tB59, tB60, tB61;
		public static void calc_weight2() { throw new NotImplementedException(); }
	}
}
