using System;
using System.Windows.Forms;

namespace userwebfiles
{
    public partial class Form_ModifyDepartment : Form
    {
        private String newname;
        private String notes = "";

        public Form_ModifyDepartment(String name, String notes)
        {
            InitializeComponent();
            skinEngine1.SkinFile = "Skins\\Diamond\\DiamondBlue.ssk";
            textBox1.Text = name;
            textBox2.Text = notes;
        }

        private void gb_modify_Click(object sender, EventArgs e)
        {
            if (textBox1.Text == "")
            {
                MessageBox.Show("请输入部门名称");
                return;
            }
            this.newname = textBox1.Text;
            this.notes = textBox2.Text;
            Close();
        }

        private void gb_cancer_Click(object sender, EventArgs e)
        {
            Close();
        }

        public String NewName
        {
            get { return newname; }
            set { newname = value; }
        }

        public String Notes
        {
            get { return notes; }
            set { notes = value; }
        }
    }
}
