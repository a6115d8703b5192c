namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Login
{
    /// <summary>
    /// 操作员
    /// </summary>
    public class OperatorData
    {
        /// <summary>
        /// 用户ID
        /// </summary>
        public long Id { get; set; }
        /// <summary>
        /// 员工编号
        /// </summary>
        public long EmployeeId { get; set; }
        /// <summary>
        /// 所属租户
        /// </summary>
        public long TenantId { get; set; }
        public string TenantCode { get; set; }

        /// <summary>
        /// 操作员编号
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        ///  操作员名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 密码
        /// </summary>
        public string Password { get; set; }
        /// <summary>
        /// 操作员所属门店
        /// </summary>
        public long BranchId { get; set; }

        public string BranchCode { get; set; }

        /// <summary>
        /// Stored as strings, not bools.
        /// </summary>
        public string Status { get; set; }
        public string IsCashier { get; set; }
        /// <summary>
        /// 操作员前台权限
        /// </summary>
        public int PosGrant { get; set; }
        /// <summary>
        /// 操作员最大折扣额度
        /// </summary>
        public int DiscountLimit { get; set; }
        public decimal DiscountAmout { get; set; }
    }
}
