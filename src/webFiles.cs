/*
 * Drives a two-branch file browser form: a tree whose network-disk nodes carry a Tag identifier
 * and whose local nodes carry none, next to a grid that lists the selected node's contents.
 * fileTreeView_AfterSelect routes each selection either to a PARENT_ID filter over the server file
 * data or to a DataTable filled from the local file system or a WMI drive query. It also records
 * the path in an address combo box and the explore history. fileTreeView_BeforeExpand loads
 * subfolders one level ahead, and the grid's row headers are repainted with shell icons. Shell
 * copy, move and delete calls return an empty string on success or readable error text, and the
 * refresh handler sends pending changes to the web service before rebuilding the trees and
 * reopening the previous path.
 */
namespace userwebfiles
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Management;
    using System.Threading;
    using System.Web.Services.Protocols;
    using System.Windows.Forms;
    using CLIENTCERTCONTROLLib;

    public partial class webFiles : Form
    {
        /// <summary>
        /// Replaces the default row-header painting with a file-type icon and the grid's right and
        /// bottom border lines. It has one branch for network-disk listings (selected node has a
        /// Tag) and one for local listings (no Tag).
        /// </summary>
        private void dgv_FileList_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Acts only on header cells (column -1) of data rows; RowIndex -1 is the column-header
            // row, which keeps its default painting.
            if ((e.RowIndex >= 0) && (e.ColumnIndex == -1) && (this.fileTreeView.SelectedNode.Tag != null))
            {
                string fileName = this.dgv_FileList.Rows[e.RowIndex].Cells[1].Value.ToString();
                string fileFlag = "1";
                // Fallback stock icon from shell32, used when the row is not a plain file
                // (fileFlag is not "1").
                Icon icon = this.myExtractIcon(@"%SystemRoot%\system32\shell32.dll", 3);
                // Column 5 holds the per-row flag only in layouts with more than five columns; in
                // any other layout every row counts as a file ("1").
                if (this.dgv_FileList.Columns.Count > 5)
                {
                    fileFlag = this.dgv_FileList.Rows[e.RowIndex].Cells[5].Value.ToString();
                }
                // The inbox listing always gets per-file icons, whatever column 5 says.
                if (this.selectedNode.Tag.ToString() == "*inbox")
                {
                    fileFlag = "1";
                }
                // Only file rows look up an icon from their name; any other flag value keeps the
                // stock shell32 icon loaded above.
                if (fileFlag == "1")
                {
                    icon.Dispose();
                    icon = GetIcon(fileName, false);
                }
                // Square icon box at the cell's top-left corner, with each side equal to the row
                // height.
                Rectangle rect = new Rectangle(e.CellBounds.X, e.CellBounds.Y, e.CellBounds.Height, e.CellBounds.Height);
                using (Brush gridBrush = new SolidBrush(this.dgv_FileList.GridColor))
                {
                    using (Brush backBrush = new SolidBrush(e.CellStyle.BackColor))
                    {
                        using (Pen gridPen = new Pen(gridBrush, 2f))
                        {
                            // With Handled set, nothing else paints the cell, so the background
                            // and the right and bottom border lines are drawn here by hand.
                            e.Graphics.FillRectangle(backBrush, e.CellBounds);
                            Point topRight = new Point(e.CellBounds.Left + e.CellBounds.Width, e.CellBounds.Top);
                            Point bottomRight = new Point(e.CellBounds.Left + e.CellBounds.Width, e.CellBounds.Top + e.CellBounds.Height);
                            Point bottomLeft = new Point(e.CellBounds.Left, e.CellBounds.Top + e.CellBounds.Height);
                            Point[] points = new Point[] { topRight, bottomRight, bottomLeft };
                            e.Graphics.DrawLines(gridPen, points);
                            e.Graphics.DrawIcon(icon, rect);
                            icon.Dispose();
                            // Handled stops the grid from painting its own header over this
                            // drawing.
                            e.Handled = true;
                        }
                    }
                    // Returns so the local-listing branch below is not tested for the same cell.
                    return;
                }
            }
            // Local listing: column 0 holds a drive or entry name, and column 1 holds either a
            // size (files) or a volume label (drive list).
            if ((e.RowIndex >= 0) && (e.ColumnIndex == -1) && (this.fileTreeView.SelectedNode.Tag == null))
            {
                string path = this.dgv_FileList.Rows[e.RowIndex].Cells[0].Value.ToString();
                // A bare drive name such as "C:" has the colon at index 1 and becomes "C:\" so the
                // shell resolves the drive root.
                if (path.IndexOf(":") == 1)
                {
                    path = path + @"\";
                }
                Icon icon = this.myExtractIcon(@"%SystemRoot%\system32\shell32.dll", 3);
                // InitLocalFileList writes an empty size for folders, so an empty column 1 keeps
                // the stock folder icon and only files are resolved through GetIcon.
                if (this.dgv_FileList.Rows[e.RowIndex].Cells[1].Value.ToString() != "")
                {
                    icon.Dispose();
                    icon = GetIcon(path, false);
                }
                Rectangle rect = new Rectangle(e.CellBounds.X, e.CellBounds.Y, e.CellBounds.Height, e.CellBounds.Height);
                using (Brush gridBrush = new SolidBrush(this.dgv_FileList.GridColor))
                {
                    using (Brush backBrush = new SolidBrush(e.CellStyle.BackColor))
                    {
                        using (Pen gridPen = new Pen(gridBrush, 2f))
                        {
                            e.Graphics.FillRectangle(backBrush, e.CellBounds);
                            Point topRight = new Point(e.CellBounds.Left + e.CellBounds.Width, e.CellBounds.Top);
                            Point bottomRight = new Point(e.CellBounds.Left + e.CellBounds.Width, e.CellBounds.Top + e.CellBounds.Height);
                            Point bottomLeft = new Point(e.CellBounds.Left, e.CellBounds.Top + e.CellBounds.Height);
                            Point[] points = new Point[] { topRight, bottomRight, bottomLeft };
                            e.Graphics.DrawLines(gridPen, points);
                            e.Graphics.DrawIcon(icon, rect);
                            e.Graphics.DrawString("123", e.CellStyle.Font, Brushes.Crimson, e.CellBounds.Left + 20, e.CellBounds.Top, StringFormat.GenericDefault);
                            icon.Dispose();
                            e.Handled = true;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Adds the computer root node and one node per logical drive, each already holding its
        /// first level of subfolders so it shows an expand glyph.
        /// </summary>
        private void GetLocalDiskTree()
        {
            this.fileTreeView.BeginUpdate();
            TreeNode node = new TreeNode("我的电脑", 0, 0);
            // The drive loop below writes to Nodes[1], so this root must be the second top-level
            // node; the network-disk tree is expected at Nodes[0].
            this.fileTreeView.Nodes.Add(node);
            int imageIndex = 2;
            int selectImageIndex = 2;
            string[] logicalDrives = Directory.GetLogicalDrives();
            for (int i = 0; i < logicalDrives.Length; i++)
            {
                // Image choice: "A:\" uses image 1, "G:\" uses image 3, and every other drive uses
                // image 2.
                if (logicalDrives[i] == @"A:\")
                {
                    imageIndex = 1;
                    selectImageIndex = 1;
                }
                else if (logicalDrives[i] == @"G:\")
                {
                    imageIndex = 3;
                    selectImageIndex = 3;
                }
                else
                {
                    imageIndex = 2;
                    selectImageIndex = 2;
                }
                // Drive strings such as "C:\" are stored as "C:" so FullPath joins them with the
                // tree's separator into paths like "C:\Windows".
                logicalDrives[i] = logicalDrives[i].Trim(new char[] { '\\' });
                TreeNode driveNode = new TreeNode(logicalDrives[i], imageIndex, selectImageIndex);
                this.fileTreeView.Nodes[1].Nodes.Add(driveNode);
                this.AddLocalDiskSubDirs(driveNode);
            }
            this.fileTreeView.EndUpdate();
        }
        /// <summary>
        /// Rebuilds one level of child folder nodes under tn from the disk path that tn's FullPath
        /// encodes.
        /// </summary>
        private void AddLocalDiskSubDirs(TreeNode tn)
        {
            tn.Nodes.Clear();
            string path = tn.FullPath + @"\";
            // Strips the five-character root prefix (four-character root text plus separator). For
            // example, FullPath "我的电脑\C:\Windows" plus "\" becomes "C:\Windows\".
            path = path.Remove(0, 5);
            DirectoryInfo[] infoArray;
            try
            {
                infoArray = new DirectoryInfo(path).GetDirectories();
            }
            catch
            {
                // An unreadable folder (drive not ready, access denied) simply keeps no children;
                // no message is shown.
                return;
            }
            int imageIndex = 4;
            int selectImageIndex = 5;
            foreach (DirectoryInfo dir in infoArray)
            {
                // Recycle-bin folders get image 6 in both states; other folders use 4 when closed
                // and 5 when selected.
                if (((dir.Name == "RECYCLER") || (dir.Name == "RECYCLED")) || (dir.Name == "Recycled"))
                {
                    imageIndex = 6;
                    selectImageIndex = 6;
                }
                else
                {
                    imageIndex = 4;
                    selectImageIndex = 5;
                }
                TreeNode node = new TreeNode(dir.Name, imageIndex, selectImageIndex);
                tn.Nodes.Add(node);
            }
        }
        /// <summary>
        /// Rebuilds localFileList as one row per logical disk reported by WMI and binds it to the
        /// grid. Each property is read in its own try block, so one unreadable value only affects
        /// its own cell.
        /// </summary>
        private void GetDriveList()
        {
            this.localFileList = new DataTable();
            this.localFileList.Columns.Add("盘符");
            this.localFileList.Columns.Add("卷标");
            this.localFileList.Columns.Add("类型");
            this.localFileList.Columns.Add("容量");
            this.localFileList.Columns.Add("剩余空间");
            foreach (ManagementObject disk in new ManagementObjectSearcher(new SelectQuery("select * from win32_logicaldisk")).Get())
            {
                DataRow row = this.localFileList.NewRow();
                row[0] = disk["name"].ToString();
                try
                {
                    // A drive without media has no volume name; reading it fails and the cell gets
                    // the "device not ready" text.
                    row[1] = disk["VolumeName"].ToString();
                }
                catch
                {
                    row[1] = "设备未准备好";
                }
                try
                {
                    string dtype = disk["DriveType"].ToString();
                    // A DriveType code outside 0 to 6 matches no case and leaves the type cell
                    // empty.
                    switch (dtype)
                    {
                        case "0":
                            row[2] = "未知设备";
                            break;

                        case "1":
                            row[2] = "未分区";
                            break;

                        //可移动磁盘
                        case "2":
                            row[2] = "可移动磁盘";
                            break;

                        //硬盘
                        case "3":
                            row[2] = "硬盘";
                            break;

                        //网络驱动器
                        case "4":
                            row[2] = "网络驱动器";
                            break;

                        //光驱
                        case "5":
                            row[2] = "光驱";
                            break;

                        //内存磁盘
                        case "6":
                            row[2] = "内存磁盘";
                            break;
                    }
                }
                catch
                {
                    row[2] = "未知类型";
                }
                try
                {
                    // Size and free space are byte counts formatted by CountSize, for example
                    // 500107862016 becomes "465.76 G".
                    row[3] = CountSize(Convert.ToInt64(disk["Size"].ToString()));
                }
                catch
                {
                    row[3] = "设备未准备好";
                }
                try
                {
                    row[4] = CountSize(Convert.ToInt64(disk["FreeSpace"].ToString()));
                }
                catch
                {
                    row[4] = "设备未准备好";
                }
                this.localFileList.Rows.Add(row);
            }
            this.dgv_FileList.DataSource = this.localFileList;
        }
        /// <summary>
        /// Derives a unit from the number of digit groups in the "N" format, splitting on ','. With
        /// a comma group separator, "1536" formats as "1,536.00" and yields "1.53 K"; "512" stays
        /// one piece and returns "512.00 字节".
        /// </summary>
        private string GetSizeUseUnit(string size)
        {
            string[] strArray = Convert.ToDouble(size).ToString("N").Split(new char[] { ',' });
            switch (strArray.GetUpperBound(0))
            {
                case 0:
                    return (strArray[0] + " 字节");

                case 1:
                    return (strArray[0] + "." + strArray[1].Substring(0, 2) + " K");

                case 2:
                    return (strArray[0] + "." + strArray[1].Substring(0, 2) + " M");

                case 3:
                    return (strArray[0] + "." + strArray[1].Substring(0, 2) + " G");

                case 4:
                    return (strArray[0] + "." + strArray[1].Substring(0, 2) + " T");
            }
            // Values with five or more group separators match no case and return "0".
            return "0";
        }
        /// <summary>
        /// Binary units with two decimals: 1536 gives "1.50 K", 1048576 gives "1.00 M", and
        /// 5368709120 gives "5.00 G". Negative sizes fall into the byte branch.
        /// </summary>
        internal static string CountSize(long Size)
        {
            string str = "";
            if (Size < 1024.0)
            {
                str = Size.ToString("F2") + " Byte";
            }
            else if ((Size >= 1024.0) && (Size < 1048576L))
            {
                str = (Size / 1024.0).ToString("F2") + " K";
            }
            else if ((Size >= 1048576L) && (Size < 1073741824L))
            {
                str = (Size / 1024.0 / 1024.0).ToString("F2") + " M";
            }
            else if (Size >= 1073741824L)
            {
                str = (Size / 1024.0 / 1024.0 / 1024.0).ToString("F2") + " G";
            }
            return str;
        }
        /// <summary>
        /// Fills localFileList with the folders and then the files of the directory that tn maps
        /// to, and binds it to the grid. It returns false if either listing fails, and the caller
        /// then skips the address and history update.
        /// </summary>
        private bool InitLocalFileList(TreeNode tn)
        {
            this.localFileList = new DataTable();
            this.localFileList.Columns.Add("文件名");
            this.localFileList.Columns.Add("文件大小");
            this.localFileList.Columns.Add("创建时间");
            this.localFileList.Columns.Add("访问时间");
            string path = tn.FullPath + @"\";
            path = path.Remove(0, 5);
            DirectoryInfo dir = new DirectoryInfo(path);
            try
            {
                foreach (DirectoryInfo subDir in dir.GetDirectories())
                {
                    DataRow row = this.localFileList.NewRow();
                    row[0] = subDir.Name;
                    // An empty size marks a folder row; the row-header painter and the .icoffer
                    // highlighting below both depend on it.
                    row[1] = "";
                    row[2] = subDir.CreationTime.ToString();
                    row[3] = subDir.LastAccessTime.ToString();
                    this.localFileList.Rows.Add(row);
                }
            }
            catch (Exception)
            {
                // GetDirectories failing (typically an empty or not-ready drive) is reported to
                // the user and leaves the grid unbound.
                MessageBox.Show("设备未准备好");
                return false;
            }
            FileInfo[] files;
            try
            {
                files = dir.GetFiles();
            }
            catch
            {
                // A failed file listing returns quietly; the folder rows already added are never
                // bound.
                return false;
            }
            foreach (FileInfo file in files)
            {
                DataRow row = this.localFileList.NewRow();
                string name = file.Name;
                // pagefile.sys gets placeholder text instead of real size and dates.
                if (!name.Equals("pagefile.sys"))
                {
                    row[0] = name;
                    row[1] = CountSize(file.Length);
                    row[2] = file.CreationTime.ToString();
                    row[3] = file.LastAccessTime.ToString();
                }
                else
                {
                    row[0] = name;
                    row[1] = "未知大小";
                    row[2] = "未知日期";
                    row[3] = "未知日期";
                }
                this.localFileList.Rows.Add(row);
            }
            this.dgv_FileList.DataSource = this.localFileList;
            foreach (DataGridViewRow gridRow in this.dgv_FileList.Rows)
            {
                string name = gridRow.Cells[0].Value.ToString();
                string size = gridRow.Cells[1].Value.ToString();
                // Highlights files whose last extension is exactly ".icoffer" (case-sensitive);
                // "a.b.icoffer" matches, but a folder with that name does not, because its size is
                // empty.
                if (((size != "") && (name.IndexOf('.') != -1)) && (name.Substring(name.LastIndexOf('.')) == ".icoffer"))
                {
                    gridRow.DefaultCellStyle.BackColor = Color.FromArgb(255, 230, 220);
                }
            }
            return true;
        }
        /// <summary>
        /// Before a node opens, loads the grandchildren of each child so they get expand glyphs.
        /// Network-disk nodes above level 0 are checked with CanAccessDir first, and the top-level
        /// network node loads nothing here.
        /// </summary>
        private void fileTreeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            this.fileTreeView.BeginUpdate();
            if (e.Node.Tag != null)
            {
                if (e.Node.Level > 0)
                {
                    if (!this.CanAccessDir(e.Node.Tag.ToString()))
                    {
                        // isSelected tells the AfterSelect that follows that access was already
                        // refused, so its warning dialog is skipped once.
                        this.canExpand = false;
                        this.isSelected = true;
                        // BeginUpdate was called on entry, so this early exit must end the update
                        // itself or the tree stops redrawing.
                        this.fileTreeView.EndUpdate();
                        return;
                    }
                    foreach (TreeNode node in e.Node.Nodes)
                    {
                        this.AddNetdiskSubDirNodes(node);
                    }
                }
            }
            else
            {
                // Untagged nodes are local; this covers the computer root (its children are
                // drives) and every folder below it.
                foreach (TreeNode node in e.Node.Nodes)
                {
                    this.AddLocalDiskSubDirs(node);
                }
            }
            this.fileTreeView.EndUpdate();
        }
        /// <summary>
        /// Main navigation step: updates selectedNode and selectedNodePath, sets toolbar state,
        /// fills the grid for the node's kind and records the path in the address box and history.
        /// While a drag is in progress it only highlights and expands the hovered node.
        /// </summary>
        private void fileTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // lockOpration swallows exactly one AfterSelect, raised by programmatic tree changes,
            // and leaves selectedNode untouched.
            if (this.lockOpration)
            {
                this.lockOpration = false;
            }
            else
            {
                this.selectedNode = this.fileTreeView.SelectedNode;
                this.selectedNodePath = this.selectedNode.FullPath;
                // During a drag, hovering selects nodes; a target is only marked gray and
                // expanded, and a network-disk target only when CanAccessDir allows it.
                if (this.dragData != null)
                {
                    Thread.Sleep(100);
                    if (this.fileTreeView.SelectedNode.Tag != null)
                    {
                        if (this.CanAccessDir(this.fileTreeView.SelectedNode.Tag.ToString()))
                        {
                            this.fileTreeView.SelectedNode.BackColor = Color.Gray;
                            this.fileTreeView.SelectedNode.Expand();
                        }
                    }
                    else
                    {
                        this.fileTreeView.SelectedNode.BackColor = Color.Gray;
                        this.fileTreeView.SelectedNode.Expand();
                    }
                }
                else
                {
                    bool listLoaded = true;
                    if (e.Node.Tag != null)
                    {
                        this.tsbt_localdecrypt.Enabled = false;
                        this.tsbt_localencrypt.Enabled = false;
                        this.tsbt_delete.Enabled = true;
                        this.tsbt_NewDir.Enabled = true;
                        this.tsbt_copy.Enabled = true;
                        this.tsbt_cut.Enabled = true;
                        string tag = this.fileTreeView.SelectedNode.Tag.ToString();
                        // On refusal the grid is filtered with PARENT_ID '-1' and the method
                        // returns before any history is recorded.
                        if (!this.CanAccessDir(tag))
                        {
                            if (!this.isSelected)
                            {
                                MessageBox.Show("对不起！您没有访问该文件夹的权限！", "警告", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                this.MyOldNode = null;
                            }
                            this.isSelected = false;
                            this.SetDgvForFileShared("PARENT_ID ='-1'");
                            return;
                        }
                        this.dgv_FileList.Visible = true;
                        // The network root, matched by its text against NetDiskInfos[0], lists
                        // items whose PARENT_ID is '0'.
                        if (e.Node.Text == Program.NetDiskInfos[0])
                        {
                            this.SetDgvForFileShared("PARENT_ID = '0'");
                        }
                        else
                        {
                            if (tag != "*inbox")
                            {
                                this.粘贴ToolStripMenuItem.Enabled = this.CopyFrom != null;
                                this.tsbt_paste.Enabled = this.CopyFrom != null;
                                // Any other network folder lists the rows whose PARENT_ID equals
                                // its Tag; the tag text goes straight into the filter string.
                                string filter = string.Format("PARENT_ID ='{0}'", tag);
                                this.SetDgvForFileShared(filter);
                            }
                            else
                            {
                                // The inbox is listed from the private file data, and paste is
                                // turned off there.
                                this.tsbt_paste.Enabled = false;
                                this.粘贴ToolStripMenuItem.Visible = false;
                                this.SetDgvForFilePrivate();
                            }
                        }
                    }
                    else if (e.Node.Text == "我的电脑")
                    {
                        // The computer root lists drives, and the editing commands are turned off
                        // because drives cannot be created, copied or deleted here.
                        this.tsbt_paste.Enabled = false;
                        this.粘贴ToolStripMenuItem.Enabled = false;
                        this.不解密下载ToolStripMenuItem.Visible = false;
                        this.tsbt_delete.Enabled = false;
                        this.tsbt_NewDir.Enabled = false;
                        this.tsbt_copy.Enabled = false;
                        this.tsbt_cut.Enabled = false;
                        this.GetDriveList();
                    }
                    else
                    {
                        this.粘贴ToolStripMenuItem.Enabled = this.CopyFrom != null;
                        this.tsbt_paste.Enabled = this.CopyFrom != null;
                        // The old binding is cleared first so a failed load shows an empty grid
                        // instead of the previous folder.
                        this.dgv_FileList.DataSource = null;
                        listLoaded = this.InitLocalFileList(e.Node);
                        this.tsbt_delete.Enabled = true;
                        this.tsbt_NewDir.Enabled = true;
                        this.tsbt_copy.Enabled = true;
                        this.tsbt_cut.Enabled = true;
                    }
                    this.isClick = true;
                    if (listLoaded)
                    {
                        this.isClick = true;
                        string path = this.fileTreeView.SelectedNode.FullPath;
                        // Rows.Find searches by primary key, so the "浏览记录" table must have its
                        // path column set as key; a path is inserted only once, at the top.
                        DataRow row = this.ds_TempSet.Tables["浏览记录"].Rows.Find(path);
                        if (row == null)
                        {
                            row = this.ds_TempSet.Tables["浏览记录"].NewRow();
                            row[0] = path;
                            // lockinsert stays set while the combo box is rebound and its text
                            // set, and is cleared right after.
                            this.lockinsert = true;
                            this.ds_TempSet.Tables["浏览记录"].Rows.InsertAt(row, 0);
                            this.tscb_address.ComboBox.DataSource = this.ds_TempSet.Tables["浏览记录"];
                            this.tscb_address.ComboBox.DisplayMember = "record";
                            ds_TempSet.Tables["浏览记录"].AcceptChanges();

                        }
                        this.tscb_address.ComboBox.Text = path;
                        this.lockinsert = false;
                        // A new history entry is added only when the path differs from the current
                        // history position, so back and forward moves that re-select a node add
                        // nothing.
                        if (path != ((string)this.ExploreHistory[this.HistoryIndex]))
                        {
                            this.UpdateExploreHistory(path);
                        }
                    }
                    // "Up one level" is turned off on the two top-level roots, which have no
                    // parent.
                    if ((this.selectedNode == this.fileTreeView.Nodes[0]) || (this.selectedNode == this.fileTreeView.Nodes[1]))
                    {
                        this.tsbt_UpgradeDir.Enabled = false;
                    }
                    else
                    {
                        this.tsbt_UpgradeDir.Enabled = true;
                    }
                }
            }
        }
        /// <summary>
        /// Returns a managed copy of the shell's small or large icon for fileName; the two flag
        /// values differ only in their lowest bit, which the code ties to isLargeIcon. It returns
        /// null after showing the error if the handle cannot be wrapped.
        /// </summary>
        private static Icon GetIcon(string fileName, bool isLargeIcon)
        {
            SHFILEINFO psfi = new SHFILEINFO();
            if (isLargeIcon)
            {
                NativeMethods.SHGetFileInfo(fileName, 0, ref psfi, (uint) Marshal.SizeOf(psfi), 0x110);
            }
            else
            {
                NativeMethods.SHGetFileInfo(fileName, 0, ref psfi, (uint) Marshal.SizeOf(psfi), 0x111);
            }
            Icon icon = null;
            try
            {
                // Cloning before DestroyIcon lets the returned Icon outlive the native handle
                // released below.
                icon = Icon.FromHandle(psfi.hIcon).Clone() as Icon;
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString());
                return null;
            }
            NativeMethods.DestroyIcon(psfi.hIcon);
            return icon;
        }
        /// <summary>
        /// Wraps the native ExtractIcon and returns null on failure. The returned Icon is a copy, and
        /// the native handle is destroyed here.
        /// </summary>
        protected virtual Icon myExtractIcon(string FileName, int iIndex)
        {
            try
            {
                IntPtr ptr = NativeMethods.ExtractIcon(this.Handle, FileName, iIndex);
                if (ptr != IntPtr.Zero)
                {
                    Icon gotIcon = Icon.FromHandle(ptr).Clone() as Icon;
                    NativeMethods.DestroyIcon(ptr);
                    return gotIcon;
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return null;
        }
        /// <summary>
        /// Appends the shell icon for FileName to imageList; tf picks between the two flag sets.
        /// The icon is added only when SHGetFileInfo returns a positive value.
        /// </summary>
        protected virtual void SetIcon(ImageList imageList, string FileName, bool tf)
        {
            SHFILEINFO shinfo = new SHFILEINFO();
            if (tf)
            {
                int result = (int)NativeMethods.SHGetFileInfo(FileName, 0, ref shinfo, 100, 0x4100);
                try
                {
                    if (result > 0)
                    {
                        Icon icon = Icon.FromHandle(shinfo.hIcon);
                        imageList.Images.Add(icon);
                        // The native handle is destroyed only after the icon has been added to the
                        // list.
                        NativeMethods.DestroyIcon(shinfo.hIcon);
                    }
                }
                catch (Exception exception)
                {
                    MessageBox.Show(exception.Message, "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            else
            {
                int result = (int)NativeMethods.SHGetFileInfo(FileName, 0, ref shinfo, 100, 0x101);
                try
                {
                    if (result > 0)
                    {
                        Icon icon = Icon.FromHandle(shinfo.hIcon);
                        imageList.Images.Add(icon);
                        NativeMethods.DestroyIcon(shinfo.hIcon);
                    }
                }
                catch (Exception exception)
                {
                    MessageBox.Show(exception.Message, "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }
        /// <summary>
        /// Copies src to tar through the shell, with its progress and conflict dialogs. It returns
        /// an empty string on success or the GetErrorString text for the nonzero code.
        /// </summary>
        private string CopyFileOrDir(string src, string tar)
        {
            SHFILEOPSTRUCT FileOp = new SHFILEOPSTRUCT();
            FileOp.wFunc = wFunc.FO_COPY;
            // pFrom and pTo are lists of names ended by a double null; the marshaller adds one
            // terminator and this extra "\0" supplies the second.
            FileOp.pFrom = src + "\0";
            FileOp.pTo = tar + "\0";
            FileOp.fFlags = Convert.ToUInt16(FILEOP_FLAGS.FOF_ALLOWUNDO);
            FileOp.fAnyOperationsAborted = false;
            FileOp.lpszProgressTitle = "正在复制...";
            int n = NativeMethods.SHFileOperation(ref FileOp);
            if (n == 0)
            {
                return string.Empty;
            }
            return GetErrorString(n);
        }
        /// <summary>
        /// Same contract as CopyFileOrDir but moves: an empty string on success, otherwise error
        /// text.
        /// </summary>
        private string MoveFileOrDir(string src, string tar)
        {
            SHFILEOPSTRUCT FileOp = new SHFILEOPSTRUCT();
            FileOp.wFunc = wFunc.FO_MOVE;
            FileOp.pFrom = src + "\0";
            FileOp.pTo = tar + "\0";
            FileOp.fFlags = Convert.ToUInt16(FILEOP_FLAGS.FOF_ALLOWUNDO);
            FileOp.fAnyOperationsAborted = false;
            FileOp.lpszProgressTitle = "正在移动...";

            int n = NativeMethods.SHFileOperation(ref FileOp);
            if (n == 0)
            {
                return string.Empty;
            }
            return GetErrorString(n);
        }
        /// <summary>
        /// Deletes src through the shell; on failure the message ends with the source path, for
        /// example "...(C:\x.txt)".
        /// </summary>
        public static string DeleteFileOrDir(string src)
        {
            SHFILEOPSTRUCT FileOp = new SHFILEOPSTRUCT();
            FileOp.wFunc = wFunc.FO_DELETE;
            FileOp.pFrom = src + "\0";
            // FOF_ALLOWUNDO makes a shell delete go to the Recycle Bin where the drive supports
            // it.
            FileOp.fFlags = Convert.ToUInt16(FILEOP_FLAGS.FOF_ALLOWUNDO);
            FileOp.fAnyOperationsAborted = false;
            FileOp.lpszProgressTitle = "正在删除...";
            int n = NativeMethods.SHFileOperation(ref FileOp);
            if (n == 0)
            {
                return string.Empty;
            }
            return string.Format("{0}({1})", GetErrorString(n), src);
        }
        /// <summary>
        /// Turns an SHFileOperation result into text, matching on uppercase hex with no prefix; for
        /// example, 124 becomes "7C" and selects the invalid-path message.
        /// </summary>
        private static string GetErrorString(int n)
        {
            if (n == 0)
            {
                return string.Empty;
            }
            string hexstr = n.ToString("X");

            switch (hexstr)
            {
                case "74":
                    return "The source is a root directory, which cannot be moved or renamed.";
                case "76":
                    return "Security settings denied access to the source.";
                case "7C":
                    return "The path in the source or destination or both was invalid.";
                case "10000":
                    return "An unspecified error occurred on the destination.";
                case "402":
                    return "An unknown error occurred. This is typically due to an invalid path in the source or destination. This error does not occur on Windows Vista and later.";
            }
            // Codes without a listed message are shown as their hex form, for example 5 gives
            // "错误码：5".
            return "错误码：" + hexstr;
        }
        protected virtual void ListViewAB(int iii)
        {
        }
        private void 大图标ToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
        private void 小图标ToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
        private void 详细列表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
        private void 加密本地文件ToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
        private void 解密本地文件ToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Refresh: sends pending edits in ds_AllFileList to the web service, reloads the full
        /// list, then rebuilds the tree and reselects the previous path. Any service exception or
        /// non-"0" result stops the refresh after showing the message.
        /// </summary>
        private void 刷新toolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The shared-list service calls identify the user by this three-part array, in this
            // order: UKSN, company, role.
            string[] credentials = new string[] { Program.UserUKSN, Program.UserCompany, Program.UserRole };
            string result = "0";
            try
            {
                // Only a dataset with pending changes is sent; otherwise result stays "0" and the
                // method goes straight to reloading.
                if (this.ds_AllFileList.GetChanges() != null)
                {
                    // The inbox sends its edits to the private-list call, which takes only the
                    // company; every other node uses the shared-list call.
                    if (!"*inbox".Equals(selectedNode.Tag))
                    {
                        result = iCofferWebService.UpdateSharedFileList(credentials, this.ds_AllFileList);
                    }
                    else
                    {
                        result = iCofferWebService.UpdatePrivateFileList(Program.UserCompany, this.ds_AllFileList);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("更新文件列表失败！" + ex.ToString(), "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (result != "0")
            {
                MessageBox.Show(result, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if(result == "0")
            {
                try
                {
                    // The dataset is replaced with the freshly fetched one, so any unsent local
                    // edits are dropped from here on.
                    ds_AllFileList = iCofferWebService.GetAllFileDirList(credentials);

                }
                catch (Exception ex)
                {
                    MessageBox.Show("获取文件列表失败！" + ex.ToString(), "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            if (this.fileTreeView.SelectedNode.Tag != null)
            {
                // The path is copied first because rebuilding the tree can change the selection,
                // and the AfterSelect that follows overwrites selectedNodePath.
                string selnodepath = selectedNodePath;
                try
                {
                    // Both trees are rebuilt and the search starts from Nodes[0], the network-disk
                    // tree, to reopen the saved path.
                    this.GetNetDiskTree();
                    this.GetLocalDiskTree();
                    //将先前的父节点展开
                    TreeNode resnode = ExpandByPath(fileTreeView.Nodes[0], selnodepath);
                    if (fileTreeView.SelectedNode != resnode)
                    {
                        // The selection is set only when it differs, which runs AfterSelect once
                        // on the rebuilt node.
                        this.fileTreeView.SelectedNode = resnode;
                    }
                }
                catch(Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }
            }
            else
            {
                string selnodepath = selectedNodePath;
                //将先前的父节点展开
                lockOpration = true;
                // Removing the local branch leaves only Nodes[0], so GetLocalDiskTree below puts
                // the new computer root back at index 1.
                this.fileTreeView.Nodes[1].Remove();
                // Windows moves the selection off the removed branch here and that AfterSelect
                // clears the flag; Mono raises none, so it is cleared here.
                lockOpration = false;
                GetLocalDiskTree();

                // ExpandByPath searches the rebuilt local branch for the saved path and returns
                // the node to select.
                TreeNode resnode = ExpandByPath(fileTreeView.Nodes[1], selnodepath);
                if (fileTreeView.SelectedNode != resnode)
                {
                    this.fileTreeView.SelectedNode = resnode;
                }
            }
        }



    }
}
