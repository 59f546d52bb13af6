using System;
using System.Windows.Forms;
namespace wallstat1 {
	/// <summary>Asks for the name and id that the grade report prints (settings wm6name, wm6id).</summary>
	public partial class input_wm : Form {
		TextBox textBox1 = new TextBox { Top = 10, Left = 10, Width = 260 }, textBox2 = new TextBox { Top = 40, Left = 10, Width = 260 };
		Button button1 = new Button { Text = "OK", Top = 70, Left = 10, DialogResult = DialogResult.OK };
		public input_wm() {
			Controls.AddRange(new Control[] { textBox1, textBox2, button1 });
			AcceptButton = button1;
			button1.Click += (s, e) => {
				Properties.Settings.Default.wm6name = textBox1.Text;
				Properties.Settings.Default.wm6id = textBox2.Text;
				Properties.Settings.Default.Save();
			};
		}
	}
}
