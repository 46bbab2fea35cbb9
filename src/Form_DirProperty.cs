/*
 * Shows a folder's properties: name, location, author and creation time, plus, when built with the
 * security constructor, a tab that picks the allowed users and the administrator. The constructor
 * used fixes the mode. Load connects to the web service and fills the boxes; in security mode it
 * also loads user rows into the list and derives the parallel identifier, jobnum and label arrays,
 * which Shown and the check and combo handlers then keep current. Every edit enables Apply. Apply,
 * directly or through OK, checks the new name with the service, hands a change array to the owning
 * form and writes per-user permission rows back.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace userwebfiles
{
    public partial class Form_DirProperty : Form
    {
        /// <summary>
        /// Name, location, author and creation time, in that order, copied from the first four
        /// caller entries and shown by Load.
        /// </summary>
        private string[] DirInfo;
        /// <summary>
        /// Administrator identifier in the same form as AllowedUserList entries, passed to
        /// GetUserIdFromUksn; an empty string means no administrator.
        /// </summary>
        private string DirAdminId;
        private string tempLeaderId;
        /// <summary>
        /// Parsed from the sixth caller entry and passed to every folder-level service call.
        /// </summary>
        private int File_ID;
        /// <summary>
        /// Set only by the four-argument constructor; when false, Load drops the security tab and
        /// Apply only renames.
        /// </summary>
        private bool CanEditSecuity;
        /// <summary>
        /// Sent to the service as "1" or "0" in the last slot of the change array.
        /// </summary>
        private bool isSecurityEnabled;
        private string parentid;
        /// <summary>
        /// User rows from GetUserIdandNAME; row n backs list item n, which the check handler relies
        /// on to map a checked item back to its row.
        /// </summary>
        private DataSet ds;
        /// <summary>
        /// Index 0 holds the administrator's jobnum, compared with the list's first column, and
        /// index 1 the display name; both stay null until Shown or a handler fills them.
        /// </summary>
        private string[] AdminJobnum;
        private string[] AccessableUserList;
        /// <summary>
        /// AllowedUserList and AllowedUserId are parallel: entry i of each is the same user, first
        /// as the identifier stored in permission rows, then as the jobnum matched against the
        /// list.
        /// </summary>
        private string[] AllowedUserList;
        private string[] AllowedUserId;
        /// <summary>
        /// Combo labels of the form name(jobnum); an allowed user with no matching row leaves a
        /// null entry.
        /// </summary>
        private string[] ComboBox1Source;
        /// <summary>
        /// Created in Load, so no service call works before the form has loaded.
        /// </summary>
        private WebReference.Service iCofferService;

        /// <summary>
        /// Only applies the skin; DirInfo and the other fields stay unset.
        /// </summary>
        public Form_DirProperty()
        {
            InitializeComponent();
            this.skinEngine1.SkinFile = @"Skins\Diamond\DiamondBlue.ssk";
        }

        /// <summary>
        /// Rename-only mode: dirinfos needs at least six entries, the sixth a number for
        /// Convert.ToInt32, and canrename decides whether the name box is editable.
        /// </summary>
        public Form_DirProperty(string[] dirinfos,bool canrename)
        {
            InitializeComponent();
            this.DirInfo = new string[4];
            for (int i = 0; i < 4; i++)
            {
                this.DirInfo[i] = dirinfos[i];
            }
            this.DirAdminId = dirinfos[4];
            this.File_ID = Convert.ToInt32(dirinfos[5]);
            this.CanEditSecuity = false;
            this.tb_filename.ReadOnly = !canrename;
        }

        /// <summary>
        /// Security mode. Setting cb_access.Checked to true raises CheckedChanged, which enables
        /// Apply until Shown turns it off again. The id and label arrays are only sized here and
        /// filled in Load, and AdminJobnum gets two null slots.
        /// </summary>
        public Form_DirProperty(string[] dirinfos, bool sercuityEnabled, string[] accessableuserlist, string[] alloweduserlist)
        {
            InitializeComponent();
            this.DirInfo = new string[4];
            for (int i = 0; i < 4; i++)
            {
                this.DirInfo[i] = dirinfos[i];
            }
            this.DirAdminId = dirinfos[4];
            this.File_ID = Convert.ToInt32(dirinfos[5]);
            this.CanEditSecuity = true;
            this.tb_filename.ReadOnly = false;
            this.isSecurityEnabled = sercuityEnabled;
            cb_access.Checked = isSecurityEnabled;
            panel1.Enabled = isSecurityEnabled;
            this.AccessableUserList = accessableuserlist;
            this.AllowedUserList = alloweduserlist;
            this.AllowedUserId = new string[alloweduserlist.Length];
            this.ComboBox1Source = new string[alloweduserlist.Length];
            this.AdminJobnum = new string[2];
        }

        /// <summary>
        /// Read by both Apply branches as the first argument to CheckName.
        /// </summary>
        public string ParentID
        {
            get { return parentid; }
            set { parentid = value; }
        }

        public void SetCancelBtnDisable()
        {
            this.btn_Cancel.Enabled = false;
        }

        /// <summary>
        /// Layout for the native shell file-info record; the fixed 260- and 80-character strings
        /// match its inline buffers, and Marshal.SizeOf of it is the size GetIcon passes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct SHFILEINFO
        {
            public IntPtr hIcon;
            public int iIcon;
            public uint dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        }

        class NativeMethods
        {
            public const uint SHGFI_ICON = 0x100;
            public const uint SHGFI_LARGEICON = 0x0;
            public const uint SHGFI_SMALLICON = 0x1;
            public const uint SHGFI_USEFILEATTRIBUTES = 0x10;

            [DllImport("Shell32.dll", CharSet = CharSet.Auto, SetLastError = true)]
            public static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbFileInfo, uint uFlags);
            [DllImport("User32.dll")]
            public static extern int DestroyIcon(IntPtr hIcon); //删除对象来清理内存，预防内存泄漏
            [DllImport("Shell32.dll", EntryPoint = "ExtractIcon")]
            public static extern IntPtr ExtractIcon(IntPtr h, string strx, int ii);
        }

        private void Form_DirProperty_Load(object sender, EventArgs e)
        {
            this.iCofferService = new WebReference.Service();
            iCofferService.Url = @"http://" + Program.Url + ":8888/companyService/Service.asmx";
            this.tb_filename.Text = DirInfo[0];
            this.tb_location.Text = DirInfo[1];
            this.tb_author.Text = DirInfo[2];
            this.tb_createtime.Text = DirInfo[3];
            //读入文件夹访问权限信息
            if (CanEditSecuity)
            {
                // Kept so the list passed to the constructor can be restored once the list checks
                // below have run.
                string[] oldAllowedUserList = AllowedUserList;
                this.tempLeaderId = DirAdminId;
                string[] str = null;
                try
                {
                    // On failure the message is shown and Load ends early, leaving the list, combo
                    // and picture box empty.
                    ds = iCofferService.GetUserIdandNAME(AccessableUserList);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                    return;
                }
                lv_UserList.View = View.Details;
                lv_UserList.GridLines = true;
                str = new string[4];
                ListViewItem item;
                // Items are added in row order and nothing sorts them, so an item's index equals
                // its row index in ds.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    str[0] = dr["USER_JOBNUM"].ToString();
                    str[1] = dr["USER_NAME"].ToString();
                    str[2] = dr["USER_SEX"].ToString();
                    str[3] = dr["DEPARTMENT_NAME"].ToString();
                    
                    item = new ListViewItem(str,0);
                    lv_UserList.Items.Add(item);
                }
                // For each allowed identifier, the row whose second column matches supplies the
                // jobnum and label; a row (200, U7, X) with U7 allowed gives id 200 and label
                // X(200).
                for (int i = 0; i < AllowedUserList.Length; i++)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        if (dr[1].ToString().Equals(AllowedUserList[i]))
                        {
                            AllowedUserId[i] = dr[0].ToString();
                            ComboBox1Source[i] = dr[2].ToString() + "(" + AllowedUserId[i] + ")";
                        }
                    }
                }
                // SetSelectedUsers checks list items. Under Mono each check raises
                // listView1_ItemChecked here, before Shown has filled AdminJobnum, and the null
                // jobnum then breaks the combo's data source, so the handler is detached meanwhile.
                // Both arrays are put back afterwards so the values passed to the constructor stay
                // in force.
                string[] temp = AllowedUserId;
                this.lv_UserList.ItemChecked -= this.listView1_ItemChecked;
                this.SetSelectedUsers(temp);
                this.lv_UserList.ItemChecked += this.listView1_ItemChecked;
                AllowedUserId = temp;
                AllowedUserList = oldAllowedUserList;
                this.comboBox1.DataSource = this.ComboBox1Source;
            }
            else
            {
                // The Normal page was added to the tab control first, so index 1 is the security
                // page.
                this.tabControl1.TabPages.RemoveAt(1);
            }
            // Icon index 3 of the system shell library is extracted; its native handle is already
            // freed inside myExtractIcon.
            Icon fileIcon = myExtractIcon(@"%SystemRoot%\system32\shell32.dll", 3);
            this.pictureBox1.Image = fileIcon.ToBitmap();
        }

        private void Form_DirProperty_Shown(object sender, EventArgs e)
        {
            if (CanEditSecuity)
            {
                // GetUserIdFromUksn yields the jobnum at index 0 and the name at index 1, rebuilt
                // into the same name(jobnum) form as the combo entries.
                if (DirAdminId != "")
                {
                    AdminJobnum = iCofferService.GetUserIdFromUksn(DirAdminId, Program.UserCompany);
                    string textstr = AdminJobnum[1] + "(" + AdminJobnum[0] + ")";
                    this.comboBox1.Text = textstr;
                }
                else
                {
                    this.comboBox1.Text = DirAdminId;
                }
            }
            // Filling the text boxes and the constructor's check box already raised handlers that
            // enable Apply, so it is reset to reflect only the user's own edits.
            this.btn_Apply.Enabled = false;
        }

        /// <summary>
        /// Checks every list item whose first column equals one of the given jobnums; null input
        /// does nothing and a duplicate just re-checks the same item.
        /// </summary>
        private void SetSelectedUsers(string[] selectedusers)
        {
            if (selectedusers != null)
            {
                foreach (string user in selectedusers)
                {
                    foreach (ListViewItem item in this.lv_UserList.Items)
                    {
                        if (item.SubItems[0].Text == user)
                        {
                            item.Checked = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The flags are SHGFI_ICON with SHGFI_LARGEICON or SHGFI_SMALLICON, plus
        /// SHGFI_USEFILEATTRIBUTES, the NativeMethods constants written as numbers. The icon is
        /// cloned so the managed copy outlives the native handle destroyed before returning; a
        /// failed clone shows the error and returns null.
        /// </summary>
        static Icon GetIcon(string fileName, bool isLargeIcon)
        {
            SHFILEINFO info = new SHFILEINFO();
            if (isLargeIcon)
                NativeMethods.SHGetFileInfo(fileName, 0, ref info, (uint)Marshal.SizeOf(info), 0x000000100 | 0x000000000 | 0x00000010);
            else
                NativeMethods.SHGetFileInfo(fileName, 0, ref info, (uint)Marshal.SizeOf(info), 0x000000100 | 0x000000001 | 0x00000010);
            Icon icon;
            try
            {
                icon = Icon.FromHandle(info.hIcon).Clone() as Icon;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
                return null;
            }
            NativeMethods.DestroyIcon(info.hIcon);
            return icon;
        }

        /// <summary>
        /// Extracts icon iIndex from FileName; a zero handle or an exception gives null, the
        /// exception after a message box. The clone is taken before DestroyIcon frees the handle.
        /// </summary>
        protected virtual Icon myExtractIcon(string FileName,int iIndex)
        {
            try
            {
                IntPtr pIcon = NativeMethods.ExtractIcon(Handle,FileName,iIndex);
                if (pIcon!= System.IntPtr.Zero)
                { 
                    Icon icon = Icon.FromHandle(pIcon).Clone() as Icon;
                    NativeMethods.DestroyIcon(pIcon);
                    return icon;
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message, "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Hand); 
            }
            return null;
        }

        /// <summary>
        /// Appends the file's icon to imageList, with the small-icon flag when tf is false; a
        /// non-positive return from SHGetFileInfo adds nothing.
        /// </summary>
        protected virtual void SetIcon(ImageList imageList, string FileName, bool tf)
        {
            //这个函数的作用是获取文件的图标并添加该图标到ImageList集合中
            SHFILEINFO sh = new SHFILEINFO();

            if (tf == true)
            {
                int v = (int)NativeMethods.SHGetFileInfo(FileName, 0, ref sh, 100, 0x4000 | 0x000000100);

                try
                {
                    if (v > 0)
                    {
                        Icon icon = Icon.FromHandle(sh.hIcon);

                        imageList.Images.Add(icon);
                        NativeMethods.DestroyIcon(sh.hIcon);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            else
            {
                int v = (int)NativeMethods.SHGetFileInfo(FileName, 0, ref sh, 100, 0x000000001 | 0x000000100);

                try
                {
                    if (v > 0)
                    {
                        Icon icon = Icon.FromHandle(sh.hIcon);

                        imageList.Images.Add(icon);
                        NativeMethods.DestroyIcon(sh.hIcon);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Public route to myExtractIcon, with the same null results.
        /// </summary>
        public Icon getdirIcon(string FileName, int iIndex)
        {
            Icon icon = myExtractIcon(FileName,iIndex);
            return icon;
        }

        private void btn_Apply_Click(object sender, EventArgs e)
        {
            // Disabled first; each refusal below re-enables it so OK keeps the form open, while a
            // completed or failed save leaves it off.
            this.btn_Apply.Enabled = false;
            if (CanEditSecuity)
            {
                string[] changeinfo = new string[4];
                changeinfo[0] = this.tb_filename.Text;
                string[] temp;
                int i;
                // Example: text X(200) splits on '(' into X and 200), then on ')' into 200, and
                // the AllowedUserId entry equal to 200 picks the identifier at the same index;
                // with no match changeinfo[1] stays null.
                if (this.comboBox1.Text != "")
                {
                    temp = this.comboBox1.Text.Split('(');
                    temp = temp[1].Split(')');
                    for (i = 0; i < AllowedUserId.Length; i++)
                    {
                        if (AllowedUserId[i].Equals(temp[0]))
                        {
                            changeinfo[1] = AllowedUserList[i];
                        }
                    }
                }
                else
                {
                    changeinfo[1] = "";
                }
                // Allowed identifiers joined with '*'; U7 and U9 give U7*U9.
                changeinfo[2] = string.Join("*", AllowedUserList); ;
                changeinfo[3] = isSecurityEnabled ? "1" : "0";

                // A name holding any character CheckInvalidChar lists is refused before the
                // service is asked.
                if (CheckInvalidChar(changeinfo[0]))
                {
                    MessageBox.Show("文件名中不能包含特殊字符！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.btn_Apply.Enabled = true;
                    return;
                }
                bool isexist = this.iCofferService.CheckName(parentid, changeinfo[0], File_ID.ToString(), "0");
                if (isexist)
                {
                    MessageBox.Show("文件夹 " + changeinfo[0] + " 已经存在，请重新命名", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.btn_Apply.Enabled = true;
                    return;
                }

                // The owner must be a webFiles form; it receives the change array.
                webFiles wf = (webFiles)this.Owner;
                wf.NewDifInfo = changeinfo;

                // This local ds shadows the field, so the user rows behind the list stay
                // untouched.
                DataSet ds = new DataSet();
                ds = this.iCofferService.GetUsersPowerToFileOrDir(File_ID);
                string tempstr;
                // Rows for users no longer allowed are marked deleted; membership is an exact
                // entry match through Array.IndexOf.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    tempstr = dr["USER_UKSN"].ToString();
                    if (Array.IndexOf(this.AllowedUserList, tempstr) < 0)
                    {
                        dr.Delete();
                    }
                }
                DataRow[] OldData;
                DataRow NewRow;
                foreach (string item in this.AllowedUserList)
                {
                    // Quotes are doubled for the DataTable filter syntax; an allowed user without
                    // a row gets one with an empty third column and four false flags.
                    OldData = ds.Tables[0].Select("USER_UKSN = '" + item.Replace("'", "''") + "'");
                    if (OldData.Length <= 0)
                    {
                        NewRow = ds.Tables[0].NewRow();
                        NewRow["FILE_ID"] = this.File_ID;
                        NewRow["USER_UKSN"] = item;
                        NewRow[2] = "";
                        NewRow[3] = false;
                        NewRow[4] = false;
                        NewRow[5] = false;
                        NewRow[6] = false;
                        ds.Tables[0].Rows.Add(NewRow);
                    }
                }
                string result;
                try
                {
                    result = this.iCofferService.UpdateUsersPowerToFileOrDir(File_ID, ds);
                }
                catch (Exception ex)
                {
                    result = ex.ToString();
                }
                // The service returns "0" on success; any other text, including a caught
                // exception's, shows one message while Apply stays disabled.
                if (result != "0")
                {
                    MessageBox.Show("部分信息未能正确保存，请稍后重试。");
                }
                return;
            }
            else
            {
                // Without rename rights nothing is saved and Apply stays disabled.
                if (tb_filename.ReadOnly) return;
                string[] changeinfo = new string[1];
                changeinfo[0] = this.tb_filename.Text;
                bool isexist = this.iCofferService.CheckName(parentid, changeinfo[0], File_ID.ToString(), "1");
                if (isexist)
                {
                    MessageBox.Show("文件夹 " + changeinfo[0] + " 已经存在，请重新命名", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.btn_Apply.Enabled = true;
                    return;
                }
                webFiles wf = (webFiles)this.Owner;
                wf.NewDifInfo = changeinfo;
            }
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Saves through Apply only when there are pending edits; otherwise it just closes.
        /// </summary>
        private void btn_OK_Click(object sender, EventArgs e)
        {
            if (this.btn_Apply.Enabled)
            {
                this.btn_Apply_Click(sender, e);
                // A refused name leaves Apply enabled, and the form open for the edits.
                if (this.btn_Apply.Enabled) return;
            }
            this.Close();
        }

        private void btn_Advance_Click(object sender, EventArgs e)
        {
            // At least one allowed user is needed before rows are saved and the detailed dialog
            // opens.
            if (AllowedUserList.Length == 0)
            {
                MessageBox.Show("至少要选择一个用户可以访问该文件夹！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            DataSet ds = new DataSet();
            try
            {
                ds = this.iCofferService.GetUsersPowerToFileOrDir(File_ID);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            string allowstr = string.Join("*", this.AllowedUserList);
            string tempstr;
            // A row is kept when its identifier occurs anywhere in the '*'-joined allowed string.
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                tempstr = dr["USER_UKSN"].ToString();
                if (!allowstr.Contains(tempstr))
                {
                    dr.Delete();
                }
            }
            DataRow[] OldData;
            DataRow NewRow;
            foreach (string item in this.AllowedUserList)
            {
                OldData = ds.Tables[0].Select("USER_UKSN = '" + item.Replace("'", "''") + "'");
                if (OldData.Length <= 0)
                {
                    NewRow = ds.Tables[0].NewRow();
                    NewRow["FILE_ID"] = this.File_ID;
                    NewRow["USER_UKSN"] = item;
                    NewRow[2] = "";
                    NewRow[3] = false;
                    NewRow[4] = false;
                    NewRow[5] = false;
                    NewRow[6] = false;
                    ds.Tables[0].Rows.Add(NewRow);
                }
            }
            // Starts at "0", so only a non-zero reply or a caught exception stops the dialog from
            // opening.
            string temp = "0";
            try
            {
                temp = this.iCofferService.UpdateUsersPowerToFileOrDir(File_ID, ds);
            }
            catch (Exception ex)
            {
                temp = ex.ToString();
            }
            if (temp != "0")
            {
                MessageBox.Show(temp, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Accepting changes drops the deleted rows and marks added ones unchanged, so the
            // dialog receives the saved state with no pending edits.
            ds.Tables[0].AcceptChanges();
            Form_AdvanceSetting f1 = new Form_AdvanceSetting(File_ID, DirAdminId, AdminJobnum[0], AllowedUserList, AllowedUserId, ds);
            f1.Owner = this;
            f1.ShowDialog();
            return;
        }

        /// <summary>
        /// Turning access control on or off enables the user panel to match and marks the form as
        /// edited.
        /// </summary>
        private void cb_access_CheckedChanged(object sender, EventArgs e)
        {
            this.panel1.Enabled = this.cb_access.Checked;
            this.isSecurityEnabled = this.cb_access.Checked;
            this.btn_Apply.Enabled = true;
        }

        private void tb_filename_TextChanged(object sender, EventArgs e)
        {
            this.btn_Apply.Enabled = true;
        }

        /// <summary>
        /// Takes the jobnum between the parentheses of the chosen label and makes the identifier at
        /// the matching AllowedUserId index the administrator; AdminJobnum[1] is left as it was.
        /// </summary>
        private void comboBox1_SelectedValueChanged(object sender, EventArgs e)
        {
            string temp = this.comboBox1.Text;
            string[] temp1;
            temp1 = temp.Split('(');
            // An empty text (no administrator) holds no jobnum.
            if (temp1.Length < 2) return;
            temp1 = temp1[1].Split(')');
            AdminJobnum[0] = temp1[0];
            for (int i = 0; i < AllowedUserId.Length; i++)
            {
                if (AllowedUserId[i] == AdminJobnum[0])
                {
                    DirAdminId = AllowedUserList[i];
                }
            }
            this.btn_Apply.Enabled = true;
        }

        /// <summary>
        /// Rebuilds the parallel allowed lists from scratch on every check change. The
        /// administrator, when set, comes first and stays even if unchecked, and the
        /// administrator's own checked row is skipped so it is not added twice. Example: admin U9
        /// with jobnum 100 and checked rows 100 and 200 give ids 100, 200 and identifiers U9 and
        /// row 200's identifier.
        /// </summary>
        private void listView1_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            ArrayList newList = new ArrayList();
            ArrayList newItem = new ArrayList();
            if (DirAdminId != "")
            {
               
                newItem.Add(DirAdminId);
                newList.Add(AdminJobnum[0]);
            }
            int loc;
            foreach (ListViewItem item in this.lv_UserList.CheckedItems)
            {
                if (!item.SubItems[0].Text.ToString().Equals(AdminJobnum[0]))
                {
                    // The item index doubles as the row index in ds, from the order in which Load
                    // added them.
                    loc = this.lv_UserList.Items.IndexOf(item);
                    newList.Add(this.ds.Tables[0].Rows[loc][0].ToString());
                    newItem.Add(this.ds.Tables[0].Rows[loc][1].ToString());
                }

            }
            // With no administrator and nothing checked, the previous arrays and combo source are
            // kept.
            if (newList.Count != 0)
            {
                this.AllowedUserId = (string[])newList.ToArray(typeof(string));
                this.AllowedUserList = (string[])newItem.ToArray(typeof(string));
                string[] temp = new string[this.AllowedUserList.Length];
                for (int i = 0; i < AllowedUserList.Length; i++)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        if (dr[0].ToString().Equals(AllowedUserId[i]))
                        {
                            temp[i] = dr[2].ToString() + "(" + AllowedUserId[i] + ")";
                        }
                    }
                }
                // Replacing the data source can move the combo's selection, so the administrator's
                // label is fetched again below and written back.
                this.comboBox1.DataSource = temp;
            }

            if (DirAdminId != "")
            {
                AdminJobnum = this.iCofferService.GetUserIdFromUksn(DirAdminId, Program.UserCompany);
                string textstr = AdminJobnum[1] + "(" + AdminJobnum[0] + ")";
                this.comboBox1.Text = textstr;
            }
            else
            {
                this.comboBox1.Text = DirAdminId;
            }
            this.btn_Apply.Enabled = true;
        }

        /// <summary>
        /// True when the name holds a backslash, double or single quote, asterisk, question mark,
        /// slash, colon, bar, less-than or greater-than; a/b gives true.
        /// </summary>
        private bool CheckInvalidChar(string testStr)
        {
            if (testStr.Contains("\\") || testStr.Contains("\"") || testStr.Contains("'") || testStr.Contains("*") || testStr.Contains("?") || testStr.Contains("/")
                    || testStr.Contains(":") || testStr.Contains("|") || testStr.Contains("<") || testStr.Contains(">"))
            {
                return true;
            }
            return false;
        }   

    }
}
