/*
 * Draws a horizontal and a vertical ruler into a bitmap the size of the designer control it was
 * given, then installs that bitmap as the designer's BackgroundImage. DrawFace is the entry point.
 * The rulers sit just inside the designer's top and left Padding and start Offset pixels in. A
 * tick falls every PixelScale pixels, with longer ticks every fifth and labelled ticks every
 * tenth. Ruler is itself a Control but paints only onto the designer, and the lines turn silver
 * when the designer is disabled.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;

namespace Microsoft.WinControls.Designers.Common
{
    public class Ruler : Control
    {
        private Control Designer;
        private Color m_axisColor = Color.Black;
        public EventHandler AfterSelect;
        private int m_markLen = 6;

        private Font m_font = new Font("Arial", 7.5f, FontStyle.Regular, GraphicsUnit.Point, 0);

        /// <summary>
        /// Both defaults are read from DesignerEnvironment when the ruler is constructed. Later
        /// changes there do not reach an existing ruler.
        /// </summary>
        private int m_offset = DesignerEnvironment.PaperOfffset;//标尺的零点偏移值
        private int m_pixelScale = DesignerEnvironment.PixelScale;//标尺的比例

        public Ruler(Control _designer)
        {
            this.Designer = _designer;
        }

        public int Offset
        {
            set { m_offset = value; }
            get { return m_offset; }
        }
        public int PixelScale
        {
            set { m_pixelScale = value; }
            get { return m_pixelScale; }
        }

        public void DrawFace()
        {
            DrawRule();
        }

        void DrawRule()
        {
            // A new bitmap is built on every call, so the whole face is redrawn from scratch. A
            // designer with zero width or height makes the Bitmap constructor throw.
            Bitmap _bmp = new Bitmap(Designer.Width, Designer.Height);
            Graphics _gfx = Graphics.FromImage(_bmp);
            _gfx.SmoothingMode = SmoothingMode.HighQuality;
            _gfx.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
            Rectangle _rect = new Rectangle(0, 0, Designer.Width, Designer.Height);
            PaintEventArgs _rulePaintEvent = new PaintEventArgs(_gfx, _rect);
            DrawHorizontalRule(_rulePaintEvent);
            DrawVerticalRule(_rulePaintEvent);
            _gfx.Dispose();

            Designer.BackgroundImage = _bmp;
        }  

        public void DrawHorizontalRule(PaintEventArgs e)
        {
            Control p = Designer;
            Graphics _gfx = e.Graphics;
            Color _penClr = Designer.Enabled ? m_axisColor : Color.Silver;
            Pen _pen = new Pen(_penClr);
            SolidBrush _brush = new SolidBrush(_penClr);
            // PixelScale must be positive because it is the loop step; a value of 0 never advances
            // distance.
            int countStep = m_pixelScale;//单位
            int markLen = this.m_markLen;//刻度长度
            int X = p.Padding.Left; //页边距
            int Y = p.Padding.Top - 1;//标尺的下边缘
            int Length = p.Width - p.Padding.Left - p.Padding.Right;

            Point _ptStart = new Point(X, Y);
            Point _ptEnd = new Point(X + Length, Y);

            _gfx.DrawLine(_pen, _ptStart, _ptEnd);

            // Ticks start Offset pixels right of the left padding, while the axis line starts at
            // the padding itself. The loop still covers Length pixels, so a positive Offset
            // carries the last ticks past the end of the axis.
            X = p.Padding.Left + m_offset;//每一标记的X偏移值

            int C = 0, V = 0;

            for (int distance = 0; distance < Length; distance += countStep)
            {
                bool bolIsNumber = false;//是否要数字
                int unitMarkLen = markLen;

                // With the default mark length of 6, ordinary ticks are 6 px, every fifth is
                // (int)(1.8*6)=10 px and every tenth is (int)(2.5*6)=15 px with a label. Tick 0
                // counts as a tenth, so the first tick is labelled 0.
                if (C % 10 == 0)//标记是否出现在10的倍数上
                {
                    unitMarkLen = (int)(2.5 * unitMarkLen);
                    bolIsNumber = true;
                }
                else if (C % 5 == 0)
                {
                    unitMarkLen = (int)(1.8 * unitMarkLen);//出现在5的倍数上
                }

                int MarkX_Start = X + distance;//起始点
                // Ticks grow upward from the axis row, Padding.Top - 1, so longer marks reach
                // further into the top margin.
                int MarkY_Start = p.Padding.Top - unitMarkLen - 1;
                int MarkX_End = MarkX_Start;
                int MarkY_End = MarkY_Start + unitMarkLen;
                _gfx.DrawLine(_pen, MarkX_Start, MarkY_Start, MarkX_End, MarkY_End);//与起始点，末尾点画线 所有的Line画完后就是标尺

                if (bolIsNumber)//是数字的话要输出V的数值
                {
                    SizeF size = _gfx.MeasureString(V.ToString(), m_font);
                    // Subtracting the measured width places each label just left of its tick, 3 px
                    // above the tick's top.
                    float MarkNumberX = MarkX_Start - size.Width;
                    float MarkNumberY = MarkY_Start - 3;
                    _gfx.DrawString(V.ToString(), m_font, _brush, MarkNumberX, MarkNumberY);
                    // V counts labels, so with PixelScale 4 the label 1 sits 40 px from the zero
                    // point.
                    ++V;
                }

                ++C;
            }
            _pen.Dispose();
            _brush.Dispose();
        }

        public void DrawVerticalRule(PaintEventArgs e)
        {
            Control p = Designer;
            Graphics _gfx = e.Graphics;
            Color _penClr = Designer.Enabled ? m_axisColor : Color.Silver;
            Pen _pen = new Pen(_penClr);
            SolidBrush _brush = new SolidBrush(_penClr);
            int countStep = m_pixelScale;
            int markLen = this.m_markLen;
            int X = p.Padding.Left - 1;//标尺的右边缘
            int Y = p.Padding.Top - 1;//标尺的上边缘
            int Length = p.Height - p.Padding.Top - p.Padding.Bottom;//标尺的长度

            Point _ptStart = new Point(X, Y);
            Point _ptEnd = new Point(X, Y + Length);
            _gfx.DrawLine(_pen, _ptStart, _ptEnd);

            Y = m_offset + p.Padding.Top - 1;
            int C = 0, V = 0;

            for (int distance = 0; distance < Length; distance += countStep)
            {
                bool bolIsNumber = false;
                int unitMarkLen = markLen;

                if (C % 10 == 0)
                {
                    // Labelled vertical ticks are 2 px shorter than horizontal ones: 13 px with
                    // the default length.
                    unitMarkLen = (int)(2.5 * unitMarkLen) - 2;
                    bolIsNumber = true;
                }
                else if (C % 5 == 0)
                {
                    unitMarkLen = (int)(1.8 * unitMarkLen);
                }

                // Vertical ticks extend leftward into the margin and end on the axis column.
                int MarkX_Start = X - unitMarkLen;
                int MarkY_Start = Y + distance;
                int MarkX_End = MarkX_Start + unitMarkLen;
                int MarkY_End = MarkY_Start;
                _gfx.DrawLine(_pen, MarkX_Start, MarkY_Start, MarkX_End, MarkY_End);

                if (bolIsNumber)
                {
                    SizeF _size = _gfx.MeasureString(V.ToString(), m_font);
                    int MarkNumberX = MarkX_Start - 5;
                    int MarkNumberY = MarkY_Start;
                    _gfx.DrawString(V.ToString(), m_font, _brush, MarkNumberX, MarkNumberY);
                    ++V;
                }
                ++C;
            }
            _pen.Dispose();
            _brush.Dispose();
        }
    }
}
