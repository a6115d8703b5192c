using System;
using System.Collections.Generic;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Mobile.Common;
using EVMETOR.MobileShop.Model;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;

namespace JalviNo.Dinner.MobileShop.ClientMiddleware.Common
{
    /// <summary>
    /// 移动POS服务端的当前配置：安装的产品线和门店（071 的 MobileConfig）、已注册设备和下发设置
    /// </summary>
    public class MobileCofingContext
    {
        private static readonly MobileCofingContext current = new MobileCofingContext();

        public static MobileCofingContext Current
        {
            get { return current; }
        }

        /// <summary>
        /// 安装的产品线
        /// </summary>
        public ProductCodes SetupProduct
        {
            get { return EVMETOR.Mobile.Common.MobileConfig.Current.SetupProduct; }
            set { EVMETOR.Mobile.Common.MobileConfig.Current.SetupProduct = value; }
        }

        /// <summary>
        /// 门店编号
        /// </summary>
        public string BranchNo
        {
            get { return EVMETOR.Mobile.Common.MobileConfig.Current.SetupBranchNo; }
            set { EVMETOR.Mobile.Common.MobileConfig.Current.SetupBranchNo = value; }
        }

        /// <summary>
        /// 已注册的设备和下发给设备的设置；未载入时为 null（不做设备检查）
        /// </summary>
        public MobileDeviceConfig MobileConfig { get; set; }

        /// <summary>
        /// 最近一次读到的折扣方案
        /// </summary>
        public List<PlanDiscount> AllDisProjects { get; set; }

        /// <summary>
        /// 账单上的整单折扣（按账单号）
        /// </summary>
        public List<DiscountCacheModel> DisCacheList { get; set; } = new List<DiscountCacheModel>();

        /// <summary>
        /// 清除账单的折扣缓存
        /// </summary>
        public void ClearDiscountCacheInfo(string billno)
        {
            DisCacheList.RemoveAll(d => d.BillNo == billno);
        }

        /// <summary>
        /// 清除以前营业日的折扣缓存（折扣只在当天的账单上）
        /// </summary>
        public void ClearDiscountCacheInfoByTime()
        {
            DisCacheList.RemoveAll(d => d.OperDate < DateTime.Today);
        }

        /// <summary>
        /// 记录移动POS日志
        /// </summary>
        public void WriteLog(string message, Exception ex = null)
        {
            EVMETOR.Mobile.Common.MobileConfig.Current.WriteLog(message, ex);
        }
    }

    /// <summary>
    /// 移动点菜设备配置：已注册的设备和下发给设备的设置
    /// </summary>
    public class MobileDeviceConfig
    {
        public MobileDeviceConfig()
        {
            DriveInfoList = new List<DriveInfo>();
            DownloadSetting = new DownloadSettingModel();
        }

        /// <summary>
        /// 已注册的设备
        /// </summary>
        public List<DriveInfo> DriveInfoList { get; set; }

        /// <summary>
        /// 下发给设备的设置
        /// </summary>
        public DownloadSettingModel DownloadSetting { get; set; }

        /// <summary>
        /// 移动POS启用的支付方式(ch_paymodeno, ch_validflag_pos)；null 时用门店的设置
        /// </summary>
        public System.Data.DataTable PayModelTable { get; set; }
    }

    /// <summary>
    /// 已注册的移动点菜设备
    /// </summary>
    public class DriveInfo
    {
        /// <summary>
        /// 设备标识(uuid)
        /// </summary>
        public string DeviceId { get; set; }

        /// <summary>
        /// 是否允许访问 Y/N
        /// </summary>
        public string IsAccess { get; set; }

        /// <summary>
        /// 备注(t_ipad_register_info.remark)
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 设备自己的设置；null 时用下发的设置
        /// </summary>
        public DownloadSettingModel SettingModel { get; set; }
    }
}
