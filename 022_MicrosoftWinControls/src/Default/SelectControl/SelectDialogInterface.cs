/*
 * Defines what a selection dialog exposes: its caller, action and WinSelect editing control, its
 * selection mode, a config and data source typed as object, flags for dialog mode and hiding on
 * deactivate, a face-initialisation delegate, key handling and a post-confirm hook.
 */
using System;
using System.Windows.Forms;
using Microsoft.WinControls.Default.DataGrid;

namespace Microsoft.WinControls.Default.SelectControl
{
    #region 选择子对话框规范

    /// <summary>
    /// 选择子对话框规范
    /// </summary>
    public interface SelectDialogInterface
    {
        #region 调用者

        /// <summary>
        /// 调用者
        /// </summary>
        object Caller { get; set; }

        #endregion

        #region 动作

        /// <summary>
        /// 动作
        /// </summary>
        string Action { get; set; }

        #endregion

        #region 选择控件

        /// <summary>
        /// 选择控件
        /// </summary>
        [System.ComponentModel.Description("edit control")]
        [System.ComponentModel.Category("Custom")]
        WinSelect EditControl { get; set; }

        #endregion

        #region 选择方式

        /// <summary>
        /// DefaultValue only informs the designer and serialization, so an implementer must still
        /// set the property to SelectMode.One at the start.
        /// </summary>
        [System.ComponentModel.DefaultValue(SelectMode.One)]
        SelectMode SelectMode { get; set; }

        #endregion

        #region 是否有配置

        /// <summary>
        /// 是否有配置信息
        /// </summary>
        object Config { get; set; }

        #endregion

        #region 是否有查询

        /// <summary>
        /// Typed as object, so each implementer decides which source shapes it accepts and must
        /// check the type itself.
        /// </summary>
        object DataSource { get; set; }

        #endregion

        #region 是否是半模式的对话框

        /// <summary>
        /// 是否是半模式的对话框
        /// </summary>
        bool IsDialog { get; set; }

        #endregion

        #region 是否隐藏

        bool IsHideWhenDeactivate { get; set; }

        #endregion

        #region 初始化界面委托

        /// <summary>
        /// 初始化界面委托
        /// </summary>
        InitFaceHandler InitFaceHandler { get; set; }

        #endregion

        #region 处理按键

        /// <summary>
        /// Takes a single Keys value, which may include combined modifier flags.
        /// </summary>
        void ProcessKey(Keys _key);

        #endregion

        #region 处理确认之后的事件

        AfterConfirmHandler AfterConfirm { get; set; }

        #endregion
    }

    #endregion
}
