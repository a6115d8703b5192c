/*
 * Declares the callbacks a WinSelect control works with: a text search that returns data,
 * after-selection and data-change notifications, dialog and grid face setup, a search call, and
 * two bool-returning checks for leaving and for showing the dialog.
 */
using System.Windows.Forms;
using Microsoft.WinControls.Default.DataGrid;

namespace Microsoft.WinControls.Default.SelectControl
{
    #region 选择控件初始化处理事件
    /// <summary>
    /// 在文本模煳查找时返回的数据
    /// </summary>
    public delegate object TextSearchHandler(string _action, string _text);

    public delegate void WinSelectAfterSelected(WinSelect _sender, object _data);

    public delegate void InitFaceHandler(Form _dialog, DataGridView _dg);

    public delegate void SearchHandler(Control _dataCtrl, Form _dialog, string _searchText);

    /// <summary>
    /// Passes the selected data together with its text, value and tag.
    /// </summary>
    public delegate void SelectControlDataChangedHandler(WinSelect _sender, object _data, string _text, object _value, object _tag);

    public delegate bool SelectControlLeaveValidating(object _parent, WinSelect _sender, Form _dialog);

    public delegate bool SelectControlShowDialogHandler(object _parent, WinSelect _sender, Form _dialog);

    #endregion
}
