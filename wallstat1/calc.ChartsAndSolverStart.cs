/*
 * Runs the analysis screens of the calc form. Button and tab handlers set a grade type ("S" or
 * "R"), fill the load_n table with twelve wave names and call verify_grade; other handlers switch
 * input labels and save a setting. Chart_initial and Chart_initial2 rebuild a chart from scratch
 * with fixed styling, bsl2 overlays a gray reference curve, and wave_now marks the current input
 * time. do_calc starts one calc.exe process, and do_calc_threads starts up to four in parallel;
 * each process takes the next load_n entry by advancing the shared verify index. State such as
 * ARG, verify, load_n, plot_x and plot_y is shared through fields, so load_n must hold names at
 * every index verify will reach before do_calc_threads runs.
 */
namespace wallstat1
{
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Resources;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;

    /// <summary>
    /// Summary description for calc.
    /// </summary>
    public partial class calc : Form
    {
        /// <summary>
        /// Returns to the input panel. It clears axial, hides groupBox4 and shows groupBox3, which
        /// reverses the panel swap made by do_calc_threads, then calls input_wave.
        /// </summary>
        private void button14_Click(object sender, EventArgs e)
        {
            axial = false;
            this.groupBox4.Visible = false;
            this.groupBox3.Visible = true;
            input_wave();
        }

        /// <summary>
        /// Fires both when the waves control is shown and when it is hidden, so wave_update runs in
        /// each case.
        /// </summary>
        private void waves_VisibleChanged(object sender, EventArgs e)
        {
            wave_update();

        }

        /// <summary>
        /// Opens the wave file picker when button13's mouse capture changes. The filter is the same
        /// in both branches; only the title follows mw.culture. Only the bare file name goes to
        /// label25 and the full path is not kept here; a cancelled dialog leaves label25 unchanged.
        /// </summary>
        private void button13_MouseCaptureChanged(object sender, System.EventArgs e)
        {
            OpenFileDialog op1 = new OpenFileDialog();

            if (mw.culture.ToLower().Contains("ja")) {
                op1.Filter = "csv file(*.csv)|*.csv|All files(*.*)|*.*";
                op1.Title = "波形ファイルを選んでください";
            } else {
                op1.Filter = "csv file(*.csv)|*.csv|All files(*.*)|*.*";
                op1.Title = "Please choose wave data";
            }

            if (op1.ShowDialog() == DialogResult.OK) {
                label25.Text=Path.GetFileName(op1.FileName);
            }
        }

        /// <summary>
        /// Switches the input between a per-step load increment (kN/step, with a maximum step
        /// count) and a loading speed (kN/sec., with a time in seconds). The label and visibility
        /// changes happen only when mw.culture contains "ja", but the checked state is saved in
        /// every culture.
        /// </summary>
        private void checkBox8_CheckedChanged(object sender, System.EventArgs e)
        {
            if (mw.culture.ToLower().Contains("ja")) {
                if (this.checkBox8.Checked) {
                    label16.Visible = false;
                    label17.Visible = false;
                    textBox6.Visible = false;
                    label26.Visible = false;
                    comboBox3.Visible = false;
                    // speed gets a default for each mode: 1.0 when checked and 10.0 when
                    // unchecked. Setting checkBox3 and checkBox7 here can raise their own
                    // CheckedChanged handlers.
                    speed.Text = "1.0";
                    label5.Text = "荷重増分";
                    label6.Text = "kN/step";
                    checkBox3.Checked = true;
                    label19.Text = "最大";
                    label18.Text = "step";
                    // In the Japanese branches checkBox7 is kept opposite to checkBox8: cleared
                    // here and set in the else branch.
                    this.checkBox7.Checked = false;
                    label42.Visible = true;
                    label43.Visible = true;
                    textBox10.Visible = true;
                } else {
                    label16.Visible = true;
                    label17.Visible = true;
                    textBox6.Visible = true;
                    label26.Visible = true;
                    comboBox3.Visible = true;
                    speed.Text = "10.0";
                    label5.Text = "加力速度";
                    label6.Text = "kN/sec.";
                    label19.Text = "計算時間";
                    label18.Text = "sec.";
                    this.checkBox7.Checked = true;
                    label42.Visible = false;
                    label43.Visible = false;
                    textBox10.Visible = false;
                }
            }

            // The settings key cB6 and the field cB6 both mirror checkBox8. Save writes the
            // settings at once, so the choice survives a restart.
            Properties.Settings.Default.cB6 = this.checkBox8.Checked;

            cB6 = this.checkBox8.Checked;

            Properties.Settings.Default.Save();
        }

