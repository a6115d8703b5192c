using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WinControls.Base
{
    /// <summary>
    /// 遮罩窗体：以半透明的颜色盖住参照控件所在的区域，弹出的对话框显示在它上面
    /// </summary>
    public class MaskForm : Form
    {
        private Form m_dialog;

        public MaskForm(Control _referControl, Form _dialog, Color _maskColor, double _opacity)
        {
            m_dialog = _dialog;
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.BackColor = _maskColor;
            this.Opacity = _opacity;
            if (_referControl != null)
            {
                Rectangle bounds = _referControl is Form ? _referControl.Bounds : _referControl.RectangleToScreen(_referControl.ClientRectangle);
                this.Bounds = bounds;
            }
            else
            {
                this.Bounds = Screen.PrimaryScreen.Bounds;
            }
        }

        /// <summary>
        /// 点击遮罩时，把对话框带回前面
        /// </summary>
        protected override void OnClick(System.EventArgs e)
        {
            base.OnClick(e);
            if (m_dialog != null && !m_dialog.IsDisposed && m_dialog.Visible)
            {
                m_dialog.Activate();
            }
        }
    }
}
