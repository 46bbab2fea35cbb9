/*
 * Shows a modal dialog that collects a new department's name and optional notes, and hands them
 * back through NewDepartName and Notes once ShowDialog returns. The fields are set only when the
 * add button is clicked with a non-empty name. A null NewDepartName therefore means the user
 * cancelled or closed the window.
 */
using System;
using System.Windows.Forms;
using userwebfiles.WebReference;

namespace userwebfiles
{
    public partial class Form_AddDepartment : Form
    {
        private Service iCofferWebService;
        private String newdepartname;
        private String notes;

        public Form_AddDepartment()
        {
            iCofferWebService = new Service();
            iCofferWebService.Url = "http://" + Program.Url + ":8888/companyService/Service.asmx";

            InitializeComponent();
            skinEngine1.SkinFile = "Skins\\Diamond\\DiamondBlue.ssk";
        }

        private void gb_newdepart_Click(object sender, EventArgs e)
        {
            // Only the name is required; empty notes are accepted and returned as an empty string.
            if (textBox1.Text == "")
            {
                MessageBox.Show("请输入新部门名称");
                return;
            }
            this.newdepartname = textBox1.Text;
            this.notes = textBox2.Text;
            Close();

        }

        private void gb_cancer_Click(object sender, EventArgs e)
        {
            Close();

        }

        public String NewDepartName
        {
            get { return newdepartname; }
            set { newdepartname = value; }
        }

        public String Notes
        {
            get { return notes; }
            set { notes = value; }
        }
    }
}
