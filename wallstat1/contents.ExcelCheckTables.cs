using System;
namespace wallstat1
{
    public partial class contents : System.Windows.Forms.Form
    {
        /// <summary>
        /// Writes the check table selected by location, either "Wall" for members or "Tens" for
        /// joint hardware, starting just below a.currentRow. Any other location writes nothing and
        /// only advances a.currentRow by one. Ptype 0 selects the 1.5 divisors and the strength and
        /// force headers; Ptype 1 selects divisors of 1 and the deformation headers. a is passed by
        /// ref because every row written moves a.currentRow forward.
        /// </summary>
        private static void excel_checktable(int roottype, string location, int Ptype, string Direction, int Size, ref excel_writer a)
        {
            dammy1 = true;

            int i = new int();
            int j = new int();
            int k = new int();


            on_off1.FontSize = Size / 1;
            on_off1.MinimumDefSize = 1;

            // Ptype 0 maps to combo3index 2 and Ptype 1 to combo3index 1. Any other Ptype leaves
            // combo3index at its previous value.
            if (Ptype == 0)
            {
                Movie.Movieins.combo3index = Ptype + 2;
            }
            else if (Ptype == 1)
            {
                Movie.Movieins.combo3index = Ptype;
            }
            Movie.Movieins.combo2index = 2;
            Movie.Movieins.comboBox2_UpDate();
            Movie.Movieins.label22Visible = false;
            Movie.Movieins.label22Visible = true;

            on_off1.SprMoment2 = true;
            on_off1.SprMoment3 = true;
            on_off1.SprMoment = true;
            on_off1.SprMomentV = true;

            on_off1.SprMoment2 = true;
            on_off1.SprMomentV2 = true;
            on_off1.SprShear = true;
            on_off1.SprShearV = true;
            on_off1.SprShear2 = true;
            on_off1.SprShearV2 = true;
            on_off1.SprAxial = true;
            on_off1.SprAxialV = true;


            if (Ptype == 0)
            {
                Movie.Movieins.combo3index = Ptype + 2;
            }
            else if (Ptype == 1)
            {
                Movie.Movieins.combo3index = Ptype;
            }
            Movie.Movieins.Movie_refresh();

            a.currentRow += 1;

            switch (location)
            {
                case "Wall":     //壁の出力


                    on_off1.FontSize = Size / 1;
                    on_off1.MinimumDefSize = 1;

                    if (Ptype == 0)
                    {
                        Movie.Movieins.combo3index = Ptype + 2;
                    }
                    else if (Ptype == 1)
                    {
                        Movie.Movieins.combo3index = Ptype;
                    }

                    Movie.Movieins.combo2index = 2;
                    Movie.Movieins.comboBox2_UpDate();
                    Movie.Movieins.label22Visible = false;
                    Movie.Movieins.label22Visible = true;


                    on_off1.SprMoment2 = true;
                    on_off1.SprMoment3 = true;
                    on_off1.SprMoment = true;
                    on_off1.SprMomentV = true;
                    on_off1.SprMoment2 = true;
                    on_off1.SprMomentV2 = true;
                    on_off1.SprShear = true;
                    on_off1.SprShearV = true;
                    on_off1.SprShear2 = true;
                    on_off1.SprShearV2 = true;
                    on_off1.SprAxial = true;
                    on_off1.SprAxialV = true;


                    if (Ptype == 0)
                    {
                        Movie.Movieins.combo3index = Ptype + 2;
                    }
                    else if (Ptype == 1)
                    {
                        Movie.Movieins.combo3index = Ptype;
                    }

                    Movie.Movieins.Movie_refresh();

                    k = 0;
                    for (i = 1; i <= mw.SprInc; i++)
                    {
                        input.convert_ID(i);

                        if (System.Math.Abs(mw.z0[mw.S_j[i]] - mw.z0[mw.S_i[i]]) > 0.010000 & mw.typ[i] == 1000)
                        {
                            k = k + 1;
                        }
                    }

                    a.currentRow += 1;

                    // This header spans two rows. "位置" goes one row lower than the group titles,
                    // and the detail labels follow on the next row after the increment.
                    a.xlSheet.Cells[a.currentRow + 2, 1] = "位置";
                    a.xlSheet.Cells[a.currentRow + 1, 2] = "断面";
                    a.xlSheet.Cells[a.currentRow + 1, 7] = "基準強度";
                    a.xlSheet.Cells[a.currentRow + 1, 8] = "計算用材料強度";
                    a.xlSheet.Cells[a.currentRow + 1, 9] = "設計用応力";
                    a.xlSheet.Cells[a.currentRow + 1, 10] = "検定";


                    a.currentRow += 1;

                    a.xlSheet.Cells[a.currentRow + 1, 2] = "サイズ mm×mm\n樹種\n使用環境区分\n欠損の有無\n切り欠きの深さ";
                    a.xlSheet.Cells[a.currentRow + 1, 3] = "ラミナ厚 mm\n燃えしろ mm\n強軸方向座屈長さ mm\n弱軸方向座屈長さ mm\n材芯の曲率半径(湾曲材)";
                    a.xlSheet.Cells[a.currentRow + 1, 4] = "細長比制限\n方向\n寸法調整係数 Kz\n含水率影響係数 Km";
                    a.xlSheet.Cells[a.currentRow + 1, 5] = "引張検定用断面積A mm2\n引張検定用断面積A mm2\n曲げ検定用断面二次係数Zex mm3\n曲げ検定用断面二次係数Zey mm3";
                    a.xlSheet.Cells[a.currentRow + 1, 6] = "細長比 λ\n横座屈係数 Ck\n横座屈補正係数 Cb\n横座屈細長比 Cs\n断面二次半径i mm\n低減係数R";
                    a.xlSheet.Cells[a.currentRow + 1, 7] = "fc mm2\nft mm2\nfbx-x mm2\nfsx-x mm2";
                    a.xlSheet.Cells[a.currentRow + 1, 8] = "Fc mm2\nFt mm2\nFbx-x mm2\nFsx-x mm2\nKd mm2";
                    a.xlSheet.Cells[a.currentRow + 1, 9] = "T kN\nC kN\nMb kNm\nQx kN";
                    a.xlSheet.Cells[a.currentRow + 1, 10] = "曲げ圧縮\n曲げ引張\nせん断\nOKorNG";

                    if (Ptype == 0)
                    {
                        Movie.Movieins.combo3index = Ptype + 2;
                    }
                    else if (Ptype == 1)
                    {
                        Movie.Movieins.combo3index = Ptype;
                    }

                    Movie.Movieins.Movie_refresh();

                    // Floor bands run from w_floor[j] to w_floor[j + 1] for j = 0..floor_number,
                    // so w_floor needs floor_number + 2 entries. The overlap test is inclusive at
                    // both ends. A member that reaches into several bands, or ends exactly on a
                    // floor level, is listed once for each band it touches.
                    for (j = 0; j <= mw.floor_number; j++)
                    {
                        for (i = 1; i <= mw.SprInc; i++)
                        {

                            if (System.Math.Abs(mw.z0[mw.S_j[i]] - mw.z0[mw.S_i[i]]) > 0.010000 & mw.typ[i] == 1000)
                            {
                                if (!(System.Math.Min(mw.z0[mw.S_i[i]], mw.z0[mw.S_j[i]]) <= mw.w_floor[j + 1] & System.Math.Max(mw.z0[mw.S_i[i]], mw.z0[mw.S_j[i]]) >= mw.w_floor[j]))
                                {
                                    continue;
                                }

                                // The header is repeated whenever (currentRow - 1) is a multiple
                                // of pageRow. With pageRow 50 this happens at rows 1, 51, 101 and
                                // so on.
                                if ((a.currentRow - 1) % a.pageRow == 0)
                                {
                                    a.currentRow += 1;

                                    a.xlSheet.Cells[a.currentRow + 2, 1] = "位置";
                                    a.xlSheet.Cells[a.currentRow + 1, 2] = "断面";
                                    a.xlSheet.Cells[a.currentRow + 1, 7] = "基準強度";
                                    a.xlSheet.Cells[a.currentRow + 1, 8] = "計算用材料強度";
                                    a.xlSheet.Cells[a.currentRow + 1, 9] = "設計用応力";
                                    a.xlSheet.Cells[a.currentRow + 1, 10] = "検定";

                                    a.currentRow += 1;

                                    a.xlSheet.Cells[a.currentRow + 1, 2] = "サイズ mm×mm\n樹種\n使用環境区分\n欠損の有無\n切り欠きの深さ";
                                    a.xlSheet.Cells[a.currentRow + 1, 3] = "ラミナ厚 mm\n燃えしろ mm\n強軸方向座屈長さ mm\n弱軸方向座屈長さ mm\n材芯の曲率半径(湾曲材)";
                                    a.xlSheet.Cells[a.currentRow + 1, 4] = "細長比制限\n方向\n寸法調整係数 Kz\n含水率影響係数 Km";
                                    a.xlSheet.Cells[a.currentRow + 1, 5] = "引張検定用断面積A mm2\n引張検定用断面積A mm2\n曲げ検定用断面二次係数Zex mm3\n曲げ検定用断面二次係数Zey mm3";
                                    a.xlSheet.Cells[a.currentRow + 1, 6] = "細長比 λ\n横座屈係数 Ck\n横座屈補正係数 Cb\n横座屈細長比 Cs\n断面二次半径i mm\n低減係数R";
                                    a.xlSheet.Cells[a.currentRow + 1, 7] = "fc mm2\nft mm2\nfbx-x mm2\nfsx-x mm2";
                                    a.xlSheet.Cells[a.currentRow + 1, 8] = "Fc mm2\nFt mm2\nFbx-x mm2\nFsx-x mm2\nKd mm2";
                                    a.xlSheet.Cells[a.currentRow + 1, 9] = "T kN\nC kN\nMb kNm\nQx kN";
                                    a.xlSheet.Cells[a.currentRow + 1, 10] = "曲げ圧縮\n曲げ引張\nせん断\nOKorNG";
                                }

                                // A section with b >= h is labelled an X-direction wall and one
                                // with b < h a Y-direction wall. Exactly one branch runs, so each
                                // listed member takes exactly one new row.
                                if (mw.b[mw.S_i[i]] >= mw.h[mw.S_i[i]])
                                {
                                    if (System.Math.Min(mw.z0[mw.S_i[i]], mw.z0[mw.S_j[i]]) <= mw.w_floor[j + 1] & System.Math.Max(mw.z0[mw.S_i[i]], mw.z0[mw.S_j[i]]) >= mw.w_floor[j])
                                    {
                                        a.currentRow += 1;

                                        a.xlSheet.Cells[a.currentRow + 1, 1] = j + 1 + "階\nX方向壁\nX:" + mw.x0[mw.S_i[i]] + "\nY:" + mw.y0[mw.S_i[i]];
                                    }
                                }
                                if (mw.b[mw.S_i[i]] < mw.h[mw.S_i[i]])
                                {
                                    if (System.Math.Min(mw.z0[mw.S_i[i]], mw.z0[mw.S_j[i]]) <= mw.w_floor[j + 1] & System.Math.Max(mw.z0[mw.S_i[i]], mw.z0[mw.S_j[i]]) >= mw.w_floor[j])
                                    {
                                        a.currentRow += 1;

                                        a.xlSheet.Cells[a.currentRow + 1, 1] = j + 1 + "階\nY方向壁\nX:" + mw.x0[mw.S_i[i]] + "\nY:" + mw.y0[mw.S_i[i]];
                                    }
                                }
                                // b and h are multiplied by 1000 for the mm column, so 0.12 ×
                                // 0.105 prints as 120×105. The remaining lines of this cell are
                                // fixed text.
                                a.xlSheet.Cells[a.currentRow + 1, 2] = System.Math.Round(mw.b[mw.S_i[i]] * 1000.0, 2) + "×" + System.Math.Round(mw.h[mw.S_i[i]] * 1000.0, 2) + "\n" + mw.species[i] + "\nⅢ(未)\nなし\n-";


                                double mm = new double();
                                // mm is the straight distance between the two end nodes. It is
                                // written ×1000 as both buckling lengths; ends 2.8 apart in z give
                                // 2800.
                                mm = System.Math.Sqrt(System.Math.Pow((mw.z0[mw.S_j[i]] - mw.z0[mw.S_i[i]]), 2.0) + System.Math.Pow((mw.y0[mw.S_j[i]] - mw.y0[mw.S_i[i]]), 2.0) + System.Math.Pow((mw.x0[mw.S_j[i]] - mw.x0[mw.S_i[i]]), 2.0));
                                a.xlSheet.Cells[a.currentRow + 1, 3] =
                                "30" + "\n-" + "\n" + System.Math.Round(mm * 1000.0, 2) + "\n" +
                                System.Math.Round(mm * 1000.0, 2) + "\n" + "-";

                                if (mw.axis[i] == 0)
                                {
                                    a.xlSheet.Cells[a.currentRow + 1, 4] = "有\n強軸\n1.0\n1.0";
                                }
                                else if (mw.axis[i] == 1)
                                {
                                    a.xlSheet.Cells[a.currentRow + 1, 4] = "有\n弱軸\n1.0\n1.0";
                                }

                                // mmc is the section area in mm², taken from b and h scaled by
                                // 10^6: 0.12 × 0.105 gives 12600.
                                double mmc = 1000000.0 * mw.b[mw.S_i[i]] * mw.h[mw.S_i[i]];
                                double Ix = mw.h[mw.S_i[i]] * 1000 * Math.Pow((mw.b[mw.S_i[i]] * 1000), 3) / 12;
                                double Zx = mw.h[mw.S_i[i]] * 1000 * Math.Pow((mw.b[mw.S_i[i]] * 1000), 2) / 6;
                                // "X" bends about the b dimension and "Y" about h. Any other
                                // Direction keeps the X formulas set above. For b=0.12 and h=0.105
                                // under "X", Zx = 105·120²/6 = 252000 mm³ and Ix = 105·120³/12 =
                                // 15120000 mm⁴.
                                switch (Direction)
                                {
                                    case "X":
                                        Zx = mw.h[mw.S_i[i]] * 1000 * Math.Pow((mw.b[mw.S_i[i]] * 1000), 2) / 6;
                                        Ix = mw.h[mw.S_i[i]] * 1000 * Math.Pow((mw.b[mw.S_i[i]] * 1000), 3) / 12;
                                        break;
                                    case "Y":
                                        Zx = mw.b[mw.S_i[i]] * 1000 * Math.Pow((mw.h[mw.S_i[i]] * 1000), 2) / 6;
                                        Ix = mw.b[mw.S_i[i]] * 1000 * Math.Pow((mw.h[mw.S_i[i]] * 1000), 3) / 12;
                                        break;
                                }

                                // BXans is the radius of gyration sqrt(Ix / A), and Pp is length
                                // divided by that radius. For the example above, sqrt(15120000 /
                                // 12600) = 34.64 mm, so a 2800 mm member gives Pp ≈ 80.8.
                                double BXans = System.Math.Sqrt(Ix / mmc);
                                double Pp = mm * 1000.0 / BXans;

                                a.xlSheet.Cells[a.currentRow + 1, 5] =
                                System.Math.Round(mmc, 2) + "\n" + System.Math.Round(mmc, 2) + "\n" +
                                System.Math.Round(Zx, 2) + "\n" + System.Math.Round(Zx, 2);



                                double Fc1 = mw.c_Fc[mw.ParmID[i], 0] / 1000000.0 / 3.0 * 2.0;
                                double Ft1 = mw.c_Ft[mw.ParmID[i], 0] / 1000000.0 / 3.0 * 2.0;
                                double Fl1 = System.Math.Sqrt(mw.c_Ec[mw.ParmID[i], 0] * Ix / mw.c_G[mw.ParmID[i], 0] / Zx);
                                double Fk1 = 1.0;
                                double i_size = Math.Sqrt(mm * (mw.b[mw.S_i[i]] * 1000.0)) / (mw.h[mw.S_i[i]] * 1000);
                                double Fs1;
                                double Fbx1;
                                double Fbx1_n;
                                double Fs1_n;
                                double Fc1_n;
                                double Ft1_n;

                                // Ptype 0 divides every base strength by 1.5. Ptype 1 and any
                                // other value divide by 1.
                                switch (Ptype)
                                {
                                    case 0:
                                        Fbx1_n = 1.5;
                                        Fs1_n = 1.5;
                                        Fc1_n = 1.5;
                                        Ft1_n = 1.5;
                                        break;
                                    case 1:
                                        Fbx1_n = 1d;
                                        Fs1_n = 1d;
                                        Fc1_n = 1d;
                                        Ft1_n = 1d;
                                        break;
                                    default:
                                        Fbx1_n = 1d;
                                        Fs1_n = 1d;
                                        Fc1_n = 1d;
                                        Ft1_n = 1d;
                                        break;

                                }



                                Fc1 = mw.c_Fc[mw.ParmID[i], 0] / 1000000.0 / Fc1_n;
                                Ft1 = mw.c_Ft[mw.ParmID[i], 0] / 1000000.0 / Ft1_n;
                                // axis 0 reads column 0 of c_Fb and Fs. Every other axis value
                                // reads column 1, although column 4 of the sheet is only filled
                                // for axis 0 or 1.
                                if ((mw.axis[i] == 0))
                                {
                                    Fbx1 = mw.c_Fb[mw.ParmID[i], 0] / 1000000.0 / Fbx1_n;
                                    Fs1 = mw.Fs[i, 0] / 1000000.0 / Fs1_n;
                                }
                                else
                                {
                                    Fbx1 = mw.c_Fb[mw.ParmID[i], 1] / 1000000.0 / Fbx1_n;
                                    Fs1 = mw.Fs[i, 1] / 1000000.0 / Fs1_n;
                                }

                                double cfmax = 3000.0;
                                // Fk1 has three bands: i_size up to 10, i_size above 10 up to Fl1,
                                // and i_size above Fl1 up to 50, where it becomes
                                // 0.4·3000/(i_size²·Fbx1). An i_size above 50 leaves Fk1 at its
                                // initial 1.0.
                                if (i_size <= 10)
                                {
                                    Fk1 = 1.0;
                                }
                                else if ((i_size > 10 & i_size <= Fl1))
                                {
                                    Fk1 = 1.0 - 0.0 * Math.Pow((i_size / Fl1), 4.0);
                                }
                                else if ((Fl1 < i_size & i_size <= 50))
                                {
                                    Fk1 = 0.4 * cfmax / (i_size * i_size * Fbx1);
                                }

                                double Fp1;
                                // Fp1 is 1 up to a slenderness of 30, falls linearly to 0.3 at
                                // 100, then follows 3000/Pp². The pieces meet at 30 (1.0) and at
                                // 100 (0.3). Pp = 80.8 gives 1.3 - 0.808 = 0.492.
                                if (Pp <= 30)
                                {
                                    Fp1 = 1.0;
                                }
                                else if (Pp > 30 & Pp <= 100)
                                {
                                    Fp1 = 1.3 - 0.01 * Pp;
                                }
                                else
                                {
                                    Fp1 = cfmax / Pp / Pp;
                                }

                                // Values are written by position against the six header labels:
                                // Pp, Fl1, Fk1, i_size, BXans and c_R[i].
                                a.xlSheet.Cells[a.currentRow + 1, 6] =
                                System.Math.Round(Pp, 2) + "\n" +
                                System.Math.Round(Fl1, 2) + "\n" +
                                System.Math.Round(Fk1, 2) + "\n" +
                                System.Math.Round(i_size, 2) + "\n" +
                                System.Math.Round(BXans, 2) + "\n" +
                                System.Math.Round(mw.c_R[i], 2);

                                a.xlSheet.Cells[a.currentRow + 1, 7] =
                                System.Math.Round(Fc1, 2) + "\n" + System.Math.Round(Ft1, 2) + "\n" +
                                System.Math.Round(Fbx1, 2) + "\n" + System.Math.Round(Fs1, 2);

                                // Each divided strength is multiplied back by its divisor, so this
                                // column shows the undivided base strengths. Only the first value
                                // is forced to two decimals.
                                a.xlSheet.Cells[a.currentRow + 1, 8] =
                                System.Math.Round(Fc1 * Fc1_n, 2).ToString("0.00") + "\n" +
                                System.Math.Round(Ft1 * Ft1_n, 2) + "\n" +
                                System.Math.Round((Fbx1 * Fbx1_n), 2) + "\n" +
                                System.Math.Round(Fs1 * Fs1_n, 2);

                                double Nx, Se;
                                // bendll is the largest absolute end moment over both bending
                                // axes, converted from kNm to N·mm by 10^6. It is divided back by
                                // 10^6 for the kNm column. Se is the larger absolute shear of pz1
                                // and py1.
                                double bendll = Math.Max(Math.Max(Math.Abs(mw.my1[i]), Math.Abs(mw.my2[i])), Math.Max(Math.Abs(mw.mz1[i]), Math.Abs(mw.mz2[i]))) * 1000000.0;
                                Se = Math.Max(Math.Abs(mw.pz1[i]), Math.Abs(mw.py1[i]));

                                double Qsa1 = Math.Abs(mw.px1[i]);
                                double Qsa2;
                                // A negative px1 is treated as compression and goes to the C line
                                // with T shown as "-". Zero or positive px1 is treated as tension
                                // and goes to T. Only one of Nx and Qsa2 is ever non-zero.
                                if (mw.px1[i] < 0)
                                {
                                    Nx = 0;
                                    Qsa2 = Math.Abs(mw.px1[i]);
                                }
                                else
                                {
                                    Qsa2 = 0;
                                    Nx = Math.Abs(mw.px1[i]);
                                }

                                if (mw.px1[i] < 0)
                                {
                                    a.xlSheet.Cells[a.currentRow + 1, 9] =
                                    "-\n" + System.Math.Round(Qsa1, 2) + "\n" + System.Math.Round(bendll / 1000000.0, 2) + "\n" + System.Math.Round(Se, 2);
                                }
                                else
                                {
                                    a.xlSheet.Cells[a.currentRow + 1, 9] = System.Math.Round(Nx, 2) + "\n-\n" + System.Math.Round(bendll / 1000000.0, 2) + "\n" + System.Math.Round(Se, 2);
                                }

                                double Fpa2;
                                // Each force in kN is divided by the area in mm² and multiplied by
                                // 1000 to give N/mm². For example, 10 kN on 12600 mm² gives 0.794
                                // N/mm², which is then divided by the relevant strength and
                                // reduction factor. The bending term is added to both the
                                // compression ratio and the tension ratio.
                                double Fpa1 = Qsa2 / mmc * 1.0 / Fp1 / Fc1 * 1000 + bendll / Zx * 1.0 / (1.0 * Fk1 * Fbx1);
                                Fpa2 = Nx / mmc * 1.0 / Ft1 * 1000 + bendll / Zx * 1.0 / (1.0 * Fk1 * Fbx1);

                                double Fps1 = Se / mmc / Fs1 * 1000;
                                // OK requires all three ratios to be strictly below 1. A ratio of
                                // exactly 1.0 prints NG.
                                if ((Fpa2 < 1) & (Fpa1 < 1) & (Fps1 < 1))
                                {
                                    a.xlSheet.Cells[a.currentRow + 1, 10] = System.Math.Round(Fpa2, 2) + "\n" + System.Math.Round(Fpa1, 2) + "\n" + System.Math.Round(Fps1, 2) + "\nOK";
                                }
                                else
                                {
                                    a.xlSheet.Cells[a.currentRow + 1, 10] = System.Math.Round(Fpa2, 2) + "\n" + System.Math.Round(Fpa1, 2) + "\n" + System.Math.Round(Fps1, 2) + "\nNG";
                                }
                            }
                        }
                    }
                    // Leaves one blank row after the wall table.
                    a.currentRow += 1;
                    break;
                case "Tens":

                    if (Ptype == 0)
                    {
                        Movie.Movieins.combo3index = Ptype + 2;
                    }
                    else if (Ptype == 1)
                    {
                        Movie.Movieins.combo3index = Ptype;
                    }

                    Movie.Movieins.combo2index = 2;
                    Movie.Movieins.comboBox2_UpDate();

                    Movie.Movieins.label22Visible = false;
                    Movie.Movieins.label22Visible = true;

                    // Unlike the wall output, this sets MinimumDefSize to 0.
                    on_off1.MinimumDefSize = 0;
                    if (Ptype == 0)
                    {
                        Movie.Movieins.combo3index = Ptype + 2;
                    }
                    else if (Ptype == 1)
                    {
                        Movie.Movieins.combo3index = Ptype;
                    }
                    on_off1.JointCompV = true;
                    on_off1.JointTensV = true;
                    on_off1.JointComp = true;
                    on_off1.JointTens = true;
                    on_off1.ShearV = true;
                    on_off1.Shear = true;
                    Movie.Movieins.Movie_refresh();

                    k = 0;
                    // Counts every joint of type 2001 or 2002 on all floors. This total decides
                    // where the listing switches from the left block to the right block.
                    for (i = 1; i <= mw.SprInc; i++)
                    {
                        if (mw.typ[i] == 2001 || mw.typ[i] == 2002)
                        {
                            k = k + 1;
                        }
                    }

                    int ns = 0;
                    // The table is printed as two side-by-side blocks: columns 1–6 and columns
                    // 7–12, offset by 6·ns. With 7 joints, flng = ceil(3.5) + 1 = 5, so 4 joints
                    // go on the left and the rest on the right.
                    int flng = Convert.ToInt32(Math.Ceiling(k / 2.0) + 1.0);
                    k = 0;

                    a.currentRow += 1;
                    // Unlike the wall table, this header is a single row written at currentRow
                    // itself, with no +1 offset.
                    a.xlSheet.Cells[a.currentRow, 1] = "位置";
                    a.xlSheet.Cells[a.currentRow, 2] = "使用金物";
                    a.xlSheet.Cells[a.currentRow, 6] = "検定値";
                    a.xlSheet.Cells[a.currentRow, 7] = "位置";
                    a.xlSheet.Cells[a.currentRow, 8] = "使用金物";
                    a.xlSheet.Cells[a.currentRow, 12] = "検定値";
                    switch (roottype)
                    {
                        case 1:
                            a.xlSheet.Cells[a.currentRow, 3] = "種別";
                            a.xlSheet.Cells[a.currentRow, 9] = "種別";
                            break;
                        case 2:
                            a.xlSheet.Cells[a.currentRow, 3] = "種別<br>割増係数";
                            a.xlSheet.Cells[a.currentRow, 9] = "種別<br>割増係数";
                            break;
                        case 3:
                            a.xlSheet.Cells[a.currentRow, 3] = "種別";
                            a.xlSheet.Cells[a.currentRow, 9] = "種別";
                            break;
                    }

                    switch (Ptype)
                    {
                        case 0:

                            a.xlSheet.Cells[a.currentRow, 4] = "許容耐力 kN";
                            a.xlSheet.Cells[a.currentRow, 5] = "存在応力 kN";
                            a.xlSheet.Cells[a.currentRow, 10] = "許容耐力 kN";
                            a.xlSheet.Cells[a.currentRow, 11] = "存在応力 kN";
                            break;
                        case 1:
                            a.xlSheet.Cells[a.currentRow, 4] = "終局変形 mm";
                            a.xlSheet.Cells[a.currentRow, 5] = "存在変形 mm";
                            a.xlSheet.Cells[a.currentRow, 10] = "終局変形 mm";
                            a.xlSheet.Cells[a.currentRow, 11] = "存在変形 mm";
                            break;
                        default:
                            a.xlSheet.Cells[a.currentRow, 4] = "許容耐力 kN";
                            a.xlSheet.Cells[a.currentRow, 5] = "存在応力 kN";
                            a.xlSheet.Cells[a.currentRow, 10] = "許容耐力 kN";
                            a.xlSheet.Cells[a.currentRow, 11] = "存在応力 kN";
                            break;
                    }

                    for (j = 0; j <= mw.floor_number; j++)
                    {
                        for (i = 1; i <= mw.SprInc; i++) 
                        {

                            if (mw.typ[i] == 2001 || mw.typ[i] == 2002)
                            {

                                // A joint belongs to the band that contains its lower end. The
                                // band includes w_floor[j] but excludes w_floor[j + 1], so each
                                // joint is listed in at most one band.
                                if ((System.Math.Min(mw.z0[mw.S_i[i]], mw.z0[mw.S_j[i]]) < mw.w_floor[j + 1]) & (System.Math.Min(mw.z0[mw.S_i[i]], mw.z0[mw.S_j[i]]) >= mw.w_floor[j]))
                                {
                                    k = k + 1;
                                    a.currentRow += 1;

                                    // When the running count reaches flng, the row steps back k -
                                    // 1 rows and ns becomes 1. The next joint then lands beside
                                    // the first one in the right block. For example, with flng =
                                    // 5, the fifth joint goes back from row R+5 to row R+1.
                                    if (k == flng)
                                    {
                                        a.currentRow -= k - 1;
                                        k = 1;
                                        ns += 1;
                                    }

                                    // Same page rule as the wall table. Here the header is written
                                    // on the current row, and the joint moves down one row.
                                    if ((a.currentRow - 1) % a.pageRow == 0)
                                    {
                                        a.xlSheet.Cells[a.currentRow, 1] = "位置";
                                        a.xlSheet.Cells[a.currentRow, 2] = "使用金物";
                                        a.xlSheet.Cells[a.currentRow, 6] = "検定値";
                                        a.xlSheet.Cells[a.currentRow, 7] = "位置";
                                        a.xlSheet.Cells[a.currentRow, 8] = "使用金物";
                                        a.xlSheet.Cells[a.currentRow, 12] = "検定値";
                                        switch (roottype)
                                        {
                                            case 1:
                                                a.xlSheet.Cells[a.currentRow, 3] = "種別";
                                                a.xlSheet.Cells[a.currentRow, 9] = "種別";
                                                break;
                                            case 2:
                                                a.xlSheet.Cells[a.currentRow, 3] = "種別<br>割増係数";
                                                a.xlSheet.Cells[a.currentRow, 9] = "種別<br>割増係数";
                                                break;
                                            case 3:
                                                a.xlSheet.Cells[a.currentRow, 3] = "種別";
                                                a.xlSheet.Cells[a.currentRow, 9] = "種別";
                                                break;
                                        }

                                        switch (Ptype)
                                        {
                                            case 0:

                                                a.xlSheet.Cells[a.currentRow, 4] = "許容耐力 kN";
                                                a.xlSheet.Cells[a.currentRow, 5] = "存在応力 kN";
                                                a.xlSheet.Cells[a.currentRow, 10] = "許容耐力 kN";
                                                a.xlSheet.Cells[a.currentRow, 11] = "存在応力 kN";
                                                break;
                                            case 1:
                                                a.xlSheet.Cells[a.currentRow, 4] = "終局変形 mm";
                                                a.xlSheet.Cells[a.currentRow, 5] = "存在変形 mm";
                                                a.xlSheet.Cells[a.currentRow, 10] = "終局変形 mm";
                                                a.xlSheet.Cells[a.currentRow, 11] = "存在変形 mm";
                                                break;
                                            default:
                                                a.xlSheet.Cells[a.currentRow, 4] = "許容耐力 kN";
                                                a.xlSheet.Cells[a.currentRow, 5] = "存在応力 kN";
                                                a.xlSheet.Cells[a.currentRow, 10] = "許容耐力 kN";
                                                a.xlSheet.Cells[a.currentRow, 11] = "存在応力 kN";
                                                break;
                                        }
                                        a.currentRow += 1;

                                    }

                                    // A lower end nearer to the floor below is labelled 壁下部. A
                                    // lower end nearer to, or equally far from, the floor above is
                                    // labelled 壁上部.
                                    if (System.Math.Abs(System.Math.Min(mw.z0[mw.S_i[i]], mw.z0[mw.S_j[i]]) - mw.w_floor[j]) < System.Math.Abs(System.Math.Min(mw.z0[mw.S_i[i]], mw.z0[mw.S_j[i]]) - mw.w_floor[j + 1]))
                                    {

                                        a.xlSheet.Cells[a.currentRow, 1 + 6 * ns] = j + 1 + "階\u3000X:" + mw.x0[mw.S_i[i]] + ", Y：" + mw.y0[mw.S_i[i]] + "<br>壁下部";
                                    }
                                    else
                                    {

                                        a.xlSheet.Cells[a.currentRow, 1 + 6 * ns] = j + 1 + "階\u3000X:" + mw.x0[mw.S_i[i]] + ", Y：" + mw.y0[mw.S_i[i]] + "<br>壁上部";
                                    }

                                    a.xlSheet.Cells[a.currentRow, 2 + 6 * ns] = mw.parm_name[mw.ParmID[i]].ToString();

                                    int k1;
                                    // The order of these tests matters. A lower end within 0.5 of
                                    // zero counts as foundation before the roof test is tried.
                                    // Within 0.5 of w_floor[floor_number] counts as roof, and
                                    // anything else counts as floor or wall. k1 takes the values
                                    // 1, 2 and 3 respectively.
                                    if (System.Math.Min(mw.z0[mw.S_i[i]], mw.z0[mw.S_j[i]]) <= 0.5)
                                    {
                                        a.xlSheet.Cells[a.currentRow, 3 + 6 * ns] = "壁-基礎";
                                        k1 = 1;
                                    }
                                    else if (System.Math.Abs(System.Math.Min(mw.z0[mw.S_i[i]], mw.z0[mw.S_j[i]]) - mw.w_floor[mw.floor_number]) <= 0.5)
                                    {
                                        a.xlSheet.Cells[a.currentRow, 3 + 6 * ns] = "壁-屋根";
                                        k1 = 2;
                                    }
                                    else
                                    {
                                        a.xlSheet.Cells[a.currentRow, 3 + 6 * ns] = "壁-床or壁";
                                        k1 = 3;
                                    }

                                    a.xlSheet.Cells[a.currentRow, 4 + 6 * ns] = System.Math.Round(mw.Qy[mw.ParmID[i]], 2).ToString();
                                    Double Fai1;
                                    double echeck;
                                    double Fai;

                                    Fai1 = 1.0;

                                    // Only roottype 2 uses a factor other than 1, taken from
                                    // Output.Tens_factor at index k1 (1 to 3).
                                    switch (roottype)
                                    {
                                        case 1:
                                            switch (k1)
                                            {
                                                case 1:
                                                    Fai1 = 1;
                                                    break;
                                                case 2:
                                                    Fai1 = 1;
                                                    break;
                                                case 3:
                                                    Fai1 = 1;
                                                    break;
                                            }

                                            break;
                                        case 2:
                                            switch (k1)
                                            {
                                                case 1:
                                                    Fai1 = Output.Tens_factor[1];
                                                    break;
                                                case 2:
                                                    Fai1 = Output.Tens_factor[2];
                                                    break;
                                                case 3:
                                                    Fai1 = Output.Tens_factor[3];
                                                    break;
                                            }

                                            break;
                                        case 3:
                                            switch (k1)
                                            {
                                                case 1:
                                                    Fai1 = 1;
                                                    break;
                                                case 2:
                                                    Fai1 = 1;
                                                    break;
                                                case 3:
                                                    Fai1 = 1;
                                                    break;
                                            }

                                            break;
                                        default:
                                            switch (k1)
                                            {
                                                case 1:
                                                    Fai1 = 1;
                                                    break;
                                                case 2:
                                                    Fai1 = 1;
                                                    break;
                                                case 3:
                                                    Fai1 = 1;
                                                    break;
                                            }

                                            break;
                                    }


                                    // Under roottype 2 the factor is added as a second line under
                                    // the connection kind, using two decimals.
                                    switch (roottype)
                                    {
                                        case 1:
                                            a.xlSheet.Cells[a.currentRow, 3 + 6 * ns] = a.xlSheet.Cells[a.currentRow, 3 + 6 * ns];
                                            break;
                                        case 2:
                                            a.xlSheet.Cells[a.currentRow, 3 + 6 * ns] = (k1 == 1 ? "壁-基礎" : k1 == 2 ? "壁-屋根" : "壁-床or壁") + "\n" + Fai1.ToString("0.00");
                                            break;

                                        case 3:
                                            a.xlSheet.Cells[a.currentRow, 3 + 6 * ns] = a.xlSheet.Cells[a.currentRow, 3 + 6 * ns];
                                            break;
                                    }

                                    double fia;
                                    // Ptype 0 and any other value compare |en| with Qy / 1.5.
                                    // Ptype 1 compares deformations in mm: |un|·1000 against
                                    // Du·1000.
                                    switch (Ptype)
                                    {
                                        case 0:
                                            fia = 1.5;
                                            Fai = System.Math.Abs(mw.en[i]);
                                            echeck = mw.Qy[mw.ParmID[i]] / fia;
                                            break;
                                        case 1:
                                            fia = 1;
                                            Fai = System.Math.Abs(mw.un[i] * 1000);
                                            echeck = mw.Du[mw.ParmID[i]] / fia * 1000;
                                            break;
                                        default:
                                            fia = 1.50;
                                            Fai = System.Math.Abs(mw.en[i]);
                                            echeck = mw.Qy[mw.ParmID[i]] / fia;
                                            break;
                                    }

                                    a.xlSheet.Cells[a.currentRow, 4 + 6 * ns] = echeck.ToString("0.00");
                                    a.xlSheet.Cells[a.currentRow, 5 + 6 * ns] = System.Math.Round(Fai, 2).ToString("0.00");
                                    // The check ratio is factor × demand / capacity. For example,
                                    // Qy = 15 gives a capacity of 10; with en = 6 and factor 1.2
                                    // the ratio is 0.72.
                                    a.xlSheet.Cells[a.currentRow, 6 + 6 * ns] = System.Math.Round(Fai1 * Fai / echeck, 2).ToString("0.00");

                                }
                            }
                        }
                    }
                    // Leaves one blank row after the last joint row written.
                    a.currentRow += 1;

                    break;
            }
        }


    }
}
