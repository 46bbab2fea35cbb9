/*
 * Unlock prompt that checks the entered password against the inserted E盾. Only a successful check
 * sets DialogResult to OK, which ends ShowDialog, and there is no cancel button. Each time the
 * form becomes visible the password box is emptied and focused.
 */
using System;
using System.Windows.Forms;

namespace userwebfiles
{
    public partial class lockForm : Form
    {
        public lockForm()
        {
            InitializeComponent();
            this.skinEngine1.SkinFile = "Skins\\Diamond\\DiamondBlue.ssk";
        }

        private void gb_ok_Click(object sender, EventArgs e)
        {
            if (textBox1.Text == "")
            {
                MessageBox.Show("请输入密码");
                return;
            }
            CLIENTCERTCONTROLLib.ClientControlClass ccc = new CLIENTCERTCONTROLLib.ClientControlClass();
            if (ccc.ISUKConnect() != 1)
            {
                MessageBox.Show("请插入E盾！", "警告", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // As in the two-key forms, only a return of 0 from init is accepted, and end runs on
            // both outcomes.
            int ret = ccc.init("PROVIDE", textBox1.Text, "");
            ccc.end();
            if (ret != 0)
            {
                MessageBox.Show("密码错误，请重新输入", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                textBox1.Text = "";
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        private void lockForm_VisibleChanged(object sender, EventArgs e)
        {
            // The same lock form is shown again on each unlock attempt.
            if (this.Visible)
            {
                textBox1.Text = "";
                // Puts the caret in the password box so the user can type without clicking first.
                this.ActiveControl = textBox1;
            }
        }
    }
}