        private void button13_Click(object sender, EventArgs e)
        {
        }

        private void button15_Click(object sender, EventArgs e)
        {
            grade_type = "S";

            // Entries 1–6 and 7–12 hold the same six wave names, so verify indices 1..12 cover six
            // waves twice, matching the "/12" progress text in do_calc_threads. Index 0 is not
            // set.
            load_n[1] = "L2_El_CentroNS";
            load_n[2] = "L2_HachinoheEW";
            load_n[3] = "L2_randam";
            load_n[4] = "50kine_El_CentroNS";
            load_n[5] = "50kine_HachinoheEW";
            load_n[6] = "50kine_KobeNS";

            load_n[7] = "L2_El_CentroNS";
            load_n[8] = "L2_HachinoheEW";
            load_n[9] = "L2_randam";
            load_n[10] = "50kine_El_CentroNS";
            load_n[11] = "50kine_HachinoheEW";
            load_n[12] = "50kine_KobeNS";

            axial = false;

            // verify_grade runs with grade_type "S" and the table just filled.
            verify_grade();
        }

        /// <summary>
        /// R-grade path. Rstart is cleared before the modal select_wave dialog opens, so
        /// verify_grade runs only if Rstart becomes true while that dialog is open. If select_wave
        /// is already visible, no dialog is shown and verify_grade is skipped. load_n is not
        /// refilled here, so it keeps whatever it last held.
        /// </summary>
        private void button16_Click(object sender, EventArgs e)
        {
            grade_type = "R";

            axial = false;

            Rstart = false;

            if (!select_wave.Visible) {
                select_wave.TopMost = true;
                select_wave.ShowDialog(this);
            }

            if (Rstart) {
                verify_grade();
            }
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Refills load_n on every tab change, whichever tab is chosen.
            load_n[1] = "L2_El_CentroNS";
            load_n[2] = "L2_HachinoheEW";
            load_n[3] = "L2_randam";
            load_n[4] = "50kine_El_CentroNS";
            load_n[5] = "50kine_HachinoheEW";
            load_n[6] = "50kine_KobeNS";

            load_n[7] = "L2_El_CentroNS";
            load_n[8] = "L2_HachinoheEW";
            load_n[9] = "L2_randam";
            load_n[10] = "50kine_El_CentroNS";
            load_n[11] = "50kine_HachinoheEW";
            load_n[12] = "50kine_KobeNS";

            // Tab index 2 puts a default amplitude in textBox9 based on the floor count;
            // do_calc_threads later passes textBox9 to calc.exe as -amp. Example: floor_number 3
            // gives "0.9", while 0 or 5 and more fall through to "1".
            if (tabControl1.SelectedIndex == 2) {
                verify = 1;
                switch (mw.floor_number) {
                    case 1:
                        textBox9.Text = "0.8";
                        break;
                    case 2:
                        textBox9.Text = "0.85";
                        break;
                    case 3:
                        textBox9.Text = "0.9";
                        break;
                    case 4:
                        textBox9.Text = "0.95";
                        break;
                    default:
                        textBox9.Text = "1";
                        break;
                }
                // verify is 1 only for this preview of the first wave on chart1 and chart2, then
                // goes back to 0. Setting comboBox7 can raise that control's own handler.
                wave_change2(this.chart1, this.chart2, 1, verify);

                verify = 0;

                comboBox7.SelectedIndex = 1;
            } else {
                verify = 0;
            }
        }

