/*
 * Activates the enterprise edition: 激活 rejects any empty field and sends the three fields with
 * Program.UserUKSN to the web service. On a non-null key it keeps the key in
 * Program.KeyForAESFromDB and closes.
 */
using System;
using System.Windows.Forms;
using userwebfiles.WebReference;

namespace userwebfiles
{
    public partial class Form_ActivateiCoffer : Form
    {
        private Service iCofferWebService;

        public Form_ActivateiCoffer()
        {
            iCofferWebService = new Service();
            iCofferWebService.Url = "http://" + Program.Url + ":8888/companyService/Service.asmx";
            InitializeComponent();
            this.skinEngine1.SkinFile = "Skins\\Diamond\\DiamondBlue.ssk";
        }

        private void gb_ok_Click(object sender, EventArgs e)
        {
            if (textBox1.Text == "" || textBox2.Text == "" || textBox3.Text == "")
            {
                MessageBox.Show("请输入公司名称、网盘名称和激活码");
                return;
            }
            string key = iCofferWebService.ActivateEnterprise(Program.UserUKSN, textBox1.Text, textBox2.Text, textBox3.Text);
            // A null key is the only failure checked; the dialog stays open so the input can be
            // corrected.
            if (key == null)
            {
                MessageBox.Show("激活失败，请检查激活码", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            Program.KeyForAESFromDB = key;
            MessageBox.Show("激活成功");
            this.Close();
        }

        private void gb_cancer_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
