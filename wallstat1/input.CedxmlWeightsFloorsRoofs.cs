/*
 * Reads a structural XML file through XPath queries and turns its seismic weights, floor zones and
 * roof planes into the shared mw arrays and CSV files in the application folder. xmlweight stores
 * weights per floor and passes the weight1.csv it writes to add_weight. xy_shift moves every node
 * so the lower-left bound sits on a module line, and records that offset in min_x1/min_y1;
 * xmlfloor subtracts it from zone polygons and adds it back when writing wall1.csv, so xy_shift
 * has to run first. xmlfloor and xmlfloor2 add diagonal elements across rectangles whose four
 * corners exist, and delete_wall drops segments that share a midpoint. xmlroof computes a sloped
 * height for each roof vertex and writes roof.csv.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;





namespace wallstat1

{
    public partial class input
    {

        /// <summary>
        /// Writes weight1.csv as three lines: the weight node count minus one, then mw.w_floor for
        /// each node, then each node's text. Each parsed value is also copied into mw.w_weight at
        /// the same zero-based index. With no weight nodes the first line is -1 and the other two
        /// lines are empty.
        /// </summary>
        public static void xmlweight(string flame_file)
        {
            int i;
            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
            xmlDoc.Load(flame_file);
           
            // The file is overwritten on each call (append is false), and it is written with the
            // system default ANSI encoding.
            System.IO.StreamWriter sw4 = new System.IO.StreamWriter(Application.StartupPath + "\\weight1.csv", false, System.Text.Encoding.Default);

            System.Xml.XmlNodeList weiList1 = xmlDoc.SelectNodes("//CADIF/物件情報/地震用重量/重量");

            // The count is written minus one. For example, four weight nodes give a first line of
            // 3, while the rows below still hold all four values.
            sw4.Write("{0}\r\n", weiList1.Count - 1);

            // Each value is followed by a comma, so every row ends in a trailing comma. mw.w_floor
            // must hold at least as many entries as there are weight nodes.
            for (i = 0; i < (weiList1.Count); i++)
            {
                sw4.Write("{0},", mw.w_floor[i]);

            }
            sw4.Write("\r\n");

            for (i = 0; i < (weiList1.Count); i++)
            {
                sw4.Write("{0},", weiList1[i].InnerText);
                // double.Parse follows the current culture, so the decimal separator in the XML
                // has to match it or the call throws.
                mw.w_weight[i] = double.Parse(weiList1[i].InnerText);
            }
            sw4.Write("\r\n");




            sw4.Close();


            // add_weight runs only when there are two or more weight nodes. A file with one node,
            // or none, is still written but is not passed on.
            if (weiList1.Count > 1) add_weight(Application.StartupPath + "\\weight1.csv");

        }



        /// <summary>
        /// Moves the model so that min_x and min_y become 0. Each minimum is first snapped down to
        /// a module multiple, and every node and the max bounds are then shifted by that amount.
        /// The shift is kept in min_x1/min_y1 so it can be reversed on export. Calling it again
        /// gives a shift of about one module below 0, because min_x is 0 by then.
        /// </summary>
        public static void xy_shift()
        {




                int i;

                // X方向移動量
                for (i = 1; i <= 1000; i++)
                {
                    // The first i that passes gives the largest multiple (100-i)*module that lies
                    // strictly below min_x. For example, with module 0.91 and min_x 2.0, i=98
                    // gives 1.82. A min_x already on the grid, such as 1.82, drops one module
                    // further to 0.91. If min_x is -900 modules or lower, it is left unchanged.
                    if (min_x > (100.0 * mw.module) - i * mw.module)
                    {
                        min_x = (100.0 * mw.module) - i * mw.module;
                        break;
                    }
                }

                // Y方向移動量
                for (i = 1; i <= 1000; i++)
                {
                    if (min_y > (100.0 * mw.module) - i * mw.module)
                    {
                        min_y = (100.0 * mw.module) - i * mw.module;
                        break;
                    }
                }

                //　座標の移動
                for (i = 1; i < mw.EleInc + 1; i++)
                {
                    // Node arrays are 1-based, so indices run from 1 to mw.EleInc inclusive.
                    mw.x[i] = mw.x[i] - min_x;
                    mw.y[i] = mw.y[i] - min_y;
                }

                //制御パネル座標の移動
                max_x = max_x - min_x;
                // The max bounds are shifted too, so the extent max_x - min_x stays the same.
                max_y = max_y - min_y;


                // min_x1/min_y1 keep the applied shift. xmlfloor subtracts it from the XML polygon
                // points and adds it back in the wall1.csv rows.
                min_x1 = min_x;
                min_y1 = min_y;

                // After the shift, the model's lower-left bound is the origin.
                min_x = 0.0;
                min_y = 0.0;

           
        }








        /// <summary>
        /// Finds the nodes lying on a grid of step module_x/2000 by module_y/2000 at each level
        /// from 1 to fl_n-1. For each rectangle of up to 10×10 grid steps whose four corners are
        /// nodes, it appends two crossing diagonal elements (typ 5) after mw.SprInc. If CEDXM.mod5
        /// is set, it writes one diagonal of each pair to wall1.csv, keeping only those inside a
        /// zone polygon when zones exist. start_x, start_y, module_x and module_y are divided in
        /// place, so a second call would shrink them again.
        /// </summary>
        public static void xmlfloor(string flame_file)
        {
            int i, j, k, l, m, n, n1, n2, i121;
            bool a, b, c, d1;
            string[] data1, data2;

            // Zone polygon vertices, indexed [zone, vertex] from 1. kaku holds each zone's vertex
            // count and kaisou1 holds the level index read from its 層 node.
            double[,] x1 = new double[1000, 1000];
            double[,] y1 = new double[1000, 1000];
            int[] kaku = new int[1000];
            int[] kaisou1 = new int[1000];

            // a1/b1/c1 hold the grid x index, the grid y index and the level of each node found on
            // the grid, filled from 1 to k4.
            int[] a1 = new int[10000];
            int[] b1 = new int[10000];
            int[] c1 = new int[10000];
            // check1[i, j, l] marks a grid corner already used as the lower-left of a rectangle.
            // This keeps one corner from producing more than one diagonal pair.
            bool[,,] check1 = new bool[1000, 1000, 100];


            start_x = start_x / 1000.0;
            start_y = start_y / 1000.0;
            // The divisor is 2000 rather than 1000, so the grid step is half of module_x/1000.
            module_x = module_x / 2000.0;
            module_y = module_y / 2000.0;
            // These defaults form an empty range (n1 > n2, m > n). If a bound is not reached
            // within indices -100..99, the scan loops below run zero times.
            n1 = 100;
            n2 = -100;
            m = 100;
            n = -100;
            // n1 is the largest grid index whose coordinate is at or below min_x. For example,
            // after xy_shift min_x is 0, so n1 = 0. The m loop does the same for y.
            for (i = -100; i < 100; i++)
            {
                if ((-i * module_x) <= min_x)
                {
                    n1 = -i;
                    break;
                }
            }
            for (i = -100; i < 100; i++)
            {
                if ((-i * module_y) <= min_y)
                {
                    m = -i;
                    break;
                }
            }
            // n2 is the smallest grid index whose coordinate reaches max_x. For example, with a
            // step of 0.455 and max_x 9.1, n2 = 20. n does the same for y.
            for (i = -100; i < 100; i++)
            {
                if ((i * module_x) >= max_x)
                {
                    n2 = i;
                    break;
                }
            }
            for (i = -100; i < 100; i++)
            {
                if ((i * module_y) >= max_y)
                {
                    n = i;
                    break;
                }
            }
            a = false;
            b = false;
            c = false;
            d1 = false;

            double x_1 = 0;
            double y_1 = 0;
            double z_1 = 0;
            double x_2 = 0;
            double y_2 = 0;
            double z_2 = 0;


            int k4 = 0;

            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
            xmlDoc.Load(flame_file);

            System.Xml.XmlElement elm1 = (System.Xml.XmlElement)xmlDoc.SelectNodes("//CADIF/物件情報/構造基準レベル").Item(0);
            // fl_n comes from the 階数 attribute of the first 構造基準レベル node. It bounds both flr and
            // the levels scanned below.
            fl_n = int.Parse(elm1.GetAttribute("階数"));


            for (i = 0; i < fl_n; i++)
            {
                System.Xml.XmlNodeList PLevelList = xmlDoc.SelectNodes("//CADIF/物件情報/構造基準レベル/レベル");
                // Levels are converted to metres. There must be at least fl_n レベル nodes, or the
                // indexer fails.
                flr[i] = double.Parse(PLevelList[i].InnerXml) / 1000.0;
            }

            //開口情報取得
            System.Xml.XmlNodeList openList1 = xmlDoc.SelectNodes("//CADIF/構造情報/床区画/存在床倍率床区画/層");
            // 層 and 領域2D nodes are paired by position, so zone i takes its level from the i-th 層
            // node.
            System.Xml.XmlNodeList openList2 = xmlDoc.SelectNodes("//CADIF/構造情報/床区画/存在床倍率床区画/領域2D");
            if (openList2.Count > 0)
            {
                for (i = 0; i < openList2.Count; i++)
                {
                    System.Xml.XmlElement elm2 = (System.Xml.XmlElement)openList2.Item(i);
                    // A point list holds vertices separated by spaces, and each vertex splits its
                    // x and y on mw.sep.
                    data1 = (elm2.GetAttribute("点列")).Split(' ');
                    for (j = 0; j < data1.Length; j++)
                    {
                       data2 = data1[j].Split(mw.sep);

                        // Vertices are converted to metres and moved by the same offset that
                        // xy_shift applied to the nodes, so both share one frame.
                        x1[i + 1, j + 1] = double.Parse(data2[0]) / 1000.0 - min_x1;
                        y1[i + 1, j + 1] = double.Parse(data2[1]) / 1000.0 - min_y1;
                        kaku[i + 1] = data1.Length;
                        kaisou1[i + 1] = int.Parse(openList1[i].InnerXml);

                    }
                }
            }



            double k1 = 0;
            double k2 = 0;
            double k3 = 0;



            // Level 0 is skipped. For every grid point on levels 1 to fl_n-1, each node within
            // 0.01 m (squared distance below 0.0001) adds one entry. Two coincident nodes
            // therefore add the same grid point twice.
            for (l = 1; l < fl_n; l++)
            {
                for (j = m; j < n + 1; j++)
                {
                    for (i = n1; i < n2 + 1; i++)
                    {
                        for (k = 1; k <= mw.EleInc; k++)
                        {
                            if (((mw.x[k] - i * module_x) * (mw.x[k] - i * module_x) +
                                (mw.y[k] - j * module_y) * (mw.y[k] - j * module_y) +
                                (mw.z[k] - flr[l]) * (mw.z[k] - flr[l])) < 0.0001)//要素の終点
                            {
                                k4++;
                                a1[k4] = i;
                                b1[k4] = j;
                                c1[k4] = l;

                            }

                        }
                        // Clears the rectangle marks for the whole scanned range before the
                        // search.
                        check1[i, j, l] = false;
                    }
                }
            }


            // floor_start is the first element index this method adds, so the export below covers
            // only these new elements.
            floor_start = mw.SprInc + 1;

            // i121 is the rectangle width and k is its height, both in grid steps from 1 to 10.
            // Widths are the outer loop, so with check1 each lower-left corner takes the first
            // complete rectangle in order of width, then height. For example, a 1×1 cell wins over
            // a 1×2 cell from the same corner.
            for (i121 = 1; i121 <= 10; i121++)
            { 
            for (k = 1; k <= 10; k++)
            {
                for (l = 1; l < fl_n; l++)
                {
                    for (j = m; j < n + 1; j++)
                    {
                        {
                            for (i = n1; i < n2 + 1; i++)
                            {
                                a = false;
                                b = false;
                                c = false;
                                d1 = false;
                                for (k1 = 1; k1 < k4 + 1; k1++)
                                {
                                    {
                                        // Each pass over the recorded nodes tests the four corners
                                        // (i,j), (i+i121,j), (i,j+k) and (i+i121,j+k) on level l.
                                        // The coordinates of the first and last corners are kept
                                        // for matching below.
                                        if (a1[(int)k1] == i && b1[(int)k1] == j && c1[(int)k1] == l)
                                        {
                                            a = true;
                                            x_1 = (i) * module_x;
                                            y_1 = (j) * module_y;
                                            z_1 = (flr[l]);
                                        }
                                        if (a1[(int)k1] == i + 1*i121 && b1[(int)k1] == j && c1[(int)k1] == l)
                                        {
                                            b = true;
                                        }
                                        if (a1[(int)k1] == i && b1[(int)k1] == j + 1*k && c1[(int)k1] == l)
                                        {
                                            c = true;
                                        }
                                        if (a1[(int)k1] == i + 1*i121 && b1[(int)k1] == j + 1*k && c1[(int)k1] == l)
                                        {
                                            d1 = true;
                                            x_2 = (i + 1*i121) * module_x;
                                            y_2 = (j + 1*k) * module_y;
                                            z_2 = (flr[l]);
                                        }
                                    }
                                }

                                // Two element slots are reserved at once. SprInc-1 gets the
                                // diagonal from (x_1,y_1) to (x_2,y_2), and SprInc gets the
                                // diagonal from (x_1,y_2) to (x_2,y_1).
                                if (a & b & c & d1 & (check1[i, j, l] == false))
                                {

                                    mw.SprInc = mw.SprInc + 2;
                                    check1[i, j, l] = true;
                                    for (k3 = 1; k3 <= mw.EleInc; k3++)
                                    {
                                        if (((x_1 - mw.x[(int)k3]) * (x_1 - mw.x[(int)k3]) +
                                        (y_1 - mw.y[(int)k3]) * (y_1 - mw.y[(int)k3]) +
                                        (z_1 - mw.z[(int)k3]) * (z_1 - mw.z[(int)k3])) < 0.001)
                                        {
                                            // Nodes are matched with a squared tolerance of 0.001,
                                            // which is about 0.032 m. If several nodes match, the
                                            // one with the highest index wins.
                                            mw.S_i[mw.SprInc - 1] = (int)k3;//1スパンの立体壁の添え字(始点)
                                            mw.p1[mw.SprInc - 1] = 0;//1スパンの立体壁の添え字(始点)
                                            mw.ParmID[mw.SprInc - 1] = mw.last_fl_ParmID;//立体要素のパラメータID
                                            mw.typ[mw.SprInc - 1] = 5;

                                        }
                                        if (((x_2 - mw.x[(int)k3]) * (x_2 - mw.x[(int)k3]) +
                                        (y_2 - mw.y[(int)k3]) * (y_2 - mw.y[(int)k3]) +
                                        (z_2 - mw.z[(int)k3]) * (z_2 - mw.z[(int)k3])) < 0.001)
                                        {
                                            mw.S_j[mw.SprInc - 1] = (int)k3;//1スパンの立体壁の添え字(終点)
                                            mw.p2[mw.SprInc - 1] = 0;//1スパンの立体壁の添え字(終点)

                                        }
                                        if (((x_1 - mw.x[(int)k3]) * (x_1 - mw.x[(int)k3]) +
                                        (y_2 - mw.y[(int)k3]) * (y_2 - mw.y[(int)k3]) +
                                        (z_1 - mw.z[(int)k3]) * (z_1 - mw.z[(int)k3])) < 0.001)
                                        {
                                            // The second diagonal starts at the upper-left corner
                                            // (x_1,y_2) and ends at the lower-right corner
                                            // (x_2,y_1) of the same rectangle.
                                            mw.S_i[mw.SprInc] = (int)k3;//1スパンの立体壁の添え字(始点)
                                            mw.p1[mw.SprInc] = 0;//1スパンの立体壁の添え字(始点)
                                            mw.ParmID[mw.SprInc] = mw.last_fl_ParmID;//立体要素のパラメータID
                                            mw.typ[mw.SprInc] = 5;


                                        }
                                        if (((x_2 - mw.x[(int)k3]) * (x_2 - mw.x[(int)k3]) +
                                        (y_1 - mw.y[(int)k3]) * (y_1 - mw.y[(int)k3]) +
                                        (z_2 - mw.z[(int)k3]) * (z_2 - mw.z[(int)k3])) < 0.001)
                                        {
                                            mw.S_j[mw.SprInc] = (int)k3;//1スパンの立体壁の添え字(終点)
                                            mw.p2[mw.SprInc] = 0;//1スパンの立体壁の添え字(終点)

                                        }

                                    }



                                }

                            }
                        }
                    }
                }
            }

            }



            // Only runs when CEDXM.mod5 is set. Elements added in this call are exported to
            // wall1.csv in the application folder.
            if (CEDXM.mod5)
            {
                System.IO.StreamWriter sw3;

                // When wall_start equals floor_start, wall1.csv is recreated. Otherwise the floor
                // rows are appended to the existing file (see the else branch).
                if (wall_start == floor_start)
                {
                    sw3 = new System.IO.StreamWriter(Application.StartupPath + "\\wall1.csv", false, System.Text.Encoding.Default);

                    // The loop steps by 2, so only the first diagonal of each pair, from (x_1,y_1)
                    // to (x_2,y_2), is written.
                    for (i = floor_start; i < ((mw.SprInc) + 1); i = i + 2)
                    {
                        if (openList2.Count > 0)
                        {
                            k1 = 0;
                            for (l = 1; l <= openList2.Count; l++)
                            {
                                k2 = 0;
                                // A zone is tested only when its level height matches the start
                                // node's z within 0.01.
                                if (Math.Abs(mw.z[mw.S_i[i]] - flr[kaisou1[l]]) < 0.01)
                                {
                                    for (j = 1; j <= kaku[l]; j++)
                                    {
                                        double xa, ya, xb, yb;
                                        // Both vectors point from the diagonal's midpoint to the
                                        // current polygon edge. The last vertex wraps back to
                                        // vertex 1, which closes the polygon.
                                        xa = x1[l, j] - (mw.x[mw.S_i[i]] + mw.x[mw.S_j[i]]) / 2.0;
                                        ya = y1[l, j] - (mw.y[mw.S_i[i]] + mw.y[mw.S_j[i]]) / 2.0;
                                        if (j == kaku[l])
                                        {
                                            xb = x1[l, 1] - (mw.x[mw.S_i[i]] + mw.x[mw.S_j[i]]) / 2.0;
                                            yb = y1[l, 1] - (mw.y[mw.S_i[i]] + mw.y[mw.S_j[i]]) / 2.0;
                                        }
                                        else
                                        {
                                            xb = x1[l, j + 1] - (mw.x[mw.S_i[i]] + mw.x[mw.S_j[i]]) / 2.0;
                                            yb = y1[l, j + 1] - (mw.y[mw.S_i[i]] + mw.y[mw.S_j[i]]) / 2.0;
                                        }
                                        // The turning angle comes from acos of the normalised dot
                                        // product, and the sign of the 2D cross product gives its
                                        // direction. The sum is about 2π when the midpoint lies
                                        // inside a counter-clockwise polygon, -2π inside a
                                        // clockwise one, and about 0 outside.
                                        if ((xa * yb - ya * xb) >= 0)
                                        {
                                            k2 = k2 + Math.Acos((xa * xb + ya * yb) / Math.Sqrt(xa * xa + ya * ya) / Math.Sqrt(xb * xb + yb * yb));
                                        }
                                        else
                                        {
                                            k2 = k2 - Math.Acos((xa * xb + ya * yb) / Math.Sqrt(xa * xa + ya * ya) / Math.Sqrt(xb * xb + yb * yb));
                                        }

                                    }


                                }
                                // Only a sum near +2π counts as inside, so a midpoint that lies
                                // only inside clockwise polygons is not written.
                                if (Math.Abs(k2 - 6.283) < 0.01) { k1 = 1; break; }
                            }
                            if (k1 == 1)
                            {
                                // Each row holds the start x, y, z and end x, y, z, with
                                // min_x1/min_y1 added back to return to the input frame, followed
                                // by the element's Parm_Sign.
                                sw3.Write("{0},{1},{2},{3},{4},{5},{6}\r\n",
                                mw.x[mw.S_i[i]] + min_x1, mw.y[mw.S_i[i]] + min_y1, mw.z[mw.S_i[i]],
                                mw.x[mw.S_j[i]] + min_x1, mw.y[mw.S_j[i]] + min_y1, mw.z[mw.S_j[i]], mw.Parm_Sign[mw.ParmID[i]]);
                            }

                        }
                        else
                        {
                            // With no zones in the file, every first diagonal is written without
                            // the inside test.
                            sw3.Write("{0},{1},{2},{3},{4},{5},{6}\r\n",
                                mw.x[mw.S_i[i]] + min_x1, mw.y[mw.S_i[i]] + min_y1, mw.z[mw.S_i[i]],
                                mw.x[mw.S_j[i]] + min_x1, mw.y[mw.S_j[i]] + min_y1, mw.z[mw.S_j[i]], mw.Parm_Sign[mw.ParmID[i]]);

                        }



                    }




                }
                else
                {
                    // Append mode. The body below matches the overwrite branch.
                    sw3 = new System.IO.StreamWriter(Application.StartupPath + "\\wall1.csv", true, System.Text.Encoding.Default);

                    for (i = floor_start; i < ((mw.SprInc) + 1); i = i + 2)
                    {
                        if (openList2.Count > 0)
                        {
                            k1 = 0;
                            for (l = 1; l <= openList2.Count; l++)
                            {
                                k2 = 0;
                                if (Math.Abs(mw.z[mw.S_i[i]] - flr[kaisou1[l]]) < 0.01)
                                {
                                    for (j = 1; j <= kaku[l]; j++)
                                    {
                                        double xa, ya, xb, yb;
                                        xa = x1[l, j] - (mw.x[mw.S_i[i]] + mw.x[mw.S_j[i]]) / 2.0;
                                        ya = y1[l, j] - (mw.y[mw.S_i[i]] + mw.y[mw.S_j[i]]) / 2.0;
                                        if (j == kaku[l])
                                        {
                                            xb = x1[l, 1] - (mw.x[mw.S_i[i]] + mw.x[mw.S_j[i]]) / 2.0;
                                            yb = y1[l, 1] - (mw.y[mw.S_i[i]] + mw.y[mw.S_j[i]]) / 2.0;
                                        }
                                        else
                                        {
                                            xb = x1[l, j + 1] - (mw.x[mw.S_i[i]] + mw.x[mw.S_j[i]]) / 2.0;
                                            yb = y1[l, j + 1] - (mw.y[mw.S_i[i]] + mw.y[mw.S_j[i]]) / 2.0;
                                        }
                                        if ((xa * yb - ya * xb) >= 0)
                                        {
                                            k2 = k2 + Math.Acos((xa * xb + ya * yb) / Math.Sqrt(xa * xa + ya * ya) / Math.Sqrt(xb * xb + yb * yb));
                                        }
                                        else
                                        {
                                            k2 = k2 - Math.Acos((xa * xb + ya * yb) / Math.Sqrt(xa * xa + ya * ya) / Math.Sqrt(xb * xb + yb * yb));
                                        }




                                    }


                                }
                                if (Math.Abs(k2 - 6.283) < 0.01) { k1 = 1; break; }

                            }
                            if (k1 == 1)
                            {
                                sw3.Write("{0},{1},{2},{3},{4},{5},{6}\r\n",
                                mw.x[mw.S_i[i]] + min_x1, mw.y[mw.S_i[i]] + min_y1, mw.z[mw.S_i[i]],
                                mw.x[mw.S_j[i]] + min_x1, mw.y[mw.S_j[i]] + min_y1, mw.z[mw.S_j[i]], mw.Parm_Sign[mw.ParmID[i]]);
                            }

                        }
                        else
                        {
                            sw3.Write("{0},{1},{2},{3},{4},{5},{6}\r\n",
                                mw.x[mw.S_i[i]] + min_x1, mw.y[mw.S_i[i]] + min_y1, mw.z[mw.S_i[i]],
                                mw.x[mw.S_j[i]] + min_x1, mw.y[mw.S_j[i]] + min_y1, mw.z[mw.S_j[i]], mw.Parm_Sign[mw.ParmID[i]]);

                        }
                    }


                }
                sw3.Close();
            }




        }

        /// <summary>
        /// Collects the distinct endpoints of horizontal f segments at height z_floor. It joins
        /// each point to its nearest up-right partner that completes an axis-aligned rectangle, and
        /// keeps the diagonal only if it crosses no f segment at that height. Mode 1 appends to the
        /// w list and mode 2 to the w2 list; any other mode adds nothing. Both lists are then
        /// deduplicated.
        /// </summary>
        public static void xmlfloor2(double z_floor, int mode)
        {
            int k = 0;
            int i, j, l;
            // kk1/kk2/kk3 hold the x, y and z of each collected point, from 1 to k.
            double[] kk1 = new double[10000];
            double[] kk2 = new double[10000];
            double[] kk3 = new double[10000];

            double L_min;
            int w_num = 0;

            bool a, b, c, e;

            a = false; b = false; c = false; e = false;


            //始点抽出
            for (i = 1; i <= mw.f_Inc; i++)
            {
                // Points count as duplicates only when all three coordinates are exactly equal.
                // Near-equal floating values become separate points.
                if (mw.f_exist[i])
                {

                    a = false;
                    for (j = 1; j <= k; j++)
                    {
                        if (mw.f_x1[i] == kk1[j] && mw.f_y1[i] == kk2[j] && mw.f_z1[i] == kk3[j]) { a = true; break; }
                    }

                    // A start point is taken only when the segment is horizontal (both z within
                    // 0.0001) and it lies at z_floor.
                    if (a == false && Math.Abs(mw.f_z1[i] - z_floor) < 0.0001 && Math.Abs(mw.f_z2[i] - mw.f_z1[i]) < 0.0001)
                    {
                        k++;
                        kk1[k] = mw.f_x1[i];
                        kk2[k] = mw.f_y1[i];
                        kk3[k] = mw.f_z1[i];
                    }
                }
            }

            //終点抽出
            for (i = 1; i <= mw.f_Inc; i++)
            {
                // End points go through the same test and join the same list, so a point shared by
                // two segments is collected once.
                if (mw.f_exist[i])
                {

                    a = false;
                    for (j = 1; j <= k; j++)
                    {
                        if (mw.f_x2[i] == kk1[j] && mw.f_y2[i] == kk2[j] && mw.f_z2[i] == kk3[j]) { a = true; break; }
                    }

                    if (a == false && Math.Abs(mw.f_z2[i] - z_floor) < 0.0001 && Math.Abs(mw.f_z2[i] - mw.f_z1[i]) < 0.0001)
                    {
                        k++;
                        kk1[k] = mw.f_x2[i];
                        kk2[k] = mw.f_y2[i];
                        kk3[k] = mw.f_z2[i];
                    }
                }
            }


            for (i = 1; i <= k; i++)
            {
                // 10000 is a squared length, so partners 100 units or farther away are never
                // chosen.
                L_min = 10000;
                e = false;
                for (j = 1; j <= k; j++)
                {


                    // The partner must be strictly greater in both x and y. Points sharing an x or
                    // y with point i are skipped.
                    if (i != j && (kk1[j] - kk1[i] > 0 && kk2[j] - kk2[i] > 0))//始点から見て（同じ始点は選ばない・X座標が大きく・Y座標が大きい）
                    {

                        b = false;
                        for (l = 1; l <= k; l++)
                        {
                            // b is true when another collected point sits at the lower-right
                            // corner (partner x, point y).
                            if (j != l && i != l && Math.Abs(kk1[l] - kk1[j]) < 0.0001 && Math.Abs(kk2[l] - kk2[i]) < 0.0001)//XY同じは選ばない
                            {
                                b = true; break;
                            }
                        }

                        c = false;
                        for (l = 1; l <= k; l++)
                        {
                            // c is true when another collected point sits at the upper-left corner
                            // (point x, partner y).
                            if (j != l && i != l && Math.Abs(kk2[l] - kk2[j]) < 0.0001 && Math.Abs(kk1[l] - kk1[i]) < 0.0001)//XY同じは選ばない
                            {
                                c = true; break;
                            }
                        }




                        // Of the candidates with both corners, the one with the smallest squared
                        // distance wins. For example, from (0,0), with corners present for both
                        // (1,1) and (2,1), it picks (1,1), whose squared distance is 2 against 5.
                        if ((b && c) && ((kk1[j] - kk1[i]) * (kk1[j] - kk1[i]) + (kk2[j] - kk2[i]) * (kk2[j] - kk2[i]) < L_min))
                        {


                            L_min = ((kk1[j] - kk1[i]) * (kk1[j] - kk1[i]) + (kk2[j] - kk2[i]) * (kk2[j] - kk2[i]));
                            w_num = j; e = true;


                        }



                    }
                }




                if (e)
                {

                    e = false;

                    for (l = 1; l <= mw.f_Inc; l++)
                    {
                        // This is a proper segment intersection test. The f segment's ends must
                        // lie strictly on opposite sides of the diagonal, and the diagonal's ends
                        // strictly on opposite sides of the segment. Touching or collinear contact
                        // does not count. Only f_z2 is checked against z_floor, and f_exist is not
                        // checked.
                        if (Math.Abs(mw.f_z2[l] - z_floor) < 0.0001 && (((kk1[i] - kk1[w_num]) * (mw.f_y1[l] - kk2[i]) + (kk2[i] - kk2[w_num]) * (kk1[i] - mw.f_x1[l])) *
                            ((kk1[i] - kk1[w_num]) * (mw.f_y2[l] - kk2[i]) + (kk2[i] - kk2[w_num]) * (kk1[i] - mw.f_x2[l])) < 0) &&

                                                           (((mw.f_x1[l] - mw.f_x2[l]) * (kk2[i] - mw.f_y1[l]) + (mw.f_y1[l] - mw.f_y2[l]) * (mw.f_x1[l] - kk1[i])) *
                            ((mw.f_x1[l] - mw.f_x2[l]) * (kk2[w_num] - mw.f_y1[l]) + (mw.f_y1[l] - mw.f_y2[l]) * (mw.f_x1[l] - kk1[w_num])) < 0))

                        {
                            e = true;

                        }



                    }

                    // e now means that a crossing segment was found, so the diagonal is added only
                    // when nothing crosses it.
                    if (e == false)
                    {
                        if (mode == 1)
                        {
                            // The new diagonal runs from point i to its partner and takes
                            // mw.last_fl_ParmID.
                            mw.w_Inc++;
                            mw.w_exist[mw.w_Inc] = true;


                            mw.w_x1[mw.w_Inc] = kk1[i];
                            mw.w_y1[mw.w_Inc] = kk2[i];
                            mw.w_z1[mw.w_Inc] = kk3[i];
                            mw.w_x2[mw.w_Inc] = kk1[w_num];
                            mw.w_y2[mw.w_Inc] = kk2[w_num];
                            mw.w_z2[mw.w_Inc] = kk3[w_num];

                            mw.w_ParmID[mw.w_Inc] = mw.last_fl_ParmID;
                        }
                        else if (mode == 2)
                        {

                            // Mode 2 fills the parallel w2 arrays and takes mw.last_fl2_ParmID.
                            mw.w2_Inc++;
                            mw.w2_exist[mw.w2_Inc] = true;


                            mw.w2_x1[mw.w2_Inc] = kk1[i];
                            mw.w2_y1[mw.w2_Inc] = kk2[i];
                            mw.w2_z1[mw.w2_Inc] = kk3[i];
                            mw.w2_x2[mw.w2_Inc] = kk1[w_num];
                            mw.w2_y2[mw.w2_Inc] = kk2[w_num];
                            mw.w2_z2[mw.w2_Inc] = kk3[w_num];

                            mw.w2_ParmID[mw.w2_Inc] = mw.last_fl2_ParmID;
                        }
                    }

                }


            }








            // 重複（要素を２度扱い）要素の削除

            delete_wall(1);
            // Both lists are deduplicated whatever the mode. Calling the method twice for the same
            // height adds each diagonal again, and these calls then mark the copies as not
            // existing.
            delete_wall(2);





        }


        /// <summary>
        /// Marks segments as not existing when their midpoint lies within about 0.032 m of an
        /// earlier existing segment's midpoint (squared distance below 0.001). The same segment
        /// reversed, or the two crossing diagonals of one rectangle, counts as a duplicate. The
        /// first in index order survives. Elements 1 to 4 select the w, w2, w3 or c list, and only
        /// when Make_model.cB4 is false. The o list is always processed afterwards.
        /// </summary>
        public static void delete_wall(int element)
        {

            int i1, j1;





            if (Make_model.cB4 == false)
            {

                switch (element)
                {


                    case 1:

                        for (i1 = 1; i1 <= mw.w_Inc; i1++)
                        {
                            if (mw.w_exist[i1])
                            {
                                for (j1 = i1 + 1; j1 <= mw.w_Inc; j1++)
                                {
                                    // Only the later index j1 is cleared, so the segment with the
                                    // lower index is kept.
                                    if ((((mw.w_x1[j1] + mw.w_x2[j1]) / 2.0 - (mw.w_x1[i1] + mw.w_x2[i1]) / 2.0) * ((mw.w_x1[j1] + mw.w_x2[j1]) / 2.0 - (mw.w_x1[i1] + mw.w_x2[i1]) / 2.0) + ((mw.w_y1[j1] + mw.w_y2[j1]) / 2.0 - (mw.w_y1[i1] + mw.w_y2[i1]) / 2.0) * ((mw.w_y1[j1] + mw.w_y2[j1]) / 2.0 - (mw.w_y1[i1] + mw.w_y2[i1]) / 2.0) + ((mw.w_z1[j1] + mw.w_z2[j1]) / 2.0 - (mw.w_z1[i1] + mw.w_z2[i1]) / 2.0) * ((mw.w_z1[j1] + mw.w_z2[j1]) / 2.0 - (mw.w_z1[i1] + mw.w_z2[i1]) / 2.0)) < 0.001 )
                                    {
                                        mw.w_exist[j1] = false;

                                    }
                                }

                            }


                        }
                        break;

                    case 2:

                        for (i1 = 1; i1 <= mw.w2_Inc; i1++)
                        {
                            if (mw.w2_exist[i1])
                            {
                                for (j1 = i1 + 1; j1 <= mw.w2_Inc; j1++)
                                {
                                    if ((((mw.w2_x1[j1] + mw.w2_x2[j1]) / 2.0 - (mw.w2_x1[i1] + mw.w2_x2[i1]) / 2.0) * ((mw.w2_x1[j1] + mw.w2_x2[j1]) / 2.0 - (mw.w2_x1[i1] + mw.w2_x2[i1]) / 2.0) + ((mw.w2_y1[j1] + mw.w2_y2[j1]) / 2.0 - (mw.w2_y1[i1] + mw.w2_y2[i1]) / 2.0) * ((mw.w2_y1[j1] + mw.w2_y2[j1]) / 2.0 - (mw.w2_y1[i1] + mw.w2_y2[i1]) / 2.0) + ((mw.w2_z1[j1] + mw.w2_z2[j1]) / 2.0 - (mw.w2_z1[i1] + mw.w2_z2[i1]) / 2.0) * ((mw.w2_z1[j1] + mw.w2_z2[j1]) / 2.0 - (mw.w2_z1[i1] + mw.w2_z2[i1]) / 2.0)) < 0.001 )
                                    {
                                        mw.w2_exist[j1] = false;

                                    }
                                }

                            }


                        }
                        break;

                    // Case 3 applies the same midpoint test to the w3 list.
                    case 3:

                        for (i1 = 1; i1 <= mw.w3_Inc; i1++)
                        {
                            if (mw.w3_exist[i1])
                            {
                                for (j1 = i1 + 1; j1 <= mw.w3_Inc; j1++)
                                {
                                    if ((((mw.w3_x1[j1] + mw.w3_x2[j1]) / 2.0 - (mw.w3_x1[i1] + mw.w3_x2[i1]) / 2.0) * ((mw.w3_x1[j1] + mw.w3_x2[j1]) / 2.0 - (mw.w3_x1[i1] + mw.w3_x2[i1]) / 2.0) + ((mw.w3_y1[j1] + mw.w3_y2[j1]) / 2.0 - (mw.w3_y1[i1] + mw.w3_y2[i1]) / 2.0) * ((mw.w3_y1[j1] + mw.w3_y2[j1]) / 2.0 - (mw.w3_y1[i1] + mw.w3_y2[i1]) / 2.0) + ((mw.w3_z1[j1] + mw.w3_z2[j1]) / 2.0 - (mw.w3_z1[i1] + mw.w3_z2[i1]) / 2.0) * ((mw.w3_z1[j1] + mw.w3_z2[j1]) / 2.0 - (mw.w3_z1[i1] + mw.w3_z2[i1]) / 2.0)) < 0.001 )
                                    {
                                        mw.w3_exist[j1] = false;

                                    }
                                }

                            }


                        }
                        break;

                    // Case 4 applies the same midpoint test to the c list. Any other element value
                    // skips the switch.
                    case 4:

                        for (i1 = 1; i1 <= mw.c_Inc; i1++)
                        {
                            if (mw.c_exist[i1])
                            {
                                for (j1 = i1 + 1; j1 <= mw.c_Inc; j1++)
                                {
                                    if ((((mw.c_x1[j1] + mw.c_x2[j1]) / 2.0 - (mw.c_x1[i1] + mw.c_x2[i1]) / 2.0) * ((mw.c_x1[j1] + mw.c_x2[j1]) / 2.0 - (mw.c_x1[i1] + mw.c_x2[i1]) / 2.0) + ((mw.c_y1[j1] + mw.c_y2[j1]) / 2.0 - (mw.c_y1[i1] + mw.c_y2[i1]) / 2.0) * ((mw.c_y1[j1] + mw.c_y2[j1]) / 2.0 - (mw.c_y1[i1] + mw.c_y2[i1]) / 2.0) + ((mw.c_z1[j1] + mw.c_z2[j1]) / 2.0 - (mw.c_z1[i1] + mw.c_z2[i1]) / 2.0) * ((mw.c_z1[j1] + mw.c_z2[j1]) / 2.0 - (mw.c_z1[i1] + mw.c_z2[i1]) / 2.0)) < 0.001 )
                                    {
                                        mw.c_exist[j1] = false;

                                    }
                                }

                            }


                        }
                        break;

                }


            }

            // The o list is deduplicated on every call, whatever the element value or
            // Make_model.cB4.
            for (i1 = 1; i1 <= mw.o_Inc; i1++)
            {
                if (mw.o_exist[i1])
                {
                    for (j1 = i1 + 1; j1 <= mw.o_Inc; j1++)
                    {
                        if ((((mw.o_x1[j1] + mw.o_x2[j1]) / 2.0 - (mw.o_x1[i1] + mw.o_x2[i1]) / 2.0) * ((mw.o_x1[j1] + mw.o_x2[j1]) / 2.0 - (mw.o_x1[i1] + mw.o_x2[i1]) / 2.0) + ((mw.o_y1[j1] + mw.o_y2[j1]) / 2.0 - (mw.o_y1[i1] + mw.o_y2[i1]) / 2.0) * ((mw.o_y1[j1] + mw.o_y2[j1]) / 2.0 - (mw.o_y1[i1] + mw.o_y2[i1]) / 2.0) + ((mw.o_z1[j1] + mw.o_z2[j1]) / 2.0 - (mw.o_z1[i1] + mw.o_z2[i1]) / 2.0) * ((mw.o_z1[j1] + mw.o_z2[j1]) / 2.0 - (mw.o_z1[i1] + mw.o_z2[i1]) / 2.0)) < 0.001)
                        {
                            mw.o_exist[j1] = false;

                        }
                    }

                }


            }







        }

        /// <summary>
        /// For each roof region, computes vertex heights from the roof's baseline, base height and
        /// pitch. It fills the mw.roof arrays and rpx/rpy and writes roof.csv. Regions, heights,
        /// pitches and baselines are matched by position, so the i-th roof uses the i-th node of
        /// each list.
        /// </summary>
        public static void xmlroof(string flame_file)
        {
            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
            xmlDoc.Load(flame_file);

            int i, j;
            string[] a, b,c1,d1;
            double k, k1, k2, k10, k11;
            double taka;


            // Each region node provides one polygon. The baseline node supplies a 始点終点 attribute
            // holding two points separated by a space.
            System.Xml.XmlNodeList roofList1 = xmlDoc.SelectNodes("//CADIF/屋根情報/屋根/領域2D");
            System.Xml.XmlNodeList takaList1 = xmlDoc.SelectNodes("//CADIF/屋根情報/屋根/基準線/高さ");
            System.Xml.XmlNodeList kubaiList1 = xmlDoc.SelectNodes("//CADIF/屋根情報/屋根/屋根勾配");
            System.Xml.XmlNodeList kijyun1 = xmlDoc.SelectNodes("//CADIF/屋根情報/屋根/基準線/線分2D");

            // With no roof regions, roof.csv is not written and mw.roof_N keeps its old value.
            if (roofList1.Count > 0)
            {

                System.IO.StreamWriter sw3;
                // Overwritten on each call. The file starts with a "roof" line, and each roof then
                // gives a vertex count line followed by x,y,z rows.
                sw3 = new System.IO.StreamWriter(Application.StartupPath + "\\roof.csv", false, System.Text.Encoding.Default);
                sw3.Write("roof\r\n");
                mw.roof_N = roofList1.Count;
                for (i = 0; i < roofList1.Count; i++)
                {
                    System.Xml.XmlElement _roofList1_item = (System.Xml.XmlElement)roofList1.Item(i);
                    System.Xml.XmlElement _kijyun1_item = (System.Xml.XmlElement)kijyun1.Item(i);

                    // The pitch value divided by 10 is used as a rise per unit of horizontal
                    // distance. For example, 4 gives 0.4.
                    taka = double.Parse(kubaiList1[i].InnerXml) / 10.0;

                    a = (_roofList1_item.GetAttribute("点列")).Split(' ');
                    b = (_kijyun1_item.GetAttribute("始点終点")).Split(' ');

                    
                    
                    mw.roof_number[i] = a.Length;

                    c1 = b[0].Split(mw.sep); d1 = b[1].Split(mw.sep);

                    // Baseline ends are converted to metres and moved by CEDXM.x_minf/y_minf, the
                    // same offset applied to the vertices.
                    k10 = double.Parse(c1[0]) / 1000.0 - CEDXM.x_minf;
                    k11 = double.Parse(c1[1]) / 1000.0 - CEDXM.y_minf;
                    k1 = double.Parse(d1[0]) / 1000.0 - CEDXM.x_minf;
                    k2 = double.Parse(d1[1]) / 1000.0 - CEDXM.y_minf;


                    // The count line uses the full point list length, written before any vertex is
                    // parsed.
                    sw3.Write("{0}\r\n", a.Length);
                    for (j = 0; j < a.Length; j++)
                    {



                        string[] k15 = a[j].Split(mw.sep);

                        // A vertex that does not split into at least two parts is skipped and gets
                        // no row.
                        if (k15.Length > 1)//エラー予防処理
                        {

                        rpx[i, j] = double.Parse(k15[0]) / 1000.0 - CEDXM.x_minf;
                        rpy[i, j] = double.Parse(k15[1]) / 1000.0 - CEDXM.y_minf;

                        rp_N[i] = a.Length;
                        // k is the 2D cross product of (end - start) and (vertex - start) with the
                        // sign reversed. Divided by the baseline length, it gives the signed
                        // perpendicular distance. For example, with a baseline from (0,0) to (1,0)
                        // and a vertex at (0,-2), k = 2, so the distance is 2.
                        k = (rpx[i, j] - k10) * (k2 - k11) - (rpy[i, j] - k11) * (k1 - k10);
                        mw.roof_x[i, j] = (float)rpx[i, j];
                        mw.roof_y[i, j] = (float)rpy[i, j];
                        // The height is the base height in metres, minus distance times slope,
                        // minus CEDXM.z_min, plus 0.15. In the example above with slope 0.4, the
                        // vertex sits 0.8 below the base height before the offsets. Points on the
                        // other side of the baseline rise instead.
                        mw.roof_z[i, j] = (float)(double.Parse(takaList1[i].InnerXml) / 1000.0 - k / Math.Sqrt((k1 - k10) * (k1 - k10) + (k2 - k11) * (k2 - k11)) * taka - CEDXM.z_min + 0.15);

                        

                        // The float values are written, so the file holds the same rounded values
                        // as mw.roof_x/y/z.
                        sw3.Write("{0},{1},{2}\r\n", mw.roof_x[i, j], mw.roof_y[i, j], mw.roof_z[i, j]);
                            }



                    }
                }
                // The writer is closed only after all roofs are written.
                sw3.Close();
            }


            

        }




    }




}
