/*
 * Runs Form1's batch handlers by reflection, as clicks would, after setting its static job list,
 * then reads back the CSV and trj files the runs leave. Rows turns each CSV into numeric rows; the
 * normal run is checked against the dataout.csv in Dir, and the amplitude run against data_log.csv
 * and amplitude.csv there. Parallel runs are turned off for the assembly because both tests write
 * Form1's statics and the same files in Dir.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using wallstat_seq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace wallstat.Tests
{
	// the batch runner (003): its two jobs through Form1's own handlers, with the stand-in solver as calc_1.exe
	public class SeqRunnerTests
	{
		static readonly CultureInfo inv = CultureInfo.InvariantCulture;
		/// <summary>
		/// The folder of the assembly holding Form1; data_log.csv, amplitude.csv and dataout.csv
		/// are read from here.
		/// </summary>
		static string Dir => Path.GetDirectoryName(typeof(Form1).Assembly.Location);

		/// <summary>
		/// Passes the form as sender; a misspelt handler name makes GetMethod return null, so the
		/// call throws.
		/// </summary>
		static void Click(Form1 f, string handler) =>
			typeof(Form1).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { f, EventArgs.Empty });

		/// <summary>
		/// Drops a byte-order mark and empty fields, so "0.1,2.5," parses to [0.1, 2.5] and a
		/// trailing comma adds no column.
		/// </summary>
		static double[][] Rows(string csv, int skip = 1) =>
			File.ReadAllLines(csv).Skip(skip).Select(l => l.Trim('\uFEFF')).Select(l => l.Split(',').Where(s => s != "").Select(s => double.Parse(s, inv)).ToArray()).ToArray();

		[Fact]
		public void NormalRunCopiesBackWhatTheSolverComputed()
		{
			string tmp = Path.Combine(Path.GetTempPath(), "seq_normal");
			Directory.CreateDirectory(tmp);
			string csv = Path.Combine(tmp, "dataout_1.csv"), trj = Path.Combine(tmp, "out_1.trj");
			// Old outputs are deleted so the checks below see only what this run writes.
			File.Delete(csv); File.Delete(trj);
			// one line of the list, as Open reads it: the example's inputs, then where the results go
			Form1.list[1] = "example/default.ini,example/test.mod,example/parm.csv,example/load.csv,example/data.csv," + csv + "," + trj;
			Form1.n_max = 1;
			using (var f = new Form1()) Click(f, "Button2Click");

			double[][] rows = Rows(csv);
			Assert.Equal(101, rows.Length);                        // 10 s, a row every 0.1 s
			Assert.True(rows.Max(r => Math.Abs(r[1])) > 1e-3);      // storey 1 drifts in X under the X record
			Assert.Equal(0, rows.Max(r => Math.Abs(r[5])));          // nothing loads Y
			Assert.Equal(File.ReadAllText(Path.Combine(Dir, "dataout.csv")), File.ReadAllText(csv));
			Assert.Equal("wave,wave1", File.ReadAllLines(trj)[0]);
		}

		[Fact]
		public void IdaRaisesTheAmplitudeUntilTheLimitAndLogsEachRun()
		{
			// Deleted first so that the stops counted below come only from this run.
			File.Delete(Path.Combine(Dir, "amplitude.csv"));
			Form1.list[1] = "example/default.ini,example/test.mod,example/parm.csv,example/load.csv,example/data.csv,example/ida_dataout.csv,example/ida_out.trj";
			using (var f = new Form1())
			{
				// The private start, incre and limit boxes are reached through their fields.
				foreach (var (name, text) in new[] { ("start", "0.5"), ("incre", "0.5"), ("limit", "0.05") })
					((TextBox)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)).Text = text;
				Click(f, "Button4Click");
			}
			// Skip 0: this log has no header; each row holds the record index, the amplitude, then
			// the four responses checked against the limit.
			double[][] log = Rows(Path.Combine(Dir, "data_log.csv"), 0);
			string[] stops = File.ReadAllLines(Path.Combine(Dir, "amplitude.csv")).Select(l => l.Trim('\uFEFF')).ToArray();
			Assert.Equal(2, stops.Length);                          // one stop a record of wave.csv
			for (int w = 0; w < 2; w++)
			{
				double[][] runs = log.Where(r => r[0] == w).ToArray();
				// Expected amplitudes are 0.5, 1.0, 1.5 and so on, matched within 1e-9.
				Assert.Equal(runs.Select((r, i) => 0.5 + 0.5 * i), runs.Select(r => r[1]), new Close());
				Assert.All(runs.Take(runs.Length - 1), r => Assert.True(r.Skip(2).Take(4).Max() <= 0.05));
				Assert.True(runs.Last().Skip(2).Take(4).Max() > 0.05);
				Assert.Equal(runs.Last()[1], double.Parse(stops[w], inv), 6);
			}
		}

		/// <summary>
		/// GetHashCode returns 0 for every value, so hashing never separates two values that Equals
		/// treats as the same.
		/// </summary>
		class Close : System.Collections.Generic.IEqualityComparer<double>
		{
			public bool Equals(double a, double b) => Math.Abs(a - b) < 1e-9;
			public int GetHashCode(double a) => 0;
		}
	}
}
