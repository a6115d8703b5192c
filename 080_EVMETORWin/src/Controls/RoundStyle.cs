/*
 * Lists corner-rounding choices; RoundOuter has the same underlying value as All, so the two
 * compare equal.
 */
using System.Drawing.Drawing2D;

namespace EVMETOR.Win.Controls
{
    public enum RoundStyle
    {
        None,
        All,
        Left,
        Right,
        Top,
        Bottom,
        // 029 前台按钮的写法：四角圆角
        RoundOuter = All
    }
}
