/*
 * Reads the model's text input files and appends their contents to the node and spring tables held
 * in static members of mw. Node positions live in x, y and z. Spring ends live in S_i and S_j,
 * alongside typ, ParmID, p1 and p2. The counters EleInc and SprInc give the last filled entry of
 * each table. Every reader splits lines on mw.sep, advances the relevant counter, and then fills
 * the slot at that counter or just below it. node, spring and spring2 take node numbers straight
 * from their files. ext_wall, brace and spparm instead find their end nodes by comparing
 * coordinates with the nodes already loaded, so the node file has to be read before them. A node
 * line that splits a spring reads that spring's ends, and spring2 reads node coordinates, so each
 * of those needs the other file's entries that it names to be loaded first.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace wallstat1
{
    public partial class input
    {

        /// <summary>
        /// Each cladding line gives two opposite corners i and j of a panel plus a parameter name.
        /// The four corners (xi,yi,zi), (xj,yj,zj), (xj,yj,zi) and (xi,yi,zj) are matched to
        /// existing nodes, and each line then adds 4 nodes and 18 springs: six frame members
        /// forming the panel, and three springs at each corner tying it to the structure.
        /// </summary>
        public static void ext_wall(string ext_wall_file) {
            
            string[] s1;
            int i, j;
            double xi, yi, zi, xj, yj, zj;

            // These four corner indices are declared outside the line loop. A corner with no match
            // on a line therefore keeps the index found on the previous line, or 0 on the first
            // line.
            int o1     = 0;
            int p1     = 0;
            int op_min = 0;
            int po_max = 0;

            int no_of_spring;
            int unit_end;

            StreamReader sr = new StreamReader(ext_wall_file, Encoding.Default);	//外壁材読み込み専用ストリーム		
		
		    // Only nodes present before this file is read are searched, so a panel never attaches
		    // to corner nodes created by earlier lines of the same file; those are joined
		    // afterwards by the final coincidence pass.
		    unit_end = mw.EleInc;                  //外壁先端の行番号

		    while(sr.Peek() >-1) {

			    s1    = sr.ReadLine().Split(mw.sep);	//１行ずつ読み込み

			    no_of_spring = 0;
                
                // Fields 0 to 5 are the two corner points; field 6, the parameter name, is looked
                // up in Parm_list for all six frame members.
                xi = double.Parse(s1[0]);		// xi
                yi = double.Parse(s1[1]);		// yi
                zi = double.Parse(s1[2]);		// zi
                xj = double.Parse(s1[3]);		// xj
                yj = double.Parse(s1[4]);		// yj
                zj = double.Parse(s1[5]);		// zj

			    // Each test compares a squared distance with 0.001, so two points count as the
			    // same node when they are within about 0.0316 of each other. When several nodes
			    // match, the highest index wins because the loop keeps running after a match.
			    for(i=1 ; i<unit_end+1 ; i++){
		            //0.001未満で同一位置
				    if((xi-mw.x[i])*(xi-mw.x[i])+
					    (yi-mw.y[i])*(yi-mw.y[i])+
					    (zi-mw.z[i])*(zi-mw.z[i])<0.001){
					    op_min = i;                 //始点に置き換わる既存節点の行番号
					    no_of_spring = 1;
				    }
				    //0.001未満で同一位置
				    if((xj -mw.x[i])*(xj -mw.x[i])+
					    (yj -mw.y[i])*(yj -mw.y[i])+
					    (zj -mw.z[i])*(zj -mw.z[i])<0.001){
					    po_max = i;                 //終点に置き換わる既存節点の行番号
					    no_of_spring = 1;
				    }
				    if((xj -mw.x[i])*(xj -mw.x[i])+
					    (yj -mw.y[i])*(yj -mw.y[i])+
					    (zi-mw.z[i])*(zi-mw.z[i])<0.001){
					    p1 = i;
					    no_of_spring = 1;
				    }
				    if((xi-mw.x[i])*(xi-mw.x[i])+
					    (yi-mw.y[i])*(yi-mw.y[i])+
					    (zj -mw.z[i])*(zj -mw.z[i])<0.001){
					    o1 = i;
					    no_of_spring = 1;
				    }
			    }

			    // The message is only a warning; the panel is still built from whatever corner
			    // indices are currently set.
			    if(no_of_spring==0){	//連結する既存節点が無い場合
				    MessageBox.Show("外装材に連結する要素が見つかりません");
			    }

			    //要素点の追加
			    mw.EleInc+=4;  

			    // The new corner nodes get UnitID 0 and copy their positions from the matched
			    // nodes in the order op_min, p1, o1, po_max. So EleInc-3 is (xi,yi,zi), EleInc-2
			    // is (xj,yj,zi), EleInc-1 is (xi,yi,zj) and EleInc is (xj,yj,zj).
			    mw.UnitID[mw.EleInc-3]=0;
			    mw.UnitID[mw.EleInc-2]=0;
			    mw.UnitID[mw.EleInc-1]=0;
			    mw.UnitID[mw.EleInc  ]=0;

			    //梁要素1の追加
			    mw.x[mw.EleInc-3] = mw.x[op_min]; 
			    mw.y[mw.EleInc-3] = mw.y[op_min]; 
			    mw.z[mw.EleInc-3] = mw.z[op_min]; 
			    //梁要素2の追加
			    mw.x[mw.EleInc-2] = mw.x[p1]; 
			    mw.y[mw.EleInc-2] = mw.y[p1];     
			    mw.z[mw.EleInc-2] = mw.z[p1];     
			    //梁要素3の追加
			    mw.x[mw.EleInc-1] = mw.x[o1]; 
			    mw.y[mw.EleInc-1] = mw.y[o1];     
			    mw.z[mw.EleInc-1] = mw.z[o1];     
			    //梁要素4の追加
			    mw.x[mw.EleInc  ] = mw.x[po_max]; 
			    mw.y[mw.EleInc  ] = mw.y[po_max];     
			    mw.z[mw.EleInc  ] = mw.z[po_max];     

			    // Six typ 8 frame members join the new nodes. With B as the counter after this
			    // step: B-5 runs EleInc-3 to EleInc-2 (bottom), B-4 runs EleInc-1 to EleInc (top),
			    // B-3 and B-2 are the two sides, and B-1 and B are the diagonals. Their i and j
			    // ends are assigned in separate blocks below, so an entry is only complete once
			    // both ends are set.
			    mw.SprInc+=6;

			    //梁要素1下端
			    mw.S_i[mw.SprInc-5]    = mw.EleInc-3;	
			    mw.p1[mw.SprInc-5]     = 0;			 
			    mw.ParmID[mw.SprInc-5]   = mw.Parm_list.IndexOf(s1[6]);//梁要素定義番号
			    mw.typ[mw.SprInc-5]    = 8; 		//フレームの場合
			    //梁要素1中心
			    mw.S_i[mw.SprInc-3]    = mw.EleInc-3;	
			    mw.p1[mw.SprInc-3]     = 0;			 
			    mw.ParmID[mw.SprInc-3]   = mw.Parm_list.IndexOf(s1[6]);//梁要素定義番号
			    mw.typ[mw.SprInc-3]    = 8; 		//フレームの場合
			    //梁要素1上端
			    mw.S_i[mw.SprInc-1]    = mw.EleInc-3;	
			    mw.p1[mw.SprInc-1]     = 0;			 
			    mw.ParmID[mw.SprInc-1]   = mw.Parm_list.IndexOf(s1[6]);//梁要素定義番号
			    mw.typ[mw.SprInc-1]    = 8; 		//フレームの場合
			    mw.S_j[mw.SprInc-5]    = mw.EleInc-2;	
			    mw.p2[mw.SprInc-5]     = 0;

			    //梁要素2
			    mw.S_i[mw.SprInc-2]    = mw.EleInc-2;	
			    mw.p1[mw.SprInc-2]     = 0;			 
			    mw.ParmID[mw.SprInc-2]   = mw.Parm_list.IndexOf(s1[6]);//梁要素定義番号
			    mw.typ[mw.SprInc-2]    = 8; 		//フレームの場合
			    mw.S_i[mw.SprInc  ]    = mw.EleInc-2;	
			    mw.p1[mw.SprInc  ]     = 0;			 
			    mw.ParmID[mw.SprInc  ]   = mw.Parm_list.IndexOf(s1[6]);//梁要素定義番号
			    mw.typ[mw.SprInc  ]    = 8; 		//フレームの場合

			    mw.S_i[mw.SprInc-4]    = mw.EleInc-1;	
			    mw.p1[mw.SprInc-4]     = 0;			 
			    mw.ParmID[mw.SprInc-4]   = mw.Parm_list.IndexOf(s1[6]);//梁要素定義番号
			    mw.typ[mw.SprInc-4]    = 8; 		//フレームの場合
			    mw.S_j[mw.SprInc-3]    = mw.EleInc-1;	
			    mw.p2[mw.SprInc-3]     = 0;
			    mw.S_j[mw.SprInc  ]    = mw.EleInc-1;	
			    mw.p2[mw.SprInc  ]     = 0;
			
			    mw.S_j[mw.SprInc-4]    = mw.EleInc;	
			    mw.p2[mw.SprInc-4]     = 0;
			    mw.S_j[mw.SprInc-2]    = mw.EleInc;	
			    mw.p2[mw.SprInc-2]     = 0;
			    mw.S_j[mw.SprInc-1]    = mw.EleInc;	
			    mw.p2[mw.SprInc-1]     = 0;


			    // Twelve corner springs follow. Because the counter has moved on by 12,
			    // expressions such as SprInc-5-12 point back to frame member B-5. At each corner,
			    // two typ 9 springs (ParmID 901) tie the existing node to its new copy, and each
			    // names one of the corner's two members in p2. A typ 10 spring (ParmID 902) names
			    // both members in p1 and p2. Each typ 9 spring stores the corner's typ 10 spring
			    // in down_y1 and its typ 9 partner in down_y2.
			    mw.SprInc += 12;

			    // Corner op_min at (xi,yi,zi) is where members B-5 (bottom) and B-3 (side) meet.
			    mw.S_i[mw.SprInc-11]    = op_min;
			    mw.S_j[mw.SprInc-11]    = mw.EleInc-3;		
			    mw.p1[mw.SprInc-11]     = 0;					
			    mw.p2[mw.SprInc-11]     = mw.SprInc-5-12;			
			    mw.ParmID[mw.SprInc-11]   = 901;			
			    mw.typ[mw.SprInc-11]    = 9;					
			    mw.down_y1[mw.SprInc-11]= mw.SprInc-9;	
			    mw.down_y2[mw.SprInc-11]= mw.SprInc-10;	
			    // Mpy1_max holds the panel's horizontal length and Mpy1_min its height, and all
			    // twelve springs get the same values. For i at (0,0,0) and j at (3,4,2.7) they are
			    // 5 and 2.7.
			    mw.Mpy1_max[mw.SprInc-11] = Math.Sqrt((xj-xi)*(xj-xi)+(yj-yi)*(yj-yi));	
			    mw.Mpy1_min[mw.SprInc-11] = Math.Sqrt((zj-zi)*(zj-zi));	

			    mw.S_i[mw.SprInc-10]    = op_min;
			    mw.S_j[mw.SprInc-10]    = mw.EleInc-3;		
			    mw.p1[mw.SprInc-10]     = 0;					
			    mw.p2[mw.SprInc-10]     = mw.SprInc-3-12;			
			    mw.ParmID[mw.SprInc-10]   = 901;			
			    mw.typ[mw.SprInc-10]    = 9;					
			    mw.down_y1[mw.SprInc-10]= mw.SprInc-9;	
			    mw.down_y2[mw.SprInc-10]= mw.SprInc-11;	
			    mw.Mpy1_max[mw.SprInc-10] = Math.Sqrt((xj-xi)*(xj-xi)+(yj-yi)*(yj-yi));	
			    mw.Mpy1_min[mw.SprInc-10] = Math.Sqrt((zj-zi)*(zj-zi));	
			
			    mw.S_i[mw.SprInc-9]    = op_min;
			    mw.S_j[mw.SprInc-9]    = mw.EleInc-3;		
			    mw.p1[mw.SprInc-9]     = mw.SprInc-5-12;					
			    mw.p2[mw.SprInc-9]     = mw.SprInc-3-12;			
			    mw.ParmID[mw.SprInc-9]   = 902;			
			    mw.typ[mw.SprInc-9]    = 10;					
			    mw.Mpy1_max[mw.SprInc-9] = Math.Sqrt((xj-xi)*(xj-xi)+(yj-yi)*(yj-yi));	
			    mw.Mpy1_min[mw.SprInc-9] = Math.Sqrt((zj-zi)*(zj-zi));	

		
			    // Corner p1 at (xj,yj,zi) is where members B-5 (bottom) and B-2 (side) meet.
			    mw.S_i[mw.SprInc-8]          = p1;
			    mw.S_j[mw.SprInc-8]          = mw.EleInc-2;		
			    mw.p1[mw.SprInc-8]      = 0;					
			    mw.p2[mw.SprInc-8]      = mw.SprInc-5-12;			
			    mw.ParmID[mw.SprInc-8]    = 901;			
			    mw.typ[mw.SprInc-8]     = 9;					
			    mw.down_y1[mw.SprInc-8]     = mw.SprInc-6;	
			    mw.down_y2[mw.SprInc-8]     = mw.SprInc-7;	
			    mw.Mpy1_max[mw.SprInc-8]  = Math.Sqrt((xj-xi)*(xj-xi)+(yj-yi)*(yj-yi));	
			    mw.Mpy1_min[mw.SprInc-8]  = Math.Sqrt((zj-zi)*(zj-zi));	

			    mw.S_i[mw.SprInc-7]          = p1;
			    mw.S_j[mw.SprInc-7]          = mw.EleInc-2;		
			    mw.p1[mw.SprInc-7]      = 0;					
			    mw.p2[mw.SprInc-7]      = mw.SprInc-2-12;			
			    mw.ParmID[mw.SprInc-7]    = 901;			
			    mw.typ[mw.SprInc-7]     = 9;					
			    mw.down_y1[mw.SprInc-7]     = mw.SprInc-6;	
			    mw.down_y2[mw.SprInc-7]     = mw.SprInc-8;	
			    mw.Mpy1_max[mw.SprInc-7]  = Math.Sqrt((xj-xi)*(xj-xi)+(yj-yi)*(yj-yi));	
			    mw.Mpy1_min[mw.SprInc-7]  = Math.Sqrt((zj-zi)*(zj-zi));	

			    mw.S_i[mw.SprInc-6]          = p1;
			    mw.S_j[mw.SprInc-6]          = mw.EleInc-2;		
			    mw.p1[mw.SprInc-6]      = mw.SprInc-5-12;
                mw.p2[mw.SprInc - 6]    = mw.SprInc-2-12;			
			    mw.ParmID[mw.SprInc-6]    = 902;			
			    mw.typ[mw.SprInc-6]     = 10;					
			    mw.Mpy1_max[mw.SprInc-6]  = Math.Sqrt((xj-xi)*(xj-xi)+(yj-yi)*(yj-yi));	
			    mw.Mpy1_min[mw.SprInc-6]  = Math.Sqrt((zj-zi)*(zj-zi));	


			    // Corner o1 at (xi,yi,zj) is where members B-4 (top) and B-3 (side) meet.
			    mw.S_i[mw.SprInc-5] = o1;
                mw.S_j[mw.SprInc - 5] = mw.EleInc - 1;		
			    mw.p1[mw.SprInc-5]  = 0;					
			    mw.p2[mw.SprInc-5]  = mw.SprInc-4-12;			
			    mw.ParmID[mw.SprInc-5] = 901;			
			    mw.typ[mw.SprInc-5] = 9;					
			    mw.down_y1[mw.SprInc-5]= mw.SprInc-3;	
			    mw.down_y2[mw.SprInc-5]= mw.SprInc-4;	
			    mw.Mpy1_max[mw.SprInc-5] = Math.Sqrt((xj-xi)*(xj-xi)+(yj-yi)*(yj-yi));	
			    mw.Mpy1_min[mw.SprInc-5] = Math.Sqrt((zj-zi)*(zj-zi));	

			    mw.S_i[mw.SprInc-4] = o1;
			    mw.S_j[mw.SprInc-4] = mw.EleInc-1;		
			    mw.p1[mw.SprInc-4]  = 0;					
			    mw.p2[mw.SprInc-4]  = mw.SprInc-3-12;			
			    mw.ParmID[mw.SprInc-4] = 901;				
			    mw.typ[mw.SprInc-4] = 9;					
			    mw.down_y1[mw.SprInc-4]= mw.SprInc-3;	
			    mw.down_y2[mw.SprInc-4]= mw.SprInc-5;	
			    mw.Mpy1_max[mw.SprInc-4] = Math.Sqrt((xj-xi)*(xj-xi)+(yj-yi)*(yj-yi));	
			    mw.Mpy1_min[mw.SprInc-4] = Math.Sqrt((zj-zi)*(zj-zi));	

			    mw.S_i[mw.SprInc-3]= o1;
			    mw.S_j[mw.SprInc-3]= mw.EleInc-1;	
			    mw.p1[mw.SprInc-3]= mw.SprInc-4-12;					
			    mw.p2[mw.SprInc-3]= mw.SprInc-3-12;			
			    mw.ParmID[mw.SprInc-3]  = 902;				
			    mw.typ[mw.SprInc-3] = 10;						
			    mw.Mpy1_max[mw.SprInc-3] = Math.Sqrt((xj-xi)*(xj-xi)+(yj-yi)*(yj-yi));	
			    mw.Mpy1_min[mw.SprInc-3] = Math.Sqrt((zj-zi)*(zj-zi));	
			
			    // Corner po_max at (xj,yj,zj) is where members B-4 (top) and B-2 (side) meet.
			    mw.S_i[mw.SprInc-2]= po_max;
			    mw.S_j[mw.SprInc-2]= mw.EleInc;		
			    mw.p1[mw.SprInc-2]= 0;					
			    mw.p2[mw.SprInc-2]= mw.SprInc-4-12;			
			    mw.ParmID[mw.SprInc-2]  = 901;			
			    mw.typ[mw.SprInc-2] = 9;					
			    mw.down_y1[mw.SprInc-2]= mw.SprInc;	
			    mw.down_y2[mw.SprInc-2]= mw.SprInc-1;	
			    mw.Mpy1_max[mw.SprInc-2] = Math.Sqrt((xj-xi)*(xj-xi)+(yj-yi)*(yj-yi));	
			    mw.Mpy1_min[mw.SprInc-2] = Math.Sqrt((zj-zi)*(zj-zi));	

			    mw.S_i[mw.SprInc-1]= po_max;
			    mw.S_j[mw.SprInc-1]= mw.EleInc;		
			    mw.p1[mw.SprInc-1]= 0;					
			    mw.p2[mw.SprInc-1]= mw.SprInc-2-12;			
			    mw.ParmID[mw.SprInc-1]  = 901;			
			    mw.typ[mw.SprInc-1] = 9;					
			    mw.down_y1[mw.SprInc-1]= mw.SprInc;	
			    mw.down_y2[mw.SprInc-1]= mw.SprInc-2;	
			    mw.Mpy1_max[mw.SprInc-1] = Math.Sqrt((xj-xi)*(xj-xi)+(yj-yi)*(yj-yi));	
			    mw.Mpy1_min[mw.SprInc-1] = Math.Sqrt((zj-zi)*(zj-zi));	

			    mw.S_i[mw.SprInc  ]= po_max;
			    mw.S_j[mw.SprInc  ]= mw.EleInc;		
			    mw.p1[mw.SprInc]  = mw.SprInc-4-12;					
			    mw.p2[mw.SprInc]  = mw.SprInc-2-12;			
			    mw.ParmID[mw.SprInc]    = 902;			
			    mw.typ[mw.SprInc]   = 10;					
			    mw.Mpy1_max[mw.SprInc] = Math.Sqrt((xj-xi)*(xj-xi)+(yj-yi)*(yj-yi));	
			    mw.Mpy1_min[mw.SprInc] = Math.Sqrt((zj-zi)*(zj-zi));	
			
	
		    }

        
            sr.Close();
		
		    //外壁要素と雲柱要素がある位置の節点は連結する
		    for(i=unit_end+1;i<=mw.EleInc;i++){	
			    // Every pair of nodes created by this file that lie within the tolerance gets a
			    // typ 11 spring with ParmID 903, running from the lower to the higher index. This
			    // joins corners shared by neighbouring panels; with three coincident nodes, all
			    // three pairs are linked.
			    for(j=i+1;j<=mw.EleInc;j++){
		  		    if((mw.x[j]-mw.x[i])*(mw.x[j]-mw.x[i])+(mw.y[j]-mw.y[i])*(mw.y[j]-mw.y[i])+(mw.z[j]-mw.z[i])*(mw.z[j]-mw.z[i])<0.001){
					    //バネ要素増加
					    mw.SprInc++;
					    //外壁要素と雲柱要素
					    mw.S_i[mw.SprInc]      = i;
					    mw.S_j[mw.SprInc]      = j;
					    mw.p1[mw.SprInc]       = 0;
					    mw.ParmID[mw.SprInc]     = 903;
					    mw.typ[mw.SprInc]      = 11; 

				    }
					
			    }
		    }

	    }


        /// <summary>
        /// Each brace line gives a start point, an end point and a parameter name, and adds two
        /// springs. SprInc-1 is typ 6, whose ends may sit on nodes slightly above the start or
        /// below the end. SprInc is typ 7, whose ends must coincide with nodes. The brace is also
        /// recorded in the b_ arrays under b_Inc.
        /// </summary>
        public static void brace(string brace_file)
        {

            /* -----------------------------------------------
            ブレース読み込み専用ストリーム 
            ------------------------------------------------ */

            string[] s;
            int i, l;
            double xi, yi, zi, xj, yj, zj;
            StreamReader sr = new StreamReader(brace_file, Encoding.Default);

            l = 0;
            while (sr.Peek() > -1)
            {
                // l counts physical lines read, including skipped lines.
                l++;
                s = sr.ReadLine().Split(mw.sep);

                // Lines starting with '#' are skipped. A blank line is reported as short.
                if (s[0].Length > 0 && s[0].ToCharArray()[0] == '#')
                {
                    continue;
                }
                // A line with fewer than seven fields is reported, and no brace is added for it.
                if (s.Length < 7)
                {
                    MessageBox.Show("[brace] File Read Error Line:" + l.ToString());
                }
                else
                {

                    //バネ要素増加
                    mw.SprInc += 2;
                    // b_Inc counts braces read, while SprInc advances by two for each brace.
                    mw.b_Inc++;

                    //配置したブレースの始点
                    xi = double.Parse(s[0]);		// xi
                    yi = double.Parse(s[1]);		// yi
                    zi = double.Parse(s[2]);		// zi

                    //配置したブレースの終点
                    xj = double.Parse(s[3]);		// xj
                    yj = double.Parse(s[4]);		// yj
                    zj = double.Parse(s[5]);		// zj


                    //ブレースのデータ
                    mw.b_x1[mw.b_Inc] = double.Parse(s[0]);		// xi
                    mw.b_y1[mw.b_Inc] = double.Parse(s[1]);		// yi
                    mw.b_z1[mw.b_Inc] = double.Parse(s[2]);		// zi
                    mw.b_x2[mw.b_Inc] = double.Parse(s[3]);		// xj
                    mw.b_y2[mw.b_Inc] = double.Parse(s[4]);		// yj
                    mw.b_z2[mw.b_Inc] = double.Parse(s[5]);		// zj
                    mw.b_ParmID[mw.b_Inc] = mw.Parm_list.IndexOf(s[6]);

                    // Nodes are scanned from the highest index down, and each match overwrites the
                    // previous one. The lowest-numbered matching node therefore ends up in each
                    // slot.
                    for (i = mw.EleInc; i >= 1; i--)
                    {
                        //水平面上の0.001以上の上昇で、始点を既存節点にする
                        if ((xi - mw.x[i]) * (xi - mw.x[i]) + (yi - mw.y[i]) * (yi - mw.y[i]) < 0.001 && mw.z[i] - zi > 0.001 && mw.z[i] - zi < 0.2)
                        {
                            //ブレース始点
                            mw.S_i[mw.SprInc - 1] = i;
                            // The typ 6 start first accepts a node directly above the start point:
                            // within the horizontal tolerance and 0.001 to 0.2 higher in z.
                            // Failing that, an exact 3D match is accepted only when the brace
                            // spans some distance in x or y, so a purely vertical brace needs the
                            // raised node. For a start at z=3.0, a node at the same x and y with
                            // z=3.1 qualifies.
                            mw.p1[mw.SprInc - 1] = 0;
                            mw.ParmID[mw.SprInc - 1] = mw.Parm_list.IndexOf(s[6]);
                            mw.typ[mw.SprInc - 1] = 6; // ブレースの場合
                        }
                        else if (Math.Abs(xi - xj) > 0.001 && ((xi - mw.x[i]) * (xi - mw.x[i]) + (zi - mw.z[i]) * (zi - mw.z[i]) + (yi - mw.y[i]) * (yi - mw.y[i]) < 0.001))
                        {
                            //ブレース始点
                            mw.S_i[mw.SprInc - 1] = i;
                            mw.p1[mw.SprInc - 1] = 0;
                            mw.ParmID[mw.SprInc - 1] = mw.Parm_list.IndexOf(s[6]);
                            mw.typ[mw.SprInc - 1] = 6; // ブレースの場合
                        }
                        else if (Math.Abs(yi - yj) > 0.001 && ((xi - mw.x[i]) * (xi - mw.x[i]) + (zi - mw.z[i]) * (zi - mw.z[i]) + (yi - mw.y[i]) * (yi - mw.y[i]) < 0.001))
                        {
                            //ブレース始点
                            mw.S_i[mw.SprInc - 1] = i;
                            mw.p1[mw.SprInc - 1] = 0;
                            mw.ParmID[mw.SprInc - 1] = mw.Parm_list.IndexOf(s[6]);
                            mw.typ[mw.SprInc - 1] = 6; // ブレースの場合
                        }

                        //水平面上の0.001以上の下降で、終点を既存節点にする
                        if ((xj - mw.x[i]) * (xj - mw.x[i]) + (yj - mw.y[i]) * (yj - mw.y[i]) < 0.001 && zj - mw.z[i] > 0.001 && zj - mw.z[i] < 0.2)
                        {
                            //ブレース終点
                            mw.S_j[mw.SprInc - 1] = i;
                            // The typ 6 end mirrors the start rule: a node 0.001 to 0.2 below the
                            // end point, or otherwise an exact match when the brace is not
                            // vertical.
                            mw.p2[mw.SprInc - 1] = 0;

                        }
                        else if (Math.Abs(xi - xj) > 0.001 && (xj - mw.x[i]) * (xj - mw.x[i]) + (zj - mw.z[i]) * (zj - mw.z[i]) + (yj - mw.y[i]) * (yj - mw.y[i]) < 0.001)
                        {
                            //ブレース終点
                            mw.S_j[mw.SprInc - 1] = i;
                            mw.p2[mw.SprInc - 1] = 0;

                        }
                        else if (Math.Abs(yi - yj) > 0.001 && (xj - mw.x[i]) * (xj - mw.x[i]) + (zj - mw.z[i]) * (zj - mw.z[i]) + (yj - mw.y[i]) * (yj - mw.y[i]) < 0.001)
                        {
                            //ブレース終点
                            mw.S_j[mw.SprInc - 1] = i;
                            mw.p2[mw.SprInc - 1] = 0;

                        }

                        // The typ 7 spring accepts only nodes that coincide with the brace ends.
                        // It marks its parameter by storing the numeric name plus 100 in
                        // Parm_Sign2, so a name of "5" becomes "105"; this requires the seventh
                        // field to parse as an integer.
                        if ((xi - mw.x[i]) * (xi - mw.x[i]) + (zi - mw.z[i]) * (zi - mw.z[i]) + (yi - mw.y[i]) * (yi - mw.y[i]) < 0.001)
                        {
                            //ブレース始点
                            mw.S_i[mw.SprInc] = i;
                            mw.p1[mw.SprInc] = 0;
                            mw.ParmID[mw.SprInc] = mw.Parm_list.IndexOf(s[6]);
                            mw.Parm_Sign2[mw.ParmID[mw.SprInc]] = (int.Parse(s[6]) + 100).ToString();
                            mw.typ[mw.SprInc] = 7; // ブレースの場合
                        }

                        if ((xj - mw.x[i]) * (xj - mw.x[i]) + (zj - mw.z[i]) * (zj - mw.z[i]) + (yj - mw.y[i]) * (yj - mw.y[i]) < 0.001)
                        {
                            //ブレース終点
                            mw.S_j[mw.SprInc] = i;
                            mw.p2[mw.SprInc] = 0;

                        }


                    }
                    // Here 0 means no node was found, since the search only assigns indices from 1
                    // up. If any end of either spring is still 0, the brace's coordinates are
                    // logged in the w_er arrays.
                    if (mw.S_i[mw.SprInc] == 0 || mw.S_j[mw.SprInc] == 0 || mw.S_i[mw.SprInc - 1] == 0 || mw.S_j[mw.SprInc - 1] == 0)
                    {
                        //エラーブレース増加
                        mw.w_er_Inc++;
                        mw.w_er_x1[mw.w_er_Inc] = xi;		// xi
                        mw.w_er_y1[mw.w_er_Inc] = yi;		// yi
                        mw.w_er_z1[mw.w_er_Inc] = zi;		// zi
                        mw.w_er_x2[mw.w_er_Inc] = xj;		// xj
                        mw.w_er_y2[mw.w_er_Inc] = yj;		// yj
                        mw.w_er_z2[mw.w_er_Inc] = zj;		// zj

                        // When PBCAD is 1, an unmatched horizontal brace is dropped again. Its
                        // error entry is removed and both springs are released by stepping SprInc
                        // back, while its b_ record stays.
                        if (mw.PBCAD == 1)
                        {
                            if (Math.Abs(zi - zj) < 0.001)
                            {
                                mw.w_er_Inc--;
                                mw.SprInc--;
                                mw.SprInc--;
                            }

                        }
                    }

                }
            }
            sr.Close();

        }
        //立体架構鉛直斜材ブレース
        public static void spparm()
        {

            // Reads spparm.csv from the current directory when it exists, and adds one typ 9
            // spring per line with p1 and p2 both set to 2.
            if (System.IO.File.Exists("spparm.csv"))
            {

                /* -----------------------------------------------
                ブレース読み込み専用ストリーム 
                ------------------------------------------------ */

                string[] s;
                int i;
                double xl, yl, zl, xm, ym, zm;


                StreamReader sr = new StreamReader("spparm.csv", Encoding.Default);
                // Lines are not checked for '#' or for field count; each one is parsed as seven
                // fields.
                while (sr.Peek() > -1)
                {

                    s = sr.ReadLine().Split(mw.sep);
                    //バネ要素増加
                    mw.SprInc++;

                    //配置したブレースの始点
                    xl = double.Parse(s[0]);		// xi
                    yl = double.Parse(s[1]);		// yi
                    zl = double.Parse(s[2]);		// zi

                    //配置したブレースの終点
                    xm = double.Parse(s[3]);		// xj
                    ym = double.Parse(s[4]);		// yj
                    zm = double.Parse(s[5]);		// zj


                    for (i = 1; i < mw.EleInc + 1; i++)
                    {
                        // A node matches when the given point lies 2*h[i] below it, within the
                        // usual tolerance; a node at z=10 with h=0.3 matches a point at z=9.4. The
                        // scan runs upwards, so the highest matching index wins.
                        if ((xl - mw.x[i]) * (xl - mw.x[i]) + (yl - mw.y[i]) * (yl - mw.y[i]) + (zl - mw.z[i] + mw.h[i] * 2) * (zl - mw.z[i] + mw.h[i] * 2) < 0.001)
                        {
                            //ブレース始点
                            mw.S_i[mw.SprInc] = i;
                            mw.p1[mw.SprInc] = 2;
                            mw.ParmID[mw.SprInc] = mw.Parm_list.IndexOf(s[6]);
                            mw.typ[mw.SprInc] = 9; // ブレースの場合
                        }

                        if ((xm - mw.x[i]) * (xm - mw.x[i]) + (ym - mw.y[i]) * (ym - mw.y[i]) + (zm - mw.z[i] + mw.h[i] * 2) * (zm - mw.z[i] + mw.h[i] * 2) < 0.001)
                        {
                            //ブレース終点
                            mw.S_j[mw.SprInc] = i;
                            mw.p2[mw.SprInc] = 2;
                        }

                    }
                }
                sr.Close();
            }
        }

        /// <summary>
        /// Appends one node per non-comment line from x, y, z and weight. A non-empty fifth field
        /// names an existing spring to split at the new node.
        /// </summary>
        public static void node(string node_file)
        {

            /* -----------------------------------------------
            節点読み込み専用ストリーム 
            ------------------------------------------------ */

            string[] s;
            int l;
            int si;
            StreamReader sr = new StreamReader(node_file, Encoding.Default);

            // l counts non-comment lines, including short ones reported as errors, and is stored
            // as UnitID, so the first node line gets UnitID 0.
            l = 0;
            while (sr.Peek() > -1)
            {
                s = sr.ReadLine().Split(mw.sep);

                if (s[0].Length > 0 && s[0].ToCharArray()[0] == '#')
                {
                    continue;
                }
                // A line with fewer than four fields is reported but still advances l.
                if (s.Length < 4)
                {
                    MessageBox.Show("[node] File Read Error Line:" + l.ToString());
                }
                else if (s.Length < 5)
                {
                    //節点増加
                    mw.EleInc++;

                    mw.UnitID[mw.EleInc] = l;
                    mw.x[mw.EleInc] = double.Parse(s[0]);		// X座標
                    mw.y[mw.EleInc] = double.Parse(s[1]);		// Y座標
                    mw.z[mw.EleInc] = double.Parse(s[2]);		// Z座標
                    mw.mg[mw.EleInc] = double.Parse(s[3]);		// 節点の重量
                }
                else
                {
                    //節点増加
                    mw.EleInc++;

                    mw.UnitID[mw.EleInc] = l;
                    mw.x[mw.EleInc] = double.Parse(s[0]);		// X座標
                    mw.y[mw.EleInc] = double.Parse(s[1]);		// Y座標
                    mw.z[mw.EleInc] = double.Parse(s[2]);		// Z座標
                    mw.mg[mw.EleInc] = double.Parse(s[3]);		// 節点の重量
                    if (s[4] != "")
                    {
                        mw.SprInc++;
                        // Spring si is split at the new node. The new spring runs from the new
                        // node to si's old j end and copies its typ, ParmID, p1 and p2, and then
                        // si is shortened to end at the new node. For spring 7 from node 3 to node
                        // 9 and new node 12, spring 7 becomes 3 to 12 and the new spring runs 12
                        // to 9. The new node also takes b and h from si's i-end node.
                        si = int.Parse(s[4]);
                        mw.b[mw.EleInc] = mw.b[mw.S_i[si]];
                        mw.h[mw.EleInc] = mw.h[mw.S_i[si]];
                        mw.S_i[mw.SprInc] = mw.EleInc;
                        mw.S_j[mw.SprInc] = mw.S_j[si];
                        mw.ParmID[mw.SprInc] = mw.ParmID[si];
                        mw.typ[mw.SprInc] = mw.typ[si];
                        mw.p1[mw.SprInc] = mw.p1[si];
                        mw.p2[mw.SprInc] = mw.p2[si];
                        mw.S_j[si] = mw.EleInc;
                    }
                }

                l++;
            }
            sr.Close();
            // After n non-comment lines, l equals n, so unit_number is n-1.
            unit_number = l - 1;		//節点数（単位荷重２次元骨組計算用）
        }

        /// <summary>
        /// Each non-comment line gives the i node, j node, typ and parameter name. Optional fifth
        /// and sixth fields set p2 and p1 for the types listed below.
        /// </summary>
        public static void spring(string spring_file)
        {

            /* -----------------------------------------------
            バネ要素読み込み専用ストリーム 
            ------------------------------------------------ */

            string[] s;
            int l;
            StreamReader sr = new StreamReader(spring_file, Encoding.Default);

            // l starts at 1 and skips comment lines, so error messages report the count of
            // non-comment lines rather than the physical line number.
            l = 1;
            while (sr.Peek() > -1)
            {
                s = sr.ReadLine().Split(mw.sep);

                if (s[0].Length > 0 && s[0].ToCharArray()[0] == '#')
                {
                    continue;
                }
                if (s.Length < 4)
                {
                    MessageBox.Show("[spring] File Read Error Line:" + l.ToString());
                }
                else
                {

                    //バネ要素増加
                    mw.SprInc++;

                    //バネ要素作成
                    mw.S_i[mw.SprInc] = int.Parse(s[0]);
                    mw.S_j[mw.SprInc] = int.Parse(s[1]);
                    mw.typ[mw.SprInc] = int.Parse(s[2]);
                    mw.ParmID[mw.SprInc] = mw.Parm_list.IndexOf(s[3]);

                    if (s.Length > 4 && s[4] != "")
                    {
                        // For typ 3, 30 to 39 and 200 to 299, the fifth field goes to p2 and p1 is
                        // set to 1.
                        if (mw.typ[mw.SprInc] == 3 || (mw.typ[mw.SprInc] >= 30 && mw.typ[mw.SprInc] <= 39) || (mw.typ[mw.SprInc] >= 200 && mw.typ[mw.SprInc] <= 299))
                        {    //回転バネ
                            mw.p2[mw.SprInc] = int.Parse(s[4]);
                            mw.p1[mw.SprInc] = 1;
                        }
                    }
                    if (s.Length > 5 && s[5] != "")
                    {
                        // For typ 211, 215, 221, 34 and 35, a sixth field sets p1 and p2 is read
                        // again from the fifth field. For typ 34 with fields 4 and 6 the result is
                        // p2=4 and p1=6 rather than p1=1. The fifth field must then parse as an
                        // integer.
                        if (mw.typ[mw.SprInc] == 211 || mw.typ[mw.SprInc] == 215 || mw.typ[mw.SprInc] == 221 || mw.typ[mw.SprInc] == 34 || mw.typ[mw.SprInc] == 35)
                        {    //フレーム要素、リンクスプリング要素、トラス要素
                            mw.p2[mw.SprInc] = int.Parse(s[4]);
                            mw.p1[mw.SprInc] = int.Parse(s[5]);
                        }
                    }
                }
                l++;
            }
            sr.Close();
        }


        /// <summary>
        /// Reads springs the same way spring does, and also records each one in the a_ arrays with
        /// both end coordinates taken from the loaded nodes. The nodes named in the file must
        /// therefore already exist. Springs of zero length are afterwards linked to a spring that
        /// shares one of their end nodes.
        /// </summary>
        public static void spring2(string spring_file)
        {

            /* -----------------------------------------------
            バネ要素読み込み専用ストリーム 
            ------------------------------------------------ */

            int i, j;
            string[] s;
            int l;

            // s_i and s_j hold each a_ record's end node numbers, indexed by a_Inc like the a_
            // arrays, with room for 10000 entries.
            int[] s_i = new int[10000];//メンバー自動(節点番号)
            int[] s_j = new int[10000];//メンバー自動(節点番号)

            StreamReader sr = new StreamReader(spring_file, Encoding.Default);

            l = 1;
            while (sr.Peek() > -1)
            {
                s = sr.ReadLine().Split(mw.sep);

                if (s[0].Length > 0 && s[0].ToCharArray()[0] == '#')
                {
                    continue;
                }
                if (s.Length < 4)
                {
                    MessageBox.Show("[spring] File Read Error Line:" + l.ToString());
                }
                else
                {
                    mw.a_Inc++;
                    mw.SprInc++;

                    //バネ要素作成
                    mw.S_i[mw.SprInc] = int.Parse(s[0]);
                    mw.S_j[mw.SprInc] = int.Parse(s[1]);
                    mw.typ[mw.SprInc] = int.Parse(s[2]);
                    mw.ParmID[mw.SprInc] = mw.Parm_list.IndexOf(s[3]);

                    s_i[mw.a_Inc] = mw.S_i[mw.SprInc];
                    s_j[mw.a_Inc] = mw.S_j[mw.SprInc];

                    mw.a_x1[mw.a_Inc]      = mw.x[int.Parse(s[0])];
                    mw.a_y1[mw.a_Inc]      = mw.y[int.Parse(s[0])];
                    mw.a_z1[mw.a_Inc]      = mw.z[int.Parse(s[0])];

                    mw.a_x2[mw.a_Inc]      = mw.x[int.Parse(s[1])];
                    mw.a_y2[mw.a_Inc]      = mw.y[int.Parse(s[1])];
                    mw.a_z2[mw.a_Inc]      = mw.z[int.Parse(s[1])];

                    mw.a_ParmID[mw.a_Inc]  = mw.Parm_list.IndexOf(s[3]);

                }
                l++;

            }
            sr.Close();

            //attach[]
            for (i = 1; i <= mw.a_Inc; i++)
            {

                // Only records whose two ends are less than 0.00001 apart are linked.
                if (Math.Sqrt((mw.a_x2[i] - mw.a_x1[i]) * (mw.a_x2[i] - mw.a_x1[i]) + (mw.a_y2[i] - mw.a_y1[i]) * (mw.a_y2[i] - mw.a_y1[i]) + (mw.a_z2[i] - mw.a_z1[i]) * (mw.a_z2[i] - mw.a_z1[i])) < 0.00001)
                {

                    // Springs are scanned from index 1, and the first spring whose i or j end
                    // equals either end node decides the result. a_e1 or a_e2 gets that node
                    // number: positive when it is the spring's i end, negative when it is its j
                    // end. Only one of a_e1 and a_e2 is set per record. For a record on nodes 5
                    // and 8, if spring 2 runs from 8 to 11 and spring 1 touches neither, a_e2
                    // becomes 8.
                    for (j = 1; j <= mw.SprInc; j++)
                    {
                        if (s_i[i] == mw.S_i[j])
                        {
                            mw.a_e1[i] = mw.S_i[j];
                            break;
                        }
                        else if (s_j[i] == mw.S_i[j])
                        {
                            mw.a_e2[i] = mw.S_i[j];
                            break;
                        }
                        else if (s_i[i] == mw.S_j[j])
                        {
                            mw.a_e1[i] = -mw.S_j[j];
                            break;
                        }
                        else if (s_j[i] == mw.S_j[j])
                        {
                            mw.a_e2[i] = -mw.S_j[j];
                            break;
                        }
                    }
                }
            }
        }
    }
}
