/*
 * Second step of the two-key check: the same password logic as Form_TwoKey1, with only the prompt
 * and the title changed.
 */
namespace userwebfiles
{
    /// <summary>
    /// 第二把管理E盾的验证，与第一把相同
    /// </summary>
    public class Form_TwoKey2 : Form_TwoKey1
    {
        public Form_TwoKey2()
        {
            // Runs after the base constructor has built label1, which the designer declares
            // protected so this subclass can reach it.
            this.label1.Text = "请插入第二把管理E盾，并输入其密码";
            this.Text = "管理E盾验证（二）";
        }
    }
}
