/*
 * Builds nodes and springs for panels and joins them to each other and to the points found by
 * cut_beam2. CLT_input2 adds six nodes and five springs for one panel and records the panel's
 * corner nodes in c_j1..c_j4 and its panel spring in c_clt. CLT_joint1, CLT_joint2 and CLT_joint3
 * read those records, so CLT_input2 must already have run for every panel a joint touches.
 * CLT_joint1 joins corners to the cut_beam2 hits, CLT_joint2 joins a panel's top corners to panels
 * standing on it, and CLT_joint3 joins panels that share an end. Every method grows mw.EleInc or
 * mw.SprInc and writes new entries at the new counter value.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Timers;
using System.Linq.Expressions;

namespace wallstat1
{
    public partial class Make_model : Form
    {
        /// <summary>
        /// Turns panel j into six nodes, four rigid links and one panel spring, and stores corner
        /// data in the static c_ arrays for the joint methods.
        /// </summary>
        public static void CLT_input2(int j)
        {
            double minx, miny, minz;
            double maxx, maxy, maxz;
            double b1n = 0, b2n = 0, b3n = 0, b4n = 0;

            int p1 = 0, p2 = 0, p3 = 0, p4 = 0;
            int p1n = 0, p2n = 0, p3n = 0, p4n = 0;

            int b1inc, b2inc, b3inc, b4inc;

            // Parameter 59999 is used for every rigid link. Its Parm_Sign entry is set to "rigid"
            // on each call, and typ 115 goes on the four links made below.
            int parmid = 59999;
            int typ = 115;
            mw.Parm_Sign[parmid] = "rigid";


            // Min and max are taken on each axis on its own, so the two plan points pair the
            // smaller x with the smaller y. For ends (0,5) and (4,1), the points used are (0,1)
            // and (4,5).
            minx = Math.Min(mw.c_x1[j], mw.c_x2[j]);
            miny = Math.Min(mw.c_y1[j], mw.c_y2[j]);
            minz = Math.Min(mw.c_z1[j], mw.c_z2[j]);
            maxx = Math.Max(mw.c_x1[j], mw.c_x2[j]);
            maxy = Math.Max(mw.c_y1[j], mw.c_y2[j]);
            maxz = Math.Max(mw.c_z1[j], mw.c_z2[j]);



            // These counters are filled by cut_beam2 through ref. A value above zero means it
            // returned at least one hit.
            b1inc = 0; b2inc = 0; b3inc = 0; b4inc = 0;

            // Ten-slot buffers for cut_beam2 results. Only slot 1 is read afterwards.
            int[] ix1 = new int[10]; int[] iy1 = new int[10];
            int[] ix2 = new int[10]; int[] iy2 = new int[10];
            int[] ix3 = new int[10]; int[] iy3 = new int[10];
            int[] ix4 = new int[10]; int[] iy4 = new int[10];

            double[] id1 = new double[10];
            double[] id2 = new double[10];
            double[] id3 = new double[10];
            double[] id4 = new double[10];
            // When the panel spans more than 0.01 in x, cut_beam2 is searched with "x" first,
            // otherwise with "y" first. If a corner gets no hit, the search is repeated with the
            // other axis letter, so a hit on the first axis always wins.
            if (Math.Abs(mw.c_x1[j] - mw.c_x2[j]) > 0.01)
            {
                cut_beam2(minx, miny, minz, ref ix1, ref iy1, ref id1, ref b1inc, "x", false, 0);
                if (b1inc == 0) cut_beam2(minx, miny, minz, ref ix1, ref iy1, ref id1, ref b1inc, "y", false, 0);

                cut_beam2(minx, miny, maxz, ref ix2, ref iy2, ref id2, ref b2inc, "x", false, 0);
                if (b2inc == 0) cut_beam2(minx, miny, maxz, ref ix2, ref iy2, ref id2, ref b2inc, "y", false, 0);

                cut_beam2(maxx, maxy, minz, ref ix3, ref iy3, ref id3, ref b3inc, "x", false, 0);
                if (b3inc == 0) cut_beam2(maxx, maxy, minz, ref ix3, ref iy3, ref id3, ref b3inc, "y", false, 0);

                cut_beam2(maxx, maxy, maxz, ref ix4, ref iy4, ref id4, ref b4inc, "x", false, 0);
                if (b4inc == 0) cut_beam2(maxx, maxy, maxz, ref ix4, ref iy4, ref id4, ref b4inc, "y", false, 0);

            }
            else
            {
                cut_beam2(minx, miny, minz, ref ix1, ref iy1, ref id1, ref b1inc, "y", false, 0);
                if (b1inc == 0) cut_beam2(minx, miny, minz, ref ix1, ref iy1, ref id1, ref b1inc, "x", false, 0);

                cut_beam2(minx, miny, maxz, ref ix2, ref iy2, ref id2, ref b2inc, "y", false, 0);
                if (b2inc == 0) cut_beam2(minx, miny, maxz, ref ix2, ref iy2, ref id2, ref b2inc, "x", false, 0);

                cut_beam2(maxx, maxy, minz, ref ix3, ref iy3, ref id3, ref b3inc, "y", false, 0);
                if (b3inc == 0) cut_beam2(maxx, maxy, minz, ref ix3, ref iy3, ref id3, ref b3inc, "x", false, 0);

                cut_beam2(maxx, maxy, maxz, ref ix4, ref iy4, ref id4, ref b4inc, "y", false, 0);
                if (b4inc == 0) cut_beam2(maxx, maxy, maxz, ref ix4, ref iy4, ref id4, ref b4inc, "x", false, 0);
            }

            // Only the first hit per corner is kept. A corner with no hit leaves its p, pn and bn
            // values at zero.
            if (b1inc > 0)
            {
                p1n = ix1[1]; p1 = iy1[1]; b1n = id1[1];
            }
            if (b2inc > 0)
            {
                p2n = ix2[1]; p2 = iy2[1]; b2n = id2[1];
            }
            if (b3inc > 0)
            {
                p3n = ix3[1]; p3 = iy3[1]; b3n = id3[1];
            }
            if (b4inc > 0)
            {
                p4n = ix4[1]; p4 = iy4[1]; b4n = id4[1];
            }


            // c_p1..c_p4 take the iy hits and c_b1..c_b4 take the id hits. CLT_joint1 later
            // overwrites c_p1..c_p4.
            c_p1[j] = p1; c_p2[j] = p2; c_p3[j] = p3; c_p4[j] = p4;

            c_b1[j] = b1n;
            c_b2[j] = b2n;
            c_b3[j] = b3n;
            c_b4[j] = b4n;

            // Six new node slots. With EleInc at 100 they are 101..106, and c_j1=101, c_j2=103,
            // c_j3=104, c_j4=106.
            mw.EleInc = mw.EleInc + 6;

            c_j1[j] = mw.EleInc - 5;
            c_j2[j] = mw.EleInc - 3;
            c_j3[j] = mw.EleInc - 2;
            c_j4[j] = mw.EleInc;



            // The nodes sit on two vertical lines, one at the min plan point and one at the max
            // plan point. Each line has a bottom node, a node at mid-height and a top node. Only
            // the mid nodes get their z here.
            mw.x[mw.EleInc - 5] = minx; mw.y[mw.EleInc - 5] = miny;
            mw.x[mw.EleInc - 4] = minx; mw.y[mw.EleInc - 4] = miny; mw.z[mw.EleInc - 4] = (minz + maxz) / 2;
            mw.x[mw.EleInc - 3] = minx; mw.y[mw.EleInc - 3] = miny;
            mw.x[mw.EleInc - 2] = maxx; mw.y[mw.EleInc - 2] = maxy;
            mw.x[mw.EleInc - 1] = maxx; mw.y[mw.EleInc - 1] = maxy; mw.z[mw.EleInc - 1] = (minz + maxz) / 2;
            mw.x[mw.EleInc] = maxx; mw.y[mw.EleInc] = maxy;

            // The bottom nodes stay at minz unless both p1n and p3n are nonzero. In that case both
            // are raised by half of h[p1n]; for example, minz 0 and h[p1n] 0.24 give 0.12.
            if (p1n == 0 || p3n == 0)
            {
                mw.z[mw.EleInc - 5] = minz;
                mw.z[mw.EleInc - 2] = minz;
            }
            else
            {
                mw.z[mw.EleInc - 5] = minz + mw.h[p1n] / 2;
                mw.z[mw.EleInc - 2] = minz + mw.h[p1n] / 2;
            }
            // The top nodes are handled the same way. They drop by half of h[p2n] only when both
            // p2n and p4n are nonzero.
            if (p2n == 0 || p4n == 0)
            {
                mw.z[mw.EleInc - 3] = maxz;
                mw.z[mw.EleInc] = maxz;
            }
            else
            {
                mw.z[mw.EleInc - 3] = maxz - mw.h[p2n] / 2;
                mw.z[mw.EleInc] = maxz - mw.h[p2n] / 2;
            }


            //klt beam
            mw.SprInc = mw.SprInc + 5;
            // Four rigid links tie each mid node to the bottom and top node on its own line. With
            // SprInc at 50 these are springs 51..54, and the panel spring is 55.
            mw.S_i[mw.SprInc - 4] = mw.EleInc - 4; mw.S_j[mw.SprInc - 4] = mw.EleInc - 5; mw.ParmID[mw.SprInc - 4] = parmid; mw.typ[mw.SprInc - 4] = typ;
            mw.S_i[mw.SprInc - 3] = mw.EleInc - 4; mw.S_j[mw.SprInc - 3] = mw.EleInc - 3; mw.ParmID[mw.SprInc - 3] = parmid; mw.typ[mw.SprInc - 3] = typ;
            mw.S_i[mw.SprInc - 2] = mw.EleInc - 1; mw.S_j[mw.SprInc - 2] = mw.EleInc - 2; mw.ParmID[mw.SprInc - 2] = parmid; mw.typ[mw.SprInc - 2] = typ;
            mw.S_i[mw.SprInc - 1] = mw.EleInc - 1; mw.S_j[mw.SprInc - 1] = mw.EleInc; mw.ParmID[mw.SprInc - 1] = parmid; mw.typ[mw.SprInc - 1] = typ;
            // The fifth spring joins the two mid nodes. It uses the panel's own parameter
            // c_ParmID[j] and that parameter's type.
            mw.S_i[mw.SprInc] = mw.EleInc - 4; mw.S_j[mw.SprInc] = mw.EleInc - 1; mw.ParmID[mw.SprInc] = mw.c_ParmID[j]; mw.typ[mw.SprInc] = mw.parm_type[mw.c_ParmID[j]];
            // The joint methods write this index into p2 of every spring they create for the
            // panel.
            c_clt[j] = mw.SprInc;
            // Both mid nodes take the panel's c_b value.
            mw.b[mw.S_i[mw.SprInc]] = mw.c_b[j]; mw.b[mw.S_j[mw.SprInc]] = mw.c_b[j];
            // The square root of a square gives the absolute z extent. For z from 3 down to 0, h
            // is 3.
            mw.h[mw.S_i[mw.SprInc]] = Math.Sqrt((mw.c_z2[j] - mw.c_z1[j]) * (mw.c_z2[j] - mw.c_z1[j]));
            mw.h[mw.S_j[mw.SprInc]] = Math.Sqrt((mw.c_z2[j] - mw.c_z1[j]) * (mw.c_z2[j] - mw.c_z1[j]));

        }


        /// <summary>
        /// Joins the four corner nodes of panel j to the first hit cut_beam2 returns near each
        /// corner. Each corner can get up to three springs, from the T, S and P parameter tables.
        /// CLT_input2 must have set c_j1..c_j4 and c_clt for j.
        /// </summary>
        public static void CLT_joint1(int j)
        {


            int b1n = 0, b2n = 0, b3n = 0, b4n = 0;
            int p1n = 0, p2n = 0, p3n = 0, p4n = 0;

            double minx, miny, minz;
            double maxx, maxy, maxz;

            int parmid = 59999;
            mw.Parm_Sign[parmid] = "rigid";

            // The box comes from the corner nodes, not from c_z. The z values may already be moved
            // by half of h, as done in CLT_input2.
            minx = Math.Min(mw.x[c_j1[j]], mw.x[c_j4[j]]);
            miny = Math.Min(mw.y[c_j1[j]], mw.y[c_j4[j]]);
            minz = Math.Min(mw.z[c_j1[j]], mw.z[c_j4[j]]);
            maxx = Math.Max(mw.x[c_j1[j]], mw.x[c_j4[j]]);
            maxy = Math.Max(mw.y[c_j1[j]], mw.y[c_j4[j]]);
            maxz = Math.Max(mw.z[c_j1[j]], mw.z[c_j4[j]]);



            // These are the hit counters for cut_beam2, which is called here with true and the
            // panel index j.
            int dummy1 = 0, dummy2 = 0, dummy3 = 0, dummy4 = 0;

            int[] ix1 = new int[10];
            int[] ix2 = new int[10];
            int[] ix3 = new int[10];
            int[] ix4 = new int[10];
            int[] iy1 = new int[10];
            int[] iy2 = new int[10];
            int[] iy3 = new int[10];
            int[] iy4 = new int[10];

            double[] id1 = new double[10];
            double[] id2 = new double[10];
            double[] id3 = new double[10];
            double[] id4 = new double[10];

            // The axis order is the same as in CLT_input2, but it is decided from node x values.
            if (Math.Abs(mw.x[c_j1[j]] - mw.x[c_j4[j]]) > 0.01)
            {
                cut_beam2(minx, miny, minz, ref ix1, ref iy1, ref id1, ref dummy1, "x", true, j);
                if (dummy1 == 0) cut_beam2(minx, miny, minz, ref ix1, ref iy1, ref id1, ref dummy1, "y", true, j);

                cut_beam2(minx, miny, maxz, ref ix2, ref iy2, ref id2, ref dummy2, "x", true, j);
                if (dummy2 == 0) cut_beam2(minx, miny, maxz, ref ix2, ref iy2, ref id2, ref dummy2, "y", true, j);

                cut_beam2(maxx, maxy, minz, ref ix3, ref iy3, ref id3, ref dummy3, "x", true, j);
                if (dummy3 == 0) cut_beam2(maxx, maxy, minz, ref ix3, ref iy3, ref id3, ref dummy3, "y", true, j);

                cut_beam2(maxx, maxy, maxz, ref ix4, ref iy4, ref id4, ref dummy4, "x", true, j);
                if (dummy4 == 0) cut_beam2(maxx, maxy, maxz, ref ix4, ref iy4, ref id4, ref dummy4, "y", true, j);
            }
            else
            {
                cut_beam2(minx, miny, minz, ref ix1, ref iy1, ref id1, ref dummy1, "y", true, j);
                if (dummy1 == 0) cut_beam2(minx, miny, minz, ref ix1, ref iy1, ref id1, ref dummy1, "x", true, j);

                cut_beam2(minx, miny, maxz, ref ix2, ref iy2, ref id2, ref dummy2, "y", true, j);
                if (dummy2 == 0) cut_beam2(minx, miny, maxz, ref ix2, ref iy2, ref id2, ref dummy2, "x", true, j);

                cut_beam2(maxx, maxy, minz, ref ix3, ref iy3, ref id3, ref dummy3, "y", true, j);
                if (dummy3 == 0) cut_beam2(maxx, maxy, minz, ref ix3, ref iy3, ref id3, ref dummy3, "x", true, j);

                cut_beam2(maxx, maxy, maxz, ref ix4, ref iy4, ref id4, ref dummy4, "y", true, j);
                if (dummy4 == 0) cut_beam2(maxx, maxy, maxz, ref ix4, ref iy4, ref id4, ref dummy4, "x", true, j);
            }

            // ix slot 1 gives the node the springs attach to (bn) and iy slot 1 gives pn. The id
            // buffers are not read.
            if (dummy1 > 0)
            {
                b1n = ix1[1]; p1n = iy1[1];
            }
            if (dummy2 > 0)
            {
                b2n = ix2[1]; p2n = iy2[1];
            }
            if (dummy3 > 0)
            {
                b3n = ix3[1]; p3n = iy3[1];
            }
            if (dummy4 > 0)
            {
                b4n = ix4[1]; p4n = iy4[1];
            }



            // This overwrites the values stored by CLT_input2. The planefloor springs below test
            // and index through these new values.
            c_p1[j] = p1n; c_p2[j] = p2n; c_p3[j] = p3n; c_p4[j] = p4n;

            // Here l is the panel's vertical extent from its own c_z values. The T and planefloor
            // springs scale by it.
            double l = Math.Abs(mw.c_z2[j] - mw.c_z1[j]);
            // The modulus is 6e6 by default, 9e6 if the parameter sign contains "90", and 12e6 if
            // it contains "120". "90" is checked first.
            double E_modulus = 6e6;
            if (mw.Parm_Sign[mw.c_ParmID[j]].Contains("90"))
            {
                E_modulus = 9e6;
            }
            else if (mw.Parm_Sign[mw.c_ParmID[j]].Contains("120"))
            {
                E_modulus = 12e6;
            }

            //Dy1
            if (b1n != 0)
            {
                // The optional T spring from hit node b1n to corner c_j1 is created only if a T
                // parameter exists for corner 1.
                if (mw.T_ParmID[j, 1] != 0)
                {
                    mw.SprInc++;
                    mw.S_i[mw.SprInc] = b1n; mw.S_j[mw.SprInc] = c_j1[j];
                    mw.ParmID[mw.SprInc] = mw.T_ParmID[j, 1];
                    mw.typ[mw.SprInc] = mw.parm_type[mw.T_ParmID[j, 1]];
                    mw.p2[mw.SprInc] = c_clt[j];
                    // p1 is +1 for corners 1 and 2 (the min-point line) and -1 for corners 3 and
                    // 4.
                    mw.p1[mw.SprInc] = 1;

                    // S_t is 0.83 times the share of l left after T_d. For l 3.0 and T_d 0.3 this
                    // gives 0.83*2.7/3 = 0.747.
                    mw.S_t[mw.SprInc] = 0.83 * (l - mw.T_d[j, 1]) / l;
                }

                // The S spring is always added for a corner with a hit. Corners 1 and 2 both use
                // S_ParmID[j,1].
                mw.SprInc++;
                mw.S_i[mw.SprInc] = b1n; mw.S_j[mw.SprInc] = c_j1[j];
                mw.ParmID[mw.SprInc] = mw.S_ParmID[j, 1];
                mw.typ[mw.SprInc] = mw.parm_type[mw.S_ParmID[j, 1]];
                mw.p2[mw.SprInc] = c_clt[j];
                mw.p1[mw.SprInc] = 1;
                // For type 2111, mr comes from c_e1 on the min-point corners and from c_e2 on the
                // max-point corners.
                if (mw.typ[mw.SprInc] == 2111)
                {
                    mw.mr[mw.SprInc] = mw.c_e1[j];
                }

                // The P spring is added even when P_ParmID is zero. In that case its type is
                // looked up at parm_type[0] unless the planefloor branch replaces it.
                mw.SprInc++;
                mw.S_i[mw.SprInc] = b1n; mw.S_j[mw.SprInc] = c_j1[j];
                mw.ParmID[mw.SprInc] = mw.P_ParmID[j, 1];
                mw.typ[mw.SprInc] = mw.parm_type[mw.P_ParmID[j, 1]];
                mw.p2[mw.SprInc] = c_clt[j];
                mw.p1[mw.SprInc] = 1;

                // A missing P parameter together with a positive c_p1 turns the spring into type
                // 2201. Its S_t and mr are then built from p_Fcv, P_d, T_d, l and c_b.
                if (mw.ParmID[mw.SprInc] == 0 && c_p1[j] > 0)    //planefloor
                {
                    mw.typ[mw.SprInc] = 2201;

                    mw.S_t[mw.SprInc] = mw.p_Fcv[c_p1[j]] * (mw.P_d[j, 1]) * (l - mw.T_d[j, 1]) * mw.c_b[j] * 0.83;
                    // Example: E 6e6, P_d 0.1, l 3 and c_b 0.15 give 270000/0.21/30*1.5 ≈ 64285.7.
                    mw.mr[mw.SprInc] = E_modulus * (mw.P_d[j, 1]) * l * mw.c_b[j] / 0.21 / 30.0 * 1.5;
                }

                if (mw.S_t[mw.SprInc] < 0.0001) mw.S_t[mw.SprInc] = mw.S_t[mw.SprInc];
            }

            //Dy2
            if (b2n != 0)
            {
                // Corner 2 (top, min-point line) follows the same pattern with table column 2 and
                // node c_j2.
                if (mw.T_ParmID[j, 2] != 0)
                {
                    mw.SprInc++;
                    mw.S_i[mw.SprInc] = b2n; mw.S_j[mw.SprInc] = c_j2[j];
                    mw.ParmID[mw.SprInc] = mw.T_ParmID[j, 2];
                    mw.typ[mw.SprInc] = mw.parm_type[mw.T_ParmID[j, 2]];
                    mw.p2[mw.SprInc] = c_clt[j];
                    mw.p1[mw.SprInc] = 1;

                    mw.S_t[mw.SprInc] = 0.83 * (l - mw.T_d[j, 2]) / l;
                }

                mw.SprInc++;
                mw.S_i[mw.SprInc] = b2n; mw.S_j[mw.SprInc] = c_j2[j];
                // Corner 2 reuses S_ParmID[j,1], so both min-point corners share one S parameter.
                mw.ParmID[mw.SprInc] = mw.S_ParmID[j, 1];
                mw.typ[mw.SprInc] = mw.parm_type[mw.S_ParmID[j, 1]];
                mw.p2[mw.SprInc] = c_clt[j];
                mw.p1[mw.SprInc] = 1;
                if (mw.typ[mw.SprInc] == 2111)
                {
                    mw.mr[mw.SprInc] = mw.c_e1[j];
                }

                mw.SprInc++;
                mw.S_i[mw.SprInc] = b2n; mw.S_j[mw.SprInc] = c_j2[j];
                mw.ParmID[mw.SprInc] = mw.P_ParmID[j, 2];
                mw.typ[mw.SprInc] = mw.parm_type[mw.P_ParmID[j, 2]];
                mw.p2[mw.SprInc] = c_clt[j];
                mw.p1[mw.SprInc] = 1;

                // The planefloor test uses c_p2 and the column-2 P_d and T_d.
                if (mw.ParmID[mw.SprInc] == 0 && c_p2[j] > 0)    //planefloor
                {
                    mw.typ[mw.SprInc] = 2201;

                    mw.S_t[mw.SprInc] = mw.p_Fcv[c_p2[j]] * (mw.P_d[j, 2]) * (l - mw.T_d[j, 2]) * mw.c_b[j] * 0.83;
                    mw.mr[mw.SprInc] = E_modulus * (mw.P_d[j, 2]) * l * mw.c_b[j] / 0.21 / 30.0 * 1.5;
                }
            }

            //Dy3
            if (b3n != 0)
            {
                // Corner 3 (bottom, max-point line) uses column 3 and sets p1 to -1.
                if (mw.T_ParmID[j, 3] != 0)
                {
                    mw.SprInc++;
                    mw.S_i[mw.SprInc] = b3n; mw.S_j[mw.SprInc] = c_j3[j];
                    mw.ParmID[mw.SprInc] = mw.T_ParmID[j, 3];
                    mw.typ[mw.SprInc] = mw.parm_type[mw.T_ParmID[j, 3]];
                    mw.p2[mw.SprInc] = c_clt[j];
                    mw.p1[mw.SprInc] = -1;

                    mw.S_t[mw.SprInc] = 0.83 * (l - mw.T_d[j, 3]) / l;
                }

                mw.SprInc++;
                mw.S_i[mw.SprInc] = b3n; mw.S_j[mw.SprInc] = c_j3[j];
                // The max-point corners share S_ParmID[j,2] and take mr from c_e2.
                mw.ParmID[mw.SprInc] = mw.S_ParmID[j, 2];
                mw.typ[mw.SprInc] = mw.parm_type[mw.S_ParmID[j, 2]];
                mw.p2[mw.SprInc] = c_clt[j];
                mw.p1[mw.SprInc] = -1;
                if (mw.typ[mw.SprInc] == 2111)
                {
                    mw.mr[mw.SprInc] = mw.c_e2[j];
                }

                mw.SprInc++;
                mw.S_i[mw.SprInc] = b3n; mw.S_j[mw.SprInc] = c_j3[j];
                mw.ParmID[mw.SprInc] = mw.P_ParmID[j, 3];
                mw.typ[mw.SprInc] = mw.parm_type[mw.P_ParmID[j, 3]];
                mw.p2[mw.SprInc] = c_clt[j];
                mw.p1[mw.SprInc] = -1;

                if (mw.ParmID[mw.SprInc] == 0 && c_p3[j] > 0)
                {
                    mw.typ[mw.SprInc] = 2201;

                    mw.S_t[mw.SprInc] = mw.p_Fcv[c_p3[j]] * (mw.P_d[j, 3]) * (l - mw.T_d[j, 3]) * mw.c_b[j] * 0.83;
                    mw.mr[mw.SprInc] = E_modulus * (mw.P_d[j, 3]) * l * mw.c_b[j] / 0.21 / 30.0 * 1.5;
                }
            }

            //Dy4
            if (b4n != 0)
            {
                // Corner 4 (top, max-point line) uses column 4, p1 -1 and S_ParmID[j,2].
                if (mw.T_ParmID[j, 4] != 0)
                {
                    mw.SprInc++;
                    mw.S_i[mw.SprInc] = b4n; mw.S_j[mw.SprInc] = c_j4[j];
                    mw.ParmID[mw.SprInc] = mw.T_ParmID[j, 4];
                    mw.typ[mw.SprInc] = mw.parm_type[mw.T_ParmID[j, 4]];
                    mw.p2[mw.SprInc] = c_clt[j];
                    mw.p1[mw.SprInc] = -1;

                    mw.S_t[mw.SprInc] = 0.83 * (l - mw.T_d[j, 4]) / l;
                }

                mw.SprInc++;
                mw.S_i[mw.SprInc] = b4n; mw.S_j[mw.SprInc] = c_j4[j];
                mw.ParmID[mw.SprInc] = mw.S_ParmID[j, 2];
                mw.typ[mw.SprInc] = mw.parm_type[mw.S_ParmID[j, 2]];
                mw.p2[mw.SprInc] = c_clt[j];
                mw.p1[mw.SprInc] = -1;
                if (mw.typ[mw.SprInc] == 2111)
                {
                    mw.mr[mw.SprInc] = mw.c_e2[j];
                }

                mw.SprInc++;
                mw.S_i[mw.SprInc] = b4n; mw.S_j[mw.SprInc] = c_j4[j];
                mw.ParmID[mw.SprInc] = mw.P_ParmID[j, 4];
                mw.typ[mw.SprInc] = mw.parm_type[mw.P_ParmID[j, 4]];
                mw.p2[mw.SprInc] = c_clt[j];
                mw.p1[mw.SprInc] = -1;

                if (mw.ParmID[mw.SprInc] == 0 && c_p4[j] > 0)    //planefloor
                {
                    mw.typ[mw.SprInc] = 2201;

                    mw.S_t[mw.SprInc] = mw.p_Fcv[c_p4[j]] * (mw.P_d[j, 4]) * (l - mw.T_d[j, 4]) * mw.c_b[j] * 0.83;
                    mw.mr[mw.SprInc] = E_modulus * (mw.P_d[j, 4]) * l * mw.c_b[j] / 0.21 / 30.0 * 1.5;
                }
            }

        }


        /// <summary>
        /// For a panel with c_place 0, adds T springs from its corner nodes c_j3 and c_j4 to the
        /// c_j1 or c_j2 node of each c_place 0 panel standing on its top.
        /// </summary>
        public static void CLT_joint2(int j)
        {
            int i;
            double x_1, y_1, z_1;
            double x_2, y_2, z_2;

            int parmid = 59999;
            mw.Parm_Sign[parmid] = "rigid";

            if (mw.c_place[j] == 0)
            {
                x_1 = mw.c_x1[j]; y_1 = mw.c_y1[j]; z_1 = Math.Min(mw.c_z1[j], mw.c_z2[j]);
                x_2 = mw.c_x2[j]; y_2 = mw.c_y2[j]; z_2 = Math.Max(mw.c_z1[j], mw.c_z2[j]);
                // Here l is the plan length of the panel, not its height as in CLT_joint1.
                var l = Math.Sqrt((mw.c_x2[j] - mw.c_x1[j]) * (mw.c_x2[j] - mw.c_x1[j]) + (mw.c_y2[j] - mw.c_y1[j]) * (mw.c_y2[j] - mw.c_y1[j]));

                // All panels 1..c_Inc are scanned, not only those after j. Each test excludes i
                // equal to j.
                for (i = 1; i <= mw.c_Inc; i++)
                {
                    if (mw.c_place[i] == 0)
                    {
                        // Panel i qualifies if its lower z is at or above j's top and both panels
                        // run along x, or both run along y, by more than 0.1.
                        if ((Math.Min(mw.c_z1[i], mw.c_z2[i]) >= z_2) & ((Math.Abs(x_2 - x_1) > 0.1 && Math.Abs(mw.c_x2[i] - mw.c_x1[i]) > 0.1) || (Math.Abs(y_2 - y_1) > 0.1 && Math.Abs(mw.c_y2[i] - mw.c_y1[i]) > 0.1)))
                        {
                            // A squared distance under 1e-6 means the points lie within 0.001 of
                            // each other. Both panels' T_con flags for the two ends must be 1.
                            // Example: j from (0,0,0) to (4,0,3) and i from (0,0,3) to (4,0,6)
                            // match this test and the c_j4–c_j2 test below.
                            if (mw.T_con[j, 3] == 1 && mw.T_con[i, 1] == 1 && ((x_1 - mw.c_x1[i]) * (x_1 - mw.c_x1[i]) + (y_1 - mw.c_y1[i]) * (y_1 - mw.c_y1[i]) + (z_2 - mw.c_z1[i]) * (z_2 - mw.c_z1[i])) < 0.000001 && i != j)
                            {
                                mw.SprInc++;
                                mw.S_i[mw.SprInc] = c_j3[j]; mw.S_j[mw.SprInc] = c_j1[i];
                                mw.ParmID[mw.SprInc] = mw.T_ParmID[j, 3];
                                mw.typ[mw.SprInc] = mw.parm_type[mw.T_ParmID[j, 3]];
                                mw.p2[mw.SprInc] = c_clt[j];
                                mw.p1[mw.SprInc] = 1;

                                // S_t is 0.83 times the share of the plan length left after T_d.
                                // For l 4 and T_d 0.4 this gives 0.747.
                                mw.S_t[mw.SprInc] = 0.83 * (l - mw.T_d[j, 1]) / l;
                            }
                            // j's first end at its top is compared with i's second end at i's
                            // c_z1.
                            if (mw.T_con[j, 3] == 1 && mw.T_con[i, 2] == 1 && ((x_1 - mw.c_x2[i]) * (x_1 - mw.c_x2[i]) + (y_1 - mw.c_y2[i]) * (y_1 - mw.c_y2[i]) + (z_2 - mw.c_z1[i]) * (z_2 - mw.c_z1[i])) < 0.000001 && i != j)
                            {
                                mw.SprInc++;
                                mw.S_i[mw.SprInc] = c_j3[j]; mw.S_j[mw.SprInc] = c_j2[i];
                                mw.ParmID[mw.SprInc] = mw.T_ParmID[j, 3];
                                mw.typ[mw.SprInc] = mw.parm_type[mw.T_ParmID[j, 3]];
                                mw.p2[mw.SprInc] = c_clt[j];
                                mw.p1[mw.SprInc] = 1;

                                mw.S_t[mw.SprInc] = 0.83 * (l - mw.T_d[j, 2]) / l;
                            }
                            // j's second end at its top is compared with i's first end.
                            if (mw.T_con[j, 4] == 1 && mw.T_con[i, 1] == 1 && ((x_2 - mw.c_x1[i]) * (x_2 - mw.c_x1[i]) + (y_2 - mw.c_y1[i]) * (y_2 - mw.c_y1[i]) + (z_2 - mw.c_z1[i]) * (z_2 - mw.c_z1[i])) < 0.000001 && i != j)
                            {
                                mw.SprInc++;
                                mw.S_i[mw.SprInc] = c_j4[j]; mw.S_j[mw.SprInc] = c_j1[i];
                                mw.ParmID[mw.SprInc] = mw.T_ParmID[j, 4];
                                mw.typ[mw.SprInc] = mw.parm_type[mw.T_ParmID[j, 4]];
                                mw.p2[mw.SprInc] = c_clt[j];
                                mw.p1[mw.SprInc] = 1;

                                mw.S_t[mw.SprInc] = 0.83 * (l - mw.T_d[j, 3]) / l;
                            }
                            // j's second end is compared with i's second end.
                            if (mw.T_con[j, 4] == 1 && mw.T_con[i, 2] == 1 && ((x_2 - mw.c_x2[i]) * (x_2 - mw.c_x2[i]) + (y_2 - mw.c_y2[i]) * (y_2 - mw.c_y2[i]) + (z_2 - mw.c_z1[i]) * (z_2 - mw.c_z1[i])) < 0.000001 && i != j)
                            {
                                mw.SprInc++;
                                mw.S_i[mw.SprInc] = c_j4[j]; mw.S_j[mw.SprInc] = c_j2[i];
                                mw.ParmID[mw.SprInc] = mw.T_ParmID[j, 4];
                                mw.typ[mw.SprInc] = mw.parm_type[mw.T_ParmID[j, 4]];
                                mw.p2[mw.SprInc] = c_clt[j];
                                mw.p1[mw.SprInc] = 1;

                                mw.S_t[mw.SprInc] = 0.83 * (l - mw.T_d[j, 4]) / l;
                            }
                        }
                    }
                }

            }

        }



        /// <summary>
        /// Adds S springs between panels whose plan ends meet, linking matching corner nodes at
        /// bottom and top. No c_place filter is applied.
        /// </summary>
        public static void CLT_joint3(int j)
        {
            int i;
            double x_1, y_1, z_1;
            double x_2, y_2, z_2;

            int parmid = 59999;
            mw.Parm_Sign[parmid] = "rigid";

            x_1 = mw.c_x1[j]; y_1 = mw.c_y1[j]; z_1 = Math.Min(mw.c_z1[j], mw.c_z2[j]);
            x_2 = mw.c_x2[j]; y_2 = mw.c_y2[j]; z_2 = Math.Max(mw.c_z1[j], mw.c_z2[j]);
            var l = Math.Sqrt((mw.c_x2[j] - mw.c_x1[j]) * (mw.c_x2[j] - mw.c_x1[j]) + (mw.c_y2[j] - mw.c_y1[j]) * (mw.c_y2[j] - mw.c_y1[j]));

            // Starting at j+1 visits each pair only once across calls for all j.
            for (i = j + 1; i <= mw.c_Inc; i++)
            {
                // Only panels that both run along x, or both along y, by more than 0.1 are joined.
                if ((Math.Abs(x_2 - x_1) > 0.1 && Math.Abs(mw.c_x2[i] - mw.c_x1[i]) > 0.1) || (Math.Abs(y_2 - y_1) > 0.1 && Math.Abs(mw.c_y2[i] - mw.c_y1[i]) > 0.1))
                {

                    // j's first end at its lower z is compared with i's second end at i's c_z1,
                    // within 0.001. S_ParmID column 3 of j and column 4 of i must both be
                    // positive.
                    if (mw.S_ParmID[j, 3] > 0 && mw.S_ParmID[i, 4] > 0 && ((x_1 - mw.c_x2[i]) * (x_1 - mw.c_x2[i]) + (y_1 - mw.c_y2[i]) * (y_1 - mw.c_y2[i]) + (z_1 - mw.c_z1[i]) * (z_1 - mw.c_z1[i])) < 0.000001 && i != j)
                    {
                        mw.SprInc++;
                        mw.S_i[mw.SprInc] = c_j1[j]; mw.S_j[mw.SprInc] = c_j2[i];
                        mw.ParmID[mw.SprInc] = mw.S_ParmID[j, 3];
                        mw.typ[mw.SprInc] = mw.parm_type[mw.S_ParmID[j, 3]];
                        // These springs are tagged with c_clt2[j], not c_clt[j].
                        mw.p2[mw.SprInc] = c_clt2[j];
                        mw.p1[mw.SprInc] = 1;
                    }
                    // This is the same end match at the top: j's z_2 against i's c_z2.
                    if (mw.S_ParmID[j, 3] > 0 && mw.S_ParmID[i, 4] > 0 && ((x_1 - mw.c_x2[i]) * (x_1 - mw.c_x2[i]) + (y_1 - mw.c_y2[i]) * (y_1 - mw.c_y2[i]) + (z_2 - mw.c_z2[i]) * (z_2 - mw.c_z2[i])) < 0.000001 && i != j)
                    {
                        mw.SprInc++;
                        mw.S_i[mw.SprInc] = c_j3[j]; mw.S_j[mw.SprInc] = c_j4[i];
                        mw.ParmID[mw.SprInc] = mw.S_ParmID[j, 3];
                        mw.typ[mw.SprInc] = mw.parm_type[mw.S_ParmID[j, 3]];
                        mw.p2[mw.SprInc] = c_clt2[j];
                        mw.p1[mw.SprInc] = 1;
                    }
                    // j's second end meets i's first end. For j (0,0,0)–(4,0,3) and i
                    // (4,0,0)–(8,0,3), this test and the next both match, giving c_j2[j]–c_j1[i]
                    // and c_j4[j]–c_j3[i].
                    if (mw.S_ParmID[j, 4] > 0 && mw.S_ParmID[i, 3] > 0 && ((x_2 - mw.c_x1[i]) * (x_2 - mw.c_x1[i]) + (y_2 - mw.c_y1[i]) * (y_2 - mw.c_y1[i]) + (z_1 - mw.c_z1[i]) * (z_1 - mw.c_z1[i])) < 0.000001 && i != j)
                    {
                        mw.SprInc++;
                        mw.S_i[mw.SprInc] = c_j2[j]; mw.S_j[mw.SprInc] = c_j1[i];
                        mw.ParmID[mw.SprInc] = mw.S_ParmID[j, 4];
                        mw.typ[mw.SprInc] = mw.parm_type[mw.S_ParmID[j, 4]];
                        mw.p2[mw.SprInc] = c_clt2[j];
                        mw.p1[mw.SprInc] = 1;
                    }
                    if (mw.S_ParmID[j, 4] > 0 && mw.S_ParmID[i, 3] > 0 && ((x_2 - mw.c_x1[i]) * (x_2 - mw.c_x1[i]) + (y_2 - mw.c_y1[i]) * (y_2 - mw.c_y1[i]) + (z_2 - mw.c_z2[i]) * (z_2 - mw.c_z2[i])) < 0.000001 && i != j)
                    {
                        mw.SprInc++;
                        mw.S_i[mw.SprInc] = c_j4[j]; mw.S_j[mw.SprInc] = c_j3[i];
                        mw.ParmID[mw.SprInc] = mw.S_ParmID[j, 4];
                        mw.typ[mw.SprInc] = mw.parm_type[mw.S_ParmID[j, 4]];
                        mw.p2[mw.SprInc] = c_clt2[j];
                        mw.p1[mw.SprInc] = 1;
                    }
                }
            }
        }



        /// <summary>
        /// Closes the form.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
