/*
 * Three callback shapes. The first returns display content for a rich label item, given graphics,
 * caller, data, a default value and a line count. The second reports a clicked hot area. The third
 * passes a caller, an action name and data.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Microsoft.WinControls.Common
{
    /// <summary>
    /// 获取Info得到离UI文本
    /// </summary>
    /// <param name="_caller">调用者</param>
    /// <param name="_item">当前项</param>
    /// <param name="_data">数据</param>
    /// <param name="_defaultValue">默认值</param>
    public delegate object GetRichItemContentHandler(Graphics _g, object _caller, RichLabelItem _item, object _data, object _defaultValue, int _lineCount);
    public delegate void HotAreaClickHandler(object sender, HotArea _area);
    public delegate void LoadDataHandler(object _caller, string _action, object _data);
}
