using System.Drawing;
using ZXing;
using ZXing.Common;

namespace EVMETOR.FOOD.Util.Barcode
{
    /// <summary>
    /// The barcode formats the label printers draw.
    /// </summary>
    public enum BarcodeFormat
    {
        CODE_128,
    }

    /// <summary>
    /// Draws a barcode image (ZXing.Net).
    /// </summary>
    public static class Barcode
    {
        public static Image DoEncode(BarcodeFormat format, string content)
        {
            var writer = new BarcodeWriter
            {
                Format = ZXing.BarcodeFormat.CODE_128,
                Options = new EncodingOptions { Height = 60, Margin = 0, PureBarcode = true },
            };
            return writer.Write(content);
        }
    }
}
