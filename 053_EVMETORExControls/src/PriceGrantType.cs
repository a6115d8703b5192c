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

        // 线A（烘焙）的权限写法：PriceRight 的第0位管进价/成本，第1位售价，第2位批发价，第3位会员价
        /// <summary>进价（PriceRight 第0位）</summary>
        A1 = InPrice,
        /// <summary>成本价（PriceRight 第0位）</summary>
        A2 = CostPrice,
        /// <summary>售价（PriceRight 第1位）</summary>
        B = SalePrice,
        /// <summary>批发价（PriceRight 第2位）</summary>
        C = WsPrice,
        /// <summary>会员价（PriceRight 第3位）</summary>
        D = VipPrice,
        /// <summary>进价</summary>
        Purprice = InPrice,
        // 报表打印按 PriceRight 的同一位判断：Amount1/Amount2 第0位，Price 第1位，Discount 第2位，DiscAmount 第3位
        Amount1 = InPrice,
        Amount2 = CostPrice,
        Price = SalePrice,
        Discount = WsPrice,
        DiscAmount = VipPrice,
        // 选商品窗体的中文写法
        进销 = InPrice,
        成本 = CostPrice,
        零售 = SalePrice,
        批发 = WsPrice,
        会员 = VipPrice,
        补货 = DcPrice,
        未授权 = None,
        // 不受价格权限控制的列
        NoShowNoGrant = None,
    }
}
