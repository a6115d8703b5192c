/*
 * Branch-level settings for two second screens. The self-service screen has an interval, advert
 * pictures, advert text, full-screen adverts and a font. The cashier screen has its own switch,
 * picture rotation, interval and pictures. The constructor gives every field a starting value
 * except BranchNo and the three Enable…DoubleScreen switches, which stay null until set.
 */
using System;
using System.Collections.Generic;

namespace EVMETOR.Middleware.Models.DataTransfer
{
    /// <summary>
    /// 门店端双屏设置
    /// </summary>
    [Serializable]
    public class BranchDoubleScreenSettingModel : Setting
    {

        /// <summary>
        /// Both screens start with an interval of 2 and picture rotation set to "1", while the
        /// full-screen interval starts at 0. The single file-name and text fields start empty
        /// rather than null.
        /// </summary>
        public BranchDoubleScreenSettingModel()
        {
            TimeSpan = 2;
            AdvertPictureFileName = string.Empty;
            AdvertLanguageInfo = string.Empty;
            FullScreenAdvertPictureFileName = string.Empty;
            FullScreenTimeSpan = 0;
            // The font family name, size and style are packed into one comma-separated string, in
            // that order.
            AdvertFontStyle = "微软雅黑,15,style=Bold";
            MakeOut_TimeSpan = 2;
            EnablePictureVis = "1";
            MakeOut_EnablePictureVis = "1";
            MakeOut_AdvertPictureFileName = "";
            // The four lists are created empty, so callers can add entries or iterate without a
            // null check, as long as nothing later assigns null.
            ListAdvertLanguageInfo = new List<CommonKeyValueModel>();
            ListAdvertPictureFile = new List<CommonKeyValueModel>();
            ListFullScreenPictureFile = new List<CommonKeyValueModel>();
            ListMakeOut_AdvertPictureFile = new List<CommonKeyValueModel>();
        }

        /// <summary>
        /// 门店编号
        /// </summary>
        public string BranchNo { get; set; }
        /// <summary>
        /// 打开自助双屏
        /// </summary>
        public string EnableZBDoubleScreen { get; set; }
        /// <summary>
        /// 打开自助插播广告
        /// </summary>
        public string EnableDoubleScreen { get; set; }

        /// <summary>
        /// 双屏启用图片轮播
        /// </summary>
        public string EnablePictureVis { get; set; }

        /// <summary>
        /// 自助点餐时间间隔
        /// </summary>
        public int TimeSpan { get; set; }
        /// <summary>
        /// 自助点餐广告图片名称
        /// </summary>
        public string AdvertPictureFileName { get; set; }
        /// <summary>
        /// 自助点餐广告语言
        /// </summary>
        public string AdvertLanguageInfo { get; set; }
        /// <summary>
        /// 自助点餐全屏广告图片名称
        /// </summary>
        public string FullScreenAdvertPictureFileName { get; set; }
        /// <summary>
        /// 自助点餐全屏广告轮播间隔
        /// </summary>
        public int FullScreenTimeSpan { get; set; }

        /// <summary>
        /// 字体样式
        /// </summary>
        public string AdvertFontStyle { get; set; }

        /// <summary>
        /// 打开收银双屏
        /// </summary>
        public string MakeOut_EnableDoubleScreen { get; set; }
        /// <summary>
        /// 收银双屏启用图片轮播
        /// </summary>
        public string MakeOut_EnablePictureVis { get; set; }
        /// <summary>
        ///收银双屏广告轮播时间
        /// </summary>
        public int MakeOut_TimeSpan { get; set; }
        /// <summary>
        /// 收银双屏广告图片名称
        /// </summary>
        public string MakeOut_AdvertPictureFileName { get; set; }

        /// <summary>
        /// 插播,轮播图片集合
        /// </summary>
        public List<CommonKeyValueModel> ListAdvertPictureFile { get; set; }

        /// <summary>
        /// 广告语言集合
        /// </summary>
        public List<CommonKeyValueModel> ListAdvertLanguageInfo { get; set; }
        /// <summary>
        /// 全屏广告图片集合
        /// </summary>
        public List<CommonKeyValueModel> ListFullScreenPictureFile { get; set; }
        /// <summary>
        /// 收银双屏全屏广告图片集合
        /// </summary>
        public List<CommonKeyValueModel> ListMakeOut_AdvertPictureFile { get; set; }

    }
}
