using System;
namespace wallstat1 {
	public partial class mw {
		public static void read_etc(string path) { throw new NotImplementedException(); }
		public static void wall_capacity(int n) { throw new NotImplementedException(); }
	}
}
