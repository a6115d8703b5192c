using EVMETOR.Core.Data;
using System;
using System.Collections.Generic;
using System.Data;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Stm;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Food.Middleware.Models;

namespace EVMETOR.Food.Middleware.Business.StockBranch
{
    /// <summary>
    /// Branch-store service covering receiving, returns, counts, self-purchase in and out, stock
    /// moves, processing and price adjustments. Each write member carries the Log attribute, and
    /// read members do not.
    /// </summary>
    public interface IStockBranchService
    {
        #region 收货／调出门店／仓库间调拨收货(ChainY)

        /// <summary>
        /// 查单条门店的仓库间调拨单
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        ChainMasterModel GetChainYMasterData(string branchno, string sheetno);

        /// <summary>
        /// 查多条门店柜台收货单
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        IList<ChainMasterModel> GetMulitiChainYData(WebRequestModel parameters);

        /// <summary>
        /// 新增实体保存
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel AddChainY(ChainMasterModel model);

        /// <summary>
        /// 修改实体保存
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel ModifyChainY(ChainMasterModel model);

        /// <summary>
        /// 批量审核门店收货单
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel BatchAuditBranchStockSheet(List<ChainMasterModel> model);

        /// <summary>
        /// 审核实体保存
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel AduitChainY(ChainMasterModel model);

        /// <summary>
        /// 调拨单价查询
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        WebResponseModel GetChainYReferencePrice(WebRequestModel parameters);

        /// <summary>
        /// (门店收货，出库管理通用)最近过账调拨单
        /// </summary>
        /// <param name="branchno"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        IList<ChainMasterModel> GetRecentlyPutIn(string branchno, WebRequestModel parameters);

        /// <summary>
        /// 门店收货销售出库最近过账单据详情
        /// </summary>
        /// <param name="branchno"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        IList<SubWarehouseDetailModel> GetRecentlySheetDetail3(string branchno, WebRequestModel parameters);

        /// <summary>
        /// 门店收货销售出库最近过账单（供应商订货用）
        /// </summary>
        /// <param name="branchno"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        IList<SubWarehouseDetailModel> GetRecentlySheetDetail2New(string branchno, WebRequestModel parameters);

        /// <summary>
        /// 门店收货(供应商入库)最近过账单据详情
        /// </summary>
        /// <param name="branchno"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        IList<VoucherDetailModel> GetRecentlySheetDetail(string branchno, WebRequestModel parameters);

        /// <summary>
        /// 门店收货配货单单据详情
        /// </summary>
        /// <param name="branchno"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        IList<SubWarehouseDetailModel> GetRecentlySheetDetail2(string branchno, WebRequestModel parameters);

        /// <summary>
        /// 门店柜台收货单列表加载
        /// </summary>
        /// <param name="branchno"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        IList<ChainMasterModel> GetVoucherList(string branchno, WebRequestModel parameters);

        /// <summary>
        /// 查多条门店的仓库间调拨历史单
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        IList<ChainMasterModel> GetHistoryMulitiChainYData(WebRequestModel parameters);

        #endregion

        #region 进货单 (ZB/N)
        /// <summary>
        /// 获取门店进货单单据(ZB/N)
        /// </summary>
        /// <param name="branchno"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        VoucherMasterModel GetZBReceiptMasterData(string branchno, string sheetno);

        /// <summary>
        /// 取采购最新价／税率
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        WebResponseModel GetZBReceiptLastPurPrice(WebRequestModel parameters);

        /// <summary>
        /// 查询门店配货收货单
        /// </summary>
        /// <param name="branchno"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        IList<ReceiptMasterModel> GetChainMDisSheetsList(string branchno, WebRequestModel parameters);

        /// <summary>
        /// Returns distribution sheets as ChainMasterModel. GetChainMDisSheetsList returns
        /// ReceiptMasterModel for the same branch and request inputs.
        /// </summary>
        IList<ChainMasterModel> GetChainMDistributionSheetsList(string branchno, WebRequestModel parameters);

        /// <summary>
        /// 保存进货单
        /// </summary>
        /// <param name="branchno"></param>
        /// <param name="request"></param>
        /// <param name="master"></param>
        /// <param name="detailList"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel AddZBReceipt(VoucherMasterModel master);

