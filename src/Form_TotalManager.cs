/*
 * Gives an administrator console over the company's staff records. On load it fetches the person
 * list for Program.UserCompany from the web service into ds_person and binds its first table to
 * the grid. The save button sends the whole edited DataSet back together with the caller's
 * identity. The department dialog shares the goon flag with this form across openings and is
 * followed by a reload. The company dialog only records a new name in NewCompany and NewName.
 * ds_person stays null until a load succeeds, and save does nothing until then.
 */
using System;
using System.Data;
using System.Windows.Forms;
using userwebfiles.WebReference;

namespace userwebfiles
{
    public partial class Form_TotalManager : Form
    {
        /// <summary>
        /// One proxy serves both loading and saving; its Url is set in the constructor before any
        /// call is made.
        /// </summary>
        private Service iCofferWebService;
        private DataSet ds_person;
        /// <summary>
        /// Handed to each Form_Department and read back, so the two-key check is asked once per
        /// console.
        /// </summary>
        private bool goon = false;

        /// <summary>
        /// True once the company (disk) name was changed; NewName then holds it.
        /// </summary>
        public bool NewCompany { get; set; }
        public string NewName { get; set; }

        public Form_TotalManager()
        {
            iCofferWebService = new Service();
            iCofferWebService.Url = "http://" + Program.Url + ":8888/companyService/Service.asmx";
            InitializeComponent();
            skinEngine1.SkinFile = "Skins\\Diamond\\DiamondBlue.ssk";
        }

        private void Form_TotalManager_Load(object sender, EventArgs e)
        {
            LoadPersonInfos();
        }

        private void LoadPersonInfos()
        {
            try
            {
                ds_person = iCofferWebService.GetPersonInfos(Program.UserCompany);
            }
            catch (Exception ex)
            {
                // On a failed fetch the grid and ds_person keep whatever they held before, which
                // is null on the first load.
                MessageBox.Show(ex.ToString());
                return;
            }
            dgv_person.DataSource = ds_person.Tables[0];
            // Headers are applied by position, so they fit only while the service returns its
            // columns in this order; the loop stops at whichever runs out first, the ten headers
            // or the grid's columns.
            string[] heads = { Constants.USER_UKSN, Constants.PERSON_JOBNUM, Constants.COMPANYNAME, Constants.PERSON_NAME, Constants.PERSON_SEX,
                Constants.DEPARTMENTNAME, Constants.PERSON_ROLE, Constants.TELEPHONE, Constants.EMAIL, Constants.ADDRESS };
            for (int i = 0; i < heads.Length && i < dgv_person.Columns.Count; i++)
            {
                dgv_person.Columns[i].HeaderText = heads[i];
            }
            // The E盾 number identifies the row on the server, the company is the same for all.
            dgv_person.Columns[0].ReadOnly = true;
            dgv_person.Columns[2].ReadOnly = true;
        }

        private void gb_save_Click(object sender, EventArgs e)
        {
            if (ds_person == null) return;
            // EndEdit commits the cell still being edited into the bound table; without it that
            // last change would be missing from ds_person when it is sent.
            dgv_person.EndEdit();
            string[] key = { Program.UserUKSN, Program.UserRole, Program.UserCompany, Program.UserDepartment };
            string result;
            try
            {
                result = iCofferWebService.UpdatePersonInfos(key, ds_person);
            }
            catch (Exception ex)
            {
                result = ex.ToString();
            }
            // Only the string "0" counts as success; any other reply, or the text of an exception
            // from the call, is shown as the error.
            if (result != "0")
            {
                MessageBox.Show(result, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // AcceptChanges runs only after a success, so after a failure the edits stay marked as
            // changed and the next save sends them again.
            ds_person.AcceptChanges();
            MessageBox.Show("人员信息保存成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void gb_department_Click(object sender, EventArgs e)
        {
            Form_Department fd = new Form_Department(goon);
            fd.ShowDialog();
            goon = fd.GoOn;
            // A department rename also rewrites staff rows on the server.
            LoadPersonInfos();
        }

        private void gb_company_Click(object sender, EventArgs e)
        {
            Form_NewCompanyName fn = new Form_NewCompanyName();
            fn.ShowDialog();
            // A null NewCompanyName leaves NewCompany and NewName as they were, so an earlier
            // rename in the same session is kept.
            if (fn.NewCompanyName != null)
            {
                NewCompany = true;
                NewName = fn.NewCompanyName;
            }
        }
    }
}
