using System;

namespace EVMETOR.Middleware.Models.BaseData
{
    /// <summary>
    /// A group customer record. ComNo is a decimal, not a string like the other codes.
    /// </summary>
    [Serializable]
    public class ProceedCustModel
    {
        public virtual decimal ComNo { get; set; }
        /// <summary>
        /// 集团客户代码
        /// </summary>
        public virtual string CustNo { get; set; }
        /// <summary>
        /// 集团客户名
        /// </summary>
        public virtual string CustName { get; set; }
        /// <summary>
        /// 电话
        /// </summary>
        public virtual string Tel { get; set; }
        /// <summary>
        /// 地址
        /// </summary>
        public virtual string Address { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo { get; set; }
    }
}
