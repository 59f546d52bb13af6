using System;
namespace wallstat1 {
	public partial class contents {
		private void out_html_CLT(int route) { throw new NotImplementedException(); }
		private void out_html_ver6(int route) { throw new NotImplementedException(); }
		private static void bs(string[,] table, ref aa a) { throw new NotImplementedException(); }
		static private void BeamTableFun(string[,] table, ref aa w) { throw new NotImplementedException(); }
	}
}
