/*
 * Groups points that share the same coordinates and adjusts their flags, and provides a small
 * dialog for typing a base line position. edge works only on state held in mw. It first collects
 * groups of coincident points that lie inside no spring, then rewrites the p1/p2 flags so that
 * each group ends with exactly one member whose flag is 1. input_baseline fills its text box from
 * mw when it loads. On OK it appends the typed value to mw.bx, mw.by or mw.bz. OK, once the text
 * parses, and Cancel both clear mw.base_input and close the form.
 */
using System;
using System.Windows.Forms;

namespace wallstat1
{
    public partial class input
    {
        /// <summary>
        /// Point indices run from 1 to mw.EleInc. An odd index 2e-1 reads and writes p1[e], and an
        /// even index 2e reads and writes p2[e].
        /// </summary>
        public static void edge()
        {
            int i, j, k, l, m, n;
            // edge_count[g] is the member count of group g, and edge_p[g, 1..edge_count[g]] holds
            // the point indices of its members. Both are filled from index 1.
            int[] edge_count = new int[10000];
            int[,] edge_p = new int[10000, 100];
            n = 0;
            i = 1;
            while (i <= mw.EleInc) {
                l = 0;
                // Clears the slot the next group would take, so a group opened while scanning this
                // i starts from zero.
                edge_count[n + 1] = 0;
                m = 0;
                k = 1;
                while (k <= mw.SprInc) {
                    // && binds tighter than ||, so this is three alternatives: point i lies
                    // strictly between the spring's ends along x, y or z, with the other two
                    // coordinates equal to those of S_i. For example, a spring from (0,0,0) to
                    // (1000,0,0) and a point at (500,0,0) set m.
                    if ((mw.x[i] > mw.x[mw.S_i[k]])
                        && (mw.x[i] < mw.x[mw.S_j[k]])
                        && (mw.y[i] == mw.y[mw.S_i[k]])
                        && (mw.z[i] == mw.z[mw.S_i[k]])
                        || (mw.y[i] > mw.y[mw.S_i[k]])
                        && (mw.y[i] < mw.y[mw.S_j[k]])
                        && (mw.z[i] == mw.z[mw.S_i[k]])
                        && (mw.x[i] == mw.x[mw.S_i[k]])
                        || (mw.z[i] > mw.z[mw.S_i[k]])
                        && (mw.z[i] < mw.z[mw.S_j[k]])
                        && (mw.y[i] == mw.y[mw.S_i[k]])
                        && (mw.x[i] == mw.x[mw.S_i[k]]))
                    {
                        m = 1;
                    }
                    ++(k);
                }
                // A point inside any spring joins no group as the first member.
                if (m == 0) {
                    j = i + 1;
                    // Only later indices are compared, so with coincident points 1, 3 and 5, i=1
                    // builds group {1,3,5} and i=3 builds a second group {3,5}.
                    while (j <= mw.EleInc) {
                        if ((mw.x[i] == mw.x[j]) && (mw.y[i] == mw.y[j]) && (mw.z[i] == mw.z[j])) {
                            // l records that this i has already opened a group, so further matches
                            // for the same i go into that group.
                            if (l == 0) {
                                ++(n);
                            }
                            if (edge_count[n] == 0) {
                                ++edge_count[n];
                                edge_p[n, edge_count[n]] = i;
                            }
                            l = 1;
                            ++edge_count[n];
                            edge_p[n, edge_count[n]] = j;
                        }
                        ++(j);
                    }
                }
                ++(i);
            }
            i = 1;
            // Second phase: count how many members of each group have a flag equal to 1.
            while (i <= n) {
                l = 0;
                j = 1;
                while (j <= edge_count[i]) {
                    // Example: member 7 checks p1[7/2+1] = p1[4], and member 8 checks p2[8/2] =
                    // p2[4].
                    if (((edge_p[i, j] % 2) == 1) && (mw.p1[(edge_p[i, j] / 2) + 1] == 1)) {
                        ++(l);
                    }
                    if (((edge_p[i, j] % 2) == 0) && (mw.p2[edge_p[i, j] / 2] == 1)) {
                        ++l;
                    }
                    ++(j);
                }
                // With two or more flags set, every member is cleared and l is reset, so the step
                // below sets a single flag.
                if (l > 1) {
                    j = 1;
                    while (j <= edge_count[i]) {
                        if ((edge_p[i, j] % 2) == 1) {
                            mw.p1[(edge_p[i, j] / 2) + 1] = 0;
                        } else {
                            mw.p2[edge_p[i, j] / 2] = 0;
                        }
                        ++(j);
                    }
                    l = 0;
                }

                // Reached when no member had a flag of 1, or after clearing. The last stored
                // member, which has the highest index, gets the flag. Example: group {3,8,12} with
                // p1[2]=1 and p2[4]=1 is cleared, then p2[6]=1. With exactly one flag set, the
                // group is left as it was.
                if (l == 0) {
                    if ((edge_p[i, edge_count[i]] % 2) == 1) {
                        mw.p1[(edge_p[i, edge_count[i]] / 2) + 1] = 1;
                    } else {
                        mw.p2[edge_p[i, edge_count[i]] / 2] = 1;
                    }
                }
                ++(i);
            }
        }
        /// <summary>
        /// Static fields, so one copy exists per process, with array capacities fixed when the type
        /// is initialized.
        /// </summary>
        public static double d1 = 0;
        public static double d2 = 0;
        public static double d3 = 0;
        public static double d4 = 0;
        public static double d5 = 0;
        public static double d6 = 0;
        public static double d7 = 0;
        public static double d8 = 0;
        public static double[] w = new Double[100];
        public static double[] d = new Double[100];
        public static double[] flr = new Double[100];
        public static int beam_id = 0;
        public static int flag = 0;
        public static double[] xml_bx = new double[100];
        public static double[] xml_by = new double[100];
        public static int xml_bx_N = 0;
        public static int xml_by_N = 0;
        public static double[,] rpx = new Double[1000, 100];    //開口の端点X座標
        public static double[,] rpy = new Double[1000, 100];    //開口の端点Y座標
        public static int[] rp_N = new int[1000];       //開口端点数
        public static int parm_N_old;
        public static double[,] tri_x = new double[1000, 100];
        public static double[,] tri_y = new double[1000, 100];
        public static double[,] tri_z = new double[1000, 100];
        public static int tri_N;
        public static int[] fix = new int[10000];
        public static int fix_N = 0;
        public static int[] f_num = new int[100000];
        public static double[] f_beanZ0 = new double[10000];
        public static double[] f_beanZ1 = new double[10000];
        public static bool[,] spcices_CLTparm_used = new bool[1000, 1000];
        public static int[] spcicesparm = new int[10000];
        public static string[] c_usedtype = new string[10000];
        public static bool[,] spcices_Grulamparm_used = new bool[1000, 1000];
        public static int[] Grulamspcicesparm = new int[10000];
        public static string[] Grulam_usedtype = new string[10000];
    }
    /// <summary>
    /// Dialog for one distance or height in metres, chosen by mw.base_direction.
    /// </summary>
    public class input_baseline : System.Windows.Forms.Form
    {
       
