/*
 * Computes, for each vertical member of type 1000, three stress-check ratios from its section
 * size, material strengths and end forces, and stores them in mw.ratio. calcRatio refreshes the
 * Movie state, converts every spring ID, then switches on all Spr display flags and refreshes
 * again. Its member loop then writes the ratios, and it clears those flags and contents.dammy1 at
 * the end. The static fields hold view size, highlight mode, direction vectors and four display
 * colours, each kept as float RGBA and as 0–255 integers.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace wallstat1
{
    public partial class model_view : GLSharp.Scene
    {
        public static int w_width = 1024;
        public static int w_height = 768;
        public static int flash = 0;  //0:なし  1:側桁  2:桁方向  3：梁間方向
        public static int flash_N = 0;
        public static int flash_N_old = 0;
        public static double[] view = new double[3];
        public static double[] up = new double[3];
        public static int start = 0;  //0:アップル   1:地表で回転
        /// <summary>
        /// The alpha of each colour is copied from on_off1.trans once, when the class is
        /// initialised. Later changes to trans do not reach these arrays.
        /// </summary>
        public static float[] mat_diffuse_d0 = { 2 / 3.0f, 2 / 3.0f, 2 / 3.0f, (float)wallstat1.on_off1.trans };
        public static float[] mat_diffuse_d1 = { 1.0f, 1.0f, 0.0f, (float)wallstat1.on_off1.trans };
        public static float[] mat_diffuse_d2 = { 1.0f, 122.0f / 255.0f, 25.0f / 255.0f, (float)wallstat1.on_off1.trans };
        public static float[] mat_diffuse_d3 = { 1.0f, 0.0f, 0.0f, (float)wallstat1.on_off1.trans };
        public static int d0_R = 170;
        public static int d0_G = 170;
        public static int d0_B = 170;
        public static int d1_R = 255;
        public static int d1_G = 255;
        public static int d1_B = 0;
        public static int d2_R = 255;
        public static int d2_G = 122;
        public static int d2_B = 25;
        public static int d3_R = 255;
        public static int d3_G = 0;
        public static int d3_B = 0;
        public static double aq_size = 1.0;
        /// <summary>
        /// These per-index flags are sized for up to 100000 entries.
        /// </summary>
        public static bool[] xdis = new bool[100000];
        public static bool[] ydis = new bool[100000];
        public static bool[] floordis = new bool[100000];
        public static bool define = false;


        /// <summary>
        /// Ptype 0 divides every allowable stress by 1.5. Any other value divides by 10 / 10, which
        /// is integer division giving 1, so the stored strengths are used as they are.
        /// </summary>
        public static void calcRatio(int Ptype)
        {
            Movie.Movieins.Movie_refresh();
            contents.dammy1 = true;
            Movie.a_flag = true;

            // Spring indices run from 1 to SprInc inclusive. This loop, and the one below, skip
            // index 0.
            for (int i1 = 1; i1 <= mw.SprInc; i1++)
            {
                input.convert_ID(i1);
            }

            // The second refresh runs with the chosen Ptype and with every moment, shear and axial
            // display flag on.
            Movie.Movieins.combo3index = Ptype;
            wallstat1.on_off1.SprMoment2 = true;
            wallstat1.on_off1.SprMoment3 = true;
            wallstat1.on_off1.SprMoment = true;
            wallstat1.on_off1.SprMomentV = true;
            wallstat1.on_off1.SprMoment2 = true;
            wallstat1.on_off1.SprMomentV2 = true;
            wallstat1.on_off1.SprShear = true;
            wallstat1.on_off1.SprShearV = true;
            wallstat1.on_off1.SprShear2 = true;
            wallstat1.on_off1.SprShearV2 = true;
            wallstat1.on_off1.SprAxial = true;
            wallstat1.on_off1.SprAxialV = true;

            Movie.Movieins.Movie_refresh();

          


            for (int i1 = 1; i1 <= mw.SprInc; i1++)
            {
                // Only members whose ends differ in z by more than 0.01 and whose typ is 1000 get
                // ratios. The ratio entries of all other members keep whatever they held before.
                if (Math.Abs(mw.z0[mw.S_j[i1]] - mw.z0[mw.S_i[i1]]) > 0.01 && mw.typ[i1] == 1000)
                {
                    double L0 = Math.Sqrt(Math.Pow(mw.z0[mw.S_j[i1]] - mw.z0[mw.S_i[i1]], 2) + Math.Pow(mw.y0[mw.S_j[i1]] - mw.y0[mw.S_i[i1]], 2) + Math.Pow(mw.x0[mw.S_j[i1]] - mw.x0[mw.S_i[i1]], 2));


                    //強軸弱軸の判定用
                    double A_area = 1000000 * (double)mw.b[mw.S_i[i1]] * (double)mw.h[mw.S_i[i1]];
                    double Z_mom;
                    double I_mom;

                    //for moment
                    if (result.resultfile.Contains("POx"))
                    {
                        Z_mom = (mw.h[mw.S_i[i1]] * 1000) * Math.Pow(mw.b[mw.S_i[i1]] * 1000, 2) / 6;
                        I_mom = (mw.h[mw.S_i[i1]] * 1000) * Math.Pow(mw.b[mw.S_i[i1]] * 1000, 3) / 12;
                    }
                    else
                    {
                        Z_mom = (mw.b[mw.S_i[i1]] * 1000) * Math.Pow(mw.h[mw.S_i[i1]] * 1000, 2) / 6;
                        I_mom = (mw.b[mw.S_i[i1]] * 1000) * Math.Pow(mw.h[mw.S_i[i1]] * 1000, 3) / 12;
                    }

                    // Worked example: b = h = 0.12 gives A = 14400, I = 17,280,000 and Radius ≈
                    // 34.64. With L0 = 3, the slenderness ratio is 3000 / 34.64 ≈ 86.6.
                    double Radius = Math.Sqrt(I_mom / A_area);
                    double slenderness_ratio = L0 * 1000 / Radius;

                    // Strengths are divided by 1,000,000 so they match section properties built
                    // from dimensions multiplied by 1000.
                    double Fc = mw.c_Fc[mw.ParmID[i1], 0] / 1000000;
                    double Ft = mw.c_Ft[mw.ParmID[i1], 0] / 1000000;
                    double lb = Math.Sqrt(mw.c_Ec[mw.ParmID[i1], 0] * I_mom / mw.c_G[mw.ParmID[i1], 0] / Z_mom);
                    double C_p = 1;
                    // fcpn uses the length and the b and h of the member's i-end node, with b and
                    // h scaled by 1000.
                    double fcpn = Math.Sqrt(L0 * mw.b[mw.S_i[i1]] * 1000) / (mw.h[mw.S_i[i1]] * 1000);
                    double fb, fs;

                    double Ppx_Plimit;
                    double Ppy_Plimit;
                    double Ppz_Plimit;

                    if (Ptype == 0)
                    {
                        Ppx_Plimit = 1.5;
                        Ppy_Plimit = 1.5;
                        Ppz_Plimit = 1.5;
                        Ppx_Plimit = 1.5;
                    }
                    else if (Ptype == 1)
                    {
                        Ppx_Plimit = 10 / 10;
                        Ppy_Plimit = 10 / 10;
                        Ppz_Plimit = 10 / 10;
                        Ppx_Plimit = 10 / 10;
                    }
                    else
                    {
                        Ppx_Plimit = 10 / 10;
                        Ppy_Plimit = 10 / 10;
                        Ppz_Plimit = 10 / 10;
                        Ppx_Plimit = 10 / 10;

                    }

                    Fc = mw.c_Fc[mw.ParmID[i1], 0] / 1000000/ Ppx_Plimit;
                    Ft = mw.c_Ft[mw.ParmID[i1], 0] / 1000000 /Ppy_Plimit;


                    // The member's axis selects column 0 or column 1 of the bending strength and
                    // of the shear strength.
                    if (mw.axis[i1] == 0)
                    {
                        fb = mw.c_Fb[mw.ParmID[i1], 0] / 1000000/ Ppy_Plimit ;
                        fs = mw.Fs[i1, 0] / 1000000/ Ppz_Plimit;
                    }
                    else
                    {
                        fb = mw.c_Fb[mw.ParmID[i1], 1] / 1000000/ Ppz_Plimit;
                        fs = mw.Fs[i1, 1] / 1000000/ Ppy_Plimit;
                    }

                    double lan_ks = 3000.0;

                    // If no branch matches, for example when fcpn is above both 50 and lb, C_p
                    // keeps its initial value of 1.
                    if (fcpn <= 10)
                    {
                        C_p = 1;
                    }
                    else if (10 < fcpn & fcpn <= lb)
                    {
                        C_p = 1 - 0 * Math.Pow(fcpn / lb, 4);
                    }
                    else if (lb < fcpn & fcpn <= 50)
                    {
                        C_p = 0.4 * lan_ks / (fcpn * fcpn * fb);
                    }

                    double C_k;
                    double sslim = 30.0;
                    // Continuing the example, a slenderness of 86.6 falls in the middle band and
                    // gives C_k = 1.3 − 0.866 = 0.434. Above 100, C_k decays as 3000 / λ².
                    if (slenderness_ratio <= sslim)
                    {
                        C_k = 1;
                    }
                    else if (slenderness_ratio > sslim && slenderness_ratio <= 100)
                    {
                        C_k = 1.3 - 0.01 * slenderness_ratio;
                    }
                    else
                    {
                        C_k = lan_ks / slenderness_ratio / slenderness_ratio;
                    }

                    double Mz;
                    // for bending
                    Mz = Math.Max(Math.Max(Math.Abs(mw.my1[i1]), Math.Abs(mw.my2[i1])), Math.Max(Math.Abs(mw.mz1[i1]), Math.Abs(mw.mz2[i1]))) * 1000000;
                    double Qy = Math.Max(Math.Abs(mw.pz1[i1]), Math.Abs(mw.py1[i1])) * 1000;
                    double N, Nt;

                    // Only the end-1 axial force is used. A negative value is treated as
                    // compression (N) and any other value as tension (Nt), so one of the two terms
                    // is always zero.
                    if (mw.px1[i1] < 0)
                    {
                        Nt = 0;
                        N = Math.Abs(mw.px1[i1]) * 1000;
                    }
                    else
                    {
                        N = 0;
                        Nt = Math.Abs(mw.px1[i1]) * 1000;
                    }

                    double Ssigma;
                    double C_sigma;
                    // Each ratio adds an axial stress-to-strength term and a bending term.
                    // Compression is also divided by C_k and C_p. Values above 1 mean the
                    // allowable stress is exceeded.
                    double C_long = N / A_area * 1 / C_k / Fc + Mz / Z_mom * 1 / (1 * C_p * fb);
                    C_sigma = Nt / A_area * 1 / Ft + Mz / Z_mom * 1 / (1 * C_p * fb);
                    Ssigma = Qy / A_area / fs;

                    // Row 1 holds the tension-plus-bending ratio, row 2 the
                    // compression-plus-bending ratio and row 3 the shear ratio. All three are
                    // indexed by spring number.
                    mw.ratio[1, i1] = C_sigma;
                    mw.ratio[2, i1] = C_long;
                    mw.ratio[3, i1] = Ssigma;
                }
            }
            // Clearing the display flags returns the view to its state before the calculation.
            wallstat1.on_off1.SprMoment2 = false;
            wallstat1.on_off1.SprMoment3 = false;
            wallstat1.on_off1.SprMoment = false;
            wallstat1.on_off1.SprMomentV = false;
            wallstat1.on_off1.SprMoment2 = false;
            wallstat1.on_off1.SprMomentV2 = false;
            wallstat1.on_off1.SprShear = false;
            wallstat1.on_off1.SprShearV = false;
            wallstat1.on_off1.SprShear2 = false;
            wallstat1.on_off1.SprShearV2 = false;
            wallstat1.on_off1.SprAxial = false;
            wallstat1.on_off1.SprAxialV = false;
            contents.dammy1 = false;
  
        }
    }


}
