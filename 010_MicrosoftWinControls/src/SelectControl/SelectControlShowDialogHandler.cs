using System;
using System.Windows.Forms;

namespace Microsoft.WinControls.Default.SelectControl
{
    /// <summary>
    /// 是否显示对话框过去
    /// </summary>
    /// <param name="_sender">触发者</param>
    /// <param name="_dialog">调用的对话搞</param>
    /// <returns>返回TRUE，则不会显示对话框，否则继续显示</returns>
    public delegate bool SelectControlShowDialogHandler(Object _parent, WinSelect _sender, Form _dialog);
}
