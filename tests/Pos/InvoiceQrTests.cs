using System;
using System.Drawing;
using System.IO;
using Evmetor.Client.WinApps.POS.Common.Invoice;
using Xunit;
using ZXing;

namespace Enterprise.Tests.Pos
{
    /// <summary>
    /// 036's InvoiceTool turns the e-invoice link into the QR image the till shows (base64).
    /// </summary>
    public class InvoiceQrTests
    {
        [Fact]
        public void InvoiceLinkBecomesAReadableQrImage()
        {
            const string url = "https://invoice.example/q?id=20261213001";

            var result = InvoiceTool.GetInvoiceImage(url);

            Assert.Equal("1", result.ErrorCode);
            using (var bmp = new Bitmap(new MemoryStream(Convert.FromBase64String(result.ResData.ToString()))))
            {
                var decoded = new BarcodeReader().Decode(bmp);
                Assert.NotNull(decoded);
                Assert.Equal(url, decoded.Text);
            }
        }
    }
}
