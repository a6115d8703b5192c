using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip
{
    /// <summary>
    /// 会员充值储值后返回的model
    /// </summary>

    [Serializable]
    public class DepositResult
    {
        /// <summary>
        /// 成功或失败的标识位
        /// </summary>
        public string retcode { get; set; }
        /// <summary>
        /// 成功或失败的结果内容
        /// </summary>
        public string msg { get; set; }
        /// <summary>
        /// 会员编码
        /// </summary>
        public string memberno { get; set; }
        /// <summary>
        /// 会员卡号（只有车天下储值时有）
        /// </summary>
        public string Cardno { get; set; }
        /// <summary>
        /// 实收金额，实收金额是减去优惠金额之后的金额
        /// </summary>
        public decimal realamt { get; set; }
        /// <summary>
        /// 充值金额
        /// </summary>
        public decimal amt { get; set; }
        /// <summary>
        /// 散客储值时需要同步车天下的金额
        /// </summary>
        public decimal card_amount { get; set; }
        /// <summary>
        /// 操作日期
        /// </summary>
        public string operdate { get; set; }
        /// <summary>
        ///  操作员
        /// </summary>
        public string operid { get; set; }
        /// <summary>
        /// 支付方式对应的MarkID，
        /// </summary>
        public string markId { get; set; }

    }
}
