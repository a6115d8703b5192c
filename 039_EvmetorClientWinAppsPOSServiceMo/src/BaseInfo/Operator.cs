using System;
using Evmetor.Client.WinApps.POS.ServiceMode.BizCom;
using Newtonsoft.Json;

namespace Evmetor.Client.WinApps.POS.ServiceMode.BaseInfo
{
    /// <summary>
    /// 操作员
    /// </summary>
    public class Operator
    {
        /// <summary>
        /// 操作员ID
        /// </summary>
        public Int64 Id { get; set; }

        /// <summary>
        /// 员工ID
        /// </summary>
        [JsonIgnore]
        public Int64 EmployeeId { get; set; }

        /// <summary>
        /// 所属租户ID
        /// </summary>
        public Int64 TenantId { get; set; }

        /// <summary>
        /// The tenant and branch codes and names are sent along with the ids, so they can be shown
        /// without a lookup.
        /// </summary>
        public string TenantCode { get; set; }

        /// <summary>
        /// 操作员代码
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// 操作员名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 操作员登录密码
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// 分店ID
        /// </summary>
        public Int64 BranchId { get; set; }

        public string BranchCode { get; set; }

        public string BranchName { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// 是否收银员
        /// </summary>
        public string IsCashier { get; set; }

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
        public decimal DiscountAmout { get; set; }
    }
}
