using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using wallstat1;
using Xunit;

namespace wallstat.Tests
{
	// an analysis: the calc window runs the solver, and the run is read back into the summary, the curves and the viewer
	public class AnalysisTests
	{
		static string Dir => MainWindowTests.Dir;

		// the batch run the command line sets up (Program.cs): the calc window opens on the wave named and starts at once
		[Fact]
		public void TheExampleRunsToTheSummaryAndTheCurvesTheSolverComputed()
		{
			string rows = Path.Combine(Path.GetTempPath(), "wallstat_rows.csv");
			File.Delete(rows);
			using (mw m = MainWindowTests.Start())
			{
				mw.open_model(MainWindowTests.Example, false);
				foreach (string f in Directory.GetFiles(Dir, "example_*")) File.Delete(f);
				bool ja = mw.culture.ToLower().Contains("ja");
				mw.AUTO_filename = MainWindowTests.Example; mw.WAVE_name = ja ? "極稀地震" : "MCE in JPN"; mw.AMP = ""; mw.WAVE_time = ""; mw.WAVE_direction = "X";
				mw.RESULT_filename = rows; mw.result_clear = false;
				calc c = new calc();
				try
				{
					c.Show();   // calc_Load → input_wave → the trial run, then the full run; the end writes the row and exits
					Stopwatch w = Stopwatch.StartNew();
					while (!File.Exists(rows) && w.Elapsed.TotalSeconds < 300) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
					Assert.True(File.Exists(rows), "the run did not end");
				}
				finally { mw.AUTO_filename = ""; }

				string stem = Path.Combine(Dir, "example_" + (ja ? "極稀地震_第2種地盤_X方向" : "MCE_Type2_X"));
				string stress = Directory.GetFiles(Dir, "example_*" + (ja ? "_応力.csv" : "_stress.csv")).Single();
				Assert.True(File.Exists(stem + ".trj") && File.Exists(Path.Combine(Dir, Path.GetFileName(stem) + "_MN.csv")), stem);

				// the summary: the largest drift of the run, in X, read from the stress csv
				double[][] data = File.ReadAllLines(stress).Skip(1).Select(l => l.Split(',').Take(48).Select(double.Parse).ToArray()).ToArray();
				double max = new[] { 40, 44 }.Max(col => data.Max(r => Math.Abs(r[col])));
				Assert.Equal(max, Movie.maxx[0], 9);
				Assert.Equal(1, Movie.maxx_d[0]);
				Assert.StartsWith("example,", File.ReadAllText(rows));
				Assert.Contains((max * 1000).ToString("F1"), File.ReadAllText(rows));

				// the curves: the trj read back, drawn storey by storey (drift mm, shear kN), and the same steps as the stress csv
				Assert.Equal(2, Movie.floor_number_r);
				Assert.Equal(data.Length, Movie.imax);
				Chart chart1 = (Chart)typeof(calc).GetField("chart1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(c);
				Series s1 = chart1.Series[ja ? "1層X" : "1story X"];
				Assert.Equal(Movie.imax, s1.Points.Count);
				for (int k = 1; k <= Movie.imax; k += 97)
				{
					Assert.Equal(data[k - 1][40] * 1000, s1.Points[k - 1].XValue, 3);
					Assert.Equal(data[k - 1][42], s1.Points[k - 1].YValues[0], 2);
				}
				// the result window and the viewer show the same run
				mw.result.Show();
				Assert.Contains(Movie.Calc_max(stress, 0).Split('\r')[0], mw.result.calc_resultText);
				using (Movie v = new Movie())
				{
					Assert.Equal(Movie.imax, v.hScrollBar1Maximum);
					// a model opened after the run (more output steps than a model's graph arrays hold) is drawn without it
					v.Show();
					mw.open_model(MainWindowTests.Example, false);
					Movie.CaptureBufferAsBitmap(0, 0, 1, 1);
				}
				mw.result.Hide();
			}
		}
	}
}
