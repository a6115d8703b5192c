/*
 * Stock warning contract with two request-driven calls: one returns warning detail as an untyped
 * object, the other returns a StockMasterModel built from the request.
 */
using Newtonsoft.Json;
using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.Pur;
using System.Data.Common;

namespace EVMETOR.Food.Middleware.Business.Stock
{
    public interface IStockWarningService
    {
        /// <summary>
        /// 查询库存预警明细
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        object QueryStockWarningDetail(WebRequestModel request);

        /// <summary>
        /// 根据warningNo创建采购申请单
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        StockMasterModel TranApplyBill(WebRequestModel parameter);
    }
}
