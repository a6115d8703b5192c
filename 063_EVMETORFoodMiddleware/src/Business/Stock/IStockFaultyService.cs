/*
 * A faulty stock voucher contract with a lookup by voucher number, a list filtered by request and
 * CondictionRule rules, and logged add, modify and audit writes. Those writes take plain
 * VoucherMasterModel rather than the Pro variant.
 */
using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.Pur;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Business.Stock
{
    public interface IStockFaultyService
    {
        VoucherMasterModel GetVoucherMasterData(string voucherNo);

        IList<VoucherMasterModel> GetMulitiData(WebRequestModel parameters, IList<CondictionRule> rules);

        [Log]
        WebResponseModel AddDataPresent(VoucherMasterModel model);

        [Log]
        WebResponseModel ModifyDataPresent(VoucherMasterModel model);

        [Log]
        WebResponseModel AduitDataPresent(VoucherMasterModel model);
    }
}
