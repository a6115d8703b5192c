using System;
using System.Windows.Forms;

namespace EVMETOR.Renbenor.Client.UControls
{
    /// <summary>
    /// 后退键盘按下事件类型
    /// </summary>
    public delegate void BackEvent();

    /// <summary>
    /// TextChange事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void EventTextChangeHandler(object sender, EventArgs e);
}
