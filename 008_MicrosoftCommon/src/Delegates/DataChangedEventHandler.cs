using System;

namespace Microsoft.Common.Delegates
{
    /// <summary>
    /// 产生调用代理事件
    /// </summary>
    /// <param name="_src">源头的Call方，一般可以作为Sender</param>
    public delegate void DataChangedHandler(object _src, String _action, object _data, object _tag);
}
