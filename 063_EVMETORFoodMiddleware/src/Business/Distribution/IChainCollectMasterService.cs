/*
 * Declares one list query that reads a WebRequestModel and returns ChainCollectMasterModel rows as
 * an IList.
 */
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.Distribution;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Business.Distribution
{
    public interface IChainCollectMasterService
    {
        IList<ChainCollectMasterModel> FindList(WebRequestModel requestParameter);
    }
}
