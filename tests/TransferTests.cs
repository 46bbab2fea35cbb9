// 传输：复制粘贴上传（加密）与下载（解密）、拖放下载、剪切传输、不解密下载、本地加密解密、排队、传输列表的暂停继续删除与保存。
// 本地文件只放在 /mnt/c/tests2 下（我的电脑 → /mnt/c → tests2）。
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Store = companyService.Store;

namespace userwebfiles.Tests
{
    /// <summary>
    /// Checks the main window's transfers by running its copy, cut, paste, drag and menu handlers
    /// through Session against seeded random files in a local test folder, then comparing stored,
    /// downloaded and decrypted bytes with the originals. Clean runs before and after every test,
    /// so each one starts with an empty test folder and no saved transfer list for Admin. Most
    /// tests upload with CopyPaste, wait in WaitDone until the transfer table is empty, then
    /// download or act on the stored row found by Stored. Stored content is checked with Decrypt,
    /// which treats the store as independently padded blocks: each 131072-byte plain block becomes
    /// 131088 bytes. A ModalHelper that answers Yes records every message shown, and tests compare
    /// those messages in order.
    /// </summary>
    [TestClass]
    public class TransferTests
    {
        /// <summary>
        /// LocalNode is the tree path to Dir under the local computer node, and Public is a store
        /// folder; both are passed to Session.Select.
        /// </summary>
        const string Dir = "/mnt/c/tests2", LocalNode = "我的电脑\\/mnt/c\\tests2", Public = "华远科技网盘\\公共资料";

        [TestInitialize]
        public void Clean()
        {
            if (Directory.Exists(Dir)) Directory.Delete(Dir, true);
            Directory.CreateDirectory(Dir);
            // Removes Admin's saved transfer list so paused downloads from a previous test do not
            // reappear in a newly opened window.
            File.Delete(Xml(Session.Admin));
        }

        [TestCleanup]
        public void CleanUp() { Clean(); }

        /// <summary>
        /// The per-user saved transfer list lives in the test host's startup directory.
        /// </summary>
        static string Xml(string uksn) { return Path.Combine(Application.StartupPath, uksn + ".xml"); }

        static byte[] Data(int length, int seed)
        {
            var b = new byte[length];
            // A fixed seed makes the bytes repeatable, and each test uses its own seed so its
            // files differ from other tests' files.
            new Random(seed).NextBytes(b);
            return b;
        }

        static string Put(string name, byte[] data)
        {
            File.WriteAllBytes(Path.Combine(Dir, name), data);
            return Path.Combine(Dir, name);
        }

        /// <summary>
        /// The DataTable behind the transfer list grid; a transfer has finished once its row is
        /// gone.
        /// </summary>
        static DataTable Tasks(webFiles w) { return Session.Get<DataSet>(w, "ds_TempSet").Tables["上传下载列表"]; }

        /// <summary>选中节点 path，再选中文件列表中名为 names 的行（本地列 0，网盘列 1）</summary>
        static void Pick(webFiles w, string path, params string[] names)
        {
            Session.Select(w, path);
            DataGridView grid = Session.Get<DataGridView>(w, "dgv_FileList");
            int col = path.StartsWith("我的电脑") ? 0 : 1;
            // Clears earlier selections so that only the named rows are acted on; with no names,
            // the call just selects the node.
            grid.ClearSelection();
            foreach (string n in names)
            {
                // Single fails the test when the name is missing or appears more than once in the
                // chosen column.
                DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[col].Value == n);
                row.Selected = true;
            }
        }

        /// <summary>在 from 选中 names，复制，到 to 粘贴</summary>
        static void CopyPaste(webFiles w, string from, string to, params string[] names)
        {
            Pick(w, from, names);
            Session.Click(w, "复制ToolStripMenuItem_Click");
            Session.Select(w, to);
            Session.Click(w, "粘贴ToolStripMenuItem_Click");
        }

        /// <summary>消息框一律答“是”</summary>
        static ModalHelper Yes() { return new ModalHelper { Result = DialogResult.Yes }; }

        /// <summary>等传输列表空了；完成后文件列表照常画</summary>
        static void WaitDone(webFiles w)
        {
            Session.WaitFor(() => Tasks(w).Rows.Count == 0);
            // Painting the file list after the transfers end makes a rendering error caused by the
            // finished transfers fail the test.
            Session.Paint(Session.Get<DataGridView>(w, "dgv_FileList"));
        }

