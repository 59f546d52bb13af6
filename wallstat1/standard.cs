/*
 * Builds the wall and strength check reports shown on this form. Values are parsed from text boxes
 * and combo boxes, and mw.wall_capacity is called with modes 1, 2 and 3 in turn. After each call,
 * mw.SLx and mw.SLy are compared with required amounts built from mw.SA, floor weights and
 * per-storey coefficients. A switch on mw.floor_number picks a one-, two- or three-storey
 * coefficient set; any other storey count runs a generic loop that fills only the fourth report.
 * The four report strings are fields, reset at the start of every run and written to result1 to
 * result4 only near the end, after which message_all4 is rebuilt for a second weight-based check
 * and shown in textBox13.
 */
#pragma warning disable  8601, 8618

using System;
using System.Windows.Forms;

namespace wallstat1
{
    public partial class standard : Form
    {
        /// <summary>
        /// Takes no arguments and returns nothing; every result leaves as text in result1 to
        /// result4 and textBox13. Each double.Parse and SelectedItem.ToString() call runs before
        /// result1 to result4 are assigned. A blank or non-numeric box throws FormatException,
        /// parsed under the current culture. A combo box with nothing selected throws
        /// NullReferenceException. Either one stops the run and leaves the earlier report text on
        /// screen, although changes already made to mw (such as the rounded coordinates) stay.
        /// </summary>
        public void calc_capacity()
        {
            int i, j;
            double p1 = 0.0;
            // K1 and K2 start at 1.0 but are reassigned from p1 before any read. The four 割増係数1 to
            // 割増係数4 values get real values only on the three-storey formula path.
            double 割増係数K1 = 1.0;
            double 割増係数K2 = 1.0;
            double Z値 = 1.0;
            // This starting value is overwritten in both branches of the open_add test below, so
            // it never reaches a calculation.
            double adds = 0.2;
            double Co_value_l = 1.0;
            double p2 = 0.0;
            double 割増係数1 = 0.0;
            double 割増係数2 = 0.0;
            double 割増係数3 = 0.0;
            double 割増係数4 = 0.0;
            double Z3_value_l = 1.0;
            double Zわたし = 1.0;
            double Co値 = 0.2;
            double 高さh = 0.0;
            double Ai2 = 0.0;
            double Ai3 = 0.0;
            // Per-storey work arrays indexed from 1; slot 0 is never read by the loops. With 100
            // slots, storey numbers up to 99 fit, and a larger mw.floor_number in the generic
            // branch would throw IndexOutOfRangeException.
            double[] wt1 = new double[100];
            double[] 層せん断力計算用 = new double[100];
            // These report strings are fields, not locals. Each run overwrites them with their
            // headings first, so no text from an earlier run carries over into the new reports.
            message_all = "壁量計算結果\r\n\r\n存在壁量(m)\t/\t必要壁量(m)\r\n";
            message_all2 = "品確法 壁量計算結果\r\n\r\n存在壁量(m)\t/\t必要壁量(m)\r\n";
            message_all3 = "一般診断 壁量検討結果\r\n\r\n保有する耐力(kN)\t/\t必要耐力(kN)\r\n";
            message_all4 = "構造計算 壁量検討結果\r\n\r\n短期許容せん断耐力(kN)\t/\t地震力(kN)\r\n";
            // Passes the path of 設定値.csv in the application's start-up folder. This happens on
            // every calculation, before the first wall_capacity call.
            mw.read_etc(Application.StartupPath + "\\設定値.csv");
            // Mode 1 is run before any box is parsed. The first report and the first report's
            // eccentricity lines read mw.SLx, mw.SLy, mw.Rex and mw.Rey as this call leaves them.
            mw.wall_capacity(1);
            double 壁量割増計算結果 = 0.0;
            double 割増計算結果2 = 0.0;
            double 耐力壁割増計算結果 = 0.0;
            double 割増計算結果3 = 0.0;
            double add4, add5, add6;
            // Copies the typed per-storey values into mw.SA for one to three storeys only. For any
            // other storey count, mw.SA keeps whatever it already held, and only the boxes for
            // existing storeys are parsed, so an empty tB_3F box is harmless in a two-storey run.
            switch (mw.floor_number)
            {
                case 1:
                    mw.SA[1] = double.Parse(tB_1F.Text);
                    break;

                case 2:
                    mw.SA[1] = double.Parse(tB_1F.Text);
                    mw.SA[2] = double.Parse(tB_2F.Text);
                    break;

                case 3:
                    mw.SA[1] = double.Parse(tB_1F.Text);
                    mw.SA[2] = double.Parse(tB_2F.Text);
                    mw.SA[3] = double.Parse(tB_3F.Text);
                    break;
            }

            // Z値 scales only the second report's required values, and Co_value_l scales only the
            // third report's required values and the add4 to add6 amounts.
            Z値 = double.Parse(Zvalue.Text);
            Co_value_l = double.Parse(textBox5.Text);
            // Ratio of mw.SA[2] to mw.SA[1], read for every storey count even though only the two-
            // and three-storey paths use it. Because this is double division, mw.SA[1] of 0 gives
            // infinity or NaN instead of throwing.
            p1 = mw.SA[2] / mw.SA[1];
            // Worked example: mw.SA[1] = 100 and mw.SA[2] = 60 give p1 = 0.6 and K1 = 0.4 + 0.36 =
            // 0.76. K1 and K2 are read only in the two-storey branch.
            割増係数K1 = 0.4 + ((0.6 * p1));
            // When open_add is set, adds is forced to 0 and textBox4 is never parsed. The provided
            // side of the third report then equals the bare mw.SLx or mw.SLy value, and the
            // breakdown block shows mw.OpLx and mw.OpLy instead of add4 to add6.
            if (open_add)
            {
                adds = 0.0;
            }
            else
            {
                adds = double.Parse(textBox4.Text);
            }

            // These three values feed only the fourth report. Z3_value_l and Co値 multiply the
            // seismic demand, and 高さh enters the per-storey factor formula. Co値 is replaced from
            // textBox15 later for the second fourth-report pass.
            Z3_value_l = double.Parse(Z3_value.Text);
            Co値 = double.Parse(Co_value.Text);
            高さh = double.Parse(h_value.Text);
            if (p1 < -0.1)
            {
                割増係数K2 = 2.0;
            }
            else
            {
                // Worked example: p1 = 0.6 gives K2 = 1.3 + 0.07 / 0.6 ≈ 1.417. With p1 exactly 0,
                // the double division gives positive infinity, and so does K2.
                割増係数K2 = (1.3 + ((0.07 / p1)));
            }

            // Reset on each run. They stay zero unless adds is positive, and they are printed only
            // in the adds-positive breakdown block.
            add4 = 0.0;
            add5 = 0.0;
            add6 = 0.0;
            // Second pass over the storey count, filling the first three reports for one to three
            // storeys and the fourth for any count. Only the default branch handles other counts,
            // and there only message_all4 gains lines.
            switch (mw.floor_number)
            {
                case 1:
                    // Only the exact text 軽い建物 picks the lighter coefficient; any other selection,
                    // including 重い建物, uses the larger one.
                    if (comboBox1.SelectedItem.ToString() == "軽い建物")
                    {
                        // Each line reads: provided, required, ratio, all in F3. Worked example:
                        // mw.SA[1] = 100 gives 0.11 × 100 = 11.000. With mw.SLx[1] = 14, the ratio
                        // is 14 / 11 = 1.273. A required value of zero makes the ratio infinity or
                        // NaN rather than an exception.
                        message_all = message_all + "1層X方向\t" + mw.SLx[1].ToString("F3") + "\t/\t" + (0.11 * mw.SA[1]).ToString("F3") + "\t=\t" + (mw.SLx[1] / (0.11 * mw.SA[1])).ToString("F3") + "\r\n";
                        message_all = message_all + "1層Y方向\t" + mw.SLy[1].ToString("F3") + "\t/\t" + (0.11 * mw.SA[1]).ToString("F3") + "\t=\t" + (mw.SLy[1] / (0.11 * mw.SA[1])).ToString("F3") + "\r\n";
                    }
                    else
                    {
                        message_all = message_all + "1層X方向\t" + mw.SLx[1].ToString("F3") + "\t/\t" + (0.15 * mw.SA[1]).ToString("F3") + "\t=\t" + (mw.SLx[1] / (0.15 * mw.SA[1])).ToString("F3") + "\r\n";
                        message_all = message_all + "1層Y方向\t" + mw.SLy[1].ToString("F3") + "\t/\t" + (0.15 * mw.SA[1]).ToString("F3") + "\t=\t" + (mw.SLy[1] / (0.15 * mw.SA[1])).ToString("F3") + "\r\n";
                    }

                    // The eccentricity lines print mw.Rex and mw.Rey as mode 1 left them, before
                    // the later mode 2 and mode 3 calls can change them.
                    message_all = message_all + "\r\n令46条耐力壁の偏心率\r\n";
                    message_all = message_all + "1層X方向\t" + mw.Rex[1].ToString("F3") + "\r\n";
                    message_all = message_all + "1層Y方向\t" + mw.Rey[1].ToString("F3") + "\r\n";
                    message_all = message_all + "\r\n床面積(m2)\r\n";
                    message_all = message_all + "1F\t" + mw.SA[1].ToString("F3") + "\r\n";
                    // Only the exact text 等級2 picks the 0.18 / 0.25 pair; every other selection
                    // falls to the 0.22 / 0.3 pair.
                    if (comboBox2.SelectedItem.ToString() == "等級2")
                    {
                        if (comboBox1.SelectedItem.ToString() == "軽い建物")
                        {
                            // Worked example: Z値 = 1.0 and mw.SA[1] = 100 give a required 18.000.
                            // With mw.SLx[1] = 14, the ratio is 0.778.
                            message_all2 = message_all2 + "1層X方向\t" + mw.SLx[1].ToString("F3") + "\t/\t" + (0.18 * Z値 * mw.SA[1]).ToString("F3") + "\t=\t" + (mw.SLx[1] / (0.18 * Z値 * mw.SA[1])).ToString("F3") + "\r\n";
                            message_all2 = message_all2 + "1層Y方向\t" + mw.SLy[1].ToString("F3") + "\t/\t" + (0.18 * Z値 * mw.SA[1]).ToString("F3") + "\t=\t" + (mw.SLy[1] / (0.18 * Z値 * mw.SA[1])).ToString("F3") + "\r\n";
                        }
                        else
                        {
                            message_all2 = message_all2 + "1層X方向\t" + mw.SLx[1].ToString("F3") + "\t/\t" + (0.25 * Z値 * mw.SA[1]).ToString("F3") + "\t=\t" + (mw.SLx[1] / (0.25 * Z値 * mw.SA[1])).ToString("F3") + "\r\n";
                            message_all2 = message_all2 + "1層Y方向\t" + mw.SLy[1].ToString("F3") + "\t/\t" + (0.25 * Z値 * mw.SA[1]).ToString("F3") + "\t=\t" + (mw.SLy[1] / (0.25 * Z値 * mw.SA[1])).ToString("F3") + "\r\n";
                        }
                    }
                    else
                    {
                        if (comboBox1.SelectedItem.ToString() == "軽い建物")
                        {
                            message_all2 = message_all2 + "1層X方向\t" + mw.SLx[1].ToString("F3") + "\t/\t" + (0.22 * Z値 * mw.SA[1]).ToString("F3") + "\t=\t" + (mw.SLx[1] / (0.22 * Z値 * mw.SA[1])).ToString("F3") + "\r\n";
                            message_all2 = message_all2 + "1層Y方向\t" + mw.SLy[1].ToString("F3") + "\t/\t" + (0.22 * Z値 * mw.SA[1]).ToString("F3") + "\t=\t" + (mw.SLy[1] / (0.22 * Z値 * mw.SA[1])).ToString("F3") + "\r\n";
                        }
                        else
                        {
                            message_all2 = message_all2 + "1層X方向\t" + mw.SLx[1].ToString("F3") + "\t/\t" + (0.3 * Z値 * mw.SA[1]).ToString("F3") + "\t=\t" + (mw.SLx[1] / (0.3 * Z値 * mw.SA[1])).ToString("F3") + "\r\n";
                            message_all2 = message_all2 + "1層Y方向\t" + mw.SLy[1].ToString("F3") + "\t/\t" + (0.3 * Z値 * mw.SA[1]).ToString("F3") + "\t=\t" + (mw.SLy[1] / (0.3 * Z値 * mw.SA[1])).ToString("F3") + "\r\n";
                        }
                    }

                    // Mode 2 changes what the third report reads from mw.SLx and mw.SLy. mw.SA[1]
                    // is parsed again right after, from the same box, so the required values below
                    // use the typed value whatever the call left in mw.SA.
                    mw.wall_capacity(2);
                    mw.SA[1] = double.Parse(tB_1F.Text);
                    // Three-way choice on exact text: 軽い建物, then 重い建物, and every other selection
                    // falls to the third, largest coefficient.
                    if (comboBox3.SelectedItem.ToString() == "軽い建物")
                    {
                        // The provided side adds base × adds to mw.SLx, while the required side is
                        // the bare base, so the ratio equals SLx / base + adds. Worked example:
                        // Co_value_l = 1, mw.SA[1] = 100 and adds = 0.2 give base 28.000 and an
                        // added 5.6. With mw.SLx[1] = 20, this prints 25.600 / 28.000 = 0.914.
                        message_all3 = message_all3 + "1層X方向\t" + ((mw.SLx[1] + ((0.28 * Co_value_l * mw.SA[1] * adds)))).ToString("F3") + "\t/\t" + (0.28 * Co_value_l * mw.SA[1]).ToString("F3") + "\t=\t" + (((mw.SLx[1] + ((0.28 * Co_value_l * mw.SA[1] * adds)))) / (0.28 * Co_value_l * mw.SA[1])).ToString("F3") + "\r\n";
                        message_all3 = message_all3 + "1層Y方向\t" + ((mw.SLy[1] + ((0.28 * Co_value_l * mw.SA[1] * adds)))).ToString("F3") + "\t/\t" + (0.28 * Co_value_l * mw.SA[1]).ToString("F3") + "\t=\t" + (((mw.SLy[1] + ((0.28 * Co_value_l * mw.SA[1] * adds)))) / (0.28 * Co_value_l * mw.SA[1])).ToString("F3") + "\r\n";
                        // The ratios are kept in locals because the 評点 lines further down multiply
                        // them again instead of recomputing them.
                        壁量割増計算結果 = (mw.SLx[1] + ((0.28 * Co_value_l * mw.SA[1] * adds))) / (0.28 * Co_value_l * mw.SA[1]);
                        耐力壁割増計算結果 = (mw.SLy[1] + ((0.28 * Co_value_l * mw.SA[1] * adds))) / (0.28 * Co_value_l * mw.SA[1]);
                        // add4 is the exact amount added to the provided side, kept for the
                        // breakdown block. When adds is 0 it stays at its reset value.
                        if (adds > 0.0)
                        {
                            add4 = 0.28 * Co_value_l * mw.SA[1] * adds;
                        }
                    }
                    else if (comboBox3.SelectedItem.ToString() == "重い建物")
                    {
                        message_all3 = message_all3 + "1層X方向\t" + ((mw.SLx[1] + ((0.4 * Co_value_l * mw.SA[1] * adds)))).ToString("F3") + "\t/\t" + (0.4 * Co_value_l * mw.SA[1]).ToString("F3") + "\t=\t" + (((mw.SLx[1] + ((0.4 * Co_value_l * mw.SA[1] * adds)))) / (0.4 * Co_value_l * mw.SA[1])).ToString("F3") + "\r\n";
                        message_all3 = message_all3 + "1層Y方向\t" + ((mw.SLy[1] + ((0.4 * Co_value_l * mw.SA[1] * adds)))).ToString("F3") + "\t/\t" + (0.4 * Co_value_l * mw.SA[1]).ToString("F3") + "\t=\t" + (((mw.SLy[1] + ((0.4 * Co_value_l * mw.SA[1] * adds)))) / (0.4 * Co_value_l * mw.SA[1])).ToString("F3") + "\r\n";
                        if (adds > 0.0)
                        {
                            add4 = 0.4 * Co_value_l * mw.SA[1] * adds;
                        }

                        壁量割増計算結果 = (mw.SLx[1] + ((0.4 * Co_value_l * mw.SA[1] * adds))) / (0.4 * Co_value_l * mw.SA[1]);
                        耐力壁割増計算結果 = (mw.SLy[1] + ((0.4 * Co_value_l * mw.SA[1] * adds))) / (0.4 * Co_value_l * mw.SA[1]);
                    }
                    else
                    {
                        message_all3 = message_all3 + "1層X方向\t" + ((mw.SLx[1] + ((0.64 * Co_value_l * mw.SA[1] * adds)))).ToString("F3") + "\t/\t" + (0.64 * Co_value_l * mw.SA[1]).ToString("F3") + "\t=\t" + (((mw.SLx[1] + ((0.64 * Co_value_l * mw.SA[1] * adds)))) / (0.64 * Co_value_l * mw.SA[1])).ToString("F3") + "\r\n";
                        message_all3 = message_all3 + "1層Y方向\t" + ((mw.SLy[1] + ((0.64 * Co_value_l * mw.SA[1] * adds)))).ToString("F3") + "\t/\t" + (0.64 * Co_value_l * mw.SA[1]).ToString("F3") + "\t=\t" + (((mw.SLy[1] + ((0.64 * Co_value_l * mw.SA[1] * adds)))) / (0.64 * Co_value_l * mw.SA[1])).ToString("F3") + "\r\n";
                        if (adds > 0.0)
                        {
                            add4 = 0.64 * Co_value_l * mw.SA[1] * adds;
                        }

                        壁量割増計算結果 = (mw.SLx[1] + ((0.64 * Co_value_l * mw.SA[1] * adds))) / (0.64 * Co_value_l * mw.SA[1]);
                        耐力壁割増計算結果 = (mw.SLy[1] + ((0.64 * Co_value_l * mw.SA[1] * adds))) / (0.64 * Co_value_l * mw.SA[1]);
                    }

                    // With open_add set, the breakdown appears only if either first-storey mw.OpLx
                    // or mw.OpLy is positive. It then splits each total into mw.SLx minus mw.OpLx
                    // and mw.OpLx.
                    if (open_add)
                    {
                        if (mw.OpLx[1] > 0.0 || mw.OpLy[1] > 0.0)
                        {
                            message_all3 = message_all3 + "\r\n無開口壁の耐力, その他の耐力要素の耐力\r\n";
                            message_all3 = message_all3 + "1層X方向\t" + (mw.SLx[1] - mw.OpLx[1]).ToString("F3") + " , " + mw.OpLx[1].ToString("F3") + "\r\n";
                            message_all3 = message_all3 + "1層Y方向\t" + (mw.SLy[1] - mw.OpLy[1]).ToString("F3") + " , " + mw.OpLy[1].ToString("F3") + "\r\n";
                        }
                    }
                    else
                    {
                        // Without open_add, the breakdown appears only when adds is positive. X
                        // and Y show the same add4, because that amount depends only on mw.SA,
                        // Co_value_l and the weight class, not on direction.
                        if (adds > 0.0)
                        {
                            message_all3 = message_all3 + "\r\n無開口壁の耐力, その他の耐力要素の耐力\r\n";
                            message_all3 = message_all3 + "1層X方向\t" + mw.SLx[1].ToString("F3") + " , " + add4.ToString("F3") + "\r\n";
                            message_all3 = message_all3 + "1層Y方向\t" + mw.SLy[1].ToString("F3") + " , " + add4.ToString("F3") + "\r\n";
                        }
                    }

                    // These eccentricities are read after mode 2, so they can differ from the ones
                    // printed in the first report.
                    message_all3 = message_all3 + "\r\n耐震要素の偏心率\r\n";
                    message_all3 = message_all3 + "1層X方向\t" + mw.Rex[1].ToString("F3") + "\r\n";
                    message_all3 = message_all3 + "1層Y方向\t" + mw.Rey[1].ToString("F3") + "\r\n";
                    message_all3 = message_all3 + "\r\n耐震要素の配置低減（偏心率による）\r\n";
                    // calc_Fe is given each direction's eccentricity and the value parsed from
                    // textBox10. The same call is repeated in the 評点 line instead of being stored.
                    message_all3 = message_all3 + "1層X方向\t" + calc_Fe(mw.Rex[1], double.Parse(textBox10.Text)).ToString("F3") + "\r\n";
                    message_all3 = message_all3 + "1層Y方向\t" + calc_Fe(mw.Rey[1], double.Parse(textBox10.Text)).ToString("F3") + "\r\n";
                    message_all3 = message_all3 + "\r\n評点\r\n";
                    // Score = textBox11 value × stored ratio × calc_Fe result. Worked example: 1.0
                    // × 0.914 × 1.0 prints 0.914. X uses 壁量割増計算結果 and Y uses 耐力壁割増計算結果.
                    message_all3 = message_all3 + "1層X方向\t" + ((double.Parse(textBox11.Text) * 壁量割増計算結果 * calc_Fe(mw.Rex[1], double.Parse(textBox10.Text)))).ToString("F3") + "\r\n";
                    message_all3 = message_all3 + "1層Y方向\t" + ((double.Parse(textBox11.Text) * 耐力壁割増計算結果 * calc_Fe(mw.Rey[1], double.Parse(textBox10.Text)))).ToString("F3") + "\r\n";
                    // Mode 3 runs before the fourth report reads mw.SLx, mw.SLy, mw.Rex, mw.Rey
                    // and mw.w_weight.
                    mw.wall_capacity(3);
                    // Demand = Co値 × Z3_value_l × Zわたし × mw.w_weight[1]. Worked example: Co値 =
                    // 0.2, Z3_value_l = 1 and a weight of 150 give 30.000. With mw.SLx[1] = 45,
                    // the ratio is 1.500.
                    message_all4 = message_all4 + "1層X方向\t" + mw.SLx[1].ToString("F3") + "\t/\t" + ((Co値 * Z3_value_l * Zわたし * mw.w_weight[1])).ToString("F3") + "\t=\t" + ((mw.SLx[1] / ((Co値 * Z3_value_l * Zわたし * mw.w_weight[1])))).ToString("F3") + "\r\n";
                    message_all4 = message_all4 + "1層Y方向\t" + mw.SLy[1].ToString("F3") + "\t/\t" + ((Co値 * Z3_value_l * Zわたし * mw.w_weight[1])).ToString("F3") + "\t=\t" + ((mw.SLy[1] / ((Co値 * Z3_value_l * Zわたし * mw.w_weight[1])))).ToString("F3") + "\r\n";
                    message_all4 = message_all4 + "\r\n耐震要素の偏心率\r\n";
                    message_all4 = message_all4 + "1層X方向\t" + mw.Rex[1].ToString("F3") + "\r\n";
                    message_all4 = message_all4 + "1層Y方向\t" + mw.Rey[1].ToString("F3") + "\r\n";
                    message_all4 = message_all4 + "\r\n重量\r\n";
                    message_all4 = message_all4 + "W1\t" + mw.w_weight[1].ToString("F3") + "\r\n";
                    message_all4 = message_all4 + "\r\nAi分布\r\n";
                    // A single storey prints a fixed 1.000, the value the factor formula gives
                    // when the weight ratio is 1, since 1/√1 − 1 = 0.
                    message_all4 = message_all4 + "1階\t1.000\r\n";
                    break;

                case 2:
                    // Two-storey fixed coefficients applied to mw.SA only: 0.29 and 0.15 for 軽い建物,
                    // and 0.33 and 0.21 otherwise.
                    if (comboBox1.SelectedItem.ToString() == "軽い建物")
                    {
                        message_all = message_all + "1層X方向\t" + mw.SLx[1].ToString("F3") + "\t/\t" + (0.29 * mw.SA[1]).ToString("F3") + "\t=\t" + (mw.SLx[1] / (0.29 * mw.SA[1])).ToString("F3") + "\r\n";
                        message_all = message_all + "1層Y方向\t" + mw.SLy[1].ToString("F3") + "\t/\t" + (0.29 * mw.SA[1]).ToString("F3") + "\t=\t" + (mw.SLy[1] / (0.29 * mw.SA[1])).ToString("F3") + "\r\n";
                        message_all = message_all + "2層X方向\t" + mw.SLx[2].ToString("F3") + "\t/\t" + (0.15 * mw.SA[2]).ToString("F3") + "\t=\t" + (mw.SLx[2] / (0.15 * mw.SA[2])).ToString("F3") + "\r\n";
                        message_all = message_all + "2層Y方向\t" + mw.SLy[2].ToString("F3") + "\t/\t" + (0.15 * mw.SA[2]).ToString("F3") + "\t=\t" + (mw.SLy[2] / (0.15 * mw.SA[2])).ToString("F3") + "\r\n";
                    }
                    else
                    {
                        message_all = message_all + "1層X方向\t" + mw.SLx[1].ToString("F3") + "\t/\t" + (0.33 * mw.SA[1]).ToString("F3") + "\t=\t" + (mw.SLx[1] / (0.33 * mw.SA[1])).ToString("F3") + "\r\n";
                        message_all = message_all + "1層Y方向\t" + mw.SLy[1].ToString("F3") + "\t/\t" + (0.33 * mw.SA[1]).ToString("F3") + "\t=\t" + (mw.SLy[1] / (0.33 * mw.SA[1])).ToString("F3") + "\r\n";
                        message_all = message_all + "2層X方向\t" + mw.SLx[2].ToString("F3") + "\t/\t" + (0.21 * mw.SA[2]).ToString("F3") + "\t=\t" + (mw.SLx[2] / (0.21 * mw.SA[2])).ToString("F3") + "\r\n";
                        message_all = message_all + "2層Y方向\t" + mw.SLy[2].ToString("F3") + "\t/\t" + (0.21 * mw.SA[2]).ToString("F3") + "\t=\t" + (mw.SLy[2] / (0.21 * mw.SA[2])).ToString("F3") + "\r\n";
                    }

                    message_all = message_all + "\r\n令46条耐力壁の偏心率\r\n";
                    message_all = message_all + "1層X方向\t" + mw.Rex[1].ToString("F3") + "\r\n";
                    message_all = message_all + "1層Y方向\t" + mw.Rey[1].ToString("F3") + "\r\n";
                    message_all = message_all + "2層X方向\t" + mw.Rex[2].ToString("F3") + "\r\n";
                    message_all = message_all + "2層Y方向\t" + mw.Rey[2].ToString("F3") + "\r\n";
                    message_all = message_all + "\r\n床面積(m2)\r\n";
                    message_all = message_all + "1F\t" + mw.SA[1].ToString("F3") + "\r\n";
                    message_all = message_all + "2F\t" + mw.SA[2].ToString("F3") + "\r\n";
                    // Same 等級2 split as the one-storey case, but each storey's coefficient is
                    // scaled by K1 (first storey) or K2 (second storey).
                    if (comboBox2.SelectedItem.ToString() == "等級2")
                    {
                        if (comboBox1.SelectedItem.ToString() == "軽い建物")
                        {
                            // Worked example: K1 = 0.76, Z値 = 1 and mw.SA[1] = 100 give a required
                            // 0.45 × 0.76 × 100 = 34.200.
                            message_all2 = message_all2 + "1層X方向\t" + mw.SLx[1].ToString("F3") + "\t/\t" + (0.45 * 割増係数K1 * Z値 * mw.SA[1]).ToString("F3") + "\t=\t" + (mw.SLx[1] / (0.45 * 割増係数K1 * Z値 * mw.SA[1])).ToString("F3") + "\r\n";
                            message_all2 = message_all2 + "1層Y方向\t" + mw.SLy[1].ToString("F3") + "\t/\t" + (0.45 * 割増係数K1 * Z値 * mw.SA[1]).ToString("F3") + "\t=\t" + (mw.SLy[1] / (0.45 * 割増係数K1 * Z値 * mw.SA[1])).ToString("F3") + "\r\n";
                            // Worked example: K2 ≈ 1.417 and mw.SA[2] = 60 give a required 0.18 ×
                            // 1.417 × 60 ≈ 15.300.
                            message_all2 = message_all2 + "2層X方向\t" + mw.SLx[2].ToString("F3") + "\t/\t" + (0.18 * 割増係数K2 * Z値 * mw.SA[2]).ToString("F3") + "\t=\t" + (mw.SLx[2] / (0.18 * 割増係数K2 * Z値 * mw.SA[2])).ToString("F3") + "\r\n";
                            message_all2 = message_all2 + "2層Y方向\t" + mw.SLy[2].ToString("F3") + "\t/\t" + (0.18 * 割増係数K2 * Z値 * mw.SA[2]).ToString("F3") + "\t=\t" + (mw.SLy[2] / (0.18 * 割増係数K2 * Z値 * mw.SA[2])).ToString("F3") + "\r\n";
                        }
                        else
                        {
                            message_all2 = message_all2 + "1層X方向\t" + mw.SLx[1].ToString("F3") + "\t/\t" + (0.58 * 割増係数K1 * Z値 * mw.SA[1]).ToString("F3") + "\t=\t" + (mw.SLx[1] / (0.58 * 割増係数K1 * Z値 * mw.SA[1])).ToString("F3") + "\r\n";
                            message_all2 = message_all2 + "1層Y方向\t" + mw.SLy[1].ToString("F3") + "\t/\t" + (0.58 * 割増係数K1 * Z値 * mw.SA[1]).ToString("F3") + "\t=\t" + (mw.SLy[1] / (0.58 * 割増係数K1 * Z値 * mw.SA[1])).ToString("F3") + "\r\n";
                            message_all2 = message_all2 + "2層X方向\t" + mw.SLx[2].ToString("F3") + "\t/\t" + (0.25 * 割増係数K2 * Z値 * mw.SA[2]).ToString("F3") + "\t=\t" + (mw.SLx[2] / (0.25 * 割増係数K2 * Z値 * mw.SA[2])).ToString("F3") + "\r\n";
                            message_all2 = message_all2 + "2層Y方向\t" + mw.SLy[2].ToString("F3") + "\t/\t" + (0.25 * 割増係数K2 * Z値 * mw.SA[2]).ToString("F3") + "\t=\t" + (mw.SLy[2] / (0.25 * 割増係数K2 * Z値 * mw.SA[2])).ToString("F3") + "\r\n";
                        }
                    }
                    else
                    {
                        if (comboBox1.SelectedItem.ToString() == "軽い建物")
                        {
                            message_all2 = message_all2 + "1層X方向\t" + mw.SLx[1].ToString("F3") + "\t/\t" + (0.54 * 割増係数K1 * Z値 * mw.SA[1]).ToString("F3") + "\t=\t" + (mw.SLx[1] / (0.54 * 割増係数K1 * Z値 * mw.SA[1])).ToString("F3") + "\r\n";
                            message_all2 = message_all2 + "1層Y方向\t" + mw.SLy[1].ToString("F3") + "\t/\t" + (0.54 * 割増係数K1 * Z値 * mw.SA[1]).ToString("F3") + "\t=\t" + (mw.SLy[1] / (0.54 * 割増係数K1 * Z値 * mw.SA[1])).ToString("F3") + "\r\n";
                            message_all2 = message_all2 + "2層X方向\t" + mw.SLx[2].ToString("F3") + "\t/\t" + (0.22 * 割増係数K2 * Z値 * mw.SA[2]).ToString("F3") + "\t=\t" + (mw.SLx[2] / (0.22 * 割増係数K2 * Z値 * mw.SA[2])).ToString("F3") + "\r\n";
                            message_all2 = message_all2 + "2層Y方向\t" + mw.SLy[2].ToString("F3") + "\t/\t" + (0.22 * 割増係数K2 * Z値 * mw.SA[2]).ToString("F3") + "\t=\t" + (mw.SLy[2] / (0.22 * 割増係数K2 * Z値 * mw.SA[2])).ToString("F3") + "\r\n";
                        }
                        else
                        {
                            message_all2 = message_all2 + "1層X方向\t" + mw.SLx[1].ToString("F3") + "\t/\t" + (0.69 * 割増係数K1 * Z値 * mw.SA[1]).ToString("F3") + "\t=\t" + (mw.SLx[1] / (0.69 * 割増係数K1 * Z値 * mw.SA[1])).ToString("F3") + "\r\n";
                            message_all2 = message_all2 + "1層Y方向\t" + mw.SLy[1].ToString("F3") + "\t/\t" + (0.69 * 割増係数K1 * Z値 * mw.SA[1]).ToString("F3") + "\t=\t" + (mw.SLy[1] / (0.69 * 割増係数K1 * Z値 * mw.SA[1])).ToString("F3") + "\r\n";
                            message_all2 = message_all2 + "2層X方向\t" + mw.SLx[2].ToString("F3") + "\t/\t" + (0.3 * 割増係数K2 * Z値 * mw.SA[2]).ToString("F3") + "\t=\t" + (mw.SLx[2] / (0.3 * 割増係数K2 * Z値 * mw.SA[2])).ToString("F3") + "\r\n";
                            message_all2 = message_all2 + "2層Y方向\t" + mw.SLy[2].ToString("F3") + "\t/\t" + (0.3 * 割増係数K2 * Z値 * mw.SA[2]).ToString("F3") + "\t=\t" + (mw.SLy[2] / (0.3 * 割増係数K2 * Z値 * mw.SA[2])).ToString("F3") + "\r\n";
                        }
                    }

                    // Same mode 2 call and mw.SA reload as the one-storey path, now for both
                    // storeys.
                    mw.wall_capacity(2);
                    mw.SA[1] = double.Parse(tB_1F.Text);
                    mw.SA[2] = double.Parse(tB_2F.Text);
                    // Sentinel bounds for the scan below. If no item qualifies, both spans come
                    // out as −200, the spans tie, short_L becomes −200, and every short_L < 4.0
                    // branch afterwards applies.
                    mw.x_min = 100.0;
                    mw.y_min = 100.0;
                    mw.x_max = -100.0;
                    mw.y_max = -100.0;
                    i = 1;
                    // Scans f items 1 to mw.f_Inc inclusive, skipping those whose f_exist entry is
                    // false.
                    while (i <= mw.f_Inc)
                    {
                        if (mw.f_exist[i])
                        {
                            // Only items whose f_z1 is at or above mw.w_floor[0] and whose f_z2 is
                            // below mw.w_floor[1] count toward the bounds.
                            if (mw.f_z1[i] >= mw.w_floor[0] && mw.f_z2[i] < mw.w_floor[1])
                            {
                                // The rounding to 6 decimal places is written back into mw's
                                // arrays, so those coordinates stay rounded after this run, not
                                // just for the bounds.
                                mw.f_x1[i] = Math.Round(mw.f_x1[i], 6);
                                mw.f_x2[i] = Math.Round(mw.f_x2[i], 6);
                                mw.f_y1[i] = Math.Round(mw.f_y1[i], 6);
                                mw.f_y2[i] = Math.Round(mw.f_y2[i], 6);
                                if (mw.x_min > mw.f_x1[i])
                                    mw.x_min = mw.f_x1[i];
                                if (mw.y_min > mw.f_y1[i])
                                    mw.y_min = mw.f_y1[i];
                                if (mw.x_min > mw.f_x2[i])
                                    mw.x_min = mw.f_x2[i];
                                if (mw.y_min > mw.f_y2[i])
                                    mw.y_min = mw.f_y2[i];
                                if (mw.x_max < mw.f_x1[i])
                                    mw.x_max = mw.f_x1[i];
                                if (mw.y_max < mw.f_y1[i])
                                    mw.y_max = mw.f_y1[i];
                                if (mw.x_max < mw.f_x2[i])
                                    mw.x_max = mw.f_x2[i];
                                if (mw.y_max < mw.f_y2[i])
                                    mw.y_max = mw.f_y2[i];
                            }
                        }

                        System.Threading.Interlocked.Increment(ref i);
                    }

                    // short_L takes the smaller of the two spans; equal spans take the x span.
                    // Worked example: an x span of 10 and a y span of 7 give short_L = 7.
                    if (mw.x_max - mw.x_min > mw.y_max - mw.y_min)
                    {
                        mw.short_L = mw.y_max - mw.y_min;
                    }
                    else
                    {
                        mw.short_L = mw.x_max - mw.x_min;
                    }

                    // The exact text 耐力表 picks fixed per-storey coefficients with one short-side
                    // step (1.13 below 4.0). Any other text uses the K1 and K2 formulas with two
                    // steps (1.3 below 4.0, 1.15 below 6.0).
                    if (comboBox4.SelectedItem.ToString() == "耐力表")
                    {
                        if (comboBox3.SelectedItem.ToString() == "軽い建物")
                        {
                            // The multiplier applies to the first storey only, and only on the
                            // required side. Worked example: Co_value_l = 1 and mw.SA[1] = 100
                            // give 0.83 × 100 × 1.13 = 93.790. The ratio becomes SLx / 93.79 +
                            // adds / 1.13.
                            if (mw.short_L < 4.0)
                            {
                                message_all3 = message_all3 + "1層X方向\t" + ((mw.SLx[1] + ((0.83 * Co_value_l * mw.SA[1] * adds)))).ToString("F3") + "\t/\t" + ((0.83 * Co_value_l * mw.SA[1] * 1.13)).ToString("F3") + "\t=\t" + (((mw.SLx[1] + ((0.83 * Co_value_l * mw.SA[1] * adds)))) / ((0.83 * Co_value_l * mw.SA[1] * 1.13))).ToString("F3") + "\r\n";
                                message_all3 = message_all3 + "1層Y方向\t" + ((mw.SLy[1] + ((0.83 * Co_value_l * mw.SA[1] * adds)))).ToString("F3") + "\t/\t" + ((0.83 * Co_value_l * mw.SA[1] * 1.13)).ToString("F3") + "\t=\t" + (((mw.SLy[1] + ((0.83 * Co_value_l * mw.SA[1] * adds)))) / ((0.83 * Co_value_l * mw.SA[1] * 1.13))).ToString("F3") + "\r\n";
                                壁量割増計算結果 = (mw.SLx[1] + ((0.83 * Co_value_l * mw.SA[1] * adds))) / ((0.83 * Co_value_l * mw.SA[1] * 1.13));
                                耐力壁割増計算結果 = (mw.SLy[1] + ((0.83 * Co_value_l * mw.SA[1] * adds))) / ((0.83 * Co_value_l * mw.SA[1] * 1.13));
                            }
                            else
                            {
                                message_all3 = message_all3 + "1層X方向\t" + ((mw.SLx[1] + ((0.83 * Co_value_l * mw.SA[1] * adds)))).ToString("F3") + "\t/\t" + (0.83 * Co_value_l * mw.SA[1]).ToString("F3") + "\t=\t" + (((mw.SLx[1] + ((0.83 * Co_value_l * mw.SA[1] * adds)))) / (0.83 * Co_value_l * mw.SA[1])).ToString("F3") + "\r\n";
                                message_all3 = message_all3 + "1層Y方向\t" + ((mw.SLy[1] + ((0.83 * Co_value_l * mw.SA[1] * adds)))).ToString("F3") + "\t/\t" + (0.83 * Co_value_l * mw.SA[1]).ToString("F3") + "\t=\t" + (((mw.SLy[1] + ((0.83 * Co_value_l * mw.SA[1] * adds)))) / ((0.83 * Co_value_l * mw.SA[1]))).ToString("F3") + "\r\n";
                                壁量割増計算結果 = (mw.SLx[1] + ((0.83 * Co_value_l * mw.SA[1] * adds))) / (0.83 * Co_value_l * mw.SA[1]);
                                耐力壁割増計算結果 = (mw.SLy[1] + ((0.83 * Co_value_l * mw.SA[1] * adds))) / ((0.83 * Co_value_l * mw.SA[1]));
                            }

                            // The second storey has no short-side multiplier here: required = 0.37
                            // × Co_value_l × mw.SA[2].
                            message_all3 = message_all3 + "2層X方向\t" + ((mw.SLx[2] + ((0.37 * Co_value_l * mw.SA[2] * adds)))).ToString("F3") + "\t/\t" + (0.37 * Co_value_l * mw.SA[2]).ToString("F3") + "\t=\t" + (((mw.SLx[2] + ((0.37 * Co_value_l * mw.SA[2] * adds)))) / ((0.37 * Co_value_l * mw.SA[2]))).ToString("F3") + "\r\n";
                            message_all3 = message_all3 + "2層Y方向\t" + ((mw.SLy[2] + ((0.37 * Co_value_l * mw.SA[2] * adds)))).ToString("F3") + "\t/\t" + (0.37 * Co_value_l * mw.SA[2]).ToString("F3") + "\t=\t" + (((mw.SLy[2] + ((0.37 * Co_value_l * mw.SA[2] * adds)))) / ((0.37 * Co_value_l * mw.SA[2]))).ToString("F3") + "\r\n";
                            割増計算結果2 = (mw.SLx[2] + ((0.37 * Co_value_l * mw.SA[2] * adds))) / (0.37 * Co_value_l * mw.SA[2]);
                            割増計算結果3 = (mw.SLy[2] + ((0.37 * Co_value_l * mw.SA[2] * adds))) / ((0.37 * Co_value_l * mw.SA[2]));
                            // add4 and add5 leave out the 1.13 multiplier, matching the amount
                            // that was actually added to the provided side.
                            if (adds > 0.0)
                            {
                                add4 = 0.83 * Co_value_l * mw.SA[1] * adds;
                                add5 = 0.37 * Co_value_l * mw.SA[2] * adds;
                            }
                        }
                        else if (comboBox3.SelectedItem.ToString() == "重い建物")
                        {
                            // Same structure as the light branch, with 1.06 for the first storey
                            // and 0.53 for the second.
                            if (mw.short_L < 4.0)
                            {
                                message_all3 = message_all3 + "1層X方向\t" + ((mw.SLx[1] + ((1.06 * Co_value_l * mw.SA[1] * adds)))).ToString("F3") + "\t/\t" + ((1.06 * Co_value_l * mw.SA[1] * 1.13)).ToString("F3") + "\t=\t" + (((mw.SLx[1] + ((1.06 * Co_value_l * mw.SA[1] * adds)))) / ((1.06 * Co_value_l * mw.SA[1] * 1.13))).ToString("F3") + "\r\n";
                                message_all3 = message_all3 + "1層Y方向\t" + ((mw.SLy[1] + ((1.06 * Co_value_l * mw.SA[1] * adds)))).ToString("F3") + "\t/\t" + ((1.06 * Co_value_l * mw.SA[1] * 1.13)).ToString("F3") + "\t=\t" + (((mw.SLy[1] + ((1.06 * Co_value_l * mw.SA[1] * adds)))) / ((1.06 * Co_value_l * mw.SA[1] * 1.13))).ToString("F3") + "\r\n";
                                壁量割増計算結果 = (mw.SLx[1] + ((1.06 * Co_value_l * mw.SA[1] * adds))) / ((1.06 * Co_value_l * mw.SA[1] * 1.13));
                                耐力壁割増計算結果 = (mw.SLy[1] + ((1.06 * Co_value_l * mw.SA[1] * adds))) / ((1.06 * Co_value_l * mw.SA[1] * 1.13));
                            }
                            else
                            {
                                message_all3 = message_all3 + "1層X方向\t" + ((mw.SLx[1] + ((1.06 * Co_value_l * mw.SA[1] * adds)))).ToString("F3") + "\t/\t" + ((1.06 * Co_value_l * mw.SA[1])).ToString("F3") + "\t=\t" + (((mw.SLx[1] + ((1.06 * Co_value_l * mw.SA[1] * adds)))) / ((1.06 * Co_value_l * mw.SA[1]))).ToString("F3") + "\r\n";
                                message_all3 = message_all3 + "1層Y方向\t" + ((mw.SLy[1] + ((1.06 * Co_value_l * mw.SA[1] * adds)))).ToString("F3") + "\t/\t" + (1.06 * Co_value_l * mw.SA[1]).ToString("F3") + "\t=\t" + (((mw.SLy[1] + ((1.06 * Co_value_l * mw.SA[1] * adds)))) / ((1.06 * Co_value_l * mw.SA[1]))).ToString("F3") + "\r\n";
                                壁量割増計算結果 = (mw.SLx[1] + ((1.06 * Co_value_l * mw.SA[1] * adds))) / ((1.06 * Co_value_l * mw.SA[1]));
                                耐力壁割増計算結果 = (mw.SLy[1] + ((1.06 * Co_value_l * mw.SA[1] * adds))) / ((1.06 * Co_value_l * mw.SA[1]));
                            }

                            message_all3 = message_all3 + "2層X方向\t" + ((mw.SLx[2] + ((0.53 * Co_value_l * mw.SA[2] * adds)))).ToString("F3") + "\t/\t" + (0.53 * Co_value_l * mw.SA[2]).ToString("F3") + "\t=\t" + (((mw.SLx[2] + ((0.53 * Co_value_l * mw.SA[2] * adds)))) / ((0.53 * Co_value_l * mw.SA[2]))).ToString("F3") + "\r\n";
                            message_all3 = message_all3 + "2層Y方向\t" + ((mw.SLy[2] + ((0.53 * Co_value_l * mw.SA[2] * adds)))).ToString("F3") + "\t/\t" + (0.53 * Co_value_l * mw.SA[2]).ToString("F3") + "\t=\t" + (((mw.SLy[2] + ((0.53 * Co_value_l * mw.SA[2] * adds)))) / ((0.53 * Co_value_l * mw.SA[2]))).ToString("F3") + "\r\n";
                            割増計算結果2 = (mw.SLx[2] + ((0.53 * Co_value_l * mw.SA[2] * adds))) / ((0.53 * Co_value_l * mw.SA[2]));
                            割増計算結果3 = (mw.SLy[2] + ((0.53 * Co_value_l * mw.SA[2] * adds))) / ((0.53 * Co_value_l * mw.SA[2]));
                            if (adds > 0.0)
                            {
                                add4 = 1.06 * Co_value_l * mw.SA[1] * adds;
                                add5 = 0.53 * Co_value_l * mw.SA[2] * adds;
                            }
                        }
                        else
                        {
                            // Any selection other than the two named ones uses 1.41 and 0.78.
                            if (mw.short_L < 4.0)
                            {
                                message_all3 = message_all3 + "1層X方向\t" + ((mw.SLx[1] + ((1.41 * Co_value_l * mw.SA[1] * adds)))).ToString("F3") + "\t/\t" + ((1.41 * Co_value_l * mw.SA[1] * 1.13)).ToString("F3") + "\t=\t" + (((mw.SLx[1] + ((1.41 * Co_value_l * mw.SA[1] * adds)))) / ((1.41 * Co_value_l * mw.SA[1] * 1.13))).ToString("F3") + "\r\n";
                                message_all3 = message_all3 + "1層Y方向\t" + ((mw.SLy[1] + ((1.41 * Co_value_l * mw.SA[1] * adds)))).ToString("F3") + "\t/\t" + ((1.41 * Co_value_l * mw.SA[1] * 1.13)).ToString("F3") + "\t=\t" + (((mw.SLy[1] + ((1.41 * Co_value_l * mw.SA[1] * adds)))) / ((1.41 * Co_value_l * mw.SA[1] * 1.13))).ToString("F3") + "\r\n";
                                壁量割増計算結果 = (mw.SLx[1] + ((1.41 * Co_value_l * mw.SA[1] * adds))) / ((1.41 * Co_value_l * mw.SA[1] * 1.13));
                                耐力壁割増計算結果 = (mw.SLy[1] + ((1.41 * Co_value_l * mw.SA[1] * adds))) / ((1.41 * Co_value_l * mw.SA[1] * 1.13));
                            }
                            else
                            {
                                message_all3 = message_all3 + "1層X方向\t" + ((mw.SLx[1] + ((1.41 * Co_value_l * mw.SA[1] * adds)))).ToString("F3") + "\t/\t" + ((1.41 * Co_value_l * mw.SA[1])).ToString("F3") + "\t=\t" + (((mw.SLx[1] + ((1.41 * Co_value_l * mw.SA[1] * adds)))) / ((1.41 * Co_value_l * mw.SA[1]))).ToString("F3") + "\r\n";
                                message_all3 = message_all3 + "1層Y方向\t" + ((mw.SLy[1] + ((1.41 * Co_value_l * mw.SA[1] * adds)))).ToString("F3") + "\t/\t" + ((1.41 * Co_value_l * mw.SA[1])).ToString("F3") + "\t=\t" + (((mw.SLy[1] + ((1.41 * Co_value_l * mw.SA[1] * adds)))) / (1.41 * Co_value_l * mw.SA[1])).ToString("F3") + "\r\n";
                                壁量割増計算結果 = (mw.SLx[1] + ((1.41 * Co_value_l * mw.SA[1] * adds))) / (1.41 * Co_value_l * mw.SA[1]);
                                耐力壁割増計算結果 = (mw.SLy[1] + ((1.41 * Co_value_l * mw.SA[1] * adds))) / (1.41 * Co_value_l * mw.SA[1]);
                            }

                            message_all3 = message_all3 + "2層X方向\t" + ((mw.SLx[2] + ((0.78 * Co_value_l * mw.SA[2] * adds)))).ToString("F3") + "\t/\t" + (0.78 * Co_value_l * mw.SA[2]).ToString("F3") + "\t=\t" + (((mw.SLx[2] + ((0.78 * Co_value_l * mw.SA[2] * adds)))) / (0.78 * Co_value_l * mw.SA[2])).ToString("F3") + "\r\n";
                            message_all3 = message_all3 + "2層Y方向\t" + ((mw.SLy[2] + ((0.78 * Co_value_l * mw.SA[2] * adds)))).ToString("F3") + "\t/\t" + (0.78 * Co_value_l * mw.SA[2]).ToString("F3") + "\t=\t" + (((mw.SLy[2] + ((0.78 * Co_value_l * mw.SA[2] * adds)))) / ((0.78 * Co_value_l * mw.SA[2]))).ToString("F3") + "\r\n";
                            割増計算結果2 = (mw.SLx[2] + ((0.78 * Co_value_l * mw.SA[2] * adds))) / ((0.78 * Co_value_l * mw.SA[2]));
                            割増計算結果3 = (mw.SLy[2] + ((0.78 * Co_value_l * mw.SA[2] * adds))) / ((0.78 * Co_value_l * mw.SA[2]));
                            if (adds > 0.0)
                            {
                                add4 = 1.41 * Co_value_l * mw.SA[1] * adds;
                                add5 = 0.78 * Co_value_l * mw.SA[2] * adds;
                            }
                        }
                    }
                    else
                    {
                        // Clamps p1 to at least 0.1 before K1 and K2 are recomputed. Worked
                        // example: p1 = 0.05 becomes 0.1, giving K1 = 0.46 and K2 = 1.3 + 0.7 =
                        // 2.0. The clamp also keeps the 0.07 / p1 term finite for a positive zero
                        // ratio.
                        if (p1 < 0.1)
                        {
                            p1 = 0.1;
                        }

                        // K1 and K2 are recomputed so the clamped p1 takes effect here; the second
                        // report already used the unclamped values.
                        割増係数K1 = 0.4 + ((0.6 * p1));
                        割増係数K2 = (1.3 + ((0.07 / p1)));
                        if (comboBox3.SelectedItem.ToString() == "軽い建物")
                        {
                            // Worked example: K1 = 0.76, Co_value_l = 1 and mw.SA[1] = 100 give
                            // 0.72 × 0.76 × 100 = 54.72. Below 4.0 this becomes × 1.3 = 71.136,
                            // from 4.0 up to below 6.0 it becomes × 1.15 = 62.928, and from 6.0
                            // upward it stays 54.720.
                            if (mw.short_L < 4.0)
                            {
                                message_all3 = message_all3 + "1層X方向\t" + ((mw.SLx[1] + ((0.72 * 割増係数K1 * Co_value_l * mw.SA[1] * adds)))).ToString("F3") + "\t/\t" + ((0.72 * 割増係数K1 * Co_value_l * mw.SA[1] * 1.3)).ToString("F3") + "\t=\t" + (((mw.SLx[1] + ((0.72 * 割増係数K1 * Co_value_l * mw.SA[1] * adds)))) / ((0.72 * 割増係数K1 * Co_value_l * mw.SA[1] * 1.3))).ToString("F3") + "\r\n";
                                message_all3 = message_all3 + "1層Y方向\t" + ((mw.SLy[1] + ((0.72 * 割増係数K1 * Co_value_l * mw.SA[1] * adds)))).ToString("F3") + "\t/\t" + ((0.72 * 割増係数K1 * Co_value_l * mw.SA[1] * 1.3)).ToString("F3") + "\t=\t" + (((mw.SLy[1] + ((0.72 * 割増係数K1 * Co_value_l * mw.SA[1] * adds)))) / ((0.72 * 割増係数K1 * Co_value_l * mw.SA[1] * 1.3))).ToString("F3") + "\r\n";
                                壁量割増計算結果 = (mw.SLx[1] + ((0.72 * 割増係数K1 * Co_value_l * mw.SA[1] * adds))) / ((0.72 * 割増係数K1 * Co_value_l * mw.SA[1] * 1.3));
                                耐力壁割増計算結果 = (mw.SLy[1] + ((0.72 * 割増係数K1 * Co_value_l * mw.SA[1] * adds))) / ((0.72 * 割増係数K1 * Co_value_l * mw.SA[1] * 1.3));
                            }
                            else if (mw.short_L < 6.0)
                            {
                                // This branch is reached for short_L from 4.0 up to just below
                                // 6.0.
                                message_all3 = message_all3 + "1層X方向\t" + ((mw.SLx[1] + ((0.72 * 割増係数K1 * Co_value_l * mw.SA[1] * adds)))).ToString("F3") + "\t/\t" + ((0.72 * 割増係数K1 * Co_value_l * mw.SA[1] * 1.15)).ToString("F3") + "\t=\t" + (((mw.SLx[1] + ((0.72 * 割増係数K1 * Co_value_l * mw.SA[1] * adds)))) / ((0.72 * 割増係数K1 * Co_value_l * mw.SA[1] * 1.15))).ToString("F3") + "\r\n";
                                message_all3 = message_all3 + "1層Y方向\t" + ((mw.SLy[1] + ((0.72 * 割増係数K1 * Co_value_l * mw.SA[1] * adds)))).ToString("F3") + "\t/\t" + ((0.72 * 割増係数K1 * Co_value_l * mw.SA[1] * 1.15)).ToString("F3") + "\t=\t" + (((mw.SLy[1] + ((0.72 * 割増係数K1 * Co_value_l * mw.SA[1] * adds)))) / ((0.72 * 割増係数K1 * Co_value_l * mw.SA[1] * 1.15))).ToString("F3") + "\r\n";
                                壁量割増計算結果 = (mw.SLx[1] + ((0.72 * 割増係数K1 * Co_value_l * mw.SA[1] * adds))) / ((0.72 * 割増係数K1 * Co_value_l * mw.SA[1] * 1.15));
                                耐力壁割増計算結果 = (mw.SLy[1] + ((0.72 * 割増係数K1 * Co_value_l * mw.SA[1] * adds))) / ((0.72 * 割増係数K1 * Co_value_l * mw.SA[1] * 1.15));
                            }
                            else
                            {
                                // short_L of 6.0 or more leaves the first-storey required value
                                // unmultiplied.
                                message_all3 = message_all3 + "1層X方向\t" + ((mw.SLx[1] + ((0.72 * 割増係数K1 * Co_value_l * mw.SA[1] * adds)))).ToString("F3") + "\t/\t" + ((0.72 * 割増係数K1 * Co_value_l * mw.SA[1])).ToString("F3") + "\t=\t" + (((mw.SLx[1] + ((0.72 * 割増係数K1 * Co_value_l * mw.SA[1] * adds)))) / ((0.72 * 割増係数K1 * Co_value_l * mw.SA[1]))).ToString("F3") + "\r\n";
                                message_all3 = message_all3 + "1層Y方向\t" + ((mw.SLy[1] + ((0.72 * 割増係数K1 * Co_value_l * mw.SA[1] * adds)))).ToString("F3") + "\t/\t" + ((0.72 * 割増係数K1 * Co_value_l * mw.SA[1])).ToString("F3") + "\t=\t" + (((mw.SLy[1] + ((0.72 * 割増係数K1 * Co_value_l * mw.SA[1] * adds)))) / ((0.72 * 割増係数K1 * Co_value_l * mw.SA[1]))).ToString("F3") + "\r\n";
                                壁量割増計算結果 = (mw.SLx[1] + ((0.72 * 割増係数K1 * Co_value_l * mw.SA[1] * adds))) / ((0.72 * 割増係数K1 * Co_value_l * mw.SA[1]));
                                耐力壁割増計算結果 = (mw.SLy[1] + ((0.72 * 割増係数K1 * Co_value_l * mw.SA[1] * adds))) / ((0.72 * 割増係数K1 * Co_value_l * mw.SA[1]));
                            }

                            // The second storey uses K2 and never a short-side multiplier, in
                            // every weight class of this path.
                            message_all3 = message_all3 + "2層X方向\t" + ((mw.SLx[2] + ((0.28 * 割増係数K2 * Co_value_l * mw.SA[2] * adds)))).ToString("F3") + "\t/\t" + ((0.28 * 割増係数K2 * Co_value_l * mw.SA[2])).ToString("F3") + "\t=\t" + (((mw.SLx[2] + ((0.28 * 割増係数K2 * Co_value_l * mw.SA[2] * adds)))) / ((0.28 * 割増係数K2 * Co_value_l * mw.SA[2]))).ToString("F3") + "\r\n";
                            message_all3 = message_all3 + "2層Y方向\t" + ((mw.SLy[2] + ((0.28 * 割増係数K2 * Co_value_l * mw.SA[2] * adds)))).ToString("F3") + "\t/\t" + (((0.28 * 割増係数K2 * Co_value_l * mw.SA[2]))).ToString("F3") + "\t=\t" + ((((mw.SLy[2] + ((0.28 * 割増係数K2 * Co_value_l * mw.SA[2] * adds)))) / ((0.28 * 割増係数K2 * Co_value_l * mw.SA[2])))).ToString("F3") + "\r\n";
                            割増計算結果2 = (mw.SLx[2] + ((0.28 * 割増係数K2 * Co_value_l * mw.SA[2] * adds))) / ((0.28 * 割増係数K2 * Co_value_l * mw.SA[2]));
                            割増計算結果3 = (mw.SLy[2] + ((0.28 * 割増係数K2 * Co_value_l * mw.SA[2] * adds))) / ((0.28 * 割増係数K2 * Co_value_l * mw.SA[2]));
                            // add4 and add5 carry K1 and K2 but no short-side multiplier, equal to
                            // what was added on the provided side.
                            if (adds > 0.0)
                            {
                                add4 = 0.72 * 割増係数K1 * Co_value_l * mw.SA[1] * adds;
                                add5 = 0.28 * 割増係数K2 * Co_value_l * mw.SA[2] * adds;
                            }
                        }
                        else if (comboBox3.SelectedItem.ToString() == "重い建物")
                        {
                            if (mw.short_L < 4.0)
                            {
                                message_all3 = message_all3 + "1層X方向\t" + ((mw.SLx[1] + ((0.92 * 割増係数K1 * Co_value_l * mw.SA[1] * adds)))).ToString("F3") + "\t/\t" + ((0.92 * 割増係数K1 * Co_value_l * mw.SA[1] * 1.3)).ToString("F3") + "\t=\t" + (((mw.SLx[1] + ((0.92 * 割増係数K1 * Co_value_l * mw.SA[1] * adds)))) / ((0.92 * 割増係数K1 * Co_value_l * mw.SA[1] * 1.3))).ToString("F3") + "\r\n";
                                message_all3 = message_all3 + "1層Y方向\t" + ((mw.SLy[1] + ((0.92 * 割増係数K1 * Co_value_l * mw.SA[1] * adds)))).ToString("F3") + "\t/\t" + ((0.92 * 割増係数K1 * Co_value_l * mw.SA[1] * 1.3)).ToString("F3") + "\t=\t" + (((mw.SLy[1] + ((0.92 * 割増係数K1 * Co_value_l * mw.SA[1] * adds)))) / ((0.92 * 割増係数K1 * Co_value_l * mw.SA[1] * 1.3))).ToString("F3") + "\r\n";
                                壁量割増計算結果 = (mw.SLx[1] + ((0.92 * 割増係数K1 * Co_value_l * mw.SA[1] * adds))) / ((0.92 * 割増係数K1 * Co_value_l * mw.SA[1] * 1.3));
                                耐力壁割増計算結果 = (mw.SLy[1] + ((0.92 * 割増係数K1 * Co_value_l * mw.SA[1] * adds))) / ((0.92 * 割増係数K1 * Co_value_l * mw.SA[1] * 1.3));
                            }
                            else if (mw.short_L < 6.0)
                            {
                                message_all3 = message_all3 + "1層X方向\t" + ((mw.SLx[1] + ((0.92 * 割増係数K1 * Co_value_l * mw.SA[1] * adds)))).ToString("F3") + "\t/\t" + ((0.92 * 割増係数K1 * Co_value_l * mw.SA[1] * 1.15)).ToString("F3") + "\t=\t" + (((mw.SLx[1] + ((0.92 * 割増係数K1 * Co_value_l * mw.SA[1] * adds)))) / ((0.92 * 割増係数K1 * Co_value_l * mw.SA[1] * 1.15))).ToString("F3") + "\r\n";
                                message_all3 = message_all3 + "1層Y方向\t" + ((mw.SLy[1] + ((0.92 * 割増係数K1 * Co_value_l * mw.SA[1] * adds)))).ToString("F3") + "\t/\t" + ((0.92 * 割増係数K1 * Co_value_l * mw.SA[1] * 1.15)).ToString("F3") + "\t=\t" + (((mw.SLy[1] + ((0.92 * 割増係数K1 * Co_value_l * mw.SA[1] * adds)))) / ((0.92 * 割増係数K1 * Co_value_l * mw.SA[1] * 1.15))).ToString("F3") + "\r\n";
                                壁量割増計算結果 = (mw.SLx[1] + ((0.92 * 割増係数K1 * Co_value_l * mw.SA[1] * adds))) / ((0.92 * 割増係数K1 * Co_value_l * mw.SA[1] * 1.15));
                                耐力壁割増計算結果 = (mw.SLy[1] + ((0.92 * 割増係数K1 * Co_value_l * mw.SA[1] * adds))) / ((0.92 * 割増係数K1 * Co_value_l * mw.SA[1] * 1.15));
                            }
                            else
                            {
                                message_all3 = message_all3 + "1層X方向\t" + ((mw.SLx[1] + ((0.92 * 割増係数K1 * Co_value_l * mw.SA[1] * adds)))).ToString("F3") + "\t/\t" + ((0.92 * 割増係数K1 * Co_value_l * mw.SA[1])).ToString("F3") + "\t=\t" + (((mw.SLx[1] + ((0.92 * 割増係数K1 * Co_value_l * mw.SA[1] * adds)))) / ((0.92 * 割増係数K1 * Co_value_l * mw.SA[1]))).ToString("F3") + "\r\n";
                                message_all3 = message_all3 + "1層Y方向\t" + ((mw.SLy[1] + ((0.92 * 割増係数K1 * Co_value_l * mw.SA[1] * adds)))).ToString("F3") + "\t/\t" + ((0.92 * 割増係数K1 * Co_value_l * mw.SA[1])).ToString("F3") + "\t=\t" + (((mw.SLy[1] + ((0.92 * 割増係数K1 * Co_value_l * mw.SA[1] * adds)))) / ((0.92 * 割増係数K1 * Co_value_l * mw.SA[1]))).ToString("F3") + "\r\n";
                                壁量割増計算結果 = (mw.SLx[1] + ((0.92 * 割増係数K1 * Co_value_l * mw.SA[1] * adds))) / ((0.92 * 割増係数K1 * Co_value_l * mw.SA[1]));
                                耐力壁割増計算結果 = (mw.SLy[1] + ((0.92 * 割増係数K1 * Co_value_l * mw.SA[1] * adds))) / ((0.92 * 割増係数K1 * Co_value_l * mw.SA[1]));
                            }

                            message_all3 = message_all3 + "2層X方向\t" + ((mw.SLx[2] + ((0.4 * 割増係数K2 * Co_value_l * mw.SA[2] * adds)))).ToString("F3") + "\t/\t" + ((0.4 * 割増係数K2 * Co_value_l * mw.SA[2])).ToString("F3") + "\t=\t" + (((mw.SLx[2] + ((0.4 * 割増係数K2 * Co_value_l * mw.SA[2] * adds)))) / ((0.4 * 割増係数K2 * Co_value_l * mw.SA[2]))).ToString("F3") + "\r\n";
                            message_all3 = message_all3 + "2層Y方向\t" + ((mw.SLy[2] + ((0.4 * 割増係数K2 * Co_value_l * mw.SA[2] * adds)))).ToString("F3") + "\t/\t" + ((0.4 * 割増係数K2 * Co_value_l * mw.SA[2])).ToString("F3") + "\t=\t" + (((mw.SLy[2] + ((0.4 * 割増係数K2 * Co_value_l * mw.SA[2] * adds)))) / ((0.4 * 割増係数K2 * Co_value_l * mw.SA[2]))).ToString("F3") + "\r\n";
                            割増計算結果2 = (mw.SLx[2] + ((0.4 * 割増係数K2 * Co_value_l * mw.SA[2] * adds))) / ((0.4 * 割増係数K2 * Co_value_l * mw.SA[2]));
                            割増計算結果3 = (mw.SLy[2] + ((0.4 * 割増係数K2 * Co_value_l * mw.SA[2] * adds))) / ((0.4 * 割増係数K2 * Co_value_l * mw.SA[2]));
                            if (adds > 0.0)
                            {
                                add4 = 0.92 * 割増係数K1 * Co_value_l * mw.SA[1] * adds;
                                add5 = 0.4 * 割増係数K2 * Co_value_l * mw.SA[2] * adds;
                            }
                        }
                        else
                        {
                            // Only in this third weight class are K1 and K2 overwritten again from
                            // the clamped p1. Worked example: p1 = 0.6 gives K1 = 0.53 + 0.282 =
                            // 0.812 and K2 = 1.06 + 0.25 = 1.31.
                            割増係数K1 = 0.53 + ((0.47 * p1));
                            割増係数K2 = (1.06 + ((0.15 / p1)));
                            // Same three-step short-side rule as the other classes, with
                            // first-storey coefficient 1.22 × K1.
                            if (mw.short_L < 4.0)
                            {
                                message_all3 = message_all3 + "1層X方向\t" + ((mw.SLx[1] + ((1.22 * 割増係数K1 * Co_value_l * mw.SA[1] * adds)))).ToString("F3") + "\t/\t" + ((1.22 * 割増係数K1 * Co_value_l * mw.SA[1] * 1.3)).ToString("F3") + "\t=\t" + (((mw.SLx[1] + ((1.22 * 割増係数K1 * Co_value_l * mw.SA[1] * adds)))) / ((1.22 * 割増係数K1 * Co_value_l * mw.SA[1] * 1.3))).ToString("F3") + "\r\n";
                                message_all3 = message_all3 + "1層Y方向\t" + ((mw.SLy[1] + ((1.22 * 割増係数K1 * Co_value_l * mw.SA[1] * adds)))).ToString("F3") + "\t/\t" + ((1.22 * 割増係数K1 * Co_value_l * mw.SA[1] * 1.3)).ToString("F3") + "\t=\t" + (((mw.SLy[1] + ((1.22 * 割増係数K1 * Co_value_l * mw.SA[1] * adds)))) / ((1.22 * 割増係数K1 * Co_value_l * mw.SA[1] * 1.3))).ToString("F3") + "\r\n";
                                壁量割増計算結果 = (mw.SLx[1] + ((1.22 * 割増係数K1 * Co_value_l * mw.SA[1] * adds))) / ((1.22 * 割増係数K1 * Co_value_l * mw.SA[1] * 1.3));
                                耐力壁割増計算結果 = (mw.SLy[1] + ((1.22 * 割増係数K1 * Co_value_l * mw.SA[1] * adds))) / ((1.22 * 割増係数K1 * Co_value_l * mw.SA[1] * 1.3));
                            }
                            else if (mw.short_L < 6.0)
                            {
                                message_all3 = message_all3 + "1層X方向\t" + ((mw.SLx[1] + ((1.22 * 割増係数K1 * Co_value_l * mw.SA[1] * adds)))).ToString("F3") + "\t/\t" + ((1.22 * 割増係数K1 * Co_value_l * mw.SA[1] * 1.15)).ToString("F3") + "\t=\t" + (((mw.SLx[1] + ((1.22 * 割増係数K1 * Co_value_l * mw.SA[1] * adds)))) / ((1.22 * 割増係数K1 * Co_value_l * mw.SA[1] * 1.15))).ToString("F3") + "\r\n";
                                message_all3 = message_all3 + "1層Y方向\t" + ((mw.SLy[1] + ((1.22 * 割増係数K1 * Co_value_l * mw.SA[1] * adds)))).ToString("F3") + "\t/\t" + ((1.22 * 割増係数K1 * Co_value_l * mw.SA[1] * 1.15)).ToString("F3") + "\t=\t" + (((mw.SLy[1] + ((1.22 * 割増係数K1 * Co_value_l * mw.SA[1] * adds)))) / ((1.22 * 割増係数K1 * Co_value_l * mw.SA[1] * 1.15))).ToString("F3") + "\r\n";
                                壁量割増計算結果 = (mw.SLx[1] + ((1.22 * 割増係数K1 * Co_value_l * mw.SA[1] * adds))) / ((1.22 * 割増係数K1 * Co_value_l * mw.SA[1] * 1.15));
                                耐力壁割増計算結果 = (mw.SLy[1] + ((1.22 * 割増係数K1 * Co_value_l * mw.SA[1] * adds))) / ((1.22 * 割増係数K1 * Co_value_l * mw.SA[1] * 1.15));
                            }
                            else
                            {
                                message_all3 = message_all3 + "1層X方向\t" + ((mw.SLx[1] + ((1.22 * 割増係数K1 * Co_value_l * mw.SA[1] * adds)))).ToString("F3") + "\t/\t" + ((1.22 * 割増係数K1 * Co_value_l * mw.SA[1])).ToString("F3") + "\t=\t" + (((mw.SLx[1] + ((1.22 * 割増係数K1 * Co_value_l * mw.SA[1] * adds)))) / ((1.22 * 割増係数K1 * Co_value_l * mw.SA[1]))).ToString("F3") + "\r\n";
                                message_all3 = message_all3 + "1層Y方向\t" + ((mw.SLy[1] + ((1.22 * 割増係数K1 * Co_value_l * mw.SA[1] * adds)))).ToString("F3") + "\t/\t" + ((1.22 * 割増係数K1 * Co_value_l * mw.SA[1])).ToString("F3") + "\t=\t" + (((mw.SLy[1] + ((1.22 * 割増係数K1 * Co_value_l * mw.SA[1] * adds)))) / ((1.22 * 割増係数K1 * Co_value_l * mw.SA[1]))).ToString("F3") + "\r\n";
                                壁量割増計算結果 = (mw.SLx[1] + ((1.22 * 割増係数K1 * Co_value_l * mw.SA[1] * adds))) / ((1.22 * 割増係数K1 * Co_value_l * mw.SA[1]));
                                耐力壁割増計算結果 = (mw.SLy[1] + ((1.22 * 割増係数K1 * Co_value_l * mw.SA[1] * adds))) / ((1.22 * 割増係数K1 * Co_value_l * mw.SA[1]));
                            }

                            // Second-storey coefficient 0.64 × K2, with K2 as overwritten for this
                            // class.
                            message_all3 = message_all3 + "2層X方向\t" + ((mw.SLx[2] + ((0.64 * 割増係数K2 * Co_value_l * mw.SA[2] * adds)))).ToString("F3") + "\t/\t" + ((0.64 * 割増係数K2 * Co_value_l * mw.SA[2])).ToString("F3") + "\t=\t" + (((mw.SLx[2] + ((0.64 * 割増係数K2 * Co_value_l * mw.SA[2] * adds)))) / ((0.64 * 割増係数K2 * Co_value_l * mw.SA[2]))).ToString("F3") + "\r\n";
                            message_all3 = message_all3 + "2層Y方向\t" + ((mw.SLy[2] + ((0.64 * 割増係数K2 * Co_value_l * mw.SA[2] * adds)))).ToString("F3") + "\t/\t" + ((0.64 * 割増係数K2 * Co_value_l * mw.SA[2])).ToString("F3") + "\t=\t" + (((mw.SLy[2] + ((0.64 * 割増係数K2 * Co_value_l * mw.SA[2] * adds)))) / ((0.64 * 割増係数K2 * Co_value_l * mw.SA[2]))).ToString("F3") + "\r\n";
                            割増計算結果2 = (mw.SLx[2] + ((0.64 * 割増係数K2 * Co_value_l * mw.SA[2] * adds))) / ((0.64 * 割増係数K2 * Co_value_l * mw.SA[2]));
                            割増計算結果3 = (mw.SLy[2] + ((0.64 * 割増係数K2 * Co_value_l * mw.SA[2] * adds))) / ((0.64 * 割増係数K2 * Co_value_l * mw.SA[2]));
                            if (adds > 0.0)
                            {
                                add4 = 1.22 * 割増係数K1 * Co_value_l * mw.SA[1] * adds;
                                add5 = 0.64 * 割増係数K2 * Co_value_l * mw.SA[2] * adds;
                            }
                        }
                    }

                    // The two-storey breakdown is gated only on the first storey's mw.OpLx or
                    // mw.OpLy being positive, yet it prints both storeys once shown.
                    if (open_add)
                    {
                        if (mw.OpLx[1] > 0.0 || mw.OpLy[1] > 0.0)
                        {
                            message_all3 = message_all3 + "\r\n無開口壁の耐力, その他の耐力要素の耐力\r\n";
                            message_all3 = message_all3 + "1層X方向\t" + (mw.SLx[1] - mw.OpLx[1]).ToString("F3") + " , " + mw.OpLx[1].ToString("F3") + "\r\n";
                            message_all3 = message_all3 + "1層Y方向\t" + (mw.SLy[1] - mw.OpLy[1]).ToString("F3") + " , " + mw.OpLy[1].ToString("F3") + "\r\n";
                            message_all3 = message_all3 + "2層X方向\t" + (mw.SLx[2] - mw.OpLx[2]).ToString("F3") + " , " + mw.OpLx[2].ToString("F3") + "\r\n";
                            message_all3 = message_all3 + "2層Y方向\t" + (mw.SLy[2] - mw.OpLy[2]).ToString("F3") + " , " + mw.OpLy[2].ToString("F3") + "\r\n";
                        }
                    }
                    else
                    {
                        // add4 goes with the first storey and add5 with the second; each is shared
                        // by X and Y.
                        if (adds > 0.0)
                        {
                            message_all3 = message_all3 + "\r\n無開口壁の耐力, その他の耐力要素の耐力\r\n";
                            message_all3 = message_all3 + "1層X方向\t" + mw.SLx[1].ToString("F3") + " , " + add4.ToString("F3") + "\r\n";
                            message_all3 = message_all3 + "1層Y方向\t" + mw.SLy[1].ToString("F3") + " , " + add4.ToString("F3") + "\r\n";
                            message_all3 = message_all3 + "2層X方向\t" + mw.SLx[2].ToString("F3") + " , " + add5.ToString("F3") + "\r\n";
                            message_all3 = message_all3 + "2層Y方向\t" + mw.SLy[2].ToString("F3") + " , " + add5.ToString("F3") + "\r\n";
                        }
                    }

                    // Eccentricities as left by mode 2, for both storeys.
                    message_all3 = message_all3 + "\r\n耐震要素の偏心率\r\n";
                    message_all3 = message_all3 + "1層X方向\t" + mw.Rex[1].ToString("F3") + "\r\n";
                    message_all3 = message_all3 + "1層Y方向\t" + mw.Rey[1].ToString("F3") + "\r\n";
                    message_all3 = message_all3 + "2層X方向\t" + mw.Rex[2].ToString("F3") + "\r\n";
                    message_all3 = message_all3 + "2層Y方向\t" + mw.Rey[2].ToString("F3") + "\r\n";
                    message_all3 = message_all3 + "\r\n耐震要素の配置低減（偏心率による）\r\n";
                    // Both storeys' reduction lines here pass the textBox10 value to calc_Fe.
                    message_all3 = message_all3 + "1層X方向\t" + calc_Fe(mw.Rex[1], double.Parse(textBox10.Text)).ToString("F3") + "\r\n";
                    message_all3 = message_all3 + "1層Y方向\t" + calc_Fe(mw.Rey[1], double.Parse(textBox10.Text)).ToString("F3") + "\r\n";
                    message_all3 = message_all3 + "2層X方向\t" + calc_Fe(mw.Rex[2], double.Parse(textBox10.Text)).ToString("F3") + "\r\n";
                    message_all3 = message_all3 + "2層Y方向\t" + calc_Fe(mw.Rey[2], double.Parse(textBox10.Text)).ToString("F3") + "\r\n";
                    message_all3 = message_all3 + "\r\n評点\r\n";
                    // First-storey scores use the stored ratios with calc_Fe given textBox10. Both
                    // storeys use textBox11 as the leading factor.
                    message_all3 = message_all3 + "1層X方向\t" + ((double.Parse(textBox11.Text) * 壁量割増計算結果 * calc_Fe(mw.Rex[1], double.Parse(textBox10.Text)))).ToString("F3") + "\r\n";
                    message_all3 = message_all3 + "1層Y方向\t" + ((double.Parse(textBox11.Text) * 耐力壁割増計算結果 * calc_Fe(mw.Rey[1], double.Parse(textBox10.Text)))).ToString("F3") + "\r\n";
                    // Second-storey scores use 割増計算結果2 and 割増計算結果3 and pass the textBox12 value to
                    // calc_Fe.
                    message_all3 = message_all3 + "2層X方向\t" + ((double.Parse(textBox11.Text) * 割増計算結果2 * calc_Fe(mw.Rex[2], double.Parse(textBox12.Text)))).ToString("F3") + "\r\n";
                    message_all3 = message_all3 + "2層Y方向\t" + ((double.Parse(textBox11.Text) * 割増計算結果3 * calc_Fe(mw.Rey[2], double.Parse(textBox12.Text)))).ToString("F3") + "\r\n";
                    // The note repeats the same short_L tests on the same branch choice, so it
                    // names the multiplier that was actually applied. When no multiplier applied,
                    // no note is added.
                    if (comboBox4.SelectedItem.ToString() == "耐力表")
                    {
                        if (mw.short_L < 4.0)
                        {
                            message_all3 = message_all3 + "\r\n※短辺割り増し 1.13倍\r\n";
                        }
                    }
                    else
                    {
                        if (mw.short_L < 4.0)
                        {
                            message_all3 = message_all3 + "\r\n※短辺割り増し 1.3倍\r\n";
                        }
                        else if (mw.short_L < 6.0)
                        {
                            message_all3 = message_all3 + "\r\n※短辺割り増し 1.15倍\r\n";
                        }
                    }

                    // Mode 3 runs before the weights are read for the per-storey factor and the
                    // demands.
                    mw.wall_capacity(3);
                    // Ai2 = 1 + (1/√r − r) × 2T / (1 + 3T), with r = W2 / (W1 + W2) and T = 0.03 ×
                    // 高さh. Worked example: W1 = 100, W2 = 60 and 高さh = 6 give r = 0.375, 1/√r − r
                    // ≈ 1.258 and 2T / (1 + 3T) ≈ 0.2338, so Ai2 ≈ 1.294.
                    Ai2 = (1 + (((1.0 / Math.Sqrt(mw.w_weight[2] / (mw.w_weight[1] + mw.w_weight[2]))) - (mw.w_weight[2] / (mw.w_weight[1] + mw.w_weight[2]))) * 2 * 0.03 * 高さh) / (1 + (0.09 * 高さh)));
                    // The first storey's demand uses the total weight with factor 1. Worked
                    // example: Co値 = 0.2 and W1 + W2 = 160 give 32.000.
                    message_all4 = message_all4 + "1層X方向\t" + mw.SLx[1].ToString("F3") + "\t/\t" + ((Co値 * Z3_value_l * Zわたし * (mw.w_weight[1] + mw.w_weight[2]))).ToString("F3") + "\t=\t" + ((mw.SLx[1] / ((Co値 * Z3_value_l * Zわたし * (mw.w_weight[1] + mw.w_weight[2]))))).ToString("F3") + "\r\n";
                    message_all4 = message_all4 + "1層Y方向\t" + mw.SLy[1].ToString("F3") + "\t/\t" + ((Co値 * Z3_value_l * Zわたし * (mw.w_weight[1] + mw.w_weight[2]))).ToString("F3") + "\t=\t" + ((mw.SLy[1] / ((Co値 * Z3_value_l * Zわたし * (mw.w_weight[1] + mw.w_weight[2]))))).ToString("F3") + "\r\n";
                    // The second storey's demand uses Ai2 × W2 only. Worked example: 0.2 × 1.294 ×
                    // 60 ≈ 15.53.
                    message_all4 = message_all4 + "2層X方向\t" + mw.SLx[2].ToString("F3") + "\t/\t" + ((Co値 * Z3_value_l * Zわたし * Ai2 * mw.w_weight[2])).ToString("F3") + "\t=\t" + ((mw.SLx[2] / ((Co値 * Z3_value_l * Zわたし * Ai2 * mw.w_weight[2])))).ToString("F3") + "\r\n";
                    message_all4 = message_all4 + "2層Y方向\t" + mw.SLy[2].ToString("F3") + "\t/\t" + ((Co値 * Z3_value_l * Zわたし * Ai2 * mw.w_weight[2])).ToString("F3") + "\t=\t" + ((mw.SLy[2] / ((Co値 * Z3_value_l * Zわたし * Ai2 * mw.w_weight[2])))).ToString("F3") + "\r\n";
                    message_all4 = message_all4 + "\r\n耐震要素の偏心率\r\n";
                    message_all4 = message_all4 + "1層X方向\t" + mw.Rex[1].ToString("F3") + "\r\n";
                    message_all4 = message_all4 + "1層Y方向\t" + mw.Rey[1].ToString("F3") + "\r\n";
                    message_all4 = message_all4 + "2層X方向\t" + mw.Rex[2].ToString("F3") + "\r\n";
                    message_all4 = message_all4 + "2層Y方向\t" + mw.Rey[2].ToString("F3") + "\r\n";
                    message_all4 = message_all4 + "\r\n重量\r\n";
                    message_all4 = message_all4 + "W1\t" + mw.w_weight[1].ToString("F3") + "\r\n";
                    message_all4 = message_all4 + "W2\t" + mw.w_weight[2].ToString("F3") + "\r\n";
                    message_all4 = message_all4 + "\r\nAi分布\r\n";
                    message_all4 = message_all4 + "1階\t1.000\r\n";
                    message_all4 = message_all4 + "2階\t" + Ai2.ToString("F3") + "\r\n";
                    break;

                case 3:
                    // Three-storey fixed coefficients applied to mw.SA: 0.46, 0.34 and 0.18 for
                    // 軽い建物, and 0.5, 0.39 and 0.24 otherwise.
                    if (comboBox1.SelectedItem.ToString() == "軽い建物")
                    {
                        message_all = message_all + "1層X方向\t" + mw.SLx[1].ToString("F3") + "\t/\t" + (0.46 * mw.SA[1]).ToString("F3") + "\t=\t" + (mw.SLx[1] / (0.46 * mw.SA[1])).ToString("F3") + "\r\n";
                        message_all = message_all + "1層Y方向\t" + mw.SLy[1].ToString("F3") + "\t/\t" + (0.46 * mw.SA[1]).ToString("F3") + "\t=\t" + (mw.SLy[1] / (0.46 * mw.SA[1])).ToString("F3") + "\r\n";
                        message_all = message_all + "2層X方向\t" + mw.SLx[2].ToString("F3") + "\t/\t" + (0.34 * mw.SA[2]).ToString("F3") + "\t=\t" + (mw.SLx[2] / (0.34 * mw.SA[2])).ToString("F3") + "\r\n";
                        message_all = message_all + "2層Y方向\t" + mw.SLy[2].ToString("F3") + "\t/\t" + (0.34 * mw.SA[2]).ToString("F3") + "\t=\t" + (mw.SLy[2] / (0.34 * mw.SA[2])).ToString("F3") + "\r\n";
                        message_all = message_all + "3層X方向\t" + mw.SLx[3].ToString("F3") + "\t/\t" + (0.18 * mw.SA[3]).ToString("F3") + "\t=\t" + (mw.SLx[3] / (0.18 * mw.SA[3])).ToString("F3") + "\r\n";
                        message_all = message_all + "3層Y方向\t" + mw.SLy[3].ToString("F3") + "\t/\t" + (0.18 * mw.SA[3]).ToString("F3") + "\t=\t" + (mw.SLy[3] / (0.18 * mw.SA[3])).ToString("F3") + "\r\n";
                    }
                    else
                    {
                        message_all = message_all + "1層X方向\t" + mw.SLx[1].ToString("F3") + "\t/\t" + (0.5 * mw.SA[1]).ToString("F3") + "\t=\t" + (mw.SLx[1] / (0.5 * mw.SA[1])).ToString("F3") + "\r\n";
                        message_all = message_all + "1層Y方向\t" + mw.SLy[1].ToString("F3") + "\t/\t" + (0.5 * mw.SA[1]).ToString("F3") + "\t=\t" + (mw.SLy[1] / (0.5 * mw.SA[1])).ToString("F3") + "\r\n";
                        message_all = message_all + "2層X方向\t" + mw.SLx[2].ToString("F3") + "\t/\t" + (0.39 * mw.SA[2]).ToString("F3") + "\t=\t" + (mw.SLx[2] / (0.39 * mw.SA[2])).ToString("F3") + "\r\n";
                        message_all = message_all + "2層Y方向\t" + mw.SLy[2].ToString("F3") + "\t/\t" + (0.39 * mw.SA[2]).ToString("F3") + "\t=\t" + (mw.SLy[2] / (0.39 * mw.SA[2])).ToString("F3") + "\r\n";
                        message_all = message_all + "3層X方向\t" + mw.SLx[3].ToString("F3") + "\t/\t" + (0.24 * mw.SA[3]).ToString("F3") + "\t=\t" + (mw.SLx[3] / (0.24 * mw.SA[3])).ToString("F3") + "\r\n";
                        message_all = message_all + "3層Y方向\t" + mw.SLy[3].ToString("F3") + "\t/\t" + (0.24 * mw.SA[3]).ToString("F3") + "\t=\t" + (mw.SLy[3] / (0.24 * mw.SA[3])).ToString("F3") + "\r\n";
                    }

                    message_all = message_all + "\r\n令46条耐力壁の偏心率\r\n";
                    message_all = message_all + "1層X方向\t" + mw.Rex[1].ToString("F3") + "\r\n";
                    message_all = message_all + "1層Y方向\t" + mw.Rey[1].ToString("F3") + "\r\n";
                    message_all = message_all + "2層X方向\t" + mw.Rex[2].ToString("F3") + "\r\n";
                    message_all = message_all + "2層Y方向\t" + mw.Rey[2].ToString("F3") + "\r\n";
                    message_all = message_all + "3層X方向\t" + mw.Rex[3].ToString("F3") + "\r\n";
                    message_all = message_all + "3層Y方向\t" + mw.Rey[3].ToString("F3") + "\r\n";
                    message_all = message_all + "\r\n床面積(m2)\r\n";
                    message_all = message_all + "1F\t" + mw.SA[1].ToString("F3") + "\r\n";
                    message_all = message_all + "2F\t" + mw.SA[2].ToString("F3") + "\r\n";
                    message_all = message_all + "3F\t" + mw.SA[3].ToString("F3") + "\r\n";
                    // The second report's heading is replaced outright, so for three storeys
                    // result2 shows only 評価対象外.
                    message_all2 = "\r\n評価対象外";
                    // Mode 2 is followed by a reload of all three mw.SA values from their boxes.
                    mw.wall_capacity(2);
                    mw.SA[1] = double.Parse(tB_1F.Text);
                    mw.SA[2] = double.Parse(tB_2F.Text);
                    mw.SA[3] = double.Parse(tB_3F.Text);
                    // This path does not compute short_L and applies no short-side multiplier. It
                    // prints ratios but stores none, because no 評点 block follows for three
                    // storeys.
                    if (comboBox4.SelectedItem.ToString() == "耐力表")
                    {
                        if (comboBox3.SelectedItem.ToString() == "軽い建物")
                        {
                            // 耐力表 coefficients for the first, second and third storey: 1.34, 0.98
                            // and 0.43 (light), 1.66, 1.25 and 0.62 (heavy), and 2.07, 1.59 and
                            // 0.91 otherwise. Each is × Co_value_l × that storey's mw.SA.
                            message_all3 = message_all3 + "1層X方向\t" + ((mw.SLx[1] + ((1.34 * Co_value_l * mw.SA[1] * adds)))).ToString("F3") + "\t/\t" + (1.34 * Co_value_l * mw.SA[1]).ToString("F3") + "\t=\t" + (((mw.SLx[1] + ((1.34 * Co_value_l * mw.SA[1] * adds)))) / ((1.34 * Co_value_l * mw.SA[1])))
                                .ToString("F3") + "\r\n";
                            message_all3 = message_all3 + "1層Y方向\t" + ((mw.SLy[1] + ((1.34 * Co_value_l * mw.SA[1] * adds)))).ToString("F3") + "\t/\t" + (1.34 * Co_value_l * mw.SA[1]).ToString("F3") + "\t=\t" + (((mw.SLy[1] + ((1.34 * Co_value_l * mw.SA[1] * adds)))) / ((1.34 * Co_value_l * mw.SA[1])))
                                .ToString("F3") + "\r\n";
                            message_all3 = message_all3 + "2層X方向\t" + ((mw.SLx[2] + ((0.98 * Co_value_l * mw.SA[2] * adds)))).ToString("F3") + "\t/\t" + (0.98 * Co_value_l * mw.SA[2]).ToString("F3") + "\t=\t" + (((mw.SLx[2] + ((0.98 * Co_value_l * mw.SA[2] * adds)))) / ((0.98 * Co_value_l * mw.SA[2])))
                                .ToString("F3") + "\r\n";
                            message_all3 = message_all3 + "2層Y方向\t" + ((mw.SLy[2] + ((0.98 * Co_value_l * mw.SA[2] * adds)))).ToString("F3") + "\t/\t" + (0.98 * Co_value_l * mw.SA[2]).ToString("F3") + "\t=\t" + (((mw.SLy[2] + ((0.98 * Co_value_l * mw.SA[2] * adds)))) / ((0.98 * Co_value_l * mw.SA[2])))
                                .ToString("F3") + "\r\n";
                            message_all3 = message_all3 + "3層X方向\t" + ((mw.SLx[3] + ((0.43 * Co_value_l * mw.SA[3] * adds)))).ToString("F3") + "\t/\t" + (0.43 * Co_value_l * mw.SA[3]).ToString("F3") + "\t=\t" + (((mw.SLx[3] + ((0.43 * Co_value_l * mw.SA[3] * adds)))) / ((0.43 * Co_value_l * mw.SA[3])))
                                .ToString("F3") + "\r\n";
                            message_all3 = message_all3 + "3層Y方向\t" + ((mw.SLy[3] + ((0.43 * Co_value_l * mw.SA[3] * adds)))).ToString("F3") + "\t/\t" + (0.43 * Co_value_l * mw.SA[3]).ToString("F3") + "\t=\t" + (((mw.SLy[3] + ((0.43 * Co_value_l * mw.SA[3] * adds)))) / ((0.43 * Co_value_l * mw.SA[3])))
                                .ToString("F3") + "\r\n";
                            // The three add values match the amounts added on each storey's
                            // provided side.
                            if (adds > 0.0)
                            {
                                add4 = 1.34 * Co_value_l * mw.SA[1] * adds;
                                add5 = 0.98 * Co_value_l * mw.SA[2] * adds;
                                add6 = 0.43 * Co_value_l * mw.SA[3] * adds;
                            }
                        }
                        else if (comboBox3.SelectedItem.ToString() == "重い建物")
                        {
                            message_all3 = message_all3 + "1層X方向\t" + ((mw.SLx[1] + ((1.66 * Co_value_l * mw.SA[1] * adds)))).ToString("F3") + "\t/\t" + (1.66 * Co_value_l * mw.SA[1]).ToString("F3") + "\t=\t" + (((mw.SLx[1] + ((1.66 * Co_value_l * mw.SA[1] * adds)))) / ((1.66 * Co_value_l * mw.SA[1])))
                                .ToString("F3") + "\r\n";
                            message_all3 = message_all3 + "1層Y方向\t" + ((mw.SLy[1] + ((1.66 * Co_value_l * mw.SA[1] * adds)))).ToString("F3") + "\t/\t" + (1.66 * Co_value_l * mw.SA[1]).ToString("F3") + "\t=\t" + (((mw.SLy[1] + ((1.66 * Co_value_l * mw.SA[1] * adds)))) / ((1.66 * Co_value_l * mw.SA[1])))
                                .ToString("F3") + "\r\n";
                            message_all3 = message_all3 + "2層X方向\t" + ((mw.SLx[2] + ((1.25 * Co_value_l * mw.SA[2] * adds)))).ToString("F3") + "\t/\t" + (1.25 * Co_value_l * mw.SA[2]).ToString("F3") + "\t=\t" + (((mw.SLx[2] + ((1.25 * Co_value_l * mw.SA[2] * adds)))) / ((1.25 * Co_value_l * mw.SA[2])))
                                .ToString("F3") + "\r\n";
                            message_all3 = message_all3 + "2層Y方向\t" + ((mw.SLy[2] + ((1.25 * Co_value_l * mw.SA[2] * adds)))).ToString("F3") + "\t/\t" + (1.25 * Co_value_l * mw.SA[2]).ToString("F3") + "\t=\t" + (((mw.SLy[2] + ((1.25 * Co_value_l * mw.SA[2] * adds)))) / ((1.25 * Co_value_l * mw.SA[2])))
                                .ToString("F3") + "\r\n";
                            message_all3 = message_all3 + "3層X方向\t" + ((mw.SLx[3] + ((0.62 * Co_value_l * mw.SA[3] * adds)))).ToString("F3") + "\t/\t" + (0.62 * Co_value_l * mw.SA[3]).ToString("F3") + "\t=\t" + (((mw.SLx[3] + ((0.62 * Co_value_l * mw.SA[3] * adds)))) / ((0.62 * Co_value_l * mw.SA[3])))
                                .ToString("F3") + "\r\n";
                            message_all3 = message_all3 + "3層Y方向\t" + ((mw.SLy[3] + ((0.62 * Co_value_l * mw.SA[3] * adds)))).ToString("F3") + "\t/\t" + (0.62 * Co_value_l * mw.SA[3]).ToString("F3") + "\t=\t" + (((mw.SLy[3] + ((0.62 * Co_value_l * mw.SA[3] * adds)))) / ((0.62 * Co_value_l * mw.SA[3])))
                                .ToString("F3") + "\r\n";
                            if (adds > 0.0)
                            {
                                add4 = 1.66 * Co_value_l * mw.SA[1] * adds;
                                add5 = 1.25 * Co_value_l * mw.SA[2] * adds;
                                add6 = 0.62 * Co_value_l * mw.SA[3] * adds;
                            }
                        }
                        else
                        {
                            message_all3 = message_all3 + "1層X方向\t" + ((mw.SLx[1] + ((2.07 * Co_value_l * mw.SA[1] * adds)))).ToString("F3") + "\t/\t" + (2.07 * Co_value_l * mw.SA[1]).ToString("F3") + "\t=\t" + (((mw.SLx[1] + ((2.07 * Co_value_l * mw.SA[1] * adds)))) / ((2.07 * Co_value_l * mw.SA[1])))
                                .ToString("F3") + "\r\n";
                            message_all3 = message_all3 + "1層Y方向\t" + ((mw.SLy[1] + ((2.07 * Co_value_l * mw.SA[1] * adds)))).ToString("F3") + "\t/\t" + (2.07 * Co_value_l * mw.SA[1]).ToString("F3") + "\t=\t" + (((mw.SLy[1] + ((2.07 * Co_value_l * mw.SA[1] * adds)))) / ((2.07 * Co_value_l * mw.SA[1])))
                                .ToString("F3") + "\r\n";
                            message_all3 = message_all3 + "2層X方向\t" + ((mw.SLx[2] + ((1.59 * Co_value_l * mw.SA[2] * adds)))).ToString("F3") + "\t/\t" + (1.59 * Co_value_l * mw.SA[2]).ToString("F3") + "\t=\t" + (((mw.SLx[2] + ((1.59 * Co_value_l * mw.SA[2] * adds)))) / ((1.59 * Co_value_l * mw.SA[2])))
                                .ToString("F3") + "\r\n";
                            message_all3 = message_all3 + "2層Y方向\t" + ((mw.SLy[2] + ((1.59 * Co_value_l * mw.SA[2] * adds)))).ToString("F3") + "\t/\t" + (1.59 * Co_value_l * mw.SA[2]).ToString("F3") + "\t=\t" + (((mw.SLy[2] + ((1.59 * Co_value_l * mw.SA[2] * adds)))) / ((1.59 * Co_value_l * mw.SA[2])))
                                .ToString("F3") + "\r\n";
                            message_all3 = message_all3 + "3層X方向\t" + ((mw.SLx[3] + ((0.91 * Co_value_l * mw.SA[3] * adds)))).ToString("F3") + "\t/\t" + (0.91 * Co_value_l * mw.SA[3]).ToString("F3") + "\t=\t" + ((mw.SLx[3] + ((0.91 * Co_value_l * mw.SA[3] * adds))) / ((0.91 * Co_value_l * mw.SA[3])))
                                .ToString("F3") + "\r\n";
                            message_all3 = message_all3 + "3層Y方向\t" + ((mw.SLy[3] + ((0.91 * Co_value_l * mw.SA[3] * adds)))).ToString("F3") + "\t/\t" + (0.91 * Co_value_l * mw.SA[3]).ToString("F3") + "\t=\t" + ((mw.SLy[3] + ((0.91 * Co_value_l * mw.SA[3] * adds))) / ((0.91 * Co_value_l * mw.SA[3])))
                                .ToString("F3") + "\r\n";
                            if (adds > 0.0)
                            {
                                add4 = 2.07 * Co_value_l * mw.SA[1] * adds;
                                add5 = 1.59 * Co_value_l * mw.SA[2] * adds;
                                add6 = 0.91 * Co_value_l * mw.SA[3] * adds;
                            }
                        }
                    }
                    else
                    {
                        // The same 0.1 floor as in the two-storey path, applied to both ratios so
                        // that the 0.1 / p1 and 0.08 / p2 terms stay bounded.
                        if (p1 < 0.1)
                        {
                            p1 = 0.1;
                        }

                        // p2 is the third-to-second storey ratio of mw.SA, read after the reload
                        // above.
                        p2 = mw.SA[3] / mw.SA[2];
                        if (p2 < 0.1)
                        {
                            p2 = 0.1;
                        }

                        // Worked example: p1 = 0.6 and p2 = 0.5 give 割増係数1 = 0.7 × 0.825 = 0.5775,
                        // 割増係数2 = 0.7, 割増係数3 = 1.03 + 0.1667 + 0.16 ≈ 1.357, and 割増係数4 = 1.23 +
                        // 0.1667 + 0.46 ≈ 1.857.
                        割増係数1 = ((0.25 + ((0.75 * p1)))) * ((0.65 + ((0.35 * p2))));
                        割増係数2 = 0.4 + ((0.6 * p2));
                        割増係数3 = 1.03 + ((0.1 / p1)) + ((0.08 / p2));
                        割増係数4 = 1.23 + ((0.1 / p1)) + ((0.23 / p2));
                        // The first storey uses 割増係数1, the second uses the product of 割増係数2 and
                        // 割増係数3, and the third uses 割増係数4, each with its class's base coefficient.
                        if (comboBox3.SelectedItem.ToString() == "軽い建物")
                        {
                            message_all3 = message_all3 + "1層X方向\t" + ((mw.SLx[1] + ((1.16 * 割増係数1 * Co_value_l * mw.SA[1] * adds)))).ToString("F3") + "\t/\t" + ((1.16 * 割増係数1 * Co_value_l * mw.SA[1])).ToString("F3") + "\t=\t" + (((mw.SLx[1] + ((1.16 * 割増係数1 * Co_value_l * mw.SA[1] * adds)))) / ((1.16 * 割増係数1 * Co_value_l * mw.SA[1]))).ToString("F3") + "\r\n";
                            message_all3 = message_all3 + "1層Y方向\t" + ((mw.SLy[1] + ((1.16 * 割増係数1 * Co_value_l * mw.SA[1] * adds)))).ToString("F3") + "\t/\t" + ((1.16 * 割増係数1 * Co_value_l * mw.SA[1])).ToString("F3") + "\t=\t" + (((mw.SLy[1] + ((1.16 * 割増係数1 * Co_value_l * mw.SA[1] * adds)))) / ((1.16 * 割増係数1 * Co_value_l * mw.SA[1]))).ToString("F3") + "\r\n";
                            message_all3 = message_all3 + "2層X方向\t" + ((mw.SLx[2] + ((0.72 * 割増係数2 * 割増係数3 * Co_value_l * mw.SA[2] * adds)))).ToString("F3") + "\t/\t" + ((0.72 * 割増係数2 * 割増係数3 * Co_value_l * mw.SA[2])).ToString("F3") + "\t=\t" + (((mw.SLx[2] + ((0.72 * 割増係数2 * 割増係数3 * Co_value_l * mw.SA[2] * adds)))) / ((0.72 * 割増係数2 * 割増係数3 * Co_value_l * mw.SA[2]))).ToString("F3") + "\r\n";
                            message_all3 = message_all3 + "2層Y方向\t" + ((mw.SLy[2] + ((0.72 * 割増係数2 * 割増係数3 * Co_value_l * mw.SA[2] * adds)))).ToString("F3") + "\t/\t" + ((0.72 * 割増係数2 * 割増係数3 * Co_value_l * mw.SA[2])).ToString("F3") + "\t=\t" + (((mw.SLy[2] + ((0.72 * 割増係数2 * 割増係数3 * Co_value_l * mw.SA[2] * adds)))) / ((0.72 * 割増係数2 * 割増係数3 * Co_value_l * mw.SA[2]))).ToString("F3") + "\r\n";
                            message_all3 = message_all3 + "3層X方向\t" + ((mw.SLx[3] + ((0.28 * 割増係数4 * Co_value_l * mw.SA[3] * adds)))).ToString("F3") + "\t/\t" + ((0.28 * 割増係数4 * Co_value_l * mw.SA[3])).ToString("F3") + "\t=\t" + (((mw.SLx[3] + ((0.28 * 割増係数4 * Co_value_l * mw.SA[3] * adds)))) / ((0.28 * 割増係数4 * Co_value_l * mw.SA[3]))).ToString("F3") + "\r\n";
                            message_all3 = message_all3 + "3層Y方向\t" + ((mw.SLy[3] + ((0.28 * 割増係数4 * Co_value_l * mw.SA[3] * adds)))).ToString("F3") + "\t/\t" + (((0.28 * 割増係数4 * Co_value_l * mw.SA[3]))).ToString("F3") + "\t=\t" + ((((mw.SLy[3] + ((0.28 * 割増係数4 * Co_value_l * mw.SA[3] * adds)))) / ((0.28 * 割増係数4 * Co_value_l * mw.SA[3])))).ToString("F3") + "\r\n";
                            if (adds > 0.0)
                            {
                                add4 = 1.16 * 割増係数1 * Co_value_l * mw.SA[1] * adds;
                                add5 = 0.72 * 割増係数2 * 割増係数3 * Co_value_l * mw.SA[2] * adds;
                                add6 = 0.28 * 割増係数4 * Co_value_l * mw.SA[3] * adds;
                            }
                        }
                        else if (comboBox3.SelectedItem.ToString() == "重い建物")
                        {
                            message_all3 = message_all3 + "1層X方向\t" + ((mw.SLx[1] + ((1.44 * 割増係数1 * Co_value_l * mw.SA[1] * adds)))).ToString("F3") + "\t/\t" + ((1.44 * 割増係数1 * Co_value_l * mw.SA[1])).ToString("F3") + "\t=\t" + (((mw.SLx[1] + ((1.44 * 割増係数1 * Co_value_l * mw.SA[1] * adds)))) / ((1.44 * 割増係数1 * Co_value_l * mw.SA[1]))).ToString("F3") + "\r\n";
                            message_all3 = message_all3 + "1層Y方向\t" + ((mw.SLy[1] + ((1.44 * 割増係数1 * Co_value_l * mw.SA[1] * adds)))).ToString("F3") + "\t/\t" + ((1.44 * 割増係数1 * Co_value_l * mw.SA[1])).ToString("F3") + "\t=\t" + (((mw.SLy[1] + ((1.44 * 割増係数1 * Co_value_l * mw.SA[1] * adds)))) / ((1.44 * 割増係数1 * Co_value_l * mw.SA[1]))).ToString("F3") + "\r\n";
                            message_all3 = message_all3 + "2層X方向\t" + ((mw.SLx[2] + ((0.92 * 割増係数2 * 割増係数3 * Co_value_l * mw.SA[2] * adds)))).ToString("F3") + "\t/\t" + ((0.92 * 割増係数2 * 割増係数3 * Co_value_l * mw.SA[2])).ToString("F3") + "\t=\t" + (((mw.SLx[2] + ((0.92 * 割増係数2 * 割増係数3 * Co_value_l * mw.SA[2] * adds)))) / ((0.92 * 割増係数2 * 割増係数3 * Co_value_l * mw.SA[2]))).ToString("F3") + "\r\n";
                            message_all3 = message_all3 + "2層Y方向\t" + ((mw.SLy[2] + ((0.92 * 割増係数2 * 割増係数3 * Co_value_l * mw.SA[2] * adds)))).ToString("F3") + "\t/\t" + ((0.92 * 割増係数2 * 割増係数3 * Co_value_l * mw.SA[2])).ToString("F3") + "\t=\t" + (((mw.SLy[2] + ((0.92 * 割増係数2 * 割増係数3 * Co_value_l * mw.SA[2] * adds)))) / ((0.92 * 割増係数2 * 割増係数3 * Co_value_l * mw.SA[2]))).ToString("F3") + "\r\n";
                            message_all3 = message_all3 + "3層X方向\t" + ((mw.SLx[3] + ((0.4 * 割増係数4 * Co_value_l * mw.SA[3] * adds)))).ToString("F3") + "\t/\t" + ((0.4 * 割増係数4 * Co_value_l * mw.SA[3])).ToString("F3") + "\t=\t" + (((mw.SLx[3] + ((0.4 * 割増係数4 * Co_value_l * mw.SA[3] * adds)))) / ((0.4 * 割増係数4 * Co_value_l * mw.SA[3]))).ToString("F3") + "\r\n";
                            message_all3 = message_all3 + "3層Y方向\t" + ((mw.SLy[3] + ((0.4 * 割増係数4 * Co_value_l * mw.SA[3] * adds)))).ToString("F3") + "\t/\t" + ((0.4 * 割増係数4 * Co_value_l * mw.SA[3])).ToString("F3") + "\t=\t" + (((mw.SLy[3] + ((0.4 * 割増係数4 * Co_value_l * mw.SA[3] * adds)))) / ((0.4 * 割増係数4 * Co_value_l * mw.SA[3]))).ToString("F3") + "\r\n";
                            if (adds > 0.0)
                            {
                                add4 = 1.44 * 割増係数1 * Co_value_l * mw.SA[1] * adds;
                                add5 = 0.92 * 割増係数2 * 割増係数3 * Co_value_l * mw.SA[2] * adds;
                                add6 = 0.4 * 割増係数4 * Co_value_l * mw.SA[3] * adds;
                            }
                        }
                        else
                        {
                            // Only the third weight class replaces the four factors. Worked
                            // example: p1 = 0.6 and p2 = 0.5 give 0.744 × 0.84 ≈ 0.625, 0.765, ≈
                            // 1.247 and ≈ 1.737. The light and heavy branches keep the earlier
                            // set.
                            割増係数1 = ((0.36 + ((0.64 * p1)))) * ((0.68 + ((0.32 * p2))));
                            割増係数2 = 0.53 + ((0.47 * p2));
                            割増係数3 = 0.98 + ((0.1 / p1)) + ((0.05 / p2));
                            割増係数4 = 1.04 + ((0.13 / p1)) + ((0.24 / p2));
                            message_all3 = message_all3 + "1層X方向\t" + ((mw.SLx[1] + ((1.8 * 割増係数1 * Co_value_l * mw.SA[1] * adds)))).ToString("F3") + "\t/\t" + ((1.8 * 割増係数1 * Co_value_l * mw.SA[1])).ToString("F3") + "\t=\t" + (((mw.SLx[1] + ((1.8 * 割増係数1 * Co_value_l * mw.SA[1] * adds)))) / ((1.8 * 割増係数1 * Co_value_l * mw.SA[1]))).ToString("F3") + "\r\n";
                            message_all3 = message_all3 + "1層Y方向\t" + ((mw.SLy[1] + ((1.8 * 割増係数1 * Co_value_l * mw.SA[1] * adds)))).ToString("F3") + "\t/\t" + ((1.8 * 割増係数1 * Co_value_l * mw.SA[1])).ToString("F3") + "\t=\t" + (((mw.SLy[1] + ((1.8 * 割増係数1 * Co_value_l * mw.SA[1] * adds)))) / ((1.8 * 割増係数1 * Co_value_l * mw.SA[1]))).ToString("F3") + "\r\n";
                            message_all3 = message_all3 + "2層X方向\t" + ((mw.SLx[2] + ((1.22 * 割増係数2 * 割増係数3 * Co_value_l * mw.SA[2] * adds)))).ToString("F3") + "\t/\t" + ((1.22 * 割増係数2 * 割増係数3 * Co_value_l * mw.SA[2])).ToString("F3") + "\t=\t" + (((mw.SLx[2] + ((1.22 * 割増係数2 * 割増係数3 * Co_value_l * mw.SA[2] * adds)))) / ((1.22 * 割増係数2 * 割増係数3 * Co_value_l * mw.SA[2]))).ToString("F3") + "\r\n";
                            message_all3 = message_all3 + "2層Y方向\t" + ((mw.SLy[2] + ((1.22 * 割増係数2 * 割増係数3 * Co_value_l * mw.SA[2] * adds)))).ToString("F3") + "\t/\t" + ((1.22 * 割増係数2 * 割増係数3 * Co_value_l * mw.SA[2])).ToString("F3") + "\t=\t" + (((mw.SLy[2] + ((1.22 * 割増係数2 * 割増係数3 * Co_value_l * mw.SA[2] * adds)))) / ((1.22 * 割増係数2 * 割増係数3 * Co_value_l * mw.SA[2]))).ToString("F3") + "\r\n";
                            message_all3 = message_all3 + "3層X方向\t" + ((mw.SLx[3] + ((0.64 * 割増係数4 * Co_value_l * mw.SA[3] * adds)))).ToString("F3") + "\t/\t" + ((0.64 * 割増係数4 * Co_value_l * mw.SA[3])).ToString("F3") + "\t=\t" + (((mw.SLx[3] + ((0.64 * 割増係数4 * Co_value_l * mw.SA[3] * adds)))) / ((0.64 * 割増係数4 * Co_value_l * mw.SA[3]))).ToString("F3") + "\r\n";
                            message_all3 = message_all3 + "3層Y方向\t" + ((mw.SLy[3] + ((0.64 * 割増係数4 * Co_value_l * mw.SA[3] * adds)))).ToString("F3") + "\t/\t" + ((0.64 * 割増係数4 * Co_value_l * mw.SA[3])).ToString("F3") + "\t=\t" + (((mw.SLy[3] + ((0.64 * 割増係数4 * Co_value_l * mw.SA[3] * adds)))) / ((0.64 * 割増係数4 * Co_value_l * mw.SA[3]))).ToString("F3") + "\r\n";
                            if (adds > 0.0)
                            {
                                add4 = 1.8 * 割増係数1 * Co_value_l * mw.SA[1] * adds;
                                add5 = 1.22 * 割増係数2 * 割増係数3 * Co_value_l * mw.SA[2] * adds;
                                add6 = 0.64 * 割増係数4 * Co_value_l * mw.SA[3] * adds;
                            }
                        }
                    }

                    // As in the other storey counts, the open_add breakdown depends only on the
                    // first storey's mw.OpLx or mw.OpLy being positive.
                    if (open_add)
                    {
                        if (mw.OpLx[1] > 0.0 || mw.OpLy[1] > 0.0)
                        {
                            message_all3 = message_all3 + "\r\n無開口壁の耐力, その他の耐力要素の耐力\r\n";
                            message_all3 = message_all3 + "1層X方向\t" + (mw.SLx[1] - mw.OpLx[1]).ToString("F3") + " , " + mw.OpLx[1].ToString("F3") + "\r\n";
                            message_all3 = message_all3 + "1層Y方向\t" + (mw.SLy[1] - mw.OpLy[1]).ToString("F3") + " , " + mw.OpLy[1].ToString("F3") + "\r\n";
                            message_all3 = message_all3 + "2層X方向\t" + (mw.SLx[2] - mw.OpLx[2]).ToString("F3") + " , " + mw.OpLx[2].ToString("F3") + "\r\n";
                            message_all3 = message_all3 + "2層Y方向\t" + (mw.SLy[2] - mw.OpLy[2]).ToString("F3") + " , " + mw.OpLy[2].ToString("F3") + "\r\n";
                            message_all3 = message_all3 + "3層X方向\t" + (mw.SLx[3] - mw.OpLx[3]).ToString("F3") + " , " + mw.OpLx[3].ToString("F3") + "\r\n";
                            message_all3 = message_all3 + "3層Y方向\t" + (mw.SLy[3] - mw.OpLy[3]).ToString("F3") + " , " + mw.OpLy[3].ToString("F3") + "\r\n";
                        }
                    }
                    else
                    {
                        // add4, add5 and add6 go with the first, second and third storey.
                        if (adds > 0.0)
                        {
                            message_all3 = message_all3 + "\r\n無開口壁の耐力, その他の耐力要素の耐力\r\n";
                            message_all3 = message_all3 + "1層X方向\t" + mw.SLx[1].ToString("F3") + " , " + add4.ToString("F3") + "\r\n";
                            message_all3 = message_all3 + "1層Y方向\t" + mw.SLy[1].ToString("F3") + " , " + add4.ToString("F3") + "\r\n";
                            message_all3 = message_all3 + "2層X方向\t" + mw.SLx[2].ToString("F3") + " , " + add5.ToString("F3") + "\r\n";
                            message_all3 = message_all3 + "2層Y方向\t" + mw.SLy[2].ToString("F3") + " , " + add5.ToString("F3") + "\r\n";
                            message_all3 = message_all3 + "3層X方向\t" + mw.SLx[3].ToString("F3") + " , " + add6.ToString("F3") + "\r\n";
                            message_all3 = message_all3 + "3層Y方向\t" + mw.SLy[3].ToString("F3") + " , " + add6.ToString("F3") + "\r\n";
                        }
                    }

                    message_all3 = message_all3 + "\r\n耐震要素の偏心率\r\n";
                    message_all3 = message_all3 + "1層X方向\t" + mw.Rex[1].ToString("F3") + "\r\n";
                    message_all3 = message_all3 + "1層Y方向\t" + mw.Rey[1].ToString("F3") + "\r\n";
                    message_all3 = message_all3 + "2層X方向\t" + mw.Rex[2].ToString("F3") + "\r\n";
                    message_all3 = message_all3 + "2層Y方向\t" + mw.Rey[2].ToString("F3") + "\r\n";
                    message_all3 = message_all3 + "3層X方向\t" + mw.Rex[3].ToString("F3") + "\r\n";
                    message_all3 = message_all3 + "3層Y方向\t" + mw.Rey[3].ToString("F3") + "\r\n";
                    message_all3 = message_all3 + "\r\n耐震要素の配置低減（偏心率による）\r\n";
                    // The first storey passes the textBox10 value to calc_Fe; the second and third
                    // pass the textBox12 value.
                    message_all3 = message_all3 + "1層X方向\t" + calc_Fe(mw.Rex[1], double.Parse(textBox10.Text)).ToString("F3") + "\r\n";
                    message_all3 = message_all3 + "1層Y方向\t" + calc_Fe(mw.Rey[1], double.Parse(textBox10.Text)).ToString("F3") + "\r\n";
                    message_all3 = message_all3 + "2層X方向\t" + calc_Fe(mw.Rex[2], double.Parse(textBox12.Text)).ToString("F3") + "\r\n";
                    message_all3 = message_all3 + "2層Y方向\t" + calc_Fe(mw.Rey[2], double.Parse(textBox12.Text)).ToString("F3") + "\r\n";
                    message_all3 = message_all3 + "3層X方向\t" + calc_Fe(mw.Rex[3], double.Parse(textBox12.Text)).ToString("F3") + "\r\n";
                    message_all3 = message_all3 + "3層Y方向\t" + calc_Fe(mw.Rey[3], double.Parse(textBox12.Text)).ToString("F3") + "\r\n";
                    // Mode 3 runs before the weights are read; this path goes straight to the
                    // fourth report without a 評点 section.
                    mw.wall_capacity(3);
                    // r for the second storey is (W2 + W3) / (W1 + W2 + W3). Worked example:
                    // weights 100, 80 and 50 with 高さh = 6 give r ≈ 0.565 and Ai2 ≈ 1 + 0.765 ×
                    // 0.2338 ≈ 1.179.
                    Ai2 = (1 + (((1.0 / Math.Sqrt((mw.w_weight[2] + mw.w_weight[3]) / (mw.w_weight[1] + mw.w_weight[2] + mw.w_weight[3]))) - ((mw.w_weight[2] + mw.w_weight[3]) / (mw.w_weight[1] + mw.w_weight[2] + mw.w_weight[3]))) * 2 * 0.03 * 高さh) / (1 + (0.09 * 高さh)));
                    // r for the third storey is W3 / total. With the same numbers, r ≈ 0.217 and
                    // Ai3 ≈ 1 + 1.927 × 0.2338 ≈ 1.451.
                    Ai3 = (1 + (((1.0 / Math.Sqrt(mw.w_weight[3] / (mw.w_weight[1] + mw.w_weight[2] + mw.w_weight[3]))) - (mw.w_weight[3] / (mw.w_weight[1] + mw.w_weight[2] + mw.w_weight[3]))) * 2 * 0.03 * 高さh) / (1 + (0.09 * 高さh)));
                    // Each storey's demand uses the weight at and above it: the total here, W2 +
                    // W3 with Ai2 next, and W3 with Ai3 last.
                    message_all4 = message_all4 + "1層X方向\t" + mw.SLx[1].ToString("F3") + "\t/\t" + ((Co値 * Z3_value_l * Zわたし * (mw.w_weight[1] + mw.w_weight[2] + mw.w_weight[3]))).ToString("F3") + "\t=\t" + ((mw.SLx[1] / ((Co値 * Z3_value_l * Zわたし * (mw.w_weight[1] + mw.w_weight[2] + mw.w_weight[3]))))).ToString("F3") + "\r\n";
                    message_all4 = message_all4 + "1層Y方向\t" + mw.SLy[1].ToString("F3") + "\t/\t" + ((Co値 * Z3_value_l * Zわたし * (mw.w_weight[1] + mw.w_weight[2] + mw.w_weight[3]))).ToString("F3") + "\t=\t" + ((mw.SLy[1] / ((Co値 * Z3_value_l * Zわたし * (mw.w_weight[1] + mw.w_weight[2] + mw.w_weight[3]))))).ToString("F3") + "\r\n";
                    message_all4 = message_all4 + "2層X方向\t" + mw.SLx[2].ToString("F3") + "\t/\t" + ((Co値 * Z3_value_l * Zわたし * Ai2 * (mw.w_weight[2] + mw.w_weight[3]))).ToString("F3") + "\t=\t" + ((mw.SLx[2] / ((Co値 * Z3_value_l * Zわたし * Ai2 * (mw.w_weight[2] + mw.w_weight[3]))))).ToString("F3") + "\r\n";
                    message_all4 = message_all4 + "2層Y方向\t" + mw.SLy[2].ToString("F3") + "\t/\t" + ((Co値 * Z3_value_l * Zわたし * Ai2 * (mw.w_weight[2] + mw.w_weight[3]))).ToString("F3") + "\t=\t" + ((mw.SLy[2] / ((Co値 * Z3_value_l * Zわたし * Ai2 * (mw.w_weight[2] + mw.w_weight[3]))))).ToString("F3") + "\r\n";
                    message_all4 = message_all4 + "3層X方向\t" + mw.SLx[3].ToString("F3") + "\t/\t" + ((Co値 * Z3_value_l * Zわたし * Ai3 * mw.w_weight[3])).ToString("F3") + "\t=\t" + ((mw.SLx[3] / ((Co値 * Z3_value_l * Zわたし * Ai3 * mw.w_weight[3])))).ToString("F3") + "\r\n";
                    message_all4 = message_all4 + "3層Y方向\t" + mw.SLy[3].ToString("F3") + "\t/\t" + ((Co値 * Z3_value_l * Zわたし * Ai3 * mw.w_weight[3])).ToString("F3") + "\t=\t" + ((mw.SLy[3] / ((Co値 * Z3_value_l * Zわたし * Ai3 * mw.w_weight[3])))).ToString("F3") + "\r\n";
                    message_all4 = message_all4 + "\r\n耐震要素の偏心率\r\n";
                    message_all4 = message_all4 + "1層X方向\t" + mw.Rex[1].ToString("F3") + "\r\n";
                    message_all4 = message_all4 + "1層Y方向\t" + mw.Rey[1].ToString("F3") + "\r\n";
                    message_all4 = message_all4 + "2層X方向\t" + mw.Rex[2].ToString("F3") + "\r\n";
                    message_all4 = message_all4 + "2層Y方向\t" + mw.Rey[2].ToString("F3") + "\r\n";
                    message_all4 = message_all4 + "3層X方向\t" + mw.Rex[3].ToString("F3") + "\r\n";
                    message_all4 = message_all4 + "3層Y方向\t" + mw.Rey[3].ToString("F3") + "\r\n";
                    message_all4 = message_all4 + "\r\n重量\r\n";
                    message_all4 = message_all4 + "W1\t" + mw.w_weight[1].ToString("F3") + "\r\n";
                    message_all4 = message_all4 + "W2\t" + mw.w_weight[2].ToString("F3") + "\r\n";
                    message_all4 = message_all4 + "W3\t" + mw.w_weight[3].ToString("F3") + "\r\n";
                    message_all4 = message_all4 + "\r\nAi分布\r\n";
                    message_all4 = message_all4 + "1階\t1.000\r\n";
                    message_all4 = message_all4 + "2階\t" + Ai2.ToString("F3") + "\r\n";
                    message_all4 = message_all4 + "3階\t" + Ai3.ToString("F3") + "\r\n";
                    break;

                // Reached for any storey count other than 1 to 3. The first three reports keep
                // only their headings, mw.SA is not reloaded, and only mode 3 is run before the
                // loops.
                default:
                    mw.wall_capacity(3);
                    i = 1;
                    // Builds the weight from each storey up to the top. Worked example: four
                    // storeys weighing 100, 80, 60 and 40 give 280, 180, 100 and 40.
                    while (i <= mw.floor_number)
                    {
                        層せん断力計算用[i] = mw.w_weight[i];
                        j = i + 1;
                        while (j <= mw.floor_number)
                        {
                            層せん断力計算用[i] = 層せん断力計算用[i] + mw.w_weight[j];
                            System.Threading.Interlocked.Increment(ref j);
                        }

                        System.Threading.Interlocked.Increment(ref i);
                    }

                    wt1[i] = 1.0;
                    i = 1;
                    // The per-storey factor and both direction lines are produced in one pass, so
                    // wt1[i] is set before it is printed below.
                    while (i <= mw.floor_number)
                    {
                        // r = cumulative weight at storey i divided by the cumulative weight at
                        // storey 1, so storey 1 always gets 1.0. Worked example: r = 0.25 and 高さh
                        // = 6 give 1 + 1.75 × 0.2338 ≈ 1.409.
                        wt1[i] = 1.0 + (((1.0 / Math.Sqrt(層せん断力計算用[i] / 層せん断力計算用[1])) - (層せん断力計算用[i] / 層せん断力計算用[1])) * 2 * 0.03 * 高さh) / (1 + (0.09 * 高さh));
                        message_all4 = message_all4 + i.ToString() + "層X方向\t" + mw.SLx[i].ToString("F3") + "\t/\t" + ((Co値 * Z3_value_l * Zわたし * wt1[i] * 層せん断力計算用[i])).ToString("F3") + "\t=\t" + ((mw.SLx[i] / ((Co値 * Z3_value_l * Zわたし * wt1[i] * 層せん断力計算用[i])))).ToString("F3") + "\r\n";
                        message_all4 = message_all4 + i.ToString() + "層Y方向\t" + mw.SLy[i].ToString("F3") + "\t/\t" + ((Co値 * Z3_value_l * Zわたし * wt1[i] * 層せん断力計算用[i])).ToString("F3") + "\t=\t" + ((mw.SLy[i] / ((Co値 * Z3_value_l * Zわたし * wt1[i] * 層せん断力計算用[i])))).ToString("F3") + "\r\n";
                        System.Threading.Interlocked.Increment(ref i);
                    }

                    message_all4 = message_all4 + "\r\n耐震要素の偏心率\r\n";
                    i = 1;
                    while (i <= mw.floor_number)
                    {
                        message_all4 = message_all4 + i.ToString() + "層X方向\t" + mw.Rex[i].ToString("F3") + "\r\n";
                        message_all4 = message_all4 + i.ToString() + "層Y方向\t" + mw.Rey[i].ToString("F3") + "\r\n";
                        System.Threading.Interlocked.Increment(ref i);
                    }

                    message_all4 = message_all4 + "\r\n重量\r\n";
                    i = 1;
                    while (i <= mw.floor_number)
                    {
                        // Weights here print with two decimals, unlike the three used in the fixed
                        // storey cases.
                        message_all4 = message_all4 + "W" + i.ToString() + "\t" + mw.w_weight[i].ToString("F2") + "\r\n";
                        System.Threading.Interlocked.Increment(ref i);
                    }

                    message_all4 = message_all4 + "\r\nAi分布\r\n";
                    i = 1;
                    while (i <= mw.floor_number)
                    {
                        message_all4 = message_all4 + i.ToString() + "階\t" + wt1[i].ToString("F3") + "\r\n";
                        System.Threading.Interlocked.Increment(ref i);
                    }

                    break;
            }

            // Only at this point do the first four reports reach the screen; anything thrown
            // earlier leaves the old text in place.
            result1.Text = message_all;
            result2.Text = message_all2;
            result3.Text = message_all3;
            result4.Text = message_all4;
            // Mode 1 runs again, so the second fourth-report pass reads mw.SLx, mw.SLy, mw.Rex and
            // mw.Rey in the same state as the first report, not in the mode 3 state used just
            // before.
            mw.wall_capacity(1);
            // Co値 is replaced after result4 has been filled, so the earlier demands used
            // Co_value.Text and the pass below uses textBox15.
            Co値 = double.Parse(textBox15.Text);
            // Indices 0 to 2 restart message_all4 with a heading. Any other index, including −1
            // for no selection, keeps the text already built in this run, and the new lines are
            // appended after it.
            if (comboBox6.SelectedIndex == 0)
            {
                message_all4 = "2025年壁量計算結果\r\n\r\n存在壁量(m)\t/\t必要壁量(m)\r\n";
            }
            else if (comboBox6.SelectedIndex == 1)
            {
                message_all4 = "2025年品確法耐震等級2 計算結果\r\n\r\n存在壁量(m)\t/\t必要壁量(m)\r\n";
            }
            else if (comboBox6.SelectedIndex == 2)
            {
                message_all4 = "2025年品確法耐震等級3 計算結果\r\n\r\n存在壁量(m)\t/\t必要壁量(m)\r\n";
            }

            // Cumulative weights come from weight.W1 to weight.W3 here instead of mw.w_weight. For
            // storey counts outside 1 to 3, the array keeps the sums from the generic branch.
            switch (mw.floor_number)
            {
                case 1:
                    層せん断力計算用[1] = weight.W1;
                    break;

                case 2:
                    層せん断力計算用[1] = weight.W1 + weight.W2;
                    層せん断力計算用[2] = weight.W2;
                    break;

                case 3:
                    層せん断力計算用[1] = weight.W1 + weight.W2 + weight.W3;
                    層せん断力計算用[2] = weight.W2 + weight.W3;
                    層せん断力計算用[3] = weight.W3;
                    break;
            }

            // The same per-storey factor formula as the generic branch, now on these weights, each
            // computed right before it is printed.
            i = 1;
            while (i <= mw.floor_number)
            {
                // Demand = wt1 × Co値 × Z3_value_l × cumulative weight / 1.96. Worked example: wt1
                // = 1, Co値 = 0.2, Z3_value_l = 1 and a weight of 196 give 20.000. With mw.SLx =
                // 25, the ratio is 1.250.
                wt1[i] = 1.0 + (((1.0 / Math.Sqrt(層せん断力計算用[i] / 層せん断力計算用[1])) - (層せん断力計算用[i] / 層せん断力計算用[1])) * 2 * 0.03 * 高さh) / (1 + (0.09 * 高さh));
                message_all4 = message_all4 + i.ToString() + "層X方向\t" + mw.SLx[i].ToString("F3") + "\t/\t" + ((wt1[i] * Co値 * Z3_value_l * 層せん断力計算用[i] / 1.96)).ToString("F3") + "\t=\t" + ((mw.SLx[i] / ((wt1[i] * Co値 * Z3_value_l * 層せん断力計算用[i] / 1.96)))).ToString("F3") + "\r\n";
                message_all4 = message_all4 + i.ToString() + "層Y方向\t" + mw.SLy[i].ToString("F3") + "\t/\t" + ((wt1[i] * Co値 * Z3_value_l * 層せん断力計算用[i] / 1.96)).ToString("F3") + "\t=\t" + ((mw.SLy[i] / ((wt1[i] * Co値 * Z3_value_l * 層せん断力計算用[i] / 1.96)))).ToString("F3") + "\r\n";
                System.Threading.Interlocked.Increment(ref i);
            }

            message_all4 = message_all4 + "\r\n耐震要素の偏心率\r\n";
            i = 1;
            while (i <= mw.floor_number)
            {
                message_all4 = message_all4 + i.ToString() + "層X方向\t" + mw.Rex[i].ToString("F3") + "\r\n";
                message_all4 = message_all4 + i.ToString() + "層Y方向\t" + mw.Rey[i].ToString("F3") + "\r\n";
                System.Threading.Interlocked.Increment(ref i);
            }

            message_all4 = message_all4 + "\r\n重量\r\n";
            i = 1;
            while (i <= mw.floor_number)
            {
                // Prints the cumulative weights used above, labelled ΣW, to two decimals.
                message_all4 = message_all4 + "ΣW" + i.ToString() + "\t" + 層せん断力計算用[i].ToString("F2") + "\r\n";
                System.Threading.Interlocked.Increment(ref i);
            }

            message_all4 = message_all4 + "\r\nAi分布\r\n";
            i = 1;
            while (i <= mw.floor_number)
            {
                message_all4 = message_all4 + i.ToString() + "階\t" + wt1[i].ToString("F3") + "\r\n";
                System.Threading.Interlocked.Increment(ref i);
            }

            // textBox13 is the last output written; an exception while parsing textBox15 stops the
            // run before it and leaves this box unchanged.
            textBox13.Text = message_all4;
        }
    }
}
