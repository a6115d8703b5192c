namespace RenmeTo {
    /// <summary>
    /// Values are implicit and ordinal; insert new members at the end if numbers are persisted or
    /// compared.
    /// </summary>
    public enum MyTradeType
    {
        pay,
        refund,
        payquery,    
        precreate,
        auth_code_to_openid,
        payment,
        testbeforepay,
    }

    /// <summary>
    /// 支付通道
    /// </summary>
    public enum ZalreNoChannel
    {
        /// <summary>
        /// IPS
        /// </summary>
        IPS,
        /// <summary>
        /// 威富通
        /// </summary>
        SWIFTPASS,
        /// <summary>
        /// 富有
        /// </summary>
        FUIOU
    }

    /// <summary>
    /// Common is the default value (0) for an unassigned field.
    /// </summary>
    public enum PayClientOperType
    {
        /// <summary>
        /// 普通操作
        /// </summary>
        Common,
        /// <summary>
        /// 查询订单
        /// </summary>
        QueryOrder,
        /// <summary>
        /// 手工核销（查询订单后核销）
        /// </summary>
        HeXiao = QueryOrder
    }

    /// <summary>
    /// 支付客户端的接口方式：被扫（收银台扫顾客付款码）即客户端的普通操作。
    /// </summary>
    public static class CliIntfType
    {
        public const PayClientOperType PASSIVESCAN = PayClientOperType.Common;
    }
}
