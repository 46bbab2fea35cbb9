// 替身：公司服务器的 Web 服务 companyService/Service.asmx（原服务器此处不可得）。
// 客户端代理 userwebfiles.WebReference.Service 调用的每个 Web 方法都在这里，做真实的工作：
// 每次请求读库（Store），有改动就存回；请求用一把锁串行。返回的 DataSet 都已 AcceptChanges；
// 收到的 DataSet 按 RowState 应用（修改、删除的行用 Original 版本定位）。
// 购买、到期与授权检查照旧：公司未购买时 GetiCofferInfo 答 null；付费期不含今天时 GetUserInfoNew 答 null；
// 激活（ActivateEnterprise）总是拒绝（null）。
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Web.Services;

namespace companyService
{
    /// <summary>
    /// Reads return detached copies built by Result, which clones each table's schema and imports
    /// the chosen rows, so callers never hold rows of the loaded store. An upload must run in
    /// order: uploadWebFilesALL1 or uploadPrivateFileALL1 first creates rows marked
    /// Store.Unfinished and an empty block file; uploadWebFilesBlockNew then accepts a block only
    /// while every share and inbox row for that path is still unfinished, and only at or before the
    /// current end of the file; finally UpdateFileSizeNew or UpdatePrivateFileSizeNew writes the
    /// block file's length into FILE_SIZE. Deleting a share cascades through PARENT_ID to every
    /// descendant, along with their permission rows and block files, while an inbox block file is
    /// removed only once no inbox row still names its path. Most changes also append a log row
    /// through AddLog, which truncates the time to whole seconds and moves it forward one second at
    /// a time until the operator and time pair is unused.
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class Service : WebService
    {
        static readonly object Gate = new object();

        /// <summary>加锁、读库、执行；有改动则存回。</summary>
        static T Do<T>(Func<DataSet, T> f)
        {
            lock (Gate)
            {
                DataSet ds = Store.Load();
                T r = f(ds);
                if (ds.HasChanges()) Store.Save(ds);
                return r;
            }
        }
        static void Do(Action<DataSet> f) { Do(ds => { f(ds); return 0; }); }

        static IEnumerable<DataRow> Rows(DataSet ds, string table, Func<DataRow, bool> where = null)
        {
            return ds.Tables[table].Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted && (where == null || where(r))).ToList();
        }
        static DataRow Person(DataSet ds, string uksn) { return Rows(ds, Store.Person, r => (string)r[0] == uksn).FirstOrDefault(); }
        static DataRow CompanyRow(DataSet ds, string company) { return ds.Tables[Store.Company].Rows.Find(company ?? ""); }
        static DataRow ShareById(DataSet ds, string id) { int n; return int.TryParse(id, out n) ? ds.Tables[Store.Share].Rows.Find(n) : null; }
        static IEnumerable<DataRow> ShareByPath(DataSet ds, string path)
        {
            string p = Store.NormalizePath(path);
            return p == "" ? new DataRow[0] : Rows(ds, Store.Share, r => r["FILE_PATH"].ToString() == p);
        }
        static IEnumerable<DataRow> InboxByPath(DataSet ds, string path)
        {
            string p = Store.NormalizePath(path);
            return p == "" ? new DataRow[0] : Rows(ds, Store.Private, r => r["FILE_PATH"].ToString() == p);
        }

        /// <summary>由（表, 选出的行）对组成返回用的 DataSet，已 AcceptChanges。</summary>
        static DataSet Result(params object[] tablesAndRows)
        {
            var res = new DataSet();
            for (int i = 0; i < tablesAndRows.Length; i += 2)
            {
                DataTable t = ((DataTable)tablesAndRows[i]).Clone();
                res.Tables.Add(t);
                foreach (DataRow r in (IEnumerable<DataRow>)tablesAndRows[i + 1]) t.ImportRow(r);
            }
            res.AcceptChanges();
            return res;
        }
        static DataSet LogResult(DataSet ds, Func<DataRow, bool> where)
        {
            DataSet res = Result(ds.Tables[Store.Log], Rows(ds, Store.Log, where));
            res.Tables[0].Columns.Remove("COMPANY_NAME");
            return res;
        }

