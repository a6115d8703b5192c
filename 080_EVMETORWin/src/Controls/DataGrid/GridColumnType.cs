/*
 * Lists the kinds of grid column; TextBox is zero, so it is the default for unset values.
 */
namespace EVMETOR.Win.Controls.DataGrid
{
    public enum GridColumnType
    {
        TextBox,
        CombBox,
        Button,
        CheckBox,
        Calendar
    }
}
