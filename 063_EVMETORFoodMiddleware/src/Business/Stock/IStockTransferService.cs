using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.BaseData;
using EVMETOR.Food.Middleware.Models.Pur;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Business.Stock
{
    /// <summary>
    /// Service for transfer vouchers. The add, modify, audit and batch-audit members carry the Log
    /// attribute, while the two loaders do not.
    /// </summary>
    public interface IStockTransferService
	{
        /// <summary>
        /// 单条实体加载
        /// </summary>
        /// <param name="voucherNo"></param>
        /// <returns></returns>
        VoucherMasterModel GetVoucherMasterData(string voucherNo);

        /// <summary>
        /// 多条实体加载
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        IList<VoucherMasterModel> GetMulitiData(WebRequestModel parameters, IList<CondictionRule> rules);

        /// <summary>
        /// 新增实体保存
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel AddDataPresent(VoucherMasterModel model);

        /// <summary>
        /// 修改实体保存
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel ModifyDataPresent(VoucherMasterModel model);

        /// <summary>
        /// 审核实体保存
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel AduitDataPresent(VoucherMasterModel model);

        /// <summary>
        /// 批量．审核门店移库单
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel BatchAuditTransferSheet(List<VoucherMasterModel> model);
	}
}
