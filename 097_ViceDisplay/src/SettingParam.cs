using System.Collections.Generic;

namespace ViceDisplay
{
    /// <summary>
    /// 副屏配置参数
    /// </summary>
    public class SettingParam
    {
        /// <summary>是否启用副屏</summary>
        public bool IsUseVice { get; set; }
        /// <summary>是否显示商品图片</summary>
        public bool IsUseItemPic { get; set; }
        /// <summary>是否全屏播放</summary>
        public bool IsFullScreenPlay { get; set; }
        /// <summary>清单模式（否则单品模式）</summary>
        public bool IsShowItemList { get; set; }
        /// <summary>播放文件（视频或图片）</summary>
        public List<string> PlayFileList { get; set; } = new List<string>();
        /// <summary>广告语</summary>
        public List<string> AdvertList { get; set; } = new List<string>();
        public string BkgPicPath { get; set; } = string.Empty;
        public string QRCodePath { get; set; } = string.Empty;
        public string LogoPath { get; set; } = string.Empty;
        public string WelcomeMsg { get; set; } = string.Empty;
    }

    /// <summary>
    /// 文字在行内的垂直对齐
    /// </summary>
    public enum TextAlign
    {
        Top,
        Center,
        Bottom
    }
}
