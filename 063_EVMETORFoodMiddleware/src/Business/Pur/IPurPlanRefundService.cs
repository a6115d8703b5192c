/*
 * Declares purchase refund plan sheets: a filtered list, a lookup by stock number, creation of
 * refund orders from a plan, and cancellation by stock number.
 */
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.Pur;
using System.Collections.Generic;
using EVMETOR.Core.Data;

namespace EVMETOR.Food.Middleware.Business.Pur
{
    public interface IPurPlanRefundService
    {

        /// <summary>
        /// 获取多条采购退货计划单记录
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        IList<StockMasterModel> GetMultiData(WebRequestModel request, IList<CondictionRule> rules);
        StockMasterModel GetStockMasterData(string stockNo);
        /// <summary>
        /// Takes one StockMasterModel rather than a list and carries [Log], whereas
        /// CacnelPlanRefundOrder below has no [Log].
        /// </summary>
        [Log]
        WebResponseModel BatchCreatePurRefundOrder(StockMasterModel model);


        /// <summary>
        /// 采购退货计划单单据取消
        /// </summary>
        /// <param name="stockNo"></param>
        /// <returns></returns>
        WebResponseModel CacnelPlanRefundOrder(string stockNo);
    }
}
