/*
 * Declares the enums that configure list view items: icon position, paging direction, content
 * kinds, borders, view mode, image zoom, docking and text alignment. Several enums give one value
 * many names. Aliases are equal at run time, so a switch cannot list two of them as separate
 * cases, and ToString may return any of the aliased names.
 */
namespace Microsoft.WinControls.Default.ListView
{
    public enum IconAlign
    {
        Head,
        Tail
    }

    #region 页面

    /// <summary>
    /// 翻页方向
    /// </summary>
    public enum PageDiction
    {
        Up,

        Down
    }

    #endregion

    #region item type

    /// <summary>
    /// 项目类型
    /// </summary>
    public enum ContentItemType
    {
        Label,

        Picture,

        /// <summary>
        /// Numeric_Add_Sub is 2 here while ContentType.NumericAddSub is 3, so converting between
        /// the two enums by integer value does not keep the meaning.
        /// </summary>
        Numeric_Add_Sub
    }

    public enum ContentType
    {
        Text,

        Picture,

        Icon,

        NumericAddSub
    }

    /// <summary>
    /// 边框风格
    /// </summary>
    public enum BorderStyle
    {
        /// <summary>
        /// Shares its name with System.Windows.Forms.BorderStyle, so code that imports both
        /// namespaces must qualify it.
        /// </summary>
        None,

        Solid,

        Dot,
    }

    /// <summary>
    /// 视图模式
    /// </summary>
    public enum ListViewViewMode
    {
        Text,
        Picture,
        Grid,
    }
    #endregion

    #region 图片尺寸调整模式

    /// <summary>
    /// 图片尺寸调整模式
    /// </summary>
    public enum SizeZoomMode
    {
        Auto,

        /// <summary>
        /// 图片尺寸太大则缩小
        /// </summary>
        Reduce,

        /// <summary>
        /// 图片尺寸太小则放大
        /// </summary>
        Enlarge
    }
    #endregion

    //排列方式

    public enum ContentItemDockStyle
    {
        Float_Left,
        Null = Float_Left,
        /// <summary>
        /// After the alias Null, counting continues from Float_Left, so Top is 1. In the same way
        /// Top_Left is 2 after TopBorder, and Bottom_Left is 7 after BottomBorder.
        /// </summary>
        Top,
        TopBorder = Top,
        Top_Left,
        Top_Center,
        Top_Right,
        Center,
        Bottom,
        BottomBorder = Bottom,
        Bottom_Left,
        Bottom_Center,
        Bottom_Right,
        Middle_Left,
        Middle_Right,

        /// <summary>
        /// 以下为已有停靠方式的另一名称
        /// </summary>
        Left = Float_Left,
        /// <summary>
        /// Every name from here on is an alias and adds no new value; for example, Fill and Middle
        /// both equal Center, which is 5.
        /// </summary>
        LeftTop = Top_Left,
        MiddleTop = Top_Center,
        RightTop = Top_Right,
        Centered = Center,
        Fill = Center,
        LeftBottom = Bottom_Left,
        MiddleLeft = Middle_Left,
        Right = Middle_Right,
        BeforeFillTop = Top,
        AfterFillBottom = Bottom,
        None = Float_Left,
        TopLeft = Top_Left,
        TopRight = Top_Right,
        BottomLeft = Bottom_Left,
        BottomCenter = Bottom_Center,
        BottomRight = Bottom_Right,
        RightBottom = Bottom_Right,
        BottomFill = Bottom,
        ParentFill = Center,
        LeftUp = Top_Left,
        CenterTop = Top_Center,
        TopCenter = Top_Center,
        LeftCenter = Middle_Left,
        CenterNone = Center,
        FillItem = Center,
        Middle = Center,
        Down = Bottom,
        Default = Float_Left,
        Width40_Right = Middle_Right,
    }

    #region 文本对齐方式

    public enum TextHorizontalAlign
    {
        None,

        Left,

        Center,

        Right,

        /// <summary>居中（Center 的另一名称）</summary>
        Middle = Center,
        Width40_Center = Center,
    }

    #endregion

    #region  垂直对齐方式

    public enum TextVerticalAlign
    {
        None,

        Top,

        Middle,

        Bottom,

        /// <summary>居中（Middle 的另一名称）</summary>
        Center = Middle,
        VerticalCenter = Middle,
    }

    #endregion
}
