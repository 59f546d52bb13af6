/*
 * Drives the second and third parallel calc.exe runs of a twelve-case grading sequence, one method
 * per slot, each choosing its work by its mode value (mode2 or mode3). In mode 1 an output line
 * updates the slot's progress text and waveform cursor. In mode 2 it is echoed to result1 and,
 * when graphing, parsed into per-floor points and running absolute maxima. In mode 3, which
 * follows a finished run, the slot records that case, claims the next case number from the shared
 * counter verify, then either ends grading after case 12 or builds file paths and arguments and
 * starts calc.exe again. Both slots share verify, v_finish, verify_finish, initial, count, x_max,
 * y_max, ARG, result1 and several labels, so whichever slot finishes first takes the next case.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
namespace wallstat1
{
    public partial class calc :Form
	{
		/// <summary>
		/// Reads str2, the latest output line of the slot-2 process, and acts on mode2; in mode 3
		/// it also sets verify2, trj2, dataout2, mn2, load2, lname2 and proc2 for the next run.
		/// </summary>
		void setPB2()
		{
			int floor = 1;
			if (mode2 == 1)//パーセント
			{
				// Cases 1 to 6 are X-direction inputs and cases 7 to 12 are Y-direction inputs;
				// the same split selects the file names further down.
				if (verify2 <= 6)
				{
					// The five characters before the last one are the percentage: a line ending in
					// "50.00%" yields "50.00". Lines shorter than six characters would throw here.
					state2.Text = lname2 + "\r\nX方向\r\n" + str2.Substring((str2.Length - 6), 5) + "%";
				}
				else
				{
					state2.Text = lname2 + "\r\nY方向\r\n" + str2.Substring((str2.Length - 6), 5) + "%";
				}
				// For these check values the waveform cursor is not moved; the same list makes
				// mode 3 delete the work directory instead of continuing.
				if (check != -6 && check != -4 && check != -2 && check != 1 && check != 2 && check != 4 && check != 6)
				{
					//waveView波形表示
					wave_now(double.Parse(str2.Substring((str2.Length - 6), 5)) / 100 * t_max, chart6);
				}
			}

			else if (mode2 == 2)//最大
			{
                // Every line in mode 2 is echoed to result1 before any parsing, so a line that
                // fails to parse is still shown.
                result1.AppendText(str2 + "\r\n");
				if (graph)
                {
					// Parsing and plotting happen only when graph is on and mw.AUTO_filename is
					// empty.
					if (mw.AUTO_filename == "")
                    {
						if (str2 != null)
						{
							//最大層間変形角求める
							if (str2.Length > 0 && str2.Contains("dx"))
							{
								// The floor number is the integer before the first "F", so a line
								// starting "2F" targets index 2 of x_max and plot_x.
								floor = int.Parse(str2.Substring(0, str2.IndexOf("F")));
								// count goes up once for each dx line of floor 1.
								if (floor == 1)
								{
									count++;
								}
								// initial is shared by the dx and dy blocks, so only the first
								// line of either kind zeroes its own maximum for that floor; later
								// lines keep accumulating.
								if (initial == 0)
								{
									x_max[floor] = 0;
									initial = 1;
								}
								//dx1F: エリア名
								str2 = str2.Remove(0, str2.IndexOf(":") + 1);
								// After the first colon is removed, the text up to the first "m"
								// is the displacement value; it is parsed with the current
								// culture.
								string x;
								x = str2;
								x = x.Substring(0, str2.IndexOf("m"));
								// Keeps the largest absolute displacement seen per floor, so a
								// value of -0.015 replaces a stored 0.012.
								if (Math.Abs(double.Parse(x)) > x_max[floor])
								{
									x_max[floor] = Math.Abs(double.Parse(x));
								}
								// Dropping everything through the next colon leaves the second
								// value, read up to the first "k": from "0.012m:35.2k" the values
								// are 0.012 and 35.2.
								str2 = str2.Remove(0, str2.IndexOf(":") + 1);
								string y;
								y = str2;
								y = y.Substring(0, str2.IndexOf("k"));

								// The displacement is multiplied by 1000 for the horizontal axis,
								// so 0.012 is plotted at 12 against 35.2.
								DataPoint point = new DataPoint(double.Parse(x) * 1000, double.Parse(y));
								chart5.Series[plot_x[floor]].Points.Add(point);

							}
							//最大層間変形角
							if (str2.Length > 0 && str2.Contains("dy"))
							{
								// The dy test runs on str2 as already shortened by the dx block,
								// so for a line that contained dx it only sees the text after the
								// second colon; otherwise this mirrors the dx block using y_max
								// and plot_y.
								floor = int.Parse(str2.Substring(0, str2.IndexOf("F")));

								if (initial == 0)
								{

									y_max[floor] = 0;
									initial = 1;
								}
								//dx1F: エリア名
								str2 = str2.Remove(0, str2.IndexOf(":") + 1);
								string x;
								x = str2;
								x = x.Substring(0, str2.IndexOf("m"));
								if (Math.Abs(double.Parse(x)) > y_max[floor])
								{
									y_max[floor] = Math.Abs(double.Parse(x));
								}
								str2 = str2.Remove(0, str2.IndexOf(":") + 1);
								string y;
								y = str2;
								y = y.Substring(0, str2.IndexOf("k"));

								DataPoint point = new DataPoint(double.Parse(x) * 1000, double.Parse(y));
								chart5.Series[plot_y[floor]].Points.Add(point);

							}
						}
					}
                }

			}
            else if (mode2 == 3)
            {
				// verify counts up only while it is between 1 and 12, so it stops at 13 and a zero
				// value never starts the sequence.
				if (verify <= 12 && verify > 0)
				{
					verify++;
				}
				if ((check != -6 && check != -4 && check != -2 && check != 1 && check != 2 && check != 4 && check != 6) && verify > 0)
				{
					label25.Text = "";

					//max値抽出
					Movie.Calc_max(dataout2, verify2);
					// Calc_max reads the stress file of the case this slot just finished, because
					// dataout2 and verify2 still refer to it; only then is the case marked done
					// and the grade recalculated.
					v_finish[verify2] = true;
					judge_grade();
					// The slot now takes the case number just claimed: if verify was 6 when this
					// run ended, it becomes 7 and this slot runs case 7, a Y-direction case.
					verify2 = verify;

					//判定用
					if (verify > 12)
					{
						// Past case 12 nothing new is launched, so the path fields are cleared and
						// the bar is filled.
						trj2 = "";
						dataout2 = "";
						mn2 = "";
						progressBar1.Value = 100;
						// The final verdict waits until cases 9 to 12 are all marked done, which
						// may happen in another slot's handler; verify_finish keeps the result
						// from being produced twice.
						if (!verify_finish && v_finish[9] && v_finish[10] && v_finish[11] && v_finish[12])
						{
							label23.Text = "判定終了";
							label25.Text = "";
							verify_finish = true;
							// With grade_value of 20 or more the grade is written; otherwise the
							// work directory is deleted recursively, with any error ignored.
							if (grade_value >= 20)
							{
								grade_output("S");
							}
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
					}
					else//miniの場合
					{
						//mini検証用グラフ更新
						label27.Text = "最大層間変形角: 1/" + grade_angle.ToString("F0") + "rad. \r\n\r\n";
						// out_wave is cleared before Read_trj loads the trajectory of the run that
						// just ended, since trj2 has not been reassigned yet.
						Movie.out_wave = "";

						Movie.Read_trj(trj2);

						// chart5 is redrawn with the finished run's data, then chart6 is rebuilt
						// for the new case verify2 with labels chosen by whether mw.culture
						// contains "ja".
						Graph_update(chart5, 3);
						if (mw.culture.ToLower().Contains("ja"))
						{
							Chart_initial2(chart6, "時間[秒]", "加速度 [gal]", "x", "y", "z");
							wave_change2(chart5, chart6, 1, verify2);
							chart6.Series.Add("入力中");
						}
						else
						{
							Chart_initial2(chart6, "Time[sec]", "Acc.[cm/s/s]", "x", "y", "z");
							wave_change2(chart5, chart6, 1, verify2);
							chart6.Series.Add("Input");
						}

						// chart5 is reset after the redraw so that mode 2 lines from the next run
						// are plotted on fresh story series.
						if (mw.culture.ToLower().Contains("ja"))
						{
							Chart_initial(chart5, "層X", "層Y");
						}
						else
						{
							Chart_initial(chart5, "story X", "story Y");
						}
						result1.Text = "";
						judge = "";
						
						// The file names below follow one rule: grade_type "S", or "R" with cases
						// 1 to 3, or any type with cases 7 to 9 use an "_x" or "_y" suffix. The
						// rest use the bare load name for X or the name plus "R" for Y. With "R",
						// case 4 uses load_<name>.csv, case 8 uses load_<name>_y.csv and case 10
						// uses load_<name>R.csv.
						if (verify2 <= 6)//X方向
						{
							if (grade_type == "S" || (grade_type == "R" && verify2 <= 3) || (verify2 >= 7 && verify2 <= 9))
							{
								load2 = Application.StartupPath + "\\wave2\\load_" + load_n[verify2] + "_x.csv";
							}
							else
							{
								load2 = Application.StartupPath + "\\wave2\\load_" + load_n[verify2] + ".csv";
							}
							label25.Text += verify2 + "/12: " + load_n[verify2].Substring(0, load_n[verify2].Length) + " X方向 入力中";
							if (grade_type == "S" || (grade_type == "R" && verify2 <= 3) || (verify2 >= 7 && verify2 <= 9))
							{
								// The trajectory, stress and MN outputs go into dir under mw.title
								// plus the load name, with the same suffix rule as the input load
								// file; the stress file name also depends on the culture.
								trj2 = dir + "\\" + mw.title + "_" + load_n[verify2] + "_x.trj";
							}
							else
							{
								trj2 = dir + "\\" + mw.title + "_" + load_n[verify2] + ".trj";
							}
							if (mw.culture.ToLower().Contains("ja"))
							{
								if (grade_type == "S" || (grade_type == "R" && verify2 <= 3) || (verify2 >= 7 && verify2 <= 9))
								{
									dataout2 = dir + "\\" + mw.title + "_" + load_n[verify2] + "_x_応力.csv";
								}
								else
								{
									dataout2 = dir + "\\" + mw.title + "_" + load_n[verify2] + "_応力.csv";
								}
							}
							else
							{
								if (grade_type == "S" || (grade_type == "R" && verify2 <= 3) || (verify2 >= 7 && verify2 <= 9))
								{
									dataout2 = dir + "\\" + mw.title + "_" + load_n[verify2] + "_x_stress.csv";
								}
								else
								{
									dataout2 = dir + "\\" + mw.title + "_" + load_n[verify2] + "_stress.csv";
								}
							}
							if (grade_type == "S" || (grade_type == "R" && verify2 <= 3) || (verify2 >= 7 && verify2 <= 9))
							{
								mn2 = dir + "\\" + mw.title + "_" + load_n[verify2] + "_x_MN.csv";
							}
							else
							{
								mn2 = dir + "\\" + mw.title + "_" + load_n[verify2] + "_MN.csv";
							}
						}
						else//Y方向
						{
							if (grade_type == "S" || (grade_type == "R" && verify2 <= 3) || (verify2 >= 7 && verify2 <= 9))
							{
								load2 = Application.StartupPath + "\\wave2\\load_" + load_n[verify2] + "_y.csv";
							}
							else
							{
								load2 = Application.StartupPath + "\\wave2\\load_" + load_n[verify2] + "R.csv";
							}
							label25.Text += verify2 + "/12: " + load_n[verify2].Substring(0, load_n[verify2].Length) + " Y方向 入力中";
							if (grade_type == "S" || (grade_type == "R" && verify2 <= 3) || (verify2 >= 7 && verify2 <= 9))
							{
								trj2 = dir + "\\" + mw.title + "_" + load_n[verify2] + "_y.trj";
							}
							else
							{
								trj2 = dir + "\\" + mw.title + "_" + load_n[verify2] + "R.trj";
							}
							if (mw.culture.ToLower().Contains("ja"))
							{
								if (grade_type == "S" || (grade_type == "R" && verify2 <= 3) || (verify2 >= 7 && verify2 <= 9))
								{
									dataout2 = dir + "\\" + mw.title + "_" + load_n[verify2] + "_y_応力.csv";
								}
								else
								{
									dataout2 = dir + "\\" + mw.title + "_" + load_n[verify2] + "R_応力.csv";
								}
							}
							else
							{
								if (grade_type == "S" || (grade_type == "R" && verify2 <= 3) || (verify2 >= 7 && verify2 <= 9))
								{
									dataout2 = dir + "\\" + mw.title + "_" + load_n[verify2] + "_y_stress.csv";
								}
								else
								{
									dataout2 = dir + "\\" + mw.title + "_" + load_n[verify2] + "R_stress.csv";
								}
							}
							if (grade_type == "S" || (grade_type == "R" && verify2 <= 3) || (verify2 >= 7 && verify2 <= 9))
							{
								mn2 = dir + "\\" + mw.title + "_" + load_n[verify2] + "_y_MN.csv";
							}
							else
							{
								mn2 = dir + "\\" + mw.title + "_" + load_n[verify2] + "R_MN.csv";
							}
						}
						lname2 = load_n[verify2];
						// The base arguments name the model, the three output files, parm and
						// default1, and always pass -df 1 -mode 1.
						ARG = "-t \"" + model + "\" -o \"" + trj2 + "\" -p \"" + parm + "\" -d \"" + dataout2 + "\" -mn \"" + mn2 + "\" -i \"" + default1 + "\" -df 1 -mode 1";
						// After -g comes the floor count, then eight values per floor starting at
						// index 1, with the dx and dy values written to three decimals; a floor
						// count of 0 leaves only "-g 0".
						ARG = ARG + " -g " + mw.floor_number.ToString();
						for (int i = 1; i <= mw.floor_number; i++)
						{
							ARG = ARG + " " + x1[i].ToString() + " " + x2[i].ToString() + " " + y1[i].ToString() + " " + y2[i].ToString() + " " + dx1[i].ToString("F3") + " " + dx2[i].ToString("F3") + " " + dy1[i].ToString("F3") + " " + dy2[i].ToString("F3");
						}
						// The anchor option is added only when mw.ufo is set and comboBox2 is on
						// index 2, passing textBox2's text as typed.
						if (mw.ufo && comboBox2.SelectedIndex == 2)//UFOありの時
						{
							ARG = ARG + " -anker " + textBox2.Text;
						}

						ProcessStartInfo info = new ProcessStartInfo();
						info.FileName = Application.StartupPath + "\\calc.exe";
						info.CreateNoWindow = true;
						info.UseShellExecute = false;
						// Standard output must be redirected, with UseShellExecute off, for
						// BeginOutputReadLine to deliver lines to dataReceived2.
						info.RedirectStandardOutput = true;
						// With grade_type "R", cases 4 to 6 and 10 to 12 (the ones using the bare
						// or "R" load files) run at amplitude 1.0 with the end time from end_time;
						// every other case uses the amplitude in textBox9.
						if (grade_type == "R" && ((verify2 >= 4 && verify2 <= 6) || (verify2 >= 10 && verify2 <= 12)))
						{
							info.Arguments = ARG + " -calc " + check + " -l \"" + load2 + "\" -amp 1.0 -endt " + end_time.Text;
						}
						else
						{
							info.Arguments = ARG + " -calc " + check + " -l \"" + load2 + "\" -amp " + textBox9.Text;
						}
						// The output and exit handlers are attached right after the start, and
						// EnableRaisingEvents is set last so that process_Exited2 is raised when
						// the run ends.
						proc2 = Process.Start(info);
						proc2.OutputDataReceived += new DataReceivedEventHandler(dataReceived2);
						proc2.BeginOutputReadLine();
						proc2.Exited += new EventHandler(process_Exited2);
						proc2.EnableRaisingEvents = true;
					}
				}
				else
				{
					// Reached when check is one of the listed values or verify is 0: the work
					// directory is deleted recursively and any failure is ignored.
					try
					{
						dir.Delete(true);
					}
					catch
					{

					}
				}
			}
		}
		/// <summary>
		/// Same steps as setPB2 for slot 3, using str3, mode3, verify3, chart7 and chart8, and
		/// starting proc3 with dataReceived3 and process_Exited3. One difference: after case 12,
		/// label23 shows the finished text whenever verify passes 12, not only when the final
		/// verdict is produced.
		/// </summary>
		void setPB3()
		{
			int floor = 1;
			if (mode3 == 1)//パーセント
			{
				
				if (verify3 <= 6)
				{
					state3.Text = lname3 + "\r\nX方向\r\n" + str3.Substring((str3.Length - 6), 5) + "%";
				}
				else
				{
					state3.Text = lname3 + "\r\nY方向\r\n" + str3.Substring((str3.Length - 6), 5) + "%";
				}
				// Same check list as in mode 3: for these values the chart8 waveform cursor stays
				// put.
				if (check != -6 && check != -4 && check != -2 && check != 1 && check != 2 && check != 4 && check != 6)
				{
					//waveView波形表示
					wave_now(double.Parse(str3.Substring((str3.Length - 6), 5)) / 100 * t_max, chart8);
				}
			}
			
			else if (mode3 == 2)//最大
			{
                result1.AppendText(str3 + "\r\n");
				if (graph)
                {
					if (mw.AUTO_filename == "")
                    {
						if (str3 != null)
						{
							//最大層間変形角求める
							if (str3.Length > 0 && str3.Contains("dx"))
							{
								// Floor index comes from the digits before "F"; the dx and dy
								// parsing below writes to the same shared x_max and y_max as slot
								// 2 but plots into chart7.
								floor = int.Parse(str3.Substring(0, str3.IndexOf("F")));
								if (floor == 1)
								{
									count++;
								}
								if (initial == 0)
								{
									x_max[floor] = 0;
									initial = 1;
								}
								//dx1F: エリア名
								str3 = str3.Remove(0, str3.IndexOf(":") + 1);
								string x;
								x = str3;
								x = x.Substring(0, str3.IndexOf("m"));
								if (Math.Abs(double.Parse(x)) > x_max[floor])
								{
									x_max[floor] = Math.Abs(double.Parse(x));
								}
								str3 = str3.Remove(0, str3.IndexOf(":") + 1);
								string y;
								y = str3;
								y = y.Substring(0, str3.IndexOf("k"));

								DataPoint point = new DataPoint(double.Parse(x) * 1000, double.Parse(y));
								chart7.Series[plot_x[floor]].Points.Add(point);

							}
							//最大層間変形角
							if (str3.Length > 0 && str3.Contains("dy"))
							{
								// Runs on str3 as left by the dx block, so a line with both
								// markers is tested on its remaining text only.
								floor = int.Parse(str3.Substring(0, str3.IndexOf("F")));

								if (initial == 0)
								{

									y_max[floor] = 0;
									initial = 1;
								}
								//dx1F: エリア名
								str3 = str3.Remove(0, str3.IndexOf(":") + 1);
								string x;
								x = str3;
								x = x.Substring(0, str3.IndexOf("m"));
								if (Math.Abs(double.Parse(x)) > y_max[floor])
								{
									y_max[floor] = Math.Abs(double.Parse(x));
								}
								str3 = str3.Remove(0, str3.IndexOf(":") + 1);
								string y;
								y = str3;
								y = y.Substring(0, str3.IndexOf("k"));

								DataPoint point = new DataPoint(double.Parse(x) * 1000, double.Parse(y));
								chart7.Series[plot_y[floor]].Points.Add(point);

							}
						}
					}	
                }
			}

			else if (mode3 == 3)
			{
				// Increments the counter shared with slot 2, so the two slots never take the same
				// case number from one step.
				if (verify <= 12 && verify > 0)
				{
					verify++;
				}
				if ((check != -6 && check != -4 && check != -2 && check != 1 && check != 2 && check != 4 && check != 6) && verify > 0)
				{
					label25.Text = "";

					//max値抽出
					Movie.Calc_max(dataout3, verify3);
					v_finish[verify3] = true;
					judge_grade();
					// From here on verify3 names the case this slot starts next; Calc_max above
					// has already consumed the finished case's file.
					verify3 = verify;

					//判定用
					if (verify > 12)
					{
						trj3 = "";
						dataout3 = "";
						mn3 = "";
						progressBar1.Value = 100;
						// Unlike slot 2, the finished text is set before the cases 9 to 12 check,
						// so it appears even while another slot is still running.
						label23.Text = "判定終了";
						label25.Text = "";
						// Only the slot whose handler sees cases 9 to 12 all done, with
						// verify_finish still false, writes the grade or deletes the directory.
						if (!verify_finish && v_finish[9] && v_finish[10] && v_finish[11] && v_finish[12])
						{
							verify_finish = true;
							if (grade_value >= 20)
							{
								grade_output("S");
							}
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
					}
					else//miniの場合
					{
						//mini検証用グラフ更新
						label27.Text = "最大層間変形角: 1/" + grade_angle.ToString("F0") + "rad. \r\n\r\n";
						Movie.out_wave = "";

						// Reads the trajectory of the case just finished before trj3 is reassigned
						// below.
						Movie.Read_trj(trj3);

						Graph_update(chart7, 3);

						if (mw.culture.ToLower().Contains("ja"))
						{
							Chart_initial2(chart8, "時間[秒]", "加速度 [gal]", "x", "y", "z");
							wave_change2(chart7, chart8, 1, verify3);
							chart8.Series.Add("入力中");
						}
						else
						{
							Chart_initial2(chart8, "Time[sec]", "Acc.[cm/s/s]", "x", "y", "z");
							wave_change2(chart7, chart8, 1, verify3);
							chart8.Series.Add("Input");
						}

						if (mw.culture.ToLower().Contains("ja"))
						{
							Chart_initial(chart7, "層X", "層Y");
						}
						else
						{
							Chart_initial(chart7, "story X", "story Y");
						}
						result1.Text = "";
						judge = "";
						// Path selection mirrors slot 2: the suffix rule on grade_type and verify3
						// decides between "_x"/"_y" names and bare or "R" names.
						if (verify3 <= 6)//X方向
						{
							if (grade_type == "S" || (grade_type == "R" && verify3 <= 3) || (verify3 >= 7 && verify3 <= 9))
							{
								load3 = Application.StartupPath + "\\wave2\\load_" + load_n[verify3] + "_x.csv";
							}
							else
							{
								load3 = Application.StartupPath + "\\wave2\\load_" + load_n[verify3] + ".csv";
							}
							label25.Text += verify3 + "/12: " + load_n[verify3].Substring(0, load_n[verify3].Length) + " X方向 入力中";
							if (grade_type == "S" || (grade_type == "R" && verify3 <= 3) || (verify3 >= 7 && verify3 <= 9))
							{
								trj3 = dir + "\\" + mw.title + "_" + load_n[verify3] + "_x.trj";
							}
							else
							{
								trj3 = dir + "\\" + mw.title + "_" + load_n[verify3] + ".trj";
							}
							if (mw.culture.ToLower().Contains("ja"))
							{
								if (grade_type == "S" || (grade_type == "R" && verify3 <= 3) || (verify3 >= 7 && verify3 <= 9))
								{
									dataout3 = dir + "\\" + mw.title + "_" + load_n[verify3] + "_x_応力.csv";
								}
								else
								{
									dataout3 = dir + "\\" + mw.title + "_" + load_n[verify3] + "_応力.csv";
								}
							}
							else
							{
								if (grade_type == "S" || (grade_type == "R" && verify3 <= 3) || (verify3 >= 7 && verify3 <= 9))
								{
									dataout3 = dir + "\\" + mw.title + "_" + load_n[verify3] + "_x_stress.csv";
								}
								else
								{
									dataout3 = dir + "\\" + mw.title + "_" + load_n[verify3] + "_stress.csv";
								}
							}
							if (grade_type == "S" || (grade_type == "R" && verify3 <= 3) || (verify3 >= 7 && verify3 <= 9))
							{
								mn3 = dir + "\\" + mw.title + "_" + load_n[verify3] + "_x_MN.csv";
							}
							else
							{
								mn3 = dir + "\\" + mw.title + "_" + load_n[verify3] + "_MN.csv";
							}
						}
						else//Y方向
						{
							if (grade_type == "S" || (grade_type == "R" && verify3 <= 3) || (verify3 >= 7 && verify3 <= 9))
							{
								load3 = Application.StartupPath + "\\wave2\\load_" + load_n[verify3] + "_y.csv";
							}
							else
							{
								load3 = Application.StartupPath + "\\wave2\\load_" + load_n[verify3] + "R.csv";
							}
							label25.Text += verify3 + "/12: " + load_n[verify3].Substring(0, load_n[verify3].Length) + " Y方向 入力中";
							if (grade_type == "S" || (grade_type == "R" && verify3 <= 3) || (verify3 >= 7 && verify3 <= 9))
							{
								trj3 = dir + "\\" + mw.title + "_" + load_n[verify3] + "_y.trj";
							}
							else
							{
								trj3 = dir + "\\" + mw.title + "_" + load_n[verify3] + "R.trj";
							}
							if (mw.culture.ToLower().Contains("ja"))
							{
								if (grade_type == "S" || (grade_type == "R" && verify3 <= 3) || (verify3 >= 7 && verify3 <= 9))
								{
									dataout3 = dir + "\\" + mw.title + "_" + load_n[verify3] + "_y_応力.csv";
								}
								else
								{
									dataout3 = dir + "\\" + mw.title + "_" + load_n[verify3] + "R_応力.csv";
								}
							}
							else
							{
								if (grade_type == "S" || (grade_type == "R" && verify3 <= 3) || (verify3 >= 7 && verify3 <= 9))
								{
									dataout3 = dir + "\\" + mw.title + "_" + load_n[verify3] + "_y_stress.csv";
								}
								else
								{
									dataout3 = dir + "\\" + mw.title + "_" + load_n[verify3] + "R_stress.csv";
								}
							}
							if (grade_type == "S" || (grade_type == "R" && verify3 <= 3) || (verify3 >= 7 && verify3 <= 9))
							{
								mn3 = dir + "\\" + mw.title + "_" + load_n[verify3] + "_y_MN.csv";
							}
							else
							{
								mn3 = dir + "\\" + mw.title + "_" + load_n[verify3] + "R_MN.csv";
							}
						}
						lname3 = load_n[verify3];
						// ARG is a shared field, rebuilt from scratch here, so it holds whichever
						// slot launched last.
						ARG = "-t \"" + model + "\" -o \"" + trj3 + "\" -p \"" + parm + "\" -d \"" + dataout3 + "\" -mn \"" + mn3 + "\" -i \"" + default1 + "\" -df 1 -mode 1";
						ARG = ARG + " -g " + mw.floor_number.ToString();
						for (int i = 1; i <= mw.floor_number; i++)
						{
							ARG = ARG + " " + x1[i].ToString() + " " + x2[i].ToString() + " " + y1[i].ToString() + " " + y2[i].ToString() + " " + dx1[i].ToString("F3") + " " + dx2[i].ToString("F3") + " " + dy1[i].ToString("F3") + " " + dy2[i].ToString("F3");
						}
						if (mw.ufo && comboBox2.SelectedIndex == 2)//UFOありの時
						{
							ARG = ARG + " -anker " + textBox2.Text;
						}

						ProcessStartInfo info = new ProcessStartInfo();
						info.FileName = Application.StartupPath + "\\calc.exe";
						info.CreateNoWindow = true;
						info.UseShellExecute = false;
						info.RedirectStandardOutput = true;
						// Same amplitude rule as slot 2: with grade_type "R", cases 4 to 6 and 10
						// to 12 use 1.0 and an end time.
						if (grade_type == "R" && ((verify3 >= 4 && verify3 <= 6) || (verify3 >= 10 && verify3 <= 12)))
						{
							info.Arguments = ARG + " -calc " + check + " -l \"" + load3 + "\" -amp 1.0 -endt " + end_time.Text;
						}
						else
						{
							info.Arguments = ARG + " -calc " + check + " -l \"" + load3 + "\" -amp " + textBox9.Text;
						}
						// Handlers are wired after the start; stdout lines go to dataReceived3 and
						// the exit goes to process_Exited3.
						proc3 = Process.Start(info);
						proc3.OutputDataReceived += new DataReceivedEventHandler(dataReceived3);
						proc3.BeginOutputReadLine();
						proc3.Exited += new EventHandler(process_Exited3);
						proc3.EnableRaisingEvents = true;
					}
				}
				else
				{
					// Reached when the check value is in the listed set or verify is 0; the
					// directory removal ignores any exception.
					try
					{
						dir.Delete(true);
					}
					catch
					{

					}
				}
			}
		}
	}
}