        static DataRow Stored(string name, string parent = "1")
        {
            // Expects exactly one share row with that name under the parent; PARENT_ID "1" is the
            // default used for Public here.
            return Store.Load().Tables[Store.Share].Rows.Cast<DataRow>()
                .Single(r => (string)r["FILENAME"] == name && (string)r["PARENT_ID"] == parent);
        }

        /// <summary>
        /// A 16-byte MD5 digest of a fixed string, read with Encoding.Default, serves as both the
        /// AES key and the IV.
        /// </summary>
        static byte[] Key { get { return MD5.Create().ComputeHash(Encoding.Default.GetBytes("hy2024aeskey0001")); } }

        /// <summary>按 131088 字节的块，用公司密钥（密钥 = 初始向量）解密</summary>
        static byte[] Decrypt(byte[] stored)
        {
            var aes = new RijndaelManaged();
            var plain = new MemoryStream();
            // Each stored block carries its own padding, so every chunk is decrypted separately
            // with a new decryptor. Example: 300048 bytes split into 131088 + 131088 + 37872,
            // which decrypt to 131072 + 131072 + 37856 = 300000.
            for (int i = 0; i < stored.Length; i += Store.BlockSize)
            {
                // Math.Min limits the last chunk to the bytes that remain.
                byte[] p = aes.CreateDecryptor(Key, Key).TransformFinalBlock(stored, i, Math.Min(Store.BlockSize, stored.Length - i));
                plain.Write(p, 0, p.Length);
            }
            return plain.ToArray();
        }

        static byte[] StoredBytes(DataRow r) { return File.ReadAllBytes(Store.BlockFile((string)r["FILE_PATH"])); }

        [TestMethod]
        public void UploadByPasteStoresFileEncryptedWithCompanyKey()
        {
            // 300000 bytes is two full 131072-byte blocks plus 37856 bytes.
            byte[] data = Data(300000, 1);
            Put("t2上传.bin", data);
            using (webFiles w = Session.Open(Session.Admin))
            using (var modal = Yes())
            {
                CopyPaste(w, LocalNode, Public, "t2上传.bin");
                WaitDone(w);
                CollectionAssert.AreEqual(new[] { "确定要上传这1个文件吗?" }, modal.Messages);
                DataRow r = Stored("t2上传.bin");
                // FILE_SIZE is kept as a string; 131088 + 131088 + 37872 (37856 plus 16 bytes of
                // padding) = 300048.
                Assert.AreEqual("300048", r["FILE_SIZE"]);
                CollectionAssert.AreEqual(data, Decrypt(StoredBytes(r)));

                // Cleared so the second paste's messages are checked on their own.
                modal.Messages.Clear();
                CopyPaste(w, LocalNode, Public, "t2上传.bin");
                CollectionAssert.AreEqual(new[] { "文件 t2上传.bin 已存在，请重新选择路径或删除已有文件" }, modal.Messages);
                // A duplicate name is refused before any transfer row is added.
                Assert.AreEqual(0, Tasks(w).Rows.Count);
            }
        }