        private System.ComponentModel.IContainer components;

        public input_baseline()
        {

            InitializeComponent();

        }


        private void button1_Click(object sender, EventArgs e)
        {
            // The count is incremented before the store, so bx, by and bz are filled from index 1.
            // X and Y are offsets from mox and moy, divided by 1000 to match the metres typed into
            // the box. Z is stored as an absolute height.
            // The text is read with the current culture's decimal separator before any count is
            // incremented. If it does not parse, nothing is stored and the dialog stays open.
            double value;
            if (!double.TryParse(textBox1.Text, out value))
            {
                return;
            }
            // If base_direction is not 0, 1 or 2, nothing is stored but the dialog still closes.
            if (mw.base_direction == 0)
            {
                mw.bx_N++;
                mw.bx[mw.bx_N] = mw.mox / 1000 + value;

            }
            else if (mw.base_direction == 1)
            {
                mw.by_N++;
                mw.by[mw.by_N] = mw.moy / 1000 + value;

            }
            else if (mw.base_direction == 2)
            {
                mw.bz_N++;
                mw.bz[mw.bz_N] = value;
            }
            mw.base_input = false;

            this.Close();

        }

        /// <summary>
        /// Cancel stores nothing and only clears base_input.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            mw.base_input = false;
            this.Close();
        }

        /// <summary>
        /// Pre-fills the box with the current pointer coordinate divided by 1000. The base-line
        /// wording appears only when base_select is true and module_select is false; otherwise the
        /// mesh wording appears, with the same value either way. For any other direction the
        /// designer label stays and the box is empty.
        /// </summary>
        private void input_baseline_Load(object sender, EventArgs e)
        {

            if (mw.base_direction == 0)
            {
                if (mw.base_select == true && mw.module_select == false)
                {
                    label1.Text = "最寄りの基準線からの距離を入力してください";
                    textBox1.Text = (mw.px / 1000).ToString();
                }
                else
                {
                    label1.Text = "最寄りのメッシュからの距離を入力してください";
                    textBox1.Text = (mw.px / 1000).ToString();
                }
            }
            else if (mw.base_direction == 1)
            {

                if (mw.base_select == true && mw.module_select == false)
                {
                    label1.Text = "最寄りの基準線からの距離を入力してください";
                    textBox1.Text = (mw.py / 1000).ToString();
                }
                else
                {
                    label1.Text = "最寄りのメッシュからの距離を入力してください";
                    textBox1.Text = (mw.py / 1000).ToString();
                }
            }
            else if (mw.base_direction == 2)
            {
                label1.Text = "Z=0からの高さを入力してください";
                textBox1.Text = (mw.pz / 1000).ToString();
            }
        }


        #region アプリケーションで使用されるリソースの後処理
        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is only disposed when called from Dispose() rather than from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        /// <summary>
        /// label2 shows the unit "m" beside the box. OK sits at the right and Cancel to its left.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(216, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "最寄りのメッシュからの距離を入力してください";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(59, 55);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(82, 19);
            this.textBox1.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(147, 58);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(14, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "m";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(169, 86);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(59, 32);
            this.button1.TabIndex = 3;
            this.button1.Text = "OK";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(104, 86);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(59, 32);
            this.button2.TabIndex = 3;
            this.button2.Text = "ｷｬﾝｾﾙ";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// input_baseline
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(246, 130);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.label1);
			this.Name = "input_baseline";
			this.Text = "数値入力";
			this.Load += new System.EventHandler(this.input_baseline_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
