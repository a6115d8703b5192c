/*
 * Wraps the user32 AnimateWindow call and the AW_ flag values it takes for show and hide
 * animations. Flags are ORed into dwFlags, for example AW_BLEND | AW_HIDE to fade a window out,
 * and dwTime is the duration in milliseconds.
 */
using System;
using System.Runtime.InteropServices;

namespace EVMETOR.FOOD.Client.Pos
{
    /// <summary>
    /// Holds only constants and one static extern, so it is used without creating an instance.
    /// </summary>
    public class Win32
    {

        /* 动画窗口效果标识 */
        //从左到右打开窗口
        public const Int32 AW_HOR_POSITIVE = 0x00000001;

        //从右到左打开窗口
        public const Int32 AW_HOR_NEGATIVE = 0x00000002;

        //从上到下打开窗口
        public const Int32 AW_VER_POSITIVE = 0x00000004;

        //从下到上打开窗口
        public const Int32 AW_VER_NEGATIVE = 0x00000008;

        //若在使用AW_HIDE标志,则使窗口向内重叠;若未使用标志,则使窗口向外扩展
        public const Int32 AW_CENTER = 0x00000010;

        //使窗口隐藏而非显示,在AnimateWindow函数中使用
        public const Int32 AW_HIDE = 0x00010000;

        //激活窗口,在AnimateWindow函数中使用
        public const Int32 AW_ACTIVATE = 0x00020000;

        //使用滑动类型。缺省则为滚动动画类型
        public const Int32 AW_SLIDE = 0x00040000;

        //使用淡入淡出效果
        public const Int32 AW_BLEND = 0x00080000;

        //申明动画类型的API        
        [DllImport("user32.dll")]
        public static extern bool AnimateWindow(IntPtr hWnd, int dwTime, int dwFlags);
    }
}
