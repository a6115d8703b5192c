/*
 * Declares the contract for purchase sheets: a receipt set and a direct-return set, each with
 * query, fetch, save by ref and cancel. The receipt set also has approve and unapprove, and the
 * return set has approve only. It adds a reference-price lookup and a flag read from settings.
 */
using System.Collections.Generic;
using EVMETOR.Food.Middleware.BranchMiddleware.Models;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Stm;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Stm
{
    /// <summary>
    /// GetDcmInConsultPrice has the same signature as in IChainMasterService, so a class
    /// implementing both interfaces can satisfy both with one public method.
    /// </summary>
    public interface IVoucherPurMasterService
    {
        /// <summary>
        /// 采购入库进货单查询
        /// </summary>
        /// <param name="queryModel"></param>
        /// <returns></returns>
        IList<VoucherPurMasterModel> QueryVoucherEnterOrderSheet(SheetQueryModel queryModel);

        VoucherPurMasterModel GetVoucherEnterOrderByNo(string sheetNo, string brno);

        /// <summary>
        /// Narrows the fetch by providerNo on top of sheet and branch.
        /// </summary>
        VoucherPurMasterModel GetVoucherEnterOrderByCondition(string sheetNo, string brno,string providerNo);

        /// <summary>
        /// The ref model lets the implementation hand a different instance back to the caller.
        /// </summary>
        bool SaveVoucherEnterOrderSheet(ref VoucherPurMasterModel model);

        bool ApproveVoucherOrderOutSheet(string sheetNo, string operId, string brno, ref string errMsg);

        /// <summary>
        /// Unapprove takes no operator id, unlike approve and cancel.
        /// </summary>
        bool UnApproveVoucherOrderOutSheet(string sheetNo, string brno, ref string errMsg);

        bool CancelVoucherOrderOutSheet(string sheetNo, string operId, string brno, ref string errMsg);

        /// <summary>
        /// 获取门店参考价：门店采购订单审核取价（配送或直配采购订单）web+APP（传递订货管理的门店）
        /// lc门店收货取门店库存的高移平价+DC出入库取经价的加权价。获取DC出入库价格，传递DC的编码（DC自己的配送或直配采购订单）
        /// </summary>
        /// <param name="inBranch"></param>
        /// <param name="materialNo"></param>
        decimal GetDcmInConsultPrice(string inBranch, string materialNo);

        /// <summary>
        /// 采购入库直配退货查询
        /// </summary>
        /// <param name="queryModel"></param>
        /// <returns></returns>
        IList<VoucherPurMasterModel> QueryDirectReturnOrderSheet(SheetQueryModel queryModel);

        VoucherPurMasterModel GetDirectReturnOrderByNo(string sheetNo, string brno);

        /// <summary>
        /// Saves through ref, like the receipt save, and its approve and cancel members below
        /// return failure text in ref errMsg.
        /// </summary>
        bool SaveDirectReturnOrderSheet(ref VoucherPurMasterModel model);

        bool ApproveDirectReturnOrderSheet(string sheetNo, string operId, string brno, ref string errMsg);

        bool CancelDirectReturnOrderSheet(string sheetNo, string operId, string brno, ref string errMsg);
        /// <summary>
        /// 查询系统设置，是否设置保本价
        /// </summary>
        /// <returns></returns>
        bool GetSetPurPriceFlag();


    }
}
