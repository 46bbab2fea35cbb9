// 替身：Microsoft.VisualStudio.TeamSystem.Data.UnitTesting.DatabaseTestClass（Visual Studio 数据库单元测试的
// TestService：部署数据库项目、生成测试数据），此处不可得。src/DatabaseSetup.cs 在测试程序集初始化时调用它。
// 这里改为写公司服务器替身的库（companyService.Store，位置见 Store.cs：USERWEBFILES_DATA 或仓库根下 data/）。
//
// DeployDatabaseProject()：新的空库（只有架构），并清掉所有上传块文件。
// GenerateData() 生成的数据：
//   公司键 “华远科技”，网盘名 “华远科技网盘”，容量 5 GB（分区容量 1 GB），AES 密钥串 “hy2024aeskey0001”，
//   服务器主机 127.0.0.1，存储盘 “D:”；未购买、未激活、未付费（购买与付费只由测试自己设：Store.SetLicence）。
//   部门：行政部、研发部、市场部。
//   人员（E盾号 / 工号 / 姓名 / 部门 / 角色）：
//     UK0001 / HY001 / 张敏 / 行政部 / 超级管理员（公司管理员的 E盾）
//     UK0002 / HY002 / 李强 / 研发部 / 普通用户（帐户已激活）
//     UK0003 / HY003 / 王芳 / 市场部 / 普通用户（帐户已激活）
//   E盾的口令不在库里，由 E盾替身的 EKEY_PIN 给出。
//   文件夹（编号 名称 父 保密 负责人 可访问者）：
//     1 公共资料 0 否；2 研发项目 0 是 UK0002 UK0001*UK0002；3 设计文档 2 否；4 市场资料 0 是 UK0003 UK0001*UK0003。
//   权限：UK0002 在 2、UK0003 在 4 上四项权限全有。日志：管理员新建这四个文件夹的记录。
//   文件由测试自己上传。
using System;
using System.Data;
using companyService;

namespace Microsoft.VisualStudio.TeamSystem.Data.UnitTesting
{
    public class DatabaseTestClass
    {
        static readonly DatabaseTestService service = new DatabaseTestService();
        public static DatabaseTestService TestService { get { return service; } }
    }

    public class DatabaseTestService
    {
        public const string Company = "华远科技", Admin = "UK0001", Staff1 = "UK0002", Staff2 = "UK0003";

        public void DeployDatabaseProject()
        {
            Store.Deploy();
        }

        public void GenerateData()
        {
            DataSet ds = Store.Load();
            ds.Tables[Store.Company].Rows.Add(Company, "华远科技网盘", Admin, "hy2024aeskey0001", "127.0.0.1", "D:",
                5L << 30, 1L << 30, false, false, DBNull.Value, DBNull.Value);
            foreach (var d in new[] { "行政部", "研发部", "市场部" })
                ds.Tables[Store.Department].Rows.Add(d, Company, d == "研发部" ? "产品研发" : "");
            var person = ds.Tables[Store.Person];
            person.Rows.Add(Admin, "HY001", Company, "张敏", "女", "行政部", "超级管理员", "010-81230001", "zhangmin@huayuan.cn", "北京市海淀区", true, "");
            person.Rows.Add(Staff1, "HY002", Company, "李强", "男", "研发部", "普通用户", "010-81230002", "liqiang@huayuan.cn", "北京市朝阳区", true, "");
            person.Rows.Add(Staff2, "HY003", Company, "王芳", "女", "市场部", "普通用户", "010-81230003", "wangfang@huayuan.cn", "北京市西城区", true, "");

            DateTime t = DateTime.Today.AddDays(-1).AddHours(9);
            var share = ds.Tables[Store.Share];
            var folders = new[]
            {
                new object[] { "公共资料", "0", false, Admin, "" },
                new object[] { "研发项目", "0", true, Staff1, Admin + "*" + Staff1 },
                new object[] { "设计文档", "2", false, "", "" },
                new object[] { "市场资料", "0", true, Staff2, Admin + "*" + Staff2 },
            };
            for (int i = 0; i < folders.Length; i++)
            {
                object[] f = folders[i];
                DateTime at = t.AddMinutes(i);
                share.Rows.Add(null, f[0], "0", at, at, "0", Admin, f[1], "", f[3], f[4], f[2], Company, "张敏");
                ds.Tables[Store.Log].Rows.Add(Admin, "张敏", at, "新建文件夹", f[0], "华远科技网盘", Company);
            }
            ds.Tables[Store.Power].Rows.Add(2, Staff1, "", true, true, true, true);
            ds.Tables[Store.Power].Rows.Add(4, Staff2, "", true, true, true, true);
            Store.Save(ds);
        }
    }
}
