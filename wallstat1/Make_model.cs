/*
 * Keeps a set of user options in static fields that are loaded from the application's saved
 * settings, so other code can read them without a dialog instance, and provides a dialog to edit
 * them. Opening the dialog or pressing reset copies the saved settings into the statics
 * (read_settings) and then into the controls (show_settings). Confirming validates the text
 * entries, copies the controls into the statics, saves the settings, rebuilds three fonts on mw
 * from the two sizes and closes; any invalid entry keeps the dialog open with nothing changed.
 */
using System;
using System.Windows.Forms;
namespace wallstat1 {
    public partial class Make_model : Form{
        /// <summary>
        /// fnt1 and fnt2 become the point sizes of the fonts built on confirm, and name is stored
        /// as comboBox1's selected index.
        /// </summary>
        public static int beam, name, fnt1, fnt2;
        public static bool cB1,cB2, cB3,cB4,cB5,cB7,cB8,wm6;
        public static string wm6name, wm6id;
        private System.ComponentModel.IContainer components;
        private Button button1;
        private CheckBox checkBox2;
        private CheckBox checkBox1;
        private Label label1;
        private CheckBox checkBox3;
        private Button button2;
        private CheckBox checkBox4;
        private Label label2;
        private GroupBox groupBox1;
        private ComboBox comboBox1;
        private TextBox textBox2;
        private TextBox textBox1;
        private Label label3;
        private Label label4;
        private Button button3;
        private CheckBox checkBox5;
        private CheckBox checkBox7;
        private TextBox textBox3;
        private Label label5;
        private CheckBox checkBox8;
        private GroupBox groupBox2;
        private Label label7;
        private Label label6;
        private TextBox textBox5;
        private TextBox textBox4;
        private CheckBox checkBox6;
        private Button button4;
        /// <summary>
        /// InitializeComponent must run first because show_settings writes into the controls it
        /// creates; reading again here overwrites the statics with the saved values.
        /// </summary>
        public Make_model(){
            InitializeComponent();
            read_settings();
            show_settings();
        }
        private void button3_Click(object sender, EventArgs e){
            // Reset restores the default settings, and they are copied back into the statics and the
            // controls, as at start (read_settings) and when the dialog opens.
            Properties.Settings.Default.Reset();
            read_settings();
            show_settings();
        }
        /// <summary>
        /// Public and static so the values can be loaded before any dialog is shown; it copies each
        /// stored value unchecked into its static, mw.drift included.
        /// </summary>
        public static void read_settings(){
            cB1 = Properties.Settings.Default.cB1;
            cB2 = Properties.Settings.Default.cB2;
            cB3 = Properties.Settings.Default.cB3;
            cB4 = Properties.Settings.Default.cB4;
            cB5 = Properties.Settings.Default.cB5;
            cB7 = Properties.Settings.Default.cB7;
            cB8 = Properties.Settings.Default.cB8;
            name = Properties.Settings.Default.name;
            fnt1 = Properties.Settings.Default.fnt1;
            fnt2 = Properties.Settings.Default.fnt2;
            mw.drift = Properties.Settings.Default.drift;
            wm6 = Properties.Settings.Default.wm6;
            wm6name = Properties.Settings.Default.wm6name;
            wm6id = Properties.Settings.Default.wm6id;
        }
        private void show_settings(){
            checkBox1.Checked = cB1;
            checkBox2.Checked = cB2;
            checkBox3.Checked = cB3;
            checkBox4.Checked = cB4;
            checkBox5.Checked = cB5;
            checkBox7.Checked = cB7;
            checkBox8.Checked = cB8;
            checkBox6.Checked = wm6;
            textBox4.Text = wm6name;
            textBox5.Text = wm6id;
            // Setting SelectedIndex outside the list's range throws, so the saved name must be -1
            // or a valid index of comboBox1's items.
            comboBox1.SelectedIndex = name;
            textBox1.Text = fnt1.ToString();
            textBox2.Text = fnt2.ToString();
            // drift is shown multiplied by 1000 with no decimals: a stored 0.025 displays as "25",
            // and button1_Click divides the entry by 1000 again.
            textBox3.Text = (mw.drift * 1000d).ToString("F0");

        }
        private void button1_Click(object sender, EventArgs e){
            int f1, f2;
            double d;
            // Parsing uses the current culture; the drift entry has no range check, so zero or
            // negative values pass.
            if (!int.TryParse(textBox1.Text, out f1) || !int.TryParse(textBox2.Text, out f2) ||
                !double.TryParse(textBox3.Text, out d) || f1 <= 0 || f2 <= 0) return;
            cB1 = checkBox1.Checked;
            cB2 = checkBox2.Checked;
            cB3 = checkBox3.Checked;
            cB4 = checkBox4.Checked;
            cB5 = checkBox5.Checked;
            cB7 = checkBox7.Checked;
            cB8 = checkBox8.Checked;
            wm6 = checkBox6.Checked;
            wm6name = textBox4.Text;
            wm6id = textBox5.Text;
            // -1 is stored when no item is selected.
            name = comboBox1.SelectedIndex;
            // All text is parsed and checked before any value is written, so an empty, non-numeric
            // or non-positive size entry returns above and leaves the statics and saved settings untouched.
            fnt1 = f1;
            fnt2 = f2;
            mw.drift = d / 1000;

            Properties.Settings.Default.cB1 = cB1;
            Properties.Settings.Default.cB2 = cB2;
            Properties.Settings.Default.cB3 = cB3;
            Properties.Settings.Default.cB4 = cB4;
            Properties.Settings.Default.cB5 = cB5;
            Properties.Settings.Default.cB7 = cB7;
            Properties.Settings.Default.cB8 = cB8;
            Properties.Settings.Default.wm6 = wm6;
            Properties.Settings.Default.wm6name = wm6name;
            Properties.Settings.Default.wm6id = wm6id;

            Properties.Settings.Default.name = name;
            Properties.Settings.Default.fnt1 = fnt1;
            Properties.Settings.Default.fnt2 = fnt2;
            Properties.Settings.Default.drift = mw.drift;
            // Save persists the values so they survive a restart; Properties.Settings.Default
            // already holds them for any later read_settings call.
            Properties.Settings.Default.Save();

            // The fonts assigned to mw are rebuilt from the new sizes; fnt2 and fnt2b share the
            // second size, and fnt2b is bold.
            mw.fnt = new System.Drawing.Font("ＭＳ ゴシック",fnt1 );
            mw.fnt2 = new System.Drawing.Font("ＭＳ ゴシック", fnt2);
            mw.fnt2b = new System.Drawing.Font("ＭＳ ゴシック", fnt2,System.Drawing.FontStyle.Bold);
            Close();
        }
    }
}
