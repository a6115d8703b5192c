/*
 * Declares two sheet kinds carried as VoucherPurMasterModel: enter orders and direct return
 * orders. Both follow query by SheetQueryModel, fetch by sheet and branch number, save by ref, and
 * approve or cancel with a ref errMsg; only enter orders also have an unapprove call.
 * GetDcmInConsultPrice and GetSetPurPriceFlag are standalone lookups beside the sheet calls.
 */
using System.Collections.Generic;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Models.Stm;

namespace EVMETOR.Middleware.Services.Stm
{
    /// <summary>
    /// 叫货单
    /// </summary>
    public interface IVoucherPurMasterService
    {
        /// <summary>
        /// 查询所有叫货单
        /// </summary>
        /// <param name="queryModel"></param>
        /// <returns></returns>
        IList<VoucherPurMasterModel> QueryVoucherEnterOrderSheet(SheetQueryModel queryModel);

        /// <summary>
        /// 获取叫货单
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <param name="brno"></param>
        /// <returns></returns>
        VoucherPurMasterModel GetVoucherEnterOrderByNo(string sheetNo, string brno);

        /// <summary>
        /// Takes providerNo as a third key alongside the sheet and branch numbers.
        /// </summary>
        VoucherPurMasterModel GetVoucherEnterOrderByCondition(string sheetNo, string brno, string providerNo);

        /// <summary>
        /// The model is passed by ref, so the caller's variable may refer to another object after
        /// the call.
        /// </summary>
        bool SaveVoucherEnterOrderSheet(ref VoucherPurMasterModel model);
        
        bool ApproveVoucherOrderOutSheet(string sheetNo, string operId,  string brno, ref string errMsg);

        /// <summary>
        /// Unapprove takes no operator id, unlike approve and cancel.
        /// </summary>
        bool UnApproveVoucherOrderOutSheet(string sheetNo, string brno, ref string errMsg);

        bool CancelVoucherOrderOutSheet(string sheetNo, string operId, string brno, ref string errMsg);

        /// <summary>
        /// Same signature as IChainMasterService.GetDcmInConsultPrice.
        /// </summary>
        decimal GetDcmInConsultPrice(string inBranch, string materialNo);

        /// <summary>
        /// 查询所有直接退货单
        /// </summary>
        /// <param name="queryModel"></param>
        /// <returns></returns>
        IList<VoucherPurMasterModel> QueryDirectReturnOrderSheet(SheetQueryModel queryModel);

        VoucherPurMasterModel GetDirectReturnOrderByNo(string sheetNo, string brno);

        /// <summary>
        /// 保存直接退货
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        bool SaveDirectReturnOrderSheet(ref VoucherPurMasterModel model);

        /// <summary>
        /// Direct return approval and cancel mirror the enter-order pair, with no unapprove
        /// counterpart.
        /// </summary>
        bool ApproveDirectReturnOrderSheet(string sheetNo, string operId,  string brno, ref string errMsg);

        bool CancelDirectReturnOrderSheet(string sheetNo, string operId, string brno, ref string errMsg);

        /// <summary>
        /// 是否维护采购价
        /// </summary>
        /// <returns></returns>
        bool GetSetPurPriceFlag();
    }
}
