/*
 * Converts images to and from Base64 text, downloads images, and turns a picture into column data
 * for a receipt printer. draw2PxPoint first fits the picture into a 120 by 120 canvas with
 * ZoomImage. It then samples that canvas through px2Byte in bands of 12 pixel rows, doubling each
 * row so that a band yields 24 dots per column. Several of these methods dispose the Bitmap they
 * are given, so callers must not reuse it afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;

namespace Evmetor.Client.WinApps.POS.Common.Invoice {
   public class ImageHelper {
        /// <summary>
        ///     将Base64字符串转为图片格式
        /// </summary>
        /// <param name="base64String">Base64字符串</param>
        /// <param name="errorMsg">错误信息</param>
        /// <returns></returns>
        public static Image ConvertBase64ToImage(string base64String,out string errorMsg) {
            errorMsg = "";

            MemoryStream ms = null;
            try {
                byte[] arr = Convert.FromBase64String(base64String);
                using(ms = new MemoryStream(arr, 0, arr.Length)) {
                    ms.Write(arr, 0, arr.Length);
                    // The Image is copied into a new Bitmap so that the result stays usable after
                    // the stream is disposed; GDI+ images loaded from a stream otherwise need that
                    // stream kept open.
                    using(Image img = System.Drawing.Image.FromStream(ms, true)) {
                        return new Bitmap(img);
                    }
                }
            }
            catch(Exception err) {
                // Any failure, including invalid Base64, comes back as null with the message in
                // errorMsg.
                errorMsg = err?.Message;
                return null;
            }
            finally {
                if(ms != null) ms.Dispose();
            }
        }

        /// <summary>
        ///     将图片转为Base64字符串
        /// </summary>
        /// <param name="bitmap">需要转换的图片</param>
        /// <param name="errorMsg">错误信息</param>
        /// <returns></returns>
        public static string ConvertImageToBase64(Bitmap bitmap, out string errorMsg) {
            errorMsg = "";
            string base64String = "";
            MemoryStream ms = null;

            try {
                if(bitmap != null) {
                    // The using block disposes the caller's bitmap, so that bitmap cannot be used
                    // after this call.
                    using(bitmap) {
                        using(ms = new MemoryStream()) {
                            bitmap.Save(ms, ImageFormat.Jpeg);
                            byte[] arr = new byte[ms.Length];
                            ms.Position = 0;
                            ms.Read(arr, 0, (int)ms.Length);
                            base64String = Convert.ToBase64String(arr);
                        }
                    }
                }
                // A null bitmap gives an empty string, not null; null is returned only after an
                // exception.
                return base64String;
            }
            catch(Exception err) {
                errorMsg = err?.ToString();
                return null;
            }
            finally {
                if(bitmap != null) bitmap.Dispose();
                if(ms != null) ms.Dispose();
            }
        }
        /// <summary>
        /// 链接图片
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static Image UrlToImage(string url) {
            using(System.Net.WebClient client = new System.Net.WebClient())
            using(MemoryStream stream = new MemoryStream(client.DownloadData(url))) {
                using(Image img = System.Drawing.Image.FromStream(stream)) {
                    // Copied into a new Bitmap for the same reason as in ConvertBase64ToImage.
                    // Download and decode errors are not caught here and reach the caller.
                    return new Bitmap(img);
                }
            }
        }
        /// <summary>
        ///  二维码点阵转换并缩放成一个 小票打印适量大小
        /// </summary>
        /// <param name="bmp"></param>
        /// <returns></returns>
        public static int[] draw2PxPoint(Bitmap bmp) {
            var maxWidth = 120;
            var maxHeight = 120;

            // ZoomImage disposes the passed bitmap on success and returns a new 120 by 120 one; if
            // zooming fails, it returns the original.
            bmp = ZoomImage(bmp, maxWidth, maxHeight);

            List<int> s1AscII = new List<int>();
            s1AscII.Add(27); s1AscII.Add(51); s1AscII.Add(0);

            // One pass per band of 12 source rows, so a height of 120 runs 10 passes; a partial
            // last band reads rows past the edge as blank.
            for(int j = 0; j < bmp.Height / 12.0; j++) {
                //以一个图片的高度计算. bmp.Height/12 就像一个竖条. 然后选中一个竖条在一个竖条中以高度为单位循环.

                s1AscII.Add(27); s1AscII.Add(42); s1AscII.Add(32);
                // The width goes as a low byte, then a high byte, so a width of 120 gives 120 and
                // 0.
                s1AscII.Add((int)(Byte)(bmp.Width % 256));
                s1AscII.Add((int)(Byte)(bmp.Width / 256));

                for(int h = 0; h < bmp.Width; h++) {
                    //以一个图片的宽度计算.
                    for(int k = 0; k < 3; k++) {
                        System.Text.StringBuilder bincode =new  StringBuilder();
                        // Each of the 3 bytes per column covers 4 source rows, each written twice.
                        // Rows 1,0,1,1 give "11001111", which is 207. Three bytes of 8 bits give
                        // 24 dots per column.
                        for(int m = 0; m < 4; m++) {
                            Byte codeTemp = px2Byte(h, j * 12 + k * 4 + m, bmp);
                            bincode.Append(codeTemp);
                            bincode.Append(codeTemp);
                        }
                        if(bincode.ToString().Equals("11111111")) {
                            // A fully black byte is stored as -1 rather than 255.
                            s1AscII.Add(-1);
                        }
                        else {

                            int a = Convert.ToInt32(bincode.ToString(), 2);
                            s1AscII.Add((int)(Byte)a);
                        }
                    }

                }
                //每一行过后需要打印换行符
                s1AscII.Add(10);
            }

            // Whichever bitmap came back from ZoomImage is disposed here, so the caller's bitmap
            // ends up disposed either way.
            bmp.Dispose();
            return s1AscII.ToArray();
        }

        /// <summary>
        /// 像素点转换 为 0 1.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="bmp"></param>
        /// <returns></returns>
        public static Byte px2Byte(int x, int y, Bitmap bmp) {
            if(x < bmp.Width && y < bmp.Height) {

                Byte result;
                Color color = bmp.GetPixel(x, y);
                // Weighted luminance: pure red (255,0,0) gives about 76, so it prints as a dot,
                // while white gives 255 and stays blank.
                double graycolor = 0.299 * color.R + 0.587 * color.G + 0.114 * color.B;

                if((int)graycolor > 128) {
                    result = 0;
                }
                else
                    result = 1;
                return result;
            }
            else {
                // Coordinates past the image edge read as blank, which pads a partial last band.
                return 0;
            }
        }
        /// <summary>
        /// 自定义压缩图片分辨率
        /// </summary>
        /// <param name="bitmap">源图片</param>
        /// <param name="destHeight">目标高度</param>
        /// <param name="destWidth">目标宽度</param>
        public static Bitmap ZoomImage(Bitmap bitmap , int destHeight, int destWidth) {
            try {
                System.Drawing.Image image = bitmap;
                int x = 0, y = 0;
                int _width = image.Width;
                int _height = image.Height;
                // Only images larger than the target in either direction are scaled down; smaller
                // ones keep their size and are centred.
                if(_height > destHeight || _width > destWidth) {

                    // Compares aspect ratios by cross-multiplying. A 240 by 120 image going into
                    // 120 by 120 takes the width branch, giving 120 by 60, drawn at offset (0,
                    // 30).
                    if(_width * destHeight > _height * destWidth) {
                        x = destWidth;
                        y = destWidth * _height / _width;
                    }
                    else {
                        y = destHeight;
                        x = _width * destHeight / _height;
                    }
                }
                else {
                    x = _width;
                    y = _height;
                }
                // The canvas always has the full target size, with the scaled image centred on a
                // transparent background.
                Bitmap outBmp = new Bitmap(destWidth, destHeight);
                Graphics g = Graphics.FromImage(outBmp);
                g.Clear(Color.Transparent);
                // 设置画布的描绘质量         
                g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                g.DrawImage(image, new Rectangle((destWidth - x) / 2, (destHeight - y) / 2, x, y), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel);
                g.Dispose();
                // 以下代码为保存图片时，设置压缩质量     
                EncoderParameters encoderParams = new EncoderParameters();
                long[] quality = new long[1];
                quality[0] = 100;
                EncoderParameter encoderParam = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, quality);
                encoderParams.Param[0] = encoderParam;
                // image is the caller's bitmap, so it is disposed on success; on failure the catch
                // returns it undisposed.
                image.Dispose();
                return outBmp;
            }
            catch {
                return bitmap;
            }
        }
    }
}
