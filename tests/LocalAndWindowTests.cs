// 我的电脑 的盘符列表、本地盘（我的电脑 下的 /mnt/c，只用 /mnt/c/tests4/）、发送附件与收件箱、锁定与托盘、关于、退出、布局与大小文字。
// 跑不了的：最小化到托盘（Xvfb 上没有窗口管理器，窗口最小化不了）；
// 托盘“退出”（Environment.Exit 会结束测试进程）。
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Store = companyService.Store;
using userwebfiles.WebReference;

namespace userwebfiles.Tests
{
    [TestClass]
    public class LocalAndWindowTests
    {
        /// <summary>
        /// Root is a real folder on disk. Node is the same folder as a tree path: the tree text
        /// "我的电脑", then the drive "/mnt/c", then "tests4", joined by backslashes.
        /// </summary>
        const string Root = "/mnt/c/tests4", Node = "我的电脑\\/mnt/c\\tests4";

        [TestInitialize]
        public void Clean()
        {
            // Every test starts from an empty Root. CleanUp reuses this and then removes the
            // emptied folder itself.
            if (Directory.Exists(Root)) Directory.Delete(Root, true);
            Directory.CreateDirectory(Root);
        }

        [TestCleanup]
        public void CleanUp()
        {
            Clean();
            Directory.Delete(Root);
        }

        /// <summary>在 /mnt/c/tests4 下建 rel 文件，内容为 size 个字节，返回其内容</summary>
        static byte[] MakeFile(string rel, int size)
        {
            byte[] data = new byte[size];
            // Seeded with the size, so the contents depend only on the size. The two 10-byte files
            // in the delete test therefore hold the same bytes.
            new Random(size).NextBytes(data);
            string path = Path.Combine(Root, rel);
            // Creates the parent folders for relative paths such as "a/报告.txt".
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, data);
            return data;
        }

        static DataGridView Grid(webFiles w) { return Session.Get<DataGridView>(w, "dgv_FileList"); }

        static string[] Names(webFiles w, int col)
        {
            // ToString throws if a cell value in that column is null.
            return Grid(w).Rows.Cast<DataGridViewRow>().Select(r => r.Cells[col].Value.ToString()).ToArray();
        }

