/*
 * Rebuilds a result chart from a finished analysis kept in shared static state. It first derives
 * the floor weights w and sigma_w, the factors Ai, and, for each story, the first analysis step at
 * which its drift or shear passes each limit. Modes 1 and 3 then plot story shear against story
 * displacement; any other mode collapses the floors into one equivalent system and plots its curve
 * against a spectrum built from soil1, p, q and Z, with a damping-reduced copy, marking where the
 * curve crosses them. Results such as the *_step markers, single_dx/single_Ax, T, Sa and Sd stay
 * in class fields after the call, and Movie.x0A and Movie.y0A are shifted in place. The loading
 * direction comes from whichever of x0_max[1] and y0_max[1] has the larger magnitude, and push,
 * result.abs and mw.culture decide which series and labels appear, with the chart_* limits in
 * result applied last.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace wallstat1
{
    public partial class calc : Form
    {
        /// <summary>
        /// Recomputes everything from the current Movie and mw data on each call and rebuilds
        /// chart1 from nothing. mode 1 (the default) and mode 3 draw per-story curves. Any other
        /// value draws the equivalent-system view, which only receives series when result.abs and
        /// push are both true. Ai, Ci, Qun, the *_step arrays, ult_step, ult_Qu_min, large_step,
        /// medium_step and the *_min fields are written as side effects.
        /// </summary>
        public static void Graph_update(Chart chart1,int mode = 1)
        {
            // u_a, taw and qu become the three displacement limits of the current story, and
            // alpha_u and alpha_d its two shear limits; all are recomputed for each floor in the
            // marker loop.
            double u_a;
            int i, j, k;
            double taw;
            double alpha_u, alpha_d;
            double qu;

            // Truncated π used for every 2π term below: the secant period T, the Sa corner periods
            // and decay branch, and the Sa-to-Sd conversion.
            double PI = 3.141592653589;
            // Baseline offsets for the equivalent-system view. They start at 0 and are replaced
            // only when x0_max[1] or y0_max[1] is nonzero, so a zero maximum leaves x0A or y0A
            // unshifted.
            double PH_dx_max, PH_dy_max;
            PH_dx_max = 0;
            PH_dy_max = 0;

            // Both collections are emptied before any series is added, because every view below
            // re-adds series under fixed names and the chart does not accept two series with the
            // same name.
            chart1.Series.Clear();
            chart1.ChartAreas.Clear();
            // One small font shared by the axis titles and tick labels of both views.
            Font font_minute = new Font("Arial", 8);

            // A story count of 0 is replaced by mw.floor_number, so the floor loops below, which
            // all run from 1 to floor_number_r, get a real upper bound.
            if (Movie.floor_number_r == 0)
            {
                Movie.floor_number_r = mw.floor_number;
            }

            // Pinning the ground level at 0 makes floor 1's story height equal w_floor_r[1] and
            // starts the lowest mass band at height 0.
            Movie.w_floor_r[0] = 0;
            // Every weight sum below accumulates with +=, so w and sigma_w are zeroed on each
            // call; indices 0 through 99 are cleared.
            for (i = 0; i < 100; i++) { w[i] = 0; sigma_w[i] = 0; }
            // The bottom story's factor is fixed at 1, and both Ai loops start at i = 2. For i = 1
            // the formula would also give 1, because the weight ratio is then 1 and 1/√1 − 1 = 0.
            Ai[1] = 1;

            // In this branch the weights come straight from wi. w[0] stays 0, and only floors 1..n
            // carry weight.
            if (wi[1] > 0) //wi[1]が正、つまり、地震外力入力時は以下Aiを作る。荷重時なら、wをつくる。
            {
                // After this loop sigma_w[1] is the total of wi over all floors, and w matches wi
                // floor by floor.
                for (i = 1; i <= Movie.floor_number_r; i++)
                {
                    sigma_w[1] += wi[i];
                    w[i] = wi[i];
                }

                // For each upper floor, the ratio α = wf2/wf1 is the share of weight at and above
                // floor i, and Ai[i] = 1 + (1/√α − α) times a multiplier based on the top height
                // wf4. Example: wi = 60, 40 on two floors and wf4 = 6 give α = 0.4, so 1/√0.4 −
                // 0.4 ≈ 1.181. The multiplier is 0.36/1.54 ≈ 0.234, so Ai[2] ≈ 1.276.
                for (i = 2; i <= Movie.floor_number_r; i++)
                {
                    double wf1, wf2, wf4;
                    wf1 = 0;
                    wf2 = 0;
                    wf4 = 0;
                    // wf4 is the top-floor height measured from the pinned ground level of 0; it
                    // is the same for every i.
                    wf4 = Movie.w_floor_r[Movie.floor_number_r];
                    // wf1 is the total weight of floors 1..n, the denominator of α.
                    for (j = 1; j < Movie.floor_number_r + 1; j++)
                    {
                        wf1 += wi[j];
                    }
                    // wf2 gathers the floors above i here, and the next line adds floor i itself,
                    // giving the weight at and above floor i.
                    for (j = i + 1; j < Movie.floor_number_r + 1; j++)
                    {
                        wf2 += wi[j];
                    }
                    wf2 += wi[i];
                    // 0.3 * 0.3 equals 0.09, three times 0.03, so the multiplier reads 2T/(1 + 3T)
                    // with T = 0.03 * wf4. With positive wf4, α = 1 gives Ai = 1, and a smaller α
                    // gives a larger Ai, because 1/√α − α falls as α rises.
                    Ai[i] = 1 + (1 / Math.Sqrt(wf2 / wf1) - wf2 / wf1) * 2 * 0.03 * wf4 / (1 + 0.3 * 0.3 * wf4);

                    // sigma_w[i] is the weight carried by story i, meaning floor i plus all floors
                    // above. In the two-floor example sigma_w[1] = 100 and sigma_w[2] = 40.
                    for (j = i; j < Movie.floor_number_r + 1; j++)
                    {
                        sigma_w[i] += wi[j];
                    }
                }
            }
            else //wi[1]が0以下、つまり、荷重時入力時は以下、woをつくる。
            {
                // Each element's mg is added to the floor whose height band contains its z0, and
                // bands are split at the midpoints between consecutive floor heights. With floors
                // at 0, 3 and 6, heights in [−0.0001, 1.5) go to w[0], heights in (1.5, 4.5) go to
                // w[1], and heights above 4.5 go to w[2].
                for (i = 1; i <= Movie.EleInc_r; i++)
                {
                    // The −0.0001 tolerance lets an element sitting exactly at ground height 0
                    // count toward w[0].
                    if (mw.z0[i] > Movie.w_floor_r[0] - 0.0001 && mw.z0[i] < (Movie.w_floor_r[0] + Movie.w_floor_r[1]) / 2.0)
                    {
                        w[0] += mw.mg[i];
                    }
                    // Middle floors 1..n−1 take masses lying strictly between the midpoints on
                    // either side of them.
                    for (j = 1; j < Movie.floor_number_r; j++)
                    {
                        if (mw.z0[i] > (Movie.w_floor_r[j] + Movie.w_floor_r[j - 1]) / 2.0 && mw.z0[i] < (Movie.w_floor_r[j + 1] + Movie.w_floor_r[j]) / 2.0)
                        {
                            w[j] += mw.mg[i];
                        }
                    }
                    // The top floor takes every mass above the midpoint below it, with no upper
                    // bound, so elements above the roof height still count there.
                    if (mw.z0[i] > (Movie.w_floor_r[Movie.floor_number_r] + Movie.w_floor_r[Movie.floor_number_r - 1]) / 2.0)
                    {
                        w[Movie.floor_number_r] += mw.mg[i];
                    }
                }
                // sigma_w[i] sums w from floor i to the top. The ground band w[0] is left out of
                // every sigma_w.
                for (i = 1; i <= Movie.floor_number_r; i++)
                {
                    for (j = i; j <= Movie.floor_number_r; j++)
                    {
                        sigma_w[i] += w[j];
                    }
                }

                // Same formula and same worked example as the other branch, but α uses the lumped
                // w, and w[0] is excluded from both wf1 and wf2.
                for (i = 2; i <= Movie.floor_number_r; i++)
                {
                    double wf1, wf2, wf4;
                    wf1 = 0;
                    wf2 = 0;
                    wf4 = 0;
                    wf4 = Movie.w_floor_r[Movie.floor_number_r];
                    for (j = 1; j < Movie.floor_number_r + 1; j++)
                    {
                        wf1 += w[j];
                    }
                    for (j = i + 1; j < Movie.floor_number_r + 1; j++)
                    {
                        wf2 += w[j];
                    }
                    wf2 += w[i];
                    Ai[i] = 1 + (1 / Math.Sqrt(wf2 / wf1) - wf2 / wf1) * 2 * 0.03 * wf4 / (1 + 0.3 * 0.3 * wf4);
                }
            }

            // For each story, find the first analysis step at which drift passes each displacement
            // limit and shear passes each force limit. A marker left at 0 means that limit is
            // never passed within steps 1..imax.
            for (j = 1; j <= Movie.floor_number_r; j++)
            {
                // Each marker starts at 0, which the scan below reads as not yet reached; a value
                // k ≥ 1 is the first step that passed that limit.
                damage_step[j] = 0;
                safe_step[j] = 0;
                Qu_step[j] = 0;    //保有水平耐力の取得変数
                C0_step[j] = 0;
                Ds_step[j] = 0;

                // Each displacement limit is the story height divided by damage_angle, safe_angle
                // or Qu_angle. For a story 3.0 high and an angle value of 100, the limit is 0.03
                // in the units of x0 and y0.
                u_a = (Movie.w_floor_r[j] - Movie.w_floor_r[j - 1]) / damage_angle;
                taw = (Movie.w_floor_r[j] - Movie.w_floor_r[j - 1]) / safe_angle;
                qu = (Movie.w_floor_r[j] - Movie.w_floor_r[j - 1]) / Qu_angle;

                // alpha_u = sigma_w·C0·Z·Rt·Ai is the shear limit kept in Ci[j]. alpha_d uses
                // Fs·Fe·Ds in place of C0 and is kept in Qun[j]. Both scale with the weight
                // carried by the story.
                alpha_u = sigma_w[j] * C0 * Z * Rt * Ai[j];
                Ci[j] = alpha_u;

                alpha_d = sigma_w[j] * Fs * Fe * Ds * Rt * Z * Ai[j];
                Qun[j] = alpha_d;

                // Steps are scanned in order, and each marker keeps the first k that passes,
                // because the == 0 test stops later steps from overwriting it. Absolute values
                // make every test independent of loading sign.
                for (k = 1; k <= Movie.imax; k++)
                {
                    // Only the dominant direction is tested for all floors. When both maxima have
                    // equal magnitude the strict > sends the run to the Y branch.
                    if (Math.Abs(Movie.x0_max[1]) > Math.Abs(Movie.y0_max[1])) //X方向、数値終了時の変形角が大きい
                    {
                        // Drift markers compare the absolute story displacement x0 with the
                        // damage, safety and Qu limits.
                        if (Math.Abs(Movie.x0[k, j]) > u_a && damage_step[j] == 0)
                        {
                            damage_step[j] = k;
                        }

                        if (Math.Abs(Movie.x0[k, j]) > taw && safe_step[j] == 0)
                        {
                            safe_step[j] = k;
                        }
                        //保有水平耐力の取得
                        if (Math.Abs(Movie.x0[k, j]) > qu && Qu_step[j] == 0)
                        {
                            Qu_step[j] = k;
                        }

                        // Shear markers compare the absolute story shear Qx with the Ci and Qun
                        // limits.
                        if (Math.Abs(Movie.Qx[k, j]) > alpha_u && C0_step[j] == 0)
                        {
                            C0_step[j] = k;
                        }

                        if (Math.Abs(Movie.Qx[k, j]) > alpha_d && Ds_step[j] == 0)
                        {
                            Ds_step[j] = k;
                        }

                    }
                    else　 //Y方向、応答変形角が大きい
                    {
                        // Mirror of the X tests, reading y0 and Qy.
                        if (Math.Abs(Movie.y0[k, j]) > u_a && damage_step[j] == 0)
                        {
                            damage_step[j] = k;
                        }

                        if (Math.Abs(Movie.y0[k, j]) > taw && safe_step[j] == 0)
                        {
                            safe_step[j] = k;
                        }

                        if (Math.Abs(Movie.Qy[k, j]) > alpha_u && C0_step[j] == 0)
                        {
                            C0_step[j] = k;
                        }

                        if (Math.Abs(Movie.Qy[k, j]) > alpha_d && Ds_step[j] == 0)
                        {
                            Ds_step[j] = k;
                        }


                    }
                }

            }

            // Modes 1 and 3 draw story shear against story displacement; every other mode goes to
            // the equivalent-system branch.
            if (mode == 1 || mode == 3)
            {
                string Plot_Area = "Area1";


                // The second clear leaves exactly one area, so ChartAreas[0] below is always
                // Area1.
                chart1.ChartAreas.Clear();
                chart1.ChartAreas.Add(new ChartArea(Plot_Area));
                // Axes[0] is the horizontal axis and Axes[1] the vertical one. The d[mm] title
                // goes with the ×1000 applied to x0 and y0 when points are added.
                chart1.ChartAreas[0].Axes[0].Title = "d[mm]";
                chart1.ChartAreas[0].Axes[1].Title = "Q[kN]";

                chart1.ChartAreas[0].Axes[0].TitleFont = font_minute;
                chart1.ChartAreas[0].Axes[1].TitleFont = font_minute;

                // StringAlignment.Far places each title at the high end of its axis.
                chart1.ChartAreas[0].Axes[0].TitleAlignment = StringAlignment.Far;
                chart1.ChartAreas[0].Axes[1].TitleAlignment = StringAlignment.Far;

                chart1.ChartAreas[0].AxisX.MajorGrid.Enabled = false;
                chart1.ChartAreas[0].AxisY.MajorGrid.Enabled = false;

                //X軸、Y軸がChart領域の0で交差するように設定
                chart1.ChartAreas[0].Axes[0].Crossing = 0;
                chart1.ChartAreas[0].Axes[1].Crossing = 0;

                chart1.ChartAreas[0].AxisX.LabelStyle.Font = font_minute;
                chart1.ChartAreas[0].AxisY.LabelStyle.Font = font_minute;
                // F0 formats tick labels with no decimals.
                chart1.ChartAreas[0].AxisX.LabelStyle.Format = "F0";
                chart1.ChartAreas[0].AxisY.LabelStyle.Format = "F0";

                // Pushover mode 1 draws only the dominant direction for each floor, plus the
                // yield, ultimate and limit markers. Otherwise both directions are drawn for every
                // floor with no markers.
                if (push && mode == 1)
                {
                    // ult_step is imax unless a positive ultimate_step comes earlier. Example:
                    // imax 300 with ultimate_step 180 gives 180, while ultimate_step 0 or 400
                    // leaves 300.
                    ult_step = Movie.imax;

                    if (Movie.imax > Movie.ultimate_step && Movie.ultimate_step > 0)
                    {
                        ult_step = Movie.ultimate_step;
                    }

                    // One line series per floor, named by floor number and direction. The names
                    // are kept in plot_x and plot_y so the point loop below can find each series
                    // again.
                    for (i = 1; i <= Movie.floor_number_r; i++)
                    {
                        if (Math.Abs(Movie.x0_max[1]) > Math.Abs(Movie.y0_max[1]))
                        {
                            // Any culture string containing ja in any letter case selects the
                            // Japanese labels; all others get English.
                            if (mw.culture.ToLower().Contains("ja")) { plot_x[i] = i.ToString() + "層X"; }
                            else { plot_x[i] = i.ToString() + "Story X"; }

                            chart1.Series.Add(plot_x[i]);
                            chart1.Series[plot_x[i]].ChartType = SeriesChartType.Line;
                            chart1.Series[plot_x[i]].MarkerStyle = MarkerStyle.Circle;
                            chart1.Series[plot_x[i]].MarkerSize = 3;
                        }
                        else
                        {
                            if (mw.culture.ToLower().Contains("ja")) { plot_y[i] = i.ToString() + "層Y"; }
                            else { plot_y[i] = i.ToString() + "Story Y"; }

                            chart1.Series.Add(plot_y[i]);
                            chart1.Series[plot_y[i]].ChartType = SeriesChartType.Line;
                            chart1.Series[plot_y[i]].MarkerStyle = MarkerStyle.Circle;
                            chart1.Series[plot_y[i]].MarkerSize = 3;
                        }
                        x_max[i] = 0;
                        y_max[i] = 0;
                    }

                    // Yield and ultimate are dashed Line series, so their per-floor points are
                    // joined floor to floor in loop order. The damage, safety, Qu, Ci and Ds
                    // markers are Point series with no connecting line. The Japanese and English
                    // blocks set identical styles and differ only in names.
                    if (mw.culture.ToLower().Contains("ja"))
                    {
                        chart1.Series.Add("降伏");
                        chart1.Series["降伏"].ChartType = SeriesChartType.Line;
                        chart1.Series["降伏"].Color = Color.Orange;
                        chart1.Series["降伏"].MarkerStyle = MarkerStyle.Circle;
                        chart1.Series["降伏"].MarkerSize = 8;
                        chart1.Series["降伏"].MarkerBorderColor = Color.Black;
                        chart1.Series["降伏"].MarkerBorderWidth = 1;
                        chart1.Series["降伏"].BorderDashStyle = ChartDashStyle.Dash;

                        chart1.Series.Add("終局");
                        chart1.Series["終局"].ChartType = SeriesChartType.Line;
                        chart1.Series["終局"].Color = Color.Red;
                        chart1.Series["終局"].MarkerStyle = MarkerStyle.Square;
                        chart1.Series["終局"].MarkerSize = 8;
                        chart1.Series["終局"].MarkerBorderColor = Color.Black;
                        chart1.Series["終局"].MarkerBorderWidth = 1;
                        chart1.Series["終局"].BorderDashStyle = ChartDashStyle.Dash;

                        chart1.Series.Add("損傷限界");
                        chart1.Series["損傷限界"].ChartType = SeriesChartType.Point;
                        chart1.Series["損傷限界"].Color = Color.Orange;
                        chart1.Series["損傷限界"].MarkerStyle = MarkerStyle.Triangle;
                        chart1.Series["損傷限界"].MarkerSize = 10;
                        chart1.Series["損傷限界"].MarkerBorderColor = Color.Black;
                        chart1.Series["損傷限界"].MarkerBorderWidth = 1;

                        chart1.Series.Add("安全限界");
                        chart1.Series["安全限界"].ChartType = SeriesChartType.Point;
                        chart1.Series["安全限界"].Color = Color.Red;
                        chart1.Series["安全限界"].MarkerStyle = MarkerStyle.Diamond;
                        chart1.Series["安全限界"].MarkerSize = 10;
                        chart1.Series["安全限界"].MarkerBorderColor = Color.Black;
                        chart1.Series["安全限界"].MarkerBorderWidth = 1;

                        chart1.Series.Add("Qu変形角");
                        chart1.Series["Qu変形角"].ChartType = SeriesChartType.Point;
                        chart1.Series["Qu変形角"].Color = Color.Red;
                        chart1.Series["Qu変形角"].MarkerStyle = MarkerStyle.Diamond;
                        chart1.Series["Qu変形角"].MarkerSize = 10;
                        chart1.Series["Qu変形角"].MarkerBorderColor = Color.Black;
                        chart1.Series["Qu変形角"].MarkerBorderWidth = 1;

                        // The Ci and Ds marker names contain a space; the code that adds points
                        // must use exactly the same strings.
                        chart1.Series.Add("Ci 時");
                        chart1.Series["Ci 時"].ChartType = SeriesChartType.Point;
                        chart1.Series["Ci 時"].Color = Color.Orange;
                        chart1.Series["Ci 時"].MarkerStyle = MarkerStyle.Cross;
                        chart1.Series["Ci 時"].MarkerSize = 8;
                        chart1.Series["Ci 時"].MarkerBorderColor = Color.Black;
                        chart1.Series["Ci 時"].MarkerBorderWidth = 1;

                        chart1.Series.Add("Ds 時");
                        chart1.Series["Ds 時"].ChartType = SeriesChartType.Point;
                        chart1.Series["Ds 時"].Color = Color.DarkGreen;
                        chart1.Series["Ds 時"].MarkerStyle = MarkerStyle.Star6;
                        chart1.Series["Ds 時"].MarkerSize = 8;
                        chart1.Series["Ds 時"].MarkerBorderColor = Color.Black;
                        chart1.Series["Ds 時"].MarkerBorderWidth = 1;
                    }
                    else
                    {
                        // These English names must match the strings used when points are added
                        // further down, since the chart's Series indexer fails on a name it does
                        // not hold.
                        chart1.Series.Add("Yield");
                        chart1.Series["Yield"].ChartType = SeriesChartType.Line;
                        chart1.Series["Yield"].Color = Color.Orange;
                        chart1.Series["Yield"].MarkerStyle = MarkerStyle.Circle;
                        chart1.Series["Yield"].MarkerSize = 8;
                        chart1.Series["Yield"].MarkerBorderColor = Color.Black;
                        chart1.Series["Yield"].MarkerBorderWidth = 1;
                        chart1.Series["Yield"].BorderDashStyle = ChartDashStyle.Dash;

                        chart1.Series.Add("Ultimate");
                        chart1.Series["Ultimate"].ChartType = SeriesChartType.Line;
                        chart1.Series["Ultimate"].Color = Color.Red;
                        chart1.Series["Ultimate"].MarkerStyle = MarkerStyle.Square;
                        chart1.Series["Ultimate"].MarkerSize = 8;
                        chart1.Series["Ultimate"].MarkerBorderColor = Color.Black;
                        chart1.Series["Ultimate"].MarkerBorderWidth = 1;
                        chart1.Series["Ultimate"].BorderDashStyle = ChartDashStyle.Dash;

                        chart1.Series.Add("Damage limit");
                        chart1.Series["Damage limit"].ChartType = SeriesChartType.Point;
                        chart1.Series["Damage limit"].Color = Color.Orange;
                        chart1.Series["Damage limit"].MarkerStyle = MarkerStyle.Triangle;
                        chart1.Series["Damage limit"].MarkerSize = 10;
                        chart1.Series["Damage limit"].MarkerBorderColor = Color.Black;
                        chart1.Series["Damage limit"].MarkerBorderWidth = 1;

                        chart1.Series.Add("Safety limit");
                        chart1.Series["Safety limit"].ChartType = SeriesChartType.Point;
                        chart1.Series["Safety limit"].Color = Color.Red;
                        chart1.Series["Safety limit"].MarkerStyle = MarkerStyle.Diamond;
                        chart1.Series["Safety limit"].MarkerSize = 10;
                        chart1.Series["Safety limit"].MarkerBorderColor = Color.Black;
                        chart1.Series["Safety limit"].MarkerBorderWidth = 1;

                        chart1.Series.Add("Qu limit");
                        chart1.Series["Qu limit"].ChartType = SeriesChartType.Point;
                        chart1.Series["Qu limit"].Color = Color.Red;
                        chart1.Series["Qu limit"].MarkerStyle = MarkerStyle.Diamond;
                        chart1.Series["Qu limit"].MarkerSize = 10;
                        chart1.Series["Qu limit"].MarkerBorderColor = Color.Black;
                        chart1.Series["Qu limit"].MarkerBorderWidth = 1;

                        chart1.Series.Add("at Ci");
                        chart1.Series["at Ci"].ChartType = SeriesChartType.Point;
                        chart1.Series["at Ci"].Color = Color.Orange;
                        chart1.Series["at Ci"].MarkerStyle = MarkerStyle.Cross;
                        chart1.Series["at Ci"].MarkerSize = 8;
                        chart1.Series["at Ci"].MarkerBorderColor = Color.Black;
                        chart1.Series["at Ci"].MarkerBorderWidth = 1;

                        chart1.Series.Add("at Ds");
                        chart1.Series["at Ds"].ChartType = SeriesChartType.Point;
                        chart1.Series["at Ds"].Color = Color.DarkGreen;
                        chart1.Series["at Ds"].MarkerStyle = MarkerStyle.Star6;
                        chart1.Series["at Ds"].MarkerSize = 8;
                        chart1.Series["at Ds"].MarkerBorderColor = Color.Black;
                        chart1.Series["at Ds"].MarkerBorderWidth = 1;
                    }


                    // Each floor's full history is added as points, with displacement multiplied
                    // by 1000 for the d[mm] axis and shear plotted unscaled.
                    for (j = 1; j <= Movie.floor_number_r; j++)
                    {
                        for (k = 1; k <= Movie.imax; k++)
                        {
                            // The direction test gives the same answer at every step, since
                            // x0_max[1] and y0_max[1] do not change here. Points go to the one
                            // series created for that floor.
                            if (Math.Abs(Movie.x0_max[1]) > Math.Abs(Movie.y0_max[1]))
                            {
                                DataPoint dp = new DataPoint(Movie.x0[k, j] * 1000, Movie.Qx[k, j]);
                                chart1.Series[plot_x[j]].Points.Add(dp);
                            }
                            else
                            {
                                DataPoint dp = new DataPoint(Movie.y0[k, j] * 1000, Movie.Qy[k, j]);
                                chart1.Series[plot_y[j]].Points.Add(dp);
                            }
                        }
                        // Markers are added once per floor. Each dashed yield or ultimate line
                        // therefore gets one point per floor, all taken at the same global step.
                        if (mw.culture.ToLower().Contains("ja"))
                        {
                            if (push && mode == 1)
                            {
                                // X-dominant markers are yield, ultimate, Qu, Ci and Ds. Each is
                                // read from x0 and Qx of floor j at its step.
                                if (Math.Abs(Movie.x0_max[1]) > Math.Abs(Movie.y0_max[1]))
                                {
                                    // yield_step and ultimate_step are single step indices shared
                                    // by all floors; a value of 0 skips the marker.
                                    if (Movie.yield_step > 0)
                                    {
                                        DataPoint dp = new DataPoint(Movie.x0[Movie.yield_step, j] * 1000, Movie.Qx[Movie.yield_step, j]);
                                        chart1.Series["降伏"].Points.Add(dp);
                                    }
                                    if (Movie.ultimate_step > 0)
                                    {
                                        DataPoint dp = new DataPoint(Movie.x0[Movie.ultimate_step, j] * 1000, Movie.Qx[Movie.ultimate_step, j]);
                                        chart1.Series["終局"].Points.Add(dp);
                                    }

                                    // Per-floor markers use the first-crossing steps found in the
                                    // scan near the top of the method.
                                    if (Qu_step[j] > 0)
                                    {
                                        DataPoint dp = new DataPoint(Movie.x0[Qu_step[j], j] * 1000, Movie.Qx[Qu_step[j], j]);
                                        chart1.Series["Qu変形角"].Points.Add(dp);
                                    }

                                    if (C0_step[j] > 0)
                                    {
                                        DataPoint dp = new DataPoint(Movie.x0[C0_step[j], j] * 1000, Movie.Qx[C0_step[j], j]);
                                        chart1.Series["Ci 時"].Points.Add(dp);
                                    }

                                    if (Ds_step[j] > 0)
                                    {
                                        DataPoint dp = new DataPoint(Movie.x0[Ds_step[j], j] * 1000, Movie.Qx[Ds_step[j], j]);
                                        chart1.Series["Ds 時"].Points.Add(dp);
                                    }
                                }
                                else
                                {
                                    // Y-dominant markers are yield, ultimate, damage limit, safety
                                    // limit, Ci and Ds, each read from y0 and Qy at its step.
                                    if (Movie.yield_step > 0)
                                    {
                                        DataPoint dp = new DataPoint(Movie.y0[Movie.yield_step, j] * 1000, Movie.Qy[Movie.yield_step, j]);
                                        chart1.Series["降伏"].Points.Add(dp);
                                    }
                                    if (Movie.ultimate_step > 0)
                                    {
                                        DataPoint dp = new DataPoint(Movie.y0[Movie.ultimate_step, j] * 1000, Movie.Qy[Movie.ultimate_step, j]);
                                        chart1.Series["終局"].Points.Add(dp);
                                    }
                                    if (damage_step[j] > 0)
                                    {
                                        DataPoint dp = new DataPoint(Movie.y0[damage_step[j], j] * 1000, Movie.Qy[damage_step[j], j]);
                                        chart1.Series["損傷限界"].Points.Add(dp);
                                    }
                                    if (safe_step[j] > 0)
                                    {
                                        DataPoint dp = new DataPoint(Movie.y0[safe_step[j], j] * 1000, Movie.Qy[safe_step[j], j]);
                                        chart1.Series["安全限界"].Points.Add(dp);
                                    }
                                    if (C0_step[j] > 0)
                                    {
                                        DataPoint dp = new DataPoint(Movie.y0[C0_step[j], j] * 1000, Movie.Qy[C0_step[j], j]);
                                        chart1.Series["Ci 時"].Points.Add(dp);
                                    }
                                    if (Ds_step[j] > 0)
                                    {
                                        DataPoint dp = new DataPoint(Movie.y0[Ds_step[j], j] * 1000, Movie.Qy[Ds_step[j], j]);
                                        chart1.Series["Ds 時"].Points.Add(dp);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // English counterpart of the block above; the series names match those
                            // created earlier in this branch.
                            if (push && mode == 1)
                            {
                                if (Math.Abs(Movie.x0_max[1]) > Math.Abs(Movie.y0_max[1]))
                                {
                                    if (Movie.yield_step > 0)
                                    {
                                        DataPoint dp = new DataPoint(Movie.x0[Movie.yield_step, j] * 1000, Movie.Qx[Movie.yield_step, j]);
                                        chart1.Series["Yield"].Points.Add(dp);
                                    }
                                    if (Movie.ultimate_step > 0)
                                    {
                                        DataPoint dp = new DataPoint(Movie.x0[Movie.ultimate_step, j] * 1000, Movie.Qx[Movie.ultimate_step, j]);
                                        chart1.Series["Ultimate"].Points.Add(dp);
                                    }
                                    if (Qu_step[j] > 0)
                                    {
                                        DataPoint dp = new DataPoint(Movie.x0[Qu_step[j], j] * 1000, Movie.Qx[Qu_step[j], j]);
                                        chart1.Series["Qu limit"].Points.Add(dp);
                                    }
                                    if (C0_step[j] > 0)
                                    {
                                        DataPoint dp = new DataPoint(Movie.x0[C0_step[j], j] * 1000, Movie.Qx[C0_step[j], j]);
                                        chart1.Series["at Ci"].Points.Add(dp);
                                    }
                                    if (Ds_step[j] > 0)
                                    {
                                        DataPoint dp = new DataPoint(Movie.x0[Ds_step[j], j] * 1000, Movie.Qx[Ds_step[j], j]);
                                        chart1.Series["at Ds"].Points.Add(dp);
                                    }
                                }
                                else
                                {
                                    if (Movie.yield_step > 0)
                                    {
                                        DataPoint dp = new DataPoint(Movie.y0[Movie.yield_step, j] * 1000, Movie.Qy[Movie.yield_step, j]);
                                        chart1.Series["Yield"].Points.Add(dp);
                                    }
                                    if (Movie.ultimate_step > 0)
                                    {
                                        DataPoint dp = new DataPoint(Movie.y0[Movie.ultimate_step, j] * 1000, Movie.Qy[Movie.ultimate_step, j]);
                                        chart1.Series["Ultimate"].Points.Add(dp);
                                    }
                                    if (damage_step[j] > 0)
                                    {
                                        DataPoint dp = new DataPoint(Movie.y0[damage_step[j], j] * 1000, Movie.Qy[damage_step[j], j]);
                                        chart1.Series["Damage limit"].Points.Add(dp);
                                    }
                                    if (safe_step[j] > 0)
                                    {
                                        DataPoint dp = new DataPoint(Movie.y0[safe_step[j], j] * 1000, Movie.Qy[safe_step[j], j]);
                                        chart1.Series["Safety limit"].Points.Add(dp);
                                    }
                                    if (C0_step[j] > 0)
                                    {
                                        DataPoint dp = new DataPoint(Movie.y0[C0_step[j], j] * 1000, Movie.Qy[C0_step[j], j]);
                                        chart1.Series["at Ci"].Points.Add(dp);
                                    }
                                    if (Ds_step[j] > 0)
                                    {
                                        DataPoint dp = new DataPoint(Movie.y0[Ds_step[j], j] * 1000, Movie.Qy[Ds_step[j], j]);
                                        chart1.Series["at Ds"].Points.Add(dp);
                                    }
                                }
                            }
                        }
                    }
                }
                else    //結果(水色表示）
                {
                    // Non-pushover runs and mode 3 create both an X and a Y series for every floor
                    // and fill them with every step, with no markers.
                    for (i = 1; i <= Movie.floor_number_r; i++)
                    {
                        if (mw.culture.ToLower().Contains("ja"))
                        {
                            plot_x[i] = i.ToString() + "層X";
                            chart1.Series.Add(plot_x[i]);
                            chart1.Series[plot_x[i]].ChartType = SeriesChartType.Line;
                            chart1.Series[plot_x[i]].MarkerStyle = MarkerStyle.Circle;
                            chart1.Series[plot_x[i]].MarkerSize = 3;
                            x_max[i] = 0;

                            plot_y[i] = i.ToString() + "層Y";
                            chart1.Series.Add(plot_y[i]);
                            chart1.Series[plot_y[i]].ChartType = SeriesChartType.Line;
                            chart1.Series[plot_y[i]].MarkerStyle = MarkerStyle.Circle;
                            chart1.Series[plot_y[i]].MarkerSize = 3;
                            y_max[i] = 0;
                        }
                        else
                        {
                            plot_x[i] = i.ToString() + "story X";
                            chart1.Series.Add(plot_x[i]);
                            chart1.Series[plot_x[i]].ChartType = SeriesChartType.Line;
                            chart1.Series[plot_x[i]].MarkerStyle = MarkerStyle.Circle;
                            chart1.Series[plot_x[i]].MarkerSize = 3;
                            x_max[i] = 0;

                            plot_y[i] = i.ToString() + "story Y";
                            chart1.Series.Add(plot_y[i]);
                            chart1.Series[plot_y[i]].ChartType = SeriesChartType.Line;
                            chart1.Series[plot_y[i]].MarkerStyle = MarkerStyle.Circle;
                            chart1.Series[plot_y[i]].MarkerSize = 3;
                            y_max[i] = 0;
                        }
                    }

                    // Points use the same ×1000 displacement scaling as the pushover view.
                    for (j = 1; j <= Movie.floor_number_r; j++)
                    {
                        for (k = 1; k <= Movie.imax; k++)
                        {
                            DataPoint dp = new DataPoint(Movie.x0[k, j] * 1000, Movie.Qx[k, j]);
                            chart1.Series[plot_x[j]].Points.Add(dp);
                            dp = new DataPoint(Movie.y0[k, j] * 1000, Movie.Qy[k, j]);
                            chart1.Series[plot_y[j]].Points.Add(dp);
                        }
                    }
                }
            }
            else
            {
                // PH_x_vel_max and PH_y_vel_max accumulate the area under the equivalent curves.
                // dx_y/dy_y and dx_Fe/dy_Fe hold the displacements at 10% and 40% of peak
                // acceleration, and AX_A is the peak X acceleration.
                double PH_x_vel_max = 0;    //以下計算結果用変数
                double PH_y_vel_max = 0;
                double PH_y_acc_max = 0;

                double dx_y = 0;
                double dy_y = 0;
                double dx_Fe = 0;
                double dy_Fe = 0;
                double AX_A = 0;

                string Plot_Area = "Area1";

                // Cleared again so this view starts from an empty chart with a single Area1. When
                // result.abs and push are not both true, nothing else is added and only that empty
                // area remains.
                chart1.Series.Clear();
                chart1.ChartAreas.Clear();
                chart1.ChartAreas.Add(new ChartArea(Plot_Area));

                // The equivalent curve and the spectrum points share these axes. The plotted
                // coordinates are also what the crossing test for large_step and medium_step
                // compares.
                if (result.abs && push) //NOのとき
                {
                    chart1.ChartAreas[0].Axes[0].Title = "d[mm]";
                    chart1.ChartAreas[0].Axes[1].Title = "A[gal]";

                    chart1.ChartAreas[0].Axes[0].TitleFont = font_minute;
                    chart1.ChartAreas[0].Axes[1].TitleFont = font_minute;

                    chart1.ChartAreas[0].Axes[0].TitleAlignment = StringAlignment.Far;
                    chart1.ChartAreas[0].Axes[1].TitleAlignment = StringAlignment.Far;

                    chart1.ChartAreas[0].AxisX.MajorGrid.Enabled = false;
                    chart1.ChartAreas[0].AxisY.MajorGrid.Enabled = false;

                    chart1.ChartAreas[0].Axes[0].Crossing = 0;
                    chart1.ChartAreas[0].Axes[1].Crossing = 0;

                    chart1.ChartAreas[0].AxisX.LabelStyle.Font = font_minute;
                    chart1.ChartAreas[0].AxisY.LabelStyle.Font = font_minute;
                    chart1.ChartAreas[0].AxisX.LabelStyle.Format = "F0";
                    chart1.ChartAreas[0].AxisY.LabelStyle.Format = "F0";

                    // Names of the two spectrum series depend on soil1. They are kept in variables
                    // because later points are added through them.
                    string PH_EQ_soil3, PH_EQ_soil2;

                    if (mw.culture.ToLower().Contains("ja"))
                    {
                        plot_x[1] = "X等価一自由度";
                        plot_y[1] = "Y等価一自由度";

                        chart1.Series.Add(plot_x[1]);
                        chart1.Series[plot_x[1]].ChartType = SeriesChartType.Line;
                        chart1.Series[plot_x[1]].MarkerStyle = MarkerStyle.Circle;
                        chart1.Series[plot_x[1]].MarkerSize = 3;
                        chart1.Series.Add(plot_y[1]);
                        chart1.Series[plot_y[1]].ChartType = SeriesChartType.Line;
                        chart1.Series[plot_y[1]].MarkerStyle = MarkerStyle.Circle;
                        chart1.Series[plot_y[1]].MarkerSize = 3;

                        // The defaults are the soil-2 names, so a soil1 outside 1..3 keeps them.
                        PH_EQ_soil2 = "稀第二種";
                        PH_EQ_soil3 = "極稀第二種";

                        if (soil1 == 1)
                        {
                            PH_EQ_soil3 = "極稀第一種";
                        }
                        if (soil1 == 2)
                        {
                            PH_EQ_soil3 = "極稀第二種";
                        }

                        if (soil1 == 3)
                        {
                            PH_EQ_soil3 = "極稀第三種";
                        }

                        if (soil1 == 1)
                        {
                            PH_EQ_soil2 = "稀第一種";
                        }

                        if (soil1 == 2)
                        {
                            PH_EQ_soil2 = "稀第二種";
                        }

                        if (soil1 == 3)
                        {
                            PH_EQ_soil2 = "稀第三種";
                        }

                        // Gray points show the full spectrum, and light-gray points show the same
                        // spectrum scaled by 0.2.
                        chart1.Series.Add(PH_EQ_soil3);
                        chart1.Series[PH_EQ_soil3].ChartType = SeriesChartType.Point;
                        chart1.Series[PH_EQ_soil3].Color = Color.Gray;
                        chart1.Series[PH_EQ_soil3].MarkerSize = 4;

                        chart1.Series.Add(PH_EQ_soil2);
                        chart1.Series[PH_EQ_soil2].ChartType = SeriesChartType.Point;
                        chart1.Series[PH_EQ_soil2].Color = Color.LightGray;
                        chart1.Series[PH_EQ_soil2].MarkerSize = 4;

                        // Light-blue points show the spectrum after the Fh reduction, drawn only
                        // for steps past PH_Fh_re.
                        chart1.Series.Add("Fh遷移曲線");
                        chart1.Series["Fh遷移曲線"].ChartType = SeriesChartType.Point;
                        chart1.Series["Fh遷移曲線"].Color = Color.LightBlue;
                        chart1.Series["Fh遷移曲線"].MarkerSize = 4;

                        // Only index 1 of x_max and y_max is reset, since this view has one
                        // equivalent series per direction.
                        x_max[1] = 0;
                        y_max[1] = 0;
                        // Black line: the bilinear curve, which runs from the origin to (d1, A)
                        // and on to (d, A) at ult_step; its points are added near the end.
                        chart1.Series.Add("完全弾塑性");
                        chart1.Series["完全弾塑性"].ChartType = SeriesChartType.Line;
                        chart1.Series["完全弾塑性"].Color = Color.Black;

                        chart1.Series.Add("降伏");
                        chart1.Series["降伏"].ChartType = SeriesChartType.Line;
                        chart1.Series["降伏"].Color = Color.Orange;
                        chart1.Series["降伏"].MarkerStyle = MarkerStyle.Circle;
                        chart1.Series["降伏"].MarkerSize = 8;
                        chart1.Series["降伏"].MarkerBorderColor = Color.Black;
                        chart1.Series["降伏"].MarkerBorderWidth = 1;
                        chart1.Series["降伏"].BorderDashStyle = ChartDashStyle.Dash;

                        chart1.Series.Add("終局");
                        chart1.Series["終局"].ChartType = SeriesChartType.Line;
                        chart1.Series["終局"].Color = Color.Red;
                        chart1.Series["終局"].MarkerStyle = MarkerStyle.Square;
                        chart1.Series["終局"].MarkerSize = 8;
                        chart1.Series["終局"].MarkerBorderColor = Color.Black;
                        chart1.Series["終局"].MarkerBorderWidth = 1;
                        chart1.Series["終局"].BorderDashStyle = ChartDashStyle.Dash;

                        chart1.Series.Add("損傷限界");
                        chart1.Series["損傷限界"].ChartType = SeriesChartType.Point;
                        chart1.Series["損傷限界"].Color = Color.Orange;
                        chart1.Series["損傷限界"].MarkerStyle = MarkerStyle.Triangle;
                        chart1.Series["損傷限界"].MarkerSize = 10;
                        chart1.Series["損傷限界"].MarkerBorderColor = Color.Black;
                        chart1.Series["損傷限界"].MarkerBorderWidth = 1;

                        chart1.Series.Add("安全限界");
                        chart1.Series["安全限界"].ChartType = SeriesChartType.Point;
                        chart1.Series["安全限界"].Color = Color.Red;
                        chart1.Series["安全限界"].MarkerStyle = MarkerStyle.Diamond;
                        chart1.Series["安全限界"].MarkerSize = 10;
                        chart1.Series["安全限界"].MarkerBorderColor = Color.Black;
                        chart1.Series["安全限界"].MarkerBorderWidth = 1;

                        // Markers for the first step where the equivalent curve reaches the
                        // reduced spectrum (large_step) and the 0.2-scaled spectrum (medium_step).
                        chart1.Series.Add("極稀応答");
                        chart1.Series["極稀応答"].ChartType = SeriesChartType.Point;
                        chart1.Series["極稀応答"].Color = Color.Red;
                        chart1.Series["極稀応答"].MarkerStyle = MarkerStyle.Triangle;
                        chart1.Series["極稀応答"].MarkerSize = 10;
                        chart1.Series["極稀応答"].MarkerBorderColor = Color.Black;
                        chart1.Series["極稀応答"].MarkerBorderWidth = 1;

                        chart1.Series.Add("稀応答");
                        chart1.Series["稀応答"].ChartType = SeriesChartType.Point;
                        chart1.Series["稀応答"].Color = Color.Orange;
                        chart1.Series["稀応答"].MarkerStyle = MarkerStyle.Diamond;
                        chart1.Series["稀応答"].MarkerSize = 10;
                        chart1.Series["稀応答"].MarkerBorderColor = Color.Black;
                        chart1.Series["稀応答"].MarkerBorderWidth = 1;

                        chart1.Series.Add("Ci 時");
                        chart1.Series["Ci 時"].ChartType = SeriesChartType.Point;
                        chart1.Series["Ci 時"].Color = Color.Orange;
                        chart1.Series["Ci 時"].MarkerStyle = MarkerStyle.Cross;
                        chart1.Series["Ci 時"].MarkerSize = 8;
                        chart1.Series["Ci 時"].MarkerBorderColor = Color.Black;
                        chart1.Series["Ci 時"].MarkerBorderWidth = 1;

                        chart1.Series.Add("Ds 時");
                        chart1.Series["Ds 時"].ChartType = SeriesChartType.Point;
                        chart1.Series["Ds 時"].Color = Color.DarkGreen;
                        chart1.Series["Ds 時"].MarkerStyle = MarkerStyle.Star6;
                        chart1.Series["Ds 時"].MarkerSize = 8;
                        chart1.Series["Ds 時"].MarkerBorderColor = Color.Black;
                        chart1.Series["Ds 時"].MarkerBorderWidth = 1;

                    }
                    else
                    {
                        // plot_x[1] and plot_y[1] are reused as the names of the two
                        // equivalent-system series.
                        plot_x[1] = "X Eq.SDOF";
                        plot_y[1] = "Y Eq.SDOF";

                        chart1.Series.Add(plot_x[1]);
                        chart1.Series[plot_x[1]].ChartType = SeriesChartType.Line;
                        chart1.Series[plot_x[1]].MarkerStyle = MarkerStyle.Circle;
                        chart1.Series[plot_x[1]].MarkerSize = 3;
                        chart1.Series.Add(plot_y[1]);
                        chart1.Series[plot_y[1]].ChartType = SeriesChartType.Line;
                        chart1.Series[plot_y[1]].MarkerStyle = MarkerStyle.Circle;
                        chart1.Series[plot_y[1]].MarkerSize = 3;

                        // English names follow the same soil1 rule as the Japanese ones, with
                        // soil-2 names as the defaults.
                        PH_EQ_soil2 = "20%MCE Soil2";
                        PH_EQ_soil3 = "MCE Soil2";

                        if (soil1 == 1)
                        {
                            PH_EQ_soil3 = "MCE Soil1";
                        }
                        if (soil1 == 2)
                        {
                            PH_EQ_soil3 = "MCE Soil2";
                        }

                        if (soil1 == 3)
                        {
                            PH_EQ_soil3 = "MCE Soil3";
                        }

                        if (soil1 == 1)
                        {
                            PH_EQ_soil2 = "20%MCE Soil1";
                        }
                        if (soil1 == 2)
                        {
                            PH_EQ_soil2 = "20%MCE Soil2";
                        }
                        if (soil1 == 3)
                        {
                            PH_EQ_soil2 = "20%MCE Soil3";
                        }

                        chart1.Series.Add(PH_EQ_soil3);
                        chart1.Series[PH_EQ_soil3].ChartType = SeriesChartType.Point;
                        chart1.Series[PH_EQ_soil3].Color = Color.Gray;
                        chart1.Series[PH_EQ_soil3].MarkerSize = 4;

                        chart1.Series.Add(PH_EQ_soil2);
                        chart1.Series[PH_EQ_soil2].ChartType = SeriesChartType.Point;
                        chart1.Series[PH_EQ_soil2].Color = Color.LightGray;
                        chart1.Series[PH_EQ_soil2].MarkerSize = 4;

                        // English name of the Fh-reduced spectrum; the crossing code picks between
                        // this name and the Japanese one by culture.
                        chart1.Series.Add("Damping Considered");
                        chart1.Series["Damping Considered"].ChartType = SeriesChartType.Point;
                        chart1.Series["Damping Considered"].Color = Color.LightBlue;
                        chart1.Series["Damping Considered"].MarkerSize = 4;

                        x_max[1] = 0;
                        y_max[1] = 0;
                        chart1.Series.Add("Bilinear Eq.Energy");
                        chart1.Series["Bilinear Eq.Energy"].ChartType = SeriesChartType.Line;
                        chart1.Series["Bilinear Eq.Energy"].Color = Color.Black;

                        chart1.Series.Add("Yield");
                        chart1.Series["Yield"].ChartType = SeriesChartType.Line;
                        chart1.Series["Yield"].Color = Color.Orange;
                        chart1.Series["Yield"].MarkerStyle = MarkerStyle.Circle;
                        chart1.Series["Yield"].MarkerSize = 8;
                        chart1.Series["Yield"].MarkerBorderColor = Color.Black;
                        chart1.Series["Yield"].MarkerBorderWidth = 1;
                        chart1.Series["Yield"].BorderDashStyle = ChartDashStyle.Dash;

                        chart1.Series.Add("Ultimate");
                        chart1.Series["Ultimate"].ChartType = SeriesChartType.Line;
                        chart1.Series["Ultimate"].Color = Color.Red;
                        chart1.Series["Ultimate"].MarkerStyle = MarkerStyle.Square;
                        chart1.Series["Ultimate"].MarkerSize = 8;
                        chart1.Series["Ultimate"].MarkerBorderColor = Color.Black;
                        chart1.Series["Ultimate"].MarkerBorderWidth = 1;
                        chart1.Series["Ultimate"].BorderDashStyle = ChartDashStyle.Dash;

                        chart1.Series.Add("Damage limit");
                        chart1.Series["Damage limit"].ChartType = SeriesChartType.Point;
                        chart1.Series["Damage limit"].Color = Color.Orange;
                        chart1.Series["Damage limit"].MarkerStyle = MarkerStyle.Triangle;
                        chart1.Series["Damage limit"].MarkerSize = 10;
                        chart1.Series["Damage limit"].MarkerBorderColor = Color.Black;
                        chart1.Series["Damage limit"].MarkerBorderWidth = 1;

                        chart1.Series.Add("Safety limit");
                        chart1.Series["Safety limit"].ChartType = SeriesChartType.Point;
                        chart1.Series["Safety limit"].Color = Color.Red;
                        chart1.Series["Safety limit"].MarkerStyle = MarkerStyle.Diamond;
                        chart1.Series["Safety limit"].MarkerSize = 10;
                        chart1.Series["Safety limit"].MarkerBorderColor = Color.Black;
                        chart1.Series["Safety limit"].MarkerBorderWidth = 1;

                        chart1.Series.Add("MCE Response");
                        chart1.Series["MCE Response"].ChartType = SeriesChartType.Point;
                        chart1.Series["MCE Response"].Color = Color.Red;
                        chart1.Series["MCE Response"].MarkerStyle = MarkerStyle.Triangle;
                        chart1.Series["MCE Response"].MarkerSize = 10;
                        chart1.Series["MCE Response"].MarkerBorderColor = Color.Black;
                        chart1.Series["MCE Response"].MarkerBorderWidth = 1;

                        chart1.Series.Add("20%MCE Response");
                        chart1.Series["20%MCE Response"].ChartType = SeriesChartType.Point;
                        chart1.Series["20%MCE Response"].Color = Color.Orange;
                        chart1.Series["20%MCE Response"].MarkerStyle = MarkerStyle.Diamond;
                        chart1.Series["20%MCE Response"].MarkerSize = 10;
                        chart1.Series["20%MCE Response"].MarkerBorderColor = Color.Black;
                        chart1.Series["20%MCE Response"].MarkerBorderWidth = 1;

                        chart1.Series.Add("at Ci");
                        chart1.Series["at Ci"].ChartType = SeriesChartType.Point;
                        chart1.Series["at Ci"].Color = Color.Orange;
                        chart1.Series["at Ci"].MarkerStyle = MarkerStyle.Cross;
                        chart1.Series["at Ci"].MarkerSize = 8;
                        chart1.Series["at Ci"].MarkerBorderColor = Color.Black;
                        chart1.Series["at Ci"].MarkerBorderWidth = 1;

                        chart1.Series.Add("at Ds");
                        chart1.Series["at Ds"].ChartType = SeriesChartType.Point;
                        chart1.Series["at Ds"].Color = Color.DarkGreen;
                        chart1.Series["at Ds"].MarkerStyle = MarkerStyle.Star6;
                        chart1.Series["at Ds"].MarkerSize = 8;
                        chart1.Series["at Ds"].MarkerBorderColor = Color.Black;
                        chart1.Series["at Ds"].MarkerBorderWidth = 1;
                    }

                    // T[0] is set to 0.04. The spectrum loop assigns T[k] only for k > PH_k_min_x.
                    T[0] = 0.04;
                    // PH_k_min_x starts at 1 and is raised to the last step whose weighted sum had
                    // to be clamped. Curve plotting, spectrum points and crossing tests all start
                    // after it.
                    int PH_k_min_x = 1;
                    // Each floor's x0A and y0A are shifted so the smallest value on the loading
                    // side becomes 0. Positive loading scans for the minimum, capped at 100;
                    // negative loading scans for the maximum, capped at −100. Example: x0A values
                    // 0.002, 0.005 and 0.010 with x0_max[1] > 0 give an offset of 0.002 and
                    // shifted values 0, 0.003 and 0.008.
                    for (j = 1; j <= Movie.floor_number_r; j++)
                    {
                        if (Movie.x0_max[1] > 0)
                        {
                            PH_dx_max = 100;
                        }

                        if (Movie.x0_max[1] < 0)
                        {
                            PH_dx_max = -100;
                        }

                        if (Movie.y0_max[1] > 0)
                        {
                            PH_dy_max = 100;
                        }

                        if (Movie.y0_max[1] < 0)
                        {
                            PH_dy_max = -100;
                        }

                        for (k = 1; k <= Movie.imax; k++)
                        {
                            // Only a strictly smaller value replaces the offset, so the result is
                            // the smaller of 100 and every x0A value of that floor.
                            if (Movie.x0_max[1] > 0 && PH_dx_max > Movie.x0A[k, j])
                            {
                                PH_dx_max = Movie.x0A[k, j];
                            }

                            if (Movie.x0_max[1] < 0 && PH_dx_max < Movie.x0A[k, j])
                            {
                                PH_dx_max = Movie.x0A[k, j];
                            }

                            if (Movie.y0_max[1] > 0 && PH_dy_max > Movie.y0A[k, j])
                            {
                                PH_dy_max = Movie.y0A[k, j];
                            }

                            if (Movie.y0_max[1] < 0 && PH_dy_max < Movie.y0A[k, j])
                            {
                                PH_dy_max = Movie.y0A[k, j];
                            }
                        }

                        // The subtraction writes back into Movie.x0A and Movie.y0A. A second call
                        // therefore finds an offset of 0 and leaves them unchanged.
                        for (k = 1; k <= Movie.imax; k++)
                        {
                            Movie.x0A[k, j] = Movie.x0A[k, j] - PH_dx_max;
                            Movie.y0A[k, j] = Movie.y0A[k, j] - PH_dy_max;
                        }
                    }


                    // For each step the floors collapse into one equivalent system with fai = Σ
                    // w·(100d)² and mi = Σ w·(100d). Its displacement is fai/mi × 10, and its
                    // acceleration is Qx[k,1] × fai/mi² × 980, the first-story shear divided by
                    // mi²/fai. Example: w = 60, 40 and x0A = 0.01, 0.02 give fai = 220 and mi =
                    // 140, so single_dx ≈ 15.71 and single_Ax ≈ 11.0 × Qx[k,1].
                    for (k = 1; k <= Movie.imax; k++)
                    {
                        double fai_kai_x = 0;
                        double mi_kai_x = 0;
                        double fai_kai_y = 0;
                        double mi_kai_y = 0;

                        for (j = 1; j <= Movie.floor_number_r; j++)
                        {
                            fai_kai_x += w[j] * ((Movie.x0A[k, j] * 100) * (Movie.x0A[k, j] * 100));
                            mi_kai_x += w[j] * (Movie.x0A[k, j] * 100);
                            fai_kai_y += w[j] * ((Movie.y0A[k, j] * 100) * (Movie.y0A[k, j] * 100));
                            mi_kai_y += w[j] * (Movie.y0A[k, j] * 100);
                        }

                        // Example of the clamp: mi = 1.2 becomes 3.0 and mi = −0.5 becomes −3.0,
                        // while mi = 4 is left alone.
                        if (Math.Abs(mi_kai_x) < 3) //Math.Absになるように調整
                        {
                            mi_kai_x = Math.Sign(mi_kai_x) * 3.0;　//mi_kai_xをなるべく0にならないように調整

                            //PH対象梁間、PH対象桁行きに応答がNaNおよびInfinityにならない層の番号を代入
                            if (Math.Abs(Movie.x0_max[1]) > Math.Abs(Movie.y0_max[1]))
                            {
                                // Only clamps in the dominant direction move PH_k_min_x, and since
                                // k rises it ends at the last clamped step.
                                PH_k_min_x = k;
                            }
                        }

                        // The ×10 here and the ×100 inside the sums set the plotted displacement
                        // scale; the period formula divides single_dx by 10 again.
                        single_dx[k] = (fai_kai_x / mi_kai_x) * 10;
                        single_Ax[k] = (fai_kai_x / mi_kai_x) / (mi_kai_x) * Movie.Qx[k, 1] * 980;

                        // AX_A keeps the signed acceleration with the largest magnitude over all
                        // steps, and it sets the 10% and 40% thresholds below.
                        if (Math.Abs(single_Ax[k]) > Math.Abs(AX_A))
                        {
                            AX_A = single_Ax[k];
                        }

                        //以下Y方向について

                        if (Math.Abs(mi_kai_y) < 3)　//Math.Absになるように調整
                        {
                            // Y sums are clamped the same way, and a Y-dominant run moves
                            // PH_k_min_x here instead.
                            mi_kai_y = Math.Sign(mi_kai_y) * 3.0;

                            //PH対象梁間、PH対象桁行きに応答がNaNおよびInfinityにならない層の番号を代入
                            if (Math.Abs(Movie.x0_max[1]) < Math.Abs(Movie.y0_max[1]))
                            {
                                PH_k_min_x = k;
                            }
                        }

                        single_dy[k] = (fai_kai_y / mi_kai_y) * 10;
                        single_Ay[k] = (fai_kai_y / mi_kai_y) / (mi_kai_y) * Movie.Qy[k, 1] * 980;

                        // PH_y_acc_max plays the role of AX_A for the Y direction.
                        if (Math.Abs(single_Ay[k]) > Math.Abs(PH_y_acc_max))
                        {
                            PH_y_acc_max = single_Ay[k];
                        }
                    }

                    //1-4 Fh遷移
                    //Bilinearモデルの一部（ダメージ限界での変形角、原点と最大点の傾き）を取得
                    bool x_dx = false;
                    // Each flag latches the first step past a threshold: x_dx for X at 10%, x_vel
                    // for Y at 10%, y_dy for X at 40% and x_Fe for Y at 40%.
                    bool y_dy = false;
                    bool x_vel = false;
                    bool x_Fe = false;
                    dx_y = 0;
                    dy_y = 0;
                    dx_Fe = 0;
                    dy_Fe = 0;
                    // Scanning in step order, the first step whose acceleration exceeds 10% of
                    // peak sets dx_y or dy_y, and the first step over 40% sets dx_Fe or dy_Fe. A
                    // threshold that no step passes leaves its value at 0.
                    for (k = 1; k <= Movie.imax; k++)
                    {
                        if (x_dx == false && Math.Abs(single_Ax[k]) > Math.Abs(AX_A * 0.1))
                        {
                            dx_y = single_dx[k];
                            x_dx = true;
                        }
                        if (x_vel == false && Math.Abs(single_Ay[k]) > Math.Abs(PH_y_acc_max * 0.1))
                        {
                            dy_y = single_dy[k];
                            x_vel = true;
                        }
                        if (y_dy == false && Math.Abs(single_Ax[k]) > Math.Abs(AX_A * 0.4))
                        {
                            dx_Fe = single_dx[k];
                            y_dy = true;
                        }
                        if (x_Fe == false && Math.Abs(single_Ay[k]) > Math.Abs(PH_y_acc_max * 0.4))
                        {
                            dy_Fe = single_dy[k];
                            x_Fe = true;
                        }
                    }

                    // Initial stiffness estimate: the 0.4 − 0.1 = 0.3 share of peak acceleration
                    // divided by the displacement between those two steps. Example: AX_A = 500,
                    // dx_y = 2 and dx_Fe = 8 give 150 / 6 = 25.
                    var PH_Fe_x_vel_max = AX_A * 0.3 / (dx_Fe - dx_y);
                    double PH_Fe_y_vel_max = PH_y_acc_max * 0.3 / (dy_Fe - dy_y);
                    // From PH_k_min_x on, the trapezoid rule accumulates the area under each
                    // equivalent curve step by step. A step with no change in displacement adds
                    // nothing.
                    for (k = PH_k_min_x; k <= Movie.imax; k++)
                    {
                        if (Math.Abs(single_dx[k] - single_dx[k - 1]) > 0)
                        {
                            PH_x_vel_max += (((single_dx[k] - single_dx[k - 1]) * (single_Ax[k] + single_Ax[k - 1])) / 2.0);
                        }
                        if (Math.Abs(single_dy[k] - single_dy[k - 1]) > 0)
                        {
                            PH_y_vel_max += (((single_dy[k] - single_dy[k - 1]) * (single_Ay[k] + single_Ay[k - 1])) / 2.0);
                        }

                        // For an energy-equivalent bilinear curve with stiffness K and area E, the
                        // yield displacement d1 satisfies K·d1·(d − d1/2) = E. That gives d1 = d ∓
                        // √(d² − 2E/K), written here as (2d ∓ √(4d² − 8E/K))/2. Positive loading
                        // takes the minus root, which is the root nearer zero. Example: d = 10, E
                        // = 150 and K = 25 give √352 ≈ 18.76 and d1 ≈ 0.62.
                        if (Movie.x0_max[1] > 0)
                        {　//PH_x_vel_maxはdx_max^2 - (8/初期剛性)×∫(0～dx_max)Qdxの式を満たす値。
                            if ((4 * single_dx[k] * single_dx[k]) - (8 * PH_x_vel_max / PH_Fe_x_vel_max) > 0)
                            {
                                single_dx1[k] = ((2 * single_dx[k]) - Math.Sqrt((4 * single_dx[k] * single_dx[k]) - (8 * PH_x_vel_max / PH_Fe_x_vel_max))) / 2;
                            }
                            else
                            {
                                // With no real root, d1 is set equal to d, which makes the
                                // ductility below equal 1.
                                single_dx1[k] = single_dx[k];
                            }
                        }
                        else
                        {
                            // Negative loading takes the plus root, which for d < 0 is again the
                            // root nearer zero.
                            if ((4 * single_dx[k] * single_dx[k]) - (8 * PH_x_vel_max / PH_Fe_x_vel_max) > 0)
                            {
                                single_dx1[k] = ((2 * single_dx[k]) + Math.Sqrt((4 * single_dx[k] * single_dx[k]) - (8 * PH_x_vel_max / PH_Fe_x_vel_max))) / 2;
                            }
                            else
                            {
                                single_dx1[k] = single_dx[k];
                            }
                        }

                        // Y repeats the same root choice using single_dy and the Y area and
                        // stiffness.
                        if (Movie.y0_max[1] > 0)
                        {
                            if ((4 * single_dy[k] * single_dy[k]) - (8 * PH_y_vel_max / PH_Fe_y_vel_max) > 0)
                            {
                                single_dy1[k] = ((2 * single_dy[k]) - Math.Sqrt((4 * single_dy[k] * single_dy[k]) - (8 * PH_y_vel_max / PH_Fe_y_vel_max))) / 2;
                            }
                            else
                            {
                                single_dy1[k] = single_dy[k];
                            }
                        }
                        else
                        {
                            if ((4 * single_dy[k] * single_dy[k]) - (8 * PH_y_vel_max / PH_Fe_y_vel_max) > 0)
                            {
                                single_dy1[k] = ((2 * single_dy[k]) + Math.Sqrt((4 * single_dy[k] * single_dy[k]) - (8 * PH_y_vel_max / PH_Fe_y_vel_max))) / 2;
                            }
                            else
                            {
                                single_dy1[k] = single_dy[k];
                            }
                        }

                        //以下応答及び包絡線
                        if (k > PH_k_min_x)　//包絡線を得るためのkの最小値
                        {
                            // T[k] is the secant period 2π/√|A/(d/10)| of the equivalent curve at
                            // step k. Example: A = 400 and single_dx = 40 give √100 = 10 and T ≈
                            // 0.628.
                            if (Math.Abs(Movie.x0_max[1]) > Math.Abs(Movie.y0_max[1]))
                            {
                                T[k] = (2 * PI) / Math.Sqrt(Math.Abs(single_Ax[k] / (single_dx[k] / 10)));

                                // Only the dominant direction's equivalent curve is plotted, in
                                // its own coordinates with no further scaling.
                                DataPoint dp = new DataPoint(single_dx[k], single_Ax[k]);
                                chart1.Series[plot_x[1]].Points.Add(dp);
                            }
                            else
                            {
                                T[k] = (2 * PI) / Math.Sqrt(Math.Abs(single_Ay[k] / (single_dy[k] / 10)));

                                DataPoint dp = new DataPoint(single_dy[k], single_Ay[k]);
                                chart1.Series[plot_y[1]].Points.Add(dp);
                            }

                            // Ductility is d/d1 with a floor of 1, so any ratio at or below 1
                            // stores 1.
                            if (single_dx[k] / single_dx1[k] > 1)
                            {
                                single_myu_x[k] = single_dx[k] / single_dx1[k];
                            }
                            else
                            {
                                single_myu_x[k] = 1;
                            }

                            if (single_dy[k] / single_dy1[k] > 1)
                            {
                                single_myu_y[k] = single_dy[k] / single_dy1[k];
                            }
                            else
                            {
                                single_myu_y[k] = 1;
                            }
                        }

                        //1-5 設計用入力地震動
                        //予めダンピング分加算している（そのため変数はAmの代わりにSaを利用）
                        if (soil1 == 1)
                        {
                            // Sa has three ranges of T: a rising line up to T = 0.16, a plateau of
                            // 12·p·q·Z, and a 1/T decay. At T = 0.16, 3.75·T + 0.4 = 1, so the
                            // rise meets the plateau. The plateau ends at T = 2π·0.815·c/12, where
                            // the decay also equals 12, and with c = 1.35 that corner is about
                            // 0.576.
                            if (T[k] <= 0.16)
                            {
                                Sa[k] = 12 * (3.75 * T[k] + 0.4) * p * q * Z;
                            }
                            else if (T[k] <= 2 * PI * 0.815 * 1.35 / 8 / 1.5)
                            {
                                Sa[k] = 12 * p * q * Z;
                            }
                            else
                            {
                                Sa[k] = ((2 * PI * 0.815 * 1.35) / (T[k])) * p * q * Z;
                            }
                        }
                        else if (soil1 == 2)
                        {
                            // Soil 2 uses c = 2.025, which moves the corner to about 0.864.
                            if (T[k] <= 0.16)
                            {
                                Sa[k] = 12 * (3.75 * T[k] + 0.4) * p * q * Z;
                            }
                            else if (T[k] <= 2 * PI * 0.815 * 2.025 / 8 / 1.5)
                            {
                                Sa[k] = 12 * p * q * Z;
                            }
                            else
                            {
                                Sa[k] = ((2 * PI * 0.815 * 2.025) / (T[k])) * p * q * Z;
                            }
                        }
                        else
                        {
                            // Any soil1 other than 1 or 2 uses c = 2.7, with the corner near
                            // 1.152.
                            if (T[k] <= 0.16)
                            {
                                Sa[k] = 12 * (3.75 * T[k] + 0.4) * p * q * Z;
                            }
                            else if (T[k] <= 2 * PI * 0.815 * 2.7 / 8 / 1.5)
                            {
                                Sa[k] = 12 * p * q * Z;
                            }
                            else
                            {
                                Sa[k] = ((2 * PI * 0.815 * 2.7) / (T[k])) * p * q * Z;
                            }
                        }

                    }

                    // Spectrum points, the Fh-reduced curve and the two crossing steps are built
                    // only in this block. large_step and medium_step are reset only inside it.
                    if (Movie.ultimate_step > 0) //Ultimate_stepが存在するとき
                    {
                        // PH_Fh_case tracks the reduced acceleration Sah with the largest
                        // magnitude, and PH_Fh_re tracks its step. The Fh curve is drawn only
                        // after that step.
                        double PH_Fh_case = 0;
                        int PH_Fh_re = 0;
                        for (k = 1; k <= Movie.imax; k++)
                        {
                            if (k > PH_k_min_x) //包絡線を得るためのkの最小値より後のステップ
                            {
                                single_Fh[k] = 1; //一時的な安全ファクター
                                if (Math.Abs(Movie.x0_max[1]) > Math.Abs(Movie.y0_max[1]))
                                {
                                    // Sa and Sd take the sign of the loading direction, so the
                                    // spectrum lands in the same quadrant as the equivalent curve.
                                    Sa[k] = Math.Sign(Movie.x0_max[1]) * Sa[k]; //もとのSa*加速度最大値の符号 = SaのX方向のsignで帳尻合わせするための保存 z軸方向からみて時計回りが正、反時計回りが負
                                    // Sd = |Sa|·(T/2π)². Example: T = 0.628 gives (T/2π)² ≈ 0.01,
                                    // so |Sa| = 6 yields |Sd| ≈ 0.06, which is plotted as 60.
                                    Sd[k] = Math.Sign(Movie.x0_max[1]) * Math.Abs(Sa[k]) / 2 / PI * T[k] / 2 / PI * T[k];

                                    // Equivalent damping is h = g1·(1 − 1/√myu) + 0.05, and the
                                    // reduction is Fh = 1.5/(1 + 10h). At myu = 1, h = 0.05 and Fh
                                    // = 1. With g1 = 0.25 and myu = 4, h = 0.175 and Fh ≈ 0.545.
                                    if (single_myu_x[k] > 1)
                                    {
                                        single_h[k] = g1 * (1 - (1 / Math.Sqrt(single_myu_x[k]))) + 0.05;
                                        single_Fh[k] = 1.5 / (1 + (10 * single_h[k]));
                                        Sah[k] = Sa[k] * single_Fh[k];
                                        Sdh[k] = Sd[k] * single_Fh[k];

                                        // Only steps with myu > 1 can become PH_Fh_re. If none
                                        // qualifies it stays 0, and the Fh curve starts at the
                                        // first step past PH_k_min_x.
                                        if (Math.Abs(PH_Fh_case) < Math.Abs(Sah[k]))
                                        {
                                            PH_Fh_case = Sah[k];
                                            PH_Fh_re = k;
                                        }
                                    }
                                    else
                                    {
                                        // Without ductility the reduced values equal the raw
                                        // spectrum.
                                        Sah[k] = Sa[k];
                                        Sdh[k] = Sd[k];
                                    }

                                    //結果のプロット
                                    DataPoint dp = new DataPoint(Sd[k] * 1000, Sa[k] * 100);
                                    chart1.Series[PH_EQ_soil3].Points.Add(dp);
                                    // The 0.2 copy is the lighter second spectrum; both copies are
                                    // drawn from Sd and Sa before Fh is applied.
                                    dp = new DataPoint(Sd[k] * 1000 * 0.2, Sa[k] * 100 * 0.2);
                                    chart1.Series[PH_EQ_soil2].Points.Add(dp);

                                    // The axis bound is rewritten at every step, so the last step
                                    // wins, at 1.2 times its equivalent displacement. A chart_xmax
                                    // or chart_xmin entry still overrides it at the end.
                                    if (Movie.x0_max[1] > 0)
                                    {
                                        chart1.ChartAreas[0].AxisX.Maximum = single_dx[k] * 1.2;
                                    }
                                    else
                                    {
                                        chart1.ChartAreas[0].AxisX.Minimum = single_dx[k] * 1.2;
                                    }

                                }
                                else
                                {
                                    // Y mirrors X, with y0_max[1] setting the sign and
                                    // single_myu_y driving the damping.
                                    Sa[k] = Math.Sign(Movie.y0_max[1]) * Sa[k];　//もとのSa*加速度最大値の符号 = SaのX方向のsignで帳尻合わせするための保存 z軸方向からみて時計回りが正、反時計回りが負
                                    Sd[k] = Math.Sign(Movie.y0_max[1]) * Math.Abs(Sa[k]) / 2 / PI * T[k] / 2 / PI * T[k];

                                    if (single_myu_y[k] > 1)
                                    {
                                        single_h[k] = g1 * (1 - (1 / Math.Sqrt(single_myu_y[k]))) + 0.05;
                                        single_Fh[k] = 1.5 / (1 + 10 * single_h[k]);
                                        if (single_Fh[k] > 1) //構造制御要素の場合（single_Fh[k]>1）、single_Fh[k]=1とする
                                        {
                                            single_Fh[k] = 1;
                                        }
                                        Sah[k] = Sa[k] * single_Fh[k];
                                        Sdh[k] = Sd[k] * single_Fh[k];

                                        if (Math.Abs(PH_Fh_case) < Math.Abs(Sah[k]))
                                        {
                                            PH_Fh_case = Sah[k];
                                            PH_Fh_re = k;
                                        }
                                    }
                                    else
                                    {
                                        Sah[k] = Sa[k];
                                        Sdh[k] = Sd[k];
                                    }

                                    DataPoint dp = new DataPoint(Sd[k] * 1000, Sa[k] * 100);
                                    chart1.Series[PH_EQ_soil3].Points.Add(dp);
                                    dp = new DataPoint(Sd[k] * 1000 * 0.2, Sa[k] * 100 * 0.2);
                                    chart1.Series[PH_EQ_soil2].Points.Add(dp);

                                    if (Movie.y0_max[1] > 0)
                                    {
                                        chart1.ChartAreas[0].AxisX.Maximum = single_dy[k] * 1.2;
                                    }
                                    else
                                    {
                                        chart1.ChartAreas[0].AxisX.Minimum = single_dy[k] * 1.2;
                                    }
                                }
                            }
                        }

                        // large_step and medium_step are the first steps past PH_k_min_x at which
                        // the equivalent point (d, A) lies farther from the origin than the
                        // reduced spectrum point or the 0.2-scaled spectrum point of the same
                        // step. Distances are taken in plotted coordinates, so Sd×1000 and Sa×100
                        // are compared directly with single_dx and single_Ax.
                        bool PH_rta_1 = false;
                        bool PH_rta_2 = false;
                        large_step = 0;
                        medium_step = 0;

                        for (k = 1; k <= Movie.imax; k++)
                        {
                            // The three radii are recomputed for each step; they stay 0 for steps
                            // up to PH_k_min_x.
                            double PH_rta_tyoutenn = 0;
                            double PH_Tte_3 = 0;
                            double PH_Tte_4 = 0;

                            if (k > PH_k_min_x)
                            {
                                if (Math.Abs(Movie.x0_max[1]) > Math.Abs(Movie.y0_max[1]))
                                {
                                    PH_rta_tyoutenn = Math.Sqrt((single_dx[k] * single_dx[k]) + (single_Ax[k] * single_Ax[k]));
                                }
                                else
                                {
                                    PH_rta_tyoutenn = Math.Sqrt((single_dy[k] * single_dy[k]) + (single_Ay[k] * single_Ay[k]));
                                }

                                // Fh curve points start after the step with the largest |Sah|.
                                if (k > PH_Fh_re)
                                {
                                    DataPoint dp = new DataPoint(Sdh[k] * 1000, Sah[k] * 100);
                                    if (mw.culture.ToLower().Contains("ja"))
                                    {
                                        chart1.Series["Fh遷移曲線"].Points.Add(dp);
                                    }
                                    else
                                    {
                                        chart1.Series["Damping Considered"].Points.Add(dp);
                                    }
                                }
                                PH_Tte_3 = Math.Sqrt((Sdh[k] * 1000) * (Sdh[k] * 1000) + ((Sah[k] * 100) * (Sah[k] * 100)));

                                // The flag latches the first crossing, so later steps cannot move
                                // large_step; medium_step uses its own flag the same way.
                                if (PH_rta_tyoutenn > PH_Tte_3 && PH_rta_1 == false)
                                {
                                    large_step = k;
                                    PH_rta_1 = true;
                                }

                                PH_Tte_4 = Math.Sqrt(((Sd[k] * 1000 * 0.2) * (Sd[k] * 1000 * 0.2)) + ((Sa[k] * 100 * 0.2) * (Sa[k] * 100 * 0.2)));

                                if (PH_rta_tyoutenn > PH_Tte_4 && PH_rta_2 == false)
                                {
                                    medium_step = k;
                                    PH_rta_2 = true;
                                }
                            }
                        }
                    }

                    // Every call starts the bilinear line at the origin, even when ultimate_step
                    // is 0 and no further points follow.
                    DataPoint dp1 = new DataPoint(0, 0);
                    if (mw.culture.ToLower().Contains("ja"))
                    {
                        chart1.Series["完全弾塑性"].Points.Add(dp1);
                    }
                    else
                    {
                        chart1.Series["Bilinear Eq.Energy"].Points.Add(dp1);
                    }


                    // Across floors, each marker takes the earliest positive step, and 0 remains
                    // when no floor reached it. Example: damage_step values 0, 42 and 37 give
                    // damage_min = 37.
                    damage_min = 0;
                    safe_min = 0;
                    C0_min = 0;
                    Ds_min = 0;
                    Qu_min = 0; //保有水平耐力

                    for (j = 1; j <= Movie.floor_number_r; j++)
                    {
                        if (damage_step[j] > 0)
                        {
                            if (damage_min > damage_step[j] || damage_min == 0)
                            {
                                damage_min = damage_step[j];
                            }
                        }
                        if (safe_step[j] > 0)
                        {
                            if (safe_min > safe_step[j] || safe_min == 0)
                            {
                                safe_min = safe_step[j];
                            }
                        }
                        if (C0_step[j] > 0)
                        {
                            if (C0_min > C0_step[j] || C0_min == 0)
                            {
                                C0_min = C0_step[j];
                            }
                        }
                        if (Ds_step[j] > 0)
                        {
                            if (Ds_min > Ds_step[j] || Ds_min == 0)
                            {
                                Ds_min = Ds_step[j];
                            }
                        }
                        if (Qu_step[j] > 0)　//保有水平耐力
                        {
                            if (Qu_min > Qu_step[j] || Qu_min == 0)
                            {
                                Qu_min = Qu_step[j];
                            }
                        }
                    }

                    // ult_Qu_min is the earlier of ultimate_step and Qu_min when both are
                    // positive, otherwise whichever is positive; when both are 0 it is 0.
                    if (Movie.ultimate_step > 0 && Qu_min > 0) //ultimate_stepがゼロじゃなく、Qu_minもゼロじゃない場合
                    {
                        if (Movie.ultimate_step > Qu_min)
                        {
                            ult_Qu_min = Qu_min;
                        }
                        else
                        {
                            ult_Qu_min = Movie.ultimate_step;
                        }
                    }
                    else if (Movie.ultimate_step > 0) //ultimate_stepが0でない場合
                    {
                        ult_Qu_min = Movie.ultimate_step;
                    }
                    else
                    {
                        ult_Qu_min = Qu_min;
                    }

                    // ult_step starts at imax and is cut back to ultimate_step when that is
                    // positive and earlier, then to safe_min when that is positive and earlier
                    // still. Example: imax 200, ultimate_step 150 and safe_min 120 give 120, while
                    // safe_min 0 leaves 150.
                    ult_step = Movie.imax;

                    if (Movie.imax > Movie.ultimate_step && Movie.ultimate_step > 0)
                    {
                        ult_step = Movie.ultimate_step;
                    }

                    if (ult_step > safe_min && safe_min > 0)
                    {
                        ult_step = safe_min;
                    }

                    // The bilinear line runs from the origin to (d1, A) at ult_step, then flat to
                    // (d, A): an elastic rise to the energy-equivalent yield displacement followed
                    // by a plateau.
                    if (Movie.ultimate_step > 0) //ultimate_stepが存在するとき
                    {
                        if (mw.culture.ToLower().Contains("ja"))
                        {
                            if (Math.Abs(Movie.x0_max[1]) > Math.Abs(Movie.y0_max[1])) //X方向，数値終了時の変形角が大きい
                            {
                                DataPoint dp = new DataPoint(single_dx1[ult_step], single_Ax[ult_step]);
                                chart1.Series["完全弾塑性"].Points.Add(dp);
                                dp = new DataPoint(single_dx[ult_step], single_Ax[ult_step]);
                                chart1.Series["完全弾塑性"].Points.Add(dp);
                            }
                            else
                            {
                                DataPoint dp = new DataPoint(single_dy1[ult_step], single_Ay[ult_step]);
                                chart1.Series["完全弾塑性"].Points.Add(dp);
                                dp = new DataPoint(single_dy[ult_step], single_Ay[ult_step]);
                                chart1.Series["完全弾塑性"].Points.Add(dp);
                            }
                        }
                        else
                        {
                            if (Math.Abs(Movie.x0_max[1]) > Math.Abs(Movie.y0_max[1]))
                            {
                                DataPoint dp = new DataPoint(single_dx1[ult_step], single_Ax[ult_step]);
                                chart1.Series["Bilinear Eq.Energy"].Points.Add(dp);
                                dp = new DataPoint(single_dx[ult_step], single_Ax[ult_step]);
                                chart1.Series["Bilinear Eq.Energy"].Points.Add(dp);
                            }
                            else
                            {
                                DataPoint dp = new DataPoint(single_dy1[ult_step], single_Ay[ult_step]);
                                chart1.Series["Bilinear Eq.Energy"].Points.Add(dp);
                                dp = new DataPoint(single_dy[ult_step], single_Ay[ult_step]);
                                chart1.Series["Bilinear Eq.Energy"].Points.Add(dp);
                            }
                        }
                    }

                    // Markers on the equivalent curve read single_dx/single_Ax or
                    // single_dy/single_Ay at the same kinds of steps as the story view, using the
                    // floor-wide minima from above.
                    if (mw.culture.ToLower().Contains("ja"))
                    {
                        if (Math.Abs(Movie.x0_max[1]) > Math.Abs(Movie.y0_max[1]))
                        {
                            if (Movie.yield_step > 0)
                            {
                                DataPoint dp = new DataPoint(single_dx[Movie.yield_step], single_Ax[Movie.yield_step]);
                                chart1.Series["降伏"].Points.Add(dp);
                            }
                            // Inside this block ultimate_step is positive, so the marker sits at
                            // ultimate_step when that is below imax and at imax otherwise.
                            if (Movie.ultimate_step > 0)
                            {
                                DataPoint dp;
                                if (Movie.imax > Movie.ultimate_step && Movie.ultimate_step > 0)
                                {
                                    dp = new DataPoint(single_dx[Movie.ultimate_step], single_Ax[Movie.ultimate_step]);
                                }
                                else
                                {
                                    dp = new DataPoint(single_dx[Movie.imax], single_Ax[Movie.imax]);
                                }
                                chart1.Series["終局"].Points.Add(dp);
                            }
                            // Ci, Ds, damage and safety each use the earliest step over all
                            // floors, so one point is drawn for each rather than one per floor.
                            if (C0_min > 0)
                            {
                                DataPoint dp = new DataPoint(single_dx[C0_min], single_Ax[C0_min]);
                                chart1.Series["Ci 時"].Points.Add(dp);
                            }

                            if (Ds_min > 0)
                            {
                                DataPoint dp = new DataPoint(single_dx[Ds_min], single_Ax[Ds_min]);
                                chart1.Series["Ds 時"].Points.Add(dp);
                            }

                            if (damage_min > 0)
                            {
                                DataPoint dp = new DataPoint(single_dx[damage_min], single_Ax[damage_min]);
                                chart1.Series["損傷限界"].Points.Add(dp);
                            }

                            if (safe_min > 0)
                            {
                                DataPoint dp = new DataPoint(single_dx[safe_min], single_Ax[safe_min]);
                                chart1.Series["安全限界"].Points.Add(dp);
                            }

                            // medium_step and large_step stay 0 when no crossing is found, and a 0
                            // skips these markers.
                            if (medium_step > 0)
                            {
                                DataPoint dp = new DataPoint(single_dx[medium_step], single_Ax[medium_step]);
                                chart1.Series["稀応答"].Points.Add(dp);
                            }

                            if (large_step > 0)
                            {
                                DataPoint dp = new DataPoint(single_dx[large_step], single_Ax[large_step]);
                                chart1.Series["極稀応答"].Points.Add(dp);
                            }
                        }
                        else
                        {
                            // Y-dominant runs read the same steps from single_dy and single_Ay.
                            if (Movie.yield_step > 0)
                            {
                                DataPoint dp = new DataPoint(single_dy[Movie.yield_step], single_Ay[Movie.yield_step]);
                                chart1.Series["降伏"].Points.Add(dp);
                            }

                            if (Movie.ultimate_step > 0)
                            {
                                DataPoint dp;
                                if (Movie.imax > Movie.ultimate_step && Movie.ultimate_step > 0)
                                {
                                    dp = new DataPoint(single_dy[Movie.ultimate_step], single_Ay[Movie.ultimate_step]);
                                }
                                else
                                {
                                    dp = new DataPoint(single_dy[Movie.imax], single_Ay[Movie.imax]);
                                }
                                chart1.Series["終局"].Points.Add(dp);
                            }
                            if (C0_min > 0)
                            {
                                DataPoint dp = new DataPoint(single_dy[C0_min], single_Ay[C0_min]);
                                chart1.Series["Ci 時"].Points.Add(dp);
                            }

                            if (Ds_min > 0)
                            {
                                DataPoint dp = new DataPoint(single_dy[Ds_min], single_Ay[Ds_min]);
                                chart1.Series["Ds 時"].Points.Add(dp);
                            }

                            if (damage_min > 0)
                            {
                                DataPoint dp = new DataPoint(single_dy[damage_min], single_Ay[damage_min]);
                                chart1.Series["損傷限界"].Points.Add(dp);
                            }

                            if (safe_min > 0)
                            {
                                DataPoint dp = new DataPoint(single_dy[safe_min], single_Ay[safe_min]);
                                chart1.Series["安全限界"].Points.Add(dp);
                            }

                            if (medium_step > 0)
                            {
                                DataPoint dp = new DataPoint(single_dy[medium_step], single_Ay[medium_step]);
                                chart1.Series["稀応答"].Points.Add(dp);
                            }

                            if (large_step > 0)
                            {
                                DataPoint dp = new DataPoint(single_dy[large_step], single_Ay[large_step]);
                                chart1.Series["極稀応答"].Points.Add(dp);
                            }
                        }
                    }
                    else
                    {
                        // English labels, with the same markers and steps as the Japanese block.
                        if (Math.Abs(Movie.x0_max[1]) > Math.Abs(Movie.y0_max[1]))
                        {
                            if (Movie.yield_step > 0)
                            {
                                DataPoint dp = new DataPoint(single_dx[Movie.yield_step], single_Ax[Movie.yield_step]);
                                chart1.Series["Yield"].Points.Add(dp);
                            }

                            if (Movie.ultimate_step > 0)
                            {
                                DataPoint dp;
                                if (Movie.imax > Movie.ultimate_step && Movie.ultimate_step > 0)
                                {
                                    dp = new DataPoint(single_dx[Movie.ultimate_step], single_Ax[Movie.ultimate_step]);
                                }
                                else
                                {
                                    dp = new DataPoint(single_dx[Movie.imax], single_Ax[Movie.imax]);
                                }
                                chart1.Series["Ultimate"].Points.Add(dp);
                            }
                            if (C0_min > 0)
                            {
                                DataPoint dp = new DataPoint(single_dx[C0_min], single_Ax[C0_min]);
                                chart1.Series["at Ci"].Points.Add(dp);
                            }

                            if (Ds_min > 0)
                            {
                                DataPoint dp = new DataPoint(single_dx[Ds_min], single_Ax[Ds_min]);
                                chart1.Series["at Ds"].Points.Add(dp);
                            }

                            if (damage_min > 0)
                            {
                                DataPoint dp = new DataPoint(single_dx[damage_min], single_Ax[damage_min]);
                                chart1.Series["Damage limit"].Points.Add(dp);
                            }

                            if (safe_min > 0)
                            {
                                DataPoint dp = new DataPoint(single_dx[safe_min], single_Ax[safe_min]);
                                chart1.Series["Safety limit"].Points.Add(dp);
                            }

                            if (medium_step > 0)
                            {
                                DataPoint dp = new DataPoint(single_dx[medium_step], single_Ax[medium_step]);
                                chart1.Series["20%MCE Response"].Points.Add(dp);
                            }

                            if (large_step > 0)
                            {
                                DataPoint dp = new DataPoint(single_dx[large_step], single_Ax[large_step]);
                                chart1.Series["MCE Response"].Points.Add(dp);
                            }
                        }
                        else
                        {
                            if (Movie.yield_step > 0)
                            {
                                DataPoint dp = new DataPoint(single_dy[Movie.yield_step], single_Ay[Movie.yield_step]);
                                chart1.Series["Yield"].Points.Add(dp);
                            }

                            if (Movie.ultimate_step > 0)
                            {
                                DataPoint dp;
                                if (Movie.imax > Movie.ultimate_step && Movie.ultimate_step > 0)
                                {
                                    dp = new DataPoint(single_dy[Movie.ultimate_step], single_Ay[Movie.ultimate_step]);
                                }
                                else
                                {
                                    dp = new DataPoint(single_dy[Movie.imax], single_Ay[Movie.imax]);
                                }
                                chart1.Series["Ultimate"].Points.Add(dp);
                            }
                            if (C0_min > 0)
                            {
                                DataPoint dp = new DataPoint(single_dy[C0_min], single_Ay[C0_min]);
                                chart1.Series["at Ci"].Points.Add(dp);
                            }

                            if (Ds_min > 0)
                            {
                                DataPoint dp = new DataPoint(single_dy[Ds_min], single_Ay[Ds_min]);
                                chart1.Series["at Ds"].Points.Add(dp);
                            }

                            if (damage_min > 0)
                            {
                                DataPoint dp = new DataPoint(single_dy[damage_min], single_Ay[damage_min]);
                                chart1.Series["Damage limit"].Points.Add(dp);
                            }

                            if (safe_min > 0)
                            {
                                DataPoint dp = new DataPoint(single_dy[safe_min], single_Ay[safe_min]);
                                chart1.Series["Safety limit"].Points.Add(dp);
                            }

                            if (medium_step > 0)
                            {
                                DataPoint dp = new DataPoint(single_dy[medium_step], single_Ay[medium_step]);
                                chart1.Series["20%MCE Response"].Points.Add(dp);
                            }

                            if (large_step > 0)
                            {
                                DataPoint dp = new DataPoint(single_dy[large_step], single_Ay[large_step]);
                                chart1.Series["MCE Response"].Points.Add(dp);
                            }
                        }
                    }

                }
            }



            // User limits from result are applied last and override any bound set above, while an
            // empty string leaves that bound as it was. Every path above creates Area1, so
            // ChartAreas[0] exists here. double.Parse uses the current culture and throws
            // FormatException on text it cannot read.
            if (result.chart_xmax != "")
            {
                chart1.ChartAreas[0].AxisX.Maximum = double.Parse(result.chart_xmax);
            }
            if (result.chart_xmin != "")
            {
                chart1.ChartAreas[0].AxisX.Minimum = double.Parse(result.chart_xmin);
            }
            if (result.chart_ymax != "")
            {
                chart1.ChartAreas[0].AxisY.Maximum = double.Parse(result.chart_ymax);
            }
            if (result.chart_ymin != "")
            {
                chart1.ChartAreas[0].AxisY.Minimum = double.Parse(result.chart_ymin);
            }


        }
    }




}
