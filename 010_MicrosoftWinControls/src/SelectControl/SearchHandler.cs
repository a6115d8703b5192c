using System;
using System.Windows.Forms;

namespace Microsoft.WinControls.Default.SelectControl
{
    /// <summary>
    /// 实现此网要行的功能
    /// </summary>
    /// <param name="_dataCtrl">数据容器</param>
    /// <param name="_dialog">调用的窗口</param>
    /// <param name="_searchText">查询窗口里的查询文本</param>
    public delegate void SearchHandler(Control _dataCtrl, Form _dialog, String _searchText);
}
