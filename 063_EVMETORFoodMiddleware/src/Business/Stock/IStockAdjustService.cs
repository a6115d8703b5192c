/*
 * A stock adjustment voucher contract. It offers a lookup by voucher number, a filtered list,
 * logged add, modify and audit writes, default base data per branch, and material reference
 * prices.
 */
using System.Collections.Generic;
using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.Pur;
using EVMETOR.Food.Middleware.Models.BaseData;

namespace EVMETOR.Food.Middleware.Business.Stock
{
    public interface IStockAdjustService
    {
        VoucherMasterModel GetVoucherMasterData(string voucherNo);

        /// <summary>
        /// Returns an untyped object rather than the list of VoucherMasterModel that the department
        /// receive and refund services return.
        /// </summary>
        object GetMulitiData(WebRequestModel parameters, IList<CondictionRule> rules);

        [Log]
        WebResponseModel AddDataPresent(VoucherMasterModel model);

        [Log]
        WebResponseModel ModifyDataPresent(VoucherMasterModel model);

        [Log]
        WebResponseModel AduitDataPresent(VoucherMasterModel model);

        /// <summary>
        /// Default base data is keyed by a branch number string and a branch type string.
        /// </summary>
        WebResponseModel GetStockDefaultBaseData(string branchno, string branchtype);

        /// <summary>
        /// Reference prices are scoped by material scope, dc number, branch and department, all
        /// passed as strings.
        /// </summary>
        IList<MaterialModel> GetStockReferencePrice(string materialScope, string dcno,string branchno,string deptno);
    }
}
