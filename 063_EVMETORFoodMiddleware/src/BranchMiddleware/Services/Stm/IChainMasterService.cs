/*
 * Declares the branch contract for inter-store sheets: chain, transfer, distribution, return, move
 * and price-adjust sheets, along with sub-warehouse upkeep and price and stock lookups. Most sheet
 * kinds follow the same set of Query, GetByNo, Save, Approve and Cancel members, keyed by a branch
 * number and a sheet number. Save members take the model by ref, and Approve and Cancel members
 * return a bool with failure text in a ref string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using EVMETOR.Food.Middleware.BranchMiddleware.Models;
using EVMETOR.Food.Middleware.BranchMiddleware.Models.Stm;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Stm
{
    /// <summary>
    /// Most members take the branch number as an argument, so the branch is chosen on each call and
    /// is not fixed by the interface.
    /// </summary>
    public interface IChainMasterService
    {
        BillOfLading GetBillOfLading(string branchNo);

        ChainMasterModel GetChainSheetByNo(string branchNo, string sheetNo);

        IList<ChainDetailModel> GetIntelligenceBill(string branchNO, List<string> l);

        /// <summary>
        /// Takes the same inputs as GetIntelligenceBill but returns the BaseData DishModel, written
        /// with its full namespace instead of a using directive.
        /// </summary>
        IList<EVMETOR.Food.Middleware.BranchMiddleware.Models.BaseData.DishModel> GetIntelligenceDishBill(string branchNO, List<string> l);
        SubWarehouseMasterModel GetTransferSheetByNo(string branchNo, string sheetNo);

        IList<SubWarehouseModel> GetAllSubWarehouse(string branchNO);

        IList<SubWarehouseModel> GetDefaultWarehouse(string branchNO, string seriesNO, string typeNO);

        /// <summary>
        /// Because message is an out parameter, an implementation must assign it on every return
        /// path, success included. The Log attribute is only metadata and takes effect only where
        /// something reads it.
        /// </summary>
        [Log]
        bool SubWarehouseDelete(SubWarehouseModel d, string branchNO, out string message);

        /// <summary>
        /// Arguments run deptNO then branchNO, the reverse of the branch-first order used
        /// elsewhere, and both are strings, so swapped positional arguments still compile.
        /// </summary>
        bool SubWarehouseIFExist(string deptNO, string branchNO);

        [Log]
        bool SubWarehouseSave(SubWarehouseModel d, string branchNO, string userID);

        /// <summary>
        /// Saves a whole list at once and, unlike SubWarehouseSave and SubWarehouseUpdate, carries
        /// no Log attribute.
        /// </summary>
        bool DefaultWarehouseSave(List<SubWarehouseModel> d, string branchNO, string userID);
        [Log]
        bool SubWarehouseUpdate(SubWarehouseModel d, string branchNO, string userID);
        
        /// <summary>
        /// With ref, the implementation may replace the caller's instance, so the caller must pass
        /// an assignable variable and not a property.
        /// </summary>
        bool SaveItemRequiredSheet(ref ChainMasterModel model);

       


        bool SaveTransferSheet(ref SubWarehouseMasterModel model);
        /// <summary>
        /// QueryChainSheet and QueryTransferSheet return one BillOfLading, while the later Query
        /// members return lists of ChainMasterModel.
        /// </summary>
        BillOfLading QueryChainSheet(SheetQueryModel queryModel);

        BillOfLading QueryTransferSheet(SheetQueryModel queryModel);

       
        /// <summary>
        /// Returns a string and takes no sheet number, so its answer applies to the branch as a
        /// whole and not to one sheet.
        /// </summary>
        string ApproveChainSheetCheck(string branchNo);
        /// <summary>
        /// errMsg is ref and not out, so the caller must initialise it before the call, and it may
        /// come back unchanged on success.
        /// </summary>
        bool ApproveChainSheet(string branchNo, string sheetNo, string operId, ref string errMsg);

        bool ApproveTransSheet(string branchNo, string sheetNo, string operId, ref string errMsg);

        bool CancelChainSheet(string branchNo, string sheetNo, string operId, ref string errMsg);

        bool CancelTransSheet(string branchNo, string sheetNo, string operId, ref string errMsg);

        IList<ChainMasterModel> QueryDistributionSheets(SheetQueryModel queryModel);

        bool SaveDistributionSheet(ref ChainMasterModel model);

        /// <summary>
        /// Unlike the other Approve members, this one takes operId first and a whole model instead
        /// of branch and sheet numbers.
        /// </summary>
        bool ApproveDistributionSheet(string operId,ChainMasterModel model, ref string errMsg);

        //获得配送收货sheet
        IList<ReceiptMasterModel> QueryDisSheets(string branchNo);

        IList<ChainMasterModel> QueryReturnSheet(SheetQueryModel queryModel);
        ChainMasterModel GetReturnSheetByNo(string branchNo, string sheetNo);

        /// <summary>
        /// Callers that omit saveOnHead get false. C# bakes default values into each call site, so
        /// changing the default needs callers to be recompiled.
        /// </summary>
        bool SaveReturnSheet(ref ChainMasterModel model, bool saveOnHead = false);

        bool ApproveReturnSheet(string branchNo, string sheetNo, string operId, ref string errMsg);

        bool CancelReturnSheet(string branchNo, string sheetNo, string operId, ref string errMsg);

        IList<ChainMasterModel> GetVoucherList(string branchNo);

        IList<ChainMasterModel> GetVoucherListByWeb(string branchNo, DateTime beginDate, DateTime endDate);


        /// <summary>
        /// Five string filters come before the end time, so only their position tells them apart.
        /// </summary>
        decimal GetBranchMateriaNum(string branchNo, string materialNo, string type, string deptNo, string flag, DateTime endTime);

        decimal GetDistributionPrice(string branchNo, string materialNo);

        /// <summary>
        /// Has exactly the same signature as GetDistributionPrice, so only the member name picks
        /// between the two.
        /// </summary>
        decimal GetDistributionPrice2(string branchNo, string materialNo);

        /// <summary>
        /// Returns one count and fills three more through ref, and each of those must be
        /// initialised by the caller.
        /// </summary>
        int QueryCountReceiptSheets(string branchNo, ref int wsCount, ref int thCount, ref int smCount);
        /// <summary>
        /// 获取门店参考价：门店采购订单审核取价（配送或直配采购订单）web+APP（传递订货管理的门店）
        /// lc门店收货取门店库存的高移平价+DC出入库取经价的加权价。获取DC出入库价格，传递DC的编码（DC自己的配送或直配采购订单）
        /// </summary>
        /// <param name="inBranch"></param>
        /// <param name="materialNo"></param>
        decimal GetDcmInConsultPrice(string inBranch, string materialNo);

        IList<EVMETOR.Food.Middleware.BranchMiddleware.Models.BaseData.MaterialModel> GetReferencePrice(IList<string> materialList, string branchNO);

        IList<ChainMasterModel> QueryMoveSheet(SheetQueryModel queryModel);

        /// <summary>
        /// saveOnHead defaults to false, the same as in SaveReturnSheet.
        /// </summary>
        bool SaveMoveSheet(ref ChainMasterModel model, bool saveOnHead = false);

        ChainMasterModel GetMoveSheetByNo(string branchNo, string sheetNo);

        bool CancelMoveSheet(string branchNo, string sheetNo, string operId, ref string errMsg);

        bool ApproveMoveSheet(string branchNo, string sheetNo, string operId, ref string errMsg);




        int QueryCountNewOrders(string branchNo);

        bool SavePriceAdjustSheet(ref ChainMasterModel model);

        /// <summary>
        /// Uses its own model type, StockPriceAdjustSectionMasterModel, instead of
        /// ChainMasterModel, and the query, fetch, approve and cancel members below follow the same
        /// split.
        /// </summary>
        bool SaveStockPriceAdjustSectionSheet(ref StockPriceAdjustSectionMasterModel model);
        
        IList<ChainMasterModel> QueryAdjustSheet(SheetQueryModel _queryModel);
        IList<StockPriceAdjustSectionMasterModel> QueryAdjustSectionSheet(SheetQueryModel _queryModel);

        ChainMasterModel GetAdjustSheetByNo(string branchNo, string sheetNo);
        StockPriceAdjustSectionMasterModel GetStockPriceAdjustSectionSheetByNo(string branchNo, string sheetNo);

        bool ApproveAdjustSheet(string branchNo, string sheetNo, string operId, ref string errMsg);

        bool CancelAdjustSheet(string branchNo, string sheetNo, string operId, ref string errMsg);


        bool ApproveStockPriceAdjustSectionSheet(string branchNo, string sheetNo, string operId, ref string errMsg);

        bool CancelStockPriceAdjustSectionSheet(string branchNo, string sheetNo, string operId, ref string errMsg);

    

        decimal GetWaitDeliveryMoney(string branchNo);//查询应付账单待收货总额

        bool GetDifCausRequired(); //判断 “短缺原因” 是否必填

        /// <summary>
        /// A DataTable carries no typed shape, so callers read its columns by name, and a renamed
        /// column fails only at run time.
        /// </summary>
        DataTable GetReceiveDetail(string branchNo, string sheetNo);//获取该部分配送货单的详细情况
        IList<ChainMasterModel> GetRecentlyPutIn(string branchNo, DateTime dtStart, DateTime dtEnd);//查询最近几天收货单的情况
        /// <summary>
        /// Has the same signature as GetRecentlySheetDetail4, while the 2 and 3 variants drop
        /// deptNO.
        /// </summary>
        IList<SubWarehouseDetailModel> GetRecentlySheetDetail(string branchNo, string sheetNo, string type, string deptNO);
        IList<SubWarehouseDetailModel> GetRecentlySheetDetail4(string branchNo, string sheetNo, string type, string deptNO);
        IList<SubWarehouseDetailModel> GetRecentlySheetDetail2(string branchNo, string sheetNo, string type);
        IList<SubWarehouseDetailModel> GetRecentlySheetDetail3(string branchNo, string sheetNo, string type);


 




    }
}