        /// <summary>
        /// 把收到的表按 RowState 应用到库表：修改、删除的行按 keys 的 Original 值找；修改只写改过的列。
        /// 新增的行填好各列（自增列除外）后交给 add（由它补默认值并加入，返回 false 则不加）。
        /// 返回被修改的库行及其改前的行（用于级联）。
        /// </summary>
        static List<KeyValuePair<DataRow, DataRow>> Apply(DataTable st, DataTable inc, string[] keys, Func<DataRow, bool> add)
        {
            var changed = new List<KeyValuePair<DataRow, DataRow>>();
            if (inc == null) return changed;
            foreach (DataRow r in inc.Rows)
            {
                var cols = inc.Columns.Cast<DataColumn>().Where(c => st.Columns.Contains(c.ColumnName)).ToList();
                if (r.RowState == DataRowState.Added)
                {
                    DataRow n = st.NewRow();
                    foreach (var c in cols)
                        if (!st.Columns[c.ColumnName].AutoIncrement && r[c] != DBNull.Value) n[c.ColumnName] = r[c];
                    if (add(n)) st.Rows.Add(n);
                    continue;
                }
                if (r.RowState != DataRowState.Modified && r.RowState != DataRowState.Deleted) continue;
                DataRow found = st.Rows.Cast<DataRow>().FirstOrDefault(x => x.RowState != DataRowState.Deleted
                    && keys.All(k => x[k].ToString() == r[k, DataRowVersion.Original].ToString()));
                if (found == null) continue;
                if (r.RowState == DataRowState.Deleted) { found.Delete(); continue; }
                DataRow before = st.NewRow();
                before.ItemArray = found.ItemArray;
                foreach (var c in cols)
                    if (!Equals(r[c, DataRowVersion.Original], r[c, DataRowVersion.Current])) found[c.ColumnName] = r[c];
                changed.Add(new KeyValuePair<DataRow, DataRow>(found, before));
            }
            return changed;
        }
        static DataTable In(DataSet ds, string name, int index)
        {
            if (ds == null) return null;
            return ds.Tables.Contains(name) ? ds.Tables[name] : ds.Tables.Count > index ? ds.Tables[index] : null;
        }

        static void AddLog(DataSet ds, string uksn, string name, string company, string action, string obj, string remark)
        {
            DateTime t = DateTime.Now;
            t = new DateTime(t.Year, t.Month, t.Day, t.Hour, t.Minute, t.Second);
            // (OPERATOR_UKSN, OPERATE_TIME) 是客户端设的主键，须唯一，且只含整秒。
            while (Rows(ds, Store.Log, r => (string)r[0] == (uksn ?? "") && (DateTime)r[2] == t).Any()) t = t.AddSeconds(1);
            ds.Tables[Store.Log].Rows.Add(uksn ?? "", name ?? "", t, action, obj ?? "", remark ?? "", company ?? "");
        }
        static void AddLog(DataSet ds, string[] user, string action, string obj, string remark)
        {
            AddLog(ds, At(user, 0), At(user, 1), At(user, 2), action, obj, remark);
        }
        static string At(string[] a, int i) { return a != null && a.Length > i ? a[i] : null; }

        /// <summary>显示路径：网盘名\文件夹\...</summary>
        static string FullPath(DataSet ds, string id)
        {
            var parts = new List<string>();
            string company = null;
            for (DataRow r = ShareById(ds, id); r != null; r = ShareById(ds, r["PARENT_ID"].ToString()))
            {
                parts.Insert(0, r["FILENAME"].ToString());
                company = r["COMPANY_NAME"].ToString();
            }
            DataRow c = CompanyRow(ds, company);
            parts.Insert(0, c == null ? "" : c["DISK_NAME"].ToString());
            return string.Join("\\", parts);
        }

        static long BlockLength(string path)
        {
            var f = new FileInfo(Store.BlockFile(path));
            return f.Exists ? f.Length : 0;
        }
        static void DeleteBlockFile(string path)
        {
            if (!string.IsNullOrEmpty(path) && File.Exists(Store.BlockFile(path))) File.Delete(Store.BlockFile(path));
        }
        /// <summary>删除共享表的一行及其权限行与块文件。</summary>
        static void DeleteShare(DataSet ds, DataRow r)
        {
            foreach (DataRow p in Rows(ds, Store.Power, x => x["FILE_ID"].ToString() == r["FILE_ID"].ToString())) p.Delete();
            DeleteBlockFile(r["FILE_PATH"].ToString());
            r.Delete();
        }
        /// <summary>没有收件箱行再引用时删除块文件。</summary>
        static void DropUnreferenced(DataSet ds, string path)
        {
            if (!InboxByPath(ds, path).Any()) DeleteBlockFile(path);
        }
        static string NewServerPath(string storageRoot, string company)
        {
            string path = (string.IsNullOrEmpty(storageRoot) ? "D:" : storageRoot.TrimEnd('\\')) + "\\" + company + "\\"
                + Guid.NewGuid().ToString("N") + ".icoffer";
            Directory.CreateDirectory(Store.BlockDir);
            File.WriteAllBytes(Store.BlockFile(path), new byte[0]);
            return path;
        }

