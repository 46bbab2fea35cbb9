namespace userwebfiles
{
    partial class Form_Log
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tslb_UKSN = new System.Windows.Forms.ToolStripLabel();
            this.tscb_UKSN = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tslb_OperateTime = new System.Windows.Forms.ToolStripLabel();
            this.tscb_OperateTime = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tslb_OperateType = new System.Windows.Forms.ToolStripLabel();
            this.tsbt_OperateType = new System.Windows.Forms.ToolStripComboBox();
            this.dgv_Logtable = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.删除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.清空历史操作ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.skinEngine1 = new Sunisoft.IrisSkin.SkinEngine(((System.ComponentModel.Component)(this)));
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Logtable)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tslb_UKSN,
            this.tscb_UKSN,
            this.toolStripSeparator1,
            this.tslb_OperateTime,
            this.tscb_OperateTime,
            this.toolStripSeparator2,
            this.tslb_OperateType,
            this.tsbt_OperateType});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(630, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tslb_UKSN
            // 
            this.tslb_UKSN.Name = "tslb_UKSN";
            this.tslb_UKSN.Size = new System.Drawing.Size(43, 22);
            this.tslb_UKSN.Text = "用户名";
            // 
            // tscb_UKSN
            // 
            this.tscb_UKSN.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tscb_UKSN.Name = "tscb_UKSN";
            this.tscb_UKSN.Size = new System.Drawing.Size(121, 25);
            this.tscb_UKSN.SelectedIndexChanged += new System.EventHandler(this.tscb_UKSN_SelectedIndexChanged);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tslb_OperateTime
            // 
            this.tslb_OperateTime.Name = "tslb_OperateTime";
            this.tslb_OperateTime.Size = new System.Drawing.Size(55, 22);
            this.tslb_OperateTime.Text = "操作时间";
            // 
            // tscb_OperateTime
            // 
            this.tscb_OperateTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tscb_OperateTime.Items.AddRange(new object[] {
            "全部",
            "过去一天内",
            "过去三天内",
            "过去一周内",
            "过去一个月内",
            "过去一年内"});
            this.tscb_OperateTime.Name = "tscb_OperateTime";
            this.tscb_OperateTime.Size = new System.Drawing.Size(121, 25);
            this.tscb_OperateTime.SelectedIndexChanged += new System.EventHandler(this.tscb_OperateTime_SelectedIndexChanged);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tslb_OperateType
            // 
            this.tslb_OperateType.Name = "tslb_OperateType";
            this.tslb_OperateType.Size = new System.Drawing.Size(55, 22);
            this.tslb_OperateType.Text = "操作类型";
            // 
            // tsbt_OperateType
            // 
            this.tsbt_OperateType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tsbt_OperateType.Items.AddRange(new object[] {
            "全部",
            "登录iCoffer",
            "退出iCoffer",
            "新建文件夹",
            "上传文件",
            "下载文件",
            "移动文件",
            "移动文件夹",
            "删除文件",
            "删除文件夹",
            "重命名文件",
            "重命名文件夹"});
            this.tsbt_OperateType.Name = "tsbt_OperateType";
            this.tsbt_OperateType.Size = new System.Drawing.Size(100, 25);
            this.tsbt_OperateType.SelectedIndexChanged += new System.EventHandler(this.tsbt_OperateType_SelectedIndexChanged);
            // 
            // dgv_Logtable
            // 
            this.dgv_Logtable.AllowUserToAddRows = false;
            this.dgv_Logtable.AllowUserToDeleteRows = false;
            this.dgv_Logtable.AllowUserToResizeRows = false;
            this.dgv_Logtable.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv_Logtable.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgv_Logtable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_Logtable.ContextMenuStrip = this.contextMenuStrip1;
            this.dgv_Logtable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv_Logtable.Location = new System.Drawing.Point(0, 25);
            this.dgv_Logtable.MultiSelect = false;
            this.dgv_Logtable.Name = "dgv_Logtable";
            this.dgv_Logtable.ReadOnly = true;
            this.dgv_Logtable.RowHeadersVisible = false;
            this.dgv_Logtable.RowTemplate.Height = 23;
            this.dgv_Logtable.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_Logtable.Size = new System.Drawing.Size(630, 425);
            this.dgv_Logtable.TabIndex = 1;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.删除ToolStripMenuItem,
            this.清空历史操作ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(147, 48);
            // 
            // 删除ToolStripMenuItem
            // 
            this.删除ToolStripMenuItem.Name = "删除ToolStripMenuItem";
            this.删除ToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.删除ToolStripMenuItem.Text = "删除";
            this.删除ToolStripMenuItem.Click += new System.EventHandler(this.删除ToolStripMenuItem_Click);
            // 
            // 清空历史操作ToolStripMenuItem
            // 
            this.清空历史操作ToolStripMenuItem.Name = "清空历史操作ToolStripMenuItem";
            this.清空历史操作ToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.清空历史操作ToolStripMenuItem.Text = "清空历史操作";
            this.清空历史操作ToolStripMenuItem.Click += new System.EventHandler(this.清空历史操作ToolStripMenuItem_Click);
            // 
            // skinEngine1
            // 
            this.skinEngine1.SerialNumber = "";
            this.skinEngine1.SkinFile = null;
            // 
            // Form_Log
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(630, 450);
            this.Controls.Add(this.dgv_Logtable);
            this.Controls.Add(this.toolStrip1);
            this.Name = "Form_Log";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "网盘日志";
            this.Shown += new System.EventHandler(this.Form_Log_Shown);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Logtable)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripLabel tslb_UKSN;
        private System.Windows.Forms.DataGridView dgv_Logtable;
        private System.Windows.Forms.ToolStripComboBox tscb_UKSN;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel tslb_OperateTime;
        private System.Windows.Forms.ToolStripComboBox tscb_OperateTime;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripLabel tslb_OperateType;
        private System.Windows.Forms.ToolStripComboBox tsbt_OperateType;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 删除ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 清空历史操作ToolStripMenuItem;
        private Sunisoft.IrisSkin.SkinEngine skinEngine1;
    }
}
