using EVMETOR.Food.Middleware.Models;


namespace EVMETOR.Food.Middleware.Models.BaseData
{
    /// <summary>
    /// No explicit values, so the members number from 0 in this order and inserting one shifts
    /// those after it.
    /// </summary>
    public enum ChainMasterPage
    {
        /// <summary>
        /// 退单出库
        /// </summary>
        Refunds,
        /// <summary>
        /// 退单请求
        /// </summary>
        RefundsPlan,
        /// <summary>
        /// 入库退单
        /// </summary>
        RefundsWarehouse,

    }
}
