namespace RenmeTo {
    /// <summary>
    /// SUCCESS is 0, so a default-initialized code reads as success.
    /// </summary>
    public enum ZalreNoReturnCode
    {
        SUCCESS, FAIL,WAIT_BUYER_PAY

    }

    /// <summary>
    /// 移动支付方式
    /// </summary>
    public enum EvmetorMobilePayWay
    {
        /// <summary>
        /// 支付宝
        /// </summary>
        ALI,
        /// <summary>
        /// 微信
        /// </summary>
        WX,
        /// <summary>
        /// 银联
        /// </summary>
        UNIONPAY
    }

    /// <summary>
    /// NOTSURE and CHANGE both mean the refund moved to a separate payout, so neither is final
    /// success.
    /// </summary>
    public enum EvmetorRefundStatus { 
        /// <summary>
        /// 退款成功
        /// </summary>
        SUCCESS,
        /// <summary>
        /// 退款失败
        /// </summary>
        FAIL,
        /// <summary>
        /// 退款处理中
        /// </summary>
        PROCESSING,
        /// <summary>
        /// 转入代发,退款到银行发现用户的卡作废或者冻结了，导致原路退款银行卡失败，则转入代发，
        /// </summary>
        NOTSURE,
        /// <summary>
        /// 转入代发，退款到银行发现无法退款，银行不支持该笔交易撤销，如：信用卡跨年交易 ，则转入代发，目前是一周后自动更新成退款失败。
        /// </summary>
        CHANGE//PGW新增状态
    }

    /// <summary>
    /// UNKNOWN is not the 0 value; a default-initialized status reads as TRADE_SUCCESS. The last
    /// four members only appear on WeChat.
    /// </summary>
    public enum ZalreNoTradeStatus
    {
        TRADE_SUCCESS,      //支付成功
        TRADE_FAIL,         //支付失败
        WAIT_BUYER_PAY,     //未知
        PROCESSING,         //未知
        UNKNOWN,            //初始化
        TRADE_CLOSED ,      //关闭 天富宝的关闭状态
        NOTPAY,              //未支付 微信专有
        REVOKED,            //已撤销 微信专有
        REFUND,              //转入退款 微信专有
        PAYERROR//支付失败 微信专有
    }

    /// <summary>
    /// Members keep wallet status spellings, so parsing by name relies on them matching exactly.
    /// </summary>
    public enum alipayv2_trade_state
    {
        /// <summary>
        /// 支付成功
        /// </summary>
        TRADE_SUCCESS,
        /// <summary>
        /// 未付款交易超时关
        /// </summary>
        WAIT_BUYER_PAY ,
        /// <summary>
        /// 交易出现异常
        /// </summary>
        TRADE_CLOSED,
        /// <summary>
        /// 不支持退款
        /// </summary>
        TRADE_FINISHED
    }
}
