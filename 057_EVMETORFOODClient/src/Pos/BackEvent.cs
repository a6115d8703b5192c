/*
 * Declares delegate types: a parameterless callback plus two handlers whose signatures match the
 * WinForms key-down and text-changed events.
 */
using System;
using System.Windows.Forms;

namespace EVMETOR.FOOD.Client.Pos
{
    /// <summary>
    /// 返回软件主界面事件
    /// </summary>
    public delegate void BackEvent();

    public delegate void EventKeyDownHandler(object sender, KeyEventArgs e);
    public delegate void EventTextChangeHandler(object sender, EventArgs e);
}
