/*
 * Reads a text file of separator-delimited records, one member per line, into the shared arrays on
 * mw. Each accepted line adds two node slots (start and end coordinates, width and height), one
 * spring joining them, side-parameter indices for each node and a per-node value from the member's
 * length. Type-3 lines also add entries to the fix list. flm also fills the per-member f_ arrays
 * and, when mw.ver2 is "S", gives some slots back. flm_m does the node and spring work without
 * either of those. Both continue the running counters from their current values, so repeated calls
 * append records.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
namespace wallstat1
{
    public partial class input
    {
        public static int SprOrg;
        public static int EleOrg;
        public static int unit_number;
        public static int fl;
        public static int column_eleinc;
        public static int beam_eleinc;
        public static int brace_start;
        public static int wall_start;
        public static int floor_start;
        public static int column_sprinc;
        public static int beam_sprinc;
        public static int fl_n;
        public static double module_x;
        public static double module_y;
        public static double start_x;
        public static double start_y;
        public static double min_x;
        public static double min_y;
        public static double min_x1;
        public static double min_y1;
        public static double min_z;
        public static double max_x;
        public static double max_y;
        public static double max_z;
        /// <summary>
        /// Both readers declare their own local i, which hides this field, so neither of them
        /// changes it.
        /// </summary>
        public static int i;

        public input()
        {
        }
        /// <summary>
        /// Column layout: 0 type code, 1-3 start x y z, 4-6 end x y z, 7 and 8 integer codes, 9
        /// width, 10 height, 11 a parameter name, 12 the start node's side parameter and optional
        /// 13 the end node's. Each accepted line writes to the slot after the current SprInc,
        /// EleInc and f_Inc values, so the arrays on mw must already be large enough for every
        /// record.
        /// </summary>
        public static void flm(string flame_file)
        {
            // Only the fix count restarts at zero. The element, spring and member counters keep
            // their values, so new records are numbered after whatever earlier reads left.
            fix_N = 0;
            string[] dat_buf;
            // i counts loop passes, not physical lines. A comment line and the line read after it
            // count as one, and rejected lines count too. This number appears in error messages
            // and is stored as UnitID.
            int i = 1;
            double L;
            System.IO.StreamReader sr = new System.IO.StreamReader(flame_file, System.Text.Encoding.Default);
            while (sr.Peek() > -1)
            {
                dat_buf = sr.ReadLine().Split(mw.sep);
                // A line whose first field starts with '#' is dropped, and the next line is read
                // in its place and parsed without a second '#' check. If the comment is the last
                // line, the loop ends.
                if (dat_buf[0].Length > 0 && dat_buf[0][0] == '#')
                {
                    if (sr.Peek() < 0) break;
                    dat_buf = sr.ReadLine().Split(mw.sep);
                }
                // A line with fewer than 13 fields is reported in a message box and skipped, but i
                // still advances, so unit_number includes it.
                if (dat_buf.Length < 13)
                {
                    System.Windows.Forms.MessageBox.Show("[flame] File Read Error Line:" + i.ToString());
                }
                else
                {
                    // Each record takes one spring slot, two consecutive node slots and one member
                    // slot. For example, with EleInc at 0 the start node goes to slot 1 and the
                    // end node to slot 2.
                    mw.SprInc++;
                    mw.EleInc = mw.EleInc + 2;
                    mw.f_Inc++;
                    mw.UnitID[mw.EleInc - 1] = i;
                    mw.UnitID[mw.EleInc] = i;

                    mw.x[mw.EleInc - 1] = double.Parse(dat_buf[1]);
                    mw.y[mw.EleInc - 1] = double.Parse(dat_buf[2]);
                    mw.z[mw.EleInc - 1] = double.Parse(dat_buf[3]);
                    // Both nodes get the same width and height, from fields 9 and 10.
                    mw.b[mw.EleInc - 1] = double.Parse(dat_buf[9]);
                    mw.h[mw.EleInc - 1] = double.Parse(dat_buf[10]);

                    mw.x[mw.EleInc] = double.Parse(dat_buf[4]);
                    mw.y[mw.EleInc] = double.Parse(dat_buf[5]);
                    mw.z[mw.EleInc] = double.Parse(dat_buf[6]);
                    mw.b[mw.EleInc] = double.Parse(dat_buf[9]);
                    mw.h[mw.EleInc] = double.Parse(dat_buf[10]);

                    mw.f_ele[mw.f_Inc] = int.Parse(dat_buf[0]);
                    mw.f_x1[mw.f_Inc] = double.Parse(dat_buf[1]);
                    mw.f_y1[mw.f_Inc] = double.Parse(dat_buf[2]);
                    mw.f_z1[mw.f_Inc] = double.Parse(dat_buf[3]);
                    mw.f_x2[mw.f_Inc] = double.Parse(dat_buf[4]);
                    mw.f_y2[mw.f_Inc] = double.Parse(dat_buf[5]);
                    mw.f_z2[mw.f_Inc] = double.Parse(dat_buf[6]);
                    mw.f_b[mw.f_Inc] = double.Parse(dat_buf[9]);
                    mw.f_h[mw.f_Inc] = double.Parse(dat_buf[10]);
                    // For a type-3 record the lower node goes into the fix list. With start z 0
                    // and end z 3 the difference of 3 exceeds 0.00001, so slot EleInc-1 is fixed.
                    // If the two heights agree within 0.00001, both nodes are fixed.
                    if (mw.f_ele[mw.f_Inc] == 3)
                    {
                        if (mw.z[mw.EleInc] - mw.z[mw.EleInc - 1] > 0.00001)
                        {
                            fix_N++;
                            fix[fix_N] = mw.EleInc - 1;
                        }
                        else if (mw.z[mw.EleInc - 1] - mw.z[mw.EleInc] > 0.00001)
                        {
                            fix_N++;
                            fix[fix_N] = mw.EleInc;
                        }
                        else
                        {
                            fix_N++;
                            fix[fix_N] = mw.EleInc - 1;
                            fix_N++;
                            fix[fix_N] = mw.EleInc;
                        }
                    }
                    // A value like "A-B" stores the Parm_list indices of A and B as the primary
                    // and secondary side parameters. A plain name stores its index, with 0 as the
                    // secondary. Only the first two parts of the split are used.
                    if (dat_buf[12].Contains('-'))
                    {
                        mw.Side_ParmID[mw.EleInc - 1] = mw.Parm_list.IndexOf(dat_buf[12].Split('-')[0]);
                        mw.Side_ParmIDb[mw.EleInc - 1] = mw.Parm_list.IndexOf(dat_buf[12].Split('-')[1]);
                        mw.f_SParmID1[mw.f_Inc] = mw.Parm_list.IndexOf(dat_buf[12].Split('-')[0]);
                        mw.f_SParmID1b[mw.f_Inc] = mw.Parm_list.IndexOf(dat_buf[12].Split('-')[1]);
                    }
                    else
                    {
                        mw.Side_ParmID[mw.EleInc - 1] = mw.Parm_list.IndexOf(dat_buf[12]);
                        mw.Side_ParmIDb[mw.EleInc - 1] = 0;
                        mw.f_SParmID1[mw.f_Inc] = mw.Parm_list.IndexOf(dat_buf[12]);
                        mw.f_SParmID1b[mw.f_Inc] = 0;
                    }
                    // The end node takes its side parameter from field 13 when that field exists
                    // and is not empty. Otherwise it repeats the start node's value from field 12.
                    if (dat_buf.Length < 14)
                    {
                        if (dat_buf[12].Contains('-'))
                        {
                            mw.Side_ParmID[mw.EleInc] = mw.Parm_list.IndexOf(dat_buf[12].Split('-')[0]);
                            mw.Side_ParmIDb[mw.EleInc] = mw.Parm_list.IndexOf(dat_buf[12].Split('-')[1]);
                            mw.f_SParmID2[mw.f_Inc] = mw.Parm_list.IndexOf(dat_buf[12].Split('-')[0]);
                            mw.f_SParmID2b[mw.f_Inc] = mw.Parm_list.IndexOf(dat_buf[12].Split('-')[1]);
                        }
                        else
                        {
                            mw.Side_ParmID[mw.EleInc] = mw.Parm_list.IndexOf(dat_buf[12]);
                            mw.Side_ParmIDb[mw.EleInc] = 0;
                            mw.f_SParmID2[mw.f_Inc] = mw.Parm_list.IndexOf(dat_buf[12]);
                            mw.f_SParmID2b[mw.f_Inc] = 0;
                        }
                    }
                    else if (dat_buf[13] == "")
                    {
                        if (dat_buf[12].Contains('-'))
                        {
                            mw.Side_ParmID[mw.EleInc] = mw.Parm_list.IndexOf(dat_buf[12].Split('-')[0]);
                            mw.Side_ParmIDb[mw.EleInc] = mw.Parm_list.IndexOf(dat_buf[12].Split('-')[1]);
                            mw.f_SParmID2[mw.f_Inc] = mw.Parm_list.IndexOf(dat_buf[12].Split('-')[0]);
                            mw.f_SParmID2b[mw.f_Inc] = mw.Parm_list.IndexOf(dat_buf[12].Split('-')[1]);
                        }
                        else
                        {
                            mw.Side_ParmID[mw.EleInc] = mw.Parm_list.IndexOf(dat_buf[12]);
                            mw.Side_ParmIDb[mw.EleInc] = 0;
                            mw.f_SParmID2[mw.f_Inc] = mw.Parm_list.IndexOf(dat_buf[12]);
                            mw.f_SParmID2b[mw.f_Inc] = 0;
                        }
                    }
                    else if (dat_buf[13].Contains('-'))
                    {
                        mw.Side_ParmID[mw.EleInc] = mw.Parm_list.IndexOf(dat_buf[13].Split('-')[0]);
                        mw.Side_ParmIDb[mw.EleInc] = mw.Parm_list.IndexOf(dat_buf[13].Split('-')[1]);
                        mw.f_SParmID2[mw.f_Inc] = mw.Parm_list.IndexOf(dat_buf[13].Split('-')[0]);
                        mw.f_SParmID2b[mw.f_Inc] = mw.Parm_list.IndexOf(dat_buf[13].Split('-')[1]);
                    }
                    else
                    {
                        mw.Side_ParmID[mw.EleInc] = mw.Parm_list.IndexOf(dat_buf[13]);
                        mw.Side_ParmIDb[mw.EleInc] = 0;
                        mw.f_SParmID2[mw.f_Inc] = mw.Parm_list.IndexOf(dat_buf[13]);
                        mw.f_SParmID2b[mw.f_Inc] = 0;
                    }


                    // L is the straight-line distance between the two nodes just stored.
                    L = Math.Sqrt((mw.x[mw.EleInc] - mw.x[mw.EleInc - 1]) * (mw.x[mw.EleInc] - mw.x[mw.EleInc - 1])
                           + (mw.y[mw.EleInc] - mw.y[mw.EleInc - 1]) * (mw.y[mw.EleInc] - mw.y[mw.EleInc - 1])
                           + (mw.z[mw.EleInc] - mw.z[mw.EleInc - 1]) * (mw.z[mw.EleInc] - mw.z[mw.EleInc - 1]));
                    // Both nodes get the same value, b*h*L*5, using the end node's width and
                    // height. For example, b 0.1, h 0.2 and L 3 give 0.3 for each node.
                    mw.mg[mw.EleInc - 1] = mw.b[mw.EleInc] * mw.h[mw.EleInc] * L * 5;
                    mw.mg[mw.EleInc] = mw.b[mw.EleInc] * mw.h[mw.EleInc] * L * 5;

                    // The spring joins the two nodes of this record. Fields 7 and 8 go to p1 and
                    // p2, and the name in field 11 becomes a Parm_list index.
                    mw.S_i[mw.SprInc] = mw.EleInc - 1;
                    mw.S_j[mw.SprInc] = mw.EleInc;
                    mw.p1[mw.SprInc] = int.Parse(dat_buf[7]);
                    mw.p2[mw.SprInc] = int.Parse(dat_buf[8]);
                    mw.ParmID[mw.SprInc] = mw.Parm_list.IndexOf(dat_buf[11]);

                    mw.f_ParmID[mw.f_Inc] = mw.Parm_list.IndexOf(dat_buf[11]);
                    if (Math.Abs(mw.z[mw.EleInc] - mw.z[mw.EleInc - 1]) > 0.001)
                    {
                        mw.typ[mw.SprInc] = 1;
                    }
                    else
                    {
                        mw.typ[mw.SprInc] = 1;
                    }

                    mw.f_e1[mw.f_Inc] = int.Parse(dat_buf[7]);
                    mw.f_e2[mw.f_Inc] = int.Parse(dat_buf[8]);

                    if (mw.ver2 == "S")
                    {
                        // A record whose field 11 is exactly "99102" gives back only its member
                        // slot, so the next record overwrites its f_ entries. Its nodes and spring
                        // stay.
                        if (dat_buf[11] == "99102")
                        {
                            mw.f_Inc--;
                        }
                        else if (Math.Abs(mw.f_z1[mw.f_Inc] - mw.f_z2[mw.f_Inc]) < 0.001)
                        {
                            // A record whose ends lie at the same height within 0.001 keeps its
                            // member slot but gives back its spring and both node slots. First it
                            // pops every fix entry at or above its start node, so a level type-3
                            // record leaves nothing in the fix list.
                            mw.SprInc--;
                            while (fix_N > 0 && fix[fix_N] >= mw.EleInc - 1) fix_N--;
                            mw.EleInc = mw.EleInc - 2;
                        }
                    }
                }
                i++;
            }
            sr.Close();
            // i started at 1 and rose once per pass. Three handled lines leave i at 4, so
            // unit_number becomes 3.
            unit_number = i - 1;

        }

        /// <summary>
        /// Parses the same columns as flm into nodes, springs, side parameters, per-node values and
        /// the fix list. It fills no f_ arrays, leaves f_Inc alone and applies no ver2 filtering,
        /// so every accepted line keeps its spring and both nodes.
        /// </summary>
        public static void flm_m(string flame_file)
        {
            // As in flm, only the fix count is reset, and the element and spring counters continue
            // from their current values.
            fix_N = 0;
            string[] dat_buf;
            int i = 1;
            double L;
            int il = 0;
            System.IO.StreamReader sr = new System.IO.StreamReader(flame_file, System.Text.Encoding.Default);
            while (sr.Peek() > -1)
            {
                dat_buf = sr.ReadLine().Split(mw.sep);
                // A '#' line is skipped the same way as in flm: the line after it is used as data
                // without being checked.
                if (dat_buf[0].Length > 0 && dat_buf[0][0] == '#')
                {
                    if (sr.Peek() < 0) break;
                    dat_buf = sr.ReadLine().Split(mw.sep);
                }
                // A short line is reported and skipped, yet it is still counted in i and
                // unit_number.
                if (dat_buf.Length < 13)
                {
                    System.Windows.Forms.MessageBox.Show("[flame] File Read Error Line:" + i.ToString());
                }
                else
                {
                    mw.SprInc++;
                    mw.EleInc = mw.EleInc + 2;
                    il = il + 1;
                    mw.UnitID[mw.EleInc - 1] = i;
                    mw.UnitID[mw.EleInc] = i;

                    // The type code is kept in a local variable here, because no member array
                    // records it. Only the value 3 changes what happens.
                    int dtype = int.Parse(dat_buf[0]);

                    mw.x[mw.EleInc - 1] = double.Parse(dat_buf[1]);
                    mw.y[mw.EleInc - 1] = double.Parse(dat_buf[2]);
                    mw.z[mw.EleInc - 1] = double.Parse(dat_buf[3]);
                    mw.b[mw.EleInc - 1] = double.Parse(dat_buf[9]);
                    mw.h[mw.EleInc - 1] = double.Parse(dat_buf[10]);

                    mw.x[mw.EleInc] = double.Parse(dat_buf[4]);
                    mw.y[mw.EleInc] = double.Parse(dat_buf[5]);
                    mw.z[mw.EleInc] = double.Parse(dat_buf[6]);
                    mw.b[mw.EleInc] = double.Parse(dat_buf[9]);
                    mw.h[mw.EleInc] = double.Parse(dat_buf[10]);

                    // The lower node is fixed, or both nodes if their heights match within
                    // 0.00001, the same as in flm.
                    if (dtype == 3)
                    {
                        if (mw.z[mw.EleInc] - mw.z[mw.EleInc - 1] > 0.00001)
                        {
                            fix_N++;
                            fix[fix_N] = mw.EleInc - 1;
                        }
                        else if (mw.z[mw.EleInc - 1] - mw.z[mw.EleInc] > 0.00001)
                        {
                            fix_N++;
                            fix[fix_N] = mw.EleInc;
                        }
                        else
                        {
                            fix_N++;
                            fix[fix_N] = mw.EleInc - 1;
                            fix_N++;
                            fix[fix_N] = mw.EleInc;
                        }
                    }
                    // "A-B" splits into primary and secondary side-parameter indices, and a plain
                    // name gets 0 as the secondary.
                    if (dat_buf[12].Contains('-'))
                    {
                        mw.Side_ParmID[mw.EleInc - 1] = mw.Parm_list.IndexOf(dat_buf[12].Split('-')[0]);
                        mw.Side_ParmIDb[mw.EleInc - 1] = mw.Parm_list.IndexOf(dat_buf[12].Split('-')[1]);
                    }
                    else
                    {
                        mw.Side_ParmID[mw.EleInc - 1] = mw.Parm_list.IndexOf(dat_buf[12]);
                        mw.Side_ParmIDb[mw.EleInc - 1] = 0;
                    }
                    // Field 13, when present and non-empty, overrides field 12 for the end node.
                    if (dat_buf.Length < 14)
                    {
                        if (dat_buf[12].Contains('-'))
                        {
                            mw.Side_ParmID[mw.EleInc] = mw.Parm_list.IndexOf(dat_buf[12].Split('-')[0]);
                            mw.Side_ParmIDb[mw.EleInc] = mw.Parm_list.IndexOf(dat_buf[12].Split('-')[1]);
                        }
                        else
                        {
                            mw.Side_ParmID[mw.EleInc] = mw.Parm_list.IndexOf(dat_buf[12]);
                            mw.Side_ParmIDb[mw.EleInc] = 0;
                        }
                    }
                    else if (dat_buf[13] == "")
                    {
                        if (dat_buf[12].Contains('-'))
                        {
                            mw.Side_ParmID[mw.EleInc] = mw.Parm_list.IndexOf(dat_buf[12].Split('-')[0]);
                            mw.Side_ParmIDb[mw.EleInc] = mw.Parm_list.IndexOf(dat_buf[12].Split('-')[1]);
                        }
                        else
                        {
                            mw.Side_ParmID[mw.EleInc] = mw.Parm_list.IndexOf(dat_buf[12]);
                            mw.Side_ParmIDb[mw.EleInc] = 0;
                        }
                    }
                    else if (dat_buf[13].Contains('-'))
                    {
                        mw.Side_ParmID[mw.EleInc] = mw.Parm_list.IndexOf(dat_buf[13].Split('-')[0]);
                        mw.Side_ParmIDb[mw.EleInc] = mw.Parm_list.IndexOf(dat_buf[13].Split('-')[1]);
                    }
                    else
                    {
                        mw.Side_ParmID[mw.EleInc] = mw.Parm_list.IndexOf(dat_buf[13]);
                        mw.Side_ParmIDb[mw.EleInc] = 0;
                    }


                    L = Math.Sqrt((mw.x[mw.EleInc] - mw.x[mw.EleInc - 1]) * (mw.x[mw.EleInc] - mw.x[mw.EleInc - 1])
                           + (mw.y[mw.EleInc] - mw.y[mw.EleInc - 1]) * (mw.y[mw.EleInc] - mw.y[mw.EleInc - 1])
                           + (mw.z[mw.EleInc] - mw.z[mw.EleInc - 1]) * (mw.z[mw.EleInc] - mw.z[mw.EleInc - 1]));
                    // Each node gets b*h*L*5, where L is the distance between the two nodes.
                    mw.mg[mw.EleInc - 1] = mw.b[mw.EleInc] * mw.h[mw.EleInc] * L * 5;
                    mw.mg[mw.EleInc] = mw.b[mw.EleInc] * mw.h[mw.EleInc] * L * 5;

                    mw.S_i[mw.SprInc] = mw.EleInc - 1;
                    mw.S_j[mw.SprInc] = mw.EleInc;
                    // The integer codes from fields 7 and 8 are stored on the spring as p1 and p2.
                    mw.p1[mw.SprInc] = int.Parse(dat_buf[7]);
                    mw.p2[mw.SprInc] = int.Parse(dat_buf[8]);
                    mw.ParmID[mw.SprInc] = mw.Parm_list.IndexOf(dat_buf[11]);

                    if (Math.Abs(mw.z[mw.EleInc] - mw.z[mw.EleInc - 1]) > 0.001)
                    {
                        mw.typ[mw.SprInc] = 1;
                    }
                    else
                    {
                        mw.typ[mw.SprInc] = 1;
                    }
                }
                i++;
            }
            sr.Close();
            // unit_number counts every loop pass, including rejected lines. For example, two good
            // lines and one short line give 3.
            unit_number = i - 1;

        }
    }
}
