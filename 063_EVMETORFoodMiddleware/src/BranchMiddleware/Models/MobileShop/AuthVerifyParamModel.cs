/*
 * Models mobile-shop authorisation and device registration. AuthVerifyParamModel is the verify
 * request and derives ActionType from ProductCode. DeviceInfo describes a registered device and
 * derives a branch type code, plus its Chinese label, from IsAndroid, RegFlag, IsBranchBind and
 * BranchName. DishSeriesModel names one dish series that a device should download.
 * ZBMobileShopRegistInfo carries a lock's mobile-shop registration state, trial expiry date and
 * registration points.
 */
using System;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.MobileShop
{
    [Serializable]
    public class AuthVerifyParamModel
    {
        /// <summary>
        /// This read-only value is "1" only when ProductCode matches the one literal below exactly,
        /// comparing case-sensitively. Any other code, including null, gives "2".
        /// </summary>
        public string ActionType
        {
            get
            {
                if (ProductCode == "isshsk9")
                {
                    return "1";
                }
                return "2";
            }
        }
        public string BranchNo { get; set; }
        public string BranchName { get; set; }
        public string DeviceId { get; set; }
        public string DeviceType { get; set; }
        public string DeviceName { get; set; }
        public string ProductCode { get; set; }
        public string AutoLogin { get; set; }
        public string ProductVersion { get; set; }
        public string ActionMethod { get; set; }
    }
    [Serializable]
    public class DeviceInfo
    {
        /// <summary>
        /// The download list starts empty rather than null, so callers can add series to it
        /// straight away.
        /// </summary>
        public DeviceInfo()
        {
            DownloadDishType=new List<DishSeriesModel>();
        }
    
        /// <summary>
        /// 设备ID
        /// </summary>
        public string DeviceId { get; set; }
        /// <summary>
        /// 设备名称
        /// </summary>
        public string DeviceName { get; set; }
        /// <summary>
        /// 设备类型
        /// </summary>
        public string DeviceType { get; set; }
        /// <summary>
        /// 是否启用
        /// </summary>
        public string EnableAccess { get; set; }
        /// <summary>
        /// 操作人
        /// </summary>
        public string OperId { get; set; }
        /// <summary>
        /// 操作时间
        /// </summary>
        public Nullable<DateTime> OperDate { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// 门店
        /// </summary>
        public string BranchNo { get; set; }
        /// <summary>
        /// 门店名称
        /// </summary>
        public string BranchName { get; set; }
        /// <summary>
        /// Flowid
        /// </summary>
        public string RowNo { get; set; }
        /// <summary>
        /// 当前注册门店需要下载的菜品系
        /// </summary>
        public List<DishSeriesModel> DownloadDishType { get; set; }
        public string IsAndroid { get; set; }
        public string RegFlag { get; set; }
        public string IsBranchBind { get; set; }
        /// <summary>
        /// Maps the flags to a code with case-sensitive checks. IsAndroid "X" gives "1" and "A"
        /// gives "2". "N" together with RegFlag "Y" gives "4" when IsBranchBind is "1", or "3"
        /// otherwise. Every other combination, including null or empty IsAndroid, gives "0".
        /// </summary>
        public string BranchType
        {
            get {
                if (!string.IsNullOrEmpty(IsAndroid) && IsAndroid.Equals("X"))
                {
                    return "1";
                }
                else if (!string.IsNullOrEmpty(IsAndroid) && IsAndroid.Equals("A"))
                {
                    return "2";
                }
                else if (!string.IsNullOrEmpty(IsAndroid) && IsAndroid.Equals("N") && "Y".Equals(RegFlag))
                {
                    // IsBranchBind is only consulted on the "N" with RegFlag "Y" path; it has no
                    // effect on the other codes.
                    if (!string.IsNullOrWhiteSpace(IsBranchBind) && IsBranchBind == "1")
                    {
                        return "4";
                    }
                    return "3";
                }
                else return "0";

            }
        }

        /// <summary>
        /// A blank BranchName always gives an empty label whatever BranchType is. Otherwise the
        /// label follows BranchType, and "0" or any unknown code shows the unregistered text.
        /// </summary>
        public string BranchTypeTxt
        {
            get
            {
                if (string.IsNullOrWhiteSpace(BranchName))
                {
                    return "";
                }
                else
                {
                    string result = "未注册";
                    switch (BranchType)
                    {
                        case "1": result = "独立型门店"; break;
                        case "2": result = "移动小店(连总部)"; break;
                        case "3": result = "POS型门店(连总部：库存管理)"; break;
                        case "4": result = "POS型门店(连门店)"; break;
                        default: result = "未注册"; break;
                    }
                    return result;
                }
            }
        }
    }
    [Serializable]
    public class DishSeriesModel
    {
        /// <summary>
        /// 系编号 eg 001 系列编号
        /// </summary>
        public virtual string Seriesno { get; set; }
        /// <summary>
        /// 系名称
        /// </summary>
        public virtual string Seriesname { get; set; }
        /// <summary>
        /// 积分卡
        /// </summary>
        public virtual Nullable<decimal> PointExchangeRate { get; set; }
    }
    /// <summary>
    /// RegistPoint is the only numeric field here; the lock number, state code, registration flag
    /// and trial expiry date are all kept as strings.
    /// </summary>
    [Serializable]
    public class ZBMobileShopRegistInfo
    {
        public string BSLockNo { get; set; }
        public string BSLockerStatecode { get; set; }
        public string IsMobileShopRegist { get; set; }
        public string TrialExpirationDate { get; set; }
        public int RegistPoint { get; set; }
    }
}
