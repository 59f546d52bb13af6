/*
 * Computes a deflection check for the beams on each floor and writes report fragments as HTML.
 * RcBeam sets the display flags and the Movie view state, then refreshes it. It then checks every
 * beam spring against every frame's bounding box and records, per frame, the largest and smallest
 * end-node vertical displacement in input.f_beanZ1 and input.f_beanZ0. From those it builds a
 * two-block table comparing deflection with span/200. The remaining methods write headings,
 * captions, images and string matrices through w.writer at its current position, so the caller
 * sets the output order and must open and close the stream.
 */
using System;
using System.Windows.Forms;

namespace wallstat1
{

    public partial class contents : Form
    {


        /// <summary>
        /// Nothing happens unless location is "Beam". Ptype 0 sets combo3index to 2 and Ptype 1
        /// sets it to 1; any other Ptype leaves combo3index as it was. Size becomes the on_off1
        /// font size.
        /// </summary>
        static void RcBeam(int roottype, string location, int Ptype, string Direction, int Size, ref html_writer w)
        {
            string[,] table; // テーブルを保持する二次元配列
            int m;
            int r;
            int count;

            // 部材から梁を指定
            if (location == "Beam")
            {
                on_off1.FontSize = Size;
                on_off1.MinimumDefSize = 1;
                table = new string[3, 2];
                if (Ptype == 0) // 曲げモーメント
                {
                    Movie.Movieins.combo3index = Ptype + 2;  // モーメントの入力位置(2=図の下)
                }
                else if (Ptype == 1) // せん断力
                {
                    Movie.Movieins.combo3index = Ptype;
                };
                // combo2index is assigned before comboBox2_UpDate runs, so the update uses index
                // 2.
                Movie.Movieins.combo2index = 2; // pureX検定比(combo2番号2)
                Movie.Movieins.comboBox2_UpDate();
                Movie.Movieins.label22Visible = false;
                Movie.Movieins.label22Visible = true;
                on_off1.SprMoment2 = true; // Sprの曲げモ図示(二方向あり)
                on_off1.SprMoment3 = true; // Sprの曲げモ値表示(２は表示できない)
                on_off1.SprMoment = true; // Sprの曲げモ図示
                on_off1.SprMomentV = true; // X面の梁曲げモ(基本表示)
                on_off1.SprMoment2 = true; // 左面の梁曲げモ
                on_off1.SprMomentV2 = true; // 左面の梁曲げモ図示
                on_off1.SprShear = true;
                on_off1.SprShearV = true;
                on_off1.SprShear2 = true;
                on_off1.SprShearV2 = true; // 左面の梁のせん断
                on_off1.SprAxial = true;
                on_off1.SprAxialV = true;
                if (Ptype == 0) // 曲げモーメント
                {
                    Movie.Movieins.combo3index = Ptype + 2;  // モーメントの入力位置(2=図の下)
                }
                else if (Ptype == 1) // せん断力
                {
                    Movie.Movieins.combo3index = Ptype;
                };
                // The combo indices are reassigned before each Movie_refresh call, so every
                // refresh runs with the Ptype-based index.
                Movie.Movieins.Movie_refresh();
                var scale1 = Movie.yield_step; // スケールの変更値

                // Frames are numbered from 1 to f_Inc, and each one starts with max 0 and min 1000
                // before any beam is measured.
                for (m = 1; m <= mw.f_Inc; m++)
                {
                    input.f_beanZ1[m] = 0;
                    // If no beam falls inside frame m, the values stay at 0 and 1000, and the
                    // later max(0, 0 − 1000) turns this into a deflection of 0.
                    input.f_beanZ0[m] = 1000; // ダミーの値1000はあり得ない！
                }
                // 部材高さ変形量最大値を図示した結果を引用する
                if (Ptype == 0) // 曲げモーメント
                {
                    Movie.Movieins.combo3index = Ptype + 2;  // モーメントの入力位置(2=図の下)
                }
                else if (Ptype == 1) // せん断力
                {
                    Movie.Movieins.combo3index = Ptype;
                }
                Movie.Movieins.Movie_refresh();

                // 梁高さ変形量を取得
                for (r = 1; r <= mw.SprInc; r++)
                {
                    for (m = 1; m <= mw.f_Inc; m++)
                    {
                        if (mw.typ[r] == 1)  // 梁である場合
                        {
                            // 部材の中に梁がある場合
                            if (Math.Min(mw.f_z1[m], mw.f_z2[m]) <= Math.Min(mw.z0[mw.S_i[r]], mw.z0[mw.S_j[r]]) && Math.Max(mw.f_z1[m], mw.f_z2[m]) >= Math.Max(mw.z0[mw.S_i[r]], mw.z0[mw.S_j[r]]))
                            {
                                if (Math.Min(mw.f_y1[m], mw.f_y2[m]) <= Math.Min(mw.y0[mw.S_i[r]], mw.y0[mw.S_j[r]]) && Math.Max(mw.f_y1[m], mw.f_y2[m]) >= Math.Max(mw.y0[mw.S_i[r]], mw.y0[mw.S_j[r]]))
                                {
                                    if (Math.Min(mw.f_x1[m], mw.f_x2[m]) <= Math.Min(mw.x0[mw.S_i[r]], mw.x0[mw.S_j[r]]) && Math.Max(mw.f_x1[m], mw.f_x2[m]) >= Math.Max(mw.x0[mw.S_i[r]], mw.x0[mw.S_j[r]]))
                                    {
                                        double GetMax;
                                        // The deflection is the larger absolute gap between z0 and z
                                        // at the beam's two end nodes, so its sign is lost.
                                        GetMax = Math.Max(Math.Abs(mw.z0[mw.S_i[r]] - mw.z[mw.S_i[r]]), Math.Abs(mw.z0[mw.S_j[r]] - mw.z[mw.S_j[r]])); // 変形量
                                        // 変形量の最大値を採取する
                                        if (input.f_beanZ1[m] < GetMax)
                                        {
                                            // Because each frame keeps the extreme values over all
                                            // beams inside it, f_beanZ1 − f_beanZ0 later gives the
                                            // spread of end-node displacement across that frame.
                                            input.f_beanZ1[m] = GetMax;
                                        }

                                        // 変形量の最小値を採取する
                                        if (input.f_beanZ0[m] > GetMax)
                                        {
                                            input.f_beanZ0[m] = GetMax;
                                        }

                                    }
                                }
                            }
                        }
                    }
                }

                // The table size depends on this count. If more rows matched below than the count
                // allows, the row index would run past the array.
                count = floor_beam_count();

                // 梁につきダブルならば、半分に分離
                table = new string[(int)(Math.Ceiling((double)(count / 2d)) + 1.0), 10];
                int half = (int)(Math.Ceiling((double)(count / 2d)) + 1.0);
                // m is the zero-based data row, and kount selects the left block (0) or the right
                // block (1).
                m = -1;


                // 見出し
                count = -1;
                table[count + 1, 0] = "位置";
                table[count + 1, 1] = "断面";
                table[count + 1, 2] = "許容変形";
                table[count + 1, 3] = "たわみ量";
                table[count + 1, 4] = "検定";
                table[count + 1, 5] = "位置";
                table[count + 1, 6] = "断面";
                table[count + 1, 7] = "許容変形";
                table[count + 1, 8] = "たわみ量";
                table[count + 1, 9] = "検定";
                // The allowable deflection is the frame span divided by this value.
                double divider = 200.0;
                int kount = 0;
                for (r = 1; r <= mw.floor_number; r++)
                {
                    for (int m1 = 1; m1 <= mw.f_Inc; m1++)
                    {
                        for (count = 1; count <= mw.SprInc; count++) // フレームに対して
                        {
                            if (mw.typ[count] == 1)
                            {
                                // A frame and a beam spring match only when both frame z values
                                // and both end-node z values equal w_floor[r]. The comparison uses
                                // ==, so there is no tolerance.
                                if (mw.f_z1[m1] == mw.w_floor[r] && mw.f_z2[m1] == mw.w_floor[r] && mw.z0[mw.S_i[count]] == mw.w_floor[r] && mw.z0[mw.S_j[count]] == mw.w_floor[r])
                                {

                                    m = m + 1;
                                    // This wraps rows into the right block. With half 4, entries
                                    // 1–3 go to rows 1–3 on the left, and entry 4 resets m to 0
                                    // and fills row 1 on the right. A third wrap would push kount
                                    // to 2 and the column index past 9.
                                    if (m + 1 == half)
                                    {
                                        m = 0;
                                        kount = kount + 1;
                                    }

                                    // 階、X、Y
                                    table[m + 1, 0 + 5 * kount] = (r + 1).ToString() + "階<br>X:" + mw.f_x1[m1] + "-" + mw.f_x2[m1] + "<br>Y:" + mw.f_y1[m1] + "-" + mw.f_y2[m1];

                                    // 断面
                                    table[m + 1, 1 + 5 * kount] = Math.Round(mw.b[mw.S_i[count]] * 1000.0, 2) + "×" + Math.Round(mw.h[mw.S_i[count]] * 1000.0, 2);

                                    // 変形限界
                                    double temp = (mw.f_x1[m1] - mw.f_x2[m1]) * (mw.f_x1[m1] - mw.f_x2[m1]) + (mw.f_y1[m1] - mw.f_y2[m1]) * (mw.f_y1[m1] - mw.f_y2[m1]);
                                    // The span is the plan length from x and y only, with z
                                    // ignored. Example: a 3.64 span gives a limit of 3.64/200 =
                                    // 0.0182.
                                    double limit = Math.Sqrt(temp) / divider;
                                    table[m + 1, 2 + 5 * kount] = limit.ToString();

                                    // 実際のたわみ量
                                    double distance = Math.Max(0, input.f_beanZ1[m1] - input.f_beanZ0[m1]);
                                    table[m + 1, 3 + 5 * kount] = distance.ToString();

                                    // A ratio above 1 means the deflection exceeds span/200. A
                                    // zero-length span makes limit 0, and double division then
                                    // yields Infinity or NaN.
                                    table[m + 1, 4 + 5 * kount] = (distance / limit).ToString();
                                }
                            }
                        }
                    }
                }

                // Cells in rows that were never reached remain null when the table is handed on.
                BeamTableFun(table, ref w);
            }
        }

