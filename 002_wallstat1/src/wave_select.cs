using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
namespace wallstat1 {
	/// <summary>
	/// The record choice of the R grade check (calc.select_wave): records 1-3 are run at the amplitude of the grade tab
	/// (wave2\load_&lt;name&gt;_x|_y.csv), records 4-6 at their own scale (wave2\load_&lt;name&gt;|R.csv); each in X, then in Y.
	/// OK sets calc.Rstart, and records holds the six names chosen.
	/// </summary>
	public partial class wave_select : Form {
		public string[] records = { "L2_El_CentroNS", "L2_HachinoheEW", "L2_randam", "50kine_El_CentroNS", "50kine_HachinoheEW", "50kine_KobeNS" };
		ComboBox[] boxes = new ComboBox[6];
		Button button1 = new Button { Text = "OK", Top = 190, Left = 10, DialogResult = DialogResult.OK };
		Button button2 = new Button { Text = "キャンセル", Top = 190, Left = 100, DialogResult = DialogResult.Cancel };
		public wave_select() {
			Text = "地震波の選択";
			ClientSize = new System.Drawing.Size(300, 225);
			for (int i = 0; i < 6; i++) {
				Controls.Add(new Label { Text = (i + 1) + (i < 3 ? " (倍率)" : " (原波)"), Top = 13 + 29 * i, Left = 10, Width = 60 });
				Controls.Add(boxes[i] = new ComboBox { Top = 10 + 29 * i, Left = 75, Width = 215, DropDownStyle = ComboBoxStyle.DropDownList });
			}
			Controls.AddRange(new Control[] { button1, button2 });
			// scaled to the font after the controls are in (Mono scales what the form holds when the mode is set)
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			AutoScaleMode = AutoScaleMode.Font;
			AcceptButton = button1;
			CancelButton = button2;
			Load += (s, e) => {
				// the records the wave2 folder holds in each form: load_<name>_x.csv for 1-3, load_<name>.csv for 4-6
				string[] files = Directory.GetFiles(Application.StartupPath + "\\wave2", "load_*.csv").Select(Path.GetFileNameWithoutExtension).ToArray();
				string[] scaled = files.Where(n => n.EndsWith("_x")).Select(n => n.Substring(5, n.Length - 7)).ToArray();
				string[] own = files.Where(n => files.Contains(n + "R")).Select(n => n.Substring(5)).ToArray();
				for (int i = 0; i < 6; i++) {
					boxes[i].Items.Clear();
					boxes[i].Items.AddRange(i < 3 ? scaled : own);
					boxes[i].SelectedItem = records[i];
				}
			};
			button1.Click += (s, e) => {
				for (int i = 0; i < 6; i++)
					if (boxes[i].SelectedItem != null) records[i] = (string)boxes[i].SelectedItem;
				calc.Rstart = true;
			};
		}
	}
}
