/*
 * Reads a damper file and turns each damper line into one or more spring elements joined to
 * existing nodes in the shared mw model arrays. Each valid line gives two end points and a
 * parameter name. The end points are stored in the d_ arrays, and then every node is compared with
 * them by coordinates to choose the spring end nodes. Types 501, 503 and 517 give two crossing
 * springs, type 452 gives two springs in series through a new midpoint node, and any other type
 * gives one spring. Nodes (mw.x, y, z, EleInc) and parameters (Parm_list, parm_type) have to be
 * filled in before the call, since matching reads them while d_Inc, SprInc and EleInc are appended
 * to.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace wallstat1
{
    public partial class input
    {

        #region "Function : Read Dampers"

        /// <summary>
        /// Reads damper_file line by line until Peek reports the end. Each line is split with
        /// mw.sep and needs at least seven fields: x1 y1 z1 x2 y2 z2 and a parameter name.
        /// double.Parse uses the current culture, so a field that is not a number throws out of the
        /// method.
        /// </summary>
        public static void damper(string damper_file)
        {
            string[] lines;
            double x1, y1, z1, x2, y2, z2;//node coords of beam ends
            // k walks node indices 1..EleInc. k1 records, for the two-spring types, that this
            // damper's pair of springs has already been allocated.
            int k, k1;
            // Last counts every physical line read, including comment lines, so that error
            // messages can quote it.
            int Last;
            
            // Opened with Encoding.Default and closed at the end of the method.
            StreamReader objReader2 = new StreamReader(damper_file, System.Text.Encoding.Default);
            Last = 0;
            while (objReader2.Peek() > -1)
            {
                Last++;
                lines = objReader2.ReadLine().Split(mw.sep);
                // A line starting with '#' is skipped. It is still counted in Last, so later
                // error line numbers match the file.
                if (lines[0].Length > 0 && lines[0][0] == '#')
                {
                    continue;
                }



                // Blank lines also land here: splitting an empty line gives a single empty field,
                // so they raise the message instead of being skipped. The bad line adds no damper,
                // and reading goes on with the next line.
                if (lines.Length < 7)
                {
                    MessageBox.Show("[damper] File Read Error Line:" + Last.ToString());
                }
                else
                {
                    // d_Inc is raised before storing, so damper records start at index 1. It rises
                    // even when no node matches later.
                    mw.d_Inc++;
                    x1 = double.Parse(lines[0]); y1 = double.Parse(lines[1]); z1 = double.Parse(lines[2]);
                    x2 = double.Parse(lines[3]); y2 = double.Parse(lines[4]); z2 = double.Parse(lines[5]);

                    mw.d_x1[mw.d_Inc] = double.Parse(lines[0]); mw.d_y1[mw.d_Inc] = double.Parse(lines[1]); mw.d_z1[mw.d_Inc] = double.Parse(lines[2]);
                    mw.d_x2[mw.d_Inc] = double.Parse(lines[3]); mw.d_y2[mw.d_Inc] = double.Parse(lines[4]); mw.d_z2[mw.d_Inc] = double.Parse(lines[5]);

                    // The index from Parm_list also selects the type in parm_type below, so the
                    // two lists share positions.
                    mw.d_ParmID[mw.d_Inc] = mw.Parm_list.IndexOf(lines[6]);
                    
                    // These types make an X between the ends. Spring SprInc-1 runs from the node
                    // above end 1 to the node below end 2. Spring SprInc runs from the node at end
                    // 2's plan position near z1 to the node at end 1's plan position near z2.
                    if (mw.parm_type[mw.Parm_list.IndexOf(lines[6])] == 501 | mw.parm_type[mw.Parm_list.IndexOf(lines[6])] == 503 | mw.parm_type[mw.Parm_list.IndexOf(lines[6])] == 517)
                    {
                        //this damper has triangular damping along its height
                        k1 = 0;
                        // Each node is tried against all four groups of tests. When several nodes
                        // pass the same test, the one with the highest index is kept, because each
                        // match overwrites the one before.
                        for (k = 1; k < mw.EleInc + 1; k++)
                        {

                            // A node passes when its squared plan distance to (x1,y1) is under
                            // 0.001 (about 0.0316) and it lies 0.001 to 0.2 above z1. For example,
                            // a node 0.1 above z1 passes, while one exactly at z1 or 0.25 above it
                            // does not. The else branches accept a node that coincides in 3D with
                            // end 1, but only when the ends differ in x (first branch) or in y
                            // (second).
                            if ((x1 - mw.x[k]) * (x1 - mw.x[k]) + (y1 - mw.y[k]) * (y1 - mw.y[k]) < 0.001 & (mw.z[k] - z1 > 0.001 & mw.z[k] - z1 < 0.2))
                            {
                                //typically the case when the damper base is at the top of structure and damper top elevation distance on elevation<0.2
                                if (k1 == 0) { mw.SprInc = mw.SprInc + 2; }//SprInc+=2;CCDD cuts the line outside omce
                                k1 = 1;
                                mw.S_i[mw.SprInc - 1] = k;
                                mw.p1[mw.SprInc - 1] = 0;
                                mw.ParmID[mw.SprInc - 1] = mw.Parm_list.IndexOf(lines[6]);
                                mw.typ[mw.SprInc - 1] = mw.parm_type[mw.Parm_list.IndexOf(lines[6])];
                            }//handles circular shell dampers along z axis

                            else if (Math.Abs(x1 - x2) > 0.001 & (x1 - mw.x[k]) * (x1 - mw.x[k]) + (z1 - mw.z[k]) * (z1 - mw.z[k]) + (y1 - mw.y[k]) * (y1 - mw.y[k]) < 0.001)
                            {
                                if (k1 == 0) { mw.SprInc = mw.SprInc + 2; }//SprInc+=2;CCDD cuts the line outside omce
                                k1 = 1;
                                mw.S_i[mw.SprInc - 1] = k;
                                mw.p1[mw.SprInc - 1] = 0;
                                mw.ParmID[mw.SprInc - 1] = mw.Parm_list.IndexOf(lines[6]);
                                mw.typ[mw.SprInc - 1] = mw.parm_type[mw.Parm_list.IndexOf(lines[6])];

                            }//handles circular shell dampers along x axis

                            else if (Math.Abs(y1 - y2) > 0.001 & (x1 - mw.x[k]) * (x1 - mw.x[k]) + (z1 - mw.z[k]) * (z1 - mw.z[k]) + (y1 - mw.y[k]) * (y1 - mw.y[k]) < 0.001)
                            {
                                if (k1 == 0) { mw.SprInc = mw.SprInc + 2; }//SprInc+=2;CCDD cuts the line outside omce
                                k1 = 1;
                                mw.S_i[mw.SprInc - 1] = k;
                                mw.p1[mw.SprInc - 1] = 0;
                                mw.ParmID[mw.SprInc - 1] = mw.Parm_list.IndexOf(lines[6]);
                                mw.typ[mw.SprInc - 1] = mw.parm_type[mw.Parm_list.IndexOf(lines[6])];

                            }//handles circular shell dampers along y axis

                            // Second group, the j-node of the first spring: a node under (x2,y2)
                            // lying 0.001 to 0.2 below z2, or one that coincides with end 2.
                            if ((x2 - mw.x[k]) * (x2 - mw.x[k]) + (y2 - mw.y[k]) * (y2 - mw.y[k]) < 0.001 & (z2 - mw.z[k] > 0.001 & z2 - mw.z[k] < 0.2))
                            {
                                if (k1 == 0) { mw.SprInc = mw.SprInc + 2; }//SprInc+=2;CCDD cuts the line outside omce
                                k1 = 1;
                                mw.S_j[mw.SprInc - 1] = k;
                                mw.p2[mw.SprInc - 1] = 0;
                            }
                            else if (Math.Abs(x1 - x2) > 0.001 & (x2 - mw.x[k]) * (x2 - mw.x[k]) + (z2 - mw.z[k]) * (z2 - mw.z[k]) + (y2 - mw.y[k]) * (y2 - mw.y[k]) < 0.001)
                            {
                                if (k1 == 0) { mw.SprInc = mw.SprInc + 2; }//SprInc+=2;CCDD cuts the line outside omce
                                k1 = 1;
                                mw.S_j[mw.SprInc - 1] = k;
                                mw.p2[mw.SprInc - 1] = 0;

                            }

                            else if (Math.Abs(y1 - y2) > 0.001 & (x2 - mw.x[k]) * (x2 - mw.x[k]) + (z2 - mw.z[k]) * (z2 - mw.z[k]) + (y2 - mw.y[k]) * (y2 - mw.y[k]) < 0.001)
                            {
                                if (k1 == 0) { mw.SprInc = mw.SprInc + 2; }//SprInc+=2;CCDD cuts the line outside omce
                                k1 = 1;
                                mw.S_j[mw.SprInc - 1] = k;
                                mw.p2[mw.SprInc - 1] = 0;

                            }

                            // Third group, the i-node of the second spring, written at SprInc
                            // rather than SprInc-1: a node at end 2's plan position just above z1,
                            // or in the x and y branches a node exactly at (x2, y2, z1).
                            if ((x2 - mw.x[k]) * (x2 - mw.x[k]) + (y2 - mw.y[k]) * (y2 - mw.y[k]) < 0.001 & (mw.z[k] - z1 > 0.001 & mw.z[k] - z1 < 0.2))
                            {
                                if (k1 == 0) { mw.SprInc = mw.SprInc + 2; }//SprInc+=2;CCDD cuts the line outside omce
                                k1 = 1;
                                mw.S_i[mw.SprInc] = k;
                                mw.p1[mw.SprInc] = 0;
                                mw.ParmID[mw.SprInc] = mw.Parm_list.IndexOf(lines[6]);
                                mw.typ[mw.SprInc] = mw.parm_type[mw.Parm_list.IndexOf(lines[6])];
                            }
                            else if (Math.Abs(x1 - x2) > 0.001 & (x2 - mw.x[k]) * (x2 - mw.x[k]) + (z1 - mw.z[k]) * (z1 - mw.z[k]) + (y2 - mw.y[k]) * (y2 - mw.y[k]) < 0.001)
                            {
                                if (k1 == 0) { mw.SprInc = mw.SprInc + 2; }//SprInc+=2;CCDD cuts the line outside omce
                                k1 = 1;
                                mw.S_i[mw.SprInc] = k;
                                mw.p1[mw.SprInc] = 0;
                                mw.ParmID[mw.SprInc] = mw.Parm_list.IndexOf(lines[6]);
                                mw.typ[mw.SprInc] = mw.parm_type[mw.Parm_list.IndexOf(lines[6])];

                            }
                            else if (Math.Abs(y1 - y2) > 0.001 & (x2 - mw.x[k]) * (x2 - mw.x[k]) + (z1 - mw.z[k]) * (z1 - mw.z[k]) + (y2 - mw.y[k]) * (y2 - mw.y[k]) < 0.001)
                            {
                                if (k1 == 0) { mw.SprInc = mw.SprInc + 2; }//SprInc+=2;CCDD cuts the line outside omce
                                k1 = 1;
                                mw.S_i[mw.SprInc] = k;
                                mw.p1[mw.SprInc] = 0;
                                mw.ParmID[mw.SprInc] = mw.Parm_list.IndexOf(lines[6]);
                                mw.typ[mw.SprInc] = mw.parm_type[mw.Parm_list.IndexOf(lines[6])];

                            }

                            // Fourth group, the j-node of the second spring: a node at end 1's
                            // plan position lying 0.001 to 0.2 below z2, or exactly at (x1, y1,
                            // z2).
                            if ((x1 - mw.x[k]) * (x1 - mw.x[k]) + (y1 - mw.y[k]) * (y1 - mw.y[k]) < 0.001 & (z2 - mw.z[k] > 0.001 & z2 - mw.z[k] < 0.2))
                            {
                                if (k1 == 0) { mw.SprInc = mw.SprInc + 2; }//SprInc+=2;CCDD cuts the line outside omce
                                k1 = 1;
                                mw.S_j[mw.SprInc] = k;
                                mw.p2[mw.SprInc] = 0;
                            }
                            else if (Math.Abs(x1 - x2) > 0.001 & (x1 - mw.x[k]) * (x1 - mw.x[k]) + (z2 - mw.z[k]) * (z2 - mw.z[k]) + (y1 - mw.y[k]) * (y1 - mw.y[k]) < 0.001)
                            {
                                if (k1 == 0) { mw.SprInc = mw.SprInc + 2; }//SprInc+=2;CCDD cuts the line outside omce
                                k1 = 1;
                                mw.S_j[mw.SprInc] = k;
                                mw.p2[mw.SprInc] = 0;
                            }
                            else if (Math.Abs(y1 - y2) > 0.001 & (x1 - mw.x[k]) * (x1 - mw.x[k]) + (z2 - mw.z[k]) * (z2 - mw.z[k]) + (y1 - mw.y[k]) * (y1 - mw.y[k]) < 0.001)
                            {
                                if (k1 == 0) { mw.SprInc = mw.SprInc + 2; }//SprInc+=2;CCDD cuts the line outside omce
                                k1 = 1;
                                mw.S_j[mw.SprInc] = k;
                                mw.p2[mw.SprInc] = 0;
                            }
                        }
                    }
                    else
                    {
                        // Other types get one spring whose ends are found by the same tests used
                        // for the first spring of the pair.
                        mw.SprInc++;

                        // Here the spring index is fixed before the loop, so each match simply
                        // writes into spring SprInc.
                        for (k = 1; k < mw.EleInc + 1; k++)
                        {

                            if ((x1 - mw.x[k]) * (x1 - mw.x[k]) + (y1 - mw.y[k]) * (y1 - mw.y[k]) < 0.001 & (mw.z[k] - z1 > 0.001 & mw.z[k] - z1 < 0.2))
                            {
                                //typically the case when the damper base is at the top of structure and damper top elevation distance on elevation<0.2
                                mw.S_i[mw.SprInc] = k;
                                mw.p1[mw.SprInc] = 0;
                                mw.ParmID[mw.SprInc] = mw.Parm_list.IndexOf(lines[6]);
                                mw.typ[mw.SprInc] = mw.parm_type[mw.Parm_list.IndexOf(lines[6])];
                            }//handles circular shell dampers along z axis

                            else if (Math.Abs(x1 - x2) > 0.001 & (x1 - mw.x[k]) * (x1 - mw.x[k]) + (z1 - mw.z[k]) * (z1 - mw.z[k]) + (y1 - mw.y[k]) * (y1 - mw.y[k]) < 0.001)
                            {
                                mw.S_i[mw.SprInc] = k;
                                mw.p1[mw.SprInc] = 0;
                                mw.ParmID[mw.SprInc] = mw.Parm_list.IndexOf(lines[6]);
                                mw.typ[mw.SprInc] = mw.parm_type[mw.Parm_list.IndexOf(lines[6])];

                            }//handles circular shell dampers along x axis

                            else if (Math.Abs(y1 - y2) > 0.001 & (x1 - mw.x[k]) * (x1 - mw.x[k]) + (z1 - mw.z[k]) * (z1 - mw.z[k]) + (y1 - mw.y[k]) * (y1 - mw.y[k]) < 0.001)
                            {
                                mw.S_i[mw.SprInc] = k;
                                mw.p1[mw.SprInc] = 0;
                                mw.ParmID[mw.SprInc] = mw.Parm_list.IndexOf(lines[6]);
                                mw.typ[mw.SprInc] = mw.parm_type[mw.Parm_list.IndexOf(lines[6])];

                            }//handles circular shell dampers along y axis

                            if ((x2 - mw.x[k]) * (x2 - mw.x[k]) + (y2 - mw.y[k]) * (y2 - mw.y[k]) < 0.001 & (z2 - mw.z[k] > 0.001 & z2 - mw.z[k] < 0.2))
                            {
                                mw.S_j[mw.SprInc] = k;
                                mw.p2[mw.SprInc] = 0;
                            }
                            else if (Math.Abs(x1 - x2) > 0.001 & (x2 - mw.x[k]) * (x2 - mw.x[k]) + (z2 - mw.z[k]) * (z2 - mw.z[k]) + (y2 - mw.y[k]) * (y2 - mw.y[k]) < 0.001)
                            {
                                mw.S_j[mw.SprInc] = k;
                                mw.p2[mw.SprInc] = 0;

                            }
                            else if (Math.Abs(y1 - y2) > 0.001 & (x2 - mw.x[k]) * (x2 - mw.x[k]) + (z2 - mw.z[k]) * (z2 - mw.z[k]) + (y2 - mw.y[k]) * (y2 - mw.y[k]) < 0.001)
                            {
                                mw.S_j[mw.SprInc] = k;
                                mw.p2[mw.SprInc] = 0;

                            }
                        }

                        // Type 452 is cut into two springs in series: a node is added halfway
                        // between the matched ends, and the spring is split there.
                        if (mw.parm_type[mw.Parm_list.IndexOf(lines[6])] == 452)
                        {
                            //viscous damper
                            //add a node at the middle
                            mw.EleInc++;
                            // The midpoint comes from the S_i and S_j just set by the loop. For
                            // example, ends at z 0 and 3 give a new node at z 1.5.
                            mw.x[mw.EleInc] = (mw.x[mw.S_i[mw.SprInc]] + mw.x[mw.S_j[mw.SprInc]]) / 2;
                            mw.y[mw.EleInc] = (mw.y[mw.S_i[mw.SprInc]] + mw.y[mw.S_j[mw.SprInc]]) / 2;
                            mw.z[mw.EleInc] = (mw.z[mw.S_i[mw.SprInc]] + mw.z[mw.S_j[mw.SprInc]]) / 2;
                            // The new node takes mg, b and h from the j-end node.
                            mw.mg[mw.EleInc] = mw.mg[mw.S_j[mw.SprInc]];
                            mw.b[mw.EleInc] = mw.b[mw.S_j[mw.SprInc]];
                            mw.h[mw.EleInc] = mw.h[mw.S_j[mw.SprInc]];

                            //we add a second spring after the first one and connect i to upper portion and j to lower portion
                            mw.SprInc++;
                            // The new spring runs from the midpoint node to the original j-node
                            // and reuses the same parameter, but its type is set to 453.
                            mw.S_i[mw.SprInc] = mw.EleInc;
                            mw.S_j[mw.SprInc] = mw.S_j[mw.SprInc - 1];
                            mw.ParmID[mw.SprInc] = mw.ParmID[mw.SprInc - 1];
                            mw.typ[mw.SprInc] = 453;
                            // p2 of the second spring holds the index of the first half.
                            mw.p2[mw.SprInc] = mw.SprInc - 1;
                            mw.S_j[mw.SprInc - 1] = mw.EleInc;
                        }



                    }

                }



            }




            // Reached only when every line was parsed without an exception.
            objReader2.Close();
        }
        #endregion
    }
}
