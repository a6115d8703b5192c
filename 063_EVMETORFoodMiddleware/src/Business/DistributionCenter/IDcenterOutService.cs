/*
 * Declares the outbound document contract over DcenterMasterModel. It pairs master and list
 * queries with five LogAttribute-marked writes: add, modify, AduitDataPresent, UnAduitDataPresent
 * and abandon. It also has a stock price query and an initialisation step.
 */
using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.DistributionCenter;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Business.DistributionCenter
{
    public interface IDcenterOutService
    {
        DcenterMasterModel GetDcenterMasterData(IList<CondictionRule> rules);

        object GetDcenterListData(WebRequestModel request);

        /// <summary>
        /// Takes condition rules and returns an untyped object, so callers must know the concrete
        /// shape the implementation produces.
        /// </summary>
        object GetStockPriceData(IList<CondictionRule> rules);

        [LogAttribute]
        WebResponseModel AddDataPresent(DcenterMasterModel model);

        [LogAttribute]
        WebResponseModel ModifyDataPresent(DcenterMasterModel model);

        [LogAttribute]
        WebResponseModel AduitDataPresent(DcenterMasterModel model);

        [LogAttribute]
        WebResponseModel UnAduitDataPresent(DcenterMasterModel model);

        [LogAttribute]
        WebResponseModel AbandonDataPresent(DcenterMasterModel model);

        /// <summary>
        /// Takes and returns a DcenterMasterModel and, unlike the writes above, carries no
        /// LogAttribute.
        /// </summary>
        DcenterMasterModel InitDcenterMasterData(DcenterMasterModel model);
    }
}
