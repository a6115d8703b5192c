using System;

namespace Microsoft.WinControls.Default.RoundNavigate
{
    /// <summary>
    /// 导航放置类型 蒙板/断层
    /// </summary>
    public enum NavigateRoundStyle
    {
        /// <summary>
        /// 圆形蒙板
        /// </summary>
        Round
    }

    /// <summary>
    /// 箭头风格
    /// </summary>
    public enum NavigateRoundArrowStyle
    {
        /// <summary>
        /// 字符
        /// </summary>
        Char,

        /// <summary>
        /// 大箭头
        /// </summary>
        LargeArrow,

        /// <summary>
        /// 小箭头
        /// </summary>
        SmallArrow
    }
}
