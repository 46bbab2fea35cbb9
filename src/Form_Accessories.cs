/*
 * Picks recipients for sending one local file. Load fills the list with user names from the web
 * service, keeping list positions equal to row positions. 发送 maps the checked positions back to
 * their rows, fills the caller's row in place and passes recipients and message to the owning
 * webFiles form.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using userwebfiles.WebReference;

namespace userwebfiles
{
    public partial class Form_Accessories : Form
    {
        private Service iCofferWebService;
        private string filename;
        private string localdir;
        private DataSet ds_users;

        /// <summary>
        /// The caller's new 上传下载列表 row; 发送 fills it in place.
        /// </summary>
        public DataRow SendInfos { get; set; }
        /// <summary>
        /// True only after 发送.
        /// </summary>
        public bool okorcan { get; set; }

        public Form_Accessories(string fileName, string localDir)
        {
            this.filename = fileName;
            this.localdir = localDir;
            iCofferWebService = new Service();
            iCofferWebService.Url = "http://" + Program.Url + ":8888/companyService/Service.asmx";
            InitializeComponent();
            skinEngine1.SkinFile = "Skins\\Diamond\\DiamondBlue.ssk";
            tb_file.Text = fileName;
        }

        private void Form_Accessories_Load(object sender, EventArgs e)
        {
            try
            {
                ds_users = iCofferWebService.GetAllUKSNandName(Program.UserCompany, true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return;
            }
            // Column 0 is the UKSN, column 1 the name; list index = row index.
            foreach (DataRow dr in ds_users.Tables[0].Rows)
            {
                clb_users.Items.Add(dr[1].ToString());
            }
        }

        private void gb_send_Click(object sender, EventArgs e)
        {
            if (clb_users.CheckedIndices.Count == 0)
            {
                MessageBox.Show("请至少选择一个收件人！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            string[] receivers = new string[clb_users.CheckedIndices.Count];
            for (int i = 0; i < receivers.Length; i++)
            {
                // CheckedIndices come in list order, so checked positions 0 and 3 give the
                // first-column values of rows 0 and 3.
                receivers[i] = ds_users.Tables[0].Rows[clb_users.CheckedIndices[i]][0].ToString();
            }
            // The file must exist at localdir plus filename, or FileInfo.Length throws before
            // anything is filled in.
            long length = new FileInfo(localdir + "\\" + filename).Length;
            // 文件名, 大小, 进度, 状态, 速度, 已用时间, 剩余时间, 网盘位置, 本地位置, PathOnServer,
            // LocalStartPos, NetStartPos, WorkerNum, cut flag, block count, file length.
            SendInfos.ItemArray = new object[] { filename, webFiles.CountSize(length), 0, "正在发送", "", "", "", "收件箱", localdir, "",
                0L, 0L, 0, false, 0, length.ToString() };
            // Needs the dialog to have been shown with a webFiles owner; otherwise the cast fails
            // here.
            webFiles wf = (webFiles)this.Owner;
            wf.recieverlist = receivers;
            wf.Msg = tb_msg.Text;
            // Set only after the row and owner fields are filled, so a caller that sees true can
            // read all of them; closing any other way leaves it false.
            okorcan = true;
            Close();
        }

        private void gb_cancer_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