        // ---------------- 登录与授权 ----------------

        [WebMethod]
        public string userLoginHeader(string uksn)
        {
            return Do(ds =>
            {
                DataRow p = Person(ds, uksn);
                DataRow c = p == null ? null : CompanyRow(ds, (string)p["公司名称"]);
                return c == null ? "0" : c["SERVER_HOST"].ToString();
            });
        }

        /// <summary>[0] 是否为公司管理员的 E盾；[1] 管理员时为企业版已激活，否则为该帐户已激活。未购买时 null。</summary>
        [WebMethod]
        public bool[] GetiCofferInfo(string uksn)
        {
            return Do(ds =>
            {
                DataRow p = Person(ds, uksn);
                DataRow c = p == null ? null : CompanyRow(ds, (string)p["公司名称"]);
                if (c == null || !(c["BOUGHT"] is bool) || !(bool)c["BOUGHT"]) return null;
                bool admin = c["ADMIN_UKSN"].ToString() == uksn;
                object act = admin ? c["ACTIVATED"] : p["ACTIVATED"];
                return new[] { admin, act is bool && (bool)act };
            });
        }

        /// <summary>{姓名, AES 密钥, 公司键, 存储盘}；付费期不含今天时 null。</summary>
        [WebMethod]
        public string[] GetUserInfoNew(string uksn)
        {
            return Do(ds =>
            {
                DataRow p = Person(ds, uksn);
                DataRow c = p == null ? null : CompanyRow(ds, (string)p["公司名称"]);
                if (c == null || !(c["PAID_UNTIL"] is DateTime) || (DateTime)c["PAID_UNTIL"] < DateTime.Today) return null;
                return new[] { p["员工姓名"].ToString(), c["AES_KEY"].ToString(), c["COMPANY_NAME"].ToString(), c["STORAGE_ROOT"].ToString() };
            });
        }

        /// <summary>企业版激活是授权激活：此替身总是拒绝。</summary>
        [WebMethod]
        public string ActivateEnterprise(string uksn, string companyName, string diskName, string activationCode)
        {
            return null;
        }

        /// <summary>普通用户向超级管理员申请激活：记下交换证书。</summary>
        [WebMethod]
        public bool ActivateRequest(string uksn, string exchangeCert)
        {
            return Do(ds =>
            {
                DataRow p = Person(ds, uksn);
                if (p == null) return false;
                p["EXCHANGE_CERT"] = exchangeCert ?? "";
                return true;
            });
        }

        [WebMethod]
        public void UpdateTime(string company, DateTime time)
        {
            Do(ds => { DataRow c = CompanyRow(ds, company); if (c != null) c["ACTIVATE_TIME"] = time; });
        }

        // ---------------- 用户、部门、人事 ----------------

        [WebMethod]
        public string[] GetUserInfo(string uksn)
        {
            return Do(ds => { DataRow p = Person(ds, uksn); return new[] { p == null ? uksn ?? "" : p["员工姓名"].ToString() }; });
        }

        [WebMethod]
        public string[] GetAllUserUksn(string company)
        {
            return Do(ds => Rows(ds, Store.Person, r => (string)r["公司名称"] == company).Select(r => (string)r[0]).ToArray());
        }

        /// <summary>列依次为 USER_JOBNUM, USER_UKSN, USER_NAME, USER_SEX, DEPARTMENT_NAME，行按传入顺序。</summary>
        [WebMethod]
        public DataSet GetUserIdandNAME(string[] uksns)
        {
            return Do(ds =>
            {
                var t = new DataTable("USERS");
                foreach (var c in new[] { "USER_JOBNUM", "USER_UKSN", "USER_NAME", "USER_SEX", "DEPARTMENT_NAME" }) t.Columns.Add(c);
                foreach (string u in (uksns ?? new string[0]).Where(u => !string.IsNullOrEmpty(u)).Distinct())
                {
                    DataRow p = Person(ds, u);
                    if (p != null) t.Rows.Add(p["员工工号"], p[0], p["员工姓名"], p["员工性别"], p["部门名称"]);
                }
                var res = new DataSet();
                res.Tables.Add(t);
                res.AcceptChanges();
                return res;
            });
        }

