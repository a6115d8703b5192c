using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using System.ComponentModel;

using Microsoft.WinControls;
using Microsoft.Common;
using Microsoft.WinControls.Common;
using System.Collections;
namespace Microsoft.WinControls.Default.Buttons
{
    public class ButtonEx : System.Windows.Forms.Button
    {
        AnchorStyles m_borderAnchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
        Color m_borderColor = Color.Silver;
        Color m_focusForeColor = Color.White;
        Color m_focusBackColor = Color.FromArgb(108, 139, 211);
        Color m_focusBorderColor = Color.Empty;
        Color m_mouseOverForeColor = Color.White;
        Color m_mouseOverBackColor = Color.FromArgb(108, 139, 211);
        Color m_mouseOverBorderColor = Color.Empty;

        Color m_disableForeColor = SystemColors.GrayText;
        Color m_disabledBackColor = Color.FromArgb(210, 210, 210);
        Color m_disabledBorderColor = Color.Silver;

        bool m_isProcessTransparentBackground = true;
        bool m_isProcessImageWhenDisable = true;
        int m_imageGrayLevelWhenDisable = 60;
        bool m_isIgnoreEnter = false;
        int m_radius = 8;
        TextRenderingHint m_textRenderingHint = TextRenderingHint.AntiAliasGridFit;

        TipConfig m_tip = new TipConfig(null);
        CornerTipConfig m_cornerTip = new CornerTipConfig(null);

        bool m_isIn = false;
        bool m_isFocused = false;
        bool m_ignoreMouseOver = true;

        bool m_isCallMouseDownWhenEnter = true;
        /// <summary>
        /// Double buffering and the off-screen bitmap in DrawFace together avoid flicker; the Flat
        /// style is needed because DrawFace draws nothing otherwise.
        /// </summary>
        public ButtonEx()
        {
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint
              | ControlStyles.OptimizedDoubleBuffer, true);


            this.FlatStyle = FlatStyle.Flat;

            // The tip configs are recreated with this button as owner; the field initialisers only
            // cover construction before this point.
            m_tip = new TipConfig(this);
            m_cornerTip = new CornerTipConfig(this);
        }

        /// <summary>
        /// Designer form: the button joins the form's component container.
        /// </summary>
        public ButtonEx(IContainer container)
            : this()
        {
            container.Add(this);
        }

        /// <summary>
        /// 在键盘按下回车的时候是否立马触发鼠标按下，默认是
        /// </summary>
        public bool IsCallMouseDownWhenEnter
        {
            get { return m_isCallMouseDownWhenEnter; }
            set { m_isCallMouseDownWhenEnter = value; }
        }
        protected override void OnKeyUp(KeyEventArgs e)
        {
            switch(e.KeyCode)
            {
                // Enter is handled entirely here and never reaches the base OnKeyUp.
                case System.Windows.Forms.Keys.Return:
                    {
                        if (IsCallMouseDownWhenEnter)
                        {
                            //模拟鼠标按下
                            UIAssistor.CallEvent(this, null, "EventMouseDown", null);
                        }
                        e.Handled = true;
                        return;
                    }
                default:
                    {
                        break;
                    }
            }
            base.OnKeyUp(e);

        }

