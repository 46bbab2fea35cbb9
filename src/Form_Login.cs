using System;
using System.Windows.Forms;

namespace userwebfiles
{
    public partial class Form_Login : Form
    {
        private bool loginorcancer;
        public bool LoginOrCancer { get { return loginorcancer; } set { loginorcancer = value; } }

        public Form_Login()
        {
            InitializeComponent();
            this.skinEngine1.SkinFile = "Skins\\Diamond\\DiamondBlue.ssk";
        }

        private void gb_login_Click(object sender, EventArgs e)
        {
            loginorcancer = true;
            this.Close();
        }

        private void gb_cancer_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
