/*
 * Builds the beam deflection check table of a report, and supplies helpers that write headings,
 * pictures and table formatting into an Excel worksheet. The table path sets the shared Movie
 * viewer and on_off1 display state, then reads node heights from mw. For each frame member it
 * finds the spread of vertical shifts of the beam springs inside it, stores those extremes in
 * input.f_beanZ1 and f_beanZ0, and lays out rows that ver6_writetable writes to the html_writer.
 * floor_beam_count must use the same floor-level test as the row pass, because it sizes the table.
 * insert_figurepptx1 returns the next free row so callers can chain insertions.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;


namespace wallstat1
{
    public partial class contents : Form
    {
    /// <summary>
    /// The number of beam rows of the deflection tables: each beam spring (typ 1) whose undeformed
    /// ends lie on a floor level, once for every frame member lying on that level.
    /// </summary>
    private static int floor_beam_count()
    {
        // Counts every matching (floor, member, spring) triple, so one beam spring on a level adds
        // a row for each frame member on that level; a level with no members or beam springs adds
        // nothing.
        int count = 0;
        for (int f = 1; f <= mw.floor_number; f++)
            for (int k = 1; k <= mw.f_Inc; k++)
                for (int i = 1; i <= mw.SprInc; i++)
                    if (mw.typ[i] == 1 && mw.f_z1[k] == mw.w_floor[f] && mw.f_z2[k] == mw.w_floor[f] && mw.z0[mw.S_i[i]] == mw.w_floor[f] && mw.z0[mw.S_j[i]] == mw.w_floor[f])
                        count += 1;
        return count;
    }
    /// <summary>
    /// Builds the table only when location is "Beam"; any other value writes nothing. Ptype 0
    /// selects viewer entry 2 and Ptype 1 selects entry 1; other values leave the viewer's
    /// selection as it was.
    /// </summary>
    private static void beam_deflectiontable(int roottype, string location, int Ptype, string Direction, int Size,ref html_writer a)
    {
        //変位チェック
        if(location == "Beam")
        {
            on_off1.FontSize = Size;
            on_off1.MinimumDefSize = 1;
 
            string[,] Beam;
            int i, j;
            int count = 0;

            Beam = new string[3, 2];

 
            if (Ptype == 0)
            {
                Movie.Movieins.combo3index = Ptype + 2;
            }
            else if (Ptype == 1)
            {
                Movie.Movieins.combo3index = Ptype;
            }
            Movie.Movieins.combo2index = 2;
            Movie.Movieins.comboBox2_UpDate();
            Movie.Movieins.label22Visible = false;
            Movie.Movieins.label22Visible = true;
            // Turns on every spring moment, shear and axial display flag before the viewer is
            // refreshed.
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
            int steps = (int)Movie.yield_step;
            for (j = 1; j <= mw.f_Inc; j++)
            {
                // Start values for the largest (0) and smallest (1000) shift per member; a member
                // holding no beam spring keeps them, and its deflection later clamps to 0 because
                // 0 - 1000 is negative.
                input.f_beanZ1[j] = 0;
                input.f_beanZ0[j] = 1000;
            }
            if (Ptype == 0)
            {
                Movie.Movieins.combo3index = Ptype + 2;
            }
            else if (Ptype == 1)
            {
                Movie.Movieins.combo3index = Ptype;
            }
            Movie.Movieins.Movie_refresh();
            for (i = 1; i <= mw.SprInc; i++)
            {
                for (j = 1; j <= mw.f_Inc; j++)
                {
                    // Containment is a bounds test: both spring nodes must lie within the member's
                    // x, y and z extents, so one spring can count toward several overlapping
                    // members.
                    if (mw.typ[i] == 1)
                    {
                        //梁が柱の間にさしはさまっていたら・・・同一線上にあるとは限らない。
                        if (Math.Min(mw.f_z1[j] , mw.f_z2[j] ) <= Math.Min(mw.z0[mw.S_i[i]], mw.z0[mw.S_j[i]]) && Math.Max(mw.f_z1[j], mw.f_z2[j]) >= Math.Max(mw.z0[mw.S_i[i]], mw.z0[mw.S_j[i]]) &&
                            Math.Min(mw.f_y1[j], mw.f_y2[j]) <= Math.Min(mw.y0[mw.S_i[i]], mw.y0[mw.S_j[i]]) && Math.Max(mw.f_y1[j], mw.f_y2[j]) >= Math.Max(mw.y0[mw.S_i[i]], mw.y0[mw.S_j[i]]) &&
                            Math.Min(mw.f_x1[j], mw.f_x2[j]) <= Math.Min(mw.x0[mw.S_i[i]], mw.x0[mw.S_j[i]]) && Math.Max(mw.f_x1[j], mw.f_x2[j]) >= Math.Max(mw.x0[mw.S_i[i]], mw.x0[mw.S_j[i]]))
                        {
                            // Deflection is the absolute vertical shift of the spring's i-end node
                            // from its initial height.
                            double a1 = Math.Abs(mw.z0[mw.S_i[i]]-mw.z[mw.S_i[i]]);

                            // Keeps the largest and smallest shift per member; their difference is
                            // reported later as the member's relative deflection.
                            if (input.f_beanZ1[j] < a1)
                            {
                                input.f_beanZ1[j] = a1;
                            }
                            if (input.f_beanZ0[j] > a1)
                            {
                                input.f_beanZ0[j] = a1;
                            }

                        }
                    }
                }
            }
            count = floor_beam_count();
            // Half the rows rounded up, plus one header row, because rows are split into two
            // side-by-side groups of five columns; e.g. count 5 gives 3 data rows plus the header,
            // 4 rows in all.
            Beam = new string[(int)(Math.Ceiling((float)count / 2) + 1), 10];


            int count1;
            count1 = (int)(Math.Ceiling((float)count / 2 ) + 1 );

            j = -1;
            // Headers are position, section, allowable deformation, deflection and check ratio,
            // repeated for the right-hand group.
            Beam[j + 1, 0] = "位置";
            Beam[j + 1, 1] = "断面";
            Beam[j + 1, 2] = "許容変形";
            Beam[j + 1, 3] = "たわみ量";
            Beam[j + 1, 4] = "検定";
            Beam[j + 1, 5] = "位置";
            Beam[j + 1, 6] = "断面";
            Beam[j + 1, 7] = "許容変形";
            Beam[j + 1, 8] = "たわみ量";
            Beam[j + 1, 9] = "検定";

            double s2;
            s2 = 200;
            int sp;
            sp = 0;
            // count is the zero-based data row and sp the column group, 0 for left and 1 for
            // right.
            count = -1;
            for (j = 1; j <= mw.floor_number; j++)
            {
                for (int k = 1; k <= mw.f_Inc ; k++)
                {
                    for (i = 1; i <= mw.SprInc; i++)
                    {
                        if (mw.typ[i] == 1)
                        {
                            // This pass matches beams lying exactly on floor level j, the same
                            // test that was used to count the rows when sizing the table.
                            if (mw.f_z1[k] == mw.w_floor[j] && mw.f_z2[k] == mw.w_floor[j] && mw.z0[mw.S_i[i]] == mw.w_floor[j] && mw.z0[mw.S_j[i]] == mw.w_floor[j])
                            {
                                count = count + 1;

                                // Moves to the right-hand group once the left one fills. With 5
                                // rows, count1 is 4, so matches 1 to 3 fill rows 1 to 3, and the
                                // fourth resets count to 0 and sp to 1, landing in row 1 of
                                // columns 5 to 9.
                                if (count == count1 - 1)
                                {
                                    count = 0;
                                    sp = sp + 1;
                                }
                                // Floor label is j + 1 followed by the member's X and Y end
                                // coordinates, joined with <br> for the HTML cell.
                                Beam[count + 1, 5 * sp+0] = (j + 1)+"階<br>" + "X:" + mw.f_x1[k].ToString()+"-"+mw.f_x2[k].ToString()+ "<br>Y:" + mw.f_y1[k].ToString() + "-" + mw.f_y2[k].ToString();
                                // Section width by height from the i-end node's b and h, scaled by
                                // 1000 and rounded to two places.
                                Beam[count + 1, 5 * sp+1] = Math.Round(mw.b[mw.S_i[i]] * 1000, 2) + "×" + Math.Round(mw.h[mw.S_i[i]] * 1000, 2);

                                // Allowable deformation is the member's plan length divided by s2
                                // = 200; e.g. a member 3640 long allows 18.2.
                                double s11 = Math.Sqrt((mw.f_x1[k] - mw.f_x2[k]) * (mw.f_x1[k] - mw.f_x2[k]) + (mw.f_y1[k] - mw.f_y2[k]) * (mw.f_y1[k] - mw.f_y2[k]));
                                double s10;
                                s10 = s11 / s2 ;
                                Beam[count + 1, 5 * sp+2] = s10.ToString();

                                // Deflection is the spread between the largest and smallest shifts
                                // found above, never below 0; the check column divides it by the
                                // allowance, so 1 means exactly at the limit.
                                Beam[count + 1, 5 * sp + 3] = Math.Max(0, input.f_beanZ1[k] - input.f_beanZ0[k]).ToString();
                                Beam[count + 1, 5 * sp+4] = (Math.Max(0, input.f_beanZ1[k] - input.f_beanZ0[k]) / s10).ToString();
                            }
                        }
                    }
                }
            }
          


            ver6_writetable(Beam, ref a);

        }
    }
        /// <summary>
        /// Writes str into one cell and styles it by level: 0 is wrapped 8 pt body text, 1 to 3 are
        /// bold headings of 16, 12 and 11 pt, 97 is a centred table number prefixed with "表 ", and
        /// 98 is a centred table title. Any other level writes the text unstyled.
        /// </summary>
        internal static void excel_writeline(int level, string str, Microsoft.Office.Interop.Excel.Worksheet sheet, int xrow, int xcol)
        {
            //h1: level=1  h2: level=2  h3: level=3  caption1: level=97  caption2: level=98
            Microsoft.Office.Interop.Excel.Range range = sheet.Cells[xrow, xcol];

            range.Value = str;
            switch (level)
            {
                case 0: //文章の場合
                    range.WrapText = true;
                    range.Font.Bold = false;
                    range.Font.Size = 8;
                    break;

                case 1:
                    range.Font.Bold = true;
                    range.Font.Size = 16;
                    break;
                case 2: //h2 
                    range.Font.Bold = true;
                    range.Font.Size = 12;
                    break;
                case 3: //h3
                    range.Font.Bold = true;
                    range.Font.Size = 11;
                    break;
                //表番号
                case 97:
                    range.Font.Size = 11;
                    range.Font.Bold = true;
                    range.Value = "表 " + str;
                    range.HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter;
                    break;
                //表タイトル
                case 98:
                    range.Font.Size = 11;
                    range.Font.Bold = true;
                    range.Value = str;
                    range.HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter;
                    break;
            }
        }

        // base64画像を一時ファイルに保存してシートに貼り付け
        // ---- 関数: base64→一時ファイル→Excelシートに貼り付け → 行位置を返す ----
        internal static int insert_figurepptx1(string base64, Microsoft.Office.Interop.Excel.Worksheet sheet, int row, int col, float scale, string caption = null, float xOffset = 0f)
        {
            // base64 → byte[]
            byte[] bytes = Convert.FromBase64String(base64);

            // 一時ファイルに保存
            string tempPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + ".png");
            // The picture is added from this file, so it must exist until AddPicture returns; the
            // random GUID name keeps separate calls from overwriting each other.
            File.WriteAllBytes(tempPath, bytes);

            // Excelに貼り付け位置（列, 行）を取得
            Microsoft.Office.Interop.Excel.Range anchor = sheet.Cells[row, col];
            // Position in points from the anchor cell's top-left corner, shifted right by xOffset.
            float left = (float)anchor.Left + xOffset;
            float top = (float)anchor.Top;

            // Loaded only to read its pixel size, which scale turns into the drawn width and
            // height.
            using (System.Drawing.Image img = System.Drawing.Image.FromFile(tempPath))
            {
                float picWidth = img.Width * scale;
                float picHeight = img.Height * scale;

                // msoFalse for LinkToFile and msoCTrue for SaveWithDocument embed the picture
                // instead of linking to the temp file.
                sheet.Shapes.AddPicture(
                    tempPath,
                    Microsoft.Office.Core.MsoTriState.msoFalse,
                    Microsoft.Office.Core.MsoTriState.msoCTrue,
                    left,  top,picWidth, picHeight);



                // 標準行高さに基づいて何行分と判断
                float rowHeight = (float)sheet.StandardHeight;
                // Rows to step past the picture, rounded up; e.g. a height of 150 over a standard
                // height of 15 skips 10 rows.
                int rowsSkipped = (int)Math.Ceiling(picHeight / rowHeight);
                row += rowsSkipped;
            }

            // タイトル挿入（必要な場合）
            if (!string.IsNullOrEmpty(caption))
            {
                sheet.Cells[row++, col] = caption; // 1行分確保して進む
            }

            return row; // 次の挿入位置を返す
        }

        // 表の範囲に書式を設定
        internal static void excel_formattable(Microsoft.Office.Interop.Excel.Worksheet sheet, int startRow, int endRow, int endCol)
        {
            int startCol = 1;

            // Column letters come from one char offset from 'A', so column 1 is A and endCol 10 is
            // J; rows 3 to 8 with endCol 10 give the range A3:J8.
            string start = string.Format("{0}{1}", (char)('A' + startCol - 1), startRow);
            string end = string.Format("{0}{1}", (char)('A' + endCol - 1), endRow);

            Microsoft.Office.Interop.Excel.Range r = sheet.Range[start, end];
            r.Font.Size = 8;
            r.HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter;
            r.VerticalAlignment = Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignCenter;
            r.WrapText = true;
            // Every cell edge in the range gets a continuous border, drawing a full grid.
            r.Borders.LineStyle = Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous;
        }





    }

}
