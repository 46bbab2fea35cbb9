/*
 * Runs the client start-up: a login dialog, a launch of AutoUpdate.exe, a check that the hardware
 * key is present, then LoginCheck. LoginCheck asks the web service about the key's serial and
 * fills the static session fields. Main runs the webFiles window only when LoginCheck returns
 * true; every other path exits. The static properties are process-wide state that later forms
 * read, so LoginCheck must set them before any form uses them. LoginCheck calls userLoginHeader
 * first because the host it returns builds the service URL that every later call uses.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using userwebfiles.WebReference;

namespace userwebfiles
{
    static class Program
    {
        /// <summary>
        /// Session state filled by LoginCheck and read by forms after login; it lives for the whole
        /// process.
        /// </summary>
        private static string useruksn;
        private static string user_company;
        private static string user_department;
        private static string user_team;
        private static string userrole;
        private static string[] netdiskinfo;
        private static string keyforAESfromDB;

        private static DateTime loginDateTime;
        /// <summary>
        /// 用户UKSN
        /// </summary>
        public static string UserUKSN
        {
            set { useruksn = value; }
            get { return useruksn; }
        }
        public static string UserCompany
        {
            get { return user_company; }
            set { user_company = value; }
        }
        public static string[] NetDiskInfos
        {
            get {return netdiskinfo;}
            set {netdiskinfo = value;}
        }
        public static string UserDepartment
        {
            get { return user_department; }
            set { user_department = value; }
        }
        public static string UserTeam
        {
            get { return user_team; }
            set { user_team = value; }
        }
        public static string KeyForAESFromDB
        {
            get { return keyforAESfromDB; }
            set { keyforAESfromDB = value; }
        }

        /// <summary>
        /// 用户角色
        /// </summary>
        public static string UserRole
        {
            get { return userrole; }
            set { userrole = value; }
        }

        /// <summary>
        /// Ten flags, matching the count of POWER_ labels in Constants; all start false.
        /// </summary>
        private static bool[] userpower = new bool[10];
        /// <summary>
        /// 用户下载权限
        /// </summary>
        public static bool[] UserPower
        {
            get { return userpower; }
            set { userpower = value; }
        }
        
        public static DateTime LoginDateTime
        {
            get { return loginDateTime; }
            set { loginDateTime = value; }
        }

        private static string username;
        /// <summary>
        /// 用户名
        /// </summary>
        public static string UserName
        {
            set { username = value; }
            get { return username; }
        }

        /// <summary>
        /// Used only during login: Main creates it and disposes it before the main form runs.
        /// </summary>
        private static Service iCofferWebService;
        /// <summary>
        /// Host returned by userLoginHeader; service URLs are built from it with port 8888 and the
        /// companyService path.
        /// </summary>
        private static string url;
        private static string servicediskforupload;
        /// <summary>
        /// 查得的用户IP
        /// </summary>
        public static string Url
        {
            get
            {
                return url;
            }
            set
            {
                url = value;
            }
        }

        /// <summary>
        /// 存储服务器端用户文件的网盘盘符
        /// </summary>
        public static string serviceDiskForUpload
        {
            get { return servicediskforupload; }
            set { servicediskforupload = value; }
        }


        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Form_Login form_login = new Form_Login();
           
            // The login dialog runs modally first; the rest of start-up runs only when it reports
            // LoginOrCancer as true.
            form_login.ShowDialog();
            if (form_login.LoginOrCancer == true)
            {
                      // AutoUpdate.exe must exist in the start-up folder and is launched without
                      // waiting. If it is missing or fails to start, Main returns before any key
                      // check.
                      try
                        {
                           //如果AutoUpdate.exe存在，执行升级操作
                            if (System.IO.File.Exists(Application.StartupPath + "\\AutoUpdate.exe"))
                            {
                                Process.Start(Application.StartupPath + "\\AutoUpdate.exe");
                            }
                            else
                            {
                                MessageBox.Show("对不起，你的icoffer文件不存在，请重新下载！");
                                return;
                            }
                        }
                        catch (Exception)
                        {
                            MessageBox.Show("对不起，你的icoffer文件缺失，请重新下载！");
                            return;
                        }



                CLIENTCERTCONTROLLib.ClientControlClass ccc = new CLIENTCERTCONTROLLib.ClientControlClass();
                // ISUKConnect must return 1 for a connected key; any other value shows a warning
                // and exits.
                int res = ccc.ISUKConnect();
                if (res == 1)
                {

                    // init must return 0, otherwise the application exits without a message; init
                    // runs before readUKSN.
                    int ret = ccc.init("PROVIDE", "", "");
                    if (ret != 0)
                    {
                        Application.Exit();
                        return;

                    }

                    useruksn = ccc.readUKSN();
                    iCofferWebService = new Service();
                    // On success, the service and the key session are released before webFiles
                    // runs as the main window, and later forms read the static fields LoginCheck
                    // filled.
                    bool ret2 = LoginCheck(useruksn);
                    if (ret2 == true)
                    {
                        iCofferWebService.Dispose();
                        ccc.end();
                        Application.Run(new webFiles());
                    }
                    else { Application.Exit(); }

                }
                else
                {
                    MessageBox.Show("请插入E盾！", "警告", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Application.Exit();
                }
            }
            else
            {
                Application.Exit();
            }
        }

        /// <summary>
        /// Returns true only when the user's data was loaded and the login was logged; every false
        /// return makes Main exit. Example: flags [true, false] take the activation path and return
        /// true only if activation stored a key and the follow-up lookups succeed.
        /// </summary>
        private static bool LoginCheck(string uksn)
        {
            // userLoginHeader returns either the host for this key or "0" for an unregistered one.
            url = iCofferWebService.userLoginHeader(uksn);
            iCofferWebService.Url = "http://" + Url + ":8888/companyService/Service.asmx";

            if (Url == "0")
            {
                MessageBox.Show("对不起！你的E盾没有注册");
                return false;
            }
            // A null result means no enterprise service; otherwise index 0 picks the branch below
            // and index 1 is its second flag.
            bool[] iCofferInfo = iCofferWebService.GetiCofferInfo(uksn);
            if (iCofferInfo == null)
            {
                MessageBox.Show("对不起！您没有购买企业版iCoffer服务！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            
            // Cleared so the activation path can tell from a non-null key whether activation
            // stored one.
            KeyForAESFromDB = null;

            bool isICoffer = iCofferInfo[0];
            if (isICoffer)//icoffer
            {
                bool isEnterPrise = iCofferInfo[1];
                // Role is the string "1" in this branch and "0" in the other.
                UserRole = "1";
                if (isEnterPrise)
                {
                    // GetUserInfoNew returns name, AES key, company and upload disk at indices 0
                    // to 3; null is treated as an expired service.
                    string[] strs = iCofferWebService.GetUserInfoNew(uksn);
                    if (strs == null)
                    {
                        MessageBox.Show("对不起！您的iCoffer企业版服务已经过期\n程序将自动退出", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                    UserName = strs[0];
                    KeyForAESFromDB = strs[1];

                    UserCompany = strs[2];
                    serviceDiskForUpload = strs[3];


                    try
                    {
                            // The disk info lookup and the login log both run inside the try, so a
                            // failure in either shows the exception text and fails the login.
                            netdiskinfo = iCofferWebService.GetNetDiskInfos(user_company);




                        string[] logInfo = { UserUKSN, UserName, UserCompany };
                        iCofferWebService.LOG_login(logInfo);
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show(e.ToString());
                        return false;
                    }
                    return true;
                }
                else
                {
                    if (DialogResult.OK == MessageBox.Show("您的企业版iCoffer尚未激活，现在激活吗？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk))
                    {
                        // The activation dialog runs modally. A key present afterwards lets login
                        // continue with the same lookups as above, plus an UpdateTime call stamped
                        // with the current local time.
                        Form_ActivateiCoffer activateiCofferForm = new Form_ActivateiCoffer();
                        activateiCofferForm.ShowDialog();
                        if (KeyForAESFromDB != null)
                        {
                            string[] strs = iCofferWebService.GetUserInfoNew(uksn);
                            if (strs == null)
                            {
                                MessageBox.Show("对不起！您的iCoffer企业版服务已经过期\n程序将自动退出", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return false;
                            }
                            UserName = strs[0];
                            KeyForAESFromDB = strs[1];

                            UserCompany = strs[2];
                            serviceDiskForUpload = strs[3];


                            iCofferWebService.UpdateTime(UserCompany,System.DateTime.Now);
                            try
                            {
                                netdiskinfo = iCofferWebService.GetNetDiskInfos(user_company);




                                string[] logInfo = { UserUKSN, UserName, UserCompany };
                                iCofferWebService.LOG_login(logInfo);
                            }
                            catch (Exception e)
                            {
                                MessageBox.Show(e.ToString());
                                return false;
                            }
                           
                            return true;
                        }
                    }
                    // Reached when activation is declined or stores no key.
                    return false;
                }
            }
            else
            {
                // In this branch index 1 tells whether the account is activated.
                bool activate = iCofferInfo[1];
                UserRole = "0";
                if (activate)
                {
                    string[] strs = iCofferWebService.GetUserInfoNew(UserUKSN);
                    if (strs == null)
                    {
                        MessageBox.Show("对不起！您的iCoffer企业版服务已经过期\n程序将自动退出", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                    UserName = strs[0];
                    KeyForAESFromDB = strs[1];

                    UserCompany = strs[2];
                    serviceDiskForUpload = strs[3];


                   

                                // These calls have no try block here, so a service exception
                                // leaves LoginCheck instead of returning false.
                                netdiskinfo = iCofferWebService.GetNetDiskInfos(user_company);




                                string[] logInfo = { UserUKSN, UserName, UserCompany };
                                iCofferWebService.LOG_login(logInfo);

                    return true;
                }
                else
                {
                    if (DialogResult.OK == MessageBox.Show("您的帐户尚未激活，需要向超级管理员申请激活吗？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk))
                    {

                        // A separate key session is opened to read the exchange certificate sent
                        // with the activation request; the outcome is only reported, and login
                        // still fails.
                        CLIENTCERTCONTROLLib.ClientControlClass ccc = new CLIENTCERTCONTROLLib.ClientControlClass();
                        ccc.init("PROVIDE", "", "");
                        string exchangeCert = ccc.getExchangeCert();

                        bool activateReq = iCofferWebService.ActivateRequest(UserUKSN, exchangeCert);
                        if (activateReq)
                        {

                            MessageBox.Show("激活申请发送成功，请等待超级管理员回复", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            MessageBox.Show("激活申请未能成功发送，请稍后重试", "提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    }
                }
                // Any account that was not activated ends here, whether or not a request was sent.
                return false;
            }
        }
    }
}
