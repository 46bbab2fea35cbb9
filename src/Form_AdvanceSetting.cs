using System;
using System.Data;
using System.Windows.Forms;
using userwebfiles.WebReference;

namespace userwebfiles
{
    public partial class Form_AdvanceSetting : Form
    {
        private Service iCofferWebService;
        private int fileid;
        private DataSet ds_power;

        /// <summary>
        /// powers.Tables[0] holds one row per allowed user: FILE_ID, USER_UKSN, [2], and the four
        /// rights in columns 3 to 6. The grid shows them row by row in the same order.
        /// </summary>
        public Form_AdvanceSetting(int fileId, string adminUksn, string adminJobnum, string[] allowedUksns, string[] allowedJobnums, DataSet powers)
        {
            iCofferWebService = new Service();
            iCofferWebService.Url = "http://" + Program.Url + ":8888/companyService/Service.asmx";
            InitializeComponent();
            skinEngine1.SkinFile = "Skins\\Diamond\\DiamondBlue.ssk";
            this.fileid = fileId;
            this.ds_power = powers;
            foreach (DataRow dr in powers.Tables[0].Rows)
            {
                // 工号 when known, otherwise the E盾 number.
                int i = Array.IndexOf(allowedUksns, dr["USER_UKSN"].ToString());
                object user = (i >= 0 && allowedJobnums[i] != null) ? allowedJobnums[i] : dr["USER_UKSN"];
                dgv_power.Rows.Add(user, dr[3], dr[4], dr[5], dr[6]);
            }
        }

        private void gb_ok_Click(object sender, EventArgs e)
        {
            dgv_power.EndEdit();
            for (int i = 0; i < dgv_power.Rows.Count; i++)
            {
                for (int j = 1; j <= 4; j++)
                {
                    ds_power.Tables[0].Rows[i][j + 2] = dgv_power[j, i].Value;
                }
            }
            string result;
            try
            {
                result = iCofferWebService.UpdateUsersPowerToFileOrDir(fileid, ds_power);
            }
            catch (Exception ex)
            {
                result = ex.ToString();
            }
            if (result != "0")
            {
                MessageBox.Show(result, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The rights are on the server now, so 取消 of the property dialog can no longer undo.
            ((Form_DirProperty)this.Owner).SetCancelBtnDisable();
            Close();
        }

        private void gb_cancer_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