        /// <summary>{工号, 姓名}；不认识的 E盾答 {"", uksn}。</summary>
        [WebMethod]
        public string[] GetUserIdFromUksn(string uksn, string company)
        {
            return Do(ds =>
            {
                DataRow p = Person(ds, uksn);
                return p == null ? new[] { "", uksn ?? "" } : new[] { p["员工工号"].ToString(), p["员工姓名"].ToString() };
            });
        }

        [WebMethod]
        public DataSet GetAllUKSNandName(string company, bool flag)
        {
            return Do(ds =>
            {
                DataSet res = Result(ds.Tables[Store.Person], Rows(ds, Store.Person, r => (string)r["公司名称"] == company));
                DataTable t = res.Tables[0];
                for (int i = t.Columns.Count - 1; i >= 0; i--)
                    if (t.Columns[i].ColumnName != "用户EKEY号" && t.Columns[i].ColumnName != "员工姓名") t.Columns.RemoveAt(i);
                return res;
            });
        }

        [WebMethod]
        public DataSet GetPersonInfos(string company)
        {
            return Do(ds => Result(ds.Tables[Store.Person], Rows(ds, Store.Person, r => (string)r["公司名称"] == company)));
        }

        /// <summary>key = {UKSN, 角色, 公司, 部门}。</summary>
        [WebMethod]
        public string UpdatePersonInfos(string[] key, DataSet ds)
        {
            return Do(st =>
            {
                Apply(st.Tables[Store.Person], In(ds, Store.Person, 0), new[] { "用户EKEY号" }, n =>
                {
                    if (n.IsNull(0) || Person(st, (string)n[0]) != null) return false;
                    if (n.IsNull("公司名称")) n["公司名称"] = At(key, 2);
                    if (n.IsNull("ACTIVATED")) n["ACTIVATED"] = false;
                    return true;
                });
                return "0";
            });
        }

        [WebMethod]
        public DataSet GetDepartmentTable(string company)
        {
            return Do(ds => Result(ds.Tables[Store.Department], Rows(ds, Store.Department, r => (string)r["COMPANY_NAME"] == company)));
        }

        /// <summary>部门改名时把人事表里的部门名一并改掉。</summary>
        [WebMethod]
        public string UpdateDepartment(string[] key, DataSet ds)
        {
            return Do(st =>
            {
                string company = At(key, 2);
                var changed = Apply(st.Tables[Store.Department], In(ds, Store.Department, 0), new[] { "DEPARTMENT_NAME", "COMPANY_NAME" }, n =>
                {
                    if (n.IsNull("COMPANY_NAME")) n["COMPANY_NAME"] = company;
                    return !n.IsNull(0);
                });
                foreach (var ch in changed)
                {
                    string oldName = ch.Value[0].ToString(), newName = ch.Key[0].ToString(), co = ch.Key["COMPANY_NAME"].ToString();
                    if (oldName == newName) continue;
                    foreach (DataRow p in Rows(st, Store.Person, r => (string)r["公司名称"] == co && r["部门名称"].ToString() == oldName))
                        p["部门名称"] = newName;
                }
                return "0";
            });
        }

        // ---------------- 文件树 ----------------

        /// <summary>
        /// 三张表：公司的全部文件与文件夹（共享文件列表），调用者的收件箱（私有文件列表），
        /// 调用者在每个保密项上的权限（filedirpower，没有存的就给全 false 的一行）。
        /// </summary>
        [WebMethod]
        public DataSet GetAllFileDirList(string[] credentials)
        {
            string uksn = At(credentials, 0) ?? "", company = At(credentials, 1);
            return Do(ds =>
            {
                var shared = Rows(ds, Store.Share, r => (string)r["COMPANY_NAME"] == company).ToList();
                DataSet res = Result(ds.Tables[Store.Share], shared,
                    ds.Tables[Store.Private], Rows(ds, Store.Private, r => (string)r["RECEIVER_UKSN"] == uksn),
                    ds.Tables[Store.Power], new DataRow[0]);
                // 客户端新加的行取负的编号，不与服务器的编号相撞。
                DataColumn id = res.Tables[0].Columns[0];
                id.AutoIncrementSeed = -1;
                id.AutoIncrementStep = -1;
                DataTable power = res.Tables[Store.Power];
                foreach (DataRow f in shared.Where(r => (bool)r["PROTECTED"]))
                {
                    DataRow p = Rows(ds, Store.Power, r => (int)r["FILE_ID"] == (int)f["FILE_ID"] && (string)r["USER_UKSN"] == uksn).FirstOrDefault();
                    if (p != null) power.ImportRow(p);
                    else power.Rows.Add(f["FILE_ID"], uksn, "", false, false, false, false);
                }
                res.AcceptChanges();
                return res;
            });
        }

