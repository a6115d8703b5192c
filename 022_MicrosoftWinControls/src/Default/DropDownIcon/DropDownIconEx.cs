using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Microsoft.WinControls.Base;
using Microsoft.WinControls.Common;

namespace Microsoft.WinControls.Default.DropDownIcon
{
    /// <summary>
    /// 下拉图标：画出 ButtonStyle 指定的图形（或背景图片），点击时弹出/收起 PopupForm。
    /// PopupForm 为 FlatPopupBase 时按 PopupExtensionData 定位在图标旁；PopupSizeOnForm
    /// 为真时弹出面板取窗体本身的尺寸。
    /// </summary>
    public class DropDownIconEx : UserControl
    {
        private SelectButtonStyle m_buttonStyle = SelectButtonStyle.Arrow;
        private Color m_mouseOverBackColor = Color.FromArgb(178, 224, 249);
        private FormFaceExtensionData m_popupExtensionData = new FormFaceExtensionData();
        private Form m_popupForm = null;
        private bool m_popupSizeOnForm = true;
        private bool m_isIn = false;

        /// <summary>
        /// 弹出前调用；返回 true 时不弹出。
        /// </summary>
        public BeforeShowDialog BeforeShowDialog;

        public EventHandler CustomClick;
        public EventHandler CustomMouseEnter;
        public EventHandler CustomMouseLeave;
        public EventHandler CustomEnter;
        public EventHandler CustomLeave;
        public KeyEventHandler CustomKeyUp;

        public DropDownIconEx()
        {
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor, true);
        }

        /// <summary>
        /// 图标样式
        /// </summary>
        public SelectButtonStyle ButtonStyle
        {
            get { return m_buttonStyle; }
            set { m_buttonStyle = value; Invalidate(); }
        }

        /// <summary>
        /// 鼠标经过时的底色
        /// </summary>
        public Color MouseOverBackColor
        {
            get { return m_mouseOverBackColor; }
            set { m_mouseOverBackColor = value; }
        }

        /// <summary>
        /// 弹出面板的外观与位置
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public FormFaceExtensionData PopupExtensionData
        {
            get { return m_popupExtensionData; }
            set { m_popupExtensionData = value; }
        }

        /// <summary>
        /// 点击时弹出的窗体
        /// </summary>
        [Browsable(false)]
        public Form PopupForm
        {
            get { return m_popupForm; }
            set { m_popupForm = value; }
        }

        /// <summary>
        /// 弹出面板是否使用窗体自身的尺寸
        /// </summary>
        public bool PopupSizeOnForm
        {
            get { return m_popupSizeOnForm; }
            set { m_popupSizeOnForm = value; }
        }

        /// <summary>
        /// 弹出 PopupForm；BeforeShowDialog 返回 true 时不弹出。
        /// </summary>
        public void ShowPopup()
        {
            Form form = m_popupForm;
            if (form == null || form.IsDisposed) return;
            if (BeforeShowDialog != null && BeforeShowDialog(form, this.Tag)) return;

            FormFaceExtensionData data = m_popupExtensionData;
            if (data.LinkControl == null) data.LinkControl = this;
            if (m_popupSizeOnForm)
            {
                data.Width = form.Width;
                data.Height = form.Height;
            }
            FlatPopupBase popup = form as FlatPopupBase;
            if (popup != null)
            {
                popup.FaceExtensionData = data;
                popup.InitDefaultFace();
            }
            else
            {
                form.StartPosition = FormStartPosition.Manual;
                form.Location = this.PointToScreen(new Point(data.OffsetLeft, this.Height + data.OffsetTop));
            }
            form.Show();
            form.BringToFront();
        }

