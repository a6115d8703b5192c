using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip
{
    /// <summary>
    /// 会员储蓄
    /// </summary>
    [Serializable]
    public class VipLocalDepositLogModel
    {
        /// <summary>
        ///  ID
        /// </summary>
        public virtual int FlowID { get; set; }

        /// <summary>
        ///  会员编号
        /// </summary>
        public virtual string Memberno { get; set; }

        /// <summary>
        ///  储值金额
        /// </summary>
        public virtual Nullable<decimal> Deposit { get; set; }
        /// <summary>
        ///  零收
        /// </summary>
        public virtual Nullable<decimal> Realamount { get; set; }


        /// <summary>
        /// 储值方式(R实收 D折扣卡 V优惠券)
        /// </summary>
        public virtual string DepositMode { get; set; }

        /// <summary>
        ///  付款方式(M现金 O其他)
        /// </summary>
        public virtual string PayMode { get; set; }
        
        /// <summary>
        ///  操作员工代码
        /// </summary>
        public virtual string OperID { get; set; }
        /// <summary>
        ///  操作日期
        /// </summary>
        public virtual Nullable<System.DateTime> Operdate { get; set; }
        /// <summary>
        ///  备注说明(备注说明及会员的储值优惠券代码 修改人 修改时间等 )
        /// </summary>
        public virtual string Memo { get; set; }
        /// <summary>
        ///  会员卡号
        /// </summary>
        public virtual string Cardno { get; set; }
        /// <summary>
        ///  门店代码
        /// </summary>
        public virtual string Branchno { get; set; }
        /// <summary>
        ///  未保留
        /// </summary>
        public virtual string Upflag { get; set; }
        /// <summary>
        ///  未保留
        /// </summary>
        public virtual string Baseflag { get; set; }

        /// <summary>
        /// UI selection flag only; it is not part of the stored deposit record.
        /// </summary>
        public bool is_select { get; set; }
    }
}
