/*
 * Declares the contract for purchase order sheets together with direct-delivery and direct-return
 * vouchers. List queries take a WebRequestModel and CondictionRule filters, single documents are
 * fetched by number, and writes return a WebResponseModel. Its member list largely matches
 * IPlatformSendOrderService, with StockMasterModel in place of ProviderStockMasterModel. It adds
 * GetMulitiDataNew, an optional dcNo on the string overload of GetMaterialStockMonthsAgo, and
 * GetPurOrderDefaultBaseData. The reason and zw-prefixed methods carry no [Log] attribute, unlike
 * the order and voucher add, modify and audit methods.
 */
using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.Pur;
using System.Collections.Generic;
using System.Data;

namespace EVMETOR.Food.Middleware.Business.Pur
{
    /// <summary>
    /// GetOrderDetails returns ProviderStockDetailModel rows although the rest of this interface
    /// works with StockMasterModel, so callers depend on both model families.
    /// </summary>
    public interface IPurOrderService
    {
        /// <summary>
        /// 获取多条采购订货单记录
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        IList<StockMasterModel> GetMulitiData(WebRequestModel parameters, IList<CondictionRule> rules);
        /// <summary>
        /// Same parameters and return type as GetMulitiData, so the two are interchangeable at the
        /// call site and differ only in the implementation.
        /// </summary>
        IList<StockMasterModel> GetMulitiDataNew(WebRequestModel parameters, IList<CondictionRule> rules);

        /// <summary>
        /// 获取采购直配单记录
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        IList<VoucherMasterModel> GetInOutData(WebRequestModel parameters, IList<CondictionRule> rules);

        /// <summary>
        /// 获取直退直配单记录
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        IList<VoucherMasterModel> GetOutInData(WebRequestModel parameters, IList<CondictionRule> rules);


        /// <summary>
        /// Single-voucher lookup by number, returning the same VoucherMasterModel type as the
        /// GetInOutData and GetOutInData lists.
        /// </summary>
        VoucherMasterModel GetVoucherMasterData(string voucherNo);
        /// <summary>
        /// Returns an untyped object, as do zwQuery, apResultQuery and spProcessQuery, so callers
        /// must know the shape the implementation builds.
        /// </summary>
        object GetAdministration();
        /// <summary>
        /// Returns a DataSet that can hold several tables for one number, while GetZW returns a
        /// single DataTable.
        /// </summary>
        DataSet GetInfoByZWNO(string zwNO);
        DataTable GetZW();
        object zwQuery(WebRequestModel request);
        object apResultQuery(WebRequestModel request);
        /// <summary>
        /// Takes one plain string and returns typed spModel rows, unlike the untyped result of
        /// apResultQuery.
        /// </summary>
        IList<spModel> apResultQueryExport(string p);
        object spProcessQuery(WebRequestModel request);
        IList<spModel> ReasonGetList(WebRequestModel requestParameter);
        string getPrintTitleDC(string dc);
        /// <summary>
        /// The key is a string named deptNo. The single spModel it returns is the type that
        /// reasonAdd, reasonUpdate and reasonDelete accept.
        /// </summary>
        spModel GetModelById(string deptNo);
        WebResponseModel reasonAdd(spModel model);
        WebResponseModel reasonUpdate(spModel model);
        WebResponseModel reasonDelete(spModel model);

        /// <summary>
        /// 获取多条采购订货单记录
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        IList<StockMasterModel> GetMulitiOrderData(WebRequestModel parameters, IList<CondictionRule> rules);

        /// <summary>
        /// 获取采购订货单
        /// </summary>
        /// <param name="stockNo"></param>
        /// <returns></returns>
        StockMasterModel GetMaster(string stockNo);

        /// <summary>
        /// 获取采购订货单近一个月相关物料和配送中心、门店的月库存信息
        /// </summary>
        /// <param name="rq"></param>
        /// <returns></returns>
        WebResponseModel GetMaterialStockMonthsAgo(WebRequestModel rq);
        /// <summary>
        /// Adds an optional dcNo to the string overload. Because dcNo has a default, calls that
        /// pass only the first six arguments still bind here.
        /// </summary>
        WebResponseModel GetMaterialStockMonthsAgo(string materialNo, string branchNo, string target, string stockNo, string col, string order, string dcNo="");

        /// <summary>
        /// 新增采购订货单数据。
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel AddDataPresent(StockMasterModel model);

        /// <summary>
        /// 更新采购订货单数据。
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel ModifyDataPresent(StockMasterModel model);

        /// <summary>
        /// 采购订货单单据审核
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel AduitDataPresent(StockMasterModel model);
        /// <summary>
        /// Batch counterpart of AduitDataPresent. It takes a concrete List and returns one
        /// WebResponseModel for the whole batch rather than one per sheet.
        /// </summary>
        [Log]
        WebResponseModel BatchAuditPurOrderSheet(List<StockMasterModel> list);
        WebResponseModel sp(StockMasterModel model);

        /// <summary>
        /// Keyed by sheet number with an optional priceFlag1. GetBasicData2 takes a branch number
        /// and a stock number instead.
        /// </summary>
        WebResponseModel GetBasicData(string sheetNo,  string priceFlag1 = "");

        /// <summary>
        /// 获取多条采购订货单待补货记录
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        IList<StockMasterModel> GetIncompleteOrderData(WebRequestModel parameters);

        /// <summary>
        /// Each method from zwSave to deleteZW takes a SearchSPModel and returns a
        /// WebResponseModel, and none carries [Log].
        /// </summary>
        WebResponseModel zwSave(SearchSPModel parameter);
        WebResponseModel zwOperAdd(SearchSPModel parameter);
        WebResponseModel zwOperDelete(SearchSPModel parameter);
        WebResponseModel spProcessAdd(SearchSPModel parameter);
        WebResponseModel spAction(SearchSPModel parameter);
        WebResponseModel bhAction(SearchSPModel parameter);
        WebResponseModel down(SearchSPModel parameter);
        WebResponseModel up(SearchSPModel parameter);
        WebResponseModel delete(SearchSPModel parameter);
        WebResponseModel deleteZW(SearchSPModel parameter);
        /// <summary>
        /// The inOut write methods take VoucherMasterModel, the type that GetInOutData and
        /// GetOutInData return, rather than StockMasterModel.
        /// </summary>
        [Log]
        WebResponseModel inOutAddDataPresent(VoucherMasterModel model);
        [Log]
        WebResponseModel inOutModifyDataPresent(VoucherMasterModel model);
        [Log]
        WebResponseModel inOutAduitDataPresent(VoucherMasterModel model);
        /// <summary>
        /// 配送中心录入采购订货单获取物料和门店的基本信息、月库存信息（格式为物料库存>3个月的物料不返回）
        /// </summary>
        WebResponseModel GetBasicData2(string branchNo,string stockNo,  string priceFlag1 = "");

        /// <summary>
        /// 门店录单获取基本信息
        /// </summary>
        /// <param name="ch_stockno"></param>
        /// <returns></returns>
        IList<ProviderStockDetailModel> GetOrderDetails(string ch_stockno);

        /// <summary>
        /// 采购订单或订货单相关联用于获取配送中心默认值或者门店默认值
        /// </summary>
        /// <param name="branchno"></param>
        /// <param name="branchtype"></param>
        /// <returns></returns>
        WebResponseModel GetPurOrderDefaultBaseData(string branchno,string branchtype);
    }
}