        static bool AddShareRow(DataRow n, string company)
        {
            n["FILE_TYPE"] = n.IsNull("FILE_TYPE") ? "0" : n["FILE_TYPE"];
            if (n.IsNull("FILE_SIZE")) n["FILE_SIZE"] = "0";
            if (n.IsNull("CREATE_TIME")) n["CREATE_TIME"] = DateTime.Now;
            if (n.IsNull("MODIFY_TIME")) n["MODIFY_TIME"] = n["CREATE_TIME"];
            if (n.IsNull("PARENT_ID")) n["PARENT_ID"] = "0";
            foreach (var c in new[] { "AUTHOR_UKSN", "FILE_PATH", "LEADER_ID", "USER_ACL", "AUTHOR_NAME" })
                if (n.IsNull(c)) n[c] = "";
            if (n.IsNull("COMPANY_NAME")) n["COMPANY_NAME"] = company ?? "";
            return true;
        }

        /// <summary>应用文件表（与收件箱表）的改动；返回新加的共享行。</summary>
        static List<DataRow> ApplyFileLists(DataSet st, DataSet ds, string company, bool shared, bool inbox)
        {
            var added = new List<DataRow>();
            if (shared)
                Apply(st.Tables[Store.Share], In(ds, Store.Share, 0), new[] { "FILE_ID" }, n => { added.Add(n); return AddShareRow(n, company); });
            if (inbox)
                Apply(st.Tables[Store.Private], In(ds, Store.Private, 1), new[] { "FILE_ID" }, n => false);
            return added;
        }

        [WebMethod]
        public string UpdateSharedFileList(string[] credentials, DataSet ds)
        {
            return Do(st => { ApplyFileLists(st, ds, At(credentials, 1), true, true); return "0"; });
        }

        /// <summary>新建文件夹：加入新行并记日志“新建文件夹”。</summary>
        [WebMethod]
        public string UpdateSharedFileListLog(string[] credentials, string company, DataSet ds, string timeName, string nodePath)
        {
            return Do(st =>
            {
                foreach (DataRow n in ApplyFileLists(st, ds, company, true, true))
                    AddLog(st, (string)n["AUTHOR_UKSN"], (string)n["AUTHOR_NAME"], company, "新建文件夹", (string)n["FILENAME"], nodePath);
                return "0";
            });
        }

        /// <summary>同一父下是否已有别的同名项（true = 已存在）。</summary>
        [WebMethod]
        public bool CheckName(string parentId, string newName, string fileId, string flag)
        {
            return Do(ds =>
            {
                if (parentId == "*inbox")
                {
                    int n;
                    DataRow me = int.TryParse(fileId, out n) ? ds.Tables[Store.Private].Rows.Find(n) : null;
                    return me != null && Rows(ds, Store.Private, r => r["RECEIVER_UKSN"].Equals(me["RECEIVER_UKSN"])
                        && (string)r["FILENAME"] == newName && r["FILE_ID"].ToString() != fileId).Any();
                }
                DataRow self = ShareById(ds, fileId);
                if (string.IsNullOrEmpty(parentId)) parentId = self == null ? "0" : self["PARENT_ID"].ToString();
                string company = self == null ? null : (string)self["COMPANY_NAME"];
                return Rows(ds, Store.Share, r => r["PARENT_ID"].ToString() == parentId && (string)r["FILENAME"] == newName
                    && r["FILE_ID"].ToString() != fileId && (company == null || (string)r["COMPANY_NAME"] == company)).Any();
            });
        }

        /// <summary>剪切粘贴：把这些文件移到目标文件夹，记“移动文件”（调用者不明，操作者留空）。</summary>
        [WebMethod]
        public bool NetdiskCutFiles(string[] serverPaths, string targetFolderId)
        {
            return Do(ds =>
            {
                foreach (string path in serverPaths ?? new string[0])
                    foreach (DataRow r in ShareByPath(ds, path))
                    {
                        r["PARENT_ID"] = targetFolderId;
                        AddLog(ds, "", "", (string)r["COMPANY_NAME"], "移动文件", (string)r["FILENAME"], FullPath(ds, targetFolderId));
                    }
                return true;
            });
        }

