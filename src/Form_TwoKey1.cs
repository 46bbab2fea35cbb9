/*
 * Asks for the password of the first managing E盾 and checks it against the inserted key. OkORCan
 * becomes true only when a key is present and accepts the password, and the form then closes
 * itself. Form_TwoKey2 reuses this check unchanged.
 */
using System;
using System.Windows.Forms;

namespace userwebfiles
{
    public partial class Form_TwoKey1 : Form
    {
        /// <summary>
        /// Stays false on cancel or on closing by the window button, so the caller can tell a pass
        /// from any other close.
        /// </summary>
        private bool okorcan;
        public bool OkORCan { get { return okorcan; } set { okorcan = value; } }

        public Form_TwoKey1()
        {
            InitializeComponent();
            this.skinEngine1.SkinFile = "Skins\\Diamond\\DiamondBlue.ssk";
        }

        private void gb_ok_Click(object sender, EventArgs e)
        {
            // An empty password is refused before the E盾 is touched at all.
            if (textBox1.Text == "")
            {
                MessageBox.Show("请输入E盾密码");
                return;
            }
            CLIENTCERTCONTROLLib.ClientControlClass ccc = new CLIENTCERTCONTROLLib.ClientControlClass();
            if (ccc.ISUKConnect() != 1)
            {
                MessageBox.Show("请插入管理E盾！", "警告", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // Only a return of 0 from init is accepted; end runs before the result is checked, so
            // it runs on both outcomes.
            int ret = ccc.init("PROVIDE", textBox1.Text, "");
            ccc.end();
            if (ret != 0)
            {
                MessageBox.Show("E盾密码错误，请重新输入", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                textBox1.Text = "";
                return;
            }
            okorcan = true;
            this.Close();
        }

        private void gb_cancer_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