        [TestMethod]
        public void DownloadByPasteDecryptsIntoLocalFolder()
        {
            byte[] data = Data(300000, 2);
            Put("t2下载.bin", data);
            Directory.CreateDirectory(Dir + "/down");
            using (webFiles w = Session.Open(Session.Admin))
            using (var modal = Yes())
            {
                // 传输列表绑定在表格上：它的行只在界面线程上改
                int ui = Thread.CurrentThread.ManagedThreadId, changes = 0, elsewhere = 0;
                // Counts column changes by thread; changes from other threads go through
                // Interlocked, and the assertions below require every change to happen on the UI
                // thread.
                Tasks(w).ColumnChanged += (s, e) => { if (Thread.CurrentThread.ManagedThreadId == ui) changes++; else Interlocked.Increment(ref elsewhere); };
                CopyPaste(w, LocalNode, Public, "t2下载.bin");
                WaitDone(w);
                modal.Messages.Clear();
                CopyPaste(w, Public, LocalNode + "\\down", "t2下载.bin");
                WaitDone(w);
                Assert.AreEqual(0, elsewhere);
                Assert.IsTrue(changes > 0);
                CollectionAssert.AreEqual(new[] { "确定要下载这1个文件吗?" }, modal.Messages);
                CollectionAssert.AreEqual(data, File.ReadAllBytes(Dir + "/down/t2下载.bin"));
                // The download is logged with the source folder path in REMARK.
                Assert.IsTrue(Store.Load().Tables[Store.Log].Rows.Cast<DataRow>()
                    .Any(r => (string)r["ACTION"] == "下载文件" && (string)r["OBJECT_NAME"] == "t2下载.bin" && (string)r["REMARK"] == Public));

                // 覆盖已有的（更长的）本地文件
                File.WriteAllBytes(Dir + "/down/t2下载.bin", Data(300100, 9));
                // The existing local file is 300100 bytes, longer than the download.
                modal.Messages.Clear();
                CopyPaste(w, Public, LocalNode + "\\down", "t2下载.bin");
                WaitDone(w);
                CollectionAssert.AreEqual(new[] { "确定要下载这1个文件吗?", "文件 t2下载.bin 已存在，是否覆盖已有文件？" }, modal.Messages);
                // A length of 300000 shows the longer file was truncated, not just overwritten at
                // its start.
                Assert.AreEqual(300000, new FileInfo(Dir + "/down/t2下载.bin").Length);
                CollectionAssert.AreEqual(data, File.ReadAllBytes(Dir + "/down/t2下载.bin"));
            }
        }

        [TestMethod]
        public void DraggingProtectedFileOntoLocalFolderDownloadsIt()
        {
            byte[] data = Data(1000, 4);
            Put("t2拖动.bin", data);
            Directory.CreateDirectory(Dir + "/drag");
            using (webFiles w = Session.Open(Session.Admin))
            using (var modal = Yes())
            {
                CopyPaste(w, LocalNode, Public, "t2拖动.bin");
                WaitDone(w);
                DataSet ds = Store.Load();
                // Marks the stored file as protected directly in the store; the refresh below
                // reloads the list so the window sees the change.
                ds.Tables[Store.Share].Rows.Cast<DataRow>().Single(r => (string)r["FILENAME"] == "t2拖动.bin")["PROTECTED"] = true;
                Store.Save(ds);
                // Selects the folder node without selecting any row, so the refresh acts on that
                // folder.
                Pick(w, Public);
                Session.Click(w, "刷新toolStripMenuItem_Click");
                TreeNode target = Session.Select(w, LocalNode + "\\drag");
                Pick(w, Public, "t2拖动.bin");
                DataGridView grid = Session.Get<DataGridView>(w, "dgv_FileList");
                DataGridViewRow row = grid.SelectedRows[0];
                Rectangle cell = grid.GetRowDisplayRectangle(row.Index, false);
                // A left-button press 60 pixels into the selected row's rectangle, through the
                // private MouseDown handler.
                Session.Call(w, "dgv_FileList_MouseDown", grid, new MouseEventArgs(MouseButtons.Left, 1, cell.X + 60, cell.Y + 5, 0));
                // 经过网盘根节点（顶层），到另一顶层节点之下的本地文件夹上松开
                TreeView tree = Session.Get<TreeView>(w, "fileTreeView");
                // The drag data carries the DataGridViewRow itself.
                var dragged = new DataObject(row);
                foreach (var step in new[] { Tuple.Create("fileTreeView_DragEnter", tree.Nodes[0]), Tuple.Create("fileTreeView_DragOver", target), Tuple.Create("fileTreeView_DragDrop", target) })
                {
                    // EnsureVisible makes the node's Bounds reflect where it is drawn; the point
                    // is converted to screen coordinates because DragEventArgs carries screen
                    // positions.
                    step.Item2.EnsureVisible();
                    Point p = tree.PointToScreen(new Point(step.Item2.Bounds.X + 2, step.Item2.Bounds.Y + 2));
                    // The events arrive in the order a real drag sends them: enter over the store
                    // root, then hover and drop on the local folder.
                    Session.Call(w, step.Item1, tree, new DragEventArgs(dragged, 0, p.X, p.Y, DragDropEffects.Copy, DragDropEffects.Copy));
                }
                WaitDone(w);
                CollectionAssert.AreEqual(data, File.ReadAllBytes(Dir + "/drag/t2拖动.bin"));
            }
        }

