using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using Microsoft.WinControls.Common;

namespace Microsoft.WinControls.Default.CheckBoxList
{
    /// <summary>
    /// One item of CheckBoxListEx: a painted box (check, radio or corner mark) with its text, or
    /// with the list's rich items drawn from the bound data; a click checks or unchecks it, a click
    /// on a rich item's hot area goes to AreaClick instead.
    /// </summary>
    public class CheckBoxEx : CheckBox, ICheckBox
    {
        private const int BoxSize = 13;
        private HotArea m_downArea;
        private bool m_mouseOver;
        private bool m_pressed;
        private List<HotArea> m_hotAreas = new List<HotArea>();

        public CheckBoxEx()
        {
            TextAlign = ContentAlignment.MiddleLeft;
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
        }

        #region Properties

        /// <summary>Clicks don't change the checked state (the item works as a button).</summary>
        public bool IsIgnoreChecked { get; set; }

        public CheckBoxCustomStyle CheckBoxStyle { get; set; } = CheckBoxCustomStyle.Default;
        public HorizontalAlignment Align { get; set; } = HorizontalAlignment.Left;
        public int TextOffsetY { get; set; }
        public TextRenderingHint TextQuality { get; set; } = TextRenderingHint.AntiAliasGridFit;
        /// <summary>选中时方框的颜色（Empty：默认颜色）</summary>
        public Color ItemBoxSelectColor { get; set; }
        /// <summary>显示 ToolTipText 的提示控件</summary>
        public ToolTip ToolTip { get; set; }
        /// <summary>提示文字（有 ToolTip 时显示）</summary>
        public string ToolTipText
        {
            get { return m_toolTipText; }
            set
            {
                m_toolTipText = value;
                ToolTip?.SetToolTip(this, value);
            }
        }
        private string m_toolTipText;

        /// <summary>The background fills the whole item instead of the area inside Padding.</summary>
        public bool IsFullBounds { get; set; }

        /// <summary>Width added to the measured width.</summary>
        public int OffsetWidth { get; set; }

        public Color ItemBorderColor { get; set; } = Color.Empty;
        public Color ItemForeColor { get; set; } = Color.Black;
        public Color ItemBackColor { get; set; } = Color.White;
        public Color ItemBoxBackColor { get; set; } = Color.White;

        public SelectedStyle SelectedStyle { get; set; } = SelectedStyle.Default;
        public int SelectedBottomLineWidth { get; set; } = 2;
        public int SelectedBottomLineOffsetY { get; set; }
        public Color SelectedBorderColor { get; set; } = Color.Empty;
        public Color SelectedForeColor { get; set; } = Color.Black;
        public Color SelectedBackColor { get; set; } = Color.White;
        public Font SelectedFont { get; set; }

        public Color MouseOverForeColor { get; set; } = Color.Empty;
        public Color MouseOverBackColor { get; set; } = Color.Empty;

        /// <summary>Colours of a disabled item; Empty keeps the item's own colour.</summary>
        public Color DisabledBackColor { get; set; } = Color.Empty;
        public Color DisabledBorderColor { get; set; } = Color.Empty;
        public Color DisabledForeColor { get; set; } = SystemColors.GrayText;

        /// <summary>Pixels the item shrinks by on each side while it is pressed.</summary>
        public int ClickScaleX { get; set; }
        public int ClickScaleY { get; set; }

        /// <summary>Number badge at the top right corner, shown while its Value reaches MinValue.</summary>
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public Microsoft.WinControls.Default.Buttons.CornerTipConfig CornerTip { get; set; } = new Microsoft.WinControls.Default.Buttons.CornerTipConfig(null);

        /// <summary>Corners that are rounded by Radius.</summary>
        public AnchorStyles ArcAnchor { get; set; } = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        public int Radius { get; set; }

        /// <summary>Rich items drawn with the bound data instead of Text.</summary>
        public List<RichLabelItem> Items { get; set; }
        public object Data { get; set; }
        public string DisplayMember { get; set; }
        public Control DisplayContainer { get; set; }
        public object ParentObject { get; set; }

        public GetRichItemContentHandler GetItemContentHandler { get; set; }

        /// <summary>Called when a hot area of a rich item is clicked.</summary>
        public HotAreaClickHandler AreaClick;

        #endregion

        #region Methods

        public bool GetCheckedStatus()
        {
            return Checked;
        }

        public void ClearCheckedStatus()
        {
            Checked = false;
        }

