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
            tb_capacity.Text = CountSize(Convert.ToInt64(Program.NetDiskInfos[1]));
            tb_used.Text = CountSize(Convert.ToInt64(Program.NetDiskInfos[2]));
            tb_remain.Text = CountSize(Convert.ToInt64(Program.NetDiskInfos[4]));
        }

        /// <summary>
        /// Same units as the size column of the local file list, e.g. "1.50 K".
        /// </summary>
        internal static string CountSize(long size)
        {
            string[] units = { " Byte", " K", " M", " G" };
            double num = size;
            int i = 0;
            while (num >= 1024.0 && i < 3)
            {
                num /= 1024.0;
                i++;
            }
            return num.ToString("F2") + units[i];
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
