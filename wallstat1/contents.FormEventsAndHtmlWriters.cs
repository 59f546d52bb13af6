/*
 * Handles the report form's events and writes report HTML. Clicks pick a report type and dispatch
 * through out_html or out_excel to the out_html_* and out_excel_* writers. The static html_*
 * helpers append headings, captions, images and tables as raw lines to the writer held by an
 * html_writer passed by ref. wall_dataset fills that same html_writer's dataset grid with one row
 * per qualifying index from the shared mw arrays: section values, reduction factors, stresses and
 * check ratios. It then writes only the table caption. Tree check boxes cascade to children, and
 * resizing the form rescales the tree and moves the buttons under it.
 */
using System;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;


namespace wallstat1
{
    public partial class contents : Form
    {
        /// <summary>
        /// Only type 3 leads anywhere, calling out_excel_CLT; every other value returns without
        /// output.
        /// </summary>
        private void out_excel(int type)
        {

            if (type == 3)
            {
                out_excel_CLT();
           }


        }

        private void contents_VisibleChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Setting a child's Checked raises AfterCheck again for that child, so one click carries
        /// the parent's state down through the whole subtree, depth first.
        /// </summary>
        private void treeView1_AfterCheck(object sender, TreeViewEventArgs e)
        {
            foreach (TreeNode child in e.Node.Nodes) child.Checked = e.Node.Checked;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            treeView1.ExpandAll();
        }
        /// <summary>
        /// Maps the report type to a writer: 1 goes to out_html_route1, 2 and 3 both go to
        /// out_html_CLT with Output.route, and 4 goes to out_html_ver6; any other value writes
        /// nothing.
        /// </summary>
        private void out_html(int type)
        {

            switch (type)
            {
                case 1:
                    out_html_route1();
                    break;
                case 2:
                    out_html_CLT(Output.route);
                    break;
                case 3:
                    out_html_CLT(Output.route);
                    break;
                case 4:
                    out_html_ver6(Output.route);//ver6計算書
                    break;
            }


        }

        private void button3_Click(object sender, EventArgs e)
        {
            // When mw.ver equals "N", type is reassigned to 4 before dispatch, and that reassigned
            // value is also what button2_Click later passes to out_excel.
            if(mw.ver=="N")
                type = 4;//ver6のみ

            out_html(type);
        }

