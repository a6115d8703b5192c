/*
 * Declares the branch-side contract for chain, transfer, distribution, return, move and
 * price-adjustment sheets. It also covers sub-warehouse (堂口) upkeep and a set of price, quantity
 * and recent-detail lookups. Most sheet kinds share one shape: a query that takes a
 * SheetQueryModel, a lookup by branch and sheet number, a save that takes the model by ref, and
 * approve and cancel calls that return bool and pass a message back through ref errMsg. Most calls
 * take the branch number as a plain string, and GetDifCausRequired takes no argument at all.
 */
using System;
using System.Collections.Generic;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Models.Stm;

namespace EVMETOR.Middleware.Services.Stm
{
    /// <summary>
    /// 连锁配货单相关
    /// </summary>
    public interface IChainMasterService
    {
        /// <summary>
        /// Returns a BillOfLading keyed only by branch number; QueryChainSheet and
        /// QueryTransferSheet return the same type for a filtered query.
        /// </summary>
        BillOfLading GetBillOfLading(string branchNo);

        /// <summary>
        /// Takes the branch number first and the sheet number second, the reverse of
        /// IPdMasterService.GetPdSheetByNo, so check the argument order when calling across
        /// services.
        /// </summary>
        ChainMasterModel GetChainSheetByNo(string branchNo,string sheetNo);

        /// <summary>
        /// 获得智能提单
        /// </summary>
        /// <param name="branchNO"></param>
        /// <param name="l"></param>
        /// <returns></returns>
        IList<ChainDetailModel> GetIntelligenceBill(string branchNO, List<string> l);

        /// <summary>
        /// 获得智能菜品提单
        /// </summary>
        /// <param name="branchNO"></param>
        /// <param name="l"></param>
        /// <returns></returns>
        IList<Models.BaseData.DishModel> GetIntelligenceDishBill(string branchNO, List<string> l);


        /// <summary>
        /// Transfer sheets use SubWarehouseMasterModel rather than ChainMasterModel, so they have
        /// their own save and approve/cancel pair.
        /// </summary>
        SubWarehouseMasterModel GetTransferSheetByNo(string branchNo, string sheetNo);

        /// <summary>
        /// 获取所有的标识销售类堂口
        /// </summary>
        /// <returns></returns>
        IList<SubWarehouseModel> GetAllSubWarehouse(string branchNO);

        /// <summary>
        /// 根据码系和类型获取默认的堂口
        /// </summary>
        /// <returns></returns>
        IList<SubWarehouseModel> GetDefaultWarehouse(string branchNO, string seriesNO, string typeNO);

        /// <summary>
        /// Delete takes the whole model plus the branch, while the existence check below keys on
        /// deptNO alone with the branch.
        /// </summary>
        bool SubWarehouseDelete(SubWarehouseModel d, string branchNO);

        bool SubWarehouseIFExist(string deptNO, string branchNO);

        /// <summary>
        /// Save and update also take userID, which delete does not.
        /// </summary>
        bool SubWarehouseSave(SubWarehouseModel d, string branchNO, string userID);

        /// <summary>
        /// Writes a whole list of default warehouses in one call; GetDefaultWarehouse is the
        /// matching read, filtered by series and type.
        /// </summary>
        bool DefaultWarehouseSave(List<SubWarehouseModel> d, string branchNO, string userID);

        bool SubWarehouseUpdate(SubWarehouseModel d, string branchNO, string userID);

        /// <summary>
        /// The model is passed by ref, so after the call the caller's variable may refer to a
        /// different object than the one passed in; read results from the variable, not from an
        /// older reference.
        /// </summary>
        bool SaveItemRequiredSheet(ref ChainMasterModel model);

        bool SaveTransferSheet(ref SubWarehouseMasterModel model);

