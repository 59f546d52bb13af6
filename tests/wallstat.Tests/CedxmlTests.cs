using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using wallstat1;
using Xunit;

namespace wallstat.Tests
{
	// the CEDXML import and export, and the grid-line input mode of the main window
	public class CedxmlTests
	{
		static string Dir => MainWindowTests.Dir;

		// answers the next modal dialog the program opens, from a timer on the UI thread
		static void Answer(Action<Form> act)
		{
			Timer t = new Timer { Interval = 200 };
			t.Tick += (s, e) => { Form d = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal); if (d != null) { t.Dispose(); act(d); } };
			t.Start();
		}

		// a file dialog: the file name, then Open or Save
		static Action<Form> FileName(string path) => d =>
		{
			var c = d.Controls.Cast<Control>();
			c.OfType<ComboBox>().First(b => !b.Text.Contains("(*.")).Text = path;
			c.OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
		};

		static int Vertical() => Enumerable.Range(1, mw.w_Inc).Count(i => Math.Abs(mw.w_z2[i] - mw.w_z1[i]) > 0.001);

		[Fact]
		public void TheExampleImportsFromTheMenuToTheCsvSetAndOpens()
		{
			foreach (string f in new[] { "frame1.csv", "wall1.csv", "wall2.csv", "brace1.csv", "weight1.csv", "roof.csv" }) File.Delete(Path.Combine(Dir, f));
			using (mw m = MainWindowTests.Start())
			{
				m.Show();
				Answer(FileName(Path.Combine(Dir, "example", "example_cedxml.xml")));
				((ToolStripMenuItem)m.MainMenuStrip.Items[0]).DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "CEDXML読込").PerformClick();
				Assert.Equal("example_cedxml", m.mwText);
			}
			Assert.All(new[] { "frame1.csv", "wall1.csv", "wall2.csv", "brace1.csv", "weight1.csv", "roof.csv" }, f => Assert.True(File.Exists(Path.Combine(Dir, f)), f));
			// 8 columns, 8 sills and beams, and the beams xmlwall puts under and over the window
			Assert.Equal(18, mw.f_Inc);
			// the six bearing walls stand on the frame's nodes; xmlfloor adds the floor diagonals at the roof level
			Assert.Equal(6, Vertical());
			Assert.True(mw.w_Inc > 6);
			Assert.Equal(0, mw.w_er_Inc);
			// the wall with no 種別名称 takes its 壁下地仕様 as a new wall type, its strengths scaled by its multiplier 1.0
			int g = Array.IndexOf(mw.parm_name, "gypsum_1.0");
			Assert.StartsWith("1.200,3.800,4.200,", mw.parm_value[g]);
			Assert.Equal(1, Enumerable.Range(1, mw.w_Inc).Count(i => mw.w_ParmID[i] == g));
			// the sill and head walls by the window and the other wall beside it (the one holding the window is left out)
			Assert.Equal(3, mw.w2_Inc);
			// the brace, given up to the beam's underside, reaches the beam's level
			Assert.Equal(1, mw.b_Inc);
			Assert.Equal(2.8, Math.Max(mw.b_z1[1], mw.b_z2[1]), 6);
			Assert.Equal(1, mw.floor_number);
			Assert.Equal(35, mw.mg.Skip(1).Take(mw.EleInc).Sum(), 6);
		}

		[Fact]
		public void AnExportOfTheExampleReadsBackThroughTheImport()
		{
			string xml = Path.Combine(Path.GetTempPath(), "wallstat_export.xml");
			File.Delete(xml);
			using (mw m = MainWindowTests.Start())
			{
				mw.open_model(MainWindowTests.Example, false);
				int frames = mw.f_Inc;
				// the form loads the wall multipliers of 設定値.csv (301 → 2.5, 302 → 2.0) through wall_capacity
				using (CEDXM_out c = new CEDXM_out())
				{
					c.Show();
					Answer(FileName(xml));
					typeof(CEDXM_out).GetMethod("button10_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { null, EventArgs.Empty });
				}
				Assert.True(File.Exists(xml));
				// the export has no exterior wall lines (whose absence mod15 would report in a message box)
				CEDXM.mod15 = false;
				try { mw.import_xml(xml); } finally { CEDXM.mod15 = true; }
				Assert.Equal(frames, mw.f_Inc);
			}
			// both storeys at the example's heights (the export's base height of 600 mm taken off again), 7 walls on the 1st, 8 on the 2nd
			Assert.Equal(new[] { 0, 2.8, 5.6 }, mw.w_floor.Take(mw.floor_number + 1));
			Assert.Equal(new[] { 7, 8 }, new[] { 1, 2 }.Select(k => Enumerable.Range(1, mw.w_Inc).Count(i => mw.w_z1[i] == mw.w_floor[k - 1] && mw.w_z2[i] == mw.w_floor[k])));
			Assert.Equal(15, Vertical());
			Assert.Equal(0, mw.w_er_Inc);
			// each wall type comes back by its name, with the multiplier the export wrote
			Assert.StartsWith("3.000,9.500,10.500,", mw.parm_value[Array.IndexOf(mw.parm_name, "plywood_2.5")]);
			Assert.StartsWith("2.400,7.600,8.400,", mw.parm_value[Array.IndexOf(mw.parm_name, "plywood_2.0")]);
		}

		[Fact]
		public void AGridLineIsAddedAtTheClickedPointOrTheValueTyped()
		{
			using (mw m = MainWindowTests.Start())
			{
				m.Show();
				mw.open_model(MainWindowTests.Example, false);
				MethodInfo click = typeof(mw).GetMethod("base_click", BindingFlags.NonPublic | BindingFlags.Instance);
				var menu = ((ToolStripMenuItem)m.MainMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "通り芯入力")).DropDownItems;
				// X: no grid line yet, so the distance is from the nearest module mesh line; OK keeps the clicked point
				menu[0].PerformClick();
				Assert.True(mw.base_input);
				Answer(d => typeof(input_baseline).GetMethod("button1_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(d, new object[] { null, EventArgs.Empty }));
				click.Invoke(m, new object[] { 200, 300 });
				Assert.False(mw.base_input);
				Assert.Equal(1, mw.bx_N);
				Assert.False(mw.base_select);
				double x = mw.bx[1];
				Assert.InRange(x, 0, 3.64);
				Assert.Equal(x, mw.mox / 1000 + mw.px / 1000, 6);
				// a second line typed as 0.5 from the nearest grid line, the first one
				menu[0].PerformClick();
				Answer(d => { d.Controls.OfType<TextBox>().Single().Text = "0.5"; typeof(input_baseline).GetMethod("button1_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(d, new object[] { null, EventArgs.Empty }); });
				click.Invoke(m, new object[] { 210, 300 });
				Assert.True(mw.base_select);
				Assert.Equal(x + 0.5, mw.bx[2], 6);
				// Z: the value typed is the height itself; a click out of the mode opens nothing
				menu[2].PerformClick();
				Answer(d => { d.Controls.OfType<TextBox>().Single().Text = "1.2"; typeof(input_baseline).GetMethod("button1_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(d, new object[] { null, EventArgs.Empty }); });
				click.Invoke(m, new object[] { 200, 300 });
				Assert.Equal(1.2, mw.bz[mw.bz_N], 6);
				click.Invoke(m, new object[] { 200, 300 });
				Assert.Equal(2, mw.bx_N);
			}
		}
	}
}
