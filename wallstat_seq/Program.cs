/*
 * Starts the Windows Forms app with visual styles and runs Form1 as the main window.
 */
using System;
using System.Windows.Forms;

namespace wallstat_seq{
	internal static class Program
	{
		/// <summary>
		/// アプリケーションのメイン エントリ ポイントです。
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			// This must run before any window is created, or it throws.
			Application.SetCompatibleTextRenderingDefault(false);
			// Blocks until Form1 closes.
			Application.Run(new Form1());
		}
	}
}
