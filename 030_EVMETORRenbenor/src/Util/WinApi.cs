using System;
using System.Runtime.InteropServices;

namespace EVMETOR.Renbenor.Util
{
    /// <summary>
    /// 操作系统API
    /// </summary>
    public sealed class WinApi
    {
        #region 文字背景
        /// <summary>
        /// 文字背景透明
        /// </summary>
        public const int TRANSPARENT = 1;
        /// <summary>
        /// 文字背景不透明
        /// </summary>
        public const int OPAQUE = 2;
        #endregion

        #region 单行参数
        /// <summary>
        /// 单行
        /// </summary>
        public const int DT_SINGLELINE = 0x00000020;
        /// <summary>
        /// These values match the Win32 DrawText flags. DT_LEFT is 0, so OR-ing it in changes
        /// nothing and only states the alignment.
        /// </summary>
        public const int DT_LEFT = 0x00000000;
        /// <summary>
        /// DT_VCENTER takes effect only together with DT_SINGLELINE.
        /// </summary>
        public const int DT_VCENTER = 0x00000004;
        /// <summary>
        /// With DT_CALCRECT, DrawText draws nothing. It only widens right and bottom to fit the
        /// text.
        /// </summary>
        public const int DT_CALCRECT = 0x00000400;
        #endregion
        #region 矩阵结构
        /// <summary>
        /// Field order must stay left, top, right, bottom, because the struct is passed by
        /// reference to Win32 with its RECT layout.
        /// </summary>
        public struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
        }
        #endregion
        #region API
        /// <summary>
        /// API gdi32.dll ~ SetBkMode
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="iBkMode"></param>
        /// <returns></returns>
        [DllImport("gdi32.dll")]
        public static extern int SetBkMode(IntPtr hdc, int iBkMode);

        /// <summary>
        /// API gdi32.dll ~ SetTextColor
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="crColor"></param>
        /// <returns></returns>
        [DllImport("gdi32.dll")]
        public static extern int SetTextColor(IntPtr hdc, int crColor);

        /// <summary>
        /// API gdi32.dll ~ SelectObject
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="hgdiobj"></param>
        /// <returns></returns>
        [DllImport("gdi32.dll")]
        public static extern IntPtr SelectObject(IntPtr hdc, IntPtr hgdiobj);

        /// <summary>
        /// API gdi32.dll ~ DeleteObject
        /// </summary>
        /// <param name="hObject"></param>
        /// <returns></returns>
        [DllImport("gdi32.dll", ExactSpelling = true)]
        public static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// API user32.dll ~ DrawText
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="lpString"></param>
        /// <param name="nCount"></param>
        /// <param name="lpRect"></param>
        /// <param name="uFormat"></param>
        /// <returns></returns>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int DrawText(IntPtr hdc, string lpString, int nCount, ref RECT lpRect, int uFormat);

        /// <summary>
        /// API kernel32.dll ~ SetLocalTime
        /// </summary>
        /// <param name="lpSystemTime"></param>
        /// <returns></returns>
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern int SetLocalTime(ref SystemTime lpSystemTime);
        #endregion
    }

}
