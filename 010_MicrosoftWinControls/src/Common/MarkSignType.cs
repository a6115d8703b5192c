/*
 * Mark sign shapes whose many aliases share values: none, None, Default and LandR are 0; dot,
 * Circle and Tip are 1; Triangle and Arrow are 2. Because values repeat, turning a value back into
 * a name may give any of its aliases.
 */
namespace Microsoft.WinControls.Common
{
    public enum MarkSignType
    {
        none,
        dot,
        Circle = dot,
        /// <summary>三角（朝右）、朝下三角、加号、减号加号、叉号</summary>
        Triangle,
        TriangleDown,
        Plus,
        MinusPlus,
        CrissCross,
        /// <summary>无标记（none 的另一名称）</summary>
        None = none,
        Tip = dot,
        /// <summary>箭头（朝右三角 Triangle 的另一名称）</summary>
        Arrow = Triangle,
        /// <summary>横线、自绘、方框、自动（自动画成圆点）</summary>
        Line = 7,
        /// <summary>
        /// Draw, Rectangle and Auto follow the explicit Line = 7, so they are 8, 9 and 10.
        /// </summary>
        Draw,
        Rectangle,
        Auto,
        /// <summary>无标记（none 的另一名称）</summary>
        Default = none,
        LandR = none
    }
}