        /// <summary>删除文件与文件夹（文件夹连同其下所有项），记“删除文件”/“删除文件夹”。</summary>
        [WebMethod]
        public bool WebFileDel(string[] userInfo, string parentNodePath, string[] ids, string[] isDirFlags)
        {
            return Do(ds =>
            {
                foreach (string id in ids ?? new string[0])
                {
                    DataRow r = ShareById(ds, id);
                    if (r == null || r.RowState == DataRowState.Deleted) continue;
                    bool dir = r["FILE_TYPE"].ToString() == "0";
                    AddLog(ds, userInfo, dir ? "删除文件夹" : "删除文件", (string)r["FILENAME"], parentNodePath);
                    var todo = new List<DataRow> { r };
                    for (int i = 0; i < todo.Count; i++)
                        todo.AddRange(Rows(ds, Store.Share, x => x["PARENT_ID"].ToString() == todo[i]["FILE_ID"].ToString()));
                    foreach (DataRow x in todo) DeleteShare(ds, x);
                }
                return true;
            });
        }

        [WebMethod]
        public string GetFileIdByPath(string serverPath)
        {
            return Do(ds => ShareByPath(ds, serverPath).Select(r => r["FILE_ID"].ToString()).FirstOrDefault() ?? "");
        }

        // ---------------- 上传与下载 ----------------

        /// <summary>fileInfor = {文件名, 目标显示路径, 父文件夹编号}。建一条“未完成”的记录与空的存储文件；返回 {编号, 服务器路径}。</summary>
        [WebMethod]
        public string[] uploadWebFilesALL1(string[] userInfo, string[] fileInfor, string storageRoot, int workerNum)
        {
            return Do(ds =>
            {
                string company = At(userInfo, 2);
                string path = NewServerPath(storageRoot, company);
                DataRow n = ds.Tables[Store.Share].NewRow();
                n["FILENAME"] = At(fileInfor, 0);
                n["FILE_SIZE"] = Store.Unfinished;
                n["FILE_TYPE"] = "1";
                n["AUTHOR_UKSN"] = At(userInfo, 0);
                n["AUTHOR_NAME"] = At(userInfo, 1);
                n["PARENT_ID"] = At(fileInfor, 2);
                n["FILE_PATH"] = path;
                AddShareRow(n, company);
                ds.Tables[Store.Share].Rows.Add(n);
                return new[] { n["FILE_ID"].ToString(), path };
            });
        }

        /// <summary>第 partNo 块（从 1 起）写在存储文件的 (partNo-1)*131088 处，其后截断。已完成的文件不再接受写入。</summary>
        [WebMethod]
        public bool uploadWebFilesBlockNew(string serverPath, string serverDir, string fileName, int partNo, byte[] data)
        {
            return Do(ds =>
            {
                var rows = ShareByPath(ds, serverPath).Concat(InboxByPath(ds, serverPath)).ToList();
                if (rows.Count == 0 || rows.Any(r => r["FILE_SIZE"].ToString() != Store.Unfinished)) return false;
                long offset = (long)(partNo - 1) * Store.BlockSize;
                if (data == null || data.Length > Store.BlockSize || partNo < 1) return false;
                using (var fs = new FileStream(Store.BlockFile(serverPath), FileMode.OpenOrCreate, FileAccess.Write))
                {
                    if (offset > fs.Length) return false;
                    fs.Position = offset;
                    fs.Write(data, 0, data.Length);
                    fs.SetLength(offset + data.Length);
                }
                return true;
            });
        }

        /// <summary>上传完成：FILE_SIZE 记为存储（加密后）的长度，记“上传文件”。</summary>
        [WebMethod]
        public void UpdateFileSizeNew(string fileId, string serverPath)
        {
            Do(ds =>
            {
                DataRow r = ShareById(ds, fileId) ?? ShareByPath(ds, serverPath).FirstOrDefault();
                if (r == null) return;
                r["FILE_SIZE"] = BlockLength((string)r["FILE_PATH"]).ToString();
                r["MODIFY_TIME"] = DateTime.Now;
                AddLog(ds, (string)r["AUTHOR_UKSN"], (string)r["AUTHOR_NAME"], (string)r["COMPANY_NAME"], "上传文件",
                    (string)r["FILENAME"], FullPath(ds, r["PARENT_ID"].ToString()));
            });
        }

        [WebMethod]
        public void DeleteUnfinishedFile(string[] userInfo, string somePath, string serverPath)
        {
            Do(ds => { foreach (DataRow r in ShareByPath(ds, serverPath)) DeleteShare(ds, r); });
        }

