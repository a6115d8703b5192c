namespace EVMETOR.Renbenor.Model.Pos
{
    /// <summary>
    /// 支付返回信息
    /// </summary>
    public class ReturnQueryInfo : ReturnPayInfo
    {
        /// <summary>
        /// 交易状态
        /// </summary>
        public string trade_status { get; set; }

        /// <summary>
        /// 合作者id
        /// </summary>
        public string partner { get; set; }
    }
}