        /// <summary>像鼠标点那样只选中列 col 为 name 的一行</summary>
        static void SelectRow(webFiles w, int col, string name)
        {
            DataGridView grid = Grid(w);
            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells[col].Value.ToString() == name);
            // Setting CurrentCell can itself change the selection. The selection is then cleared
            // and only this row is selected, so exactly one row counts as selected.
            grid.CurrentCell = row.Cells[col];
            grid.ClearSelection();
            row.Selected = true;
        }

        [TestMethod]
        public void MyComputerListsDrivesWithTypeAndSizes()
        {
            using (webFiles w = Session.Open(Session.Admin))
            {
                Session.Select(w, "我的电脑");
                // Single fails if the drive is missing from the list or listed twice. Sizes are
                // formatted with the form's own CountSize, so the test does not repeat the
                // formatting rule.
                DataGridViewRow c = Grid(w).Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "/mnt/c");
                DriveInfo drive = new DriveInfo("/mnt/c");
                CollectionAssert.AreEqual(new[] { "/mnt/c", drive.VolumeLabel, "硬盘", Session.Call(w, "CountSize", drive.TotalSize), Session.Call(w, "CountSize", drive.TotalFreeSpace) },
                    c.Cells.Cast<DataGridViewCell>().Select(x => x.Value).ToArray());
            }
        }

        [TestMethod]
        public void LocalFolderListsFoldersThenFiles()
        {
            Directory.CreateDirectory(Root + "/browse/子目录");
            MakeFile("browse/数据.bin", 1536);
            using (webFiles w = Session.Open(Session.Admin))
            {
                Session.Select(w, Node + "\\browse");
                // Folders come before files. A folder's size cell is empty, and 1536 bytes shows
                // as 1536 / 1024 = "1.50 K".
                CollectionAssert.AreEqual(new[] { "子目录", "数据.bin" }, Names(w, 0));
                CollectionAssert.AreEqual(new[] { "", "1.50 K" }, Names(w, 1));
                // 双击：没有选中的行时什么也不打开；打开文件出错（如没有关联程序）只提示
                DataGridView grid = Grid(w);
                // Builds the arguments of a left double click on column 0 of the given row. Row −1
                // is the header.
                Func<int, DataGridViewCellMouseEventArgs> click = row => new DataGridViewCellMouseEventArgs(0, row, 0, 0, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
                grid.ClearSelection();
                Session.Call(w, "dgv_FileList_CellMouseDoubleClick", grid, click(-1));
                SelectRow(w, 0, "数据.bin");
                using (new ModalHelper())
                {
                    // Opening the file fails, and the error box this gives is answered by the
                    // surrounding ModalHelper.
                    Session.Call(w, "dgv_FileList_CellMouseDoubleClick", grid, click(1));
                }
            }
        }

        [TestMethod]
        public void LocalCopyPastesFileIntoAnotherFolder()
        {
            byte[] data = MakeFile("a/报告.txt", 2000);
            Directory.CreateDirectory(Root + "/b");
            using (webFiles w = Session.Open(Session.Admin))
            {
                Session.Select(w, Node + "\\a");
                SelectRow(w, 0, "报告.txt");
                Session.Click(w, "复制ToolStripMenuItem_Click");
                Session.Select(w, Node + "\\b");
                Session.Click(w, "粘贴ToolStripMenuItem_Click");
                // The copy has identical bytes, the source is still there, and the grid now lists
                // folder b.
                CollectionAssert.AreEqual(data, File.ReadAllBytes(Root + "/b/报告.txt"));
                Assert.IsTrue(File.Exists(Root + "/a/报告.txt"));
                CollectionAssert.AreEqual(new[] { "报告.txt" }, Names(w, 0));
            }
        }

        [TestMethod]
        public void LocalDeleteRemovesFile()
        {
            MakeFile("d/旧.txt", 10);
            MakeFile("d/留.txt", 10);
            using (webFiles w = Session.Open(Session.Admin))
            {
                Session.Select(w, Node + "\\d");
                SelectRow(w, 0, "旧.txt");
                Session.Click(w, "删除ToolStripMenuItem_Click");
                Assert.IsFalse(File.Exists(Root + "/d/旧.txt"));
                CollectionAssert.AreEqual(new[] { "留.txt" }, Names(w, 0));
            }
        }

        [TestMethod]
        public void FolderPropertyDialogShowsItsPicture()
        {
            using (webFiles w = Session.Open(Session.Admin))
            using (ModalHelper modal = new ModalHelper())
            {
                Image picture = null;
                modal.Answer = f =>
                {
                    if (!(f is Form_DirProperty)) return false;
                    picture = Session.Get<PictureBox>(f, "pictureBox1").Image;
                    Session.Click(f, "btn_Cancel_Click");
                    return true;
                };
                Session.Select(w, "华远科技网盘");
                // In the network-disk view the name is in column 1; in local folders it is in
                // column 0.
                SelectRow(w, 1, "研发项目");
                Session.Click(w, "属性ToolStripMenuItem_Click");
                Assert.IsNotNull(picture);
                CollectionAssert.AreEqual(new[] { "文件夹 属性" }, modal.Messages);
            }
        }

        /// <summary>行头由 CellPainting 自画（Handled）：网盘行与本地行各画一次，不出错</summary>
        [TestMethod]
        public void FileListPaintsRowIcons()
        {
            MakeFile("icons/图.txt", 100);
            using (webFiles w = Session.Open(Session.Admin))
            using (ModalHelper modal = new ModalHelper())
            {
                DataGridView grid = Grid(w);
                int painted = 0;
                // Counts row-header cells whose paint event arrives already Handled. This handler
                // is attached last, so it runs after the form's own handler has set Handled.
                grid.CellPainting += (s, e) => { if (e.ColumnIndex == -1 && e.RowIndex >= 0 && e.Handled) painted++; };
                foreach (string node in new[] { "华远科技网盘", Node + "\\icons" })
                {
                    Session.Select(w, node);
                    // The count is reset before each paint. Equality with the row count means the
                    // form painted every row header of that view.
                    painted = 0;
                    Session.Paint(grid);
                    Assert.AreEqual(grid.Rows.Count, painted, node);
                }
                // 绘制中的异常会弹出异常对话框
                Assert.AreEqual(0, modal.Messages.Count, string.Join("|", modal.Messages));
            }
        }

        [TestMethod]
        public void SentFileArrivesInColleaguesInboxAndDownloads()
        {
            byte[] data = MakeFile("send/方案.doc", 300000);
            Directory.CreateDirectory(Root + "/recv");
            try
            {
                using (webFiles w = Session.Open(Session.Admin))
                using (ModalHelper modal = new ModalHelper())
                {
                    modal.Answer = f =>
                    {
                        if (!(f is Form_Accessories)) return false;
                        CheckedListBox users = Session.Get<CheckedListBox>(f, "clb_users");
                        // Ticks the recipient by display name in the user list, then sets the
                        // message text before sending.
                        users.SetItemChecked(users.Items.IndexOf("李强"), true);
                        Session.Get<TextBox>(f, "tb_msg").Text = "请查收";
                        Session.Click(f, "gb_send_Click");
                        return true;
                    };
                    Session.Select(w, Node + "\\send");
                    SelectRow(w, 0, "方案.doc");
                    Session.Click(w, "发送附件ToolStripMenuItem_Click");
                    DataTable tasks = Session.Get<DataSet>(w, "ds_TempSet").Tables["上传下载列表"];
                    // The upload is over once its row leaves the transfer table.
                    Session.WaitFor(() => tasks.Select("文件名='方案.doc'").Length == 0);
                    CollectionAssert.AreEqual(new[] { "发送附件" }, modal.Messages);
                }
                // Single fails unless exactly one private-file row carries this file name.
                DataRow sent = Store.Load().Tables[Store.Private].Rows.Cast<DataRow>().Single(r => (string)r["FILENAME"] == "方案.doc");
                Assert.AreEqual(Session.Staff1, sent["RECEIVER_UKSN"]);
                Assert.AreEqual("请查收", sent["MSG_TEXT"]);

                using (webFiles w = Session.Open(Session.Staff1))
                using (ModalHelper modal = new ModalHelper())
                {
                    string[] info = null;
                    modal.Answer = f =>
                    {
                        if (f is Form_AccessriesInfo)
                        {
                            info = Session.Get<ListView>(f, "listView1").Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>()
                                .Select(x => x.Text).Concat(new[] { Session.Get<TextBox>(f, "textBox1").Text }).ToArray();
                            Session.Click(f, "gb_download_Click");
                            return true;
                        }
                        // Any form other than the attachment-info form is taken to be the save
                        // dialog. The combo holding the file name gets the full target path, then
                        // the accept button is clicked.
                        f.Controls.OfType<ComboBox>().First(c => c.Text == "方案.doc").Text = Root + "/recv/方案.doc";
                        ((Button)f.AcceptButton).PerformClick();
                        return true;
                    };
                    Session.Select(w, "华远科技网盘\\收件箱");
                    SelectRow(w, 1, "方案.doc");
                    DataGridView grid = Grid(w);
                    Session.Call(w, "dgv_FileList_CellMouseDoubleClick", grid, new DataGridViewCellMouseEventArgs(1, grid.CurrentRow.Index, 0, 0, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)));
                    DataTable tasks = Session.Get<DataSet>(w, "ds_TempSet").Tables["上传下载列表"];
                    Session.WaitFor(() => tasks.Select("文件名='方案.doc'").Length == 0);
                    // 下载完成后树上仍选着节点，文件列表照常画
                    Session.Paint(grid);
                    CollectionAssert.AreEqual(new[] { "附件信息", "保存附件" }, modal.Messages);
                    // These are the file name, the sender name and the message. The message is the
                    // text box contents, appended after the list item's subitems.
                    CollectionAssert.AreEqual(new[] { "方案.doc", "张敏", "请查收" }, new[] { info[0], info[3], info[5] });
                    CollectionAssert.AreEqual(data, File.ReadAllBytes(Root + "/recv/方案.doc"));
                }
            }
            finally
            {
                // 收件箱里不留这个附件（别的测试要网盘是空的）
                DataSet ds = Store.Load();
                // Deletes each stored block through BlockFile, which maps FILE_PATH to blocks/
                // plus its last segment. The row is removed too, and Save's AcceptChanges drops
                // the deleted rows from the file.
                foreach (DataRow r in ds.Tables[Store.Private].Select("FILENAME='方案.doc'"))
                {
                    File.Delete(Store.BlockFile((string)r["FILE_PATH"]));
                    r.Delete();
                }
                Store.Save(ds);
            }
        }

        static string Env(string name, string value)
        {
            // Returns the previous value so the caller can put it back; a null old value removes
            // the variable again.
            string old = Environment.GetEnvironmentVariable(name);
            Environment.SetEnvironmentVariable(name, value);
            return old;
        }

        /// <summary>Xvfb 上没有窗口管理器，Mono 只在它报告时重读窗口状态，否则一直答最先读到的 Normal；
        /// 这里代它报告（隐藏的窗口于是答程序设的状态）</summary>
        static void WindowManagerReports(Form f)
        {
            // GetType gives null where no such type exists, and the next line then throws.
            Type hwnd = typeof(Form).Assembly.GetType("System.Windows.Forms.Hwnd");
            object h = hwnd.GetMethod("ObjectFromHandle").Invoke(null, new object[] { f.Handle });
            // The cached state is set to a value outside the enum, so it no longer equals any real
            // window state.
            hwnd.GetField("cached_window_state", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(h, (FormWindowState)(-1));
        }

        [TestMethod]
        public void LockedWindowComesBackFromTrayOnlyWithTheKeyPin()
        {
            // PIN 8642 differs from the 8888 used by the admin tests, so a wrong guess and the
            // right one are told apart.
            string uksn = Env("EKEY_UKSN", Session.Admin), pin = Env("EKEY_PIN", "8642");
            try
            {
                using (webFiles w = Session.Open(Session.Admin))
                using (ModalHelper modal = new ModalHelper())
                {
                    int tries = 0;
                    modal.Answer = f =>
                    {
                        if (!(f is lockForm)) return false;
                        ((lockForm)f).textBox1.Text = tries++ == 0 ? "1111" : "8642";
                        // 点“确定”放到计时器之外，错误口令的消息框由下一次计时应答
                        f.BeginInvoke((Action)(() => Session.Click(f, "gb_ok_Click")));
                        return true;
                    };
                    MouseEventArgs left = new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0);
                    Session.Click(w, "toolStripButton2_Click");
                    Assert.IsFalse(w.Visible);
                    // The first tray click after locking brings the window back only as minimized;
                    // no PIN is asked yet.
                    Session.Call(w, "notifyIcon1_MouseClick", null, left);
                    WindowManagerReports(w);
                    Assert.AreEqual(FormWindowState.Minimized, w.WindowState);
                    Assert.AreEqual(0, tries);
                    // The second tray click asks for the PIN: wrong once, then right. The window
                    // returns to normal and lockLag is cleared.
                    Session.Call(w, "notifyIcon1_MouseClick", null, left);
                    Assert.AreEqual(2, tries);
                    CollectionAssert.Contains(modal.Messages, "密码错误，请重新输入");
                    Assert.IsTrue(w.Visible);
                    Assert.AreEqual(FormWindowState.Normal, w.WindowState);
                    Assert.IsFalse(Session.Get<bool>(w, "lockLag"));

                    // 打开后一分钟没有输入：空闲检查自己锁定，藏起窗口
                    Session.WaitFor(() => !w.Visible, 75);
                    Assert.IsTrue(Session.Get<bool>(w, "lockLag"));
                }
            }
            finally
            {
                Env("EKEY_UKSN", uksn);
                Env("EKEY_PIN", pin);
            }
        }

        [TestMethod]
        public void AboutBoxOpensFromMenuAndTray()
        {
            using (webFiles w = Session.Open(Session.Staff2))
            using (ModalHelper modal = new ModalHelper())
            {
                modal.Answer = f =>
                {
                    if (!(f is about)) return false;
                    Session.Click(f, "gb_ok_Click");
                    return true;
                };
                Session.Click(w, "关于宙合ToolStripMenuItem_Click");
                Session.Click(w, "关于ToolStripMenuItem_Click");
                CollectionAssert.AreEqual(new[] { "关于", "关于" }, modal.Messages);
                // Both menu entries open the same about box, and closing it leaves none open.
                Assert.IsFalse(Application.OpenForms.OfType<about>().Any());
            }
        }

        /// <summary>关闭（文件 ▸ 关闭 → FormClosing）：有未完成的任务先问；确定则改为暂停，记退出日志，把传输列表存进
        /// 程序目录的 &lt;UKSN&gt;.xml，下次打开的窗口读回它</summary>
        [TestMethod]
        public void ExitLogsAndSavesTransfersThatTheNextWindowReadsBack()
        {
            string xml = Path.Combine(Application.StartupPath, Session.Staff2 + ".xml");
            Func<int> exits = () => Store.Load().Tables[Store.Log].Rows.Cast<DataRow>()
                .Count(r => (string)r["OPERATOR_UKSN"] == Session.Staff2 && (string)r["ACTION"] == "退出iCoffer");
            int before = exits();
            // Removes a file left by an earlier run, so only this test's close can create it.
            File.Delete(xml);
            try
            {
                using (webFiles w = Session.Open(Session.Staff2))
                using (ModalHelper modal = new ModalHelper())
                {
                    // 一个未完成的下载，如粘贴时加入的那样
                    DataTable tasks = Session.Get<DataSet>(w, "ds_TempSet").Tables["上传下载列表"];
                    // The values follow the transfer table's columns, with the status
                    // "downloading" at index 3.
                    tasks.Rows.Add("大文件.zip", "1.00 M", 40, "正在下载", "", "", "", "收件箱", Root, "D:\\华远科技\\x", 0L, 0L, 1, false, 3, "1048576");
                    // Result is the answer given to the confirmation box; Cancel keeps the window
                    // open.
                    modal.Result = DialogResult.Cancel;
                    Session.Click(w, "关闭ToolStripMenuItem_Click");
                    // 取消：窗口与任务照旧，不记退出、不存列表、不提醒
                    CollectionAssert.AreEqual(new[] { "您有1个任务正在进行，要退出吗？" }, modal.Messages);
                    Assert.IsFalse(w.IsDisposed);
                    Assert.AreEqual("正在下载", tasks.Rows[0][3]);
                    Assert.AreEqual(before, exits());
                    Assert.IsFalse(File.Exists(xml));

                    modal.Messages.Clear();
                    modal.Result = DialogResult.OK;
                    Session.Click(w, "关闭ToolStripMenuItem_Click");
                    // After OK comes the confirmation, then the reminder to remove the E-key.
                    CollectionAssert.AreEqual(new[] { "您有1个任务正在进行，要退出吗？", "为了您的数据安全，退出icoffer客户端，请退出您的E盾" }, modal.Messages);
                    Assert.IsTrue(w.IsDisposed);
                }
                // The confirmed close logged exactly one exit; the cancelled one logged none.
                Assert.AreEqual(before + 1, exits());
                using (webFiles w = Session.Open(Session.Staff2))
                {
                    DataGridView list = Session.Get<DataGridView>(w, "dgv_DownUpLoadList");
                    Assert.AreEqual(1, list.Rows.Count);
                    Assert.AreEqual("大文件.zip", list.Rows[0].Cells[0].Value);
                    // The saved task comes back with its status changed from downloading to
                    // paused.
                    Assert.AreEqual("暂停下载", list.Rows[0].Cells[3].Value);
                }
            }
            finally
            {
                File.Delete(xml);
            }
        }

        [TestMethod]
        public void StatusBarShowsCapacityAndUse()
        {
            string[] disk = new Service().GetNetDiskInfos(Session.Company);
            using (webFiles w = Session.Open(Session.Staff2))
            {
                Func<long, string> size = n => (string)Session.Call(w, "CountSize", n);
                Assert.AreEqual("网盘容量：5.00 G   ", Session.Get<ToolStripStatusLabel>(w, "tslb_TotalVolume").Text);
                Assert.AreEqual("剩余容量：" + size(long.Parse(disk[4])) + "   ", Session.Get<ToolStripStatusLabel>(w, "tstb_RemainVolume").Text);
                // The progress value is disk[2] × 100 / disk[1] in long division, truncated: 1 of
                // 3 gives 33.
                Assert.AreEqual(long.Parse(disk[2]) * 100 / long.Parse(disk[1]), Session.Get<ToolStripProgressBar>(w, "pb_Volume").Value);
            }
        }

        [TestMethod]
        public void FolderPaneAndMainMenuToggle()
        {
            using (webFiles w = Session.Open(Session.Staff2))
            {
                SplitContainer split = Session.Get<SplitContainer>(w, "splitContainer1");
                MenuStrip menu = Session.Get<MenuStrip>(w, "menuStrip1");
                // Each button toggles, so two rounds end where they started.
                Session.Click(w, "tsbt_dir_Click");
                Session.Click(w, "tsbt_mainmenu_Click");
                Assert.IsTrue(split.Panel1Collapsed);
                Assert.IsFalse(menu.Visible);
                Session.Click(w, "tsbt_dir_Click");
                Session.Click(w, "tsbt_mainmenu_Click");
                Assert.IsFalse(split.Panel1Collapsed);
                Assert.IsTrue(menu.Visible);
            }
        }

        /// <summary>大小文字：CountSize 按 1024 进位取两位小数；GetSizeUseUnit 按千位分组数取单位（中文区域）</summary>
        [TestMethod]
        public void SizeTextsPickTheirUnits()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // GetSizeUseUnit depends on the culture, so the test fixes zh-CN and restores the old
            // culture in finally.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("zh-CN");
            try
            {
                // 两条规则不用窗体的状态：不建窗体，只取一个未初始化的实例
                object w = FormatterServices.GetUninitializedObject(typeof(webFiles));
                GC.SuppressFinalize(w);
                // Examples: 1023 bytes stays bytes; 1024 / 1024 = "1.00 K"; 5 << 20 = 5242880
                // gives "5.00 M"; 3 << 30 gives "3.00 G".
                CollectionAssert.AreEqual(new[] { "1023.00 Byte", "1.00 K", "1.50 K", "5.00 M", "3.00 G" },
                    new[] { 1023L, 1024L, 1536L, 5L << 20, 3L << 30 }.Select(n => Session.Call(w, "CountSize", n)).ToArray());
                // Units go by groups of three digits and the result is cut, not rounded, to two
                // decimals: 131088 gives 131.088, shown as "131.08 K", and 5368709120 gives
                // 5.3687…, shown as "5.36 G".
                CollectionAssert.AreEqual(new[] { "999.00 字节", "131.08 K", "1.23 M", "5.36 G" },
                    new[] { "999", "131088", "1234567", "5368709120" }.Select(n => Session.Call(w, "GetSizeUseUnit", n)).ToArray());
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
