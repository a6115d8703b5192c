/*
 * Binds the Win32 RegisterHotKey and UnregisterHotKey calls and the modifier flags they take. A
 * key combination is registered for a window under an id, then released with the same handle and
 * id. Both calls return false on failure, and SetLastError lets Marshal.GetLastWin32Error give the
 * reason.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace EVMETOR.Win
{
    public class HotKey
    {
        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool RegisterHotKey(
            IntPtr hWnd,                //要定义热键的窗口的句柄 
            int id,                     //定义热键ID（不能与其它ID重复）           
            KeyModifiers fsModifiers,   //标识热键是否在按ALT、CTRL、SHIFT、WINKEY后有效的功能键集合
            Keys vk                     //定义热键的内容
            );
        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool UnregisterHotKey(
            IntPtr hWnd,                //要取消热键的窗口的句柄
            int id                      //要取消热键的ID
            );
        /// <summary>
        /// Each value is a separate bit, so flags combine with |; for example, Ctrl | Shift passes
        /// 6.
        /// </summary>
        [System.Flags]
        public enum KeyModifiers
        {
            None = 0,
            Alt = 1,
            Ctrl = 2,
            Shift = 4,
            WindowsKey = 8
        }
    }
}
