// 替身：升级程序 AutoUpdate.exe。真正的升级服务不可得，此程序没有可升级的内容，启动后立即退出。
namespace AutoUpdate
{
    static class Program
    {
        static void Main()
        {
        }
    }
}
