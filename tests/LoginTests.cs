// 登录：Program.LoginCheck（私有，经反射调用），如 Main 那样先给 Program.iCofferWebService 一个新的代理。
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Store = companyService.Store;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using userwebfiles.WebReference;

namespace userwebfiles.Tests
{
    /// <summary>
    /// Drives the private Program.LoginCheck through reflection and then checks the outcome in
    /// three places: the static Program properties it fills, the Store tables, and the dialog texts
    /// that ModalHelper records.
    /// </summary>
    [TestClass]
    public class LoginTests
    {
        /// <summary>
        /// Company whose licence the tests turn on through Store.SetLicence; every test that turns
        /// it on sets it back to not bought with no expiry in finally, so the next test starts
        /// unlicensed.
        /// </summary>
        const string Company = "华远科技";
        /// <summary>
        /// Flags for the private static members iCofferWebService and LoginCheck; the public
        /// properties are read with GetProperty's default flags.
        /// </summary>
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Static;
        /// <summary>
        /// Program is found by name in the assembly that defines Service, and every member of it is
        /// reached only through reflection.
        /// </summary>
        static readonly Type Program = typeof(Service).Assembly.GetType("userwebfiles.Program");

        /// <summary>
        /// Reads a public static property of Program by name, so any assert after a LoginCheck sees
        /// the state that call left behind.
        /// </summary>
        static object Get(string property) { return Program.GetProperty(property).GetValue(null); }

        /// <summary>
        /// Callers create the ModalHelper before calling, so its timer is already running to answer
        /// and record any dialog LoginCheck opens during the synchronous Invoke.
        /// </summary>
        static bool LoginCheck(string uksn, ModalHelper modal)
        {
            Program.GetField("iCofferWebService", Private).SetValue(null, new Service());
            // UserUKSN is given the same serial as the argument, and both are set before the
            // invoke, so the property and the parameter agree during the check.
            Program.GetProperty("UserUKSN").SetValue(null, uksn);
            // An exception thrown inside LoginCheck arrives wrapped in a
            // TargetInvocationException; the result is unboxed as bool.
            return (bool)Program.GetMethod("LoginCheck", Private).Invoke(null, new object[] { uksn });
        }

        [TestMethod]
        public void UnknownKeyIsRefusedAsUnregistered()
        {
            using (var modal = new ModalHelper())
            {
                // An unknown serial must be refused, and the only dialog allowed is the
                // not-registered message.
                Assert.IsFalse(LoginCheck("UK9999", modal));
                CollectionAssert.AreEqual(new[] { "对不起！你的E盾没有注册" }, modal.Messages);
            }
        }

        [TestMethod]
        public void RegisteredKeyIsRefusedWhileNotBought()
        {
            using (var modal = new ModalHelper())
            {
                // UK0002 with the licence in its default not-bought state must be refused with
                // exactly the not-bought message.
                Assert.IsFalse(LoginCheck("UK0002", modal));
                CollectionAssert.AreEqual(new[] { "对不起！您没有购买企业版iCoffer服务！" }, modal.Messages);
            }
        }