        private void treeView1_SizeChanged(object sender, EventArgs e)
        {
            

        }
        private void contents_SizeChanged(object sender, EventArgs e)
        {
            resize();
        }
         /// <summary>
         /// Sizes the tree from the form's outer Width and Height, not its client area: a 400×700
         /// form gives a 360×560 tree, and button1 and button3 then sit 10 pixels below its bottom
         /// edge.
         /// </summary>
         private void resize()
        {

            treeView1.Width = (int)(this.Width * 0.9);
            treeView1.Height = (int)(this.Height * 0.8);
            button1.Top = treeView1.Bottom + 10;
            button3.Top = treeView1.Bottom + 10;
        }
        /// <summary>
        /// button2 starts hidden (Visible is false in the designer); when clicked it passes the
        /// current type to out_excel, which acts only on 3.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            out_excel(type);
        }
        /// <summary>
        /// Writes one line per call with str inserted verbatim, so any markup inside str, such as
        /// the &lt;br&gt; breaks built in wall_dataset, passes straight into the page.
        /// </summary>
        private static void html_writeheading(int level,string str, ref html_writer a)
        {

            
            
            // Levels 1 to 7 become h1 to h7, with level 1 preceded by an hr; 0 and unknown codes
            // give a plain paragraph. 94 and 95 wrap str in sub and sup, and 96 puts it in a cmt
            // div. 97 and 98 prefix "表 " or "図 " inside tbl or fig divs, 981 treats str as base64
            // PNG data for an inline data URI, and 99 writes an empty pb div, ignoring str.
            switch (level)
            {
            case 0:
                    a.writer.WriteLine("                  <p>" + str + "</p>");
                    break;
                case 1:
                    a.writer.WriteLine("      <hr>");
                    a.writer.WriteLine("      <h1>" + str+"</h1>");
                    break;
                case 2:
                    a.writer.WriteLine("          <h2>" + str+"</h2>");
                    break;
                case 3:
                    a.writer.WriteLine("              <h3>" + str+"</h3>");
                    break;
                case 4:
                    a.writer.WriteLine("                  <h4>" + str+"</h4>");
                    break;
                case 5:
                    a.writer.WriteLine("                      <h5>" + str+"</h5>");
                    break;
                case 6:
                    a.writer.WriteLine("                          <h6>" + str + "</h6>");
                    break;
                case 7:
                    a.writer.WriteLine("                              <h7>" + str + "</h7>");
                    break;

            case 94:
                    a.writer.WriteLine("                  <sub>" + str + "</sub>");
                    break;
                case 95:
                    a.writer.WriteLine("                  <sup>" + str + "</sup>");
                    break;
            case 96:
                    a.writer.WriteLine("                  <div class=\"cmt\"><p>" + str + "</p>" + "</div>");
                    break;
            case 97:
                    a.writer.WriteLine("                  <div class=\"tbl\"><p>" + "表 " + str + "</p>" + "</div>");
                    break;
            case 98:
                    a.writer.WriteLine("                  <div class=\"fig\"><p>" + "図 " + str + "</p>" + "</div>");
                    break;
            case 981:
                    a.writer.WriteLine("                  <div class=\"fig\"><img src=\"data:image/png;base64," + str + "\"></div>");
                    break;
                case 99:
                    a.writer.WriteLine("                  <div class=\"pb\">" + "</div>");
                    break;
                default:
                    a.writer.WriteLine("                  <p>" + str + "</p>");
                    break;
            }


        }
        /// <summary>
        /// Rows come from the first dimension and cells from the second, so a 3×10 array gives
        /// three tr elements of ten td each. Cell strings are written unescaped, and a null cell
        /// becomes an empty td because string concatenation treats null as empty.
        /// </summary>
        private static void html_writetable(string[,] table, ref html_writer a)
        {

            a.writer.WriteLine("          <table>");
            a.writer.WriteLine("              <tbody>");
            for (int row = 0; row < table.GetLength(0); row++)
            {
                a.writer.WriteLine("                  <tr>");
                for (int col = 0; col < table.GetLength(1); col++)
                {
                    a.writer.WriteLine("                      <td>" + table[row, col] + "</td>");
                }
                a.writer.WriteLine("                  </tr>");
            }
            a.writer.WriteLine("              </tbody>");
            a.writer.WriteLine("          </table>");
        }


