/*
 * Rename dialog prefilled with the current name. OK refuses any text containing \ / : * ? " < > |
 * or an apostrophe. Otherwise it stores the text in Original_Value and sets DialogResult to OK,
 * which ends a ShowDialog call without a Close. An empty name passes the check, and Cancel leaves
 * Original_Value untouched.
 */
using System;
using System.Windows.Forms;

namespace userwebfiles
{
    public partial class changeFileName : Form
    {
        private string original_value;
        public string Original_Value { get { return original_value; } set { original_value = value; } }

        public changeFileName(string name)
        {
            InitializeComponent();
            this.skinEngine1.SkinFile = "Skins\\Diamond\\DiamondBlue.ssk";
            textBox1.Text = name;
        }

        private void gb_ok_Click(object sender, EventArgs e)
        {
            if (textBox1.Text.IndexOfAny("\\/:*?\"<>|'".ToCharArray()) >= 0)
            {
                MessageBox.Show("文件名中不能包含特殊字符！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            original_value = textBox1.Text;
            this.DialogResult = DialogResult.OK;
        }

        private void gb_cancer_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
