using System;
using System.Globalization;
using System.Windows.Forms;
namespace wallstat1 {
	static class Program {
		[STAThread]
		static void Main() {
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			mw.culture = CultureInfo.CurrentUICulture.Name;
			mw.sep = ',';
			mw.ver = Properties.Settings.Default.ver;
			mw.ver2 = Properties.Settings.Default.ver2;
			Application.Run(new mw());
		}
	}
}
