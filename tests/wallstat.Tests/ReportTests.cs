using System;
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
				string ver6 = Write(c, 4, "1. 略伏図と略軸組図", "2.1.1 長期荷重時");
				Assert.Contains(m.PictureBox1ToBase64(), ver6);
				Assert.Contains("<h3>2.1.1 長期荷重時</h3>", ver6);
				Assert.Equal(2, Regex.Matches(ver6, "data:image/png;base64").Count);
			}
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