        /// <summary>
        /// Rebuilds the chart with one area and two circle-marked line series per floor. The axis
        /// titles are always d[mm] and Q[kN]; x and y serve only as name suffixes, so floor 2 with
        /// x "story X" gives the series "2story X". The names go into the shared plot_x and plot_y
        /// arrays, which hold those from the latest call. Every call in this file passes the same
        /// suffix pair for a culture, so the names match on each chart. Also resets x_max and y_max
        /// for each floor and sets t to 0.
        /// </summary>
        private void Chart_initial(Chart chart1, string x, string y)
        {
            chart1.Series.Clear();
            chart1.ChartAreas.Clear();

            int i;

            Font font = new Font("Arial", 8);

            // Clearing the areas first lets the new area take the name "Area1" again; chart area
            // names must be unique within the collection.
            ChartArea chart = new ChartArea("Area1");
            chart1.ChartAreas.Add(chart);
            chart1.ChartAreas[0].Axes[0].Title = "d[mm]";
            chart1.ChartAreas[0].Axes[1].Title = "Q[kN]";
            chart1.ChartAreas[0].Axes[0].TitleFont = font;
            chart1.ChartAreas[0].Axes[1].TitleFont = font;
            chart1.ChartAreas[0].Axes[0].TitleAlignment = StringAlignment.Far;
            chart1.ChartAreas[0].Axes[1].TitleAlignment = StringAlignment.Far;
            chart1.ChartAreas[0].AxisX.MajorGrid.Enabled = false;
            chart1.ChartAreas[0].AxisY.MajorGrid.Enabled = false;
            // Crossing 0 makes each axis cross the other at value 0, so negative and positive
            // values plot on either side of the axes.
            chart1.ChartAreas[0].Axes[0].Crossing = 0;
            chart1.ChartAreas[0].Axes[1].Crossing = 0;

            //font change
            chart1.ChartAreas[0].AxisX.LabelStyle.Font = font;
            chart1.ChartAreas[0].AxisY.LabelStyle.Font = font;

            //GetAxisX fractional part
            chart1.ChartAreas[0].AxisX.LabelStyle.Format = "F0";
            // "F0" shows tick labels as whole numbers.
            chart1.ChartAreas[0].AxisY.LabelStyle.Format = "F0";

            // The loop is 1-based and runs up to floor_number, so plot_x, plot_y, x_max and y_max
            // need at least floor_number + 1 slots. A floor count of 0 adds no series.
            for (i = 1; i <= mw.floor_number; i++) {
                plot_x[i] = i + x;
                plot_y[i] = i + y;

                chart1.Series.Add(plot_x[i]);
                chart1.Series[plot_x[i]].ChartType = SeriesChartType.Line;

                chart1.Series[plot_x[i]].MarkerStyle = MarkerStyle.Circle;
                chart1.Series[plot_x[i]].MarkerSize = 3;

                chart1.Series.Add(plot_y[i]);
                chart1.Series[plot_y[i]].ChartType = SeriesChartType.Line;
                chart1.Series[plot_y[i]].MarkerStyle = MarkerStyle.Circle;
                chart1.Series[plot_y[i]].MarkerSize = 3;

                x_max[i] = 0;
                y_max[i] = 0;
            }

            t = 0;
        }

        /// <summary>
        /// Static variant with caller-given axis titles and three line series without markers,
        /// named "x", "y" and "z" by default. Series names must be unique, so two equal names make
        /// the second Add fail. X labels show one decimal ("F1") and Y labels whole numbers; no
        /// instance state is touched.
        /// </summary>
        public static void Chart_initial2(Chart chart1, string xTitle, string yTitle, string x="x", string y="y", string z="z")
        {
            chart1.Series.Clear();
            chart1.ChartAreas.Clear();

            Font font = new Font("Arial", 8);

            ChartArea chart = new ChartArea("Area1");
            chart1.ChartAreas.Add(chart);
            chart1.ChartAreas[0].Axes[0].Title = xTitle;
            chart1.ChartAreas[0].Axes[1].Title = yTitle;
            chart1.ChartAreas[0].Axes[0].TitleFont = font;
            chart1.ChartAreas[0].Axes[1].TitleFont = font;
            chart1.ChartAreas[0].Axes[0].TitleAlignment = StringAlignment.Far;
            chart1.ChartAreas[0].Axes[1].TitleAlignment = StringAlignment.Far;
            chart1.ChartAreas[0].AxisX.MajorGrid.Enabled = false;
            chart1.ChartAreas[0].AxisY.MajorGrid.Enabled = false;
            chart1.ChartAreas[0].Axes[0].Crossing = 0;
            chart1.ChartAreas[0].Axes[1].Crossing = 0;

            //font change
            chart1.ChartAreas[0].AxisX.LabelStyle.Font = font;
            chart1.ChartAreas[0].AxisY.LabelStyle.Font = font;

            //GetAxisX fractional part
            chart1.ChartAreas[0].AxisX.LabelStyle.Format = "F1";
            chart1.ChartAreas[0].AxisY.LabelStyle.Format = "F0";

            chart1.Series.Add(x);
            chart1.Series[x].ChartType = SeriesChartType.Line;

            chart1.Series.Add(y);
            chart1.Series[y].ChartType = SeriesChartType.Line;

            chart1.Series.Add(z);
            chart1.Series[z].ChartType = SeriesChartType.Line;
        }