        /// <summary>
        /// Writes one line per call, and the tag is chosen by the level code. Codes 0–7 give a
        /// paragraph or headings h1–h7, and code 1 also writes an &lt;hr&gt; first. str is inserted
        /// without escaping, so markup inside it passes through as written.
        /// </summary>
        static private void simal(int level, string str, ref html_writer w)
        {
            switch (level)
            {
                case 0:
                    {
                        w.writer.WriteLine("                  <p>" + str + "</p>");
                        break;
                    }
                case 1:
                    {
                        w.writer.WriteLine("      <hr>");
                        w.writer.WriteLine("      <h1>" + str + "</h1>");
                        break;
                    }

                case 2:
                    {
                        w.writer.WriteLine("          <h2>" + str + "</h2>");
                        break;
                    }

                case 3:
                    {
                        w.writer.WriteLine("              <h3>" + str + "</h3>");
                        break;
                    }

                case 4:
                    {
                        w.writer.WriteLine("                  <h4>" + str + "</h4>");
                        break;
                    }

                case 5:
                    {
                        w.writer.WriteLine("                      <h5>" + str + "</h5>");
                        break;
                    }

                case 6:
                    {
                        w.writer.WriteLine("                          <h6>" + str + "</h6>");
                        break;
                    }

                case 7:
                    {
                        w.writer.WriteLine("                              <h7>" + str + "</h7>");
                        break;
                    }

                default:
                    {
                        // Codes above 7 are looked up here by exact value.
                        if (level == 94)
                        {
                            w.writer.WriteLine("                  <sub>" + str + "</sub>");
                            break;
                        }
                        // 右上つき文字
                        else if (level == 95)
                        {
                            w.writer.WriteLine("                  <sup>" + str + "</sup>");
                            break;
                        }
                        // 注釈文
                        else if (level == 96)
                        {
                            w.writer.WriteLine("                  <div class=\"cmt\"><p>" + str + "</p></div>");
                            break;
                        }
                        // 表の見出し
                        else if (level == 97)
                        {
                            // Table captions get a "表 " prefix and figure captions a "図 " prefix.
                            // The cmt, tbl, fig and pb classes take their look from whatever
                            // stylesheet the page carries.
                            w.writer.WriteLine("                  <div class=\"tbl\"><p>表 " + str + "</p></div>");
                            break;
                        }
                        // 画像のキャプション
                        else if (level == 98)
                        {
                            w.writer.WriteLine("                  <div class=\"fig\"><p>図 " + str + "</p></div>");
                            break;
                        }
                        // 画像
                        else if (level == 981)
                        {
                            // For code 981, str must already be base64-encoded PNG data, because
                            // it is placed straight into a data URI.
                            w.writer.WriteLine("                  <div class=\"fig\"><img src=\"data:image/png;base64," + str + "\"></div>");
                            break;
                        }
                        // 改ページ
                        else if (level == 99)
                        {
                            w.writer.WriteLine("                  <div class=\"pb\"></div>");
                            break;
                        }

                        // Any code not matched above, such as 8 or 100, falls back to a plain
                        // paragraph.
                        w.writer.WriteLine("                  <p>" + str + "</p>");
                        break;
                    }
            }
        }

