namespace userwebfiles
{
    partial class Form_TotalManager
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
            this.dgv_person = new System.Windows.Forms.DataGridView();
            this.gb_save = new Glass.GlassButton();
            this.gb_department = new Glass.GlassButton();
            this.gb_company = new Glass.GlassButton();
            this.skinEngine1 = new Sunisoft.IrisSkin.SkinEngine(((System.ComponentModel.Component)(this)));
            ((System.ComponentModel.ISupportInitialize)(this.dgv_person)).BeginInit();
            this.SuspendLayout();
            // 
            // dgv_person
            // 
            this.dgv_person.AllowUserToAddRows = false;
            this.dgv_person.AllowUserToDeleteRows = false;
            this.dgv_person.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_person.Location = new System.Drawing.Point(12, 12);
            this.dgv_person.Name = "dgv_person";
            this.dgv_person.RowTemplate.Height = 23;
            this.dgv_person.Size = new System.Drawing.Size(760, 360);
            this.dgv_person.TabIndex = 0;
            // 
            // gb_save
            // 
            this.gb_save.Location = new System.Drawing.Point(12, 384);
            this.gb_save.Name = "gb_save";
            this.gb_save.Size = new System.Drawing.Size(90, 23);
            this.gb_save.TabIndex = 1;
            this.gb_save.Text = "保存";
            this.gb_save.Click += new System.EventHandler(this.gb_save_Click);
            // 
            // gb_department
            // 
            this.gb_department.Location = new System.Drawing.Point(116, 384);
            this.gb_department.Name = "gb_department";
            this.gb_department.Size = new System.Drawing.Size(90, 23);
            this.gb_department.TabIndex = 2;
            this.gb_department.Text = "部门管理";
            this.gb_department.Click += new System.EventHandler(this.gb_department_Click);
            // 
            // gb_company
            // 
            this.gb_company.Location = new System.Drawing.Point(220, 384);
            this.gb_company.Name = "gb_company";
            this.gb_company.Size = new System.Drawing.Size(100, 23);
            this.gb_company.TabIndex = 3;
            this.gb_company.Text = "公司名称修改";
            this.gb_company.Click += new System.EventHandler(this.gb_company_Click);
            // 
            // skinEngine1
            // 
            this.skinEngine1.SerialNumber = "";
            this.skinEngine1.SkinFile = null;
            // 
            // Form_TotalManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 419);
            this.Controls.Add(this.gb_company);
            this.Controls.Add(this.gb_department);
            this.Controls.Add(this.gb_save);
            this.Controls.Add(this.dgv_person);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Form_TotalManager";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "人事管理";
            this.Load += new System.EventHandler(this.Form_TotalManager_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_person)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dgv_person;
        private Glass.GlassButton gb_save;
        private Glass.GlassButton gb_department;
        private Glass.GlassButton gb_company;
        private Sunisoft.IrisSkin.SkinEngine skinEngine1;
    }
}
