namespace Microsoft.WinControls.Default.SelectControl
{
    /// <summary>
    /// 模糊搜索弹出对话框模式
    /// </summary>
    public enum SearchDialogPresentMode
    {
        /// <summary>
        /// 不显示
        /// </summary>
        None,

        /// <summary>
        /// 静态
        /// </summary>
        Static,
        WhenFocus = Static,

        /// <summary>
        /// 随搜索条件动态放置
        /// </summary>
        Dynamic,

        /// <summary>
        /// 弹出（随输入弹出列表，Dynamic 的另一名称）
        /// </summary>
        Popup = Dynamic,

        /// <summary>
        /// 按键或点击时弹出（Dynamic 的另一名称）；手动、不可见（None 的另一名称）
        /// </summary>
        KeyAndClick = Dynamic,
        Manual = None,
        Invisible = None,
        Normal = None,
        ByContent = Dynamic,
    }

    /// <summary>
    /// 下拉框呈现位置
    /// </summary>
    public enum DialogPresentPosition
    {
        /// <summary>
        /// 像下拉框一样放置于控件下面
        /// </summary>
        DropdownList,

        /// <summary>
        /// Shows the dialog centred on the screen instead of under the control.
        /// </summary>
        ScreenCetner,

        /// <summary>
        /// 在控件下方弹出（DropdownList 的另一名称）
        /// </summary>
        Bottom = DropdownList,

        /// <summary>
        /// 在控件处弹出，下方放不下时在上方（DropdownList 的另一名称）
        /// </summary>
        Top = DropdownList,
        DownLeft = DropdownList,
    }

    /// <summary>
    /// 返回值类型
    /// </summary>
    public enum ReturnValueType
    {
        /// <summary>
        /// Field returns a single field value; SourceData returns the source data object;
        /// SourceList returns the source list.
        /// </summary>
        Field,

        SourceData,

        SourceList
    }

}
