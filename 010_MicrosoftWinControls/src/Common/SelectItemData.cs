namespace Microsoft.WinControls.Common {
    /// <summary>
    /// 选择项数据：列表、单选、复选与页签控件的数据源项（DisplayMember "Text"，ValueMember "Value"，StatusMember "Checked"）。
    /// </summary>
    public class SelectItemData {
        /// <summary>
        /// 显示文字。
        /// </summary>
        public string Text { get; set; }
        /// <summary>
        /// 值。
        /// </summary>
        public string Value { get; set; }
        /// <summary>
        /// 选中状态，取控件的 StatusTrueValue/StatusFalseValue（如 "1"/"0"）。
        /// </summary>
        public string Checked { get; set; }
    }
}
