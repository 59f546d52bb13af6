using System;
using System.Windows.Forms;
namespace wallstat1 {
	/// <summary>The spring parameter window.</summary>
	public partial class Parm : Form {
		public static Parm Parmins;
		public int combo1index, idcount, idindex;
		public string explaintext, idtext;
		public Parm() {
			Parmins = this;
		}
		public void comboBox1_Updata() { throw new NotImplementedException(); }
		public void id_Update() { throw new NotImplementedException(); }
		public void SavePlotImage(string path) { throw new NotImplementedException(); }
	}
}