        /// <summary>
        /// 修改进货单
        /// </summary>
        /// <param name="branchno"></param>
        /// <param name="master"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel ModifyZBReceipt(VoucherMasterModel master);

        /// <summary>
        /// 审核进货单
        /// </summary>
        /// <param name="branchno"></param>
        /// <param name="request"></param>
        /// <param name="master"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel AduitZBReceipt(VoucherMasterModel model);

        /// <summary>
        /// 批量．审核门店收货单
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel BatchAuditBranchReceiptSheet(List<VoucherMasterModel> model, List<ChainMasterModel> model2);
        /// <summary>
        /// Returns the setting that says whether a difference cause is required on distribution
        /// receipts, as a raw string. It takes no branch argument.
        /// </summary>
        string GetChainMDifCausRequired();

        /// <summary>
        /// 获取门店进货单原数据(ZB)
        /// </summary>
        /// <param name="branchno"></param>
        /// <returns></returns>
        WebResponseModel GetZBReceiptDefaultBaseData(string branchno);

        /// <summary>
        /// 进货单品种价格查询(ZB)
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        WebResponseModel GetZBReceiptReferencePrice(WebRequestModel parameters);
        #endregion

        #region
        /// <summary>
        /// Loads one in-stock receipt for the given branch and sheet number.
        /// </summary>
        VoucherMasterModel GetInStockReceiptMasterData(string branchno, string sheetno);

        /// <summary>
        /// Saves an in-stock receipt. There is no separate add or modify, so this one member
        /// handles both.
        /// </summary>
        [Log]
        WebResponseModel SaveInStockReceipt(VoucherMasterModel master);

        /// <summary>
        /// Audits an in-stock receipt. It is logged like every other write on this service.
        /// </summary>
        [Log]
        WebResponseModel AduitInStockReceipt(VoucherMasterModel model);

       
        #endregion

        #region 门店配货
        /// <summary>
        /// Loads one branch distribution receipt as a ChainMasterModel.
        /// </summary>
        ChainMasterModel GetChainReceiptMasterData(string branchno, string sheetno);

        /// <summary>
        /// Saves a distribution receipt through a single member that covers both add and modify.
        /// </summary>
        [Log]
        WebResponseModel SaveChainReceipt(ChainMasterModel master);

        /// <summary>
        /// Audits a distribution receipt. It is logged.
        /// </summary>
        [Log]
        WebResponseModel AduitChainReceipt(ChainMasterModel model);
        #endregion

        #region 门店退货(ChianK)

        /// <summary>
        /// 获取门店退货单原始数据
        /// </summary>
        /// <param name="branchno"></param>
        /// <returns></returns>
        WebResponseModel GetChainReturnKDefaultBaseData(string branchno);

        /// <summary>
        /// 获取满足条件的门店退货单
        /// </summary>
        /// <param name="branchno"></param>
        /// <param name="sheetno"></param>
        /// <returns></returns>
        ChainMasterModel GetChainReturnKMasterData(string branchno, string sheetno);

        /// <summary>
        /// 获取多条门店退货单
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        IList<ChainMasterModel> GetMulitiReturnKData(WebRequestModel parameters);

        /// <summary>
        /// 保存门店退货单
        /// </summary>
        /// <param name="master"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel AddChainReturnK(ChainMasterModel master);

        /// <summary>
        /// 修改门店退货单
        /// </summary>
        /// <param name="master"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel ModifyChainReturnK(ChainMasterModel master);

        /// <summary>
        /// 审核门店退货单
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel AduitChainReturnK(ChainMasterModel model);

        /// <summary>
        /// 批量审核门店退货单
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel BatchChainReturnK(List<ChainMasterModel> model);

        /// <summary>
        /// 退货单价查询
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        WebResponseModel GetChainReturnKPrice(WebRequestModel parameters);
        #endregion

        #region 配货移库(ChainMK)

        /// <summary>
        /// 获取门店配货移库丹原始数据
        /// </summary>
        /// <param name="branchno"></param>
        /// <returns></returns>
        WebResponseModel GetBranchMoveKDefaultBaseData(string branchno);

