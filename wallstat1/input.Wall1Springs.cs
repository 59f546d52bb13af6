/*
 * Reads a delimited text file of wall records and turns each record into springs between existing
 * nodes, written into the shared mw arrays S_i, S_j, p1, p2, ParmID and typ at slots counted by
 * mw.SprInc. Each record gives two corner points, a parameter name and an optional layout variant.
 * The method searches the node coordinates mw.x, mw.y and mw.z for nodes lying close to the
 * corners that the wall's shape needs. Sloped walls, walls in a vertical plane and horizontal
 * walls each use their own corner layout, and vertical-plane walls can take four slots instead of
 * two. Nodes, mw.EleInc, mw.SprInc and mw.Parm_list must be set before the call, since the method
 * only appends, and records with unmatched ends go to the mw.w_er_* arrays.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Security.Cryptography;


namespace wallstat1
{
    public partial class input
    {
        /// <summary>
        /// input_ver matters only in the final unmatched-end check, where "S" skips that check
        /// unless mw.ver is "aqura"; nothing is returned and every result lands in mw.
        /// </summary>
        public static void wall_m(string wall_file, string input_ver = "N")
        {
            string[] aa;
            int l;
            // Corner i is (xxi, yyi, zzi) and corner j is (xxj, yyj, zzj), taken from the first
            // six columns of the row.
            double xxi, yyi, zzi, xxj, yyj, zzj;
            // k records whether the current vertical-plane row has already reserved its two extra
            // slots; m counts physical lines for error messages.
            int k, m;
            // i1 is the layout variant used only for walls that slope in all three axes.
            int i1 = 1;
            // The error list restarts for each file, so entries from an earlier call are
            // overwritten from index 1.
            mw.w_er_Inc = 0;

            // The file is decoded with the system default encoding.
            StreamReader f = new StreamReader(wall_file, Encoding.Default);

            m = 0;
            while (f.Peek() > -1)
            {
                m = m + 1;
                // Split keeps trailing empty fields, so with a comma separator the row
                // "a,b,c,d,e,f,p," gives eight fields with an empty variant column.
                aa = f.ReadLine().Split(mw.sep);

                // A row starting with '#' is a comment and is skipped; m still counts it.
                if (aa[0].Length > 0 && aa[0].ToCharArray()[0] == '#')
                {
                    continue;
                }

                // A short row shows its counted line number, which matches the file line because
                // comment rows are counted too; the row is then skipped and reading goes on.
                if (aa.Length < 7)
                {
                    MessageBox.Show("[wall] File Read Error Line:" + m.ToString());
                }
                else
                {

                    // Two slots, SprInc - 1 and SprInc, are reserved for every accepted row before
                    // any node is searched; only the PBCAD case at the end gives them back.
                    mw.SprInc = mw.SprInc + 2;
                    k = 0;

                    // Column 8 holds the orientation variant (1, 2 or 3), and an empty or missing
                    // column means 1.
                    if (aa.Length > 7)
                    {
                        // Numbers are parsed with the current culture and a bad value throws;
                        // column 7 (aa[6]) is the parameter name looked up in mw.Parm_list at each
                        // match.
                        xxi = double.Parse(aa[0]);
                        yyi = double.Parse(aa[1]);
                        zzi = double.Parse(aa[2]);
                        xxj = double.Parse(aa[3]);
                        yyj = double.Parse(aa[4]);
                        zzj = double.Parse(aa[5]);
                        // An empty eighth column falls back to variant 1, and a non-numeric one
                        // makes int.Parse throw.
                        if (aa[7] == "")
                        {
                            i1 = 1;
                        }
                        else
                        {
                            i1 = int.Parse(aa[7]);
                        }
                    }
                    else
                    {
                        i1 = 1;
                        xxi = double.Parse(aa[0]);
                        yyi = double.Parse(aa[1]);
                        zzi = double.Parse(aa[2]);
                        xxj = double.Parse(aa[3]);
                        yyj = double.Parse(aa[4]);
                        zzj = double.Parse(aa[5]);
                    }


                    // Nodes are scanned from the highest index down to 1, and each match
                    // overwrites the slot, so when several nodes are within tolerance the
                    // lowest-numbered one wins. Index 0 is never assigned, which is why the final
                    // check treats a 0 end as unmatched.
                    for (l = mw.EleInc; l >= 1; l--)
                    {
                        // The corners differ in height, so the wall is either sloped or stands in
                        // a vertical plane.
                        if (Math.Abs(zzi - zzj) > 0.001)
                        {
                            // x, y and z all differ, so the corners span a box; these springs get
                            // p1 and p2 of 2, against 0 in the other branches. Slot SprInc - 1
                            // joins corner i to corner j, and the variant picks the two box
                            // corners for slot SprInc; a variant other than 1, 2 or 3 fills
                            // neither slot.
                            if (Math.Abs(xxi - xxj) > 0.001 && Math.Abs(yyi - yyj) > 0.001)
                            {

                                // Variant 1: slot SprInc joins (xxj, yyj, zzi) to (xxi, yyi, zzj),
                                // swapping both plan coordinates between bottom and top.
                                if (i1 == 1)
                                {
                                    // A node matches when its squared distance is below 0.001, a
                                    // distance under about 0.0316: a node 0.03 away gives 0.0009
                                    // and matches, one 0.04 away gives 0.0016 and does not. Only
                                    // the i end of a slot sets ParmID and typ.
                                    if ((xxi - mw.x[l]) * (xxi - mw.x[l]) + (yyi - mw.y[l]) * (yyi - mw.y[l]) + (zzi - mw.z[l]) * (zzi - mw.z[l]) < 0.001)
                                    {
                                        mw.S_i[mw.SprInc - 1] = l; mw.p1[mw.SprInc - 1] = 2;
                                        mw.ParmID[mw.SprInc - 1] = mw.Parm_list.IndexOf(aa[6]);
                                        mw.typ[mw.SprInc - 1] = 5;
                                    }
                                    if ((xxj - mw.x[l]) * (xxj - mw.x[l]) + (yyj - mw.y[l]) * (yyj - mw.y[l]) + (zzj - mw.z[l]) * (zzj - mw.z[l]) < 0.001) { mw.S_j[mw.SprInc - 1] = l; mw.p2[mw.SprInc - 1] = 2; }

                                    if ((xxj - mw.x[l]) * (xxj - mw.x[l]) + (yyj - mw.y[l]) * (yyj - mw.y[l]) + (zzi - mw.z[l]) * (zzi - mw.z[l]) < 0.001)
                                    {
                                        mw.S_i[mw.SprInc] = l; mw.p1[mw.SprInc] = 2;
                                        mw.ParmID[mw.SprInc] = mw.Parm_list.IndexOf(aa[6]);
                                        mw.typ[mw.SprInc] = 5;
                                    }
                                    if ((xxi - mw.x[l]) * (xxi - mw.x[l]) + (yyi - mw.y[l]) * (yyi - mw.y[l]) + (zzj - mw.z[l]) * (zzj - mw.z[l]) < 0.001) { mw.S_j[mw.SprInc] = l; mw.p2[mw.SprInc] = 2; }
                                }
                                else if (i1 == 2)
                                {
                                    // Variant 2: slot SprInc joins (xxj, yyi, zzi) to (xxi, yyj,
                                    // zzj), swapping only x.
                                    if ((xxi - mw.x[l]) * (xxi - mw.x[l]) + (yyi - mw.y[l]) * (yyi - mw.y[l]) + (zzi - mw.z[l]) * (zzi - mw.z[l]) < 0.001)
                                    {
                                        mw.S_i[mw.SprInc - 1] = l; mw.p1[mw.SprInc - 1] = 2;
                                        mw.ParmID[mw.SprInc - 1] = mw.Parm_list.IndexOf(aa[6]);
                                        mw.typ[mw.SprInc - 1] = 5;
                                    }
                                    if ((xxj - mw.x[l]) * (xxj - mw.x[l]) + (yyj - mw.y[l]) * (yyj - mw.y[l]) + (zzj - mw.z[l]) * (zzj - mw.z[l]) < 0.001) { mw.S_j[mw.SprInc - 1] = l; mw.p2[mw.SprInc - 1] = 2; }

                                    if ((xxj - mw.x[l]) * (xxj - mw.x[l]) + (yyi - mw.y[l]) * (yyi - mw.y[l]) + (zzi - mw.z[l]) * (zzi - mw.z[l]) < 0.001)
                                    {
                                        mw.S_i[mw.SprInc] = l; mw.p1[mw.SprInc] = 2;
                                        mw.ParmID[mw.SprInc] = mw.Parm_list.IndexOf(aa[6]);
                                        mw.typ[mw.SprInc] = 5;
                                    }
                                    if ((xxi - mw.x[l]) * (xxi - mw.x[l]) + (yyj - mw.y[l]) * (yyj - mw.y[l]) + (zzj - mw.z[l]) * (zzj - mw.z[l]) < 0.001) { mw.S_j[mw.SprInc] = l; mw.p2[mw.SprInc] = 2; }
                                }
                                else if (i1 == 3)
                                {
                                    // Variant 3: slot SprInc joins (xxi, yyj, zzi) to (xxj, yyi,
                                    // zzj), swapping only y.
                                    if ((xxi - mw.x[l]) * (xxi - mw.x[l]) + (yyi - mw.y[l]) * (yyi - mw.y[l]) + (zzi - mw.z[l]) * (zzi - mw.z[l]) < 0.001)
                                    {
                                        mw.S_i[mw.SprInc - 1] = l; mw.p1[mw.SprInc - 1] = 2;
                                        mw.ParmID[mw.SprInc - 1] = mw.Parm_list.IndexOf(aa[6]);
                                        mw.typ[mw.SprInc - 1] = 5;
                                    }
                                    if ((xxj - mw.x[l]) * (xxj - mw.x[l]) + (yyj - mw.y[l]) * (yyj - mw.y[l]) + (zzj - mw.z[l]) * (zzj - mw.z[l]) < 0.001) { mw.S_j[mw.SprInc - 1] = l; mw.p2[mw.SprInc - 1] = 2; }

                                    if ((xxi - mw.x[l]) * (xxi - mw.x[l]) + (yyj - mw.y[l]) * (yyj - mw.y[l]) + (zzi - mw.z[l]) * (zzi - mw.z[l]) < 0.001)
                                    {
                                        mw.S_i[mw.SprInc] = l; mw.p1[mw.SprInc] = 2;
                                        mw.ParmID[mw.SprInc] = mw.Parm_list.IndexOf(aa[6]);
                                        mw.typ[mw.SprInc] = 5;
                                    }
                                    if ((xxj - mw.x[l]) * (xxj - mw.x[l]) + (yyi - mw.y[l]) * (yyi - mw.y[l]) + (zzj - mw.z[l]) * (zzj - mw.z[l]) < 0.001) { mw.S_j[mw.SprInc] = l; mw.p2[mw.SprInc] = 2; }

                                }

                            }
                            else

                            {
                                // Vertical-plane wall, with x or y equal between the corners. An
                                // end is first sought as a node at the same plan position lying
                                // 0.001 to 0.2 above or below the given height, then as a node
                                // exactly at the point; the exact test is gated on which plan axis
                                // differs, so when both coincide only the offset test can match.
                                // With zzi = 0, a node at z = 0.1 over corner i matches, and one
                                // at z = 0.25 does not. This group fills the i end of slot SprInc
                                // - 1.
                                if (((xxi - mw.x[l]) * (xxi - mw.x[l]) + (yyi - mw.y[l]) * (yyi - mw.y[l])) < 0.001 & (mw.z[l] - zzi) > 0.001 & (mw.z[l] - zzi) < 0.200)
                                {
                                    // The row's first match reserves two more slots, so it now
                                    // owns SprInc - 3 through SprInc, and k stops a second bump.
                                    // The bump comes before the write, so the write lands in the
                                    // new SprInc - 1.
                                    if (k == 0) { mw.SprInc = mw.SprInc + 2; };
                                    k = 1;
                                    mw.S_i[mw.SprInc - 1] = l; mw.p1[mw.SprInc - 1] = 0;
                                    mw.ParmID[mw.SprInc - 1] = mw.Parm_list.IndexOf(aa[6]);
                                    mw.typ[mw.SprInc - 1] = 5;
                                }//wNo --1
                                else if (Math.Abs(xxi - xxj) > 0.001 && (((xxi - mw.x[l]) * (xxi - mw.x[l]) + (zzi - mw.z[l]) * (zzi - mw.z[l])) + (yyi - mw.y[l]) * (yyi - mw.y[l])) < 0.001)
                                {
                                    if (k == 0) { mw.SprInc = mw.SprInc + 2; };
                                    k = 1;
                                    mw.S_i[mw.SprInc - 1] = l; mw.p1[mw.SprInc - 1] = 0;
                                    mw.ParmID[mw.SprInc - 1] = mw.Parm_list.IndexOf(aa[6]);
                                    mw.typ[mw.SprInc - 1] = 5;
                                }
                                else if (Math.Abs(yyi - yyj) > 0.001 && (((xxi - mw.x[l]) * (xxi - mw.x[l]) + (zzi - mw.z[l]) * (zzi - mw.z[l])) + (yyi - mw.y[l]) * (yyi - mw.y[l])) < 0.001)
                                {
                                    if (k == 0) { mw.SprInc = mw.SprInc + 2; };
                                    k = 1;
                                    mw.S_i[mw.SprInc - 1] = l; mw.p1[mw.SprInc - 1] = 0;
                                    mw.ParmID[mw.SprInc - 1] = mw.Parm_list.IndexOf(aa[6]);
                                    mw.typ[mw.SprInc - 1] = 5;
                                }

                                // j end of SprInc - 1 is the node over corner j lying just below
                                // zzj, else corner j itself, so this slot runs from the low i side
                                // to the high j side.
                                if (((xxj - mw.x[l]) * (xxj - mw.x[l]) + (yyj - mw.y[l]) * (yyj - mw.y[l])) < 0.001 & (zzj - mw.z[l]) > 0.001 & (zzj - mw.z[l]) < 0.200)
                                {
                                    if (k == 0) { mw.SprInc = mw.SprInc + 2; };
                                    k = 1;
                                    mw.S_j[mw.SprInc - 1] = l; mw.p2[mw.SprInc - 1] = 0;
                                }//wNo --2
                                else if (Math.Abs(xxi - xxj) > 0.001 && (((xxj - mw.x[l]) * (xxj - mw.x[l]) + (zzj - mw.z[l]) * (zzj - mw.z[l])) + (yyj - mw.y[l]) * (yyj - mw.y[l])) < 0.001)
                                {
                                    if (k == 0) { mw.SprInc = mw.SprInc + 2; };
                                    k = 1;
                                    mw.S_j[mw.SprInc - 1] = l; mw.p2[mw.SprInc - 1] = 0;
                                }
                                else if (Math.Abs(yyi - yyj) > 0.001 && (((xxj - mw.x[l]) * (xxj - mw.x[l]) + (zzj - mw.z[l]) * (zzj - mw.z[l])) + (yyj - mw.y[l]) * (yyj - mw.y[l])) < 0.001)
                                {
                                    if (k == 0) { mw.SprInc = mw.SprInc + 2; };
                                    k = 1;
                                    mw.S_j[mw.SprInc - 1] = l; mw.p2[mw.SprInc - 1] = 0;
                                }

                                // i end of SprInc is the node over the j plan position lying just
                                // above zzi, else exactly (xxj, yyj, zzi), starting the crossing
                                // diagonal.
                                if (((xxj - mw.x[l]) * (xxj - mw.x[l]) + (yyj - mw.y[l]) * (yyj - mw.y[l])) < 0.001 & (mw.z[l] - zzi) > 0.001 & (mw.z[l] - zzi) < 0.200)
                                {
                                    if (k == 0) { mw.SprInc = mw.SprInc + 2; };
                                    k = 1;
                                    mw.S_i[mw.SprInc] = l; mw.p1[mw.SprInc] = 0;
                                    mw.ParmID[mw.SprInc] = mw.Parm_list.IndexOf(aa[6]);
                                    mw.typ[mw.SprInc] = 5;
                                }//wNo --3
                                else if (Math.Abs(xxi - xxj) > 0.001 && (((xxj - mw.x[l]) * (xxj - mw.x[l]) + (zzi - mw.z[l]) * (zzi - mw.z[l])) + (yyj - mw.y[l]) * (yyj - mw.y[l])) < 0.001)
                                {
                                    if (k == 0) { mw.SprInc = mw.SprInc + 2; };
                                    k = 1;
                                    mw.S_i[mw.SprInc] = l; mw.p1[mw.SprInc] = 0;
                                    mw.ParmID[mw.SprInc] = mw.Parm_list.IndexOf(aa[6]);
                                    mw.typ[mw.SprInc] = 5;
                                }
                                else if (Math.Abs(yyi - yyj) > 0.001 && (((xxj - mw.x[l]) * (xxj - mw.x[l]) + (zzi - mw.z[l]) * (zzi - mw.z[l])) + (yyj - mw.y[l]) * (yyj - mw.y[l])) < 0.001)
                                {
                                    if (k == 0) { mw.SprInc = mw.SprInc + 2; };
                                    k = 1;
                                    mw.S_i[mw.SprInc] = l; mw.p1[mw.SprInc] = 0;
                                    mw.ParmID[mw.SprInc] = mw.Parm_list.IndexOf(aa[6]);
                                    mw.typ[mw.SprInc] = 5;
                                }

                                // j end of SprInc is the node over corner i lying just below zzj,
                                // else exactly (xxi, yyi, zzj).
                                if (((xxi - mw.x[l]) * (xxi - mw.x[l]) + (yyi - mw.y[l]) * (yyi - mw.y[l])) < 0.001 & (zzj - mw.z[l]) > 0.001 & (zzj - mw.z[l]) < 0.200)
                                {
                                    if (k == 0) { mw.SprInc = mw.SprInc + 2; };
                                    k = 1;
                                    mw.S_j[mw.SprInc] = l; mw.p2[mw.SprInc] = 0;
                                }//wNo --4
                                else if (Math.Abs(xxi - xxj) > 0.001 && (((xxi - mw.x[l]) * (xxi - mw.x[l]) + (zzj - mw.z[l]) * (zzj - mw.z[l])) + (yyi - mw.y[l]) * (yyi - mw.y[l])) < 0.001)
                                {
                                    if (k == 0) { mw.SprInc = mw.SprInc + 2; };
                                    k = 1;
                                    mw.S_j[mw.SprInc] = l; mw.p2[mw.SprInc] = 0;
                                }
                                else if (Math.Abs(yyi - yyj) > 0.001 && (((xxi - mw.x[l]) * (xxi - mw.x[l]) + (zzj - mw.z[l]) * (zzj - mw.z[l])) + (yyi - mw.y[l]) * (yyi - mw.y[l])) < 0.001)
                                {
                                    if (k == 0) { mw.SprInc = mw.SprInc + 2; };
                                    k = 1;
                                    mw.S_j[mw.SprInc] = l; mw.p2[mw.SprInc] = 0;
                                }

                                // The four groups below reserve nothing, but each repeats a test
                                // from above at the same node, so they can only match after that
                                // group has already bumped SprInc. This one repeats the i end of
                                // SprInc - 1 for the i end of SprInc - 3.
                                if (((xxi - mw.x[l]) * (xxi - mw.x[l]) + (yyi - mw.y[l]) * (yyi - mw.y[l])) < 0.001 & (mw.z[l] - zzi) > 0.001 & (mw.z[l] - zzi) < 0.200)
                                {
                                    mw.S_i[mw.SprInc - 3] = l; mw.p1[mw.SprInc - 3] = 0;
                                    mw.ParmID[mw.SprInc - 3] = mw.Parm_list.IndexOf(aa[6]);
                                    mw.typ[mw.SprInc - 3] = 5;
                                }
                                else if (Math.Abs(xxi - xxj) > 0.001 && (((xxi - mw.x[l]) * (xxi - mw.x[l]) + (zzi - mw.z[l]) * (zzi - mw.z[l])) + (yyi - mw.y[l]) * (yyi - mw.y[l])) < 0.001)
                                {
                                    mw.S_i[mw.SprInc - 3] = l; mw.p1[mw.SprInc - 3] = 0;
                                    mw.ParmID[mw.SprInc - 3] = mw.Parm_list.IndexOf(aa[6]);
                                    mw.typ[mw.SprInc - 3] = 5;
                                }
                                else if (Math.Abs(yyi - yyj) > 0.001 && (((xxi - mw.x[l]) * (xxi - mw.x[l]) + (zzi - mw.z[l]) * (zzi - mw.z[l])) + (yyi - mw.y[l]) * (yyi - mw.y[l])) < 0.001)
                                {
                                    mw.S_i[mw.SprInc - 3] = l; mw.p1[mw.SprInc - 3] = 0;
                                    mw.ParmID[mw.SprInc - 3] = mw.Parm_list.IndexOf(aa[6]);
                                    mw.typ[mw.SprInc - 3] = 5;
                                }

                                // j end of SprInc - 3 uses the same test as the i end of SprInc,
                                // so this slot lies along the lower edge at height zzi.
                                if (((xxj - mw.x[l]) * (xxj - mw.x[l]) + (yyj - mw.y[l]) * (yyj - mw.y[l])) < 0.001 & (mw.z[l] - zzi) > 0.001 & (mw.z[l] - zzi) < 0.200)
                                {
                                    mw.S_j[mw.SprInc - 3] = l; mw.p1[mw.SprInc - 3] = 0;
                                }
                                else if (Math.Abs(xxi - xxj) > 0.001 && (((xxj - mw.x[l]) * (xxj - mw.x[l]) + (zzi - mw.z[l]) * (zzi - mw.z[l])) + (yyj - mw.y[l]) * (yyj - mw.y[l])) < 0.001)
                                {
                                    mw.S_j[mw.SprInc - 3] = l; mw.p1[mw.SprInc - 3] = 0;
                                }
                                else if (Math.Abs(yyi - yyj) > 0.001 && (((xxj - mw.x[l]) * (xxj - mw.x[l]) + (zzi - mw.z[l]) * (zzi - mw.z[l])) + (yyj - mw.y[l]) * (yyj - mw.y[l])) < 0.001)
                                {
                                    mw.S_j[mw.SprInc - 3] = l; mw.p1[mw.SprInc - 3] = 0;
                                }

                                // Slot SprInc - 2 lies along the upper edge: its i end is the node
                                // found by the same test as the j end of SprInc - 1.
                                if (((xxj - mw.x[l]) * (xxj - mw.x[l]) + (yyj - mw.y[l]) * (yyj - mw.y[l])) < 0.001 & (zzj - mw.z[l]) > 0.001 & (zzj - mw.z[l]) < 0.200)
                                {
                                    mw.S_i[mw.SprInc - 2] = l; mw.p2[mw.SprInc - 2] = 0;
                                    mw.ParmID[mw.SprInc - 2] = mw.Parm_list.IndexOf(aa[6]);
                                    mw.typ[mw.SprInc - 2] = 5;
                                }
                                else if (Math.Abs(xxi - xxj) > 0.001 && (((xxj - mw.x[l]) * (xxj - mw.x[l]) + (zzj - mw.z[l]) * (zzj - mw.z[l])) + (yyj - mw.y[l]) * (yyj - mw.y[l])) < 0.001)
                                {
                                    mw.S_i[mw.SprInc - 2] = l; mw.p2[mw.SprInc - 2] = 0;
                                    mw.ParmID[mw.SprInc - 2] = mw.Parm_list.IndexOf(aa[6]);
                                    mw.typ[mw.SprInc - 2] = 5;
                                }
                                else if (Math.Abs(yyi - yyj) > 0.001 && (((xxj - mw.x[l]) * (xxj - mw.x[l]) + (zzj - mw.z[l]) * (zzj - mw.z[l])) + (yyj - mw.y[l]) * (yyj - mw.y[l])) < 0.001)
                                {
                                    mw.S_i[mw.SprInc - 2] = l; mw.p2[mw.SprInc - 2] = 0;
                                    mw.ParmID[mw.SprInc - 2] = mw.Parm_list.IndexOf(aa[6]);
                                    mw.typ[mw.SprInc - 2] = 5;
                                }


                                // Its j end is the node found by the same test as the j end of
                                // SprInc, the i-side node near zzj.
                                if (((xxi - mw.x[l]) * (xxi - mw.x[l]) + (yyi - mw.y[l]) * (yyi - mw.y[l])) < 0.001 & (zzj - mw.z[l]) > 0.001 & (zzj - mw.z[l]) < 0.200)
                                {
                                    mw.S_j[mw.SprInc - 2] = l; mw.p2[mw.SprInc - 2] = 0;
                                }
                                else if (Math.Abs(xxi - xxj) > 0.001 && (((xxi - mw.x[l]) * (xxi - mw.x[l]) + (zzj - mw.z[l]) * (zzj - mw.z[l])) + (yyi - mw.y[l]) * (yyi - mw.y[l])) < 0.001)
                                {
                                    mw.S_j[mw.SprInc - 2] = l; mw.p2[mw.SprInc - 2] = 0;
                                }
                                else if (Math.Abs(yyi - yyj) > 0.001 && (((xxi - mw.x[l]) * (xxi - mw.x[l]) + (zzj - mw.z[l]) * (zzj - mw.z[l])) + (yyi - mw.y[l]) * (yyi - mw.y[l])) < 0.001)
                                {
                                    mw.S_j[mw.SprInc - 2] = l; mw.p2[mw.SprInc - 2] = 0;
                                }




                            }

                        }//LG4ST
                        else
                        {
                            // Horizontal wall: slot SprInc - 1 joins corner i to corner j, and
                            // slot SprInc joins (xxi, yyj) to (xxj, yyi), the other diagonal of
                            // the plan rectangle. zzi and zzj agree within 0.001 here, so either
                            // serves as the height.
                            if ((xxi - mw.x[l]) * (xxi - mw.x[l]) + (yyi - mw.y[l]) * (yyi - mw.y[l]) + (zzi - mw.z[l]) * (zzi - mw.z[l]) < 0.001)
                            {
                                mw.S_i[mw.SprInc - 1] = l; mw.p1[mw.SprInc - 1] = 0;
                                mw.ParmID[mw.SprInc - 1] = mw.Parm_list.IndexOf(aa[6]);
                                mw.typ[mw.SprInc - 1] = 5;
                            }
                            if ((xxj - mw.x[l]) * (xxj - mw.x[l]) + (yyj - mw.y[l]) * (yyj - mw.y[l]) + (zzj - mw.z[l]) * (zzj - mw.z[l]) < 0.001) { mw.S_j[mw.SprInc - 1] = l; mw.p2[mw.SprInc - 1] = 0; }

                            if ((xxi - mw.x[l]) * (xxi - mw.x[l]) + (yyj - mw.y[l]) * (yyj - mw.y[l]) + (zzi - mw.z[l]) * (zzi - mw.z[l]) < 0.001)
                            {
                                mw.S_i[mw.SprInc] = l; mw.p1[mw.SprInc] = 0;
                                mw.ParmID[mw.SprInc] = mw.Parm_list.IndexOf(aa[6]);
                                mw.typ[mw.SprInc] = 5;
                            }
                            if ((xxj - mw.x[l]) * (xxj - mw.x[l]) + (yyi - mw.y[l]) * (yyi - mw.y[l]) + (zzj - mw.z[l]) * (zzj - mw.z[l]) < 0.001) { mw.S_j[mw.SprInc] = l; mw.p2[mw.SprInc] = 0; }

                        }

                    }



                    // Unmatched ends are checked unless input_ver is "S" and mw.ver is not
                    // "aqura".
                    if (input_ver != "S" || mw.ver == "aqura")
                    {
                        // Only slots SprInc - 1 and SprInc are tested; in a four-slot row those
                        // are the two crossing springs.
                        if (mw.S_i[mw.SprInc] == 0 || mw.S_j[mw.SprInc] == 0 || mw.S_i[mw.SprInc - 1] == 0 || mw.S_j[mw.SprInc - 1] == 0)
                        {
                            // A slot whose typ is 510 is not reported; this method itself only
                            // writes typ 5.
                            if (mw.typ[mw.SprInc] != 510)
                            {
                                // The row's two corner points are appended to the error list,
                                // counting up from index 1.
                                mw.w_er_Inc = mw.w_er_Inc + 1;
                                mw.w_er_x1[mw.w_er_Inc] = xxi; mw.w_er_y1[mw.w_er_Inc] = yyi; mw.w_er_z1[mw.w_er_Inc] = zzi;
                                mw.w_er_x2[mw.w_er_Inc] = xxj; mw.w_er_y2[mw.w_er_Inc] = yyj; mw.w_er_z2[mw.w_er_Inc] = zzj;
                                // With mw.PBCAD equal to 1, a horizontal row with a missing end is
                                // dropped instead: its error entry is taken back, both slots' ends
                                // are cleared to 0 and SprInc falls back by two, so the next row
                                // reuses those slots.
                                if (mw.PBCAD == 1 && Math.Abs(zzi - zzj) < 0.001) { mw.w_er_Inc--; mw.S_i[mw.SprInc] = 0; mw.S_j[mw.SprInc] = 0; mw.S_i[mw.SprInc - 1] = 0; mw.S_j[mw.SprInc - 1] = 0; mw.SprInc--; mw.SprInc--; };
                            }
                        }
                    }



                }
            }
            // The reader is closed only when every row parsed; a parse exception leaves the method
            // before this line.
            f.Close();
        }
    }
}
