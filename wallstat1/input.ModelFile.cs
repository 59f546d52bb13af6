/*
 * Loads a comma-separated model file into the shared static arrays on mw. It either replaces the
 * current model, or appends after the existing counts when add is nonzero. The file is read three
 * times. The first pass collects parameter definitions so that signs can be turned into indices.
 * The second pass fills frames, walls, braces, dampers, panels, openings, ratios, generic members,
 * grid lines, mass areas, CLT panels, roofs, specs and weight text, and the third resolves type-59
 * parameters that list other parameters. Then optional floor mass boxes are added, coordinates are
 * rounded, records are marked existing, and the view origin and short side are recomputed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace wallstat1
{
    public partial class input
    {
        /// <summary>
        /// With add 0 the counters and their 0-suffixed bases are zeroed, so each section's first
        /// row lands at index 1. Any other value keeps both, so rows go after the current base, and
        /// add 1 also generates floor mass boxes. mw.sep is switched to a comma while reading and
        /// put back before the end. The only early return comes from the title prompt, before the
        /// separator changes.
        /// </summary>
        public static void edit(string edit_file, int add = 0)
        {
            // weight.detail starts false and only an [area] section met in the second pass sets it
            // true. Later code can therefore tell whether this file supplied explicit mass areas.
            weight.detail = false;
            // This reader serves the title scan and then, from wherever that scan stopped, the
            // header rows and the parameter pass. The file is decoded with the platform default
            // encoding rather than UTF-8.
            StreamReader sr = new StreamReader(edit_file, Encoding.Default);
            string[] col;
            // Only .trj2 files are scanned for the edit-file marker. For other extensions the
            // reader stays at the first line, so the header is read from the top. For .trj2 the
            // scan consumes every line up to and including the marker row, and the header is taken
            // from the line after it.
            if (Path.GetExtension(edit_file) == ".trj2")
            {
                // The scan stops at the first marker row through one of the breaks below. Without
                // a marker it reads to the end of the file.
                while (sr.Peek() > -1)
                {
                    // This split still uses the separator in effect before the call, because the
                    // switch to a comma happens only after the scan.
                    col = sr.ReadLine().Split(wallstat1.mw.sep);

                    if (col[0] == "[編集ファイル]")
                    {
                        // A marker row with no second field ends the scan and leaves the title
                        // unchanged.
                        if (col.Length > 1)
                        {
                            // A model counts as loaded when it has frames or CLT panels. A
                            // differing title then needs confirmation. An equal title, or a
                            // confirmed change, leaves the scan through the break further down.
                            if (wallstat1.mw.f_Inc > 0 || wallstat1.mw.c_Inc > 0)
                            {
                                if (col[1] != wallstat1.mw.title)
                                {
                                    // Declining returns before any counter, flag or separator is
                                    // touched, so the current model is left as it was.
                                    if (MessageBox.Show("現在、編集中の解析モデルを変更しますか？", "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                                    {
                                        MessageBox.Show("通り芯等の情報が読み込まれません");
                                        return;
                                    }
                                    else
                                    {
                                        // On confirmation the file's title replaces the current
                                        // one in both mw.title and the window text.
                                        wallstat1.mw.title = col[1];
                                        wallstat1.mw.mwins.mwText = col[1];
                                    }
                                }
                                break;
                            }
                            // With no frames or CLT panels loaded, the file's title is taken
                            // without asking.
                            wallstat1.mw.title = col[1];
                            wallstat1.mw.mwins.mwText = col[1];
                        }
                        else break;
                        break;
                    }
                }
            }

            // The old separator is saved so it can be restored after the third pass. Every split
            // from here on uses a comma.
            char sep_old = wallstat1.mw.sep;
            wallstat1.mw.sep = ',';

            // The 0-suffixed values are bases added to each section's row index. Zeroing them
            // together with the live counts makes a fresh model start at index 1. When add is
            // nonzero, both keep their current values and new rows are appended after them.
            if (add == 0)
            {
                wallstat1.mw.f_Inc = 0; wallstat1.mw.w_Inc = 0;
                wallstat1.mw.w2_Inc = 0; wallstat1.mw.b_Inc = 0;
                wallstat1.mw.d_Inc = 0; wallstat1.mw.bx_N = 0;
                wallstat1.mw.by_N = 0; wallstat1.mw.bz_N = 0;
                wallstat1.mw.m_Inc = 0; wallstat1.mw.o_Inc = 0;
                wallstat1.mw.c_Inc = 0; wallstat1.mw.r_max = 0;

                wallstat1.mw.f_Inc0 = 0; wallstat1.mw.w_Inc0 = 0;
                wallstat1.mw.w2_Inc0 = 0; wallstat1.mw.b_Inc0 = 0;
                wallstat1.mw.d_Inc0 = 0; wallstat1.mw.bx_N0 = 0;
                wallstat1.mw.by_N0 = 0; wallstat1.mw.bz_N0 = 0;
                wallstat1.mw.m_Inc0 = 0; wallstat1.mw.o_Inc0 = 0;
                wallstat1.mw.c_Inc0 = 0; wallstat1.mw.r_max0 = 0;
            }
            // These flags are reallocated when the model is replaced or not yet allocated, so
            // appending keeps the existing flags. Frame indices must stay below 5000.
            if (add == 0 || wallstat1.mw.corner_f == null) wallstat1.mw.corner_f = new bool[5000];
            if (add == 0 || wallstat1.mw.top_f == null) wallstat1.mw.top_f = new bool[5000];

            // Header row: field 1 is the number of floors and field 2 the module. Field 0 is not
            // read.
            col = sr.ReadLine().Split(wallstat1.mw.sep);
            wallstat1.mw.floor_number = int.Parse(col[1]);
            wallstat1.mw.module = double.Parse(col[2]);

            // The floor-level row holds floor_number + 1 values, indexes 0 to floor_number. With
            // two floors, fields 0, 1 and 2 are read. The weight row below uses the same indexing,
            // and both arrays feed the generated mass boxes when add is 1.
            col = sr.ReadLine().Split(wallstat1.mw.sep);
            for (int i = 0; i <= wallstat1.mw.floor_number; i++)
                wallstat1.mw.w_floor[i] = double.Parse(col[i]);
            col = sr.ReadLine().Split(wallstat1.mw.sep);
            for (int i = 0; i <= wallstat1.mw.floor_number; i++)
                wallstat1.mw.w_weight[i] = double.Parse(col[i]);

            // First pass: only [parm] sections are acted on and every other line is skipped. Every
            // parameter sign is therefore in Parm_Sign before the second pass turns sign
            // references into indices.
            while (sr.Peek() > -1)
            {
                col = sr.ReadLine().Split(wallstat1.mw.sep);

                if (col[0] == "[parm]")
                {
                    // New parameters are numbered after parm_N_old. With parm_N_old 5 and a
                    // declared count of 3 they take indices 6, 7 and 8, and parm_id repeats that
                    // index.
                    wallstat1.mw.parm_N = parm_N_old + int.Parse(col[1]);
                    for (int i = (parm_N_old + 1); i <= wallstat1.mw.parm_N; i++)
                    {
                        col = sr.ReadLine().Split(wallstat1.mw.sep);
                        // A row with fewer than five fields ends this section early. parm_N still
                        // holds the declared count, and the outer loop goes on scanning later
                        // lines for tags.
                        if (col.Length < 5) break;

                        wallstat1.mw.parm_id[i] = i;
                        wallstat1.mw.Parm_Sign[i] = col[0];
                        wallstat1.mw.parm_type[i] = int.Parse(col[1]);
                        wallstat1.mw.parm_use[i] = true;

                        // parm_value holds fields 2 onward, each followed by a comma. For example,
                        // the row "K1,1,10,20" gives "10,20,".
                        wallstat1.mw.parm_value[i] = "";
                        for (int wallStat = 2; wallStat < col.Length; wallStat++)
                        {
                            wallstat1.mw.parm_value[i] = wallstat1.mw.parm_value[i] + col[wallStat] + ",";
                        }
                        //---- 2022/06/03 parm名
                        switch (int.Parse(col[1]))
                        {
                            // The display name sits in a column that depends on the type. When the
                            // row is too short for that column, it falls back to "id:" plus the
                            // sign. Type 1 uses field 8: a row "K1,1,..." with nine or more fields
                            // takes field 8, and a shorter one gives "id:K1".
                            case 1:
                                if (col.Length > 8) { wallstat1.mw.parm_name[i] = col[8]; } else { wallstat1.mw.parm_name[i] = "id:" + col[0]; }
                                break;
                            case 10:
                                if (col.Length > 4) { wallstat1.mw.parm_name[i] = col[4]; } else { wallstat1.mw.parm_name[i] = "id:" + col[0]; }
                                break;
                            case 2:
                                if (col.Length > 7) { wallstat1.mw.parm_name[i] = col[7]; } else { wallstat1.mw.parm_name[i] = "id:" + col[0]; }
                                break;
                            case 210:
                                if (col.Length > 8) { wallstat1.mw.parm_name[i] = col[8]; } else { wallstat1.mw.parm_name[i] = "id:" + col[0]; }
                                break;
                            case 213:
                                if (col.Length > 10) { wallstat1.mw.parm_name[i] = col[10]; } else { wallstat1.mw.parm_name[i] = "id:" + col[0]; }
                                break;
                            case 219:
                                if (col.Length > 9) { wallstat1.mw.parm_name[i] = col[9]; } else { wallstat1.mw.parm_name[i] = "id:" + col[0]; }
                                break;
                            case 211:
                                if (col.Length > 8) { wallstat1.mw.parm_name[i] = col[8]; } else { wallstat1.mw.parm_name[i] = "id:" + col[0]; }
                                break;
                            case 215:
                                if (col.Length > 5) { wallstat1.mw.parm_name[i] = col[5]; } else { wallstat1.mw.parm_name[i] = "id:" + col[0]; }
                                break;
                            case 214:
                                if (col.Length > 7) { wallstat1.mw.parm_name[i] = col[7]; } else { wallstat1.mw.parm_name[i] = "id:" + col[0]; }
                                break;
                            case 218:
                                if (col.Length > 6) { wallstat1.mw.parm_name[i] = col[6]; } else { wallstat1.mw.parm_name[i] = "id:" + col[0]; }
                                break;
                            case 216:
                                if (col.Length > 5) { wallstat1.mw.parm_name[i] = col[5]; } else { wallstat1.mw.parm_name[i] = "id:" + col[0]; }
                                break;
                            case 217:
                                if (col.Length > 12) { wallstat1.mw.parm_name[i] = col[12]; } else { wallstat1.mw.parm_name[i] = "id:" + col[0]; }
                                break;
                            case 220:
                            case 221:
                                if (col.Length > 9) { wallstat1.mw.parm_name[i] = col[9]; } else { wallstat1.mw.parm_name[i] = "id:" + col[0]; }
                                break;
                            case 222:
                                if (col.Length > 11) { wallstat1.mw.parm_name[i] = col[11]; } else { wallstat1.mw.parm_name[i] = "id:" + col[0]; }
                                break;
                            case 21:
                                if (col.Length > 8) { wallstat1.mw.parm_name[i] = col[8]; } else { wallstat1.mw.parm_name[i] = "id:" + col[0]; }
                                break;
                            case 24:
                                if (col.Length > 8) { wallstat1.mw.parm_name[i] = col[8]; } else { wallstat1.mw.parm_name[i] = "id:" + col[0]; }
                                break;
                            case 25:
                                if (col.Length > 9) { wallstat1.mw.parm_name[i] = col[9]; } else { wallstat1.mw.parm_name[i] = "id:" + col[0]; }
                                break;
                            case 26:
                                if (col.Length > 10) { wallstat1.mw.parm_name[i] = col[10]; } else { wallstat1.mw.parm_name[i] = "id:" + col[0]; }
                                break;
                            case 3:
                            case 31:
                                if (col.Length > 7) { wallstat1.mw.parm_name[i] = col[7]; } else { wallstat1.mw.parm_name[i] = "id:" + col[0]; }
                                break;
                            case 32:
                                if (col.Length > 12) { wallstat1.mw.parm_name[i] = col[12]; } else { wallstat1.mw.parm_name[i] = "id:" + col[0]; }
                                break;
                            case 33:
                            case 350:
                                if (col.Length > 8) { wallstat1.mw.parm_name[i] = col[8]; } else { wallstat1.mw.parm_name[i] = "id:" + col[0]; }
                                break;
                            case 34:
                                if (col.Length > 7) { wallstat1.mw.parm_name[i] = col[7]; } else { wallstat1.mw.parm_name[i] = "id:" + col[0]; }
                                break;
                            case 35:
                            case 310:
                                if (col.Length > 9) { wallstat1.mw.parm_name[i] = col[9]; } else { wallstat1.mw.parm_name[i] = "id:" + col[0]; }
                                break;
                            case 36:
                                if (col.Length > 9) { wallstat1.mw.parm_name[i] = col[9]; } else { wallstat1.mw.parm_name[i] = "id:" + col[0]; }
                                break;
                            case 37:
                            case 38:
                            case 39:
                                if (col.Length > 7) { wallstat1.mw.parm_name[i] = col[7]; } else { wallstat1.mw.parm_name[i] = "id:" + col[0]; }
                                break;
                            case 50:
                                if (col.Length > 13) { wallstat1.mw.parm_name[i] = col[13]; } else { wallstat1.mw.parm_name[i] = "id:" + col[0]; }
                                break;
                            case 55:
                                if (col.Length > 12) { wallstat1.mw.parm_name[i] = col[12]; } else { wallstat1.mw.parm_name[i] = "id:" + col[0]; }
                                break;
                            case 501:
                                if (col.Length > 12) { wallstat1.mw.parm_name[i] = col[12]; } else { wallstat1.mw.parm_name[i] = "id:" + col[0]; }
                                break;
                            case 503:
                                if (col.Length > 11) { wallstat1.mw.parm_name[i] = col[11]; } else { wallstat1.mw.parm_name[i] = "id:" + col[0]; }
                                break;
                            case 517:
                                if (col.Length > 12) { wallstat1.mw.parm_name[i] = col[12]; } else { wallstat1.mw.parm_name[i] = "id:" + col[0]; }
                                break;
                            case 504:
                                if (col.Length > 14) { wallstat1.mw.parm_name[i] = col[14]; } else { wallstat1.mw.parm_name[i] = "id:" + col[0]; }
                                break;
                            case 513:
                                if (col.Length > 12) { wallstat1.mw.parm_name[i] = col[12]; } else { wallstat1.mw.parm_name[i] = "id:" + col[0]; }
                                break;
                            case 510:
                                if (col.Length > 18) { wallstat1.mw.parm_name[i] = col[18]; } else { wallstat1.mw.parm_name[i] = "id:" + col[0]; }
                                break;
                            case 5:
                                if (col.Length > 11) { wallstat1.mw.parm_name[i] = col[11]; } else { wallstat1.mw.parm_name[i] = "id:" + col[0]; }
                                break;
                            case 6:
                                if (col.Length > 11) { wallstat1.mw.parm_name[i] = col[11]; } else { wallstat1.mw.parm_name[i] = "id:" + col[0]; }
                                break;
                            case 7:
                                if (col.Length > 11) { wallstat1.mw.parm_name[i] = col[11]; } else { wallstat1.mw.parm_name[i] = "id:" + col[0]; }
                                break;
                            case 70:
                                if (col.Length > 13) { wallstat1.mw.parm_name[i] = col[13]; } else { wallstat1.mw.parm_name[i] = "id:" + col[0]; }
                                break;
                            case 704:
                                if (col.Length > 14) { wallstat1.mw.parm_name[i] = col[14]; } else { wallstat1.mw.parm_name[i] = "id:" + col[0]; }
                                break;
                            case 75:
                                if (col.Length > 12) { wallstat1.mw.parm_name[i] = col[12]; } else { wallstat1.mw.parm_name[i] = "id:" + col[0]; }
                                break;
                            case 60:
                                if (col.Length > 13) { wallstat1.mw.parm_name[i] = col[13]; } else { wallstat1.mw.parm_name[i] = "id:" + col[0]; }
                                break;
                            case 40:
                                if (col.Length > 6) { wallstat1.mw.parm_name[i] = col[6]; } else { wallstat1.mw.parm_name[i] = "id:" + col[0]; }
                                break;
                            case 41:
                                if (col.Length > 7) { wallstat1.mw.parm_name[i] = col[7]; } else { wallstat1.mw.parm_name[i] = "id:" + col[0]; }
                                break;
                            case 401:
                            case 410:
                                if (col.Length > 8) { wallstat1.mw.parm_name[i] = col[8]; } else { wallstat1.mw.parm_name[i] = "id:" + col[0]; }
                                break;
                            case 450:
                                if (col.Length > 4) { wallstat1.mw.parm_name[i] = col[4]; } else { wallstat1.mw.parm_name[i] = "id:" + col[0]; }
                                break;
                            case 451:
                                if (col.Length > 36) { wallstat1.mw.parm_name[i] = col[36]; } else { wallstat1.mw.parm_name[i] = "id:" + col[0]; }
                                break;
                            case 452:
                                if (col.Length > 46) { wallstat1.mw.parm_name[i] = col[46]; } else { wallstat1.mw.parm_name[i] = "id:" + col[0]; }
                                break;
                            case 42:
                                if (col.Length > 4) { wallstat1.mw.parm_name[i] = col[4]; } else { wallstat1.mw.parm_name[i] = "id:" + col[0]; }
                                break;
                            case 421:
                                if (col.Length > 5) { wallstat1.mw.parm_name[i] = col[5]; } else { wallstat1.mw.parm_name[i] = "id:" + col[0]; }
                                break;
                            case 8:
                                if (col.Length > 5) { wallstat1.mw.parm_name[i] = col[5]; } else { wallstat1.mw.parm_name[i] = "id:" + col[0]; }
                                break;
                            // Types not listed here get the fallback name, including 59. Type-59
                            // names are rebuilt in the third pass out of the names set here.
                            default:
                                wallstat1.mw.parm_name[i] = "id:" + col[0];
                                break;
                        }
                        //----
                    }
                    
                }
            }
            // Parm_list is rebuilt from the whole Parm_Sign array, so a sign's position in the
            // list equals its parameter index. IndexOf on a sign that appears twice returns the
            // lower index. A sign not found gives -1, which most sections below turn into 0.
            sr.Close();
            wallstat1.mw.Parm_list.Clear();
            wallstat1.mw.Parm_list.AddRange(wallstat1.mw.Parm_Sign);
            // Second pass from the first line again; the title and header rows match no tag. Each
            // iteration tests col against every tag in turn. A section block leaves col holding
            // its last data row, which matches none of the later tags.
            StreamReader sr2 = new StreamReader(edit_file, Encoding.Default);

            while (sr2.Peek() > -1)
            {
                col = sr2.ReadLine().Split(wallstat1.mw.sep);

                //---------部材
                if (col[0] == "[frame]")
                {
                    // Frame rows: field 0 is the element number, 1–6 the two endpoints, 7–8 end
                    // codes, 9–10 b and h, and 11 the parameter sign with optional species. Fields
                    // 12–13 are end spring signs and 15–16 flags. Rows land from f_Inc0 + 1: with
                    // f_Inc0 4 and a count of 2 they fill indices 5 and 6.
                    wallstat1.mw.f_Inc = wallstat1.mw.f_Inc0 + int.Parse(col[1]);
                    for (int i = wallstat1.mw.f_Inc0 + 1; i <= wallstat1.mw.f_Inc; i++)
                    {
                        col = sr2.ReadLine().Split(wallstat1.mw.sep);
                        wallstat1.mw.f_ele[i] = int.Parse(col[0]);
                        // Both ratios are cleared for every frame row. A [ratio] section must
                        // therefore follow [frame] in the file, or its frame values are
                        // overwritten here.
                        wallstat1.mw.f_r1[i] = 0; wallstat1.mw.f_r2[i] = 0;
                        if (wallstat1.mw.f_z1[i] <= wallstat1.mw.f_z2[i])
                        {
                            // This branch keeps the endpoints in file order. The else branch
                            // stores them swapped and moves the end codes and end spring signs
                            // with them, so each stays with its own endpoint.
                            wallstat1.mw.f_x1[i] = double.Parse(col[1]); wallstat1.mw.f_y1[i] = double.Parse(col[2]); wallstat1.mw.f_z1[i] = double.Parse(col[3]);
                            wallstat1.mw.f_x2[i] = double.Parse(col[4]); wallstat1.mw.f_y2[i] = double.Parse(col[5]); wallstat1.mw.f_z2[i] = double.Parse(col[6]);
                            wallstat1.mw.f_e1[i] = int.Parse(col[7]); wallstat1.mw.f_e2[i] = int.Parse(col[8]);

                            // A spring field "S1-S2" yields two references: the text before the
                            // dash goes to the main ID and the text after it to the b ID. Only the
                            // first two pieces are used. Without a dash the b ID is 0.
                            if (col[12].Contains("-"))
                            {
                                wallstat1.mw.f_SParmID1[i] = wallstat1.mw.Parm_list.IndexOf(col[12].Split('-')[0]); wallstat1.mw.f_SParmID1b[i] = wallstat1.mw.Parm_list.IndexOf(col[12].Split('-')[1]);
                            }
                            else
                            {
                                wallstat1.mw.f_SParmID1[i] = wallstat1.mw.Parm_list.IndexOf(col[12]); wallstat1.mw.f_SParmID1b[i] = 0;
                            }
                            if (col[13].Contains("-"))
                            {
                                wallstat1.mw.f_SParmID2[i] = wallstat1.mw.Parm_list.IndexOf(col[13].Split('-')[0]); wallstat1.mw.f_SParmID2b[i] = wallstat1.mw.Parm_list.IndexOf(col[13].Split('-')[1]);
                            }
                            else
                            {
                                wallstat1.mw.f_SParmID2[i] = wallstat1.mw.Parm_list.IndexOf(col[13]); wallstat1.mw.f_SParmID2b[i] = 0;
                            }

                        }
                        else
                        {
                            wallstat1.mw.f_x2[i] = double.Parse(col[1]); wallstat1.mw.f_y2[i] = double.Parse(col[2]); wallstat1.mw.f_z2[i] = double.Parse(col[3]);
                            wallstat1.mw.f_x1[i] = double.Parse(col[4]); wallstat1.mw.f_y1[i] = double.Parse(col[5]); wallstat1.mw.f_z1[i] = double.Parse(col[6]);
                            wallstat1.mw.f_e2[i] = int.Parse(col[7]); wallstat1.mw.f_e1[i] = int.Parse(col[8]);
                            if (col[12].Contains("-"))
                            {
                                wallstat1.mw.f_SParmID2[i] = wallstat1.mw.Parm_list.IndexOf(col[12].Split('-')[0]); wallstat1.mw.f_SParmID2b[i] = wallstat1.mw.Parm_list.IndexOf(col[12].Split('-')[1]);
                            }
                            else
                            {
                                wallstat1.mw.f_SParmID2[i] = wallstat1.mw.Parm_list.IndexOf(col[12]); wallstat1.mw.f_SParmID2b[i] = 0;
                            }
                            if (col[13].Contains("-"))
                            {
                                wallstat1.mw.f_SParmID1[i] = wallstat1.mw.Parm_list.IndexOf(col[13].Split('-')[0]); wallstat1.mw.f_SParmID1b[i] = wallstat1.mw.Parm_list.IndexOf(col[13].Split('-')[1]);
                            }
                            else
                            {
                                wallstat1.mw.f_SParmID1[i] = wallstat1.mw.Parm_list.IndexOf(col[13]); wallstat1.mw.f_SParmID1b[i] = 0;
                            }
                        }
                        // Section sizes come from fields 9 and 10 whichever branch ran above.
                        wallstat1.mw.f_b[i] = double.Parse(col[9]);
                        wallstat1.mw.f_h[i] = double.Parse(col[10]);
                        wallstat1.mw.f_ParmID[i] = wallstat1.mw.Parm_list.IndexOf(col[11]);

                        //-----------------------樹種
                        if (col[11].Contains("[") && col[11].Contains("]"))
                        {
                            // A bracketed sign carries a species. In "K1[abc]" '[' is at 2 and ']'
                            // at 6, so count is 6 - 2 - 1 = 3, the species is "abc" and the sign
                            // is "K1".
                            int count = col[11].IndexOf("]") - col[11].IndexOf("[") - 1;
                            wallstat1.mw.f_species[i] = col[11].Substring(col[11].IndexOf("[") + 1, count);

                            wallstat1.mw.f_ParmID[i] = wallstat1.mw.Parm_list.IndexOf(col[11].Substring(0, col[11].IndexOf("[")));
                        }
                        else
                        {
                            // Without brackets the species takes the fixed default literal and the
                            // whole field is looked up as the sign.
                            wallstat1.mw.f_species[i] = "すぎ";
                            wallstat1.mw.f_ParmID[i] = wallstat1.mw.Parm_list.IndexOf(col[11]);
                        }

                        //----------------------
                        if (wallstat1.mw.f_ParmID[i] == -1) { wallstat1.mw.f_ParmID[i] = 0; }
                        // With the line above, all five frame parameter IDs map an unknown sign
                        // (IndexOf -1) to 0, so none of them is negative afterwards.
                        if (wallstat1.mw.f_SParmID1[i] == -1) { wallstat1.mw.f_SParmID1[i] = 0; }
                        if (wallstat1.mw.f_SParmID1b[i] == -1) { wallstat1.mw.f_SParmID1b[i] = 0; }
                        if (wallstat1.mw.f_SParmID2[i] == -1) { wallstat1.mw.f_SParmID2[i] = 0; }
                        if (wallstat1.mw.f_SParmID2b[i] == -1) { wallstat1.mw.f_SParmID2b[i] = 0; }

                        // A row of fifteen or more fields resets f_w to 0. The corner and top
                        // flags are read only when fields 15 and 16 are both non-empty. bool.Parse
                        // accepts "True" or "False" in any letter case. Otherwise the flags keep
                        // their values from the arrays allocated above.
                        if (col.Length > 14) { wallstat1.mw.f_w[i] = 0; }
                        if (col.Length > 15 && col[15] != "" && col[16] != "")
                        {
                            wallstat1.mw.corner_f[i] = bool.Parse(col[15]);
                            wallstat1.mw.top_f[i] = bool.Parse(col[16]);
                        }

                    }
                }
                // The plan extent is recomputed after every line of this pass, over the frames of
                // this load only (f_Inc0 + 1 to f_Inc). Frames from an earlier load do not widen
                // it. With no frames in this load the minimums stay 100 and the maximums -100. Its
                // final value drives the generated mass boxes, short_L and the view origin.
                wallstat1.mw.x_min = 100; wallstat1.mw.y_min = 100;
                wallstat1.mw.x_max = -100; wallstat1.mw.y_max = -100;
                for (int i = wallstat1.mw.f_Inc0 + 1; i <= wallstat1.mw.f_Inc; i++)
                {
                    if (wallstat1.mw.x_min > wallstat1.mw.f_x1[i]) { wallstat1.mw.x_min = wallstat1.mw.f_x1[i]; }
                    if (wallstat1.mw.y_min > wallstat1.mw.f_y1[i]) { wallstat1.mw.y_min = wallstat1.mw.f_y1[i]; }
                    if (wallstat1.mw.x_min > wallstat1.mw.f_x2[i]) { wallstat1.mw.x_min = wallstat1.mw.f_x2[i]; }
                    if (wallstat1.mw.y_min > wallstat1.mw.f_y2[i]) { wallstat1.mw.y_min = wallstat1.mw.f_y2[i]; }

                    if (wallstat1.mw.x_max < wallstat1.mw.f_x1[i]) { wallstat1.mw.x_max = wallstat1.mw.f_x1[i]; }
                    if (wallstat1.mw.y_max < wallstat1.mw.f_y1[i]) { wallstat1.mw.y_max = wallstat1.mw.f_y1[i]; }
                    if (wallstat1.mw.x_max < wallstat1.mw.f_x2[i]) { wallstat1.mw.x_max = wallstat1.mw.f_x2[i]; }
                    if (wallstat1.mw.y_max < wallstat1.mw.f_y2[i]) { wallstat1.mw.y_max = wallstat1.mw.f_y2[i]; }

                }
                //------------------壁
                if (col[0] == "[wall]")
                {
                    // Wall rows: fields 0–5 are endpoints, 6 the sign, 7 a diagonal code with zm
                    // in 8, and 9 w. diag and zm fall back to 0 when field 7 is absent or empty.
                    // w_w keeps its previous value when field 9 is absent or empty.
                    wallstat1.mw.w_Inc = wallstat1.mw.w_Inc0 + int.Parse(col[1]);
                    for (int i = wallstat1.mw.w_Inc0 + 1; i <= wallstat1.mw.w_Inc; i++)
                    {
                        col = sr2.ReadLine().Split(wallstat1.mw.sep);
                        wallstat1.mw.w_r[i] = 0;
                        // Endpoints are stored in file order in this branch and swapped in the
                        // else branch.
                        if (wallstat1.mw.w_z1[i] <= wallstat1.mw.w_z2[i])
                        {
                            wallstat1.mw.w_x1[i] = double.Parse(col[0]); wallstat1.mw.w_y1[i] = double.Parse(col[1]); wallstat1.mw.w_z1[i] = double.Parse(col[2]);
                            wallstat1.mw.w_x2[i] = double.Parse(col[3]); wallstat1.mw.w_y2[i] = double.Parse(col[4]); wallstat1.mw.w_z2[i] = double.Parse(col[5]);
                        }
                        else
                        {
                            wallstat1.mw.w_x2[i] = double.Parse(col[0]); wallstat1.mw.w_y2[i] = double.Parse(col[1]); wallstat1.mw.w_z2[i] = double.Parse(col[2]);
                            wallstat1.mw.w_x1[i] = double.Parse(col[3]); wallstat1.mw.w_y1[i] = double.Parse(col[4]); wallstat1.mw.w_z1[i] = double.Parse(col[5]);
                        }
                        // An unknown wall sign maps to 0, as for frames.
                        wallstat1.mw.w_ParmID[i] = wallstat1.mw.Parm_list.IndexOf(col[6]);
                        if (wallstat1.mw.w_ParmID[i] == -1) { wallstat1.mw.w_ParmID[i] = 0; }

                        // Field 8 is read whenever field 7 is non-empty, so a row that fills field
                        // 7 must also carry field 8.
                        if (col.Length > 7)
                        {

                            if (col[7] != "" && col[7] != null)
                            {
                                wallstat1.mw.w_diag[i] = int.Parse(col[7]);
                                wallstat1.mw.w_zm[i] = double.Parse(col[8]);
                            }
                            else
                            {
                                wallstat1.mw.w_diag[i] = 0;
                                wallstat1.mw.w_zm[i] = 0;
                            }
                        }
                        else { wallstat1.mw.w_diag[i] = 0; wallstat1.mw.w_zm[i] = 0; }
                        //================2018/08/05
                        if (col.Length > 9 && col[9] != "") { wallstat1.mw.w_w[i] = int.Parse(col[9]); }
                    }
                }

                //------------------壁2
                if (col[0] == "[wall2]")
                {
                    // [wall2] uses the same row layout and defaults as [wall], written to the w2
                    // arrays from base w2_Inc0.
                    wallstat1.mw.w2_Inc = wallstat1.mw.w2_Inc0 + int.Parse(col[1]);
                    for (int i = wallstat1.mw.w2_Inc0 + 1; i <= wallstat1.mw.w2_Inc; i++)
                    {
                        wallstat1.mw.w2_r[i] = 0;
                        col = sr2.ReadLine().Split(wallstat1.mw.sep);
                        if (wallstat1.mw.w2_z1[i] <= wallstat1.mw.w2_z2[i])
                        {
                            wallstat1.mw.w2_x1[i] = double.Parse(col[0]); wallstat1.mw.w2_y1[i] = double.Parse(col[1]); wallstat1.mw.w2_z1[i] = double.Parse(col[2]);
                            wallstat1.mw.w2_x2[i] = double.Parse(col[3]); wallstat1.mw.w2_y2[i] = double.Parse(col[4]); wallstat1.mw.w2_z2[i] = double.Parse(col[5]);
                        }
                        else
                        {
                            wallstat1.mw.w2_x2[i] = double.Parse(col[0]); wallstat1.mw.w2_y2[i] = double.Parse(col[1]); wallstat1.mw.w2_z2[i] = double.Parse(col[2]);
                            wallstat1.mw.w2_x1[i] = double.Parse(col[3]); wallstat1.mw.w2_y1[i] = double.Parse(col[4]); wallstat1.mw.w2_z1[i] = double.Parse(col[5]);
                        }
                        wallstat1.mw.w2_ParmID[i] = wallstat1.mw.Parm_list.IndexOf(col[6]);
                        if (wallstat1.mw.w2_ParmID[i] == -1) { wallstat1.mw.w2_ParmID[i] = 0; }

                        if (col.Length > 7)
                        {

                            if (col[7] != "" && col[7] != null)
                            {
                                wallstat1.mw.w2_diag[i] = int.Parse(col[7]);
                                wallstat1.mw.w2_zm[i] = double.Parse(col[8]);
                            }
                            else
                            {
                                wallstat1.mw.w2_diag[i] = 0;
                                wallstat1.mw.w2_zm[i] = 0;
                            }
                        }
                        else { wallstat1.mw.w2_diag[i] = 0; wallstat1.mw.w2_zm[i] = 0; }
                        //==============2018/08/05
                        if (col.Length > 9 && col[9] != "") { wallstat1.mw.w2_w[i] = int.Parse(col[9]); }
                    }
                }

                //------------------壁3
                if (col[0] == "[wall3]")
                {
                    // [wall3] rows have endpoints, a sign in field 6 and w3_w from field 7 when
                    // present and non-empty. They carry no diagonal data.
                    wallstat1.mw.w3_Inc = wallstat1.mw.w3_Inc0 + int.Parse(col[1]);
                    for (int i = wallstat1.mw.w3_Inc0 + 1; i <= wallstat1.mw.w3_Inc; i++)
                    {
                        wallstat1.mw.w3_r[i] = 0;
                        col = sr2.ReadLine().Split(wallstat1.mw.sep);
                        if (wallstat1.mw.w3_z1[i] <= wallstat1.mw.w2_z2[i])
                        {
                            wallstat1.mw.w3_x1[i] = double.Parse(col[0]); wallstat1.mw.w3_y1[i] = double.Parse(col[1]); wallstat1.mw.w3_z1[i] = double.Parse(col[2]);
                            wallstat1.mw.w3_x2[i] = double.Parse(col[3]); wallstat1.mw.w3_y2[i] = double.Parse(col[4]); wallstat1.mw.w3_z2[i] = double.Parse(col[5]);
                        }
                        else
                        {
                            wallstat1.mw.w3_x2[i] = double.Parse(col[0]); wallstat1.mw.w3_y2[i] = double.Parse(col[1]); wallstat1.mw.w3_z2[i] = double.Parse(col[2]);
                            wallstat1.mw.w3_x1[i] = double.Parse(col[3]); wallstat1.mw.w3_y1[i] = double.Parse(col[4]); wallstat1.mw.w3_z1[i] = double.Parse(col[5]);
                        }
                        wallstat1.mw.w3_ParmID[i] = wallstat1.mw.Parm_list.IndexOf(col[6]);
                        if (wallstat1.mw.w3_ParmID[i] == -1) { wallstat1.mw.w3_ParmID[i] = 0; }

                        if (col.Length > 7)
                        {

                            if (col[7] != "")
                            {
                                wallstat1.mw.w3_w[i] = int.Parse(col[7]);
                            }
                        }
                    }
                }

                //------------------preFrame
                if (col[0] == "[brace]")
                {
                    // Brace rows carry endpoints in fields 0–5 and a sign in 6. The ratio is
                    // cleared and an unknown sign maps to 0.
                    wallstat1.mw.b_Inc = wallstat1.mw.b_Inc0 + int.Parse(col[1]);
                    for (int i = wallstat1.mw.b_Inc0 + 1; i <= wallstat1.mw.b_Inc; i++)
                    {
                        wallstat1.mw.b_r[i] = 0;
                        col = sr2.ReadLine().Split(wallstat1.mw.sep);
                        if (wallstat1.mw.b_z1[i] <= wallstat1.mw.b_z2[i])
                        {
                            wallstat1.mw.b_x1[i] = double.Parse(col[0]); wallstat1.mw.b_y1[i] = double.Parse(col[1]); wallstat1.mw.b_z1[i] = double.Parse(col[2]);
                            wallstat1.mw.b_x2[i] = double.Parse(col[3]); wallstat1.mw.b_y2[i] = double.Parse(col[4]); wallstat1.mw.b_z2[i] = double.Parse(col[5]);
                        }
                        else
                        {
                            wallstat1.mw.b_x2[i] = double.Parse(col[0]); wallstat1.mw.b_y2[i] = double.Parse(col[1]); wallstat1.mw.b_z2[i] = double.Parse(col[2]);
                            wallstat1.mw.b_x1[i] = double.Parse(col[3]); wallstat1.mw.b_y1[i] = double.Parse(col[4]); wallstat1.mw.b_z1[i] = double.Parse(col[5]);
                        }
                        wallstat1.mw.b_ParmID[i] = wallstat1.mw.Parm_list.IndexOf(col[6]);
                        if (wallstat1.mw.b_ParmID[i] == -1) { wallstat1.mw.b_ParmID[i] = 0; }
                    }
                }

                //------------------damper
                if (col[0] == "[damper]")
                {
                    // Damper rows use the brace layout, but there is no damper ratio to clear.
                    wallstat1.mw.d_Inc = wallstat1.mw.d_Inc0 + int.Parse(col[1]);
                    for (int i = wallstat1.mw.d_Inc0 + 1; i <= wallstat1.mw.d_Inc; i++)
                    {
                        col = sr2.ReadLine().Split(wallstat1.mw.sep);
                        if (wallstat1.mw.d_z1[i] <= wallstat1.mw.d_z2[i])
                        {
                            wallstat1.mw.d_x1[i] = double.Parse(col[0]); wallstat1.mw.d_y1[i] = double.Parse(col[1]); wallstat1.mw.d_z1[i] = double.Parse(col[2]);
                            wallstat1.mw.d_x2[i] = double.Parse(col[3]); wallstat1.mw.d_y2[i] = double.Parse(col[4]); wallstat1.mw.d_z2[i] = double.Parse(col[5]);
                        }
                        else
                        {
                            wallstat1.mw.d_x2[i] = double.Parse(col[0]); wallstat1.mw.d_y2[i] = double.Parse(col[1]); wallstat1.mw.d_z2[i] = double.Parse(col[2]);
                            wallstat1.mw.d_x1[i] = double.Parse(col[3]); wallstat1.mw.d_y1[i] = double.Parse(col[4]); wallstat1.mw.d_z1[i] = double.Parse(col[5]);
                        }
                        wallstat1.mw.d_ParmID[i] = wallstat1.mw.Parm_list.IndexOf(col[6]);
                        if (wallstat1.mw.d_ParmID[i] == -1) { wallstat1.mw.d_ParmID[i] = 0; }
                    }
                }
                //---------------panel----------2020/8/30
                if (col[0] == "[panel]")
                {
                    // Panel rows use the brace layout, written to the p arrays from base p_Inc0,
                    // with the panel ratio cleared.
                    wallstat1.mw.p_Inc = wallstat1.mw.p_Inc0 + int.Parse(col[1]);
                    for (int i = wallstat1.mw.p_Inc0 + 1; i <= wallstat1.mw.p_Inc; i++)
                    {
                        wallstat1.mw.p_r[i] = 0;
                        col = sr2.ReadLine().Split(wallstat1.mw.sep);
                        if (wallstat1.mw.p_z1[i] <= wallstat1.mw.p_z2[i])
                        {
                            wallstat1.mw.p_x1[i] = double.Parse(col[0]); wallstat1.mw.p_y1[i] = double.Parse(col[1]); wallstat1.mw.p_z1[i] = double.Parse(col[2]);
                            wallstat1.mw.p_x2[i] = double.Parse(col[3]); wallstat1.mw.p_y2[i] = double.Parse(col[4]); wallstat1.mw.p_z2[i] = double.Parse(col[5]);
                        }
                        else
                        {
                            wallstat1.mw.p_x2[i] = double.Parse(col[0]); wallstat1.mw.p_y2[i] = double.Parse(col[1]); wallstat1.mw.p_z2[i] = double.Parse(col[2]);
                            wallstat1.mw.p_x1[i] = double.Parse(col[3]); wallstat1.mw.p_y1[i] = double.Parse(col[4]); wallstat1.mw.p_z1[i] = double.Parse(col[5]);
                        }
                        wallstat1.mw.p_ParmID[i] = wallstat1.mw.Parm_list.IndexOf(col[6]);
                        if (wallstat1.mw.p_ParmID[i] == -1) { wallstat1.mw.p_ParmID[i] = 0; }
                    }
                }
                //---------------------開口
                if (col[0] == "[opening]")
                {
                    // Opening rows carry only the two corner points and no parameter reference.
                    wallstat1.mw.o_Inc = wallstat1.mw.o_Inc0 + int.Parse(col[1]);
                    for (int i = wallstat1.mw.o_Inc0 + 1; i <= wallstat1.mw.o_Inc; i++)
                    {
                        col = sr2.ReadLine().Split(wallstat1.mw.sep);
                        if (wallstat1.mw.o_z1[i] <= wallstat1.mw.o_z2[i])
                        {
                            wallstat1.mw.o_x1[i] = double.Parse(col[0]); wallstat1.mw.o_y1[i] = double.Parse(col[1]); wallstat1.mw.o_z1[i] = double.Parse(col[2]);
                            wallstat1.mw.o_x2[i] = double.Parse(col[3]); wallstat1.mw.o_y2[i] = double.Parse(col[4]); wallstat1.mw.o_z2[i] = double.Parse(col[5]);
                        }
                        else
                        {
                            wallstat1.mw.o_x2[i] = double.Parse(col[0]); wallstat1.mw.o_y2[i] = double.Parse(col[1]); wallstat1.mw.o_z2[i] = double.Parse(col[2]);
                            wallstat1.mw.o_x1[i] = double.Parse(col[3]); wallstat1.mw.o_y1[i] = double.Parse(col[4]); wallstat1.mw.o_z1[i] = double.Parse(col[5]);
                        }
                    }
                }

                //---------------------剛性率
                if (col[0] == "[ratio]")
                {
                    // Ratio rows are "kind,index,value", with the index counted within this file
                    // and the kind's base added. With f_Inc0 10, the row "f1,3,0.5" sets f_r1[13]
                    // to 0.5. Unknown kinds are skipped but still count toward the declared total.
                    wallstat1.mw.r_max = wallstat1.mw.r_max0 + int.Parse(col[1]);
                    for (int i = wallstat1.mw.r_max0 + 1; i <= wallstat1.mw.r_max; i++)
                    {
                        col = sr2.ReadLine().Split(wallstat1.mw.sep);

                        switch (col[0])
                        {
                            case "f1":
                                wallstat1.mw.f_r1[int.Parse(col[1]) + wallstat1.mw.f_Inc0] = double.Parse(col[2]); break;
                            case "f2":
                                wallstat1.mw.f_r2[int.Parse(col[1]) + wallstat1.mw.f_Inc0] = double.Parse(col[2]); break;
                            case "w":
                                wallstat1.mw.w_r[int.Parse(col[1]) + wallstat1.mw.w_Inc0] = double.Parse(col[2]); break;
                            case "w2":
                                wallstat1.mw.w2_r[int.Parse(col[1]) + wallstat1.mw.w2_Inc0] = double.Parse(col[2]); break;
                            case "w3":
                                wallstat1.mw.w3_r[int.Parse(col[1]) + wallstat1.mw.w3_Inc0] = double.Parse(col[2]); break;
                            case "b":
                                wallstat1.mw.b_r[int.Parse(col[1]) + wallstat1.mw.b_Inc0] = double.Parse(col[2]); break;
                            case "p":
                                wallstat1.mw.p_r[int.Parse(col[1]) + wallstat1.mw.p_Inc0] = double.Parse(col[2]); break;
                            default:
                                break;
                        }
                    }
                }
                //------------------部材入力
                if (col[0] == "[any]")
                {
                    // Generic member rows: endpoints in 0–5 and sign in 6, then optional fields
                    // whose meaning depends on the member length and the field count.
                    wallstat1.mw.a_Inc = wallstat1.mw.a_Inc0 + int.Parse(col[1]);
                    for (int i = wallstat1.mw.a_Inc0 + 1; i <= wallstat1.mw.a_Inc; i++)
                    {
                        col = sr2.ReadLine().Split(wallstat1.mw.sep);
                        {
                            wallstat1.mw.a_x1[i] = double.Parse(col[0]);
                            wallstat1.mw.a_y1[i] = double.Parse(col[1]);
                            wallstat1.mw.a_z1[i] = double.Parse(col[2]);
                            wallstat1.mw.a_x2[i] = double.Parse(col[3]);
                            wallstat1.mw.a_y2[i] = double.Parse(col[4]);
                            wallstat1.mw.a_z2[i] = double.Parse(col[5]);
                            wallstat1.mw.a_ParmID[i] = wallstat1.mw.Parm_list.IndexOf(col[6]);
                            if (wallstat1.mw.a_ParmID[i] == -1) { wallstat1.mw.a_ParmID[i] = 0; }

                            // A member shorter than 0.0001 with more than eight fields takes end
                            // codes from 7 and 8, plus a spec name from 9 when it is non-empty.
                            // For example, "1,2,0,1,2,0,P,3,4,S" has length 0 and gives a_e1 3,
                            // a_e2 4 and spec "S".
                            if (Math.Sqrt((wallstat1.mw.a_x2[i] - wallstat1.mw.a_x1[i]) * (wallstat1.mw.a_x2[i] - wallstat1.mw.a_x1[i])
                                + (wallstat1.mw.a_y2[i] - wallstat1.mw.a_y1[i]) * (wallstat1.mw.a_y2[i] - wallstat1.mw.a_y1[i])
                                + (wallstat1.mw.a_z2[i] - wallstat1.mw.a_z1[i]) * (wallstat1.mw.a_z2[i] - wallstat1.mw.a_z1[i])) < 0.0001 && col.Length > 8)
                            {
                                wallstat1.mw.a_e1[i] = int.Parse(col[7]);
                                wallstat1.mw.a_e2[i] = int.Parse(col[8]);
                                if (col.Length > 9 && col[9] != "" && col[9] != null)
                                {
                                    wallstat1.mw.a_spec_name[i] = col[9];
                                }
                            }
                            else if (col.Length > 8 && col[7] != "")
                            {
                                // A longer member with more than eight fields and a non-empty
                                // field 7 gets only a_e1. Field 8 is not read in this case.
                                wallstat1.mw.a_e1[i] = int.Parse(col[7]);
                            }
                            else if (col.Length > 7 && col[7] != "" && col[7] != null)
                            {
                                // This branch is reached only with exactly eight fields and a
                                // non-empty field 7, which then names a spec. In every branch,
                                // values not assigned keep what the arrays held.
                                wallstat1.mw.a_spec_name[i] = col[7];
                            }
                        }
                    }
                }
                if (col[0] == "[base_line]")
                {
                    // The grid block is three rows, for x, y and z, each "count,v1,...". The row
                    // "3,0,1.82,3.64" with bx_N0 0 sets bx[1..3] and bx_N to 3. When appending,
                    // the values go after bx_N0.
                    col = sr2.ReadLine().Split(wallstat1.mw.sep);
                    wallstat1.mw.bx_N = wallstat1.mw.bx_N0 + int.Parse(col[0]);
                    for (int i = 1; i <= int.Parse(col[0]); i++)
                        wallstat1.mw.bx[wallstat1.mw.bx_N0 + i] = double.Parse(col[i]);
                    col = sr2.ReadLine().Split(wallstat1.mw.sep);
                    wallstat1.mw.by_N = wallstat1.mw.by_N0 + int.Parse(col[0]);
                    for (int i = 1; i <= int.Parse(col[0]); i++)
                        wallstat1.mw.by[wallstat1.mw.by_N0 + i] = double.Parse(col[i]);
                    col = sr2.ReadLine().Split(wallstat1.mw.sep);
                    wallstat1.mw.bz_N = wallstat1.mw.bz_N0 + int.Parse(col[0]);
                    for (int i = 1; i <= int.Parse(col[0]); i++)
                        wallstat1.mw.bz[wallstat1.mw.bz_N0 + i] = double.Parse(col[i]);
                }

                //-------------------weight
                if (col[0] == "[area]")
                {
                    // Area rows: two corners in fields 0–5, g in 6 and type in 7, defaulting to 0
                    // when absent or empty. Each row is marked existing at once.
                    wallstat1.mw.m_Inc = wallstat1.mw.m_Inc0 + int.Parse(col[1]);
                    weight.detail = true;
                    for (int i = wallstat1.mw.m_Inc0 + 1; i <= wallstat1.mw.m_Inc; i++)
                    {
                        col = sr2.ReadLine().Split(wallstat1.mw.sep);
                        wallstat1.mw.m_x1[i] = double.Parse(col[0]); wallstat1.mw.m_y1[i] = double.Parse(col[1]); wallstat1.mw.m_z1[i] = double.Parse(col[2]);
                        wallstat1.mw.m_x2[i] = double.Parse(col[3]); wallstat1.mw.m_y2[i] = double.Parse(col[4]); wallstat1.mw.m_z2[i] = double.Parse(col[5]);
                        wallstat1.mw.m_g[i] = double.Parse(col[6]);
              if (col.Length > 7)
              {
                if (col[7] != "" && col[7] != null) { wallstat1.mw.m_type[i] = int.Parse(col[7]); } else { wallstat1.mw.m_type[i] = 0; }
              }
              else { wallstat1.mw.m_type[i] = 0; }
              wallstat1.mw.m_exist[i] = true;
                    }
        }

                //------------CLT
                if (col[0] == "[CLT]")
                {
                    // CLT rows: corners in 0–5 and c_b in 6. Field 7 holds the sign with optional
                    // species, 8–11 T signs, 12–13 S signs, 14–17 P signs, 18 type, 19–22 T_d and
                    // 23–26 P_d. Optional later fields follow.
                    wallstat1.mw.c_Inc = wallstat1.mw.c_Inc0 + int.Parse(col[1]);
                    for (int i = wallstat1.mw.c_Inc0 + 1; i <= wallstat1.mw.c_Inc; i++)
                    {
                        col = sr2.ReadLine().Split(wallstat1.mw.sep);

                        wallstat1.mw.c_x1[i] = double.Parse(col[0]); wallstat1.mw.c_y1[i] = double.Parse(col[1]); wallstat1.mw.c_z1[i] = double.Parse(col[2]);
                        wallstat1.mw.c_x2[i] = double.Parse(col[3]); wallstat1.mw.c_y2[i] = double.Parse(col[4]); wallstat1.mw.c_z2[i] = double.Parse(col[5]);
                        wallstat1.mw.c_b[i] = double.Parse(col[6]);

                        

                        //-----------------------樹種
                        if (col[7].Contains("[") && col[7].Contains("]"))
                        {
                            // Same bracket parse as for frames: the text inside the brackets is
                            // the species and the text before '[' is the sign.
                            int count = col[7].IndexOf("]") - col[7].IndexOf("[") - 1;
                            wallstat1.mw.c_species[i] = col[7].Substring(col[7].IndexOf("[") + 1, count);

                            wallstat1.mw.c_ParmID[i] = wallstat1.mw.Parm_list.IndexOf(col[7].Substring(0, col[7].IndexOf("[")));
                        }
                        else
                        {
                            wallstat1.mw.c_species[i] = "すぎ";
                            wallstat1.mw.c_ParmID[i] = wallstat1.mw.Parm_list.IndexOf(col[7]);
                        }
                        //--------------
                        species(i);

                        // Unlike the other sections, these lookups are stored as returned, so an
                        // unknown sign leaves -1; c_ParmID above is not mapped either. species(i)
                        // runs only after species and c_ParmID for row i are in place.
                        wallstat1.mw.T_ParmID[i, 1] = wallstat1.mw.Parm_list.IndexOf(col[8]); wallstat1.mw.T_ParmID[i, 2] = wallstat1.mw.Parm_list.IndexOf(col[9]);
                        wallstat1.mw.T_ParmID[i, 3] = wallstat1.mw.Parm_list.IndexOf(col[10]); wallstat1.mw.T_ParmID[i, 4] = wallstat1.mw.Parm_list.IndexOf(col[11]);

                        wallstat1.mw.S_ParmID[i, 1] = wallstat1.mw.Parm_list.IndexOf(col[12]); wallstat1.mw.S_ParmID[i, 2] = wallstat1.mw.Parm_list.IndexOf(col[13]);

                        wallstat1.mw.P_ParmID[i, 1] = wallstat1.mw.Parm_list.IndexOf(col[14]); wallstat1.mw.P_ParmID[i, 2] = wallstat1.mw.Parm_list.IndexOf(col[15]);
                        wallstat1.mw.P_ParmID[i, 3] = wallstat1.mw.Parm_list.IndexOf(col[16]); wallstat1.mw.P_ParmID[i, 4] = wallstat1.mw.Parm_list.IndexOf(col[17]);

                        // Fields 18 through 26 are parsed unconditionally, so a CLT row needs at
                        // least 27 fields.
                        wallstat1.mw.c_type[i] = int.Parse(col[18]);

                        wallstat1.mw.T_d[i, 1] = double.Parse(col[19]); wallstat1.mw.T_d[i, 2] = double.Parse(col[20]); wallstat1.mw.T_d[i, 3] = double.Parse(col[21]); wallstat1.mw.T_d[i, 4] = double.Parse(col[22]);
                        wallstat1.mw.P_d[i, 1] = double.Parse(col[23]); wallstat1.mw.P_d[i, 2] = double.Parse(col[24]); wallstat1.mw.P_d[i, 3] = double.Parse(col[25]); wallstat1.mw.P_d[i, 4] = double.Parse(col[26]);

                        // Fields 27–32 are read as one group once the row has more than 27 fields:
                        // four T_con values, then end codes e1 and e2.
                        if (col.Length > 27)
                        {
                            wallstat1.mw.T_con[i, 1] = int.Parse(col[27]); wallstat1.mw.T_con[i, 2] = int.Parse(col[28]); wallstat1.mw.T_con[i, 3] = int.Parse(col[29]); wallstat1.mw.T_con[i, 4] = int.Parse(col[30]);
                            wallstat1.mw.c_e1[i] = int.Parse(col[31]); wallstat1.mw.c_e2[i] = int.Parse(col[32]);
                        }
                        // c_w is set only when field 33 is non-empty. c_center needs just more
                        // than 34 fields.
                        if (col.Length > 33 && col[33] != "")
                        {
                            wallstat1.mw.c_w[i] = int.Parse(col[33]);
                        }
                        if (col.Length > 34)
                        {
                            wallstat1.mw.c_center[i] = int.Parse(col[34]);
                        }
                        // S slots 3 and 4 are filled only when field 36 is present and non-empty.
                        // Otherwise they keep what the array held.
                        if (col.Length > 36 && col[36] != "")
                        {
                            wallstat1.mw.S_ParmID[i, 3] = wallstat1.mw.Parm_list.IndexOf(col[35]);
                            wallstat1.mw.S_ParmID[i, 4] = wallstat1.mw.Parm_list.IndexOf(col[36]);
                        }
                        // End codes e3 and e4 come from fields 37 and 38 when the row has more
                        // than 38 fields.
                        if (col.Length > 38)
                        {
                            wallstat1.mw.c_e3[i] = int.Parse(col[37]);
                            wallstat1.mw.c_e4[i] = int.Parse(col[38]);
                        }
                    }
                }

                if (col[0] == "[roof]")
                {
                    // Roof count and rows have no base, so this section overwrites roof data from
                    // index 1 even when appending. Each roof is a vertex-count row followed by
                    // that many "x,y,z" rows read as float.
                    wallstat1.mw.roof_N = int.Parse(col[1]);
                    for (int i = 1; i <= wallstat1.mw.roof_N; i++)
                    {
                        col = sr2.ReadLine().Split(wallstat1.mw.sep);
                        wallstat1.mw.roof_number[i] = int.Parse(col[0]);
                        for (int j = 0; j < wallstat1.mw.roof_number[i]; j++)
                        {
                            col = sr2.ReadLine().Split(wallstat1.mw.sep);
                            wallstat1.mw.roof_x[i, j] = float.Parse(col[0]);
                            wallstat1.mw.roof_y[i, j] = float.Parse(col[1]);
                            wallstat1.mw.roof_z[i, j] = float.Parse(col[2]);
                            // Each vertex is linked to the nearest of nodes 1..EleInc in x0/y0/z0
                            // by squared distance. The start value 100 only admits nodes closer
                            // than 10. The strict comparison keeps the lowest k on ties. For
                            // vertex (0,0,3) and node (0,0,2.5) the squared distance is 0.25. A
                            // vertex with no node that close keeps its previous roof_EleID.
                            double dis_temp = 100;
                            for (int k = 1; k < (wallstat1.mw.EleInc + 1); k++)
                            {
                                if (dis_temp > ((wallstat1.mw.x0[k] - wallstat1.mw.roof_x[i, j]) * (wallstat1.mw.x0[k] - wallstat1.mw.roof_x[i, j])
                        + (wallstat1.mw.y0[k] - wallstat1.mw.roof_y[i, j]) * (wallstat1.mw.y0[k] - wallstat1.mw.roof_y[i, j])
                        + (wallstat1.mw.z0[k] - wallstat1.mw.roof_z[i, j]) * (wallstat1.mw.z0[k] - wallstat1.mw.roof_z[i, j])))
                                {
                                    dis_temp = (wallstat1.mw.x0[k] - wallstat1.mw.roof_x[i, j]) * (wallstat1.mw.x0[k] - wallstat1.mw.roof_x[i, j])
                        + (wallstat1.mw.y0[k] - wallstat1.mw.roof_y[i, j]) * (wallstat1.mw.y0[k] - wallstat1.mw.roof_y[i, j])
                        + (wallstat1.mw.z0[k] - wallstat1.mw.roof_z[i, j]) * (wallstat1.mw.z0[k] - wallstat1.mw.roof_z[i, j]);
                                    wallstat1.mw.roof_EleID[i, j] = k;
                                }
                            }
                        }
                    }
                }
                if (col[0] == "[spec]")
                {
                    // spec_N has no base, so specs are overwritten from index 1. Each row is name,
                    // then type.
                    wallstat1.mw.spec_N = int.Parse(col[1]);
                    for (int i = 1; i <= wallstat1.mw.spec_N; i++)
                    {
                        col = sr2.ReadLine().Split(wallstat1.mw.sep);
                        wallstat1.mw.spec_name[i] = col[0];
                        wallstat1.mw.spec_type[i] = col[1];
                        // For the foundation type literal, fields 2–11 are copied as strings into
                        // spec_v[i,1..10], so such a row needs twelve fields. Other types store
                        // only name and type.
                        if (wallstat1.mw.spec_type[i] == "基礎")
                        {
                            for (int k = 1; k <= 10; k++)
                            {
                                wallstat1.mw.spec_v[i, k] = col[k + 1];
                            }
                        }
                    }
                }
                // The weight text is cleared on every line of this pass. The [w25weight] block
                // reads to the end of the file, so the outer loop ends right after it and its
                // strings survive. It must therefore be the file's last section, and any tag after
                // it is never tested.
                weight.w25 = "";
                weight.sim = "";
                weight.det = "";
                string weightDataSection = "";

                if (col[0] == "[w25weight]")
                {
                    StringBuilder w25Buffer = new StringBuilder();
                    StringBuilder simBuffer = new StringBuilder();
                    StringBuilder detBuffer = new StringBuilder();

                    // Lines are routed by the most recent [W25], [SIM] or [DET] marker, matched
                    // trimmed and case-insensitively. Blank lines, and lines before the first
                    // marker, are dropped. Kept lines are appended untrimmed, each ending in a
                    // newline.
                    while (true)
                    {
                        string readLine = sr2.ReadLine();
                        if (readLine == null)
                            break;

                        string trimmed = readLine.Trim();

                        if (trimmed.Equals("[W25]", StringComparison.OrdinalIgnoreCase))
                        {
                            weightDataSection = "W25";
                        }
                        else if (trimmed.Equals("[SIM]", StringComparison.OrdinalIgnoreCase))
                        {
                            weightDataSection = "SIM";
                        }
                        else if (trimmed.Equals("[DET]", StringComparison.OrdinalIgnoreCase))
                        {
                            weightDataSection = "DET";
                        }
                        else if (trimmed.Length > 0)
                        {
                            if (weightDataSection == "W25")
                            {
                                w25Buffer.AppendLine(readLine);
                            }
                            else if (weightDataSection == "SIM")
                            {
                                simBuffer.AppendLine(readLine);
                            }
                            else if (weightDataSection == "DET")
                            {
                                detBuffer.AppendLine(readLine);
                            }
                        }
                    }

                    weight.w25 = w25Buffer.ToString();
                    weight.sim = simBuffer.ToString();
                    weight.det = detBuffer.ToString();
                }
            }
            sr2.Close();

            // Only add == 1 generates mass boxes. Each spans the plan extent and gets its floor's
            // weight spread over that area. With floor_number 2 and w_floor {0,3,6}, the boxes run
            // over z 0–1.5 with w_weight[0], 1.5–4.5 with w_weight[1] and 4.5–11 with w_weight[2].
            // A 10 by 8 extent gives g = weight / 80.
            if (add == 1)
            {
                //床
                wallstat1.mw.m_Inc = wallstat1.mw.m_Inc + 1;
                // The boxes are appended after m_Inc, so they follow any [area] rows read above.
                int No = wallstat1.mw.m_Inc;
                wallstat1.mw.m_exist[No] = true;
                wallstat1.mw.m_x1[No] = wallstat1.mw.x_min;
                wallstat1.mw.m_y1[No] = wallstat1.mw.y_min;
                wallstat1.mw.m_z1[No] = 0;
                wallstat1.mw.m_x2[No] = wallstat1.mw.x_max;
                wallstat1.mw.m_y2[No] = wallstat1.mw.y_max;
                wallstat1.mw.m_z2[No] = wallstat1.mw.w_floor[1] / 2;
                wallstat1.mw.m_g[No] = wallstat1.mw.w_weight[0] / (wallstat1.mw.x_max - wallstat1.mw.x_min) / (wallstat1.mw.y_max - wallstat1.mw.y_min);
                wallstat1.mw.m_type[No] = 1;
                // Floors 1..floor_number - 1 each span from the midpoint below their level to the
                // midpoint above. With one floor this loop runs zero times, leaving only the
                // bottom and top boxes.
                for (int i = 1; i <= wallstat1.mw.floor_number - 1; i++)
                {
                    wallstat1.mw.m_Inc = wallstat1.mw.m_Inc + 1;
                    No = wallstat1.mw.m_Inc;
                    wallstat1.mw.m_exist[No] = true;
                    wallstat1.mw.m_x1[No] = wallstat1.mw.x_min;
                    wallstat1.mw.m_y1[No] = wallstat1.mw.y_min;
                    wallstat1.mw.m_z1[No] = (wallstat1.mw.w_floor[i - 1] + wallstat1.mw.w_floor[i] + 0) / 2;
                    wallstat1.mw.m_x2[No] = wallstat1.mw.x_max;
                    wallstat1.mw.m_y2[No] = wallstat1.mw.y_max;
                    wallstat1.mw.m_z2[No] = (wallstat1.mw.w_floor[i] + wallstat1.mw.w_floor[i + 1] + 0) / 2;
                    wallstat1.mw.m_g[No] = wallstat1.mw.w_weight[i] / (wallstat1.mw.x_max - wallstat1.mw.x_min) / (wallstat1.mw.y_max - wallstat1.mw.y_min);
                    wallstat1.mw.m_type[No] = 1;
                }

                wallstat1.mw.m_Inc = wallstat1.mw.m_Inc + 1;
                No = wallstat1.mw.m_Inc;
                wallstat1.mw.m_exist[No] = true;
                wallstat1.mw.m_x1[No] = wallstat1.mw.x_min;
                wallstat1.mw.m_y1[No] = wallstat1.mw.y_min;
                // The top box starts at the midpoint below the roof level. Its upper bound is
                // computed from the roof level plus 5.
                wallstat1.mw.m_z1[No] = (wallstat1.mw.w_floor[wallstat1.mw.floor_number - 1] + wallstat1.mw.w_floor[wallstat1.mw.floor_number]) / 2;
                wallstat1.mw.m_x2[No] = wallstat1.mw.x_max;
                wallstat1.mw.m_y2[No] = wallstat1.mw.y_max;
                wallstat1.mw.m_z2[No] = wallstat1.mw.w_floor[wallstat1.mw.floor_number] + 5;
                wallstat1.mw.m_g[No] = wallstat1.mw.w_weight[wallstat1.mw.floor_number] / (wallstat1.mw.x_max - wallstat1.mw.x_min) / (wallstat1.mw.y_max - wallstat1.mw.y_min);
                wallstat1.mw.m_type[No] = 1;
            }

            //--------パラメタ再読み込み　階高
            StreamReader sr_prm = new StreamReader(edit_file, Encoding.Default);
            // Third pass: the first three lines are skipped and only type-59 parameter rows are
            // processed. These rows need the names and Parm_list from the first pass, so a sign
            // defined later in the section still resolves. For .trj2 files these are the first
            // three lines of the file, not the lines after the marker.
            col = sr_prm.ReadLine().Split(wallstat1.mw.sep);
            col = sr_prm.ReadLine().Split(wallstat1.mw.sep);
            col = sr_prm.ReadLine().Split(wallstat1.mw.sep);
            while (sr_prm.Peek() > -1)
            {
                col = sr_prm.ReadLine().Split(wallstat1.mw.sep);
                if (col[0] == "[parm]")
                {
                    // The bound and the short-row break match the first pass, so the same rows are
                    // visited with the same indices.
                    for (int i = (parm_N_old + 1); i <= wallstat1.mw.parm_N; i++)
                    {
                        col = sr_prm.ReadLine().Split(wallstat1.mw.sep);
                        if (col.Length < 5) break;

                        // A type-59 row lists other signs from field 2 on. Each non-empty one is
                        // appended to parm_hid at positions 1..parm_hN, and its name to the
                        // combined name. "H1,59,A,B" with names "a" and "b" gives parm_hN 2 and
                        // the name "a+b".
                        if (int.Parse(col[1]) == 59)
                        {
                            wallstat1.mw.parm_use[i] = true;
                            wallstat1.mw.parm_hN[i] = 0;
                            wallstat1.mw.parm_id[i] = i;
                            wallstat1.mw.Parm_Sign[i] = col[0];
                            wallstat1.mw.parm_name[i] = "";
                            for (int wallStat = 2; wallStat < col.Length; wallStat++)
                            {
                                if (col[wallStat] != "")
                                {
                                    wallstat1.mw.parm_hN[i] = wallstat1.mw.parm_hN[i] + 1;
                                    wallstat1.mw.parm_hid[i, wallstat1.mw.parm_hN[i]] = wallstat1.mw.Parm_list.IndexOf(col[wallStat]);
                                    // A referenced type-59 row that was processed earlier in this
                                    // pass contributes its combined name. One that comes later
                                    // contributes its "id:" fallback.
                                    wallstat1.mw.parm_name[i] = wallstat1.mw.parm_name[i] + wallstat1.mw.parm_name[wallstat1.mw.Parm_list.IndexOf(col[wallStat])] + "+";
                                }
                            }
                            // The trailing "+" left by the loop is dropped.
                            wallstat1.mw.parm_name[i] = wallstat1.mw.parm_name[i].Remove(wallstat1.mw.parm_name[i].Length - 1);
                        }
                    }
                }

            }
            // Parm_list is rebuilt after these rows rewrote Parm_Sign, so it mirrors the array
            // again for later lookups.
            sr_prm.Close();
            wallstat1.mw.Parm_list.Clear();
            wallstat1.mw.Parm_list.AddRange(wallstat1.mw.Parm_Sign);

            // The caller's separator is back in place once all three passes are done.
            wallstat1.mw.sep = sep_old;

            //初期化
            wallstat1.mw.GL_x[0] = wallstat1.mw.x[1];
            // Together with the line above and below, entry 0 of GL_x, GL_y and GL_z takes index 1
            // of x, y and z.
            wallstat1.mw.GL_y[0] = wallstat1.mw.y[1];
            wallstat1.mw.GL_z[0] = wallstat1.mw.z[1];

            // Every frame from 1 to f_Inc is marked existing, earlier loads included. Its x and y
            // are rounded to six decimals and z is left as parsed. So 1.8200000000004 becomes
            // 1.82, and ends that differ only by parsing noise compare equal.
            for (int i = 1; i <= wallstat1.mw.f_Inc; i++)
            {
                wallstat1.mw.f_exist[i] = true;
                wallstat1.mw.f_x1[i] = Math.Round(wallstat1.mw.f_x1[i], 6);
                wallstat1.mw.f_x2[i] = Math.Round(wallstat1.mw.f_x2[i], 6);
                wallstat1.mw.f_y1[i] = Math.Round(wallstat1.mw.f_y1[i], 6);
                wallstat1.mw.f_y2[i] = Math.Round(wallstat1.mw.f_y2[i], 6);
            }
            // short_L is the shorter side of the plan extent: 10 by 8 gives 8, and equal sides
            // take the x side.
            if ((wallstat1.mw.x_max - wallstat1.mw.x_min) > (wallstat1.mw.y_max - wallstat1.mw.y_min))
            {
                wallstat1.mw.short_L = wallstat1.mw.y_max - wallstat1.mw.y_min;
            }
            else
            {
                wallstat1.mw.short_L = wallstat1.mw.x_max - wallstat1.mw.x_min;
            }
            // Walls, second walls, generic members, third walls, braces, dampers and openings get
            // the same six-decimal x/y rounding and existence flag over their full count.
            for (int i = 1; i <= wallstat1.mw.w_Inc; i++)
            {
                wallstat1.mw.w_x1[i] = Math.Round(wallstat1.mw.w_x1[i], 6);
                wallstat1.mw.w_x2[i] = Math.Round(wallstat1.mw.w_x2[i], 6);
                wallstat1.mw.w_y1[i] = Math.Round(wallstat1.mw.w_y1[i], 6);
                wallstat1.mw.w_y2[i] = Math.Round(wallstat1.mw.w_y2[i], 6);

                wallstat1.mw.w_exist[i] = true;
            }
            for (int i = 1; i <= wallstat1.mw.w2_Inc; i++)
            {
                wallstat1.mw.w2_x1[i] = Math.Round(wallstat1.mw.w2_x1[i], 6);
                wallstat1.mw.w2_x2[i] = Math.Round(wallstat1.mw.w2_x2[i], 6);
                wallstat1.mw.w2_y1[i] = Math.Round(wallstat1.mw.w2_y1[i], 6);
                wallstat1.mw.w2_y2[i] = Math.Round(wallstat1.mw.w2_y2[i], 6);
                wallstat1.mw.w2_exist[i] = true;
            }
            for (int i = 1; i <= wallstat1.mw.a_Inc; i++)
            {
                wallstat1.mw.a_x1[i] = Math.Round(wallstat1.mw.a_x1[i], 6);
                wallstat1.mw.a_x2[i] = Math.Round(wallstat1.mw.a_x2[i], 6);
                wallstat1.mw.a_y1[i] = Math.Round(wallstat1.mw.a_y1[i], 6);
                wallstat1.mw.a_y2[i] = Math.Round(wallstat1.mw.a_y2[i], 6);
                wallstat1.mw.a_exist[i] = true;
            }
            for (int i = 1; i <= wallstat1.mw.w3_Inc; i++)
            {
                wallstat1.mw.w3_x1[i] = Math.Round(wallstat1.mw.w3_x1[i], 6);
                wallstat1.mw.w3_x2[i] = Math.Round(wallstat1.mw.w3_x2[i], 6);
                wallstat1.mw.w3_y1[i] = Math.Round(wallstat1.mw.w3_y1[i], 6);
                wallstat1.mw.w3_y2[i] = Math.Round(wallstat1.mw.w3_y2[i], 6);
                wallstat1.mw.w3_exist[i] = true;
            }
            for (int i = 1; i <= wallstat1.mw.b_Inc; i++)
            {
                wallstat1.mw.b_x1[i] = Math.Round(wallstat1.mw.b_x1[i], 6);
                wallstat1.mw.b_x2[i] = Math.Round(wallstat1.mw.b_x2[i], 6);
                wallstat1.mw.b_y1[i] = Math.Round(wallstat1.mw.b_y1[i], 6);
                wallstat1.mw.b_y2[i] = Math.Round(wallstat1.mw.b_y2[i], 6);
                wallstat1.mw.b_exist[i] = true;
            }
            for (int i = 1; i <= wallstat1.mw.d_Inc; i++)
            {
                wallstat1.mw.d_x1[i] = Math.Round(wallstat1.mw.d_x1[i], 6);
                wallstat1.mw.d_x2[i] = Math.Round(wallstat1.mw.d_x2[i], 6);
                wallstat1.mw.d_y1[i] = Math.Round(wallstat1.mw.d_y1[i], 6);
                wallstat1.mw.d_y2[i] = Math.Round(wallstat1.mw.d_y2[i], 6);
                wallstat1.mw.d_exist[i] = true;
            }
            // Panels are rounded the same way and also have their selection cleared.
            for (int i = 1; i <= wallstat1.mw.p_Inc; i++)//20200830
            {
                wallstat1.mw.p_x1[i] = Math.Round(wallstat1.mw.p_x1[i], 6);
                wallstat1.mw.p_x2[i] = Math.Round(wallstat1.mw.p_x2[i], 6);
                wallstat1.mw.p_y1[i] = Math.Round(wallstat1.mw.p_y1[i], 6);
                wallstat1.mw.p_y2[i] = Math.Round(wallstat1.mw.p_y2[i], 6);
                wallstat1.mw.p_selected[i] = false;

                wallstat1.mw.p_exist[i] = true;
            }
            for (int i = 1; i <= wallstat1.mw.o_Inc; i++)
            {
                wallstat1.mw.o_x1[i] = Math.Round(wallstat1.mw.o_x1[i], 6);
                wallstat1.mw.o_x2[i] = Math.Round(wallstat1.mw.o_x2[i], 6);
                wallstat1.mw.o_y1[i] = Math.Round(wallstat1.mw.o_y1[i], 6);
                wallstat1.mw.o_y2[i] = Math.Round(wallstat1.mw.o_y2[i], 6);
                wallstat1.mw.o_exist[i] = true;
            }
            // Areas and CLT panels are rounded to seven decimals rather than six. Generated mass
            // boxes are included.
            for (int i = 1; i <= wallstat1.mw.m_Inc; i++)//20200928
            {
                wallstat1.mw.m_x1[i] = Math.Round(wallstat1.mw.m_x1[i], 7);
                wallstat1.mw.m_x2[i] = Math.Round(wallstat1.mw.m_x2[i], 7);
                wallstat1.mw.m_y1[i] = Math.Round(wallstat1.mw.m_y1[i], 7);
                wallstat1.mw.m_y2[i] = Math.Round(wallstat1.mw.m_y2[i], 7);
                wallstat1.mw.m_exist[i] = true;
            }

            for (int i = 1; i <= wallstat1.mw.c_Inc; i++)//20200928
            {
                wallstat1.mw.c_x1[i] = Math.Round(wallstat1.mw.c_x1[i], 7);
                wallstat1.mw.c_x2[i] = Math.Round(wallstat1.mw.c_x2[i], 7);
                wallstat1.mw.c_y1[i] = Math.Round(wallstat1.mw.c_y1[i], 7);
                wallstat1.mw.c_y2[i] = Math.Round(wallstat1.mw.c_y2[i], 7);
                wallstat1.mw.c_exist[i] = true;
            }
            // The drawing origin is derived from the extent and view_size, and the int cast
            // truncates toward zero. With view_size 20, x_min -1 gives px0 70 and y_min -1 gives
            // py0 530.
            wallstat1.mw.px0 = (int)((50 - wallstat1.mw.x_min * wallstat1.mw.view_size));
            wallstat1.mw.py0 = (int)(550 + wallstat1.mw.y_min * wallstat1.mw.view_size);
        }
    }
}