        /// <summary>
        /// Chain and transfer queries return a single BillOfLading, while the distribution, return,
        /// move and adjust queries return lists of master models.
        /// </summary>
        BillOfLading QueryChainSheet(SheetQueryModel queryModel);

        BillOfLading QueryTransferSheet(SheetQueryModel queryModel);

        /// <summary>
        /// 检查连锁配货单是否可以审核
        /// </summary>
        string ApproveChainSheetCheck(string branchNo);

        /// <summary>
        /// errMsg is a ref parameter, not out, so the caller must assign it before the call; a
        /// false result is meant to be read together with it.
        /// </summary>
        bool ApproveChainSheet(string branchNo, string sheetNo, string operId, ref string errMsg);

        bool ApproveTransSheet(string branchNo, string sheetNo, string operId, ref string errMsg);

        bool CancelChainSheet(string branchNo, string sheetNo, string operId, ref string errMsg);

        bool CancelTransSheet(string branchNo, string sheetNo, string operId, ref string errMsg);

        /// <summary>
        /// Distribution sheets are queried as a list of ChainMasterModel rather than a
        /// BillOfLading.
        /// </summary>
        IList<ChainMasterModel> QueryDistributionSheets(SheetQueryModel queryModel);

        bool SaveDistributionSheet(ref ChainMasterModel model);

        /// <summary>
        /// Unlike the other approve calls, this one takes the whole model and the operator, with no
        /// separate branch or sheet number arguments.
        /// </summary>
        bool ApproveDistributionSheet(string operId, ChainMasterModel model, ref string errMsg);

        /// <summary>
        /// Returns ReceiptMasterModel items rather than ChainMasterModel, keyed only by branch.
        /// </summary>
        IList<ReceiptMasterModel> QueryDisSheets(string branchNo);

        IList<ChainMasterModel> QueryReturnSheet(SheetQueryModel queryModel);

        ChainMasterModel GetReturnSheetByNo(string branchNo, string sheetNo);

        /// <summary>
        /// 保存退库单单据
        /// </summary>
        /// <param name="model"></param>
        /// <param name="saveOnHead">是否保存到总部；true：是</param>
        /// <returns></returns>
        bool SaveReturnSheet(ref ChainMasterModel model, bool saveOnHead = false);

        bool ApproveReturnSheet(string branchNo, string sheetNo, string operId, ref string errMsg);

        bool CancelReturnSheet(string branchNo, string sheetNo,string operId, ref string errMsg);

        IList<ChainMasterModel> GetVoucherList(string branchNo);

        /// <summary>
        /// type, deptNo and flag are free strings with no values defined by this interface, and
        /// endTime is the only date argument.
        /// </summary>
        decimal GetBranchMateriaNum(string branchNo,string materialNo,string type,string deptNo,string flag,DateTime endTime);

        /// <summary>
        /// GetDistributionPrice2 has exactly the same signature; nothing in this contract tells the
        /// two apart.
        /// </summary>
        decimal GetDistributionPrice(string branchNo,string materialNo);

        decimal GetDistributionPrice2(string branchNo, string materialNo);

        /// <summary>
        /// Besides the int result, three further counts come back through ref parameters, all of
        /// which must be assigned before the call.
        /// </summary>
        int QueryCountReceiptSheets(string branchNo, ref int wsCount, ref int thCount, ref int smCount);

        /// <summary>
        /// The same signature is declared on IVoucherPurMasterService.GetDcmInConsultPrice.
        /// </summary>
        decimal GetDcmInConsultPrice(string inBranch, string materialNo);

        /// <summary>
        /// Takes a list of material numbers and returns MaterialModel entries, not bare prices.
        /// </summary>
        IList<Models.BaseData.MaterialModel> GetReferencePrice(IList<string> materialList, string branchNO);

        /// <summary>
        /// Move sheets follow the same query, save-by-ref, get, cancel and approve shape as return
        /// sheets, including the optional saveOnHead flag on save.
        /// </summary>
        IList<ChainMasterModel> QueryMoveSheet(SheetQueryModel queryModel);

