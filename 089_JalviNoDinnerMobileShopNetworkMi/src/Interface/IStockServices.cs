using System;
using System.Collections.Generic;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;

namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface
{
    /// <summary>
    /// Stock sheet operations. Most sheet types follow the pattern save, list, detail, authorize,
    /// cancel. Whether branchNo is required differs from sheet type to sheet type, so check each
    /// signature.
    /// </summary>
    public interface IStockServices : IBaseBusiness
    {
        #region 退货单
        /// <summary>
        /// 查询退货单列表
        /// </summary>
        /// <returns></returns>
        APIResult QueryRefundSheet();
        /// <summary>
        /// 根据单据编号查询退货单
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        APIResult GetRefundSheetInfoByNo(string sheetNo);
        /// <summary>
        /// 保存退货单
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        APIResult SaveRefundSheet(ThMaster data);
        /// <summary>
        /// 审核退货单
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        APIResult AuthRefundSheet(string sheetNo, string operId);
        /// <summary>
        /// 取消审核或退货单
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        APIResult CancelRefundSheet(string sheetNo, string operId);
        #endregion


        /// <summary>
        /// Material numbers are passed as one string, so the caller must build the joined form the
        /// server expects.
        /// </summary>
        APIResult GetDistributionPrice(string materialNos);

        /// <summary>
        /// Takes no arguments; the scope is decided by the implementation.
        /// </summary>
        APIResult GetWarehouseKeeper();

        /// <summary>
        /// Takes no arguments; the scope is decided by the implementation.
        /// </summary>
        APIResult GetReceivedOrderData();

        #region 要货单
        /// <summary>
        /// Requisition sheet save. Unlike the authorize and cancel calls below, it takes no
        /// branchNo or operId parameter; those must travel inside YhMaster if the server needs
        /// them.
        /// </summary>
        APIResult SaveYHsheet(YhMaster data);
        APIResult GetYHsheet();
        APIResult GetYHsheetDetail(string SheetNo);
        /// <summary>
        /// Authorize and cancel take branchNo, sheetNo and operId, in that order. Keep the order
        /// the same when calling, since all three are strings and a swap will still compile.
        /// </summary>
        APIResult AuthYHSheet(string branchNo, string sheetNo, string operId);
        APIResult CancelYHSheet(string branchNo, string sheetNo, string operId);
        /// <summary>
        /// Receiving sheets are listed per branch; the detail call below needs both branchNo and
        /// sheetNo.
        /// </summary>
        APIResult GetSHsheet(string branchNo);
        APIResult GetSHDetail(string branchNo, string sheetNo);
        #endregion

        #region 盘点单
        /// <summary>
        /// Stocktake sheet save. Like the other save calls, the only input is the master object.
        /// </summary>
        APIResult SavePDsheet(PdMaster data);
        APIResult GetPDsheet();
        APIResult GetPDsheetDetail(string SheetNo);
        /// <summary>
        /// 审核单据
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        APIResult AuthPDSheet(string branchNo, string sheetNo, string operId);
        /// <summary>
        /// 审核单据原料
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="deptNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        APIResult AuthPDSheetNew(string branchNo, string sheetNo,string deptNo, string operId);

        /// <summary>
        /// Parameter order is branchNo, sheetNo, operId, matching the other cancel calls in this
        /// interface.
        /// </summary>
        APIResult CancelPDSheet(string branchNo, string sheetNo, string operId);
        #endregion

        #region 盘点表

        /// <summary>
        /// Takes only a department number, unlike most stock queries, which take branchNo.
        /// </summary>
        APIResult ManagerQueryBranchStockSelect(string DeptNo);
        #endregion

        #region 调价单
        /// <summary>
        /// The price-adjust sheet is saved with YhMaster, the same model used by SaveYHsheet, so a
        /// change to that model affects both sheet types.
        /// </summary>
        APIResult SavePriceAdjustSheet(YhMaster data);
        APIResult QueryAdjustSheet(string branchNo);
        APIResult GetAdjustSheetByNo(string branchNo, string sheetNo);
        /// <summary>
        /// Approve and cancel both take branchNo, sheetNo and operId, all strings, so argument
        /// order is not checked by the compiler.
        /// </summary>
        APIResult ApproveAdjustSheet(string branchNo, string sheetNo, string operId);
        APIResult CancelAdjustSheet(string branchNo, string sheetNo, string operId);
        #endregion

        #region 原料库存
        /// <summary>
        /// The only paged stock query here. The filters are strings, so callers pass an empty
        /// string or null where a filter is not wanted, depending on what the implementation
        /// accepts.
        /// </summary>
        APIResult QueryStockSelect(string ItemBigClsNo, string ItemSmallClsNo, string ItemCode, string WarehouseNo, string FilterContent, int PageIndex, int PageSize);
        #endregion

        #region 出库单
        /// <summary>
        /// The parameter names BM and Type are passed straight to the implementation.
        /// </summary>
        APIResult GetCKSheet(string BranchNo, string BM, string Type);
        APIResult GetCKSheetDetail(string SheetNo, string BranchNo, string deptNo);
        APIResult SaveCKSheet(CkMaster data);
        /// <summary>
        /// Authorize takes operId, but UnAuthCKSheet below does not, so un-authorizing carries no
        /// operator.
        /// </summary>
        APIResult AuthCKSheet(string branchNo, string sheetNo, string operId);
        /// <summary>
        /// 取消审核
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        APIResult UnAuthCKSheet(string branchNo, string sheetNo);

        /// <summary>
        /// Cancel differs from UnAuthCKSheet by also taking operId.
        /// </summary>
        APIResult CancelCKSheet(string branchNo, string sheetNo, string operId);
        #endregion

        /// <summary>
        /// Checklist query, scoped per branch.
        /// </summary>
        APIResult GetCheckList(string branchNo);

        #region 入库单
        /// <summary>
        /// The spelling GeRKSheet is part of the contract; renaming it breaks every implementer and
        /// caller.
        /// </summary>
        APIResult GeRKSheet(string BranchNo);
        /// <summary>
        /// 根据单号获取单据详情
        /// </summary>
        /// <param name="SheetNo"></param>
        /// <param name="BranchNo"></param>
        /// <returns></returns>
        APIResult GetRKSheetDetail(string SheetNo, string BranchNo, string isRefreshPrice);
        /// <summary>
        /// Goods-received sheet save; the master object is the only input.
        /// </summary>
        APIResult SaveRKSheet(RkMaster data);
        /// <summary>
        /// 审核单据
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        APIResult AuthRKSheet(string branchNo, string sheetNo, string operId);
        /// <summary>
        /// 取消单据
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        APIResult CancelRKSheet(string branchNo, string sheetNo, string operId);
        #endregion
        #region 损耗单

        /// <summary>
        /// Loss sheet save; the authorize and cancel calls below follow the branchNo, sheetNo,
        /// operId order.
        /// </summary>
        APIResult SaveShSheet(ShMaster data);

        /// <summary>
        ///  审核单据
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        APIResult AuthShSheet(string branchNo, string sheetNo, string operId);

        /// <summary>
        ///  取消单据
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        APIResult CancelShSheet(string branchNo, string sheetNo, string operId);
        #endregion

        /// <summary>
        /// Takes a list of dishes and queries the matching materials in a single call.
        /// </summary>
        APIResult GetItemSelectedMaterial(List<PosDishModel> dishModels);

        #region 供应商直拨单
        /// <summary>
        /// Takes no arguments; the scope is decided by the implementation.
        /// </summary>
        APIResult GetServiceProviderList();

        /// <summary>
        /// 供应商直拨单 列表
        /// </summary>
        /// <returns></returns>
        APIResult GetDirectStockSheet();

        /// <summary>
        /// 供应商直拨单 详情
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <param name="providerNo"></param>
        /// <returns></returns>
        APIResult GetDirectStockSheetDetail(string sheetNo, string providerNo);

        /// <summary>
        /// 供应商直拨单 保存
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        APIResult SaveDirectStockSheet(DirectMaster data);

        /// <summary>
        /// 供应商直拨单 审核
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        APIResult AuthDirectStockSheet(string sheetNo, string operId);

        /// <summary>
        /// 取消审核
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        APIResult CancelDirectStockSheet(string sheetNo, string operId);
        #endregion

        #region 商品采购单
        /// <summary>
        /// 商品采购单列表
        /// </summary>
        /// <returns></returns>
        APIResult GetStockPurchaseSheet();

        /// <summary>
        /// 商品采购单详情
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        APIResult GetStockPurchaseSheetDetail(string sheetNo, string isRefreshPrice);

        /// <summary>
        /// 商品采购单 提交
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        APIResult SaveStockPurchaseSheet(PurchaseMaster data);

        /// <summary>
        /// 商品采购单 审核
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        APIResult AuthStockPurchaseSheet(string sheetNo, string operId);

        /// <summary>
        /// 商品采购单 取消
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        APIResult CancelStockPurchaseSheet(string sheetNo, string operId);
        #endregion
    }
}
