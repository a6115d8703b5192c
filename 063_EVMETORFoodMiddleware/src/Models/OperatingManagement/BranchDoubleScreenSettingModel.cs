/*
 * Holds one branch's second-screen advertising settings, with a parallel set of MakeOut_
 * properties for takeout. Picture names are stored both as comma-separated strings and as
 * KeyValueModel lists, and nothing in this class keeps the two forms in step. The constructor sets
 * defaults for intervals, picture flags, font and lists, but leaves BranchNo,
 * EnableZBDoubleScreen, EnableDoubleScreen and MakeOut_EnableDoubleScreen null.
 */
using EVMETOR.Food.Middleware.Utils;
using System;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Models.OperatingManagement
{
    /// <summary>
    /// 分店双屏配置
    /// </summary>
    [Serializable]
    public class BranchDoubleScreenSettingModel : Setting
    {

        public BranchDoubleScreenSettingModel()
        {
            // The dine-in and takeout play intervals both start at 2, while the full-screen
            // interval starts at 0.
            TimeSpan = 2;
            AdvertPictureFileName = string.Empty;
            AdvertLanguageInfo = string.Empty;
            FullScreenAdvertPictureFileName = string.Empty;
            FullScreenTimeSpan = 0;
            // The font default packs family, size and style into one comma-separated string, in
            // that order.
            AdvertFontStyle = "微软雅黑,15,style=Bold";

            MakeOut_TimeSpan = 2;
            // Picture flags are strings, and both the dine-in and takeout ones default to "1".
            EnablePictureVis = "1";
            MakeOut_EnablePictureVis = "1";
            MakeOut_AdvertPictureFileName = "";

            // All four lists start empty rather than null, so code can add items or iterate over
            // them without a null check.
            ListAdvertLanguageInfo = new List<KeyValueModel>();
            ListAdvertPictureFile = new List<KeyValueModel>();
            ListFullScreenPictureFile = new List<KeyValueModel>();
            ListMakeOut_AdvertPictureFile = new List<KeyValueModel>();
        }

        /// <summary>
        /// 分店编号
        /// </summary>
        public string BranchNo { get; set; }

        /// <summary>
        /// 启用抓包设置
        /// </summary>
        public string EnableZBDoubleScreen { get; set; }

        /// <summary>
        /// 启用双屏设置
        /// </summary>
        public string EnableDoubleScreen { get; set; }

        /// <summary>
        /// 启用广告视频设置
        /// </summary>
        public string EnablePictureVis { get; set; }

        /// <summary>
        /// 广告播放间隔
        /// </summary>
        public int TimeSpan { get; set; }

        /// <summary>
        /// 广告图片文件名，多个使用英文逗号间隔
        /// </summary>
        public string AdvertPictureFileName { get; set; }

        /// <summary>
        /// 广告语
        /// </summary>
        public string AdvertLanguageInfo { get; set; }

        /// <summary>
        /// 全屏广告图片文件名，多个使用英文逗号间隔
        /// </summary>
        public string FullScreenAdvertPictureFileName { get; set; }

        /// <summary>
        ///  全屏广告图片播放间隔
        /// </summary>
        public int FullScreenTimeSpan { get; set; }



        /// <summary>
        /// 广告字体样式
        /// </summary>
        public string AdvertFontStyle { get; set; }

        /// <summary>
        /// 启用双屏设置(外卖)
        /// </summary>
        public string MakeOut_EnableDoubleScreen { get; set; }

        /// <summary>
        /// 启用广告视频设置(外卖)
        /// </summary>
        public string MakeOut_EnablePictureVis { get; set; }

        /// <summary>
        /// 广告播放间隔(外卖)
        /// </summary>
        public int MakeOut_TimeSpan { get; set; }

        /// <summary>
        /// 广告图片文件名，多个使用英文逗号间隔(外卖)
        /// </summary>
        public string MakeOut_AdvertPictureFileName { get; set; }


        public List<KeyValueModel> ListAdvertPictureFile { get; set; }



        public List<KeyValueModel> ListAdvertLanguageInfo { get; set; }



        public List<KeyValueModel> ListFullScreenPictureFile { get; set; }



        public List<KeyValueModel> ListMakeOut_AdvertPictureFile { get; set; }



    }
}
