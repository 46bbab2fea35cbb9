// 替身：VistaRenderer.WindowsVistaRenderer 工具栏渲染器，此处以系统的专业渲染器代替。
namespace VistaRenderer
{
    public class WindowsVistaRenderer : System.Windows.Forms.ToolStripProfessionalRenderer
    {
    }
}
