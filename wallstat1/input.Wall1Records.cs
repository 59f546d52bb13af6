/*
 * Reads a text file of wall lines and turns each one into pairs of connection slots in the shared
 * mw arrays, linking existing nodes found by coordinate lookup. Each usable line reserves two
 * slots at mw.SprInc-1 and mw.SprInc, and unless input_ver is "S" it also stores the wall itself
 * in the mw.w_* arrays at mw.w_Inc. The scan over nodes 1..mw.EleInc picks endpoints in one of
 * three ways: a crossing pair for walls sloped in plan (shaped by the diag_v layout), four slots
 * for walls standing in a vertical plane, or a crossing pair for flat walls. After each line, any
 * reserved slot left without an endpoint is logged in the mw.w_er_* arrays. The method relies on
 * mw.x/y/z, mw.EleInc, mw.Parm_list and mw.sep being filled before it runs.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using wallstat1;

namespace wallstat1
{
	public partial class input
	{

		/// <summary>
		/// Works only through the static mw arrays and counters and returns nothing. input_ver "S"
		/// still builds the slots but skips the wall record, and it runs the error check only when
		/// mw.ver is "aqura". again decides whether the error list starts fresh.
		/// </summary>
		public static void wall(string wall_file, string input_ver = "N", int again = 1)
		{
			string[] SplitSpace; // New method Read Data File
			int i;
			double w_x1s, w_y1s, w_z1s, w_x2s, w_y2s, w_z2s; // Coordinates 1, 2

			// diag_v is reset to layout 1 for each line and is set from the eighth field of a
			// diagonal line.
			int diag_v = 1; //주열선의 코너
			// With again == 1 the error list restarts. Any other value appends this file's errors
			// after those kept from an earlier call.
			if (again == 1)
			{
				mw.w_er_Inc = 0;
			}
			int diag_inc = 0;

			// The file is read with the system's default encoding, so the file must be saved in
			// that code page.
			StreamReader fw = new StreamReader(wall_file, Encoding.Default);

			// lii2 counts every physical line, comments and short lines included, so the number in
			// the error message matches the line in the file.
			int lii2 = 0;
			while (fw.Peek() > -1)
			{
				lii2++;
				// Fields are split on mw.sep with no trimming. Empty fields stay in the array, and
				// they count toward the seven-field minimum.
				SplitSpace = fw.ReadLine().Split(mw.sep);
				// A line whose first field starts with '#' is skipped. An empty line is reported
				// as short.
				if (SplitSpace[0].Length > 0 && SplitSpace[0].ToCharArray()[0] == '#')
				{
					continue;
				}
				// Lines with fewer than seven fields are reported with their line count and
				// skipped, reserving no slots.
				if (SplitSpace.Length < 7)
				{
					MessageBox.Show("[wall] File Read Error Line:" + lii2.ToString());
				}
				else
				{

					// Reserves two slots for this line, SprInc-1 and SprInc. For example, SprInc
					// 10 becomes 12, and slots 11 and 12 receive this wall's endpoints.
					mw.SprInc += 2;
					// Resetting diag_inc per line lets the vertical-plane branch below add its
					// second pair of slots at most once per line, however many nodes match.
					diag_inc = 0;
					diag_v = 1;

					if (input_ver != "S")
					{
						// w_Inc moves in step with the lines that are read, so w_Inc indexes the
						// wall record while SprInc indexes its slots.
						mw.w_Inc++;
					}
					// An eighth field carries the diagonal layout number. Only the sloped-in-plan
					// branch of the node scan uses it.
					if (SplitSpace.Length > 7) // 대각선인경우
					{

						w_x1s = Convert.ToDouble(SplitSpace[0]);
						w_y1s = Convert.ToDouble(SplitSpace[1]);
						w_z1s = Convert.ToDouble(SplitSpace[2]);
						w_x2s = Convert.ToDouble(SplitSpace[3]);
						w_y2s = Convert.ToDouble(SplitSpace[4]);
						w_z2s = Convert.ToDouble(SplitSpace[5]);
						// An empty eighth field falls back to layout 1. Text that is not an
						// integer makes Convert.ToInt32 throw a FormatException, which leaves the
						// method.
						diag_v = SplitSpace[7] == "" ? 1 : Convert.ToInt32(SplitSpace[7]);

						if (input_ver != "S")
						{
							mw.w_x1[mw.w_Inc] = Convert.ToDouble(SplitSpace[0]);
							mw.w_y1[mw.w_Inc] = Convert.ToDouble(SplitSpace[1]);
							mw.w_z1[mw.w_Inc] = Convert.ToDouble(SplitSpace[2]);
							mw.w_x2[mw.w_Inc] = Convert.ToDouble(SplitSpace[3]);
							mw.w_y2[mw.w_Inc] = Convert.ToDouble(SplitSpace[4]);
							mw.w_z2[mw.w_Inc] = Convert.ToDouble(SplitSpace[5]);
							// The seventh field is a name looked up by position in mw.Parm_list,
							// and the same index goes into every slot this line fills.
							mw.w_ParmID[mw.w_Inc] = mw.Parm_list.IndexOf(SplitSpace[6]);


							if (SplitSpace[7] == "")
							{
								diag_v = 1;

							}
							else
							{

								diag_v = Convert.ToInt32(SplitSpace[7]);
								mw.w_diag[mw.w_Inc] = diag_v;
								// With a layout number given, the stored wall is flattened. For z1
								// = 0 and z2 = 3, w_zm becomes 3 and w_z2 becomes 0. The local
								// w_z2s keeps 3 for the node scan.
								mw.w_zm[mw.w_Inc] = mw.w_z2[mw.w_Inc] - mw.w_z1[mw.w_Inc];
								mw.w_z2[mw.w_Inc] = mw.w_z1[mw.w_Inc];
							}

						}

					}
					else
					{

						w_x1s = Convert.ToDouble(SplitSpace[0]);
						w_y1s = Convert.ToDouble(SplitSpace[1]);
						w_z1s = Convert.ToDouble(SplitSpace[2]);
						w_x2s = Convert.ToDouble(SplitSpace[3]);
						w_y2s = Convert.ToDouble(SplitSpace[4]);
						w_z2s = Convert.ToDouble(SplitSpace[5]);
						if (input_ver != "S")
						{
							mw.w_x1[mw.w_Inc] = Convert.ToDouble(SplitSpace[0]);
							mw.w_y1[mw.w_Inc] = Convert.ToDouble(SplitSpace[1]);
							mw.w_z1[mw.w_Inc] = Convert.ToDouble(SplitSpace[2]);
							mw.w_x2[mw.w_Inc] = Convert.ToDouble(SplitSpace[3]);
							mw.w_y2[mw.w_Inc] = Convert.ToDouble(SplitSpace[4]);
							mw.w_z2[mw.w_Inc] = Convert.ToDouble(SplitSpace[5]);
							mw.w_ParmID[mw.w_Inc] = mw.Parm_list.IndexOf(SplitSpace[6]);
							// A seven-field wall is stored with layout 0 and no height in w_zm.
							mw.w_diag[mw.w_Inc] = 0;
							mw.w_zm[mw.w_Inc] = 0;
						}
					}
                    // Nodes are scanned from mw.EleInc down to 1. When several nodes pass the same
                    // test, the last write comes from the lowest index. Index 0 is never written,
                    // so a 0 left in S_i or S_j marks an endpoint that found no node.
                    for (i = mw.EleInc; i >= 1; i--)
                    {
                        // The wall has height, because its two z values differ by more than 0.001.
                        // Flat walls go to the else branch near the end of the loop.
                        if (Math.Abs(w_z1s - w_z2s) > 0.001)
                        {
                            // Both x and y change, so the wall is sloped in plan. Both slots
                            // become crossing members with end code 2 in p1 and p2.
                            if (Math.Abs(w_x1s - w_x2s) > 0.001 && Math.Abs(w_y1s - w_y2s) > 0.001)
                            {
                                // Layout 1 runs slot SprInc-1 from (x1,y1,z1) to (x2,y2,z2), and
                                // slot SprInc from (x2,y2,z1) to (x1,y1,z2).
                                if (diag_v == 1) // 기본
                                {
                                    // A node matches when its squared distance is below 0.001,
                                    // which is a distance under about 0.0316. A node 0.03 away
                                    // matches, and one 0.04 away does not.
                                    if ((w_x1s - mw.x[i]) * (w_x1s - mw.x[i]) + (w_y1s - mw.y[i]) * (w_y1s - mw.y[i]) + (w_z1s - mw.z[i]) * (w_z1s - mw.z[i]) < 0.001)
                                    {
                                        mw.S_i[mw.SprInc - 1] = i;
                                        mw.p1[mw.SprInc - 1] = 2;
                                        mw.ParmID[mw.SprInc - 1] = mw.Parm_list.IndexOf(SplitSpace[6]);
                                        mw.typ[mw.SprInc - 1] = 5;
                                    }
                                    if ((w_x2s - mw.x[i]) * (w_x2s - mw.x[i]) + (w_y2s - mw.y[i]) * (w_y2s - mw.y[i]) + (w_z2s - mw.z[i]) * (w_z2s - mw.z[i]) < 0.001)
                                    {
                                        mw.S_j[mw.SprInc - 1] = i;
                                        mw.p2[mw.SprInc - 1] = 2;
                                    }
                                    if ((w_x2s - mw.x[i]) * (w_x2s - mw.x[i]) + (w_y2s - mw.y[i]) * (w_y2s - mw.y[i]) + (w_z1s - mw.z[i]) * (w_z1s - mw.z[i]) < 0.001)
                                    {
                                        mw.S_i[mw.SprInc] = i;
                                        mw.p1[mw.SprInc] = 2;
                                        mw.ParmID[mw.SprInc] = mw.Parm_list.IndexOf(SplitSpace[6]);
                                        mw.typ[mw.SprInc] = 5;
                                    }
                                    if ((w_x1s - mw.x[i]) * (w_x1s - mw.x[i]) + (w_y1s - mw.y[i]) * (w_y1s - mw.y[i]) + (w_z2s - mw.z[i]) * (w_z2s - mw.z[i]) < 0.001)
                                    {
                                        mw.S_j[mw.SprInc] = i;
                                        mw.p2[mw.SprInc] = 2;
                                    }
                                }
                                else if (diag_v == 2)// 위껏만
                                {
                                    // Layout 2 keeps the same first slot, but the second slot runs
                                    // from (x2,y1,z1) to (x1,y2,z2). Layout values other than 1, 2
                                    // or 3 match nothing, so both slots stay empty and the line is
                                    // logged as an error.
                                    if ((w_x1s - mw.x[i]) * (w_x1s - mw.x[i]) + (w_y1s - mw.y[i]) * (w_y1s - mw.y[i]) + (w_z1s - mw.z[i]) * (w_z1s - mw.z[i]) < 0.001)
                                    {
                                        mw.S_i[mw.SprInc - 1] = i;
                                        mw.p1[mw.SprInc - 1] = 2;
                                        mw.ParmID[mw.SprInc - 1] = mw.Parm_list.IndexOf(SplitSpace[6]);
                                        mw.typ[mw.SprInc - 1] = 5;
                                    }
                                    if ((w_x2s - mw.x[i]) * (w_x2s - mw.x[i]) + (w_y2s - mw.y[i]) * (w_y2s - mw.y[i]) + (w_z2s - mw.z[i]) * (w_z2s - mw.z[i]) < 0.001)
                                    {
                                        mw.S_j[mw.SprInc - 1] = i;
                                        mw.p2[mw.SprInc - 1] = 2;
                                    }
                                    if ((w_x2s - mw.x[i]) * (w_x2s - mw.x[i]) + (w_y1s - mw.y[i]) * (w_y1s - mw.y[i]) + (w_z1s - mw.z[i]) * (w_z1s - mw.z[i]) < 0.001)
                                    {
                                        mw.S_i[mw.SprInc] = i;
                                        mw.p1[mw.SprInc] = 2;
                                        mw.ParmID[mw.SprInc] = mw.Parm_list.IndexOf(SplitSpace[6]);
                                        mw.typ[mw.SprInc] = 5;
                                    }
                                    if ((w_x1s - mw.x[i]) * (w_x1s - mw.x[i]) + (w_y2s - mw.y[i]) * (w_y2s - mw.y[i]) + (w_z2s - mw.z[i]) * (w_z2s - mw.z[i]) < 0.001)
                                    {
                                        mw.S_j[mw.SprInc] = i;
                                        mw.p2[mw.SprInc] = 2;
                                    }
                                }
                                else if (diag_v == 3) // 아래껏만
                                {
                                    // Layout 3 keeps the same first slot, and its second slot runs
                                    // from (x1,y2,z1) to (x2,y1,z2).
                                    if ((w_x1s - mw.x[i]) * (w_x1s - mw.x[i]) + (w_y1s - mw.y[i]) * (w_y1s - mw.y[i]) + (w_z1s - mw.z[i]) * (w_z1s - mw.z[i]) < 0.001)
                                    {
                                        mw.S_i[mw.SprInc - 1] = i;
                                        mw.p1[mw.SprInc - 1] = 2;
                                        mw.ParmID[mw.SprInc - 1] = mw.Parm_list.IndexOf(SplitSpace[6]);
                                        mw.typ[mw.SprInc - 1] = 5;
                                    }
                                    if ((w_x2s - mw.x[i]) * (w_x2s - mw.x[i]) + (w_y2s - mw.y[i]) * (w_y2s - mw.y[i]) + (w_z2s - mw.z[i]) * (w_z2s - mw.z[i]) < 0.001)
                                    {
                                        mw.S_j[mw.SprInc - 1] = i;
                                        mw.p2[mw.SprInc - 1] = 2;
                                    }
                                    if ((w_x1s - mw.x[i]) * (w_x1s - mw.x[i]) + (w_y2s - mw.y[i]) * (w_y2s - mw.y[i]) + (w_z1s - mw.z[i]) * (w_z1s - mw.z[i]) < 0.001)
                                    {
                                        mw.S_i[mw.SprInc] = i;
                                        mw.p1[mw.SprInc] = 2;
                                        mw.ParmID[mw.SprInc] = mw.Parm_list.IndexOf(SplitSpace[6]);
                                        mw.typ[mw.SprInc] = 5;
                                    }
                                    if ((w_x2s - mw.x[i]) * (w_x2s - mw.x[i]) + (w_y1s - mw.y[i]) * (w_y1s - mw.y[i]) + (w_z2s - mw.z[i]) * (w_z2s - mw.z[i]) < 0.001)
                                    {
                                        mw.S_j[mw.SprInc] = i;
                                        mw.p2[mw.SprInc] = 2;
                                    }
                                }
                            }
                            else
                            {
                                // The wall stands in a vertical plane, with x or y fixed. The
                                // first test takes a node directly above (x1,y1) that sits 0.001
                                // to 0.2 above z1. For z1 = 0, a node at z 0.15 matches and one at
                                // 0.25 does not.
                                if ((w_x1s - mw.x[i]) * (w_x1s - mw.x[i]) + (w_y1s - mw.y[i]) * (w_y1s - mw.y[i]) < 0.001 && mw.z[i] - w_z1s > 0.001 && mw.z[i] - w_z1s < 0.2)
                                {
                                    // The first match on this line reserves two more slots.
                                    // SprInc-1 and SprInc then hold the two diagonals, and the
                                    // line's original pair moves to SprInc-3 and SprInc-2. For
                                    // example, SprInc goes from 12 to 14, slots 13 and 14 are
                                    // diagonals, and slots 11 and 12 are the bottom and top
                                    // members.
                                    if (diag_inc == 0)
                                    {
                                        mw.SprInc += 2;
                                    }
                                    diag_inc = 1;
                                    mw.S_i[mw.SprInc - 1] = i;
                                    mw.p1[mw.SprInc - 1] = 0;
                                    mw.ParmID[mw.SprInc - 1] = mw.Parm_list.IndexOf(SplitSpace[6]);
                                    mw.typ[mw.SprInc - 1] = 5;

                                }
                                else if (Math.Abs(w_x1s - w_x2s) > 0.001 && (w_x1s - mw.x[i]) * (w_x1s - mw.x[i]) + (w_z1s - mw.z[i]) * (w_z1s - mw.z[i]) + (w_y1s - mw.y[i]) * (w_y1s - mw.y[i]) < 0.001)
                                {
                                    if (diag_inc == 0)
                                    {
                                        mw.SprInc += 2;
                                    }
                                    diag_inc = 1;
                                    mw.S_i[mw.SprInc - 1] = i;
                                    mw.p1[mw.SprInc - 1] = 0;
                                    mw.ParmID[mw.SprInc - 1] = mw.Parm_list.IndexOf(SplitSpace[6]);
                                    mw.typ[mw.SprInc - 1] = 5;

                                }
                                else if (Math.Abs(w_y1s - w_y2s) > 0.001 && (w_x1s - mw.x[i]) * (w_x1s - mw.x[i]) + (w_z1s - mw.z[i]) * (w_z1s - mw.z[i]) + (w_y1s - mw.y[i]) * (w_y1s - mw.y[i]) < 0.001)
                                {
                                    if (diag_inc == 0)
                                    {
                                        mw.SprInc += 2;
                                    }
                                    diag_inc = 1;
                                    mw.S_i[mw.SprInc - 1] = i;
                                    mw.p1[mw.SprInc - 1] = 0;
                                    mw.ParmID[mw.SprInc - 1] = mw.Parm_list.IndexOf(SplitSpace[6]);
                                    mw.typ[mw.SprInc - 1] = 5;

                                }

                                // This test fills the end of slot SprInc-1. It uses a node at
                                // (x2,y2) lying 0.001 to 0.2 below z2, or failing that the exact
                                // top corner (x2,y2,z2).
                                if ((w_x2s - mw.x[i]) * (w_x2s - mw.x[i]) + (w_y2s - mw.y[i]) * (w_y2s - mw.y[i]) < 0.001 && w_z2s - mw.z[i] > 0.001 && w_z2s - mw.z[i] < 0.2)
                                {
                                    if (diag_inc == 0)
                                    {
                                        mw.SprInc += 2;
                                    }
                                    diag_inc = 1;

                                    mw.S_j[mw.SprInc - 1] = i;
                                    mw.p2[mw.SprInc - 1] = 0;

                                }
                                else if (Math.Abs(w_x1s - w_x2s) > 0.001 && (w_x2s - mw.x[i]) * (w_x2s - mw.x[i]) + (w_z2s - mw.z[i]) * (w_z2s - mw.z[i]) + (w_y2s - mw.y[i]) * (w_y2s - mw.y[i]) < 0.001)
                                {
                                    if (diag_inc == 0)
                                    {
                                        mw.SprInc += 2;
                                    }
                                    diag_inc = 1;
                                    mw.S_j[mw.SprInc - 1] = i;
                                    mw.p2[mw.SprInc - 1] = 0;
                                }
                                else if (Math.Abs(w_y1s - w_y2s) > 0.001 && (w_x2s - mw.x[i]) * (w_x2s - mw.x[i]) + (w_z2s - mw.z[i]) * (w_z2s - mw.z[i]) + (w_y2s - mw.y[i]) * (w_y2s - mw.y[i]) < 0.001)
                                {
                                    if (diag_inc == 0)
                                    {
                                        mw.SprInc += 2;
                                    }
                                    diag_inc = 1;
                                    mw.S_j[mw.SprInc - 1] = i;
                                    mw.p2[mw.SprInc - 1] = 0;
                                }
                                // Slot SprInc, the second diagonal, starts at a node at (x2,y2)
                                // just above z1, or at the exact corner (x2,y2,z1).
                                if ((w_x2s - mw.x[i]) * (w_x2s - mw.x[i]) + (w_y2s - mw.y[i]) * (w_y2s - mw.y[i]) < 0.001 && mw.z[i] - w_z1s > 0.001 && mw.z[i] - w_z1s < 0.2)
                                {
                                    if (diag_inc == 0)
                                    {
                                        mw.SprInc += 2;
                                    }
                                    diag_inc = 1;
                                    mw.S_i[mw.SprInc] = i;
                                    mw.p1[mw.SprInc] = 0;
                                    mw.ParmID[mw.SprInc] = mw.Parm_list.IndexOf(SplitSpace[6]);
                                    mw.typ[mw.SprInc] = 5;
                                }
                                else if (Math.Abs(w_x1s - w_x2s) > 0.001 && (w_x2s - mw.x[i]) * (w_x2s - mw.x[i]) + (w_z1s - mw.z[i]) * (w_z1s - mw.z[i]) + (w_y2s - mw.y[i]) * (w_y2s - mw.y[i]) < 0.001)
                                {
                                    if (diag_inc == 0)
                                    {
                                        mw.SprInc += 2;
                                    }
                                    diag_inc = 1;
                                    mw.S_i[mw.SprInc] = i;
                                    mw.p1[mw.SprInc] = 0;
                                    mw.ParmID[mw.SprInc] = mw.Parm_list.IndexOf(SplitSpace[6]);
                                    mw.typ[mw.SprInc] = 5;
                                }
                                else if (Math.Abs(w_y1s - w_y2s) > 0.001 && (w_x2s - mw.x[i]) * (w_x2s - mw.x[i]) + (w_z1s - mw.z[i]) * (w_z1s - mw.z[i]) + (w_y2s - mw.y[i]) * (w_y2s - mw.y[i]) < 0.001)
                                {
                                    if (diag_inc == 0)
                                    {
                                        mw.SprInc += 2;
                                    }
                                    diag_inc = 1;
                                    mw.S_i[mw.SprInc] = i;
                                    mw.p1[mw.SprInc] = 0;
                                    mw.ParmID[mw.SprInc] = mw.Parm_list.IndexOf(SplitSpace[6]);
                                    mw.typ[mw.SprInc] = 5;
                                }
                                // The second diagonal ends at a node at (x1,y1) just below z2, or
                                // at the exact corner (x1,y1,z2).
                                if ((w_x1s - mw.x[i]) * (w_x1s - mw.x[i]) + (w_y1s - mw.y[i]) * (w_y1s - mw.y[i]) < 0.001 && w_z2s - mw.z[i] > 0.001 && w_z2s - mw.z[i] < 0.2)
                                {
                                    if (diag_inc == 0)
                                    {
                                        mw.SprInc += 2;
                                    }
                                    diag_inc = 1;
                                    mw.S_j[mw.SprInc] = i;
                                    mw.p2[mw.SprInc] = 0;
                                }
                                else if (Math.Abs(w_x1s - w_x2s) > 0.001 && (w_x1s - mw.x[i]) * (w_x1s - mw.x[i]) + (w_z2s - mw.z[i]) * (w_z2s - mw.z[i]) + (w_y1s - mw.y[i]) * (w_y1s - mw.y[i]) < 0.001)
                                {
                                    if (diag_inc == 0)
                                    {
                                        mw.SprInc += 2;
                                    }
                                    diag_inc = 1;
                                    mw.S_j[mw.SprInc] = i;
                                    mw.p2[mw.SprInc] = 0;

                                }
                                else if (Math.Abs(w_y1s - w_y2s) > 0.001 && (w_x1s - mw.x[i]) * (w_x1s - mw.x[i]) + (w_z2s - mw.z[i]) * (w_z2s - mw.z[i]) + (w_y1s - mw.y[i]) * (w_y1s - mw.y[i]) < 0.001)
                                {
                                    if (diag_inc == 0)
                                    {
                                        mw.SprInc += 2;
                                    }
                                    diag_inc = 1;
                                    mw.S_j[mw.SprInc] = i;
                                    mw.p2[mw.SprInc] = 0;

                                }
                                // These tests repeat the ones above, so within this node's pass
                                // SprInc has already moved and SprInc-3 points at the original
                                // slot. Slot SprInc-3 joins the two bottom nodes, starting with
                                // the one chosen for (x1,y1).
                                if ((w_x1s - mw.x[i]) * (w_x1s - mw.x[i]) + (w_y1s - mw.y[i]) * (w_y1s - mw.y[i]) < 0.001 && mw.z[i] - w_z1s > 0.001 && mw.z[i] - w_z1s < 0.2)
                                {
                                    mw.S_i[mw.SprInc - 3] = i;
                                    mw.p1[mw.SprInc - 3] = 0;
                                    mw.ParmID[mw.SprInc - 3] = mw.Parm_list.IndexOf(SplitSpace[6]);
                                    mw.typ[mw.SprInc - 3] = 5;
                                }
                                else if (Math.Abs(w_x1s - w_x2s) > 0.001 && (w_x1s - mw.x[i]) * (w_x1s - mw.x[i]) + (w_z1s - mw.z[i]) * (w_z1s - mw.z[i]) + (w_y1s - mw.y[i]) * (w_y1s - mw.y[i]) < 0.001)
                                {
                                    mw.S_i[mw.SprInc - 3] = i;
                                    mw.p1[mw.SprInc - 3] = 0;
                                    mw.ParmID[mw.SprInc - 3] = mw.Parm_list.IndexOf(SplitSpace[6]);
                                    mw.typ[mw.SprInc - 3] = 5;
                                }
                                else if (Math.Abs(w_y1s - w_y2s) > 0.001 && (w_x1s - mw.x[i]) * (w_x1s - mw.x[i]) + (w_z1s - mw.z[i]) * (w_z1s - mw.z[i]) + (w_y1s - mw.y[i]) * (w_y1s - mw.y[i]) < 0.001)
                                {
                                    mw.S_i[mw.SprInc - 3] = i;
                                    mw.p1[mw.SprInc - 3] = 0;
                                    mw.ParmID[mw.SprInc - 3] = mw.Parm_list.IndexOf(SplitSpace[6]);
                                    mw.typ[mw.SprInc - 3] = 5;
                                }
                                // This sets the end of slot SprInc-3 to the node at (x2,y2) just
                                // above z1, or to the exact bottom corner there.
                                if ((w_x2s - mw.x[i]) * (w_x2s - mw.x[i]) + (w_y2s - mw.y[i]) * (w_y2s - mw.y[i]) < 0.001 && mw.z[i] - w_z1s > 0.001 && mw.z[i] - w_z1s < 0.2)
                                {
                                    mw.S_j[mw.SprInc - 3] = i;
                                    mw.p1[mw.SprInc - 3] = 0;
                                }
                                else if (Math.Abs(w_x1s - w_x2s) > 0.001 && (w_x2s - mw.x[i]) * (w_x2s - mw.x[i]) + (w_z1s - mw.z[i]) * (w_z1s - mw.z[i]) + (w_y2s - mw.y[i]) * (w_y2s - mw.y[i]) < 0.001)
                                {
                                    mw.S_j[mw.SprInc - 3] = i;
                                    mw.p1[mw.SprInc - 3] = 0;
                                }
                                else if (Math.Abs(w_y1s - w_y2s) > 0.001 && (w_x2s - mw.x[i]) * (w_x2s - mw.x[i]) + (w_z1s - mw.z[i]) * (w_z1s - mw.z[i]) + (w_y2s - mw.y[i]) * (w_y2s - mw.y[i]) < 0.001)
                                {
                                    mw.S_j[mw.SprInc - 3] = i;
                                    mw.p1[mw.SprInc - 3] = 0;
                                }
                                // Slot SprInc-2 joins the two top nodes, starting with the one at
                                // (x2,y2) just below z2 or at the exact top corner.
                                if ((w_x2s - mw.x[i]) * (w_x2s - mw.x[i]) + (w_y2s - mw.y[i]) * (w_y2s - mw.y[i]) < 0.001 && w_z2s - mw.z[i] > 0.001 && w_z2s - mw.z[i] < 0.2)
                                {
                                    mw.S_i[mw.SprInc - 2] = i;
                                    mw.p2[mw.SprInc - 2] = 0;
                                    mw.ParmID[mw.SprInc - 2] = mw.Parm_list.IndexOf(SplitSpace[6]);
                                    mw.typ[mw.SprInc - 2] = 5;
                                }
                                else if (Math.Abs(w_x1s - w_x2s) > 0.001 && (w_x2s - mw.x[i]) * (w_x2s - mw.x[i]) + (w_z2s - mw.z[i]) * (w_z2s - mw.z[i]) + (w_y2s - mw.y[i]) * (w_y2s - mw.y[i]) < 0.001)
                                {
                                    mw.S_i[mw.SprInc - 2] = i;
                                    mw.p2[mw.SprInc - 2] = 0;
                                    mw.ParmID[mw.SprInc - 2] = mw.Parm_list.IndexOf(SplitSpace[6]);
                                    mw.typ[mw.SprInc - 2] = 5;
                                }
                                else if (Math.Abs(w_y1s - w_y2s) > 0.001 && (w_x2s - mw.x[i]) * (w_x2s - mw.x[i]) + (w_z2s - mw.z[i]) * (w_z2s - mw.z[i]) + (w_y2s - mw.y[i]) * (w_y2s - mw.y[i]) < 0.001)
                                {
                                    mw.S_i[mw.SprInc - 2] = i;
                                    mw.p2[mw.SprInc - 2] = 0;
                                    mw.ParmID[mw.SprInc - 2] = mw.Parm_list.IndexOf(SplitSpace[6]);
                                    mw.typ[mw.SprInc - 2] = 5;
                                }
                                // This sets the end of slot SprInc-2 to the node at (x1,y1) just
                                // below z2, or to the exact top corner there.
                                if ((w_x1s - mw.x[i]) * (w_x1s - mw.x[i]) + (w_y1s - mw.y[i]) * (w_y1s - mw.y[i]) < 0.001 && w_z2s - mw.z[i] > 0.001 && w_z2s - mw.z[i] < 0.2)
                                {
                                    mw.S_j[mw.SprInc - 2] = i;
                                    mw.p2[mw.SprInc - 2] = 0;
                                }
                                else if (Math.Abs(w_x1s - w_x2s) > 0.001 && (w_x1s - mw.x[i]) * (w_x1s - mw.x[i]) + (w_z2s - mw.z[i]) * (w_z2s - mw.z[i]) + (w_y1s - mw.y[i]) * (w_y1s - mw.y[i]) < 0.001)
                                {
                                    mw.S_j[mw.SprInc - 2] = i;
                                    mw.p2[mw.SprInc - 2] = 0;
                                }
                                else if (Math.Abs(w_y1s - w_y2s) > 0.001 && (w_x1s - mw.x[i]) * (w_x1s - mw.x[i]) + (w_z2s - mw.z[i]) * (w_z2s - mw.z[i]) + (w_y1s - mw.y[i]) * (w_y1s - mw.y[i]) < 0.001)
                                {
                                    mw.S_j[mw.SprInc - 2] = i;
                                    mw.p2[mw.SprInc - 2] = 0;
                                }
                            }
                        }
                        else
                        {
                            // For a flat wall the two slots cross the plan rectangle. Slot
                            // SprInc-1 runs from (x1,y1) to (x2,y2), and slot SprInc runs from
                            // (x1,y2) to (x2,y1), with end code 0.
                            if ((w_x1s - mw.x[i]) * (w_x1s - mw.x[i]) + (w_y1s - mw.y[i]) * (w_y1s - mw.y[i]) + (w_z1s - mw.z[i]) * (w_z1s - mw.z[i]) < 0.001)
                            {
                                mw.S_i[mw.SprInc - 1] = i;
                                mw.p1[mw.SprInc - 1] = 0;
                                mw.ParmID[mw.SprInc - 1] = mw.Parm_list.IndexOf(SplitSpace[6]);
                                mw.typ[mw.SprInc - 1] = 5;
                            }
                            if ((w_x2s - mw.x[i]) * (w_x2s - mw.x[i]) + (w_y2s - mw.y[i]) * (w_y2s - mw.y[i]) + (w_z2s - mw.z[i]) * (w_z2s - mw.z[i]) < 0.001)
                            {
                                mw.S_j[mw.SprInc - 1] = i;
                                mw.p2[mw.SprInc - 1] = 0;
                            }
                            if ((w_x1s - mw.x[i]) * (w_x1s - mw.x[i]) + (w_y2s - mw.y[i]) * (w_y2s - mw.y[i]) + (w_z1s - mw.z[i]) * (w_z1s - mw.z[i]) < 0.001)
                            {
                                mw.S_i[mw.SprInc] = i;
                                mw.p1[mw.SprInc] = 0;
                                mw.ParmID[mw.SprInc] = mw.Parm_list.IndexOf(SplitSpace[6]);
                                mw.typ[mw.SprInc] = 5;
                            }
                            if ((w_x2s - mw.x[i]) * (w_x2s - mw.x[i]) + (w_y1s - mw.y[i]) * (w_y1s - mw.y[i]) + (w_z2s - mw.z[i]) * (w_z2s - mw.z[i]) < 0.001)
                            {
                                mw.S_j[mw.SprInc] = i;
                                mw.p2[mw.SprInc] = 0;
                            }
                        }
                    }
                    // Unmatched endpoints are logged only when wall records are kept, or when
                    // mw.ver is "aqura".
                    if (input_ver != "S" || mw.ver == "aqura")
                    {
                        // Only the two highest slots are checked, so in the four-slot case the
                        // bottom and top members at SprInc-3 and SprInc-2 are not checked. The
                        // slots are not cleared when they are reserved, so a 0 here means "no node
                        // found" only if that entry held 0 beforehand.
                        if (mw.S_i[mw.SprInc] == 0 || mw.S_j[mw.SprInc] == 0 || mw.S_i[mw.SprInc - 1] == 0 || mw.S_j[mw.SprInc - 1] == 0)
                        {
                            // A typ of 510 in the last slot exempts the line. This method only
                            // ever writes 5.
                            if (mw.typ[mw.SprInc] != 510)
                            {
                                mw.w_er_Inc++;
                                // The error entry keeps the coordinates exactly as read from the
                                // file, including the original z2 of a wall whose stored record
                                // was flattened.
                                mw.w_er_x1[mw.w_er_Inc] = w_x1s;
                                mw.w_er_y1[mw.w_er_Inc] = w_y1s;
                                mw.w_er_z1[mw.w_er_Inc] = w_z1s;
                                mw.w_er_x2[mw.w_er_Inc] = w_x2s;
                                mw.w_er_y2[mw.w_er_Inc] = w_y2s;
                                mw.w_er_z2[mw.w_er_Inc] = w_z2s;

                                // When PBCAD is 1 and the wall is flat, the error entry is
                                // withdrawn and both reserved slots are cleared and released, so
                                // the next wall reuses them.
                                if (mw.PBCAD == 1 && Math.Abs(w_z1s - w_z2s) < 0.001) // 스터디에서는 부재에 이전 벽정보가 남아있을수 있어 그것을 제거
                                {
                                    mw.w_er_Inc--;
                                    mw.S_i[mw.SprInc] = 0; mw.S_j[mw.SprInc] = 0;
                                    mw.S_i[mw.SprInc - 1] = 0; mw.S_j[mw.SprInc - 1] = 0;
                                    mw.SprInc--;
                                    mw.SprInc--;
                                }
                            }
                        }


                    }

                }
            }
            // The file is closed only after the whole stream has been read. An exception thrown
            // while parsing leaves the method before this line.
            fw.Close();
		}



	}
}
