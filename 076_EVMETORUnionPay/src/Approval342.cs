/*
 * Request envelopes, result envelopes and their payloads for one channel, all held as strings.
 * Each request envelope (bank342Root, bank342RefRoot) wraps an input object with signType and
 * sign. Each result envelope (bank342Ref_root, bank342seach_Root, bank342Refu_root,
 * bank342seachRef_Root) wraps its own output type with respCode, respMsg, signType and sign. A
 * value such as trasState is reached in two steps, envelope then output, and output is null
 * whenever it was never set.
 */
namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 主扫
    /// </summary>
    public class bank342Root
    {
        /// <summary>
        /// The envelope carries its own sign, and bank342PayParam has a second sign field inside
        /// input, so a signature can sit at either level; bank342RefParam has no inner sign.
        /// </summary>
        public string signType { get; set; }
        public string sign { get; set; }
        public bank342PayParam input { get; set; }
    }
    public class bank342PayParam
    {
        public string merchatNo { get; set; } //商户号
        public string accountNo { get; set; } //账号
        public string merchatOrderNo { get; set; } //交易订单号
        public string scene { get; set; } //支付场景类型
        public string authCode { get; set; } //条码
        public string totalFee { get; set; } //金额
        public string subject { get; set; } //商品简单描述，该字段请按照规范传递，具体请见 2.4。
        public string body { get; set; } //强制参数
        public string attach { get; set; } //订单内容。该字段请按照规范传递，具体请见 2.4
        public string terminalId { get; set; } //商户终端号
        public string notifyUrl { get; set; }
        public string sign { get; set; } //验签字符串
    }
    public class bank342Ref_root
    {
        public string respCode { get; set; }
        public string respMsg { get; set; }
        public string signType { get; set; }
        public string sign { get; set; }
        public bank342RetInfo output { get; set; }
    }
    public class bank342RetInfo
    {
        public string orderNo { get; set; }
        public string totalFee { get; set; } //金额
        /// <summary>
        /// totalFee is a string here and in the request, so amounts compare only as text unless
        /// parsed.
        /// </summary>
        public string trasState { get; set; }
        public string transDesc { get; set; }
    }
    public class bank342search
    {
        /// <summary>
        /// This payload holds both retCode and respCode, and its envelope bank342seach_Root carries
        /// another respCode, so status appears at two levels of one result.
        /// </summary>
        public string retCode { get; set; }        //业务处理结果。SUCCESS:成功，PARAM_ERROR:业务核心请求参数错误，等等
        public string respCode { get; set; }        //交易返回码
        public string merchatNo { get; set; }      //商户号
        public string orderNo { get; set; }        //系统生成的订单号。和商户订单号相对应
        public string merchatOrderNo { get; set; } //第三方发起交易的商户订单号
        public string payWay { get; set; }         //需要支付回调回来
        public string totalFee { get; set; }       //金额
        public string subject { get; set; }        //定单简要描述
        public string attach { get; set; }         //订单内容
        public string terminalId { get; set; }     //商户终端号
        public string trasState { get; set; }      //交易状态 。TO_BE_PAIDY:待支付，PAY_FAIL：交易失败
        public string transDesc { get; set; }      //交易描述
        public string transTime { get; set; }      //交易时间  
        public string endTime { get; set; }
    }
    public class bank342seach_Root
    {
        public string respCode { get; set; }
        public string respMsg { get; set; }
        public string signType { get; set; }
        public string sign { get; set; }
        public bank342search output { get; set; }
    }
    /// <summary>
    /// Refund request payload; refundAmt is a string, and nothing here ties it to the original
    /// totalFee.
    /// </summary>
    public class bank342RefParam
    {
        public string merchatNo { get; set; }
        public string orderNo { get; set; }
        public string merchatRefundNo { get; set; }
        public string refundAmt { get; set; }
    }
    public class bank342RefRoot
    {
        public string signType { get; set; }
        public string sign { get; set; }
        public bank342RefParam input { get; set; }
    }
    public class bank342Refu
    {
        public string orderNo { get; set; }
        public string merchatRefundNo { get; set; }
        public string refundNo { get; set; }
        public string payWay { get; set; }
        public string payAmt { get; set; }
        public string refundAmt { get; set; }
        public string refundState { get; set; }
        public string refundApplyTime { get; set; }
    }
    public class bank342Refu_root
    {
        public string respCode { get; set; }
        public string respMsg { get; set; }
        public string signType { get; set; }
        public string sign { get; set; }
        public bank342Refu output { get; set; }
    }
    /// <summary>
    /// Holds all eight fields of bank342Refu plus trasState, transDesc, transTime, refundDesc and
    /// refundTime. It is still a separate type, so a bank342Refu object cannot be used in its
    /// place.
    /// </summary>
    public class bank342seachRef
    {
        public string orderNo { get; set; }
        public string merchatRefundNo { get; set; }
        public string refundNo { get; set; }
        public string payWay { get; set; }
        public string payAmt { get; set; }
        public string refundAmt { get; set; }
        public string trasState { get; set; }
        public string transDesc { get; set; }
        public string transTime { get; set; }
        public string refundState { get; set; }
        public string refundDesc { get; set; }
        public string refundApplyTime { get; set; }
        public string refundTime { get; set; }
    }
    public class bank342seachRef_Root
    {
        public string respCode { get; set; }
        public string respMsg { get; set; }
        public string signType { get; set; }
        public string sign { get; set; }
        public bank342seachRef output { get; set; }
    }
}
