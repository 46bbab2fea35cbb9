// 替身：公司服务器的数据库与文件存储（原服务器的库与存储盘此处不可得）。
// 库是一个 DataSet，连同架构存为 XML（store.xml），上传的块存为文件（blocks/ 下，一个服务器路径一个文件）。
// 数据目录由环境变量 USERWEBFILES_DATA 给出；未设时为仓库根（含 userwebfiles.slnx 的目录）下的 data/。
// 表与列只在这里定义一次；服务器（Service.cs）与 DatabaseTestClass 替身都用它。
// 测试若要让公司“已购买、已付费”，调用 Store.SetLicence，或 Load()、改公司表的行、Save()。
using System;
using System.Data;
using System.IO;

namespace companyService
{
    public static class Store
    {
        public const string Company = "公司表", Department = "部门表", Person = "人员信息列表",
            Share = "共享文件列表", Private = "私有文件列表", Power = "filedirpower", Log = "日志表";
        public const string Unfinished = "未完成";
        public const int BlockSize = 131088;

        public static string DataDir
        {
            get
            {
                string d = Environment.GetEnvironmentVariable("USERWEBFILES_DATA");
                if (!string.IsNullOrEmpty(d)) return d;
                for (var p = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); p != null; p = p.Parent)
                    if (File.Exists(Path.Combine(p.FullName, "userwebfiles.slnx"))) return Path.Combine(p.FullName, "data");
                return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
            }
        }
        static string StoreFile { get { return Path.Combine(DataDir, "store.xml"); } }
        public static string BlockDir { get { return Path.Combine(DataDir, "blocks"); } }

        /// <summary>服务器路径（反斜杠分隔，最后一段是存储名）对应的块文件。</summary>
        public static string BlockFile(string serverPath)
        {
            string p = NormalizePath(serverPath);
            return Path.Combine(BlockDir, p.Substring(p.LastIndexOf('\\') + 1));
        }

        /// <summary>把重复的反斜杠并成一个（客户端有处把每个 \ 写成 \\）。</summary>
        public static string NormalizePath(string p)
        {
            if (p == null) return "";
            while (p.Contains("\\\\")) p = p.Replace("\\\\", "\\");
            return p;
        }

        static DataTable Table(DataSet ds, string name, params object[] cols)
        {
            var t = ds.Tables.Add(name);
            for (int i = 0; i < cols.Length; i += 2) t.Columns.Add((string)cols[i], (Type)cols[i + 1]);
            return t;
        }

        /// <summary>空库：所有表与列。</summary>
        public static DataSet CreateSchema()
        {
            Type s = typeof(string), b = typeof(bool), dt = typeof(DateTime), l = typeof(long), n = typeof(int);
            var ds = new DataSet("companyStore");
            // COMPANY_NAME 是公司键（客户端的 UserCompany），DISK_NAME 是显示的网盘名（NetDiskInfos[0]）。
            var c = Table(ds, Company, "COMPANY_NAME", s, "DISK_NAME", s, "ADMIN_UKSN", s, "AES_KEY", s,
                "SERVER_HOST", s, "STORAGE_ROOT", s, "CAPACITY", l, "DEPT_CAPACITY", l,
                "BOUGHT", b, "ACTIVATED", b, "ACTIVATE_TIME", dt, "PAID_UNTIL", dt);
            c.PrimaryKey = new[] { c.Columns[0] };
            Table(ds, Department, "DEPARTMENT_NAME", s, "COMPANY_NAME", s, "REMARK", s);
            // 前 10 列按 Constants.cs 的人事列顺序；后两列是帐户激活状态与激活申请（交换证书）。
            var p = Table(ds, Person, "用户EKEY号", s, "员工工号", s, "公司名称", s, "员工姓名", s, "员工性别", s,
                "部门名称", s, "用户角色", s, "员工电话", s, "邮箱地址", s, "员工地址", s, "ACTIVATED", b, "EXCHANGE_CERT", s);
            p.PrimaryKey = new[] { p.Columns[0] };
            var f = Table(ds, Share, "FILE_ID", n, "FILENAME", s, "FILE_SIZE", s, "CREATE_TIME", dt, "MODIFY_TIME", dt,
                "FILE_TYPE", s, "AUTHOR_UKSN", s, "PARENT_ID", s, "FILE_PATH", s, "LEADER_ID", s, "USER_ACL", s,
                "PROTECTED", b, "COMPANY_NAME", s, "AUTHOR_NAME", s);
            var i = Table(ds, Private, "FILE_ID", n, "FILENAME", s, "FILE_SIZE", s, "SENDER_UKSN", s, "SEND_TIME", dt,
                "PARENT_ID", s, "FILE_PATH", s, "SERVER_PATH", s, "MSG_TEXT", s, "RECEIVER_UKSN", s, "COMPANY_NAME", s);
            foreach (var t in new[] { f, i })
            {
                t.Columns[0].AutoIncrement = true;
                t.Columns[0].AutoIncrementSeed = 1;
                t.PrimaryKey = new[] { t.Columns[0] };
            }
            f.Columns["PROTECTED"].AllowDBNull = false;
            f.Columns["PROTECTED"].DefaultValue = false;
            // P0 访问/下载，P1 上传/移入，P2 修改属性，P3 删除/重命名。
            var w = Table(ds, Power, "FILE_ID", n, "USER_UKSN", s, "REMARK", s, "P0", b, "P1", b, "P2", b, "P3", b);
            for (int k = 3; k < 7; k++) { w.Columns[k].AllowDBNull = false; w.Columns[k].DefaultValue = false; }
            Table(ds, Log, "OPERATOR_UKSN", s, "OPERATOR_NAME", s, "OPERATE_TIME", dt, "ACTION", s, "OBJECT_NAME", s,
                "REMARK", s, "COMPANY_NAME", s);
            return ds;
        }

        public static DataSet Load()
        {
            if (!File.Exists(StoreFile)) return CreateSchema();
            var ds = new DataSet();
            ds.ReadXml(StoreFile, XmlReadMode.ReadSchema);
            ds.AcceptChanges();
            return ds;
        }

        public static void Save(DataSet ds)
        {
            Directory.CreateDirectory(DataDir);
            ds.AcceptChanges();
            ds.WriteXml(StoreFile, XmlWriteMode.WriteSchema);
        }

        /// <summary>新的空库：只有架构，并清掉所有块文件。</summary>
        public static void Deploy()
        {
            if (Directory.Exists(BlockDir)) Directory.Delete(BlockDir, true);
            Directory.CreateDirectory(BlockDir);
            Save(CreateSchema());
        }

        /// <summary>设定公司的购买（同时视为已激活）与付费截止日；paidUntil 为 null 表示未付费。</summary>
        public static void SetLicence(string company, bool bought, DateTime? paidUntil)
        {
            var ds = Load();
            DataRow r = ds.Tables[Company].Rows.Find(company);
            r["BOUGHT"] = bought;
            r["ACTIVATED"] = bought;
            r["PAID_UNTIL"] = paidUntil.HasValue ? (object)paidUntil.Value : DBNull.Value;
            Save(ds);
        }
    }
}
