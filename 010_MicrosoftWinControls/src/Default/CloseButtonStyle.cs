/*
 * Close button styles collapse to two values: None is 0, and Default is 1. Every other name is an
 * alias of Default.
 */
namespace Microsoft.WinControls.Default
{
    public enum CloseButtonStyle
    {
        None,
        Default,
        /// <summary>有关闭按钮（Default 的另一名称）</summary>
        CloseOnly = Default,
        HasCloseButton = Default,
        /// <summary>细线关闭按钮（Default 的另一名称）</summary>
        ThinXP = Default,
        /// <summary>普通、平面关闭按钮（Default 的另一名称）</summary>
        Normal = Default,
        Flat = Default
    }
}
