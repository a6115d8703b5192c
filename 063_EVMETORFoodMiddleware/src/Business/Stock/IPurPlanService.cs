/*
 * A purchase plan document contract over StockMasterModel. It offers two list queries filtered by
 * a request plus CondictionRule rules, a lookup by stock number, and add, modify and audit writes
 * marked with the Log attribute.
 */
using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.Pur;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Business.Stock
{
    public interface IPurPlanService
    {
        IList<StockMasterModel> GetMulitiData(WebRequestModel parameters, IList<CondictionRule> rules);
        /// <summary>
        /// Has the same signature as GetMulitiData and is a second variant of the filtered list.
        /// </summary>
        IList<StockMasterModel> GetMulitiData2(WebRequestModel parameters, IList<CondictionRule> rules);
        StockMasterModel GetMaster(string stockNo);

        [Log]
        WebResponseModel AddDataPresent(StockMasterModel model);

        [Log]
        WebResponseModel ModifyDataPresent(StockMasterModel model);

        [Log]
        WebResponseModel AduitDataPresent(StockMasterModel model);

        /// <summary>
        /// Looks up by stockNo like GetMaster, but wraps the result in a WebResponseModel.
        /// </summary>
        WebResponseModel GetResponseMasterData(string stockNo);

        /// <summary>
        /// sp takes a full StockMasterModel and, unlike the three writes above, carries no Log
        /// attribute.
        /// </summary>
        WebResponseModel sp(StockMasterModel model);
    }
}