        /// <summary>
        /// Adds a gray reference curve to an existing chart, labelled in Japanese or English
        /// according to mw.culture. The chart is not cleared first, so calling this twice on the
        /// same chart tries to add the same series name again.
        /// </summary>
        public static void bsl2(Chart chart1, double factor)
        {
            if (mw.culture.ToLower().Contains("ja")) {
                chart1.Series.Add("極稀第2種");
                chart1.Series["極稀第2種"].ChartType = SeriesChartType.Line;
                chart1.Series["極稀第2種"].Color = Color.Gray;
            } else {
                chart1.Series.Add("MCE in JPN Type2 soil");
                chart1.Series["MCE in JPN Type2 soil"].ChartType = SeriesChartType.Line;
                chart1.Series["MCE in JPN Type2 soil"].Color = Color.Gray;
            }

            // T starts at 0.04 and grows by 0.1 per step. Points are therefore plotted at T =
            // 0.14, 0.24, … 4.94: 49 points, because index 0 is never plotted. T and Sa both need
            // at least 50 slots.
            T[0] = 0.04;

            for (int i = 1; i < 50; i++) {
                T[i] = T[i - 1] + 0.1;

                // The three pieces meet at 12: 12*(3.75*0.16+0.4) = 12 at the first break, and
                // 10.364355/0.86369625 ≈ 12 at the second. Traced values: T=0.14 gives 11.1,
                // T=0.84 gives 12, T=0.94 gives about 11.03, and T=4.94 gives about 2.10.
                if (T[i] <= 0.16)
                    Sa[i] = 12 * (3.75 * T[i] + 0.4);
                else if (T[i] <= 0.8636962499999999)
                    Sa[i] = 12;
                else
                    Sa[i] = 10.364355 / T[i];

                // Sa is multiplied by 100 and by factor before plotting, so with factor 1 the flat
                // part plots at 1200.
                DataPoint Touch = new DataPoint(T[i], Sa[i] * 100 * factor);
                if (mw.culture.ToLower().Contains("ja")) {
                    chart1.Series["極稀第2種"].Points.Add(Touch);
                } else {
                    chart1.Series["MCE in JPN Type2 soil"].Points.Add(Touch);
                }

            }
        }

        /// <summary>
        /// Adds a black circle at (x, 0) to the "入力中" or "Input" series, which must already exist
        /// on the chart passed in; do_calc_threads creates it on chart4, chart6, chart8 and
        /// chart10. Nothing is added while push is set or mw.AUTO_filename is non-empty. The style
        /// is reapplied on every call, and each call adds a new point rather than moving one.
        /// </summary>
        private void wave_now(double x, Chart chart1)
        {
            if (!push && mw.AUTO_filename == "") {
                if (mw.culture.ToLower().Contains("ja")) {
                    chart1.Series["入力中"].ChartType = SeriesChartType.Line;
                    chart1.Series["入力中"].Color = Color.Black;
                    chart1.Series["入力中"].MarkerStyle = MarkerStyle.Circle;
                    chart1.Series["入力中"].MarkerSize = 5;
                    DataPoint Touch = new DataPoint(x, 0);
                    chart1.Series["入力中"].Points.Add(Touch);
                } else {
                    chart1.Series["Input"].ChartType = SeriesChartType.Line;
                    chart1.Series["Input"].Color = Color.Black;
                    chart1.Series["Input"].MarkerStyle = MarkerStyle.Circle;
                    chart1.Series["Input"].MarkerSize = 5;
                    DataPoint Touch = new DataPoint(x, 0);
                    chart1.Series["Input"].Points.Add(Touch);
                }
            }
        }

