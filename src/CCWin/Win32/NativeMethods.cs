using System;
using System.Runtime.InteropServices;

namespace CCWin.Win32
{
    /// <summary>
    /// gdi32 的声明，供 ImageDc 创建和释放内存 DC 与位图（Windows 才有）。
    /// </summary>
    internal static class NativeMethods
    {
        [DllImport("gdi32.dll", CharSet = CharSet.Ansi)]
        internal static extern IntPtr CreateDCA(string lpszDriver, string lpszDevice, string lpszOutput, int lpInitData);

        [DllImport("gdi32.dll")]
        internal static extern IntPtr CreateCompatibleDC(IntPtr hdc);

        [DllImport("gdi32.dll")]
        internal static extern IntPtr CreateCompatibleBitmap(IntPtr hdc, int nWidth, int nHeight);

        [DllImport("gdi32.dll")]
        internal static extern IntPtr SelectObject(IntPtr hdc, IntPtr hgdiobj);

        [DllImport("gdi32.dll")]
        internal static extern bool DeleteObject(IntPtr hObject);

        [DllImport("gdi32.dll")]
        internal static extern bool DeleteDC(IntPtr hdc);
    }
}
