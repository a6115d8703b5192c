namespace EVMETOR.Renbenor.Model.Pos
{
    /// <summary>
    /// 微信支付日志
    /// </summary>
    public partial class wxpaylog
    {
        /// <summary>
        /// 日志id
        /// </summary>
        public int flowid { get; set; }
        /// <summary>
        /// 微信交易号
        /// </summary>
        public string transaction_id { get; set; }
        /// <summary>
        /// 分店单号
        /// </summary>
        public string out_trade_no { get; set; }

        /// <summary>
        /// 微信用户账号
        /// </summary>
        public string openid { get; set; }
        /// <summary>
        ///公众账号id
        /// </summary>
        public string appid { get; set; }
        /// <summary>
        /// 商户号
        /// </summary>
        public string partner { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public string time_end { get; set; }
        /// <summary>
        /// 消费金额
        /// </summary>
        public decimal total_fee { get; set; }
        /// <summary>
        /// 门店号
        /// </summary>
        public string shopid { get; set; }

        /// <summary>
        /// 交易状态 0 支付成功 1支付失败 2 已退款:
        /// </summary>
        public string trade_state { get; set; }

        /// <summary>
        /// 返回的原始信息
        /// </summary>
        public string pay_info { get; set; }

    }
}