        /// <summary>
        /// Starts up to four calc.exe runs at once, one per thread slot. Slot k runs load_n[verify
        /// + k - 1], and verify is left raised by threads - 1. Example: verify 1 and threads 4 run
        /// entries 1, 2, 3 and 4, and verify ends at 4.
        /// </summary>
        private void do_calc_threads(int calc_mode)
        {
            result1.Text = "";
            verify_finish = false;
            System.Diagnostics.ProcessStartInfo psi;
            // Clears the finish flags of all twelve entries before any process starts, so no flag
            // is left over from an earlier run.
            for (int i = 1; i <= 12; i++) {
                v_finish[i] = false;
            }

            groupBox3.Visible = false;
            groupBox4.Visible = true;

            chart3.Legends[0].Enabled = false;
            chart4.Legends[0].Enabled = false;
            chart5.Legends[0].Enabled = false;
            chart6.Legends[0].Enabled = false;
            chart7.Legends[0].Enabled = false;
            chart8.Legends[0].Enabled = false;
            chart9.Legends[0].Enabled = false;
            chart10.Legends[0].Enabled = false;

            this.chart3.Visible = true;
            this.chart4.Visible = true;
            this.chart5.Visible = true;
            this.chart6.Visible = true;
            this.chart7.Visible = true;
            this.chart8.Visible = true;
            this.chart9.Visible = true;
            this.chart10.Visible = true;

            if (threads==3) {
                this.chart9.Visible = false;
                this.chart10.Visible = false;
            }

            if (threads<=2) {
                this.chart7.Visible = false;
                this.chart8.Visible = false;
            }

            if (threads<=1) {
                this.chart5.Visible = false;
                this.chart6.Visible = false;
            }

            // Each chart pair previews the wave its slot will run. verify is raised by the slot
            // offset for wave_change2 and lowered again afterwards, so it is unchanged once these
            // blocks finish.
            wave_change2(this.chart3, this.chart4, 1, verify);

            if (threads>=2) {
                verify++;
                wave_change2(this.chart5, this.chart6, 1, verify);
                verify--;
            }


            if (threads>=3) {
                verify++;
                verify++;
                wave_change2(this.chart7, this.chart8, 1, verify);
                verify--;
                verify--;
            }

            if (threads>=4) {
                verify++;
                verify++;
                verify++;
                wave_change2(this.chart9, this.chart10, 1, verify);
                verify--;
                verify--;
                verify--;
            }

            // Response charts 3, 5, 7 and 9 get per-floor series; wave charts 4, 6, 8 and 10 get
            // the "入力中" or "Input" series that wave_now writes to.
            if (mw.culture.ToLower().Contains("ja")) {
                Chart_initial(this.chart3, "層X", "層Y");
                if (threads>=2)
                    Chart_initial(this.chart5, "層X", "層Y");
                if (threads>=3)
                    Chart_initial(this.chart7, "層X", "層Y");
                if (threads>=4)
                    Chart_initial(this.chart9, "層X", "層Y");
                chart4.Series.Add("入力中");
                if (threads>=2)
                    chart6.Series.Add("入力中");
                if (threads>=3)
                    chart8.Series.Add("入力中");
                if (threads>=4)
                    chart10.Series.Add("入力中");
            } else {
                Chart_initial(this.chart3, "story X", "story Y");

                if (threads>=2)
                    Chart_initial(this.chart5, "story X", "story Y");
                if (threads>=3)
                    Chart_initial(this.chart7, "story X", "story Y");

                if (threads>=4)
                    Chart_initial(this.chart9, "story X", "story Y");

                chart4.Series.Add("Input");
                if (threads>=2)
                    chart6.Series.Add("Input");
                if (threads>=3)
                    chart8.Series.Add("Input");
                if (threads>=4)
                    chart10.Series.Add("Input");
            }

            // double.Parse uses the current culture and throws FormatException if end_time is not
            // a number, before any process has started.
            t_max = double.Parse(end_time.Text);

            count = 0;

            psi = new System.Diagnostics.ProcessStartInfo();

            // calc.exe must sit in the application folder. UseShellExecute must be false for
            // RedirectStandardOutput to work, and CreateNoWindow keeps a console from showing.
            psi.FileName = Application.StartupPath+"\\calc.exe";

            psi.CreateNoWindow = true;

            psi.UseShellExecute = false;

            psi.RedirectStandardOutput = true;

            // -p is appended to ARG as it stands and applies to the first process. Slots 2–4
            // rebuild ARG and pass parm instead.
            if (mw.PARM_filename!="") {
                ARG = ARG + " -p "+mw.PARM_filename;
            }

            // Slot 1 reuses an ARG built elsewhere, passes load as given and sends no -amp option.
            psi.Arguments = ARG+" -calc "+calc_mode.ToString()+" -l "+load;

            lname1 = load_n[verify];

            if (grade_type=="S") {
                label23.Text = "S grade 判定中";
            } else {
                label23.Text = "R grade 判定中";
            }

            label25.Text = "";
            label27.Text = "";
            // label25 shows the entry number out of 12 with its wave name. Each later slot
            // overwrites it, so it ends up showing the last slot started.
            label25.Text = (verify).ToString()+"/12: "+load_n[verify].Substring(0, load_n[verify].Length)+" X方向 入力中";

            // The handlers are attached after Start. Asynchronous output reading begins only with
            // BeginOutputReadLine, and Exited is raised only once EnableRaisingEvents is true.
            proc1 = System.Diagnostics.Process.Start(psi);
            proc1.OutputDataReceived += new DataReceivedEventHandler(dataReceived1);

            proc1.BeginOutputReadLine();
            proc1.Exited += new EventHandler(process_Exited1); 

            proc1.EnableRaisingEvents = true;

            // verify1 to verify4 hold the slot numbers 1 to 4, not the load_n indices.
            verify1 = 1;

            progressBar1.Value = 0;

            if (threads>1) {
                verify++;
                verify2 = 2;

                // The file names are built from the load_n entry. The load file is
                // "wave2\load_<name>_x.csv" under the application folder. The result files sit in
                // dir as "<title>_<name>_x" with .trj, _stress.csv or _応力.csv depending on
                // culture, and _MN.csv. If dir is null, ?. yields null, which concatenates as
                // empty, so these paths start with a backslash.
                load2 = Application.StartupPath+"\\wave2\\load_"+load_n[verify]+"_x.csv";
                trj2 = dir?.ToString()+"\\"+mw.title+"_"+load_n[verify]+"_x.trj";
                if (mw.culture.ToLower().Contains("ja")) {
                    dataout2 = dir?.ToString()+"\\"+mw.title+"_"+load_n[verify]+"_x_応力.csv";
                } else {
                    dataout2 = dir?.ToString()+"\\"+mw.title+"_"+load_n[verify]+"_x_stress.csv";
                }
                mn2 = dir?.ToString()+"\\"+mw.title+"_"+load_n[verify]+"_x_MN.csv";

                // ARG is replaced here, not appended to, so nothing from slot 1 carries over.
                // After -g come eight values per floor: x1, x2, y1 and y2 as plain strings, then
                // dx1, dx2, dy1 and dy2 with three decimals. floor_number 2 gives -g 2 followed by
                // 16 numbers.
                ARG = "-t \""+model+"\" -o \""+trj2+"\" -p \""+parm+"\" -d \""+dataout2+"\" -mn \""+mn2+
                      "\" -i \""+default1+"\" -df 1 -mode 1";
                ARG = ARG+" -g "+mw.floor_number.ToString();
                for (int j = 1; j<=mw.floor_number; j++) {
                    ARG = ARG+" "+x1[j].ToString()+" "+x2[j].ToString()+" "+y1[j].ToString()+" "+y2[j].ToString()
                          +" "+dx1[j].ToString("F3")+" "+dx2[j].ToString("F3")+" "+dy1[j].ToString("F3")+" "
                          +dy2[j].ToString("F3");
                }

                // -anker is added with the raw text of textBox2, only when mw.ufo is set and
                // comboBox2 is on index 2.
                if (mw.ufo&&comboBox2.SelectedIndex==2) {
                    ARG = ARG+" -anker "+textBox2.Text;
                }

                // -amp passes the textBox9 amplitude in quotes; tabControl1_SelectedIndexChanged
                // sets it on tab index 2.
                psi.Arguments = ARG+" -calc "+calc_mode.ToString()+" -l \""+load2+"\" -amp \""+textBox9.Text+"\"";

                lname2 = load_n[verify];

                label25.Text = (verify).ToString()+"/12: "+load_n[verify].Substring(0, load_n[verify].Length)+
                               " X方向 入力中";

                proc2 = System.Diagnostics.Process.Start(psi);
                proc2.OutputDataReceived += new DataReceivedEventHandler(dataReceived2);

                proc2.BeginOutputReadLine();
                proc2.Exited += new EventHandler(process_Exited2); 

                proc2.EnableRaisingEvents = true;

            }


            // Slot 3 repeats slot 2 with the next load_n entry and its own proc3, file fields and
            // handlers.
            if (threads>2) {
                verify++;
                verify3 = 3;

                load3 = Application.StartupPath+"\\wave2\\load_"+load_n[verify]+"_x.csv";
                trj3 = dir?.ToString()+"\\"+mw.title+"_"+load_n[verify]+"_x.trj";
                if (mw.culture.ToLower().Contains("ja")) {
                    dataout3 = dir?.ToString()+"\\"+mw.title+"_"+load_n[verify]+"_x_応力.csv";
                } else {
                    dataout3 = dir?.ToString()+"\\"+mw.title+"_"+load_n[verify]+"_x_stress.csv";
                }
                mn3 = dir?.ToString()+"\\"+mw.title+"_"+load_n[verify]+"_x_MN.csv";

                ARG = "-t \""+model+"\" -o \""+trj3+"\" -p \""+parm+"\" -d \""+dataout3+"\" -mn \""+mn3+
                      "\" -i \""+default1+"\" -df 1 -mode 1";
                ARG = ARG+" -g "+mw.floor_number.ToString();
                for (int j = 1; j<=mw.floor_number; j++) {
                    ARG = ARG+" "+x1[j].ToString()+" "+x2[j].ToString()+" "+y1[j].ToString()+" "+y2[j].ToString()
                          +" "+dx1[j].ToString("F3")+" "+dx2[j].ToString("F3")+" "+dy1[j].ToString("F3")+" "
                          +dy2[j].ToString("F3");
                }

                if (mw.ufo&&comboBox2.SelectedIndex==2) {
                    ARG = ARG+" -anker "+textBox2.Text;
                }

                psi.Arguments = ARG+" -calc "+calc_mode.ToString()+" -l \""+load3+"\" -amp \""+textBox9.Text+"\"";

                lname3 = load_n[verify];

                label25.Text = (verify).ToString()+"/12: "+
                               load_n[verify].Substring(0, load_n[verify].Length)+
                               " X方向 入力中";

                proc3 = System.Diagnostics.Process.Start(psi);
                proc3.OutputDataReceived += new DataReceivedEventHandler(dataReceived3);

                proc3.BeginOutputReadLine();
                proc3.Exited += new EventHandler(process_Exited3); 

                proc3.EnableRaisingEvents = true;

            }

            // Only slot 4 depends on grade_type. For "S" it matches slots 2 and 3. For any other
            // value the file names drop "_x", -amp is fixed at 1.0 and -endt passes end_time.
            if (threads>3) {
                verify++;
                verify4 = 4;

                if (grade_type=="S") {
                    load4 = Application.StartupPath+"\\wave2\\load_"+load_n[verify]+"_x.csv";
                } else {
                    load4 = Application.StartupPath+"\\wave2\\load_"+load_n[verify]+".csv";
                }

                if (grade_type=="S") {
                    trj4 = dir?.ToString()+"\\"+mw.title+"_"+load_n[verify]+"_x.trj";
                } else {
                    trj4 = dir?.ToString()+"\\"+mw.title+"_"+load_n[verify]+".trj";
                }
                if (mw.culture.ToLower().Contains("ja")) {
                    if (grade_type=="S") {
                        dataout4 = dir?.ToString()+"\\"+mw.title+"_"+load_n[verify]+"_x_応力.csv";
                    } else {
                        dataout4 = dir?.ToString()+"\\"+mw.title+"_"+load_n[verify]+"_応力.csv";
                    }
                } else {
                    if (grade_type=="S") {
                        dataout4 = dir?.ToString()+"\\"+mw.title+"_"+load_n[verify]+"_x_stress.csv";
                    } else {
                        dataout4 = dir?.ToString()+"\\"+mw.title+"_"+load_n[verify]+"_stress.csv";
                    }
                }
                if (grade_type=="S") {
                    mn4 = dir?.ToString()+"\\"+mw.title+"_"+load_n[verify]+"_x_MN.csv";
                } else {
                    mn4 = dir?.ToString()+"\\"+mw.title+"_"+load_n[verify]+"_MN.csv";
                }

                ARG = "-t \""+model+"\" -o \""+trj4+"\" -p \""+parm+"\" -d \""+dataout4+"\" -mn \""+mn4+
                      "\" -i \""+default1+"\" -df 1 -mode 1";
                ARG = ARG+" -g "+mw.floor_number.ToString();
                for (int j = 1; j<=mw.floor_number; j++) {
                    ARG = ARG+" "+x1[j].ToString()+" "+x2[j].ToString()+" "+y1[j].ToString()+" "+y2[j].ToString()
                          +" "+dx1[j].ToString("F3")+" "+dx2[j].ToString("F3")+" "+dy1[j].ToString("F3")+" "
                          +dy2[j].ToString("F3");
                }

                if (mw.ufo&&comboBox2.SelectedIndex==2) {
                    ARG = ARG+" -anker "+textBox2.Text;
                }
                if (grade_type=="S") {
                    psi.Arguments = ARG+" -calc "+calc_mode.ToString()+" -l \""+load4+"\" -amp \""+textBox9.Text+"\"";
                } else {
                    psi.Arguments = ARG+" -calc "+calc_mode.ToString()+" -l \""+load4+
                                    "\" -amp 1.0 -endt "+end_time.Text;
                }

                label25.Text = (verify).ToString()+"/12: "+
                               load_n[verify].Substring(0, load_n[verify].Length)+
                               " X方向 入力中";

                lname4 = load_n[verify];

                proc4 = System.Diagnostics.Process.Start(psi);
                proc4.OutputDataReceived += new DataReceivedEventHandler(dataReceived4);

                proc4.BeginOutputReadLine();
                proc4.Exited += new EventHandler(process_Exited4); 

                proc4.EnableRaisingEvents = true;
            }

            // button8 is shown after all processes have been started.
            button8.Visible = true;
        }

