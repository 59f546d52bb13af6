/*
 * Finds or creates nodes on beams and meshes CLT floor panels, working on the shared mw node and
 * spring arrays. cut_beam and cut_beam2 take a point and report one or more nodes there, each with
 * a ParmID and a width. They return an existing node if one is found. Otherwise they split an
 * axis-aligned beam spring at the point by appending one node and one spring. CLT_input_floor
 * meshes CLT panel j into a grid of new nodes cut at the edges of other objects at its height,
 * joins them with typ 1001 and typ 8001 springs, and records the corner nodes and the node and
 * spring ranges in the static arrays. CLT_floor2beam_cut reads those corners, so it must run after
 * CLT_input_floor for the same panel, and calls cut_beam at each corner.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace wallstat1
{
    public partial class Make_model : Form
    {
        /// <summary>
        /// Indexed by node number: CLT_input_floor stores the panel index j for every grid node it
        /// creates. None of the static arrays has an initialiser, so each one is null until
        /// assigned and must be sized for every node or panel index used before these methods touch
        /// it.
        /// </summary>
        private static int[] ele_clt;
        /// <summary>
        /// Indexed by node number: cut_beam skips both the self node and the node stored here for
        /// it when searching for an existing node.
        /// </summary>
        private static int[] ele_jointed;
        /// <summary>
        /// ce_x, ce_y and ce_z hold the centre of panel j, the midpoint of its two corner
        /// coordinates, written by CLT_input_floor.
        /// </summary>
        private static double[] ce_x;
        private static double[] ce_y;
        private static double[] ce_z;
        /// <summary>
        /// Spr_x[j] is the index of panel j's first x-direction spring and Spr_y[j] of its first
        /// spring in the following group of y-direction springs and diagonals; each group is
        /// contiguous in the spring arrays.
        /// </summary>
        private static int[] Spr_x;
        private static int[] Spr_y;
        /// <summary>
        /// First node index of the first floor meshed; CLT_input_floor sets it only while it is
        /// still 0, so later panels leave it unchanged.
        /// </summary>
        private static int fl_start_all;
        /// <summary>
        /// fl_start[j] to fl_end[j] is the inclusive node range of panel j's grid, m1 times m2
        /// nodes in row-major order.
        /// </summary>
        private static int[] fl_start;
        private static int[] fl_end;
        /// <summary>
        /// Corner nodes per panel: c_j1 at (x1,y1), c_j2 at (x2,y1), c_j3 at (x1,y2) and c_j4 at
        /// (x2,y2), set by CLT_input_floor and read by CLT_floor2beam_cut and cut_beam2.
        /// </summary>
        public static int[] c_j1;
        public static int[] c_j2;
        public static int[] c_j3;
        public static int[] c_j4;
        /// <summary>
        /// Set to the same value as Spr_y[j], the first spring after panel j's x-direction row
        /// springs.
        /// </summary>
        public static int[] c_clt;
        /// <summary>
        /// c_j5 to c_j8 are read with c_j1 to c_j4 in cut_beam2's hung search; the methods here
        /// never assign them.
        /// </summary>
        public static int[] c_j5;
        public static int[] c_j6;
        public static int[] c_j7;
        public static int[] c_j8;

        /// <summary>
        /// Returns the node at (x1,y1,z1) in i1, a spring's ParmID in p1 and a width in b1, trying
        /// three stages in order. First it looks for an existing node within distance 0.001 that
        /// ends an accepted spring. Next it splits an accepted spring whose span contains the
        /// point. Last, only at z1 near 0, it makes a new node with p1 = -1. If no stage applies,
        /// i1 stays 0 and p1 and b1 keep the caller's values.
        /// </summary>
        public static void cut_beam(double x1, double y1, double z1, ref int i1, ref int p1, ref double b1, int self = 0, bool floor = false)
        {
            // i1 is the found flag: each later stage runs only while it is still 0.
            i1 = 0;
            if (floor)
            {
                // Every node and spring is scanned with no early exit, so when several pairs
                // qualify, the last match in index order sets i1, p1 and b1.
                for (int i = 1; i < mw.EleInc + 1; i++)
                {
                    if ((x1 - mw.x[i]) * (x1 - mw.x[i]) + (y1 - mw.y[i]) * (y1 - mw.y[i]) + (z1 - mw.z[i]) * (z1 - mw.z[i]) < 1e-6)
                    {
                        for (int j = 1; j <= mw.SprInc; j++)
                        {
                            // The floor search also accepts typ 1001, the type CLT_input_floor
                            // gives its grid springs, and typ 8101.
                            if (mw.typ[j] == 1 || mw.typ[j] == 10 || mw.typ[j] == 1001|| mw.typ[j] == 8101)
                            {

                                if (mw.S_i[j] == i || mw.S_j[j] == i)
                                {
                                    // Excludes the node passed as self and its entry in
                                    // ele_jointed, so a panel's own corner is not returned; self =
                                    // 0 turns the exclusion off.
                                    if ((i != self && i != ele_jointed[self]) || self == 0)
                                    {
                                        i1 = i;
                                        p1 = mw.ParmID[j];
                                        
                                        // For typ 1001 the width is read from mw.h, which
                                        // CLT_input_floor fills with the panel's c_b, and
                                        // otherwise from mw.b.
                                        if (mw.typ[j] == 1001)
                                        {
                                            b1 = mw.h[i];
                                        }
                                        else
                                        {
                                            b1 = mw.b[i];
                                        }
                                    }
                                }
 
                            }
                        }
                    }
                }
                if (i1 == 0)
                {
                    int j;
                    for (j = 1; j <= mw.SprInc; j++)
                    {
                        // Span test: the point lies strictly between the two ends in x with y and
                        // z equal to those of S_i, or strictly between them in y with x and z
                        // equal. Only springs whose S_i end has the smaller coordinate pass, and a
                        // point equal to either end fails the strict test.
                        if ((x1 > mw.x[mw.S_i[j]] && x1 < mw.x[mw.S_j[j]] && (y1 - mw.y[mw.S_i[j]]) * (y1 - mw.y[mw.S_i[j]]) + (z1 - mw.z[mw.S_i[j]]) * (z1 - mw.z[mw.S_i[j]]) < 0.000001)|| (y1 > mw.y[mw.S_i[j]] && y1 < mw.y[mw.S_j[j]] && (x1 - mw.x[mw.S_i[j]]) * (x1 - mw.x[mw.S_i[j]]) + (z1 - mw.z[mw.S_i[j]]) * (z1 - mw.z[mw.S_i[j]]) < 0.000001))
                        {
                            if (mw.typ[j] == 1 || mw.typ[j] == 10|| mw.typ[j] == 1001)
                            {
                                // The new node copies UnitID, b, h, mg and Side_ParmID from the
                                // S_i end of the spring being split.
                                mw.EleInc = mw.EleInc + 1;
                                mw.UnitID[mw.EleInc] = mw.UnitID[mw.S_i[j]];
                                mw.x[mw.EleInc] = x1;
                                mw.y[mw.EleInc] = y1;
                                mw.z[mw.EleInc] = z1;
                                mw.b[mw.EleInc] = mw.b[mw.S_i[j]];
                                mw.h[mw.EleInc] = mw.h[mw.S_i[j]];
                                mw.mg[mw.EleInc] = mw.mg[mw.S_i[j]];
                                mw.Side_ParmID[mw.EleInc] = mw.Side_ParmID[mw.S_i[j]];
                                

                                i1 = mw.EleInc;
                                p1 = mw.ParmID[j];

                                
                                if (mw.typ[j] == 1001)
                                {
                                    b1 = mw.h[mw.S_i[j]];
                                }
                                else
                                {
                                    b1 = mw.b[mw.S_i[j]];
                                }
                               
                                // Example: spring j runs from node 3 at (0,0,0) to node 4 at
                                // (4,0,0) and is split at x = 1. Spring j now runs from 3 to the
                                // new node n, and new spring SprInc runs from n to 4 with the same
                                // ParmID and typ. The old p2 moves to the new spring, and the p
                                // values meeting at n are set to 1.
                                mw.SprInc = mw.SprInc + 1;
                                mw.S_j[mw.SprInc] = mw.S_j[j];
                                mw.S_j[j] = mw.EleInc;
                                mw.S_i[mw.SprInc] = mw.EleInc;
                                mw.p1[mw.SprInc] = 1;
                                mw.p2[mw.SprInc] = mw.p2[j];
                                mw.p2[j] = 1;
                                mw.ParmID[mw.SprInc] = mw.ParmID[j];
                                mw.typ[mw.SprInc] = mw.typ[j];
                                // Only the first spring containing the point is split.
                                break;
                            }
                        }
                    }
                    // With no node found and no spring split, a node is still created if z1 is
                    // within 1e-6 of 0, with p1 set to -1 where the other stages copy a ParmID;
                    // above that height the method ends with i1 = 0.
                    if (i1 == 0 && Math.Abs(z1) < 0.000001)
                    {
                        mw.EleInc = mw.EleInc + 1;
                        mw.UnitID[mw.EleInc] = mw.UnitID[mw.S_i[j]];
                        mw.x[mw.EleInc] = x1;
                        mw.y[mw.EleInc] = y1;
                        mw.z[mw.EleInc] = z1;

                        i1 = mw.EleInc;
                        p1 = -1;

                        if (mw.typ[j] == 1001)
                        {
                            b1 = mw.h[mw.S_i[j]];
                        }
                        else
                        {
                            b1 = mw.b[mw.S_i[j]];
                        }
                    }


                }

            }
            else
            {
                // Same three stages as the floor branch, but only typ 1 and 10 springs are found
                // or split, so the typ 1001 grid springs of CLT floors are left alone.
                for (int i = 1; i < mw.EleInc + 1; i++)
                {
                    if ((x1 - mw.x[i]) * (x1 - mw.x[i]) + (y1 - mw.y[i]) * (y1 - mw.y[i]) + (z1 - mw.z[i]) * (z1 - mw.z[i]) < 1e-6)
                    {
                        for (int j = 1; j <= mw.SprInc; j++)
                        {
                            if (mw.typ[j] == 1 || mw.typ[j] == 10)
                            {

                                if (mw.S_i[j] == i || mw.S_j[j] == i)
                                {
                                    if ((i != self && i != ele_jointed[self]) || self == 0)
                                    {
                                        i1 = i;
                                        p1 = mw.ParmID[j];


                                        if (mw.typ[j] == 1001)
                                        {
                                            b1 = mw.h[mw.S_i[i]];
                                        }
                                        else
                                        {
                                            b1 = mw.b[i];
                                        }
                                    }
                                }

                            }
                        }
                    }
                }
                if (i1 == 0)
                {
                    int j;
                    for (j = 1; j <= mw.SprInc; j++)
                    {
                        if ((x1 > mw.x[mw.S_i[j]] && x1 < mw.x[mw.S_j[j]] && (y1 - mw.y[mw.S_i[j]]) * (y1 - mw.y[mw.S_i[j]]) + (z1 - mw.z[mw.S_i[j]]) * (z1 - mw.z[mw.S_i[j]]) < 0.000001) || (y1 > mw.y[mw.S_i[j]] && y1 < mw.y[mw.S_j[j]] && (x1 - mw.x[mw.S_i[j]]) * (x1 - mw.x[mw.S_i[j]]) + (z1 - mw.z[mw.S_i[j]]) * (z1 - mw.z[mw.S_i[j]]) < 0.000001))
                        {
                            // Split limited to typ 1 and 10; the steps mirror the floor branch.
                            if (mw.typ[j] == 1 || mw.typ[j] == 10)
                            {
                                mw.EleInc = mw.EleInc + 1;
                                mw.UnitID[mw.EleInc] = mw.UnitID[mw.S_i[j]];
                                mw.x[mw.EleInc] = x1;
                                mw.y[mw.EleInc] = y1;
                                mw.z[mw.EleInc] = z1;
                                mw.b[mw.EleInc] = mw.b[mw.S_i[j]];
                                mw.h[mw.EleInc] = mw.h[mw.S_i[j]];
                                mw.mg[mw.EleInc] = mw.mg[mw.S_i[j]];
                                mw.Side_ParmID[mw.EleInc] = mw.Side_ParmID[mw.S_i[j]];


                                i1 = mw.EleInc;
                                p1 = mw.ParmID[j];


                                if (mw.typ[j] == 1001)
                                {
                                    b1 = mw.h[mw.S_i[j]];
                                }
                                else
                                {
                                    b1 = mw.b[mw.S_i[j]];
                                }

                                mw.SprInc = mw.SprInc + 1;
                                mw.S_j[mw.SprInc] = mw.S_j[j];
                                mw.S_j[j] = mw.EleInc;
                                mw.S_i[mw.SprInc] = mw.EleInc;
                                mw.p1[mw.SprInc] = 1;
                                mw.p2[mw.SprInc] = mw.p2[j];
                                mw.p2[j] = 1;
                                mw.ParmID[mw.SprInc] = mw.ParmID[j];
                                mw.typ[mw.SprInc] = mw.typ[j];
                                break;
                            }
                        }
                    }
                    // Ground-level fallback, as in the floor branch.
                    if (i1 == 0 && Math.Abs(z1) < 0.000001)
                    {
                        mw.EleInc = mw.EleInc + 1;
                        mw.UnitID[mw.EleInc] = mw.UnitID[mw.S_i[j]];
                        mw.x[mw.EleInc] = x1;
                        mw.y[mw.EleInc] = y1;
                        mw.z[mw.EleInc] = z1;

                        i1 = mw.EleInc;
                        p1 = -1;

                        if (mw.typ[j] == 1001)
                        {
                            b1 = mw.h[mw.S_i[j]];
                        }
                        else
                        {
                            b1 = mw.b[mw.S_i[j]];
                        }
                    }


                }
            }

        }
        /// <summary>
        /// Multi-result form of cut_beam: it appends matches to i1, p1 and b1 from index 1 and
        /// leaves the count in iN, so the arrays need room for every entry. With hung false it
        /// collects nodes at the point that end a typ 1, 10 or 1001 spring running more than 0.01
        /// along direction. With hung true it uses typ 115 springs and takes p1 from another
        /// panel's c_ParmID. The split and ground fallbacks ignore direction and hung.
        /// </summary>
        public static void cut_beam2(double x1, double y1, double z1, ref int[] i1, ref int[] p1, ref double[] b1, ref int iN, string direction = "",bool hung = false, int clt_id = 0)
        {
            // iN counts entries and acts as the found flag for the fallback stages below.
            iN = 0;
            for (int i = 1; i < mw.EleInc + 1; i++)
            {
                if ((x1 - mw.x[i]) * (x1 - mw.x[i]) + (y1 - mw.y[i]) * (y1 - mw.y[i]) + (z1 - mw.z[i]) * (z1 - mw.z[i]) < 0.000001)
                {
                    for (int j = 1; j <= mw.SprInc; j++)
                    {
                        if (mw.typ[j] == 1 || mw.typ[j] == 10 || mw.typ[j] == 1001)
                        {
                            if (mw.S_i[j] == i || mw.S_j[j] == i)
                            {
                                if (hung == false)
                                {
                                    // direction must be "x" or "y"; any other value, including the
                                    // default empty string, matches nothing here and sends the
                                    // call on to the split stage.
                                    if ((Math.Abs(mw.x[mw.S_j[j]] - mw.x[mw.S_i[j]]) > 0.01 && direction == "x") || (Math.Abs(mw.y[mw.S_j[j]] - mw.y[mw.S_i[j]]) > 0.01 && direction == "y"))
                                    {
                                        iN = iN + 1;
                                        i1[iN] = i;
                                        for (int k = 1; k <= mw.c_Inc; k++)
                                        {
                                            if (k != clt_id)
                                            {
                                                p1[iN] = mw.ParmID[j];
                                                break;
                                            }
                                        }

                                        // All three accepted types read the width from mw.h[i],
                                        // and break then leaves the spring loop, so each matching
                                        // node adds at most one entry from this branch.
                                        if (mw.typ[j] == 1001 || mw.typ[j] == 1 || mw.typ[j] == 10)
                                        {
                                            b1[iN] = mw.h[i];
                                            break;
                                        }
                                        else
                                        {
                                            b1[iN] = mw.b[i];
                                            break;
                                        }
                                    }
                                }
                            }
                            
                        }
                         // typ 115 springs are only considered when hung is true.
                         if (mw.typ[j] == 115)
                        {
                            if (mw.S_i[j] == i || mw.S_j[j] == i)
                            {
                                if (hung)
                                {
                                    if ((Math.Abs(mw.x[mw.S_j[j]] - mw.x[mw.S_i[j]]) > 0.01 && direction == "x") || (Math.Abs(mw.y[mw.S_j[j]] - mw.y[mw.S_i[j]]) > 0.01 && direction == "y"))
                                    {
                                        iN = iN + 1;
                                        i1[iN] = i;
                                        for (int k = 1; k <= mw.c_Inc; k++)
                                        {
                                            if (k != clt_id)
                                            {
                                                // Takes the c_ParmID of the first panel other than
                                                // clt_id that has the spring's S_j end among its
                                                // corner nodes c_j1 to c_j8; if none does, p1[iN]
                                                // keeps its earlier value.
                                                if (c_j1[k] == mw.S_j[j] || c_j2[k] == mw.S_j[j] || c_j3[k] == mw.S_j[j] || c_j4[k] == mw.S_j[j] || c_j5[k] == mw.S_j[j] || c_j6[k] == mw.S_j[j] || c_j7[k] == mw.S_j[j] || c_j8[k] == mw.S_j[j])
                                                {
                                                    p1[iN] = mw.c_ParmID[k];
                                                    break;
                                                }
                                            }
                                        }

                                        break;
                                    }
                                }
                            }
                        }

                    }
                }
            }
            // Nothing collected: split the first typ 1, 10 or 1001 spring whose x or y span
            // contains the point, exactly as in cut_beam, producing a single entry.
            if (iN == 0)
            {
                int j;
                for (j = 1; j <= mw.SprInc; j++)
                {
                    if ((x1 > mw.x[mw.S_i[j]] && x1 < mw.x[mw.S_j[j]] && (y1 - mw.y[mw.S_i[j]]) * (y1 - mw.y[mw.S_i[j]]) + (z1 - mw.z[mw.S_i[j]]) * (z1 - mw.z[mw.S_i[j]]) < 0.000001) || (y1 > mw.y[mw.S_i[j]] && y1 < mw.y[mw.S_j[j]] && (x1 - mw.x[mw.S_i[j]]) * (x1 - mw.x[mw.S_i[j]]) + (z1 - mw.z[mw.S_i[j]]) * (z1 - mw.z[mw.S_i[j]]) < 0.000001))
                    {
                        if (mw.typ[j] == 1 || mw.typ[j] == 10 || mw.typ[j] == 1001)
                        {
                            iN = iN + 1;
                            mw.EleInc = mw.EleInc + 1;
                            mw.UnitID[mw.EleInc] = mw.UnitID[mw.S_i[j]];
                            mw.x[mw.EleInc] = x1;
                            mw.y[mw.EleInc] = y1;
                            mw.z[mw.EleInc] = z1;
                            mw.b[mw.EleInc] = mw.b[mw.S_i[j]];
                            mw.h[mw.EleInc] = mw.h[mw.S_i[j]];
                            mw.mg[mw.EleInc] = mw.mg[mw.S_i[j]];
                            mw.Side_ParmID[mw.EleInc] = mw.Side_ParmID[mw.S_i[j]];


                            i1[iN] = mw.EleInc;
                            p1[iN] = mw.ParmID[j];


                            if (mw.typ[j] == 1001 || mw.typ[j] == 1 || mw.typ[j] == 10)
                            {
                                b1[iN] = mw.h[mw.S_i[j]];
                            }
                            else
                            {
                                b1[iN] = mw.b[mw.S_i[j]];
                            }

                            mw.SprInc = mw.SprInc + 1;
                            mw.S_j[mw.SprInc] = mw.S_j[j];
                            mw.S_j[j] = mw.EleInc;
                            mw.S_i[mw.SprInc] = mw.EleInc;
                            mw.p1[mw.SprInc] = 1;
                            mw.p2[mw.SprInc] = mw.p2[j];
                            mw.p2[j] = 1;
                            mw.ParmID[mw.SprInc] = mw.ParmID[j];
                            mw.typ[mw.SprInc] = mw.typ[j];
                            break;
                        }
                    }
                }
                // At ground level with no spring found, one free node is added with p1 = -1.
                if (iN == 0 && Math.Abs(z1) < 0.000001)
                {
                    iN = iN + 1;
                    mw.EleInc = mw.EleInc + 1;
                    mw.UnitID[mw.EleInc] = mw.UnitID[mw.S_i[j]];
                    mw.x[mw.EleInc] = x1;
                    mw.y[mw.EleInc] = y1;
                    mw.z[mw.EleInc] = z1;

                    i1[iN] = mw.EleInc;
                    p1[iN] = -1;

                    if (mw.typ[j] == 1001)
                    {
                        b1[iN] = mw.h[mw.S_i[j]];
                    }
                    else
                    {
                        b1[iN] = mw.b[mw.S_i[j]];
                    }


                }


            }
        }

        /// <summary>
        /// Draws "No. " followed by textBox5's text in 45-point black Arial into the rectangle at
        /// (100, 710), 500 by 800, on the ver6master resource bitmap. It then writes the bitmap as
        /// PNG only if the user confirms the save dialog.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            Bitmap newBitmap = wallstat1.Properties.Resources.ver6master;
            System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(newBitmap);
            System.Drawing.Brush b = new SolidBrush(Color.Black);
            System.Drawing.Font f = new System.Drawing.Font("Arial", 45, System.Drawing.FontStyle.Regular);
            string text = "No. " + textBox5.Text;
            System.Drawing.Rectangle rect = new System.Drawing.Rectangle(100, 710, 500, 800);
            g.DrawString(text, f, b, rect);
            SaveFileDialog sfd = new SaveFileDialog();
            // The file is saved in PNG format whichever filter the user picks.
            sfd.Filter = "png file(*.png)|*.png|All files(*.*)|*.*";
            sfd.Title = "Please select save file";
            
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                
                newBitmap.Save(sfd.FileName, System.Drawing.Imaging.ImageFormat.Png);
            }

        }




        private void label4_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// groupBox2 is shown exactly while checkBox6 is checked.
        /// </summary>
        private void checkBox6_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox6.Checked == true)
            {
                groupBox2.Visible = true;
            }
            else
            {
                groupBox2.Visible = false;
            }
        }
        /// <summary>
        /// Calls cut_beam at panel j's four corners at height z1, with floor left false. Each
        /// corner node from c_j1 to c_j4 is passed as self, so the search skips the panel's own
        /// corner and its jointed node and finds or splits a typ 1 or 10 beam there instead. If
        /// CLT_input_floor has not run for j, the corners read as 0 and no exclusion applies.
        /// </summary>
        public static void CLT_floor2beam_cut(int j)
        {
            double x1, y1, z1, x2, y2, z2;
            double p1 = 0;
            double p2 = 0;
            double p3 = 0;
            double p4 = 0;
            int i1 = 0;
            int i2 = 0;
            int i3 = 0;
            int i4 = 0;
            int q1 = 0, q2 = 0, q3 = 0, q4 = 0;
            int j1_ = 0, j2_ = 0, j3_ = 0, j4_;
            x1 = mw.c_x1[j];
            y1 = mw.c_y1[j];
            z1 = mw.c_z1[j];
            x2 = mw.c_x2[j];
            y2 = mw.c_y2[j];
            z2 = mw.c_z2[j];


            j1_ = c_j1[j];
            j2_ = c_j2[j];
            j3_ = c_j3[j];
            j4_ = c_j4[j];

            // Corner order matches c_j1 to c_j4: (x1,y1), (x2,y1), (x1,y2) and (x2,y2), all at z1.
            cut_beam(x1, y1, z1, ref i1, ref q1, ref p1, j1_);
            cut_beam(x2, y1, z1, ref i2, ref q2, ref p2, j2_);
            cut_beam(x1, y2, z1, ref i3, ref q3, ref p3, j3_);
            cut_beam(x2, y2, z1, ref i4, ref q4, ref p4, j4_);

        }

        /// <summary>
        /// Meshes panel j, the rectangle between (c_x1,c_y1) and (c_x2,c_y2) at height c_z1, into
        /// new nodes and springs appended to the shared arrays. The grid lines are the panel's own
        /// edges plus every edge of another panel or f entry that lies strictly inside it at that
        /// height. Each call appends, so calling it twice for the same j builds a second grid.
        /// </summary>
        public static void CLT_input_floor(int j)
        {
            int i, k;
            double x1, y1, z1, x2, y2, z2;
            int j1 = 0, j2 = 0, j3 = 0, j4 = 0;


            // These fixed Parm_Sign slots get the same three labels on every call.
            int Sign1 = 59999;
            int Sign2 = 59998;
            int Sign3 = 59997;
            // typ1 marks the x and y grid springs and typ2 the diagonals; cut_beam's floor search
            // accepts typ1.
            int typ1 = 1001;
            int typ2 = 8001;

            mw.Parm_Sign[Sign1] = "rigid";
            mw.Parm_Sign[Sign2] = "panel1";
            mw.Parm_Sign[Sign3] = "panel2";
            x1 = mw.c_x1[j];
            y1 = mw.c_y1[j];
            z1 = mw.c_z1[j];
            x2 = mw.c_x2[j];
            y2 = mw.c_y2[j];
            z2 = mw.c_z2[j];
            ce_x[j] = (mw.c_x1[j] + mw.c_x2[j]) / 2;
            ce_y[j] = (mw.c_y1[j] + mw.c_y2[j]) / 2;
            ce_z[j] = (mw.c_z1[j] + mw.c_z2[j]) / 2;

            int k1=0, k2=0;

            // Candidate cut lines: edge1 collects x values and edge2 y values, counted from index
            // 1 by k1 and k2, with room up to index 999.
            double[] edge1 = new double[1000];
            double[] edge2 = new double[1000];

            for (i = 1; i <= mw.c_Inc; i++)
            {
                // Only objects whose z range contains z1 contribute, and only their height is
                // tested. An edge inside the x range therefore cuts panel j across its full y
                // extent wherever the other object lies in y. Panel j's own edges are not strictly
                // inside its range, so they are never added.
                if (Math.Min(mw.c_z1[i], mw.c_z2[i]) <= z1 && Math.Max(mw.c_z1[i], mw.c_z2[i]) >= z1)
                {
                    if (Math.Min(x1, x2) < mw.c_x1[i] && Math.Max(x1, x2) > mw.c_x1[i]) { k1 = k1 + 1; edge1[k1] = mw.c_x1[i]; }

                    if (Math.Min(x1, x2) < mw.c_x2[i] && Math.Max(x1, x2) > mw.c_x2[i]) { k1 = k1 + 1; edge1[k1] = mw.c_x2[i]; }

                    if (Math.Min(y1, y2) < mw.c_y1[i] && Math.Max(y1, y2) > mw.c_y1[i]) { k2 = k2 + 1; edge2[k2] = mw.c_y1[i]; }

                    if (Math.Min(y1, y2) < mw.c_y2[i] && Math.Max(y1, y2) > mw.c_y2[i]) { k2 = k2 + 1; edge2[k2] = mw.c_y2[i]; }
                }
            }

            // The mw.f_ entries add edges under the same rules.
            for (i = 1; i <= mw.f_Inc; i++)
            {
                if (Math.Min(mw.f_z1[i], mw.f_z2[i]) <= z1 && Math.Max(mw.f_z1[i], mw.f_z2[i]) >= z1)
                {
                    if (Math.Min(x1, x2) < mw.f_x1[i] && Math.Max(x1, x2) > mw.f_x1[i]) { k1 = k1 + 1; edge1[k1] = mw.f_x1[i]; }

                    if (Math.Min(x1, x2) < mw.f_x2[i] && Math.Max(x1, x2) > mw.f_x2[i]) { k1 = k1 + 1; edge1[k1] = mw.f_x2[i]; }

                    if (Math.Min(y1, y2) < mw.f_y1[i] && Math.Max(y1, y2) > mw.f_y1[i]) { k2 = k2 + 1; edge2[k2] = mw.f_y1[i]; }

                    if (Math.Min(y1, y2) < mw.f_y2[i] && Math.Max(y1, y2) > mw.f_y2[i]) { k2 = k2 + 1; edge2[k2] = mw.f_y2[i]; }
                }
            }

            // The copies are one longer than the counts so the sort runs on indices 1 to k; slot 0
            // stays 0 and is left out of the order.
            double[] x3 = new double[k1 + 1];
            double[] y3 = new double[k2 + 1];
            for (i = 1; i <= k1; i++)
            {
                x3[i] = edge1[i];
            }
            for (i = 1; i <= k2; i++)
            {
                y3[i] = edge2[i];
            }

            System.Array.Sort(x3, 1, k1); /* 配列 */
            System.Array.Sort(y3, 1, k2); /* 配列 */


            // Example: a panel from x 0 to 4 and y 0 to 3, with another panel's edge at x = 2,
            // gives xx = 0, 2, 4 (m1 = 3) and yy = 0, 3 (m2 = 2). Cuts at 2.0 and 2.0005 would
            // merge into one line.
            int m1 = 0, m2 = 0;
            double[] xx = new double[100];
            double[] yy = new double[100];
            m1 = m1 + 1; xx[m1] = x1;
            m2 = m2 + 1; yy[m2] = y1;
            for (i = 1; i <= k1; i++)
            {
                // Lines closer than 0.001 to the previous sorted value are merged. x3[0] is not
                // sorted in with the edges, and the first edge is always kept.
                if (i == 1 || Math.Abs(x3[i] - x3[i - 1]) > 0.001)
                {
                    m1 = m1 + 1;
                    xx[m1] = x3[i];
                }
            }
            for (i = 1; i <= k2; i++)
            {
                if (i == 1 || Math.Abs(y3[i] - y3[i - 1]) > 0.001)
                {
                    m2 = m2 + 1;
                    yy[m2] = y3[i];
                }
            }
            // The far corner closes each list, so m1 and m2 count grid lines including both edges.
            m1 = m1 + 1; xx[m1] = x2;
            m2 = m2 + 1; yy[m2] = y2;

            int ij;
            // ij is the last node index before the grid and the base of its row-major numbering:
            // node (i, k) is ij + i + (k - 1) * m1.
            ij = mw.EleInc;
            if (fl_start_all==0)
            {
                fl_start_all = mw.EleInc + 1;
            }
           
            
            fl_start[j] = mw.EleInc + 1;

            // Nodes are made row by row, y outer and x inner; in the example, ij+1 to ij+3 lie on
            // y = 0 and ij+4 to ij+6 on y = 3.
            for (k = 1; k <= m2; k++)
            {
                for (i = 1; i <= m1; i++)
                {
                    mw.EleInc = mw.EleInc + 1;

                    mw.x[mw.EleInc] = xx[i];
                    mw.y[mw.EleInc] = yy[k];
                    mw.z[mw.EleInc] = z1;
                    // Corners are the first and last nodes of the first and last rows, ij+1, ij+3,
                    // ij+4 and ij+6 in the example.
                    if (i == 1 && k == 1) j1 = mw.EleInc;
                    if (i == m1 && k == 1) j2 = mw.EleInc;
                    if (i == 1 && k == m2) j3 = mw.EleInc;
                    if (i == m1 && k == m2) j4 = mw.EleInc;

                    ele_clt[mw.EleInc] = j;
                }
            }
            fl_end[j] = mw.EleInc;

            c_j1[j] = j1;
            c_j2[j] = j2;
            c_j3[j] = j3;
            c_j4[j] = j4;



            // x springs join neighbours along each row, m2 * (m1 - 1) of them, 4 in the example,
            // each typ1 with the panel's c_ParmID. k starts at 0 here, so ij + i + k * m1 is the
            // ith node of row k + 1.
            Spr_x[j] = mw.SprInc + 1;
            for (k = 0; k < m2; k++)
            {
                for (i = 1; i < m1; i++)
                {
                    mw.SprInc = mw.SprInc + 1;
                    mw.S_i[mw.SprInc] = ij + i + k * m1;
                    mw.S_j[mw.SprInc] = ij + i + k * m1+1;
                    mw.ParmID[mw.SprInc] = mw.c_ParmID[j];
                    mw.typ[mw.SprInc] = typ1;
                    // Both end nodes get h = c_b[j] and b = 1, and cut_beam and cut_beam2 later
                    // return h as the width for typ 1001.
                    mw.h[mw.S_i[mw.SprInc]] = mw.c_b[j];
                    mw.h[mw.S_j[mw.SprInc]] = mw.c_b[j];
                    mw.b[mw.S_i[mw.SprInc]] = 1;
                    mw.b[mw.S_j[mw.SprInc]] = 1;
                }

            }
            c_clt[j] = mw.SprInc + 1;
            Spr_y[j] = mw.SprInc + 1;

            // For each pair of adjacent rows, a typ1 spring links node i to the node above it.
            // typ2 diagonals run up-right while i < m1 and up-left while i > 1, so each cell gets
            // two crossing diagonals. In the example, k = 0 adds 3 vertical springs and the
            // diagonals (1,5), (2,6), (2,4) and (3,5), counted from ij.
            for (k = 0; k < m2-1; k++)
            {
                for (i = 1; i <= m1; i++)
                {
                    mw.SprInc = mw.SprInc + 1;
                    mw.S_i[mw.SprInc] = ij + i + k * m1;
                    mw.S_j[mw.SprInc] = ij + i + (k + 1) * m1;
                    mw.ParmID[mw.SprInc] = mw.c_ParmID[j];
                    mw.typ[mw.SprInc] = typ1;
                    mw.h[mw.S_i[mw.SprInc]] = mw.c_b[j];
                    mw.h[mw.S_j[mw.SprInc]] = mw.c_b[j];
                    mw.b[mw.S_i[mw.SprInc]] = 1;
                    mw.b[mw.S_j[mw.SprInc]] = 1;
                    if (i < m1)
                    {
                        mw.SprInc = mw.SprInc + 1;
                        mw.S_i[mw.SprInc] = ij + i + k * m1;
                        mw.S_j[mw.SprInc] = ij + i + (k + 1) * m1 + 1;
                        mw.ParmID[mw.SprInc] = mw.c_ParmID[j];
                        mw.typ[mw.SprInc] = typ2;
                        // Diagonals carry c_b[j] in S_t and leave h and b of their nodes
                        // unchanged.
                        mw.S_t[mw.SprInc] = mw.c_b[j];
                    }
                    if (i > 1)
                    {
                        mw.SprInc = mw.SprInc + 1;
                        mw.S_i[mw.SprInc] = ij + i + k * m1;
                        mw.S_j[mw.SprInc] = ij + i + (k + 1) * m1-1;
                        mw.ParmID[mw.SprInc] = mw.c_ParmID[j];
                        mw.typ[mw.SprInc] = typ2;
                        mw.S_t[mw.SprInc] = mw.c_b[j];

                    }
                }

            }
        }
    }
}
