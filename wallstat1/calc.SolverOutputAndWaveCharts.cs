/*
 * Runs the screen side of up to five external solver processes and builds the input-motion charts.
 * Each solver's output-line and exit handlers store a progress, message or finished mode in their
 * own fields, set the shared OK/NG judge, and call the matching setPB method on the UI thread.
 * wave_change and wave_change2 fill chart1 with a 5% damped acceleration response spectrum and
 * chart2 with the acceleration time history. They store the unscaled components in the three
 * columns of wave_a and set dt and the end time that the later analysis reads. wave_update lists
 * the load files in the wave combo box, and quit_verify stops every running solver.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing.Drawing2D;
using Point = System.Drawing.Point;

#pragma warning disable IDE1006
#pragma warning disable IDE0060
#pragma warning disable IDE0068
#pragma warning disable IDE0090
#pragma warning disable IDE0051
#pragma warning disable IDE1005

namespace wallstat1
{
    public partial class calc : Form
    {
        /// <summary>
        /// Output handler for the first solver, using str, mode and setPB. A line containing "%" is
        /// progress (mode 1). A line containing OK or NG only sets judge. Any other line is a
        /// message (mode 2). The null that closes the stream is ignored. An empty line misses the
        /// progress test because of its length and so is reported as a message. A line holding both
        /// "%" and OK counts as progress, and judge is left alone.
        /// </summary>
        private void dataReceived(object sender, DataReceivedEventArgs e)//解析用
        {
            // The field keeps the latest line received, including the final null.
            str = e.Data;

            if (str != null)
            {
                if (str.Length > 0 && str.Contains("%"))
                {
                    mode = 1;//進行率
                    // Invoke runs setPB on the UI thread and blocks this reader until it returns,
                    // so the next line cannot change mode before setPB has run.
                    this.Invoke(new PB(setPB));
                }
                else if (str.Contains("OK"))
                {
                    // judge is shared by all five solvers' handlers, so the last OK or NG line
                    // from any of them wins. These lines never reach setPB.
                    judge = "OK";
                }
                else if (str.Contains("NG"))
                {
                    judge = "NG";
                }
                else
                {
                    mode = 2;//メッセージ
                    this.Invoke(new PB(setPB));
                }
            }
        }
        /// <summary>
        /// Same rules as dataReceived, but for the second solver: it uses str1, mode1 and setPB1
        /// and still writes the shared judge.
        /// </summary>
        private void dataReceived1(object sender, DataReceivedEventArgs e)//解析用
        {
            str1 = e.Data;

            if (str1 != null)
            {
                if (str1.Length > 0 && str1.Contains("%"))
                {
                    mode1 = 1;//進行率
                    this.Invoke(new PB(setPB1));
                }
                else if (str1.Contains("OK"))
                {
                    // This writes the same judge field the other four handlers write.
                    judge = "OK";
                }
                else if (str1.Contains("NG"))
                {
                    judge = "NG";
                }
                else
                {
                    mode1 = 2;//メッセージ
                    this.Invoke(new PB(setPB1));
                }
            }
        }
        /// <summary>
        /// Third solver's copy of the handler, using str2, mode2 and setPB2.
        /// </summary>
        private void dataReceived2(object sender, DataReceivedEventArgs e)//解析用
        {
            str2 = e.Data;

            if (str2 != null)
            {
                if (str2.Length > 0 && str2.Contains("%"))
                {
                    mode2 = 1;//進行率
                    this.Invoke(new PB(setPB2));
                }
                else if (str2.Contains("OK"))
                {
                    judge = "OK";
                }
                else if (str2.Contains("NG"))
                {
                    judge = "NG";
                }
                else
                {
                    mode2 = 2;//メッセージ
                    this.Invoke(new PB(setPB2));
                }
            }
        }
        /// <summary>
        /// Fourth solver's copy of the handler, using str3, mode3 and setPB3.
        /// </summary>
        private void dataReceived3(object sender, DataReceivedEventArgs e)//解析用
        {
            str3 = e.Data;

            if (str3 != null)
            {
                if (str3.Length > 0 && str3.Contains("%"))
                {
                    mode3 = 1;//進行率
                    this.Invoke(new PB(setPB3));
                }
                else if (str3.Contains("OK"))
                {
                    judge = "OK";
                }
                else if (str3.Contains("NG"))
                {
                    judge = "NG";
                }
                else
                {
                    mode3 = 2;//メッセージ
                    this.Invoke(new PB(setPB3));
                }
            }
        }
        /// <summary>
        /// Fifth solver's copy of the handler, using str4, mode4 and setPB4.
        /// </summary>
        private void dataReceived4(object sender, DataReceivedEventArgs e)//解析用
        {
            str4 = e.Data;

            if (str4 != null)
            {
                if (str4.Length > 0 && str4.Contains("%"))
                {
                    mode4 = 1;//進行率
                    this.Invoke(new PB(setPB4));
                }
                else if (str4.Contains("OK"))
                {
                    judge = "OK";
                }
                else if (str4.Contains("NG"))
                {
                    judge = "NG";
                }
                else
                {
                    mode4 = 2;//メッセージ
                    this.Invoke(new PB(setPB4));
                }
            }
        }
        /// <summary>
        /// Exit handler of the first solver. It reports mode 3 (finished) after progress 1 and
        /// message 2.
        /// </summary>
        void process_Exited(object sender, EventArgs e)//解析用
        {
            // The parameterless WaitForExit also waits until redirected asynchronous output has
            // been delivered, so setPB sees mode 3 only after the solver's last line has gone
            // through dataReceived.
            proc.WaitForExit();
            mode = 3;
            this.Invoke(new PB(setPB));
        }
        /// <summary>
        /// Exit handler for proc1. It waits for proc1's output, then reports mode1 = 3 through
        /// setPB1.
        /// </summary>
        void process_Exited1(object sender, EventArgs e)//解析用
        {
            proc1.WaitForExit();
            mode1 = 3;
            this.Invoke(new PB(setPB1));
        }
        /// <summary>
        /// Exit handler for proc2. Same order: drain output, set mode2 to 3, then call setPB2.
        /// </summary>
        void process_Exited2(object sender, EventArgs e)//解析用
        {
            proc2.WaitForExit();
            mode2 = 3;
            this.Invoke(new PB(setPB2));
        }
        /// <summary>
        /// Exit handler for proc3, reporting mode3 = 3 through setPB3.
        /// </summary>
        void process_Exited3(object sender, EventArgs e)//解析用
        {
            proc3.WaitForExit();
            mode3 = 3;
            this.Invoke(new PB(setPB3));
        }
        /// <summary>
        /// Exit handler for proc4, reporting mode4 = 3 through setPB4.
        /// </summary>
        void process_Exited4(object sender, EventArgs e)//解析用
        {
            proc4.WaitForExit();
            mode4 = 3;
            this.Invoke(new PB(setPB4));
        }
        #region 時刻歴部展開関係
        /// <summary>
        /// Redraws both charts for the wave chosen in waves and fills wave_a columns 0 to 2 and dt
        /// for the analysis. Indexes -1 and 0 use the full design spectrum and index 1 uses 0.2 of
        /// it. Each of these reads the BSL file for the chosen soil and keeps only one horizontal
        /// direction. Higher indexes read a three-line load file. mode 1 also resets the scale box
        /// and the end time, while other modes keep the user's values.
        /// </summary>
        private void wave_change(int mode = 1)
        {
            #region 地震波選択の変更
            // This parse runs before any branch. Non-numeric text in textBox1 throws here, before
            // the charts or wave_a change.
            double o1 = double.Parse(textBox1.Text);
            int i1 = 1, j1 = 1, i2 = 1;
            double c = 1;//増幅係数//
            double d = 1;//増幅係数//
            double c3 = 1;//増幅係数//
            // Defaults of 100 mean samples per second. n2 keeps 100 in both design cases, so point
            // i is plotted at i/100 s, matching their dt of 0.01.
            double m1 = 100; double n2 = 100; double m2 = 100; double s1 = 100; double s2 = 100; double s3 = 100;
            string x1 = "", y1 = "", z1 = "";
            StreamReader sr;
            int w = waves.SelectedIndex;
            // -1 (nothing selected) falls through to the first design case.
            switch (w)
            {
                case -1:
                case 0://極稀地震
                    #region BSLスペクトルに合わせた擬似時刻歴
                    soil.Visible = true;
                    soil_label.Visible = true;
                    direction.Visible = true;
                    direction_label.Visible = true;
                    start_time.Visible = false;
                    end_time.Visible = false;
                    time1.Visible = false; time2.Visible = false; time3.Visible = false; time4.Visible = false;
                    comboBox4.Visible = false; label28.Visible = false;
                    // The building's floor count picks the factor. For example, floor_number 3
                    // gives 0.9, and 5 or more gives 1. Other modes keep what the user typed.
                    if (mode == 1)
                        switch (mw.floor_number)
                        {
                            case 1:
                                textBox1.Text = "0.8";
                                break;
                            case 2:
                                textBox1.Text = "0.85";
                                break;
                            case 3:
                                textBox1.Text = "0.9";
                                break;
                            case 4:
                                textBox1.Text = "0.95";
                                break;
                            default:
                                textBox1.Text = "1";
                                break;
                        }

                    // Parsed again because the switch above may have replaced the text.
                    o1 = double.Parse(textBox1.Text);
                    if (mw.culture.ToLower().Contains("ja"))
                    {
                        // Any soil text other than the first two labels selects the third BSL
                        // file.
                        if (soil.Text == "第1種地盤")
                            Calc_Spectrum(0.01, Application.StartupPath + "\\BSL1_d.csv", "", "", 0, "d");
                        else if (soil.Text == "第2種地盤")
                            Calc_Spectrum(0.01, Application.StartupPath + "\\BSL2_d.csv", "", "", 0, "d");
                        else
                            Calc_Spectrum(0.01, Application.StartupPath + "\\BSL3_d.csv", "", "", 0, "d");
                        dt = 0.01;
                        end_time.Text = 20.ToString();
                        Chart_initial2(chart1, "周期[秒] 減衰5%", "加速度応答スペクトル[gal]", "x", "y", "z");
                        Chart_initial2(chart2, "時間[秒]", "加速度 [gal]", "x", "y", "z");

                        // 860 period points are drawn. Sa is scaled by 100 and the factor; for
                        // example, Sa 0.5 with factor 0.9 gives 45.
                        for (int i = 0; i < 860; i++)
                        {
                            DataPoint d1 = new DataPoint(T[i], (Sa[i] * 100 * o1));
                            // A direction text that is neither X nor Y adds no points, leaving the
                            // series empty.
                            if (direction.Text == "X方向")
                                chart1.Series["x"].Points.Add(d1);
                            else if (direction.Text == "Y方向")
                                chart1.Series["y"].Points.Add(d1);
                        }
                        // Points stop at imax-2. Time is i/n2, so i = 150 is drawn at 1.5 s.
                        for (int i = 0; i < imax - 2; i++)
                        {
                            DataPoint d2 = new DataPoint(i / n2, wave_a[i, 0] * 100 * o1);
                            if (direction.Text == "X方向")
                                chart2.Series["x"].Points.Add(d2);
                            else if (direction.Text == "Y方向")
                                chart2.Series["y"].Points.Add(d2);
                        }
                    }
                    else
                    {
                        if (soil.Text == "Type 1")
                            Calc_Spectrum(0.01, Application.StartupPath + "\\BSL1_d.csv", "", "", 0, "d");
                        else if (soil.Text == "Type 2")
                            Calc_Spectrum(0.01, Application.StartupPath + "\\BSL2_d.csv", "", "", 0, "d");
                        else
                            Calc_Spectrum(0.01, Application.StartupPath + "\\BSL3_d.csv", "", "", 0, "d");
                        dt = 0.01;
                        end_time.Text = 20.ToString();
                        Chart_initial2(chart1, "Period[sec] h=0.05", "Acc. Spectrum [cm/s/s]", "x", "y", "z");
                        Chart_initial2(chart2, "Time[sec]", "Acc. [cm/s/s]", "x", "y", "z");

                        for (int i = 0; i < 860; i++)
                        {
                            DataPoint d1 = new DataPoint(T[i], (Sa[i] * 100 * o1));
                            if (direction.Text == "X direction")
                                chart1.Series["x"].Points.Add(d1);
                            else if (direction.Text == "Y direction")
                                chart1.Series["y"].Points.Add(d1);
                        }
                        for (int i = 0; i < imax - 2; i++)
                        {
                            DataPoint d2 = new DataPoint(i / n2, wave_a[i, 0] * 100 * o1);
                            if (direction.Text == "X direction")
                                chart2.Series["x"].Points.Add(d2);
                            else if (direction.Text == "Y direction")
                                chart2.Series["y"].Points.Add(d2);
                        }
                    }
                    bsl2(chart1, double.Parse(textBox1.Text));
                    chart1.ChartAreas[0].AxisX.Maximum = 3;
                    chart2.ChartAreas[0].AxisX.Maximum = 20;
                    // Clearing columns 1 and 2 leaves column 0 as the only input component, so the
                    // design wave acts in a single horizontal direction.
                    for (int i = 0; i < imax; i++)
                    {
                        wave_a[i, 1] = 0;
                        wave_a[i, 2] = 0;
                    }
                    break;
                #endregion
                // Same flow as the first case, but every plotted spectrum and acceleration value
                // is multiplied by 0.2. For example, Sa 0.5 with factor 1 gives 10.
                case 1://稀地震
                    #region BSLスペクトルに合わせた調整波
                    soil.Visible = true;
                    soil_label.Visible = true;
                    direction.Visible = true;
                    direction_label.Visible = true;
                    start_time.Visible = false;
                    end_time.Visible = false;
                    time1.Visible = false; time2.Visible = false; time3.Visible = false; time4.Visible = false;
                    comboBox4.Visible = false; label28.Visible = false;
                    if (mode == 1)
                        switch (mw.floor_number)
                        {
                            case 1:
                                textBox1.Text = "0.8";
                                break;
                            case 2:
                                textBox1.Text = "0.85";
                                break;
                            case 3:
                                textBox1.Text = "0.9";
                                break;
                            case 4:
                                textBox1.Text = "0.95";
                                break;
                            default:
                                textBox1.Text = "1";
                                break;
                        }

                    o1 = double.Parse(textBox1.Text);
                    if (mw.culture.ToLower().Contains("ja"))
                    {
                        if (soil.Text == "第1種地盤")
                            Calc_Spectrum(0.01, Application.StartupPath + "\\BSL1_d.csv", "", "", 0, "d");
                        else if (soil.Text == "第2種地盤")
                            Calc_Spectrum(0.01, Application.StartupPath + "\\BSL2_d.csv", "", "", 0, "d");
                        else
                            Calc_Spectrum(0.01, Application.StartupPath + "\\BSL3_d.csv", "", "", 0, "d");
                        Chart_initial2(chart1, "周期[秒] 減衰5%", "加速度応答スペクトル[gal]", "x", "y", "z");
                        Chart_initial2(chart2, "時間[秒]", "加速度 [gal]", "x", "y", "z");
                        dt = 0.01;
                        end_time.Text = 20.ToString();
                        for (int i = 0; i < 860; i++)
                        {
                            DataPoint d1 = new DataPoint(T[i], (Sa[i] * 100 * o1 * 0.2));
                            if (direction.Text == "X方向")
                                chart1.Series["x"].Points.Add(d1);
                            else if (direction.Text == "Y方向")
                                chart1.Series["y"].Points.Add(d1);
                        }
                        // bsl2 receives the box factor itself, without the 0.2 used for the
                        // plotted curves.
                        bsl2(chart1, double.Parse(textBox1.Text));
                        for (int i = 0; i < imax - 2; i++)
                        {
                            DataPoint d2 = new DataPoint(i / n2, wave_a[i, 0] * 100 * o1 * 0.2);
                            if (direction.Text == "X方向")
                                chart2.Series["x"].Points.Add(d2);
                            else if (direction.Text == "Y方向")
                                chart2.Series["y"].Points.Add(d2);
                        }
                    }
                    else
                    {
                        if (soil.Text == "Type 1")
                            Calc_Spectrum(0.01, Application.StartupPath + "\\BSL1_d.csv", "", "", 0, "d");
                        else if (soil.Text == "Type 2")
                            Calc_Spectrum(0.01, Application.StartupPath + "\\BSL2_d.csv", "", "", 0, "d");
                        else
                            Calc_Spectrum(0.01, Application.StartupPath + "\\BSL3_d.csv", "", "", 0, "d");
                        Chart_initial2(chart1, "Period[sec] h=0.05", "Acc. Spectrum [cm/s/s]", "x", "y", "z");
                        Chart_initial2(chart2, "Time[sec]", "Acc. [cm/s/s]", "x", "y", "z");
                        dt = 0.01;
                        end_time.Text = 20.ToString();
                        for (int i = 0; i < 860; i++)
                        {
                            DataPoint d1 = new DataPoint(T[i], (Sa[i] * 100 * o1 * 0.2));
                            if (direction.Text == "X direction")
                                chart1.Series["x"].Points.Add(d1);
                            else if (direction.Text == "Y direction")
                                chart1.Series["y"].Points.Add(d1);
                        }
                        bsl2(chart1, double.Parse(textBox1.Text));
                        for (int i = 0; i < imax - 2; i++)
                        {
                            DataPoint d2 = new DataPoint(i / n2, wave_a[i, 0] * 100 * o1 * 0.2);
                            if (direction.Text == "X direction")
                                chart2.Series["x"].Points.Add(d2);
                            else if (direction.Text == "Y direction")
                                chart2.Series["y"].Points.Add(d2);
                        }
                    }
                    chart1.ChartAreas[0].AxisX.Maximum = 3;
                    chart2.ChartAreas[0].AxisX.Maximum = 20;
                    for (int i = 0; i < imax; i++)
                    {
                        wave_a[i, 1] = 0;
                        wave_a[i, 2] = 0;
                    }
                    break;
                #endregion

                // Index 2 onward are the load files wave_update lists after the two fixed design
                // entries.
                default:
                    #region 高層建築技術書
                    soil.Visible = false;
                    soil_label.Visible = false;
                    direction.Visible = false;
                    direction_label.Visible = false;
                    start_time.Visible = false;
                    end_time.Visible = true;
                    time1.Visible = false; time2.Visible = true; time3.Visible = true; time4.Visible = false;
                    comboBox4.Visible = true; label28.Visible = true;
                    // o1 is set along with the text so both agree at 1. In other modes o1 keeps
                    // the value parsed at the top.
                    if (mode == 1)
                    {
                        textBox1.Text = "1";
                        o1 = 1;
                    }
                    if (mw.culture.ToLower().Contains("ja"))
                    {
                        Chart_initial2(chart1, "周期[秒] 減衰5%", "加速度応答スペクトル[gal]", "x", "y", "z");
                        Chart_initial2(chart2, "時間[秒]", "加速度 [gal]", "x", "y", "z");
                    }
                    else
                    {
                        Chart_initial2(chart1, "Period[sec] h=0.05", "Acc. Spectrum [cm/s/s]", "x", "y", "z");
                        Chart_initial2(chart2, "Time[sec]", "Acc. [cm/s/s]", "x", "y", "z");
                    }
                    // The file holds three lines: the first, second and vertical components. Each
                    // line gives a type flag, a wave file name, samples per second, an
                    // amplification and a scale.
                    sr = new StreamReader(Application.StartupPath + "\\wave\\load_" + waves.Text + ".csv", Encoding.Default);
                    string[] bs = sr.ReadLine().Split(mw.sep);
                    i1 = int.Parse(bs[0]);//波形の有無1
                    x1 = bs[1];
                    m1 = double.Parse(bs[2]);
                    c = double.Parse(bs[3]);
                    s1 = double.Parse(bs[4]);//scale
                    // A component is used only when its scale is nonzero and its flag is positive.
                    // Flag 1 reads the file with "d" and flag 4 with "a".
                    if (Math.Abs(s1) > 0 && i1 > 0)
                    {
                        if (i1 == 1)
                            Calc_Spectrum(1 / m1, Application.StartupPath + "\\wave\\" + x1, "", "", 0, "d");
                        else if (i1 == 4)
                            Calc_Spectrum(1 / m1, Application.StartupPath + "\\wave\\" + x1, "", "", 0, "a");
                        // dt comes from the sampling rate; for example, 100 samples per second
                        // gives 0.01 s.
                        dt = 1 / m1;
                        for (int i = 0; i < 860; i++)
                        {
                            // Plotted values apply 100, the factor, the absolute scale and the
                            // amplification. wave_a itself receives none of these here.
                            DataPoint d1 = new DataPoint(T[i], (Sa[i] * 100 * o1 * Math.Abs(s1) * c));
                            // comboBox4 index 1 swaps the first two components between the x and y
                            // series. Any other index keeps first as x and second as y.
                            if (comboBox4.SelectedIndex != 1)
                                chart1.Series["x"].Points.Add(d1);
                            else
                                chart1.Series["y"].Points.Add(d1);
                        }

                        for (int i = 0; i < imax - 2; i++)
                        {
                            DataPoint d2 = new DataPoint(i / m1, wave_a[i, 0] * 100 * o1 * Math.Abs(s1) * c);
                            if (comboBox4.SelectedIndex != 1)
                                chart2.Series["x"].Points.Add(d2);
                            else
                                chart2.Series["y"].Points.Add(d2);
                        }
                        // Column 0 is copied aside because the next Calc_Spectrum calls for the
                        // second and third lines also write column 0.
                        for (int i = 0; i < imax; i++)
                        {
                            wave_ax[i] = wave_a[i, 0];
                        }
                    }
                    else
                    {
                        for (int i = 0; i < imax; i++)
                        {
                            wave_a[i, 0] = 0;
                        }
                    }
                    // The second line feeds column 1 in the same way the first line fed column 0.
                    string[] cs = sr.ReadLine().Split(mw.sep);
                    i2 = int.Parse(cs[0]);//波形の有無
                    y1 = cs[1];
                    n2 = double.Parse(cs[2]);
                    d = double.Parse(cs[3]);
                    s2 = double.Parse(cs[4]);
                    if (Math.Abs(s2) > 0 && i2 > 0)
                    {
                        if (i2 == 1)
                            Calc_Spectrum(1 / n2, Application.StartupPath + "\\wave\\" + y1, "", "", 0, "d");
                        else if (i2 == 4)
                            Calc_Spectrum(1 / n2, Application.StartupPath + "\\wave\\" + y1, "", "", 0, "a");
                        // The plot uses the second line's amplification d and scale s2. The series
                        // is y unless comboBox4 swaps it to x.
                        for (int i = 0; i < 860; i++)
                        {
                            DataPoint d1 = new DataPoint(T[i], (Sa[i] * 100 * o1 * Math.Abs(s2) * d));
                            if (comboBox4.SelectedIndex != 1)
                                chart1.Series["y"].Points.Add(d1);
                            else
                                chart1.Series["x"].Points.Add(d1);
                        }

                        for (int i = 0; i < imax - 2; i++)
                        {
                            DataPoint d2 = new DataPoint(i / n2, wave_a[i, 0] * 100 * o1 * Math.Abs(s2) * d);
                            if (comboBox4.SelectedIndex != 1)
                                chart2.Series["y"].Points.Add(d2);
                            else
                                chart2.Series["x"].Points.Add(d2);
                        }
                        // The freshly computed column 0 becomes column 1 before the third line
                        // overwrites column 0.
                        for (int i = 0; i < imax; i++)
                        {
                            wave_a[i, 1] = wave_a[i, 0];
                        }
                    }
                    else
                    {
                        for (int i = 0; i < imax; i++)
                        {
                            wave_a[i, 1] = 0;
                        }
                    }
                    // The third line is the vertical component. It always goes to series z and
                    // column 2, whatever comboBox4 says.
                    string[] dr = sr.ReadLine().Split(mw.sep);
                    j1 = int.Parse(dr[0]);//波形の有無
                    z1 = dr[1];
                    m2 = double.Parse(dr[2]);
                    c3 = double.Parse(dr[3]);
                    s3 = double.Parse(dr[4]);
                    if (Math.Abs(s3) > 0 && j1 > 0)
                    {
                        if (j1 == 1)
                            Calc_Spectrum(1 / m2, Application.StartupPath + "\\wave\\" + z1, "", "", 0, "d");
                        else if (j1 == 4)
                            Calc_Spectrum(1 / m2, Application.StartupPath + "\\wave\\" + z1, "", "", 0, "a");
                        for (int i = 0; i < 860; i++)
                        {
                            DataPoint d1 = new DataPoint(T[i], (Sa[i] * 100 * o1 * Math.Abs(s3) * c3));
                            chart1.Series["z"].Points.Add(d1);
                        }

                        for (int i = 0; i < imax - 2; i++)
                        {
                            DataPoint d2 = new DataPoint(i / m2, wave_a[i, 0] * 100 * o1 * Math.Abs(s3) * c3);
                            chart2.Series["z"].Points.Add(d2);
                        }
                        for (int i = 0; i < imax; i++)
                        {
                            // Column 2 takes the vertical wave.
                            wave_a[i, 2] = wave_a[i, 0];
                        }
                    }
                    else
                    {
                        for (int i = 0; i < imax; i++)
                        {
                            wave_a[i, 2] = 0;
                        }
                    }

                    sr.Close();
                    // dt is set from the first line's rate even when that component is off, since
                    // neither of the later blocks sets dt.
                    dt = 1 / m1;
                    if (mode == 1)
                        end_time.Text = (imax * dt).ToString("0.0");
                    bsl2(chart1, 1);
                    chart1.ChartAreas[0].AxisX.Maximum = 3;
                    chart2.ChartAreas[0].AxisX.Maximum = double.Parse(end_time.Text);
                    // start_time is hidden in every branch but still sets the time axis minimum,
                    // so it must parse as a number.
                    chart2.ChartAreas[0].AxisX.Minimum = double.Parse(start_time.Text);
                    // Column 0 is restored from the saved copy, or cleared again if the first
                    // component is off, because the later components' Calc_Spectrum calls left
                    // their own wave in it.
                    if (Math.Abs(s1) > 0 && i1 > 0)
                    {
                        for (int i = 0; i < imax; i++)
                        {
                            wave_a[i, 0] = wave_ax[i];
                        }
                    }
                    else
                    {
                        for (int i = 0; i < imax; i++)
                        {
                            wave_a[i, 0] = 0;
                        }
                    }
                    break;
                    #endregion
            }
            // The second argument is the step count up to the end time: 20 s / 0.01 = 2000. c
            // stays 1 in both design-level cases, so the 0.2 factor of the second case is
            // applied here separately.
            label30.Text = wave.calc_SI(o1 * c * (w == 1 ? 0.2 : 1) * 100, (int)(double.Parse(end_time.Text) / dt));
            #endregion
        }
        /// <summary>
        /// Shows one loading wave for a check case on the given charts. verify 0 does nothing, 1 to
        /// 6 read the first line of a file and values above 6 read the second line. The wave goes
        /// only to the x series and column 0 of wave_a. dt and, in mode 1, the end time are set
        /// from its sampling rate.
        /// </summary>
        private void wave_change2(Chart chart1, Chart chart2, int mode = 1, int verify = 0)
        {
            #region 載荷波形の表示
            int i1 = 1;
            double e = 1;//増幅係数//
            double g = 100;
            double i2s = 100;
            string j = "";
            // textBox9 is parsed even when verify is 0, so it must hold a number for any call.
            double b = double.Parse(textBox9.Text);
            if (verify > 0)//載荷波形のチェック
            {
                if (mw.culture.ToLower().Contains("ja"))
                {
                    Chart_initial2(chart1, "周期[秒] 減衰5%", "加速度応答スペクトル[gal]", "x", "y", "z");
                    Chart_initial2(chart2, "時間[秒]", "加速度 [gal]", "x", "y", "z");
                }
                else
                {
                    Chart_initial2(chart1, "Period[sec] h=0.05", "Acc. Spectrum [cm/s/s]", "x", "y", "z");
                    Chart_initial2(chart2, "Time[sec]", "Acc. [cm/s/s]", "x", "y", "z");
                }
                StreamReader sr;

                // Up to 6 the file is chosen in the first direction, above 6 in the second. Grade
                // S always uses the _x or _y file. Grade R uses it only for 1 to 3 and 7 to 9 and
                // otherwise uses the shared file.
                if (verify <= 6)
                {
                    if (grade_type == "S" || (grade_type == "R" && verify <= 3))
                        sr = new StreamReader(Application.StartupPath + "\\wave2\\load_" + load_n[verify] + "_x.csv", Encoding.Default);
                    else
                        sr = new StreamReader(Application.StartupPath + "\\wave2\\load_" + load_n[verify] + ".csv", Encoding.Default);
                }
                else
                {
                    if (grade_type == "S" || (grade_type == "R" && verify <= 9))
                        sr = new StreamReader(Application.StartupPath + "\\wave2\\load_" + load_n[verify] + "_y.csv", Encoding.Default);
                    else
                        sr = new StreamReader(Application.StartupPath + "\\wave2\\load_" + load_n[verify] + ".csv", Encoding.Default);
                }

                // Second-direction cases skip the first line and use the second line of whichever
                // file was opened.
                string[] ds = sr.ReadLine().Split(mw.sep);
                if (verify > 6)
                    ds = sr.ReadLine().Split(mw.sep);

                i1 = int.Parse(ds[0]);//波形の有無
                j = ds[1];
                g = double.Parse(ds[2]);//dt[1/秒]
                e = double.Parse(ds[3]);
                sr.Close();
                // The textBox9 factor multiplies the scale exactly in the cases that opened a _x
                // or _y file. For example, grade R with verify 8 uses the second line scaled by
                // textBox9, and verify 5 uses the first line's scale as it stands.
                if (grade_type == "S" || (grade_type == "R" && ((verify <= 3) || (verify >= 7 && verify <= 9))))
                    i2s = double.Parse(ds[4]) * double.Parse(textBox9.Text);//scale
                else
                    i2s = double.Parse(ds[4]);//scale

                if (Math.Abs(i2s) > 0 && i1 > 0)
                {
                    if (i1 == 1)
                        Calc_Spectrum(1 / g, Application.StartupPath + "\\wave2\\" + j, "", "", 0, "d");
                    else if (i1 == 4)
                        Calc_Spectrum(1 / g, Application.StartupPath + "\\wave2\\" + j, "", "", 0, "a");
                    dt = 1 / g;
                    for (int i = 0; i < 860; i++)
                    {
                        // Unlike wave_change, there is no series swap here. Everything is drawn as
                        // x.
                        DataPoint d1 = new DataPoint(T[i], (Sa[i] * 100 * Math.Abs(i2s) * e));
                        chart1.Series["x"].Points.Add(d1);
                    }

                    for (int i = 0; i < imax - 2; i++)
                    {
                        DataPoint d2 = new DataPoint(i / g, wave_a[i, 0] * 100 * Math.Abs(i2s) * e);
                        chart2.Series["x"].Points.Add(d2);
                    }
                    for (int i = 0; i < imax; i++)
                    {
                        wave_ax[i] = wave_a[i, 0];
                    }
                }
                else
                {
                    for (int i = 0; i < imax; i++)
                    {
                        wave_a[i, 0] = 0;
                    }
                }
                // dt is set from the file's rate even when the wave is off.
                dt = 1 / g;
                if (mode == 1)
                    end_time.Text = (imax * dt).ToString("0.0");
                // The reference curve uses the textBox9 factor b.
                bsl2(chart1, b);
                chart1.ChartAreas[0].AxisX.Maximum = 3;
                chart2.ChartAreas[0].AxisX.Maximum = double.Parse(end_time.Text);
                chart2.ChartAreas[0].AxisX.Minimum = double.Parse(start_time.Text);
                // Column 0 is copied back from wave_ax when the wave is on. When it is off, column
                // 0 stays zero from the branch above.
                if (Math.Abs(i2s) > 0 && i1 > 0)
                {
                    for (int i = 0; i < imax; i++)
                    {
                        wave_a[i, 0] = wave_ax[i];
                    }
                }
            }
            #endregion
        }
        #endregion
        #region メニュー関係
        /// <summary>
        /// This handler has no body, so a click changes nothing.
        /// </summary>
        private void 気象庁波形ToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// This handler has no body, so a click changes nothing.
        /// </summary>
        private void kNETToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
        #endregion
        #region 事例解析関係
        /// <summary>
        /// This method has no body, so calling it has no effect.
        /// </summary>
        public static void wave_start()
        {
        }
        #endregion
        #region 解析順序管理
        /// <summary>
        /// Runs whenever the wave selection changes, including the change wave_update causes.
        /// </summary>
        private void wave_SelectedIndexChanged(object sender, EventArgs e)//入力地震波選択時発動
        {
            // wave_change runs with mode 1, and each of its branches then replaces this 30 with
            // its own end time.
            end_time.Text = 30.ToString();
            wave_change();

        }

        /// <summary>
        /// Rebuilds the waves list. Two fixed design entries come first, then one entry per load
        /// file. It also caches each file's three component lines in the load, load_type and phase
        /// arrays.
        /// </summary>
        private void wave_update()
        {
            #region 波選択肢の更新
            // The relative "wave" folder resolves against the working directory, whereas
            // wave_change opens files under Application.StartupPath.
            string[] paths = Directory.GetFiles("wave", "load_*", System.IO.SearchOption.AllDirectories);
            load_N = paths.Length;

            #region ロード名の変更
            // Items are cleared first. The two design entries take indexes 0 and 1, which the
            // switch in wave_change relies on.
            waves.Items.Clear();
            if (mw.culture.ToLower().Contains("ja"))
            {
                waves.Items.Add("極稀地震");
                waves.Items.Add("稀地震");
            }
            else
            {
                waves.Items.Add("MCE in JPN");
                waves.Items.Add("20%MCE in JPN");
            }
            #endregion

            for (int i = 0; i < load_N; i++)
            {
                // Each file must have three lines, each with at least five fields, or the parse
                // and indexing below throw.
                StreamReader sr = new StreamReader(paths[i], Encoding.Default);
                load_x[i] = sr.ReadLine();
                load_type_x[i] = int.Parse(load_x[i].Split(mw.sep)[0]);
                phase_x[i] = double.Parse(load_x[i].Split(mw.sep)[4]);
                // Field 0 becomes the type and field 4 the phase. Fields 1, 2 and 3 are rejoined
                // with a quote after the first. For example, with a comma separator,
                // "1,a.csv,100,1,0.5" gives type 1, phase 0.5 and the string a.csv",100,1.
                load_x[i] = load_x[i].Split(mw.sep)[1] + "\"," + load_x[i].Split(mw.sep)[2] + "," + load_x[i].Split(mw.sep)[3];
                load_y[i] = sr.ReadLine();
                load_type_y[i] = int.Parse(load_y[i].Split(mw.sep)[0]);
                phase_y[i] = double.Parse(load_y[i].Split(mw.sep)[4]);
                load_y[i] = load_y[i].Split(mw.sep)[1] + "\"," + load_y[i].Split(mw.sep)[2] + "," + load_y[i].Split(mw.sep)[3];
                load_z[i] = sr.ReadLine();
                load_type_z[i] = int.Parse(load_z[i].Split(mw.sep)[0]);
                phase_z[i] = double.Parse(load_z[i].Split(mw.sep)[4]);
                load_z[i] = load_z[i].Split(mw.sep)[1] + "\"," + load_z[i].Split(mw.sep)[2] + "," + load_z[i].Split(mw.sep)[3];
                sr.Close();

                // Removing 10 characters drops the "wave\load_" prefix. Cutting at the first dot
                // drops the extension, so a file directly under wave yields the name wave_change
                // rebuilds as wave\load_<name>.csv. A name that contains a dot is cut short.
                load_name[i] = paths[i].Remove(0, 10);
                load_name[i] = load_name[i].Split('.')[0];

                waves.Items.Add(load_name[i]);
            }
            // Setting the index after Clear raises SelectedIndexChanged, which redraws the first
            // design case.
            waves.SelectedIndex = 0;

            #endregion
        }
        #endregion
        #region 免震部材のプロパティ変更に伴う結果データリセット
        /// <summary>
        /// checkBox4 is shown for every comboBox3 choice except the first.
        /// </summary>
        private void comboBox3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBox3.SelectedIndex == 0)
                checkBox4.Visible = false;
            else
                checkBox4.Visible = true;
        }

        #endregion
        #region result表示
        /// <summary>
        /// Stops all solvers through quit_verify, then sets the status label to the finished text.
        /// </summary>
        private void button8_Click(object sender, EventArgs e)
        {
            quit_verify();
            label23.Text = "計算終了";
        }
        /// <summary>
        /// Opens the shared result window, or raises it if it is already open.
        /// </summary>
        private void button9_Click(object sender, EventArgs e)
        {
            if (!mw.result.Visible)
            {
                // now_path is set only when the window is hidden, just before Show.
                result.now_path = Application.StartupPath;
                mw.result.Show();
            }
            mw.result.BringToFront();

        }
        #endregion
        #region 検証表示
        /// <summary>
        /// Kills every process named "calc", and the solvers this window started (under Mono they
        /// run as mono), dropping their pending output. verify is reset when any solver was ended.
        /// </summary>
        void quit_verify()
        {
            // Any process named calc is matched, not only those this window started.
            foreach (Process pd in Process.GetProcessesByName("calc"))
            {
                pd.Kill();
                // verify is cleared only when at least one calc process was found.
                if (verify > 0)
                    verify = 0;
            }
            // Entries that are null, or whose solver has already ended, are skipped.
            foreach (Process pd in new Process[] { proc, proc1, proc2, proc3, proc4 })
            {
                if (pd != null && !pd.HasExited)
                {
                    // CancelOutputRead throws InvalidOperationException unless BeginOutputReadLine
                    // was called on that process, so every solver stored in these fields must have
                    // been started with asynchronous reading.
                    pd.CancelOutputRead();
                    pd.Kill();
                    verify = 0;
                }
            }
        }
        #endregion
    }
}
