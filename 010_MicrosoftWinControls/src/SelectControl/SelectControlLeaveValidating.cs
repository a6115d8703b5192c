using System;
using System.Windows.Forms;

namespace Microsoft.WinControls.Default.SelectControl
{
    /// <summary>
    /// 是否显示对话框过去
    /// </summary>
    /// <param name="_sender">触发者</param>
    /// <param name="_dialog">调用的对话搞</param>
    /// <returns>返回TRUE，则有效化，FALSE则处理往下</returns>
    public delegate bool SelectControlLeaveValidating(Object _parent, WinSelect _sender, Form _dialog);
}
