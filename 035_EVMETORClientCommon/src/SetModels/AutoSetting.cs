using System;
using System.IO;
using System.Xml.Serialization;
using EVMETOR.Middleware.Models;

namespace EVMETOR.Client.Common.SetModels
{
    /// <summary>
    /// 自动上菜设置表
    /// </summary>
    public class AutoSetting : Setting, ILocalSetting
    {
        /// <summary>
        /// Each property starts with a default here, so a stored copy that lacks a field keeps the
        /// value set below rather than the type's zero or null.
        /// </summary>
        public AutoSetting()
        {
            this.EnableDoubleScreen = false;
            this.MaxTimeForDoScreen = 3;
            // Resolved against the application base directory at construction time, so the default
            // follows wherever the client is installed.
            this.SlePicturePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dishphoto");
            this.TimeSpan = 60;
            this.PayType = 0;
            this.PrintPaperWidth = 40;
            this.DishPosition = 0;
            this.LayoutRowCnt = 5;
            this.LayoutColumnCnt = 4;
            this.IsKitchenPrint = true;
            this.IsShowHot = true;
            // Both device names start empty rather than null, so string checks on them need no
            // null test.
            this.FaceDeviceName = "";
            this.WinFaceDeviceName = "";
            this.IsOpenZfbPay = true;
            this.IsOpenWxPay = true;
            this.IsOpenVipPay = true;
        }

        /// <summary>
        /// 是否启用双屏显示
        /// </summary>
        public bool EnableDoubleScreen { get; set; }
        
        /// <summary>
        /// 轮显广告图片有设置是用逗号隔开
        /// </summary>
        public string AdvertPictureFileName { get; set; }

        /// <summary>
        /// 轮显最长时间
        /// </summary>
        public int MaxTimeForDoScreen { get; set; }

        /// <summary>
        /// 选菜图片文件路径
        /// </summary>
        public string SlePicturePath { get; set; }

        /// <summary>
        /// 轮显间隔时长
        /// </summary>
        public int TimeSpan { get; set; }

        /// <summary>
        /// 支付方式 0整单支付 1点菜支付
        /// </summary>
        public int PayType { get; set; }

        /// <summary>
        /// 无电子秤是否强制核对菜品
        /// </summary>
        public bool MustCheckPh { get; set; }

        /// <summary>
        /// 菜品位置是否上下
        /// </summary>
        public int DishPosition { get; set; }

        /// <summary>
        /// 布局界面行数量
        /// </summary>
        public int LayoutRowCnt { get; set; }

        /// <summary>
        /// 布局界面列数量
        /// </summary>
        public int LayoutColumnCnt { get; set; }

        /// <summary>
        /// 打印小票纸张宽度
        /// </summary>
        public int PrintPaperWidth { get; set; }

        /// <summary>
        /// 是否厨房打印
        /// </summary>
        public bool IsKitchenPrint { get; set; }

        /// <summary>
        /// 是否显示热菜
        /// </summary>
        public bool IsShowHot { get; set; }

        /// <summary>
        /// 人脸识别设备
        /// </summary>
        public string FaceDeviceName { get; set; }

        /// <summary>
        /// 获取或设置远程设备类型名称
        /// </summary>
        public string WinFaceDeviceName
        {
            get; set;
        }

        /// <summary>
        /// 是否开启支付宝支付
        /// </summary>
        public bool IsOpenZfbPay { get; set; }

        /// <summary>
        /// 是否开启微信支付
        /// </summary>
        public bool IsOpenWxPay { get; set; }

        /// <summary>
        /// 是否开启会员支付
        /// </summary>
        public bool IsOpenVipPay { get; set; }

        /// <summary>
        /// 是否开启银行卡支付
        /// </summary>
        public bool IsOpenCardPay { get; set; }

        /// <summary>
        /// 是否三合一(点餐、结账、支付在一个界面)
        /// </summary>
        public bool IsThreeInOne { get; set; }

        /// <summary>
        /// 首页第二张Logo图片的路径
        /// </summary>
        public string LogoPic2 { get; set; }

        /// <summary>
        /// 菜品分单打印("1"分单),启动时取自Data\HidePara.ini
        /// </summary>
        public string IsSplitDish_PosPrint { get; set; }

        /// <summary>
        /// 分单时是否打印类型名称("1"打印)
        /// </summary>
        public string IsPrintDishTypeName_PosPrint { get; set; }

        /// <summary>
        /// 类型名称是否打大字体("1"大字体)
        /// </summary>
        public string IsBigFontPrintDishTypeName_PosPrint { get; set; }

        /// <summary>
        /// Fixed storage name for this model; renaming it would stop existing stored settings from
        /// being found under the old name.
        /// </summary>
        public string LocalSettingName
        {
            get { return "AutoSetting"; }
        }
    }
}
