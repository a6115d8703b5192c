/*
 * Describes one registered device: its id, name and type, access period, operator, branch, the
 * dish series it downloads and its client flags. The constructor starts DownloadDishType as an
 * empty list. BranchType maps IsAndroid, RegFlag and IsBranchBind to a code from 0 to 4, and
 * BranchTypeTxt turns that code into a display label, or into an empty string when BranchName is
 * blank.
 */
using EVMETOR.Food.Middleware.Models.BaseData;
using System;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Models.MobileShop
{
    /// <summary>
    /// 设备信息
    /// </summary>
    public class DeviceInfo
    {
        public DeviceInfo()
        {
            DownloadDishType = new List<DishSeriesModel>();
        }

        /// <summary>
        /// 设备标识-IMEI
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
        /// 启用时段
        /// </summary>
        public string EnableAccess { get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        public string OperId { get; set; }
        /// <summary>
        /// 操作时间
        /// </summary>
        public DateTime? OperDate { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// 门店编码
        /// </summary>
        public string BranchNo { get; set; }
        public string BranchName { get; set; }
        public string RowNo { get; set; }
        public List<DishSeriesModel> DownloadDishType { get; set; }

        /// <summary>
        /// android客户端Y否,iphone客户端A否
        /// </summary>
        public string IsAndroid { get; set; }

        /// <summary>
        /// 注册标志（N已入职，Y已注册）
        /// </summary>
        public string RegFlag { get; set; }
      /// <summary>
      /// 是否绑定门店（1是2否）
      /// </summary>
        public string IsBranchBind { get; set; }
        #region 自定义数据
        public string BranchType
        {
            get
            {
                // The tests run in order. IsAndroid X gives 1 and A gives 2. N with RegFlag
                // exactly Y gives 4 when IsBranchBind is 1 and 3 otherwise. Anything else,
                // including a null IsAndroid or N with RegFlag N, gives 0. The comparisons are
                // case-sensitive, so x or a also give 0.
                if (!string.IsNullOrEmpty(this.IsAndroid) && this.IsAndroid.Equals("X"))
                {
                    return "1";
                }
                else if (!string.IsNullOrEmpty(this.IsAndroid) && this.IsAndroid.Equals("A"))
                {
                    return "2";
                } 
                else if (!string.IsNullOrEmpty(this.IsAndroid) && this.IsAndroid.Equals("N") && "Y".Equals(this.RegFlag))
                {
                    // An IsBranchBind of 2, a blank value or any value other than 1 gives 3.
                    if (!String.IsNullOrWhiteSpace(this.IsBranchBind) && this.IsBranchBind == "1")
                    {
                        return "4";
                    }
                    else
                        return "3";
                }
                else
                    return "0";
            }
        }

        public string BranchTypeTxt
        {
            get
            {
                // A blank BranchName returns an empty string before BranchType is read, so a
                // device with no branch name shows no label whatever its flags are.
                if(string.IsNullOrWhiteSpace(this.BranchName))
                {
                    return "";
                }
                else
                {
                    string branchTypeName = "未注册";
                    switch (this.BranchType)
                    {
                        case "1": branchTypeName = "独立型门店"; break;
                        case "2": branchTypeName = "移动小店(连总部)"; break;
                        case "3": branchTypeName = "POS型门店(连总部：库存管理)"; break;
                        case "4": branchTypeName = "POS型门店(连门店)"; break;
                        // Code 0 reaches the unregistered label through the default case; for
                        // example, IsAndroid N with RegFlag N and a branch name set shows that
                        // label.
                        default: branchTypeName = "未注册"; break;
                    }

                    return branchTypeName;
                }
                
            }
        }

        #endregion
    }
}
