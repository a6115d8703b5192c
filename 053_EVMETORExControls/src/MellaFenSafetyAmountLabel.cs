/*
 * Holds an encrypted amount string and draws it on a Panel: SetSafetyAmountText stores the
 * ciphertext and invalidates, and OnPaint decrypts it, splits it at the first '.', places it by
 * TextAlign, draws integer part, prefix and decimals, then hatches the control with interference
 * lines. GetSafetyAmount and GetSafetyAmountText decrypt the same field on demand for callers.
 * Each styling property setter stores its value and calls Invalidate, so the next paint uses it.
 * The Text property is kept apart from the painted value, which comes only from _amountText.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using MellaFen.Client.Common;

namespace EVMETOR.ExControls
{
    /// <summary>
    /// Panel that paints an amount kept only as ciphertext. The plaintext is decrypted inside
    /// OnPaint on each paint and never stored in a field. The integer part and decimal point use
    /// Font, the decimals use DecimalsFont, and the prefix uses PrefixFont, or Font when PrefixFont
    /// is null. Interference lines are
    /// drawn in ForeColor over the figure.
    /// </summary>
    public class MellaFenSafetyAmountLabel : Panel
    {
        /// <summary>
        /// Read only by the Text setter.
        /// </summary>
        private Random _random = new Random();

        /// <summary>
        /// Holds what the Text setter produced; OnPaint never reads it.
        /// </summary>
        private string _text;
        
        /// <summary>
        /// Chooses the case in OnPaint's switch; a value outside the nine listed cases goes to the
        /// default branch, which places the text top-left without OffsetX.
        /// </summary>
        private ContentAlignment _textAlign = ContentAlignment.TopLeft;
        
        /// <summary>
        /// Added to X only by the TopLeft case in OnPaint, while OffsetY is added in every case.
        /// </summary>
        private int _offsetX = 0;
        
        private int _offsetY = 0;
        
        /// <summary>
        /// Drawn only when not null or empty, at posStart shifted by PrefixOffsetX and
        /// PrefixOffsetY.
        /// </summary>
        private string _prefix;
        
        private Font _prefixFont;
        
        private int _prefixOffsetX;
        
        private int _prefixOffsetY;
        
        /// <summary>
        /// 15-pixel default used for the digits after the decimal point.
        /// </summary>
        private Font _decimalsFont = new Font("微软雅黑",15,GraphicsUnit.Pixel);

        private int _decimalsOffsetX;
        
        private int _decimalsOffsetY;

        /// <summary>
        /// Lines are drawn only when this is true, InterferenceLineWeight is above zero and the
        /// painted text is not empty.
        /// </summary>
        private bool _drawingInterferenceLine = true;

        /// <summary>
        /// The four InterferenceLineOffset values inset the hatched area from each edge of the
        /// control.
        /// </summary>
        private int _interferenceLineOffsetLeft;

        private int _interferenceLineOffsetRight;

        private int _interferenceLineOffsetTop;

        private int _interferenceLineOffsetBottom;

        /// <summary>
        /// Step in pixels between successive line endpoints along the edges.
        /// </summary>
        private int _interferenceLineSpace = 15;

        private int _interferenceLineWeight = 1;

        /// <summary>
        /// Degrees; OnPaint writes values above 90 back as 90 through the property, which
        /// invalidates once more.
        /// </summary>
        private int _interferenceLineAngle = 45;

        private DashStyle _interferenceLineDashStyle;

        /// <summary>
        /// When true, the hatched area widens to the measured text width if the text is wider than
        /// the inset area.
        /// </summary>
        private bool _automatchingInterferenceLineSizeByText;

        /// <summary>
        /// User paint with all painting in WM_PAINT and double buffering lets OnPaint draw the
        /// whole surface in one buffered pass.
        /// </summary>
        public MellaFenSafetyAmountLabel()
        {
            this.SetStyle(ControlStyles.UserPaint,true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint,true);
            this.SetStyle(ControlStyles.DoubleBuffer,true);
        }

        /// <summary>
        /// The assigned value is not kept: the setter stores Next(15999, 8567552) times 0.003
        /// formatted with two decimals in the current culture, so between 48.00 and 25702.65.
        /// </summary>
        public new string Text
        {
            get { return _text; }
            set
            {
                _text = (_random.Next(15999, 8567552) * 0.003).ToString("F2");
            }
        }
        
        public ContentAlignment TextAlign
        {
            get { return _textAlign; }
            set
            {
                _textAlign = value;
                Invalidate();
            }
        }

        public int OffsetX
        {
            get { return _offsetX; }
            set
            {
                _offsetX = value;
                Invalidate();
            }
        }

        public int OffsetY
        {
            get { return _offsetY; }
            set
            {
                _offsetY = value;
                Invalidate();
            }
        }

        public string Prefix
        {
            get { return _prefix; }
            set
            {
                _prefix = value;
                Invalidate();
            }
        }

        public Font PrefixFont
        {
            get { return _prefixFont; }
            set
            {
                _prefixFont = value;
                Invalidate();
            }
        }

        public int PrefixOffsetX
        {
            get { return _prefixOffsetX; }
            set
            {
                _prefixOffsetX = value;
                Invalidate();
            }
        }

        public int PrefixOffsetY
        {
            get { return _prefixOffsetY; }
            set
            {
                _prefixOffsetY = value;
                Invalidate();
            }
        }

        public Font DecimalsFont
        {
            get { return _decimalsFont; }
            set
            {
                _decimalsFont = value;
                Invalidate();
            }
        }

        public int DecimalsOffsetX
        {
            get { return _decimalsOffsetX; }
            set
            {
                _decimalsOffsetX = value;
                Invalidate();
            }
        }

        public int DecimalsOffsetY
        {
            get { return _decimalsOffsetY; }
            set
            {
                _decimalsOffsetY = value;
                Invalidate();
            }
        }

        public bool DrawingInterferenceLine
        {
            get { return _drawingInterferenceLine; }
            set
            {
                _drawingInterferenceLine = value;
                Invalidate();
            }
        }

        public int InterferenceLineSpace
        {
            get { return _interferenceLineSpace; }
            set
            {
                _interferenceLineSpace = value;
                Invalidate();
            }
        }

        public int InterferenceLineWeight
        {
            get { return _interferenceLineWeight; }
            set
            {
                _interferenceLineWeight = value;
                Invalidate();
            }
        }

        public int InterferenceLineAngle
        {
            get { return _interferenceLineAngle; }
            set
            {
                _interferenceLineAngle = value;
                Invalidate();
            }
        }

        public int InterferenceLineOffsetLeft
        {
            get { return _interferenceLineOffsetLeft; }
            set
            {
                _interferenceLineOffsetLeft = value;
                Invalidate();
            }
        }

        public int InterferenceLineOffsetRight
        {
            get { return _interferenceLineOffsetRight; }
            set
            {
                _interferenceLineOffsetRight = value;
                Invalidate();
            }
        }

        public int InterferenceLineOffsetTop
        {
            get { return _interferenceLineOffsetTop; }
            set
            {
                _interferenceLineOffsetTop = value;
                Invalidate();
            }
        }

        public int InterferenceLineOffsetBottom
        {
            get { return _interferenceLineOffsetBottom; }
            set
            {
                _interferenceLineOffsetBottom = value;
                Invalidate();
            }
        }

        public DashStyle InterferenceLineDashStyle
        {
            get { return _interferenceLineDashStyle; }
            set
            {
                _interferenceLineDashStyle = value;
                Invalidate();
            }
        }

        public bool AutomatchingInterferenceLineSizeByText
        {
            get { return _automatchingInterferenceLineSizeByText; }
            set
            {
                _automatchingInterferenceLineSizeByText = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Hides Panel.Padding; OnPaint reads this auto-property, which stays all zeros unless a
        /// subclass sets it.
        /// </summary>
        protected new Padding Padding { get; set; }

        /// <summary>
        /// Decrypts on every paint, measures, positions and draws the amount, then draws the
        /// interference lines over it.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;

            // A null from Decrypt becomes an empty string, which paints nothing and suppresses the
            // lines.
            var safeAmount = string.IsNullOrEmpty(_amountText) ? "" : TripleDESCryptoHelper.Decrypt(_amountText) ?? "";

            // Whole-string size in Font, used for alignment and auto-fit even though the decimals
            // are drawn later in DecimalsFont.
            var szAmount = g.MeasureString(safeAmount, Font);
            
            var splitAmount = safeAmount.Split(new[] { '.' });

            var decimals = splitAmount.Length > 1 ? splitAmount[1] : "";

            // "1234.56" gives "1234." with decimals "56"; "1234" stays "1234"; "1234." keeps
            // "1234." with no decimals; "" stays "".
            safeAmount = string.IsNullOrEmpty(decimals) && !safeAmount.Contains(".") ? splitAmount[0] : splitAmount[0] + ".";

            // Its width places the decimals right after the point; its height aligns their
            // bottoms.
            var szIntegerAmount = g.MeasureString(safeAmount, Font);
            
            var szDecimals = string.IsNullOrEmpty(decimals) ? new SizeF() : g.MeasureString(decimals, DecimalsFont);

            // Stays zero-sized, so it adds nothing to the X values below.
            var szPrefixPx = new SizeF();
            
            PointF posStart;

            // For MiddleCenter with Width 200, Height 50 and a 80x30 measured string, X =
            // (200-80)/2 = 60 and Y = (50-30)/2 + OffsetY = 10 + OffsetY.
            switch (_textAlign)
            {
                case ContentAlignment.TopLeft:
                    posStart = new PointF(Padding.Left+szPrefixPx.Width + OffsetX, Padding.Top + OffsetY);
                    break;
                case ContentAlignment.TopCenter:
                    posStart = new PointF((Width - szAmount.Width) / 2 + szPrefixPx.Width, Padding.Top + OffsetY);
                    break;
                case ContentAlignment.TopRight:
                    posStart = new PointF(Width - szAmount.Width - Padding.Right + szPrefixPx.Width, Padding.Top + OffsetY);
                    break;
                case ContentAlignment.MiddleLeft:
                    posStart = new PointF(Padding.Left+szPrefixPx.Width, (Height - szAmount.Height) / 2 + OffsetY);
                    break;
                case ContentAlignment.MiddleCenter:
                    posStart = new PointF((Width - szAmount.Width) / 2 + szPrefixPx.Width, (Height - szAmount.Height) / 2 + OffsetY);
                    break;
                case ContentAlignment.MiddleRight:
                    posStart = new PointF(Width - szAmount.Width - Padding.Right + szPrefixPx.Width, (Height - szAmount.Height) / 2 + OffsetY);
                    break;
                case ContentAlignment.BottomCenter:
                    posStart = new PointF((Width - szAmount.Width) / 2 + szPrefixPx.Width, Height - szAmount.Height - Padding.Bottom + OffsetY);
                    break;
                case ContentAlignment.BottomLeft:
                    posStart = new PointF(Padding.Left+szPrefixPx.Width, Height - szAmount.Height - Padding.Bottom + OffsetY);
                    break;
                case ContentAlignment.BottomRight:
                    posStart = new PointF(Width - szAmount.Width - Padding.Right + szPrefixPx.Width, Height - szAmount.Height - Padding.Bottom + OffsetY);
                    break;
                default:
                    posStart = new PointF(Padding.Left+szPrefixPx.Width, Padding.Top + OffsetY);
                    break;
            }

            using (var brush = new SolidBrush(ForeColor))
            {
                // Draws the integer part and the point only; decimals follow in their own font.
                g.DrawString(safeAmount, Font, brush, posStart);

                if (!string.IsNullOrEmpty(Prefix))
                {
                    var posPrefix = new Point((int)(posStart.X-szPrefixPx.Width)+PrefixOffsetX, (int)posStart.Y+PrefixOffsetY);
                    g.DrawString(Prefix, PrefixFont ?? Font, brush, posPrefix);
                }

                if (!string.IsNullOrEmpty(decimals))
                {
                    // Placed directly after the measured "12." width. Y is taken from posStart.Y:
                    // integer height 30 and decimals height 20 put it at posStart.Y + 10 +
                    // DecimalsOffsetY.
                    var posDecimals = new Point((int)(posStart.X + szIntegerAmount.Width) + DecimalsOffsetX, (int)(posStart.Y + DecimalsOffsetY+(szIntegerAmount.Height-szDecimals.Height)));
                    g.DrawString(decimals, DecimalsFont, brush, posDecimals);
                }
            }

            //绘制干扰线
            if (DrawingInterferenceLine && InterferenceLineWeight > 0)
            {
                // safeAmount now holds the integer part, so the lines are skipped only when the
                // decrypted text was empty.
                if (!string.IsNullOrEmpty(safeAmount))
                {
                    using (var pen = new Pen(ForeColor, InterferenceLineWeight))
                    {
                        pen.DashStyle = InterferenceLineDashStyle;

                        // Width of the hatched area between the left and right insets.
                        var width = Width - InterferenceLineOffsetLeft - InterferenceLineOffsetRight;

                        var leftAjust = 0;
                        var rightAjust = 0;

                        // With Width 100, insets 10 and 10, width is 80; a 95-wide string gives an
                        // adjustment of 95-80+10 = 25, extending maxX to 115 when left-aligned, or
                        // moving startX to -15 otherwise.
                        if (AutomatchingInterferenceLineSizeByText && szAmount.Width > width)
                        {
                            if (TextAlign == ContentAlignment.BottomLeft || TextAlign == ContentAlignment.TopLeft || TextAlign == ContentAlignment.MiddleLeft)
                            {
                                rightAjust = (int) (szAmount.Width - width + InterferenceLineOffsetLeft);
                            }
                            else
                            {
                                leftAjust = (int) (szAmount.Width - width + InterferenceLineOffsetRight);
                            }
                        }

                        // The start point walks up the left edge then right along the top; the
                        // current point walks right along the bottom then up the right edge.
                        int space = InterferenceLineSpace;
                        int startX = InterferenceLineOffsetLeft - leftAjust;


                        int startY = Height - InterferenceLineOffsetBottom - space;
                        int currX = InterferenceLineOffsetLeft + space - leftAjust;
                        int currY = Height - InterferenceLineOffsetBottom;

                        int maxX = Width - InterferenceLineOffsetRight + rightAjust;
                        int maxY = InterferenceLineOffsetTop;

                        // When the area is shorter than one step, the start point is clamped to
                        // the top and moved right by the overshoot.
                        if (startY < maxY)
                        {
                            startX += maxY - startY;
                            startY = maxY;
                        }

                        if (InterferenceLineAngle > 90)
                            InterferenceLineAngle = 90;
                        // Rotation applied to a 45-degree line: 30 gives -15, 60 gives 15, 45
                        // gives 0 and no rotation.
                        var ajust = InterferenceLineAngle - 45;

                        Matrix matrix = null;
                        int lineLength = 0;

                        // At 0 the first line runs horizontally to maxX; at 90 it runs vertically
                        // from the top to the bottom at startX.
                        if (InterferenceLineAngle == 0 || InterferenceLineAngle == 90)
                        {
                            if (InterferenceLineAngle == 0)
                            {
                                currX = maxX;
                                currY = startY;
                            }
                            else
                            {
                                startY = maxY;
                                currX = startX;
                            }
                            g.DrawLine(pen, new Point(startX, startY), new Point(currX, currY));
                        }
                        else
                        {
                            //有旋转角度
                            if (ajust != 0)
                            {
                                // Rotates about the start point so a 45-degree segment comes out
                                // at InterferenceLineAngle.
                                matrix = new Matrix();
                                matrix.RotateAt(ajust, new Point(startX, startY), MatrixOrder.Append);
                                g.Transform = matrix;
                                matrix.Dispose();

                                if (InterferenceLineAngle < 90)
                                {
                                    // With Height 50, startY 35 and bottom inset 0 at 60 degrees,
                                    // 15 / tan 60 is about 9, raised to the minimum of 15.
                                    lineLength = Convert.ToInt32((Height - startY - InterferenceLineOffsetBottom) / Math.Tan(InterferenceLineAngle * (Math.PI / 180)));

                                    if (lineLength < Height - startY - InterferenceLineOffsetBottom)
                                        lineLength = Height - startY - InterferenceLineOffsetBottom;
                                    //抗锯齿
                                    g.SmoothingMode = SmoothingMode.AntiAlias;
                                    g.DrawLine(pen, new Point(startX, startY), new Point(startX + lineLength, startY + lineLength));
                                }

                            }
                            else
                            {
                                g.DrawLine(pen, new Point(startX, startY), new Point(currX, currY));
                            }
                        }

                        // Keeps the configured step, since space is widened per iteration for
                        // lines below 45 degrees.
                        int innerSpace = space;

                        // Runs until the start passes maxX or the current point rises past the
                        // top; the two breaks inside end it early.
                        while (startX < maxX || currY > maxY)
                        {
                            //如果是分割线是 / 
                            if (ajust < 0 && InterferenceLineAngle != 0)
                            {
                                // For angles below 45, once the start nears the top the step grows
                                // by currY times tan of the rotation: angle 30 and currY 50 give
                                // 15 + round(50 x 0.268) = 28.
                                space = startY - space > maxY ?
                                    innerSpace :
                                    innerSpace + Convert.ToInt32(currY * Math.Tan(System.Math.Abs(ajust) * (Math.PI / 180)));
                            }

                            // The leftover of a step that would cross the top moves along it:
                            // startY 20, maxY 10 and space 15 give startX += 5 and startY = 10.
                            if (startY - space > maxY)
                            {
                                startY = startY - space;
                            }
                            else
                            {
                                startX = startX + space - (startY - maxY);

                                if (startX > maxX)
                                    break;

                                startY = maxY;
                            }

                            // Mirrors the start point: along the bottom first, then up the right
                            // edge by the leftover, stopping once above the top.
                            if (currX + space < maxX)
                            {
                                currX = currX + space;
                            }
                            else
                            {
                                currY = currY - (space - (maxX - currX));

                                if (currY < maxY)
                                    break;

                                currX = maxX;
                            }

                            // Each rotated line gets a fresh rotation about its own start point.
                            if (ajust != 0 && InterferenceLineAngle != 0 && InterferenceLineAngle != 90)
                            {

                                matrix = new Matrix();
                                matrix.RotateAt(ajust, new Point(startX, startY), MatrixOrder.Append);
                                g.Transform = matrix;
                                matrix.Dispose();

                                lineLength = Convert.ToInt32((Height - startY - InterferenceLineOffsetBottom) / Math.Tan(InterferenceLineAngle * (Math.PI / 180)));

                                if (lineLength < Height - startY - InterferenceLineOffsetBottom)
                                    lineLength = Height - startY - InterferenceLineOffsetBottom;

                                //抗锯齿
                                g.SmoothingMode = SmoothingMode.AntiAlias;
                                g.DrawLine(pen, new Point(startX, startY), new Point(startX + lineLength, startY + lineLength));
                            }
                            else
                            {
                                g.DrawLine(pen, new Point(startX, startY), new Point(currX, currY));
                            }
                            
                        }

                        // Restores an identity transform so anything painted after this is not
                        // rotated.
                        if (ajust != 0 && InterferenceLineAngle != 0 && InterferenceLineAngle != 90)
                        {
                            matrix = new Matrix();
                            g.Transform = matrix;
                            matrix.Dispose();
                        }
                    }
                }


            }
        }

        /// <summary>
        /// Ciphertext used until SetSafetyAmountText replaces it.
        /// </summary>
        private string _amountText = "wXvtPvOwXjQ=";

        /// <summary>
        /// Expects a string that TripleDESCryptoHelper.Decrypt accepts; null or empty makes the
        /// control paint nothing and GetSafetyAmount return zero.
        /// </summary>
        public void SetSafetyAmountText(string safeAmount)
        {
            _amountText = safeAmount;
            Invalidate();
        }

        /// <summary>
        /// 获取解密之后的真实金额
        /// </summary>
        public decimal GetSafetyAmount()
        {
            // Strips commas and "￥" before parsing, so "￥1,234.50" gives 1234.50; a failed
            // TryParse leaves zero. There is no try/catch here, so an exception from Decrypt
            // reaches the caller.
            if(string.IsNullOrEmpty(_amountText))
                return decimal.Zero;
            decimal amount;
            decimal.TryParse((TripleDESCryptoHelper.Decrypt(_amountText) ?? "").Replace(",", "").Replace("￥", ""), out amount);
            return amount;
        }

        /// <summary>
        /// 获取解密之后的真实显示文本
        /// </summary>
        public string GetSafetyAmountText()
        {
            // Null or empty input is returned as is, a null from Decrypt passes through, and any
            // exception yields an empty string.
            try
            {
                if(string.IsNullOrEmpty(_amountText))
                    return _amountText;
                return TripleDESCryptoHelper.Decrypt(_amountText);
            }
            catch
            {
                
            }
            return "";
        }
    }
}
