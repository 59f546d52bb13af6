/*
 * Writes the model data reached through mw to a Shift_JIS XML file with a CADIF root. The sections
 * come in this order: file information, property information (floor areas and levels), grid lines,
 * beams and columns, auxiliary members, walls, and load-bearing walls. All the work happens in
 * button10_Click in one pass: it first computes floor areas and grid coordinates, then asks for a
 * target file, then streams the tags. Checkboxes 4–6 choose which of the three wall sets (w_, w2_,
 * w3_) go into 壁情報, and checkboxes 1–3 choose which go into 耐力要素情報. checkBox7 limits load-bearing
 * walls to those whose parameter id appears in mw.Multi_ID, and Load calls mw.wall_capacity(1)
 * only when the settings CSV is found. Lengths are multiplied by 1000 and written as whole
 * numbers, and every height is shifted by the first-floor height typed into textBox1.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using System.IO;					//ファイル処理
using System.Collections;			//配列拡張クラス
using System.Text;					//文字列作成

namespace wallstat1
{
    public partial class CEDXM_out : System.Windows.Forms.Form
	{
        public class DXM
        {
            public int Number;
            public string Message;
        }

        /// <summary>
        /// InitializeComponent creates the controls and connects the handlers. button10 runs the
        /// export, button11 closes the form, button3 picks a CSV path, checkBox7 toggles the CSV
        /// controls, and the Load event reads the default settings file.
        /// </summary>
        public CEDXM_out()
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();
        }

        private void button11_Click(object sender, EventArgs e)
        {
            // Closes the form without writing anything; data already in mw is left as it is.
            Close();
        }

        /// <summary>
        /// Builds the whole CADIF document from mw arrays, which it reads from index 1 up to their
        /// counts (w_Inc, w2_Inc, w3_Inc, f_Inc, b_Inc). mw.w_floor is read from index 0. Floor
        /// areas and grid coordinates are computed before the save dialog opens, so they are
        /// rebuilt on every click even if the user then cancels.
        /// </summary>
        private void button10_Click(object sender, EventArgs e)
        {
            // Running total of the per-floor areas stored in mw.SA, written later as 延床面積 with
            // three decimals.
            double sum_A=0;
            int k, n, kk;

            // For each floor kk, counts the flat entries of the first wall set that sit at that
            // floor's level, and stores each rectangle's area in mw.A[i, kk] and their sum in
            // mw.SA[kk].
            for (kk = 1; kk <= mw.floor_number; kk++)
            {
                // A_N and SA live in mw and outlive this click, so they are zeroed here; otherwise
                // a second export would add the same areas again.
                mw.A_N[kk] = 0;
                mw.SA[kk] = 0;
                for (k = 1; k <= mw.w_Inc; k++)
                {
                    // An entry counts only if it exists, its two z values differ by less than
                    // 0.001 (it lies flat), and its z is within 1.0 of the floor level. For
                    // example, with w_floor[1] = 2.9, an entry at z 2.9 matches floor 1, and one
                    // at z 4.0 does not.
                    if (mw.w_exist[k] && Math.Abs(mw.w_z1[k] - mw.w_z2[k]) < 0.001 && System.Math.Abs(mw.w_z1[k] - mw.w_floor[kk]) < 1.0)
                    {
                        mw.A_N[kk]++;
                        // Area is |dx| × |dy| of the entry's two corner points, treated as an
                        // axis-aligned rectangle. For example, corners (0,0) and (3.64,2.73) give
                        // 9.9372.
                        mw.A[mw.A_N[kk], kk] = Math.Abs(mw.w_x1[k] - mw.w_x2[k]) * Math.Abs(mw.w_y1[k] - mw.w_y2[k]);
                        mw.SA[kk] = mw.SA[kk] + mw.A[mw.A_N[kk], kk];
                    }
                }
            }
            // Adds up the floors 1..floor_number. With no flat entries every SA is 0, so the total
            // written is 0.000.
            for (k = 1; k <= mw.floor_number; k++)
            {
                sum_A = sum_A + mw.SA[k];
            }

            //通芯座標取り出し
            int x_N = 0;
            // x_N and y_N end up holding the number of distinct grid coordinates found on each
            // axis.
            int y_N = 0;
            int Number = 0;
            double[] a;
            // Each member contributes two values (one per end), and slot 0 is never used. So the
            // buffer holds 2·f_Inc values from index 1. With f_Inc = 0 it has length 1, and no
            // grid coordinates are written.
            Number = mw.f_Inc * 2;
            a = new double[Number + 1];
            n = 0;
            double[] x = new double[Number + 1];
            double[] y = new double[Number + 1];

            Number = 0;
            // Gathers both X ends of every member into a[1..Number].
            for (k = 1; k <= mw.f_Inc; k++)
            {
                Number++;
                // Rounding to three decimals makes ends that differ only below 0.0005 compare
                // equal in the duplicate check below.
                a[Number] = Math.Round(mw.f_x1[k], 3);
                Number++;
                a[Number] = Math.Round(mw.f_x2[k], 3);
            }
            // Sorts only a[1..Number], so the unused a[0] does not take part.
            Array.Sort(a, 1, Number);                //sort at ascending order
            // Keeps the first value and then every value that differs from its predecessor, which
            // after sorting yields the distinct coordinates in ascending order. For example, 0,
            // 0.91, 0, 1.82 sorts to 0, 0, 0.91, 1.82 and becomes x = {0, 0.91, 1.82}, x_N = 3.
            for (k = 1; k <= Number; k++)
            {
                if (k == 1)
                {
                    x_N++;
                    x[x_N] = a[k];
                }
                else if (a[k - 1] != a[k])
                {
                    x_N++;
                    x[x_N] = a[k];
                }
            }

            // The same buffer is reused for the Y ends. Both passes fill exactly 2·f_Inc slots, so
            // no X value is left behind.
            Number = 0;
            for (k = 1; k <= mw.f_Inc; k++)
            {
                Number++;
                a[Number] = Math.Round(mw.f_y1[k], 3);
                Number++;
                a[Number] = Math.Round(mw.f_y2[k], 3);
            }
            Array.Sort(a, 1, Number);                //sort at ascending order
            for (k = 1; k <= Number; k++)
            {
                if (k == 1)
                {
                    y_N++;
                    y[y_N] = a[k];
                }
                else if (a[k - 1] != a[k])
                {
                    y_N++;
                    y[y_N] = a[k];
                }
            }

            // First-floor height in the same units as the written coordinates (model values ×
            // 1000); it defaults to 600 in the designer. Text that double.Parse cannot read throws
            // here, before the save dialog appears.
            double base_h = double.Parse(textBox1.Text);

            // If the user cancels, nothing is written and the form stays open.
            SaveFileDialog sf = new SaveFileDialog();
            sf.Filter = "XMLファイル(*.xml)|*.xml|すべてのファイル(*.*)|*.*";
            sf.Title = "保存先のファイルを選択してください";
            if (sf.ShowDialog() == DialogResult.OK)
            {
                // Written in Shift_JIS, as the header declares (the system ANSI code page on Japanese Windows).
                StreamWriter sw2 = new StreamWriter(sf.FileName, false, System.Text.Encoding.GetEncoding("Shift_JIS"));
                // The root element is opened with Write, so the first information tag follows it
                // on the same line.
                sw2.Write("<?xml version=\"1.0\" encoding=\"Shift_JIS\"?>\r\n<CADIF version=\"1.0\">");
                sw2.WriteLine("<ファイル情報>\r\n<連携ファイルバージョン>7.0</連携ファイルバージョン>");
                sw2.WriteLine("<CADシステム>");
                sw2.WriteLine("<メーカー>T. VELLEDEX</メーカー>");
                sw2.WriteLine("<ソフト名>wallstat studio</ソフト名>");
                sw2.WriteLine("<バージョン>4.1</バージョン>");
                sw2.WriteLine("</CADシステム>");
                sw2.WriteLine("<ファイル出力日>");
                // Each date part is written as plain integers without zero padding, for example 5
                // rather than 05.
                sw2.WriteLine("<年>" + DateTime.Now.Year.ToString() + "</年>");
                sw2.WriteLine("<月>" + DateTime.Now.Month.ToString() + "</月>");
                sw2.WriteLine("<日>" + DateTime.Now.Day.ToString() + "</日>");
                sw2.WriteLine("<時>" + DateTime.Now.Hour.ToString() + "</時>");
                sw2.WriteLine("<分>" + DateTime.Now.Minute.ToString() + "</分>");
                sw2.WriteLine("<秒>" + DateTime.Now.Second.ToString() + "</秒>");
                sw2.WriteLine("</ファイル出力日>");
                sw2.WriteLine("</ファイル情報>");

                sw2.WriteLine("<物件情報>");
                sw2.WriteLine("<工事名称>wallstat studio出力</工事名称>");
                // Storeys above ground come from mw.floor_number; the basement count is always 0.
                sw2.WriteLine("<建物階数><地上>" + (mw.floor_number).ToString() + "</地上><地下>0</地下></建物階数>");
                // F3 gives three decimals, for example 123.4567 becomes 123.457.
                sw2.WriteLine("<延床面積>" + sum_A.ToString("F3") + "</延床面積>");
                sw2.WriteLine("<床面積 階数=\"" + (mw.floor_number).ToString() + "\">");
                for (k = 1; k <= mw.floor_number; k++)
                {
                    sw2.WriteLine("<面積 階=\"" + (k).ToString() + "\">" + (mw.SA[k]).ToString("F3") + "</面積>");
                }
                sw2.WriteLine("</床面積>");
                // There is one level per floor boundary, floor_number + 1 in all, numbered from 1.
                // For example, with w_floor = {0, 2.9, 5.8} and base 600 the levels are 600.000,
                // 3500.000 and 6400.000.
                sw2.WriteLine("<構造基準レベル 階数=\"" + (mw.floor_number + 1).ToString() + "\">");
                for (k = 0; k <= mw.floor_number; k++)
                {
                    sw2.WriteLine("<レベル 階=\"" + (k + 1).ToString() + "\">" + ((mw.w_floor[k] * 1000 + base_h).ToString("F3")) + "</レベル>");

                }
                sw2.WriteLine("</構造基準レベル>");
                // Standard floor heights skip w_floor[0]; with the same example this writes 階 2 =
                // 3500.000 and 階 3 = 6400.000.
                sw2.WriteLine("<基準床高 階数=\"" + (mw.floor_number).ToString() + "\">");
                for (k = 1; k <= mw.floor_number; k++)
                {
                    sw2.WriteLine("<レベル 階=\"" + (k + 1).ToString() + "\">" + ((mw.w_floor[k] * 1000 + base_h).ToString("F3")) + "</レベル>");

                }
                sw2.WriteLine("</基準床高>");
                // The construction method codes are fixed at 1 and 1.
                sw2.WriteLine("<工法><種別>1</種別><詳細>1</詳細></工法>");
                sw2.WriteLine("</物件情報>");

                sw2.WriteLine("<入力点情報>");
                sw2.WriteLine("<通り芯>");
                // Grid spacing in both directions is mw.module × 1000 written as a whole number,
                // with the origin at 0,0.
                sw2.WriteLine("<番付象限>1</番付象限><座標 点=\"0,0\"/><番付間距離 X=\"" + (mw.module * 1000).ToString("F0") + "\" Y=\"" + (mw.module * 1000).ToString("F0") + "\"/>");
                sw2.WriteLine("<X番付>");
                for (k = 1; k <= x_N; k++)
                {
                    // Grid symbols are x1, x2, … in ascending coordinate order; a coordinate of
                    // 0.91 is written as 910.
                    sw2.WriteLine("<座標 符号=\"x" + k.ToString() + "\">" + (x[k] * 1000).ToString("F0") + "</座標>");
                }
                sw2.WriteLine("</X番付>");
                sw2.WriteLine("<Y番付>");
                for (k = 1; k <= y_N; k++)
                {
                    sw2.WriteLine("<座標 符号=\"y" + k.ToString() + "\">" + (y[k] * 1000).ToString("F0") + "</座標>");
                }
                sw2.WriteLine("</Y番付>");
                sw2.WriteLine("</通り芯>");
                sw2.WriteLine("</入力点情報>");
                sw2.WriteLine("<構造材情報>");

                //梁柱部材　出力
                for (k = 1; k <= mw.f_Inc; k++)
                {
                    // hantei and hantei2 record the member found at a column's top; they are reset
                    // for every member so an earlier column's match is not reused.
                    int hantei = 0;
                    bool hantei2 = false;
                    // A member whose two z values differ by less than 0.3 is written as a
                    // horizontal member, and any other member is tested as a column.
                    if (Math.Abs(mw.f_z2[k] - mw.f_z1[k]) < 0.3)
                    {
                        //梁部材
                        for (n = 0; n <= mw.floor_number; n++)
                        {
                            // The first floor whose level is within 0.5 of the member's first end
                            // decides the layer, as n + 1. A horizontal member near no floor level
                            // is not written at all.
                            if (Math.Abs(mw.f_z1[k] - mw.w_floor[n]) < 0.5)
                            {
                                //梁部材
                                sw2.WriteLine("<横架材>");
                                sw2.WriteLine("	<層>" + (n + 1).ToString() + "</層>");
                                // Members at the lowest level (n = 0) get type code 1, and those
                                // at any higher level get code 4.
                                if (n == 0)
                                {
                                    sw2.WriteLine("	<種類><コード>1</コード></種類>");
                                }
                                else
                                {
                                    sw2.WriteLine("	<種類><コード>4</コード></種類>");
                                }
                                sw2.WriteLine("	<寸法>");
                                // The f_b and f_h values are converted to whole numbers after ×
                                // 1000, for example 0.105 becomes 105.
                                sw2.WriteLine("		<寸法1>" + (mw.f_b[k] * 1000).ToString("F0") + "</寸法1>");
                                sw2.WriteLine("		<寸法2>" + (mw.f_h[k] * 1000).ToString("F0") + "</寸法2>");
                                sw2.WriteLine("	</寸法>");
                                sw2.WriteLine("	<樹種></樹種>");
                                // The grade text is the parameter name looked up through the
                                // member's parameter id.
                                sw2.WriteLine("	<等級>" + mw.parm_name[mw.f_ParmID[k]] + "</等級>");
                                sw2.WriteLine("	<偏心値>0</偏心値>");
                                // Both ends are written with their own z plus base_h, so a
                                // slightly sloping member keeps its two heights.
                                sw2.WriteLine("	<始端3D 点=\"" + (mw.f_x1[k] * 1000).ToString("F0") + "," + (mw.f_y1[k] * 1000).ToString("F0") + "," + ((mw.f_z1[k] * 1000 + base_h)).ToString("F0") + "\">");
                                sw2.WriteLine("		<形状><コード>1</コード></形状>");
                                sw2.WriteLine("	</始端3D>");
                                sw2.WriteLine("	<終端3D 点=\"" + (mw.f_x2[k] * 1000).ToString("F0") + "," + (mw.f_y2[k] * 1000).ToString("F0") + "," + ((mw.f_z2[k] * 1000 + base_h)).ToString("F0") + "\">");
                                sw2.WriteLine("		<形状><コード>1</コード></形状>");
                                sw2.WriteLine("	</終端3D>");
                                sw2.WriteLine("</横架材>");
                                // Stops at the first matching floor, so each member is written at
                                // most once.
                                break;
                            }
                        }
                    }
                    else
                    {
                        //柱部材
                        for (n = 0; n < mw.floor_number; n++)
                        {
                            // A column belongs to layer n + 1 when its lower end is within 0.3 of
                            // floor n and its upper end is within 0.5 of floor n + 1; the second
                            // clause handles members stored top-first. For example, with floors 0
                            // and 2.9, a column from 0.0 to 2.9 goes to layer 1. A column spanning
                            // two storeys matches no n and is not written.
                            if ((mw.f_z2[k] > mw.f_z1[k] && Math.Abs(mw.f_z1[k] - mw.w_floor[n]) < 0.3 && Math.Abs(mw.f_z2[k] - mw.w_floor[n + 1]) < 0.5) ||
                                (mw.f_z1[k] > mw.f_z2[k] && Math.Abs(mw.f_z2[k] - mw.w_floor[n]) < 0.3 && Math.Abs(mw.f_z1[k] - mw.w_floor[n + 1]) < 0.5))
                            {
                                sw2.WriteLine("<柱材>");
                                sw2.WriteLine("	<層>" + (n + 1).ToString() + "</層>");
                                sw2.WriteLine("	<種類><コード>1</コード></種類>");
                                sw2.WriteLine("	<寸法>");
                                sw2.WriteLine("		<寸法1>" + (mw.f_b[k] * 1000).ToString("F0") + "</寸法1>");
                                sw2.WriteLine("	<寸法2>" + (mw.f_h[k] * 1000).ToString("F0") + "</寸法2>");
                                sw2.WriteLine("	</寸法>");
                                sw2.WriteLine("	<樹種></樹種>");
                                sw2.WriteLine("	<等級>" + mw.parm_name[mw.f_ParmID[k]] + "</等級>");
                                // The placement point uses the first end's x and y only.
                                sw2.WriteLine("	<配置点 点=\"" + (mw.f_x1[k] * 1000).ToString("F0") + "," + (mw.f_y1[k] * 1000).ToString("F0") + "\"/>");

                                // Looks for the first member whose plan extent contains the
                                // column's second end and whose height fits the column top; that
                                // member's f_h later lowers the written top.
                                for (kk = 1; kk <= mw.f_Inc; kk++)
                                {
                                    // A product of the two differences is ≥ 0 exactly when the
                                    // point lies between the member's two ends, in either order,
                                    // inclusive. For example, a top at x 1.82 against a member
                                    // from 0 to 3.64 gives 1.82 × 1.82 ≥ 0, so it is inside. At x
                                    // 4.0 the product is 4.0 × −0.36 < 0, so it is outside.
                                    if ((mw.f_x2[k] - mw.f_x1[kk]) * (-mw.f_x2[k] + mw.f_x2[kk]) >= 0 && (mw.f_y2[k] - mw.f_y1[kk]) * (-mw.f_y2[k] + mw.f_y2[kk]) >= 0)
                                    {
                                        // Matches when the column top lies within 0.3 of that
                                        // member's f_z1 minus its f_h. For example, a top of 2.9
                                        // against f_z1 3.2 and f_h 0.3 gives |2.9 − 3.2 + 0.3| =
                                        // 0.
                                        if (Math.Abs(Math.Max(mw.f_z1[k], mw.f_z2[k]) - mw.f_z1[kk] + mw.f_h[kk]) < 0.3)
                                        {
                                            hantei = kk;
                                            hantei2 = true;
                                            break;
                                        }
                                    }
                                }
                                if (hantei2)
                                {
                                    // The top is lowered by the matched member's f_h; with the
                                    // example above and base 600 this gives (2.9 − 0.3) × 1000 +
                                    // 600 = 3200.
                                    sw2.WriteLine("	<上端><Z>" + ((Math.Max(mw.f_z1[k], mw.f_z2[k]) - mw.f_h[hantei]) * 1000 + base_h).ToString("F0") + "</Z></上端>");
                                }
                                else
                                {
                                    // With no matching member, the column's higher end is written
                                    // as the top unchanged.
                                    sw2.WriteLine("	<上端><Z>" + ((Math.Max(mw.f_z1[k], mw.f_z2[k]) * 1000 + base_h)).ToString("F0") + "</Z></上端>");
                                }
                                // The bottom height is taken from whichever end of the column is
                                // lower.
                                sw2.WriteLine("	<下端><Z>" + ((Math.Min(mw.f_z1[k], mw.f_z2[k]) * 1000 + base_h)).ToString("F0") + "</Z></下端>");
                                // Stops at the first matching floor, so each column is written at
                                // most once.
                                sw2.WriteLine("</柱材>");
                                break;
                            }
                        }
                    }
                }
                sw2.WriteLine("</構造材情報>");
                sw2.WriteLine("");
                // Auxiliary members are written for every entry of the b_ set; no checkbox filters
                // them.
                sw2.WriteLine("<補助部材情報>");
                //補助部材
                for (k = 1; k <= mw.b_Inc; k++)
                {
                    //<補助部材>
                    //<層>2</層>
                    //<種類><コード>2</コード></種類>
                    //<寸法><寸法1>120</寸法1><寸法2>0</寸法2></寸法>
                    //<樹種></樹種>
                    //<等級></等級>
                    //<偏心値>0</偏心値>
                    //<始点3D 点="7280,1820,5000"/>
                    //<終点3D 点="7280,1820,2700"/>
                    //</補助部材>

                    sw2.WriteLine("<補助部材>");
                    // The layer is the first floor n whose level is within 0.3 of the member's
                    // lower end. If no floor matches, the element is written without 層 and 種類
                    // lines.
                    for (n = 0; n <= mw.floor_number; n++)
                    {
                        if ((mw.b_z2[k] > mw.b_z1[k] && Math.Abs(mw.b_z1[k] - mw.w_floor[n]) < 0.3) || (
                            mw.b_z1[k] > mw.b_z2[k] && Math.Abs(mw.b_z2[k] - mw.w_floor[n]) < 0.3))
                        {
                            sw2.WriteLine("<層>" + (n + 1).ToString() + "</層>");
                            sw2.WriteLine("<種類><コード>2</コード></種類>");
                            break;
                        }
                    }
                    sw2.WriteLine("<寸法>");

                    // Parameter id 602 gives a 90 × 45 section, and every other id gives 90 × 30;
                    // the member's own dimensions are not used here.
                    if (mw.b_ParmID[k] == 602)
                    {
                        sw2.WriteLine("<寸法1>90</寸法1>");
                        sw2.WriteLine("<寸法2>45</寸法2>");
                    }
                    else
                    {
                        sw2.WriteLine("<寸法1>90</寸法1>");
                        sw2.WriteLine("<寸法2>30</寸法2>");
                    }

                    sw2.WriteLine("</寸法>");
                    sw2.WriteLine("<樹種></樹種>");
                    sw2.WriteLine("<等級></等級>");
                    sw2.WriteLine("<偏心値>0</偏心値>");
                    // Start and end points keep the stored order of the two ends, each with its
                    // own height plus base_h.
                    sw2.WriteLine("<始点3D 点=\"" + (mw.b_x1[k] * 1000).ToString("F0") + "," + (mw.b_y1[k] * 1000).ToString("F0") + "," + ((mw.b_z1[k] * 1000 + base_h)).ToString("F0") + "\"/>");
                    sw2.WriteLine("<終点3D 点=\"" + (mw.b_x2[k] * 1000).ToString("F0") + "," + (mw.b_y2[k] * 1000).ToString("F0") + "," + ((mw.b_z2[k] * 1000 + base_h)).ToString("F0") + "\"/>");
                    sw2.WriteLine("</補助部材>");
                    
                }
                sw2.WriteLine("</補助部材情報>");
                // For each chosen wall set, four cases are tried per floor n in a fixed order, and
                // the first that applies writes the wall and leaves the floor loop. The cases are
                // a full storey height (code 1), standing on floor n (code 3), hanging from floor
                // n + 1 (code 2), and lying between the two floors (code 4).
                sw2.WriteLine("<壁情報>");

                // The first wall set. Its flat entries, which were counted as floor area above,
                // have equal z values and fail every case below, so they never appear as walls.
                if(checkBox4.Checked)
                {
                    for (k = 1; k <= mw.w_Inc; k++)
                    {
                        for (n = 0; n < mw.floor_number; n++)
                        {
                            // Code 1 needs one end within 1.0 of floor n and the other within 1.0
                            // of floor n + 1, in either order. Its top and bottom are then snapped
                            // to the floor levels, so a wall from 0.5 to 2.9 between floors 0 and
                            // 2.9 is written as 600 to 3500 with base 600.
                            if ((Math.Abs(mw.w_z1[k] - mw.w_floor[n]) < 1.0 && Math.Abs(mw.w_z2[k] - mw.w_floor[n+1])< 1.0) ||
                                Math.Abs(mw.w_z2[k] - mw.w_floor[n]) < 1.0 && Math.Abs(mw.w_z1[k] - mw.w_floor[n + 1]) < 1.0)
                            {
                                // A storey-height match only counts when the wall spans more than
                                // 2.1. Otherwise the checks below still run, so a shorter wall
                                // near both floors is treated as partial.
                                if (Math.Abs(mw.w_z2[k] - mw.w_z1[k]) > 2.1)
                                {
                                    sw2.WriteLine("<壁>");
                                    sw2.WriteLine("<層>" + (n + 1).ToString() + "</層>");
                                    sw2.WriteLine("<種類><コード>1</コード></種類>");
                                    sw2.WriteLine("<線分2D 始点終点=\"" + (mw.w_x1[k] * 1000).ToString("F0") + "," + (mw.w_y1[k] * 1000).ToString("F0") + " " + (mw.w_x2[k] * 1000).ToString("F0") + "," + (mw.w_y2[k] * 1000).ToString("F0") + "\"/>");
                                    sw2.WriteLine("<上端高>" + ((mw.w_floor[n + 1] * 1000 + base_h)).ToString("F0") + "</上端高>");
                                    sw2.WriteLine("<下端高>" + ((mw.w_floor[n] * 1000 + base_h)).ToString("F0") + "</下端高>");
                                    sw2.WriteLine("</壁>");
                                    break;
                                }
                            }

                            // Code 3 is for a wall with one end within 0.1 of floor n and the
                            // other more than 0.1 above it. Its bottom is the floor level and its
                            // top is the wall's higher end. For example, 0 to 1.2 is written as
                            // 600 to 1800. A wall from 0 to 5.8 also lands here, as layer 1 with
                            // top 6400, because it fails the single-storey test.
                            if ((Math.Abs(mw.w_z1[k] - mw.w_floor[n]) < 0.1 && mw.w_z2[k] - mw.w_floor[n] > 0.1) || 
                                (Math.Abs(mw.w_z2[k] - mw.w_floor[n]) < 0.1 && mw.w_z1[k] - mw.w_floor[n] > 0.1))
                            {
                                if (Math.Abs(mw.w_z2[k] - mw.w_z1[k]) > 0.1)
                                {
                                    sw2.WriteLine("<壁>");
                                    sw2.WriteLine("<層>" + (n + 1).ToString() + "</層>");
                                    sw2.WriteLine("<種類><コード>3</コード></種類>");
                                    sw2.WriteLine("<線分2D 始点終点=\"" + (mw.w_x1[k] * 1000).ToString("F0") + "," + (mw.w_y1[k] * 1000).ToString("F0") + " " + (mw.w_x2[k] * 1000).ToString("F0") + "," + (mw.w_y2[k] * 1000).ToString("F0") + "\"/>");
                                    // Picks whichever end is higher as the top.
                                    if (mw.w_z2[k] - mw.w_z1[k] > 0.1)
                                    {
                                        sw2.WriteLine("<上端高>" + ((mw.w_z2[k] * 1000 + base_h)).ToString("F0") + "</上端高>");
                                    }
                                    else
                                    {
                                        sw2.WriteLine("<上端高>" + ((mw.w_z1[k] * 1000 + base_h)).ToString("F0") + "</上端高>");
                                    }
                                    sw2.WriteLine("<下端高>" + ((mw.w_floor[n] * 1000 + base_h)).ToString("F0") + "</下端高>");
                                    sw2.WriteLine("</壁>");
                                    break;
                                }
                            }

                            // Code 2 is for a wall with one end within 0.1 of floor n + 1 and the
                            // other more than 0.1 below it. Its top is the floor level and its
                            // bottom is the wall's lower end. For example, 1.7 to 2.9 is written
                            // as 2300 to 3500.
                            if ((Math.Abs(mw.w_z1[k] - mw.w_floor[n + 1]) < 0.1 && mw.w_z2[k] - mw.w_floor[n + 1] < -0.1) ||
                                (Math.Abs(mw.w_z2[k] - mw.w_floor[n + 1]) < 0.1 && mw.w_z1[k] - mw.w_floor[n + 1] < -0.1))
                            {
                                if (Math.Abs(mw.w_z2[k] - mw.w_z1[k]) > 0.1)
                                {
                                    sw2.WriteLine("<壁>");
                                    sw2.WriteLine("<層>" + (n + 1).ToString() + "</層>");
                                    sw2.WriteLine("<種類><コード>2</コード></種類>");
                                    sw2.WriteLine("<線分2D 始点終点=\"" + (mw.w_x1[k] * 1000).ToString("F0") + "," + (mw.w_y1[k] * 1000).ToString("F0") + " " + (mw.w_x2[k] * 1000).ToString("F0") + "," + (mw.w_y2[k] * 1000).ToString("F0") + "\"/>");
                                    sw2.WriteLine("<上端高>" + (((mw.w_floor[n + 1] * 1000) + base_h)).ToString("F0") + "</上端高>");
                                    if (mw.w_z2[k] - mw.w_z1[k] > 0.1)
                                    {
                                        sw2.WriteLine("<下端高>" + ((mw.w_z1[k] * 1000 + base_h)).ToString("F0") + "</下端高>");
                                    }
                                    else
                                    {
                                        sw2.WriteLine("<下端高>" + ((mw.w_z2[k] * 1000 + base_h)).ToString("F0") + "</下端高>");
                                    }
                                    sw2.WriteLine("</壁>");
                                    break;
                                }
                            }

                            // Code 4 is for a wall lying strictly between the two floor levels
                            // with a span over 0.1. For example, 0.9 to 2.0 first passes the 1.0
                            // nearness test for code 1, fails the 2.1 span test, and ends here as
                            // 1500 to 2600.
                            if ((mw.w_z1[k] > mw.w_floor[n] && mw.w_z2[k] < mw.w_floor[n + 1] && mw.w_z2[k] - mw.w_z1[k] > 0.1) ||
                                (mw.w_z2[k] > mw.w_floor[n] && mw.w_z1[k] < mw.w_floor[n + 1] && mw.w_z1[k] - mw.w_z2[k] > 0.1))
                            {
                                sw2.WriteLine("<壁>");
                                sw2.WriteLine("<層>" + (n + 1).ToString() + "</層>");
                                sw2.WriteLine("<種類><コード>4</コード></種類>");
                                sw2.WriteLine("<線分2D 始点終点=\"" + (mw.w_x1[k] * 1000).ToString("F0") + "," + (mw.w_y1[k] * 1000).ToString("F0") + " " + (mw.w_x2[k] * 1000).ToString("F0") + "," + (mw.w_y2[k] * 1000).ToString("F0") + "\"/>");
                                if (mw.w_z2[k] - mw.w_z1[k] > 0.1)
                                {
                                    sw2.WriteLine("<上端高>" + ((mw.w_z2[k] * 1000 + base_h)).ToString("F0") + "</上端高>");
                                    sw2.WriteLine("<下端高>" + ((mw.w_z1[k] * 1000 + base_h)).ToString("F0") + "</下端高>");
                                }
                                else
                                {
                                    sw2.WriteLine("<上端高>" + ((mw.w_z1[k] * 1000 + base_h)).ToString("F0") + "</上端高>");
                                    sw2.WriteLine("<下端高>" + ((mw.w_z2[k] * 1000 + base_h)).ToString("F0") + "</下端高>");
                                }
                                sw2.WriteLine("</壁>");
                                break;
                            }


                        }
                    }

                }

                // The second wall set goes through the same four cases, with one difference: the
                // code-1 test needs the lower end within 0.1 of floor n rather than 1.0.
                if(checkBox5.Checked)
                {
                    for (k = 1; k <= mw.w2_Inc; k++)
                    {
                        for (n = 0; n < mw.floor_number; n++)
                        {
                            // With the tighter lower tolerance, a wall from 0.5 to 2.9 fails code
                            // 1 and is written as code 2 with bottom 1100, where the first set
                            // would snap it to 600.
                            if((Math.Abs(mw.w2_z1[k] - mw.w_floor[n])<0.1 && Math.Abs(mw.w2_z2[k] - mw.w_floor[n+1])<1.0)||
                                (Math.Abs(mw.w2_z2[k] - mw.w_floor[n]) < 0.1 && Math.Abs(mw.w2_z1[k] - mw.w_floor[n + 1]) < 1.0))
                            {
                                if(Math.Abs(mw.w2_z2[k] - mw.w2_z1[k])>2.1)
                                {
                                    sw2.WriteLine("<壁>");
                                    sw2.WriteLine("<層>" + (n + 1).ToString() + "</層>");
                                    sw2.WriteLine("<種類><コード>1</コード></種類>");
                                    sw2.WriteLine("<線分2D 始点終点=\"" + (mw.w2_x1[k] * 1000).ToString("F0") + "," + (mw.w2_y1[k] * 1000).ToString("F0") + " " + (mw.w2_x2[k] * 1000).ToString("F0") + "," + (mw.w2_y2[k] * 1000).ToString("F0") + "\"/>");
                                    sw2.WriteLine("<上端高>" + ((mw.w_floor[n + 1] * 1000 + base_h)).ToString("F0") + "</上端高>");
                                    sw2.WriteLine("<下端高>" + ((mw.w_floor[n] * 1000 + base_h)).ToString("F0") + "</下端高>");
                                    sw2.WriteLine("</壁>");
                                    break;
                                }
                            }

                            // Same rule as the first set: bottom at floor n, top at the higher
                            // end.
                            if ((Math.Abs(mw.w2_z1[k] - mw.w_floor[n]) < 0.1 && mw.w2_z2[k] - mw.w_floor[n] > 0.1) ||
                                (Math.Abs(mw.w2_z2[k] - mw.w_floor[n]) < 0.1 && mw.w2_z1[k] - mw.w_floor[n] > 0.1))
                            {
                                if (Math.Abs(mw.w2_z2[k] - mw.w2_z1[k]) > 0.1)
                                {
                                    sw2.WriteLine("<壁>");
                                    sw2.WriteLine("<層>" + (n + 1).ToString() + "</層>");
                                    sw2.WriteLine("<種類><コード>3</コード></種類>");
                                    sw2.WriteLine("<線分2D 始点終点=\"" + (mw.w2_x1[k] * 1000).ToString("F0") + "," + (mw.w2_y1[k] * 1000).ToString("F0") + " " + (mw.w2_x2[k] * 1000).ToString("F0") + "," + (mw.w2_y2[k] * 1000).ToString("F0") + "\"/>");
                                    if (mw.w2_z2[k] - mw.w2_z1[k] > 0.1)
                                    {
                                        sw2.WriteLine("<上端高>" + ((mw.w2_z2[k] * 1000 + base_h)).ToString("F0") + "</上端高>");
                                    }
                                    else
                                    {
                                        sw2.WriteLine("<上端高>" + ((mw.w2_z1[k] * 1000 + base_h)).ToString("F0") + "</上端高>");
                                    }
                                    sw2.WriteLine("<下端高>" + ((mw.w_floor[n] * 1000 + base_h)).ToString("F0") + "</下端高>");
                                    sw2.WriteLine("</壁>");
                                    break;
                                }
                            }

                            // Same rule as the first set: top at floor n + 1, bottom at the lower
                            // end.
                            if ((Math.Abs(mw.w2_z1[k] - mw.w_floor[n + 1]) < 0.1 && mw.w2_z2[k] - mw.w_floor[n + 1] < -0.1) ||
                                (Math.Abs(mw.w2_z2[k] - mw.w_floor[n + 1]) < 0.1 && mw.w2_z1[k] - mw.w_floor[n + 1] < -0.1))
                            {
                                if (Math.Abs(mw.w2_z2[k] - mw.w2_z1[k]) > 0.1)
                                {
                                    sw2.WriteLine("<壁>");
                                    sw2.WriteLine("<層>" + (n + 1).ToString() + "</層>");
                                    sw2.WriteLine("<種類><コード>2</コード></種類>");
                                    sw2.WriteLine("<線分2D 始点終点=\"" + (mw.w2_x1[k] * 1000).ToString("F0") + "," + (mw.w2_y1[k] * 1000).ToString("F0") + " " + (mw.w2_x2[k] * 1000).ToString("F0") + "," + (mw.w2_y2[k] * 1000).ToString("F0") + "\"/>");
                                    sw2.WriteLine("<上端高>" + (((mw.w_floor[n + 1] * 1000) + base_h)).ToString("F0") + "</上端高>");
                                    if (mw.w2_z2[k] - mw.w2_z1[k] > 0.1)
                                    {
                                        sw2.WriteLine("<下端高>" + ((mw.w2_z1[k] * 1000 + base_h)).ToString("F0") + "</下端高>");
                                    }
                                    else
                                    {
                                        sw2.WriteLine("<下端高>" + ((mw.w2_z2[k] * 1000 + base_h)).ToString("F0") + "</下端高>");
                                    }
                                    sw2.WriteLine("</壁>");
                                    break;
                                }
                            }

                            // Same rule as the first set: both ends strictly between floors n and
                            // n + 1, written as they are.
                            if ((mw.w2_z1[k] > mw.w_floor[n] && mw.w2_z2[k] < mw.w_floor[n + 1] && mw.w2_z2[k] - mw.w2_z1[k] > 0.1) ||
                                (mw.w2_z2[k] > mw.w_floor[n] && mw.w2_z1[k] < mw.w_floor[n + 1] && mw.w2_z1[k] - mw.w2_z2[k] > 0.1))
                            {
                                sw2.WriteLine("<壁>");
                                sw2.WriteLine("<層>" + (n + 1).ToString() + "</層>");
                                sw2.WriteLine("<種類><コード>4</コード></種類>");
                                sw2.WriteLine("<線分2D 始点終点=\"" + (mw.w2_x1[k]  * 1000).ToString("F0") + "," + (mw.w2_y1[k] * 1000).ToString("F0") + " " + (mw.w2_x2[k] * 1000).ToString("F0") + "," + (mw.w2_y2[k] * 1000).ToString("F0") + "\"/>");
                                if(mw.w2_z2[k] - mw.w2_z1[k] > 0.1)
                                {
                                    sw2.WriteLine("<上端高>" + ((mw.w2_z2[k] * 1000 + base_h)).ToString("F0") + "</上端高>");
                                    sw2.WriteLine("<下端高>" + ((mw.w2_z1[k] * 1000 + base_h)).ToString("F0") + "</下端高>");
                                }
                                else
                                {
                                    sw2.WriteLine("<上端高>" + ((mw.w2_z1[k] * 1000 + base_h)).ToString("F0") + "</上端高>");
                                    sw2.WriteLine("<下端高>" + ((mw.w2_z2[k] * 1000 + base_h)).ToString("F0") + "</下端高>");
                                }
                                sw2.WriteLine("</壁>");
                                break;
                            }
                        }
                    }
                }

                // The third wall set uses the same cases and tolerances as the second set; its
                // floor loop runs n up to floor_number inclusive.
                if(checkBox6.Checked)
                {
                    for (k = 1; k <= mw.w3_Inc; k++)
                    {
                        for (n = 0; n <= mw.floor_number; n++)
                        {
                            // The code-1 test needs the lower end within 0.1 of floor n and the
                            // upper end within 1.0 of floor n + 1.
                            if ((Math.Abs(mw.w3_z1[k] - mw.w_floor[n]) < 0.1 && Math.Abs(mw.w3_z2[k] - mw.w_floor[n + 1]) < 1.0) ||
                                (Math.Abs(mw.w3_z2[k] - mw.w_floor[n]) < 0.1 && Math.Abs(mw.w3_z1[k] - mw.w_floor[n + 1]) < 1.0))
                            {
                                if (Math.Abs(mw.w3_z2[k] - mw.w3_z1[k]) > 2.1)
                                {
                                    sw2.WriteLine("<壁>");
                                    sw2.WriteLine("<層>" + (n + 1).ToString() + "</層>");
                                    sw2.WriteLine("<種類><コード>1</コード></種類>");
                                    sw2.WriteLine("<線分2D 始点終点=\"" + (mw.w3_x1[k] * 1000).ToString("F0") + "," + (mw.w3_y1[k] * 1000).ToString("F0") + " " + (mw.w3_x2[k] * 1000).ToString("F0") + "," + (mw.w3_y2[k] * 1000).ToString("F0") + "\"/>");
                                    sw2.WriteLine("<上端高>" + ((mw.w_floor[n + 1] * 1000 + base_h)).ToString("F0") + "</上端高>");
                                    sw2.WriteLine("<下端高>" + ((mw.w_floor[n] * 1000 + base_h)).ToString("F0") + "</下端高>");
                                    sw2.WriteLine("</壁>");
                                    break;
                                }
                            }

                            // Standing on floor n, written as code 3.
                            if ((Math.Abs(mw.w3_z1[k] - mw.w_floor[n]) < 0.1 && mw.w3_z2[k] - mw.w_floor[n] > 0.1) ||
                                (Math.Abs(mw.w3_z2[k] - mw.w_floor[n]) < 0.1 && mw.w3_z1[k] - mw.w_floor[n] > 0.1))
                            {
                                if (Math.Abs(mw.w3_z2[k] - mw.w3_z1[k]) > 0.1)
                                {
                                    sw2.WriteLine("<壁>");
                                    sw2.WriteLine("<層>" + (n + 1).ToString() + "</層>");
                                    sw2.WriteLine("<種類><コード>3</コード></種類>");
                                    sw2.WriteLine("<線分2D 始点終点=\"" + (mw.w3_x1[k] * 1000).ToString("F0") + "," + (mw.w3_y1[k] * 1000).ToString("F0") + " " + (mw.w3_x2[k] * 1000).ToString("F0") + "," + (mw.w3_y2[k] * 1000).ToString("F0") + "\"/>");
                                    if (mw.w3_z2[k] - mw.w3_z1[k] > 0.1)
                                    {
                                        sw2.WriteLine("<上端高>" + ((mw.w3_z2[k] * 1000 + base_h)).ToString("F0") + "</上端高>");
                                    }
                                    else
                                    {
                                        sw2.WriteLine("<上端高>" + ((mw.w3_z1[k] * 1000 + base_h)).ToString("F0") + "</上端高>");
                                    }
                                    sw2.WriteLine("<下端高>" + ((mw.w_floor[n] * 1000 + base_h)).ToString("F0") + "</下端高>");
                                    sw2.WriteLine("</壁>");
                                    break;
                                }
                            }
                            // Hanging from floor n + 1, written as code 2.
                            if ((Math.Abs(mw.w3_z1[k] - mw.w_floor[n + 1]) < 0.1 && mw.w3_z2[k] - mw.w_floor[n + 1] < -0.1) ||
                                (Math.Abs(mw.w3_z2[k] - mw.w_floor[n + 1]) < 0.1 && mw.w3_z1[k] - mw.w_floor[n + 1] < -0.1))
                            {
                                if (Math.Abs(mw.w3_z2[k] - mw.w3_z1[k]) > 0.1)
                                {
                                    sw2.WriteLine("<壁>");
                                    sw2.WriteLine("<層>" + (n + 1).ToString() + "</層>");
                                    sw2.WriteLine("<種類><コード>2</コード></種類>");
                                    sw2.WriteLine("<線分2D 始点終点=\"" + (mw.w3_x1[k] * 1000).ToString("F0") + "," + (mw.w3_y1[k] * 1000).ToString("F0") + " " + (mw.w3_x2[k] * 1000).ToString("F0") + "," + (mw.w3_y2[k] * 1000).ToString("F0") + "\"/>");
                                    sw2.WriteLine("<上端高>" + (((mw.w_floor[n + 1] * 1000) + base_h)).ToString("F0") + "</上端高>");
                                    if (mw.w3_z2[k] - mw.w3_z1[k] > 0.1)
                                    {
                                        sw2.WriteLine("<下端高>" + ((mw.w3_z1[k] * 1000 + base_h)).ToString("F0") + "</下端高>");
                                    }
                                    else
                                    {
                                        sw2.WriteLine("<下端高>" + ((mw.w3_z2[k] * 1000 + base_h)).ToString("F0") + "</下端高>");
                                    }
                                    sw2.WriteLine("</壁>");
                                    break;
                                }
                            }

                            // Between floors, written as code 4.
                            if ((mw.w3_z1[k] > mw.w_floor[n] && mw.w3_z2[k] < mw.w_floor[n + 1] && mw.w3_z2[k] - mw.w3_z1[k] > 0.1) ||
                                (mw.w3_z2[k] > mw.w_floor[n] && mw.w3_z1[k] < mw.w_floor[n + 1] && mw.w3_z1[k] - mw.w3_z2[k] > 0.1))
                            {
                                sw2.WriteLine("<壁>");
                                sw2.WriteLine("<層>" + (n + 1).ToString() + "</層>");
                                sw2.WriteLine("<種類><コード>4</コード></種類>");
                                sw2.WriteLine("<線分2D 始点終点=\"" + (mw.w3_x1[k] * 1000).ToString("F0") + "," + (mw.w3_y1[k] * 1000).ToString("F0") + " " + (mw.w3_x2[k] * 1000).ToString("F0") + "," + (mw.w3_y2[k] * 1000).ToString("F0") + "\"/>");
                                if (mw.w3_z2[k] - mw.w3_z1[k] > 0.1)
                                {
                                    sw2.WriteLine("<上端高>" + ((mw.w3_z2[k] * 1000 + base_h)).ToString("F0") + "</上端高>");
                                    sw2.WriteLine("<下端高>" + ((mw.w3_z1[k] * 1000 + base_h)).ToString("F0") + "</下端高>");
                                }
                                else
                                {
                                    sw2.WriteLine("<上端高>" + ((mw.w3_z1[k] * 1000 + base_h)).ToString("F0") + "</上端高>");
                                    sw2.WriteLine("<下端高>" + ((mw.w3_z2[k] * 1000 + base_h)).ToString("F0") + "</下端高>");
                                }
                                sw2.WriteLine("</壁>");
                                break;
                            }


                        }
                    }
                }
                // Closes the wall section; the load-bearing walls below are independent of
                // checkboxes 4–6.
                sw2.WriteLine("</壁情報>");
                // For each set chosen by checkboxes 1–3, every wall that passes the storey-height
                // test (ends within 1.0 of two consecutive floors and a span over 2.1) is written
                // as a load-bearing wall on layer n + 1. Its type name and sheathing spec both
                // come from the parameter name.
                sw2.WriteLine("<耐力要素情報>");

                //耐力壁
                if(checkBox1.Checked)
                {
                    // Iterates the first wall set; its flat floor entries have no span and never
                    // pass the 2.1 test.
                    for (k = 1; k <= mw.w_Inc; k++)
                    {
                        for (n = 0; n <= mw.floor_number; n++)
                        {
                            // Uses the same nearness test as wall code 1, with the 1.0 tolerance
                            // on both ends.
                            if ((Math.Abs(mw.w_z1[k] - mw.w_floor[n]) < 1.0 && Math.Abs(mw.w_z2[k] - mw.w_floor[n + 1]) < 1.0) ||
                                Math.Abs(mw.w_z2[k] - mw.w_floor[n]) < 1.0 && Math.Abs(mw.w_z1[k] - mw.w_floor[n + 1]) < 1.0)
                            {
                                if (Math.Abs(mw.w_z2[k] - mw.w_z1[k]) > 2.1)
                                {
                                    // When checkBox7 is ticked, the ratio comes from the mw.Multi
                                    // table. A wall whose parameter id is not in mw.Multi_ID is
                                    // left out, and if mw.Multi_N is 0 no wall of this set is
                                    // written.
                                    if(checkBox7.Checked)
                                    {
                                        //定義あるもののみ　倍率出力
                                        for(kk=1;kk<=mw.Multi_N;kk++)
                                        {
                                            // Takes the first table entry whose id equals the
                                            // wall's parameter id; later duplicates of the same id
                                            // are never reached.
                                            if(mw.w_ParmID[k] == mw.Multi_ID[kk])
                                            {
                                                sw2.WriteLine("<耐力壁>");
                                                sw2.WriteLine("<層>" + (n + 1).ToString() + "</層>");
                                                sw2.WriteLine("<種別>0</種別>");
                                                sw2.WriteLine("<種別名称>" + mw.parm_name[mw.w_ParmID[k]] + "</種別名称>");
                                                sw2.WriteLine("<壁下地仕様>" + mw.parm_name[mw.w_ParmID[k]] + "</壁下地仕様>");
                                                // The ratio is written with default double
                                                // formatting, for example 2.5, unlike the fixed
                                                // formats used for lengths.
                                                sw2.WriteLine("<壁倍率>" + mw.Multi[kk].ToString() + "</壁倍率>");
                                                sw2.WriteLine("<線分2D 始点終点=\"" + (mw.w_x1[k] * 1000).ToString("F0") + "," + (mw.w_y1[k] * 1000).ToString("F0") + " " + (mw.w_x2[k] * 1000).ToString("F0") + "," + (mw.w_y2[k] * 1000).ToString("F0") + "\"/>");
                                                sw2.WriteLine("<寄り方向>0</寄り方向>");
                                                sw2.WriteLine("</耐力壁>");
                                                break;
                                            }
                                        }
                                        // Leaves the floor loop whether or not an id matched, so
                                        // each wall is considered for one floor only.
                                        break;
                                    }
                                    else
                                    {
                                        // Without checkBox7, every qualifying wall is written with
                                        // an empty 壁倍率 element.
                                        sw2.WriteLine("<耐力壁>");
                                        sw2.WriteLine("<層>" + (n + 1).ToString() + "</層>");
                                        sw2.WriteLine("<種別>0</種別>");
                                        sw2.WriteLine("<種別名称>" + mw.parm_name[mw.w_ParmID[k]] + "</種別名称>");
                                        sw2.WriteLine("<壁下地仕様>" + mw.parm_name[mw.w_ParmID[k]] + "</壁下地仕様>");
                                        sw2.WriteLine("<壁倍率></壁倍率>");
                                        sw2.WriteLine("<線分2D 始点終点=\"" + (mw.w_x1[k] * 1000).ToString("F0") + "," + (mw.w_y1[k] * 1000).ToString("F0") + " " + (mw.w_x2[k] * 1000).ToString("F0") + "," + (mw.w_y2[k] * 1000).ToString("F0") + "\"/>");
                                        sw2.WriteLine("<寄り方向>0</寄り方向>");
                                        sw2.WriteLine("</耐力壁>");
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                // The second wall set goes through the same test and the same two branches as the
                // first set.
                if (checkBox2.Checked)
                {
                    for (k = 1; k <= mw.w2_Inc; k++)
                    {
                        for (n = 0; n <= mw.floor_number; n++)
                        {
                            if ((Math.Abs(mw.w2_z1[k] - mw.w_floor[n]) < 1.0 && Math.Abs(mw.w2_z2[k] - mw.w_floor[n + 1]) < 1.0) ||
                                Math.Abs(mw.w2_z2[k] - mw.w_floor[n]) < 1.0 && Math.Abs(mw.w2_z1[k] - mw.w_floor[n + 1]) < 1.0)
                            {
                                if (Math.Abs(mw.w2_z2[k] - mw.w2_z1[k]) > 2.1)
                                {
                                    if (checkBox7.Checked)
                                    {
                                        //定義あるもののみ　倍率出力
                                        for (kk = 1; kk <= mw.Multi_N; kk++)
                                        {
                                            // Matches the wall's parameter id against the Multi_ID
                                            // table, taking the first equal entry.
                                            if (mw.w2_ParmID[k] == mw.Multi_ID[kk])
                                            {
                                                sw2.WriteLine("<耐力壁>");
                                                sw2.WriteLine("<層>" + (n + 1).ToString() + "</層>");
                                                sw2.WriteLine("<種別>0</種別>");
                                                sw2.WriteLine("<種別名称>" + mw.parm_name[mw.w2_ParmID[k]] + "</種別名称>");
                                                sw2.WriteLine("<壁下地仕様>" + mw.parm_name[mw.w2_ParmID[k]] + "</壁下地仕様>");
                                                sw2.WriteLine("<壁倍率>" + mw.Multi[kk].ToString() + "</壁倍率>");
                                                sw2.WriteLine("<線分2D 始点終点=\"" + (mw.w2_x1[k] * 1000).ToString("F0") + "," + (mw.w2_y1[k] * 1000).ToString("F0") + " " + (mw.w2_x2[k] * 1000).ToString("F0") + "," + (mw.w2_y2[k] * 1000).ToString("F0") + "\"/>");
                                                sw2.WriteLine("<寄り方向>0</寄り方向>");
                                                sw2.WriteLine("</耐力壁>");
                                                break;
                                            }
                                        }
                                    }
                                    else
                                    {
                                    // Without checkBox7, every qualifying wall is written with an
                                    // empty ratio.
                                    sw2.WriteLine("<耐力壁>");
                                    sw2.WriteLine("<層>" + (n + 1).ToString() + "</層>");
                                    sw2.WriteLine("<種別>0</種別>");
                                    sw2.WriteLine("<種別名称>" + mw.parm_name[mw.w2_ParmID[k]] + "</種別名称>");
                                    sw2.WriteLine("<壁下地仕様>" + mw.parm_name[mw.w2_ParmID[k]] + "</壁下地仕様>");
                                    sw2.WriteLine("<壁倍率></壁倍率>");
                                    sw2.WriteLine("<線分2D 始点終点=\"" + (mw.w2_x1[k] * 1000).ToString("F0") + "," + (mw.w2_y1[k] * 1000).ToString("F0") + " " + (mw.w2_x2[k] * 1000).ToString("F0") + "," + (mw.w2_y2[k] * 1000).ToString("F0") + "\"/>");
                                    sw2.WriteLine("<寄り方向>0</寄り方向>");
                                    sw2.WriteLine("</耐力壁>");
                                    break;
                                    }
                                }
                            }
                        }
                    }
                }
                // The third wall set goes through the same test and the same two branches as the
                // first set.
                if (checkBox3.Checked)
                {
                    for (k = 1; k <= mw.w3_Inc; k++)
                    {
                        for (n = 0; n <= mw.floor_number; n++)
                        {
                            if ((Math.Abs(mw.w3_z1[k] - mw.w_floor[n]) < 1.0 && Math.Abs(mw.w3_z2[k] - mw.w_floor[n + 1]) < 1.0) ||
                                Math.Abs(mw.w3_z2[k] - mw.w_floor[n]) < 1.0 && Math.Abs(mw.w3_z1[k] - mw.w_floor[n + 1]) < 1.0)
                            {
                                if (Math.Abs(mw.w3_z2[k] - mw.w3_z1[k]) > 2.1)
                                {
                                    if (checkBox7.Checked)
                                    {
                                        //定義あるもののみ　倍率出力
                                        for (kk = 1; kk <= mw.Multi_N; kk++)
                                        {
                                            // Matches the wall's parameter id against the Multi_ID
                                            // table, taking the first equal entry.
                                            if (mw.w3_ParmID[k] == mw.Multi_ID[kk])
                                            {
                                                sw2.WriteLine("<耐力壁>");
                                                sw2.WriteLine("<層>" + (n + 1).ToString() + "</層>");
                                                sw2.WriteLine("<種別>0</種別>");
                                                sw2.WriteLine("<種別名称>" + mw.parm_name[mw.w3_ParmID[k]] + "</種別名称>");
                                                sw2.WriteLine("<壁下地仕様>" + mw.parm_name[mw.w3_ParmID[k]] + "</壁下地仕様>");
                                                sw2.WriteLine("<壁倍率>" + mw.Multi[kk].ToString() + "</壁倍率>");
                                                sw2.WriteLine("<線分2D 始点終点=\"" + (mw.w3_x1[k] * 1000).ToString("F0") + "," + (mw.w3_y1[k] * 1000).ToString("F0") + " " + (mw.w3_x2[k] * 1000).ToString("F0") + "," + (mw.w3_y2[k] * 1000).ToString("F0") + "\"/>");
                                                sw2.WriteLine("<寄り方向>0</寄り方向>");
                                                sw2.WriteLine("</耐力壁>");
                                                break;
                                            }
                                        }
                                        // Leaves the floor loop once the wall has been checked
                                        // against the table.
                                        break;
                                    }
                                    else
                                    {

                                        sw2.WriteLine("<耐力壁>");
                                        sw2.WriteLine("<層>" + (n + 1).ToString() + "</層>");
                                        sw2.WriteLine("<種別>0</種別>");
                                        sw2.WriteLine("<種別名称>" + mw.parm_name[mw.w3_ParmID[k]] + "</種別名称>");
                                        sw2.WriteLine("<壁下地仕様>" + mw.parm_name[mw.w3_ParmID[k]] + "</壁下地仕様>");
                                        sw2.WriteLine("<壁倍率></壁倍率>");
                                        sw2.WriteLine("<線分2D 始点終点=\"" + (mw.w3_x1[k] * 1000).ToString("F0") + "," + (mw.w3_y1[k] * 1000).ToString("F0") + " " + (mw.w3_x2[k] * 1000).ToString("F0") + "," + (mw.w3_y2[k] * 1000).ToString("F0") + "\"/>");
                                        sw2.WriteLine("<寄り方向>0</寄り方向>");
                                        sw2.WriteLine("</耐力壁>");
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                // The root is closed with Write, so the file ends without a trailing line break.
                sw2.WriteLine("</耐力要素情報>");
                sw2.Write("</CADIF>");
                
                // Closing the writer flushes the buffered text to disk.
                sw2.Close();
                // The form closes only after a file has been written.
                Close();
            }

        }

        /// <summary>
        /// Puts the chosen CSV path into textBox2; it only updates the text box, and the export
        /// reads nothing from it.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            OpenFileDialog op = new OpenFileDialog();
            //[ファイルの種類] ボックスに表示される選択肢を設定
            op.Filter = "csv file(*.csv)|*.csv|All files(*.*)|*.*";
            //[ダイアログのタイトル]を設定する
            op.Title = "壁倍率定義ﾌｧｲﾙを選んでください";
            //[ダイアログを表示する]
            if (op.ShowDialog() == DialogResult.OK)
            {
                // If the user cancels the dialog, the previous path stays.
                textBox2.Text = op.FileName;
            }

        }

        /// <summary>
        /// Shows the CSV path controls only while checkBox7 is ticked. The designer starts the box
        /// ticked and the controls visible, so this handler only matters after the user changes the
        /// box.
        /// </summary>
        private void checkBox7_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox7.Checked)
            {
                label7.Visible = true;
                textBox2.Visible = true;
                button3.Visible = true;
            }
            else
            {
                label7.Visible = false;
                textBox2.Visible = false;
                button3.Visible = false;
            }
        }

        /// <summary>
        /// File.Exists with a bare file name checks the process's current directory. If the
        /// settings file is found, its path under Application.StartupPath is shown in textBox2, and
        /// mw.wall_capacity(1) is called.
        /// </summary>
        private void CEDXM_out_Load(object sender, EventArgs e)
        {
            //壁定義テキストファイル
            if (!File.Exists("設定値.csv"))
            {
                //ファイルが無い場合
                MessageBox.Show("起動したフォルダに耐力壁定義ﾌｧｲﾙがみつかりません");
                // Returning early leaves textBox2 empty and skips the wall_capacity call, but the
                // form still opens and can export.
                return;
            }

            // The path shown is built from the application folder, not from the directory that
            // File.Exists checked.
            textBox2.Text = System.Windows.Forms.Application.StartupPath + "\\設定値.csv";

            // Called only when the settings file exists; the argument 1 is passed as it stands.
            mw.wall_capacity(1);
        }




    }
}