        /// <summary>
        /// 获取门店配货移库单
        /// </summary>
        /// <param name="branchno"></param>
        /// <param name="sheetno"></param>
        /// <returns></returns>
        ChainMasterModel GetChainMoveKMasterData(string branchno, string sheetno);

        /// <summary>
        /// 获取多条门店配货移库单
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        IList<ChainMasterModel> GetMulitiMoveKData(WebRequestModel parameters);


        /// <summary>
        /// 保存门店配货移库单
        /// </summary>
        /// <param name="master"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel AddChainMoveK(ChainMasterModel master);

        /// <summary>
        /// 修改门店配货移库单
        /// </summary>
        /// <param name="master"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel ModifyChainMoveK(ChainMasterModel master);

        /// <summary>
        /// 审核门店配货移库单
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel AduitChainMoveK(ChainMasterModel model);

        /// <summary>
        /// 批量审核门店配货移库单
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel BatchAuditChainMoveKSheet(List<ChainMasterModel> model);

        /// <summary>
        /// 退货单价查询
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        WebResponseModel GetChainMoveKPrice(WebRequestModel parameters);
        #endregion


        #region 门店盘点单
        /// <summary>
        /// 查多条门店盘点单
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        IList<PdMasterModel> QueryPdSheet(WebRequestModel parameters);

        /// <summary>
        /// 根据前端传来的物料编号通配符及门店编号，返回供盘点界面查询结果
        /// </summary>
        /// <param name="materialnos"></param>
        /// <param name="branchno"></param>
        /// <returns></returns>
        IList<MaterialModel> GetSubWarehouseNum(string materialnos, string branchno, string warehouse);

        /// <summary>
        /// Takes the same arguments as GetSubWarehouseNum and has the same return type. Callers
        /// choose between the two.
        /// </summary>
        IList<MaterialModel> GetSubWarehouseNumNew(string materialnos, string branchno, string warehouse);
        /// <summary>
        /// 根据盘点单编号及门店编号获取盘点单信息
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        PdMasterModel GetPdSheetByNo(string sheetNo, string branchNo);

        /// <summary>
        /// 盘点单校验
        /// </summary>
        /// <param name="materialScope"></param>
        /// <param name="branchNo"></param>
        /// <param name="pdno"></param>
        /// <returns></returns>
        string CheckPdSheet(string materialScope, string branchNo, string pdno = "");

        /// <summary>
        /// 盘点单保存
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        bool SavePdMasterSheet(ref PdMasterModel model);

        /// <summary>
        /// 盘点单审核
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <param name="branchNo"></param>
        /// <param name="deptno_sub"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        [Log]
        bool ApprovePdMasteOutSheet(string sheetNo, string operId, string branchNo, string deptno_sub, ref string errMsg);

        /// <summary>
        /// 盘点单作废
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <param name="operId"></param>
        /// <param name="branchNo"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        [Log]
        bool CancelPdMasteSheet(string sheetNo, string operId, string branchNo, ref string errMsg);

        /// <summary>
        /// 是否存在待扣货单据
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        WebResponseModel IsExistsToBeDeducted(string branchNo);

        /// <summary>
        /// 门店盘点转到待扣货点文件
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        WebResponseModel TransToBeDeducted(string branchNo);
        #endregion

        #region 门店自采入库单
        /// <summary>
        /// Lists employees for a combo box. The type argument defaults to 1 when omitted.
        /// </summary>
        IList<SysEmpModel> GetEmpsForComboBox(string branchNo, int type = 1);

        /// <summary>
        /// Returns one page of recent purchase-in orders between dtStart and dtEnd. The pageSize
        /// and pageIndex arguments select the page, and the out parameter total carries the full
        /// match count so callers can page.
        /// </summary>
        IList<ChainMasterModel> GetBranchRecentlyPurInOrder(string branchNo, DateTime dtStart, DateTime dtEnd, string type, int pageSize, int pageIndex, out int total);

        /// <summary>
        /// Returns the detail lines of one recent purchase-in order, found by branch, sheet number
        /// and type.
        /// </summary>
        IList<SubWarehouseDetailModel> GetBranchRecentlyPurInOrderDetail(string branchNo, string sheetNo, string type);

