// 管理员的工作：人事管理（部门的添加、修改、删除，人员信息保存，公司名称修改），帮助 ▸ 网盘信息，帮助 ▸ 网盘日志。
// 每个测试后把库还原为测试前的样子，并还原 E盾替身的环境变量。
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Store = companyService.Store;

namespace userwebfiles.Tests
{
    [TestClass]
    public class AdminTests
    {
        /// <summary>
        /// Snapshot of the whole store as Keep loaded it. Restore saves it back, which also removes
        /// every row a test added, such as the log rows from AddLogs. If no store file existed yet,
        /// the snapshot is the empty schema, and that is what gets written.
        /// </summary>
        DataSet saved;
        /// <summary>
        /// These hold the previous values and may be null. Setting null back in Restore removes the
        /// variable rather than leaving an empty one.
        /// </summary>
        string ekey, pin;

        [TestInitialize]
        public void Keep()
        {
            saved = Store.Load();
            ekey = Environment.GetEnvironmentVariable("EKEY_UKSN");
            pin = Environment.GetEnvironmentVariable("EKEY_PIN");
        }

        [TestCleanup]
        public void Restore()
        {
            Store.Save(saved);
            Environment.SetEnvironmentVariable("EKEY_UKSN", ekey);
            Environment.SetEnvironmentVariable("EKEY_PIN", pin);
        }

        /// <summary>某类窗体弹出时的应答</summary>
        internal static Tuple<Type, Action<Form>> On<T>(Action<T> a) where T : Form
        {
            // The key is the form's exact runtime type, because Run compares it with GetType by
            // equality. A subclass of T is therefore not answered by this entry, and the cast to T
            // only runs after that match.
            return Tuple.Create(typeof(T), (Action<Form>)(f => a((T)f)));
        }

        /// <summary>
        /// 以 handler 启动 target 上的一项工作，弹出的窗体按类型交给 answers（同类有几个应答时依次用，最后一个一直用），
        /// 消息框点确定；返回所见的消息与窗体标题。应答经 BeginInvoke 在窗体的模态循环里运行，不在计时器的 Tick 里
        /// （Mono 的计时器在 Tick 未返回时不再触发，应答中再弹出的窗体就没人应答了）。
        /// </summary>
        internal static List<string> Run(object target, string handler, params Tuple<Type, Action<Form>>[] answers)
        {
            // A copy of the caller's answers, so removing used entries never changes the caller's
            // array.
            var list = answers.ToList();
            // Only the first exception from any answer is kept; the ?? drops later ones.
            Exception error = null;
            using (var modal = new ModalHelper())
            {
                modal.Answer = f =>
                {
                    var mine = list.Where(x => x.Item1 == f.GetType()).ToList();
                    // No entry for this form type: returning false leaves the form to
                    // ModalHelper's own handling.
                    if (mine.Count == 0) return false;
                    // `mine` is a local snapshot, so `mine[0]` is still the entry just removed
                    // from `list`. Example with answers A, B, C of one type: successive popups get
                    // A, B, C, then C for every popup after that.
                    if (mine.Count > 1) list.Remove(mine[0]);
                    f.BeginInvoke((Action)(() =>
                    {
                        // A failing answer closes its form. Otherwise the modal loop it runs in
                        // would keep waiting, and the Click below would never return.
                        try { mine[0].Item2(f); }
                        catch (Exception e) { error = error ?? e; f.Close(); }
                    }));
                    return true;
                };
                Session.Click(target, handler);
                // The error is checked only after the whole click has returned. An exception from
                // any nested answer therefore surfaces here as a test failure, not inside a form's
                // message loop.
                if (error != null) throw error;
                return modal.Messages;
            }
        }

        static void Fill(Form f, string box, string text)
        {
            Session.Get<TextBox>(f, box).Text = text;
        }

