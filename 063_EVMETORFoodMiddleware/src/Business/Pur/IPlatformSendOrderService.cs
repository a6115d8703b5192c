/*
 * Declares the contract for supplier order sheets and for supplier direct-delivery and
 * direct-return vouchers. List queries take a WebRequestModel together with a list of
 * CondictionRule filters. Single documents are fetched by their number, and add, modify and audit
 * calls take a model and report their outcome in a WebResponseModel. Much of the member list is
 * shared with IPurOrderService, with ProviderStockMasterModel in place of StockMasterModel. The
 * [Log] attribute marks the order-sheet and voucher add, modify and audit methods, but not the
 * reason or zw-prefixed methods.
 */
using EVMETOR.Core.Data;
using EVMETOR.Food.Middleware.Models;
using EVMETOR.Food.Middleware.Models.Pur;
using System.Collections.Generic;
using System.Data;

namespace EVMETOR.Food.Middleware.Business.Pur
{
    /// <summary>
    /// Filters arrive in two forms: request values in WebRequestModel and typed conditions in
    /// IList&lt;CondictionRule&gt;. GetIncompleteOrderData and GetOrderList take only the
    /// WebRequestModel.
    /// </summary>
    public interface IPlatformSendOrderService
    {
        /// <summary>
        /// 获取多条供应商入库单记录
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        IList<ProviderStockMasterModel> GetMulitiData(WebRequestModel parameters, IList<CondictionRule> rules);

        /// <summary>
        /// 获取供应商直配单记录
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        IList<VoucherMasterModel> GetInOutData(WebRequestModel parameters, IList<CondictionRule> rules);

        /// <summary>
        /// 获取供应商直退单记录
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        IList<VoucherMasterModel> GetOutInData(WebRequestModel parameters, IList<CondictionRule> rules);

        /// <summary>
        /// Looks up one voucher by number alone and returns the same VoucherMasterModel type as the
        /// GetInOutData and GetOutInData lists above.
        /// </summary>
        VoucherMasterModel GetVoucherMasterData(string voucherNo);
        /// <summary>
        /// Returns an untyped object, as do zwQuery, apResultQuery and spProcessQuery, so callers
        /// must know the concrete shape the implementation builds before reading it.
        /// </summary>
        object GetAdministration();
        /// <summary>
        /// Returns a DataSet, which can hold several result tables for one number, whereas GetZW
        /// returns a single DataTable.
        /// </summary>
        DataSet GetInfoByZWNO(string zwNO);
        DataTable GetZW();
        object zwQuery(WebRequestModel request);
        object apResultQuery(WebRequestModel request);
        /// <summary>
        /// Takes one plain string instead of a WebRequestModel and returns typed spModel rows,
        /// unlike the untyped result of apResultQuery.
        /// </summary>
        IList<spModel> apResultQueryExport(string p);
        object spProcessQuery(WebRequestModel request);
        IList<spModel> ReasonGetList(WebRequestModel requestParameter);
        string getPrintTitleDC(string dc);
        /// <summary>
        /// The key is a string named deptNo and the result is a single spModel, the same type that
        /// reasonAdd, reasonUpdate and reasonDelete take, so a fetched model can be handed back to
        /// them.
        /// </summary>
        spModel GetModelById(string deptNo);
        WebResponseModel reasonAdd(spModel model);
        WebResponseModel reasonUpdate(spModel model);
        WebResponseModel reasonDelete(spModel model);

        /// <summary>
        /// 获取多条供应商订货单记录
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        IList<ProviderStockMasterModel> GetMulitiOrderData(WebRequestModel parameters, IList<CondictionRule> rules);

        /// <summary>
        /// 获取供应商订货单
        /// </summary>
        /// <param name="stockNo"></param>
        /// <returns></returns>
        ProviderStockMasterModel GetMaster(string stockNo);

        /// <summary>
        /// 获取供应商单号近一个月相关物料和配送中心的月库存信息
        /// </summary>
        /// <param name="rq"></param>
        /// <returns></returns>
        WebResponseModel GetMaterialStockMonthsAgo(WebRequestModel rq);
        /// <summary>
        /// Overload with the filter values as separate strings instead of a WebRequestModel. None
        /// of the six has a default, so all must be supplied. The IPurOrderService version adds an
        /// optional dcNo.
        /// </summary>
        WebResponseModel GetMaterialStockMonthsAgo(string materialNo, string branchNo, string target, string stockNo, string col, string order);

        /// <summary>
        /// 新增供应商订货单数据。
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel AddDataPresent(ProviderStockMasterModel model);

        /// <summary>
        /// 更新供应商订货单数据。
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel ModifyDataPresent(ProviderStockMasterModel model);

        /// <summary>
        /// 供应商订货单单据审核
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [Log]
        WebResponseModel AduitDataPresent(ProviderStockMasterModel model);
        /// <summary>
        /// Batch counterpart of AduitDataPresent. It takes a concrete List rather than IList and
        /// returns one WebResponseModel for the whole list rather than one per sheet.
        /// </summary>
        [Log]
        WebResponseModel BatchAuditPurOrderSheet(List<ProviderStockMasterModel> list);
        WebResponseModel sp(ProviderStockMasterModel model);

        /// <summary>
        /// Keyed by sheet number with an optional priceFlag1. GetBasicData2 further down takes a
        /// branch number and a stock number instead.
        /// </summary>
        WebResponseModel GetBasicData(string sheetNo,  string priceFlag1 = "");

        /// <summary>
        /// 获取多条供应商订货单待补货记录
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        IList<ProviderStockMasterModel> GetIncompleteOrderData(WebRequestModel parameters);

        /// <summary>
        /// Each method from zwSave to deleteZW takes a SearchSPModel and returns a
        /// WebResponseModel, and none of them carries [Log].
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
        /// The three inOut write methods work on VoucherMasterModel rather than
        /// ProviderStockMasterModel. This matches the type that GetInOutData and GetOutInData
        /// return.
        /// </summary>
        [Log]
        WebResponseModel inOutAddDataPresent(VoucherMasterModel model);
        [Log]
        WebResponseModel inOutModifyDataPresent(VoucherMasterModel model);
        [Log]
        WebResponseModel inOutAduitDataPresent(VoucherMasterModel model);
        /// <summary>
        /// 配送中心录入供应商订货单获取物料和配送中心的基本信息、月库存信息（格式为物料库存>3个月的物料不返回）
        /// </summary>
        WebResponseModel GetBasicData2(string branchNo,string stockNo,  string priceFlag1 = "");

        /// <summary>
        /// 获取订货单列表分页
        /// </summary>
        /// <param name="queryParameter"></param>
        /// <returns></returns>
        IList<ProviderStockMasterModel> GetOrderList(WebRequestModel queryParameter);

        /// <summary>
        /// 门店入库-供应商订货-获取订货单
        /// </summary>
        /// <param name="ch_stockno"></param>
        /// <returns></returns>
        ProviderStockMasterModel GetOrderMaster(string ch_stockno);

        /// <summary>
        /// 门店入库-供应商订货-获取订货单明细
        /// </summary>
        /// <param name="ch_stockno"></param>
        /// <returns></returns>
        IList<ProviderStockDetailModel> GetOrderDetails(string ch_stockno);
    }
}
