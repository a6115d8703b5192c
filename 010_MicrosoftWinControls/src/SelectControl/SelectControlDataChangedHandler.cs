/*
 * Change callback passing the WinSelect along with data, text, value and tag.
 */
using System;

namespace Microsoft.WinControls.Default.SelectControl
{
    public delegate void SelectControlDataChangedHandler(WinSelect _sender, Object _data, String _text, Object _value, Object _tag);
}
