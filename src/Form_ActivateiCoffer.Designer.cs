namespace userwebfiles
{
    partial class Form_ActivateiCoffer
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
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.gb_ok = new Glass.GlassButton();
            this.gb_cancer = new Glass.GlassButton();
            this.skinEngine1 = new Sunisoft.IrisSkin.SkinEngine(((System.ComponentModel.Component)(this)));
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(30, 37);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "公司名称：";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(123, 34);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(167, 21);
            this.textBox1.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(30, 77);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "网盘名称：";
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(123, 74);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(167, 21);
            this.textBox2.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(30, 117);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "激活码：";
            // 
            // textBox3
            // 
            this.textBox3.Location = new System.Drawing.Point(123, 114);
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new System.Drawing.Size(167, 21);
            this.textBox3.TabIndex = 5;
            // 
            // gb_ok
            // 
            this.gb_ok.Location = new System.Drawing.Point(59, 170);
            this.gb_ok.Name = "gb_ok";
            this.gb_ok.Size = new System.Drawing.Size(75, 23);
            this.gb_ok.TabIndex = 6;
            this.gb_ok.Text = "激活";
            this.gb_ok.Click += new System.EventHandler(this.gb_ok_Click);
            // 
            // gb_cancer
            // 
            this.gb_cancer.Location = new System.Drawing.Point(186, 170);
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
            // Form_ActivateiCoffer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(322, 220);
            this.Controls.Add(this.gb_cancer);
            this.Controls.Add(this.gb_ok);
            this.Controls.Add(this.textBox3);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Form_ActivateiCoffer";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "激活企业版";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBox3;
        private Glass.GlassButton gb_ok;
        private Glass.GlassButton gb_cancer;
        private Sunisoft.IrisSkin.SkinEngine skinEngine1;
    }
}
