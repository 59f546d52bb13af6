/*
 * Reads a delimited text file of wall records and turns each record into spring entries in the
 * shared mw arrays, linking the wall's corner coordinates to existing nodes. For each line, wall2
 * stores the coordinates and parameter index in the w2_ arrays. It reserves spring slots by
 * advancing mw.SprInc, then scans every node from mw.EleInc down to 1 to fill S_i/S_j, p1/p2,
 * ParmID and typ for those slots. Which corners are paired depends on whether the wall spans
 * height, whether it is skewed in plan, and the optional eighth field. Walls left with an
 * unmatched end are copied into the w_er_ arrays. Nodes (mw.x, mw.y, mw.z, mw.EleInc) and
 * mw.Parm_list must be filled before this runs.
 */
using System;
using System.Windows.Forms;

namespace wallstat1
{
    public partial class input
    {



        /// <summary>
        /// Each line is expected as x1, y1, z1, x2, y2, z2, a parameter name and an optional
        /// pairing option, separated by mw.sep. Node indices run from 1, so a spring end still
        /// holding 0 after the scan counts as unmatched. This relies on the S_i/S_j slots being 0
        /// before the call. The method returns nothing; all results land in mw fields.
        /// </summary>
        public static void wall2(string wall_file)
        {
            string[] ss;
            // ch_i picks which corners the second spring joins when the wall is skewed in plan; 1,
            // 2 and 3 are handled, and 1 is the default.
            int k, ch_i = 1;
            double x1, y1, z1, x2, y2, z2;
            // m records whether the two extra slots for an axis-aligned vertical wall have already
            // been reserved; it is reset for each line. line counts every file line, comments and
            // blanks included, so error messages give the file's own line number.
            int m, line = 1;

            // Encoding.Default is the system's default code page on .NET Framework, so the file is
            // read in that encoding rather than assumed UTF-8.
            System.IO.StreamReader fin = new System.IO.StreamReader(wall_file, System.Text.Encoding.Default);

            line = 0;
            // Peek returns -1 only at end of stream, so the loop stops after the last line.
            while (fin.Peek() > -1)
            {
                line = line + 1;
                // Split keeps empty fields, so a line ending in a separator after the seventh
                // field yields an empty eighth field, which is handled as option 1 below.
                ss = fin.ReadLine().Split(mw.sep);
                // A line starting with '#' is skipped. An empty line splits into a one-element
                // array with an empty first field, so it falls into the short-line report below.
                if (ss[0].Length > 0 && ss[0][0] == '#') { continue; }//wall.in兼容以“#”开头的注释
                // A short line is reported and skipped; it reserves no spring slots and adds no w2
                // record.
                if (ss.Length < 7) { MessageBox.Show("[wall] File Read Error Line:" + line); }
                else
                {

                    // Two slots are reserved per wall before matching: if SprInc was 10 it becomes
                    // 12, and the wall's springs use slots 11 (SprInc - 1) and 12 (SprInc).
                    mw.SprInc = mw.SprInc + 2;
                    m = 0;
                    // w2_Inc is advanced before use, so each record goes one index past the
                    // previous count.
                    mw.w2_Inc = mw.w2_Inc + 1;
                    if (ss.Length > 7)
                    {
                        // The locals keep the parsed corners even when the stored w2_z2 is changed
                        // below; all node matching uses these locals.
                        x1 = double.Parse(ss[0]);
                        y1 = double.Parse(ss[1]);
                        z1 = double.Parse(ss[2]);
                        x2 = double.Parse(ss[3]);
                        y2 = double.Parse(ss[4]);
                        z2 = double.Parse(ss[5]);

                        mw.w2_x1[mw.w2_Inc] = double.Parse(ss[0]);
                        mw.w2_y1[mw.w2_Inc] = double.Parse(ss[1]);
                        mw.w2_z1[mw.w2_Inc] = double.Parse(ss[2]);
                        mw.w2_x2[mw.w2_Inc] = double.Parse(ss[3]);
                        mw.w2_y2[mw.w2_Inc] = double.Parse(ss[4]);
                        mw.w2_z2[mw.w2_Inc] = double.Parse(ss[5]);
                        // ParmID is looked up by the name in the seventh field; the same lookup is
                        // repeated for every spring slot the wall fills.
                        mw.w2_ParmID[mw.w2_Inc] = mw.Parm_list.IndexOf(ss[6]);

                        // With an empty eighth field, ch_i is 1 and w2_diag and w2_zm for this
                        // record are not written here.
                        if (ss[7] == "")
                        {
                            ch_i = 1;
                        }
                        else
                        {
                            // int.Parse throws on text that is not an integer. A value other than
                            // 1, 2 or 3 leaves the second skewed spring unmatched, so the wall
                            // ends up in the error list.
                            ch_i = int.Parse(ss[7]);
                            mw.w2_diag[mw.w2_Inc] = ch_i;
                            // The stored record keeps the height in w2_zm and is flattened to its
                            // base level: with z1 = 0 and z2 = 3, w2_zm becomes 3 and w2_z2
                            // becomes 0. The local z2 still holds 3 for matching.
                            mw.w2_zm[mw.w2_Inc] = mw.w2_z2[mw.w2_Inc] - mw.w2_z1[mw.w2_Inc];
                            mw.w2_z2[mw.w2_Inc] = mw.w2_z1[mw.w2_Inc];
                        }
                    }
                    else
                    {
                        x1 = double.Parse(ss[0]);
                        y1 = double.Parse(ss[1]);
                        z1 = double.Parse(ss[2]);
                        x2 = double.Parse(ss[3]);
                        y2 = double.Parse(ss[4]);
                        z2 = double.Parse(ss[5]);

                        mw.w2_x1[mw.w2_Inc] = double.Parse(ss[0]);
                        mw.w2_y1[mw.w2_Inc] = double.Parse(ss[1]);
                        mw.w2_z1[mw.w2_Inc] = double.Parse(ss[2]);
                        mw.w2_x2[mw.w2_Inc] = double.Parse(ss[3]);
                        mw.w2_y2[mw.w2_Inc] = double.Parse(ss[4]);
                        mw.w2_z2[mw.w2_Inc] = double.Parse(ss[5]);
                        mw.w2_ParmID[mw.w2_Inc] = mw.Parm_list.IndexOf(ss[6]);
                        // A seven-field wall has no diagonal data, so diag and zm are set to zero.
                        // ch_i falls back to 1, the default diagonal pairing.
                        ch_i = 1;
                        mw.w2_diag[mw.w2_Inc] = 0;
                        mw.w2_zm[mw.w2_Inc] = 0;
                    }

                    // The scan runs downwards and later matches overwrite earlier ones, so when
                    // several nodes fall within tolerance the lowest node index is kept.
                    for (k = mw.EleInc; k >= 1; k--)
                    {//单元个数
                        // Corners more than 0.001 apart in z mark a wall with height; otherwise
                        // the horizontal branch at the end is used.
                        if (Math.Abs(z1 - z2) > 0.001)
                        {
                            // Both x and y differ, so the wall is skewed in plan; these springs
                            // get p1/p2 = 2, while the other branches use 0.
                            if (Math.Abs(x1 - x2) > 0.001 && Math.Abs(y1 - y2) > 0.001)
                            {
                                // Squared distances below 0.001 mean the node lies within about
                                // 0.0316 of the corner. The first slot always joins bottom (x1,y1)
                                // to top (x2,y2). With option 1, the second slot joins bottom
                                // (x2,y2) to top (x1,y1).
                                if (ch_i == 1)
                                {
                                    if ((x1 - mw.x[k]) * (x1 - mw.x[k]) + (y1 - mw.y[k]) * (y1 - mw.y[k]) + (z1 - mw.z[k]) * (z1 - mw.z[k]) < 0.001)
                                    {
                                        mw.S_i[mw.SprInc - 1] = k;
                                        mw.p1[mw.SprInc - 1] = 2;
                                        mw.ParmID[mw.SprInc - 1] = mw.Parm_list.IndexOf(ss[6]);
                                        mw.typ[mw.SprInc - 1] = 5;
                                    }
                                    if ((x2 - mw.x[k]) * (x2 - mw.x[k]) + (y2 - mw.y[k]) * (y2 - mw.y[k]) + (z2 - mw.z[k]) * (z2 - mw.z[k]) < 0.001)
                                    {
                                        mw.S_j[mw.SprInc - 1] = k;
                                        mw.p2[mw.SprInc - 1] = 2;
                                    }
                                    if ((x2 - mw.x[k]) * (x2 - mw.x[k]) + (y2 - mw.y[k]) * (y2 - mw.y[k]) + (z1 - mw.z[k]) * (z1 - mw.z[k]) < 0.001)
                                    {
                                        mw.S_i[mw.SprInc] = k;
                                        mw.p1[mw.SprInc] = 2;
                                        mw.ParmID[mw.SprInc] = mw.Parm_list.IndexOf(ss[6]);
                                        mw.typ[mw.SprInc] = 5;
                                    }
                                    if ((x1 - mw.x[k]) * (x1 - mw.x[k]) + (y1 - mw.y[k]) * (y1 - mw.y[k]) + (z2 - mw.z[k]) * (z2 - mw.z[k]) < 0.001)
                                    {
                                        mw.S_j[mw.SprInc] = k;
                                        mw.p2[mw.SprInc] = 2;
                                    }
                                }
                                else if (ch_i == 2)
                                {
                                    // Option 2 fills the first slot as option 1 does, but the
                                    // second slot joins bottom (x2,y1) to top (x1,y2).
                                    if ((x1 - mw.x[k]) * (x1 - mw.x[k]) + (y1 - mw.y[k]) * (y1 - mw.y[k]) + (z1 - mw.z[k]) * (z1 - mw.z[k]) < 0.001)
                                    {
                                        mw.S_i[mw.SprInc - 1] = k;
                                        mw.p1[mw.SprInc - 1] = 2;
                                        mw.ParmID[mw.SprInc - 1] = mw.Parm_list.IndexOf(ss[6]);
                                        mw.typ[mw.SprInc - 1] = 5;
                                    }
                                    if ((x2 - mw.x[k]) * (x2 - mw.x[k]) + (y2 - mw.y[k]) * (y2 - mw.y[k]) + (z2 - mw.z[k]) * (z2 - mw.z[k]) < 0.001)
                                    {
                                        mw.S_j[mw.SprInc - 1] = k;
                                        mw.p2[mw.SprInc - 1] = 2;
                                    }
                                    if ((x2 - mw.x[k]) * (x2 - mw.x[k]) + (y1 - mw.y[k]) * (y1 - mw.y[k]) + (z1 - mw.z[k]) * (z1 - mw.z[k]) < 0.001)
                                    {
                                        mw.S_i[mw.SprInc] = k;
                                        mw.p1[mw.SprInc] = 2;
                                        mw.ParmID[mw.SprInc] = mw.Parm_list.IndexOf(ss[6]);
                                        mw.typ[mw.SprInc] = 5;
                                    }
                                    if ((x1 - mw.x[k]) * (x1 - mw.x[k]) + (y2 - mw.y[k]) * (y2 - mw.y[k]) + (z2 - mw.z[k]) * (z2 - mw.z[k]) < 0.001)
                                    {
                                        mw.S_j[mw.SprInc] = k;
                                        mw.p2[mw.SprInc] = 2;
                                    }
                                }
                                else if (ch_i == 3)
                                {
                                    // Option 3 fills the first slot as before, and the second slot
                                    // joins bottom (x1,y2) to top (x2,y1).
                                    if ((x1 - mw.x[k]) * (x1 - mw.x[k]) + (y1 - mw.y[k]) * (y1 - mw.y[k]) + (z1 - mw.z[k]) * (z1 - mw.z[k]) < 0.001)
                                    {
                                        mw.S_i[mw.SprInc - 1] = k;
                                        mw.p1[mw.SprInc - 1] = 2;
                                        mw.ParmID[mw.SprInc - 1] = mw.Parm_list.IndexOf(ss[6]);
                                        mw.typ[mw.SprInc - 1] = 5;
                                    }
                                    if ((x2 - mw.x[k]) * (x2 - mw.x[k]) + (y2 - mw.y[k]) * (y2 - mw.y[k]) + (z2 - mw.z[k]) * (z2 - mw.z[k]) < 0.001)
                                    {
                                        mw.S_j[mw.SprInc - 1] = k;
                                        mw.p2[mw.SprInc - 1] = 2;
                                    }
                                    if ((x1 - mw.x[k]) * (x1 - mw.x[k]) + (y2 - mw.y[k]) * (y2 - mw.y[k]) + (z1 - mw.z[k]) * (z1 - mw.z[k]) < 0.001)
                                    {
                                        mw.S_i[mw.SprInc] = k;
                                        mw.p1[mw.SprInc] = 2;
                                        mw.ParmID[mw.SprInc] = mw.Parm_list.IndexOf(ss[6]);
                                        mw.typ[mw.SprInc] = 5;
                                    }
                                    if ((x2 - mw.x[k]) * (x2 - mw.x[k]) + (y1 - mw.y[k]) * (y1 - mw.y[k]) + (z2 - mw.z[k]) * (z2 - mw.z[k]) < 0.001)
                                    {
                                        mw.S_j[mw.SprInc] = k;
                                        mw.p2[mw.SprInc] = 2;
                                    }
                                }

                            }
                            else
                            {
                                // Here the wall lies in a plane with x1 = x2 or y1 = y2. A bottom
                                // corner matches a node directly above it in plan that is between
                                // 0.001 and 0.2 higher: with z1 = 0, a node at z 0.1 matches and
                                // one at z 0.25 does not. An exact 3D match is only accepted when
                                // the wall runs along x or y.
                                if ((x1 - mw.x[k]) * (x1 - mw.x[k]) + (y1 - mw.y[k]) * (y1 - mw.y[k]) < 0.001 && mw.z[k] - z1 > 0.001 && mw.z[k] - z1 < 0.2)
                                {
                                    // The first match of the wall reserves two more slots. With
                                    // SprInc at 12 it becomes 14, so slots 13 and 14 are filled
                                    // here, and the original 11 and 12 are reached below as SprInc
                                    // - 3 and SprInc - 2.
                                    if (m == 0) { mw.SprInc = mw.SprInc + 2; }
                                    m = 1;
                                    mw.S_i[mw.SprInc - 1] = k;
                                    mw.p1[mw.SprInc - 1] = 0;
                                    mw.ParmID[mw.SprInc - 1] = mw.Parm_list.IndexOf(ss[6]);
                                    mw.typ[mw.SprInc - 1] = 5;
                                }
                                else if (Math.Abs(x1 - x2) > 0.001 && (x1 - mw.x[k]) * (x1 - mw.x[k]) + (z1 - mw.z[k]) * (z1 - mw.z[k]) + (y1 - mw.y[k]) * (y1 - mw.y[k]) < 0.001)
                                {
                                    if (m == 0) { mw.SprInc = mw.SprInc + 2; }
                                    m = 1;
                                    mw.S_i[mw.SprInc - 1] = k;
                                    mw.p1[mw.SprInc - 1] = 0;
                                    mw.ParmID[mw.SprInc - 1] = mw.Parm_list.IndexOf(ss[6]);
                                    mw.typ[mw.SprInc - 1] = 5;
                                }
                                else if (Math.Abs(y1 - y2) > 0.001 && (x1 - mw.x[k]) * (x1 - mw.x[k]) + (z1 - mw.z[k]) * (z1 - mw.z[k]) + (y1 - mw.y[k]) * (y1 - mw.y[k]) < 0.001)
                                {
                                    if (m == 0) { mw.SprInc = mw.SprInc + 2; }
                                    m = 1;
                                    mw.S_i[mw.SprInc - 1] = k;
                                    mw.p1[mw.SprInc - 1] = 0;
                                    mw.ParmID[mw.SprInc - 1] = mw.Parm_list.IndexOf(ss[6]);
                                    mw.typ[mw.SprInc - 1] = 5;
                                }

                                // The top corner of the first slot matches a node under (x2,y2)
                                // that lies between 0.001 and 0.2 below z2, or an exact match for
                                // a wall running along x or y.
                                if ((x2 - mw.x[k]) * (x2 - mw.x[k]) + (y2 - mw.y[k]) * (y2 - mw.y[k]) < 0.001 && z2 - mw.z[k] > 0.001 && z2 - mw.z[k] < 0.2)
                                {
                                    if (m == 0) { mw.SprInc = mw.SprInc + 2; }
                                    m = 1;
                                    mw.S_j[mw.SprInc - 1] = k;
                                    mw.p2[mw.SprInc - 1] = 0;
                                }
                                else if (Math.Abs(x1 - x2) > 0.001 && (x2 - mw.x[k]) * (x2 - mw.x[k]) + (z2 - mw.z[k]) * (z2 - mw.z[k]) + (y2 - mw.y[k]) * (y2 - mw.y[k]) < 0.001)
                                {
                                    if (m == 0) { mw.SprInc = mw.SprInc + 2; }
                                    m = 1;
                                    mw.S_j[mw.SprInc - 1] = k;
                                    mw.p2[mw.SprInc - 1] = 0;
                                }
                                else if (Math.Abs(y1 - y2) > 0.001 && (x2 - mw.x[k]) * (x2 - mw.x[k]) + (z2 - mw.z[k]) * (z2 - mw.z[k]) + (y2 - mw.y[k]) * (y2 - mw.y[k]) < 0.001)
                                {
                                    if (m == 0) { mw.SprInc = mw.SprInc + 2; }
                                    m = 1;
                                    mw.S_j[mw.SprInc - 1] = k;
                                    mw.p2[mw.SprInc - 1] = 0;
                                }
                                // The second new slot joins bottom (x2,y2) to top (x1,y1), found
                                // with the same tolerances as the first slot.
                                if ((x2 - mw.x[k]) * (x2 - mw.x[k]) + (y2 - mw.y[k]) * (y2 - mw.y[k]) < 0.001 && mw.z[k] - z1 > 0.001 && mw.z[k] - z1 < 0.2)
                                {
                                    if (m == 0) { mw.SprInc = mw.SprInc + 2; }
                                    m = 1;
                                    mw.S_i[mw.SprInc] = k;
                                    mw.p1[mw.SprInc] = 0;
                                    mw.ParmID[mw.SprInc] = mw.Parm_list.IndexOf(ss[6]);
                                    mw.typ[mw.SprInc] = 5;
                                }
                                else if (Math.Abs(x1 - x2) > 0.001 && (x2 - mw.x[k]) * (x2 - mw.x[k]) + (z1 - mw.z[k]) * (z1 - mw.z[k]) + (y2 - mw.y[k]) * (y2 - mw.y[k]) < 0.001)
                                {
                                    if (m == 0) { mw.SprInc = mw.SprInc + 2; }
                                    m = 1;
                                    mw.S_i[mw.SprInc] = k;
                                    mw.p1[mw.SprInc] = 0;
                                    mw.ParmID[mw.SprInc] = mw.Parm_list.IndexOf(ss[6]);
                                    mw.typ[mw.SprInc] = 5;
                                }
                                else if (Math.Abs(y1 - y2) > 0.001 && (x2 - mw.x[k]) * (x2 - mw.x[k]) + (z1 - mw.z[k]) * (z1 - mw.z[k]) + (y2 - mw.y[k]) * (y2 - mw.y[k]) < 0.001)
                                {
                                    if (m == 0) { mw.SprInc = mw.SprInc + 2; }
                                    m = 1;
                                    mw.S_i[mw.SprInc] = k;
                                    mw.p1[mw.SprInc] = 0;
                                    mw.ParmID[mw.SprInc] = mw.Parm_list.IndexOf(ss[6]);
                                    mw.typ[mw.SprInc] = 5;
                                }

                                if ((x1 - mw.x[k]) * (x1 - mw.x[k]) + (y1 - mw.y[k]) * (y1 - mw.y[k]) < 0.001 && z2 - mw.z[k] > 0.001 && z2 - mw.z[k] < 0.2)
                                {
                                    if (m == 0) { mw.SprInc = mw.SprInc + 2; }
                                    m = 1;
                                    mw.S_j[mw.SprInc] = k;
                                    mw.p2[mw.SprInc] = 0;
                                }
                                else if (Math.Abs(x1 - x2) > 0.001 && (x1 - mw.x[k]) * (x1 - mw.x[k]) + (z2 - mw.z[k]) * (z2 - mw.z[k]) + (y1 - mw.y[k]) * (y1 - mw.y[k]) < 0.001)
                                {
                                    if (m == 0) { mw.SprInc = mw.SprInc + 2; }
                                    m = 1;
                                    mw.S_j[mw.SprInc] = k;
                                    mw.p2[mw.SprInc] = 0;
                                }
                                else if (Math.Abs(y1 - y2) > 0.001 && (x1 - mw.x[k]) * (x1 - mw.x[k]) + (z2 - mw.z[k]) * (z2 - mw.z[k]) + (y1 - mw.y[k]) * (y1 - mw.y[k]) < 0.001)
                                {
                                    if (m == 0) { mw.SprInc = mw.SprInc + 2; }
                                    m = 1;
                                    mw.S_j[mw.SprInc] = k;
                                    mw.p2[mw.SprInc] = 0;
                                }

                                // These blocks repeat the conditions of the ones above, so
                                // whenever one of them hits, m is already 1 and SprInc already
                                // includes the extra two slots.
                                if ((x1 - mw.x[k]) * (x1 - mw.x[k]) + (y1 - mw.y[k]) * (y1 - mw.y[k]) < 0.001 && mw.z[k] - z1 > 0.001 && mw.z[k] - z1 < 0.2)
                                {
                                    // Slot SprInc - 3 joins the two bottom corners: S_i from
                                    // (x1,y1) here, and S_j from (x2,y2) in the next group.
                                    mw.S_i[mw.SprInc - 3] = k;
                                    mw.p1[mw.SprInc - 3] = 0;
                                    mw.ParmID[mw.SprInc - 3] = mw.Parm_list.IndexOf(ss[6]);
                                    mw.typ[mw.SprInc - 3] = 5;
                                }
                                else if (Math.Abs(x1 - x2) > 0.001 && (x1 - mw.x[k]) * (x1 - mw.x[k]) + (z1 - mw.z[k]) * (z1 - mw.z[k]) + (y1 - mw.y[k]) * (y1 - mw.y[k]) < 0.001)
                                {
                                    mw.S_i[mw.SprInc - 3] = k;
                                    mw.p1[mw.SprInc - 3] = 0;
                                    mw.ParmID[mw.SprInc - 3] = mw.Parm_list.IndexOf(ss[6]);
                                    mw.typ[mw.SprInc - 3] = 5;
                                }
                                else if (Math.Abs(y1 - y2) > 0.001 && (x1 - mw.x[k]) * (x1 - mw.x[k]) + (z1 - mw.z[k]) * (z1 - mw.z[k]) + (y1 - mw.y[k]) * (y1 - mw.y[k]) < 0.001)
                                {
                                    mw.S_i[mw.SprInc - 3] = k;
                                    mw.p1[mw.SprInc - 3] = 0;
                                    mw.ParmID[mw.SprInc - 3] = mw.Parm_list.IndexOf(ss[6]);
                                    mw.typ[mw.SprInc - 3] = 5;
                                }

                                if ((x2 - mw.x[k]) * (x2 - mw.x[k]) + (y2 - mw.y[k]) * (y2 - mw.y[k]) < 0.001 && mw.z[k] - z1 > 0.001 && mw.z[k] - z1 < 0.2)
                                {
                                    // This group writes p1 of slot SprInc - 3 along with its S_j.
                                    mw.S_j[mw.SprInc - 3] = k;
                                    mw.p1[mw.SprInc - 3] = 0;
                                }
                                else if (Math.Abs(x1 - x2) > 0.001 && (x2 - mw.x[k]) * (x2 - mw.x[k]) + (z1 - mw.z[k]) * (z1 - mw.z[k]) + (y2 - mw.y[k]) * (y2 - mw.y[k]) < 0.001)
                                {
                                    mw.S_j[mw.SprInc - 3] = k;
                                    mw.p1[mw.SprInc - 3] = 0;
                                }
                                else if (Math.Abs(y1 - y2) > 0.001 && (x2 - mw.x[k]) * (x2 - mw.x[k]) + (z1 - mw.z[k]) * (z1 - mw.z[k]) + (y2 - mw.y[k]) * (y2 - mw.y[k]) < 0.001)
                                {
                                    mw.S_j[mw.SprInc - 3] = k;
                                    mw.p1[mw.SprInc - 3] = 0;
                                }

                                // Slot SprInc - 2 joins the two top corners: S_i from (x2,y2)
                                // here, and S_j from (x1,y1) in the next group.
                                if ((x2 - mw.x[k]) * (x2 - mw.x[k]) + (y2 - mw.y[k]) * (y2 - mw.y[k]) < 0.001 && z2 - mw.z[k] > 0.001 && z2 - mw.z[k] < 0.2)
                                {
                                    mw.S_i[mw.SprInc - 2] = k;
                                    mw.p2[mw.SprInc - 2] = 0;
                                    mw.ParmID[mw.SprInc - 2] = mw.Parm_list.IndexOf(ss[6]);
                                    mw.typ[mw.SprInc - 2] = 5;
                                }
                                else if (Math.Abs(x1 - x2) > 0.001 && (x2 - mw.x[k]) * (x2 - mw.x[k]) + (z2 - mw.z[k]) * (z2 - mw.z[k]) + (y2 - mw.y[k]) * (y2 - mw.y[k]) < 0.001)
                                {
                                    mw.S_i[mw.SprInc - 2] = k;
                                    mw.p2[mw.SprInc - 2] = 0;
                                    mw.ParmID[mw.SprInc - 2] = mw.Parm_list.IndexOf(ss[6]);
                                    mw.typ[mw.SprInc - 2] = 5;
                                }
                                else if (Math.Abs(y1 - y2) > 0.001 && (x2 - mw.x[k]) * (x2 - mw.x[k]) + (z2 - mw.z[k]) * (z2 - mw.z[k]) + (y2 - mw.y[k]) * (y2 - mw.y[k]) < 0.001)
                                {
                                    mw.S_i[mw.SprInc - 2] = k;
                                    mw.p2[mw.SprInc - 2] = 0;
                                    mw.ParmID[mw.SprInc - 2] = mw.Parm_list.IndexOf(ss[6]);
                                    mw.typ[mw.SprInc - 2] = 5;
                                }

                                if ((x1 - mw.x[k]) * (x1 - mw.x[k]) + (y1 - mw.y[k]) * (y1 - mw.y[k]) < 0.001 && z2 - mw.z[k] > 0.001 && z2 - mw.z[k] < 0.2)
                                {
                                    mw.S_j[mw.SprInc - 2] = k;
                                    mw.p2[mw.SprInc - 2] = 0;
                                }
                                else if (Math.Abs(x1 - x2) > 0.001 && (x1 - mw.x[k]) * (x1 - mw.x[k]) + (z2 - mw.z[k]) * (z2 - mw.z[k]) + (y1 - mw.y[k]) * (y1 - mw.y[k]) < 0.001)
                                {
                                    mw.S_j[mw.SprInc - 2] = k;
                                    mw.p2[mw.SprInc - 2] = 0;
                                }
                                else if (Math.Abs(y1 - y2) > 0.001 && (x1 - mw.x[k]) * (x1 - mw.x[k]) + (z2 - mw.z[k]) * (z2 - mw.z[k]) + (y1 - mw.y[k]) * (y1 - mw.y[k]) < 0.001)
                                {
                                    mw.S_j[mw.SprInc - 2] = k;
                                    mw.p2[mw.SprInc - 2] = 0;
                                }

                            }

                        }
                        else
                        {

                            // For a horizontal wall the springs use p 0 and join opposite plan
                            // corners at one level. With corners (0,0) and (4,3), the first slot
                            // joins (0,0) to (4,3) and the second joins (0,3) to (4,0).
                            if ((x1 - mw.x[k]) * (x1 - mw.x[k]) + (y1 - mw.y[k]) * (y1 - mw.y[k]) + (z1 - mw.z[k]) * (z1 - mw.z[k]) < 0.001)
                            {
                                mw.S_i[mw.SprInc - 1] = k;
                                mw.p1[mw.SprInc - 1] = 0;
                                mw.ParmID[mw.SprInc - 1] = mw.Parm_list.IndexOf(ss[6]);
                                mw.typ[mw.SprInc - 1] = 5;
                            }
                            if ((x2 - mw.x[k]) * (x2 - mw.x[k]) + (y2 - mw.y[k]) * (y2 - mw.y[k]) + (z2 - mw.z[k]) * (z2 - mw.z[k]) < 0.001)
                            {
                                mw.S_j[mw.SprInc - 1] = k;
                                mw.p2[mw.SprInc - 1] = 0;
                            }
                            if ((x1 - mw.x[k]) * (x1 - mw.x[k]) + (y2 - mw.y[k]) * (y2 - mw.y[k]) + (z1 - mw.z[k]) * (z1 - mw.z[k]) < 0.001)
                            {
                                mw.S_i[mw.SprInc] = k;
                                mw.p1[mw.SprInc] = 0;
                                mw.ParmID[mw.SprInc] = mw.Parm_list.IndexOf(ss[6]);
                                mw.typ[mw.SprInc] = 5;
                            }
                            if ((x2 - mw.x[k]) * (x2 - mw.x[k]) + (y1 - mw.y[k]) * (y1 - mw.y[k]) + (z2 - mw.z[k]) * (z2 - mw.z[k]) < 0.001)
                            {
                                mw.S_j[mw.SprInc] = k;
                                mw.p2[mw.SprInc] = 0;
                            }
                        }
                    }
                    // Only the slots at SprInc - 1 and SprInc are checked. For a four-slot wall
                    // these are the newest pair, so the bottom and top pair are not part of this
                    // test. Any zero end records the wall's corners as an error, and the filled
                    // slots are kept.
                    if (mw.S_i[mw.SprInc] == 0 || mw.S_j[mw.SprInc] == 0 || mw.S_i[mw.SprInc - 1] == 0 || mw.S_j[mw.SprInc - 1] == 0)
                    {
                        // w_er_Inc is advanced before use, like w2_Inc.
                        mw.w_er_Inc++;

                        mw.w_er_x1[mw.w_er_Inc] = x1;
                        mw.w_er_y1[mw.w_er_Inc] = y1;
                        mw.w_er_z1[mw.w_er_Inc] = z1;
                        mw.w_er_x2[mw.w_er_Inc] = x2;
                        mw.w_er_y2[mw.w_er_Inc] = y2;
                        mw.w_er_z2[mw.w_er_Inc] = z2;
                        // With PBCAD set to 1, an unmatched horizontal wall is not logged as an
                        // error. Its two reserved slots are cleared and handed back, so the next
                        // wall reuses them.
                        if (mw.PBCAD == 1 && Math.Abs(z1 - z2) < 0.001)
                        {
                            // A horizontal wall never adds the extra slots, so the two decrements
                            // restore SprInc to its value before this line. w2_Inc is not rolled
                            // back, so the wall's w2 record stays.
                            mw.w_er_Inc--;
                            mw.S_i[mw.SprInc] = 0; mw.S_j[mw.SprInc] = 0;
                            mw.S_i[mw.SprInc - 1] = 0; mw.S_j[mw.SprInc - 1] = 0;
                            mw.SprInc--;
                            mw.SprInc--;
                        }
                    }

                }
            }
            // The reader is closed once every line has been read.
            fin.Close();
        }

    }

}