        public int GetAutoWidth()
        {
            using (Graphics g = CreateGraphics())
            {
                Size text = TextRenderer.MeasureText(g, Text ?? "", CurrentFont());
                return text.Width + BoxWidth() + Padding.Horizontal + OffsetWidth;
            }
        }

        public int GetAutoHeight()
        {
            using (Graphics g = CreateGraphics())
            {
                Size text = TextRenderer.MeasureText(g, Text ?? "", CurrentFont());
                return Math.Max(text.Height, CheckBoxStyle == CheckBoxCustomStyle.None ? 0 : BoxSize) + Padding.Vertical;
            }
        }

        private int BoxWidth()
        {
            return CheckBoxStyle == CheckBoxCustomStyle.None || CheckBoxStyle == CheckBoxCustomStyle.CornChecked ? 0 : BoxSize + 4;
        }

        private bool ShowChecked()
        {
            return Checked && !IsIgnoreChecked;
        }

        private Font CurrentFont()
        {
            return ShowChecked() && SelectedFont != null ? SelectedFont : Font;
        }

        #endregion

        #region Paint and mouse

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.TextRenderingHint = TextQuality;
            bool selected = ShowChecked();
            Rectangle bounds = new Rectangle(0, 0, Width - 1, Height - 1);
            Rectangle inner = new Rectangle(Padding.Left, Padding.Top, Width - Padding.Horizontal, Height - Padding.Vertical);
            if (m_pressed)
            {
                bounds.Inflate(-ClickScaleX, -ClickScaleY);
                inner.Inflate(-ClickScaleX, -ClickScaleY);
            }
            Rectangle back = IsFullBounds ? bounds : inner;

            Color backColor = selected && (SelectedStyle == SelectedStyle.Default || SelectedStyle == SelectedStyle.Both) ? SelectedBackColor : ItemBackColor;
            Color foreColor = selected ? SelectedForeColor : ItemForeColor;
            Color borderColor = selected && SelectedBorderColor != Color.Empty ? SelectedBorderColor : ItemBorderColor;
            if (m_mouseOver && Enabled)
            {
                if (MouseOverBackColor != Color.Empty) backColor = MouseOverBackColor;
                if (MouseOverForeColor != Color.Empty) foreColor = MouseOverForeColor;
            }
            if (!Enabled)
            {
                foreColor = DisabledForeColor != Color.Empty ? DisabledForeColor : SystemColors.GrayText;
                if (DisabledBackColor != Color.Empty) backColor = DisabledBackColor;
                if (DisabledBorderColor != Color.Empty) borderColor = DisabledBorderColor;
            }

            ArcArgsData arc = new ArcArgsData
            {
                LeftTop = (ArcAnchor & AnchorStyles.Top) != 0 && (ArcAnchor & AnchorStyles.Left) != 0 ? Radius : 0,
                RightTop = (ArcAnchor & AnchorStyles.Top) != 0 && (ArcAnchor & AnchorStyles.Right) != 0 ? Radius : 0,
                LeftBottom = (ArcAnchor & AnchorStyles.Bottom) != 0 && (ArcAnchor & AnchorStyles.Left) != 0 ? Radius : 0,
                RightBottom = (ArcAnchor & AnchorStyles.Bottom) != 0 && (ArcAnchor & AnchorStyles.Right) != 0 ? Radius : 0,
            };
            Color parentColor = Parent != null ? Parent.BackColor : BackColor;
            if (Radius > 0)
            {
                BorderTool.FillArcArea(g, back, backColor, parentColor, arc);
                if (borderColor != Color.Empty) BorderTool.DrawArcBorder(g, back, borderColor, arc);
            }
            else
            {
                g.Clear(parentColor);
                using (SolidBrush b = new SolidBrush(backColor)) g.FillRectangle(b, back);
                if (borderColor != Color.Empty) using (Pen p = new Pen(borderColor)) g.DrawRectangle(p, back);
            }

            if (selected && (SelectedStyle == SelectedStyle.BottomLine || SelectedStyle == SelectedStyle.Both))
            {
                int y = inner.Bottom - SelectedBottomLineWidth + SelectedBottomLineOffsetY;
                using (SolidBrush b = new SolidBrush(SelectedBorderColor != Color.Empty ? SelectedBorderColor : SelectedForeColor))
                    g.FillRectangle(b, inner.Left, y, inner.Width, SelectedBottomLineWidth);
            }

