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
        QueryOrder
    }
}
