namespace userwebfiles
{
    partial class Form_NetDiskInfo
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
            this.tb_name = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tb_capacity = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tb_used = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tb_remain = new System.Windows.Forms.TextBox();
            this.gb_modify = new Glass.GlassButton();
            this.gb_ok = new Glass.GlassButton();
            this.skinEngine1 = new Sunisoft.IrisSkin.SkinEngine(((System.ComponentModel.Component)(this)));
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(30, 34);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "网盘名称：";
            // 
            // tb_name
            // 
            this.tb_name.Location = new System.Drawing.Point(110, 31);
            this.tb_name.Name = "tb_name";
            this.tb_name.ReadOnly = true;
            this.tb_name.Size = new System.Drawing.Size(167, 21);
            this.tb_name.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(30, 70);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "网盘容量：";
            // 
            // tb_capacity
            // 
            this.tb_capacity.Location = new System.Drawing.Point(110, 67);
            this.tb_capacity.Name = "tb_capacity";
            this.tb_capacity.ReadOnly = true;
            this.tb_capacity.Size = new System.Drawing.Size(167, 21);
            this.tb_capacity.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(30, 106);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "已用空间：";
            // 
            // tb_used
            // 
            this.tb_used.Location = new System.Drawing.Point(110, 103);
            this.tb_used.Name = "tb_used";
            this.tb_used.ReadOnly = true;
            this.tb_used.Size = new System.Drawing.Size(167, 21);
            this.tb_used.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(30, 142);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 6;
            this.label4.Text = "剩余容量：";
            // 
            // tb_remain
            // 
            this.tb_remain.Location = new System.Drawing.Point(110, 139);
            this.tb_remain.Name = "tb_remain";
            this.tb_remain.ReadOnly = true;
            this.tb_remain.Size = new System.Drawing.Size(167, 21);
            this.tb_remain.TabIndex = 7;
            // 
            // gb_modify
            // 
            this.gb_modify.Location = new System.Drawing.Point(59, 190);
            this.gb_modify.Name = "gb_modify";
            this.gb_modify.Size = new System.Drawing.Size(75, 23);
            this.gb_modify.TabIndex = 8;
            this.gb_modify.Text = "修改名称";
            this.gb_modify.Click += new System.EventHandler(this.gb_modify_Click);
            // 
            // gb_ok
            // 
            this.gb_ok.Location = new System.Drawing.Point(186, 190);
            this.gb_ok.Name = "gb_ok";
            this.gb_ok.Size = new System.Drawing.Size(75, 23);
            this.gb_ok.TabIndex = 9;
            this.gb_ok.Text = "确定";
            this.gb_ok.Click += new System.EventHandler(this.gb_ok_Click);
            // 
            // skinEngine1
            // 
            this.skinEngine1.SerialNumber = "";
            this.skinEngine1.SkinFile = null;
            // 
            // Form_NetDiskInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(322, 235);
            this.Controls.Add(this.gb_ok);
            this.Controls.Add(this.gb_modify);
            this.Controls.Add(this.tb_remain);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.tb_used);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tb_capacity);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tb_name);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_NetDiskInfo";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "网盘信息";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tb_name;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tb_capacity;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tb_used;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tb_remain;
        private Glass.GlassButton gb_modify;
        private Glass.GlassButton gb_ok;
        private Sunisoft.IrisSkin.SkinEngine skinEngine1;
    }
}
