using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
namespace wallstat1
{
	/// <summary>
	/// The record choice of the R grade check (calc.select_wave): records 1-3 are run at the amplitude of the grade tab
	/// (wave2\load_&lt;name&gt;_x|_y.csv), records 4-6 at their own scale (wave2\load_&lt;name&gt;|R.csv); each in X, then in Y.
	/// OK sets calc.Rstart, and records holds the six names chosen.
	/// </summary>
	public partial class wave_select : Form
	{
		public string[] records = { "L2_El_CentroNS", "L2_HachinoheEW", "L2_randam", "50kine_El_CentroNS", "50kine_HachinoheEW", "50kine_KobeNS" };
		ComboBox[] boxes = new ComboBox[6];
		Button button1 = new Button();
		Button button2 = new Button();

		public wave_select()
		{
			Text = "地震波の選択";
			ClientSize = new System.Drawing.Size(300, 225);
			for (int i = 0; i < 6; i++)
			{
				Label label = new Label();
				if (i < 3)
				{
					label.Text = (i + 1) + " (倍率)";
				}
				else
				{
					label.Text = (i + 1) + " (原波)";
				}
				label.SetBounds(10, 13 + 29 * i, 60, label.Height);
				boxes[i] = new ComboBox();
				boxes[i].SetBounds(75, 10 + 29 * i, 215, boxes[i].Height);
				boxes[i].DropDownStyle = ComboBoxStyle.DropDownList;
				Controls.Add(label);
				Controls.Add(boxes[i]);
			}
			button1.Text = "OK";
			button1.Location = new System.Drawing.Point(10, 190);
			button1.DialogResult = DialogResult.OK;
			button1.Click += new System.EventHandler(this.button1_Click);
			button2.Text = "キャンセル";
			button2.Location = new System.Drawing.Point(100, 190);
			button2.DialogResult = DialogResult.Cancel;
			Controls.AddRange(new Control[] { button1, button2 });
			// scaled to the font after the controls are in (Mono scales what the form holds when the mode is set)
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			AutoScaleMode = AutoScaleMode.Font;
			AcceptButton = button1;
			CancelButton = button2;
			Load += new System.EventHandler(this.wave_select_Load);
		}

		/// <summary>The records the wave2 folder holds in each form: load_&lt;name&gt;_x.csv for 1-3, load_&lt;name&gt;.csv (beside load_&lt;name&gt;R.csv) for 4-6.</summary>
		private void wave_select_Load(object sender, EventArgs e)
		{
			string[] files = Directory.GetFiles(Application.StartupPath + "\\wave2", "load_*.csv");
			List<string> names = new List<string>();
			for (int i = 0; i < files.Length; i++)
			{
				names.Add(Path.GetFileNameWithoutExtension(files[i]));
			}
			List<object> scaled = new List<object>();
			List<object> own = new List<object>();
			foreach (string n in names)
			{
				if (n.EndsWith("_x"))
				{
					scaled.Add(n.Substring(5, n.Length - 7));
				}
				if (names.Contains(n + "R"))
				{
					own.Add(n.Substring(5));
				}
			}
			for (int i = 0; i < 6; i++)
			{
				boxes[i].Items.Clear();
				if (i < 3)
				{
					boxes[i].Items.AddRange(scaled.ToArray());
				}
				else
				{
					boxes[i].Items.AddRange(own.ToArray());
				}
				boxes[i].SelectedItem = records[i];
			}
		}

		private void button1_Click(object sender, EventArgs e)
		{
			for (int i = 0; i < 6; i++)
			{
				if (boxes[i].SelectedItem != null)
				{
					records[i] = (string)boxes[i].SelectedItem;
				}
			}
			calc.Rstart = true;
		}
	}
}
