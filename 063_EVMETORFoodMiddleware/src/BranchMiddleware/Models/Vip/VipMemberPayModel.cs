using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip
{
    /// <summary>
    /// 会员付款
    /// </summary>
    [Serializable]
    public class VipMemberPayModel
    {
        #region MyRegion

        /// <summary>
        ///  ID
        /// </summary>
        public virtual long FlowID { get; set; }

        /// <summary>
        ///  会员编号
        /// </summary>
        public virtual string Memberno { get; set; }

        /// <summary>
        ///  收银单号
        /// </summary>
        public virtual string Payno { get; set; }

        /// <summary>
        ///  支付方式
        /// </summary>
        public virtual string Paymodeno { get; set; }

        /// <summary>
        ///  金额
        /// </summary>
        public virtual Nullable<decimal> Amount { get; set; }

        /// <summary>
        ///  实付
        /// </summary>
        public virtual Nullable<decimal> Pay { get; set; }

        /// <summary>
        ///  员工编号
        /// </summary>
        public virtual string OperID { get; set; }

        /// <summary>
        ///  操作日期(ERP更新后的日期)
        /// </summary>
        public virtual Nullable<System.DateTime> Operdate { get; set; }

        /// <summary>
        ///  日结单号
        /// </summary>
        public virtual string Balanceno { get; set; }

        /// <summary>
        ///  门店编号
        /// </summary>
        public virtual string Branchno { get; set; }

        /// <summary>
        ///  未保留
        /// </summary>
        public virtual string Upflag { get; set; }

        /// <summary>
        ///  储值支付序号
        /// </summary>
        public virtual Nullable<int> Checkflow { get; set; }
        /// <summary>
        ///  退库标志(B储 其他正常) 
        /// </summary>
        public virtual string Payflag { get; set; }

        /// <summary>
        ///  备注
        /// </summary>
        public virtual string Memo { get; set; }

        /// <summary>
        ///  会员卡号
        /// </summary>
        public virtual string Cardno { get; set; }

        #endregion
    }
}
