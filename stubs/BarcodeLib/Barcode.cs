// Stand-in for the BarcodeLib library, which no registry here serves: the members the callers use,
// with the bars drawn by ZXing.Net and the label drawn under (or over) them.
using System;
using System.Drawing;
using ZXing;
using ZXing.Common;

namespace BarcodeLib
{
    public enum TYPE
    {
        CODE128,
        CODE39,
        QRCODE,
    }

    public enum AlignmentPositions
    {
        CENTER,
        LEFT,
        RIGHT
    }

    public enum LabelPositions
    {
        TOPLEFT,
        TOPCENTER,
        TOPRIGHT,
        BOTTOMLEFT,
        BOTTOMCENTER,
        BOTTOMRIGHT
    }

    public class Barcode
    {
        public Barcode()
        {
            Alignment = AlignmentPositions.CENTER;
            LabelPosition = LabelPositions.BOTTOMCENTER;
            LabelFont = new Font("Microsoft Sans Serif", 10, FontStyle.Bold);
        }

        public AlignmentPositions Alignment { get; set; }

        public bool IncludeLabel { get; set; }

        public LabelPositions LabelPosition { get; set; }

        public Font LabelFont { get; set; }

        /// <summary>模块串('1' 条, '0' 空),Encode 后可读</summary>
        public string EncodedValue { get; private set; } = "";

        public int Width { get; set; }

        public int Height { get; set; }

        /// <summary>
        /// 以当前 Width/Height 在 (x, y) 处画出 EncodedValue 的条(两侧各留 1)
        /// </summary>
        public void Draw_Print(Graphics g, float x, float y)
        {
            if (EncodedValue.Length == 0) return;
            float module = (Width - 2f) / EncodedValue.Length;
            for (int i = 0; i < EncodedValue.Length; i++)
            {
                if (EncodedValue[i] == '1')
                {
                    g.FillRectangle(Brushes.Black, x + 1 + i * module, y, module, Height);
                }
            }
        }

        /// <summary>
        /// 生成条码图像(宽width、高height像素;含标签时标签占高度的一部分)
        /// </summary>
        public Image Encode(TYPE type, string data, int width, int height)
        {
            if (string.IsNullOrEmpty(data))
            {
                throw new ArgumentException("条码内容不能为空");
            }
            bool[] modules = type == TYPE.QRCODE ? new bool[0]
                : type == TYPE.CODE39 ? new ZXing.OneD.Code39Writer().encode(data) : new ZXing.OneD.Code128Writer().encode(data);
            EncodedValue = string.Concat(Array.ConvertAll(modules, m => m ? "1" : "0"));
            Width = width;
            Height = height;
            int labelHeight = IncludeLabel ? (int)Math.Ceiling(LabelFont.GetHeight()) + 2 : 0;
            var writer = new BarcodeWriter
            {
                Format = type == TYPE.QRCODE ? BarcodeFormat.QR_CODE : type == TYPE.CODE39 ? BarcodeFormat.CODE_39 : BarcodeFormat.CODE_128,
                Options = new EncodingOptions { Width = width, Height = Math.Max(1, height - labelHeight), Margin = 0, PureBarcode = true },
            };
            Bitmap bars = writer.Write(data);
            if (!IncludeLabel)
            {
                return bars;
            }
            var image = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(image))
            {
                g.Clear(Color.White);
                bool top = LabelPosition == LabelPositions.TOPLEFT || LabelPosition == LabelPositions.TOPCENTER || LabelPosition == LabelPositions.TOPRIGHT;
                g.DrawImage(bars, 0, top ? labelHeight : 0, width, height - labelHeight);
                var format = new StringFormat
                {
                    Alignment = LabelPosition == LabelPositions.TOPLEFT || LabelPosition == LabelPositions.BOTTOMLEFT ? StringAlignment.Near
                        : LabelPosition == LabelPositions.TOPRIGHT || LabelPosition == LabelPositions.BOTTOMRIGHT ? StringAlignment.Far : StringAlignment.Center,
                };
                g.DrawString(data, LabelFont, Brushes.Black, new RectangleF(0, top ? 0 : height - labelHeight, width, labelHeight), format);
            }
            bars.Dispose();
            return image;
        }

        /// <summary>
        /// 生成条码图像,条与底取给定的颜色
        /// </summary>
        public Image Encode(TYPE type, string data, Color foreColor, Color backColor, int width, int height)
        {
            var image = (Bitmap)Encode(type, data, width, height);
            for (int x = 0; x < image.Width; x++)
            {
                for (int y = 0; y < image.Height; y++)
                {
                    image.SetPixel(x, y, image.GetPixel(x, y).GetBrightness() < 0.5f ? foreColor : backColor);
                }
            }
            return image;
        }
    }
}
