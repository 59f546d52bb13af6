/*
 * Prepares and starts one analysis run from this form. After an optional confirmation, it rewrites
 * default1.ini in the startup folder so the first line's step count matches the chosen end time
 * and the third line follows the comboBox2 setting. It writes load.csv with three wave lines and
 * their amplitudes, and fills in any empty output paths. It then numbers the output names until
 * the trj file is new, builds the argument string ARG, maps the comboBox3 speed choice to check,
 * prepares chart2 and calls do_calc.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace wallstat1
{
    public partial class calc : Form
    {
        /// <summary>
        /// Works in a fixed order. default1.ini and load.csv are written first. Then trj, dataout
        /// and mn are settled before the collision check. ARG is built from those paths. check is
        /// set last, just before do_calc is called with it.
        /// </summary>
        private void input_wave()
        {
            // Line buffer for default1.ini with room for 1000 lines. j tracks the index of the
            // last line kept, and the rewrite loops write s1[0] through s1[j].
            string[] s1 = new string[1000];
            // Cleared at the very start of every call, even when the user then cancels the dialog.
            push = false;
            int i, j, k;
            // Reciprocal of the time step read from default1.ini, rounded to a whole number.
            // Multiplied by an end time in seconds, it gives the step count written back into the
            // first line.
            double dt_ratio;


            // An empty AUTO_filename means an interactive run, so the user must confirm. Any other
            // value is an automatic run, which skips the dialog and takes the amplitude and
            // continuation options from mw.
            if (mw.AUTO_filename == "")
            {
                DialogResult dr;
                // The test used everywhere in this method for choosing Japanese: mw.culture
                // lower-cased contains "ja". It also picks the file names, the collision suffixes,
                // -eng, -degree and the chart labels below.
                if (mw.culture.ToLower().Contains("ja"))
                {
                    dr = MessageBox.Show("計算を開始しますか？（数十分かかる場合があります）", "計算開始", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                }
                else
                {
                    dr = MessageBox.Show("Do you start calculation ?", "Calculation start", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                }
                // Button2 (Cancel) is the default button, so pressing Enter declines. A cancel
                // returns before weight_center runs and before any file is touched.
                if (dr == DialogResult.Cancel)
                    return;
            }
            else
            {
                // A non-empty AMP replaces the textBox1 amplitude that every non-axial load.csv
                // line below is built from.
                if (mw.AMP != "")
                {
                    textBox1.Text = mw.AMP;
                }
                // A non-empty CONT ticks checkBox1. That later switches ARG to mode 2 and appends
                // -c with the same CONT value.
                if (mw.CONT != "")
                {
                    checkBox1.Checked = true;
                }

            }

            // Runs once per confirmed run, before default1.ini or load.csv are rewritten.
            weight_center();
            // Reset here; each branch then sets dt_ratio from its own reading of default1.ini.
            dt_ratio = 0.0;
            // Axial run: the end time is fixed at 5 seconds, all three load.csv lines carry flag 0
            // and amplitude 0, and the default output names use 軸力 (axial force).
            if (axial == true)
            {

                end_time.Text = "5";
                StreamReader sr = new StreamReader(Application.StartupPath + "\\default1.ini", Encoding.Default);
                {
                    j = 0;
                    s1[0] = sr.ReadLine();
                    // The second field of the first line, split on mw.sep, is the time step. A
                    // step above 0.1 replaces the whole line with a fallback whose step is
                    // 0.00001.
                    if (double.Parse(s1[0].Split(mw.sep)[1]) > 0.1)
                    { s1[0] = "2000000,0.00001,10000"; }
                    // Example: a step of 0.00001 gives dt_ratio = 1 / 0.00001 = 100000. Rounding
                    // away floating-point error keeps the int cast on the next line from
                    // truncating a value like 99999.9999 down to 99999.
                    dt_ratio = Math.Round(1.0 / double.Parse(s1[0].Split(mw.sep)[1]), MidpointRounding.AwayFromZero);
                    // The first field becomes 5 × dt_ratio, so 500000 for a 0.00001 step; the
                    // second and third fields are kept. The line is rejoined with commas whatever
                    // mw.sep is.
                    s1[0] = ((int)(5.0 * dt_ratio)).ToString() + "," + s1[0].Split(mw.sep)[1] + "," + s1[0].Split(mw.sep)[2];
                    // dt is taken from the line as finally written, so it reflects the fallback
                    // when one was applied.
                    dt = double.Parse(s1[0].Split(mw.sep)[1]);
                    // The second line is carried over as read. Only in the comboBox2 index 1 case
                    // can it gain a ninth field.
                    s1[1] = sr.ReadLine();
                    j = 1;
                    // comboBox2 index 1: after the remaining lines are read, the third line is
                    // forced to flag 1 followed by the textBox2 and textBox3 values. An
                    // eight-field second line gets 5.3 appended as a ninth field; a second line of
                    // any other length is left unchanged.
                    if (comboBox2.SelectedIndex == 1)
                    {
                        while (sr.Peek() > -1)
                        {
                            j++;
                            s1[j] = sr.ReadLine();
                        }
                        if (s1[1].Split(mw.sep).Length == 8)
                        {
                            // The eight fields are rejoined with commas and 5.3 is added. A second
                            // pass over a file already patched sees nine fields and does not
                            // append again.
                            s1[1] = s1[1].Split(mw.sep)[0] + "," + s1[1].Split(mw.sep)[1] + "," + s1[1].Split(mw.sep)[2] + "," + s1[1].Split(mw.sep)[3] + "," + s1[1].Split(mw.sep)[4] + "," + s1[1].Split(mw.sep)[5] + "," + s1[1].Split(mw.sep)[6] + "," + s1[1].Split(mw.sep)[7] + ",5.3";
                            s1[2] = "1," + textBox2.Text + "," + textBox3.Text;
                            // If the file had only two lines, j is raised to 2 so the newly built
                            // third line is included in the rewrite.
                            if (j <= 1)
                                j = 2;
                        }
                        else
                        {
                            if (j <= 1)
                                j = 2;
                            s1[2] = "1," + textBox2.Text + "," + textBox3.Text;
                        }
                    }
                    else
                    {
                        // Any other comboBox2 choice: the lines are read the same way. A two-line
                        // file stays two lines.
                        while (sr.Peek() > -1)
                        {
                            j++;
                            s1[j] = sr.ReadLine();
                        }

                        // The j >= 2 test comes first, so a two-line file never parses s1[2],
                        // which is null there. Only a third line flagged 1 is reset to flag 0 with
                        // the current textBox2 and textBox3 values; a line already flagged 0 keeps
                        // its stored values.
                        if (j >= 2 && int.Parse(s1[2].Split(mw.sep)[0]) == 1)
                        {
                            s1[2] = "0," + textBox2.Text + "," + textBox3.Text;
                        }
                    }

                    sr.Close();
                }
                // Overwrites default1.ini (append false) with the j + 1 lines held in s1, in the
                // order they were read.
                StreamWriter sw0 = new StreamWriter(Application.StartupPath + "\\default1.ini", false, Encoding.Default);
                {
                    for (i = 0; i <= j; i++)
                    {
                        sw0.WriteLine(s1[i]);
                    }
                    sw0.Close();
                }
                {
                    // load.csv always gets three lines. The wave branches below put direction X on
                    // the first line and Y on the second. For axial runs, all three carry flag 0
                    // and amplitude 0.
                    StreamWriter sw = new StreamWriter(Application.StartupPath + "\\load.csv", false, Encoding.Default);
                    {
                        sw.Write("0, BSL1_d.csv, 100, 1, 0\r\n");
                        sw.Write("0, BSL1_d.csv, 100, 1, 0\r\n");
                        sw.Write("0, BSL1_d.csv, 100, 1, 0\r\n");

                        // Output paths are filled only when empty, so a path already set on this
                        // form by an earlier call or by the caller is kept.
                        if (trj == "") { trj = Application.StartupPath + "\\" + mw.title + "_軸力.trj"; }
                        if (dataout == "") { dataout = Application.StartupPath + "\\" + mw.title + "_軸力_応力.csv"; }
                        if (mn == "") { mn = Application.StartupPath + "\\" + mw.title + "_軸力_MN.csv"; }
                    }
                    sw.Close();
                }
            }
            else
            {
                // waves indices 0 and 1, or -1 when nothing is selected, are the built-in BSL
                // waves with a 20-second end time. Index 2 and above select a user wave from the
                // load_* arrays.
                if (waves.SelectedIndex < 2)
                {
                    end_time.Text = "20";
                    // Same default1.ini rewrite as the axial branch, but for 20 seconds: a 0.00001
                    // step gives 20 × 100000 = 2000000 as the first field.
                    StreamReader sr = new StreamReader(Application.StartupPath + "\\default1.ini", Encoding.Default);
                    {
                        j = 0;
                        s1[0] = sr.ReadLine();
                        if (double.Parse(s1[0].Split(mw.sep)[1]) > 0.1)
                        { s1[0] = "2000000,0.00001,10000"; }
                        dt_ratio = Math.Round(1.0 / double.Parse(s1[0].Split(mw.sep)[1]), MidpointRounding.AwayFromZero);
                        s1[0] = ((int)(20.0 * dt_ratio)).ToString() + "," + s1[0].Split(mw.sep)[1] + "," + s1[0].Split(mw.sep)[2];
                        dt = double.Parse(s1[0].Split(mw.sep)[1]);
                        s1[1] = sr.ReadLine();
                        j = 1;

                        // Same comboBox2 handling as in the axial branch: index 1 forces the third
                        // line to flag 1 and may extend an eight-field second line. Any other
                        // choice resets a flag-1 third line to 0.
                        if (comboBox2.SelectedIndex == 1)
                        {
                            while (sr.Peek() > -1)
                            {
                                j++;
                                s1[j] = sr.ReadLine();
                            }
                            if (s1[1].Split(mw.sep).Length == 8)
                            {
                                s1[1] = s1[1].Split(mw.sep)[0] + "," + s1[1].Split(mw.sep)[1] + "," + s1[1].Split(mw.sep)[2] + "," + s1[1].Split(mw.sep)[3] + "," + s1[1].Split(mw.sep)[4] + "," + s1[1].Split(mw.sep)[5] + "," + s1[1].Split(mw.sep)[6] + "," + s1[1].Split(mw.sep)[7] + ",5.3";
                                s1[2] = "1," + textBox2.Text + "," + textBox3.Text;
                                if (j <= 1)
                                    j = 2;
                            }
                            else
                            {
                                if (j <= 1)
                                    j = 2;
                                s1[2] = "1," + textBox2.Text + "," + textBox3.Text;
                            }
                        }
                        else
                        {
                            while (sr.Peek() > -1)
                            {
                                j++;
                                s1[j] = sr.ReadLine();
                            }

                            // j >= 2 guards the s1[2] access for a two-line file, as above.
                            if (j >= 2 && int.Parse(s1[2].Split(mw.sep)[0]) == 1)
                            {
                                s1[2] = "0," + textBox2.Text + "," + textBox3.Text;
                            }
                        }

                        sr.Close();
                    }
                    // Written back before load.csv is opened, so default1.ini is already updated
                    // even if the amplitude parse below throws.
                    StreamWriter sw0 = new StreamWriter(Application.StartupPath + "\\default1.ini", false, Encoding.Default);
                    {
                        for (i = 0; i <= j; i++)
                        {
                            sw0.WriteLine(s1[i]);
                        }
                        sw0.Close();
                    }
                    // The Japanese and English switches write identical load.csv contents. They
                    // differ only in the default output names.
                    if (mw.culture.ToLower().Contains("ja"))
                    {
                        // waves 0 (or -1) writes the textBox1 amplitude as entered; waves 1 writes
                        // 0.2 times it. soil 0, 1 and 2 pick BSL1_d.csv, BSL2_d.csv and
                        // BSL3_d.csv. If soil has no selection, no line is written, load.csv is
                        // left empty, and the output paths stay as they were.
                        switch (waves.SelectedIndex)
                        {
                            case -1:
                            case 0:
                                {
                                    StreamWriter sw = new StreamWriter(Application.StartupPath + "\\load.csv", false, Encoding.Default);
                                    {
                                        // Direction X puts the amplitude on the first line with
                                        // zero on the other two; the Y branch puts it on the
                                        // second line instead.
                                        if (direction.SelectedIndex == 0) //X方向
                                        {
                                            switch (soil.SelectedIndex)
                                            {
                                                case 0:
                                                    // {0} is filled with the parsed textBox1 value. A
                                                    // non-numeric entry throws FormatException here,
                                                    // after default1.ini has already been rewritten.
                                                    sw.Write("1, BSL1_d.csv, 100, 1, {0}\r\n", double.Parse(textBox1.Text));
                                                    sw.Write("1, BSL1_d.csv, 100, 1, 0\r\n");
                                                    sw.Write("1, BSL1_d.csv, 100, 1, 0\r\n");
                                                    // Names combine 極稀地震 (very rare earthquake), 第1種地盤
                                                    // (soil type 1) and X方向 (X direction), with _応力
                                                    // (stress) and _MN for the other two outputs.
                                                    if (trj == "") { trj = Application.StartupPath + "\\" + mw.title + "_極稀地震_第1種地盤_X方向.trj"; }
                                                    if (dataout == "") { dataout = Application.StartupPath + "\\" + mw.title + "_極稀地震_第1種地盤_X方向_応力.csv"; }
                                                    if (mn == "") { mn = Application.StartupPath + "\\" + mw.title + "_極稀地震_第1種地盤_X方向_MN.csv"; }
                                                    break;
                                                case 1:
                                                    sw.Write("1, BSL2_d.csv, 100, 1, {0}\r\n", double.Parse(textBox1.Text));
                                                    sw.Write("1, BSL2_d.csv, 100, 1, 0\r\n");
                                                    sw.Write("1, BSL2_d.csv, 100, 1, 0\r\n");
                                                    if (trj == "") { trj = Application.StartupPath + "\\" + mw.title + "_極稀地震_第2種地盤_X方向.trj"; }
                                                    if (dataout == "") { dataout = Application.StartupPath + "\\" + mw.title + "_極稀地震_第2種地盤_X方向_応力.csv"; }
                                                    if (mn == "") { mn = Application.StartupPath + "\\" + mw.title + "_極稀地震_第2種地盤_X方向_MN.csv"; }
                                                    break;
                                                case 2:
                                                    sw.Write("1, BSL3_d.csv, 100, 1, {0}\r\n", double.Parse(textBox1.Text));
                                                    sw.Write("1, BSL3_d.csv, 100, 1, 0\r\n");
                                                    sw.Write("1, BSL3_d.csv, 100, 1, 0\r\n");
                                                    if (trj == "") { trj = Application.StartupPath + "\\" + mw.title + "_極稀地震_第3種地盤_X方向.trj"; }
                                                    if (dataout == "") { dataout = Application.StartupPath + "\\" + mw.title + "_極稀地震_第3種地盤_X方向_応力.csv"; }
                                                    if (mn == "") { mn = Application.StartupPath + "\\" + mw.title + "_極稀地震_第3種地盤_X方向_MN.csv"; }
                                                    break;
                                            }
                                        }
                                        else //Y方向
                                        {
                                            switch (soil.SelectedIndex)
                                            {
                                                case 0:
                                                    // Y direction: zero on the first and third lines,
                                                    // amplitude on the second.
                                                    sw.Write("1, BSL1_d.csv, 100, 1, 0\r\n");
                                                    sw.Write("1, BSL1_d.csv, 100, 1, {0}\r\n", double.Parse(textBox1.Text));
                                                    sw.Write("1, BSL1_d.csv, 100, 1, 0\r\n");
                                                    if (trj == "") { trj = Application.StartupPath + "\\" + mw.title + "_極稀地震_第1種地盤_Y方向.trj"; }
                                                    if (dataout == "") { dataout = Application.StartupPath + "\\" + mw.title + "_極稀地震_第1種地盤_Y方向_応力.csv"; }
                                                    if (mn == "") { mn = Application.StartupPath + "\\" + mw.title + "_極稀地震_第1種地盤_Y方向_MN.csv"; }
                                                    break;
                                                case 1:
                                                    sw.Write("1, BSL2_d.csv, 100, 1, 0\r\n");
                                                    sw.Write("1, BSL2_d.csv, 100, 1, {0}\r\n", double.Parse(textBox1.Text));
                                                    sw.Write("1, BSL2_d.csv, 100, 1, 0\r\n");
                                                    if (trj == "") { trj = Application.StartupPath + "\\" + mw.title + "_極稀地震_第2種地盤_Y方向.trj"; }
                                                    if (dataout == "") { dataout = Application.StartupPath + "\\" + mw.title + "_極稀地震_第2種地盤_Y方向_応力.csv"; }
                                                    if (mn == "") { mn = Application.StartupPath + "\\" + mw.title + "_極稀地震_第2種地盤_Y方向_MN.csv"; }
                                                    break;
                                                case 2:
                                                    sw.Write("1, BSL3_d.csv, 100, 1, 0\r\n");
                                                    sw.Write("1, BSL3_d.csv, 100, 1, {0}\r\n", double.Parse(textBox1.Text));
                                                    sw.Write("1, BSL3_d.csv, 100, 1, 0\r\n");
                                                    if (trj == "") { trj = Application.StartupPath + "\\" + mw.title + "_極稀地震_第3種地盤_Y方向.trj"; }
                                                    if (dataout == "") { dataout = Application.StartupPath + "\\" + mw.title + "_極稀地震_第3種地盤_Y方向_応力.csv"; }
                                                    if (mn == "") { mn = Application.StartupPath + "\\" + mw.title + "_極稀地震_第3種地盤_Y方向_MN.csv"; }
                                                    break;
                                            }
                                        }
                                    }
                                    // Closed once after whichever direction and soil case ran.
                                    sw.Close();
                                    break;
                                }
                            // Rare-earthquake case: the amplitude is scaled by 0.2, so an entry of
                            // 500 is written as 100. Names use 稀地震 (rare earthquake) in place of
                            // 極稀地震.
                            case 1:
                                {
                                    StreamWriter sw = new StreamWriter(Application.StartupPath + "\\load.csv", false, Encoding.Default);
                                    {
                                        if (direction.SelectedIndex == 0)//X方向
                                        {
                                            switch (soil.SelectedIndex)
                                            {
                                                case 0:
                                                    sw.Write("1, BSL1_d.csv, 100, 1, {0}\r\n", double.Parse(textBox1.Text) * 0.2);
                                                    sw.Write("1, BSL1_d.csv, 100, 1, 0\r\n");
                                                    sw.Write("1, BSL1_d.csv, 100, 1, 0\r\n");
                                                    if (trj == "") { trj = Application.StartupPath + "\\" + mw.title + "_稀地震_第1種地盤_X方向.trj"; }
                                                    if (dataout == "") { dataout = Application.StartupPath + "\\" + mw.title + "_稀地震_第1種地盤_X方向_応力.csv"; }
                                                    if (mn == "") { mn = Application.StartupPath + "\\" + mw.title + "_稀地震_第1種地盤_X方向_MN.csv"; }
                                                    break;
                                                case 1:
                                                    sw.Write("1, BSL2_d.csv, 100, 1, {0}\r\n", double.Parse(textBox1.Text) * 0.2);
                                                    sw.Write("1, BSL2_d.csv, 100, 1, 0\r\n");
                                                    sw.Write("1, BSL2_d.csv, 100, 1, 0\r\n");
                                                    if (trj == "") { trj = Application.StartupPath + "\\" + mw.title + "_稀地震_第2種地盤_X方向.trj"; }
                                                    if (dataout == "") { dataout = Application.StartupPath + "\\" + mw.title + "_稀地震_第2種地盤_X方向_応力.csv"; }
                                                    if (mn == "") { mn = Application.StartupPath + "\\" + mw.title + "_稀地震_第2種地盤_X方向_MN.csv"; }
                                                    break;
                                                case 2:
                                                    sw.Write("1, BSL3_d.csv, 100, 1, {0}\r\n", double.Parse(textBox1.Text) * 0.2);
                                                    sw.Write("1, BSL3_d.csv, 100, 1, 0\r\n");
                                                    sw.Write("1, BSL3_d.csv, 100, 1, 0\r\n");
                                                    if (trj == "") { trj = Application.StartupPath + "\\" + mw.title + "_稀地震_第3種地盤_X方向.trj"; }
                                                    if (dataout == "") { dataout = Application.StartupPath + "\\" + mw.title + "_稀地震_第3種地盤_X方向_応力.csv"; }
                                                    if (mn == "") { mn = Application.StartupPath + "\\" + mw.title + "_稀地震_第3種地盤_X方向_MN.csv"; }
                                                    break;
                                            }
                                        }
                                        else//Y方向
                                        {
                                            switch (soil.SelectedIndex)
                                            {
                                                case 0:
                                                    sw.Write("1, BSL1_d.csv, 100, 1, 0\r\n");
                                                    sw.Write("1, BSL1_d.csv, 100, 1, {0}\r\n", double.Parse(textBox1.Text) * 0.2);
                                                    sw.Write("1, BSL1_d.csv, 100, 1, 0\r\n");
                                                    if (trj == "") { trj = Application.StartupPath + "\\" + mw.title + "_稀地震_第1種地盤_Y方向.trj"; }
                                                    if (dataout == "") { dataout = Application.StartupPath + "\\" + mw.title + "_稀地震_第1種地盤_Y方向_応力.csv"; }
                                                    if (mn == "") { mn = Application.StartupPath + "\\" + mw.title + "_稀地震_第1種地盤_Y方向_MN.csv"; }
                                                    break;
                                                case 1:
                                                    sw.Write("1, BSL2_d.csv, 100, 1, 0\r\n");
                                                    sw.Write("1, BSL2_d.csv, 100, 1, {0}\r\n", double.Parse(textBox1.Text) * 0.2);
                                                    sw.Write("1, BSL2_d.csv, 100, 1, 0\r\n");
                                                    if (trj == "") { trj = Application.StartupPath + "\\" + mw.title + "_稀地震_第2種地盤_Y方向.trj"; }
                                                    if (dataout == "") { dataout = Application.StartupPath + "\\" + mw.title + "_稀地震_第2種地盤_Y方向_応力.csv"; }
                                                    if (mn == "") { mn = Application.StartupPath + "\\" + mw.title + "_稀地震_第2種地盤_Y方向_MN.csv"; }
                                                    break;
                                                case 2:
                                                    sw.Write("1, BSL3_d.csv, 100, 1, 0\r\n");
                                                    sw.Write("1, BSL3_d.csv, 100, 1, {0}\r\n", double.Parse(textBox1.Text) * 0.2);
                                                    sw.Write("1, BSL3_d.csv, 100, 1, 0\r\n");
                                                    if (trj == "") { trj = Application.StartupPath + "\\" + mw.title + "_稀地震_第3種地盤_Y方向.trj"; }
                                                    if (dataout == "") { dataout = Application.StartupPath + "\\" + mw.title + "_稀地震_第3種地盤_Y方向_応力.csv"; }
                                                    if (mn == "") { mn = Application.StartupPath + "\\" + mw.title + "_稀地震_第3種地盤_Y方向_MN.csv"; }
                                                    break;
                                            }
                                        }
                                    }
                                    sw.Close();
                                    break;
                                }
                        }
                    }
                    else
                    {
                        // English-culture names use MCE for waves 0 and 20%MCE for waves 1, Type1
                        // to Type3 for the soil, and X or Y for the direction. Stress files end in
                        // _stress.csv, which the collision loop relies on.
                        switch (waves.SelectedIndex)
                        {
                            case -1:
                            case 0:
                                {
                                    StreamWriter sw = new StreamWriter(Application.StartupPath + "\\load.csv", false, Encoding.Default);
                                    {
                                        if (direction.SelectedIndex == 0) //X方向
                                        {
                                            switch (soil.SelectedIndex)
                                            {
                                                case 0:
                                                    // Same line content as the Japanese X branch for
                                                    // soil 0.
                                                    sw.Write("1, BSL1_d.csv, 100, 1, {0}\r\n", double.Parse(textBox1.Text));
                                                    sw.Write("1, BSL1_d.csv, 100, 1, 0\r\n");
                                                    sw.Write("1, BSL1_d.csv, 100, 1, 0\r\n");
                                                    if (trj == "") { trj = Application.StartupPath + "\\" + mw.title + "_MCE_Type1_X.trj"; }
                                                    if (dataout == "") { dataout = Application.StartupPath + "\\" + mw.title + "_MCE_Type1_X_stress.csv"; }
                                                    if (mn == "") { mn = Application.StartupPath + "\\" + mw.title + "_MCE_Type1_X_MN.csv"; }
                                                    break;
                                                case 1:
                                                    sw.Write("1, BSL2_d.csv, 100, 1, {0}\r\n", double.Parse(textBox1.Text));
                                                    sw.Write("1, BSL2_d.csv, 100, 1, 0\r\n");
                                                    sw.Write("1, BSL2_d.csv, 100, 1, 0\r\n");
                                                    if (trj == "") { trj = Application.StartupPath + "\\" + mw.title + "_MCE_Type2_X.trj"; }
                                                    if (dataout == "") { dataout = Application.StartupPath + "\\" + mw.title + "_MCE_Type2_X_stress.csv"; }
                                                    if (mn == "") { mn = Application.StartupPath + "\\" + mw.title + "_MCE_Type2_X_MN.csv"; }
                                                    break;
                                                case 2:
                                                    sw.Write("1, BSL3_d.csv, 100, 1, {0}\r\n", double.Parse(textBox1.Text));
                                                    sw.Write("1, BSL3_d.csv, 100, 1, 0\r\n");
                                                    sw.Write("1, BSL3_d.csv, 100, 1, 0\r\n");
                                                    if (trj == "") { trj = Application.StartupPath + "\\" + mw.title + "_MCE_Type3_X.trj"; }
                                                    if (dataout == "") { dataout = Application.StartupPath + "\\" + mw.title + "_MCE_Type3_X_stress.csv"; }
                                                    if (mn == "") { mn = Application.StartupPath + "\\" + mw.title + "_MCE_Type3_X_MN.csv"; }
                                                    break;
                                            }
                                        }
                                        else //Y方向
                                        {
                                            switch (soil.SelectedIndex)
                                            {
                                                case 0:
                                                    sw.Write("1, BSL1_d.csv, 100, 1, 0\r\n");
                                                    sw.Write("1, BSL1_d.csv, 100, 1, {0}\r\n", double.Parse(textBox1.Text));
                                                    sw.Write("1, BSL1_d.csv, 100, 1, 0\r\n");
                                                    if (trj == "") { trj = Application.StartupPath + "\\" + mw.title + "_MCE_Type1_Y.trj"; }
                                                    if (dataout == "") { dataout = Application.StartupPath + "\\" + mw.title + "_MCE_Type1_Y_stress.csv"; }
                                                    if (mn == "") { mn = Application.StartupPath + "\\" + mw.title + "_MCE_Type1_Y_MN.csv"; }
                                                    break;
                                                case 1:
                                                    sw.Write("1, BSL2_d.csv, 100, 1, 0\r\n");
                                                    sw.Write("1, BSL2_d.csv, 100, 1, {0}\r\n", double.Parse(textBox1.Text));
                                                    sw.Write("1, BSL2_d.csv, 100, 1, 0\r\n");
                                                    if (trj == "") { trj = Application.StartupPath + "\\" + mw.title + "_MCE_Type2_Y.trj"; }
                                                    if (dataout == "") { dataout = Application.StartupPath + "\\" + mw.title + "_MCE_Type2_Y_stress.csv"; }
                                                    if (mn == "") { mn = Application.StartupPath + "\\" + mw.title + "_MCE_Type2_Y_MN.csv"; }
                                                    break;
                                                case 2:
                                                    sw.Write("1, BSL3_d.csv, 100, 1, 0\r\n");
                                                    sw.Write("1, BSL3_d.csv, 100, 1, {0}\r\n", double.Parse(textBox1.Text));
                                                    sw.Write("1, BSL3_d.csv, 100, 1, 0\r\n");
                                                    if (trj == "") { trj = Application.StartupPath + "\\" + mw.title + "_MCE_Type3_Y.trj"; }
                                                    if (dataout == "") { dataout = Application.StartupPath + "\\" + mw.title + "_MCE_Type3_Y_stress.csv"; }
                                                    if (mn == "") { mn = Application.StartupPath + "\\" + mw.title + "_MCE_Type3_Y_MN.csv"; }
                                                    break;
                                            }
                                        }
                                    }
                                    sw.Close();
                                    break;
                                }
                            case 1:
                                {
                                    StreamWriter sw = new StreamWriter(Application.StartupPath + "\\load.csv", false, Encoding.Default);
                                    {
                                        if (direction.SelectedIndex == 0)//X方向
                                        {
                                            switch (soil.SelectedIndex)
                                            {
                                                case 0:
                                                    // Same 0.2 factor as the Japanese rare case: an
                                                    // entry of 500 is written as 100.
                                                    sw.Write("1, BSL1_d.csv, 100, 1, {0}\r\n", double.Parse(textBox1.Text) * 0.2);
                                                    sw.Write("1, BSL1_d.csv, 100, 1, 0\r\n");
                                                    sw.Write("1, BSL1_d.csv, 100, 1, 0\r\n");
                                                    if (trj == "") { trj = Application.StartupPath + "\\" + mw.title + "_20%MCE_Type1_X.trj"; }
                                                    if (dataout == "") { dataout = Application.StartupPath + "\\" + mw.title + "_20%MCE_Type1_X_stress.csv"; }
                                                    if (mn == "") { mn = Application.StartupPath + "\\" + mw.title + "_20%MCE_Type1_X_MN.csv"; }
                                                    break;
                                                case 1:
                                                    sw.Write("1, BSL2_d.csv, 100, 1, {0}\r\n", double.Parse(textBox1.Text) * 0.2);
                                                    sw.Write("1, BSL2_d.csv, 100, 1, 0\r\n");
                                                    sw.Write("1, BSL2_d.csv, 100, 1, 0\r\n");
                                                    if (trj == "") { trj = Application.StartupPath + "\\" + mw.title + "_20%MCE_Type2_X.trj"; }
                                                    if (dataout == "") { dataout = Application.StartupPath + "\\" + mw.title + "_20%MCE_Type2_X_stress.csv"; }
                                                    if (mn == "") { mn = Application.StartupPath + "\\" + mw.title + "_20%MCE_Type2_X_MN.csv"; }
                                                    break;
                                                case 2:
                                                    sw.Write("1, BSL3_d.csv, 100, 1, {0}\r\n", double.Parse(textBox1.Text) * 0.2);
                                                    sw.Write("1, BSL3_d.csv, 100, 1, 0\r\n");
                                                    sw.Write("1, BSL3_d.csv, 100, 1, 0\r\n");
                                                    if (trj == "") { trj = Application.StartupPath + "\\" + mw.title + "_20%MCE_Type3_X.trj"; }
                                                    if (dataout == "") { dataout = Application.StartupPath + "\\" + mw.title + "_20%MCE_Type3_X_stress.csv"; }
                                                    if (mn == "") { mn = Application.StartupPath + "\\" + mw.title + "_20%MCE_Type3_X_MN.csv"; }
                                                    break;
                                            }
                                        }
                                        else//Y方向
                                        {
                                            switch (soil.SelectedIndex)
                                            {
                                                case 0:
                                                    sw.Write("1, BSL1_d.csv, 100, 1, 0\r\n");
                                                    sw.Write("1, BSL1_d.csv, 100, 1, {0}\r\n", double.Parse(textBox1.Text) * 0.2);
                                                    sw.Write("1, BSL1_d.csv, 100, 1, 0\r\n");
                                                    if (trj == "") { trj = Application.StartupPath + "\\" + mw.title + "_20%MCE_Type1_Y.trj"; }
                                                    if (dataout == "") { dataout = Application.StartupPath + "\\" + mw.title + "_20%MCE_Type1_Y_stress.csv"; }
                                                    if (mn == "") { mn = Application.StartupPath + "\\" + mw.title + "_20%MCE_Type1_Y_MN.csv"; }
                                                    break;
                                                case 1:
                                                    sw.Write("1, BSL2_d.csv, 100, 1, 0\r\n");
                                                    sw.Write("1, BSL2_d.csv, 100, 1, {0}\r\n", double.Parse(textBox1.Text) * 0.2);
                                                    sw.Write("1, BSL2_d.csv, 100, 1, 0\r\n");
                                                    if (trj == "") { trj = Application.StartupPath + "\\" + mw.title + "_20%MCE_Type2_Y.trj"; }
                                                    if (dataout == "") { dataout = Application.StartupPath + "\\" + mw.title + "_20%MCE_Type2_Y_stress.csv"; }
                                                    if (mn == "") { mn = Application.StartupPath + "\\" + mw.title + "_20%MCE_Type2_Y_MN.csv"; }
                                                    break;
                                                case 2:
                                                    sw.Write("1, BSL3_d.csv, 100, 1, 0\r\n");
                                                    sw.Write("1, BSL3_d.csv, 100, 1, {0}\r\n", double.Parse(textBox1.Text) * 0.2);
                                                    sw.Write("1, BSL3_d.csv, 100, 1, 0\r\n");
                                                    if (trj == "") { trj = Application.StartupPath + "\\" + mw.title + "_20%MCE_Type3_Y.trj"; }
                                                    if (dataout == "") { dataout = Application.StartupPath + "\\" + mw.title + "_20%MCE_Type3_Y_stress.csv"; }
                                                    if (mn == "") { mn = Application.StartupPath + "\\" + mw.title + "_20%MCE_Type3_Y_MN.csv"; }
                                                    break;
                                            }
                                        }
                                    }
                                    sw.Close();
                                    break;
                                }
                        }
                    }
                    // default1 is set outright for the BSL branches. The axial branch gets the
                    // same path from the fallback further down.
                    default1 = Application.StartupPath + "\\default1.ini";
                }
                else
                {
                    {
                        // User-wave rewrite of default1.ini. The fallback first line uses 3000000
                        // in its first field, and the step count uses the end time typed into
                        // end_time instead of a fixed value.
                        StreamReader sr = new StreamReader(Application.StartupPath + "\\default1.ini", Encoding.Default);
                        j = 0;
                        s1[0] = sr.ReadLine();
                        if (double.Parse(s1[0].Split(mw.sep)[1]) > 0.1)
                        { s1[0] = "3000000,0.00001,10000"; }
                        dt_ratio = Math.Round(1.0 / double.Parse(s1[0].Split(mw.sep)[1]), MidpointRounding.AwayFromZero);
                        // end_time.Text must parse as a number, or double.Parse throws before
                        // default1.ini is rewritten. Example: 40 seconds at a 0.00001 step gives
                        // 40 × 100000 = 4000000.
                        s1[0] = ((int)(double.Parse(end_time.Text) * dt_ratio)).ToString() + "," + s1[0].Split(mw.sep)[1] + "," + s1[0].Split(mw.sep)[2];
                        dt = double.Parse(s1[0].Split(mw.sep)[1]);
                        s1[1] = sr.ReadLine();
                        j = 1;

                        // Same comboBox2 handling as in the other branches.
                        if (comboBox2.SelectedIndex == 1)
                        {
                            while (sr.Peek() > -1)
                            {
                                j++;
                                s1[j] = sr.ReadLine();
                            }
                            if (s1[1].Split(mw.sep).Length == 8)
                            {
                                s1[1] = s1[1].Split(mw.sep)[0] + "," + s1[1].Split(mw.sep)[1] + "," + s1[1].Split(mw.sep)[2] + "," + s1[1].Split(mw.sep)[3] + "," + s1[1].Split(mw.sep)[4] + "," + s1[1].Split(mw.sep)[5] + "," + s1[1].Split(mw.sep)[6] + "," + s1[1].Split(mw.sep)[7] + ",5.3";
                                s1[2] = "1," + textBox2.Text + "," + textBox3.Text;
                                if (j <= 1)
                                    j = 2;
                            }
                            else
                            {
                                if (j <= 1)
                                    j = 2;
                                s1[2] = "1," + textBox2.Text + "," + textBox3.Text;
                            }
                        }
                        else
                        {
                            while (sr.Peek() > -1)
                            {
                                j++;
                                s1[j] = sr.ReadLine();
                            }

                            if (j >= 2 && int.Parse(s1[2].Split(mw.sep)[0]) == 1)
                            {
                                s1[2] = "0," + textBox2.Text + "," + textBox3.Text;
                            }
                        }

                        sr.Close();
                    }
                    // Written back before load.csv is opened, in the same way as the BSL branches.
                    StreamWriter sw = new StreamWriter(Application.StartupPath + "\\default1.ini", false, Encoding.Default);
                    {
                        for (i = 0; i <= j; i++)
                        {
                            sw.WriteLine(s1[i]);
                        }
                        sw.Close();
                    }
                    // Each user wave is described by parallel arrays indexed by
                    // waves.SelectedIndex − 2. Each line has load_type_*, a comma, a quote, the
                    // wave file path under the wave folder, and the amplitude textBox1 × phase_*.
                    StreamWriter sw1 = new StreamWriter(Application.StartupPath + "\\load.csv", false, Encoding.Default);
                    {
                        // Unless comboBox4 index 1 is chosen, x is written first and y second,
                        // each scaled by its own phase factor. Example: amplitude 1.5 with phase_x
                        // 1 and phase_y 0 writes 1.5 and 0.
                        if (comboBox4.SelectedIndex != 1)
                        {
                            sw1.Write(load_type_x[waves.SelectedIndex - 2].ToString() + ",\"" + Application.StartupPath + "\\wave\\" + load_x[waves.SelectedIndex - 2] + ",{0}\r\n", double.Parse(textBox1.Text) * phase_x[waves.SelectedIndex - 2]);
                            sw1.Write(load_type_y[waves.SelectedIndex - 2].ToString() + ",\"" + Application.StartupPath + "\\wave\\" + load_y[waves.SelectedIndex - 2] + ",{0}\r\n", double.Parse(textBox1.Text) * phase_y[waves.SelectedIndex - 2]);
                        }
                        else
                        {
                            // comboBox4 index 1 writes y first and x second and negates one of
                            // them. A positive phase_y negates x; otherwise y is negated. Example:
                            // amplitude 2 with phase_x 1 and phase_y 1 writes 2 for y and −2 for
                            // x.
                            if (phase_y[waves.SelectedIndex - 2] > 0)
                            {
                                sw1.Write(load_type_y[waves.SelectedIndex - 2].ToString() + ",\"" + Application.StartupPath + "\\wave\\" + load_y[waves.SelectedIndex - 2] + ",{0}\r\n", double.Parse(textBox1.Text) * phase_y[waves.SelectedIndex - 2]);
                                sw1.Write(load_type_x[waves.SelectedIndex - 2].ToString() + ",\"" + Application.StartupPath + "\\wave\\" + load_x[waves.SelectedIndex - 2] + ",{0}\r\n", -1 * double.Parse(textBox1.Text) * phase_x[waves.SelectedIndex - 2]);
                            }
                            else
                            {
                                // Here phase_y is zero or negative. Negating it makes a phase_y of
                                // −1 write a positive amplitude, while x keeps its sign.
                                sw1.Write(load_type_y[waves.SelectedIndex - 2].ToString() + ",\"" + Application.StartupPath + "\\wave\\" + load_y[waves.SelectedIndex - 2] + ",{0}\r\n", -1 * double.Parse(textBox1.Text) * phase_y[waves.SelectedIndex - 2]);
                                sw1.Write(load_type_x[waves.SelectedIndex - 2].ToString() + ",\"" + Application.StartupPath + "\\wave\\" + load_x[waves.SelectedIndex - 2] + ",{0}\r\n", double.Parse(textBox1.Text) * phase_x[waves.SelectedIndex - 2]);
                            }
                        }
                        // The third line is always z with its own phase factor, whichever order
                        // the first two took.
                        sw1.Write(load_type_z[waves.SelectedIndex - 2].ToString() + ",\"" + Application.StartupPath + "\\wave\\" + load_z[waves.SelectedIndex - 2] + ",{0}\r\n", double.Parse(textBox1.Text) * phase_z[waves.SelectedIndex - 2]);
                        sw1.Close();
                    }
                    // Set outright, as in the BSL branches.
                    default1 = Application.StartupPath + "\\default1.ini";

                    // User-wave output names come from load_name at the same index. Only the
                    // stress file differs by culture, _応力 or _stress, matching the suffixes the
                    // collision loop cuts.
                    if (trj == "")
                    {
                        trj = Application.StartupPath + "\\" + mw.title + "_" + load_name[waves.SelectedIndex - 2] + ".trj";
                    }
                    if (mw.culture.ToLower().Contains("ja"))
                    {
                        if (dataout == "")
                        {
                            dataout = Application.StartupPath + "\\" + mw.title + "_" + load_name[waves.SelectedIndex - 2] + "_応力.csv";
                        }
                    }
                    else
                    {
                        if (dataout == "")
                        {
                            dataout = Application.StartupPath + "\\" + mw.title + "_" + load_name[waves.SelectedIndex - 2] + "_stress.csv";
                        }
                    }
                    if (mn == "")
                    {
                        mn = Application.StartupPath + "\\" + mw.title + "_" + load_name[waves.SelectedIndex - 2] + "_MN.csv";
                    }
                }
            }
            // Fallbacks for any paths still empty after the branches. parm is parm.csv when mw.sep
            // is a comma and parm.txt otherwise.
            if (model == "") { model = Application.StartupPath + "\\test.mod"; }
            if (mw.sep == ',')
            {
                if (parm == "")
                { parm = Application.StartupPath + "\\parm.csv"; }
            }
            else
            {
                if (parm == "")
                { parm = Application.StartupPath + "\\parm.txt"; }
            }
            if (load == "") { load = Application.StartupPath + "\\load.csv"; }
            // The axial branch never sets default1, so this fallback supplies it there unless a
            // path was already set.
            if (default1 == "") { default1 = Application.StartupPath + "\\default1.ini"; }

            // Inserts (2), (3) and so on before each name's fixed suffix until no file exists at
            // the trj path. Only trj is checked; dataout and mn take the same number so the three
            // outputs stay matched.
            k = 1;
            if (mw.culture.ToLower().Contains("ja"))
            {
                while (File.Exists(trj) == true)
                {
                    k++;
                    // First collision: there is no number yet, so only the suffix is cut, .trj (4
                    // characters), _応力.csv (7) and _MN.csv (7). Example: title_軸力.trj becomes
                    // title_軸力(2).trj.
                    if (k == 2)
                    {
                        trj = trj.Substring(0, trj.Length - 4) + "(" + k.ToString() + ").trj";
                        dataout = dataout.Substring(0, dataout.Length - 4 - 3) + "(" + k.ToString() + ")_応力.csv";
                        mn = mn.Substring(0, mn.Length - 4 - 3) + "(" + k.ToString() + ")_MN.csv";
                    }
                    else if (k > 100)
                    {
                        // For k above 100 the tag being replaced has three digits: (100).trj is 9
                        // characters. This test comes before k > 10 so that k = 101 is not handled
                        // by the two-digit case.
                        trj = trj.Substring(0, trj.Length - 9) + "(" + k.ToString() + ").trj";
                        dataout = dataout.Substring(0, dataout.Length - 9 - 3) + "(" + k.ToString() + ")_応力.csv";
                        mn = mn.Substring(0, mn.Length - 9 - 3) + "(" + k.ToString() + ")_MN.csv";
                    }
                    else if (k > 10)
                    {
                        // k from 11 to 100: the tag being replaced has two digits, e.g. (10).trj
                        // is 8 characters, and (10)_応力.csv is 11.
                        trj = trj.Substring(0, trj.Length - 8) + "(" + k.ToString() + ").trj";
                        dataout = dataout.Substring(0, dataout.Length - 8 - 3) + "(" + k.ToString() + ")_応力.csv";
                        mn = mn.Substring(0, mn.Length - 8 - 3) + "(" + k.ToString() + ")_MN.csv";
                    }
                    else
                    {
                        // k from 3 to 10: the tag being replaced has one digit, (2).trj is 7
                        // characters, so title_X(2).trj becomes title_X(3).trj.
                        trj = trj.Substring(0, trj.Length - 7) + "(" + k.ToString() + ").trj";
                        dataout = dataout.Substring(0, dataout.Length - 7 - 3) + "(" + k.ToString() + ")_応力.csv";
                        mn = mn.Substring(0, mn.Length - 7 - 3) + "(" + k.ToString() + ")_MN.csv";
                    }
                }
            }
            else
            {
                // English stress names end in _stress.csv (11 characters) instead of _応力.csv (7).
                // That is why the dataout cuts are 11, 16, 15 and 14 for the four cases, while trj
                // and mn are cut as in the Japanese loop.
                while (File.Exists(trj) == true)
                {
                    k++;
                    if (k == 2)
                    {
                        trj = trj.Substring(0, trj.Length - 4) + "(" + k.ToString() + ").trj";
                        // 8 + 3 = 11 removes exactly _stress.csv, so title_X_stress.csv becomes
                        // title_X(2)_stress.csv.
                        dataout = dataout.Substring(0, dataout.Length - 8 - 3) + "(" + k.ToString() + ")_stress.csv";
                        mn = mn.Substring(0, mn.Length - 4 - 3) + "(" + k.ToString() + ")_MN.csv";
                    }
                    else if (k > 100)
                    {
                        trj = trj.Substring(0, trj.Length - 9) + "(" + k.ToString() + ").trj";
                        dataout = dataout.Substring(0, dataout.Length - 13 - 3) + "(" + k.ToString() + ")_stress.csv";
                        mn = mn.Substring(0, mn.Length - 9 - 3) + "(" + k.ToString() + ")_MN.csv";
                    }
                    else if (k > 10)
                    {
                        trj = trj.Substring(0, trj.Length - 8) + "(" + k.ToString() + ").trj";
                        dataout = dataout.Substring(0, dataout.Length - 12 - 3) + "(" + k.ToString() + ")_stress.csv";
                        mn = mn.Substring(0, mn.Length - 8 - 3) + "(" + k.ToString() + ")_MN.csv";
                    }
                    else
                    {
                        trj = trj.Substring(0, trj.Length - 7) + "(" + k.ToString() + ").trj";
                        dataout = dataout.Substring(0, dataout.Length - 11 - 3) + "(" + k.ToString() + ")_stress.csv";
                        mn = mn.Substring(0, mn.Length - 7 - 3) + "(" + k.ToString() + ")_MN.csv";
                    }
                }
            }


            // Unchecked checkBox1 gives mode 1, which passes the model file with -t. Checked gives
            // mode 2, which omits -t and may add -c. Both pass the trj, parm, stress, MN and
            // default1 paths, each quoted so paths with spaces stay whole.
            if (checkBox1.Checked == false)
            {
                ARG = "-t \"" + model + "\" -o \"" + trj + "\" -p \"" + parm + "\" -d \"" + dataout + "\" -mn \"" + mn + "\" -i \"" + default1 + "\" -df 1" + " -mode 1";
                // -g is followed by the floor count, then eight values for each floor from 1 to
                // floor_number: x1, x2, y1, y2 in default format, then dx1, dx2, dy1, dy2 with
                // three decimals. Two floors add 16 values.
                ARG += " -g " + mw.floor_number.ToString();
                for (k = 1; k <= mw.floor_number; k++)
                {
                    ARG += " " + x1[k].ToString() + " " + x2[k].ToString() + " " + y1[k].ToString() + " " + y2[k].ToString() + " " + dx1[k].ToString("F3") + " " + dx2[k].ToString("F3") + " " + dy1[k].ToString("F3") + " " + dy2[k].ToString("F3");
                }
                // -anker with the textBox2 value is added only when mw.ufo is set and comboBox2
                // index 2 is chosen. Index 1 instead writes textBox2 into the third line of
                // default1.ini.
                if (mw.ufo && comboBox2.SelectedIndex == 2)
                {
                    ARG += " -anker " + textBox2.Text;
                }
            }
            else
            {
                // Mode 2 carries the same per-floor and -anker arguments as mode 1; only -t and -c
                // differ.
                ARG = "-o \"" + trj + "\" -p \"" + parm + "\" -d \"" + dataout + "\" -mn \"" + mn + "\" -i \"" + default1 + "\" -df 1" + " -mode 2";
                ARG += " -g " + mw.floor_number.ToString();
                for (k = 1; k <= mw.floor_number; k++)
                {
                    ARG += " " + x1[k].ToString() + " " + x2[k].ToString() + " " + y1[k].ToString() + " " + y2[k].ToString() + " " + dx1[k].ToString("F3") + " " + dx2[k].ToString("F3") + " " + dy1[k].ToString("F3") + " " + dy2[k].ToString("F3");
                }
                if (mw.ufo && comboBox2.SelectedIndex == 2)
                {
                    ARG += " -anker " + textBox2.Text;
                }
                // mw.CONT is appended unquoted, after the floor values and any -anker.
                if (mw.CONT != "")
                {
                    ARG = ARG + " -c " + mw.CONT;
                }

            }
            // -eng 1 is added for every culture whose name does not contain ja.
            if (!mw.culture.ToLower().Contains("ja"))
            {
                ARG += " -eng 1";
            }
            // -geong 1 is added only when mw.ver is exactly CLT and checkBox7 is unchecked.
            if (checkBox7.Checked == false && mw.ver == "CLT" )
            {
                ARG += " -geong 1";
            }
            // -degree is added only in Japanese culture and only when degree is not exactly "0".
            // An entry like "0.0" or an empty box is still passed.
            if (degree.Text != "0" && mw.culture.ToLower().Contains("ja"))
            {
                ARG += " -degree " + degree.Text;
            }

#region ifwhile

            // Maps the comboBox3 choice to check by its displayed text in either language, so
            // renaming an item means changing the matching string here. If the text matches none
            // of these, check keeps its previous value.
            if (comboBox3.Text == "自動選択" || comboBox3.Text == "Auto select")
            {
                // Auto select gives -2, the same code as High speed x25 with checkBox4 unchecked.
                check = -2;
            }
            else if (comboBox3.Text == "高速x25" || comboBox3.Text == "High speed x25")
            {
                // For each fixed speed, checkBox4 picks between two neighbouring codes. x25, x20,
                // x15, x5, x2 and x1 give the higher code when checked. x10 is the reverse: 1 when
                // unchecked and 0 when checked.
                if (checkBox4.Checked == false)
                {
                    check = -2;
                }
                else
                {
                    check = -1;
                }
            }
            else if (comboBox3.Text == "高速x20" || comboBox3.Text == "High speed x20")
            {
                if (checkBox4.Checked == false)
                {
                    check = -4;
                }
                else
                {
                    check = -3;
                }
            }
            else if (comboBox3.Text == "高速x15" || comboBox3.Text == "High speed x15")
            {
                if (checkBox4.Checked == false)
                {
                    check = -6;
                }
                else
                {
                    check = -5;
                }
            }
            else if (comboBox3.Text == "高速x10" || comboBox3.Text == "High speed x10")
            {
                if (checkBox4.Checked == false)
                {
                    check = 1;
                }
                else
                {
                    check = 0;
                }
            }
            else if (comboBox3.Text == "高速x5" || comboBox3.Text == "High speed x5")
            {
                if (checkBox4.Checked == false)
                {
                    check = 2;
                }
                else
                {
                    check = 3;
                }
            }
            else if (comboBox3.Text == "安定x2" || comboBox3.Text == "Stable speed x2")
            {
                if (checkBox4.Checked == false)
                {
                    check = 4;
                }
                else
                {
                    check = 5;
                }
            }
            else if (comboBox3.Text == "最安定x1" || comboBox3.Text == "Stable speed x1")
            {
                if (checkBox4.Checked == false)
                {
                    check = 6;
                }
                else
                {
                    check = 7;
                }
            }
            else if (comboBox3.Text == "2倍安定" || comboBox3.Text == "2times stable x0.5")
            {
                // The last three choices ignore checkBox4 and give 8, 9 and 10.
                check = 8;
            }
            else if (comboBox3.Text == "5倍安定" || comboBox3.Text == "2times stable x0.2")
            {
                check = 9;
            }
            else if (comboBox3.Text == "10倍安定" || comboBox3.Text == "2times stable x0.1")
            {
                check = 10;
            }
#endregion
            // chart2 is reset with axis titles and three series x, y and z, and wave_change(2) is
            // called. A further series named 入力中 (Japanese) or Input is then added, all before
            // do_calc starts.
            if (mw.culture.ToLower().Contains("ja"))
            {
                Chart_initial2(chart2, "時間[秒]", "加速度 [gal]", "x", "y", "z");
                wave_change(2);
                chart2.Series.Add("入力中");
            }
            else
            {
                Chart_initial2(chart2, "Time[sec]", "Acc.[cm/s/s]", "x", "y", "z");
                wave_change(2);
                chart2.Series.Add("Input");
            }
            // check carries the speed code chosen above. The second argument is fixed at 0 on this
            // path.
            do_calc(check, 0);
        }
    }
}