        /// <summary>
        /// Rows and columns are written in array order with &lt;td&gt; only, so a heading row looks
        /// like any data row. A null cell concatenates as an empty string and gives an empty cell.
        /// </summary>
        static private void TableFun(string[,] table, ref html_writer w)
        {
            w.writer.WriteLine("          <table>");
            w.writer.WriteLine("              <tbody>");
            for (int r = 0, loopTo = table.GetLength(0) - 1; r <= loopTo; r++)
            {
                w.writer.WriteLine("                  <tr>");
                for (int c = 0, loopTo1 = table.GetLength(1) - 1; c <= loopTo1; c++)
                    w.writer.WriteLine("                      <td>" + table[r, c] + "</td>");
                w.writer.WriteLine("                  </tr>");
            }

            w.writer.WriteLine("              </tbody>");
            w.writer.WriteLine("          </table>");
        }

        /// <summary>
        /// Writes the same row and cell layout as TableFun, but inside a centred div with font size
        /// 2.
        /// </summary>
        static private void TableFun_small(string[,] table, ref html_writer writer)
        {
            writer.writer.WriteLine("<div style=\"text-align: center;\">");
            writer.writer.WriteLine("<font size=\"2\">");
            writer.writer.WriteLine("<table>");
            writer.writer.WriteLine("<tbody>");
            for (int r = 0, loopTo = table.GetLength(0) - 1; r <= loopTo; r++)
            {
                writer.writer.WriteLine("<tr>");
                for (int c = 0, loopTo1 = table.GetLength(1) - 1; c <= loopTo1; c++)
                    writer.writer.WriteLine("<td>" + table[r, c] + "</td>");
                writer.writer.WriteLine("</tr>");
            }

            writer.writer.WriteLine("</tbody>");
            writer.writer.WriteLine("</table>");
            writer.writer.WriteLine("</font>");
            writer.writer.WriteLine("</div>");
        }

