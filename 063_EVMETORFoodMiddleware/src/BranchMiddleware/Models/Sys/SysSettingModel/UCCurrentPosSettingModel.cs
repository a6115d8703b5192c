/*
 * Holds this terminal's settings as serializable properties, each labelled by a Description
 * attribute, with defaults set in the constructor. Properties the constructor leaves alone keep
 * their type defaults, so TiktokShopID starts as null.
 */
using System;
using System.Data.Common;
using EVMETOR.Food.Branch.Core;
using System.ComponentModel;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Sys.SysSettingModel
{
    /// <summary>
    /// 本机参数设置
    /// </summary>
    [Serializable]
    public class UCCurrentPosSettingModel : Setting
    {
        public UCCurrentPosSettingModel()
        {
            AutoClockInterval = 0;//本机前台自动锁间隔
            //登录是否自动同步数据
            LoginTransferData = true;
            IsNeedYdMarker = false;
            // By default data syncs at login, custom report query times are allowed, and bookings
            // do not require a salesperson.
            AllowSelfDefineReportQueryTime = true;
        }

        #region 本机接口参数

        [Description("本机前台自动锁间隔,单位:分钟")]
        public int AutoClockInterval { get; set; }

        [Description("登录是否自动同步数据")]
        public bool LoginTransferData { get; set; }

        [Description("预订必选营销员")]
        public bool IsNeedYdMarker { get; set; }

        [Description("允许自定义时间查询报表")]
        public bool AllowSelfDefineReportQueryTime { get; set; }

        [Description("抖音门店ID")]
        public string TiktokShopID { get; set; }

        #endregion

        #region 获取本机参数
        public static UCCurrentPosSettingModel GetCurrentPosSetting(string clientNo)
        {
            return null;
        }

        #endregion
    }
}
