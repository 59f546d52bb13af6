/*
 * Builds HTML check tables for the springs of a structural model. ver6_checktable picks one member
 * family by its location string and reads geometry, section, material and force arrays from the
 * shared model object mw. For each spring it computes a demand, a capacity and their ratio, then
 * hands the finished string grid to ver6_writetable through the html_writer reference. Every call
 * first pushes display choices into on_off1 and the Movie viewer and refreshes it, and several
 * branches repeat or undo those settings, so the tables depend on state held outside the method.
 * Each table is a rectangular string array: heading rows on top, with its height set by a counting
 * pass over springs 1..SprInc.
 */
#pragma warning disable 1591

namespace wallstat1
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;


	/// <summary>
	/// contents の概要の説明です。
	/// </summary>
	public partial class contents : System.Windows.Forms.Form
	{
		/// <summary>
		/// Builds one check table for the member family named by location and passes it to ver6_writetable
		/// through a. Ptype 0 selects allowable values, 1 selects ultimate values, and any other
		/// value falls back to allowable. roottype only affects the connection tables (Tens, Comp,
		/// Shear, GTens, GShear). An unmatched location changes only the viewer settings and builds
		/// no table.
		/// </summary>
		private static void ver6_checktable(int roottype, string location, int Ptype, string Direction,
			int Size, ref html_writer a)
		{
			dammy1 = true;
			string[,] sttr; int ID, p = 0;
			// These settings run for every location, including one that matches no branch. The
			// Wall_ver6, Wall and HangingWall branches apply them again.
			on_off1.FontSize = Size;
			on_off1.MinimumDefSize = 1.0;
			// This is a placeholder. Every branch replaces it with an array sized by its own
			// counting pass before calling ver6_writetable, so this 3×2 grid is never what gets
			// written.
			sttr = new string[3, 2];

			// Maps Ptype to the viewer's combo index: 0 selects entry 2 and 1 selects entry 1. Any
			// other Ptype leaves combo3index at whatever it held before the call.
			if (Ptype == 0)
			{
				Movie.Movieins.combo3index = Ptype + 2;
			}
			else if (Ptype == 1)
			{
				Movie.Movieins.combo3index = Ptype;
			}
			// combo2index is fixed at 2 and comboBox2_UpDate is called straight after the
			// assignment. Movie_refresh waits until all the flags below are set.
			Movie.Movieins.combo2index = 2; Movie.Movieins.comboBox2_UpDate();
			// Visibility is set false and then true, so the label is visible when the refresh
			// below runs.
			Movie.Movieins.label22Visible = false;
			Movie.Movieins.label22Visible = true;
			// Turns on every spring moment, shear and axial display flag. Column and Beam turn
			// this same set off after writing their tables; the other branches leave it on.
			on_off1.SprMoment2 = true;
			on_off1.SprMoment3 = true;
			on_off1.SprMoment = true;
			on_off1.SprMomentV = true;
			on_off1.SprMoment2 = true;
			on_off1.SprMomentV2 = true;
			on_off1.SprShear = true;
			on_off1.SprShearV = true;
			on_off1.SprShear2 = true;
			on_off1.SprShearV2 = true;
			on_off1.SprAxial = true;
			on_off1.SprAxialV = true;
			// The refresh comes after every display setting, so the viewer reflects this call's
			// Ptype and flags before any table is built.
			Movie.Movieins.Movie_refresh();

			// Wall_ver6 checks pairs of type 5 or 50 springs as wall panels. The axial forces of
			// spring ID and ID+1 are projected onto the panel width direction to give a shear Q,
			// which is compared with a capacity scaled by the panel width.
			if (location == "Wall_ver6")
			{
				on_off1.FontSize = Size;
				{ on_off1.MinimumDefSize = 1.0; };
				sttr = new string[3, 2];
				// The same Ptype-to-combo3index mapping is applied here and again below, with the
				// same result each time for a given Ptype.
				if (Ptype == 0)
				{
					Movie.Movieins.combo3index = Ptype + 2;
				}
				else if (Ptype == 1)
				{
					Movie.Movieins.combo3index = Ptype;
				}

				Movie.Movieins.combo2index = 2; Movie.Movieins.comboBox2_UpDate();
				Movie.Movieins.label22Visible = false;
				Movie.Movieins.label22Visible = true;
				if (Ptype == 0)
				{
					Movie.Movieins.combo3index = Ptype + 2;
				}
				else if (Ptype == 1)
				{
					Movie.Movieins.combo3index = Ptype;
				}

				Movie.Movieins.Movie_refresh();
				// Counting pass: l counts vertical type 5/50 springs whose ends share x0 within
				// 0.01, and i counts the rest. X and Y walls share rows side by side, so the table
				// height is the larger count plus two heading rows.
				int l = 0, i = 0;
				for (ID = 1; ID <= mw.SprInc; ID++)
				{
					input.convert_ID(ID);
					if (Math.Abs(mw.z0[mw.S_j[ID]] - mw.z0[mw.S_i[ID]]) > 0.01 && (mw.typ[ID] == 5 || mw.typ[ID] == 50))
					{
						if (Math.Abs(mw.x0[mw.S_j[ID]] - mw.x0[mw.S_i[ID]]) < 0.01)
						{
							l++;
						}
						else
						{
							i++;
						}
					}
				}
				// Ten columns: 0–4 hold the X side and 5–9 the Y side. Each side has position,
				// capacity, shear, ratio and verdict.
				sttr = new string[Math.Max(l, i) + 2, 10];
				l = 0;
				i = 0;
				// Row 0 names the two sides and row 1 holds the column headings. The capacity
				// heading follows Ptype: 0 gives allowable, any other value gives ultimate.
				sttr[l, 0] = "X方向";
				sttr[l, 5] = "Y方向";
				sttr[l + 1, 0] = "位置";
				if (Ptype == 0)
				{
					sttr[l + 1, 1] = "許容耐力";
				}
				else
				{
					sttr[l + 1, 1] = "終局耐力";
				}
				sttr[l + 1, 2] = "せん断力";
				sttr[l + 1, 3] = "検定比";
				sttr[l + 1, 4] = "OKorNG";
				sttr[l + 1, 5] = "位置";
				if (Ptype == 0)
				{
					sttr[l + 1, 6] = "許容耐力";
				}
				else
				{
					sttr[l + 1, 6] = "終局耐力";
				}
				sttr[l + 1, 7] = "せん断力";
				sttr[l + 1, 8] = "検定比";
				sttr[l + 1, 9] = "OKorNG";
				if (Ptype == 0)
				{
					Movie.Movieins.combo3index = Ptype + 2;
				}
				else if (Ptype == 1)
				{
					Movie.Movieins.combo3index = Ptype;
				}

				Movie.Movieins.Movie_refresh();
				// firstID is set on the very first inner iteration, which is ID 1, and is never
				// reset. The parity test below therefore keeps odd IDs, each taken as the first of
				// a pair with ID+1.
				int firstID = 0;
				// l and i restart at 1 and are incremented before each write at l+1 or i+1. The
				// two sides advance independently and can end at different heights.
				l = 1;
				i = 1;
				// Floors run from 0 to floor_number and the band test reads w_floor[fl+1], so
				// w_floor needs floor_number+2 entries.
				for (int fl = 0; fl <= mw.floor_number; fl++)
				{
					for (ID = 1; ID <= mw.SprInc; ID++)
					{
						if (firstID == 0)
						{
							firstID = ID;
						}
						// A pair qualifies when ID is odd, the spring is vertical (z0 extent above
						// 0.01) and its type is 5 or 50. It is skipped when S_i[ID] equals
						// S_i[ID+2] and S_j[ID] equals S_i[ID+3]. The test reads up to ID+3, so
						// the per-spring arrays must reach three entries past SprInc.
						if ((ID - firstID) % 2 == 0 && (mw.S_i[ID] != mw.S_i[ID + 2] || mw.S_j[ID] != mw.S_i[ID + 3])
							&& Math.Abs(mw.z0[mw.S_j[ID]] - mw.z0[mw.S_i[ID]]) > 0.01 && (mw.typ[ID] == 5 || mw.typ[ID] == 50))
						{
							// w runs from the i-node of spring ID to the i-node of spring ID+1 in
							// the current coordinates x, y, z, not the initial x0, y0, z0. Its
							// length is the panel width and its unit vector is the direction the
							// forces are projected on.
							double wx = mw.x[mw.S_i[ID + 1]] - mw.x[mw.S_i[ID]];
							double wy = mw.y[mw.S_i[ID + 1]] - mw.y[mw.S_i[ID]];
							double wz = mw.z[mw.S_i[ID + 1]] - mw.z[mw.S_i[ID]];
							// u1 and u2 are the axes of the two springs, also taken from current
							// coordinates.
							double ux1 = mw.x[mw.S_j[ID]] - mw.x[mw.S_i[ID]];
							double uy1 = mw.y[mw.S_j[ID]] - mw.y[mw.S_i[ID]];
							double uz1 = mw.z[mw.S_j[ID]] - mw.z[mw.S_i[ID]];
							double ux2 = mw.x[mw.S_j[ID + 1]] - mw.x[mw.S_i[ID + 1]];
							double uy2 = mw.y[mw.S_j[ID + 1]] - mw.y[mw.S_i[ID + 1]];
							double uz2 = mw.z[mw.S_j[ID + 1]] - mw.z[mw.S_i[ID + 1]];
							double width = Math.Sqrt(wx * wx + wy * wy + wz * wz);
							// A pair of coincident nodes ends the whole method at once. No table
							// is passed to ver6_writetable in that case, and rows for later floors are not
							// built.
							if (width < 1e-12)
							{
								return;
							}
							double len1 = Math.Sqrt(ux1 * ux1 + uy1 * uy1 + uz1 * uz1);
							if (len1 < 1e-12)
							{
								return;
							}
							double len2 = Math.Sqrt(ux2 * ux2 + uy2 * uy2 + uz2 * uz2);
							if (len2 < 1e-12)
							{
								return;
							}
							// Unit vectors of the width direction and of each spring axis. Their
							// dot products are the cosines used in Q.
							double ex = wx / width;
							double ey = wy / width;
							double ez = wz / width;
							double ex1 = ux1 / len1;
							double ey1 = uy1 / len1;
							double ez1 = uz1 / len1;
							double ex2 = ux2 / len2;
							double ey2 = uy2 / len2;
							double ez2 = uz2 / len2;
							// Q is the absolute sum of each spring's axial force en times the
							// cosine between its axis and the width direction. Example: en[ID]=4
							// at cosine 0.5 and en[ID+1]=-4 at cosine -0.5 give |2 + 2| = 4.
							double Q = Math.Abs(mw.en[ID] * (ex * ex1 + ey * ey1 + ez * ez1) + mw.en[ID + 1] * (ex * ex2 + ey * ey2 + ez * ez2));

							// A pair whose ends differ in x0 by more than 0.01 goes to the X side;
							// the rest go to the Y side. The floor test keeps a pair whose z0 span
							// overlaps [w_floor[fl], w_floor[fl+1]] with both ends inclusive, so a
							// pair touching a level can be listed under both adjacent floors.
							if (Math.Abs(mw.x0[mw.S_j[ID]] - mw.x0[mw.S_i[ID]]) > 0.01)
							{
								if (Math.Min(mw.z0[mw.S_i[ID]], mw.z0[mw.S_j[ID]]) <= mw.w_floor[fl + 1] && Math.Max(mw.z0[mw.S_i[ID]], mw.z0[mw.S_j[ID]]) >= mw.w_floor[fl])
								{
									l++;
									// The label shows floor fl+1, so the band from w_floor[0] to
									// w_floor[1] is floor 1. The position printed is the i-node's
									// initial x0 and y0.
									sttr[l + 1, 0] = fl + 1 + "階<br>X方向壁<br>X:" + mw.x0[mw.S_i[ID]] + "<br>Y:" + mw.y0[mw.S_i[ID]];
									// Capacity is Qy (Ptype 0) or Qu (any other Ptype) of the
									// spring's parameter set, times width divided by 0.91.
									// Example: Qy=10 and width 1.82 give Qa=20; Q=15 then gives a
									// ratio of 0.75 and the row reads OK.
									double Qa = (Ptype == 0 ? mw.Qy[mw.ParmID[ID]] : mw.Qu[mw.ParmID[ID]]) * width / 0.91;
									// Capacity and shear print with one decimal and the ratio with
									// two.
									sttr[l + 1, 1] = Qa.ToString("F1");
									sttr[l + 1, 2] = Q.ToString("F1");
									sttr[l + 1, 3] = (Q / Qa).ToString("F2");
									// A ratio of exactly 1 is NG. A Qa of zero makes Q/Qa infinite
									// or NaN; both fail the < 1 test and print NG.
									if (Q / Qa < 1)
									{
										sttr[l + 1, 4] = "OK";
									}
									else
									{
										sttr[l + 1, 4] = "NG";
									}
								}
							}
							else if (Math.Min(mw.z0[mw.S_i[ID]], mw.z0[mw.S_j[ID]]) <= mw.w_floor[fl + 1] && Math.Max(mw.z0[mw.S_i[ID]], mw.z0[mw.S_j[ID]]) >= mw.w_floor[fl])
							{
								// Same computation as the X side, written to columns 5–9 using the
								// Y counter i.
								i++;
								sttr[i + 1, 5] = fl + 1 + "階<br>Y方向壁<br>X:" + mw.x0[mw.S_i[ID]] + "<br>Y:" + mw.y0[mw.S_i[ID]];
								double Qa = (Ptype == 0 ? mw.Qy[mw.ParmID[ID]] : mw.Qu[mw.ParmID[ID]]) * width / 0.91;
								sttr[i + 1, 6] = Qa.ToString("F1");
								sttr[i + 1, 7] = Q.ToString("F1");
								sttr[i + 1, 8] = (Q / Qa).ToString("F2");
								if (Q / Qa < 1)
								{
									sttr[i + 1, 9] = "OK";
								}
								else
								{
									sttr[i + 1, 9] = "NG";
								}
							}
						}
					}
				}
				// The table is written once, after all floors. An early return above skips this
				// call entirely.
				ver6_writetable(sttr, ref a);
			}
			else if (location == "Wall")
			{
				// Wall checks vertical type 1000 springs as members under combined axial force and
				// bending, listing each one as an X or Y wall per floor band.
				on_off1.FontSize = Size;
				on_off1.MinimumDefSize = 1.0;
				sttr = new string[3, 2];
				if (Ptype == 0)
				{
					Movie.Movieins.combo3index = Ptype + 2;
				}
				else if (Ptype == 1)
				{
					Movie.Movieins.combo3index = Ptype;
				}

				Movie.Movieins.combo2index = 2; Movie.Movieins.comboBox2_UpDate();
				Movie.Movieins.label22Visible = false;
				Movie.Movieins.label22Visible = true;
				on_off1.SprMoment2 = true;
				on_off1.SprMoment3 = true;
				on_off1.SprMoment = true;
				on_off1.SprMomentV = true;
				on_off1.SprMoment2 = true;
				on_off1.SprMomentV2 = true;
				on_off1.SprShear = true;
				on_off1.SprShearV = true;
				on_off1.SprShear2 = true;
				on_off1.SprShearV2 = true;
				on_off1.SprAxial = true;
				on_off1.SprAxialV = true;
				if (Ptype == 0)
				{
					Movie.Movieins.combo3index = Ptype + 2;
				}
				else if (Ptype == 1)
				{
					Movie.Movieins.combo3index = Ptype;
				}
				
				Movie.Movieins.Movie_refresh();
				// This counting pass over vertical type 1000 springs sets the number of data rows;
				// two more rows hold headings.
				p = 0;
				for (ID = 1; ID <= mw.SprInc; ID++)
				{
					input.convert_ID(ID);
					if (Math.Abs(mw.z0[mw.S_j[ID]] - mw.z0[mw.S_i[ID]]) > 0.01 && mw.typ[ID] == 1000)
					{
						p++;
					}
				}
				sttr = new string[p + 2, 10];
				// With p=-1, p+2 is row 1 and p+1 is row 0. The position heading therefore sits in
				// row 1 and the group headings in row 0.
				p = -1;
				sttr[p + 2, 0] = "位置";
				sttr[p + 1, 1] = "断面";
				sttr[p + 1, 6] = "基準強度";
				sttr[p + 1, 7] = "計算用材料強度";
				sttr[p + 1, 8] = "設計用応力";
				sttr[p + 1, 9] = "検定";

				// With p=0 the sub-headings go to row 1. Data rows start at p+1=2 after the first
				// increment below.
				p = 0;
				sttr[p + 1, 1] = "サイズ mm×mm<br>樹種<br>使用環境区分<br>欠損の有無<br>切り欠きの深さ";
				sttr[p + 1, 2] = "ラミナ厚 mm<br>燃えしろ mm<br>強軸方向座屈長さ mm<br>弱軸方向座屈長さ mm<br>材芯の曲率半径(湾曲材)";
				sttr[p + 1, 3] = "細長比制限<br>方向<br>寸法調整係数 Kz<br>含水率影響係数 Km";
				sttr[p + 1, 4] = "引張検定用断面積A mm<sup>2</sup><br>引張検定用断面積A mm<sup>2</sup><br>曲げ検定用断面二次係数Zex mm<sup>3</sup><br>曲げ検定用断面二次係数Zey mm<sup>3</sup>";
				sttr[p + 1, 5] = "細長比 λ<br>横座屈係数 Ck<br>横座屈補正係数 Cb<br>横座屈細長比 Cs<br>断面二次半径i mm<br>低減係数R";
				sttr[p + 1, 6] = "fc mm<sup>2</sup><br>ft mm<sup>2</sup><br>fbx-x mm<sup>2</sup><br>fsx-x mm<sup>2</sup>";
				sttr[p + 1, 7] = "Fc mm<sup>2</sup><br>Ft mm<sup>2</sup><br>Fbx-x mm<sup>2</sup><br>Fsx-x mm<sup>2</sup><br>Kd mm<sup>2</sup>";
				sttr[p + 1, 8] = "T kN<br>C kN<br>Mb kNm<br>Qx kN";
				sttr[p + 1, 9] = "曲げ圧縮<br>曲げ引張<br>せん断<br>OKorNG";
				if (Ptype == 0)
				{
					Movie.Movieins.combo3index = Ptype + 2;
				}
				else if (Ptype == 1)
				{
					Movie.Movieins.combo3index = Ptype;
				}
				
				Movie.Movieins.Movie_refresh();

				// The band test uses strict bounds: the z0 span must overlap (w_floor[fl],
				// w_floor[fl+1]) by more than a point. A wall ending exactly at a level is not
				// counted in the next band.
				for (int fl = 0; fl <= mw.floor_number; fl++)
				{
					for (ID = 1; ID <= mw.SprInc; ID++)
					{
						if (Math.Abs(mw.z0[mw.S_j[ID]] - mw.z0[mw.S_i[ID]]) > 0.01 && mw.typ[ID] == 1000)
						{
							// b greater than h lists the wall as X-direction and b less than h
							// lists it as Y-direction. When b equals h, or the wall lies outside
							// the band, the spring is skipped.
							if (mw.b[mw.S_i[ID]] > mw.h[mw.S_i[ID]] && Math.Min(mw.z0[mw.S_i[ID]], mw.z0[mw.S_j[ID]]) < mw.w_floor[fl + 1] && Math.Max(mw.z0[mw.S_i[ID]], mw.z0[mw.S_j[ID]]) > mw.w_floor[fl])
							{
								p++;
								sttr[p + 1, 0] = fl + 1 + "階<br>X方向壁<br>" + "X:" + mw.x0[mw.S_i[ID]] + "<br>Y:" + mw.y0[mw.S_i[ID]] + "";
							}

							else if (mw.b[mw.S_i[ID]] < mw.h[mw.S_i[ID]] && Math.Min(mw.z0[mw.S_i[ID]], mw.z0[mw.S_j[ID]]) < mw.w_floor[fl + 1] && Math.Max(mw.z0[mw.S_i[ID]], mw.z0[mw.S_j[ID]]) > mw.w_floor[fl])
							{
								p++;
								sttr[p + 1, 0] = fl + 1 + "階<br>Y方向壁<br>" + "X:" + mw.x0[mw.S_i[ID]] + "<br>Y:" + mw.y0[mw.S_i[ID]] + "";
							}
							else
							{
								continue;
							}

							// Size is b and h scaled by 1000, rounded to two decimals. The service
							// class, defect and notch entries are fixed text.
							sttr[p + 1, 1] = Math.Round(mw.b[mw.S_i[ID]] * 1000, 2) + "×" + Math.Round(mw.h[mw.S_i[ID]] * 1000, 2) +
								"<br>" + mw.species[ID] + "<br>" + "Ⅲ(未)" + "<br>なし<br>-";

							// lo is the spring length from initial coordinates. Scaled by 1000, it
							// is printed as both buckling lengths in column 2.
							double lo = Math.Sqrt(Math.Pow(mw.z0[mw.S_j[ID]] - mw.z0[mw.S_i[ID]], 2.0) + Math.Pow(mw.y0[mw.S_j[ID]] - mw.y0[mw.S_i[ID]], 2.0) + Math.Pow(mw.x0[mw.S_j[ID]] - mw.x0[mw.S_i[ID]], 2.0));
							sttr[p + 1, 2] = "3" + "0" + "<br>-<br>" + Math.Round(lo * 1000, 2) + "<br>" + Math.Round(lo * 1000, 2) + "<br>-";
							// axis 0 prints as the strong axis and 1 as the weak axis. Any other
							// value leaves column 3 empty.
							if (mw.axis[ID] == 0)
							{
								// The slenderness limit mark and the Kz and Km values of 1.0 are
								// fixed text.
								sttr[p + 1, 3] = "有" + "<br>強軸<br>1.0<br>1.0";

							}
							else if (mw.axis[ID] == 1)
							{
								sttr[p + 1, 3] = "有" + "<br>弱軸<br>1.0<br>1.0";
							}
							//断面行列
							double Z = 1.0 * 1000 * 1000 * mw.b[mw.S_i[ID]] * mw.h[mw.S_i[ID]];
							double I = mw.h[mw.S_i[ID]] * 1000 * Math.Pow(mw.b[mw.S_i[ID]] * 1000, 3) / 12;
							double i = mw.h[mw.S_i[ID]] * 1000 * Math.Pow(mw.b[mw.S_i[ID]] * 1000, 2) / 6;
							switch (Direction)
							{

								case "X":  //X方向の座標を指定する場合
									i = mw.h[mw.S_i[ID]] * 1000 * Math.Pow(mw.b[mw.S_i[ID]] * 1000, 2) / 6;   //Z(mm3)
									I = mw.h[mw.S_i[ID]] * 1000 * Math.Pow(mw.b[mw.S_i[ID]] * 1000, 3) / 12;  //I(mm4)  
									break;
								case "Y":  //Y方向の座標を指定する場合
									i = mw.b[mw.S_i[ID]] * 1000 * Math.Pow(mw.h[mw.S_i[ID]] * 1000, 2) / 6;
									I = mw.b[mw.S_i[ID]] * 1000 * Math.Pow(mw.h[mw.S_i[ID]] * 1000, 3) / 12;

									break;
							}
							// Radius of gyration sqrt(I/A) in mm. The slenderness below divides lo
							// in mm by it.
							double radius = Math.Sqrt(I / Z);
							// Example: b=0.15, h=0.30, Direction X gives A=45000, I=84,375,000 and
							// radius √1875≈43.3. With lo=3, lj≈69.3.
							double lj = lo * 1000 / radius;
							//A(mm2)
							sttr[p + 1, 4] = Math.Round(Z, 2) + "<br>" + Math.Round(Z, 2) + "<br>" + Math.Round(i, 2) + "<br>" + Math.Round(i, 2);

							double ke = Math.Sqrt(mw.c_Ec[mw.ParmID[ID], 0] * I / mw.c_G[mw.ParmID[ID], 0] / i);
							double fk = 1;
							// fc90 is √(lo·b·1000)/(h·1000), with lo taken unscaled. This is the
							// value compared with 10, ke and 50 below.
							double fc90 = Math.Sqrt(lo * mw.b[mw.S_i[ID]] * 1000) / (mw.h[mw.S_i[ID]] * 1000.0);

							double fb, fs, kb, ks, kc, kt;
							// Ptype 0 divides every base strength by 1.5; Ptype 1 and any other
							// value divide by 1.
							if (Ptype == 0)
							{
								kb = 1.5;
								ks = 1.5;
								kc = 1.5;
								kt = 1.5;
							}
							else if (Ptype == 1)
							{
								kb = 1;
								ks = 1;
								kc = 1;
								kt = 1;
							}
							else
							{
								kb = 1;
								ks = 1;
								kc = 1;
								kt = 1;
							}

							// Compression and tension strengths come from column 0 of c_Fc and
							// c_Ft, divided by 1e6 and by the Ptype factor. Bending and shear use
							// column 0 when axis is 0 and column 1 otherwise, with shear read from
							// the per-spring Fs table rather than the parameter set.
							double fc = mw.c_Fc[mw.ParmID[ID], 0] / 1e6 / kc;
							double ft = mw.c_Ft[mw.ParmID[ID], 0] / 1e6 / kt;
							if (mw.axis[ID] == 0)
							{
								fb = mw.c_Fb[mw.ParmID[ID], 0] / 1e6 / kb;
								fs = mw.Fs[ID, 0] / 1e6 / ks;
							}
							else
							{
								fb = mw.c_Fb[mw.ParmID[ID], 1] / 1e6 / kb;
								fs = mw.Fs[ID, 1] / 1e6 / ks;
							}

							double Ecoef = 3000;
							// fk stays 1 for fc90 up to 10, and also between 10 and ke because the
							// power term is multiplied by 0. Between ke and 50 it is
							// 0.4·3000/(fc90²·fb). Above 50 no branch applies and fk keeps its
							// initial 1.
							if (fc90 <= 10)
							{
								fk = 1;
							}
							else if (10 < fc90 && fc90 <= ke)
							{
								fk = 1 - 0 * Math.Pow(fc90 / ke, 4);
							}
							else if (ke < fc90 && fc90 <= 50)
							{
								fk = 0.4 * Ecoef / (fc90 * fc90 * fb);
							}

							double eta;
							// eta reduces axial capacity with slenderness: 1 up to lj=30, then
							// 1.3−0.01·lj up to 100, then 3000/lj². Example: lj=69.3 gives 0.607.
							// At lj=100 both formulas give 0.3, so the curve has no jump there.
							if (lj <= 30)
							{
								eta = 1;
							}
							else if (lj > 30 && lj <= 100)
							{
								eta = 1.3 - 0.01 * lj;
							}
							else
							{
								eta = 3000 / lj / lj;
							}

							// Column 5 prints lj, ke, fk, fc90, the radius and the per-spring c_R,
							// in that order.
							sttr[p + 1, 5] = Math.Round(lj, 2) + "<br>" + Math.Round(ke, 2) + "<br>" + Math.Round(fk, 2) + "<br>"
										+ Math.Round(fc90, 2) + "<br>" + Math.Round(radius, 2) + "<br>" + Math.Round(mw.c_R[ID], 2);
							sttr[p + 1, 6] = Math.Round(fc, 2) + "<br>" + Math.Round(ft, 2) + "<br>" + Math.Round(fb, 2) + "<br>" + Math.Round(fs, 2);
							// Column 7 multiplies the reduced strengths back by their factors, so
							// it shows the base values read from the tables.
							sttr[p + 1, 7] = Math.Round(fc * kc, 2).ToString("0.00") + "<br>" + Math.Round(ft * kt, 2) + "<br>"
										+ Math.Round(fb * kb, 2) + "<br>" + Math.Round(fs * ks, 2);

							// Mmax is the largest absolute end moment about either local axis,
							// scaled by 1e6 for the stress terms. Qmax is the larger of |pz1| and
							// |py1|.
							double Mmax = Math.Max(Math.Max(Math.Abs(mw.my1[ID]), Math.Abs(mw.my2[ID])), Math.Max(Math.Abs(mw.mz1[ID]), Math.Abs(mw.mz2[ID]))) * 1e6;
							double Qmax = Math.Max(Math.Abs(mw.pz1[ID]), Math.Abs(mw.py1[ID]));
							double T, C;
							// Negative px1 is compression C with T=0; zero or positive px1 is
							// tension T with C=0. The unused side prints as a dash.
							if (mw.px1[ID] < 0)
							{
								T = 0;
								C = Math.Abs(mw.px1[ID]);
								sttr[p + 1, 8] = "-<br>" + Math.Round(C, 2) + "<br>" + Math.Round(Mmax / 1e6, 2) + "<br>" + Math.Round(Qmax, 2);
							}
							else
							{
								C = 0;
								T = Math.Abs(mw.px1[ID]);
								sttr[p + 1, 8] = Math.Round(T, 2) + "<br>-<br>" + Math.Round(Mmax / 1e6, 2) + "<br>" + Math.Round(Qmax, 2);
							}

							//圧縮力と左側
							double fcdash = C / Z / eta / fc * 1000 + Mmax / i / (fk * fb);
							//引張力と右側
							double ftdash = T / Z / ft * 1000 + Mmax / i / (fk * fb);
							// The shear ratio is Qmax scaled by 1000 over A·fs. For the
							// compression line above, C=10, A=45000, eta=0.607 and fc=20 give an
							// axial term of about 0.018, to which the bending term is added.
							double fjdash = Qmax / Z / fs * 1000;

							//判定
							if (ftdash < 1 && fcdash < 1 && fjdash < 1)
							{
								// OK requires all three ratios below 1. They print in the order
								// compression, tension, shear, followed by the verdict.
								sttr[p + 1, 9] = Math.Round(fcdash, 2) + "<br>" + Math.Round(ftdash, 2) + "<br>"
											+ Math.Round(fjdash, 2) + "<br>OK";
							}
							else
							{
								sttr[p + 1, 9] = Math.Round(fcdash, 2) + "<br>" + Math.Round(ftdash, 2) + "<br>"
											+ Math.Round(fjdash, 2) + "<br>NG";
							}
						}
					}
				}
				ver6_writetable(sttr, ref a);
			}
			else if (location == "WallN")
			{
				// WallN checks vertical type 1000 springs for axial capacity only. It changes no
				// viewer settings beyond the shared ones at the top of the method.
				p = 0;

				for (ID = 1; ID <= mw.SprInc; ID++)
				{
					if (Math.Abs(mw.z0[mw.S_j[ID]] - mw.z0[mw.S_i[ID]]) > 0.01 && mw.typ[ID] == 1000)
					{
						p++;
					}
				}
				// Eight columns, of which this branch fills 0–4 and 7. Columns 5 and 6 carry
				// headings but no data.
				sttr = new string[2 + p, 8];
				p = 0;
				// Row 0 holds group headings and row 1 holds column headings. p restarts at 0, so
				// the first data row is index 2.
				sttr[0, 1] = "断面条件";
				sttr[0, 4] = "長期";
				sttr[0, 5] = "雪長期";
				sttr[0, 6] = "雪短期";
				sttr[0, 7] = "判定";

				sttr[1, 0] = "位置";
				sttr[1, 1] = "サイズ<br>樹種";
				sttr[1, 2] = "A (mm<sup>2</sup>)<br>lk (mm)<br>Fc (N/mm<sup>2</sup>)";
				sttr[1, 3] = "i <br>λ<br>Fk (N/mm<sup>2</sup>)";
				sttr[1, 4] = "N (kN)<br>許容Na (kN)<br>検定比";

				//壁行列
				for (int fl = 1; fl <= mw.floor_number; fl++)
				{
					// Floors run 1..floor_number. A spring belongs to floor fl only when its top
					// z0 equals w_floor[fl] exactly, with no tolerance, so a top that differs by
					// rounding gets no row.
					for (ID = 1; ID <= mw.SprInc; ID++)
					{
						if (Math.Abs(mw.z0[mw.S_j[ID]] - mw.z0[mw.S_i[ID]]) > 0.01 && mw.typ[ID] == 1000 && Math.Max(mw.z0[mw.S_j[ID]], mw.z0[mw.S_i[ID]]) == mw.w_floor[fl])
						{
							p++;
							// When b is at least h, the spring is labelled by its x0 and its y0
							// range; otherwise by its x0 range and its y0. The top floor prints RF
							// instead of its number.
							if (mw.b[mw.S_i[ID]] >= mw.h[mw.S_i[ID]])
							{
								if (fl != mw.floor_number)
								{
									sttr[p + 1, 0] = fl + "F<br>X:" +
												Math.Round(mw.x0[mw.S_i[ID]], 2) + "m<br>Y:" + Math.Round(mw.y0[mw.S_i[ID]], 2) + "-"
												+ Math.Round(mw.y0[mw.S_j[ID]], 2) + "m";
								}
								else
								{
									sttr[p + 1, 0] = "RF" + "<br>X:" +
									Math.Round(mw.x0[mw.S_i[ID]], 2) + "m<br>Y:" + Math.Round(mw.y0[mw.S_i[ID]], 2) + "-"
									+ Math.Round(mw.y0[mw.S_j[ID]], 2) + "m";
								}
							}
							else
							{
								if (fl != mw.floor_number)
								{
									sttr[p + 1, 0] = fl + "F<br>X:" +
												Math.Round(mw.x0[mw.S_i[ID]], 2) + "-" + Math.Round(mw.x0[mw.S_j[ID]], 2) + "m<br>Y:" +
												Math.Round(mw.y0[mw.S_i[ID]], 2) + "m";
								}
								else
								{
									sttr[p + 1, 0] = "RF" + "<br>X:" +
										Math.Round(mw.x0[mw.S_i[ID]], 2) + "-" + Math.Round(mw.x0[mw.S_j[ID]], 2) + "m<br>Y:" +
										Math.Round(mw.y0[mw.S_i[ID]], 2) + "m";
								}
							}
							sttr[p + 1, 1] = Math.Round(mw.b[mw.S_i[ID]] * 1000, 2) + "×" + Math.Round(mw.h[mw.S_i[ID]] * 1000, 2) +
								"<br>" + mw.species[ID] + "<br>" + mw.parm_name[mw.ParmID[ID]];

							//断面系算出
							double Z = mw.b[mw.S_i[ID]] * 1000 * (mw.h[mw.S_i[ID]] * 1000);
							double I = Math.Abs(mw.z0[mw.S_j[ID]] - mw.z0[mw.S_i[ID]]) * 1000;
							sttr[p + 1, 2] = Math.Round(Z, 2).ToString("0.00") + "<br>" + Math.Round(I, 2).ToString("0.00") + "<br>" + Math.Round(mw.c_Fc[mw.ParmID[ID], mw.axis[ID]], 2);


							//断面系算出
							double i = Math.Sqrt(Math.Pow(Math.Max(mw.b[mw.S_i[ID]], mw.h[mw.S_i[ID]]) * 1000, 3) * (Math.Min(mw.b[mw.S_i[ID]], mw.h[mw.S_i[ID]]) * 1000) / 12 / Z);
							double lj = I / i;
							sttr[p + 1, 3] = Math.Round(i, 2) + "<br>" + Math.Round(lj, 2) + "<br>" + Math.Round(mw.c_Fc[mw.ParmID[ID], mw.axis[ID]], 2);

							// Allowable force is c_Fc for the spring's parameter set and axis,
							// times A, over 3, with no slenderness reduction. The Fk entry simply
							// repeats c_Fc.
							double F = mw.c_Fc[mw.ParmID[ID], mw.axis[ID]] * Z / 3;


							// The demand is t_px1[ID,2]. A ratio below 1 is OK; an F of zero makes
							// the ratio infinite or NaN, which prints NG.
							double fg = mw.t_px1[ID, 2] / F;
							sttr[p + 1, 4] = Math.Round((double)mw.t_px1[ID, 2], 2) + "<br>" + Math.Round(F, 2) + "<br>" + Math.Round(fg, 2);
							if (fg < 1)
							{
								sttr[p + 1, 7] = "OK";

							}
							else
							{
								sttr[p + 1, 7] = "NG";
							}
						}
					}
				}
				ver6_writetable(sttr, ref a);
			}
			else if (location == "HangingWall")
			{
				// HangingWall runs the Wall member check on horizontal type 1000 springs (z0
				// extent below 0.01). It differs from Wall in four ways: inclusive band bounds,
				// the grade name read through springCLT and c_ParmID, the radius taken before
				// Direction is applied, and demand taken from my1, my2 and pz1 only.
				on_off1.FontSize = Size;
				on_off1.MinimumDefSize = 1.0;
				sttr = new string[3, 2];
				if (Ptype == 0)
				{
					Movie.Movieins.combo3index = Ptype + 2;
				}
				else if (Ptype == 1)
				{
					Movie.Movieins.combo3index = Ptype;
				}

				Movie.Movieins.combo2index = 2; Movie.Movieins.comboBox2_UpDate();
				Movie.Movieins.label22Visible = false;
				Movie.Movieins.label22Visible = true;
				on_off1.SprMoment2 = true;
				on_off1.SprMoment3 = true;
				on_off1.SprMoment = true;
				on_off1.SprMomentV = true;
				on_off1.SprMoment2 = true;
				on_off1.SprMomentV2 = true;
				on_off1.SprShear = true;
				on_off1.SprShearV = true;
				on_off1.SprShear2 = true;
				on_off1.SprShearV2 = true;
				on_off1.SprAxial = true;
				on_off1.SprAxialV = true;
				if (Ptype == 0)
				{
					Movie.Movieins.combo3index = Ptype + 2;
				}
				else if (Ptype == 1)
				{
					Movie.Movieins.combo3index = Ptype;
				}

				Movie.Movieins.Movie_refresh();
				// This counting pass over horizontal type 1000 springs sets the number of data
				// rows.
				p = 0;
				for (ID = 1; ID <= mw.SprInc; ID++)
				{
					input.convert_ID(ID);
					if (Math.Abs(mw.z0[mw.S_j[ID]] - mw.z0[mw.S_i[ID]]) < 0.01 && mw.typ[ID] == 1000)
					{
						p++;
					}
				}
				sttr = new string[p + 2, 10];
				// Same heading layout as Wall: row 0 for group headings, row 1 for the position
				// heading and the sub-headings.
				p = -1;
				sttr[p + 2, 0] = "位置";
				sttr[p + 1, 1] = "断面";
				sttr[p + 1, 6] = "基準強度";
				sttr[p + 1, 7] = "計算用材料強度";
				sttr[p + 1, 8] = "設計用応力";
				sttr[p + 1, 9] = "検定";

				p = 0;
				sttr[p + 1, 1] = "サイズ mm×mm<br>等級<br>樹種<br>使用環境区分<br>欠損の有無<br>切り欠きの深さ";
				sttr[p + 1, 2] = "ラミナ厚 mm<br>燃えしろ mm<br>強軸方向座屈長さ mm<br>弱軸方向座屈長さ mm<br>材芯の曲率半径(湾曲材)";
				sttr[p + 1, 3] = "細長比制限<br>方向<br>寸法調整係数 Kz<br>含水率影響係数 Km";
				sttr[p + 1, 4] = "引張検定用断面積A mm<sup>2</sup><br>引張検定用断面積A mm<sup>2</sup><br>曲げ検定用断面二次係数Zex mm<sup>3</sup><br>曲げ検定用断面二次係数Zey mm<sup>3</sup>";
				sttr[p + 1, 5] = "細長比 λ<br>横座屈係数 Ck<br>横座屈補正係数 Cb<br>横座屈細長比 Cs<br>断面二次半径i mm";
				sttr[p + 1, 6] = "fc mm<sup>2</sup><br>ft mm<sup>2</sup><br>fbx-x mm<sup>2</sup><br>fsx-x mm<sup>2</sup>";
				sttr[p + 1, 7] = "Fc mm<sup>2</sup><br>Ft mm<sup>2</sup><br>Fbx-x mm<sup>2</sup><br>Fsx-x mm<sup>2</sup><br>Kd mm<sup>2</sup>";
				sttr[p + 1, 8] = "T kN<br>C kN<br>Mb kNm<br>Qx kN";
				sttr[p + 1, 9] = "曲げ圧縮<br>曲げ引張<br>せん断<br>OKorNG";
				if (Ptype == 0)
				{
					Movie.Movieins.combo3index = Ptype + 2;
				}
				else if (Ptype == 1)
				{
					Movie.Movieins.combo3index = Ptype;
				}

				Movie.Movieins.Movie_refresh();

				for (int fl = 0; fl <= mw.floor_number; fl++)
				{
					for (ID = 1; ID <= mw.SprInc; ID++)
					{
						if (Math.Abs(mw.z0[mw.S_j[ID]] - mw.z0[mw.S_i[ID]]) < 0.01 && mw.typ[ID] == 1000)
						{
							// Bounds are inclusive, so a horizontal spring lying exactly at
							// w_floor[fl] matches both band fl−1 and band fl and is listed once
							// for each. Springs with b equal to h are skipped.
							if (mw.b[mw.S_i[ID]] > mw.h[mw.S_i[ID]] && Math.Min(mw.z0[mw.S_i[ID]], mw.z0[mw.S_j[ID]]) <= mw.w_floor[fl + 1] && Math.Max(mw.z0[mw.S_i[ID]], mw.z0[mw.S_j[ID]]) >= mw.w_floor[fl])
							{
								p++;
								sttr[p + 1, 0] = fl + 1 + "階<br>X方向壁<br>" + "X:" + mw.x0[mw.S_i[ID]] + "<br>Y:" + mw.y0[mw.S_i[ID]];
							}

							else if (mw.b[mw.S_i[ID]] < mw.h[mw.S_i[ID]] && Math.Min(mw.z0[mw.S_i[ID]], mw.z0[mw.S_j[ID]]) <= mw.w_floor[fl + 1] && Math.Max(mw.z0[mw.S_i[ID]], mw.z0[mw.S_j[ID]]) >= mw.w_floor[fl])
							{
								p++;
								sttr[p + 1, 0] = fl + 1 + "階<br>Y方向壁<br>" + "X:" + mw.x0[mw.S_i[ID]] + "<br>Y:" + mw.y0[mw.S_i[ID]];
							}
							else
							{
								continue;
							}

							// convert_ID(ID) runs before springCLT[ID] is read for the grade name.
							input.convert_ID(ID);
							sttr[p + 1, 1] = Math.Round(mw.b[mw.S_i[ID]] * 1000, 2) + "×" + Math.Round(mw.h[mw.S_i[ID]] * 1000, 2) +
								"<br>" + mw.parm_name[mw.c_ParmID[mw.springCLT[ID]]] + "<br>" + mw.species[ID] + "<br>Ⅲ(未)<br>なし<br>-";

							double lo = Math.Sqrt(Math.Pow(mw.z0[mw.S_j[ID]] - mw.z0[mw.S_i[ID]], 2.0) + Math.Pow(mw.y0[mw.S_j[ID]] - mw.y0[mw.S_i[ID]], 2.0) + Math.Pow(mw.x0[mw.S_j[ID]] - mw.x0[mw.S_i[ID]], 2.0));
							sttr[p + 1, 2] = "30<br>-<br>" + Math.Round(lo * 1000, 2) + "<br>" + Math.Round(lo * 1000, 2) + "<br>-";
							if (mw.axis[ID] == 0)
							{
								sttr[p + 1, 3] = "有<br>強軸<br>1.0<br>1.0";
							}
							else if (mw.axis[ID] == 1)
							{
								sttr[p + 1, 3] = "有<br>弱軸<br>1.0<br>1.0";
							}

							double Z = 1.0 * 1000 * 1000 * mw.b[mw.S_i[ID]] * mw.h[mw.S_i[ID]];
							double I = mw.h[mw.S_i[ID]] * 1000 * Math.Pow(mw.b[mw.S_i[ID]] * 1000, 3) / 12;
							double radius = Math.Sqrt(I / Z);
							double lj = lo * 1000 / radius;
							double i = mw.h[mw.S_i[ID]] * 1000 * Math.Pow(mw.b[mw.S_i[ID]] * 1000, 2) / 6;
							switch (Direction)
							{
								case "X":  //X方向の座標を指定する場合
									i = mw.h[mw.S_i[ID]] * 1000 * Math.Pow(mw.b[mw.S_i[ID]] * 1000, 2) / 6;   //Z(mm3)
									I = mw.h[mw.S_i[ID]] * 1000 * Math.Pow(mw.b[mw.S_i[ID]] * 1000, 3) / 12;  //I(mm4)
									break;
								case "Y":  //Y方向の座標を指定する場合
									i = mw.b[mw.S_i[ID]] * 1000 * Math.Pow(mw.h[mw.S_i[ID]] * 1000, 2) / 6;
									I = mw.b[mw.S_i[ID]] * 1000 * Math.Pow(mw.h[mw.S_i[ID]] * 1000, 3) / 12;
									break;
							}
							sttr[p + 1, 4] = Math.Round(Z, 2) + "<br>" + Math.Round(Z, 2) + "<br>" + Math.Round(i, 2) + "<br>" + Math.Round(i, 2);

							double ke = Math.Sqrt(mw.c_Ec[mw.ParmID[ID], 0] * I / mw.c_G[mw.ParmID[ID], 0] / i);
							double fk = 1;
							double fc90 = Math.Sqrt(lo * mw.b[mw.S_i[ID]] * 1000) / (mw.h[mw.S_i[ID]] * 1000.0);

							double fb, fs, kb, ks, kc, kt;
							if (Ptype == 0)
							{
								kb = 1.5;
								ks = 1.5;
								kc = 1.5;
								kt = 1.5;
							}
							else if (Ptype == 1)
							{
								kb = 1;
								ks = 1;
								kc = 1;
								kt = 1;
							}
							else
							{
								kb = 1;
								ks = 1;
								kc = 1;
								kt = 1;
							}

							double fc = mw.c_Fc[mw.ParmID[ID], 0] / 1e6 / kc;
							double ft = mw.c_Ft[mw.ParmID[ID], 0] / 1e6 / kt;
							if (mw.axis[ID] == 0)
							{
								fb = mw.c_Fb[mw.ParmID[ID], 0] / 1e6 / kb;
								fs = mw.Fs[ID, 0] / 1e6 / ks;
							}
							else
							{
								fb = mw.c_Fb[mw.ParmID[ID], 1] / 1e6 / kb;
								fs = mw.Fs[ID, 1] / 1e6 / ks;
							}

							double Ecoef = 3000;
							if (fc90 <= 10)
							{
								fk = 1;
							}
							else if (10 < fc90 && fc90 <= ke)
							{
								fk = 1 - 0 * Math.Pow(fc90 / ke, 4);
							}
							else if (ke < fc90 && fc90 <= 50)
							{
								fk = 0.4 * Ecoef / (fc90 * fc90 * fb);
							}

							double eta;
							if (lj <= 30)
							{
								eta = 1;
							}
							else if (lj > 30 && lj <= 100)
							{
								eta = 1.3 - 0.01 * lj;
							}
							else
							{
								eta = 3000 / lj / lj;
							}

							sttr[p + 1, 5] = Math.Round(lj, 2) + "<br>" + Math.Round(ke, 2) + "<br>" + Math.Round(fk, 2) + "<br>"
										+ Math.Round(fc90, 2) + "<br>" + Math.Round(radius, 2);
							sttr[p + 1, 6] = Math.Round(fc, 2) + "<br>" + Math.Round(ft, 2) + "<br>" + Math.Round(fb, 2) + "<br>" + Math.Round(fs, 2);
							sttr[p + 1, 7] = Math.Round(fc * kc, 2).ToString("0.00") + "<br>" + Math.Round(ft * kt, 2) + "<br>"
										+ Math.Round(fb * kb, 2) + "<br>" + Math.Round(fs * ks, 2);

							// Only my1, my2 and pz1 feed the demand here; Wall also takes the mz
							// and py components.
							double Mmax = Math.Max(Math.Abs(mw.my1[ID]), Math.Abs(mw.my2[ID])) * 1e6;
							double Qmax = Math.Abs(mw.pz1[ID]);
							double T, C;
							if (mw.px1[ID] < 0)
							{
								T = 0;
								C = Math.Abs(mw.px1[ID]);
								sttr[p + 1, 8] = "-<br>" + Math.Round(C, 2) + "<br>" + Math.Round(Mmax / 1e6, 2) + "<br>" + Math.Round(Qmax, 2);
							}
							else
							{
								C = 0;
								T = Math.Abs(mw.px1[ID]);
								sttr[p + 1, 8] = Math.Round(T, 2) + "<br>-<br>" + Math.Round(Mmax / 1e6, 2) + "<br>" + Math.Round(Qmax, 2);
							}

							// Same three ratios as Wall: compression with eta, tension, and shear.
							// All must be below 1 for OK.
							double fcdash = C / Z / eta / fc * 1000 + Mmax / i / (fk * fb);
							double ftdash = T / Z / ft * 1000 + Mmax / i / (fk * fb);
							double fjdash = Qmax / Z / fs * 1000;

							//判定
							if (ftdash < 1 && fcdash < 1 && fjdash < 1)
							{
								sttr[p + 1, 9] = Math.Round(fcdash, 2) + "<br>" + Math.Round(ftdash, 2) + "<br>"
											+ Math.Round(fjdash, 2) + "<br>OK";
							}
							else
							{
								sttr[p + 1, 9] = Math.Round(fcdash, 2) + "<br>" + Math.Round(ftdash, 2) + "<br>"
											+ Math.Round(fjdash, 2) + "<br>NG";
							}
						}
					}
				}
				ver6_writetable(sttr, ref a);
			}
			else if (location == "Tens")
			{
				// find caluculated stress of TENSION side of wall
				int i;
				// Tens checks hold-down springs of type 2, 200–299 or 2000–2999. It sets
				// MinimumDefSize to 0 and turns on the joint and shear display flags before
				// refreshing.
				if (Ptype == 0)
				{
					Movie.Movieins.combo3index = Ptype + 2;
				}
				else if (Ptype == 1)
				{
					Movie.Movieins.combo3index = Ptype;
				}

				Movie.Movieins.combo2index = 2; Movie.Movieins.comboBox2_UpDate();
				Movie.Movieins.label22Visible = false;
				Movie.Movieins.label22Visible = true;
				{ on_off1.MinimumDefSize = 0.0; };
				{ on_off1.JointCompV = true; on_off1.JointTensV = true; on_off1.JointComp = true; on_off1.JointTens = true;
					on_off1.ShearV = true; on_off1.Shear = true; };

				Movie.Movieins.Movie_refresh();
				p = 0;
				for (ID = 1; ID <= mw.SprInc; ID++)
				{
					if (mw.typ[ID] == 2 || ((mw.typ[ID] >= 200 && mw.typ[ID] <= 299) || (mw.typ[ID] >= 2000 && mw.typ[ID] <= 2999)))
					{
						p++;
					}
				};
				// Matching springs are split across two six-column groups placed side by side, so
				// the table has ceil(p/2) data rows plus one heading row. Example: p=5 gives 4
				// rows.
				sttr = new string[Convert.ToInt32(Math.Ceiling(p / 2.0) + 1), 12];
				i = 0;
				// illi is the row count. p counts rows within a group; when it reaches illi it
				// wraps to 1 and i moves to the next group, whose columns start at 6·i. With p=5,
				// the first three springs fill rows 1–3 of group 0 and the next two fill rows 1–2
				// of group 1.
				int fl, illi = Convert.ToInt32(Math.Ceiling(p / 2.0) + 1);
				p = 0;
				sttr[0, 0] = "位置";
				sttr[0, 1] = "使用金物";
				sttr[0, 5] = "検定値";
				sttr[0, 6] = "位置";
				sttr[0, 7] = "使用金物";
				sttr[0, 11] = "検定値";

				// The kind-column headings depend on roottype: 2 adds the increase-factor line. A
				// roottype outside 1–3 leaves these two cells null.
				switch (roottype)
				{
					case 1:
						sttr[0, 2] = "種別";
						sttr[0, 8] = "種別";
						break;
					case 2:
						sttr[0, 2] = "種別<br>割増係数";
						sttr[0, 8] = "種別<br>割増係数";
						break;
					case 3:
						sttr[0, 2] = "種別";
						sttr[0, 8] = "種別";
						break;
				}
				// Ptype 1 relabels capacity and demand as ultimate and present deformation in mm.
				// Ptype 0 and other values keep allowable strength and present force in kN.
				if (Ptype == 0)
				{
					sttr[0, 3] = "許容耐力 kN";
					sttr[0, 4] = "存在応力 kN";
					sttr[0, 9] = "許容耐力 kN";
					sttr[0, 10] = "存在応力 kN";
				}
				else if (Ptype == 1)
				{
					sttr[0, 3] = "終局変形 mm";
					sttr[0, 4] = "存在変形 mm";
					sttr[0, 9] = "終局変形 mm";
					sttr[0, 10] = "存在変形 mm";
				}
				else
				{
					sttr[0, 3] = "許容耐力 kN";
					sttr[0, 4] = "存在応力 kN";
					sttr[0, 9] = "許容耐力 kN";
					sttr[0, 10] = "存在応力 kN";
				}


				// Bands use the spring's lower end only, half-open as [w_floor[fl],
				// w_floor[fl+1]). With ascending levels, each spring falls in at most one band.
				for (fl = 0; fl <= mw.floor_number; fl++)
				{
					for (ID = 1; ID <= mw.SprInc; ID++)
					{
						if (mw.typ[ID] == 2 || ((mw.typ[ID] >= 200 && mw.typ[ID] <= 299) || (mw.typ[ID] >= 2000 && mw.typ[ID] <= 2999)))
						{
							if (Math.Min(mw.z0[mw.S_i[ID]], mw.z0[mw.S_j[ID]]) < mw.w_floor[fl + 1] && Math.Min(mw.z0[mw.S_i[ID]], mw.z0[mw.S_j[ID]]) >= mw.w_floor[fl])
							{
								p++;
								if (p == illi) { p = 1; i++; }
								// When the lower end is nearer the band bottom than the band top,
								// the joint is labelled as the wall bottom. A tie, or a lower end
								// nearer the top, labels it the wall top.
								if (Math.Abs(Math.Min(mw.z0[mw.S_i[ID]], mw.z0[mw.S_j[ID]]) - mw.w_floor[fl]) <
									Math.Abs(Math.Min(mw.z0[mw.S_i[ID]], mw.z0[mw.S_j[ID]]) - mw.w_floor[fl + 1]))
								{
									sttr[p, 0 + 6 * (i)] = (fl + 1) + "階　X:" + mw.x0[mw.S_i[ID]] + ", Y：" + mw.y0[mw.S_i[ID]] + "<br>壁下部";
								}
								else
								{
									sttr[p, 0 + 6 * (i)] = (fl + 1) + "階　X:" + mw.x0[mw.S_i[ID]] + ", Y：" + mw.y0[mw.S_i[ID]] + "<br>壁上部";
								}

								sttr[p, 1 + 6 * (i)] = mw.parm_name[mw.ParmID[ID]];
								int pairSS1;
								// Joint kind follows the lower end. At or below 0.5 it is
								// wall-to-foundation (1); within 0.5 of w_floor[floor_number] it
								// is wall-to-roof (2); otherwise wall-to-floor-or-wall (3). The
								// foundation test wins when both of the first two apply.
								if (Math.Min(mw.z0[mw.S_i[ID]], mw.z0[mw.S_j[ID]]) <= 0.5)
								{
									sttr[p, 2 + 6 * (i)] = "壁-基礎";
									pairSS1 = 1;
								}
								else if (Math.Abs(Math.Min(mw.z0[mw.S_i[ID]], mw.z0[mw.S_j[ID]]) - mw.w_floor[mw.floor_number]) <= 0.5)
								{
									sttr[p, 2 + 6 * (i)] = "壁-屋根";
									pairSS1 = 2;
								}
								else
								{
									sttr[p, 2 + 6 * (i)] = "壁-床or壁";
									pairSS1 = 3;
								}

								// This Qy value is replaced further down by the computed capacity
								// string.
								sttr[p, 3 + 6 * (i)] = Math.Round(mw.Qy[mw.ParmID[ID]], 2).ToString();

								// set is the demand multiplier. Only roottype 2 reads
								// Output.Tens_factor, at index 1, 2 or 3 by joint kind; every
								// other roottype uses 1.
								double set = 1;
								switch (roottype)
								{
									case 1:  //一次設計
										switch (pairSS1)
										{
											case 1:  //基礎
												set = 1;
												break;
											case 2:  //屋根
												set = 1;
												break;
											case 3:  //床or壁
												set = 1;
												break;
										}
										break;
									case 2:  //許容応力度設計
										switch (pairSS1)
										{
											case 1:  //基礎
												set = Output.Tens_factor[1];
												break;
											case 2:  //屋根
												set = Output.Tens_factor[2];
												break;
											case 3:  //床or壁
												set = Output.Tens_factor[3];
												break;
										}
										break;
									case 3:  //保有水平耐力
										switch (pairSS1)
										{
											case 1:  //基礎
												set = 1;
												break;
											case 2:  //屋根
												set = 1;
												break;
											case 3:  //床or壁
												set = 1;
												break;
										}
										break;
									default:
										switch (pairSS1)
										{
											case 1:  //基礎
												set = 1;
												break;
											case 2:  //屋根
												set = 1;
												break;
											case 3:  //床or壁
												set = 1;
												break;
										}
										break;
								}
								// Only roottype 2 appends the factor, formatted with two decimals,
								// to the kind cell.
								switch (roottype)
								{
									case 1:  //一次設計
										sttr[p, 2 + 6 * (i)] = sttr[p, 2 + 6 * (i)];
										break;
									case 2:  //許容応力度設計
										sttr[p, 2 + 6 * (i)] = sttr[p, 2 + 6 * (i)] + "<br>" + set.ToString("0.00");
										break;
									case 3:  //保有水平耐力
										sttr[p, 2 + 6 * (i)] = sttr[p, 2 + 6 * (i)];
										break;
								}

								double N, capacity;
								// For Ptype 0 and other values, demand is |en| and capacity is Qy,
								// times S_t when S_t exceeds 1e-5. For Ptype 1, demand is
								// |un|×1000 and capacity is Du×1000, divided by S_t under the same
								// test. Example: Qy=20, S_t=2, en=−30 and set=1.2 give capacity 40
								// and ratio 0.90.
								switch (Ptype)
								{
									case 0:   //長期の検討
										N = Math.Abs(mw.en[ID]);
										// An S_t at or below 1e-5, including zero or negative
										// values, falls back to the bare Qy rather than
										// multiplying the capacity down to zero.
										if (mw.S_t[ID] > 1e-05)
										{
											capacity = mw.Qy[mw.ParmID[ID]] * mw.S_t[ID];
										}
										else
										{
											capacity = mw.Qy[mw.ParmID[ID]];
										}
										break;
									case 1:
										N = Math.Abs(mw.un[ID] * 1000);
										capacity = 1;
										if (mw.S_t[ID] > 1e-05)
										{
											// The divisor set to 1 just above leaves Du unchanged,
											// so capacity is Du×1000/S_t.
											capacity = mw.Du[mw.ParmID[ID]] / capacity * 1000 / mw.S_t[ID];
										}
										else
										{
											capacity = mw.Du[mw.ParmID[ID]] / capacity * 1000;
										}
										break;
									default:
										N = Math.Abs(mw.en[ID]);
										if (mw.S_t[ID] > 1e-05)
										{
											capacity = mw.Qy[mw.ParmID[ID]] * mw.S_t[ID];
										}
										else
										{
											capacity = mw.Qy[mw.ParmID[ID]];
										}
										break;
								}

								// The ratio is set·N/capacity rounded to two places. A capacity of
								// zero gives an infinite or NaN double rather than an exception.
								sttr[p, 3 + 6 * (i)] = capacity.ToString("0.00");
								sttr[p, 4 + 6 * (i)] = Math.Round(N, 2).ToString("0.00");
								sttr[p, 5 + 6 * (i)] = Math.Round(set * N / capacity, 2).ToString("0.00");
							}
						}
					}
				}
				ver6_writetable(sttr, ref a);
			}
			else if (location == "Comp")
			{
				// find caluculated stress of COMPRESSION side of wall
				int i;
				// Comp checks compression springs of type 2200–2202 with S_t at least 0.01. It
				// uses the same two-group layout, kind labels and factor handling as Tens.
				if (Ptype == 0)
				{
					Movie.Movieins.combo3index = Ptype + 2;
				}
				else if (Ptype == 1)
				{
					Movie.Movieins.combo3index = Ptype;
				}

				Movie.Movieins.combo2index = 2; Movie.Movieins.comboBox2_UpDate();
				Movie.Movieins.label22Visible = false;
				Movie.Movieins.label22Visible = true;
				if (Ptype == 0)
				{
					Movie.Movieins.combo3index = Ptype + 2;
				}
				else if (Ptype == 1)
				{
					Movie.Movieins.combo3index = Ptype;
				}

				{ on_off1.JointCompV = true; on_off1.JointTensV = true; on_off1.JointComp = true; on_off1.JointTens = true;
					on_off1.ShearV = true; on_off1.Shear = true; };
				Movie.Movieins.Movie_refresh();
				p = 0;
				// Both passes require S_t ≥ 0.01, so springs of these types with a smaller S_t are
				// left out of both the count and the rows.
				for (ID = 1; ID <= mw.SprInc; ID++)
				{
					if (mw.S_t[ID] >= 0.01 && (mw.typ[ID] == 2200 || mw.typ[ID] == 2201 || mw.typ[ID] == 2202))
					{
						p++;
					}
				}
				sttr = new string[Convert.ToInt32(Math.Ceiling(p / 2.0) + 1), 12];
				i = 0;
				int fl, illi = Convert.ToInt32(Math.Ceiling(p / 2.0) + 1);
				p = 0;
				sttr[0, 0] = "位置";
				sttr[0, 1] = "壁等級";
				sttr[0, 5] = "検定値";
				sttr[0, 6] = "位置";
				sttr[0, 7] = "壁等級";
				sttr[0, 11] = "検定値";

				switch (roottype)
				{
					case 1:
						sttr[0, 2] = "種別";
						sttr[0, 8] = "種別";
						break;
					case 2:
						sttr[0, 2] = "種別<br>割増係数";
						sttr[0, 8] = "種別<br>割増係数";
						break;
					case 3:
						sttr[0, 2] = "種別";
						sttr[0, 8] = "種別";
						break;
				}
				if (Ptype == 0)
				{
					sttr[0, 3] = "許容耐力 kN";
					sttr[0, 4] = "存在応力 kN";
					sttr[0, 9] = "許容耐力 kN";
					sttr[0, 10] = "存在応力 kN";
				}
				else if (Ptype == 1)
				{
					sttr[0, 3] = "終局変形 mm";
					sttr[0, 4] = "存在変形 mm";
					sttr[0, 9] = "終局変形 mm";
					sttr[0, 10] = "存在変形 mm";
				}
				else
				{
					sttr[0, 3] = "許容耐力 kN";
					sttr[0, 4] = "存在応力 kN";
					sttr[0, 9] = "許容耐力 kN";
					sttr[0, 10] = "存在応力 kN";
				}


				for (fl = 0; fl <= mw.floor_number; fl++)
				{
					for (ID = 1; ID <= mw.SprInc; ID++)
					{
						if (mw.S_t[ID] >= 0.01 && (mw.typ[ID] == 2200 || mw.typ[ID] == 2201 || mw.typ[ID] == 2202))
						{
							if (Math.Min(mw.z0[mw.S_i[ID]], mw.z0[mw.S_j[ID]]) < mw.w_floor[fl + 1] && Math.Min(mw.z0[mw.S_i[ID]], mw.z0[mw.S_j[ID]]) >= mw.w_floor[fl])
							{
								p++;
								if (p == illi) { p = 1; i++;}
								if (Math.Abs(Math.Min(mw.z0[mw.S_i[ID]], mw.z0[mw.S_j[ID]]) - mw.w_floor[fl]) <
									Math.Abs(Math.Min(mw.z0[mw.S_i[ID]], mw.z0[mw.S_j[ID]]) - mw.w_floor[fl + 1]))
								{
									sttr[p, 0 + 6 * (i)] = (fl + 1) + "階　X:" + mw.x0[mw.S_i[ID]] + ", Y：" + mw.y0[mw.S_i[ID]] + "<br>壁下部";
								}
								else
								{
									sttr[p, 0 + 6 * (i)] = (fl + 1) + "階　X:" + mw.x0[mw.S_i[ID]] + ", Y：" + mw.y0[mw.S_i[ID]] + "<br>壁上部";
								}

								// convert_ID(ID) runs before springCLT[ID] is used to look up the
								// wall grade name.
								input.convert_ID(ID);
								sttr[p, 1 + 6 * (i)] = mw.parm_name[mw.c_ParmID[mw.springCLT[ID]]];
								int pairSS1;
								if (Math.Min(mw.z0[mw.S_i[ID]], mw.z0[mw.S_j[ID]]) <= 0.5)
								{
									sttr[p, 2 + 6 * (i)] = "壁-基礎";
									pairSS1 = 1;
								}
								else if (Math.Abs(Math.Min(mw.z0[mw.S_i[ID]], mw.z0[mw.S_j[ID]]) - mw.w_floor[mw.floor_number]) <= 0.5)
								{
									sttr[p, 2 + 6 * (i)] = "壁-屋根";
									pairSS1 = 2;
								}
								else
								{
									sttr[p, 2 + 6 * (i)] = "壁-床or壁";
									pairSS1 = 3;
								}

								double set = 1;
								switch (roottype)
								{
									case 1:  //一次設計
										switch (pairSS1)
										{
											case 1:  //基礎
												set = 1;
												break;
											case 2:  //屋根
												set = 1;
												break;
											case 3:  //床or壁
												set = 1;
												break;
										}
										break;
									case 2:  //許容応力度設計
										switch (pairSS1)
										{
											case 1:  //基礎
												set = Output.Tens_factor[1];
												break;
											case 2:  //屋根
												set = Output.Tens_factor[2];
												break;
											case 3:  //床or壁
												set = Output.Tens_factor[3];
												break;
										}
										break;
									case 3:  //保有水平耐力
										switch (pairSS1)
										{
											case 1:  //基礎
												set = 1;
												break;
											case 2:  //屋根
												set = 1;
												break;
											case 3:  //床or壁
												set = 1;
												break;
										}
										break;
									default:
										switch (pairSS1)
										{
											case 1:  //基礎
												set = 1;
												break;
											case 2:  //屋根
												set = 1;
												break;
											case 3:  //床or壁
												set = 1;
												break;
										}
										break;
								}
								switch (roottype)
								{
									case 1:  //一次設計
										sttr[p, 2 + 6 * (i)] = sttr[p, 2 + 6 * (i)];
										break;
									case 2:  //許容応力度設計
										sttr[p, 2 + 6 * (i)] = sttr[p, 2 + 6 * (i)] + "<br>" + set.ToString("0.00");
										break;
									case 3:  //保有水平耐力
										sttr[p, 2 + 6 * (i)] = sttr[p, 2 + 6 * (i)];
										break;
								}

								double N, capacity;
								// N is −en, so compression reads positive and tension negative.
								// Capacity is S_t/1.5 for Ptype 0, Du×1000 for Ptype 1 and Qy/1.5
								// for other values. Example: S_t=30 and en=−15 give capacity 20
								// and, with set 1, ratio 0.75.
								switch (Ptype)
								{
									case 0:   //長期の検討
										N = -mw.en[ID];
										capacity = 1.5;
										capacity = mw.S_t[ID] / capacity;
										break;
									case 1:
										N = -mw.un[ID] * 1000;
										capacity = 1;
										capacity = mw.Du[mw.ParmID[ID]] / capacity * 1000;
										break;
									default:
										N = -mw.en[ID];
										capacity = 1.5;
										capacity = mw.Qy[mw.ParmID[ID]] / capacity;
										break;
								}

								sttr[p, 3 + 6 * (i)] = capacity.ToString("0.00");
								sttr[p, 4 + 6 * (i)] = Math.Round(N, 2).ToString("0.00");
								sttr[p, 5 + 6 * (i)] = Math.Round(set * N / capacity, 2).ToString("0.00");
							}
						}
					}
				}
				ver6_writetable(sttr, ref a);
			}
			else if (location == "Shear")
			{
				// Shear checks springs of type 2101–2103 in the shared two-group layout. Ptype
				// only changes the capacity source: Qu for 1, Qy otherwise.
				int i;
				if (Ptype == 0)
				{
					Movie.Movieins.combo3index = Ptype + 2;
				}
				else if (Ptype == 1)
				{
					Movie.Movieins.combo3index = Ptype;
				}

				Movie.Movieins.combo2index = 2; Movie.Movieins.comboBox2_UpDate();
				Movie.Movieins.label22Visible = false;
				Movie.Movieins.label22Visible = true;
				if (Ptype == 0)
				{
					Movie.Movieins.combo3index = Ptype + 2;
				}
				else if (Ptype == 1)
				{
					Movie.Movieins.combo3index = Ptype;
				}

				{ on_off1.JointCompV = true; on_off1.JointTensV = true; on_off1.JointComp = true; on_off1.JointTens = true;
					on_off1.ShearV = true; on_off1.Shear = true; };
				Movie.Movieins.Movie_refresh();
				p = 0;
				for (ID = 1; ID <= mw.SprInc; ID++)
				{
					if (mw.typ[ID] == 2101 || mw.typ[ID] == 2102 || mw.typ[ID] == 2103)
					{
						p++;
					}
				}
				sttr = new string[Convert.ToInt32(Math.Ceiling(p / 2.0) + 1), 12];
				i = 0;
				int fl, illi = Convert.ToInt32(Math.Ceiling(p / 2.0) + 1);
				p = 0;
				sttr[0, 0] = "位置";
				sttr[0, 1] = "使用金物";
				sttr[0, 5] = "検定値";
				sttr[0, 6] = "位置";
				sttr[0, 7] = "使用金物";
				sttr[0, 11] = "検定値";

				switch (roottype)
				{
					case 1:
						sttr[0, 2] = "種別";
						sttr[0, 8] = "種別";
						break;
					case 2:
						sttr[0, 2] = "種別<br>割増係数";
						sttr[0, 8] = "種別<br>割増係数";
						break;
					case 3:
						sttr[0, 2] = "種別";
						sttr[0, 8] = "種別";
						break;
				}
				if (Ptype == 0)
				{
					sttr[0, 3] = "許容耐力 kN";
					// The group-0 demand heading has two lines, present force and compressive
					// axial force; group 1's heading has only the first.
					sttr[0, 4] = "存在応力 kN<br>圧縮軸力 kN";
					sttr[0, 9] = "許容耐力 kN";
					sttr[0, 10] = "存在応力 kN";
				}
				else if (Ptype == 1)
				{
					sttr[0, 3] = "終局耐力 kN";
					sttr[0, 4] = "存在応力 kN<br>圧縮軸力 kN";
					sttr[0, 9] = "終局耐力 kN";
					sttr[0, 10] = "存在応力 kN";
				}
				else
				{
					sttr[0, 3] = "許容耐力 kN";
					sttr[0, 4] = "存在応力 kN<br>圧縮軸力 kN";
					sttr[0, 9] = "許容耐力 kN";
					sttr[0, 10] = "存在応力 kN";
				}

				for (fl = 0; fl <= mw.floor_number; fl++)
				{
					for (ID = 1; ID <= mw.SprInc; ID++)
					{
						if (mw.typ[ID] == 2101 || mw.typ[ID] == 2102 || mw.typ[ID] == 2103)
						{
							if (Math.Min(mw.z0[mw.S_i[ID]], mw.z0[mw.S_j[ID]]) < mw.w_floor[fl + 1] && Math.Min(mw.z0[mw.S_i[ID]], mw.z0[mw.S_j[ID]]) >= mw.w_floor[fl])
							{
								p++;
								if (p == illi) { p = 1; i++; }
								if (Math.Abs(Math.Min(mw.z0[mw.S_i[ID]], mw.z0[mw.S_j[ID]]) - mw.w_floor[fl]) <
									Math.Abs(Math.Min(mw.z0[mw.S_i[ID]], mw.z0[mw.S_j[ID]]) - mw.w_floor[fl + 1]))
								{
									sttr[p, 0 + 6 * (i)] = (fl + 1) + "階　X:" + mw.x0[mw.S_i[ID]] + ", Y：" + mw.y0[mw.S_i[ID]] + "<br>壁下部";
								}
								else
								{
									sttr[p, 0 + 6 * (i)] = (fl + 1) + "階　X:" + mw.x0[mw.S_i[ID]] + ", Y：" + mw.y0[mw.S_i[ID]] + "<br>壁上部";
								}

								sttr[p, 1 + 6 * (i)] = mw.parm_name[mw.ParmID[ID]];
								int pairSS1;
								if (Math.Min(mw.z0[mw.S_i[ID]], mw.z0[mw.S_j[ID]]) <= 0.5)
								{
									sttr[p, 2 + 6 * (i)] = "壁-基礎";
									pairSS1 = 1;
								}
								else if (Math.Abs(Math.Min(mw.z0[mw.S_i[ID]], mw.z0[mw.S_j[ID]]) - mw.w_floor[mw.floor_number]) <= 0.5)
								{
									sttr[p, 2 + 6 * (i)] = "壁-屋根";
									pairSS1 = 2;
								}
								else
								{
									sttr[p, 2 + 6 * (i)] = "壁-床or壁";
									pairSS1 = 3;
								}

								sttr[p, 3 + 6 * (i)] = Math.Round(mw.Qy[mw.ParmID[ID]], 2).ToString();

								double set = 1;
								switch (roottype)
								{
									case 1:  //一次設計
										switch (pairSS1)
										{
											case 1:  //基礎
												set = 1;
												break;
											case 2:  //屋根
												set = 1;
												break;
											case 3:  //床or壁
												set = 1;
												break;
										}
										break;
									case 2:  //許容応力度設計
										switch (pairSS1)
										{
											case 1:  //基礎
												set = Output.Tens_factor[1];
												break;
											case 2:  //屋根
												set = Output.Tens_factor[2];
												break;
											case 3:  //床or壁
												set = Output.Tens_factor[3];
												break;
										}
										break;
									case 3:  //保有水平耐力
										switch (pairSS1)
										{
											case 1:  //基礎
												set = 1;
												break;
											case 2:  //屋根
												set = 1;
												break;
											case 3:  //床or壁
												set = 1;
												break;
										}
										break;
									default:
										switch (pairSS1)
										{
											case 1:  //基礎
												set = 1;
												break;
											case 2:  //屋根
												set = 1;
												break;
											case 3:  //床or壁
												set = 1;
												break;
										}
										break;
								}
								switch (roottype)
								{
									case 1:  //一次設計
										sttr[p, 2 + 6 * (i)] = sttr[p, 2 + 6 * (i)];
										break;
									case 2:  //許容応力度設計
										sttr[p, 2 + 6 * (i)] = sttr[p, 2 + 6 * (i)] + "<br>" + set.ToString("0.00");
										break;
									case 3:  //保有水平耐力
										sttr[p, 2 + 6 * (i)] = sttr[p, 2 + 6 * (i)];
										break;
								}

								double N, capacity;
								// Demand is the resultant √(py1²+pz1²) of the two shear
								// components. Example: py1=3 and pz1=4 give N=5.
								switch (Ptype)
								{
									case 0:   //長期の検討
										N = Math.Sqrt(mw.py1[ID] * mw.py1[ID] + mw.pz1[ID] * mw.pz1[ID]);
										capacity = mw.Qy[mw.ParmID[ID]];
										break;
									case 1:
										N = Math.Sqrt(mw.py1[ID] * mw.py1[ID] + mw.pz1[ID] * mw.pz1[ID]);
										capacity = mw.Qu[mw.ParmID[ID]];
										break;
									default:
										N = Math.Sqrt(mw.py1[ID] * mw.py1[ID] + mw.pz1[ID] * mw.pz1[ID]);
										capacity = mw.Qy[mw.ParmID[ID]];
										break;
								}

								sttr[p, 3 + 6 * (i)] = capacity.ToString("0.00");
								// When spring p2[ID] carries a positive px1, 0.3 times that value
								// is subtracted from the factored demand and printed under N.
								// Example: N=10, set 1, px1=5, Qy=8 give (10−1.5)/8≈1.06. Zero or
								// negative px1 prints 0.00 with no reduction.
								if (mw.px1[mw.p2[ID]] > 0)
								{
									sttr[p, 4 + 6 * (i)] = Math.Round(N, 2).ToString("0.00") + "<br>" + (mw.px1[mw.p2[ID]]).ToString("0.00");
									sttr[p, 5 + 6 * (i)] = Math.Round((set * N - mw.px1[mw.p2[ID]] * 0.3) / capacity, 2).ToString("0.00");
								}
								else
								{
									sttr[p, 4 + 6 * (i)] = Math.Round(N, 2).ToString("0.00") + "<br>0.00";
									sttr[p, 5 + 6 * (i)] = Math.Round(set * N / capacity, 2).ToString("0.00");
								}
							}
						}
					}
				}
				ver6_writetable(sttr, ref a);
			}
			else if (location == "Column")
			{
				// Column checks vertical type 10 or 1200 springs for axial capacity. The layout
				// matches WallN, but strength comes from f_Fc and is reduced by a Ptype factor.
				p = 0;
				for (ID = 1; ID <= mw.SprInc; ID++)
				{
					// Columns are type 10 or 1200 springs with a vertical extent. The counting
					// pass and the row loop below both filter type 1200 by height.
					if ((Math.Abs(mw.z0[mw.S_j[ID]] - mw.z0[mw.S_i[ID]]) > 0.01 && mw.typ[ID] == 10) || (Math.Abs(mw.z0[mw.S_j[ID]] - mw.z0[mw.S_i[ID]]) > 0.01 && mw.typ[ID] == 1200))
					{
						p++;
					}
				}
				sttr = new string[2 + p, 8];
				p = 0;
				sttr[0, 1] = "断面条件";
				sttr[0, 4] = "短期";
				sttr[0, 5] = "雪長期(拡張用)";
				sttr[0, 6] = "雪短期(拡張用)";
				sttr[0, 7] = "判定";

				sttr[1, 0] = "位置";
				sttr[1, 1] = "サイズ<br>樹種";
				sttr[1, 2] = "A (mm<sup>2</sup>)<br>lk (mm)<br>Fc (N/mm<sup>2</sup>)";
				sttr[1, 3] = "i <br>λ<br>Fk (N/mm<sup>2</sup>)";
				sttr[1, 4] = "N (kN)<br>許容Na (kN)<br>検定比";

				for (int fl = 1; fl <= mw.floor_number; fl++)
				{
					for (ID = 1; ID <= mw.SprInc; ID++)
					{
						// A column belongs to floor fl when its top lies in (w_floor[fl−1],
						// w_floor[fl]]. With ascending levels, each column whose top is inside the
						// level range is listed once.
						double top = Math.Max(mw.z0[mw.S_j[ID]], mw.z0[mw.S_i[ID]]);
						if ((Math.Abs(mw.z0[mw.S_j[ID]] - mw.z0[mw.S_i[ID]]) > 0.01 && mw.typ[ID] == 10 && top <= mw.w_floor[fl] && top > mw.w_floor[fl - 1])
							|| (Math.Abs(mw.z0[mw.S_j[ID]] - mw.z0[mw.S_i[ID]]) > 0.01 && mw.typ[ID] == 1200 && top <= mw.w_floor[fl] && top > mw.w_floor[fl - 1]))
						{
							p++;
							if (mw.b[mw.S_i[ID]] >= mw.h[mw.S_i[ID]])
							{
								if (fl != mw.floor_number)
								{
									sttr[p + 1, 0] = fl + "F<br>X:" +
												Math.Round(mw.x0[mw.S_i[ID]], 2) + "m<br>Y:" + Math.Round(mw.y0[mw.S_i[ID]], 2) + "-"
												+ Math.Round(mw.y0[mw.S_j[ID]], 2) + "m";
								}
								else
								{
									sttr[p + 1, 0] = "RF" + "<br>X:" +
									Math.Round(mw.x0[mw.S_i[ID]], 2) + "m<br>Y:" + Math.Round(mw.y0[mw.S_i[ID]], 2) + "-"
									+ Math.Round(mw.y0[mw.S_j[ID]], 2) + "m";
								}
							}
							else
							{
								if (fl != mw.floor_number)
								{
									sttr[p + 1, 0] = fl + "F<br>X:" +
												Math.Round(mw.x0[mw.S_i[ID]], 2) + "-" + Math.Round(mw.x0[mw.S_j[ID]], 2) + "m<br>Y:" +
												Math.Round(mw.y0[mw.S_i[ID]], 2) + "m";
								}
								else
								{
									sttr[p + 1, 0] = "RF" + "<br>X:" +
										Math.Round(mw.x0[mw.S_i[ID]], 2) + "-" + Math.Round(mw.x0[mw.S_j[ID]], 2) + "m<br>Y:" +
										Math.Round(mw.y0[mw.S_i[ID]], 2) + "m";
								}
							}

							// nzj is 1.5 for Ptype 0 and 1 otherwise; it divides the capacity.
							double nzj;
							if (Ptype == 0)
							{
								nzj = 1.5;
							}
							else if (Ptype == 1)
							{
								nzj = 1;
							}
							else
							{
								nzj = 1;
							}

							sttr[p + 1, 1] = Math.Round(mw.b[mw.S_i[ID]] * 1000, 2) + "×" + Math.Round(mw.h[mw.S_i[ID]] * 1000, 2) +
								"<br>" + mw.species[ID] + "<br>" + mw.parm_name[mw.ParmID[ID]];

							//断面系算出
							double Z = mw.b[mw.S_i[ID]] * 1000 * (mw.h[mw.S_i[ID]] * 1000);
							double I = Math.Abs(mw.z0[mw.S_j[ID]] - mw.z0[mw.S_i[ID]]) * 1000;
							// Column 2 prints A, lk and f_Fc; column 3 prints i, λ and f_Fc again.
							sttr[p + 1, 2] = Math.Round(Z, 2).ToString("0.00") + "<br>" + Math.Round(I, 2).ToString("0.00") + "<br>" + Math.Round(mw.f_Fc[mw.ParmID[ID]], 2);

							double i = Math.Sqrt(Math.Pow(Math.Max(mw.b[mw.S_i[ID]], mw.h[mw.S_i[ID]]) * 1000, 3) * (Math.Min(mw.b[mw.S_i[ID]], mw.h[mw.S_i[ID]]) * 1000) / 12 / Z);
							double lj = I / i;
							sttr[p + 1, 3] = Math.Round(i, 2) + "<br>" + Math.Round(lj, 2) + "<br>" + Math.Round(mw.f_Fc[mw.ParmID[ID]], 2);

							// Capacity is f_Fc·A/nzj/1000. Example: f_Fc=20 and A=45000 give 900
							// for Ptype 1 and 600 for Ptype 0; a demand of 300 then gives ratio
							// 0.5 against 600.
							double F = mw.f_Fc[mw.ParmID[ID]] * Z / nzj / 1000;
							double fg = mw.t_px1[ID, 2] / F;
							// The demand is column 2 of t_px1. A ratio below 1 prints OK in column
							// 7, and columns 5 and 6 stay empty.
							sttr[p + 1, 4] = Math.Round((double)mw.t_px1[ID, 2], 2) + "<br>" + Math.Round(F, 2) + "<br>" + Math.Round(fg, 2);
							if (fg < 1)
							{
								sttr[p + 1, 7] = "OK";
							}
							else
							{
								sttr[p + 1, 7] = "NG";
							}
						}
					}
				}
				ver6_writetable(sttr, ref a);
				// Turns off the spring display flags that the shared setup at the top turned on.
				on_off1.SprMoment2 = false;
				on_off1.SprMoment3 = false;
				on_off1.SprMoment = false;
				on_off1.SprMomentV = false;
				on_off1.SprMoment2 = false;
				on_off1.SprMomentV2 = false;
				on_off1.SprShear = false;
				on_off1.SprShearV = false;
				on_off1.SprShear2 = false;
				on_off1.SprShearV2 = false;
				on_off1.SprAxial = false;
				on_off1.SprAxialV = false;
			}
			else if (location == "Beam")
			{
				// Beam checks horizontal type 10 or 1200 springs with nonzero h for bending, shear
				// and deflection. It turns the spring display flags on without a viewer refresh
				// and off again after writing.
				on_off1.SprMoment2 = true;
				on_off1.SprMoment3 = true;
				on_off1.SprMoment = true;
				on_off1.SprMomentV = true;
				on_off1.SprMoment2 = true;
				on_off1.SprMomentV2 = true;
				on_off1.SprShear = true;
				on_off1.SprShearV = true;
				on_off1.SprShear2 = true;
				on_off1.SprShearV2 = true;
				on_off1.SprAxial = true;
				on_off1.SprAxialV = true;
				p = 0;
				for (ID = 1; ID <= mw.SprInc; ID++)
				{
					// Counting requires a z0 extent below 0.01, type 10 or 1200, and nonzero h.
					// Rows also require the i-end z0 to equal a level exactly.
					if ((Math.Abs(mw.z0[mw.S_j[ID]] - mw.z0[mw.S_i[ID]]) < 0.01 && mw.typ[ID] == 10 && mw.h[mw.S_i[ID]] != 0)
						|| (Math.Abs(mw.z0[mw.S_j[ID]] - mw.z0[mw.S_i[ID]]) < 0.01 && mw.typ[ID] == 1200 && mw.h[mw.S_i[ID]] != 0))
					{
						p++;
					}
				}
				// Seven columns. Row 0 holds group headings and row 1 column headings, so data
				// rows start at index 2.
				sttr = new string[2 + p, 7];
				sttr[0, 1] = "断面";
				sttr[0, 2] = "";
				sttr[0, 3] = "基準強度";
				sttr[0, 4] = "設計用応力";
				sttr[0, 5] = "たわみ";
				sttr[0, 6] = "検定";
				sttr[1, 0] = "位置";
				sttr[1, 1] = "サイズ<br>樹種";
				sttr[1, 2] = "Z(mm3)<br>A(mm2)<br>I(mm4)";
				sttr[1, 3] = "Fb(N/mm2)<br>Fs(N/mm2)<br>L(mm)";
				sttr[1, 4] = "M(kNm)<br>Q(kN)";
				sttr[1, 5] = "たわみ量δ(mm)<br>許容たわみδa(mm)";
				sttr[1, 6] = "M,Q,δ<br>検定";
				p = 0;

				for (int fl = 1; fl <= mw.floor_number; fl++)
				{
					for (ID = 1; ID <= mw.SprInc; ID++)
					{
						if ((Math.Abs(mw.z0[mw.S_j[ID]] - mw.z0[mw.S_i[ID]]) < 0.01 && mw.z0[mw.S_i[ID]] == mw.w_floor[fl] && mw.typ[ID] == 10 && mw.h[mw.S_i[ID]] != 0)
							|| (Math.Abs(mw.z0[mw.S_j[ID]] - mw.z0[mw.S_i[ID]]) < 0.01 && mw.z0[mw.S_i[ID]] == mw.w_floor[fl] && mw.typ[ID] == 1200 && mw.h[mw.S_i[ID]] != 0))
						{
							// span defaults to 1. For type 10 only, it becomes the length of any
							// f_ entry k whose box (min to max of f_x1..f_x2, f_y1..f_y2,
							// f_z1..f_z2) contains both ends; when several match, the last k wins.
							// Type 1200 keeps 1.
							double span = 1;
							for (int k = 1; k <= mw.f_Inc; k++)
							{
								if (mw.x0[mw.S_j[ID]] >= Math.Min(mw.f_x1[k], mw.f_x2[k]) && mw.x0[mw.S_i[ID]] >= Math.Min(mw.f_x1[k], mw.f_x2[k])
									&& mw.x0[mw.S_j[ID]] <= Math.Max(mw.f_x1[k], mw.f_x2[k]) && mw.x0[mw.S_i[ID]] <= Math.Max(mw.f_x1[k], mw.f_x2[k])
									&& mw.y0[mw.S_j[ID]] >= Math.Min(mw.f_y1[k], mw.f_y2[k]) && mw.y0[mw.S_i[ID]] >= Math.Min(mw.f_y1[k], mw.f_y2[k])
									&& mw.y0[mw.S_j[ID]] <= Math.Max(mw.f_y1[k], mw.f_y2[k]) && mw.y0[mw.S_i[ID]] <= Math.Max(mw.f_y1[k], mw.f_y2[k])
									&& mw.z0[mw.S_j[ID]] >= Math.Min(mw.f_z1[k], mw.f_z2[k]) && mw.z0[mw.S_i[ID]] >= Math.Min(mw.f_z1[k], mw.f_z2[k])
									&& mw.z0[mw.S_j[ID]] <= Math.Max(mw.f_z1[k], mw.f_z2[k]) && mw.z0[mw.S_i[ID]] <= Math.Max(mw.f_z1[k], mw.f_z2[k])
									&& mw.typ[ID] == 10)
								{
									// span is the straight distance between the entry's two
									// points, in the same units as x0.
									span = Math.Sqrt((mw.f_x1[k] - mw.f_x2[k]) * (mw.f_x1[k] - mw.f_x2[k]) + (mw.f_y1[k] - mw.f_y2[k]) * (mw.f_y1[k] - mw.f_y2[k]) + (mw.f_z1[k] - mw.f_z2[k]) * (mw.f_z1[k] - mw.f_z2[k]));
								}
							}
							p++;
							// A beam whose ends share x0 within 0.01 is labelled by x0 and its y0
							// range; others by their x0 range and y0. The top level prints RF.
							if (Math.Abs(mw.x0[mw.S_j[ID]] - mw.x0[mw.S_i[ID]]) < 0.01)
							{
								if (fl != mw.floor_number)
								{
									sttr[p + 1, 0] = fl + "F<br>X:" +
												Math.Round(mw.x0[mw.S_i[ID]], 2) + "m<br>Y:" + Math.Round(mw.y0[mw.S_i[ID]], 2) + "-"
												+ Math.Round(mw.y0[mw.S_j[ID]], 2) + "m";
								}
								else
								{
									sttr[p + 1, 0] = "RF<br>X:" +
									Math.Round(mw.x0[mw.S_i[ID]], 2) + "<br>Y:" + Math.Round(mw.y0[mw.S_i[ID]], 2) + "m-"
									+ Math.Round(mw.y0[mw.S_j[ID]], 2) + "m";
								}
							}
							else
							{
								if (fl != mw.floor_number)
								{
									sttr[p + 1, 0] = fl + "F<br>X:" +
												Math.Round(mw.x0[mw.S_i[ID]], 2) + "-" + Math.Round(mw.x0[mw.S_j[ID]], 2) + "m<br>Y:" +
												Math.Round(mw.y0[mw.S_i[ID]], 2) + "m";
								}
								else
								{
									sttr[p + 1, 0] = "RF<br>X:" +
										Math.Round(mw.x0[mw.S_i[ID]], 2) + "-" + Math.Round(mw.x0[mw.S_j[ID]], 2) + "m<br>Y:" +
										Math.Round(mw.y0[mw.S_i[ID]], 2) + "m";
								}
							}
							sttr[p + 1, 1] = Math.Round(mw.b[mw.S_i[ID]] * 1000, 2) + "×" + Math.Round(mw.h[mw.S_i[ID]] * 1000, 2) +
								"<br>" + mw.species[ID] + "<br>E95-F315(未)";

							// Zb = b·h²/6, Ib = b·h³/12 and Ab = b·h, all with b and h scaled by
							// 1000.
							double Zb = mw.b[mw.S_i[ID]] * 1000 * Math.Pow(mw.h[mw.S_i[ID]] * 1000, 2) / 6;
							double Ib = mw.b[mw.S_i[ID]] * 1000 * Math.Pow(mw.h[mw.S_i[ID]] * 1000, 3) / 12;
							double Ab = mw.b[mw.S_i[ID]] * 1000 * (mw.h[mw.S_i[ID]] * 1000);
							double kb, ks;
							// Ptype 0 divides the base bending and shear strengths by 1.5; other
							// values divide by 1.
							if (Ptype == 0)
							{
								kb = 1.5;
								ks = 1.5;
							}
							else if (Ptype == 1)
							{
								kb = 1;
								ks = 1;
							}
							else
							{
								kb = 1;
								ks = 1;
							}

							// Forces are read at the spring ID, taking the larger end moment.
							double M = Math.Max(Math.Abs(mw.my1[ID]), Math.Abs(mw.my2[ID]));
							double Q = Math.Max(Math.Abs(mw.py1[ID]), Math.Abs(mw.pz1[ID]));
							double fbBase = mw.f_Fb[mw.ParmID[ID]];
							double fsBase = mw.f_Fs[mw.ParmID[ID]];
							// delta is the larger vertical movement of the two ends, |z0 − z| from
							// initial to current coordinates, in the same units as span.
							double delta = Math.Max(Math.Abs(mw.z0[mw.S_j[ID]] - mw.z[mw.S_j[ID]]), Math.Abs(mw.z0[mw.S_i[ID]] - mw.z[mw.S_i[ID]]));
							// Ratios: M scaled by 1e6 over the reduced fb·Zb, Q scaled by 1000
							// over the reduced fs·Ab, and delta over span/250. Example: span 5
							// allows 0.02 (printed as 20), so delta 0.01 gives rD=0.5. With span
							// left at 1, the allowance is 0.004.
							double rM = M * 1e6 / (fbBase / kb * Zb);
							double rQ = Q * 1000 / (fsBase / ks * Ab);
							double rD = delta / (span / 250);

							sttr[p + 1, 2] = Math.Round(Zb, 2) + "<br>" + Math.Round(Ab, 2) + "<br>" + Math.Round(Ib, 2);
							sttr[p + 1, 3] = Math.Round(fbBase / kb, 2) + "<br>" + Math.Round(fsBase / ks, 2);
							sttr[p + 1, 4] = Math.Round(M, 2) + "<br>" + Math.Round(Q, 2);
							// Deflection and allowance print ×1000, with two decimals.
							sttr[p + 1, 5] = Math.Round(delta * 1000, 2) + "<br>" + Math.Round(span / 250 * 1000, 2);
							// OK requires all three ratios to be below 1.
							if (rM < 1 && rQ < 1 && rD < 1)
							{
								sttr[p + 1, 6] = Math.Round(rM, 2) + "<br>" + Math.Round(rQ, 2) + "<br>" + Math.Round(rD, 2) + "<br>OK";
							}
							else
							{
								sttr[p + 1, 6] = Math.Round(rM, 2) + "<br>" + Math.Round(rQ, 2) + "<br>" + Math.Round(rD, 2) + "<br>NG";
							}
						}
					}
				}
				ver6_writetable(sttr, ref a);
				// Same flag reset as Column; Beam sets and clears these flags itself.
				on_off1.SprMoment2 = false;
				on_off1.SprMoment3 = false;
				on_off1.SprMoment = false;
				on_off1.SprMomentV = false;
				on_off1.SprMoment2 = false;
				on_off1.SprMomentV2 = false;
				on_off1.SprShear = false;
				on_off1.SprShearV = false;
				on_off1.SprShear2 = false;
				on_off1.SprShearV2 = false;
				on_off1.SprAxial = false;
				on_off1.SprAxialV = false;
			}
			else if (location == "GTens")
			{
				// GTens checks type 21 or type 2 springs. Tens also lists type 2, so a type 2
				// spring can appear in both tables.
				int i;
				if (Ptype == 0)
				{
					Movie.Movieins.combo3index = Ptype + 2;
				}
				else if (Ptype == 1)
				{
					Movie.Movieins.combo3index = Ptype;
				}

				Movie.Movieins.combo2index = 2; Movie.Movieins.comboBox2_UpDate();
				Movie.Movieins.label22Visible = false;
				Movie.Movieins.label22Visible = true;
				{ on_off1.MinimumDefSize = 0.0; };
				if (Ptype == 0)
				{
					Movie.Movieins.combo3index = Ptype + 2;
				}
				else if (Ptype == 1)
				{
					Movie.Movieins.combo3index = Ptype;
				}

				{
					on_off1.JointCompV = true; on_off1.JointTensV = true; on_off1.JointComp = true; on_off1.JointTens = true;
					on_off1.ShearV = true; on_off1.Shear = true;
				};

				Movie.Movieins.Movie_refresh();
				p = 0;
				for (ID = 1; ID <= mw.SprInc; ID++)
				{
					if (mw.typ[ID] == 21 || mw.typ[ID] == 2)
					{
						p++;
					}
				};
				sttr = new string[Convert.ToInt32(Math.Ceiling(p / 2.0) + 1), 12];
				i = 0;
				int fl, illi = Convert.ToInt32(Math.Ceiling(p / 2.0) + 1);
				p = 0;
				sttr[0, 0] = "位置";
				sttr[0, 1] = "使用金物";
				sttr[0, 5] = "検定値";
				sttr[0, 6] = "位置";
				sttr[0, 7] = "使用金物";
				sttr[0, 11] = "検定値";

				switch (roottype)
				{
					case 1:
						sttr[0, 2] = "種別";
						sttr[0, 8] = "種別";
						break;
					case 2:
						sttr[0, 2] = "種別<br>割増係数";
						sttr[0, 8] = "種別<br>割増係数";
						break;
					case 3:
						sttr[0, 2] = "種別";
						sttr[0, 8] = "種別";
						break;
				}
				if (Ptype == 0)
				{
					sttr[0, 3] = "許容耐力 kN";
					sttr[0, 4] = "存在応力 kN";
					sttr[0, 9] = "許容耐力 kN";
					sttr[0, 10] = "存在応力 kN";
				}
				else if (Ptype == 1)
				{
					sttr[0, 3] = "終局変形 mm";
					sttr[0, 4] = "存在変形 mm";
					sttr[0, 9] = "終局変形 mm";
					sttr[0, 10] = "存在変形 mm";
				}
				else
				{
					sttr[0, 3] = "許容耐力 kN";
					sttr[0, 4] = "存在応力 kN";
					sttr[0, 9] = "許容耐力 kN";
					sttr[0, 10] = "存在応力 kN";
				}

				for (fl = 0; fl <= mw.floor_number; fl++)
				{
					for (ID = 1; ID <= mw.SprInc; ID++)
					{
						if (mw.typ[ID] == 21 || mw.typ[ID] == 2)
						{
							if (Math.Min(mw.z0[mw.S_i[ID]], mw.z0[mw.S_j[ID]]) < mw.w_floor[fl + 1] && Math.Min(mw.z0[mw.S_i[ID]], mw.z0[mw.S_j[ID]]) >= mw.w_floor[fl])
							{
								p++;
								if (p == illi) { p = 1; i++;}
								if (Math.Abs(Math.Min(mw.z0[mw.S_i[ID]], mw.z0[mw.S_j[ID]]) - mw.w_floor[fl]) <
									Math.Abs(Math.Min(mw.z0[mw.S_i[ID]], mw.z0[mw.S_j[ID]]) - mw.w_floor[fl + 1]))
								{
									sttr[p, 0 + 6 * (i)] = (fl + 1) + "階　X:" + mw.x0[mw.S_i[ID]] + ", Y：" + mw.y0[mw.S_i[ID]] + "<br>壁下部";
								}
								else
								{
									sttr[p, 0 + 6 * (i)] = (fl + 1) + "階　X:" + mw.x0[mw.S_i[ID]] + ", Y：" + mw.y0[mw.S_i[ID]] + "<br>壁上部";
								}

								sttr[p, 1 + 6 * (i)] = mw.parm_name[mw.ParmID[ID]];
								int pairSS1;
								if (Math.Min(mw.z0[mw.S_i[ID]], mw.z0[mw.S_j[ID]]) <= 0.5)
								{
									sttr[p, 2 + 6 * (i)] = "壁-基礎";
									pairSS1 = 1;
								}
								else if (Math.Abs(Math.Min(mw.z0[mw.S_i[ID]], mw.z0[mw.S_j[ID]]) - mw.w_floor[mw.floor_number]) <= 0.5)
								{
									sttr[p, 2 + 6 * (i)] = "壁-屋根";
									pairSS1 = 2;
								}
								else
								{
									sttr[p, 2 + 6 * (i)] = "壁-床or壁";
									pairSS1 = 3;
								}

								sttr[p, 3 + 6 * (i)] = Math.Round(mw.Qy[mw.ParmID[ID]], 2).ToString();

								double set = 1;
								switch (roottype)
								{
									case 1:  //一次設計
										switch (pairSS1)
										{
											case 1:  //基礎
												set = 1;
												break;
											case 2:  //屋根
												set = 1;
												break;
											case 3:  //床or壁
												set = 1;
												break;
										}
										break;
									case 2:  //許容応力度設計
										switch (pairSS1)
										{
											case 1:  //基礎
												set = Output.Tens_factor[1];
												break;
											case 2:  //屋根
												set = Output.Tens_factor[2];
												break;
											case 3:  //床or壁
												set = Output.Tens_factor[3];
												break;
										}
										break;
									case 3:  //保有水平耐力
										switch (pairSS1)
										{
											case 1:  //基礎
												set = 1;
												break;
											case 2:  //屋根
												set = 1;
												break;
											case 3:  //床or壁
												set = 1;
												break;
										}
										break;
									default:
										switch (pairSS1)
										{
											case 1:  //基礎
												set = 1;

												break;
											case 2:  //屋根
												set = 1;

												break;
											case 3:  //床or壁
												set = 1;
												break;
										}
										break;
								}
								switch (roottype)
								{
									case 1:  //一次設計
										sttr[p, 2 + 6 * (i)] = sttr[p, 2 + 6 * (i)];
										break;
									case 2:  //許容応力度設計
										sttr[p, 2 + 6 * (i)] = sttr[p, 2 + 6 * (i)] + "<br>" + set.ToString("0.00");
										break;
									case 3:  //保有水平耐力
										sttr[p, 2 + 6 * (i)] = sttr[p, 2 + 6 * (i)];
										break;
								}

								double N, capacity;
								switch (Ptype)
								{
									case 0:   //長期の検討
										// Negative en is clipped to zero, so a spring in
										// compression shows no demand and a ratio of 0. Ptype 0
										// and other values divide Qy by 1.5 for capacity.
										if (mw.en[ID] < 0)
										{
											N = 0;
										}
										else
										{
											N = mw.en[ID];
										}

										capacity = 1.5;
										capacity = mw.Qy[mw.ParmID[ID]]/ capacity;
										break;
									case 1:
										if (mw.en[ID] < 0)
										{
											N = 0;
										}
										else
										{
											N = mw.en[ID];
										}

										// For Ptype 1 the capacity is Du×1000. Only springs with
										// positive en have their demand replaced by |un|×1000; the
										// rest keep 0.
										capacity = 1;
										capacity = mw.Du[mw.ParmID[ID]]/ capacity*1000;
										// The demand for ultimate checks is the deformation un in mm.
										if (N > 0)
										{
											N = Math.Abs(mw.un[ID] * 1000);
										}
										break;
									default:
										if (mw.en[ID] < 0)
										{
											N = 0;
										}
										else
										{
											N = mw.en[ID];
										}

										capacity = 1.5;
										capacity = mw.Qy[mw.ParmID[ID]] / capacity;
										break;
								}
								// The Qy written earlier to column 3 is replaced here by the
								// capacity string.
								sttr[p, 3 + 6 * (i)] = capacity.ToString("0.00");
								sttr[p, 4 + 6 * (i)] = Math.Round(N, 2).ToString("0.00");
								sttr[p, 5 + 6 * (i)] = Math.Round(set * N / capacity, 2).ToString("0.00");
							}
						}
					}
				}
				ver6_writetable(sttr, ref a);
			}
			else if (location == "GShear")
			{
				// GShear checks type 210 or 215 springs in the shared two-group layout, with the
				// same kind labels and factor handling as Tens.
				int i;
				if (Ptype == 0)
				{
					Movie.Movieins.combo3index = Ptype + 2;
				}
				else if (Ptype == 1)
				{
					Movie.Movieins.combo3index = Ptype;
				}

				Movie.Movieins.combo2index = 2; Movie.Movieins.comboBox2_UpDate();
				Movie.Movieins.label22Visible = false;
				Movie.Movieins.label22Visible = true;
				if (Ptype == 0)
				{
					Movie.Movieins.combo3index = Ptype + 2;
				}
				else if (Ptype == 1)
				{
					Movie.Movieins.combo3index = Ptype;
				}

				{ on_off1.JointCompV = true; on_off1.JointTensV = true; on_off1.JointComp = true; on_off1.JointTens = true;
					on_off1.ShearV = true; on_off1.Shear = true; };
				Movie.Movieins.Movie_refresh();
				p = 0;
											
				for (ID = 1; ID <= mw.SprInc; ID++)
				{
					if (mw.typ[ID] == 210 || mw.typ[ID] == 215)
					{
						p++;
					}
				}
				sttr = new string[Convert.ToInt32(Math.Ceiling(p / 2.0) + 1), 12];
				i = 0;
				int fl, illi = Convert.ToInt32(Math.Ceiling(p / 2.0) + 1);
				p = 0;
				sttr[0, 0] = "位置";
				sttr[0, 1] = "使用金物";
				sttr[0, 5] = "検定値";
				sttr[0, 6] = "位置";
				sttr[0, 7] = "使用金物";
				sttr[0, 11] = "検定値";

				switch (roottype)
				{
					case 1:
						sttr[0, 2] = "種別";
						sttr[0, 8] = "種別";
						break;
					case 2:
						sttr[0, 2] = "種別<br>割増係数";
						sttr[0, 8] = "種別<br>割増係数";
						break;
					case 3:
						sttr[0, 2] = "種別";
						sttr[0, 8] = "種別";
						break;
				}
				if (Ptype == 0)
				{
					sttr[0, 3] = "許容耐力 kN";
					sttr[0, 4] = "存在応力 kN";
					sttr[0, 9] = "許容耐力 kN";
					sttr[0, 10] = "存在応力 kN";
				}
				else if (Ptype == 1)
				{
					sttr[0, 3] = "終局変形 mm";
					sttr[0, 4] = "存在変形 mm";
					sttr[0, 9] = "終局変形 mm";
					sttr[0, 10] = "存在変形 mm";
				}
				else
				{
					sttr[0, 3] = "許容耐力 kN";
					sttr[0, 4] = "存在応力 kN";
					sttr[0, 9] = "許容耐力 kN";
					sttr[0, 10] = "存在応力 kN";
				}

				for (fl = 0; fl <= mw.floor_number; fl++)
				{
					for (ID = 1; ID <= mw.SprInc; ID++)
					{
						if (mw.typ[ID] == 210 || mw.typ[ID] == 215)
						{
							if (Math.Min(mw.z0[mw.S_i[ID]], mw.z0[mw.S_j[ID]]) < mw.w_floor[fl + 1] && Math.Min(mw.z0[mw.S_i[ID]], mw.z0[mw.S_j[ID]]) >= mw.w_floor[fl])
							{
								p++;
								// Same wrap of p into the second column group as in Tens.
								if (p == illi) { p = 1; i++;}
								if (Math.Abs(Math.Min(mw.z0[mw.S_i[ID]], mw.z0[mw.S_j[ID]]) - mw.w_floor[fl]) <
									Math.Abs(Math.Min(mw.z0[mw.S_i[ID]], mw.z0[mw.S_j[ID]]) - mw.w_floor[fl + 1]))
								{
									sttr[p, 0 + 6 * (i)] = (fl + 1) + "階　X:" + mw.x0[mw.S_i[ID]] + ", Y：" + mw.y0[mw.S_i[ID]] + "<br>壁下部";
								}
								else
								{
									sttr[p, 0 + 6 * (i)] = (fl + 1) + "階　X:" + mw.x0[mw.S_i[ID]] + ", Y：" + mw.y0[mw.S_i[ID]] + "<br>壁上部";
								}

								sttr[p, 1 + 6 * (i)] = mw.parm_name[mw.ParmID[ID]];
								int pairSS1;
								if (Math.Min(mw.z0[mw.S_i[ID]], mw.z0[mw.S_j[ID]]) <= 0.5)
								{
									sttr[p, 2 + 6 * (i)] = "壁-基礎";
									pairSS1 = 1;
								}
								else if (Math.Abs(Math.Min(mw.z0[mw.S_i[ID]], mw.z0[mw.S_j[ID]]) - mw.w_floor[mw.floor_number]) <= 0.5)
								{
									sttr[p, 2 + 6 * (i)] = "壁-屋根";
									pairSS1 = 2;
								}
								else
								{
									sttr[p, 2 + 6 * (i)] = "壁-床or壁";
									pairSS1 = 3;
								}

								// This value is overwritten by the capacity string further down.
								sttr[p, 3 + 6 * (i)] = Math.Round(mw.Qy[mw.ParmID[ID]], 2).ToString();

								double set = 1;
								switch (roottype)
								{
									case 1:  //一次設計
										switch (pairSS1)
										{
											case 1:  //基礎
												set = 1;
												break;
											case 2:  //屋根
												set = 1;
												break;
											case 3:  //床or壁
												set = 1;
												break;
										}
										break;
									case 2:  //許容応力度設計
										switch (pairSS1)
										{
											case 1:  //基礎
												set = Output.Tens_factor[1];
												break;
											case 2:  //屋根
												set = Output.Tens_factor[2];
												break;
											case 3:  //床or壁
												set = Output.Tens_factor[3];
												break;
										}
										break;
									case 3:  //保有水平耐力
										switch (pairSS1)
										{
											case 1:  //基礎
												set = 1;
												break;
											case 2:  //屋根
												set = 1;
												break;
											case 3:  //床or壁
												set = 1;
												break;
										}
										break;
									default:
										switch (pairSS1)
										{
											case 1:  //基礎
												set = 1;
												break;
											case 2:  //屋根
												set = 1;
												break;
											case 3:  //床or壁
												set = 1;
												break;
										}
										break;
								}
								switch (roottype)
								{
									case 1:  //一次設計
										sttr[p, 2 + 6 * (i)] = sttr[p, 2 + 6 * (i)];
										break;
									case 2:  //許容応力度設計
										sttr[p, 2 + 6 * (i)] = sttr[p, 2 + 6 * (i)] + "<br>" + set.ToString("0.00");
										break;
									case 3:  //保有水平耐力
										sttr[p, 2 + 6 * (i)] = sttr[p, 2 + 6 * (i)];
										break;
								}

								double N, capacity;
								// Ptype 0 and other values compare the shear resultant
								// √(py1²+pz1²) with Qy/1.5. Ptype 1 compares the deformation
								// |un|×1000 with Du×1000. Example: py1=3, pz1=4 and Qy=7.5 give 5
								// over 5, ratio 1.00.
								switch (Ptype)
								{
									case 0:   //長期の検討
										N = Math.Sqrt(mw.py1[ID] * mw.py1[ID] + mw.pz1[ID] * mw.pz1[ID]);
										capacity = 1.5;
										capacity = mw.Qy[mw.ParmID[ID]]/ capacity;
										break;
									case 1:
										N = Math.Abs(mw.un[ID] * 1000);
										capacity = 1;
										capacity = mw.Du[mw.ParmID[ID]]/ capacity*1000;
										break;
									default:
										N = Math.Sqrt(mw.py1[ID] * mw.py1[ID] + mw.pz1[ID] * mw.pz1[ID]);
										capacity = 1.5;
										capacity = mw.Qy[mw.ParmID[ID]] / capacity;
										break;
								}

								sttr[p, 3 + 6 * (i)] = capacity.ToString("0.00");
								sttr[p, 4 + 6 * (i)] = Math.Round(N, 2).ToString("0.00");
								sttr[p, 5 + 6 * (i)] = Math.Round(set * N / capacity, 2).ToString("0.00");
							}
						}
					}

				}
				// Only this branch's table is written. The spring display flags turned on at the
				// top stay on.
				ver6_writetable(sttr, ref a);
			}
		}

	}
}
