/*
 * Declares the inbound document contract over DcenterMasterModel. It has a list query driven by a
 * WebRequestModel and a master lookup driven by condition rules. Its modify, AduitDataPresent and
 * UnAduitDataPresent writes all carry LogAttribute and return WebResponseModel. Unlike
 * IDcenterOutService, it offers no add or abandon.
 */
using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.DistributionCenter;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Business.DistributionCenter
{
    public interface IDcenterInService
    {
        object GetDcenterListData(WebRequestModel request);

        DcenterMasterModel GetDcenterMasterData(IList<CondictionRule> rules);

        [LogAttribute]
        WebResponseModel ModifyDataPresent(DcenterMasterModel model);

        [LogAttribute]
        WebResponseModel AduitDataPresent(DcenterMasterModel model);

        [LogAttribute]
        WebResponseModel UnAduitDataPresent(DcenterMasterModel model);
    }
}
