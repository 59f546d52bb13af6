/*
 * Reads a CEDXML building file and turns its bearing walls, and optionally its openings and
 * non-bearing walls, into rows appended to CSV files in the application's startup folder. Level
 * heights are read first into flr, and every later height test uses them, so floor number n spans
 * flr[n-1] to flr[n]. Each bearing wall goes through the same steps: its ends are ordered, its top
 * and bottom are moved to points in the shared mw arrays, and its heights and plan points may be
 * snapped. Its type name is then resolved to a parameter id, and the wall goes to wall1.csv or
 * damper1.csv. When CEDXM.mod15 is set, outline edges and openings are gathered next; openings
 * yield glazing pieces and frame rows, and non-bearing walls are filtered, split, checked against
 * openings and earlier pieces, then written to wall2.csv. The mw point and entry arrays must
 * already be filled, since every search reads them and nothing here adds points.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Windows.Forms;

namespace wallstat1{
    public partial class input{

        /// <summary>
        /// Takes the path of the XML file and returns nothing; all results are side effects on
        /// shared state and CSV files. A missing file, malformed XML or an unparsable number throws
        /// out of the method, and rows appended before the failure remain in their files.
        /// </summary>
        public static void xmlwall(string flame_file){//壁の部材作成

            string[] sa,sb,sc;
            int a,b,i,j,k;
            // Counts walls whose type name matched no existing parameter; it is only incremented
            // here.
            int e=0;
            bool f,h;
            double m;
            int letter1;
            // Not reset per wall, so a wall whose name can't be resolved below keeps the previous
            // wall's name.
            string name="";

            double X1=0,Y1=0,X2=0,Y2=0;
            double yf_floor=0,yc_floor=0;
            double yc_beam=0,yf_beam=0;//開口の上端・下端に合わせる梁の高さ
            XmlDocument doc=new XmlDocument();
            // Load throws if the file is missing or is not well-formed XML, and this happens
            // before any output file is touched.
            doc.Load(@flame_file);
            //----ParmファイルのWALLの読み込み　ここから----

            //Windows5.0対応による修正
            if(CEDXM.mod5){
                // Opening with append set to false and closing at once empties wall1.csv and
                // wall2.csv, so later appends start from empty files; parm.csv, damper1.csv and
                // frame1.csv are never emptied here and keep growing across calls.
                StreamWriter sw=new StreamWriter(Application.StartupPath + @"\wall1.csv",false,System.Text.Encoding.Default);
                sw.Close();
                StreamWriter sw1=new StreamWriter(Application.StartupPath + @"\wall2.csv",false,System.Text.Encoding.Default);
                sw1.Close();
            }                

            // GetAttribute returns an empty string when 階数 is absent, and int.Parse then throws;
            // fl_n sets how many levels are read and how far the snapping loops scan flr.
            fl_n=int.Parse(((XmlElement)doc.SelectNodes("//CADIF/物件情報/構造基準レベル").Item(0)).GetAttribute("階数"));
            for(a=0;a<fl_n;a++){
                XmlNodeList nodes1=doc.SelectNodes("//CADIF/物件情報/構造基準レベル/レベル");
                // Each level's text is scaled down by 1000, and flr must hold at least fl_n
                // entries. Example: levels 0, 2900 and 5800 give flr 0, 2.9 and 5.8, so a wall on
                // floor 1 runs from flr[0] to flr[1].
                flr[a]=double.Parse(nodes1[a].InnerXml)/1000;
            }

            // These lists are read in parallel by position i, so each bearing wall element is
            // expected to carry every child; only the two name lists are null-checked, since the
            // indexer returns null past the end of a list.
            XmlNodeList floors=doc.SelectNodes("//CADIF/耐力要素情報/耐力壁/層");//耐力壁の階数
            XmlNodeList w_xy=doc.SelectNodes("//CADIF/耐力要素情報/耐力壁/線分2D");//耐力壁の座標
            XmlNodeList w_st=doc.SelectNodes("//CADIF/耐力要素情報/耐力壁/壁倍率");//耐力壁の倍率
            XmlNodeList w_nm=doc.SelectNodes("//CADIF/耐力要素情報/耐力壁/種別名称");//耐力壁の壁種名称
            XmlNodeList w_ni=doc.SelectNodes("//CADIF/耐力要素情報/耐力壁/壁下地仕様");//耐力壁の壁下地仕様

            // Marks the first index this call reserves, before SprInc is advanced below.
            wall_start=mw.SprInc+1;

            if(floors.Count>0){
                for(i=0;i<floors.Count;i++){//壁の数だけ繰り返し
                    // The 始点終点 attribute holds start and end separated by a space, each with its
                    // coordinates joined by mw.sep.
                    sb=((XmlElement)w_xy.Item(i)).GetAttribute("始点終点").Split(' ');
                    sa=sb[0].Split(mw.sep);
                    sc=sb[1].Split(mw.sep);
                    // Each bearing wall reserves two indices, and its parameter id is stored at
                    // the second. Example: with SprInc at 40, wall_start becomes 41, the first
                    // wall reserves 41 and 42, and its id lands in ParmID[42].
                    mw.SprInc+=2;

                    X1=double.Parse(sa[0])/1000;
                    Y1=double.Parse(sa[1])/1000;
                    // Floor n takes flr[n-1] as its bottom and flr[n] as its top, so n must be at
                    // least 1 and below fl_n for both to be read levels.
                    yf_floor=flr[int.Parse(floors[i].InnerXml)-1];

                    X2=double.Parse(sc[0])/1000;
                    Y2=double.Parse(sc[1])/1000;
                    yc_floor=flr[int.Parse(floors[i].InnerXml)];

                    // Ends are swapped so the smaller coordinate comes first along an axis-aligned
                    // wall, e.g. (3,0)-(0,0) becomes (0,0)-(3,0); later containment tests rely on
                    // X1<=X2 and Y1<=Y2. The heights are re-read unchanged.
                    if(X1 > X2 || Y1 > Y2){
                        X2=double.Parse(sa[0])/1000;
                        Y2=double.Parse(sa[1])/1000;
                        yf_floor=flr[int.Parse(floors[i].InnerXml)-1];
                        X1=double.Parse(sc[0])/1000;
                        Y1=double.Parse(sc[1])/1000;
                        yc_floor=flr[int.Parse(floors[i].InnerXml)];
                    }

                    //---耐力壁の高さが梁のフランジ下端になるまで伸ばす処理　ここから---
                    //上端
                    f=false;h=false;
                    // When both ends have a point at exactly the top height, within 0.0001, among
                    // the first beam_eleinc entries of the mw arrays, the top is left alone;
                    // otherwise the column search below may lower it.
                    for(a=1; a<=beam_eleinc; a++){
                        if(Math.Abs(mw.z[a]-yc_floor)<0.0001 && Math.Abs(mw.x[a]-X1)<0.0001 && Math.Abs(mw.y[a]-Y1)<0.0001)f=true;
                        if(Math.Abs(mw.z[a]-yc_floor)<0.0001 && Math.Abs(mw.x[a]-X2)<0.0001 && Math.Abs(mw.y[a]-Y2)<0.0001)h=true;
                    }
                    if(!f||!h){
                        f=false;
                        // Any point among the first column_eleinc entries at either end, strictly
                        // between bottom and top, lowers the top. Because each match must lie
                        // below the current top, the lowest one wins whatever the order. Example:
                        // matches at 2.7 and 2.5 leave the top at 2.5.
                        for(a=1; a<=column_eleinc; a++){
                            if(mw.z[a]<yc_floor && mw.z[a]>yf_floor && Math.Abs(mw.x[a]-X2)<0.0001 && Math.Abs(mw.y[a]-Y2)<0.0001)yc_floor=mw.z[a];
                            if(mw.z[a]<yc_floor && mw.z[a]>yf_floor && Math.Abs(mw.x[a]-X1)<0.0001 && Math.Abs(mw.y[a]-Y1)<0.0001)yc_floor=mw.z[a];
                        }
                    }
                    //下端
                    f=false;h=false;
                    // The same exact-height test decides whether the bottom may be moved.
                    for(a=1; a<=beam_eleinc; a++){
                        if(Math.Abs(mw.z[a]-yf_floor)<0.0001 && Math.Abs(mw.x[a]-X1)<0.0001 && Math.Abs(mw.y[a]-Y1)<0.0001)f=true;
                        if(Math.Abs(mw.z[a]-yf_floor)<0.0001 && Math.Abs(mw.x[a]-X2)<0.0001 && Math.Abs(mw.y[a]-Y2)<0.0001)h=true;
                    }
                    if(!f||!h){
                        f=false;
                        // The lower bound here is the fixed floor level, not yf_floor, so unlike
                        // the top pass a later match may move the bottom down again.
                        for(a=1; a<=column_eleinc; a++){
                            // The bottom can rise to any column node above the floor's lower level
                            // and below the top. Matches are not compared with each other, so the
                            // last one in index order wins.
                            if(mw.z[a]<yc_floor && mw.z[a]>flr[int.Parse(floors[i].InnerXml)-1] && Math.Abs(mw.x[a]-X2)<0.0001 && Math.Abs(mw.y[a]-Y2)<0.0001)yf_floor=mw.z[a];
                            if(mw.z[a]<yc_floor && mw.z[a]>flr[int.Parse(floors[i].InnerXml)-1] && Math.Abs(mw.x[a]-X1)<0.0001 && Math.Abs(mw.y[a]-Y1)<0.0001)yf_floor=mw.z[a];
                        }
                    }
                    //---耐力壁の高さが梁のフランジ下端になるまで伸ばす処理　ここまで---
                    
                    m=double.Parse(w_st[i].InnerXml);

                    //修正　ここから
                    if(CEDXM.mod4){
                        // With CEDXM.mod4, a height strictly within CEDXM.val4 of any level snaps
                        // to that level; val4 is given at file scale and is therefore divided by
                        // 1000. Example: a val4 of 50 moves 2.93 to 2.9.
                        for(a=0;a<fl_n;a++){
                            if(yf_floor>flr[a]-CEDXM.val4/1000 && yf_floor <flr[a]+CEDXM.val4/1000)yf_floor=flr[a];
                            if(yc_floor>flr[a]-CEDXM.val4/1000 && yc_floor <flr[a]+CEDXM.val4/1000)yc_floor=flr[a];
                        }
                    }
                    if(CEDXM.mod3){
                        // With CEDXM.mod3, an end snaps to a grid point spaced at half a module
                        // from start_x and start_y, 100 steps each way, when both its x and y lie
                        // strictly within CEDXM.val3 of it at file scale. Example: with start_x 0,
                        // module_x 910 and val3 10, an X1 of 0.46 is 460, which is within 10 of
                        // grid point 455.
                        for(a=-100;a<100;a++){
                            for(b=-100;b<100;b++){
                                if(X1*1000>start_x+(module_x/2)*a-CEDXM.val3 && X1*1000<start_x+(module_x/2)*a+CEDXM.val3 && Y1*1000>start_y+(module_y/2)*b-CEDXM.val3 && Y1*1000<start_y+(module_y/2)*b+CEDXM.val3){
                                    X1=(start_x+(module_x/2)*a)/1000;
                                    Y1=(start_y+(module_y/2)*b)/1000;
                                }
                                if(X2*1000>start_x+(module_x/2)*a-CEDXM.val3 && X2*1000<start_x+(module_x/2)*a+CEDXM.val3 && Y2*1000>start_y+(module_y/2)*b-CEDXM.val3 && Y2*1000<start_y+(module_y/2)*b+CEDXM.val3){
                                    X2=(start_x+(module_x/2)*a)/1000;
                                    Y2=(start_y+(module_y/2)*b)/1000;
                                }
                            }
                        }
                    }
                    //修正　ここまで
                    
                    f=false;
                    // Prefers 種別名称 when present and non-empty and falls back to 壁下地仕様. The fixed
                    // default is used only when 種別名称 is missing; if 種別名称 is empty and 壁下地仕様 is
                    // missing, name keeps its previous value.
                    if(w_nm[i]!=null){
                        if(w_nm[i].InnerXml.ToString()==""){
                            if(w_ni[i]!=null){
                                name=w_ni[i].InnerXml.ToString();
                            }
                        }else{
                            name=w_nm[i].InnerXml.ToString();
                        }
                    }else{
                        if(w_ni[i]!=null){
                            name=w_ni[i].InnerXml.ToString();
                        }else{
                            name="面材壁";
                        }
                    }

                    // parm_name is indexed by id, not by position, so each position's id is looked
                    // up first; on a match, a is left at that position for the assignment below.
                    for( a=1;a <= mw.parm_N;a++){
                        if(name==mw.parm_name[mw.parm_id[a]]){
                            f=true;
                            break;
                        }
                    }
                    if(f){
                        mw.ParmID[mw.SprInc]=mw.parm_id[a];
                    }else{
                        e++;
                        letter1=0;
                        // A new id is one above the largest existing id, where any id from 5100 to
                        // 5999 counts as 6000. Example: ids 1, 2 and 5101 give 6001; ids 1, 2 and
                        // 3 give 4.
                        for(k=1;k <= mw.parm_N;k++){
                            if(letter1<mw.parm_id[k]){
                                //伏図指定のダンパーは6000番台
                                if(mw.parm_id[k]>=5100 && mw.parm_id[k]<6000){
                                    letter1=6000;
                                }else{
                                    letter1=mw.parm_id[k];
                                }
                            }
                        }

                        // The new entry is registered at once, so later walls with the same name
                        // in this call reuse the id instead of creating another.
                        mw.parm_N++;

                        mw.parm_id[mw.parm_N]=letter1+1;
                        mw.parm_use[mw.parm_N]=true;
                        mw.parm_name[mw.parm_id[mw.parm_N]]=name;
                        mw.parm_type[mw.parm_id[mw.parm_N]]=5;
                        mw.Parm_Sign[mw.parm_id[mw.parm_N]]=(letter1+1).ToString();
                        mw.ParmID[mw.SprInc]=letter1+1;
                        // Appends the new type to parm.csv: its sign, type 5, three values scaled
                        // by the multiplier in F3 format, fixed constants and the name. Example: m
                        // of 2.5 gives 3.000, 9.500 and 10.500.
                        StreamWriter sw=new StreamWriter(Application.StartupPath + @"\parm.csv", true ,System.Text.Encoding.Default );
                        sw.WriteLine(mw.Parm_Sign[mw.ParmID[mw.SprInc]] + ",5,"+(1.2*m).ToString("F3")+","+(3.8*m).ToString("F3")+","+(4.2*m).ToString("F3")+",0,0.01,0.06,0.12,0.3,0.02,"+name );
                        sw.Close();
                    }

                    // Ids from 4000 to 4999 go to damper1.csv and all others to wall1.csv; both
                    // rows hold start x and y, bottom, end x and y, top and the type sign.
                    if (mw.ParmID[mw.SprInc]>=4000 && mw.ParmID[mw.SprInc]<5000){//ダンパー
                        StreamWriter sw=new StreamWriter(Application.StartupPath + @"\damper1.csv", true ,System.Text.Encoding.Default );
                        sw.Write("{0},{1},{2},{3},{4},{5},{6}\r\n", X1,Y1,yf_floor, X2,Y2,yc_floor,mw.Parm_Sign[mw.ParmID[mw.SprInc]]);
                        sw.Close();

                    }else{//耐力壁

                        StreamWriter sw=new StreamWriter(Application.StartupPath + @"\wall1.csv", true ,System.Text.Encoding.Default );
                        sw.Write("{0},{1},{2},{3},{4},{5},{6}\r\n", X1,Y1,yf_floor, X2,Y2,yc_floor,mw.Parm_Sign[mw.ParmID[mw.SprInc]]);
                        sw.Close();
                    }

                }
            }


            // Outline edges and openings are gathered first because the non-bearing wall pass
            // below tests against both.
            if(CEDXM.mod15){//Windows5.0対応

                XmlNodeList floors1=doc.SelectNodes("//CADIF/外壁線情報/外壁線/層");//外壁線情報の階
                XmlNodeList floors2=doc.SelectNodes("//CADIF/外壁線情報/外壁線/領域2D");//外壁線情報の座標

                int ext_spss=0;
                // Slots are filled from 1, so index 0 stays unused and ext_spss ends as the count
                // of points.
                double[] ext_width=new double[10000];
                double[] ext_x=new double[10000];
                double[] ext_y=new double[10000];
                int[] ext_floor=new int[10000];

                if(floors1.Count==0)MessageBox.Show("CEDXMファイルに外壁線情報がありません。すべて外壁仕様として読み込みます");

                if(floors1.Count>0){
                    for(i=0;i<floors1.Count;i++){//壁の数だけ繰り返し
                        // Points of every outline go into one flat list; in the tests below, two
                        // consecutive points form an edge only when both carry the same floor.
                        // Tokens that split into fewer than two parts, such as empty ones from
                        // doubled spaces, are skipped.
                        sb=((XmlElement)floors2.Item(i)).GetAttribute("点列").Split(' ');
                        for(j=0;j<sb.Length;j++){
                            sa=sb[j].Split(mw.sep);
                            if(sa.Length>1){
                                ext_spss++;
                                // ext_width receives the first coordinate and ext_x the second;
                                // later tests compare them with X and Y respectively.
                                ext_width[ext_spss]=double.Parse(sa[0])/1000;
                                ext_x[ext_spss]=double.Parse(sa[1])/1000;
                                ext_floor[ext_spss]=int.Parse(floors1[i].InnerXml.ToString());
                            }                                           
                        }
                    }

                }

                
                // Opening lists are read in parallel by position, like the bearing wall lists.
                XmlNodeList kaikou_floors=doc.SelectNodes("//CADIF/開口情報/開口/層");//開口の階数
                XmlNodeList kaikou_xy=doc.SelectNodes("//CADIF/開口情報/開口/線分2D");//開口の座標
                XmlNodeList kaikou_toritu_hight=doc.SelectNodes("//CADIF/開口情報/開口/取付高");
                XmlNodeList kaikou_kh=doc.SelectNodes("//CADIF/開口情報/開口/開口H");

                // mado_spss counts recorded openings from slot 1; the non-bearing pass skips any
                // wall that contains one.
                int mado_spss=0;
                double[] mado_X1=new double[10000];
                double[] mado_X2=new double[10000];
                double[] mado_Y1=new double[10000];
                double[] mado_Y2=new double[10000];
                int[] mado_floor=new int[10000];

                bool madogarasu=false;

                if(kaikou_floors.Count>0){
                    for(i=0;i<kaikou_floors.Count;i++){//壁の数だけ繰り返し
                        sb=((XmlElement)kaikou_xy.Item(i)).GetAttribute("始点終点").Split(' ');
                        sa=sb[0].Split(mw.sep);
                        sc=sb[1].Split(mw.sep);

                        X1=double.Parse(sa[0])/1000;
                        Y1=double.Parse(sa[1])/1000;
                        // The bottom is 取付高 minus 開口H and the top is 取付高, and both are used as
                        // absolute heights alongside flr. Example: 2000 and 1100 give a bottom of
                        // 0.9 and a top of 2.0.
                        yf_floor=(double.Parse(kaikou_toritu_hight[i].InnerXml.ToString())-double.Parse(kaikou_kh[i].InnerXml.ToString()))/1000;


                        X2=double.Parse(sc[0])/1000;
                        Y2=double.Parse(sc[1])/1000;
                        yc_floor=double.Parse(kaikou_toritu_hight[i].InnerXml.ToString())/1000;;

                        if(X1 > X2 || Y1 > Y2){
                            X2=double.Parse(sa[0])/1000;
                            Y2=double.Parse(sa[1])/1000;
                            yc_floor=double.Parse(kaikou_toritu_hight[i].InnerXml.ToString())/1000;
                            X1=double.Parse(sc[0])/1000;
                            Y1=double.Parse(sc[1])/1000;
                            yf_floor=(double.Parse(kaikou_toritu_hight[i].InnerXml.ToString())-double.Parse(kaikou_kh[i].InnerXml.ToString()))/1000;
                        }                    

                        //修正　ここから
                        if(CEDXM.mod4){
                            for(a=0;a<fl_n;a++){
                                if(yf_floor>flr[a]-CEDXM.val4/1000 && yf_floor <flr[a]+CEDXM.val4/1000)yf_floor=flr[a];
                                if(yc_floor>flr[a]-CEDXM.val4/1000 && yc_floor <flr[a]+CEDXM.val4/1000)yc_floor=flr[a];
                            }
                        }
                        if(CEDXM.mod3){
                            for(a=-100;a<100;a++){
                                for(b=-100;b<100;b++){
                                    if(X1*1000>start_x+(module_x/2)*a-CEDXM.val3 && X1*1000<start_x+(module_x/2)*a+CEDXM.val3 && Y1*1000>start_y+(module_y/2)*b-CEDXM.val3 && Y1*1000<start_y+(module_y/2)*b+CEDXM.val3){
                                        X1=(start_x+(module_x/2)*a)/1000;
                                        Y1=(start_y+(module_y/2)*b)/1000;
                                    }
                                    if(X2*1000>start_x+(module_x/2)*a-CEDXM.val3 && X2*1000<start_x+(module_x/2)*a+CEDXM.val3 && Y2*1000>start_y+(module_y/2)*b-CEDXM.val3 && Y2*1000<start_y+(module_y/2)*b+CEDXM.val3){
                                        X2=(start_x+(module_x/2)*a)/1000;
                                        Y2=(start_y+(module_y/2)*b)/1000;
                                    }
                                }
                            }
                        }
                        //修正　ここまで

                        //開口の上端に梁がある場合、上端に合わせる
                        beam_id=0;
                        f=false;
                        // Takes the first entry j, from 1 to SprInc, whose points S_i[j] and
                        // S_j[j] are level within 0.01 and whose plan span contains the end point.
                        // A product of the two differences is non-negative only when X2 lies
                        // between the two x values, and the same holds for Y2. The entry must lie
                        // above the opening top and below the floor's top level.
                        for(j=1; j <= mw.SprInc; j++) {
                            if((X2-mw.x[mw.S_i[j]])*(-X2+mw.x[mw.S_j[j]])>=0 && (Y2-mw.y[mw.S_i[j]])*(-Y2+mw.y[mw.S_j[j]])>=0 && mw.z[mw.S_i[j]]>yc_floor && mw.z[mw.S_i[j]]<flr[int.Parse(kaikou_floors[i].InnerXml)] && Math.Abs(mw.z[mw.S_j[j]]-mw.z[mw.S_i[j]])<0.01) {
                                beam_id=j;
                                f=true;
                                break;
                            }
                        }
                        if(f){
                            yc_beam=mw.z[mw.S_i[beam_id]];
                        }else{
                            // With no match, the zone above the opening reaches up to the floor's
                            // top level.
                            yc_beam= flr[int.Parse(kaikou_floors[i].InnerXml)];
                        }
                        //開口の下端に梁がある場合、下端に合わせる
                        beam_id=0;
                        f=false;
                        // The same search is run from the start point for the zone below the
                        // opening, bounded by the floor's lower level.
                        for(j=1; j <= mw.SprInc; j++) {
                            if((X1-mw.x[mw.S_i[j]])*(-X1+mw.x[mw.S_j[j]])>=0 && (Y1-mw.y[mw.S_i[j]])*(-Y1+mw.y[mw.S_j[j]])>=0 && mw.z[mw.S_i[j]]<yf_floor && mw.z[mw.S_i[j]]>flr[int.Parse(kaikou_floors[i].InnerXml)-1] && Math.Abs(mw.z[mw.S_j[j]]-mw.z[mw.S_i[j]])<0.01) {
                                beam_id=j;
                                f=true;
                                break;
                            }
                        }
                        if(f){
                            yf_beam=mw.z[mw.S_i[beam_id]];
                        }else{
                            yf_beam=flr[int.Parse(kaikou_floors[i].InnerXml)-1];
                        }
                        //開口の起点が梁の上にある時
                        beam_id=0;
                        f=false;
                        // Finds the nearest vertical entry standing on the floor's lower level
                        // (within 0.1) on the opening's line and moves the start to it. The line
                        // test keeps entries whose base shares Y1 for an opening along x, or X1
                        // for one along y. m starts at 100, so only a squared distance below 100
                        // qualifies.
                        m=100;
                        for(j=1; j<=mw.SprInc; j++) {
                            if((Math.Abs(X1-X2)>0.01 && Math.Abs(Y1-Y2)<0.01 && Math.Abs(mw.y[mw.S_i[j]]-Y1)<0.01) ||(Math.Abs(X1-X2)<0.01 && Math.Abs(Y1-Y2)>0.01 && Math.Abs(mw.x[mw.S_i[j]]-X1)<0.01)){                            
                                if(Math.Abs(mw.z[mw.S_i[j]]-flr[int.Parse(kaikou_floors[i].InnerXml)-1])<0.1
                                    && Math.Abs(mw.x[mw.S_j[j]]-mw.x[mw.S_i[j]])<0.001 && Math.Abs(mw.y[mw.S_j[j]]- mw.y[mw.S_i[j]])<0.001 
                                    && (mw.x[mw.S_i[j]]-X1)*(mw.x[mw.S_i[j]]-X1)+(mw.y[mw.S_i[j]]-Y1)*(mw.y[mw.S_i[j]]-Y1)<m) {
                                    beam_id=j;
                                    m=(mw.x[mw.S_i[j]]-X1)*(mw.x[mw.S_i[j]]-X1)+(mw.y[mw.S_i[j]]-Y1)*(mw.y[mw.S_i[j]]-Y1);
                                }
                            }
                        }
                        if(beam_id>0){
                            f=true;
                            X1=mw.x[mw.S_i[beam_id]];
                            Y1=mw.y[mw.S_i[beam_id]];
                        }
                        //開口の終点が梁の上にある時
                        beam_id=0;
                        // Resetting f here means that afterwards f only tells whether the end
                        // point was moved; the line test still uses Y1 or X1, which the step above
                        // may have just changed.
                        f=false;
                        m=100;
                        for(j=1; j<=mw.SprInc; j++) {
                            if((Math.Abs(X1-X2)>0.01 && Math.Abs(Y1-Y2)<0.01 && Math.Abs(mw.y[mw.S_i[j]]-Y1)<0.01) ||(Math.Abs(X1-X2)<0.01 && Math.Abs(Y1-Y2)>0.01 && Math.Abs(mw.x[mw.S_i[j]]-X1)<0.01)){                            
                                if(Math.Abs(mw.z[mw.S_i[j]]-flr[int.Parse(kaikou_floors[i].InnerXml)-1])<0.1
                                    && Math.Abs(mw.x[mw.S_j[j]]-mw.x[mw.S_i[j]])<0.001 && Math.Abs(mw.y[mw.S_j[j]]- mw.y[mw.S_i[j]])<0.001 
                                    && (mw.x[mw.S_i[j]]-X2)*(mw.x[mw.S_i[j]]-X2)+(mw.y[mw.S_i[j]]-Y2)*(mw.y[mw.S_i[j]]-Y2)<m) {
                                    beam_id=j;
                                    m=(mw.x[mw.S_i[j]]-X2)*(mw.x[mw.S_i[j]]-X2)+(mw.y[mw.S_i[j]]-Y2)*(mw.y[mw.S_i[j]]-Y2);
                                }
                            }
                        }
                        if(beam_id>0){
                            f=true;
                            X2=mw.x[mw.S_i[beam_id]];
                            Y2=mw.y[mw.S_i[beam_id]];
                        }
                    
                        //修正　ここから
                        //---窓ガラスがある場合の処理　ここから---
                        if(yf_floor>yf_beam+0.3 && f){//腰窓以外
                            mado_spss=mado_spss+1;
                            mado_floor[mado_spss]=int.Parse(kaikou_floors[i].InnerXml.ToString());
                            mado_X1[mado_spss]=X1;
                            mado_X2[mado_spss]=X2;
                            mado_Y1[mado_spss]=Y1;
                            mado_Y2[mado_spss]=Y2;
                            madogarasu=false;
                            // The opening counts as exterior when its box lies within the box of
                            // some outline edge on its floor; it then takes the sign of
                            // w_ex_ParmID, otherwise w_in_ParmID.
                            for(a=1; a <= ext_spss;a++){
                                if(mado_floor[mado_spss]==ext_floor[a] && mado_floor[mado_spss]==ext_floor[a+1] 
                                    && Math.Min(ext_width[a],ext_width[a+1])<=X1 && X2<=Math.Max(ext_width[a],ext_width[a+1])
                                    && Math.Min(ext_x[a],ext_x[a+1])<=Y1 && Y2<=Math.Max(ext_x[a],ext_x[a+1])){
                                    madogarasu=true;
                                }
                            }
                            //外壁か内壁か判断して、窓ガラスの座標を入力
                            if(madogarasu){
                                StreamWriter sw=new StreamWriter(Application.StartupPath + @"\wall2.csv", true ,System.Text.Encoding.Default );
                                sw.Write("{0},{1},{2},{3},{4},{5},{6}\r\n", X1,Y1,yf_beam,X2,Y2,yf_floor,mw.Parm_Sign[mw.w_ex_ParmID]);
                                sw.Close();
                            }else{
                                StreamWriter sw=new StreamWriter(Application.StartupPath + @"\wall2.csv", true ,System.Text.Encoding.Default );
                                sw.Write("{0},{1},{2},{3},{4},{5},{6}\r\n", X1,Y1,yf_beam,X2,Y2,yf_floor,mw.Parm_Sign[mw.w_in_ParmID]);
                                sw.Close();
                            }
                            // Both ends of this row share the opening's bottom height; the other
                            // fields are fixed values.
                            StreamWriter sw2=new StreamWriter(Application.StartupPath + @"\frame1.csv", true ,System.Text.Encoding.Default );//腰壁に梁入れ
                            sw2.Write("2, {0},{1},{2},{3},{4},{5},0,0,0.09,0.03,101,201,201\r\n", X1,Y1,yf_floor,X2,Y2,yf_floor);
                            sw2.Close();
                        }
                        // The zone above is handled the same way when the top is more than 0.3
                        // below yc_beam: it gets a piece from the opening top to yc_beam and a
                        // frame row at the opening top. One opening can therefore be recorded
                        // twice in the mado arrays.
                        if(yc_floor<yc_beam-0.3 && f){//腰窓以外
                            mado_spss=mado_spss+1;
                            mado_floor[mado_spss]=int.Parse(kaikou_floors[i].InnerXml.ToString());
                            mado_X1[mado_spss]=X1;
                            mado_X2[mado_spss]=X2;
                            mado_Y1[mado_spss]=Y1;
                            mado_Y2[mado_spss]=Y2;
                            madogarasu=false;
                            for(a=1; a <= ext_spss;a++){
                                if(mado_floor[mado_spss]==ext_floor[a] 
                                    && Math.Min(ext_width[a],ext_width[a+1])<=X1 && X2<=Math.Max(ext_width[a],ext_width[a+1])
                                    && Math.Min(ext_x[a],ext_x[a+1])<=Y1 && Y2<=Math.Max(ext_x[a],ext_x[a+1])){
                                    madogarasu=true;
                                }
                            }
                            //外壁か内壁か判断して、窓ガラスの座標を入力
                            if(madogarasu){
                                StreamWriter sw=new StreamWriter(Application.StartupPath + @"\wall2.csv", true ,System.Text.Encoding.Default );
                                sw.Write("{0},{1},{2},{3},{4},{5},{6}\r\n", X1,Y1,yc_floor,X2,Y2,yc_beam,mw.Parm_Sign[mw.w_ex_ParmID]);
                                sw.Close();
                            }else{
                                StreamWriter sw=new StreamWriter(Application.StartupPath + @"\wall2.csv", true ,System.Text.Encoding.Default );
                                sw.Write("{0},{1},{2},{3},{4},{5},{6}\r\n", X1,Y1,yc_floor,X2,Y2,yc_beam,mw.Parm_Sign[mw.w_in_ParmID]);
                                sw.Close();
                            }

                            StreamWriter sw2=new StreamWriter(Application.StartupPath + @"\frame1.csv", true ,System.Text.Encoding.Default );//下枠、立壁に梁入れ
                            sw2.Write("2, {0},{1},{2},{3},{4},{5},0,0,0.09,0.03,101,201,201\r\n", X1,Y1,yc_floor,X2,Y2,yc_floor);
                            sw2.Close();
                        }
                        //---窓ガラスがある場合の処理　ここまで---
                        //修正　ここまで
                    }  
                
                
                }
                
                
                // Non-bearing wall lists are read in parallel by position; 下端高 and 上端高 give
                // absolute bottom and top heights.
                XmlNodeList  floors3 = doc.SelectNodes("//CADIF/壁情報/壁/層");//雑壁の高さ
                XmlNodeList  pos3 = doc.SelectNodes("//CADIF/壁情報/壁/線分2D");//雑壁の座標
                XmlNodeList  h2 = doc.SelectNodes("//CADIF/壁情報/壁/上端高");//雑壁の上端高
                XmlNodeList  h1 = doc.SelectNodes("//CADIF/壁情報/壁/下端高");//雑壁の下端高
                XmlNodeList  zatu_ext = doc.SelectNodes("//CADIF/壁情報/壁/種類/コード");//雑壁の内外判定

                int zatsuspss=0;
                // Sized far above the wall count because split pieces are appended to these same
                // arrays during the writing pass.
                int[] z_floor=new int[100000];
                double[] z_X1=new double[100000];
                double[] z_Y1=new double[100000];
                double[] z_yc_floor=new double[100000];
                double[] z_X2=new double[100000];
                double[] z_Y2=new double[100000];
                double[] z_yf_floor=new double[100000];
                bool dock13,dock14,ext;

                if(floors3.Count==0)MessageBox.Show("CEDXMファイルに壁情報が無いため、雑壁（全面壁）の情報を読み取れません");

                if(floors3.Count>0){
                    for(i=0;i<floors3.Count;i++){//壁の数だけ繰り返し
                        sb=((XmlElement)pos3.Item(i)).GetAttribute("始点終点").Split(' ');
                        sa=sb[0].Split(mw.sep);
                        sc=sb[1].Split(mw.sep);

                        X1=double.Parse(sa[0])/1000;
                        Y1=double.Parse(sa[1])/1000;
                        yf_floor=double.Parse(h1[i].InnerXml.ToString())/1000;


                        X2=double.Parse(sc[0])/1000;
                        Y2=double.Parse(sc[1])/1000;
                        yc_floor=double.Parse(h2[i].InnerXml.ToString())/1000;

                        if(X1 > X2 || Y1 > Y2){
                            X2=double.Parse(sa[0])/1000;
                            Y2=double.Parse(sa[1])/1000;
                            yc_floor=double.Parse(h2[i].InnerXml.ToString())/1000;
                            X1=double.Parse(sc[0])/1000;
                            Y1=double.Parse(sc[1])/1000;
                            yf_floor=double.Parse(h1[i].InnerXml.ToString())/1000;
                        }

                        //修正　ここから
                        if(CEDXM.mod4){
                            for(a=0;a<fl_n;a++){
                                if(yf_floor>flr[a]-CEDXM.val4/1000 && yf_floor <flr[a]+CEDXM.val4/1000)yf_floor=flr[a];
                                if(yc_floor>flr[a]-CEDXM.val4/1000 && yc_floor <flr[a]+CEDXM.val4/1000)yc_floor=flr[a];
                            }
                        }
                        if(CEDXM.mod3){
                            for(a=-100;a<100;a++){
                                for(b=-100;b<100;b++){
                                    if(X1*1000>start_x+(module_x/2)*a-CEDXM.val3 && X1*1000<start_x+(module_x/2)*a+CEDXM.val3 && Y1*1000>start_y+(module_y/2)*b-CEDXM.val3 && Y1*1000<start_y+(module_y/2)*b+CEDXM.val3){
                                        X1=(start_x+(module_x/2)*a)/1000;
                                        Y1=(start_y+(module_y/2)*b)/1000;
                                    }
                                    if(X2*1000>start_x+(module_x/2)*a-CEDXM.val3 && X2*1000<start_x+(module_x/2)*a+CEDXM.val3 && Y2*1000>start_y+(module_y/2)*b-CEDXM.val3 && Y2*1000<start_y+(module_y/2)*b+CEDXM.val3){
                                        X2=(start_x+(module_x/2)*a)/1000;
                                        Y2=(start_y+(module_y/2)*b)/1000;
                                    }
                                }
                            }
                        }
                        //修正　ここまで


                        dock13=false;ext=false;dock14=false;
                        // Only walls whose 種類/コード text is exactly "1" can be kept.
                        if(zatu_ext[i].InnerXml.ToString()=="1")dock14=true;

                        // A wall is kept only if vertical entries (one plan point, height
                        // difference above 0.5) stand at both ends and reach its bottom and top
                        // with 0.5 of slack. Example: a wall from 0 to 2.9 with an entry from 0 to
                        // 2.9 passes, since 0.5 >= 0 and 2.4 <= 2.9.
                        for (j=1; j <= mw.SprInc; j++) {
                            if(Math.Abs(mw.x[mw.S_j[j]]-mw.x[mw.S_i[j]])<0.001 && Math.Abs(mw.y[mw.S_j[j]]-mw.y[mw.S_i[j]])<0.001 && Math.Abs(mw.z[mw.S_j[j]]-mw.z[mw.S_i[j]])>0.5){ 
                                if(yf_floor+0.5 >= Math.Min(mw.z[mw.S_i[j]],mw.z[mw.S_j[j]]) && yc_floor-0.5 <= Math.Max(mw.z[mw.S_i[j]],mw.z[mw.S_j[j]]) && Math.Abs(X1-Math.Min(mw.x[mw.S_i[j]],mw.x[mw.S_j[j]]))<0.001 && Math.Abs(Y1-Math.Min(mw.y[mw.S_i[j]],mw.y[mw.S_j[j]]))<0.001)dock13=true;
                                if(yf_floor+0.5 >= Math.Min(mw.z[mw.S_i[j]],mw.z[mw.S_j[j]]) && yc_floor-0.5 <= Math.Max(mw.z[mw.S_i[j]],mw.z[mw.S_j[j]]) && Math.Abs(X2-Math.Max(mw.x[mw.S_i[j]],mw.x[mw.S_j[j]]))<0.001 && Math.Abs(Y2-Math.Max(mw.y[mw.S_i[j]],mw.y[mw.S_j[j]]))<0.001)ext=true;
                            }
                        }
                        if(dock13 && ext && dock14){//外壁
                            zatsuspss++;
                            z_floor[zatsuspss]=int.Parse(floors3[i].InnerXml.ToString());
                            z_X1[zatsuspss]=X1;
                            z_Y1[zatsuspss]=Y1;
                            z_yf_floor[zatsuspss]=yf_floor;
                            z_X2[zatsuspss]=X2;
                            z_Y2[zatsuspss]=Y2;
                            z_yc_floor[zatsuspss]=yc_floor;
                        }
                    }
                }
                
                // One writer is shared by every row of the pass below and is closed after the
                // loop.
                StreamWriter sw1=new StreamWriter(Application.StartupPath + @"\wall2.csv", true ,System.Text.Encoding.Default );
                int zns=0;//雑壁に置いた壁の数
                double[] zns_x1=new double[10000];
                double[] zns_x2=new double[10000];
                double[] zns_y1=new double[10000];
                double[] zns_y2=new double[10000];
                int[] zns_f=new int[10000];

                bool dannti;

                // zatsuspss grows inside this loop as walls are split, so the new pieces are
                // visited later in the same loop and may be split again.
                for(i=1; i<=zatsuspss; i++){
                    X1=z_X1[i];
                    Y1=z_Y1[i];
                    yf_floor=z_yf_floor[i];
                    X2=z_X2[i];
                    Y2=z_Y2[i];
                    yc_floor=z_yc_floor[i];
                    k=z_floor[i];

                    //立て壁を入れなくてよい場所のチェック
                    dock13=true;

                    // A vertical entry splits the wall when its bottom or top lies within 0.3 of
                    // the wall's bottom or top, it sits on the wall's line (cross product near
                    // zero) and it lies strictly inside the wall in x or y. The wall becomes
                    // start-to-entry and entry-to-end pieces, and the whole wall is not written.
                    // Example: (0,0)-(3.64,0) with an entry at x 1.82 gives (0,0)-(1.82,0) and
                    // (1.82,0)-(3.64,0).
                    for(j=1; j <= mw.SprInc; j++) {
                        if(Math.Abs(mw.x[mw.S_j[j]]-mw.x[mw.S_i[j]])<0.001 && Math.Abs(mw.y[mw.S_j[j]]-mw.y[mw.S_i[j]])<0.001 && Math.Abs(mw.z[mw.S_j[j]]-mw.z[mw.S_i[j]])>0.5){
                            if(Math.Abs(yf_floor-Math.Min(mw.z[mw.S_i[j]],mw.z[mw.S_j[j]]))<0.3 || Math.Abs(yc_floor-Math.Max(mw.z[mw.S_i[j]],mw.z[mw.S_j[j]]))<0.3){
                                if(Math.Abs((X2-X1)*(mw.y[mw.S_i[j]]-Y1)-(Y2-Y1)*(mw.x[mw.S_i[j]]-X1))<0.0001){
                                    if(X1<mw.x[mw.S_i[j]] && mw.x[mw.S_i[j]]<X2 || Y1<mw.y[mw.S_i[j]] && mw.y[mw.S_i[j]]<Y2){
                                        dock13=false;
                                        zatsuspss++;
                                        z_X1[zatsuspss]=X1;
                                        z_Y1[zatsuspss]=Y1;
                                        z_yf_floor[zatsuspss]=yf_floor;
                                        z_X2[zatsuspss]=Math.Max(mw.x[mw.S_j[j]],mw.x[mw.S_i[j]]);
                                        z_Y2[zatsuspss]=Math.Max(mw.y[mw.S_j[j]],mw.y[mw.S_i[j]]);
                                        z_yc_floor[zatsuspss]=yc_floor;
                                        z_floor[zatsuspss]=k;

                                        zatsuspss++;
                                        z_X1[zatsuspss]=Math.Min(mw.x[mw.S_j[j]],mw.x[mw.S_i[j]]);
                                        z_Y1[zatsuspss]=Math.Min(mw.y[mw.S_j[j]],mw.y[mw.S_i[j]]);
                                        z_yf_floor[zatsuspss]=yf_floor;
                                        z_X2[zatsuspss]=X2;
                                        z_Y2[zatsuspss]=Y2;
                                        z_yc_floor[zatsuspss]=yc_floor;
                                        z_floor[zatsuspss]=k;
                                        // Only the first splitting entry is used; any others are
                                        // met when the pieces are visited.
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    if(dock13){

                        for(j=1; j<=mado_spss; j++){
                            // A wall is not written when its box contains a recorded opening and
                            // its height covers that opening's floor, from w_floor[floor-1] to
                            // w_floor[floor], with 0.5 of slack.
                            if(X1 <= mado_X1[j] && mado_X2[j] <=X2 && Y1 <= mado_Y1[j] && mado_Y2[j] <=Y2 && z_yf_floor[i]-0.5 <= mw.w_floor[mado_floor[j]-1] && mw.w_floor[mado_floor[j]] <=z_yc_floor[i]+0.5){
                                dock13=false;
                                break;
                            }
                        }                            
                    }


                    if (dock13){
                        madogarasu=false;
                        // With no outline points, every wall counts as exterior, in line with the
                        // message shown earlier.
                        if(ext_spss==0)madogarasu=true;
                        for(j=1; j<= ext_spss;j++){
                            if(k==ext_floor[j] && k==ext_floor[j+1] &&
                                Math.Min(ext_width[j],ext_width[j+1])<=X1 && X2<= Math.Max(ext_width[j],ext_width[j+1]) &&
                                    Math.Min(ext_x[j],ext_x[j+1])<=Y1 && Y2<= Math.Max(ext_x[j],ext_x[j+1])){
                                madogarasu=true;
                            }
                        }                                            


                        // A wall is skipped when an already written piece lies inside its box and
                        // within its height range, so a longer wall spanning earlier pieces is not
                        // written a second time.
                        dannti=true;
                        for(j=1; j <= zns ;j++){
                            if(X1<=zns_x1[j] && zns_x2[j]<=X2 && Y1<=zns_y1[j] && zns_y2[j]<=Y2 && yf_floor-0.5 <= mw.w_floor[zns_f[j]-1] && mw.w_floor[zns_f[j]] <= yc_floor+0.5){
                                dannti=false;
                                break;
                            }
                        }

                        if(dannti){
                            // Records the written piece for the check above, then picks the
                            // exterior or interior sign as was done for the opening pieces.
                            zns++;
                            zns_f[zns]=k;
                            zns_x1[zns]=X1;
                            zns_x2[zns]=X2;
                            zns_y1[zns]=Y1;
                            zns_y2[zns]=Y2;
                            if(madogarasu){
                                sw1.Write("{0},{1},{2},{3},{4},{5},{6}\r\n", X1,Y1,yf_floor,X2,Y2,yc_floor,mw.Parm_Sign[mw.w_ex_ParmID]);
                            }else{
                                sw1.Write("{0},{1},{2},{3},{4},{5},{6}\r\n", X1,Y1,yf_floor,X2,Y2,yc_floor,mw.Parm_Sign[mw.w_in_ParmID]);
                            }
                        }
                    }

                }
                sw1.Close();
                
            }
        }        
    }
}