        /// <summary>
        /// A style block is written on every call. Its table selector applies to every table on the
        /// page, not only the one written here.
        /// </summary>
        static private void RcTableFun(string[,] table, ref html_writer writer)
        {
            // 拡大率（例: 0.5は50%縮小、1.0は100%、2.0は200%拡大）
            double scale = 0.8; // 必要に応じてこの値を変更

            // HTMLを生成
            writer.writer.WriteLine("<style>\r\n");
            writer.writer.WriteLine("    /* 外側のコンテナに対してテキストを中央揃え */\r\n");
            writer.writer.WriteLine("    .container {\r\n");
            writer.writer.WriteLine("        text-align: center;\r\n");
            writer.writer.WriteLine("    }\r\n");

            writer.writer.WriteLine("    table {\r\n");
            // Only this line is interpolated, so scale is the one value inserted. 0.8 shrinks the
            // table to 80% of its size.
            writer.writer.WriteLine($"        transform: scale({scale});\r\n"); // スケール適用
            // With the transform anchored at the top-left corner, the shrunken table keeps its
            // top-left position.
            writer.writer.WriteLine("        transform-origin: left top;\r\n"); // 縮小時に左上を基準
            writer.writer.WriteLine("        padding: 0; /* セル内の余白を0に調整 */\r\n");
            writer.writer.WriteLine("        margin: 0 auto; /* セルの余白を0に調整し、水平方向に中央揃え */\r\n");
            writer.writer.WriteLine("        font-size: 1em; /* フォントサイズを1に戻す */\r\n");
            writer.writer.WriteLine("        line-height: 1; /* 行の高さを1に戻す */\r\n");
            writer.writer.WriteLine("        border-collapse: collapse; /* テーブルのセルの枠線を重ねる */\r\n");
            writer.writer.WriteLine("        text-align: left; /* 左揃え */\r\n");
            writer.writer.WriteLine("        white-space: nowrap; /* 改行を無効に */\r\n");
            writer.writer.WriteLine("        overflow: hidden; /* オーバーフロー時の挙動を制御 */\r\n");
            writer.writer.WriteLine("    }}\r\n");
            writer.writer.WriteLine("</style>");

            // コンテナ
            writer.writer.WriteLine("<div class='container'>");

            // テキスト
            writer.writer.WriteLine("          <p><tt>");
            writer.writer.WriteLine("    <table>");
            writer.writer.WriteLine("        <tbody>");
            for (int r = 0, loopTo = table.GetLength(0) - 1; r <= loopTo; r++)
            {
                writer.writer.WriteLine("            <tr>");
                for (int c = 0, loopTo1 = table.GetLength(1) - 1; c <= loopTo1; c++)
                    writer.writer.WriteLine("                <td>" + table[r, c] + "</td>");
                writer.writer.WriteLine("            </tr>");
            }
            writer.writer.WriteLine("        </tbody>");
            writer.writer.WriteLine("    </table>");
            writer.writer.WriteLine("</tt></p>");

            writer.writer.WriteLine("</div>");
        }
    }
}