        /// <summary>
        /// Runs a single calc.exe, plotting on chart1 when th is 0 and on chart3 otherwise, with
        /// the handlers dataReceived and process_Exited. Unlike do_calc_threads, it neither resets
        /// finish flags nor swaps panels.
        /// </summary>
        private void do_calc(int calc_mode, int th = 0)
        {
            result1.Text = "";
            if (mw.culture.ToLower().Contains("ja")) {
                if (th==0)
                    Chart_initial(chart1, "層X", "層Y");
                else
                    Chart_initial(chart3, "層X", "層Y");
            } else {
                if (th==0)
                    Chart_initial(chart1, "story X", "story Y");
                else
                    Chart_initial(chart3, "story X", "story Y");
            }
            t_max = double.Parse(end_time.Text);

            count = 0;

            var psi = new System.Diagnostics.ProcessStartInfo();

            psi.FileName = Application.StartupPath+"\\calc.exe";

            psi.CreateNoWindow = true;

            psi.UseShellExecute = false;

            psi.RedirectStandardOutput = true;

            if (mw.PARM_filename!="") {
                ARG = ARG+" -p "+mw.PARM_filename;
            }


            // Each mode from -6 to 10 adds " -calc" with that number. Any other value, such as 11
            // or -7, sends ARG with no -calc option.
            if (calc_mode==-1) {
                psi.Arguments = ARG+" -calc -1";
            } else if (calc_mode==-2) {
                psi.Arguments = ARG+" -calc -2";
            } else if (calc_mode==-3) {
                psi.Arguments = ARG+" -calc -3";
            } else if (calc_mode==-4) {
                psi.Arguments = ARG+" -calc -4";
            } else if (calc_mode==-5) {
                psi.Arguments = ARG+" -calc -5";
            } else if (calc_mode==-6) {
                psi.Arguments = ARG+" -calc -6";
            } else if (calc_mode==0) {
                psi.Arguments = ARG+" -calc 0";
            } else if (calc_mode==1) {
                psi.Arguments = ARG+" -calc 1";
            } else if (calc_mode==2) {
                psi.Arguments = ARG+" -calc 2";
            } else if (calc_mode==3) {
                psi.Arguments = ARG+" -calc 3";
            } else if (calc_mode==4) {
                psi.Arguments = ARG+" -calc 4";
            } else if (calc_mode==5) {
                psi.Arguments = ARG+" -calc 5";
            } else if (calc_mode==6) {
                psi.Arguments = ARG+" -calc 6";
            } else if (calc_mode==7) {
                psi.Arguments = ARG+" -calc 7";
            } else if (calc_mode==8) {
                psi.Arguments = ARG+" -calc 8";
            } else if (calc_mode==9) {
                psi.Arguments = ARG+" -calc 9";
            } else if (calc_mode==10) {
                psi.Arguments = ARG+" -calc 10";
            } else {
                psi.Arguments = ARG;
            }

            // proc is replaced on each call, and the handlers are attached only to the new
            // process.
            proc = System.Diagnostics.Process.Start(psi);

            proc.OutputDataReceived += new DataReceivedEventHandler(dataReceived);

            proc.BeginOutputReadLine();

            proc.Exited += new EventHandler(process_Exited); 

            proc.EnableRaisingEvents = true;
            button8.Visible = true;
        }
    }
}