        static void Key(string uksn, string password)
        {
            // A null uksn removes EKEY_UKSN. The second department test uses this as "no key
            // inserted".
            Environment.SetEnvironmentVariable("EKEY_UKSN", uksn);
            Environment.SetEnvironmentVariable("EKEY_PIN", password);
        }

        /// <summary>在部门表格里选中名为 name 的部门</summary>
        static void Pick(Form_Department f, string name)
        {
            DataGridView g = Session.Get<DataGridView>(f, "dgv_depart");
            // Matches by the cell value in column 0, so it works whatever the grid's sort order.
            // First throws if no row has that name.
            g.CurrentCell = g.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == name).Cells[0];
        }

        static string[] Departments(DataSet ds)
        {
            // Gives "name|remark" in table row order. A null remark is a DBNull whose string form
            // is empty, so a department with no remark gives "name|".
            return ds.Tables[Store.Department].Rows.Cast<DataRow>().Select(r => r[0] + "|" + r[2]).ToArray();
        }

        static DataRow Person(string uksn)
        {
            // Reloads the store file on every call, so it sees what the server saved. Find uses
            // the primary key (column 0, the EKEY number) and gives null for an unknown uksn.
            return Store.Load().Tables[Store.Person].Rows.Find(uksn);
        }

        static string DiskName()
        {
            // The cast to string throws if DISK_NAME is null in the store.
            return (string)Store.Load().Tables[Store.Company].Rows.Find(Session.Company)["DISK_NAME"];
        }

