/*
 * Fills an Excel workbook template through COM interop to build a structural calculation report,
 * then exports it to PDF. out_excel_CLT writes the embedded template to temp.xlsx, opens it, and
 * walks the nodes of treeView1 in a fixed order, writing each checked section onto a chosen
 * worksheet. Its local functions share the currentRow cursor and the pageRow page height with the
 * body. xWriteLine styles single cells, FormatTableRange borders tables, CollectCheckedNodes
 * gathers paths for the contents page, and createtable_results writes check tables. Figures are
 * captured after the view state in on_off1 and Movie.Movieins is adjusted. Page setup, a save
 * dialog, PDF export and COM release close the run.
 */
using Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace wallstat1
{
    public partial class contents : Form
    {
        /// <summary>
        /// Builds the whole report in one call, with no parameters. Everything is driven by
        /// checkbox state in treeView1 and by data in mw and Output. Sections run strictly in
        /// source order. Many child sections do not pick a worksheet or reset the row cursor
        /// themselves; they rely on a preceding parent block having done so. Tree positions are
        /// hard-coded as Nodes[0].Nodes[k].Nodes[m], so inserting, removing or reordering nodes in
        /// the tree changes which section a checkbox controls.
        /// </summary>
        private void out_excel_CLT()
        {
            report_views();
            // The COM references start as null so the release code at the end can test each one
            // before calling Marshal.ReleaseComObject.
            Microsoft.Office.Interop.Excel.Application excelApp = null;
            Microsoft.Office.Interop.Excel.Workbooks xlBooks = null;
            Microsoft.Office.Interop.Excel.Sheets Sheets = null;
            Microsoft.Office.Interop.Excel.Workbook xlBook = null;
            Microsoft.Office.Interop.Excel.Worksheet xlSheet = null;
            excelApp = new Microsoft.Office.Interop.Excel.Application();
            // Turning alerts off keeps Excel from showing prompts during the run, for example when
            // temp.xlsx is saved on close at the end.
            excelApp.DisplayAlerts = false;
            string XlSaveFullPath = Directory.GetCurrentDirectory() + "\\temp.xlsx";
            // A temp.xlsx from an earlier run is removed first. If that file is still open in
            // another Excel instance, File.Delete throws and the method ends before any workbook
            // is opened.
            if (File.Exists(XlSaveFullPath))
            {
                File.Delete(XlSaveFullPath);
            }
            // The Workbooks collection is held in its own variable so it can be released
            // explicitly at the end, rather than left as an unnamed intermediate COM reference.
            xlBooks = excelApp.Workbooks;
            // Properties.Resources.calcCLT holds the template workbook bytes. Writing them out
            // gives each run a fresh copy to open and fill.
            File.WriteAllBytes(Directory.GetCurrentDirectory() + "\\temp.xlsx", Properties.Resources.calcCLT);
            xlBook = xlBooks.Open(Path.GetFullPath("temp.xlsx"));
            Sheets = xlBook.Worksheets;
            Microsoft.Office.Interop.Excel.Range range = null;
            Microsoft.Office.Interop.Excel.Range cells = null;
            xlSheet = Sheets[1] as Microsoft.Office.Interop.Excel.Worksheet;
            cells = xlSheet.Cells;
            // currentRow is the single row cursor shared by the body and every local function.
            // Each section either resets it after switching sheets or continues from where the
            // previous section stopped.
            int currentRow = 1;
            // pageRow is the number of sheet rows treated as one printed page. Table loops repeat
            // their header when (currentRow - 1) % pageRow == 0, that is at rows 1, 51, 101 and so
            // on. The final loop inserts page breaks at the same rows.
            int pageRow = 50;
            // Writes str into one cell at (xrow, xcol) and styles it by level. Level 0 is 8-point
            // wrapped body text, and levels 1, 2 and 3 are bold headings at 16, 12 and 11 points.
            // Level 97 prefixes the table marker and centres the text, and level 98 centres a
            // caption. Any other level writes the value with no styling. Callers pass
            // currentRow++, so the cursor moves down exactly one row per call.
            void xWriteLine(int level, string str, Microsoft.Office.Interop.Excel.Worksheet sheet, int xrow, int xcol)
            {
                var cell = sheet.Cells[xrow, xcol] as Microsoft.Office.Interop.Excel.Range;
                // The value is assigned before styling. Levels 97 and 98 assign it again, 97 with
                // a prefix added.
                cell.Value = str;
                if (level == 0)
                {
                    cell.WrapText = true;
                    cell.Font.Bold = false;
                    cell.Font.Size = 8;
                }
                else if (level == 1)
                {
                    cell.Font.Bold = true;
                    cell.Font.Size = 16;
                }
                else if (level == 2)
                {
                    cell.Font.Bold = true;
                    cell.Font.Size = 12;
                }
                else if (level == 3)
                {
                    cell.Font.Bold = true;
                    cell.Font.Size = 11;
                }
                else if (level == 97)
                {
                    cell.Font.Size = 11;
                    cell.Font.Bold = true;
                    cell.Value = "表 " + str;
                    cell.HorizontalAlignment = XlHAlign.xlHAlignCenter;
                }
                else if (level == 98)
                {
                    cell.Font.Size = 11;
                    cell.Font.Bold = true;
                    cell.Value = str;
                    cell.HorizontalAlignment = XlHAlign.xlHAlignCenter;
                }
            }
            // Applies the shared table style to the block from column A of startRow to column
            // endCol of endRow. The corner addresses are built by character arithmetic: endCol 5
            // gives 'E' and endCol 9 gives 'I'. Only endCol values 1 to 26 produce a single column
            // letter. Callers pass the header row as startRow and currentRow - 1 as endRow, so the
            // block ends on the last data row written.
            void FormatTableRange(Microsoft.Office.Interop.Excel.Worksheet sheet, int startRow, int endRow, int endCol)
            {
                var firstCol = 1;
                var beginCell = string.Format("{0}{1}", (char)(firstCol + 65 - 1), startRow);
                var lastCell = string.Format("{0}{1}", (char)(endCol + 65 - 1), endRow);
                Microsoft.Office.Interop.Excel.Range tableRange = sheet.get_Range(beginCell, lastCell);
                tableRange.Font.Size = 8;
                tableRange.HorizontalAlignment = XlHAlign.xlHAlignCenter;
                tableRange.VerticalAlignment = XlVAlign.xlVAlignCenter;
                tableRange.WrapText = true;
                // Setting LineStyle on the range's Borders collection draws continuous lines on
                // every cell edge in the block, giving a full grid rather than only an outline.
                tableRange.Borders.LineStyle = Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous;
            }
            // Depth-first, pre-order walk: a node's path is added before its children's, and
            // children are visited even when their parent is unchecked. FullPath joins node texts
            // with the TreeView's PathSeparator. The contents page splits on a backslash, so that
            // separator must remain the backslash.
            void CollectCheckedNodes(TreeNodeCollection nodes, List<string> result)
            {
                foreach (TreeNode node in nodes)
                {
                    if (node.Checked)
                    {
                        result.Add(node.FullPath);
                    }
                    CollectCheckedNodes(node.Nodes, result);
                }
            }
            // Writes one check table at currentRow onto xlSheet. location "Wall" lists member
            // checks for springs of typ 1000, "Tens" lists joint checks for springs of typ 2001 or
            // 2002, and any other value only changes the view and advances the cursor one row.
            // Ptype selects the view index and the strength-reduction factors. roottype selects
            // header labels and joint multipliers. Direction picks the orientation used for the
            // section moduli, and Size sets the display font size.
            void createtable_results(int roottype, string location, int Ptype, string Direction, int Size)
            {
                dammy1 = true;
                int i = 0;
                int j = 0;
                int l;
                on_off1.FontSize = Size;
                on_off1.MinimumDefSize = 1;
                // Ptype 0 selects combo3index 2 and Ptype 1 selects combo3index 1. Any other Ptype
                // leaves the current index unchanged. The same mapping is repeated before each
                // Movie_refresh call in this function.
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
                // Assigning false and then true forces the label's visibility through a change,
                // whatever its state was before.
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
                // The cursor moves one row before either branch, so every table starts at least
                // one row below the previous content.
                currentRow = currentRow + 1;
                if (location == "Wall")
                {
                    on_off1.FontSize = Size;
                    on_off1.MinimumDefSize = 1;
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
                    i = 0;
                    j = 1;
                    // Counts into i the springs this branch can list: typ 1000 whose two end nodes
                    // differ in z0 by more than 0.01. convert_ID(j) is called for each j before
                    // its data is read.
                    for (; j <= mw.SprInc; j++)
                    {
                        input.convert_ID(j);
                        if (Math.Abs(mw.z0[mw.S_j[j]] - mw.z0[mw.S_i[j]]) > 0.01 && mw.typ[j] == 1000)
                        {
                            i++;
                        }
                    }

                    // Writes the two-row header. Group titles go on the first row in columns 2 to
                    // 10, and the position label goes one row lower in column 1. The multi-line
                    // sub-labels then fill the second row. Cells are written at currentRow + 1, so
                    // the cursor trails the row just written by one. Example: entering at 3, the
                    // cursor becomes 4, the titles land on row 5, then the cursor becomes 5 and
                    // the sub-labels land on row 6.
                    currentRow = currentRow + 1;
                    xlSheet.Cells[currentRow + 2, 1] = "位置";
                    xlSheet.Cells[currentRow + 1, 2] = "断面";
                    xlSheet.Cells[currentRow + 1, 7] = "基準強度";
                    xlSheet.Cells[currentRow + 1, 8] = "計算用材料強度";
                    xlSheet.Cells[currentRow + 1, 9] = "設計用応力";
                    xlSheet.Cells[currentRow + 1, 10] = "検定";
                    currentRow = currentRow + 1;
                    xlSheet.Cells[currentRow + 1, 2] = "サイズ mm×mm\n樹種\n使用環境区分\n欠損の有無\n切り欠きの深さ";
                    xlSheet.Cells[currentRow + 1, 3] = "ラミナ厚 mm\n燃えしろ mm\n強軸方向座屈長さ mm\n弱軸方向座屈長さ mm\n材芯の曲率半径(湾曲材)";
                    xlSheet.Cells[currentRow + 1, 4] = "細長比制限\n方向\n寸法調整係数 Kz\n含水率影響係数 Km";
                    xlSheet.Cells[currentRow + 1, 5] = "引張検定用断面積A mm2\n引張検定用断面積A mm2\n曲げ検定用断面二次係数Zex mm3\n曲げ検定用断面二次係数Zey mm3";
                    xlSheet.Cells[currentRow + 1, 6] = "細長比 λ\n横座屈係数 Ck\n横座屈補正係数 Cb\n横座屈細長比 Cs\n断面二次半径i mm\n低減係数R";
                    xlSheet.Cells[currentRow + 1, 7] = "fc mm2\nft mm2\nfbx-x mm2\nfsx-x mm2";
                    xlSheet.Cells[currentRow + 1, 8] = "Fc mm2\nFt mm2\nFbx-x mm2\nFsx-x mm2\nKd mm2";
                    xlSheet.Cells[currentRow + 1, 9] = "T kN\nC kN\nMb kNm\nQx kN";
                    xlSheet.Cells[currentRow + 1, 10] = "曲げ圧縮\n曲げ引張\nせん断\nOKorNG";
                    if (Ptype == 0)
                    {
                        Movie.Movieins.combo3index = Ptype + 2;
                    }
                    else if (Ptype == 1)
                    {
                        Movie.Movieins.combo3index = Ptype;
                    }
                    Movie.Movieins.Movie_refresh();
                    // l runs over floor bands 0 to floor_number inclusive and reads w_floor[l +
                    // 1], so w_floor needs floor_number + 2 entries. A spring is tested against
                    // every band and appears once for each band it overlaps.
                    for (l = 0; l <= mw.floor_number; l++)
                    {
                        j = 1;
                        for (; j <= mw.SprInc; j++)
                        {
                            if (Math.Abs(mw.z0[mw.S_j[j]] - mw.z0[mw.S_i[j]]) > 0.01 && mw.typ[j] == 1000)
                            {
                                // Skips a spring lying wholly above w_floor[l + 1] or wholly below
                                // w_floor[l]. Touching counts as overlap, so a spring whose end
                                // sits exactly on a floor level is listed in both adjacent bands.
                                if (Math.Min(mw.z0[mw.S_i[j]], mw.z0[mw.S_j[j]]) > mw.w_floor[l + 1] || Math.Max(mw.z0[mw.S_i[j]], mw.z0[mw.S_j[j]]) < mw.w_floor[l])
                                {
                                    continue;
                                }
                                // The header is repeated before the row advance, so a spring row
                                // never falls on the page-start row itself. The repeated header
                                // adds two rows, which pushes the spring down accordingly.
                                if ((currentRow - 1) % pageRow == 0)
                                {
                                    currentRow = currentRow + 1;
                                    xlSheet.Cells[currentRow + 2, 1] = "位置";
                                    xlSheet.Cells[currentRow + 1, 2] = "断面";
                                    xlSheet.Cells[currentRow + 1, 7] = "基準強度";
                                    xlSheet.Cells[currentRow + 1, 8] = "計算用材料強度";
                                    xlSheet.Cells[currentRow + 1, 9] = "設計用応力";
                                    xlSheet.Cells[currentRow + 1, 10] = "検定";
                                    currentRow = currentRow + 1;
                                    xlSheet.Cells[currentRow + 1, 2] = "サイズ mm×mm\n樹種\n使用環境区分\n欠損の有無\n切り欠きの深さ";
                                    xlSheet.Cells[currentRow + 1, 3] = "ラミナ厚 mm\n燃えしろ mm\n強軸方向座屈長さ mm\n弱軸方向座屈長さ mm\n材芯の曲率半径(湾曲材)";
                                    xlSheet.Cells[currentRow + 1, 4] = "細長比制限\n方向\n寸法調整係数 Kz\n含水率影響係数 Km";
                                    xlSheet.Cells[currentRow + 1, 5] = "引張検定用断面積A mm2\n引張検定用断面積A mm2\n曲げ検定用断面二次係数Zex mm3\n曲げ検定用断面二次係数Zey mm3";
                                    xlSheet.Cells[currentRow + 1, 6] = "細長比 λ\n横座屈係数 Ck\n横座屈補正係数 Cb\n横座屈細長比 Cs\n断面二次半径i mm\n低減係数R";
                                    xlSheet.Cells[currentRow + 1, 7] = "fc mm2\nft mm2\nfbx-x mm2\nfsx-x mm2";
                                    xlSheet.Cells[currentRow + 1, 8] = "Fc mm2\nFt mm2\nFbx-x mm2\nFsx-x mm2\nKd mm2";
                                    xlSheet.Cells[currentRow + 1, 9] = "T kN\nC kN\nMb kNm\nQx kN";
                                    xlSheet.Cells[currentRow + 1, 10] = "曲げ圧縮\n曲げ引張\nせん断\nOKorNG";
                                }
                                // The wall direction comes from which side is larger: b > h means
                                // an X-direction wall, b < h a Y-direction wall. When b == h, no
                                // location label is written for that spring, but the row still
                                // advances. The z test keeps springs whose vertical span overlaps
                                // floor band l.
                                if (mw.b[mw.S_i[j]] > mw.h[mw.S_i[j]] && Math.Min(mw.z0[mw.S_i[j]], mw.z0[mw.S_j[j]]) <= mw.w_floor[l + 1] && Math.Max(mw.z0[mw.S_i[j]], mw.z0[mw.S_j[j]]) >= mw.w_floor[l])
                                {
                                    currentRow = currentRow + 1;
                                    xlSheet.Cells[currentRow + 1, 1] = (l + 1) + "階\nX方向壁\nX:" + mw.x0[mw.S_i[j]] + "\nY:" + mw.y0[mw.S_i[j]];
                                }
                                if (mw.b[mw.S_i[j]] < mw.h[mw.S_i[j]] && Math.Min(mw.z0[mw.S_i[j]], mw.z0[mw.S_j[j]]) <= mw.w_floor[l + 1] && Math.Max(mw.z0[mw.S_i[j]], mw.z0[mw.S_j[j]]) >= mw.w_floor[l])
                                {
                                    currentRow = currentRow + 1;
                                    xlSheet.Cells[currentRow + 1, 1] = (l + 1) + "階\nY方向壁\nX:" + mw.x0[mw.S_i[j]] + "\nY:" + mw.y0[mw.S_i[j]];
                                }
                                // When b equals h, neither direction branch above ran. This keeps
                                // the cursor advance so the data columns below still land on a new
                                // row.
                                if (mw.b[mw.S_i[j]] == mw.h[mw.S_i[j]])
                                {
                                    currentRow = currentRow + 1;
                                }
                                // b and h are multiplied by 1000 to give the mm shown in the
                                // header, then rounded to two decimals. The species comes from
                                // mw.species[j], and the remaining lines are fixed text.
                                xlSheet.Cells[currentRow + 1, 2] = Math.Round(mw.b[mw.S_i[j]] * 1000, 2) + "×" + Math.Round(mw.h[mw.S_i[j]] * 1000, 2) + "\n" + mw.species[j] + "\nⅢ(未)\nなし\n-";
                                // L is the straight-line distance between the two end nodes in all
                                // three axes. Example: ends at z0 0 and 2.8 with equal x0 and y0
                                // give L = 2.8, shown as 2800 in both buckling-length lines of
                                // column 3.
                                double L = Math.Sqrt(Math.Pow(mw.z0[mw.S_j[j]] - mw.z0[mw.S_i[j]], 2) + Math.Pow(mw.y0[mw.S_j[j]] - mw.y0[mw.S_i[j]], 2) + Math.Pow(mw.x0[mw.S_j[j]] - mw.x0[mw.S_i[j]], 2));
                                xlSheet.Cells[currentRow + 1, 3] = "30" + "\n" + "-" + "\n" + Math.Round(L * 1000, 2) + "\n" + Math.Round(L * 1000, 2) + "\n" + "-";
                                // Only axis 0 and axis 1 write column 4. Any other axis value
                                // leaves that cell empty, while the strength lookup below falls to
                                // its else branch for it.
                                if (mw.axis[j] == 0)
                                {
                                    xlSheet.Cells[currentRow + 1, 4] = "有\n強軸\n1.0\n1.0";
                                }
                                else if (mw.axis[j] == 1)
                                {
                                    xlSheet.Cells[currentRow + 1, 4] = "有\n弱軸\n1.0\n1.0";
                                }
                                // A is b × h scaled by 10^6, giving mm². Example: b = 0.09 and h =
                                // 1.0 give A = 90000. Zex and Zey get an X-orientation default so
                                // that a Direction other than "X" or "Y" still has values.
                                double A = 1000000 * mw.b[mw.S_i[j]] * mw.h[mw.S_i[j]];
                                double Zey = mw.h[mw.S_i[j]] * 1000 * Math.Pow(mw.b[mw.S_i[j]] * 1000, 3) / 12;
                                double Zex = mw.h[mw.S_i[j]] * 1000 * Math.Pow(mw.b[mw.S_i[j]] * 1000, 2) / 6;

                                switch (Direction)
                                {
                                    case "X":
                                        Zex = mw.h[mw.S_i[j]] * 1000 * Math.Pow(mw.b[mw.S_i[j]] * 1000, 2) / 6;
                                        Zey = mw.h[mw.S_i[j]] * 1000 * Math.Pow(mw.b[mw.S_i[j]] * 1000, 3) / 12;
                                        break;

                                    // "Y" swaps the roles of b and h in both formulas. Example:
                                    // with b = 90 mm and h = 1000 mm, "X" gives Zex = 1000 × 90² /
                                    // 6 = 1,350,000 and Zey = 1000 × 90³ / 12 = 60,750,000.
                                    case "Y":
                                        Zex = mw.b[mw.S_i[j]] * 1000 * Math.Pow(mw.h[mw.S_i[j]] * 1000, 2) / 6;
                                        Zey = mw.b[mw.S_i[j]] * 1000 * Math.Pow(mw.h[mw.S_i[j]] * 1000, 3) / 12;
                                        break;
                                }
                                // HS = sqrt(Zey / A). With the figures above this is
                                // sqrt(60,750,000 / 90,000) = sqrt(675) ≈ 25.98 mm. The
                                // slenderness ramda is then 2800 / 25.98 ≈ 107.8.
                                double HS = Math.Sqrt(Zey / A);
                                double ramda = L * 1000 / HS;
                                // Column 5 repeats A and Zex twice each, filling the four lines of
                                // its header.
                                xlSheet.Cells[currentRow + 1, 5] = Math.Round(A, 2) + "\n" + Math.Round(A, 2) + "\n" + Math.Round(Zex, 2) + "\n" + Math.Round(Zex, 2);
                                double Fc = mw.c_Fc[mw.ParmID[j], 0] / 1000000 / 3 * 2;
                                double Ft = mw.c_Ft[mw.ParmID[j], 0] / 1000000 / 3 * 2;
                                // Ck is read from the c_Ec and c_G rows of ParmID[j], column 0,
                                // combined with the two section moduli. It is compared against Cs
                                // when choosing Cb below.
                                double Ck = Math.Sqrt(mw.c_Ec[mw.ParmID[j], 0] * Zey / mw.c_G[mw.ParmID[j], 0] / Zex);
                                double Cb = 1;
                                // Example with L = 2.8, b = 90 mm and h = 1000 mm: Cs = sqrt(2.8 ×
                                // 90) / 1000 ≈ 0.016. This falls in the Cs ≤ 10 branch below, so
                                // Cb stays 1.
                                double Cs = Math.Sqrt(L * (mw.b[mw.S_i[j]] * 1000)) / (mw.h[mw.S_i[j]] * 1000);
                                double Fb;
                                double Fs;
                                double bratio;
                                double bratio1;
                                double bratio2;
                                double bratio3;
                                // Ptype 0 sets all four divisors to 1.5, and Ptype 1 or any other
                                // value sets them to 1. They scale Fc, Ft, Fb and Fs below, and
                                // column 8 multiplies them back out.
                                if (Ptype == 0)
                                {
                                    bratio = 1.5;
                                    bratio1 = 1.5;
                                    bratio2 = 1.5;
                                    bratio3 = 1.5;
                                }
                                else if (Ptype == 1)
                                {
                                    bratio = 1;
                                    bratio1 = 1;
                                    bratio2 = 1;
                                    bratio3 = 1;
                                }
                                else
                                {
                                    bratio = 1;
                                    bratio1 = 1;
                                    bratio2 = 1;
                                    bratio3 = 1;
                                }

                                // Strengths are stored scaled by 10^6 and are divided back before
                                // use. Example: c_Fc 21,600,000 with Ptype 0 gives 21.6 / 1.5 =
                                // 14.4.
                                Fc = mw.c_Fc[mw.ParmID[j], 0] / 1000000 / bratio2;
                                Ft = mw.c_Ft[mw.ParmID[j], 0] / 1000000 / bratio3;
                                // axis 0 reads column 0 of c_Fb and mw.Fs. Every other axis value
                                // reads column 1.
                                if (mw.axis[j] == 0)
                                {
                                    Fb = mw.c_Fb[mw.ParmID[j], 0] / 1000000 / bratio;
                                    Fs = mw.Fs[j, 0] / 1000000 / bratio1;
                                }
                                else
                                {
                                    Fb = mw.c_Fb[mw.ParmID[j], 1] / 1000000 / bratio;
                                    Fs = mw.Fs[j, 1] / 1000000 / bratio1;
                                }
                                double l1max = 3000;
                                // Cb is 1 for Cs ≤ 10, and also for 10 < Cs ≤ Ck, because the
                                // power term is multiplied by zero. For Ck < Cs ≤ 50 it is 0.4 ×
                                // l1max / (Cs² × Fb). A Cs above 50 and above Ck matches no branch
                                // and keeps the initial 1.
                                if (Cs <= 10)
                                {
                                    Cb = 1;
                                }
                                else if (10 < Cs && Cs <= Ck)
                                {
                                    Cb = 1 - 0 * Math.Pow(Cs / Ck, 4);
                                }
                                else if (Ck < Cs && Cs <= 50)
                                {
                                    Cb = 0.4 * l1max / (Cs * Cs * Fb);
                                }
                                double K;
                                // K is 1 up to ramda 30, then 1.3 - 0.01 × ramda up to 100 (ramda
                                // 80 gives 0.5), then l1max / ramda². Both formulas give 0.3 at
                                // ramda 100, so K is continuous there. ramda 107.8 gives 3000 /
                                // 11,621 ≈ 0.258.
                                if (ramda <= 30)
                                {
                                    K = 1;
                                }
                                else if (ramda > 30 && ramda <= 100)
                                {
                                    K = 1.3 - 0.01 * ramda;
                                }
                                else
                                {
                                    K = l1max / ramda / ramda;
                                }
                                // The last line of column 6 reads c_R by spring index j, not by
                                // ParmID[j] as the strength arrays do.
                                xlSheet.Cells[currentRow + 1, 6] = Math.Round(ramda, 2) + "\n" + Math.Round(Ck, 2) + "\n" + Math.Round(Cb, 2) + "\n" + Math.Round(Cs, 2) + "\n" + Math.Round(HS, 2) + "\n" + Math.Round(mw.c_R[j], 2);
                                xlSheet.Cells[currentRow + 1, 7] = Math.Round(Fc, 2) + "\n" + Math.Round(Ft, 2) + "\n" + Math.Round(Fb, 2) + "\n" + Math.Round(Fs, 2);
                                // Column 8 multiplies each value by its divisor again, so it shows
                                // the undivided strength. Only the first value is formatted with
                                // "0.00". The others use default formatting, which drops trailing
                                // zeros.
                                xlSheet.Cells[currentRow + 1, 8] = Math.Round(Fc * bratio2, 2).ToString("0.00") + "\n" + Math.Round(Ft * bratio3, 2) + "\n" + Math.Round(Fb * bratio, 2) + "\n" + Math.Round(Fs * bratio1, 2);
                                double T;
                                // massmax is the largest absolute end moment among my1, my2, mz1
                                // and mz2, scaled by 10^6 for use with section moduli in mm³.
                                // Column 9 divides it back, so it shows the raw value rounded. Qx
                                // takes the larger absolute value of pz1 and py1.
                                double massmax = Math.Max(Math.Max(Math.Abs(mw.my1[j]), Math.Abs(mw.my2[j])), Math.Max(Math.Abs(mw.mz1[j]), Math.Abs(mw.mz2[j]))) * 1000000;
                                double Qx = Math.Max(Math.Abs(mw.pz1[j]), Math.Abs(mw.py1[j]));
                                double Cpr;
                                // The sign of px1 decides the case. A negative value is
                                // compression: Cpr holds its magnitude and T is 0. Zero or a
                                // positive value is treated as tension, with Cpr 0. Column 9
                                // prints a dash in whichever slot is unused.
                                if (mw.px1[j] < 0)
                                {
                                    T = 0;
                                    Cpr = Math.Abs(mw.px1[j]);
                                }
                                else
                                {
                                    Cpr = 0;
                                    T = Math.Abs(mw.px1[j]);
                                }
                                if (mw.px1[j] < 0)
                                {
                                    xlSheet.Cells[currentRow + 1, 9] = "-" + "\n" + Math.Round(Cpr, 2) + "\n" + Math.Round(massmax / 1000000, 2) + "\n" + Math.Round(Qx, 2);
                                }
                                else
                                {
                                    xlSheet.Cells[currentRow + 1, 9] = Math.Round(T, 2) + "\n" + "-" + "\n" + Math.Round(massmax / 1000000, 2) + "\n" + Math.Round(Qx, 2);
                                }
                                double SigmaT;
                                // Each ratio adds an axial term to a bending term that both
                                // formulas share. Example: Cpr = 50, A = 90000, K = 0.5 and Fc =
                                // 14.4 give an axial term of 50 / 90000 / 0.5 / 14.4 × 1000 ≈
                                // 0.077. The × 1000 converts the force to the scale of stresses in
                                // N/mm². If a denominator is zero, the result is infinite or NaN.
                                double SigmaC = Cpr / A * 1 / K / Fc * 1000 + massmax / Zex * 1 / (1 * Cb * Fb);
                                SigmaT = T / A * 1 / Ft * 1000 + massmax / Zex * 1 / (1 * Cb * Fb);
                                double Shear = Qx / A / Fs * 1000;
                                // OK requires all three ratios strictly below 1, so a ratio of
                                // exactly 1.00 is reported as NG. A NaN ratio fails every
                                // comparison and also gives NG.
                                if (SigmaC < 1 && SigmaT < 1 && Shear < 1)
                                {
                                    xlSheet.Cells[currentRow + 1, 10] = Math.Round(SigmaC, 2) + "\n" + Math.Round(SigmaT, 2) + "\n" + Math.Round(Shear, 2) + "\n" + "OK";
                                }
                                else
                                {
                                    xlSheet.Cells[currentRow + 1, 10] = Math.Round(SigmaC, 2) + "\n" + Math.Round(SigmaT, 2) + "\n" + Math.Round(Shear, 2) + "\n" + "NG";
                                }
                            }
                        }
                    }

                    // Leaves one row between the last table row and whatever the caller writes
                    // next.
                    currentRow = currentRow + 1;
                }
                else if (location == "Tens")
                {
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
                    // The tension branch lowers MinimumDefSize to 0 and turns on the joint
                    // compression, tension and shear displays before refreshing.
                    on_off1.MinimumDefSize = 0;
                    if (Ptype == 0)
                    {
                        Movie.Movieins.combo3index = Ptype + 2;
                    }
                    else if (Ptype == 1)
                    {
                        Movie.Movieins.combo3index = Ptype;
                    }
                    on_off1.JointCompV = true;
                    on_off1.JointTensV = true;
                    on_off1.JointComp = true;
                    on_off1.JointTens = true;
                    on_off1.ShearV = true;
                    on_off1.Shear = true;
                    Movie.Movieins.Movie_refresh();
                    i = 0;
                    j = 1;
                    // i counts every spring of typ 2001 or 2002, regardless of floor. column =
                    // ceil(i / 2) + 1: seven springs give ceil(3.5) + 1 = 5. i is then reset to 0
                    // and reused as the row counter within the current column block.
                    for (; j <= mw.SprInc; j++)
                    {
                        if (mw.typ[j] == 2001 || mw.typ[j] == 2002)
                        {
                            i++;
                        }
                    }
                    int column2;
                    column2 = 0;
                    int column;
                    column = Convert.ToInt32(Math.Ceiling(i / 2.0) + 1);
                    i = 0;
                    currentRow = currentRow + 1;
                    // This table writes directly at currentRow, unlike the wall table. It has two
                    // side-by-side blocks of six columns, 1 to 6 and 7 to 12, which match the A:L
                    // print area set at the end.
                    xlSheet.Cells[currentRow, 1] = "位置";
                    xlSheet.Cells[currentRow, 2] = "使用金物";
                    xlSheet.Cells[currentRow, 6] = "検定値";
                    xlSheet.Cells[currentRow, 7] = "位置";
                    xlSheet.Cells[currentRow, 8] = "使用金物";
                    xlSheet.Cells[currentRow, 12] = "検定値";
                    // Only roottype 1, 2 and 3 write the kind label in columns 3 and 9. Any other
                    // roottype leaves them blank. roottype 2 adds a second label line for the
                    // multiplier that is appended to each data cell below.
                    switch (roottype)
                    {
                        case 1:
                            xlSheet.Cells[currentRow, 3] = "種別";
                            xlSheet.Cells[currentRow, 9] = "種別";
                            break;

                        case 2:
                            xlSheet.Cells[currentRow, 3] = "種別<br>割増係数";
                            xlSheet.Cells[currentRow, 9] = "種別<br>割増係数";
                            break;

                        case 3:
                            xlSheet.Cells[currentRow, 3] = "種別";
                            xlSheet.Cells[currentRow, 9] = "種別";
                            break;
                    }
                    // Ptype 1 labels the value columns as deformations in mm. Ptype 0 and any
                    // other value label them as forces in kN, matching which quantities are
                    // compared below.
                    if (Ptype == 0)
                    {
                        xlSheet.Cells[currentRow, 4] = "許容耐力 kN";
                        xlSheet.Cells[currentRow, 5] = "存在応力 kN";
                        xlSheet.Cells[currentRow, 10] = "許容耐力 kN";
                        xlSheet.Cells[currentRow, 11] = "存在応力 kN";
                    }
                    else if (Ptype == 1)
                    {
                        xlSheet.Cells[currentRow, 4] = "終局変形 mm";
                        xlSheet.Cells[currentRow, 5] = "存在変形 mm";
                        xlSheet.Cells[currentRow, 10] = "終局変形 mm";
                        xlSheet.Cells[currentRow, 11] = "存在変形 mm";
                    }
                    else
                    {
                        xlSheet.Cells[currentRow, 4] = "許容耐力 kN";
                        xlSheet.Cells[currentRow, 5] = "存在応力 kN";
                        xlSheet.Cells[currentRow, 10] = "許容耐力 kN";
                        xlSheet.Cells[currentRow, 11] = "存在応力 kN";
                    }
                    for (l = 0; l <= mw.floor_number; l++)
                    {
                        j = 1;
                        for (; j <= mw.SprInc; j++)
                        {
                            if (mw.typ[j] == 2001 || mw.typ[j] == 2002)
                            {
                                // Unlike the wall table, only the lower end is tested, against the
                                // half-open band w_floor[l] ≤ z < w_floor[l + 1]. Each spring is
                                // therefore listed in at most one floor band.
                                if (Math.Min(mw.z0[mw.S_i[j]], mw.z0[mw.S_j[j]]) < mw.w_floor[l + 1] && Math.Min(mw.z0[mw.S_i[j]], mw.z0[mw.S_j[j]]) >= mw.w_floor[l])
                                {
                                    i++;
                                    currentRow = currentRow + 1;
                                    // When the counter reaches `column`, currentRow is pulled back
                                    // by i - 1 rows and column2 is incremented. Later rows then go
                                    // into the next 6-column block at the same height.
                                    if (i == column)
                                    {
                                        // Trace with column = 5: springs one to four go to rows
                                        // r+1 to r+4 of the left block. The fifth raises the
                                        // cursor to r+5, which is then pulled back to r+5 - 5 + 1
                                        // = r+1, so it sits beside the first spring. The next
                                        // three follow below it.
                                        currentRow = currentRow - i + 1;
                                        i = 1;
                                        column2++;
                                    }
                                    // When a spring would start a page, the six-column header is
                                    // written for both blocks and the spring moves one row down.
                                    if ((currentRow - 1) % pageRow == 0)
                                    {
                                        xlSheet.Cells[currentRow, 1] = "位置";
                                        xlSheet.Cells[currentRow, 2] = "使用金物";
                                        xlSheet.Cells[currentRow, 6] = "検定値";
                                        xlSheet.Cells[currentRow, 7] = "位置";
                                        xlSheet.Cells[currentRow, 8] = "使用金物";
                                        xlSheet.Cells[currentRow, 12] = "検定値";
                                        switch (roottype)
                                        {
                                            case 1:
                                                xlSheet.Cells[currentRow, 3] = "種別";
                                                xlSheet.Cells[currentRow, 9] = "種別";
                                                break;

                                            case 2:
                                                xlSheet.Cells[currentRow, 3] = "種別<br>割増係数";
                                                xlSheet.Cells[currentRow, 9] = "種別<br>割増係数";
                                                break;

                                            case 3:
                                                xlSheet.Cells[currentRow, 3] = "種別";
                                                xlSheet.Cells[currentRow, 9] = "種別";
                                                break;
                                        }
                                        if (Ptype == 0)
                                        {
                                            xlSheet.Cells[currentRow, 4] = "許容耐力 kN";
                                            xlSheet.Cells[currentRow, 5] = "存在応力 kN";
                                            xlSheet.Cells[currentRow, 10] = "許容耐力 kN";
                                            xlSheet.Cells[currentRow, 11] = "存在応力 kN";
                                        }
                                        else if (Ptype == 1)
                                        {
                                            xlSheet.Cells[currentRow, 4] = "終局変形 mm";
                                            xlSheet.Cells[currentRow, 5] = "存在変形 mm";
                                            xlSheet.Cells[currentRow, 10] = "終局変形 mm";
                                            xlSheet.Cells[currentRow, 11] = "存在変形 mm";
                                        }
                                        else
                                        {
                                            xlSheet.Cells[currentRow, 4] = "許容耐力 kN";
                                            xlSheet.Cells[currentRow, 5] = "存在応力 kN";
                                            xlSheet.Cells[currentRow, 10] = "許容耐力 kN";
                                            xlSheet.Cells[currentRow, 11] = "存在応力 kN";
                                        }
                                        currentRow = currentRow + 1;
                                    }
                                    // The label says lower or upper by which band boundary the
                                    // lower end is nearer to. A tie falls to the else branch and
                                    // is labelled upper.
                                    if (Math.Abs(Math.Min(mw.z0[mw.S_i[j]], mw.z0[mw.S_j[j]]) - mw.w_floor[l]) < Math.Abs(Math.Min(mw.z0[mw.S_i[j]], mw.z0[mw.S_j[j]]) - mw.w_floor[l + 1]))
                                    {
                                        xlSheet.Cells[currentRow, 1 + 6 * column2] = (l + 1) + "階" + "　X:" + mw.x0[mw.S_i[j]] + ", Y：" + mw.y0[mw.S_i[j]] + "<br>壁下部";
                                    }
                                    else
                                    {
                                        xlSheet.Cells[currentRow, 1 + 6 * column2] = (l + 1) + "階" + "　X:" + mw.x0[mw.S_i[j]] + ", Y：" + mw.y0[mw.S_i[j]] + "<br>壁上部";
                                    }
                                    xlSheet.Cells[currentRow, 2 + 6 * column2] = mw.parm_name[mw.ParmID[j]].ToString();
                                    int brace;
                                    // The three cases are tested in order. A lower end within 0.5
                                    // of zero is a wall-to-foundation joint, then within 0.5 of
                                    // w_floor[floor_number] a wall-to-roof joint, and otherwise a
                                    // wall-to-floor-or-wall joint. brace carries this case to the
                                    // multiplier lookup.
                                    if (Math.Min(mw.z0[mw.S_i[j]], mw.z0[mw.S_j[j]]) <= 0.5)
                                    {
                                        xlSheet.Cells[currentRow, 3 + 6 * column2] = "壁-基礎";
                                        brace = 1;
                                    }
                                    else if (Math.Abs(Math.Min(mw.z0[mw.S_i[j]], mw.z0[mw.S_j[j]]) - mw.w_floor[mw.floor_number]) <= 0.5)
                                    {
                                        xlSheet.Cells[currentRow, 3 + 6 * column2] = "壁-屋根";
                                        brace = 2;
                                    }
                                    else
                                    {
                                        xlSheet.Cells[currentRow, 3 + 6 * column2] = "壁-床or壁";
                                        brace = 3;
                                    }
                                    xlSheet.Cells[currentRow, 4 + 6 * column2] = Math.Round(mw.Qy[mw.ParmID[j]], 2).ToString();
                                    double s1;
                                    // gamma1 differs from 1 only for roottype 2, where it is
                                    // Output.Tens_factor indexed by brace 1, 2 or 3. Every other
                                    // roottype and brace combination leaves it at 1.
                                    double gamma1 = 1;
                                    switch (roottype)
                                    {
                                        case 1:
                                            switch (brace)
                                            {
                                                case 1:
                                                    gamma1 = 1;
                                                    break;

                                                case 2:
                                                    gamma1 = 1;
                                                    break;

                                                case 3:
                                                    gamma1 = 1;
                                                    break;
                                            }
                                            break;

                                        case 2:
                                            switch (brace)
                                            {
                                                case 1:
                                                    gamma1 = Output.Tens_factor[1];
                                                    break;

                                                case 2:
                                                    gamma1 = Output.Tens_factor[2];
                                                    break;

                                                case 3:
                                                    gamma1 = Output.Tens_factor[3];
                                                    break;
                                            }
                                            break;

                                        case 3:
                                            switch (brace)
                                            {
                                                case 1:
                                                    gamma1 = 1;
                                                    break;

                                                case 2:
                                                    gamma1 = 1;
                                                    break;

                                                case 3:
                                                    gamma1 = 1;
                                                    break;
                                            }
                                            break;

                                        default:
                                            switch (brace)
                                            {
                                                case 1:
                                                    gamma1 = 1;
                                                    break;

                                                case 2:
                                                    gamma1 = 1;
                                                    break;

                                                case 3:
                                                    gamma1 = 1;
                                                    break;
                                            }
                                            break;
                                    }

                                    switch (roottype)
                                    {
                                        case 1:
                                            xlSheet.Cells[currentRow, 3 + 6 * column2] = xlSheet.Cells[currentRow, 3 + 6 * column2];
                                            break;

                                        // For roottype 2 the multiplier is appended on a new line,
                                        // with two decimals, after the kind text already in column
                                        // 3.
                                        case 2:
                                            xlSheet.Cells[currentRow, 3 + 6 * column2] = xlSheet.Cells[currentRow, 3 + 6 * column2].Value + "\n" + gamma1.ToString(
                                                "0.00");
                                            break;

                                        case 3:
                                            xlSheet.Cells[currentRow, 3 + 6 * column2] = xlSheet.Cells[currentRow, 3 + 6 * column2];
                                            break;
                                    }

                                    double allowable;
                                    // Ptype 1 compares the absolute un[j] × 1000 with Du × 1000.
                                    // Ptype 0 and any other value compare the absolute en[j] with
                                    // Qy / 1.5. Example: Qy = 30 and en = 12 give allowable 20.00
                                    // and, with gamma1 = 1, a ratio of 0.60.
                                    if (Ptype == 0)
                                    {
                                        var brac = 1.5;
                                        s1 = Math.Abs(mw.en[j]);
                                        allowable = mw.Qy[mw.ParmID[j]] / brac;
                                    }
                                    else if (Ptype == 1)
                                    {
                                        var brac = 1.0;
                                        s1 = Math.Abs(mw.un[j] * 1000);
                                        allowable = mw.Du[mw.ParmID[j]] / brac * 1000;
                                    }
                                    else
                                    {
                                        var brac = 1.5;
                                        s1 = Math.Abs(mw.en[j]);
                                        allowable = mw.Qy[mw.ParmID[j]] / brac;
                                    }
                                    xlSheet.Cells[currentRow, 4 + 6 * column2] = allowable.ToString("0.00");

                                    xlSheet.Cells[currentRow, 5 + 6 * column2] = Math.Round(s1, 2).ToString("0.00");

                                    // The ratio is gamma1 × s1 / allowable, rounded to two places.
                                    // An allowable of zero produces an infinite or NaN ratio,
                                    // which is formatted as text.
                                    xlSheet.Cells[currentRow, 6 + 6 * column2] = Math.Round(gamma1 * s1 / allowable, 2).ToString("0.00");
                                }
                            }
                        }
                    }
                    // Moves past the last joint row. After a wrap to the right block, the cursor
                    // sits at the bottom of the right block, which can be above the end of the
                    // left block.
                    currentRow = currentRow + 1;
                }
            }
            // Cover block on the first sheet. Row 7, column 5 gets the Windows user name and row 8
            // gets the local time. The post-increment on the first write moves the cursor to row 8
            // for the second.
            if (treeView1.Nodes[0].Checked == true)
            {
                Console.WriteLine("表紙を生成");
                currentRow = 7;
                string Drivingname = System.Environment.UserName;

                cells[currentRow++, 5] = Drivingname;
                xlSheet.Cells[currentRow, 5] = DateTime.Now.ToString("yyyy/MM/dd HH:mm");
            }

            // Contents page on Sheets[2]. The checked paths are gathered in tree order, and their
            // last segments are written down column A from row 2.
            if (treeView1.Nodes[0].Nodes[0].Checked == true)
            {
                Console.WriteLine("目次を生成");
                xlSheet = Sheets[2] as Microsoft.Office.Interop.Excel.Worksheet;
                currentRow = 2;

                var checkedPaths = new List<string>();
                CollectCheckedNodes(treeView1.Nodes, checkedPaths);

                // Starting at k = 1 skips the first collected path, which is the root node
                // whenever that node is checked. Paths with fewer than two segments are skipped as
                // well.
                for (int k = 1; k < checkedPaths.Count; k++)
                {
                    var parts = checkedPaths[k].Split('\\');
                    if (parts.Length < 2) continue;

                    var title = parts.Last();

                    // 2階層目以降で最初の行でなければ、空行挿入
                    bool isBold = (parts.Length == 2);
                    // A path of exactly two segments is a top-level chapter under the root. It is
                    // written bold with a blank row before it, except on the first entry. Deeper
                    // paths are written plain with no gap.
                    if (isBold && currentRow > 2)
                        currentRow++;

                    xlSheet.Cells[currentRow, 1] = title;
                    xlSheet.Cells[currentRow, 1].Font.Bold = isBold;
                    currentRow += 1;
                }
            }

            // Selects Sheets[3] and restarts at row 1. The 1.1 to 1.3 blocks below do not select a
            // sheet; they write to the sheet and row this block left. If this node is unchecked,
            // those blocks write to whatever sheet was selected last.
            if (treeView1.Nodes[0].Nodes[1].Checked == true)
            {
                Console.WriteLine("建築物の概要を生成");
                xlSheet = Sheets[3] as Microsoft.Office.Interop.Excel.Worksheet;
                currentRow = 1;


                xWriteLine(1, "1. 建築物の概要", xlSheet, currentRow++,1);
            }
            if (treeView1.Nodes[0].Nodes[1].Nodes[0].Checked == true)
            {
                Console.WriteLine("1.1. 一般事項を生成");
                xWriteLine(2, "1.1. 一般事項", xlSheet, currentRow++,1);
            }
            if (treeView1.Nodes[0].Nodes[1].Nodes[1].Checked == true)
            {
                Console.WriteLine("1.2. 建築物概要を生成");
                xWriteLine(2, "1.2. 建築物概要", xlSheet, currentRow++,1);
                // StartRow marks the first data row, so the border below covers exactly the four
                // label–value pairs in columns A and B.
                int StartRow = currentRow;
                xlSheet.Cells[currentRow, 1] = "階数";
                xlSheet.Cells[currentRow++, 2] = "地上" + mw.floor_number.ToString() + "階";
                xlSheet.Cells[currentRow, 1] = "高さ";
                // The height is the last floor level, w_floor[floor_number], rounded to two places
                // with a metre suffix.
                xlSheet.Cells[currentRow++, 2] = Math.Round(mw.w_floor[mw.floor_number], 2).ToString() + " m";
                xlSheet.Cells[currentRow, 1] = "構造";
                xlSheet.Cells[currentRow++, 2] = "CLTパネル工法";
                xlSheet.Cells[currentRow, 1] = "耐火構造の区分";
                xlSheet.Cells[currentRow++, 2] = "耐火構造";
                var range_2 = string.Format("A{0}", StartRow);
                var range_3 = string.Format("B{0}", currentRow - 1);
                xlSheet.get_Range(range_2, range_3).Borders.LineStyle = Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous;
            }
            if (treeView1.Nodes[0].Nodes[1].Nodes[2].Checked == true)
            {
                Console.WriteLine("1.3. 設計図書を生成");
                xWriteLine(2, "1.3. 設計図書", xlSheet, currentRow++,1);
            }
            // Selects Sheets[4] for chapter 2. The 2.x blocks that follow only write headings at
            // the current row and depend on this reset in the same way.
            if (treeView1.Nodes[0].Nodes[2].Checked == true)
            {
                Console.WriteLine("構造設計概要を生成");
                xlSheet = Sheets[4] as Microsoft.Office.Interop.Excel.Worksheet;
                currentRow = 1;
                xWriteLine(1, "2. 構造設計概要", xlSheet, currentRow++,1);
            }
            if (treeView1.Nodes[0].Nodes[2].Nodes[0].Checked == true)
            {
                Console.WriteLine("2.1. 構造設計方針を生成");
                xWriteLine(2, "2.1. 構造設計方針", xlSheet, currentRow++,1);
            }
            if (treeView1.Nodes[0].Nodes[2].Nodes[0].Nodes[0].Checked == true)
            {
                Console.WriteLine("2.1.1. 上部構造を生成");
                xWriteLine(3, "2.1.1. 上部構造", xlSheet, currentRow++,1);
            }
            if (treeView1.Nodes[0].Nodes[2].Nodes[0].Nodes[1].Checked == true)
            {
                Console.WriteLine("2.1.2. 基礎構造を生成");
                xWriteLine(3, "2.1.2. 基礎構造", xlSheet, currentRow++,1);
            }
            if (treeView1.Nodes[0].Nodes[2].Nodes[1].Checked == true)
            {
                Console.WriteLine("2.2. 構造計算ルートを生成");
                xWriteLine(2, "2.2. 構造計算ルート", xlSheet, currentRow++,1);

            }
            if (treeView1.Nodes[0].Nodes[2].Nodes[2].Checked == true)
            {
                Console.WriteLine("2.3. 設計クライテリアを生成");
                xWriteLine(2, "2.3. 設計クライテリア", xlSheet, currentRow++,1);
            }
            if (treeView1.Nodes[0].Nodes[2].Nodes[3].Checked == true)
            {
                Console.WriteLine("2.4. 応力解析概要を生成");
                xWriteLine(2, "2.4. 応力解析概要", xlSheet, currentRow++,1);
            }
            if (treeView1.Nodes[0].Nodes[2].Nodes[4].Checked == true)
            {
                Console.WriteLine("2.5. 準拠資料を生成");
                xWriteLine(2, "2.5. 準拠資料", xlSheet, currentRow++,1);
            }
            // Selects Sheets[5] for chapter 3. The 3.1 block writes below this heading.
            if (treeView1.Nodes[0].Nodes[3].Checked == true)
            {
                Console.WriteLine("3. 使用構造材料一覧表を生成");
                xlSheet = Sheets[5] as Microsoft.Office.Interop.Excel.Worksheet;
                currentRow = 1;
                xWriteLine(1, "3. 使用構造材料一覧表", xlSheet, currentRow++,1);
            }
            if (treeView1.Nodes[0].Nodes[3].Nodes[0].Checked == true)
            {
                xWriteLine(2, "3.1. 使用構造材料一覧表", xlSheet, currentRow++,1);
                // sectionupdate runs before csection_Inc, CLTproperty and CLTsection are read, so
                // the table reflects current section data.
                mw.sectionupdate();
                int adata1 = currentRow;
                xlSheet.Cells[currentRow, 1] = "断面";
                xlSheet.Cells[currentRow, 2] = "等級・樹種";
                xlSheet.Cells[currentRow, 3] = "断面 b×h [mm×mm]";
                xlSheet.Cells[currentRow, 4] = "引張接合部 A,B,C,D";
                xlSheet.Cells[currentRow++, 5] = "せん断接合部 A,B";

                // One row per CLT section, from 1 to csection_Inc. Property rows 1 and 2 form
                // column 2, rows 3 to 6 column 4, and rows 7 and 8 column 5. The size is shown as
                // b × h scaled by 1000 without rounding.
                for (int i_ = 1; i_ <= mw.csection_Inc; i_ = i_ + 1)
                {

                    xlSheet.Cells[currentRow, 1] = "CLTプロパティ" + i_.ToString();
                    xlSheet.Cells[currentRow, 2] = mw.CLTproperty[1, i_] + "\n" + mw.CLTproperty[2, i_];
                    double buf1 = mw.CLTsection[1, i_] * 1000;
                    double buf2 = mw.CLTsection[2, i_] * 1000;
                    xlSheet.Cells[currentRow, 3] = $"{buf1} × {buf2}";
                    string CLT1 = mw.CLTproperty[3, i_] + "\n" + mw.CLTproperty[4, i_] + "\n" + mw.CLTproperty[5, i_] + "\n" + mw.CLTproperty[6, i_];
                    xlSheet.Cells[currentRow, 4] = CLT1;
                    string CLT2 = mw.CLTproperty[7, i_] + "\n" + mw.CLTproperty[8, i_];
                    xlSheet.Cells[currentRow, 5] = CLT2;
                    currentRow++;
                }

                int left = adata1;
                int right = currentRow - 1;
                int column = 5;
                FormatTableRange(xlSheet, left, right, column);


            }
            // This block and the three after it all test Nodes[3].Nodes[1]. That single checkbox
            // therefore writes the 3.2 heading, the material constants, and both joint tables
            // together on Sheets[6].
            if (treeView1.Nodes[0].Nodes[3].Nodes[1].Checked == true)
            {
                Console.WriteLine("3.2. 材料定数及び材料強度を生成");
                xlSheet = Sheets[6] as Microsoft.Office.Interop.Excel.Worksheet;
                currentRow = 1;
                xWriteLine(2, "3.2. 材料定数及び材料強度", xlSheet, currentRow++,1);
            }
            if (treeView1.Nodes[0].Nodes[3].Nodes[1].Checked == true)
            {
                Console.WriteLine("3.2.1 CLTパネルの材料定数を出力");
                xWriteLine(3, "3.2.1 CLTパネルの材料定数", xlSheet, currentRow++,1);
                // left records the first header row so that FormatTableRange at the end borders
                // both header rows and all data rows.
                var left = currentRow;
                xlSheet.Cells[currentRow, 1] = "部位";
                xlSheet.Cells[currentRow, 2] = "強度等級\nラミナ構成\n樹種";
                xlSheet.Cells[currentRow, 3] = "面内方向";
                xlSheet.Cells[currentRow, 4] = "面外方向";
                xlSheet.Cells[currentRow, 5] = "面内方向";
                xlSheet.Cells[currentRow, 6] = "面外方向";
                xlSheet.Cells[currentRow, 7] = " ";
                xlSheet.Cells[currentRow, 8] = "β";
                xlSheet.Cells[currentRow++, 9] = "めりこみ";

                xlSheet.Cells[currentRow, 1] = "";
                xlSheet.Cells[currentRow, 2] = "";
                xlSheet.Cells[currentRow, 3] = "E強軸 N/mm²\nE弱軸 N/mm²\nG共通 N/mm²";
                xlSheet.Cells[currentRow, 4] = "E強軸 N/mm²\nE弱軸 N/mm²\nG強軸 N/mm²\nG弱軸 N/mm²";
                xlSheet.Cells[currentRow, 5] = "Fc強軸 N/mm²\nFc弱軸 N/mm²\nFt強軸 N/mm²\nFt弱軸 N/mm²";
                xlSheet.Cells[currentRow, 6] = "Fb強軸 N/mm²\nFb弱軸 N/mm²\nFs N/mm²";
                xlSheet.Cells[currentRow, 7] = "Fb強軸 N/mm²\nFb弱軸 N/mm²\nFs N/mm²";
                xlSheet.Cells[currentRow, 8] = "β強軸\nβ弱軸";
                xlSheet.Cells[currentRow++, 9] = "Fcv mm²";

                // One row per entry from 1 to c_Inc. At a page-start row, a five-column header is
                // inserted before the entry.
                for (int k = 1; k <= mw.c_Inc; k++)
                {
                    if ((currentRow - 1) % pageRow == 0)
                    {

                        xlSheet.Cells[currentRow, 1] = "断面";
                        xlSheet.Cells[currentRow, 2] = "等級・樹種";
                        xlSheet.Cells[currentRow, 3] = "断面 b×h [mm×mm]";
                        xlSheet.Cells[currentRow, 4] = "引張接合部 A,B,C,D";
                        xlSheet.Cells[currentRow++, 5] = "せん断接合部 A,B";
                    }
                    // Material values are looked up by parameter id j = c_ParmID[k], except c_Fcv,
                    // which is read by entry index k.
                    int j = mw.c_ParmID[k];
                    // A c_place of 0 gives the wall label, and any other value gives the floor
                    // label.
                    string place = (mw.c_place[k] == 0) ? "壁" : "床";
                    if (mw.c_place[k] == 0 && place == "床")
                    {
                        place = "壁及び床";
                    }
                    else if (mw.c_place[k] == 1 && place == "壁")
                    {
                        place = "壁及び床";
                    }
                    xlSheet.Cells[currentRow, 1] = place;
                    xlSheet.Cells[currentRow, 2] = mw.parm_name[j] + "\n" + mw.c_species[k];
                    // Moduli are divided by 1000 and strengths by 10^6, each shown with two
                    // decimals.
                    xlSheet.Cells[currentRow, 3] = $"{mw.c_Eb[j, 0] / 1000:0.00}\n{mw.c_Eb[j, 1] / 1000:0.00}\n{mw.c_G[j, 0] / 1000:0.00}";
                    xlSheet.Cells[currentRow, 4] = $"{mw.c_Eb2[j, 0] / 1000:0.00}\n{mw.c_Eb2[j, 1] / 1000:0.00}\n{mw.c_G2[j, 0] / 1000:0.00}\n{mw.c_G2[j, 1] / 1000:0.00}";
                    xlSheet.Cells[currentRow, 5] = $"{mw.c_Fc[j, 0] / 1000000:0.00}\n{mw.c_Fc[j, 1] / 1000000:0.00}\n{mw.c_Ft[j, 0] / 1000000:0.00}\n{mw.c_Ft[j, 1] / 1000000:0.00}";
                    xlSheet.Cells[currentRow, 6] = $"{mw.c_Fb[j, 0] / 1000000:0.00}\n{mw.c_Fb[j, 1] / 1000000:0.00}\n{mw.c_Fs[j, 0] / 1000000:0.00}";
                    xlSheet.Cells[currentRow, 7] = $"{mw.c_Fb2[j, 0] / 1000000:0.00}\n{mw.c_Fb2[j, 1] / 1000000:0.00}\n{mw.c_Fs2[j, 0] / 1000000:0.00}";
                    xlSheet.Cells[currentRow, 8] = $"{mw.c_β[j, 0]:0.00}\n{mw.c_β[j, 1]:0.00}";
                    xlSheet.Cells[currentRow, 9] = $"{mw.c_Fcv[k] / 1000:0.00}";
                    currentRow++;
                }
                int right = currentRow - 1;
                int column = 9;
                FormatTableRange(xlSheet, left, right, column);
            }
            if (treeView1.Nodes[0].Nodes[3].Nodes[1].Checked == true)
            {
                Console.WriteLine("3.2.6 引張接合部特性値を出力");
                xWriteLine(3, "3.2.6 引張接合部特性値", xlSheet, currentRow++,1);
                int left = currentRow;
                xlSheet.Cells[currentRow, 1] = "接合金物";
                xlSheet.Cells[currentRow, 2] = "使用部位";
                xlSheet.Cells[currentRow, 3] = "Py kN";
                xlSheet.Cells[currentRow, 4] = "dy mm";
                xlSheet.Cells[currentRow, 5] = "Pu kN";
                xlSheet.Cells[currentRow, 6] = "dv mm";
                xlSheet.Cells[currentRow, 7] = "du mm";
                xlSheet.Cells[currentRow, 8] = "K kN/mm";
                xlSheet.Cells[currentRow++, 9] = "μ";
                // Clears the used flags for indexes 1 to 9998, so a joint parameter that appears
                // in several panels is listed only once. Index 0 is not cleared.
                for (int i = 1; i < 9999; i++)
                {
                    mw.TensJoint_used[i] = false;
                }
                // Each entry refers to four tension joint parameters through T_ParmID[k, 1..4]. A
                // parameter is written the first time it is met and then marked as used.
                for (int k = 1; k <= mw.c_Inc; k++)
                {
                    for (int j = 1; j <= 4; j++)
                    {
                        int j2 = mw.T_ParmID[k, j];
                        if (!mw.TensJoint_used[j2])
                        {
                            if ((currentRow - 1) % pageRow == 0)
                            {
                                xlSheet.Cells[currentRow, 1] = "接合金物";
                                xlSheet.Cells[currentRow, 2] = "使用部位";
                                xlSheet.Cells[currentRow, 3] = "Py kN";
                                xlSheet.Cells[currentRow, 4] = "dy mm";
                                xlSheet.Cells[currentRow, 5] = "Pu kN";
                                xlSheet.Cells[currentRow, 6] = "dv mm";
                                xlSheet.Cells[currentRow, 7] = "du mm";
                                xlSheet.Cells[currentRow, 8] = "K kN/mm";
                                xlSheet.Cells[currentRow++, 9] = "μ";
                            }
                            mw.TensJoint_used[j2] = true;
                            xlSheet.Cells[currentRow, 1] = mw.parm_name[j2];
                            xlSheet.Cells[currentRow, 2] = "";
                            xlSheet.Cells[currentRow, 3] = mw.Qy[j2].ToString("0.00");
                            // Deformations are multiplied by 1000 and K is divided by 1000, giving
                            // the mm and kN/mm in the header.
                            xlSheet.Cells[currentRow, 4] = (mw.Dy[j2] * 1000).ToString("0.00");
                            xlSheet.Cells[currentRow, 5] = mw.Qu[j2].ToString("0.00");
                            xlSheet.Cells[currentRow, 6] = (mw.Dv[j2] * 1000).ToString("0.00");
                            xlSheet.Cells[currentRow, 7] = (mw.Du[j2] * 1000).ToString("0.00");
                            xlSheet.Cells[currentRow, 8] = (mw.K[j2] / 1000).ToString("0.00");
                            xlSheet.Cells[currentRow, 9] = mw.myu[j2].ToString("0.00");
                            currentRow++;
                        }

                    }


                }
                int right = currentRow - 1;
                int column = 9;
                FormatTableRange(xlSheet, left, right, column);
            }
            if (treeView1.Nodes[0].Nodes[3].Nodes[1].Checked == true)
            {
                Console.WriteLine("3.2.7 せん断接合部特性値を出力");
                xWriteLine(3, "3.2.7 せん断接合部特性値", xlSheet, currentRow++,1);
                int left = currentRow;
                xlSheet.Cells[currentRow, 1] = "接合金物";
                xlSheet.Cells[currentRow, 2] = "使用部位";
                xlSheet.Cells[currentRow, 3] = "Py kN";
                xlSheet.Cells[currentRow, 4] = "dy mm";
                xlSheet.Cells[currentRow, 5] = "Pu kN";
                xlSheet.Cells[currentRow, 6] = "dv mm";
                xlSheet.Cells[currentRow, 7] = "du mm";
                xlSheet.Cells[currentRow, 8] = "K kN/mm";
                xlSheet.Cells[currentRow++, 9] = "μ";
                // The same once-only listing as the tension table, using the separate
                // ShearJoint_used flags and the two shear parameters S_ParmID[k, 1..2] per entry.
                for (int i = 1; i < 9999; i++)
                {
                    mw.ShearJoint_used[i] = false;
                }
                for (int k = 1; k <= mw.c_Inc; k++)
                {
                    for (int j = 1; j <= 2; j++)
                    {
                        int j2 = mw.S_ParmID[k, j];
                        if (!mw.ShearJoint_used[j2])
                        {
                            if ((currentRow - 1) % pageRow == 0)
                            {
                                xlSheet.Cells[currentRow, 1] = "接合金物";
                                xlSheet.Cells[currentRow, 2] = "使用部位";
                                xlSheet.Cells[currentRow, 3] = "Py kN";
                                xlSheet.Cells[currentRow, 4] = "dy mm";
                                xlSheet.Cells[currentRow, 5] = "Pu kN";
                                xlSheet.Cells[currentRow, 6] = "dv mm";
                                xlSheet.Cells[currentRow, 7] = "du mm";
                                xlSheet.Cells[currentRow, 8] = "K kN/mm";
                                xlSheet.Cells[currentRow++, 9] = "μ";
                            }
                            mw.ShearJoint_used[j2] = true;
                            xlSheet.Cells[currentRow, 1] = mw.parm_name[j2];
                            xlSheet.Cells[currentRow, 2] = "";
                            xlSheet.Cells[currentRow, 3] = mw.Qy[j2].ToString("0.00");
                            xlSheet.Cells[currentRow, 4] = (mw.Dy[j2] * 1000).ToString("0.00");
                            xlSheet.Cells[currentRow, 5] = mw.Qu[j2].ToString("0.00");
                            xlSheet.Cells[currentRow, 6] = (mw.Dv[j2] * 1000).ToString("0.00");
                            xlSheet.Cells[currentRow, 7] = (mw.Du[j2] * 1000).ToString("0.00");
                            xlSheet.Cells[currentRow, 8] = (mw.K[j2] / 1000).ToString("0.00");
                            xlSheet.Cells[currentRow, 9] = mw.myu[j2].ToString("0.00");
                            currentRow++;
                        }
                    }
                }
                int right = currentRow - 1;
                int column = 9;
                FormatTableRange(xlSheet, left, right, column);
            }
            // A fixed three-column table of allowable-stress factors. It writes to whichever sheet
            // is current, which is Sheets[6] when the 3.2 checkbox also ran. The border range A to
            // C runs from the label row to the last row written.
            if (treeView1.Nodes[0].Nodes[3].Nodes[2].Checked == true)
            {
                Console.WriteLine("3.3. 許容応力度等を生成");
                xWriteLine(2, "3.3. 許容応力度等", xlSheet, currentRow++,1);
                xWriteLine(3, "3.2.2 木材、CLTパネルの許容応力度(N/mm²)", xlSheet, currentRow++,1);
                int left = currentRow;
                xlSheet.Cells[currentRow, 1] = "";
                xlSheet.Cells[currentRow, 2] = "めり込み以外\n(圧縮・引張・曲げ・せん断)";
                xlSheet.Cells[currentRow++, 3] = "めり込み";
                xlSheet.Cells[currentRow, 1] = "長期(常時)";
                xlSheet.Cells[currentRow, 2] = "1.1/3×F";
                xlSheet.Cells[currentRow++, 3] = "1.5/3×Fcv";
                xlSheet.Cells[currentRow, 1] = "長期(積雪)";
                xlSheet.Cells[currentRow, 2] = "1.43/3×F";
                xlSheet.Cells[currentRow++, 3] = "1.5/3×Fcv";
                xlSheet.Cells[currentRow, 1] = "短期(常時)";
                xlSheet.Cells[currentRow, 2] = "2/3×F";
                xlSheet.Cells[currentRow++, 3] = "2/3×Fcv";
                xlSheet.Cells[currentRow, 1] = "短期(積雪)";
                xlSheet.Cells[currentRow, 2] = "1.6/3×F";
                xlSheet.Cells[currentRow++, 3] = "2/3×Fcv";

                var range_0 = string.Format("A{0}", left);
                var range_1 = string.Format("C{0}", currentRow - 1);
                xlSheet.get_Range(range_0, range_1).Borders.LineStyle = Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous;

            }
            if (treeView1.Nodes[0].Nodes[4].Checked == true)
            {
                Console.WriteLine("略伏図と略軸組図を生成");
                // Selects Sheets[7] and writes one plan figure per floor.
                xlSheet = Sheets[7] as Microsoft.Office.Interop.Excel.Worksheet;
                currentRow = 1;
                xWriteLine(1, "4. 略伏図と略軸組図", xlSheet, currentRow++,1);
                // mwText is read, cleared and assigned back before the view mode and dimension
                // lines are set. The same read-and-reassign is repeated for each floor inside the
                // loop.
                string tmp1 = mw.mwins.mwText;
                mw.mwins.mwText = "";
                mw.mwins.mwText = tmp1;
                mw.view_mode = 0;
                mw.dimeLine();
                for (int i = 0; i <= mw.floor_number; i++)
                {
                    mw.view_floor = i;
                    tmp1 = mw.mwins.mwText;
                    mw.mwins.mwText = (tmp1);
                    string figure_paths = (get_Base64html("mw"));
                    // The last floor index gets the roof caption. Every other index is captioned
                    // with its floor number, i + 1.
                    string caption = i == mw.floor_number ? $"図4.{i + 1} R階略伏図" : $"図4.{i + 1} {i + 1}階略伏図";
                    // insert_figurepptx1 returns the row below the inserted figure. That return
                    // value replaces the cursor, so the increment from currentRow++ in the
                    // argument has no lasting effect.
                    currentRow = insert_figurepptx1(figure_paths, xlSheet, currentRow++, 1, 0.35f, caption);
                }
            }
            if (treeView1.Nodes[0].Nodes[5].Checked == true)
            {
                Console.WriteLine("部材断面表を生成");
                // Selects Sheets[8] for the member section chapter. The 5.x blocks below continue
                // on it.
                xlSheet = Sheets[8] as Microsoft.Office.Interop.Excel.Worksheet;
                currentRow = 1;
                xWriteLine(1, "5. 部材断面表", xlSheet, currentRow++,1);
            }
            if (treeView1.Nodes[0].Nodes[5].Nodes[0].Checked == true)
            {
                Console.WriteLine("5.1. 基礎部材断面表を生成");
                xWriteLine(2, "5.1. 基礎部材断面表", xlSheet, currentRow++,1);
            }
            if (treeView1.Nodes[0].Nodes[5].Nodes[1].Checked == true)
            {
                Console.WriteLine("5.2. 柱・梁・CLTパネル断面表を生成");
                xWriteLine(2, "5.2. 柱・梁・CLTパネル断面表", xlSheet, currentRow++,1);
                // result is closed and diagram is called with Output.trj_x1 before the tables and
                // the outline figure are produced.
                mw.result.Close();
                diagram(Output.trj_x1);
                xlSheet.Cells[currentRow++, 1] = "柱、梁断面表を示す。";
                xWriteLine(3, "5.2.1 柱・梁断面リスト", xlSheet, currentRow++,1);
                {
                    int left = currentRow;
                    xlSheet.Cells[currentRow, 1] = "断面";
                    xlSheet.Cells[currentRow, 2] = "等級/樹種";
                    xlSheet.Cells[currentRow, 3] = "断面 b×h [mm×mm]";
                    xlSheet.Cells[currentRow, 4] = "i端接合部";
                    xlSheet.Cells[currentRow++, 5] = "j端接合部";
                    // One row per column or beam section, from 1 to fsection_Inc, with the header
                    // repeated at page-start rows. Both end-joint columns show property row 3.
                    for (int i_ = 1; i_ <= mw.fsection_Inc; i_ = i_ + 1)
                    {
                        if ((currentRow - 1) % pageRow == 0)
                        {
                            xlSheet.Cells[currentRow, 1] = "断面";
                            xlSheet.Cells[currentRow, 2] = "等級/樹種";
                            xlSheet.Cells[currentRow, 3] = "断面 b×h [mm×mm]";
                            xlSheet.Cells[currentRow, 4] = "i端接合部";
                            xlSheet.Cells[currentRow++, 5] = "j端接合部";
                        }
                        xlSheet.Cells[currentRow, 1] = "柱・梁プロパティ" + i_.ToString();
                        xlSheet.Cells[currentRow, 2] = mw.Grulamproperty[1, i_] + " / " + mw.Grulamproperty[2, i_];
                        xlSheet.Cells[currentRow, 3] = $"{mw.Grulamsection[1, i_] * 1000}" + "×" + $"{mw.Grulamsection[2, i_] * 1000}";
                        xlSheet.Cells[currentRow, 4] = mw.Grulamproperty[3, i_];
                        xlSheet.Cells[currentRow++, 5] = mw.Grulamproperty[3, i_];
                    }
                    int right = currentRow - 1;
                    int column = 5;
                    FormatTableRange(xlSheet, left, right, column);
                    xlSheet.Cells[currentRow++, 1] = "";
                    xlSheet.Cells[currentRow++, 1] = "CLTパネル断面表を示す。また、接合部の記号位置は、図5.2.1に示す位置とする。";
                }

                // The figure's returned row is not used. Instead the cursor moves a fixed 20 rows,
                // whatever the image's height, and the caption goes in column 3.
                insert_figurepptx1(tmp_mkfigurepath("Outline"), xlSheet, currentRow, 2, 0.6f, null, 0);
                currentRow = currentRow + 20;
                xWriteLine(98, "図 5.2.1 CLT壁接合部記号位置", xlSheet, currentRow++,3);

                xWriteLine(3, "5.2.2 CLT断面リスト", xlSheet, currentRow++,1);
                // sectionupdate is called again before the CLT list reads csection_Inc and the
                // CLTproperty rows.
                mw.sectionupdate();
                {
                    int left = currentRow;
                    xlSheet.Cells[currentRow, 1] = "断面";
                    xlSheet.Cells[currentRow, 2] = "等級/樹種";
                    xlSheet.Cells[currentRow, 3] = "断面 b×h [mm×mm]";
                    xlSheet.Cells[currentRow, 4] = "引張接合部 A,B";
                    xlSheet.Cells[currentRow++, 5] = "せん断接合部 A,B";

                    for (int i = 1; i <= mw.csection_Inc; i = i + 1)
                    {
                        if ((currentRow - 1) % pageRow == 0)
                        {
                            xlSheet.Cells[currentRow, 1] = "断面";
                            xlSheet.Cells[currentRow, 2] = "等級/樹種";
                            xlSheet.Cells[currentRow, 3] = "断面 b×h [mm×mm]";
                            xlSheet.Cells[currentRow, 4] = "引張接合部 A,B";
                            xlSheet.Cells[currentRow++, 5] = "せん断接合部 A,B";
                        }
                        xlSheet.Cells[currentRow, 1] = "CLT断面" + i.ToString();
                        xlSheet.Cells[currentRow, 2] = mw.CLTproperty[1, i] + " / " + mw.CLTproperty[2, i];
                        xlSheet.Cells[currentRow, 3] = $"{mw.CLTsection[1, i] * 1000}" + "×" + $"{mw.CLTsection[2, i] * 1000}";
                        xlSheet.Cells[currentRow, 4] = mw.CLTproperty[3, i] + "\n" + mw.CLTproperty[4, i] + "\n" + mw.CLTproperty[5, i] + "\n" + mw.CLTproperty[6, i];
                        xlSheet.Cells[currentRow++, 5] = mw.CLTproperty[7, i] + "\n" + mw.CLTproperty[8, i];
                    }
                    int right = currentRow - 1;
                    int column = 5;
                    FormatTableRange(xlSheet, left, right, column);
                }
            }
            if (treeView1.Nodes[0].Nodes[5].Nodes[2].Checked == true)
            {
                Console.WriteLine("5.3. CLTパネル接合部詳細図を生成");
                xWriteLine(2, "5.3. CLTパネル接合部詳細図", xlSheet, currentRow++,1);
            }
            if (treeView1.Nodes[0].Nodes[5].Nodes[3].Checked == true)
            {
                Console.WriteLine("5.4. 集成材接合部詳細図を生成");
                xWriteLine(2, "5.4. 集成材接合部詳細図", xlSheet, currentRow++,1);
            }
            if (treeView1.Nodes[0].Nodes[7].Checked == true)
            {
                Console.WriteLine("応力計算書を生成");
                xlSheet = Sheets[10] as Microsoft.Office.Interop.Excel.Worksheet;
                currentRow = 1;
                xWriteLine(1, "7. 応力計算書", xlSheet, currentRow++,1);
            }
            if (treeView1.Nodes[0].Nodes[7].Nodes[0].Checked == true)
            {
                Console.WriteLine("7.1. 解析モデルを生成");
                xWriteLine(2, "7.1. 解析モデル", xlSheet, currentRow++,1);
            }
            if (treeView1.Nodes[0].Nodes[7].Nodes[0].Nodes[0].Checked == true)
            {
                Console.WriteLine("7.1.1. 解析モデル概要を生成");
                xWriteLine(3, "7.1.1. 解析モデル概要", xlSheet, currentRow++,1);
                xWriteLine(0, "・解析ソフトはwallstatを用いる。", xlSheet, currentRow++,1);
                xWriteLine(0, "・設計例における設計荷重及び設計外力は、常時荷重、地震力（X 方向_正加力）、地震力（Y方向_正加力）とする。", xlSheet, currentRow++,1);
                xWriteLine(0, "・構造階高は基礎上端から算定し、意匠階高と同じとする。", xlSheet, currentRow++,1);
                xWriteLine(0, "・CLT パネルは次項に示すように、直交異方性を考慮した等価線材置換によりモデル化する。", xlSheet, currentRow++,1);
                xWriteLine(0, "・CLT パネルの接合部は、圧縮バネ、引張バネ、せん断バネを適宜配置する。", xlSheet, currentRow++,1);
                xWriteLine(0, "・水平構面は剛床とし、CLT 床パネルの設計は別途設計を行う。なお、床パネルは強軸方向1m、弱軸方向壁厚程度として 210mm の協力幅を見込んだ線材要素としてモデル化する。", xlSheet, currentRow++,1);
                xWriteLine(0, "・CLT 壁パネルの接合部の圧縮バネ、引張バネの長期応力の影響を適切に考慮するため、1次設計においても保有水平耐力計算時同様に、材料非線形モデル(該当部材の復元力を考慮)を用いた弾塑性解析により検討する。", xlSheet, currentRow++,1);
                xWriteLine(0, "・壁パネルの四隅の引張接合部の位置は、実際にはパネル端部より内側に存在するため、後述する調整係数 R により剛性及び耐力を低減する。", xlSheet, currentRow++,1);
                xWriteLine(0, "・集成材接合部においては、接合部性能を模した圧縮バネ及び引張バネを配置する。", xlSheet, currentRow++,1);
                diagram(Output.trj_x1);
                // The view is switched to a wireframe with moment and ratio displays on. Font size
                // and minimum deformation size come from Output before the refresh that precedes
                // the capture.
                on_off1.Line = false;
                on_off1.Surface = false;
                on_off1.LineFrame = true;
                Movie.Movieins.comboBox2_UpDate();
                perspectivechange(mw.floor_number);
                on_off1.SprMoment2 = false;
                on_off1.SprMoment3 = false;
                on_off1.SprMoment = true;
                on_off1.SprMomentV = true;
                on_off1.SprMoment2 = true;
                on_off1.SprMomentV2 = true;
                on_off1.ShowRatio = true;
                on_off1.RatioQu = true;
                Movie.Movieins.combo3index = 1;
                Movie.Movieins.combo2index = 0;
                Movie.Movieins.comboBox2_UpDate();
                Movie.Movieins.label22Visible = false;
                Movie.Movieins.label22Visible = true;
                perspectivechange(mw.floor_number);

                on_off1.FontSize = Output.M_fontsize;
                on_off1.MinimumDefSize = Output.minimumdef;
                Movie.Movieins.Movie_refresh();
                string figure_path = tmp_gls_import();
                // Moves the cursor to the first row of the next half-page block of 25 rows. From
                // 12 it goes to (0 + 1) × 25 + 1 = 26, and from 26 or from 49 it goes to 51. The
                // cursor always advances, even when it is already on a block start.
                currentRow = (currentRow / (pageRow / 2) + 1) * (pageRow / 2) + 1;
                currentRow = insert_figurepptx1(figure_path, xlSheet, currentRow++, 1, 0.35f);
                xWriteLine(98, "M図[kN]", xlSheet, currentRow++,1);
                int iP2;
                int iP1 = 0;
                int iP = 0;
                Movie.Movieins.combo2index = 2;
                Movie.Movieins.comboBox2_UpDate();
                Movie.Movieins.comboBox4_UpDate();
                // Counts the X-direction lines flagged in model_view.xdis, then the Y-direction
                // lines in ydis, after selecting each list through combo2index 2 and 3. Each count
                // runs up to combo4count inclusive.
                for (iP2 = 0; iP2 <= Movie.Movieins.combo4count; iP2++)
                {
                    if (model_view.xdis[iP2])
                    {
                        iP++;
                    }
                }
                Movie.Movieins.combo2index = 3;
                Movie.Movieins.comboBox2_UpDate();
                Movie.Movieins.comboBox4_UpDate();
                for (iP2 = 0; iP2 <= Movie.Movieins.combo4count; iP2++)
                {
                    if (model_view.ydis[iP2])
                    {
                        iP1++;
                    }
                }
                on_off1.Line = false;
                on_off1.Surface = false;
                on_off1.LineFrame = true;
                Movie.Movieins.comboBox2_UpDate();
                Movie.Movieins.label22Visible = false;
                Movie.Movieins.label22Visible = true;
                Movie.Movieins.combo2index = 2;
                Movie.Movieins.comboBox2_UpDate();
                Movie.Movieins.comboBox4_UpDate();
                int i1 = 0;
                // Selects and refreshes each flagged X line in turn, then each Y line. No figure
                // is captured inside these loops; only the direction labels are written
                // afterwards.
                for (iP2 = 0; iP2 <= Movie.Movieins.combo4count; iP2++)
                {
                    if (model_view.xdis[iP2])
                    {
                        i1++;
                        Movie.Movieins.combo4index = iP2;
                        perspectivechange(mw.floor_number);
                        Movie.Movieins.Movie_refresh();

                    }
                }
                xlSheet.Cells[currentRow++, 1] = "X方向";
                Movie.Movieins.combo2index = 3;
                Movie.Movieins.comboBox2_UpDate();
                Movie.Movieins.comboBox4_UpDate();
                i1 = 0;
                for (iP2 = 0; iP2 <= Movie.Movieins.combo4count; iP2++)
                {
                    if (model_view.ydis[iP2])
                    {
                        i1++;
                        Movie.Movieins.combo4index = iP2;
                        perspectivechange(mw.floor_number);
                        Movie.Movieins.Movie_refresh();
                    }
                }
                xlSheet.Cells[currentRow++, 1] = "Y方向";
                on_off1.SprAxial = false;
                on_off1.SprAxialV = false;
                xWriteLine(3, "7.1.1 解析モデル図（各通り）", xlSheet, currentRow++,1);
            }
            if (treeView1.Nodes[0].Nodes[7].Nodes[0].Nodes[1].Checked == true)
            {
                Console.WriteLine("7.1.2. CLTパネルのモデル化を生成");
                xWriteLine(3, "7.1.2. CLTパネルのモデル化", xlSheet, currentRow++,1);
                xWriteLine(0, "CLT パネルは図 7.1.7 左側に示すように壁幅に相当する長さを持つ剛梁を両端に持つ梁要素によりモデル化する。物性は材料特性で示した値を入力し弾塑性体として解析を行う。壁の梁要素には上下端部に壁幅に相当する剛バネを設け、節点位置に壁接合部の引張・圧縮・せん断バネを配置する。", xlSheet, currentRow++,1);

                string figure_path3 = tmp_mkfigurepath("CLTmodeling");
                insert_figurepptx1(figure_path3, xlSheet, currentRow++, 1, 0.45f);

                while ((currentRow - 1) % (pageRow / 2) != 0)
                {
                    currentRow++;
                }
                string figure_path4 = tmp_gls_import();
                string figure_path5 = tmp_gls_import1();
                // The caption joins the currently selected line name from combo4item with the
                // axial-force label. The cursor then moves a further half page.
                currentRow = insert_figurepptx1(figure_path4, xlSheet, currentRow, 1, 0.35f, Movie.Movieins.combo4item + "通り N図");
                currentRow = currentRow + (pageRow / 2);
                xWriteLine(98, "図 7.1.7 部材・パネルゾーンのモデル化", xlSheet, currentRow++,1);
            }
            if (treeView1.Nodes[0].Nodes[7].Nodes[0].Nodes[2].Checked == true)
            {
                Console.WriteLine("7.1.3. 集成材のモデル化を生成");
                xWriteLine(3, "7.1.3. 集成材のモデル化", xlSheet, currentRow++,1);
                xWriteLine(0, "・集成材は線材置換によりモデル化する", xlSheet, currentRow++,1);
                xWriteLine(0, "・柱、大梁、小梁の端部接合部には、引張圧縮バネ及びせん断バネをモデル化する。長期検定荷重時にはピン接合とし長期応力のみ負担するモデルとする。", xlSheet, currentRow++,1);
            }
            if (treeView1.Nodes[0].Nodes[7].Nodes[0].Nodes[3].Checked == true)
            {
                Console.WriteLine("7.1.4. 床パネルのモデル化を生成");
                xWriteLine(3, "7.1.4. 床パネルのモデル化", xlSheet, currentRow++,1);
                xWriteLine(0, "・壁の真上の床は境界梁としてモデル化し、有効幅は当該床パネルの1/2以下かつ1以下の協力幅とし、弱軸方向は壁厚を仮定してモデル化する。", xlSheet, currentRow++,1);
                xWriteLine(0, "・床荷重は各節点に質量を配分するとしてモデル化する。", xlSheet, currentRow++,1);
                xWriteLine(0, "・床パネルは面内せん断性能はブレース置換、面外性能は線材置換によりモデル化する", xlSheet, currentRow++,1);
                xWriteLine(0, "・床パネル同士は引張、圧縮、せん断バネで連結する。", xlSheet, currentRow++,1);
                xWriteLine(0, "・水平構面は剛床を仮定し、床パネルの検討については別途行う。", xlSheet, currentRow++,1);
            }
            if (treeView1.Nodes[0].Nodes[7].Nodes[0].Nodes[4].Checked == true)
            {
                Console.WriteLine("7.1.5. 接合部のモデル化を生成");
                xWriteLine(3, "7.1.5. 接合部のモデル化", xlSheet, currentRow++,1);

                xWriteLine(0, "・各接合部は3章に示す引張バネ、せん断バネによりモデル化する。なお、圧縮バネはCLTマニュアルに準拠して設定を行った。", xlSheet, currentRow++,1);
                xWriteLine(0, "・中間階の引きボルトは実情に合わせて床をまたぐように配置している。", xlSheet, currentRow++,1);
                xWriteLine(0, "・接合部のバネの配置にあたり実情は同位置に節点は存在するが、本設計例ではモデル化の都合上剛梁端部に配置し、低減係数Rを乗じた。", xlSheet, currentRow++,1);

                // The Parm form is shown and set to index 13, so that idcount, idtext and
                // explaintext below come from that list.
                Parm.Parmins.Show();
                Parm.Parmins.comboBox1_Updata();
                Parm.Parmins.combo1index = 13;
                Parm.Parmins.id_Update();
                int j;
                int i;

                // Marks each parameter id, 0 to 299, used by at least one spring of typ 2001.
                // ncount ends as the number of distinct ids marked.
                for (i = 0; i < 300; i++)
                {
                    mw.Parm_SignBool[i] = false;
                }
                int ncount;
                ncount = 0;
                for (i = 0; i < 300; i++)
                {
                    for (j = 1; j <= mw.SprInc; j++)
                    {
                        if (i == mw.ParmID[j] && !mw.Parm_SignBool[i] && mw.typ[j] == 2001)
                        {
                            ncount++;
                            mw.Parm_SignBool[i] = true;
                        }
                    }
                }
                int mod = 3;
                int sigcount;
                int row_add;
                int col_add;
                // Integer division happens before the cast, so ncount = 7 gives 7 / 3 = 2 and an
                // array of 2 × (2 + 1) = 6 rows by 3 columns.
                xlSheet.Cells[currentRow++, 1] = new string[(int)(2 * (Math.Ceiling((double)(ncount / mod)) + 1)), mod];
                sigcount = 0;
                for (i = 0; i < Parm.Parmins.idcount; i++)
                {
                    Parm.Parmins.idindex = i;
                    Parm.Parmins.id_Update();
                    for (j = 1; j <= 300; j++)
                    {

                        if (Parm.Parmins.idtext == mw.Parm_Sign[j] && mw.Parm_SignBool[j])
                        {
                            // Figures are laid out three per row. The column is sigcount mod 3,
                            // plus 1, and the row step is 2 × (sigcount div 3) from currentRow.
                            // Each figure also pushes currentRow down 10 rows, so later figures
                            // move down from both terms. The explanation text goes into the row
                            // returned below the figure, in the same column.
                            col_add = GetRemainder(sigcount, mod) + 1;
                            row_add = currentRow + 2 * GetQuotient(sigcount, mod);
                            int d1 = insert_figurepptx1(parm_import(), xlSheet, row_add, col_add, 0.6f);
                            currentRow = currentRow + 10;
                            xlSheet.Cells[d1++, col_add] = Parm.Parmins.explaintext;
                            sigcount++;
                        }
                    }
                }
                xWriteLine(98, "図 7.1.5.1 引張バネ骨格曲線", xlSheet, currentRow++,1);

            }

            if (treeView1.Nodes[0].Nodes[7].Nodes[1].Checked == true)
            {
                Console.WriteLine("7.2. 応力解析結果を生成");
                xWriteLine(2, "7.2. 応力解析結果", xlSheet, currentRow++,1);
            }

            if (treeView1.Nodes[0].Nodes[7].Nodes[1].Nodes[0].Checked == true)
            {
                Console.WriteLine("7.2.1. 長期荷重時を生成");
                xWriteLine(3, "7.2.1. 長期荷重時", xlSheet, currentRow++,1);

                // The long-term block captures five whole-model figures in a fixed order: moments,
                // axial forces, shears, deformation and joint tension. Each uses the same pattern:
                // set display flags, update and toggle the label, reset the perspective, set font
                // sizes from Output, refresh, capture with tmp_gls_import1, insert, and caption.
                diagram(Output.trj_x1);
                perspectivechange(mw.floor_number);

                on_off1.FontSize = (int)Output.fontsize_Elevation;
                on_off1.MinimumDefSize = Output.minimumdef;
                on_off1.Line = false;
                on_off1.Surface = false;
                on_off1.LineFrame = true;
                Movie.Movieins.label22Visible = false;
                Movie.Movieins.label22Visible = true;

                on_off1.Line = false;
                on_off1.Surface = false;
                on_off1.LineFrame = true;
                int iP = 0;
                on_off1.SprMoment2 = false;
                on_off1.SprMoment3 = false;
                on_off1.SprMoment = true;
                on_off1.SprMomentV = true;
                on_off1.SprMoment2 = true;
                on_off1.SprMomentV2 = true;
                on_off1.ShowRatio = true;
                on_off1.RatioQu = true;
                Movie.Movieins.combo3index = iP;
                Movie.Movieins.combo2index = 0;
                Movie.Movieins.comboBox2_UpDate();
                Movie.Movieins.label22Visible = false;
                Movie.Movieins.label22Visible = true;
                perspectivechange(mw.floor_number);

                on_off1.FontSize = Output.M_fontsize;
                on_off1.MinimumDefSize = Output.minimumdef;
                Movie.Movieins.Movie_refresh();
                string figure_path1 = tmp_gls_import1();
                string figure_path = figure_path1;
                currentRow = insert_figurepptx1(figure_path, xlSheet, currentRow++, 1, 0.35f);
                xWriteLine(98, "M図[kN]", xlSheet, currentRow++,1);
                // The moment flags are turned off before the axial flags are turned on, so each
                // captured figure shows one quantity. The same off-then-on hand-over is used
                // between every later pair of figures.
                on_off1.SprMoment = false;
                on_off1.SprMomentV = false;
                on_off1.SprMoment2 = false;
                on_off1.SprMomentV2 = false;
                on_off1.SprAxial = true;
                on_off1.SprAxialV = true;

                Movie.Movieins.combo3index = iP;
                Movie.Movieins.combo2index = 0;
                Movie.Movieins.comboBox2_UpDate();
                Movie.Movieins.label22Visible = false;
                Movie.Movieins.label22Visible = true;
                perspectivechange(mw.floor_number);

                on_off1.FontSize = Output.N_fontsize;
                on_off1.MinimumDefSize = Output.minimumdef;
                Movie.Movieins.Movie_refresh();
                figure_path1 = tmp_gls_import1();
                string figure_path2 = figure_path1;
                currentRow = insert_figurepptx1(figure_path2, xlSheet, currentRow++, 1, 0.35f);
                xWriteLine(98, "CLT・軸組軸力図[kN]", xlSheet, currentRow++,1);
                on_off1.SprAxial = false;
                on_off1.SprAxialV = false;
                on_off1.SprShear = true;
                on_off1.SprShearV = true;
                on_off1.SprShear2 = true;
                on_off1.SprShearV2 = true;
                Movie.Movieins.comboBox2_UpDate();
                Movie.Movieins.label22Visible = false;
                Movie.Movieins.label22Visible = true;
                perspectivechange(mw.floor_number);

                on_off1.FontSize = Output.Q_fontsize;
                on_off1.MinimumDefSize = Output.minimumdef;
                Movie.Movieins.Movie_refresh();
                figure_path1 = tmp_gls_import1();
                string figure_path_6 = figure_path1;
                currentRow = insert_figurepptx1(figure_path_6, xlSheet, currentRow++, 1, 0.35f);
                xWriteLine(98, "Q図[kN]", xlSheet, currentRow++,1);
                on_off1.SprShear = false;
                on_off1.SprShearV = false;
                on_off1.SprShear2 = false;
                on_off1.SprShearV2 = false;
                // The deformation figure turns on relative display, initial position and
                // displacement labels in mm. All three are switched off again before the joint
                // figure.
                on_off1.Relative = true;
                on_off1.Initialpos = true;
                on_off1.ShowDisp = true;
                on_off1.ShowUnit = "mm";
                Movie.Movieins.comboBox2_UpDate();
                Movie.Movieins.label22Visible = false;
                Movie.Movieins.label22Visible = true;
                perspectivechange(mw.floor_number);

                on_off1.FontSize = Output.D_fontsize;
                on_off1.MinimumDefSize = Output.minimumdef;
                Movie.Movieins.Movie_refresh();
                figure_path1 = tmp_gls_import1();
                string figure_path_3 = figure_path1;
                currentRow = insert_figurepptx1(figure_path_3, xlSheet, currentRow++, 1, 0.35f);
                xWriteLine(98, "変形図[mm]", xlSheet, currentRow++,1);
                on_off1.Relative = false;
                on_off1.Initialpos = false;
                on_off1.ShowDisp = false;

                on_off1.JointTens = true;
                on_off1.JointTensV = true;
                Movie.Movieins.comboBox2_UpDate();
                Movie.Movieins.label22Visible = false;
                Movie.Movieins.label22Visible = true;
                perspectivechange(mw.floor_number);

                on_off1.FontSize = Output.Tens_fontsize;
                on_off1.MinimumDefSize = Output.minimumdef;
                Movie.Movieins.Movie_refresh();
                figure_path1 = tmp_gls_import1();
                string figure_path_4 = figure_path1;
                currentRow = insert_figurepptx1(figure_path_4, xlSheet, currentRow++, 1, 0.35f);
                xWriteLine(98, "接合部引張力[検定比]", xlSheet, currentRow++,1);
                on_off1.JointTens = false;
                on_off1.JointTensV = false;
                xlSheet.Cells[currentRow++, 1] = "7.2.1 長期荷重時CLT パネルの応力図(+X 方向)";
                int ip3;
                // ip and ip1 count the flagged X and Y lines as in section 7.1.1.
                int ip1 = 0;
                int ip = 0;
                Movie.Movieins.combo2index = 2;
                Movie.Movieins.comboBox2_UpDate();
                Movie.Movieins.comboBox4_UpDate();
                for (ip3 = 0; ip3 <= Movie.Movieins.combo4count; ip3++)
                {
                    if (model_view.xdis[ip3])
                    {
                        ip++;
                    }
                }

                Movie.Movieins.combo2index = 3;
                Movie.Movieins.comboBox2_UpDate();
                Movie.Movieins.comboBox4_UpDate();
                for (ip3 = 0; ip3 <= Movie.Movieins.combo4count; ip3++)
                {
                    if (model_view.ydis[ip3])
                    {
                        ip1++;
                    }
                }
                on_off1.FontSize = Output.N_fontsize;
                on_off1.MinimumDefSize = Output.minimumdef;
                on_off1.Relative = true;
                on_off1.Initialpos = false;
                on_off1.SprAxial = true;
                on_off1.SprAxialV = true;
                Movie.Movieins.comboBox2_UpDate();
                Movie.Movieins.label22Visible = false;
                Movie.Movieins.label22Visible = true;
                Movie.Movieins.combo2index = 2;
                Movie.Movieins.comboBox2_UpDate();
                Movie.Movieins.comboBox4_UpDate();
                // Per-line axial figures are captured only for X lines. After the loop the list is
                // switched to Y and only the two direction labels are written.
                for (ip3 = 0; ip3 <= Movie.Movieins.combo4count; ip3++)
                {
                    if (model_view.xdis[ip3])
                    {
                        Movie.Movieins.combo4index = ip3;
                        perspectivechange(mw.floor_number);
                        Movie.Movieins.Movie_refresh();
                        figure_path1 = tmp_gls_import1();
                        string figure_path_1 = figure_path1;
                        currentRow = insert_figurepptx1(figure_path_1, xlSheet, currentRow++, 1, 0.35f);
                        xWriteLine(98, Movie.Movieins.combo4item + "通りN図[kN]", xlSheet, currentRow++,1);
                    }
                }
                xlSheet.Cells[currentRow++, 1] = "X方向";
                Movie.Movieins.combo2index = 3;
                Movie.Movieins.comboBox2_UpDate();
                Movie.Movieins.comboBox4_UpDate();
                xlSheet.Cells[currentRow++, 1] = "Y方向(直交方向)";
                on_off1.SprAxial = false;
                on_off1.SprAxialV = false;
                xWriteLine(3, "7.2.1 長期荷重時のN図(+X 方向)", xlSheet, currentRow++,1);

                xWriteLine(3, "7.2.3 長期荷重時のM図(+X 方向)", xlSheet, currentRow++,1);
                on_off1.FontSize = Output.M_fontsize;
                on_off1.MinimumDefSize = Output.minimumdef;
                on_off1.Relative = true;
                on_off1.Initialpos = false;
                on_off1.SprMoment2 = false;
                on_off1.SprMoment3 = false;
                on_off1.SprMoment = true;
                on_off1.SprMomentV = true;
                on_off1.SprMoment2 = true;
                on_off1.SprMomentV2 = true;
                on_off1.ShowRatio = true;
                on_off1.RatioQu = true;
                Movie.Movieins.combo2index = 0;
                Movie.Movieins.comboBox2_UpDate();
                Movie.Movieins.label22Visible = false;
                Movie.Movieins.label22Visible = true;

                // Per-line moment figures are captured for every flagged X line and then for every
                // flagged Y line. Each selection resets the perspective and refreshes before
                // capture, and the caption uses the selected line name.
                Movie.Movieins.combo2index = 2;
                Movie.Movieins.comboBox2_UpDate();
                Movie.Movieins.comboBox4_UpDate();
                for (ip3 = 0; ip3 <= Movie.Movieins.combo4count; ip3++)
                {
                    if (model_view.xdis[ip3])
                    {
                        Movie.Movieins.combo4index = ip3;
                        perspectivechange(mw.floor_number);
                        Movie.Movieins.Movie_refresh();
                        figure_path1 = tmp_gls_import1();
                        string figure_path_5 = figure_path1;
                        currentRow = insert_figurepptx1(figure_path_5, xlSheet, currentRow++, 1, 0.35f);
                        xWriteLine(98, Movie.Movieins.combo4item + "通りM図[kN]", xlSheet, currentRow++,1);
                    }
                }
                xlSheet.Cells[currentRow++, 1] = "X方向";
                Movie.Movieins.combo2index = 3;
                Movie.Movieins.comboBox2_UpDate();
                Movie.Movieins.comboBox4_UpDate();
                for (ip3 = 0; ip3 <= Movie.Movieins.combo4count; ip3++)
                {
                    if (model_view.ydis[ip3])
                    {
                        Movie.Movieins.combo4index = ip3;
                        perspectivechange(mw.floor_number);
                        Movie.Movieins.Movie_refresh();
                        figure_path1 = tmp_gls_import1();
                        string figure_path_5 = figure_path1;
                        currentRow = insert_figurepptx1(figure_path_5, xlSheet, currentRow++, 1, 0.35f);
                        xWriteLine(98, Movie.Movieins.combo4item + "通りM図[kN]", xlSheet, currentRow++,1);
                    }
                }
                xlSheet.Cells[currentRow++, 1] = "Y方向(直交方向)";
                currentRow++;
                on_off1.SprMoment = false;
                on_off1.SprMomentV = false;
                on_off1.SprMoment2 = false;
                on_off1.SprMomentV2 = false;
                xWriteLine(3, "7.2.4 長期荷重時のQ図", xlSheet, currentRow++,1);
                on_off1.FontSize = Output.Q_fontsize;
                on_off1.MinimumDefSize = Output.minimumdef;
                on_off1.Relative = true;
                on_off1.Initialpos = false;
                on_off1.SprShear = true;
                on_off1.SprShearV = true;
                on_off1.SprShear2 = true;
                on_off1.SprShearV2 = true;
                on_off1.ShowRatio = true;
                on_off1.RatioQu = true;
                Movie.Movieins.combo2index = 0;
                Movie.Movieins.comboBox2_UpDate();
                Movie.Movieins.label22Visible = false;
                Movie.Movieins.label22Visible = true;

                Movie.Movieins.combo2index = 2;
                Movie.Movieins.comboBox2_UpDate();
                Movie.Movieins.comboBox4_UpDate();
                for (ip3 = 0; ip3 <= Movie.Movieins.combo4count; ip3++)
                {
                    if (model_view.xdis[ip3])
                    {
                        Movie.Movieins.combo4index = ip3;
                        perspectivechange(mw.floor_number);
                        Movie.Movieins.Movie_refresh();
                        figure_path1 = tmp_gls_import1();
                        string figure_path_5 = figure_path1;
                        currentRow = insert_figurepptx1(figure_path_5, xlSheet, currentRow++, 1, 0.35f);
                        xWriteLine(98, Movie.Movieins.combo4item + "通りQ図[kN]", xlSheet, currentRow++,1);
                    }
                }
                xlSheet.Cells[currentRow++, 1] = "X方向";
                currentRow++;
                Movie.Movieins.combo2index = 3;
                Movie.Movieins.comboBox2_UpDate();
                Movie.Movieins.comboBox4_UpDate();
                for (ip3 = 0; ip3 <= Movie.Movieins.combo4count; ip3++)
                {
                    if (model_view.ydis[ip3])
                    {
                        Movie.Movieins.combo4index = ip3;
                        perspectivechange(mw.floor_number);
                        Movie.Movieins.Movie_refresh();
                        figure_path1 = tmp_gls_import1();
                        string figure_path_5 = figure_path1;
                        currentRow = insert_figurepptx1(figure_path_5, xlSheet, currentRow++, 1, 0.35f);
                        xWriteLine(98, Movie.Movieins.combo4item + "通りQ図[kN]", xlSheet, currentRow++,1);
                    }
                }
                xlSheet.Cells[currentRow++, 1] = "Y方向(直交方向)";
                currentRow++;
                on_off1.SprShear = false;
                on_off1.SprShearV = false;
                on_off1.SprShear2 = false;
                on_off1.SprShearV2 = false;
                // result is closed once all long-term figures have been captured.
                mw.result.Close();
            }

            if (treeView1.Nodes[0].Nodes[7].Nodes[1].Nodes[1].Checked == true)
            {
                Console.WriteLine("7.2.2. 短期荷重時(地震_X方向)を生成");
                xWriteLine(3, "7.2.2. 短期荷重時(地震_X方向)", xlSheet, currentRow++,1);
                diagram(Output.trj_x1);
                perspectivechange(mw.floor_number);
                on_off1.FontSize = (int)Output.fontsize_Elevation;
                on_off1.MinimumDefSize = Output.minimumdef;
                on_off1.Line = false;
                on_off1.Surface = false;
                on_off1.LineFrame = true;
                Movie.Movieins.label22Visible = false;
                Movie.Movieins.label22Visible = true;
                on_off1.Line = false;
                on_off1.Surface = false;
                on_off1.LineFrame = true;
                int iP = 0;
                on_off1.SprMoment2 = false;
                on_off1.SprMoment3 = false;
                on_off1.SprMoment = true;
                on_off1.SprMomentV = true;
                on_off1.SprMoment2 = true;
                on_off1.SprMomentV2 = true;
                on_off1.ShowRatio = true;
                on_off1.RatioQu = true;
                Movie.Movieins.combo3index = iP;
                Movie.Movieins.combo2index = 0;
                Movie.Movieins.comboBox2_UpDate();
                Movie.Movieins.label22Visible = false;
                Movie.Movieins.label22Visible = true;
                perspectivechange(mw.floor_number);
                on_off1.FontSize = Output.M_fontsize;
                on_off1.MinimumDefSize = Output.minimumdef;
                Movie.Movieins.Movie_refresh();
                string figure_path1 = tmp_gls_import1();
                string figure_path = figure_path1;
                currentRow = (currentRow / (pageRow / 2) + 1) * (pageRow / 2) + 1;
                currentRow = insert_figurepptx1(figure_path, xlSheet, currentRow++, 1, 0.35f);
                xWriteLine(98, "M図[kN]", xlSheet, currentRow++,1);
                on_off1.SprMoment = false;
                on_off1.SprMomentV = false;
                on_off1.SprMoment2 = false;
                on_off1.SprMomentV2 = false;
                on_off1.SprAxial = true;
                on_off1.SprAxialV = true;

                Movie.Movieins.combo3index = iP;
                Movie.Movieins.combo2index = 0;
                Movie.Movieins.comboBox2_UpDate();
                Movie.Movieins.label22Visible = false;
                Movie.Movieins.label22Visible = true;
                perspectivechange(mw.floor_number);
                on_off1.FontSize = Output.N_fontsize;
                on_off1.MinimumDefSize = Output.minimumdef;
                Movie.Movieins.Movie_refresh();
                figure_path1 = tmp_gls_import1();
                string figure_path_4 = figure_path1;
                currentRow = (currentRow / (pageRow / 2) + 1) * (pageRow / 2) + 1;
                currentRow = insert_figurepptx1(figure_path_4, xlSheet, currentRow++, 1, 0.35f);
                xWriteLine(98, "CLT・軸組軸力図[kN]", xlSheet, currentRow++,1);
                on_off1.SprAxial = false;
                on_off1.SprAxialV = false;
                on_off1.SprShear = true;
                on_off1.SprShearV = true;
                on_off1.SprShear2 = true;
                on_off1.SprShearV2 = true;
                Movie.Movieins.comboBox2_UpDate();
                Movie.Movieins.label22Visible = false;
                Movie.Movieins.label22Visible = true;
                perspectivechange(mw.floor_number);
                on_off1.FontSize = Output.Q_fontsize;
                on_off1.MinimumDefSize = Output.minimumdef;
                Movie.Movieins.Movie_refresh();
                figure_path1 = tmp_gls_import1();
                string figure_path_5 = figure_path1;
                currentRow = (currentRow / (pageRow / 2) + 1) * (pageRow / 2) + 1;
                currentRow = insert_figurepptx1(figure_path_5, xlSheet, currentRow++, 1, 0.35f);
                xWriteLine(98, "Q図[kN]", xlSheet, currentRow++,1);
                on_off1.SprShear = false;
                on_off1.SprShearV = false;
                on_off1.SprShear2 = false;
                on_off1.SprShearV2 = false;
                on_off1.Relative = true;
                on_off1.Initialpos = true;
                on_off1.ShowDisp = true;
                on_off1.ShowUnit = "mm";
                Movie.Movieins.comboBox2_UpDate();
                Movie.Movieins.label22Visible = false;
                Movie.Movieins.label22Visible = true;
                perspectivechange(mw.floor_number);

                on_off1.FontSize = Output.D_fontsize;
                on_off1.MinimumDefSize = Output.minimumdef;
                Movie.Movieins.Movie_refresh();
                figure_path1 = tmp_gls_import1();
                string figure_path_3 = figure_path1;
                currentRow = (currentRow / (pageRow / 2) + 1) * (pageRow / 2) + 1;
                currentRow = insert_figurepptx1(figure_path_3, xlSheet, currentRow++, 1, 0.35f);
                xWriteLine(98, "変形図[mm]", xlSheet, currentRow++,1);
                on_off1.Relative = false;
                on_off1.Initialpos = false;
                on_off1.ShowDisp = false;

                on_off1.JointTens = true;
                on_off1.JointTensV = true;
                Movie.Movieins.comboBox2_UpDate();
                Movie.Movieins.label22Visible = false;
                Movie.Movieins.label22Visible = true;
                perspectivechange(mw.floor_number);
                on_off1.FontSize = Output.Tens_fontsize;
                on_off1.MinimumDefSize = Output.minimumdef;
                Movie.Movieins.Movie_refresh();
                figure_path1 = tmp_gls_import1();
                string figure_path_2 = figure_path1;
                currentRow = (currentRow / (pageRow / 2) + 1) * (pageRow / 2) + 1;
                currentRow = insert_figurepptx1(figure_path_2, xlSheet, currentRow++, 1, 0.35f);
                xWriteLine(98, "接合部引張力[検定比]", xlSheet, currentRow++,1);
                on_off1.JointTens = false;
                on_off1.JointTensV = false;

                xWriteLine(3, "7.2.2 短期荷重時の応力図(+X 方向)", xlSheet, currentRow++,1);

                int ip3;
                int ip1 = 0;
                int ip = 0;
                Movie.Movieins.combo2index = 2;
                Movie.Movieins.comboBox2_UpDate();
                Movie.Movieins.comboBox4_UpDate();
                for (ip3 = 0; ip3 <= Movie.Movieins.combo4count; ip3++)
                {
                    if (model_view.xdis[ip3])
                    {
                        ip++;
                    }
                }

                Movie.Movieins.combo2index = 3;
                Movie.Movieins.comboBox2_UpDate();
                Movie.Movieins.comboBox4_UpDate();
                for (ip3 = 0; ip3 <= Movie.Movieins.combo4count; ip3++)
                {
                    if (model_view.ydis[ip3])
                    {
                        ip1++;
                    }
                }
                on_off1.FontSize = Output.N_fontsize;
                on_off1.MinimumDefSize = Output.minimumdef;
                on_off1.Relative = true;
                on_off1.Initialpos = false;
                on_off1.SprAxial = true;
                on_off1.SprAxialV = true;
                Movie.Movieins.comboBox2_UpDate();
                Movie.Movieins.label22Visible = false;
                Movie.Movieins.label22Visible = true;
                Movie.Movieins.combo2index = 2;
                Movie.Movieins.comboBox2_UpDate();
                Movie.Movieins.comboBox4_UpDate();
                for (ip3 = 0; ip3 <= Movie.Movieins.combo4count; ip3++)
                {
                    if (model_view.xdis[ip3])
                    {
                        Movie.Movieins.combo4index = ip3;
                        perspectivechange(mw.floor_number);
                        Movie.Movieins.Movie_refresh();
                        figure_path1 = tmp_gls_import1();
                        string figure_path_1 = figure_path1;
                        // The half-page alignment is repeated inside each per-line loop, so every
                        // line's figure starts its own 25-row block.
                        currentRow = (currentRow / (pageRow / 2) + 1) * (pageRow / 2) + 1;
                        currentRow = insert_figurepptx1(figure_path_1, xlSheet, currentRow++, 1, 0.35f);
                        xWriteLine(98, Movie.Movieins.combo4item + "通りN図[kN]", xlSheet, currentRow++,1);
                    }
                }
                xlSheet.Cells[currentRow++, 1] = "X方向";
                Movie.Movieins.combo2index = 3;
                Movie.Movieins.comboBox2_UpDate();
                Movie.Movieins.comboBox4_UpDate();
                xlSheet.Cells[currentRow++, 1] = "Y方向(直交方向)";
                on_off1.SprAxial = false;
                on_off1.SprAxialV = false;
                xWriteLine(3, "7.2.2 短期荷重時のN図(+X 方向)", xlSheet, currentRow++,1);
                xWriteLine(3, "7.2.3 短期荷重時のM図(+X 方向)", xlSheet, currentRow++,1);
                on_off1.FontSize = Output.M_fontsize;
                on_off1.MinimumDefSize = Output.minimumdef;
                on_off1.Relative = true;
                on_off1.Initialpos = false;
                on_off1.SprMoment2 = false;
                on_off1.SprMoment3 = false;
                on_off1.SprMoment = true;
                on_off1.SprMomentV = true;
                on_off1.SprMoment2 = true;
                on_off1.SprMomentV2 = true;
                on_off1.ShowRatio = true;
                on_off1.RatioQu = true;
                Movie.Movieins.combo2index = 0;
                Movie.Movieins.comboBox2_UpDate();
                Movie.Movieins.label22Visible = false;
                Movie.Movieins.label22Visible = true;

                Movie.Movieins.combo2index = 2;
                Movie.Movieins.comboBox2_UpDate();
                Movie.Movieins.comboBox4_UpDate();
                for (ip3 = 0; ip3 <= Movie.Movieins.combo4count; ip3++)
                {
                    if (model_view.xdis[ip3])
                    {
                        Movie.Movieins.combo4index = ip3;
                        perspectivechange(mw.floor_number);
                        Movie.Movieins.Movie_refresh();
                        figure_path1 = tmp_gls_import1();
                        string figure_path_6 = figure_path1;
                        currentRow = (currentRow / (pageRow / 2) + 1) * (pageRow / 2) + 1;
                        currentRow = insert_figurepptx1(figure_path_6, xlSheet, currentRow++, 1, 0.35f);
                        xWriteLine(98, Movie.Movieins.combo4item + "通りM図[kN]", xlSheet, currentRow++,1);
                    }
                }
                xlSheet.Cells[currentRow++, 1] = "X方向";
                Movie.Movieins.combo2index = 3;
                Movie.Movieins.comboBox2_UpDate();
                Movie.Movieins.comboBox4_UpDate();
                for (ip3 = 0; ip3 <= Movie.Movieins.combo4count; ip3++)
                {
                    if (model_view.ydis[ip3])
                    {
                        Movie.Movieins.combo4index = ip3;
                        perspectivechange(mw.floor_number);
                        Movie.Movieins.Movie_refresh();
                        figure_path1 = tmp_gls_import1();
                        string figure_path_6 = figure_path1;
                        currentRow = (currentRow / (pageRow / 2) + 1) * (pageRow / 2) + 1;
                        currentRow = insert_figurepptx1(figure_path_6, xlSheet, currentRow++, 1, 0.35f);
                        xWriteLine(98, Movie.Movieins.combo4item + "通りM図[kN]", xlSheet, currentRow++,1);
                    }
                }
                xlSheet.Cells[currentRow++, 1] = "Y方向(直交方向)";
                currentRow++;
                on_off1.SprMoment = false;
                on_off1.SprMomentV = false;
                on_off1.SprMoment2 = false;
                on_off1.SprMomentV2 = false;
                xWriteLine(3, "7.2.4 短期荷重時のQ図", xlSheet, currentRow++,1);
                on_off1.FontSize = Output.Q_fontsize;
                on_off1.MinimumDefSize = Output.minimumdef;
                on_off1.Relative = true;
                on_off1.Initialpos = false;
                on_off1.SprShear = true;
                on_off1.SprShearV = true;
                on_off1.SprShear2 = true;
                on_off1.SprShearV2 = true;
                on_off1.ShowRatio = true;
                on_off1.RatioQu = true;
                Movie.Movieins.combo2index = 0;
                Movie.Movieins.comboBox2_UpDate();
                Movie.Movieins.label22Visible = false;
                Movie.Movieins.label22Visible = true;

                Movie.Movieins.combo2index = 2;
                Movie.Movieins.comboBox2_UpDate();
                Movie.Movieins.comboBox4_UpDate();
                for (ip3 = 0; ip3 <= Movie.Movieins.combo4count; ip3++)
                {
                    if (model_view.xdis[ip3])
                    {
                        Movie.Movieins.combo4index = ip3;
                        perspectivechange(mw.floor_number);
                        Movie.Movieins.Movie_refresh();
                        figure_path1 = tmp_gls_import1();
                        string figure_path_6 = figure_path1;
                        currentRow = (currentRow / (pageRow / 2) + 1) * (pageRow / 2) + 1;
                        currentRow = insert_figurepptx1(figure_path_6, xlSheet, currentRow++, 1, 0.35f);
                        xWriteLine(98, Movie.Movieins.combo4item + "通りQ図[kN]", xlSheet, currentRow++,1);
                    }
                }
                xlSheet.Cells[currentRow++, 1] = "X方向";
                currentRow++;
                Movie.Movieins.combo2index = 3;
                Movie.Movieins.comboBox2_UpDate();
                Movie.Movieins.comboBox4_UpDate();
                for (ip3 = 0; ip3 <= Movie.Movieins.combo4count; ip3++)
                {
                    if (model_view.ydis[ip3])
                    {
                        Movie.Movieins.combo4index = ip3;
                        perspectivechange(mw.floor_number);
                        Movie.Movieins.Movie_refresh();
                        figure_path1 = tmp_gls_import1();
                        string figure_path_6 = figure_path1;
                        currentRow = (currentRow / (pageRow / 2) + 1) * (pageRow / 2) + 1;
                        currentRow = insert_figurepptx1(figure_path_6, xlSheet, currentRow++, 1, 0.35f);
                        xWriteLine(98, Movie.Movieins.combo4item + "通りQ図[kN]", xlSheet, currentRow++,1);
                    }
                }
                xlSheet.Cells[currentRow++, 1] = "Y方向(直交方向)";
                currentRow++;
                on_off1.SprShear = false;
                on_off1.SprShearV = false;
                on_off1.SprShear2 = false;
                on_off1.SprShearV2 = false;
                // result is closed after the last short-term figure.
                mw.result.Close();
            }
            if (treeView1.Nodes[0].Nodes[8].Checked == true)
            {
                Console.WriteLine("断面計算書を生成");
                xlSheet = Sheets[10] as Microsoft.Office.Interop.Excel.Worksheet;
                // Chapter 8 shares Sheets[10] with chapter 7. If node 7 is checked, writing
                // continues one row below its content; otherwise it restarts at row 1.
                currentRow = treeView1.Nodes[0].Nodes[7].Checked == true ? currentRow + 1 : 1;
                xWriteLine(1, "8. 断面計算書", xlSheet, currentRow++,1);
            }
            if (treeView1.Nodes[0].Nodes[8].Nodes[0].Checked == true)
            {
                Console.WriteLine("8.1. CLTパネルの断面検定を生成");
                xWriteLine(2, "8.1. CLTパネルの断面検定", xlSheet, currentRow++,1);
            }
            if (treeView1.Nodes[0].Nodes[8].Nodes[0].Nodes[0].Checked == true)
            {
                Console.WriteLine("8.1.1.CLTパネル検定式を生成");
                xWriteLine(3, "8.1.1.CLTパネル検定式", xlSheet, currentRow++,1);
                // Each formula line is written through xWriteLine, which advances the cursor. The
                // merge then covers columns A to K of the row just written, currentRow - 1, so the
                // wrapped text spans the page width.
                xWriteLine(0, "「CLTマニュアル 3.2 応力検定法」に準じ、CLTパネルの存在応力が1次設計においては、許容応力度以下、保有水平耐力計算(ルート3)においては基準強度以下であることを確認する。面内の強軸方向の曲げ圧縮に関する座屈長さは、両端の剛梁を固定端として水平移動ありの条件の長さである部材長さとする。なお、圧縮座屈・横座屈による耐力低減は「2.構造設計概要」に記載したように、本設計の使用範囲では必ずしも考慮する必要はないが、壁パネルは長期荷重を常時負担することを勘案し、安全側の検定として座屈低減を考慮している。", xlSheet, currentRow++,1);
                xlSheet.Range[xlSheet.Cells[currentRow - 1, 1], xlSheet.Cells[currentRow - 1, 11]].Merge(Type.Missing);

                xWriteLine(0, "曲げ圧縮の検定　(C/<sub>c</sub>A<sub>e</sub>×1/(ηf<sub>c</sub>))+(M<sub>bx</sub>/Z<sub>ex</sub>×1/(kC<sub>b</sub>f<sub>bx-x</sub>))≦1", xlSheet, currentRow++,1);
                xlSheet.Range[xlSheet.Cells[currentRow - 1, 1], xlSheet.Cells[currentRow - 1, 11]].Merge(Type.Missing);

                xWriteLine(0, "曲げ引張の検定　(T/A<sub>e</sub>×1/(f<sub>t</sub>))+(M<sub>bx</sub>/Z<sub>ex</sub>×1/(kC<sub>b</sub>f<sub>bx-x</sub>))≦1", xlSheet, currentRow++,1);
                xlSheet.Range[xlSheet.Cells[currentRow - 1, 1], xlSheet.Cells[currentRow - 1, 11]].Merge(Type.Missing);

                xWriteLine(0, "せん断の検定　(Q<sub>x</sub>/<sub>s</sub>A<sub>e</sub>×1/(f<sub>sx-x</sub>))≦1", xlSheet, currentRow++,1);
                xlSheet.Range[xlSheet.Cells[currentRow - 1, 1], xlSheet.Cells[currentRow - 1, 11]].Merge(Type.Missing);

                xWriteLine(0, "f<sub>c</sub>：許容圧縮応力度or圧縮強度", xlSheet, currentRow++,1);
                xlSheet.Range[xlSheet.Cells[currentRow - 1, 1], xlSheet.Cells[currentRow - 1, 11]].Merge(Type.Missing);

                xWriteLine(0, "f<sub>t</sub>：許容引張応力度or圧縮強度", xlSheet, currentRow++,1);
                xlSheet.Range[xlSheet.Cells[currentRow - 1, 1], xlSheet.Cells[currentRow - 1, 11]].Merge(Type.Missing);

                xWriteLine(0, "f<sub>sx-x</sub>：許容せん断応力度or圧縮強度", xlSheet, currentRow++,1);
                xlSheet.Range[xlSheet.Cells[currentRow - 1, 1], xlSheet.Cells[currentRow - 1, 11]].Merge(Type.Missing);

                xWriteLine(0, "f<sub>bx-x</sub>：許容曲げ応力度or圧縮強度", xlSheet, currentRow++,1);
                xlSheet.Range[xlSheet.Cells[currentRow - 1, 1], xlSheet.Cells[currentRow - 1, 11]].Merge(Type.Missing);

                xWriteLine(0, "<sub>c</sub>f<sub>e</sub>：有効断面積(圧縮検定用)", xlSheet, currentRow++,1);
                xlSheet.Range[xlSheet.Cells[currentRow - 1, 1], xlSheet.Cells[currentRow - 1, 11]].Merge(Type.Missing);

                xWriteLine(0, "<sub>t</sub>f<sub>e</sub>：有効断面積(引張検定用)", xlSheet, currentRow++,1);
                xlSheet.Range[xlSheet.Cells[currentRow - 1, 1], xlSheet.Cells[currentRow - 1, 11]].Merge(Type.Missing);

                xWriteLine(0, "<sub>s</sub>f<sub>e</sub>：有効断面積(せん断検定用)", xlSheet, currentRow++,1);
                xlSheet.Range[xlSheet.Cells[currentRow - 1, 1], xlSheet.Cells[currentRow - 1, 11]].Merge(Type.Missing);

                xWriteLine(0, "Z<sub>ex</sub>：断面係数", xlSheet, currentRow++,1);
                xlSheet.Range[xlSheet.Cells[currentRow - 1, 1], xlSheet.Cells[currentRow - 1, 11]].Merge(Type.Missing);

                xWriteLine(0, "C<sub>b</sub>：横座屈補正係数", xlSheet, currentRow++,1);
                xlSheet.Range[xlSheet.Cells[currentRow - 1, 1], xlSheet.Cells[currentRow - 1, 11]].Merge(Type.Missing);

                xWriteLine(0, "η：座屈低減係数", xlSheet, currentRow++,1);
                xlSheet.Range[xlSheet.Cells[currentRow - 1, 1], xlSheet.Cells[currentRow - 1, 11]].Merge(Type.Missing);
                // Leaves a blank row after the formula list.
                currentRow++;
            }
            if (treeView1.Nodes[0].Nodes[8].Nodes[0].Nodes[1].Checked == true)
            {
                Console.WriteLine("8.1.2.壁パネルの検定を生成");
                xWriteLine(3, "8.1.2.壁パネルの検定", xlSheet, currentRow++,1);
                mw.result.Close();
                diagram(Output.trj_x1);
                {
                    xWriteLine(3, "8.1.2.1 壁パネルの検討(+X 方向)", xlSheet, currentRow++,1);
                    // The wall table is built with Ptype 0, which gives combo3index 2 and a
                    // strength divisor of 1.5, and with the X orientation for the section moduli.
                    createtable_results(Output.route, "Wall", 0, "X", Output.calcdoc_fontsize);
                }

            }
            if (treeView1.Nodes[0].Nodes[8].Nodes[2].Nodes[1].Checked == true)
            {
                // The joint table is built with Ptype 0, so allowable values are Qy / 1.5 and the
                // ratios use the absolute en values.
                currentRow++;
                Console.WriteLine("8.3.2. CLTパネル接合部の検定を生成");
                xWriteLine(3, "8.3.2. CLTパネル接合部の検定", xlSheet, currentRow++,1);
                mw.result.Close();
                diagram(Output.trj_x1);
                currentRow++;
                {
                    xWriteLine(3, "8.3.2.1 引張接合部の検討(+X 方向)", xlSheet, currentRow++,1);
                    createtable_results(Output.route, "Tens", 0, "X", Output.calcdoc_fontsize);
                }
            }

            // Page layout is applied to every sheet in the workbook, including sheets that no
            // section selected.
            int sheetCount = Sheets.Count;
            for (int j = 1; j <= sheetCount; j++)
            {

                xlSheet = Sheets[j] as Microsoft.Office.Interop.Excel.Worksheet;
                xlSheet.ResetAllPageBreaks();
                // totalRows is the row count of the sheet's UsedRange. It sets both how far breaks
                // are added and the bottom of the print area.
                int totalRows = xlSheet.UsedRange.Rows.Count;
                int rowsPerPage = pageRow;
                // Adds a horizontal break above rows 1, 51, 101 and so on, matching the pageRow
                // blocks that the table headers repeat on. A COMException from any single break is
                // logged, and the loop continues with the next one.
                for (int row = 0; row < totalRows; row += rowsPerPage)
                {
                    try
                    {
                        if (row + 1 <= totalRows)
                        {
                            Microsoft.Office.Interop.Excel.Range pageBreakRange = xlSheet.Rows[row + 1];
                            xlSheet.HPageBreaks.Add(pageBreakRange);
                        }
                    }
                    catch (COMException ex)
                    {
                        Console.WriteLine($"改ページ追加で例外: row={row + 1}, {ex.Message}");
                    }
                }
                // The print area always spans columns A to L, the twelve columns the two-block
                // joint table uses.
                string printArea = string.Format("A1:L{0}", totalRows);
                xlSheet.PageSetup.PrintArea = printArea;
                xlSheet.PageSetup.Zoom = 100;
                xlSheet.PageSetup.FitToPagesWide = 1;
                xlSheet.PageSetup.FitToPagesTall = false;
                xlSheet.Columns["A:L"].ColumnWidth = 12;
                // With Zoom set to false, Excel applies FitToPagesWide. FitToPagesTall false
                // leaves the height unlimited, so each page is scaled to one page wide while
                // breaks still control the vertical split.
                xlSheet.PageSetup.Zoom = false;
                xlSheet.PageSetup.FitToPagesWide = 1;
                xlSheet.PageSetup.FitToPagesTall = false;
                xlSheet.PageSetup.PaperSize = XlPaperSize.xlPaperA4;
                // All four margins are 1 cm, converted to points by the Excel application object.
                xlSheet.PageSetup.TopMargin = excelApp.CentimetersToPoints(1);
                xlSheet.PageSetup.BottomMargin = excelApp.CentimetersToPoints(1);
                xlSheet.PageSetup.LeftMargin = excelApp.CentimetersToPoints(1);
                xlSheet.PageSetup.RightMargin = excelApp.CentimetersToPoints(1);
            }
            var excelSaveFileDialog = new SaveFileDialog();
            // A culture string containing "ja" gets the Japanese filter and title. Any other
            // culture gets the English ones.
            if (mw.culture.ToLower().Contains("ja"))
            {
                excelSaveFileDialog.Filter = "pdfファイル(*.pdf)|*.pdf|All files(*.*)|*.*";
                excelSaveFileDialog.Title = "保存先のファイルを選択してください";
            }
            else
            {
                excelSaveFileDialog.Filter = "pdf file(*.pdf)|*.pdf|All files(*.*)|*.*";
                excelSaveFileDialog.Title = "Please select save file";
            }

            // Cancelling the dialog skips the export, but the cleanup below still runs and Excel
            // is still closed.
            if (excelSaveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // The whole workbook is exported as one PDF, in sheet order, using the page setup
                // applied above.
                xlBook.ExportAsFixedFormat(XlFixedFormatType.xlTypePDF, excelSaveFileDialog.FileName, XlFixedFormatQuality.xlQualityStandard);
                // Mono opens no document itself
                try
                {
                    System.Diagnostics.Process.Start(excelSaveFileDialog.FileName);
                }
                catch (System.ComponentModel.Win32Exception)
                {
                    System.Diagnostics.Process.Start("xdg-open", "\"" + excelSaveFileDialog.FileName + "\"");
                }
            }

            // Release order runs from the innermost objects outward: ranges, the last worksheet,
            // the sheets collection, then the workbook, the workbooks collection and the
            // application.
            if (range != null)
            {
                if (Marshal.IsComObject(range)) Marshal.ReleaseComObject(range);
                range = null;
            }
            if (cells != null)
            {
                if (Marshal.IsComObject(cells)) Marshal.ReleaseComObject(cells);
                cells = null;
            }
            if (xlSheet != null)
            {
                if (Marshal.IsComObject(xlSheet)) Marshal.ReleaseComObject(xlSheet);
                xlSheet = null;
            }
            if (Sheets != null)
            {
                if (Marshal.IsComObject(Sheets)) Marshal.ReleaseComObject(Sheets);
                Sheets = null;
            }
            // Close(true) saves the filled workbook back to temp.xlsx. No prompt is shown because
            // alerts were turned off at the start.
            xlBook.Close(true);
            if (Marshal.IsComObject(xlBook)) Marshal.ReleaseComObject(xlBook);
            xlBook = null;
            if (xlBooks != null)
            {
                if (Marshal.IsComObject(xlBooks)) Marshal.ReleaseComObject(xlBooks);
                xlBooks = null;
            }
            if (excelApp != null)
            {
                // Quit is called before the application object is released, so the Excel process
                // can exit once no references to it remain.
                excelApp.Quit();
                if (Marshal.IsComObject(excelApp)) Marshal.ReleaseComObject(excelApp);
                excelApp = null;
            }
        }
    }
}
