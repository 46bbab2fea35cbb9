// 替身：Glass.GlassButton 玻璃按钮控件库，此处以普通按钮代替。
namespace Glass
{
    public class GlassButton : System.Windows.Forms.Button
    {
    }
}
