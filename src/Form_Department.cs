/*
 * Lists the company's departments from a web service in a grid and lets the user add, rename or
 * delete one. Each change is sent through UpdateDepartment with a key array built from Program's
 * user fields. Load fetches both the department table and the staff table. Rename also rewrites
 * matching staff rows, and delete is refused while any staff row still names the department. While
 * goon is false, each action first requires two confirmation dialogs and then sets goon, so later
 * clicks skip them.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using userwebfiles.WebReference;

namespace userwebfiles
{
    public partial class Form_Department : Form
    {
        /// <summary>
        /// Staff table for the company; column 5 holds each person's department name, read by
        /// checkdepart and rewritten when a department is renamed.
        /// </summary>
        private DataSet ds_personinfo;
        private Service iCofferWebService;
        /// <summary>
        /// Department table bound to the grid: column 0 is the name, column 1 the company, column 2
        /// the notes. It stays null if Load's service calls fail.
        /// </summary>
        private DataSet ds_depart;
        private DataSet ds_personnel;
        /// <summary>
        /// True once both confirmation dialogs have reported OkORCan, or when the caller passed
        /// true, so add, modify and delete go straight to their own dialogs.
        /// </summary>
        private bool goon;

        /// <summary>
        /// bo seeds goon. The skin file is assigned after InitializeComponent because skinEngine1
        /// is created there and is null before it.
        /// </summary>
        public Form_Department(bool bo)
        {
            goon = bo;
            
            iCofferWebService = new Service();
            iCofferWebService.Url = "http://" + Program.Url + ":8888/companyService/Service.asmx";

            InitializeComponent();
            skinEngine1.SkinFile = "Skins\\Diamond\\DiamondBlue.ssk";
        }

        /// <summary>
        /// Both tables are fetched before anything is bound. On any exception the error text is
        /// shown and the grid stays unbound, which leaves CurrentCell null so the toolbar handlers
        /// return early.
        /// </summary>
        private void Form_Department_Load(object sender, EventArgs e)
        {
            try
            {
                ds_personinfo = this.iCofferWebService.GetPersonInfos(Program.UserCompany);
                ds_depart = this.iCofferWebService.GetDepartmentTable(Program.UserCompany);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return;
            }

            // Grid columns are generated from the table, so the index-based header, width and
            // visibility settings below depend on the order of columns the service returns.
            dgv_depart.DataSource = ds_depart.Tables[0];

            dgv_depart.Columns[0].HeaderText = "部门名称";
            dgv_depart.Columns[2].HeaderText = "备注";


            dgv_depart.Columns[0].Width = 200;
            dgv_depart.Columns[2].Width = 402;

            // Column 1 holds the company, which new rows fill from Program.UserCompany, so it is
            // hidden from the user.
            dgv_depart.Columns[1].Visible = false;
            dgv_depart.Columns[0].ReadOnly = true;

        }

        /// <summary>
        /// Returns false as soon as any staff row's column 5 exactly matches departname, and true
        /// otherwise, including when the staff table is empty. The == comparison is ordinal and
        /// case-sensitive. Example: staff rows naming "Sales" and "HR" with departname "HR" give
        /// false.
        /// </summary>
        private bool checkdepart(String departname)
        {
            for (int i = 0; i < ds_personinfo.Tables[0].Rows.Count; i++)
            {
                if (ds_personinfo.Tables[0].Rows[i][5].ToString() == departname)
                {
                    return false;
                }
            }
            return true;
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
        }

        private void toolStripButton2_Click(object sender, EventArgs e)
        {
        }

        private void toolStripButton3_Click(object sender, EventArgs e)
        {
        }

        private void toolStripButton4_Click(object sender, EventArgs e)
        {
        }

        private void Form_Department_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// Reports whether table 0 has any added, modified or deleted row, returning at the first
        /// one found. GetChanges returns null when nothing changed, so reading Rows throws and the
        /// catch returns false. A null DataSet or a missing table also ends in false.
        /// </summary>
        private bool dgv_isChanged(DataSet ds)
        {
            bool ret = false;
            DataRowCollection drc = null;

            try
            {
                drc = ds.Tables[0].GetChanges().Rows;
            }
            catch (Exception)
            {
                return ret;
            }



            if (drc != null)
            {
                foreach (DataRow dr in drc)
                {
                    if (dr.RowState == DataRowState.Added)
                    {
                        ret = true;
                        return ret;
                    }
                    else if (dr.RowState == DataRowState.Modified)
                    {
                        ret = true;
                        return ret;
                    }
                    else if (dr.RowState == DataRowState.Deleted)
                    {
                        ret = true;
                        return ret;
                    }
                }
            }
            return ret;
        }

        private void Form_Department_Shown(object sender, EventArgs e)
        {
            // Replaces the toolbar's renderer when the form is first displayed.
            toolStrip1.Renderer = new VistaRenderer.WindowsVistaRenderer();

        }

        private void tsb_return_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Both branches run the same add sequence; the first one only adds the two confirmation
        /// dialogs in front of it. The new row is added locally and the whole DataSet is passed to
        /// UpdateDepartment. AcceptChanges then marks the row unchanged, so a later update does not
        /// send it again as an insert.
        /// </summary>
        private void tsb_newdepart_Click(object sender, EventArgs e)
        {
            // Nothing was loaded when Load's service calls failed.
            if (ds_depart == null) return;
            if (goon == false)
            {
                Form_TwoKey1 form2key = new Form_TwoKey1();
                form2key.ShowDialog();

                // Cancelling either confirmation dialog ends the click with nothing changed and
                // goon still false.
                if (form2key.OkORCan)
                {
                    Form_TwoKey2 form2key2 = new Form_TwoKey2();
                    form2key2.ShowDialog();

                    if (form2key2.OkORCan)
                    {
                        // Set before the add dialog opens, so cancelling that dialog still skips
                        // the confirmation dialogs on the next click.
                        goon = true;

                        Form_AddDepartment ad = new Form_AddDepartment();
                        ad.ShowDialog();
                        // NewDepartName stays null when the add dialog was cancelled or closed, so
                        // nothing is added.
                        if (ad.NewDepartName != null)
                        {
                            // key holds the user's UKSN, role, company and department in that
                            // order, and is the first argument of every update call in this form.
                            String[] key = { Program.UserUKSN, Program.UserRole, Program.UserCompany, Program.UserDepartment };
                            if (DialogResult.OK == MessageBox.Show("确认要添加该部门吗", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk))
                            {
                                DataRow dr2 = ds_depart.Tables[0].NewRow();
                                dr2[0] = ad.NewDepartName;
                                // New rows take the company from Program.UserCompany for the
                                // hidden column 1.
                                dr2[1] = Program.UserCompany;
                                dr2[2] = ad.Notes;
                                ds_depart.Tables[0].Rows.Add(dr2);
                                this.iCofferWebService.UpdateDepartment(key, ds_depart);
                                // AcceptChanges runs only after UpdateDepartment returns, so if
                                // the call throws, the row keeps its Added state.
                                ds_depart.AcceptChanges();
                                MessageBox.Show("添加成功");
                                dgv_depart.DataSource = ds_depart.Tables[0];
                            }
                        }
                    }
                }
            }
            else
            {
                
                // Same add sequence without the confirmation dialogs, because goon is already
                // true.
                Form_AddDepartment ad = new Form_AddDepartment();
                ad.ShowDialog();
                if (ad.NewDepartName != null)
                {
                    String[] key = { Program.UserUKSN, Program.UserRole, Program.UserCompany, Program.UserDepartment };
                    if (DialogResult.OK == MessageBox.Show("确认要添加该部门吗", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk))
                    {
                        DataRow dr2 = ds_depart.Tables[0].NewRow();
                        dr2[0] = ad.NewDepartName;
                        dr2[1] = Program.UserCompany;
                        dr2[2] = ad.Notes;
                        ds_depart.Tables[0].Rows.Add(dr2);
                        this.iCofferWebService.UpdateDepartment(key, ds_depart);
                        ds_depart.AcceptChanges();
                        MessageBox.Show("添加成功");
                        dgv_depart.DataSource = ds_depart.Tables[0];
                    }
                }
            
            }
            
        }

        /// <summary>
        /// Opens the rename dialog for the selected department and rejects a name already used by
        /// another row. It writes the new name and notes to the department table and sends them
        /// through UpdateDepartment. It then moves every staff row from the old name to the new one
        /// and sends the staff table through UpdatePersonInfos.
        /// </summary>
        private void tsb_modify_Click(object sender, EventArgs e)
        {
            // No department is selected (none listed, or Load failed).
            if (dgv_depart.CurrentCell == null) return;
            if (goon == false)
            {
                Form_TwoKey1 form2key = new Form_TwoKey1();
                form2key.ShowDialog();

                if (form2key.OkORCan)
                {
                    Form_TwoKey2 form2key2 = new Form_TwoKey2();
                    form2key2.ShowDialog();

                    if (form2key2.OkORCan)
                    {
                        goon = true;

                        #region 修改部门

                        // The selected grid row's own table row, so a sorted grid still edits the
                        // department the user picked.
                        int index = ds_depart.Tables[0].Rows.IndexOf(((DataRowView)dgv_depart.CurrentRow.DataBoundItem).Row);
                        // The original name is captured before editing, because the staff loop
                        // below matches on it after column 0 has been overwritten.
                        String DepartOrinalname = ds_depart.Tables[0].Rows[index][0].ToString();
                        String Departmentnotes = ds_depart.Tables[0].Rows[index][2].ToString();
                        Form_ModifyDepartment md = new Form_ModifyDepartment(DepartOrinalname, Departmentnotes);
                        md.ShowDialog();
                        String Departmentname = null;

                        String[] key = { Program.UserUKSN, Program.UserRole, Program.UserCompany, Program.UserDepartment };

                        bool bo = false;

                        // NewName null means the rename dialog was cancelled, so nothing changes.
                        if (md.NewName != null)
                        {
                            if (DialogResult.OK == MessageBox.Show("确认要修改该部门吗", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk))
                            {
                                Departmentname = md.NewName;
                                for (int i = 0; i < ds_depart.Tables[0].Rows.Count; i++)
                                {
                                    // The selected row itself is skipped, so keeping the current
                                    // name passes. Example: rows "Sales" (0) and "HR" (1).
                                    // Renaming row 1 to "HR" passes, while renaming it to "Sales"
                                    // matches i = 0 and stops with 该部门已经存在.
                                    if (Departmentname == ds_depart.Tables[0].Rows[i][0].ToString() && i != index)
                                    {
                                        bo = true;
                                        break;
                                    }
                                }

                                if (bo == true)
                                {
                                    MessageBox.Show("该部门已经存在");
                                    return;
                                }
                                // Writes happen only after the duplicate check, so a rejected name
                                // leaves the table untouched.
                                ds_depart.Tables[0].Rows[index][0] = Departmentname;
                                ds_depart.Tables[0].Rows[index][2] = md.Notes;
                                this.iCofferWebService.UpdateDepartment(key, ds_depart);
                                // Only the department table is accepted here; the staff edits
                                // below are accepted separately after their own update call.
                                ds_depart.Tables[0].AcceptChanges();

                                // Staff rows whose column 5 (部门名称) equals the old name are rewritten to
                                // the new name.
                                for (int i = 0; i < ds_personinfo.Tables[0].Rows.Count; i++)
                                {
                                    if (ds_personinfo.Tables[0].Rows[i][5].ToString() == DepartOrinalname)
                                    {
                                        ds_personinfo.Tables[0].Rows[i][5] = Departmentname;
                                    }
                                }
                                // The whole staff DataSet is sent; only rows changed by the loop
                                // above are pending at this point.
                                this.iCofferWebService.UpdatePersonInfos(key, ds_personinfo);
                                ds_personinfo.Tables[0].AcceptChanges();
                                MessageBox.Show("修改成功");
                                dgv_depart.DataSource = ds_depart.Tables[0];
                            }
                        }

                        #endregion
                    }
                }
            }
            else
            {
                #region 修改部门

                // Same rename sequence without the confirmation dialogs, because goon is already
                // true.
                int index = ds_depart.Tables[0].Rows.IndexOf(((DataRowView)dgv_depart.CurrentRow.DataBoundItem).Row);
                String DepartOrinalname = ds_depart.Tables[0].Rows[index][0].ToString();
                String Departmentnotes = ds_depart.Tables[0].Rows[index][2].ToString();
                Form_ModifyDepartment md = new Form_ModifyDepartment(DepartOrinalname, Departmentnotes);
                md.ShowDialog();
                String Departmentname = null;
                
                String[] key = { Program.UserUKSN, Program.UserRole, Program.UserCompany, Program.UserDepartment };

                bool bo = false;

                if (md.NewName != null)
                {
                    if (DialogResult.OK == MessageBox.Show("确认要修改该部门吗", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk))
                    {
                        Departmentname = md.NewName;
                        // Same duplicate-name check as above: any other row with an identical name
                        // rejects the rename before anything is written.
                        for (int i = 0; i < ds_depart.Tables[0].Rows.Count; i++)
                        {
                            if (Departmentname == ds_depart.Tables[0].Rows[i][0].ToString() && i != index)
                            {
                                bo = true;
                                break;
                            }
                        }

                        if (bo == true)
                        {
                            MessageBox.Show("该部门已经存在");
                            return;
                        }
                        ds_depart.Tables[0].Rows[index][0] = Departmentname;
                        ds_depart.Tables[0].Rows[index][2] = md.Notes;
                        this.iCofferWebService.UpdateDepartment(key, ds_depart);
                        ds_depart.Tables[0].AcceptChanges();

                        // Staff rows are moved to the new name only after the department update
                        // has returned.
                        for (int i = 0; i < ds_personinfo.Tables[0].Rows.Count; i++)
                        {
                            if (ds_personinfo.Tables[0].Rows[i][5].ToString() == DepartOrinalname)
                            {
                                ds_personinfo.Tables[0].Rows[i][5] = Departmentname;
                            }
                        }
                        this.iCofferWebService.UpdatePersonInfos(key, ds_personinfo);
                        ds_personinfo.Tables[0].AcceptChanges();
                        MessageBox.Show("修改成功");
                        dgv_depart.DataSource = ds_depart.Tables[0];
                    }
                }

                #endregion
            
            }
            

        }

        /// <summary>
        /// Deletes the selected department after its own dialog and a message-box confirmation,
        /// unless checkdepart finds staff still assigned to it. Delete only marks the row Deleted.
        /// UpdateDepartment receives the DataSet with that pending deletion, and AcceptChanges then
        /// removes the row from the table.
        /// </summary>
        private void tsb_delete_Click(object sender, EventArgs e)
        {
            // No department is selected (none listed, or Load failed).
            if (dgv_depart.CurrentCell == null) return;
            if (goon == false)
            {
                Form_TwoKey1 form2key = new Form_TwoKey1();
                form2key.ShowDialog();

                if (form2key.OkORCan)
                {
                    Form_TwoKey2 form2key2 = new Form_TwoKey2();
                    form2key2.ShowDialog();

                    if (form2key2.OkORCan)
                    {
                        goon = true;
                        String[] key = { Program.UserUKSN, Program.UserRole, Program.UserCompany, Program.UserDepartment };
                        #region 删除部门

                        int index = ds_depart.Tables[0].Rows.IndexOf(((DataRowView)dgv_depart.CurrentRow.DataBoundItem).Row);
                        String DepartmentName = ds_depart.Tables[0].Rows[index][0].ToString();
                        String DepartmentNote = ds_depart.Tables[0].Rows[index][2].ToString();
                        Form_DeleteDepartment dlgDeleteDepart = new Form_DeleteDepartment(DepartmentName, DepartmentNote);
                        dlgDeleteDepart.ShowDialog();
                        // OkOrCancer false means the delete dialog was cancelled, so the grid is
                        // left as it is.
                        if (dlgDeleteDepart.OkOrCancer)
                        {
                            if (DialogResult.OK == MessageBox.Show("确认要删除该部门吗", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk))
                            {
                                // Example: one staff row whose column 5 is "HR" makes
                                // checkdepart("HR") return false. The department row is then kept,
                                // and the user is told to remove those staff first.
                                if (checkdepart(ds_depart.Tables[0].Rows[index][0].ToString()) == false)
                                {
                                    MessageBox.Show("对不起，该部门不能删除，请先删除该部门人员信息");
                                }
                                else
                                {
                                    ds_depart.Tables[0].Rows[index].Delete();
                                    this.iCofferWebService.UpdateDepartment(key, ds_depart);
                                    ds_depart.AcceptChanges();
                                    MessageBox.Show("删除成功");
                                }
                            }
                            // This runs whenever the delete dialog reported OkOrCancer, even when
                            // the message box was cancelled or the delete was refused.
                            dgv_depart.DataSource = ds_depart.Tables[0];
                        }
                        #endregion
                    }
                }
            }
            else
            {
                // Same delete sequence without the confirmation dialogs, because goon is already
                // true.
                String[] key = { Program.UserUKSN, Program.UserRole, Program.UserCompany, Program.UserDepartment };
                #region 删除部门

                int index = ds_depart.Tables[0].Rows.IndexOf(((DataRowView)dgv_depart.CurrentRow.DataBoundItem).Row);
                String DepartmentName = ds_depart.Tables[0].Rows[index][0].ToString();
                String DepartmentNote = ds_depart.Tables[0].Rows[index][2].ToString();
                Form_DeleteDepartment dlgDeleteDepart = new Form_DeleteDepartment(DepartmentName, DepartmentNote);
                dlgDeleteDepart.ShowDialog();
                if (dlgDeleteDepart.OkOrCancer)
                {
                    if (DialogResult.OK == MessageBox.Show("确认要删除该部门吗", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk))
                    {
                        // The staff check runs after both confirmations, so a refused delete is
                        // reported only once the user has confirmed twice.
                        if (checkdepart(ds_depart.Tables[0].Rows[index][0].ToString()) == false)
                        {
                            MessageBox.Show("对不起，该部门不能删除，请先删除该部门人员信息");
                        }
                        else
                        {
                            ds_depart.Tables[0].Rows[index].Delete();
                            this.iCofferWebService.UpdateDepartment(key, ds_depart);
                            ds_depart.AcceptChanges();
                            MessageBox.Show("删除成功");
                        }
                    }
                    dgv_depart.DataSource = ds_depart.Tables[0];
                }
                #endregion
            
            }

        }

        /// <summary>
        /// Exposes goon, so a caller can read after the form closes whether the confirmation step
        /// was passed, or set it beforehand.
        /// </summary>
        public bool GoOn
        {
            get { return goon; }
            set { goon = value; }
        }
    }
}
