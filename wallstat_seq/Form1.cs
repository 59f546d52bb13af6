/*
 * Runs an external solver, calc_1.exe, from a two-tab window, with all work done on the UI thread.
 * On the Normal tab, Open loads a comma-separated job list into the shared static list array.
 * Start then takes each row in turn: it copies five input files to fixed names in the program's
 * folder, runs the solver and waits for it, and copies the two output files to the row's last two
 * paths. On the IDA tab, Open loads a list the same way, and Start uses only its first row
 * together with wave.csv. For each wave it raises an amplitude step by step and reruns the solver
 * until a response measure passes the limit, logging each step to data_log.csv and the stopping
 * amplitude to amplitude.csv. Both runs pump messages with Application.DoEvents so that either
 * Stop button can set the shared canceled flag.
 */
using System.Reflection;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace wallstat_seq{
	/// <summary>
	/// The Start and Stop buttons stay disabled until the matching Open handler has loaded a list.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		#region 専用
		//-------------------------------------//
		//			専用 定数・変数宣言			//
		//-------------------------------------//
		public static int list_max;
		/// <summary>
		/// Loaded job rows, stored from index 1; the Open handlers never write index 0. Both Open
		/// buttons fill this same array, so loading on one tab replaces the rows the other tab's
		/// Start will use. The array grows by doubling and never shrinks, so slots past the current
		/// count may hold rows from a longer earlier file.
		/// </summary>
		public static string[] list = new string[100];
		/// <summary>
		/// Row count from the Normal tab's last load; its Start processes list[1] through
		/// list[n_max].
		/// </summary>
		public static int n_max;
		/// <summary>
		/// Set by either Stop button and cleared when a run starts; a click only reaches it when
		/// Application.DoEvents lets the message be handled.
		/// </summary>
		bool  canceled; //キャンセル管理変数
		#endregion
		
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button button3;
		private TabControl tabControl1;
		private TabPage tabPage1;
		private TabPage tabPage2;
		private Button button4;
		private Button button5;
		/// <summary>
		/// The start, incre and limit boxes are parsed with Double.Parse, in the current culture,
		/// when the IDA Start is clicked; text that does not parse throws before any file is read
		/// or written.
		/// </summary>
		private TextBox incre;
		private TextBox start;
		private Label label3;
		private Label label2;
		private Label label4;
		private Button button6;
		private TextBox limit;
		private Label label5;
		
		public Form1()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}
		
		//===================//
		//== イベント定義 ==//
		//===================//
		void Button1Click(object sender, EventArgs e)
		{
			int line;
			//GetPNU_List
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Filter = "calc LIST (*.csv)|*.csv|すべてのファイル(*.*)|*.*";
			dialog.Title = "Please chose calc LIST";
			// Cancelling the dialog leaves the list, the count and the buttons unchanged.
			if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
				this.button1.Enabled = true;
				System.IO.StreamReader reader = new System.IO.StreamReader(dialog.FileName, System.Text.Encoding.Default);
				
				///////////////
				//行数判定////
				///////////////
				line = 0;
				// line is incremented before each store, so the first row lands at index 1 and
				// line ends equal to the row count. For a three-line file, list[1..3] are filled
				// and n_max becomes 3.
				while (reader.Peek()> -1){
					line++;
					if (line >= list.Length) {
						Array.Resize(ref list, list.Length * 2);
					}
					list[line] = reader.ReadLine();
					
				}
				n_max    = line;
				reader.Close();
				label1.Text = "calc cycle: " + n_max.ToString();
				
				button2.Enabled = true;
				button3.Enabled = true;
			}
			
			
			
			
		}
		
		/// <summary>
		/// Runs every loaded row in order, one solver run per row, blocking the UI thread between
		/// DoEvents calls.
		/// </summary>
		void Button2Click(object sender, EventArgs e)
		{
			string[] paths;
			int count;
			string dir_path;
			// Relative names below, such as the fixed input names, calc_1.exe and its output
			// files, resolve against the executable's folder. Relative paths in the list rows
			// resolve there too.
			dir_path = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
			Environment.CurrentDirectory = dir_path;
			canceled = false;
			
			// Starts at 1 to match how the Open handler stores rows.
			for (count = 1; count < n_max + 1; count++) {
				label1.Text = "Now calc:" + count.ToString();
				// Lets the label repaint and a Stop click register. The flag is checked once per
				// row, before that row's files are touched, so a row already started runs to the
				// end before the stop takes effect.
				Application.DoEvents();
				if(canceled){
					//中止だった場合はその旨表示して抜ける
					MessageBox.Show("stopped");
					return;
				}
				
				string PRE_PATTERN = list[count];
				System.Diagnostics.Process check;
				// Each row needs at least seven comma-separated paths: five inputs, then the
				// destinations for dataout.csv and out.trj. A path that itself contains a comma
				// cannot be given.
				paths = PRE_PATTERN.Split(',');
				
				//---------------------//
				//入力ファイルコピー
				//---------------------//
				System.IO.File.Copy(paths[0], "default.ini", true);
				System.IO.File.Copy(paths[1], "test.mod", true);
				System.IO.File.Copy(paths[2], "parm.csv", true);
				System.IO.File.Copy(paths[3], "load.csv", true);
				System.IO.File.Copy(paths[4], "data.csv", true);
				
				// calc_1.exeの実行
				check = System.Diagnostics.Process.Start("calc_1.exe");
				// Blocks until the solver exits. The exit code is not examined, and the output
				// copies below run regardless.
				check.WaitForExit();
				
				//結果ファイルコピー
				System.IO.File.Copy("dataout.csv", paths[5], true);
				System.IO.File.Copy("out.trj", paths[6], true);
			}
		}
		
		//キャンセル
		void Button3Click(object sender, System.EventArgs e)
		{
			//UIスレッドから操作されたらキャンセルフラグをtrueにする
			this.canceled = true;
			
			
		}     
		
		
		/// <summary>
		/// Loads rows exactly like the Normal tab's Open, into the same list array, but records the
		/// count in list_max and enables the IDA buttons.
		/// </summary>
		void Button5Click(object sender, EventArgs e)
		{
			int line;
			//GetPNU_List
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Filter = "calc LIST (*.csv)|*.csv|すべてのファイル(*.*)|*.*";
			dialog.Title = "Please chose calc LIST";
			if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
				this.button6.Enabled = true;
				System.IO.StreamReader reader = new System.IO.StreamReader(dialog.FileName, System.Text.Encoding.Default);
				
				///////////////
				//行数判定////
				///////////////
				line = 0;
				while (reader.Peek()> -1){
					line++;
					if (line >= list.Length) {
						Array.Resize(ref list, list.Length * 2);
					}
					list[line] = reader.ReadLine();
					
				}
				list_max    = line;
				reader.Close();
				label5.Text = "calc cycle: " + list_max.ToString();
				
				button4.Enabled = true;
				
				
			}
		}
		
		/// <summary>
		/// Runs the amplitude sweep for every wave. list_max is not read here; only list[1] is
		/// used, so at least one row must have been loaded.
		/// </summary>
		void Button4Click(object sender, EventArgs e)
		{
			string[] paths;
			string dir_path;
			int line, field;
			// data[wave, row]: field f of sample row k in wave.csv is stored at data[f, k], with
			// room for up to 100 waves and 100000 rows.
			double[,] data = new double[100, 100000];
			dir_path = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
			Environment.CurrentDirectory = dir_path;
			double st,inc,lim;
			st = Double.Parse(start.Text);
			inc = Double.Parse(incre.Text);
			lim = Double.Parse(limit.Text);
			canceled = false;
			// Holds result[column, row] from the latest dataout.csv. It is reused across steps
			// without clearing, and only rows 0 to linedata_max-1 are read.
			double[,] result = new double[100, 100000];
			double error45, error67;
			// Per-step maxima, four entries each, reset before every step's scan.
			double[] maxerror45 = {0,0,0,0};
			double[] maxerror67 = {0,0,0,0};
			double[] maxerror45i = {0,0,0,0};
			double[] maxerror67i = {0,0,0,0};
			double[] maxinput = {0,0,0,0};
			
			
			// Holds the lines of default.ini. It has ten slots, so default.ini can have at most
			// ten lines.
			string[] prelist = new string[10];
			int linedata, linedata_max;
			
			// Layout of wave.csv: line one holds one frequency per wave, line two one sample count
			// per wave, and each later line one sample per wave in the same column order.
			System.IO.StreamReader reader_path = new System.IO.StreamReader("wave.csv",System.Text.Encoding.Default);
			string tmp_s = reader_path.ReadLine(); //idou_frq
			string[] idou_frq;
			idou_frq = tmp_s.Split(',');
			string[] idou_frqq = new string[idou_frq.Length];
			
			// Stores the reciprocal of each frequency as text; a frequency of 4 is stored as 0.25.
			for(line = 0;line < idou_frq.Length;line++){
				idou_frqq[line] = (1/double.Parse(idou_frq[line])).ToString();
			}
			
			tmp_s = reader_path.ReadLine(); //idou_gosa
			string[] idou = tmp_s.Split(',');
			// The number of waves comes from the frequency line, so the count line must have at
			// least as many entries.
			int idou_max  = idou_frqq.Length;
			
			int kk = 0;
			// kk is incremented before storing, so the first sample row goes to index 1 and index
			// 0 of every wave column stays 0.
			while(reader_path.Peek() > -1){
				kk = kk+1;
				string Line = reader_path.ReadLine();
				string[] Field;
				Field = Line.Split(',');
				for(field = 0; field < Field.Length;field++){
					data[field,kk]=double.Parse(Field[field]);
					
				}
			}
			
			reader_path.Close();
			
			
			System.IO.StreamWriter writer45;
			
			// Opening with append false and closing at once empties data_log.csv at the start of
			// each run. amplitude.csv is only ever appended to, so it keeps values from earlier
			// runs.
			writer45 = new System.IO.StreamWriter("data_log.csv", false, System.Text.Encoding.Default);
			writer45.Close();
			
			System.IO.StreamWriter writer_1;
			System.IO.StreamWriter writerw;
			System.IO.StreamReader reader_0;
			System.Diagnostics.Process check;
			System.IO.StreamReader reader_3;
			System.IO.StreamWriter writer395,writer_3;
			int esti, count;
			for (esti = 0; esti < idou_max; esti++) {
				
				writerw = new System.IO.StreamWriter("wavedata.csv", false, System.Text.Encoding.Default);
				kk=0;
				// Writes data[esti, 0] through data[esti, n-1], where n is this wave's count from
				// line two. With n = 3 that is indices 0, 1 and 2, and index 0 is the unfilled
				// zero.
				for(kk = 0;kk < int.Parse(idou[esti]) ; kk++){
					
					writerw.WriteLine(data[esti,kk].ToString());
				}
				writerw.Close();
				label5.Text =  "Now calc:" + esti.ToString();
				// Cancel is checked once per wave. DoEvents is not called inside the step loop
				// below, so a Stop click is seen only when the next wave begins.
				Application.DoEvents();
				if(canceled){
					//中止だった場合はその旨表示して抜ける
					MessageBox.Show("stopped");
					return;
				}
				
				
				////////////////////////////
				//実行ファイル読み込み
				///////////////////////////
				//---------------------//
				//DefaultI/Oを開く
				//---------------------//
				
				string PRE_PATTERN = list[1];
				// Every wave uses the first loaded row. Its first five paths are copied over the
				// working inputs before the step loop, which replaces the default.ini and load.csv
				// edits left by the previous wave.
				paths = PRE_PATTERN.Split(',');
				
				//---------------------//
				//default.iniコピー
				//---------------------//
				System.IO.File.Copy(paths[0], "default.ini", true);	
				
				//---------------------//
				//test.mod
				//---------------------//
				System.IO.File.Copy(paths[1], "test.mod", true);	
				
				//---------------------//
				//parm.csvコピー
				//---------------------//
				System.IO.File.Copy(paths[2], "parm.csv", true);	
				
				//---------------------//
				//load.csv
				//---------------------//
				System.IO.File.Copy(paths[3], "load.csv", true);	
				
				//---------------------//
				//data.csv
				//---------------------//
				System.IO.File.Copy(paths[4], "data.csv", true);	
				////////////////////////
				//●●●CALC●●●●●
				/////////////////////////
				////////////////////////////////
				//計算ループ処理部分
				////////////////////////////
				
				for(count = 0;count<100;count++){
					
					// Up to 100 steps, with amplitude st + inc*count for count 0 to 99; the
					// defaults give about 0.1, 0.2, up to 10.0. default.ini is reread at every
					// step so that only its first line is replaced.
					reader_3 = new System.IO.StreamReader("default.ini", System.Text.Encoding.Default);
					linedata=0;
					while(reader_3.Peek()> -1){
						prelist[linedata]  =  reader_3.ReadLine();   //ヘッダーを読み込み
						linedata=linedata + 1;
					}
					linedata_max=linedata;
					reader_3.Close();
					
					//default.ini作成
					writer_3 = new System.IO.StreamWriter("default.ini", false, System.Text.Encoding.Default);
					// The new first line is this wave's sample count divided by the stored
					// reciprocal, times 100000, followed by 1E-05 and 10000. With count 2000 and
					// frequency 4 (stored 0.25) it is 2000 / 0.25 * 100000 = 800000000.
					writer_3.WriteLine((double.Parse(idou[esti])/double.Parse(idou_frqq[esti])*100000).ToString() + ", 1E-05 ,10000");
					for(linedata=1;linedata < linedata_max;linedata++){
						
						
						writer_3.WriteLine(prelist[linedata]);
					}
					writer_3.Close();
					///////////////////////
					//load.csv作成
					///////////////////////
					reader_3 = new System.IO.StreamReader("load.csv", System.Text.Encoding.Default);
					// load.csv must have at least three lines, each with at least five fields.
					string Line = reader_3.ReadLine();
					string[] Field0;
					Field0 = Line.Split(',');
					
					Line = reader_3.ReadLine();
					string[] Field1;
					Field1 = Line.Split(',');
					Line = reader_3.ReadLine();
					string[] Field2;
					Field2 = Line.Split(',');
					
					reader_3.Close();
					
					
					// A line whose first field is positive gets this step's amplitude in its fifth
					// field; with the defaults and count 2 that is about 0.3. Other lines keep
					// their existing fifth field.
					if(int.Parse(Field0[0]) >0){
						Field0[4]= (st+inc*count).ToString();
					}
					
					if(int.Parse(Field1[0]) >0){
						
						Field1[4]= (st+inc*count).ToString();
					}
					
					if(int.Parse(Field2[0]) >0){
						
						Field2[4]= (st+inc*count).ToString();
					}
					writer_1 = new System.IO.StreamWriter("load.csv", false, System.Text.Encoding.Default);
					// Each line is rewritten with five fields only: the first field, wavedata.csv,
					// the stored reciprocal, the fourth field and the fifth. The original second
					// and third fields, and any field after the fifth, are dropped.
					writer_1.Write(Field0[0] + ",wavedata.csv,"+ idou_frqq[esti].ToString()+","+ Field0[3] + "," + Field0[4] + writer_1.NewLine);
					writer_1.Write(Field1[0] + ",wavedata.csv,"+ idou_frqq[esti].ToString()+","+ Field1[3] + "," + Field1[4] + writer_1.NewLine);
					writer_1.Write(Field2[0] + ",wavedata.csv,"+ idou_frqq[esti].ToString()+","+ Field2[3] + "," + Field2[4] + writer_1.NewLine);
					
					writer_1.Close();
					////////////////////////
					
					
					// calc_1.exeの実行
					check = System.Diagnostics.Process.Start("calc_1.exe");
					// Blocks the UI thread until the solver exits; the exit code is not used.
					check.WaitForExit();
					
					
					
					
					/////////////////////
					//結果csv取り込み
					////////////////////
					reader_0 = new System.IO.StreamReader("dataout.csv", System.Text.Encoding.Default);
					linedata=0;
					// The first line of dataout.csv is skipped as a header, and data rows fill
					// result from row 0.
					Line = reader_0.ReadLine();
					string[] Field_dummy;
					Field_dummy = Line.Split(',');
					
					while(reader_0.Peek() > -1){
						Line = reader_0.ReadLine();
						field = 0;
						Field_dummy = Line.Split(',');
						// The last comma-separated field of each row is not parsed.
						for(field = 0;field < Field_dummy.Length-1;field++){
							result[field,linedata] = double.Parse(Field_dummy[field]);
						}
						
						linedata=linedata+1;
					}
					
					linedata_max=linedata;
					reader_0.Close();
					// Clearing the maxima here makes each logged value cover this step only.
					for(field=0; field < 4;field++){
						maxerror45[field] = 0.0;
					}
					for(field=0; field < 4;field++){
						maxerror67[field] = 0.0;
					}
					for(field=0; field < 4;field++){
						maxerror45i[field] = 0.0;
					}
					for(field=0; field < 4;field++){
						maxerror67i[field] = 0.0;
					}
					for(field=0; field < 4;field++){
						maxinput[field] = 0.0;
					}
					
					// Row 0 is the reference row. For j = 0 to 3: maxerror45[j] is the largest
					// |column 12+j minus its row-0 value minus column 9|, and maxerror45i[j] the
					// largest |column 16+j minus column 12+j|. maxerror67 and maxerror67i do the
					// same with columns 20-23, column 10 and columns 24-27. maxinput[j] is the
					// largest change of column 36+j from row 0. Rows therefore need at least 41
					// fields.
					for(linedata=0; linedata < linedata_max;linedata++){
						
						// Example: column 12 reads 1.0 in row 0 and 1.5 in row 1, and column 9
						// reads 0.2 in row 1, so row 1 gives |1.5 - 1.0 - 0.2| = 0.3.
						if(System.Math.Abs(result[12,linedata]-result[12,0]- result[9,linedata]) > maxerror45[0]){   //e(4,P_NODE)
							maxerror45[0] = System.Math.Abs(result[12,linedata]-result[12,0]-result[9,linedata]);
						}

						if(System.Math.Abs(result[13,linedata]-result[13,0]- result[9,linedata]) > maxerror45[1]){   //e(5,P_NODE)
							maxerror45[1] = System.Math.Abs(result[13,linedata]-result[13,0]-result[9,linedata]);
						}
						
						if(System.Math.Abs(result[14,linedata]-result[14,0]- result[9,linedata]) > maxerror45[2]){   //e(6,P_NODE)
							maxerror45[2] = System.Math.Abs(result[14,linedata]-result[14,0]-result[9,linedata]);
						}

						if(System.Math.Abs(result[15,linedata]-result[15,0]- result[9,linedata]) > maxerror45[3]){   //e(7,P_NODE)
							maxerror45[3] = System.Math.Abs(result[15,linedata]-result[15,0]-result[9,linedata]);
						}
						//clac
						if(System.Math.Abs(result[16,linedata] - result[12,linedata]) > maxerror45i[0]){   //d(4,P_NODE)
							maxerror45i[0] = System.Math.Abs(result[16,linedata] - result[12,linedata]);
						}

						if(System.Math.Abs(result[17,linedata] - result[13,linedata]) > maxerror45i[1]){   //d(5,P_NODE)
							maxerror45i[1] = System.Math.Abs(result[17,linedata] - result[13,linedata]);
						}
						
						if(System.Math.Abs(result[18,linedata] - result[14,linedata]) > maxerror45i[2]){   //d(6,P_NODE)
							maxerror45i[2] = System.Math.Abs(result[18,linedata] - result[14,linedata]);
						}

						if(System.Math.Abs(result[19,linedata] - result[15,linedata]) > maxerror45i[3]){   //d(7,P_NODE)
							maxerror45i[3] = System.Math.Abs(result[19,linedata] - result[15,linedata]);
						}

						
						if(System.Math.Abs(result[20,linedata]-result[20,0]- result[10,linedata]) > maxerror67[0]){   //e(4,P_NODE)
							maxerror67[0] = System.Math.Abs(result[20,linedata]-result[20,0]-result[10,linedata]);
						}

						if(System.Math.Abs(result[21,linedata]-result[21,0]- result[10,linedata]) > maxerror67[1]){   //e(5,P_NODE)
							maxerror67[1] = System.Math.Abs(result[21,linedata]-result[21,0]-result[10,linedata]);
						}
						
						if(System.Math.Abs(result[22,linedata]-result[22,0]- result[10,linedata]) > maxerror67[2]){   //e(6,P_NODE)
							maxerror67[2] = System.Math.Abs(result[22,linedata]-result[22,0]-result[10,linedata]);
						}

						if(System.Math.Abs(result[23,linedata]-result[23,0]- result[10,linedata]) > maxerror67[3]){   //e(7,P_NODE)
							maxerror67[3] = System.Math.Abs(result[23,linedata]-result[23,0]-result[10,linedata]);
						}
						
						//clac
						if(System.Math.Abs(result[24,linedata] - result[20,linedata]) > maxerror67i[0]){   //d(4,P_NODE)
							maxerror67i[0] = System.Math.Abs(result[24,linedata] - result[20,linedata]);
						}

						if(System.Math.Abs(result[25,linedata] - result[21,linedata]) > maxerror67i[1]){   //d(5,P_NODE)
							maxerror67i[1] = System.Math.Abs(result[25,linedata] - result[21,linedata]);
						}
						
						if(System.Math.Abs(result[26,linedata] - result[22,linedata]) > maxerror67i[2]){   //d(6,P_NODE)
							maxerror67i[2] = System.Math.Abs(result[26,linedata] - result[22,linedata]);
						}

						if(System.Math.Abs(result[27,linedata] - result[23,linedata]) > maxerror67i[3]){   //d(7,P_NODE)
							maxerror67i[3] = System.Math.Abs(result[27,linedata] - result[23,linedata]);
						}

						
						
						
						//最大入力
						if(System.Math.Abs(result[36,linedata]-result[36,0]) > maxinput[0]){
							maxinput[0] = System.Math.Abs(result[36,linedata]-result[36,0]);
						}

						if(System.Math.Abs(result[37,linedata]-result[37,0]) > maxinput[1]){
							maxinput[1] = System.Math.Abs(result[37,linedata]-result[37,0]);
						}

						if(System.Math.Abs(result[38,linedata]-result[38,0]) > maxinput[2]){
							maxinput[2] = System.Math.Abs(result[38,linedata]-result[38,0]);
						}

						if(System.Math.Abs(result[39,linedata]-result[39,0]) > maxinput[3]){
							maxinput[3] = System.Math.Abs(result[39,linedata]-result[39,0]);
						}


					}
					// Only these two maxima decide whether to stop; the other arrays are only
					// logged.
					error45 = maxerror45.Max();
					error67 = maxerror67.Max();

					// Each log row holds esti, the amplitude, then twelve values, each followed by
					// a comma. The values come from the 45 set when load.csv line one has a
					// positive first field, and from the 67 set otherwise.
					if(int.Parse(Field0[0]) >0){
						
						writer45 = new System.IO.StreamWriter("data_log.csv", true, System.Text.Encoding.Default);	
						writer45.Write(esti.ToString() + "," + (st+inc*count).ToString() + ",");
						for(field=0; field < 4;field++){
							writer45.Write(maxerror45[field].ToString() + ",");
						}

						for(field=0; field < 4;field++){
							writer45.Write(maxerror45i[field].ToString() + ",");
						}
						for(field=0; field < 4;field++){
							writer45.Write(maxinput[field].ToString() + ",");
						}
						writer45.Write(writer45.NewLine);
						writer45.Close();
						
					}else{
						writer45 = new System.IO.StreamWriter("data_log.csv", true, System.Text.Encoding.Default);	
						writer45.Write(esti.ToString() + "," + (st+inc*count).ToString() + ",");
						for(field=0; field < 4;field++){
							writer45.Write(maxerror67[field].ToString() + ",");
						}
						
						for(field=0; field < 4;field++){
							writer45.Write(maxerror67i[field].ToString() + ",");
						}
						
						
						for(field=0; field < 4;field++){
							writer45.Write(maxinput[field].ToString() + ",");
						}
						writer45.Write(writer45.NewLine);
						writer45.Close();
					}
					
					
					// Stops this wave at the first step where line one's first field is positive
					// and error45 exceeds the limit, or else where line two's first field is
					// positive and error67 does. The amplitude is appended to amplitude.csv and
					// the loop breaks before the output copies, so paths[5] and paths[6] keep the
					// last step that did not stop. If no step passes the limit within 100 steps,
					// nothing is written for that wave.
					if((int.Parse(Field0[0]) >0) && (error45 > lim) ){
						
						
						writer395 = new System.IO.StreamWriter("amplitude.csv", true, System.Text.Encoding.Default);	
						writer395.WriteLine((st+inc*count).ToString());
						writer395.Close();
						break;
						
						
						
						

						
						
					}else if((int.Parse(Field1[0]) >0) && (error67 > lim)){
						writer395 = new System.IO.StreamWriter("amplitude.csv", true, System.Text.Encoding.Default);	
						writer395.WriteLine((st+inc*count).ToString());
						writer395.Close();
						break;
						
					}
					
					//dataout.csv copy
					System.IO.File.Copy("dataout.csv", paths[5], true);	
					
					//trj copy
					System.IO.File.Copy("out.trj", paths[6], true);	
					
				}
				
			}
		}
		
		
		//キャンセル
		void Button6Click(object sender, EventArgs e)
		{
			// Same as the Normal tab's Stop; the flag is read only between waves.
			this.canceled = true;
			
			
		}     
		
		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.button3 = new System.Windows.Forms.Button();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.button4 = new System.Windows.Forms.Button();
			this.button5 = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.start = new System.Windows.Forms.TextBox();
			this.incre = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.button6 = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.limit = new System.Windows.Forms.TextBox();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.SuspendLayout();
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(18, 14);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(65, 23);
			this.button1.TabIndex = 0;
			this.button1.Text = "Open";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.Button1Click);
			
			
			// 
			// button2
			// 
			this.button2.Enabled = false;
			this.button2.Location = new System.Drawing.Point(18, 54);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(65, 25);
			this.button2.TabIndex = 1;
			this.button2.Text = "Start";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(this.Button2Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 95);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(139, 28);
			this.label1.TabIndex = 2;
			// 
			// button3
			// 
			this.button3.Enabled = false;
			this.button3.Location = new System.Drawing.Point(102, 54);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(65, 25);
			this.button3.TabIndex = 3;
			this.button3.Text = "Stop";
			this.button3.UseVisualStyleBackColor = true;
			this.button3.Click += new System.EventHandler(this.Button3Click);
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Location = new System.Drawing.Point(2, 12);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(257, 180);
			this.tabControl1.TabIndex = 4;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.label1);
			this.tabPage1.Controls.Add(this.button2);
			this.tabPage1.Controls.Add(this.button3);
			this.tabPage1.Controls.Add(this.button1);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(249, 154);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Normal";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.button6);
			this.tabPage2.Controls.Add(this.label4);
			this.tabPage2.Controls.Add(this.limit);
			this.tabPage2.Controls.Add(this.incre);
			this.tabPage2.Controls.Add(this.start);
			this.tabPage2.Controls.Add(this.label5);
			this.tabPage2.Controls.Add(this.label3);
			this.tabPage2.Controls.Add(this.label2);
			this.tabPage2.Controls.Add(this.button4);
			this.tabPage2.Controls.Add(this.button5);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(249, 154);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "IDA";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// button4
			// 
			this.button4.Enabled = false;
			this.button4.Location = new System.Drawing.Point(19, 54);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(65, 25);
			this.button4.TabIndex = 3;
			this.button4.Text = "Start";
			this.button4.UseVisualStyleBackColor = true;
			this.button4.Click += new System.EventHandler(this.Button4Click);
			// 
			// button5
			// 
			this.button5.Location = new System.Drawing.Point(19, 14);
			this.button5.Name = "button5";
			this.button5.Size = new System.Drawing.Size(65, 23);
			this.button5.TabIndex = 2;
			this.button5.Text = "Open";
			this.button5.UseVisualStyleBackColor = true;
			this.button5.Click += new System.EventHandler(this.Button5Click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(119, 21);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(34, 12);
			this.label2.TabIndex = 4;
			this.label2.Text = "Start ";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(119, 54);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(55, 12);
			this.label3.TabIndex = 4;
			this.label3.Text = "Increment";
			// 
			// start
			// 
			this.start.Location = new System.Drawing.Point(184, 20);
			this.start.Name = "start";
			this.start.Size = new System.Drawing.Size(49, 19);
			this.start.TabIndex = 5;
			this.start.Text = "0.1";
			// 
			// incre
			// 
			this.incre.Location = new System.Drawing.Point(184, 51);
			this.incre.Name = "incre";
			this.incre.Size = new System.Drawing.Size(49, 19);
			this.incre.TabIndex = 5;
			this.incre.Text = "0.1";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(17, 103);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(139, 23);
			this.label4.TabIndex = 6;
			
			// 
			// button6
			// 
			this.button6.Enabled = false;
			this.button6.Location = new System.Drawing.Point(176, 112);
			this.button6.Name = "button6";
			this.button6.Size = new System.Drawing.Size(65, 25);
			this.button6.TabIndex = 7;
			this.button6.Text = "Stop";
			this.button6.UseVisualStyleBackColor = true;
			this.button6.Click += new System.EventHandler(this.Button6Click);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(119, 91);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(27, 12);
			this.label5.TabIndex = 4;
			this.label5.Text = "limit";
			// 
			// limit
			// 
			this.limit.Location = new System.Drawing.Point(184, 84);
			this.limit.Name = "limit";
			this.limit.Size = new System.Drawing.Size(49, 19);
			this.limit.TabIndex = 5;
			this.limit.Text = "0.1";
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(259, 204);
			this.Controls.Add(this.tabControl1);
			this.Name = "Form1";
			this.Text = "wallstat exe tool";
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