        /// <summary>
        /// 门店自采入库单原始数据
        /// </summary>
        /// <param name="branchno"></param>
        /// <returns></returns>
        WebResponseModel GetSelfPurInDefaultBaseData(string branchno);

        /// <summary>
        /// 查询门店自采入库单列表
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        IList<VoucherMasterModel> QuerySelfPurInSheetList(WebRequestModel parameters);

        /// <summary>
        /// 根据编号获取门店自采入库单信息
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <param name="companyNo"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        VoucherMasterModel QuerySelfPurInSheetByNo(string sheetNo, string branchNo);

        /// <summary>
        /// 根据物料编号查询最新自采入库单价格
        /// </summary>
        /// <param name="materialno"></param>
        /// <param name="?"></param>
        /// <returns></returns>
        IList<VoucherDetailModel> GetLatestPurInPriceAndTaxBatch(List<string> materialnoList, string branchNo);

        /// <summary>
        /// 自采入库单保存
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel SaveSelfPurIn(ref VoucherMasterModel model);

        /// <summary>
        /// 自采入库单审核
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        [Log]
        string ApproveSelfPurIn(WebRequestModel parameters);

        /// <summary>
        /// 自采入库单作废
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        [Log]
        string CancelSelfPurIn(WebRequestModel parameters);

        /// <summary>
        /// 批量．审核门店自采进货单
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel BatchAuditSelfPurInSheet(List<VoucherMasterModel> model);
        #endregion


        #region 门店自采出库单
        /// <summary>
        /// 查询门店自采出库单列表
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        IList<VoucherMasterModel> QuerySelfPurOutSheetList(WebRequestModel parameters);

        /// <summary>
        /// 根据编号获取门店自采出库单信息
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <param name="companyNo"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        VoucherMasterModel QuerySelfPurOutSheetByNo(string sheetNo, string branchNo);

        /// <summary>
        /// 自采出库单保存
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel SaveSelfPurOut(ref VoucherMasterModel model);

        /// <summary>
        /// 自采出库单审核
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel ApproveSelfPurOut(WebRequestModel parameters);

        /// <summary>
        /// 自采出库单作废
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel CancelSelfPurOut(WebRequestModel parameters);
        #endregion


        #region 物料移动报表

        /// <summary>
        /// 根据单据编号获取最近过账单
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        DataTable GetRecentlyPurInMaterialFlowByNo(WebRequestModel parameters);

        /// <summary>
        /// 获取物料及单位信息
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        DataTable GetMaterialUnitData(WebRequestModel parameters);

        #endregion

        #region 门店出库单
        /// <summary>
        /// 门店出库单原始数据
        /// </summary>
        /// <param name="branchno"></param>
        /// <returns></returns>
        WebResponseModel GetStockOutDefaultBaseData(string branchno);

        /// <summary>
        /// 查询多条门店出库单
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        IList<VoucherMasterModel> GetStockOutSheetsList(string branchno, WebRequestModel parameters);

        /// <summary>
        /// 获取单条门店出库单
        /// </summary>
        /// <param name="branchno"></param>
        /// <param name="sheetno"></param>
        /// <returns></returns>
        VoucherMasterModel GetStockOutMasterData(string branchno, string sheetno);

        /// <summary>
        /// 门店出库单价格查询
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        WebResponseModel GetStockOutReferencePrice(WebRequestModel parameters);

        /// <summary>
        /// 新增门店出库单
        /// </summary>
        /// <param name="master"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel AddStockOut(VoucherMasterModel master);

        /// <summary>
        /// 修改门店出库单
        /// </summary>
        /// <param name="master"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel ModifyStockOut(VoucherMasterModel master);

        /// <summary>
        /// 审核门店出库单
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel AduitStockOut(VoucherMasterModel model);

        /// <summary>
        /// 批量．审核门店出库单
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel BatchAuditStockOutSheet(List<VoucherMasterModel> model);
        #endregion

        #region 门店移库
        /// <summary>
        /// 门店移库原始数据
        /// </summary>
        /// <param name="branchno"></param>
        /// <returns></returns>
        WebResponseModel GetStockMoveDefaultBaseData(string branchno);
        /// <summary>
        /// 查询多条门店移库单
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        IList<ChainMasterModel> GetStockMoveSheetsList(string branchno, WebRequestModel parameters);

