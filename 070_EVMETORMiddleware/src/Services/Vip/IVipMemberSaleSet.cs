/*
 * Declares one query that returns member sale set models matching a filter string.
 */
using System.Collections.Generic;
using EVMETOR.Middleware.Models.Vip;
using System.ServiceModel;

namespace EVMETOR.Middleware.Services.Vip
{
    public interface IVipMemberSaleSet
    {
        IList<VipMemberSaleSetModel> GetAllMemberSaleSet(string filter);
    }
}
