/*
 * Plain data holders for the scan-payment exchange: one request parameter set, one status and
 * message result, and several response shapes made of string fields. None of them carry behaviour
 * or validation.
 */
using System.Windows.Forms;

namespace EVMETOR.UnionPay.SICHUANSCANPAY
{
    /// <summary>
    /// The orig* fields point at an earlier transaction. termId is noted as 16 characters, but
    /// nothing here enforces that length.
    /// </summary>
    public class ACPParam
    {
        public string qrcode { get; set; }
        public string termId { get; set; } //终端号（16位）
        public string txnTime { get; set; } //交易时间
        /// <summary>
        /// The amount is held as decimal, which avoids binary floating-point rounding.
        /// </summary>
        public decimal txnAmt { get; set; } //交易金额
        public string orderId { get; set; } //交易流水（订单号）
        public string queryId { get; set; }
        public string origQryId { get; set; } //原查询流水号
        public string origOrderId{ get; set; }
        public string origTxnTime { get; set; }

    }

    /// <summary>
    /// status is typed as int, while its comment lists named states.
    /// </summary>
    public class ACPResult
    {
        /// <summary>
        /// 银联返回信息码 Success、Failure、Processing、Incomplete
        /// </summary>
        public int status { get; set; }
        /// <summary>
        /// 银联返回信息描述
        /// </summary>
        public string message { get; set; }
        /// <summary>
        /// 银联返回流水号
        /// </summary>
        public string orderId { get; set; }
        /// <summary>
        ///银联返回交易流水
        /// </summary>
        public string queryId { get; set; }
    }
    public class RETResult
    {
        public string code { get; set; }
        public string message { get; set; }
        public string timestamp { get; set; }
        /// <summary>
        /// payload is kept as a raw string rather than a typed object.
        /// </summary>
        public string payload { get; set; }

    }

    public class payloadinfo
    {
        public string TransSeqNbr { get; set; }
        public string TransStatus { get; set; }
        public string TransTime { get; set; }
        public string PayTypCd { get; set; }
    }
    public class payloadinfo1
    {
        public string respCode { get; set; }
        public string respMsg { get; set; }
    }

    public class querypayloadinfo1
    {
        public string respCode { get; set; }
        public string respMsg { get; set; }
        public string orderState { get; set; }
    }

    /// <summary>
    /// encryptData and signature are plain strings; this class does no decryption and no signature
    /// check.
    /// </summary>
    public class RETResult1
    {
        public string respCode { get; set; }

        public string respMsg { get; set; }

        public string encryptData { get; set; }
        public string signature { get; set; }

    }
}
