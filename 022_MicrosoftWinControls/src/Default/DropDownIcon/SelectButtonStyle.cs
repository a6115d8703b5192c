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

        #region 图片与其它样式（调用方使用）

        /// <summary>
        /// 背景图片
        /// </summary>
        BackgroundImage,

        /// <summary>
        /// 图标（背景图片，带鼠标经过底色）
        /// </summary>
        Icon,

        /// <summary>
        /// 只显示图标
        /// </summary>
        IconOnly,

        /// <summary>
        /// 圆角矩形中的下拉箭头
        /// </summary>
        RoundRect,

        /// <summary>
        /// 下拉三角
        /// </summary>
        DropDown,

        /// <summary>
        /// 箭头下带下划线
        /// </summary>
        Underline,

        /// <summary>
        /// “更多”三点
        /// </summary>
        More,

        /// <summary>
        /// 左右双向箭头
        /// </summary>
        DoubleSide1,

        /// <summary>
        /// 圆圈中的箭头
        /// </summary>
        AroundZero,

        /// <summary>
        /// 省略号
        /// </summary>
        Ellipsis,

        /// <summary>
        /// 放大镜
        /// </summary>
        Magnifier,

        /// <summary>
        /// 列表横线
        /// </summary>
        ListLine,

        #endregion
    }
}
