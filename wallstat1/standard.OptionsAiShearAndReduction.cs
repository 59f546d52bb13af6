/*
 * Event handlers and calculations for the standard form's options. Two buttons pick CSV file paths
 * into text boxes, and several combo boxes and a check box show or hide input groups. comboBox6
 * copies every weight input into the weight object, recalculates weights, sets textBox15 and then
 * calls calc_capacity. calc_capacity2 reads textBox14 to textBox16 and mw's per-floor values, then
 * appends a report to textBox13: existing versus required wall amounts, eccentricity, weights and
 * an Ai distribution. button7 applies per-floor, per-direction factors from textBox6 to textBox9
 * to the ratios of four element lists in mw, always starting from base ratios saved in the *_r0
 * arrays on its first click, which the reduction flag records.
 */
using System;
using System.Windows.Forms;

namespace wallstat1
{
    public partial class standard : Form
    {
        /// <summary>
        /// Lets the user pick the CSV that the dialog title calls the reference strength definition
        /// file. Only the chosen path goes into textBox2; nothing is read from the file here.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();

            ofd.Filter =
            "csv file(*.csv)|*.csv" +
            "|All files(*.*)|*.*";
            ofd.Title = "基準耐力定義ﾌｧｲﾙを選んでください";
            // ShowDialog blocks until the dialog closes, and only OK copies the path, so
            // cancelling leaves textBox2 as it was.
            if (ofd.ShowDialog() == DialogResult.OK)
                textBox2.Text = ofd.FileName;
        }

        /// <summary>
        /// Same as button4, but for the allowable strength definition file, and the path goes into
        /// textBox3. Cancelling leaves textBox3 unchanged.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();

