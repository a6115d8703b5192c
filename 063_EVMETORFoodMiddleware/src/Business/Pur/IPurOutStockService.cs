/*
 * Declares outbound stock vouchers and direct-return orders, all carried in VoucherMasterModel.
 * Two getters build a voucher from a number with an optional priceFlag1, and the list query
 * returns an untyped object. Each add, modify, audit, cancel and batch-audit call carries [Log]
 * and returns a WebResponseModel.
 */
using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.Pur;
using System.Collections.Generic;

namespace EVMETOR.Food.Middleware.Business.Pur
{
    public interface IPurOutStockService
    {
        /// <summary>
        /// 获取出库单数据（根据调拨订货单）,物料价格按优先级获取，生成单据相关的二次验证需使用的价格。
        /// </summary>
        /// <param name="voucherNo"></param>
        /// <param name="priceFlag1"></param>
        /// <returns></returns>
        VoucherMasterModel GetStockMasterData(string voucherNo, string priceFlag1 = "");

        /// <summary>
        /// 获取出库单数据（主界面调用）,物料价格按优先级获取，生成单据相关的二次验证需使用的价格。
        /// </summary>
        /// <param name="voucherNo"></param>
        /// <param name="priceFlag1"></param>
        /// <returns></returns>
        VoucherMasterModel GetVoucherMasterData(string voucherNo, string priceFlag1 = "");


        /// <summary>
        /// Returns object rather than a typed list, so callers must cast to whatever shape the
        /// implementation builds.
        /// </summary>
        object GetMulitiData(WebRequestModel parameters, IList<CondictionRule> rules);

        /// <summary>
        /// 新增出库单数据。
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel AddDataPresent(VoucherMasterModel model);

        /// <summary>
        /// Direct-return orders have their own add, modify, cancel and audit methods that take the
        /// same VoucherMasterModel as the general ones. The model type alone therefore does not
        /// decide the path; the caller picks it by choosing the method.
        /// </summary>
        [Log]
        WebResponseModel AddDirectReturnOrder(VoucherMasterModel model);
        
        /// <summary>
        /// 更新出库单数据。
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel ModifyDataPresent(VoucherMasterModel model);

        [Log]
        WebResponseModel ModifyDirectReturnOrder(VoucherMasterModel model);


        /// <summary>
        /// 出库单单据审核
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel AduitDataPresent(VoucherMasterModel model);
         
        /// <summary>
        /// Cancel exists only for direct-return orders. The general outbound voucher has no cancel
        /// method in this interface.
        /// </summary>
        [Log]
        WebResponseModel CancelDirectReturnOrder(VoucherMasterModel model);

        [Log]
        WebResponseModel AuditDirectReturnOrder(VoucherMasterModel model);

        /// <summary>
        /// 批量审核委托配货退货单
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel BatchAuditPurOutStockSheet(List<VoucherMasterModel> list);

        /// <summary>
        /// Takes branchno and branchtype as strings, the same pair that GetPurOrderDefaultBaseData
        /// takes in IPurOrderService.
        /// </summary>
        WebResponseModel GetPurOutStockDefaultBaseData(string branchno, string branchtype);
    }
}
