/*
 * Forces a blocking garbage collection and finalizer run, then on NT-based Windows asks the OS to
 * trim the current process's working set.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace EVMETOR.Client.Common.Utils
{
    public static class GcHandler
    {
        [DllImport("kernel32.dll")]
        public static extern int SetProcessWorkingSetSize(IntPtr process,
            int minSize, int maxSize);

        /// <summary>
        /// 释放内存
        /// </summary>
        public static void ClearMemory()
        {
             GC.Collect();
             GC.WaitForPendingFinalizers();
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                // Passing -1 for both sizes requests a trim instead of setting limits.
                SetProcessWorkingSetSize(Process.GetCurrentProcess().Handle, -1, -1);
            }
        }
    }
}
