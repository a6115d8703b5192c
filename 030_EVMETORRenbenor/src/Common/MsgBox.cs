/*
 * Wraps MessageBox.Show so that every dialog has the same caption: the application name from
 * AppInfo.AppName, with the suffix [演示版] added when ApplicationEnviroument.IsDemo is true. Each
 * overload fixes only the buttons and the icon, and it returns the user's DialogResult unchanged.
 * The IWin32Window overloads pass an owner window for the box. The caption is rebuilt on every
 * call, so a change to IsDemo or AppName appears on the next dialog.
 */
using System.Windows.Forms;
namespace EVMETOR.Renbenor.Common
{
    /// <summary>
    /// 信息框
    /// </summary>
    public class MsgBox
    {
        #region MessageBox
        #region Show
        /// <summary>
        /// 显示一个提示框
        /// </summary>
        /// <param name="message"></param>
        public static DialogResult Show(string message)
        {
            // For example, with AppName "Shop" and IsDemo true the caption becomes "Shop[演示版]";
            // with IsDemo false it is just "Shop".
            string caption = AppInfo.AppName + (EVMETOR.Renbenor.Model.ApplicationEnviroument.IsDemo ? "[演示版]" : string.Empty);
            // Show(string) and ShowOK(string) produce the same dialog: one OK button and the
            // information icon.
            return MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// 显示一个提示框
        /// </summary>
        /// <param name="message"></param>
        public static DialogResult ShowOK(string message)
        {
            string caption = AppInfo.AppName + (EVMETOR.Renbenor.Model.ApplicationEnviroument.IsDemo ? "[演示版]" : string.Empty);
            // Same buttons, icon and caption as Show(string).
            return MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// 显示一个询问框，按钮上分别显示为：是，否
        /// </summary>
        /// <param name="message">信息内容</param>
        /// <returns></returns>
        public static DialogResult ShowYesNo(string message)
        {
            string caption = AppInfo.AppName + (EVMETOR.Renbenor.Model.ApplicationEnviroument.IsDemo ? "[演示版]" : string.Empty);
            // The result is DialogResult.Yes or DialogResult.No; the question icon marks the box
            // as a prompt.
            return MessageBox.Show(message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        /// <summary>
        /// 显示一个询问框，按钮中分别显示为：是，否，取消
        /// </summary>
        /// <param name="message">信息内容</param>
        /// <returns></returns>
        public static DialogResult ShowYesNoCancel(string message)
        {
            string caption = AppInfo.AppName + (EVMETOR.Renbenor.Model.ApplicationEnviroument.IsDemo ? "[演示版]" : string.Empty);
            // Has a three-way result, so callers must handle Cancel separately from No.
            return MessageBox.Show(message, caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }

        /// <summary>
        /// 显示一个询问框，按钮上分别显示为：确定，取消
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public static DialogResult ShowOKCancel(string message)
        {
            string caption = AppInfo.AppName + (EVMETOR.Renbenor.Model.ApplicationEnviroument.IsDemo ? "[演示版]" : string.Empty);
            // Returns DialogResult.OK or DialogResult.Cancel.
            return MessageBox.Show(message, caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
        }

        /// <summary>
        /// 显示一个错误框
        /// </summary>
        /// <param name="message">错误信息</param>
        /// <returns></returns>
        public static DialogResult ShowError(string message)
        {
            string caption = AppInfo.AppName + (EVMETOR.Renbenor.Model.ApplicationEnviroument.IsDemo ? "[演示版]" : string.Empty);
            // Differs from Show(string) only in the icon: error instead of information.
            return MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// 显示一个信息框
        /// </summary>
        /// <param name="message">信息内容</param>
        /// <returns></returns>
        public static DialogResult Show(string message, MessageBoxButtons button, MessageBoxIcon icon)
        {
            string caption = AppInfo.AppName + (EVMETOR.Renbenor.Model.ApplicationEnviroument.IsDemo ? "[演示版]" : string.Empty);
            // The caller chooses the buttons and icon; only the caption is fixed here.
            return MessageBox.Show(message, caption, button, icon);
        }

        /// <summary>
        /// 显示一个提示框
        /// </summary>
        /// <param name="frm"></param>
        /// <param name="message"></param>
        public static DialogResult Show(IWin32Window frm, string message)
        {
            string caption = AppInfo.AppName + (EVMETOR.Renbenor.Model.ApplicationEnviroument.IsDemo ? "[演示版]" : string.Empty);
            // These owner-window overloads mirror the ones above; frm becomes the owner of the
            // message box.
            return MessageBox.Show(frm, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// 显示一个提示框
        /// </summary>
        /// <param name="frm"></param>
        /// <param name="message"></param>
        public static DialogResult ShowOK(IWin32Window frm, string message)
        {
            string caption = AppInfo.AppName + (EVMETOR.Renbenor.Model.ApplicationEnviroument.IsDemo ? "[演示版]" : string.Empty);
            return MessageBox.Show(frm, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// 显示一个询问框，按钮上分别显示为：是，否
        /// </summary>
        /// <param name="frm"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public static DialogResult ShowYesNo(IWin32Window frm, string message)
        {
            string caption = AppInfo.AppName + (EVMETOR.Renbenor.Model.ApplicationEnviroument.IsDemo ? "[演示版]" : string.Empty);
            // Same as ShowYesNo(string), but with an owner window.
            return MessageBox.Show(frm, message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        /// <summary>
        /// 显示一个询问框，按钮上分别显示为：是，否；defaultButton 为默认按钮
        /// </summary>
        public static DialogResult ShowYesNo(IWin32Window frm, string message, MessageBoxDefaultButton defaultButton)
        {
            string caption = AppInfo.AppName + (EVMETOR.Renbenor.Model.ApplicationEnviroument.IsDemo ? "[演示版]" : string.Empty);
            // This is the only overload that takes a default button. For example,
            // MessageBoxDefaultButton.Button2 makes No the focused button, so pressing Enter
            // answers No.
            return MessageBox.Show(frm, message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, defaultButton);
        }

        /// <summary>
        /// 显示一个询问框，按钮中分别显示为：是，否，取消
        /// </summary>
        /// <param name="frm"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public static DialogResult ShowYesNoCancel(IWin32Window frm, string message)
        {
            string caption = AppInfo.AppName + (EVMETOR.Renbenor.Model.ApplicationEnviroument.IsDemo ? "[演示版]" : string.Empty);
            // Yes, No and Cancel buttons with an owner, so Cancel must again be handled apart from
            // No.
            return MessageBox.Show(frm, message, caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }

        /// <summary>
        /// 显示一个询问框，按钮上分别显示为：确定，取消
        /// </summary>
        /// <param name="frm"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public static DialogResult ShowOKCancel(IWin32Window frm, string message)
        {
            string caption = AppInfo.AppName + (EVMETOR.Renbenor.Model.ApplicationEnviroument.IsDemo ? "[演示版]" : string.Empty);
            return MessageBox.Show(frm, message, caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
        }

        /// <summary>
        /// 显示一个错误框
        /// </summary>
        /// <param name="frm"></param>
        /// <param name="message">错误信息</param>
        /// <returns></returns>
        public static DialogResult ShowError(IWin32Window frm, string message)
        {
            string caption = AppInfo.AppName + (EVMETOR.Renbenor.Model.ApplicationEnviroument.IsDemo ? "[演示版]" : string.Empty);
            // Error icon and one OK button, attached to the owner window.
            return MessageBox.Show(frm, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// 显示一个信息框
        /// </summary>
        /// <param name="frm"></param>
        /// <param name="message">信息内容</param>
        /// <returns></returns>
        public static DialogResult Show(IWin32Window frm, string message, MessageBoxButtons button, MessageBoxIcon icon)
        {
            string caption = AppInfo.AppName + (EVMETOR.Renbenor.Model.ApplicationEnviroument.IsDemo ? "[演示版]" : string.Empty);
            // The caller supplies both the buttons and the icon; only the owner and the caption
            // are added here.
            return MessageBox.Show(frm, message, caption, button, icon);
        }
        #endregion
        #endregion
    }
}
