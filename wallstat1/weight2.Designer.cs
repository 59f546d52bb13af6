namespace wallstat1
{
    partial class weight2
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.button1 = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.Floortab = new System.Windows.Forms.TabPage();
            this.typeoffloor = new System.Windows.Forms.DataGridView();
            this.Column10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.memo0 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Walltab = new System.Windows.Forms.TabPage();
            this.typeofwall = new System.Windows.Forms.DataGridView();
            this.Column11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.memo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deletebutton = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.labelmemo = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.Liveloaddatagrid = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.架構用 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Finishingdatagrid = new System.Windows.Forms.DataGridView();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.tabControl1.SuspendLayout();
            this.Floortab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.typeoffloor)).BeginInit();
            this.Walltab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.typeofwall)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Liveloaddatagrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Finishingdatagrid)).BeginInit();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(246, 491);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(142, 38);
            this.button1.TabIndex = 4;
            this.button1.Text = "荷重組み合わせ更新";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.Floortab);
            this.tabControl1.Controls.Add(this.Walltab);
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(380, 349);
            this.tabControl1.TabIndex = 5;
            // 
            // Floortab
            // 
            this.Floortab.Controls.Add(this.typeoffloor);
            this.Floortab.Location = new System.Drawing.Point(4, 22);
            this.Floortab.Name = "Floortab";
            this.Floortab.Padding = new System.Windows.Forms.Padding(3);
            this.Floortab.Size = new System.Drawing.Size(372, 323);
            this.Floortab.TabIndex = 0;
            this.Floortab.Text = "床";
            this.Floortab.UseVisualStyleBackColor = true;
            // 
            // typeoffloor
            // 
            this.typeoffloor.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.typeoffloor.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column10,
            this.Column7,
            this.Column8,
            this.memo0});
            this.typeoffloor.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.typeoffloor.Location = new System.Drawing.Point(6, 6);
            this.typeoffloor.Name = "typeoffloor";
            this.typeoffloor.RowHeadersVisible = false;
            this.typeoffloor.RowTemplate.Height = 21;
            this.typeoffloor.Size = new System.Drawing.Size(360, 311);
            this.typeoffloor.TabIndex = 0;
            this.typeoffloor.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.typeoffloor_CellContentClick);
            this.typeoffloor.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.typeoffloor_CellContentClick);
            this.typeoffloor.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.typeoffloor_CellContentDoubleClick);
            this.typeoffloor.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.typeoffloor_CellDoubleClick);
            // 
            // Column10
            // 
            this.Column10.HeaderText = "";
            this.Column10.Name = "Column10";
            this.Column10.ReadOnly = true;
            this.Column10.Width = 40;
            // 
            // Column7
            // 
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Column7.DefaultCellStyle = dataGridViewCellStyle1;
            this.Column7.HeaderText = "仕様";
            this.Column7.Name = "Column7";
            this.Column7.Width = 120;
            // 
            // Column8
            // 
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Column8.DefaultCellStyle = dataGridViewCellStyle2;
            this.Column8.HeaderText = "荷重";
            this.Column8.Name = "Column8";
            this.Column8.ReadOnly = true;
            this.Column8.Width = 150;
            // 
            // memo0
            // 
            this.memo0.HeaderText = "備考";
            this.memo0.Name = "memo0";
            // 
            // Walltab
            // 
            this.Walltab.Controls.Add(this.typeofwall);
            this.Walltab.Location = new System.Drawing.Point(4, 22);
            this.Walltab.Name = "Walltab";
            this.Walltab.Padding = new System.Windows.Forms.Padding(3);
            this.Walltab.Size = new System.Drawing.Size(372, 323);
            this.Walltab.TabIndex = 1;
            this.Walltab.Text = "壁";
            this.Walltab.UseVisualStyleBackColor = true;
            // 
            // typeofwall
            // 
            this.typeofwall.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.typeofwall.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column11,
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.memo});
            this.typeofwall.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.typeofwall.Location = new System.Drawing.Point(6, 6);
            this.typeofwall.Name = "typeofwall";
            this.typeofwall.RowHeadersVisible = false;
            this.typeofwall.RowTemplate.Height = 21;
            this.typeofwall.Size = new System.Drawing.Size(360, 311);
            this.typeofwall.TabIndex = 1;
            this.typeofwall.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.typeofwall_CellContentClick);
            this.typeofwall.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.typeofwall_CellContentClick);
            this.typeofwall.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.typeofwall_CellContentDoubleClick);
            this.typeofwall.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.typeofwall_CellDoubleClick);
            // 
            // Column11
            // 
            this.Column11.HeaderText = "";
            this.Column11.Name = "Column11";
            this.Column11.ReadOnly = true;
            this.Column11.Width = 40;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "仕様";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.Width = 120;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "荷重";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Width = 150;
            // 
            // memo
            // 
            this.memo.HeaderText = "備考";
            this.memo.Name = "memo";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
            // 
            // deletebutton
            // 
            this.deletebutton.Location = new System.Drawing.Point(671, 493);
            this.deletebutton.Name = "deletebutton";
            this.deletebutton.Size = new System.Drawing.Size(86, 36);
            this.deletebutton.TabIndex = 7;
            this.deletebutton.Text = "削除";
            this.deletebutton.UseVisualStyleBackColor = true;
            this.deletebutton.Click += new System.EventHandler(this.deletebutton_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(763, 492);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(86, 37);
            this.button2.TabIndex = 8;
            this.button2.Text = "csv更新";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // labelmemo
            // 
            this.labelmemo.AutoSize = true;
            this.labelmemo.Location = new System.Drawing.Point(20, 376);
            this.labelmemo.Name = "labelmemo";
            this.labelmemo.Size = new System.Drawing.Size(41, 12);
            this.labelmemo.TabIndex = 9;
            this.labelmemo.Text = "備考欄";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(426, 473);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(208, 12);
            this.label1.TabIndex = 11;
            this.label1.Text = "注意：名称は重複のないようにお願いします";
            this.label1.Click += new System.EventHandler(this.label1_Click_1);
            // 
            // Liveloaddatagrid
            // 
            this.Liveloaddatagrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.Liveloaddatagrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column3,
            this.Column4,
            this.架構用,
            this.Column9});
            this.Liveloaddatagrid.Location = new System.Drawing.Point(428, 286);
            this.Liveloaddatagrid.Name = "Liveloaddatagrid";
            this.Liveloaddatagrid.RowHeadersVisible = false;
            this.Liveloaddatagrid.RowTemplate.Height = 21;
            this.Liveloaddatagrid.Size = new System.Drawing.Size(421, 184);
            this.Liveloaddatagrid.TabIndex = 12;
            this.Liveloaddatagrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.Liveloaddatagrid_CellContentClick_1);
            this.Liveloaddatagrid.Click += new System.EventHandler(this.Liveloaddatagrid_Click);
            // 
            // Column1
            // 
            this.Column1.HeaderText = "";
            this.Column1.Name = "Column1";
            this.Column1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column1.Width = 40;
            // 
            // Column3
            // 
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Column3.DefaultCellStyle = dataGridViewCellStyle3;
            this.Column3.HeaderText = "種類";
            this.Column3.Name = "Column3";
            this.Column3.Width = 70;
            // 
            // Column4
            // 
            this.Column4.HeaderText = "床・小梁";
            this.Column4.Name = "Column4";
            this.Column4.Width = 70;
            // 
            // 架構用
            // 
            this.架構用.HeaderText = "架構用";
            this.架構用.Name = "架構用";
            this.架構用.Width = 70;
            // 
            // Column9
            // 
            this.Column9.HeaderText = "地震用";
            this.Column9.Name = "Column9";
            this.Column9.Width = 70;
            // 
            // Finishingdatagrid
            // 
            this.Finishingdatagrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.Finishingdatagrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column2,
            this.Column5,
            this.Column6});
            this.Finishingdatagrid.Location = new System.Drawing.Point(428, 34);
            this.Finishingdatagrid.Name = "Finishingdatagrid";
            this.Finishingdatagrid.RowHeadersVisible = false;
            this.Finishingdatagrid.RowTemplate.Height = 21;
            this.Finishingdatagrid.Size = new System.Drawing.Size(421, 225);
            this.Finishingdatagrid.TabIndex = 13;
            this.Finishingdatagrid.Click += new System.EventHandler(this.Finishingdatagrid_Click);
            // 
            // Column2
            // 
            this.Column2.HeaderText = "";
            this.Column2.Name = "Column2";
            this.Column2.Width = 40;
            // 
            // Column5
            // 
            this.Column5.HeaderText = "種類";
            this.Column5.Name = "Column5";
            this.Column5.Width = 120;
            // 
            // Column6
            // 
            this.Column6.HeaderText = "単位荷重";
            this.Column6.Name = "Column6";
            this.Column6.Width = 150;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(426, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(94, 12);
            this.label2.TabIndex = 14;
            this.label2.Text = "仕上荷重 (N/m2)";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(426, 269);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(94, 12);
            this.label3.TabIndex = 15;
            this.label3.Text = "積載荷重 (N/m2)";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(22, 391);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(366, 79);
            this.textBox1.TabIndex = 10;
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // weight2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(872, 541);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.Finishingdatagrid);
            this.Controls.Add(this.Liveloaddatagrid);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.labelmemo);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.deletebutton);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.button1);
            this.Name = "weight2";
            this.Text = "重量設定";
            this.Load += new System.EventHandler(this.weight2_Load);
            this.tabControl1.ResumeLayout(false);
            this.Floortab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.typeoffloor)).EndInit();
            this.Walltab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.typeofwall)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Liveloaddatagrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Finishingdatagrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage Floortab;
        private System.Windows.Forms.TabPage Walltab;
        private System.Windows.Forms.DataGridView typeoffloor;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.DataGridView typeofwall;
        private System.Windows.Forms.Button deletebutton;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label labelmemo;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column10;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column8;
        private System.Windows.Forms.DataGridViewTextBoxColumn memo0;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column11;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn memo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridView Liveloaddatagrid;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn 架構用;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column9;
        private System.Windows.Forms.DataGridView Finishingdatagrid;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
    }
}