        [TestMethod]
        public void DepartmentsAreAddedRenamedWithTheirStaffAndDeleted()
        {
            Key(Session.Admin, "8888");
            using (webFiles w = Session.Open(Session.Admin))
            {
                string[] afterAdd = null;
                object staffDepartment = null;
                // The answer list covers every dialog in the chain. The personnel button opens
                // Form_TotalManager. Its department button opens Form_Department. Each toolbar
                // button there raises the key forms and its own add, modify or delete dialog, all
                // answered by the entries below.
                List<string> seen = Run(w, "tsbt_personnel_Click",
                    On<Form_TotalManager>(f =>
                    {
                        Session.Click(f, "gb_department_Click");
                        DataGridView g = Session.Get<DataGridView>(f, "dgv_person");
                        // This is read only after gb_department_Click has returned, that is after
                        // all department edits. The staff grid should therefore already show the
                        // renamed department.
                        staffDepartment = g.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == Session.Staff1).Cells[5].Value;
                        f.Close();
                    }),
                    On<Form_Department>(f =>
                    {
                        Session.Click(f, "tsb_newdepart_Click");
                        // Read from disk straight after the add. It shows the new department
                        // appended after the seeded rows.
                        afterAdd = Departments(Store.Load());
                        // 按名称排过序，表格的行序不再是部门表的行序
                        DataGridView g = Session.Get<DataGridView>(f, "dgv_depart");
                        // Descending sort by name puts grid rows in a different order from the
                        // table. Pick and the modify/delete handlers must then find the department
                        // by value, not by row index.
                        g.Sort(g.Columns[0], System.ComponentModel.ListSortDirection.Descending);
                        Pick(f, "研发部");
                        Session.Click(f, "tsb_modify_Click");
                        Pick(f, "财务部");
                        Session.Click(f, "tsb_delete_Click");
                        Session.Click(f, "tsb_return_Click");
                    }),
                    On<Form_TwoKey1>(f => { Fill(f, "textBox1", "8888"); Session.Click(f, "gb_ok_Click"); }),
                    On<Form_TwoKey2>(f => { Fill(f, "textBox1", "8888"); Session.Click(f, "gb_ok_Click"); }),
                    On<Form_AddDepartment>(f => { Fill(f, "textBox1", "财务部"); Fill(f, "textBox2", "财务核算"); Session.Click(f, "gb_newdepart_Click"); }),
                    On<Form_ModifyDepartment>(f => { Fill(f, "textBox1", "研发中心"); Fill(f, "textBox2", "产品与平台"); Session.Click(f, "gb_modify_Click"); }),
                    On<Form_DeleteDepartment>(f => Session.Click(f, "gb_ok_Click")));

                // Table row order, with the added department last. The seeded departments other
                // than the first department picked have empty remarks.
                CollectionAssert.AreEqual(new[] { "行政部|", "研发部|产品研发", "市场部|", "财务部|财务核算" }, afterAdd);
                // Renaming keeps the row in place, and deleting removes the department that was
                // added.
                CollectionAssert.AreEqual(new[] { "行政部|", "研发中心|产品与平台", "市场部|" }, Departments(Store.Load()));
                DataRow staff = Person(Session.Staff1);
                // The staff member's department follows the rename. The unchanged gender checks
                // that the rest of the row survives the update.
                Assert.AreEqual("研发中心", staff["部门名称"]);
                Assert.AreEqual("男", staff["员工性别"]);
                Assert.AreEqual("研发中心", staffDepartment);
                // 两把管理 E盾 只在第一次验证
                Assert.AreEqual(1, seen.Count(m => m == "管理E盾验证（一）"));
                CollectionAssert.IsSubsetOf(new[] { "添加成功", "修改成功", "删除成功" }, seen);
            }
        }

        [TestMethod]
        public void DepartmentChangesAreRefusedWithoutBothKeysForDuplicatesAndWhileStaffed()
        {
            using (webFiles w = Session.Open(Session.Admin))
            {
                // The key variable is removed, so the first attempt at the first key form must
                // report that no key is inserted.
                Key(null, "8888");
                List<string> seen = Run(w, "tsbt_personnel_Click",
                    On<Form_TotalManager>(f => { Session.Click(f, "gb_department_Click"); f.Close(); }),
                    On<Form_Department>(f =>
                    {
                        // 没有选中的部门：修改、删除什么也不做
                        Session.Get<DataGridView>(f, "dgv_depart").CurrentCell = null;
                        // With CurrentCell cleared, modify and delete raise no dialog at all. No
                        // answer is used, and no key form is shown for them.
                        Session.Click(f, "tsb_modify_Click");
                        Session.Click(f, "tsb_delete_Click");
                        Pick(f, "研发部");
                        // The first modify walks through the four first-key answers in order: no
                        // key, wrong PIN, cancel, then correct. The second modify then reaches the
                        // rename dialog, which tries to take an existing name.
                        Session.Click(f, "tsb_modify_Click");
                        Session.Click(f, "tsb_modify_Click");
                        Pick(f, "市场部");
                        // The target department still has staff, so deletion must be refused after
                        // the confirmation.
                        Session.Click(f, "tsb_delete_Click");
                        f.Close();
                    }),
                    // 未插 E盾；插上后口令错；取消；再来一次口令对
                    On<Form_TwoKey1>(f => { Fill(f, "textBox1", "8888"); Session.Click(f, "gb_ok_Click"); }),
                    On<Form_TwoKey1>(f => { Key(Session.Admin, "8888"); Fill(f, "textBox1", "1111"); Session.Click(f, "gb_ok_Click"); }),
                    On<Form_TwoKey1>(f => Session.Click(f, "gb_cancer_Click")),
                    On<Form_TwoKey1>(f => { Fill(f, "textBox1", "8888"); Session.Click(f, "gb_ok_Click"); }),
                    On<Form_TwoKey2>(f => { Fill(f, "textBox1", "8888"); Session.Click(f, "gb_ok_Click"); }),
                    On<Form_ModifyDepartment>(f => { Fill(f, "textBox1", "市场部"); Session.Click(f, "gb_modify_Click"); }),
                    On<Form_DeleteDepartment>(f => Session.Click(f, "gb_ok_Click")));

                CollectionAssert.IsSubsetOf(new[] { "请插入管理E盾！", "E盾密码错误，请重新输入", "该部门已经存在",
                    "对不起，该部门不能删除，请先删除该部门人员信息" }, seen);
                Assert.IsFalse(seen.Contains("修改成功") || seen.Contains("删除成功"));
                // Four showings of the first key form for the attempts above. The second key form
                // is shown only once, after the first key finally passed.
                Assert.AreEqual(4, seen.Count(m => m == "管理E盾验证（一）"));
                Assert.AreEqual(1, seen.Count(m => m == "管理E盾验证（二）"));
                // Nothing reached the store: department names and remarks match the snapshot taken
                // before the test.
                CollectionAssert.AreEqual(Departments(saved), Departments(Store.Load()));
            }
            // 服务器连不上：部门窗体空着，已验证过 E盾也添加、修改、删除不了什么
            string url = Program.Url;
            // Port 1 on localhost, so every server call from the department form fails.
            Program.Url = "localhost:1/";
            try
            {
                using (var f = new Form_Department(true))
                {
                    // Show runs under its own ModalHelper so any popup during loading is answered.
                    // That helper is disposed before the Runs below install theirs.
                    using (new ModalHelper()) f.Show();
                    List<string> seen = Run(f, "tsb_newdepart_Click", On<Form_AddDepartment>(a => { Fill(a, "textBox1", "财务部"); Session.Click(a, "gb_newdepart_Click"); }));
                    seen.AddRange(Run(f, "tsb_modify_Click"));
                    seen.AddRange(Run(f, "tsb_delete_Click"));
                    // Zero messages means no success, refusal or error box appeared for any of the
                    // three buttons.
                    Assert.AreEqual(0, seen.Count);
                }
            }
            finally
            {
                // Restored in finally so later tests reach the server even if an assertion above
                // failed.
                Program.Url = url;
            }
        }

        [TestMethod]
        public void StaffListEditIsSaved()
        {
            using (webFiles w = Session.Open(Session.Admin))
            {
                List<string> seen = Run(w, "tsbt_personnel_Click", On<Form_TotalManager>(f =>
                {
                    DataGridView g = Session.Get<DataGridView>(f, "dgv_person");
                    // Cell 7 is the phone column, and the row is found by EKEY number in cell 0.
                    g.CurrentCell = g.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == Session.Staff2).Cells[7];
                    // The new text is typed into the editing control without ending the edit. The
                    // assertion below then shows that saving picks up a pending edit.
                    g.BeginEdit(true);
                    g.EditingControl.Text = "010-81239999";
                    Session.Click(f, "gb_save_Click");
                    f.Close();
                }));
                CollectionAssert.Contains(seen, "人员信息保存成功");
                Assert.AreEqual("010-81239999", Person(Session.Staff2)["员工电话"]);
                // The department column is untouched by saving a phone change.
                Assert.AreEqual("市场部", Person(Session.Staff2)["部门名称"]);
            }
        }

        [TestMethod]
        public void CompanyRenameRenamesTheDiskAndTreeRoot()
        {
            using (webFiles w = Session.Open(Session.Admin))
            {
                Run(w, "tsbt_personnel_Click",
                    On<Form_TotalManager>(f => { Session.Click(f, "gb_company_Click"); f.Close(); }),
                    On<Form_NewCompanyName>(f => { Fill(f, "textBox2", "华远集团网盘"); Session.Click(f, "glassButton1_Click"); }));
                // The rename must reach three places: the company row's DISK_NAME,
                // Program.NetDiskInfos[0] and the text of the tree root.
                Assert.AreEqual("华远集团网盘", DiskName());
                Assert.AreEqual("华远集团网盘", Program.NetDiskInfos[0]);
                Assert.AreEqual("华远集团网盘", Session.Get<TreeView>(w, "fileTreeView").Nodes[0].Text);
            }
        }

        [TestMethod]
        public void NetDiskInfoShowsCapacityAndAdminRenamesTheDisk()
        {
            using (webFiles w = Session.Open(Session.Admin))
            {
                string[] shown = null;
                // A subfolder is selected first, so the checks below can see that the refresh
                // after renaming returns to it.
                Session.Select(w, "华远科技网盘\\研发项目");
                Run(w, "网盘信息ToolStripMenuItem_Click",
                    On<Form_NetDiskInfo>(f =>
                    {
                        shown = new[] { "tb_name", "tb_capacity", "tb_remain" }.Select(t => Session.Get<TextBox>(f, t).Text).ToArray();
                        Session.Click(f, "gb_modify_Click");
                        shown = shown.Concat(new[] { Session.Get<TextBox>(f, "tb_name").Text }).ToArray();
                        Session.Click(f, "gb_ok_Click");
                    }),
                    On<Form_NewCompanyName>(f => { Fill(f, "textBox2", "华远云盘"); Session.Click(f, "glassButton1_Click"); }));
                // Name, capacity and remaining space before renaming, then the name box after the
                // rename dialog closed. Capacity and remaining space are equal because the disk
                // holds no files.
                CollectionAssert.AreEqual(new[] { "华远科技网盘", "5.00 G", "5.00 G", "华远云盘" }, shown);
                Assert.AreEqual("华远云盘", DiskName());
                Assert.AreEqual("华远云盘", Program.NetDiskInfos[0]);
                Assert.AreEqual("华远云盘", Session.Get<TreeView>(w, "fileTreeView").Nodes[0].Text);
                // 刷新回到改名后的同一个文件夹，文件列表照常画
                Assert.AreEqual("华远云盘\\研发项目", Session.Get<TreeView>(w, "fileTreeView").SelectedNode.FullPath);
                Session.Paint(Session.Get<DataGridView>(w, "dgv_FileList"));
            }
            // 普通用户看不到 修改名称
            using (webFiles w = Session.Open(Session.Staff1))
            {
                bool? canModify = null;
                // A staff user opens the same dialog; the modify button must be hidden.
                Run(w, "网盘信息ToolStripMenuItem_Click", On<Form_NetDiskInfo>(f =>
                {
                    canModify = Session.Get<Control>(f, "gb_modify").Visible;
                    f.Close();
                }));
                Assert.AreEqual(false, canModify);
            }
        }

        /// <summary>帮助 ▸ 网盘日志。Form_Log 以 GetiCofferInfo 判断管理员，它只对已购买的公司作答：测试在打开时临时设为已购买</summary>
        static List<string> Log(webFiles w, Action<Form_Log> script)
        {
            // Sets the company as bought with payment due in 30 days, so GetiCofferInfo answers
            // while Form_Log loads.
            Store.SetLicence(Session.Company, true, DateTime.Today.AddDays(30));
            try
            {
                // The script runs inside the Form_Log answer, and the form is closed afterwards so
                // Run can return.
                return Run(w, "网盘日志ToolStripMenuItem_Click", On<Form_Log>(f => { script(f); f.Close(); }));
            }
            finally
            {
                // This always writes "not bought, unpaid", whatever the licence was before.
                // TestCleanup later overwrites the store with the snapshot in any case.
                Store.SetLicence(Session.Company, false, null);
            }
        }

        /// <summary>库里加几条日志：李强两天前下载、王芳十天前上传、王芳一小时前下载，另有别的公司一条</summary>
        static void AddLogs()
        {
            DataSet ds = Store.Load();
            DateTime now = DateTime.Now;
            // Removes the sub-second ticks; for example 12:00:05.734 becomes 12:00:05. Stored and
            // compared times then hold whole seconds only.
            now = now.AddTicks(-(now.Ticks % TimeSpan.TicksPerSecond));
            DataTable log = ds.Tables[Store.Log];
            // Values follow the log table's column order: operator uksn, name, time, action,
            // object, remark, company.
            log.Rows.Add(Session.Staff1, "李强", now.AddDays(-2), "下载文件", "需求.doc", "华远科技网盘\\研发项目", Session.Company);
            log.Rows.Add(Session.Staff2, "王芳", now.AddDays(-10), "上传文件", "报价.xls", "华远科技网盘\\市场资料", Session.Company);
            log.Rows.Add(Session.Staff2, "王芳", now.AddHours(-1), "下载文件", "报价.xls", "华远科技网盘\\市场资料", Session.Company);
            // A row of another company. Clearing and deleting must leave it alone, as the last
            // assertion of the first log test checks.
            log.Rows.Add("UK0100", "赵六", now.AddHours(-2), "下载文件", "x.doc", "", "其他公司");
            Store.Save(ds);
        }

        /// <summary>库里公司的日志（姓名|类型），where 为空则全部</summary>
        static string[] StoredLogs(Func<DataRow, bool> where = null)
        {
            // Both this and Shown sort their "name|action" strings with the same default comparer.
            // The comparisons are therefore independent of the grid's row order.
            return Store.Load().Tables[Store.Log].Rows.Cast<DataRow>()
                .Where(r => (string)r["COMPANY_NAME"] == Session.Company && (where == null || where(r)))
                .Select(r => r["OPERATOR_NAME"] + "|" + r["ACTION"]).OrderBy(x => x).ToArray();
        }

        /// <summary>日志表格里看得到的行（姓名|类型）</summary>
        static string[] Shown(Form_Log f)
        {
            // Cell 1 is the operator name and cell 3 the action in the log grid.
            return Session.Get<DataGridView>(f, "dgv_Logtable").Rows.Cast<DataGridViewRow>()
                .Select(r => r.Cells[1].Value + "|" + r.Cells[3].Value).OrderBy(x => x).ToArray();
        }

        static void Choose(Form_Log f, string combo, string item)
        {
            ToolStripComboBox c = Session.Get<ToolStripComboBox>(f, combo);
            // An item not in the list gives IndexOf −1, which clears the selection instead of
            // failing.
            c.SelectedIndex = c.Items.IndexOf(item);
        }

        [TestMethod]
        public void LogIsViewedFilteredAndRowsDeletedAndCleared()
        {
            AddLogs();
            using (webFiles w = Session.Open(Session.Admin))
            {
                // `recent` uses its own clock reading, before the form opens. The rows are one
                // hour and two days old, so the three-day cut-off splits them the same way in both
                // places.
                string[] all = StoredLogs(), recent = StoredLogs(r => (DateTime)r["OPERATE_TIME"] > DateTime.Now.AddDays(-3));
                var seen = new List<string[]>();
                List<string> messages = Log(w, f =>
                {
                    seen.Add(Shown(f));
                    Choose(f, "tscb_UKSN", "王芳");
                    seen.Add(Shown(f));
                    Choose(f, "tscb_UKSN", "全部");
                    Choose(f, "tscb_OperateTime", "过去三天内");
                    seen.Add(Shown(f));
                    Choose(f, "tscb_OperateTime", "全部");
                    Choose(f, "tsbt_OperateType", "下载文件");
                    seen.Add(Shown(f));
                    DataGridView g = Session.Get<DataGridView>(f, "dgv_Logtable");
                    // Selects the first staff member's download row, the only download of theirs.
                    g.CurrentCell = g.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[1].Value == "李强").Cells[0];
                    Session.Click(f, "删除ToolStripMenuItem_Click");
                    seen.Add(Shown(f));
                    seen.Add(StoredLogs());
                    Choose(f, "tsbt_OperateType", "全部");
                    Choose(f, "tscb_UKSN", "王芳");
                    // With all types shown and the second staff member picked, clearing removes
                    // that user's upload and download rows and leaves the grid empty.
                    Session.Click(f, "清空历史操作ToolStripMenuItem_Click");
                    seen.Add(Shown(f));
                });
                CollectionAssert.IsSubsetOf(new[] { "确定要删除该记录？", "确定要清空这些记录？" }, messages);
                CollectionAssert.AreEqual(all, seen[0]);
                CollectionAssert.AreEqual(new[] { "王芳|上传文件", "王芳|下载文件" }, seen[1]);
                CollectionAssert.AreEqual(recent, seen[2]);
                CollectionAssert.DoesNotContain(seen[2], "王芳|上传文件");
                CollectionAssert.AreEqual(new[] { "李强|下载文件", "王芳|下载文件" }, seen[3]);
                CollectionAssert.AreEqual(new[] { "王芳|下载文件" }, seen[4]);
                CollectionAssert.AreEqual(all.Where(x => x != "李强|下载文件").ToArray(), seen[5]);
                Assert.AreEqual(0, seen[6].Length);
                // The store keeps only what neither the delete nor the clear touched: the second
                // staff member's rows and the deleted download are gone.
                CollectionAssert.AreEqual(all.Where(x => !x.StartsWith("李强|下载") && !x.StartsWith("王芳")).ToArray(), StoredLogs());
                // The other company's row is still there after the clear.
                Assert.AreEqual(1, Store.Load().Tables[Store.Log].Select("COMPANY_NAME='其他公司'").Length);
            }
        }

        [TestMethod]
        public void LogFiltersCombineAndNonAdminSeesOwnRowsOnly()
        {
            AddLogs();
            using (webFiles w = Session.Open(Session.Admin))
            {
                string[] all = StoredLogs();
                var seen = new List<string[]>();
                object filter = "";
                Log(w, f =>
                {
                    Choose(f, "tscb_UKSN", "王芳");
                    Choose(f, "tsbt_OperateType", "下载文件");
                    seen.Add(Shown(f));
                    // The upload is ten days old, so "past three days" combined with "upload"
                    // shows nothing (seen[1]).
                    Choose(f, "tscb_OperateTime", "过去三天内");
                    Choose(f, "tsbt_OperateType", "上传文件");
                    seen.Add(Shown(f));
                    Choose(f, "tscb_OperateTime", "全部");
                    seen.Add(Shown(f));
                    Choose(f, "tscb_UKSN", "全部");
                    Choose(f, "tsbt_OperateType", "全部");
                    seen.Add(Shown(f));
                    // Once every combo is back to "all", the view's RowFilter must be the empty
                    // string.
                    filter = Session.Get<DataSet>(f, "Log_set").Tables[0].DefaultView.RowFilter;
                    Func<string[], object> set = slots => Session.Call(f, "SetFilter", (object)slots);
                    // SetFilter joins the non-empty slots with " and ", skipping null and empty
                    // ones: {"", null, "C"} gives "C", and three nulls give "".
                    seen.Add(new[] { (string)set(new[] { "A", "B", "C" }), (string)set(new[] { "", null, "C" }), (string)set(new[] { "A", "", null }), (string)set(new string[3]) });
                });
                CollectionAssert.AreEqual(new[] { "王芳|下载文件" }, seen[0]);
                Assert.AreEqual(0, seen[1].Length);
                CollectionAssert.AreEqual(new[] { "王芳|上传文件" }, seen[2]);
                CollectionAssert.AreEqual(all, seen[3]);
                Assert.AreEqual("", filter);
                CollectionAssert.AreEqual(new[] { "A and B and C", "C", "A", "" }, seen[4]);
            }
            // 普通用户只看到自己的日志，没有用户名筛选
            using (webFiles w = Session.Open(Session.Staff2))
            {
                string[] shown = null;
                bool userPicker = true;
                // A staff user sees only rows with their own uksn, and the user picker is hidden.
                Log(w, f => { shown = Shown(f); userPicker = Session.Get<ToolStripComboBox>(f, "tscb_UKSN").Visible; });
                CollectionAssert.AreEqual(StoredLogs(r => (string)r["OPERATOR_UKSN"] == Session.Staff2), shown);
                Assert.IsFalse(userPicker);
            }
        }
    }
}
