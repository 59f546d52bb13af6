/*
 * Builds the spring-and-node submodel of one column record j inside the shared mw tables. It first
 * checks whether other existing columns with c_place 1 or 2 share a plan corner with j and end at
 * one of j's z ends, which sets k and the heights sz and srz1. Then cut_beam2 searches for
 * supports at the two plan ends and, for center columns, the midpoint. After that it appends plate
 * nodes, rigid links, edge links and panel springs, and last the springs that tie the found
 * supports to the plate corners. Every later index is an offset from mw.EleInc and mw.SprInc, so
 * these steps must keep this order.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Imaging;
using wallstat1;

namespace wallstat1
{
    public partial class Make_model : System.Windows.Forms.Form
    {
        /// <summary>
        /// Takes the column index j, used in every mw.c_* array and in the per-column records
        /// c_p1..c_p4, c_j1..c_j8, c_clt and c_clt2, and returns nothing. The results are new
        /// entries appended after the current mw.EleInc and mw.SprInc, with both counters moved
        /// past them. Because each call only appends, calling it twice for the same j adds a second
        /// submodel instead of replacing the first.
        /// </summary>
        public static void CLT_input1(int j)
        {
            // k   1 : lower, 2: upper, 3: both
            int i, k = 0;
            // sz and srz1 are heights measured up from z1, not absolute z values. When k ends at
            // 3, srz1 keeps the offset found by the lower-column search and sz holds the one from
            // the upper-column search.
            double x1, y1, z1, x2, y2, z2, sz, srz1;
            // left, front and back name the three search points: (x1,y1), (x2,y2) and the plan
            // midpoint. The _low counts are searched at z1 and the _up counts at z2. Each count
            // comes back through ref from cut_beam2 and is later read as the number of filled
            // slots starting at slot 1.
            int left_up = 0, front_up = 0, back_up = 0;
            int left_low = 0, front_low = 0, back_low = 0;
            // These hold the first support found on each side (slot 1), or 0 when there is none. A
            // zero keeps the plates at the bare z1 or z2 and skips that side's beam spring at the
            // end.
            int left_low_beam = 0, front_low_beam = 0, left_up_beam = 0, front_up_beam = 0;
            int left_low_p = 0, front_low_p = 0, left_up_p = 0, front_up_p = 0;
            // These receive plate node indices only when the column is taller than .1. j7 and j8
            // are the plate midpoints that the center-column springs attach to.
            int j1 = 0, j2 = 0, j3 = 0, j4 = 0, j7 = 0, j8 = 0;

            x1 = mw.c_x1[j];
            y1 = mw.c_y1[j];
            z1 = mw.c_z1[j];
            x2 = mw.c_x2[j];
            y2 = mw.c_y2[j];
            z2 = mw.c_z2[j];

            /// Find above and below connected columns
            k = 0;

            sz = 0;
            srz1 = 0;
            // Worked case: j spans z 0 to 3000 and an existing place-1 column spans 1500 to 3000
            // at one of j's corners. That gives k = 1 and sz = 1500. Column j itself is not
            // excluded: if it exists, has c_place 1 and z2 >= z1, it matches itself with sz = 0.
            for (i = 1; i <= mw.c_Inc; i++)  //find lower columns
            {
                // Only columns lying wholly inside j's vertical range are considered, with the
                // range judged by comparing their z1 and z2 fields directly.
                if (mw.c_exist[i] == true && mw.c_place[i] == 1 && mw.c_z1[i] >= mw.c_z1[j] && mw.c_z2[i] <= mw.c_z2[j])
                // c_place = 1 : columns lower portion 
                {
                    // The x and y tests are independent. Any pairing of j's end x with j's end y
                    // counts as a match, and both endpoints of column i are tried.
                    if (mw.c_x1[i] == mw.c_x1[j] || mw.c_x1[i] == mw.c_x2[j])
                    {
                        if (mw.c_y1[i] == mw.c_y1[j] || mw.c_y1[i] == mw.c_y2[j])
                        {
                            // The candidate's top must coincide exactly with j's top, since the
                            // comparison is exact equality with no tolerance. If several columns
                            // match, the last one in index order sets sz.
                            if (Math.Max(mw.c_z1[i], mw.c_z2[i]) == mw.c_z2[j])
                            {
                                k = 1;
                                sz = Math.Min(mw.c_z1[i], mw.c_z2[i]) - mw.c_z1[j];
                            }
                        }
                    }
                    if (mw.c_x2[i] == mw.c_x1[j] || mw.c_x2[i] == mw.c_x2[j])
                    {
                        if (mw.c_y2[i] == mw.c_y1[j] || mw.c_y2[i] == mw.c_y2[j])
                        {
                            if (Math.Max(mw.c_z1[i], mw.c_z2[i]) == mw.c_z2[j])
                            {
                                k = 1;
                                sz = Math.Min(mw.c_z1[i], mw.c_z2[i]) - mw.c_z1[j];
                            }
                        }
                    }
                }
            }

            // Worked case continued: a place-2 column spanning 0 to 1000 at a corner of j, after
            // the lower match above, moves k from 1 to 3. This saves srz1 = 1500 and sets sz =
            // 1000.
            for (i = 1; i <= mw.c_Inc; i++)  //find upper columns
            {
                if (mw.c_exist[i] == true && mw.c_place[i] == 2 && mw.c_z1[i] >= mw.c_z1[j] && mw.c_z2[i] <= mw.c_z2[j])
                // c_place = 2 : columns upper portion 
                {
                    if (mw.c_x1[i] == mw.c_x1[j] || mw.c_x1[i] == mw.c_x2[j])
                    {
                        if (mw.c_y1[i] == mw.c_y1[j] || mw.c_y1[i] == mw.c_y2[j])
                        {
                            // Here the candidate's bottom, not its top, must coincide with j's z1.
                            if (Math.Min(mw.c_z1[i], mw.c_z2[i]) == mw.c_z1[j])
                            {
                                // The state changes work as follows. From k 1 the lower offset
                                // moves into srz1 and k becomes 3. At k 3 later matches are
                                // ignored, so the first upper match is kept. From k 0 or 2, k
                                // becomes 2 and sz is overwritten, so the last upper match wins.
                                if (k == 1 || k == 3)
                                {
                                    if (k == 1)
                                    {
                                        srz1 = sz;
                                        sz = Math.Max(mw.c_z1[i], mw.c_z2[i]) - mw.c_z1[j];
                                        k = 3;
                                    }
                                }
                                else
                                {
                                    k = 2;
                                    sz = Math.Max(mw.c_z1[i], mw.c_z2[i]) - mw.c_z1[j];
                                }
                            }
                        }
                    }
                    if (mw.c_x2[i] == mw.c_x1[j] || mw.c_x2[i] == mw.c_x2[j])
                    {
                        if (mw.c_y2[i] == mw.c_y1[j] || mw.c_y2[i] == mw.c_y2[j])
                        {
                            if (Math.Min(mw.c_z1[i], mw.c_z2[i]) == mw.c_z1[j])
                            {
                                // Same state changes as the first-endpoint test above, applied
                                // when column i's second endpoint is the one sitting on j's
                                // corner.
                                if (k == 1 || k == 3)
                                {
                                    if (k == 1)
                                    {
                                        srz1 = sz;
                                        sz = Math.Max(mw.c_z1[i], mw.c_z2[i]) - mw.c_z1[j];
                                        k = 3;
                                    }
                                }
                                else
                                {
                                    k = 2;
                                    sz = Math.Max(mw.c_z1[i], mw.c_z2[i]) - mw.c_z1[j];
                                }
                            }
                        }
                    }
                }
            }

            // find upper and lower supports
            int[] j1_up = new int[10];
            // The _26 arrays receive per-slot values that later code reads either as the flag -1
            // or as an index into mw.p_Fcv and mw.p_Ec. Each array has ten slots and the reads
            // start at slot 1, so a search must report no more than nine entries.
            int[] j2_up = new int[10];
            int[] j3_up = new int[10];
            int[] j1_up_26 = new int[10];
            int[] j2_up_26 = new int[10];
            int[] j3_up_26 = new int[10];
            int[] j1_low = new int[10];
            int[] j2_low = new int[10];
            int[] j3_low = new int[10];
            int[] j1_low_26 = new int[10];
            int[] j2_low_26 = new int[10];
            int[] j3_low_26 = new int[10];
            // The z arrays are read later as divisors for support stiffness. The pairing is not by
            // name: the front-lower search fills z3_up and the left-upper search fills z4_low, and
            // the spring loops below read those same arrays. A rename on one side needs the
            // matching change on the other.
            double[] z3_up = new double[10];
            double[] z3_low = new double[10];
            double[] z3b_up = new double[10];
            double[] z3b_low = new double[10];
            double[] z4_up = new double[10];
            double[] z4_low = new double[10];

            // The direction is chosen by plan extent. For example, x1 = 0 and x2 = 910 gives a
            // spread over .01, so each search runs along "x" first and falls back to "y". A column
            // with equal x ends takes the else branch and searches "y" first.
            if (Math.Abs(mw.c_x1[j] - mw.c_x2[j]) > .01)
            {
                // cut_beam2 receives the search point, the axis letter, false and j. It writes the
                // support indices, the _26 values, the z values and the count back through the ref
                // arguments.
                cut_beam2(x1, y1, z1, ref j1_low, ref j1_low_26, ref z3_low, ref left_low, "x", false, j);
                // The other axis is tried when nothing was found, or when the last filled slot
                // holds -1. With a count of 0 the test reads slot 0 of the array.
                if (left_low == 0 || j1_low_26[left_low] == -1)
                {
                    if (j1_low_26[left_low] == -1)
                    {
                        // Only the lower searches step mw.EleInc back by one before retrying; the
                        // upper searches below retry without touching it.
                        mw.EleInc--;
                    }
                    cut_beam2(x1, y1, z1, ref j1_low, ref j1_low_26, ref z3_low, ref left_low, "y", false, j);
                }

                cut_beam2(x2, y2, z1, ref j2_low, ref j2_low_26, ref z3_up, ref front_low, "x", false, j);
                if (front_low == 0 || j2_low_26[front_low] == -1)
                {
                    if (j2_low_26[front_low] == -1)
                    {
                        mw.EleInc--;
                    }
                    cut_beam2(x2, y2, z1, ref j2_low, ref j2_low_26, ref z3_up, ref front_low, "y", false, j);
                }

                // The upper corners are searched at z2 with the same fallback rule, minus the
                // mw.EleInc step-back.
                cut_beam2(x1, y1, z2, ref j1_up, ref j1_up_26, ref z4_low, ref left_up, "x", false, j);
                if (left_up == 0 || j1_up_26[left_up] == -1)
                {
                    cut_beam2(x1, y1, z2, ref j1_up, ref j1_up_26, ref z4_low, ref left_up, "y", false, j);
                }

                cut_beam2(x2, y2, z2, ref j2_up, ref j2_up_26, ref z4_up, ref front_up, "x", false, j);
                if (front_up == 0 || j2_up_26[front_up] == -1)
                {
                    cut_beam2(x2, y2, z2, ref j2_up, ref j2_up_26, ref z4_up, ref front_up, "y", false, j);
                }

                // Only columns flagged with c_center 1 search at the plan midpoint, filling the
                // back counts used for the center springs later.
                if (mw.c_center[j] == 1)  //center column
                {
                    cut_beam2((x1 + x2) / 2, (y1 + y2) / 2, z1, ref j3_low, ref j3_low_26, ref z3b_low, ref back_low, "x", false, j);
                    if (back_low == 0 || j3_low_26[back_low] == -1)
                    {
                        if (j3_low_26[back_low] == -1)
                        {
                            mw.EleInc--;
                        }
                        cut_beam2((x1 + x2) / 2, (y1 + y2) / 2, z1, ref j3_low, ref j3_low_26, ref z3b_low, ref back_low, "y", false, j);
                    }
                    cut_beam2((x1 + x2) / 2, (y1 + y2) / 2, z2, ref j3_up, ref j3_up_26, ref z3b_up, ref back_up, "x", false, j);
                    if (back_up == 0 || j3_up_26[back_up] == -1)
                    {
                        cut_beam2((x1 + x2) / 2, (y1 + y2) / 2, z2, ref j3_up, ref j3_up_26, ref z3b_up, ref back_up, "y", false, j);
                    }
                }
            }
            else  //direction y
            {
                // This mirrors the x branch with the axis order swapped, including the mw.EleInc
                // step-back on the lower retries only.
                cut_beam2(x1, y1, z1, ref j1_low, ref j1_low_26, ref z3_low, ref left_low, "y", false, j);
                if (left_low == 0 || j1_low_26[left_low] == -1)
                {
                    if (j1_low_26[left_low] == -1)
                    {
                        mw.EleInc--;
                    }
                    cut_beam2(x1, y1, z1, ref j1_low, ref j1_low_26, ref z3_low, ref left_low, "x", false, j);
                }
                cut_beam2(x2, y2, z1, ref j2_low, ref j2_low_26, ref z3_up, ref front_low, "y", false, j);
                if (front_low == 0 || j2_low_26[front_low] == -1)
                {
                    if (j2_low_26[front_low] == -1)
                    {
                        mw.EleInc--;
                    }
                    cut_beam2(x2, y2, z1, ref j2_low, ref j2_low_26, ref z3_up, ref front_low, "x", false, j);
                }
                cut_beam2(x1, y1, z2, ref j1_up, ref j1_up_26, ref z4_low, ref left_up, "y", false, j);
                if (left_up == 0 || j1_up_26[left_up] == -1)
                {
                    cut_beam2(x1, y1, z2, ref j1_up, ref j1_up_26, ref z4_low, ref left_up, "x", false, j);
                }
                cut_beam2(x2, y2, z2, ref j2_up, ref j2_up_26, ref z4_up, ref front_up, "y", false, j);
                if (front_up == 0 || j2_up_26[front_up] == -1)
                {
                    cut_beam2(x2, y2, z2, ref j2_up, ref j2_up_26, ref z4_up, ref front_up, "x", false, j);
                }
                if (mw.c_center[j] == 1)  //center column
                {
                    cut_beam2((x1 + x2) / 2, (y1 + y2) / 2, z1, ref j3_low, ref j3_low_26, ref z3b_low, ref back_low, "y", false, j);
                    if (back_low == 0 || j3_low_26[back_low] == -1)
                    {
                        if (j3_low_26[back_low] == -1)
                        {
                            mw.EleInc--;
                        }
                        cut_beam2((x1 + x2) / 2, (y1 + y2) / 2, z1, ref j3_low, ref j3_low_26, ref z3b_low, ref back_low, "x", false, j);
                    }
                    cut_beam2((x1 + x2) / 2, (y1 + y2) / 2, z2, ref j3_up, ref j3_up_26, ref z3b_up, ref back_up, "y", false, j);
                    if (back_up == 0 || j3_up_26[back_up] == -1)
                    {
                        cut_beam2((x1 + x2) / 2, (y1 + y2) / 2, z2, ref j3_up, ref j3_up_26, ref z3b_up, ref back_up, "x", false, j);
                    }
                }
            }

            // Only slot 1 of each search becomes the side's beam node and stored value. The other
            // slots are used only by the per-slot support springs further down.
            if (left_low > 0) { left_low_beam = j1_low[1]; left_low_p = j1_low_26[1]; }
            if (front_low > 0) { front_low_beam = j2_low[1]; front_low_p = j2_low_26[1]; }
            if (left_up > 0) { left_up_beam = j1_up[1]; left_up_p = j1_up_26[1]; }
            if (front_up > 0) { front_up_beam = j2_up[1]; front_up_p = j2_up_26[1]; }

            // C_p1:left lower, C_p2:front lower, C_p3:left upper, C_p4:front upper
            c_p1[j] = left_low_p;
            // Each of these records is 0 when its side found nothing, because the _p locals start
            // at 0.
            c_p2[j] = front_low_p;
            c_p3[j] = left_up_p;
            c_p4[j] = front_up_p;

            // When the height is .1 or less, no nodes are appended, j1..j8 stay 0 and c_j1..c_j8
            // keep their previous values. The spring branches below still address nodes by offsets
            // from mw.EleInc.
            if (Math.Abs(z2 - z1) > .1)  /// z2 - z1 < 0.1 then short piles
            {
                if (k == 3) // upper and lower
                {
                    // Twelve nodes are appended. Offsets -11, -10 and -9 are the midpoint, x1 end
                    // and x2 end at z1 + sz, and offsets -8, -7 and -6 are the same three points
                    // at z1 + srz1. The last six are the plates filled in below. In the worked
                    // case these two levels sit at z 1000 and 1500.
                    mw.EleInc += 12;
                    mw.x[mw.EleInc - 11] = (x1 + x2) / 2;
                    mw.y[mw.EleInc - 11] = (y1 + y2) / 2;
                    mw.z[mw.EleInc - 11] = z1 + sz;
                    mw.x[mw.EleInc - 10] = x1;
                    mw.y[mw.EleInc - 10] = y1;
                    mw.z[mw.EleInc - 10] = z1 + sz;
                    mw.x[mw.EleInc - 9] = x2;
                    mw.y[mw.EleInc - 9] = y2;
                    mw.z[mw.EleInc - 9] = z1 + sz;
                    mw.x[mw.EleInc - 8] = (x1 + x2) / 2;
                    mw.y[mw.EleInc - 8] = (y1 + y2) / 2;
                    mw.z[mw.EleInc - 8] = z1 + srz1;
                    mw.x[mw.EleInc - 7] = x1;
                    mw.y[mw.EleInc - 7] = y1;
                    mw.z[mw.EleInc - 7] = z1 + srz1;
                    mw.x[mw.EleInc - 6] = x2;
                    mw.y[mw.EleInc - 6] = y2;
                    mw.z[mw.EleInc - 6] = z1 + srz1;
                    // c_j5 and c_j6 record the end nodes at the sz level, and c_j7 and c_j8 the
                    // end nodes at the srz1 level.
                    c_j5[j] = mw.EleInc - 10;
                    c_j6[j] = mw.EleInc - 9;
                    c_j7[j] = mw.EleInc - 7;
                    c_j8[j] = mw.EleInc - 6;
                }
                else if (k == 2)  ///one rigid link 
                {
                    // Nine nodes are appended: one level of three at z1 + sz, where sz is the top
                    // of the place-2 column sitting on j's bottom, followed by the six plate
                    // nodes.
                    mw.EleInc += 9;
                    mw.x[mw.EleInc - 8] = (x1 + x2) / 2;
                    mw.y[mw.EleInc - 8] = (y1 + y2) / 2;
                    mw.z[mw.EleInc - 8] = z1 + sz;
                    mw.x[mw.EleInc - 7] = x1;
                    mw.y[mw.EleInc - 7] = y1;
                    mw.z[mw.EleInc - 7] = z1 + sz;
                    mw.x[mw.EleInc - 6] = x2;
                    mw.y[mw.EleInc - 6] = y2;
                    mw.z[mw.EleInc - 6] = z1 + sz;
                    c_j5[j] = mw.EleInc - 7;
                    c_j6[j] = mw.EleInc - 6;
                    // Zero in c_j7 and c_j8 marks that only one intermediate level exists.
                    c_j7[j] = 0;
                    c_j8[j] = 0;
                }
                else if (k == 1)  ///one rigid link
                {
                    // Same nine-node layout as k 2, but here sz is the bottom of the place-1
                    // column that reaches j's top.
                    mw.EleInc += 9;
                    mw.x[mw.EleInc - 8] = (x1 + x2) / 2;
                    mw.y[mw.EleInc - 8] = (y1 + y2) / 2;
                    mw.z[mw.EleInc - 8] = z1 + sz;
                    mw.x[mw.EleInc - 7] = x1;
                    mw.y[mw.EleInc - 7] = y1;
                    mw.z[mw.EleInc - 7] = z1 + sz;
                    mw.x[mw.EleInc - 6] = x2;
                    mw.y[mw.EleInc - 6] = y2;
                    mw.z[mw.EleInc - 6] = z1 + sz;
                    c_j5[j] = mw.EleInc - 7;
                    c_j6[j] = mw.EleInc - 6;
                    c_j7[j] = 0;
                    c_j8[j] = 0;
                }
                else  // no rigid link
                {
                    // Only the six plate nodes are appended, and c_j5..c_j8 are not written in
                    // this case.
                    mw.EleInc += 6;
                }

                //rigid plates at the top and the bottom
                j1 = mw.EleInc - 5;
                // The last six slots always form the two plates. Offsets -5, -4 and -3 are the x1
                // end, midpoint and x2 end at the bottom; offsets -2, -1 and 0 are the same points
                // at the top. The rigid links below refer to exactly these offsets.
                j2 = mw.EleInc - 3;
                j3 = mw.EleInc - 2;
                j4 = mw.EleInc;
                j7 = mw.EleInc - 4;
                j8 = mw.EleInc - 1;

                // c_j1..c_j4 keep the four plate end nodes: bottom x1, bottom x2, top x1, top x2.
                c_j1[j] = j1;
                c_j2[j] = j2;
                c_j3[j] = j3;
                c_j4[j] = j4;

                mw.x[mw.EleInc - 5] = x1;  //j1
                mw.y[mw.EleInc - 5] = y1;
                mw.x[mw.EleInc - 4] = (x1 + x2) / 2;
                mw.y[mw.EleInc - 4] = (y1 + y2) / 2;
                mw.x[mw.EleInc - 3] = x2;  //j2
                mw.y[mw.EleInc - 3] = y2;
                // The bottom plate rises by half the height stored in mw.h for the left lower beam
                // node, but only when both lower sides found a beam. For example, h = 240 puts the
                // plate at z1 + 120. The front beam's height is not consulted.
                if (left_low_beam == 0 || front_low_beam == 0)
                {
                    mw.z[mw.EleInc - 5] = z1;
                    mw.z[mw.EleInc - 4] = z1;
                    mw.z[mw.EleInc - 3] = z1;
                }
                else
                {
                    mw.z[mw.EleInc - 5] = z1 + mw.h[left_low_beam] / 2;
                    mw.z[mw.EleInc - 4] = z1 + mw.h[left_low_beam] / 2;
                    mw.z[mw.EleInc - 3] = z1 + mw.h[left_low_beam] / 2;
                }

                mw.x[mw.EleInc - 2] = x1;  //j3
                mw.y[mw.EleInc - 2] = y1;
                mw.x[mw.EleInc - 1] = (x1 + x2) / 2;
                mw.y[mw.EleInc - 1] = (y1 + y2) / 2;
                mw.x[mw.EleInc] = x2;  //j4
                mw.y[mw.EleInc] = y2;
                // The top plate is lowered the same way, by half of mw.h for the left upper beam
                // node, and only when both upper sides found a beam.
                if (left_up_beam == 0 || front_up_beam == 0)
                {
                    mw.z[mw.EleInc - 2] = z2;
                    mw.z[mw.EleInc - 1] = z2;
                    mw.z[mw.EleInc] = z2;
                }
                else
                {
                    mw.z[mw.EleInc - 2] = z2 - mw.h[left_up_beam] / 2;
                    mw.z[mw.EleInc - 1] = z2 - mw.h[left_up_beam] / 2;
                    mw.z[mw.EleInc] = z2 - mw.h[left_up_beam] / 2;
                }
            }

            /// Find panel springs and create them
            int pn1 = 59999, typ = 115;
            int pn2 = 59998;
            int pn3 = 59997;
            int pnb = 8101;

            // These labels are written into fixed parameter slots on every call. Only pn1 is
            // attached to springs below, always with type typ (115). The edge links instead use
            // type pnb (8101) with the column's own parameter ID.
            mw.Parm_Sign[pn1] = "rigid";
            mw.Parm_Sign[pn2] = "panel1";
            mw.Parm_Sign[pn3] = "panel2";

            // Worked count with S0 as the incoming mw.SprInc: 17 slots are reserved, two are
            // released twice and two are added back. The block ends at S0 + 15, with slots S0 + 1
            // to S0 + 15 filled and S0 + 16 and S0 + 17 left for the springs appended later.
            if (k == 3)
            {
                // create springs which has two columns with only beams
                mw.SprInc += 17;
                // Eight rigid links, S0 + 1 to S0 + 8, join each midpoint to its two ends: bottom
                // plate, top plate, srz1 level (offset -8) and sz level (offset -11).
                mw.S_i[mw.SprInc - 16] = mw.EleInc - 4;
                mw.S_j[mw.SprInc - 16] = mw.EleInc - 5;
                mw.ParmID[mw.SprInc - 16] = pn1; mw.typ[mw.SprInc - 16] = typ;
                mw.S_i[mw.SprInc - 15] = mw.EleInc - 4;
                mw.S_j[mw.SprInc - 15] = mw.EleInc - 3;
                mw.ParmID[mw.SprInc - 15] = pn1; mw.typ[mw.SprInc - 15] = typ;
                mw.S_i[mw.SprInc - 14] = mw.EleInc - 1;
                mw.S_j[mw.SprInc - 14] = mw.EleInc - 2;
                mw.ParmID[mw.SprInc - 14] = pn1; mw.typ[mw.SprInc - 14] = typ;
                mw.S_i[mw.SprInc - 13] = mw.EleInc - 1;
                mw.S_j[mw.SprInc - 13] = mw.EleInc;
                mw.ParmID[mw.SprInc - 13] = pn1; mw.typ[mw.SprInc - 13] = typ;
                mw.S_i[mw.SprInc - 12] = mw.EleInc - 8;
                mw.S_j[mw.SprInc - 12] = mw.EleInc - 7;
                mw.ParmID[mw.SprInc - 12] = pn1; mw.typ[mw.SprInc - 12] = typ;
                mw.S_i[mw.SprInc - 11] = mw.EleInc - 8;
                mw.S_j[mw.SprInc - 11] = mw.EleInc - 6;
                mw.ParmID[mw.SprInc - 11] = pn1; mw.typ[mw.SprInc - 11] = typ;
                mw.S_i[mw.SprInc - 10] = mw.EleInc - 11;
                mw.S_j[mw.SprInc - 10] = mw.EleInc - 10;
                mw.ParmID[mw.SprInc - 10] = pn1; mw.typ[mw.SprInc - 10] = typ;
                mw.S_i[mw.SprInc - 9] = mw.EleInc - 11;
                mw.S_j[mw.SprInc - 9] = mw.EleInc - 9;
                mw.ParmID[mw.SprInc - 9] = pn1; mw.typ[mw.SprInc - 9] = typ;
                // Edge links S0 + 9 and S0 + 10 join the bottom x1 and x2 corners to the ends at
                // the sz level. S_t takes the column value c_b and mr takes the plan length; for
                // example, ends 910 apart in x and 0 in y give mr = 910.
                mw.S_i[mw.SprInc - 8] = mw.EleInc - 5;
                mw.S_j[mw.SprInc - 8] = mw.EleInc - 10;
                mw.ParmID[mw.SprInc - 8] = mw.c_ParmID[j]; mw.typ[mw.SprInc - 8] = pnb;
                mw.S_t[mw.SprInc - 8] = mw.c_b[j];
                mw.mr[mw.SprInc - 8] = Math.Sqrt((mw.c_x2[j] - mw.c_x1[j]) * (mw.c_x2[j] - mw.c_x1[j]) + (mw.c_y2[j] - mw.c_y1[j]) * (mw.c_y2[j] - mw.c_y1[j]));
                mw.S_i[mw.SprInc - 7] = mw.EleInc - 3;
                mw.S_j[mw.SprInc - 7] = mw.EleInc - 9;
                mw.ParmID[mw.SprInc - 7] = mw.c_ParmID[j]; mw.typ[mw.SprInc - 7] = pnb;
                mw.S_t[mw.SprInc - 7] = mw.c_b[j];
                mw.mr[mw.SprInc - 7] = Math.Sqrt((mw.c_x2[j] - mw.c_x1[j]) * (mw.c_x2[j] - mw.c_x1[j]) + (mw.c_y2[j] - mw.c_y1[j]) * (mw.c_y2[j] - mw.c_y1[j]));
                // Stepping back two makes offsets -4 and -3 land on S0 + 11 and S0 + 12. These are
                // the edge links from the srz1-level ends to the top x1 and x2 corners.
                mw.SprInc -= 2;
                mw.S_i[mw.SprInc - 4] = mw.EleInc - 7;
                mw.S_j[mw.SprInc - 4] = mw.EleInc - 2;
                mw.ParmID[mw.SprInc - 4] = mw.c_ParmID[j]; mw.typ[mw.SprInc - 4] = pnb;
                mw.S_t[mw.SprInc - 4] = mw.c_b[j];
                mw.mr[mw.SprInc - 4] = Math.Sqrt((mw.c_x2[j] - mw.c_x1[j]) * (mw.c_x2[j] - mw.c_x1[j]) + (mw.c_y2[j] - mw.c_y1[j]) * (mw.c_y2[j] - mw.c_y1[j]));
                mw.S_i[mw.SprInc - 3] = mw.EleInc - 6;
                mw.S_j[mw.SprInc - 3] = mw.EleInc;
                mw.ParmID[mw.SprInc - 3] = mw.c_ParmID[j]; mw.typ[mw.SprInc - 3] = pnb;
                mw.S_t[mw.SprInc - 3] = mw.c_b[j];
                mw.mr[mw.SprInc - 3] = Math.Sqrt((mw.c_x2[j] - mw.c_x1[j]) * (mw.c_x2[j] - mw.c_x1[j]) + (mw.c_y2[j] - mw.c_y1[j]) * (mw.c_y2[j] - mw.c_y1[j]));
                // After the second step back, mw.SprInc is S0 + 13. This is the panel spring
                // between the sz-level midpoint and the srz1-level midpoint, which is 1000 to 1500
                // in the worked case.
                mw.SprInc -= 2;
                mw.S_i[mw.SprInc] = mw.EleInc - 11;
                mw.S_j[mw.SprInc] = mw.EleInc - 8;
                mw.ParmID[mw.SprInc] = mw.c_ParmID[j]; mw.typ[mw.SprInc] = mw.parm_type[mw.c_ParmID[j]];
                // c_clt records this middle panel spring as the column's main spring.
                c_clt[j] = mw.SprInc;
                // The section sizes are written onto both end nodes of the panel spring, chosen by
                // orientation. For ends 0 to 910 in y with equal x, dx² = 0 < dy², so b = c_b and
                // h = 910. When the x extent is the larger or the two are equal, h = c_b and b =
                // the plan length.
                if ((mw.c_x2[j] - mw.c_x1[j]) * (mw.c_x2[j] - mw.c_x1[j]) < (mw.c_y2[j] - mw.c_y1[j]) * (mw.c_y2[j] - mw.c_y1[j]))
                {   // condition if two column width are not same to each other
                    mw.b[mw.S_i[mw.SprInc]] = mw.c_b[j]; mw.b[mw.S_j[mw.SprInc]] = mw.c_b[j];
                    mw.h[mw.S_i[mw.SprInc]] = Math.Sqrt((mw.c_x2[j] - mw.c_x1[j]) * (mw.c_x2[j] - mw.c_x1[j]) + (mw.c_y2[j] - mw.c_y1[j]) * (mw.c_y2[j] - mw.c_y1[j]));
                    mw.h[mw.S_j[mw.SprInc]] = Math.Sqrt((mw.c_x2[j] - mw.c_x1[j]) * (mw.c_x2[j] - mw.c_x1[j]) + (mw.c_y2[j] - mw.c_y1[j]) * (mw.c_y2[j] - mw.c_y1[j]));
                }
                else
                {
                    mw.h[mw.S_i[mw.SprInc]] = mw.c_b[j]; mw.h[mw.S_j[mw.SprInc]] = mw.c_b[j];
                    mw.b[mw.S_i[mw.SprInc]] = Math.Sqrt((mw.c_x2[j] - mw.c_x1[j]) * (mw.c_x2[j] - mw.c_x1[j]) + (mw.c_y2[j] - mw.c_y1[j]) * (mw.c_y2[j] - mw.c_y1[j]));
                    mw.b[mw.S_j[mw.SprInc]] = Math.Sqrt((mw.c_x2[j] - mw.c_x1[j]) * (mw.c_x2[j] - mw.c_x1[j]) + (mw.c_y2[j] - mw.c_y1[j]) * (mw.c_y2[j] - mw.c_y1[j]));
                }

                // S0 + 14 is the panel spring from the bottom-plate midpoint to the sz-level
                // midpoint, covering 0 to 1000 in the worked case.
                mw.SprInc += 1;
                mw.S_i[mw.SprInc] = mw.EleInc - 4;
                mw.S_j[mw.SprInc] = mw.EleInc - 11;
                mw.ParmID[mw.SprInc] = mw.c_ParmID[j]; mw.typ[mw.SprInc] = mw.parm_type[mw.c_ParmID[j]];
                if ((mw.c_x2[j] - mw.c_x1[j]) * (mw.c_x2[j] - mw.c_x1[j]) < (mw.c_y2[j] - mw.c_y1[j]) * (mw.c_y2[j] - mw.c_y1[j]))
                {   // condition if two column width are not same to each other
                    mw.b[mw.S_i[mw.SprInc]] = mw.c_b[j]; mw.b[mw.S_j[mw.SprInc]] = mw.c_b[j];
                    mw.h[mw.S_i[mw.SprInc]] = Math.Sqrt((mw.c_x2[j] - mw.c_x1[j]) * (mw.c_x2[j] - mw.c_x1[j]) + (mw.c_y2[j] - mw.c_y1[j]) * (mw.c_y2[j] - mw.c_y1[j]));
                    mw.h[mw.S_j[mw.SprInc]] = Math.Sqrt((mw.c_x2[j] - mw.c_x1[j]) * (mw.c_x2[j] - mw.c_x1[j]) + (mw.c_y2[j] - mw.c_y1[j]) * (mw.c_y2[j] - mw.c_y1[j]));
                }
                else
                {
                    mw.h[mw.S_i[mw.SprInc]] = mw.c_b[j]; mw.h[mw.S_j[mw.SprInc]] = mw.c_b[j];
                    mw.b[mw.S_i[mw.SprInc]] = Math.Sqrt((mw.c_x2[j] - mw.c_x1[j]) * (mw.c_x2[j] - mw.c_x1[j]) + (mw.c_y2[j] - mw.c_y1[j]) * (mw.c_y2[j] - mw.c_y1[j]));
                    mw.b[mw.S_j[mw.SprInc]] = Math.Sqrt((mw.c_x2[j] - mw.c_x1[j]) * (mw.c_x2[j] - mw.c_x1[j]) + (mw.c_y2[j] - mw.c_y1[j]) * (mw.c_y2[j] - mw.c_y1[j]));
                }

                // S0 + 15 is the panel spring from the srz1-level midpoint to the top-plate
                // midpoint, covering 1500 to 3000. It becomes t1.
                mw.SprInc += 1;
                mw.S_i[mw.SprInc] = mw.EleInc - 8;
                mw.S_j[mw.SprInc] = mw.EleInc - 1;
                mw.ParmID[mw.SprInc] = mw.c_ParmID[j]; mw.typ[mw.SprInc] = mw.parm_type[mw.c_ParmID[j]];
                if ((mw.c_x2[j] - mw.c_x1[j]) * (mw.c_x2[j] - mw.c_x1[j]) < (mw.c_y2[j] - mw.c_y1[j]) * (mw.c_y2[j] - mw.c_y1[j]))
                {   // condition if two column width are not same to each other
                    mw.b[mw.S_i[mw.SprInc]] = mw.c_b[j]; mw.b[mw.S_j[mw.SprInc]] = mw.c_b[j];
                    mw.h[mw.S_i[mw.SprInc]] = Math.Sqrt((mw.c_x2[j] - mw.c_x1[j]) * (mw.c_x2[j] - mw.c_x1[j]) + (mw.c_y2[j] - mw.c_y1[j]) * (mw.c_y2[j] - mw.c_y1[j]));
                    mw.h[mw.S_j[mw.SprInc]] = Math.Sqrt((mw.c_x2[j] - mw.c_x1[j]) * (mw.c_x2[j] - mw.c_x1[j]) + (mw.c_y2[j] - mw.c_y1[j]) * (mw.c_y2[j] - mw.c_y1[j]));
                }
                else
                {
                    mw.h[mw.S_i[mw.SprInc]] = mw.c_b[j]; mw.h[mw.S_j[mw.SprInc]] = mw.c_b[j];
                    mw.b[mw.S_i[mw.SprInc]] = Math.Sqrt((mw.c_x2[j] - mw.c_x1[j]) * (mw.c_x2[j] - mw.c_x1[j]) + (mw.c_y2[j] - mw.c_y1[j]) * (mw.c_y2[j] - mw.c_y1[j]));
                    mw.b[mw.S_j[mw.SprInc]] = Math.Sqrt((mw.c_x2[j] - mw.c_x1[j]) * (mw.c_x2[j] - mw.c_x1[j]) + (mw.c_y2[j] - mw.c_y1[j]) * (mw.c_y2[j] - mw.c_y1[j]));
                }
                // The last panel spring's p1 points at the bottom segment S0 + 14 and its p2
                // points at itself.
                mw.p1[mw.SprInc] = mw.SprInc - 1; mw.p2[mw.SprInc] = mw.SprInc;
            }
            else if (k == 2)
            {
                // Eleven slots are reserved and the block ends at S0 + 10. Six rigid links, S0 + 1
                // to S0 + 6, cover the two plates and the single sz level.
                mw.SprInc += 11;
                mw.S_i[mw.SprInc - 10] = mw.EleInc - 4;
                mw.S_j[mw.SprInc - 10] = mw.EleInc - 5;
                mw.ParmID[mw.SprInc - 10] = pn1; mw.typ[mw.SprInc - 10] = typ;
                mw.S_i[mw.SprInc - 9] = mw.EleInc - 4;
                mw.S_j[mw.SprInc - 9] = mw.EleInc - 3;
                mw.ParmID[mw.SprInc - 9] = pn1; mw.typ[mw.SprInc - 9] = typ;
                mw.S_i[mw.SprInc - 8] = mw.EleInc - 1;
                mw.S_j[mw.SprInc - 8] = mw.EleInc - 2;
                mw.ParmID[mw.SprInc - 8] = pn1; mw.typ[mw.SprInc - 8] = typ;
                mw.S_i[mw.SprInc - 7] = mw.EleInc - 1;
                mw.S_j[mw.SprInc - 7] = mw.EleInc;
                mw.ParmID[mw.SprInc - 7] = pn1; mw.typ[mw.SprInc - 7] = typ;
                mw.S_i[mw.SprInc - 6] = mw.EleInc - 8;
                mw.S_j[mw.SprInc - 6] = mw.EleInc - 7;
                mw.ParmID[mw.SprInc - 6] = pn1; mw.typ[mw.SprInc - 6] = typ;
                mw.S_i[mw.SprInc - 5] = mw.EleInc - 8;
                mw.S_j[mw.SprInc - 5] = mw.EleInc - 6;
                mw.ParmID[mw.SprInc - 5] = pn1; mw.typ[mw.SprInc - 5] = typ;
                // Edge links S0 + 7 and S0 + 8 join the bottom corners to the sz-level ends,
                // spanning the height of the place-2 column on j's bottom.
                mw.S_i[mw.SprInc - 4] = mw.EleInc - 5;
                mw.S_j[mw.SprInc - 4] = mw.EleInc - 7;
                mw.ParmID[mw.SprInc - 4] = mw.c_ParmID[j]; mw.typ[mw.SprInc - 4] = pnb;
                mw.S_t[mw.SprInc - 4] = mw.c_b[j];
                mw.mr[mw.SprInc - 4] = Math.Sqrt((mw.c_x2[j] - mw.c_x1[j]) * (mw.c_x2[j] - mw.c_x1[j]) + (mw.c_y2[j] - mw.c_y1[j]) * (mw.c_y2[j] - mw.c_y1[j]));
                mw.S_i[mw.SprInc - 3] = mw.EleInc - 3;
                mw.S_j[mw.SprInc - 3] = mw.EleInc - 6;
                mw.ParmID[mw.SprInc - 3] = mw.c_ParmID[j]; mw.typ[mw.SprInc - 3] = pnb;
                mw.S_t[mw.SprInc - 3] = mw.c_b[j];
                mw.mr[mw.SprInc - 3] = Math.Sqrt((mw.c_x2[j] - mw.c_x1[j]) * (mw.c_x2[j] - mw.c_x1[j]) + (mw.c_y2[j] - mw.c_y1[j]) * (mw.c_y2[j] - mw.c_y1[j]));
                // Stepping back two puts the panel spring from the sz-level midpoint to the top
                // midpoint at S0 + 9.
                mw.SprInc -= 2;
                mw.S_i[mw.SprInc] = mw.EleInc - 8;
                mw.S_j[mw.SprInc] = mw.EleInc - 1;
                mw.ParmID[mw.SprInc] = mw.c_ParmID[j]; mw.typ[mw.SprInc] = mw.parm_type[mw.c_ParmID[j]];
                c_clt[j] = mw.SprInc;
                // p1 of this panel spring points at the next one, S0 + 10, created just below.
                mw.p1[mw.SprInc] = mw.SprInc + 1;
                if ((mw.c_x2[j] - mw.c_x1[j]) * (mw.c_x2[j] - mw.c_x1[j]) < (mw.c_y2[j] - mw.c_y1[j]) * (mw.c_y2[j] - mw.c_y1[j]))
                {   // condition if two column width are not same to each other
                    mw.b[mw.S_i[mw.SprInc]] = mw.c_b[j]; mw.b[mw.S_j[mw.SprInc]] = mw.c_b[j];
                    mw.h[mw.S_i[mw.SprInc]] = Math.Sqrt((mw.c_x2[j] - mw.c_x1[j]) * (mw.c_x2[j] - mw.c_x1[j]) + (mw.c_y2[j] - mw.c_y1[j]) * (mw.c_y2[j] - mw.c_y1[j]));
                    mw.h[mw.S_j[mw.SprInc]] = Math.Sqrt((mw.c_x2[j] - mw.c_x1[j]) * (mw.c_x2[j] - mw.c_x1[j]) + (mw.c_y2[j] - mw.c_y1[j]) * (mw.c_y2[j] - mw.c_y1[j]));
                }
                else
                {
                    mw.h[mw.S_i[mw.SprInc]] = mw.c_b[j]; mw.h[mw.S_j[mw.SprInc]] = mw.c_b[j];
                    mw.b[mw.S_i[mw.SprInc]] = Math.Sqrt((mw.c_x2[j] - mw.c_x1[j]) * (mw.c_x2[j] - mw.c_x1[j]) + (mw.c_y2[j] - mw.c_y1[j]) * (mw.c_y2[j] - mw.c_y1[j]));
                    mw.b[mw.S_j[mw.SprInc]] = Math.Sqrt((mw.c_x2[j] - mw.c_x1[j]) * (mw.c_x2[j] - mw.c_x1[j]) + (mw.c_y2[j] - mw.c_y1[j]) * (mw.c_y2[j] - mw.c_y1[j]));
                }

                // S0 + 10 joins the bottom-plate midpoint to the sz-level midpoint. As the last
                // spring of the block it becomes t1.
                mw.SprInc += 1;
                mw.S_i[mw.SprInc] = mw.EleInc - 4;
                mw.S_j[mw.SprInc] = mw.EleInc - 8;
                mw.ParmID[mw.SprInc] = mw.c_ParmID[j]; mw.typ[mw.SprInc] = mw.parm_type[mw.c_ParmID[j]];
                if ((mw.c_x2[j] - mw.c_x1[j]) * (mw.c_x2[j] - mw.c_x1[j]) < (mw.c_y2[j] - mw.c_y1[j]) * (mw.c_y2[j] - mw.c_y1[j]))
                {   // condition if two column width are not same to each other
                    mw.b[mw.S_i[mw.SprInc]] = mw.c_b[j]; mw.b[mw.S_j[mw.SprInc]] = mw.c_b[j];
                    mw.h[mw.S_i[mw.SprInc]] = Math.Sqrt((mw.c_x2[j] - mw.c_x1[j]) * (mw.c_x2[j] - mw.c_x1[j]) + (mw.c_y2[j] - mw.c_y1[j]) * (mw.c_y2[j] - mw.c_y1[j]));
                    mw.h[mw.S_j[mw.SprInc]] = Math.Sqrt((mw.c_x2[j] - mw.c_x1[j]) * (mw.c_x2[j] - mw.c_x1[j]) + (mw.c_y2[j] - mw.c_y1[j]) * (mw.c_y2[j] - mw.c_y1[j]));
                }
                else
                {
                    mw.h[mw.S_i[mw.SprInc]] = mw.c_b[j]; mw.h[mw.S_j[mw.SprInc]] = mw.c_b[j];
                    mw.b[mw.S_i[mw.SprInc]] = Math.Sqrt((mw.c_x2[j] - mw.c_x1[j]) * (mw.c_x2[j] - mw.c_x1[j]) + (mw.c_y2[j] - mw.c_y1[j]) * (mw.c_y2[j] - mw.c_y1[j]));
                    mw.b[mw.S_j[mw.SprInc]] = Math.Sqrt((mw.c_x2[j] - mw.c_x1[j]) * (mw.c_x2[j] - mw.c_x1[j]) + (mw.c_y2[j] - mw.c_y1[j]) * (mw.c_y2[j] - mw.c_y1[j]));
                }
            }

            else if (k == 1)
            {
                // This has the same reservation and rigid links as k 2, but the edge links run
                // upward from the sz level instead of up from the bottom.
                mw.SprInc += 11;
                mw.S_i[mw.SprInc - 10] = mw.EleInc - 4;
                mw.S_j[mw.SprInc - 10] = mw.EleInc - 5;
                mw.ParmID[mw.SprInc - 10] = pn1; mw.typ[mw.SprInc - 10] = typ;
                mw.S_i[mw.SprInc - 9] = mw.EleInc - 4;
                mw.S_j[mw.SprInc - 9] = mw.EleInc - 3;
                mw.ParmID[mw.SprInc - 9] = pn1; mw.typ[mw.SprInc - 9] = typ;
                mw.S_i[mw.SprInc - 8] = mw.EleInc - 1;
                mw.S_j[mw.SprInc - 8] = mw.EleInc - 2;
                mw.ParmID[mw.SprInc - 8] = pn1; mw.typ[mw.SprInc - 8] = typ;
                mw.S_i[mw.SprInc - 7] = mw.EleInc - 1;
                mw.S_j[mw.SprInc - 7] = mw.EleInc;
                mw.ParmID[mw.SprInc - 7] = pn1; mw.typ[mw.SprInc - 7] = typ;
                mw.S_i[mw.SprInc - 6] = mw.EleInc - 8;
                mw.S_j[mw.SprInc - 6] = mw.EleInc - 7;
                mw.ParmID[mw.SprInc - 6] = pn1; mw.typ[mw.SprInc - 6] = typ;
                mw.S_i[mw.SprInc - 5] = mw.EleInc - 8;
                mw.S_j[mw.SprInc - 5] = mw.EleInc - 6;
                mw.ParmID[mw.SprInc - 5] = pn1; mw.typ[mw.SprInc - 5] = typ;
                // Edge links S0 + 7 and S0 + 8 join the sz-level ends to the top corners, spanning
                // the place-1 column that reaches j's top.
                mw.S_i[mw.SprInc - 4] = mw.EleInc - 7;
                mw.S_j[mw.SprInc - 4] = mw.EleInc - 2;
                mw.ParmID[mw.SprInc - 4] = mw.c_ParmID[j]; mw.typ[mw.SprInc - 4] = pnb;
                mw.S_t[mw.SprInc - 4] = mw.c_b[j];
                mw.mr[mw.SprInc - 4] = Math.Sqrt((mw.c_x2[j] - mw.c_x1[j]) * (mw.c_x2[j] - mw.c_x1[j]) + (mw.c_y2[j] - mw.c_y1[j]) * (mw.c_y2[j] - mw.c_y1[j]));
                mw.S_i[mw.SprInc - 3] = mw.EleInc - 6;
                mw.S_j[mw.SprInc - 3] = mw.EleInc;
                mw.ParmID[mw.SprInc - 3] = mw.c_ParmID[j]; mw.typ[mw.SprInc - 3] = pnb;
                mw.S_t[mw.SprInc - 3] = mw.c_b[j];
                mw.mr[mw.SprInc - 3] = Math.Sqrt((mw.c_x2[j] - mw.c_x1[j]) * (mw.c_x2[j] - mw.c_x1[j]) + (mw.c_y2[j] - mw.c_y1[j]) * (mw.c_y2[j] - mw.c_y1[j]));
                // After the step back, S0 + 9 is the panel spring from the bottom midpoint to the
                // sz-level midpoint. Its p2, not its p1 as in k 2, points to the next spring.
                mw.SprInc -= 2;
                mw.S_i[mw.SprInc] = mw.EleInc - 4;
                mw.S_j[mw.SprInc] = mw.EleInc - 8;
                mw.ParmID[mw.SprInc] = mw.c_ParmID[j]; mw.typ[mw.SprInc] = mw.parm_type[mw.c_ParmID[j]];
                mw.p2[mw.SprInc] = mw.SprInc + 1;
                c_clt[j] = mw.SprInc;
                if ((mw.c_x2[j] - mw.c_x1[j]) * (mw.c_x2[j] - mw.c_x1[j]) < (mw.c_y2[j] - mw.c_y1[j]) * (mw.c_y2[j] - mw.c_y1[j]))
                {   // condition if two column width are not same to each other
                    mw.b[mw.S_i[mw.SprInc]] = mw.c_b[j]; mw.b[mw.S_j[mw.SprInc]] = mw.c_b[j];
                    mw.h[mw.S_i[mw.SprInc]] = Math.Sqrt((mw.c_x2[j] - mw.c_x1[j]) * (mw.c_x2[j] - mw.c_x1[j]) + (mw.c_y2[j] - mw.c_y1[j]) * (mw.c_y2[j] - mw.c_y1[j]));
                    mw.h[mw.S_j[mw.SprInc]] = Math.Sqrt((mw.c_x2[j] - mw.c_x1[j]) * (mw.c_x2[j] - mw.c_x1[j]) + (mw.c_y2[j] - mw.c_y1[j]) * (mw.c_y2[j] - mw.c_y1[j]));
                }
                else
                {
                    mw.h[mw.S_i[mw.SprInc]] = mw.c_b[j]; mw.h[mw.S_j[mw.SprInc]] = mw.c_b[j];
                    mw.b[mw.S_i[mw.SprInc]] = Math.Sqrt((mw.c_x2[j] - mw.c_x1[j]) * (mw.c_x2[j] - mw.c_x1[j]) + (mw.c_y2[j] - mw.c_y1[j]) * (mw.c_y2[j] - mw.c_y1[j]));
                    mw.b[mw.S_j[mw.SprInc]] = Math.Sqrt((mw.c_x2[j] - mw.c_x1[j]) * (mw.c_x2[j] - mw.c_x1[j]) + (mw.c_y2[j] - mw.c_y1[j]) * (mw.c_y2[j] - mw.c_y1[j]));
                }

                // S0 + 10 joins the sz-level midpoint to the top midpoint and becomes t1.
                mw.SprInc += 1;
                mw.S_i[mw.SprInc] = mw.EleInc - 8;
                mw.S_j[mw.SprInc] = mw.EleInc - 1;
                mw.ParmID[mw.SprInc] = mw.c_ParmID[j]; mw.typ[mw.SprInc] = mw.parm_type[mw.c_ParmID[j]];
                if ((mw.c_x2[j] - mw.c_x1[j]) * (mw.c_x2[j] - mw.c_x1[j]) < (mw.c_y2[j] - mw.c_y1[j]) * (mw.c_y2[j] - mw.c_y1[j]))
                {   // condition if two column width are not same to each other
                    mw.b[mw.S_i[mw.SprInc]] = mw.c_b[j]; mw.b[mw.S_j[mw.SprInc]] = mw.c_b[j];
                    mw.h[mw.S_i[mw.SprInc]] = Math.Sqrt((mw.c_x2[j] - mw.c_x1[j]) * (mw.c_x2[j] - mw.c_x1[j]) + (mw.c_y2[j] - mw.c_y1[j]) * (mw.c_y2[j] - mw.c_y1[j]));
                    mw.h[mw.S_j[mw.SprInc]] = Math.Sqrt((mw.c_x2[j] - mw.c_x1[j]) * (mw.c_x2[j] - mw.c_x1[j]) + (mw.c_y2[j] - mw.c_y1[j]) * (mw.c_y2[j] - mw.c_y1[j]));
                }
                else
                {
                    mw.h[mw.S_i[mw.SprInc]] = mw.c_b[j]; mw.h[mw.S_j[mw.SprInc]] = mw.c_b[j];
                    mw.b[mw.S_i[mw.SprInc]] = Math.Sqrt((mw.c_x2[j] - mw.c_x1[j]) * (mw.c_x2[j] - mw.c_x1[j]) + (mw.c_y2[j] - mw.c_y1[j]) * (mw.c_y2[j] - mw.c_y1[j]));
                    mw.b[mw.S_j[mw.SprInc]] = Math.Sqrt((mw.c_x2[j] - mw.c_x1[j]) * (mw.c_x2[j] - mw.c_x1[j]) + (mw.c_y2[j] - mw.c_y1[j]) * (mw.c_y2[j] - mw.c_y1[j]));
                }
            }

            else if (Math.Abs(mw.c_z2[j] - mw.c_z1[j]) < .1)
            { //Joint Model

            }
            else   // no connected columns: rigid plates and one panel spring
            {
                // With no matching columns, five springs are appended: the four plate rigid links
                // and one panel spring straight from the bottom midpoint (offset -4) to the top
                // midpoint (offset -1).
                mw.SprInc += 5;

                mw.S_i[mw.SprInc - 4] = mw.EleInc - 4;
                mw.S_j[mw.SprInc - 4] = mw.EleInc - 5;
                mw.ParmID[mw.SprInc - 4] = pn1; mw.typ[mw.SprInc - 4] = typ;
                mw.S_i[mw.SprInc - 3] = mw.EleInc - 4;
                mw.S_j[mw.SprInc - 3] = mw.EleInc - 3;
                mw.ParmID[mw.SprInc - 3] = pn1; mw.typ[mw.SprInc - 3] = typ;
                mw.S_i[mw.SprInc - 2] = mw.EleInc - 1;
                mw.S_j[mw.SprInc - 2] = mw.EleInc - 2;
                mw.ParmID[mw.SprInc - 2] = pn1; mw.typ[mw.SprInc - 2] = typ;
                mw.S_i[mw.SprInc - 1] = mw.EleInc - 1;
                mw.S_j[mw.SprInc - 1] = mw.EleInc;
                mw.ParmID[mw.SprInc - 1] = pn1; mw.typ[mw.SprInc - 1] = typ;
                mw.S_i[mw.SprInc] = mw.EleInc - 4;
                mw.S_j[mw.SprInc] = mw.EleInc - 1;
                mw.ParmID[mw.SprInc] = mw.c_ParmID[j]; mw.typ[mw.SprInc] = mw.parm_type[mw.c_ParmID[j]];
                c_clt[j] = mw.SprInc;
                // c_clt2 records S0 + 4, the rigid link from the top midpoint to the top x2 end.
                c_clt2[j] = mw.SprInc - 1;
                if ((mw.c_x2[j] - mw.c_x1[j]) * (mw.c_x2[j] - mw.c_x1[j]) < (mw.c_y2[j] - mw.c_y1[j]) * (mw.c_y2[j] - mw.c_y1[j]))
                {   // condition if two column width are not same to each other
                    mw.b[mw.S_i[mw.SprInc]] = mw.c_b[j]; mw.b[mw.S_j[mw.SprInc]] = mw.c_b[j];
                    mw.h[mw.S_i[mw.SprInc]] = Math.Sqrt((mw.c_x2[j] - mw.c_x1[j]) * (mw.c_x2[j] - mw.c_x1[j]) + (mw.c_y2[j] - mw.c_y1[j]) * (mw.c_y2[j] - mw.c_y1[j]));
                    mw.h[mw.S_j[mw.SprInc]] = Math.Sqrt((mw.c_x2[j] - mw.c_x1[j]) * (mw.c_x2[j] - mw.c_x1[j]) + (mw.c_y2[j] - mw.c_y1[j]) * (mw.c_y2[j] - mw.c_y1[j]));
                }
                else
                {
                    mw.h[mw.S_i[mw.SprInc]] = mw.c_b[j]; mw.h[mw.S_j[mw.SprInc]] = mw.c_b[j];
                    mw.b[mw.S_i[mw.SprInc]] = Math.Sqrt((mw.c_x2[j] - mw.c_x1[j]) * (mw.c_x2[j] - mw.c_x1[j]) + (mw.c_y2[j] - mw.c_y1[j]) * (mw.c_y2[j] - mw.c_y1[j]));
                    mw.b[mw.S_j[mw.SprInc]] = Math.Sqrt((mw.c_x2[j] - mw.c_x1[j]) * (mw.c_x2[j] - mw.c_x1[j]) + (mw.c_y2[j] - mw.c_y1[j]) * (mw.c_y2[j] - mw.c_y1[j]));
                }
            }

            // t1 is the index of the last panel spring just created: S0 + 15, S0 + 10 or S0 + 5
            // depending on k. It becomes the p2 of every spring appended from here on. When k is 0
            // and the height is under .1, no springs were added and t1 is the incoming count.
            int t1 = mw.SprInc;
            /// End of creation of 2-nodes columns and 4-nodes columns
            /// Now Create loads

            if (Math.Abs(z2 - z1) > .1) // if not joint
            {
                // D1c is the plan distance between the ends. For ends 910 apart in x only, D1c =
                // 910. It is the divisor in every reduction factor below, so a column with
                // coinciding plan ends would divide by zero.
                double D1c = Math.Sqrt((mw.c_x2[j] - mw.c_x1[j]) * (mw.c_x2[j] - mw.c_x1[j]) + (mw.c_y2[j] - mw.c_y1[j]) * (mw.c_y2[j] - mw.c_y1[j]));
                // The four T springs join a found beam node to the matching plate corner: bottom
                // x1 (offset -5), bottom x2 (offset -3), top x1 (offset -2) and top x2 (offset 0).
                if (left_low != 0)
                {
                    // A T spring is added only when T_con is 0 and a parameter is set. Its S_t is
                    // .83 times the remaining fraction of D1c; for example, D1c = 1000 and T_d =
                    // 100 give .83 × 900 / 1000 = 0.747.
                    if (mw.T_con[j, 1] == 0 && mw.T_ParmID[j, 1] != 0)   /// lower
                    {
                        mw.SprInc += 1;
                        mw.S_i[mw.SprInc] = left_low_beam;
                        mw.S_j[mw.SprInc] = mw.EleInc - 5;
                        mw.ParmID[mw.SprInc] = mw.T_ParmID[j, 1]; mw.typ[mw.SprInc] = mw.parm_type[mw.T_ParmID[j, 1]];
                        // p1 is 1 for springs at the bottom plate and -1 for springs at the top
                        // plate, and the rest of this section follows the same sign rule.
                        mw.p2[mw.SprInc] = t1; mw.p1[mw.SprInc] = 1;
                        mw.S_t[mw.SprInc] = .83 * (D1c - mw.T_d[j, 1]) / D1c;
                    }
                }

                if (front_low != 0)
                {
                    if (mw.T_con[j, 2] == 0 && mw.T_ParmID[j, 2] != 0)   /// lower
                    {
                        mw.SprInc += 1;
                        mw.S_i[mw.SprInc] = front_low_beam;
                        mw.S_j[mw.SprInc] = mw.EleInc - 3;
                        mw.ParmID[mw.SprInc] = mw.T_ParmID[j, 2]; mw.typ[mw.SprInc] = mw.parm_type[mw.T_ParmID[j, 2]];
                        mw.p2[mw.SprInc] = t1; mw.p1[mw.SprInc] = 1;
                        mw.S_t[mw.SprInc] = .83 * (D1c - mw.T_d[j, 2]) / D1c;
                    }
                }
                if (left_up != 0)
                {
                    if (mw.T_con[j, 3] == 0 && mw.T_ParmID[j, 3] != 0)   /// upper
                    {
                        mw.SprInc += 1;
                        mw.S_i[mw.SprInc] = left_up_beam;
                        mw.S_j[mw.SprInc] = mw.EleInc - 2;
                        mw.ParmID[mw.SprInc] = mw.T_ParmID[j, 3]; mw.typ[mw.SprInc] = mw.parm_type[mw.T_ParmID[j, 3]];
                        mw.p2[mw.SprInc] = t1; mw.p1[mw.SprInc] = -1;
                        mw.S_t[mw.SprInc] = .83 * (D1c - mw.T_d[j, 3]) / D1c;
                    }
                }
                if (front_up != 0)
                {
                    if (mw.T_con[j, 4] == 0 && mw.T_ParmID[j, 4] != 0)   /// upper
                    {
                        mw.SprInc += 1;
                        mw.S_i[mw.SprInc] = front_up_beam;
                        mw.S_j[mw.SprInc] = mw.EleInc;
                        mw.ParmID[mw.SprInc] = mw.T_ParmID[j, 4]; mw.typ[mw.SprInc] = mw.parm_type[mw.T_ParmID[j, 4]];
                        mw.p2[mw.SprInc] = t1; mw.p1[mw.SprInc] = -1;
                        mw.S_t[mw.SprInc] = .83 * (D1c - mw.T_d[j, 4]) / D1c;
                    }
                }

                // One support spring is appended for each filled slot 1..count, from that slot's
                // node to the matching plate corner, so a side with three slots adds three
                // springs.
                if (left_low != 0)
                {
                    for (i = 1; i <= left_low; i++)
                    {
                        mw.SprInc += 1;
                        mw.S_i[mw.SprInc] = j1_low[i];
                        mw.S_j[mw.SprInc] = mw.EleInc - 5;
                        // The parameter comes from P_ParmID. Only when it is 0 do the default
                        // formulas below overwrite the type, S_t and mr.
                        mw.ParmID[mw.SprInc] = mw.P_ParmID[j, 1]; mw.typ[mw.SprInc] = mw.parm_type[mw.P_ParmID[j, 1]];
                        mw.p2[mw.SprInc] = t1; mw.p1[mw.SprInc] = 1;
                        if (mw.ParmID[mw.SprInc] == 0)
                        {
                            // When the slot's value is -1, the default is type 2200, using the
                            // column's c_Fc and a fixed modulus. Both reduce by (D1c − T_d) / D1c
                            // and .83. For example, T_d = 100 and D1c = 1000 scale the base area
                            // term by 0.9 × .83 for S_t and by 0.9² × .83² for mr.
                            if (j1_low_26[i] == -1)
                            {
                                mw.typ[mw.SprInc] = 2200;
                                mw.S_t[mw.SprInc] = mw.c_Fc[mw.c_ParmID[j], 0] * mw.P_d[j, 1] * (D1c - mw.T_d[j, 1]) * mw.c_b[j] * (D1c - mw.T_d[j, 1]) / D1c * .83;
                                mw.mr[mw.SprInc] = 15600000 * mw.P_d[j, 1] * (D1c - mw.T_d[j, 1]) * mw.c_b[j] * (D1c - mw.T_d[j, 1]) / D1c * (D1c - mw.T_d[j, 1]) / D1c * .83 * .83;
                            }
                            else
                            {
                                // Otherwise the slot value indexes mw.p_Fcv and mw.p_Ec, and mr is
                                // also divided by that slot's z value and by 30. A z of 0 gives an
                                // infinite double rather than an exception.
                                mw.typ[mw.SprInc] = 2201;
                                mw.S_t[mw.SprInc] = mw.p_Fcv[j1_low_26[i]] * mw.P_d[j, 1] * (D1c - mw.T_d[j, 1]) * mw.c_b[j] * (D1c - mw.T_d[j, 1]) / D1c * .83;
                                mw.mr[mw.SprInc] = mw.p_Ec[j1_low_26[i], 0] * mw.P_d[j, 1] * (D1c - mw.T_d[j, 1]) * mw.c_b[j] / z3_low[i] / 30 * (D1c - mw.T_d[j, 1]) / D1c * (D1c - mw.T_d[j, 1]) / D1c * .83 * .83;
                            }
                        }
                    }
                }

                if (front_low != 0)
                {
                    for (i = 1; i <= front_low; i++)
                    {
                        mw.SprInc += 1;
                        mw.S_i[mw.SprInc] = j2_low[i];
                        mw.S_j[mw.SprInc] = mw.EleInc - 3;
                        mw.ParmID[mw.SprInc] = mw.P_ParmID[j, 2]; mw.typ[mw.SprInc] = mw.parm_type[mw.P_ParmID[j, 2]];
                        mw.p2[mw.SprInc] = t1; mw.p1[mw.SprInc] = 1;
                        if (mw.ParmID[mw.SprInc] == 0)
                        {
                            if (j2_low_26[i] == -1)
                            {
                                mw.typ[mw.SprInc] = 2200;
                                mw.S_t[mw.SprInc] = mw.c_Fc[mw.c_ParmID[j], 0] * mw.P_d[j, 2] * (D1c - mw.T_d[j, 2]) * mw.c_b[j] * (D1c - mw.T_d[j, 2]) / D1c * .83;
                                mw.mr[mw.SprInc] = 15600000 * mw.P_d[j, 2] * (D1c - mw.T_d[j, 2]) * mw.c_b[j] * (D1c - mw.T_d[j, 2]) / D1c * (D1c - mw.T_d[j, 2]) / D1c * .83 * .83;
                            }
                            else
                            {
                                mw.typ[mw.SprInc] = 2201;
                                mw.S_t[mw.SprInc] = mw.p_Fcv[j2_low_26[i]] * mw.P_d[j, 2] * (D1c - mw.T_d[j, 2]) * mw.c_b[j] * (D1c - mw.T_d[j, 2]) / D1c * .83;
                                // The front-lower slots take their divisor from z3_up, matching
                                // where the front-lower search stored them.
                                mw.mr[mw.SprInc] = mw.p_Ec[j2_low_26[i], 0] * mw.P_d[j, 2] * (D1c - mw.T_d[j, 2]) * mw.c_b[j] / z3_up[i] / 30 * (D1c - mw.T_d[j, 2]) / D1c * (D1c - mw.T_d[j, 2]) / D1c * .83 * .83;
                            }
                        }
                    }
                }
                if (left_up != 0)
                {
                    for (i = 1; i <= left_up; i++)
                    {
                        mw.SprInc += 1;
                        mw.S_i[mw.SprInc] = j1_up[i];
                        mw.S_j[mw.SprInc] = mw.EleInc - 2;
                        mw.ParmID[mw.SprInc] = mw.P_ParmID[j, 3]; mw.typ[mw.SprInc] = mw.parm_type[mw.P_ParmID[j, 3]];
                        mw.p2[mw.SprInc] = t1; mw.p1[mw.SprInc] = -1;
                        if (mw.ParmID[mw.SprInc] == 0)
                        {
                            if (j1_up_26[i] == -1)
                            {
                                mw.typ[mw.SprInc] = 2200;
                                mw.S_t[mw.SprInc] = mw.c_Fc[mw.c_ParmID[j], 0] * mw.P_d[j, 3] * (D1c - mw.T_d[j, 3]) * mw.c_b[j] * (D1c - mw.T_d[j, 3]) / D1c * .83;
                                mw.mr[mw.SprInc] = 15600000 * mw.P_d[j, 3] * (D1c - mw.T_d[j, 3]) * mw.c_b[j] * (D1c - mw.T_d[j, 3]) / D1c * (D1c - mw.T_d[j, 3]) / D1c * .83 * .83;
                            }
                            else
                            {
                                mw.typ[mw.SprInc] = 2201;
                                mw.S_t[mw.SprInc] = mw.p_Fcv[j1_up_26[i]] * mw.P_d[j, 3] * (D1c - mw.T_d[j, 3]) * mw.c_b[j] * (D1c - mw.T_d[j, 3]) / D1c * .83;
                                // The left-upper slots take their divisor from z4_low, matching
                                // where the left-upper search stored them.
                                mw.mr[mw.SprInc] = mw.p_Ec[j1_up_26[i], 0] * mw.P_d[j, 3] * (D1c - mw.T_d[j, 3]) * mw.c_b[j] / z4_low[i] / 30 * (D1c - mw.T_d[j, 3]) / D1c * (D1c - mw.T_d[j, 3]) / D1c * .83 * .83;
                            }
                        }
                    }
                }
                if (front_up != 0)
                {
                    for (i = 1; i <= front_up; i++)
                    {
                        mw.SprInc += 1;
                        mw.S_i[mw.SprInc] = j2_up[i];
                        mw.S_j[mw.SprInc] = mw.EleInc;
                        mw.ParmID[mw.SprInc] = mw.P_ParmID[j, 4]; mw.typ[mw.SprInc] = mw.parm_type[mw.P_ParmID[j, 4]];
                        mw.p2[mw.SprInc] = t1; mw.p1[mw.SprInc] = -1;
                        if (mw.ParmID[mw.SprInc] == 0)
                        {
                            if (j2_up_26[i] == -1)
                            {
                                mw.typ[mw.SprInc] = 2200;
                                mw.S_t[mw.SprInc] = mw.c_Fc[mw.c_ParmID[j], 0] * mw.P_d[j, 4] * (D1c - mw.T_d[j, 4]) * mw.c_b[j] * (D1c - mw.T_d[j, 4]) / D1c * .83;
                                mw.mr[mw.SprInc] = 15600000 * mw.P_d[j, 4] * (D1c - mw.T_d[j, 4]) * mw.c_b[j] * (D1c - mw.T_d[j, 4]) / D1c * (D1c - mw.T_d[j, 4]) / D1c * .83 * .83;
                            }
                            else
                            {
                                mw.typ[mw.SprInc] = 2201;
                                mw.S_t[mw.SprInc] = mw.p_Fcv[j2_up_26[i]] * mw.P_d[j, 4] * (D1c - mw.T_d[j, 4]) * mw.c_b[j] * (D1c - mw.T_d[j, 4]) / D1c * .83;
                                mw.mr[mw.SprInc] = mw.p_Ec[j2_up_26[i], 0] * mw.P_d[j, 4] * (D1c - mw.T_d[j, 4]) * mw.c_b[j] / z4_up[i] / 30 * (D1c - mw.T_d[j, 4]) / D1c * (D1c - mw.T_d[j, 4]) / D1c * .83 * .83;
                            }
                        }
                    }
                }
                // The center supports attach to the bottom-plate midpoint j7 and the top-plate
                // midpoint j8, which are only set when the height exceeds .1.
                if (back_low != 0)
                {
                    for (i = 1; i <= back_low; i++)
                    {
                        mw.SprInc += 1;
                        mw.S_i[mw.SprInc] = j3_low[i];
                        mw.S_j[mw.SprInc] = j7;
                        mw.p2[mw.SprInc] = t1; mw.p1[mw.SprInc] = 1;
                        // No ParmID or type is written before this test, so the defaults apply
                        // only if the slot's ParmID already reads 0.
                        if (mw.ParmID[mw.SprInc] == 0)
                        {
                            if (j3_low_26[i] == -1)
                            {
                                mw.typ[mw.SprInc] = 2200;
                                // The center defaults use half the c_b × D1c area and have no T_d
                                // or .83 reduction. The fixed modulus is half the one used at the
                                // corners, so c_b = 150 and D1c = 1000 give mr = 7800000 × 150000.
                                mw.S_t[mw.SprInc] = mw.c_Fc[mw.c_ParmID[j], 0] * .5 * mw.c_b[j] * D1c;
                                mw.mr[mw.SprInc] = 7800000 * mw.c_b[j] * D1c;
                            }
                            else
                            {
                                mw.typ[mw.SprInc] = 2201;
                                mw.S_t[mw.SprInc] = mw.p_Fcv[j3_low_26[i]] * .5 * mw.c_b[j] * D1c;
                                mw.mr[mw.SprInc] = mw.p_Ec[j3_low_26[i], 0] * .5 * mw.c_b[j] * D1c;
                            }
                        }
                    }
                }
                if (back_up != 0)
                {
                    for (i = 1; i <= back_up; i++)
                    {
                        mw.SprInc += 1;
                        mw.S_i[mw.SprInc] = j3_up[i];
                        mw.S_j[mw.SprInc] = j8;
                        mw.p2[mw.SprInc] = t1; mw.p1[mw.SprInc] = -1;
                        if (mw.ParmID[mw.SprInc] == 0)
                        {
                            if (j3_up_26[i] == -1)
                            {
                                mw.typ[mw.SprInc] = 2200;
                                mw.S_t[mw.SprInc] = mw.c_Fc[mw.c_ParmID[j], 0] * .5 * mw.c_b[j] * D1c;
                                mw.mr[mw.SprInc] = 7800000 * mw.c_b[j] * D1c;
                            }
                            else
                            {
                                mw.typ[mw.SprInc] = 2201;
                                mw.S_t[mw.SprInc] = mw.p_Fcv[j3_up_26[i]] * .5 * mw.c_b[j] * D1c;
                                mw.mr[mw.SprInc] = mw.p_Ec[j3_up_26[i], 0] * .5 * mw.c_b[j] * D1c;
                            }
                        }
                    }
                }

                // The lower beam springs, both left and front, share S_ParmID[j, 1]. When the
                // resulting type is 2111, mr is replaced by c_e1; for other types it is left
                // unchanged.
                if (left_low_beam != 0)
                {
                    mw.SprInc += 1;
                    mw.S_i[mw.SprInc] = left_low_beam;
                    mw.S_j[mw.SprInc] = mw.EleInc - 5;

                    mw.ParmID[mw.SprInc] = mw.S_ParmID[j, 1]; mw.typ[mw.SprInc] = mw.parm_type[mw.S_ParmID[j, 1]];
                    mw.p2[mw.SprInc] = t1; mw.p1[mw.SprInc] = 1;
                    if (mw.typ[mw.SprInc] == 2111)
                    {
                        mw.mr[mw.SprInc] = mw.c_e1[j];
                    }
                }

                if (front_low_beam != 0)
                {
                    mw.SprInc += 1;
                    mw.S_i[mw.SprInc] = front_low_beam;
                    mw.S_j[mw.SprInc] = mw.EleInc - 3;

                    mw.ParmID[mw.SprInc] = mw.S_ParmID[j, 1]; mw.typ[mw.SprInc] = mw.parm_type[mw.S_ParmID[j, 1]];
                    mw.p2[mw.SprInc] = t1; mw.p1[mw.SprInc] = 1;
                    if (mw.typ[mw.SprInc] == 2111)
                    {
                        mw.mr[mw.SprInc] = mw.c_e1[j];
                    }
                }


                // The upper beam springs share S_ParmID[j, 2] and, for type 2111, take mr from
                // c_e2. They attach to the top corners and carry p1 = -1.
                if (left_up_beam != 0)
                {
                    mw.SprInc += 1;
                    mw.S_i[mw.SprInc] = left_up_beam;
                    mw.S_j[mw.SprInc] = mw.EleInc - 2;

                    mw.ParmID[mw.SprInc] = mw.S_ParmID[j, 2]; mw.typ[mw.SprInc] = mw.parm_type[mw.S_ParmID[j, 2]];
                    mw.p2[mw.SprInc] = t1; mw.p1[mw.SprInc] = -1;
                    if (mw.typ[mw.SprInc] == 2111)
                    {
                        mw.mr[mw.SprInc] = mw.c_e2[j];
                    }
                }


                if (front_up_beam != 0)
                {
                    mw.SprInc += 1;
                    mw.S_i[mw.SprInc] = front_up_beam;
                    mw.S_j[mw.SprInc] = mw.EleInc;

                    mw.ParmID[mw.SprInc] = mw.S_ParmID[j, 2]; mw.typ[mw.SprInc] = mw.parm_type[mw.S_ParmID[j, 2]];
                    mw.p2[mw.SprInc] = t1; mw.p1[mw.SprInc] = -1;
                    if (mw.typ[mw.SprInc] == 2111)
                    {
                        mw.mr[mw.SprInc] = mw.c_e2[j];
                    }
                }
            }
        }
    }
}
