/*
 * Declares the balance-document service contract. The list and detail queries return untyped
 * objects. GetDcenterBalanceMasterData returns a DcenterBalanceMasterModel, the same type that the
 * add, modify, AduitDataPresent and abandon operations accept, and each of those four answers with
 * a WebResponseModel.
 */
using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.DistributionCenter;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Business.DistributionCenter
{
    public interface IDcenterBalanceService
    {
        object GetDcenterBalanceListData(WebRequestModel request);

        object GetDcenterBalanceDetailListData(IList<CondictionRule> rules);

        DcenterBalanceMasterModel GetDcenterBalanceMasterData(IList<CondictionRule> rules);

        /// <summary>
        /// AddDataPresent is the only write operation in this contract without LogAttribute.
        /// </summary>
        WebResponseModel AddDataPresent(DcenterBalanceMasterModel model);

        [LogAttribute]
        WebResponseModel ModifyDataPresent(DcenterBalanceMasterModel model);

        [LogAttribute]
        WebResponseModel AduitDataPresent(DcenterBalanceMasterModel model);

        [LogAttribute]
        WebResponseModel AbandonDataPresent(DcenterBalanceMasterModel model);
    }
}
