/*
 * Extension methods that show and hide a wait bar over a control or, by default, over the nearest
 * Form found by walking up its Parent chain, or over the topmost ancestor if no Form is found.
 * HideWaitBar walks the same way as ShowWaitBar, so both must get the same _isShowInParentForm to
 * reach the same target. Exceptions inside either method are caught and discarded.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WinControls.Common
{
    /// <summary>
    /// Control 的扩展类
    /// </summary>
    public static class ControlExtension
    {
        /// <summary>
        /// 显示等待栏
        /// </summary>
        /// <param name="_container">当前容器控件</param>
        /// <param name="_isShowInParentForm">容器是否寻找上一级的窗体，以上一级的窗体显示</param>
        public static void ShowWaitBar(this Control _container, bool _isShowInParentForm = true)
        {
            // Any exception from the walk or from WaitBar is swallowed, so a failure leaves no
            // wait bar but does not reach the caller.
            try
            {
                Control _parent = _container;
                if (_parent == null)
                    return;
                if (_isShowInParentForm)
                {
                    // The walk stops at the first Form, or at the top ancestor if the chain has
                    // none; a container that is itself a Form is used as it is.
                    while (!(_parent is Form) && _parent.Parent != null)
                    {
                        _parent = _parent.Parent;
                    }
                }
                _parent.BringToFront();
                // The wait cursor is set on the target only, and HideWaitBar resets it.
                _parent.Cursor = Cursors.WaitCursor;
                WaitBar.Show("", 100, 0, _parent, Color.White, false);
            }
            catch { }
        }
        /// <summary>
        /// 隐藏等待栏
        /// </summary>
        /// <param name="_container">当前容器控件</param>
        /// <param name="_isShowInParentForm">容器是否寻找上一级的窗体，以上一级的窗体显示</param>
        public static void HideWaitBar(this Control _container, bool _isShowInParentForm = true)
        {
            try
            {
                Control _parent = _container;
                if (_parent == null)
                    return;
                if (_isShowInParentForm)
                {
                    while (!(_parent is Form) && _parent.Parent != null)
                    {
                        _parent = _parent.Parent;
                        // Each ancestor passed on the way, including the final target, gets its
                        // cursor reset, which undoes the wait cursor ShowWaitBar set on the
                        // target.
                        _parent.Cursor = Cursors.Default;
                    }
                }
                WaitBar.Hide(_parent);
                return;
            }
            catch { return; }
            finally
            {
                // The finally block resets the container's own cursor even when the walk was
                // skipped or WaitBar.Hide threw.
                if (_container != null)
                {
                    _container.Cursor = Cursors.Default;
                }
            }
        }
    }
}
