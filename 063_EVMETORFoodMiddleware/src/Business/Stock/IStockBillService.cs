using EVMETOR.Food.Middleware.Models;

namespace EVMETOR.Food.Middleware.Business.Stock
{
    /// <summary>
    /// 进销存查询服务
    /// </summary>
    public interface IStockBillService
    {
        /// <summary>
        /// 出库单查询
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        object GetList(WebRequestModel request);

        /// <summary>
        /// 挂账单查询
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        object GetListPick(WebRequestModel request);
    }
}
