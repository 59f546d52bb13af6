/*
 * Finds, for each floor, the elements closest to that floor's centroid, and computes response
 * spectra from up to three ground-motion records; it also holds a file-picker handler and the
 * form's Dispose. weight_center works on coordinate and centroid arrays held by mw and on the
 * class arrays x1, x2, y1, y2 and dx1 to dy2. Calc_Spectrum is static and shares the static arrays
 * wave_a, wave_v, imax, h, T, Sa, Sv and Sd. A record is either read from a file or taken from a
 * wave_a column. It is then integrated step by step for 860 natural periods, and each step keeps
 * the peak response.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace wallstat1
{
    public partial class calc : System.Windows.Forms.Form //解析計算
    {
        private void weight_center()//各層の重心から距離が最も近い柱のIndex番号を判定
        {
            int i;
            // When mw.AUTO_filename is empty, the working coordinates x, y, z are reset from the
            // stored x0, y0, z0 for elements 1..EleInc before the search.
            if (mw.AUTO_filename == "")
            {
                for (i = 1; i <= mw.EleInc; i++)
                {
                    mw.x[i] = mw.x0[i];//梁・柱の中心座標
                    mw.y[i] = mw.y0[i];//梁・柱の中心座標
                    mw.z[i] = mw.z0[i];
                }
            }
            mw.wall_capacity(1);//２階（としてみなす）部分を未計算部分Eqｵｰﾌﾟﾝ用ﾃﾞｰﾀに変更

            for (int j = 1; j <= mw.floor_number; j++)
            {
                x1[j] = 0;
                x2[j] = 0;
                y1[j] = 0;
                y2[j] = 0;
                // 1000.0 means no candidate yet. If no element on the floor lies within that
                // distance, the index stays 0.
                dx1[j] = 1000.0;
                dx2[j] = 1000.0;
                dy1[j] = 1000.0;
                dy2[j] = 1000.0;
                mw.Gx[j] = Math.Round(mw.Gx[j], 6);
                mw.Gy[j] = Math.Round(mw.Gy[j], 6);
                for (i = 1; i <= mw.EleInc; i++)
                {
                    // x1 is the nearest element on this floor (z within 0.01 of w_floor) lying at
                    // or above the centroid in y, with 0.001 of slack. x2 is the same test below
                    // it, y1 is right of the centroid in x, and y2 is left of it. An element
                    // exactly at the centroid passes all four tests.
                    if (Math.Sqrt((mw.x[i] - mw.Gx[j]) * (mw.x[i] - mw.Gx[j]) + (mw.y[i] - mw.Gy[j]) * (mw.y[i] - mw.Gy[j])) < dx1[j] && Math.Abs(mw.z[i] - mw.w_floor[j]) < 0.01 && mw.y[i] - mw.Gy[j] >= -0.001)
                    {
                        dx1[j] = Math.Sqrt((mw.x[i] - mw.Gx[j]) * (mw.x[i] - mw.Gx[j]) + (mw.y[i] - mw.Gy[j]) * (mw.y[i] - mw.Gy[j]));
                        x1[j] = i;
                    }
                    if (Math.Sqrt((mw.x[i] - mw.Gx[j]) * (mw.x[i] - mw.Gx[j]) + (mw.y[i] - mw.Gy[j]) * (mw.y[i] - mw.Gy[j])) < dx2[j] && Math.Abs(mw.z[i] - mw.w_floor[j]) < 0.01 && mw.y[i] - mw.Gy[j] <= 0.001)
                    {
                        dx2[j] = Math.Sqrt((mw.x[i] - mw.Gx[j]) * (mw.x[i] - mw.Gx[j]) + (mw.y[i] - mw.Gy[j]) * (mw.y[i] - mw.Gy[j]));
                        x2[j] = i;
                    }
                    if (Math.Sqrt((mw.x[i] - mw.Gx[j]) * (mw.x[i] - mw.Gx[j]) + (mw.y[i] - mw.Gy[j]) * (mw.y[i] - mw.Gy[j])) < dy1[j] && Math.Abs(mw.z[i] - mw.w_floor[j]) < 0.01 && mw.x[i] - mw.Gx[j] >= -0.001)
                    {
                        dy1[j] = Math.Sqrt((mw.x[i] - mw.Gx[j]) * (mw.x[i] - mw.Gx[j]) + (mw.y[i] - mw.Gy[j]) * (mw.y[i] - mw.Gy[j]));
                        y1[j] = i;
                    }
                    if (Math.Sqrt((mw.x[i] - mw.Gx[j]) * (mw.x[i] - mw.Gx[j]) + (mw.y[i] - mw.Gy[j]) * (mw.y[i] - mw.Gy[j])) < dy2[j] && Math.Abs(mw.z[i] - mw.w_floor[j]) < 0.01 && mw.x[i] - mw.Gx[j] <= 0.001)
                    {
                        dy2[j] = Math.Sqrt((mw.x[i] - mw.Gx[j]) * (mw.x[i] - mw.Gx[j]) + (mw.y[i] - mw.Gy[j]) * (mw.y[i] - mw.Gy[j]));
                        y2[j] = i;
                    }
                }//i
                // If an element sits exactly on the centroid, all four indices are set to the
                // single nearest element on the floor, and all four distances are set to zero.
                if (dx1[j] == 0 || dx2[j] == 0 || dy1[j] == 0 || dy1[j] == 0)
                {
                    d = 1000.0;
                    for (i = 1; i <= mw.EleInc; i++)
                    {
                        // Here d holds a squared distance, so the 1000 start value bounds the
                        // squared distance. di and d are class fields.
                        if ((mw.x[i] - mw.Gx[j]) * (mw.x[i] - mw.Gx[j]) + (mw.y[i] - mw.Gy[j]) * (mw.y[i] - mw.Gy[j]) < d && Math.Abs(mw.z[i] - mw.w_floor[j]) < 0.01)
                        {
                            d = (mw.x[i] - mw.Gx[j]) * (mw.x[i] - mw.Gx[j]) + (mw.y[i] - mw.Gy[j]) * (mw.y[i] - mw.Gy[j]);
                            di = i;
                        }
                    }//i
                    x1[j] = di; x2[j] = di;
                    y1[j] = di; y2[j] = di;
                    dx1[j] = 0.0; dx2[j] = 0.0;
                    dy1[j] = 0.0; dy2[j] = 0.0;
                }
            }//j
        }//関数
        public static void Calc_Spectrum(double dt, string Filename1, string Filename2, string Filename3, int vector, string type)
        {
            wave.dt = dt;
            string[] ss;
            int i, j, k;
            double ay_temp, vy_temp, y_temp;
            double PI = 3.14159265359;
            // Column k holds component k. A record can hold at most 1,000,000 samples before
            // indexing fails.
            double[,] wave_in = new double[1000000, 3];

            // Only h[1], 5% damping, is used by the integration below.
            h[0] = 0.02; h[1] = 0.05;//h[0]:許容応力度　h[1]:10年スペクトル
            h[2] = 0.10; h[3] = 0.15; h[4] = 0.20;
            // Period grid: 0.002 to 1.000 s in 0.002 steps (500), then 1.01 to 3.00 s in 0.01
            // steps (200), then 3.05 to 11.00 s in 0.05 steps (160). That is 860 periods in all,
            // which matches the j loop.
            for (i = 0; i < 500; i++) T[i] = 0.002 + i * 0.002;
            for (i = 0; i < 200; i++) T[i + 500] = 1.01 + i * 0.01;
            for (i = 0; i < 160; i++) T[i + 700] = 3.05 + i * 0.05;
            if (Filename1 != "")
            {
                if (Filename1 == "0")
                {
                    // The values "0", "1" and "2" reuse a wave_a column already in memory as the X
                    // input. They copy imax-2 samples using the imax left from an earlier call.
                    for (i = 0; i < imax - 2; i++) wave_in[i, 0] = wave_a[i, 0];
                }
                else if (Filename1 == "1")
                {
                    for (i = 0; i < imax - 2; i++) wave_in[i, 0] = wave_a[i, 1];
                }
                else if (Filename1 == "2")
                {
                    for (i = 0; i < imax - 2; i++) wave_in[i, 0] = wave_a[i, 2];
                }
                else
                {
                    System.IO.StreamReader sr
                    = new System.IO.StreamReader(Filename1, System.Text.Encoding.Default);
                    decimal d1 = 1.1M;
                    // Fields are split on mw.sep, which is set to a comma here when the current
                    // culture prints 1.1 with a comma or a dot.
                    if (d1.ToString().Contains(","))//1,1
                    {
                        mw.decimal_p = "d";
                        mw.sep = ','; mw.seps = ",";
                    }
                    else if (d1.ToString().Contains("."))//1.1
                    {
                        mw.decimal_p = "d";
                        mw.sep = ','; mw.seps = ",";
                    }
                    mw.culture = System.Globalization.CultureInfo.CurrentCulture.ToString();
                    // For a non-Japanese culture, the current thread switches to InvariantCulture,
                    // so double.Parse below reads '.' as the decimal point.
                    if (!mw.culture.ToLower().Contains("ja"))//カルチャーが日本語以外の場合
                    {
                        System.Globalization.CultureInfo.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
                        //固有の文化設定を持たない不変のカルチャー ジャパンではなくグローバル
                    }
                    i = 0;
                    while (sr.Peek() > -1)
                    {
                        ss = sr.ReadLine().Split(mw.sep);
                        // Lines with a blank first field are skipped, as in the other two files.
                        if (ss[0] != "" && ss[0] != null)
                        {
                            wave_in[i, 0] = double.Parse(ss[0]);
                            i++;
                        }
                    }
                    // imax is the count of numeric lines minus one. For example, 1000 lines give
                    // imax = 999, and the integration then uses samples 0..998.
                    imax = i - 1;
                    sr.Close();
                    if (type == "d")//変位入力ならば
                    {
                        // Displacement is differenced twice with forward differences. For example,
                        // displacements 0, 0.01, 0.03 at dt = 0.01 give velocities 1 and 2, then
                        // an acceleration of 100. Each pass drops one sample at the end.
                        for (i = 0; i < imax - 1; i++)  wave_v[i, 0] = (wave_in[i + 1, 0] - wave_in[i, 0]) / dt;//速度
                        for (i = 0; i < imax - 2; i++)
                        {
                            wave_in[i, 0] = (wave_v[i + 1, 0] - wave_v[i, 0]) / dt;//加速度
                            // The derived acceleration is also stored in wave_a column 0, so a
                            // later call with Filename1 "0" can reuse it.
                            wave_a[i, 0] = wave_in[i, 0];
                        }
                    }
                    else
                    {
                        for (i = 0; i < imax; i++) wave_a[i, 0] = wave_in[i, 0];
                    }
                }
            }//Filename 1
            // The second and third files fill columns 1 and 2 in the same way, but they do not
            // copy into wave_a. Each file resets imax, so the last file read sets the length used
            // by the integration.
            if (Filename2 != "")
            {
                System.IO.StreamReader sr2 = new System.IO.StreamReader(Filename2, System.Text.Encoding.Default);
                i = 0;
                while (sr2.Peek() > -1)
                {
                    ss = sr2.ReadLine().Split(mw.sep);
                    if (ss[0] == "" || ss[0] == null) continue;
                    wave_in[i, 1] = double.Parse(ss[0]);
                    i++;
                }
                imax = i - 1;
                sr2.Close();
                if (type == "d")//変位入力ならば
                {
                    for (i = 0; i < imax - 1; i++) wave_v[i, 1] = (wave_in[i + 1, 1] - wave_in[i, 1]) / dt;
                    for (i = 0; i < imax - 2; i++) wave_in[i, 1] = (wave_v[i + 1, 1] - wave_v[i, 1]) / dt;
                }
            }//Filename 2
            if (Filename3 != "")
            {
                System.IO.StreamReader sr3 = new System.IO.StreamReader(Filename3, System.Text.Encoding.Default);
                i = 0;
                while (sr3.Peek() > -1)
                {
                    ss = sr3.ReadLine().Split(mw.sep);
                    if (ss[0] == "" || ss[0] == null) continue;
                    wave_in[i, 2] = double.Parse(ss[0]);
                    i++;
                }
                imax = i - 1;
                sr3.Close();
                if (type == "d")//変位入力ならば
                {
                    for (i = 0; i < imax - 1; i++) wave_v[i, 2] = (wave_in[i + 1, 2] - wave_in[i, 2]) / dt;
                    for (i = 0; i < imax - 2; i++) wave_in[i, 2] = (wave_v[i + 1, 2] - wave_v[i, 2]) / dt;
                }
            }//Filename 3
             //応答加速度スペクトルの計算
             //振動方向 0 X,1 XY,2 XYZの同時振動
            wave.nin = imax;
            // Each period starts from rest, with relative displacement, velocity and acceleration
            // all zero.
            for (j = 0; j < 860; j++)
            {
                Sa[j] = 0; Sd[j] = 0; Sv[j] = 0;
                for (k = 0; k < 3; k++)
                {
                    ay[k] = 0; vy[k] = 0; y[k] = 0;
                }
                for (i = 0; i < imax; i++)
                {
                    // All three components are integrated at every step, whatever the value of
                    // vector. vector only decides which of them enter the peaks.
                    for (k = 0; k < 3; k++)
                    {
                        ae[k] = wave_in[i, k];
                        ay_temp = ay[k]; vy_temp = vy[k]; y_temp = y[k];
                        // This is the average-acceleration Newmark step for a single-degree
                        // oscillator with ω = 2π/T. 4πh/T equals 2hω, 4π²/T² equals ω², and the
                        // divisor is 1 + hω·dt + ω²dt²/4. ay is the relative acceleration.
                        ay[k] = -(ae[k] + 4 * PI * h[1] / T[j] * (vy_temp + ay_temp * dt / 2) + 4 * PI * PI / T[j] / T[j] * (y_temp + vy_temp * dt + ay_temp * dt * dt / 4))
                        / (1.0 + 2 * PI * h[1] / T[j] * dt + PI * PI / T[j] / T[j] * dt * dt);
                        vy[k] = vy_temp + (ay_temp + ay[k]) / 2 * dt;
                        y[k] = y_temp + vy_temp * dt + (ay_temp + ay[k]) * dt * dt / 4;
                    }
                    switch (vector)
                    {
                        case 0: //X方向
                            // Sa keeps the peak absolute acceleration ay+ae, while Sv and Sd keep
                            // the peak relative velocity and displacement.
                            if (Math.Abs(ay[0] + ae[0]) > Sa[j]) Sa[j] = Math.Abs(ay[0] + ae[0]);
                            if (Math.Abs(vy[0]) > Sv[j]) Sv[j] = Math.Abs(vy[0]);
                            if (Math.Abs(y[0]) > Sd[j]) Sd[j] = Math.Abs(y[0]);
                            break;
                        case 1:  //XYの同時振動
                            // The peak is the vector magnitude of the X and Y components at the
                            // same step, not the sum of separate peaks.
                            if (Math.Abs(Math.Sqrt((ay[0] + ae[0]) * (ay[0] + ae[0]) + (ay[1] + ae[1]) * (ay[1] + ae[1]))) > Sa[j])
                                Sa[j] = Math.Abs(Math.Sqrt((ay[0] + ae[0]) * (ay[0] + ae[0]) + (ay[1] + ae[1]) * (ay[1] + ae[1])));
                            if (Math.Abs(Math.Sqrt(vy[0] * vy[0] + vy[1] * vy[1])) > Sv[j]) Sv[j] = Math.Abs(Math.Sqrt(vy[0] * vy[0] + vy[1] * vy[1]));
                            if (Math.Abs(Math.Sqrt(y[0] * y[0] + y[1] * y[1])) > Sd[j]) Sd[j] = Math.Abs(Math.Sqrt(y[0] * y[0] + y[1] * y[1]));
                            break;
                        case 2:  //XYZの同時振動
                            if (Math.Abs(Math.Sqrt((ay[0] + ae[0]) * (ay[0] + ae[0]) + (ay[1] + ae[1]) * (ay[1] + ae[1]) + (ay[2] + ae[2]) * (ay[2] + ae[2]))) > Sa[j])
                                Sa[j] = Math.Abs(Math.Sqrt((ay[0] + ae[0]) * (ay[0] + ae[0]) + (ay[1] + ae[1]) * (ay[1] + ae[1]) + (ay[2] + ae[2]) * (ay[2] + ae[2])));
                            if (Math.Abs(Math.Sqrt(vy[0] * vy[0] + vy[1] * vy[1] + vy[2] * vy[2])) > Sv[j]) Sv[j] = Math.Abs(Math.Sqrt(vy[0] * vy[0] + vy[1] * vy[1] + vy[2] * vy[2]));
                            if (Math.Abs(Math.Sqrt(y[0] * y[0] + y[1] * y[1] + y[2] * y[2])) > Sd[j]) Sd[j] = Math.Abs(Math.Sqrt(y[0] * y[0] + y[1] * y[1] + y[2] * y[2]));
                            break;
                        // Any other vector value leaves Sa, Sv and Sd at zero for every period.
                        default:
                            break;
                    }
                }//i  
            }//j
        }//関数
        private void button12_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.OpenFileDialog ofd1 = new System.Windows.Forms.OpenFileDialog();
            ofd1.Filter = "Ai(*.csv)|*.csv|All files(*.*)|*.*";
            ofd1.Title = "Ai分布ﾌｧｲﾙを選んでください";
            // Cancelling the dialog leaves Ai_file.Text unchanged.
            if (ofd1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                Ai_file.Text = ofd1.FileName;
            }
        }
        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // The designer components container is disposed only when disposing is true and the
            // container exists, and then the base Form releases its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }//partial class form


}//namespace
