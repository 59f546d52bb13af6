/*
 * Fills per-node masses and per-panel strength values in the shared static arrays of mw, and links
 * springs to the panels that hold them. add_weight reads a weight file and spreads weights over
 * nodes, either by boxes or by height levels. species and grulamspecies turn a panel's species
 * name into a number and strength values, and species also derives a shear value through GetMedian
 * and CLTfs. convert_ID then copies panel values onto each spring whose two end nodes lie inside a
 * panel's box. init_array allocates the node and spring arrays these methods index, so it has to
 * run with the model's counts before any of them.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Button = System.Windows.Forms.Button;

namespace wallstat1
{
    public partial class input
    {


        /// <summary>
        /// Reads one of two formats, chosen by the first data row: a first field of "area" means
        /// weights given per box, anything else is taken as the level count fl and means weights
        /// given per level.
        /// </summary>
        public static void add_weight(string weight_file)
        {
            string[] lines;
            int i, j;
            double w_sum = 0;
            // Node counts per level, 100 slots, so the level format can hold at most 100 levels,
            // numbered 0 to 99.
            int[] cnt = new int[100];
            int w_inc;
            // Node counts per box, indexed from 1, so at most 9999 boxes fit in these arrays.
            int[] w_id = new int[10000];

            double[] w_val = new double[10000];
            double[] Wwx1 = new double[10000], Wwy1 = new double[10000], Wwz1 = new double[10000];
            double[] Wwx2 = new double[10000], Wwy2 = new double[10000], Wwz2 = new double[10000];

            System.IO.StreamReader r = new System.IO.StreamReader(weight_file, System.Text.Encoding.Default);

            //読込3
            lines = r.ReadLine().Split(mw.sep);
            // Only the first character is tested, so any first row starting with '#' is taken as a
            // title and dropped.
            if (lines[0].ToCharArray()[0] == '#')
            {
                lines = r.ReadLine().Split(mw.sep);          //タイトル１行読み捨て
            }

            // Every node mass is reset before either format writes, so repeated calls replace the
            // masses instead of adding to them.
            for (i = 1; i < mw.EleInc+1; i++) mw.mg[i] = 0;

            if (lines[0] == "area")
            {
                // In the area format the level count and heights are still stored in mw, but the
                // masses come from the boxes alone.
                fl = int.Parse(lines[1]);
                mw.floor_number = fl;

                lines = r.ReadLine().Split(mw.sep);
                for (i = 0; i <= fl; i++)
                {
                    d[i] = double.Parse(lines[i]);
                    mw.w_floor[i] = d[i];       //  高さ
                }

                w_inc = 0;
                // Each remaining row is one box, given as two opposite corners (x1, y1, z1, x2,
                // y2, z2) and a weight. A row with fewer than 7 fields shows a message and its
                // fields are not read, but its box number is still taken.
                while (r.Peek() > -1)
                {
                    w_inc++;
                    lines = r.ReadLine().Split(mw.sep);

                    if (lines.Length < 7)
                    {
                        MessageBox.Show("[weight] File Read Error");
                    }
                    else
                    {
                        Wwx1[w_inc] = double.Parse(lines[0]);
                        Wwy1[w_inc] = double.Parse(lines[1]);
                        Wwz1[w_inc] = double.Parse(lines[2]);
                        Wwx2[w_inc] = double.Parse(lines[3]);
                        Wwy2[w_inc] = double.Parse(lines[4]);
                        Wwz2[w_inc] = double.Parse(lines[5]);
                        w_val[w_inc] = double.Parse(lines[6]);
                    }
                }
                r.Close();

                //add weight
                for (i = 1; i <= w_inc; i++)    //ホールド回数チェック（質量の重複防止）
                {
                    w_id[i] = 0;
                }
                // First pass counts the nodes inside each box. Bounds are inclusive, and Min/Max
                // make the order in which the two corners are given irrelevant.
                for (i = 1; i < mw.EleInc+1; i++)
                {
                    for (j = 1; j <= w_inc; j++)
                    {
                        if ((mw.x[i] >= Math.Min(Wwx1[j], Wwx2[j]) && mw.x[i] <= Math.Max(Wwx1[j], Wwx2[j])) &&
                            (mw.y[i] >= Math.Min(Wwy1[j], Wwy2[j]) && mw.y[i] <= Math.Max(Wwy1[j], Wwy2[j])) &&
                            (mw.z[i] >= Math.Min(Wwz1[j], Wwz2[j]) && mw.z[i] <= Math.Max(Wwz1[j], Wwz2[j])))
                        {
                            w_id[j]++;
                        }
                    }
                }
                // Second pass gives each node an equal share of every box it lies in, so a box's
                // weight is split evenly over its nodes, and a node in two overlapping boxes gets
                // both shares. Example: a box of weight 12 holding 4 nodes adds 3 to each. w_id[j]
                // is at least 1 wherever it divides here, because the same test counted the node.
                for (i = 1; i < mw.EleInc + 1; i++)
                {
                    for (j = 1; j <= w_inc; j++)
                    {
                        if ((mw.x[i] >= Math.Min(Wwx1[j], Wwx2[j]) && mw.x[i] <= Math.Max(Wwx1[j], Wwx2[j])) &&
                            (mw.y[i] >= Math.Min(Wwy1[j], Wwy2[j]) && mw.y[i] <= Math.Max(Wwy1[j], Wwy2[j])) &&
                            (mw.z[i] >= Math.Min(Wwz1[j], Wwz2[j]) && mw.z[i] <= Math.Max(Wwz1[j], Wwz2[j])))
                        {
                            mw.mg[i] += w_val[j] / w_id[j];
                        }
                    }
                }
                // Nodes inside no box, and nodes with small shares, are raised to 0.05, so no node
                // mass stays zero in this format; the level format has no such floor.
                for (i = 1; i < mw.EleInc + 1; i++)
                {
                    if (mw.mg[i] < 0.05)
                    {
                        mw.mg[i] = 0.05;
                    }
                }
            }
            else
            {
                // Level format: the next row holds fl+1 heights d[0..fl], and the row after it
                // holds fl+1 weights, one per level.
                fl = int.Parse(lines[0]);
                mw.floor_number = fl;

                lines = r.ReadLine().Split(mw.sep);
                for (i = 0; i <= fl; i++)
                {
                    d[i] = double.Parse(lines[i]);
                    mw.w_floor[i] = d[i];       //  高さ
                }

                lines = r.ReadLine().Split(mw.sep);
                for (i = 0; i <= fl; i++)
                {
                    w[i] = double.Parse(lines[i]);
                    mw.w_weight[i] = w[i];
                }
                r.Close();

                for (i = 0; i < 100; i++)
                {
                    cnt[i] = 0;
                }
                // Each node is put in a level by its z, with boundaries halfway between
                // neighbouring heights. Example with heights 0, 3, 6 (fl = 2): level 0 takes z
                // from just below 0 up to 1.5, level 1 takes 1.5 up to 4.5, and level 2 takes 4.5
                // and above. A node lower than d[0] - 0.0001 is in no level and keeps mass 0.
                for (i = 1; i < mw.EleInc+1; i++)
                {
                    if (mw.z[i] > d[0] - 0.0001 && mw.z[i] < (d[0] + d[1]) / 2) cnt[0]++;
                    for (j = 1; j < fl; j++)
                    {
                        if (mw.z[i] >= (d[j] + d[j - 1]) / 2 && mw.z[i] < (d[j + 1] + d[j]) / 2) cnt[j]++;
                    }
                    if (mw.z[i] >= (d[fl] + d[fl - 1]) / 2) cnt[fl]++;
                }
                w_sum = 0;
                // Each node gets its level's weight divided by that level's node count, so the
                // level total is kept: weight 30 over 10 nodes gives 3 per node. The divisor is
                // nonzero wherever it is used, because the node being assigned was counted.
                for (i = 1; i < mw.EleInc+1; i++)
                {
                    if (mw.z[i] > d[0] - 0.0001 && mw.z[i] < (d[0] + d[1]) / 2) mw.mg[i] = w[0] / cnt[0];
                    for (j = 1; j < fl; j++)
                    {
                        if (mw.z[i] >= (d[j] + d[j - 1]) / 2 && mw.z[i] < (d[j + 1] + d[j]) / 2) mw.mg[i] = w[j] / cnt[j];
                    }
                    if (mw.z[i] >= (d[fl] + d[fl - 1]) / 2) mw.mg[i] = w[fl] / cnt[fl];
                    w_sum += mw.mg[i];
                }
            }
        }

        /// <summary>
        /// Returns the middle of three values. With ties the shared value comes back: (2, 5, 2)
        /// fails the first test and returns x = 2 from the second.
        /// </summary>
        private static double GetMedian(double x, double y, double z)
        {
            if ((x <= y && y <= z) || (z <= y && y <= x))
                return y;
            if ((y <= x && x <= z) || (z <= x && x <= y))
                return x;

            return z;
        }

        /// <summary>
        /// Sets the species number and strength values for CLT panel i from its species name and
        /// the layer code in its parameter name, then derives its shear value with CLTfs. Any name
        /// other than the four listed is rewritten to すぎ with number 1, so later reads of c_species
        /// see the default name.
        /// </summary>
        public static void species(int i)
        {


            //樹種番号設定
            if (mw.c_species[i] == "ひのき") spcicesparm[i] = 2;
            else if (mw.c_species[i] == "からまつ") spcicesparm[i] = 3;
            else if (mw.c_species[i] == "つが") spcicesparm[i] = 4;
            else if (mw.c_species[i] == "おうしゅうあかまつ") spcicesparm[i] = 5;
            else
            {
                spcicesparm[i] = 1;
                mw.c_species[i] = "すぎ";
            }

            //中層パネル壁：基準強度(N/m2)
            if (mw.c_species[i] == "ひのき" || mw.c_species[i] == "からまつ")
            {
                // Only this branch also writes p_Fcv of the panel's parameter; the 6000 branch
                // leaves p_Fcv as it was.
                mw.c_Fcv[i] = 7800;
                mw.p_Fcv[mw.c_ParmID[i]] = 7800;
            }
            else
            {
                mw.c_Fcv[i] = 6000;
            }


            //といちパネル壁：垂直方向・水平方向曲げ強度(N/mm2)
            if (mw.c_species[i] == "ひのき" || mw.c_species[i] == "からまつ")
            {
                mw.c_fv_lam_0[i] = 3.6E6;
                mw.c_fv_lam_90[i] = 1.08E7;
                mw.c_fv_tor[i] = 4.7E6;
                mw.c_fR[i] = 1.5E6;
            }
            else if (mw.c_species[i] == "つが")
            {
                mw.c_fv_lam_0[i] = 3.3E6;
                mw.c_fv_lam_90[i] = 9.9E6;
                mw.c_fv_tor[i] = 3.0E6;
                mw.c_fR[i] = 1.8E6;
            }
            else if (mw.c_species[i] == "おうしゅうあかまつ")
            {
                mw.c_fv_lam_0[i] = 3.0E6;
                mw.c_fv_lam_90[i] = 9.0E6;
                mw.c_fv_tor[i] = 3.0E6;
                mw.c_fR[i] = 1.6E6;
            }
            else
            {
                mw.c_fv_lam_0[i] = 2.7E6;
                mw.c_fv_lam_90[i] = 8.1E6;
                mw.c_fv_tor[i] = 3.0E6;
                mw.c_fR[i] = 1.5E6;
            }

            //中層パネル壁：幅寸法係数
            mw.c_bk5[i] = 0.75;

            // L is the median of the panel's three box extents. A wall panel's box is flat in one
            // direction, so its extent there is 0 and the median is the shorter in-plane side: a 4
            // x 0 x 2.5 box gives L = 2.5.
            double L;
            double mm = 10.0;

            double lx = Math.Max(mw.c_x1[i], mw.c_x2[i]) - Math.Min(mw.c_x1[i], mw.c_x2[i]);
            double ly = Math.Max(mw.c_y1[i], mw.c_y2[i]) - Math.Min(mw.c_y1[i], mw.c_y2[i]);
            double lz = Math.Max(mw.c_z1[i], mw.c_z2[i]) - Math.Min(mw.c_z1[i], mw.c_z2[i]);
            L = GetMedian(lx, ly, lz);
            // The width is capped at 10, and c_m counts 0.12-wide strips, rounded up. L = 2.5
            // gives ceil(20.83) = 21, any L of 10 or more gives ceil(83.33) = 84, and any L from
            // just above 0 to 0.12 gives 1.
            if (mm > L) mm = L;
            mw.c_m[i] = Math.Ceiling(mm / 0.12);                       //幅はみ出し枚数

            mw.c_b2[i] = 0.12;   //《CLTパネル》短期基準せん断力許容面内せん断強度計算用CLTパネル幅

            // The layer code is found by substring in the parameter name and tested in this order;
            // a name matching none of the five codes gets the values of the last branch.
            if (mw.parm_name[mw.c_ParmID[i]].Contains("3_3"))        // ３層３プライ
            {
                mw.c_nca[i] = 2;
                mw.c_tnet[i] = 0.03;
                mw.c_tgross[i] = 0.06;
            }
            else if (mw.parm_name[mw.c_ParmID[i]].Contains("3_4"))      // ３層４プライ
            {
                mw.c_nca[i] = 3;
                mw.c_tnet[i] = 0.06;
                mw.c_tgross[i] = 0.06;
            }
            else if (mw.parm_name[mw.c_ParmID[i]].Contains("5_5"))      // ５層５プライ
            {
                mw.c_nca[i] = 4;
                mw.c_tnet[i] = 0.06;
                mw.c_tgross[i] = 0.09;
            }
            else if (mw.parm_name[mw.c_ParmID[i]].Contains("5_7"))      // ５層７プライ
            {
                mw.c_nca[i] = 4;
                mw.c_tnet[i] = 0.06;
                mw.c_tgross[i] = 0.15;
            }
            else if (mw.parm_name[mw.c_ParmID[i]].Contains("7_7"))      // ７層7プライ
            {
                mw.c_nca[i] = 6;
                mw.c_tnet[i] = 0.09;
                mw.c_tgross[i] = 0.12;
            }
            else                                              // ７層９プライ
            {
                mw.c_nca[i] = 8;
                mw.c_tnet[i] = 0.12;
                mw.c_tgross[i] = 0.15;
            }

            // CLTfs reads every value set above, so this call has to come after them; the second
            // column gets the same value.
            mw.c_Fs[i, 0] = CLTfs(mw.c_fv_lam_0[i], mw.c_fv_lam_90[i], mw.c_fv_tor[i], mw.c_fR[i],mw.c_nca[i], mw.c_b2[i], mw.c_tnet[i], mw.c_tgross[i], mw.c_m[i], mw.c_bk5[i]);   // 短期基準せん断力
            mw.c_Fs[i, 1] = mw.c_Fs[i, 0];              //面内せん断長期許容応力度

        }

        //グローラム
        public static void grulamspecies(int i)
        {
            //樹種番号設定
            if (mw.f_species[i] == "からまつ")
            {
                // Glulam panel i gets number 3 for からまつ and 2 for ひのき. Any other name is rewritten
                // to すぎ with number 1 and the lower values 2700, 2100 and 6000 in place of 3600,
                // 3000 and 7800.
                Grulamspcicesparm[i] = 3;
                mw.f_Fs[i] = 3600;
                mw.f_Fs2[i] = 3000;     //「枠組壁工法における合板パネルの面外地震力ライブラリー等の整備業務」の報告書　（財）日本住宅・木材技術センター　P52
                mw.f_Fcv[i] = 7800;     //合板パネル壁基準強度から流用
            }
            else if (mw.f_species[i] == "ひのき")
            {
                Grulamspcicesparm[i] = 2;
                mw.f_Fs[i] = 3600;
                mw.f_Fs2[i] = 3000;     //「枠組壁工法における合板パネルの面外地震力ライブラリー等の整備業務」の報告書　（財）日本住宅・木材技術センター　P52
                mw.f_Fcv[i] = 7800;     //合板パネル壁基準強度から流用
            }
            else
            {
                mw.f_species[i] = "すぎ";
                Grulamspcicesparm[i] = 1;
                mw.f_Fs[i] = 2700;
                mw.f_Fs2[i] = 2100;     //「枠組壁工法における合板パネルの面外地震力ライブラリー等の整備業務」の報告書　（財）日本住宅・木材技術センター　P52
                mw.f_Fcv[i] = 6000;     //合板パネル壁基準強度から流用
            }
        }

        /// <summary>
        /// Links spring i to the panels whose axis-aligned box holds both of its end nodes, judged
        /// by the nodes' coordinates x0, y0, z0. Each loop visits every panel and overwrites on
        /// each match, so with overlapping boxes the highest-numbered matching panel wins, and a
        /// spring matching none keeps whatever those fields held. The CLT values copied here are
        /// the ones species writes, so species has to have run for those panels first.
        /// </summary>
        public static void convert_ID(int i)
        {
            int j;
            double L;

            //CLTパネルの割当て
            for (j = 1; j <= mw.c_Inc; j++)
            {
                // Only type 1000 springs take CLT panel values. Bounds are inclusive with no
                // tolerance, so a node lying exactly on a box face still counts.
                if ((mw.typ[i] == 1000) && (Math.Min(mw.c_z1[j], mw.c_z2[j]) <= Math.Min(mw.z0[mw.S_i[i]], mw.z0[mw.S_j[i]])) &&
                    (Math.Max(mw.c_z1[j], mw.c_z2[j]) >= Math.Max(mw.z0[mw.S_i[i]], mw.z0[mw.S_j[i]])) &&
                    (Math.Min(mw.c_y1[j], mw.c_y2[j]) <= Math.Min(mw.y0[mw.S_i[i]], mw.y0[mw.S_j[i]])) &&
                    (Math.Max(mw.c_y1[j], mw.c_y2[j]) >= Math.Max(mw.y0[mw.S_i[i]], mw.y0[mw.S_j[i]])) &&
                    (Math.Min(mw.c_x1[j], mw.c_x2[j]) <= Math.Min(mw.x0[mw.S_i[i]], mw.x0[mw.S_j[i]])) &&
                    (Math.Max(mw.c_x1[j], mw.c_x2[j]) >= Math.Max(mw.x0[mw.S_i[i]], mw.x0[mw.S_j[i]])))
                {
                    // axis follows the panel's plane. A panel with equal x ends passes c_type on
                    // unchanged; one with equal y ends swaps 0 and 1 and leaves axis untouched for
                    // any other c_type.
                    if (mw.c_x1[j] - mw.c_x2[j] == 0) mw.axis[i] = mw.c_type[j];
                    if (mw.c_y1[j] - mw.c_y2[j] == 0)
                    {
                        if (mw.c_type[j] == 0) mw.axis[i] = 1;
                        else if (mw.c_type[j] == 1) mw.axis[i] = 0;
                    }

                    mw.species[i] = mw.c_species[j];
                    mw.Fcv[i] = mw.c_Fcv[j];

                    mw.Fs[i, 0] = mw.c_Fs[j, 0];
                    mw.Fs[i, 1] = mw.c_Fs[j, 1];

                    // L is the panel's length in plan (x and y only), so z differences are
                    // ignored. Example: L = 4, T_d[j,3] = 0.5 and P_d[j,1] = 0.3 give c_R = 0.9 *
                    // 3.5 / 4 = 0.7875.
                    L = Math.Sqrt((mw.c_x2[j] - mw.c_x1[j]) * (mw.c_x2[j] - mw.c_x1[j]) + (mw.c_y2[j] - mw.c_y1[j]) * (mw.c_y2[j] - mw.c_y1[j]));
                    mw.c_R[i] = (1.0 - mw.P_d[j, 1] / 3) * (L - mw.T_d[j, 3]) / L;
                }
            }

            //グローラムパネル
            for (j = 1; j <= mw.f_Inc; j++)
            {
                // Type 1 springs inside a glulam panel's box take only its species name.
                if ((mw.typ[i] == 1) && (Math.Min(mw.f_z1[j], mw.f_z2[j]) <= Math.Min(mw.z0[mw.S_i[i]], mw.z0[mw.S_j[i]])) &&
                    (Math.Max(mw.f_z1[j], mw.f_z2[j]) >= Math.Max(mw.z0[mw.S_i[i]], mw.z0[mw.S_j[i]])) &&
                    (Math.Min(mw.f_y1[j], mw.f_y2[j]) <= Math.Min(mw.y0[mw.S_i[i]], mw.y0[mw.S_j[i]])) &&
                    (Math.Max(mw.f_y1[j], mw.f_y2[j]) >= Math.Max(mw.y0[mw.S_i[i]], mw.y0[mw.S_j[i]])) &&
                    (Math.Min(mw.f_x1[j], mw.f_x2[j]) <= Math.Min(mw.x0[mw.S_i[i]], mw.x0[mw.S_j[i]])) &&
                    (Math.Max(mw.f_x1[j], mw.f_x2[j]) >= Math.Max(mw.x0[mw.S_i[i]], mw.x0[mw.S_j[i]])))
                {
                    mw.species[i] = mw.f_species[j];
                }
            }

            //あと施工せん断ボルトの割当て
            for (j = 1; j <= mw.c_Inc; j++)
            {
                // Types 2200 to 2202 match a CLT panel box widened by 0.1 on every side, so end
                // nodes slightly outside the panel still find it. springCLT stores the panel
                // number itself, not copied values.
                if ((mw.typ[i] == 2200 || mw.typ[i] == 2201 || mw.typ[i] == 2202) &&
                    (Math.Min(mw.c_z1[j], mw.c_z2[j]) - 0.1 <= Math.Min(mw.z0[mw.S_i[i]], mw.z0[mw.S_j[i]])) &&
                    (Math.Max(mw.c_z1[j], mw.c_z2[j]) + 0.1 >= Math.Max(mw.z0[mw.S_i[i]], mw.z0[mw.S_j[i]])) &&
                    (Math.Min(mw.c_y1[j], mw.c_y2[j]) - 0.1 <= Math.Min(mw.y0[mw.S_i[i]], mw.y0[mw.S_j[i]])) &&
                    (Math.Max(mw.c_y1[j], mw.c_y2[j]) + 0.1 >= Math.Max(mw.y0[mw.S_i[i]], mw.y0[mw.S_j[i]])) &&
                    (Math.Min(mw.c_x1[j], mw.c_x2[j]) - 0.1 <= Math.Min(mw.x0[mw.S_i[i]], mw.x0[mw.S_j[i]])) &&
                    (Math.Max(mw.c_x1[j], mw.c_x2[j]) + 0.1 >= Math.Max(mw.x0[mw.S_i[i]], mw.x0[mw.S_j[i]])))
                {
                    mw.springCLT[i] = j;
                }
            }
        }

        //CLT短期基準せん断力 CLT短期基準せん断力簡略計算法Q11支持法に準拠
        private static double CLTfs(double f0, double f90, double ftor, double fR, double nca, double b, double tnet, double tgross, double m, double k5)
        {
            //f1:繊維方向④の基準強度
            //f2:繊維方向③の基準強度
            //fmin:小さい方の基準強度
            double f1 = f0;           // 繊維方向がｔ３の基準強度 N/mm2
            // f2 scales f90 by the net share of the thickness. For 3_3 with ひのき, 1.08E7 * 0.03 /
            // 0.06 = 5.4E6, which is above f0 = 3.6E6, so fmin = 3.6E6.
            double f2 = f90 * tnet / tgross;     // 繊維方向がｔ２の基準強度 N/mm2

            //比較後基準強度:小さい方の基準強度 N/mm2
            double fmin = Math.Min(f1, f2);

            // 計算値 N/mm2
            double num = b * nca / 2.0 / tgross * k5 / ((1.0 / ftor) * (1.0 - (1.0 / m / m)) + (2.0 / fR) * (1.0 / m - 1.0 / m / m));

            // The result is the smaller of fmin and num. With m = 1 both terms of num's divisor
            // are 0, so num is positive infinity and fmin is returned.
            return Math.Min(fmin, num);
        }

        /// <summary>
        /// All arrays get one extra slot because nodes and springs are indexed from 1. UnitID gets
        /// two slots per node. The GL arrays have a fixed size that does not depend on EleInc; they
        /// hold no run, so Read_Nmax (the run's step count the viewer draws them by) goes back to 0.
        /// </summary>
        public static void init_array(int EleInc, int SprInc)
        {
            mw.GL_x = new double[1000 + 1];
            mw.GL_y = new double[1000 + 1];
            mw.GL_z = new double[1000 + 1];
            mw.Read_Nmax = 0;
            mw.UnitID = new int[EleInc * 2 + 1];
            mw.MemberID = new int[EleInc + 1];
            // Each call replaces the arrays with new zero-filled ones, so all earlier node data is
            // lost. add_weight and convert_ID index these arrays from 1 up to EleInc or SprInc, so
            // the counts passed here must match the model they read.
            mw.x = new double[EleInc + 1];
            mw.y = new double[EleInc + 1]; ;
            mw.z = new double[EleInc + 1]; ;
            mw.dx = new double[EleInc + 1]; ;
            mw.dy = new double[EleInc + 1]; ;
            mw.dz = new double[EleInc + 1]; ;
            mw.vx = new double[EleInc + 1]; ;
            mw.vy = new double[EleInc + 1]; ;
            mw.vz = new double[EleInc + 1]; ;
            mw.fx = new double[EleInc + 1]; ;
            mw.fy = new double[EleInc + 1]; ;
            mw.fz = new double[EleInc + 1];

            mw.tx = new double[EleInc + 1];
            mw.ty = new double[EleInc + 1];
            mw.tz = new double[EleInc + 1];
            mw.dtx = new double[EleInc + 1];
            mw.dty = new double[EleInc + 1];
            mw.dtz = new double[EleInc + 1];
            mw.vtx = new double[EleInc + 1];
            mw.vty = new double[EleInc + 1];
            mw.vtz = new double[EleInc + 1];

            mw.mx = new double[EleInc + 1];
            mw.my = new double[EleInc + 1]; ;
            mw.mz = new double[EleInc + 1]; ;
            mw.mg = new double[EleInc + 1]; ;
            mw.b = new double[EleInc + 1]; ;
            mw.h = new double[EleInc + 1];

            mw.x0 = new double[EleInc + 1];
            mw.y0 = new double[EleInc + 1];
            mw.z0 = new double[EleInc + 1];
            mw.ax0 = new double[EleInc + 1];
            mw.ay0 = new double[EleInc + 1];
            mw.az0 = new double[EleInc + 1];

            mw.atx0 = new double[EleInc + 1];
            mw.aty0 = new double[EleInc + 1];
            mw.atz0 = new double[EleInc + 1];
            mw.fric = new int[EleInc + 1];
            mw.Side_ParmID = new int[EleInc + 1];
            mw.Side_ParmIDb = new int[EleInc + 1];

            // Spring arrays. convert_ID uses S_i and S_j as node indices into x0, y0 and z0, and
            // tests typ to choose which panel loop applies.
            mw.S_i = new int[SprInc + 1];
            mw.S_j = new int[SprInc + 1];
            mw.ParmID = new int[SprInc + 1];
            mw.typ = new int[SprInc + 1];
            mw.br = new int[SprInc + 1];
            mw.p1 = new int[SprInc + 1];
            mw.p2 = new int[SprInc + 1];
            mw.S_t = new double[SprInc + 1];
            mw.mr = new double[SprInc + 1];
            mw.un = new double[SprInc + 1];
            mw.us = new double[SprInc + 1];
            mw.en = new double[SprInc + 1];
            mw.fn = new double[SprInc + 1];
            mw.D0 = new double[SprInc + 1];
            mw.f = new int[SprInc + 1];
            mw.unMax = new double[SprInc + 1];
            mw.unMin = new double[SprInc + 1];
            mw.enMax = new double[SprInc + 1];
            mw.enMin = new double[SprInc + 1];
            mw.lx0 = new double[SprInc + 1];
            mw.mx0 = new double[SprInc + 1];
            mw.nx0 = new double[SprInc + 1];
            mw.ly0 = new double[SprInc + 1];
            mw.my0 = new double[SprInc + 1];
            mw.ny0 = new double[SprInc + 1];
            mw.lz0 = new double[SprInc + 1];
            mw.mz0 = new double[SprInc + 1];
            mw.nz0 = new double[SprInc + 1];
            mw.px1 = new double[SprInc + 1];
            mw.px2 = new double[SprInc + 1];
            mw.py1 = new double[SprInc + 1];
            mw.py2 = new double[SprInc + 1];
            mw.pz1 = new double[SprInc + 1];
            mw.pz2 = new double[SprInc + 1];
            mw.mx1 = new double[SprInc + 1];
            mw.mx2 = new double[SprInc + 1];
            mw.my1 = new double[SprInc + 1];
            mw.my2 = new double[SprInc + 1];
            mw.mz1 = new double[SprInc + 1];
            mw.mz2 = new double[SprInc + 1];
            mw.u1 = new double[SprInc + 1];
            mw.u2 = new double[SprInc + 1];
            mw.v1 = new double[SprInc + 1];
            mw.v2 = new double[SprInc + 1];
            mw.w1 = new double[SprInc + 1];
            mw.w2 = new double[SprInc + 1];
            mw.tx1 = new double[SprInc + 1];
            mw.tx2 = new double[SprInc + 1];
            mw.ty1 = new double[SprInc + 1];
            mw.ty2 = new double[SprInc + 1];
            mw.tz1 = new double[SprInc + 1];
            mw.tz2 = new double[SprInc + 1];
            mw.ry1 = new double[SprInc + 1];
            mw.ry2 = new double[SprInc + 1];
            mw.rz1 = new double[SprInc + 1];
            mw.rz2 = new double[SprInc + 1];
            mw.pf_y1 = new int[SprInc + 1];
            mw.pf_y2 = new int[SprInc + 1];
            mw.pf_z1 = new int[SprInc + 1];
            mw.pf_z2 = new int[SprInc + 1];
            mw.mf_y1 = new int[SprInc + 1];
            mw.mf_y2 = new int[SprInc + 1];
            mw.mf_z1 = new int[SprInc + 1];
            mw.mf_z2 = new int[SprInc + 1];
            mw.down_y1 = new int[SprInc + 1];
            mw.down_y2 = new int[SprInc + 1];
            mw.down_z1 = new int[SprInc + 1];
            mw.down_z2 = new int[SprInc + 1];
            mw.Mpy1_max = new double[SprInc + 1];
            mw.Mpy1_min = new double[SprInc + 1];
            mw.Mpy2_max = new double[SprInc + 1];
            mw.Mpy2_min = new double[SprInc + 1];
            mw.Mpz1_max = new double[SprInc + 1];
            mw.Mpz1_min = new double[SprInc + 1];
            mw.Mpz2_max = new double[SprInc + 1];
            mw.Mpz2_min = new double[SprInc + 1];
        }



    }
}
