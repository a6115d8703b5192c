using System.Collections.Generic;
using EVMETOR.Core.Mapping;
using EVMETOR.Core.Encryption;
using EVMETOR.Middleware.Models.Vip;
using System.ServiceModel;
using EVMETOR.WCF.Core.SISSDBWcfServices;
using EVMETOR.WCF.Core;
using EVMETOR.Middleware.BLL.Vip;

namespace EVMETOR.Middleware.Services.Vip
{
    /// <summary>
    /// Member sale record contract.
    /// </summary>
    public interface IVipMemberSale
    {
        /// <summary>
        /// Returns sale records that match the raw filter string.
        /// </summary>
        IList<VipMemberSaleModel> GetAllMemberSale(string filter);
    }
}
