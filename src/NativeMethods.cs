/*
 * Declares the Win32 shell and user32 entry points and the structures they exchange, all with
 * Unicode marshalling so .NET strings pass as UTF-16. The icon calls return unmanaged handles that
 * must later go to DestroyIcon. SHFileOperation and ShellExecuteEx take their arguments in the
 * structs below by reference. GetLastInputInfo is declared privately inside the webFiles partial
 * class, so only that form can call it.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace userwebfiles
{
    internal static class NativeMethods
    {
        /// <summary>
        /// SHGetFileInfo fills psfi; cbFileInfo must be the marshalled size of SHFILEINFO, and
        /// uFlags decides which fields get filled.
        /// </summary>
        [DllImport("Shell32.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbFileInfo, uint uFlags);
        /// <summary>
        /// Icons obtained through SHGetFileInfo or ExtractIcon are unmanaged handles and are freed
        /// only by this call.
        /// </summary>
        [DllImport("User32.dll")]
        public static extern bool DestroyIcon(IntPtr hIcon);
        [DllImport("Shell32.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr ExtractIcon(IntPtr hInst, string lpszExeFileName, int nIconIndex);
        [DllImport("Shell32.dll", CharSet = CharSet.Unicode)]
        public static extern int SHFileOperation(ref SHFILEOPSTRUCT lpFileOp);
        /// <summary>
        /// SetLastError lets Marshal.GetLastWin32Error report the reason after a false return.
        /// </summary>
        [DllImport("Shell32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern bool ShellExecuteEx(ref ShellExecuteInfo lpExecInfo);
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct SHFILEINFO
    {
        public IntPtr hIcon;
        public int iIcon;
        public uint dwAttributes;
        /// <summary>
        /// 260 characters is the Windows MAX_PATH limit; both fixed sizes must match the native
        /// layout or the marshalled struct size is wrong.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string szDisplayName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
        public string szTypeName;
    }

    /// <summary>
    /// These values are the shell's operation codes that go into SHFILEOPSTRUCT.wFunc.
    /// </summary>
    public enum wFunc : uint
    {
        FO_MOVE = 1,
        FO_COPY = 2,
        FO_DELETE = 3,
        FO_RENAME = 4
    }

    /// <summary>
    /// Flags combine with |, e.g. FOF_SILENT | FOF_NOCONFIRMATION is 0x0014; the ushort base
    /// matches the 16-bit fFlags field they are cast into.
    /// </summary>
    [Flags]
    public enum FILEOP_FLAGS : ushort
    {
        FOF_MULTIDESTFILES = 0x0001,
        FOF_CONFIRMMOUSE = 0x0002,
        FOF_SILENT = 0x0004,
        FOF_RENAMEONCOLLISION = 0x0008,
        FOF_NOCONFIRMATION = 0x0010,
        FOF_WANTMAPPINGHANDLE = 0x0020,
        FOF_ALLOWUNDO = 0x0040,
        FOF_FILESONLY = 0x0080,
        FOF_SIMPLEPROGRESS = 0x0100,
        FOF_NOCONFIRMMKDIR = 0x0200,
        FOF_NOERRORUI = 0x0400,
        FOF_NOCOPYSECURITYATTRIBS = 0x0800,
        FOF_NORECURSION = 0x1000,
        FOF_NO_CONNECTED_ELEMENTS = 0x2000,
        FOF_WANTNUKEWARNING = 0x4000,
        FOF_NORECURSEREPARSE = 0x8000
    }

    // pFrom and pTo are lists ended by an empty string, so they are marshalled as UTF-16, which keeps the embedded "\0".
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct SHFILEOPSTRUCT
    {
        public IntPtr hwnd;
        public wFunc wFunc;
        public string pFrom;
        public string pTo;
        /// <summary>
        /// Kept as ushort to match the native 16-bit field, so a FILEOP_FLAGS value needs a cast
        /// when assigned.
        /// </summary>
        public ushort fFlags;
        /// <summary>
        /// A .NET bool marshals as a 4-byte BOOL by default, the native type of this field; the
        /// shell sets it when the user cancels part of the operation.
        /// </summary>
        public bool fAnyOperationsAborted;
        public IntPtr hNameMappings;
        public string lpszProgressTitle;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct ShellExecuteInfo
    {
        /// <summary>
        /// Must hold Marshal.SizeOf(typeof(ShellExecuteInfo)) before ShellExecuteEx is called,
        /// because the shell checks it.
        /// </summary>
        public int cbSize;
        /// <summary>
        /// Bits here decide which optional fields are read, and whether hProcess is filled on
        /// return.
        /// </summary>
        public uint fMask;
        public IntPtr hwnd;
        public string lpVerb;
        public string lpFile;
        public string lpParameters;
        public string lpDirectory;
        public int nShow;
        public IntPtr hInstApp;
        public IntPtr lpIDList;
        public string lpClass;
        public IntPtr hkeyClass;
        public uint dwHotKey;
        public IntPtr hIcon;
        /// <summary>
        /// Filled only when fMask asks for the process handle, and the caller then has to close it.
        /// </summary>
        public IntPtr hProcess;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct LASTINPUTINFO
    {
        /// <summary>
        /// Must hold the struct size, 8 bytes, before GetLastInputInfo is called.
        /// </summary>
        public int cbSize;
        /// <summary>
        /// Tick count in milliseconds at the last keyboard or mouse input, in the same units as
        /// Environment.TickCount.
        /// </summary>
        public uint dwTime;
    }

    public partial class webFiles : Form
    {
        [DllImport("User32.dll")]
        private static extern bool GetLastInputInfo(ref LASTINPUTINFO plii);
    }
}
