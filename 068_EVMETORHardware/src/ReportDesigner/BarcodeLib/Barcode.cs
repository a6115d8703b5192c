using System.Drawing;

namespace ReportDesigner.BarcodeLib
{
    /// <summary>
    /// 条码类型
    /// </summary>
    public enum CodeType
    {
        CODE128,
    }

    /// <summary>
    /// 条码图像生成(由BarcodeLib绘制)
    /// </summary>
    public class Barcode
    {
        public Barcode()
        {
            Alignment = AlignmentPositions.CENTER;
        }

        public int Width { get; set; }

        public int Height { get; set; }

        public bool IncludeLabel { get; set; }

        public AlignmentPositions Alignment { get; set; }

        public Image Encode(CodeType type, string data, int width, int height)
        {
            this.Width = width;
            this.Height = height;
            var barcode = new global::BarcodeLib.Barcode
            {
                IncludeLabel = this.IncludeLabel,
                Alignment = (global::BarcodeLib.AlignmentPositions)(int)this.Alignment,
            };
            return barcode.Encode(global::BarcodeLib.TYPE.CODE128, data, width, height);
        }
    }
}
