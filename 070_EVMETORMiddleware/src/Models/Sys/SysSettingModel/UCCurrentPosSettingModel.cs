/*
 * Holds per-register front-desk options as a serializable Setting subclass, such as the auto-lock
 * interval, report font size, data sync at login and the invoice QR display window.
 * GetCurrentPosSetting fetches the stored values from ISysParameterService and falls back to a
 * default-constructed instance when the service returns null. Several properties also carry
 * Description attributes that give a label for the option.
 */
using EVMETOR.Middleware.Services.Sys;
using System;
using System.ComponentModel;

namespace EVMETOR.Middleware.Models.Sys.SysSettingModel
{
    /// <summary>
    /// 本机前台（前台设置）
    /// </summary>
    /// 
    [Serializable]
    public class UCCurrentPosSettingModel : Setting
    {
        /// <summary>
        /// 本机前台
        /// </summary>
        public UCCurrentPosSettingModel()
        {
            // Per its Description, AutoClockInterval is measured in minutes, and the default is 0.
            AutoClockInterval = 0;
            LoginTransferData = true;
            IsNeedYdMarker = false;
            AllowSelfDefineReportQueryTime = true;
            OpenBranchByWeb = true;
            reportFontSize = 9;
            // tableScheduledTipTime starts at 0 minutes of advance notice for bookings shown in
            // the table list.
            tableScheduledTipTime = 0;

            // Both QR-code times fall on the same day, so the default window runs from 00:00:00 to
            // 23:59:59 of that day.
            ShowInvoiceQrCodeBeginTime = new DateTime(2000, 1, 1, 0, 0, 0);
            ShowInvoiceQrCodeEndTime = new DateTime(2000, 1, 1, 23, 59, 59);
        }

        /// <summary>
        /// 自动锁间隔
        /// </summary>
        [Description("本机前台自动锁间隔,单位:分钟")]
        public int AutoClockInterval { get; set; }

        /// <summary>
        /// Report font size, with a constructor default of 9.
        /// </summary>
        public int reportFontSize { get; set; }
        /// <summary>
        /// 登录时自动同步数据
        /// </summary>
        [Description("登录是否自动同步数据")]
        public bool LoginTransferData { get; set; }

        /// <summary>
        /// 预订必选营销员
        /// </summary>
        [Description("预订必选营销员")]
        public bool IsNeedYdMarker { get; set; }

        /// <summary>
        /// 允许自定义时间查询报表
        /// </summary>
        [Description("允许自定义时间查询报表")]
        public bool AllowSelfDefineReportQueryTime { get; set; }

        /// <summary>
        /// 抖音门店ID
        /// </summary>
        [Description("抖音门店ID")]
        public string TiktokShopID { get; set; }

        /// <summary>
        /// 门店后台使用浏览器打开
        /// </summary>
        [Description("门店后台使用浏览器打开")]
        public bool OpenBranchByWeb { get; set; }


        /// <summary>
        /// 提前N分钟在餐桌列表显示预定信息
        /// </summary>
        [Description("提前N分钟在餐桌列表显示预定信息")]
        public int tableScheduledTipTime { get; set; }



        #region - PAD欢迎设置 -

        /// <summary>
        /// Pad欢迎语
        /// </summary>
        public string PadWelcomeContent { get; set; }
        /// <summary>
        /// 顾客pad欢迎动态图
        /// </summary>
        public string PadWelcomePic { get; set; }
        /// <summary>
        /// 顾客端自助点菜地址
        /// </summary>
        public String EntertainmentSystemAddr { get; set; }
        /// <summary>
        /// ONotice地址
        /// </summary>
        public String ONoticeAddr { get; set; }
        #endregion

        /// <summary>
        /// 发票二维码显示开始时间
        /// </summary>
        public DateTime ShowInvoiceQrCodeBeginTime { get; set; }
        /// <summary>
        /// 发票二维码显示结束时间
        /// </summary>
        public DateTime ShowInvoiceQrCodeEndTime { get; set; }


        /// <summary>
        /// 获取本机前台设置
        /// </summary>
        /// <param name="clientNo">收银机编号</param>
        public static UCCurrentPosSettingModel GetCurrentPosSetting(string clientNo)
        {
            // Unlike the two cashier getters, this method passes clientNo to the service without a
            // null or empty check.
            UCCurrentPosSettingModel model = ServiceProxy.Create<ISysParameterService>().GetCurrentPosSetting(clientNo);

            if (model == null)
            {
                // A null result yields the constructor defaults, so callers receive an object
                // whenever the call does not throw.
                return new UCCurrentPosSettingModel();
            }
            else
            {
                return model;
            }
        }
    }
}
