using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace CommonUtils
{
    public static class ImageUtil
    {
        /// <summary>图片文件按给定格式编码后转 Base64</summary>
        public static string ToBase64(string fileName, ImageFormat format)
        {
            using (Image img = Image.FromFile(fileName))
            using (MemoryStream ms = new MemoryStream())
            {
                img.Save(ms, format);
                return Convert.ToBase64String(ms.ToArray());
            }
        }
    }
}
