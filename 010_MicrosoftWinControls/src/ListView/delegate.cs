/*
 * List view callbacks. One returns replacement content after content is fetched. One decides
 * whether an item shows, with true to show and false to hide. One precedes drawing, and one
 * reports a new page index.
 */
using System;
using System.Windows.Forms;

namespace Microsoft.WinControls.Default.ListView
{
    /// <summary>
    /// 获取到数据后触发的事件
    /// </summary>
    public delegate object AfterGetContentHandler(object _item, ContentItemConfig _para, object _content);
    /// <summary>
    /// 对象显示之前进行判断，返回TRUE则显示，返回FALSE则不显示
    /// </summary>
    public delegate bool BeforeShowItemHandler(object _data, ContentItemConfig _cfg);

    public delegate void BeforeDrawContentHandler(object _item, DrawEventArgs _para);
    public delegate void PageIndexChangedHandler(object sender, Int32 _pageIndex);
}
