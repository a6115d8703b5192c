namespace EVMETOR.Renbenor.Model.Pos
{
    /// <summary>
    /// 支付返回信息
    /// </summary>
    public class ReturnPayInfo
    {
        /// <summary>
        /// 成功标识
        /// </summary>
        public string is_success { get; set; }
        /// <summary>
        /// 签名类型
        /// </summary>
        public string sign_type { get; set; }
        /// <summary>
        /// 签名
        /// </summary>
        public string sign { get; set; }
        /// <summary>
        /// 错误信息
        /// </summary>
        public string error { get; set; }
        /// <summary>
        /// 返回码
        /// </summary>
        public string result_code { get; set; }
        /// <summary>
        /// 支付宝交易号
        /// </summary>
        public string trade_no { get; set; }
        /// <summary>
        /// 商户订单号
        /// </summary>
        public string out_trade_no { get; set; }
        /// <summary>
        /// 错误编号
        /// </summary>
        public string detail_error_code { get; set; }
        /// <summary>
        /// 错误信息
        /// </summary>
        public string detail_error_des { get; set; }
        /// <summary>
        /// 买家用户账号
        /// </summary>
        public string buyer_logon_id { get; set; }
        /// <summary>
        /// 买家支付宝账号
        /// </summary>
        public string buyer_user_id { get; set; }
    }
}
