/*
 * Reads brace members from a CADIF XML frame file and writes each box-type member as a row of
 * brace1.csv next to the executable. Floor levels are read first into the shared fl_n and flr.
 * Each member's 3D start and end points are then parsed, converted from millimetres to metres and
 * adjusted by the CEDXM options: mod4 snaps heights to floor levels, otherwise an end resting
 * under a beam is raised by that beam's h, and mod3 snaps plan positions to a half-module grid.
 * The method also advances the shared mw.SprInc counter and fills mw.ParmID, so mw's arrays and
 * column_sprinc must already be set up.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace wallstat1
{
    public partial class input
    {

        public static void xmlbrace(string flame_file)
        {//CEDXMファイルの補助部材入力
            XmlDocument doc = new XmlDocument();
            doc.Load(flame_file);

            string[] s, e;
            int i, j, k;
            double s_x, s_y, s_z;
            double e_x, e_y, e_z;



            // With mod5 set, the CSV is emptied here; without it, the rows below are appended
            // after whatever the file already holds.
            if (CEDXM.mod5)
            {
                StreamWriter sw = new StreamWriter(Application.StartupPath + "\\brace1.csv", false, System.Text.Encoding.Default);
                sw.Close();
            }

            // ファイルからデータを取得

            //   フレームの寸法
            fl_n = int.Parse(
                ((XmlElement)doc.SelectNodes("//CADIF/物件情報/構造基準レベル").Item(0))
                    .GetAttribute("階数"));
            // flr must have room for fl_n entries; the i-th レベル element gives floor i, so 3000
            // becomes 3.0.
            for (i = 0; i < fl_n; i++)
            {
                XmlNodeList flr_xml = doc.SelectNodes("//CADIF/物件情報/構造基準レベル/レベル");
                flr[i] = double.Parse(flr_xml[i].InnerXml) / 1000;      //フレームのレベルをｍ単位ですべて取得する
            }

            // All five lists are read with the same index k, so each 補助部材 needs all five child
            // elements; a member missing one would shift the pairing for every member after it.
            XmlNodeList nod = doc.SelectNodes("//CADIF/補助部材情報/補助部材/寸法/寸法1");
            XmlNodeList nod1 = doc.SelectNodes("//CADIF/補助部材情報/補助部材/寸法/寸法2");
            XmlNodeList node_s = doc.SelectNodes("//CADIF/補助部材情報/補助部材/始点3D");
            XmlNodeList node_e = doc.SelectNodes("//CADIF/補助部材情報/補助部材/終点3D");
            XmlNodeList node_cod = doc.SelectNodes("//CADIF/補助部材情報/補助部材/種類/コード");




            // brace_start records the first element index this call will use, before any are
            // added.
            brace_start = mw.SprInc + 1;
            if (nod.Count > 0)
            {
                for (k = 0; k < nod.Count; k++)
                {
                    s = (((XmlElement)node_s.Item(k)).GetAttribute("点")).Split(mw.sep); //始点
                    e = (((XmlElement)node_e.Item(k)).GetAttribute("点")).Split(mw.sep); //終点


                    // Only members with code "2" are processed; members with any other code are
                    // skipped without using an element index.
                    if (node_cod[k].InnerXml == "2") //BOX
                    {
                        // Each box reserves two element indices, and only the second, mw.SprInc,
                        // gets a parameter below.
                        mw.SprInc += 2;
                        // The points are ordered so that s is the lower end; when both heights are
                        // equal the else branch swaps them.
                        if (double.Parse(s[2]) < double.Parse(e[2]))
                        {
                            s_x = double.Parse(s[0]) / 1000;    //始点x
                            s_y = double.Parse(s[1]) / 1000;    //始点y
                            s_z = double.Parse(s[2]) / 1000;    //始点z
                            e_x = double.Parse(e[0]) / 1000;    //終点x
                            e_y = double.Parse(e[1]) / 1000;    //終点y
                            e_z = double.Parse(e[2]) / 1000;    //終点z
                        }
                        else
                        {
                            e_x = double.Parse(s[0]) / 1000;    //始点x
                            e_y = double.Parse(s[1]) / 1000;    //始点y
                            e_z = double.Parse(s[2]) / 1000;    //始点z
                            s_x = double.Parse(e[0]) / 1000;    //終点x
                            s_y = double.Parse(e[1]) / 1000;    //終点y
                            s_z = double.Parse(e[2]) / 1000;    //終点z

                        }

                        if (CEDXM.mod4)//BOXの強制的な付加
                        {
                            for (i = 0; i < fl_n; i++) //基準レベルの検索
                            {
                                // Each z that falls strictly inside val4/1000 of a level is set to
                                // that level; all levels are checked, so where bands overlap the
                                // last matching level wins.
                                if (s_z > flr[i] - CEDXM.val4 / 1000 && s_z < flr[i] + CEDXM.val4 / 1000)
                                {
                                    s_z = flr[i];
                                }
                                if (e_z > flr[i] - CEDXM.val4 / 1000 && e_z < flr[i] + CEDXM.val4 / 1000)
                                {
                                    e_z = flr[i];
                                }
                            }
                        }
                         else
                        {//柱頭のあたりにあるBOXをそのまま認識する。
                         //梁の探索
                            beam_id = 0;
                            flag = 0x00;
                            // Searches the elements after column_sprinc up to the current count;
                            // each product is non-negative when e_x lies between the x values of
                            // nodes S_i and S_j in either order, and the same holds for y, e.g.
                            // e_x 2 with ends 3 and 1 gives 1*1.
                            for (i = column_sprinc + 1; i <= mw.SprInc; i++)
                            {
                                // The height test matches when e_z equals the S_i node's z minus
                                // its h, within 1e-5.
                                if ((e_x - mw.x[mw.S_i[i]]) * (-e_x + mw.x[mw.S_j[i]]) >= 0 &&
                                   (e_y - mw.y[mw.S_i[i]]) * (-e_y + mw.y[mw.S_j[i]]) >= 0 &&
                                    Math.Abs(e_z - mw.z[mw.S_i[i]] + mw.h[mw.S_i[i]]) < 0.00001)
                                {
                                    beam_id = i;
                                    flag = 0x01;
                                    break;
                                }
                            }

                            if (flag == 0x01)
                            {
                                // Adding h lifts the brace end to the S_i node's z; because of the
                                // break, only the first matching element is used.
                                e_z += mw.h[mw.S_i[beam_id]];
                            }
                        } //else
                        //モジュールによる座標変換　部材の始点と終点それぞれ独立して座標変換する
                        if (CEDXM.mod3)
                        {
                            // i and j run from -100 to 99 and cover grid points at start plus half
                            // a module per step; start_x and val3 are in millimetres, so the metre
                            // coordinates are scaled back by 1000 for the test.
                            for (i = -100; i < 100; i++)
                            {
                                for (j = -100; j < 100; j++)
                                {
                                    // For example, with start_x 0, module_x 910 and val3 50, an
                                    // s_x of 0.46 m is 460 mm and lies between 405 and 505 around
                                    // step i = 1; a point is snapped only when x and y both match.
                                    if (s_x * 1000 > start_x + module_x / 2 * i - CEDXM.val3 && s_x * 1000 < start_x + module_x / 2 * i + CEDXM.val3
                                     && s_y * 1000 > start_y + module_y / 2 * j - CEDXM.val3 && s_y * 1000 < start_y + module_y / 2 * j + CEDXM.val3)
                                    {
                                        s_x = (start_x + module_x / 2 * i) / 1000;
                                        s_y = (start_y + module_y / 2 * j) / 1000;
                                    }
                                    if (e_x * 1000 > start_x + module_x / 2 * i - CEDXM.val3 && e_x * 1000 < start_x + module_x / 2 * i + CEDXM.val3
                                   && e_y * 1000 > start_y + module_y / 2 * j - CEDXM.val3 && e_y * 1000 < start_y + module_y / 2 * j + CEDXM.val3)
                                    {
                                        e_x = (start_x + module_x / 2 * i) / 1000;
                                        e_y = (start_y + module_y / 2 * j) / 1000;
                                    }
                                }
                            }
                        }//if mod3




                        //パラメータ情報の取得
                        //CHSならパラメータ601　SRCならパラメータ602
                        if (nod1[k].InnerXml == "30")
                        {
                            mw.ParmID[mw.SprInc] = mw.Parm_list.IndexOf("601");
                        }
                        else
                        {
                            mw.ParmID[mw.SprInc] = mw.Parm_list.IndexOf("602");
                        }

                        StreamWriter sw = new StreamWriter(Application.StartupPath + "\\brace1.csv", true, System.Text.Encoding.Default);
                        // The row holds the start x, y, z and end x, y, z in metres plus the
                        // Parm_Sign of the chosen parameter, written in the system default
                        // encoding.
                        sw.Write("{0},{1},{2},{3},{4},{5},{6}\r\n",
                            s_x, s_y, s_z, e_x, e_y, e_z, mw.Parm_Sign[mw.ParmID[mw.SprInc]]);
                        sw.Close();



                    } //if == 2
                }
            }//if nod.count


        }
    }
}
