using System;
using System.Globalization;
using System.Windows.Forms;
namespace wallstat1
{
	static class Program
	{
		/// <summary>
		/// Starts the main window. With -auto the run is a batch: the model is opened, the calc window starts the analysis of the
		/// wave named (calc_Load), and when it ends the result row is written and the program exits (calc.RunProgressAndGradeReport.cs).
		/// wallstat1.exe -auto model.txt -wave name [-time s] [-dir X|Y] [-amp a] [-result rows.csv] [-append]
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			mw.culture = CultureInfo.CurrentUICulture.Name;
			mw.sep = ',';
			mw.ver = Properties.Settings.Default.ver;
			mw.ver2 = Properties.Settings.Default.ver2;
			Make_model.read_settings();
			mw.AMP = "";
			mw.WAVE_time = "";
			mw.WAVE_direction = "";
			for (int i = 0; i < args.Length; i++)
			{
				string v = i + 1 < args.Length ? args[i + 1] : "";
				switch (args[i])
				{
					case "-auto":
						mw.AUTO_filename = v;
						i++;
						break;
					case "-wave":
						mw.WAVE_name = v;
						i++;
						break;
					case "-time":
						mw.WAVE_time = v;
						i++;
						break;
					case "-dir":
						mw.WAVE_direction = v;
						i++;
						break;
					case "-amp":
						mw.AMP = v;
						i++;
						break;
					case "-result":
						mw.RESULT_filename = v;
						i++;
						break;
					case "-append":
						mw.result_clear = true;
						break;
				}
			}
			mw m = new mw();
			if (mw.AUTO_filename != "")
				m.Shown += new System.EventHandler(auto_Shown);
			Application.Run(m);
		}

		// the batch run: the model, then the calc window that runs it
		static void auto_Shown(object sender, EventArgs e)
		{
			mw.open_model(mw.AUTO_filename, false);
			new calc().Show();
		}
	}
}
