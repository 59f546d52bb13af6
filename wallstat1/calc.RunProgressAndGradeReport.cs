/*
 * Responds to text that a running calculation leaves in str, and mode chooses the branch. Mode 1
 * moves the progress bar and percentage label, and outside trial runs it moves the wave marker in
 * chart2. Mode 2 echoes the line into result1, plots displacement/force points into chart1 while
 * tracking per-floor maxima, and shows the speed-mode label. Mode 3 closes a run: it shows the
 * maximum summary, rebuilds the graphs and, depending on comboBox3 and judge, starts the next run
 * through do_calc or do_calc_threads. grade_output2 fills an embedded Excel template with grade
 * results and exports it as a PDF.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;

namespace wallstat1 {
    public partial class calc : Form {
        /// <summary>
        /// Latest line from the calculation; setPB reads it and in mode 2 cuts it down with Remove
        /// as fields are parsed, so its content changes during the call.
        /// </summary>
        private string str;
        /// <summary>
        /// Selects the setPB branch: 1 updates progress, 2 handles one result line, 3 handles the
        /// end of a run; other values do nothing.
        /// </summary>
        private int mode;
        /// <summary>
        /// Run stage code: -6, -4, -2, 1, 2, 4 and 6 are trial runs, the rest are real runs, as the
        /// label texts in setPB pair them (trial -2 with real -1, trial 4 with real 5, and so on).
        /// </summary>
        private int check;
        private DirectoryInfo dir;
        /// <summary>
        /// While 0, the next parsed point resets its floor's maximum to 0 and sets this to 1, so
        /// only the first point of a run clears a maximum.
        /// </summary>
        private int initial;
        /// <summary>
        /// Length of the time axis; mode 1 scales the percentage by it, e.g. 50.00% with t_max 20
        /// gives 10 for wave_now.
        /// </summary>
        private double t_max;
        /// <summary>
        /// Counts result lines for floor 1 in the X direction.
        /// </summary>
        private int count;
        private TextBox speed;
        private ProgressBar progressBar1;
        private Label label23;
        private Label label25;
        private Button button8;
        private TextBox result1;
        /// <summary>
        /// Index used for load_n and the Movie.maxx_p/maxx_d arrays when the grade report is
        /// written.
        /// </summary>
        private int maxx_verify;
        /// <summary>
        /// Written to the report multiplied by 1000 with no decimals, e.g. 0.0456 becomes "46".
        /// </summary>
        private double maxx_max;
        private ComboBox comboBox3;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart1;
        private Label label27;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart2;
        private TextBox textBox9;
        /// <summary>
        /// Outcome of the finished run, "OK" or "NG", read in mode 3; it is cleared to "" before
        /// each follow-up run is started.
        /// </summary>
        private string judge;
        private input_wm input_wm = new input_wm();
        private int[] x1 = new int[100];
        private int[] x2 = new int[100];
        /// <summary>
        /// When false, mode 2 still echoes lines but plots nothing into chart1.
        /// </summary>
        private bool graph;
        /// <summary>
        /// Thirteen names indexed by maxx_verify when the report is filled.
        /// </summary>
        private string[] load_n = new string[13];
        /// <summary>
        /// Picks the picture for the report and is written as "S" plus the number, e.g. 60 gives
        /// "S60".
        /// </summary>
        private int grade_value;
        /// <summary>
        /// Written as the denominator of "1 / N" in the report.
        /// </summary>
        private double grade_angle;
        /// <summary>
        /// Runs once per message from the calculation; what it does depends on mode, check, judge,
        /// verify and comboBox3. In mode 3 it may start the next run itself, so one finished trial
        /// can lead straight into the real run.
        /// </summary>
        private void setPB() {
            // Floor index used for the series lookup, replaced by the number parsed from each dx
            // or dy line.
            int a = 1;
            if (mode == 1) {
                // Reads the percentage from the tail of str: for a line ending "45.67%x", the four
                // characters from six before the end are "45.6", which parses to 45.6 and is
                // truncated to 45 for the bar, while the label gets the five characters "45.67".
                this.progressBar1.Value = (int)double.Parse(str.Substring(str.Length - 6, 4));
                label23.Text = str.Substring(str.Length - 6, 5) + "%";
                // Only non-trial codes move the wave marker; trial runs just update the bar and
                // label.
                if (check != -6 && check != -4 && check != -2 && check != 1 && check != 2 && check != 4 && check != 6) {
                    // Percentage turned into a time on the t_max axis, e.g. 45.67% of 20 gives
                    // 9.134.
                    wave_now(double.Parse(str.Substring(str.Length - 6, 5)) / 100.0 * t_max, chart2);
                    return;
                }
                
            } else if (mode == 2) {
                // Echoed before parsing, because the parsing below removes text from str.
                result1.AppendText(str + Environment.NewLine);
                //グラフ作成中の処理
                //グラフ作成途中、変位量比較中は表に計算結果をリアルタイム表示しない
                if (graph && mw.AUTO_filename == "" && str != null) {
                    string s1, s2;
                    if (str.Length > 0 && str.Contains("dx")) {
                        // Floor number is the integer before the first "F", e.g. a line starting
                        // "3F" gives floor 3.
                        a = int.Parse(str.Substring(0, str.IndexOf("F")));
                        //最初のプロットデータの変位から順に取得して出力
                        if (a == 1) {
                            // Floor 1 X lines are the ones counted.
                            count++;
                        }
                        if (initial == 0) {
                            x_max[a] = 0;
                            initial = 1;
                        }
                        // Drops everything up to and including the first colon, so str now starts
                        // with the displacement.
                        str = str.Remove(0, str.IndexOf(":") + 1);
                        s1 = str;
                        // The index is taken from str, which equals s1 here; for a remainder
                        // "0.0123m:45.6kN" this gives "0.0123".
                        s1 = s1.Substring(0, str.IndexOf("m"));
                        // Keeps the largest absolute displacement per floor, so -0.02 after 0.015
                        // raises the maximum to 0.02.
                        if (Math.Abs(double.Parse(s1)) > x_max[a]) {
                            x_max[a] = Math.Abs(double.Parse(s1));
                        }
                        // Removes the displacement and its colon, leaving e.g. "45.6kN", and s2
                        // becomes "45.6" below.
                        str = str.Remove(0, str.IndexOf(":") + 1);
                        s2 = str;
                        s2 = s2.Substring(0, str.IndexOf("k"));
                        // X is the displacement times 1000 and Y is the force, so "0.0123" and
                        // "45.6" give the point (12.3, 45.6).
                        System.Windows.Forms.DataVisualization.Charting.DataPoint p = new System.Windows.Forms.DataVisualization.Charting.DataPoint(double.Parse(s1) * 1000, double.Parse(s2));
                        // plot_x maps the floor number to its X series in chart1.
                        chart1.Series[plot_x[a]].Points.Add(p);
                    }
                    // Tested on str as it stands now; after a dx line str holds only its shortened
                    // tail, so this block runs only if that tail still contains "dy".
                    if (str.Length > 0 && str.Contains("dy")) {
                        a = int.Parse(str.Substring(0, str.IndexOf("F")));
                        if (initial == 0) {
                            y_max[a] = 0;
                            initial = 1;
                        }
                        str = str.Remove(0, str.IndexOf(":") + 1);
                        s1 = str;
                        s1 = s1.Substring(0, str.IndexOf("m"));
                        if (Math.Abs(double.Parse(s1)) > y_max[a]) {
                            y_max[a] = Math.Abs(double.Parse(s1));
                        }
                        str = str.Remove(0, str.IndexOf(":") + 1);
                        s2 = str;
                        s2 = s2.Substring(0, str.IndexOf("k"));
                        System.Windows.Forms.DataVisualization.Charting.DataPoint p = new System.Windows.Forms.DataVisualization.Charting.DataPoint(double.Parse(s1) * 1000, double.Parse(s2));
                        // plot_y maps the floor number to its Y series, so X and Y results of one
                        // floor go to separate series.
                        chart1.Series[plot_y[a]].Points.Add(p);
                    }
                }
                
                //層間変形角試計算の場合、表示しない
                if (verify == 0) {
                    // Japanese labels are chosen when the culture name contains "ja"; any other
                    // culture gets the English labels below.
                    if (mw.culture.ToLower().Contains("ja")) {
                        // Each trial code sits next to the real code it leads to in auto mode,
                        // e.g. trial -2 and real -1 both carry x25.
                        if (check == -2) {
                            label25.Text = "試計算中_高速x25";
                        } else if (check == -1) {
                            label25.Text = "高速モードx25";
                        } else if (check == -4) {
                            label25.Text = "試計算中_高速x20";
                        } else if (check == -3) {
                            label25.Text = "高速モードx20";
                        } else if (check == -6) {
                            label25.Text = "試計算中_高速x15";
                        } else if (check == -5) {
                            label25.Text = "高速モードx15";
                        } else if (check == 1) {
                            label25.Text = "試計算中_高速x10";
                        } else if (check == 0) {
                            label25.Text = "高速モードx10";
                        } else if (check == 2) {
                            label25.Text = "試計算中_高速x5";
                        } else if (check == 3) {
                            label25.Text = "高速モードx5";
                        } else if (check == 4) {
                            label25.Text = "試計算_安定";
                        } else if (check == 5) {
                            label25.Text = "安定モード";
                        } else if (check == 6) {
                            label25.Text = "試計算_最安定";
                        } else if (check == 7) {
                            label25.Text = "最安定モード";
                        } else if (check == 8) {
                            label25.Text = "2倍安定モード";
                        } else if (check == 9) {
                            label25.Text = "5倍安定モード";
                        } else if (check == 10) {
                            label25.Text = "10倍安定モード";
                        }
                    } else {
                        if (check == -2) {
                            label25.Text = "Trial Calc. x25";
                        } else if (check == -1) {
                            label25.Text = "High speed x25";
                        } else if (check == -4) {
                            label25.Text = "Trial Calc. x20";
                        } else if (check == -3) {
                            label25.Text = "High speed x20";
                        } else if (check == -6) {
                            label25.Text = "Trial Calc. x15";
                        } else if (check == -5) {
                            label25.Text = "High speed x15";
                        } else if (check == 1) {
                            label25.Text = "Trial Calc. x10";
                        } else if (check == 0) {
                            label25.Text = "High speed x10";
                        } else if (check == 2) {
                            label25.Text = "Trial Calc. x5";
                        } else if (check == 3) {
                            label25.Text = "High speed x5";
                        } else if (check == 4) {
                            label25.Text = "Trial Calc. x2";
                        } else if (check == 5) {
                            label25.Text = "Stable speed x2";
                        } else if (check == 6) {
                            label25.Text = "Trial Calc. x1";
                        } else if (check == 7) {
                            label25.Text = "Stable speed x1";
                        } else if (check == 8) {
                            label25.Text = "2 times stable x0.5";
                        } else if (check == 9) {
                            label25.Text = "5 times stable x0.2";
                        } else if (check == 10) {
                            label25.Text = "10 times stable x0.1";
                        }
                    }
                }
            } else if (mode == 3) {
                // End of a run, reached for trial runs as well as real runs.
                if (mw.culture.ToLower().Contains("ja")) {
                    label23.Text = "計算終了";
                } else {
                    label23.Text = "Calc. end";
                }
                label25.Text = "";
                // button8 is hidden once the run has ended.
                button8.Visible = false;
                if (verify == 0) {
                    this.label27.Text = "";
                }
                //層間変形角試計算の場合、ここに来ない
                if (check != -6 && check != -4 && check != -2 && check != 1 && check != 2 && check != 4 && check != 6 && verify == 0) {
                    // The summary of maxima comes from Movie.Calc_max over dataout, and the batch
                    // output below builds its result row from this text.
                    label27.Text = Movie.Calc_max(dataout, 0);
                    //背景の生成
                    if (!push) {
                        Movie.out_wave = "";
                        // The trajectory is read before Graph_update so that chart1 is redrawn
                        // from the finished run.
                        Movie.Read_trj(trj);
                        Graph_update(chart1, 3);
                        //応答図
                        if (mw.ver == "CLT" || (mw.ver == "N" && check == 20)) {
                            file_combine(trj + "2");
                        }
                    } else {
                        Movie.out_wave = "";
                        Movie.Read_trj(trj);
                        Graph_update(chart1, 3);
                        if (mw.ver == "CLT" || (mw.ver == "N" && check == 20)) {
                            file_combine(trj + "2");
                        }
                    }
                    if (mw.ver == "gartevex") {
                        System.Media.SystemSounds.Asterisk.Play();
                    }
                    // the run the reports read (計算書出力)
                    Output.trj_x1 = trj;
                    // Cleared so the next run starts with an empty trajectory, data output and
                    // name.
                    trj = "";
                    dataout = "";
                    mn = "";
                    // With an automatic input file the program writes one result row and exits, so
                    // no follow-up run below is started.
                    if (mw.AUTO_filename != "") {
                        if (mw.RESULT_filename != "") {
                            // The second StreamWriter argument is its append flag, so
                            // mw.result_clear decides whether rows pile up in the file or replace
                            // it.
                            StreamWriter sw = new StreamWriter(mw.RESULT_filename, mw.result_clear, Encoding.Default);
                            // Line breaks, full-width colons, slashes, equals signs and spaces all
                            // become commas, giving one CSV row after the title, e.g. "Max=1/120"
                            // becomes "Max,1,120".
                            sw.Write(mw.title + "," + label27.Text.Replace("\n\r", ",").Replace("\r\n", ",").Replace("：", ",").Replace("/", ",").Replace("=", ",").Replace(" ", ",") + "\r\n");
                            sw.Close();
                        }
                        Application.Exit();
                    }
                }

                // In auto select, a trial that ends "OK" is followed by its real run, and a trial
                // that ends "NG" by the next slower trial.
                if (comboBox3.Text == "自動選択" || comboBox3.Text == "Auto select") {
                    //自動選択の処理
                    if (judge == "OK") {
                        // A finished real run has a non-trial code and so starts nothing more.
                        if (check == -6 || check == -4 || check == -2 || check == 1 || check == 2 || check == 4 || check == 6) {
                            // With verify 0 the real run goes through do_calc; otherwise it goes
                            // through do_calc_threads.
                            if (verify == 0) {
                                // The trial's output is cleared so the real run's lines do not mix
                                // with it in result1.
                                this.result1.Text = "";
                                judge = "";
                                // Trial-to-real map: -2 to -1, -4 to -3, -6 to -5, 1 to 0, 2 to 3,
                                // 4 to 5, and 6 to 7.
                                if (check == -2) {
                                    check = -1;
                                } else if (check == -4) {
                                    check = -3;
                                } else if (check == -6) {
                                    check = -5;
                                } else if (check == 1) {
                                    check = 0;
                                } else if (check == 2) {
                                    check = 3;
                                } else if (check == 4) {
                                    check = 5;
                                } else {
                                    check = 7;
                                }
                                do_calc(check, 0);
                            } else {
                                this.result1.Text = "";
                                judge = "";
                                if (check == -2) {
                                    check = -1;
                                } else if (check == -4) {
                                    check = -3;
                                } else if (check == -6) {
                                    check = -5;
                                } else if (check == 1) {
                                    check = 0;
                                } else if (check == 2) {
                                    check = 3;
                                } else if (check == 4) {
                                    check = 5;
                                } else {
                                    check = 7;
                                }
                                do_calc_threads(check);
                            }
                        }
                        
                    } else if (judge == "NG") {
                        // After a failed trial the chain runs -2, -4, -6, 1, 2, 4, 6, each a
                        // slower trial; a failure at 6 ends with a message instead of a new run.
                        if (check == -2 || check == -4 || check == -6 || check == 1 || check == 2 || check == 4 || check == 6) {
                            if (check == -2) {
                                check = -4;
                                judge = "";
                                do_calc(-4, 0);
                            } else if (check == -4) {
                                check = -6;
                                judge = "";
                                do_calc(-6, 0);
                            } else if (check == -6) {
                                check = 1;
                                judge = "";
                                do_calc(1, 0);
                            } else if (check == 1) {
                                check = 2;
                                judge = "";
                                do_calc(2, 0);
                            } else if (check == 2) {
                                check = 4;
                                judge = "";
                                do_calc(4, 0);
                            } else if (check == 4) {
                                check = 6;
                                judge = "";
                                do_calc(6, 0);
                            } else if (check == 6) {
                                // This message sends the user to the advanced settings, because no
                                // slower trial is left.
                                if (mw.culture.ToLower().Contains("ja")) {
                                    label23.Text = "異常終了。拡張設定で試計算省略・最安定モードを試してください";
                                } else {
                                    label23.Text = "Not stabled. Please try advanced settng, omit trial and stable speed";
                                }
                            } else {
                                if (mw.culture.ToLower().Contains("ja")) {
                                    label23.Text = "異常終了";
                                } else {
                                    label23.Text = "Not stabled";
                                }
                            }
                        }
                    }
                } else if (comboBox3.Text == "高速x25" || comboBox3.Text == "High speed x25") {
                    //高速モードの処理
                    if (judge == "OK" && check == -2) {
                        this.result1.Text = "";
                        check = -1;
                        judge = "";
                        do_calc(-1, 0);
                    } else if (judge == "NG") {
                        if (mw.culture.ToLower().Contains("ja")) {
                            label23.Text = "異常終了。拡張設定で試計算省略・最安定モードを試してください";
                        } else {
                            label23.Text = "Not stabled. Please try advanced settng, omit trial and stable speed";
                        }
                    }
                } else if (comboBox3.Text == "高速x20" || comboBox3.Text == "High speed x20") {
                    //高速モードの処理
                    if (judge == "OK" && check == -4) {
                        this.result1.Text = "";
                        check = -3;
                        judge = "";
                        do_calc(-3, 0);
                    } else if (judge == "NG") {
                        if (mw.culture.ToLower().Contains("ja")) {
                            label23.Text = "異常終了。拡張設定で試計算省略・最安定モードを試してください";
                        } else {
                            label23.Text = "Not stabled. Please try advanced settng, omit trial and stable speed";
                        }
                    }
                } else if (comboBox3.Text == "高速x15" || comboBox3.Text == "High speed x15") {
                    //高速モードの処理
                    if (judge == "OK" && check == -6) {
                        this.result1.Text = "";
                        check = -5;
                        judge = "";
                        do_calc(-5, 0);
                    } else if (judge == "NG") {
                        if (mw.culture.ToLower().Contains("ja")) {
                            label23.Text = "異常終了。拡張設定で試計算省略・最安定モードを試してください ";
                        } else {
                            label23.Text = "Not stabled. Please try advanced settng, omit trial and stable speed";
                        }
                    }
                } else if (comboBox3.Text == "高速x10" || comboBox3.Text == "High speed x10") {
                    //高速モードの処理
                    if (judge == "OK" && check == 1) {
                        this.result1.Text = "";
                        check = 0;
                        judge = "";
                        do_calc(0, 0);
                    } else if (judge == "NG") {
                        label23.Text = "異常終了。解析モデルを見直してください";
                    }
                } else if (comboBox3.Text == "高速x5" || comboBox3.Text == "High speed x5") {
                    if (judge == "OK" && check == 2) {
                        this.result1.Text = "";
                        check = 3;
                        judge = "";
                        do_calc(3, 0);
                    } else if (judge == "NG") {
                        if (mw.culture.ToLower().Contains("ja")) {
                            label23.Text = "異常終了。拡張設定で試計算省略・最安定モードを試してください";
                        } else {
                            label23.Text = "Not stabled. Please try advanced settng, omit trial and stable speed";
                        }
                    }
                } else if (comboBox3.Text == "安定x2" || comboBox3.Text == "Stable speed x2") {
                    if (judge == "OK" && check == 4) {
                        this.result1.Text = "";
                        check = 5;
                        judge = "";
                        do_calc(5, 0);
                    } else if (judge == "NG") {
                        if (mw.culture.ToLower().Contains("ja")) {
                            label23.Text = "異常終了。拡張設定で試計算省略・最安定モードを試してください";
                        } else {
                            label23.Text = "Not stabled. Please try advanced settng, omit trial and stable speed";
                        }
                    }
                } else if (comboBox3.Text == "最安定x1" || comboBox3.Text == "Stable speed x1") {
                    if (judge == "OK" && check == 6) {
                        this.result1.Text = "";
                        check = 7;
                        judge = "";
                        do_calc(7, 0);
                    } else if (judge == "NG") {
                        if (mw.culture.ToLower().Contains("ja")) {
                            label23.Text = "異常終了。拡張設定で試計算省略・最安定モードを試してください";
                        } else {
                            label23.Text = "Not stabled. Please try advanced settng, omit trial and stable speed";
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Asks whether to build the grade report, then fills the embedded template, exports the
        /// result as a PDF the user names and closes Excel; if the user answers No, nothing
        /// happens.
        /// </summary>
        private void grade_output2(string kind = "S") {

            //グレードの評価書出力モード
            if (MessageBox.Show("計算が終了しました。評価書を作成しますか？", "質問", 
                MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, 
                MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
                // Asks for the name once if none is saved and the entry form is not already open;
                // ShowDialog blocks until it closes.
                if (Properties.Settings.Default.wm6name == "" && !input_wm.Visible) {
                    input_wm.TopMost = true;
                    input_wm.ShowDialog(this);
                }
                // The interop objects are kept in separate variables so that each can be released
                // at the end.
                Microsoft.Office.Interop.Excel.Application excel = null;
                Microsoft.Office.Interop.Excel.Workbooks workbooks = null;
                Microsoft.Office.Interop.Excel.Sheets wss = null;
                Microsoft.Office.Interop.Excel.Workbook workbook = null;
                Microsoft.Office.Interop.Excel.Worksheet worksheet = null;
                //Excel オブジェクトの作成
                excel = new Microsoft.Office.Interop.Excel.Application();
                excel.DisplayAlerts = true;
                workbooks = excel.Workbooks;

                // The embedded template is written to temp.xlsx in the current directory;
                // Path.GetFullPath on the same name resolves against that directory, so Open finds
                // the file just written.
                File.WriteAllBytes(Directory.GetCurrentDirectory() + "\\temp.xlsx", Properties.Resources.s_grade);
                workbook = workbooks.Open(Path.GetFullPath("temp.xlsx"));
                wss = workbook.Worksheets;
                // Excel collections count from 1, so index 1 is the first sheet; cells[row,
                // column] below is 1-based too.
                worksheet = wss[1] as Microsoft.Office.Interop.Excel.Worksheet;

                Microsoft.Office.Interop.Excel.Range cell = null;
                Microsoft.Office.Interop.Excel.Range cells = null;
                cells = worksheet.Cells;
                int w_width = model_view.w_width;
                int w_height = model_view.w_height;

                //写真
                string tempfile = Path.Combine(System.Windows.Forms.Application.StartupPath, "snap.bmp");
                // The picture is chosen by grade_value and saved to snap.bmp in the startup folder
                // for AddPicture.
                if (grade_value == 180) {
                    Properties.Resources.s120.Save(tempfile);
                }
                if (grade_value == 150) {
                    Properties.Resources.s150.Save(tempfile);
                }
                if (grade_value == 120) {
                    Properties.Resources.s120.Save(tempfile);
                }
                if (grade_value == 90) {
                    Properties.Resources.s90.Save(tempfile);
                }
                if (grade_value == 60) {
                    Properties.Resources.s60.Save(tempfile);
                }
                if (grade_value == 50) {
                    Properties.Resources.s50.Save(tempfile);
                }
                if (grade_value == 40) {
                    Properties.Resources.s40.Save(tempfile);
                }
                if (grade_value == 30) {

                    Properties.Resources.s30.Save(tempfile);
                }
                if (grade_value == 20) {
                    Properties.Resources.s20.Save(tempfile);
                }
                //写真の追加
                worksheet.Shapes.AddPicture(tempfile, Microsoft.Office.Core.MsoTriState.msoFalse,
                    Microsoft.Office.Core.MsoTriState.msoTrue, 0, 0, 65, 86);
                // The picture was embedded (LinkToFile false, SaveWithDocument true) at 0,0 with
                // size 65 by 86 points, so the bitmap is no longer needed.
                File.Delete(tempfile);

                //日付を入れる
                DateTime dt2 = System.DateTime.Now;

                // The grade appears both in the body and in the top-left cell, e.g. "S90".
                cell = cells[4, 4] as Microsoft.Office.Interop.Excel.Range;
                cell.set_Value(System.Reflection.Missing.Value, "S" + grade_value.ToString());
                cell = cells[1, 1] as Microsoft.Office.Interop.Excel.Range;
                cell.set_Value(System.Reflection.Missing.Value, "S" + grade_value.ToString());
                cell = cells[4, 10] as Microsoft.Office.Interop.Excel.Range;
                // Date as a short date string in the current culture.
                cell.set_Value(System.Reflection.Missing.Value, dt2.ToShortDateString());
                //時刻歴波形の結果
                cell = cells[7, 5] as Microsoft.Office.Interop.Excel.Range;
                cell.set_Value(System.Reflection.Missing.Value, (maxx_max * 1000).ToString("F0"));
                cell = cells[8, 5] as Microsoft.Office.Interop.Excel.Range;
                // The leading apostrophe makes Excel keep "1 / 120" as text instead of reading it
                // as a number.
                cell.set_Value(System.Reflection.Missing.Value, "'1 / " + grade_angle.ToString("F0"));
                cell = cells[9, 5] as Microsoft.Office.Interop.Excel.Range;
                cell.set_Value(System.Reflection.Missing.Value, load_n[maxx_verify]);
                cell = cells[10, 5] as Microsoft.Office.Interop.Excel.Range;
                // A direction code of 1 is written as the X direction; any other value is written
                // as Y, after the floor number from maxx_p.
                if (Movie.maxx_d[maxx_verify] == 1) {
                    cell.set_Value(System.Reflection.Missing.Value, Movie.maxx_p[maxx_verify].ToString("F0") + "層X方向");
                } else {
                    cell.set_Value(System.Reflection.Missing.Value, Movie.maxx_p[maxx_verify].ToString("F0") + "層Y方向");
                }
                cell = cells[7, 9] as Microsoft.Office.Interop.Excel.Range;
                cell.set_Value(System.Reflection.Missing.Value, mw.title);
                cell = cells[9, 9] as Microsoft.Office.Interop.Excel.Range;
                cell.set_Value(System.Reflection.Missing.Value, mw.floor_number);
                cell = cells[9, 11] as Microsoft.Office.Interop.Excel.Range;
                cell.set_Value(System.Reflection.Missing.Value, textBox9.Text);
                cell = cells[38, 9] as Microsoft.Office.Interop.Excel.Range;
                cell.set_Value(System.Reflection.Missing.Value, Properties.Settings.Default.wm6name);
                cell = cells[39, 9] as Microsoft.Office.Interop.Excel.Range;
                cell.set_Value(System.Reflection.Missing.Value, Properties.Settings.Default.wm6id);
                cell = cells[40, 11] as Microsoft.Office.Interop.Excel.Range;
                cell.set_Value(System.Reflection.Missing.Value, mw.ver_no);
                //変形履歴集
                for (int i = 1; i <= 12; i++) {
                    cell = cells[14 + i, 4] as Microsoft.Office.Interop.Excel.Range;
                    if (Movie.maxx[i] > 0) {
                        cell.set_Value(System.Reflection.Missing.Value, (mw.w_floor[Movie.maxx_p[i]] - mw.w_floor[Movie.maxx_p[i] - 1]) / Movie.maxx[i]);
                    }
                }
                //ここまでデータ出力
                //ここから印刷処理
                SaveFileDialog dialog1 = new SaveFileDialog();
                if (mw.culture.ToLower().Contains("ja")) {
                    dialog1.Filter = "pdfファイル(*.pdf)|*.pdf|All files(*.*)|*.*";
                    dialog1.Title = "保存先のファイルを選択してください";
                } else {
                    dialog1.Filter = "pdf file(*.pdf)|*.pdf|All files(*.*)|*.*";
                    dialog1.Title = "Please select save file";
                }

                // Cancelling the dialog skips the export but still runs the cleanup below.
                if (dialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                    //ここからpdf出力
                    ((Microsoft.Office.Interop.Excel._Workbook)workbook).ExportAsFixedFormat(
                        Microsoft.Office.Interop.Excel.XlFixedFormatType.xlTypePDF,
                        dialog1.FileName,
                        Microsoft.Office.Interop.Excel.XlFixedFormatQuality.xlQualityStandard);
                    // Opens the PDF in the program registered for that file type.
                    // Mono opens no document itself
                    try
                    {
                        Process.Start(dialog1.FileName);
                    }
                    catch (System.ComponentModel.Win32Exception)
                    {
                        // The path is quoted so a name with spaces stays one argument.
                        Process.Start("xdg-open", "\"" + dialog1.FileName + "\"");
                    }

                }
                //オブジェクトの開放
                Clipboard.Clear();
                // Cells and sheets are released before the workbook is closed, and the workbook
                // objects before Excel quits.
                ReleaseComObject(cell);
                ReleaseComObject(cells);
                ReleaseComObject(worksheet);
                ReleaseComObject(wss);
                ((Microsoft.Office.Interop.Excel._Workbook)workbook).Close();
                ReleaseComObject(workbook);
                workbooks.Close();
                ReleaseComObject(workbooks);

                excel.Quit();
                ReleaseComObject(excel);
                // Deleted only after the workbook is closed and Excel has quit, because Excel
                // keeps the file open while the workbook is open.
                File.Delete(Directory.GetCurrentDirectory() + "\\temp.xlsx");
                if (Properties.Settings.Default.cB8) {
                    // With the cB8 setting on, dir is deleted together with everything in it.
                    this.dir.Delete(true);
                }
            }
        }

    }
}
