using EVMETOR.Middleware.Models;

namespace EVMETOR.Client.Common.SetModels
{
    /// <summary>
    /// 双屏显示设置类
    /// </summary>
    public class DoubleScreenSetting : Setting, ILocalSetting
    {

        /// <summary>
        /// The second-screen display uses its own defaults, which differ from the matching fields
        /// in AutoSetting (interval 2 versus 60, longest time 5 versus 3).
        /// </summary>
        public DoubleScreenSetting()
        {
            TimeSpan = 2;
            MaxTimeForDoScreen = 5;
            AdvertPictureFileName = string.Empty;
            AdvertLanguageInfo = string.Empty;
            SlePicturePath = string.Empty;
            FullScreenAdvertPictureFileName = string.Empty;
            // Zero is the default for the full-screen time; what zero means to the display depends
            // on the code that reads it.
            FullScreenTimeSpan = 0;
            AdvertFontStyle = string.Empty;
        }
        /// <summary>
        /// 是否启用双屏显示
        /// </summary>
        public bool EnableDoubleScreen { get; set; }
        /// <summary>
        /// 是否定时显示图片
        /// </summary>
        public bool EnablePictureVis { get; set; }
        /// <summary>
        /// 是否显示广告
        /// </summary>
        public bool EnabdAdvert { get; set; }
        /// <summary>
        /// 轮显间隔时长
        /// </summary>
        public int TimeSpan { get; set; }
        /// <summary>
        /// 广告图片有设置是用逗号隔开
        /// </summary>
        public string AdvertPictureFileName { get; set; }
        /// <summary>
        /// 广告信息-多语言信息
        /// </summary>
        public string AdvertLanguageInfo { get; set; }
        /// <summary>
        /// 全屏显示图片(图片以逗号隔开)
        /// </summary>
        public string FullScreenAdvertPictureFileName { get; set; }

        /// <summary>
        /// 全屏时间设置秒
        /// </summary>
        public int FullScreenTimeSpan { get; set; }
        /// <summary>
        /// 广告滚动条样式代码 
        /// </summary>
        public string AdvertFontStyle { get; set; }
        /// <summary>
        /// 轮显最长时间
        /// </summary>
        public int MaxTimeForDoScreen { get; set; }

        /// <summary>
        /// 选菜图片文件
        /// </summary>
        public string SlePicturePath { get; set; }

        /// <summary>
        /// 是否启用双屏测试（废弃）
        /// </summary>
        public bool DoubleScreenTest { get; set; }

        /// <summary>
        /// 是否显示双屏（废弃）
        /// </summary>
        public bool IsShowDouble { get; set; }

        /// <summary>
        /// 是否隐藏会员卡号
        /// </summary>
        public bool HideVipCardId { get; set; }

        /// <summary>
        /// 默认选菜图片路径
        /// </summary>
        public string DefaultSlePicturePath { get; set; }

        /// <summary>
        /// Fixed storage name for this model; keep it unique, or another model's settings would
        /// land under the same name.
        /// </summary>
        public string LocalSettingName
        {
            get { return "DoubleScreenSetting"; }
        }
    }
}
