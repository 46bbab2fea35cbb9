/*
 * Handles the events of the background workers that run decrypting downloads, plain downloads and
 * uploads, and carries drag-and-drop from the file grid onto the directory tree. Worker 3 takes
 * DecryptDownloadingTasks[2], worker 4 takes [3] and worker 5 takes [4]. When a worker ends, its
 * handler finds its own row in the "上传下载列表" table by WorkerNum and status, then either marks the
 * row paused and saves state, or removes the finished row. A drag starts in
 * dgv_FileList_MouseDown, which records the pressed row, a drag box, CopyFrom and the source path.
 * MouseMove starts DoDragDrop, the tree's drag handlers track the hovered node in MyOldNode, and
 * DragDrop checks rights, fills the name, path and size arrays and calls the paste menu handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Web;

using System.Data.SqlClient;
using System.Management;

namespace userwebfiles
{
    public partial class webFiles : Form
    {
        #region 上下班相关的处理
        /// <summary>
        /// Only checks that DecryptDownloadingTasks exists; e.ProgressPercentage is not read, so
        /// progress reported by worker 2 changes nothing on screen.
        /// </summary>
        private void decryptdownload_backgroundWorker2_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (DecryptDownloadingTasks == null)
            {
                MessageBox.Show("error!");
                return;
            }
        }

        /// <summary>
        /// Runs on the UI thread after worker 2 ends. Error is checked first and Cancelled before
        /// Result, because RunWorkerCompletedEventArgs.Result throws when the work failed or was
        /// cancelled.
        /// </summary>
        private void decryptdownload_backgroundWorker2_RunWorkerCompleted(object sender,
            RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
                return;
            }
            DataRow[] rows;

            // A cancelled run pauses the row worker 2 owns: the filter pairs WorkerNum with the
            // downloading status, so other workers' rows are untouched. Index 3 gets '暂停下载',
            // indexes 4 and 6 are blanked, and WriteStateToXML saves the table before waitUpDown
            // is called.
            if (e.Cancelled == true)
            {
                rows = ds_TempSet.Tables["上传下载列表"].Select("WorkerNum = 2 and 状态 = '正在下载'");
                rows[0][3] = "暂停下载";
                rows[0][4] = "";
                rows[0][6] = "";
                WriteStateToXML();
                waitUpDown();
            }
            else
            {
                // The DoWork result is a bool boxed as object; ToString gives "True" or "False",
                // which bool.Parse turns back. A false result leaves the row in the table as it
                // is.
                bool result = bool.Parse(e.Result.ToString());
                if (result == true)
                {
                    // The tree goes back to the node that was the drop target (it stays as it is
                    // when nothing was dropped), and paste is enabled only while a copy source
                    // (CopyFrom) is still set.
                    fileTreeView.SelectedNode = lastDragNode ?? fileTreeView.SelectedNode;
                    粘贴ToolStripMenuItem.Enabled = (CopyFrom == null) ? false : true;
                    tsbt_paste.Enabled = (CopyFrom == null) ? false : true;

                    // Only a row at 进度 = 100 is removed, so a download leaves the list only after
                    // its progress reached the end.
                    rows = ds_TempSet.Tables["上传下载列表"].Select("进度 = 100 and WorkerNum = 2 and 状态 = '正在下载'");
                    ds_TempSet.Tables["上传下载列表"].Rows.Remove(rows[0]);
                }
            }
        }

        /// <summary>
        /// CancellationPending is read only after DownloadFilesDecrypt returns; setting e.Cancel
        /// then makes the completed handler take the paused path instead of reading the result,
        /// even though e.Result was already set.
        /// </summary>
        private void decryptdownload_backgroundWorker3_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            object arguments = e.Argument;
            // The slot index is one less than the worker number, and the array needs at least five
            // slots before worker 5 starts, since it reads index 4.
            e.Result = DownloadFilesDecrypt(worker, e, DecryptDownloadingTasks[2]);

            if (worker.CancellationPending)
            {
                e.Cancel = true;
            }
        }

        private void decryptdownload_backgroundWorker3_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (DecryptDownloadingTasks == null)
            {
                MessageBox.Show("error!");
                return;
            }
        }

        /// <summary>
        /// Same steps as the worker 2 handler, with WorkerNum = 3 in both filters, so this worker
        /// only pauses or removes its own row.
        /// </summary>
        private void decryptdownload_backgroundWorker3_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
                return;
            }
            DataRow[] rows;

            if (e.Cancelled == true)
            {
                rows = ds_TempSet.Tables["上传下载列表"].Select("WorkerNum = 3 and 状态 = '正在下载'");
                rows[0][3] = "暂停下载";
                rows[0][4] = "";
                rows[0][6] = "";
                WriteStateToXML();
                waitUpDown();
            }
            else
            {
                bool result = bool.Parse(e.Result.ToString());
                if (result == true)
                {
                    fileTreeView.SelectedNode = lastDragNode ?? fileTreeView.SelectedNode;
                    粘贴ToolStripMenuItem.Enabled = (CopyFrom == null) ? false : true;
                    tsbt_paste.Enabled = (CopyFrom == null) ? false : true;

                    rows = ds_TempSet.Tables["上传下载列表"].Select("进度 = 100 and WorkerNum = 3 and 状态 = '正在下载'");
                    ds_TempSet.Tables["上传下载列表"].Rows.Remove(rows[0]);
                }
            }
        }

        private void decryptdownload_backgroundWorker4_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            object arguments = e.Argument;
            // Slot 3 belongs to worker 4; this index and the WorkerNum = 4 in the completed
            // handler's filters must stay in step.
            e.Result = DownloadFilesDecrypt(worker, e, DecryptDownloadingTasks[3]);

            if (worker.CancellationPending)
            {
                e.Cancel = true;
            }
        }

        private void decryptdownload_backgroundWorker4_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (DecryptDownloadingTasks == null)
            {
                MessageBox.Show("error!");
                return;
            }
        }

        /// <summary>
        /// Mirrors the other decrypting workers' completion, matching rows by WorkerNum = 4.
        /// </summary>
        private void decryptdownload_backgroundWorker4_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
                return;
            }
            DataRow[] rows;

            if (e.Cancelled == true)
            {
                rows = ds_TempSet.Tables["上传下载列表"].Select("WorkerNum = 4 and 状态 = '正在下载'");
                rows[0][3] = "暂停下载";
                rows[0][4] = "";
                rows[0][6] = "";
                WriteStateToXML();
                waitUpDown();
            }
            else
            {
                bool result = bool.Parse(e.Result.ToString());
                if (result == true)
                {
                    fileTreeView.SelectedNode = lastDragNode ?? fileTreeView.SelectedNode;
                    粘贴ToolStripMenuItem.Enabled = (CopyFrom == null) ? false : true;
                    tsbt_paste.Enabled = (CopyFrom == null) ? false : true;

                    rows = ds_TempSet.Tables["上传下载列表"].Select("进度 = 100 and WorkerNum = 4 and 状态 = '正在下载'");
                    ds_TempSet.Tables["上传下载列表"].Rows.Remove(rows[0]);
                }
            }
        }

        private void decryptdownload_backgroundWorker5_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            object arguments = e.Argument;
            // Worker 5 reads DecryptDownloadingTasks[4], the highest slot used here.
            e.Result = DownloadFilesDecrypt(worker, e, DecryptDownloadingTasks[4]);

            if (worker.CancellationPending)
            {
                e.Cancel = true;
            }
        }

        private void decryptdownload_backgroundWorker5_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (DecryptDownloadingTasks == null)
            {
                MessageBox.Show("error!");
                return;
            }
        }

        /// <summary>
        /// Mirrors the other decrypting workers' completion, matching rows by WorkerNum = 5.
        /// </summary>
        private void decryptdownload_backgroundWorker5_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
                return;
            }
            DataRow[] rows;

            if (e.Cancelled == true)
            {
                rows = ds_TempSet.Tables["上传下载列表"].Select("WorkerNum = 5 and 状态 = '正在下载'");
                rows[0][3] = "暂停下载";
                rows[0][4] = "";
                rows[0][6] = "";
                WriteStateToXML();
                waitUpDown();
            }
            else
            {
                bool result = bool.Parse(e.Result.ToString());
                if (result == true)
                {
                    fileTreeView.SelectedNode = lastDragNode ?? fileTreeView.SelectedNode;
                    粘贴ToolStripMenuItem.Enabled = (CopyFrom == null) ? false : true;
                    tsbt_paste.Enabled = (CopyFrom == null) ? false : true;

                    rows = ds_TempSet.Tables["上传下载列表"].Select("进度 = 100 and WorkerNum = 5 and 状态 = '正在下载'");
                    ds_TempSet.Tables["上传下载列表"].Rows.Remove(rows[0]);
                }
            }
        }

        /// <summary>
        /// Upload worker: SendFileTask is handed to UploadFiles with the value 1. As with the
        /// downloads, a stop is only seen once UploadFiles returns.
        /// </summary>
        public void sendfile_backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            object arguments = e.Argument;
            e.Result = UploadFiles(worker, e, SendFileTask, 1);

            if (worker.CancellationPending)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Only SendFileTask is checked; no progress is drawn here.
        /// </summary>
        private void sendfile_backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (SendFileTask == null)
            {
                MessageBox.Show("error!");
                return;
            }
        }

        /// <summary>
        /// Failures show a formatted error box and return, leaving the table row in its sending
        /// status.
        /// </summary>
        private void sendfile_backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            string msg;
            if (e.Error != null)
            {
                msg = String.Format("错误: {0}", e.Error.Message);
                MessageBox.Show(msg, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            DataRow[] rows;

            if (e.Cancelled == true)
            {
                // This filter has no WorkerNum term, so the first row in the '正在发送' status is the
                // one set to '暂停发送'.
                rows = ds_TempSet.Tables["上传下载列表"].Select("状态 = '正在发送'");
                rows[0][3] = "暂停发送";
                rows[0][4] = "";
                rows[0][6] = "";
                WriteStateToXML();              
                waitUpDown();
            }
            else
            {
                bool result = bool.Parse(e.Result.ToString());
                if (result == true)
                {
                    // A finished upload leaves the table only once its 进度 is 100.
                    rows = ds_TempSet.Tables["上传下载列表"].Select("进度 = 100 and 状态 = '正在发送'");
                    ds_TempSet.Tables["上传下载列表"].Rows.Remove(rows[0]);
                }
            }
        }
        #endregion

        #region 单纯下载
        /// <summary>
        /// Plain download: downloadFilesEncrypt gets no task argument or worker number, and this
        /// DoWork never sets e.Cancel.
        /// </summary>
        private void backgroundWorker3_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            object arguments = e.Argument;
            e.Result = downloadFilesEncrypt(worker, e);
        }

        private void backgroundWorker3_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // e.ProgressPercentage goes straight into pb_Volume.Value, so reports must stay within
            // the bar's Minimum to Maximum range or the setter throws.
            pb_Volume.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// Only a successful run moves the tree selection back to lastDragNode; errors show a
        /// message and cancellation changes nothing.
        /// </summary>
        private void backgroundWorker3_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
                return;
            }
            if (e.Cancelled == true)
            {
                return;
            }
            fileTreeView.SelectedNode = lastDragNode ?? fileTreeView.SelectedNode;
        }
        #endregion

        #region fileTreeView相关
        /// <summary>
        /// Rebuilds item visibility and enablement each time the menu opens. The outer checks read
        /// fileTreeView.SelectedNode.Tag, the inner ones the selectedNode field, so the result
        /// depends on selectedNode matching the tree's selection.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            
            if (fileTreeView.SelectedNode.Tag != null)//选择非根块
            {
                // Tag "0" is the user's root: everything is hidden, and only role "1" gets new
                // folder and refresh back, plus delete, rename and properties while a grid row is
                // selected. Any other role opens an empty menu.
                if (selectedNode.Tag.ToString() == "0")//选择用户的根目录
                {
                    for (int i = 0; i < contextMenuStrip1.Items.Count; i++)
                    {
                        contextMenuStrip1.Items[i].Visible = false;
                    }
                    if (Program.UserRole == "1")
                    {
                        新建文件夹ToolStripMenuItem.Visible = true;
                        新建文件夹ToolStripMenuItem.Enabled = true;
                        刷新toolStripMenuItem.Visible = true;
                        刷新toolStripMenuItem.Enabled = true;
                        if (dgv_FileList.SelectedRows.Count == 0)
                        {
                            删除ToolStripMenuItem.Visible = false;
                            重命名ToolStripMenuItem.Visible = false;
                            属性ToolStripMenuItem.Visible = false;
                        }
                        else
                        {
                            删除ToolStripMenuItem.Visible = true;
                            删除ToolStripMenuItem.Enabled = true;
                            重命名ToolStripMenuItem.Visible = true;
                            重命名ToolStripMenuItem.Enabled = true;
                            属性ToolStripMenuItem.Visible = true;
                            属性ToolStripMenuItem.Enabled = true;
                        }
                    }
                    return;
                }
                else if (fileTreeView.SelectedNode.Tag != null)
                {
                    // For any other network folder CanAccessDir decides; without access every item
                    // is hidden.
                    bool access = CanAccessDir(selectedNode.Tag.ToString());
                    if (!access)
                    {
                        for (int i = 0; i < contextMenuStrip1.Items.Count; i++)
                        {
                            contextMenuStrip1.Items[i].Visible = false;                           
                        }
                        return;
                    }
                }
            }
            
            // From here every item starts visible and enabled, and the branches below take items
            // away. Paste follows CopyFrom, which is set when a grid row is pressed or dropped.
            for(int i =0;i<contextMenuStrip1.Items.Count;i++)
            {
                contextMenuStrip1.Items[i].Enabled = true;
                contextMenuStrip1.Items[i].Visible = true;
            }
            粘贴ToolStripMenuItem.Enabled = (CopyFrom == null) ? false : true;
            tsbt_paste.Enabled = (CopyFrom == null) ? false : true;
            if (fileTreeView.SelectedNode.Tag != null)
            {
                // The "*inbox" node never offers paste.
                if (selectedNode.Tag.ToString().Equals("*inbox"))
                {
                    粘贴ToolStripMenuItem.Enabled = false;
                    粘贴ToolStripMenuItem.Visible = false;
                    tsbt_paste.Enabled = false;
                }
                
                if (Program.UserRole == "0" && selectedNode.Tag.ToString() == "0")
                {
                    新建文件夹ToolStripMenuItem.Visible = false;
                }
                // Attachment sending and local encrypt/decrypt are hidden for every network
                // folder; 新建文件夹 comes back only when no grid row is selected.
                发送附件ToolStripMenuItem.Visible = false;
                加密本地文件ToolStripMenuItem1.Visible = false;
                解密本地文件ToolStripMenuItem1.Visible = false;
                tsbt_localdecrypt.Enabled = false;
                tsbt_localencrypt.Enabled = false;
                新建文件夹ToolStripMenuItem.Visible = false;
                // With no row selected, new folder, paste when enabled, and any item not set here
                // stay visible.
                if (dgv_FileList.SelectedRows.Count == 0)
                {
                    重命名ToolStripMenuItem.Visible = false;
                    新建文件夹ToolStripMenuItem.Visible = true;
                    剪切ToolStripMenuItem.Visible = false;
                    复制ToolStripMenuItem.Visible = false;
                    粘贴ToolStripMenuItem.Visible = 粘贴ToolStripMenuItem.Enabled;
                    删除ToolStripMenuItem.Visible = false;
                    属性ToolStripMenuItem.Visible = false;
                    不解密下载ToolStripMenuItem.Visible = false;
                }
                else
                {
                    // Cells[2] reads "未完成" for a row still in transfer: every item is disabled,
                    // then rename, refresh, delete and properties are turned back on.
                    if (dgv_FileList.SelectedRows[0].Cells[2].Value.ToString() == "未完成")//文件尚未传输完毕
                    {
                        for (int i = 0; i < contextMenuStrip1.Items.Count; i++)
                        {
                            contextMenuStrip1.Items[i].Enabled = false;
                        }
                        重命名ToolStripMenuItem.Enabled = true;
                        刷新toolStripMenuItem.Enabled = true;
                        删除ToolStripMenuItem.Enabled = true;
                        属性ToolStripMenuItem.Enabled = true;
                    }
                    else
                    {
                        //操作菜单
                        tsbt_copy.Enabled = true;
                        tsbt_cut.Enabled = true;
                        tsbt_delete.Enabled = true;
                        重命名ToolStripMenuItem.Enabled = true;

                        // In the network grid, Cells[5] == "0" marks a folder, which cannot be cut
                        // through this menu.
                        if (dgv_FileList.SelectedRows[0].Cells[5].Value.ToString() == "0")//文件夹
                        {
                            剪切ToolStripMenuItem.Visible = false;
                        }
                        if (fileTreeView.SelectedNode.Tag != null)//将鼠标移到磁盘目录上
                        {
                            // Paste is disabled whenever a network row is selected.
                            粘贴ToolStripMenuItem.Enabled = false;//并无法执行粘贴操作
                            if (dgv_FileList.SelectedRows[0].Cells[2].Value.ToString() == "未完成")//将切换来的表格进行上下文菜单权限判断
                            {
                                剪切ToolStripMenuItem.Enabled = false;
                                复制ToolStripMenuItem.Enabled = false;
                            }
                            else
                            {
                                剪切ToolStripMenuItem.Enabled = true;
                                复制ToolStripMenuItem.Enabled = true;
                            }
                        }
                    }
                }
            }
            else
            {
                // A null Tag means a node of the local disk tree.
                不解密下载ToolStripMenuItem.Visible = false;
                // The "我的电脑" node opens an empty menu and also clears the grid selection.
                if (selectedNode.Text == "我的电脑")//选择“我的电脑”
                {
                    for (int i = 0; i < contextMenuStrip1.Items.Count; i++)
                    {
                        contextMenuStrip1.Items[i].Visible = false;
                    }
                    dgv_FileList.ClearSelection();
                    return;
                }
                else if (dgv_FileList.SelectedRows.Count == 0)//右击空白处
                {               
                    // Right-click on empty grid space: every file action, in menu and toolbar, is
                    // disabled.
                    重命名ToolStripMenuItem.Enabled = false;
                    剪切ToolStripMenuItem.Enabled = false;
                    复制ToolStripMenuItem.Enabled = false;
                    删除ToolStripMenuItem.Enabled = false;
                    发送附件ToolStripMenuItem.Enabled = false;
                    //操作菜单
                    加密本地文件ToolStripMenuItem1.Enabled = false;
                    tsbt_localencrypt.Enabled = false;
                    解密本地文件ToolStripMenuItem1.Enabled = false;
                    tsbt_localdecrypt.Enabled = false;
                    属性ToolStripMenuItem.Enabled = false;
                    tsbt_copy.Enabled = false;
                    tsbt_cut.Enabled = false;
                    tsbt_delete.Enabled = false;
                }
                else
                {
                    //操作菜单
                    tsbt_copy.Enabled = true;
                    tsbt_cut.Enabled = true;
                    tsbt_delete.Enabled = true;
                    重命名ToolStripMenuItem.Enabled = true;

                    string fileType = dgv_FileList.SelectedRows[0].Cells[1].Value.ToString();

                    // In the local grid an empty Cells[1] is taken as a folder, and folders can be
                    // neither encrypted nor decrypted.
                    if (fileType == "")//文件夹
                    {
                        加密本地文件ToolStripMenuItem1.Enabled = false;
                        tsbt_localencrypt.Enabled = false;
                        解密本地文件ToolStripMenuItem1.Enabled = false;
                        tsbt_localdecrypt.Enabled = false;
                    }
                    else
                    {
                        //对选中文件的类型进行文件名分析
                        string fileName = dgv_FileList.SelectedRows[0].Cells[0].Value.ToString();
                        // The name decides the local action. A name with no dot can be encrypted.
                        // If the text from the last dot is exactly ".icoffer", as in
                        // "plan.doc.icoffer", it can only be decrypted. Any other name, such as
                        // "plan.doc" or "plan.ICOFFER" (the comparison is case-sensitive), can
                        // only be encrypted.
                        if (fileName.IndexOf('.') == -1)
                        {
                            加密本地文件ToolStripMenuItem1.Enabled = true;
                            tsbt_localencrypt.Enabled = true;
                            解密本地文件ToolStripMenuItem1.Enabled = false;
                            tsbt_localdecrypt.Enabled = false;
                        }
                        else if (fileName.Substring(fileName.LastIndexOf('.')) == ".icoffer")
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

                    剪切ToolStripMenuItem.Enabled = true;
                    复制ToolStripMenuItem.Enabled = true;
                    删除ToolStripMenuItem.Enabled = true;
                    发送附件ToolStripMenuItem.Enabled = true;
                    属性ToolStripMenuItem.Enabled = true;
                }
            }
        }
        #endregion

        #region dgv_FileList相关
        private void dgv_FileList_DoubleClick(object sender, EventArgs e)
        {
            // Acts only when no row is selected, so double-clicking a row leaves the layout alone;
            // each such double-click flips Panel1Collapsed.
            if (dgv_FileList.SelectedRows.Count == 0)
            {
                splitContainer1.SplitterDistance = 200; //splitcontainer窗口初始化=200
                splitContainer1.Panel1Collapsed = !splitContainer1.Panel1Collapsed;
            }
        }

        private void dgv_FileList_MouseDown(object sender, MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                // HitTest maps the press to a row; RowIndex is negative on headers and empty
                // space, which leads to the else branch that disables the toolbar file actions.
                DataGridView.HitTestInfo hit = dgv_FileList.HitTest(e.X, e.Y);
                if (hit.RowIndex >= 0)
                {
                    dragData = dgv_FileList.Rows[hit.RowIndex];
                    // The drag box is SystemInformation.DragSize centred on the press point; with
                    // a 4x4 size, a press at (100,50) gives a box from (98,48) to (102,54). A
                    // plain click inside it never starts a drag.
                    Size dragSize = SystemInformation.DragSize;
                    dragBoxFromMouseDown = new Rectangle(new Point(e.X - (dragSize.Width / 2),
                                                                e.Y - (dragSize.Height / 2)),
                                                          dragSize);
                    // CopyFrom records the drag source: "1" for the local tree, "3" for the inbox
                    // and "2" for other network folders; the drop handler branches on it.
                    if (fileTreeView.SelectedNode.Tag == null)//说明操作节点在本地磁盘目录树
                    {
                        CopyFrom = "1";
                        if (selectedNode.Text != "我的电脑")
                        {
                            // localPath is the tree path minus its first five characters. For
                            // "我的电脑" there is no folder to act on, so the toolbar file actions are
                            // disabled instead.
                            localPath = selectedNodePath;
                            localPath = localPath.Remove(0, 5);
                            tsbt_copy.Enabled = true;
                            tsbt_cut.Enabled = true;
                            tsbt_delete.Enabled = true;
                        }
                        else
                        {
                            tsbt_copy.Enabled = false;
                            tsbt_cut.Enabled = false;
                            tsbt_delete.Enabled = false;
                        }
                    }
                    else
                    {
                        //文件来源于收件箱 or 普通网盘
                        CopyFrom = (selectedNode.Tag.ToString() == "*inbox") ? "3" : "2";
                        // The drop handler reads the source folder's path, as it reads localPath above.
                        netPath = selectedNodePath;
                        // A network row still marked "未完成" cannot be copied, cut or deleted from
                        // the toolbar, and its menu keeps only rename, refresh, delete and
                        // properties enabled.
                        if (dgv_FileList.Rows[hit.RowIndex].Cells[2].Value.ToString() == "未完成")
                        {
                            for (int i = 0; i < contextMenuStrip1.Items.Count; i++)
                            {
                                contextMenuStrip1.Items[i].Enabled = false;
                            }
                            重命名ToolStripMenuItem.Enabled = true;
                            刷新toolStripMenuItem.Enabled = true;
                            删除ToolStripMenuItem.Enabled = true;
                            属性ToolStripMenuItem.Enabled = true;
                            tsbt_copy.Enabled = false;
                            tsbt_cut.Enabled = false;
                            tsbt_delete.Enabled = false;
                        }
                    }
                }
                else
                {
                    tsbt_copy.Enabled = false;
                    tsbt_cut.Enabled = false;
                    tsbt_delete.Enabled = false;
                    //操作菜单
                    加密本地文件ToolStripMenuItem1.Enabled = false;
                    tsbt_localencrypt.Enabled = false;
                    解密本地文件ToolStripMenuItem1.Enabled = false;
                    tsbt_localdecrypt.Enabled = false;
                }
            }
            else if (GetRowIndexAt(e.Y) == -1)
            {
                dgv_FileList.ClearSelection();
            }
        }

        private void dgv_FileList_MouseMove(object sender, MouseEventArgs e)
        {
            // The drag starts only while the left button is held, a row was pressed, and the
            // cursor has left the drag box.
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                if (dragData != null)
                {
                    if (dragBoxFromMouseDown != Rectangle.Empty && !dragBoxFromMouseDown.Contains(e.X, e.Y))
                    {
                        // DoDragDrop does not return until the drop has finished. The drop handler
                        // uses the paths set when the row was pressed.
                        dgv_FileList.DoDragDrop(dragData, DragDropEffects.Copy);

                        // After the drag returns, the source path is read again from the tree's
                        // selection. For a local node, the first five characters are removed only
                        // when the path has a backslash; an exception from Remove is caught and
                        // ignored.
                        if (fileTreeView.SelectedNode.Tag == null)
                        {
                            localPath = selectedNodePath;

                            try
                            {
                                int count = localPath.IndexOf('\\');
                                if (count == -1)
                                {
                                    return;
                                }
                                localPath = localPath.Remove(0, 5);
                            }
                            catch (Exception ex)
                            {
                            }
                        }
                        else
                        {
                            netPath = selectedNodePath;
                        }                      
                    }
                }
            }
        }

        private void dgv_FileList_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing the button clears the pressed row and the drag box, so moving again
            // without a fresh press starts no drag.
            if (dragData != null)
            {
                dragBoxFromMouseDown = Rectangle.Empty;
                dragData = null;
            }
        }

        #endregion

        #region dgv_FileList拖拽
        private void fileTreeView_DragEnter(object sender, DragEventArgs e)
        {
            // Every drag entering the tree is accepted as a copy, whatever its data; the data type
            // is checked only on drop.
            e.Effect = DragDropEffects.Copy;

            TreeView t = (TreeView)sender;
            // Drag coordinates arrive in screen space and are converted to the tree's client area
            // before GetNodeAt. MyOldNode keeps the last node under the cursor, which becomes the
            // drop target.
            TreeNode node = fileTreeView.GetNodeAt(t.PointToClient(new Point(e.X, e.Y)));
            if (node != null)
                MyOldNode = node;
        }

        //当拖动到目录树的节点是，该节点背景色变灰
        //若该节点为父节点，则在0.4秒后自动展开
        private void fileTreeView_DragOver(object sender, DragEventArgs e)
        {
            TreeView t = (TreeView)sender;
            TreeNode node = t.GetNodeAt(fileTreeView.PointToClient(new Point(e.X, e.Y)));

            // Work happens only when the hovered node changes: the old node turns white, the new
            // one gray, and timer2 is restarted at 400 ms.
            if (node != null && node != MyOldNode)
            {
                MyOldNode.BackColor = System.Drawing.Color.White;
                // Moving to a node that is neither a sibling nor a child of the old one collapses
                // the old node's parent; moving to a sibling collapses the old node itself.
                if (node.Parent != MyOldNode.Parent && node.Parent != MyOldNode && MyOldNode.Parent != null)//需要合拢上一次展开的节点
                {
                    MyOldNode.Parent.Collapse();
                }
                if (node.Parent == MyOldNode.Parent)
                {
                    MyOldNode.Collapse();
                }
                node.BackColor = System.Drawing.Color.Gray;
                MyOldNode = node;
                timer2.Interval = 400;//设置timer2定时器0.4秒执行一次
                timer2.Start();
            }
        }

        private void fileTreeView_DragDrop(object sender, DragEventArgs e)
        {
            // MyOldNode is the drop target. A network target is checked with CanAccessDir first.
            // On refusal, the highlight and drag state are reset and the tree is refreshed at the
            // previously selected node.
            copyOrDrag = false;
            if (MyOldNode.Tag != null)
            {
                bool access = CanAccessDir(MyOldNode.Tag.ToString());
                if (!access)
                {
                    MessageBox.Show("对不起，您没有访问该文件夹的权限");
                    MyOldNode.BackColor = System.Drawing.Color.White;
                    dragBoxFromMouseDown = Rectangle.Empty;
                    dragData = null;
                    localPath = null;
                    fileTreeView.SelectedNode = selectedNode;
                    刷新toolStripMenuItem_Click(sender, e);
                    return;
                }
            }

            // Only DataGridViewRow data is handled; other data does nothing. A row whose grid has
            // a PARENT_ID column comes from the network list, any other row from the local list.
            if (e.Data.GetDataPresent(typeof(System.Windows.Forms.DataGridViewRow)))
            {
                DataGridViewRow dr = (DataGridViewRow)
                    e.Data.GetData(typeof(System.Windows.Forms.DataGridViewRow));
                
                //判断拖动源来自web
                if (dr.DataGridView.Columns.Contains("PARENT_ID"))//从远程服务器可下载文件列表拖拽
                {
                    //判断权限
                    string fileName = dr.Cells[0].Value.ToString();
                    //目录的初始状态一定是不受保护的，只有当用户可读写的时候它才是受保护的
                    bool isCurrentFileProtected = false;
                    // Inbox files (CopyFrom "3") skip the protection check.
                    if (CopyFrom != "3")
                    {
                        isCurrentFileProtected = isCurrentProtected(fileName);
                    }
                    if (isCurrentFileProtected == true)//必须当目录受保护的时候才和目标目录的子孙目录是否parent一致
                    {
                        // A local target (null Tag) is a download: the source folder is checked, as 复制 does.
                        string desDir = (MyOldNode.Tag ?? selectedNode.Tag).ToString();
                        bool isleader = isLeaderOrParentLeader(desDir);
 
                        // Role "1" and leaders per isLeaderOrParentLeader skip the per-file check.
                        // For others, GetUserPower returns two flags, and the download is refused
                        // only when both are false.
                        if (Program.UserRole != "1" && !isleader)
                        {
                            bool[] authRES = GetUserPower(fileName);
                            if (authRES[0] == false && authRES[1] == false)//既不是accesshead，也不是controlhead，提示没有权限
                            {
                                MessageBox.Show("对不起！您没有权限下载文件 " + dr.Cells[1].Value.ToString(), "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                MyOldNode.BackColor = System.Drawing.Color.White;
                                dragBoxFromMouseDown = Rectangle.Empty;
                                dragData = null;
                                CopyFrom = null;
                                return;
                            }
                        }
                    }

                
                    localFilesNameArray = null;
                    try
                    {
                        // The folder check reads only the dragged row; the arrays below take every
                        // selected row, in SelectedRows order.
                        if (dr.Cells[5].Value.ToString() == "0")
                        {
                            MessageBox.Show("对不起，暂不支持文件夹下载");
                            MyOldNode.BackColor = System.Drawing.Color.White;
                            dragBoxFromMouseDown = Rectangle.Empty;
                            dragData = null;
                            CopyFrom = null;
                            return;
                        }
                        // The four arrays are filled in parallel, one slot per selected row. Inbox
                        // rows keep their path in Cells[7], other network rows in Cells[8].
                        // DownfileSizeArray takes realFilesize at the row's grid Index, so
                        // realFilesize must follow the grid's row order.
                        netFilesPathArray = new string[dgv_FileList.SelectedRows.Count];
                        netFilesNameArray = new string[dgv_FileList.SelectedRows.Count];
                        fileSizeArray = new string[dgv_FileList.SelectedRows.Count];
                        DownfileSizeArray = new string[dgv_FileList.SelectedRows.Count];
                        for (int i = 0; i < dgv_FileList.SelectedRows.Count; i++)
                        {
                            if (CopyFrom == "3")
                            {
                                netFilesPathArray[i] = dgv_FileList.SelectedRows[i].Cells[7].Value.ToString();
                                netFilesNameArray[i] = dgv_FileList.SelectedRows[i].Cells[1].Value.ToString();
                                fileSizeArray[i] = dgv_FileList.SelectedRows[i].Cells[2].Value.ToString();
                                DownfileSizeArray[i] = realFilesize[dgv_FileList.SelectedRows[i].Index];
                            }
                            else
                            {
                                netFilesPathArray[i] = dgv_FileList.SelectedRows[i].Cells[8].Value.ToString();
                                netFilesNameArray[i] = dgv_FileList.SelectedRows[i].Cells[1].Value.ToString();
                                fileSizeArray[i] = dgv_FileList.SelectedRows[i].Cells[2].Value.ToString();
                                DownfileSizeArray[i] = realFilesize[dgv_FileList.SelectedRows[i].Index];
                            }
                        }
                        // A drop and a menu paste run through the same paste handler once these
                        // arrays are filled.
                        粘贴ToolStripMenuItem_Click(sender, e);
                    }
                    catch (Exception ex)
                    {
                        // Any failure shows the full exception text and clears the arrays and drag
                        // state, so a later paste finds nothing left over.
                        MessageBox.Show(ex.ToString());
                        netFilesPathArray = null;
                        netFilesNameArray = null;
                        fileSizeArray = null;
                        DownfileSizeArray = null;
                        MyOldNode.BackColor = System.Drawing.Color.White;
                        dragBoxFromMouseDown = Rectangle.Empty;
                        dragData = null;
                        CopyFrom = null;
                        return;
                    }
                }
                else//从本地磁盘目录拖拽
                {
                    // A local drop clears the network arrays and isCut before filling local names
                    // from Cells[0] and sizes from Cells[1].
                    netFilesNameArray = null;
                    netFilesPathArray = null;
                    fileSizeArray = null;
                    DownfileSizeArray = null;
                    isCut = false;
                    localFilesNameArray = new string[dgv_FileList.SelectedRows.Count];
                    fileSizeArray = new string[dgv_FileList.SelectedRows.Count];
                    for (int i = 0; i < localFilesNameArray.Length; i++)
                    {
                        localFilesNameArray[i] = dgv_FileList.SelectedRows[i].Cells[0].Value.ToString();
                        fileSizeArray[i] = dgv_FileList.SelectedRows[i].Cells[1].Value.ToString();
                    }
                    CopyFrom = "1";
                    tsbt_paste.Enabled = true;
                    粘贴ToolStripMenuItem_Click(sender, e);
                }
                
                // Reset after both drop branches; each early return above resets the same drag
                // state itself.
                MyOldNode.BackColor = System.Drawing.Color.White;
                dragBoxFromMouseDown = Rectangle.Empty;
                dragData = null;
            }
        }

        private void fileTreeView_DragLeave(object sender, EventArgs e)
        {
            // The highlight is cleared, and the last hovered node is collapsed unless it is the
            // tree's first or second root node.
            MyOldNode.BackColor = System.Drawing.Color.White;
            if (MyOldNode != fileTreeView.Nodes[0])
            {
                if (MyOldNode == fileTreeView.Nodes[1])
                {
                    return;
                }
                MyOldNode.Collapse();
            }
        }
        #endregion

        #region dgv_filelist与目录树通用拖拽
        private void dgv_FileList_DragDrop(object sender, DragEventArgs e)
        {

        }
        #endregion
    }
}
