/*
 * Generates floor panels from the floor segment data on the floor chosen by view_floor. It takes
 * the bounding box of the f_ segment endpoints and lays a grid with half-module spacing over it.
 * It records each grid node at height w_floor[view_floor] that coincides with a segment endpoint.
 * For each recorded node it then finds a rectangle of up to 10 by 10 grid steps whose four corners
 * are all recorded, and appends it as a w_ panel to the shared mw arrays, raising w_Inc.
 */
using System.Windows.Forms;

namespace wallstat1
{
    public partial class input
    {

        public static void auto_floor()
        {
            // Both spacings start from the same module value and are halved below, so grid nodes
            // fall every half module in x and y.
            module_x = mw.module;
            module_y = mw.module;

            int i, k, z, a1, b1;
            int[] x = new int[1000];
            int[] y = new int[1000];
            int[] zz = new int[1000];
            int o;
            bool[,,] flag = new bool[1000, 1000, 10];
            bool f1, f2, f3, f4;

            // The ±10000 sentinels give way to the first endpoint compared. Entries 1 to f_Inc - 1
            // are read, so index 0 is skipped.
            min_x = 10000;
            min_y = 10000;
            min_z = 10000;

            max_x = -10000;
            max_y = -10000;
            max_z = -10000;

            for (i = 1; i < mw.f_Inc; i++)
            {
                if (mw.f_x1[i] < min_x) { min_x = mw.f_x1[i]; }
                if (mw.f_x1[i] > max_x) { max_x = mw.f_x1[i]; }
                if (mw.f_y1[i] < min_y) { min_y = mw.f_y1[i]; }
                if (mw.f_y1[i] > max_y) { max_y = mw.f_y1[i]; }
                if (mw.f_z1[i] < min_z) { min_z = mw.f_z1[i]; }
                if (mw.f_z1[i] > max_z) { max_z = mw.f_z1[i]; }

                if (mw.f_x2[i] < min_x) { min_x = mw.f_x2[i]; }
                if (mw.f_x2[i] > max_x) { max_x = mw.f_x2[i]; }
                if (mw.f_y2[i] < min_y) { min_y = mw.f_y2[i]; }
                if (mw.f_y2[i] > max_y) { max_y = mw.f_y2[i]; }
                if (mw.f_z2[i] < min_z) { min_z = mw.f_z2[i]; }
                if (mw.f_z2[i] > max_z) { max_z = mw.f_z2[i]; }
            }

            start_x = start_x / 1000;
            start_y = start_y / 1000;

              module_x = module_x / 2;
              module_y = module_y / 2;

            int a_min = 100;
            int a_max = -100;
            int b_min = 100;
            int b_max = -100;

            // a1 rises from -100, so -a1 falls from 100, and the first hit is the largest n with n
            // * module_x <= min_x. That is the floor of min_x / module_x: module 910 gives
            // module_x 455, and min_x 0 gives a_min 0. If nothing fits, the default 100 stays.
            for (a1 = -100; a1 < 100; a1++)
            {
                if (-a1 * module_x <= min_x) { a_min = -a1; break; }
            }

            for (a1 = -100; a1 < 100; a1++)
            {
                if (-a1 * module_y <= min_y) { b_min = -a1; break; }
            }

            // The first a1 with a1 * module_x >= max_x is the ceiling of max_x / module_x. For
            // example, max_x 3640 with module_x 455 gives a_max 8.
            for (a1 = -100; a1 < 100; a1++)
            {
                if (a1 * module_x >= max_x) { a_max = a1; break; }
            }

            for (a1 = -100; a1 < 100; a1++)
            {
                if (a1 * module_y >= max_y) { b_max = a1; break; }
            }

            f1 = false;
            f2 = false;
            f3 = false;
            f4 = false;

            o = 0;

            int b2, c2;
            // Only nodes on this one floor level are considered, and w_floor supplies its height.
            int last_k = mw.view_floor;

            for (b1 = b_min; b1 < b_max + 1; b1++)
            {
                for (a1 = a_min; a1 < a_max + 1; a1++)
                {

                    for (k = 1; k < mw.f_Inc; k++)
                    {

                        // A node matches when a segment endpoint lies within 0.01 of it in 3D,
                        // that is, when the squared distance is under 0.0001. Each matching
                        // endpoint appends a record, so a node shared by several segments is
                        // stored several times. The later scan only tests presence, so repeats
                        // change no result.
                        if ((mw.f_x1[k] - a1 * module_x) * (mw.f_x1[k] - a1 * module_x) + (mw.f_y1[k] - b1 * module_y) * (mw.f_y1[k] - b1 * module_y) + (mw.f_z1[k] - mw.w_floor[last_k]) * (mw.f_z1[k] - mw.w_floor[last_k]) < 0.0001)
                        {
                            o++;
                            x[o] = a1;
                            y[o] = b1;
                            zz[o] = last_k;
                        }
                        if ((mw.f_x2[k] - a1 * module_x) * (mw.f_x2[k] - a1 * module_x) + (mw.f_y2[k] - b1 * module_y) * (mw.f_y2[k] - b1 * module_y) + (mw.f_z2[k] - mw.w_floor[last_k]) * (mw.f_z2[k] - mw.w_floor[last_k]) < 0.0001)
                        {
                            o++;
                            x[o] = a1;
                            y[o] = b1;
                            zz[o] = last_k;
                        }
                    }

                    // Array indices cannot be negative, so flag is indexed with a1 and b1 offset
                    // by 100. Index
                    // 0 of x, y and zz is never used, because o is incremented before each write.
                    flag[a1 + 100, b1 + 100, last_k] = false;
                }
            }

            double x1 = 0, y1 = 0, z1 = 0;
            double x2 =0, y2 = 0, z2 = 0;
            // c2 is the x span and b2 the y span, in grid steps. Because c2 is the outer loop, a
            // node takes the first closing span in that order. If spans (2,1) and (1,3) both
            // close, (1,3) is used.
            for (c2 = 1; c2 < 11; c2++)
            {
                for (b2 = 1; b2 < 11; b2++)
                {
                    for (b1 = b_min; b1 < b_max + 1; b1++)
                    {
                        for (a1 = a_min; a1 < a_max + 1; a1++)
                        {
                            f1 = false;
                            f2 = false;
                            f3 = false;
                            f4 = false;

                            // Every record is scanned for each candidate. f1 to f4 mark the
                            // lower-left, lower-right, upper-left and upper-right corners. The
                            // panel's two points come from the lower-left and upper-right corners.
                            for (z = 1; z < o + 1; z++)
                            {
                                if (x[z] == a1 && y[z] == b1 && zz[z] == last_k)
                                {
                                    f1 = true;
                                    x1 = (a1) * module_x;
                                    y1 = (b1) * module_y;
                                    z1 = mw.w_floor[last_k];
                                }


                                if (x[z] == a1 + c2 && y[z] == b1 && zz[z] == last_k) f2 = true;

                                if (x[z] == a1 && y[z] == b1 + b2 && zz[z] == last_k) f3 = true;


                                if (x[z] == a1 + c2 && y[z] == b1 + b2 && zz[z] == last_k)
                                {
                                    f4 = true;
                                    x2 = (a1 + c2) * module_x;
                                    y2 = (b1 + b2) * module_y;
                                    z2 = mw.w_floor[last_k];
                                }

                            }

                            if (f1 & f2 & f3 & f4)
                            {
                                // The flag cleared in the first pass lets each lower-left node
                                // emit at most one panel across all spans.
                                if (!flag[a1 + 100, b1 + 100, last_k])
                                {
                                    flag[a1 + 100, b1 + 100, last_k] = true;

                                    // w_Inc is raised before the writes, so the new panel sits at
                                    // the old count plus one and carries the floor parameter id
                                    // last_fl_ParmID.
                                    mw.w_Inc++;
                                    mw.w_exist[mw.w_Inc] = true;
                                    mw.w_x1[mw.w_Inc] = x1;
                                    mw.w_y1[mw.w_Inc] = y1;
                                    mw.w_z1[mw.w_Inc] = z1;
                                    mw.w_x2[mw.w_Inc] = x2;
                                    mw.w_y2[mw.w_Inc] = y2;
                                    mw.w_z2[mw.w_Inc] = z2;
                                    mw.w_ParmID[mw.w_Inc] = mw.last_fl_ParmID;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
