using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using wallstat1;
using Xunit;

namespace wallstat.Tests
{
	// the contents window's reports of the example model, written through its own writer (the offer to open is a dialog)
	public class ReportTests
	{
		// 計算開始 in the calc window (high speed, no trial), answered OK: returns once the run is read back
		static void Run()
		{
			using (calc c = new calc())
			{
				c.Show();
				((ComboBox)GradeTests.Get(c, "comboBox3")).SelectedIndex = 1;
				((CheckBox)GradeTests.Get(c, "checkBox4")).Checked = true;
				GradeTests.Answer(d => d.DialogResult = DialogResult.OK);
				GradeTests.Call(c, "button14_Click");
				Stopwatch w = Stopwatch.StartNew();
				while (Output.trj_x1 == null && w.Elapsed.TotalSeconds < 300) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
				Assert.NotNull(Output.trj_x1);
			}
		}

		// 印刷 of the contents window with these items ticked, answered no to the offer to open: the report written
		static string Print(params string[] items)
		{
			using (contents c = new contents())
			{
				c.Show();
				var tv = (TreeView)GradeTests.Get(c, "treeView1");
				foreach (string item in items) Find(tv.Nodes, item).Checked = true;
				GradeTests.Answer(d => d.DialogResult = DialogResult.No);
				GradeTests.Call(c, "button3_Click");
				return File.ReadAllText(Path.Combine(MainWindowTests.Dir, mw.ver == "N" ? "calcVer6.html" : "calcCLT.html"));
			}
		}

		static TreeNode Find(TreeNodeCollection nodes, string text) =>
			nodes.Cast<TreeNode>().Select(n => n.Text == text ? n : Find(n.Nodes, text)).FirstOrDefault(n => n != null);

		static Bitmap Figure(string html, string caption) => new Bitmap(new MemoryStream(Convert.FromBase64String(
			Regex.Match(html, "base64,([^\"]+)\"></div>\\s*<div class=\"fig\"><p>図 " + caption + "</p>").Groups[1].Value)));

		static bool OneColour(Bitmap b) => Enumerable.Range(0, b.Width * b.Height / 16).All(k => b.GetPixel(k * 4 % b.Width, k * 4 / b.Width * 4) == b.GetPixel(0, 0));

		// the 1st storey's X wall at the origin (1.82 m of plywood_2.5, P1 = 3.0 kN a 0.91 m: 6.0 kN allowed): its force and ratio
		static double[] WallRow(string html)
		{
			Match r = Regex.Match(html.Replace("\r", ""), "<td>1階<br>X方向壁<br>X:0<br>Y:0</td>\n +<td>6.0</td>\n +<td>([^<]+)</td>\n +<td>([^<]+)</td>");
			Assert.True(r.Success);
			return new[] { double.Parse(r.Groups[1].Value), double.Parse(r.Groups[2].Value) };
		}

		[Fact]
		public void ThePrintHoldsTheModelAndItsLastRun()
		{
			string fewer = Path.Combine(Path.GetTempPath(), "wallstat_fewer.txt");
			// the example less one of its three X walls on the first storey
			File.WriteAllLines(fewer, File.ReadAllLines(MainWindowTests.Example).Where(l => l != "0,3.64,0,1.82,3.64,2.8,301").Select(l => l == "[wall],15" ? "[wall],14" : l));
			using (mw m = MainWindowTests.Start())
			{
				m.Show();
				mw.open_model(MainWindowTests.Example, false);
				// the CLT report: the storeys, the plan with its dimension lines (3.64 m each way) and the 3D view (the frame lines)
				mw.ver = "CLT";
				string clt = Print("1.2. 建築物概要", "4. 略伏図と略軸組図", "7.1.1. 解析モデル概要");
				mw.ver = "N";
				Assert.Contains("地上2階", clt);
				Assert.Contains("5.6 m", clt);
				Assert.Contains(m.PictureBox1ToBase64(), clt);
				Assert.False(OneColour(Figure(clt, "解析モデル")));
				// no run: the model's allowable strengths and no force
				Assert.Equal(new double[] { 0, 0 }, WallRow(Print("2.3 壁の検定")));

				// after a run: the run's wall forces, finite ratios, the drift figure and the curves
				Run();
				string ver6 = Print("2.3 壁の検定", "2.4 接合部検定", "3.1. 層間変形角", "4.1.5. 層せん断力-層間変形関係");
				double[] wall = WallRow(ver6);
				Assert.True(wall[0] > 0);
				Assert.InRange(wall[1], (wall[0] - 0.05) / 6.0, (wall[0] + 0.05) / 6.0);    // the force is shown to 0.1 kN
				Assert.DoesNotMatch("<td>[^<]*(NaN|Infinity|∞)", ver6);
				Assert.False(OneColour(Figure(ver6, "層間変形角")));
				Assert.False(OneColour(Figure(ver6, "X方向 1階")));

				// fewer walls take more of the force each
				mw.open_model(fewer, false);
				Run();
				Assert.True(WallRow(Print("2.3 壁の検定"))[1] > wall[1]);
			}
		}

		[Fact]
		public void ThePdfPrintFillsTheCltTemplateAndExportsIt()
		{
			string pdf = Path.Combine(Path.GetTempPath(), "wallstat_calcCLT.pdf"), bin = Path.Combine(Path.GetTempPath(), "wallstat_bin");
			File.Delete(pdf);
			// the PDF is opened through the desktop's opener: here one that does nothing
			Directory.CreateDirectory(bin);
			File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\n");
			Environment.SetEnvironmentVariable("PATH", bin + ":" + Environment.GetEnvironmentVariable("PATH"));
			Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
			using (mw m = MainWindowTests.Start())
			{
				mw.open_model(MainWindowTests.Example, false);
				var c = new contents();
				c.set_contents(3);
				var tv = (TreeView)typeof(contents).GetField("treeView1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(c);
				Find(tv.Nodes, "1.2. 建築物概要").Checked = true;
				// where to save the PDF, answered from a timer on the UI thread
				var t = new Timer { Interval = 200 };
				t.Tick += (s, e) =>
				{
					Form d = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
					if (d == null) return;
					t.Dispose();
					d.Controls.Cast<Control>().OfType<ComboBox>().First(b => !b.Text.Contains("(*.")).Text = pdf;
					d.Controls.Cast<Control>().OfType<Button>().First(b => b.Text == "Save").PerformClick();
				};
				t.Start();
				typeof(contents).GetMethod("out_excel_CLT", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, null);
			}
			var text = Process.Start(new ProcessStartInfo("pdftotext", "\"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true }).StandardOutput.ReadToEnd();
			Assert.Contains("地上2階", text);
		}
	}
}
