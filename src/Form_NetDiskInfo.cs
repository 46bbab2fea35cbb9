using System;
using System.Windows.Forms;

namespace userwebfiles
{
    public partial class Form_NetDiskInfo : Form
    {
        /// <summary>
        /// Only an admin sees the 修改 button.
        /// </summary>
        public Form_NetDiskInfo(bool isAdmin)
        {
            InitializeComponent();
            skinEngine1.SkinFile = "Skins\\Diamond\\DiamondBlue.ssk";
            gb_modify.Visible = isAdmin;
            // NetDiskInfos: [0] name, [1] capacity, [2] used, [4] remaining, all in bytes.
            tb_name.Text = Program.NetDiskInfos[0];
            tb_capacity.Text = webFiles.CountSize(Convert.ToInt64(Program.NetDiskInfos[1]));
            tb_used.Text = webFiles.CountSize(Convert.ToInt64(Program.NetDiskInfos[2]));
            tb_remain.Text = webFiles.CountSize(Convert.ToInt64(Program.NetDiskInfos[4]));
        }

        private void gb_modify_Click(object sender, EventArgs e)
        {
            // Form_NewCompanyName renames the disk on the server but leaves Program alone; the
            // caller re-reads NetDiskInfos[0].
            Form_NewCompanyName fn = new Form_NewCompanyName();
            fn.ShowDialog();
            if (fn.NewCompanyName != null)
            {
                Program.NetDiskInfos[0] = fn.NewCompanyName;
                tb_name.Text = fn.NewCompanyName;
            }
        }

        private void gb_ok_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