        private static void wall_dataset(bool XY, string Direction, string type,int root, ref html_writer a)
        {

            switch (type)
            {
                case "壁":

                    // The combo, label and on_off1 settings and the Movie_refresh call all happen
                    // before the loops below read any mw arrays.
                    Movie.Movieins.combo3index = 1;
                    Movie.Movieins.combo2index = 2;

                    Movie.Movieins.comboBox2_UpDate();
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

                    Movie.Movieins.combo3index = 1;
                    Movie.Movieins.Movie_refresh();

                    // The first pass only counts: an index qualifies when the mw.z0 values at
                    // mw.S_i[c] and mw.S_j[c] differ by more than 0.01 and mw.typ[c] is 1000. The
                    // fill pass must use the same test, because this count sizes the array it
                    // writes into.
                    int c;
                    int i = 0;
                    for (c = 1; c <= mw.SprInc; c++)
                    {
                        input.convert_ID(c);
                        if (Math.Abs(mw.z0[mw.S_j[c]] - mw.z0[mw.S_i[c]]) > 0.01 && mw.typ[c] == 1000)
                        {
                            i = i + 1;
                        }
                    }
                    // The grid has two header rows plus one per qualifying index, with ten
                    // columns; 5 qualifying indices give a 7×10 grid. Starting i at -1 puts the 位置
                    // caption at row 1, column 0, while the other captions go on row 0.
                    a.dataset = new string[i + 2, 10];
                    i = -1;
                    a.dataset[i + 2, 0] = "位置";
                    a.dataset[i + 1, 1] = "断面";
                    a.dataset[i + 1, 6] = "基準強度";
                    a.dataset[i + 1, 7] = "計算用材料強度";
                    a.dataset[i + 1, 8] = "設計用応力";
                    a.dataset[i + 1, 9] = "検定";

                    // Row 1 holds the per-column item lists; each <br> separates lines that the
                    // data rows fill in the same order.
                    i = 0;
                    a.dataset[i + 1, 1] = "サイズ mm×mm<br>樹種<br>使用環境区分<br>欠損の有無<br>切り欠きの深さ";
                    a.dataset[i + 1, 2] = "ラミナ厚 mm<br>燃えしろ mm<br>強軸方向座屈長さ mm<br>弱軸方向座屈長さ mm<br>材芯の曲率半径(湾曲材)";
                    a.dataset[i + 1, 3] = "細長比制限<br>方向<br>寸法調整係数 Kz<br>含水率影響係数 Km";
                    a.dataset[i + 1, 4] = "引張検定用断面積A mm<sup>2</sup><br>引張検定用断面積A mm<sup>2</sup><br>曲げ検定用断面二次係数Zex mm<sup>3</sup><br>曲げ検定用断面二次係数Zey mm<sup>3</sup>";
                    a.dataset[i + 1, 5] = "細長比 λ<br>横座屈係数 Ck<br>横座屈補正係数 Cb<br>横座屈細長比 Cs<br>断面二次半径i mm";
                    a.dataset[i + 1, 6] = "fc mm<sup>2</sup><br>ft mm<sup>2</sup><br>fbx-x mm<sup>2</sup><br>fsx-x mm<sup>2</sup>";
                    a.dataset[i + 1, 7] = "Fc mm<sup>2</sup><br>Ft mm<sup>2</sup><br>Fbx-x mm<sup>2</sup><br>Fsx-x mm<sup>2</sup><br>Kd mm<sup>2</sup>";
                    a.dataset[i + 1, 8] = "T kN<br>C kN<br>Mb kNm<br>Qx kN";
                    a.dataset[i + 1, 9] = "曲げ圧縮<br>曲げ引張<br>せん断<br>OKorNG";

                    // i restarts at 0 and advances before each write, so the first qualifying
                    // index fills row 2 and the last fills row count+1, the final row.
                    for (c = 1; c <= mw.SprInc; c++)
                    {
                        if (Math.Abs(mw.z0[mw.S_j[c]] - mw.z0[mw.S_i[c]]) > 0.01 && mw.typ[c] == 1000)
                        {
                            i = i + 1;
                            // The label takes the floor whose band from mw.w_floor[f] to
                            // mw.w_floor[f+1] overlaps the z range of the two ends; if several
                            // overlap, the last f checked wins. It says X when mw.b exceeds mw.h
                            // and Y when it is smaller; when they are equal, neither branch runs
                            // and column 0 stays null.
                            if (mw.b[mw.S_i[c]] > mw.h[mw.S_i[c]])
                            {
                                for (int f = 0; f <= mw.floor_number; f++)
                                {
                                    if (Math.Min(mw.z0[mw.S_i[c]], mw.z0[mw.S_j[c]]) < mw.w_floor[f + 1] && Math.Max(mw.z0[mw.S_i[c]], mw.z0[mw.S_j[c]]) > mw.w_floor[f])
                                    {
                                        a.dataset[i + 1, 0] = (f + 1).ToString() + "階<br>X方向壁<br>X:" + mw.x0[mw.S_i[c]].ToString() + "<br>Y:" + mw.y0[mw.S_i[c]].ToString();

                                    }
                                }
                            }
                            if (mw.b[mw.S_i[c]] < mw.h[mw.S_i[c]])
                            {
                                for (int f = 0; f <= mw.floor_number; f++)
                                {
                                    if (Math.Min(mw.z0[mw.S_i[c]], mw.z0[mw.S_j[c]]) < mw.w_floor[f + 1] && Math.Max(mw.z0[mw.S_i[c]], mw.z0[mw.S_j[c]]) > mw.w_floor[f])
                                    {
                                        a.dataset[i + 1, 0] = (f + 1).ToString() + "階<br>Y方向壁<br>X:" + mw.x0[mw.S_i[c]].ToString() + "<br>Y:" + mw.y0[mw.S_i[c]].ToString();

                                    }
                                }
                            }
                            // The size cell multiplies the mw.b and mw.h values by 1000 for the mm
                            // heading, so 0.09 and 1.0 show as 90×1000; the rest of the cell is
                            // fixed text.
                            a.dataset[i + 1, 1] = Math.Round(mw.b[mw.S_i[c]] * 1000, 2).ToString() + "×" + Math.Round(mw.h[mw.S_i[c]] * 1000, 2).ToString() + "<br>" + mw.species[c] + "<br>Ⅲ(未)<br>なし<br>-";//断面
                            // kensaku is the straight-line distance between the two ends in x0, y0
                            // and z0; shown ×1000, it fills both buckling-length lines and drives
                            // lamda.
                            var kensaku =Math.Sqrt( Math.Pow((mw.z0[mw.S_j[c]] - mw.z0[mw.S_i[c]]), 2) + Math.Pow((mw.y0[mw.S_j[c]] - mw.y0[mw.S_i[c]]), 2)+ Math.Pow((mw.x0[mw.S_j[c]] - mw.x0[mw.S_i[c]]), 2));

                            a.dataset[i + 1, 2] = "30<br>-<br>" + Math.Round(kensaku * 1000, 2).ToString() + "<br>" + Math.Round(kensaku * 1000, 2).ToString() + "<br>-";
                            // axis 0 writes the 強軸 text and axis 1 the 弱軸 text; any other value
                            // leaves column 3 null.
                            if (mw.axis[c] == 0)
                            {
                                a.dataset[i + 1, 3] = "有<br>強軸<br>1.0<br>1.0";
                            }
                            else if (mw.axis[c] == 1)
                            {
                                a.dataset[i + 1, 3] = "有<br>弱軸<br>1.0<br>1.0";
                            }
                            // With 0.09 and 1.0, A = 90000, I = 1000·90³/12 = 60,750,000 and ix =
                            // √(I/A) ≈ 25.98, so a kensaku of 2.7 gives lamda ≈ 2700/25.98 ≈
                            // 103.9.
                            var A = 1000000 * (double)mw.b[mw.S_i[c]] * (double)mw.h[mw.S_i[c]];
                            var I = mw.h[mw.S_i[c]] * 1000 * Math.Pow((mw.b[mw.S_i[c]] * 1000), 3) / 12;
                            var ix = Math.Sqrt(I / A);
//細長比
                            var lamda = kensaku * 1000 / ix;



                            // For the same example, Z = 1000·90²/6 = 1,350,000; A and Z each fill
                            // two lines of column 4.
                            var Z = mw.h[mw.S_i[c]] * 1000 * Math.Pow((mw.b[mw.S_i[c]] * 1000), 2) / 6;
                            a.dataset[i + 1, 4] = Math.Round(A, 2).ToString() + "<br>" + Math.Round(A, 2).ToString() + "<br>" + Math.Round(Z, 2).ToString() + "<br>" + Math.Round(Z, 2).ToString();
                            // Strengths come from the mw.c_* tables indexed by mw.ParmID[c] and
                            // are divided by 1,000,000 before they are displayed and used in the
                            // ratios.
                            var Fc = mw.c_Fc[mw.ParmID[c], 0] / 1000000;
                            var Ft = mw.c_Ft[mw.ParmID[c], 0] / 1000000;
                            var lamda2 = Math.Sqrt(mw.c_Ec[mw.ParmID[c], 0] * I / mw.c_G[mw.ParmID[c], 0] / Z); ;
                            var Ck = 1d;
                            var Cs = (Math.Sqrt(kensaku * mw.b[mw.S_i[c]] * 1000) / (mw.h[mw.S_i[c]] * 1000));
                            double Fb, Fs, k = 4000, Kd = 1;
                            // Axis 0 takes Fb from column 0 of mw.c_Fb and Fs from the axial
                            // combination of mw.Fs; any other axis uses column 1 and the lateral
                            // combination.
                            if (mw.axis[c] == 0)
                            {
                                Fb = mw.c_Fb[mw.ParmID[c], 0] / 1000000;
                                Fs = mw.Fs[c, (int)DatSave.Comb.axial] / 1000000;
                            }
                            else
                            {
                                Fb = mw.c_Fb[mw.ParmID[c],1] / 1000000;
                                Fs = mw.Fs[c, (int)DatSave.Comb.lateral] / 1000000;

                            }

                            // Ck stays 1 for Cs up to 10. Between 10 and lamda2 it is also 1,
                            // since its power term is multiplied by 0. Between lamda2 and 50 it is
                            // 0.4·4000/(Cs²·Fb). Above 50 no branch matches and the initial 1
                            // remains.
                            if (Cs <= 10)
                                Ck = 1;
                            else if (10 < Cs && Cs <= lamda2)
                                Ck = 1 - (0 * (Math.Pow((Cs / lamda2), 4)));
                            else if (lamda2 < Cs && Cs <= 50)
                                Ck = 0.4 * k / (Cs * Cs * Fb);

                            // Kd steps with lamda: 1 up to 30, then 1.3 − 0.01·lamda up to 100
                            // (lamda 50 gives 0.8), then 3000/lamda², so the 103.9 example gives
                            // about 0.278.
                            if (lamda <= 30)
                                Kd = 1;
                            else if (lamda > 30 && lamda <= 100)
                                Kd = 1.3 - 0.01 * lamda;
                            else
                                Kd = 3000 / (lamda * lamda);

                            a.dataset[i + 1, 5] = Math.Round(lamda, 2).ToString() + "<br>" + Math.Round(lamda2, 2).ToString() + "<br>" + Math.Round(Ck, 2).ToString() + "<br>" + Math.Round(Cs, 2).ToString() + "<br>" + Math.Round(ix, 2).ToString();
                            a.dataset[i + 1, 6] = Math.Round(Fc, 2).ToString() + "<br>" + Math.Round(Ft, 2).ToString() + "<br>" + Math.Round(Fb, 2).ToString() + "<br>" + Math.Round(Fs, 2).ToString() ;
                            // Columns 6 and 7 receive the same four rounded strengths.
                            a.dataset[i + 1, 7] = Math.Round(Fc, 2).ToString() + "<br>" + Math.Round(Ft, 2).ToString() + "<br>" + Math.Round(Fb, 2).ToString() + "<br>" + Math.Round(Fs, 2).ToString();


                            // My is the larger absolute value of mw.my1 and mw.my2, scaled by
                            // 1,000,000 to pair with the mm-based Z in the ratios; the display
                            // divides it back.
                            var My = Math.Max(Math.Abs(mw.my1[c]), Math.Abs(mw.my2[c])) * 1000000;
                            double T, C, M = My, S;


                            var Mb = Math.Abs(mw.pz1[c]);
                             // The sign of mw.px1 splits the force: negative values go to C with T
                             // zero, zero or positive values go to T with C zero. So px1 = -12.5
                             // gives C 12.5 and a "-" on the T line of the stress cell.
                             if (mw.px1[c] < 0)
                            {
                                T = 0;
                                C = Math.Abs(mw.px1[c]);

                            }
                            else
                            {
                                C= 0;
                                T = Math.Abs(mw.px1[c]);

                            }

                               if (mw.px1[c] < 0)
                            {
                                a.dataset[i + 1, 8] = "-<br>" + Math.Round(C, 2).ToString() + "<br>" + Math.Round(M / 1000000, 2).ToString() + "<br>" + Math.Round(Mb, 2).ToString();
                            }
                            else
                            {
                                a.dataset[i + 1, 8] = Math.Round(T, 2).ToString() + "<br>-<br>" + Math.Round(M / 1000000, 2).ToString() + "<br>" + Math.Round(Mb, 2).ToString();
                            }






                            // Each ratio adds an axial term (force ×1000 over A, over the
                            // strength, with Kd for compression) to M/Z over Ck·Fb; Qd is
                            // Mb×1000/A over Fs. The row reads OK only when all three are below 1,
                            // so a ratio of exactly 1.00 prints NG.
                            var Nd = C / A * 1d / (Kd) / (Fc) * 1000 + M / Z * 1 / (1 * Ck * Fb);
                            var Td = T / A * 1d / (Ft) * 1000 + M / Z * 1 / (1 * Ck * Fb);
                            var Qd = Mb / A / Fs * 1000;
                            if (Nd < 1 && Td < 1 && Qd < 1)
                            {
                                a.dataset[i + 1, 9] = Math.Round(Nd, 2).ToString() + "<br>" + Math.Round(Td, 2).ToString() + "<br>" + Math.Round(Qd, 2).ToString() + "<br>OK";

                            }
                            else
                            {
                                a.dataset[i + 1, 9] = Math.Round(Nd, 2).ToString() + "<br>" + Math.Round(Td, 2).ToString() + "<br>" + Math.Round(Qd, 2).ToString() + "<br>NG";


                            }
                        }
                    }

                    // Only the 表 caption line is written here; the filled grid is left in
                    // a.dataset, and this method writes no table itself.
                    html_writeheading(97, "10.3.3.1 壁パネルの検討(+X 方向)", ref a);

                    break;



            }

        }

