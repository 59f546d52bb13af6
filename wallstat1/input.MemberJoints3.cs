/*
 * Cuts bars at points where another bar's end lies strictly inside them and links the two with
 * added springs, then links bar ends that coincide across different UnitID groups, and finally
 * rewrites mg for each unit. Pass one tests every pair of bars (typ 1, 10 or 11) and sets end
 * flags in p1 and p2 at each cut. Pass two reads those flags, adding springs or appending the
 * point through er_Inc. All state is held in mw's 1-based arrays, which grow through EleInc and
 * SprInc, and in the class fields SprOrg and EleOrg.
 */
using System;
using System.Windows.Forms;


namespace wallstat1
{
    public partial class input
    {
        /// <summary>
        /// Works in place on mw's arrays, all used from index 1. Every array indexed by EleInc or
        /// SprInc needs room for the entries this method appends, and nothing here checks or
        /// resizes them. Pass one raises SprOrg with SprInc, so its loops also visit the pieces it
        /// creates. Pass two fixes its bound before it starts. Pass three walks every element once
        /// for each unit.
        /// </summary>
        public static  void joint3()
        {
            // i is the outer spring index and i1 the spring compared with it. Both are reused by
            // all three passes.
            int i, i1;
            // In pass two, len holds the distance to i1's second node; len1 is declared per
            // iteration beside it.
            double len;

            // flag chooses between one spring (true) and a group of two or three springs (false)
            // at each joint. It is shared by every branch, so a branch that does not assign it
            // keeps the value left by an earlier joint.
            bool flag = false;


            // SprOrg starts at the current spring count and rises with every spring that pass one
            // appends, so the while conditions below also take in the new pieces.
            SprOrg = mw.SprInc;
            // EleOrg records the element count on entry; it is refreshed after the passes have
            // added nodes.
            EleOrg = mw.EleInc;


            // Pass one: for every ordered pair of distinct bars, test whether bar i1's first node,
            // and then its second node, lies strictly inside bar i.
            i = 1;
            while (i < SprOrg + 1)
            {

                //바와 바 연결 번호 4개 세우기 


                i1 = 1;
                // i1 runs over the same growing range, so a piece split off bar i can itself come
                // up as i1, or later as i, and be tested against other bars.
                while (i1 < SprOrg + 1)
                {
                    // A bar is never tested against itself; without this check its own end nodes
                    // would be compared with it.
                    if (i != i1)
                    {

                        // Only springs with typ 1, 10 or 11 count as bars here, so the typ 210,
                        // 220 and 3 springs added below are skipped by both loops.
                        if (mw.typ[i] == 1 || mw.typ[i] == 10 || mw.typ[i] == 11)
                        {
                            if (mw.typ[i1] == 1 || mw.typ[i1] == 10 || mw.typ[i1] == 11)
                            {
                                // A spring whose p1 is 2 takes no part in pass one, either as the
                                // bar being cut or as the bar touching it.
                                if (mw.p1[i] != 2 && mw.p1[i1] != 2)

                                {


                                    // Collinearity test: the squared length of the cross product
                                    // of bar i's direction (second node minus first node) with the
                                    // vector from bar i's first node to i1's first node. This
                                    // equals the squared bar length times the squared distance of
                                    // the point from the line, so the 1e-05 bound is tighter for
                                    // longer bars. Example: for bar (0,0,0)-(2,0,0), point
                                    // (1,0.001,0) gives the cross product (0,0,0.002), or 4e-6,
                                    // and passes. Point (1,0.002,0) gives 1.6e-5 and fails.
                                    if (((mw.y[mw.S_j[i]] - mw.y[mw.S_i[i]]) * (mw.z[mw.S_i[i1]] - mw.z[mw.S_i[i]]) - (mw.z[mw.S_j[i]] - mw.z[mw.S_i[i]]) * (mw.y[mw.S_i[i1]] - mw.y[mw.S_i[i]])) * ((mw.y[mw.S_j[i]] - mw.y[mw.S_i[i]]) * (mw.z[mw.S_i[i1]] - mw.z[mw.S_i[i]]) - (mw.z[mw.S_j[i]] - mw.z[mw.S_i[i]]) * (mw.y[mw.S_i[i1]] - mw.y[mw.S_i[i]])) +
                                       ((mw.z[mw.S_j[i]] - mw.z[mw.S_i[i]]) * (mw.x[mw.S_i[i1]] - mw.x[mw.S_i[i]]) - (mw.x[mw.S_j[i]] - mw.x[mw.S_i[i]]) * (mw.z[mw.S_i[i1]] - mw.z[mw.S_i[i]])) * ((mw.z[mw.S_j[i]] - mw.z[mw.S_i[i]]) * (mw.x[mw.S_i[i1]] - mw.x[mw.S_i[i]]) - (mw.x[mw.S_j[i]] - mw.x[mw.S_i[i]]) * (mw.z[mw.S_i[i1]] - mw.z[mw.S_i[i]])) +
                                       ((mw.x[mw.S_j[i]] - mw.x[mw.S_i[i]]) * (mw.y[mw.S_i[i1]] - mw.y[mw.S_i[i]]) - (mw.y[mw.S_j[i]] - mw.y[mw.S_i[i]]) * (mw.x[mw.S_i[i1]] - mw.x[mw.S_i[i]])) * ((mw.x[mw.S_j[i]] - mw.x[mw.S_i[i]]) * (mw.y[mw.S_i[i1]] - mw.y[mw.S_i[i]]) - (mw.y[mw.S_j[i]] - mw.y[mw.S_i[i]]) * (mw.x[mw.S_i[i1]] - mw.x[mw.S_i[i]])) < 1e-05)
                                    {

                                        // Strictly-between test, done axis by axis. An axis
                                        // passes when the point's coordinate lies strictly between
                                        // S_i's and S_j's, whichever of them is greater. A point
                                        // exactly on bar i's end
                                        // node fails the test and is left to pass 2.
                                        if ((mw.x[mw.S_i[i1]] - mw.x[mw.S_i[i]]) * (mw.x[mw.S_i[i1]] - mw.x[mw.S_j[i]]) < 0 || (mw.y[mw.S_i[i1]] - mw.y[mw.S_i[i]]) * (mw.y[mw.S_i[i1]] - mw.y[mw.S_j[i]]) < 0 || (mw.z[mw.S_i[i1]] - mw.z[mw.S_i[i]]) * (mw.z[mw.S_i[i1]] - mw.z[mw.S_j[i]]) < 0)
                                        {

                                            //bar2 _bar1 2nd begin
                                            if (mw.p1[i1] == 0)
                                            {
                                                // This runs only when p1 of i1 is 0. A new element
                                                // is appended at i1's first node, copied before any
                                                // shift below, and it becomes the point where bar i
                                                // is cut.
                                                mw.EleInc = mw.EleInc + 1;
                                                // The new node takes its UnitID from bar i's first
                                                // node. Pass two and the mg step therefore treat it
                                                // as part of bar i's unit.
                                                mw.UnitID[mw.EleInc] = mw.UnitID[mw.S_i[i]];
                                                mw.x[mw.EleInc] = mw.x[mw.S_i[i1]];
                                                mw.y[mw.EleInc] = mw.y[mw.S_i[i1]];
                                                mw.z[mw.EleInc] = mw.z[mw.S_i[i1]];

                                                // b, h, mg and Side_ParmID are also copied from bar
                                                // i's first node, so the later h/2 offsets and
                                                // Side_ParmID lookups on this node see bar i's
                                                // values.
                                                mw.b[mw.EleInc] = mw.b[mw.S_i[i]];
                                                mw.h[mw.EleInc] = mw.h[mw.S_i[i]];
                                                mw.mg[mw.EleInc] = mw.mg[mw.S_i[i]];
                                                mw.Side_ParmID[mw.EleInc] = mw.Side_ParmID[mw.S_i[i]];

                                                // SprInc and SprOrg rise together here and at every
                                                // spring appended in pass one, which keeps the loop
                                                // bound equal to the spring count.
                                                mw.SprInc = mw.SprInc + 1;
                                                SprOrg = SprOrg + 1;
                                                // Cut bar i at the new node: the new spring takes
                                                // bar i's old second node, and bar i now ends at the
                                                // new node. Example: bar i from node 3 to node 8,
                                                // cut at new node 20, becomes 3-20, and the new
                                                // spring is 20-8. Because S_j[i] changes at once,
                                                // the second-node test below and every later i1 see
                                                // the shorter bar.
                                                mw.S_j[mw.SprInc] = mw.S_j[i]; mw.S_j[i] = mw.EleInc;


                                                mw.S_i[mw.SprInc] = mw.EleInc;
                                                // The far end's p2 moves to the new piece, and both
                                                // ends that meet at the cut get 1: p2 of the
                                                // shortened bar i and p1 of the new piece. Setting
                                                // p1 to 1 stops the new piece's first node from
                                                // causing another cut, and it marks that end for
                                                // pass two.
                                                mw.p2[mw.SprInc] = mw.p2[i];
                                                mw.p2[i] = 1;
                                                mw.p1[mw.SprInc] = 1;
                                                // The new piece keeps bar i's ParmID.
                                                mw.ParmID[mw.SprInc] = mw.ParmID[i];

                                                // typ stays 1 when bar i is typ 1 and is otherwise
                                                // set to 10, so a typ 11 bar yields a typ 10 piece.
                                                if (mw.typ[i] == 1)
                                                {
                                                    mw.typ[mw.SprInc] = 1;
                                                }
                                                else
                                                {
                                                    mw.typ[mw.SprInc] = 10;
                                                }


                                                // Classify bar i1 by the axes on which its two nodes
                                                // differ by more than 0.0001. Two or more such axes
                                                // set flag to true. A single axis sets flag to false
                                                // and moves i1's first node along that axis: 0.05 is
                                                // added to x or y, or half of h at bar i's first
                                                // node is added to z. Example: i1 from (0,0,0) to
                                                // (0,0,3) with h 0.12 has its first node moved to z
                                                // 0.06. If no axis differs, flag keeps its earlier
                                                // value.
                                                if (Math.Abs(mw.x[mw.S_j[i1]] - mw.x[mw.S_i[i1]]) > 0.0001 & Math.Abs(mw.z[mw.S_j[i1]] - mw.z[mw.S_i[i1]]) > 0.0001)
                                                {
                                                    flag = true;
                                                }
                                                else if (Math.Abs(mw.y[mw.S_j[i1]] - mw.y[mw.S_i[i1]]) > 0.0001 & Math.Abs(mw.z[mw.S_j[i1]] - mw.z[mw.S_i[i1]]) > 0.0001)
                                                {
                                                    flag = true;
                                                }
                                                else if (Math.Abs(mw.x[mw.S_j[i1]] - mw.x[mw.S_i[i1]]) > 0.0001 & Math.Abs(mw.y[mw.S_j[i1]] - mw.y[mw.S_i[i1]]) > 0.0001)
                                                {
                                                    flag = true;
                                                }
                                                else if (Math.Abs(mw.x[mw.S_j[i1]] - mw.x[mw.S_i[i1]]) > 0.0001)
                                                {
                                                    flag = false;
                                                    // The new node was placed before this shift, so it
                                                    // stays at i1's old position and the springs below
                                                    // span the 0.05 offset.
                                                    mw.x[mw.S_i[i1]] = mw.x[mw.S_i[i1]] + 0.05;
                                                }
                                                else if (Math.Abs(mw.y[mw.S_j[i1]] - mw.y[mw.S_i[i1]]) > 0.0001)
                                                {
                                                    flag = false;
                                                    // Either arm adds 0.05 to y, whatever bar i's z span
                                                    // is.
                                                    if (Math.Abs(mw.z[mw.S_i[i]] - mw.z[mw.S_j[i]]) > 0.0001)
                                                    {
                                                        mw.y[mw.S_i[i1]] = mw.y[mw.S_i[i1]] + 0.05;
                                                    }
                                                    else
                                                    {
                                                        mw.y[mw.S_i[i1]] = mw.y[mw.S_i[i1]] + 0.05;
                                                    }
                                                }
                                                else if (Math.Abs(mw.z[mw.S_j[i1]] - mw.z[mw.S_i[i1]]) > 0.0001)
                                                {
                                                    flag = false;
                                                    // The z offset is taken from bar i's h, not from
                                                    // i1's.
                                                    mw.z[mw.S_i[i1]] = mw.z[mw.S_i[i1]] + mw.h[mw.S_i[i]] / 2;
                                                }



                                                // When flag is true, a single typ 210 spring joins
                                                // the new node to i1's first node, with p1 0 and p2
                                                // set to i1's index.
                                                if (flag == true)
                                                {
                                                    mw.SprInc = mw.SprInc + 1;
                                                    SprOrg = SprOrg + 1;
                                                    mw.S_i[mw.SprInc] = mw.EleInc;
                                                    mw.S_j[mw.SprInc] = mw.S_i[i1];
                                                    mw.p1[mw.SprInc] = 0;
                                                    mw.p2[mw.SprInc] = i1;
                                                    // ParmID comes from the Side_ParmID of i1's first
                                                    // node. The Parm_Sign2 entry for that ParmID is
                                                    // rewritten just below, so springs that share a
                                                    // ParmID rewrite the same entry.
                                                    mw.ParmID[mw.SprInc] = mw.Side_ParmID[mw.S_i[i1]];
                                                    // Parm_Sign2 is set to Parm_Sign plus 100 as text.
                                                    // For example, "205" becomes "305"; a non-numeric
                                                    // Parm_Sign gives "301".
                                                    if (int.TryParse(mw.Parm_Sign[mw.ParmID[mw.SprInc]], out _)) { mw.Parm_Sign2[mw.ParmID[mw.SprInc]] = (int.Parse(mw.Parm_Sign[mw.ParmID[mw.SprInc]]) + 100).ToString(); } else { mw.Parm_Sign2[mw.ParmID[mw.SprInc]] = "301"; }
                                                    mw.typ[mw.SprInc] = 210;


                                                }
                                                else
                                                {
                                                    // When flag is false, two springs are added: typ
                                                    // 220, then typ 210. Both run from the new node to
                                                    // i1's shifted first node, with p1 1, p2 set to i1
                                                    // and the same Side_ParmID.
                                                    mw.SprInc = mw.SprInc + 1;
                                                    SprOrg = SprOrg + 1;
                                                    mw.S_i[mw.SprInc] = mw.EleInc;
                                                    mw.S_j[mw.SprInc] = mw.S_i[i1];
                                                    mw.p1[mw.SprInc] = 1;
                                                    mw.p2[mw.SprInc] = i1;
                                                    mw.ParmID[mw.SprInc] = mw.Side_ParmID[mw.S_i[i1]];
                                                    mw.typ[mw.SprInc] = 220;

                                                    mw.SprInc = mw.SprInc + 1;
                                                    SprOrg = SprOrg + 1;
                                                    mw.S_i[mw.SprInc] = mw.EleInc;
                                                    mw.S_j[mw.SprInc] = mw.S_i[i1];
                                                    mw.p1[mw.SprInc] = 1;
                                                    mw.p2[mw.SprInc] = i1;
                                                    mw.ParmID[mw.SprInc] = mw.Side_ParmID[mw.S_i[i1]];
                                                    mw.typ[mw.SprInc] = 210;

                                                    // If i1's first node has a positive Side_ParmIDb, a
                                                    // third typ 220 spring with that ParmID is added,
                                                    // with p1 and p2 both 0.
                                                    if (mw.Side_ParmIDb[mw.S_i[i1]] > 0)
                                                    {
                                                        mw.SprInc = mw.SprInc + 1;
                                                        SprOrg = SprOrg + 1;
                                                        mw.S_i[mw.SprInc] = mw.EleInc;
                                                        mw.S_j[mw.SprInc] = mw.S_i[i1];
                                                        mw.p1[mw.SprInc] = 0;
                                                        mw.p2[mw.SprInc] = 0;
                                                        mw.ParmID[mw.SprInc] = mw.Side_ParmIDb[mw.S_i[i1]];
                                                        mw.typ[mw.SprInc] = 220;
                                                    }


                                                }

                                            }


                                        }
                                    }







                                    // The same collinearity test for i1's second node against bar
                                    // i, which may already have been shortened by the first-node
                                    // branch above. The bound here is 0.0001, not 1e-05.
                                    if (((mw.y[mw.S_j[i]] - mw.y[mw.S_i[i]]) * (mw.z[mw.S_j[i1]] - mw.z[mw.S_i[i]]) - (mw.z[mw.S_j[i]] - mw.z[mw.S_i[i]]) * (mw.y[mw.S_j[i1]] - mw.y[mw.S_i[i]])) * ((mw.y[mw.S_j[i]] - mw.y[mw.S_i[i]]) * (mw.z[mw.S_j[i1]] - mw.z[mw.S_i[i]]) - (mw.z[mw.S_j[i]] - mw.z[mw.S_i[i]]) * (mw.y[mw.S_j[i1]] - mw.y[mw.S_i[i]])) +
                                       ((mw.z[mw.S_j[i]] - mw.z[mw.S_i[i]]) * (mw.x[mw.S_j[i1]] - mw.x[mw.S_i[i]]) - (mw.x[mw.S_j[i]] - mw.x[mw.S_i[i]]) * (mw.z[mw.S_j[i1]] - mw.z[mw.S_i[i]])) * ((mw.z[mw.S_j[i]] - mw.z[mw.S_i[i]]) * (mw.x[mw.S_j[i1]] - mw.x[mw.S_i[i]]) - (mw.x[mw.S_j[i]] - mw.x[mw.S_i[i]]) * (mw.z[mw.S_j[i1]] - mw.z[mw.S_i[i]])) +
                                       ((mw.x[mw.S_j[i]] - mw.x[mw.S_i[i]]) * (mw.y[mw.S_j[i1]] - mw.y[mw.S_i[i]]) - (mw.y[mw.S_j[i]] - mw.y[mw.S_i[i]]) * (mw.x[mw.S_j[i1]] - mw.x[mw.S_i[i]])) * ((mw.x[mw.S_j[i]] - mw.x[mw.S_i[i]]) * (mw.y[mw.S_j[i1]] - mw.y[mw.S_i[i]]) - (mw.y[mw.S_j[i]] - mw.y[mw.S_i[i]]) * (mw.x[mw.S_j[i1]] - mw.x[mw.S_i[i]])) < 0.0001)
                                    {
                                        // Between test for i1's second node, axis by axis as
                                        // above. A point exactly on either end of bar i fails.
                                        if ((mw.x[mw.S_j[i1]] - mw.x[mw.S_i[i]]) * (mw.x[mw.S_j[i1]] - mw.x[mw.S_j[i]]) < 0 || (mw.y[mw.S_j[i1]] - mw.y[mw.S_i[i]]) * (mw.y[mw.S_j[i1]] - mw.y[mw.S_j[i]]) < 0 || (mw.z[mw.S_j[i1]] - mw.z[mw.S_i[i]]) * (mw.z[mw.S_j[i1]] - mw.z[mw.S_j[i]]) < 0)
                                        {
                                            // This runs only when p2 of i1 is 0. It mirrors the
                                            // first-node branch, with the new node placed at i1's
                                            // second node.
                                            if (mw.p2[i1] == 0)
                                            {
                                                mw.EleInc = mw.EleInc + 1;
                                                mw.UnitID[mw.EleInc] = mw.UnitID[mw.S_i[i]];
                                                mw.x[mw.EleInc] = mw.x[mw.S_j[i1]];
                                                mw.y[mw.EleInc] = mw.y[mw.S_j[i1]];
                                                mw.z[mw.EleInc] = mw.z[mw.S_j[i1]];


                                                mw.b[mw.EleInc] = mw.b[mw.S_i[i]];
                                                mw.h[mw.EleInc] = mw.h[mw.S_i[i]];
                                                mw.mg[mw.EleInc] = mw.mg[mw.S_i[i]];
                                                mw.Side_ParmID[mw.EleInc] = mw.Side_ParmID[mw.S_i[i]];

                                                // Bar i is cut as above. The new spring runs from
                                                // the new node to bar i's old second node and takes
                                                // over bar i's p2. p2[i] and the new piece's p1 are
                                                // both set to 1.
                                                mw.SprInc = mw.SprInc + 1;
                                                SprOrg = SprOrg + 1;
                                                mw.S_j[mw.SprInc] = mw.S_j[i];
                                                mw.S_j[i] = mw.EleInc;
                                                mw.S_i[mw.SprInc] = mw.EleInc;
                                                mw.p1[mw.SprInc] = 1;
                                                mw.p2[mw.SprInc] = mw.p2[i];
                                                mw.p2[i] = 1;
                                                mw.ParmID[mw.SprInc] = mw.ParmID[i];

                                                if (mw.typ[i] == 1)
                                                {
                                                    mw.typ[mw.SprInc] = 1;
                                                }
                                                else
                                                {
                                                    mw.typ[mw.SprInc] = 10;
                                                }


                                                // Here flag is preset to true, so an i1 with no axis
                                                // difference over 0.0001 takes the single-spring
                                                // path.
                                                flag = true;
                                                // Same axis classification, but a bar along a single
                                                // axis has its second node moved back: 0.05 is
                                                // subtracted from x or y, or half of h at bar i's
                                                // first node is subtracted from z.
                                                if (Math.Abs(mw.x[mw.S_j[i1]] - mw.x[mw.S_i[i1]]) > 0.0001 & Math.Abs(mw.z[mw.S_j[i1]] - mw.z[mw.S_i[i1]]) > 0.0001)
                                                {
                                                    flag = true;
                                                }
                                                else if (Math.Abs(mw.y[mw.S_j[i1]] - mw.y[mw.S_i[i1]]) > 0.0001 & Math.Abs(mw.z[mw.S_j[i1]] - mw.z[mw.S_i[i1]]) > 0.0001)
                                                {
                                                    flag = true;
                                                }
                                                else if (Math.Abs(mw.x[mw.S_j[i1]] - mw.x[mw.S_i[i1]]) > 0.0001 & Math.Abs(mw.y[mw.S_j[i1]] - mw.y[mw.S_i[i1]]) > 0.0001)
                                                {
                                                    flag = true;
                                                }
                                                else if (Math.Abs(mw.x[mw.S_i[i1]] - mw.x[mw.S_j[i1]]) > 0.0001)
                                                {
                                                    flag = false;
                                                    mw.x[mw.S_j[i1]] = mw.x[mw.S_j[i1]] - 0.05;
                                                }
                                                else if (Math.Abs(mw.y[mw.S_i[i1]] - mw.y[mw.S_j[i1]]) > 0.0001)
                                                {
                                                    flag = false;
                                                    if (Math.Abs(mw.z[mw.S_i[i]] - mw.z[mw.S_j[i]]) > 0.0001)
                                                    {
                                                        mw.y[mw.S_j[i1]] = mw.y[mw.S_j[i1]] - 0.05;
                                                    }
                                                    else
                                                    {
                                                        mw.y[mw.S_j[i1]] = mw.y[mw.S_j[i1]] - 0.05;
                                                    }
                                                }
                                                else if (Math.Abs(mw.z[mw.S_i[i1]] - mw.z[mw.S_j[i1]]) > 0.0001)
                                                {
                                                    flag = false;
                                                    mw.z[mw.S_j[i1]] = mw.z[mw.S_j[i1]] - mw.h[mw.S_i[i]] / 2;
                                                }


                                                // When flag is true, one spring joins the new node
                                                // to i1's second node. It is typ 3, where the
                                                // first-node branch uses typ 210. Its ParmID comes
                                                // from Side_ParmID at i1's first node.
                                                if (flag == true)
                                                {

                                                    mw.SprInc = mw.SprInc + 1;
                                                    SprOrg = SprOrg + 1;
                                                    mw.S_i[mw.SprInc] = mw.EleInc;
                                                    mw.S_j[mw.SprInc] = mw.S_j[i1];
                                                    mw.p1[mw.SprInc] = 0;
                                                    mw.p2[mw.SprInc] = i1;
                                                    mw.ParmID[mw.SprInc] = mw.Side_ParmID[mw.S_i[i1]];
                                                    // Parm_Sign2 for this ParmID is rewritten the same
                                                    // way as in the first-node branch.
                                                    if (int.TryParse(mw.Parm_Sign[mw.ParmID[mw.SprInc]], out _)) { mw.Parm_Sign2[mw.ParmID[mw.SprInc]] = (int.Parse(mw.Parm_Sign[mw.ParmID[mw.SprInc]]) + 100).ToString(); } else { mw.Parm_Sign2[mw.ParmID[mw.SprInc]] = "301"; }
                                                    mw.typ[mw.SprInc] = 3;

                                                }
                                                else
                                                {
                                                    // When flag is false, the typ 220 and 210 springs to
                                                    // i1's second node carry p1 -1. Their ParmID and the
                                                    // optional Side_ParmIDb both come from i1's second
                                                    // node.
                                                    mw.SprInc = mw.SprInc + 1;
                                                    SprOrg = SprOrg + 1;
                                                    mw.S_i[mw.SprInc] = mw.EleInc;
                                                    mw.S_j[mw.SprInc] = mw.S_j[i1];
                                                    mw.p1[mw.SprInc] = (-1);
                                                    mw.p2[mw.SprInc] = i1;
                                                    mw.ParmID[mw.SprInc] = mw.Side_ParmID[mw.S_j[i1]];
                                                    mw.typ[mw.SprInc] = 220;

                                                    mw.SprInc = mw.SprInc + 1;
                                                    SprOrg = SprOrg + 1;
                                                    mw.S_i[mw.SprInc] = mw.EleInc;
                                                    mw.S_j[mw.SprInc] = mw.S_j[i1];
                                                    mw.p1[mw.SprInc] = (-1);
                                                    mw.p2[mw.SprInc] = i1;
                                                    mw.ParmID[mw.SprInc] = mw.Side_ParmID[mw.S_j[i1]];
                                                    mw.typ[mw.SprInc] = 210;

                                                    // A third typ 220 spring is added only when
                                                    // Side_ParmIDb at i1's second node is positive; its
                                                    // p1 and p2 are 0.
                                                    if (mw.Side_ParmIDb[mw.S_j[i1]] > 0)
                                                    {
                                                        mw.SprInc = mw.SprInc + 1;
                                                        SprOrg = SprOrg + 1;
                                                        mw.S_i[mw.SprInc] = mw.EleInc;
                                                        mw.S_j[mw.SprInc] = mw.S_j[i1];
                                                        mw.p1[mw.SprInc] = 0;
                                                        mw.p2[mw.SprInc] = 0;
                                                        mw.ParmID[mw.SprInc] = mw.Side_ParmIDb[mw.S_j[i1]];
                                                        mw.typ[mw.SprInc] = 220;
                                                    }
                                                }



                                            }
                                        }







                                    }




                                }
                            }
                        }
                    }


                    // i1 advances only after both node tests, so one pair can cut bar i twice,
                    // once at each of i1's nodes.
                    i1 = i1 + 1;
                }
                // Example of repeated cuts: bar i runs along x from 0 to 4, and the ends of other
                // bars sit at x 1 and x 3. The end at 1 cuts i to 0-1 and appends piece 1-4. Point
                // 3 now lies outside bar i, and it is found when the outer loop reaches the new
                // piece, which has a higher index.
                i = i + 1;
            }

            i = 1;
            // Pass two: SprOrg is fixed at the count left by pass one and is not raised, so
            // springs appended in this pass are never visited as i or i1.
            SprOrg = mw.SprInc;
            while (i < SprOrg + 1)
            {
                // Each end flagged 1 in pass one is searched from its own side: i's first node
                // when p1 is 1 here, and its second node when p2 is 1 further down. Both blocks
                // can run for the same i.
                if (mw.p1[i] == 1)
                {
                    if (mw.typ[i] == 1 || mw.typ[i] == 10 || mw.typ[i] == 11)
                    {

                        if (mw.p1[i] != 2)

                        {


                            i1 = 1;
                            while (i1 < SprOrg + 1)
                            {
                                //바와 바 연결 번호 4개 세우기     4가지 경우 i1 바 시작점이 i j staet j end 

                                double len1 = Math.Sqrt((mw.x[mw.S_i[i]] - mw.x[mw.S_i[i1]]) * (mw.x[mw.S_i[i]] - mw.x[mw.S_i[i1]]) + (mw.y[mw.S_i[i]] - mw.y[mw.S_i[i1]]) * (mw.y[mw.S_i[i]] - mw.y[mw.S_i[i1]]) + (mw.z[mw.S_i[i]] - mw.z[mw.S_i[i1]]) * (mw.z[mw.S_i[i]] - mw.z[mw.S_i[i1]]));
                                // len1 is the distance from i's first node to i1's first node, and
                                // len is the distance from i's first node to i1's second node.
                                len = Math.Sqrt((mw.x[mw.S_i[i]] - mw.x[mw.S_j[i1]]) * (mw.x[mw.S_i[i]] - mw.x[mw.S_j[i1]]) + (mw.y[mw.S_i[i]] - mw.y[mw.S_j[i1]]) * (mw.y[mw.S_i[i]] - mw.y[mw.S_j[i1]]) + (mw.z[mw.S_i[i]] - mw.z[mw.S_j[i1]]) * (mw.z[mw.S_i[i]] - mw.z[mw.S_j[i1]]));




                                // A match needs the two nodes to be within 0.0001, the springs to
                                // be distinct, and the nodes to belong to different UnitID groups;
                                // ends shared within one unit are left alone. The else-if below
                                // tries i1's second node only when its first node does not match.
                                if (Math.Abs(len1) < 0.0001 && i != i1 && mw.UnitID[mw.S_i[i]] != mw.UnitID[mw.S_i[i1]])

                                {

                                    // i1 must also be a bar with typ 1, 10 or 11 whose p1 is not
                                    // 2.
                                    if (mw.typ[i1] == 1 || mw.typ[i1] == 10 || mw.typ[i1] == 11)
                                    {

                                        if (mw.p1[i1] != 2)
                                        {



                                            // When i1's matching end is also flagged 1, no spring
                                            // is added. Instead, i's first-node position is
                                            // appended to er_x, er_y and er_z at the next er_Inc
                                            // index. The start-to-start check is symmetric, so the
                                            // same point can be appended again when i1 becomes the
                                            // outer spring.
                                            if (mw.p1[i1] == 1)//q가작용이면 경계조건 
                                            {

                                                mw.er_Inc = mw.er_Inc + 1;
                                                mw.er_x[mw.er_Inc] = mw.x[mw.S_i[i]];
                                                mw.er_y[mw.er_Inc] = mw.y[mw.S_i[i]];
                                                mw.er_z[mw.er_Inc] = mw.z[mw.S_i[i]];
                                            }
                                            else
                                            {


                                                // Otherwise the two ends are joined directly, with
                                                // no new node. i1 is classified and shifted as in
                                                // pass one, and the z shift uses h at i's first
                                                // node.
                                                flag = true;
                                                if (Math.Abs(mw.x[mw.S_j[i1]] - mw.x[mw.S_i[i1]]) > 0.0001 & Math.Abs(mw.z[mw.S_j[i1]] - mw.z[mw.S_i[i1]]) > 0.0001)
                                                {
                                                    flag = true;
                                                }
                                                else if (Math.Abs(mw.y[mw.S_j[i1]] - mw.y[mw.S_i[i1]]) > 0.0001 & Math.Abs(mw.z[mw.S_j[i1]] - mw.z[mw.S_i[i1]]) > 0.0001)
                                                {
                                                    flag = true;
                                                }
                                                else if (Math.Abs(mw.x[mw.S_j[i1]] - mw.x[mw.S_i[i1]]) > 0.0001 & Math.Abs(mw.y[mw.S_j[i1]] - mw.y[mw.S_i[i1]]) > 0.0001)
                                                {
                                                    flag = true;
                                                }
                                                else if (Math.Abs(mw.x[mw.S_j[i1]] - mw.x[mw.S_i[i1]]) > 0.0001)
                                                {
                                                    flag = false;
                                                    mw.x[mw.S_i[i1]] = mw.x[mw.S_i[i1]] + 0.05;
                                                }
                                                else if (Math.Abs(mw.y[mw.S_j[i1]] - mw.y[mw.S_i[i1]]) > 0.0001)
                                                {
                                                    flag = false;
                                                    if (Math.Abs(mw.z[mw.S_i[i]] - mw.z[mw.S_j[i]]) > 0.0001)
                                                    {
                                                        mw.y[mw.S_i[i1]] = mw.y[mw.S_i[i1]] + 0.05;
                                                    }
                                                    else
                                                    {
                                                        mw.y[mw.S_i[i1]] = mw.y[mw.S_i[i1]] + 0.05;
                                                    }
                                                }
                                                else if (Math.Abs(mw.z[mw.S_j[i1]] - mw.z[mw.S_i[i1]]) > 0.0001)
                                                {
                                                    flag = false;
                                                    mw.z[mw.S_i[i1]] = mw.z[mw.S_i[i1]] + mw.h[mw.S_i[i]] / 2;
                                                }



                                                // When flag is true, one typ 3 spring runs from i's
                                                // first node to i1's first node, with p1 0 and p2
                                                // i1. Parm_Sign2 is rewritten for its ParmID.
                                                if (flag == true)
                                                {
                                                    mw.SprInc = mw.SprInc + 1;
                                                    mw.S_i[mw.SprInc] = mw.S_i[i];
                                                    mw.S_j[mw.SprInc] = mw.S_i[i1];
                                                    mw.p1[mw.SprInc] = 0;
                                                    mw.p2[mw.SprInc] = i1;
                                                    mw.ParmID[mw.SprInc] = mw.Side_ParmID[mw.S_i[i1]];
                                                    if (int.TryParse(mw.Parm_Sign[mw.ParmID[mw.SprInc]], out _)) { mw.Parm_Sign2[mw.ParmID[mw.SprInc]] = (int.Parse(mw.Parm_Sign[mw.ParmID[mw.SprInc]]) + 100).ToString(); } else { mw.Parm_Sign2[mw.ParmID[mw.SprInc]] = "301"; }
                                                    mw.typ[mw.SprInc] = 3;


                                                }
                                                else
                                                {
                                                    // When flag is false, typ 220 and 210 springs are
                                                    // added between the same two nodes with p1 1. As in
                                                    // pass one, a further typ 220 spring is added when
                                                    // Side_ParmIDb is positive.
                                                    mw.SprInc = mw.SprInc + 1;
                                                    mw.S_i[mw.SprInc] = mw.S_i[i];
                                                    mw.S_j[mw.SprInc] = mw.S_i[i1];
                                                    mw.p1[mw.SprInc] = 1;
                                                    mw.p2[mw.SprInc] = i1;
                                                    mw.ParmID[mw.SprInc] = mw.Side_ParmID[mw.S_i[i1]];
                                                    mw.typ[mw.SprInc] = 220;

                                                    mw.SprInc = mw.SprInc + 1;
                                                    mw.S_i[mw.SprInc] = mw.S_i[i];
                                                    mw.S_j[mw.SprInc] = mw.S_i[i1];
                                                    mw.p1[mw.SprInc] = 1;
                                                    mw.p2[mw.SprInc] = i1;
                                                    mw.ParmID[mw.SprInc] = mw.Side_ParmID[mw.S_i[i1]];
                                                    mw.typ[mw.SprInc] = 210;

                                                    if (mw.Side_ParmIDb[mw.S_i[i1]] > 0)
                                                    {
                                                        mw.SprInc = mw.SprInc + 1;
                                                        mw.S_i[mw.SprInc] = mw.S_i[i];
                                                        mw.S_j[mw.SprInc] = mw.S_i[i1];
                                                        mw.p1[mw.SprInc] = 0;
                                                        mw.p2[mw.SprInc] = 0;
                                                        mw.ParmID[mw.SprInc] = mw.Side_ParmIDb[mw.S_i[i1]];
                                                        mw.typ[mw.SprInc] = 220;
                                                    }
                                                }




                                            }



                                        }
                                    }
                                }
                                else if (Math.Abs(len) < 0.0001 && i != i1 && mw.UnitID[mw.S_i[i]] != mw.UnitID[mw.S_j[i1]])

                                {

                                    // Second-node match: i's first node meets i1's second node.
                                    // Here p2 of i1 decides whether the point is recorded or
                                    // springs are added.
                                    if (mw.typ[i1] == 1 || mw.typ[i1] == 10 || mw.typ[i1] == 11)
                                    {
                                        if (mw.p1[i1] != 2)
                                        {

                                            if (mw.p2[i1] == 1)//q가작용이면 경계조건 
                                            {

                                                mw.er_Inc = mw.er_Inc + 1;
                                                mw.er_x[mw.er_Inc] = mw.x[mw.S_i[i]];
                                                mw.er_y[mw.er_Inc] = mw.y[mw.S_i[i]];
                                                mw.er_z[mw.er_Inc] = mw.z[mw.S_i[i]];
                                            }
                                            else
                                            {

                                                // i1 is classified as in the second-node branch of
                                                // pass one, and its second node is moved back when
                                                // the bar lies along a single axis.
                                                flag = true;
                                                if (Math.Abs(mw.x[mw.S_j[i1]] - mw.x[mw.S_i[i1]]) > 0.0001 & Math.Abs(mw.z[mw.S_j[i1]] - mw.z[mw.S_i[i1]]) > 0.0001)
                                                {
                                                    flag = true;
                                                }
                                                else if (Math.Abs(mw.y[mw.S_j[i1]] - mw.y[mw.S_i[i1]]) > 0.0001 & Math.Abs(mw.z[mw.S_j[i1]] - mw.z[mw.S_i[i1]]) > 0.0001)
                                                {
                                                    flag = true;
                                                }
                                                else if (Math.Abs(mw.x[mw.S_j[i1]] - mw.x[mw.S_i[i1]]) > 0.0001 & Math.Abs(mw.y[mw.S_j[i1]] - mw.y[mw.S_i[i1]]) > 0.0001)
                                                {
                                                    flag = true;
                                                }
                                                else if (Math.Abs(mw.x[mw.S_j[i1]] - mw.x[mw.S_i[i1]]) > 0.0001)
                                                {
                                                    flag = false;
                                                    mw.x[mw.S_j[i1]] = mw.x[mw.S_j[i1]] - 0.05;
                                                }
                                                else if (Math.Abs(mw.y[mw.S_i[i1]] - mw.y[mw.S_j[i1]]) > 0.0001)
                                                {
                                                    flag = false;
                                                    if (Math.Abs(mw.z[mw.S_i[i]] - mw.z[mw.S_j[i]]) > 0.0001)
                                                    {
                                                        mw.y[mw.S_j[i1]] = mw.y[mw.S_j[i1]] - 0.05;
                                                    }
                                                    else
                                                    {
                                                        mw.y[mw.S_j[i1]] = mw.y[mw.S_j[i1]] - 0.05;
                                                    }
                                                }
                                                else if (Math.Abs(mw.z[mw.S_i[i1]] - mw.z[mw.S_j[i1]]) > 0.0001)
                                                {
                                                    flag = false;
                                                    mw.z[mw.S_j[i1]] = mw.z[mw.S_j[i1]] - mw.h[mw.S_i[i]] / 2;
                                                }



                                                // When flag is true, a typ 3 spring runs from i's
                                                // first node to i1's second node. Its ParmID is
                                                // still taken from Side_ParmID at i1's first node.
                                                if (flag == true)
                                                {

                                                    mw.SprInc = mw.SprInc + 1;
                                                    mw.S_i[mw.SprInc] = mw.S_i[i];
                                                    mw.S_j[mw.SprInc] = mw.S_j[i1];
                                                    mw.p1[mw.SprInc] = 0;
                                                    mw.p2[mw.SprInc] = i1;
                                                    mw.ParmID[mw.SprInc] = mw.Side_ParmID[mw.S_i[i1]];
                                                    if (int.TryParse(mw.Parm_Sign[mw.ParmID[mw.SprInc]], out _)) { mw.Parm_Sign2[mw.ParmID[mw.SprInc]] = (int.Parse(mw.Parm_Sign[mw.ParmID[mw.SprInc]]) + 100).ToString(); } else { mw.Parm_Sign2[mw.ParmID[mw.SprInc]] = "301"; }

                                                    mw.typ[mw.SprInc] = 3;

                                                }
                                                else
                                                {
                                                    // When flag is false, the springs carry p1 -1 and
                                                    // take their ParmID from i1's second node, as in the
                                                    // matching case of pass one.
                                                    mw.SprInc = mw.SprInc + 1;
                                                    mw.S_i[mw.SprInc] = mw.S_i[i];
                                                    mw.S_j[mw.SprInc] = mw.S_j[i1];
                                                    mw.p1[mw.SprInc] = (-1);
                                                    mw.p2[mw.SprInc] = i1;
                                                    mw.ParmID[mw.SprInc] = mw.Side_ParmID[mw.S_j[i1]];
                                                    mw.typ[mw.SprInc] = 220;

                                                    mw.SprInc = mw.SprInc + 1;
                                                    mw.S_i[mw.SprInc] = mw.S_i[i];
                                                    mw.S_j[mw.SprInc] = mw.S_j[i1];
                                                    mw.p1[mw.SprInc] = (-1);
                                                    mw.p2[mw.SprInc] = i1;
                                                    mw.ParmID[mw.SprInc] = mw.Side_ParmID[mw.S_j[i1]];
                                                    mw.typ[mw.SprInc] = 210;

                                                    if (mw.Side_ParmIDb[mw.S_j[i1]] > 0)
                                                    {
                                                        mw.SprInc = mw.SprInc + 1;
                                                        mw.S_i[mw.SprInc] = mw.S_i[i];
                                                        mw.S_j[mw.SprInc] = mw.S_j[i1];
                                                        mw.p1[mw.SprInc] = 0;
                                                        mw.p2[mw.SprInc] = 0;
                                                        mw.ParmID[mw.SprInc] = mw.Side_ParmIDb[mw.S_j[i1]];
                                                        mw.typ[mw.SprInc] = 220;
                                                    }
                                                }




                                            }


                                        }
                                    }
                                }


                                i1 = i1 + 1;
                            }
                        }
                    }
                }

                // The same search from i's second node runs when p2 of i is 1. It can add springs
                // even when the first-node block has already added some for this i.
                if (mw.p2[i] == 1)
                {
                    if (mw.typ[i] == 1 || mw.typ[i] == 10 || mw.typ[i] == 11)
                    {

                        if (mw.p1[i] != 2)

                        {


                            i1 = 1;
                            while (i1 < SprOrg + 1)
                            {
                                //바와 바 연결 번호 4개 세우기     4가지 경우 i1 바 시작점이 i j staet j end 

                                double len1 = Math.Sqrt((mw.x[mw.S_j[i]] - mw.x[mw.S_i[i1]]) * (mw.x[mw.S_j[i]] - mw.x[mw.S_i[i1]]) + (mw.y[mw.S_j[i]] - mw.y[mw.S_i[i1]]) * (mw.y[mw.S_j[i]] - mw.y[mw.S_i[i1]]) + (mw.z[mw.S_j[i]] - mw.z[mw.S_i[i1]]) * (mw.z[mw.S_j[i]] - mw.z[mw.S_i[i1]]));
                                // Distances from i's second node to i1's first node (len1) and to
                                // i1's second node (len).
                                len = Math.Sqrt((mw.x[mw.S_j[i]] - mw.x[mw.S_j[i1]]) * (mw.x[mw.S_j[i]] - mw.x[mw.S_j[i1]]) + (mw.y[mw.S_j[i]] - mw.y[mw.S_j[i1]]) * (mw.y[mw.S_j[i]] - mw.y[mw.S_j[i1]]) + (mw.z[mw.S_j[i]] - mw.z[mw.S_j[i1]]) * (mw.z[mw.S_j[i]] - mw.z[mw.S_j[i1]]));

                                // Same conditions as the first-node search, but comparing the unit
                                // of i's second node.
                                if (Math.Abs(len1) < 0.0001 && i != i1 && mw.UnitID[mw.S_j[i]] != mw.UnitID[mw.S_i[i1]])

                                {
                                    if (mw.typ[i1] == 1 || mw.typ[i1] == 10 || mw.typ[i1] == 11)
                                    {
                                        if (mw.p1[i1] != 2)
                                        {


                                            // p1 of i1 decides here, because i1's first node is
                                            // the one that matches.
                                            if (mw.p1[i1] == 1)//q가작용이면 경계조건 
                                            {

                                                mw.er_Inc = mw.er_Inc + 1;
                                                mw.er_x[mw.er_Inc] = mw.x[mw.S_j[i]];
                                                mw.er_y[mw.er_Inc] = mw.y[mw.S_j[i]];
                                                mw.er_z[mw.er_Inc] = mw.z[mw.S_j[i]];
                                            }
                                            else
                                            {


                                                // Classification and shift as before; the z shift
                                                // here uses h at i's second node.
                                                flag = true;
                                                if (Math.Abs(mw.x[mw.S_j[i1]] - mw.x[mw.S_i[i1]]) > 0.0001 & Math.Abs(mw.z[mw.S_j[i1]] - mw.z[mw.S_i[i1]]) > 0.0001)
                                                {
                                                    flag = true;
                                                }
                                                else if (Math.Abs(mw.y[mw.S_j[i1]] - mw.y[mw.S_i[i1]]) > 0.0001 & Math.Abs(mw.z[mw.S_j[i1]] - mw.z[mw.S_i[i1]]) > 0.0001)
                                                {
                                                    flag = true;
                                                }
                                                else if (Math.Abs(mw.x[mw.S_j[i1]] - mw.x[mw.S_i[i1]]) > 0.0001 & Math.Abs(mw.y[mw.S_j[i1]] - mw.y[mw.S_i[i1]]) > 0.0001)
                                                {
                                                    flag = true;
                                                }
                                                else if (Math.Abs(mw.x[mw.S_j[i1]] - mw.x[mw.S_i[i1]]) > 0.0001)
                                                {
                                                    flag = false;
                                                    mw.x[mw.S_i[i1]] = mw.x[mw.S_i[i1]] + 0.05;
                                                }
                                                else if (Math.Abs(mw.y[mw.S_j[i1]] - mw.y[mw.S_i[i1]]) > 0.0001)
                                                {
                                                    flag = false;
                                                    if (Math.Abs(mw.z[mw.S_i[i]] - mw.z[mw.S_j[i]]) > 0.0001)
                                                    {
                                                        mw.y[mw.S_i[i1]] = mw.y[mw.S_i[i1]] + 0.05;
                                                    }
                                                    else
                                                    {
                                                        mw.y[mw.S_i[i1]] = mw.y[mw.S_i[i1]] + 0.05;
                                                    }
                                                }
                                                else if (Math.Abs(mw.z[mw.S_j[i1]] - mw.z[mw.S_i[i1]]) > 0.0001)
                                                {
                                                    flag = false;
                                                    mw.z[mw.S_i[i1]] = mw.z[mw.S_i[i1]] + mw.h[mw.S_j[i]] / 2;
                                                }



                                                // When flag is true, a typ 3 spring runs from i's
                                                // second node to i1's first node.
                                                if (flag == true)
                                                {
                                                    mw.SprInc = mw.SprInc + 1;
                                                    mw.S_i[mw.SprInc] = mw.S_j[i];
                                                    mw.S_j[mw.SprInc] = mw.S_i[i1];
                                                    mw.p1[mw.SprInc] = 0;
                                                    mw.p2[mw.SprInc] = i1;
                                                    mw.ParmID[mw.SprInc] = mw.Side_ParmID[mw.S_i[i1]];
                                                    // A non-numeric Parm_Sign gives "301", as in
                                                    // the end-to-end branch below.
                                                    if (int.TryParse(mw.Parm_Sign[mw.ParmID[mw.SprInc]], out _)) { mw.Parm_Sign2[mw.ParmID[mw.SprInc]] = (int.Parse(mw.Parm_Sign[mw.ParmID[mw.SprInc]]) + 100).ToString(); } else { mw.Parm_Sign2[mw.ParmID[mw.SprInc]] = "301"; }
                                                    mw.typ[mw.SprInc] = 3;


                                                }
                                                else
                                                {
                                                    // When flag is false, typ 220 and 210 springs run
                                                    // from i's second node to i1's first node with p1 1,
                                                    // plus a typ 220 spring when Side_ParmIDb is
                                                    // positive.
                                                    mw.SprInc = mw.SprInc + 1;
                                                    mw.S_i[mw.SprInc] = mw.S_j[i];
                                                    mw.S_j[mw.SprInc] = mw.S_i[i1];
                                                    mw.p1[mw.SprInc] = 1;
                                                    mw.p2[mw.SprInc] = i1;
                                                    mw.ParmID[mw.SprInc] = mw.Side_ParmID[mw.S_i[i1]];
                                                    mw.typ[mw.SprInc] = 220;

                                                    mw.SprInc = mw.SprInc + 1;
                                                    mw.S_i[mw.SprInc] = mw.S_j[i];
                                                    mw.S_j[mw.SprInc] = mw.S_i[i1];
                                                    mw.p1[mw.SprInc] = 1;
                                                    mw.p2[mw.SprInc] = i1;
                                                    mw.ParmID[mw.SprInc] = mw.Side_ParmID[mw.S_i[i1]];
                                                    mw.typ[mw.SprInc] = 210;

                                                    if (mw.Side_ParmIDb[mw.S_i[i1]] > 0)
                                                    {
                                                        mw.SprInc = mw.SprInc + 1;
                                                        mw.S_i[mw.SprInc] = mw.S_j[i];
                                                        mw.S_j[mw.SprInc] = mw.S_i[i1];
                                                        mw.p1[mw.SprInc] = 0;
                                                        mw.p2[mw.SprInc] = 0;
                                                        mw.ParmID[mw.SprInc] = mw.Side_ParmIDb[mw.S_i[i1]];
                                                        mw.typ[mw.SprInc] = 220;
                                                    }
                                                }




                                            }


                                        }
                                    }
                                }
                                else if (Math.Abs(len) < 0.0001 && i != i1 && mw.UnitID[mw.S_j[i]] != mw.UnitID[mw.S_j[i1]])

                                {
                                    // Second-node to second-node match: p2 of i1 decides, and any
                                    // springs run from i's second node to i1's second node.
                                    if (mw.typ[i1] == 1 || mw.typ[i1] == 10 || mw.typ[i1] == 11)
                                    {
                                        if (mw.p1[i1] != 2)
                                        {



                                            if (mw.p2[i1] == 1)//q가작용이면 경계조건 
                                            {

                                                mw.er_Inc = mw.er_Inc + 1;
                                                mw.er_x[mw.er_Inc] = mw.x[mw.S_j[i]];
                                                mw.er_y[mw.er_Inc] = mw.y[mw.S_j[i]];
                                                mw.er_z[mw.er_Inc] = mw.z[mw.S_j[i]];
                                            }
                                            else
                                            {


                                                // Here i1's second node is the one moved back for a
                                                // bar along a single axis, and the z shift uses h at
                                                // i's second node.
                                                flag = true;
                                                if (Math.Abs(mw.x[mw.S_j[i1]] - mw.x[mw.S_i[i1]]) > 0.0001 & Math.Abs(mw.z[mw.S_j[i1]] - mw.z[mw.S_i[i1]]) > 0.0001)
                                                {
                                                    flag = true;
                                                }
                                                else if (Math.Abs(mw.y[mw.S_j[i1]] - mw.y[mw.S_i[i1]]) > 0.0001 & Math.Abs(mw.z[mw.S_j[i1]] - mw.z[mw.S_i[i1]]) > 0.0001)
                                                {
                                                    flag = true;
                                                }
                                                else if (Math.Abs(mw.x[mw.S_j[i1]] - mw.x[mw.S_i[i1]]) > 0.0001 & Math.Abs(mw.y[mw.S_j[i1]] - mw.y[mw.S_i[i1]]) > 0.0001)
                                                {
                                                    flag = true;
                                                }
                                                else if (Math.Abs(mw.x[mw.S_j[i1]] - mw.x[mw.S_i[i1]]) > 0.0001)
                                                {
                                                    flag = false;
                                                    mw.x[mw.S_j[i1]] = mw.x[mw.S_j[i1]] - 0.05;
                                                }
                                                else if (Math.Abs(mw.y[mw.S_j[i1]] - mw.y[mw.S_i[i1]]) > 0.0001)
                                                {
                                                    flag = false;
                                                    if (Math.Abs(mw.z[mw.S_i[i]] - mw.z[mw.S_j[i]]) > 0.0001)
                                                    {
                                                        mw.y[mw.S_j[i1]] = mw.y[mw.S_j[i1]] - 0.05;
                                                    }
                                                    else
                                                    {
                                                        mw.y[mw.S_j[i1]] = mw.y[mw.S_j[i1]] - 0.05;
                                                    }
                                                }
                                                else if (Math.Abs(mw.z[mw.S_j[i1]] - mw.z[mw.S_i[i1]]) > 0.0001)
                                                {
                                                    flag = false;
                                                    mw.z[mw.S_j[i1]] = mw.z[mw.S_j[i1]] - mw.h[mw.S_j[i]] / 2;
                                                }



                                                if (flag == true)
                                                {

                                                    mw.SprInc = mw.SprInc + 1;
                                                    mw.S_i[mw.SprInc] = mw.S_j[i];
                                                    mw.S_j[mw.SprInc] = mw.S_j[i1];
                                                    mw.p1[mw.SprInc] = 0;
                                                    mw.p2[mw.SprInc] = i1;
                                                    mw.ParmID[mw.SprInc] = mw.Side_ParmID[mw.S_i[i1]];
                                                    // The same Parm_Sign2 rewrite as in the other typ 3
                                                    // branches.
                                                    int result;
                                                    bool success = int.TryParse(mw.Parm_Sign[mw.ParmID[mw.SprInc]], out result);
                                                    if (success)
                                                    {
                                                        mw.Parm_Sign2[mw.ParmID[mw.SprInc]] = (int.Parse(mw.Parm_Sign[mw.ParmID[mw.SprInc]]) + 100).ToString();
                                                    }
                                                    else
                                                    {
                                                        mw.Parm_Sign2[mw.ParmID[mw.SprInc]] = "301";
                                                    }

                                                    mw.typ[mw.SprInc] = 3;

                                                }
                                                else
                                                {
                                                    // When flag is false, p1 -1 springs are added with
                                                    // their ParmID taken from i1's second node.
                                                    mw.SprInc = mw.SprInc + 1;
                                                    mw.S_i[mw.SprInc] = mw.S_j[i];
                                                    mw.S_j[mw.SprInc] = mw.S_j[i1];
                                                    mw.p1[mw.SprInc] = (-1);
                                                    mw.p2[mw.SprInc] = i1;
                                                    mw.ParmID[mw.SprInc] = mw.Side_ParmID[mw.S_j[i1]];
                                                    mw.typ[mw.SprInc] = 220;

                                                    mw.SprInc = mw.SprInc + 1;
                                                    mw.S_i[mw.SprInc] = mw.S_j[i];
                                                    mw.S_j[mw.SprInc] = mw.S_j[i1];
                                                    mw.p1[mw.SprInc] = (-1);
                                                    mw.p2[mw.SprInc] = i1;
                                                    mw.ParmID[mw.SprInc] = mw.Side_ParmID[mw.S_j[i1]];
                                                    mw.typ[mw.SprInc] = 210;

                                                    if (mw.Side_ParmIDb[mw.S_j[i1]] > 0)
                                                    {
                                                        mw.SprInc = mw.SprInc + 1;
                                                        mw.S_i[mw.SprInc] = mw.S_j[i];
                                                        mw.S_j[mw.SprInc] = mw.S_j[i1];
                                                        mw.p1[mw.SprInc] = 0;
                                                        mw.p2[mw.SprInc] = 0;
                                                        mw.ParmID[mw.SprInc] = mw.Side_ParmIDb[mw.S_j[i1]];
                                                        mw.typ[mw.SprInc] = 220;
                                                    }
                                                }




                                            }


                                        }
                                    }
                                }
                                i1 = i1 + 1;
                            }
                        }
                    }
                }
                i = i + 1;
            }




            // Both stored counts now include every node and spring added by the two passes.
            SprOrg = mw.SprInc;
            EleOrg = mw.EleInc;

            int unitcount;
            // match_ele gathers, one unit at a time, the element indices whose UnitID equals that
            // unit, filling from index 1. EleInc + 1 slots are enough even if every element is in
            // one unit.
            int[] match_ele = new int[mw.EleInc + 1];
            double sumv = 0;
            i = 1;
            // Pass three handles unit numbers 1 to unit_number. A unit with no elements leaves mg
            // unchanged.
            while (i < unit_number + 1)
            {
                unitcount = 0;
                i1 = 1;
                while (i1 < mw.EleInc + 1)
                {

                    // Nodes added at cuts in pass one carry the unit of the bar they cut, so they
                    // are counted here as well.
                    if (mw.UnitID[i1] == i)
                    {
                        // sumv takes each matching element's mg in turn, so after the scan it
                        // holds the mg of the last match in index order.
                        sumv = mw.mg[i1];
                        unitcount = unitcount + 1;
                        match_ele[unitcount] = i1;

                    }

                    i1 = i1 + 1;
                }


                i1 = 1;
                while (i1 < unitcount + 1)
                {
                    // Every element of the unit gets sumv divided by unitcount. Example: a unit
                    // whose elements 4, 7 and 20 have mg 2, 5 and 9 ends with 3 in all three (9 /
                    // 3). This loop, and its division, runs only when unitcount is at least 1.
                    mw.mg[match_ele[i1]] = sumv / unitcount;
                    i1 = i1 + 1;
                }
                i = i + 1;

            }



        }
    }
}
