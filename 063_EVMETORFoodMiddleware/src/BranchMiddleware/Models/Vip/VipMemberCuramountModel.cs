using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip
{
    /// <summary>
    /// 会员当前金额
    /// </summary>
    [Serializable]
    public class VipMemberCuramountModel
    {
        /// <summary>
        /// 会员编号
        /// </summary>
        public virtual string Memberno { get; set; }
        /// <summary>
        /// 会员金额
        /// </summary>
        public virtual string Amount { get; set; }
        /// <summary>
        /// 挂单金额
        /// </summary>
        public virtual string Hangamount { get; set; }
        /// <summary>
        /// 积分
        /// </summary>
        public virtual System.Nullable<decimal> Point { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public virtual string OperID { get; set; }
        /// <summary>
        /// 操作日期
        /// </summary>
        public virtual Nullable<System.DateTime> Operdate { get; set; }
        /// <summary>
        /// 门店号
        /// </summary>
        public virtual string Branchno { get; set; }
        /// <summary>
        /// 开卡标志
        /// </summary>
        public virtual System.Nullable<decimal> Mcount { get; set; }

        /// <summary>
        /// AMT_REAL+AMT_PUSH
        /// </summary>
        public virtual string RealAmount { set; get; }
    }
}
