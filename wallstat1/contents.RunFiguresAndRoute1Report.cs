/*
 * Loads a finished analysis into the result window and writes a structural calculation report as
 * an HTML page. diagram checks that a trajectory file has a stress CSV beside it, has Movie read
 * the trajectory and compute maxima from the CSV, builds the summary text, then steps the viewer's
 * combo selections with a redraw after each. Several helpers capture the view buffer, result
 * charts or plot window to PNG files in the working directory and return their bytes as Base64,
 * which Base64toHTML wraps in an img tag. out_html_route1 writes calcRoute1.html, adding headings,
 * notes and a table for each checked node of treeView1, and then offers to open the file.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

using System.IO;

using Graphics = System.Drawing.Graphics;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using static wallstat1.calc;
using static wallstat1.model_view;
using static wallstat1.func;

namespace wallstat1
{
    public partial class contents : Form
    {
        /// <summary>
        /// Loads a trajectory file and fills the result window's summary text. Nothing is loaded
        /// unless the path exists and a matching stress file sits beside it ("_応力.csv", or
        /// "_stress.csv" as a run outside a Japanese culture names it); with an empty or missing
        /// path only the stored directory and the define flag change.
        /// </summary>
        public void diagram(string trjname)
        {
            // The directory is stored before the existence check, so an unreadable or missing file
            // still changes result.now_path.
            result.now_path = Path.GetDirectoryName(trjname);

            model_view.define = true;

            // Both an empty path and one that does not exist leave the result window and Movie
            // untouched.
            if (trjname != "" && File.Exists(trjname))
            {
                // The result window is shown only if hidden, then raised either way, before the
                // stress file is looked for; it comes to the front even if nothing is loaded
                // afterwards.
                if (!mw.result.Visible)
                {
                    mw.result.Show();
                }

                mw.result.BringToFront();
                // Both stem lengths are tried because the extension may be five characters
                // ("trj2") or four; dropping 5 from "a.trj2" and 4 from "a.trj" both give "a", so
                // the stress file is "a_応力.csv" (or "a_stress.csv").
                string stress = "_応力.csv";
                // "_応力.csv" is kept if either stem finds it. Only when neither "name_応力.csv" nor
                // the four-character-stem variant exists is the English suffix tried instead.
                if (!File.Exists(trjname.Substring(0, trjname.Length - 5) + stress) && !File.Exists(trjname.Substring(0, trjname.Length - 4) + stress))
                {
                    stress = "_stress.csv";
                }
                // If neither suffix matches under either stem, the block is skipped and the window
                // stays showing whatever it held before.
                if (File.Exists(trjname.Substring(0, trjname.Length - 5) + stress) || File.Exists(trjname.Substring(0, trjname.Length - 4) + stress))
                {
                    // out_wave is cleared before Read_trj so that the check below sees only what
                    // this read stored; a wave name left from an earlier file cannot add the
                    // input-wave lines.
                    Movie.out_wave = "";
                    wi[1] = 0;
                    Movie.Read_trj(trjname);
                    mw.result.value_update();
                    if (Movie.out_wave != "")
                    {
                        // With push false the text starts with the input wave name; with push true
                        // it is reset to empty. In both cases the interval line follows.
                        if (push == false)
                        {
                            mw.result.calc_resultText = "入力地震動：" + Movie.out_wave + "\r\n";
                        }
                        else
                        {
                            mw.result.calc_resultText = "";
                        }
                        // The output interval is out_div times out_dt, e.g. out_div 10 and out_dt
                        // 0.01 give 0.1 s; the raw time step is appended after it on the same
                        // line.
                        mw.result.calc_resultText += "出力間隔[s]：" + (Movie.out_div * Movie.out_dt);
                        mw.result.calc_resultText += " 時間刻み：" + (Movie.out_dt) + "\r\n";
                    }
                    // A zero step means none was recorded, so the line is left out. Otherwise the
                    // stored value is divided by 10, e.g. 1230 is shown as 123.
                    if (Movie.yield_step != 0)
                    {
                        mw.result.calc_resultText += "降伏時ステップ：" + (Movie.yield_step / 10) + "\r\n";
                    }
                    if (Movie.ultimate_step != 0)
                    {
                        mw.result.calc_resultText += "終局時ステップ：" + (Movie.ultimate_step / 10) + "\r\n";
                    }
                    mw.result.calc_resultText += "\r\n";
                    // Contains checks the whole path, not only the extension. "run.trj2" drops 5
                    // characters and "run.trj" drops 4, so both pass "run" plus the chosen stress
                    // suffix to Calc_max.
                    if (trjname.Contains("trj2"))
                    {
                        Movie.Calc_max(trjname.Substring(0, trjname.Length - 5) + stress, 0);
                    }
                    else
                    {
                        Movie.Calc_max(trjname.Substring(0, trjname.Length - 4) + stress, 0);
                    }
                    // result_max is copied only after Calc_max has run, so it holds the text as it
                    // stands at that point, including anything that call appended.
                    result.result_max = mw.result.calc_resultText;
                    Movie.a_flag = true;
                    // The path is written into textBox1 while the first tab is selected, and the
                    // second tab is selected afterwards.
                    mw.result.tabControlSlected = 0;
                    mw.result.textBox1text = trjname;
                    mw.result.tabControlSlected = 1;
                    mw.mwins.tabPage1Text = "";
                    mw.mwins.tabPage1Text = "解析モデル編集";
                    // The viewer is redrawn after each combo change: combo3 goes to 0, then combo2
                    // goes to 1 and back to 0. The final state is index 0 for both, after every
                    // intermediate selection has been drawn once.
                    Movie.Movieins.Movie_refresh();
                    Movie.Movieins.comboBox2_UpDate();
                    Movie.Movieins.combo3index = 0;
                    Movie.Movieins.Movie_refresh();
                    Movie.Movieins.combo2index = 1;
                    Movie.Movieins.Movie_refresh();
                    Movie.Movieins.combo2index = 0;
                    Movie.Movieins.Movie_refresh();
                    Movie.Movieins.comboBox4_UpDate();
                    // value_update runs a second time after the viewer's combo boxes have been
                    // rebuilt and reselected.
                    mw.result.value_update();
                }
            }
        }


        private void perspectivechange(int floorN)
        {
            // nearZ and farZ are set by floor count: 3 floors give 3, 4 give 2.3, and 5 or more
            // give 1.5, each with farZ 100. Counts below 3 leave both values unchanged, but the
            // viewer is still refreshed.
            if (floorN == 3)
            {
                nearZ = 3;
                farZ = 100;
            }
            if (floorN == 4)
            {
                nearZ = 2.3;
                farZ = 100;
            }
            if (floorN >= 5)
            {
                nearZ = 1.5;
                farZ = 100;
            }
            Movie.Movieins.Movie_refresh();
        }


        /// <summary>
        /// GLSをtmp_gls.pngに書き出し，画像をBase64文字列で返す。
        /// </summary>
        private string tmp_gls_import()
        {
            string path;
            // The capture covers the full buffer from the origin, using the stored window width
            // and height.
            int w = model_view.w_width;
            int h = model_view.w_height;
            path = "tmp_gls.png";
            var bmp = Movie.CaptureBufferAsBitmap(0, 0, w, h);
            // The relative path resolves against the working directory, so the absolute path read
            // back below names the same file. Each call overwrites it.
            bmp.Save(path, ImageFormat.Png);
            // The bitmap is disposed before the file is read back, once its data is on disk.
            bmp.Dispose();
            return Convert.ToBase64String(File.ReadAllBytes(Environment.CurrentDirectory + @"\" + "tmp_gls.png"));
        }

        /// <summary>
        /// GLSを縮小してtmp_gls_resized.pngに書き出し，画像をBase64文字列で返す。
        /// </summary>
        private string tmp_gls_import1()
        {
            string path;
            int w = model_view.w_width;
            int h = model_view.w_height;
            // Each side is scaled to 80% and truncated, e.g. 1000×750 becomes 800×600 and 1001
            // becomes 800.
            int dstw = (int)(w * 0.8);
            int dsth = (int)(h * 0.8);
            path = "tmp_gls_resized.png";
            var b1 = Movie.CaptureBufferAsBitmap(0, 0, w, h);
            var b2 = ResizeImage(b1, dstw, dsth);
            b2.Save(path, ImageFormat.Png);
            // Both the full capture and the resized copy are disposed once the PNG has been
            // written. Only the file bytes are returned.
            b1.Dispose();
            b2.Dispose();
            return Convert.ToBase64String(File.ReadAllBytes(Environment.CurrentDirectory + @"\" + path));
        }

        /// <summary>
        /// C#で画像をリサイズする
        /// </summary>
        private static Bitmap ResizeImage(Bitmap image, int newWidth, int newHeight)
        {
            // The whole source is stretched onto a canvas of exactly the requested size, so the
            // aspect ratio changes when the two scale factors differ. The caller owns the returned
            // bitmap; the using block disposes only the Graphics.
            Bitmap canvas = new Bitmap(newWidth, newHeight);
            using (Graphics graphics = Graphics.FromImage(canvas))
            {
                // Bicubic interpolation is used to smooth the downscaled output.
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.DrawImage(image, 0, 0, newWidth, newHeight);
            }
            return canvas;
        }

        /// <summary>
        /// 結果画面のチャート1をchart1.pngに書き出し，画像をBase64文字列で返す。
        /// </summary>
        private string tmp_result_import()
        {
            // save_chart1 is expected to leave chart1.png in the working directory, and that file
            // is read straight back.
            result.resultins.save_chart1();
            return Convert.ToBase64String(File.ReadAllBytes(Environment.CurrentDirectory + @"\" + "chart1.png"));
        }
        private string tmp_resultx1_import()
        {
            // Like every chart variant here, this reads chart1.png. Each call replaces the
            // previous image, so the returned string must be used before the next chart is saved.
            result.resultins.save_chartx1();
            return Convert.ToBase64String(File.ReadAllBytes(Environment.CurrentDirectory + @"\" + "chart1.png"));
        }
        private string parm_import()
        {
            // The plot is saved to an absolute path in the working directory, and the same path is
            // read back.
            Parm.Parmins.SavePlotImage(Environment.CurrentDirectory + @"\" + "parm.png");
            return Convert.ToBase64String(File.ReadAllBytes(Environment.CurrentDirectory + @"\" + "parm.png"));
        }
        private static int GetRemainder(int dividend, int divisor)
        {
            // C# % takes the sign of the dividend: GetRemainder(-7, 3) is -1 and GetRemainder(7,
            // -3) is 1. A divisor of 0 throws DivideByZeroException.
            return dividend % divisor;
        }
        private static int GetQuotient(int dividend, int divisor)
        {
            // Integer division truncates toward zero, e.g. -7 / 3 gives -2 rather than -3. A
            // divisor of 0 throws DivideByZeroException.
            return (dividend / divisor);
        }
        private string tmp_resultx2_import()
        {
            result.resultins.save_chartx2();
            return Convert.ToBase64String(File.ReadAllBytes(Environment.CurrentDirectory + @"\" + "chart1.png"));
        }
        private string tmp_resulty1_import()
        {
            result.resultins.save_charty1();
            return Convert.ToBase64String(File.ReadAllBytes(Environment.CurrentDirectory + @"\" + "chart1.png"));
        }
        private string tmp_resulty2_import()
        {
            result.resultins.save_charty2();
            return Convert.ToBase64String(File.ReadAllBytes(Environment.CurrentDirectory + @"\" + "chart1.png"));
        }

        private string get_Base64html(string window)
        {
            string res_str = null;
            // Three keys are recognised: "mw" for the picture box, "gls" for the full-size view
            // capture and "result" for chart 1. Any other key returns null.
            switch (window)
            {
                case "mw":
                    res_str = mw.mwins.PictureBox1ToBase64();
                    break;
                case "gls":
                    res_str = tmp_gls_import();

                    break;
                case "result":
                    res_str = tmp_result_import();
                    break;
                default:

                    break;
            
            }
            return res_str;
        }

        private string tmp_mkfigurepath(string figname = null) {
            // Reads Figure\<figname>.png under the working directory. With the default null, the
            // concatenation yields "Figure\.png".
            return Convert.ToBase64String(File.ReadAllBytes(Environment.CurrentDirectory + @"\Figure\" + figname + ".png"));
        }
        private string Base64toHTML(string base64) {
            // E.g. "iVBO" becomes <img src= "data:image/png;base64,iVBO">, which embeds the PNG in
            // the page so no separate image file is needed.
            return "<img src= \"data:image/png;base64,"+ base64 + "\">";
        }
        private void out_html_route1()
        {
            // The html_writer carries the open stream and the table data between this method and
            // the html_write helpers, which take it by ref.
            html_writer aaa = new html_writer();

            string targetWindowText = mw.mwins.mwText;

            mw.mwins.mwText = "p";
            mw.mwins.mwText = targetWindowText;

            aaa.writer = null;



            // append: false replaces any earlier calcRoute1.html. The stream encoding matches the
            // UTF-8 charset declared in the head.
            aaa.writer = new StreamWriter(Environment.CurrentDirectory + @"\calcRoute1.html", append: false, Encoding.UTF8);
            aaa.writer.WriteLine("<!DOCTYPE html>");

            aaa.writer.WriteLine("<html lang=\"ja\"> ");
            aaa.writer.WriteLine("  <head>");



            aaa.writer.WriteLine("    <meta charset=\"utf-8\"> ");
            aaa.writer.WriteLine("      <title>" + @" CalcRoute1 " + "</title>");
            aaa.writer.WriteLine("      <style>");



            // The .pb class gives an element a page break after it when printed, and .cmt prefixes
            // each of its paragraphs with ※.
            aaa.writer.WriteLine("          .pb { break-after: page; }");
            aaa.writer.WriteLine("          .pl { break-inside: page; }");

            aaa.writer.WriteLine("          .str { font-weight: bold; }");
            aaa.writer.WriteLine("          h1 { border - bottom: 5px; }");
            aaa.writer.WriteLine("          h2 { border - bottom: 1px; }");
            aaa.writer.WriteLine("          table, table td { border: solid 1px black; margin: auto;}");
            aaa.writer.WriteLine("          .cmt p::before { content: \"※\"; font-size: small;}");
            aaa.writer.WriteLine("          .fig { font-weight: bold; margin: auto; text-align: center;}");
            aaa.writer.WriteLine("          .tbl { font-weight: bold; margin: auto; text-align: center;}");



            aaa.writer.WriteLine("      </style>");

            aaa.writer.WriteLine("  </head>");
            aaa.writer.WriteLine("  <body>");

            /*本文執筆の流れ生成*/

            if(treeView1.Nodes[0].Checked){
                // Each heading depends only on its own node's check box. A section is written even
                // when its parent chapter is unchecked, and the cover needs only the root node
                // checked. Every indexed node must exist in treeView1, or the lookup throws.
                Console.WriteLine("表紙を生成");
                html_writeheading(1, "表紙", ref aaa);
                string user_name = Environment.UserName;
                // The table has two rows of label and value: the creator is the logged-in user
                // name, and the date is filled in next from the current time formatted in the
                // current culture.
                aaa.dataset = new string[,] { { "作成者", user_name }, { "作成日", null } };
                aaa.dataset[1, 1] = DateTime.Now.ToString();

                html_writetable(aaa.dataset, ref aaa);
                
            }

            if(treeView1.Nodes[0].Nodes[0].Checked){
                // Each chapter, but not the cover, begins with a level-99 call with empty text
                // before its level-1 heading.
                html_writeheading(99, "", ref aaa);
                Console.WriteLine("目次を生成");
                html_writeheading(1, "目次", ref aaa);

            }

            // Nodes[0].Nodes[k] is chapter k's node, and its Nodes[j] is section k.(j+1), e.g.
            // Nodes[1].Nodes[2] gives 1.3. Headings are written in this fixed order, whatever
            // order the user checked them in.
            if(treeView1.Nodes[0].Nodes[1].Checked){
                html_writeheading(99, "", ref aaa);
                Console.WriteLine("建築物の概要と構造設計方針を生成");
                html_writeheading(1, @"1. 建築物の概要と構造設計方針", ref aaa);


            }

            if(treeView1.Nodes[0].Nodes[1].Nodes[0].Checked) {
                Console.WriteLine("1.1. 建築物の概要を生成");
                html_writeheading(2, @"1.1. 建築物の概要", ref aaa);

            }

            if(treeView1.Nodes[0].Nodes[1].Nodes[1].Checked) {
                Console.WriteLine("1.2. 構造設計方針を生成");
                html_writeheading(2, @"1.2. 構造設計方針", ref aaa);

            }

            if(treeView1.Nodes[0].Nodes[1].Nodes[2].Checked) {
                Console.WriteLine("1.3. 仕様規定と構造計算の検討必要項目チェックリストを生成");
                html_writeheading(2, @"1.3. 仕様規定と構造計算の検討必要項目チェックリスト", ref aaa);

            }

            if(treeView1.Nodes[0].Nodes[2].Checked){
                html_writeheading(99, "", ref aaa);
                Console.WriteLine("使用構造材料一覧表を生成");
                html_writeheading(1,@"2. 使用構造材料一覧表", ref aaa);
            }

            if(treeView1.Nodes[0].Nodes[2].Nodes[0].Checked){
                Console.WriteLine("2.1. 使用構造材料一覧表を生成");
                html_writeheading(2, @"2.1. 使用構造材料一覧表", ref aaa);
            }

             if(treeView1.Nodes[0].Nodes[2].Nodes[1].Checked){
                Console.WriteLine("2.1. 使用する材料の許容応力度等を生成");
                html_writeheading(2, @"2.1. 使用する材料の許容応力度等", ref aaa);
            }

             if(treeView1.Nodes[0].Nodes[3].Checked){
                html_writeheading(99, "", ref aaa);
                Console.WriteLine("略伏図と略軸組図を生成");
                html_writeheading(1,@"3. 略伏図と略軸組図", ref aaa);
            }

            if(treeView1.Nodes[0].Nodes[3].Nodes[0].Checked){
                Console.WriteLine("3.1. 柱壁伏図を生成");
                html_writeheading(2, @"3.1. 柱壁伏図", ref aaa);
            }

            if(treeView1.Nodes[0].Nodes[3].Nodes[1].Checked){
                Console.WriteLine("3.2. 基礎伏図を生成");
                html_writeheading(2, @"3.2. 基礎伏図", ref aaa);
            }

            if(treeView1.Nodes[0].Nodes[3].Nodes[2].Checked){
                Console.WriteLine("3.3. 略軸組図を生成");
                html_writeheading(2, @"3.3. 略軸組図", ref aaa);
            }

            if(treeView1.Nodes[0].Nodes[4].Checked){
                html_writeheading(99, "", ref aaa);
                Console.WriteLine("部材断面表を生成");
                html_writeheading(1,@"4. 部材断面表", ref aaa);
            }

            if(treeView1.Nodes[0].Nodes[5].Checked){
                html_writeheading(99, "", ref aaa);
                Console.WriteLine("荷重・外力計算を生成");
                html_writeheading(1,@"5. 荷重・外力計算", ref aaa);
            }

            if(treeView1.Nodes[0].Nodes[5].Nodes[0].Checked){
                Console.WriteLine("5.1. 仮定荷重を生成");
                html_writeheading(2,@"5.1. 仮定荷重", ref aaa);
            }

            // Third-level nodes give level-3 headings, e.g. Nodes[5].Nodes[0].Nodes[0] gives
            // 5.1.1.
            if(treeView1.Nodes[0].Nodes[5].Nodes[0].Nodes[0].Checked){
                Console.WriteLine("5.1.1. 固定荷重を生成");
                html_writeheading(3,@"5.1.1. 固定荷重", ref aaa);           

            }

            if(treeView1.Nodes[0].Nodes[5].Nodes[0].Nodes[1].Checked){
                Console.WriteLine("5.1.2. 積載荷重を生成");
                html_writeheading(3,@"5.1.2. 積載荷重", ref aaa);            

            }

            if(treeView1.Nodes[0].Nodes[5].Nodes[0].Nodes[2].Checked){
                Console.WriteLine("5.1.3. 積雪荷重を生成");
                html_writeheading(3,@"5.1.3. 積雪荷重", ref aaa);           

            }

            if(treeView1.Nodes[0].Nodes[5].Nodes[0].Nodes[3].Checked){
                Console.WriteLine("5.1.4. 設計荷重を生成");
                html_writeheading(3,@"5.1.4. 設計荷重", ref aaa);            

            }

            if(treeView1.Nodes[0].Nodes[5].Nodes[1].Checked){
                Console.WriteLine("5.2. 風圧力の計算を生成");
                html_writeheading(2,@"5.2. 風圧力の計算", ref aaa);
            }

            if(treeView1.Nodes[0].Nodes[5].Nodes[1].Nodes[0].Checked){
                Console.WriteLine("5.2.1. 速度圧の計算を生成");
                html_writeheading(3,@"5.2.1. 速度圧の計算", ref aaa);

            }

            if(treeView1.Nodes[0].Nodes[5].Nodes[1].Nodes[1].Checked){
                Console.WriteLine("5.2.2. 風力係数の計算を生成");
                html_writeheading(3,@"5.2.2. 風力係数の計算", ref aaa);

            }

            if(treeView1.Nodes[0].Nodes[5].Nodes[1].Nodes[2].Checked){
                Console.WriteLine("5.2.3. 見付面積の計算を生成");
                html_writeheading(3,@"5.2.3. 見付面積の計算", ref aaa);

            }

            if(treeView1.Nodes[0].Nodes[5].Nodes[1].Nodes[3].Checked){
                Console.WriteLine("5.2.4. 各層(階)風圧力の計算を生成");
                html_writeheading(3,@"5.2.4. 各層(階)風圧力の計算", ref aaa);

            }

            if(treeView1.Nodes[0].Nodes[5].Nodes[2].Checked){
                Console.WriteLine("5.3. 地震力の計算を生成");
                html_writeheading(2,@"5.3. 地震力の計算", ref aaa);
            }

            if(treeView1.Nodes[0].Nodes[5].Nodes[2].Nodes[0].Checked){
                Console.WriteLine("5.3.1. 各層(階)の地震用荷重の計算を生成");
                html_writeheading(3,@"5.3.1. 各層(階)の地震用荷重の計算", ref aaa);
            }

            if(treeView1.Nodes[0].Nodes[5].Nodes[2].Nodes[1].Checked){
                Console.WriteLine("5.3.2. Ai分布と各層(階)地震力の計算を生成");
                html_writeheading(3,@"5.3.2. Ai分布と各層(階)地震力の計算", ref aaa);

            }

            if(treeView1.Nodes[0].Nodes[5].Nodes[3].Checked){
                Console.WriteLine("5.4. 柱軸力の計算を生成");
                html_writeheading(2,@"5.4. 柱軸力の計算", ref aaa);
            }

            if(treeView1.Nodes[0].Nodes[5].Nodes[3].Nodes[0].Checked){
                Console.WriteLine("5.4.1. 各層(階)の荷重分布図を生成");
                html_writeheading(3,@"5.4.1. 各層(階)の荷重分布図", ref aaa);
                // Level 0 with text writes a note paragraph, used here for the explanatory remarks
                // that start with ※.
                html_writeheading(0, "※柱が負担する鉛直荷重は、梁の掛け方に依存する。そのため、梁伏図に応じた各柱の荷重支配面積が各層(階)の鉛直荷重のおおよその分布を表すものとなる。ここでは、柱の荷重支配面積を略伏図上に記し、柱軸力の計算に用いる。", ref aaa);

                // Exactly three floor headings, "1階" to "3階", are written at level 4. The count is
                // fixed in the loop, not taken from the model.
                for (int i = 0; i < 3; ++i)
                {
                    html_writeheading(4, (i + 1).ToString() + "階", ref aaa);
                }

            }

             if(treeView1.Nodes[0].Nodes[5].Nodes[3].Nodes[1].Checked){
                Console.WriteLine("5.4.2. 柱軸力の計算(柱頭柱脚接合部の引抜力計算用)を生成");
                html_writeheading(3,@"5.4.2. 柱軸力の計算(柱頭柱脚接合部の引抜力計算用)", ref aaa);
                // Two notes follow the 5.4.2 heading: one on the counterweight load used for
                // pull-out checks, and one on how wall loads reach the lower member. Both are
                // written only when this node is checked.
                html_writeheading(0,
@"※柱頭柱脚引抜力計算のカウンターウェイトとして用いる荷重は、原則として5.4.1.で求めた支配面積を基に柱ごとに計算する。ただし、負担荷重として実際より小さい値を採用する場合には、安全側のため計算を省略する。"
, ref aaa);

                html_writeheading(0,
@"※ここでは、壁の荷重は左右の柱を介して下部横架材に作用するものとして扱っている。5.4.3.においても同様の扱いをしている。"
                    , ref aaa);
                }

             if(treeView1.Nodes[0].Nodes[5].Nodes[3].Nodes[2].Checked){
                Console.WriteLine("5.4.3. 柱軸力の計算(柱の座屈と土台のめり込み計算用)を生成");
                html_writeheading(3,@"5.4.3. 柱軸力の計算(柱の座屈と土台のめり込み計算用)", ref aaa);

            }

             if(treeView1.Nodes[0].Nodes[6].Checked){
                html_writeheading(99, "", ref aaa);
                Console.WriteLine("施工例第46条関連の計算を生成");
                html_writeheading(1,@"6. 施工例第46条関連の計算", ref aaa);
            }

             if(treeView1.Nodes[0].Nodes[6].Nodes[0].Checked){
                Console.WriteLine("6.1. 地震力に対する必要壁量の計算を生成");
                html_writeheading(2,@"6.1. 地震力に対する必要壁量の計算", ref aaa);
            }

             if(treeView1.Nodes[0].Nodes[6].Nodes[1].Checked){
                Console.WriteLine("6.2. 風圧力に対する必要壁量の計算を生成");
                html_writeheading(2,@"6.2. 風圧力に対する必要壁量の計算", ref aaa);
            }

             if(treeView1.Nodes[0].Nodes[6].Nodes[2].Checked){
                Console.WriteLine("6.3. 存在壁量の計算を生成");
                html_writeheading(2,@"6.3. 存在壁量の計算", ref aaa);
            }

             if(treeView1.Nodes[0].Nodes[6].Nodes[3].Checked){
                Console.WriteLine("6.4. 壁量の検定(壁量充足率の計算)を生成");
                html_writeheading(2,@"6.4. 壁量の検定(壁量充足率の計算)", ref aaa);
            }

             if(treeView1.Nodes[0].Nodes[6].Nodes[4].Checked){
                Console.WriteLine("6.5. 四分割法による壁配置の確認を生成");
                html_writeheading(2,@"6.5. 四分割法による壁配置の確認", ref aaa);
            }

             if(treeView1.Nodes[0].Nodes[7].Checked){
                html_writeheading(99, "", ref aaa);
                Console.WriteLine("水平力に対する応力計算と断面検定を生成");
                html_writeheading(1,@"7. 水平力に対する応力計算と断面検定", ref aaa);
            }

             if(treeView1.Nodes[0].Nodes[7].Nodes[0].Checked){
                Console.WriteLine("7.1. 地震力に対する必要壁量の計算を生成");
                html_writeheading(2,@"7.1. 地震力に対する必要壁量の計算", ref aaa);
            }

             if(treeView1.Nodes[0].Nodes[7].Nodes[1].Checked){
                Console.WriteLine("7.2. 風圧力に対する必要壁量の計算を生成");
                html_writeheading(2,@"7.2. 風圧力に対する必要壁量の計算", ref aaa);
            }

             if(treeView1.Nodes[0].Nodes[7].Nodes[2].Checked){
                Console.WriteLine("7.3. 存在壁量の計算を生成");
                html_writeheading(2,@"7.3. 存在壁量の計算", ref aaa);
            }

             if(treeView1.Nodes[0].Nodes[7].Nodes[3].Checked){
                Console.WriteLine("7.4. 壁量の検定(壁量充足率の計算)を生成");
                html_writeheading(2,@"7.4. 壁量の検定(壁量充足率の計算)", ref aaa);
            }

             if(treeView1.Nodes[0].Nodes[7].Nodes[4].Checked){
                Console.WriteLine("7.5. 四分割法による壁配置の確認を生成");
                html_writeheading(2,@"7.5. 四分割法による壁配置の確認", ref aaa);
            }

            if(treeView1.Nodes[0].Nodes[7].Nodes[5].Checked){
                Console.WriteLine("7.6. 四分割法による壁配置の確認を生成");
                html_writeheading(2,@"7.6. 四分割法による壁配置の確認", ref aaa);
            }

            if(treeView1.Nodes[0].Nodes[8].Checked){
                html_writeheading(99, "", ref aaa);
                Console.WriteLine("鉛直荷重及び局部風圧力に対する応力計算と断面算定を生成");
                html_writeheading(1,@"8. 鉛直荷重及び局部風圧力に対する応力計算と断面算定", ref aaa);
            }

            if(treeView1.Nodes[0].Nodes[8].Nodes[0].Checked){
                Console.WriteLine("8.1. 横架材の曲げと使用上の支障に対する検討(たわみ量の検定)を生成");
                html_writeheading(2,@"8.1. 横架材の曲げと使用上の支障に対する検討(たわみ量の検定)", ref aaa);
            }

            if(treeView1.Nodes[0].Nodes[8].Nodes[1].Checked){
                Console.WriteLine("8.2. 横架材のせん断に対する検定を生成");
                html_writeheading(2,@"8.2. 横架材のせん断に対する検定の計算", ref aaa);
            }

            if(treeView1.Nodes[0].Nodes[8].Nodes[2].Checked){
                Console.WriteLine("8.3. 柱の座屈と面外風圧力に対する複合応力の検定を生成");
                html_writeheading(2,@"8.3. 柱の座屈と面外風圧力に対する複合応力の検定", ref aaa);
            }

            if(treeView1.Nodes[0].Nodes[8].Nodes[3].Checked){
                Console.WriteLine("8.4. 長期柱軸力による土台のめり込みの検定を生成");
                html_writeheading(2,@"8.4. 長期柱軸力による土台のめり込みの検定", ref aaa);
            }

            if(treeView1.Nodes[0].Nodes[8].Nodes[4].Checked){
                Console.WriteLine("8.5. 短期柱軸力による土台のめり込みの検定を生成");
                html_writeheading(2,@"8.5. 短期柱軸力による土台のめり込みの検定", ref aaa);
            }

            if(treeView1.Nodes[0].Nodes[8].Nodes[5].Checked){
                Console.WriteLine("8.6. 軒、けらばの負の風圧に対する垂木断面及び垂木―軒桁接合部の検定を生成");
                html_writeheading(2,@"8.6. 軒、けらばの負の風圧に対する垂木断面及び垂木―軒桁接合部の検定", ref aaa);
            }

            if(treeView1.Nodes[0].Nodes[9].Checked){
                html_writeheading(99, "", ref aaa);
                Console.WriteLine("地盤と基礎の計算を生成");
                html_writeheading(1,@"9. 地盤と基礎の計算", ref aaa);

            }

            if(treeView1.Nodes[0].Nodes[9].Nodes[0].Checked){
                Console.WriteLine("9.1. 地盤の許容応力度の算定と基礎形式の選定を生成");
                html_writeheading(2,@"9.1. 地盤の許容応力度の算定と基礎形式の選定の計算", ref aaa);
            }

            if(treeView1.Nodes[0].Nodes[9].Nodes[1].Checked){
                Console.WriteLine("9.2. 設置圧の検定を生成");
                html_writeheading(2,@"9.2. 設置圧の検定", ref aaa);
            }

            if(treeView1.Nodes[0].Nodes[9].Nodes[2].Checked){
                Console.WriteLine("9.3. 基礎ばりの長期及び短期の曲げとせん断に対する検定を生成");
                html_writeheading(2,@"9.3. 基礎ばりの長期及び短期の曲げとせん断に対する検定", ref aaa);
            }

            if(treeView1.Nodes[0].Nodes[10].Checked){
                html_writeheading(99, "", ref aaa);
                Console.WriteLine("屋根ふき材等の検討を生成");
                html_writeheading(1,@"10. 屋根ふき材等の検討", ref aaa);
            }

            // The page is closed after every section has been visited. Close flushes the stream,
            // so the file is complete before it can be opened below.
            aaa.writer.WriteLine("  </body>");
            aaa.writer.WriteLine("</html>");

            aaa.writer.Close();
            // The local result here is the dialog answer. Only Yes opens the report, by passing
            // its path to Process.Start; No leaves the file on disk unopened.
            DialogResult result = MessageBox.Show(
            "帳票の書き出しが完了しました。\nファイルを開きますか？",
            "書き出し完了",
            MessageBoxButtons.YesNo,
            MessageBoxIcon.Question);

            if (result == DialogResult.Yes)
            {
                System.Diagnostics.Process.Start(Environment.CurrentDirectory + @"\calcRoute1.html");

            }

            targetWindowText = mw.mwins.mwText;
            mw.mwins.mwText = "";
            mw.mwins.mwText = targetWindowText;
        }
    }
}
