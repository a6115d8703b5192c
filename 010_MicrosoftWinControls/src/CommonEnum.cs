using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WinControls
{


    /// <summary>
    /// 分割线的样式
    /// </summary>
    public enum SplitLineDirection
    {
        /// <summary>
        /// 水平
        /// </summary>
        Horizontal,

        /// <summary>
        /// 垂直
        /// </summary>
        Vertical,

        /// <summary>
        /// 水平（Horizontal 的另一名称）
        /// </summary>
        Horizon = Horizontal,

        /// <summary>
        /// 横向（Horizontal 的另一名称）、纵向（Vertical 的另一名称）
        /// </summary>
        Row = Horizontal,
        RightToLeft = Horizontal,
        Column = Vertical,
    }

    /// <summary>
    /// 分割线类型
    /// </summary>
    public enum SplitShadowType
    {
        /// <summary>
        /// 无类型
        /// </summary>
        None,

        /// <summary>
        /// 阴影在顶部
        /// </summary>
        Shadow_Line,

        /// <summary>
        /// 阴影在底部
        /// </summary>
        Line_Shadow,

        /// <summary>
        /// 无类型（None 的另一名称）
        /// </summary>
        Null = None,

        /// <summary>
        /// 阴影在底部（Line_Shadow 的另一名称）
        /// </summary>
        BottomRight = Line_Shadow,
        RightBottom = Line_Shadow,

        /// <summary>
        /// 分割线加分割条
        /// </summary>
        LineAndSplit,

        /// <summary>
        /// 阴影在底部（Line_Shadow 的另一名称）；双线（LineAndSplit 的另一名称）
        /// </summary>
        Shadow = Line_Shadow,
        Bottom = Line_Shadow,
        Double = LineAndSplit,
        Both = LineAndSplit,

    }

    /// <summary>
    /// 编辑框图标样式
    /// </summary>
    public enum IconStyle
    {
        /// <summary>
        /// 默认样式
        /// </summary>
        Default,

    }

    /// <summary>
    /// 筛选窗口的确认按钮事件
    /// </summary>
    /// <param name="_dc"></param>
    /// <param name="_data">传递的数据对象</param>
    public delegate void AfterFilterConfirmHandler(DataGridViewColumn _dc, object _data);


    /// <summary>
    /// 自定义默认单元格绘制数字微调框的回调函数
    /// </summary>
    /// <param name="_cell"></param>
    /// <param name="_data"></param>
    /// <returns></returns>
    public delegate bool BeforeDrawDefaultNumericSpinnerHandler(DataGridViewCell _cell, object _data);


}

namespace Microsoft.WinControls.Default
{
    /// <summary>
    /// 日期图标样式
    /// </summary>
    public enum DateIconStyle
    {
        /// <summary>
        /// 蓝色
        /// </summary>
        blue,

        /// <summary>
        /// 小红色
        /// </summary>
        red_small,

        /// <summary>
        /// 日历图标（默认的 red_small 的另一名称）
        /// </summary>
        Calendar = red_small,

        /// <summary>
        /// 第二种图标（blue 的另一名称）
        /// </summary>
        Style2 = blue,

        /// <summary>
        /// 不显示图标
        /// </summary>
        Hide = 2,
        DoubleArrow = red_small,
    }

    /// <summary>
    /// 方向样式
    /// </summary>
    public enum ArrowStyle
    {
        /// <summary>
        /// 图标样式
        /// </summary>
        Icon,
        RightFan = Icon,

        /// <summary>
        /// 三角样式，朝左
        /// </summary>
        TextArrow_Left,

        /// <summary>
        /// 三角样式，朝下
        /// </summary>
        TextArrow_Down,

        /// <summary>
        /// 三角样式（TextArrow_Down 的另一名称）
        /// </summary>
        Triangle = TextArrow_Down,

        /// <summary>
        /// 以下样式画默认图标
        /// </summary>
        Arrow1,
        Diamond,
        Double,
        DoubleArrow,
        Light,
        Rectangle,
        Solid,

        /// <summary>
        /// 只有箭头（TextArrow_Down 的另一名称）
        /// </summary>
        OnlyArrow = TextArrow_Down,

        /// <summary>
        /// 不画箭头
        /// </summary>
        None = 10,

        /// <summary>
        /// 圆形图标（Icon 的另一名称）
        /// </summary>
        ArrowStyleMoreCricle = Icon,
        Bold = Solid,
    }

    /// <summary>
    /// 数值调节器样式
    /// </summary>
    public enum CustomBorderStyle
    {
        /// <summary>
        /// 无样式
        /// </summary>
        None,

        /// <summary>
        /// 默认样式
        /// </summary>
        Default,
        Simple = Default,

        /// <summary>
        /// 圆角样式
        /// </summary>
        Radius,
        RoundRectangle = Radius,
        FineRadius = Radius,

        /// <summary>
        /// 圆角样式（Radius 的另一名称）
        /// </summary>
        Round = Radius,

        /// <summary>
        /// 圆角样式（Radius 的另一名称）
        /// </summary>
        BorderRadius = Radius,

        /// <summary>
        /// 实线边框（Default 的另一名称）
        /// </summary>
        Solid = Default,

        /// <summary>
        /// 以下样式由面板的自绘边框画出
        /// </summary>
        FixedSingle,
        TopAndBottomBoder,
        LeftTopRightBottom,
        YHorizontalBoder,
        TopLeftRight,
        Move,
        InExcludeTopBorder,
        /// <summary>
        /// 只画底边（BottomLine 是它的另一名称）
        /// </summary>
        Bottom,
        BottomLine = Bottom,
        /// <summary>
        /// 底边加左右虚线
        /// </summary>
        BottomLeftRightDash,
        /// <summary>
        /// 四边（FixedSingle 的另一名称）；圆角（Radius 的另一名称）
        /// </summary>
        All = FixedSingle,
        Square = FixedSingle,
        Rounded = Radius,
        Rectangle = FixedSingle,
        Custom = FixedSingle,
        RoundRect = Radius,
        DefaultMenuStyle = Radius,
        DefaultMainArea = Radius,
        Combin = FixedSingle,
        Rect = FixedSingle,
        TopBottomLeftRight = FixedSingle,
    }

    /// <summary>
    /// 控件图标放置位置
    /// </summary>
    public enum ControlIconPosition
    {
        /// <summary>
        /// 边框
        /// </summary>
        outside,

        /// <summary>
        /// 内部
        /// </summary>
        inner,

        /// <summary>
        /// 放在右侧边框外（outside 的另一名称）
        /// </summary>
        Right = outside,
    }
}

namespace Microsoft.WinControls.Default.CheckBoxList
{
    /// <summary>
    /// 停靠方向
    /// </summary>
    public enum ArrangeMode
    {
        /// <summary>
        /// 水平停靠
        /// </summary>
        Horizontal,
        /// <summary>
        /// 垂直停靠
        /// </summary>
        Vertical,
        /// <summary>
        /// 排在同一行（Horizontal 的另一名称）
        /// </summary>
        SameLine = Horizontal,
        /// <summary>
        /// 横向排列、居中（Horizontal 的另一名称）
        /// </summary>
        VHCenter = Horizontal
    }
}
