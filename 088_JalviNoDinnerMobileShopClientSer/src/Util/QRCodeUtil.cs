/*
 * Renders a string as a QR code bitmap with the QRCoder library; if generation fails, it logs the
 * error and returns null.
 */
using System;
using System.Drawing;

namespace JalviNo.Dinner.MobileShop.ClientService.Util
{
    public class QRCodeUtil
    {
        /// <summary>
        /// 生成固定大小绝对二维码图片
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static Bitmap GetQRCode(string str)
        {
            try
            {
                ClientLogger.Info("二维码生成信息:" + str);
                QRCoder.QRCodeGenerator qrGenerator = new QRCoder.QRCodeGenerator();
                // Error correction level Q lets the code still decode when roughly a quarter of it
                // is damaged.
                QRCoder.QRCodeData qrCodeData = qrGenerator.CreateQrCode(str, QRCoder.QRCodeGenerator.ECCLevel.Q);
                QRCoder.QRCode qrCode = new QRCoder.QRCode(qrCodeData);
                // Draws 5 pixels per module, black on white, with no icon and no quiet-zone
                // margin.
                Bitmap qrCodeImage = qrCode.GetGraphic(5, Color.Black, Color.White, null, 15, 6, false);
                return qrCodeImage;
            }
            catch (Exception ex)
            {
                ClientLogger.Info("二维码生成失败:" + str, ex);
                return null;
            }

        }
    }
}
