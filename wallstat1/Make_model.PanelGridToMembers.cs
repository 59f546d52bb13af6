/*
 * Converts the panels and floor edges on each level into straight members snapped to a grid of
 * half-module steps. For each level it marks occupied grid points in m_grid from panel corners,
 * from extra inner points of panels a module or more wide, and from points along floor edges, and
 * it flags panel cells that can let a member bridge a gap. Two scans, one along rows and one along
 * columns, open a member where neighbouring points are occupied and move its end forward.
 * Whichever scan runs second splits its members at crossings. Members fill the F_ arrays from
 * index 1, then zero-length and covered members are flagged as not existing.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace wallstat1
{
    public partial class Make_model : Form
    {
        //  ===================================================================
        public static void panel_convert()
        {
            // i and j walk grid indices along x and y and also serve as member indices in the
            // cleanup loops. k is the level, while kmin and kmax bound the x indices and jmin and
            // jmax the y indices that the scans cover on that level.
            int i, j, k, kmax, jmax, jmin, kmin;
            // Counts how many marks land on each grid point of the current level; any value above
            // zero makes the point one where a member may start, pass or end. Indices come from
            // rounding a coordinate divided by the halved module, and the scans also read index +
            // 1, so indices must stay between 0 and 208 or the array access throws
            // IndexOutOfRangeException.
            var m_grid = new int[210, 210];
            //  Mark out the horizontal edges of the vertical bars on each level
            var panels = new bool[210, 210];
            var columns = new bool[400, 400];

            // From here on mw.module is half the stored value, so each grid step is half a module
            // and mw.module * 2 in the tests below is the full module. For example, a stored 0.91
            // gives steps of 0.455, and x = 1.82 maps to index 4. The value is doubled back only
            // at the end of the method, so an exception thrown in between leaves it halved.
            mw.module /= 2;

            //  Start the member list afresh
            F_Inc = 0;

            //  Loop through the levels
            for (k = 0; k <= mw.layer_number; k++)
            {
                // These start outside any real index. A level where no panel or floor edge
                // qualifies keeps kmin above kmax and jmin above jmax, so the scans for that level
                // do nothing.
                kmax = -1000;
                kmin = 1000;
                jmax = -1000;
                jmin = 1000;

                //  Clear the grid
                for (i = 0; i < 210; i++)
                {
                    for (j = 0; j < 210; j++)
                    {
                        // Both grids are rebuilt for every level, so marks from one level never
                        // carry into the next; members already written to the F_ arrays are kept.
                        m_grid[i, j] = 0;
                        panels[i, j] = false;
                    }
                }
                for (i = 0; i < 210; i++)
                {
                    for (j = 0; j < 210; j++)
                    {
                        columns[i, j] = false;
                    }
                }

                //  Build up the grid with the panel corners on the current layer
                for (i = 1; i <= mw.p_Inc; i++)
                {
                    // A panel belongs to this level when its z1 matches the level height within
                    // 0.001; only z1 is compared.
                    if (mw.p_exist[i] && Math.Abs(mw.w_floor[k] - mw.p_z1[i]) < 0.001)
                    {
                        // Large panels are those spanning at least a full module, or two grid
                        // steps, in x or in y. With a 0.455 step, a panel from x 0 to 0.91 spans
                        // 0.91, which is at least 0.909, so it lands here; the 0.001 absorbs
                        // rounding in the stored coordinates.
                        if (Math.Abs(mw.p_x1[i] - mw.p_x2[i]) >= mw.module * 2 - 0.001 || (Math.Abs(mw.p_y1[i] - mw.p_y2[i]) >= mw.module * 2 - 0.001))
                        {
                            // The bounds grow to take in both corners of the panel, in grid
                            // indices. They only limit the scan ranges and play no part in the
                            // marking.
                            if (((int)(Math.Round(mw.p_x1[i] / mw.module))) > kmax)
                            {
                                kmax = (int)(Math.Round(mw.p_x1[i] / mw.module));
                            }
                            if (((int)(Math.Round(mw.p_x2[i] / mw.module))) > kmax)
                            {
                                kmax = (int)(Math.Round(mw.p_x2[i] / mw.module));
                            }
                            if (((int)(Math.Round(mw.p_y1[i] / mw.module))) > jmax)
                            {
                                jmax = (int)(Math.Round(mw.p_y1[i] / mw.module));
                            }
                            if (((int)(Math.Round(mw.p_y2[i] / mw.module))) > jmax)
                            {
                                jmax = (int)(Math.Round(mw.p_y2[i] / mw.module));
                            }
                            if (((int)(Math.Round(mw.p_x1[i] / mw.module))) < kmin)
                            {
                                kmin = (int)(Math.Round(mw.p_x1[i] / mw.module));
                            }
                            if (((int)(Math.Round(mw.p_x2[i] / mw.module))) < kmin)
                            {
                                kmin = (int)(Math.Round(mw.p_x2[i] / mw.module));
                            }
                            if (((int)(Math.Round(mw.p_y1[i] / mw.module))) < jmin)
                            {
                                jmin = (int)(Math.Round(mw.p_y1[i] / mw.module));
                            }
                            if (((int)(Math.Round(mw.p_y2[i] / mw.module))) < jmin)
                            {
                                jmin = (int)(Math.Round(mw.p_y2[i] / mw.module));
                            }
                            // Each of the four corners adds one mark, so a corner shared by two
                            // panels counts 2; the scans only test for a count above zero.
                            m_grid[(int)(Math.Round(mw.p_x1[i] / mw.module)), (int)(Math.Round(mw.p_y1[i] / mw.module))] += 1;
                            m_grid[(int)(Math.Round(mw.p_x2[i] / mw.module)), (int)(Math.Round(mw.p_y2[i] / mw.module))] += 1;
                            m_grid[(int)(Math.Round(mw.p_x2[i] / mw.module)), (int)(Math.Round(mw.p_y1[i] / mw.module))] += 1;
                            m_grid[(int)(Math.Round(mw.p_x1[i] / mw.module)), (int)(Math.Round(mw.p_y2[i] / mw.module))] += 1;

                            // These are extra marks one step in from corner (x1, y1): at x1+1 on
                            // both the y1 and y2 rows, and at y1+1 on both the x1 and x2 columns.
                            // For a panel exactly one module wide these are the midpoints of its
                            // edges; for example, x indices 0 and 2 give a mark at 1. They step
                            // toward larger indices, so they fall inside the panel only when x1 ≤
                            // x2 and y1 ≤ y2.
                            m_grid[(int)(Math.Round(mw.p_x1[i] / mw.module)) + 1, (int)(Math.Round(mw.p_y1[i] / mw.module))] += 1;
                            m_grid[(int)(Math.Round(mw.p_x1[i] / mw.module)) + 1, (int)(Math.Round(mw.p_y2[i] / mw.module))] += 1;
                            m_grid[(int)(Math.Round(mw.p_x1[i] / mw.module)), (int)(Math.Round(mw.p_y1[i] / mw.module)) + 1] += 1;
                            m_grid[(int)(Math.Round(mw.p_x2[i] / mw.module)), (int)(Math.Round(mw.p_y1[i] / mw.module)) + 1] += 1;

                            //     Mark the edge flags in the middle of the grid to one single large panels are edged on grid edges
                            panels[(int)(Math.Round(mw.p_x1[i] / mw.module)), (int)(Math.Round(mw.p_y1[i] / mw.module))] = true;
                            // The flags cover the 2 by 2 block of cells starting at (x1, y1). The
                            // scans read them at (i, j), (i - 1, j) or (i, j - 1) to decide
                            // whether a member may stay open where the next point is empty.
                            panels[(int)(Math.Round(mw.p_x1[i] / mw.module)) + 1, (int)(Math.Round(mw.p_y1[i] / mw.module))] = true;
                            panels[(int)(Math.Round(mw.p_x1[i] / mw.module)), (int)(Math.Round(mw.p_y1[i] / mw.module)) + 1] = true;
                            panels[(int)(Math.Round(mw.p_x1[i] / mw.module)) + 1, (int)(Math.Round(mw.p_y1[i] / mw.module)) + 1] = true;
                        }
                        else if (Math.Abs(mw.p_x1[i] - mw.p_x2[i]) >= mw.module - 0.001 || (Math.Abs(mw.p_y1[i] - mw.p_y2[i]) >= mw.module - 0.001))
                        {
                            // Panels between one grid step and one module long get their corners
                            // and bounds only, without the inner marks. Panels shorter than one
                            // step fail both tests and leave no mark on the grid and no change to
                            // the bounds.
                            if (((int)(Math.Round(mw.p_x1[i] / mw.module))) > kmax)
                            {
                                kmax = (int)(Math.Round(mw.p_x1[i] / mw.module));
                            }
                            if (((int)(Math.Round(mw.p_x2[i] / mw.module))) > kmax)
                            {
                                kmax = (int)(Math.Round(mw.p_x2[i] / mw.module));
                            }
                            if (((int)(Math.Round(mw.p_y1[i] / mw.module))) > jmax)
                            {
                                jmax = (int)(Math.Round(mw.p_y1[i] / mw.module));
                            }
                            if (((int)(Math.Round(mw.p_y2[i] / mw.module))) > jmax)
                            {
                                jmax = (int)(Math.Round(mw.p_y2[i] / mw.module));
                            }
                            if (((int)(Math.Round(mw.p_x1[i] / mw.module))) < kmin)
                            {
                                kmin = (int)(Math.Round(mw.p_x1[i] / mw.module));
                            }
                            if (((int)(Math.Round(mw.p_x2[i] / mw.module))) < kmin)
                            {
                                kmin = (int)(Math.Round(mw.p_x2[i] / mw.module));
                            }
                            if (((int)(Math.Round(mw.p_y1[i] / mw.module))) < jmin)
                            {
                                jmin = (int)(Math.Round(mw.p_y1[i] / mw.module));
                            }
                            if (((int)(Math.Round(mw.p_y2[i] / mw.module))) < jmin)
                            {
                                jmin = (int)(Math.Round(mw.p_y2[i] / mw.module));
                            }
                            m_grid[(int)(Math.Round(mw.p_x1[i] / mw.module)) , (int)(Math.Round(mw.p_y1[i] / mw.module))] += 1;
                            m_grid[(int)(Math.Round(mw.p_x2[i] / mw.module)) , (int)(Math.Round(mw.p_y2[i] / mw.module))] += 1;
                            m_grid[(int)(Math.Round(mw.p_x2[i] / mw.module)) , (int)(Math.Round(mw.p_y1[i] / mw.module))] += 1;
                            m_grid[(int)(Math.Round(mw.p_x1[i] / mw.module)) , (int)(Math.Round(mw.p_y2[i] / mw.module))] += 1;

                            // A small panel sets a single flag, at the cell of (x1, y1).
                            panels[(int)(Math.Round(mw.p_x1[i] / mw.module)), (int)(Math.Round(mw.p_y1[i] / mw.module))] = true;
                        }
                    }
                }

                for (i = 1; i <= mw.f_Inc; i++)
                {
                    // A floor edge counts only when both of its ends sit at this level's height.
                    if (mw.f_exist[i] && Math.Abs(mw.w_floor[k] - mw.f_z1[i]) < 0.001 && Math.Abs(mw.w_floor[k] - mw.f_z2[i]) < 0.001)
                    {
                        // Floor edges widen the scan range in both directions, so their lines are
                        // scanned even where they lie outside the panels.
                        if (Math.Round(mw.f_x1[i] / mw.module) > kmax)
                        {
                            kmax = (int)(Math.Round(mw.f_x1[i] / mw.module));
                        }
                        if (Math.Round(mw.f_x2[i] / mw.module) > kmax)
                        {
                            kmax = (int)(Math.Round(mw.f_x2[i] / mw.module));
                        }
                        if (Math.Round(mw.f_y1[i] / mw.module) > jmax)
                        {
                            jmax = (int)(Math.Round(mw.f_y1[i] / mw.module));
                        }
                        if (Math.Round(mw.f_y2[i] / mw.module) > jmax)
                        {
                            jmax = (int)(Math.Round(mw.f_y2[i] / mw.module));
                        }
                        if (Math.Round(mw.f_x1[i] / mw.module) < kmin)
                        {
                            kmin = (int)(Math.Round(mw.f_x1[i] / mw.module));
                        }
                        if (Math.Round(mw.f_x2[i] / mw.module) < kmin)
                        {
                            kmin = (int)(Math.Round(mw.f_x2[i] / mw.module));
                        }
                        if (Math.Round(mw.f_y1[i] / mw.module) < jmin)
                        {
                            jmin = (int)(Math.Round(mw.f_y1[i] / mw.module));
                        }
                        if (Math.Round(mw.f_y2[i] / mw.module) < jmin)
                        {
                            jmin = (int)(Math.Round(mw.f_y2[i] / mw.module));
                        }
                        // Endpoints are marked even where no panel lies, so a floor edge on its
                        // own can produce members.
                        m_grid[(int)(Math.Round(mw.f_x1[i] / mw.module)), (int)(Math.Round(mw.f_y1[i] / mw.module))] += 1;
                        m_grid[(int)(Math.Round(mw.f_x2[i] / mw.module)), (int)(Math.Round(mw.f_y2[i] / mw.module))] += 1;

                        //    And mark all the intermediate grid points along the floor line.
                        if (Math.Abs(mw.f_x2[i] - mw.f_x1[i]) > 0.001)
                        {
                            // The fill walks along x when the ends differ in x, otherwise along y,
                            // and marks interior points 1 to n - 1, where n is the length in
                            // steps. An edge from x 0 to 1.82 with a 0.455 step has n = 4 and
                            // marks indices 1, 2 and 3 on the row of f_y1. The row or column is
                            // taken from the first end only, so the edge is treated as lying on
                            // one grid line. j is reused here as the step counter.
                            for (j = 1; j < Math.Round(Math.Abs(mw.f_x2[i] - mw.f_x1[i]) / mw.module); j++)
                            {
                                // Counting up from the smaller end makes the fill work for edges
                                // stored in either direction.
                                m_grid[(int)(Math.Round(Math.Min(mw.f_x1[i], mw.f_x2[i]) / mw.module) + j), (int)(Math.Round(mw.f_y1[i] / mw.module))] += 1;
                            }
                        }
                        else
                        {
                            for (j = 1; j < Math.Round(Math.Abs(mw.f_y2[i] - mw.f_y1[i]) / mw.module); j++)
                            {
                                m_grid[(int)(Math.Round(mw.f_x1[i] / mw.module)), (int)(Math.Round(Math.Min(mw.f_y1[i], mw.f_y2[i]) / mw.module) + j)] += 1;
                            }
                        }
                    }
                }


                //  Follow the grid co-ordinates to produce bars and beams
                //  Do Y first, followed by X (18-03-29)
                if (!mw.y_beam)
                {
                    //  Y bars
                    bool switchon = false;
                    // With y_beam off, the pass that walks i along each row j (labelled Y bars)
                    // runs before the pass that walks j up each column i. The first pass lets
                    // members run straight through crossings, while the second splits its members
                    // at crossings, so the order decides which direction stays continuous.
                    // switchon tells whether the member at F_Inc is open and still taking end
                    // points.
                    for (j = jmin; j <= jmax; j++)
                    {
                        for (i = kmin; i <= kmax; i++)
                        {
                            // A member opens only at an occupied point whose next point along x is
                            // also occupied, so an isolated point never makes a member. Rows are
                            // scanned upward from jmin, so a level's members are appended row by
                            // row.
                            if (m_grid[i, j] > 0 && !switchon && m_grid[i + 1, j] > 0)
                            {
                                // Members are numbered from 1; F_Inc is both the last used index
                                // and the count.
                                F_Inc++;
                                F_exist[F_Inc] = true;
                                switchon = true;
                                // Coordinates are grid index times the halved module, so member
                                // ends snap to half-module points even where the panel coordinates
                                // were slightly off-grid.
                                F_x1[F_Inc] = i * mw.module;
                                F_y1[F_Inc] = j * mw.module;
                                F_z1[F_Inc] = mw.w_floor[k];
                                // Every generated member gets the same section: the position of
                                // "99102" in mw.Parm_list, a width of 0.105, and both end codes
                                // from "99201".
                                F_ParmID[F_Inc] = mw.Parm_list.IndexOf("99102");
                                F_b[F_Inc] = 0.105;
                                // On level 0 the height is 0.105, the same as the width; on higher
                                // levels it is mw.Fh.
                                if (k == 0)
                                {
                                    F_h[F_Inc] = 0.105;
                                }
                                else
                                {
                                    F_h[F_Inc] = mw.Fh;
                                }
                                F_SParmID1[F_Inc] = mw.Parm_list.IndexOf("99201");
                                F_SParmID2[F_Inc] = mw.Parm_list.IndexOf("99201");
                            }
                            else if (m_grid[i, j] > 0 && switchon)
                            {
                                // While a member is open, each occupied point moves its end
                                // forward, so the end is the last occupied point reached. Example:
                                // on a row with points 0, 1, 2 and 4, 5 occupied and 3 empty, this
                                // gives members from 0 to 2 and from 4 to 5.
                                F_x2[F_Inc] = i * mw.module;
                                F_y2[F_Inc] = j * mw.module;
                                F_z2[F_Inc] = mw.w_floor[k];
                                // The j > 0 test keeps panels[i, j - 1] from being read at index
                                // -1 on the first row; there only the flag at (i, j) is checked.
                                if (j > 0)
                                {
                                    if (i == kmax)
                                    {
                                        // A member reaching kmax is closed there, so it does not
                                        // run on into the next row.
                                        switchon = false;
                                    }
                                    else if (!panels[i, j] && !panels[i, j - 1] && m_grid[i + 1, j] == 0)
                                    {
                                        // With no panel flag here or in the cell below, and
                                        // nothing at the next point, the member ends here. An
                                        // empty next point would also close it through the final
                                        // else on the next step.
                                        switchon = false;
                                    }
                                }
                                else
                                {
                                    if (i == kmax)
                                    {
                                        switchon = false;
                                    }
                                    else if (!panels[i, j] && m_grid[i + 1, j] == 0)
                                    {
                                        switchon = false;
                                    }
                                }
                            }
                            else
                            {
                                // An empty point, or an occupied point that cannot open a member,
                                // leaves switchon off.
                                switchon = false;
                            }
                        }
                    }

                    //  X bars
                    switchon = false;
                    for (i = kmin; i <= kmax; i++)
                    {
                        for (j = jmin; j <= jmax; j++)
                        {
                            // This pass walks j up each column i and uses the same opening rule,
                            // looking one point ahead along y.
                            if (m_grid[i, j] > 0 && !switchon && m_grid[i, j + 1] > 0)
                            {
                                F_Inc++;
                                F_exist[F_Inc] = true;
                                switchon = true;
                                F_x1[F_Inc] = i * mw.module;
                                F_y1[F_Inc] = j * mw.module;
                                F_z1[F_Inc] = mw.w_floor[k];
                                F_ParmID[F_Inc] = mw.Parm_list.IndexOf("99102");
                                F_b[F_Inc] = 0.105;
                                if (k == 0)
                                {
                                    F_h[F_Inc] = 0.105;
                                }
                                else
                                {
                                    F_h[F_Inc] = mw.Fh;
                                }
                                F_SParmID1[F_Inc] = mw.Parm_list.IndexOf("99201");
                                F_SParmID2[F_Inc] = mw.Parm_list.IndexOf("99201");
                            }
                            else if (i > 0)
                            {
                                // The i > 0 branch keeps m_grid[i - 1, j] and panels[i - 1, j] in
                                // range. A point that is occupied on both sides in x and also
                                // ahead in y is a crossing where the line carries on, so the open
                                // member ends here.
                                if (m_grid[i, j] > 0 && switchon && m_grid[i - 1, j] > 0 && m_grid[i + 1, j] > 0 && m_grid[i, j + 1] > 0)
                                {
                                    F_x2[F_Inc] = i * mw.module;
                                    F_y2[F_Inc] = j * mw.module;
                                    F_z2[F_Inc] = mw.w_floor[k];
                                    // Because m_grid[i, j + 1] is already known to be above zero,
                                    // a new member opens at the same point, so this pass yields
                                    // one member per span between crossings. Example: a column
                                    // with points 0 to 4 occupied and a crossing row at 2 gives
                                    // members from 0 to 2 and from 2 to 4.
                                    if (panels[i, j] || panels[i - 1, j] || m_grid[i, j + 1] != 0)
                                    {
                                        F_Inc++;
                                        F_exist[F_Inc] = true;
                                        F_x1[F_Inc] = i * mw.module;
                                        F_y1[F_Inc] = j * mw.module;
                                        F_z1[F_Inc] = mw.w_floor[k];
                                        F_ParmID[F_Inc] = mw.Parm_list.IndexOf("99102");
                                        F_b[F_Inc] = 0.105;
                                        if (k == 0)
                                        {
                                            F_h[F_Inc] = 0.105;
                                        }
                                        else
                                        {
                                            F_h[F_Inc] = mw.Fh;
                                        }
                                        F_SParmID1[F_Inc] = mw.Parm_list.IndexOf("99201");
                                        F_SParmID2[F_Inc] = mw.Parm_list.IndexOf("99201");
                                    }
                                    else
                                    {
                                        switchon = false;
                                    }
                                }
                                else if (m_grid[i, j] > 0 && switchon)
                                {
                                    // Away from a crossing the end moves to this point as in the
                                    // first pass, but an empty point does not close the member in
                                    // this branch. The member stays open across a gap when its
                                    // last occupied point has a panel flag at (i, j) or (i - 1,
                                    // j), and the next occupied point becomes its end.
                                    F_x2[F_Inc] = i * mw.module;
                                    F_y2[F_Inc] = j * mw.module;
                                    F_z2[F_Inc] = mw.w_floor[k];
                                    if (j == jmax)
                                    {
                                        switchon = false;
                                    }
                                    else if (!panels[i, j] && !panels[i - 1, j] && m_grid[i, j + 1] == 0)
                                    {
                                        switchon = false;
                                    }
                                    else if (m_grid[i + 1, j] > 0 && m_grid[i - 1, j] > 0)
                                    {
                                        // Both x-neighbours are occupied while the crossing test
                                        // above failed, so the point ahead in y is empty: the line
                                        // ends at a crossing, and the member closes here.
                                        switchon = false;
                                    }
                                }
                            }
                            else
                            {
                                // On column 0 there is no x-neighbour to test, so crossings are
                                // not split there; only reaching jmax or having no panel flag
                                // before an empty point closes the member.
                                if (m_grid[i, j] > 0 && switchon)
                                {
                                    F_x2[F_Inc] = i * mw.module;
                                    F_y2[F_Inc] = j * mw.module;
                                    F_z2[F_Inc] = mw.w_floor[k];
                                    if (j == jmax)
                                    {
                                        switchon = false;
                                    }
                                    else if (!panels[i, j] && m_grid[i, j + 1] == 0)
                                    {
                                        switchon = false;
                                    }
                                }
                            }
                        }
                    }
                }
                //  Follow the grid co-ordinates the other way round:
                //  all X bars first, then all Y bars
                else
                {
                    //  X bars
                    bool switchon = false;
                    // With y_beam on, the roles swap: the pass up each column runs first and lets
                    // members run through crossings, like the row pass in the other order.
                    for (i = kmin; i <= kmax; i++)
                    {
                        for (j = jmin; j <= jmax; j++)
                        {
                            if (m_grid[i, j] > 0 && !switchon && m_grid[i, j + 1] > 0)
                            {
                                F_Inc++;
                                F_exist[F_Inc] = true;
                                switchon = true;
                                F_x1[F_Inc] = i * mw.module;
                                F_y1[F_Inc] = j * mw.module;
                                F_z1[F_Inc] = mw.w_floor[k];
                                F_ParmID[F_Inc] = mw.Parm_list.IndexOf("99102");
                                F_b[F_Inc] = 0.105;
                                if (k == 0)
                                {
                                    F_h[F_Inc] = 0.105;
                                }
                                else
                                {
                                    F_h[F_Inc] = mw.Fh;
                                }
                                F_SParmID1[F_Inc] = mw.Parm_list.IndexOf("99201");
                                F_SParmID2[F_Inc] = mw.Parm_list.IndexOf("99201");
                            }
                            else if (m_grid[i, j] > 0 && switchon)
                            {
                                F_x2[F_Inc] = i * mw.module;
                                F_y2[F_Inc] = j * mw.module;
                                F_z2[F_Inc] = mw.w_floor[k];
                                // The i > 0 test guards panels[i - 1, j]; on column 0 only
                                // panels[i, j] is checked.
                                if (i > 0)
                                {
                                    if (j == jmax)
                                    {
                                        switchon = false;
                                    }
                                    else if (!panels[i, j] && !panels[i - 1, j] && m_grid[i, j + 1] == 0)
                                    {
                                        switchon = false;
                                    }
                                }
                                else
                                {
                                    if (j == jmax)
                                    {
                                        switchon = false;
                                    }
                                    else if (!panels[i, j] && m_grid[i, j + 1] == 0)
                                    {
                                        switchon = false;
                                    }
                                }
                            }
                            else
                            {
                                // An empty point, or an occupied point that cannot open a member,
                                // leaves switchon off, so gaps always break members in this pass.
                                switchon = false;
                            }
                        }
                    }

                    //  Y bars
                    switchon = false;
                    for (j = jmin; j <= jmax; j++)
                    {
                        for (i = kmin; i <= kmax; i++)
                        {
                            // The row pass now comes second and takes the crossing rules, with x
                            // and y swapped.
                            if (m_grid[i, j] > 0 && !switchon && m_grid[i + 1, j] > 0)
                            {
                                F_Inc++;
                                F_exist[F_Inc] = true;
                                switchon = true;
                                F_x1[F_Inc] = i * mw.module;
                                F_y1[F_Inc] = j * mw.module;
                                F_z1[F_Inc] = mw.w_floor[k];
                                F_ParmID[F_Inc] = mw.Parm_list.IndexOf("99102");
                                F_b[F_Inc] = 0.105;
                                if (k == 0)
                                {
                                    F_h[F_Inc] = 0.105;
                                }
                                else
                                {
                                    F_h[F_Inc] = mw.Fh;
                                }
                                F_SParmID1[F_Inc] = mw.Parm_list.IndexOf("99201");
                                F_SParmID2[F_Inc] = mw.Parm_list.IndexOf("99201");
                            }
                            else if (j > 0)
                            {
                                // The j > 0 branch keeps m_grid[i, j - 1] in range. A point
                                // occupied above and below in y and ahead in x ends the member,
                                // and because m_grid[i + 1, j] is known to be occupied, the next
                                // member opens at the same point.
                                if (m_grid[i, j] > 0 && switchon && m_grid[i, j - 1] > 0 && m_grid[i, j + 1] > 0 && m_grid[i + 1, j] > 0)
                                {
                                    F_x2[F_Inc] = i * mw.module;
                                    F_y2[F_Inc] = j * mw.module;
                                    F_z2[F_Inc] = mw.w_floor[k];
                                    if (panels[i, j] || panels[i, j - 1] || m_grid[i + 1, j] != 0)
                                    {
                                        F_Inc++;
                                        F_exist[F_Inc] = true;
                                        F_x1[F_Inc] = i * mw.module;
                                        F_y1[F_Inc] = j * mw.module;
                                        F_z1[F_Inc] = mw.w_floor[k];
                                        F_ParmID[F_Inc] = mw.Parm_list.IndexOf("99102");
                                        F_b[F_Inc] = 0.105;
                                        if (k == 0)
                                        {
                                            F_h[F_Inc] = 0.105;
                                        }
                                        else
                                        {
                                            F_h[F_Inc] = mw.Fh;
                                        }
                                        F_SParmID1[F_Inc] = mw.Parm_list.IndexOf("99201");
                                        F_SParmID2[F_Inc] = mw.Parm_list.IndexOf("99201");
                                    }
                                    else
                                    {
                                        switchon = false;
                                    }
                                }
                                else if (m_grid[i, j] > 0 && switchon)
                                {
                                    // As in the column pass of the other order, a member may
                                    // bridge empty points after a flagged point. It ends at kmax,
                                    // at a dead end with no flag, or where it meets a crossing
                                    // that does not continue along x.
                                    F_x2[F_Inc] = i * mw.module;
                                    F_y2[F_Inc] = j * mw.module;
                                    F_z2[F_Inc] = mw.w_floor[k];
                                    if (i == kmax)
                                    {
                                        switchon = false;
                                    }
                                    else if (!panels[i, j] && !panels[i, j - 1] && m_grid[i + 1, j] == 0)
                                    {
                                        switchon = false;
                                    }
                                    else if (m_grid[i, j + 1] > 0 && m_grid[i, j - 1] > 0)
                                    {
                                        switchon = false;
                                    }
                                }
                            }
                            else
                            {
                                // Row 0 has no point below it, so crossings are not split there.
                                if (m_grid[i, j] > 0 && switchon)
                                {
                                    F_x2[F_Inc] = i * mw.module;
                                    F_y2[F_Inc] = j * mw.module;
                                    F_z2[F_Inc] = mw.w_floor[k];
                                    if (i == kmax)
                                    {
                                        switchon = false;
                                    }
                                    else if (!panels[i, j] && m_grid[i + 1, j] == 0)
                                    {
                                        switchon = false;
                                    }
                                }
                            }
                        }
                    }

                }
            }
            //  Remove the members whose end co-ordinates coincide

            for (i = 1; i <= F_Inc; i++)
            {
                // Once all levels are done, members whose squared length is under 0.001, meaning a
                // length under about 0.032, are flagged as not existing. They stay in the arrays,
                // and F_Inc is not reduced.
                if ((F_x1[i] - F_x2[i]) * (F_x1[i] - F_x2[i]) + (F_y1[i] - F_y2[i]) * (F_y1[i] - F_y2[i]) + ( F_z1[i]- F_z2[i]) * (F_z1[i] - F_z2[i]) < 0.001)
                {
                    F_exist[i] = false;
                }
            }

            //  Delete members covered by another on the same line

            for (i = 1; i <= F_Inc; i++)
            {
                // Each pair of still-existing members is compared once, with i before j.
                for (j = (i + 1); j <= F_Inc; j++)
                {
                    if (F_exist[i] && F_exist[j])
                    {
                        // A member runs along y when both ends share x and z and its y span is
                        // more than 0.001. The x values are compared exactly; this works for
                        // members built here because their coordinates all come from an index
                        // times the same module.
                        if (F_x1[i] == F_x2[i] && F_z1[i] == F_z2[i] && Math.Abs(F_y1[i] - F_y2[i]) > 0.001)
                        {
                            if (F_x1[j] == F_x2[j] && F_z1[j] == F_z2[j] && Math.Abs(F_y1[j] - F_y2[j]) > 0.001)
                            {
                                // Both members must lie on the same x, with their ends matched in
                                // either order.
                                if ((F_x1[i] == F_x1[j] && F_x2[i] == F_x2[j]) || (F_x1[i] == F_x2[j] && F_x2[i] == F_x1[j]))
                                {
                                    if (Math.Abs(F_z1[i] - F_z1[j]) < 0.001)
                                    {
                                        // If i's y range lies inside j's, i is dropped; otherwise,
                                        // if j's range lies inside i's, j is dropped. Equal ranges
                                        // drop i, the earlier member. Example: i from y 0 to 1.82
                                        // and j from 0 to 3.64 on the same line drop i. Ranges
                                        // that only partly overlap are both kept.
                                        if (Math.Min(F_y1[i], F_y2[i]) >= Math.Min(F_y1[j], F_y2[j])
                                            && Math.Max(F_y1[i], F_y2[i]) <= Math.Max(F_y1[j], F_y2[j]))
                                        {
                                            F_exist[i] = false;
                                        }
                                        else if (Math.Min(F_y1[i], F_y2[i]) <= Math.Min(F_y1[j], F_y2[j])
                                            && Math.Max(F_y1[i], F_y2[i]) >= Math.Max(F_y1[j], F_y2[j]))
                                        {
                                            F_exist[j] = false;
                                        }
                                    }
                                }
                            }
                        }
                        // This is the same check for members along x, with x and y swapped. One
                        // member cannot match both tests, since one needs zero y span and the
                        // other needs more than 0.001.
                        if (F_y1[i] == F_y2[i] && F_z1[i] == F_z2[i] && Math.Abs(F_x1[i] - F_x2[i]) > 0.001)
                        {
                            if (F_y1[j] == F_y2[j] && F_z1[j] == F_z2[j] && Math.Abs(F_x1[j] - F_x2[j]) > 0.001)
                            {
                                if ((F_y1[i] == F_y1[j] && F_y2[i] == F_y2[j]) || (F_y1[i] == F_y2[j] && F_y2[i] == F_y1[j]))
                                {
                                    if (Math.Abs(F_z1[i] - F_z1[j]) < 0.001)
                                    {
                                        if (Math.Min(F_x1[i], F_x2[i]) >= Math.Min(F_x1[j], F_x2[j])
                                            && Math.Max(F_x1[i], F_x2[i]) <= Math.Max(F_x1[j], F_x2[j]))
                                        {
                                            F_exist[i] = false;
                                        }
                                        else if (Math.Min(F_x1[i], F_x2[i]) <= Math.Min(F_x1[j], F_x2[j])
                                            && Math.Max(F_x1[i], F_x2[i]) >= Math.Max(F_x1[j], F_x2[j]))
                                        {
                                            F_exist[j] = false;
                                        }
                                    }
                                }
                            }
                        }


                    }
                }
            }
            // Undoes the halving made on entry, so callers see mw.module as it was before the
            // call.
            mw.module *= 2;
        }
    }
}
