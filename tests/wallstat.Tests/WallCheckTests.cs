using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using wallstat1;
using Xunit;

namespace wallstat.Tests
{
	// the wall check (standard) on the example house, the weight settings file (weight2) and the settings dialog (Make_model)
	public class WallCheckTests
	{
		static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
		static void Click(object o, string handler) => o.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { null, EventArgs.Empty });

		// the example by hand: storey 1 has three 1.82 m walls in X (one at y=0, two at y=3.64) and four in Y (two at x=0, two at
		// x=3.64) of multiplier 2.5; storey 2 four each way of 2.0; the weights lie symmetric, so the centre of gravity is the middle
		const double L = 1.82, X1 = 3 * L * 2.5, Y1 = 4 * L * 2.5, XY2 = 4 * L * 2.0;
		static double Rex1()
		{
			double ly = 2 * 3.64 / 3, KR = L * 2.5 * ly * ly + 2 * L * 2.5 * (3.64 - ly) * (3.64 - ly) + Y1 * 1.82 * 1.82;
			return (ly - 1.82) / Math.Sqrt(KR / X1);
		}

		[Fact]
		public void TheWallCheckOfTheExampleGivesTheCapacitiesOfItsWalls()
		{
			using (mw m = MainWindowTests.Start())
			{
				mw.open_model(MainWindowTests.Example, false);
				using (standard f = new standard())
				{
					f.Show();
					foreach (string t in new[] { "tB_1F", "tB_2F" }) Field<TextBox>(f, t).Text = "13.2496";
					Field<TextBox>(f, "textBox47").Text = "1"; Field<TextBox>(f, "textBox48").Text = "0.5"; Field<TextBox>(f, "textBox49").Text = "2";
					Field<ComboBox>(f, "comboBox6").SelectedIndex = 0;
					string code = Field<TextBox>(f, "result1").Text, diag = Field<TextBox>(f, "result3").Text, str = Field<TextBox>(f, "result4").Text;
					Assert.Contains("1層X方向\t" + X1.ToString("F3") + "\t/\t" + (0.29 * 13.2496).ToString("F3"), code);
					Assert.Contains("1層Y方向\t" + Y1.ToString("F3"), code);
					Assert.Contains("2層X方向\t" + XY2.ToString("F3"), code);
					Assert.Contains("1層X方向\t" + Rex1().ToString("F3") + "\r\n1層Y方向\t0.000\r\n2層X方向\t0.000", code);
					// the diagnosis and the structural check take 1.96 kN/m per unit of multiplier (設定値.csv gives multipliers only)
					Assert.Contains("1層Y方向\t" + (1.96 * Y1 + 0.2 * 0.83 * 13.2496).ToString("F3"), diag);
					Assert.Contains("2層X方向\t" + (1.96 * XY2).ToString("F3") + "\t/\t", str);
					// 2025 rows: W1 = 13.2496 x (2 floor + 0.5 walls), W2 = 13.2496 x (1 roof + 0.25 walls)
					Assert.Contains("ΣW1\t" + (13.2496 * 3.75).ToString("F2"), Field<TextBox>(f, "textBox13").Text);
					Assert.Equal(1.82, mw.Gx[1], 6); Assert.Equal(1.82, mw.Gy[2], 6);
				}
			}
		}

