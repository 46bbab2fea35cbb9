namespace userwebfiles
{
    partial class Form_TwoKey1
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
            this.label2 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.gb_ok = new Glass.GlassButton();
            this.gb_cancer = new Glass.GlassButton();
            this.skinEngine1 = new Sunisoft.IrisSkin.SkinEngine(((System.ComponentModel.Component)(this)));
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(30, 34);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(185, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "请插入第一把管理E盾，并输入其密码";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(30, 74);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "E盾密码：";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(101, 71);
            this.textBox1.Name = "textBox1";
            this.textBox1.PasswordChar = '*';
            this.textBox1.Size = new System.Drawing.Size(154, 21);
            this.textBox1.TabIndex = 2;
            // 
            // gb_ok
            // 
            this.gb_ok.Location = new System.Drawing.Point(50, 120);
            this.gb_ok.Name = "gb_ok";
            this.gb_ok.Size = new System.Drawing.Size(75, 23);
            this.gb_ok.TabIndex = 3;
            this.gb_ok.Text = "确定";
            this.gb_ok.Click += new System.EventHandler(this.gb_ok_Click);
            // 
            // gb_cancer
            // 
            this.gb_cancer.Location = new System.Drawing.Point(157, 120);
            this.gb_cancer.Name = "gb_cancer";
            this.gb_cancer.Size = new System.Drawing.Size(75, 23);
            this.gb_cancer.TabIndex = 4;
            this.gb_cancer.Text = "取消";
            this.gb_cancer.Click += new System.EventHandler(this.gb_cancer_Click);
            // 
            // skinEngine1
            // 
            this.skinEngine1.SerialNumber = "";
            this.skinEngine1.SkinFile = null;
            // 
            // Form_TwoKey1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 166);
            this.Controls.Add(this.gb_cancer);
            this.Controls.Add(this.gb_ok);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Form_TwoKey1";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "管理E盾验证（一）";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        protected System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox1;
        private Glass.GlassButton gb_ok;
        private Glass.GlassButton gb_cancer;
        private Sunisoft.IrisSkin.SkinEngine skinEngine1;
    }
}
