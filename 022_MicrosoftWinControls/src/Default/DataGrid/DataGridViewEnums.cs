using System;

namespace Microsoft.WinControls.Default.DataGrid
{
    #region list mode

    /// <summary>
    /// ListView renders the grid rows in list form instead of the default cell layout.
    /// </summary>
    public enum GridViewMode
    {
        Default,
        CrossElement = Default,
        ListView,

        /// <summary>
        /// 表格显示（Default 的另一名称）
        /// </summary>
        Normal = Default,
        Grid = Default,
        GridStyle = Default,
        Row = Default,
        ALL = Default,
        CrossColumnsMode = Default,

        /// <summary>
        /// 一行一项的列表（Default 的另一名称；平铺的表格由 SetListViewSource 自行切换为 ListView）
        /// </summary>
        List = Default,

        /// <summary>
        /// 列表显示（ListView 的另一名称）
        /// </summary>
        ListStyle = ListView,
        ListViewMode = ListView,
        GridListView = ListView,
        Table = Default,

        /// <summary>
        /// 虚拟模式、交叉列是表格（Default 的另一名称）；列模式列表、树形列表是列表（ListView 的另一名称）
        /// </summary>
        VirtualMode = Default,
        CrossColumn = Default,
        ColumnModeList = ListView,
        TreeListView = ListView,

        /// <summary>
        /// 一行一项的表格（Default 的另一名称）；一格一项的多列排列（ListView 的另一名称）
        /// </summary>
        ImageAndText = Default,
        CrossSheetList = Default,
        Style = Default,
        OneDimensional = Default,
        GridView = ListView,
        CrossColumnsView = ListView,
        CrossView = ListView,
        CrossYX = ListView,
        Crose = ListView,
        Property = Default
    }

    #endregion

    #region cell disable model

    /// <summary>
    /// Chooses how disabled cells are drawn; Default keeps the normal look.
    /// </summary>
    public enum CellDisableMode
    {
        Default,
        Normal = Default,
        DisplayNullValue = Default,

        /// <summary>
        /// 遮罩圆钝
        /// </summary>
        MaskCircle,

        /// <summary>
        /// 停用的单元格用父控件的背景色，按 Default 绘制
        /// </summary>
        UseParentBackColor,

        /// <summary>
        /// 不加遮罩（Default 的另一名称）
        /// </summary>
        None = Default,
        Off = Default,

        /// <summary>
        /// 以下样式：划线、组合、整行、居中、手动
        /// </summary>
        Line = 3,
        Compose,
        All,
        Center,
        Manual,

        /// <summary>
        /// 右半格划线（Line 的另一名称）
        /// </summary>
        RightHalfCross = Line,
        Cancel = Line,
    }

    #endregion

    #region checkbox style

    public enum DataGridViewColumnCheckBoxStyle
    {
        /// <summary>
        /// default
        /// </summary>
        Default,

        CheckChar
    }
    #endregion

    /// <summary>
    /// Kind of filter panel a column offers: pick one value from a list, or pick a date range.
    /// </summary>
    public enum ColumnFilterPanelType
    {
        #region list style

        /// <summary>
        /// 单选
        /// </summary>
        ListSelectOne,

        #endregion

        #region date range

        /// <summary>
        /// 日期范围
        /// </summary>
        TimeSpan,

        #endregion
    }
}
