using EVMETOR.Win.Controls;

namespace EVMETOR.Win.Controls.DataGrid
{
    /// <summary>
    /// The grid of this namespace: EVMETOR.ExControls' grid (row numbers, footer), the grid that
    /// GroupGridViewRow's ParentGridView names, with the settings the designers set on it
    /// (binding name and caption, how a cell is entered, the grouping row template, field and
    /// source). Grouping is off (IsGroupping false) in the one form that uses it, so none is done.
    /// </summary>
    public class DataGridViewEx : EVMETOR.ExControls.DataGridViewEx
    {
        public bool AutoIncrementNewRowOnLastCellEndEdit { get; set; }
        public bool BackFocusIfCheckFail { get; set; }
        public string BindingName { get; set; }
        public string Caption { get; set; }
        public DataGridViewCellEnterMode CellEnterMode { get; set; }
        public object GroupDataSource { get; set; }
        public string GroupFieldName { get; set; }
        public GroupGridViewRow GroupRowTemplate { get; set; }
        public bool IsGroupping { get; set; }
        public object ShowTypeGroup { get; set; }
        public object Value { get; set; }
    }

    /// <summary>
    /// The date box of the grid screens: 080's DateEdit (Value, and Text as the date typed).
    /// </summary>
    public class DatePicker : DateEdit
    {
    }
}
