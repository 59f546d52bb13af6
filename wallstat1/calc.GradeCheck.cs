using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
namespace wallstat1
{
	public partial class calc : Form
	{
		public static calc calcins;
		public static string ARG = "";
		public static string str1;
		public static string str2;
		public static string str3;
		public static string str4;
		public static int mode1;
		public static int mode2;
		public static int mode3;
		public static int mode4;
		public static int verify1;
		public static int verify2;
		public static int verify3;
		public static int verify4;
		public static int load_N;
		public static int di;
		public static int t;
		public static int soil1;
		public static int Qu_min;
		public static int ult_Qu_min;
		public static bool axial;
		public static bool cB6;
		public static bool verify_finish;
		public static bool[] v_finish = new bool[100];
		public static double dt;
		public static double Z;
		public static double p;
		public static double q;
		public static double g1;
		public static double Rt;
		public static double C0;
		public static double Ds;
		public static double Fe;
		public static double Fs;
		public static double Qu_angle;
		public static double safe_angle;
		public static double damage_angle;
		public static double[] dx1 = new double[100];
		public static double[] dx2 = new double[100];
		public static double[] dy1 = new double[100];
		public static double[] dy2 = new double[100];
		public static int[] y1 = new int[100];
		public static int[] y2 = new int[100];
		public static string[] load_name = new string[100];
		public static string[] load_x = new string[100];
		public static string[] load_y = new string[100];
		public static string[] load_z = new string[100];
		public static int[] load_type_x = new int[100];
		public static int[] load_type_y = new int[100];
		public static int[] load_type_z = new int[100];
		public static double[] phase_x = new double[100];
		public static double[] phase_y = new double[100];
		public static double[] phase_z = new double[100];
		Process proc;
		Process proc1;
		Process proc2;
		Process proc3;
		Process proc4;
		wave_select select_wave = new wave_select();
		// the grade levels, highest first: a model is S<level> when its worst storey drift angle is 1/<level> or less
		static readonly int[] grade_levels = { 180, 150, 120, 90, 60, 50, 40, 30, 20 };

		// slots 1 and 4 of the grade runs: the same flow as setPB2/setPB3 on their own charts and files
		void setPB1()
		{
			setPBn(ref str1, mode1, chart3, chart4, ref verify1, ref lname1, ref load1, ref trj1, ref dataout1, ref mn1, ref proc1, dataReceived1, process_Exited1);
		}

		void setPB4()
		{
			setPBn(ref str4, mode4, chart9, chart10, ref verify4, ref lname4, ref load4, ref trj4, ref dataout4, ref mn4, ref proc4, dataReceived4, process_Exited4);
		}

		void setPBn(ref string s, int m, Chart c1, Chart c2, ref int v, ref string lname, ref string ld, ref string tr, ref string dout, ref string mnf, ref Process pr, DataReceivedEventHandler rec, EventHandler ex)
		{
			bool full = check != -6 && check != -4 && check != -2 && check != 1 && check != 2 && check != 4 && check != 6;
			bool ja = mw.culture.ToLower().Contains("ja");
			if (m == 1)//パーセント
			{
				if (c1 == chart3)
					progressBar1.Value = (int)double.Parse(s.Substring(s.Length - 6, 4));
				if (full)
					wave_now(double.Parse(s.Substring(s.Length - 6, 5)) / 100 * t_max, c2);
			}
			else if (m == 2)//最大
			{
				result1.AppendText(s + "\r\n");
				if (graph && mw.AUTO_filename == "" && s != null && s.Length > 0 && (s.Contains("dx") || s.Contains("dy")))
				{
					int floor = int.Parse(s.Substring(0, s.IndexOf("F")));
					bool x = s.Contains("dx");
					if (x && floor == 1)
						count++;
					double[] max = x ? x_max : y_max;
					if (initial == 0)
					{
						max[floor] = 0;
						initial = 1;
					}
					string r = s.Remove(0, s.IndexOf(":") + 1);
					double d = double.Parse(r.Substring(0, r.IndexOf("m")));
					r = r.Remove(0, r.IndexOf(":") + 1);
					if (Math.Abs(d) > max[floor])
						max[floor] = Math.Abs(d);
					c1.Series[x ? plot_x[floor] : plot_y[floor]].Points.Add(new DataPoint(d * 1000, double.Parse(r.Substring(0, r.IndexOf("k")))));
				}
			}
			else if (m == 3)
			{
				if (verify <= 12 && verify > 0)
					verify++;
				if (!full || verify <= 0)
				{
					try
					{
						dir.Delete(true);
					}
					catch
					{
					}
					return;
				}
				label25.Text = "";
				//max値抽出
				Movie.Calc_max(dout, v);
				v_finish[v] = true;
				judge_grade();
				v = verify;
				if (verify > 12)
				{
					tr = "";
					dout = "";
					mnf = "";
					progressBar1.Value = 100;
					if (!verify_finish && v_finish[9] && v_finish[10] && v_finish[11] && v_finish[12])
					{
						label23.Text = "判定終了";
						verify_finish = true;
						if (grade_value >= 20)
							grade_output("S");
						else
						{
							try
							{
								dir.Delete(true);
							}
							catch
							{
							}
							label23.Text = "判定終了。1/20rad以上のため評価対象外です。";
						}
					}
					return;
				}
				//mini検証用グラフ更新
				label27.Text = "最大層間変形角: 1/" + grade_angle.ToString("F0") + "rad. \r\n\r\n";
				Movie.out_wave = "";
				Movie.Read_trj(tr);
				Graph_update(c1, 3);
				Chart_initial2(c2, ja ? "時間[秒]" : "Time[sec]", ja ? "加速度 [gal]" : "Acc.[cm/s/s]", "x", "y", "z");
				wave_change2(c1, c2, 1, v);
				c2.Series.Add(ja ? "入力中" : "Input");
				Chart_initial(c1, ja ? "層X" : "story X", ja ? "層Y" : "story Y");
				result1.Text = "";
				judge = "";
				label25.Text += v + "/12: " + load_n[v] + (v <= 6 ? " X方向 入力中" : " Y方向 入力中");
				lname = load_n[v];
				pr = grade_start(v, ref ld, ref tr, ref dout, ref mnf, rec, ex);
			}
		}

