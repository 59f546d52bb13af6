/*
 * Joins springs of types 1, 10 and 11 where they meet, working in place on the mw arrays and
 * appending springs and nodes past the SprInc and EleInc counts. A first pass finds a spring whose
 * start or end node lies strictly inside another such spring, splits that spring there with a new
 * node, and links the new node to the touching spring. The link is one type 3 spring, or, when the
 * touching spring differs from its start only along z, type 2 springs plus a second node and a
 * type 3 spring. A second pass takes spring ends carrying the value 1 in p1 or p2, which the first
 * pass writes at every split point, and links them the same way, without splitting, to ends of
 * springs from other units that coincide with them. When both ends already carry 1, the point goes
 * into the er_x, er_y and er_z lists instead. Last, each unit's nodes get equal shares of one mg
 * value.
 */
using System;

namespace wallstat1
{
    public partial class input
    {
        /// <summary>
        /// Springs and nodes are indexed from 1 up to SprInc and EleInc. New entries are written
        /// one past those counts without resizing, so every array must already have room for all
        /// the springs and nodes this method adds.
        /// </summary>
        public static void joint2()
        {
            int i, j, k = 0;
            int mg;
            double q;
            double check1, check2;
            bool isc = false;

            // SprOrg starts at the current spring count and is raised with every spring this first
            // pass adds, so both loops also reach springs appended while they run, including the
            // second half of a split spring.
            SprOrg = mw.SprInc;
            EleOrg = mw.EleInc;
            for (i = 1; i < (SprOrg + 1); i++)
            {
                // Every ordered pair is tried, so each spring is tested both as the one that may
                // be split (i) and as the one whose end may touch it (j).
                for (j = 1; j < (SprOrg + 1); j++)
                {
                    if (i != j)
                    {
                        // Springs of type 2 and 3, including those made below, fail this test, so
                        // they are never split and never act as the touching spring.
                        if (mw.typ[i] == 1 || mw.typ[i] == 10 || mw.typ[i] == 11)
                        {
                            if (mw.typ[j] == 1 || mw.typ[j] == 10 || mw.typ[j] == 11)
                            {
                                // A p1 of 2 on either spring keeps the pair out of both tests
                                // below.
                                if (mw.p1[i] != 2 && mw.p1[j] != 2)
                                {
                                    // The sum is the squared length of the cross product of i's
                                    // direction (S_i[i] to S_j[i]) with the vector from S_i[i] to
                                    // j's start node, and a value under 0.00001 puts j's start on
                                    // the line through i. For example, i from (0,0,0) to (4,0,0)
                                    // and j starting at (2,0,0) give a cross product of zero. The
                                    // value is not divided by i's length, so the bound applies to
                                    // this product and not to a distance.
                                    if ((((mw.y[mw.S_j[i]] - mw.y[mw.S_i[i]]) * (mw.z[mw.S_i[j]] - mw.z[mw.S_i[i]]) - (mw.z[mw.S_j[i]] - mw.z[mw.S_i[i]]) * (mw.y[mw.S_i[j]] - mw.y[mw.S_i[i]]))
                                        * ((mw.y[mw.S_j[i]] - mw.y[mw.S_i[i]]) * (mw.z[mw.S_i[j]] - mw.z[mw.S_i[i]]) - (mw.z[mw.S_j[i]] - mw.z[mw.S_i[i]]) * (mw.y[mw.S_i[j]] - mw.y[mw.S_i[i]]))
                                        + (((mw.z[mw.S_j[i]] - mw.z[mw.S_i[i]]) * (mw.x[mw.S_i[j]] - mw.x[mw.S_i[i]]) - (mw.x[mw.S_j[i]] - mw.x[mw.S_i[i]]) * (mw.z[mw.S_i[j]] - mw.z[mw.S_i[i]]))
                                        * ((mw.z[mw.S_j[i]] - mw.z[mw.S_i[i]]) * (mw.x[mw.S_i[j]] - mw.x[mw.S_i[i]]) - (mw.x[mw.S_j[i]] - mw.x[mw.S_i[i]]) * (mw.z[mw.S_i[j]] - mw.z[mw.S_i[i]])))
                                        + (((mw.x[mw.S_j[i]] - mw.x[mw.S_i[i]]) * (mw.y[mw.S_i[j]] - mw.y[mw.S_i[i]]) - (mw.y[mw.S_j[i]] - mw.y[mw.S_i[i]]) * (mw.x[mw.S_i[j]] - mw.x[mw.S_i[i]]))
                                        * ((mw.x[mw.S_j[i]] - mw.x[mw.S_i[i]]) * (mw.y[mw.S_i[j]] - mw.y[mw.S_i[i]]) - (mw.y[mw.S_j[i]] - mw.y[mw.S_i[i]]) * (mw.x[mw.S_i[j]] - mw.x[mw.S_i[i]])))) < 0.00001)
                                    {
                                        // Strict between-ness on any one axis keeps the point
                                        // inside the span, not at an end, whichever of S_i and
                                        // S_j is the greater on that axis.
                                        if ((mw.x[mw.S_i[j]] - mw.x[mw.S_i[i]]) * (mw.x[mw.S_i[j]] - mw.x[mw.S_j[i]]) < 0 || (mw.y[mw.S_i[j]] - mw.y[mw.S_i[i]]) * (mw.y[mw.S_i[j]] - mw.y[mw.S_j[i]]) < 0 || (mw.z[mw.S_i[j]] - mw.z[mw.S_i[i]]) * (mw.z[mw.S_i[j]] - mw.z[mw.S_j[i]]) < 0)
                                        {
                                            // Only a start on j with p1 of 0 leads to a split; any
                                            // other p1 value leaves i whole.
                                            if (mw.p1[j] == 0)
                                            {
                                                // The new node sits at j's start, but its unit, b,
                                                // h, mg and Side_ParmID come from i's start node, so
                                                // it belongs to i's unit.
                                                mw.EleInc = mw.EleInc + 1;

                                                mw.UnitID[mw.EleInc] = mw.UnitID[mw.S_i[i]];
                                                mw.x[mw.EleInc] = mw.x[mw.S_i[j]];
                                                mw.y[mw.EleInc] = mw.y[mw.S_i[j]];
                                                mw.z[mw.EleInc] = mw.z[mw.S_i[j]];
                                                mw.b[mw.EleInc] = mw.b[mw.S_i[i]];
                                                mw.h[mw.EleInc] = mw.h[mw.S_i[i]];
                                                mw.mg[mw.EleInc] = mw.mg[mw.S_i[i]];
                                                mw.Side_ParmID[mw.EleInc] = mw.Side_ParmID[mw.S_i[i]];

                                                // The split: i keeps its start and now ends at the
                                                // new node, and the new spring runs from the new
                                                // node to i's old end, taking i's old p2 and ParmID.
                                                // SprOrg rises with SprInc so the loops also reach
                                                // the new half.
                                                mw.SprInc = mw.SprInc + 1; SprOrg = SprOrg + 1;
                                                // S_j[i] must be read before it is replaced just
                                                // below, or the new half would run from the new node
                                                // to itself.
                                                mw.S_j[mw.SprInc] = mw.S_j[i];
                                                mw.S_j[i] = mw.EleInc;
                                                // p2[i] is copied to the new half before it is set
                                                // to 1, so the old value moves to the far end. Both
                                                // inner ends of the split carry 1 (p2 on i, p1 on
                                                // the new half), and the second pass looks for
                                                // exactly these values.
                                                mw.S_i[mw.SprInc] = mw.EleInc; mw.p2[mw.SprInc] = mw.p2[i]; mw.p2[i] = 1; mw.p1[mw.SprInc] = 1; mw.ParmID[mw.SprInc] = mw.ParmID[i];
                                                // Type 1 carries over; 10 and 11 both give 10 on the
                                                // new half.
                                                if (mw.typ[i] == 1)
                                                { mw.typ[mw.SprInc] = 1; } else { mw.typ[mw.SprInc] = 10; }


                                                // isc is true when j runs diagonally across two
                                                // axes, which is treated as a crossing brace. A
                                                // vertical j (only z differs) instead keeps isc
                                                // false and lifts j's start by half the height h of
                                                // member i. If no branch matches, isc stays true
                                                // and j is handled as diagonal.
                                                isc = true;
                                                // The z shift writes to j's start node itself, after
                                                // the new node was placed at its old height, so the
                                                // two end up half an h apart. For example, z of 3.0
                                                // and h of 0.4 on i's start node move j's start to
                                                // 3.2 while the new node stays at 3.0. Any other
                                                // spring using that node sees the shifted z as well,
                                                // because positions are stored per node.
                                                if (Math.Abs(mw.x[mw.S_j[j]] - mw.x[mw.S_i[j]]) > 0.0001 && Math.Abs(mw.z[mw.S_j[j]] - mw.z[mw.S_i[j]]) > 0.0001) { isc = true; }
                                                else if (Math.Abs(mw.y[mw.S_j[j]] - mw.y[mw.S_i[j]]) > 0.0001 && Math.Abs(mw.z[mw.S_j[j]] - mw.z[mw.S_i[j]]) > 0.0001) { isc = true; }
                                                else if (Math.Abs(mw.x[mw.S_j[j]] - mw.x[mw.S_i[j]]) > 0.0001 && Math.Abs(mw.y[mw.S_j[j]] - mw.y[mw.S_i[j]]) > 0.0001) { isc = true;}
                                                else if (Math.Abs(mw.z[mw.S_j[j]] - mw.z[mw.S_i[j]]) > 0.0001) { isc = false; mw.z[mw.S_i[j]] = mw.z[mw.S_i[j]] + mw.h[mw.S_i[i]] / 2; }

                                                if (isc == true)
                                                {
                                                    // Diagonal case: one type 3 spring links the new
                                                    // node to j's start, using j's side parameter.
                                                    // Parm_Sign2 for that parameter becomes Parm_Sign
                                                    // plus 100, or "301" if Parm_Sign is not numeric,
                                                    // as in the other branch.
                                                    mw.SprInc = mw.SprInc + 1; SprOrg = SprOrg + 1; mw.S_i[mw.SprInc] = mw.EleInc; mw.S_j[mw.SprInc] = mw.S_i[j]; mw.p1[mw.SprInc] = 0; mw.p2[mw.SprInc] = j;
                                                    mw.ParmID[mw.SprInc] = mw.Side_ParmID[mw.S_i[j]];
                                                    // Parm_Sign2 is indexed by parameter and not by
                                                    // spring, so every spring sharing this ParmID sees
                                                    // the change. For example, a Parm_Sign of "7" gives
                                                    // "107".
                                                    if (int.TryParse(mw.Parm_Sign[mw.ParmID[mw.SprInc]], out mg)) { mw.Parm_Sign2[mw.ParmID[mw.SprInc]] = (Int32.Parse(mw.Parm_Sign[mw.ParmID[mw.SprInc]]) + 100).ToString(); }
                                                    else { mw.Parm_Sign2[mw.ParmID[mw.SprInc]] = "301"; }
                                                    mw.typ[mw.SprInc] = 3;
                                                }
                                                else
                                                {
                                                    // In the vertical case a type 2 spring runs from the
                                                    // new node to j's start, with p1 of 1 and p2 holding
                                                    // j's index, using the Side_ParmID of j's start
                                                    // node.
                                                    mw.SprInc = mw.SprInc + 1; SprOrg = SprOrg + 1; mw.S_i[mw.SprInc] = mw.EleInc; mw.S_j[mw.SprInc] = mw.S_i[j]; mw.p1[mw.SprInc] = 1; mw.p2[mw.SprInc] = j;
                                                    mw.ParmID[mw.SprInc] = mw.Side_ParmID[mw.S_i[j]]; mw.typ[mw.SprInc] = 2;
                                                    // A positive Side_ParmIDb on j's start adds a second
                                                    // type 2 spring between the same two nodes, with p1
                                                    // and p2 of 0. A zero or negative value adds none.
                                                    if (mw.Side_ParmIDb[mw.S_i[j]] > 0)
                                                    {
                                                        mw.SprInc = mw.SprInc + 1; SprOrg = SprOrg + 1; mw.S_i[mw.SprInc] = mw.EleInc; mw.S_j[mw.SprInc] = mw.S_i[j]; mw.p1[mw.SprInc] = 0; mw.p2[mw.SprInc] = 0;
                                                        mw.ParmID[mw.SprInc] = mw.Side_ParmIDb[mw.S_i[j]]; mw.typ[mw.SprInc] = 2;
                                                    }

                                                    // A second node is made at the same point for j's
                                                    // unit, with j's size and mass, so the two units meet
                                                    // through a spring
                                                    // rather than sharing a node.
                                                    mw.EleInc = mw.EleInc + 1;

                                                    mw.UnitID[mw.EleInc] = mw.UnitID[mw.S_i[j]];
                                                    // The position is copied from the first new node
                                                    // (EleInc - 1), not from j's start node, whose z may
                                                    // have just been shifted.
                                                    mw.x[mw.EleInc] = mw.x[mw.EleInc - 1];
                                                    mw.y[mw.EleInc] = mw.y[mw.EleInc - 1];
                                                    mw.z[mw.EleInc] = mw.z[mw.EleInc - 1];
                                                    mw.b[mw.EleInc] = mw.b[mw.S_i[j]];
                                                    mw.h[mw.EleInc] = mw.h[mw.S_i[j]];
                                                    mw.mg[mw.EleInc] = mw.mg[mw.S_i[j]];

                                                    // This type 3 spring joins the two nodes at the same
                                                    // point, running from the first (EleInc - 1) to the
                                                    // second (EleInc), and takes its ParmID from j's
                                                    // start node.
                                                    mw.SprInc = mw.SprInc + 1; SprOrg = SprOrg + 1; mw.S_i[mw.SprInc] = mw.EleInc - 1; mw.S_j[mw.SprInc] = mw.EleInc; mw.p1[mw.SprInc] = 0; mw.p2[mw.SprInc] = j;
                                                    mw.ParmID[mw.SprInc] = mw.Side_ParmID[mw.S_i[j]];

                                                    if (int.TryParse(mw.Parm_Sign[mw.ParmID[mw.SprInc]], out mg)) { mw.Parm_Sign2[mw.ParmID[mw.SprInc]] = (Int32.Parse(mw.Parm_Sign[mw.ParmID[mw.SprInc]]) + 100).ToString(); }
                                                    else { mw.Parm_Sign2[mw.ParmID[mw.SprInc]] = "301"; }

                                                    mw.typ[mw.SprInc] = 3;
                                                    // This moves the start of the spring just before the
                                                    // type 3 one onto the second node. With no
                                                    // Side_ParmIDb spring, that is the type 2 spring;
                                                    // with one, only the Side_ParmIDb spring moves and
                                                    // the first type 2 spring stays on the first new
                                                    // node.
                                                    mw.S_i[mw.SprInc - 1] = mw.EleInc;

                                                }
                                            }
                                        }
                                    }

                                    // This is the same line test for j's end node, with a looser
                                    // bound of 0.0001. If the test above has already split i for
                                    // this j, S_j[i] now points at the new node, so this test sees
                                    // only the shortened i.
                                    if ((((mw.y[mw.S_j[i]] - mw.y[mw.S_i[i]]) * (mw.z[mw.S_j[j]] - mw.z[mw.S_i[i]]) - (mw.z[mw.S_j[i]] - mw.z[mw.S_i[i]]) * (mw.y[mw.S_j[j]] - mw.y[mw.S_i[i]])) * ((mw.y[mw.S_j[i]] - mw.y[mw.S_i[i]]) * (mw.z[mw.S_j[j]] - mw.z[mw.S_i[i]]) - (mw.z[mw.S_j[i]] - mw.z[mw.S_i[i]]) * (mw.y[mw.S_j[j]] - mw.y[mw.S_i[i]]))
                                        + ((mw.z[mw.S_j[i]] - mw.z[mw.S_i[i]]) * (mw.x[mw.S_j[j]] - mw.x[mw.S_i[i]]) - (mw.x[mw.S_j[i]] - mw.x[mw.S_i[i]]) * (mw.z[mw.S_j[j]] - mw.z[mw.S_i[i]])) * ((mw.z[mw.S_j[i]] - mw.z[mw.S_i[i]]) * (mw.x[mw.S_j[j]] - mw.x[mw.S_i[i]]) - (mw.x[mw.S_j[i]] - mw.x[mw.S_i[i]]) * (mw.z[mw.S_j[j]] - mw.z[mw.S_i[i]]))
                                        + ((mw.x[mw.S_j[i]] - mw.x[mw.S_i[i]]) * (mw.y[mw.S_j[j]] - mw.y[mw.S_i[i]]) - (mw.y[mw.S_j[i]] - mw.y[mw.S_i[i]]) * (mw.x[mw.S_j[j]] - mw.x[mw.S_i[i]])) * ((mw.x[mw.S_j[i]] - mw.x[mw.S_i[i]]) * (mw.y[mw.S_j[j]] - mw.y[mw.S_i[i]]) - (mw.y[mw.S_j[i]] - mw.y[mw.S_i[i]]) * (mw.x[mw.S_j[j]] - mw.x[mw.S_i[i]]))) < 0.0001)
                                    {
                                        // This is the same strict between test as above, applied
                                        // to j's end node against i's span as it stands now.
                                        if ((mw.x[mw.S_j[j]] - mw.x[mw.S_i[i]]) * (mw.x[mw.S_j[j]] - mw.x[mw.S_j[i]]) < 0 || (mw.y[mw.S_j[j]] - mw.y[mw.S_i[i]]) * (mw.y[mw.S_j[j]] - mw.y[mw.S_j[i]]) < 0 || (mw.z[mw.S_j[j]] - mw.z[mw.S_i[i]]) * (mw.z[mw.S_j[j]] - mw.z[mw.S_j[i]]) < 0)
                                        {
                                            // A split happens only when j's end has p2 of 0.
                                            if (mw.p2[j] == 0)
                                            {
                                                // This split mirrors the one above, but places the
                                                // new node at j's end node.
                                                mw.EleInc = mw.EleInc + 1;

                                                mw.UnitID[mw.EleInc] = mw.UnitID[mw.S_i[i]];
                                                mw.x[mw.EleInc] = mw.x[mw.S_j[j]];
                                                mw.y[mw.EleInc] = mw.y[mw.S_j[j]];
                                                mw.z[mw.EleInc] = mw.z[mw.S_j[j]];
                                                mw.b[mw.EleInc] = mw.b[mw.S_i[i]];
                                                mw.h[mw.EleInc] = mw.h[mw.S_i[i]];
                                                mw.mg[mw.EleInc] = mw.mg[mw.S_i[i]];
                                                mw.Side_ParmID[mw.EleInc] = mw.Side_ParmID[mw.S_i[i]];

                                                mw.SprInc = mw.SprInc + 1; SprOrg = SprOrg + 1;
                                                mw.S_j[mw.SprInc] = mw.S_j[i];
                                                mw.S_j[i] = mw.EleInc;
                                                mw.S_i[mw.SprInc] = mw.EleInc; mw.p1[mw.SprInc] = 1; mw.p2[mw.SprInc] = mw.p2[i]; mw.p2[i] = 1; mw.ParmID[mw.SprInc] = mw.ParmID[i];
                                                if (mw.typ[i] == 1)
                                                { mw.typ[mw.SprInc] = 1; } else { mw.typ[mw.SprInc] = 10; }


                                                // Here the vertical case lowers j's end node by half
                                                // of h of i's start node instead of raising j's
                                                // start. For example, z of 3.0 and h of 0.4 give
                                                // 2.8.
                                                isc = true;
                                                if (Math.Abs(mw.x[mw.S_j[j]] - mw.x[mw.S_i[j]]) > 0.0001 && Math.Abs(mw.z[mw.S_j[j]] - mw.z[mw.S_i[j]]) > 0.0001) { isc = true; }
                                                else if (Math.Abs(mw.y[mw.S_j[j]] - mw.y[mw.S_i[j]]) > 0.0001 && Math.Abs(mw.z[mw.S_j[j]] - mw.z[mw.S_i[j]]) > 0.0001) { isc = true; }
                                                else if (Math.Abs(mw.x[mw.S_j[j]] - mw.x[mw.S_i[j]]) > 0.0001 && Math.Abs(mw.y[mw.S_j[j]] - mw.y[mw.S_i[j]]) > 0.0001) { isc = true; }
                                                else if (Math.Abs(mw.z[mw.S_i[j]] - mw.z[mw.S_j[j]]) > 0.0001) { isc = false; mw.z[mw.S_j[j]] = mw.z[mw.S_j[j]] - mw.h[mw.S_i[i]] / 2; }

                                                if (isc == true)
                                                {
                                                    // A type 3 spring runs from the new node to j's end,
                                                    // but its ParmID still comes from j's start node,
                                                    // while the vertical branch below uses j's end
                                                    // node's values.
                                                    mw.SprInc = mw.SprInc + 1; SprOrg = SprOrg + 1; mw.S_i[mw.SprInc] = mw.EleInc; mw.S_j[mw.SprInc] = mw.S_j[j]; mw.p1[mw.SprInc] = 0; mw.p2[mw.SprInc] = j;
                                                    mw.ParmID[mw.SprInc] = mw.Side_ParmID[mw.S_i[j]]; if (int.TryParse(mw.Parm_Sign[mw.ParmID[mw.SprInc]], out mg)) { mw.Parm_Sign2[mw.ParmID[mw.SprInc]] = (Int32.Parse(mw.Parm_Sign[mw.ParmID[mw.SprInc]]) + 100).ToString(); } else { mw.Parm_Sign2[mw.ParmID[mw.SprInc]] = "301"; } mw.typ[mw.SprInc] = 3;
                                                }
                                                else
                                                {
                                                    // p1 is -1 here, where the start-node case sets 1;
                                                    // p2 again holds j's index.
                                                    mw.SprInc = mw.SprInc + 1; SprOrg = SprOrg + 1; mw.S_i[mw.SprInc] = mw.EleInc; mw.S_j[mw.SprInc] = mw.S_j[j]; mw.p1[mw.SprInc] = -1; mw.p2[mw.SprInc] = j;
                                                    mw.ParmID[mw.SprInc] = mw.Side_ParmID[mw.S_j[j]]; mw.typ[mw.SprInc] = 2;

                                                    // The second type 2 spring depends on Side_ParmIDb
                                                    // of j's end node.
                                                    if (mw.Side_ParmIDb[mw.S_j[j]] > 0)
                                                    {
                                                        mw.SprInc = mw.SprInc + 1; SprOrg = SprOrg + 1; mw.S_i[mw.SprInc] = mw.EleInc; mw.S_j[mw.SprInc] = mw.S_j[j]; mw.p1[mw.SprInc] = 0; mw.p2[mw.SprInc] = 0;
                                                        mw.ParmID[mw.SprInc] = mw.Side_ParmIDb[mw.S_j[j]]; mw.typ[mw.SprInc] = 2;
                                                    }

                                                    // The second node copies the first new node's
                                                    // position and takes the unit, b, h and mg of j's
                                                    // end node.
                                                    mw.EleInc = mw.EleInc + 1;

                                                    mw.UnitID[mw.EleInc] = mw.UnitID[mw.S_j[j]];
                                                    mw.x[mw.EleInc] = mw.x[mw.EleInc - 1];
                                                    mw.y[mw.EleInc] = mw.y[mw.EleInc - 1];
                                                    mw.z[mw.EleInc] = mw.z[mw.EleInc - 1];
                                                    mw.b[mw.EleInc] = mw.b[mw.S_j[j]];
                                                    mw.h[mw.EleInc] = mw.h[mw.S_j[j]];
                                                    mw.mg[mw.EleInc] = mw.mg[mw.S_j[j]];

                                                    // The type 3 spring between the two coincident nodes
                                                    // takes the Side_ParmID of j's end node.
                                                    mw.SprInc = mw.SprInc + 1; SprOrg = SprOrg + 1; mw.S_i[mw.SprInc] = mw.EleInc - 1; mw.S_j[mw.SprInc] = mw.EleInc; mw.p1[mw.SprInc] = 0; mw.p2[mw.SprInc] = j;
                                                    mw.ParmID[mw.SprInc] = mw.Side_ParmID[mw.S_j[j]];

                                                    if (int.TryParse(mw.Parm_Sign[mw.ParmID[mw.SprInc]], out mg)) { mw.Parm_Sign2[mw.ParmID[mw.SprInc]] = (Int32.Parse(mw.Parm_Sign[mw.ParmID[mw.SprInc]]) + 100).ToString(); }
                                                    else { mw.Parm_Sign2[mw.ParmID[mw.SprInc]] = "301"; }

                                                    mw.typ[mw.SprInc] = 3;
                                                    // As before, this moves the start of the spring just
                                                    // before the type 3 one onto the second node.
                                                    mw.S_i[mw.SprInc - 1] = mw.EleInc;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // From here on SprOrg stays fixed, because the second pass never raises it, so springs
            // it appends are not tested themselves.
            SprOrg = mw.SprInc;
            // Each spring may run both blocks below: the first for its start when p1 is 1, the
            // second for its end when p2 is 1.
            for (i = 1; i < (SprOrg + 1); i++)
            {
                if (mw.p1[i] == 1)
                {
                    if (mw.typ[i] == 1 || mw.typ[i] == 10 || mw.typ[i] == 11)
                    {
                        if (mw.p1[i] != 2)
                        {
                            for (j = 1; j < (SprOrg + 1); j++)
                            {
                                // check1 is the distance from i's start node to j's start node,
                                // and check2 is the distance to j's end node. Each counts as the
                                // same point when under 0.0001.
                                check1 = Math.Sqrt((mw.x[mw.S_i[i]] - mw.x[mw.S_i[j]]) * (mw.x[mw.S_i[i]] - mw.x[mw.S_i[j]])
                                    + (mw.y[mw.S_i[i]] - mw.y[mw.S_i[j]]) * (mw.y[mw.S_i[i]] - mw.y[mw.S_i[j]])
                                    + (mw.z[mw.S_i[i]] - mw.z[mw.S_i[j]]) * (mw.z[mw.S_i[i]] - mw.z[mw.S_i[j]]));

                                check2 = Math.Sqrt((mw.x[mw.S_i[i]] - mw.x[mw.S_j[j]]) * (mw.x[mw.S_i[i]] - mw.x[mw.S_j[j]])
                                + (mw.y[mw.S_i[i]] - mw.y[mw.S_j[j]]) * (mw.y[mw.S_i[i]] - mw.y[mw.S_j[j]])
                                + (mw.z[mw.S_i[i]] - mw.z[mw.S_j[j]]) * (mw.z[mw.S_i[i]] - mw.z[mw.S_j[j]]));


                                // Only ends of springs from different units are joined; matches
                                // within one unit are passed over.
                                if (Math.Abs(check1) < 0.0001 && i != j && mw.UnitID[mw.S_i[i]] != mw.UnitID[mw.S_i[j]])
                                {
                                    if (mw.typ[j] == 1 || mw.typ[j] == 10 || mw.typ[j] == 11)
                                    {
                                        if (mw.p1[j] != 2)
                                        {
                                            // When j's start also carries 1, i's start position is
                                            // appended to the er_x, er_y and er_z lists, er_Inc
                                            // rises by one, and no spring is added.
                                            if (mw.p1[j] == 1)
                                            {
                                                mw.er_Inc = mw.er_Inc + 1;
                                                mw.er_x[mw.er_Inc] = mw.x[mw.S_i[i]];
                                                mw.er_y[mw.er_Inc] = mw.y[mw.S_i[i]];
                                                mw.er_z[mw.er_Inc] = mw.z[mw.S_i[i]];
                                            }
                                            else
                                            {
                                                // The isc rule is the same as in the first pass; in
                                                // the vertical case j's start node rises by half of
                                                // h of i's start node.
                                                isc = true;
                                                if (Math.Abs(mw.x[mw.S_j[j]] - mw.x[mw.S_i[j]]) > 0.0001 && Math.Abs(mw.z[mw.S_j[j]] - mw.z[mw.S_i[j]]) > 0.0001) { isc = true; }
                                                else if (Math.Abs(mw.y[mw.S_j[j]] - mw.y[mw.S_i[j]]) > 0.0001 && Math.Abs(mw.z[mw.S_j[j]] - mw.z[mw.S_i[j]]) > 0.0001) { isc = true; }
                                                else if (Math.Abs(mw.x[mw.S_j[j]] - mw.x[mw.S_i[j]]) > 0.0001 && Math.Abs(mw.y[mw.S_j[j]] - mw.y[mw.S_i[j]]) > 0.0001) { isc = true; }
                                                else if (Math.Abs(mw.z[mw.S_j[j]] - mw.z[mw.S_i[j]]) > 0.0001) { isc = false; mw.z[mw.S_i[j]] = mw.z[mw.S_i[j]] + mw.h[mw.S_i[i]] / 2; }

                                                if (isc == true)
                                                {
                                                    // In the diagonal case i's existing start node is
                                                    // linked straight to j's start; no spring is split
                                                    // and no node is made in this pass.
                                                    mw.SprInc = mw.SprInc + 1; mw.S_i[mw.SprInc] = mw.S_i[i]; mw.S_j[mw.SprInc] = mw.S_i[j]; mw.p1[mw.SprInc] = 0; mw.p2[mw.SprInc] = j;
                                                    mw.ParmID[mw.SprInc] = mw.Side_ParmID[mw.S_i[j]]; if (int.TryParse(mw.Parm_Sign[mw.ParmID[mw.SprInc]], out mg)) { mw.Parm_Sign2[mw.ParmID[mw.SprInc]] = (Int32.Parse(mw.Parm_Sign[mw.ParmID[mw.SprInc]]) + 100).ToString(); } else { mw.Parm_Sign2[mw.ParmID[mw.SprInc]] = "301"; } mw.typ[mw.SprInc] = 3;
                                                }
                                                else
                                                {
                                                    // The vertical case mirrors the first pass, with i's
                                                    // start node in place of the split node. This pass
                                                    // does not raise SprOrg, so these springs lie beyond
                                                    // the j loop's range.
                                                    mw.SprInc = mw.SprInc + 1; mw.S_i[mw.SprInc] = mw.S_i[i]; mw.S_j[mw.SprInc] = mw.S_i[j]; mw.p1[mw.SprInc] = 1; mw.p2[mw.SprInc] = j;
                                                    mw.ParmID[mw.SprInc] = mw.Side_ParmID[mw.S_i[j]]; mw.typ[mw.SprInc] = 2;

                                                    if (mw.Side_ParmIDb[mw.S_i[j]] > 0)
                                                    {
                                                        mw.SprInc = mw.SprInc + 1; mw.S_i[mw.SprInc] = mw.S_i[i]; mw.S_j[mw.SprInc] = mw.S_i[j]; mw.p1[mw.SprInc] = 0; mw.p2[mw.SprInc] = 0;
                                                        mw.ParmID[mw.SprInc] = mw.Side_ParmIDb[mw.S_i[j]]; mw.typ[mw.SprInc] = 2;
                                                    }

                                                    // Copy of i's start node for j's unit, taking j's
                                                    // size and mass.
                                                    mw.EleInc = mw.EleInc + 1;

                                                    mw.UnitID[mw.EleInc] = mw.UnitID[mw.S_i[j]];
                                                    mw.x[mw.EleInc] = mw.x[mw.S_i[i]];
                                                    mw.y[mw.EleInc] = mw.y[mw.S_i[i]];
                                                    mw.z[mw.EleInc] = mw.z[mw.S_i[i]];
                                                    mw.b[mw.EleInc] = mw.b[mw.S_i[j]];
                                                    mw.h[mw.EleInc] = mw.h[mw.S_i[j]];
                                                    mw.mg[mw.EleInc] = mw.mg[mw.S_i[j]];

                                                    // The type 3 spring runs from i's start node to the
                                                    // copy, and the following step moves the previous
                                                    // spring onto the copy as in the first pass.
                                                    mw.SprInc = mw.SprInc + 1; mw.S_i[mw.SprInc] = mw.S_i[i]; mw.S_j[mw.SprInc] = mw.EleInc; mw.p1[mw.SprInc] = 0; mw.p2[mw.SprInc] = j;
                                                    mw.ParmID[mw.SprInc] = mw.Side_ParmID[mw.S_i[j]];
                                                    if (int.TryParse(mw.Parm_Sign[mw.ParmID[mw.SprInc]], out mg)) { mw.Parm_Sign2[mw.ParmID[mw.SprInc]] = (Int32.Parse(mw.Parm_Sign[mw.ParmID[mw.SprInc]]) + 100).ToString(); }
                                                    else { mw.Parm_Sign2[mw.ParmID[mw.SprInc]] = "301"; }

                                                    mw.typ[mw.SprInc] = 3;
                                                    mw.S_i[mw.SprInc - 1] = mw.EleInc;
                                                }
                                            }
                                            // continue skips the check2 test for this j, so a j
                                            // whose start has matched is not also joined at its
                                            // end. It is reached only when j is of a listed type
                                            // and its p1 is not 2; otherwise check2 is still
                                            // tried.
                                            continue;
                                        }
                                    }
                                }

                                // This handles i's start meeting j's end, where p2 of j decides
                                // whether the point is only recorded.
                                if (Math.Abs(check2) < 0.0001 && i != j && mw.UnitID[mw.S_i[i]] != mw.UnitID[mw.S_j[j]])
                                {
                                    if (mw.typ[j] == 1 || mw.typ[j] == 10 || mw.typ[j] == 11)
                                    {
                                        if (mw.p1[j] != 2)
                                        {
                                            // When j's end already carries 1, i's start position
                                            // is recorded and no spring is added.
                                            if (mw.p2[j] == 1)
                                            {
                                                mw.er_Inc = mw.er_Inc + 1;
                                                mw.er_x[mw.er_Inc] = mw.x[mw.S_i[i]];
                                                mw.er_y[mw.er_Inc] = mw.y[mw.S_i[i]];
                                                mw.er_z[mw.er_Inc] = mw.z[mw.S_i[i]];
                                            }
                                            else
                                            {
                                                // In the vertical case j's end node is lowered by
                                                // half of h of i's start node.
                                                isc = true;
                                                if (Math.Abs(mw.x[mw.S_j[j]] - mw.x[mw.S_i[j]]) > 0.0001 && Math.Abs(mw.z[mw.S_j[j]] - mw.z[mw.S_i[j]]) > 0.0001) { isc = true; }
                                                else if (Math.Abs(mw.y[mw.S_j[j]] - mw.y[mw.S_i[j]]) > 0.0001 && Math.Abs(mw.z[mw.S_j[j]] - mw.z[mw.S_i[j]]) > 0.0001) { isc = true; }
                                                else if (Math.Abs(mw.x[mw.S_j[j]] - mw.x[mw.S_i[j]]) > 0.0001 && Math.Abs(mw.y[mw.S_j[j]] - mw.y[mw.S_i[j]]) > 0.0001) { isc = true; }
                                                else if (Math.Abs(mw.z[mw.S_j[j]] - mw.z[mw.S_i[j]]) > 0.0001) { isc = false; mw.z[mw.S_j[j]] = mw.z[mw.S_j[j]] - mw.h[mw.S_i[i]] / 2; }

                                                if (isc == true)
                                                {
                                                    mw.SprInc = mw.SprInc + 1; mw.S_i[mw.SprInc] = mw.S_i[i]; mw.S_j[mw.SprInc] = mw.S_j[j]; mw.p1[mw.SprInc] = 0; mw.p2[mw.SprInc] = j;
                                                    // Uses Side_ParmID of j's start node while the other
                                                    // branch below uses j's far node; a non-numeric
                                                    // Parm_Sign gives "301".
                                                    mw.ParmID[mw.SprInc] = mw.Side_ParmID[mw.S_i[j]]; if (int.TryParse(mw.Parm_Sign[mw.ParmID[mw.SprInc]], out mg)) { mw.Parm_Sign2[mw.ParmID[mw.SprInc]] = (Int32.Parse(mw.Parm_Sign[mw.ParmID[mw.SprInc]]) + 100).ToString(); } else { mw.Parm_Sign2[mw.ParmID[mw.SprInc]] = "301"; } mw.typ[mw.SprInc] = 3;
                                                }
                                                else
                                                {
                                                    // As in the first pass, p1 is -1 for the link to j's
                                                    // end, and ParmID and Side_ParmIDb come from j's end
                                                    // node.
                                                    mw.SprInc = mw.SprInc + 1; mw.S_i[mw.SprInc] = mw.S_i[i]; mw.S_j[mw.SprInc] = mw.S_j[j]; mw.p1[mw.SprInc] = -1; mw.p2[mw.SprInc] = j;
                                                    mw.ParmID[mw.SprInc] = mw.Side_ParmID[mw.S_j[j]]; mw.typ[mw.SprInc] = 2;

                                                    if (mw.Side_ParmIDb[mw.S_j[j]] > 0)
                                                    {
                                                        mw.SprInc = mw.SprInc + 1; mw.S_i[mw.SprInc] = mw.S_i[i]; mw.S_j[mw.SprInc] = mw.S_j[j]; mw.p1[mw.SprInc] = 0; mw.p2[mw.SprInc] = 0;
                                                        mw.ParmID[mw.SprInc] = mw.Side_ParmIDb[mw.S_j[j]]; mw.typ[mw.SprInc] = 2;
                                                    }

                                                    mw.EleInc = mw.EleInc + 1;

                                                    // The copy sits at i's start position but takes the
                                                    // unit, b, h and mg of j's end node.
                                                    mw.UnitID[mw.EleInc] = mw.UnitID[mw.S_j[j]];
                                                    mw.x[mw.EleInc] = mw.x[mw.S_i[i]];
                                                    mw.y[mw.EleInc] = mw.y[mw.S_i[i]];
                                                    mw.z[mw.EleInc] = mw.z[mw.S_i[i]];
                                                    mw.b[mw.EleInc] = mw.b[mw.S_j[j]];
                                                    mw.h[mw.EleInc] = mw.h[mw.S_j[j]];
                                                    mw.mg[mw.EleInc] = mw.mg[mw.S_j[j]];

                                                    mw.SprInc = mw.SprInc + 1; mw.S_i[mw.SprInc] = mw.S_i[i]; mw.S_j[mw.SprInc] = mw.EleInc; mw.p1[mw.SprInc] = 0; mw.p2[mw.SprInc] = j;
                                                    mw.ParmID[mw.SprInc] = mw.Side_ParmID[mw.S_j[j]];
                                                    if (int.TryParse(mw.Parm_Sign[mw.ParmID[mw.SprInc]], out mg)) { mw.Parm_Sign2[mw.ParmID[mw.SprInc]] = (Int32.Parse(mw.Parm_Sign[mw.ParmID[mw.SprInc]]) + 100).ToString(); }
                                                    else { mw.Parm_Sign2[mw.ParmID[mw.SprInc]] = "301"; }

                                                    mw.typ[mw.SprInc] = 3;
                                                    // This moves the previous spring's start onto the
                                                    // copy, so the copy sits between that spring and i's
                                                    // start node.
                                                    mw.S_i[mw.SprInc - 1] = mw.EleInc;
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                        }
                    }
                }

                // The same search is made from i's end node (S_j[i]) when p2 is 1, as for the
                // first halves left by a split.
                if (mw.p2[i] == 1)
                {
                    if (mw.typ[i] == 1 || mw.typ[i] == 10 || mw.typ[i] == 11)
                    {
                        if (mw.p1[i] != 2)
                        {
                            for (j = 1; j < (SprOrg + 1); j++)
                            {
                                // These distances are measured from i's end node to j's start
                                // (check1) and to j's end (check2).
                                check1 = Math.Sqrt((mw.x[mw.S_j[i]] - mw.x[mw.S_i[j]]) * (mw.x[mw.S_j[i]] - mw.x[mw.S_i[j]])
                                    + (mw.y[mw.S_j[i]] - mw.y[mw.S_i[j]]) * (mw.y[mw.S_j[i]] - mw.y[mw.S_i[j]])
                                    + (mw.z[mw.S_j[i]] - mw.z[mw.S_i[j]]) * (mw.z[mw.S_j[i]] - mw.z[mw.S_i[j]]));

                                check2 = Math.Sqrt((mw.x[mw.S_j[i]] - mw.x[mw.S_j[j]]) * (mw.x[mw.S_j[i]] - mw.x[mw.S_j[j]])
                                    + (mw.y[mw.S_j[i]] - mw.y[mw.S_j[j]]) * (mw.y[mw.S_j[i]] - mw.y[mw.S_j[j]])
                                    + (mw.z[mw.S_j[i]] - mw.z[mw.S_j[j]]) * (mw.z[mw.S_j[i]] - mw.z[mw.S_j[j]]));


                                // As before, only ends of springs from different units are joined.
                                if (Math.Abs(check1) < 0.0001 && i != j && mw.UnitID[mw.S_j[i]] != mw.UnitID[mw.S_i[j]])
                                {
                                    if (mw.typ[j] == 1 || mw.typ[j] == 10 || mw.typ[j] == 11)
                                    {
                                        if (mw.p1[j] != 2)
                                        {
                                            // The recorded position is that of i's end node.
                                            if (mw.p1[j] == 1)
                                            {
                                                mw.er_Inc = mw.er_Inc + 1;
                                                mw.er_x[mw.er_Inc] = mw.x[mw.S_j[i]];
                                                mw.er_y[mw.er_Inc] = mw.y[mw.S_j[i]];
                                                mw.er_z[mw.er_Inc] = mw.z[mw.S_j[i]];
                                            }
                                            else
                                            {
                                                // In the vertical case j's start node rises by half
                                                // of h of i's end node, not of its start node.
                                                isc = true;
                                                if (Math.Abs(mw.x[mw.S_j[j]] - mw.x[mw.S_i[j]]) > 0.0001 && Math.Abs(mw.z[mw.S_j[j]] - mw.z[mw.S_i[j]]) > 0.0001) { isc = true; }
                                                else if (Math.Abs(mw.y[mw.S_j[j]] - mw.y[mw.S_i[j]]) > 0.0001 && Math.Abs(mw.z[mw.S_j[j]] - mw.z[mw.S_i[j]]) > 0.0001) { isc = true; }
                                                else if (Math.Abs(mw.x[mw.S_j[j]] - mw.x[mw.S_i[j]]) > 0.0001 && Math.Abs(mw.y[mw.S_j[j]] - mw.y[mw.S_i[j]]) > 0.0001) { isc = true; }
                                                else if (Math.Abs(mw.z[mw.S_j[j]] - mw.z[mw.S_i[j]]) > 0.0001) { isc = false; mw.z[mw.S_i[j]] = mw.z[mw.S_i[j]] + mw.h[mw.S_j[i]] / 2; }

                                                if (isc == true)
                                                {
                                                    // i's end node is linked straight to j's start by a
                                                    // type 3 spring that uses the Side_ParmID of j's
                                                    // start node.
                                                    mw.SprInc = mw.SprInc + 1; mw.S_i[mw.SprInc] = mw.S_j[i]; mw.S_j[mw.SprInc] = mw.S_i[j]; mw.p1[mw.SprInc] = 0; mw.p2[mw.SprInc] = j;
                                                    mw.ParmID[mw.SprInc] = mw.Side_ParmID[mw.S_i[j]];
                                                    if (int.TryParse(mw.Parm_Sign[mw.ParmID[mw.SprInc]], out mg)) { mw.Parm_Sign2[mw.ParmID[mw.SprInc]] = (Int32.Parse(mw.Parm_Sign[mw.ParmID[mw.SprInc]]) + 100).ToString(); } else { mw.Parm_Sign2[mw.ParmID[mw.SprInc]] = "301"; }
                                                    mw.typ[mw.SprInc] = 3;
                                                }
                                                else
                                                {
                                                    // The vertical case uses i's end node in place of
                                                    // its start; otherwise it follows the block above.
                                                    mw.SprInc = mw.SprInc + 1; mw.S_i[mw.SprInc] = mw.S_j[i]; mw.S_j[mw.SprInc] = mw.S_i[j]; mw.p1[mw.SprInc] = 1; mw.p2[mw.SprInc] = j;
                                                    mw.ParmID[mw.SprInc] = mw.Side_ParmID[mw.S_i[j]]; mw.typ[mw.SprInc] = 2;

                                                    if (mw.Side_ParmIDb[mw.S_i[j]] > 0)
                                                    {
                                                        mw.SprInc = mw.SprInc + 1; mw.S_i[mw.SprInc] = mw.S_j[i]; mw.S_j[mw.SprInc] = mw.S_i[j]; mw.p1[mw.SprInc] = 0; mw.p2[mw.SprInc] = 0;
                                                        mw.ParmID[mw.SprInc] = mw.Side_ParmIDb[mw.S_i[j]]; mw.typ[mw.SprInc] = 2;
                                                    }

                                                    mw.EleInc = mw.EleInc + 1;

                                                    mw.UnitID[mw.EleInc] = mw.UnitID[mw.S_i[j]];
                                                    mw.x[mw.EleInc] = mw.x[mw.S_j[i]];
                                                    mw.y[mw.EleInc] = mw.y[mw.S_j[i]];
                                                    mw.z[mw.EleInc] = mw.z[mw.S_j[i]];
                                                    mw.b[mw.EleInc] = mw.b[mw.S_i[j]];
                                                    mw.h[mw.EleInc] = mw.h[mw.S_i[j]];
                                                    mw.mg[mw.EleInc] = mw.mg[mw.S_i[j]];

                                                    mw.SprInc = mw.SprInc + 1; mw.S_i[mw.SprInc] = mw.S_j[i]; mw.S_j[mw.SprInc] = mw.EleInc; mw.p1[mw.SprInc] = 0; mw.p2[mw.SprInc] = j;
                                                    mw.ParmID[mw.SprInc] = mw.Side_ParmID[mw.S_i[j]];
                                                    if (int.TryParse(mw.Parm_Sign[mw.ParmID[mw.SprInc]], out mg)) { mw.Parm_Sign2[mw.ParmID[mw.SprInc]] = (Int32.Parse(mw.Parm_Sign[mw.ParmID[mw.SprInc]]) + 100).ToString(); }
                                                    else { mw.Parm_Sign2[mw.ParmID[mw.SprInc]] = "301"; }


                                                    mw.typ[mw.SprInc] = 3;
                                                    mw.S_i[mw.SprInc - 1] = mw.EleInc;
                                                }
                                            }
                                            // As in the block above, continue keeps a start match
                                            // from also being tried at j's end.
                                            continue;
                                        }
                                    }
                                }

                                // This handles i's end meeting j's end; p2 of j decides whether
                                // the point is only recorded.
                                if (Math.Abs(check2) < 0.0001 && i != j && mw.UnitID[mw.S_j[i]] != mw.UnitID[mw.S_j[j]])
                                {
                                    if (mw.typ[j] == 1 || mw.typ[j] == 10 || mw.typ[j] == 11)
                                    {
                                        if (mw.p1[j] != 2)
                                        {
                                            if (mw.p2[j] == 1)
                                            {
                                                mw.er_Inc = mw.er_Inc + 1;
                                                mw.er_x[mw.er_Inc] = mw.x[mw.S_j[i]];
                                                mw.er_y[mw.er_Inc] = mw.y[mw.S_j[i]];
                                                mw.er_z[mw.er_Inc] = mw.z[mw.S_j[i]];
                                            }
                                            else
                                            {
                                                isc = true;
                                                // This chain has no test for x and y differing
                                                // together, but such a j matches no branch and keeps
                                                // isc true, so the result is the same as in the
                                                // other chains. The vertical case lowers j's end
                                                // node by half of h of i's end node.
                                                if (Math.Abs(mw.x[mw.S_j[j]] - mw.x[mw.S_i[j]]) > 0.0001 && Math.Abs(mw.z[mw.S_j[j]] - mw.z[mw.S_i[j]]) > 0.0001) { isc = true; }
                                                else if (Math.Abs(mw.y[mw.S_j[j]] - mw.y[mw.S_i[j]]) > 0.0001 && Math.Abs(mw.z[mw.S_j[j]] - mw.z[mw.S_i[j]]) > 0.0001) { isc = true; }
                                                else if (Math.Abs(mw.z[mw.S_j[j]] - mw.z[mw.S_i[j]]) > 0.0001) { isc = false; mw.z[mw.S_j[j]] = mw.z[mw.S_j[j]] - mw.h[mw.S_j[i]] / 2; }

                                                if (isc == true)
                                                {
                                                    // The type 3 spring to j's end takes its ParmID from
                                                    // j's start node.
                                                    mw.SprInc = mw.SprInc + 1; mw.S_i[mw.SprInc] = mw.S_j[i]; mw.S_j[mw.SprInc] = mw.S_j[j]; mw.p1[mw.SprInc] = 0; mw.p2[mw.SprInc] = j;
                                                    mw.ParmID[mw.SprInc] = mw.Side_ParmID[mw.S_i[j]];
                                                    if (int.TryParse(mw.Parm_Sign[mw.ParmID[mw.SprInc]], out mg)) { mw.Parm_Sign2[mw.ParmID[mw.SprInc]] = (Int32.Parse(mw.Parm_Sign[mw.ParmID[mw.SprInc]]) + 100).ToString(); }
                                                    else { mw.Parm_Sign2[mw.ParmID[mw.SprInc]] = "301"; }
                                                    mw.typ[mw.SprInc] = 3;
                                                }
                                                else
                                                {
                                                    // The link runs from i's end node to j's end node
                                                    // with p1 of -1, using j's end node's Side_ParmID.
                                                    mw.SprInc = mw.SprInc + 1; mw.S_i[mw.SprInc] = mw.S_j[i]; mw.S_j[mw.SprInc] = mw.S_j[j]; mw.p1[mw.SprInc] = -1; mw.p2[mw.SprInc] = j;
                                                    mw.ParmID[mw.SprInc] = mw.Side_ParmID[mw.S_j[j]]; mw.typ[mw.SprInc] = 2;

                                                    if (mw.Side_ParmIDb[mw.S_j[j]] > 0)
                                                    {
                                                        mw.SprInc = mw.SprInc + 1; mw.S_i[mw.SprInc] = mw.S_j[i]; mw.S_j[mw.SprInc] = mw.S_j[j]; mw.p1[mw.SprInc] = 0; mw.p2[mw.SprInc] = 0;
                                                        mw.ParmID[mw.SprInc] = mw.Side_ParmIDb[mw.S_j[j]]; mw.typ[mw.SprInc] = 2;
                                                    }

                                                    mw.EleInc = mw.EleInc + 1;

                                                    // The copy sits at i's end position with the unit,
                                                    // b, h and mg of j's end node.
                                                    mw.UnitID[mw.EleInc] = mw.UnitID[mw.S_j[j]];
                                                    mw.x[mw.EleInc] = mw.x[mw.S_j[i]];
                                                    mw.y[mw.EleInc] = mw.y[mw.S_j[i]];
                                                    mw.z[mw.EleInc] = mw.z[mw.S_j[i]];
                                                    mw.b[mw.EleInc] = mw.b[mw.S_j[j]];
                                                    mw.h[mw.EleInc] = mw.h[mw.S_j[j]];
                                                    mw.mg[mw.EleInc] = mw.mg[mw.S_j[j]];

                                                    mw.SprInc = mw.SprInc + 1; mw.S_i[mw.SprInc] = mw.S_j[i]; mw.S_j[mw.SprInc] = mw.EleInc; mw.p1[mw.SprInc] = 0; mw.p2[mw.SprInc] = j;
                                                    mw.ParmID[mw.SprInc] = mw.Side_ParmID[mw.S_j[j]];
                                                    if (int.TryParse(mw.Parm_Sign[mw.ParmID[mw.SprInc]], out mg)) { mw.Parm_Sign2[mw.ParmID[mw.SprInc]] = (Int32.Parse(mw.Parm_Sign[mw.ParmID[mw.SprInc]]) + 100).ToString(); }
                                                    else { mw.Parm_Sign2[mw.ParmID[mw.SprInc]] = "301"; }

                                                    mw.typ[mw.SprInc] = 3;
                                                    // This moves the previous spring's start onto the
                                                    // copy, as in the other vertical cases.
                                                    mw.S_i[mw.SprInc - 1] = mw.EleInc;
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                        }
                    }
                }


            }
            // SprOrg and EleOrg are left equal to the final counts after both passes.
            SprOrg = mw.SprInc;
            EleOrg = mw.EleInc;

            int[] idn2;
            // idn2 lists, from index 1, the node numbers of the unit being handled. Its size of
            // EleInc + 1 fits the case where a single unit owns every node.
            idn2 = new int[mw.EleInc + 1];
            q = 0;

            // Units are numbered from 1 to unit_number; a node whose UnitID lies outside that
            // range keeps its mg.
            for (i = 1; i < (unit_number + 1); i++)
            {

                // k counts the nodes found for this unit and is reset for each unit.
                k = 0;
                for (j = 1; j < (mw.EleInc + 1); j++)
                {
                    if (mw.UnitID[j] == i)
                    {
                        // q takes the mg of each matching node in turn, so after the scan it holds
                        // the value of the unit's highest-numbered node, not a total.
                        q = mw.mg[j];
                        k = k + 1;
                        idn2[k] = j;
                    }

                }
                // For example, if unit 2 owns nodes 4, 7 and 9 and mg[9] is 12, then k is 3 and
                // all three nodes are set to 4. A unit with no nodes leaves k at 0, so this loop
                // does not run and no division by zero occurs.
                for (j = 1; j < (k + 1); j++)
                {
                    mw.mg[idn2[j]] = q / k;
                }
            }

        }
    }
}
