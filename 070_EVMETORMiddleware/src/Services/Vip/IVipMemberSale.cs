/*
 * Declares one query that returns member sale models matching a filter string.
 */
using System.Collections.Generic;
using EVMETOR.Middleware.Models.Vip;
using System.ServiceModel;

namespace EVMETOR.Middleware.Services.Vip
{
    public interface IVipMemberSale
    {
        IList<VipMemberSaleModel> GetAllMemberSale(string filter);
    }
}
