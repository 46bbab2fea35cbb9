/*
 * Shows a fixed-size about box with the blue skin loaded; its one button just closes it.
 */
using System;
using System.Windows.Forms;

namespace userwebfiles
{
    public partial class about : Form
    {
        public about()
        {
            InitializeComponent();
            this.skinEngine1.SkinFile = "Skins\\Diamond\\DiamondBlue.ssk";
        }

        private void gb_ok_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
