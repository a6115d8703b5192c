/*
 * Declares stock and purchasing operations of a socket service, each returning an APIResult,
 * grouped by sheet kind. The kinds are refund sheets built from ThMaster, YH, PD, CK, RK and SH
 * sheets, price adjustment sheets, direct stock sheets and stock purchase sheets. Most kinds
 * follow one pattern: a list call, a detail call by sheet number, a save from a master model, then
 * auth and cancel calls. Some of these calls take a branch number and others do not, so each
 * signature must be followed. A few lookups, such as warehouse keepers, service providers,
 * distribution prices and stock selection, fall outside that pattern.
 */
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;
using JalviNo.SocketBase;
using System;
using System.Collections.Generic;

namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.SocketInterface
{
    public interface IStock : ISocketServiceBase
    {
        /// <summary>
        /// The refund sheet list takes no arguments, its detail is fetched by sheetNo alone, and
        /// its auth and cancel calls take no branchNo.
        /// </summary>
        APIResult QueryRefundSheet();
        APIResult GetRefundSheetInfoByNo(string sheetNo);
        APIResult SaveRefundSheet(JalviNo.Dinner.MobileShop.NetworkMiddleware.Model.ThMaster data);
        APIResult AuthRefundSheet(string sheetNo, string operId);
        APIResult CancelRefundSheet(string sheetNo, string operId);
        /// <summary>
        /// materialNos is one string rather than a list.
        /// </summary>
        APIResult GetDistributionPrice(string materialNos);
        APIResult GetWarehouseKeeper();
        APIResult GetReceivedOrderData();
        APIResult SaveYHsheet(YhMaster data);
        APIResult GetYHsheet();
        APIResult GetYHsheetDetail(string SheetNo);
        /// <summary>
        /// YH auth and cancel need branchNo, although GetYHsheet and GetYHsheetDetail take none.
        /// </summary>
        APIResult AuthYHSheet(string branchNo, string sheetNo, string operId);
        APIResult CancelYHSheet(string branchNo, string sheetNo, string operId);
        APIResult GetSHsheet(string branchNo);
        APIResult GetSHDetail(string branchNo, string sheetNo);
        APIResult SavePDsheet(PdMaster data);
        APIResult GetPDsheet();
        APIResult GetPDsheetDetail(string SheetNo);
        APIResult AuthPDSheet(string branchNo, string sheetNo, string operId);
        /// <summary>
        /// AuthPDSheetNew takes AuthPDSheet's arguments plus a deptNo between sheetNo and operId.
        /// </summary>
        APIResult AuthPDSheetNew(string branchNo, string sheetNo, string deptNo, string operId);
        APIResult CancelPDSheet(string branchNo, string sheetNo, string operId);
        APIResult ManagerQueryBranchStockSelect(string DeptNo);
        /// <summary>
        /// Price adjustment sheets are saved with the same YhMaster type as SaveYHsheet, so the
        /// model type alone does not show which of the two calls a sheet belongs to.
        /// </summary>
        APIResult SavePriceAdjustSheet(YhMaster data);
        APIResult QueryAdjustSheet(string branchNo);
        APIResult GetAdjustSheetByNo(string branchNo, string sheetNo);
        APIResult ApproveAdjustSheet(string branchNo, string sheetNo, string operId);
        APIResult CancelAdjustSheet(string branchNo, string sheetNo, string operId);
        /// <summary>
        /// All filters are strings, and paging is set by the caller through both PageIndex and
        /// PageSize.
        /// </summary>
        APIResult QueryStockSelect(string ItemBigClsNo, string ItemSmallClsNo, string ItemCode, string WarehouseNo,
                string FilterContent, int PageIndex, int PageSize);
        /// <summary>
        /// The CK list takes BranchNo, BM and Type strings, and its detail call adds deptNo
        /// alongside SheetNo and BranchNo.
        /// </summary>
        APIResult GetCKSheet(string BranchNo, string BM, string Type);
        APIResult GetCKSheetDetail(string SheetNo, string BranchNo, string deptNo);
        APIResult SaveCKSheet(JalviNo.Dinner.MobileShop.NetworkMiddleware.Model.CkMaster data);
        APIResult AuthCKSheet(string branchNo, string sheetNo, string operId);
        /// <summary>
        /// UnAuthCKSheet takes no operId, unlike AuthCKSheet and CancelCKSheet.
        /// </summary>
        APIResult UnAuthCKSheet(string branchNo, string sheetNo);
        APIResult CancelCKSheet(string branchNo, string sheetNo, string operId);
        APIResult GetCheckList(string branchNo);
        APIResult GeRKSheet(string BranchNo);
        /// <summary>
        /// isRefreshPrice is passed as a string here and in GetStockPurchaseSheetDetail, not as a
        /// bool.
        /// </summary>
        APIResult GetRKSheetDetail(string SheetNo, string BranchNo, string isRefreshPrice);
        APIResult SaveRKSheet(JalviNo.Dinner.MobileShop.NetworkMiddleware.Model.RkMaster data);
        APIResult AuthRKSheet(string branchNo, string sheetNo, string operId);
        APIResult CancelRKSheet(string branchNo, string sheetNo, string operId);
        APIResult SaveShSheet(JalviNo.Dinner.MobileShop.NetworkMiddleware.Model.ShMaster data);
        APIResult AuthShSheet(string branchNo, string sheetNo, string operId);
        APIResult CancelShSheet(string branchNo, string sheetNo, string operId);
        APIResult GetItemSelectedMaterial(List<PosDishModel> dishModels);
        APIResult GetServiceProviderList();
        APIResult GetDirectStockSheet();
        /// <summary>
        /// Direct stock detail is keyed by both sheetNo and providerNo, while its auth and cancel
        /// calls need only sheetNo and operId.
        /// </summary>
        APIResult GetDirectStockSheetDetail(string sheetNo, string providerNo);
        APIResult SaveDirectStockSheet(JalviNo.Dinner.MobileShop.NetworkMiddleware.Model.DirectMaster data);
        APIResult AuthDirectStockSheet(string sheetNo, string operId);
        APIResult CancelDirectStockSheet(string sheetNo, string operId);
        /// <summary>
        /// None of the stock purchase calls take a branchNo.
        /// </summary>
        APIResult GetStockPurchaseSheet();
        APIResult GetStockPurchaseSheetDetail(string sheetNo, string isRefreshPrice);
        APIResult SaveStockPurchaseSheet(JalviNo.Dinner.MobileShop.NetworkMiddleware.Model.PurchaseMaster data);
        APIResult AuthStockPurchaseSheet(string sheetNo, string operId);
        APIResult CancelStockPurchaseSheet(string sheetNo, string operId);
    }
}
