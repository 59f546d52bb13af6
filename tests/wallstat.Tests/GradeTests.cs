using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using wallstat1;
using Xunit;

namespace wallstat.Tests
{
	// the grade check of the calc window: twelve record runs through the solver, each judged as it ends, and the grade report
	public class GradeTests
	{
		static string Dir => MainWindowTests.Dir;
		const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;
		internal static object Get(object c, string name) => c.GetType().GetField(name, Any).GetValue(c);
		internal static void Call(object c, string name) => c.GetType().GetMethod(name, Any).Invoke(c, new object[name.EndsWith("_Click") ? 2 : 0]);

		// answers each modal dialog the program opens, in turn, from a timer on the UI thread
		internal static void Answer(params Action<Form>[] acts)
		{
			int k = 0;
			Timer t = new Timer { Interval = 200 };
			t.Tick += (s, e) =>
			{
				Form d = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
				if (d == null) return;
				acts[k++](d);
				if (k == acts.Length) t.Dispose();
			};
			t.Start();
		}

		[Fact]
		public void TheSCheckOfTheExampleEndsInTheGradeReportOfItsRuns()
		{
			string pdf = Path.Combine(Path.GetTempPath(), "wallstat_grade.pdf"), ini = Path.Combine(Dir, "default1.ini");
			File.Delete(pdf);
			// the PDF is opened through the desktop's opener: here one that notes what it was given
			string bin = Path.Combine(Path.GetTempPath(), "wallstat_bin"), opened = Path.Combine(bin, "opened");
			Directory.CreateDirectory(bin);
			File.Delete(opened);
			File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" > " + opened + "\n");
			Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
			Environment.SetEnvironmentVariable("PATH", bin + ":" + Environment.GetEnvironmentVariable("PATH"));
			// an output row every 0.1 s keeps the runs' output short (verify_grade sets the steps)
			string[] saved = File.ReadAllLines(ini);
			File.WriteAllLines(ini, new[] { "2000000,0.00001,10000" }.Concat(saved.Skip(1)));
			using (mw m = MainWindowTests.Start())
			{
				mw.open_model(MainWindowTests.Example, false);
				mw.AUTO_filename = "";
				Type settings = typeof(mw).Assembly.GetType("wallstat1.Properties.Settings");
				settings.GetProperty("wm6name").SetValue(settings.GetProperty("Default").GetValue(null), "tester");   // the name the report prints (else it asks)
				calc c = new calc();
				c.Show();
				((TabControl)Get(c, "tabControl1")).SelectedIndex = 2;   // the grade tab: the records, the amplitude for 2 storeys, 2 runs at once
				Assert.Equal("0.85", ((TextBox)Get(c, "textBox9")).Text);
				((ComboBox)Get(c, "comboBox3")).SelectedIndex = 1;       // high speed x25, no trial
				((CheckBox)Get(c, "checkBox4")).Checked = true;
				// the report: yes to the offer, then where to save the PDF
				Answer(d => { d.DialogResult = DialogResult.Yes; }, d =>
				{
					var cs = d.Controls.Cast<Control>();
					cs.OfType<ComboBox>().First(b => !b.Text.Contains("(*.")).Text = pdf;
					cs.OfType<Button>().First(b => b.Text == "Save").PerformClick();
				});
				Call(c, "button15_Click");
				Label label23 = (Label)Get(c, "label23");
				Stopwatch w = Stopwatch.StartNew();
				try
				{
					while (!File.Exists(opened) && w.Elapsed.TotalSeconds < 300) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
				}
				finally { File.WriteAllLines(ini, saved); }
				Assert.True(File.Exists(pdf), label23.Text);

				// the grade comes from the twelve runs' stress files: the worst storey drift angle of all
				string grade_dir = Path.Combine(Dir, "example_Sgrade");
				string[] stress = Directory.GetFiles(grade_dir, "*" + (mw.culture.ToLower().Contains("ja") ? "_応力.csv" : "_stress.csv"));
				Assert.Equal(12, stress.Length);
				double worst = stress.Min(f => File.ReadAllLines(f).Skip(1).Select(l => l.Split(',')).Min(r =>
					Enumerable.Range(1, 2).Min(j => (mw.w_floor[j] - mw.w_floor[j - 1]) / Math.Max(Math.Abs(double.Parse(r[40 + 4 * (j - 1)])), Math.Abs(double.Parse(r[41 + 4 * (j - 1)]))))));
				double angle = (double)Get(c, "grade_angle");
				int grade = (int)Get(c, "grade_value");
				Assert.Equal(worst, angle, 6);
				Assert.Equal(new[] { 180, 150, 120, 90, 60, 50, 40, 30, 20 }.First(g => worst >= g), grade);
				Assert.Contains("S" + grade, label23.Text);
				// the report: the grade, the angle and the record that gave it, in the PDF saved and opened
				Assert.Equal(pdf, File.ReadAllText(opened).Trim());
				var text = Process.Start(new ProcessStartInfo("pdftotext", "\"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true }).StandardOutput.ReadToEnd();
				Assert.Contains("S" + grade, text);
				Assert.Contains("1 / " + angle.ToString("F0"), text);
				Assert.Contains("tester", text);
				Assert.Contains(((string[])Get(c, "load_n"))[(int)Get(c, "maxx_verify")], text);
				c.Close();
			}
		}

		// the grade: the worst angle of the finished records only, the highest level it reaches, none past 1/20 rad
		[Fact]
		public void JudgeGradeTakesTheWorstFinishedRecordAndTheLevelItReaches()
		{
			using (mw m = MainWindowTests.Start())
			{
				mw.open_model(MainWindowTests.Example, false);   // storeys of 2.8 m
				using (calc c = new calc())
				{
					Action<double[]> judge = ang =>
					{
						for (int i = 1; i <= 12; i++)
						{
							calc.v_finish[i] = i <= ang.Length;
							Movie.maxx[i] = i <= ang.Length ? 2.8 / ang[i - 1] : 0.001;
							Movie.maxx_p[i] = 1 + i % 2;
						}
						Call(c, "judge_grade");
					};
					judge(new double[0]);
					Assert.Equal(0, (int)Get(c, "grade_value"));
					// an unfinished record (its drift 1/2800 from an earlier run) does not count
					judge(new double[] { 200, 150 });
					Assert.Equal(150, (int)Get(c, "grade_value"));
					Assert.Equal(2, (int)Get(c, "maxx_verify"));
					Assert.Equal(2.8 / 150, (double)Get(c, "maxx_max"), 9);
					judge(new double[] { 200 });
					Assert.Equal(180, (int)Get(c, "grade_value"));
					judge(new double[] { 300, 119.9, 130 });
					Assert.Equal(90, (int)Get(c, "grade_value"));
					Assert.Equal(119.9, (double)Get(c, "grade_angle"), 6);
					judge(new double[] { 20, 300 });
					Assert.Equal(20, (int)Get(c, "grade_value"));
					judge(new double[] { 60, 19.9 });
					Assert.Equal(0, (int)Get(c, "grade_value"));
				}
			}
		}
	}
}
