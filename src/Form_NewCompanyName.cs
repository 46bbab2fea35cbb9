/*
 * Dialog for renaming the user's company. On load it shows the current name from
 * Program.NetDiskInfos. On confirmation, OK sends the new name to the web service at Program.Url
 * and stores it in NewCompanyName, which the caller reads after the dialog closes.
 */
using System;
using System.Windows.Forms;
using userwebfiles.WebReference;

namespace userwebfiles
{
    public partial class Form_NewCompanyName : Form
    {
        private Service iCofferWebService;

        private string newcompanyname;
        public string NewCompanyName { get { return newcompanyname; } set { newcompanyname = value; } }
        
        public Form_NewCompanyName()
        {
            iCofferWebService = new Service();
            iCofferWebService.Url = "http://" + Program.Url + ":8888/companyService/Service.asmx";
            InitializeComponent();
            this.skinEngine1.SkinFile = "Skins\\Diamond\\DiamondBlue.ssk";
        }

        private void glassButton1_Click(object sender, EventArgs e)
        {

            if (DialogResult.OK == MessageBox.Show("确认要更改公司名称吗", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk))
            {
               
                // An empty entry only shows a prompt; the dialog still closes below and
                // NewCompanyName keeps its earlier value.
                if (textBox2.Text == "") { MessageBox.Show("请输入新公司名称"); }
                else
                {
                  iCofferWebService.UpdateDiskVolume(Program.UserCompany, textBox2.Text);
                    MessageBox.Show("公司名称修改成功");
                    newcompanyname = textBox2.Text;
                }
                
            }
            this.Close();
        }

        private void gb_cancer_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void Form_NewCompanyName_Load(object sender, EventArgs e)
        {
            // Requires login to have filled NetDiskInfos; index 0 is shown as the current name.
            textBox1.Text = Program.NetDiskInfos[0];
        }

    }
}
