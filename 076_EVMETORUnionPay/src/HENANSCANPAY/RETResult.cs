namespace EVMETOR.UnionPay.HENANSCANPAY {
    /// <summary>
    /// 河南农信网关应答：code "000000" 为受理，message 为说明，payload 为业务报文（payloadinfo 的 JSON）
    /// </summary>
    public class RETResult {
        public string code { set; get; }
        public string message { set; get; }
        public object payload { set; get; }
    }
}
