// 网盘的工作：浏览、导航、新建文件夹、移动、删除、重命名、文件夹与文件属性（含高级权限）、搜索，
// 以及它们所依的规则（访问、负责人、权限、非法字符）。文件由测试直接写进库与块文件（仅作准备），
// 每个测试结束时把库还原到开始时的样子，并删掉它新添的块文件。
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Store = companyService.Store;

namespace userwebfiles.Tests
{
    /// <summary>
    /// Each test opens main windows through Session under a given key serial, runs handlers by
    /// name, and checks both the grid and the Store. Begin and End wrap every test, so rows and
    /// block files made by Add, by Mail or through the UI never outlive it.
    /// </summary>
    [TestClass]
    public class NetDiskTests
    {
        /// <summary>
        /// Tree paths are built from this root with backslashes, the default TreeNode.FullPath
        /// separator that At compares against.
        /// </summary>
        const string Root = "华远科技网盘";
        /// <summary>
        /// Copy of the whole store taken before the test; End saves it back, which also undoes rows
        /// that the UI added or deleted.
        /// </summary>
        DataSet saved;
        /// <summary>
        /// Block files that existed before the test; End deletes every file that is not in this
        /// list.
        /// </summary>
        string[] blocks;

        [TestInitialize]
        public void Begin()
        {
            saved = Store.Load();
            blocks = Directory.GetFiles(Store.BlockDir);
        }

        [TestCleanup]
        public void End()
        {
            // Except compares the full paths returned by GetFiles, so only files created during
            // the test are removed.
            foreach (string f in Directory.GetFiles(Store.BlockDir).Except(blocks)) File.Delete(f);
            Store.Save(saved);
        }

        /// <summary>准备：共享表加一行（文件带一个块文件），返回编号</summary>
        static int Add(string name, int parent, bool dir = false, bool prot = false, string leader = "", string acl = "", string size = null)
        {
            // Loads and saves on every call, so later Add calls and the UI see earlier rows.
            // FILE_ID is passed as null and read back after Rows.Add, so the table assigns it.
            DataSet ds = Store.Load();
            // Folders get no path and no block; each file gets a fresh GUID name, and its block
            // file is written as BlockSize zero bytes.
            string path = dir ? "" : "D:\\华远科技\\" + Guid.NewGuid().ToString("N") + ".icoffer";
            if (!dir) File.WriteAllBytes(Store.BlockFile(path), new byte[Store.BlockSize]);
            // Size defaults to BlockSize, so capacity changes count in whole blocks (see the
            // delete test). PARENT_ID is stored as text, hence parent.ToString() and the later
            // comparisons with "1", "3" and "0".
            DataRow r = ds.Tables[Store.Share].Rows.Add(null, name, dir ? "0" : size ?? Store.BlockSize.ToString(), DateTime.Now, DateTime.Now,
                dir ? "0" : "1", Session.Admin, parent.ToString(), path, leader, acl, prot, Session.Company, "张敏");
            Store.Save(ds);
            return (int)r["FILE_ID"];
        }

        /// <summary>准备：李强发给 receiver 的一个附件，返回编号</summary>
        static int Mail(string receiver, string name)
        {
            // Adds an attachment row to the private table with parent "*inbox", the same value the
            // inbox tree node has as its Tag, and writes its block file.
            DataSet ds = Store.Load();
            string path = "D:\\华远科技\\" + Guid.NewGuid().ToString("N") + ".icoffer";
            File.WriteAllBytes(Store.BlockFile(path), new byte[Store.BlockSize]);
            DataRow r = ds.Tables[Store.Private].Rows.Add(null, name, Store.BlockSize.ToString(), Session.Staff1, DateTime.Now,
                "*inbox", path, path, "请查收", receiver, Session.Company);
            Store.Save(ds);
            return (int)r["FILE_ID"];
        }

        /// <summary>
        /// Reloads the store on every call, so it shows what the UI saved and returns null once the
        /// row has been deleted.
        /// </summary>
        static DataRow Share(int id) { return Store.Load().Tables[Store.Share].Rows.Find(id); }
        /// <summary>
        /// Finds a row in either table by id and maps its FILE_PATH to a block file through
        /// Store.BlockFile.
        /// </summary>
        static string BlockOf(string table, int id) { return Store.BlockFile((string)Store.Load().Tables[table].Rows.Find(id)["FILE_PATH"]); }

