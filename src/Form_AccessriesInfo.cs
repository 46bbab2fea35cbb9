/*
 * Dialog showing the details of one message attachment and letting the user choose whether to
 * download it. The constructor stores the raw strings, and the Load handler turns them into one
 * list row. It asks a web service for the sender's info, reads the file type description from the
 * registry, and formats the byte count for display. Either button closes the form; only the
 * download button sets IsDownload, which the caller reads after the dialog closes.
 */
namespace userwebfiles
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using Glass;
    using Microsoft.Win32;
    using Sunisoft.IrisSkin;
    using userwebfiles.WebReference;

    public class Form_AccessriesInfo : Form
    {
        private IContainer components;
        private GlassButton glassButton1;
        private GlassButton gb_download;
        private bool isdownload;
        /// <summary>
        /// Stays false unless the download button was clicked, including when the form is closed by
        /// the cancel button or the window frame.
        /// </summary>
        public bool IsDownload
        {
            get
            {
                return this.isdownload;
            }
        }
        private Label label1;
        private Label label2;
        private ListView listView1;
        private string filename;
        private string filesize;
        private string filetype;
        private string senderid;
        private string sendtime;
        private string msg_text;
        private WebReference.Service icofferservice;
        private SkinEngine skinEngine1;
        private TextBox textBox1;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;

        public Form_AccessriesInfo(string FILENAME, string FILESIZE, string SENDERID, string SENDTIME, string MSG_TEXT)
        {
            this.filename = FILENAME;
            this.filesize = FILESIZE;
            this.senderid = SENDERID;
            this.sendtime = SENDTIME;
            this.msg_text = MSG_TEXT;
            this.isdownload = false;
            this.InitializeComponent();
            // Set after InitializeComponent, because that method assigns SkinFile = null; the
            // relative path resolves against the process working directory.
            this.skinEngine1.SkinFile = @"Skins\Diamond\DiamondBlue.ssk";
        }

        private void Form_AccessriesInfo_Load(object sender, EventArgs e)
        {
            this.icofferservice = new userwebfiles.WebReference.Service
            {
                Url =  "http://" + Program.Url + ":8888/companyService/Service.asmx"
            };
            // This call is outside the try block, so a service error escapes Load. Element 0 fills
            // the sender column.
            string [] senderInfo = this.icofferservice.GetUserInfo(this.senderid);
            try
            {
                string extension = Path.GetExtension(this.filename);
                string className, description;
                // The extension key's default value names a class whose key's default value is the
                // readable type name. A missing key or value throws, and the catch below falls
                // back to the generic type label.
                using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(extension)) className = (string) key.GetValue(null);
                using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(className)) description = (string) key.GetValue(null);
                if (description == null)
                {
                    this.filetype = extension + "文件";
                }
                else
                {
                    this.filetype = description;
                }
            }
            catch (Exception)
            {
                this.filetype = "文件";
            }
            // The 未完成 (unfinished) marker is shown as-is, and any other text must parse as a byte
            // count. Example: 1536 becomes "1.5KB".
            if (this.filesize != "未完成")
            {
                long size = Convert.ToInt64(this.filesize);
                if (size < 1024L)
                {
                    this.filesize = size.ToString() + "B";
                }
                else if (size < 1048576L)
                {
                    this.filesize = Math.Round(size / 1024.0, 2) + "KB";
                }
                else if (size < 1073741824L)
                {
                    this.filesize = Math.Round(size / 1048576.0, 2) + "MB";
                }
                else if (size >= 1073741824L)
                {
                    // Truncates to whole megabytes first: 5368709120 becomes 5120, and 5120 /
                    // 1024.0 gives "5GB".
                    size /= 1048576L;
                    this.filesize = Math.Round(size / 1024.0, 2) + "GB";
                }
            }
            // Order matches the five column headers: name, size, type, sender, send time.
            string[] items = new string[] { this.filename, this.filesize, this.filetype, senderInfo[0], this.sendtime };
            this.listView1.Items.Add(new ListViewItem(items));
            this.textBox1.Text = this.msg_text;
            // The marker survives unchanged here because formatting skipped it, so an unfinished
            // attachment gets no download button.
            if (this.filesize == "未完成")
            {
                this.gb_download.Visible = false;
            }
        }

        private void glassButton1_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void gb_download_Click(object sender, EventArgs e)
        {
            // Set before Close so the flag is already true when the caller inspects IsDownload.
            this.isdownload = true;
            base.Close();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(Form_AccessriesInfo));
            this.listView1 = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
            this.columnHeader4 = new ColumnHeader();
            this.columnHeader5 = new ColumnHeader();
            this.label1 = new Label();
            this.textBox1 = new TextBox();
            this.label2 = new Label();
            this.glassButton1 = new GlassButton();
            this.gb_download = new GlassButton();
            this.skinEngine1 = new SkinEngine(this);
            base.SuspendLayout();
            this.listView1.Columns.AddRange(new ColumnHeader[] { this.columnHeader1, this.columnHeader2, this.columnHeader3, this.columnHeader4, this.columnHeader5 });
            this.listView1.GridLines = true;
            this.listView1.Location = new Point(32, 47);
            this.listView1.Name = "listView1";
            this.listView1.Size = new Size(301, 97);
            this.listView1.TabIndex = 2;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = View.Details;
            this.columnHeader1.Text = "文件名";
            this.columnHeader1.Width = 80;
            this.columnHeader2.Text = "文件大小";
            this.columnHeader2.Width = 80;
            this.columnHeader3.Text = "文件类型";
            this.columnHeader3.Width = 80;
            this.columnHeader4.Text = "发送人";
            this.columnHeader4.Width = 80;
            this.columnHeader5.Text = "发送时间";
            this.columnHeader5.Width = 150;
            this.label1.AutoSize = true;
            this.label1.Location = new Point(30, 21);
            this.label1.Name = "label1";
            this.label1.Size = new Size(65, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "附件信息：";
            this.textBox1.Location = new Point(32, 220);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(301, 151);
            this.textBox1.TabIndex = 4;
            this.label2.AutoSize = true;
            this.label2.Location = new Point(30, 186);
            this.label2.Name = "label2";
            this.label2.Size = new Size(53, 12);
            this.label2.TabIndex = 5;
            this.label2.Text = "短消息：";
            this.glassButton1.Location = new Point(258, 399);
            this.glassButton1.Name = "glassButton1";
            this.glassButton1.Size = new Size(75, 23);
            this.glassButton1.TabIndex = 6;
            this.glassButton1.Text = "取消";
            this.glassButton1.Click += new EventHandler(this.glassButton1_Click);
            this.gb_download.Location = new Point(155, 399);
            this.gb_download.Name = "gb_download";
            this.gb_download.Size = new Size(75, 23);
            this.gb_download.TabIndex = 7;
            this.gb_download.Text = "下载附件";
            this.gb_download.Click += new EventHandler(this.gb_download_Click);            
            this.skinEngine1.SerialNumber = "";
            this.skinEngine1.SkinFile = null;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(359, 434);
            base.Controls.Add(this.gb_download);
            base.Controls.Add(this.glassButton1);            
            base.Controls.Add(this.label2);
            base.Controls.Add(this.textBox1);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.listView1);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.Icon = (Icon) manager.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.Name = "Form_AccessriesInfo";
            base.ShowIcon = false;
            base.StartPosition = FormStartPosition.CenterParent;
            base.Text = "附件信息";              
            base.Load += new EventHandler(this.Form_AccessriesInfo_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
