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
        ListView
    }

    #endregion

    #region cell disable model

    /// <summary>
    /// Chooses how disabled cells are drawn; Default keeps the normal look.
    /// </summary>
    public enum CellDisableMode
    {
        Default,

        /// <summary>
        /// 遮罩圆钝
        /// </summary>
        MaskCircle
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
