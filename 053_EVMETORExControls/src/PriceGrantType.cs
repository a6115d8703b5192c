namespace EVMETOR.ExControls
{
    public enum PriceGrantType
    {
        /// <summary>
        /// Zero means no price is granted; the other values count up from 1 in listed order.
        /// </summary>
        None=0,
        /// <summary>
        /// 进价
        /// </summary>
        InPrice,
        /// <summary>
        /// 成本价
        /// </summary>
        CostPrice,
        /// <summary>
        /// 售价
        /// </summary>
        SalePrice,
        /// <summary>
        /// 批发价
        /// </summary>
        WsPrice,
        /// <summary>
        /// 会员价
        /// </summary>
        VipPrice,
        /// <summary>
        /// 折扣价
        /// </summary>
        DcPrice,
    }
}
