using System.Windows.Forms;
namespace wallstat1 {
	/// <summary>The dialog (calc.select_wave) that confirms the grade check run; OK sets calc.Rstart.</summary>
	public partial class wave_select : Form {
		Button button1 = new Button { Text = "OK", Top = 10, Left = 10, DialogResult = DialogResult.OK };
		Button button2 = new Button { Text = "キャンセル", Top = 10, Left = 100, DialogResult = DialogResult.Cancel };
		public wave_select() {
			Controls.AddRange(new Control[] { button1, button2 });
			AcceptButton = button1;
			CancelButton = button2;
			button1.Click += (s, e) => calc.Rstart = true;
		}
	}
}
