/*
 * Handles the file list's context commands: delete, send as attachment, encrypt and decrypt local
 * files, and show properties. The selected tree node decides the source. A null Tag is a local
 * folder, whose path is selectedNodePath minus its first five characters. A Tag of "*inbox" is the
 * personal inbox, and any other Tag is a server folder ID looked up in ds_AllFileList. Server
 * changes go through iCofferWebService, and deletes add the freed bytes to Program.NetDiskInfos[4]
 * and send that value back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Management;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Web.Services;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Xml.Schema;
using System.Drawing.Drawing2D;

namespace userwebfiles
{
    public partial class webFiles : Form
    {
        /// <summary>
        /// 删除文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 删除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            #region 删除本地文件
            // Local folder: no prompt is shown in this branch, and each selected row is passed to
            // DeleteFileOrDir.
            if (fileTreeView.SelectedNode.Tag == null)
            {
                string localpath = selectedNodePath;
                // Dropping the first five characters of the tree path leaves the folder on disk;
                // each row's name from column 0 is appended after a backslash.
                localpath = localpath.Remove(0, 5);

                foreach(DataGridViewRow dgvr in dgv_FileList.SelectedRows)
                {
                    string localname = dgvr.Cells[0].Value.ToString();
                    string local = localpath;
                    local = local + "\\" + localname;
                    DeleteFileOrDir(local);
                }

                // The return keeps control out of the branches below, which read the node's Tag as
                // a string.
                刷新toolStripMenuItem_Click(sender, e);
                return;
            }
            #endregion // 删除本地文件

            

            #region 删除个人文件(个人文件夹)
            
            // Inbox: the whole selection goes to PrivateFileDel in one call, identified by the
            // server path in column 6 and the ID in column 0.
            if (selectedNode.Tag.ToString() == "*inbox")
            {
                if (MessageBox.Show("真的要删除选中的文件吗?", "提示框", 
                    MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) 
                    == DialogResult.Yes)
                {
                    // The UKSN, name and company triple identifies the caller in every delete
                    // call.
                    string[] identityInfo = new string[]
                    { Program.UserUKSN, Program.UserName, Program.UserCompany };
                    string[] localFilesPath = new string[dgv_FileList.SelectedRows.Count];
                    string[] FilesID = new string[dgv_FileList.SelectedRows.Count];
                    // 删除后刷新会换掉列表，所占空间在删除前算好
                    long localwillUseVolume = 0;

                    for (int i = 0; i < dgv_FileList.SelectedRows.Count; i++)
                    {                                                                                                    
                        // realFilesize is indexed by the grid row position, so it has to stay in
                        // the same order as the rows. Example: rows whose entries are "1000" and
                        // "2500" give 3500.
                        localwillUseVolume = Convert.ToInt64(realFilesize[dgv_FileList.SelectedRows[i].Index]) + localwillUseVolume;
                        string ID = dgv_FileList.SelectedRows[i].Cells[0].Value.ToString();
                        object[] StringID = new object[1];
                        StringID[0] = Convert.ToInt32(ID);
                        
                        DataRow[] drfound;

                        drfound = ds_AllFileList.Tables[1].Select("FILE_PATH='" + dgv_FileList.SelectedRows[i].Cells[6].Value.ToString().Replace("'", "''") + "'");
                        
                        localFilesPath[i] = dgv_FileList.SelectedRows[i].Cells[6].Value.ToString();
                        FilesID[i] = dgv_FileList.SelectedRows[i].Cells[0].Value.ToString();
                    }
                    
                    // A false return changes nothing locally and shows no message.
                    if (iCofferWebService.PrivateFileDel(identityInfo, localFilesPath, FilesID))
                    {
                        MessageBox.Show("删除成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        刷新toolStripMenuItem_Click(sender, e);
                        // 修改剩余容量
                        long renewVolume = Convert.ToInt64(Program.NetDiskInfos[4]) + localwillUseVolume;
                        Program.NetDiskInfos[4] = Convert.ToString(renewVolume);
                        iCofferWebService.UpdateRemainVolume(Program.NetDiskInfos[4], Program.UserCompany);
                    }
                }
            }

            #endregion// 删除个人文件(个人文件夹)

            #region 删除公共文件
            else if (dgv_FileList.SelectedRows.Count > 0)
            {
                // 提示是否要删除文件
                if (MessageBox.Show("真的要删除选中的文件吗?", "提示框",
                   MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk)
                   == DialogResult.Yes)
                {
                    // 将IDNodeAuthorIDIsDirectory转成String[]
                    string[] IDStringArray = new string[dgv_FileList.SelectedRows.Count];
                    // Column 5 holds "0" for a folder and "1" for a file; these strings reach the
                    // server in the same order as the IDs.
                    string[] IsDirectoryStringArray = new string[dgv_FileList.SelectedRows.Count];
                    // These prefixes collect the names of blocked folders and files; comparing
                    // them with their starting text later shows whether anything was added.
                    string dir = "文件夹";
                    string file = "文件";
                    // 判断当前目录是否有创建者为Program.UserUKSN的不是Program.UserRole为1且也不是创建者的文件或文件夹
                    string nCurrentParentId = selectedNode.Tag.ToString();

                    // sFileName stays null unless some item is blocked, and only a null value lets
                    // the delete go ahead.
                    string sFileName = null; // 保存错误信息的字符串

                    // 判断当前用户是否为该目录的负责人
                    Boolean flag = isLeaderOrParentLeader(nCurrentParentId);
                    // flag is computed once for the current folder and applies to every selected
                    // row.
                    for (int i = 0; i < dgv_FileList.SelectedRows.Count; i++)
                    {
                        string szID = dgv_FileList.SelectedRows[i].Cells[0].Value.ToString();
                        object[] objs = new object[1];
                        objs[0] = Convert.ToInt32(szID);
                        // Each selected ID is expected in Tables[0], whose primary key Rows.Find
                        // searches.
                        DataRow dr = ds_AllFileList.Tables[0].Rows.Find(objs);
                        // A row is checked only when its column 11 flag is true, the role is not
                        // "1" and flag is false; index 3 of GetUserPower's answer then decides
                        // whether it may be deleted.
                        if ((Boolean)dr[11] && Program.UserRole != "1" && flag == false)
                        {
                            Boolean[] results = this.GetUserPower(szID);//可以删除的权限

                            // 判断权限，是否可以修改协作信息
                            if (results[3] == false)
                            {
                                // Column 5 "0" puts the name from column 1 into the folder list;
                                // any other value puts it into the file list.
                                if (dr[5].ToString() == "0")
                                {
                                dir = dir + " " + dr[1].ToString();
                                }
                                else
                                {
                                file = file+" "+ dr[1].ToString();
                                }
                            }
                        }

                        // IDs and flags are gathered for every row, blocked or not, because the
                        // whole selection goes to the server in one call.
                        IDStringArray[i] = dgv_FileList.SelectedRows[i].Cells[0].Value.ToString();
                        IsDirectoryStringArray[i] = dgv_FileList.SelectedRows[i].Cells[5].Value.ToString();
                    }
                    // Example: a blocked folder "A" and a blocked file "b.txt" give "文件夹 A；文件
                    // b.txt". Any blocked item refuses the whole delete, and nothing is sent.
                    if (dir != "文件夹")
                    {
                    sFileName = dir + "；";
                    }
                    if (file != "文件")
                    {
                    sFileName += file;
                    }
                    if (sFileName != null)
                    {
                        MessageBox.Show("对不起！您无权删除" + sFileName + "！", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // 删除WebFileDel
                    try
                    {
                        string[] identityInfo = new string[]
                        { Program.UserUKSN, Program.UserName, Program.UserCompany };

                        // ===获取父节点路径（文件删除后还得刷新，在删除前保存好
                        String parentNodePath = selectedNodePath;

                        // ===计算本次操作被删除文件所占的空间大小（文件+文件夹）===
                        // 每一项各记各的：文件为其真实大小，文件夹为其下文件的大小（删除后刷新会换掉列表）
                        long[] deleteSpaceSize = new long[IDStringArray.Length];
                        // 根据ID获取文件大小
                        for (int i = 0; i < dgv_FileList.SelectedRows.Count; i++)
                        {
                            // A folder's size is the sum of column 2 over the rows whose PARENT_ID
                            // equals its ID, so only the items directly inside it count.
                            DataRow[] dtRows = ds_AllFileList.Tables[0].Select("PARENT_ID='" + IDStringArray[i] + "'");
                            foreach (DataRow dtRow in dtRows)
                            {
                                deleteSpaceSize[i] = Convert.ToInt64(dtRow[2].ToString()) + deleteSpaceSize[i];
                            }
                            // For a file ("1") the sum is replaced by its realFilesize entry.
                            // Example: a folder holding files of 100 and 200 bytes gives 300, and
                            // a 4096-byte file gives 4096.
                            if (IsDirectoryStringArray[i] == "1")
                            {
                                deleteSpaceSize[i] = Convert.ToInt64(realFilesize[dgv_FileList.SelectedRows[i].Index]);
                            }
                        }
                        // ===修改剩余容量====上传本次操作所占的空间大小
                        if (iCofferWebService.WebFileDel(identityInfo, parentNodePath, IDStringArray, IsDirectoryStringArray))
                        {
                            MessageBox.Show("删除成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            刷新toolStripMenuItem_Click(sender, e);

                            // ===修改本地剩余容量,上传至服务器===
                            for (int i = 0; i < IsDirectoryStringArray.Length; i++)
                            {
                                // 文件删除，在文件真实大小上减去
                                if (IsDirectoryStringArray[i] == "1")
                                {
                                    // Both branches add the item's stored size to the remainder
                                    // and send the new total, so each deleted item makes one
                                    // service call.
                                    long localrealwillUseVolume = deleteSpaceSize[i];
                                    long renewVolume = Convert.ToInt64(Program.NetDiskInfos[4]) + localrealwillUseVolume;
                                    Program.NetDiskInfos[4] = Convert.ToString(renewVolume);
                                    iCofferWebService.UpdateRemainVolume(Program.NetDiskInfos[4], Program.UserCompany);
                                }
                                else  // 文件夹删除，在文件大小上减去
                                {
                                    long renewVolume = Convert.ToInt64(Program.NetDiskInfos[4]) + deleteSpaceSize[i];
                                    Program.NetDiskInfos[4] = Convert.ToString(renewVolume);
                                    iCofferWebService.UpdateRemainVolume(Program.NetDiskInfos[4], Program.UserCompany);                               
                                }
                            }                          
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception from the size sums or from the service calls ends up here,
                        // possibly after the delete already took place on the server.
                        MessageBox.Show(ex.ToString());
                    }
                }
            }

            #endregion  // 删除公共文件
        }

        /// <summary>
        /// 安全发送附件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 发送附件ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // An empty column 1 is treated as a folder; this test reads only the first selected
            // row, and the multi-row check comes after it.
            if (dgv_FileList.SelectedRows[0].Cells[1].Value.ToString() == "")
            {
                MessageBox.Show("对不起！暂不支持文件夹附件的发送.", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (dgv_FileList.SelectedRows.Count > 1)
            {
                MessageBox.Show("对不起！暂不支持批量发送.", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // 检测是否有其他附件正在发送，如果有，提示不能发送
            if (ds_TempSet.Tables["上传下载列表"].Select("状态='正在发送'").Length > 0)
            {
                // The status check above scans the transfer table for any row in '正在发送', so only
                // one send runs at a time.
                MessageBox.Show("对不起！您仅能同时发送一个附件\n您有一个附件正在发送，请稍后...", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // 检测是否为已加密附件，如果为已加密文件，则提示不能发送
            String lFilePath = dgv_FileList.SelectedRows[0].Cells[0].Value.ToString();
            string extension = Path.GetExtension(lFilePath);
            // Only the exact extension ".icoffer" is refused here.
            if(extension ==".icoffer")
            {
                MessageBox.Show("对不起，不能发送已加密附件");
                return;
            }

            // 弹出发送对话框，生成SendFileTask(DataRow 类型)
            // 现根据当前选定的文件查出进行发送附件的ID和URL
            string sendFileID = dgv_FileList.CurrentRow.Cells[0].Value.ToString();
            // sendFilePath is the local folder, built the same way as in the local delete branch.
            string sendFilePath = selectedNodePath;
            sendFilePath = sendFilePath.Remove(0, 5);

            // NewRow gives a row with the table's schema that is not yet in the table; it is
            // handed to Form_Accessories through SendInfos.
            SendFileTask = ds_TempSet.Tables["上传下载列表"].NewRow();

            Form_Accessories fa = new Form_Accessories(sendFileID, sendFilePath);
            fa.Owner = this;
            fa.SendInfos = SendFileTask;
            fa.ShowDialog();

            // okorcan false means the dialog was left without sending, and the new row is dropped.
            if (fa.okorcan == false)
            { return; }

            // 发送创建好的附件参数（加入“上传下载表”DataSet）给后台线程，开始发送文件
            if (SendFileTask.RowState != DataRowState.Unchanged && SendFileTask != null)
            {
                // Once added, the row is visible to the '正在发送' check above; the worker then starts
                // with "ready go" as its DoWork argument.
                ds_TempSet.Tables["上传下载列表"].Rows.Add(SendFileTask);
                // ReportProgress and CancelAsync throw unless these two switches are true.
                sendfile_backgroundWorker1.WorkerSupportsCancellation = true;
                sendfile_backgroundWorker1.WorkerReportsProgress = true;
                sendfile_backgroundWorker1.RunWorkerAsync("ready go");
            }
        }

        /// <summary>
        /// 加密文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 加密本地文件ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (dgv_FileList.SelectedRows[0].Cells[1].Value.ToString() == "")
            {
                MessageBox.Show("对不起，暂不支持文件夹加密", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // localPath and localFileName are form fields, so their values remain after this
            // method returns.
            localPath = selectedNodePath.Remove(0, 5);
            if (MessageBox.Show("确定要加密这" + dgv_FileList.SelectedRows.Count.ToString()+ "个文件吗?", "提示框", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
            {
                for (int i = 0; i < dgv_FileList.SelectedRows.Count; i++)
                {
                    localFileName = dgv_FileList.SelectedRows[i].Cells[0].Value.ToString();
                    string sourceFilePath = localPath + "\\" + localFileName;
                    // The encrypted copy sits next to the source with .icoffer appended, e.g.
                    // a.txt becomes a.txt.icoffer; FileMode.Create overwrites an existing copy.
                    string destFilePath = sourceFilePath + ".icoffer";
                    // 【打开源文件（只读）】
                    FileStream fsSource;
                    try
                    {
                        fsSource = new FileStream(sourceFilePath, FileMode.OpenOrCreate, FileAccess.Read);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.ToString());
                        // A failure to open any file ends the whole run, so later files are
                        // skipped and no refresh takes place.
                        return;
                    }
                    // 【创建目标文件（只写）】
                    FileStream fsDest;
                    try
                    {
                        fsDest = new FileStream(destFilePath, FileMode.Create, FileAccess.Write);
                    }
                    catch (IOException ex)
                    {
                        fsSource.Close();
                        MessageBox.Show(ex.ToString());
                        return;
                    }
                    // 实现加密
                    long readLength = fsSource.Length;
                    long total = 0;
                    // The header is GetMd5Str of the user's UKSN decoded from Base64. Decryption
                    // reads back exactly 12 bytes and compares their Base64 form with the same
                    // string, so the two stay in step only while this header is 12 bytes long.
                    byte[] FileTitleByte = Convert.FromBase64String(GetMd5Str(Program.UserUKSN));

                    // 写入文件头，便于解密时判断
                    fsDest.Write(FileTitleByte, 0, FileTitleByte.Length);
                    fsDest.Flush();
                    do
                    {
                        // Plain data is read in 131072-byte chunks and each chunk is encrypted on
                        // its own, so decryption has to split the file at the matching encrypted
                        // chunk size.
                        int realLength = 131072;
                        // The last chunk is capped to what remains. Example: a 300000-byte file is
                        // read as 131072, 131072 and 37856 bytes.
                        if (total + realLength > readLength) { realLength = Convert.ToInt32(readLength - total); }
                        byte[] readBytes = new byte[realLength];
                        realLength = fsSource.Read(readBytes, 0, realLength);
                        // A full chunk is encrypted as read. A shorter one is first copied to an
                        // array of its exact length, so no trailing zero bytes are encrypted.
                        if (realLength == 131072)
                        {
                            readBytes = encrypt(readBytes, AESKeyFromService);
                            // 写【写文件】
                            fsDest.Write(readBytes, 0, readBytes.Length);
                            fsDest.Flush();
                        }
                        else if (realLength > 0)
                        {
                            byte[] readBytesLast = new byte[realLength];
                            Array.Copy(readBytes, 0, readBytesLast, 0, realLength);
                            readBytesLast = encrypt(readBytesLast, AESKeyFromService);

                            fsDest.Write(readBytesLast, 0, readBytesLast.Length);
                            fsDest.Flush();
                        }
                        // An empty source runs the loop once with a zero-byte read and writes
                        // nothing after the header; total stays 0, which ends the loop.
                        total = total + realLength;

                    } while (total < readLength);
                    fsSource.Close();
                    fsDest.Close();
                }
                // The source files are left in place beside their .icoffer copies.
                MessageBox.Show("加密成功！加密文件已存到"+localPath+"路径下", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            // The refresh also runs when the user answers No.
            刷新toolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// 解密文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 解密本地文件ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (dgv_FileList.SelectedRows[0].Cells[1].Value.ToString() == "")
            {
                MessageBox.Show("对不起，该版本暂不支持文件夹解密", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            localPath = selectedNodePath.Remove(0, 5);
            if (MessageBox.Show("确定要解密这" + dgv_FileList.SelectedRows.Count.ToString() + "个文件吗?", "提示框", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
            {
                for (int i = 0; i < dgv_FileList.SelectedRows.Count; i++)
                {
                localFileName = dgv_FileList.SelectedRows[i].Cells[0].Value.ToString();
                
                // The extension is compared exactly with ".icoffer".
                String lFileExtension = Path.GetExtension(localFileName);
                // 检测解密附件是否是iCoffer格式的文件，如果不是，则进行提示
                if (lFileExtension != ".icoffer")
                {
                    MessageBox.Show("对不起，不能解密非iCoffer文件 " + localFileName, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // A non-.icoffer file ends the command when it is the only selection, and is
                    // otherwise skipped so the rest are still decrypted.
                    if (dgv_FileList.SelectedRows.Count == 1)
                    {
                        return;
                    }
                    continue;
                }

                string sourceFilePath = localPath + "\\" + localFileName;
                // Dropping the last 8 characters removes ".icoffer", e.g. "a.txt.icoffer" becomes
                // "a.txt"; FileMode.Create overwrites an existing file of that name.
                string destFilePath = sourceFilePath.Substring(0, sourceFilePath.Length - 8);

                // 检测解密附件是否其他用户加密文件，如果是，则提示无法解密
                byte[] FileTitleByte = new byte[12];
                FileStream fsSource;
                try
                {
                    fsSource = new FileStream(sourceFilePath, FileMode.OpenOrCreate, FileAccess.Read);
                }
                catch (IOException ex)
                {
                    MessageBox.Show(ex.ToString());
                    return;
                }
                // The 12 header bytes identify the encrypting user. A file made under another UKSN
                // stops the whole command here, including any files selected after it.
                fsSource.Read(FileTitleByte, 0, 12);
                if (Convert.ToBase64String(FileTitleByte) != GetMd5Str(Program.UserUKSN))
                {
                    fsSource.Close();
                    MessageBox.Show("对不起，不能解密其他用户的文件 " + sourceFilePath);
                    return;
                }

                    // 【创建目标文件（只写）】
                FileStream fsDest;
                try
                {
                    fsDest = new FileStream(destFilePath, FileMode.Create, FileAccess.Write);
                }
                catch (IOException ex)
                {
                    fsSource.Close();
                    MessageBox.Show(ex.ToString());
                    return;
                }

                // 实现解密
                long readLength = fsSource.Length;
                // Counting starts at 12 because the Read above already consumed the header.
                long total = 12;
                do
                {
                    // 131088 is 16 bytes more than the 131072-byte plain chunk, the size each full
                    // chunk is expected to have after encrypt; any other size would cut the file
                    // between ciphertexts in the wrong places.
                    int realLength = 131088;
                    if (total + realLength > readLength) { realLength = Convert.ToInt32(readLength - total); }
                    byte[] readBytes = new byte[realLength];
                    realLength = fsSource.Read(readBytes, 0, realLength);
                    if (realLength == 131088)
                    {
                        // Full chunks are decrypted as read, and the shorter final chunk is copied
                        // to an exact-length array first, as in encryption.
                        readBytes = decrypt(readBytes, AESKeyFromService);
                        // 写【写文件】
                        fsDest.Write(readBytes, 0, readBytes.Length);
                        fsDest.Flush();
                    }
                    else if (realLength > 0)
                    {
                        byte[] readBytesLast = new byte[realLength];
                        Array.Copy(readBytes, 0, readBytesLast, 0, realLength);
                        readBytesLast = decrypt(readBytesLast, AESKeyFromService);

                        fsDest.Write(readBytesLast, 0, readBytesLast.Length);
                        fsDest.Flush();
                    }
                    total = total + realLength;

                } while (total < readLength);
                    fsSource.Close();
                    fsDest.Close();
                }
                // The message also appears when some files were skipped as non-.icoffer files.
                MessageBox.Show("解密成功！解密文件已存到"+localPath+"路径下", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            刷新toolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// 打开属性窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 属性ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // ===查看属性有两种情况，一种是查看本地文件属性，一种是查看远程或维基文件属性
            // 本地
            if (fileTreeView.SelectedNode.Tag == null)
            {
                string localpath = selectedNodePath;
                localpath = localpath.Remove(0, 5);
                // Nothing is shown when the path is empty after the prefix is removed.
                if (localpath == "")
                { return; }
                int countofSelectedRows = dgv_FileList.SelectedRows.Count;
                if (countofSelectedRows == 0)//选择树型视图
                {
                    ShowPropertyWin(localpath);
                    return;
                }
                // When rows are selected, CurrentRow, not the selection, picks the file whose
                // properties are shown.
                string localname = dgv_FileList.CurrentRow.Cells[0].Value.ToString();
                localpath = localpath + "\\" + localname;
                ShowPropertyWin(localpath);
                return;
            }

            // 远程（如果选中的内容是文件夹，则弹出文件夹为对话框，否则弹出文件属性对话框）
            if (dgv_FileList.SelectedRows[0].Cells[5].Value.ToString() == "0")  // 选中文件夹
            {
                // filename holds column 0, the same cell the delete code reads as the ID; column 7
                // holds the parent's ID.
                String filename = dgv_FileList.SelectedRows[0].Cells[0].Value.ToString();
                String parentId = dgv_FileList.SelectedRows[0].Cells[7].Value.ToString();
                String[] fileInfo = GetDirInfo(filename);

                // 在个人文件夹中操作文件夹，弹出文件夹属性窗口
                if (selectedNode.Level == 0)
                {
                    // 如果该用户是领导或者该文件的作者，就可以修改协作信息
                    if (Program.UserRole == "1" ||
                        dgv_FileList.SelectedRows[0].Cells["LEADER_ID"].Value.ToString() == Program.UserUKSN)
                    {  // 获得文件是否加密的标记
                        // At tree level 0, role "1" or a LEADER_ID equal to the user's UKSN opens
                        // the full dialog with the protection flag, the company's user list and
                        // the current collaborators.
                        Boolean dirIsProtect = (Boolean)dgv_FileList.SelectedRows[0].Cells["PROTECTED"].Value;
                        // 获得协作者列表
                        string dirUserAcl = dgv_FileList.SelectedRows[0].Cells["USER_ACL"].Value.ToString();
                        string[] dirUserAcls = null;
                        if (dirUserAcl != null)
                        {
                            // USER_ACL holds UKSNs separated by "*", the same separator that Split
                            // uses below.
                            dirUserAcls = GetString(dirUserAcl, "*");
                        }

                        // 获取该单位人员列表
                        string[] allUserUksn;
                        try
                        {
                            allUserUksn = iCofferWebService.GetAllUserUksn(Program.UserCompany);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.ToString());
                            return;
                        }
                        // 创建文件属性窗口，同时显示文件信息	和设置权限窗口
                        Form_DirProperty fp = new Form_DirProperty(fileInfo, dirIsProtect, allUserUksn, dirUserAcls);
                        fp.Owner = this;
                        fp.ParentID = parentId;
                        fp.ShowDialog();
                    }
                    else // 在共有文件夹中操作文件
                    {
                        // 找出目录属性中的文件作者UKSN
                        string dirAuthor = dgv_FileList.CurrentRow.Cells["USER_ACL"].Value.ToString();
                        // 如果文件为加密文件，则检测当前用户是否有权限打开此文件
                        if ((Boolean)(dgv_FileList.CurrentRow.Cells["PROTECTED"].Value) == true)
                        {                          
                            // 如果当前用户就是文件的作者，则把权限直接设为true，否则向后台索取权限
                            if (Array.IndexOf(dirAuthor.Split('*'), Program.UserUKSN) >= 0)
                            { 
                                // Only users listed in USER_ACL get here. Index 2 of
                                // GetUserPower's answer becomes the dialog's modify flag, and a
                                // null answer leaves it false.
                                Boolean[] results = this.GetUserPower(filename);
                                Boolean dirModify = false;
                                // 判断权限，是否可以浏览该目录
                                if (results != null)
                                {
                                    dirModify = results[2];
                                }
                                // 创建文件属性窗口，同时显示文件信息
                                Form_DirProperty fp = new Form_DirProperty(fileInfo, dirModify);
                                fp.Owner = this;
                                fp.ParentID = parentId;
                                fp.ShowDialog();
                            }
                            else
                            {
                                MessageBox.Show("对不起，您没有操作该文件夹的权限");
                                return;
                            }

                        }
                        else // 文件非加密
                        {
                            // 创建文件属性窗口，同时显示文件信息							
                            Form_DirProperty fp = new Form_DirProperty(fileInfo, true);
                            fp.Owner = this;
                            fp.ShowDialog();
                        }
                    }

                    // A non-null DirChangedInfo after the dialog triggers UpdateDirInfo and a
                    // refresh; the dialog has this form as its Owner.
                    if (DirChangedInfo != null)
                    {
                        // 将修改的属性内容存到服务器，并记录修改日志
                        UpdateDirInfo();
                        刷新toolStripMenuItem_Click(sender, e);
                    }
                    return;
                }  
  
                // 在项目库或项目节点中操作文件夹，弹出文件夹属性窗口 
                DataRow drParent;
                Object[] findTR = new Object[1];
                // Below level 0 the parent row is looked up by parentId, so it has to be present
                // in Tables[0].
                findTR[0] = parentId;
                // 取到双击文件父级目录信息
                drParent = ds_AllFileList.Tables[0].Rows.Find(findTR);
                // 获取父级目录的负责人UKSN
                String leaderUksn = drParent["LEADER_ID"].ToString();
             
                // 在不需要审批的项目节点（只有查看属性功能）
                if (drParent[11].ToString() != "True")
                {
                    // Column 11 is compared as text, so any value other than "True", including
                    // DBNull, takes this branch.
                    Form_DirProperty fp = new Form_DirProperty(fileInfo, true);
                    fp.Owner = this;
                    fp.ParentID = parentId;
                    fp.ShowDialog();
                    if (DirChangedInfo != null)
                    {
                        UpdateDirInfo();
                        刷新toolStripMenuItem_Click(sender, e);
                    }
                    return;
                }
                else //在需要审批的项目节点中
                {  // 如果该用户是项目负责人或者该文件的作者领导或者当前父元素的领导，就可以修改协作信息
                    // Besides role "1" and the folder's own LEADER_ID, the parent's LEADER_ID also
                    // grants full rights here.
                    if (Program.UserRole == "1" ||
                        dgv_FileList.CurrentRow.Cells["LEADER_ID"].Value.ToString() == Program.UserUKSN || 
                        leaderUksn == Program.UserUKSN)
                    {  // 获得文件是否加密的标记
                        Boolean dirIsProtect = (Boolean)dgv_FileList.CurrentRow.Cells["PROTECTED"].Value;
                        // 获得协作者列表
                        string dirUserAcl = dgv_FileList.CurrentRow.Cells["USER_ACL"].Value.ToString();
                        string[] dirUserAcls = null;
                        if (dirUserAcl != null)
                        {
                            dirUserAcls = GetString(dirUserAcl, "*");
                        }

                        // 获取项目组人员列表
                        findTR[0] = parentId;
                        // 取到双击文件父级目录信息
                        DataRow parentDR = ds_AllFileList.Tables[0].Rows.Find(findTR);
                        string[] allUserUksn = null;
                        // Collaborator candidates here are the parent's USER_ACL members, not the
                        // whole company as at level 0.
                        string dirPUserAcl = parentDR["USER_ACL"].ToString();
                        if (dirPUserAcl != null)
                        {
                            allUserUksn = GetString(dirPUserAcl, "*");
                        }

                        // 创建文件属性窗口，同时显示文件信息	和设置权限窗口
                        Form_DirProperty fp = new Form_DirProperty(fileInfo, dirIsProtect, allUserUksn, dirUserAcls);
                        fp.Owner = this;
                        fp.ParentID = parentId;
                        fp.ShowDialog();
                    }
                    else // 在公共文件夹中操作文件
                    {
                        // 找出目录属性中的文件作者UKSN
                        string dirAuthor = dgv_FileList.CurrentRow.Cells["USER_ACL"].Value.ToString();
                        // 如果文件为加密文件，则检测当前用户是否有权限打开此文件
                        if ((Boolean)(dgv_FileList.CurrentRow.Cells["PROTECTED"].Value) == true)
                        {                        
                            // 如果当前用户就是文件的作者，则把权限直接设为true，否则向后台索取权限
                            if (Array.IndexOf(dirAuthor.Split('*'), Program.UserUKSN) >= 0)
                            {
                                Boolean[] results = this.GetUserPower(filename);
                                Boolean dirModify = false;
                                // 判断权限，是否可以浏览该目录
                                if (results != null)
                                {
                                    dirModify = results[2];
                                }
                                else
                                {
                                    // Here a null answer from GetUserPower ends the command
                                    // without a dialog, whereas the level-0 branch opens the
                                    // dialog with false.
                                    return;
                                }
                                // 创建文件属性窗口，同时显示文件信息
                                Form_DirProperty fp = new Form_DirProperty(fileInfo, dirModify);
                                fp.Owner = this;
                                fp.ParentID = parentId;
                                fp.ShowDialog();
                            }
                            else
                            {
                                MessageBox.Show("对不起，您没有操作该文件的权限");
                                return;
                            }
                        }
                        else // 文件非加密
                        {
                            // 创建文件属性窗口，同时显示文件信息							
                            Form_DirProperty fp = new Form_DirProperty(fileInfo, true);
                            fp.Owner = this;
                            fp.ParentID = parentId;
                            fp.ShowDialog();
                        }
                    }
                }

                if (DirChangedInfo != null)
                {
                    // 将修改的属性内容存到服务器，并记录修改日志
                    UpdateDirInfo();
                    刷新toolStripMenuItem_Click(sender, e);
                }     
            }
            else      //选中文件
            {
                // Inbox files: column 1 is the name, column 8 is passed to Form_AccessriesInfo as
                // it is, and the size is the row's realFilesize entry.
                if (selectedNode.Tag.ToString() == "*inbox")
                {
                    // 获取当前选中的文件名
                    string localFile = dgv_FileList.SelectedRows[0].Cells[1].Value.ToString();
                    string localSize = realFilesize[dgv_FileList.SelectedRows[0].Index];
                    string localType = dgv_FileList.SelectedRows[0].Cells[3].Value.ToString();
                    string localAdd = dgv_FileList.SelectedRows[0].Cells[4].Value.ToString();
                    string pushkyString = dgv_FileList.SelectedRows[0].Cells[8].Value.ToString();
                    Form_AccessriesInfo fai = new Form_AccessriesInfo(localFile, localSize, localType, localAdd, pushkyString);
                    fai.ShowDialog();

                    if (fai.IsDownload)
                    {
                        // The transfer fields are reset here, and each array gets one entry per
                        // selected row.
                        CopyFrom = "3";
                        localFilesNameArray = null;
                        netFilesPathArray = new string[dgv_FileList.SelectedRows.Count];
                        netFilesNameArray = new string[dgv_FileList.SelectedRows.Count];
                        fileSizeArray = new string[dgv_FileList.SelectedRows.Count];
                        DownfileSizeArray = new string[dgv_FileList.SelectedRows.Count];

                        for (int i = 0; i < dgv_FileList.SelectedRows.Count; i++)
                        {
                            netFilesPathArray[i] = dgv_FileList.SelectedRows[i].Cells[7].Value.ToString();
                            netFilesNameArray[i] = dgv_FileList.SelectedRows[i].Cells[1].Value.ToString();
                            // Column 2 is the displayed size; the real byte count goes separately
                            // into DownfileSizeArray and then into the task's column 15.
                            fileSizeArray[i] = dgv_FileList.SelectedRows[i].Cells[2].Value.ToString();
                            // 得到文件真实大小
                            DownfileSizeArray[i] = realFilesize[dgv_FileList.SelectedRows[i].Index];
                        }
             
                        // 传输线程(选择另存文件)
                        SaveFileDialog sfd = new SaveFileDialog();
                        sfd.InitialDirectory = "c:";
                        sfd.Filter = "文本文件|*.*|C#文件|*.cs|所有文件|*.*";
                        // FilterIndex is 1-based, so 3 selects the third pair, 所有文件 with *.*.
                        sfd.FilterIndex = 3;
                        sfd.Title = "保存附件";
                        sfd.FileName = netFilesNameArray[0];
                        if (sfd.ShowDialog() == DialogResult.OK)
                        {
                            localPath = sfd.FileName;
                            // Only the folder of the chosen path is kept.
                            localPath = Path.GetDirectoryName(localPath);
                            CheckLocalName(netFilesNameArray, localPath);

                            for (int i = 0; i < netFilesNameArray.Length; i++)
                            {
                                // Each task row has 16 columns: 0 and 1 hold the name and the
                                // displayed size, 3 the status text, 8 the local folder, 9 the
                                // server path and 15 the real size.
                                DataRow drTask = ds_TempSet.Tables["上传下载列表"].NewRow();
                                drTask[0] = netFilesNameArray[i];
                                drTask[1] = fileSizeArray[i];
                                drTask[2] = 0;
                                drTask[3] = "正在下载";
                                drTask[4] = "";
                                drTask[5] = "";
                                drTask[6] = "";
                                drTask[7] = "收件箱";
                                drTask[8] = localPath; //若网络端文件名，下载后本地不能重命名
                                drTask[9] = netFilesPathArray[i];
                                drTask[10] = 0;
                                drTask[11] = 0;
                                drTask[12] = 0;
                                drTask[13] = isCut;
                                drTask[14] = 0;
                                drTask[15] = DownfileSizeArray[i];

                                // 向DataSet中添加行，DataGridView在Timer中添加，如果在此添加，添加一个就会触发一次DataGridView的更新
                                try
                                {
                                    ds_TempSet.Tables["上传下载列表"].Rows.Add(drTask);
                                }
                                catch (Exception ex)
                                {
                                    MessageBox.Show(ex.ToString());
                                    netFilesNameArray = null;
                                    netFilesPathArray = null;
                                    fileSizeArray = null;
                                    DownfileSizeArray = null;
                                    isCut = false;
                                    System.GC.Collect();
                                    // A failed Add clears the transfer arrays and stops queueing;
                                    // tasks added before it stay queued.
                                    break;
                                }
                                // The return value is stored in column 12, and 0 switches the
                                // status from 正在下载 to 等待下载.
                                int i_Finish = GetDecryptDownloadWorker(drTask);
                                drTask[12] = i_Finish;
                                if (i_Finish == 0)
                                {
                                    drTask[3] = "等待下载";
                                }
                            }
                        }
                    }
                    return;
                }

                // 检测用户对文件属性的权限
                String parentId = dgv_FileList.SelectedRows[0].Cells["PARENT_ID"].Value.ToString();
                // For server files the parent folder row supplies USER_ACL and the column 11 flag,
                // so it has to be present in Tables[0].
                Object[] findTR = new Object[1];
                findTR[0] = parentId;
                // 取到双击文件父级目录信息
                DataRow drParent = ds_AllFileList.Tables[0].Rows.Find(findTR);
                // 获取父目录的权限
                String PAuthor = drParent["USER_ACL"].ToString();

                // 获取双击文件UKSN
                string currentfilepath = dgv_FileList.SelectedRows[0].Cells[0].Value.ToString();
                // 获取文件属性数组（包括属性所在的节点ID，父级ID）
                string[] fileInfo = GetFileInfo(currentfilepath);
                                     
                // 获得文件是否加密的标记
                Boolean fileIsProtect = (Boolean)dgv_FileList.SelectedRows[0].Cells["PROTECTED"].Value;//获取当前的加锁状态（PROTECTED）

                // 不需要审批的节点，只有查看属性功能
                if (drParent[11].ToString() != "True")
                {
                    // As for folders, any column 11 text other than "True" gives this single
                    // dialog to every user.
                    Form_FileProperty fp = new Form_FileProperty(fileInfo, true);
                    fp.Owner = this;
                    fp.ParentID = parentId;
                    fp.ShowDialog();
                    if (FileChangedInfo != null)
                    {
                        UpdateFileInfo();
                        刷新toolStripMenuItem_Click(sender, e);
                    }
                    return;
                }

                // 判断当前用户是否为该目录的负责人
                Boolean isLeader = isLeaderOrParentLeader(parentId);
                // 如果该用户是领导或者该文件的作者，就可以修改协作信息
                if (Program.UserRole == "1" ||
                    dgv_FileList.CurrentRow.Cells["AUTHOR_UKSN"].Value.ToString() == Program.UserUKSN || 
                    isLeader)
                {
                    // Full rights go to role "1", to the file's AUTHOR_UKSN, or to a leader as
                    // reported by isLeaderOrParentLeader; collaborator candidates come from the
                    // parent's USER_ACL.
                    string[] allUserUksn = null;
                    if (PAuthor != null)
                    {
                        allUserUksn = GetString(PAuthor, "*");
                    }
                    // 创建文件属性窗口，同时显示文件信息及设置权限窗口
                    Form_FileProperty fp = new Form_FileProperty(fileInfo, fileIsProtect, allUserUksn);   //此时的（allUserUksn）为父目录的协作者列表
                    fp.Owner = this;
                    fp.ParentID = parentId;
                    fp.ShowDialog();
                }
                else if (fileIsProtect) // 向后台索取权限
                {
                    Boolean[] results = this.GetUserPower(currentfilepath);
                    Boolean fileIsModify = false;
                    // 判断权限，是否可以修该属性
                    if (results != null)
                    {
                        fileIsModify = results[2];
                    }
                    else
                    {
                        // A null power answer ends the command without opening a dialog.
                        return;
                    }

                    // 创建文件属性窗口，同时显示文件信息
                    Form_FileProperty fp = new Form_FileProperty(fileInfo, fileIsModify);
                    fp.Owner = this;
                    fp.ParentID = parentId;
                    fp.ShowDialog();
                }
                else // 文件非加密
                {
                    // 创建文件属性窗口，同时显示文件信息							
                    Form_FileProperty fp = new Form_FileProperty(fileInfo, true);
                    fp.Owner = this;
                    fp.ParentID = parentId;
                    fp.ShowDialog();
                }


                if (FileChangedInfo != null)
                {
                    // 将修改的属性内容存到服务器，并记录修改日志
                    UpdateFileInfo();
                    刷新toolStripMenuItem_Click(sender, e);
                }
            }    
    }
            

        /// <summary>
        /// 判断文件是否为加锁文件
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private bool IsFileInUse(string fileName)
        {
            // b starts true, but every path returns a set value: false after a successful
            // exclusive open and true after a failed one.
            bool b = true;
            if (File.Exists(fileName))
            {
                FileStream fs = null;
                try
                {
                    // FileShare.None fails if any other handle has the file open, so a successful
                    // open means no one else is using it; finally closes the stream at once.
                    fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.None);
                    b = false;
                }
                catch
                {
                    MessageBox.Show("该文件正被使用！请稍后重试！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return true;
                }
                finally
                {
                    if (fs != null)
                    {
                        fs.Close();
                    }
                }
                return b;
            }
            // A missing file returns false after its own message, the same result a free file
            // gives.
            MessageBox.Show("文件" + fileName + " 不存在", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }
    }
}
