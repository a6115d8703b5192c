using System.Drawing;
using System.Windows.Forms;

namespace EVMETOR.Win.Controls.ComplexCombox
{
    /// <summary>
    /// 下拉按钮：画成系统滚动条的箭头按钮（方向由 ButtonType 定）
    /// </summary>
    public class ScrollArrowButton : Control
    {
        private ScrollButton _buttonType = ScrollButton.Down;
        private bool _pressed;

        public ScrollArrowButton()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.Selectable, false);
        }

        public ScrollButton ButtonType
        {
            get { return _buttonType; }
            set
            {
                _buttonType = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            ButtonState state = !Enabled ? ButtonState.Inactive : _pressed ? ButtonState.Pushed : ButtonState.Normal;
            ControlPaint.DrawScrollButton(e.Graphics, ClientRectangle, _buttonType, state);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            _pressed = e.Button == MouseButtons.Left;
            Invalidate();
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            _pressed = false;
            Invalidate();
            base.OnMouseUp(e);
        }

        protected override void OnEnabledChanged(System.EventArgs e)
        {
            Invalidate();
            base.OnEnabledChanged(e);
        }
    }
}
