namespace EVMETOR.UnionPay
{
    /// <summary>
    /// All flags are strings. status uses two-digit codes such as "01", so a value like "1" matches
    /// none of them.
    /// </summary>
    public class NOCARDPayRetParam
    {
         /// <summary>
        /// 要求同步 0，不要求同步 1
        /// </summary>
        public string parCode { get; set; } //要求同步 0，不要求同步 1

        /// <summary>
        /// 顾客主扫的交易订单号码(卡号)
        /// </summary>
        public string orderNo { get; set; } //顾客主扫的交易订单号码(卡号)

         //失败原因
        public string Msg { get; set; }

        /// <summary>
        /// 返回状态标志 交易成功01 失败02 放弃交易状态03  返回异常信息04
        /// </summary>
        public string status { get; set; }
        /// <summary>
        ///自定义的订单不能重复
        /// </summary>
        public string orderNo_SX { get; set; }

    }
}
