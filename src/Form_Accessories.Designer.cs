namespace userwebfiles
{
    partial class Form_Accessories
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
            this.tb_file = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.clb_users = new System.Windows.Forms.CheckedListBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tb_msg = new System.Windows.Forms.TextBox();
            this.gb_send = new Glass.GlassButton();
            this.gb_cancer = new Glass.GlassButton();
            this.skinEngine1 = new Sunisoft.IrisSkin.SkinEngine(((System.ComponentModel.Component)(this)));
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(30, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "附件：";
            // 
            // tb_file
            // 
            this.tb_file.Location = new System.Drawing.Point(80, 18);
            this.tb_file.Name = "tb_file";
            this.tb_file.ReadOnly = true;
            this.tb_file.Size = new System.Drawing.Size(253, 21);
            this.tb_file.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(30, 52);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "收件人：";
            // 
            // clb_users
            // 
            this.clb_users.CheckOnClick = true;
            this.clb_users.FormattingEnabled = true;
            this.clb_users.Location = new System.Drawing.Point(32, 70);
            this.clb_users.Name = "clb_users";
            this.clb_users.Size = new System.Drawing.Size(301, 116);
            this.clb_users.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(30, 198);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "短消息：";
            // 
            // tb_msg
            // 
            this.tb_msg.Location = new System.Drawing.Point(32, 216);
            this.tb_msg.Multiline = true;
            this.tb_msg.Name = "tb_msg";
            this.tb_msg.Size = new System.Drawing.Size(301, 120);
            this.tb_msg.TabIndex = 5;
            // 
            // gb_send
            // 
            this.gb_send.Location = new System.Drawing.Point(155, 352);
            this.gb_send.Name = "gb_send";
            this.gb_send.Size = new System.Drawing.Size(75, 23);
            this.gb_send.TabIndex = 6;
            this.gb_send.Text = "发送";
            this.gb_send.Click += new System.EventHandler(this.gb_send_Click);
            // 
            // gb_cancer
            // 
            this.gb_cancer.Location = new System.Drawing.Point(258, 352);
            this.gb_cancer.Name = "gb_cancer";
            this.gb_cancer.Size = new System.Drawing.Size(75, 23);
            this.gb_cancer.TabIndex = 7;
            this.gb_cancer.Text = "取消";
            this.gb_cancer.Click += new System.EventHandler(this.gb_cancer_Click);
            // 
            // skinEngine1
            // 
            this.skinEngine1.SerialNumber = "";
            this.skinEngine1.SkinFile = null;
            // 
            // Form_Accessories
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(365, 392);
            this.Controls.Add(this.gb_cancer);
            this.Controls.Add(this.gb_send);
            this.Controls.Add(this.tb_msg);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.clb_users);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tb_file);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Form_Accessories";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "发送附件";
            this.Load += new System.EventHandler(this.Form_Accessories_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tb_file;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckedListBox clb_users;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tb_msg;
        private Glass.GlassButton gb_send;
        private Glass.GlassButton gb_cancer;
        private Sunisoft.IrisSkin.SkinEngine skinEngine1;
    }
}
