/*
 * Confirmation dialog showing a department's name and notes read-only. OkOrCancer is true only
 * after 确定; cancelling or closing the window leaves it false, so the caller reads it once the
 * dialog has closed.
 */
using System;
using System.Windows.Forms;

namespace userwebfiles
{
    public partial class Form_DeleteDepartment : Form
    {
        private bool okorcancer;
        public bool OkOrCancer { get { return okorcancer; } set { okorcancer = value; } }

        public Form_DeleteDepartment(String name, String notes)
        {
            InitializeComponent();
            skinEngine1.SkinFile = "Skins\\Diamond\\DiamondBlue.ssk";
            textBox1.Text = name;
            textBox2.Text = notes;
        }

        private void gb_ok_Click(object sender, EventArgs e)
        {
            okorcancer = true;
            Close();
        }

        private void gb_cancer_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
