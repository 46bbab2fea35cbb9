using System;
using System.Windows.Forms;
using userwebfiles.WebReference;

namespace userwebfiles
{
    public partial class Form_FileProperty : Form
    {
        /// <summary>
        /// [0] name, [1] type, [2] location, [3] size in bytes or "未完成", [4] author,
        /// [5] create time, [6] modify time, [7] file id, [8] parent id.
        /// </summary>
        private string[] FileInfo;
        /// <summary>
        /// True in the three-argument mode: the 安全 tab is kept and the protected flag is sent
        /// back with the name.
        /// </summary>
        private bool CanEditSecuity;
        private Service iCofferService;

        public string ParentID { get; set; }

        /// <summary>
        /// General tab only. The name is editable when canModify is true.
        /// </summary>
        public Form_FileProperty(string[] fileInfo, bool canModify)
        {
            InitializeComponent();
            skinEngine1.SkinFile = "Skins\\Diamond\\DiamondBlue.ssk";
            this.FileInfo = fileInfo;
            this.CanEditSecuity = false;
            this.tb_filename.ReadOnly = !canModify;
        }

        /// <summary>
        /// General and 安全 tabs. parentAcl is the parent folder's collaborator list, the users
        /// who may still reach the file once it is protected.
        /// </summary>
        public Form_FileProperty(string[] fileInfo, bool isProtected, string[] parentAcl)
        {
            InitializeComponent();
            skinEngine1.SkinFile = "Skins\\Diamond\\DiamondBlue.ssk";
            this.FileInfo = fileInfo;
            this.CanEditSecuity = true;
            this.cb_protected.Checked = isProtected;
        }

        private void Form_FileProperty_Load(object sender, EventArgs e)
        {
            this.iCofferService = new Service();
            iCofferService.Url = "http://" + Program.Url + ":8888/companyService/Service.asmx";
            tb_filename.Text = FileInfo[0];
            tb_location.Text = FileInfo[2];
            tb_size.Text = FileInfo[3] == "未完成" ? FileInfo[3] : webFiles.CountSize(Convert.ToInt64(FileInfo[3]));
            tb_author.Text = FileInfo[4];
            tb_createtime.Text = FileInfo[5];
            tb_modifytime.Text = FileInfo[6];
            if (!CanEditSecuity)
            {
                this.tabControl1.TabPages.RemoveAt(1);
            }
            // Filling the fields raised the change events; Apply starts disabled.
            this.btn_Apply.Enabled = false;
        }

        private void btn_Apply_Click(object sender, EventArgs e)
        {
            string[] changeinfo = CanEditSecuity ? new string[] { tb_filename.Text, cb_protected.Checked ? "1" : "0" } : new string[] { tb_filename.Text };
            if (changeinfo[0] == "")
            {
                MessageBox.Show("文件名不能为空！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (changeinfo[0].IndexOfAny("\\/:*?\"<>|'".ToCharArray()) >= 0)
            {
                MessageBox.Show("文件名中不能包含特殊字符！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (this.iCofferService.CheckName(ParentID, changeinfo[0], FileInfo[7], "1"))
            {
                MessageBox.Show("文件 " + changeinfo[0] + " 已经存在，请重新命名", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            webFiles wf = (webFiles)this.Owner;
            wf.NewFileInfo = changeinfo;
            this.btn_Apply.Enabled = false;
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            // Only saves when there are unapplied changes; a rejected name keeps the dialog open.
            if (this.btn_Apply.Enabled)
            {
                this.btn_Apply_Click(sender, e);
                if (this.btn_Apply.Enabled) return;
            }
            this.Close();
        }

        private void tb_filename_TextChanged(object sender, EventArgs e)
        {
            this.btn_Apply.Enabled = true;
        }
    }
}
