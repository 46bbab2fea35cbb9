/*
 * Implements the new-folder, cut, copy and paste actions of the file window for local folders
 * (tree node Tag null) and netdisk folders (Tag is a folder ID, "0" for the root, "*inbox" for the
 * inbox). Copy moves no data: it records the selected grid rows in shared arrays and sets the
 * source in CopyFrom, "1" local, "2" netdisk, "3" inbox. Cut sets isCut and then runs copy. Paste
 * uses MyOldNode as the target and then does one of three things: moves or copies local files,
 * calls the web service for netdisk cuts, or queues rows in 上传下载列表 for transfer workers. Paste
 * also ends drags, so many exits clear dragData and refresh.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Resources;
using System.Management;


namespace userwebfiles
{
    public partial class webFiles : Form
    {
        #region window窗体设计

        #region 新建文件夹
        /// <summary>
        /// Creates a folder under the selected node, named 新建文件夹 plus a timestamp. For a netdisk
        /// folder, the row goes into the in-memory list and the whole list is sent to the service;
        /// on success the list is reloaded from the server. For a local folder, the directory is
        /// created on disk. Either way the view is refreshed afterwards.
        /// </summary>
        private void 新建文件夹ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //若选中的不是本地路径则执行
            if (fileTreeView.SelectedNode.Tag != null)
            {
                // The node Tag is the netdisk folder ID that becomes the new folder's parent.
                string id=selectedNode.Tag as string;
                if (id == "*inbox")
                {
                    MessageBox.Show("对不起！暂不支持在收件箱建立文件夹！");
                    return;
                }
                // Permission is checked only for protected folders. Role "1" and leaders of this
                // folder or a parent skip the check; everyone else needs the first flag returned
                // by GetUserPower.
                bool isprotect = isCurrentProtected(id);
                if (isprotect)
                {
                    bool isLeader = isLeaderOrParentLeader(id);
                    if (Program.UserRole != "1" && !isLeader)
                    {
                        bool[] power = GetUserPower(id);
                        if (!power[0])
                        {
                            MessageBox.Show("对不起！您没有这个权限！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
                //给内存中的表添加一条新的数据
                DataRow row = ds_AllFileList.Tables[0].NewRow();
                    // DateTime.Now.ToString follows the current culture, so the dash, colon, space
                    // and slash separators are stripped to leave a compact stamp for the folder
                    // name. The same stamp is passed to the service below.
                    string time_name = DateTime.Now.ToString();
                    time_name = time_name.Replace("-", "");
                    time_name = time_name.Replace(":", "");
                    time_name = time_name.Replace(" ", "");
                    time_name = time_name.Replace("/", "");

                    row[1] = "新建文件夹" + time_name;
                    row[3] = DateTime.Now.ToString();
                    // Column 5 set to "0" marks the row as a folder, the same test the tree and
                    // the grid use to tell folders from files.
                    row[5] = "0";
                    row[6] = Program.UserUKSN;
                    // Column 7 receives the selected folder ID as the new row's parent.
                    row[7] = id;
                    // Column 11 is the protected flag that paste later reads from a target
                    // folder's row.
                    row[11] = false;//默认不保密
                    row[12] = Program.UserCompany;
                    row[13] = Program.UserName;
                // The row is added before the call because the service receives the whole
                // ds_AllFileList. Each failure path below removes it again, so the memory table
                // does not keep a folder the server did not accept.
                ds_AllFileList.Tables[0].Rows.Add(row);
              
                //创建WebService需要的参数
                string[] sessions = { Program.UserUKSN, Program.UserCompany, Program.UserRole };
                string result ;
                try
                {
                    result =
                        iCofferWebService.UpdateSharedFileListLog(sessions, Program.UserCompany, ds_AllFileList, time_name, selectedNodePath);
                }
                catch (Exception exp)
                {
                    // Any exception from the call stops here, before the refresh, leaving the view
                    // as it was.
                    MessageBox.Show(exp.ToString());
                    ds_AllFileList.Tables[0].Rows.Remove(row);
                    return;
                }

                //webservice返回成功就读取网盘服务器数据库，否则内存表格删除所添加的行
                if (result == "0")
                {
                    // A result of "0" means success, and the whole list is reloaded so
                    // ds_AllFileList reflects the server's copy in place of the locally added row.
                    ds_AllFileList = iCofferWebService.GetAllFileDirList(sessions);
                }
                else
                {
                    // Any other result is shown to the user as the error text.
                    MessageBox.Show(result);
                    ds_AllFileList.Tables[0].Rows.Remove(row);
                }
                // The refresh runs after both success and failure.
                刷新toolStripMenuItem_Click(sender, e);
            }
            else
            {
                //本地目录
                string time_name = DateTime.Now.ToString();
                time_name = time_name.Replace("-", "");
                time_name = time_name.Replace(":", "");
                time_name = time_name.Replace(" ", "");
                time_name = time_name.Replace("/", "");

                string new_name = "新建文件夹" + time_name;               

                string new_file = selectedNodePath;
                // The first five characters of the tree path are the local-disk prefix; removing
                // them leaves the filesystem path.
                new_file = new_file.Remove(0, 5);

                string new_dir = new_file + "\\" + new_name;

                // The existence check turns a clash with an existing directory into a no-op
                // instead of a second creation.
                if (!Directory.Exists(new_dir))
                {
                    Directory.CreateDirectory(new_dir);
                }

                刷新toolStripMenuItem_Click(sender, e);
            }
        }
        #endregion

        #region 剪切
        /// <summary>
        /// Cut is copy with isCut set first; both branches do the same. Copy does not reset isCut
        /// when it succeeds, so the flag survives into paste, where it decides move versus copy;
        /// copy's own failure paths may still turn paste off.
        /// </summary>
        private void 剪切ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (fileTreeView.SelectedNode.Tag!=null)
            {
                isCut = true;
                tsbt_paste.Enabled = true;
                复制ToolStripMenuItem_Click(sender, e);
            }
            else
            {
                isCut = true;
                tsbt_paste.Enabled = true;
                复制ToolStripMenuItem_Click(sender, e);
            }
        }
        #endregion

        #region 复制
        /// <summary>
        /// Records the current grid selection for a later paste. The branch depends on the selected
        /// tree node: local, inbox or netdisk. Each branch fills only its own arrays, so paste can
        /// tell the source from which arrays are non-null, together with CopyFrom.
        /// </summary>
        private void 复制ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //每次复制前先清空静态变量的内容
            localFilesNameArray = null;
            netFilesNameArray = null;
            netFilesPathArray = null;
            fileSizeArray = null;
            DownfileSizeArray = null;
            System.GC.Collect();

            // copyOrDrag marks a menu-driven copy, so paste takes its target from the selected
            // node.
            copyOrDrag = true;

            if (fileTreeView.SelectedNode.Tag == null)                                 //选中的树节点的Tag是否为null
            {
                //buffer保存成string[]  
                localFilesNameArray = new string[dgv_FileList.SelectedRows.Count];  //得到boffer的文件列表名字
                fileSizeArray = new string[dgv_FileList.SelectedRows.Count];       //得到文件列表文件大小

                // Local grid rows give the name in column 0 and the size in column 1.
                for (int i = 0; i < localFilesNameArray.Length; i++)
                {
                    localFilesNameArray[i] = dgv_FileList.SelectedRows[i].Cells[0].Value.ToString();
                    fileSizeArray[i] = dgv_FileList.SelectedRows[i].Cells[1].Value.ToString();
                }

                //对所选中的项进行判断的目的在于禁止对文件夹进行剪切操作
                foreach (string msg in fileSizeArray)
                {
                    // An empty size marks a directory in the local grid. One directory in the
                    // selection cancels the whole copy, clears the cut flag and disables paste.
                    if (msg == "")
                    {
                        MessageBox.Show("对不起！该版本暂不支持文件夹上传和文件夹之间的复制剪切！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        localFilesNameArray = null;
                        fileSizeArray = null;
                        isCut = false;
                        System.GC.Collect();
                        tsbt_paste.Enabled = false;
                        return;
                    }
                }
                // localPath keeps the source directory; paste joins it with each name.
                localPath = selectedNodePath;                                       //本地路径
                localPath = localPath.Remove(0, 5);             //把本地前缀取消

                CopyFrom = "1";

                tsbt_paste.Enabled = true;
                return;
            }

            //tag是网盘ID的话执行下面的
            if (selectedNode.Tag.ToString() == "*inbox")
            {
                // Inbox rows use different columns: 7 is the server path, 1 the name and 2 the
                // displayed size.
                CopyFrom = "3";
                tsbt_paste.Enabled = true;
                netFilesPathArray = new string[dgv_FileList.SelectedRows.Count];//网盘文件paht
                netFilesNameArray = new string[dgv_FileList.SelectedRows.Count];//网盘文件名
                fileSizeArray = new string[dgv_FileList.SelectedRows.Count];
                DownfileSizeArray = new string[dgv_FileList.SelectedRows.Count];

                for (int i = 0; i < dgv_FileList.SelectedRows.Count; i++)
                {
                    netFilesPathArray[i] = dgv_FileList.SelectedRows[i].Cells[7].Value.ToString();
                    netFilesNameArray[i] = dgv_FileList.SelectedRows[i].Cells[1].Value.ToString();
                    fileSizeArray[i] = dgv_FileList.SelectedRows[i].Cells[2].Value.ToString();
                    // realFilesize is indexed by the row's position in the bound table. It holds
                    // the unformatted size saved before the grid replaced column 2 with a unit
                    // string, so the transfer row gets the raw value.
                    DownfileSizeArray[i] = realFilesize[dgv_FileList.SelectedRows[i].Index];
                }

                // Inbox copies skip the folder and permission checks that netdisk folders get
                // below.
                return;
            }
            // In a netdisk folder, column 5 "0" marks a folder. Folders cannot be downloaded, so
            // any folder in the selection clears CopyFrom and disables paste.
            for (int i = 0; i < dgv_FileList.SelectedRows.Count; i++)
            {
                string msg = dgv_FileList.SelectedRows[i].Cells[5].Value.ToString();
                if (msg == "0")
                {
                    MessageBox.Show("对不起，暂不支持文件夹下载");
                    CopyFrom = null;
                    粘贴ToolStripMenuItem.Enabled = false;
                    tsbt_paste.Enabled = false;
                    return;
                }
            }
            //判断是否有权下载
            string x=selectedNode.Tag.ToString();

            // Each selected file is checked against its own protection, while the leader test uses
            // the current folder x. A user who is neither role "1" nor a leader needs one of the
            // first two GetUserPower flags for every file; the first refusal aborts the whole
            // copy.
            foreach (DataGridViewRow row in dgv_FileList.SelectedRows)
            {
                string id = row.Cells[0].Value.ToString();
                bool isprotect = isCurrentProtected(id);
                if (isprotect)
                {
                    bool isLeader = isLeaderOrParentLeader(x);
                    if (Program.UserRole != "1" && !isLeader)
                    {
                        bool[] power = GetUserPower(id);
                        if (!power[0] && !power[1])
                        {
                            MessageBox.Show("对不起！您没有权限下载文件 " + row.Cells[1].Value.ToString(), "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            CopyFrom = null;
                            粘贴ToolStripMenuItem.Enabled = false;
                            tsbt_paste.Enabled = false;
                            return;
                        }
                    }
                }
            }

            try
            {
                if (dgv_FileList.SelectedRows[0].Cells[5].Value.ToString() == "0")
                {
                    MessageBox.Show("对不起，暂不支持文件夹下载");
                    return;
                }

                // Netdisk rows take the server path from column 8, not column 7 as in the inbox
                // grid.
                netFilesPathArray = new string[dgv_FileList.SelectedRows.Count];//网盘文件paht
                netFilesNameArray = new string[dgv_FileList.SelectedRows.Count];//网盘文件名
                fileSizeArray = new string[dgv_FileList.SelectedRows.Count];
                DownfileSizeArray = new string[dgv_FileList.SelectedRows.Count];
                for (int i = 0; i < dgv_FileList.SelectedRows.Count; i++)
                {
                    netFilesPathArray[i] = dgv_FileList.SelectedRows[i].Cells[8].Value.ToString();
                    netFilesNameArray[i] = dgv_FileList.SelectedRows[i].Cells[1].Value.ToString();
                    fileSizeArray[i] = dgv_FileList.SelectedRows[i].Cells[2].Value.ToString();
                    DownfileSizeArray[i] = realFilesize[dgv_FileList.SelectedRows[i].Index];
                }
                // netPath records the source folder path, shown as the "from" location of download
                // rows.
                netPath = selectedNodePath;
            }
            catch (Exception exp)
            {
                // On any error while reading the cells, this returns before CopyFrom is set to
                // "2".
                MessageBox.Show(exp.ToString());
                return;
            }

            tsbt_paste.Enabled = true;

            // CopyFrom "2" routes paste to the netdisk-source block at the end.
            CopyFrom = "2";
        }
        #endregion

        #region 粘贴
        /// <summary>
        /// Completes a copy, cut or drag against MyOldNode. Three source blocks run in order: inbox
        /// (CopyFrom "3"), local (localFilesNameArray set) and netdisk (netFilesNameArray set,
        /// CopyFrom not "3"). A copy fills only one source's arrays, so an inbox paste passes
        /// through the later two blocks without effect.
        /// </summary>
        private void 粘贴ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // After a drag, MyOldNode already holds the drop node, so it is overwritten from the
            // selection only for menu copies.
            if (copyOrDrag)
                MyOldNode = selectedNode;                 //全局变量保存选中树节点，下面的方法用到               
            //保存拖拽终点树节点
            TreeNode endNode = MyOldNode;
            lastDragNode = endNode;        

            if(CopyFrom=="3")
            {
                // Inbox files can only be downloaded into local folders.
                if (MyOldNode.Tag != null)
                {
                    MessageBox.Show("网盘间复制功能正在开发，请稍后。");
                    return;
                }
                //询问用户是否确定操作
                if (MessageBox.Show("确定要下载这" + netFilesNameArray.Length.ToString() + "个文件吗?", "提示框", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    // The 我的电脑 node is refused as a download target.
                    if (MyOldNode.Text =="我的电脑")
                    {
                        MessageBox.Show("非法路径！请重新选择路径！");
                        isCut = false;
                        return;
                    }
                    localPath = MyOldNode.FullPath;
                    // As in copy, the first five characters are the local-tree prefix.
                    localPath = localPath.Remove(0, 5);

                    //检查本地是否有重名文件，如果有询问是否覆盖；
                    string exist_files = CheckLocalName(netFilesNameArray, localPath);
                    // CheckLocalName returns the clashing names as one string, and an empty string
                    // means no clash. Choosing OK overwrites; Cancel aborts.
                    if (exist_files.Length > 0)
                    {
                        if (DialogResult.Cancel == MessageBox.Show("文件 " + exist_files + "已存在，是否覆盖已有文件？", "提示",
                                                            MessageBoxButtons.OKCancel, MessageBoxIcon.Information))
                        {
                            
                            //若之前拖拽成功，则现在要将dragdata置空后继续刷新，然后退出函数
                            if (dragData != null)
                            {
                                // Clearing the drag state lets the next mouse-down start a fresh
                                // drag instead of reusing this one.
                                dragBoxFromMouseDown = Rectangle.Empty;
                                dragData = null;
                                localPath = null;
                                刷新toolStripMenuItem_Click(sender, e);                                
                            }

                            return;
                        }
                    }

                    // Each file becomes a row in the transfer table; the column meanings are those
                    // set up in the constructor.
                    for (int i = 0; i < netFilesNameArray.Length; i++)
                    {
                        DataRow row = ds_TempSet.Tables["上传下载列表"].NewRow();

                        row[0] = netFilesNameArray[i];//下载文件名
                        row[1] = fileSizeArray[i];//文件大小
                        row[2] = 0;//传输数值，暂时为0
                        row[3] = "正在下载";//传输状态，初始化为正在下载
                        row[4] = "";//加密状态
                        row[5] = "";//上传日期
                        row[6] = "";//上传人
                        row[7] = "收件箱";//从……路径
                        row[8] = localPath;//到……路径

                        row[9] = netFilesPathArray[i];//网盘文件path，下载和剪切要用
                        row[10] = 0; //文件创建时间，用于判断磁盘文件是否修改过
                        row[11] = 0;//index，用于在节点中标记该节点和表中的哪一条节点对应
                        row[12] = 0;//线路，用于确定节点中上传下载列表中的主线还是第二通道
                        row[13] = isCut; //true为剪切，false为复制
                        // Column 14 counts transferred parts and starts at 0; for downloads,
                        // column 15 carries the raw size.
                        row[14] = 0;
                        row[15] = DownfileSizeArray[i];
                        
                        try
                        {
                            // The table's key is name, net location, local location and server
                            // path, so queueing the same file to the same place twice throws here;
                            // the error clears the whole clipboard.
                            ds_TempSet.Tables["上传下载列表"].Rows.Add(row);
                        }
                        catch (Exception exp)
                        {
                            MessageBox.Show(exp.ToString());
                            netFilesNameArray = null;
                            netFilesPathArray = null;
                            fileSizeArray = null;
                            DownfileSizeArray = null;
                            isCut = false;
                            System.GC.Collect();
                            tsbt_paste.Enabled = false;
                            return;
                        }

                        //新添加的进度条加载
                        int index_ = GetDecryptDownloadWorker(row);
                        // The value from GetDecryptDownloadWorker is stored in column 12; when it
                        // is 0, the status is switched from 正在下载 to 等待下载.
                        row[12] = index_;
                        if (index_ == 0)
                            row[3] = "等待下载";
                    }
                }
            }

            // For a local source, the target Tag decides the action: inbox (refused), local disk
            // (null), netdisk root "0" (refused) or a netdisk folder (upload).
            if (localFilesNameArray != null)
            {
                string _targetNode = MyOldNode.Tag as string;
                if (_targetNode == "*inbox")
                {
                    //若之前拖拽成功，则现在要将dragdata置空后继续刷新，然后退出函数
                    if (dragData != null)
                    {
                        dragBoxFromMouseDown = Rectangle.Empty;
                        dragData = null;
                        localPath = null;
                        刷新toolStripMenuItem_Click(sender, e);                        
                    }
                    MessageBox.Show("收件箱只能接收附件");
                    return;
                }
                if (_targetNode == null)                             //判断是否为本地磁盘
                {
                    // The trailing backslash is added before the prefix strip, so the target path
                    // ends in a separator.
                    string _targetLocalspace = MyOldNode.FullPath + "\\";
                    _targetLocalspace = _targetLocalspace.Remove(0, 5);

                    // isCut is captured first because the move path resets isCut inside the loop.
                    // foreach also keeps the array it started with, so setting localFilesNameArray
                    // to null mid-loop does not stop the remaining files.
                    bool moveFiles = isCut;
                    foreach (string name in localFilesNameArray)
                    {
                        string fromPath = localPath + "\\" + name;
                        if (moveFiles)
                        {
                            // A cut is one-shot: after each move the clipboard is emptied, paste
                            // is disabled and the view refreshed.
                            MoveFileOrDir(fromPath, _targetLocalspace);
                            CopyFrom = null;
                            localFilesNameArray = null;
                            netFilesNameArray = null;
                            netFilesPathArray = null;
                            fileSizeArray = null;
                            DownfileSizeArray = null;
                            isCut = false;
                            System.GC.Collect();
                            刷新toolStripMenuItem_Click(sender, e);
                            tsbt_paste.Enabled = false;
                        }
                        else
                        {
                            // A copy keeps the clipboard and paste enabled, so the same files can
                            // be pasted again elsewhere.
                            CopyFileOrDir(fromPath, _targetLocalspace);
                            刷新toolStripMenuItem_Click(sender, e);
                            tsbt_paste.Enabled = true;
                        }
                    }
                    return;
                }
                else if (_targetNode == "0")
                {
                    MessageBox.Show("非法路径！不能在根目录上传文件！", "错误",
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    if (dragData != null)
                    {
                        dragBoxFromMouseDown = Rectangle.Empty;
                        dragData = null;
                        localPath = null;
                        刷新toolStripMenuItem_Click(sender, e);                        
                    }
                    return;

                }
                else
                {
                    // An empty size marks a local directory; uploads refuse any selection that
                    // contains one.
                    foreach (string msg in fileSizeArray)
                    {
                        if (msg == "")
                        {
                            MessageBox.Show("对不起！该版本暂不支持文件夹上传和文件夹之间的复制剪切！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            if (dragData != null)
                            {
                                dragBoxFromMouseDown = Rectangle.Empty;
                                dragData = null;
                                localPath = null;
                                刷新toolStripMenuItem_Click(sender, e);                                
                            }
                            localFilesNameArray = null;
                            fileSizeArray = null;
                            isCut = false;
                            System.GC.Collect();
                            tsbt_paste.Enabled = false;
                            return;
                        }
                    }

                    // DataRowCollection.Find searches the list table's primary key, which takes an
                    // integer folder ID, so the tag string is converted.
                    DataRow parentrow = ds_AllFileList.Tables[0].Rows.Find(Convert.ToInt32(_targetNode));

                    // Column 11 is the protected flag. Uploads into a protected folder need the
                    // second GetUserPower flag unless the user is role "1" or a leader.
                    if ((bool)parentrow[11])
                    {
                         bool isLeader = isLeaderOrParentLeader(_targetNode);
                         if (Program.UserRole != "1" && !isLeader)
                            {
                                bool[] power = GetUserPower(_targetNode);
                                if (!power[1])
                                {
                                    MessageBox.Show("对不起！您无权在该文件夹上传文件！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    if (dragData != null)
                                    {
                                        dragBoxFromMouseDown = Rectangle.Empty;
                                        dragData = null;
                                        localPath = null;
                                        刷新toolStripMenuItem_Click(sender, e);                                        
                                    }
                                    return;
                                }
                            }
                    }

                    //先检查重名
                    string exist_files = CheckNetName(localFilesNameArray, _targetNode);
                    // Unlike downloads, a name clash on the netdisk is never overwritten; the
                    // whole paste is refused.
                    if (exist_files.Length > 0)
                    {
                        MessageBox.Show("文件 " + exist_files + "已存在，请重新选择路径或删除已有文件");
                        if (dragData != null)
                        {
                            dragBoxFromMouseDown = Rectangle.Empty;
                            dragData = null;
                            localPath = null;
                            刷新toolStripMenuItem_Click(sender, e);                            
                        }
                        return;
                    }


                    //询问用户是否确定操作
                    if (MessageBox.Show("确定要上传这" + localFilesNameArray.Length.ToString() + "个文件吗?", "提示框", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                    {

                        // fileParentId is the target folder ID, written into column 15 of each
                        // upload row.
                        fileParentId = MyOldNode.Tag as string;

                        for (int i = 0; i < localFilesNameArray.Length; i++)
                        {
                            DataRow row = ds_TempSet.Tables["上传下载列表"].NewRow();

                            row[0] = localFilesNameArray[i];//文件名
                            row[1] = fileSizeArray[i];//文件大小
                            row[2] = 0;//传输数值，暂时为0
                            row[3] = "正在上传";//传输状态，初始化为正在上传
                            row[4] = "";//加密状态
                            row[5] = "";//上传日期
                            row[6] = "";//上传人
                            // Columns 7 and 8 keep their net and local meanings for uploads, so
                            // the target tree path goes in 7 and the source directory in 8.
                            row[7] = MyOldNode.FullPath;//上传到路径
                            row[8] = localPath;//从……路径

                            row[9] = "";
                            row[10] = 0;
                            row[11] = 0;
                            row[12] = 0;
                            row[13] = isCut; 
                            row[14] = 0;
                            row[15] = fileParentId;

                            try
                            {
                                ds_TempSet.Tables["上传下载列表"].Rows.Add(row);
                            }
                            catch (Exception exp)
                            {
                                MessageBox.Show(exp.ToString());
                                localFilesNameArray = null;
                                fileSizeArray = null;
                                System.GC.Collect();
                                tsbt_paste.Enabled = false;
                                return;
                            }
                           // 新添加的进度条加载
                            int index_ = GetUploadWorker(row);
                            // The worker number from GetUploadWorker goes into column 12; when it
                            // is 0, the status becomes 等待上传.
                            row[12] = index_;
                            if (index_ == 0)
                                row[3] = "等待上传";
                        }
                    }
                }
            }

            //网盘
            if (netFilesNameArray != null && CopyFrom!="3")
            {
                // For a netdisk source, a netdisk target means a server-side move and a local
                // target (null Tag) means a download.
                if (MyOldNode.Tag != null)
                {
                    string _targetNode = MyOldNode.Tag as string;
                    if (_targetNode == "*inbox")
                    {
                        MessageBox.Show("收件箱只能接收附件");
                        return;
                    }

                    // Protection is tested with isCurrentProtected here. The permission rule
                    // matches the upload branch: role "1", a leader, or the second GetUserPower
                    // flag.
                    if (isCurrentProtected(_targetNode))
                    {
                        bool isLeader = isLeaderOrParentLeader(_targetNode);
                        if (Program.UserRole != "1" && !isLeader)
                        {
                            bool[] power = GetUserPower(_targetNode);
                            if (!power[1])
                            {
                                MessageBox.Show("对不起！您无权在该文件夹上传文件！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                if (dragData != null)
                                {
                                    dragBoxFromMouseDown = Rectangle.Empty;
                                    dragData = null;
                                    localPath = null;
                                    刷新toolStripMenuItem_Click(sender, e);                                    
                                }
                                return;
                            }
                        }
                    }

                    //先检查重名
                    string exist_files = CheckNetName(netFilesNameArray, _targetNode);
                    if (exist_files.Length > 0)
                    {
                        MessageBox.Show("文件 " + exist_files + "已存在，请重新选择路径或删除已有文件","提示",MessageBoxButtons.OK ,MessageBoxIcon.Information);
                        if (dragData != null)
                        {
                            dragBoxFromMouseDown = Rectangle.Empty;
                            dragData = null;
                            localPath = null;
                            刷新toolStripMenuItem_Click(sender, e);                            
                        }
                        return;
                    }

                    if (isCut)
                    {
                        bool newresult;
                        try
                        {
                            // NetdiskCutFiles takes all server paths and the target ID in one call
                            // and returns a bool. Only true clears the clipboard and refreshes;
                            // false leaves everything set, so paste can be tried again.
                            newresult = iCofferWebService.NetdiskCutFiles(netFilesPathArray, _targetNode);
                        }
                        catch (Exception exp)
                        {
                            MessageBox.Show(exp.ToString(), "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            netFilesPathArray = null;
                            netFilesNameArray = null;
                            fileSizeArray = null;
                            DownfileSizeArray = null;
                            isCut = false;
                            System.GC.Collect();
                            tsbt_paste.Enabled = false;
                            CopyFrom = null;
                            return;
                        }
                        if (newresult)
                        {
                            netFilesPathArray = null;
                            netFilesNameArray = null;
                            fileSizeArray = null;
                            DownfileSizeArray = null;
                            isCut = false;
                            System.GC.Collect();
                            CopyFrom = null;
                            刷新toolStripMenuItem_Click(sender, e);
                            tsbt_paste.Enabled = false;
                        }
                    }
                    else
                    {
                        // Between netdisk folders only cut is handled; a plain copy stops at this
                        // message with the clipboard intact.
                        MessageBox.Show("网盘间复制功能正在开发，请稍后。");
                    }
                }
                else
                {

                    //询问用户是否确定操作
                    if (MessageBox.Show("确定要下载这" + netFilesNameArray.Length.ToString() + "个文件吗?", "提示框", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                    {
                        if (MyOldNode.Text =="我的电脑")
                        {
                            MessageBox.Show("非法路径！请重新选择路径！");
                            isCut = false;
                            return;
                        }
                        // Follows the inbox download path, except that the "from" location is
                        // netPath instead of 收件箱.
                        localPath = MyOldNode.FullPath;
                        localPath = localPath.Remove(0, 5);

                        //检查本地是否有重名文件，如果有询问是否覆盖；
                        string exist_files = CheckLocalName(netFilesNameArray, localPath);
                        if (exist_files.Length > 0)
                        {
                            if (DialogResult.Cancel == MessageBox.Show("文件 " + exist_files + "已存在，是否覆盖已有文件？", "提示",
                                                                MessageBoxButtons.OKCancel, MessageBoxIcon.Information))
                            {
                                return;
                            }
                        }

                        for (int i = 0; i < netFilesNameArray.Length; i++)
                        {
                            DataRow row = ds_TempSet.Tables["上传下载列表"].NewRow();

                            row[0] = netFilesNameArray[i];//下载文件名
                            row[1] = fileSizeArray[i];//文件大小
                            row[2] = 0;//传输数值，暂时为0
                            row[3] = "正在下载";//传输状态，初始化为正在下载
                            row[4] = "";//加密状态
                            row[5] = "";//上传日期
                            row[6] = "";//上传人
                            row[7] = netPath;//从……路径
                            row[8] = localPath;//到……路径

                            row[9] = netFilesPathArray[i];//网盘文件path，下载和剪切要用
                            row[10] = 0; //文件创建时间，用于判断磁盘文件是否修改过
                            row[11] = 0;//index，用于在节点中标记该节点和表中的哪一条节点对应
                            row[12] = 0;//线路，用于确定节点中上传下载列表中的主线还是第二通道
                            row[13] = isCut; //true为剪切，false为复制
                            row[14] = 0;
                            row[15] = DownfileSizeArray[i];
                             
                            try
                            {
                                ds_TempSet.Tables["上传下载列表"].Rows.Add(row);
                            }
                            catch (Exception exp)
                            {
                                MessageBox.Show(exp.ToString());
                                netFilesNameArray = null;
                                netFilesPathArray = null;
                                fileSizeArray = null;
                                DownfileSizeArray = null;
                                isCut = false;
                                System.GC.Collect();
                                return;
                            }

                            // The worker number is stored and the 0 case handled as in the inbox
                            // block.
                            int index_ = GetDecryptDownloadWorker(row);
                            row[12] = index_;
                            if (index_ == 0)
                                row[3] = "等待下载";
                        }
                    }
                }
            }
        }
        #endregion

        #endregion
    }
}