        static DataGridView Grid(webFiles w) { return Session.Get<DataGridView>(w, "dgv_FileList"); }
        static TreeView Tree(webFiles w) { return Session.Get<TreeView>(w, "fileTreeView"); }

        static string[] Names(webFiles w)
        {
            // Column 1 holds the name, and the array follows the grid's display order, which some
            // asserts compare exactly.
            return Grid(w).Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value.ToString()).ToArray();
        }

        /// <summary>在列表中选中这些名称的行（如用户单击、Ctrl+单击）</summary>
        static void Rows(webFiles w, params string[] names)
        {
            // The first matching row also becomes CurrentCell, as a click would. The count check
            // fails when a name is missing from the grid or matches more than one row.
            DataGridView g = Grid(w);
            g.ClearSelection();
            foreach (DataGridViewRow r in g.Rows)
            {
                if (!names.Contains(r.Cells[1].Value.ToString())) continue;
                if (g.SelectedRows.Count == 0) g.CurrentCell = r.Cells[1];
                r.Selected = true;
            }
            Assert.AreEqual(names.Length, g.SelectedRows.Count, string.Join(",", names));
        }

        /// <summary>
        /// Reads the window's private selectedNode field rather than the TreeView's SelectedNode.
        /// </summary>
        static string At(webFiles w) { return Session.Get<TreeNode>(w, "selectedNode").FullPath; }

        /// <summary>
        /// 重命名对话框：依次填入 names 中的名称并确定，用完后取消。在对话框自己的消息循环里点
        /// （处理程序可能再弹出消息框），点完之前不再应答它。
        /// </summary>
        static Func<Form, bool> Rename(params string[] names)
        {
            // The timer sees the rename form on every tick. pending stops a second click from
            // being scheduled while the first is still queued or its handler is showing a message
            // box, yet the form is still reported as handled so the timer never closes it. Once
            // the queue is empty, Cancel is clicked.
            var q = new Queue<string>(names);
            bool pending = false;
            return f =>
            {
                if (!(f is changeFileName) || pending) return f is changeFileName;
                pending = true;
                string name = q.Count > 0 ? q.Dequeue() : null;
                f.BeginInvoke((Action)(() =>
                {
                    if (name != null) Session.Get<TextBox>(f, "textBox1").Text = name;
                    Session.Click(f, name != null ? "gb_ok_Click" : "gb_cancer_Click");
                    pending = false;
                }));
                return true;
            };
        }

