/*
 * A dialog with fixed pixel positions collects two strings; OK stores them in the user settings
 * and saves them, and because that button carries DialogResult.OK, a modally shown dialog also
 * closes on it.
 */
using System;
using System.Windows.Forms;
namespace wallstat1
{
	/// <summary>Asks for the name and id that the grade report prints (settings wm6name, wm6id).</summary>
	public partial class input_wm : Form
	{
		TextBox textBox1 = new TextBox();
		TextBox textBox2 = new TextBox();
		Button button1 = new Button();

		public input_wm()
		{
			Text = "評価書の名前とID";
			ClientSize = new System.Drawing.Size(290, 100);
			Label label1 = new Label();
			label1.Text = "名前";
			label1.SetBounds(10, 13, 40, label1.Height);
			Label label2 = new Label();
			label2.Text = "ID";
			label2.SetBounds(10, 43, 40, label2.Height);
			textBox1.SetBounds(50, 10, 230, textBox1.Height);
			textBox2.SetBounds(50, 40, 230, textBox2.Height);
			button1.Text = "OK";
			button1.Location = new System.Drawing.Point(50, 70);
			button1.DialogResult = DialogResult.OK;
			button1.Click += new System.EventHandler(this.button1_Click);
			Controls.AddRange(new Control[] { label1, label2, textBox1, textBox2, button1 });
			// Pressing Enter acts as clicking OK, so it also stores and saves both values.
			AcceptButton = button1;
		}

		private void button1_Click(object sender, EventArgs e)
		{
			Properties.Settings.Default.wm6name = textBox1.Text;
			Properties.Settings.Default.wm6id = textBox2.Text;
			// Without Save the new values would last only for the current run.
			Properties.Settings.Default.Save();
		}
	}
}
