namespace userwebfiles
{
    partial class webFiles
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(webFiles));
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            刷新toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            新建文件夹ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            剪切ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            复制ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            不解密下载ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            粘贴ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            删除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            发送附件ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            加密本地文件ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            解密本地文件ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            重命名ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            属性ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileTreeView = new System.Windows.Forms.TreeView();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            文件ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            上传ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            上传ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            搜索ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            关闭ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            编辑ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            管理ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            网盘信息ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            网盘日志ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            关于宙合ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            帮助改进ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel2 = new System.Windows.Forms.Panel();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            toolStripStatusLabel_companyInfo = new System.Windows.Forms.ToolStripStatusLabel();
            tslb_TotalVolume = new System.Windows.Forms.ToolStripStatusLabel();
            tstb_RemainVolume = new System.Windows.Forms.ToolStripStatusLabel();
            pb_Volume = new System.Windows.Forms.ToolStripProgressBar();
            toolStripStatusLabel4 = new System.Windows.Forms.ToolStripStatusLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lbl_welcomeInfo = new System.Windows.Forms.Label();
            this.TreeImageList = new System.Windows.Forms.ImageList(this.components);
            this.LisrimageList = new System.Windows.Forms.ImageList(this.components);
            this.LisrimageList2 = new System.Windows.Forms.ImageList(this.components);
            this.upload_backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.decryptdownload_backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorker3 = new System.ComponentModel.BackgroundWorker();
            this.dgv_FileList = new System.Windows.Forms.DataGridView();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dgv_DownUpLoadList = new System.Windows.Forms.DataGridView();
            this.FILENAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SIZE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PROGRESS = new userwebfiles.DataGridViewProgressBarColumn();
            this.STATE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SPEED = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.USEDTIME = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.REMAINTIME = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NET_PATH = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LOCAL_PATH = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PathOnServer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LocalStartPos = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NetStartPos = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.WokerNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            暂停ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            继续ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            删除ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.upload_backgroundWorker2 = new System.ComponentModel.BackgroundWorker();
            this.upload_backgroundWorker3 = new System.ComponentModel.BackgroundWorker();
            this.upload_backgroundWorker4 = new System.ComponentModel.BackgroundWorker();
            this.upload_backgroundWorker5 = new System.ComponentModel.BackgroundWorker();
            this.decryptdownload_backgroundWorker2 = new System.ComponentModel.BackgroundWorker();
            this.decryptdownload_backgroundWorker3 = new System.ComponentModel.BackgroundWorker();
            this.decryptdownload_backgroundWorker4 = new System.ComponentModel.BackgroundWorker();
            this.decryptdownload_backgroundWorker5 = new System.ComponentModel.BackgroundWorker();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip3 = new System.Windows.Forms.ContextMenuStrip(this.components);
            关于ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            退出ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.tscb_address = new System.Windows.Forms.ToolStripComboBox();
            this.tsbt_refresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripDropDownButton();
            this.网盘搜索toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tscb_search = new System.Windows.Forms.ToolStripTextBox();
            this.tsbt_search = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbt_back = new System.Windows.Forms.ToolStripButton();
            this.tsbt_forword = new System.Windows.Forms.ToolStripButton();
            this.tsbt_UpgradeDir = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbt_NewDir = new System.Windows.Forms.ToolStripButton();
            this.tsbt_copy = new System.Windows.Forms.ToolStripButton();
            this.tsbt_cut = new System.Windows.Forms.ToolStripButton();
            this.tsbt_paste = new System.Windows.Forms.ToolStripButton();
            this.tsbt_delete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbt_localencrypt = new System.Windows.Forms.ToolStripButton();
            this.tsbt_localdecrypt = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbt_dir = new System.Windows.Forms.ToolStripButton();
            this.tsbt_personnel = new System.Windows.Forms.ToolStripButton();
            this.tsbt_mainmenu = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStrip_SearchAdvanced = new System.Windows.Forms.ToolStrip();
            this.tsbt_KeyWord = new System.Windows.Forms.ToolStripLabel();
            this.tscb_AdSearchKey = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbt_FileType = new System.Windows.Forms.ToolStripLabel();
            this.tscb_FileType = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbt_文件大小 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.tscb_FileSize = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.tscb_CreateTime = new System.Windows.Forms.ToolStripComboBox();
            this.sendfile_backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewProgressBarColumn1 = new userwebfiles.DataGridViewProgressBarColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewProgressBarColumn2 = new userwebfiles.DataGridViewProgressBarColumn();
            this.dataGridViewProgressBarColumn3 = new userwebfiles.DataGridViewProgressBarColumn();
            this.dataGridViewProgressBarColumn4 = new userwebfiles.DataGridViewProgressBarColumn();
            this.dataGridViewProgressBarColumn5 = new userwebfiles.DataGridViewProgressBarColumn();
            this.dataGridViewProgressBarColumn6 = new userwebfiles.DataGridViewProgressBarColumn();
            this.dataGridViewProgressBarColumn7 = new userwebfiles.DataGridViewProgressBarColumn();
            this.dataGridViewProgressBarColumn8 = new userwebfiles.DataGridViewProgressBarColumn();
            this.dataGridViewProgressBarColumn9 = new userwebfiles.DataGridViewProgressBarColumn();
            this.dataGridViewProgressBarColumn10 = new userwebfiles.DataGridViewProgressBarColumn();
            this.dataGridViewProgressBarColumn11 = new userwebfiles.DataGridViewProgressBarColumn();
            this.dataGridViewProgressBarColumn12 = new userwebfiles.DataGridViewProgressBarColumn();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.skinEngine1 = new Sunisoft.IrisSkin.SkinEngine(((System.ComponentModel.Component)(this)));
            this.contextMenuStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_FileList)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_DownUpLoadList)).BeginInit();
            this.contextMenuStrip2.SuspendLayout();
            this.contextMenuStrip3.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.toolStrip_SearchAdvanced.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            刷新toolStripMenuItem,
            新建文件夹ToolStripMenuItem,
            剪切ToolStripMenuItem,
            复制ToolStripMenuItem,
            不解密下载ToolStripMenuItem,
            粘贴ToolStripMenuItem,
            删除ToolStripMenuItem,
            发送附件ToolStripMenuItem,
            加密本地文件ToolStripMenuItem1,
            解密本地文件ToolStripMenuItem1,
            重命名ToolStripMenuItem,
            属性ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(147, 268);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // 刷新toolStripMenuItem
            // 
            刷新toolStripMenuItem.Name = "刷新toolStripMenuItem";
            刷新toolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            刷新toolStripMenuItem.Text = "刷新";
            刷新toolStripMenuItem.Click += new System.EventHandler(this.刷新toolStripMenuItem_Click);
            // 
            // 新建文件夹ToolStripMenuItem
            // 
            新建文件夹ToolStripMenuItem.Name = "新建文件夹ToolStripMenuItem";
            新建文件夹ToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            新建文件夹ToolStripMenuItem.Text = "新建文件夹";
            新建文件夹ToolStripMenuItem.Click += new System.EventHandler(this.新建文件夹ToolStripMenuItem_Click);
            // 
            // 剪切ToolStripMenuItem
            // 
            剪切ToolStripMenuItem.Name = "剪切ToolStripMenuItem";
            剪切ToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            剪切ToolStripMenuItem.Text = "剪切";
            剪切ToolStripMenuItem.Click += new System.EventHandler(this.剪切ToolStripMenuItem_Click);
            // 
            // 复制ToolStripMenuItem
            // 
            复制ToolStripMenuItem.Name = "复制ToolStripMenuItem";
            复制ToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            复制ToolStripMenuItem.Text = "复制";
            复制ToolStripMenuItem.Click += new System.EventHandler(this.复制ToolStripMenuItem_Click);
            // 
            // 不解密下载ToolStripMenuItem
            // 
            不解密下载ToolStripMenuItem.Name = "不解密下载ToolStripMenuItem";
            不解密下载ToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            不解密下载ToolStripMenuItem.Text = "不解密下载";
            不解密下载ToolStripMenuItem.Click += new System.EventHandler(this.不解密下载ToolStripMenuItem_Click);
            // 
            // 粘贴ToolStripMenuItem
            // 
            粘贴ToolStripMenuItem.Name = "粘贴ToolStripMenuItem";
            粘贴ToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            粘贴ToolStripMenuItem.Text = "粘贴";
            粘贴ToolStripMenuItem.Click += new System.EventHandler(this.粘贴ToolStripMenuItem_Click);
            // 
            // 删除ToolStripMenuItem
            // 
            删除ToolStripMenuItem.Name = "删除ToolStripMenuItem";
            删除ToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            删除ToolStripMenuItem.Text = "删除";
            删除ToolStripMenuItem.Click += new System.EventHandler(this.删除ToolStripMenuItem_Click);
            // 
            // 发送附件ToolStripMenuItem
            // 
            发送附件ToolStripMenuItem.Name = "发送附件ToolStripMenuItem";
            发送附件ToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            发送附件ToolStripMenuItem.Text = "发送附件";
            发送附件ToolStripMenuItem.Click += new System.EventHandler(this.发送附件ToolStripMenuItem_Click);
            // 
            // 加密本地文件ToolStripMenuItem1
            // 
            加密本地文件ToolStripMenuItem1.Name = "加密本地文件ToolStripMenuItem1";
            加密本地文件ToolStripMenuItem1.Size = new System.Drawing.Size(146, 22);
            加密本地文件ToolStripMenuItem1.Text = "加密本地文件";
            加密本地文件ToolStripMenuItem1.Click += new System.EventHandler(this.加密本地文件ToolStripMenuItem1_Click);
            // 
            // 解密本地文件ToolStripMenuItem1
            // 
            解密本地文件ToolStripMenuItem1.Name = "解密本地文件ToolStripMenuItem1";
            解密本地文件ToolStripMenuItem1.Size = new System.Drawing.Size(146, 22);
            解密本地文件ToolStripMenuItem1.Text = "解密本地文件";
            解密本地文件ToolStripMenuItem1.Click += new System.EventHandler(this.解密本地文件ToolStripMenuItem1_Click);
            // 
            // 重命名ToolStripMenuItem
            // 
            重命名ToolStripMenuItem.Name = "重命名ToolStripMenuItem";
            重命名ToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            重命名ToolStripMenuItem.Text = "重命名";
            重命名ToolStripMenuItem.Click += new System.EventHandler(this.重命名ToolStripMenuItem_Click);
            // 
            // 属性ToolStripMenuItem
            // 
            属性ToolStripMenuItem.Name = "属性ToolStripMenuItem";
            属性ToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            属性ToolStripMenuItem.Text = "属性";
            属性ToolStripMenuItem.Click += new System.EventHandler(this.属性ToolStripMenuItem_Click);
            // 
            // fileTreeView
            // 
            this.fileTreeView.AllowDrop = true;
            this.fileTreeView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.fileTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fileTreeView.Location = new System.Drawing.Point(0, 17);
            this.fileTreeView.Name = "fileTreeView";
            this.fileTreeView.Size = new System.Drawing.Size(261, 592);
            this.fileTreeView.TabIndex = 9;
            this.fileTreeView.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.fileTreeView_AfterCollapse);
            this.fileTreeView.DragLeave += new System.EventHandler(this.fileTreeView_DragLeave);
            this.fileTreeView.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.fileTreeView_BeforeExpand);
            this.fileTreeView.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.fileTreeView_BeforeCollapse);
            this.fileTreeView.DragDrop += new System.Windows.Forms.DragEventHandler(this.fileTreeView_DragDrop);
            this.fileTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.fileTreeView_AfterSelect);
            this.fileTreeView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.fileTreeView_MouseDown);
            this.fileTreeView.DragEnter += new System.Windows.Forms.DragEventHandler(this.fileTreeView_DragEnter);
            this.fileTreeView.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.fileTreeView_AfterExpand);
            this.fileTreeView.DragOver += new System.Windows.Forms.DragEventHandler(this.fileTreeView_DragOver);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            文件ToolStripMenuItem,
            编辑ToolStripMenuItem,
            管理ToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(984, 24);
            this.menuStrip1.TabIndex = 10;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // 文件ToolStripMenuItem
            // 
            文件ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            上传ToolStripMenuItem,
            上传ToolStripMenuItem1,
            搜索ToolStripMenuItem,
            关闭ToolStripMenuItem});
            文件ToolStripMenuItem.Name = "文件ToolStripMenuItem";
            文件ToolStripMenuItem.Size = new System.Drawing.Size(43, 20);
            文件ToolStripMenuItem.Text = "文件";
            // 
            // 上传ToolStripMenuItem
            // 
            上传ToolStripMenuItem.Name = "上传ToolStripMenuItem";
            上传ToolStripMenuItem.Size = new System.Drawing.Size(134, 22);
            上传ToolStripMenuItem.Text = "新建文件夹";
            上传ToolStripMenuItem.Click += new System.EventHandler(this.上传ToolStripMenuItem_Click);
            // 
            // 上传ToolStripMenuItem1
            // 
            上传ToolStripMenuItem1.Name = "上传ToolStripMenuItem1";
            上传ToolStripMenuItem1.Size = new System.Drawing.Size(134, 22);
            上传ToolStripMenuItem1.Text = "上传";
            上传ToolStripMenuItem1.Click += new System.EventHandler(this.上传ToolStripMenuItem1_Click);
            // 
            // 搜索ToolStripMenuItem
            // 
            搜索ToolStripMenuItem.Name = "搜索ToolStripMenuItem";
            搜索ToolStripMenuItem.Size = new System.Drawing.Size(134, 22);
            搜索ToolStripMenuItem.Text = "搜索";
            搜索ToolStripMenuItem.Click += new System.EventHandler(this.搜索ToolStripMenuItem_Click);
            // 
            // 关闭ToolStripMenuItem
            // 
            关闭ToolStripMenuItem.Name = "关闭ToolStripMenuItem";
            关闭ToolStripMenuItem.Size = new System.Drawing.Size(134, 22);
            关闭ToolStripMenuItem.Text = "关闭";
            关闭ToolStripMenuItem.Click += new System.EventHandler(this.关闭ToolStripMenuItem_Click);
            // 
            // 编辑ToolStripMenuItem
            // 
            编辑ToolStripMenuItem.Name = "编辑ToolStripMenuItem";
            编辑ToolStripMenuItem.Size = new System.Drawing.Size(43, 20);
            编辑ToolStripMenuItem.Text = "编辑";
            // 
            // 管理ToolStripMenuItem
            // 
            管理ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            网盘信息ToolStripMenuItem,
            网盘日志ToolStripMenuItem,
            关于宙合ToolStripMenuItem,
            帮助改进ToolStripMenuItem});
            管理ToolStripMenuItem.Name = "管理ToolStripMenuItem";
            管理ToolStripMenuItem.Size = new System.Drawing.Size(43, 20);
            管理ToolStripMenuItem.Text = "帮助";
            // 
            // 网盘信息ToolStripMenuItem
            // 
            网盘信息ToolStripMenuItem.Name = "网盘信息ToolStripMenuItem";
            网盘信息ToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            网盘信息ToolStripMenuItem.Text = "网盘信息";
            网盘信息ToolStripMenuItem.Click += new System.EventHandler(this.网盘信息ToolStripMenuItem_Click);
            // 
            // 网盘日志ToolStripMenuItem
            // 
            网盘日志ToolStripMenuItem.Name = "网盘日志ToolStripMenuItem";
            网盘日志ToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            网盘日志ToolStripMenuItem.Text = "网盘日志";
            网盘日志ToolStripMenuItem.Click += new System.EventHandler(this.网盘日志ToolStripMenuItem_Click);
            // 
            // 关于宙合ToolStripMenuItem
            // 
            关于宙合ToolStripMenuItem.Name = "关于宙合ToolStripMenuItem";
            关于宙合ToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            关于宙合ToolStripMenuItem.Text = "关于宙合";
            关于宙合ToolStripMenuItem.Click += new System.EventHandler(this.关于宙合ToolStripMenuItem_Click);
            // 
            // 帮助改进ToolStripMenuItem
            // 
            帮助改进ToolStripMenuItem.Name = "帮助改进ToolStripMenuItem";
            帮助改进ToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            帮助改进ToolStripMenuItem.Text = "帮助改进";
            帮助改进ToolStripMenuItem.Click += new System.EventHandler(this.帮助改进ToolStripMenuItem_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.statusStrip1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 691);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(984, 23);
            this.panel2.TabIndex = 12;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            toolStripStatusLabel_companyInfo,
            tslb_TotalVolume,
            tstb_RemainVolume,
            pb_Volume,
            toolStripStatusLabel4});
            this.statusStrip1.Location = new System.Drawing.Point(0, 1);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(984, 22);
            this.statusStrip1.TabIndex = 0;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel_companyInfo
            // 
            toolStripStatusLabel_companyInfo.Name = "toolStripStatusLabel_companyInfo";
            toolStripStatusLabel_companyInfo.Size = new System.Drawing.Size(88, 17);
            toolStripStatusLabel_companyInfo.Text = "宙合网络科技   ";
            // 
            // tslb_TotalVolume
            // 
            tslb_TotalVolume.Name = "tslb_TotalVolume";
            tslb_TotalVolume.Size = new System.Drawing.Size(89, 17);
            tslb_TotalVolume.Text = "网盘容量：5G   ";
            // 
            // tstb_RemainVolume
            // 
            tstb_RemainVolume.Name = "tstb_RemainVolume";
            tstb_RemainVolume.Size = new System.Drawing.Size(89, 17);
            tstb_RemainVolume.Text = "剩余容量：5G   ";
            // 
            // pb_Volume
            // 
            pb_Volume.Name = "pb_Volume";
            pb_Volume.Size = new System.Drawing.Size(100, 16);
            // 
            // toolStripStatusLabel4
            // 
            toolStripStatusLabel4.Name = "toolStripStatusLabel4";
            toolStripStatusLabel4.Size = new System.Drawing.Size(601, 17);
            toolStripStatusLabel4.Spring = true;
            toolStripStatusLabel4.Text = "iCoffer Enterprise 内侧版 宙合网络科技版权所有";
            // 
            // panel1
            // 
            this.panel1.AllowDrop = true;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.fileTreeView);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(265, 613);
            this.panel1.TabIndex = 13;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.SystemColors.Info;
            this.panel3.Controls.Add(this.lbl_welcomeInfo);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(261, 17);
            this.panel3.TabIndex = 10;
            // 
            // lbl_welcomeInfo
            // 
            this.lbl_welcomeInfo.BackColor = System.Drawing.SystemColors.Info;
            this.lbl_welcomeInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_welcomeInfo.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_welcomeInfo.Location = new System.Drawing.Point(0, 0);
            this.lbl_welcomeInfo.Name = "lbl_welcomeInfo";
            this.lbl_welcomeInfo.Size = new System.Drawing.Size(261, 17);
            this.lbl_welcomeInfo.TabIndex = 0;
            this.lbl_welcomeInfo.Text = "iCoffer Enterprise";
            // 
            // TreeImageList
            // 
            this.TreeImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.TreeImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.TreeImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // LisrimageList
            // 
            this.LisrimageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.LisrimageList.ImageSize = new System.Drawing.Size(16, 16);
            this.LisrimageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // LisrimageList2
            // 
            this.LisrimageList2.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.LisrimageList2.ImageSize = new System.Drawing.Size(16, 16);
            this.LisrimageList2.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // upload_backgroundWorker1
            // 
            this.upload_backgroundWorker1.WorkerReportsProgress = true;
            this.upload_backgroundWorker1.WorkerSupportsCancellation = true;
            this.upload_backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.upload_backgroundWorker1_DoWork);
            this.upload_backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.upload_backgroundWorker1_RunWorkerCompleted);
            this.upload_backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.upload_backgroundWorker1_ProgressChanged);
            // 
            // decryptdownload_backgroundWorker1
            // 
            this.decryptdownload_backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.decryptdownload_backgroundWorker1_DoWork);
            this.decryptdownload_backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.decryptdownload_backgroundWorker1_RunWorkerCompleted);
            this.decryptdownload_backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.decryptdownload_backgroundWorker1_ProgressChanged);
            // 
            // backgroundWorker3
            // 
            this.backgroundWorker3.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker3_DoWork);
            this.backgroundWorker3.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker3_RunWorkerCompleted);
            this.backgroundWorker3.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker3_ProgressChanged);
            // 
            // dgv_FileList
            // 
            this.dgv_FileList.AllowDrop = true;
            this.dgv_FileList.AllowUserToAddRows = false;
            this.dgv_FileList.AllowUserToDeleteRows = false;
            this.dgv_FileList.AllowUserToResizeRows = false;
            this.dgv_FileList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv_FileList.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgv_FileList.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgv_FileList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgv_FileList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgv_FileList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgv_FileList.ContextMenuStrip = this.contextMenuStrip1;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.PaleGoldenrod;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.InfoText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgv_FileList.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgv_FileList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv_FileList.Location = new System.Drawing.Point(0, 0);
            this.dgv_FileList.Name = "dgv_FileList";
            this.dgv_FileList.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv_FileList.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgv_FileList.RowHeadersWidth = 20;
            this.dgv_FileList.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgv_FileList.RowTemplate.Height = 23;
            this.dgv_FileList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_FileList.Size = new System.Drawing.Size(707, 413);
            this.dgv_FileList.TabIndex = 16;
            this.dgv_FileList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgv_FileList_MouseDown);
            this.dgv_FileList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dgv_FileList_MouseMove);
            this.dgv_FileList.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgv_FileList_MouseClick);
            this.dgv_FileList.DoubleClick += new System.EventHandler(this.dgv_FileList_DoubleClick);
            this.dgv_FileList.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgv_FileList_CellMouseDown);
            this.dgv_FileList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dgv_FileList_MouseUp);
            this.dgv_FileList.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgv_FileList_CellPainting);
            this.dgv_FileList.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgv_FileList_CellMouseDoubleClick);
            this.dgv_FileList.SelectionChanged += new System.EventHandler(this.dgv_FileList_SelectionChanged);
            this.dgv_FileList.DragDrop += new System.Windows.Forms.DragEventHandler(this.dgv_FileList_DragDrop);
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 74);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.panel1);
            this.splitContainer1.Panel1MinSize = 0;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(984, 617);
            this.splitContainer1.SplitterDistance = 269;
            this.splitContainer1.TabIndex = 17;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.dgv_FileList);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.groupBox1);
            this.splitContainer2.Size = new System.Drawing.Size(707, 613);
            this.splitContainer2.SplitterDistance = 413;
            this.splitContainer2.TabIndex = 21;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dgv_DownUpLoadList);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(707, 196);
            this.groupBox1.TabIndex = 22;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "上传下载列表";
            // 
            // dgv_DownUpLoadList
            // 
            this.dgv_DownUpLoadList.AllowUserToAddRows = false;
            this.dgv_DownUpLoadList.AllowUserToDeleteRows = false;
            this.dgv_DownUpLoadList.AllowUserToResizeRows = false;
            this.dgv_DownUpLoadList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv_DownUpLoadList.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgv_DownUpLoadList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgv_DownUpLoadList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgv_DownUpLoadList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgv_DownUpLoadList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.FILENAME,
            this.SIZE,
            this.PROGRESS,
            this.STATE,
            this.SPEED,
            this.USEDTIME,
            this.REMAINTIME,
            this.NET_PATH,
            this.LOCAL_PATH,
            this.PathOnServer,
            this.LocalStartPos,
            this.NetStartPos,
            this.WokerNum});
            this.dgv_DownUpLoadList.ContextMenuStrip = this.contextMenuStrip2;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.PaleGoldenrod;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgv_DownUpLoadList.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgv_DownUpLoadList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv_DownUpLoadList.Location = new System.Drawing.Point(3, 17);
            this.dgv_DownUpLoadList.MultiSelect = false;
            this.dgv_DownUpLoadList.Name = "dgv_DownUpLoadList";
            this.dgv_DownUpLoadList.ReadOnly = true;
            this.dgv_DownUpLoadList.RowHeadersVisible = false;
            this.dgv_DownUpLoadList.RowTemplate.Height = 23;
            this.dgv_DownUpLoadList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_DownUpLoadList.Size = new System.Drawing.Size(701, 176);
            this.dgv_DownUpLoadList.TabIndex = 0;
            this.dgv_DownUpLoadList.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dgv_DownUpLoadList_RowsRemoved);
            // 
            // FILENAME
            // 
            this.FILENAME.DataPropertyName = "文件名";
            this.FILENAME.HeaderText = "文件名";
            this.FILENAME.Name = "FILENAME";
            this.FILENAME.ReadOnly = true;
            this.FILENAME.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // SIZE
            // 
            this.SIZE.DataPropertyName = "大小";
            this.SIZE.HeaderText = "大小";
            this.SIZE.Name = "SIZE";
            this.SIZE.ReadOnly = true;
            this.SIZE.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // PROGRESS
            // 
            this.PROGRESS.DataPropertyName = "进度";
            this.PROGRESS.HeaderText = "进度";
            this.PROGRESS.Maximum = 100;
            this.PROGRESS.Mimimum = 0;
            this.PROGRESS.Name = "PROGRESS";
            this.PROGRESS.ReadOnly = true;
            this.PROGRESS.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // STATE
            // 
            this.STATE.DataPropertyName = "状态";
            this.STATE.HeaderText = "状态";
            this.STATE.Name = "STATE";
            this.STATE.ReadOnly = true;
            this.STATE.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // SPEED
            // 
            this.SPEED.DataPropertyName = "速度";
            this.SPEED.HeaderText = "速度";
            this.SPEED.Name = "SPEED";
            this.SPEED.ReadOnly = true;
            this.SPEED.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // USEDTIME
            // 
            this.USEDTIME.DataPropertyName = "已用时间";
            this.USEDTIME.HeaderText = "已用时间";
            this.USEDTIME.Name = "USEDTIME";
            this.USEDTIME.ReadOnly = true;
            this.USEDTIME.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.USEDTIME.Visible = false;
            // 
            // REMAINTIME
            // 
            this.REMAINTIME.DataPropertyName = "剩余时间";
            this.REMAINTIME.HeaderText = "剩余时间";
            this.REMAINTIME.Name = "REMAINTIME";
            this.REMAINTIME.ReadOnly = true;
            this.REMAINTIME.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // NET_PATH
            // 
            this.NET_PATH.DataPropertyName = "网盘位置";
            this.NET_PATH.HeaderText = "网盘位置";
            this.NET_PATH.Name = "NET_PATH";
            this.NET_PATH.ReadOnly = true;
            this.NET_PATH.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // LOCAL_PATH
            // 
            this.LOCAL_PATH.DataPropertyName = "本地位置";
            this.LOCAL_PATH.HeaderText = "本地位置";
            this.LOCAL_PATH.Name = "LOCAL_PATH";
            this.LOCAL_PATH.ReadOnly = true;
            this.LOCAL_PATH.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // PathOnServer
            // 
            this.PathOnServer.DataPropertyName = "PathOnServer";
            this.PathOnServer.HeaderText = "PathOnServer";
            this.PathOnServer.Name = "PathOnServer";
            this.PathOnServer.ReadOnly = true;
            this.PathOnServer.Visible = false;
            // 
            // LocalStartPos
            // 
            this.LocalStartPos.DataPropertyName = "LocalStartPos";
            this.LocalStartPos.HeaderText = "LocalStartPos";
            this.LocalStartPos.Name = "LocalStartPos";
            this.LocalStartPos.ReadOnly = true;
            this.LocalStartPos.Visible = false;
            // 
            // NetStartPos
            // 
            this.NetStartPos.DataPropertyName = "NetStartPos";
            this.NetStartPos.HeaderText = "NetStartPos";
            this.NetStartPos.Name = "NetStartPos";
            this.NetStartPos.ReadOnly = true;
            this.NetStartPos.Visible = false;
            // 
            // WokerNum
            // 
            this.WokerNum.DataPropertyName = "WorkerNum";
            this.WokerNum.HeaderText = "WokerNum";
            this.WokerNum.Name = "WokerNum";
            this.WokerNum.ReadOnly = true;
            this.WokerNum.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.WokerNum.Visible = false;
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            暂停ToolStripMenuItem,
            继续ToolStripMenuItem,
            删除ToolStripMenuItem1});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.contextMenuStrip2.Size = new System.Drawing.Size(99, 70);
            this.contextMenuStrip2.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip2_Opening);
            // 
            // 暂停ToolStripMenuItem
            // 
            暂停ToolStripMenuItem.Name = "暂停ToolStripMenuItem";
            暂停ToolStripMenuItem.Size = new System.Drawing.Size(98, 22);
            暂停ToolStripMenuItem.Text = "暂停";
            暂停ToolStripMenuItem.Click += new System.EventHandler(this.暂停ToolStripMenuItem_Click);
            // 
            // 继续ToolStripMenuItem
            // 
            继续ToolStripMenuItem.Name = "继续ToolStripMenuItem";
            继续ToolStripMenuItem.Size = new System.Drawing.Size(98, 22);
            继续ToolStripMenuItem.Text = "继续";
            继续ToolStripMenuItem.Click += new System.EventHandler(this.继续ToolStripMenuItem_Click);
            // 
            // 删除ToolStripMenuItem1
            // 
            删除ToolStripMenuItem1.Name = "删除ToolStripMenuItem1";
            删除ToolStripMenuItem1.Size = new System.Drawing.Size(98, 22);
            删除ToolStripMenuItem1.Text = "删除";
            删除ToolStripMenuItem1.Click += new System.EventHandler(this.删除ToolStripMenuItem1_Click);
            // 
            // upload_backgroundWorker2
            // 
            this.upload_backgroundWorker2.WorkerReportsProgress = true;
            this.upload_backgroundWorker2.WorkerSupportsCancellation = true;
            this.upload_backgroundWorker2.DoWork += new System.ComponentModel.DoWorkEventHandler(this.upload_backgroundWorker2_DoWork);
            this.upload_backgroundWorker2.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.upload_backgroundWorker2_RunWorkerCompleted);
            this.upload_backgroundWorker2.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.upload_backgroundWorker2_ProgressChanged);
            // 
            // upload_backgroundWorker3
            // 
            this.upload_backgroundWorker3.WorkerReportsProgress = true;
            this.upload_backgroundWorker3.WorkerSupportsCancellation = true;
            this.upload_backgroundWorker3.DoWork += new System.ComponentModel.DoWorkEventHandler(this.upload_backgroundWorker3_DoWork);
            this.upload_backgroundWorker3.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.upload_backgroundWorker3_RunWorkerCompleted);
            this.upload_backgroundWorker3.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.upload_backgroundWorker3_ProgressChanged);
            // 
            // upload_backgroundWorker4
            // 
            this.upload_backgroundWorker4.WorkerReportsProgress = true;
            this.upload_backgroundWorker4.WorkerSupportsCancellation = true;
            this.upload_backgroundWorker4.DoWork += new System.ComponentModel.DoWorkEventHandler(this.upload_backgroundWorker4_DoWork);
            this.upload_backgroundWorker4.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.upload_backgroundWorker4_RunWorkerCompleted);
            this.upload_backgroundWorker4.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.upload_backgroundWorker4_ProgressChanged);
            // 
            // upload_backgroundWorker5
            // 
            this.upload_backgroundWorker5.WorkerReportsProgress = true;
            this.upload_backgroundWorker5.WorkerSupportsCancellation = true;
            this.upload_backgroundWorker5.DoWork += new System.ComponentModel.DoWorkEventHandler(this.upload_backgroundWorker5_DoWork);
            this.upload_backgroundWorker5.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.upload_backgroundWorker5_RunWorkerCompleted);
            this.upload_backgroundWorker5.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.upload_backgroundWorker5_ProgressChanged);
            // 
            // decryptdownload_backgroundWorker2
            // 
            this.decryptdownload_backgroundWorker2.DoWork += new System.ComponentModel.DoWorkEventHandler(this.decryptdownload_backgroundWorker2_DoWork);
            this.decryptdownload_backgroundWorker2.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.decryptdownload_backgroundWorker2_RunWorkerCompleted);
            this.decryptdownload_backgroundWorker2.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.decryptdownload_backgroundWorker2_ProgressChanged);
            // 
            // decryptdownload_backgroundWorker3
            // 
            this.decryptdownload_backgroundWorker3.DoWork += new System.ComponentModel.DoWorkEventHandler(this.decryptdownload_backgroundWorker3_DoWork);
            this.decryptdownload_backgroundWorker3.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.decryptdownload_backgroundWorker3_RunWorkerCompleted);
            this.decryptdownload_backgroundWorker3.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.decryptdownload_backgroundWorker3_ProgressChanged);
            // 
            // decryptdownload_backgroundWorker4
            // 
            this.decryptdownload_backgroundWorker4.DoWork += new System.ComponentModel.DoWorkEventHandler(this.decryptdownload_backgroundWorker4_DoWork);
            this.decryptdownload_backgroundWorker4.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.decryptdownload_backgroundWorker4_RunWorkerCompleted);
            this.decryptdownload_backgroundWorker4.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.decryptdownload_backgroundWorker4_ProgressChanged);
            // 
            // decryptdownload_backgroundWorker5
            // 
            this.decryptdownload_backgroundWorker5.DoWork += new System.ComponentModel.DoWorkEventHandler(this.decryptdownload_backgroundWorker5_DoWork);
            this.decryptdownload_backgroundWorker5.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.decryptdownload_backgroundWorker5_RunWorkerCompleted);
            this.decryptdownload_backgroundWorker5.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.decryptdownload_backgroundWorker5_ProgressChanged);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip3;
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "宙合网络科技";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseClick);
            // 
            // contextMenuStrip3
            // 
            this.contextMenuStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            关于ToolStripMenuItem,
            退出ToolStripMenuItem});
            this.contextMenuStrip3.Name = "contextMenuStrip3";
            this.contextMenuStrip3.Size = new System.Drawing.Size(99, 48);
            // 
            // 关于ToolStripMenuItem
            // 
            关于ToolStripMenuItem.Name = "关于ToolStripMenuItem";
            关于ToolStripMenuItem.Size = new System.Drawing.Size(98, 22);
            关于ToolStripMenuItem.Text = "关于";
            关于ToolStripMenuItem.Click += new System.EventHandler(this.关于ToolStripMenuItem_Click);
            // 
            // 退出ToolStripMenuItem
            // 
            退出ToolStripMenuItem.Name = "退出ToolStripMenuItem";
            退出ToolStripMenuItem.Size = new System.Drawing.Size(98, 22);
            退出ToolStripMenuItem.Text = "退出";
            退出ToolStripMenuItem.Click += new System.EventHandler(this.退出ToolStripMenuItem_Click);
            // 
            // toolStrip2
            // 
            this.toolStrip2.AutoSize = false;
            this.toolStrip2.CanOverflow = false;
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.tscb_address,
            this.tsbt_refresh,
            this.toolStripSeparator1,
            this.toolStripLabel2,
            this.tscb_search,
            this.tsbt_search});
            this.toolStrip2.Location = new System.Drawing.Point(0, 24);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(984, 25);
            this.toolStrip2.Stretch = true;
            this.toolStrip2.TabIndex = 19;
            this.toolStrip2.Text = "toolStrip2";
            this.toolStrip2.SizeChanged += new System.EventHandler(this.toolStrip2_SizeChanged);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(43, 22);
            this.toolStripLabel1.Text = "地址：";
            // 
            // tscb_address
            // 
            this.tscb_address.MaxDropDownItems = 15;
            this.tscb_address.Name = "tscb_address";
            this.tscb_address.Size = new System.Drawing.Size(620, 25);
            this.tscb_address.SelectedIndexChanged += new System.EventHandler(this.tscb_address_SelectedIndexChanged);
            this.tscb_address.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tscb_address_KeyPress);
            // 
            // tsbt_refresh
            // 
            this.tsbt_refresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbt_refresh.Image = ((System.Drawing.Image)(resources.GetObject("tsbt_refresh.Image")));
            this.tsbt_refresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbt_refresh.Name = "tsbt_refresh";
            this.tsbt_refresh.Size = new System.Drawing.Size(23, 22);
            this.tsbt_refresh.Text = "刷新";
            this.tsbt_refresh.Click += new System.EventHandler(this.tsbt_refresh_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.网盘搜索toolStripMenuItem});
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(44, 22);
            this.toolStripLabel2.Text = "搜索";
            // 
            // 网盘搜索toolStripMenuItem
            // 
            this.网盘搜索toolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("网盘搜索toolStripMenuItem.Image")));
            this.网盘搜索toolStripMenuItem.Name = "网盘搜索toolStripMenuItem";
            this.网盘搜索toolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.网盘搜索toolStripMenuItem.Text = "高级选项";
            this.网盘搜索toolStripMenuItem.Click += new System.EventHandler(this.高级选项toolStripMenuItem_Click);
            // 
            // tscb_search
            // 
            this.tscb_search.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tscb_search.Name = "tscb_search";
            this.tscb_search.Size = new System.Drawing.Size(180, 25);
            this.tscb_search.Text = "请输入关键字";
            this.tscb_search.Leave += new System.EventHandler(this.tscb_search_Leave);
            this.tscb_search.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tscb_search_KeyDown);
            this.tscb_search.Enter += new System.EventHandler(this.tscb_search_Enter);
            // 
            // tsbt_search
            // 
            this.tsbt_search.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbt_search.Image = ((System.Drawing.Image)(resources.GetObject("tsbt_search.Image")));
            this.tsbt_search.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbt_search.Name = "tsbt_search";
            this.tsbt_search.Size = new System.Drawing.Size(23, 22);
            this.tsbt_search.Text = "搜索";
            this.tsbt_search.Click += new System.EventHandler(this.tsbt_search_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbt_back,
            this.tsbt_forword,
            this.tsbt_UpgradeDir,
            this.toolStripSeparator2,
            this.tsbt_NewDir,
            this.tsbt_copy,
            this.tsbt_cut,
            this.tsbt_paste,
            this.tsbt_delete,
            this.toolStripSeparator3,
            this.tsbt_localencrypt,
            this.tsbt_localdecrypt,
            this.toolStripSeparator4,
            this.tsbt_dir,
            this.tsbt_personnel,
            this.tsbt_mainmenu,
            this.toolStripButton2});
            this.toolStrip1.Location = new System.Drawing.Point(0, 49);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(984, 25);
            this.toolStrip1.TabIndex = 20;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbt_back
            // 
            this.tsbt_back.Image = global::userwebfiles.Properties.Resources.back;
            this.tsbt_back.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbt_back.Name = "tsbt_back";
            this.tsbt_back.Size = new System.Drawing.Size(51, 22);
            this.tsbt_back.Text = "后退";
            this.tsbt_back.Click += new System.EventHandler(this.tsbt_back_Click);
            // 
            // tsbt_forword
            // 
            this.tsbt_forword.Image = global::userwebfiles.Properties.Resources.forward;
            this.tsbt_forword.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbt_forword.Name = "tsbt_forword";
            this.tsbt_forword.Size = new System.Drawing.Size(51, 22);
            this.tsbt_forword.Text = "前进";
            this.tsbt_forword.Click += new System.EventHandler(this.tsbt_forword_Click);
            // 
            // tsbt_UpgradeDir
            // 
            this.tsbt_UpgradeDir.Image = ((System.Drawing.Image)(resources.GetObject("tsbt_UpgradeDir.Image")));
            this.tsbt_UpgradeDir.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbt_UpgradeDir.Name = "tsbt_UpgradeDir";
            this.tsbt_UpgradeDir.Size = new System.Drawing.Size(51, 22);
            this.tsbt_UpgradeDir.Text = "向上";
            this.tsbt_UpgradeDir.Click += new System.EventHandler(this.tsbt_UpgradeDir_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbt_NewDir
            // 
            this.tsbt_NewDir.Image = ((System.Drawing.Image)(resources.GetObject("tsbt_NewDir.Image")));
            this.tsbt_NewDir.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbt_NewDir.Name = "tsbt_NewDir";
            this.tsbt_NewDir.Size = new System.Drawing.Size(87, 22);
            this.tsbt_NewDir.Text = "新建文件夹";
            this.tsbt_NewDir.Click += new System.EventHandler(this.tsbt_NewDir_Click);
            // 
            // tsbt_copy
            // 
            this.tsbt_copy.Image = ((System.Drawing.Image)(resources.GetObject("tsbt_copy.Image")));
            this.tsbt_copy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbt_copy.Name = "tsbt_copy";
            this.tsbt_copy.Size = new System.Drawing.Size(51, 22);
            this.tsbt_copy.Text = "复制";
            this.tsbt_copy.Click += new System.EventHandler(this.tsbt_copy_Click);
            // 
            // tsbt_cut
            // 
            this.tsbt_cut.Image = ((System.Drawing.Image)(resources.GetObject("tsbt_cut.Image")));
            this.tsbt_cut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbt_cut.Name = "tsbt_cut";
            this.tsbt_cut.Size = new System.Drawing.Size(51, 22);
            this.tsbt_cut.Text = "剪切";
            this.tsbt_cut.Click += new System.EventHandler(this.tsbt_cut_Click);
            // 
            // tsbt_paste
            // 
            this.tsbt_paste.Image = ((System.Drawing.Image)(resources.GetObject("tsbt_paste.Image")));
            this.tsbt_paste.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbt_paste.Name = "tsbt_paste";
            this.tsbt_paste.Size = new System.Drawing.Size(51, 22);
            this.tsbt_paste.Text = "粘贴";
            this.tsbt_paste.Click += new System.EventHandler(this.tsbt_paste_Click);
            // 
            // tsbt_delete
            // 
            this.tsbt_delete.Image = ((System.Drawing.Image)(resources.GetObject("tsbt_delete.Image")));
            this.tsbt_delete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbt_delete.Name = "tsbt_delete";
            this.tsbt_delete.Size = new System.Drawing.Size(51, 22);
            this.tsbt_delete.Text = "删除";
            this.tsbt_delete.Click += new System.EventHandler(this.tsbt_delete_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbt_localencrypt
            // 
            this.tsbt_localencrypt.Image = ((System.Drawing.Image)(resources.GetObject("tsbt_localencrypt.Image")));
            this.tsbt_localencrypt.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbt_localencrypt.Name = "tsbt_localencrypt";
            this.tsbt_localencrypt.Size = new System.Drawing.Size(75, 22);
            this.tsbt_localencrypt.Text = "本地加密";
            this.tsbt_localencrypt.Click += new System.EventHandler(this.tsbt_localencrypt_Click);
            // 
            // tsbt_localdecrypt
            // 
            this.tsbt_localdecrypt.Image = ((System.Drawing.Image)(resources.GetObject("tsbt_localdecrypt.Image")));
            this.tsbt_localdecrypt.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbt_localdecrypt.Name = "tsbt_localdecrypt";
            this.tsbt_localdecrypt.Size = new System.Drawing.Size(75, 22);
            this.tsbt_localdecrypt.Text = "本地解密";
            this.tsbt_localdecrypt.Click += new System.EventHandler(this.tsbt_localdecrypt_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbt_dir
            // 
            this.tsbt_dir.Image = ((System.Drawing.Image)(resources.GetObject("tsbt_dir.Image")));
            this.tsbt_dir.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbt_dir.Name = "tsbt_dir";
            this.tsbt_dir.Size = new System.Drawing.Size(63, 22);
            this.tsbt_dir.Text = "文件夹";
            this.tsbt_dir.Click += new System.EventHandler(this.tsbt_dir_Click);
            // 
            // tsbt_personnel
            // 
            this.tsbt_personnel.Image = ((System.Drawing.Image)(resources.GetObject("tsbt_personnel.Image")));
            this.tsbt_personnel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbt_personnel.Name = "tsbt_personnel";
            this.tsbt_personnel.Size = new System.Drawing.Size(75, 22);
            this.tsbt_personnel.Text = "人事管理";
            this.tsbt_personnel.Click += new System.EventHandler(this.tsbt_personnel_Click);
            // 
            // tsbt_mainmenu
            // 
            this.tsbt_mainmenu.Image = ((System.Drawing.Image)(resources.GetObject("tsbt_mainmenu.Image")));
            this.tsbt_mainmenu.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbt_mainmenu.Name = "tsbt_mainmenu";
            this.tsbt_mainmenu.Size = new System.Drawing.Size(63, 22);
            this.tsbt_mainmenu.Text = "主菜单";
            this.tsbt_mainmenu.Click += new System.EventHandler(this.tsbt_mainmenu_Click);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton2.Image")));
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(53, 22);
            this.toolStripButton2.Text = "LOCK";
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // toolStrip_SearchAdvanced
            // 
            this.toolStrip_SearchAdvanced.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbt_KeyWord,
            this.tscb_AdSearchKey,
            this.toolStripSeparator5,
            this.tsbt_FileType,
            this.tscb_FileType,
            this.toolStripSeparator6,
            this.tsbt_文件大小,
            this.toolStripSeparator7,
            this.tscb_FileSize,
            this.toolStripLabel3,
            this.toolStripButton1,
            this.tscb_CreateTime});
            this.toolStrip_SearchAdvanced.Location = new System.Drawing.Point(0, 49);
            this.toolStrip_SearchAdvanced.Name = "toolStrip_SearchAdvanced";
            this.toolStrip_SearchAdvanced.Size = new System.Drawing.Size(984, 25);
            this.toolStrip_SearchAdvanced.TabIndex = 21;
            this.toolStrip_SearchAdvanced.Text = "toolStrip3";
            this.toolStrip_SearchAdvanced.Visible = false;
            // 
            // tsbt_KeyWord
            // 
            this.tsbt_KeyWord.Name = "tsbt_KeyWord";
            this.tsbt_KeyWord.Size = new System.Drawing.Size(43, 22);
            this.tsbt_KeyWord.Text = "关键字";
            // 
            // tscb_AdSearchKey
            // 
            this.tscb_AdSearchKey.Name = "tscb_AdSearchKey";
            this.tscb_AdSearchKey.Size = new System.Drawing.Size(100, 25);
            this.tscb_AdSearchKey.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tscb_AdSearchKey_KeyDown);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbt_FileType
            // 
            this.tsbt_FileType.Name = "tsbt_FileType";
            this.tsbt_FileType.Size = new System.Drawing.Size(55, 22);
            this.tsbt_FileType.Text = "文件类型";
            // 
            // tscb_FileType
            // 
            this.tscb_FileType.Name = "tscb_FileType";
            this.tscb_FileType.Size = new System.Drawing.Size(100, 25);
            this.tscb_FileType.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tscb_FileType_KeyDown);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbt_文件大小
            // 
            this.tsbt_文件大小.Name = "tsbt_文件大小";
            this.tsbt_文件大小.Size = new System.Drawing.Size(55, 22);
            this.tsbt_文件大小.Text = "文件大小";
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
            // 
            // tscb_FileSize
            // 
            this.tscb_FileSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tscb_FileSize.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tscb_FileSize.Items.AddRange(new object[] {
            "不记得",
            "小(小于100KB)",
            "中(小于10M)",
            "大(大于10M)"});
            this.tscb_FileSize.Name = "tscb_FileSize";
            this.tscb_FileSize.Size = new System.Drawing.Size(121, 25);
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new System.Drawing.Size(55, 22);
            this.toolStripLabel3.Text = "创建时间";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(51, 22);
            this.toolStripButton1.Text = "收起";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // tscb_CreateTime
            // 
            this.tscb_CreateTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tscb_CreateTime.Items.AddRange(new object[] {
            "不记得",
            "一周内",
            "一个月内",
            "过去一年内"});
            this.tscb_CreateTime.Name = "tscb_CreateTime";
            this.tscb_CreateTime.Size = new System.Drawing.Size(121, 25);
            this.tscb_CreateTime.SelectedIndexChanged += new System.EventHandler(this.tscb_CreateTime_SelectedIndexChanged);
            // 
            // sendfile_backgroundWorker1
            // 
            this.sendfile_backgroundWorker1.WorkerReportsProgress = true;
            this.sendfile_backgroundWorker1.WorkerSupportsCancellation = true;
            this.sendfile_backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.sendfile_backgroundWorker1_DoWork);
            this.sendfile_backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.sendfile_backgroundWorker1_RunWorkerCompleted);
            this.sendfile_backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.sendfile_backgroundWorker1_ProgressChanged);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "文件名";
            this.dataGridViewTextBoxColumn1.HeaderText = "文件名";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn1.Width = 62;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.DataPropertyName = "大小";
            this.dataGridViewTextBoxColumn2.HeaderText = "大小";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn2.Width = 61;
            // 
            // dataGridViewProgressBarColumn1
            // 
            this.dataGridViewProgressBarColumn1.DataPropertyName = "进度";
            this.dataGridViewProgressBarColumn1.HeaderText = "进度";
            this.dataGridViewProgressBarColumn1.Maximum = 100;
            this.dataGridViewProgressBarColumn1.Mimimum = 0;
            this.dataGridViewProgressBarColumn1.Name = "dataGridViewProgressBarColumn1";
            this.dataGridViewProgressBarColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewProgressBarColumn1.Width = 88;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.DataPropertyName = "状态";
            this.dataGridViewTextBoxColumn3.HeaderText = "状态";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn3.Width = 62;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.DataPropertyName = "速度";
            this.dataGridViewTextBoxColumn4.HeaderText = "速度";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn4.Width = 61;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.DataPropertyName = "已用时间";
            this.dataGridViewTextBoxColumn5.HeaderText = "已用时间";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            this.dataGridViewTextBoxColumn5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn5.Visible = false;
            this.dataGridViewTextBoxColumn5.Width = 62;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.DataPropertyName = "剩余时间";
            this.dataGridViewTextBoxColumn6.HeaderText = "剩余时间";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            this.dataGridViewTextBoxColumn6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn6.Width = 62;
            // 
            // dataGridViewTextBoxColumn7
            // 
            this.dataGridViewTextBoxColumn7.DataPropertyName = "网盘位置";
            this.dataGridViewTextBoxColumn7.HeaderText = "网盘位置";
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.ReadOnly = true;
            this.dataGridViewTextBoxColumn7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn7.Width = 61;
            // 
            // dataGridViewTextBoxColumn8
            // 
            this.dataGridViewTextBoxColumn8.DataPropertyName = "本地位置";
            this.dataGridViewTextBoxColumn8.HeaderText = "本地位置";
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.ReadOnly = true;
            this.dataGridViewTextBoxColumn8.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn8.Width = 62;
            // 
            // dataGridViewTextBoxColumn9
            // 
            this.dataGridViewTextBoxColumn9.DataPropertyName = "PathOnServer";
            this.dataGridViewTextBoxColumn9.HeaderText = "WokerNum";
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.ReadOnly = true;
            this.dataGridViewTextBoxColumn9.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn9.Visible = false;
            // 
            // dataGridViewTextBoxColumn10
            // 
            this.dataGridViewTextBoxColumn10.DataPropertyName = "parentID";
            this.dataGridViewTextBoxColumn10.HeaderText = "parentID";
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            this.dataGridViewTextBoxColumn10.ReadOnly = true;
            this.dataGridViewTextBoxColumn10.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn10.Visible = false;
            // 
            // dataGridViewTextBoxColumn11
            // 
            this.dataGridViewTextBoxColumn11.DataPropertyName = "NetStartPos";
            this.dataGridViewTextBoxColumn11.HeaderText = "NetStartPos";
            this.dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
            this.dataGridViewTextBoxColumn11.Visible = false;
            // 
            // dataGridViewTextBoxColumn12
            // 
            this.dataGridViewTextBoxColumn12.DataPropertyName = "WorkerNum";
            this.dataGridViewTextBoxColumn12.HeaderText = "WokerNum";
            this.dataGridViewTextBoxColumn12.Name = "dataGridViewTextBoxColumn12";
            this.dataGridViewTextBoxColumn12.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn12.Visible = false;
            // 
            // dataGridViewProgressBarColumn2
            // 
            this.dataGridViewProgressBarColumn2.DataPropertyName = "进度";
            this.dataGridViewProgressBarColumn2.HeaderText = "进度";
            this.dataGridViewProgressBarColumn2.Maximum = 100;
            this.dataGridViewProgressBarColumn2.Mimimum = 0;
            this.dataGridViewProgressBarColumn2.Name = "dataGridViewProgressBarColumn2";
            this.dataGridViewProgressBarColumn2.ReadOnly = true;
            this.dataGridViewProgressBarColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewProgressBarColumn2.Width = 62;
            // 
            // dataGridViewProgressBarColumn3
            // 
            this.dataGridViewProgressBarColumn3.DataPropertyName = "进度";
            this.dataGridViewProgressBarColumn3.HeaderText = "进度";
            this.dataGridViewProgressBarColumn3.Maximum = 100;
            this.dataGridViewProgressBarColumn3.Mimimum = 0;
            this.dataGridViewProgressBarColumn3.Name = "dataGridViewProgressBarColumn3";
            this.dataGridViewProgressBarColumn3.ReadOnly = true;
            this.dataGridViewProgressBarColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewProgressBarColumn3.Width = 62;
            // 
            // dataGridViewProgressBarColumn4
            // 
            this.dataGridViewProgressBarColumn4.Maximum = 100;
            this.dataGridViewProgressBarColumn4.Mimimum = 0;
            this.dataGridViewProgressBarColumn4.Name = "dataGridViewProgressBarColumn4";
            // 
            // dataGridViewProgressBarColumn5
            // 
            this.dataGridViewProgressBarColumn5.Maximum = 100;
            this.dataGridViewProgressBarColumn5.Mimimum = 0;
            this.dataGridViewProgressBarColumn5.Name = "dataGridViewProgressBarColumn5";
            // 
            // dataGridViewProgressBarColumn6
            // 
            this.dataGridViewProgressBarColumn6.Maximum = 100;
            this.dataGridViewProgressBarColumn6.Mimimum = 0;
            this.dataGridViewProgressBarColumn6.Name = "dataGridViewProgressBarColumn6";
            // 
            // dataGridViewProgressBarColumn7
            // 
            this.dataGridViewProgressBarColumn7.Maximum = 100;
            this.dataGridViewProgressBarColumn7.Mimimum = 0;
            this.dataGridViewProgressBarColumn7.Name = "dataGridViewProgressBarColumn7";
            // 
            // dataGridViewProgressBarColumn8
            // 
            this.dataGridViewProgressBarColumn8.Maximum = 100;
            this.dataGridViewProgressBarColumn8.Mimimum = 0;
            this.dataGridViewProgressBarColumn8.Name = "dataGridViewProgressBarColumn8";
            // 
            // dataGridViewProgressBarColumn9
            // 
            this.dataGridViewProgressBarColumn9.Maximum = 100;
            this.dataGridViewProgressBarColumn9.Mimimum = 0;
            this.dataGridViewProgressBarColumn9.Name = "dataGridViewProgressBarColumn9";
            // 
            // dataGridViewProgressBarColumn10
            // 
            this.dataGridViewProgressBarColumn10.Maximum = 100;
            this.dataGridViewProgressBarColumn10.Mimimum = 0;
            this.dataGridViewProgressBarColumn10.Name = "dataGridViewProgressBarColumn10";
            // 
            // dataGridViewProgressBarColumn11
            // 
            this.dataGridViewProgressBarColumn11.Maximum = 100;
            this.dataGridViewProgressBarColumn11.Mimimum = 0;
            this.dataGridViewProgressBarColumn11.Name = "dataGridViewProgressBarColumn11";
            // 
            // dataGridViewProgressBarColumn12
            // 
            this.dataGridViewProgressBarColumn12.Maximum = 100;
            this.dataGridViewProgressBarColumn12.Mimimum = 0;
            this.dataGridViewProgressBarColumn12.Name = "dataGridViewProgressBarColumn12";
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // skinEngine1
            // 
            this.skinEngine1.SerialNumber = "";
            this.skinEngine1.SkinFile = null;
            // 
            // webFiles
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 714);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.toolStrip_SearchAdvanced);
            this.Controls.Add(this.toolStrip2);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "webFiles";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "iCoffer 企业版";
            this.Load += new System.EventHandler(this.webFiles_Load);
            this.SizeChanged += new System.EventHandler(this.webFiles_SizeChanged);
            this.Shown += new System.EventHandler(this.webFiles_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.webFiles_FormClosing);
            this.contextMenuStrip1.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_FileList)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_DownUpLoadList)).EndInit();
            this.contextMenuStrip2.ResumeLayout(false);
            this.contextMenuStrip3.ResumeLayout(false);
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.toolStrip_SearchAdvanced.ResumeLayout(false);
            this.toolStrip_SearchAdvanced.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 刷新toolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 新建文件夹ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 剪切ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 复制ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 不解密下载ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 粘贴ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 删除ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 发送附件ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 加密本地文件ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 解密本地文件ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 重命名ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 属性ToolStripMenuItem;
        private System.Windows.Forms.TreeView fileTreeView;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 文件ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 上传ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 上传ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 搜索ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 关闭ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 编辑ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 管理ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 网盘信息ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 网盘日志ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 关于宙合ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 帮助改进ToolStripMenuItem;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel_companyInfo;
        private System.Windows.Forms.ToolStripStatusLabel tslb_TotalVolume;
        private System.Windows.Forms.ToolStripStatusLabel tstb_RemainVolume;
        private System.Windows.Forms.ToolStripProgressBar pb_Volume;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel4;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label lbl_welcomeInfo;
        private System.Windows.Forms.ImageList TreeImageList;
        private System.Windows.Forms.ImageList LisrimageList;
        private System.Windows.Forms.ImageList LisrimageList2;
        private System.ComponentModel.BackgroundWorker upload_backgroundWorker1;
        private System.ComponentModel.BackgroundWorker decryptdownload_backgroundWorker1;
        private System.ComponentModel.BackgroundWorker backgroundWorker3;
        private System.Windows.Forms.DataGridView dgv_FileList;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DataGridView dgv_DownUpLoadList;
        private System.Windows.Forms.DataGridViewTextBoxColumn FILENAME;
        private System.Windows.Forms.DataGridViewTextBoxColumn SIZE;
        private userwebfiles.DataGridViewProgressBarColumn PROGRESS;
        private System.Windows.Forms.DataGridViewTextBoxColumn STATE;
        private System.Windows.Forms.DataGridViewTextBoxColumn SPEED;
        private System.Windows.Forms.DataGridViewTextBoxColumn USEDTIME;
        private System.Windows.Forms.DataGridViewTextBoxColumn REMAINTIME;
        private System.Windows.Forms.DataGridViewTextBoxColumn NET_PATH;
        private System.Windows.Forms.DataGridViewTextBoxColumn LOCAL_PATH;
        private System.Windows.Forms.DataGridViewTextBoxColumn PathOnServer;
        private System.Windows.Forms.DataGridViewTextBoxColumn LocalStartPos;
        private System.Windows.Forms.DataGridViewTextBoxColumn NetStartPos;
        private System.Windows.Forms.DataGridViewTextBoxColumn WokerNum;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem 暂停ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 继续ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 删除ToolStripMenuItem1;
        private System.ComponentModel.BackgroundWorker upload_backgroundWorker2;
        private System.ComponentModel.BackgroundWorker upload_backgroundWorker3;
        private System.ComponentModel.BackgroundWorker upload_backgroundWorker4;
        private System.ComponentModel.BackgroundWorker upload_backgroundWorker5;
        private System.ComponentModel.BackgroundWorker decryptdownload_backgroundWorker2;
        private System.ComponentModel.BackgroundWorker decryptdownload_backgroundWorker3;
        private System.ComponentModel.BackgroundWorker decryptdownload_backgroundWorker4;
        private System.ComponentModel.BackgroundWorker decryptdownload_backgroundWorker5;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip3;
        private System.Windows.Forms.ToolStripMenuItem 关于ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 退出ToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripComboBox tscb_address;
        private System.Windows.Forms.ToolStripButton tsbt_refresh;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripDropDownButton toolStripLabel2;
        private System.Windows.Forms.ToolStripMenuItem 网盘搜索toolStripMenuItem;
        private System.Windows.Forms.ToolStripTextBox tscb_search;
        private System.Windows.Forms.ToolStripButton tsbt_search;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbt_back;
        private System.Windows.Forms.ToolStripButton tsbt_forword;
        private System.Windows.Forms.ToolStripButton tsbt_UpgradeDir;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tsbt_NewDir;
        private System.Windows.Forms.ToolStripButton tsbt_copy;
        private System.Windows.Forms.ToolStripButton tsbt_cut;
        private System.Windows.Forms.ToolStripButton tsbt_paste;
        private System.Windows.Forms.ToolStripButton tsbt_delete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton tsbt_localencrypt;
        private System.Windows.Forms.ToolStripButton tsbt_localdecrypt;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton tsbt_dir;
        private System.Windows.Forms.ToolStripButton tsbt_personnel;
        private System.Windows.Forms.ToolStripButton tsbt_mainmenu;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStrip toolStrip_SearchAdvanced;
        private System.Windows.Forms.ToolStripLabel tsbt_KeyWord;
        private System.Windows.Forms.ToolStripTextBox tscb_AdSearchKey;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripLabel tsbt_FileType;
        private System.Windows.Forms.ToolStripTextBox tscb_FileType;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripLabel tsbt_文件大小;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripComboBox tscb_FileSize;
        private System.Windows.Forms.ToolStripLabel toolStripLabel3;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripComboBox tscb_CreateTime;
        private System.ComponentModel.BackgroundWorker sendfile_backgroundWorker1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private userwebfiles.DataGridViewProgressBarColumn dataGridViewProgressBarColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
        private userwebfiles.DataGridViewProgressBarColumn dataGridViewProgressBarColumn2;
        private userwebfiles.DataGridViewProgressBarColumn dataGridViewProgressBarColumn3;
        private userwebfiles.DataGridViewProgressBarColumn dataGridViewProgressBarColumn4;
        private userwebfiles.DataGridViewProgressBarColumn dataGridViewProgressBarColumn5;
        private userwebfiles.DataGridViewProgressBarColumn dataGridViewProgressBarColumn6;
        private userwebfiles.DataGridViewProgressBarColumn dataGridViewProgressBarColumn7;
        private userwebfiles.DataGridViewProgressBarColumn dataGridViewProgressBarColumn8;
        private userwebfiles.DataGridViewProgressBarColumn dataGridViewProgressBarColumn9;
        private userwebfiles.DataGridViewProgressBarColumn dataGridViewProgressBarColumn10;
        private userwebfiles.DataGridViewProgressBarColumn dataGridViewProgressBarColumn11;
        private userwebfiles.DataGridViewProgressBarColumn dataGridViewProgressBarColumn12;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Timer timer2;
        private Sunisoft.IrisSkin.SkinEngine skinEngine1;
    }
}
