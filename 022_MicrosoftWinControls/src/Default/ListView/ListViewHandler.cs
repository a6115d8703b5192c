/*
 * Declares list view callbacks: hooks before drawing and after getting item content, a
 * bool-returning check before an item is shown, and a page index change notification.
 */
namespace Microsoft.WinControls.Default.ListView
{
    #region content before draw

    public delegate void BeforeDrawContentHandler(object _item, DrawEventArgs _para);

    #endregion

    #region content after draw

    /// <summary>
    /// Returns object, given the content already produced.
    /// </summary>
    public delegate object AfterGetContentHandler(object _item, ContentItemConfig _para, object _content);

    #endregion

    #region display setting

    /// <summary>
    /// 显示设置
    /// </summary>
    public delegate bool BeforeShowItemHandler(object _data, ContentItemConfig _cfg);

    #endregion

    #region page index changed

    public delegate void PageIndexChangedHandler(object sender, int _pageIndex);

    #endregion
}
