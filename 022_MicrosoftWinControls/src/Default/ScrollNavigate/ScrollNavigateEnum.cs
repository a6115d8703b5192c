using System;

namespace Microsoft.WinControls.Default.ScrollNavigate
{
    /// <summary>
    /// 导航放置类型 蒙板/断层
    /// </summary>
    public enum NavigateScrollStyle
    {
        /// <summary>
        /// 蒙板
        /// </summary>
        Flat,

        /// <summary>
        /// 断层
        /// </summary>
        Round,

        /// <summary>
        /// 命令页签样式（Round 的另一名称）
        /// </summary>
        CommandTabStyle = Round,

        /// <summary>
        /// 横向平铺（Flat 的另一名称）
        /// </summary>
        Horizontal = Flat,

        /// <summary>
        /// 蒙板（Flat 的另一名称）
        /// </summary>
        Normal = Flat,
        Default = Flat,
        ShowTopBorder = Flat,
        Image = Flat
    }

    /// <summary>
    /// 箭头风格
    /// </summary>
    public enum NavigateScrollArrowStyle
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
        SmallArrow,

        /// <summary>
        /// 未设样式，画成字符箭头
        /// </summary>
        None,

        /// <summary>
        /// 箭头（LargeArrow 的另一名称）
        /// </summary>
        Arrow = LargeArrow,
        Image = LargeArrow,
        Enabled = LargeArrow,
        Single = LargeArrow
    }

    /// <summary>
    /// 按钮显示样式
    /// </summary>
    public enum DisplayStyle
    {
        /// <summary>
        /// Arrow shows direction arrows; More shows a more button.
        /// </summary>
        Arrow,
        More,

        /// <summary>
        /// Text pages with the arrows; the drop-down button stays hidden.
        /// </summary>
        Text,

        /// <summary>
        /// 未设样式，按 Arrow 显示
        /// </summary>
        None,
        Image = Arrow
    }
}
