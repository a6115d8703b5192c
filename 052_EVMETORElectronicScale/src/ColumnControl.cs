namespace EVMETOR.ElectronicScale
{
    #region 快捷键

    /// <summary>
    /// 控件类型
    /// </summary>
    public enum ColumnControl
    {
        /// <summary>
        /// 文本型
        /// </summary>
        TextBox,
        /// <summary>
        /// 下拉型
        /// </summary>
        CombBox,
        /// <summary>
        /// 小选型
        /// </summary>
        Button,
        /// <summary>
        /// 复选型
        /// </summary>
        CheckBox
    }
    #endregion
}
