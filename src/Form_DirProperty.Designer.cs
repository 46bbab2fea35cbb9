namespace userwebfiles
{
    partial class Form_DirProperty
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
            this.tabPage_Security = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lv_UserList = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.btn_Advance = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cb_access = new System.Windows.Forms.CheckBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage_Normal = new System.Windows.Forms.TabPage();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.tb_createtime = new System.Windows.Forms.TextBox();
            this.tb_author = new System.Windows.Forms.TextBox();
            this.tb_location = new System.Windows.Forms.TextBox();
            this.tb_type = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tb_filename = new System.Windows.Forms.TextBox();
            this.btn_OK = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.btn_Apply = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.skinEngine1 = new Sunisoft.IrisSkin.SkinEngine(((System.ComponentModel.Component)(this)));
            this.tabPage_Security.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage_Normal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // tabPage_Security
            // 
            this.tabPage_Security.Controls.Add(this.panel1);
            this.tabPage_Security.Controls.Add(this.cb_access);
            this.tabPage_Security.Location = new System.Drawing.Point(4, 21);
            this.tabPage_Security.Name = "tabPage_Security";
            this.tabPage_Security.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Security.Size = new System.Drawing.Size(343, 352);
            this.tabPage_Security.TabIndex = 0;
            this.tabPage_Security.Text = "安全";
            this.tabPage_Security.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lv_UserList);
            this.panel1.Controls.Add(this.btn_Advance);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.comboBox1);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(2, 38);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(338, 311);
            this.panel1.TabIndex = 4;
            // 
            // lv_UserList
            // 
            this.lv_UserList.CheckBoxes = true;
            this.lv_UserList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
            this.lv_UserList.Location = new System.Drawing.Point(15, 68);
            this.lv_UserList.MultiSelect = false;
            this.lv_UserList.Name = "lv_UserList";
            this.lv_UserList.Size = new System.Drawing.Size(308, 212);
            this.lv_UserList.TabIndex = 7;
            this.lv_UserList.UseCompatibleStateImageBehavior = false;
            this.lv_UserList.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listView1_ItemChecked);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "工号";
            this.columnHeader1.Width = 100;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "用户姓名";
            this.columnHeader2.Width = 70;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "性别";
            this.columnHeader3.Width = 40;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "部门";
            this.columnHeader4.Width = -2;
            // 
            // btn_Advance
            // 
            this.btn_Advance.Location = new System.Drawing.Point(232, 285);
            this.btn_Advance.Name = "btn_Advance";
            this.btn_Advance.Size = new System.Drawing.Size(91, 23);
            this.btn_Advance.TabIndex = 6;
            this.btn_Advance.Text = "高 级";
            this.btn_Advance.UseVisualStyleBackColor = true;
            this.btn_Advance.Click += new System.EventHandler(this.btn_Advance_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(13, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(113, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "请选择可访问用户：";
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(60, 11);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(142, 20);
            this.comboBox1.TabIndex = 3;
            this.comboBox1.SelectedValueChanged += new System.EventHandler(this.comboBox1_SelectedValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "管理员";
            // 
            // cb_access
            // 
            this.cb_access.AutoSize = true;
            this.cb_access.Location = new System.Drawing.Point(17, 16);
            this.cb_access.Name = "cb_access";
            this.cb_access.Size = new System.Drawing.Size(96, 16);
            this.cb_access.TabIndex = 1;
            this.cb_access.Text = "开启访问限制";
            this.cb_access.UseVisualStyleBackColor = true;
            this.cb_access.CheckedChanged += new System.EventHandler(this.cb_access_CheckedChanged);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage_Normal);
            this.tabControl1.Controls.Add(this.tabPage_Security);
            this.tabControl1.Location = new System.Drawing.Point(6, 6);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(351, 377);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage_Normal
            // 
            this.tabPage_Normal.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tabPage_Normal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPage_Normal.Controls.Add(this.pictureBox1);
            this.tabPage_Normal.Controls.Add(this.tb_createtime);
            this.tabPage_Normal.Controls.Add(this.tb_author);
            this.tabPage_Normal.Controls.Add(this.tb_location);
            this.tabPage_Normal.Controls.Add(this.tb_type);
            this.tabPage_Normal.Controls.Add(this.label7);
            this.tabPage_Normal.Controls.Add(this.label6);
            this.tabPage_Normal.Controls.Add(this.label4);
            this.tabPage_Normal.Controls.Add(this.label3);
            this.tabPage_Normal.Controls.Add(this.tb_filename);
            this.tabPage_Normal.Location = new System.Drawing.Point(4, 21);
            this.tabPage_Normal.Name = "tabPage_Normal";
            this.tabPage_Normal.Size = new System.Drawing.Size(343, 352);
            this.tabPage_Normal.TabIndex = 1;
            this.tabPage_Normal.Text = "常规";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(23, 30);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(50, 50);
            this.pictureBox1.TabIndex = 12;
            this.pictureBox1.TabStop = false;
            // 
            // tb_createtime
            // 
            this.tb_createtime.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tb_createtime.Location = new System.Drawing.Point(93, 171);
            this.tb_createtime.Name = "tb_createtime";
            this.tb_createtime.ReadOnly = true;
            this.tb_createtime.Size = new System.Drawing.Size(234, 21);
            this.tb_createtime.TabIndex = 11;
            this.tb_createtime.Text = "create time";
            // 
            // tb_author
            // 
            this.tb_author.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tb_author.Location = new System.Drawing.Point(93, 142);
            this.tb_author.Name = "tb_author";
            this.tb_author.ReadOnly = true;
            this.tb_author.Size = new System.Drawing.Size(234, 21);
            this.tb_author.TabIndex = 10;
            this.tb_author.Text = "author";
            // 
            // tb_location
            // 
            this.tb_location.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tb_location.Location = new System.Drawing.Point(93, 110);
            this.tb_location.Name = "tb_location";
            this.tb_location.ReadOnly = true;
            this.tb_location.Size = new System.Drawing.Size(234, 21);
            this.tb_location.TabIndex = 8;
            this.tb_location.Text = "location";
            // 
            // tb_type
            // 
            this.tb_type.BackColor = System.Drawing.Color.White;
            this.tb_type.Location = new System.Drawing.Point(93, 80);
            this.tb_type.Name = "tb_type";
            this.tb_type.ReadOnly = true;
            this.tb_type.Size = new System.Drawing.Size(234, 21);
            this.tb_type.TabIndex = 7;
            this.tb_type.Text = "文件夹";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(21, 174);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(59, 12);
            this.label7.TabIndex = 6;
            this.label7.Text = "创建时间:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(21, 145);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(47, 12);
            this.label6.TabIndex = 5;
            this.label6.Text = "创建者:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(21, 113);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(35, 12);
            this.label4.TabIndex = 3;
            this.label4.Text = "位置:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(21, 83);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(35, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "类型:";
            // 
            // tb_filename
            // 
            this.tb_filename.Location = new System.Drawing.Point(93, 34);
            this.tb_filename.Name = "tb_filename";
            this.tb_filename.Size = new System.Drawing.Size(234, 21);
            this.tb_filename.TabIndex = 0;
            this.tb_filename.TextChanged += new System.EventHandler(this.tb_filename_TextChanged);
            // 
            // btn_OK
            // 
            this.btn_OK.Location = new System.Drawing.Point(113, 389);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(75, 23);
            this.btn_OK.TabIndex = 1;
            this.btn_OK.Text = "确定";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Location = new System.Drawing.Point(194, 389);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_Cancel.TabIndex = 2;
            this.btn_Cancel.Text = "取消";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // btn_Apply
            // 
            this.btn_Apply.Enabled = false;
            this.btn_Apply.Location = new System.Drawing.Point(275, 389);
            this.btn_Apply.Name = "btn_Apply";
            this.btn_Apply.Size = new System.Drawing.Size(75, 23);
            this.btn_Apply.TabIndex = 3;
            this.btn_Apply.Text = "应用";
            this.btn_Apply.UseVisualStyleBackColor = true;
            this.btn_Apply.Click += new System.EventHandler(this.btn_Apply_Click);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(32, 32);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // skinEngine1
            // 
            this.skinEngine1.SerialNumber = "";
            this.skinEngine1.SkinFile = null;
            // 
            // Form_DirProperty
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(362, 416);
            this.Controls.Add(this.btn_Apply);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_DirProperty";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "文件夹 属性";
            this.Load += new System.EventHandler(this.Form_DirProperty_Load);
            this.Shown += new System.EventHandler(this.Form_DirProperty_Shown);
            this.tabPage_Security.ResumeLayout(false);
            this.tabPage_Security.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage_Normal.ResumeLayout(false);
            this.tabPage_Normal.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TabPage tabPage_Security;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.Button btn_OK;
        private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.Button btn_Apply;
        private System.Windows.Forms.CheckBox cb_access;
        private System.Windows.Forms.TabPage tabPage_Normal;
        private System.Windows.Forms.TextBox tb_filename;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btn_Advance;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tb_location;
        private System.Windows.Forms.TextBox tb_type;
        private System.Windows.Forms.TextBox tb_createtime;
        private System.Windows.Forms.TextBox tb_author;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ListView lv_UserList;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private Sunisoft.IrisSkin.SkinEngine skinEngine1;
    }
}