        /// <summary>另存为对话框：填入文件名并点“保存”</summary>
        static Func<Form, bool> SaveAs(webFiles w, string path)
        {
            SaveFileDialog dlg = Session.Get<SaveFileDialog>(w, "saveFileDialog1");
            // Reads the dialog's private file name box and save button through FileDialog, so the
            // dialog can be filled in and confirmed without a user.
            Func<string, object> field = n => typeof(FileDialog).GetField(n, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(dlg);
            return f =>
            {
                // Returning false for a message box leaves it to the helper's default Yes answer;
                // only the save dialog is filled in.
                if (f.GetType().Name == "MessageBoxForm") return false;
                ((ComboBox)field("fileNameComboBox")).Text = path;
                ((Button)field("openSaveButton")).PerformClick();
                return true;
            };
        }

        [TestMethod]
        public void DownloadWithoutDecryptionGivesIcofferThatDecryptsLocally()
        {
            byte[] data = Data(140000, 3);
            Put("t2密文.bin", data);
            Directory.CreateDirectory(Dir + "/down");
            using (webFiles w = Session.Open(Session.Admin))
            using (var modal = Yes())
            {
                CopyPaste(w, LocalNode, Public, "t2密文.bin");
                WaitDone(w);
                Pick(w, Public, "t2密文.bin");
                // The save dialog answer is in place only for the download without decryption and
                // is cleared afterwards.
                modal.Answer = SaveAs(w, Dir + "/down/t2密文.bin.icoffer");
                Session.Click(w, "不解密下载ToolStripMenuItem_Click");
                WaitDone(w);
                modal.Answer = null;
                byte[] icoffer = File.ReadAllBytes(Dir + "/down/t2密文.bin.icoffer");
                // The .icoffer file is the base64-decoded GetMd5Str value for the user, followed
                // by the stored cipher bytes unchanged.
                CollectionAssert.AreEqual(Convert.FromBase64String(webFiles.GetMd5Str(Session.Admin)).Concat(StoredBytes(Stored("t2密文.bin"))).ToArray(), icoffer);

                Pick(w, LocalNode + "\\down", "t2密文.bin.icoffer");
                Session.Click(w, "解密本地文件ToolStripMenuItem1_Click");
                // Local decryption writes the original bytes next to the .icoffer file, under the
                // name without that extension.
                CollectionAssert.AreEqual(data, File.ReadAllBytes(Dir + "/down/t2密文.bin"));
            }
        }

        [TestMethod]
        public void LocalEncryptAndDecryptOnlyForTheOwner()
        {
            byte[] data = Data(200000, 4);
            string plain = Put("t2本地.txt", data);
            using (webFiles w = Session.Open(Session.Admin))
            using (var modal = Yes())
            {
                Pick(w, LocalNode, "t2本地.txt");
                Session.Click(w, "tsbt_localencrypt_Click");
                CollectionAssert.AreEqual(new[] { "确定要加密这1个文件吗?", "加密成功！加密文件已存到/mnt/c\\tests2路径下" }, modal.Messages);
                byte[] icoffer = File.ReadAllBytes(plain + ".icoffer");
                // 200000 = 131072 + 68928 plain bytes, and each block gains 16 bytes of padding: a
                // 12-byte header, then 131088, then 68944.
                Assert.AreEqual(12 + 131088 + 68944, icoffer.Length);
                CollectionAssert.AreEqual(Convert.FromBase64String(webFiles.GetMd5Str(Session.Admin)), icoffer.Take(12).ToArray());
                CollectionAssert.AreEqual(data, Decrypt(icoffer.Skip(12).ToArray()));

                File.Delete(plain);
                Pick(w, LocalNode, "t2本地.txt.icoffer");
                Session.Click(w, "tsbt_localdecrypt_Click");
                CollectionAssert.AreEqual(data, File.ReadAllBytes(plain));

                // 上传本地加密的文件：去掉文件头后原样存储，名称去掉 .icoffer
                CopyPaste(w, LocalNode, Public, "t2本地.txt.icoffer");
                WaitDone(w);
                // On upload the 12-byte header is removed and the rest is stored byte for byte.
                CollectionAssert.AreEqual(icoffer.Skip(12).ToArray(), StoredBytes(Stored("t2本地.txt")));
            }
            File.Delete(plain);
            // A different user now works with the file written for Admin: decryption and upload
            // are both refused by the header check, and no plain file is created.
            using (webFiles w = Session.Open(Session.Staff1))
            using (var modal = Yes())
            {
                Pick(w, LocalNode, "t2本地.txt.icoffer");
                Session.Click(w, "解密本地文件ToolStripMenuItem1_Click");
                CollectionAssert.AreEqual(new[] { "确定要解密这1个文件吗?", "对不起，不能解密其他用户的文件 /mnt/c\\tests2\\t2本地.txt.icoffer" }, modal.Messages);
                Assert.IsFalse(File.Exists(plain));

                modal.Messages.Clear();
                CopyPaste(w, LocalNode, "华远科技网盘\\研发项目\\设计文档", "t2本地.txt.icoffer");
                WaitDone(w);
                CollectionAssert.AreEqual(new[] { "确定要上传这1个文件吗?", "对不起，不能上传其他用户的文件！" }, modal.Messages);
            }
        }

        /// <summary>文件列表的右键菜单：明文只能加密，客户端自己写的 .icoffer 只能解密</summary>
        [TestMethod]
        public void ContextMenuEncryptsPlainAndDecryptsIcofferFiles()
        {
            byte[] data = Data(5000, 5);
            string plain = Put("t2右键.bin", data);
            using (webFiles w = Session.Open(Session.Admin))
            using (var modal = Yes())
            {
                ContextMenuStrip menu = Session.Get<ContextMenuStrip>(w, "contextMenuStrip1");
                ToolStripItem encrypt = Session.Get<ToolStripItem>(w, "加密本地文件ToolStripMenuItem1");
                ToolStripItem decrypt = Session.Get<ToolStripItem>(w, "解密本地文件ToolStripMenuItem1");
                DataGridView grid = Session.Get<DataGridView>(w, "dgv_FileList");

                Pick(w, LocalNode, "t2右键.bin");
                // The menu is shown so its items' Enabled state follows the current selection,
                // then closed before the handler runs directly.
                menu.Show(grid, 10, 30);
                Assert.IsTrue(encrypt.Enabled);
                Assert.IsFalse(decrypt.Enabled);
                menu.Close();
                Session.Click(w, "加密本地文件ToolStripMenuItem1_Click");
                File.Delete(plain);

                Pick(w, LocalNode, "t2右键.bin.icoffer");
                menu.Show(grid, 10, 30);
                Assert.IsFalse(encrypt.Enabled);
                Assert.IsTrue(decrypt.Enabled);
                // The toolbar buttons follow the same rule as the context menu.
                Assert.IsTrue(Session.Get<ToolStripItem>(w, "tsbt_localdecrypt").Enabled);
                Assert.IsFalse(Session.Get<ToolStripItem>(w, "tsbt_localencrypt").Enabled);
                menu.Close();
                Session.Click(w, "解密本地文件ToolStripMenuItem1_Click");
                CollectionAssert.AreEqual(data, File.ReadAllBytes(plain));
            }
        }

        /// <summary>在传输列表中选中第 row 行并点右键菜单项 handler</summary>
        static void ListMenu(webFiles w, int row, string handler)
        {
            DataGridView list = Session.Get<DataGridView>(w, "dgv_DownUpLoadList");
            // Setting CurrentCell chooses the row that the transfer list menu handlers act on.
            list.CurrentCell = list.Rows[row].Cells[0];
            Session.Click(w, handler);
        }

        /// <summary>
        /// Column 3 holds the transfer's state text, such as the paused and waiting states asserted
        /// below.
        /// </summary>
        static string State(webFiles w, int row) { return (string)Tasks(w).Rows[row][3]; }

        [TestMethod]
        public void QueuedDownloadIsStartedWhenAWorkerPauses()
        {
            string[] names = Enumerable.Range(1, 6).Select(i => "t2排队" + i + ".bin").ToArray();
            // Each name's hash seeds its content, so the six files hold different bytes.
            foreach (string n in names) Put(n, Data(1000, n.GetHashCode()));
            Directory.CreateDirectory(Dir + "/q");
            using (webFiles w = Session.Open(Session.Admin))
            using (var modal = Yes())
            {
                CopyPaste(w, LocalNode, Public, names);
                WaitDone(w);
                CopyPaste(w, Public, LocalNode + "\\q", names);
                // 五个下载线程都忙，第六个排队；五个都暂停（不移除行），排队的只能由 waitUpDown 启动
                DataTable tasks = Tasks(w);
                // Five workers take the first five downloads, and the sixth row waits with 0 in
                // column 12.
                Assert.AreEqual("等待下载", State(w, 5));
                Assert.AreEqual(0, tasks.Rows[5][12]);
                for (int i = 0; i < 5; i++) ListMenu(w, i, "暂停ToolStripMenuItem_Click");
                // The queued name is read now because its row is removed once it finishes.
                string queued = (string)tasks.Rows[5][0];
                // Five rows that are all paused mean the sixth download started after the pauses,
                // finished and left the list.
                Session.WaitFor(() => tasks.Rows.Count == 5 && tasks.Rows.Cast<DataRow>().All(r => (string)r[3] == "暂停下载"));
                CollectionAssert.AreEqual(File.ReadAllBytes(Dir + "/" + queued), File.ReadAllBytes(Dir + "/q/" + queued));
            }
        }

        [TestMethod]
        public void TransferListPauseResumeDeleteAndSavedList()
        {
            byte[] data = Data(140000, 6);
            Put("t2暂停.bin", data);
            Directory.CreateDirectory(Dir + "/p");
            using (webFiles w = Session.Open(Session.Admin))
            using (var modal = Yes())
            {
                // 上传暂停后删除：服务器上未完成的记录与块文件一并删掉
                CopyPaste(w, LocalNode, Public, "t2暂停.bin");
                ListMenu(w, 0, "暂停ToolStripMenuItem_Click");
                Session.WaitFor(() => State(w, 0) == "暂停上传");
                // Column 9 holds the stored block path, used after the delete to confirm that the
                // block file is gone.
                string path = (string)Tasks(w).Rows[0][9];
                // While the upload is paused, the share row is marked with Store.Unfinished in
                // FILE_SIZE.
                Assert.AreEqual(Store.Unfinished, Stored("t2暂停.bin")["FILE_SIZE"]);
                ListMenu(w, 0, "删除ToolStripMenuItem1_Click");
                Assert.AreEqual(0, Tasks(w).Rows.Count);
                Assert.IsFalse(Store.Load().Tables[Store.Share].Rows.Cast<DataRow>().Any(r => (string)r["FILENAME"] == "t2暂停.bin"));
                Assert.IsFalse(File.Exists(Store.BlockFile(path)));

                // 上传暂停后继续：剩余容量只减一次
                long remain = Convert.ToInt64(Program.NetDiskInfos[4]);
                CopyPaste(w, LocalNode, Public, "t2暂停.bin");
                ListMenu(w, 0, "暂停ToolStripMenuItem_Click");
                Session.WaitFor(() => State(w, 0) == "暂停上传");
                ListMenu(w, 0, "继续ToolStripMenuItem_Click");
                WaitDone(w);
                CollectionAssert.AreEqual(data, Decrypt(StoredBytes(Stored("t2暂停.bin"))));
                Assert.AreEqual(remain - data.Length, Convert.ToInt64(Program.NetDiskInfos[4]));

                // 下载暂停：列表存入 UK0001.xml；删除则删掉本地的半截文件
                CopyPaste(w, Public, LocalNode + "\\p", "t2暂停.bin");
                ListMenu(w, 0, "暂停ToolStripMenuItem_Click");
                Session.WaitFor(() => State(w, 0) == "暂停下载");
                // 140000 = 131072 + 8928, so the pause stops the download after the first full
                // block has been written.
                Assert.AreEqual(131072, new FileInfo(Dir + "/p/t2暂停.bin").Length);
                ListMenu(w, 0, "删除ToolStripMenuItem1_Click");
                Assert.AreEqual(0, Tasks(w).Rows.Count);
                Assert.IsFalse(File.Exists(Dir + "/p/t2暂停.bin"));

                CopyPaste(w, Public, LocalNode + "\\p", "t2暂停.bin");
                ListMenu(w, 0, "暂停ToolStripMenuItem_Click");
                Session.WaitFor(() => State(w, 0) == "暂停下载");
                // Pausing a download saves the transfer list to Admin's file.
                Assert.IsTrue(File.Exists(Xml(Session.Admin)));
            }
            // 新窗口读回保存的列表，继续下载完成
            using (webFiles w = Session.Open(Session.Admin))
            using (var modal = Yes())
            {
                // The new window loads the saved list, so row 0 comes back in the paused download
                // state.
                Assert.AreEqual("暂停下载", State(w, 0));
                ListMenu(w, 0, "继续ToolStripMenuItem_Click");
                WaitDone(w);
                CollectionAssert.AreEqual(data, File.ReadAllBytes(Dir + "/p/t2暂停.bin"));
            }
        }

        /// <summary>在 from 选中 name，剪切，到 to 粘贴，随即暂停</summary>
        static void CutPastePause(webFiles w, string from, string to, string name, string paused)
        {
            Pick(w, from, name);
            Session.Click(w, "剪切ToolStripMenuItem_Click");
            Session.Select(w, to);
            Session.Click(w, "粘贴ToolStripMenuItem_Click");
            ListMenu(w, 0, "暂停ToolStripMenuItem_Click");
            // The caller passes the paused state it expects, which depends on the direction of the
            // transfer.
            Session.WaitFor(() => State(w, 0) == paused);
        }

        [TestMethod]
        public void CutTransfersRemoveTheSourceOnlyWhenDone()
        {
            byte[] data = Data(140000, 10);
            string source = Put("t2剪切.bin", data);
            Put("t2缺块.bin", Data(1000, 11));
            Directory.CreateDirectory(Dir + "/m");
            using (webFiles w = Session.Open(Session.Admin))
            using (var modal = Yes())
            {
                // 剪切上传、剪切下载暂停时，来源还在；完成后才删
                CutPastePause(w, LocalNode, Public, "t2剪切.bin", "暂停上传");
                // A cut upload keeps the local source while it is paused; the source is deleted
                // only after the transfer completes.
                Assert.IsTrue(File.Exists(source));
                ListMenu(w, 0, "继续ToolStripMenuItem_Click");
                WaitDone(w);
                Assert.IsFalse(File.Exists(source));

                CutPastePause(w, Public, LocalNode + "\\m", "t2剪切.bin", "暂停下载");
                // The store record remains while the cut download is paused.
                Assert.IsNotNull(Stored("t2剪切.bin"));
                ListMenu(w, 0, "继续ToolStripMenuItem_Click");
                WaitDone(w);
                CollectionAssert.AreEqual(data, File.ReadAllBytes(Dir + "/m/t2剪切.bin"));
                // Completing the cut download removes the source record from the store.
                Assert.IsFalse(Store.Load().Tables[Store.Share].Rows.Cast<DataRow>().Any(r => (string)r["FILENAME"] == "t2剪切.bin"));

                // 服务器给不出块（块文件没了）：下载暂停，不一直重试
                CopyPaste(w, LocalNode, Public, "t2缺块.bin");
                WaitDone(w);
                // Deleting the block file leaves the share row pointing at a block the server can
                // no longer supply.
                File.Delete(Store.BlockFile((string)Stored("t2缺块.bin")["FILE_PATH"]));
                CopyPaste(w, Public, LocalNode + "\\m", "t2缺块.bin");
                // The download must reach the paused state instead of retrying without end.
                Session.WaitFor(() => State(w, 0) == "暂停下载");
            }
        }

        [TestMethod]
        public void PausedSendResumesOnlyWhileNoOtherSendRuns()
        {
            string[] names = { "t2附件甲.doc", "t2附件乙.doc" };
            foreach (string n in names) Put(n, Data(300000, n.GetHashCode()));
            try
            {
                using (webFiles w = Session.Open(Session.Admin))
                using (var modal = Yes())
                {
                    // The attachment form is answered by checking one listed recipient and
                    // sending; other forms return false.
                    modal.Answer = f =>
                    {
                        if (!(f is Form_Accessories)) return false;
                        CheckedListBox users = Session.Get<CheckedListBox>(f, "clb_users");
                        users.SetItemChecked(users.Items.IndexOf("李强"), true);
                        Session.Click(f, "gb_send_Click");
                        return true;
                    };
                    Pick(w, LocalNode, names[0]);
                    Session.Click(w, "发送附件ToolStripMenuItem_Click");
                    ListMenu(w, 0, "暂停ToolStripMenuItem_Click");
                    Session.WaitFor(() => State(w, 0) == "暂停发送");
                    // 另一个附件正在发送时，暂停的不能继续
                    Pick(w, LocalNode, names[1]);
                    Session.Click(w, "发送附件ToolStripMenuItem_Click");
                    // Resuming is refused while the second attachment is still sending, and the
                    // paused row keeps its state.
                    ListMenu(w, 0, "继续ToolStripMenuItem_Click");
                    Assert.AreEqual("暂停发送", State(w, 0));
                    Assert.IsTrue(modal.Messages.Last().StartsWith("对不起！您仅能同时发送一个附件"));
                    // Once the second send finishes, only the paused row remains, and it can then
                    // be resumed.
                    Session.WaitFor(() => Tasks(w).Rows.Count == 1);
                    ListMenu(w, 0, "继续ToolStripMenuItem_Click");
                    WaitDone(w);
                }
                // Both attachments reached the Private table.
                Assert.AreEqual(2, Store.Load().Tables[Store.Private].Rows.Cast<DataRow>().Count(r => names.Contains((string)r["FILENAME"])));
            }
            finally
            {
                DataSet ds = Store.Load();
                // ToList copies the matching rows first, so rows can be deleted without changing
                // the collection being enumerated; this cleanup runs even when an assertion above
                // fails.
                foreach (DataRow r in ds.Tables[Store.Private].Rows.Cast<DataRow>().Where(r => names.Contains((string)r["FILENAME"])).ToList())
                {
                    File.Delete(Store.BlockFile((string)r["FILE_PATH"]));
                    r.Delete();
                }
                Store.Save(ds);
            }
        }

        [TestMethod]
        public void EmptyFileAndWholeBlockGoUpAndDown()
        {
            Put("t2空.bin", new byte[0]);
            byte[] block = Data(131072, 7);
            Put("t2整块.bin", block);
            Directory.CreateDirectory(Dir + "/e");
            using (webFiles w = Session.Open(Session.Admin))
            using (var modal = Yes())
            {
                CopyPaste(w, LocalNode, Public, "t2空.bin", "t2整块.bin");
                WaitDone(w);
                // An empty file stores one 16-byte padding block, and exactly 131072 bytes store
                // 131088 bytes.
                Assert.AreEqual("16", Stored("t2空.bin")["FILE_SIZE"]);
                Assert.AreEqual("131088", Stored("t2整块.bin")["FILE_SIZE"]);
                CopyPaste(w, Public, LocalNode + "\\e", "t2空.bin", "t2整块.bin");
                WaitDone(w);
                Assert.AreEqual(0, new FileInfo(Dir + "/e/t2空.bin").Length);
                CollectionAssert.AreEqual(block, File.ReadAllBytes(Dir + "/e/t2整块.bin"));
            }
        }

        [TestMethod]
        public void RefusedTransfers()
        {
            Put("t2拒绝.bin", Data(100, 8));
            Directory.CreateDirectory(Dir + "/sub");
            // Staff2 runs every refused case, including the folders it has no rights to.
            using (webFiles w = Session.Open(Session.Staff2))
            using (var modal = Yes())
            {
                // A folder is copied first, which is refused; the file copied next becomes the
                // paste source for the three targets.
                Pick(w, LocalNode, "sub");
                Session.Click(w, "复制ToolStripMenuItem_Click");
                Pick(w, LocalNode, "t2拒绝.bin");
                Session.Click(w, "复制ToolStripMenuItem_Click");
                // 根、收件箱、无上传权限的保密文件夹（单击选中，不展开）
                TreeView tree = Session.Get<TreeView>(w, "fileTreeView");
                // The targets are the store root, the root's last child, and a restricted folder.
                // SelectedNode is set directly so that the nodes are not expanded.
                foreach (TreeNode to in new[] { tree.Nodes[0], tree.Nodes[0].LastNode, tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "研发项目") })
                {
                    tree.SelectedNode = to;
                    Session.Click(w, "粘贴ToolStripMenuItem_Click");
                }
                Pick(w, "华远科技网盘", "公共资料");
                Session.Click(w, "复制ToolStripMenuItem_Click");
                // The messages come in the order of the actions: folder copy, the three pastes,
                // then copying a store folder for download.
                CollectionAssert.AreEqual(new[] { "对不起！该版本暂不支持文件夹上传和文件夹之间的复制剪切！", "非法路径！不能在根目录上传文件！",
                    "收件箱只能接收附件", "对不起！您没有访问该文件夹的权限！", "对不起！您无权在该文件夹上传文件！", "对不起，暂不支持文件夹下载" }, modal.Messages);
                // No transfer row is created by any of the refused actions.
                Assert.AreEqual(0, Tasks(w).Rows.Count);
            }
        }
    }
}
