using System.Windows.Forms;

namespace Microsoft.WinControls.Common
{
    /// <summary>
    /// UIAssistor 的扩展形式
    /// </summary>
    public static class UIAssistorExtension
    {
        /// <summary>
        /// 控件所在的顶层窗体（见 UIAssistor.GetTopForm）
        /// </summary>
        public static Form GetTopForm(this Control _control)
        {
            return UIAssistor.GetTopForm(_control);
        }
    }
}
