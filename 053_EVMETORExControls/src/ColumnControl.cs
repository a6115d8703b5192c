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
    }
}
