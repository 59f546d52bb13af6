using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using wallstat1;
using Xunit;

namespace wallstat.Tests
{
	// the main program: the start, and opening a model through the main window's own code
	public class MainWindowTests
	{
		internal static string Dir => Application.StartupPath;
		internal static string Example => Path.Combine(Dir, "example", "example.txt");

		// what Program.Main sets before it runs the main window (the edition settings at their defaults)
		internal static mw Start()
		{
			Environment.CurrentDirectory = Dir;
			mw.culture = System.Globalization.CultureInfo.CurrentUICulture.Name;
			mw.sep = ',';
			mw.ver = "N";
			mw.ver2 = "";
			// as in a new process: no grade check under way (an earlier test's check leaves it at 13), no viewer, no run read
			// (a batch run's Application.Exit leaves the viewer without its window)
			calc.verify = 0;
			if (Movie.Movieins != null) Movie.Movieins.Dispose();
			Movie.Movieins = null;
			mw.Read_Nmax = 0;
			return new mw();
		}

		[Fact]
		public void TheMenuOpensEachWindow()
		{
			using (mw m = Start())
			{
				m.Show();
				var opens = new (string, Type)[] { ("解析", typeof(calc)), ("壁の検定", typeof(standard)), ("重量", typeof(weight2)),
					("設定", typeof(Make_model)), ("計算書出力", typeof(contents)), ("3D表示", typeof(Movie)) };
				foreach (var (text, type) in opens)
				{
					m.MainMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == text).PerformClick();
					Form f = Application.OpenForms.Cast<Form>().LastOrDefault(o => o.GetType() == type);
					Assert.True(f != null && f.Visible, text);
					f.Close();
				}
			}
		}

		[Fact]
		public void OpeningTheExampleBuildsItsModelAndTheSolversFiles()
		{
			using (mw m = Start()) mw.open_model(Example, false);
			Assert.Equal(2, mw.floor_number);
			Assert.Equal(15, mw.w_Inc);
			Assert.Equal(0, mw.w_er_Inc);
			// each wall stands vertical: four springs (typ 5) between its corner nodes
			Assert.Equal(4 * mw.w_Inc, mw.typ.Skip(1).Take(mw.SprInc).Count(t => t == 5));
			// the weights 10 + 33 + 20 kN are spread over the nodes
			Assert.Equal(63, mw.mg.Skip(1).Take(mw.EleInc).Sum(), 6);
			int nodes = mw.EleInc, springs = mw.SprInc;
			string[] mod = File.ReadAllLines(Path.Combine(Dir, "test.mod"));
			int n = Array.IndexOf(mod, "[node]"), s = Array.IndexOf(mod, "[spring]");
			Assert.Equal(nodes, s - n - 1);
			Assert.All(mod.Skip(n + 1).Take(nodes), l => Assert.Contains(l.Split(',')[3], new[] { "0", "2.8", "5.6" }));
			Assert.Equal(4, File.ReadAllLines(Path.Combine(Dir, "parm.csv")).Length);

			// the CSV set of the same house builds the same model
			mw.open_model(Path.Combine(Dir, "example", "csv"), true);
			Assert.Equal(nodes, mw.EleInc);
			Assert.Equal(springs, mw.SprInc);
			Assert.Equal(mod.Skip(1), File.ReadAllLines(Path.Combine(Dir, "test.mod")).Skip(1));
		}

		[Fact]
		public void WallsFindTheirFrameNodesOrAreRecordedAsUnmatched()
		{
			string dir = Path.Combine(Path.GetTempPath(), "wallstat_csv");
			Directory.CreateDirectory(dir);
			foreach (string f in Directory.GetFiles(Path.Combine(Dir, "example", "csv"))) File.Copy(f, Path.Combine(dir, Path.GetFileName(f)), true);
			// one more wall, off every frame; comment lines: two at the head of the wall file, one at the end of the frame and wall files
			string wall = Path.Combine(dir, "wall1.csv");
			File.WriteAllText(wall, "# x1,y1,z1,x2,y2,z2,parm\n# m,m,m,m,m,m,-\n" + File.ReadAllText(wall) + "0.5,0.5,0,1.5,0.5,2.8,301\n# end\n");
			File.AppendAllText(Path.Combine(dir, "frame1.csv"), "# end\n");
			using (mw m = Start()) mw.open_model(dir, true);

			Assert.Equal(28, mw.f_Inc);
			Assert.Equal(1, mw.w_er_Inc);
			Assert.Equal(0.5, mw.w_er_x1[1], 6);
			// the walls' parameter signs are looked up in Parm_list
			Assert.Equal(mw.Parm_list.IndexOf("301"), mw.w_ParmID[1]);
			// every wall spring joins nodes near its wall's corners (a corner up to 0.2 m above or below a node)
			for (int i = 1; i <= mw.SprInc; i++)
				if (mw.typ[i] == 5 && mw.S_i[i] > 0 && mw.S_j[i] > 0)
					Assert.Contains(Enumerable.Range(1, mw.w_Inc), w =>
						new[] { mw.S_i[i], mw.S_j[i] }.All(p => Near(p, mw.w_x1[w], mw.w_y1[w], mw.w_z1[w], mw.w_x2[w], mw.w_y2[w], mw.w_z2[w])));
		}

		static bool Near(int p, double x1, double y1, double z1, double x2, double y2, double z2) =>
			new[] { x1, x2 }.Any(x => Math.Abs(mw.x[p] - x) < 0.2) && new[] { y1, y2 }.Any(y => Math.Abs(mw.y[p] - y) < 0.2)
			&& new[] { z1, z2 }.Any(z => Math.Abs(mw.z[p] - z) <= 0.2);

		[Fact]
		public void AnEmptyModelFileFailsAndLeavesTheOpenModel()
		{
			using (mw m = Start()) mw.open_model(Example, false);
			int nodes = mw.EleInc;
			string empty = Path.Combine(Path.GetTempPath(), "wallstat_empty.txt");
			File.WriteAllText(empty, "");
			Assert.Throws<NullReferenceException>(() => mw.open_model(empty, false));   // edit reads the header line of a file that has none
			Assert.Equal(nodes, mw.EleInc);
		}
	}
}
