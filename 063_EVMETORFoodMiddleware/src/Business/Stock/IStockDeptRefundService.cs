/*
 * A department refund voucher contract with the same shape as the receive service. Reads return
 * VoucherMasterModel, and the four logged writes take VoucherMasterProModel.
 */
using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.Pur;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Business.Stock
{
    public interface IStockDeptRefundService
    {
        VoucherMasterModel GetVoucherMasterData(string voucherNo);

        /// <summary>
        /// Filters by the request plus a CondictionRule list and returns typed voucher masters.
        /// </summary>
        IList<VoucherMasterModel> GetMulitiData(WebRequestModel parameters, IList<CondictionRule> rules);

        [Log]
        WebResponseModel AddDataPresent(VoucherMasterProModel model);

        /// <summary>
        /// spPresent is logged like the other writes and shares their VoucherMasterProModel input.
        /// </summary>
        [Log]
        WebResponseModel spPresent(VoucherMasterProModel model);

        [Log]
        WebResponseModel ModifyDataPresent(VoucherMasterProModel model);

        [Log]
        WebResponseModel AduitDataPresent(VoucherMasterProModel model);
    }
}
