using System;
using System.Windows.Forms;

namespace Microsoft.WinControls.WebBrowserEx
{
    /// <summary>
    /// 页面回调
    /// </summary>
    /// <param name="_src">页面请求的源地址，可根据源地址进行页面进行区分</param>
    /// <param name="_action">待处理的消息名称</param>
    /// <param name="_data">待处理的消息数据</param>
    /// <param name="_tag">用户数据</param>
    public delegate void WebFormCallbackHandler(String _src, String _action, Object _data, Object _tag);
}
