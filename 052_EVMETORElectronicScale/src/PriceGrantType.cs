namespace EVMETOR.ElectronicScale
{
    /// <summary>
    /// 价格权限的类型
    /// </summary>
    public enum PriceGrantType
    {
        /// <summary>
        /// None is 0, the value an unset field of this type holds.
        /// </summary>
        None,        //空的类型
        InPrice,     //进价权限
        CostPrice,   //系统成本价
        SalePrice,   //零价权限
        WsPrice,     //批发权限
        VipPrice,    //会员权限
        DcPrice,     //促销允许
    }
}
