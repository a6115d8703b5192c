namespace EVMETOR.FOOD.Base.Model
{
    /// <summary>
    /// 清单方式
    /// </summary>
    public enum DeleteModel
    {
        /// <summary>
        /// 所有清单
        /// </summary>
        All = 0,
        /// <summary>
        /// 已扫描商品
        /// </summary>
        Saleflow,
        /// <summary>
        /// 支付方式明细
        /// </summary>
        Payflow
    }
}
