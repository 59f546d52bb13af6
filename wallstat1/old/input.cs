/*
 * Builds a model of nodes and links from comma-separated text files by appending entries to
 * parallel arrays reached through mw, then rewrites that link graph in place. flm or node load
 * nodes and links. joint and the cross methods split links and add connector links. wall, damper,
 * brace, ext_wall, spparm and spring add further links, most of them finding their end nodes by
 * matching coordinates against nodes already loaded, and add_weight replaces mg. Every method
 * shares mw.EleInc (last node index) and mw.SprInc (last link index), which are raised before each
 * write so index 0 is never filled, plus the static fields below. init_array must size the arrays
 * first, and each coordinate-matching reader needs its target nodes to exist already.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Imaging;
using OpenTK;
using OpenTK.Input;
using GLDraw;//OpenTK

namespace wallstat1
{
	/// <summary>
	/// Holds only static members, so every method reads and writes the same shared counters and
	/// arrays; calling a reader twice appends a second copy of its entries rather than replacing
	/// the first.
	/// </summary>
	public class input
	{
		/// <summary>
		/// Snapshots of the link and node counters taken at the start of a pass. The first pass of
		/// joint and the cross methods use SprOrg as the loop bound and raise it together with
		/// mw.SprInc, so links they add inside the pass are visited by the same loops; the second
		/// pass of joint does not raise it.
		/// </summary>
		public static int  SprOrg,EleOrg;
		/// <summary>
		/// Highest UnitID handed out by flm or node; joint walks unit IDs 1 through this value when
		/// it shares out mg, so one of those readers must run before joint.
		/// </summary>
		public static int unit_number;
		/// <summary>
		/// Count read from the weight file's header; add_weight uses it to decide how many height
		/// and value fields to parse, 1 through 7, and leaves it set afterwards.
		/// </summary>
		public static int fl;

		///<summary>
		/// 骨組ファイルを読み込む
		///</summary>
		public static void flm(string flame_file)
		{
			// Reads one member per line: fields 1–6 are the start and end coordinates, 7 and 8 go
			// to p1 and p2, 9 and 10 to b and h, 11 to ParmID, and 12 plus an optional 13 to
			// Side_ParmID; field 0 is never read. Each valid line appends one typ-1 link and two
			// new nodes of its own, so a point shared by two members is stored once per member and
			// only tied together by later passes such as joint.
			string[] data;
			// i counts loop iterations, not physical lines: a skipped '#' line and the line after
			// it share one count, and rejected lines still advance it, so UnitIDs can have gaps.
			int i = 1;
			double b2;

			// Encoding.Default decodes with the system's current code page; Peek returns -1 at the
			// end of the stream, which ends the loop.
			System.IO.StreamReader flm = new System.IO.StreamReader(flame_file, System.Text.Encoding.Default);
			
			//骨組ファイルの末尾まで繰り返す
			while(flm.Peek() > -1)
			{
				string act_data = flm.ReadLine();
				data = act_data.Split(new char[]{','});
				// A line starting with '#' is replaced by the next line, so only one comment line
				// can precede each data line; a second consecutive '#' line is split as data and
				// is rejected by the length check unless it has 13 fields. Lines must not be
				// empty, since an empty line has no character at index 0 to read.
				if(data[0].ToCharArray()[0]=='#')
				{
					act_data = flm.ReadLine();
					data = act_data.Split(new char[]{','});
				}
			
				// Fewer than 13 fields: the line number is shown in a message box and the line is
				// skipped without touching either counter.
				if(data.Length<13)
				{
					MessageBox.Show("[flame] File Read Error Line:"+i);
				}
				else
				{	
					// Reserve one link and two nodes. Example: with both counters at 0, the first
					// valid line fills link 1 and nodes 1 and 2, and both nodes get UnitID 1,
					// which joint later uses to group them.
					mw.SprInc++;
					mw.EleInc+=2;
					mw.UnitID[mw.EleInc-1] = i;
					mw.UnitID[mw.EleInc] = i;
					//X,Y,Z座標
					mw.x[mw.EleInc-1] = double.Parse(data[1]);
					mw.y[mw.EleInc-1] = double.Parse(data[2]);
					mw.z[mw.EleInc-1] = double.Parse(data[3]);
					mw.b[mw.EleInc-1] = double.Parse(data[9]);
					mw.h[mw.EleInc-1] = double.Parse(data[10]);
					mw.x[mw.EleInc] = double.Parse(data[4]);
					mw.y[mw.EleInc] = double.Parse(data[5]);
					mw.z[mw.EleInc] = double.Parse(data[6]);
					mw.b[mw.EleInc] = double.Parse(data[9]);
					mw.h[mw.EleInc] = double.Parse(data[10]);
					mw.p1[mw.SprInc] = int.Parse(data[7]);
					mw.p2[mw.SprInc] = int.Parse(data[8]);
					
					mw.S_i[mw.SprInc] = mw.EleInc-1;
					mw.S_j[mw.SprInc] = mw.EleInc;	
					// If the start is greater than the end on any axis, the ends are swapped, p1
					// and p2 with them, so for a member along one axis node EleInc-1 holds the
					// smaller coordinate; joint's strict 'between' tests and its one-way shifts
					// depend on that order. With mixed directions the swap is partial: start
					// (0,5,0), end (3,0,0) is swapped because of y, which leaves x decreasing from
					// the i node to the j node.
					if(mw.x[mw.EleInc-1]>mw.x[mw.EleInc]||mw.y[mw.EleInc-1]>mw.y[mw.EleInc]||mw.z[mw.EleInc-1]>mw.z[mw.EleInc])
					{
						mw.x[mw.EleInc-1] = double.Parse(data[4]);
						mw.y[mw.EleInc-1] = double.Parse(data[5]);
						mw.z[mw.EleInc-1] = double.Parse(data[6]);
						mw.b[mw.EleInc-1] = double.Parse(data[9]);
						mw.h[mw.EleInc-1] = double.Parse(data[10]);
						mw.x[mw.EleInc] = double.Parse(data[1]);
						mw.y[mw.EleInc] = double.Parse(data[2]);
						mw.z[mw.EleInc] = double.Parse(data[3]);
						mw.b[mw.EleInc] = double.Parse(data[9]);
						mw.h[mw.EleInc] = double.Parse(data[10]);
						mw.p2[mw.SprInc] = int.Parse(data[7]);
						mw.p1[mw.SprInc] = int.Parse(data[8]);
						mw.S_i[mw.SprInc] = mw.EleInc-1;
						mw.S_j[mw.SprInc] = mw.EleInc;	
					}

					//面材質
					mw.Side_ParmID[mw.EleInc-1] = int.Parse(data[12]);
					// With no field 13, or an empty one, both nodes take field 12. Otherwise the
					// raw start and end are compared with the same test used for the swap, so
					// field 12 always stays with the file's start point and field 13 with its end
					// point, whichever node index each landed on.
					if(data.Length<14)
					{
						mw.Side_ParmID[mw.EleInc] = int.Parse(data[12]);
					}
					else if(data[13]=="")
					{
						mw.Side_ParmID[mw.EleInc] = int.Parse(data[12]);
					}
					else if(double.Parse(data[1])>double.Parse(data[4])||double.Parse(data[2])>double.Parse(data[5])||double.Parse(data[3])>double.Parse(data[6]))
					{
						mw.Side_ParmID[mw.EleInc] = int.Parse(data[12]);
						mw.Side_ParmID[mw.EleInc-1] = int.Parse(data[13]);
					}
					else
					{
						mw.Side_ParmID[mw.EleInc-1] = int.Parse(data[12]);
						mw.Side_ParmID[mw.EleInc] = int.Parse(data[13]);
					}

					//重量（重力からの変換）
					b2 = Math.Sqrt((mw.x[mw.EleInc]-mw.x[mw.EleInc-1])*(mw.x[mw.EleInc]-mw.x[mw.EleInc-1])+(mw.y[mw.EleInc]-mw.y[mw.EleInc-1])*(mw.y[mw.EleInc]-mw.y[mw.EleInc-1])+(mw.z[mw.EleInc]-mw.z[mw.EleInc-1])*(mw.z[mw.EleInc]-mw.z[mw.EleInc-1]));
					// b2 is the member's straight-line length; both nodes get b·h·length·5 using
					// the end node's b and h, which equal the start node's because both come from
					// fields 9 and 10. Example: b 0.1, h 0.2 and length 3 give 0.3 on each node.
					// joint later divides a unit's value among all of its nodes.
					mw.mg[mw.EleInc-1] = mw.b[mw.EleInc] * mw.h[mw.EleInc] * b2 * 5;
					mw.mg[mw.EleInc] = mw.b[mw.EleInc] * mw.h[mw.EleInc] * b2 * 5;
					
					//部材材質
					mw.ParmID[mw.SprInc] = int.Parse(data[11]);
					// typ 1 marks links made from member lines; joint and the cross methods only
					// split or connect links carrying this value.
					mw.typ[mw.SprInc]=1;
				}
				i++;
			}
			flm.Close();

			// Because i starts at 1 and is raised after each iteration, this equals the last
			// UnitID handed out.
			unit_number = i -1;
		}

		///<summary>
		///要素間に節点を挿入する
		///</summary>
		public static void joint()
		{
			// Inserts nodes where one member's end point lies on another member and joins them.
			// First pass: for every ordered pair of typ-1 links, when ee2's start or end lies
			// strictly inside ee1, ee1 is split there, ee2's end node is pulled inward by half of
			// ee1's b or h, and a typ-2 and a typ-3 link connect the pieces. Second pass: ends
			// marked 1 in p1 or p2 that coincide with a node of another unit are connected the
			// same way. Last, mg is shared out within each unit.
			SprOrg=mw.SprInc;
			EleOrg=mw.EleInc;
			double lx,mx,m,d1,d2,d3;
			int kkk1;
			double minx;
	
			// Pairs are ordered, so each pair is tested both ways round; links with p1 equal to 2
			// on either side are left out.
			for(int ee1=1;ee1<SprOrg+1;ee1++)
			{
				for(int ee2=1;ee2<SprOrg+1;ee2++)
				{
					if(ee1!=ee2 && mw.typ[ee1]==1 &&  mw.typ[ee2]==1 && mw.p1[ee1]!=2 && mw.p1[ee2]!=2)
					{
					// d is the cross product of ee1's direction with the vector from ee1's start
					// to ee2's start, and m is its squared length; m near zero means ee2's start
					// lies on the infinite line through ee1. Example: ee1 (0,0,0)-(4,0,0) with ee2
					// starting at (2,0,0) gives d = (0,0,0). A point off the line by dist gives m
					// = (L·dist)², so the accepted offset is 0.001/L, which is 0.00025 for L = 4.
					d1=(mw.y[mw.S_j[ee1]]-mw.y[mw.S_i[ee1]])*(mw.z[mw.S_i[ee2]]-mw.z[mw.S_i[ee1]])-(mw.z[mw.S_j[ee1]]-mw.z[mw.S_i[ee1]])*(mw.y[mw.S_i[ee2]]-mw.y[mw.S_i[ee1]]);
					d2=(mw.z[mw.S_j[ee1]]-mw.z[mw.S_i[ee1]])*(mw.x[mw.S_i[ee2]]-mw.x[mw.S_i[ee1]])-(mw.x[mw.S_j[ee1]]-mw.x[mw.S_i[ee1]])*(mw.z[mw.S_i[ee2]]-mw.z[mw.S_i[ee1]]);
					d3=(mw.x[mw.S_j[ee1]]-mw.x[mw.S_i[ee1]])*(mw.y[mw.S_i[ee2]]-mw.y[mw.S_i[ee1]])-(mw.y[mw.S_j[ee1]]-mw.y[mw.S_i[ee1]])*(mw.x[mw.S_i[ee2]]-mw.x[mw.S_i[ee1]]);
					m=	d1*d1+d2*d2+d3*d3;
					if(m<0.000001||m<-0.000001)
					{
						// Accept only if, on at least one axis, ee2's start lies strictly between
						// ee1's i and j coordinates; this relies on flm's ordering putting the
						// smaller value at S_i. A point equal to either end of ee1 fails every
						// strict test.
						if((mw.x[mw.S_i[ee2]]>mw.x[mw.S_i[ee1]]&&mw.x[mw.S_i[ee2]]<mw.x[mw.S_j[ee1]])||(mw.y[mw.S_i[ee2]]>mw.y[mw.S_i[ee1]]&&mw.y[mw.S_i[ee2]]<mw.y[mw.S_j[ee1]])||(mw.z[mw.S_i[ee2]]>mw.z[mw.S_i[ee1]]&&mw.z[mw.S_i[ee2]]<mw.z[mw.S_j[ee1]]))  
						{
							// Only a start whose p1 is 0 is connected here. The new node sits at
							// ee2's start point but carries ee1's unit, b, h, mg and Side_ParmID,
							// so it belongs to the member being split.
							if(mw.p1[ee2]==0)
							{
								mw.EleInc++;
								mw.UnitID[mw.EleInc]=mw.UnitID[mw.S_i[ee1]];
								mw.x[mw.EleInc] = mw.x[mw.S_i[ee2]];
								mw.y[mw.EleInc] = mw.y[mw.S_i[ee2]];
								mw.z[mw.EleInc] = mw.z[mw.S_i[ee2]];
								mw.b[mw.EleInc]=mw.b[mw.S_i[ee1]];
								mw.h[mw.EleInc]=mw.h[mw.S_i[ee1]];
								mw.mg[mw.EleInc]=mw.mg[mw.S_i[ee1]];
								mw.Side_ParmID[mw.EleInc]=mw.Side_ParmID[mw.S_i[ee1]];
								
								// Split ee1: the new typ-1 link runs from the new node to ee1's
								// old end and inherits its p2, while ee1 now ends at the new node;
								// both sides of the cut get 1, which the second pass looks for.
								// Raising SprOrg lets both loops also visit the new half.
								mw.SprInc++;
								SprOrg++;
								mw.S_j[mw.SprInc]=mw.S_j[ee1];
								mw.S_j[ee1]=mw.EleInc;
								mw.S_i[mw.SprInc]=mw.EleInc;
								mw.p2[mw.SprInc]=mw.p2[ee1];
								mw.p2[ee1]=1;
								mw.p1[mw.SprInc]=1;
								mw.ParmID[mw.SprInc]=mw.ParmID[ee1];
								mw.typ[mw.SprInc]=1;
								// Pull ee2's start node inward along ee2 by half of ee1's section.
								// When ee2 varies in two axes, each varying coordinate moves by
								// b/2 toward ee2's end; with one varying axis the start only ever
								// moves up, which is toward the end under flm's ordering. Example:
								// ee2 vertical from (2,0,0) to (2,0,3) reaches the z case and,
								// with ee1's h at 0.2, now starts at z 0.1. Along y the shift is
								// h/2 when ee1 itself varies in z, else b/2.
								if (Math.Abs(mw.x[mw.S_j[ee2]]-mw.x[mw.S_i[ee2]]) > 0.0001 && Math.Abs(mw.z[mw.S_j[ee2]]-mw.z[mw.S_i[ee2]]) > 0.0001 )
								{
									if(mw.x[mw.S_i[ee2]] > mw.x[mw.S_j[ee2]]){
										mw.x[mw.S_i[ee2]] = mw.x[mw.S_i[ee2]] - mw.b[mw.S_i[ee1]] / 2; 
									}else{
										mw.x[mw.S_i[ee2]] = mw.x[mw.S_i[ee2]] + mw.b[mw.S_i[ee1]] / 2;    
									} 
									if(mw.z[mw.S_i[ee2]] > mw.z[mw.S_j[ee2]]){
										mw.z[mw.S_i[ee2]] = mw.z[mw.S_i[ee2]] - mw.b[mw.S_i[ee1]] / 2; 
									}else{
										mw.z[mw.S_i[ee2]] = mw.z[mw.S_i[ee2]] + mw.b[mw.S_i[ee1]] / 2;    
									} 
								}
								else if (Math.Abs(mw.y[mw.S_j[ee2]]-mw.y[mw.S_i[ee2]]) > 0.0001 && Math.Abs(mw.z[mw.S_j[ee2]]-mw.z[mw.S_i[ee2]]) > 0.0001 )
								{
									if(mw.y[mw.S_i[ee2]] > mw.y[mw.S_j[ee2]]){
										mw.y[mw.S_i[ee2]] = mw.y[mw.S_i[ee2]] - mw.b[mw.S_i[ee1]] / 2; 
									}else{
										mw.y[mw.S_i[ee2]] = mw.y[mw.S_i[ee2]] + mw.b[mw.S_i[ee1]] / 2;    
									} 
									if(mw.z[mw.S_i[ee2]] > mw.z[mw.S_j[ee2]]){
										mw.z[mw.S_i[ee2]] = mw.z[mw.S_i[ee2]] - mw.b[mw.S_i[ee1]] / 2; 
									}else{
										mw.z[mw.S_i[ee2]] = mw.z[mw.S_i[ee2]] + mw.b[mw.S_i[ee1]] / 2;    
									} 
								}
								else if (Math.Abs(mw.x[mw.S_j[ee2]]-mw.x[mw.S_i[ee2]]) > 0.0001 && Math.Abs(mw.y[mw.S_j[ee2]]-mw.y[mw.S_i[ee2]]) > 0.0001 )
								{
									if(mw.x[mw.S_i[ee2]] > mw.x[mw.S_j[ee2]]){
										mw.x[mw.S_i[ee2]] = mw.x[mw.S_i[ee2]] - mw.b[mw.S_i[ee1]] / 2; 
									}else{
										mw.x[mw.S_i[ee2]] = mw.x[mw.S_i[ee2]] + mw.b[mw.S_i[ee1]] / 2;    
									} 
									if(mw.y[mw.S_i[ee2]] > mw.y[mw.S_j[ee2]]){
										mw.y[mw.S_i[ee2]] = mw.y[mw.S_i[ee2]] - mw.b[mw.S_i[ee1]] / 2; 
									}else{
										mw.y[mw.S_i[ee2]] = mw.y[mw.S_i[ee2]] + mw.b[mw.S_i[ee1]] / 2;    
									} 
								}
								else if (Math.Abs(mw.x[mw.S_j[ee2]]-mw.x[mw.S_i[ee2]]) > 0.0001 )
								{
									mw.x[mw.S_i[ee2]] =  mw.x[mw.S_i[ee2]] + mw.b[mw.S_i[ee1]] /2;
								}
								else if (Math.Abs(mw.y[mw.S_j[ee2]]-mw.y[mw.S_i[ee2]]) > 0.0001){
									if (Math.Abs(mw.z[mw.S_i[ee1]]-mw.z[mw.S_j[ee1]]) > 0.0001){
										mw.y[mw.S_i[ee2]] =  mw.y[mw.S_i[ee2]] + mw.h[mw.S_i[ee1]]/2;
									}
									else{
										mw.y[mw.S_i[ee2]] =  mw.y[mw.S_i[ee2]] + mw.b[mw.S_i[ee1]]/2;
									}
								}
								else if (Math.Abs(mw.z[mw.S_j[ee2]]-mw.z[mw.S_i[ee2]]) > 0.0001)
								{
									mw.z[mw.S_i[ee2]] = mw.z[mw.S_i[ee2]] + mw.h[mw.S_i[ee1]] /2;
								}
								// typ-2 link from the node on ee1 to the moved start of ee2; its
								// ParmID is that start node's Side_ParmID, the value flm read from
								// field 12 or 13.
								mw.SprInc++;
								SprOrg++;
								mw.S_i[mw.SprInc]=mw.EleInc;
								mw.S_j[mw.SprInc]=mw.S_i[ee2];
								mw.p1[mw.SprInc]=0;
								mw.p2[mw.SprInc]=0;
								mw.ParmID[mw.SprInc]=mw.Side_ParmID[mw.S_i[ee2]];
								mw.typ[mw.SprInc]=2;
								// A second new node is copied from ee2's moved start before
								// S_i[ee2] is repointed, so the copy must come first. The typ-3
								// link then runs from the old start node to the copy, stores the
								// typ-2 link's index in p2 and takes Side_ParmID + 100, and
								// finally ee2 starts at the copy. Resulting chain: node on ee1,
								// typ 2, old start node, typ 3, copy, ee2.
								mw.EleInc++;
								mw.UnitID[mw.EleInc]=mw.UnitID[mw.S_i[ee2]];
								mw.x[mw.EleInc]=mw.x[mw.S_i[ee2]];
								mw.y[mw.EleInc]=mw.y[mw.S_i[ee2]];
								mw.z[mw.EleInc]=mw.z[mw.S_i[ee2]];
								mw.b[mw.EleInc]=mw.b[mw.S_i[ee2]];
								mw.h[mw.EleInc]=mw.h[mw.S_i[ee2]];
								mw.mg[mw.EleInc]=mw.mg[mw.S_i[ee2]];
								mw.SprInc++;
								SprOrg++;
								mw.S_i[mw.SprInc]=mw.S_i[ee2];
								mw.S_j[mw.SprInc]=mw.EleInc;
								mw.p1[mw.SprInc]=0;
								mw.p2[mw.SprInc]=mw.SprInc-1;
								mw.ParmID[mw.SprInc]=mw.Side_ParmID[mw.S_i[ee2]]+100;
								mw.typ[mw.SprInc]=3;
								mw.S_i[ee2]=mw.EleInc;
							}
						}						
					}

					//節点間に別要素の端部節点が含まれるとき、要素を挿入する
					d1=(mw.y[mw.S_j[ee1]]-mw.y[mw.S_i[ee1]])*(mw.z[mw.S_j[ee2]]-mw.z[mw.S_i[ee1]])-(mw.z[mw.S_j[ee1]]-mw.z[mw.S_i[ee1]])*(mw.y[mw.S_j[ee2]]-mw.y[mw.S_i[ee1]]);
					d2=(mw.z[mw.S_j[ee1]]-mw.z[mw.S_i[ee1]])*(mw.x[mw.S_j[ee2]]-mw.x[mw.S_i[ee1]])-(mw.x[mw.S_j[ee1]]-mw.x[mw.S_i[ee1]])*(mw.z[mw.S_j[ee2]]-mw.z[mw.S_i[ee1]]);
					d3=(mw.x[mw.S_j[ee1]]-mw.x[mw.S_i[ee1]])*(mw.y[mw.S_j[ee2]]-mw.y[mw.S_i[ee1]])-(mw.y[mw.S_j[ee1]]-mw.y[mw.S_i[ee1]])*(mw.x[mw.S_j[ee2]]-mw.x[mw.S_i[ee1]]);
					m=d1*d1+d2*d2+d3*d3;
					if(m<0.0000001||m<-0.0000001)
					{

						if((mw.x[mw.S_j[ee2]]>mw.x[mw.S_i[ee1]]&&mw.x[mw.S_j[ee2]]<mw.x[mw.S_j[ee1]])||(mw.y[mw.S_j[ee2]]>mw.y[mw.S_i[ee1]]&&mw.y[mw.S_j[ee2]]<mw.y[mw.S_j[ee1]])||(mw.z[mw.S_j[ee2]]>mw.z[mw.S_i[ee1]]&&mw.z[mw.S_j[ee2]]<mw.z[mw.S_j[ee1]]) )
						{
							
							// Mirror of the start case: the end node is pulled back toward ee2's
							// start, so the single-axis shifts subtract where the start case adds,
							// and ee2 is repointed to end at the copy.
							if(mw.p2[ee2]==0)
							{
								mw.EleInc++;
								mw.UnitID[mw.EleInc]=mw.UnitID[mw.S_i[ee1]];
								mw.x[mw.EleInc] = mw.x[mw.S_j[ee2]];
								mw.y[mw.EleInc] = mw.y[mw.S_j[ee2]];
								mw.z[mw.EleInc] = mw.z[mw.S_j[ee2]];
								mw.b[mw.EleInc]=mw.b[mw.S_i[ee1]];
								mw.h[mw.EleInc]=mw.h[mw.S_i[ee1]];
								mw.mg[mw.EleInc]=mw.mg[mw.S_i[ee1]];
								mw.Side_ParmID[mw.EleInc]=mw.Side_ParmID[mw.S_i[ee1]];
								
								mw.SprInc++;
								SprOrg++;
								mw.S_j[mw.SprInc]=mw.S_j[ee1];
								mw.S_j[ee1]=mw.EleInc;
								mw.S_i[mw.SprInc]=mw.EleInc;
								mw.p1[mw.SprInc]=1;
								mw.p2[mw.SprInc]=mw.p2[ee1];
								mw.p2[ee1]=1;
								mw.ParmID[mw.SprInc]=mw.ParmID[ee1];
								mw.typ[mw.SprInc]=1;
								if (Math.Abs(mw.x[mw.S_j[ee2]]-mw.x[mw.S_i[ee2]]) > 0.0001 && Math.Abs(mw.z[mw.S_j[ee2]]-mw.z[mw.S_i[ee2]]) > 0.0001 )
								{
									if(mw.x[mw.S_j[ee2]] > mw.x[mw.S_i[ee2]]){
										mw.x[mw.S_j[ee2]] = mw.x[mw.S_j[ee2]] - mw.b[mw.S_i[ee1]] / 2; 
									}else{
										mw.x[mw.S_j[ee2]] = mw.x[mw.S_j[ee2]] + mw.b[mw.S_i[ee1]] / 2;    
									} 
									if(mw.z[mw.S_j[ee2]] > mw.z[mw.S_i[ee2]]){
										mw.z[mw.S_j[ee2]] = mw.z[mw.S_j[ee2]] - mw.b[mw.S_i[ee1]] / 2; 
									}else{
										mw.z[mw.S_j[ee2]] = mw.z[mw.S_j[ee2]] + mw.b[mw.S_i[ee1]] / 2;    
									} 
								}
								else if (Math.Abs(mw.y[mw.S_j[ee2]]-mw.y[mw.S_i[ee2]]) > 0.0001 && Math.Abs(mw.z[mw.S_j[ee2]]-mw.z[mw.S_i[ee2]]) > 0.0001 )
								{
									if(mw.y[mw.S_j[ee2]] > mw.y[mw.S_i[ee2]]){
										mw.y[mw.S_j[ee2]] = mw.y[mw.S_j[ee2]] - mw.b[mw.S_i[ee1]] / 2; 
									}else{
										mw.y[mw.S_j[ee2]] = mw.y[mw.S_j[ee2]] + mw.b[mw.S_i[ee1]] / 2;    
									} 
									if(mw.z[mw.S_j[ee2]] > mw.z[mw.S_i[ee2]]){
										mw.z[mw.S_j[ee2]] = mw.z[mw.S_j[ee2]] - mw.b[mw.S_i[ee1]] / 2; 
									}else{
										mw.z[mw.S_j[ee2]] = mw.z[mw.S_j[ee2]] + mw.b[mw.S_i[ee1]] / 2;    
									} 
								}
								else if (Math.Abs(mw.x[mw.S_j[ee2]]-mw.x[mw.S_i[ee2]]) > 0.0001 && Math.Abs(mw.y[mw.S_j[ee2]]-mw.y[mw.S_i[ee2]]) > 0.0001 )
								{
									if(mw.x[mw.S_j[ee2]] > mw.x[mw.S_i[ee2]]){
										mw.x[mw.S_j[ee2]] = mw.x[mw.S_j[ee2]] - mw.b[mw.S_i[ee1]] / 2; 
									}else{
										mw.x[mw.S_j[ee2]] = mw.x[mw.S_j[ee2]] + mw.b[mw.S_i[ee1]] / 2;    
									} 
									if(mw.y[mw.S_j[ee2]] > mw.y[mw.S_i[ee2]]){
										mw.y[mw.S_j[ee2]] = mw.y[mw.S_j[ee2]] - mw.b[mw.S_i[ee1]] / 2; 
									}else{
										mw.y[mw.S_j[ee2]] = mw.y[mw.S_j[ee2]] + mw.b[mw.S_i[ee1]] / 2;    
									} 
								}
								else if (Math.Abs(mw.x[mw.S_i[ee2]]-mw.x[mw.S_j[ee2]]) > 0.0001 )
								{
									mw.x[mw.S_j[ee2]] =  mw.x[mw.S_j[ee2]] - mw.b[mw.S_i[ee1]] /2;
								}
								else if (Math.Abs(mw.y[mw.S_i[ee2]]-mw.y[mw.S_j[ee2]]) > 0.0001){
									if (Math.Abs(mw.z[mw.S_i[ee1]]-mw.z[mw.S_j[ee1]]) > 0.0001){
										mw.y[mw.S_j[ee2]] =  mw.y[mw.S_j[ee2]] - mw.h[mw.S_i[ee1]]/2;
									}
									else{
										mw.y[mw.S_j[ee2]] =  mw.y[mw.S_j[ee2]] - mw.b[mw.S_i[ee1]]/2;
									}						
								}
								else if (Math.Abs(mw.z[mw.S_i[ee2]]-mw.z[mw.S_j[ee2]]) > 0.0001)
								{
									mw.z[mw.S_j[ee2]] =  mw.z[mw.S_j[ee2]] - mw.h[mw.S_i[ee1]]/2;
								}

								mw.SprInc++;
								SprOrg++;
								mw.S_i[mw.SprInc]=mw.EleInc;
								mw.S_j[mw.SprInc]=mw.S_j[ee2];
								mw.p1[mw.SprInc]=0;
								mw.p2[mw.SprInc]=0;
								mw.ParmID[mw.SprInc]=mw.Side_ParmID[mw.S_j[ee2]];
								mw.typ[mw.SprInc]=2;
								mw.EleInc++;
								mw.UnitID[mw.EleInc]=mw.UnitID[mw.S_j[ee2]];
								mw.x[mw.EleInc]=mw.x[mw.S_j[ee2]];
								mw.y[mw.EleInc]=mw.y[mw.S_j[ee2]];
								mw.z[mw.EleInc]=mw.z[mw.S_j[ee2]];
								mw.b[mw.EleInc]=mw.b[mw.S_j[ee2]];
								mw.h[mw.EleInc]=mw.h[mw.S_j[ee2]];
								mw.mg[mw.EleInc]=mw.mg[mw.S_j[ee2]];
								mw.SprInc++;
								SprOrg++;
								mw.S_i[mw.SprInc]=mw.S_j[ee2];
								mw.S_j[mw.SprInc]=mw.EleInc;
								mw.p1[mw.SprInc]=0;
								mw.p2[mw.SprInc]=mw.SprInc-1;
								mw.ParmID[mw.SprInc]=mw.Side_ParmID[mw.S_j[ee2]]+100;
								mw.typ[mw.SprInc]=3;
								mw.S_j[ee2]=mw.EleInc;
							}
						}
					}
					}
				}
			}

			// Freeze the link count: this second pass does not raise SprOrg, so links it adds are
			// not visited by its loops.
			SprOrg=mw.SprInc;
			
			
			//ボルトと面材の位置関係
			for(int ee1=1;ee1<SprOrg+1;ee1++)
			{
				// Only an ee1 whose start has p1 equal to 1 is used, whether that came from field
				// 7 of the member line or from a split in the first pass; its start is compared
				// with both ends of every other typ-1 link.
				if(mw.p1[ee1] == 1 && mw.typ[ee1]==1 && mw.p1[ee1] != 2) {
					for(int ee2=1;ee2<SprOrg+1;ee2++){
						// lx and mx are the distances from ee1's start to ee2's start and to ee2's
						// end.
						lx = Math.Sqrt((mw.x[mw.S_i[ee1]]-mw.x[mw.S_i[ee2]])*(mw.x[mw.S_i[ee1]]-mw.x[mw.S_i[ee2]])+(mw.y[mw.S_i[ee1]]-mw.y[mw.S_i[ee2]])*(mw.y[mw.S_i[ee1]]-mw.y[mw.S_i[ee2]])+(mw.z[mw.S_i[ee1]]-mw.z[mw.S_i[ee2]])*(mw.z[mw.S_i[ee1]]-mw.z[mw.S_i[ee2]]));
						mx = Math.Sqrt((mw.x[mw.S_i[ee1]]-mw.x[mw.S_j[ee2]])*(mw.x[mw.S_i[ee1]]-mw.x[mw.S_j[ee2]])+(mw.y[mw.S_i[ee1]]-mw.y[mw.S_j[ee2]])*(mw.y[mw.S_i[ee1]]-mw.y[mw.S_j[ee2]])+(mw.z[mw.S_i[ee1]]-mw.z[mw.S_j[ee2]])*(mw.z[mw.S_i[ee1]]-mw.z[mw.S_j[ee2]]));
						// A match needs the two nodes within 0.0001 of each other and in different
						// units, so nodes made from the same member line are never paired. When
						// ee2's matching end is also marked 1, a message box shows ee1's index and
						// position and nothing is added.
						if(Math.Abs(lx) < 0.0001 && ee1 != ee2 && mw.UnitID[mw.S_i[ee1]] != mw.UnitID[mw.S_i[ee2]] && mw.typ[ee2] == 1 && mw.p1[ee2] != 2){
							if(mw.p1[ee2] == 1){
								MessageBox.Show("Error: A joint of both frame edge have 1 property, line: "+ee1 +" (x:"+mw.x[mw.S_i[ee1]] + " y:" + mw.y[mw.S_i[ee1]] + " z:"+ mw.z[mw.S_i[ee1]] + ")");
							}else{
								// Otherwise ee2's end is pulled inward exactly as in the first
								// pass, but the typ-2 link starts at ee1's own start node; no node
								// is inserted into ee1 here.
								if (Math.Abs(mw.x[mw.S_j[ee2]]-mw.x[mw.S_i[ee2]]) > 0.0001 && Math.Abs(mw.z[mw.S_j[ee2]]-mw.z[mw.S_i[ee2]]) > 0.0001 )
								{
									if(mw.x[mw.S_i[ee2]] > mw.x[mw.S_j[ee2]]){
										mw.x[mw.S_i[ee2]] = mw.x[mw.S_i[ee2]] - mw.b[mw.S_i[ee1]] / 2; 
									}else{
										mw.x[mw.S_i[ee2]] = mw.x[mw.S_i[ee2]] + mw.b[mw.S_i[ee1]] / 2;    
									} 
									if(mw.z[mw.S_i[ee2]] > mw.z[mw.S_j[ee2]]){
										mw.z[mw.S_i[ee2]] = mw.z[mw.S_i[ee2]] - mw.b[mw.S_i[ee1]] / 2; 
									}else{
										mw.z[mw.S_i[ee2]] = mw.z[mw.S_i[ee2]] + mw.b[mw.S_i[ee1]] / 2;    
									} 
								}
								else if (Math.Abs(mw.y[mw.S_j[ee2]]-mw.y[mw.S_i[ee2]]) > 0.0001 && Math.Abs(mw.z[mw.S_j[ee2]]-mw.z[mw.S_i[ee2]]) > 0.0001 )
								{
									if(mw.y[mw.S_i[ee2]] > mw.y[mw.S_j[ee2]]){
										mw.y[mw.S_i[ee2]] = mw.y[mw.S_i[ee2]] - mw.b[mw.S_i[ee1]] / 2; 
									}else{
										mw.y[mw.S_i[ee2]] = mw.y[mw.S_i[ee2]] + mw.b[mw.S_i[ee1]] / 2;    
									} 
									if(mw.z[mw.S_i[ee2]] > mw.z[mw.S_j[ee2]]){
										mw.z[mw.S_i[ee2]] = mw.z[mw.S_i[ee2]] - mw.b[mw.S_i[ee1]] / 2; 
									}else{
										mw.z[mw.S_i[ee2]] = mw.z[mw.S_i[ee2]] + mw.b[mw.S_i[ee1]] / 2;    
									} 
								}
								else if (Math.Abs(mw.x[mw.S_j[ee2]]-mw.x[mw.S_i[ee2]]) > 0.0001 )
								{
									mw.x[mw.S_i[ee2]] =  mw.x[mw.S_i[ee2]] + mw.b[mw.S_i[ee1]] /2;
								}
								else if (Math.Abs(mw.y[mw.S_j[ee2]]-mw.y[mw.S_i[ee2]]) > 0.0001){
									if (Math.Abs(mw.z[mw.S_i[ee1]]-mw.z[mw.S_j[ee1]]) > 0.0001){
										mw.y[mw.S_i[ee2]] =  mw.y[mw.S_i[ee2]] + mw.h[mw.S_i[ee1]]/2;
									}
									else{
										mw.y[mw.S_i[ee2]] =  mw.y[mw.S_i[ee2]] + mw.b[mw.S_i[ee1]]/2;
									}
								}
								else if (Math.Abs(mw.z[mw.S_j[ee2]]-mw.z[mw.S_i[ee2]]) > 0.0001)
								{
									mw.z[mw.S_i[ee2]] = mw.z[mw.S_i[ee2]] + mw.h[mw.S_i[ee1]] /2;
								}
								mw.SprInc++;
								mw.S_i[mw.SprInc]=mw.S_i[ee1];
								mw.S_j[mw.SprInc]=mw.S_i[ee2];
								mw.p1[mw.SprInc]=0;
								mw.p2[mw.SprInc]=0;
								mw.ParmID[mw.SprInc]=mw.Side_ParmID[mw.S_i[ee2]];
								mw.typ[mw.SprInc]=2;
								mw.EleInc++;
								mw.UnitID[mw.EleInc]=mw.UnitID[mw.S_i[ee2]];
								mw.x[mw.EleInc]=mw.x[mw.S_i[ee2]];
								mw.y[mw.EleInc]=mw.y[mw.S_i[ee2]];
								mw.z[mw.EleInc]=mw.z[mw.S_i[ee2]];
								mw.b[mw.EleInc]=mw.b[mw.S_i[ee2]];
								mw.h[mw.EleInc]=mw.h[mw.S_i[ee2]];
								mw.mg[mw.EleInc]=mw.mg[mw.S_i[ee2]];
								mw.SprInc++;
								mw.S_i[mw.SprInc]=mw.S_i[ee2];
								mw.S_j[mw.SprInc]=mw.EleInc;
								mw.p1[mw.SprInc]=0;
								mw.p2[mw.SprInc]=mw.SprInc-1;
								mw.ParmID[mw.SprInc]=mw.Side_ParmID[mw.S_i[ee2]]+100;
								mw.typ[mw.SprInc]=3;
								mw.S_i[ee2]=mw.EleInc;
							}
						}else if(Math.Abs(mx) < 0.0001 && ee1 != ee2 && mw.UnitID[mw.S_i[ee1]] != mw.UnitID[mw.S_j[ee2]] && mw.typ[ee2] == 1 && mw.p1[ee2] != 2){
							if(mw.p2[ee2] == 1){
								MessageBox.Show("Error: A joint of both frame edge have 1 property, line: "+ee1 +" (x:"+mw.x[mw.S_i[ee1]] + " y:" + mw.y[mw.S_i[ee1]] + " z:"+ mw.z[mw.S_i[ee1]] + ")");
							}else{
								if (Math.Abs(mw.x[mw.S_j[ee2]]-mw.x[mw.S_i[ee2]]) > 0.0001 && Math.Abs(mw.z[mw.S_j[ee2]]-mw.z[mw.S_i[ee2]]) > 0.0001 )
								{
									if(mw.x[mw.S_j[ee2]] > mw.x[mw.S_i[ee2]]){
										mw.x[mw.S_j[ee2]] = mw.x[mw.S_j[ee2]] - mw.b[mw.S_i[ee1]] / 2; 
									}else{
										mw.x[mw.S_j[ee2]] = mw.x[mw.S_j[ee2]] + mw.b[mw.S_i[ee1]] / 2;    
									} 
									if(mw.z[mw.S_j[ee2]] > mw.z[mw.S_i[ee2]]){
										mw.z[mw.S_j[ee2]] = mw.z[mw.S_j[ee2]] - mw.b[mw.S_i[ee1]] / 2; 
									}else{
										mw.z[mw.S_j[ee2]] = mw.z[mw.S_j[ee2]] + mw.b[mw.S_i[ee1]] / 2;    
									} 
								}
								else if (Math.Abs(mw.y[mw.S_j[ee2]]-mw.y[mw.S_i[ee2]]) > 0.0001 && Math.Abs(mw.z[mw.S_j[ee2]]-mw.z[mw.S_i[ee2]]) > 0.0001 )
								{
									if(mw.y[mw.S_j[ee2]] > mw.y[mw.S_i[ee2]]){
										mw.y[mw.S_j[ee2]] = mw.y[mw.S_j[ee2]] - mw.b[mw.S_i[ee1]] / 2; 
									}else{
										mw.y[mw.S_j[ee2]] = mw.y[mw.S_j[ee2]] + mw.b[mw.S_i[ee1]] / 2;    
									} 
									if(mw.z[mw.S_j[ee2]] > mw.z[mw.S_i[ee2]]){
										mw.z[mw.S_j[ee2]] = mw.z[mw.S_j[ee2]] - mw.b[mw.S_i[ee1]] / 2; 
									}else{
										mw.z[mw.S_j[ee2]] = mw.z[mw.S_j[ee2]] + mw.b[mw.S_i[ee1]] / 2;    
									} 
								}
								else if (Math.Abs(mw.x[mw.S_j[ee2]]-mw.x[mw.S_i[ee2]]) > 0.0001 )
								{
									mw.x[mw.S_j[ee2]] =  mw.x[mw.S_j[ee2]] - mw.b[mw.S_i[ee1]] /2;
								}
								else if (Math.Abs(mw.y[mw.S_j[ee2]]-mw.y[mw.S_i[ee2]]) > 0.0001){
									if (Math.Abs(mw.z[mw.S_i[ee1]]-mw.z[mw.S_j[ee1]]) > 0.0001){
										mw.y[mw.S_j[ee2]] =  mw.y[mw.S_j[ee2]] - mw.h[mw.S_i[ee1]]/2;
									}
									else{
										mw.y[mw.S_j[ee2]] =  mw.y[mw.S_j[ee2]] - mw.b[mw.S_i[ee1]]/2;
									}							
								}
								else if (Math.Abs(mw.z[mw.S_j[ee2]]-mw.z[mw.S_i[ee2]]) > 0.0001)
								{
									mw.z[mw.S_j[ee2]] =  mw.z[mw.S_j[ee2]] - mw.h[mw.S_i[ee1]]/2;
								}
								
								mw.SprInc++;
								mw.S_i[mw.SprInc]=mw.S_i[ee1];
								mw.S_j[mw.SprInc]=mw.S_j[ee2];
								mw.p1[mw.SprInc]=0;
								mw.p2[mw.SprInc]=0;
								mw.ParmID[mw.SprInc]=mw.Side_ParmID[mw.S_j[ee2]];
								mw.typ[mw.SprInc]=2;
								mw.EleInc++;
								mw.UnitID[mw.EleInc]=mw.UnitID[mw.S_j[ee2]];
								mw.x[mw.EleInc]=mw.x[mw.S_j[ee2]];
								mw.y[mw.EleInc]=mw.y[mw.S_j[ee2]];
								mw.z[mw.EleInc]=mw.z[mw.S_j[ee2]];
								mw.b[mw.EleInc]=mw.b[mw.S_j[ee2]];
								mw.h[mw.EleInc]=mw.h[mw.S_j[ee2]];
								mw.mg[mw.EleInc]=mw.mg[mw.S_j[ee2]];
								mw.SprInc++;
								mw.S_i[mw.SprInc]=mw.S_j[ee2];
								mw.S_j[mw.SprInc]=mw.EleInc;
								mw.p1[mw.SprInc]=0;
								mw.p2[mw.SprInc]=mw.SprInc-1;
								mw.ParmID[mw.SprInc]=mw.Side_ParmID[mw.S_j[ee2]]+100;
								mw.typ[mw.SprInc]=3;
								mw.S_j[ee2]=mw.EleInc;
							}
						}
					}
				}
				// Repeat of the block above for ee1's end node when its p2 is 1; the message then
				// prints the end node's position. Some shifts here take b or h from S_j[ee1]
				// instead of S_i[ee1]; flm gives both nodes of a member the same values.
				if(mw.p2[ee1] == 1 && mw.typ[ee1]==1 && mw.p1[ee1] != 2) {
					for(int ee2=1;ee2<SprOrg+1;ee2++){
						lx = Math.Sqrt((mw.x[mw.S_j[ee1]]-mw.x[mw.S_i[ee2]])*(mw.x[mw.S_j[ee1]]-mw.x[mw.S_i[ee2]])+(mw.y[mw.S_j[ee1]]-mw.y[mw.S_i[ee2]])*(mw.y[mw.S_j[ee1]]-mw.y[mw.S_i[ee2]])+(mw.z[mw.S_j[ee1]]-mw.z[mw.S_i[ee2]])*(mw.z[mw.S_j[ee1]]-mw.z[mw.S_i[ee2]]));
						mx = Math.Sqrt((mw.x[mw.S_j[ee1]]-mw.x[mw.S_j[ee2]])*(mw.x[mw.S_j[ee1]]-mw.x[mw.S_j[ee2]])+(mw.y[mw.S_j[ee1]]-mw.y[mw.S_j[ee2]])*(mw.y[mw.S_j[ee1]]-mw.y[mw.S_j[ee2]])+(mw.z[mw.S_j[ee1]]-mw.z[mw.S_j[ee2]])*(mw.z[mw.S_j[ee1]]-mw.z[mw.S_j[ee2]]));
						if(Math.Abs(lx) < 0.0001 && ee1 != ee2 && mw.UnitID[mw.S_j[ee1]] != mw.UnitID[mw.S_i[ee2]] && mw.typ[ee2] == 1 && mw.p1[ee2] != 2){
							if(mw.p1[ee2] == 1){
								MessageBox.Show("Error: A joint of both frame edge have 1 property, line: "+ee1 +" (x:"+mw.x[mw.S_j[ee1]] + " y:" + mw.y[mw.S_j[ee1]] + " z:"+ mw.z[mw.S_j[ee1]] + ")");
							}else{
								if (Math.Abs(mw.x[mw.S_j[ee2]]-mw.x[mw.S_i[ee2]]) > 0.0001 && Math.Abs(mw.z[mw.S_j[ee2]]-mw.z[mw.S_i[ee2]]) > 0.0001 )
								{
									if(mw.x[mw.S_i[ee2]] > mw.x[mw.S_j[ee2]]){
										mw.x[mw.S_i[ee2]] = mw.x[mw.S_i[ee2]] - mw.b[mw.S_i[ee1]] / 2; 
									}else{
										mw.x[mw.S_i[ee2]] = mw.x[mw.S_i[ee2]] + mw.b[mw.S_i[ee1]] / 2;    
									} 
									if(mw.z[mw.S_i[ee2]] > mw.z[mw.S_j[ee2]]){
										mw.z[mw.S_i[ee2]] = mw.z[mw.S_i[ee2]] - mw.b[mw.S_i[ee1]] / 2; 
									}else{
										mw.z[mw.S_i[ee2]] = mw.z[mw.S_i[ee2]] + mw.b[mw.S_i[ee1]] / 2;    
									} 
								}
								else if (Math.Abs(mw.y[mw.S_j[ee2]]-mw.y[mw.S_i[ee2]]) > 0.0001 && Math.Abs(mw.z[mw.S_j[ee2]]-mw.z[mw.S_i[ee2]]) > 0.0001 )
								{
									if(mw.y[mw.S_i[ee2]] > mw.y[mw.S_j[ee2]]){
										mw.y[mw.S_i[ee2]] = mw.y[mw.S_i[ee2]] - mw.b[mw.S_i[ee1]] / 2; 
									}else{
										mw.y[mw.S_i[ee2]] = mw.y[mw.S_i[ee2]] + mw.b[mw.S_i[ee1]] / 2;    
									} 
									if(mw.z[mw.S_i[ee2]] > mw.z[mw.S_j[ee2]]){
										mw.z[mw.S_i[ee2]] = mw.z[mw.S_i[ee2]] - mw.b[mw.S_i[ee1]] / 2; 
									}else{
										mw.z[mw.S_i[ee2]] = mw.z[mw.S_i[ee2]] + mw.b[mw.S_i[ee1]] / 2;    
									} 
								}
								else if (Math.Abs(mw.x[mw.S_j[ee2]]-mw.x[mw.S_i[ee2]]) > 0.0001 )
								{
									mw.x[mw.S_i[ee2]] =  mw.x[mw.S_i[ee2]] + mw.b[mw.S_j[ee1]] /2;
								}
								else if (Math.Abs(mw.y[mw.S_j[ee2]]-mw.y[mw.S_i[ee2]]) > 0.0001){
									if (Math.Abs(mw.z[mw.S_i[ee1]]-mw.z[mw.S_j[ee1]]) > 0.0001){
										mw.y[mw.S_i[ee2]] =  mw.y[mw.S_i[ee2]] + mw.h[mw.S_j[ee1]]/2;
									}
									else{
										mw.y[mw.S_i[ee2]] =  mw.y[mw.S_i[ee2]] + mw.b[mw.S_j[ee1]]/2;
									}
								}
								else if (Math.Abs(mw.z[mw.S_j[ee2]]-mw.z[mw.S_i[ee2]]) > 0.0001)
								{
									mw.z[mw.S_i[ee2]] = mw.z[mw.S_i[ee2]] + mw.h[mw.S_j[ee1]] /2;
								}
								mw.SprInc++;
								mw.S_i[mw.SprInc] = mw.S_j[ee1];
								mw.S_j[mw.SprInc]=mw.S_i[ee2];
								mw.p1[mw.SprInc]=0;
								mw.p2[mw.SprInc]=0;
								mw.ParmID[mw.SprInc]=mw.Side_ParmID[mw.S_i[ee2]];
								mw.typ[mw.SprInc]=2;
								mw.EleInc++;
								mw.UnitID[mw.EleInc]=mw.UnitID[mw.S_i[ee2]];
								mw.x[mw.EleInc]=mw.x[mw.S_i[ee2]];
								mw.y[mw.EleInc]=mw.y[mw.S_i[ee2]];
								mw.z[mw.EleInc]=mw.z[mw.S_i[ee2]];
								mw.b[mw.EleInc]=mw.b[mw.S_i[ee2]];
								mw.h[mw.EleInc]=mw.h[mw.S_i[ee2]];
								mw.mg[mw.EleInc]=mw.mg[mw.S_i[ee2]];
								mw.SprInc++;
								mw.S_i[mw.SprInc]=mw.S_i[ee2];
								mw.S_j[mw.SprInc]=mw.EleInc;
								mw.p1[mw.SprInc]=0;
								mw.p2[mw.SprInc]=mw.SprInc-1;
								mw.ParmID[mw.SprInc]=mw.Side_ParmID[mw.S_i[ee2]]+100;
								mw.typ[mw.SprInc]=3;
								mw.S_i[ee2]=mw.EleInc;
							}
						}else if(Math.Abs(mx) < 0.0001 && ee1 != ee2 && mw.UnitID[mw.S_j[ee1]] != mw.UnitID[mw.S_j[ee2]] && mw.typ[ee2] == 1 && mw.p1[ee2] != 2){
							if(mw.p2[ee2] == 1){
								MessageBox.Show("Error: A joint of both frame edge have 1 property, line: "+ee1 +" (x:"+mw.x[mw.S_j[ee1]] + " y:" + mw.y[mw.S_j[ee1]] + " z:"+ mw.z[mw.S_j[ee1]] + ")");
							}else{
								if (Math.Abs(mw.x[mw.S_j[ee2]]-mw.x[mw.S_i[ee2]]) > 0.0001 && Math.Abs(mw.z[mw.S_j[ee2]]-mw.z[mw.S_i[ee2]]) > 0.0001 )
								{
									if(mw.x[mw.S_j[ee2]] > mw.x[mw.S_i[ee2]]){
										mw.x[mw.S_j[ee2]] = mw.x[mw.S_j[ee2]] - mw.b[mw.S_i[ee1]] / 2; 
									}else{
										mw.x[mw.S_j[ee2]] = mw.x[mw.S_j[ee2]] + mw.b[mw.S_i[ee1]] / 2;    
									} 
									if(mw.z[mw.S_j[ee2]] > mw.z[mw.S_i[ee2]]){
										mw.z[mw.S_j[ee2]] = mw.z[mw.S_j[ee2]] - mw.b[mw.S_i[ee1]] / 2; 
									}else{
										mw.z[mw.S_j[ee2]] = mw.z[mw.S_j[ee2]] + mw.b[mw.S_i[ee1]] / 2;    
									} 
								}
								else if (Math.Abs(mw.y[mw.S_j[ee2]]-mw.y[mw.S_i[ee2]]) > 0.0001 && Math.Abs(mw.z[mw.S_j[ee2]]-mw.z[mw.S_i[ee2]]) > 0.0001 )
								{
									if(mw.y[mw.S_j[ee2]] > mw.y[mw.S_i[ee2]]){
										mw.y[mw.S_j[ee2]] = mw.y[mw.S_j[ee2]] - mw.b[mw.S_i[ee1]] / 2; 
									}else{
										mw.y[mw.S_j[ee2]] = mw.y[mw.S_j[ee2]] + mw.b[mw.S_i[ee1]] / 2;    
									} 
									if(mw.z[mw.S_j[ee2]] > mw.z[mw.S_i[ee2]]){
										mw.z[mw.S_j[ee2]] = mw.z[mw.S_j[ee2]] - mw.b[mw.S_i[ee1]] / 2; 
									}else{
										mw.z[mw.S_j[ee2]] = mw.z[mw.S_j[ee2]] + mw.b[mw.S_i[ee1]] / 2;    
									} 
								}
								else if (Math.Abs(mw.x[mw.S_j[ee2]]-mw.x[mw.S_i[ee2]]) > 0.0001 )
								{
									mw.x[mw.S_j[ee2]] =  mw.x[mw.S_j[ee2]] - mw.b[mw.S_j[ee1]] /2;
								}
								else if (Math.Abs(mw.y[mw.S_j[ee2]]-mw.y[mw.S_i[ee2]]) > 0.0001){
									if (Math.Abs(mw.z[mw.S_i[ee1]]-mw.z[mw.S_j[ee1]]) > 0.0001){
										mw.y[mw.S_j[ee2]] =  mw.y[mw.S_j[ee2]] - mw.h[mw.S_j[ee1]]/2;
									}
									else{
										mw.y[mw.S_j[ee2]] =  mw.y[mw.S_j[ee2]] - mw.b[mw.S_j[ee1]]/2;
									}							
								}
								else if (Math.Abs(mw.z[mw.S_j[ee2]]-mw.z[mw.S_i[ee2]]) > 0.0001)
								{
									mw.z[mw.S_j[ee2]] =  mw.z[mw.S_j[ee2]] - mw.h[mw.S_j[ee1]]/2;
								}
								
								mw.SprInc++;
								mw.S_i[mw.SprInc]=mw.S_j[ee1];
								mw.S_j[mw.SprInc]=mw.S_j[ee2];
								mw.p1[mw.SprInc]=0;
								mw.p2[mw.SprInc]=0;
								mw.ParmID[mw.SprInc]=mw.Side_ParmID[mw.S_j[ee2]];
								mw.typ[mw.SprInc]=2;
								mw.EleInc++;
								mw.UnitID[mw.EleInc]=mw.UnitID[mw.S_j[ee2]];
								mw.x[mw.EleInc]=mw.x[mw.S_j[ee2]];
								mw.y[mw.EleInc]=mw.y[mw.S_j[ee2]];
								mw.z[mw.EleInc]=mw.z[mw.S_j[ee2]];
								mw.b[mw.EleInc]=mw.b[mw.S_j[ee2]];
								mw.h[mw.EleInc]=mw.h[mw.S_j[ee2]];
								mw.mg[mw.EleInc]=mw.mg[mw.S_j[ee2]];
								mw.SprInc++;
								mw.S_i[mw.SprInc]=mw.S_j[ee2];
								mw.S_j[mw.SprInc]=mw.EleInc;
								mw.p1[mw.SprInc]=0;
								mw.p2[mw.SprInc]=mw.SprInc-1;
								mw.ParmID[mw.SprInc]=mw.Side_ParmID[mw.S_j[ee2]]+100;
								mw.typ[mw.SprInc]=3;
								mw.S_j[ee2]=mw.EleInc;
							}
						}
					}
				}
			}
			// Both snapshots now cover everything added by joint.
			SprOrg=mw.SprInc;EleOrg=mw.EleInc;
			
			//重量をボルトと同じにする
			int[] GanwoNum;
			// GanwoNum collects the node indices of one unit; with EleInc + 1 slots it can hold
			// every node.
			GanwoNum = new int[mw.EleInc+1];
			kkk1=0;
			minx=0;
			// For each unit, minx ends up with the mg of the unit's highest-numbered node and kkk1
			// with its node count, and every node of the unit then gets minx/kkk1. When nodes come
			// only from flm and joint, each node copies its unit's mg, so the member line's value
			// is split evenly: three nodes holding 0.3 each end with 0.1. A unit with no nodes
			// leaves kkk1 at 0 and skips the division.
			for(int ee1=1;ee1<unit_number+1;ee1++)
			{
				
				kkk1=0;
				for(int ii=1;ii<mw.EleInc+1;ii++)
				{
					if(mw.UnitID[ii]==ee1)
					{
						minx=mw.mg[ii];
						kkk1++;
						GanwoNum[kkk1]=ii;
						
					}
				
				}
				for(int ii=1;ii<kkk1+1;ii++)
				{
					mw.mg[GanwoNum[ii]]=minx/kkk1;
				}
				
			}
		}
		
		///<summary>
		///壁ファイルを読み込む
		///</summary>
		public static void wall(string wall_file)
		{
			// Reads one panel per line: two corner points in fields 0–5, ParmID in field 6 and an
			// optional flag in field 7. Each line adds typ-5 links whose ends are found by
			// searching all nodes for matching coordinates; when several nodes match, the highest
			// index wins because later matches overwrite, and when none matches the slot keeps its
			// earlier values.
			string[] data;
			int i23;
			double dd1,dd2,dd3,dd4,dd5,dd6;
			int ddd,ff;
			// frag is declared outside the loop, so a line with exactly 7 fields keeps the flag of
			// the last line that had one, or 1 before any such line.
			int frag=1;
			System.IO.StreamReader wall = new System.IO.StreamReader(wall_file, System.Text.Encoding.Default);
			ff=0;
			while(wall.Peek() > -1)
			{
				ff++;
				string act_data = wall.ReadLine();
				data = act_data.Split(new char[]{','});
				if(data[0].ToCharArray()[0]=='#')
				{
					act_data = wall.ReadLine();
					data = act_data.Split(new char[]{','});
				}
				if(data.Length<7)
				{
					MessageBox.Show("[wall] File Read Error Line:"+ff);
				}
				else
				{
					// Reserve two link slots, SprInc-1 and SprInc, for the panel's diagonals; ddd
					// records whether the vertical branch below has already reserved two more.
					mw.SprInc+=2;ddd=0;
					if(data.Length>7)
					{
						dd1=double.Parse(data[0]);dd2=double.Parse(data[1]);dd3=double.Parse(data[2]);
						dd4=double.Parse(data[3]);dd5=double.Parse(data[4]);dd6=double.Parse(data[5]);
						if(data[7]=="")
						{
							frag=1;
						}
						else
						{
							frag=int.Parse(data[7]);
						}
					}
					else
					{
						dd1=double.Parse(data[0]);dd2=double.Parse(data[1]);dd3=double.Parse(data[2]);
						dd4=double.Parse(data[3]);dd5=double.Parse(data[4]);dd6=double.Parse(data[5]);
					}
					for(i23=1;i23<mw.EleInc+1;i23++)
					{
						// Branch on the panel's shape, each difference compared with 0.000001: z
						// differs and both x and y differ uses frag; z differs with x or y equal
						// uses the near-corner search; equal z is handled as a horizontal panel.
						if((dd3-dd6)<-0.000001 ||0.000001<(dd3-dd6))
						{
							// Both x and y differ, so the two points do not fix the other diagonal
							// and frag picks it. With point 1 as fields 0–2 and point 2 as fields
							// 3–5: frag 1 links (x2,y2,z1) to (x1,y1,z2), frag 2 links (x2,y1,z1)
							// to (x1,y2,z2), frag 3 links (x1,y2,z1) to (x2,y1,z2). The first
							// diagonal always runs point 1 to point 2. Ends found here get code 2
							// in p1 and p2; any other frag adds nothing.
							if(((dd1-dd4)<-0.000001 ||0.000001<(dd1-dd4))&&((dd2-dd5)<-0.000001 ||0.000001<(dd2-dd5)))			
							{
								if (frag==1)
								{
									if((dd1-mw.x[i23])*(dd1-mw.x[i23])+(dd2-mw.y[i23])*(dd2-mw.y[i23])+(dd3-mw.z[i23])*(dd3-mw.z[i23])<0.000001)
									{
										mw.S_i[mw.SprInc-1]=i23;
										mw.p1[mw.SprInc-1]=2;
										mw.ParmID[mw.SprInc-1]=int.Parse(data[6]);
										mw.typ[mw.SprInc-1]=5;
									}
									if((dd4-mw.x[i23])*(dd4-mw.x[i23])+(dd5-mw.y[i23])*(dd5-mw.y[i23])+(dd6-mw.z[i23])*(dd6-mw.z[i23])<0.000001)
									{
										mw.S_j[mw.SprInc-1]=i23;
										mw.p2[mw.SprInc-1]=2;
									}
									if((dd4-mw.x[i23])*(dd4-mw.x[i23])+(dd5-mw.y[i23])*(dd5-mw.y[i23])+(dd3-mw.z[i23])*(dd3-mw.z[i23])<0.000001)
									{
										mw.S_i[mw.SprInc]=i23;
										mw.p1[mw.SprInc]=2;
										mw.ParmID[mw.SprInc]=int.Parse(data[6]);
										mw.typ[mw.SprInc]=5;
									}
									if((dd1-mw.x[i23])*(dd1-mw.x[i23])+(dd2-mw.y[i23])*(dd2-mw.y[i23])+(dd6-mw.z[i23])*(dd6-mw.z[i23])<0.000001)
									{
										mw.S_j[mw.SprInc]=i23;
										mw.p2[mw.SprInc]=2;
									}
								}
								else if (frag==2)
								{
									if((dd1-mw.x[i23])*(dd1-mw.x[i23])+(dd2-mw.y[i23])*(dd2-mw.y[i23])+(dd3-mw.z[i23])*(dd3-mw.z[i23])<0.000001)
									{
										mw.S_i[mw.SprInc-1]=i23;
										mw.p1[mw.SprInc-1]=2;
										mw.ParmID[mw.SprInc-1]=int.Parse(data[6]);
										mw.typ[mw.SprInc-1]=5;
									}
									if((dd4-mw.x[i23])*(dd4-mw.x[i23])+(dd5-mw.y[i23])*(dd5-mw.y[i23])+(dd6-mw.z[i23])*(dd6-mw.z[i23])<0.000001)
									{
										mw.S_j[mw.SprInc-1]=i23;
										mw.p2[mw.SprInc-1]=2;
									}
									if((dd4-mw.x[i23])*(dd4-mw.x[i23])+(dd2-mw.y[i23])*(dd2-mw.y[i23])+(dd3-mw.z[i23])*(dd3-mw.z[i23])<0.000001)
									{
										mw.S_i[mw.SprInc]=i23;
										mw.p1[mw.SprInc]=2;
										mw.ParmID[mw.SprInc]=int.Parse(data[6]);
										mw.typ[mw.SprInc]=5;
									}
									if((dd1-mw.x[i23])*(dd1-mw.x[i23])+(dd5-mw.y[i23])*(dd5-mw.y[i23])+(dd6-mw.z[i23])*(dd6-mw.z[i23])<0.000001)
									{
										mw.S_j[mw.SprInc]=i23;
										mw.p2[mw.SprInc]=2;
									}
								}
								else if (frag==3)
								{
									if((dd1-mw.x[i23])*(dd1-mw.x[i23])+(dd2-mw.y[i23])*(dd2-mw.y[i23])+(dd3-mw.z[i23])*(dd3-mw.z[i23])<0.000001)
									{
										mw.S_i[mw.SprInc-1]=i23;
										mw.p1[mw.SprInc-1]=2;
										mw.ParmID[mw.SprInc-1]=int.Parse(data[6]);
										mw.typ[mw.SprInc-1]=5;
									}
									if((dd4-mw.x[i23])*(dd4-mw.x[i23])+(dd5-mw.y[i23])*(dd5-mw.y[i23])+(dd6-mw.z[i23])*(dd6-mw.z[i23])<0.000001)
									{
										mw.S_j[mw.SprInc-1]=i23;
										mw.p2[mw.SprInc-1]=2;
									}
									if((dd1-mw.x[i23])*(dd1-mw.x[i23])+(dd5-mw.y[i23])*(dd5-mw.y[i23])+(dd3-mw.z[i23])*(dd3-mw.z[i23])<0.000001)
									{
										mw.S_i[mw.SprInc]=i23;
										mw.p1[mw.SprInc]=2;
										mw.ParmID[mw.SprInc]=int.Parse(data[6]);
										mw.typ[mw.SprInc]=5;
									}
									if((dd4-mw.x[i23])*(dd4-mw.x[i23])+(dd2-mw.y[i23])*(dd2-mw.y[i23])+(dd6-mw.z[i23])*(dd6-mw.z[i23])<0.000001)
									{
										mw.S_j[mw.SprInc]=i23;
										mw.p2[mw.SprInc]=2;
									}
								}
							}
							else
							{
								// Vertical panel in an axis-aligned plane. A bottom corner matches
								// a node at the same x and y lying more than 0.000001 and less
								// than 0.2 above z1, a top corner one lying that far below z2;
								// failing that, a node exactly at the corner matches when x or y
								// differs. The first match reserves two more slots: SprInc-3 is
								// the bottom edge, SprInc-2 the top edge, SprInc-1 the diagonal up
								// from point 1's x and y, SprInc the diagonal up from point 2's.
								if((dd1-mw.x[i23])*(dd1-mw.x[i23])+(dd2-mw.y[i23])*(dd2-mw.y[i23])<0.0000001 &&  mw.z[i23]-dd3>0.000001 && mw.z[i23]-dd3<0.2)
								{
									if(ddd==0){mw.SprInc+=2;}
									ddd=1;
									mw.S_i[mw.SprInc-1]=i23;
									mw.p1[mw.SprInc-1]=0;
									mw.ParmID[mw.SprInc-1]=int.Parse(data[6]);
									mw.typ[mw.SprInc-1]=5;
								}
								else if(((dd1-dd4)<-0.000001 ||0.000001<(dd1-dd4)) && (dd1-mw.x[i23])*(dd1-mw.x[i23])+(dd3-mw.z[i23])*(dd3-mw.z[i23])
									+(dd2-mw.y[i23])*(dd2-mw.y[i23])<0.0000001)
								{
									if(ddd==0){mw.SprInc+=2;}
									ddd=1;
									mw.S_i[mw.SprInc-1]=i23;
									mw.p1[mw.SprInc-1]=0;
									mw.ParmID[mw.SprInc-1]=int.Parse(data[6]);
									mw.typ[mw.SprInc-1]=5;
								}
								else if(((dd2-dd5)<-0.000001 ||0.000001<(dd2-dd5)) && (dd1-mw.x[i23])*(dd1-mw.x[i23])+(dd3-mw.z[i23])*(dd3-mw.z[i23])
									+(dd2-mw.y[i23])*(dd2-mw.y[i23])<0.0000001)
								{
									if(ddd==0){mw.SprInc+=2;}
									ddd=1;
									mw.S_i[mw.SprInc-1]=i23;
									mw.p1[mw.SprInc-1]=0;
									mw.ParmID[mw.SprInc-1]=int.Parse(data[6]);
									mw.typ[mw.SprInc-1]=5;
								}

								// End of the SprInc-1 diagonal: a node at point 2's x and y less
								// than 0.2 below z2, or exactly at point 2. Example: points
								// (0,0,0) and (0.91,0,2.73) with nodes at (0,0,0.1) and
								// (0.91,0,2.6) put this diagonal between those two nodes.
								if((dd4-mw.x[i23])*(dd4-mw.x[i23])+(dd5-mw.y[i23])*(dd5-mw.y[i23])<0.0000001 && dd6-mw.z[i23]>0.000001 && dd6-mw.z[i23]<0.2)
								{
									if(ddd==0){mw.SprInc+=2;}
									ddd=1;
									mw.S_j[mw.SprInc-1]=i23;
									mw.p2[mw.SprInc-1]=0;
								}
								else if(((dd1-dd4)<-0.000001 || 0.000001<(dd1-dd4)) && (dd4-mw.x[i23])*(dd4-mw.x[i23])+(dd6-mw.z[i23])*(dd6-mw.z[i23])
									+(dd5-mw.y[i23])*(dd5-mw.y[i23])<0.0000001)
								{
									if(ddd==0){mw.SprInc+=2;}
									ddd=1;
									mw.S_j[mw.SprInc-1]=i23;
									mw.p2[mw.SprInc-1]=0;
								}
								else if(((dd2-dd5)<-0.000001 || 0.000001<(dd2-dd5)) && (dd4-mw.x[i23])*(dd4-mw.x[i23])+(dd6-mw.z[i23])*(dd6-mw.z[i23])
									+(dd5-mw.y[i23])*(dd5-mw.y[i23])<0.0000001)
								{
									if(ddd==0){mw.SprInc+=2;}
									ddd=1;
									mw.S_j[mw.SprInc-1]=i23;
									mw.p2[mw.SprInc-1]=0;
								}

								// Start of the SprInc diagonal at point 2's x and y near z1; its
								// end, below, is at point 1's x and y near z2.
								if((dd4-mw.x[i23])*(dd4-mw.x[i23])+(dd5-mw.y[i23])*(dd5-mw.y[i23])<0.0000001 && mw.z[i23]-dd3>0.000001 && mw.z[i23]-dd3<0.2)
								{
									if(ddd==0){mw.SprInc+=2;}
									ddd=1;
									mw.S_i[mw.SprInc]=i23;
									mw.p1[mw.SprInc]=0;
									mw.ParmID[mw.SprInc]=int.Parse(data[6]);
									mw.typ[mw.SprInc]=5;
								}
								else if(((dd1-dd4)<-0.000001 ||0.000001<(dd1-dd4)) && (dd4-mw.x[i23])*(dd4-mw.x[i23])+(dd3-mw.z[i23])*(dd3-mw.z[i23])
									+(dd5-mw.y[i23])*(dd5-mw.y[i23])<0.0000001)
								{
									if(ddd==0){mw.SprInc+=2;}
									ddd=1;
									mw.S_i[mw.SprInc]=i23;
									mw.p1[mw.SprInc]=0;
									mw.ParmID[mw.SprInc]=int.Parse(data[6]);
									mw.typ[mw.SprInc]=5;
								}
								else if(((dd2-dd5)<-0.000001 ||0.000001<(dd2-dd5)) && (dd4-mw.x[i23])*(dd4-mw.x[i23])+(dd3-mw.z[i23])*(dd3-mw.z[i23])
									+(dd5-mw.y[i23])*(dd5-mw.y[i23])<0.0000001)
								{
									if(ddd==0){mw.SprInc+=2;}
									ddd=1;
									mw.S_i[mw.SprInc]=i23;
									mw.p1[mw.SprInc]=0;
									mw.ParmID[mw.SprInc]=int.Parse(data[6]);
									mw.typ[mw.SprInc]=5;
								}
								if((dd1-mw.x[i23])*(dd1-mw.x[i23])+(dd2-mw.y[i23])*(dd2-mw.y[i23])<0.0000001 && dd6-mw.z[i23]>0.000001 && dd6-mw.z[i23]<0.2)
								{
									if(ddd==0){mw.SprInc+=2;}
									ddd=1;
									mw.S_j[mw.SprInc]=i23;
									mw.p2[mw.SprInc]=0;
								}
								else if(((dd1-dd4)<-0.000001 ||0.000001<(dd1-dd4)) &&(dd1-mw.x[i23])*(dd1-mw.x[i23])+(dd6-mw.z[i23])*(dd6-mw.z[i23])
									+(dd2-mw.y[i23])*(dd2-mw.y[i23])<0.0000001)
								{
									if(ddd==0){mw.SprInc+=2;}
									ddd=1;
									mw.S_j[mw.SprInc]=i23;
									mw.p2[mw.SprInc]=0;
								}
								else if(((dd2-dd5)<-0.000001 ||0.000001<(dd2-dd5)) && (dd1-mw.x[i23])*(dd1-mw.x[i23])+(dd6-mw.z[i23])*(dd6-mw.z[i23])
									+(dd2-mw.y[i23])*(dd2-mw.y[i23])<0.0000001)
								{
									if(ddd==0){mw.SprInc+=2;}
									ddd=1;
									mw.S_j[mw.SprInc]=i23;
									mw.p2[mw.SprInc]=0;
								}

								// Edge slots. Each test here repeats one made above for the same
								// node, so the extra slots already exist whenever these write.
								// SprInc-3 runs along the bottom from point 1's x and y to point
								// 2's, and SprInc-2 along the top from point 2's back to point
								// 1's; if no node matches at all, only the two original slots
								// exist and stay unset.
								if((dd1-mw.x[i23])*(dd1-mw.x[i23])+(dd2-mw.y[i23])*(dd2-mw.y[i23])<0.0000001 && mw.z[i23]-dd3>0.000001 && mw.z[i23]-dd3<0.2)
								{
									mw.S_i[mw.SprInc-3]=i23;
									mw.p1[mw.SprInc-3]=0;
									mw.ParmID[mw.SprInc-3]=int.Parse(data[6]);
									mw.typ[mw.SprInc-3]=5;
								}
								else if(((dd1-dd4)<-0.000001 || 0.000001<(dd1-dd4)) &&(dd1-mw.x[i23])*(dd1-mw.x[i23])+(dd3-mw.z[i23])*(dd3-mw.z[i23])
									+(dd2-mw.y[i23])*(dd2-mw.y[i23])<0.0000001)
								{
									mw.S_i[mw.SprInc-3]=i23;
									mw.p1[mw.SprInc-3]=0;
									mw.ParmID[mw.SprInc-3]=int.Parse(data[6]);
									mw.typ[mw.SprInc-3]=5;
								}
								else if(((dd2-dd5)<-0.000001 || 0.000001<(dd2-dd5)) && (dd1-mw.x[i23])*(dd1-mw.x[i23])+(dd3-mw.z[i23])*(dd3-mw.z[i23])
									+(dd2-mw.y[i23])*(dd2-mw.y[i23])<0.0000001)
								{
									mw.S_i[mw.SprInc-3]=i23;
									mw.p1[mw.SprInc-3]=0;
									mw.ParmID[mw.SprInc-3]=int.Parse(data[6]);
									mw.typ[mw.SprInc-3]=5;
								}

								if((dd4-mw.x[i23])*(dd4-mw.x[i23])+(dd5-mw.y[i23])*(dd5-mw.y[i23])<0.0000001 && mw.z[i23]-dd3>0.000001 && mw.z[i23]-dd3<0.2)
								{
									mw.S_j[mw.SprInc-3]=i23;
									mw.p1[mw.SprInc-3]=0;
								}
								else if(((dd1-dd4)<-0.000001 || 0.000001<(dd1-dd4)) &&(dd4-mw.x[i23])*(dd4-mw.x[i23])+(dd3-mw.z[i23])*(dd3-mw.z[i23])
									+(dd5-mw.y[i23])*(dd5-mw.y[i23])<0.0000001)
								{
									mw.S_j[mw.SprInc-3]=i23;
									mw.p1[mw.SprInc-3]=0;
								}
								else if(((dd2-dd5)<-0.000001 || 0.000001<(dd2-dd5)) && (dd4-mw.x[i23])*(dd4-mw.x[i23])+(dd3-mw.z[i23])*(dd3-mw.z[i23])
									+(dd5-mw.y[i23])*(dd5-mw.y[i23])<0.0000001)
								{
									mw.S_j[mw.SprInc-3]=i23;
									mw.p1[mw.SprInc-3]=0;
								}

								if((dd4-mw.x[i23])*(dd4-mw.x[i23])+(dd5-mw.y[i23])*(dd5-mw.y[i23])<0.0000001 && dd6-mw.z[i23]>0.000001 && dd6-mw.z[i23]<0.2)
								{
									mw.S_i[mw.SprInc-2]=i23;
									mw.p2[mw.SprInc-2]=0;
									mw.ParmID[mw.SprInc-2]=int.Parse(data[6]);
									mw.typ[mw.SprInc-2]=5;
								}
								else if(((dd1-dd4)<-0.000001 || 0.000001<(dd1-dd4))&&(dd4-mw.x[i23])*(dd4-mw.x[i23])+(dd5-mw.y[i23])*(dd5-mw.y[i23])
									+(dd6-mw.z[i23])*(dd6-mw.z[i23])<0.0000001)
								{
									mw.S_i[mw.SprInc-2]=i23;
									mw.p2[mw.SprInc-2]=0;
									mw.ParmID[mw.SprInc-2]=int.Parse(data[6]);
									mw.typ[mw.SprInc-2]=5;
								}
								else if(((dd2-dd5)<-0.000001 || 0.000001<(dd2-dd5)) && (dd4-mw.x[i23])*(dd4-mw.x[i23])+(dd5-mw.y[i23])*(dd5-mw.y[i23])
									+(dd6-mw.z[i23])*(dd6-mw.z[i23])<0.0000001)
								{
									mw.S_i[mw.SprInc-2]=i23;
									mw.p2[mw.SprInc-2]=0;
									mw.ParmID[mw.SprInc-2]=int.Parse(data[6]);
									mw.typ[mw.SprInc-2]=5;
								}

								if((dd1-mw.x[i23])*(dd1-mw.x[i23])+(dd2-mw.y[i23])*(dd2-mw.y[i23])<0.0000001 && dd6-mw.z[i23]>0.000001 && dd6-mw.z[i23]<0.2)
								{
									mw.S_j[mw.SprInc-2]=i23;
									mw.p2[mw.SprInc-2]=0;
								}
								else if(((dd1-dd4)<-0.000001 || 0.000001<(dd1-dd4)) &&(dd1-mw.x[i23])*(dd1-mw.x[i23])+(dd6-mw.z[i23])*(dd6-mw.z[i23])
									+(dd2-mw.y[i23])*(dd2-mw.y[i23])<0.0000001)
								{
									mw.S_j[mw.SprInc-2]=i23;
									mw.p2[mw.SprInc-2]=0;
								}
								else if(((dd2-dd5)<-0.000001 || 0.000001<(dd2-dd5)) && (dd1-mw.x[i23])*(dd1-mw.x[i23])+(dd6-mw.z[i23])*(dd6-mw.z[i23])
									+(dd2-mw.y[i23])*(dd2-mw.y[i23])<0.0000001)
								{
									mw.S_j[mw.SprInc-2]=i23;
									mw.p2[mw.SprInc-2]=0;
								}

							}
						}
						else
						{
						// Horizontal panel: exact corner matches only, with diagonals from point 1
						// to point 2 and from (x1,y2) to (x2,y1), both ends coded 0.
						if((dd1-mw.x[i23])*(dd1-mw.x[i23])+(dd2-mw.y[i23])*(dd2-mw.y[i23])+(dd3-mw.z[i23])*(dd3-mw.z[i23])<0.000001)
						{
							mw.S_i[mw.SprInc-1]=i23;
							mw.p1[mw.SprInc-1]=0;
							mw.ParmID[mw.SprInc-1]=int.Parse(data[6]);
							mw.typ[mw.SprInc-1]=5;
						}
						if((dd4-mw.x[i23])*(dd4-mw.x[i23])+(dd5-mw.y[i23])*(dd5-mw.y[i23])+(dd6-mw.z[i23])*(dd6-mw.z[i23])<0.000001)
						{
							mw.S_j[mw.SprInc-1]=i23;
							mw.p2[mw.SprInc-1]=0;
						}
						if((dd1-mw.x[i23])*(dd1-mw.x[i23])+(dd5-mw.y[i23])*(dd5-mw.y[i23])+(dd3-mw.z[i23])*(dd3-mw.z[i23])<0.000001)
						{
							mw.S_i[mw.SprInc]=i23;
							mw.p1[mw.SprInc]=0;
							mw.ParmID[mw.SprInc]=int.Parse(data[6]);
							mw.typ[mw.SprInc]=5;
						}
						if((dd4-mw.x[i23])*(dd4-mw.x[i23])+(dd2-mw.y[i23])*(dd2-mw.y[i23])+(dd6-mw.z[i23])*(dd6-mw.z[i23])<0.000001)
						{
							mw.S_j[mw.SprInc]=i23;
							mw.p2[mw.SprInc]=0;
						}
						}
					}
				}
			}
			wall.Close();
		}

		///<summary>
		///ダンパーファイルを読み込む
		///</summary>
		public static void damper(string damper_file)
		{
			// Reads damper lines: corners in fields 0–5, ParmID in field 6 and the link type in
			// field 7, which is stored as typ unchanged. Ends use the same near-corner search as
			// wall's vertical case: a node at the corner's x and y just above z1 or just below z2,
			// within 0.2, otherwise an exact match when x or y differs.
			string[] data;
			int i23;
			double dd1,dd2,dd3,dd4,dd5,dd6;
			int ddd,ff;
			System.IO.StreamReader wall = new System.IO.StreamReader(damper_file, System.Text.Encoding.Default);
			ff=0;
			while(wall.Peek() > -1)
			{
				ff++;
				string act_data = wall.ReadLine();
				data = act_data.Split(new char[]{','});
				if(data[0].ToCharArray()[0]=='#')
				{
					act_data = wall.ReadLine();
					data = act_data.Split(new char[]{','});
				}
				if(data.Length<8)
				{
					MessageBox.Show("[damper] File Read Error Line:"+ff);
				}
				else
				{
					dd1=double.Parse(data[0]);dd2=double.Parse(data[1]);dd3=double.Parse(data[2]);
					dd4=double.Parse(data[3]);dd5=double.Parse(data[4]);dd6=double.Parse(data[5]);
					// Types 501 and 503 get a crossed pair: two slots are reserved at once, two
					// more on the first match, and the two diagonals go to the last two, laid out
					// as in wall's vertical case. Any other type gets a single link from point 1
					// to point 2.
					if(int.Parse(data[7])==501 || int.Parse(data[7])==503)
					{
					mw.SprInc+=2;
					ddd=0;
					
					for(i23=1;i23<mw.EleInc+1;i23++)
					{
						if((dd1-mw.x[i23])*(dd1-mw.x[i23])+(dd2-mw.y[i23])*(dd2-mw.y[i23])<0.0000001 && mw.z[i23]-dd3>0.000001 && mw.z[i23]-dd3<0.2)
						{
							if(ddd==0){mw.SprInc+=2;}
							ddd=1;
							mw.S_i[mw.SprInc-1]=i23;
							mw.p1[mw.SprInc-1]=0;
							mw.ParmID[mw.SprInc-1]=int.Parse(data[6]);
							mw.typ[mw.SprInc-1]=int.Parse(data[7]);
						}
						else if(((dd1-dd4)<-0.000001 ||0.000001<(dd1-dd4)) && (dd1-mw.x[i23])*(dd1-mw.x[i23])+(dd3-mw.z[i23])*(dd3-mw.z[i23])
							+(dd2-mw.y[i23])*(dd2-mw.y[i23])<0.0000001)
						{
							if(ddd==0){mw.SprInc+=2;}
							ddd=1;
							mw.S_i[mw.SprInc-1]=i23;
							mw.p1[mw.SprInc-1]=0;
							mw.ParmID[mw.SprInc-1]=int.Parse(data[6]);
							mw.typ[mw.SprInc-1]=int.Parse(data[7]);
						}
						else if(((dd2-dd5)<-0.000001 ||0.000001<(dd2-dd5)) && (dd1-mw.x[i23])*(dd1-mw.x[i23])+(dd3-mw.z[i23])*(dd3-mw.z[i23])
							+(dd2-mw.y[i23])*(dd2-mw.y[i23])<0.0000001)
						{
							if(ddd==0){mw.SprInc+=2;}
							ddd=1;
							mw.S_i[mw.SprInc-1]=i23;
							mw.p1[mw.SprInc-1]=0;
							mw.ParmID[mw.SprInc-1]=int.Parse(data[6]);
							mw.typ[mw.SprInc-1]=int.Parse(data[7]);
						}

						if((dd4-mw.x[i23])*(dd4-mw.x[i23])+(dd5-mw.y[i23])*(dd5-mw.y[i23])<0.0000001 && dd6-mw.z[i23]>0.000001 && dd6-mw.z[i23]<0.2)
						{
							if(ddd==0){mw.SprInc+=2;}
							ddd=1;
							mw.S_j[mw.SprInc-1]=i23;
							mw.p2[mw.SprInc-1]=0;
						}
						else if(((dd1-dd4)<-0.000001 || 0.000001<(dd1-dd4)) && (dd4-mw.x[i23])*(dd4-mw.x[i23])+(dd6-mw.z[i23])*(dd6-mw.z[i23])
							+(dd5-mw.y[i23])*(dd5-mw.y[i23])<0.0000001)
						{
							if(ddd==0){mw.SprInc+=2;}
							ddd=1;
							mw.S_j[mw.SprInc-1]=i23;
							mw.p2[mw.SprInc-1]=0;
						}
						else if(((dd2-dd5)<-0.000001 || 0.000001<(dd2-dd5)) && (dd4-mw.x[i23])*(dd4-mw.x[i23])+(dd6-mw.z[i23])*(dd6-mw.z[i23])
							+(dd5-mw.y[i23])*(dd5-mw.y[i23])<0.0000001)
						{
							if(ddd==0){mw.SprInc+=2;}
							ddd=1;
							mw.S_j[mw.SprInc-1]=i23;
							mw.p2[mw.SprInc-1]=0;
						}

						if((dd4-mw.x[i23])*(dd4-mw.x[i23])+(dd5-mw.y[i23])*(dd5-mw.y[i23])<0.0000001 && mw.z[i23]-dd3>0.000001 && mw.z[i23]-dd3<0.2)
						{
							if(ddd==0){mw.SprInc+=2;}
							ddd=1;
							mw.S_i[mw.SprInc]=i23;
							mw.p1[mw.SprInc]=0;
							mw.ParmID[mw.SprInc]=int.Parse(data[6]);
							mw.typ[mw.SprInc]=int.Parse(data[7]);
						}
						else if(((dd1-dd4)<-0.000001 ||0.000001<(dd1-dd4)) && (dd4-mw.x[i23])*(dd4-mw.x[i23])+(dd3-mw.z[i23])*(dd3-mw.z[i23])
							+(dd5-mw.y[i23])*(dd5-mw.y[i23])<0.0000001)
						{
							if(ddd==0){mw.SprInc+=2;}
							ddd=1;
							mw.S_i[mw.SprInc]=i23;
							mw.p1[mw.SprInc]=0;
							mw.ParmID[mw.SprInc]=int.Parse(data[6]);
							mw.typ[mw.SprInc]=int.Parse(data[7]);
						}
						else if(((dd2-dd5)<-0.000001 ||0.000001<(dd2-dd5)) && (dd4-mw.x[i23])*(dd4-mw.x[i23])+(dd3-mw.z[i23])*(dd3-mw.z[i23])
							+(dd5-mw.y[i23])*(dd5-mw.y[i23])<0.0000001)
						{
							if(ddd==0){mw.SprInc+=2;}
							ddd=1;
							mw.S_i[mw.SprInc]=i23;
							mw.p1[mw.SprInc]=0;
							mw.ParmID[mw.SprInc]=int.Parse(data[6]);
							mw.typ[mw.SprInc]=int.Parse(data[7]);
						}
						if((dd1-mw.x[i23])*(dd1-mw.x[i23])+(dd2-mw.y[i23])*(dd2-mw.y[i23])<0.0000001 && dd6-mw.z[i23]>0.000001 && dd6-mw.z[i23]<0.2)
						{
							if(ddd==0){mw.SprInc+=2;}
							ddd=1;
							mw.S_j[mw.SprInc]=i23;
							mw.p2[mw.SprInc]=0;
						}
						else if(((dd1-dd4)<-0.000001 ||0.000001<(dd1-dd4)) &&(dd1-mw.x[i23])*(dd1-mw.x[i23])+(dd6-mw.z[i23])*(dd6-mw.z[i23])
							+(dd2-mw.y[i23])*(dd2-mw.y[i23])<0.0000001)
						{
							if(ddd==0){mw.SprInc+=2;}
							ddd=1;
							mw.S_j[mw.SprInc]=i23;
							mw.p2[mw.SprInc]=0;
						}
						else if(((dd2-dd5)<-0.000001 ||0.000001<(dd2-dd5)) && (dd1-mw.x[i23])*(dd1-mw.x[i23])+(dd6-mw.z[i23])*(dd6-mw.z[i23])
							+(dd2-mw.y[i23])*(dd2-mw.y[i23])<0.0000001)
						{
							if(ddd==0){mw.SprInc+=2;}
							ddd=1;
							mw.S_j[mw.SprInc]=i23;
							mw.p2[mw.SprInc]=0;
						}
					}
					}
					else
					{
					// Single link: one slot, starting near point 1's bottom and ending near point
					// 2's top; ParmID and typ are written only when a start node matches.
					mw.SprInc++;
					for(i23=1;i23<mw.EleInc+1;i23++)
					{
						if((dd1-mw.x[i23])*(dd1-mw.x[i23])+(dd2-mw.y[i23])*(dd2-mw.y[i23])<0.0000001 && mw.z[i23]-dd3>0.000001 && mw.z[i23]-dd3<0.2)
						{
							mw.S_i[mw.SprInc]=i23;
							mw.p1[mw.SprInc]=0;
							mw.ParmID[mw.SprInc]=int.Parse(data[6]);
							mw.typ[mw.SprInc]=int.Parse(data[7]);
						}
						else if(((dd1-dd4)<-0.000001 ||0.000001<(dd1-dd4)) &&(dd1-mw.x[i23])*(dd1-mw.x[i23])+(dd3-mw.z[i23])*(dd3-mw.z[i23])
							+(dd2-mw.y[i23])*(dd2-mw.y[i23])<0.0000001)
						{
							mw.S_i[mw.SprInc]=i23;
							mw.p1[mw.SprInc]=0;
							mw.ParmID[mw.SprInc]=int.Parse(data[6]);
							mw.typ[mw.SprInc]=int.Parse(data[7]);
						}
						else if(((dd2-dd5)<-0.000001 ||0.000001<(dd2-dd5)) && (dd1-mw.x[i23])*(dd1-mw.x[i23])+(dd3-mw.z[i23])*(dd3-mw.z[i23])
							+(dd2-mw.y[i23])*(dd2-mw.y[i23])<0.0000001)
						{
							mw.S_i[mw.SprInc]=i23;
							mw.p1[mw.SprInc]=0;
							mw.ParmID[mw.SprInc]=int.Parse(data[6]);
							mw.typ[mw.SprInc]=int.Parse(data[7]);
						}

						if((dd4-mw.x[i23])*(dd4-mw.x[i23])+(dd5-mw.y[i23])*(dd5-mw.y[i23])<0.0000001 && dd6-mw.z[i23]>0.000001 && dd6-mw.z[i23]<0.2)
						{
							mw.S_j[mw.SprInc]=i23;
							mw.p2[mw.SprInc]=0;
						}
						else if(((dd1-dd4)<-0.000001 || 0.000001<(dd1-dd4)) &&(dd4-mw.x[i23])*(dd4-mw.x[i23])+(dd6-mw.z[i23])*(dd6-mw.z[i23])
							+(dd5-mw.y[i23])*(dd5-mw.y[i23])<0.0000001)
						{
							mw.S_j[mw.SprInc]=i23;
							mw.p2[mw.SprInc]=0;
						}
						else if(((dd2-dd5)<-0.000001 || 0.000001<(dd2-dd5)) && (dd4-mw.x[i23])*(dd4-mw.x[i23])+(dd6-mw.z[i23])*(dd6-mw.z[i23])
							+(dd5-mw.y[i23])*(dd5-mw.y[i23])<0.0000001)
						{
							mw.S_j[mw.SprInc]=i23;
							mw.p2[mw.SprInc]=0;
							
						}
					}
					}
				}
			}
			wall.Close();
		}

		///<summary>
		///部材確認
		///</summary>
		public static void cross()
		{
			// Adds typ-4 links where two typ-1 links cross in plan, the x-y projection, at
			// different heights. For each ordered pair the projected lines are intersected; when
			// both parameters lie in 0 to 1 and the z gap at the crossing is above 0.0001 but
			// below half the sum of the two start nodes' h, each link either gets a node at the
			// crossing, splitting it, or offers an end marked 1, and a typ-4 link joins the two
			// points.
			int i,j,h1,h2,h3,h4,num1,num2;
			double dd1,dd2,d1,d2,hx,hy,hz,mx,my,mz;
			SprOrg=mw.SprInc;
			EleOrg=mw.EleInc;
			for (i=1;i<SprOrg+1;i++)
			{
				for (j=1;j<SprOrg+1;j++)
				{
					if (mw.typ[i]==1 && mw.typ[j]==1 && i!=j)
					{
						h1 = mw.S_i[i];
						h2 = mw.S_j[i];
						h3 = mw.S_i[j];
						h4 = mw.S_j[j];

						// dd2 is the crossing parameter along link i (0 at h1, 1 at h2) and dd1
						// along link j, from solving the two projected lines by Cramer's rule.
						// Parallel lines make the denominator 0, giving infinity or NaN, which
						// fails the range test below, so such pairs are skipped. Example: i
						// (0,0,0)-(4,0,0) and j (2,-1,1)-(2,1,1) give denominator 8 and both
						// numerators 4, so dd2 = dd1 = 0.5.
						dd2=((mw.x[h3]-mw.x[h1])*(mw.y[h4]-mw.y[h3])+(mw.y[h3]-mw.y[h1])*(-mw.x[h4]+mw.x[h3]))
							/((mw.x[h2]-mw.x[h1])*(mw.y[h4]-mw.y[h3])+(mw.y[h2]-mw.y[h1])*(-mw.x[h4]+mw.x[h3]));
						dd1=((mw.x[h3]-mw.x[h1])*(mw.y[h2]-mw.y[h1])+(mw.y[h3]-mw.y[h1])*(-mw.x[h2]+mw.x[h1]))
							/((mw.x[h2]-mw.x[h1])*(mw.y[h4]-mw.y[h3])+(mw.y[h2]-mw.y[h1])*(-mw.x[h4]+mw.x[h3]));

						// d1 and d2 are the projected lengths; a link vertical in plan has length
						// 0 and is excluded.
						d1 = Math.Sqrt((mw.x[h2]-mw.x[h1])*(mw.x[h2]-mw.x[h1])+(mw.y[h2]-mw.y[h1])*(mw.y[h2]-mw.y[h1]));
						d2 = Math.Sqrt((mw.x[h4]-mw.x[h3])*(mw.x[h4]-mw.x[h3])+(mw.y[h4]-mw.y[h3])*(mw.y[h4]-mw.y[h3]));

						//交差しているかの確認
						if(dd1>=0.0000 && dd1<=1.0000 && dd2>=0.0000 && dd2<=1.0000 && d1>0.0000 && d2>0.0000)
						{
							// Points on each link at the crossing. In the example hz is 0 and mz
							// is 1, so the pair is joined when the two h values sum to more than
							// 2.
							hx = mw.x[h1] + dd2 * (mw.x[h2]-mw.x[h1]);
							hy = mw.y[h1] + dd2 * (mw.y[h2]-mw.y[h1]);
							hz = mw.z[h1] + dd2 * (mw.z[h2]-mw.z[h1]);
							mx = mw.x[h3] + dd1 * (mw.x[h4]-mw.x[h3]);
							my = mw.y[h3] + dd1 * (mw.y[h4]-mw.y[h3]);
							mz = mw.z[h3] + dd1 * (mw.z[h4]-mw.z[h3]);
							if(Math.Abs(mz-hz) < (mw.h[h1]+mw.h[h3])/2 && Math.Abs(mz-hz) > 0.0001)
							{
							
							num1 =0;
							num2 = 0;
							// A crossing more than 0.00001 from both ends splits link i: the new
							// node copies h1's unit, b, h and mg, the new typ-1 half takes i's old
							// end and p2, and i's p2 becomes 0. SprOrg grows so the new half is
							// tested too, while h1 to h4 keep the values read at the top of this
							// iteration.
							if(dd2>0.00001 && dd2<0.99999)
							{
								mw.EleInc++;
								mw.UnitID[mw.EleInc] =mw.UnitID[h1];
								mw.x[mw.EleInc] = hx;
								mw.y[mw.EleInc] = hy;
								mw.z[mw.EleInc] = hz;
								mw.b[mw.EleInc] = mw.b[h1];
								mw.h[mw.EleInc] = mw.h[h1];
								mw.mg[mw.EleInc] = mw.mg[h1];
								mw.SprInc++;
								SprOrg++;
								mw.S_j[mw.SprInc] = h2;
								mw.S_j[i] = mw.EleInc;
								mw.S_i[mw.SprInc] = mw.EleInc;
								mw.p2[mw.SprInc] = mw.p2[i];
								mw.p2[i] = 0;
								mw.p1[mw.SprInc] = 0;
								mw.ParmID[mw.SprInc] = mw.ParmID[i];
								mw.typ[mw.SprInc] = 1;
								num1 = mw.EleInc;
							}else
							{
								// At an end the existing node is used only if that end is marked
								// 1; otherwise num1 stays 0 and no typ-4 link is made. A crossing
								// within 0.00001 of an end but not within 0.0000001 uses neither
								// route.
								if (Math.Abs(dd2) < 0.0000001 && mw.p1[i] ==1)
								{
									num1 = h1;
								}
								if (Math.Abs(dd2-1) < 0.0000001 && mw.p2[i] ==1)
								{
									num1 = h2;
								}
							}
							if(dd1>0.00001 && dd1<0.99999)
							{
								mw.EleInc++;
								mw.UnitID[mw.EleInc] =mw.UnitID[h3];
								mw.x[mw.EleInc] = mx;
								mw.y[mw.EleInc] = my;
								mw.z[mw.EleInc] = mz;
								mw.b[mw.EleInc] = mw.b[h3];
								mw.h[mw.EleInc] = mw.h[h3];
								mw.mg[mw.EleInc] = mw.mg[h3];
								mw.SprInc++;
								SprOrg++;
								mw.S_j[mw.SprInc] = h4;
								mw.S_j[j] = mw.EleInc;
								mw.S_i[mw.SprInc] = mw.EleInc;
								mw.p2[mw.SprInc] = mw.p2[j];
								mw.p2[j] = 0;
								mw.p1[mw.SprInc] = 0;
								mw.ParmID[mw.SprInc] = mw.ParmID[j];
								mw.typ[mw.SprInc] = 1;
								num2 = mw.EleInc;
							}
							else
							{
								if (Math.Abs(dd1) < 0.0000001 && mw.p1[j] ==1)
								{
									num2 = h3;
								}
								if (Math.Abs(dd1-1) < 0.0000001 && mw.p2[j] ==1)
								{
									num2 = h4;
								}
							}
							// Both sides must supply a node; the typ-4 link gets ParmID 401.
							if(num1!=0&&num2!=0)
							{
								mw.SprInc++;
								SprOrg++;
								mw.S_i[mw.SprInc] = num1;
								mw.S_j[mw.SprInc] = num2;
								mw.p1[mw.SprInc] = 0;
								mw.p2[mw.SprInc] = 0;
								mw.ParmID[mw.SprInc] = 401;
								mw.typ[mw.SprInc] = 4;
							}
							
							}
						}
					}
				}
			}
			SprOrg=mw.SprInc;
			EleOrg=mw.EleInc;
			for(i=1;i<SprOrg+1;i++)
			{
				
				for(j=i+1;j<SprOrg+1;j++)
				{
					// For each later entry j, the first alternative needs i and j both typ 4 with
					// the same endpoints; the second, j having i's endpoints reversed, carries no
					// typ test because && binds tighter than ||. Marked entries get typ 99 and
					// ParmID 999.
					if(mw.typ[i]==4 &&  mw.typ[j]==4 &&mw.S_i[i]==mw.S_i[j]&&mw.S_j[i]==mw.S_j[j]||mw.S_i[i]==mw.S_j[j]&&mw.S_j[i]==mw.S_i[j])
					{ 
						mw.ParmID[j]=999;mw.typ[j]=99;
					}
				}
			}

			
		}

		///<summary>
		///部材確認　柱梁x-z面
		///</summary>
		public static void cross_xz()
		{
			// Same procedure as cross, projected on the x-z plane: the crossing comes from x and
			// z, and the pair is joined when the y gap at the crossing is above 0.0001 and below
			// half the sum of the two start nodes' b values. Links pointing along y have zero
			// projected length and are excluded.
			int i,j,h1,h2,h3,h4,num1,num2;
			double dd1,dd2,d1,d2,hx,hy,hz,mx,my,mz;
			SprOrg=mw.SprInc;
			EleOrg=mw.EleInc;
			for (i=1;i<SprOrg+1;i++)
			{
				for (j=1;j<SprOrg+1;j++)
				{
					if (mw.typ[i]==1 && mw.typ[j]==1 && i!=j)
					{
						h1 = mw.S_i[i];
						h2 = mw.S_j[i];
						h3 = mw.S_i[j];
						h4 = mw.S_j[j];

						// Example: i (0,0,0)-(4,0,0) and j (2,0.1,-1)-(2,0.1,1) give denominator 8
						// and both numerators 4, so they cross at 0.5 on each with a y gap of 0.1,
						// joined when the two b values sum to more than 0.2.
						dd2=((mw.x[h3]-mw.x[h1])*(mw.z[h4]-mw.z[h3])+(mw.z[h3]-mw.z[h1])*(-mw.x[h4]+mw.x[h3]))
							/((mw.x[h2]-mw.x[h1])*(mw.z[h4]-mw.z[h3])+(mw.z[h2]-mw.z[h1])*(-mw.x[h4]+mw.x[h3]));
						dd1=((mw.x[h3]-mw.x[h1])*(mw.z[h2]-mw.z[h1])+(mw.z[h3]-mw.z[h1])*(-mw.x[h2]+mw.x[h1]))
							/((mw.x[h2]-mw.x[h1])*(mw.z[h4]-mw.z[h3])+(mw.z[h2]-mw.z[h1])*(-mw.x[h4]+mw.x[h3]));

						d1 = Math.Sqrt((mw.x[h2]-mw.x[h1])*(mw.x[h2]-mw.x[h1])+(mw.z[h2]-mw.z[h1])*(mw.z[h2]-mw.z[h1]));
						d2 = Math.Sqrt((mw.x[h4]-mw.x[h3])*(mw.x[h4]-mw.x[h3])+(mw.z[h4]-mw.z[h3])*(mw.z[h4]-mw.z[h3]));

						//交差しているかの確認
						if(dd1>=0.0000 && dd1<=1.0000 && dd2>=0.0000 && dd2<=1.0000 && d1>0.0000 && d2>0.0000)
						{
							hx = mw.x[h1] + dd2 * (mw.x[h2]-mw.x[h1]);
							hy = mw.y[h1] + dd2 * (mw.y[h2]-mw.y[h1]);
							hz = mw.z[h1] + dd2 * (mw.z[h2]-mw.z[h1]);
							mx = mw.x[h3] + dd1 * (mw.x[h4]-mw.x[h3]);
							my = mw.y[h3] + dd1 * (mw.y[h4]-mw.y[h3]);
							mz = mw.z[h3] + dd1 * (mw.z[h4]-mw.z[h3]);
							if(Math.Abs(my-hy) < (mw.b[h1]+mw.b[h3])/2 && Math.Abs(my-hy) > 0.0001)
							{
							
							num1 =0;
							num2 = 0;
							if(dd2>0.00001 && dd2<0.99999)
							{
								mw.EleInc++;
								mw.UnitID[mw.EleInc] =mw.UnitID[h1];
								mw.x[mw.EleInc] = hx;
								mw.y[mw.EleInc] = hy;
								mw.z[mw.EleInc] = hz;
								mw.b[mw.EleInc] = mw.b[h1];
								mw.h[mw.EleInc] = mw.h[h1];
								mw.mg[mw.EleInc] = mw.mg[h1];
								mw.SprInc++;
								SprOrg++;
								mw.S_j[mw.SprInc] = h2;
								mw.S_j[i] = mw.EleInc;
								mw.S_i[mw.SprInc] = mw.EleInc;
								mw.p2[mw.SprInc] = mw.p2[i];
								mw.p2[i] = 0;
								mw.p1[mw.SprInc] = 0;
								mw.ParmID[mw.SprInc] = mw.ParmID[i];
								mw.typ[mw.SprInc] = 1;
								num1 = mw.EleInc;
							}else
							{
								if (Math.Abs(dd2) < 0.0000001 && mw.p1[i] ==1)
								{
									num1 = h1;
								}
								if (Math.Abs(dd2-1) < 0.0000001 && mw.p2[i] ==1)
								{
									num1 = h2;
								}
							}
							if(dd1>0.00001 && dd1<0.99999)
							{
								mw.EleInc++;
								mw.UnitID[mw.EleInc] =mw.UnitID[h3];
								mw.x[mw.EleInc] = mx;
								mw.y[mw.EleInc] = my;
								mw.z[mw.EleInc] = mz;
								mw.b[mw.EleInc] = mw.b[h3];
								mw.h[mw.EleInc] = mw.h[h3];
								mw.mg[mw.EleInc] = mw.mg[h3];
								mw.SprInc++;
								SprOrg++;
								mw.S_j[mw.SprInc] = h4;
								mw.S_j[j] = mw.EleInc;
								mw.S_i[mw.SprInc] = mw.EleInc;
								mw.p2[mw.SprInc] = mw.p2[j];
								mw.p2[j] = 0;
								mw.p1[mw.SprInc] = 0;
								mw.ParmID[mw.SprInc] = mw.ParmID[j];
								mw.typ[mw.SprInc] = 1;
								num2 = mw.EleInc;
							}
							else
							{
								if (Math.Abs(dd1) < 0.0000001 && mw.p1[j] ==1)
								{
									num2 = h3;
								}
								if (Math.Abs(dd1-1) < 0.0000001 && mw.p2[j] ==1)
								{
									num2 = h4;
								}
							}
							if(num1!=0&&num2!=0)
							{
								mw.SprInc++;
								SprOrg++;
								mw.S_i[mw.SprInc] = num1;
								mw.S_j[mw.SprInc] = num2;
								mw.p1[mw.SprInc] = 0;
								mw.p2[mw.SprInc] = 0;
								mw.ParmID[mw.SprInc] = 401;
								mw.typ[mw.SprInc] = 4;
							}
							
							}
						}
					}
				}
			}
			SprOrg=mw.SprInc;
			EleOrg=mw.EleInc;
			for(i=1;i<SprOrg+1;i++)
			{
				
				for(j=i+1;j<SprOrg+1;j++)
				{
					// Same marking of repeated endpoint pairs as in cross.
					if(mw.typ[i]==4 &&  mw.typ[j]==4 &&mw.S_i[i]==mw.S_i[j]&&mw.S_j[i]==mw.S_j[j]||mw.S_i[i]==mw.S_j[j]&&mw.S_j[i]==mw.S_i[j])
					{ 
						mw.ParmID[j]=999;mw.typ[j]=99;
					}
				}
			}

			
		}

		///<summary>
		///部材確認　梁y-z面
		///</summary>
		public static void cross_yz()
		{
			// Same procedure on the z-y plane: the crossing comes from z and y, and the x gap at
			// the crossing must be above 0.0001 and below half the sum of the two start nodes' b
			// values.
			int i,j,h1,h2,h3,h4,num1,num2;
			double dd1,dd2,d1,d2,hx,hy,hz,mx,my,mz;
			SprOrg=mw.SprInc;
			EleOrg=mw.EleInc;
			for (i=1;i<SprOrg+1;i++)
			{
				for (j=1;j<SprOrg+1;j++)
				{
					if (mw.typ[i]==1 && mw.typ[j]==1 && i!=j)
					{
						h1 = mw.S_i[i];
						h2 = mw.S_j[i];
						h3 = mw.S_i[j];
						h4 = mw.S_j[j];

						// Example: i (0,0,0)-(0,0,4) and j (0.05,-1,2)-(0.05,1,2) give denominator
						// 8 and both numerators 4, so they meet at 0.5 on each with an x gap of
						// 0.05.
						dd2=((mw.z[h3]-mw.z[h1])*(mw.y[h4]-mw.y[h3])+(mw.y[h3]-mw.y[h1])*(-mw.z[h4]+mw.z[h3]))
							/((mw.z[h2]-mw.z[h1])*(mw.y[h4]-mw.y[h3])+(mw.y[h2]-mw.y[h1])*(-mw.z[h4]+mw.z[h3]));
						dd1=((mw.z[h3]-mw.z[h1])*(mw.y[h2]-mw.y[h1])+(mw.y[h3]-mw.y[h1])*(-mw.z[h2]+mw.z[h1]))
							/((mw.z[h2]-mw.z[h1])*(mw.y[h4]-mw.y[h3])+(mw.y[h2]-mw.y[h1])*(-mw.z[h4]+mw.z[h3]));

						d1 = Math.Sqrt((mw.z[h2]-mw.z[h1])*(mw.z[h2]-mw.z[h1])+(mw.y[h2]-mw.y[h1])*(mw.y[h2]-mw.y[h1]));
						d2 = Math.Sqrt((mw.z[h4]-mw.z[h3])*(mw.z[h4]-mw.z[h3])+(mw.y[h4]-mw.y[h3])*(mw.y[h4]-mw.y[h3]));

						//交差しているかの確認
						if(dd1>=0.0000 && dd1<=1.0000 && dd2>=0.0000 && dd2<=1.0000 && d1>0.0000 && d2>0.0000)
						{
							hx = mw.x[h1] + dd2 * (mw.x[h2]-mw.x[h1]);
							hy = mw.y[h1] + dd2 * (mw.y[h2]-mw.y[h1]);
							hz = mw.z[h1] + dd2 * (mw.z[h2]-mw.z[h1]);
							mx = mw.x[h3] + dd1 * (mw.x[h4]-mw.x[h3]);
							my = mw.y[h3] + dd1 * (mw.y[h4]-mw.y[h3]);
							mz = mw.z[h3] + dd1 * (mw.z[h4]-mw.z[h3]);
							if(Math.Abs(mx-hx) < (mw.b[h1]+mw.b[h3])/2 && Math.Abs(mx-hx) > 0.0001)
							{
							
							num1 =0;
							num2 = 0;
							if(dd2>0.00001 && dd2<0.99999)
							{
								mw.EleInc++;
								mw.UnitID[mw.EleInc] =mw.UnitID[h1];
								mw.x[mw.EleInc] = hx;
								mw.y[mw.EleInc] = hy;
								mw.z[mw.EleInc] = hz;
								mw.b[mw.EleInc] = mw.b[h1];
								mw.h[mw.EleInc] = mw.h[h1];
								mw.mg[mw.EleInc] = mw.mg[h1];
								mw.SprInc++;
								SprOrg++;
								mw.S_j[mw.SprInc] = h2;
								mw.S_j[i] = mw.EleInc;
								mw.S_i[mw.SprInc] = mw.EleInc;
								mw.p2[mw.SprInc] = mw.p2[i];
								mw.p2[i] = 0;
								mw.p1[mw.SprInc] = 0;
								mw.ParmID[mw.SprInc] = mw.ParmID[i];
								mw.typ[mw.SprInc] = 1;
								num1 = mw.EleInc;
							}else
							{
								if (Math.Abs(dd2) < 0.0000001 && mw.p1[i] ==1)
								{
									num1 = h1;
								}
								if (Math.Abs(dd2-1) < 0.0000001 && mw.p2[i] ==1)
								{
									num1 = h2;
								}
							}
							if(dd1>0.00001 && dd1<0.99999)
							{
								mw.EleInc++;
								mw.UnitID[mw.EleInc] =mw.UnitID[h3];
								mw.x[mw.EleInc] = mx;
								mw.y[mw.EleInc] = my;
								mw.z[mw.EleInc] = mz;
								mw.b[mw.EleInc] = mw.b[h3];
								mw.h[mw.EleInc] = mw.h[h3];
								mw.mg[mw.EleInc] = mw.mg[h3];
								mw.SprInc++;
								SprOrg++;
								mw.S_j[mw.SprInc] = h4;
								mw.S_j[j] = mw.EleInc;
								mw.S_i[mw.SprInc] = mw.EleInc;
								mw.p2[mw.SprInc] = mw.p2[j];
								mw.p2[j] = 0;
								mw.p1[mw.SprInc] = 0;
								mw.ParmID[mw.SprInc] = mw.ParmID[j];
								mw.typ[mw.SprInc] = 1;
								num2 = mw.EleInc;
							}
							else
							{
								if (Math.Abs(dd1) < 0.0000001 && mw.p1[j] ==1)
								{
									num2 = h3;
								}
								if (Math.Abs(dd1-1) < 0.0000001 && mw.p2[j] ==1)
								{
									num2 = h4;
								}
							}
							if(num1!=0&&num2!=0)
							{
								mw.SprInc++;
								SprOrg++;
								mw.S_i[mw.SprInc] = num1;
								mw.S_j[mw.SprInc] = num2;
								mw.p1[mw.SprInc] = 0;
								mw.p2[mw.SprInc] = 0;
								mw.ParmID[mw.SprInc] = 401;
								mw.typ[mw.SprInc] = 4;
							}
							
							}
						}
					}
				}
			}
			SprOrg=mw.SprInc;
			EleOrg=mw.EleInc;
			for(i=1;i<SprOrg+1;i++)
			{
				
				for(j=i+1;j<SprOrg+1;j++)
				{
					// Same marking of repeated endpoint pairs as in cross.
					if(mw.typ[i]==4 &&  mw.typ[j]==4 &&mw.S_i[i]==mw.S_i[j]&&mw.S_j[i]==mw.S_j[j]||mw.S_i[i]==mw.S_j[j]&&mw.S_j[i]==mw.S_i[j])
					{ 
						mw.ParmID[j]=999;mw.typ[j]=99;
					}
				}
			}

			
		}

		///<summary>
		///外装材ファイルを読み込む
		///</summary>
		public static void ext_wall(string ext_wall_file)
		{
			// Reads exterior panels, two corner points in fields 0–5 and ParmID in field 6; lines
			// are neither length-checked nor skipped for '#'. For each line it finds the existing
			// nodes at the four corners, adds four new nodes at those positions, links them as a
			// panel, and ties each new node to its corner node with three links. Afterwards, new
			// nodes that coincide are linked to each other.
			string[] data;
			int i,j;
			double dd1,dd2,dd3,dd4,dd5,dd6;
			// Corner node indices: dd7 at point 1, dd10 at point 2, dd8 at point 2's x and y with
			// point 1's z, dd9 at point 1's x and y with point 2's z. Declared outside the loop,
			// so a corner not found on a line keeps the previous line's match, or 0 on the first
			// line.
			int dd7 = 0;
			int dd8 = 0;
			int dd9 = 0;
			int dd10 = 0;
			int ddd,ff;
			System.IO.StreamReader wall = new System.IO.StreamReader(ext_wall_file, System.Text.Encoding.Default);
			
			// j limits the corner search to nodes that existed before this call, and the final
			// scan starts after it, covering only nodes added here.
			j=mw.EleInc;
			while(wall.Peek() > -1)
			{
				string act_data = wall.ReadLine();
				data = act_data.Split(new char[]{','});
					ddd = 0;
					dd1=double.Parse(data[0]);dd2=double.Parse(data[1]);dd3=double.Parse(data[2]);
					dd4=double.Parse(data[3]);dd5=double.Parse(data[4]);dd6=double.Parse(data[5]);
					
					for(i=1;i<j+1;i++)
					{
						// The four tests are not exclusive and run for every node, so each corner
						// takes the last node that matches it.
						if((dd1-mw.x[i])*(dd1-mw.x[i])+(dd2-mw.y[i])*(dd2-mw.y[i])+(dd3-mw.z[i])*(dd3-mw.z[i])<0.0000001)
						{
							dd7=i;ddd=1;
						}
						if((dd4-mw.x[i])*(dd4-mw.x[i])+(dd5-mw.y[i])*(dd5-mw.y[i])+(dd6-mw.z[i])*(dd6-mw.z[i])<0.0000001)
						{
							dd10=i;ddd=1;
						}
						if((dd4-mw.x[i])*(dd4-mw.x[i])+(dd5-mw.y[i])*(dd5-mw.y[i])+(dd3-mw.z[i])*(dd3-mw.z[i])<0.0000001)
						{
							dd8=i;ddd=1;
						}
						if((dd1-mw.x[i])*(dd1-mw.x[i])+(dd2-mw.y[i])*(dd2-mw.y[i])+(dd6-mw.z[i])*(dd6-mw.z[i])<0.0000001)
						{
							dd9=i;ddd=1;
						}							

					}
													
					// The message appears only when no corner matched at all; the line still goes
					// on to add its panel.
					if(ddd==0)
					{
						MessageBox.Show("外装材に連結する要素が見つかりません");
					}
					// New nodes EleInc-3 to EleInc copy corners dd7, dd8, dd9 and dd10 in that
					// order, with UnitID 0; their b, h and mg are not set here.
					mw.EleInc+=4;
					mw.UnitID[mw.EleInc-3] = 0;
					mw.UnitID[mw.EleInc-2] = 0;
					mw.UnitID[mw.EleInc-1] = 0;
					mw.UnitID[mw.EleInc] = 0;
					mw.x[mw.EleInc-3] = mw.x[dd7];
					mw.y[mw.EleInc-3] = mw.y[dd7];
					mw.z[mw.EleInc-3] = mw.z[dd7];
					mw.x[mw.EleInc-2] = mw.x[dd8];
					mw.y[mw.EleInc-2] = mw.y[dd8];
					mw.z[mw.EleInc-2] = mw.z[dd8];
					mw.x[mw.EleInc-1] = mw.x[dd9];
					mw.y[mw.EleInc-1] = mw.y[dd9];
					mw.z[mw.EleInc-1] = mw.z[dd9];
					mw.x[mw.EleInc] = mw.x[dd10];
					mw.y[mw.EleInc] = mw.y[dd10];
					mw.z[mw.EleInc] = mw.z[dd10];
					// Six typ-8 links over the four new nodes: SprInc-5 along the bottom (EleInc-3
					// to EleInc-2), SprInc-4 along the top (EleInc-1 to EleInc), SprInc-3 and
					// SprInc-2 the two sides, SprInc-1 and SprInc the two diagonals.
					mw.SprInc+=6;
				
					mw.S_i[mw.SprInc-5] = mw.EleInc-3;
					mw.p1[mw.SprInc-5] = 0;
					mw.ParmID[mw.SprInc-5] = int.Parse(data[6]);
					mw.typ[mw.SprInc-5] = 8;
					mw.S_i[mw.SprInc-3] = mw.EleInc-3;
					mw.p1[mw.SprInc-3] = 0;
					mw.ParmID[mw.SprInc-3] = int.Parse(data[6]);
					mw.typ[mw.SprInc-3] = 8;
					mw.S_i[mw.SprInc-1] = mw.EleInc-3;
					mw.p1[mw.SprInc-1] = 0;
					mw.ParmID[mw.SprInc-1] = int.Parse(data[6]);
					mw.typ[mw.SprInc-1] = 8;
					mw.S_j[mw.SprInc-5] = mw.EleInc-2;
					mw.p2[mw.SprInc-5] = 0;
					mw.S_i[mw.SprInc-2] = mw.EleInc-2;
					mw.p1[mw.SprInc-2] = 0;
					mw.ParmID[mw.SprInc-2] = int.Parse(data[6]);
					mw.typ[mw.SprInc-2] = 8;
					mw.S_i[mw.SprInc] = mw.EleInc-2;
					mw.p1[mw.SprInc] = 0;
					mw.ParmID[mw.SprInc] = int.Parse(data[6]);
					mw.typ[mw.SprInc] = 8;
					mw.S_i[mw.SprInc-4] = mw.EleInc-1;
					mw.p1[mw.SprInc-4] = 0;
					mw.ParmID[mw.SprInc-4] = int.Parse(data[6]);
					mw.typ[mw.SprInc-4] = 8;
					mw.S_j[mw.SprInc-3] = mw.EleInc-1;
					mw.p2[mw.SprInc-3] = 0;
					mw.S_j[mw.SprInc] = mw.EleInc-1;
					mw.p2[mw.SprInc] = 0;
					mw.S_j[mw.SprInc-4] = mw.EleInc;
					mw.p2[mw.SprInc-4] = 0;
					mw.S_j[mw.SprInc-2] = mw.EleInc;
					mw.p2[mw.SprInc-2] = 0;
					mw.S_j[mw.SprInc-1] = mw.EleInc;
					mw.p2[mw.SprInc-1] = 0;
					// Twelve more links, three per corner, each from the frame node to its new
					// copy: two typ 9 with ParmID 901 and one typ 10 with ParmID 902. After the
					// +12, (SprInc - k) - 12 names the panel link that was SprInc-k above, so p1
					// and p2 hold panel-link indices: each typ-9 link points at one of the two
					// panel edges meeting at its corner, and the typ-10 link at both.
					mw.SprInc+=12;

					mw.S_i[mw.SprInc-11] = dd7;
					mw.S_j[mw.SprInc-11] = mw.EleInc-3;
					mw.p1[mw.SprInc-11] = 0;
					mw.p2[mw.SprInc-11] = (mw.SprInc - 5) - 12;
					mw.ParmID[mw.SprInc-11] = 901;
					mw.typ[mw.SprInc-11] = 9;
					// down_y1 points at the same corner's typ-10 link and down_y2 at the other
					// typ-9 link of that corner.
					mw.down_y1[mw.SprInc-11] = mw.SprInc - 9;
					mw.down_y2[mw.SprInc-11] = mw.SprInc - 10;
					// Mpy1_max is the plan distance between the two given points and Mpy1_min
					// their z difference, the same on all twelve links; for (0,0,0) and
					// (0.91,0,2.73) they are 0.91 and 2.73.
					mw.Mpy1_max[mw.SprInc-11] = Math.Sqrt((dd4-dd1)*(dd4-dd1)+(dd5-dd2)*(dd5-dd2));
					mw.Mpy1_min[mw.SprInc-11] = Math.Sqrt((dd6-dd3)*(dd6-dd3));

					
					mw.S_i[mw.SprInc-10] = dd7;
					mw.S_j[mw.SprInc-10] = mw.EleInc-3;
					mw.p1[mw.SprInc-10] = 0;
					mw.p2[mw.SprInc-10] = (mw.SprInc - 3) - 12;
					mw.ParmID[mw.SprInc-10] = 901;
					mw.typ[mw.SprInc-10] = 9;
					mw.down_y1[mw.SprInc-10] = mw.SprInc - 9;
					mw.down_y2[mw.SprInc-10] = mw.SprInc - 11;
					mw.Mpy1_max[mw.SprInc-10] = Math.Sqrt((dd4-dd1)*(dd4-dd1)+(dd5-dd2)*(dd5-dd2));
					mw.Mpy1_min[mw.SprInc-10] = Math.Sqrt((dd6-dd3)*(dd6-dd3));

					mw.S_i[mw.SprInc-9] = dd7;
					mw.S_j[mw.SprInc-9] = mw.EleInc-3;
					mw.p1[mw.SprInc-9] = (mw.SprInc - 5) - 12;
					mw.p2[mw.SprInc-9] = (mw.SprInc - 3) - 12;
					mw.ParmID[mw.SprInc-9] = 902;
					mw.typ[mw.SprInc-9] = 10;
					mw.Mpy1_max[mw.SprInc-9] = Math.Sqrt((dd4-dd1)*(dd4-dd1)+(dd5-dd2)*(dd5-dd2));
					mw.Mpy1_min[mw.SprInc-9] = Math.Sqrt((dd6-dd3)*(dd6-dd3));

					mw.S_i[mw.SprInc-8] = dd8;
					mw.S_j[mw.SprInc-8] = mw.EleInc-2;
					mw.p1[mw.SprInc-8] = 0;
					mw.p2[mw.SprInc-8] = (mw.SprInc - 5) - 12;
					mw.ParmID[mw.SprInc-8] = 901;
					mw.typ[mw.SprInc-8] = 9;
					mw.down_y1[mw.SprInc-8] = mw.SprInc - 6;
					mw.down_y2[mw.SprInc-8] = mw.SprInc - 7;
					mw.Mpy1_max[mw.SprInc-8] = Math.Sqrt((dd4-dd1)*(dd4-dd1)+(dd5-dd2)*(dd5-dd2));
					mw.Mpy1_min[mw.SprInc-8] = Math.Sqrt((dd6-dd3)*(dd6-dd3));
					
					mw.S_i[mw.SprInc-7] = dd8;
					mw.S_j[mw.SprInc-7] = mw.EleInc-2;
					mw.p1[mw.SprInc-7] = 0;
					mw.p2[mw.SprInc-7] = (mw.SprInc - 2) - 12;
					mw.ParmID[mw.SprInc-7] = 901;
					mw.typ[mw.SprInc-7] = 9;
					mw.down_y1[mw.SprInc-7] = mw.SprInc - 6;
					mw.down_y2[mw.SprInc-7] = mw.SprInc - 8;
					mw.Mpy1_max[mw.SprInc-7] = Math.Sqrt((dd4-dd1)*(dd4-dd1)+(dd5-dd2)*(dd5-dd2));
					mw.Mpy1_min[mw.SprInc-7] = Math.Sqrt((dd6-dd3)*(dd6-dd3));

					mw.S_i[mw.SprInc-6] = dd8;
					mw.S_j[mw.SprInc-6] = mw.EleInc-2;
					mw.p1[mw.SprInc-6] = (mw.SprInc - 5) - 12;
					mw.p2[mw.SprInc-6] = (mw.SprInc - 2) - 12;
					mw.ParmID[mw.SprInc-6] = 902;
					mw.typ[mw.SprInc-6] = 10;
					mw.Mpy1_max[mw.SprInc-6] = Math.Sqrt((dd4-dd1)*(dd4-dd1)+(dd5-dd2)*(dd5-dd2));
					mw.Mpy1_min[mw.SprInc-6] = Math.Sqrt((dd6-dd3)*(dd6-dd3));

					mw.S_i[mw.SprInc-5] = dd9;
					mw.S_j[mw.SprInc-5] = mw.EleInc-1;
					mw.p1[mw.SprInc-5] = 0;
					mw.p2[mw.SprInc-5] = (mw.SprInc - 4) - 12;
					mw.ParmID[mw.SprInc-5] = 901;
					mw.typ[mw.SprInc-5] = 9;
					mw.down_y1[mw.SprInc-5] = mw.SprInc - 3;
					mw.down_y2[mw.SprInc-5] = mw.SprInc - 4;
					mw.Mpy1_max[mw.SprInc-5] = Math.Sqrt((dd4-dd1)*(dd4-dd1)+(dd5-dd2)*(dd5-dd2));
					mw.Mpy1_min[mw.SprInc-5] = Math.Sqrt((dd6-dd3)*(dd6-dd3));

					mw.S_i[mw.SprInc-4] = dd9;
					mw.S_j[mw.SprInc-4] = mw.EleInc-1;
					mw.p1[mw.SprInc-4] = 0;
					mw.p2[mw.SprInc-4] = (mw.SprInc - 3) - 12;
					mw.ParmID[mw.SprInc-4] = 901;
					mw.typ[mw.SprInc-4] = 9;
					mw.down_y1[mw.SprInc-4] = mw.SprInc - 3;
					mw.down_y2[mw.SprInc-4] = mw.SprInc - 5;
					mw.Mpy1_max[mw.SprInc-4] = Math.Sqrt((dd4-dd1)*(dd4-dd1)+(dd5-dd2)*(dd5-dd2));
					mw.Mpy1_min[mw.SprInc-4] = Math.Sqrt((dd6-dd3)*(dd6-dd3));

					mw.S_i[mw.SprInc-3] = dd9;
					mw.S_j[mw.SprInc-3] = mw.EleInc-1;
					mw.p1[mw.SprInc-3] = (mw.SprInc - 4) - 12;
					mw.p2[mw.SprInc-3] = (mw.SprInc - 3) - 12;
					mw.ParmID[mw.SprInc-3] = 902;
					mw.typ[mw.SprInc-3] = 10;
					mw.Mpy1_max[mw.SprInc-3] = Math.Sqrt((dd4-dd1)*(dd4-dd1)+(dd5-dd2)*(dd5-dd2));
					mw.Mpy1_min[mw.SprInc-3] = Math.Sqrt((dd6-dd3)*(dd6-dd3));

					mw.S_i[mw.SprInc-2] = dd10;
					mw.S_j[mw.SprInc-2] = mw.EleInc;
					mw.p1[mw.SprInc-2] = 0;
					mw.p2[mw.SprInc-2] = (mw.SprInc - 4) - 12;
					mw.ParmID[mw.SprInc-2] = 901;
					mw.typ[mw.SprInc-2] = 9;
					mw.down_y1[mw.SprInc-2] = mw.SprInc - 0;
					mw.down_y2[mw.SprInc-2] = mw.SprInc - 1;
					mw.Mpy1_max[mw.SprInc-2] = Math.Sqrt((dd4-dd1)*(dd4-dd1)+(dd5-dd2)*(dd5-dd2));
					mw.Mpy1_min[mw.SprInc-2] = Math.Sqrt((dd6-dd3)*(dd6-dd3));
					
					mw.S_i[mw.SprInc-1] = dd10;
					mw.S_j[mw.SprInc-1] = mw.EleInc;
					mw.p1[mw.SprInc-1] = 0;
					mw.p2[mw.SprInc-1] = (mw.SprInc - 2) - 12;
					mw.ParmID[mw.SprInc-1] = 901;
					mw.typ[mw.SprInc-1] = 9;
					mw.down_y1[mw.SprInc-1] = mw.SprInc - 0;
					mw.down_y2[mw.SprInc-1] = mw.SprInc - 2;
					mw.Mpy1_max[mw.SprInc-1] = Math.Sqrt((dd4-dd1)*(dd4-dd1)+(dd5-dd2)*(dd5-dd2));
					mw.Mpy1_min[mw.SprInc-1] = Math.Sqrt((dd6-dd3)*(dd6-dd3));

					mw.S_i[mw.SprInc] = dd10;
					mw.S_j[mw.SprInc] = mw.EleInc;
					mw.p1[mw.SprInc] = (mw.SprInc - 4) - 12;
					mw.p2[mw.SprInc] = (mw.SprInc - 2) - 12;
					mw.ParmID[mw.SprInc] = 902;
					mw.typ[mw.SprInc] = 10;
					mw.Mpy1_max[mw.SprInc] = Math.Sqrt((dd4-dd1)*(dd4-dd1)+(dd5-dd2)*(dd5-dd2));
					mw.Mpy1_min[mw.SprInc] = Math.Sqrt((dd6-dd3)*(dd6-dd3));

				}
			wall.Close();
			
			//部材間距離算出
			for(i=j+1;i<mw.EleInc;i++)
			{
				// Pairwise scan of the nodes added by this call: any two within 0.0000001 squared
				// distance get a typ-11 link with ParmID 903, so panels sharing a corner are
				// joined. Example: two panels side by side share two frame corners, so their
				// copies there form two pairs and get two links.
				for(ff=i+1;ff<mw.EleInc+1;ff++)
				{
					if((mw.x[ff]-mw.x[i])*(mw.x[ff]-mw.x[i])+(mw.y[ff]-mw.y[i])*(mw.y[ff]-mw.y[i])+(mw.z[ff]-mw.z[i])*(mw.z[ff]-mw.z[i])<0.0000001)
					{
						mw.SprInc++;
						mw.S_i[mw.SprInc] = i;
						mw.S_j[mw.SprInc] = ff;
						mw.p1[mw.SprInc] = 0;
						mw.ParmID[mw.SprInc] = 903;
						mw.typ[mw.SprInc] = 11;
					}
				}
			}
		}

		///<summary>
		///ブレースを読み込む
		///</summary>
		public static void brace(string brace_file)
		{
			// Reads braces: corner points in fields 0–5 and ParmID in field 6, at least 7 fields.
			// SprInc-1 becomes a typ-6 link whose ends use the near-corner search, a node at the
			// corner's x and y within 0.2 above z1 or below z2, else an exact match when x or y
			// differs; SprInc becomes a typ-7 link between nodes exactly at the two points, with
			// ParmID + 100.
			string[] data;
			int i23;
			double dd1,dd2,dd3,dd4,dd5,dd6;
			int ijfa;
			System.IO.StreamReader wall = new System.IO.StreamReader(brace_file, System.Text.Encoding.Default);
			
			ijfa=0;
			while(wall.Peek() > -1)
			{
				ijfa++;
				string act_data = wall.ReadLine();
				data = act_data.Split(new char[]{','});
				if(data[0].ToCharArray()[0]=='#')
				{
					act_data = wall.ReadLine();
					data = act_data.Split(new char[]{','});
				}
				if(data.Length<7)
				{
					MessageBox.Show("[brace] File Read Error Line:"+ijfa);
				}
				else
				{
					// Both slots are reserved before searching, so a line that matches no node
					// still advances the link count by two.
					mw.SprInc+=2;
					dd1=double.Parse(data[0]);dd2=double.Parse(data[1]);dd3=double.Parse(data[2]);
					dd4=double.Parse(data[3]);dd5=double.Parse(data[4]);dd6=double.Parse(data[5]);
					
					for(i23=1;i23<mw.EleInc+1;i23++)
					{
						if((dd1-mw.x[i23])*(dd1-mw.x[i23])+(dd2-mw.y[i23])*(dd2-mw.y[i23])<0.0000001 && mw.z[i23]-dd3>0.000001 && mw.z[i23]-dd3<0.2)
						{
							
							mw.S_i[mw.SprInc-1]=i23;
							mw.p1[mw.SprInc-1]=0;
							mw.ParmID[mw.SprInc-1]=int.Parse(data[6]);
							mw.typ[mw.SprInc-1]=6;
						}
						else if(((dd1-dd4)<-0.000001 ||0.000001<(dd1-dd4)) &&(dd1-mw.x[i23])*(dd1-mw.x[i23])+(dd3-mw.z[i23])*(dd3-mw.z[i23])
							+(dd2-mw.y[i23])*(dd2-mw.y[i23])<0.0000001)
						{
							mw.S_i[mw.SprInc-1]=i23;
							mw.p1[mw.SprInc-1]=0;
							mw.ParmID[mw.SprInc-1]=int.Parse(data[6]);
							mw.typ[mw.SprInc-1]=6;
						}
						else if(((dd2-dd5)<-0.000001 ||0.000001<(dd2-dd5)) &&(dd1-mw.x[i23])*(dd1-mw.x[i23])+(dd3-mw.z[i23])*(dd3-mw.z[i23])
							+(dd2-mw.y[i23])*(dd2-mw.y[i23])<0.0000001)
						{
							mw.S_i[mw.SprInc-1]=i23;
							mw.p1[mw.SprInc-1]=0;
							mw.ParmID[mw.SprInc-1]=int.Parse(data[6]);
							mw.typ[mw.SprInc-1]=6;
						}

						if((dd4-mw.x[i23])*(dd4-mw.x[i23])+(dd5-mw.y[i23])*(dd5-mw.y[i23])<0.0000001 && dd6-mw.z[i23]>0.000001 && dd6-mw.z[i23]<0.2)
						{
							
							mw.S_j[mw.SprInc-1]=i23;
							mw.p2[mw.SprInc-1]=0;
						}
						else if(((dd1-dd4)<-0.000001 ||0.000001<(dd1-dd4)) &&(dd4-mw.x[i23])*(dd4-mw.x[i23])+(dd6-mw.z[i23])*(dd6-mw.z[i23])
							+(dd5-mw.y[i23])*(dd5-mw.y[i23])<0.0000001)
						{
							mw.S_j[mw.SprInc-1]=i23;
							mw.p2[mw.SprInc-1]=0;
						}
						else if(((dd2-dd5)<-0.000001 ||0.000001<(dd2-dd5)) &&(dd4-mw.x[i23])*(dd4-mw.x[i23])+(dd6-mw.z[i23])*(dd6-mw.z[i23])
							+(dd5-mw.y[i23])*(dd5-mw.y[i23])<0.0000001)
						{
							mw.S_j[mw.SprInc-1]=i23;
							mw.p2[mw.SprInc-1]=0;
						}

						// The typ-7 slot accepts only exact matches, so when the frame's nodes sit
						// offset from the corners it stays unset while the typ-6 slot is filled.
						if((dd1-mw.x[i23])*(dd1-mw.x[i23])+(dd3-mw.z[i23])*(dd3-mw.z[i23])+(dd2-mw.y[i23])*(dd2-mw.y[i23])<0.0000001)
						{
							
							mw.S_i[mw.SprInc]=i23;
							mw.p1[mw.SprInc]=0;
							mw.ParmID[mw.SprInc]=int.Parse(data[6])+100;
							mw.typ[mw.SprInc]=7;
						}
						
						if((dd4-mw.x[i23])*(dd4-mw.x[i23])+(dd6-mw.z[i23])*(dd6-mw.z[i23])+(dd5-mw.y[i23])*(dd5-mw.y[i23])<0.0000001)
						{
							
							mw.S_j[mw.SprInc]=i23;
							mw.p2[mw.SprInc]=0;
						}
					}
					
				}
				
			}
			wall.Close();
		
		}

		///<summary>
		///節点にSP接合部を与える
		///</summary>
		public static void spparm()
		{
			// Optional: reads spparm.csv from the current working directory when it exists, with
			// no '#' skipping or length check. Each line appends one typ-9 link whose ends match
			// nodes at the given x and y lying 2·h above the given z: the test squares dd3 - z +
			// 2h, which is zero when z = dd3 + 2h. Example: a given z of 0 matches a node at z 0.3
			// whose h is 0.15.
			string filename="spparm.csv";
			if(System.IO.File.Exists(filename))
			{
				string[] data;
				int i23;
				double dd1,dd2,dd3,dd4,dd5,dd6;
				System.IO.StreamReader wall = new System.IO.StreamReader(filename,System.Text.Encoding.Default);
			
				while(wall.Peek() > -1)
				{
				string act_data = wall.ReadLine();
				data = act_data.Split(new char[]{','});
					// The link index advances even if neither end matches; both ends, when found,
					// get code 2.
					mw.SprInc++;
					dd1=double.Parse(data[0]);dd2=double.Parse(data[1]);dd3=double.Parse(data[2]);
					dd4=double.Parse(data[3]);dd5=double.Parse(data[4]);dd6=double.Parse(data[5]);
				
					for(i23=1;i23<mw.EleInc+1;i23++)
					{
						if((dd1-mw.x[i23])*(dd1-mw.x[i23])+(dd2-mw.y[i23])*(dd2-mw.y[i23])+(dd3-mw.z[i23]+mw.h[i23]*2)
							*(dd3-mw.z[i23]+mw.h[i23]*2)<0.000001)
						{
							mw.S_i[mw.SprInc]=i23;
							mw.p1[mw.SprInc]=2;//SPで使う
							mw.ParmID[mw.SprInc]=int.Parse(data[6]);
							mw.typ[mw.SprInc]=9;//SP
						}
						if((dd4-mw.x[i23])*(dd4-mw.x[i23])+(dd5-mw.y[i23])*(dd5-mw.y[i23])+(dd6-mw.z[i23]+mw.h[i23]*2)
							*(dd6-mw.z[i23]+mw.h[i23]*2)<0.000001)
						{
							mw.S_j[mw.SprInc]=i23;
							mw.p2[mw.SprInc]=2;//SPで使う
						}
					}
				
				}
			wall.Close();
			}

		}

		///<summary>
		///節点を読み込む
		///</summary>
		public static void node(string node_file)
		{
			// Reads nodes: x, y, z and mg in fields 0–3. A non-empty fifth field names a link ei
			// to extend: a new link copying ei's ParmID, typ, p1 and p2 runs from the new node to
			// ei's old end, ei is cut to end at the new node, and the node takes b and h from ei's
			// start node. The node's position comes from the file, not from ei.
			string[] data;
			// i starts at 0 here, so the first node gets UnitID 0 and unit_number ends equal to
			// the last UnitID, one below the iteration count.
			int i = 0;
			System.IO.StreamReader node = new System.IO.StreamReader(node_file, System.Text.Encoding.Default);
			
			//骨組ファイルの末尾まで繰り返す
			while(node.Peek() > -1)
			{
				string act_data = node.ReadLine();
				data = act_data.Split(new char[]{','});
				if(data[0].ToCharArray()[0]=='#')
				{
					act_data = node.ReadLine();
					data = act_data.Split(new char[]{','});
				}
				// Fewer than 4 fields is reported and skipped; exactly 4 adds a plain node whose b
				// and h stay at their initial values.
				if(data.Length<4)
				{
					MessageBox.Show("[node] File Read Error Line:"+i);
				}
				else if(data.Length<5)
				{
				mw.EleInc++;
				mw.UnitID[mw.EleInc] = i;
				//X,Y,Z座標
				mw.x[mw.EleInc] = double.Parse(data[0]);
				mw.y[mw.EleInc] = double.Parse(data[1]);
				mw.z[mw.EleInc] = double.Parse(data[2]);
				//重量（重力からの変換）
				mw.mg[mw.EleInc] = double.Parse(data[3]);
				}
				else
				{
					mw.EleInc++;
					mw.UnitID[mw.EleInc] = i;
					//X,Y,Z座標
					mw.x[mw.EleInc] = double.Parse(data[0]);
					mw.y[mw.EleInc] = double.Parse(data[1]);
					mw.z[mw.EleInc] = double.Parse(data[2]);
					//重量（重力からの変換）
					mw.mg[mw.EleInc] = double.Parse(data[3]);
				// An empty fifth field adds the node only; a non-empty one must be an existing
				// link index.
				if(data[4]!="")
				{
					mw.SprInc++;
					int ei = int.Parse(data[4]);
					mw.b[mw.EleInc] = mw.b[mw.S_i[ei]];
					mw.h[mw.EleInc] = mw.h[mw.S_i[ei]];
					mw.S_i[mw.SprInc] = mw.EleInc;
					// S_j[ei] is copied into the new link before it is overwritten; in the other
					// order the new link would end at its own start.
					mw.S_j[mw.SprInc] = mw.S_j[ei];
					mw.ParmID[mw.SprInc] = mw.ParmID[ei];
					mw.typ[mw.SprInc] = mw.typ[ei];
					mw.p1[mw.SprInc] = mw.p1[ei];
					mw.p2[mw.SprInc] = mw.p2[ei];
					mw.S_j[ei] = mw.EleInc;
				}
				}
				i++;
			}
			node.Close();
			unit_number = i -1;
		}
		
		///<summary>
		///特定の節点について、節点固定を行う．主にアールの部分の節点を指定
		///</summary>
		public static void spring(string spring_file)
		{
			// Reads explicit links by index: fields 0 and 1 are stored directly as S_i and S_j, so
			// they must be node numbers already assigned, field 2 is typ and field 3 ParmID. No
			// coordinate matching is done.
			string[] data;
			int i;
			System.IO.StreamReader spring = new System.IO.StreamReader(spring_file, System.Text.Encoding.Default);
			
			//骨組ファイルの末尾まで繰り返す
			i=1;
			while(spring.Peek() > -1)
			{
				string act_data = spring.ReadLine();
				data = act_data.Split(new char[]{','});
				if(data[0].ToCharArray()[0]=='#')
				{
					act_data = spring.ReadLine();
					data = act_data.Split(new char[]{','});
				}
				if(data.Length<4)
				{
					MessageBox.Show("[spring] File Read Error Line:"+i);
				}
				else
				{
					mw.SprInc++;
					mw.S_i[mw.SprInc] = int.Parse(data[0]);
					mw.S_j[mw.SprInc] = int.Parse(data[1]);
					mw.typ[mw.SprInc] = int.Parse(data[2]);
					mw.ParmID[mw.SprInc] = int.Parse(data[3]);
					// Field 4, for types in the first list, sets p2 from it and p1 to 1. Field 5,
					// for types in the second list, sets p2 from field 4 and p1 from field 5,
					// overriding the first block; field 5 without field 4 fails in int.Parse. The
					// lists differ: 37 is only in the first, 222 only in the second.
					if(data.Length>4 && data[4]!="")
					{
						if(mw.typ[mw.SprInc]==3 || mw.typ[mw.SprInc]==34 || mw.typ[mw.SprInc]==35 || mw.typ[mw.SprInc]==37 || mw.typ[mw.SprInc]==211|| mw.typ[mw.SprInc]==215||mw.typ[mw.SprInc]==216||mw.typ[mw.SprInc]==221)
						{
							mw.p2[mw.SprInc] = int.Parse(data[4]);
							mw.p1[mw.SprInc]=1;
						}
					}
					if(data.Length>5 && data[5]!="")
					{
						if(mw.typ[mw.SprInc]==3 || mw.typ[mw.SprInc]==34 || mw.typ[mw.SprInc]==211|| mw.typ[mw.SprInc]==215||mw.typ[mw.SprInc]==216||mw.typ[mw.SprInc]==221||mw.typ[mw.SprInc]==222|| mw.typ[mw.SprInc]==35)
						{
							mw.p2[mw.SprInc] = int.Parse(data[4]);
							mw.p1[mw.SprInc] = int.Parse(data[5]);
						}
					}
				}
				// i only numbers iterations for the error message.
				i++;
			}
			spring.Close();
		}

		///<summary>
		///質量を加える
		///</summary>
		public static void add_weight(string weight_file)
		{
			// Replaces mg on every node with values read from the weight file. The first line,
			// after at most one '#' line, selects the format: 'area' followed by a count, or a
			// count alone from 1 to 7. Existing mg values from flm, node or joint are zeroed first
			// and play no part in the result.
			string[] data;
			int k,l,i,ll1,n1;
			int l1,l2,l3,l4,l5,l6,l7;
			double dk;
			double e1 = 0;
			double e2 = 0;
			double e3 = 0;
			double e4 = 0;
			double e5 = 0;
			double e6 = 0;
			double e7 = 0;
			double e8 = 0;
			int[] mm1;
			double[] x1,y1,z1,x2,y2,z2,xx;
			// Fixed capacity of 1000 entries with index 0 unused, so an area file can hold at most
			// 999 box lines.
			mm1=new int[1000];x1=new double[1000];y1=new double[1000];
			z1=new double[1000];x2=new double[1000];y2=new double[1000];z2=new double[1000];
			xx=new double[1000];
			System.IO.StreamReader weight = new System.IO.StreamReader(weight_file, System.Text.Encoding.Default);
			
			string act_data = weight.ReadLine();
			data = act_data.Split(new char[]{','});
			if(data[0].ToCharArray()[0]=='#')
			{
				act_data = weight.ReadLine();
				data = act_data.Split(new char[]{','});
			}
			for (i=1;i<mw.EleInc+1;i++)
			{
				mw.mg[i]=0;
			}
			//面材


			
			if(data[0]=="area")
			{
				// Area format: fl sets how many heights the second line supplies into d1 to d8, fl
				// + 1 of them.
				fl = int.Parse(data[1]);
				if(fl ==1)
				{
					act_data = weight.ReadLine();data = act_data.Split(new char[]{','});
					d1=double.Parse(data[0]);
					d2=double.Parse(data[1]);
				}
				else if(fl ==2)
				{
					act_data = weight.ReadLine();data = act_data.Split(new char[]{','});
					d1=double.Parse(data[0]);
					d2=double.Parse(data[1]);
					d3=double.Parse(data[2]);
				}
				else if(fl ==3)
				{
					act_data = weight.ReadLine();data = act_data.Split(new char[]{','});
					d1=double.Parse(data[0]);
					d2=double.Parse(data[1]);
					d3=double.Parse(data[2]);
					d4=double.Parse(data[3]);
				}
				else if(fl ==4)
				{
					act_data = weight.ReadLine();data = act_data.Split(new char[]{','});
					d1=double.Parse(data[0]);
					d2=double.Parse(data[1]);
					d3=double.Parse(data[2]);
					d4=double.Parse(data[3]);
					d5=double.Parse(data[4]);
				}
				else if(fl ==5)
				{
					act_data = weight.ReadLine();data = act_data.Split(new char[]{','});
					d1=double.Parse(data[0]);
					d2=double.Parse(data[1]);
					d3=double.Parse(data[2]);
					d4=double.Parse(data[3]);
					d5=double.Parse(data[4]);
					d6=double.Parse(data[5]);
				}
				else if(fl ==6)
				{
					act_data = weight.ReadLine();data = act_data.Split(new char[]{','});
					d1=double.Parse(data[0]);
					d2=double.Parse(data[1]);
					d3=double.Parse(data[2]);
					d4=double.Parse(data[3]);
					d5=double.Parse(data[4]);
					d6=double.Parse(data[5]);
					d7=double.Parse(data[6]);
				}
				else if(fl ==7)
				{
					act_data = weight.ReadLine();data = act_data.Split(new char[]{','});
					d1=double.Parse(data[0]);
					d2=double.Parse(data[1]);
					d3=double.Parse(data[2]);
					d4=double.Parse(data[3]);
					d5=double.Parse(data[4]);
					d6=double.Parse(data[5]);
					d7=double.Parse(data[6]);
					d8=double.Parse(data[7]);
				}
				// Each remaining line is a box x1,y1,z1,x2,y2,z2 followed by a value. A short line
				// is reported but still takes an index with all zeros, an empty box no node can
				// fall into.
				ll1=0;
				while(weight.Peek() > -1)
				{
					ll1++;
					act_data = weight.ReadLine();
					data = act_data.Split(new char[]{','});
					if(data.Length<7)
					{
						MessageBox.Show("[weight] File Read Error");
					}
					else
					{
						x1[ll1]=double.Parse(data[0]);
						y1[ll1]=double.Parse(data[1]);
						z1[ll1]=double.Parse(data[2]);
						x2[ll1]=double.Parse(data[3]);
						y2[ll1]=double.Parse(data[4]);
						z2[ll1]=double.Parse(data[5]);
						xx[ll1]=double.Parse(data[6]);
					}
				
				}
				weight.Close();
				n1=1;
				for(n1=1;n1<ll1+1;n1++)
				{
					mm1[n1]=0;
				}
				k=1;
				// First count the nodes inside each box using half-open ranges, x1 ≤ x < x2 and
				// likewise for y and z, so a node on a shared face belongs only to the box above
				// it; then each node inside gets the box value divided by that count, summed over
				// overlapping boxes. Example: value 2 over 4 nodes adds 0.5 to each. A box holding
				// no node is never divided by.
				for(k=1;k<mw.EleInc+1;k++)
				{
					n1=1;
					for(n1=1;n1<ll1+1;n1++)
					{
						if(mw.x[k]>=x1[n1] && mw.x[k]<x2[n1] && mw.y[k]>= y1[n1] && mw.y[k]< y2[n1] && mw.z[k]>=z1[n1] && mw.z[k]<z2[n1])
						{
							mm1[n1]=mm1[n1]+1;
						}
					}
				}
				k=1;
				for(k=1;k<mw.EleInc+1;k++)
				{
					n1=1;
					for(n1=1;n1<ll1+1;n1++)
					{
						if(mw.x[k]>=x1[n1] && mw.x[k]<x2[n1] && mw.y[k]>= y1[n1] && mw.y[k]< y2[n1] && mw.z[k]>=z1[n1] && mw.z[k]<z2[n1])
						{
							mw.mg[k]=mw.mg[k]+(xx[n1]/mm1[n1]);
						}
						
						
					}
				}
				k=1;
				for(k=1;k<mw.EleInc+1;k++)
				{
					// Floor: any node still below 0.03, including nodes outside every box, is
					// raised to 0.03. The numeric format below has no such floor.
					if(mw.mg[k]<0.03)
					{
						mw.mg[k]=0.03;
					}
				}
			return;
			}
			
			

			// Numeric format: the count fl is followed by a line of fl + 1 heights into d1 to d8
			// and a line of fl + 1 values into e1 to e8. A count outside 1 to 7 reads neither
			// line, leaving d1 to d8 at their earlier values and the e values at 0.
			fl = int.Parse(data[0]);
						
			//壁材が0の場合
			if(fl ==1)
			{
				act_data = weight.ReadLine();data = act_data.Split(new char[]{','});
				d1=double.Parse(data[0]);
				d2=double.Parse(data[1]);
				act_data = weight.ReadLine();data = act_data.Split(new char[]{','});
				e1=double.Parse(data[0]);
				e2=double.Parse(data[1]);
			}
				
			//壁材が1枚の場合
			else if(fl ==2)
			{
				act_data = weight.ReadLine();data = act_data.Split(new char[]{','});
				d1=double.Parse(data[0]);
				d2=double.Parse(data[1]);
				d3=double.Parse(data[2]);
				act_data = weight.ReadLine();data = act_data.Split(new char[]{','});
				e1=double.Parse(data[0]);
				e2=double.Parse(data[1]);
				e3=double.Parse(data[2]);
			}
			//壁材が２枚の場合
			else if(fl ==3)
			{
				act_data = weight.ReadLine();data = act_data.Split(new char[]{','});
				d1=double.Parse(data[0]);
				d2=double.Parse(data[1]);
				d3=double.Parse(data[2]);
				d4=double.Parse(data[3]);
				act_data = weight.ReadLine();data = act_data.Split(new char[]{','});
				e1=double.Parse(data[0]);
				e2=double.Parse(data[1]);
				e3=double.Parse(data[2]);
				e4=double.Parse(data[3]);
			}
			//壁材が３枚の場合
			else if(fl ==4)
			{
				act_data = weight.ReadLine();data = act_data.Split(new char[]{','});
				d1=double.Parse(data[0]);
				d2=double.Parse(data[1]);
				d3=double.Parse(data[2]);
				d4=double.Parse(data[3]);
				d5=double.Parse(data[4]);
				act_data = weight.ReadLine();data = act_data.Split(new char[]{','});
				e1=double.Parse(data[0]);
				e2=double.Parse(data[1]);
				e3=double.Parse(data[2]);
				e4=double.Parse(data[3]);
				e5=double.Parse(data[4]);
				
			}
			//壁材が４枚の場合
			else if(fl ==5)
			{
				
				act_data = weight.ReadLine();data = act_data.Split(new char[]{','});
				d1=double.Parse(data[0]);
				d2=double.Parse(data[1]);
				d3=double.Parse(data[2]);
				d4=double.Parse(data[3]);
				d5=double.Parse(data[4]);
				d6=double.Parse(data[5]);
				act_data = weight.ReadLine();data = act_data.Split(new char[]{','});
				e1=double.Parse(data[0]);
				e2=double.Parse(data[1]);
				e3=double.Parse(data[2]);
				e4=double.Parse(data[3]);
				e5=double.Parse(data[4]);
				e6=double.Parse(data[5]);
			}
			//壁材が５枚の場合
			else if(fl ==6)
			{
				act_data = weight.ReadLine();data = act_data.Split(new char[]{','});
				d1=double.Parse(data[0]);
				d2=double.Parse(data[1]);
				d3=double.Parse(data[2]);
				d4=double.Parse(data[3]);
				d5=double.Parse(data[4]);
				d6=double.Parse(data[5]);
				d7=double.Parse(data[6]);
				act_data = weight.ReadLine();data = act_data.Split(new char[]{','});
				e1=double.Parse(data[0]);
				e2=double.Parse(data[1]);
				e3=double.Parse(data[2]);
				e4=double.Parse(data[3]);
				e5=double.Parse(data[4]);
				e6=double.Parse(data[5]);
				e7=double.Parse(data[6]);
				
			}
			//壁材が６枚の場合
			else if(fl ==7)
			{
				act_data = weight.ReadLine();data = act_data.Split(new char[]{','});
				d1=double.Parse(data[0]);
				d2=double.Parse(data[1]);
				d3=double.Parse(data[2]);
				d4=double.Parse(data[3]);
				d5=double.Parse(data[4]);
				d6=double.Parse(data[5]);
				d7=double.Parse(data[6]);
				d8=double.Parse(data[7]);
				act_data = weight.ReadLine();data = act_data.Split(new char[]{','});
				e1=double.Parse(data[0]);
				e2=double.Parse(data[1]);
				e3=double.Parse(data[2]);
				e4=double.Parse(data[3]);
				e5=double.Parse(data[4]);
				e6=double.Parse(data[5]);
				e7=double.Parse(data[6]);
				e8=double.Parse(data[7]);
				
			}
			weight.Close();
				
			// Band node counts: l for the lowest band, l1 to l7 for the bands above it.
			l=0;l1=0;l2=0;l3=0;l4=0;l5=0;l6=0;l7=0;
			
			//躯体に関して
			{
				
				// Counting pass. The lowest band takes nodes with z above d1 - 0.0001 and below
				// d2/2, band 1 runs from d2/2 to (d2+d3)/2, each further band to the next
				// midpoint, and the top band has no upper limit. Nodes at or below d1 - 0.0001
				// fall in no band and keep mg 0. Example: fl 2 with heights 0, 3, 6 gives bands up
				// to 1.5, from 1.5 to 4.5, and from 4.5 up.
				for(i=1;i<mw.EleInc+1;i++)
					{
						
						if(mw.z[i]>d1 - 0.0001 && mw.z[i]<d2/2)l++;
							
						if(fl==1 && mw.z[i]>=d2/2)l1++;
						if(fl==2)
						{
							if(mw.z[i]>=d2/2 && mw.z[i]<(d3+d2)/2)l1++;
							if(mw.z[i]>=(d3+d2)/2)l2++;
						}

						if(fl==3)
						{
							if(mw.z[i]>=d2/2 && mw.z[i]<(d3+d2)/2)l1++;
							if(mw.z[i]>=(d3+d2)/2 && mw.z[i]<(d4+d3)/2)l2++;
							if(mw.z[i]>=(d4+d3)/2)l3++;
						}

						if(fl==4)
						{
							if(mw.z[i]>=d2/2 && mw.z[i]<(d3+d2)/2)l1++;
							if(mw.z[i]>=(d3+d2)/2 && mw.z[i]<(d4+d3)/2)l2++;
							if(mw.z[i]>=(d4+d3)/2 && mw.z[i]<(d5+d4)/2)l3++;
							if(mw.z[i]>=(d5+d4)/2)l4++;
						}

						if(fl==5)
						{
							if(mw.z[i]>=d2/2 && mw.z[i]<(d3+d2)/2)l1++;
							if(mw.z[i]>=(d3+d2)/2 && mw.z[i]<(d4+d3)/2)l2++;
							if(mw.z[i]>=(d4+d3)/2 && mw.z[i]<(d5+d4)/2)l3++;
							if(mw.z[i]>=(d5+d4)/2 && mw.z[i]<(d6+d5)/2)l4++;
							if(mw.z[i]>=(d6+d5)/2)l5++;
						}

						if(fl==6)
						{
							if(mw.z[i]>=d2/2 && mw.z[i]<(d3+d2)/2)l1++;
							if(mw.z[i]>=(d3+d2)/2 && mw.z[i]<(d4+d3)/2)l2++;
							if(mw.z[i]>=(d4+d3)/2 && mw.z[i]<(d5+d4)/2)l3++;
							if(mw.z[i]>=(d5+d4)/2 && mw.z[i]<(d6+d5)/2)l4++;
							if(mw.z[i]>=(d6+d5)/2 && mw.z[i]<(d7+d6)/2)l5++;
							if(mw.z[i]>=(d7+d6)/2)l6++;
						}

						if(fl==7)
						{
							if(mw.z[i]>=d2/2 && mw.z[i]<(d3+d2)/2)l1++;
							if(mw.z[i]>=(d3+d2)/2 && mw.z[i]<(d4+d3)/2)l2++;
							if(mw.z[i]>=(d4+d3)/2 && mw.z[i]<(d5+d4)/2)l3++;
							if(mw.z[i]>=(d5+d4)/2 && mw.z[i]<(d6+d5)/2)l4++;
							if(mw.z[i]>=(d6+d5)/2 && mw.z[i]<(d7+d6)/2)l5++;
							if(mw.z[i]>=(d7+d6)/2 && mw.z[i]<(d8+d7)/2)l6++;
							if(mw.z[i]>=(d8+d7)/2)l7++;
						}			
						
					}
					// Assignment pass: each node in a band gets that band's value divided by the
					// band's node count, with tests matching the counting pass, so a division only
					// runs for a band holding the node being updated. Example: values 10, 40, 30
					// over 10, 20 and 20 nodes give 1, 2 and 1.5 per node. dk sums the resulting
					// mg over all nodes.
					dk=0;
					for(i=1;i<mw.EleInc+1;i++)
					{
						if(mw.z[i]>d1 - 0.0001 && mw.z[i]<d2/2)mw.mg[i]+=e1/l;
							
						if(fl==1)
						{
							if(mw.z[i]>=d2/2)mw.mg[i]+=e2/l1;
						}

						if(fl==2)
						{
							if(mw.z[i]>=d2/2 && mw.z[i]<(d3+d2)/2)mw.mg[i]+=e2/l1;
							if(mw.z[i]>=(d3+d2)/2)mw.mg[i]+=e3/l2;
						}

						if(fl==3)
						{
							if(mw.z[i]>=d2/2 && mw.z[i]<(d3+d2)/2)mw.mg[i]+=e2/l1;
							if(mw.z[i]>=(d3+d2)/2 && mw.z[i]<(d3+d4)/2)mw.mg[i]+=e3/l2;
							if(mw.z[i]>=(d3+d4)/2)mw.mg[i]+=e4/l3;
						}

						if(fl==4)
						{
							if(mw.z[i]>=d2/2 && mw.z[i]<(d3+d2)/2)mw.mg[i]+=e2/l1;
							if(mw.z[i]>=(d3+d2)/2 && mw.z[i]<(d3+d4)/2)mw.mg[i]+=e3/l2;
							if(mw.z[i]>=(d3+d4)/2 && mw.z[i]<(d4+d5)/2)mw.mg[i]+=e4/l3;
							if(mw.z[i]>=(d4+d5)/2)mw.mg[i]+=e5/l4;
						}

						if(fl==5)
						{
							if(mw.z[i]>=d2/2 && mw.z[i]<(d3+d2)/2)mw.mg[i]+=e2/l1;
							if(mw.z[i]>=(d3+d2)/2 && mw.z[i]<(d3+d4)/2)mw.mg[i]+=e3/l2;
							if(mw.z[i]>=(d3+d4)/2 && mw.z[i]<(d4+d5)/2)mw.mg[i]+=e4/l3;
							if(mw.z[i]>=(d4+d5)/2 && mw.z[i]<(d5+d6)/2)mw.mg[i]+=e5/l4;
							if(mw.z[i]>=(d5+d6)/2)mw.mg[i]+=e6/l5;
						}

						if(fl==6)
						{
							if(mw.z[i]>=d2/2 && mw.z[i]<(d3+d2)/2)mw.mg[i]+=e2/l1;
							if(mw.z[i]>=(d3+d2)/2 && mw.z[i]<(d3+d4)/2)mw.mg[i]+=e3/l2;
							if(mw.z[i]>=(d3+d4)/2 && mw.z[i]<(d4+d5)/2)mw.mg[i]+=e4/l3;
							if(mw.z[i]>=(d4+d5)/2 && mw.z[i]<(d5+d6)/2)mw.mg[i]+=e5/l4;
							if(mw.z[i]>=(d5+d6)/2 && mw.z[i]<(d6+d7)/2)mw.mg[i]+=e6/l5;
							if(mw.z[i]>=(d6+d7)/2)mw.mg[i]+=e7/l6;
						}

						if(fl==7)
						{
							if(mw.z[i]>=d2/2 && mw.z[i]<(d3+d2)/2)mw.mg[i]+=e2/l1;
							if(mw.z[i]>=(d3+d2)/2 && mw.z[i]<(d3+d4)/2)mw.mg[i]+=e3/l2;
							if(mw.z[i]>=(d3+d4)/2 && mw.z[i]<(d4+d5)/2)mw.mg[i]+=e4/l3;
							if(mw.z[i]>=(d4+d5)/2 && mw.z[i]<(d5+d6)/2)mw.mg[i]+=e5/l4;
							if(mw.z[i]>=(d5+d6)/2 && mw.z[i]<(d6+d7)/2)mw.mg[i]+=e6/l5;
							if(mw.z[i]>=(d6+d7)/2 && mw.z[i]<(d7+d8)/2)mw.mg[i]+=e7/l6;
							if(mw.z[i]>=(d7+d8)/2)mw.mg[i]+=e8/l7;
						}
						dk=dk+mw.mg[i];				
					}

			}
		}
		/// <summary>
		/// Allocates every per-node array with EleInc + 1 elements and every per-link array with
		/// SprInc + 1, so indices 1 through the given counts are usable. The arguments must cover
		/// the final counters, including nodes and links added by joint, the cross methods and
		/// ext_wall, since a higher index throws IndexOutOfRangeException. Each call replaces the
		/// arrays, discarding earlier contents, and starts every element at 0, so ends and codes no
		/// reader sets stay 0. GL_x, GL_y and GL_z always get 1001 elements.
		/// </summary>
		public static void init_array(int EleInc,int SprInc)
		{
			//各配列の初期化
			mw.GL_x = new double[1001];
			mw.GL_y = new double[1001];
			mw.GL_z = new double[1001];

			//節点数
			mw.UnitID=new int[EleInc+1];
			mw.MemberID=new int[EleInc+1];
			mw.x=new double[EleInc+1];
			mw.y=new double[EleInc+1];
			mw.z=new double[EleInc+1];
			mw.dx=new double[EleInc+1];
			mw.dy=new double[EleInc+1];
			mw.dz=new double[EleInc+1];
			mw.vx=new double[EleInc+1];
			mw.vy=new double[EleInc+1];
			mw.vz=new double[EleInc+1];
			mw.fx=new double[EleInc+1];
			mw.fy=new double[EleInc+1];
			mw.fz=new double[EleInc+1];
			mw.tx=new double[EleInc+1];
			mw.ty=new double[EleInc+1];
			mw.tz=new double[EleInc+1];
			mw.dtx=new double[EleInc+1];
			mw.dty=new double[EleInc+1];
			mw.dtz=new double[EleInc+1];
			mw.vtx=new double[EleInc+1];
			mw.vty=new double[EleInc+1];
			mw.vtz=new double[EleInc+1];
			mw.mx=new double[EleInc+1];
			mw.my=new double[EleInc+1];
			mw.mz=new double[EleInc+1];
			mw.mg=new double[EleInc+1];
			mw.b=new double[EleInc+1];
			mw.h=new double[EleInc+1];
			mw.x0=new double[EleInc+1];
			mw.y0=new double[EleInc+1];
			mw.z0=new double[EleInc+1];
			mw.ax0=new double[EleInc+1];
			mw.ay0=new double[EleInc+1];
			mw.az0=new double[EleInc+1];
			mw.atx0=new double[EleInc+1];
			mw.aty0=new double[EleInc+1];
			mw.atz0=new double[EleInc+1];
			mw.fric=new int[EleInc+1];
			mw.Side_ParmID=new int[EleInc+1];//壁パラメータフィクスチャー番号
				
			//部材数
			mw.S_i=new int[SprInc+1];
			mw.S_j=new int[SprInc+1];
			mw.ParmID=new int[SprInc+1];
			mw.typ=new int[SprInc+1];
			mw.br=new int[SprInc+1];
			mw.p1=new int[SprInc+1];
			mw.p2=new int[SprInc+1];
			mw.S_t=new double[SprInc+1];
			mw.mr=new double[SprInc+1];
			mw.un=new double[SprInc+1];
			mw.us=new double[SprInc+1];
			mw.en=new double[SprInc+1];
			mw.fn=new double[SprInc+1];
			mw.D0=new double[SprInc+1];
			mw.f=new int[SprInc+1];
			mw.unMax=new double[SprInc+1];
			mw.unMin=new double[SprInc+1];
			mw.enMax=new double[SprInc+1];
			mw.enMin=new double[SprInc+1];
			
			mw.lx0=new double[SprInc+1];
			mw.mx0=new double[SprInc+1];
			mw.nx0=new double[SprInc+1];
			mw.ly0=new double[SprInc+1];
			mw.my0=new double[SprInc+1];
			mw.ny0=new double[SprInc+1];
			mw.lz0=new double[SprInc+1];
			mw.mz0=new double[SprInc+1];
			mw.nz0=new double[SprInc+1];

			mw.px1 = new double[SprInc+1];
			mw.px2 = new double[SprInc+1];
			mw.py1 = new double[SprInc+1];
			mw.py2 = new double[SprInc+1];
			mw.pz1 = new double[SprInc+1];
			mw.pz2 = new double[SprInc+1];
			mw.mx1 = new double[SprInc+1];
			mw.mx2 = new double[SprInc+1];
			mw.my1 = new double[SprInc+1];
			mw.my2 = new double[SprInc+1];
			mw.mz1 = new double[SprInc+1];
			mw.mz2 = new double[SprInc+1];
			mw.u1 = new double[SprInc+1];
			mw.u2 = new double[SprInc+1];
			mw.v1 = new double[SprInc+1];
			mw.v2 = new double[SprInc+1];
			mw.w1 = new double[SprInc+1];
			mw.w2 = new double[SprInc+1];
			mw.tx1 = new double[SprInc+1];
			mw.tx2 = new double[SprInc+1];
			mw.ty1 = new double[SprInc+1];
			mw.ty2 = new double[SprInc+1];
			mw.tz1 = new double[SprInc+1];
			mw.tz2 = new double[SprInc+1];
			mw.ry1 = new double[SprInc+1];
			mw.ry2 = new double[SprInc+1];
			mw.rz1 = new double[SprInc+1];
			mw.rz2 = new double[SprInc+1];
			mw.pf_y1 = new int[SprInc+1];
			mw.pf_y2 = new int[SprInc+1];
			mw.pf_z1 = new int[SprInc+1];
			mw.pf_z2 = new int[SprInc+1];
			mw.mf_y1 = new int[SprInc+1];
			mw.mf_y2 = new int[SprInc+1];
			mw.mf_z1 = new int[SprInc+1];
			mw.mf_z2 = new int[SprInc+1];
			mw.down_y1 = new int[SprInc+1];
			mw.down_y2 = new int[SprInc+1];
			mw.down_z1 = new int[SprInc+1];
			mw.down_z2 = new int[SprInc+1];
			mw.Mpy1_max = new double[SprInc+1];
			mw.Mpy1_min = new double[SprInc+1];
			mw.Mpy2_max = new double[SprInc+1];
			mw.Mpy2_min = new double[SprInc+1];
			mw.Mpz1_max = new double[SprInc+1];
			mw.Mpz1_min = new double[SprInc+1];
			mw.Mpz2_max = new double[SprInc+1];
			mw.Mpz2_min = new double[SprInc+1];
			
		}
		//フレーム骨組データ入力
		public static double d1 = 0;
		/// <summary>
		/// Together with d1 above, these hold the heights add_weight reads; as statics they keep
		/// their values between calls, and those not supplied for a given fl keep whatever they
		/// held before.
		/// </summary>
		public static double d2 = 0;
		public static double d3 = 0;
		public static double d4 = 0;
		public static double d5 = 0;
		public static double d6 = 0;
		public static double d7 = 0;
		public static double d8 = 0;
	}
}
