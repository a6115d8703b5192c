/*
 * Extension methods that show and hide a wait bar over a control, by default over the form that
 * contains it. Both methods resolve the container the same way, so callers should pass the same
 * flag to both to act on the same control. Any exception from either method is swallowed.
 */
using System.Windows.Forms;
using System.Drawing;
using Microsoft.WinControls.Base;
using System.Drawing.Drawing2D;

namespace Microsoft.WinControls.Common
{
    /// <summary>
    /// 控件扩展类
    /// </summary>
    public static class ControlExtension
    {

        /// <summary>
        /// 等待条扩展：显示等待条
        /// </summary>
        public static void ShowWaitBar(this Control _container, bool _isShowInParentForm=true)
        {

            try
            {
                Control container = _container;
                if (container == null) return;
                //
                if (_isShowInParentForm)
                {
                    // Climbs Parent links until it reaches a Form or a control with no parent;
                    // with the flag false this is skipped and the control itself is the container.
                    while (!(container is Form))
                    {
                        if (container.Parent == null)
                        {
                            break;
                        }
                        else
                        {
                            container = container.Parent;
                        }
                    }
                }
                //
                container.BringToFront();
                container.Cursor = Cursors.WaitCursor;
                WaitBar.Show("",100,0, container, Color.White,false);
            }
            catch
            {

            }


        }

        /// <summary>
        /// 等待条扩展：隐藏等待条
        /// </summary>
        public static void HideWaitBar(this Control _container, bool _isShowInParentForm = true)
        {

            try
            {
                Control container = _container;
                if (container == null) return;

                if (_isShowInParentForm)
                {
                    while (!(container is Form))
                    {
                        if (container.Parent == null)
                        {
                            break;
                        }
                        else
                        {
                            // Every control passed on the way up also gets the default cursor, as
                            // does the final container below.
                            container.Cursor = Cursors.Default;
                            container = container.Parent;                            
                        }
                    }
                }
                WaitBar.Hide(container);
                container.Cursor = Cursors.Default;
            }
            catch
            {

            }
        }



     



    }
}
