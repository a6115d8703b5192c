/*
 * The authorization record for one device bound to a branch, with the dish series it may download.
 * BranchType reduces the IsAndroid, RegFlag and IsBranchBind codes to a type code, and
 * BranchTypeTxt turns that code into a label for display.
 */
using System;
using System.Collections.Generic;

namespace EVMETOR.Middleware.Models.MobileShop
{
    /// <summary>
    /// 设备授权信息
    /// </summary>
    [Serializable]
    public class DeviceInfo
    {
        /// <summary>
        /// The download list starts empty, so callers can add series without a null check.
        /// </summary>
        public DeviceInfo()
        {
            DownloadDishType = new List<DishSeriesModel>();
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
        /// 设备类型(WINFORM PDA SERVERPC BOSSAPP)
        /// </summary>
        public string DeviceType { get; set; }
        /// <summary>
        /// 是否启用(0-启用 1-停用)
        /// </summary>
        public string EnableAccess { get; set; }
        public string OperId { get; set; }
        public DateTime? OperDate { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 门店编号
        /// </summary>
        public string BranchNo { get; set; }

        /// <summary>
        /// 门店名称
        /// </summary>
        public string BranchName { get; set; }

        /// <summary>
        /// 行号
        /// </summary>
        public string RowNo { get; set; }

        /// <summary>
        /// 可下载菜品分类集合
        /// </summary>
        public List<DishSeriesModel> DownloadDishType { get; set; }

        /// <summary>
        /// 是否安卓标记
        /// </summary>
        public string IsAndroid { get; set; }

        /// <summary>
        /// 是否已注册门店
        /// </summary>
        public string RegFlag { get; set; }

        /// <summary>
        /// 是否有绑定其他门店
        /// </summary>
        public string IsBranchBind { get; set; }

        /// <summary>
        /// Only exact, case-sensitive matches count: "X" gives "1" and "A" gives "2". "N" gives "3"
        /// or "4", but only when RegFlag is "Y". Null, empty or any other value, including "N"
        /// without RegFlag "Y", gives "0".
        /// </summary>
        public string BranchType
        {
            get
            {
                if (!string.IsNullOrEmpty(IsAndroid) && IsAndroid.Equals("X"))
                {
                    return "1";
                }
                else if (!string.IsNullOrEmpty(IsAndroid) && IsAndroid.Equals("A"))
                {
                    return "2";
                }
                else if (!string.IsNullOrEmpty(IsAndroid) && IsAndroid.Equals("N") && RegFlag == "Y")
                {
                    // Only an IsBranchBind of exactly "1" selects "4"; a blank or any other value
                    // gives "3".
                    if (!string.IsNullOrWhiteSpace(IsBranchBind) && IsBranchBind == "1")
                    {
                        return "4";
                    }
                    else
                    {
                        return "3";
                    }
                }
                else
                    return "0";
            }
        }
        /// <summary>
        /// A blank BranchName returns an empty string before BranchType is checked, so an unnamed
        /// branch shows no label even when it is registered. Codes "1" to "4" map to the four
        /// branch kinds, and "0" falls through to the unregistered label.
        /// </summary>
        public string BranchTypeTxt
        {
            get
            {
                if (string.IsNullOrWhiteSpace(BranchName))
                {
                    return "";
                }
                // The starting value and the default case hold the same unregistered label, so any
                // unmatched code shows it.
                var _txt = "未注册";
                switch (BranchType)
                {
                    case "1":
                        _txt = "独立型门店";
                        break;
                    case "2":
                        _txt = "移动型门店(连总部)";
                        break;
                    case "3":
                        _txt = "实时型门店(连总部：库存管理)";
                        break;
                    case "4":
                        _txt = "实时型门店(连门店)";
                        break;
                    default:
                        _txt = "未注册";
                        break;
                }
                return _txt;
            }
        }
    }
}
