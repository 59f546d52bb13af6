using System;
namespace wallstat1 {
	public partial class mw {
		public static void dimeLine() { throw new NotImplementedException(); }
		public static void sectionupdate() { throw new NotImplementedException(); }
	}
}