        /// <summary>
        /// 收起 PopupForm
        /// </summary>
        public void HidePopup()
        {
            if (m_popupForm != null && !m_popupForm.IsDisposed) m_popupForm.Visible = false;
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            CustomClick?.Invoke(this, e);
            if (m_popupForm == null) return;
            if (m_popupForm.Visible) HidePopup();
            else ShowPopup();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            m_isIn = true;
            Invalidate();
            CustomMouseEnter?.Invoke(this, e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            m_isIn = false;
            Invalidate();
            CustomMouseLeave?.Invoke(this, e);
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            CustomEnter?.Invoke(this, e);
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            CustomLeave?.Invoke(this, e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            CustomKeyUp?.Invoke(this, e);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            if (m_isIn && Enabled && m_mouseOverBackColor != Color.Empty && m_buttonStyle != SelectButtonStyle.IconOnly)
            {
                using (SolidBrush b = new SolidBrush(m_mouseOverBackColor))
                    e.Graphics.FillRectangle(b, this.ClientRectangle);
                if (this.BackgroundImage != null)
                    e.Graphics.DrawImage(this.BackgroundImage, (Width - BackgroundImage.Width) / 2, (Height - BackgroundImage.Height) / 2, BackgroundImage.Width, BackgroundImage.Height);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            Rectangle r = this.ClientRectangle;
            int cx = r.Width / 2, cy = r.Height / 2;
            Color fore = Enabled ? this.ForeColor : SystemColors.GrayText;
            using (SolidBrush brush = new SolidBrush(fore))
            using (Pen pen = new Pen(fore, 1.5f))
            {
                switch (m_buttonStyle)
                {
                    case SelectButtonStyle.Search:
                    case SelectButtonStyle.SearchLarge:
                    case SelectButtonStyle.Magnifier:
                        {
                            int d = Math.Max(4, Math.Min(r.Width, r.Height) / (m_buttonStyle == SelectButtonStyle.SearchLarge ? 2 : 3));
                            g.DrawEllipse(pen, cx - d / 2 - 1, cy - d / 2 - 1, d, d);
                            g.DrawLine(pen, cx + d / 3, cy + d / 3, cx + d / 2 + 2, cy + d / 2 + 2);
                            break;
                        }
                    case SelectButtonStyle.DotButton:
                    case SelectButtonStyle.More:
                    case SelectButtonStyle.Ellipsis:
                        for (int i = -1; i <= 1; i++)
                            g.FillEllipse(brush, cx + i * 5 - 1.5f, cy - 1.5f, 3, 3);
                        break;
                    case SelectButtonStyle.Arrow:
                    case SelectButtonStyle.DropDown:
                        FillArrowDown(g, brush, cx, cy, 5);
                        break;
                    case SelectButtonStyle.ArrowSmall:
                        FillArrowDown(g, brush, cx, cy, 4);
                        break;
                    case SelectButtonStyle.ArrowSmaller:
                        FillArrowDown(g, brush, cx, cy, 3);
                        break;
                    case SelectButtonStyle.CharArrowDown:
                    case SelectButtonStyle.CharArrowDownLarge:
                        {
                            int s = m_buttonStyle == SelectButtonStyle.CharArrowDown ? 4 : 6;
                            g.DrawLines(pen, new[] { new Point(cx - s, cy - s / 2), new Point(cx, cy + s / 2), new Point(cx + s, cy - s / 2) });
                            break;
                        }
                    case SelectButtonStyle.RoundRect:
                        using (GraphicsPath path = BorderTool.GetArcBorderPath(new Rectangle(r.X + 2, r.Y + 2, r.Width - 5, r.Height - 5), 6))
                            g.DrawPath(pen, path);
                        FillArrowDown(g, brush, cx, cy, 4);
                        break;
                    case SelectButtonStyle.Underline:
                        FillArrowDown(g, brush, cx, cy - 2, 4);
                        g.DrawLine(pen, cx - 6, cy + 4, cx + 6, cy + 4);
                        break;
                    case SelectButtonStyle.AroundZero:
                        {
                            int d = Math.Max(8, Math.Min(r.Width, r.Height) - 8);
                            g.DrawEllipse(pen, cx - d / 2, cy - d / 2, d, d);
                            FillArrowDown(g, brush, cx, cy, 3);
                            break;
                        }
                    case SelectButtonStyle.DoubleSide1:
                        g.FillPolygon(brush, new[] { new Point(cx - 8, cy), new Point(cx - 3, cy - 5), new Point(cx - 3, cy + 5) });
                        g.FillPolygon(brush, new[] { new Point(cx + 8, cy), new Point(cx + 3, cy - 5), new Point(cx + 3, cy + 5) });
                        break;
                    case SelectButtonStyle.ListLine:
                        for (int i = -1; i <= 1; i++)
                            g.DrawLine(pen, cx - 6, cy + i * 4, cx + 6, cy + i * 4);
                        break;
                    case SelectButtonStyle.System:
                    case SelectButtonStyle.SysFlat:
                    case SelectButtonStyle.SysPopup:
                    case SelectButtonStyle.SysStandard:
                        ControlPaint.DrawButton(g, r, m_buttonStyle == SelectButtonStyle.SysFlat ? ButtonState.Flat : ButtonState.Normal);
                        FillArrowDown(g, brush, cx, cy, 3);
                        break;
                }
            }
        }

        private static void FillArrowDown(Graphics _g, Brush _brush, int _cx, int _cy, int _half)
        {
            _g.FillPolygon(_brush, new[] { new Point(_cx - _half, _cy - _half / 2), new Point(_cx + _half, _cy - _half / 2), new Point(_cx, _cy + _half / 2 + 1) });
        }
    }
}
