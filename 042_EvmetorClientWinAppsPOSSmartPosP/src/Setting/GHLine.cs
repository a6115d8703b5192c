/*
 * Models one printed row of a label that is split into twelve column units. AddArea turns style
 * data or raw values into GHRectangle areas, each with its own font, alignment and optional
 * barcode image. Paint draws the visible, named areas in insertion order, either as a barcode
 * image or as text. It then moves the Graphics origin down by the tallest area, so calling Paint
 * on successive lines with one Graphics stacks them top to bottom.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting
{
    public class GHLine
    {
        /// <summary>
        /// Number of column units in a row. An area's width is Width * Col / 12: with Width 300,
        /// Col 3 gives 75 and Col 12 the full 300. Col is a float, so the division is not
        /// truncated.
        /// </summary>
        public readonly int _colCount = 12;

        /// <summary>
        /// emHeight is stored as a multiplier that Paint applies to each area's measured height.
        /// </summary>
        public GHLine(float width, float emHeight)
        {
            Width = width;
            LineHeight = emHeight;
            Areas = new List<GHRectangle>();
        }

        /// <summary>
        /// Uses a height multiplier of 1, so areas keep their measured height.
        /// </summary>
        public GHLine(float width)
        {
            Width = width;
            LineHeight = 1;
            Areas = new List<GHRectangle>();
        }

        public float Width { get; set; }
        public float LineHeight { get; set; }
        public List<GHRectangle> Areas { get; set; }

        public void Paint(Graphics graphics)
        {
            // Despite its name, maxLeft collects the vertical advance for this row, which is the
            // tallest height drawn.
            var maxLeft = 0f;

            for (var i = 0; i < Areas.Count; i++)
            {
                var area = Areas[i];
                if (!string.IsNullOrWhiteSpace(area.Name) && area.Visible)
                {
                    var size = GetAreaSize(area, graphics);
                    // x is the width of the immediately preceding area alone, not a running sum,
                    // and it is taken even when that area is hidden. For the 3+9 row at Width 300,
                    // the second area starts at x 75.
                    var left = i == 0 ? 0 : GetAreaSize(Areas[i - 1], graphics).Width;
                    var top = 0f;
                    var width = size.Width;
                    // The measured height, which already covers wrapped lines, is scaled by
                    // LineHeight.
                    var height = size.Height * LineHeight;

                    maxLeft = height > maxLeft ? height : maxLeft;

                    //
                    // 选中
                    //
                    if (area.Selected)
                    {
                        graphics.FillRectangle(Brushes.LightGray, new RectangleF(left, top, width, height));
                    }

                    //
                    // 图形
                    //
                    if (area.IsCode && area.BarCodeImage != null)
                    {
                        // The image is drawn at a fixed x of 10, 70% of the area width wide and
                        // three times the row height tall.
                        var cx = (float)width * 0.7f;
                        var cy = height * 3f;
                        // Assigned rather than compared, so this image height replaces any advance
                        // gathered from earlier areas in the row.
                        maxLeft = cy;
                        graphics.DrawImage(area.BarCodeImage, new RectangleF(10f, top, cx, cy));
                    }
                    //
                    // 文本 
                    //
                    else
                    {
                        graphics.DrawString(area.Content, area.Font, area.Brush, new RectangleF(left, top, width, height), area.StringFormat);
                    }
                }
            }

            // Shifts every later drawing on this Graphics down by the row height. The shift adds
            // up over rows, so the caller must reset the transform before reusing the Graphics.
            graphics.TranslateTransform(0, maxLeft);
        }

        /// <summary>
        /// Returns an empty size when Col is zero or negative. The width comes from the column
        /// share, and the height is one text height per wrapped line: text 180 wide in a 75-wide
        /// area gives ceil(2.4) = 3 heights.
        /// </summary>
        public SizeF GetAreaSize(GHRectangle area, Graphics graphics)
        {
            if (area.Col <= 0)
            {
                return SizeF.Empty;
            }

            var stringSize = graphics.MeasureString(area.Content, area.Font);

            var width = Width * (area.Col / _colCount);
            var height = stringSize.Height * (float)Math.Ceiling(stringSize.Width / width);

            return new SizeF(width, height);
        }

        /// <summary>
        /// Adds nothing when data is null, which leaves the row empty. "大" and "倍高" raise
        /// FontSizeEx by 2 points, while "小", "倍宽" and any other value keep it as it is.
        /// </summary>
        public void AddArea(float col, System.Drawing.StringAlignment alignment, PrintLabelStyleData data)
        {
            if (data != null)
            {
                var emSize = data.FontSizeEx;
                switch (data.FontSize)
                {
                    case "小":
                    case "倍宽":
                        emSize = data.FontSizeEx;
                        break;
                    case "大":
                    case "倍高":
                        emSize = data.FontSizeEx + 2;
                        break;
                }

                AddArea(col, data.Title, data.Value, data.Visible, data.Selected, emSize, data.IsBold ? FontStyle.Bold : FontStyle.Regular, alignment, data.FamilyName, data.IsCode, data.BarCodeImage);
            }
        }

        public void AddArea(float col, string name, string content, bool visible, bool selected, float emSize, System.Drawing.FontStyle style, System.Drawing.StringAlignment alignment, string familyName, bool isCode = false, Image image = null)
        {
            // Wraps the horizontal alignment in a StringFormat that also centres text vertically
            // within the area rectangle.
            AddArea(col, name, content, visible, selected, emSize, style, new System.Drawing.StringFormat { Alignment = alignment, LineAlignment = StringAlignment.Center }, familyName, isCode, image);
        }

        /// <summary>
        /// Builds the area with a black brush and a font sized in points. The "宋体" family default
        /// applies only when this overload is called directly.
        /// </summary>
        public void AddArea(float col, string name, string content, bool visible, bool selected, float emSize, System.Drawing.FontStyle style, System.Drawing.StringFormat stringFormat, string familyName = "宋体", bool isCode = false, Image image = null)
        {
            var area = new GHRectangle
            {
                Name = name,
                Content = content,
                Visible = visible,
                Selected = selected,
                Col = col,
                Brush = Brushes.Black,
                Font = new System.Drawing.Font(familyName, emSize, style, System.Drawing.GraphicsUnit.Point, 134),
                StringFormat = stringFormat,
                IsCode = isCode,
                BarCodeImage = image
            };

            // Insertion order matters, because Paint places each area by the size of the one
            // before it.
            Areas.Add(area);
        }
    }

    /// <summary>
    /// Holds one area's content, its style and its selection state for drawing by GHLine.
    /// </summary>
    public class GHRectangle
    {
        public GHRectangle()
        {
        }

        public bool Visible { get; set; }
        public bool Selected { get; set; }
        public float Col { get; set; }
        public string Name { get; set; }
        public string Content { get; set; }
        public Font Font { get; set; }
        public Brush Brush { get; set; }

        public StringFormat StringFormat { get; set; }
        /// <summary>
        /// A public field, unlike its neighbours. Paint draws the image only when this is true and
        /// BarCodeImage is not null, and otherwise draws Content as text.
        /// </summary>
        public bool IsCode;
        public Image BarCodeImage { get; set; }
    }
}
