using System;
using System.Runtime.InteropServices;

namespace RenmeTo
{
    /// <summary>把等待窗口提到最前（user32）</summary>
    internal static class SINativeMethods
    {
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr FindWindow(string className, string windowName);

        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);
    }
}
