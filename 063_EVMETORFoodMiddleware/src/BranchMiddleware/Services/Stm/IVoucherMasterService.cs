/*
 * Declares the contract for voucher sheets: stock-out sheets with save, approve, unapprove and
 * cancel, then save and query for two more sheet kinds, followed by history, stock-count and
 * last-price lookups. Most lookups return a DataTable, and the others return typed lists or
 * models. Sheet members take the sheet number before the branch.
 */
using System;
using System.Collections.Generic;
using System.Data;
using EVMETOR.Food.Middleware.BranchMiddleware.Models;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Stm;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Stm
{
    /// <summary>
    /// sheetNo comes before brno here, the opposite order from IChainMasterService, and both are
    /// strings, so swapped arguments still compile.
    /// </summary>
    public interface IVoucherMasterService
    {

        IList<VoucherMasterModel> QueryVoucherStockOutSheet(SheetQueryModel queryModel);

        VoucherMasterModel GetVoucherStockOutSheetByNo(string sheetNo, string brno);

        /// <summary>
        /// Same as GetVoucherStockOutSheetByNo but with an extra deptNo filter.
        /// </summary>
        VoucherMasterModel MobileShop_GetVoucherStockOutSheetByNo(string sheetNo, string brno,string deptNo);


        VoucherMasterModel GetVoucherStockInSheetByStockNo(string stockNo, string branchNo);

        /// <summary>
        /// Has the same signature as GetVoucherStockInSheetByStockNo, so only the name picks
        /// between the two.
        /// </summary>
        VoucherMasterModel GetVoucherStockInSheetByStockNo2(string stockNo, string branchNo);

        /// <summary>
        /// Both Save variants take the model by ref, so the caller's reference may be replaced.
        /// </summary>
        bool SaveVoucherStochOutSheet(ref VoucherMasterModel model);

        bool SaveVoucherStochOutSheet2(ref VoucherMasterModel model);

        /// <summary>
        /// Besides the operator and branch, approval takes a ServerAddress string, and failure text
        /// comes back through ref errMsg.
        /// </summary>
        bool ApproveVoucherStockOutSheet(string sheetNo, string operId, string ServerAddress, string brno, ref string errMsg);

        /// <summary>
        /// Unapprove takes no operator id, unlike approve and cancel.
        /// </summary>
        bool UnApproveVoucherStockOutSheet(string sheetNo, string brno, ref string errMsg);

        bool CancelVoucherStockOutSheet(string sheetNo, string operId, string brno, ref string errMsg);

        /// <summary>
        /// Reports state as a string, so callers compare it against text values.
        /// </summary>
        string GetStockInState(string sheetNo, string brNo);

        //盘盈入库 

        bool SaveVoucherEnterStochSheet(ref VoucherMasterModel model);

        /// <summary>
        /// Query members return lists, which may be empty when nothing matches.
        /// </summary>
        IList<VoucherMasterModel> QueryVoucherEnterStockSheet(SheetQueryModel queryModel);



        //退货入库 

        bool SaveVoucherBackStochSheet(ref VoucherMasterModel model);

        IList<VoucherMasterModel> QueryVoucherBackStockSheet(SheetQueryModel queryModel);

        /// <summary>
        /// 查询供应商物料名称所有因子价格的最大值
        /// </summary>
        /// <param name="materialNo"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        DataTable GetMaterialHistory(string materialNo, string branchNo);

        /// <summary>
        /// 查询历史验收
        /// </summary>
        /// <param name="datebegin"></param>
        /// <param name="dateend"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        DataTable GetMaterialHistoryBill(string datebegin, string dateend, string branchNo);

        /// <summary>
        /// 根据物料编码查询供应商中的条目
        /// </summary>
        /// <param name="billno"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        DataTable GetMaterialHistoryBillDetail(string billno, string branchNo);

        /// <summary>
        /// 查询验货历史
        /// </summary>
        /// <param name="dateBegin"></param>
        /// <param name="dateEnd"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        DataTable GetHostoryReceiveBill(string dateBegin, string dateEnd, string branchNo);

        /// <summary>
        /// 查询验货历史单个单据
        /// </summary>
        /// <param name="billno"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        DataTable GetHostoryReceiveBillDetail(string billno, string branchNo);

        /// <summary>
        /// //根据门店（库存)查询数量
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        DataTable GetMaterialNum(string branchNo);


        /// <summary>
        /// 根据门店物料查询最新的价格，包含税率
        /// </summary>
        /// <param name="branchNo"></param>
        DataTable GetStockLastPrice(string branchNo, string Materialno);


        /// <summary>
        /// Takes a single MaterialScope string, while the batch variant below takes an explicit
        /// list of material numbers.
        /// </summary>
        IList<VoucherDetailModel> GetStockLastTaxRate(string MaterialScope, string branchNo);

        IList<VoucherDetailModel> GetStockLastPriceTaxBatch(List<string> materialnoList, string branchNo);

        /// <summary>
        /// 查询盘点回显
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <param name="brno"></param>
        /// <returns></returns>
        VoucherMasterModel GetVoucherEnterStockByNo(string sheetNo, string brno);

        /// <summary>
        /// Has the same parameters as the member of this name in IChainMasterService but returns
        /// VoucherDetailModel. A class implementing both interfaces would need explicit
        /// implementation for at least one, because C# methods cannot differ only by return type.
        /// </summary>
        IList<VoucherDetailModel> GetRecentlySheetDetail(string branchNo, string sheetNo, string type, string deptNO);


        /// <summary>
        /// 查询卖场领用最近的单据日期
        /// </summary>
        /// <param name="branchNO"></param>
        /// <returns></returns>
        SheetQueryModel GetConsumptionTransOutOrderDate(string branchNO);

        /// <summary>
        /// The date range is passed as two DateTime values, so any time-of-day part goes with them.
        /// </summary>
        IList<EVMETOR.Food.Middleware.BranchMiddleware.Models.BaseData.MaterialModel> GetConsumptionTransOutOrderDetail(string branchNO, DateTime beginDate, DateTime endDate);

    }
}
