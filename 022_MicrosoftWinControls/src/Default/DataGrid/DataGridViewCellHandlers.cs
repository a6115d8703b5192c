/*
 * Declares the delegates a DataGridView host uses for cell callbacks: click and mouse
 * notifications that carry the Button involved, and hooks that receive a default colour, text or
 * content value and return the value to use.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Microsoft.WinControls.Default.DataGrid
{
    #region cell button click handler

    public delegate void CellButtonClickHandler(DataGridViewCell _cell, Button _button, int _lastRowIndex);

    #endregion

    #region cell mouse handler

    public delegate void CustomDataGridViewCellMouseEventHandler(object sender, DataGridViewCellMouseEventArgs e, Button _button);

    #endregion

    #region cell border color handler

    public delegate Color GetCellBorderColorHandler(DataGridViewCell _cell, object _data, Color _defaultColor);

    #endregion

    #region cell content to string

    /// <summary>
    /// Returns a string, given the default text, a config object and the painting event arguments.
    /// </summary>
    public delegate string GetCellContentHandler(object _data, string _defaultText, object _cfg, DataGridViewCellPaintingEventArgs e);

    #endregion

    #region item drawing process handler

    public delegate object GetDefaultCellContentHandler(object _data, DataGridViewCellPaintingEventArgs _e, object _defaultValue);

    #endregion

    #region get subitem drawing handler

    /// <summary>
    /// Returns object, and receives a default row count and a reference rectangle along with the
    /// default value.
    /// </summary>
    public delegate object GetCellItemContentHandler(Graphics _g,
        DataGridViewColumn _column,
        DataGridViewCell _cell,
        Common.RichLabelItem _item,
        object _rowData, object _cellData, object _defaultValue, int _defaultRowCount, Rectangle _referBounds);

    #endregion

    #region add circle 

    /// <summary>
    /// Same shape as CellButtonClickHandler, plus the last column index.
    /// </summary>
    public delegate void CircleAddClickHandler(DataGridViewCell _cell, Button _button, int _lastRowIndex, int _lastColIndex);

    #endregion
}
