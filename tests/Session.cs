// 测试辅助：像 Program.LoginCheck 那样登录（测试自己把公司临时标为已购买、已付费，登录后还原），
// 像 Program.Main 那样创建主窗口，经反射调用私有的处理程序与字段，并在等待后台任务时处理消息。
using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Store = companyService.Store;
using userwebfiles.WebReference;

namespace userwebfiles.Tests
{
    /// <summary>
    /// Logs a test user in through the program's own private login check, builds the main window
    /// the way startup does, and reaches private handlers and fields by reflection so tests can
    /// drive the window without real input. Open chains the steps in the order they depend on each
    /// other: Login, then Input, then the window is shown and its pending messages are pumped. Call
    /// unwraps reflection's wrapper exception, so a failing handler surfaces its own exception to
    /// the test. WaitFor and Select pump the message loop on the test thread, which lets work that
    /// is marshalled back to the window complete while a test waits.
    /// </summary>
    static class Session
    {
        /// <summary>
        /// User codes passed to Login and Open; each one also names the saved transfer list file
        /// that the static constructor deletes.
        /// </summary>
        public const string Company = "华远科技", Admin = "UK0001", Staff1 = "UK0002", Staff2 = "UK0003";
        /// <summary>
        /// One flag set finds both the static private fields of Program and the private instance
        /// handlers and fields of forms.
        /// </summary>
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>上次运行留在程序目录（测试宿主的目录）里的传输列表不带进这次</summary>
        static Session()
        {
            // Runs once, on the first use of Session; File.Delete does not throw when the file is
            // already absent.
            foreach (string uksn in new[] { Admin, Staff1, Staff2 })
            {
                System.IO.File.Delete(System.IO.Path.Combine(Application.StartupPath, uksn + ".xml"));
            }
        }

        public static void Login(string uksn)
        {
            // The licence runs thirty days from today only for the duration of the check; the
            // finally block clears it even when the assertion fails, so the saved store is never
            // left marked as paid.
            Store.SetLicence(Company, true, DateTime.Today.AddDays(30));
            try
            {
                // Each login gets a new Service, so nothing held by a previous session's service
                // object carries over.
                typeof(Program).GetField("iCofferWebService", All).SetValue(null, new Service());
                Program.UserUKSN = uksn;
                using (new ModalHelper())
                {
                    // LoginCheck returns a bool; the test fails here when it returns false, and
                    // the finally block still runs.
                    Assert.IsTrue((bool)typeof(Program).GetMethod("LoginCheck", All).Invoke(null, new object[] { uksn }));
                }
            }
            finally
            {
                Store.SetLicence(Company, false, null);
            }
        }

        [DllImport("libX11.so.6")] static extern IntPtr XOpenDisplay(string name);
        [DllImport("libX11.so.6")] static extern int XResetScreenSaver(IntPtr display);
        [DllImport("libX11.so.6")] static extern int XSync(IntPtr display, bool discard);
        /// <summary>
        /// Opened lazily on first use and then reused for every later call.
        /// </summary>
        static IntPtr display;

        /// <summary>像用户刚有过输入那样把 X 的空闲时间归零（Xvfb 上没有输入，空闲满一分钟窗口就自动锁定）</summary>
        public static void Input()
        {
            // A null name makes Xlib use the default display from the environment.
            if (display == IntPtr.Zero) display = XOpenDisplay(null);
            XResetScreenSaver(display);
            // Passing false keeps queued events; the call flushes the reset request and waits
            // until the server has processed it, so the idle time is zero before the window is
            // created.
            XSync(display, false);
        }

        /// <summary>登录后打开主窗口（Load 随 Show 运行）</summary>
        public static webFiles Open(string uksn)
        {
            Login(uksn);
            Input();
            webFiles w = new webFiles();
            w.Show();
            // Processes the messages that Show queued before the window is handed to the test.
            Application.DoEvents();
            return w;
        }

        /// <summary>在 target 的类型及其基类中找私有成员</summary>
        static T Member<T>(object target, Func<Type, T> find) where T : MemberInfo
        {
            // Walks from the runtime type up through its base classes, because a lookup with
            // NonPublic does not return private members declared on a base type.
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                T m = find(t);
                if (m != null) return m;
            }
            return null;
        }

        public static object Call(object target, string method, params object[] args)
        {
            try
            {
                return Member(target, t => t.GetMethod(method, All)).Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                // Rethrowing the inner exception means assertions and expected exceptions see the
                // handler's own exception, not TargetInvocationException.
                throw e.InnerException;
            }
        }

        /// <summary>以菜单或按钮的 Click 处理程序启动一项工作</summary>
        public static void Click(object target, string handler)
        {
            // Handlers receive a null sender and empty event args, as if invoked without a
            // specific control.
            Call(target, handler, null, EventArgs.Empty);
        }

        public static T Get<T>(object target, string field)
        {
            return (T)Member(target, t => t.GetField(field, All)).GetValue(target);
        }

        /// <summary>处理消息，直到 done 为真（最多 seconds 秒）</summary>
        public static void WaitFor(Func<bool> done, int seconds = 30)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!done())
            {
                // The timeout is checked before each pump, so a condition that never becomes true
                // fails with a timeout message after `seconds`.
                Assert.IsTrue(sw.Elapsed.TotalSeconds < seconds, "等待超时");
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        /// <summary>把控件画进一张位图（画的过程中出错则抛出）</summary>
        public static void Paint(Control c)
        {
            // The bitmap covers the control's full size and is disposed straight away; only the
            // rendering pass matters here.
            using (var bmp = new System.Drawing.Bitmap(c.Width, c.Height))
            {
                c.DrawToBitmap(bmp, c.ClientRectangle);
            }
        }

        /// <summary>选中网盘树中路径为 path（如 "华远科技网盘\公共资料"）的节点</summary>
        public static TreeNode Select(webFiles w, string path)
        {
            TreeView tree = Get<TreeView>(w, "fileTreeView");
            TreeNodeCollection nodes = tree.Nodes;
            TreeNode node = null;
            // Each backslash-separated segment must match a child's Text exactly; if several
            // children match, the last one wins. For "A\B", A is found among the root nodes and
            // expanded, then B is looked up among A's children.
            foreach (string part in path.Split('\\'))
            {
                node = null;
                foreach (TreeNode n in nodes)
                {
                    if (n.Text == part) node = n;
                }
                // Fails with the whole path as the message when any segment has no match.
                Assert.IsNotNull(node, path);
                node.Expand();
                nodes = node.Nodes;
            }
            // The selection change runs the tree's handlers, and DoEvents lets the messages they
            // queue be processed before the node is returned.
            tree.SelectedNode = node;
            Application.DoEvents();
            return node;
        }
    }
}