        /// <summary>
        /// 保存移库单
        /// </summary>
        /// <param name="model"></param>
        /// <param name="saveOnHead"></param>
        /// <returns></returns>
        bool SaveMoveSheet(ref ChainMasterModel model, bool saveOnHead = false);

        ChainMasterModel GetMoveSheetByNo(string branchNo, string sheetNo);

        bool CancelMoveSheet(string branchNo, string sheetNo, string operId, ref string errMsg);

        bool ApproveMoveSheet(string branchNo, string sheetNo, string operId, ref string errMsg);

        int QueryCountNewOrders(string branchNo);

        /// <summary>
        /// Plain adjust sheets use ChainMasterModel, while section adjust sheets use
        /// StockPriceAdjustSectionMasterModel with their own save, query, get, approve and cancel
        /// calls.
        /// </summary>
        bool SavePriceAdjustSheet(ref ChainMasterModel model);

        /// <summary>
        /// 保存分段调价单
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        bool SaveStockPriceAdjustSectionSheet(ref StockPriceAdjustSectionMasterModel model);

        /// <summary>
        /// 查询出所有的调价单
        /// </summary>
        /// <param name="_queryModel"></param>
        /// <returns></returns>
        IList<ChainMasterModel> QueryAdjustSheet(SheetQueryModel _queryModel);

        /// <summary>
        /// 查询出所有的分段调价单
        /// </summary>
        /// <param name="_queryModel"></param>
        /// <returns></returns>
        IList<StockPriceAdjustSectionMasterModel> QueryAdjustSectionSheet(SheetQueryModel _queryModel);

        ChainMasterModel GetAdjustSheetByNo(string branchNo, string sheetNo);

        StockPriceAdjustSectionMasterModel GetStockPriceAdjustSectionSheetByNo(string branchNo, string sheetNo);

        bool ApproveAdjustSheet(string branchNo, string sheetNo, string operId, ref string errMsg);

        bool CancelAdjustSheet(string branchNo, string sheetNo,string operId, ref string errMsg);

        /// <summary>
        /// 审核调价单
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool ApproveStockPriceAdjustSectionSheet(string branchNo, string sheetNo, string operId, ref string errMsg);

        /// <summary>
        /// 作废调价单
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool CancelStockPriceAdjustSectionSheet(string branchNo, string sheetNo, string operId, ref string errMsg);


        /// <summary>
        /// 获取待交货金额
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        decimal GetWaitDeliveryMoney(string branchNo);

        /// <summary>
        /// 是否填写总部差异原因
        /// </summary>
        /// <returns></returns>
        bool GetDifCausRequired();

        /// <summary>
        /// Returns an untyped DataTable, so callers read columns by name.
        /// </summary>
        System.Data.DataTable GetReceiveDetail(string branchNo, string sheetNo);


        /// <summary>
        /// 最近进货查询
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="dtStart"></param>
        /// <param name="dtEnd"></param>
        /// <returns></returns>
        IList<ChainMasterModel> GetRecentlyPutIn(string branchNo, DateTime dtStart, DateTime dtEnd);


        /// <summary>
        /// 获取最近单据信息 
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="sheetNo"></param>
        /// <param name="deptNO"></param>
        /// <returns></returns>
        IList<SubWarehouseDetailModel> GetRecentlySheetDetail(string branchNo, string sheetNo,string type, string deptNO);


        /// <summary>
        /// Drops the deptNO argument of GetRecentlySheetDetail; GetRecentlySheetDetail3 has the
        /// same signature as this one.
        /// </summary>
        IList<SubWarehouseDetailModel> GetRecentlySheetDetail2(string branchNo, string sheetNo, string type);

        IList<SubWarehouseDetailModel> GetRecentlySheetDetail3(string branchNo, string sheetNo, string type);
    }
}
