/*
 * Joins frame members wherever a member's start or end falls on another member, or shares a point
 * with one, and then spreads mg evenly over the points of each unit. It works by appending new
 * points and link entries to the shared arrays of mw. A first pass tests every ordered pair of typ
 * 1, 10 or 11 members. When j's start or end lies strictly inside i on i's line, it splits i there
 * and links the split point to j. A second pass starts from ends flagged 1 in p1 or p2, including
 * those the first pass sets on split pieces. It links each to ends of other units' members at the
 * same point, or records that point in the er_ arrays. Because j's end coordinates are shifted as
 * joins are made, the order in which pairs are visited changes which later points still match.
 */
using System;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace wallstat1
{
    public partial class input
    {
        /// <summary>
        /// Takes no arguments and returns nothing; it works only through static state. That state
        /// is mw's counters SprInc, EleInc and er_Inc with the arrays they index, plus this class's
        /// SprOrg, EleOrg and unit_number. Entries and points are numbered from 1. The arrays need
        /// room for every point and entry appended here, since writing past their length throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static void joint()
        {
            int i, j, k;
            double lx, c;
            // p1t is reset before each classification, so it only ever holds the skewed-or-not
            // result for the join currently being built.
            bool p1t = false;

            // SprOrg bounds the first pass and is raised together with mw.SprInc each time an
            // entry is appended there; EleOrg is only recorded here and taken again after both
            // passes.
            SprOrg = mw.SprInc;
            EleOrg = mw.EleInc;

            // Both loop conditions read SprOrg afresh on every test, so pieces and link entries
            // appended during this pass are visited too. Since i is shortened to end at its split
            // point, a second point further along the original line fails the betweenness test
            // against i but is found once the outer loop reaches the appended remainder piece.
            for (i = 1; i < SprOrg + 1; i++)
            {
                for (j = 1; j < SprOrg + 1; j++)
                {
                    if (i != j)
                    {
                        // Only typ 1, 10 and 11 take part on either side, which also keeps the typ
                        // 2 and typ 3 link entries appended below out of the pair test even though
                        // the widened loops reach them.
                        if ((mw.typ[i] == 1 || mw.typ[i] == 10 || mw.typ[i] == 11) && (mw.typ[j] == 1 || mw.typ[j] == 10 || mw.typ[j] == 11))
                        {
                            // An entry with p1 equal to 2 is skipped as either i or j; this one
                            // guard covers both the start-point test and the end-point test that
                            // follows it.
                            if (mw.p1[i] != 2 && mw.p1[j] != 2)
                            {
                                // Tests whether j's start lies on the infinite line through i's
                                // start and end. The expression is the squared length of the cross
                                // product of i's direction with the vector from i's start to j's
                                // start, compared with 0.00001. Because it grows with i's length,
                                // the allowed offset shrinks for long members. Example: i from
                                // (0,0,0) to (4,0,0) and j starting at (2,0,0) give 0 and pass; a
                                // start at (2,0.001,0) gives (0,0,0.004), squared 0.000016, and
                                // fails.
                                if (System.Math.Abs(((mw.y[mw.S_j[i]] - mw.y[mw.S_i[i]]) * (mw.z[mw.S_i[j]] - mw.z[mw.S_i[i]]) - (mw.z[mw.S_j[i]] - mw.z[mw.S_i[i]]) * (mw.y[mw.S_i[j]] - mw.y[mw.S_i[i]])) * ((mw.y[mw.S_j[i]] - mw.y[mw.S_i[i]]) * (mw.z[mw.S_i[j]] - mw.z[mw.S_i[i]]) - (mw.z[mw.S_j[i]] - mw.z[mw.S_i[i]]) * (mw.y[mw.S_i[j]] - mw.y[mw.S_i[i]])) + ((mw.z[mw.S_j[i]] - mw.z[mw.S_i[i]]) * (mw.x[mw.S_i[j]] - mw.x[mw.S_i[i]]) - (mw.x[mw.S_j[i]] - mw.x[mw.S_i[i]]) * (mw.z[mw.S_i[j]] - mw.z[mw.S_i[i]])) * ((mw.z[mw.S_j[i]] - mw.z[mw.S_i[i]]) * (mw.x[mw.S_i[j]] - mw.x[mw.S_i[i]]) - (mw.x[mw.S_j[i]] - mw.x[mw.S_i[i]]) * (mw.z[mw.S_i[j]] - mw.z[mw.S_i[i]])) + ((mw.x[mw.S_j[i]] - mw.x[mw.S_i[i]]) * (mw.y[mw.S_i[j]] - mw.y[mw.S_i[i]]) - (mw.y[mw.S_j[i]] - mw.y[mw.S_i[i]]) * (mw.x[mw.S_i[j]] - mw.x[mw.S_i[i]])) * ((mw.x[mw.S_j[i]] - mw.x[mw.S_i[i]]) * (mw.y[mw.S_i[j]] - mw.y[mw.S_i[i]]) - (mw.y[mw.S_j[i]] - mw.y[mw.S_i[i]]) * (mw.x[mw.S_i[j]] - mw.x[mw.S_i[i]]))) < 0.00001)
                                {
                                    // This requires j's start to lie strictly between i's ends on
                                    // at least one axis, whichever of i's ends is the greater
                                    // on it. A point exactly on an end
                                    // of i is never counted, so touching ends are left to the
                                    // linking pass further down.
                                    if ((mw.x[mw.S_i[j]] - mw.x[mw.S_i[i]]) * (mw.x[mw.S_i[j]] - mw.x[mw.S_j[i]]) < 0 || (mw.y[mw.S_i[j]] - mw.y[mw.S_i[i]]) * (mw.y[mw.S_i[j]] - mw.y[mw.S_j[i]]) < 0 || (mw.z[mw.S_i[j]] - mw.z[mw.S_i[i]]) * (mw.z[mw.S_i[j]] - mw.z[mw.S_j[i]]) < 0)
                                    {
                                        // Only a j whose p1 is 0 is joined here; any other value
                                        // leaves the pair alone in this test, and the join itself
                                        // does not change p1 of j.
                                        if (mw.p1[j] == 0)
                                        {
                                            // Appends the split point at j's start. Unit, b, h, mg
                                            // and Side_ParmID are copied from i's start, so later
                                            // joins that read Side_ParmID at the start of the new
                                            // remainder piece find i's value.
                                            mw.EleInc = mw.EleInc + 1;
                                            mw.UnitID[mw.EleInc] = mw.UnitID[mw.S_i[i]];
                                            mw.x[mw.EleInc] = mw.x[mw.S_i[j]];
                                            mw.y[mw.EleInc] = mw.y[mw.S_i[j]];
                                            mw.z[mw.EleInc] = mw.z[mw.S_i[j]];
                                            mw.b[mw.EleInc] = mw.b[mw.S_i[i]];
                                            mw.h[mw.EleInc] = mw.h[mw.S_i[i]];
                                            mw.mg[mw.EleInc] = mw.mg[mw.S_i[i]];
                                            mw.Side_ParmID[mw.EleInc] = mw.Side_ParmID[mw.S_i[i]];
                                            // Splits i at the new point. The appended entry runs
                                            // from the new point to i's old end and inherits p2
                                            // and ParmID, while i keeps its start and now ends at
                                            // the new point. Example: i from point 3 to point 7
                                            // with new point 20 leaves i as 3 to 20 and the
                                            // appended piece as 20 to 7.
                                            mw.SprInc = mw.SprInc + 1;
                                            SprOrg = SprOrg + 1;
                                            mw.S_j[mw.SprInc] = mw.S_j[i];
                                            mw.S_j[i] = mw.EleInc;
                                            mw.S_i[mw.SprInc] = mw.EleInc;
                                            mw.p2[mw.SprInc] = mw.p2[i];
                                            // Both ends meeting at the split point carry the value
                                            // 1, p2 of i and p1 of the new piece; the second pass
                                            // only starts from entries whose p1 or p2 is 1.
                                            mw.p2[i] = 1;
                                            mw.p1[mw.SprInc] = 1;
                                            mw.ParmID[mw.SprInc] = mw.ParmID[i];
                                            // The new piece stays typ 1 when i is typ 1; typ 10
                                            // and typ 11 both give a piece of typ 10, so an 11
                                            // keeps that value only on the part still held by i.
                                            if (mw.typ[i] == 1)
                                            {
                                                mw.typ[mw.SprInc] = 1;
                                            }
                                            else
                                            {
                                                mw.typ[mw.SprInc] = 10;
                                            }

                                            // p1t becomes true when j's start and end differ by
                                            // more than 0.0001 on at least two axes, i.e. j is not
                                            // parallel to an axis. Example: j from (0,0,0) to
                                            // (3,0,4) differs in x and z and is flagged. j from
                                            // (0,0,0) to (0,0,3) differs only in z, so p1t stays
                                            // false and the chain below shifts j's start instead.
                                            // A j that differs on no axis gets neither flag nor
                                            // shift.
                                            p1t = false;
                                            if (System.Math.Abs(mw.x[mw.S_j[j]] - mw.x[mw.S_i[j]]) > 0.0001 && System.Math.Abs(mw.z[mw.S_j[j]] - mw.z[mw.S_i[j]]) > 0.0001)
                                                p1t = true;
                                            else
                                            if (System.Math.Abs(mw.y[mw.S_j[j]] - mw.y[mw.S_i[j]]) > 0.0001 && System.Math.Abs(mw.z[mw.S_j[j]] - mw.z[mw.S_i[j]]) > 0.0001)
                                                p1t = true;
                                            else
                                            if (System.Math.Abs(mw.x[mw.S_j[j]] - mw.x[mw.S_i[j]]) > 0.0001 && System.Math.Abs(mw.y[mw.S_j[j]] - mw.y[mw.S_i[j]]) > 0.0001)
                                                p1t = true;
                                            else
                                            if (System.Math.Abs(mw.x[mw.S_j[j]] - mw.x[mw.S_i[j]]) > 0.0001)
                                            {
                                                // For a j along x, j's start moves by half of b at
                                                // i's start, always toward positive x; b of 0.3
                                                // moves x from 2.0 to 2.15. The split point was
                                                // copied before the shift, so it stays on i's line
                                                // while j now begins apart from it.
                                                mw.x[mw.S_i[j]] += mw.b[mw.S_i[i]] / 2;
                                            }
                                            else
                                            if (System.Math.Abs(mw.y[mw.S_j[j]] - mw.y[mw.S_i[j]]) > 0.0001)
                                            {
                                                // For a j along y the offset depends on i: when i's
                                                // start and end differ in z by more than 0.0001,
                                                // half of h at i's start is used, otherwise half of
                                                // b.
                                                if (System.Math.Abs(mw.z[mw.S_i[i]] - mw.z[mw.S_j[i]]) > 0.0001)
                                                {
                                                    mw.y[mw.S_i[j]] += mw.h[mw.S_i[i]] / 2;
                                                }
                                                else
                                                {
                                                    mw.y[mw.S_i[j]] += mw.b[mw.S_i[i]] / 2;
                                                }
                                            }
                                            else
                                            if (System.Math.Abs(mw.z[mw.S_j[j]] - mw.z[mw.S_i[j]]) > 0.0001)
                                            {
                                                // For a j along z, half of h at i's start is added
                                                // to z of j's start, e.g. h of 0.4 moves z from 3.0
                                                // to 3.2.
                                                mw.z[mw.S_i[j]] += mw.h[mw.S_i[i]] / 2;
                                            }

                                            // A skewed j is joined by a single typ 3 entry from
                                            // the split point straight to j's start; no shift was
                                            // made and no twin point is added in this case.
                                            if (p1t)
                                            {
                                                mw.SprInc = mw.SprInc + 1;
                                                SprOrg = SprOrg + 1;
                                                mw.S_i[mw.SprInc] = mw.EleInc;
                                                mw.S_j[mw.SprInc] = mw.S_i[j];
                                                mw.p1[mw.SprInc] = 0;
                                                mw.p2[mw.SprInc] = j;
                                                mw.ParmID[mw.SprInc] = mw.Side_ParmID[mw.S_i[j]];
                                                // If Parm_Sign is not integer text, Parm_Sign2 falls
                                                // back to "301", as in the typ 2 branch below.
                                                if (int.TryParse(mw.Parm_Sign[mw.ParmID[mw.SprInc]], out _))
                                                {
                                                    // Parm_Sign2 is derived from Parm_Sign, not from its
                                                    // own earlier value, so joins that share one ParmID
                                                    // write the same text each time instead of adding
                                                    // 100 again. Example: Parm_Sign "205" gives "305".
                                                    // The slot is indexed by ParmID, so every entry with
                                                    // that ParmID sees the new value.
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
                                                // A non-skewed j gets a chain through a twin point.
                                                // First a typ 2 entry with p1 1 runs from the split
                                                // point to j's start, then an optional second typ 2
                                                // entry. The twin is added at the split point's
                                                // place, followed by a typ 3 entry from the split
                                                // point to the twin. The last statement of this
                                                // branch then moves the start of the final typ 2
                                                // entry onto the twin.
                                                mw.SprInc = mw.SprInc + 1;
                                                SprOrg = SprOrg + 1;
                                                mw.S_i[mw.SprInc] = mw.EleInc;
                                                mw.S_j[mw.SprInc] = mw.S_i[j];
                                                mw.p1[mw.SprInc] = 1;
                                                mw.p2[mw.SprInc] = j;
                                                mw.ParmID[mw.SprInc] = mw.Side_ParmID[mw.S_i[j]];
                                                mw.typ[mw.SprInc] = 2;
                                                // The second typ 2 entry is added only when
                                                // Side_ParmIDb at j's start is above 0; it carries
                                                // that id, with p1 and p2 both 0.
                                                if (mw.Side_ParmIDb[mw.S_i[j]] > 0)
                                                {
                                                    mw.SprInc = mw.SprInc + 1;
                                                    SprOrg = SprOrg + 1;
                                                    mw.S_i[mw.SprInc] = mw.EleInc;
                                                    mw.S_j[mw.SprInc] = mw.S_i[j];
                                                    mw.p1[mw.SprInc] = 0;
                                                    mw.p2[mw.SprInc] = 0;
                                                    mw.ParmID[mw.SprInc] = mw.Side_ParmIDb[mw.S_i[j]];
                                                    mw.typ[mw.SprInc] = 2;
                                                }
                                                // The twin copies its place from EleInc - 1, which
                                                // is the split point appended at the top of this
                                                // branch, since no point has been appended in
                                                // between; unit, b and h come from j's start.
                                                mw.EleInc = mw.EleInc + 1;
                                                mw.UnitID[mw.EleInc] = mw.UnitID[mw.S_i[j]];
                                                mw.x[mw.EleInc] = mw.x[mw.EleInc - 1];
                                                mw.y[mw.EleInc] = mw.y[mw.EleInc - 1];
                                                mw.z[mw.EleInc] = mw.z[mw.EleInc - 1];
                                                mw.b[mw.EleInc] = mw.b[mw.S_i[j]];
                                                mw.h[mw.EleInc] = mw.h[mw.S_i[j]];
                                                // The twin takes its mg, like its unit and section,
                                                // from member j.
                                                mw.mg[mw.EleInc] = mw.mg[mw.S_i[j]];
                                                // The typ 3 entry links the split point (EleInc - 1)
                                                // to the twin (EleInc) and sets Parm_Sign2 for the
                                                // same ParmID as the first typ 2 entry.
                                                mw.SprInc = mw.SprInc + 1;
                                                SprOrg = SprOrg + 1;
                                                mw.S_i[mw.SprInc] = mw.EleInc - 1;
                                                mw.S_j[mw.SprInc] = mw.EleInc;
                                                mw.p1[mw.SprInc] = 0;
                                                mw.p2[mw.SprInc] = j;
                                                mw.ParmID[mw.SprInc] = mw.Side_ParmID[mw.S_i[j]];
                                                if (int.TryParse(mw.Parm_Sign[mw.ParmID[mw.SprInc]], out _))
                                                {
                                                    mw.Parm_Sign2[mw.ParmID[mw.SprInc]] = (int.Parse(mw.Parm_Sign[mw.ParmID[mw.SprInc]]) + 100).ToString();
                                                }
                                                else
                                                {
                                                    mw.Parm_Sign2[mw.ParmID[mw.SprInc]] = "301";
                                                }
                                                mw.typ[mw.SprInc] = 3;
                                                // Moves the start of the entry just before the typ 3
                                                // one onto the twin. Without Side_ParmIDb that is
                                                // the only typ 2 entry, giving split point to twin
                                                // (typ 3) to j's start (typ 2). With it, only the
                                                // second typ 2 entry moves; the first still runs
                                                // from the split point to j's start.
                                                mw.S_i[mw.SprInc - 1] = mw.EleInc;
                                            }
                                        }
                                    }
                                }

                                // The same line test for j's end, but against 0.0001, ten times
                                // looser than the start test. If the start test just split i, i
                                // now ends at the split point, so this runs against the shortened
                                // i, and j's start may already have been shifted.
                                if (System.Math.Abs(((mw.y[mw.S_j[i]] - mw.y[mw.S_i[i]]) * (mw.z[mw.S_j[j]] - mw.z[mw.S_i[i]]) - (mw.z[mw.S_j[i]] - mw.z[mw.S_i[i]]) * (mw.y[mw.S_j[j]] - mw.y[mw.S_i[i]])) * ((mw.y[mw.S_j[i]] - mw.y[mw.S_i[i]]) * (mw.z[mw.S_j[j]] - mw.z[mw.S_i[i]]) - (mw.z[mw.S_j[i]] - mw.z[mw.S_i[i]]) * (mw.y[mw.S_j[j]] - mw.y[mw.S_i[i]])) + ((mw.z[mw.S_j[i]] - mw.z[mw.S_i[i]]) * (mw.x[mw.S_j[j]] - mw.x[mw.S_i[i]]) - (mw.x[mw.S_j[i]] - mw.x[mw.S_i[i]]) * (mw.z[mw.S_j[j]] - mw.z[mw.S_i[i]])) * ((mw.z[mw.S_j[i]] - mw.z[mw.S_i[i]]) * (mw.x[mw.S_j[j]] - mw.x[mw.S_i[i]]) - (mw.x[mw.S_j[i]] - mw.x[mw.S_i[i]]) * (mw.z[mw.S_j[j]] - mw.z[mw.S_i[i]])) + ((mw.x[mw.S_j[i]] - mw.x[mw.S_i[i]]) * (mw.y[mw.S_j[j]] - mw.y[mw.S_i[i]]) - (mw.y[mw.S_j[i]] - mw.y[mw.S_i[i]]) * (mw.x[mw.S_j[j]] - mw.x[mw.S_i[i]])) * ((mw.x[mw.S_j[i]] - mw.x[mw.S_i[i]]) * (mw.y[mw.S_j[j]] - mw.y[mw.S_i[i]]) - (mw.y[mw.S_j[i]] - mw.y[mw.S_i[i]]) * (mw.x[mw.S_j[j]] - mw.x[mw.S_i[i]]))) < 0.0001)
                                {
                                    // Same strict betweenness as the start test, here for j's end.
                                    if ((mw.x[mw.S_j[j]] - mw.x[mw.S_i[i]]) * (mw.x[mw.S_j[j]] - mw.x[mw.S_j[i]]) < 0 || (mw.y[mw.S_j[j]] - mw.y[mw.S_i[i]]) * (mw.y[mw.S_j[j]] - mw.y[mw.S_j[i]]) < 0 || (mw.z[mw.S_j[j]] - mw.z[mw.S_i[i]]) * (mw.z[mw.S_j[j]] - mw.z[mw.S_j[i]]) < 0)
                                    {
                                        // Only a j whose p2 is 0 is joined at its end.
                                        if (mw.p2[j] == 0)
                                        {
                                            // Appends a point at j's end with the data of i's
                                            // start and splits i there exactly as in the start
                                            // case, with the same flag values on both sides of the
                                            // split.
                                            mw.EleInc = mw.EleInc + 1;
                                            mw.UnitID[mw.EleInc] = mw.UnitID[mw.S_i[i]];
                                            mw.x[mw.EleInc] = mw.x[mw.S_j[j]];
                                            mw.y[mw.EleInc] = mw.y[mw.S_j[j]];
                                            mw.z[mw.EleInc] = mw.z[mw.S_j[j]];
                                            mw.b[mw.EleInc] = mw.b[mw.S_i[i]];
                                            mw.h[mw.EleInc] = mw.h[mw.S_i[i]];
                                            mw.mg[mw.EleInc] = mw.mg[mw.S_i[i]];
                                            mw.Side_ParmID[mw.EleInc] = mw.Side_ParmID[mw.S_i[i]];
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

                                            // Same axis classification as the start case, computed
                                            // from j's start and end after any shift already made
                                            // above.
                                            p1t = false;
                                            if (System.Math.Abs(mw.x[mw.S_j[j]] - mw.x[mw.S_i[j]]) > 0.0001 && System.Math.Abs(mw.z[mw.S_j[j]] - mw.z[mw.S_i[j]]) > 0.0001)
                                                p1t = true;
                                            else
                                            if (System.Math.Abs(mw.y[mw.S_j[j]] - mw.y[mw.S_i[j]]) > 0.0001 && System.Math.Abs(mw.z[mw.S_j[j]] - mw.z[mw.S_i[j]]) > 0.0001)
                                                p1t = true;
                                            else
                                            if (System.Math.Abs(mw.x[mw.S_j[j]] - mw.x[mw.S_i[j]]) > 0.0001 && System.Math.Abs(mw.y[mw.S_j[j]] - mw.y[mw.S_i[j]]) > 0.0001)
                                                p1t = true;
                                            else
                                            if (System.Math.Abs(mw.x[mw.S_i[j]] - mw.x[mw.S_j[j]]) > 0.0001)
                                            {
                                                // At j's end the offset is subtracted, so the end
                                                // moves toward negative x by half of b at i's start;
                                                // b of 0.3 moves x from 2.0 to 1.85.
                                                mw.x[mw.S_j[j]] -= mw.b[mw.S_i[i]] / 2;
                                            }
                                            else
                                            if (System.Math.Abs(mw.y[mw.S_i[j]] - mw.y[mw.S_j[j]]) > 0.0001)
                                            {
                                                // As in the start case, h at i's start is used when
                                                // i spans z by more than 0.0001, else b.
                                                if (System.Math.Abs(mw.z[mw.S_i[i]] - mw.z[mw.S_j[i]]) > 0.0001)
                                                {
                                                    mw.y[mw.S_j[j]] -= mw.h[mw.S_i[i]] / 2;
                                                }
                                                else
                                                {
                                                    mw.y[mw.S_j[j]] -= mw.b[mw.S_i[i]] / 2;
                                                }
                                            }
                                            else
                                            if (System.Math.Abs(mw.z[mw.S_i[j]] - mw.z[mw.S_j[j]]) > 0.0001)
                                            {
                                                // z of j's end drops by half of h at i's start.
                                                mw.z[mw.S_j[j]] -= mw.h[mw.S_i[i]] / 2;
                                            }

                                            // A skewed j is linked by one typ 3 entry from the
                                            // split point to j's end, with no shift and no twin.
                                            if (p1t)
                                            {
                                                mw.SprInc = mw.SprInc + 1;
                                                SprOrg = SprOrg + 1;
                                                mw.S_i[mw.SprInc] = mw.EleInc;
                                                mw.S_j[mw.SprInc] = mw.S_j[j];
                                                mw.p1[mw.SprInc] = 0;
                                                mw.p2[mw.SprInc] = j;
                                                // The typ 3 spring for a skewed j takes its
                                                // parameter from j's start node even in this
                                                // end-point case. A non-numeric Parm_Sign falls
                                                // back to "301".
                                                mw.ParmID[mw.SprInc] = mw.Side_ParmID[mw.S_i[j]];
                                                if (int.TryParse(mw.Parm_Sign[mw.ParmID[mw.SprInc]], out _))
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
                                                // Non-skewed end joins build the same chain as the
                                                // start case, with j's end in place of j's start and
                                                // Side_ParmID and Side_ParmIDb read at j's end.
                                                mw.SprInc = mw.SprInc + 1;
                                                SprOrg = SprOrg + 1;
                                                mw.S_i[mw.SprInc] = mw.EleInc;
                                                mw.S_j[mw.SprInc] = mw.S_j[j];
                                                // The first typ 2 entry of an end join gets p1 of
                                                // -1, where the start join uses 1.
                                                mw.p1[mw.SprInc] = -1;
                                                mw.p2[mw.SprInc] = j;
                                                mw.ParmID[mw.SprInc] = mw.Side_ParmID[mw.S_j[j]];
                                                mw.typ[mw.SprInc] = 2;
                                                if (mw.Side_ParmIDb[mw.S_j[j]] > 0)
                                                {
                                                    mw.SprInc = mw.SprInc + 1;
                                                    SprOrg = SprOrg + 1;
                                                    mw.S_i[mw.SprInc] = mw.EleInc;
                                                    mw.S_j[mw.SprInc] = mw.S_j[j];
                                                    mw.p1[mw.SprInc] = 0;
                                                    mw.p2[mw.SprInc] = 0;
                                                    mw.ParmID[mw.SprInc] = mw.Side_ParmIDb[mw.S_j[j]];
                                                    mw.typ[mw.SprInc] = 2;
                                                }
                                                // Twin at the split point's place, with unit, b, h
                                                // and mg taken from j's end.
                                                mw.EleInc = mw.EleInc + 1;
                                                mw.UnitID[mw.EleInc] = mw.UnitID[mw.S_j[j]];
                                                mw.x[mw.EleInc] = mw.x[mw.EleInc - 1];
                                                mw.y[mw.EleInc] = mw.y[mw.EleInc - 1];
                                                mw.z[mw.EleInc] = mw.z[mw.EleInc - 1];
                                                mw.b[mw.EleInc] = mw.b[mw.S_j[j]];
                                                mw.h[mw.EleInc] = mw.h[mw.S_j[j]];
                                                mw.mg[mw.EleInc] = mw.mg[mw.S_j[j]];
                                                mw.SprInc = mw.SprInc + 1;
                                                SprOrg = SprOrg + 1;
                                                mw.S_i[mw.SprInc] = mw.EleInc - 1;
                                                mw.S_j[mw.SprInc] = mw.EleInc;
                                                mw.p1[mw.SprInc] = 0;
                                                mw.p2[mw.SprInc] = j;
                                                mw.ParmID[mw.SprInc] = mw.Side_ParmID[mw.S_j[j]];
                                                if (int.TryParse(mw.Parm_Sign[mw.ParmID[mw.SprInc]], out _))
                                                {
                                                    mw.Parm_Sign2[mw.ParmID[mw.SprInc]] = (int.Parse(mw.Parm_Sign[mw.ParmID[mw.SprInc]]) + 100).ToString();
                                                }
                                                else
                                                {
                                                    mw.Parm_Sign2[mw.ParmID[mw.SprInc]] = "301";
                                                }
                                                mw.typ[mw.SprInc] = 3;
                                                // Same rewiring as the start case: only the entry
                                                // just before the typ 3 one is moved to start at the
                                                // twin.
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

            //check overlap members in 3d model

            SprOrg = mw.SprInc;
            // SprOrg is fixed here and, unlike the first pass, not raised, so entries appended in
            // this pass are never visited as i or j.
            for (i=1;i< SprOrg + 1;i++)
            { 

                // Starts from an entry whose start is flagged 1, such as the remainder pieces
                // split off in the first pass, and compares that start with both ends of every
                // entry j.
                if(mw.p1[i]==1)
                {

                    if ((mw.typ[i] == 1 || mw.typ[i] == 10 || mw.typ[i] == 11))
                    {
                        if (mw.p1[i] != 2)
                        {
                            for (j = 1; j < SprOrg + 1; j++)
                            {
                                // lx is the distance from i's start to j's start and c the
                                // distance from i's start to j's end; coordinates shifted earlier
                                // in this pass are already in effect when they are measured.
                                lx = System.Math.Sqrt((mw.x[mw.S_i[i]] - mw.x[mw.S_i[j]]) * (mw.x[mw.S_i[i]] - mw.x[mw.S_i[j]]) + (mw.y[mw.S_i[i]] - mw.y[mw.S_i[j]]) * (mw.y[mw.S_i[i]] - mw.y[mw.S_i[j]]) + (mw.z[mw.S_i[i]] - mw.z[mw.S_i[j]]) * (mw.z[mw.S_i[i]] - mw.z[mw.S_i[j]]));
                                lx = System.Math.Abs(lx);
                                c = System.Math.Sqrt((mw.x[mw.S_i[i]] - mw.x[mw.S_j[j]]) * (mw.x[mw.S_i[i]] - mw.x[mw.S_j[j]]) + (mw.y[mw.S_i[i]] - mw.y[mw.S_j[j]]) * (mw.y[mw.S_i[i]] - mw.y[mw.S_j[j]]) + (mw.z[mw.S_i[i]] - mw.z[mw.S_j[j]]) * (mw.z[mw.S_i[i]] - mw.z[mw.S_j[j]]));
                                c = System.Math.Abs(c);

                                // Points closer than 0.0001 count as the same point.
                                if (lx < 0.0001)
                                { 
                                    // Ends at a shared point are only joined or reported when
                                    // their points have different UnitID values; members of one
                                    // unit meeting there are left alone.
                                    if ((i !=j) && (mw.UnitID[mw.S_i[i]] != mw.UnitID[mw.S_i[j]]))
                                    { 
                                        if (mw.typ[j] == 1 || mw.typ[j] == 10 || mw.typ[j] == 11)
                                        {
                                            if (mw.p1[j] != 2)
                                            {

                                                // When j's start is also flagged 1, no link is made:
                                                // the shared point is appended to er_x, er_y and
                                                // er_z, and the continue skips the end test for this
                                                // j.
                                                if(mw.p1[j]==1)
                                                {
                                                    mw.er_Inc = mw.er_Inc + 1;
                                                    mw.er_x[mw.er_Inc] = mw.x[mw.S_i[i]];
                                                    mw.er_y[mw.er_Inc] = mw.y[mw.S_i[i]];
                                                    mw.er_z[mw.er_Inc] = mw.z[mw.S_i[i]];
                                                    continue;
                                                }

                                                // Otherwise j is joined at its start with the first
                                                // pass's classification and shift but without a
                                                // split: i's start point takes the role of the split
                                                // point.
                                                p1t = false;
                                                if (System.Math.Abs(mw.x[mw.S_j[j]] - mw.x[mw.S_i[j]]) > 0.0001 && System.Math.Abs(mw.z[mw.S_j[j]] - mw.z[mw.S_i[j]]) > 0.0001)
                                                    p1t = true;
                                                else
                                                if (System.Math.Abs(mw.y[mw.S_j[j]] - mw.y[mw.S_i[j]]) > 0.0001 && System.Math.Abs(mw.z[mw.S_j[j]] - mw.z[mw.S_i[j]]) > 0.0001)
                                                    p1t = true;
                                                else
                                                if (System.Math.Abs(mw.x[mw.S_j[j]] - mw.x[mw.S_i[j]]) > 0.0001 && System.Math.Abs(mw.y[mw.S_j[j]] - mw.y[mw.S_i[j]]) > 0.0001)
                                                    p1t = true;
                                                else
                                                if (System.Math.Abs(mw.x[mw.S_j[j]] - mw.x[mw.S_i[j]]) > 0.0001)
                                                {
                                                    // The shift moves j's start off the shared point, so
                                                    // a later i at the same place no longer matches j's
                                                    // start.
                                                    mw.x[mw.S_i[j]] += mw.b[mw.S_i[i]] / 2;
                                                }
                                                else
                                                if (System.Math.Abs(mw.y[mw.S_j[j]] - mw.y[mw.S_i[j]]) > 0.0001)
                                                {
                                                    if (System.Math.Abs(mw.z[mw.S_i[i]] - mw.z[mw.S_j[i]]) > 0.0001)
                                                    {
                                                        mw.y[mw.S_i[j]] += mw.h[mw.S_i[i]] / 2;
                                                    }
                                                    else
                                                    {
                                                        mw.y[mw.S_i[j]] += mw.b[mw.S_i[i]] / 2;
                                                    }
                                                }
                                                else
                                                if (System.Math.Abs(mw.z[mw.S_j[j]] - mw.z[mw.S_i[j]]) > 0.0001)
                                                {
                                                    mw.z[mw.S_i[j]] += mw.h[mw.S_i[i]] / 2;
                                                }

                                                // Skewed j: one typ 3 entry from i's start directly
                                                // to j's start.
                                                if (p1t)
                                                {
                                                    mw.SprInc = mw.SprInc + 1;
                                                    mw.S_i[mw.SprInc] = mw.S_i[i];
                                                    mw.S_j[mw.SprInc] = mw.S_i[j];
                                                    mw.p1[mw.SprInc] = 0;
                                                    mw.p2[mw.SprInc] = j;
                                                    mw.ParmID[mw.SprInc] = mw.Side_ParmID[mw.S_i[j]];
                                                    if (int.TryParse(mw.Parm_Sign[mw.ParmID[mw.SprInc]], out _))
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
                                                    // Non-skewed j: the typ 2, optional Side_ParmIDb typ
                                                    // 2, twin and typ 3 chain of the first pass,
                                                    // anchored at i's start.
                                                    mw.SprInc = mw.SprInc + 1;
                                                    mw.S_i[mw.SprInc] = mw.S_i[i];
                                                    mw.S_j[mw.SprInc] = mw.S_i[j];
                                                    mw.p1[mw.SprInc] = 1;
                                                    mw.p2[mw.SprInc] = j;
                                                    mw.ParmID[mw.SprInc] = mw.Side_ParmID[mw.S_i[j]];
                                                    mw.typ[mw.SprInc] = 2;
                                                    if (mw.Side_ParmIDb[mw.S_i[j]] > 0)
                                                    {
                                                        mw.SprInc = mw.SprInc + 1;
                                                        mw.S_i[mw.SprInc] = mw.S_i[i];
                                                        mw.S_j[mw.SprInc] = mw.S_i[j];
                                                        mw.p1[mw.SprInc] = 0;
                                                        mw.p2[mw.SprInc] = 0;
                                                        mw.ParmID[mw.SprInc] = mw.Side_ParmIDb[mw.S_i[j]];
                                                        mw.typ[mw.SprInc] = 2;
                                                    }
                                                    mw.EleInc = mw.EleInc + 1;
                                                    // The twin takes j's unit and mass, as in the first
                                                    // pass.
                                                    mw.UnitID[mw.EleInc] = mw.UnitID[mw.S_i[j]];
                                                    // The twin sits at i's start, which is where j's
                                                    // start was before the shift above.
                                                    mw.x[mw.EleInc] = mw.x[mw.S_i[i]];
                                                    mw.y[mw.EleInc] = mw.y[mw.S_i[i]];
                                                    mw.z[mw.EleInc] = mw.z[mw.S_i[i]];
                                                    mw.b[mw.EleInc] = mw.b[mw.S_i[j]];
                                                    mw.h[mw.EleInc] = mw.h[mw.S_i[j]];
                                                    mw.mg[mw.EleInc] = mw.mg[mw.S_i[j]];
                                                    mw.SprInc = mw.SprInc + 1;
                                                    // The typ 3 entry runs from i's start to the twin.
                                                    mw.S_i[mw.SprInc] = mw.S_i[i];
                                                    mw.S_j[mw.SprInc] = mw.EleInc;
                                                    mw.p1[mw.SprInc] = 0;
                                                    mw.p2[mw.SprInc] = j;
                                                    mw.ParmID[mw.SprInc] = mw.Side_ParmID[mw.S_i[j]];
                                                    if (int.TryParse(mw.Parm_Sign[mw.ParmID[mw.SprInc]], out _))
                                                    {
                                                        mw.Parm_Sign2[mw.ParmID[mw.SprInc]] = (int.Parse(mw.Parm_Sign[mw.ParmID[mw.SprInc]]) + 100).ToString();
                                                    }
                                                    else
                                                    {
                                                        mw.Parm_Sign2[mw.ParmID[mw.SprInc]] = "301";
                                                    }
                                                    mw.typ[mw.SprInc] = 3;
                                                    // Moves the start of the entry before the typ 3 one
                                                    // onto the twin, as in the first pass.
                                                    mw.S_i[mw.SprInc - 1] = mw.EleInc;
                                                }
                                                // After a join at j's start, the end test for the
                                                // same j is skipped.
                                                continue;
                                            }
                                        }
                                    }
                                }

                                // Reached when j's start did not match or did not qualify; checks
                                // j's end against i's start.
                                if (System.Math.Abs(c) < 0.0001)
                                {
                                    if ((i != j) && (mw.UnitID[mw.S_i[i]] != mw.UnitID[mw.S_j[j]]))
                                    {
                                        if (mw.typ[j] == 1 || mw.typ[j] == 10 || mw.typ[j] == 11)
                                        {
                                            if (mw.p1[j] != 2)
                                            {

                                                // When j's end is flagged 1 in p2, i's start is
                                                // recorded in the er_ arrays instead; nothing
                                                // follows in this loop body, so no continue is
                                                // needed.
                                                if(mw.p2[j]==1)
                                                {
                                                    mw.er_Inc = mw.er_Inc + 1;
                                                    mw.er_x[mw.er_Inc] = mw.x[mw.S_i[i]];
                                                    mw.er_y[mw.er_Inc] = mw.y[mw.S_i[i]];
                                                    mw.er_z[mw.er_Inc] = mw.z[mw.S_i[i]];
                                                }
                                                else
                                                { 

                                                    // Joins i's start to j's end as in the first pass's
                                                    // end case, without a split.
                                                    p1t = false;
                                                    if (System.Math.Abs(mw.x[mw.S_j[j]] - mw.x[mw.S_i[j]]) > 0.0001 && System.Math.Abs(mw.z[mw.S_j[j]] - mw.z[mw.S_i[j]]) > 0.0001)
                                                        p1t = true;
                                                    else
                                                    if (System.Math.Abs(mw.y[mw.S_j[j]] - mw.y[mw.S_i[j]]) > 0.0001 && System.Math.Abs(mw.z[mw.S_j[j]] - mw.z[mw.S_i[j]]) > 0.0001)
                                                        p1t = true;
                                                    else
                                                    if (System.Math.Abs(mw.x[mw.S_j[j]] - mw.x[mw.S_i[j]]) > 0.0001 && System.Math.Abs(mw.y[mw.S_j[j]] - mw.y[mw.S_i[j]]) > 0.0001)
                                                        p1t = true;
                                                    else
                                                    if (System.Math.Abs(mw.x[mw.S_j[j]] - mw.x[mw.S_i[j]]) > 0.0001)
                                                    {
                                                        // j's end is pulled back by half of b at i's start,
                                                        // using the subtracting direction of end joins.
                                                        mw.x[mw.S_j[j]] -= mw.b[mw.S_i[i]] / 2;
                                                    }
                                                    else
                                                    if (System.Math.Abs(mw.y[mw.S_j[j]] - mw.y[mw.S_i[j]]) > 0.0001)
                                                    {
                                                        if (System.Math.Abs(mw.z[mw.S_i[i]] - mw.z[mw.S_j[i]]) > 0.0001)
                                                        {
                                                            mw.y[mw.S_j[j]] -= mw.h[mw.S_i[i]] / 2;
                                                        }
                                                        else
                                                        {
                                                            mw.y[mw.S_j[j]] -= mw.b[mw.S_i[i]] / 2;
                                                        }
                                                    }
                                                    else
                                                    if (System.Math.Abs(mw.z[mw.S_j[j]] - mw.z[mw.S_i[j]]) > 0.0001)
                                                    {
                                                        mw.z[mw.S_j[j]] -= mw.h[mw.S_i[i]] / 2;
                                                    }

                                                    // Skewed j: one typ 3 entry from i's start to j's
                                                    // end, with ParmID from Side_ParmID at j's start.
                                                    if (p1t)
                                                    {
                                                        mw.SprInc = mw.SprInc + 1;
                                                        mw.S_i[mw.SprInc] = mw.S_i[i];
                                                        mw.S_j[mw.SprInc] = mw.S_j[j];
                                                        mw.p1[mw.SprInc] = 0;
                                                        mw.p2[mw.SprInc] = j;
                                                        mw.ParmID[mw.SprInc] = mw.Side_ParmID[mw.S_i[j]];
                                                        if (int.TryParse(mw.Parm_Sign[mw.ParmID[mw.SprInc]], out _))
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
                                                        // p1 of -1 on the first typ 2 entry marks an end
                                                        // join, as in the first pass.
                                                        mw.SprInc = mw.SprInc + 1;
                                                        mw.S_i[mw.SprInc] = mw.S_i[i];
                                                        mw.S_j[mw.SprInc] = mw.S_j[j];
                                                        mw.p1[mw.SprInc] = -1;
                                                        mw.p2[mw.SprInc] = j;
                                                        mw.ParmID[mw.SprInc] = mw.Side_ParmID[mw.S_j[j]];
                                                        mw.typ[mw.SprInc] = 2;
                                                        if (mw.Side_ParmIDb[mw.S_j[j]] > 0)
                                                        {
                                                            mw.SprInc = mw.SprInc + 1;
                                                            mw.S_i[mw.SprInc] = mw.S_i[i];
                                                            mw.S_j[mw.SprInc] = mw.S_j[j];
                                                            mw.p1[mw.SprInc] = 0;
                                                            mw.p2[mw.SprInc] = 0;
                                                            mw.ParmID[mw.SprInc] = mw.Side_ParmIDb[mw.S_j[j]];
                                                            mw.typ[mw.SprInc] = 2;
                                                        }
                                                        // Twin at i's start with unit, b, h and mg from j's
                                                        // end.
                                                        mw.EleInc = mw.EleInc + 1;
                                                        mw.UnitID[mw.EleInc] = mw.UnitID[mw.S_j[j]];
                                                        mw.x[mw.EleInc] = mw.x[mw.S_i[i]];
                                                        mw.y[mw.EleInc] = mw.y[mw.S_i[i]];
                                                        mw.z[mw.EleInc] = mw.z[mw.S_i[i]];
                                                        mw.b[mw.EleInc] = mw.b[mw.S_j[j]];
                                                        mw.h[mw.EleInc] = mw.h[mw.S_j[j]];
                                                        mw.mg[mw.EleInc] = mw.mg[mw.S_j[j]];
                                                        mw.SprInc = mw.SprInc + 1;
                                                        mw.S_i[mw.SprInc] = mw.S_i[i];
                                                        mw.S_j[mw.SprInc] = mw.EleInc;
                                                        mw.p1[mw.SprInc] = 0;
                                                        mw.p2[mw.SprInc] = j;
                                                        mw.ParmID[mw.SprInc] = mw.Side_ParmID[mw.S_j[j]];
                                                        if (int.TryParse(mw.Parm_Sign[mw.ParmID[mw.SprInc]], out _))
                                                        {
                                                            mw.Parm_Sign2[mw.ParmID[mw.SprInc]] = (int.Parse(mw.Parm_Sign[mw.ParmID[mw.SprInc]]) + 100).ToString();

                                                        }
                                                        else
                                                        {
                                                            mw.Parm_Sign2[mw.ParmID[mw.SprInc]] = "301";
                                                        }
                                                        mw.typ[mw.SprInc] = 3;
                                                        // Rewires the entry before the typ 3 one to start at
                                                        // the twin.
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

                // The same handling for i's end runs as a separate check after the start check, so
                // an entry with both p1 and p2 equal to 1 is compared at both ends.
                if (mw.p2[i] == 1)
                {

                    if ((mw.typ[i] == 1 || mw.typ[i] == 10 || mw.typ[i] == 11))
                    {
                        if (mw.p1[i] != 2)
                        {
                            for (j = 1; j < SprOrg + 1; j++)
                            {
                                // lx and c are now measured from i's end to j's start and to j's
                                // end.
                                lx = System.Math.Sqrt((mw.x[mw.S_j[i]] - mw.x[mw.S_i[j]]) * (mw.x[mw.S_j[i]] - mw.x[mw.S_i[j]]) + (mw.y[mw.S_j[i]] - mw.y[mw.S_i[j]]) * (mw.y[mw.S_j[i]] - mw.y[mw.S_i[j]]) + (mw.z[mw.S_j[i]] - mw.z[mw.S_i[j]]) * (mw.z[mw.S_j[i]] - mw.z[mw.S_i[j]]));
                                lx = System.Math.Abs(lx);
                                c = System.Math.Sqrt((mw.x[mw.S_j[i]] - mw.x[mw.S_j[j]]) * (mw.x[mw.S_j[i]] - mw.x[mw.S_j[j]]) + (mw.y[mw.S_j[i]] - mw.y[mw.S_j[j]]) * (mw.y[mw.S_j[i]] - mw.y[mw.S_j[j]]) + (mw.z[mw.S_j[i]] - mw.z[mw.S_j[j]]) * (mw.z[mw.S_j[i]] - mw.z[mw.S_j[j]]));
                                c = System.Math.Abs(c);

                                if (lx < 0.0001)
                                {
                                    if ((i != j) && (mw.UnitID[mw.S_j[i]] != mw.UnitID[mw.S_i[j]]))
                                    { 
                                        if (mw.typ[j] == 1 || mw.typ[j] == 10 || mw.typ[j] == 11)
                                        {
                                            if (mw.p1[j] != 2)
                                            {

                                                // A j whose start is flagged 1 gives an er_ entry at
                                                // i's end and skips to the next j.
                                                if(mw.p1[j]==1)
                                                {
                                                    mw.er_Inc = mw.er_Inc + 1;
                                                    mw.er_x[mw.er_Inc] = mw.x[mw.S_j[i]];
                                                    mw.er_y[mw.er_Inc] = mw.y[mw.S_j[i]];
                                                    mw.er_z[mw.er_Inc] = mw.z[mw.S_j[i]];
                                                    continue;
                                                }

                                                p1t = false;
                                                if (System.Math.Abs(mw.x[mw.S_j[j]] - mw.x[mw.S_i[j]]) > 0.0001 && System.Math.Abs(mw.z[mw.S_j[j]] - mw.z[mw.S_i[j]]) > 0.0001)
                                                    p1t = true;
                                                else
                                                if (System.Math.Abs(mw.y[mw.S_j[j]] - mw.y[mw.S_i[j]]) > 0.0001 && System.Math.Abs(mw.z[mw.S_j[j]] - mw.z[mw.S_i[j]]) > 0.0001)
                                                    p1t = true;
                                                else
                                                if (System.Math.Abs(mw.x[mw.S_j[j]] - mw.x[mw.S_i[j]]) > 0.0001 && System.Math.Abs(mw.y[mw.S_j[j]] - mw.y[mw.S_i[j]]) > 0.0001)
                                                    p1t = true;
                                                else
                                                if (System.Math.Abs(mw.x[mw.S_j[j]] - mw.x[mw.S_i[j]]) > 0.0001)
                                                {
                                                    // Offsets here use b and h at i's end rather than at
                                                    // i's start, but the choice between h and b on the y
                                                    // axis still compares z at i's start and end.
                                                    mw.x[mw.S_i[j]] += mw.b[mw.S_j[i]] / 2;
                                                }
                                                else
                                                if (System.Math.Abs(mw.y[mw.S_j[j]] - mw.y[mw.S_i[j]]) > 0.0001)
                                                {
                                                    if (System.Math.Abs(mw.z[mw.S_i[i]] - mw.z[mw.S_j[i]]) > 0.0001)
                                                    {
                                                        mw.y[mw.S_i[j]] += mw.h[mw.S_j[i]] / 2;
                                                    }
                                                    else
                                                    {
                                                        mw.y[mw.S_i[j]] += mw.b[mw.S_j[i]] / 2;
                                                    }
                                                }
                                                else
                                                if (System.Math.Abs(mw.z[mw.S_j[j]] - mw.z[mw.S_i[j]]) > 0.0001)
                                                {
                                                    mw.z[mw.S_i[j]] += mw.h[mw.S_j[i]] / 2;
                                                }

                                                // Skewed j: one typ 3 entry from i's end to j's
                                                // start.
                                                if (p1t)
                                                {
                                                    mw.SprInc = mw.SprInc + 1;
                                                    mw.S_i[mw.SprInc] = mw.S_j[i];
                                                    mw.S_j[mw.SprInc] = mw.S_i[j];
                                                    mw.p1[mw.SprInc] = 0;
                                                    mw.p2[mw.SprInc] = j;
                                                    mw.ParmID[mw.SprInc] = mw.Side_ParmID[mw.S_i[j]];
                                                    if (int.TryParse(mw.Parm_Sign[mw.ParmID[mw.SprInc]], out _))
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
                                                    // Non-skewed j: the typ 2, twin and typ 3 chain
                                                    // anchored at i's end.
                                                    mw.SprInc = mw.SprInc + 1;
                                                    mw.S_i[mw.SprInc] = mw.S_j[i];
                                                    mw.S_j[mw.SprInc] = mw.S_i[j];
                                                    mw.p1[mw.SprInc] = 1;
                                                    mw.p2[mw.SprInc] = j;
                                                    mw.ParmID[mw.SprInc] = mw.Side_ParmID[mw.S_i[j]];
                                                    mw.typ[mw.SprInc] = 2;
                                                    if (mw.Side_ParmIDb[mw.S_i[j]] > 0)
                                                    {
                                                        mw.SprInc = mw.SprInc + 1;
                                                        mw.S_i[mw.SprInc] = mw.S_j[i];
                                                        mw.S_j[mw.SprInc] = mw.S_i[j];
                                                        mw.p1[mw.SprInc] = 0;
                                                        mw.p2[mw.SprInc] = 0;
                                                        mw.ParmID[mw.SprInc] = mw.Side_ParmIDb[mw.S_i[j]];
                                                        mw.typ[mw.SprInc] = 2;
                                                    }
                                                    // Twin at i's end with unit, b, h and mg from j's
                                                    // start.
                                                    mw.EleInc = mw.EleInc + 1;
                                                    mw.UnitID[mw.EleInc] = mw.UnitID[mw.S_i[j]];
                                                    mw.x[mw.EleInc] = mw.x[mw.S_j[i]];
                                                    mw.y[mw.EleInc] = mw.y[mw.S_j[i]];
                                                    mw.z[mw.EleInc] = mw.z[mw.S_j[i]];
                                                    mw.b[mw.EleInc] = mw.b[mw.S_i[j]];
                                                    mw.h[mw.EleInc] = mw.h[mw.S_i[j]];
                                                    mw.mg[mw.EleInc] = mw.mg[mw.S_i[j]];
                                                    mw.SprInc = mw.SprInc + 1;
                                                    mw.S_i[mw.SprInc] = mw.S_j[i];
                                                    mw.S_j[mw.SprInc] = mw.EleInc;
                                                    mw.p1[mw.SprInc] = 0;
                                                    mw.p2[mw.SprInc] = j;
                                                    mw.ParmID[mw.SprInc] = mw.Side_ParmID[mw.S_i[j]];
                                                    if (int.TryParse(mw.Parm_Sign[mw.ParmID[mw.SprInc]], out _))
                                                    {
                                                        mw.Parm_Sign2[mw.ParmID[mw.SprInc]] = (int.Parse(mw.Parm_Sign[mw.ParmID[mw.SprInc]]) + 100).ToString();
                                                    }
                                                    else
                                                    {
                                                        mw.Parm_Sign2[mw.ParmID[mw.SprInc]] = "301";
                                                    }
                                                    mw.typ[mw.SprInc] = 3;
                                                    // Rewires the entry before the typ 3 one to start at
                                                    // the twin.
                                                    mw.S_i[mw.SprInc - 1] = mw.EleInc;
                                                }
                                                // After a join at j's start, the end test for this j
                                                // is skipped.
                                                continue;
                                            }
                                        }
                                    }
                                }

                                // j's end against i's end.
                                if (System.Math.Abs(c) < 0.0001)
                                {
                                    if ((i != j) && (mw.UnitID[mw.S_j[i]] != mw.UnitID[mw.S_j[j]]))
                                    {
                                        if (mw.typ[j] == 1 || mw.typ[j] == 10 || mw.typ[j] == 11)
                                        {
                                            if (mw.p1[j] != 2)
                                            {

                                                // p2 of j flagged 1 records i's end in the er_
                                                // arrays instead of joining.
                                                if(mw.p2[j]==1)
                                                {
                                                    mw.er_Inc = mw.er_Inc + 1;
                                                    mw.er_x[mw.er_Inc] = mw.x[mw.S_j[i]];
                                                    mw.er_y[mw.er_Inc] = mw.y[mw.S_j[i]];
                                                    mw.er_z[mw.er_Inc] = mw.z[mw.S_j[i]];
                                                }
                                                else
                                                { 
                                                    p1t = false;
                                                    if (System.Math.Abs(mw.x[mw.S_j[j]] - mw.x[mw.S_i[j]]) > 0.0001 && System.Math.Abs(mw.z[mw.S_j[j]] - mw.z[mw.S_i[j]]) > 0.0001)
                                                        p1t = true;
                                                    else
                                                    if (System.Math.Abs(mw.y[mw.S_j[j]] - mw.y[mw.S_i[j]]) > 0.0001 && System.Math.Abs(mw.z[mw.S_j[j]] - mw.z[mw.S_i[j]]) > 0.0001)
                                                        p1t = true;
                                                    else
                                                    if (System.Math.Abs(mw.x[mw.S_j[j]] - mw.x[mw.S_i[j]]) > 0.0001 && System.Math.Abs(mw.y[mw.S_j[j]] - mw.y[mw.S_i[j]]) > 0.0001)
                                                        p1t = true;
                                                    else
                                                    if (System.Math.Abs(mw.x[mw.S_j[j]] - mw.x[mw.S_i[j]]) > 0.0001)
                                                    {
                                                        // j's end moves toward negative x by half of b at
                                                        // i's end.
                                                        mw.x[mw.S_j[j]] -= mw.b[mw.S_j[i]] / 2;
                                                    }
                                                    else
                                                    if (System.Math.Abs(mw.y[mw.S_j[j]] - mw.y[mw.S_i[j]]) > 0.0001)
                                                    {
                                                        if (System.Math.Abs(mw.z[mw.S_i[i]] - mw.z[mw.S_j[i]]) > 0.0001)
                                                        {
                                                            mw.y[mw.S_j[j]] -= mw.h[mw.S_j[i]] / 2;
                                                        }
                                                        else
                                                        {
                                                            mw.y[mw.S_j[j]] -= mw.b[mw.S_j[i]] / 2;
                                                        }
                                                    }
                                                    else
                                                    if (System.Math.Abs(mw.z[mw.S_j[j]] - mw.z[mw.S_i[j]]) > 0.0001)
                                                    {
                                                        mw.z[mw.S_j[j]] -= mw.h[mw.S_j[i]] / 2;
                                                    }

                                                    // Skewed j: one typ 3 entry from i's end to j's end.
                                                    if (p1t)
                                                    {
                                                        mw.SprInc = mw.SprInc + 1;
                                                        mw.S_i[mw.SprInc] = mw.S_j[i];
                                                        mw.S_j[mw.SprInc] = mw.S_j[j];
                                                        mw.p1[mw.SprInc] = 0;
                                                        mw.p2[mw.SprInc] = j;
                                                        mw.ParmID[mw.SprInc] = mw.Side_ParmID[mw.S_i[j]];
                                                        // As in the matching skewed case at i's start, this
                                                        // branch tolerates non-numeric Parm_Sign and falls
                                                        // back to "301".
                                                        if (int.TryParse(mw.Parm_Sign[mw.ParmID[mw.SprInc]], out _))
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
                                                        // Non-skewed j: the end-join chain at i's end, with
                                                        // p1 -1 and data read at j's end.
                                                        mw.SprInc = mw.SprInc + 1;
                                                        mw.S_i[mw.SprInc] = mw.S_j[i];
                                                        mw.S_j[mw.SprInc] = mw.S_j[j];
                                                        mw.p1[mw.SprInc] = -1;
                                                        mw.p2[mw.SprInc] = j;
                                                        mw.ParmID[mw.SprInc] = mw.Side_ParmID[mw.S_j[j]];
                                                        mw.typ[mw.SprInc] = 2;
                                                        if (mw.Side_ParmIDb[mw.S_j[j]] > 0)
                                                        {
                                                            mw.SprInc = mw.SprInc + 1;
                                                            mw.S_i[mw.SprInc] = mw.S_j[i];
                                                            mw.S_j[mw.SprInc] = mw.S_j[j];
                                                            mw.p1[mw.SprInc] = 0;
                                                            mw.p2[mw.SprInc] = 0;
                                                            mw.ParmID[mw.SprInc] = mw.Side_ParmIDb[mw.S_j[j]];
                                                            mw.typ[mw.SprInc] = 2;
                                                        }
                                                        // Twin at i's end with unit, b, h and mg from j's
                                                        // end.
                                                        mw.EleInc = mw.EleInc + 1;
                                                        mw.UnitID[mw.EleInc] = mw.UnitID[mw.S_j[j]];
                                                        mw.x[mw.EleInc] = mw.x[mw.S_j[i]];
                                                        mw.y[mw.EleInc] = mw.y[mw.S_j[i]];
                                                        mw.z[mw.EleInc] = mw.z[mw.S_j[i]];
                                                        mw.b[mw.EleInc] = mw.b[mw.S_j[j]];
                                                        mw.h[mw.EleInc] = mw.h[mw.S_j[j]];
                                                        mw.mg[mw.EleInc] = mw.mg[mw.S_j[j]];
                                                        mw.SprInc = mw.SprInc + 1;
                                                        mw.S_i[mw.SprInc] = mw.S_j[i];
                                                        mw.S_j[mw.SprInc] = mw.EleInc;
                                                        mw.p1[mw.SprInc] = 0;
                                                        mw.p2[mw.SprInc] = j;
                                                        mw.ParmID[mw.SprInc] = mw.Side_ParmID[mw.S_j[j]];
                                                        if (int.TryParse(mw.Parm_Sign[mw.ParmID[mw.SprInc]], out _))
                                                        {
                                                            mw.Parm_Sign2[mw.ParmID[mw.SprInc]] = (int.Parse(mw.Parm_Sign[mw.ParmID[mw.SprInc]]) + 100).ToString();
                                                        }
                                                        else
                                                        {
                                                            mw.Parm_Sign2[mw.ParmID[mw.SprInc]] = "301";
                                                        }
                                                        mw.typ[mw.SprInc] = 3;
                                                        // Rewires the entry before the typ 3 one to start at
                                                        // the twin.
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
            }


            // Counters are taken again after both passes, so SprOrg and EleOrg now include every
            // entry and point appended above.
            SprOrg = mw.SprInc;
            EleOrg = mw.EleInc;
            // i1 collects the point numbers of one unit at a time; its length EleInc + 1 fits even
            // a unit holding every point, since numbering starts at 1.
            int[] i1 = new int[mw.EleInc + 1];
            double xs = 0;

            // Units are numbered 1 to unit_number; points whose UnitID is outside that range keep
            // their mg.
            for (i = 1; i < unit_number + 1; i++)
            {
                j = 0;
                // j is reused as the count of points found for unit i.
                for (k = 1; k < mw.EleInc + 1; k++)
                {
                    if (mw.UnitID[k] == i)
                    {
                        // xs is overwritten on each match, so it ends as mg of the
                        // highest-numbered point of the unit, not as a sum. Twin points appended
                        // above take part with the mg copied from j's point.
                        xs = mw.mg[k];
                        j++;
                        i1[j] = k;
                    }
                }

                // That single value is divided evenly. Example: a unit with points 5, 9 and 12,
                // where point 12 has mg 60, gives each of the three 20. A unit with no points
                // leaves j at 0, so this loop does not run and no division by zero occurs.
                for (k = 1; k < j + 1; k++)
                {
                    mw.mg[i1[k]] = xs / j;
                }
            }

        }
    }
}