        /// <summary>
        /// Same markup mapping as html_writeheading.
        /// </summary>
        private static void html_writeheading2(int level, string str, ref html_writer a)
        {



            // Each level produces exactly the same string as in html_writeheading, so any change
            // to one mapping has to be copied to the other to keep the output matching.
            switch (level)
            {
                case 0:
                    a.writer.WriteLine("                  <p>" + str + "</p>");
                    break;
                case 1:
                    a.writer.WriteLine("      <hr>");
                    a.writer.WriteLine("      <h1>" + str + "</h1>");
                    break;
                case 2:
                    a.writer.WriteLine("          <h2>" + str + "</h2>");
                    break;
                case 3:
                    a.writer.WriteLine("              <h3>" + str + "</h3>");
                    break;
                case 4:
                    a.writer.WriteLine("                  <h4>" + str + "</h4>");
                    break;
                case 5:
                    a.writer.WriteLine("                      <h5>" + str + "</h5>");
                    break;
                case 6:
                    a.writer.WriteLine("                          <h6>" + str + "</h6>");
                    break;
                case 7:
                    a.writer.WriteLine("                              <h7>" + str + "</h7>");
                    break;

                case 94:
                    a.writer.WriteLine("                  <sub>" + str + "</sub>");
                    break;
                case 95:
                    a.writer.WriteLine("                  <sup>" + str + "</sup>");
                    break;
                case 96:
                    a.writer.WriteLine("                  <div class=\"cmt\"><p>" + str + "</p>" + "</div>");
                    break;
                case 97:
                    a.writer.WriteLine("                  <div class=\"tbl\"><p>" + "表 " + str + "</p>" + "</div>");
                    break;
                case 98:
                    a.writer.WriteLine("                  <div class=\"fig\"><p>" + "図 " + str + "</p>" + "</div>");
                    break;
                case 981:
                    a.writer.WriteLine("                  <div class=\"fig\"><img src=\"data:image/png;base64," + str + "\"></div>");
                    break;
                case 99:
                    a.writer.WriteLine("                  <div class=\"pb\">" + "</div>");
                    break;
                default:
                    a.writer.WriteLine("                  <p>" + str + "</p>");
                    break;
            }


        }
        /// <summary>
        /// Puts &lt;p&gt;&lt;tt&gt; between the table and tbody tags and closes them before
        /// &lt;/table&gt;; rows and cells are written as in html_writetable.
        /// </summary>
        private static void html_writetable_tt(string[,] table, ref html_writer a)
        {

            a.writer.WriteLine("          <table>");
            a.writer.WriteLine("          <p><tt>");

            a.writer.WriteLine("              <tbody>");
            for (int row = 0; row < table.GetLength(0); row++)
            {
                a.writer.WriteLine("                  <tr>");
                for (int col = 0; col < table.GetLength(1); col++)
                {
                    a.writer.WriteLine("                      <td>" + table[row, col] + "</td>");
                }
                a.writer.WriteLine("                  </tr>");
            }
            a.writer.WriteLine("              </tbody>");
            a.writer.WriteLine("              </tt></p>");
            a.writer.WriteLine("          </table>");
        }

