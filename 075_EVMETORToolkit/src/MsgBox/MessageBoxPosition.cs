/*
 * Positions a message box can take: uncentered, centered on screen, or centered on its owner.
 */
using System.Windows;

namespace EVMETOR.Toolkit.MsgBox
{ 
    /// <summary>
    /// 对话框位置常量
    /// </summary>
    public enum MessageBoxPosition
    { 
        NoCenter=0,
        CenterScreen=1,
        CenterOwner=2
    }
}