        [TestMethod]
        public void BrowseListsFolderFilesAndInboxAndRefusesProtectedFolder()
        {
            // Parent 1 is the folder listed as 公共资料, so the new file appears there.
            Add("季度报告.txt", 1);
            Mail(Session.Admin, "合同.doc");
            using (webFiles w = Session.Open(Session.Admin))
            {
                Session.Select(w, Root + "\\公共资料");
                CollectionAssert.AreEqual(new[] { "季度报告.txt" }, Names(w));
                Session.Select(w, Root + "\\收件箱");
                CollectionAssert.AreEqual(new[] { "合同.doc" }, Names(w));
            }
            using (webFiles w = Session.Open(Session.Staff2))
            using (var modal = new ModalHelper())
            {
                // Selects through the TreeView itself, so the window's own selection handling runs
                // while the ModalHelper answers the refusal.
                Tree(w).SelectedNode = Tree(w).Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == "研发项目");
                CollectionAssert.AreEqual(new[] { "对不起！您没有访问该文件夹的权限！" }, modal.Messages);
                Assert.AreEqual(0, Grid(w).Rows.Count);
            }
        }

        /// <summary>
        /// Trace of the history: 公共资料, then 设计文档, then Up to 研发项目. Back returns to 设计文档 because Up
        /// counted as a step, a second Back returns to 公共资料, and Forward goes to 设计文档 again.
        /// </summary>
        [TestMethod]
        public void BackForwardUpAndAddressBarNavigate()
        {
            using (webFiles w = Session.Open(Session.Admin))
            using (var modal = new ModalHelper())
            {
                Session.Select(w, Root + "\\公共资料");
                Session.Select(w, Root + "\\研发项目\\设计文档");
                Session.Click(w, "tsbt_UpgradeDir_Click");
                Assert.AreEqual(Root + "\\研发项目", At(w));
                Assert.AreEqual("设计文档", Names(w)[0]);
                Session.Click(w, "tsbt_back_Click");
                Assert.AreEqual(Root + "\\研发项目\\设计文档", At(w));
                Session.Click(w, "tsbt_back_Click");
                Assert.AreEqual(Root + "\\公共资料", At(w));
                Session.Click(w, "tsbt_forword_Click");
                Assert.AreEqual(Root + "\\研发项目\\设计文档", At(w));

                // 地址栏的下拉历史：选一条记过的路径
                ToolStripComboBox address = Session.Get<ToolStripComboBox>(w, "tscb_address");
                DataTable records = Session.Get<DataSet>(w, "ds_TempSet").Tables["浏览记录"];
                // Assumes the combo's items follow the 浏览记录 rows in order, so that row's index
                // selects its path.
                address.ComboBox.SelectedIndex = records.Rows.IndexOf(records.Rows.Find(Root + "\\公共资料"));
                Assert.AreEqual(Root + "\\公共资料", At(w));
                address.ComboBox.Text = Root + "\\市场资料";
                // A typed path is followed on refresh, and an Enter keypress through the address
                // bar's KeyPress handler does the same.
                Session.Click(w, "tsbt_refresh_Click");
                Assert.AreEqual(Root + "\\市场资料", At(w));
                address.ComboBox.Text = Root + "\\公共资料";
                Session.Call(w, "tscb_address_KeyPress", address, new KeyPressEventArgs('\r'));
                Assert.AreEqual(Root + "\\公共资料", At(w));
                address.ComboBox.Text = Root + "\\没有的文件夹";
                // An unknown path shows an error, and the location stays at the previous folder.
                Session.Click(w, "tsbt_refresh_Click");
                CollectionAssert.AreEqual(new[] { "无法找到路径！请重新输入！" }, modal.Messages);
                Assert.AreEqual(Root + "\\公共资料", At(w));
            }
            using (webFiles w = Session.Open(Session.Staff2))
            using (var modal = new ModalHelper())
            {
                Session.Get<ToolStripComboBox>(w, "tscb_address").ComboBox.Text = Root + "\\研发项目";
                // For this staff key a typed path to the protected folder is refused, and the
                // window stays at Root.
                Session.Click(w, "tsbt_refresh_Click");
                CollectionAssert.AreEqual(new[] { "对不起！您无权访问该文件夹！" }, modal.Messages);
                Assert.AreEqual(Root, At(w));
            }
        }

        [TestMethod]
        public void NewFolderIsStoredAndRefusedAtRootForStaff()
        {
            using (webFiles w = Session.Open(Session.Admin))
            {
                Session.Select(w, Root + "\\公共资料");
                Session.Click(w, "新建文件夹ToolStripMenuItem_Click");
            }
            DataSet ds = Store.Load();
            // Single requires exactly one folder under parent 1, so it assumes the stored data has
            // none there before the test; End restores that state.
            DataRow made = ds.Tables[Store.Share].Select("PARENT_ID = '1' AND FILE_TYPE = '0'").Single();
            StringAssert.StartsWith((string)made["FILENAME"], "新建文件夹");
            Assert.AreEqual(Session.Admin, made["AUTHOR_UKSN"]);
            // The log filter is built by concatenating the generated name, and exactly one
            // matching entry must exist.
            Assert.AreEqual(1, ds.Tables[Store.Log].Select("ACTION = '新建文件夹' AND OBJECT_NAME = '" + made["FILENAME"] + "'").Length);

            int count = ds.Tables[Store.Share].Rows.Count;
            using (webFiles w = Session.Open(Session.Staff2))
            using (var modal = new ModalHelper())
            {
                Session.Click(w, "tsbt_NewDir_Click");
                CollectionAssert.AreEqual(new[] { "对不起！您没有这个权限！" }, modal.Messages);
            }
            // The refused attempt at the root must not add any share row.
            Assert.AreEqual(count, Store.Load().Tables[Store.Share].Rows.Count);
        }

        [TestMethod]
        public void CutAndPasteMovesNetFileToAnotherFolder()
        {
            int id = Add("移动的文件.txt", 1);
            using (webFiles w = Session.Open(Session.Admin))
            {
                Session.Select(w, Root + "\\公共资料");
                Rows(w, "移动的文件.txt");
                Session.Click(w, "剪切ToolStripMenuItem_Click");
                Session.Select(w, Root + "\\研发项目\\设计文档");
                Session.Click(w, "粘贴ToolStripMenuItem_Click");
                CollectionAssert.AreEqual(new[] { "移动的文件.txt" }, Names(w));
                // After the paste the file's parent is "3", the id of 设计文档.
                Assert.AreEqual("3", Share(id)["PARENT_ID"]);
                // 收件箱不收网盘文件，根目录收
                Rows(w, "移动的文件.txt");
                Session.Click(w, "剪切ToolStripMenuItem_Click");
                using (var modal = new ModalHelper())
                {
                    Session.Select(w, Root + "\\收件箱");
                    Session.Click(w, "粘贴ToolStripMenuItem_Click");
                    CollectionAssert.AreEqual(new[] { "收件箱只能接收附件" }, modal.Messages);
                }
                Session.Select(w, Root);
                Session.Click(w, "粘贴ToolStripMenuItem_Click");
                CollectionAssert.Contains(Names(w), "移动的文件.txt");
            }
            // A paste at Root stores parent "0", the same value as the root node's Tag.
            Assert.AreEqual("0", Share(id)["PARENT_ID"]);
        }

        [TestMethod]
        public void DeleteRemovesFilesFolderWithContentAndInboxFile()
        {
            // A folder holding one file, a loose file and an attachment give three block files,
            // all of which must be gone afterwards.
            int dir = Add("旧资料", 1, dir: true), inner = Add("里面的.txt", dir), file = Add("单个.txt", 1), mail = Mail(Session.Admin, "附件.txt");
            string[] gone = { BlockOf(Store.Share, inner), BlockOf(Store.Share, file), BlockOf(Store.Private, mail) };
            using (webFiles w = Session.Open(Session.Admin))
            using (var modal = new ModalHelper { Result = DialogResult.Yes })
            {
                // Read after login and before any delete; Result Yes answers both delete
                // confirmations.
                long remain = Convert.ToInt64(Program.NetDiskInfos[4]);
                Session.Select(w, Root + "\\公共资料");
                Rows(w, "旧资料", "单个.txt");
                Session.Click(w, "删除ToolStripMenuItem_Click");
                Assert.AreEqual(0, Names(w).Length);
                Session.Select(w, Root + "\\收件箱");
                Rows(w, "附件.txt");
                Session.Click(w, "删除ToolStripMenuItem_Click");
                Assert.AreEqual(0, Names(w).Length);
                CollectionAssert.AreEqual(new[] { "真的要删除选中的文件吗?", "删除成功！", "真的要删除选中的文件吗?", "删除成功！" }, modal.Messages);
                // 剩余容量加回删掉的两个文件、文件夹里的一个文件
                Assert.AreEqual(remain + 3 * Store.BlockSize, Convert.ToInt64(Program.NetDiskInfos[4]));
            }
            DataSet ds = Store.Load();
            // Deleting the folder must also remove its child row, not only the rows that were
            // selected.
            foreach (int id in new[] { dir, inner, file }) Assert.IsNull(ds.Tables[Store.Share].Rows.Find(id));
            Assert.IsNull(ds.Tables[Store.Private].Rows.Find(mail));
            foreach (string f in gone) Assert.IsFalse(File.Exists(f), f);
        }

        [TestMethod]
        public void RenameNetFileFolderAndInboxFileRefusingBadAndTakenNames()
        {
            int file = Add("旧名.txt", 1), dir = Add("旧目录", 1, dir: true), mail = Mail(Session.Admin, "来信.txt");
            Add("已有.txt", 1);
            using (webFiles w = Session.Open(Session.Admin))
            using (var modal = new ModalHelper())
            {
                Session.Select(w, Root + "\\公共资料");
                Rows(w, "旧名.txt");
                modal.Answer = Rename("已有.txt", "坏/名.txt", "新名.txt");
                // Two menu clicks share the three queued names: the taken name and the one
                // containing '/' are refused before 新名.txt is accepted, and a further dialog is
                // cancelled.
                Session.Click(w, "重命名ToolStripMenuItem_Click");
                Session.Click(w, "重命名ToolStripMenuItem_Click");
                // The dialog title is removed from the list because the timer records the open
                // rename form on every tick.
                CollectionAssert.AreEqual(new[] { "已有.txt 已经存在，请重新命名", "文件名中不能包含特殊字符！" },
                    modal.Messages.Where(m => m != "重命名").ToArray());
                Rows(w, "旧目录");
                modal.Answer = Rename("新目录");
                Session.Click(w, "重命名ToolStripMenuItem_Click");
                Session.Select(w, Root + "\\收件箱");
                Rows(w, "来信.txt");
                modal.Answer = Rename("回信.txt");
                Session.Click(w, "重命名ToolStripMenuItem_Click");
            }
            DataSet ds = Store.Load();
            Assert.AreEqual("新名.txt", ds.Tables[Store.Share].Rows.Find(file)["FILENAME"]);
            Assert.AreEqual("新目录", ds.Tables[Store.Share].Rows.Find(dir)["FILENAME"]);
            Assert.AreEqual("回信.txt", ds.Tables[Store.Private].Rows.Find(mail)["FILENAME"]);
            // Only the folder rename is checked in the log.
            Assert.AreEqual(1, ds.Tables[Store.Log].Select("ACTION = '重命名文件夹' AND OBJECT_NAME = '新目录'").Length);
        }

        [TestMethod]
        public void FolderPropertiesSaveNameAccessAndAdvancedRights()
        {
            // 已不在名单里的用户的权限行，其编号是名单里一个编号的一部分
            DataSet prep = Store.Load();
            // The last assert expects this row for file 2 to be removed on saving, which would not
            // happen if users were matched to ids in the list by substring.
            prep.Tables[Store.Power].Rows.Add(2, "UK000", "", true, false, false, false);
            Store.Save(prep);
            // answered counts the ticks that see the properties form, so only the first one
            // schedules work; stayed records whether OK with a taken name kept the form open.
            int answered = 0;
            bool stayed = false;
            using (webFiles w = Session.Open(Session.Admin))
            using (var modal = new ModalHelper())
            {
                modal.Answer = f =>
                {
                    if (f is Form_AdvanceSetting)
                    {
                        DataGridViewRow row = Session.Get<DataGridView>(f, "dgv_power").Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "HY003");
                        // j = 1, 2, 3 are set true and j = 4 false, which become P0 to P2 true and
                        // P3 false for UK0003 in the power table.
                        for (int j = 1; j <= 4; j++) row.Cells[j].Value = j != 4;
                        Session.Click(f, "gb_ok_Click");
                        return true;
                    }
                    if (!(f is Form_DirProperty) || answered++ > 0) return f is Form_DirProperty;
                    Session.Get<TextBox>(f, "tb_filename").Text = "公共资料";
                    // Checking HY003 must add Session.Staff2 to USER_ACL next to the two entries
                    // already there.
                    Session.Get<ListView>(f, "lv_UserList").Items.Cast<ListViewItem>().Single(i => i.Text == "HY003").Checked = true;
                    // 高级设置对话框在按钮的处理程序里模态打开：在对话框自己的消息循环里点，计时器才能应答它。
                    // 重名时确定不关窗体，改好名称再确定
                    f.BeginInvoke((Action)(() =>
                    {
                        Session.Click(f, "btn_Advance_Click");
                        Session.Click(f, "btn_OK_Click");
                        // OK with a name that is already taken must leave the form visible with
                        // DialogResult None; the second OK, with a new name, saves.
                        stayed = f.Visible && f.DialogResult == DialogResult.None;
                        Session.Get<TextBox>(f, "tb_filename").Text = "研发中心";
                        Session.Click(f, "btn_OK_Click");
                    }));
                    return true;
                };
                Rows(w, "研发项目");
                Session.Click(w, "属性ToolStripMenuItem_Click");
                // Distinct removes the repeats caused by recording the same open form on several
                // ticks.
                CollectionAssert.AreEqual(new[] { "文件夹 属性", "高级权限设置", "文件夹 公共资料 已经存在，请重新命名" }, modal.Messages.Distinct().ToArray());
            }
            Assert.IsTrue(stayed);
            DataSet ds = Store.Load();
            DataRow dir = ds.Tables[Store.Share].Rows.Find(2);
            Assert.AreEqual("研发中心", dir["FILENAME"]);
            CollectionAssert.AreEquivalent(new[] { Session.Staff1, Session.Admin, Session.Staff2 }, ((string)dir["USER_ACL"]).Split('*'));
            Assert.AreEqual(true, dir["PROTECTED"]);
            DataRow power = ds.Tables[Store.Power].Select("FILE_ID = 2 AND USER_UKSN = 'UK0003'").Single();
            CollectionAssert.AreEqual(new object[] { true, true, true, false }, new[] { power["P0"], power["P1"], power["P2"], power["P3"] });
            Assert.AreEqual(0, ds.Tables[Store.Power].Select("FILE_ID = 2 AND USER_UKSN = 'UK000'").Length);
        }

        [TestMethod]
        public void FilePropertiesRenameAndProtect()
        {
            int id = Add("规格.txt", 2);
            using (webFiles w = Session.Open(Session.Admin))
            using (var modal = new ModalHelper())
            {
                string name = null;
                modal.Answer = f =>
                {
                    // Every properties dialog flips the protected box: it goes from false to true
                    // on the first click and back to false on the second, when the name is changed
                    // too.
                    if (!(f is Form_FileProperty)) return false;
                    if (name != null) Session.Get<TextBox>(f, "tb_filename").Text = name;
                    CheckBox prot = Session.Get<CheckBox>(f, "cb_protected");
                    prot.Checked = !prot.Checked;
                    Session.Click(f, "btn_OK_Click");
                    return true;
                };
                Session.Select(w, Root + "\\研发项目");
                // 只改 受保护
                Rows(w, "规格.txt");
                Session.Click(w, "属性ToolStripMenuItem_Click");
                Assert.AreEqual(true, Share(id)["PROTECTED"]);
                // 名称与 受保护 一起改
                name = "规格书.txt";
                Rows(w, "规格.txt");
                Session.Click(w, "属性ToolStripMenuItem_Click");
                CollectionAssert.AreEqual(new[] { "文件 属性", "文件 属性" }, modal.Messages);
            }
            DataRow r = Share(id);
            Assert.AreEqual("规格书.txt", r["FILENAME"]);
            Assert.AreEqual(false, r["PROTECTED"]);
        }

        /// <summary>搜索时再问一次是否管理员（GetiCofferInfo），要公司已购买：测试自己设（登录后），结束时随库还原</summary>
        static void Bought() { Store.SetLicence(Session.Company, true, DateTime.Today.AddDays(30)); }

        [TestMethod]
        public void SearchSimpleHidesProtectedFolderFilesAndAdvancedFiltersByType()
        {
            // Sizes 200000 and 80000 are on either side of the 100KB size filter used below; the
            // .doc file gets the default BlockSize.
            Add("年度预算.xls", 1, size: "200000");
            Add("预算草案.doc", 1);
            Add("研发预算.xls", 2, size: "80000");
            using (webFiles w = Session.Open(Session.Staff2))
            {
                Bought();
                Session.Get<ToolStripItem>(w, "tscb_search").Text = "预算";
                Session.Click(w, "tsbt_search_Click");
                // The staff key finds only the two files in parent 1; the match in protected
                // folder 2 stays hidden.
                CollectionAssert.AreEquivalent(new[] { "年度预算.xls", "预算草案.doc" }, Names(w));
            }
            using (webFiles w = Session.Open(Session.Admin))
            {
                Bought();
                Session.Click(w, "高级选项toolStripMenuItem_Click");
                Session.Get<ToolStripItem>(w, "tscb_AdSearchKey").Text = "预算";
                Session.Get<ToolStripItem>(w, "tscb_FileType").Text = ".xls";
                Session.Click(w, "tsbt_search_Click");
                CollectionAssert.AreEquivalent(new[] { "年度预算.xls", "研发预算.xls" }, Names(w));
                // 结果不显示编号、路径、标志与权限列
                CollectionAssert.AreEqual(new[] { "FILENAME", "FILE_SIZE", "CREATE_TIME", "MODIFY_TIME", "AUTHOR_NAME" },
                    Grid(w).Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.Name).ToArray());
                // 小（小于100KB）
                Session.Get<ToolStripComboBox>(w, "tscb_FileSize").SelectedIndex = 1;
                // Only the 80000-byte file passes the small-size filter; the 200000-byte file is
                // dropped.
                Session.Click(w, "tsbt_search_Click");
                CollectionAssert.AreEqual(new[] { "研发预算.xls" }, Names(w));
                // 不填关键字与类型：只列文件，不列文件夹
                Session.Get<ToolStripItem>(w, "tscb_AdSearchKey").Text = "";
                Session.Get<ToolStripItem>(w, "tscb_FileType").Text = "";
                Session.Click(w, "tsbt_search_Click");
                CollectionAssert.Contains(Names(w), "研发预算.xls");
                // With an empty keyword and an empty type, folders must still be left out of the
                // results.
                CollectionAssert.DoesNotContain(Names(w), "公共资料");
            }
        }

        // ---------------- 规则 ----------------

        static bool Access(webFiles w, object id) { return (bool)Session.Call(w, "CanAccessDir", id.ToString()); }
        /// <summary>
        /// Like Access, these call private methods of the window and pass the id as text, so
        /// numeric ids, "0" and "*inbox" all go the same way.
        /// </summary>
        static bool Leads(webFiles w, object id) { return (bool)Session.Call(w, "isLeaderOrParentLeader", id.ToString()); }
        static bool[] Power(webFiles w, object id) { return (bool[])Session.Call(w, "GetUserPower", id.ToString()); }

        [TestMethod]
        public void AccessLeaderAndPowerRulesFollowRoleLeaderAndList()
        {
            // 研发项目(2, 负责人李强) 下的保密文件夹，只列王芳
            int inner = Add("内部", 2, dir: true, prot: true, acl: Session.Staff2);
            // 名单上只有一个编号更长、以王芳的编号开头的人
            int other = Add("他组", 1, dir: true, prot: true, acl: Session.Staff2 + "1");
            using (webFiles w = Session.Open(Session.Admin))
            {
                // The administrator reaches and leads folder 4 and the inner folder even though
                // neither lists it.
                Assert.IsTrue(Access(w, 4) && Access(w, inner) && Leads(w, 4));
            }
            using (webFiles w = Session.Open(Session.Staff1))
            {
                Assert.IsTrue(Leads(w, 2), "负责人");
                Assert.IsTrue(Leads(w, inner) && Access(w, inner), "上级负责人");
                // Folder 4 is another user's protected folder: the staff key neither leads nor
                // reaches it, and does not lead the root either.
                Assert.IsFalse(Leads(w, 4) || Leads(w, "0") || Access(w, 4), "他人的保密文件夹");
                Assert.IsTrue(Access(w, 1) && Access(w, "0") && Access(w, "*inbox"), "不保密的、根、收件箱");
                CollectionAssert.AreEqual(new[] { true, true, true, true }, Power(w, 2));
                // Leading folder 2 gives all four rights there, but none at the root "0".
                CollectionAssert.AreEqual(new[] { false, false, false, false }, Power(w, "0"));
            }
            using (webFiles w = Session.Open(Session.Staff2))
            {
                Assert.IsTrue(Access(w, inner) && !Leads(w, inner), "列在名单上");
                // Access to folder 2 is refused, and the ACL entry that only starts with this
                // serial must not grant access to the other folder.
                Assert.IsFalse(Access(w, 2) || Access(w, other));
                CollectionAssert.AreEqual(new[] { false, false, false, false }, Power(w, inner));
            }
        }

        [TestMethod]
        public void ProtectedItemsRefuseStaffWithoutPasteDeleteOrRenameRight()
        {
            // 公共资料下的保密文件夹，名单上只有李强（不是负责人，库里没给他权限）
            int box = Add("机密", 1, dir: true, prot: true, acl: Session.Staff1), moved = Add("待移.txt", 1);
            // Both children are protected, so the staff key on the box's list but without power
            // rows may neither delete nor rename them.
            int file = Add("方案.txt", box, prot: true), dir = Add("草稿", box, dir: true, prot: true);
            using (webFiles w = Session.Open(Session.Staff1))
            using (var modal = new ModalHelper { Result = DialogResult.Yes })
            {
                Session.Select(w, Root + "\\公共资料");
                Rows(w, "待移.txt");
                Session.Click(w, "剪切ToolStripMenuItem_Click");
                Session.Select(w, Root + "\\公共资料\\机密");
                Session.Click(w, "粘贴ToolStripMenuItem_Click");
                Rows(w, "草稿", "方案.txt");
                Session.Click(w, "删除ToolStripMenuItem_Click");
                Rows(w, "方案.txt");
                Session.Click(w, "重命名ToolStripMenuItem_Click");
                // The paste is refused, the delete is confirmed and then refused with both names
                // listed, and the rename is refused; the asserts below check that nothing changed.
                CollectionAssert.AreEqual(new[] { "对不起！您无权在该文件夹上传文件！", "真的要删除选中的文件吗?",
                    "对不起！您无权删除文件夹 草稿；文件 方案.txt！", "对不起！您无权重命名该文件！" }, modal.Messages);
            }
            Assert.AreEqual("1", Share(moved)["PARENT_ID"]);
            Assert.AreEqual("方案.txt", Share(file)["FILENAME"]);
            Assert.IsNotNull(Share(dir));
        }

        [TestMethod]
        public void FolderPropertiesOpenInTheModeTheUserIsEntitledTo()
        {
            // Each opened properties form adds its tab count and the names in its user list, then
            // is cancelled.
            var seen = new List<string>();
            Func<Form, bool> look = f =>
            {
                if (!(f is Form_DirProperty)) return false;
                seen.Add(Session.Get<TabControl>(f, "tabControl1").TabPages.Count + ":" + string.Join(",",
                    Session.Get<ListView>(f, "lv_UserList").Items.Cast<ListViewItem>().Select(i => i.Text)));
                Session.Click(f, "btn_Cancel_Click");
                return true;
            };
            using (webFiles w = Session.Open(Session.Staff1))
            using (var modal = new ModalHelper { Answer = look })
            {
                // 上级（研发项目）的负责人：安全页，可选的用户是上级的名单
                Session.Select(w, Root + "\\研发项目");
                // Leading the parent opens two tabs listing the parent's users; the first entry of
                // seen expects exactly that.
                Rows(w, "设计文档");
                Session.Click(w, "属性ToolStripMenuItem_Click");
            }
            using (webFiles w = Session.Open(Session.Staff2))
            using (var modal = new ModalHelper { Answer = look })
            {
                Rows(w, "公共资料");
                // The staff key gets the single-tab form with no users for 公共资料, and for 研发项目 it
                // gets a refusal instead of a form.
                Session.Click(w, "属性ToolStripMenuItem_Click");
                Rows(w, "研发项目");
                Session.Click(w, "属性ToolStripMenuItem_Click");
                Assert.AreEqual("对不起，您没有操作该文件夹的权限", modal.Messages.Last());
            }
            CollectionAssert.AreEqual(new[] { "2:HY001,HY002", "1:" }, seen);
        }

        [TestMethod]
        public void InvalidCharactersAreFound()
        {
            // The same check runs on the main window and on a properties form built directly,
            // without showing it.
            using (webFiles w = Session.Open(Session.Admin))
            using (var dir = new Form_DirProperty(new[] { "a", "b", "c", "d", "", "1" }, true))
            {
                // 主窗口的检查与文件夹属性对话框（安全页改名时用）的检查
                foreach (object form in new object[] { w, dir })
                {
                    // Each of the nine characters must be flagged, while spaces, parentheses,
                    // digits and underscores must pass.
                    foreach (char c in "\\\"'*?/:|<>")
                        Assert.IsTrue((bool)Session.Call(form, "CheckInvalidChar", "报告" + c + ".txt"), c.ToString());
                    Assert.IsFalse((bool)Session.Call(form, "CheckInvalidChar", "报告 (第1版)_终稿.txt"));
                }
            }
        }
    }
}