        /// <summary>
        /// 获取单条移库单
        /// </summary>
        /// <param name="branchno"></param>
        /// <param name="sheetno"></param>
        /// <returns></returns>
        SubWarehouseMasterModel GetStockMoveMasterData(string branchno, string sheetno);
        /// <summary>
        /// 门店移库单价格查询
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        WebResponseModel GetStockMoveReferencePrice(WebRequestModel parameters);

        /// <summary>
        /// 新增门店移库单
        /// </summary>
        /// <param name="master"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel AddStockMove(SubWarehouseMasterModel master);

        /// <summary>
        /// 修改门店移库单
        /// </summary>
        /// <param name="master"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel ModifyStockMove(SubWarehouseMasterModel master);

        /// <summary>
        /// 了审核门店移库单
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel AduitStockMove(SubWarehouseMasterModel model);

        /// <summary>
        /// 门店移库审核
        /// </summary>
        /// <param name="request"></param>
        /// <param name="master"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel BatchAuditStockMoveSheet(List<SubWarehouseMasterModel> model);
        #endregion

        #region 门店加工出库单
        /// <summary>
        /// 门店加工出库单原始数据
        /// </summary>
        /// <param name="branchno"></param>
        /// <returns></returns>
        WebResponseModel GetProcessStockInDefaultBaseData(string branchno);

        /// <summary>
        /// 查询多条门店加工出库单
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        IList<VoucherMasterModel> GetProcessStockInSheetsList(string branchno, WebRequestModel parameters);

        /// <summary>
        /// 获取单条门店加工出库单
        /// </summary>
        /// <param name="branchno"></param>
        /// <param name="sheetno"></param>
        /// <returns></returns>
        VoucherMasterModel GetProcessStockInMasterData(string branchno, string sheetno);

        /// <summary>
        /// 门店加工出库单价格查询
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        WebResponseModel GetProcessStockInReferencePrice(WebRequestModel parameters);

        /// <summary>
        /// 新增门店加工出库单
        /// </summary>
        /// <param name="master"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel AddProcessStockIn(VoucherMasterModel master);

        /// <summary>
        /// 修改门店加工出库单
        /// </summary>
        /// <param name="master"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel ModifyProcessStockIn(VoucherMasterModel master);

        /// <summary>
        /// 审核门店加工出库单
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel AduitProcessStockIn(VoucherMasterModel model);

        /// <summary>
        /// 批量．审核门店加工出库单
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel BatchProcessStockIn(List<VoucherMasterModel> model);

        /// <summary>
        /// 加工成品明细成本价查询
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        WebResponseModel GetProcessStockInPFPrice(WebRequestModel parameters);
        #endregion

        #region 门店调价单
        /// <summary>
        /// 门店调价原始数据
        /// </summary>
        /// <param name="branchno"></param>
        /// <returns></returns>
        WebResponseModel GetStockPriceAdjustDefaultBaseData(string branchno,string BranchType);

        /// <summary>
        /// 获取单条调价单
        /// </summary>
        /// <param name="sheetno"></param>
        /// <param name="branchno"></param>
        /// <returns></returns>
        ChainMasterModel GetStockPriceAdjustMasterData(string branchno, string sheetno);

        /// <summary>
        /// 查询多条调价单
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        IList<ChainMasterModel> GetStockPriceAdjustSheetsList(WebRequestModel parameters);

        /// <summary>
        /// 新增调价单
        /// </summary>
        /// <param name="master"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel AddStockPriceAdjust(ChainMasterModel master);

        /// <summary>
        /// 修改调价单
        /// </summary>
        /// <param name="master"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel ModifyStockPriceAdjust(ChainMasterModel master);

        /// <summary>
        /// 审核调价单
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel AduitStockPriceAdjust(ChainMasterModel model);

        /// <summary>
        /// 查询门店调价单价格
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        WebResponseModel GetStockPriceAdjustReferencePrice(WebRequestModel parameters);
        #endregion


        /// <summary>
        /// Reads a system parameter by name and returns its raw string value. Interpreting that
        /// value is left to the caller.
        /// </summary>
        string GetSysParmsValue(string parmsName);
    }
}
