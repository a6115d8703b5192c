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
        Payflow,

        // 前台其他写法：付款窗口关闭只清付款明细，其他（整单取消、挂单、打印、保存后）清全部
        Window = Payflow,
        所有 = All,
        Sale = All,
        Sales = All,
        FlowNo = All,
        DeleteByFlowNo = All
    }
}
