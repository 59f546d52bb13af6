/*
 * Turns each data line of a wall file into spring entries in the shared mw arrays, and then, in
 * cross(), links members that cross in plan at different heights. wall3_m reserves spring slots by
 * raising mw.SprInc, scans the existing nodes for ones at or just inside the wall's corners, and
 * writes their indices into S_i and S_j along with p1, p2, ParmID and typ 5. Walls left with an
 * unmatched corner are logged in the w_er arrays. cross() then works on springs of typ 1, adding
 * nodes and springs where they cross, so the node coordinates, h values and both counters must be
 * filled before it runs. wall3_m treats node index 0 as "no node", and both methods loop from
 * index 1.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace wallstat1
{
    public partial class input
    {

        /// <summary>
        /// Each data line needs at least seven fields split on mw.sep: start x, y, z, end x, y, z,
        /// and a name looked up in mw.Parm_list for ParmID. An optional eighth field of "2" or "3"
        /// chooses which corner pair the second diagonal uses on a wall that slants in plan;
        /// anything else means type 1. Numbers go through double.Parse with the current culture,
        /// and a field that does not parse throws out of the method.
        /// </summary>
        public static void wall3_m(string wall_file)
        {
            // ユーザー定義の壁の入力
            string[] m;
            double xs, ys, zs, xe, ye, ze;
            int ii, j;
            // wall_type is set again in both branches on every data line, so no value carries over
            // from one wall to the next.
            int wall_type = 1;

            // The file is decoded with Encoding.Default, so its text encoding has to match that
            // setting.
            System.IO.StreamReader sr = new System.IO.StreamReader(wall_file, System.Text.Encoding.Default);

            // j counts physical lines read so far, '#' lines included, and is used only in the
            // error message.
            j=0;
            // Peek returns -1 at end of stream, so the loop runs until every line has been read.
            while (sr.Peek() > -1)
                {
                j++;
                m= sr.ReadLine().Split(mw.sep);
                

                // A '#' line is a comment and is skipped.
                if (m[0].Length > 0 && m[0].ToCharArray()[0] == '#')
                {
                    continue;
                }
                
                // A blank line splits into one empty field, so it fails this test and raises the
                // error dialog instead of being skipped quietly; the line reserves no spring
                // slots.
                if (m.Length < 7)
                {
                    MessageBox.Show("[wall] File Read Error Line:" + j);
                    continue;
                }

                {
                    // Two spring slots, SprInc-1 and SprInc, are reserved for this wall before any
                    // node is matched; they stay reserved even when a corner finds no node, unless
                    // the PBCAD check at the end gives them back.
                    mw.SprInc = mw.SprInc + 2;
                    // fg records whether the vertical axis-aligned branch has already reserved its
                    // second pair of slots, so that pair is added at most once per line however
                    // many nodes match.
                    int fg = 0;
                    
                    // The coordinates are read the same way in both branches; only an eighth
                    // field, when present, can change wall_type.
                    if (m.Length > 7)
                    {
                        xs = double.Parse(m[0]);
                        ys = double.Parse(m[1]);
                        zs = double.Parse(m[2]);
                        xe = double.Parse(m[3]);
                        ye = double.Parse(m[4]);
                        ze = double.Parse(m[5]);

                        // The comparison is exact, so values such as " 2" or "02" fall back to
                        // type 1.
                        if (m[7] == "2" || m[7] == "3")
                        {
                            wall_type = int.Parse(m[7]);
                        }
                        else
                        {
                            wall_type = 1;
                        }
                    }
                    else
                    {
                        wall_type = 1;
                        xs = double.Parse(m[0]);
                        ys = double.Parse(m[1]);
                        zs = double.Parse(m[2]);
                        xe = double.Parse(m[3]);
                        ye = double.Parse(m[4]);
                        ze = double.Parse(m[5]);

                    }

                    // Nodes are scanned from the highest index down, and each match overwrites the
                    // one before, so when several nodes match the same corner the lowest-numbered
                    // one is kept. Every distance test compares a squared distance with 0.001,
                    // which is a tolerance of about 0.0316 in length.
                    for (ii = mw.EleInc; ii >= 1; ii--)
                    {
                        // S_i,S_jの候補(同じ平面内はEleInc を遡って探す）
                        if (Math.Abs(zs - ze) > 0.001)
                        {
                            //　ｘ座標平面の壁 ↓
                            if (Math.Abs(xs - xe) > 0.001 && Math.Abs(ys - ye) > 0.001)
                            {
                                // Reached when the wall rises and also slants in plan. In every
                                // type, slot SprInc-1 runs from (xs,ys,zs) to (xe,ye,ze), and the
                                // type only picks the corners of slot SprInc, with p1 = p2 = 2.
                                // For a wall from (0,0,0) to (4,3,3): type 1 gives SprInc from
                                // (4,3,0) to (0,0,3), type 2 from (4,0,0) to (0,3,3), and type 3
                                // from (0,3,0) to (4,0,3).
                                if (wall_type == 1)
                                {
                                    // ParmID and typ are written only together with the S_i end,
                                    // so a slot whose start corner never matches keeps whatever
                                    // those arrays held before.
                                    if ((xs - mw.x[ii]) * (xs - mw.x[ii]) + (ys - mw.y[ii]) * (ys - mw.y[ii]) + (zs - mw.z[ii]) * (zs - mw.z[ii]) < 0.001)
                                    {
                                        mw.S_i[(mw.SprInc - 1)] = ii;
                                        mw.p1[(mw.SprInc - 1)] = 2;
                                        mw.ParmID[(mw.SprInc - 1)] = mw.Parm_list.IndexOf(m[6]);
                                        mw.typ[(mw.SprInc - 1)] = 5;
                                    }
                                    if ((xe - mw.x[ii]) * (xe - mw.x[ii]) + (ye - mw.y[ii]) * (ye - mw.y[ii]) + (ze - mw.z[ii]) * (ze - mw.z[ii]) < 0.001)
                                    {
                                        mw.S_j[(mw.SprInc - 1)] = ii;
                                        mw.p2[(mw.SprInc - 1)] = 2;

                                    }
                                    // Type 1: the second spring starts at the bottom of the end
                                    // corner and finishes at the top of the start corner, crossing
                                    // the first one.
                                    if ((xe - mw.x[ii]) * (xe - mw.x[ii]) + (ye - mw.y[ii]) * (ye - mw.y[ii]) + (zs - mw.z[ii]) * (zs - mw.z[ii]) < 0.001)
                                    {
                                        mw.S_i[(mw.SprInc)] = ii;
                                        mw.p1[(mw.SprInc)] = 2;
                                        mw.ParmID[(mw.SprInc)] = mw.Parm_list.IndexOf(m[6]);
                                        mw.typ[(mw.SprInc)] = 5;
                                    }
                                    if ((xs - mw.x[ii]) * (xs - mw.x[ii]) + (ys - mw.y[ii]) * (ys - mw.y[ii]) + (ze - mw.z[ii]) * (ze - mw.z[ii]) < 0.001)
                                    {
                                        mw.S_j[(mw.SprInc)] = ii;
                                        mw.p2[(mw.SprInc)] = 2;

                                    }
                                }
                                else if (wall_type == 2)
                                {
                                    if ((xs - mw.x[ii]) * (xs - mw.x[ii]) + (ys - mw.y[ii]) * (ys - mw.y[ii]) + (zs - mw.z[ii]) * (zs - mw.z[ii]) < 0.001)
                                    {
                                        mw.S_i[(mw.SprInc - 1)] = ii;
                                        mw.p1[(mw.SprInc - 1)] = 2;
                                        mw.ParmID[(mw.SprInc - 1)] = mw.Parm_list.IndexOf(m[6]);
                                        mw.typ[(mw.SprInc - 1)] = 5;
                                    }
                                    if ((xe - mw.x[ii]) * (xe - mw.x[ii]) + (ye - mw.y[ii]) * (ye - mw.y[ii]) + (ze - mw.z[ii]) * (ze - mw.z[ii]) < 0.001)
                                    {
                                        mw.S_j[(mw.SprInc - 1)] = ii;
                                        mw.p2[(mw.SprInc - 1)] = 2;

                                    }
                                    // Type 2: the second spring starts at (xe,ys,zs) and finishes
                                    // at (xs,ye,ze).
                                    if ((xe - mw.x[ii]) * (xe - mw.x[ii]) + (ys - mw.y[ii]) * (ys - mw.y[ii]) + (zs - mw.z[ii]) * (zs - mw.z[ii]) < 0.001)
                                    {
                                        mw.S_i[(mw.SprInc)] = ii;
                                        mw.p1[(mw.SprInc)] = 2;
                                        mw.ParmID[(mw.SprInc)] = mw.Parm_list.IndexOf(m[6]);
                                        mw.typ[(mw.SprInc)] = 5;
                                    }
                                    if ((xs - mw.x[ii]) * (xs - mw.x[ii]) + (ye - mw.y[ii]) * (ye - mw.y[ii]) + (ze - mw.z[ii]) * (ze - mw.z[ii]) < 0.001)
                                    {
                                        mw.S_j[(mw.SprInc)] = ii;
                                        mw.p2[(mw.SprInc)] = 2;

                                    }

                                }
                                else if (wall_type == 3)
                                {
                                    if ((xs - mw.x[ii]) * (xs - mw.x[ii]) + (ys - mw.y[ii]) * (ys - mw.y[ii]) + (zs - mw.z[ii]) * (zs - mw.z[ii]) < 0.001)
                                    {
                                        mw.S_i[(mw.SprInc - 1)] = ii;
                                        mw.p1[(mw.SprInc - 1)] = 2;
                                        mw.ParmID[(mw.SprInc - 1)] = mw.Parm_list.IndexOf(m[6]);
                                        mw.typ[(mw.SprInc - 1)] = 5;
                                    }
                                    if ((xe - mw.x[ii]) * (xe - mw.x[ii]) + (ye - mw.y[ii]) * (ye - mw.y[ii]) + (ze - mw.z[ii]) * (ze - mw.z[ii]) < 0.001)
                                    {
                                        mw.S_j[(mw.SprInc - 1)] = ii;
                                        mw.p2[(mw.SprInc - 1)] = 2;

                                    }
                                    // Type 3: the second spring starts at (xs,ye,zs) and finishes
                                    // at (xe,ys,ze).
                                    if ((xs - mw.x[ii]) * (xs - mw.x[ii]) + (ye - mw.y[ii]) * (ye - mw.y[ii]) + (zs - mw.z[ii]) * (zs - mw.z[ii]) < 0.001)
                                    {
                                        mw.S_i[(mw.SprInc)] = ii;
                                        mw.p1[(mw.SprInc)] = 2;
                                        mw.ParmID[(mw.SprInc)] = mw.Parm_list.IndexOf(m[6]);
                                        mw.typ[(mw.SprInc)] = 5;
                                    }
                                    if ((xe - mw.x[ii]) * (xe - mw.x[ii]) + (ys - mw.y[ii]) * (ys - mw.y[ii]) + (ze - mw.z[ii]) * (ze - mw.z[ii]) < 0.001)
                                    {
                                        mw.S_j[(mw.SprInc)] = ii;
                                        mw.p2[(mw.SprInc)] = 2;

                                    }

                                }
                            }
                            //　ｘ座標平面の壁 ↑
                            else
                            {
                                // **************************************************************
                                //　それ以外の壁のとき 
                                // **************************************************************

                                if ((xs - mw.x[ii]) * (xs - mw.x[ii]) + (ys - mw.y[ii]) * (ys - mw.y[ii]) < 0.001 && mw.z[ii] - zs > 0.001 && mw.z[ii] - zs < 0.2)
                                {
                                    // Vertical wall along an axis, or one with no plan length: the
                                    // first node that matches any corner reserves two more slots,
                                    // so SprInc-1 and SprInc become the diagonals and the pair
                                    // reserved earlier becomes SprInc-3 and SprInc-2. Each corner
                                    // first looks for a node at the same plan position whose z
                                    // lies more than 0.001 and less than 0.2 inside the wall's
                                    // height. With zs = 0, a node at z = 0.1 qualifies but one at
                                    // z = 0 does not. Only when that fails, and x or y changes
                                    // along the wall, is a node exactly at the corner accepted.
                                    if (fg == 0) mw.SprInc = mw.SprInc + 2;
                                    fg = 1; mw.S_i[(mw.SprInc - 1)] = ii;
                                    mw.p1[(mw.SprInc - 1)] = 0;
                                    mw.ParmID[(mw.SprInc - 1)] = mw.Parm_list.IndexOf(m[6]);
                                    mw.typ[(mw.SprInc - 1)] = 5;
                                }
                                else if (Math.Abs(xs - xe) > 0.001 && ((xs - mw.x[ii]) * (xs - mw.x[ii]) + ((zs - mw.z[ii]) * (zs - mw.z[ii]) + (ys - mw.y[ii]) * (ys - mw.y[ii])) < 0.001))
                                {
                                    if (fg == 0) mw.SprInc = mw.SprInc + 2;
                                    fg = 1;
                                    mw.S_i[(mw.SprInc - 1)] = ii;
                                    mw.p1[(mw.SprInc - 1)] = 0;
                                    mw.ParmID[(mw.SprInc - 1)] = mw.Parm_list.IndexOf(m[6]);
                                    mw.typ[(mw.SprInc - 1)] = 5;

                                }
                                else if (Math.Abs(ys - ye) > 0.001 && ((xs - mw.x[ii]) * (xs - mw.x[ii]) + ((zs - mw.z[ii]) * (zs - mw.z[ii]) + (ys - mw.y[ii]) * (ys - mw.y[ii])) < 0.001))
                                {
                                    if (fg == 0) mw.SprInc = mw.SprInc + 2;
                                    fg = 1;
                                    mw.S_i[(mw.SprInc - 1)] = ii;
                                    mw.p1[(mw.SprInc - 1)] = 0;
                                    mw.ParmID[(mw.SprInc - 1)] = mw.Parm_list.IndexOf(m[6]);
                                    mw.typ[(mw.SprInc - 1)] = 5;

                                }

                                // End of the first diagonal: a node at the end plan position just
                                // below ze, or else exactly at (xe,ye,ze).
                                if ((xe - mw.x[ii]) * (xe - mw.x[ii]) + (ye - mw.y[ii]) * (ye - mw.y[ii]) < 0.001 && ze - mw.z[ii] > 0.001 && ze - mw.z[ii] < 0.2)
                                {
                                    if (fg == 0) mw.SprInc = mw.SprInc + 2;
                                    fg = 1;
                                    mw.S_j[(mw.SprInc - 1)] = ii;
                                    mw.p2[(mw.SprInc - 1)] = 0;
                                }
                                else if (Math.Abs(xs - xe) > 0.001 && ((xe - mw.x[ii]) * (xe - mw.x[ii]) + (ze - mw.z[ii]) * (ze - mw.z[ii]) + (ye - mw.y[ii]) * (ye - mw.y[ii]) < 0.001))
                                {
                                    if (fg == 0) mw.SprInc = mw.SprInc + 2;
                                    fg = 1;
                                    mw.S_j[(mw.SprInc - 1)] = ii;
                                    mw.p2[(mw.SprInc - 1)] = 0;
                                }
                                else if (Math.Abs(ys - ye) > 0.001 && ((xe - mw.x[ii]) * (xe - mw.x[ii]) + (ze - mw.z[ii]) * (ze - mw.z[ii]) + (ye - mw.y[ii]) * (ye - mw.y[ii]) < 0.001))
                                {
                                    if (fg == 0) mw.SprInc = mw.SprInc + 2;
                                    fg = 1;
                                    mw.S_j[(mw.SprInc - 1)] = ii;
                                    mw.p2[(mw.SprInc - 1)] = 0;
                                }

                                // Start of the second diagonal: a node at the end plan position
                                // just above zs, or else exactly at (xe,ye,zs).
                                if ((xe - mw.x[ii]) * (xe - mw.x[ii]) + (ye - mw.y[ii]) * (ye - mw.y[ii]) < 0.001 && mw.z[ii] - zs > 0.001 && mw.z[ii] - zs < 0.2)
                                {
                                    if (fg == 0) mw.SprInc = mw.SprInc + 2;
                                    fg = 1;
                                    mw.S_i[(mw.SprInc)] = ii;
                                    mw.p1[(mw.SprInc)] = 0;
                                    mw.ParmID[(mw.SprInc)] = mw.Parm_list.IndexOf(m[6]);
                                    mw.typ[(mw.SprInc)] = 5;

                                }
                                else if (Math.Abs(xs - xe) > 0.001 && ((xe - mw.x[ii]) * (xe - mw.x[ii]) + (zs - mw.z[ii]) * (zs - mw.z[ii]) + (ye - mw.y[ii]) * (ye - mw.y[ii]) < 0.001))
                                {
                                    if (fg == 0) mw.SprInc = mw.SprInc + 2;
                                    fg = 1;
                                    mw.S_i[(mw.SprInc)] = ii;
                                    mw.p1[(mw.SprInc)] = 0;
                                    mw.ParmID[(mw.SprInc)] = mw.Parm_list.IndexOf(m[6]);
                                    mw.typ[(mw.SprInc)] = 5;

                                }
                                else if (Math.Abs(ys - ye) > 0.001 && ((xe - mw.x[ii]) * (xe - mw.x[ii]) + (zs - mw.z[ii]) * (zs - mw.z[ii]) + (ye - mw.y[ii]) * (ye - mw.y[ii]) < 0.001))
                                {
                                    if (fg == 0) mw.SprInc = mw.SprInc + 2;
                                    fg = 1;
                                    mw.S_i[(mw.SprInc)] = ii;
                                    mw.p1[(mw.SprInc)] = 0;
                                    mw.ParmID[(mw.SprInc)] = mw.Parm_list.IndexOf(m[6]);
                                    mw.typ[(mw.SprInc)] = 5;

                                }

                                // End of the second diagonal: a node at the start plan position
                                // just below ze, or else exactly at (xs,ys,ze).
                                if ((xs - mw.x[ii]) * (xs - mw.x[ii]) + (ys - mw.y[ii]) * (ys - mw.y[ii]) < 0.001 && ze - mw.z[ii] > 0.001 && ze - mw.z[ii] < 0.2)
                                {
                                    if (fg == 0) mw.SprInc = mw.SprInc + 2;
                                    fg = 1;
                                    mw.S_j[(mw.SprInc)] = ii;
                                    mw.p2[(mw.SprInc)] = 0;

                                }
                                else if (Math.Abs(xs - xe) > 0.001 && ((xs - mw.x[ii]) * (xs - mw.x[ii]) + (ze - mw.z[ii]) * (ze - mw.z[ii]) + (ys - mw.y[ii]) * (ys - mw.y[ii]) < 0.001))
                                {
                                    if (fg == 0) mw.SprInc = mw.SprInc + 2;
                                    fg = 1;
                                    mw.S_j[(mw.SprInc)] = ii;
                                    mw.p2[(mw.SprInc)] = 0;

                                }
                                else if (Math.Abs(ys - ye) > 0.001 && ((xs - mw.x[ii]) * (xs - mw.x[ii]) + (ze - mw.z[ii]) * (ze - mw.z[ii]) + (ys - mw.y[ii]) * (ys - mw.y[ii]) < 0.001))
                                {
                                    if (fg == 0) mw.SprInc = mw.SprInc + 2;
                                    fg = 1;
                                    mw.S_j[(mw.SprInc)] = ii;
                                    mw.p2[(mw.SprInc)] = 0;

                                }
                                //***********************************************
                                // それ以外の壁のとき 
                                //**********************************************
                                if ((xs - mw.x[ii]) * (xs - mw.x[ii]) + (ys - mw.y[ii]) * (ys - mw.y[ii]) < 0.001 && mw.z[ii] - zs > 0.001 && mw.z[ii] - zs < 0.2)
                                {
                                    // The same corner tests fill the earlier pair, with p set to
                                    // 0. Slot SprInc-3 runs along the bottom from the start corner
                                    // to the end corner, and SprInc-2 runs along the top from the
                                    // end corner back to the start corner, so together with the
                                    // two diagonals the wall gets four springs.
                                    mw.S_i[(mw.SprInc - 3)] = ii;
                                    mw.p1[(mw.SprInc - 3)] = 0;
                                    mw.ParmID[(mw.SprInc - 3)] = mw.Parm_list.IndexOf(m[6]);
                                    mw.typ[(mw.SprInc - 3)] = 5;

                                }
                                else if (Math.Abs(xs - xe) > 0.001 && ((xs - mw.x[ii]) * (xs - mw.x[ii]) + (zs - mw.z[ii]) * (zs - mw.z[ii]) + (ys - mw.y[ii]) * (ys - mw.y[ii])) < 0.001)
                                {
                                    mw.S_i[(mw.SprInc - 3)] = ii;
                                    mw.p1[(mw.SprInc - 3)] = 0;
                                    mw.ParmID[(mw.SprInc - 3)] = mw.Parm_list.IndexOf(m[6]);
                                    mw.typ[(mw.SprInc - 3)] = 5;

                                }
                                else if (Math.Abs(ys - ye) > 0.001 && ((xs - mw.x[ii]) * (xs - mw.x[ii]) + (zs - mw.z[ii]) * (zs - mw.z[ii]) + (ys - mw.y[ii]) * (ys - mw.y[ii])) < 0.001)
                                {
                                    mw.S_i[(mw.SprInc - 3)] = ii;
                                    mw.p1[(mw.SprInc - 3)] = 0;
                                    mw.ParmID[(mw.SprInc - 3)] = mw.Parm_list.IndexOf(m[6]);
                                    mw.typ[(mw.SprInc - 3)] = 5;

                                }

                                // Bottom edge end: a node at the end plan position just above zs,
                                // or else exactly at (xe,ye,zs).
                                if ((xe - mw.x[ii]) * (xe - mw.x[ii]) + (ye - mw.y[ii]) * (ye - mw.y[ii]) < 0.001 && mw.z[ii] - zs > 0.001 && mw.z[ii] - zs < 0.2)
                                {
                                    mw.S_j[(mw.SprInc - 3)] = ii;
                                    mw.p1[(mw.SprInc - 3)] = 0;
                                }
                                else if (Math.Abs(xs - xe) > 0.001 && ((xe - mw.x[ii]) * (xe - mw.x[ii]) + (zs - mw.z[ii]) * (zs - mw.z[ii]) + (ye - mw.y[ii]) * (ye - mw.y[ii]) < 0.001))
                                {
                                    mw.S_j[(mw.SprInc - 3)] = ii;
                                    mw.p1[(mw.SprInc - 3)] = 0;
                                }
                                else if (Math.Abs(ys - ye) > 0.001 && ((xe - mw.x[ii]) * (xe - mw.x[ii]) + (zs - mw.z[ii]) * (zs - mw.z[ii]) + (ye - mw.y[ii]) * (ye - mw.y[ii]) < 0.001))
                                {
                                    mw.S_j[(mw.SprInc - 3)] = ii;
                                    mw.p1[(mw.SprInc - 3)] = 0;
                                }

                                // Top edge start: a node at the end plan position just below ze,
                                // or else exactly at (xe,ye,ze). The spring's ParmID and typ are
                                // written with this end.
                                if ((xe - mw.x[ii]) * (xe - mw.x[ii]) + (ye - mw.y[ii]) * (ye - mw.y[ii]) < 0.001 && ze - mw.z[ii] > 0.001 && ze - mw.z[ii] < 0.2)
                                {
                                    mw.S_i[(mw.SprInc - 2)] = ii;
                                    mw.p2[(mw.SprInc - 2)] = 0;
                                    mw.ParmID[(mw.SprInc - 2)] = mw.Parm_list.IndexOf(m[6]);
                                    mw.typ[(mw.SprInc - 2)] = 5;

                                }
                                else if (Math.Abs(xs - xe) > 0.001 && ((xe - mw.x[ii]) * (xe - mw.x[ii]) + (ze - mw.z[ii]) * (ze - mw.z[ii]) + (ye - mw.y[ii]) * (ye - mw.y[ii])) < 0.001)
                                {
                                    mw.S_i[(mw.SprInc - 2)] = ii;
                                    mw.p2[(mw.SprInc - 2)] = 0;
                                    mw.ParmID[(mw.SprInc - 2)] = mw.Parm_list.IndexOf(m[6]);
                                    mw.typ[(mw.SprInc - 2)] = 5;

                                }
                                else if (Math.Abs(ys - ye) > 0.001 && ((xe - mw.x[ii]) * (xe - mw.x[ii]) + (ze - mw.z[ii]) * (ze - mw.z[ii]) + (ye - mw.y[ii]) * (ye - mw.y[ii])) < 0.001)
                                {
                                    mw.S_i[(mw.SprInc - 2)] = ii;
                                    mw.p2[(mw.SprInc - 2)] = 0;
                                    mw.ParmID[(mw.SprInc - 2)] = mw.Parm_list.IndexOf(m[6]);
                                    mw.typ[(mw.SprInc - 2)] = 5;

                                }

                                // Top edge end: a node at the start plan position just below ze,
                                // or else exactly at (xs,ys,ze).
                                if ((xs - mw.x[ii]) * (xs - mw.x[ii]) + (ys - mw.y[ii]) * (ys - mw.y[ii]) < 0.001 && ze - mw.z[ii] > 0.001 && ze - mw.z[ii] < 0.2)
                                {
                                    mw.S_j[(mw.SprInc - 2)] = ii;
                                    mw.p2[(mw.SprInc - 2)] = 0;
                                }
                                else if (Math.Abs(xs - xe) > 0.001 && ((xs - mw.x[ii]) * (xs - mw.x[ii]) + (ze - mw.z[ii]) * (ze - mw.z[ii]) + (ys - mw.y[ii]) * (ys - mw.y[ii]) < 0.001))
                                {
                                    mw.S_j[(mw.SprInc - 2)] = ii;
                                    mw.p2[(mw.SprInc - 2)] = 0;
                                }
                                else if (Math.Abs(ys - ye) > 0.001 && ((xs - mw.x[ii]) * (xs - mw.x[ii]) + (ze - mw.z[ii]) * (ze - mw.z[ii]) + (ys - mw.y[ii]) * (ys - mw.y[ii]) < 0.001))
                                {
                                    mw.S_j[(mw.SprInc - 2)] = ii;
                                    mw.p2[(mw.SprInc - 2)] = 0;
                                }

                            }

                        }
                        else
                        {
                            //　一番上の壁は、↓
                            if ((xs - mw.x[ii]) * (xs - mw.x[ii]) + (ys - mw.y[ii]) * (ys - mw.y[ii]) + (zs - mw.z[ii]) * (zs - mw.z[ii]) < 0.001)
                            {
                                // Flat wall, with zs and ze within 0.001: the two springs are the
                                // plan diagonals of the rectangle, with p1 = p2 = 0. SprInc-1 runs
                                // from (xs,ys) to (xe,ye) and SprInc from (xs,ye) to (xe,ys). A
                                // wall from (0,0,3) to (4,3,3) gives (0,0)-(4,3) and (0,3)-(4,0).
                                mw.S_i[(mw.SprInc - 1)] = ii;
                                mw.p1[(mw.SprInc - 1)] = 0;
                                mw.ParmID[(mw.SprInc - 1)] = mw.Parm_list.IndexOf(m[6]);
                                mw.typ[(mw.SprInc - 1)] = 5;

                            }

                            if ((xe - mw.x[ii]) * (xe - mw.x[ii]) + (ye - mw.y[ii]) * (ye - mw.y[ii]) + (ze - mw.z[ii]) * (ze - mw.z[ii]) < 0.001)
                            {
                                mw.S_j[(mw.SprInc - 1)] = ii;
                                mw.p2[(mw.SprInc - 1)] = 0;

                            }

                            if ((xs - mw.x[ii]) * (xs - mw.x[ii]) + (ye - mw.y[ii]) * (ye - mw.y[ii]) + (zs - mw.z[ii]) * (zs - mw.z[ii]) < 0.001)
                            {
                                mw.S_i[(mw.SprInc)] = ii;
                                mw.p1[(mw.SprInc)] = 0;
                                mw.ParmID[(mw.SprInc)] = mw.Parm_list.IndexOf(m[6]);
                                mw.typ[(mw.SprInc)] = 5;

                            }

                            if ((xe - mw.x[ii]) * (xe - mw.x[ii]) + (ys - mw.y[ii]) * (ys - mw.y[ii]) + (ze - mw.z[ii]) * (ze - mw.z[ii]) < 0.001)
                            {
                                mw.S_j[(mw.SprInc)] = ii;
                                mw.p2[(mw.SprInc)] = 0;

                            }

                        }
                    }
                    // 曲線対応ため減らす
                    if (mw.S_i[(mw.SprInc)] == 0 || mw.S_j[(mw.SprInc)] == 0 || mw.S_i[(mw.SprInc - 1)] == 0 || mw.S_j[(mw.SprInc - 1)] == 0)
                    {
                        // A 0 left in S_i or S_j of the last two slots means that corner found no
                        // node, which relies on unused slots holding 0. The wall's end points are
                        // stored at the next w_er index, counting from 1. In the four-spring case
                        // only the diagonal pair is checked here.
                        mw.w_er_Inc = mw.w_er_Inc + 1;
                        mw.w_er_x1[mw.w_er_Inc] = xs; mw.w_er_y1[mw.w_er_Inc] = ys; mw.w_er_z1[mw.w_er_Inc] = zs;
                        mw.w_er_x2[mw.w_er_Inc] = xe; mw.w_er_y2[mw.w_er_Inc] = ye; mw.w_er_z2[mw.w_er_Inc] = ze;
                        // When PBCAD is 1, an unmatched flat wall is dropped entirely: its error
                        // entry is withdrawn, the four node ends are reset to 0, and both reserved
                        // slots are released. Walls that rise stay in the error list and keep
                        // their slots.
                        if (mw.PBCAD == 1)
                        {
                            if (Math.Abs(zs - ze) < 0.001)
                            {
                                mw.w_er_Inc--;
                                mw.S_i[(mw.SprInc)] = 0; mw.S_j[(mw.SprInc)] = 0;
                                mw.S_i[(mw.SprInc - 1)] = 0; mw.S_j[(mw.SprInc - 1)] = 0;
                                mw.SprInc--; mw.SprInc--;
                            }
                        }

                    }

                }


            }
            sr.Close();
        }


        /// <summary>
        /// Finds pairs of typ 1 springs whose plan projections cross while passing at different
        /// heights. Where a crossing falls inside a member, it splits the member at a new node, and
        /// it joins the two members with a typ 4 link. A second pass then marks duplicate links.
        /// SprOrg and EleOrg are fields of the class, not locals.
        /// </summary>
        public static void cross()
        {
            //　壁の交点補正

            int ii, j;
            // i and e are the end nodes of spring ii, and k and m are those of spring j; this m is
            // a node index.
            int i, e, k, m, ll, n;
            // SprOrg is the loop bound and grows with every spring added, so springs created
            // during the pass are tested against the others as well.
            SprOrg = mw.SprInc;
            EleOrg = mw.EleInc;

            {

                // 交点補正（鉛直点はじかれた壁）
                for (ii = 1; ii < SprOrg + 1; ii++)
                {
                    // Each pair is visited in both orders. After a split, the new ends at the
                    // crossing carry p1 or p2 = 0, so the end tests below do not link that
                    // crossing again. A crossing found at two existing ends is linked from both
                    // orders, and the duplicate pass marks the second link.
                    for (j = 1; j < SprOrg + 1; j++)
                    {

                        if (mw.typ[ii] == 1 && mw.typ[j] == 1 && ii != j)
                        {

                            i = mw.S_i[ii]; e = mw.S_j[ii]; k = mw.S_i[j]; m = mw.S_j[j];
                            // s and t are the plan (x,y) intersection parameters along i→e and
                            // k→m, sharing a 2D cross-product denominator. For (0,0)→(2,0) against
                            // (1,-1)→(1,1): denominator 2·2 − 0·0 = 4, s = (1·2 − (−1)·0)/4 = 0.5,
                            // t = (1·0 − (−1)·2)/4 = 0.5, giving a crossing at (1,0). Parallel
                            // members make the denominator 0, so s and t become NaN or infinite
                            // and fail the range test.
                            double s = ((mw.x[k] - mw.x[i]) * (mw.y[m] - mw.y[k]) + (mw.y[k] - mw.y[i]) * (-(mw.x[m] - mw.x[k]))) / ((mw.x[e] - mw.x[i]) * (mw.y[m] - mw.y[k]) + (mw.y[e] - mw.y[i]) * (-(mw.x[m] - mw.x[k])));

                            double t = ((mw.x[k] - mw.x[i]) * (mw.y[e] - mw.y[i]) + (mw.y[k] - mw.y[i]) * (-(mw.x[e] - mw.x[i]))) / ((mw.x[e] - mw.x[i]) * (mw.y[m] - mw.y[k]) + (mw.y[e] - mw.y[i]) * (-(mw.x[m] - mw.x[k])));


                            // These are plan lengths, unrelated to the mw.h depths. Requiring both
                            // to be above 0 skips members whose two ends share the same x and y.
                            double h1 = Math.Sqrt((mw.x[e] - mw.x[i]) * (mw.x[e] - mw.x[i]) + (mw.y[e] - mw.y[i]) * (mw.y[e] - mw.y[i]));
                            double h2 = Math.Sqrt((mw.x[m] - mw.x[k]) * (mw.x[m] - mw.x[k]) + (mw.y[m] - mw.y[k]) * (mw.y[m] - mw.y[k]));


                            if (s >= 0 && s <= 1 && t >= 0 && t <= 1 && h1 > 0 && h2 > 0)
                            {
                                // The crossing height on each member comes from linear
                                // interpolation, so zz1 and zz2 are the two members' z values
                                // above the same plan point.
                                double xx1 = mw.x[i] + s * (mw.x[e] - mw.x[i]);
                                double yy1 = mw.y[i] + s * (mw.y[e] - mw.y[i]);
                                double zz1 = mw.z[i] + s * (mw.z[e] - mw.z[i]);
                                double xx2 = mw.x[k] + t * (mw.x[m] - mw.x[k]);
                                double yy2 = mw.y[k] + t * (mw.y[m] - mw.y[k]);
                                double zz2 = mw.z[k] + t * (mw.z[m] - mw.z[k]);

                                // A link is made only when one member passes over the other with a
                                // vertical gap above 0.0001 but below the mean h of their start
                                // nodes. For example, h values of 0.3 and 0.2 allow gaps up to
                                // 0.25. Members meeting at the same height are left alone.
                                if (Math.Abs(zz2 - zz1) < (mw.h[i] + mw.h[k]) / 2 && Math.Abs(zz2 - zz1) > 0.0001)

                                {
                                    // ll and n receive the node on each member that the link
                                    // should join; 0 means none was found.
                                    ll = 0;
                                    n = 0;

                                    // An interior crossing, more than 0.00001 from either end,
                                    // splits spring ii. A new node copying i's UnitID, b, h and mg
                                    // is placed at the crossing, and ii is cut short to end there.
                                    // A new typ 1 spring carries the rest to e, taking ii's old p2
                                    // and its ParmID.
                                    if (s > 0.00001 && s < 1 - 0.00001)
                                    {
                                        mw.EleInc++;
                                        mw.UnitID[mw.EleInc] = mw.UnitID[i];
                                        mw.x[mw.EleInc] = xx1;
                                        mw.y[mw.EleInc] = yy1;
                                        mw.z[mw.EleInc] = zz1;
                                        mw.b[mw.EleInc] = mw.b[i];
                                        mw.h[mw.EleInc] = mw.h[i];
                                        mw.mg[mw.EleInc] = mw.mg[i];
                                        mw.SprInc++;
                                        SprOrg++;
                                        mw.S_j[mw.SprInc] = e;
                                        mw.S_j[ii] = mw.EleInc;
                                        mw.S_i[mw.SprInc] = mw.EleInc;

                                        mw.p2[mw.SprInc] = mw.p2[ii];
                                        mw.p2[ii] = 0;
                                        mw.p1[mw.SprInc] = 0;
                                        mw.ParmID[mw.SprInc] = mw.ParmID[ii];
                                        mw.typ[mw.SprInc] = 1;
                                        ll = mw.EleInc;

                                    }
                                    else
                                    {
                                        // When the crossing sits at an end of ii, that end's
                                        // existing node is used, but only if its flag (p1 for the
                                        // start, p2 for the end) is 1. Otherwise ll stays 0 and no
                                        // link is made.
                                        if (Math.Abs(s) < 0.001 && mw.p1[ii] == 1)
                                        {
                                            ll = i;
                                        }

                                        if (Math.Abs(s - 1) < 0.001 && mw.p2[ii] == 1)
                                        {
                                            ll = e;
                                        }
                                    }

                                    // Spring j is handled the same way with t, splitting at a new
                                    // node copied from k, or using k or m; the result goes into n.
                                    if (t > 0.00001 && t < 1 - 0.00001)
                                    {
                                        mw.EleInc++;
                                        mw.UnitID[mw.EleInc] = mw.UnitID[k];
                                        mw.x[mw.EleInc] = xx2;
                                        mw.y[mw.EleInc] = yy2;
                                        mw.z[mw.EleInc] = zz2;
                                        mw.b[mw.EleInc] = mw.b[k];
                                        mw.h[mw.EleInc] = mw.h[k];
                                        mw.mg[mw.EleInc] = mw.mg[k];
                                        mw.SprInc++;
                                        SprOrg++;
                                        mw.S_j[mw.SprInc] = m;
                                        mw.S_j[j] = mw.EleInc;
                                        mw.S_i[mw.SprInc] = mw.EleInc;

                                        mw.p2[mw.SprInc] = mw.p2[j];
                                        mw.p2[j] = 0;
                                        mw.p1[mw.SprInc] = 0;
                                        mw.ParmID[mw.SprInc] = mw.ParmID[j];
                                        mw.typ[mw.SprInc] = 1;
                                        n = mw.EleInc;

                                    }
                                    else
                                    {
                                        if (Math.Abs(t) < 0.001 && mw.p1[j] == 1)
                                        {
                                            n = k;
                                        }

                                        if (Math.Abs(t - 1) < 0.001 && mw.p2[j] == 1)
                                        {
                                            n = m;
                                        }
                                    }

                                    // The link is a typ 4 spring from ll to n with ParmID 4001,
                                    // and Parm_Sign[4001] is set to "299", so Parm_Sign must be
                                    // indexable at 4001.
                                    if (ll != 0 && n != 0)
                                    {
                                        mw.SprInc++;
                                        SprOrg++;
                                        mw.S_i[mw.SprInc] = ll;
                                        mw.S_j[mw.SprInc] = n;
                                        mw.p1[mw.SprInc] = 0;
                                        mw.p2[mw.SprInc] = 0;
                                        mw.ParmID[mw.SprInc] = 4001;
                                        mw.Parm_Sign[mw.ParmID[mw.SprInc]] = "299";
                                        mw.typ[mw.SprInc] = 4;
                                    }

                                }


                            }
                        }

                    }


                }

                // The bounds are reset to the current counts so that the duplicate pass covers
                // every spring added above.
                SprOrg = mw.SprInc;
                EleOrg = mw.EleInc;



                // 曲線同士の重複
                for (ii = 1; ii < SprOrg + 1; ii++)
                {
                    // j starts after ii, so among typ 4 links joining the same two nodes in either
                    // direction the lowest-numbered one is kept. Each later one gets typ 99,
                    // ParmID 9999 and Parm_Sign[9999] = "999", so Parm_Sign must reach 9999. A
                    // marked spring no longer has typ 4, so it is not matched again.
                    for (j = ii + 1; j < SprOrg + 1; j++)
                    {

                        if (mw.typ[ii] == 4 && mw.typ[j] == 4 && (mw.S_i[ii] == mw.S_i[j] && mw.S_j[ii] == mw.S_j[j] ||
                            mw.S_i[ii] == mw.S_j[j] && mw.S_j[ii] == mw.S_i[j]))
                        {
                            mw.ParmID[j] = 9999;
                            mw.Parm_Sign[mw.ParmID[j]] = "999";
                            mw.typ[j] = 99;
                        }

                    }
                }
            }
        }


    }

}
