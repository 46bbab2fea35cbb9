namespace userwebfiles
{
    partial class Form_FileProperty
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
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage_Normal = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.tb_filename = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tb_location = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tb_size = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tb_author = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tb_createtime = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tb_modifytime = new System.Windows.Forms.TextBox();
            this.tabPage_Security = new System.Windows.Forms.TabPage();
            this.cb_protected = new System.Windows.Forms.CheckBox();
            this.btn_OK = new Glass.GlassButton();
            this.btn_Cancel = new Glass.GlassButton();
            this.btn_Apply = new Glass.GlassButton();
            this.skinEngine1 = new Sunisoft.IrisSkin.SkinEngine(((System.ComponentModel.Component)(this)));
            this.tabControl1.SuspendLayout();
            this.tabPage_Normal.SuspendLayout();
            this.tabPage_Security.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage_Normal);
            this.tabControl1.Controls.Add(this.tabPage_Security);
            this.tabControl1.Location = new System.Drawing.Point(6, 6);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(351, 260);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage_Normal
            // 
            this.tabPage_Normal.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tabPage_Normal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPage_Normal.Controls.Add(this.tb_filename);
            this.tabPage_Normal.Controls.Add(this.label1);
            this.tabPage_Normal.Controls.Add(this.tb_location);
            this.tabPage_Normal.Controls.Add(this.label2);
            this.tabPage_Normal.Controls.Add(this.tb_size);
            this.tabPage_Normal.Controls.Add(this.label3);
            this.tabPage_Normal.Controls.Add(this.tb_author);
            this.tabPage_Normal.Controls.Add(this.label4);
            this.tabPage_Normal.Controls.Add(this.tb_createtime);
            this.tabPage_Normal.Controls.Add(this.label5);
            this.tabPage_Normal.Controls.Add(this.tb_modifytime);
            this.tabPage_Normal.Controls.Add(this.label6);
            this.tabPage_Normal.Location = new System.Drawing.Point(4, 21);
            this.tabPage_Normal.Name = "tabPage_Normal";
            this.tabPage_Normal.Size = new System.Drawing.Size(343, 235);
            this.tabPage_Normal.TabIndex = 0;
            this.tabPage_Normal.Text = "常规";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(21, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "名称:";
            // 
            // tb_filename
            // 
            this.tb_filename.Location = new System.Drawing.Point(93, 30);
            this.tb_filename.Name = "tb_filename";
            this.tb_filename.Size = new System.Drawing.Size(234, 21);
            this.tb_filename.TabIndex = 1;
            this.tb_filename.TextChanged += new System.EventHandler(this.tb_filename_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(21, 65);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "位置:";
            // 
            // tb_location
            // 
            this.tb_location.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tb_location.Location = new System.Drawing.Point(93, 62);
            this.tb_location.Name = "tb_location";
            this.tb_location.ReadOnly = true;
            this.tb_location.Size = new System.Drawing.Size(234, 21);
            this.tb_location.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(21, 97);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "大小:";
            // 
            // tb_size
            // 
            this.tb_size.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tb_size.Location = new System.Drawing.Point(93, 94);
            this.tb_size.Name = "tb_size";
            this.tb_size.ReadOnly = true;
            this.tb_size.Size = new System.Drawing.Size(234, 21);
            this.tb_size.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(21, 129);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(59, 12);
            this.label4.TabIndex = 6;
            this.label4.Text = "创建者:";
            // 
            // tb_author
            // 
            this.tb_author.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tb_author.Location = new System.Drawing.Point(93, 126);
            this.tb_author.Name = "tb_author";
            this.tb_author.ReadOnly = true;
            this.tb_author.Size = new System.Drawing.Size(234, 21);
            this.tb_author.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(21, 161);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(59, 12);
            this.label5.TabIndex = 8;
            this.label5.Text = "创建时间:";
            // 
            // tb_createtime
            // 
            this.tb_createtime.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tb_createtime.Location = new System.Drawing.Point(93, 158);
            this.tb_createtime.Name = "tb_createtime";
            this.tb_createtime.ReadOnly = true;
            this.tb_createtime.Size = new System.Drawing.Size(234, 21);
            this.tb_createtime.TabIndex = 9;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(21, 193);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(59, 12);
            this.label6.TabIndex = 10;
            this.label6.Text = "修改时间:";
            // 
            // tb_modifytime
            // 
            this.tb_modifytime.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tb_modifytime.Location = new System.Drawing.Point(93, 190);
            this.tb_modifytime.Name = "tb_modifytime";
            this.tb_modifytime.ReadOnly = true;
            this.tb_modifytime.Size = new System.Drawing.Size(234, 21);
            this.tb_modifytime.TabIndex = 11;
            // 
            // tabPage_Security
            // 
            this.tabPage_Security.Controls.Add(this.cb_protected);
            this.tabPage_Security.Location = new System.Drawing.Point(4, 21);
            this.tabPage_Security.Name = "tabPage_Security";
            this.tabPage_Security.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Security.Size = new System.Drawing.Size(343, 235);
            this.tabPage_Security.TabIndex = 1;
            this.tabPage_Security.Text = "安全";
            this.tabPage_Security.UseVisualStyleBackColor = true;
            // 
            // cb_protected
            // 
            this.cb_protected.AutoSize = true;
            this.cb_protected.Location = new System.Drawing.Point(17, 16);
            this.cb_protected.Name = "cb_protected";
            this.cb_protected.Size = new System.Drawing.Size(60, 16);
            this.cb_protected.TabIndex = 0;
            this.cb_protected.Text = "受保护";
            this.cb_protected.UseVisualStyleBackColor = true;
            this.cb_protected.CheckedChanged += new System.EventHandler(this.tb_filename_TextChanged);
            // 
            // btn_OK
            // 
            this.btn_OK.Location = new System.Drawing.Point(113, 272);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(75, 23);
            this.btn_OK.TabIndex = 1;
            this.btn_OK.Text = "确定";
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Location = new System.Drawing.Point(194, 272);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_Cancel.TabIndex = 2;
            this.btn_Cancel.Text = "取消";
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // btn_Apply
            // 
            this.btn_Apply.Enabled = false;
            this.btn_Apply.Location = new System.Drawing.Point(275, 272);
            this.btn_Apply.Name = "btn_Apply";
            this.btn_Apply.Size = new System.Drawing.Size(75, 23);
            this.btn_Apply.TabIndex = 3;
            this.btn_Apply.Text = "应用";
            this.btn_Apply.Click += new System.EventHandler(this.btn_Apply_Click);
            // 
            // skinEngine1
            // 
            this.skinEngine1.SerialNumber = "";
            this.skinEngine1.SkinFile = null;
            // 
            // Form_FileProperty
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(362, 302);
            this.Controls.Add(this.btn_Apply);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_FileProperty";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "文件 属性";
            this.Load += new System.EventHandler(this.Form_FileProperty_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage_Normal.ResumeLayout(false);
            this.tabPage_Normal.PerformLayout();
            this.tabPage_Security.ResumeLayout(false);
            this.tabPage_Security.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage_Normal;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tb_filename;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tb_location;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tb_size;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tb_author;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tb_createtime;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox tb_modifytime;
        private System.Windows.Forms.TabPage tabPage_Security;
        private System.Windows.Forms.CheckBox cb_protected;
        private Glass.GlassButton btn_OK;
        private Glass.GlassButton btn_Cancel;
        private Glass.GlassButton btn_Apply;
        private Sunisoft.IrisSkin.SkinEngine skinEngine1;
    }
}
