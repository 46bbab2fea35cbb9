// 测试辅助：应答模态对话框与消息框。一个 WinForms 计时器在模态循环里走，找到打开着的模态窗体
// （Mono 下 MessageBox 也是一个窗体），记下它的文字（消息框为消息正文，其他窗体为标题），
// 交给 Answer 处理（填写、点按钮；返回 true 表示已处理），否则按 Result 应答（消息框），没有对应按钮的窗体就关掉。
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace userwebfiles.Tests
{
    /// <summary>
    /// Create it before the code that opens dialogs. The WinForms Timer ticks on the UI thread's
    /// message loop, so it keeps firing inside any ShowDialog or MessageBox loop until Dispose.
    /// </summary>
    public sealed class ModalHelper : IDisposable
    {
        /// <summary>
        /// Gets one entry on every tick during which a modal form is visible, so a form that stays
        /// open for several ticks is recorded more than once; some tests filter or Distinct the
        /// list for this reason.
        /// </summary>
        public readonly List<string> Messages = new List<string>();
        public DialogResult Result = DialogResult.OK;
        public Func<Form, bool> Answer;
        readonly Timer timer = new Timer { Interval = 100 };

        public ModalHelper()
        {
            timer.Tick += (s, e) =>
            {
                // LastOrDefault picks the most recently opened visible modal form, which is the
                // innermost dialog when several are nested.
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && x.Visible);
                if (f == null) return;
                FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                Messages.Add(text != null ? (string)text.GetValue(f) : f.Text);
                // When Answer returns true the tick does nothing more, so Answer must itself close
                // the form or arrange for it to close.
                if (Answer != null && Answer(f)) return;
                Button b = f.Controls.OfType<Button>().FirstOrDefault(x => x.DialogResult == Result);
                // Mono 的消息框按钮不带 DialogResult：直接给消息框设结果
                if (b != null) b.PerformClick(); else if (text != null) f.DialogResult = Result; else f.Close();
            };
            timer.Start();
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