        /// <summary>
        /// 回到初始外观：清除鼠标悬停与焦点状态并重绘
        /// </summary>
        public void InitFace()
        {
            m_isIn = false;
            m_isFocused = false;
            ResetTip();
            this.Invalidate();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            m_isIn = true;
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            m_isIn = false;
            base.OnMouseLeave(e);
            // An immediate repaint clears the hover colours as soon as the pointer leaves.
            this.Refresh();
        }
        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            m_isFocused = true;
            ResetTip();
        }
        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            m_isFocused = false;
            ResetTip();
        }

        /// <summary>
        /// 触发角标鼠标点击事件
        /// </summary>
        public MouseEventHandler TipMouseDown;
        //触发鼠标角标点击事件
        private void tip_mousedown(object sender, MouseEventArgs e)
        {
            if (TipMouseDown != null)
            {
                TipMouseDown(this, e);
            }
        }


        #region Public Property
        /// <summary>
        /// 圆角方式
        /// </summary>
        public AnchorStyles ArcAnchor
        {
            get { return m_borderAnchor; }
            set { m_borderAnchor = value; }
        }
        /// <summary>
        /// 边框颜色
        /// </summary>
        public Color BorderColor
        {
            get { return m_borderColor; }
            set { m_borderColor = value; }
        }

        /// <summary>
        /// 忽略焦点（默认否）
        /// </summary>
        public bool IgnoreFocused { get; set; }

        /// <summary>
        /// 忽略鼠标移动（鼠标在其上面悬浮时的效果）默认是
        /// </summary>
        public bool IgnoreMouseOver
        {
            get { return m_ignoreMouseOver; }
            set { m_ignoreMouseOver = value; }
        }

        /// <summary>
        /// 鼠标悬停改变布局
        /// </summary>
        public bool IgnoreMouseOverOffset { get; set; }

        /// <summary>
        /// 独立布局图标  和文字
        /// </summary>
        public bool IsAloneLayoutImage { get; set; }

        /// <summary>
        /// 忽略 回车健 true 不响应回车健
        /// </summary>
        public bool IsIgnoreEnter
        {
            get { return m_isIgnoreEnter; }
            set { m_isIgnoreEnter = value; }
        }


        /// <summary>
        /// 窗体把 ForeColor 设为 Transparent 时，按控件文字颜色绘制标题
        /// </summary>
        public override Color ForeColor
        {
            get { return base.ForeColor.A == 0 ? SystemColors.ControlText : base.ForeColor; }
            set { base.ForeColor = value; }
        }

        #region Custom color
        /// <summary>
        /// 字符颜色
        /// </summary>
        [Description("Custom")]
        public Color FocusForeColor
        {
            get { return m_focusForeColor; }
            set { m_focusForeColor = value; }
        }
        /// <summary>
        /// 背景颜色
        /// </summary>
        [Description("Custom")]
        public Color FocusBackColor
        {
            get { return m_focusBackColor; }
            set { m_focusBackColor = value; }
        }
        /// <summary>
        /// 边框颜色
        /// </summary>
        [Description("Custom")]
        public Color FocusBorderColor
        {
            get { return m_focusBorderColor; }
            set { m_focusBorderColor = value; }
        }



        /// <summary>
        /// 字符颜色
        /// </summary>
        [Description("Custom")]
        public Color MouseOverForeColor
        {
            get { return m_mouseOverForeColor; }
            set { m_mouseOverForeColor = value; }
        }
        /// <summary>
        /// 背景颜色
        /// </summary>
        [Description("Custom")]
        public Color MouseOverBackColor
        {
            get { return m_mouseOverBackColor; }
            set { m_mouseOverBackColor = value; }
        }
        /// <summary>
        /// 边框颜色
        /// </summary>
        [Description("Custom")]
        public Color MouseOverBorderColor
        {
            get { return m_mouseOverBorderColor; }
            set { m_mouseOverBorderColor = value; }
        }
        #endregion
        /// <summary>
        /// 按钮不可点击（disable）的时候 文件的颜色
        /// </summary>
        public Color DisableForeColor
        {
            get { return m_disableForeColor; }
            set { m_disableForeColor = value; }
        }
        /// <summary>
        /// 不可点击状态的时候的背景色
        /// </summary>
        public Color DisabledBackColor
        {
            get { return m_disabledBackColor; }
            set { m_disabledBackColor = value; }
        }
        /// <summary>
        /// 不可点击状态的时候的边框色
        /// </summary>
        public Color DisabledBorderColor
        {
            get { return m_disabledBorderColor; }
            set { m_disabledBorderColor = value; }
        }

        /// <summary>
        /// 横向偏移量
        /// </summary>
        public int ImageOffsetX { get; set; }
        /// <summary>
        /// 纵向偏移量
        /// </summary>
        public int ImageOffsetY { get; set; }

        public int TextOffsetX { get; set; }

        public int TextOffsetY { get; set; }

        /// <summary>
        /// 圆角半径
        /// </summary>
        public int Radius
        {
            get { return m_radius; }
            set { m_radius = value; }
        }

        /// <summary>
        /// 图标
        /// </summary>
        public new System.Drawing.Image Image
        {
            get
            {
                return base.Image;
            }
            set
            {
                base.Image = value;
                Refresh();
            }
        }

        /// <summary>
        /// 是否处理 透明背景（默认是）
        /// </summary>
        public bool IsProcessTransparentBackground
        {
            get
            {
                return m_isProcessTransparentBackground;
            }
            set
            {
                m_isProcessTransparentBackground = value;
            }
        }
        /// <summary>
        /// 图标处理：不可用的时候 处理为灰色
        /// </summary>
        public bool IsProcessImageWhenDisable
        {
            get
            {
                return m_isProcessImageWhenDisable;
            }
            set
            {
                m_isProcessImageWhenDisable = value;
            }
        }
        /// <summary>
        /// 值在0-255之间
        /// </summary>
        [Description("值在0-255之间")]
        public int ImageGrayLevelWhenDisable
        {
            get
            {
                return m_imageGrayLevelWhenDisable;
            }
            set
            {
                m_imageGrayLevelWhenDisable = value;
            }
        }

        /// <summary>
        /// 文字渲染级别
        /// </summary>
        public TextRenderingHint TextRenderingHint
        {
            get
            {
                return m_textRenderingHint;
            }
            set
            {
                m_textRenderingHint = value;
            }
        }

        #region  3D 效果元素
        /// <summary>
        /// 角标
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TipConfig Tip
        {
            get { return m_tip; }
            set { m_tip = value; }
        }
        /// <summary>
        /// 简化 角标
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public CornerTipConfig CornerTip
        {
            get { return m_cornerTip; }
            set { m_cornerTip = value; }
        }
        /// <summary>
        /// 是否显示简化角标
        /// </summary>
        public bool IsShowTip { get; set; } = true;
        #endregion


        /// <summary>
        /// 按钮边框类型
        /// </summary>
        [Browsable(false)]
        public System.Windows.Forms.FlatStyle FaltStyle
        {
            get
            {
                return this.FlatStyle;
            }
            set
            {
                this.FlatStyle = value;
            }
        }
        /// <summary>
        /// 边框 外观
        /// </summary>
        [Browsable(false)]
        public System.Windows.Forms.FlatButtonAppearance FlatAppearance
        {
            get
            {
                return base.FlatAppearance;
            }

        }
        /// <summary>
        /// Ignore circle border brush
        /// </summary>
        public bool IsIgnoreBrushBorder { get; set; }

        /// <summary>
        /// 隐藏垂直线
        /// </summary>
        public bool IsHideVriticalBorder { get; set; }

        #endregion



        /// <summary>
        /// 异步 设置焦点
        /// </summary>
        public void AsyncSetFocus(int _timeSpan = 25)
        {
            // Focus is requested at once and then again after one and two delays, so a later focus
            // change by other controls can be overridden.
            this.Focus();
            UIAssistor.AsyncSetFocus(this, false, _timeSpan);
            UIAssistor.AsyncSetFocus(this, false, _timeSpan * 2);
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
            this.Refresh();
            // A second refresh is queued after 50 ms so the button repaints after the parent has
            // finished moving it. A button with no window yet has nothing to repaint (its window
            // paints when made), so none is queued for it.
            if (this.IsHandleCreated)
                Common.UIAssistor.AsyncCall(this, "Refresh", null, 50);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            Refresh();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // With IsIgnoreEnter set, Enter is suppressed here and the base handling is skipped.
            if (e.KeyCode == Keys.Return && IsIgnoreEnter)
            {
                e.SuppressKeyPress = true;
            }
            else
                base.OnKeyDown(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The badge is a separate control on the parent, so its visibility is synced on every
            // paint to the current count.
            if (m_tipButton != null)
            {
                m_tipButton.Visible = m_tip.Count > 0;
            }



            // Drawing needs Parent.BackColor, so nothing is painted until the button is placed in
            // a container.
            if (Parent == null)
                return;
            // Any exception while drawing is swallowed so a paint failure does not propagate out
            // of OnPaint; the button may then show nothing for that pass.
            try
            {
                DrawFace(e);
            }
            catch (Exception)
            {
            }

            if (m_tipButton != null)
            {
                m_tipButton.Refresh();

            }

        }

        protected void DrawFace(PaintEventArgs _esrc)
        {

            // Only Flat style gets custom drawing; for any other style this method draws nothing.
            if (this.FlatStyle != System.Windows.Forms.FlatStyle.Flat)
                return;


            Bitmap backSrc = new Bitmap(Width, Height);
            Graphics g = Graphics.FromImage(backSrc);
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;

            PaintEventArgs e = new PaintEventArgs(g, new Rectangle(0, 0,this.Width, this.Height));

            //绘制背景
            SolidBrush b = new SolidBrush(Parent.BackColor);
            // The rectangle starts at -2 so the parent colour also covers the outermost pixel row
            // and column under anti-aliasing.
            Rectangle rect = new Rectangle(-2, -2, Width + 2, Height + 2);
            g.FillRectangle(b, rect);


            Color foreColor = this.ForeColor;
            Color backColor = this.BackColor;

            Color borderColor = this.BorderColor;

            // State colours have a fixed precedence: disabled wins over focused, focused over
            // mouse-over; IgnoreFocused and IgnoreMouseOver only skip their own branch.
            if (!this.Enabled)
            {
                foreColor = this.DisableForeColor;
                backColor = this.DisabledBackColor;
                borderColor = this.DisabledBorderColor;
            }
            else if (!IgnoreFocused && this.Focused)
            {
                foreColor = this.FocusForeColor;
                backColor = this.FocusBackColor;
                borderColor = this.FocusBorderColor;
            }
            else if (!IgnoreMouseOver && m_isIn)
            {
                foreColor = this.MouseOverForeColor;
                backColor = this.MouseOverBackColor;
                borderColor = this.MouseOverBorderColor;
            }
            //ARc Argument

            Rectangle arcArea = new Rectangle(0,
                0, Width - 1, Height - 1);
            ArcArgsData arcArgs = GraphicsTool.ConvertToArcArguments(this.ArcAnchor, this.Radius);

            System.Drawing.Drawing2D.GraphicsPath path = BorderTool.GetArcBorderPath(arcArea, arcArgs);

            // The face is filled only inside the rounded path, so corners keep the parent colour
            // painted just before.
            g.FillPath(new SolidBrush(backColor), path);



            // The border is drawn from the local clip rectangle, which covers the whole bitmap,
            // not from the caller's clip.
            BorderTool.DrawArcBorder(e.Graphics, e.ClipRectangle, borderColor,
                arcArgs, true);

            Pen p;
            // When the radius exceeds half the height the arcs meet, and the straight edges at
            // left and right are overdrawn in the parent's colour to hide the border remnants
            // there.
            if (Height / 2 < Radius && !IsIgnoreBrushBorder)
            {
                p = new Pen(Parent.BackColor, 2);
                e.Graphics.DrawLine(p, e.ClipRectangle.Left, e.ClipRectangle.Top, e.ClipRectangle.Left, e.ClipRectangle.Height);
                e.Graphics.DrawLine(p, e.ClipRectangle.Width - 1, e.ClipRectangle.Top, e.ClipRectangle.Width - 1, e.ClipRectangle.Height);
            }

            if (IsHideVriticalBorder)
            {
                p = new Pen(this.BackColor, 1);
                e.Graphics.DrawLine(p, e.ClipRectangle.Left, e.ClipRectangle.Top, e.ClipRectangle.Left, e.ClipRectangle.Height);
                e.Graphics.DrawLine(p, e.ClipRectangle.Width - 1, e.ClipRectangle.Top, e.ClipRectangle.Width - 1, e.ClipRectangle.Height);
            }
            if (Image != null)
            {
                Rectangle imageArea = GetImageArea(e);
                if (m_img == null)
                    m_img = Image as Bitmap;
                // A copy is taken so that greying and transparency processing never alter the
                // Image the caller assigned.
                Bitmap img = Serial.Copy(Image) as Bitmap;
                // When enabled the cached first image is drawn, not the current one; m_img is set
                // only once while null, so replacing Image later does not change what the enabled
                // button shows.
                img = this.Enabled ? m_img : GraphicsTool.GetDisableImage(img, false, m_imageGrayLevelWhenDisable);
                if (this.IsProcessTransparentBackground)
                {
                    //设置透明颜色
                    img = GraphicsTool.GetTransparentBackgroundImage(img);
                }
                e.Graphics.DrawImage(img, imageArea.Left, imageArea.Top);
            }

            Rectangle stringArea = GetStringArea(e);
            StringFormat sf = GetStringFormat();

            e.Graphics.TextRenderingHint = TextRenderingHint;
            e.Graphics.DrawString(this.Text, this.Font, new SolidBrush(foreColor), stringArea, sf);
            //角标相关
            if (m_tipButton != null)
            {
                m_tipButton.Text = m_tip.Count.ToString();
                m_tipButton.Refresh();
            }
            else
            {
                ResetTip();
            }


            DrawCornerTip(g);

            // Everything above was drawn into the off-screen bitmap, and it is copied to the real
            // surface in one step here; the copy is placed at the clip origin, so a partial clip
            // shifts the image rather than cropping it.
            _esrc.Graphics.DrawImage(backSrc, _esrc.ClipRectangle.Left, _esrc.ClipRectangle.Top);
        }

        //绘制角标
        private void DrawCornerTip(Graphics _g)
        {
            var tip = CornerTip;
            // The corner marker is hidden when it is switched off, there is no config or the value
            // is below MinValue.
            if (!IsShowTip || tip == null || tip.Value < tip.MinValue)
                return;
            var anchor = AnchorStyles.Top;
            // The marker sits flush against the right edge of the button at the top.
            int x = this.Width - tip.Width, y = 0;
            Rectangle area = new Rectangle(x, y, tip.Width, tip.Height);
            var args = GraphicsTool.ConvertToArcArguments(anchor, Radius);
            args.Shape = "triangle";
            var path = BorderTool.GetArcBorderPath(area, args);
            var bgColor = tip.BackColor;
            _g.FillPath(new SolidBrush(bgColor), path);

            var tv = tip.Value.ToString();
            var size = _g.MeasureString(tv, tip.Font);
            //文字布局
            float px = (tip.Width - size.Width) / 2 + tip.Width / 4 - 1;
            int py = -2;
            if (px < 0)
                px = 0;
            PointF tp = new PointF(x + px + tip.OffseX, y + py + tip.OffsetY);
            _g.DrawString(tv, tip.Font, new SolidBrush(tip.ForeColor), tp);
        }

        private StringFormat GetStringFormat()
        {
            StringFormat sf = new StringFormat();
            switch (this.TextAlign)
            {
                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    {
                        sf.Alignment = StringAlignment.Center;
                        break;
                    }
                case ContentAlignment.TopLeft:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.BottomLeft:
                    {
                        sf.Alignment = StringAlignment.Near;
                        break;
                    }
                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    {
                        sf.Alignment = StringAlignment.Far;
                        break;
                    }
            }
            return sf;
        }


        private Rectangle GetStringArea(PaintEventArgs e)
        {
            // Hover shifts the text by one pixel unless IgnoreMouseOverOffset is set; combined
            // with TextOffsetY, top is clamped at 0.
            int l = (m_isIn && !this.IgnoreMouseOverOffset) ? 1 : 0;
            int top = (e.ClipRectangle.Height - (int)e.Graphics.MeasureString(this.Text, this.Font).Height) / 2 - 1;
            top = (m_isIn && !this.IgnoreMouseOverOffset) ? (top + 1) : top;
            top += TextOffsetY;
            if (top < 0)
            {
                top = 0;
            }

            int width = e.ClipRectangle.Width - 2;
            return new Rectangle(l + TextOffsetX, top, width, e.ClipRectangle.Height);
        }

        private Rectangle GetImageArea(PaintEventArgs e)
        {
            string str = this.ImageAlign.ToString();
            SizeF strSize = string.IsNullOrEmpty(this.Text) ? new SizeF(0, 0) : e.Graphics.MeasureString(this.Text, this.Font);
            int left = 0;
            if (str.IndexOf("Left") >= 0)
            {
                left = 0;
            }
            else if (str.IndexOf("Right") >= 0)
            {
                // Right alignment leaves a 2-pixel margin from the right edge.
                left = (this.Width - Image.Width) - 2;
            }
            else
            {
                if (!IsAloneLayoutImage)
                {
                    // With shared layout the image is centred together with the text, so a
                    // 100-wide button with a 16-wide image and 40-wide text puts the image at
                    // (100-16-40)/2 = 22.
                    left = (this.Width - Image.Width - (int)strSize.Width) / 2;
                }
                else
                {
                    left = (this.Width - Image.Width) / 2;
                }
            }
            // An extra 9 pixels is subtracted when there is no text or the image is laid out
            // alone; the result is clamped at 0.
            left = left + this.ImageOffsetX - ((!string.IsNullOrEmpty(this.Text) && !IsAloneLayoutImage) ? 0 : 9);
            if (left < 0)
            {
                left = 0;
            }
            int top = 0;
            if (str.IndexOf("Top") >= 0)
            {
                top = 0;
            }
            else if (str.IndexOf("Bottom") >= 0)
            {
                // This uses Bottom, the control's position in its parent, not Height, so the
                // result depends on where the button sits.
                top = (this.Bottom - Image.Height) - 2;
            }
            else
            {
                top = (this.Height - Image.Height) / 2;
            }
            top = top + this.ImageOffsetY - 2;
            if (top < 0)
            {
                top = 0;
            }
            // While hovered the image moves one pixel down and right, giving a pressed look;
            // unlike the text offset this ignores IgnoreMouseOverOffset.
            if (m_isIn)
            {
                top++;
                left++;
            }
            return new Rectangle(left, top, this.Width, this.Height);
        }


        Bitmap m_img = null;
        LabelCircle m_tipButton = null;
        private void ResetTip()
        {
            // A zero count or no parent hides an existing badge; the badge is created only when a
            // parent exists, because it is added to the parent's controls.
            if (Tip.Count == 0 || Parent == null)
            {
                if (m_tipButton != null)
                {
                    m_tipButton.Visible = false;
                    Refresh();
                }
            }
            else
            {
                LabelCircle states = m_tipButton;
                if (m_tipButton == null)
                {
                    // The badge is created once and placed over the top-right corner of the
                    // button; its font, radius and position are taken only here, so later changes
                    // to Tip or to the button's location do not move or restyle it.
                    states = m_tipButton = new LabelCircle();
                    states.Font = Tip.Font;
                    states.Radius = Tip.Radius;
                    states.ForeColor = Tip.ForeColor;
                    states.BackColor = System.Drawing.Color.Transparent;
                    states.CircleColor = Tip.BackColor;
                    states.CustomMouseDown = tip_mousedown;
                    int diameter = Tip.Radius;
                    states.Left = Left + this.Width - diameter + Tip.OffseX;
                    states.Top = Top - diameter + Tip.OffsetY;
                    states.Text = Tip.Count.ToString();

                    this.Parent.Controls.Add(states);
                    states.BringToFront();
                }
                states.Visible = Tip.Count > 0;

                // The badge background matches the focused or normal back colour so its edge
                // blends with the button behind it.
                states.ClipBackColor = m_isFocused ? FocusBackColor : this.BackColor;

                states.Text = Tip.Count.ToString();
                states.BringToFront();
                states.Refresh();
            }

        }
    }
}
