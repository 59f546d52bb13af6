using System;
using System.Drawing;
using System.Windows.Forms;
namespace wallstat1
{
	/// <summary>
	/// The window calc's button1 shows: the files of the next run (model, parameters, load, trj, stress csv, settings ini, member
	/// csv), each typed or chosen; OK sets calc.model/parm/load/trj/dataout/default1/mn. A name left empty takes its default
	/// beside the program when the run starts.
	/// </summary>
	public partial class file_name : Form
	{
		TextBox[] box = new TextBox[7];

		public file_name()
		{
			string[] name;
			if (mw.culture.ToLower().Contains("ja"))
			{
				Text = "ファイル名";
				name = new string[] { "モデル (-t)", "パラメータ (-p)", "荷重 (-l)", "結果 trj (-o)", "応力 csv (-d)", "設定 ini (-i)", "部材 csv (-mn)" };
			}
			else
			{
				Text = "File names";
				name = new string[] { "Model (-t)", "Parameters (-p)", "Load (-l)", "Result trj (-o)", "Stress csv (-d)", "Settings ini (-i)", "Member csv (-mn)" };
			}
			ClientSize = new Size(560, 250);
			string[] now = { calc.model, calc.parm, calc.load, calc.trj, calc.dataout, calc.default1, calc.mn };
			TableLayoutPanel t = new TableLayoutPanel();
			t.Dock = DockStyle.Fill;
			t.ColumnCount = 3;
			t.RowCount = 8;
			t.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120));
			t.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
			t.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 40));
			for (int i = 0; i < 7; i++)
			{
				Label label = new Label();
				label.Text = name[i];
				label.Dock = DockStyle.Fill;
				label.TextAlign = ContentAlignment.MiddleLeft;
				box[i] = new TextBox();
				box[i].Text = now[i];
				box[i].Dock = DockStyle.Fill;
				Button b = new Button();
				b.Text = "...";
				b.Dock = DockStyle.Fill;
				b.Tag = i;
				b.Click += new System.EventHandler(this.browse_Click);
				t.Controls.Add(label, 0, i);
				t.Controls.Add(box[i], 1, i);
				t.Controls.Add(b, 2, i);
			}
			Button ok = new Button();
			ok.Text = "OK";
			ok.Dock = DockStyle.Right;
			ok.Click += new System.EventHandler(this.ok_Click);
			t.Controls.Add(ok, 2, 7);
			Controls.Add(t);
			AcceptButton = ok;
		}

		/// <summary>Chooses the file of the row the button stands in: the first three and the ini are read by the solver, the others it writes.</summary>
		private void browse_Click(object sender, EventArgs e)
		{
			int n = (int)((Button)sender).Tag;
			FileDialog d;
			if (n < 3 || n == 5)
			{
				d = new OpenFileDialog();
			}
			else
			{
				d = new SaveFileDialog();
			}
			d.InitialDirectory = Application.StartupPath;
			if (d.ShowDialog(this) == DialogResult.OK)
			{
				box[n].Text = d.FileName;
			}
			d.Dispose();
		}

		private void ok_Click(object sender, EventArgs e)
		{
			calc.model = box[0].Text;
			calc.parm = box[1].Text;
			calc.load = box[2].Text;
			calc.trj = box[3].Text;
			calc.dataout = box[4].Text;
			calc.default1 = box[5].Text;
			calc.mn = box[6].Text;
			Close();
		}
	}
}
