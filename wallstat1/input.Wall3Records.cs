/*
 * Reads a text file of wall records and turns each record into spring entries in the shared `mw`
 * arrays. Each record's two corner points are matched against the existing node coordinates
 * `mw.x`, `mw.y` and `mw.z`. Every accepted record is first copied into the `w3_` arrays. It then
 * reserves two spring slots by advancing `mw.SprInc`, and four for the vertical-plane case. The
 * node found at each spring end is written into `S_i`/`S_j`, with `p1`/`p2`, `ParmID` and `typ`
 * alongside. A record whose springs cannot all be tied to nodes is logged in the `w_er_` arrays,
 * and with `mw.PBCAD == 1` a flat unmatched record is withdrawn. The nodes must be loaded first,
 * because matching scans indices `mw.EleInc` down to 1.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace wallstat1
{
    public partial class input
    {

        /// <summary>
        /// Each data line needs at least seven fields split by `mw.sep`: x1, y1, z1, x2, y2, z2 and
        /// a parameter name, with an optional eighth pattern number. A non-numeric coordinate or
        /// pattern makes `double.Parse` or `int.Parse` throw, which ends the read at that line.
        /// </summary>
        public static void wall3(string wall_file)
        {
            // TH1, T1 and T2 hold the first corner as x1, y1 and z1.
            double T1, T2, TH1 = 0;
            // The second corner is kept out of order, as B[0] = x2, B[1] = z2 and B[2] = y2. Every
            // coordinate test below relies on that ordering.
            double[] B;

            // Loop index over the nodes, counting down from `mw.EleInc`.
            int ii;
            // Set to 1 once the vertical-plane branch has reserved its extra pair of slots for the
            // current record, so that the pair is added only once per record.
            int i;
            string[] B1;

            // The file is decoded with the system's default ANSI code page, not UTF-8. The reader
            // is closed at the end of the method.
            StreamReader wall = new StreamReader(wall_file, Encoding.Default);

            // Counts every physical line, including comment lines and rejected lines, so the
            // number shown in the error box is the line's position in the file.
            int __1line = 0;

            // The pattern number selects which second diagonal is built in the sloped case. It is
            // reassigned for every accepted record, so no value carries over from one record to
            // the next.
            int pw = 1;
            // Peek returns -1 at end of stream, so the loop ends after the last line, including a
            // last line that has no trailing newline.
            while (wall.Peek() > -1)
            {
                __1line++;

                // A trailing separator yields an extra empty field. An eight-field line ending in
                // a separator therefore reaches the empty-pattern case below.
                B1 = wall.ReadLine().Split(mw.sep);

                // A line that starts with '#' is skipped, and the line after it is read on the
                // next pass under its own line number.
                if (B1[0].Length > 0 && B1[0].ToCharArray()[0] == '#')
                {
                    continue;

                }
                // A short line only shows a message. It is skipped without touching any counter or
                // array, and reading goes on with the next line.
                if (B1.Length < 7)
                {
                    MessageBox.Show("[wall] File Read Error Line:" + __1line.ToString());
                }
                else
                {
                    // Reserves two spring slots for this record, SprInc-1 and SprInc. All the
                    // matching below fills those two slots unless the vertical-plane branch moves
                    // them.
                    mw.SprInc = mw.SprInc + 2;
                    // Zeroed for each record, so no coordinate from the previous record remains in
                    // B.
                    B = new double[] { 0, 0, 0, 0, 0, 0 };

                    // Clears the extra-pair flag for the new record.
                    i = 0;

                    // The record counter is incremented before storing, so the `w3_` arrays are
                    // filled from index 1 and index 0 is left unused.
                    mw.w3_Inc = mw.w3_Inc + 1;
                    // An eighth field carries the pattern number. With exactly seven fields the
                    // pattern is taken as 1.
                    if (B1.Length > 7){

                        // Fields 0 to 5 map to x1, y1, z1, x2, y2, z2. The y2 and z2 values go
                        // into B[2] and B[1] respectively.
                        TH1 = double.Parse(B1[0]);
                        T1 = double.Parse(B1[1]);
                        T2 = double.Parse(B1[2]);
                        B[0] = double.Parse(B1[3]);
                        B[2] = double.Parse(B1[4]);
                        B[1] = double.Parse(B1[5]);


                        // Keeps the raw record in the `w3_` arrays, separate from the spring data
                        // built below.
                        mw.w3_x1[mw.w3_Inc] = double.Parse(B1[0]);
                        mw.w3_y1[mw.w3_Inc] = double.Parse(B1[1]);
                        mw.w3_z1[mw.w3_Inc] = double.Parse(B1[2]);
                        mw.w3_x2[mw.w3_Inc] = double.Parse(B1[3]);
                        mw.w3_y2[mw.w3_Inc] = double.Parse(B1[4]);
                        mw.w3_z2[mw.w3_Inc] = double.Parse(B1[5]);
                        // Stores the position of the parameter name in `mw.Parm_list`. The same
                        // lookup is repeated wherever a spring's `ParmID` is set.
                        mw.w3_ParmID[mw.w3_Inc] = mw.Parm_list.IndexOf(B1[6]);

                        // An empty eighth field, such as one left by a trailing separator, means
                        // pattern 1.
                        if (B1[7] == "")
                            pw = 1;
                        else
                        {
                            pw = int.Parse(B1[7]);
                            // When a pattern number is given, the stored record keeps z1 as its
                            // second z. Matching still uses the parsed z2 held in B[1].
                            mw.w3_z2[mw.w3_Inc] = mw.w3_z1[mw.w3_Inc];
                        }
                    }

                    else
                    {
                        // Seven fields: same parsing as above with pattern 1, and the stored z2
                        // keeps the parsed value.
                        pw = 1;
                        TH1 = double.Parse(B1[0]);
                        T1 = double.Parse(B1[1]);
                        T2 = double.Parse(B1[2]);
                        B[0] = double.Parse(B1[3]);
                        B[2] = double.Parse(B1[4]);
                        B[1] = double.Parse(B1[5]);


                        mw.w3_x1[mw.w3_Inc] = double.Parse(B1[0]);
                        mw.w3_y1[mw.w3_Inc] = double.Parse(B1[1]);
                        mw.w3_z1[mw.w3_Inc] = double.Parse(B1[2]);
                        mw.w3_x2[mw.w3_Inc] = double.Parse(B1[3]);
                        mw.w3_y2[mw.w3_Inc] = double.Parse(B1[4]);
                        mw.w3_z2[mw.w3_Inc] = double.Parse(B1[5]);
                        mw.w3_ParmID[mw.w3_Inc] = mw.Parm_list.IndexOf(B1[6]);


                    }

                    // Scans every node from the highest index down to 1. Every hit overwrites the
                    // previous one, so when several nodes fit an endpoint the lowest-numbered one
                    // is kept. A node fits when its squared distance to the target is below 0.001,
                    // which is a distance under about 0.0316.
                    for(ii = mw.EleInc; ii >= 1; ii--)
                    {
                        // The corners differ in height, which covers both sloped and vertical
                        // walls. Records whose corners share a height go to the flat branch
                        // further down.
                        if (Math.Abs(T2 - B[1])> 0.001)
                        {
                            // Both x and y differ, so the rectangle is sloped in plan and
                            // elevation. If either x or y matches the other corner, the
                            // vertical-plane branch is used instead.
                            if (Math.Abs(TH1 - B[0]) > 0.001 && Math.Abs(T1 - B[2]) > 0.001)
                            {
                                // Pattern 1, for corners (0,0,0) and (4,3,3): slot SprInc-1 runs
                                // from (0,0,0) to (4,3,3), and slot SprInc runs from (4,3,0) to
                                // (0,0,3). Both ends are marked with 2.
                                if (pw == 1)
                                {
                                    // First diagonal, i end: a node at the first corner
                                    // (x1,y1,z1).
                                    if ((TH1 - mw.x[ii]) * (TH1 - mw.x[ii]) + (T1 - mw.y[ii]) * (T1 - mw.y[ii]) + (T2 - mw.z[ii]) * (T2 - mw.z[ii]) < 0.001)
                                    {
                                        mw.S_i[mw.SprInc - 1] = ii;
                                        mw.p1[mw.SprInc - 1] = 2;
                                        mw.ParmID[mw.SprInc - 1] = mw.Parm_list.IndexOf(B1[6]);
                                        mw.typ[mw.SprInc - 1] = 5; //wall3 doesn't need type but set it to 5 for compatibility with `frame`
                                    }
                                    // First diagonal, j end: a node at the second corner
                                    // (x2,y2,z2).
                                    if ((B[0] - mw.x[ii]) * (B[0] - mw.x[ii]) + (B[2] - mw.y[ii]) * (B[2] - mw.y[ii]) + (B[1] - mw.z[ii]) * (B[1] - mw.z[ii]) < 0.001)
                                    {
                                        mw.S_j[mw.SprInc - 1] = ii;
                                        mw.p2[mw.SprInc - 1] = 2;
                                    }
                                    // Second diagonal, i end: a node at (x2,y2,z1). The j end at
                                    // (x1,y1,z2) is matched next.
                                    if ((B[0] - mw.x[ii]) * (B[0] - mw.x[ii]) + (B[2] - mw.y[ii]) * (B[2] - mw.y[ii]) + (T2 - mw.z[ii]) * (T2 - mw.z[ii]) < 0.001)
                                    {
                                        mw.S_i[mw.SprInc] = ii;
                                        mw.p1[mw.SprInc] = 2;
                                        mw.ParmID[mw.SprInc] = mw.Parm_list.IndexOf(B1[6]);
                                        mw.typ[mw.SprInc] = 5;
                                    }
                                    if ((TH1 - mw.x[ii]) * (TH1 - mw.x[ii]) + (T1 - mw.y[ii]) * (T1 - mw.y[ii]) + (B[1] - mw.z[ii]) * (B[1] - mw.z[ii]) < 0.001)
                                    {
                                        mw.S_j[mw.SprInc] = ii;
                                        mw.p2[mw.SprInc] = 2;
                                    }
                                }
                                else if (pw == 2)
                                {
                                    // Pattern 2 keeps the first diagonal. For the same corners
                                    // (0,0,0) and (4,3,3), slot SprInc runs from (4,0,0) to
                                    // (0,3,3).
                                    if ((TH1 - mw.x[ii]) * (TH1 - mw.x[ii]) + (T1 - mw.y[ii]) * (T1 - mw.y[ii]) + (T2 - mw.z[ii]) * (T2 - mw.z[ii]) < 0.001)
                                    {
                                        mw.S_i[mw.SprInc - 1] = ii;
                                        mw.p1[mw.SprInc - 1] = 2;
                                        mw.ParmID[mw.SprInc - 1] = mw.Parm_list.IndexOf(B1[6]);
                                        mw.typ[mw.SprInc - 1] = 5; //wall3 doesn't need type but set it to 5 for compatibility with `frame`
                                    }
                                    if ((B[0] - mw.x[ii]) * (B[0] - mw.x[ii]) + (B[2] - mw.y[ii]) * (B[2] - mw.y[ii]) + (B[1] - mw.z[ii]) * (B[1] - mw.z[ii]) < 0.001)
                                    {
                                        mw.S_j[mw.SprInc - 1] = ii;
                                        mw.p2[mw.SprInc - 1] = 2;
                                    }
                                    // Second diagonal, i end: a node at (x2,y1,z1). Its j end is
                                    // matched at (x1,y2,z2).
                                    if ((B[0] - mw.x[ii]) * (B[0] - mw.x[ii]) + (T1 - mw.y[ii]) * (T1 - mw.y[ii]) + (T2 - mw.z[ii]) * (T2 - mw.z[ii]) < 0.001)
                                    {
                                        mw.S_i[mw.SprInc] = ii;
                                        mw.p1[mw.SprInc] = 2;
                                        mw.ParmID[mw.SprInc] = mw.Parm_list.IndexOf(B1[6]);
                                        mw.typ[mw.SprInc] = 5;
                                    }
                                    if ((TH1 - mw.x[ii]) * (TH1 - mw.x[ii]) + (B[2] - mw.y[ii]) * (B[2] - mw.y[ii]) + (B[1] - mw.z[ii]) * (B[1] - mw.z[ii]) < 0.001)
                                    {
                                        mw.S_j[mw.SprInc] = ii;
                                        mw.p2[mw.SprInc] = 2;
                                    }


                                }

                                else if (pw == 3)
                                {
                                    // Pattern 3 keeps the first diagonal. For corners (0,0,0) and
                                    // (4,3,3), slot SprInc runs from (0,3,0) to (4,0,3). Any
                                    // pattern other than 1, 2 or 3 matches nothing here, so the
                                    // record ends up in the error list.
                                    if ((TH1 - mw.x[ii]) * (TH1 - mw.x[ii]) + (T1 - mw.y[ii]) * (T1 - mw.y[ii]) + (T2 - mw.z[ii]) * (T2 - mw.z[ii]) < 0.001)
                                    {
                                        mw.S_i[mw.SprInc - 1] = ii;
                                        mw.p1[mw.SprInc - 1] = 2;
                                        mw.ParmID[mw.SprInc - 1] = mw.Parm_list.IndexOf(B1[6]);
                                        mw.typ[mw.SprInc - 1] = 5; //wall3 doesn't need type but set it to 5 for compatibility with `frame`
                                    }
                                    if ((B[0] - mw.x[ii]) * (B[0] - mw.x[ii]) + (B[2] - mw.y[ii]) * (B[2] - mw.y[ii]) + (B[1] - mw.z[ii]) * (B[1] - mw.z[ii]) < 0.001)
                                    {
                                        mw.S_j[mw.SprInc - 1] = ii;
                                        mw.p2[mw.SprInc - 1] = 2;
                                    }
                                    // Second diagonal, i end: a node at (x1,y2,z1). Its j end is
                                    // matched at (x2,y1,z2).
                                    if ((TH1 - mw.x[ii]) * (TH1 - mw.x[ii]) + (B[2] - mw.y[ii]) * (B[2] - mw.y[ii]) + (T2 - mw.z[ii]) * (T2 - mw.z[ii]) < 0.001)
                                    {
                                        mw.S_i[mw.SprInc] = ii;
                                        mw.p1[mw.SprInc] = 2;
                                        mw.ParmID[mw.SprInc] = mw.Parm_list.IndexOf(B1[6]);
                                        mw.typ[mw.SprInc] = 5;
                                    }
                                    if ((B[0] - mw.x[ii]) * (B[0] - mw.x[ii]) + (T1 - mw.y[ii]) * (T1 - mw.y[ii]) + (B[1] - mw.z[ii]) * (B[1] - mw.z[ii]) < 0.001)
                                    {
                                        mw.S_j[mw.SprInc] = ii;
                                        mw.p2[mw.SprInc] = 2;
                                    }
                                }
                            }
                            else
                            {
                                // Vertical-plane case: x or y is the same at both corners. The i
                                // end of slot SprInc-1 is a node above (x1,y1) whose height lies
                                // between z1+0.001 and z1+0.2. If there is none, it is a node
                                // exactly at the first corner, tried once for differing x and once
                                // for differing y. When both x and y match, only the height-window
                                // test can succeed.
                                if (((TH1 - mw.x[ii]) * (TH1 - mw.x[ii]) + (T1 - mw.y[ii]) * (T1 - mw.y[ii]) < 0.001) && ((mw.z[ii] - T2 > 0.001) && (mw.z[ii] - T2 < 0.2)))
                                {
                                    // The first hit of the record moves `SprInc` on by two. The
                                    // diagonals then occupy the new slots SprInc-1 and SprInc, and
                                    // the two slots reserved at the start become SprInc-3 and
                                    // SprInc-2.
                                    if (i == 0)
                                    {
                                        mw.SprInc += 2;
                                    }
                                    i = 1;
                                    mw.S_i[mw.SprInc - 1] = ii;
                                    mw.p1[mw.SprInc - 1] = 0;
                                    mw.ParmID[mw.SprInc - 1] = mw.Parm_list.IndexOf(B1[6]);
                                    mw.typ[mw.SprInc - 1] = 5;   //wall3 doesn't need type but set it to 5 for compatibility with `frame`
                                }
                                else if (Math.Abs(TH1 - B[0]) > 0.001 && ((TH1 - mw.x[ii]) * (TH1 - mw.x[ii]) + (T2 - mw.z[ii]) * (T2 - mw.z[ii]) + (T1 - mw.y[ii]) * (T1 - mw.y[ii]) < 0.001))
                                {
                                    if (i == 0)
                                    {
                                        mw.SprInc += 2;
                                    }
                                    i = 1;
                                    mw.S_i[mw.SprInc - 1] = ii;
                                    mw.p1[mw.SprInc - 1] = 0;
                                    mw.ParmID[mw.SprInc - 1] = mw.Parm_list.IndexOf(B1[6]);
                                    mw.typ[mw.SprInc - 1] = 5;   //wall3 doesn't need type but set it to 5 for compatibility with `frame`
                                }
                                else if (Math.Abs(T1 - B[2]) > 0.001 && ((TH1 - mw.x[ii]) * (TH1 - mw.x[ii]) + (T2 - mw.z[ii]) * (T2 - mw.z[ii]) + (T1 - mw.y[ii]) * (T1 - mw.y[ii]) < 0.001))
                                {
                                    if (i == 0)
                                    {
                                        mw.SprInc += 2;
                                    }
                                    i = 1;
                                    mw.S_i[mw.SprInc - 1] = ii;
                                    mw.p1[mw.SprInc - 1] = 0;
                                    mw.ParmID[mw.SprInc - 1] = mw.Parm_list.IndexOf(B1[6]);
                                    mw.typ[mw.SprInc - 1] = 5;   //wall3 doesn't need type but set it to 5 for compatibility with `frame`
                                }


                                // The j end of slot SprInc-1 is a node above (x2,y2) between
                                // z2-0.2 and z2-0.001, or a node exactly at the second corner. For
                                // corners (0,0,0) and (5,0,3), a node at (5,0,2.9) qualifies.
                                if (((B[0] - mw.x[ii]) * (B[0] - mw.x[ii]) + (B[2] - mw.y[ii]) * (B[2] - mw.y[ii]) < 0.001) && ((B[1] - mw.z[ii]) > 0.001) && ((B[1] - mw.z[ii]) < 0.2))
                                {
                                    if (i == 0)
                                    {
                                        mw.SprInc += 2;
                                    }
                                    i = 1;
                                    mw.S_j[mw.SprInc - 1] = ii;
                                    mw.p2[mw.SprInc - 1] = 0;
                                }
                                else if (Math.Abs(TH1 - B[0]) > 0.001 && ((B[0] - mw.x[ii]) * (B[0] - mw.x[ii]) + (B[1] - mw.z[ii]) * (B[1] - mw.z[ii]) + (B[2] - mw.y[ii]) * (B[2] - mw.y[ii]) < 0.001))
                                {
                                    if (i == 0)
                                    {
                                        mw.SprInc += 2;
                                    }
                                    i = 1;
                                    mw.S_j[mw.SprInc - 1] = ii;
                                    mw.p2[mw.SprInc - 1] = 0;
                                }
                                else if (Math.Abs(T1 - B[2]) > 0.001 && ((B[0] - mw.x[ii]) * (B[0] - mw.x[ii]) + (B[1] - mw.z[ii]) * (B[1] - mw.z[ii]) + (B[2] - mw.y[ii]) * (B[2] - mw.y[ii]) < 0.001))
                                {
                                    if (i == 0)
                                    {
                                        mw.SprInc += 2;
                                    }
                                    i = 1;
                                    mw.S_j[mw.SprInc - 1] = ii;
                                    mw.p2[mw.SprInc - 1] = 0;
                                }



                                // The i end of slot SprInc is a node above (x2,y2) just over z1,
                                // or a node exactly at (x2,y2,z1). Together with the j end below,
                                // it forms the second diagonal.
                                if (((B[0] - mw.x[ii]) * (B[0] - mw.x[ii]) + (B[2] - mw.y[ii]) * (B[2] - mw.y[ii]) < 0.001) && ((mw.z[ii] - T2) > 0.001) && ((mw.z[ii] - T2) < 0.2))
                                {
                                    if (i == 0)
                                    {
                                        mw.SprInc += 2;
                                    }
                                    i = 1;
                                    mw.S_i[mw.SprInc] = ii;
                                    mw.p1[mw.SprInc] = 0;
                                    mw.ParmID[mw.SprInc] = mw.Parm_list.IndexOf(B1[6]);
                                    mw.typ[mw.SprInc] = 5;   //wall3 doesn't need type but set it to 5 for compatibility with `frame`
                                }
                                else if (Math.Abs(TH1 - B[0]) > 0.001 && ((B[0] - mw.x[ii]) * (B[0] - mw.x[ii]) + (T2 - mw.z[ii]) * (T2 - mw.z[ii]) + (B[2] - mw.y[ii]) * (B[2] - mw.y[ii]) < 0.001))
                                {
                                    if (i == 0)
                                    {
                                        mw.SprInc += 2;
                                    }
                                    i = 1;
                                    mw.S_i[mw.SprInc] = ii;
                                    mw.p1[mw.SprInc] = 0;
                                    mw.ParmID[mw.SprInc] = mw.Parm_list.IndexOf(B1[6]);
                                    mw.typ[mw.SprInc] = 5;   //wall3 doesn't need type but set it to 5 for compatibility with `frame`
                                }
                                else if (Math.Abs(T1 - B[2]) > 0.001 && ((B[0] - mw.x[ii]) * (B[0] - mw.x[ii]) + (T2 - mw.z[ii]) * (T2 - mw.z[ii]) + (B[2] - mw.y[ii]) * (B[2] - mw.y[ii]) < 0.001))
                                {
                                    if (i == 0)
                                    {
                                        mw.SprInc += 2;
                                    }
                                    i = 1;
                                    mw.S_i[mw.SprInc] = ii;
                                    mw.p1[mw.SprInc] = 0;
                                    mw.ParmID[mw.SprInc] = mw.Parm_list.IndexOf(B1[6]);
                                    mw.typ[mw.SprInc] = 5;   //wall3 doesn't need type but set it to 5 for compatibility with `frame`
                                }


                                // The j end of slot SprInc is a node above (x1,y1) just under z2,
                                // or a node exactly at (x1,y1,z2).
                                if (((TH1 - mw.x[ii]) * (TH1 - mw.x[ii]) + (T1 - mw.y[ii]) * (T1 - mw.y[ii]) < 0.001) && ((B[1] - mw.z[ii]) > 0.001) && ((B[1] - mw.z[ii]) < 0.2))
                                {
                                    if (i == 0)
                                    {
                                        mw.SprInc += 2;
                                    }
                                    i = 1;
                                    mw.S_j[mw.SprInc] = ii;
                                    mw.p2[mw.SprInc] = 0;
                                }
                                else if (Math.Abs(TH1 - B[0]) > 0.001 && ((TH1 - mw.x[ii]) * (TH1 - mw.x[ii]) + (B[1] - mw.z[ii]) * (B[1] - mw.z[ii]) + (T1 - mw.y[ii]) * (T1 - mw.y[ii]) < 0.001))
                                {
                                    if (i == 0)
                                    {
                                        mw.SprInc += 2;
                                    }
                                    i = 1;
                                    mw.S_j[mw.SprInc] = ii;
                                    mw.p2[mw.SprInc] = 0;
                                }
                                else if (Math.Abs(T1 - B[2]) > 0.001 && ((TH1 - mw.x[ii]) * (TH1 - mw.x[ii]) + (B[1] - mw.z[ii]) * (B[1] - mw.z[ii]) + (T1 - mw.y[ii]) * (T1 - mw.y[ii]) < 0.001))
                                {
                                    if (i == 0)
                                    {
                                        mw.SprInc += 2;
                                    }
                                    i = 1;
                                    mw.S_j[mw.SprInc] = ii;
                                    mw.p2[mw.SprInc] = 0;
                                }



                                // connection 	
                                if (((TH1 - mw.x[ii]) * (TH1 - mw.x[ii]) + (T1 - mw.y[ii]) * (T1 - mw.y[ii]) < 0.001) && ((mw.z[ii] - T2) > 0.001) && ((mw.z[ii] - T2) < 0.2))
                                {
                                    // Slot SprInc-3 joins the two lower nodes. Its i end reuses
                                    // the conditions of the first chain above. The same holds for
                                    // its j end, whose conditions repeat those of the i end of
                                    // slot SprInc. A hit here therefore always follows a hit in an
                                    // earlier chain on the same pass, so `i` is already 1 and
                                    // SprInc-3 refers to this record's first reserved slot.
                                    mw.S_i[mw.SprInc - 3] = ii;
                                    mw.p1[mw.SprInc - 3] = 0;
                                    mw.ParmID[mw.SprInc - 3] = mw.Parm_list.IndexOf(B1[6]);
                                    mw.typ[mw.SprInc - 3] = 5;   //wall3 doesn't need type but set it to 5 for compatibility with `frame`
                                }
                                else if (Math.Abs(TH1 - B[0]) > 0.001 && ((TH1 - mw.x[ii]) * (TH1 - mw.x[ii]) + (T2 - mw.z[ii]) * (T2 - mw.z[ii]) + (T1 - mw.y[ii]) * (T1 - mw.y[ii]) < 0.001))
                                {
                                    mw.S_i[mw.SprInc - 3] = ii;
                                    mw.p1[mw.SprInc - 3] = 0;
                                    mw.ParmID[mw.SprInc - 3] = mw.Parm_list.IndexOf(B1[6]);
                                    mw.typ[mw.SprInc - 3] = 5;   //wall3 doesn't need type but set it to 5 for compatibility with `frame`
                                }
                                else if (Math.Abs(T1 - B[2]) > 0.001 && ((TH1 - mw.x[ii]) * (TH1 - mw.x[ii]) + (T2 - mw.z[ii]) * (T2 - mw.z[ii]) + (T1 - mw.y[ii]) * (T1 - mw.y[ii]) < 0.001))
                                {
                                    mw.S_i[mw.SprInc - 3] = ii;
                                    mw.p1[mw.SprInc - 3] = 0;
                                    mw.ParmID[mw.SprInc - 3] = mw.Parm_list.IndexOf(B1[6]);
                                    mw.typ[mw.SprInc - 3] = 5;   //wall3 doesn't need type but set it to 5 for compatibility with `frame`
                                }


                                // The j end of the lower slot uses the same node conditions as the
                                // i end of slot SprInc.
                                if (((B[0] - mw.x[ii]) * (B[0] - mw.x[ii]) + (B[2] - mw.y[ii]) * (B[2] - mw.y[ii]) < 0.001) && ((mw.z[ii] - T2) > 0.001) && ((mw.z[ii] - T2) < 0.2))
                                {
                                    mw.S_j[mw.SprInc - 3] = ii;
                                    mw.p1[mw.SprInc - 3] = 0;
                                }
                                else if (Math.Abs(TH1 - B[0]) > 0.001 && ((B[0] - mw.x[ii]) * (B[0] - mw.x[ii]) + (T2 - mw.z[ii]) * (T2 - mw.z[ii]) + (B[2] - mw.y[ii]) * (B[2] - mw.y[ii]) < 0.001))
                                {
                                    mw.S_j[mw.SprInc - 3] = ii;
                                    mw.p1[mw.SprInc - 3] = 0;
                                }
                                else if (Math.Abs(T1 - B[2]) > 0.001 && ((B[0] - mw.x[ii]) * (B[0] - mw.x[ii]) + (T2 - mw.z[ii]) * (T2 - mw.z[ii]) + (B[2] - mw.y[ii]) * (B[2] - mw.y[ii]) < 0.001))
                                {
                                    mw.S_j[mw.SprInc - 3] = ii;
                                    mw.p1[mw.SprInc - 3] = 0;
                                }


                                // Slot SprInc-2 joins the two upper nodes. Its i end uses the
                                // conditions of the j end of slot SprInc-1.
                                if (((B[0] - mw.x[ii]) * (B[0] - mw.x[ii]) + (B[2] - mw.y[ii]) * (B[2] - mw.y[ii]) < 0.001) && ((B[1] - mw.z[ii]) > 0.001) && ((B[1] - mw.z[ii]) < 0.2))
                                {
                                    mw.S_i[mw.SprInc - 2] = ii;
                                    mw.p2[mw.SprInc - 2] = 0;
                                    mw.ParmID[mw.SprInc - 2] = mw.Parm_list.IndexOf(B1[6]);
                                    mw.typ[mw.SprInc - 2] = 5;   //wall3 doesn't need type but set it to 5 for compatibility with `frame`
                                }
                                else if (Math.Abs(TH1 - B[0]) > 0.001 && ((B[0] - mw.x[ii]) * (B[0] - mw.x[ii]) + (B[1] - mw.z[ii]) * (B[1] - mw.z[ii]) + (B[2] - mw.y[ii]) * (B[2] - mw.y[ii]) < 0.001))
                                {
                                    mw.S_i[mw.SprInc - 2] = ii;
                                    mw.p2[mw.SprInc - 2] = 0;
                                    mw.ParmID[mw.SprInc - 2] = mw.Parm_list.IndexOf(B1[6]);
                                    mw.typ[mw.SprInc - 2] = 5;   //wall3 doesn't need type but set it to 5 for compatibility with `frame`
                                }
                                else if (Math.Abs(T1 - B[2]) > 0.001 && ((B[0] - mw.x[ii]) * (B[0] - mw.x[ii]) + (B[1] - mw.z[ii]) * (B[1] - mw.z[ii]) + (B[2] - mw.y[ii]) * (B[2] - mw.y[ii]) < 0.001))
                                {
                                    mw.S_i[mw.SprInc - 2] = ii;
                                    mw.p2[mw.SprInc - 2] = 0;
                                    mw.ParmID[mw.SprInc - 2] = mw.Parm_list.IndexOf(B1[6]);
                                    mw.typ[mw.SprInc - 2] = 5;   //wall3 doesn't need type but set it to 5 for compatibility with `frame`
                                }


                                // The j end of the upper slot uses the conditions of the j end of
                                // slot SprInc.
                                if (((TH1 - mw.x[ii]) * (TH1 - mw.x[ii]) + (T1 - mw.y[ii]) * (T1 - mw.y[ii]) < 0.001) && ((B[1] - mw.z[ii]) > 0.001) && ((B[1] - mw.z[ii]) < 0.2))
                                {
                                    mw.S_j[mw.SprInc - 2] = ii;
                                    mw.p2[mw.SprInc - 2] = 0;
                                }
                                else if (Math.Abs(TH1 - B[0]) > 0.001 && ((TH1 - mw.x[ii]) * (TH1 - mw.x[ii]) + (B[1] - mw.z[ii]) * (B[1] - mw.z[ii]) + (T1 - mw.y[ii]) * (T1 - mw.y[ii]) < 0.001))
                                {
                                    mw.S_j[mw.SprInc - 2] = ii;
                                    mw.p2[mw.SprInc - 2] = 0;
                                }
                                else if (Math.Abs(T1 - B[2]) > 0.001 && ((TH1 - mw.x[ii]) * (TH1 - mw.x[ii]) + (B[1] - mw.z[ii]) * (B[1] - mw.z[ii]) + (T1 - mw.y[ii]) * (T1 - mw.y[ii]) < 0.001))
                                {
                                    mw.S_j[mw.SprInc - 2] = ii;
                                    mw.p2[mw.SprInc - 2] = 0;
                                }






                            }
                        }



                        else
                        {
                            // Flat case: both corners share one height. Slot SprInc-1 joins
                            // (x1,y1) to (x2,y2) and slot SprInc joins (x1,y2) to (x2,y1), with
                            // all ends marked 0. For corners (0,0,2) and (4,3,2), the second slot
                            // runs from (0,3,2) to (4,0,2).
                            if ((TH1 - mw.x[ii]) * (TH1 - mw.x[ii]) + (T1 - mw.y[ii]) * (T1 - mw.y[ii]) + (T2 - mw.z[ii]) * (T2 - mw.z[ii]) < 0.001)
                            {
                                mw.S_i[mw.SprInc - 1] = ii;
                                mw.p1[mw.SprInc - 1] = 0;
                                mw.ParmID[mw.SprInc - 1] = mw.Parm_list.IndexOf(B1[6]);
                                mw.typ[mw.SprInc - 1] = 5;   //wall3 doesn't need type but set it to 5 for compatibility with `frame`
                            }
                            if ((B[0] - mw.x[ii]) * (B[0] - mw.x[ii]) + (B[2] - mw.y[ii]) * (B[2] - mw.y[ii]) + (B[1] - mw.z[ii]) * (B[1] - mw.z[ii]) < 0.001)
                            {
                                mw.S_j[mw.SprInc - 1] = ii;
                                mw.p2[mw.SprInc - 1] = 0;
                            }
                            // The second diagonal's i end is at (x1,y2,z1), and its j end is
                            // matched at (x2,y1,z2).
                            if ((TH1 - mw.x[ii]) * (TH1 - mw.x[ii]) + (B[2] - mw.y[ii]) * (B[2] - mw.y[ii]) + (T2 - mw.z[ii]) * (T2 - mw.z[ii]) < 0.001)
                            {
                                mw.S_i[mw.SprInc] = ii;
                                mw.p1[mw.SprInc] = 0;
                                mw.ParmID[mw.SprInc] = mw.Parm_list.IndexOf(B1[6]);
                                mw.typ[mw.SprInc] = 5;     //wall3 doesn't need type but set it to 5 for compatibility with `frame`
                            }                            
                            if ((B[0] - mw.x[ii]) * (B[0] - mw.x[ii]) + (T1 - mw.y[ii]) * (T1 - mw.y[ii]) + (B[1] - mw.z[ii]) * (B[1] - mw.z[ii]) < 0.001)
                            {
                                mw.S_j[mw.SprInc] = ii;
                                mw.p2[mw.SprInc] = 0;
                            }
                        }

                    }


                    // Zero means no node was found, since the scan never assigns index 0. Only the
                    // two newest slots are checked, so in the vertical-plane case the connecting
                    // slots SprInc-3 and SprInc-2 are not tested.
                    if (mw.S_i[mw.SprInc] == 0 || mw.S_j[mw.SprInc] == 0 || mw.S_i[mw.SprInc - 1] == 0 || mw.S_j[mw.SprInc - 1] == 0)
                    {

                        // Logs the corner coordinates of the unmatched record from index 1 upward,
                        // converting B back to x, y, z order.
                        mw.w_er_Inc = mw.w_er_Inc + 1;
                        mw.w_er_x1[mw.w_er_Inc] = TH1;
                        mw.w_er_y1[mw.w_er_Inc] = T1;
                        mw.w_er_z1[mw.w_er_Inc] = T2;
                        mw.w_er_x2[mw.w_er_Inc] = B[0];
                        mw.w_er_y2[mw.w_er_Inc] = B[2];
                        mw.w_er_z2[mw.w_er_Inc] = B[1];

                        // When `PBCAD` is 1, an unmatched flat record is withdrawn: its two slots
                        // are cleared and the error entry is removed. Sloped and vertical records
                        // stay logged and keep their slots.
                        if (mw.PBCAD == 1 && Math.Abs(T2 - B[1]) < 0.001)
                        {
                            mw.S_i[mw.SprInc] = 0;
                            mw.S_j[mw.SprInc] = 0;
                            mw.S_i[mw.SprInc - 1] = 0;
                            mw.S_j[mw.SprInc - 1] = 0;
                            mw.w_er_Inc--;
                            // The two decrements return `SprInc` to its value before this record,
                            // so the next record reuses the same slots.
                            mw.SprInc--;
                            mw.SprInc--;
                        }

                    }

                }

            }
            // Closes the reader after the last line. A parse exception raised inside the loop
            // leaves this line unreached.
            wall.Close();

        }


    }
}
