/*
 * Declares requisition sheets and the related enter-stock and back-stock sheets, all carried as
 * VoucherMasterModel, plus material history and last-price lookups. Requisition sheets go through
 * query, get by number, save by ref, approve, unapprove and cancel, with failures returned through
 * ref errMsg. The history calls return DataTable results keyed by branch together with a material
 * number, a bill number or a date range.
 */
using System;
using System.Collections.Generic;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Models.Stm;
using System.Data;

namespace EVMETOR.Middleware.Services.Stm
{
    /// <summary>
    /// 领用单
    /// </summary>
    public interface IVoucherMasterService
    {
        /// <summary>
        /// 
        /// </summary>
        /// <param name="queryModel"></param>
        /// <returns></returns>
        IList<VoucherMasterModel> QueryVoucherStockOutSheet(SheetQueryModel queryModel);

        /// <summary>
        /// Sheet number first, then branch; the MobileShop_ variant below adds a deptNo argument.
        /// </summary>
        VoucherMasterModel GetVoucherStockOutSheetByNo(string sheetNo, string brno);

        /// <summary>
        /// 根据营业部No获取
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <param name="brno"></param>
        /// <returns></returns>
        VoucherMasterModel MobileShop_GetVoucherStockOutSheetByNo(string sheetNo, string brno, string deptNo);

        /// <summary>
        /// Looks up by stock number rather than sheet number; the 2 variant has the same signature.
        /// </summary>
        VoucherMasterModel GetVoucherStockInSheetByStockNo(string stockNo,string branchNo);

        VoucherMasterModel GetVoucherStockInSheetByStockNo2(string stockNo, string branchNo);

        /// <summary>
        /// 保存领用单
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        bool SaveVoucherStochOutSheet(ref VoucherMasterModel model);
        
        /// <summary>
        /// 保存领用总部单据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        bool SaveVoucherStochOutSheet2(ref VoucherMasterModel model); 
        
        /// <summary>
        /// Approval takes a ServerAddress string besides the operator, while unapprove takes
        /// neither.
        /// </summary>
        bool ApproveVoucherStockOutSheet(string sheetNo, string operId, string ServerAddress,string brno, ref string errMsg);

        bool UnApproveVoucherStockOutSheet(string sheetNo, string brno, ref string errMsg);

        bool CancelVoucherStockOutSheet(string sheetNo, string operId, string brno, ref string errMsg);

        /// <summary>
        /// Returns the state of one sheet in one branch as a plain string.
        /// </summary>
        string GetStockInState(string sheetNo, string brNo);

        /// <summary>
        /// 保存叫货单
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        bool SaveVoucherEnterStochSheet(ref VoucherMasterModel model);

        IList<VoucherMasterModel> QueryVoucherEnterStockSheet(SheetQueryModel queryModel);

        /// <summary>
        /// 保存退货入库单
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        bool SaveVoucherBackStochSheet(ref VoucherMasterModel model);

        IList<VoucherMasterModel> QueryVoucherBackStockSheet(SheetQueryModel queryModel);

        /// <summary>
        /// Results are DataTables whose columns this contract does not fix.
        /// </summary>
        DataTable GetMaterialHistory(string materialNo,string branchNo);

        /// <summary>
        /// Date bounds here are strings, not DateTime, so the caller supplies them already
        /// formatted.
        /// </summary>
        DataTable GetMaterialHistoryBill(string datebegin,string dateend,string branchNo);

        DataTable GetMaterialHistoryBillDetail(string billno,string branchNo);

        DataTable GetHostoryReceiveBill(string dateBegin,string dateEnd,string branchNo);

        DataTable GetHostoryReceiveBillDetail(string billno,string branchNo);

        DataTable GetMaterialNum(string branchNo);

        DataTable GetStockLastPrice(string branchNo, string Materialno);

        /// <summary>
        /// MaterialScope is one string, while GetStockLastPriceTaxBatch takes an explicit list of
        /// material numbers.
        /// </summary>
        IList<VoucherDetailModel> GetStockLastTaxRate(string MaterialScope, string branchNo);//获取上一次档口价格

        IList<VoucherDetailModel> GetStockLastPriceTaxBatch(List<string> materialnoList, string branchNo);

        VoucherMasterModel GetVoucherEnterStockByNo(string sheetNo, string brno);

        /// <summary>
        /// 获取最近单据信息 
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="deptNO"></param>
        /// <returns></returns>
        IList<VoucherDetailModel> GetRecentlySheetDetail(string branchNo, string sheetNo, string type, string deptNO);

        /// <summary>
        /// 获取原料配送单日期列表
        /// </summary>
        /// <param name="branchNO"></param>
        /// <returns></returns>
        SheetQueryModel GetConsumptionTransOutOrderDate(string branchNO);

        /// <summary>
        /// Unlike the string-dated history calls, the bounds here are DateTime values.
        /// </summary>
        IList<Models.BaseData.MaterialModel> GetConsumptionTransOutOrderDetail(string branchNO, DateTime beginDate, DateTime endDate);
    }
}