        /// <summary>
        /// Same table output as html_writetable, centred and in a smaller font.
        /// </summary>
        private static void html_writetable_small(string[,] table, ref html_writer a)
        {

            // The table is wrapped in a centred div, a size-2 font and <p><tt>, closed in reverse
            // order after the table; these lines carry no indentation.
            a.writer.WriteLine("<div style=\"text-align: center;\">");
            a.writer.WriteLine("<font size=\"2\">");
            a.writer.WriteLine("          <p><tt>");
            a.writer.WriteLine("<table>");
            a.writer.WriteLine("<tbody>");
            for (int row = 0; row < table.GetLength(0); row++)
            {
                a.writer.WriteLine("<tr>");
                for (int col = 0; col < table.GetLength(1); col++)
                {
                    a.writer.WriteLine("<td>" + table[row, col] + "</td>");
                }
                a.writer.WriteLine("</tr>");
            }
            a.writer.WriteLine("</tbody>");
            a.writer.WriteLine("</table>");
            a.writer.WriteLine("</tt></p>");
            a.writer.WriteLine("</font>");
            a.writer.WriteLine("</div>");

        }
        /// <summary>
        /// Emits a style block before the table. Because its selector is plain table, the 0.8
        /// scale, nowrap text and collapsed borders apply to every table in the page, not just this
        /// one. A CSS transform does not change layout, so the table keeps its unscaled footprint,
        /// anchored at its top-left corner.
        /// </summary>
        private static void html_writetable_scaled(string[,] table, ref html_writer a)
        {
            double scale = 0.8;
            a.writer.WriteLine("<style>\r\n");
            a.writer.WriteLine("    /* 外側のコンテナに対してテキストを中央揃え */\r\n");
            a.writer.WriteLine("    .container {\r\n");
            a.writer.WriteLine("        text-align: center;\r\n");
            a.writer.WriteLine("    }\r\n");
            a.writer.WriteLine("    table {\r\n");
            // The interpolation writes "transform: scale(0.8);", so changing scale affects only
            // this line.
            a.writer.WriteLine($"        transform: scale({scale});\r\n");
            a.writer.WriteLine("        transform-origin: left top;\r\n");

            a.writer.WriteLine("        padding: 0; /* セル内の余白を0に調整 */\r\n");
            a.writer.WriteLine("        margin: 0 auto; /* セルの余白を0に調整し、水平方向に中央揃え */\r\n");
            a.writer.WriteLine("        font-size: 1em; /* フォントサイズを1に戻す */\r\n");
            a.writer.WriteLine("        line-height: 1; /* 行の高さを1に戻す */\r\n");
            a.writer.WriteLine("        border-collapse: collapse; /* テーブルのセルの枠線を重ねる */\r\n");
            a.writer.WriteLine("        text-align: left; /* 左揃え */\r\n");
            a.writer.WriteLine("        white-space: nowrap; /* 改行を無効に */\r\n");
            a.writer.WriteLine("        overflow: hidden; /* オーバーフロー時の挙動を制御 */\r\n");
            a.writer.WriteLine("    }}\r\n");
            a.writer.WriteLine("</style>");

            // The table sits in the container div that the style centres with text-align, inside
            // <p><tt> as in html_writetable_tt.
            a.writer.WriteLine("<div class='container'>");
            a.writer.WriteLine("          <p><tt>");
            a.writer.WriteLine("    <table>");

            a.writer.WriteLine("        <tbody>");
            for (int row = 0; row < table.GetLength(0); row++)
            {
                a.writer.WriteLine("            <tr>");
                for (int col = 0; col < table.GetLength(1); col++)
                {
                    a.writer.WriteLine("                <td>" + table[row, col] + "</td>");
                }
                a.writer.WriteLine("            </tr>");
            }
            a.writer.WriteLine("        </tbody>");
            a.writer.WriteLine("    </table>");
            a.writer.WriteLine("</tt></p>");
            a.writer.WriteLine("</div>");
        }


    }
}