		// the files of record v (1-6 X, 7-12 Y): S, and R records 1-3 and 7-9, use load_<name>_x|_y; R records 4-6 and 10-12 load_<name>|R
		string grade_files(int v, ref string ld, ref string tr, ref string dout, ref string mnf)
		{
			string suffix = grade_type == "S" || v <= 3 || (v >= 7 && v <= 9) ? (v <= 6 ? "_x" : "_y") : (v <= 6 ? "" : "R");
			string stem = dir + "\\" + mw.title + "_" + load_n[v] + suffix;
			ld = Application.StartupPath + "\\wave2\\load_" + load_n[v] + suffix + ".csv";
			tr = stem + ".trj";
			dout = stem + (mw.culture.ToLower().Contains("ja") ? "_応力.csv" : "_stress.csv");
			mnf = stem + "_MN.csv";
			// R records at their own scale run at amplitude 1.0 to the end time; the others at the amplitude of textBox9
			string amp = suffix == "" || suffix == "R" ? " -amp 1.0 -endt " + end_time.Text : " -amp " + textBox9.Text;
			ARG = "-t \"" + model + "\" -o \"" + tr + "\" -p \"" + parm + "\" -d \"" + dout + "\" -mn \"" + mnf + "\" -i \"" + default1 + "\" -df 1 -mode 1";
			ARG = ARG + " -g " + mw.floor_number.ToString();
			for (int i = 1; i <= mw.floor_number; i++)
				ARG = ARG + " " + x1[i] + " " + x2[i] + " " + y1[i] + " " + y2[i] + " " + dx1[i].ToString("F3") + " " + dx2[i].ToString("F3") + " " + dy1[i].ToString("F3") + " " + dy2[i].ToString("F3");
			if (mw.ufo && comboBox2.SelectedIndex == 2)
				ARG = ARG + " -anker " + textBox2.Text;
			return " -l \"" + ld + "\"" + amp;
		}

		// starts record v on a slot, as setPB2/setPB3 do
		Process grade_start(int v, ref string ld, ref string tr, ref string dout, ref string mnf, DataReceivedEventHandler rec, EventHandler ex)
		{
			string l = grade_files(v, ref ld, ref tr, ref dout, ref mnf);
			ProcessStartInfo info = new ProcessStartInfo();
			info.FileName = Application.StartupPath + "\\calc.exe";
			info.CreateNoWindow = true;
			info.UseShellExecute = false;
			info.RedirectStandardOutput = true;
			info.Arguments = ARG + " -calc " + check + l;
			Process pr = Process.Start(info);
			pr.OutputDataReceived += rec;
			pr.BeginOutputReadLine();
			pr.Exited += ex;
			pr.EnableRaisingEvents = true;
			return pr;
		}