            Rectangle content = inner;
            if (BoxWidth() > 0)
            {
                Rectangle box = new Rectangle(inner.Left + 2, inner.Top + (inner.Height - BoxSize) / 2, BoxSize, BoxSize);
                using (SolidBrush b = new SolidBrush(ItemBoxBackColor)) g.FillRectangle(b, box);
                ButtonState state = (Checked ? ButtonState.Checked : ButtonState.Normal) | (Enabled ? 0 : ButtonState.Inactive) | ButtonState.Flat;
                if (CheckBoxStyle == CheckBoxCustomStyle.RadioDefault || CheckBoxStyle == CheckBoxCustomStyle.Radio1)
                    ControlPaint.DrawRadioButton(g, box, state);
                else
                    ControlPaint.DrawCheckBox(g, box, state);
                content = new Rectangle(inner.Left + BoxWidth(), inner.Top, inner.Width - BoxWidth(), inner.Height);
            }
            else if (CheckBoxStyle == CheckBoxCustomStyle.CornChecked && Checked)
            {
                int s = Math.Min(16, Math.Min(Width, Height) / 2);
                Point[] corner = { new Point(Width - s, Height), new Point(Width, Height - s), new Point(Width, Height) };
                using (SolidBrush b = new SolidBrush(SelectedBorderColor != Color.Empty ? SelectedBorderColor : SelectedForeColor))
                    g.FillPolygon(b, corner);
            }

            if (Items != null && Items.Count > 0)
            {
                RichItemGetContentHandlerConfig config = new RichItemGetContentHandlerConfig();
                config.Caller = this;
                config.Data = Data;
                config.Bounds = content;
                RichItemsDrawResult result = RichItemTool.DrawRichLabel(g, content, Items, Data, config, selected);
                m_hotAreas = result.HotAreas ?? new List<HotArea>();
            }
            else
            {
                content.Offset(0, TextOffsetY);
                TextFormatFlags flags = TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | ToFlags(TextAlign, Align);
                TextRenderer.DrawText(g, Text, CurrentFont(), content, foreColor, flags);
            }
            DrawCornerTip(g);
        }

        private void DrawCornerTip(Graphics _g)
        {
            var tip = CornerTip;
            if (tip == null || tip.Value < tip.MinValue)
                return;
            Rectangle area = new Rectangle(Width - tip.Width, 0, tip.Width, tip.Height);
            var args = GraphicsTool.ConvertToArcArguments(AnchorStyles.Top, Radius);
            args.Shape = "triangle";
            using (var path = BorderTool.GetArcBorderPath(area, args))
            using (SolidBrush b = new SolidBrush(tip.BackColor))
                _g.FillPath(b, path);
            string tv = tip.Value.ToString();
            SizeF size = _g.MeasureString(tv, tip.Font);
            float px = Math.Max(0, (tip.Width - size.Width) / 2 + tip.Width / 4 - 1);
            using (SolidBrush b = new SolidBrush(tip.ForeColor))
                _g.DrawString(tv, tip.Font, b, area.X + px + tip.OffseX, area.Y - 2 + tip.OffsetY);
        }

        private static TextFormatFlags ToFlags(ContentAlignment _align, HorizontalAlignment _hor)
        {
            TextFormatFlags f = TextFormatFlags.VerticalCenter;
            if ((_align & (ContentAlignment.TopLeft | ContentAlignment.TopCenter | ContentAlignment.TopRight)) != 0) f = TextFormatFlags.Top;
            if ((_align & (ContentAlignment.BottomLeft | ContentAlignment.BottomCenter | ContentAlignment.BottomRight)) != 0) f = TextFormatFlags.Bottom;
            switch (_hor)
            {
                case HorizontalAlignment.Center: return f | TextFormatFlags.HorizontalCenter;
                case HorizontalAlignment.Right: return f | TextFormatFlags.Right;
                default: return f | TextFormatFlags.Left;
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            m_mouseOver = true;
            Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            m_mouseOver = false;
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            m_downArea = e.Button == MouseButtons.Left ? RichItemTool.GetHotArea(m_hotAreas, e.X, e.Y) : null;
            m_pressed = e.Button == MouseButtons.Left && (ClickScaleX != 0 || ClickScaleY != 0);
            if (m_pressed) Invalidate();
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (m_pressed)
            {
                m_pressed = false;
                Invalidate();
            }
            base.OnMouseUp(e);
        }

        protected override void OnClick(EventArgs e)
        {
            bool autoCheck = AutoCheck;
            if (m_downArea != null && AreaClick != null)
            {
                AutoCheck = false;
                AreaClick(this, m_downArea);
            }
            else if (IsIgnoreChecked)
            {
                AutoCheck = false;
            }
            base.OnClick(e);
            AutoCheck = autoCheck;
        }

        #endregion
    }
}
