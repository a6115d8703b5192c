using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip
{
    /// <summary>
    /// 会员积分
    /// </summary>
    [Serializable]
    public class VipPointLogModel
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
        ///  标识0现金积分1其它积分
        /// </summary>
        public virtual string Type { get; set; }

        /// <summary>
        ///  收银单号
        /// </summary>
        public virtual string Payno { get; set; }

        /// <summary>
        ///  积分数
        /// </summary>
        public virtual Nullable<decimal> Point { get; set; }

        /// <summary>
        ///  备注(1.正常积分增加或减少 日台收银 结账时输入备注 则该备注跟着 日台收银的备注.日台收银时手工输入则 该备注也为该值.2.合作商收银 结账同样需要在备注输入数据则 合作商导入的备注+ ","+收银输入的备注.3.门店取消 会员结账时对于某些结账号 也会增加积分或减少积分也会记录到该表中)
        /// </summary>
        public virtual string Memo { get; set; }

        /// <summary>
        ///  操作员编码(操作员代码)
        /// </summary>
        public virtual string OperID { get; set; }

        /// <summary>
        ///  操作日期(ERP更新后的日期)
        /// </summary>
        public virtual Nullable<System.DateTime> Operdate { get; set; }

        /// <summary>
        ///  门店号
        /// </summary>
        public virtual string Branchno { get; set; }

        /// <summary>
        ///  未保留
        /// </summary>
        public virtual string Upflag { get; set; }

        /// <summary>
        ///  会员卡号
        /// </summary>
        public virtual string Cardno { get; set; }

        /// <summary>
        ///  商品编号
        /// </summary>
        public virtual string GoodsNo { get; set; }

        /// <summary>
        /// 支付方式
        /// </summary>

		public virtual string PayMode{ get; set; }

        /// <summary>
        /// 交易单号
        /// </summary>

		public virtual string TradeNo{ get; set; }

        /// <summary>
        /// 加价兑换，多余的付款金额
        /// </summary>

		public virtual Nullable<decimal> AddPrice{ get; set; }

        #endregion
        /// <summary>
        /// UI selection flag, not part of the stored point log row.
        /// </summary>
        public bool is_select { get; set; }
    }
}
