using System;
namespace wallstat1 {
	/// <summary>The input ground motion.</summary>
	public static class wave {
		public static double dt;
		public static int nin;
		public static string calc_SI(double acc, int n) { throw new NotImplementedException(); }
	}
}