		/// <summary>
		/// Starts a grade check of the twelve records in load_n (1-6 X, 7-12 Y): the work folder, the run length in default1.ini,
		/// slot 1 on record 1 (do_calc_threads starts the others), at the speed of comboBox3. Auto select runs the trial first
		/// and calc.RunProgressAndGradeReport.cs chains to do_calc_threads; the other speeds run their full code at once.
		/// </summary>
		void verify_grade()
		{
			weight_center();
			verify = 1;
			verify_finish = false;
			grade_angle = 0;
			grade_value = 0;
			maxx_max = 0;
			maxx_verify = 1;
			threads = comboBox7.SelectedIndex + 1;
			judge = "";
			dir = Directory.CreateDirectory(Application.StartupPath + "\\" + mw.title + "_" + grade_type + "grade");
			if (model == "")
				model = Application.StartupPath + "\\test.mod";
			if (parm == "")
				parm = Application.StartupPath + (mw.sep == ',' ? "\\parm.csv" : "\\parm.txt");
			default1 = Application.StartupPath + "\\default1.ini";
			// line 1 of default1.ini: the steps that cover the record (end_time) at its time step
			string[] ini = File.ReadAllLines(default1, Encoding.Default);
			string[] f = ini[0].Split(mw.sep);
			ini[0] = ((int)Math.Round(double.Parse(end_time.Text) / double.Parse(f[1]))) + "," + f[1] + "," + f[2];
			File.WriteAllLines(default1, ini, Encoding.Default);
			// slot 1: do_calc_threads adds " -l <load>" to ARG; ARG carries the quoted record and the amplitude itself
			if (grade_type == "R")
				for (int i = 1; i <= 12; i++) load_n[i] = select_wave.records[(i - 1) % 6];
			string l = grade_files(1, ref load1, ref trj1, ref dataout1, ref mn1);
			ARG += l;
			load = load1;
			if (comboBox3.SelectedIndex <= 0 && !checkBox4.Checked)
			{
				check = -2;
				do_calc(check, 0);
			}
			else
			{
				check = new[] { -1, -1, -3, -5, 0, 3, 5, 7, 8, 9, 10 }[comboBox3.SelectedIndex];
				do_calc_threads(check);
			}
		}

		/// <summary>
		/// Grades the records judged so far (v_finish): the worst storey drift angle 1/grade_angle of their runs (Movie.maxx,
		/// maxx_p from Calc_max), the record that gave it (maxx_verify, maxx_max m) and the grade: the highest level at or
		/// under grade_angle, 0 when the angle passes 1/20.
		/// </summary>
		void judge_grade()
		{
			grade_angle = 0;
			for (int i = 1; i <= 12; i++)
			{
				if (!v_finish[i] || Movie.maxx[i] <= 0 || Movie.maxx_p[i] < 1)
					continue;
				double a = (mw.w_floor[Movie.maxx_p[i]] - mw.w_floor[Movie.maxx_p[i] - 1]) / Movie.maxx[i];
				if (grade_angle == 0 || a < grade_angle)
				{
					grade_angle = a;
					maxx_verify = i;
					maxx_max = Movie.maxx[i];
				}
			}
			grade_value = 0;
			for (int i = 0; i < grade_levels.Length; i++)
			{
				if (grade_angle >= grade_levels[i])
				{
					grade_value = grade_levels[i];
					break;
				}
			}
		}

		// the end of a grade check: the grade in the status line, then the report
		void grade_output(string kind)
		{
			label23.Text = "判定終了 " + kind + grade_value + " (1/" + grade_angle.ToString("F0") + "rad)";
			grade_output2(kind);
		}

		/// <summary>
		/// Writes the run as a .trj2 that open_model and contents.diagram both reopen: the line [編集ファイル],title (input.edit
		/// takes the title from it), the model file opened (edit format; of a reopened .trj2 only its model part), then the run's trj
		/// records, which edit skips and Movie.Read_trj finds by their keys. A CSV set has no edit-format file: the title line and
		/// the trj only, which the result window reads but open_model does not.
		/// </summary>
		void file_combine(string path)
		{
			List<string> lines = new List<string>();
			lines.Add("[編集ファイル]" + mw.sep + mw.title);
			if (!string.IsNullOrEmpty(mw.model_file))
			{
				using (StreamReader sr = new StreamReader(mw.model_file, Encoding.Default))
				{
					string l = sr.ReadLine();
					while (l != null && !l.StartsWith("wave,"))
					{
						if (!l.StartsWith("[編集ファイル]"))
							lines.Add(l);
						l = sr.ReadLine();
					}
				}
			}
			lines.AddRange(File.ReadAllLines(trj, Encoding.Default));
			File.WriteAllLines(path, lines, Encoding.Default);
		}
	}
}