        static byte[] ReadBlock(string serverPath, long offset)
        {
            string f = Store.BlockFile(serverPath);
            if (!File.Exists(f) || offset < 0) return null;
            using (var fs = new FileStream(f, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                if (offset >= fs.Length) return new byte[0];
                var buf = new byte[Math.Min(Store.BlockSize, fs.Length - offset)];
                fs.Position = offset;
                int got = 0;
                while (got < buf.Length) got += fs.Read(buf, got, buf.Length - got);
                return buf;
            }
        }

        /// <summary>返回存储字节 [offset, offset+131088)，即一个加密块；按 offset 读，partNo 不用。</summary>
        [WebMethod]
        public byte[] downloadUserWebFilesBlockNew(string serverPath, string serverDir, string storedName, int partNo, long offset)
        {
            return ReadBlock(serverPath, offset);
        }

        [WebMethod]
        public byte[] DownloadFileData(string serverPath, long offset)
        {
            return ReadBlock(serverPath, offset);
        }

        // ---------------- 发送附件与收件箱 ----------------

        /// <summary>给每个接收者一条收件箱记录（共用一个存储文件）；返回 {编号, 服务器路径}。</summary>
        [WebMethod]
        public string[] uploadPrivateFileALL1(string[] userInfo, string fileName, string[] recieverlist, string Msg, string storageRoot)
        {
            return Do(ds =>
            {
                string path = NewServerPath(storageRoot, At(userInfo, 2));
                string id = "";
                foreach (string u in (recieverlist ?? new string[0]).Where(u => !string.IsNullOrEmpty(u)).Distinct())
                {
                    DataRow n = ds.Tables[Store.Private].Rows.Add(null, fileName, Store.Unfinished, At(userInfo, 0), DateTime.Now,
                        "*inbox", path, path, Msg ?? "", u, At(userInfo, 2));
                    if (id == "") id = n["FILE_ID"].ToString();
                }
                return new[] { id, path };
            });
        }

        [WebMethod]
        public void UpdatePrivateFileSizeNew(string serverPath)
        {
            Do(ds => { foreach (DataRow r in InboxByPath(ds, serverPath)) r["FILE_SIZE"] = BlockLength(serverPath).ToString(); });
        }

        /// <summary>发送者取消发送：删掉该文件的所有收件箱记录；接收者剪切下载后：只删自己的那条。</summary>
        [WebMethod]
        public void DeleteUnfinishedPrivateFile(string[] userInfo, string somePath, string serverPath)
        {
            Do(ds =>
            {
                string me = At(userInfo, 0);
                var rows = InboxByPath(ds, serverPath).ToList();
                bool sender = rows.Any(r => (string)r["SENDER_UKSN"] == me);
                foreach (DataRow r in rows.Where(r => sender || (string)r["RECEIVER_UKSN"] == me)) r.Delete();
                DropUnreferenced(ds, serverPath);
            });
        }

        [WebMethod]
        public bool PrivateFileDel(string[] userInfo, string[] paths, string[] ids)
        {
            return Do(ds =>
            {
                foreach (string id in ids ?? new string[0])
                {
                    int n;
                    DataRow r = int.TryParse(id, out n) ? ds.Tables[Store.Private].Rows.Find(n) : null;
                    if (r == null || (string)r["RECEIVER_UKSN"] != At(userInfo, 0)) continue;
                    string path = (string)r["FILE_PATH"];
                    r.Delete();
                    DropUnreferenced(ds, path);
                }
                return true;
            });
        }

        [WebMethod]
        public string UpdatePrivateFileList(string company, DataSet ds)
        {
            return Do(st => { ApplyFileLists(st, ds, company, false, true); return "0"; });
        }

        // ---------------- 权限 ----------------

        [WebMethod]
        public DataSet GetUsersPowerToFileOrDir(int fileId)
        {
            return Do(ds => Result(ds.Tables[Store.Power], Rows(ds, Store.Power, r => (int)r["FILE_ID"] == fileId)));
        }

        [WebMethod]
        public string UpdateUsersPowerToFileOrDir(int fileId, DataSet ds)
        {
            return Do(st =>
            {
                Apply(st.Tables[Store.Power], In(ds, Store.Power, 0), new[] { "FILE_ID", "USER_UKSN" }, n =>
                {
                    string u = n["USER_UKSN"].ToString();
                    n["FILE_ID"] = fileId;
                    if (n.IsNull("REMARK")) n["REMARK"] = "";
                    return u != "" && !Rows(st, Store.Power, r => (int)r["FILE_ID"] == fileId && (string)r["USER_UKSN"] == u).Any();
                });
                return "0";
            });
        }

        // ---------------- 日志 ----------------

        [WebMethod]
        public void LOG_login(string[] userInfo) { Do(ds => AddLog(ds, userInfo, "登录iCoffer", "", "")); }

        [WebMethod]
        public void LOG_Exit(string[] userInfo) { Do(ds => AddLog(ds, userInfo, "退出iCoffer", "", "")); }

        /// <summary>fileInfo = {本地文件名, 网盘显示路径或“收件箱”}。</summary>
        [WebMethod]
        public void LOG_DownloadFile(string[] userInfo, string[] fileInfo)
        {
            Do(ds => AddLog(ds, userInfo, "下载文件", At(fileInfo, 0), At(fileInfo, 1)));
        }

        /// <summary>type "0" 文件夹，"1" 文件。</summary>
        [WebMethod]
        public void LOG_RenameFile(string[] userInfo, string objectName, string nodePath, string type)
        {
            Do(ds => AddLog(ds, userInfo, type == "0" ? "重命名文件夹" : "重命名文件", objectName, nodePath));
        }

        [WebMethod]
        public DataSet GetLogInformation(string company)
        {
            return Do(ds => LogResult(ds, r => (string)r["COMPANY_NAME"] == company));
        }

        [WebMethod]
        public DataSet GetPersonLogInfo(string company, string uksn)
        {
            return Do(ds => LogResult(ds, r => (string)r["COMPANY_NAME"] == company && (string)r["OPERATOR_UKSN"] == uksn));
        }

        /// <summary>删除收到的 DataSet 里标为删除的日志行（按原 E盾号与时间找）。</summary>
        [WebMethod]
        public void UpdateLog(DataSet logSet, string company)
        {
            Do(st => Apply(st.Tables[Store.Log], In(logSet, Store.Log, 0), new[] { "OPERATOR_UKSN", "OPERATE_TIME" }, n => false));
        }

        /// <summary>清空历史操作：删掉符合当前筛选（姓名、时间下限、类型，“全部”不限）的日志，返回公司余下的日志。</summary>
        [WebMethod]
        public DataSet UpdateNullLog(string company, string userName, string timeLowerBound, string action)
        {
            return Do(ds =>
            {
                DateTime bound = DateTime.MinValue;
                bool hasBound = !string.IsNullOrEmpty(timeLowerBound) && (DateTime.TryParse(timeLowerBound, out bound)
                    || DateTime.TryParse(timeLowerBound, CultureInfo.GetCultureInfo("zh-CN"), DateTimeStyles.None, out bound));
                foreach (DataRow r in Rows(ds, Store.Log, r => (string)r["COMPANY_NAME"] == company
                    && (string.IsNullOrEmpty(userName) || userName == "全部" || (string)r["OPERATOR_NAME"] == userName)
                    && (string.IsNullOrEmpty(action) || action == "全部" || (string)r["ACTION"] == action)
                    && (!hasBound || (DateTime)r["OPERATE_TIME"] > bound)))
                    r.Delete();
                return LogResult(ds, r => (string)r["COMPANY_NAME"] == company);
            });
        }

        // ---------------- 网盘容量与公司信息 ----------------

        /// <summary>{网盘名, 总容量, 已用, 分区容量, 剩余}，容量为字节数的字符串；已用按存储文件实算。</summary>
        [WebMethod]
        public string[] GetNetDiskInfos(string company)
        {
            return Do(ds =>
            {
                DataRow c = CompanyRow(ds, company);
                if (c == null) return new[] { "", "0", "0", "0", "0" };
                var paths = Rows(ds, Store.Share, r => (string)r["COMPANY_NAME"] == company && r["FILE_TYPE"].ToString() == "1")
                    .Concat(Rows(ds, Store.Private, r => (string)r["COMPANY_NAME"] == company))
                    .Select(r => r["FILE_PATH"].ToString()).Where(p => p != "").Distinct();
                long cap = (long)c["CAPACITY"], used = paths.Sum(p => BlockLength(p));
                return new[] { c["DISK_NAME"].ToString(), cap.ToString(), used.ToString(), c["DEPT_CAPACITY"].ToString(), (cap - used).ToString() };
            });
        }

        /// <summary>剩余容量由服务器按存储文件实算（见 GetNetDiskInfos），客户端报来的值不用。</summary>
        [WebMethod]
        public void UpdateRemainVolume(string remainingBytes, string company)
        {
        }

        /// <summary>改公司（网盘）显示名；公司键不变。</summary>
        [WebMethod]
        public void UpdateDiskVolume(string company, string newDisplayName)
        {
            Do(ds => { DataRow c = CompanyRow(ds, company); if (c != null && !string.IsNullOrEmpty(newDisplayName)) c["DISK_NAME"] = newDisplayName; });
        }
    }
}
