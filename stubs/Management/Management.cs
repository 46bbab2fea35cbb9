// 替身：Windows 的 WMI（System.Management），只有 GetDriveList 用到的部分。WMI 是 Windows 的服务，这里没有。
// 它回答逻辑磁盘的查询（select * from win32_logicaldisk）：System.IO.DriveInfo.GetDrives() 的每个盘一个
// ManagementObject，name 为去掉 '\' 的根（与本地树的盘名相同：这里如 /mnt/c，Windows 上如 C:），VolumeName 为卷标，
// DriveType 为 Win32_LogicalDisk 的代码（0 未知、1 无根目录、2 可移动、3 硬盘、4 网络、5 光驱、6 内存盘，
// 与 System.IO.DriveType 的值相同），Size 与 FreeSpace 为字节数。盘给不出的值不放，读它得 null。
using System.Collections.Generic;
using System.IO;

namespace System.Management
{
    /// <summary>查询的文字不用：搜索器只回答逻辑磁盘的查询</summary>
    public class SelectQuery
    {
        public SelectQuery(string queryString)
        {
        }
    }

    public class ManagementObjectSearcher
    {
        public ManagementObjectSearcher(SelectQuery query)
        {
        }

        public IEnumerable<ManagementObject> Get()
        {
            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                ManagementObject disk = new ManagementObject();
                disk.Add("Name", () => drive.Name.Trim('\\'));
                disk.Add("VolumeName", () => drive.VolumeLabel);
                disk.Add("DriveType", () => (int)drive.DriveType);
                disk.Add("Size", () => drive.TotalSize);
                disk.Add("FreeSpace", () => drive.TotalFreeSpace);
                yield return disk;
            }
        }
    }

    public class ManagementObject
    {
        // WMI 的属性名不分大小写
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        internal void Add(string name, Func<object> value)
        {
            try
            {
                properties[name] = value();
            }
            catch (IOException)
            {
                // 未就绪的盘（如空光驱）给不出卷标与大小
            }
            catch (UnauthorizedAccessException)
            {
            }
        }

        public object this[string propertyName]
        {
            get
            {
                object value;
                properties.TryGetValue(propertyName, out value);
                return value;
            }
        }
    }
}
