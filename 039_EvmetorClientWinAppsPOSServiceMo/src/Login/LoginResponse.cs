using System;
using Evmetor.Client.WinApps.POS.ServiceMode.BizCom;

namespace Evmetor.Client.WinApps.POS.ServiceMode.Login
{
    /// <summary>
    /// Login result. The inherited Code keeps its default of 1 until the server sets it.
    /// </summary>
    public class LoginResponse : Evmetor.Client.WinApps.POS.ServiceMode.Common.ApiResponse
    {
        public string TenantKey { get; set; }

        public string LoginCode { get; set; }

        /// <summary>
        /// 租户ID
        /// </summary>
        public Int64 TenantId { get; set; }

        /// <summary>
        /// 租户代码
        /// </summary>
        public string TenantCode { get; set; }

        /// <summary>
        /// 租户名称
        /// </summary>
        public string TenantName { get; set; }

        /// <summary>
        /// 有效期
        /// </summary>
        public string ValidDate { get; set; }

        /// <summary>
        /// 是否外有线功能已过期
        /// </summary>
        public bool IsOutOfValidDate { get; set; }

        /// <summary>
        /// 是否云服务已过期
        /// </summary>
        public bool IsOutOfCloudValidDate { get; set; }

        /// <summary>
        /// 分店ID
        /// </summary>
        public Int64 BranchId { get; set; }

        /// <summary>
        /// 分店代码
        /// </summary>
        public string BranchCode { get; set; }

        /// <summary>
        /// 分店名称
        /// </summary>
        public string BranchName { get; set; }

        /// <summary>
        /// 时区
        /// </summary>
        public string TimeZone { get; set; }
        /// <summary>
        /// 操作员ID
        /// </summary>
        public Int64 OperatorId { get; set; }
        /// <summary>
        /// 操作员代码
        /// </summary>
        public string OperatorCode { get; set; }
        /// <summary>
        /// 操作员名称
        /// </summary>
        public string OperatorName { get; set; }

        /// <summary>
        /// 是否收银员
        /// </summary>
        public string IsCashier { get; set; }
        /// <summary>
        /// 是否启用开关机密码
        /// </summary>
        public string IsWinPcPassword { get; set; }

        /// <summary>
        /// 收银权限
        /// </summary>
        public PosOperatorGrant PosGrant { get; set; }

        /// <summary>
        /// 折扣限制
        /// </summary>
        public Int16 DiscountLimit { get; set; }
        /// <summary>
        /// 抹零限制
        /// </summary>
        public decimal ExemptLimit { get; set; }
        /// <summary>
        /// 折让限制
        /// </summary>
        public decimal OddLimit { get; set; }
        /// <summary>
        /// 队列机有关
        /// </summary>
        public int SHVendorShopId { get; set; }

        /// <summary>
        /// SHStatus is a MappingStatus value, so it reads as that enum's zero value when the server
        /// omits it.
        /// </summary>
        public MappingStatus SHStatus { get; set; }

        /// <summary>
        /// 接单类型
        /// </summary>
        public string ReceivingType { get; set; }
        /// <summary>
        /// 是否启动多次折扣组合后再折扣
        /// </summary>
        public string IsUseDiscountScheme { get; set; }

        /// <summary>
        /// DcbValidDate and CloudValidDate are strings, not DateTime, so any parsing is left to the
        /// caller.
        /// </summary>
        public string DcbValidDate { get; set; }

        public string CloudValidDate { get; set; }
    }
}
