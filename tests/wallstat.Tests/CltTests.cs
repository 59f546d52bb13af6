using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using wallstat1;
using Xunit;

namespace wallstat.Tests
{
	// CLT panels ([CLT] records): with the CLT edition opening the model builds them through the Make_model builders
	public class CltTests
	{
		static string Clt => Path.Combine(MainWindowTests.Dir, "example", "clt.txt");

		static int Count(int t) => mw.typ.Skip(1).Take(mw.SprInc).Count(v => v == t);

		[Fact]
		public void TheCltExampleBuildsThePanelsJointsAndSprings()
		{
			using (mw m = MainWindowTests.Start())
			{
				mw.ver = "CLT";
				try { mw.open_model(Clt, false); } finally { mw.ver = "N"; }
			}
			int n = mw.c_Inc;
			var walls = Enumerable.Range(1, n).Where(j => mw.c_z2[j] - mw.c_z1[j] > 0.1).ToArray();
			var floors = Enumerable.Range(1, n).Except(walls).ToArray();
			Assert.Equal(new[] { 5, 1 }, new[] { walls.Length, floors.Length });
			// each panel's width count: its width (the middle of its three sides, at most 10 m) over 0.12 m
			foreach (int j in Enumerable.Range(1, n))
				Assert.Equal(Math.Ceiling(Math.Min(10, new[] { mw.c_x2[j] - mw.c_x1[j], mw.c_y2[j] - mw.c_y1[j], mw.c_z2[j] - mw.c_z1[j] }.Select(Math.Abs).OrderBy(v => v).ElementAt(1)) / 0.12), mw.c_m[j]);
			// a floor's grid: its own edges and every wall edge strictly inside it
			Func<int, double[], double[], double, double, double[]> lines = (f, a, b, lo, hi) =>
				walls.SelectMany(w => new[] { a[w], b[w] }).Where(v => v > lo + 1e-3 && v < hi - 1e-3).Concat(new[] { lo, hi }).Distinct().ToArray();
			int f1 = floors[0];
			double[] gx = lines(f1, mw.c_x1, mw.c_x2, mw.c_x1[f1], mw.c_x2[f1]), gy = lines(f1, mw.c_y1, mw.c_y2, mw.c_y1[f1], mw.c_y2[f1]);
			int m1 = gx.Length, m2 = gy.Length;
			// collinear walls meeting end to start are joined in shear at their bottom and top
			int pairs = walls.Sum(j => walls.Count(i => i > j && mw.c_x2[j] == mw.c_x1[i] && mw.c_y2[j] == mw.c_y1[i]
				&& (mw.c_y1[j] == mw.c_y2[j]) == (mw.c_y1[i] == mw.c_y2[i])));
			// each wall's top plate (both ends and the middle) is pinned where it meets a floor grid point
			int pins = walls.Sum(w => new[] { 0, 0.5, 1 }.Count(t => gx.Contains(mw.c_x1[w] + t * (mw.c_x2[w] - mw.c_x1[w]))
				&& gy.Contains(mw.c_y1[w] + t * (mw.c_y2[w] - mw.c_y1[w]))));
			Assert.Equal(1, pairs);
			Assert.Equal(11, pins);

			// a wall on the ground: 2 support nodes and 6 plate nodes; 4 rigid plate springs, the panel spring, and at each lower
			// corner a tension, a shear and a bearing spring
			Assert.Equal(walls.Length * 8 + m1 * m2, mw.EleInc);
			Assert.Equal(4 * walls.Length, Count(115));
			Assert.Equal(walls.Length, Count(5));
			Assert.Equal(2 * walls.Length, Count(2001));
			Assert.Equal(2 * walls.Length + 2 * pairs, Count(2101));
			Assert.Equal(2 * walls.Length, Count(2200));
			Assert.Equal(m2 * (m1 - 1) + (m2 - 1) * m1, Count(1001));
			Assert.Equal(2 * (m1 - 1) * (m2 - 1), Count(8001));
			Assert.Equal(pins, Count(3));
			Assert.Equal(walls.Length * 11 + 2 * pairs + Count(1001) + Count(8001) + pins, mw.SprInc);

			// the panel spring stands from the bottom to the top middle of its wall; in test.mod it carries P1/d1 (30 kN / 0.01 m)
			// along the wall's plan
			string[] mod = File.ReadAllLines(Path.Combine(MainWindowTests.Dir, "test.mod"));
			int s0 = Array.IndexOf(mod, "[spring]");
			foreach (int w in walls)
			{
				int s = Make_model.c_clt[w];
				Assert.Equal(new[] { mw.c_z1[w], mw.c_z2[w] }, new[] { mw.z[mw.S_i[s]], mw.z[mw.S_j[s]] });
				Assert.Equal((mw.c_x1[w] + mw.c_x2[w]) / 2, mw.x[mw.S_i[s]], 6);
				string[] v = mod.Skip(s0 + 1).Single(l => l.StartsWith(s + ",")).Split(',');
				bool alongX = mw.c_y1[w] == mw.c_y2[w];
				Assert.Equal(alongX ? new[] { "3000", "0" } : new[] { "0", "3000" }, v.Skip(3).ToArray());
			}
		}

		// a CLT run ends in file_combine's .trj2: the title line, the model, the run; it reopens as the same model and run
		[Fact]
		public void ACltRunWritesTheTrj2ThatReopensAsTheSameModel()
		{
			string rows = Path.Combine(Path.GetTempPath(), "wallstat_clt_rows.csv");
			File.Delete(rows);
			using (mw m = MainWindowTests.Start())
			{
				mw.ver = "CLT";
				try
				{
					mw.open_model(Clt, false);
					foreach (string f in Directory.GetFiles(MainWindowTests.Dir, "clt_*")) File.Delete(f);
					mw.AUTO_filename = Clt; mw.WAVE_name = mw.culture.ToLower().Contains("ja") ? "極稀地震" : "MCE in JPN"; mw.AMP = ""; mw.WAVE_time = ""; mw.WAVE_direction = "X";
					mw.RESULT_filename = rows; mw.result_clear = false;
					using (calc c = new calc())
					{
						c.Show();
						Stopwatch w = Stopwatch.StartNew();
						while (!File.Exists(rows) && w.Elapsed.TotalSeconds < 120) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
					}
					string trj2 = Directory.GetFiles(MainWindowTests.Dir, "clt_*.trj2").Single();
					int[] built = { mw.c_Inc, mw.EleInc, mw.SprInc };
					Movie.Read_trj(trj2.TrimEnd('2'));
					int steps = Movie.imax;
					Assert.True(steps > 0);
					Assert.Equal("[編集ファイル],clt", File.ReadLines(trj2).First());
					mw.title = ""; mw.c_Inc = 0;    // no model open: the title comes from the .trj2
					mw.open_model(trj2, false);
					Assert.Equal("clt", mw.title);
					Assert.Equal(built, new[] { mw.c_Inc, mw.EleInc, mw.SprInc });
					Movie.Read_trj(trj2);
					Assert.Equal(steps, Movie.imax);
				}
				finally { mw.ver = "N"; mw.AUTO_filename = ""; }
			}
		}

		[Fact]
		public void WithoutTheCltEditionThePanelsStayRecordsOnly()
		{
			using (mw m = MainWindowTests.Start()) mw.open_model(Clt, false);
			Assert.Equal(6, mw.c_Inc);
			Assert.Equal(0, mw.SprInc);
		}
	}
}
