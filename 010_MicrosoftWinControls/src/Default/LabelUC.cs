/*
 * Draws one line of up to three strings (a prefix, the main text and a tail) side by side on the
 * control's background with GDI+, without child labels. Every content or offset setter calls
 * SetSize, which sets Width from the summed measured widths, and most then call Refresh. OnPaint
 * passes its Graphics to DrawFace, which gets the part sizes and horizontal start from
 * GetParameters and draws each non-empty part centred vertically. Location, font and design-time
 * click changes call Refresh directly, while size changes pass Refresh by name to
 * UIAssistor.AsyncCall.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.WinControls.Common;

namespace Microsoft.WinControls.Default {
    /// <summary>
    /// 在界面上绘制文本的控件。
    /// </summary>
    public class LabelUC : UserControl {
        #region 属性变量声明

        private string m_lblPrefix;  ///<前缀符标签显示的文本
        private Font m_prefixFont;   ///<前缀符标签显示的文本字体。
        private int m_prefixOffsetX; ///<左侧标签与内置标签的水平间距。
        private int m_prefixOffsetY; ///<左侧标签的垂直偏移量，可以理解成标签向上偏移的象素值。
        private string m_lblTail;    ///<右侧标签显示的文本。
        private Font m_tailFont;     ///<右侧标签显示的文本字体。
        private int m_tailOffsetX;   ///<右下侧标签与内置标签的水平间距。
        private int m_tailOffsetY;   ///<右下侧标签的垂直偏移量，可以理解成标签向上偏移的象素值。
        private string m_text;       ///<内置标签显示的文本。
        /// <summary>
        /// The default MiddleLeft alignment makes GetParameters start the drawing at Padding.Left.
        /// </summary>
        private ContentAlignment m_textAlign = ContentAlignment.MiddleLeft;  ///<内置标签在文本背景上的停靠方式。

        #endregion
        #region 事件声明
        /// <summary>
        /// 单击选中自定义事件。
        /// </summary>
        public EventHandler CustomClick;
        #endregion
        #region 类内标识声明
        /// <summary>
        /// While this is true DrawFace returns at once, so nothing is drawn while
        /// InitializeComponent runs.
        /// </summary>
        private bool m_isProcessing = false;//标记是否在初始化中
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public LabelUC() {
            m_isProcessing = true;
            InitializeComponent();
            m_isProcessing = false;
            // Text is still null at this point, so DrawFace returns early and the first real
            // drawing happens in OnPaint.
            DrawFace();
        }
        #endregion

        #region 公共属性定义
        /// <summary>
        /// 前缀符标签显示的文本。
        /// </summary>
        public string Prefix {
            get {
                return m_lblPrefix;
            }
            set {
                m_lblPrefix = value;
                // SetSize resets Width from the measured prefix, text and tail before Refresh
                // repaints with the new layout.
                SetSize();
                Refresh();
            }
        }

        /// <summary>
        /// 前缀符标签显示的文本字体。
        /// </summary>
        public Font PrefixFont {
            get {
                return m_prefixFont;
            }
            set {
                m_prefixFont = value;
                SetSize();
                Refresh();
            }
        }
        /// <summary>
        /// 左侧标签与内置标签的水平间距。
        /// </summary>
        public int PrefixOffsetX {
            get {
                return m_prefixOffsetX;
            }
            set {
                m_prefixOffsetX = value;
                SetSize();
                Refresh();
            }
        }
        /// <summary>
        /// 左侧标签的垂直偏移量，可以理解成标签向上偏移的象素值。
        /// </summary>
        public int PrefixOffsetY {
            get {
                return m_prefixOffsetY;
            }
            set {
                m_prefixOffsetY = value;
                SetSize();
                Refresh();
            }
        }
        /// <summary>
        /// 右侧标签显示的文本。
        /// </summary>
        public string Tail {
            get {
                return m_lblTail;
            }
            set {
                m_lblTail = value;
                SetSize();
                Refresh();
            }
        }
        /// <summary>
        /// 右侧标签显示的文本字体。
        /// </summary>
        public Font TailFont {
            get {
                return m_tailFont;
            }
            set {
                m_tailFont = value;
                // This setter calls only SetSize and not Refresh, so a repaint follows only
                // through the size change reaching OnSizeChanged.
                SetSize();
            }
        }
        /// <summary>
        /// 右下侧标签与内置标签的水平间距。
        /// </summary>
        public int TailOffsetX {
            get {
                return m_tailOffsetX;
            }
            set {
                m_tailOffsetX = value;
                SetSize();
                Refresh();
            }
        }
        /// <summary>
        /// 右下侧标签的垂直偏移量，可以理解成标签向上偏移的象素值。
        /// </summary>
        public int TailOffsetY {
            get {
                return m_tailOffsetY;
            }
            set {
                m_tailOffsetY = value;
                SetSize();
                Refresh();
            }
        }

        /// <summary>
        /// 在属性列表中隐藏文本标签，并作多主题解析后显示的内容。
        /// </summary>
        [Browsable(false)]
        public string Text {
            // Declared without override, this hides the inherited Text, so a caller holding the
            // control as Control or UserControl uses the base property instead of m_text.
            get {
                return ContentText;
            }
            set {
                // The value is stored in m_text through ContentText, so Text and ContentText
                // always read the same value.
                ContentText = value;
                SetSize();
                Refresh();
            }
        }

        /// <summary>
        /// 数值
        /// </summary>
        public decimal Value
        {
            get
            {
                // Null, empty and whitespace-only text all count as zero.
                if (string.IsNullOrEmpty(Text) || string.IsNullOrEmpty(Text.Trim()))
                {
                    return 0M;
                }
                // decimal.Parse follows the current culture and throws FormatException for
                // non-numeric text; for example " 12.5 " gives 12.5, but "abc" throws.
                return decimal.Parse(Text.Trim());
            }
        }

        /// <summary>
        /// 内置标签显示的文本。
        /// </summary>
        public string ContentText {
            get {
                return m_text;
            }
            set {
                m_text = value;
                SetSize();
                Refresh();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        /// <summary>
        /// 内置标签的停靠方式。
        /// </summary>
        public System.Drawing.ContentAlignment ContentAlign {
            get {
                return m_textAlign;
            }
            set {
                m_textAlign = value;
                // Alignment only moves the start X, so no remeasure is needed, just a repaint.
                Refresh();
            }
        }
        /// <summary>
        /// 是否根据内置文本的长度来调整控件的大小。
        /// 可以使用控件的MaximumSize属性和MinimumSize属性,精确控制控件的长度和宽度。
        /// </summary>
        public override bool AutoSize {
            get {
                return base.AutoSize;
            }
            set {
                // When this is true, DrawFace resizes the control to the measured width and height
                // on every paint.
                base.AutoSize = value;
                Refresh();
            }
        }

        #endregion
        #region 控件事件方法
        /// <summary>
        /// 单击控件。
        /// </summary>
        protected override void OnClick(EventArgs e) {
            base.OnClick(e);
            // CustomClick is a public delegate field rather than an event, so outside code can
            // also replace or invoke it; it runs after the base Click handlers.
            if (CustomClick != null)CustomClick(this,e);
            // In the designer the control repaints after each click.
            if (DesignMode)Refresh();
        }

        /// <summary>
        /// 控件发生平移。
        /// </summary>
        protected override void OnLocationChanged(EventArgs e) {
            base.OnLocationChanged(e);
            Refresh();
        }

        /// <summary>
        /// 控件的尺寸发生变化。
        /// </summary>
        protected override void OnSizeChanged(EventArgs e) {
            base.OnSizeChanged(e);
            // Width changes made by SetSize from every content setter arrive here, and the repaint
            // is handed to UIAssistor.AsyncCall by name with 50 instead of calling Refresh inline.
            UIAssistor.AsyncCall(this, "Refresh", null, 50);
        }

        /// <summary>
        /// 容器的字体发生变化。
        /// </summary>
        protected override void OnFontChanged(EventArgs e) {
            base.OnFontChanged(e);
            Refresh();
        }

        /// <summary>
        /// 控件绘制。
        /// </summary>
        protected override void OnPaint(PaintEventArgs e) {
            // Drawing before base.OnPaint lets Paint event subscribers draw over the label.
            DrawFace(e.Graphics);
            base.OnPaint(e);
        }
        #endregion
        #region 类内方法定义
        /// <summary>
        /// 绘制控件外貌
        /// </summary>
        /// <param name="_g">用于绘制的Graphics对象</param>
        private void DrawFace(Graphics _g = null) {
            // When Text is empty nothing is drawn, not even the background, so a prefix or tail on
            // its own is never shown.
            if (string.IsNullOrEmpty(Text) ||m_isProcessing) return;
           if (_g == null) {
                // The constructor calls this without a Graphics, so one is created from the
                // control's window.
                _g = CreateGraphics();
            }
            
            SolidBrush brush = new SolidBrush(BackColor);
            // ClientRectangle is in control coordinates, so the fill starts at 0,0.
            _g.FillRectangle(brush, this.ClientRectangle);
            brush.Dispose();
            // Measuring with the same Graphics that draws keeps the sizes consistent with what
            // DrawString renders.
            DrawParameters da = GetParameters(_g);
            if (AutoSize) {
                // Float sizes are truncated, so a measured width of 120.7 gives Width 120;
                // changing Width here also raises OnSizeChanged.
                Width = (int)da.Size.Width;
                Height = (int)da.Size.Height;
            }
            if (!string.IsNullOrEmpty(Prefix)) {
                int x =  da.X + PrefixOffsetX;
                // Each part is centred on the full Height and shifted by Padding.Top; for example,
                // Height 30 and a prefix 12 tall give y = Padding.Top + 9, plus PrefixOffsetY.
                float y = this.Padding.Top + (Height - da.PrefixSize.Height) / 2f + m_prefixOffsetY ;
                Font font = PrefixFont != null ? PrefixFont : Font;
                SolidBrush foreBrush = new SolidBrush(ForeColor);
                _g.DrawString(Prefix, font, foreBrush, x, y);
                foreBrush.Dispose();
            }
            if (!string.IsNullOrEmpty(Text)) {
                // The main text starts right after the measured prefix width, so PrefixOffsetX
                // moves only the prefix and not the text after it.
                float x = da.X + da.PrefixSize.Width;
                float y =this.Padding.Top + (Height - da.TextSize.Height) / 2f ;
                Font font = Font;
                SolidBrush foreBrush = new SolidBrush(ForeColor);
                _g.DrawString(Text, font, foreBrush, x, y);
                foreBrush.Dispose();
            }
            if (!string.IsNullOrEmpty(Tail)) {
                // The tail follows the prefix and text widths plus TailOffsetX; no offset is part
                // of the measured total Size.
                float x = da.X +da.PrefixSize.Width+da.TextSize.Width+TailOffsetX;
                float y = this.Padding.Top + (Height - da.TailSize.Height) / 2f +TailOffsetY;
                Font font = TailFont != null ? TailFont : Font;
                SolidBrush foreBrush = new SolidBrush(ForeColor);
                _g.DrawString(Tail, font, foreBrush, x, y);
                foreBrush.Dispose();
            }
        }
        /// <summary>
        /// 获得相应参数对象
        /// </summary>
        /// <param name="_g">绘图对象</param>
        private DrawParameters GetParameters(Graphics _g) {
            // Empty parts keep a zero SizeF, so they add nothing to the x positions computed in
            // DrawFace.
            DrawParameters p = new DrawParameters();
            SizeF s = new SizeF();
            string sTest = Prefix;
            if (!string.IsNullOrEmpty(sTest)) {
                Font font = PrefixFont != null ? PrefixFont : Font;
                SizeF partSize = _g.MeasureString(sTest, font);
                p.PrefixSize = partSize;
                s.Width += partSize.Width;
                // Widths add up while the height is that of the tallest part; for example, a
                // prefix of 20x14 and text of 60x12 give 80x14.
                if (s.Height < partSize.Height) s.Height = partSize.Height;
            }
            sTest = Text;
            if (!string.IsNullOrEmpty(sTest)) {
                Font font =  Font;
                SizeF partSize = _g.MeasureString(sTest, font);
                p.TextSize = partSize;
                s.Width += partSize.Width;
                if (s.Height < partSize.Height) s.Height = partSize.Height;
            }
            sTest = Tail;
            if (!string.IsNullOrEmpty(sTest)) {
                Font font = TailFont != null ? TailFont : Font;
                SizeF partSize = _g.MeasureString(sTest, font);
                p.TailSize = partSize;
                s.Width += partSize.Width;
                if (s.Height < partSize.Height) s.Height = partSize.Height;
            }
            p.Size = s;
            string sAlign = ContentAlign.ToString();
            // Every ContentAlignment name begins with Top, Middle or Bottom, so Left or Right is
            // never at index 0 and the greater-than-zero test matches all three left or right
            // values.
            if (sAlign.IndexOf("Left") > 0) {
                p.X = this.Padding.Left;
            } else if (sAlign.IndexOf("Right") > 0) {
                // Right alignment ends the measured run Padding.Right pixels from the right edge.
                p.X = (int)(Width - p.Size.Width - this.Padding.Right) ;
            } else {
                // The cast applies before the division, so this is integer division: Width 141, no
                // padding and a run of 40.5 give (int)100.5 = 100, then 50.
                p.X = (int)(Width - this.Padding.Left - this.Padding.Right - p.Size.Width) / 2;
            }
            // Content wider than the control would give a negative start, so it is clamped to 0
            // and the excess falls past the right edge.
            if (p.X < 0) p.X = 0;
            return p;
        }
        /// <summary>
        /// 根据绘图参数设置控件尺寸。
        /// </summary>
        private void SetSize() {
            Graphics g = CreateGraphics();
            DrawParameters p = GetParameters(g);
            g.Dispose();
            // Width is set even when AutoSize is false, and Height is left alone; only DrawFace
            // with AutoSize also sets Height.
            Width = (int)p.Size.Width;
        }

        #endregion
        #region 系统方法

        /// <summary>
        /// 释放所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 自动生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // LabelUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "LabelUC";
            this.Size = new System.Drawing.Size(141, 30);
            this.ResumeLayout(false);

        }

        #endregion
        #endregion
    }
    /// <summary>
    /// 绘制参数。
    /// </summary>
    class DrawParameters {
        /// <summary>
        /// Left edge in pixels where the first drawn part begins; GetParameters never leaves it
        /// negative.
        /// </summary>
        public int X;
        /// <summary>
        /// The summed width and greatest height of all non-empty parts, without any offsets.
        /// </summary>
        public SizeF Size;
        public SizeF PrefixSize;
        public SizeF TextSize;
        public SizeF TailSize;

    }
}
