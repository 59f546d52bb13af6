/*
 * Keeps the weight settings in 重量設定.csv, which sits in the start-up folder. read_weightsetting
 * parses that CSV into public static 1-based arrays: unit-area weights (finishing and live loads)
 * go into the weightparm_* arrays, and floor and wall specifications, each naming the weight items
 * it combines, go into the floorparm_* arrays. Loading the form copies those arrays into four
 * grids. Clicking a floor or wall row ticks the items its load cell names, and button1_Click
 * writes the ticked items back into that cell. csv更新 rebuilds the file from the grids and sums
 * each combination into weightparm_set, and button2_Click then re-reads it so the arrays match
 * what was written.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace wallstat1
{
    public partial class weight2 : Form
    {
        /// <summary>
        /// Weight records are 1-based: read_weightsetting and csv更新 both increment weightparm_N
        /// before storing, so entries 1..weightparm_N are the live ones. weightparm_id is the id
        /// from the CSV's first column, and the '-' lists in floor and wall rows refer to records
        /// by this id, not by array index.
        /// </summary>
        public static int[] weightparm_id = new int[100000];       //番号
        /// <summary>
        /// 1 marks a finishing weight, which has one value and is shown in Finishingdatagrid. 2
        /// marks a live load, which has three values and is shown in Liveloaddatagrid.
        /// read_weightsetting parses any type other than 1 like a live load, but the form only
        /// displays types 1 and 2.
        /// </summary>
        public static int[] weightparm_type = new int[100000];
        /// <summary>
        /// Grids, floor and wall load cells and csv更新 all match weight items by this name. When two
        /// records share a name, csv更新 takes the id of the last match, which is why names must stay
        /// unique.
        /// </summary>
        public static string[] weightparm_name = new string[100000];                 //文字列のパラメータ
        public static bool[] weightparm_used = new bool[10000];                       //使用されているもの
        /// <summary>
        /// The first index is the value slot and the second is the record index. A finishing weight
        /// uses slot 1 only. A live load uses slots 1, 2 and 3, taken from CSV fields 4 to 6 and
        /// shown under the 床・小梁, 架構用 and 地震用 columns.
        /// </summary>
        public static double[,] weightparm_value = new double[300, 100000];             //パラメータの数値
        public static string[] weightparm_memo = new string[100000];               //注釈
        /// <summary>
        /// weightparm1_Number[k] holds the record index of the k-th finishing weight read, for k
        /// from 1 to weight_parm_N1, stored as a double.
        /// </summary>
        public static double[] weightparm1_Number = new double[100000];
        /// <summary>
        /// The same mapping for live loads: weightparm2_Number[k] is the record index of the k-th
        /// live load read, for k up to weight_parm_N2.
        /// </summary>
        public static double[] weightparm2_Number = new double[100000];

        /// <summary>
        /// read_weightsetting resets this count to 0. csv更新 raises it when a grid row names an item
        /// not yet in the arrays, so for a moment the arrays hold more than the file did.
        /// </summary>
        public static int weightparm_N;    //パラメータのデータ数

        /// <summary>
        /// Floor and wall records, 1-based like the weight records. floorparm_id is the id from the
        /// [重量] section, and csv更新 reuses it for a grid row with the same name.
        /// </summary>
        public static int[] floorparm_id = new int[100000];       //番号
        /// <summary>
        /// 1 is a floor row shown in typeoffloor, 2 is a wall row shown in typeofwall; records of
        /// other types are read but never displayed.
        /// </summary>
        public static int[] floorparm_type = new int[100000];
        public static string[] floorparm_name = new string[100000];                 //文字列のパラメータ
        /// <summary>
        /// The weight item names this floor or wall combines, joined with ',' and rebuilt from the
        /// id list when read. It fills the grid's 荷重 column, which the click handlers split to
        /// restore ticks.
        /// </summary>
        public static string[] floorparm_setting = new string[100000];             //仕様
        public static string[] floorparm_memo = new string[100000];               //注釈
        /// <summary>
        /// Buffer in which read_weightsetting builds the joined names before copying them to
        /// floorparm_setting, so after a read both hold the same text.
        /// </summary>
        public static string[] floorparm_string = new string[100000];


        /// <summary>
        /// Count of floor and wall records together, reset by read_weightsetting. csv更新 never
        /// raises it, so new floor or wall rows only enter the arrays on the re-read.
        /// </summary>
        public static int floorparm_N;    //パラメータのデータ数

        /// <summary>
        /// weightparm_set[slot, id] holds the summed load of a floor or wall combination. Slots 1
        /// to 3 line up with the value slots of weightparm_value, and the second index is the floor
        /// or wall id, not a record index.
        /// </summary>
        public static double[,] weightparm_set = new double[100, 10000];
        public static double[,] member_weightparm_set = new double[100, 10000];
        /// <summary>
        /// Counts of finishing and live-load records seen by read_weightsetting, which also bound
        /// the weightparm1_Number and weightparm2_Number lists; csv更新 does not update them.
        /// </summary>
        public static int weight_parm_N1;
        public static int weight_parm_N2;
        /// <summary>
        /// Both start at 99 and are overwritten by csv更新: LoadNumber gets the number of floor rows
        /// saved and FinishingNumber the number of wall rows saved.
        /// </summary>
        public static int FinishingNumber=99;
        public static int LoadNumber=99;

        /// <summary>
        /// Section flag for read_weightsetting: 1 after a [単位面積重量] header, 0 after a [重量] header.
        /// It is static and not reset per call.
        /// </summary>
        public static int dammy;

        public weight2()
        {
            // Column resizing is turned on only after InitializeComponent, once the grids it
            // builds exist.
            InitializeComponent();

            typeoffloor.AllowUserToResizeColumns = true;
            typeofwall.AllowUserToResizeColumns = true;
            Liveloaddatagrid.AllowUserToResizeColumns = true;
            Finishingdatagrid.AllowUserToResizeColumns = true;
        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reads the settings file and copies the static arrays into the grids. Finishing weights
        /// go to Finishingdatagrid as blank tick, name and slot 1. Live loads go to
        /// Liveloaddatagrid with all three slots. Floor and wall records go to their tab's grid as
        /// blank tick, name, joined load names and memo. If the file is absent, the counts keep
        /// their previous values, so the grids show whatever the arrays last held, which is nothing
        /// on a first load.
        /// </summary>
        private void weight2_Load(object sender, EventArgs e)
        {

            // The path is built from Application.StartupPath, the same folder csv更新 writes to, so
            // saving and reloading work on one file.
            weight2.read_weightsetting(Application.StartupPath + @"\重量設定.csv");

            

            //グリッドに書き込み
            for (int i = 1; i <= weightparm_N; i++)
            {
                // Loops start at 1 because records are 1-based; the first grid column is left ""
                // so every row starts unticked.
                if (weightparm_type[i] == 1)
                {
                    Finishingdatagrid.Rows.Add("", weightparm_name[i], weightparm_value[1, i]);
                }
                else if (weightparm_type[i] == 2)
                {
                    Liveloaddatagrid.Rows.Add("", weightparm_name[i], weightparm_value[1, i], weightparm_value[2, i], weightparm_value[3, i]);
                }
            }

            // Floor and wall rows are split by type, 1 into the 床 tab and 2 into the 壁 tab, and
            // show floorparm_setting rather than the raw id list.
            for (int i = 1; i <= floorparm_N; i++)
            {
                if (floorparm_type[i] == 1)
                {
                    typeoffloor.Rows.Add("", floorparm_name[i], floorparm_setting[i], floorparm_memo[i]);

                }
                else if (floorparm_type[i] == 2)
                {
                    typeofwall.Rows.Add("", floorparm_name[i], floorparm_setting[i], floorparm_memo[i]);

                }
            }
            // Allowing new rows gives each grid a trailing placeholder row. csv更新 relies on it
            // being last, since its row loops stop at Rows.Count - 1.
            Finishingdatagrid.AllowUserToAddRows = true;
            Liveloaddatagrid.AllowUserToAddRows = true;
            typeoffloor.AllowUserToAddRows = true;
            typeofwall.AllowUserToAddRows = true;

            // With row deletion on, the Delete key can remove rows as well as deletebutton; either
            // way only the grid changes until csv更新 runs.
            Finishingdatagrid.AllowUserToDeleteRows = true;
            Liveloaddatagrid.AllowUserToDeleteRows = true;
            typeoffloor.AllowUserToDeleteRows = true;
            typeofwall.AllowUserToDeleteRows = true;
        }


        /// <summary>
        /// Parses the CSV into the static arrays, splitting each line with mw.sep and routing it by
        /// the last section header seen. [単位面積重量] rows are id, type, name, then one value for type
        /// 1 or three otherwise. [重量] rows are id, type, name, a '-' list of weight ids, then memo.
        /// The id list is resolved against weights already read, so that section must come first,
        /// which csv更新 ensures. Fields are parsed with int.Parse and double.Parse and indexed
        /// directly, so a short or non-numeric row throws out of this method.
        /// </summary>
        public static void read_weightsetting(string filename)
        {
            //CSVファイルを読み込む
            string[] str = new string[5];
            string[] strArr = new string[5];

            if (System.IO.File.Exists(filename) == false)
            {

                // A missing file only produces a message when mw.ver is "CLT"; otherwise nothing
                // is reported and the arrays keep their contents.
                if (mw.ver == "CLT")
                {
                    System.Windows.Forms.MessageBox.Show(@"起動したフォルダに重量設定.csvがみつかりません"+filename);
                }
            }
            else          //20150426 ヘッダなしに対応
            {
                // Encoding.Default matches the encoding csv更新 writes with, so the Japanese headers
                // and names compare equal on reading.
                System.IO.StreamReader fs = new System.IO.StreamReader(filename, System.Text.Encoding.Default);
                // Counts are reset but the arrays are not cleared; entries beyond the new counts
                // keep earlier data and are skipped by every count-bounded loop.
                weightparm_N = 0;
                floorparm_N = 0;
                weight_parm_N1 = 0;
                weight_parm_N2 = 0;
                while (fs.Peek() > -1)
                {
                    str = fs.ReadLine().Split(mw.sep);
                    // Only the first field is compared, so a header line with trailing separators
                    // still switches section, and header lines store nothing. A line before any
                    // header goes to the section dammy already names: floor and wall on the first
                    // read, otherwise the section the previous read ended in.
                    if (str[0] == "[重量]")
                    {
                        dammy = 0;
                    }
                    else if (str[0] == "[単位面積重量]")
                    {
                        dammy = 1;
                    }
                    else if (dammy == 1)
                    {
                        // Example: "4,2,LL1,1800,1300,600" becomes record n with type 2 and slots
                        // 1800, 1300 and 600, and, as the k-th live load, sets
                        // weightparm2_Number[k] = n. A type-2 row with fewer than six fields
                        // throws.
                        weightparm_N++;
                        weightparm_id[weightparm_N] = int.Parse(str[0]);
                        weightparm_type[weightparm_N] = int.Parse(str[1]);
                        weightparm_name[weightparm_N] = str[2];

                        // Only a type-1 row stops after the single value; any other type needs the
                        // three value fields.
                        if (weightparm_type[weightparm_N] == 1)
                        {
                            weight_parm_N1++;
                            weightparm_value[1, weightparm_N] = double.Parse(str[3]);
                            weightparm1_Number[weight_parm_N1] = weightparm_N;
                        }
                        else
                        {
                            weight_parm_N2++;
                            weightparm_value[1, weightparm_N] = double.Parse(str[3]);
                            weightparm_value[2, weightparm_N] = double.Parse(str[4]);
                            weightparm_value[3, weightparm_N] = double.Parse(str[5]);
                            weightparm2_Number[weight_parm_N2] = weightparm_N;
                        }
                    }
                    else if (dammy == 0)
                    {
                        // A floor or wall row needs at least five fields; str[4] is read even for
                        // an empty memo.
                        floorparm_N++;
                        floorparm_id[floorparm_N] = int.Parse(str[0]);
                        floorparm_type[floorparm_N] = int.Parse(str[1]);
                        floorparm_name[floorparm_N] = str[2];
                        floorparm_memo[floorparm_N] = str[4];
                        // Example: with weight id 1 named A and id 4 named B, the list "4-1" gives
                        // "B,A". Names follow the list order, ids with no weight record are
                        // dropped, and if two records share an id, both names are appended.
                        strArr = str[3].Split('-');
                        floorparm_string[floorparm_N] = "";
                        int N;
                        N = 0;
                        for (int j = 0; j < strArr.Length; j++)
                        {
            
                            for (int i = 1; i <= weightparm_N; i++)
                            {
                                if (weightparm_id[i].ToString() == strArr[j])
                                {
                                    // N records whether a name is already in the string, so only
                                    // the first name goes in without a leading comma.
                                    if (N == 0)
                                    {
                                        floorparm_string[floorparm_N] = weightparm_name[i];
                                        N++;
                                    }
                                    else
                                    {
                                        floorparm_string[floorparm_N] = floorparm_string[floorparm_N] + "," + weightparm_name[i];
                                    }
                                }
                            }
                        }
                        // The joined names become the setting shown in the grid, which is also the
                        // text button1_Click later rebuilds.
                        floorparm_setting[floorparm_N] = floorparm_string[floorparm_N];

                    }
                }
                // The reader is closed only on this path; an exception from parsing leaves this
                // line unreached.
                fs.Close();
            }

        }

        //ここから下は以前のやつ
        private void Finishingdatagrid_Click(object sender, EventArgs e)
        {
            // Toggles the ✓ in column 0 of the current row and makes it the only selected row;
            // these ticks are what button1_Click collects. Click fires for a click anywhere on the
            // grid, and the handler works from CurrentRow rather than the point clicked. With no
            // current row, CurrentRow is null and the exception is swallowed.
            try
            {
                for (int i = 0; i < Finishingdatagrid.Rows.Count; i++)
                {
                    if (i == Finishingdatagrid.CurrentRow.Index)
                    {
                        if ((string)Finishingdatagrid.Rows[i].Cells[0].Value == "✓")
                        {
                            Finishingdatagrid.Rows[i].Cells[0].Value = "";
                        }
                        else Finishingdatagrid.Rows[i].Cells[0].Value = "✓";
                        Finishingdatagrid.Rows[i].Selected = true;

                    }
                    else Finishingdatagrid.Rows[i].Selected = false;
                }

            }
            catch { }

        }

        private void Liveloaddatagrid_Click(object sender, EventArgs e)
        {
            // Same toggle as Finishingdatagrid_Click, applied to the live-load grid, whose ticked
            // rows button1_Click lists ahead of the finishing weights.
            try
            {
                for (int i = 0; i < Liveloaddatagrid.Rows.Count; i++)
                {
                    if (i == Liveloaddatagrid.CurrentRow.Index)
                    {
                        if ((string)Liveloaddatagrid.Rows[i].Cells[0].Value == "✓")
                        {
                            Liveloaddatagrid.Rows[i].Cells[0].Value = "";
                        }
                        else Liveloaddatagrid.Rows[i].Cells[0].Value = "✓";
                        Liveloaddatagrid.Rows[i].Selected = true;

                    }
                    else Liveloaddatagrid.Rows[i].Selected = false;
                }
            }
            catch { }


        }

        /// <summary>
        /// Rewrites the load cell (column 2) of the selected row on the visible tab. Ticked live
        /// loads come first, then ticked finishing weights, joined with ','. Example: ticked LL1
        /// with F1 and F2 gives "LL1,F1,F2". The memo cell (column 3) takes textBox1's text, but
        /// only when at least one item is ticked. SelectedRows[0] throws when that grid has no
        /// selected row; the catch then shows a notice and the cell keeps its value.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                int g;
                g = tabControl1.SelectedIndex;
                int N = 0;

                // SelectedIndex 1 is the 壁 tab, which holds typeofwall in the tab order
                // InitializeComponent sets.
                if (tabControl1.SelectedIndex.ToString() == "1")
                {
                    // Clearing first means a wall row with nothing ticked ends up holding ""
                    // rather than its old list.
                    typeofwall.SelectedRows[0].Cells[2].Value = "";
                    for (int i = 0; i < Liveloaddatagrid.Rows.Count; i++)
                    {
                        if ((string)Liveloaddatagrid.Rows[i].Cells[0].Value == "✓")
                        {
                            // N counts the names already written and keeps counting across both
                            // grids, so every name after the first, including the first finishing
                            // one, is preceded by a comma.
                            if (N == 0)
                            {
                                typeofwall.SelectedRows[0].Cells[2].Value = (string)Liveloaddatagrid.Rows[i].Cells[1].Value;
                            }
                            else
                            {
                                typeofwall.SelectedRows[0].Cells[2].Value = (string)typeofwall.SelectedRows[0].Cells[2].Value + "," + (string)Liveloaddatagrid.Rows[i].Cells[1].Value;
                            }
                            typeofwall.SelectedRows[0].Cells[3].Value = textBox1.Text;
                            N++;
                        }
                    }

                    for (int i = 0; i < Finishingdatagrid.Rows.Count; i++)
                    {
                        if ((string)Finishingdatagrid.Rows[i].Cells[0].Value == "✓")
                        {
                            if (N == 0)
                            {
                                typeofwall.SelectedRows[0].Cells[2].Value = (string)Finishingdatagrid.Rows[i].Cells[1].Value;
                            }
                            else
                            {
                                typeofwall.SelectedRows[0].Cells[2].Value = (string)typeofwall.SelectedRows[0].Cells[2].Value + "," + (string)Finishingdatagrid.Rows[i].Cells[1].Value;
                            }
                            typeofwall.SelectedRows[0].Cells[3].Value = textBox1.Text;
                            N++;
                        }
                    }

                }


                // N is reset before the floor branch; only one branch runs per click because
                // SelectedIndex is either 0 or 1.
                N = 0;
                if (tabControl1.SelectedIndex.ToString() == "0")
                {
                    // The floor cell is reset to null, not "". With nothing ticked, the floor
                    // click handlers then take their null branch and clear both tick columns, and
                    // csv更新 writes an empty id list for that row.
                    typeoffloor.SelectedRows[0].Cells[2].Value = null;
                    for (int i = 0; i < Liveloaddatagrid.Rows.Count; i++)
                    {
                        if ((string)Liveloaddatagrid.Rows[i].Cells[0].Value == "✓")
                        {
                            if (N == 0)
                            {
                                typeoffloor.SelectedRows[0].Cells[2].Value = (string)Liveloaddatagrid.Rows[i].Cells[1].Value;
                            }
                            else
                            {
                                typeoffloor.SelectedRows[0].Cells[2].Value = (string)typeoffloor.SelectedRows[0].Cells[2].Value + "," + (string)Liveloaddatagrid.Rows[i].Cells[1].Value;
                            }
                            typeoffloor.SelectedRows[0].Cells[3].Value = textBox1.Text;
                            N++;
                        }
                    }

                    for (int i = 0; i < Finishingdatagrid.Rows.Count; i++)
                    {
                        if ((string)Finishingdatagrid.Rows[i].Cells[0].Value == "✓")
                        {
                            if (N == 0)
                            {
                                typeoffloor.SelectedRows[0].Cells[2].Value = (string)Finishingdatagrid.Rows[i].Cells[1].Value;
                            }
                            else
                            {
                                typeoffloor.SelectedRows[0].Cells[2].Value = (string)typeoffloor.SelectedRows[0].Cells[2].Value + "," + (string)Finishingdatagrid.Rows[i].Cells[1].Value;
                            }
                            typeoffloor.SelectedRows[0].Cells[3].Value = textBox1.Text;
                            N++;
                        }
                    }

                }
            }
            catch
            {
                MessageBox.Show("荷重組み合わせ更新後にcsv更新してください．", "注意");
                return;
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Saves first, then re-reads the file, so the static arrays pick up the ids assigned
            // during the save and drop the interim appends. The grids are not reloaded, and an
            // exception thrown by csv更新 is not caught here.
            csv更新();
            weight2.read_weightsetting(Application.StartupPath + @"\重量設定.csv");

        }

        /// <summary>
        /// Makes the current wall row the only ticked, selected and highlighted row, shows its memo
        /// in textBox1, and re-ticks the Finishingdatagrid rows its load cell names. Unlike the
        /// floor handlers, the live-load grid is cleared only when the cell is null; with a
        /// non-null cell its ticks are left as they were. typeofwall_CellDoubleClick and
        /// typeofwall_CellContentClick run the same steps.
        /// </summary>
        private void typeofwall_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            //メンバにチェックを付ける
            try
            {
                for (int i = 0; i < typeofwall.Rows.Count; i++)
                {
                    if (i == typeofwall.CurrentRow.Index)
                    {
                        typeofwall.Rows[i].Cells[0].Value = "✓";
                        typeofwall.Rows[i].Selected = true;
                        //備考を表示

                        try
                        {
                            // A null memo leaves textBox1 unchanged, so it keeps the previous
                            // row's memo; the notice only shows if reading the cell throws.
                            if (typeofwall.Rows[i].Cells[3].Value != null)
                                textBox1.Text = typeofwall.Rows[i].Cells[3].Value.ToString();
                        }
                        catch
                        {
                            MessageBox.Show("備考欄に入力してください．", "注意");
                        }

                    }
                    else
                    {
                        typeofwall.Rows[i].Cells[0].Value = "";
                        typeofwall.Rows[i].Selected = false;
                    }
                }


                // A second pass after the ticks paints the current row yellow on red and resets
                // the others to white on black, so exactly one row stands out.
                for (int i = 0; i < typeofwall.Rows.Count; i++)
                {
                    if (i == typeofwall.CurrentRow.Index)
                    {
                        typeofwall.Rows[i].DefaultCellStyle.BackColor = Color.Yellow;
                        typeofwall.Rows[i].DefaultCellStyle.ForeColor = Color.Red;
                        typeofwall.Rows[i].Selected = true;
                    }
                    else
                    {
                        typeofwall.Rows[i].DefaultCellStyle.BackColor = Color.White;
                        typeofwall.Rows[i].DefaultCellStyle.ForeColor = Color.Black;
                        typeofwall.Rows[i].Selected = false;
                    }
                }

                //文字列分割
                int r;
                // The cell is split with mw.sep, and a finishing row is ticked only when its name
                // equals a piece exactly. Several names are found only when the separator in the
                // cell is mw.sep.
                r = typeofwall.CurrentRow.Index;
                if (typeofwall.Rows[r].Cells[2].Value != null)
                {
                    int k;
                    string[] s = typeofwall.Rows[r].Cells[2].Value.ToString().Split(mw.sep);
                    // The tick column is made editable and drawn in black before it is rewritten,
                    // so the restored ticks are visible.
                    Finishingdatagrid.ReadOnly = false;
                    Finishingdatagrid.Columns[0].DefaultCellStyle.ForeColor = Color.Black;
                    for (int i = 0; i < Finishingdatagrid.Rows.Count; i++)
                    {
                        Finishingdatagrid.Rows[i].Cells[0].Value = "";
                    }

                    for (k = 0; k < s.Length; k++)
                    {
                        for (int i = 0; i < Finishingdatagrid.Rows.Count; i++)
                        {
                            if ((string)Finishingdatagrid.Rows[i].Cells[1].Value == s[k])
                            {
                                Finishingdatagrid.Rows[i].Cells[0].Value = "✓";
                            }
                        }

                    }

                }

                else
                {
                    // With no load cell, both tick columns are cleared, so button1_Click would
                    // start from an empty selection.
                    for (int i = 0; i < Finishingdatagrid.Rows.Count; i++)
                    {
                        Finishingdatagrid.Rows[i].Cells[0].Value = "";

                    }

                    for (int i = 0; i < Liveloaddatagrid.Rows.Count; i++)
                    {
                        Liveloaddatagrid.Rows[i].Cells[0].Value = "";

                    }
                }
            }
            catch { }


        }

        /// <summary>
        /// Floor version of the wall handler: ticks, selects and highlights the current row and
        /// shows its memo. Both the live-load and finishing tick columns are then cleared and
        /// re-ticked from the row's load cell, since a floor combination can contain both kinds.
        /// </summary>
        private void typeoffloor_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                for (int i = 0; i < typeoffloor.Rows.Count; i++)
                {
                    if (i == typeoffloor.CurrentRow.Index)
                    {
                        typeoffloor.Rows[i].Cells[0].Value = "✓";
                        typeoffloor.Rows[i].Selected = true;
                        //備考を表示

                        try
                        {
                            if (typeoffloor.Rows[i].Cells[3].Value != null)
                                textBox1.Text = typeoffloor.Rows[i].Cells[3].Value.ToString();
                        }
                        catch
                        {
                            MessageBox.Show("備考欄に入力してください．", "注意");
                        }

                    }
                    else
                    {
                        typeoffloor.Rows[i].Cells[0].Value = "";
                        typeoffloor.Rows[i].Selected = false;
                    }
                }


                for (int i = 0; i < typeoffloor.Rows.Count; i++)
                {
                    if (i == typeoffloor.CurrentRow.Index)
                    {
                        typeoffloor.Rows[i].DefaultCellStyle.BackColor = Color.Yellow;
                        typeoffloor.Rows[i].DefaultCellStyle.ForeColor = Color.Red;
                        typeoffloor.Rows[i].Selected = true;
                    }
                    else
                    {
                        typeoffloor.Rows[i].DefaultCellStyle.BackColor = Color.White;
                        typeoffloor.Rows[i].DefaultCellStyle.ForeColor = Color.Black;
                        typeoffloor.Rows[i].Selected = false;
                    }
                }

                //文字列分割
                int r;
                r = typeoffloor.CurrentRow.Index;
                if (typeoffloor.Rows[r].Cells[2].Value != null)
                {
                    int k;
                    string[] s = typeoffloor.Rows[r].Cells[2].Value.ToString().Split(mw.sep);
                    // Both grids are cleared before re-ticking, so ticks left over from an earlier
                    // row never survive.
                    Finishingdatagrid.ReadOnly = false;

                    for (int i = 0; i < Finishingdatagrid.Rows.Count; i++)
                    {
                        Finishingdatagrid.Rows[i].Cells[0].Value = "";

                    }
                    for (int i = 0; i < Liveloaddatagrid.Rows.Count; i++)
                    {
                        Liveloaddatagrid.Rows[i].Cells[0].Value = "";

                    }

                    // Live loads are matched first, then finishing weights; a name that appears in
                    // both grids ticks a row in each.
                    for (k = 0; k < s.Length; k++)
                    {
                        for (int i = 0; i < Liveloaddatagrid.Rows.Count; i++)
                        {

                            if ((string)Liveloaddatagrid.Rows[i].Cells[1].Value == s[k])
                            {
                                Liveloaddatagrid.Rows[i].Cells[0].Value = "✓";
                            }

                        }

                    }

                    for (k = 0; k < s.Length; k++)
                    {
                        for (int i = 0; i < Finishingdatagrid.Rows.Count; i++)
                        {

                            if ((string)Finishingdatagrid.Rows[i].Cells[1].Value == s[k])
                            {
                                Finishingdatagrid.Rows[i].Cells[0].Value = "✓";
                            }

                        }

                    }

                }

                else
                {
                    for (int i = 0; i < Finishingdatagrid.Rows.Count; i++)
                    {
                        Finishingdatagrid.Rows[i].Cells[0].Value = "";


                    }
                    for (int i = 0; i < Liveloaddatagrid.Rows.Count; i++)
                    {
                        Liveloaddatagrid.Rows[i].Cells[0].Value = "";


                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Same steps as typeofwall_CellContentDoubleClick, bound to CellDoubleClick. When both
        /// double-click events fire for one double-click, the second run reaches the same ticks,
        /// colours and memo, so it changes nothing.
        /// </summary>
        private void typeofwall_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            //メンバにチェックを付ける
            try
            {
                for (int i = 0; i < typeofwall.Rows.Count; i++)
                {
                    if (i == typeofwall.CurrentRow.Index)
                    {
                        typeofwall.Rows[i].Cells[0].Value = "✓";
                        typeofwall.Rows[i].Selected = true;
                        //備考を表示

                        try
                        {
                            if (typeofwall.Rows[i].Cells[3].Value != null)
                                textBox1.Text = typeofwall.Rows[i].Cells[3].Value.ToString();
                        }
                        catch
                        {
                            MessageBox.Show("備考欄に入力してください．", "注意");
                        }

                    }
                    else
                    {
                        typeofwall.Rows[i].Cells[0].Value = "";
                        typeofwall.Rows[i].Selected = false;
                    }
                }


                for (int i = 0; i < typeofwall.Rows.Count; i++)
                {
                    if (i == typeofwall.CurrentRow.Index)
                    {
                        typeofwall.Rows[i].DefaultCellStyle.BackColor = Color.Yellow;
                        typeofwall.Rows[i].DefaultCellStyle.ForeColor = Color.Red;
                        typeofwall.Rows[i].Selected = true;
                    }
                    else
                    {
                        typeofwall.Rows[i].DefaultCellStyle.BackColor = Color.White;
                        typeofwall.Rows[i].DefaultCellStyle.ForeColor = Color.Black;
                        typeofwall.Rows[i].Selected = false;
                    }
                }

                //文字列分割
                int r;
                r = typeofwall.CurrentRow.Index;
                if (typeofwall.Rows[r].Cells[2].Value != null)
                {
                    int k;
                    string[] s = typeofwall.Rows[r].Cells[2].Value.ToString().Split(mw.sep);
                    Finishingdatagrid.ReadOnly = false;
                    Finishingdatagrid.Columns[0].DefaultCellStyle.ForeColor = Color.Black;
                    for (int i = 0; i < Finishingdatagrid.Rows.Count; i++)
                    {
                        Finishingdatagrid.Rows[i].Cells[0].Value = "";
                    }

                    for (k = 0; k < s.Length; k++)
                    {
                        for (int i = 0; i < Finishingdatagrid.Rows.Count; i++)
                        {
                            if ((string)Finishingdatagrid.Rows[i].Cells[1].Value == s[k])
                            {
                                Finishingdatagrid.Rows[i].Cells[0].Value = "✓";
                            }
                        }

                    }

                }

                else
                {
                    for (int i = 0; i < Finishingdatagrid.Rows.Count; i++)
                    {
                        Finishingdatagrid.Rows[i].Cells[0].Value = "";

                    }

                    for (int i = 0; i < Liveloaddatagrid.Rows.Count; i++)
                    {
                        Liveloaddatagrid.Rows[i].Cells[0].Value = "";

                    }
                }
            }
            catch { }

        }

        /// <summary>
        /// Same result as typeoffloor_CellContentDoubleClick, but it matches each name against both
        /// grids within one loop instead of two passes; the set of ticked rows is the same.
        /// </summary>
        private void typeoffloor_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                for (int i = 0; i < typeoffloor.Rows.Count; i++)
                {
                    if (i == typeoffloor.CurrentRow.Index)
                    {
                        typeoffloor.Rows[i].Cells[0].Value = "✓";
                        typeoffloor.Rows[i].Selected = true;
                        //備考を表示

                        try
                        {
                            if (typeoffloor.Rows[i].Cells[3].Value != null)
                                textBox1.Text = typeoffloor.Rows[i].Cells[3].Value.ToString();
                        }
                        catch
                        {
                            MessageBox.Show("備考欄に入力してください．", "注意");
                        }

                    }
                    else
                    {
                        typeoffloor.Rows[i].Cells[0].Value = "";
                        typeoffloor.Rows[i].Selected = false;
                    }
                }


                for (int i = 0; i < typeoffloor.Rows.Count; i++)
                {
                    if (i == typeoffloor.CurrentRow.Index)
                    {
                        typeoffloor.Rows[i].DefaultCellStyle.BackColor = Color.Yellow;
                        typeoffloor.Rows[i].DefaultCellStyle.ForeColor = Color.Red;
                        typeoffloor.Rows[i].Selected = true;
                    }
                    else
                    {
                        typeoffloor.Rows[i].DefaultCellStyle.BackColor = Color.White;
                        typeoffloor.Rows[i].DefaultCellStyle.ForeColor = Color.Black;
                        typeoffloor.Rows[i].Selected = false;
                    }
                }

                //文字列分割
                int r;
                r = typeoffloor.CurrentRow.Index;
                if (typeoffloor.Rows[r].Cells[2].Value != null)
                {
                    int k;
                    string[] s = typeoffloor.Rows[r].Cells[2].Value.ToString().Split(mw.sep);
                    Finishingdatagrid.ReadOnly = false;

                    for (int i = 0; i < Finishingdatagrid.Rows.Count; i++)
                    {
                        Finishingdatagrid.Rows[i].Cells[0].Value = "";

                    }
                    for (int i = 0; i < Liveloaddatagrid.Rows.Count; i++)
                    {
                        Liveloaddatagrid.Rows[i].Cells[0].Value = "";

                    }

                    for (k = 0; k < s.Length; k++)
                    {
                        for (int i = 0; i < Liveloaddatagrid.Rows.Count; i++)
                        {

                            if ((string)Liveloaddatagrid.Rows[i].Cells[1].Value == s[k])
                            {
                                Liveloaddatagrid.Rows[i].Cells[0].Value = "✓";
                            }

                        }

                        for (int i = 0; i < Finishingdatagrid.Rows.Count; i++)
                        {

                            if ((string)Finishingdatagrid.Rows[i].Cells[1].Value == s[k])
                            {
                                Finishingdatagrid.Rows[i].Cells[0].Value = "✓";
                            }

                        }
                    }




                }

                else
                {
                    for (int i = 0; i < Finishingdatagrid.Rows.Count; i++)
                    {
                        Finishingdatagrid.Rows[i].Cells[0].Value = "";


                    }
                    for (int i = 0; i < Liveloaddatagrid.Rows.Count; i++)
                    {
                        Liveloaddatagrid.Rows[i].Cells[0].Value = "";


                    }
                }
            }
            catch { }

        }

        /// <summary>
        /// Removes the row holding the first selected cell of the first grid with any selected
        /// cell, checked in order Finishingdatagrid, Liveloaddatagrid, typeoffloor, typeofwall. A
        /// selection left in an earlier grid therefore wins over one in a later grid. Only the grid
        /// changes; the arrays and file change when csv更新 runs, and any exception from RemoveAt is
        /// swallowed.
        /// </summary>
        private void deletebutton_Click(object sender, EventArgs e)
        {
        
                try
                {
                    if (Finishingdatagrid.SelectedCells.Count > 0)
                    {
                        DataGridView target = this.Finishingdatagrid;
                        int rowIndex = target.SelectedCells[0].RowIndex;
                        // The bounds check keeps RemoveAt from being given an index outside the
                        // grid; no row is removed when it fails.
                        if (rowIndex >= 0 && rowIndex < target.Rows.Count)
                        {
                            target.Rows.RemoveAt(rowIndex);
                        }
                    }
                    else if (Liveloaddatagrid.SelectedCells.Count > 0)
                    {
                        DataGridView target = this.Liveloaddatagrid;
                        int rowIndex = target.SelectedCells[0].RowIndex;
                        if (rowIndex >= 0 && rowIndex < target.Rows.Count)
                        {
                            target.Rows.RemoveAt(rowIndex);
                        }
                    }
                    else if (typeoffloor.SelectedCells.Count > 0)
                    {
                        DataGridView target = this.typeoffloor;
                        int rowIndex = target.SelectedCells[0].RowIndex;
                        if (rowIndex >= 0 && rowIndex < target.Rows.Count)
                        {
                            target.Rows.RemoveAt(rowIndex);
                        }
                    }
                    else if (typeofwall.SelectedCells.Count > 0)
                    {
                        DataGridView target = this.typeofwall;
                        int rowIndex = target.SelectedCells[0].RowIndex;
                        if (rowIndex >= 0 && rowIndex < target.Rows.Count)
                        {
                            target.Rows.RemoveAt(rowIndex);
                        }
                    }
                }
                catch { }

            }

        /// <summary>
        /// No body; InitializeComponent binds it to label1's Click, so clicking the uniqueness note
        /// does nothing.
        /// </summary>
        private void label1_Click_1(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// No body; textBox1's text is read only when button1_Click copies it into a row's memo
        /// cell.
        /// </summary>
        private void textBox1_TextChanged(object sender, EventArgs e)
        {

        }

        private void typeoffloor_CellContentClick_1(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// No body; ticking in the live-load grid is handled by Liveloaddatagrid_Click instead.
        /// </summary>
        private void Liveloaddatagrid_CellContentClick_1(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Single-click version of the floor handler. InitializeComponent binds it to both
        /// CellClick and CellContentClick, so a click on cell content runs it twice; the steps
        /// depend only on CurrentRow and the grids, so the second run gives the same state.
        /// </summary>
        private void typeoffloor_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                for (int i = 0; i < typeoffloor.Rows.Count; i++)
                {
                    if (i == typeoffloor.CurrentRow.Index)
                    {
                        typeoffloor.Rows[i].Cells[0].Value = "✓";
                        typeoffloor.Rows[i].Selected = true;
                        //備考を表示

                        try
                        {
                            if (typeoffloor.Rows[i].Cells[3].Value != null)
                                textBox1.Text = typeoffloor.Rows[i].Cells[3].Value.ToString();
                        }
                        catch
                        {
                            MessageBox.Show("備考欄に入力してください．", "注意");
                        }

                    }
                    else
                    {
                        typeoffloor.Rows[i].Cells[0].Value = "";
                        typeoffloor.Rows[i].Selected = false;
                    }
                }


                for (int i = 0; i < typeoffloor.Rows.Count; i++)
                {
                    if (i == typeoffloor.CurrentRow.Index)
                    {
                        typeoffloor.Rows[i].DefaultCellStyle.BackColor = Color.Yellow;
                        typeoffloor.Rows[i].DefaultCellStyle.ForeColor = Color.Red;
                        typeoffloor.Rows[i].Selected = true;
                    }
                    else
                    {
                        typeoffloor.Rows[i].DefaultCellStyle.BackColor = Color.White;
                        typeoffloor.Rows[i].DefaultCellStyle.ForeColor = Color.Black;
                        typeoffloor.Rows[i].Selected = false;
                    }
                }

                //文字列分割
                int r;
                r = typeoffloor.CurrentRow.Index;
                if (typeoffloor.Rows[r].Cells[2].Value != null)
                {
                    int k;
                    string[] s = typeoffloor.Rows[r].Cells[2].Value.ToString().Split(mw.sep);
                    Finishingdatagrid.ReadOnly = false;

                    for (int i = 0; i < Finishingdatagrid.Rows.Count; i++)
                    {
                        Finishingdatagrid.Rows[i].Cells[0].Value = "";

                    }
                    for (int i = 0; i < Liveloaddatagrid.Rows.Count; i++)
                    {
                        Liveloaddatagrid.Rows[i].Cells[0].Value = "";

                    }

                    for (k = 0; k < s.Length; k++)
                    {
                        for (int i = 0; i < Liveloaddatagrid.Rows.Count; i++)
                        {

                            if ((string)Liveloaddatagrid.Rows[i].Cells[1].Value == s[k])
                            {
                                Liveloaddatagrid.Rows[i].Cells[0].Value = "✓";
                            }

                        }

                        for (int i = 0; i < Finishingdatagrid.Rows.Count; i++)
                        {

                            if ((string)Finishingdatagrid.Rows[i].Cells[1].Value == s[k])
                            {
                                Finishingdatagrid.Rows[i].Cells[0].Value = "✓";
                            }

                        }
                    }




                }

                else
                {
                    for (int i = 0; i < Finishingdatagrid.Rows.Count; i++)
                    {
                        Finishingdatagrid.Rows[i].Cells[0].Value = "";


                    }
                    for (int i = 0; i < Liveloaddatagrid.Rows.Count; i++)
                    {
                        Liveloaddatagrid.Rows[i].Cells[0].Value = "";


                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Single-click version of the wall handler, bound like the floor one to both CellClick and
        /// CellContentClick. As in the other wall handlers, only finishing ticks are restored from
        /// a non-null load cell.
        /// </summary>
        private void typeofwall_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            //メンバにチェックを付ける
            try
            {
                for (int i = 0; i < typeofwall.Rows.Count; i++)
                {
                    if (i == typeofwall.CurrentRow.Index)
                    {
                        typeofwall.Rows[i].Cells[0].Value = "✓";
                        typeofwall.Rows[i].Selected = true;
                        //備考を表示

                        try
                        {
                            if (typeofwall.Rows[i].Cells[3].Value != null)
                                textBox1.Text = typeofwall.Rows[i].Cells[3].Value.ToString();
                        }
                        catch
                        {
                            MessageBox.Show("備考欄に入力してください．", "注意");
                        }
                    }
                    else
                    {
                        typeofwall.Rows[i].Cells[0].Value = "";

                        typeofwall.Rows[i].Selected = false;
                    }
                }


                for (int i = 0; i < typeofwall.Rows.Count; i++)
                {
                    if (i == typeofwall.CurrentRow.Index)
                    {
                        typeofwall.Rows[i].DefaultCellStyle.BackColor = Color.Yellow;
                        typeofwall.Rows[i].DefaultCellStyle.ForeColor = Color.Red;
                        typeofwall.Rows[i].Selected = true;
                    }
                    else
                    {
                        typeofwall.Rows[i].DefaultCellStyle.BackColor = Color.White;
                        typeofwall.Rows[i].DefaultCellStyle.ForeColor = Color.Black;
                        typeofwall.Rows[i].Selected = false;
                    }
                }

                //文字列分割
                int r;
                r = typeofwall.CurrentRow.Index;
                if (typeofwall.Rows[r].Cells[2].Value != null)
                {
                    int k;
                    string[] s = typeofwall.Rows[r].Cells[2].Value.ToString().Split(mw.sep);
                    Finishingdatagrid.ReadOnly = false;
                    Finishingdatagrid.Columns[0].DefaultCellStyle.ForeColor = Color.Black;
                    for (int i = 0; i < Finishingdatagrid.Rows.Count; i++)
                    {
                        Finishingdatagrid.Rows[i].Cells[0].Value = "";
                    }


                    for (k = 0; k < s.Length; k++)
                    {
                        for (int i = 0; i < Finishingdatagrid.Rows.Count; i++)
                        {

                            if ((string)Finishingdatagrid.Rows[i].Cells[1].Value == s[k])
                            {
                                Finishingdatagrid.Rows[i].Cells[0].Value = "✓";
                            }

                        }

                    }

                }

                else
                {
                    for (int i = 0; i < Finishingdatagrid.Rows.Count; i++)
                    {
                        Finishingdatagrid.Rows[i].Cells[0].Value = "";

                    }

                    for (int i = 0; i < Liveloaddatagrid.Rows.Count; i++)
                    {
                        Liveloaddatagrid.Rows[i].Cells[0].Value = "";

                    }
                }

            }
            catch { }
        }

        /// <summary>
        /// Overwrites 重量設定.csv in the layout read_weightsetting expects: [単位面積重量] with finishing
        /// rows then live-load rows, then [重量] with floor rows then wall rows. Each grid loop stops
        /// at Rows.Count - 1 to skip the placeholder row. An existing name keeps its id, and a new
        /// one gets an id above the largest seen. New weight items are appended to the static
        /// arrays during the save so floor and wall rows can list them; new floor and wall records
        /// reach the arrays only on button2_Click's re-read.
        /// </summary>
        public void csv更新()
        {
            System.IO.StreamWriter fs;//ファイルを開く

            // Opened with append false, so the whole file is replaced, and with Encoding.Default
            // to match the reader. It is created before the try, so a failure to open propagates
            // without reaching the finally.
            fs = new System.IO.StreamWriter(Application.StartupPath + @"\重量設定.csv", false, System.Text.Encoding.Default);
            try
            {

            // Weights are written first because read_weightsetting resolves a floor or wall row's
            // id list against the weight records it has already read.
            fs.Write("[単位面積重量]\r\n");
            //ここでグリッドを出力
            int i;

            int t = 0;
            int memory = 0;
            int max = 0;
            int n = 1;
            // Lookup is by name only, without checking type, and the last matching record supplies
            // the id. Renaming a row in the grid therefore gives it a new id instead of keeping
            // the old one.
            for (i = 0; i < Finishingdatagrid.Rows.Count - 1; i++)
            {
                bool check = false;
                for (t = 0; t <= weightparm_N; t++)
                {
                    if (weightparm_name[t] == (string)Finishingdatagrid.Rows[i].Cells[1].Value)
                    {
                        memory = weightparm_id[t];
                        check = true;
                    }
                    if (weightparm_id[t] > max)
                    {
                        max = weightparm_id[t];
                    }

                }


                //パラメータの重複をチェック
                if (check == false)
                {
                    // Example: with ids 1 to 5 on file and two new finishing rows, the first gets
                    // 5 + 1 = 6 and is appended. The next scan then sees max 6, so the second gets
                    // 6 + 2 = 8; ids stay unique and increasing but can skip numbers.
                    memory = max + n;
                    n++;
                    weightparm_N++;
                    weightparm_id[weightparm_N] = memory;
                    weightparm_type[weightparm_N] = 1;
                    weightparm_name[weightparm_N] = (string)Finishingdatagrid.Rows[i].Cells[1].Value;
                    weightparm_value[1, weightparm_N] = Convert.ToDouble(Finishingdatagrid.Rows[i].Cells[2].Value);

                }

                // Layout is id, 1, name, value. The value is written as the cell holds it, not as
                // the parsed double.
                fs.Write("{0},{1},{2},{3}\r\n", memory, 1, Finishingdatagrid.Rows[i].Cells[1].Value, Finishingdatagrid.Rows[i].Cells[2].Value);
            }
            max = 0;
            // max restarts at 0 but is rebuilt from every record, including those just appended,
            // while n carries on from the finishing loop. Example: after one new finishing item
            // with id 6, n is 2, so the first new live load gets 6 + 2 = 8.
            for (i = 0; i < Liveloaddatagrid.Rows.Count - 1; i++)
            {
                bool check = false;
                for (t = 0; t <= weightparm_N; t++)
                {
                    if (weightparm_name[t] == (string)Liveloaddatagrid.Rows[i].Cells[1].Value)
                    {
                        memory = weightparm_id[t];
                        check = true;
                    }
                    if (weightparm_id[t] > max)
                    {
                        max = weightparm_id[t];
                    }
                }

                //パラメータの重複をチェック
                if (check == false)
                {
                    memory = max + n;
                    n++;
                    weightparm_N++;
                    weightparm_id[weightparm_N] = memory;
                    weightparm_type[weightparm_N] = 2;
                    weightparm_name[weightparm_N] = (string)Liveloaddatagrid.Rows[i].Cells[1].Value;
                    // Only slot 1 goes into the arrays for a new live load, while all three values
                    // go to the file; slots 2 and 3 arrive on the re-read. The sums below read the
                    // grids directly, so they do not depend on this.
                    weightparm_value[1, weightparm_N] = Convert.ToDouble(Liveloaddatagrid.Rows[i].Cells[2].Value);
                }

                // Layout is id, 2, name, then the three values from the 床・小梁, 架構用 and 地震用 columns.
                fs.Write("{0},{1},{2},{3},{4},{5}\r\n", memory, 2, Liveloaddatagrid.Rows[i].Cells[1].Value, Liveloaddatagrid.Rows[i].Cells[2].Value, Liveloaddatagrid.Rows[i].Cells[3].Value, Liveloaddatagrid.Rows[i].Cells[4].Value);
            }

            // The floor and wall section follows the weights, so every id listed in it is already
            // defined when the file is read back.
            fs.Write("[重量]\r\n");


            // LoadNumber ends equal to the number of floor rows written; n and max restart because
            // floor and wall ids are separate from weight ids.
            LoadNumber = 0;
            n = 1;
            max = 0;
            for (i = 0; i < typeoffloor.Rows.Count - 1;i++ )
            {
                // A floor row with a null load cell is saved with an empty load list. The cell
                // holds the names joined by button1_Click.
                string[] s = Convert.ToString(typeoffloor.Rows[i].Cells[2].Value).Split(mw.sep);

                LoadNumber =LoadNumber + 1;
                int j;
                // The placeholder 1 is always replaced, either by a matched id or by a new one.
                memory = 1;
                bool check=false;
                // Ids are searched among the floor and wall records from the last read. New floor
                // rows are not appended, so max stays fixed and consecutive new rows get max + 1,
                // max + 2 and so on: with ids up to 7, two new rows become 8 and 9.
                for (int g = 1; g <= floorparm_N; g++)
                {
                    if (floorparm_name[g] == (string)typeoffloor.Rows[i].Cells[1].Value)
                    {
                        memory = floorparm_id[g];
                        check = true;
                    }
                    if (max<floorparm_id[g])
                    {
                        max = floorparm_id[g];
                    }
                }

                //パラメータの重複をチェック
                if (check == false)
                {
                    memory = n + max;
                    n++;
                }

                // The sums are zeroed before adding because weightparm_set is indexed by id and
                // keeps values from earlier saves.
                weightparm_set[1, memory] = 0;
                weightparm_set[2, memory] = 0;
                weightparm_set[3, memory] = 0;


                string str="";
                for (int k = 0; k < s.Length; k++)
                {
                // A finishing weight adds its single value to all three slots, and a live load
                // adds its three values slot by slot. Example: F1 at 500 and LL1 at 1800, 1300,
                // 600 give 2300, 1800 and 1100. The j loops include the placeholder row, whose
                // null name never equals a piece.
                for (j = 0; j <= Finishingdatagrid.Rows.Count  - 1; j++)
                {
                    if (s[k] == (string)Finishingdatagrid.Rows[j].Cells[1].Value)
                    {
                        weightparm_set[1, memory] = weightparm_set[1, memory] + Convert.ToDouble(Finishingdatagrid.Rows[j].Cells[2].Value);
                        weightparm_set[2, memory] = weightparm_set[2, memory] + Convert.ToDouble(Finishingdatagrid.Rows[j].Cells[2].Value);
                        weightparm_set[3, memory] = weightparm_set[3, memory] + Convert.ToDouble(Finishingdatagrid.Rows[j].Cells[2].Value);

                    }
                }

                for (j = 0; j <= Liveloaddatagrid.Rows.Count - 1; j++)
                {
                    if (s[k] == (string)Liveloaddatagrid.Rows[j].Cells[1].Value)
                    {
                        weightparm_set[1, memory] = weightparm_set[1, memory] + Convert.ToDouble(Liveloaddatagrid.Rows[j].Cells[2].Value);
                        weightparm_set[2, memory] = weightparm_set[2, memory] + Convert.ToDouble(Liveloaddatagrid.Rows[j].Cells[3].Value);
                        weightparm_set[3, memory] = weightparm_set[3, memory] + Convert.ToDouble(Liveloaddatagrid.Rows[j].Cells[4].Value);

                    }
                }

                // The id list is built from the static records, including those appended above,
                // and joined with '-', the form read_weightsetting splits. A name with no record
                // adds no id.
                for (int h = 1; h <= weightparm_N; h++)
                {
                    if (weightparm_name[h] == s[k])
                    {
                        if (str == "")
                        {
                            str = weightparm_id[h].ToString();
                        }
                        else
                        {
                            str = str + "-" + weightparm_id[h].ToString();
                        }
                    }
                }

                }
                 // Layout is id, 1, name, id list, memo, with an empty field when the memo cell is
                 // null.
                 if (typeoffloor.Rows[i].Cells[3].Value != null)
                        fs.Write("{0},{1},{2},{3},{4}\r\n", memory, 1, typeoffloor.Rows[i].Cells[1].Value, str, typeoffloor.Rows[i].Cells[3].Value);
                
                else
                        fs.Write("{0},{1},{2},{3},{4}\r\n", memory, 1, typeoffloor.Rows[i].Cells[1].Value, str, "");
                    
                
            }

            // FinishingNumber ends equal to the number of wall rows written.
            FinishingNumber = 0;
            // max + n - 1 is the last id given to a new floor row, or max if there were none.
            // Example: max 7 and two new floor rows leave n at 3, so max becomes 9 and the first
            // new wall row gets 10.
            max = max + n - 1;
            n = 1;
            for (i = 0; i < typeofwall.Rows.Count - 1; i++)
            {
                // The wall load cell is split with mw.sep, as in the floor loop, before its names
                // are looked up.
                string[] s = Convert.ToString(typeofwall.Rows[i].Cells[2].Value).Split(mw.sep);

                FinishingNumber = FinishingNumber+ 1;
                int j;
                memory = 1;
                bool check = false;
                for (int g = 1; g <= floorparm_N; g++)
                {
                    if (floorparm_name[g] == (string)typeofwall.Rows[i].Cells[1].Value)
                    {
                        memory = floorparm_id[g];
                        check = true;
                    }
                    if (max < floorparm_id[g])
                    {
                        max = floorparm_id[g];
                    }
                }

                //パラメータの重複をチェック
                if (check == false)
                {
                    memory = n + max;
                    n++;
                }

                weightparm_set[1, memory] = 0;
                weightparm_set[2, memory] = 0;
                weightparm_set[3, memory] = 0;

                string str="";
                for (int k = 0; k < s.Length; k++)
                {

                    // Wall sums include finishing weights only. A live load named in a wall cell
                    // still enters the id list below but adds nothing to weightparm_set.
                    for (j = 0; j <= Finishingdatagrid.Rows.Count - 1; j++)
                    {
                        if (s[k] == (string)Finishingdatagrid.Rows[j].Cells[1].Value)
                        {
                            weightparm_set[1, memory] = weightparm_set[1, memory] + Convert.ToDouble(Finishingdatagrid.Rows[j].Cells[2].Value);
                            weightparm_set[2, memory] = weightparm_set[2, memory] + Convert.ToDouble(Finishingdatagrid.Rows[j].Cells[2].Value);
                            weightparm_set[3, memory] = weightparm_set[3, memory] + Convert.ToDouble(Finishingdatagrid.Rows[j].Cells[2].Value);

                        }
                    }

                    for (int h = 1; h <= weightparm_N; h++)
                    {
                        if (weightparm_name[h] == s[k])
                        {
                            if (str == "")
                            {
                                str = weightparm_id[h].ToString();
                            }
                            else
                            {
                                str = str + "-" + weightparm_id[h].ToString();
                            }
                        }
                    }
                }

                // Layout is id, 2, name, id list, memo, matching the floor rows apart from the
                // type field.
                if (typeofwall.Rows[i].Cells[3].Value != null)
                    fs.Write("{0},{1},{2},{3},{4}\r\n", memory, 2, typeofwall.Rows[i].Cells[1].Value, (str), typeofwall.Rows[i].Cells[3].Value);
                
                else
                    fs.Write("{0},{1},{2},{3},{4}\r\n", memory, 2, typeofwall.Rows[i].Cells[1].Value,(str) , typeofwall.Rows[i].Cells[3].Value);
                
            }

            }
            finally
            {
            // The finally closes and flushes the file even if a conversion throws. The exception
            // still propagates, leaving the file with only the lines written before it.
            fs.Close();
            }


        }



    }
}
