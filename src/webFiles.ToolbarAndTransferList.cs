/*
 * Runs the main window's tray hide-and-lock, its help dialogs, its toolbar layout, address-bar
 * navigation and back/forward history, and double-clicks in the file list. It also runs the
 * transfer-task list with its context menu, and the save of state on close. Navigation works by
 * setting fileTreeView.SelectedNode to a node that ExpandByPath, FindNode or FindNodeAndExpand
 * returns. A path's text before its first backslash picks the tree root: a match with
 * NetDiskInfos[0] picks Nodes[0], and anything else picks Nodes[1]. Transfer tasks are rows of the
 * ds_TempSet table "上传下载列表", with the status string in column 3 and a worker tag in column 12; a
 * tag of 0 leaves the task waiting, and removing a grid row retries waiting tasks. ExploreHistory
 * holds the newest path at index 0, and HistoryIndex marks the current entry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Management;
using System.Runtime.InteropServices;
using System.Collections;

namespace userwebfiles
{
    public partial class webFiles : Form
    {
        #region 最小化,托盘锁定
        /// <summary>
        /// 最后的操作时间距离，数值为正
        /// </summary>
        /// <returns></returns>
        private static long GetLastInputTime()
        {
            LASTINPUTINFO vLastInputInfo = new LASTINPUTINFO();
            // GetLastInputInfo requires cbSize to hold the structure's size before the call. On
            // success it fills dwTime with the tick count of the last keyboard or mouse input.
            vLastInputInfo.cbSize = Marshal.SizeOf(vLastInputInfo);
            if (!GetLastInputInfo(ref vLastInputInfo))
            {
                return 0;
            }
            else
            {
                // Both values are tick counts in milliseconds since startup, so the difference is
                // the idle time. It is taken in 32 bits, so it stays right when the count wraps.
                // When the call fails the result is 0, which reads as "just active".
                return unchecked((uint)System.Environment.TickCount - vLastInputInfo.dwTime);                
            }            
        }
        /// <summary>
        /// A left click on the tray icon either minimizes the window or brings it back. While
        /// lockLag is set, it brings it back only after fr1 ends with OK.
        /// </summary>
        private void notifyIcon1_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (WindowState == FormWindowState.Minimized)
                {
                    // lockLag is set by toolStripButton2_Click. Until fr1 is accepted, the window
                    // stays hidden.
                    if (lockLag)
                    {
                        if (!fr1.Visible)
                        {
                            fr1.textBox1.Focus();
                            fr1.ShowDialog();
                            if (fr1.DialogResult.Equals(DialogResult.OK))
                            {
                                lockLag = false;
                                // Visible is set back to true because webFiles_SizeChanged hid the
                                // window when it was minimized. Setting WindowState alone would
                                // leave it invisible.
                                this.Visible = true;
                                fr1.DialogResult = DialogResult.None;
                                WindowState = FormWindowState.Normal;
                            }
                        }
                        else
                        {
                            // If fr1 is already showing, the click closes it instead of opening a
                            // second one.
                            fr1.Close();
                        }
                    }
                    else
                    {
                        this.Visible = true;
                        WindowState = FormWindowState.Normal;
                    }
                   
                }
                else
                {
                    WindowState = FormWindowState.Minimized;
                }
            }
        }
        /// <summary>
        /// A minimized window is hidden instead of staying in the taskbar, so only the tray icon
        /// can bring it back.
        /// </summary>
        private void webFiles_SizeChanged(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Minimized)
            {
                Hide();
            }    
        }
        #endregion
        #region 帮助改进的按钮
        /// <summary>
        /// 网盘信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 网盘信息ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form_NetDiskInfo vForm_NetDiskInfo;
            // A UserRole of "1" is passed to the dialog as true, and any other role as false.
            bool m_IsAdmin = Program.UserRole == "1"? true : false;
            if (m_IsAdmin)
            {
                vForm_NetDiskInfo = new Form_NetDiskInfo(true);
            }
            else
            {
                vForm_NetDiskInfo = new Form_NetDiskInfo(false);
            }
            vForm_NetDiskInfo.ShowDialog();
            // The info dialog can change the disk name, so the root node text is refreshed from
            // NetDiskInfos[0], and the path the refresh reselects is read again under the new name.
            fileTreeView.Nodes[0].Text = Program.NetDiskInfos[0];
            selectedNodePath = fileTreeView.SelectedNode.FullPath;
            刷新toolStripMenuItem_Click(sender, e);           
        }
        /// <summary>
        /// 网盘日志
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 网盘日志ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form_Log vForm_Log = new Form_Log();
            vForm_Log.ShowDialog();
        }
        /// <summary>
        /// 关于宙合
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 关于宙合ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            about vabout = new about();
            vabout.ShowDialog();
        }
        //帮助改进
        private void 帮助改进ToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }
        #endregion
        #region 工具栏，菜单栏自定义
        /// <summary>
        /// 自动确定地址栏长度
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStrip2_SizeChanged(object sender, EventArgs e)
        {
            // The address combo gets the width the other items leave, less 15 pixels. With a strip
            // 800 wide and other items summing to 300, it becomes 485.
            int fatherWidth = toolStrip2.Width;
            int otherWidth = 0;
            foreach (ToolStripItem item in toolStrip2.Items)
            {
                if (item.Name == tscb_address.Name) { continue; }
                otherWidth += item.Width;

            }
            tscb_address.Width = fatherWidth - otherWidth - 15;
        }
        /// <summary>
        /// 地址栏改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tscb_address_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A set lockinsert flag means the address bar is being changed from code, not from the
            // user, so its events are swallowed until fileTreeView_AfterSelect resets the flag.
            if (lockinsert)
            {
                return;
            }
            // With one history row there is nothing to pick between, so the event is ignored.
            if (ds_TempSet.Tables["浏览记录"].Rows.Count == 1)
            {
                return;
            }

            int index = tscb_address.ComboBox.SelectedIndex;
            //重复选同一个路径
            if (index == ds_TempSet.Tables["浏览记录"].Rows.Count - 1)
            {
                // Choosing the last entry again collapses the address history. Every row except
                // the last is removed, so the combo keeps only the current path.
                for (; ds_TempSet.Tables["浏览记录"].Rows.Count > 1; )
                {
                    ds_TempSet.Tables["浏览记录"].Rows.RemoveAt(0);
                }

                //修改“浏览记录”ArrayList
                if (HistoryIndex == 0)          //当前在最新浏览窗口，删除正向的所有记录
                {
                    // ExploreHistory is trimmed to the single current entry in each branch, so
                    // HistoryIndex ends at 0.
                    ExploreHistory.RemoveRange(1, ExploreHistory.Count - 1);
                }
                else if (HistoryIndex == ExploreHistory.Count - 1) //当前在最初浏览窗口，删除反向的所有记录
                {
                    // The HistoryIndex newer entries go, so the current one is left at index 0.
                    ExploreHistory.RemoveRange(0, HistoryIndex);
                    HistoryIndex = 0;
                }
                else                                                //当前在中间浏览窗口，删除所有记录，保留当前所处窗口
                {
                    // For a middle position, for example Count 5 and HistoryIndex 2, the entries
                    // at 3 and 4 go first, then those at 0 and 1. The current path is left alone
                    // at index 0.
                    ExploreHistory.RemoveRange(HistoryIndex + 1, ExploreHistory.Count - HistoryIndex - 1);
                    ExploreHistory.RemoveRange(0, HistoryIndex);
                    HistoryIndex = 0;
                }
                // A one-entry history has nowhere to go, so both history buttons are turned off.
                tsbt_forword.Enabled = false;
                tsbt_back.Enabled = false;
            }
            else
            {
                //选择不同的路径
                TreeNode root;
                // The part before the first backslash decides the tree. "我的电脑\C:\" gives the
                // prefix "我的电脑", which does not equal NetDiskInfos[0], so Nodes[1] is searched.
                string path = tscb_address.Text;
                int position = path.IndexOf('\\');
                string prefix = path;
                if (position >= 0)
                {
                    prefix = path.Substring(0, position);
                }
                if (prefix == Program.NetDiskInfos[0])
                {
                    root = fileTreeView.Nodes[0];
                }
                else
                {
                    root = fileTreeView.Nodes[1];
                }
                TreeNode index_node = ExpandByPath(root, path);
                // The node is set only when it differs from selectedNode, so choosing the current
                // path does not fire a new selection.
                if (index_node != selectedNode)
                {
                    fileTreeView.SelectedNode = index_node;
                }

            }

        }
        /// <summary>
        /// 地址栏输入回车事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tscb_address_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only the Enter key ('\r') navigates; every other key is typed into the combo as
            // usual.
            if (e.KeyChar == '\r')
            {
                TreeNode directTo;
                string address = tscb_address.ComboBox.Text;
                string localDisk = "我的电脑";
                // A lone letter is read as a drive: "d" becomes "我的电脑\D:\" and is searched under
                // Nodes[1].
                if (address.Length == 1)
                {
                    address = address.ToUpper();
                    address = address + ":\\";
                    address = localDisk + "\\" + address;
                    directTo = fileTreeView.Nodes[1];
                }
                else if (address.IndexOf(":") == 1)
                {
                    // A colon at index 1 marks a local path. "c:" becomes "我的电脑\C:\", while
                    // "c:\temp" keeps its case and becomes "我的电脑\c:\temp".
                    if (address.Length == 2)
                        address = address.ToUpper() + @"\";
                    address = localDisk + "\\" + address;
                    directTo = fileTreeView.Nodes[1];
                }
                else
                {
                    // Any other text is looked up as typed under Nodes[0], so it must begin with
                    // that root's text.
                    directTo = fileTreeView.Nodes[0];
                }
                directTo = ExpandByPath(directTo, address);
                // A null from ExpandByPath means no node matched the path, and the selection stays
                // as it was.
                if (directTo == null)
                {
                    MessageBox.Show("无法找到路径！请重新输入！");
                    return;
                }
                else if (directTo.Tag != null)
                {
                    string folderid = directTo.Tag.ToString();
                    bool isAccess = CanAccessDir(folderid);
                    if (!isAccess)
                    {
                        MessageBox.Show("对不起！您无权访问该文件夹！", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
                if (selectedNode != directTo)
                {
                    fileTreeView.SelectedNode = directTo;
                }
            }
        }
        /// <summary>
        /// 根据高级选项按钮自定义高级菜单栏
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 高级选项toolStripMenuItem_Click(object sender, EventArgs e)
        {
            toolStrip_SearchAdvanced.Visible = true;
        }
        /// <summary>
        /// 自定义是否显示主菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbt_mainmenu_Click(object sender, EventArgs e)
        {
            // The check state toggles the menu strip. The three menu items are hidden on every
            // toggle, whichever way it goes.
            tsbt_mainmenu.Checked = !tsbt_mainmenu.Checked;
            menuStrip1.Visible = tsbt_mainmenu.Checked;
            编辑ToolStripMenuItem.Visible = false;
            文件ToolStripMenuItem.Visible = false;
            帮助改进ToolStripMenuItem.Visible = false;
        }
        /// <summary>
        /// 是否显示文件夹列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbt_dir_Click(object sender, EventArgs e)
        {
            tsbt_dir.Checked = !tsbt_dir.Checked;
            // The splitter distance is reset to 300 before each collapse or restore.
            splitContainer1.SplitterDistance = 300;
            splitContainer1.Panel1Collapsed = !tsbt_dir.Checked;
        }
        /// <summary>
        /// 窗口显示时自定义菜单栏
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void webFiles_Shown(object sender, EventArgs e)
        {
            // Buttons that need a list selection, a copy source or history start disabled. The
            // size and time filters start at their first entry.
            toolStrip1.Renderer = new VistaRenderer.WindowsVistaRenderer();
            toolStrip2.Renderer = new VistaRenderer.WindowsVistaRenderer();
            menuStrip1.Renderer = new VistaRenderer.WindowsVistaRenderer();
            toolStrip_SearchAdvanced.Renderer = new VistaRenderer.WindowsVistaRenderer();
            this.tscb_address.AutoSize = false;

            // The personnel button stays only for UserRole "1".
            if (Program.UserRole != "1")
            {
                tsbt_personnel.Visible = false;
            }
            tsbt_localdecrypt.Enabled = false;
            tsbt_localencrypt.Enabled = false;
            tsbt_paste.Enabled = false;
            tsbt_forword.Enabled = false;
            tsbt_back.Enabled = false;
            tscb_FileSize.SelectedIndex = 0;
            tscb_CreateTime.SelectedIndex = 0;
        }
        /// <summary>
        /// 搜索框获得焦点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tscb_search_Enter(object sender, EventArgs e)
        {
            // Entering the box clears the placeholder text so the user types into an empty box.
            tscb_search.Text = "";
            tscb_search.Font = new Font("微软雅黑", 9, FontStyle.Regular);
        }
        /// <summary>
        /// 搜索框失去焦点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tscb_search_Leave(object sender, EventArgs e)
        {
            if (tscb_search.Text != null)
            {
                // SearchKey takes the text before the placeholder is put back. Leaving the box
                // without typing stores "", because the Enter handler cleared it.
                SearchKey = tscb_search.Text;
            }
            tscb_search.Text = "请输入关键字";
            tscb_search.Font = new Font("微软雅黑", 9, FontStyle.Italic);
        }
        /// <summary>
        /// 打开人员管理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbt_personnel_Click(object sender, EventArgs e)
        {
            Form_TotalManager vForm_TotalManager = new Form_TotalManager();
            vForm_TotalManager.ShowDialog();
            // When the manager dialog reports a new company, the disk name is replaced. Both trees
            // and the volume info are rebuilt, and the root is selected.
            if (vForm_TotalManager.NewCompany)
            {
                Program.NetDiskInfos[0] = vForm_TotalManager.NewName;
                GetNetDiskTree();
                GetLocalDiskTree();
                GetDiskVolumeInfos();
                fileTreeView.SelectedNode = fileTreeView.Nodes[0];
            }
        }
        /// <summary>
        /// 关闭高级搜索菜单栏
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            toolStrip_SearchAdvanced.Visible = false;
        }
        /// <summary>
        /// 锁定客户端
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            // Locking hides the window and creates a fresh lockForm with lockLag set. The password
            // is asked on a later tray click.
            this.Visible = false;
            fr1 = new lockForm();
            fr1.Text = "请重新输入密码";
            // The window is hidden here without being minimized. The next tray click therefore
            // takes the minimize branch, and the click after that shows fr1.
            if (!lockLag)
            {
                lockLag = true;
                fr1.Visible = false;
            }
        }
        #endregion 工具栏，菜单栏自定义
        #region 前进按钮，后退按钮，地址栏
        /// <summary>
        /// 点击后退按钮，向浏览记录反向读取
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbt_back_Click(object sender, EventArgs e)
        {
            // Back moves to an older entry, which has a higher index. The button is enabled only
            // while HistoryIndex is below Count - 1, so the index stays in range.
            HistoryIndex++;
            string path = (string)ExploreHistory[HistoryIndex];
            string prefix;
            // The IndexOf test uses > 0, so a path that starts with a backslash is kept whole as
            // its own prefix.
            if (path.IndexOf('\\') > 0)
            {
                prefix = path.Substring(0, path.IndexOf('\\'));
            }
            else
            {
                prefix = path;
            }
            TreeNode root;
            if (prefix == Program.NetDiskInfos[0])
            {
                root = fileTreeView.Nodes[0];
            }
            else
            {
                root = fileTreeView.Nodes[1];
            }
            TreeNode directTo = ExpandByPath(root, path);
            fileTreeView.SelectedNode = directTo;
            // Reaching the oldest entry disables Back. Forward becomes possible because a newer
            // entry now exists.
            if (HistoryIndex == ExploreHistory.Count - 1)
            {
                tsbt_back.Enabled = false;
            }
            tsbt_forword.Enabled = true;

        }
        /// <summary>
        /// 点击前进按钮，向浏览记录正向读取
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbt_forword_Click(object sender, EventArgs e)
        {
            // Forward moves to a newer entry, which has a lower index, and is disabled once index
            // 0 is reached.
            HistoryIndex--;
            string path = (string)ExploreHistory[HistoryIndex];
            string prefix;
            if (path.IndexOf('\\') > 0)
            {
                prefix = path.Substring(0, path.IndexOf('\\'));
            }
            else
            {
                prefix = path;
            }
            TreeNode root;
            if (prefix == Program.NetDiskInfos[0])
            {
                root = fileTreeView.Nodes[0];
            }
            else
            {
                root = fileTreeView.Nodes[1];
            }
            TreeNode directTo = ExpandByPath(root, path);
            fileTreeView.SelectedNode = directTo;
            if (HistoryIndex == 0)
            {
                tsbt_forword.Enabled = false;
            }
            tsbt_back.Enabled = true;

        }
        /// <summary>
        /// 返回上一级目录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbt_UpgradeDir_Click(object sender, EventArgs e)
        {
            // The two roots have no parent, so going up stops there.
            if (selectedNode == fileTreeView.Nodes[0] || selectedNode == fileTreeView.Nodes[1])
            {
                return;
            }
            fileTreeView.SelectedNode = selectedNode.Parent;
        }
        /// <summary>
        /// 新建文件夹
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbt_NewDir_Click(object sender, EventArgs e)
        {
            新建文件夹ToolStripMenuItem_Click(sender, e);
        }
        /// <summary>
        /// 复制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbt_copy_Click(object sender, EventArgs e)
        {
            // Copy and cut do nothing without a selected row.
            if (dgv_FileList.SelectedRows.Count == 0) { return; }
            复制ToolStripMenuItem_Click(sender, e);
        }
        /// <summary>
        /// 剪切
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbt_cut_Click(object sender, EventArgs e)
        {
            if (dgv_FileList.SelectedRows.Count == 0) { return; }
            剪切ToolStripMenuItem_Click(sender, e);
        }
        /// <summary>
        /// 粘贴
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbt_paste_Click(object sender, EventArgs e)
        {
            // Paste runs only after a copy, cut or download has set CopyFrom.
            if (CopyFrom != null)
            {
                粘贴ToolStripMenuItem_Click(sender, e);
            }
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbt_delete_Click(object sender, EventArgs e)
        {
            if (dgv_FileList.SelectedRows.Count > 0)
            {
                删除ToolStripMenuItem_Click(sender, e); 
            }
        }
        /// <summary>
        /// 加密本地文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbt_localencrypt_Click(object sender, EventArgs e)
        {
            加密本地文件ToolStripMenuItem1_Click(sender, e);
        }
        /// <summary>
        /// 解密本地文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbt_localdecrypt_Click(object sender, EventArgs e)
        {
            解密本地文件ToolStripMenuItem1_Click(sender, e);
        }
        /// <summary>
        /// 刷新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbt_refresh_Click(object sender, EventArgs e)
        {
            // Refresh resolves the address-bar text by the same rules as pressing Enter in it. It
            // then reselects the node only if it differs from selectedNode.
            TreeNode directTo;
            string address = tscb_address.ComboBox.Text;
            string localDisk = "我的电脑";
            if (address.Length == 1)
            {
                address = address.ToUpper();
                address = address + ":\\";
                address = localDisk + "\\" + address;
                directTo = fileTreeView.Nodes[1];
            }
            else if (address.IndexOf(":") == 1)
            {
                if (address.Length == 2)
                    address = address.ToUpper() + @"\";
                address = localDisk + "\\" + address;
                directTo = fileTreeView.Nodes[1];
            }
            else
            {
                directTo = fileTreeView.Nodes[0];
            }
            directTo = ExpandByPath(directTo, address);
            if (directTo == null)
            {
                MessageBox.Show("无法找到路径！请重新输入！");
                return;
            }
            else if (directTo.Tag != null)
            {
                string folderid = directTo.Tag.ToString();
                bool isAccess = CanAccessDir(folderid);
                if (!isAccess)
                {
                    MessageBox.Show("对不起！您无权访问该文件夹！", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            if (selectedNode != directTo)
            {
                fileTreeView.SelectedNode = directTo;
            }
        }
        #endregion 前进按钮，后退按钮，地址栏
        #region 关闭窗体，关闭数据库
        /// <summary>
        /// 关闭窗体判断是否有正在进行文件传输
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void webFiles_FormClosing(object sender, FormClosingEventArgs e)
        {            
            // Every task still uploading, downloading, sending or waiting to do one of these blocks
            // the close until the user confirms.
            DataRow[] undoneRows = ds_TempSet.Tables["上传下载列表"].Select("状态='正在上传' or 状态='正在下载'or 状态='等待上传'or 状态='等待下载'or 状态='正在发送'or 状态='等待发送'");
            if (undoneRows.Length > 0)
            {
               if (MessageBox.Show("您有" + undoneRows.Length + "个任务正在进行，要退出吗？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
                {
                    // The rows found above have only the six running, sending or waiting statuses.
                    // Each one is mapped to its paused counterpart, and columns 4 and 6 are
                    // emptied, so the file written below holds these tasks as paused.
                    foreach (DataRow drow in undoneRows)
                    {
                        if (drow[3].ToString() == "正在上传") drow[3] = "暂停上传";
                        if (drow[3].ToString() == "正在下载") drow[3] = "暂停下载";
                        if (drow[3].ToString() == "等待上传") drow[3] = "暂停上传";
                        if (drow[3].ToString() == "等待下载") drow[3] = "暂停下载";
                        if (drow[3].ToString() == "正在发送" || drow[3].ToString() == "等待发送") drow[3] = "暂停发送";
                        drow[4] = "";
                        drow[6] = "";
                    }
                    e.Cancel = false;
                }
                else
                {
                    // 取消关闭：窗口留着，不记退出日志、不存列表、不提醒
                    e.Cancel = true;
                    return;
                }
            }
            // 记录日志
            string[] userInfo = new string[]    { Program.UserUKSN,Program.UserName,Program.UserCompany };
            // The exit is logged on the server and the state is written to disk after the close
            // decision, also when no task is pending.
            iCofferWebService.LOG_Exit(userInfo);
            // If writing the file fails, WriteStateToXML only shows the error, and the close goes
            // on.
            WriteStateToXML();
            //提醒退出证书
            MessageBox.Show("为了您的数据安全，退出icoffer客户端，请退出您的E盾");
        }
        /// <summary>
        /// 菜单栏退出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion
        #region 文件列表
        /// <summary>
        /// 双击文件列表：打开本地文件、进入文件夹或下载收件箱附件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgv_FileList_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // dragData is cleared so a double-click does not carry an earlier drag along.
            dragData = null;
            // A double-click on a header or empty space with no row selected opens nothing.
            if (dgv_FileList.SelectedRows.Count == 0) return;
            // A null Tag marks a local-disk node. Network nodes and the inbox carry a Tag.
            if (fileTreeView.SelectedNode.Tag == null)
            {
                //本地文件
                string itemName = dgv_FileList.SelectedRows[0].Cells[0].Value.ToString();
                // Under the local root the rows are drives, so the name is opened as a child node
                // instead of as a file.
                if (selectedNode == fileTreeView.Nodes[1])
                {
                    fileTreeView.SelectedNode = FindNodeAndExpand(selectedNode, itemName);
                    return;
                }
                string itemSize = dgv_FileList.SelectedRows[0].Cells[1].Value.ToString();
                if (itemSize == "")
                {
                    //大小为空表示文件夹
                    fileTreeView.SelectedNode = FindNodeAndExpand(selectedNode, itemName);
                    return;
                }
                string filePath = selectedNodePath + "\\" + itemName;
                // The first five characters of selectedNodePath, "我的电脑" and its backslash, are
                // dropped. "我的电脑\C:\docs" + "\a.txt" becomes "C:\docs\a.txt".
                filePath = filePath.Remove(0, 5);
                // Files with this extension are not opened by double-click.
                if (Path.GetExtension(filePath) == ".icoffer")
                {
                    return;
                }
                try
                {
                    System.Diagnostics.Process.Start(filePath);
                }
                // A file with no associated program gives a Win32Exception.
                catch (Exception er)
                {
                    MessageBox.Show(er.ToString());
                }
                return;
            }

            // The Tag "*inbox" marks the inbox node. Its rows are attachments, and they are
            // downloaded instead of opened.
            if (selectedNode.Tag.ToString() == "*inbox")
            {
                //收件箱附件
                DataGridViewRow currentRow = dgv_FileList.SelectedRows[0];
                Form_AccessriesInfo vForm_AccessriesInfo = new Form_AccessriesInfo(
                    currentRow.Cells[1].Value.ToString(),
                    realFilesize[currentRow.Index],
                    currentRow.Cells[3].Value.ToString(),
                    currentRow.Cells[4].Value.ToString(),
                    currentRow.Cells[8].Value.ToString());
                vForm_AccessriesInfo.ShowDialog();
                // The download goes ahead only when the info dialog reports IsDownload.
                if (!vForm_AccessriesInfo.IsDownload)
                {
                    return;
                }

                // CopyFrom is set to "3" for inbox downloads. The arrays are filled from every
                // selected row, and realFilesize is indexed by the grid row index.
                CopyFrom = "3";
                localFilesNameArray = null;
                int selectedCount = dgv_FileList.SelectedRows.Count;
                netFilesPathArray = new string[selectedCount];
                netFilesNameArray = new string[selectedCount];
                fileSizeArray = new string[selectedCount];
                DownfileSizeArray = new string[selectedCount];
                for (int i = 0; i < selectedCount; i++)
                {
                    DataGridViewRow selected = dgv_FileList.SelectedRows[i];
                    netFilesPathArray[i] = selected.Cells[7].Value.ToString();
                    netFilesNameArray[i] = selected.Cells[1].Value.ToString();
                    fileSizeArray[i] = selected.Cells[2].Value.ToString();
                    DownfileSizeArray[i] = realFilesize[selected.Index];
                }

                SaveFileDialog vSaveFileDialog = new SaveFileDialog();
                vSaveFileDialog.InitialDirectory = "c:";
                vSaveFileDialog.Filter = "文本文件|*.*|C#文件|*.cs|所有文件|*.*";
                vSaveFileDialog.FilterIndex = 3;
                vSaveFileDialog.Title = "保存附件";
                vSaveFileDialog.FileName = netFilesNameArray[0];
                if (vSaveFileDialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                // The chosen file name only supplies the folder. CheckLocalName is given the
                // attachment names and that folder before the tasks are built.
                localPath = Path.GetDirectoryName(vSaveFileDialog.FileName);
                CheckLocalName(netFilesNameArray, localPath);
                for (int j = 0; j < netFilesNameArray.Length; j++)
                {
                    // Task columns: 0 is the name, 1 the shown size, 3 the status, 7 the source, 8
                    // the local folder, 9 the network path, 12 the worker tag, 13 the cut flag,
                    // and 15 the real size.
                    DataRow task = ds_TempSet.Tables["上传下载列表"].NewRow();
                    task[0] = netFilesNameArray[j];
                    task[1] = fileSizeArray[j];
                    task[2] = 0;
                    task[3] = "正在下载";
                    task[4] = "";
                    task[5] = "";
                    task[6] = "";
                    task[7] = "收件箱";
                    task[8] = localPath;
                    task[9] = netFilesPathArray[j];
                    task[10] = 0;
                    task[11] = 0;
                    task[12] = 0;
                    task[13] = isCut;
                    task[14] = 0;
                    task[15] = DownfileSizeArray[j];
                    try
                    {
                        // A row whose key columns repeat an existing task's key throws here. The
                        // message is shown and the loop stops, so later attachments get no task.
                        ds_TempSet.Tables["上传下载列表"].Rows.Add(task);
                    }
                    catch (Exception er)
                    {
                        MessageBox.Show(er.ToString());
                        break;
                    }
                    // The row is added as "正在下载" before a worker is asked for. A tag of 0 means no
                    // worker was free, and the row is turned back to "等待下载".
                    int workerTag = GetDecryptDownloadWorker(task);
                    task[12] = workerTag;
                    if (workerTag == 0)
                    {
                        task[3] = "等待下载";
                    }
                }
                // The shared selection arrays and isCut are reset so a later paste does not reuse
                // this download's data.
                netFilesNameArray = null;
                netFilesPathArray = null;
                fileSizeArray = null;
                DownfileSizeArray = null;
                isCut = false;
                GC.Collect();
                return;
            }

            //网盘文件夹
            string folderName = dgv_FileList.SelectedRows[0].Cells[1].Value.ToString();
            string fileFlag = dgv_FileList.SelectedRows[0].Cells[5].Value.ToString();
            // A column-5 flag of "1" does nothing. Any other row is entered as a child folder via
            // FindNode.
            if (fileFlag == "1")
            {
                return;
            }
            fileTreeView.SelectedNode = FindNode(selectedNode, folderName);
        }
        /// <summary>
        /// 点击文件列表空白处取消选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgv_FileList_MouseClick(object sender, MouseEventArgs e)
        {
            // A row index of -1 means the click hit no row, so the selection is cleared.
            if (GetRowIndexAt(e.Y) == -1)
            {
                dgv_FileList.ClearSelection();
            }
        }
        /// <summary>
        /// 点击传输列表空白处取消选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgv_DownUpLoadList_MouseClick(object sender, MouseEventArgs e)
        {
            if (GetRowIndexAt(e.Y) == -1)
            {
                dgv_DownUpLoadList.ClearSelection();
            }
        }
        #endregion
        #region contextMenuStrip2
        /// <summary>
        /// 根据状态决定foucs
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void contextMenuStrip2_Opening(object sender, CancelEventArgs e)
        {
            // With no tasks, every menu item is disabled. Otherwise all are enabled first, and
            // some are turned off for the current row's status.
            if (dgv_DownUpLoadList.Rows.Count == 0)
            {
                foreach (ToolStripItem item in contextMenuStrip2.Items)
                {
                    item.Enabled = false;
                }
                return;
            }
            else
            {
                foreach (ToolStripItem item in contextMenuStrip2.Items)
                {
                    item.Enabled = true;
                }
            }
            string status = dgv_DownUpLoadList.CurrentRow.Cells[3].Value.ToString();
            // Running tasks lose items 1 and 2, paused ones lose item 0, and waiting ones lose
            // item 1.
            if (status == "正在上传" || status == "正在下载" || status == "正在发送")
            {
                contextMenuStrip2.Items[1].Enabled = false;
                contextMenuStrip2.Items[2].Enabled = false;
            }
            if (status == "暂停上传" || status == "暂停下载" || status == "暂停发送")
            {
                contextMenuStrip2.Items[0].Enabled = false;
            }
            if (status == "等待上传" || status == "等待下载" || status == "等待发送")
            {
                contextMenuStrip2.Items[1].Enabled = false;
            }
        }
        /// <summary>
        /// 暂停当前传输任务
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 暂停ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only running tasks can be paused here. Uploads and downloads are paused through the
            // worker tag in column 12, and sending cancels the single send worker.
            string status = dgv_DownUpLoadList.CurrentRow.Cells[3].Value.ToString();
            int rowIndex = dgv_DownUpLoadList.CurrentRow.Index;
            if (status == "正在上传")
            {
                int workerTag = (int)dgv_DownUpLoadList.Rows[rowIndex].Cells[12].Value;
                PauseUploadWorker(workerTag);
            }
            if (status == "正在下载")
            {
                int workerTag = (int)dgv_DownUpLoadList.Rows[rowIndex].Cells[12].Value;
                PauseDownloadWorker(workerTag);
            }
            if (status == "正在发送")
            {
                sendfile_backgroundWorker1.CancelAsync();
            }
        }
        /// <summary>
        /// 继续已暂停的传输任务
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 继续ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataGridViewRow currentRow = dgv_DownUpLoadList.CurrentRow;
            // Columns 0, 7, 8 and 9 are the key values Rows.Find looks up, so the DataRow behind
            // the grid row is found even when the grid order differs.
            object[] keys = new object[]
            {
                currentRow.Cells[0].Value.ToString(),
                currentRow.Cells[7].Value.ToString(),
                currentRow.Cells[8].Value.ToString(),
                currentRow.Cells[9].Value.ToString()
            };
            DataTable taskTable = ds_TempSet.Tables["上传下载列表"];
            if (currentRow.Cells[3].Value.ToString() == "暂停上传")
            {
                // For an upload task, column 15 is read as fileParentId before a worker is
                // requested.
                fileParentId = currentRow.Cells[15].Value.ToString();
                DataRow task = taskTable.Rows.Find(keys);
                int workerTag = GetUploadWorker(task);
                task[12] = workerTag;
                // A tag of 0 means no worker was free, so the task waits. Otherwise it is running
                // under that tag.
                task[3] = workerTag == 0 ? "等待上传" : "正在上传";
            }
            if (currentRow.Cells[3].Value.ToString() == "暂停下载")
            {
                DataRow task = taskTable.Rows.Find(keys);
                int workerTag = GetDecryptDownloadWorker(task);
                task[12] = workerTag;
                task[3] = workerTag == 0 ? "等待下载" : "正在下载";
            }
            if (currentRow.Cells[3].Value.ToString() == "暂停发送")
            {
                // Only one attachment is sent at a time, as for a new send; the row stays paused.
                if (sendfile_backgroundWorker1.IsBusy)
                {
                    MessageBox.Show("对不起！您仅能同时发送一个附件\n您有一个附件正在发送，请稍后...", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                DataRow task = taskTable.Rows.Find(keys);
                task[3] = "正在发送";
                SendFileTask = task;
                sendfile_backgroundWorker1.WorkerSupportsCancellation = true;
                sendfile_backgroundWorker1.WorkerReportsProgress = true;
                sendfile_backgroundWorker1.RunWorkerAsync("ready go");
            }
        }
        /// <summary>
        /// 删除传输任务，并清理未完成的文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 删除ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // The grid row index is used as the table row index, so grid and table must list tasks
            // in the same order.
            int rowIndex = dgv_DownUpLoadList.CurrentRow.Index;
            DataTable taskTable = ds_TempSet.Tables["上传下载列表"];
            DataRow task = taskTable.Rows[rowIndex];
            string status = task[3].ToString();
            string[] userInfo = new string[] { Program.UserUKSN, Program.UserName, Program.UserCompany };
            if (status == "正在上传")
            {
                // A running upload is only paused before its row is removed; no server cleanup
                // happens in this branch.
                PauseUploadWorker((int)task[12]);
            }
            else if (status == "正在下载")
            {
                PauseDownloadWorker((int)task[12]);
                string downloadFile = task[8].ToString() + "\\" + task[0].ToString();
                // The UI thread waits two seconds between pausing and deleting. If the worker
                // still had the file open, File.Delete would throw IOException.
                System.Threading.Thread.Sleep(2000);
                if (File.Exists(downloadFile))
                {
                    try
                    {
                        File.Delete(downloadFile);
                    }
                    catch (IOException er)
                    {
                        MessageBox.Show(er.ToString(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            else if (status == "暂停上传")
            {
                try
                {
                    // A paused upload's partial file is removed on the server using the source in
                    // column 7 and the path in column 9. If that fails, the row is still removed.
                    iCofferWebService.DeleteUnfinishedFile(userInfo, task[7].ToString(), task[9].ToString());
                }
                catch (Exception er)
                {
                    MessageBox.Show(er.ToString());
                    taskTable.Rows.RemoveAt(rowIndex);
                    return;
                }
            }
            else if (status == "暂停下载")
            {
                string downloadFile = task[8].ToString() + "\\" + task[0].ToString();
                if (File.Exists(downloadFile))
                {
                    try
                    {
                        File.Delete(downloadFile);
                    }
                    catch (IOException er)
                    {
                        MessageBox.Show(er.ToString(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        taskTable.Rows.RemoveAt(rowIndex);
                        return;
                    }
                }
            }
            else if (status == "正在发送")
            {
                // A send in progress is cancelled, then its partial private file is deleted on the
                // server. Errors also end with the row removed.
                sendfile_backgroundWorker1.CancelAsync();
                try
                {
                    iCofferWebService.DeleteUnfinishedPrivateFile(userInfo, task[7].ToString(), task[9].ToString());
                }
                catch (Exception er)
                {
                    MessageBox.Show(er.ToString());
                    taskTable.Rows.RemoveAt(rowIndex);
                    return;
                }
            }
            else if (status == "暂停发送")
            {
                try
                {
                    iCofferWebService.DeleteUnfinishedPrivateFile(userInfo, task[7].ToString(), task[9].ToString());
                }
                catch (Exception er)
                {
                    MessageBox.Show(er.ToString());
                    taskTable.Rows.RemoveAt(rowIndex);
                    return;
                }
            }
            taskTable.Rows.RemoveAt(rowIndex);
        }
        /// <summary>
        /// 传输列表行被删除后，启动等待中的上传下载任务
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgv_DownUpLoadList_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            // Removing a row may free a worker, so each waiting upload and download asks for one
            // again. The tag is stored even when it is 0, and only a non-zero tag marks the task
            // as running.
            DataRow[] task = GetWaitingUploadTasks();
            if (task.Length > 0)
            {
                foreach (DataRow dr in task)
                {
                    if (dr[3].ToString() == "等待上传")
                    {
                        int tag = GetUploadWorker(dr);
                        if (tag != 0)
                            dr[3] = "正在上传";
                        dr[12] = tag;
                    }
                }
            }
            task = GetWaitingDownloadTasks();
            if (task.Length > 0)
            {
                foreach (DataRow dr in task)
                {
                    if (dr[3].ToString() == "等待下载")
                    {
                        int tag = GetDecryptDownloadWorker(dr);
                        if (tag != 0)
                            dr[3] = "正在下载";
                        dr[12] = tag;
                    }
                }
            }
        }
        #endregion contextMenuStrip2
        #region 拖拽事件
        /// <summary>
        /// 文件树拖拽文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void fileTreeView_MouseDown(object sender, MouseEventArgs e)
        {
            dragData = null;
            oldNode = new TreeNode();
            // oldNode records the node under the pointer when a drag may begin. It is null if the
            // press is on empty space.
            oldNode = fileTreeView.GetNodeAt(e.X, e.Y);
        }
        #endregion
        #region 存储用户数据
        /// <summary>
        /// 关闭窗体时在程序启动目录下写入XML
        /// </summary>
        private void WriteStateToXML()
        {
            // The state file sits in the startup folder, named after UserUKSN, so each key has its
            // own file. A failed write is shown but not retried.
            string xmlPath = Application.StartupPath+ "\\"+ Program.UserUKSN+".xml";
            try
            {
                ds_TempSet.WriteXml(xmlPath);
            }
            catch (Exception er)
            {
                MessageBox.Show(er.ToString());
            }
        }
        #endregion
    }
}
