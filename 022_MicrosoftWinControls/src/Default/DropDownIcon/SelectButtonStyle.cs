using System.Windows.Forms;

namespace Microsoft.WinControls.Default.DropDownIcon
{
    /// <summary>
    /// Defines the icon look
    /// </summary>
    public enum SelectButtonStyle
    {
        /// <summary>
        /// None shows no icon; the members grouped under the system region use the system button
        /// looks.
        /// </summary>
        None,

        /// <summary>
        /// 查询
        /// </summary>
        Search,

        /// <summary>
        /// 查询大键
        /// </summary>
        SearchLarge,

        /// <summary>
        /// ..点键
        /// </summary>
        DotButton,

        /// <summary>
        /// 下拉菜单
        /// </summary>
        Arrow,

        /// <summary>
        /// 小箭头
        /// </summary>
        ArrowSmall,

        /// <summary>
        /// 小尖号
        /// </summary>
        ArrowSmaller,

        /// <summary>
        /// 字符小尖
        /// </summary>
        CharArrowDown,

        /// <summary>
        /// 大尖
        /// </summary>
        CharArrowDownLarge,

        #region 系统

        /// <summary>
        /// 系统
        /// </summary>
        System,

        /// <summary>
        /// 系统平
        /// </summary>
        SysFlat,

        /// <summary>
        /// 系统浮动
        /// </summary>
        SysPopup,

        /// <summary>
        /// 系统标准
        /// </summary>
        SysStandard,

        #endregion
    }
}
