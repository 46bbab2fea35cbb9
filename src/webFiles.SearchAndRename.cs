/*
 * Searching and renaming for the file-browser form. A search filters the in-memory file table
 * (ds_AllFileList) by name, company, creation date, extension and size. For users whose first
 * web-service flag is false, it then drops protected rows they are not listed on, checking up the
 * parent chain with isParentAcl and ParentIsProtected. The same partial class also handles these
 * actions: queueing a download without decryption into the transfer table (ds_TempSet),
 * right-click selection, pausing transfers on exit, idle locking, and renaming files through the
 * web service or on local disk. Most handlers read shared form state such as selectedNode,
 * selectedNodePath and the grid's selected row, so they assume a tree node and a grid row are
 * already selected.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Web;
using System.Web.Services;
using userwebfiles.WebReference;
using System.IO;
using CLIENTCERTCONTROLLib;
using System.Management;
using Microsoft.Win32;

namespace userwebfiles
{
    public partial class webFiles : Form
    {
        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted literal of a DataTable.Select
        /// expression, for example O'Brien becomes O''Brien. Null is returned unchanged.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Makes a value usable inside a LIKE pattern: each wildcard or bracket character is
        /// wrapped in brackets so it matches literally, and quotes are doubled. For example, 50%[a]
        /// becomes 50[%][[]a[]]. Null is returned unchanged.
        /// </summary>
        private static string EscapeLikeValue(string value)
        {
            if (value == null)
            {
                return null;
            }
            StringBuilder sb = new StringBuilder();
            foreach (char c in value)
            {
                if (c == '[' || c == ']' || c == '*' || c == '%')
                {
                    sb.Append('[').Append(c).Append(']');
                }
                else if (c == '\'')
                {
                    sb.Append("''");
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Runs in simple mode when the advanced toolbar is hidden, matching only by name, and in
        /// advanced mode otherwise, combining every filter. Each path copies matches into a clone
        /// of the master table, so later row removals never touch ds_AllFileList.
        /// </summary>
        private void tsbt_search_Click(object sender, EventArgs e)
        {
            // Only the first flag is read here. When it is false, the access filtering below runs
            // on the matches.
            bool[] power = iCofferWebService.GetiCofferInfo(Program.UserUKSN);
            ///什么都不输入的时候，按回车键或者点搜索按钮
            if (!toolStrip_SearchAdvanced.Visible)
            {
                // The placeholder text still in the box, with no stored SearchKey, means there is
                // nothing to search for.
                if (tscb_search.Text == "请输入关键字" && this.SearchKey == "")
                {
                    MessageBox.Show("请输入搜索关键字");
                    return;
                }

                // Text typed over the placeholder is used as the keyword. Otherwise the search
                // falls back to this.SearchKey.
                if (tscb_search.Text != "请输入关键字")
                {
                    DataTable ft = new DataTable();
                    DataRow[] result;
                    ///查找符合条件的所有文件的集合
                    result = ds_AllFileList.Tables[0].Select("FILENAME like'%" + EscapeLikeValue(tscb_search.Text) + "%'and COMPANY_NAME ='" + EscapeFilterValue(Program.UserCompany) + "'and FILE_TYPE='1'");
                    // Clone copies only the schema, so ImportRow adds independent copies of the
                    // matched rows.
                    ft = ds_AllFileList.Tables[0].Clone();
                    for (int i = 0; i < result.Length; i++)
                    {
                        ft.ImportRow(result[i]);
                    }
                    if (ft.Rows.Count == 0)
                    {
                        MessageBox.Show("对不起，没有找到你要搜索的文件");
                        return;
                    }
                    // Access rule, checked row by row. A row whose column 11 flag is true stays if
                    // the user's serial appears in its '*'-separated column 10 list, or else in an
                    // ancestor's list. A row whose flag is false stays if no ancestor is flagged,
                    // and otherwise only if an ancestor lists the user. For example, list A*B*C
                    // with user B splits to three entries, and IndexOf returns 1, so the row
                    // stays.
                    if (power[0] == false)
                    {
                        for (int k = 0; k < ft.Rows.Count; k++)
                        {
                            if (Convert.ToBoolean(ft.Rows[k][11]) == true)
                            {
                                if (Array.IndexOf(ft.Rows[k][10].ToString().Split('*'), Program.UserUKSN) >= 0)
                                {
                                    continue;
                                }
                                else
                                {
                                    if (isParentAcl(ft.Rows[k][0].ToString(), ds_AllFileList) == false)
                                    {
                                        ft.Rows.Remove(ft.Rows[k]);
                                        // Remove shifts later rows up by one. Stepping k back
                                        // makes the next row land on the same index instead of
                                        // being skipped.
                                        k--;
                                    }
                                }
                            }
                            else
                            {
                                if (ParentIsProtected(ft.Rows[k][0].ToString(), ds_AllFileList) == false)
                                {
                                    continue;
                                }
                                else
                                {
                                    if (isParentAcl(ft.Rows[k][0].ToString(), ds_AllFileList) == false)
                                    {
                                        ft.Rows.Remove(ft.Rows[k]);
                                        k--;
                                    }
                                }
                            }
                        }
                    }
                    dgv_FileList.DataSource = ft;
                }
                else
                {
                    DataTable dt = new DataTable();
                    // Same search and access filtering as the branch above, but keyed on the
                    // stored SearchKey.
                    DataRow[] matches;
                    ///查找符合条件的所有文件的集合
                    matches = ds_AllFileList.Tables[0].Select("FILENAME like'%" + EscapeLikeValue(this.SearchKey) + "%'and COMPANY_NAME ='" + EscapeFilterValue(Program.UserCompany) + "'and FILE_TYPE='1'");
                    dt = ds_AllFileList.Tables[0].Clone();
                    for (int i = 0; i < matches.Length; i++)
                    {
                        dt.ImportRow(matches[i]);
                    }
                    if (dt.Rows.Count == 0)
                    {
                        MessageBox.Show("对不起，没有找到你要搜索的文件");
                        return;
                    }
                    if (power[0] == false)
                    {
                        for (int k = 0; k < dt.Rows.Count; k++)
                        {
                            if (Convert.ToBoolean(dt.Rows[k][11]) == true)
                            {
                                if (Array.IndexOf(dt.Rows[k][10].ToString().Split('*'), Program.UserUKSN) >= 0)
                                {
                                    continue;
                                }
                                else
                                {
                                    if (isParentAcl(dt.Rows[k][0].ToString(), ds_AllFileList) == false)
                                    {
                                        dt.Rows.Remove(dt.Rows[k]);
                                        k--;
                                    }
                                }
                            }
                            else
                            {
                                if (ParentIsProtected(dt.Rows[k][0].ToString(), ds_AllFileList) == false)
                                {
                                    continue;
                                }
                                else
                                {
                                    if (isParentAcl(dt.Rows[k][0].ToString(), ds_AllFileList) == false)
                                    {
                                        dt.Rows.Remove(dt.Rows[k]);
                                        k--;
                                    }
                                }
                            }
                        }
                    }
                    dgv_FileList.DataSource = dt;
                }
            }
            else
            {
                // Index 0 in the date and size boxes means no limit. The search is refused only
                // when every box is at its empty or default state.
                if (tscb_search.Text == "请输入关键字" && tscb_AdSearchKey.Text == "" && tscb_FileType.Text == "" && tscb_CreateTime.SelectedIndex == 0 && tscb_FileSize.SelectedIndex == 0)
                {
                    MessageBox.Show("请输入关键字");
                    return;
                }
                DataTable nameMatches = new DataTable();
                DataTable results = new DataTable();
                string SearchString = null;
                // The advanced keyword takes precedence over the main search box. When both are
                // empty, every file of the company matches.
                if (tscb_AdSearchKey.Text == "")
                {
                    if (tscb_search.Text == "请输入关键字" || tscb_search.Text == "")
                    {
                        SearchString = "COMPANY_NAME ='" + EscapeFilterValue(Program.UserCompany) + "'and FILE_TYPE='1'";
                    }
                    else
                    {
                        SearchString = "FILENAME LIKE '%" + EscapeLikeValue(tscb_search.Text) + "%'and COMPANY_NAME ='" + EscapeFilterValue(Program.UserCompany) + "'and FILE_TYPE='1'";
                    }
                }
                else
                {
                    SearchString = "FILENAME LIKE '%" + EscapeLikeValue(tscb_AdSearchKey.Text) + "%'and COMPANY_NAME ='" + EscapeFilterValue(Program.UserCompany) + "'and FILE_TYPE='1'";
                }
                //搜索文件表
                DataRow[] rows = ds_AllFileList.Tables[0].Select(SearchString);
                //复制搜索关键字指定的表结构,然后把搜索结果拷贝到nameMatches
                nameMatches = ds_AllFileList.Tables[0].Clone();
                for (int i = 0; i < rows.Length; i++)
                {
                    nameMatches.ImportRow(rows[i]);
                }
                ///根据创建时间查找
                if (tscb_CreateTime.SelectedIndex == 0)
                {
                    SearchString = "";
                }
                else
                {
                    // Index 1 keeps the last 7 days, 2 the last calendar month, and 3 the last
                    // year. Any other index leaves the handler without touching the grid.
                    int index = tscb_CreateTime.SelectedIndex;

                    DateTime datetime = new DateTime();
                    switch (index)
                    {
                        case 1:
                            datetime = DateTime.Now.AddDays(-7);
                            break;
                        case 2:
                            datetime = DateTime.Now.AddMonths(-1);
                            break;
                        case 3:
                            datetime = DateTime.Now.AddYears(-1);
                            break;
                        default:
                            return;
                    }
                    // Only rows created strictly after the cutoff survive. A file created exactly
                    // at the cutoff is dropped.
                    SearchString = string.Format("CREATE_TIME >'{0}'", datetime.ToString());
                }

                // The date filter runs over the name matches, so the two criteria combine.
                rows = nameMatches.Select(SearchString);
                results = ds_AllFileList.Tables[0].Clone();
                for (int i = 0; i < rows.Length; i++)
                {
                    results.ImportRow(rows[i]);
                }
                ///根据类型查找.
                if (tscb_FileType.Text != "")
                {
                    // a tracks the shrinking row count. It is decremented together with i on each
                    // removal, so the loop stops at the real end of the table.
                    int a = results.Rows.Count;
                    for (int i = 0; i < a; i++)
                    {
                        // Column 1 holds the file name. GetExtension keeps the leading dot, so
                        // report.docx gives .docx, and the type box must contain .docx, matched
                        // exactly and case-sensitively. Names without an extension give an empty
                        // string and are removed.
                        string typename = Path.GetExtension(results.Rows[i][1].ToString());
                        if (!typename.Equals(tscb_FileType.Text))
                        {
                            results.Rows.Remove(results.Rows[i]);
                            i--;
                            a--;
                        }
                    }
                }
                ///根据文件大小查找
                if (tscb_FileSize.SelectedIndex != 0)
                {
                    // Column 2 holds the size in bytes. Rows whose size cell is the
                    // unfinished-upload marker are never removed by size. Any other non-numeric
                    // text makes Convert.ToInt64 throw.
                    int a = results.Rows.Count;
                    switch (tscb_FileSize.SelectedIndex)
                    {
                        case 1:
                            for (int i = 0; i < a; i++)
                            {
                                if (results.Rows[i][2].ToString() != "未完成")
                                {
                                    long filesize = Convert.ToInt64(results.Rows[i][2]);
                                    // Index 1 keeps files up to 100 KB, which is 102,400 bytes.
                                    if (filesize > 100 * 1024)
                                    {
                                        results.Rows.Remove(results.Rows[i]);
                                        i--;
                                        a--;
                                    }
                                }
                            }
                            break;
                        // Index 2 keeps files up to 10 MB, which is 10,485,760 bytes.
                        case 2:
                            for (int i = 0; i < a; i++)
                            {
                                if (results.Rows[i][2].ToString() != "未完成")
                                {
                                    long filesize = Convert.ToInt64(results.Rows[i][2]);
                                    if (filesize > 10 * 1024 * 1024)
                                    {
                                        results.Rows.Remove(results.Rows[i]);
                                        i--;
                                        a--;
                                    }
                                }
                            }
                            break;
                        // Index 3 keeps files of 10 MB or more. A file of exactly 10,485,760 bytes
                        // therefore passes both index 2 and index 3.
                        case 3:
                            for (int i = 0; i < a; i++)
                            {
                                if (results.Rows[i][2].ToString() != "未完成")
                                {
                                    long filesize = Convert.ToInt64(results.Rows[i][2]);
                                    if (filesize < 10 * 1024 * 1024)
                                    {
                                        results.Rows.Remove(results.Rows[i]);
                                        i--;
                                        a--;
                                    }
                                }
                            }
                            break;
                        default:
                            return;
                    }
                }
                // This emptiness check runs before the access filtering, so the access filtering
                // can still leave the bound grid empty.
                if (results.Rows.Count == 0)
                {
                    MessageBox.Show("对不起，没有找到你要搜索的文件");
                    return;
                }
                // Same access rule as in simple mode, applied to the combined results.
                if (power[0] == false)
                {
                    for (int k = 0; k < results.Rows.Count; k++)
                    {
                        if (Convert.ToBoolean(results.Rows[k][11]) == true)
                        {
                            if (Array.IndexOf(results.Rows[k][10].ToString().Split('*'), Program.UserUKSN) >= 0)
                            {
                                continue;
                            }
                            else
                            {
                                if (isParentAcl(results.Rows[k][0].ToString(), ds_AllFileList) == false)
                                {
                                    results.Rows.Remove(results.Rows[k]);
                                    k--;
                                }
                            }
                        }
                        else
                        {
                            if (ParentIsProtected(results.Rows[k][0].ToString(), ds_AllFileList) == false)
                            {
                                continue;
                            }
                            else
                            {
                                if (isParentAcl(results.Rows[k][0].ToString(), ds_AllFileList) == false)
                                {
                                    results.Rows.Remove(results.Rows[k]);
                                    k--;
                                }
                            }
                        }
                    }
                }
                // Tests the name matches, not the final results.
                if (nameMatches.Rows.Count == 0)
                {
                    MessageBox.Show("对不起，没有找到你要搜索的文件");
                    return;
                }
                // Columns 0 and 5 through 12 hold ids, flags and ACL data. They are hidden after
                // the result is bound, because binding rebuilds the columns.
                dgv_FileList.DataSource = results;
                dgv_FileList.Columns[0].Visible = false;
                dgv_FileList.Columns[5].Visible = false;
                dgv_FileList.Columns[6].Visible = false;
                dgv_FileList.Columns[7].Visible = false;
                dgv_FileList.Columns[8].Visible = false;
                dgv_FileList.Columns[9].Visible = false;
                dgv_FileList.Columns[10].Visible = false;
                dgv_FileList.Columns[11].Visible = false;
                dgv_FileList.Columns[12].Visible = false;
            }

        }

        /// <summary>
        /// Enter in the advanced keyword box runs the same search as the toolbar button.
        /// </summary>
        private void tscb_AdSearchKey_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                tsbt_search_Click(sender, e);
            }
        }

        /// <summary>
        /// Enter in the file-type box also triggers the search.
        /// </summary>
        private void tscb_FileType_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                tsbt_search_Click(sender, e);
            }
        }

        /// <summary>
        /// Enter in the main box searches only when the box is non-empty. The placeholder text
        /// counts as non-empty and reaches the placeholder check in tsbt_search_Click.
        /// </summary>
        private void tscb_search_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (tscb_search.Text != "")
                {
                    tsbt_search_Click(sender, e);
                }
                else
                {
                    MessageBox.Show("请输入搜索关键字");
                }
            }
        }

        /// <summary>
        /// Walks up from the file's parent, via GetParentID and then column 7 of each ancestor,
        /// until the id "0" is reached. It returns true at the first ancestor whose '*'-separated
        /// column 10 list contains the user's serial. The file's own row is not checked. For
        /// example, file 42 with parent 7, whose parent is 3, whose parent is 0, checks 7 and then
        /// 3. Rows.Find needs a primary key on table 0 that takes an int id.
        /// </summary>
        private bool isParentAcl(string fileid, DataSet ds)
        {
            object id = Convert.ToInt32(fileid);
            DataRow row = null;
            string parentId = GetParentID(fileid);
            while (parentId != "0")
            {
                // The id is boxed as int to match the key column's type for Rows.Find.
                id = Convert.ToInt32(parentId);
                row = ds.Tables[0].Rows.Find(id);
                if (Array.IndexOf(row[10].ToString().Split('*'), Program.UserUKSN) >= 0)
                {
                    return true;
                }
                parentId = row[7].ToString();
            }
            return false;
        }

        private void tscb_CreateTime_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Shows a "not supported in this test build" message and does nothing else.
        /// </summary>
        private void 上传ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            MessageBox.Show("对不起，内测版暂不支持该功能");
        }

        private void 搜索ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show("对不起，内测版暂不支持该功能");
        }

        private void 上传ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show("对不起，内测版暂不支持该功能");
        }

        private void dgv_FileList_SelectionChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Root-level nodes (Level 0) and untagged nodes are never checked. A deeper node whose
        /// directory fails CanAccessDir is collapsed again. canExpand is then set true, which makes
        /// this handler skip later expansions while it stays true.
        /// </summary>
        private void fileTreeView_AfterExpand(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Tag != null && canExpand == false)
            {
                // BeginUpdate and EndUpdate suppress tree redraws while a node may be collapsed.
                fileTreeView.BeginUpdate();
                int Level_Num = e.Node.Level;
                if (Level_Num > 0)
                {
                    bool a = CanAccessDir(e.Node.Tag.ToString());
                    if (a == false)
                    {
                        e.Node.Collapse();
                        canExpand = true;
                    }
                }
                fileTreeView.EndUpdate();
            }
        }

        /// <summary>
        /// Queues a download that saves the stored file without decrypting it. It clears the
        /// transfer arrays and the cut flag, refuses folders, asks for a target path, then adds a
        /// row to the transfer table and asks for a worker. It assumes a grid row is selected,
        /// since SelectedRows[0] is read directly.
        /// </summary>
        private void 不解密下载ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            netFilesNameArray = null;
            netFilesPathArray = null;
            fileSizeArray = null;
            DownfileSizeArray = null;
            isCut = false;
            GC.Collect();

            // Column 5 holds the type, and "0" marks a folder.
            string filetype = dgv_FileList.SelectedRows[0].Cells[5].Value.ToString();
            if (filetype == "0")
            {
                MessageBox.Show("对不起，暂不支持文件夹下载");
                return;
            }

            // realFilesize is indexed by grid row index, so it must stay in step with the grid's
            // row order.
            string outsize = realFilesize[dgv_FileList.SelectedRows[0].Index];

            netPath = selectedNodePath;
            string parentPath = netPath;
            string parentNodeID = "";
            // When the last segment of the selected tree path is the inbox folder, the parent path
            // is just that folder name and the parent id comes from column 7. Elsewhere, the
            // parent id comes from column 8.
            if (parentPath.Substring(parentPath.LastIndexOf('\\') + 1) == "收件箱")
            {
                parentPath = "收件箱";
                parentNodeID = dgv_FileList.SelectedRows[0].Cells[7].Value.ToString();              
            }
            else
            {
                parentNodeID = dgv_FileList.SelectedRows[0].Cells[8].Value.ToString();                
            }
            String fileName = dgv_FileList.SelectedRows[0].Cells[1].Value.ToString();
            string filesize = dgv_FileList.SelectedRows[0].Cells[2].Value.ToString();
            
            // The proposed name appends the extension that the check below requires, so accepting
            // the default passes that check.
            saveFileDialog1.FileName = fileName + ".icoffer";
            saveFileDialog1.InitialDirectory = this.saveFileDialogInitialDirectoryLast;
            saveFileDialog1.OverwritePrompt = true;
            saveFileDialog1.Filter = "All Files|*.*";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                if (saveFileDialog1.FileName != "")
                {
                    // Path splits at the separator the dialog used ('\\' on Windows, '/' on Mono).
                    string fileNameReal = Path.GetFileName(saveFileDialog1.FileName);
                    string filetypereal = Path.GetExtension(fileNameReal);

                    // The comparison is exact and case-sensitive, so an upper-case spelling of the
                    // extension is refused.
                    if (filetypereal != ".icoffer")
                    {
                        MessageBox.Show("不解密下载文件的后缀名应该为.icoffer，请您修改正确后再下载");
                        return;
                    }

                    string localPath = Path.GetDirectoryName(saveFileDialog1.FileName);
                    // The folder is remembered, and the next dialog opens in it.
                    this.saveFileDialogInitialDirectoryLast = localPath;

                    // Transfer-row layout used here: 0 name, 1 size text, 2 progress, 3 status, 5
                    // mode marker, 7 remote parent path, 8 local folder, 9 parent id, 13 cut flag,
                    // 15 real size. Column 12 receives the worker index after the row is added.
                    DataRow drSet = ds_TempSet.Tables["上传下载列表"].NewRow();
                    drSet[0] = fileNameReal;
                    drSet[1] = filesize;
                    drSet[2] = 0;
                    drSet[3] = "正在下载";
                    drSet[4] = "";
                    drSet[5] = "unDecrypt";
                    drSet[6] = "";
                    drSet[7] = parentPath;
                    drSet[8] = localPath;
                    drSet[9] = parentNodeID;
                    drSet[10] = 0;
                    drSet[11] = 0;
                    drSet[12] = 0;
                    drSet[13] = isCut;
                    drSet[14] = 0;
                    drSet[15] = outsize;

                    // If Add throws, the error is shown, the transfer state is reset as at the
                    // start, and nothing is queued.
                    try
                    {
                        ds_TempSet.Tables["上传下载列表"].Rows.Add(drSet);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.ToString());
                        netFilesNameArray = null;
                        netFilesPathArray = null;
                        fileSizeArray = null;
                        DownfileSizeArray = null;
                        isCut = false;
                        GC.Collect();
                        return;
                    }

                    // The returned index is stored in column 12. When it is 0, the status changes
                    // from downloading to waiting.
                    int downLoadTempIndex = GetDecryptDownloadWorker(drSet);
                    drSet[12] = downLoadTempIndex;
                    if (downLoadTempIndex == 0)
                    {
                        drSet[3] = "等待下载";
                    }
                }
                else
                {
                    MessageBox.Show("请输入文件名！");
                }
            }
        }

        /// <summary>
        /// A right-click on a header row is ignored. A right-click on a row that is already
        /// selected keeps the multi-selection and opens no menu. Otherwise only the clicked row is
        /// selected. The context menu opens at the cursor only for a data cell, not the row header
        /// (column -1). Exceptions there are swallowed.
        /// </summary>
        private void dgv_FileList_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (e.RowIndex < 0)
                {
                    return;
                }
                for (int i = 0; i < this.dgv_FileList.SelectedRows.Count; i++)
                {
                    if (e.RowIndex == this.dgv_FileList.SelectedRows[i].Index)
                    {
                        return;
                    }
                }
                try
                {
                    dgv_FileList.ClearSelection();
                    dgv_FileList.Rows[e.RowIndex].Selected = true;
                    if (e.ColumnIndex != -1)
                    {
                        dgv_FileList.CurrentCell = dgv_FileList.Rows[e.RowIndex].Cells[e.ColumnIndex];
                        contextMenuStrip1.Show(Control.MousePosition.X, Control.MousePosition.Y);
                    }
                }
                catch (Exception)
                {
                    return;
                }
            }
            else
            {
                // With an untagged tree node (local browsing) other than the computer root, the
                // clicked row sets the local encrypt and decrypt actions. An empty cell 1 disables
                // both. A name without a dot, or with any other extension, allows only encrypt. A
                // name ending in the package extension allows only decrypt.
                if (fileTreeView.SelectedNode.Tag == null)
                {
                    if (selectedNode.Text != "我的电脑")
                    {
                        if (e.RowIndex >= 0)
                        {
                            string fileid = dgv_FileList.Rows[e.RowIndex].Cells[1].Value.ToString();
                            if (fileid == "")
                            {
                                加密本地文件ToolStripMenuItem1.Enabled = false;
                                tsbt_localencrypt.Enabled = false;
                                解密本地文件ToolStripMenuItem1.Enabled = false;
                                tsbt_localdecrypt.Enabled = false;
                            }
                            else
                            {
                                string filename = dgv_FileList.Rows[e.RowIndex].Cells[0].Value.ToString();
                                if (filename.IndexOf('.') == -1)
                                {
                                    加密本地文件ToolStripMenuItem1.Enabled = true;
                                    tsbt_localencrypt.Enabled = true;
                                    解密本地文件ToolStripMenuItem1.Enabled = false;
                                    tsbt_localdecrypt.Enabled = false;
                                }
                                else if (filename.Substring(filename.LastIndexOf('.')) == ".icoffer")
                                {
                                    加密本地文件ToolStripMenuItem1.Enabled = false;
                                    tsbt_localencrypt.Enabled = false;
                                    解密本地文件ToolStripMenuItem1.Enabled = true;
                                    tsbt_localdecrypt.Enabled = true;
                                }
                                else
                                {
                                    加密本地文件ToolStripMenuItem1.Enabled = true;
                                    tsbt_localencrypt.Enabled = true;
                                    解密本地文件ToolStripMenuItem1.Enabled = false;
                                    tsbt_localdecrypt.Enabled = false;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // A tagged node with tag "0" disables cut, copy and paste for any user role
                    // other than "1".
                    if (selectedNode.Tag.ToString() == "0")
                    {
                        if (Program.UserRole != "1")
                        {
                            tsbt_cut.Enabled = false;
                            tsbt_paste.Enabled = false;
                            tsbt_copy.Enabled = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Counts transfers that are active or waiting. On OK, it pauses them, saves their state
        /// with WriteStateToXML and then exits. On Cancel, it returns and the application keeps
        /// running.
        /// </summary>
        private void 退出ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataRow[] activeTasks = ds_TempSet.Tables["上传下载列表"].Select("状态='正在上传' or 状态='正在下载'or 状态='等待上传'or 状态='等待下载'");
            if (activeTasks.Length > 0)
            {
                if (MessageBox.Show("您有" + activeTasks.Length.ToString() + "个任务正在进行，要退出吗？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK)
                {
                    // The four status tests run one after another. Each rewrite produces a paused
                    // status that no later test matches, so each task changes at most once.
                    foreach (DataRow task in activeTasks)
                    {
                        if (task[3].ToString() == "正在上传")
                        {
                            task[3] = "暂停上传";
                        }
                        if (task[3].ToString() == "正在下载")
                        {
                            task[3] = "暂停下载";
                        }
                        if (task[3].ToString() == "等待上传")
                        {
                            task[3] = "暂停上传";
                        }
                        if (task[3].ToString() == "等待下载")
                        {
                            task[3] = "暂停下载";
                        }
                        // Columns 4 and 6 are cleared for each task that is paused.
                        task[4] = "";
                        task[6] = "";
                    }
                    WriteStateToXML();
                }
                else
                {
                    return;
                }
            }

            String[] userInfo = { Program.UserUKSN ,Program.UserName,Program.UserCompany  };
            // The exit is logged through the web service before the reminder is shown.
            // Environment.Exit(0) then ends the process without the normal form-closing sequence.
            iCofferWebService.LOG_Exit(userInfo);
            MessageBox.Show("为了您的数据安全，退出icoffer客户端，请退出您的E盾");
            System.Environment.Exit(0);
        }

        private void 关于ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            about about = new about();
            about.ShowDialog();
        }

        /// <summary>
        /// Locks after inactivity. When GetLastInputTime reports more than 60000, the main form is
        /// hidden and a new lockForm is created on each such tick. Only the first time, while
        /// lockLag is false, is lockLag set and the new form's Visible set false.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {

            // The timer keeps checking; after the first tick it checks every 2000 ms.
            timer1.Interval = 2000;

            long returnTime = GetLastInputTime();
            if (returnTime > 60000)
            {
                this.Visible = false;
                fr1 = new lockForm();
                fr1.Text = "请重新输入密码";

                if (lockLag == false)
                {
                    lockLag = true;
                    fr1.Visible = false;
                }
            }
        }

        /// <summary>
        /// Renames the selected row. A tagged tree node means server files, which are renamed
        /// through the web service. An untagged node means local files and folders, which are
        /// renamed on disk.
        /// </summary>
        private void 重命名ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (fileTreeView.SelectedNode.Tag != null)
            {
                // Inbox items skip the permission check. For a protected row (column 11 true), a
                // user whose role is not "1" and who is not a leader of the file or its parents
                // needs the fourth flag from GetUserPower.
                if (selectedNode.Tag.ToString() != "*inbox")
                {
                    object[] obj=new object[1];
                    int fileid = Convert.ToInt32(dgv_FileList.SelectedRows[0].Cells[0].Value);
                    obj[0] =Convert.ToInt32(fileid);
                    // Rows.Find with a one-element object array looks the row up by the table's
                    // primary key.
                    DataRow dr = ds_AllFileList.Tables[0].Rows.Find(obj);
                    if (Convert.ToBoolean(dr[11]) == true)
                    {
                        bool flag = isLeaderOrParentLeader(Convert.ToString(fileid));
                        if (Program.UserRole != "1" && !flag)
                        {
                            bool[] power = GetUserPower(Convert.ToString(fileid));
                            if (power[3] == false)
                            {
                                System.Windows.Forms.MessageBox.Show("对不起！您无权重命名该文件！", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                }
                string Original_Value;
                // For server rows the name is in cell 1. The dialog returns the edited name
                // through chg.Original_Value.
                Original_Value = dgv_FileList.SelectedRows[0].Cells[1].Value.ToString();
                changeFileName chg = new changeFileName(Original_Value);
                string originalValue = "";
                chg.ShowDialog();
                string fileType = dgv_FileList.SelectedRows[0].Cells[5].Value.ToString();
                // For files (type "1") the extension is the text after the last dot. a.txt gives
                // txt, while README has no dot, LastIndexOf returns -1, and the whole name is
                // used.
                if (fileType.ToString() == "1")
                {
                    originalValue = Original_Value.Substring(Original_Value.LastIndexOf(".") + 1);
                }

                if (chg.DialogResult.Equals(DialogResult.OK))
                {
                    string changeValue = chg.Original_Value;
                    if (changeValue != Original_Value)
                    {
                        if (fileType == "1")
                        {
                            // Any change of extension asks for confirmation, and No abandons the
                            // rename.
                            string newExtension = changeValue.Substring(changeValue.LastIndexOf(".") + 1);
                            if (newExtension != originalValue)
                            {
                                if (MessageBox.Show("如果改变文件扩展名，可能导致文件不可用。确实要更改吗？", "重命名", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                                {
                                    return;
                                }
                            }
                        }
                        string fileid = dgv_FileList.SelectedRows[0].Cells[0].Value.ToString();
                        string[] fileInfo = null;
                        string parentPath="";
                        // Normal rows take the parent path from GetFileInfo at index 8. Inbox rows
                        // read it from grid cell 5 instead.
                        if (selectedNode.Tag.ToString() != "*inbox")
                        {
                            fileInfo = GetFileInfo(fileid);
                            parentPath = fileInfo[8];                          
                        }
                        else
                        {
                            parentPath = dgv_FileList.SelectedRows[0].Cells[5].Value.ToString();
                        }
                        string[] changeInfo = { changeValue };
                        // CheckName returning true means the name already exists under that
                        // parent, so the rename stops.
                        bool identify = iCofferWebService.CheckName(parentPath, changeInfo[0], fileid, "1");
                        if (identify == true)
                        {
                            MessageBox.Show(changeInfo[0] + " 已经存在，请重新命名", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                        // An empty size cell marks a folder.
                        if (dgv_FileList.SelectedRows[0].Cells[2].Value.ToString() == "")
                        {
                            // UpdateDirInfo and UpdateFileInfo read these fields, so they must be
                            // assigned before the update call.
                            DirChangedInfo = changeInfo;
                            if (DirChangedInfo != null)
                            {
                                UpdateDirInfo();
                                ///重命名文件夹
                                String[] userInfo ={Program.UserUKSN,Program.UserName,Program.UserCompany};
                                iCofferWebService.LOG_RenameFile(userInfo,changeInfo[0],selectedNodePath,"0");
                                // The grid is reloaded so it shows the name stored on the server.
                                刷新toolStripMenuItem_Click(sender, e);
                            }
                        }
                        else
                        {
                            FileChangedInfo = changeInfo;
                            if (FileChangedInfo != null)
                            {
                                if (selectedNode.Tag.ToString() == "*inbox")
                                {
                                    // Inbox files go through UpdatePrivateFileInfo. All other
                                    // files go through UpdateFileInfo.
                                    UpdatePrivateFileInfo();
                                }
                                else
                                {
                                    UpdateFileInfo();
                                }
                                ///重命名文件
                                String[] userInfo = { Program.UserUKSN, Program.UserName, Program.UserCompany };
                                iCofferWebService.LOG_RenameFile(userInfo,dgv_FileList.SelectedRows[0].Cells[1].Value.ToString(), selectedNodePath,"1");
                                刷新toolStripMenuItem_Click(sender, e);
                            }
                        }
                    }
                    return;
                }
            }
            else
            {
                // For local rows the name is in cell 0, and cell 1 is empty for folders.
                string Original_Value;
                Original_Value = dgv_FileList.SelectedRows[0].Cells[0].Value.ToString();
                changeFileName chg = new changeFileName(Original_Value);
                string originalValue = "";
                chg.ShowDialog();
                // The extension is taken only when the name is longer than 3 characters. Shorter
                // names skip the extension check.
                if (dgv_FileList.SelectedRows[0].Cells[0].Value.ToString().Length > 3)
                {
                    originalValue = Original_Value.Substring(Original_Value.LastIndexOf(".") + 1);
                }
                if (chg.DialogResult.Equals(DialogResult.OK))
                {
                    string changeValue = chg.Original_Value;
                    if (changeValue != Original_Value)
                    {
                        if (dgv_FileList.SelectedRows[0].Cells[0].Value.ToString().Length > 3)
                        {
                            string newExtension = changeValue.Substring(changeValue.LastIndexOf(".") + 1);
                            if (newExtension != originalValue)
                            {
                                // Only rows with a non-empty cell 1 (files) get the extension
                                // warning.
                                if (dgv_FileList.SelectedRows[0].Cells[1].Value.ToString() != "")
                                {
                                    if (MessageBox.Show("如果改变文件扩展名，可能导致文件不可用。确实要更改吗？", "重命名", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                                    {
                                        return;
                                    }
                                }
                            }

                        }
                        // The new name is compared with every other row's name exactly and
                        // case-sensitively. A match stops the rename.
                        foreach (DataGridViewRow dr in dgv_FileList.Rows)
                        {
                            if (dr != dgv_FileList.SelectedRows[0])
                            {
                                if (changeValue == dr.Cells[0].Value.ToString())
                                {
                                    MessageBox.Show("重命名失败！指定文件或文件夹名称已存在！");
                                    return;
                                }
                            }
                        }
                        string updateFilePath = selectedNodePath;
                        // Strips the first five characters of the tree path to get the local
                        // directory path. A shorter path makes Remove throw.
                        updateFilePath = updateFilePath.Remove(0, 5);

                        if (dgv_FileList.SelectedRows[0].Cells[1].Value.ToString() != "")
                        {
                            // If the folder cannot be listed, the reason is shown and nothing is renamed.
                            DirectoryInfo File_Hashtableinfo_update = new DirectoryInfo(updateFilePath);
                            FileInfo[] Files;
                            try
                            {
                                Files = File_Hashtableinfo_update.GetFiles();
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message);
                                return;
                            }
                            foreach (FileInfo Finfo_update in Files)
                            {
                                if (Original_Value == Finfo_update.Name.ToString())
                                {
                                    // MoveTo renames the file within the same folder. It throws if
                                    // a file with the target name already exists.
                                    Finfo_update.MoveTo(updateFilePath + "\\" + changeValue);
                                    dgv_FileList.SelectedRows[0].Cells[0].Value = changeValue;
                                    刷新toolStripMenuItem_Click(sender, e);
                                    break;
                                }
                            }
                        }
                        else
                        {
                            DirectoryInfo Dinfo_update = new DirectoryInfo(updateFilePath);
                            // Unlike the file branch, listing the folders here is not wrapped in a
                            // try, so an unreadable directory throws.
                            foreach (DirectoryInfo Di in Dinfo_update.GetDirectories())
                            {
                                if (Original_Value == Di.Name.ToString())
                                {
                                    Di.MoveTo(updateFilePath + "\\" + changeValue);
                                    刷新toolStripMenuItem_Click(sender, e);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when the selected folder has no row with the same name and type, that is,
        /// when the name is free. The Parent_ID comparison is unquoted, so the node tag must be
        /// numeric.
        /// </summary>
        private bool checksamefilename(string upfilename, int filetype)
        {
            DataTable dt = ds_AllFileList.Tables[0];
            DataRow[] result;
            result = dt.Select("Parent_ID = " + selectedNode.Tag.ToString() + "and filename ='" + EscapeFilterValue(upfilename) + "' and file_type ='" + filetype + "' ");
            if (result.Length == 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns true if any of ten characters is present: backslash, double quote, single quote,
        /// asterisk, question mark, slash, colon, pipe, less-than or greater-than.
        /// </summary>
        private bool CheckInvalidChar(string testStr)
        {
            if (testStr.Contains(@"\") || testStr.Contains(@"""") || testStr.Contains(@"'") || testStr.Contains(@"*") || testStr.Contains(@"?") || testStr.Contains(@"/") || testStr.Contains(@":") || testStr.Contains(@"|") || testStr.Contains(@"<") || testStr.Contains(@">"))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Retries expanding MyOldNode. The root is the first segment of FullPath. Nodes outside
        /// the computer root expand only if CanAccessDir allows it, and the timer stops either way.
        /// Nodes under the computer root expand directly.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            string path = MyOldNode.FullPath;
            string root = "";
            int index = path.IndexOf('\\');
            if (index != -1)
            {
                root = path.Substring(0, index);
            }
            else
            {
                root = path;
            }
            if (root != "我的电脑")
            {
                if (MyOldNode.Tag.ToString() != null)
                {
                    bool a = CanAccessDir(MyOldNode.Tag.ToString());
                    if (a == true)
                    {
                        MyOldNode.Expand();
                    }
                    timer2.Stop();
                }
            }
            else
            {
                MyOldNode.Expand();
                timer2.Stop();
            }
        }

        /// <summary>
        /// Uses the same upward walk as isParentAcl, but returns true at the first ancestor whose
        /// column 11 flag is true. The file's own flag is not checked, so a top-level file with
        /// parent "0" always gives false.
        /// </summary>
        private bool ParentIsProtected(string fileid, DataSet ds)
        {
            object id = Convert.ToInt32(fileid);
            DataRow row = null;
            string parentId = GetParentID(fileid);
            while (parentId != "0")
            {
                id = Convert.ToInt32(parentId);
                row = ds.Tables[0].Rows.Find(id);
                if (Convert.ToBoolean(row[11]) == true)
                {
                    return true;
                }
                parentId = row[7].ToString();
            }
            return false;
        }

        private void fileTreeView_AfterCollapse(object sender, TreeViewEventArgs e)
        {
        }

        private void fileTreeView_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
        {
        }
    }
}
