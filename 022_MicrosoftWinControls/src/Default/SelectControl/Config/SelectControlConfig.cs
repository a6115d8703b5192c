using System.Collections.Generic;

namespace Microsoft.WinControls.Default.SelectControl.Config
{
    #region 模糊搜索对话框样式

    /// <summary>
    /// Layout of the fuzzy search dialog: a list, a tree, or a tree list.
    /// </summary>
    public enum SearchDialogType
    {
        /// <summary>
        /// 列表方式
        /// </summary>
        List,

        /// <summary>
        /// 树形方式
        /// </summary>
        Tree,

        /// <summary>
        /// 树列表方式
        /// </summary>
        TreeList
    }

    #endregion

    #region 下拉菜单选择样式

    /// <summary>
    /// 下拉菜单选择样式
    /// </summary>
    public enum DropDownType
    {
        /// <summary>
        /// 列表呈现
        /// </summary>
        List,

        /// <summary>
        /// 树
        /// </summary>
        Tree
    }

    #endregion
}
