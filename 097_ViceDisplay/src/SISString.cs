using System;
using System.IO;
using System.Linq;

namespace ViceDisplay
{
    /// <summary>
    /// 主程序执行 ViceCmd 命令的委托
    /// </summary>
    public delegate void ExecutCmd(ViceController.ViceCmd cmd);

    /// <summary>
    /// 字符串检查：按扩展名判断图片、视频文件
    /// </summary>
    public static class SISString
    {
        private static readonly string[] PicExts = { ".jpg", ".jpeg", ".png", ".bmp", ".gif" };
        private static readonly string[] VideoExts = { ".mp4", ".avi", ".wmv", ".mpg", ".mpeg", ".mov", ".mkv", ".flv", ".rmvb" };

        private static string Ext(string path)
        {
            if (string.IsNullOrWhiteSpace(path))
                return string.Empty;
            try { return Path.GetExtension(path.Trim()).ToLowerInvariant(); }
            catch (ArgumentException) { return string.Empty; }
        }

        /// <summary>
        /// 是否图片文件
        /// </summary>
        public static bool CheckPic(string path)
        {
            return PicExts.Contains(Ext(path));
        }

        /// <summary>
        /// 是否视频或图片文件
        /// </summary>
        public static bool CheckVideoOrPic(string path)
        {
            string ext = Ext(path);
            return VideoExts.Contains(ext) || PicExts.Contains(ext);
        }
    }
}
