namespace EVMETOR.Win.Controls.DataGrid
{
    public enum DataGridViewCellEnterMode
    {
        /// <summary>
        /// Enter key handling in grid cells; None leaves default behaviour.
        /// </summary>
        None, //不处理
        EnterNextCell,//进入下一行的下一个单元格Tab键形式
        EnterNextRowCell,//进入下一行的同列单元格
        EnterNextEditCell,//进入下一个可编辑的单元格
        EnterNextRowEditCell,//进入下一行的可编辑单元格
        ControlNotSet,//由控件自身处理
    }
}
