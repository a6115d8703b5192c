namespace EVMETOR.ExControls
{
    /// <summary>
    /// Kind of editor control a column shows.
    /// </summary>
    public enum ColumnControl
    {
        TextBox,
        CombBox,
        Button,
        CheckBox,

        // 线A（烘焙）窗体的写法（ColumnType），取值同上；日期列按文本框显示，格式由 GlobalFormat 决定
        Chk = CheckBox,
        BOOLType = CheckBox,
        ComboBox = CombBox,
        ICombo = CombBox,
        DataGridViewDateTimeColumn = TextBox,
    }
}
