using System.Windows.Forms;

namespace Microsoft.WinControls.Default.TabHeader
{
    /// <summary>
    /// 页头规范
    /// </summary>
    public interface ITabHeaderBar
    {
        #region 生成新的标签

        /// <summary>
        /// 生成新的标签
        /// </summary>
        void DoCreateNewTab();

        #endregion

        #region 关闭标签

        /// <summary>
        /// 关闭标签
        /// </summary>
        void DoCloseTab();

        #endregion

        #region 是否是追加新标签

        /// <summary>
        /// 是否是追加新标签
        /// </summary>
        bool MouseIsOverAppendTabButton { get; }

        #endregion

        #region 当前标签的申请关闭区域

        /// <summary>
        /// 当前标签的申请关闭区域
        /// </summary>
        bool MouseIsOverClosedTabButton { get; }

        #endregion
    }
}
