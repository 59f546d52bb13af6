/*
 * Builds the joint springs for one CLT floor member j and appends them to the shared spring table
 * in mw. Each of the member's four plan corners, all taken at height z1, is passed to cut_beam.
 * That call returns an element e, a value c and a value t for the corner, and a corner whose e
 * comes back as 0 gets no springs at all. Each remaining corner then gets, in this fixed order, a
 * T spring (only when T_con and T_ParmID allow it), a P spring and an S spring, each linking e to
 * that corner's joint h. A last pass adds type 3 pin springs between coinciding nodes. Every
 * spring goes into the slot after mw.SprInc, which is incremented first, so each new spring takes
 * the next index and earlier slots are not rewritten here.
 */
using System;

namespace wallstat1
{
    public partial class Make_model
    {

        /// <summary>
        ///  クロス梁の 接合面のスプリングを生成し 
        /// </summary>
        public static void CLT_floor_joint( int j)
        {

            int i, k;
            double x1, y1, z1, x2, y2, z2;
            double t1 = 0, t2 = 0, t3 = 0, t4 = 0;
            int e1 = 0, e2 = 0, e3 = 0, e4 = 0;
            int c1 = 0, c2 = 0, c3 = 0, c4 = 0;

            int h1 = 0, h2 = 0, h3 = 0, h4 = 0;

            // The member's two end points; only z1 is used for the corners, so all four corners
            // lie in the plane of the first end.
            x1 = mw.c_x1[j];
            y1 = mw.c_y1[j];
            z1 = mw.c_z1[j];
            x2 = mw.c_x2[j];
            y2 = mw.c_y2[j];
            z2 = mw.c_z2[j];
            // h1..h4 are the per-corner joint indices of member j; each becomes S_j of every
            // spring added at its corner.
            h1 = c_j1[j];
            h2 = c_j2[j];
            h3 = c_j3[j];
            h4 = c_j4[j];
            // Corner order is (x1,y1), (x2,y1), (x1,y2), (x2,y2), and the column n = 1..4 read
            // below from T_ParmID, P_ParmID, P_d and T_d follows the same order.
            cut_beam(x1, y1, z1, ref e1, ref c1, ref t1, h1, true);
            // Records which joint a found element was attached to; skipped when cut_beam leaves e
            // at 0.
            if (e1 != 0) ele_jointed[e1] = h1;
            cut_beam(x2, y1, z1, ref e2, ref c2, ref t2, h2, true);
            if (e2 != 0) ele_jointed[e2] = h2;
            cut_beam(x1, y2, z1, ref e3, ref c3, ref t3, h3, true);
            if (e3 != 0) ele_jointed[e3] = h3;
            cut_beam(x2, y2, z1, ref e4, ref c4, ref t4, h4, true);
            if (e4 != 0) ele_jointed[e4] = h4;

            var AA = c_clt[j];

            // T spring for corner 1. It is added only when T_con[j,1] is 0 and a T parameter is
            // set, otherwise SprInc is left unchanged.
            if (e1 != 0 && mw.T_con[j, 1] == 0 && mw.T_ParmID[j, 1] != 0)
            {
                // Incrementing before writing makes the new spring take the first free slot, so
                // slot 0 is never filled by this method.
                mw.SprInc++;
                mw.S_i[mw.SprInc] = e1;
                mw.S_j[mw.SprInc] = h1;
                mw.ParmID[mw.SprInc] = mw.T_ParmID[j, 1];
                mw.typ[mw.SprInc] = mw.parm_type[mw.T_ParmID[j, 1]];
                // Chooses p2. If x1 of the element mapped through ele_clt from e1 is within 0.001
                // of x2 of the one mapped from h1, or the reverse, the two meet on a line of
                // constant x and Spr_x[j] is used, otherwise Spr_y[j]. Example: x2 = 3.0000 and x1
                // = 3.0004 differ by 0.0004 < 0.001, so Spr_x.
                if (Math.Abs(mw.c_x1[ele_clt[e1]] - mw.c_x2[ele_clt[h1]]) < 0.001 || Math.Abs(mw.c_x2[ele_clt[e1]] - mw.c_x1[ele_clt[h1]]) < 0.001) mw.p2[mw.SprInc] = Spr_x[j];
                else mw.p2[mw.SprInc] = Spr_y[j];
                // p1 is +1 when the centre of h1's element lies more than 0.01 beyond e1's in x or
                // in y, and -1 otherwise. Example: a ce_x difference of 0.5 gives +1, while
                // differences of -0.5 in x and 0 in y give -1.
                if (ce_x[ele_clt[h1]] - ce_x[ele_clt[e1]] > 0.01 || ce_y[ele_clt[h1]] - ce_y[ele_clt[e1]] > 0.01)
                    mw.p1[mw.SprInc] = 1;
                else
                    mw.p1[mw.SprInc] = -1;
            }
            // Corners 2 to 4 repeat the corner 1 T-spring block with their own e, h and column n.
            if (e2 != 0 && mw.T_con[j, 2] == 0 && mw.T_ParmID[j, 2] != 0)
            {
                mw.SprInc++;
                mw.S_i[mw.SprInc] = e2;
                mw.S_j[mw.SprInc] = h2;
                mw.ParmID[mw.SprInc] = mw.T_ParmID[j, 2];
                mw.typ[mw.SprInc] = mw.parm_type[mw.T_ParmID[j, 2]];
                if (Math.Abs(mw.c_x1[ele_clt[e2]] - mw.c_x2[ele_clt[h2]]) < 0.001 || Math.Abs(mw.c_x2[ele_clt[e2]] - mw.c_x1[ele_clt[h2]]) < 0.001) mw.p2[mw.SprInc] = Spr_x[j];
                else mw.p2[mw.SprInc] = Spr_y[j];
                if (ce_x[ele_clt[h2]] - ce_x[ele_clt[e2]] > 0.01 || ce_y[ele_clt[h2]] - ce_y[ele_clt[e2]] > 0.01)
                    mw.p1[mw.SprInc] = 1;
                else
                    mw.p1[mw.SprInc] = -1;
            }
            if (e3 != 0 && mw.T_con[j, 3] == 0 && mw.T_ParmID[j, 3] != 0)
            {
                mw.SprInc++;
                mw.S_i[mw.SprInc] = e3;
                mw.S_j[mw.SprInc] = h3;
                mw.ParmID[mw.SprInc] = mw.T_ParmID[j, 3];
                mw.typ[mw.SprInc] = mw.parm_type[mw.T_ParmID[j, 3]];
                if (Math.Abs(mw.c_x1[ele_clt[e3]] - mw.c_x2[ele_clt[h3]]) < 0.001 || Math.Abs(mw.c_x2[ele_clt[e3]] - mw.c_x1[ele_clt[h3]]) < 0.001) mw.p2[mw.SprInc] = Spr_x[j];
                else mw.p2[mw.SprInc] = Spr_y[j];
                if (ce_x[ele_clt[h3]] - ce_x[ele_clt[e3]] > 0.01 || ce_y[ele_clt[h3]] - ce_y[ele_clt[e3]] > 0.01)
                    mw.p1[mw.SprInc] = 1;
                else
                    mw.p1[mw.SprInc] = -1;
            }
            if (e4 != 0 && mw.T_con[j, 4] == 0 && mw.T_ParmID[j, 4] != 0)
            {
                mw.SprInc++;
                mw.S_i[mw.SprInc] = e4;
                mw.S_j[mw.SprInc] = h4;
                mw.ParmID[mw.SprInc] = mw.T_ParmID[j, 4];
                mw.typ[mw.SprInc] = mw.parm_type[mw.T_ParmID[j, 4]];
                if (Math.Abs(mw.c_x1[ele_clt[e4]] - mw.c_x2[ele_clt[h4]]) < 0.001 || Math.Abs(mw.c_x2[ele_clt[e4]] - mw.c_x1[ele_clt[h4]]) < 0.001) mw.p2[mw.SprInc] = Spr_x[j];
                else mw.p2[mw.SprInc] = Spr_y[j];
                if (ce_x[ele_clt[h4]] - ce_x[ele_clt[e4]] > 0.01 || ce_y[ele_clt[h4]] - ce_y[ele_clt[e4]] > 0.01)
                    mw.p1[mw.SprInc] = 1;
                else
                    mw.p1[mw.SprInc] = -1;
            }

            // L is the member length in plan only, with z ignored. Example: ends (0,0) and (3,4)
            // give L = 5.
            double L = Math.Sqrt((mw.c_x2[j] - mw.c_x1[j]) * (mw.c_x2[j] - mw.c_x1[j]) + (mw.c_y2[j] - mw.c_y1[j]) * (mw.c_y2[j] - mw.c_y1[j]));



            // P spring for corner 1, added whenever an element was found, with no T_con check.
            if (e1 != 0)
            {
                mw.SprInc++;
                mw.S_i[mw.SprInc] = e1;
                mw.S_j[mw.SprInc] = h1;
                mw.ParmID[mw.SprInc] = mw.P_ParmID[j, 1];
                mw.typ[mw.SprInc] = mw.parm_type[mw.P_ParmID[j,  1]];
                if (Math.Abs(mw.c_x1[ele_clt[e1]] - mw.c_x2[ele_clt[h1]]) < 0.001 || Math.Abs(mw.c_x2[ele_clt[e1]] - mw.c_x1[ele_clt[h1]]) < 0.001) mw.p2[mw.SprInc] = Spr_x[j];
                else mw.p2[mw.SprInc] = Spr_y[j];
                if (ce_x[ele_clt[h1]] - ce_x[ele_clt[e1]] > 0.01 || ce_y[ele_clt[h1]] - ce_y[ele_clt[e1]] > 0.01)
                    mw.p1[mw.SprInc] = 1;
                else
                    mw.p1[mw.SprInc] = -1;

                // With no P parameter the spring gets a built-in type and a capacity S_t computed
                // here. A nonzero ParmID keeps the parm_type set above and leaves S_t and mr
                // untouched.
                if (mw.ParmID[mw.SprInc] == 0)
                {
                    // c1 from cut_beam selects the strength: -1 takes c_Fc of the member's
                    // parameter set (type 2200), and any other value indexes p_Fcv (type 2201).
                    if (c1 == -1)
                    {
                        mw.typ[mw.SprInc] = 2200;
                        // S_t = strength × P_d × (L − T_d) × c_b. Example: strength 6, P_d 0.1, L
                        // 5, T_d 1 and c_b 0.2 give 6 × 0.1 × 4 × 0.2 = 0.48.
                        mw.S_t[mw.SprInc] = mw.c_Fc[mw.c_ParmID[j], 0] * mw.P_d[j, 1] * (L - mw.T_d[j, 1]) * mw.c_b[j];
                        // mr is fixed at 10000 for both built-in types.
                        mw.mr[mw.SprInc] = 10000;
                    }
                    else
                    {
                        mw.typ[mw.SprInc] = 2201;
                        mw.S_t[mw.SprInc] = mw.p_Fcv[c1] * mw.P_d[j, 1] * (L - mw.T_d[j, 1]) * mw.c_b[j];
                        mw.mr[mw.SprInc] = 10000;
                    }
                }
            }
            // Corners 2 to 4 repeat the P-spring block with their own column n of P_ParmID, P_d
            // and T_d and their own c value.
            if (e2 != 0)
            {
                mw.SprInc++;
                mw.S_i[mw.SprInc] = e2;
                mw.S_j[mw.SprInc] = h2;
                mw.ParmID[mw.SprInc] = mw.P_ParmID[j, 2];
                mw.typ[mw.SprInc] = mw.parm_type[mw.P_ParmID[j,  2]];
                if (Math.Abs(mw.c_x1[ele_clt[e2]] - mw.c_x2[ele_clt[h2]]) < 0.001 || Math.Abs(mw.c_x2[ele_clt[e2]] - mw.c_x1[ele_clt[h2]]) < 0.001) mw.p2[mw.SprInc] = Spr_x[j];
                else mw.p2[mw.SprInc] = Spr_y[j];
                if (ce_x[ele_clt[h2]] - ce_x[ele_clt[e2]] > 0.01 || ce_y[ele_clt[h2]] - ce_y[ele_clt[e2]] > 0.01)
                    mw.p1[mw.SprInc] = 1;
                else
                    mw.p1[mw.SprInc] = -1;
                if (mw.ParmID[mw.SprInc] == 0)
                {
                    if (c2 == -1)
                    {
                        mw.typ[mw.SprInc] = 2200;
                        mw.S_t[mw.SprInc] = mw.c_Fc[mw.c_ParmID[j], 0] * mw.P_d[j, 2] * (L - mw.T_d[j, 2]) * mw.c_b[j];
                        mw.mr[mw.SprInc] = 10000;
                    }
                    else
                    {
                        mw.typ[mw.SprInc] = 2201;
                        mw.S_t[mw.SprInc] = mw.p_Fcv[c2] * mw.P_d[j, 2] * (L - mw.T_d[j, 2]) * mw.c_b[j];
                        mw.mr[mw.SprInc] = 10000;
                    }
                }
            }
            if (e3 != 0)
            {
                mw.SprInc++;
                mw.S_i[mw.SprInc] = e3;
                mw.S_j[mw.SprInc] = h3;
                mw.ParmID[mw.SprInc] = mw.P_ParmID[j, 3];
                mw.typ[mw.SprInc] = mw.parm_type[mw.P_ParmID[j,  3]];
                if (Math.Abs(mw.c_x1[ele_clt[e3]] - mw.c_x2[ele_clt[h3]]) < 0.001 || Math.Abs(mw.c_x2[ele_clt[e3]] - mw.c_x1[ele_clt[h3]]) < 0.001) mw.p2[mw.SprInc] = Spr_x[j];
                else mw.p2[mw.SprInc] = Spr_y[j];
                if (ce_x[ele_clt[h3]] - ce_x[ele_clt[e3]] > 0.01 || ce_y[ele_clt[h3]] - ce_y[ele_clt[e3]] > 0.01)
                    mw.p1[mw.SprInc] = 1;
                else
                    mw.p1[mw.SprInc] = -1;
                if (mw.ParmID[mw.SprInc] == 0)
                {
                    if (c3 == -1)
                    {
                        mw.typ[mw.SprInc] = 2200;
                        mw.S_t[mw.SprInc] = mw.c_Fc[mw.c_ParmID[j], 0] * mw.P_d[j, 3] * (L - mw.T_d[j, 3]) * mw.c_b[j];
                        mw.mr[mw.SprInc] = 10000;
                    }
                    else
                    {
                        mw.typ[mw.SprInc] = 2201;
                        mw.S_t[mw.SprInc] = mw.p_Fcv[c3] * mw.P_d[j, 3] * (L - mw.T_d[j, 3]) * mw.c_b[j];
                        mw.mr[mw.SprInc] = 10000;
                    }
                }
            }
            if (e4 != 0)
            {
                mw.SprInc++;
                mw.S_i[mw.SprInc] = e4;
                mw.S_j[mw.SprInc] = h4;
                mw.ParmID[mw.SprInc] = mw.P_ParmID[j, 4];
                mw.typ[mw.SprInc] = mw.parm_type[mw.P_ParmID[j, 4]];
                if (Math.Abs(mw.c_x1[ele_clt[e4]] - mw.c_x2[ele_clt[h4]]) < 0.001 || Math.Abs(mw.c_x2[ele_clt[e4]] - mw.c_x1[ele_clt[h4]]) < 0.001) mw.p2[mw.SprInc] = Spr_x[j];
                else mw.p2[mw.SprInc] = Spr_y[j];
                if (ce_x[ele_clt[h4]] - ce_x[ele_clt[e4]] > 0.01 || ce_y[ele_clt[h4]] - ce_y[ele_clt[e4]] > 0.01)
                    mw.p1[mw.SprInc] = 1;
                else
                    mw.p1[mw.SprInc] = -1;
                if (mw.ParmID[mw.SprInc] == 0)
                {
                    if (c4 == -1)
                    {
                        mw.typ[mw.SprInc] = 2200;
                        mw.S_t[mw.SprInc] = mw.c_Fc[mw.c_ParmID[j], 0] * mw.P_d[j, 4] * (L - mw.T_d[j, 4]) * mw.c_b[j];
                        mw.mr[mw.SprInc] = 10000; 
                    }
                    else
                    {
                        mw.typ[mw.SprInc] = 2201;
                        mw.S_t[mw.SprInc] = mw.p_Fcv[c4] * mw.P_d[j, 4] * (L - mw.T_d[j, 4]) * mw.c_b[j];
                        mw.mr[mw.SprInc] = 10000;
                    }
                }
            }


            // S spring for corner 1; like the P spring it is added whenever e1 is nonzero.
            if (e1 != 0)
            {
                mw.SprInc++;
                mw.S_i[mw.SprInc] = e1;
                mw.S_j[mw.SprInc] = h1;
                // Corners 1 and 2, both at y1, read column 1 of S_ParmID, and corners 3 and 4,
                // both at y2, read column 2. The T and P blocks instead use one column per corner.
                mw.ParmID[mw.SprInc] = mw.S_ParmID[j, 1];
                mw.typ[mw.SprInc] = mw.parm_type[mw.S_ParmID[j,  1]];
                if (Math.Abs(mw.c_x1[ele_clt[e1]] - mw.c_x2[ele_clt[h1]]) < 0.001 || Math.Abs(mw.c_x2[ele_clt[e1]] - mw.c_x1[ele_clt[h1]]) < 0.001) mw.p2[mw.SprInc] = Spr_x[j];
                else mw.p2[mw.SprInc] = Spr_y[j];
                if (ce_x[ele_clt[h1]] - ce_x[ele_clt[e1]] > 0.01 || ce_y[ele_clt[h1]] - ce_y[ele_clt[e1]] > 0.01)
                    mw.p1[mw.SprInc] = 1;
                else
                    mw.p1[mw.SprInc] = -1;

                // Only type 2111 has mr set here, from c_e1[j] for the y1 corners and from c_e2[j]
                // for the y2 corners; other types do not write mr in this block.
                if (mw.typ[mw.SprInc] == 2111)
                {
                    mw.mr[mw.SprInc] = mw.c_e1[j];
                }
            }
            if (e2 != 0 )
            {
                mw.SprInc++;
                mw.S_i[mw.SprInc] = e2;
                mw.S_j[mw.SprInc] = h2;
                mw.ParmID[mw.SprInc] = mw.S_ParmID[j, 1];
                mw.typ[mw.SprInc] = mw.parm_type[mw.S_ParmID[j,  1]];
                if (Math.Abs(mw.c_x1[ele_clt[e2]] - mw.c_x2[ele_clt[h2]]) < 0.001 || Math.Abs(mw.c_x2[ele_clt[e2]] - mw.c_x1[ele_clt[h2]]) < 0.001) mw.p2[mw.SprInc] = Spr_x[j];
                else mw.p2[mw.SprInc] = Spr_y[j];
                if (ce_x[ele_clt[h2]] - ce_x[ele_clt[e2]] > 0.01 || ce_y[ele_clt[h2]] - ce_y[ele_clt[e2]] > 0.01)
                    mw.p1[mw.SprInc] = 1;
                else
                    mw.p1[mw.SprInc] = -1;

                if (mw.typ[mw.SprInc] == 2111)
                {
                    mw.mr[mw.SprInc] = mw.c_e1[j];
                }
            }
            // First y2 corner: S_ParmID column 2 and c_e2[j], the same pairing used for corner 4.
            if (e3 != 0)
            {
                mw.SprInc++;
                mw.S_i[mw.SprInc] = e3;
                mw.S_j[mw.SprInc] = h3;
                mw.ParmID[mw.SprInc] = mw.S_ParmID[j, 2];
                mw.typ[mw.SprInc] = mw.parm_type[mw.S_ParmID[j,  2]];
                if (Math.Abs(mw.c_x1[ele_clt[e3]] - mw.c_x2[ele_clt[h3]]) < 0.001 || Math.Abs(mw.c_x2[ele_clt[e3]] - mw.c_x1[ele_clt[h3]]) < 0.001) mw.p2[mw.SprInc] = Spr_x[j];
                else mw.p2[mw.SprInc] = Spr_y[j];
                if (ce_x[ele_clt[h3]] - ce_x[ele_clt[e3]] > 0.01 || ce_y[ele_clt[h3]] - ce_y[ele_clt[e3]] > 0.01)
                    mw.p1[mw.SprInc] = 1;
                else
                    mw.p1[mw.SprInc] = -1;
                if (mw.typ[mw.SprInc] == 2111)
                {
                    mw.mr[mw.SprInc] = mw.c_e2[j];
                }
            }
            if (e4 != 0)
            {
                mw.SprInc++;
                mw.S_i[mw.SprInc] = e4;
                mw.S_j[mw.SprInc] = h4;
                mw.ParmID[mw.SprInc] = mw.S_ParmID[j, 2];
                mw.typ[mw.SprInc] = mw.parm_type[mw.S_ParmID[j,  2]];
                if (Math.Abs(mw.c_x1[ele_clt[e4]] - mw.c_x2[ele_clt[h4]]) < 0.001 || Math.Abs(mw.c_x2[ele_clt[e4]] - mw.c_x1[ele_clt[h4]]) < 0.001) mw.p2[mw.SprInc] = Spr_x[j];
                else mw.p2[mw.SprInc] = Spr_y[j];
                if (ce_x[ele_clt[h4]] - ce_x[ele_clt[e4]] > 0.01 || ce_y[ele_clt[h4]] - ce_y[ele_clt[e4]] > 0.01)
                    mw.p1[mw.SprInc] = 1;
                else
                    mw.p1[mw.SprInc] = -1;
                if (mw.typ[mw.SprInc] == 2111)
                {
                    mw.mr[mw.SprInc] = mw.c_e2[j];
                }
            }

            // Pin pass: every element node i from 1 to EleInc is compared with each node k in
            // member j's range fl_start[j]..fl_end[j], so the work grows with EleInc times the
            // size of that range.
            for (i = 1; i <= mw.EleInc; i++){
                             for (k = fl_start[j]; k <= fl_end[j]; k++)
                             {
                                 // Nodes count as the same point when the sum of absolute
                                 // coordinate differences is below 0.0001. Example: offsets of
                                 // 0.00003 in x, y and z sum to 0.00009 and match. A match is then
                                 // kept only if i lies before fl_start_all or inside fl_s1..fl_e1.
                                 if ((Math.Abs(mw.x[i] - mw.x[k]) + Math.Abs(mw.y[i] - mw.y[k]) + Math.Abs(mw.z[i] - mw.z[k])) < 0.0001)
                                     if (i < fl_start_all || (i >= fl_s1 && i <= fl_e1))
                                     {
                                         // Each kept match appends a type 3 spring from i to k
                                         // with p1 = 1 and p2 = Spr_x[j]; no ParmID is written for
                                         // this slot here.
                                         mw.SprInc++;
                                         mw.typ[mw.SprInc] = 3;
                                         mw.S_i[mw.SprInc] = i;
                                         mw.S_j[mw.SprInc] = k;
                                         mw.p1[mw.SprInc] = 1;
                                         mw.p2[mw.SprInc] = Spr_x[j];
                                         // Marks as "PIN" the Parm_Sign2 entry indexed by whatever
                                         // ParmID the new slot currently holds.
                                         mw.Parm_Sign2[mw.ParmID[mw.SprInc]] = "PIN";
                                     }
                             }
                
            }


        }



    }



}
