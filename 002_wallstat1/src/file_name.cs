using System.Drawing;
using System.Windows.Forms;
namespace wallstat1 {
	/// <summary>
	/// The window calc's button1 shows: the files of the next run (model, parameters, load, trj, stress csv, settings ini, member
	/// csv), each typed or chosen; OK sets calc.model/parm/load/trj/dataout/default1/mn. A name left empty takes its default
	/// beside the program when the run starts.
	/// </summary>
	public partial class file_name : Form {
		TextBox[] box = new TextBox[7];
		public file_name() {
			bool ja = mw.culture.ToLower().Contains("ja");
			Text = ja ? "ファイル名" : "File names";
			ClientSize = new Size(560, 250);
			string[] name = ja ? new[] { "モデル (-t)", "パラメータ (-p)", "荷重 (-l)", "結果 trj (-o)", "応力 csv (-d)", "設定 ini (-i)", "部材 csv (-mn)" }
				: new[] { "Model (-t)", "Parameters (-p)", "Load (-l)", "Result trj (-o)", "Stress csv (-d)", "Settings ini (-i)", "Member csv (-mn)" };
			string[] now = { calc.model, calc.parm, calc.load, calc.trj, calc.dataout, calc.default1, calc.mn };
			TableLayoutPanel t = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, RowCount = 8 };
			t.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120));
			t.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
			t.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 40));
			for (int i = 0; i < 7; i++) {
				int n = i;
				box[i] = new TextBox { Text = now[i], Dock = DockStyle.Fill };
				Button b = new Button { Text = "...", Dock = DockStyle.Fill };
				b.Click += (s, e) => {
					// the first three and the ini are read by the solver, the others it writes
					using (FileDialog d = n < 3 || n == 5 ? (FileDialog)new OpenFileDialog() : new SaveFileDialog()) {
						d.InitialDirectory = Application.StartupPath;
						if (d.ShowDialog(this) == DialogResult.OK) box[n].Text = d.FileName;
					}
				};
				t.Controls.Add(new Label { Text = name[i], Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft }, 0, i);
				t.Controls.Add(box[i], 1, i);
				t.Controls.Add(b, 2, i);
			}
			Button ok = new Button { Text = "OK", Dock = DockStyle.Right };
			ok.Click += (s, e) => {
				calc.model = box[0].Text; calc.parm = box[1].Text; calc.load = box[2].Text; calc.trj = box[3].Text;
				calc.dataout = box[4].Text; calc.default1 = box[5].Text; calc.mn = box[6].Text;
				Close();
			};
			t.Controls.Add(ok, 2, 7);
			Controls.Add(t);
			AcceptButton = ok;
		}
	}
}
