/*
 * Sets up the calculation window and starts a trial run of the external calc.exe solver. On load,
 * calc_Load configures controls from mw.ver, mw.culture and mw.ufo. It then reads every load_*
 * file under wave or wave_en into the parallel arrays load_x, load_y and load_z, their types and
 * their phases, and lists each name in waves after two fixed entries. button3_Click uses the waves
 * index to choose either a built-in BSL record set or entry index-2 of those arrays, writes
 * load.csv, fills any empty static path with a default and launches the solver. The other handlers
 * send selector changes to wave_change or Graph_update, or toggle graph.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Text;
namespace wallstat1
{
    public partial class calc : Form
    {
        /// <summary>
        /// The order matters here: charts and selectors are reset first, then the wave list is
        /// rebuilt from disk, and only after that is an automated wave chosen, because that search
        /// walks waves.Items by name.
        /// </summary>
        private void calc_Load(object sender, EventArgs e)
        {
            checkBox8.Checked = cB6;
            // The CLT edition ignores the stored cB6 and forces it true; the box passes through
            // unchecked before ending checked.
            if (mw.ver == "CLT")
            {
                checkBox8.Checked = false;
                cB6 = true;
                checkBox8.Checked = cB6;
            }
            if (mw.ver == "gartevex")
            {
                button11.Visible = true;
            }
            // calcins is set to this form before input_wave may run at the end of this method.
            calcins = this;
            chart1.Series.Clear();
            chart1.ChartAreas.Clear();
            chart2.Series.Clear();
            chart2.ChartAreas.Clear();
            // Soil starts at its second entry; the other selectors start at their first.
            soil.SelectedIndex = 1;
            direction.SelectedIndex = 0;
            waves.SelectedIndex = 0;
            comboBox1.SelectedIndex = 0;
            push_direction.SelectedIndex = 0;
            // h_value shows the w_floor entry at index floor_number.
            h_value.Text = mw.w_floor[mw.floor_number].ToString();
            int i;
            string[] loaded;
            
            // decimal_p "c" picks the wave_en folder, otherwise wave; subfolders are searched too.
            if(mw.decimal_p == "c")
                loaded = Directory.GetFiles("wave_en", "load_*", SearchOption.AllDirectories);
            else
                loaded = Directory.GetFiles("wave", "load_*", SearchOption.AllDirectories);

            load_N = loaded.Length;
            // The list is cleared so the two fixed entries added next always sit at indexes 0 and
            // 1, which button3_Click relies on when it subtracts 2.
            waves.Items.Clear();

            // A culture containing "ja" gets Japanese labels; any other culture gets English
            // labels and has three checkboxes hidden.
            if (mw.culture.ToLower().Contains("ja"))
            {
                waves.Items.Add("極稀地震");
                waves.Items.Add("稀地震");
            }
            else
            {
                waves.Items.Add("MCE in JPN");
                waves.Items.Add("20%MCE in JPN");
                checkBox6.Visible = false;
                checkBox8.Visible = false;
                checkBox9.Visible = false;
            }
            // Outside CLT, removing tabPage2 and inserting it again at index 1 moves it to second
            // place; CLT instead drops tabPage1 and tabPage3 and hides several controls.
            if (mw.ver != "CLT")
            {
                tabControl1.TabPages.Remove(tabPage2);
                tabControl1.TabPages.Insert(1, tabPage2);
                checkBox7.Visible = false;
                groupBox4.Visible = false;
            }
            else
            {
                tabControl1.TabPages.Remove(tabPage1);
                tabControl1.TabPages.Remove(tabPage3);
                chart1.Series.Clear();
                chart1.ChartAreas.Clear();
                chart2.Series.Clear();
                chart2.ChartAreas.Clear();
                label30.Text = "";
                checkBox3.Visible = true;
                checkBox8.Visible = false;
                chart2.Visible = false;
                button10.Visible = false;
                comboBox3.Visible = false;
                label26.Visible = false;
            }
                
            
            // Each file must hold three lines, X, Y and Z in that order, each with at least five
            // mw.sep fields: field 0 an int type, fields 1 to 3 kept as text, field 4 a double
            // phase.
            for (i = 0; i < load_N; i++)
            {
                StreamReader sr = new StreamReader(loaded[i], Encoding.Default);

                load_x[i] = sr.ReadLine();
                load_type_x[i] = int.Parse(load_x[i].Split(mw.sep)[0]);
                phase_x[i] = double.Parse(load_x[i].Split(mw.sep)[4]);
                // With sep ',' the line "1,a.csv,100,1,0.5" gives type 1, phase 0.5 and load_x
                // "a.csv\",100,1"; the stray quote closes the quote that button3_Click opens
                // before the path.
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
                // For a file directly in the folder, 13 and 10 are the lengths of "wave_en\load_"
                // and "wave\load_", so only the file name after load_ remains.
                if (mw.decimal_p == "c")
                    load_name[i] = loaded[i].Remove(0, 13);
                else
                    load_name[i] = loaded[i].Remove(0, 10);

                // Only the text before the first dot is kept, so "x.y.csv" becomes "x".
                load_name[i] = load_name[i].Split('.')[0];
                waves.Items.Add(load_name[i]);
            }
            // The first entry is selected again because the list was refilled.
            waves.SelectedIndex = 0;
            // With mw.ufo set, comboBox2 is refilled with exactly three options.
            if (mw.ufo)
            {
                comboBox2.Items.Clear();
                comboBox2.Items.Add("固定");
                comboBox2.Items.Add("フリー");
                comboBox2.Items.Add("UFO-E");
            }

            // b records whether mw.WAVE_name matched a list entry.
            bool b = false;
            // The automated setup runs only when both mw.AUTO_filename and mw.WAVE_name are
            // non-empty.
            if (mw.AUTO_filename != "" && mw.WAVE_name != "")
            {
                for (i = 0; i < waves.Items.Count; i++)
                {
                    if (waves.Items[i].ToString() == mw.WAVE_name)
                    {
                        waves.SelectedIndex = i;
                        b = true;
                        break;
                    }
                }
                // End time and Y direction are applied even when no entry matched; only input_wave
                // waits for a match.
                if (mw.WAVE_time != "")
                    end_time.Text = mw.WAVE_time;
                if (mw.WAVE_direction == "Y")
                    direction.SelectedIndex = 1;
                if (b)
                {
                    input_wave();
                }
            }
        }
        private void button1_Click(object sender, EventArgs e)
        {
            file_name fn = new file_name();
            // Show opens file_name without blocking, so this form stays usable.
            fn.Show();
        }


        private void textBox1_TextChanged(object sender, EventArgs e)
        {

        }

        private void soil_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Soil and direction changes both call wave_change with 1, while button10 uses 2.
            wave_change(1);
        }

        private void direction_SelectedIndexChanged(object sender, EventArgs e)
        {
            wave_change(1);
        }

        private void button2_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void button10_Click(object sender, EventArgs e)
        {
            wave_change(2);
        }

        /// <summary>
        /// Writes the load and settings files for the selected wave, then starts calc.exe without
        /// waiting for it.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {

            // Holds the lines of default1.ini, so that file may have at most 1000 lines.
            string[] temp = new string[1000];
            int i, j;
            DialogResult result;
            // Button2 is the default, so pressing Enter cancels.
            if (mw.culture.ToLower().Contains("ja"))
                result = MessageBox.Show("試計算を開始しますか？", "計算開始",
                MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
            else
            result = MessageBox.Show("Do you start trial calculation?", "Calculation start",
                MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);

            if (result == DialogResult.Cancel)
            {
                return;
            }

            // Indexes 0 and 1 are the fixed entries; higher indexes are load files.
            if (waves.SelectedIndex < 2)
            {
                switch (waves.SelectedIndex)
                {
                    // Each branch writes three records, for X, Y and Z. Direction 0 puts the
                    // textBox1 factor on the first record, any other direction on the second; the
                    // third is always 0.
                    case 0:
                        // append is false, so load.csv is replaced.
                        StreamWriter sw = new StreamWriter(Application.StartupPath + "\\load.csv", false, Encoding.Default);
                        if (direction.SelectedIndex == 0)
                        {
                            switch (soil.SelectedIndex)
                            {
                                // Soil indexes 0, 1 and 2 select BSL1_d.csv, BSL2_d.csv and
                                // BSL3_d.csv.
                                case 0: //硬質
                                    sw.Write("1, BSL1_d.csv, 100, 1, {0}\r\n", double.Parse(textBox1.Text));
                                    sw.Write("1, BSL1_d.csv, 100, 1, 0\r\n");
                                    sw.Write("1, BSL1_d.csv, 100, 1, 0\r\n");
                                    break;
                                case 1: //中間
                                    sw.Write("1, BSL2_d.csv, 100, 1, {0}\r\n", double.Parse(textBox1.Text));
                                    sw.Write("1, BSL2_d.csv, 100, 1, 0\r\n");
                                    sw.Write("1, BSL2_d.csv, 100, 1, 0\r\n");
                                    break;
                                case 2: //軟質
                                    sw.Write("1, BSL3_d.csv, 100, 1, {0}\r\n", double.Parse(textBox1.Text));
                                    sw.Write("1, BSL3_d.csv, 100, 1, 0\r\n");
                                    sw.Write("1, BSL3_d.csv, 100, 1, 0\r\n");
                                    break;
                            }
                        }
                        else
                        {
                            switch (soil.SelectedIndex)
                            {
                                case 0: //硬質
                                    sw.Write("1, BSL1_d.csv, 100, 1, 0\r\n");
                                    sw.Write("1, BSL1_d.csv, 100, 1, {0}\r\n", double.Parse(textBox1.Text));
                                    sw.Write("1, BSL1_d.csv, 100, 1, 0\r\n");
                                    break;
                                case 1: //中間
                                    sw.Write("1, BSL2_d.csv, 100, 1, 0\r\n");
                                    sw.Write("1, BSL2_d.csv, 100, 1, {0}\r\n", double.Parse(textBox1.Text));
                                    sw.Write("1, BSL2_d.csv, 100, 1, 0\r\n");
                                    break;
                                case 2: //軟質
                                    sw.Write("1, BSL3_d.csv, 100, 1, 0\r\n");
                                    sw.Write("1, BSL3_d.csv, 100, 1, {0}\r\n", double.Parse(textBox1.Text));
                                    sw.Write("1, BSL3_d.csv, 100, 1, 0\r\n");
                                    break;
                            }
                        }
                        sw.Close();
                        break;
                    // Same layout as case 0, but the factor is scaled by 0.2: a textBox1 of 1.5
                    // writes 0.3.
                    case 1:
                        StreamWriter sw2 = new StreamWriter(Application.StartupPath + "\\load.csv", false, Encoding.Default);
                        if (direction.SelectedIndex == 0)
                        {
                            switch (soil.SelectedIndex)
                            {
                                case 0: //硬質
                                    sw2.Write("1, BSL1_d.csv, 100, 1, {0}\r\n", double.Parse(textBox1.Text) * 0.2);
                                    sw2.Write("1, BSL1_d.csv, 100, 1, 0\r\n");
                                    sw2.Write("1, BSL1_d.csv, 100, 1, 0\r\n");
                                    break;
                                case 1: //中間
                                    sw2.Write("1, BSL2_d.csv, 100, 1, {0}\r\n", double.Parse(textBox1.Text) * 0.2);
                                    sw2.Write("1, BSL2_d.csv, 100, 1, 0\r\n");
                                    sw2.Write("1, BSL2_d.csv, 100, 1, 0\r\n");
                                    break;
                                case 2: //軟質
                                    sw2.Write("1, BSL3_d.csv, 100, 1, {0}\r\n", double.Parse(textBox1.Text) * 0.2);
                                    sw2.Write("1, BSL3_d.csv, 100, 1, 0\r\n");
                                    sw2.Write("1, BSL3_d.csv, 100, 1, 0\r\n");
                                    break;
                            }
                        }
                        else
                        {
                            switch (soil.SelectedIndex)
                            {
                                case 0: //硬質
                                    sw2.Write("1, BSL1_d.csv, 100, 1, 0\r\n");
                                    sw2.Write("1, BSL1_d.csv, 100, 1, {0}\r\n", double.Parse(textBox1.Text) * 0.2);
                                    sw2.Write("1, BSL1_d.csv, 100, 1, 0\r\n");
                                    break;
                                case 1: //中間
                                    sw2.Write("1, BSL2_d.csv, 100, 1, 0\r\n");
                                    sw2.Write("1, BSL2_d.csv, 100, 1, {0}\r\n", double.Parse(textBox1.Text) * 0.2);
                                    sw2.Write("1, BSL2_d.csv, 100, 1, 0\r\n");
                                    break;
                                case 2: //軟質
                                    sw2.Write("1, BSL3_d.csv, 100, 1, 0\r\n");
                                    sw2.Write("1, BSL3_d.csv, 100, 1, {0}\r\n", double.Parse(textBox1.Text) * 0.2);
                                    sw2.Write("1, BSL3_d.csv, 100, 1, 0\r\n");
                                    break;
                            }
                        }
                        sw2.Close();
                        break;
                }
            }
            else
            {
                // A load-file wave also rewrites the first line of default1.ini from end_time.
                StreamReader sr = new StreamReader(Application.StartupPath + "\\default1.ini", Encoding.Default);
                int m = 0;
                temp[0] = sr.ReadLine();
                // Field 0 becomes the end time times 100000, so 30 gives 3000000. Fields 1 and 2
                // are kept and any later fields on that line are dropped. end_time may hold a
                // fraction (a wave of wave\ fills in 20.0); the step count is cut to a whole number.
                temp[0] = (int)(double.Parse(end_time.Text) * 100000) + "," + temp[0].Split(mw.sep)[1] + "," + temp[0].Split(mw.sep)[2];
                // The remaining lines go into temp[1..m] so the whole file can be written back
                // with its first line replaced.
                while (sr.Peek() > -1)
                {
                    m++;
                    temp[m] = sr.ReadLine();
                }
                sr.Close();
                StreamWriter sw = new StreamWriter(Application.StartupPath + "\\default1.ini", false, Encoding.Default);

                // m+1 lines are written: the new first line and every line after it.
                for (i = 0; i <= m; i++)
                {
                    sw.WriteLine(temp[i]);
                }
                sw.Close();

                StreamWriter sw2 = new StreamWriter(Application.StartupPath + "\\load.csv", false, Encoding.Default);
                // Each record is "1,\"" + the startup path without its last seven characters +
                // "\studio\wave\" + the stored text + the factor. With load_x "a.csv\",100,1" and
                // factor 2, the path becomes "...\studio\wave\a.csv",100,1,2 after the opening
                // quote. The same factor is written on all three lines.
                sw2.Write("1,\"" + Application.StartupPath.Remove(Application.StartupPath.Length-7,7) + "\\studio\\wave\\" + load_x[waves.SelectedIndex - 2] + ",{0}\r\n", double.Parse(textBox1.Text));
                sw2.Write("1,\"" + Application.StartupPath.Remove(Application.StartupPath.Length - 7, 7) + "\\studio\\wave\\" + load_y[waves.SelectedIndex - 2] + ",{0}\r\n", double.Parse(textBox1.Text));
                sw2.Write("1,\"" + Application.StartupPath.Remove(Application.StartupPath.Length - 7, 7) + "\\studio\\wave\\" + load_z[waves.SelectedIndex - 2] + ",{0}\r\n", double.Parse(textBox1.Text));
                sw2.Close();
                // default1 now names the rewritten file; the fixed-wave branches leave it
                // unchanged, so if empty it falls back to default.ini below.
                default1 = Application.StartupPath + "\\default1.ini";
            }

            // Each empty path gets a default in the startup folder; non-empty values are kept.
            if (calc.model == "")
            {
                model = Application.StartupPath + "\\test.mod";
            }
            // The parameter file name follows the separator: parm.csv for ',' and parm.txt
            // otherwise.
            if (mw.sep == ',')
            {
                if (parm == "")
                {
                    parm = Application.StartupPath + "\\parm.csv";
                }
            }
            else
            {
                if (parm == "")
                {
                    parm = Application.StartupPath + "\\parm.txt";
                }
            }
            if (calc.load == "")
            {
                load = Application.StartupPath + "\\load.csv";
            }
            if (calc.trj == "")
            {
                trj = Application.StartupPath + "\\out.trj";
            }
            if (calc.dataout == "")
            {
                dataout = Application.StartupPath + "\\dataout.csv";
            }
            if (calc.default1 == "")
            {
                default1 = Application.StartupPath + "\\default.ini";
            }
            // Every path is quoted so spaces survive; the flags after them are fixed.
            System.Diagnostics.Process.Start(Application.StartupPath + "\\calc.exe", "-t \"" + calc.model + "\" -o \"" + calc.trj + "\" -p \"" + calc.parm + "\" -d \"" + calc.dataout + "\" -i \"" + calc.default1 + "\" -df 1 -calc 1 -mode 1 ");
            // These are cleared after launch, so the next trial run defaults to out.trj and
            // dataout.csv again unless they are set anew; model, parm, load and default1 keep
            // their values.
            trj = "";
            dataout = "";
            mn = "";
        }

        private void checkBox4_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void checkBox5_CheckedChanged(object sender, EventArgs e)
        {
            // graph is the inverse of checkBox5.
            if (checkBox5.Checked)
                graph = false;
            else
                graph = true;
        }

        private void comboBox5_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 draws chart1 in mode 1; any other index uses mode 2.
            if (comboBox5.SelectedIndex == 0)
                Graph_update(chart1,1);
            else
            Graph_update(chart1, 2);
        }
    }
}