            ofd.Filter =
            "csv file(*.csv)|*.csv" +
            "|All files(*.*)|*.*";
            ofd.Title = "許容耐力定義ﾌｧｲﾙを選んでください";
            if (ofd.ShowDialog() == DialogResult.OK)
                textBox3.Text = ofd.FileName;
        }
        /// <summary>
        /// groupBox14 is shown only for the third entry (index 2). Any other index hides it,
        /// including -1 when nothing is selected.
        /// </summary>
        private void comboBox9_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBox9.SelectedIndex == 2)
            {
                groupBox14.Visible = true;
            }
            else
            {
                groupBox14.Visible = false;
            }
        }

        /// <summary>
        /// groupBox12 is visible only while the second entry (index 1) is selected; every other
        /// index, -1 included, hides it.
        /// </summary>
        private void comboBox10_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBox10.SelectedIndex == 1)
            {
                groupBox12.Visible = true;
            }
            else
            {
                groupBox12.Visible = false;
            }
        }
        /// <summary>
        /// groupBox13 follows the same rule as groupBox12: visible only at index 1.
        /// </summary>
        private void comboBox11_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBox11.SelectedIndex == 1)
            {
                groupBox13.Visible = true;
            }
            else
            {
                groupBox13.Visible = false;
            }
        }

        /// <summary>
        /// Shows textBox37, textBox39 and their four labels together while checkBox6 is ticked, and
        /// hides all six otherwise. comboBox6 still copies both text boxes into weight whether or
        /// not they are visible.
        /// </summary>
        private void checkBox6_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox6.Checked == true)
            {
                textBox39.Visible = true;
                textBox37.Visible = true;
                label77.Visible = true;
                label79.Visible = true;
                label80.Visible = true;
                label82.Visible = true;
            }
            else
            {
                textBox39.Visible = false;
                textBox37.Visible = false;
                label77.Visible = false;
                label79.Visible = false;
                label80.Visible = false;
                label82.Visible = false;
            }
        }

        /// <summary>
        /// Recalculates whenever comboBox6 changes. Every weight input is copied into the weight
        /// object first, because calc_weight2 runs right after and can only use these copied
        /// fields. Then textBox15 is set from the selected entry, and calc_capacity runs last so it
        /// follows both the weight recalculation and the new textBox15 value.
        /// </summary>
        private void comboBox6_SelectedIndexChanged(object sender, EventArgs e)
        {

            // Values are copied as the controls' text. tB_3F, tB_2F and tB_1F map to weight's
            // tB34, tB35 and tB36 in that order.
            weight.tB34 = tB_3F.Text;
            weight.tB35 = tB_2F.Text;
            weight.tB36 = tB_1F.Text;

            weight.tB37 = textBox37.Text;
            weight.tB38 = textBox38.Text;
            weight.tB39 = textBox39.Text;

            weight.tB47 = textBox47.Text;
            weight.tB48 = textBox48.Text;
            weight.tB49 = textBox49.Text;
            weight.tB50 = textBox50.Text;
            weight.tB51 = textBox51.Text;
            weight.tB52 = textBox52.Text;
            weight.tB53 = textBox53.Text;
            weight.tB54 = textBox54.Text;

            weight.tB57 = textBox57.Text;
            weight.tB58 = textBox58.Text;
            weight.tB59 = textBox59.Text;
            weight.tB60 = textBox60.Text;
            weight.tB61 = textBox61.Text;

            // Combo boxes go across as indexes, so weight receives -1 for any box with no
            // selection.
            weight.cB7 = comboBox7.SelectedIndex;
            weight.cB8 = comboBox8.SelectedIndex;
            weight.cB9 = comboBox9.SelectedIndex;
            weight.cB10 = comboBox10.SelectedIndex;
            weight.cB11 = comboBox11.SelectedIndex;

            weight.chB6 = checkBox6.Checked;

            // Must come after all the assignments above, so calc_weight2 sees the current state of
            // the form rather than the values from the previous change.
            weight.calc_weight2();

            // Index 0, 1 and 2 write 0.2, 0.25 and 0.3; any other index leaves textBox15
            // unchanged. calc_capacity2 parses textBox15 as Z, so the value written here scales
            // every required amount in its report.
            if (comboBox6.SelectedIndex == 0)
            {
                textBox15.Text = "0.2";
            }
            else if (comboBox6.SelectedIndex == 1)
            {
                textBox15.Text = "0.25";
            }
            else if (comboBox6.SelectedIndex == 2)
            {
                textBox15.Text = "0.3";
            }
            calc_capacity();
        }
        private void button6_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Any entry after the first (index 1 or higher) shows label8 and textBox4 and sets
        /// open_add to false. The first entry, or no selection (-1), hides them and sets open_add
        /// to true.
        /// </summary>
        private void comboBox5_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBox5.SelectedIndex >= 1)
            {
                label8.Visible = true;
                textBox4.Visible = true;
                open_add = false;
            }
            else
            {
                label8.Visible = false;
                textBox4.Visible = false;
                open_add = true;
            }
        }

        /// <summary>
        /// Builds the floor-by-floor report and appends it to textBox13, so calling it twice leaves
        /// two reports. textBox14, textBox15 and textBox16 must hold numbers, or Double.Parse
        /// throws before anything is appended. Floors are indexed from 1 to mw.floor_number and the
        /// local arrays hold 100 entries, so floor_number must stay below 100.
        /// </summary>
        public void calc_capacity2()
        {
            int i, j;
            double[] Ai = new double[100], weight_sum = new double[100];

            // mw.wall_capacity(1) is called before any of mw's SLx, SLy, Rex or Rey values are
            // read below.
            mw.wall_capacity(1);
            // message_all4 is reset here, so it holds only this run's report before being
            // appended.
            message_all4 = "2025年壁量計算結果\r\n\r\n存在壁量(m)\t/\t必要壁量(m)\r\n";
            double ch = Double.Parse(textBox16.Text);
            double Z = Double.Parse(textBox15.Text);
            // puruf2 is half of textBox14, plus the top entry of w_floor, plus 0.5. For example, 1
            // and 5.6 give 0.5 + 5.6 + 0.5 = 6.6. It is used only in the Ai formula.
            double puruf2 = Double.Parse(textBox14.Text) / 2 + mw.w_floor[mw.floor_number] + 0.5;
            // weight_sum[i] is the weight of floor i plus every floor above it, so weight_sum[1]
            // is the total. With two floors weighing 30 and 20, weight_sum[1] = 50 and
            // weight_sum[2] = 20.
            for (i = 1; i <= mw.floor_number; ++i)
            {
                weight_sum[i] = mw.w_weight[i];
                for (j = i + 1; j <= mw.floor_number; ++j)
                {
                    weight_sum[i] = weight_sum[i] + mw.w_weight[j];
                }
            }

            Ai[i] = 1;
            // Ai = 1 + (1/√α − α)·2T/(1+3T), where α = weight_sum[i]/weight_sum[1] and T =
            // 0.03·puruf2. Floor 1 has α = 1 and so Ai = 1. Example: α = 20/50 = 0.4 and puruf2 =
            // 6.6 give 1/√0.4 − 0.4 = 1.1811 and 0.396/1.594 = 0.2484, so Ai ≈ 1.293. A zero total
            // weight makes α NaN.
            for (i = 1; i <= mw.floor_number; ++i)
            {
                Ai[i] = 1 + (1 / Math.Sqrt(weight_sum[i] / weight_sum[1]) - (weight_sum[i] / weight_sum[1])) * 2 * 0.03 * puruf2 / (1 + 0.09 * puruf2);
                // The required amount is Z·ch·weight_sum[i]. Existing and required are both
                // printed divided by 1.96, which cancels in the ratio column. Example: Z 0.2, ch
                // 1.0, weight_sum 50 and SLx 14.7 print 7.500 / 5.102 = 1.470. Ai appears only in
                // the last section of the report, not in these amounts.
                message_all4 += i.ToString() + "層X方向" + "\t" + (mw.SLx[i] / 1.96).ToString("F3") + "\t/\t" + (Z * ch * weight_sum[i] / 1.96).ToString("F3") + "\t=\t" + ((mw.SLx[i]) / (Z * ch * weight_sum[i])).ToString("F3") + "\r\n";
                message_all4 += i.ToString() + "層Y方向" + "\t" + (mw.SLy[i] / 1.96).ToString("F3") + "\t/\t" + (Z * ch * weight_sum[i] / 1.96).ToString("F3") + "\t=\t" + ((mw.SLy[i]) / (Z * ch * weight_sum[i])).ToString("F3") + "\r\n";
            }
            // The remaining sections print mw's stored eccentricities and weights and the Ai
            // values computed above. ToString("F3") and ("F2") use the current culture's decimal
            // separator.
            message_all4 += "\r\n耐震要素の偏心率\r\n";
            for (i = 1; i <= mw.floor_number; ++i)
            {
                message_all4 += i.ToString() + "層X方向" + "\t" + mw.Rex[i].ToString("F3") + "\r\n";
                message_all4 += i.ToString() + "層Y方向" + "\t" + mw.Rey[i].ToString("F3") + "\r\n";
            }
            message_all4 += "\r\n" + "重量" + "\r\n";
            for (i = 1; i <= mw.floor_number; ++i)
            {
                message_all4 += "W" + i.ToString() + "\t" + mw.w_weight[i].ToString("F2") + "\r\n";
            }
            message_all4 += "\r\n" + "Ai分布" + "\r\n";
            for (i = 1; i <= mw.floor_number; ++i)
            {
                message_all4 += i.ToString() + "階" + "\t" + Ai[i].ToString("F3") + "\r\n";
            }

            // Appends rather than replaces, so earlier text in textBox13 is kept.
            textBox13.Text += message_all4;
        }
        //低減率の設定
        private void button7_Click(object sender, EventArgs e)
        {
            // Applies the reduction factors entered for floors 1 and 2 to each element's ratio in
            // mw. Ratios are always rebuilt from the saved base values, so clicking again with the
            // same inputs gives the same result instead of compounding: a base of 0.8 and textBox6
            // = 0.5 give 0.4 on every click.
            int i;
            // Only the first click saves the base ratios. reduction stays true afterwards, so this
            // method never takes a later change to mw's ratios as a new base.
            if (reduction == false)
            {
                reduction = true;
                // A stored ratio below 0.00001 is treated as unset and saved as 1, so the factor
                // alone becomes its ratio: 0 becomes 1, and textBox6 = 0.6 then gives 0.6. The
                // same rule repeats for w2, w3 and b elements, each indexed from 1 to its own
                // count.
                for (i = 1; i <= mw.w_Inc; ++i)
                {
                    if (mw.w_r[i] < 0.00001)
                    {
                        w_r0[i] = 1;
                    }
                    else
                    {
                        w_r0[i] = mw.w_r[i];
                    }
                }
                for (i = 1; i <= mw.w2_Inc; ++i)
                {
                    if (mw.w2_r[i] < 0.00001)
                    {
                        w2_r0[i] = 1;
                    }
                    else
                    {
                        w2_r0[i] = mw.w2_r[i];
                    }
                }
                for (i = 1; i <= mw.w3_Inc; ++i)
                {
                    if (mw.w3_r[i] < 0.00001)
                    {
                        w3_r0[i] = 1;
                    }
                    else
                    {
                        w3_r0[i] = mw.w3_r[i];
                    }
                }
                for (i = 1; i <= mw.b_Inc; ++i)
                {
                    if (mw.b_r[i] < 0.00001)
                    {
                        b_r0[i] = 1;
                    }
                    else
                    {
                        b_r0[i] = mw.b_r[i];
                    }
                }
            }


            // Floors are walked from 1 to floor_number, but only j equal to 1 or 2 has factors, so
            // elements on higher floors keep their ratios.
            for (int j = 1; j <= mw.floor_number; ++j)
            {
                // An element belongs to floor j when one end lies within 1 of w_floor[j-1] and the
                // other within 1 of w_floor[j], in either order, and it is taller than 2.1.
                // Example: with floor levels 0 and 2.8, an element from 0.05 to 2.85 matches
                // (height 2.8), while one from 0 to 1.8 does not.
                for (i = 1; i <= mw.w_Inc; ++i)
                {
                    if ((Math.Abs(mw.w_z1[i] - mw.w_floor[j - 1]) < 1 && Math.Abs(mw.w_z2[i] - mw.w_floor[j]) < 1) ||
                        (Math.Abs(mw.w_z2[i] - mw.w_floor[j - 1]) < 1 && Math.Abs(mw.w_z1[i] - mw.w_floor[j]) < 1))
                    {

                        if (Math.Abs(mw.w_z2[i] - mw.w_z1[i]) > 2.1)
                        {
                            if (j == 1)
                            {
                                // Direction comes from which plan coordinate changes by more than
                                // 0.1. x is tested first, so an element that changes in both
                                // counts as X, and one that changes in neither is left untouched.
                                // Floor 1 takes textBox6 for X and textBox7 for Y.
                                if (Math.Abs(mw.w_x2[i] - mw.w_x1[i]) > 0.1) //X方向
                                {
                                    // Only a factor strictly between 0 and 100 is applied. Outside
                                    // that range the ratio keeps whatever value it already had,
                                    // which may be an earlier reduced one. Non-numeric text makes
                                    // double.Parse throw, which stops the loops partway with some
                                    // ratios already changed.
                                    if (double.Parse(textBox6.Text) < 100 && double.Parse(textBox6.Text) > 0)
                                    {
                                        mw.w_r[i] = w_r0[i] * double.Parse(textBox6.Text);
                                    }
                                    else if (double.Parse(textBox6.Text) == 1)
                                    {
                                        mw.w_r[i] = w_r0[i] * 1;
                                    }
                                }
                                else if (Math.Abs(mw.w_y2[i] - mw.w_y1[i]) > 0.1) //Y方向
                                {
                                    if (double.Parse(textBox7.Text) < 100 && double.Parse(textBox7.Text) > 0)
                                    {
                                        mw.w_r[i] = w_r0[i] * double.Parse(textBox7.Text);
                                    }
                                    else if (double.Parse(textBox7.Text) == 1)
                                    {
                                        mw.w_r[i] = w_r0[i] * 1;
                                    }
                                }
                            }
                            // Floor 2 uses textBox8 for X and textBox9 for Y, with the same
                            // direction test and range rule as floor 1.
                            if (j == 2)
                            {
                                if (Math.Abs(mw.w_x2[i] - mw.w_x1[i]) > 0.1) //X方向
                                {
                                    if (double.Parse(textBox8.Text) < 100 && double.Parse(textBox8.Text) > 0)
                                    {
                                        mw.w_r[i] = w_r0[i] * double.Parse(textBox8.Text);
                                    }
                                    else if (double.Parse(textBox8.Text) == 1)
                                    {
                                        mw.w_r[i] = w_r0[i] * 1;
                                    }
                                }
                                else if (Math.Abs(mw.w_y2[i] - mw.w_y1[i]) > 0.1) //Y方向
                                {
                                    if (double.Parse(textBox9.Text) < 100 && double.Parse(textBox9.Text) > 0)
                                    {
                                        mw.w_r[i] = w_r0[i] * double.Parse(textBox9.Text);
                                    }
                                    else if (double.Parse(textBox9.Text) == 1)
                                    {
                                        mw.w_r[i] = w_r0[i] * 1;
                                    }
                                }
                            }
                        }
                    }
                }
                // w2 elements get exactly the same floor, height, direction and factor tests,
                // writing w2_r from w2_r0.
                for (i = 1; i <= mw.w2_Inc; ++i)
                {
                    if ((Math.Abs(mw.w2_z1[i] - mw.w_floor[j - 1]) < 1 && Math.Abs(mw.w2_z2[i] - mw.w_floor[j]) < 1) ||
                        (Math.Abs(mw.w2_z2[i] - mw.w_floor[j - 1]) < 1 && Math.Abs(mw.w2_z1[i] - mw.w_floor[j]) < 1))
                    {

                        if (Math.Abs(mw.w2_z2[i] - mw.w2_z1[i]) > 2.1)
                        {
                            if (j == 1)
                            {
                                if (Math.Abs(mw.w2_x2[i] - mw.w2_x1[i]) > 0.1) //X方向
                                {
                                    if (double.Parse(textBox6.Text) < 100 && double.Parse(textBox6.Text) > 0)
                                    {
                                        mw.w2_r[i] = w2_r0[i] * double.Parse(textBox6.Text);
                                    }
                                    else if (double.Parse(textBox6.Text) == 1)
                                    {
                                        mw.w2_r[i] = w2_r0[i] * 1;
                                    }
                                }
                                else if (Math.Abs(mw.w2_y2[i] - mw.w2_y1[i]) > 0.1) //Y方向
                                {
                                    if (double.Parse(textBox7.Text) < 100 && double.Parse(textBox7.Text) > 0)
                                    {
                                        mw.w2_r[i] = w2_r0[i] * double.Parse(textBox7.Text);
                                    }
                                    else if (double.Parse(textBox7.Text) == 1)
                                    {
                                        mw.w2_r[i] = w2_r0[i] * 1;
                                    }
                                }
                            }
                            if (j == 2)
                            {
                                if (Math.Abs(mw.w2_x2[i] - mw.w2_x1[i]) > 0.1) //X方向
                                {
                                    if (double.Parse(textBox8.Text) < 100 && double.Parse(textBox8.Text) > 0)
                                    {
                                        mw.w2_r[i] = w2_r0[i] * double.Parse(textBox8.Text);
                                    }
                                    else if (double.Parse(textBox8.Text) == 1)
                                    {
                                        mw.w2_r[i] = w2_r0[i] * 1;
                                    }
                                }
                                else if (Math.Abs(mw.w2_y2[i] - mw.w2_y1[i]) > 0.1) //Y方向
                                {
                                    if (double.Parse(textBox9.Text) < 100 && double.Parse(textBox9.Text) > 0)
                                    {
                                        mw.w2_r[i] = w2_r0[i] * double.Parse(textBox9.Text);
                                    }
                                    else if (double.Parse(textBox9.Text) == 1)
                                    {
                                        mw.w2_r[i] = w2_r0[i] * 1;
                                    }
                                }
                            }
                        }
                    }
                }
                // w3 elements repeat the same tests, writing w3_r from w3_r0.
                for (i = 1; i <= mw.w3_Inc; ++i)
                {
                    if ((Math.Abs(mw.w3_z1[i] - mw.w_floor[j - 1]) < 1 && Math.Abs(mw.w3_z2[i] - mw.w_floor[j]) < 1) ||
                        (Math.Abs(mw.w3_z2[i] - mw.w_floor[j - 1]) < 1 && Math.Abs(mw.w3_z1[i] - mw.w_floor[j]) < 1))
                    {

                        if (Math.Abs(mw.w3_z2[i] - mw.w3_z1[i]) > 2.1)
                        {
                            if (j == 1)
                            {
                                if (Math.Abs(mw.w3_x2[i] - mw.w3_x1[i]) > 0.1) //X方向
                                {
                                    if (double.Parse(textBox6.Text) < 100 && double.Parse(textBox6.Text) > 0)
                                    {
                                        mw.w3_r[i] = w3_r0[i] * double.Parse(textBox6.Text);
                                    }
                                    else if (double.Parse(textBox6.Text) == 1)
                                    {
                                        mw.w3_r[i] = w3_r0[i] * 1;
                                    }
                                }
                                else if (Math.Abs(mw.w3_y2[i] - mw.w3_y1[i]) > 0.1) //Y方向
                                {
                                    if (double.Parse(textBox7.Text) < 100 && double.Parse(textBox7.Text) > 0)
                                    {
                                        mw.w3_r[i] = w3_r0[i] * double.Parse(textBox7.Text);
                                    }
                                    else if (double.Parse(textBox7.Text) == 1)
                                    {
                                        mw.w3_r[i] = w3_r0[i] * 1;
                                    }
                                }
                            }
                            if (j == 2)
                            {
                                if (Math.Abs(mw.w3_x2[i] - mw.w3_x1[i]) > 0.1) //X方向
                                {
                                    if (double.Parse(textBox8.Text) < 100 && double.Parse(textBox8.Text) > 0)
                                    {
                                        mw.w3_r[i] = w3_r0[i] * double.Parse(textBox8.Text);
                                    }
                                    else if (double.Parse(textBox8.Text) == 1)
                                    {
                                        mw.w3_r[i] = w3_r0[i] * 1;
                                    }
                                }
                                else if (Math.Abs(mw.w3_y2[i] - mw.w3_y1[i]) > 0.1) //Y方向
                                {
                                    if (double.Parse(textBox9.Text) < 100 && double.Parse(textBox9.Text) > 0)
                                    {
                                        mw.w3_r[i] = w3_r0[i] * double.Parse(textBox9.Text);
                                    }
                                    else if (double.Parse(textBox9.Text) == 1)
                                    {
                                        mw.w3_r[i] = w3_r0[i] * 1;
                                    }
                                }
                            }
                        }
                    }
                }
                // b elements repeat the same tests, writing b_r from b_r0. This is the last list
                // handled for each floor.
                for (i = 1; i <= mw.b_Inc; ++i)
                {
                    if ((Math.Abs(mw.b_z1[i] - mw.w_floor[j - 1]) < 1 && Math.Abs(mw.b_z2[i] - mw.w_floor[j]) < 1) ||
                        (Math.Abs(mw.b_z2[i] - mw.w_floor[j - 1]) < 1 && Math.Abs(mw.b_z1[i] - mw.w_floor[j]) < 1))
                    {

                        if (Math.Abs(mw.b_z2[i] - mw.b_z1[i]) > 2.1)
                        {
                            if (j == 1)
                            {
                                if (Math.Abs(mw.b_x2[i] - mw.b_x1[i]) > 0.1) //X方向
                                {
                                    if (double.Parse(textBox6.Text) < 100 && double.Parse(textBox6.Text) > 0)
                                    {
                                        mw.b_r[i] = b_r0[i] * double.Parse(textBox6.Text);
                                    }
                                    else if (double.Parse(textBox6.Text) == 1)
                                    {
                                        mw.b_r[i] = b_r0[i] * 1;
                                    }
                                }
                                else if (Math.Abs(mw.b_y2[i] - mw.b_y1[i]) > 0.1) //Y方向
                                {
                                    if (double.Parse(textBox7.Text) < 100 && double.Parse(textBox7.Text) > 0)
                                    {
                                        mw.b_r[i] = b_r0[i] * double.Parse(textBox7.Text);
                                    }
                                    else if (double.Parse(textBox7.Text) == 1)
                                    {
                                        mw.b_r[i] = b_r0[i] * 1;
                                    }
                                }
                            }
                            if (j == 2)
                            {
                                if (Math.Abs(mw.b_x2[i] - mw.b_x1[i]) > 0.1) //X方向
                                {
                                    if (double.Parse(textBox8.Text) < 100 && double.Parse(textBox8.Text) > 0)
                                    {
                                        mw.b_r[i] = b_r0[i] * double.Parse(textBox8.Text);
                                    }
                                    else if (double.Parse(textBox8.Text) == 1)
                                    {
                                        mw.b_r[i] = b_r0[i] * 1;
                                    }
                                }
                                else if (Math.Abs(mw.b_y2[i] - mw.b_y1[i]) > 0.1) //Y方向
                                {
                                    if (double.Parse(textBox9.Text) < 100 && double.Parse(textBox9.Text) > 0)
                                    {
                                        mw.b_r[i] = b_r0[i] * double.Parse(textBox9.Text);
                                    }
                                    else if (double.Parse(textBox9.Text) == 1)
                                    {
                                        mw.b_r[i] = b_r0[i] * 1;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The designer's components container is disposed only when disposing is true and the
        /// container exists; the base Form then releases its own resources in either case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
