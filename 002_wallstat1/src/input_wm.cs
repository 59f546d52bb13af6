using System;
using System.Windows.Forms;
namespace wallstat1 {
	/// <summary>Asks for the name and id that the grade report prints (settings wm6name, wm6id).</summary>
	public partial class input_wm : Form {
		TextBox textBox1 = new TextBox { Top = 10, Left = 50, Width = 230 }, textBox2 = new TextBox { Top = 40, Left = 50, Width = 230 };
		Button button1 = new Button { Text = "OK", Top = 70, Left = 50, DialogResult = DialogResult.OK };
		public input_wm() {
			Text = "評価書の名前とID";
			ClientSize = new System.Drawing.Size(290, 100);
			Controls.AddRange(new Control[] { new Label { Text = "名前", Top = 13, Left = 10, Width = 40 }, new Label { Text = "ID", Top = 43, Left = 10, Width = 40 }, textBox1, textBox2, button1 });
			AcceptButton = button1;
			button1.Click += (s, e) => {
				Properties.Settings.Default.wm6name = textBox1.Text;
				Properties.Settings.Default.wm6id = textBox2.Text;
				Properties.Settings.Default.Save();
			};
		}
	}
}
