/*
 * Builds the file window's web-service client, AES key and in-memory transfer and history tables.
 * On load it restores saved transfers, fetches the full netdisk list and builds the trees.
 * ds_AllFileList is the single source for the folder tree and, through copied tables, for the file
 * grid. SetDgvFileList rewrites sizes for display and keeps the raw ones in realFilesize, which
 * copy reads by row index.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace userwebfiles
{
    public partial class webFiles : Form
    {
        /// <summary>
        /// Client used for netdisk list reads, folder updates and cuts.
        /// </summary>
        private WebReference.Service iCofferWebService;
        /// <summary>
        /// Table 0 holds the shared files and folders, table 1 the inbox.
        /// </summary>
        private DataSet ds_AllFileList;
        private DataSet ds_TempSet = new DataSet();
        private DataTable localFileList;
        private TreeNode selectedNode, MyOldNode, lastDragNode, oldNode;
        private string selectedNodePath, CopyFrom, localPath, netPath, localFileName, fileParentId;
        private string SearchKey = "", saveFileDialogInitialDirectoryLast = "";
        /// <summary>
        /// The clipboard arrays are filled by copy and read by paste; realFilesize follows the file
        /// grid's row order.
        /// </summary>
        private string[] realFilesize, localFilesNameArray, fileSizeArray, netFilesNameArray, netFilesPathArray, DownfileSizeArray;
        private string[] DirChangedInfo, FileChangedInfo;
        private string[] uploadingFilesName = new string[5];
        private DataRow[] UploadingTasks = new DataRow[5];
        private DataRow[] DecryptDownloadingTasks = new DataRow[5];
        private DataRow SendFileTask;
        private byte[] AESKeyFromService;
        private ArrayList ExploreHistory = new ArrayList();
        private int HistoryIndex;
        /// <summary>
        /// isCut and copyOrDrag carry state from cut and copy into paste.
        /// </summary>
        private bool isCut, copyOrDrag, lockinsert, lockOpration, isClick, isSelected, canExpand, lockLag;
        private DataGridViewRow dragData;
        private Rectangle dragBoxFromMouseDown;
        private lockForm fr1;
        /// <summary>
        /// 发送附件的接收者和留言，由 Form_Accessories 填写
        /// </summary>
        public string[] recieverlist;
        public string Msg;
        /// <summary>
        /// Form_DirProperty 修改后的文件夹信息
        /// </summary>
        public string[] NewDifInfo { set { DirChangedInfo = value; } }
        /// <summary>
        /// Form_FileProperty 修改后的文件信息
        /// </summary>
        public string[] NewFileInfo { set { FileChangedInfo = value; } }

        public webFiles()
        {
            InitializeComponent();
            skinEngine1.SkinFile = "Skins\\Diamond\\DiamondBlue.ssk";
            iCofferWebService = new WebReference.Service();
            // The service address is built from Program.Url on port 8888.
            iCofferWebService.Url = "http://" + Program.Url + ":8888/companyService/Service.asmx";
            // 公司密钥的MD5（16字节）同时用作AES的密钥和初始向量
            AESKeyFromService = new MD5CryptoServiceProvider().ComputeHash(Encoding.Default.GetBytes(Program.KeyForAESFromDB));
            // 上传下载列表：前13列对应传输列表的DataPropertyName，13 剪切标志，14 已传块数，15 父文件夹ID或网盘文件大小
            DataTable tasks = ds_TempSet.Tables.Add("上传下载列表");
            foreach (string name in new string[] { "文件名", "大小", "进度", "状态", "速度", "已用时间", "剩余时间", "网盘位置", "本地位置", "PathOnServer", "LocalStartPos", "NetStartPos", "WorkerNum", "IsCut", "PartNum", "parentID" })
            {
                tasks.Columns.Add(name);
            }
            // The progress, worker-number, part-count and start-position columns are typed as
            // numbers so they compare as numbers; the rest stay strings.
            tasks.Columns[2].DataType = tasks.Columns[12].DataType = tasks.Columns[14].DataType = typeof(int);
            tasks.Columns[10].DataType = tasks.Columns[11].DataType = typeof(long);
            tasks.Columns[13].DataType = typeof(bool);
            // A key of name, net location, local location and server path stops the same transfer
            // from being queued twice, because Rows.Add throws on a repeat.
            tasks.PrimaryKey = new DataColumn[] { tasks.Columns[0], tasks.Columns[7], tasks.Columns[8], tasks.Columns[9] };
            DataTable records = ds_TempSet.Tables.Add("浏览记录");
            // The history table's only column is also its key, so each visited path can appear
            // only once.
            records.PrimaryKey = new DataColumn[] { records.Columns.Add("record") };
        }

        private void webFiles_Load(object sender, EventArgs e)
        {
            // 读回上次退出时保存的传输列表，未完成的任务改为暂停，由用户继续
            string xmlPath = Application.StartupPath + "\\" + Program.UserUKSN + ".xml";
            if (File.Exists(xmlPath))
            {
                // The saved file is read into the tables created in the constructor.
                ds_TempSet.ReadXml(xmlPath);
                foreach (DataRow dr in ds_TempSet.Tables["上传下载列表"].Rows)
                {
                    dr[3] = dr[3].ToString().Replace("正在", "暂停").Replace("等待", "暂停");
                }
            }
            dgv_DownUpLoadList.DataSource = ds_TempSet.Tables["上传下载列表"];
            // Columns 13 to 15 (cut flag, part count, parent ID or size) are internal and hidden.
            for (int i = 13; i < 16; i++)
            {
                dgv_DownUpLoadList.Columns[i].Visible = false;
            }
            // The whole file list is fetched here; the folder tree and grids are built from this
            // copy.
            ds_AllFileList = iCofferWebService.GetAllFileDirList(new string[] { Program.UserUKSN, Program.UserCompany, Program.UserRole });
            GetNetDiskTree();
            GetLocalDiskTree();
            lbl_welcomeInfo.Text = "欢迎您，" + Program.UserName;
            GetDiskVolumeInfos();
            tsbt_dir.Checked = tsbt_mainmenu.Checked = true;
            // History starts at the root path, and MyOldNode is set so paste has a target before
            // any selection change.
            ExploreHistory.Add(fileTreeView.Nodes[0].FullPath);
            MyOldNode = fileTreeView.Nodes[0];
            fileTreeView.SelectedNode = fileTreeView.Nodes[0];
        }
        /// <summary>
        /// 重建网盘树：根节点（Tag "0"）、两级文件夹和收件箱（Tag "*inbox"）
        /// </summary>
        private void GetNetDiskTree()
        {
            fileTreeView.BeginUpdate();
            // 先取消选中，清空树时不触发 AfterSelect
            fileTreeView.SelectedNode = null;
            fileTreeView.Nodes.Clear();
            TreeNode root = new TreeNode(Program.NetDiskInfos[0]);
            root.Tag = "0";
            fileTreeView.Nodes.Add(root);
            // Only two folder levels are built: the root's children and their children.
            AddNetdiskSubDirNodes(root);
            foreach (TreeNode node in root.Nodes)
            {
                AddNetdiskSubDirNodes(node);
            }
            TreeNode inbox = new TreeNode("收件箱");
            inbox.Tag = "*inbox";
            // The inbox is added after the folders, so it is always the root's last child.
            root.Nodes.Add(inbox);
            fileTreeView.EndUpdate();
        }
        /// <summary>
        /// 用 ds_AllFileList 重新填充 tn 的子文件夹，节点 Tag 为文件夹ID
        /// </summary>
        private void AddNetdiskSubDirNodes(TreeNode tn)
        {
            tn.Nodes.Clear();
            // The filter is built by concatenating the node Tag. FILE_TYPE '0' selects folders,
            // sorted by name; 4 and 5 are the node's normal and selected image indices.
            foreach (DataRow row in ds_AllFileList.Tables[0].Select("PARENT_ID ='" + tn.Tag + "' and FILE_TYPE='0'", "FILENAME"))
            {
                TreeNode node = new TreeNode(row[1].ToString(), 4, 5);
                node.Tag = row[0].ToString();
                tn.Nodes.Add(node);
            }
        }
        /// <summary>
        /// 显示共享文件列表中符合 filter 的行，文件夹在前
        /// </summary>
        private void SetDgvForFileShared(string filter)
        {
            // Clone copies only the schema, so rows are imported into a separate table and
            // SetDgvFileList's size rewriting does not alter ds_AllFileList.
            DataTable table = ds_AllFileList.Tables[0].Clone();
            foreach (DataRow row in ds_AllFileList.Tables[0].Select(filter, "FILE_TYPE, FILENAME"))
            {
                table.ImportRow(row);
            }
            SetDgvFileList(table, Constants.FILENAME, Constants.FILE_SIZE, Constants.CREATE_TIME, Constants.MODIFY_TIME, Constants.AUTHOR_ID);
        }
        /// <summary>
        /// 显示收件箱；拖放按 PARENT_ID 列判断网盘文件
        /// </summary>
        private void SetDgvForFilePrivate()
        {
            // Copy takes schema and rows for the same reason; PARENT_ID is added only when absent,
            // so the inbox table has the same column as the shared list.
            DataTable table = ds_AllFileList.Tables[1].Copy();
            if (!table.Columns.Contains("PARENT_ID"))
            {
                table.Columns.Add("PARENT_ID");
            }
            SetDgvFileList(table, Constants.FILENAME, Constants.FILE_SIZE, Constants.SENDER_ID, Constants.SEND_TIME);
        }
        /// <summary>
        /// 实际大小存入 realFilesize（按行号，故不允许排序），列2显示带单位的大小，文件夹为空；
        /// 只显示列1-4，有第5个标题时再显示列13
        /// </summary>
        private void SetDgvFileList(DataTable table, params string[] headers)
        {
            realFilesize = new string[table.Rows.Count];
            for (int i = 0; i < table.Rows.Count; i++)
            {
                // Column 2 is the size and column 5 the type. Folders get an empty size, 未完成 and
                // empty sizes are left as they are, and other sizes go through GetSizeUseUnit.
                string size = table.Rows[i][2].ToString();
                realFilesize[i] = size;
                if (table.Rows[i][5].ToString() == "0")
                {
                    table.Rows[i][2] = "";
                }
                else if (size != "未完成" && size != "")
                {
                    table.Rows[i][2] = GetSizeUseUnit(size);
                }
            }
            dgv_FileList.DataSource = table;
            foreach (DataGridViewColumn column in dgv_FileList.Columns)
            {
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                column.Visible = false;
            }
            for (int i = 0; i < headers.Length; i++)
            {
                // Headers map to columns 1 to 4 and a fifth header to column 13. The shared view
                // passes five headers and so also shows column 13; the inbox view passes four.
                DataGridViewColumn column = dgv_FileList.Columns[i < 4 ? i + 1 : 13];
                column.HeaderText = headers[i];
                column.Visible = true;
            }
        }
        /// <summary>
        /// 状态栏：公司名称、网盘容量、剩余容量和已用比例
        /// </summary>
        private void GetDiskVolumeInfos()
        {
            long total = Convert.ToInt64(Program.NetDiskInfos[1]);
            toolStripStatusLabel_companyInfo.Text = Program.NetDiskInfos[0] + "   ";
            tslb_TotalVolume.Text = "网盘容量：" + CountSize(total) + "   ";
            tstb_RemainVolume.Text = "剩余容量：" + CountSize(Convert.ToInt64(Program.NetDiskInfos[4])) + "   ";
            // The used share is used times 100 divided by total in integer arithmetic, capped at
            // 100; for example, 333 used of 1000 gives 33.
            pb_Volume.Value = (int)Math.Min(100, Convert.ToInt64(Program.NetDiskInfos[2]) * 100 / total);
        }
    }
}
