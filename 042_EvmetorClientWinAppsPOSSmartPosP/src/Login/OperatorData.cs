namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Login
{
    using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
    using System;

    /// <summary>
    /// Operator record. Flags such as IsCashier and IsWaiter are strings and not bools.
    /// </summary>
    [Serializable]
    public class OperatorData
    {
        /// <summary>
        /// 主键
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 员工编码
        /// </summary>
        public long EmployeeId { get; set; }

        /// <summary>
        /// 租户ID
        /// </summary>
        public long TenantId { get; set; }

        /// <summary>
        /// 租户code
        /// </summary>
        public string TenantCode { get; set; }

        /// <summary>
        /// 帐号
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 操作员姓名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 登录密码
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// windows登陆密码
        /// </summary>
        public string WinPcPassword { get; set; }

        /// <summary>
        /// 机构ID
        /// </summary>
        public long BranchId { get; set; }

        /// <summary>
        /// 机构编码
        /// </summary>
        public string BranchCode { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// 是否收银员
        /// </summary>
        public string IsCashier { get; set; }

        /// <summary>
        /// 操作员权限
        /// </summary>
        public int PosGrant { get; set; }

        /// <summary>
        /// 折扣限制
        /// </summary>
        public int DiscountLimit { get; set; }

        /// <summary>
        /// 免单权限
        /// </summary>
        public decimal ExemptLimit { get; set; }

        /// <summary>
        /// 免抹零权限
        /// </summary>
        public decimal OddLimit { get; set; }

        /// <summary>
        /// 单笔优惠额
        /// </summary>
        public decimal DiscountAmout { get; set; }

        /// <summary>
        /// 绑定账号
        /// </summary>
        public string BindAccount { get; set; }

        /// <summary>
        /// 是否服务员
        /// </summary>
        public string IsWaiter { get; set; }

        /// <summary>
        /// 是否推广员
        /// </summary>
        public string IsMarketer { get; set; }

        /// <summary>
        /// 是否导购员
        /// </summary>
        public string IsSaleter { get; set; }

        /// <summary>
        /// 标识
        /// </summary>
        public object Tag
        {
            get
            {
                return this.Name;
            }
        }

        /// <summary>
        /// 是否启用组合优惠
        /// </summary>
        public string IsUseDiscountScheme { get; set; }
    }
}