		[Fact]
		public void LowWallsStrengthColumnsAndReductionsFollowTheirRules()
		{
			using (mw m = MainWindowTests.Start())
			{
				mw.open_model(MainWindowTests.Example, false);
				// the wall at y=0 of storey 1 made 2.0 m high counts only in the diagnosis, as a wall with openings; the file's
				// strengths: diagnosis column 3, allowable shear column 4; 302 left undefined
				mw.w_z2[1] = 2.0;
				string file = Path.Combine(Path.GetTempPath(), "設定値_test.csv");
				File.WriteAllLines(file, new[] { "# sign,multiplier,diagnosis,allowable", "301,2.5,5.0,4.0" });
				mw.read_etc(file);
				mw.wall_capacity(1);
				Assert.Equal(2 * L * 2.5, mw.SLx[1], 6);
				mw.wall_capacity(2);
				Assert.Equal(3 * L * 5.0, mw.SLx[1], 6);
				Assert.Equal(L * 5.0, mw.OpLx[1], 6);
				Assert.Equal(0, mw.OpLy[1]);
				mw.wall_capacity(3);
				Assert.Equal(4 * L * 4.0, mw.SLy[1], 6);
				Assert.Equal(0, mw.SLx[2]);
				// button7: 0.5 on storey 1 in X halves those walls only
				mw.read_etc(Path.Combine(MainWindowTests.Dir, "設定値.csv"));
				using (standard f = new standard())
				{
					Field<TextBox>(f, "textBox6").Text = "0.5";
					Click(f, "button7_Click");
				}
				mw.wall_capacity(1);
				Assert.Equal(2 * L * 2.5 * 0.5, mw.SLx[1], 6);
				Assert.Equal(Y1, mw.SLy[1], 6);
			}
		}

		[Fact]
		public void Weight2SavesItsCsvAsItReadItAndKeepsADeletion()
		{
			string file = Path.Combine(MainWindowTests.Dir, "重量設定.csv");
			byte[] before = File.ReadAllBytes(file);
			string[] lines = File.ReadAllLines(file);
			try
			{
				using (mw m = MainWindowTests.Start())
				using (weight2 f = new weight2())
				{
					f.Show();
					Click(f, "button2_Click");
					Assert.Equal(lines, File.ReadAllLines(file));
					foreach (string g in new[] { "Liveloaddatagrid", "typeoffloor", "typeofwall" }) Field<DataGridView>(f, g).ClearSelection();
					DataGridView fin = Field<DataGridView>(f, "Finishingdatagrid");
					fin.ClearSelection();
					fin.Rows[1].Cells[1].Selected = true;
					Click(f, "deletebutton_Click");
					Click(f, "button2_Click");
				}
				Assert.DoesNotContain(File.ReadAllLines(file), l => l.Contains("薄鉄板ぶき"));
				Assert.Equal(4, weight2.weightparm_N);
				Assert.Contains("1,1,居室の床,3-5,", File.ReadAllLines(file));
			}
			finally { File.WriteAllBytes(file, before); }
		}

		// 設定 for a new user (no user.config): OK saves the options and keeps every other setting (ver "N" too); a new start
		// (user.config read anew, then what Program.Main reads) and the dialog give them back
		[Fact]
		public void SettingsSavedByOkComeBackAtTheNextStart()
		{
			var s = (System.Configuration.ApplicationSettingsBase)typeof(mw).Assembly.GetType("wallstat1.Properties.Settings").GetProperty("Default").GetValue(null);
			s.Save();   // the file just written is the test run's user.config
			string file = Directory.GetFiles(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "user.config",
				SearchOption.AllDirectories).OrderBy(File.GetLastWriteTimeUtc).Last();
			try
			{
				File.Delete(file);
				s.Reload();
				using (Make_model f = new Make_model())
				{
					Field<CheckBox>(f, "checkBox4").Checked = true;
					Field<TextBox>(f, "textBox3").Text = "7";
					Field<CheckBox>(f, "checkBox6").Checked = true;
					Field<TextBox>(f, "textBox5").Text = "ID-7";
					Click(f, "button1_Click");
				}
				Make_model.cB4 = Make_model.wm6 = false; mw.drift = 0;
				s.Reload();
				Make_model.read_settings();
				Assert.True(Make_model.cB4 && Make_model.wm6);
				Assert.Equal(0.007, mw.drift, 6);
				Assert.Equal("N", s["ver"]);
				using (Make_model f = new Make_model())
				{
					Assert.True(Field<CheckBox>(f, "checkBox4").Checked && Field<CheckBox>(f, "checkBox6").Checked);
					Assert.Equal("7", Field<TextBox>(f, "textBox3").Text);
					Assert.Equal("ID-7", Field<TextBox>(f, "textBox5").Text);
				}
			}
			finally
			{
				File.Delete(file);
				s.Reload();
				Make_model.read_settings();
			}
		}
	}
}
