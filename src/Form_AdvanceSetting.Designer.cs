namespace userwebfiles
{
    partial class Form_AdvanceSetting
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.dgv_power = new System.Windows.Forms.DataGridView();
            this.col_user = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_read = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.col_write = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.col_modify = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.col_delete = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.gb_ok = new Glass.GlassButton();
            this.gb_cancer = new Glass.GlassButton();
            this.skinEngine1 = new Sunisoft.IrisSkin.SkinEngine(((System.ComponentModel.Component)(this)));
            ((System.ComponentModel.ISupportInitialize)(this.dgv_power)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(149, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "请设置各用户的访问权限：";
            // 
            // dgv_power
            // 
            this.dgv_power.AllowUserToAddRows = false;
            this.dgv_power.AllowUserToDeleteRows = false;
            this.dgv_power.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_power.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col_user,
            this.col_read,
            this.col_write,
            this.col_modify,
            this.col_delete});
            this.dgv_power.Location = new System.Drawing.Point(12, 32);
            this.dgv_power.Name = "dgv_power";
            this.dgv_power.RowHeadersVisible = false;
            this.dgv_power.RowTemplate.Height = 23;
            this.dgv_power.Size = new System.Drawing.Size(360, 220);
            this.dgv_power.TabIndex = 1;
            // 
            // col_user
            // 
            this.col_user.HeaderText = "用户";
            this.col_user.Name = "col_user";
            this.col_user.ReadOnly = true;
            this.col_user.Width = 116;
            // 
            // col_read
            // 
            this.col_read.HeaderText = "读取";
            this.col_read.Name = "col_read";
            this.col_read.Width = 60;
            // 
            // col_write
            // 
            this.col_write.HeaderText = "写入";
            this.col_write.Name = "col_write";
            this.col_write.Width = 60;
            // 
            // col_modify
            // 
            this.col_modify.HeaderText = "修改";
            this.col_modify.Name = "col_modify";
            this.col_modify.Width = 60;
            // 
            // col_delete
            // 
            this.col_delete.HeaderText = "删除";
            this.col_delete.Name = "col_delete";
            this.col_delete.Width = 60;
            // 
            // gb_ok
            // 
            this.gb_ok.Location = new System.Drawing.Point(212, 264);
            this.gb_ok.Name = "gb_ok";
            this.gb_ok.Size = new System.Drawing.Size(75, 23);
            this.gb_ok.TabIndex = 2;
            this.gb_ok.Text = "确定";
            this.gb_ok.Click += new System.EventHandler(this.gb_ok_Click);
            // 
            // gb_cancer
            // 
            this.gb_cancer.Location = new System.Drawing.Point(297, 264);
            this.gb_cancer.Name = "gb_cancer";
            this.gb_cancer.Size = new System.Drawing.Size(75, 23);
            this.gb_cancer.TabIndex = 3;
            this.gb_cancer.Text = "取消";
            this.gb_cancer.Click += new System.EventHandler(this.gb_cancer_Click);
            // 
            // skinEngine1
            // 
            this.skinEngine1.SerialNumber = "";
            this.skinEngine1.SkinFile = null;
            // 
            // Form_AdvanceSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 299);
            this.Controls.Add(this.gb_cancer);
            this.Controls.Add(this.gb_ok);
            this.Controls.Add(this.dgv_power);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_AdvanceSetting";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "高级权限设置";
            ((System.ComponentModel.ISupportInitialize)(this.dgv_power)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridView dgv_power;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_user;
        private System.Windows.Forms.DataGridViewCheckBoxColumn col_read;
        private System.Windows.Forms.DataGridViewCheckBoxColumn col_write;
        private System.Windows.Forms.DataGridViewCheckBoxColumn col_modify;
        private System.Windows.Forms.DataGridViewCheckBoxColumn col_delete;
        private Glass.GlassButton gb_ok;
        private Glass.GlassButton gb_cancer;
        private Sunisoft.IrisSkin.SkinEngine skinEngine1;
    }
}
