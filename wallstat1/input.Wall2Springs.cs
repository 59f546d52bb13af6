/*
 * Reads a wall text file and turns each wall line into spring elements in the shared mw arrays,
 * attaching each spring end to an existing node by coordinates. Each data line gives two opposite
 * corners, a parameter name looked up in mw.Parm_list, and an optional pattern column. Two spring
 * slots are reserved per line by advancing mw.SprInc. A scan over nodes 1 to mw.EleInc then fills
 * S_i/S_j, p1/p2, ParmID and typ by comparing the corners with mw.x, mw.y and mw.z. The node
 * arrays must therefore be loaded before this runs, and walls whose newest slots still have an
 * unset end are logged in the mw.w_er_* arrays.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Text;


namespace wallstat1 {
    public partial class input {
        /// <summary>
        /// Processes every line of wall_file and returns nothing. All results land in mw fields,
        /// and SprInc and w_er_Inc grow from whatever values they hold on entry, so repeated calls
        /// append rather than replace.
        /// </summary>
        public static void wall2_m (string wall_file) {
            string[] txt_list;
            int i;
            double x1, y1, z1, x2, y2, z2;
            // joint stays 0 until the first node attaches in the vertical-wall case of a line.
            // That first attachment grows the line's reservation from two slots to four, and joint
            // keeps the growth from happening again within the same line.
            int joint;
            int lm;
            // v2 selects the corner pair for the second diagonal when the wall is skewed in plan.
            // Every parsed line assigns it again, so no value carries over from an earlier line.
            int v2 = 1;
            // The file is decoded with the platform default encoding, so parameter names in it
            // must survive that decoding to match Parm_list entries.
            StreamReader sr = new StreamReader(wall_file, System.Text.Encoding.Default);
            lm = 0;
            // Peek returns -1 at end of stream, so every line is read. lm counts physical lines so
            // that the error box can name the offending one.
            while (sr.Peek() > -1) {
                lm++;
                // Fields are used exactly as split, so column 6 must equal a Parm_list entry
                // character for character. Columns past the eighth are ignored.
                txt_list = sr.ReadLine().Split(mw.sep);
                // A comment line is skipped, and lm still counts it.
                if (txt_list[0].Length > 0 && txt_list[0].ToCharArray()[0] == '#') {
                    continue;
                }
                // A blank line splits into one empty field, so it passes the comment test, reaches
                // this check and also raises the read-error box. The short line is then ignored
                // and reading continues.
                if (txt_list.Length < 7) {
                    MessageBox.Show("[wall] File Read Error Line:" + lm.ToString());
                } else {
                    mw.SprInc += 2;
                    // joint is reset for each data line, so every wall can add its own extra pair
                    // of slots.
                    joint = 0;
                    // An eighth column sets v2. A line with exactly seven columns uses v2 = 1.
                    if (txt_list.Length > 7) {
                        // Columns 0 to 2 are corner one (x1,y1,z1) and columns 3 to 5 are the
                        // opposite corner (x2,y2,z2). A non-numeric field makes double.Parse throw
                        // out of the method.
                        x1 = double.Parse(txt_list[0]);
                        y1 = double.Parse(txt_list[1]);
                        z1 = double.Parse(txt_list[2]);
                        x2 = double.Parse(txt_list[3]);
                        y2 = double.Parse(txt_list[4]);
                        z2 = double.Parse(txt_list[5]);
                        // Column 7 is parsed as an integer whatever its text, so a non-integer
                        // throws. A value other than 1, 2 or 3 attaches no node in the skewed
                        // case, while the other two wall shapes ignore v2 entirely.
                        if (txt_list[7] == "2" || txt_list[7] == "3") {
                            v2 = int.Parse(txt_list[7]);
                        } else {
                            v2 = int.Parse(txt_list[7]);
                        }
                    } else {
                        v2 = 1;
                        x1 = double.Parse(txt_list[0]);
                        y1 = double.Parse(txt_list[1]);
                        z1 = double.Parse(txt_list[2]);
                        x2 = double.Parse(txt_list[3]);
                        y2 = double.Parse(txt_list[4]);
                        z2 = double.Parse(txt_list[5]);
                    }
                    // Nodes are scanned from the highest index down to 1, and every match
                    // overwrites the previous one. Where several nodes fit the same spring end,
                    // the lowest-index node therefore wins.
                    for (i = mw.EleInc; i >= 1; i--) {
                        // Three shapes are handled. In the first, the corners differ in height and
                        // in both x and y, giving a skewed wall resolved through v2. In the
                        // second, they differ in height but share x or y, giving a wall in an
                        // axis-aligned vertical plane or a vertical line. In the last, they share
                        // height, giving a horizontal rectangle handled in the final else.
                        if (Math.Abs(z1 - z2) > 0.001) {
                            if (Math.Abs(x1 - x2) > 0.001 && Math.Abs(y1 - y2) > 0.001) {
                                // For v2 = 1, slot SprInc-1 runs from (x1,y1,z1) to (x2,y2,z2),
                                // and slot SprInc runs from (x2,y2,z1) to (x1,y1,z2). Here p1 and
                                // p2 are 2, unlike the 0 used for the other shapes. Only an S_i
                                // match writes ParmID and typ 5.
                                if (v2 == 1) {
                                    // The match test is a squared distance below 0.001, which is a
                                    // distance under about 0.0316. For a corner at (1,2,3), a node
                                    // at (1.02,2,3) gives 0.0004 and matches, while one at
                                    // (1.04,2,3) gives 0.0016 and does not.
                                    if ((x1 - mw.x[i]) * (x1 - mw.x[i]) + (y1 - mw.y[i]) * (y1 - mw.y[i]) + (z1 - mw.z[i]) * (z1 - mw.z[i]) < 0.001) {
                                        mw.S_i[mw.SprInc - 1] = i;
                                        mw.p1[mw.SprInc - 1] = 2;
                                        mw.ParmID[mw.SprInc - 1] = mw.Parm_list.IndexOf(txt_list[6]);
                                        mw.typ[mw.SprInc - 1] = 5;
                                    }
                                    if ((x2 - mw.x[i]) * (x2 - mw.x[i]) + (y2 - mw.y[i]) * (y2 - mw.y[i]) + (z2 - mw.z[i]) * (z2 - mw.z[i]) < 0.001) {
                                        mw.S_j[mw.SprInc - 1] = i;
                                        mw.p2[mw.SprInc - 1] = 2;
                                    }
                                    if ((x2 - mw.x[i]) * (x2 - mw.x[i]) + (y2 - mw.y[i]) * (y2 - mw.y[i]) + (z1 - mw.z[i]) * (z1 - mw.z[i]) < 0.001) {
                                        mw.S_i[mw.SprInc] = i;
                                        mw.p1[mw.SprInc] = 2;
                                        mw.ParmID[mw.SprInc] = mw.Parm_list.IndexOf(txt_list[6]);
                                        mw.typ[mw.SprInc] = 5;
                                    }
                                    if ((x1 - mw.x[i]) * (x1 - mw.x[i]) + (y1 - mw.y[i]) * (y1 - mw.y[i]) + (z2 - mw.z[i]) * (z2 - mw.z[i]) < 0.001) {
                                        mw.S_j[mw.SprInc] = i;
                                        mw.p2[mw.SprInc] = 2;
                                    }
                                } else if (v2 == 2) {
                                    // For v2 = 2 the first diagonal is unchanged, and the second
                                    // runs from (x2,y1,z1) to (x1,y2,z2).
                                    if ((x1 - mw.x[i]) * (x1 - mw.x[i]) + (y1 - mw.y[i]) * (y1 - mw.y[i]) + (z1 - mw.z[i]) * (z1 - mw.z[i]) < 0.001) {
                                        mw.S_i[mw.SprInc - 1] = i;
                                        mw.p1[mw.SprInc - 1] = 2;
                                        mw.ParmID[mw.SprInc - 1] = mw.Parm_list.IndexOf(txt_list[6]);
                                        mw.typ[mw.SprInc - 1] = 5;
                                    }
                                    if ((x2 - mw.x[i]) * (x2 - mw.x[i]) + (y2 - mw.y[i]) * (y2 - mw.y[i]) + (z2 - mw.z[i]) * (z2 - mw.z[i]) < 0.001) {
                                        mw.S_j[mw.SprInc - 1] = i;
                                        mw.p2[mw.SprInc - 1] = 2;
                                    }
                                    if ((x2 - mw.x[i]) * (x2 - mw.x[i]) + (y1 - mw.y[i]) * (y1 - mw.y[i]) + (z1 - mw.z[i]) * (z1 - mw.z[i]) < 0.001) {
                                        mw.S_i[mw.SprInc] = i;
                                        mw.p1[mw.SprInc] = 2;
                                        mw.ParmID[mw.SprInc] = mw.Parm_list.IndexOf(txt_list[6]);
                                        mw.typ[mw.SprInc] = 5;
                                    }
                                    if ((x1 - mw.x[i]) * (x1 - mw.x[i]) + (y2 - mw.y[i]) * (y2 - mw.y[i]) + (z2 - mw.z[i]) * (z2 - mw.z[i]) < 0.001) {
                                        mw.S_j[mw.SprInc] = i;
                                        mw.p2[mw.SprInc] = 2;
                                    }
                                } else if (v2 == 3) {
                                    // For v2 = 3 the second diagonal runs from (x1,y2,z1) to
                                    // (x2,y1,z2).
                                    if ((x1 - mw.x[i]) * (x1 - mw.x[i]) + (y1 - mw.y[i]) * (y1 - mw.y[i]) + (z1 - mw.z[i]) * (z1 - mw.z[i]) < 0.001) {
                                        mw.S_i[mw.SprInc - 1] = i;
                                        mw.p1[mw.SprInc - 1] = 2;
                                        mw.ParmID[mw.SprInc - 1] = mw.Parm_list.IndexOf(txt_list[6]);
                                        mw.typ[mw.SprInc - 1] = 5;
                                    }
                                    if ((x2 - mw.x[i]) * (x2 - mw.x[i]) + (y2 - mw.y[i]) * (y2 - mw.y[i]) + (z2 - mw.z[i]) * (z2 - mw.z[i]) < 0.001) {
                                        mw.S_j[mw.SprInc - 1] = i;
                                        mw.p2[mw.SprInc - 1] = 2;
                                    }
                                    if ((x1 - mw.x[i]) * (x1 - mw.x[i]) + (y2 - mw.y[i]) * (y2 - mw.y[i]) + (z1 - mw.z[i]) * (z1 - mw.z[i]) < 0.001) {
                                        mw.S_i[mw.SprInc] = i;
                                        mw.p1[mw.SprInc] = 2;
                                        mw.ParmID[mw.SprInc] = mw.Parm_list.IndexOf(txt_list[6]);
                                        mw.typ[mw.SprInc] = 5;
                                    }
                                    if ((x2 - mw.x[i]) * (x2 - mw.x[i]) + (y1 - mw.y[i]) * (y1 - mw.y[i]) + (z2 - mw.z[i]) * (z2 - mw.z[i]) < 0.001) {
                                        mw.S_j[mw.SprInc] = i;
                                        mw.p2[mw.SprInc] = 2;
                                    }
                                }
                            } else {
                                // In the vertical case, each corner end first looks for a node at
                                // the same plan position but shifted into the wall. For a bottom
                                // corner, the node must sit more than 0.001 and less than 0.2
                                // above z1. For a top corner, it must sit the same distance below
                                // z2. With z1 = 0, a node at z = 0.1 passes, one at 0.25 fails,
                                // and one at exactly 0 can match only through the exact-corner
                                // else-if branches. Those branches apply only when x or y differs
                                // across the wall, so a vertical line attaches only through the
                                // offset test.
                                if ((x1 - mw.x[i]) * (x1 - mw.x[i]) + (y1 - mw.y[i]) * (y1 - mw.y[i]) < 0.001 && mw.z[i] - z1 > 0.001 && mw.z[i] - z1 < 0.2) {
                                    if (joint == 0) {
                                        // The first attachment raises SprInc by two, so the line
                                        // uses four slots. For example, if SprInc is 10 after the
                                        // reservation, the first match makes it 12. These four
                                        // groups then write the two diagonals to slots 11 and 12,
                                        // and the groups further down write the edges to 9 and 10.
                                        mw.SprInc += 2;
                                    }
                                    joint = 1;
                                    mw.S_i[mw.SprInc - 1] = i;
                                    mw.p1[mw.SprInc - 1] = 0;
                                    mw.ParmID[mw.SprInc - 1] = mw.Parm_list.IndexOf(txt_list[6]);
                                    mw.typ[mw.SprInc - 1] = 5;
                                } else if (Math.Abs(x1 - x2) > 0.001 && (x1 - mw.x[i]) * (x1 - mw.x[i]) + (z1 - mw.z[i]) * (z1 - mw.z[i]) + (y1 - mw.y[i]) * (y1 - mw.y[i]) < 0.001) {
                                    if (joint == 0) {
                                        mw.SprInc += 2;
                                    }
                                    joint = 1;
                                    mw.S_i[mw.SprInc - 1] = i;
                                    mw.p1[mw.SprInc - 1] = 0;
                                    mw.ParmID[mw.SprInc - 1] = mw.Parm_list.IndexOf(txt_list[6]);
                                    mw.typ[mw.SprInc - 1] = 5;
                                } else if (Math.Abs(y1 - y2) > 0.001 && (x1 - mw.x[i]) * (x1 - mw.x[i]) + (z1 - mw.z[i]) * (z1 - mw.z[i]) + (y1 - mw.y[i]) * (y1 - mw.y[i]) < 0.001) {
                                    if (joint == 0) {
                                        mw.SprInc += 2;
                                    }
                                    joint = 1;
                                    mw.S_i[mw.SprInc - 1] = i;
                                    mw.p1[mw.SprInc - 1] = 0;
                                    mw.ParmID[mw.SprInc - 1] = mw.Parm_list.IndexOf(txt_list[6]);
                                    mw.typ[mw.SprInc - 1] = 5;
                                }
                                // This is the end of the first diagonal: a node at plan (x2,y2)
                                // just below z2, or exactly at (x2,y2,z2).
                                if ((x2 - mw.x[i]) * (x2 - mw.x[i]) + (y2 - mw.y[i]) * (y2 - mw.y[i]) < 0.001 && (z2 - mw.z[i]) > 0.001 && (z2 - mw.z[i]) < 0.2) {
                                    if (joint == 0) {
                                        mw.SprInc += 2;
                                    }
                                    joint = 1;
                                    mw.S_j[mw.SprInc - 1] = i;
                                    mw.p2[mw.SprInc - 1] = 0;
                                } else if (Math.Abs(x1 - x2) > 0.001 && (x2 - mw.x[i]) * (x2 - mw.x[i]) + (z2 - mw.z[i]) * (z2 - mw.z[i]) + (y2 - mw.y[i]) * (y2 - mw.y[i]) < 0.001) {
                                    if (joint == 0) {
                                        mw.SprInc += 2;
                                    }
                                    joint = 1;
                                    mw.S_j[mw.SprInc - 1] = i;
                                    mw.p2[mw.SprInc - 1] = 0;
                                } else if (Math.Abs(y1 - y2) > 0.001 && (x2 - mw.x[i]) * (x2 - mw.x[i]) + (z2 - mw.z[i]) * (z2 - mw.z[i]) + (y2 - mw.y[i]) * (y2 - mw.y[i]) < 0.001) {
                                    if (joint == 0) {
                                        mw.SprInc += 2;
                                    }
                                    joint = 1;
                                    mw.S_j[mw.SprInc - 1] = i;
                                    mw.p2[mw.SprInc - 1] = 0;
                                }
                                // The second diagonal starts at the bottom of the (x2,y2) side,
                                // either just above z1 or exactly at (x2,y2,z1).
                                if ((x2 - mw.x[i]) * (x2 - mw.x[i]) + (y2 - mw.y[i]) * (y2 - mw.y[i]) < 0.001 && mw.z[i] - z1 > 0.001 && mw.z[i] - z1 < 0.2) {
                                    if (joint == 0) {
                                        mw.SprInc += 2;
                                    }
                                    joint = 1;
                                    mw.S_i[mw.SprInc] = i;
                                    mw.p1[mw.SprInc] = 0;
                                    mw.ParmID[mw.SprInc] = mw.Parm_list.IndexOf(txt_list[6]);
                                    mw.typ[mw.SprInc] = 5;
                                } else if (Math.Abs(x1 - x2) > 0.001 && (x2 - mw.x[i]) * (x2 - mw.x[i]) + (z1 - mw.z[i]) * (z1 - mw.z[i]) + (y2 - mw.y[i]) * (y2 - mw.y[i]) < 0.001) {
                                    if (joint == 0) {
                                        mw.SprInc += 2;
                                    }
                                    joint = 1;
                                    mw.S_i[mw.SprInc] = i;
                                    mw.p1[mw.SprInc] = 0;
                                    mw.ParmID[mw.SprInc] = mw.Parm_list.IndexOf(txt_list[6]);
                                    mw.typ[mw.SprInc] = 5;
                                } else if (Math.Abs(y1 - y2) > 0.001 && (x2 - mw.x[i]) * (x2 - mw.x[i]) + (z1 - mw.z[i]) * (z1 - mw.z[i]) + (y2 - mw.y[i]) * (y2 - mw.y[i]) < 0.001) {
                                    if (joint == 0) {
                                        mw.SprInc += 2;
                                    }
                                    joint = 1;
                                    mw.S_i[mw.SprInc] = i;
                                    mw.p1[mw.SprInc] = 0;
                                    mw.ParmID[mw.SprInc] = mw.Parm_list.IndexOf(txt_list[6]);
                                    mw.typ[mw.SprInc] = 5;
                                }
                                // The second diagonal ends at the top of the (x1,y1) side, either
                                // just below z2 or exactly at (x1,y1,z2).
                                if ((x1 - mw.x[i]) * (x1 - mw.x[i]) + (y1 - mw.y[i]) * (y1 - mw.y[i]) < 0.001 && (z2 - mw.z[i]) > 0.001 && (z2 - mw.z[i]) < 0.2) {
                                    if (joint == 0) {
                                        mw.SprInc += 2;
                                    }
                                    joint = 1;
                                    mw.S_j[mw.SprInc] = i;
                                    mw.p2[mw.SprInc] = 0;
                                } else if (Math.Abs(x1 - x2) > 0.001 && (x1 - mw.x[i]) * (x1 - mw.x[i]) + (z2 - mw.z[i]) * (z2 - mw.z[i]) + (y1 - mw.y[i]) * (y1 - mw.y[i]) < 0.001) {
                                    if (joint == 0) {
                                        mw.SprInc += 2;
                                    }
                                    joint = 1;
                                    mw.S_j[mw.SprInc] = i;
                                    mw.p2[mw.SprInc] = 0;
                                } else if (Math.Abs(y1 - y2) > 0.001 && (x1 - mw.x[i]) * (x1 - mw.x[i]) + (z2 - mw.z[i]) * (z2 - mw.z[i]) + (y1 - mw.y[i]) * (y1 - mw.y[i]) < 0.001) {
                                    if (joint == 0) {
                                        mw.SprInc += 2;
                                    }
                                    joint = 1;
                                    mw.S_j[mw.SprInc] = i;
                                    mw.p2[mw.SprInc] = 0;
                                }
                                // These four groups repeat the same tests against SprInc-3 and
                                // SprInc-2, which are now the two slots reserved at the start of
                                // the line. None of these tests can match unless an identical test
                                // above already raised SprInc in the same pass. SprInc-3 receives
                                // the bottom edge between the (x1,y1) and (x2,y2) corners, so each
                                // edge end reuses the node found for a diagonal end.
                                if ((x1 - mw.x[i]) * (x1 - mw.x[i]) + (y1 - mw.y[i]) * (y1 - mw.y[i]) < 0.001 && mw.z[i] - z1 > 0.001 && mw.z[i] - z1 < 0.2) {
                                    mw.S_i[mw.SprInc - 3] = i;
                                    mw.p1[mw.SprInc - 3] = 0;
                                    mw.ParmID[mw.SprInc - 3] = mw.Parm_list.IndexOf(txt_list[6]);
                                    mw.typ[mw.SprInc - 3] = 5;
                                } else if (Math.Abs(x1 - x2) > 0.001 && (x1 - mw.x[i]) * (x1 - mw.x[i]) + (z1 - mw.z[i]) * (z1 - mw.z[i]) + (y1 - mw.y[i]) * (y1 - mw.y[i]) < 0.001) {
                                    mw.S_i[mw.SprInc - 3] = i;
                                    mw.p1[mw.SprInc - 3] = 0;
                                    mw.ParmID[mw.SprInc - 3] = mw.Parm_list.IndexOf(txt_list[6]);
                                    mw.typ[mw.SprInc - 3] = 5;
                                } else if (Math.Abs(y1 - y2) > 0.001 && (x1 - mw.x[i]) * (x1 - mw.x[i]) + (z1 - mw.z[i]) * (z1 - mw.z[i]) + (y1 - mw.y[i]) * (y1 - mw.y[i]) < 0.001) {
                                    mw.S_i[mw.SprInc - 3] = i;
                                    mw.p1[mw.SprInc - 3] = 0;
                                    mw.ParmID[mw.SprInc - 3] = mw.Parm_list.IndexOf(txt_list[6]);
                                    mw.typ[mw.SprInc - 3] = 5;
                                }
                                if ((x2 - mw.x[i]) * (x2 - mw.x[i]) + (y2 - mw.y[i]) * (y2 - mw.y[i]) < 0.001 && mw.z[i] - z1 > 0.001 && mw.z[i] - z1 < 0.2) {
                                    mw.S_j[mw.SprInc - 3] = i;
                                    mw.p1[mw.SprInc - 3] = 0;
                                } else if (Math.Abs(x1 - x2) > 0.001 && (x2 - mw.x[i]) * (x2 - mw.x[i]) + (z1 - mw.z[i]) * (z1 - mw.z[i]) + (y2 - mw.y[i]) * (y2 - mw.y[i]) < 0.001) {
                                    mw.S_j[mw.SprInc - 3] = i;
                                    mw.p1[mw.SprInc - 3] = 0;
                                } else if (Math.Abs(y1 - y2) > 0.001 && (x2 - mw.x[i]) * (x2 - mw.x[i]) + (z1 - mw.z[i]) * (z1 - mw.z[i]) + (y2 - mw.y[i]) * (y2 - mw.y[i]) < 0.001) {
                                    mw.S_j[mw.SprInc - 3] = i;
                                    mw.p1[mw.SprInc - 3] = 0;
                                }
                                // SprInc-2 receives the top edge, starting at the node found near
                                // the (x2,y2) corner at z2 and ending near the (x1,y1) corner at
                                // z2.
                                if ((x2 - mw.x[i]) * (x2 - mw.x[i]) + (y2 - mw.y[i]) * (y2 - mw.y[i]) < 0.001 && (z2 - mw.z[i]) > 0.001 && (z2 - mw.z[i]) < 0.2) {
                                    mw.S_i[mw.SprInc - 2] = i;
                                    mw.p2[mw.SprInc - 2] = 0;
                                    mw.ParmID[mw.SprInc - 2] = mw.Parm_list.IndexOf(txt_list[6]);
                                    mw.typ[mw.SprInc - 2] = 5;
                                } else if (Math.Abs(x1 - x2) > 0.001 && (x2 - mw.x[i]) * (x2 - mw.x[i]) + (z2 - mw.z[i]) * (z2 - mw.z[i]) + (y2 - mw.y[i]) * (y2 - mw.y[i]) < 0.001) {
                                    mw.S_i[mw.SprInc - 2] = i;
                                    mw.p2[mw.SprInc - 2] = 0;
                                    mw.ParmID[mw.SprInc - 2] = mw.Parm_list.IndexOf(txt_list[6]);
                                    mw.typ[mw.SprInc - 2] = 5;
                                } else if (Math.Abs(y1 - y2) > 0.001 && (x2 - mw.x[i]) * (x2 - mw.x[i]) + (z2 - mw.z[i]) * (z2 - mw.z[i]) + (y2 - mw.y[i]) * (y2 - mw.y[i]) < 0.001) {
                                    mw.S_i[mw.SprInc - 2] = i;
                                    mw.p2[mw.SprInc - 2] = 0;
                                    mw.ParmID[mw.SprInc - 2] = mw.Parm_list.IndexOf(txt_list[6]);
                                    mw.typ[mw.SprInc - 2] = 5;
                                }
                                if ((x1 - mw.x[i]) * (x1 - mw.x[i]) + (y1 - mw.y[i]) * (y1 - mw.y[i]) < 0.001 && (z2 - mw.z[i]) > 0.001 && (z2 - mw.z[i]) < 0.2) {
                                    mw.S_j[mw.SprInc - 2] = i;
                                    mw.p2[mw.SprInc - 2] = 0;
                                } else if (Math.Abs(x1 - x2) > 0.001 && (x1 - mw.x[i]) * (x1 - mw.x[i]) + (z2 - mw.z[i]) * (z2 - mw.z[i]) + (y1 - mw.y[i]) * (y1 - mw.y[i]) < 0.001) {
                                    mw.S_j[mw.SprInc - 2] = i;
                                    mw.p2[mw.SprInc - 2] = 0;
                                } else if (Math.Abs(y1 - y2) > 0.001 && (x1 - mw.x[i]) * (x1 - mw.x[i]) + (z2 - mw.z[i]) * (z2 - mw.z[i]) + (y1 - mw.y[i]) * (y1 - mw.y[i]) < 0.001) {
                                    mw.S_j[mw.SprInc - 2] = i;
                                    mw.p2[mw.SprInc - 2] = 0;
                                }
                            }
                        } else {
                            // For a horizontal wall, slot SprInc-1 links (x1,y1,z1) to (x2,y2,z2),
                            // and slot SprInc links (x1,y2,z1) to (x2,y1,z2). These are the
                            // rectangle's two diagonals, and only nodes exactly at the corners are
                            // accepted.
                            if ((x1 - mw.x[i]) * (x1 - mw.x[i]) + (y1 - mw.y[i]) * (y1 - mw.y[i]) + (z1 - mw.z[i]) * (z1 - mw.z[i]) < 0.001) {
                                mw.S_i[mw.SprInc - 1] = i;
                                mw.p1[mw.SprInc - 1] = 0;
                                mw.ParmID[mw.SprInc - 1] = mw.Parm_list.IndexOf(txt_list[6]);
                                mw.typ[mw.SprInc - 1] = 5;
                            }
                            if ((x2 - mw.x[i]) * (x2 - mw.x[i]) + (y2 - mw.y[i]) * (y2 - mw.y[i]) + (z2 - mw.z[i]) * (z2 - mw.z[i]) < 0.001) {
                                mw.S_j[mw.SprInc - 1] = i;
                                mw.p2[mw.SprInc - 1] = 0;
                            }
                            if ((x1 - mw.x[i]) * (x1 - mw.x[i]) + (y2 - mw.y[i]) * (y2 - mw.y[i]) + (z1 - mw.z[i]) * (z1 - mw.z[i]) < 0.001) {
                                mw.S_i[mw.SprInc] = i;
                                mw.p1[mw.SprInc] = 0;
                                mw.ParmID[mw.SprInc] = mw.Parm_list.IndexOf(txt_list[6]);
                                mw.typ[mw.SprInc] = 5;
                            }
                            if ((x2 - mw.x[i]) * (x2 - mw.x[i]) + (y1 - mw.y[i]) * (y1 - mw.y[i]) + (z2 - mw.z[i]) * (z2 - mw.z[i]) < 0.001) {
                                mw.S_j[mw.SprInc] = i;
                                mw.p2[mw.SprInc] = 0;
                            }
                        }
                    }
                    // An end holding 0 is treated as unmatched, because the scan writes only
                    // indices 1 and above. Only the newest two slots are tested, and in the
                    // four-slot vertical case those are the diagonals, not the edges.
                    if (mw.S_i[mw.SprInc] == 0 || mw.S_j[mw.SprInc] == 0 || mw.S_i[mw.SprInc - 1] == 0 || mw.S_j[mw.SprInc - 1] == 0) {
                        // w_er_Inc is raised before writing, so each logged wall lands one past
                        // the previous count, and the arrays store both corners as read.
                        mw.w_er_Inc++;
                        mw.w_er_x1[mw.w_er_Inc] = x1;
                        mw.w_er_y1[mw.w_er_Inc] = y1;
                        mw.w_er_z1[mw.w_er_Inc] = z1;
                        mw.w_er_x2[mw.w_er_Inc] = x2;
                        mw.w_er_y2[mw.w_er_Inc] = y2;
                        mw.w_er_z2[mw.w_er_Inc] = z2;
                        // With PBCAD equal to 1, a horizontal wall (z1 equal to z2) that failed to
                        // attach is dropped entirely: the error entry and both reserved spring
                        // slots are cleared and taken back.
                        if ((mw.PBCAD == 1) && (Math.Abs(z1 - z2) < 0.001)) {
                            mw.w_er_Inc--;
                            mw.S_i[mw.SprInc] = 0; mw.S_j[mw.SprInc] = 0;
                            mw.S_i[mw.SprInc - 1] = 0; mw.S_j[mw.SprInc - 1] = 0;
                            // Taking back two slots restores SprInc to its value before this
                            // line's reservation, since the horizontal case never adds the extra
                            // pair.
                            mw.SprInc--;
                            mw.SprInc--;
                        }
                    }
                }
            }
            sr.Close();
        }
    }
}
