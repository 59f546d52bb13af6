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
		static string Write(contents c, int type, params string[] items)
		{
			c.set_contents(type);
			var tv = (TreeView)typeof(contents).GetField("treeView1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(c);
			foreach (string item in items) Find(tv.Nodes, item).Checked = true;
			string path = (string)typeof(contents).GetMethod("html_report", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { "report" + type + ".html", 3, type == 4 });
			return File.ReadAllText(path);
		}

		static TreeNode Find(TreeNodeCollection nodes, string text) =>
			nodes.Cast<TreeNode>().Select(n => n.Text == text ? n : Find(n.Nodes, text)).FirstOrDefault(n => n != null);

		[Fact]
		public void EachReportTypeHoldsTheModelsFigures()
		{
			using (mw m = MainWindowTests.Start())
			{
				m.Show();
				mw.open_model(MainWindowTests.Example, false);
				var c = new contents();
				foreach (int type in new[] { 2, 3 })
				{
					string html = Write(c, type, "1.2. 建築物概要", "4. 略伏図と略軸組図", "7.1.1. 解析モデル概要");
					Assert.Contains("地上2階", html);
					Assert.Contains("5.6 m", html);
					// the plan with its dimension lines (3.64 m each way), as the main window shows it after the report, and the 3D view
					Assert.Contains(m.PictureBox1ToBase64(), html);
					Assert.Equal(2, Regex.Matches(html, "data:image/png;base64").Count);
				}
				// the 3D view (the frame lines) is not the bare background
				var view = new Bitmap(new MemoryStream(Convert.FromBase64String(Regex.Matches(Write(c, 3, "7.1.1. 解析モデル概要"), "base64,([^\"]+)")[0].Groups[1].Value)));
				Assert.Contains(Enumerable.Range(0, view.Width * view.Height / 16), k => view.GetPixel(k * 4 % view.Width, k * 4 / view.Width * 4) != view.GetPixel(0, 0));
				string ver6 = Write(c, 4, "1. 略伏図と略軸組図", "2.1.1 長期荷重時", "2.3 壁の検定", "2.4 接合部検定");
				Assert.Contains(m.PictureBox1ToBase64(), ver6);
				Assert.Contains("<h3>2.1.1 長期荷重時</h3>", ver6);
				Assert.Equal(2, Regex.Matches(ver6, "data:image/png;base64").Count);
				// a 1.82 m wall of plywood_2.5 (P1 = 3.0 kN a 0.91 m) allows 6.0 kN
				Assert.Contains("<td>1階<br>X方向壁<br>X:0<br>Y:0</td>\n                <td>6.0</td>", ver6.Replace("\r", ""));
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

		[Fact]
		public void AReportWithNoRunReadDrawsTheModelUnloaded()
		{
			using (mw m = MainWindowTests.Start())
			{
				mw.open_model(MainWindowTests.Example, false);
				var c = new contents();
				// no run (null): nothing is read and the result window stays closed; a run that is not there is not read either
				Output.trj_x1 = null;
				Assert.Contains("地上2階", Write(c, 3, "1.2. 建築物概要"));
				Assert.False(mw.result.Visible);
				Output.trj_x1 = Path.Combine(MainWindowTests.Dir, "missing.trj");
				Assert.Contains("地上2階", Write(c, 3, "1.2. 建築物概要"));
				Assert.False(mw.result.Visible);
				// an empty name is no path: the code throws before the report is begun
				Output.trj_x1 = "";
				var e = Assert.Throws<TargetInvocationException>(() => Write(c, 3, "1.2. 建築物概要"));
				Assert.IsType<ArgumentException>(e.InnerException);
				Output.trj_x1 = null;
			}
		}
	}
}