        /// <summary>
        /// Runs three logins in order: a licence that expired yesterday refuses UK0002; a licence
        /// 30 days ahead lets UK0001 in and fills Program's user properties and a log row; a login
        /// as UK0003 then overwrites the user name and role.
        /// </summary>
        [TestMethod]
        public void BoughtAndPaidCompanyLogsIn()
        {
            try
            {
                // Bought, with an expiry of yesterday (DateTime.Today.AddDays(-1)), so the licence
                // has already run out.
                Store.SetLicence(Company, true, DateTime.Today.AddDays(-1));
                using (var modal = new ModalHelper())
                {
                    Assert.IsFalse(LoginCheck("UK0002", modal));
                    CollectionAssert.AreEqual(new[] { "对不起！您的iCoffer企业版服务已经过期\n程序将自动退出" }, modal.Messages);
                }

                Store.SetLicence(Company, true, DateTime.Today.AddDays(30));
                using (var modal = new ModalHelper())
                {
                    Assert.IsTrue(LoginCheck("UK0001", modal));
                    // A successful login opens no dialog at all, so the recorded list stays empty.
                    Assert.AreEqual(0, modal.Messages.Count);
                }
                Assert.AreEqual("127.0.0.1", Get("Url"));
                Assert.AreEqual("张敏", Get("UserName"));
                Assert.AreEqual(Company, Get("UserCompany"));
                Assert.AreEqual("1", Get("UserRole"));
                Assert.AreEqual("hy2024aeskey0001", Get("KeyForAESFromDB"));
                Assert.AreEqual("D:", Get("serviceDiskForUpload"));
                // NetDiskInfos is a string array: index 0 is the disk name, and index 1 must equal
                // index 4, which the delete test reads as remaining capacity.
                string[] disk = (string[])Get("NetDiskInfos");
                Assert.AreEqual("华远科技网盘", disk[0]);
                Assert.AreEqual(disk[1], disk[4]);
                // The login must also have written a log row with this operator serial and the
                // login action.
                Assert.IsTrue(Store.Load().Tables[Store.Log].Rows.Cast<DataRow>()
                    .Any(r => (string)r["OPERATOR_UKSN"] == "UK0001" && (string)r["ACTION"] == "登录iCoffer"));

                using (var modal = new ModalHelper())
                {
                    // A second login with another serial must replace the name and role left by
                    // the previous one.
                    Assert.IsTrue(LoginCheck("UK0003", modal));
                }
                Assert.AreEqual("王芳", Get("UserName"));
                Assert.AreEqual("0", Get("UserRole"));
            }
            finally
            {
                // Runs even when an assert fails, so the licence never stays bought for other
                // tests.
                Store.SetLicence(Company, false, null);
            }
        }
        /// <summary>
        /// First, with the company and UK0002 marked not activated, UK0001 accepts activation but
        /// enters a wrong code, so it is refused and no AES key is set; then UK0002 accepts the
        /// offer to ask the super administrator and its request is stored.
        /// </summary>
        [TestMethod]
        public void ActivationIsRefusedAndStaffActivationIsRequested()
        {
            try
            {
                Store.SetLicence(Company, true, DateTime.Today.AddDays(30));
                DataSet ds = Store.Load();
                // Rows.Find uses each table's primary key: the company name for the company table
                // and the key serial for the person table.
                ds.Tables[Store.Company].Rows.Find(Company)["ACTIVATED"] = false;
                ds.Tables[Store.Person].Rows.Find("UK0002")["ACTIVATED"] = false;
                Store.Save(ds);
                using (var modal = new ModalHelper())
                {
                    // Handles only the activation form. It returns true at once and does the
                    // typing and the click later through BeginInvoke on the form's own loop, so
                    // the OK handler's message box can be answered by later ticks; message boxes
                    // return false and get the default OK.
                    modal.Answer = f =>
                    {
                        if (!(f is Form_ActivateiCoffer)) return false;
                        f.BeginInvoke((Action)(() =>
                        {
                            // The same text in all three boxes must be rejected by gb_ok_Click;
                            // Close then ends the dialog so LoginCheck can go on.
                            foreach (string box in new[] { "textBox1", "textBox2", "textBox3" }) Session.Get<TextBox>(f, box).Text = "华远科技";
                            Session.Click(f, "gb_ok_Click");
                            f.Close();
                        }));
                        return true;
                    };
                    Assert.IsFalse(LoginCheck("UK0001", modal));
                    // A failed activation must leave KeyForAESFromDB null.
                    Assert.IsNull(Get("KeyForAESFromDB"));
                    CollectionAssert.AreEqual(new[] { "您的企业版iCoffer尚未激活，现在激活吗？", "激活企业版", "激活失败，请检查激活码" }, modal.Messages);

                    // Clearing both means the second login is recorded on its own and gets only
                    // the default OK answer.
                    modal.Messages.Clear();
                    modal.Answer = null;
                    // Set before the second login and removed in finally, so it never carries over
                    // into other tests.
                    Environment.SetEnvironmentVariable("EKEY_UKSN", "UK0002");
                    Assert.IsFalse(LoginCheck("UK0002", modal));
                    CollectionAssert.AreEqual(new[] { "您的帐户尚未激活，需要向超级管理员申请激活吗？", "激活申请发送成功，请等待超级管理员回复" }, modal.Messages);
                    Assert.AreNotEqual("", Store.Load().Tables[Store.Person].Rows.Find("UK0002")["EXCHANGE_CERT"]);
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("EKEY_UKSN", null);
                Store.SetLicence(Company, false, null);
                // Loaded after SetLicence has saved, so saving the restored ACTIVATED flag writes
                // that licence change back as well rather than stale data.
                DataSet ds = Store.Load();
                ds.Tables[Store.Person].Rows.Find("UK0002")["ACTIVATED"] = true;
                Store.Save(ds);
            }
        }
    }
}
