/*
 * Exposes stock and warehouse operations over ASP.NET Web API. These cover refund, requisition,
 * receiving, stocktake, price adjustment, stock query, outbound, inbound, loss, direct inbound and
 * purchase sheets. Every action passes its arguments unchanged to one IStockServices instance
 * obtained in the constructor and returns that service's APIResult, so all checks, storage and
 * result building happen in the service. Most sheet kinds follow the same cycle: list, fetch
 * details by sheet number, save a posted master object, then confirm (Auth) or cancel with an
 * operator id. The class also implements IStock and ISocketServiceBase, which ties its public
 * signatures to those interfaces.
 */
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using Newtonsoft.Json;

using EVMETOR.Mobile.Common;
using JalviNo.Dinner.MobileShop.ClientService.Services;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.SocketInterface;
using JalviNo.SocketBase;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web.Http;

namespace JalviNo.Dinner.MobileShop.ClientService.ClientController
{
    /// <summary>
    /// Holds no state besides the service reference. Web API creates a controller per request by
    /// default, so the factory is called again for each request.
    /// </summary>
    public class StockController : ApiController, IStock, ISocketServiceBase
    {
        /// <summary>
        /// Set once in the constructor and never reassigned, and every action calls through it, so
        /// it must be non-null once construction ends.
        /// </summary>
        IStockServices stockService = null;

        public StockController()
        {
            this.stockService = ServiceFactory.CreateService<IStockServices>();
        }

        #region 退货单

        /// <summary>
        /// 未审核退货单查询
        /// </summary>
        [HttpGet]
        public APIResult QueryRefundSheet()
        {
            // Takes no filter arguments, so the service alone decides which sheets are returned.
            return this.stockService.QueryRefundSheet();
        }

        /// <summary>
        /// 根据单号获取退货单信息
        /// </summary>
        /// <param name="sheetNo">单号</param>
        [HttpGet]
        public APIResult GetRefundSheetInfoByNo(string sheetNo)
        {
            // sheetNo is passed through unchecked, so an empty or unknown number reaches the
            // service as it is.
            return this.stockService.GetRefundSheetInfoByNo(sheetNo);
        }

        /// <summary>
        /// 保存退货单据
        /// </summary>
        /// <param name="data">退货单</param>
        [HttpPost]
        public APIResult SaveRefundSheet(ThMaster data)
        {
            // ThMaster is a complex type, so Web API binds it from the request body rather than
            // the URI, and a body that cannot be deserialized arrives as null.
            return this.stockService.SaveRefundSheet(data);
        }

        /// <summary>
        /// 退货确认
        /// </summary> 
        [HttpGet]
        public APIResult AuthRefundSheet(string sheetNo, string operId)
        {
            // Confirmation is a GET with sheetNo and operId in the query string. Unlike the
            // branch-scoped Auth actions below, refund confirmation carries no branch number.
            return this.stockService.AuthRefundSheet(sheetNo,operId);
        }

        /// <summary>
        /// 退货取消
        /// </summary>
        [HttpGet]
        public APIResult CancelRefundSheet(string sheetNo,string operId) {

            // Takes the same arguments as AuthRefundSheet and identifies the sheet by its number
            // alone.
            return this.stockService.CancelRefundSheet(sheetNo, operId);

        }
        #endregion

        #region 要货
        /// <summary>
        /// 根据物料编码查询供应商配送价格
        /// </summary>
        [HttpGet]
        public APIResult GetDistributionPrice(string materialNos) {

            // materialNos is one string passed on as is, so any splitting of several codes happens
            // outside this controller.
            return this.stockService.GetDistributionPrice(materialNos);
        }

        [HttpGet]
        public APIResult GetWarehouseKeeper()
        {

            return this.stockService.GetWarehouseKeeper();

        }

        /// <summary>
        /// 要货
        /// </summary>
        [HttpGet]
        public APIResult GetReceivedOrderData()
        {
            // Takes no parameters, so the requisition data depends only on the service's own
            // state.
            return this.stockService.GetReceivedOrderData();
        }

        /// <summary>
        /// 要货保存
        /// </summary>
        [HttpPost]
        public APIResult SaveYHsheet(YhMaster data)
        {
            // YhMaster is bound from the body. SavePriceAdjustSheet accepts the same type, so a
            // change to YhMaster affects both actions.
            return this.stockService.SaveYHsheet(data);
        }

        /// <summary>
        /// 要货(订货通知)单列表
        /// </summary>
        [HttpGet]
        public APIResult GetYHsheet()
        {
            return this.stockService.GetYHsheet();
        }

        /// <summary>
        /// 要货(订货通知)单明细
        /// </summary>
        [HttpGet]
        public APIResult GetYHsheetDetail(string SheetNo)
        {

            // SheetNo is capitalised here but lower-case elsewhere. Web API matches query
            // parameter names without regard to case, so clients may send either form.
            return this.stockService.GetYHsheetDetail(SheetNo);
        }

        [HttpGet]
        public APIResult AuthYHSheet(string branchNo, string sheetNo, string operId)
        {
            // Requisition, stocktake, outbound, inbound and loss sheets are identified by branchNo
            // plus sheetNo, so both must be sent to confirm or cancel them.
            return this.stockService.AuthYHSheet(branchNo, sheetNo, operId);
        }

        [HttpGet]
        public APIResult CancelYHSheet(string branchNo, string sheetNo, string operId)
        {

            // Takes the same three arguments as AuthYHSheet, in the same order.
            return this.stockService.CancelYHSheet(branchNo, sheetNo, operId);
        }

        #endregion

        #region 收货

        /// <summary>
        /// 收货单列表
        /// </summary>
        [HttpGet]
        public APIResult GetSHsheet(string branchNo)
        {
            // Receiving sheets only have list and detail actions here, and both are scoped to
            // branchNo.
            return this.stockService.GetSHsheet(branchNo);
        }

        [HttpGet]
        public APIResult GetSHDetail(string branchNo, string sheetNo)
        {
            // A detail lookup needs the branch as well as the sheet number.
            return this.stockService.GetSHDetail(branchNo, sheetNo);
        }

        #endregion

        #region 盘点

        /// <summary>
        /// 保存盘点单
        /// </summary>
        /// <param name="data">盘点单</param>
        [HttpPost]
        public APIResult SavePDsheet(PdMaster data)
        {
            // PdMaster is a complex type bound from the request body, so this action is POST only.
            return this.stockService.SavePDsheet(data);
        }

        /// <summary>
        /// 盘点单列表
        /// </summary> 
        [HttpGet]
        public APIResult GetPDsheet()
        {
            return this.stockService.GetPDsheet();
        }

        /// <summary>
        /// 盘点单明细
        /// </summary> 
        [HttpGet]
        public APIResult GetPDsheetDetail(string SheetNo)
        {
            return this.stockService.GetPDsheetDetail(SheetNo);
        }

        /// <summary>
        /// 确认
        /// </summary>
        [HttpGet]
        public APIResult AuthPDSheet(string branchNo, string sheetNo,string operId)
        {
            // Stocktake confirmation has two variants side by side, and this one passes no deptNo.
            return this.stockService.AuthPDSheet(branchNo, sheetNo,operId);
        }

        /// <summary>
        /// 确认
        /// </summary>
        [HttpGet]
        public APIResult AuthPDSheetNew(string branchNo, string sheetNo,string deptNo, string operId)
        {
            // The same as AuthPDSheet plus deptNo, which is passed in third position between
            // sheetNo and operId.
            return this.stockService.AuthPDSheetNew(branchNo, sheetNo,deptNo, operId);
        }

        

        /// <summary>
        /// 取消
        /// </summary> 
        [HttpGet]
        public APIResult CancelPDSheet(string branchNo, string sheetNo, string operId)
        {
            // Cancelling takes branchNo, sheetNo and operId, like the older confirmation variant.
            return this.stockService.CancelPDSheet(branchNo, sheetNo, operId);
        }

        /// <summary>
        /// 盘点管理-查询库存(管理员)
        /// </summary> 
        [HttpGet]
        public APIResult ManagerQueryBranchStockSelect(string DeptNo)
        {
            // Only DeptNo is passed on, and no branch number is sent for this manager stock query.
            return this.stockService.ManagerQueryBranchStockSelect(DeptNo);
        }

        #endregion

        #region 调价
        /// <summary>
        /// 调价保存
        /// </summary>
        [HttpPost]
        public APIResult SavePriceAdjustSheet(YhMaster data)
        {
            return this.stockService.SavePriceAdjustSheet(data);
        }

        /// <summary>
        /// 调价单列表
        /// </summary>
        [HttpGet]
        public APIResult QueryAdjustSheet(string branchNo)
        {
            // Lists adjustment sheets for one branch only.
            return this.stockService.QueryAdjustSheet(branchNo);

        }

        /// <summary>
        /// 获取调价单据详情
        /// </summary>
        [HttpGet]
        public APIResult GetAdjustSheetByNo(string branchNo,string sheetNo)
        {
            return this.stockService.GetAdjustSheetByNo(branchNo,sheetNo);
        }

        [HttpGet]
        public APIResult ApproveAdjustSheet(string branchNo,string sheetNo,string operId)
        {
            // Approval is named Approve rather than Auth, but takes the same branchNo, sheetNo and
            // operId triple.
            return this.stockService.ApproveAdjustSheet(branchNo, sheetNo, operId);
        }

        [HttpGet]
        public APIResult CancelAdjustSheet(string branchNo, string sheetNo, string operId)
        {
            return this.stockService.CancelAdjustSheet(branchNo, sheetNo, operId);
        }

        #endregion

        #region 商品库存查询

        /// <summary>
        /// 商品库存查询
        /// </summary>
        [HttpGet]
        public APIResult QueryStockSelect(string ItemBigClsNo, string ItemSmallClsNo, string ItemCode, string WarehouseNo, string FilterContent, int PageIndex, int PageSize)
        {
            // All seven values come from the query string. PageIndex and PageSize are non-nullable
            // ints with no default, so they must be present for this action to be selected, and
            // the service decides what they mean.
            return this.stockService.QueryStockSelect(ItemBigClsNo, ItemSmallClsNo, ItemCode,
                WarehouseNo, FilterContent, PageIndex, PageSize);
        }

        #endregion

        #region 出库单

        /// <summary>
        /// 出库单列表
        /// </summary>
        [HttpGet]
        public APIResult GetCKSheet(string BranchNo,string BM,string Type)
        {
            // BM and Type are passed on unchanged, in that order.
            return this.stockService.GetCKSheet(BranchNo, BM, Type);

        }

        /// <summary>
        ///查询出库单详情
        /// </summary>
        [HttpGet]
        public APIResult GetCKSheetDetail(string SheetNo,string BranchNo,string deptNo)
        {

            // deptNo is lower-case beside the capitalised SheetNo and BranchNo, and binding
            // ignores case.
            return this.stockService.GetCKSheetDetail(SheetNo, BranchNo, deptNo);
        }

        /// <summary>
        /// 保存出库单
        /// </summary>
        [HttpPost]
        public APIResult SaveCKSheet(CkMaster data)
        {
            // CkMaster is bound from the request body.
            return this.stockService.SaveCKSheet(data);
        }

        /// <summary>
        /// 存货出库单确认
        /// </summary>
        [HttpGet]
        public APIResult AuthCKSheet(string branchNo, string sheetNo, string operId)
        {
            return this.stockService.AuthCKSheet(branchNo, sheetNo, operId);
        }

        /// <summary>
        /// 出库单反确认
        /// </summary>
        [HttpGet]
        public APIResult UnAuthCKSheet(string branchNo, string sheetNo)
        {
            // Reverses a confirmation and, unlike the other sheet actions, takes no operator id.
            return this.stockService.UnAuthCKSheet(branchNo, sheetNo);
        }

        /// <summary>
        /// 取消出库单
        /// </summary>
        [HttpGet]
        public APIResult CancelCKSheet(string branchNo, string sheetNo, string operId)
        {

            // Cancellation, by contrast, does pass operId.
            return this.stockService.CancelCKSheet(branchNo, sheetNo, operId);
        }

        #endregion

        [HttpGet]
        public APIResult GetCheckList(string branchNo)
        {

            // Lies outside every region and passes the branch number straight through.
            return this.stockService.GetCheckList(branchNo);
        }

        #region 入库单

        /// <summary>
        /// 仓库人员提交入库单
        /// </summary>
        [HttpGet]
        public APIResult GeRKSheet(string BranchNo)
        {
            return this.stockService.GeRKSheet(BranchNo);
        }

        /// <summary>
        /// 仓库人员查询入库单详情
        /// </summary>
        [HttpGet]
        public APIResult GetRKSheetDetail(string SheetNo,string BranchNo,string isRefreshPrice)
        {

            // isRefreshPrice is a string flag, not a bool, so the values it accepts are whatever
            // the service compares against.
            return this.stockService.GetRKSheetDetail(SheetNo,BranchNo,isRefreshPrice);
        }

        [HttpPost]
        public APIResult SaveRKSheet(RkMaster data)
        {
            // RkMaster is bound from the request body.
            return this.stockService.SaveRKSheet(data);
        }

        [HttpGet]
        public APIResult AuthRKSheet(string branchNo, string sheetNo, string operId)
        {
            return this.stockService.AuthRKSheet(branchNo, sheetNo, operId);
        }

        [HttpGet]
        public APIResult CancelRKSheet(string branchNo, string sheetNo, string operId)
        {

            return this.stockService.CancelRKSheet(branchNo, sheetNo,operId);
        }
        #endregion

        #region 损耗单

        [HttpPost]
        public APIResult SaveShSheet(ShMaster data)
        {
            // Loss sheets have no list or detail actions here; they are only saved, confirmed and
            // cancelled.
            return this.stockService.SaveShSheet(data);
        }

        [HttpGet]
        public APIResult AuthShSheet(string branchNo, string sheetNo, string operId)
        {
            return this.stockService.AuthShSheet(branchNo, sheetNo, operId);
        }

        [HttpGet]
        public APIResult CancelShSheet(string branchNo, string sheetNo, string operId)
        {
            return this.stockService.CancelShSheet(branchNo, sheetNo, operId);
        }
        #endregion

        #region 查找单菜信息
        [HttpPost]
        public APIResult GetItemSelectedMaterial(List<PosDishModel> dishModels)
        {
            // Takes a list of PosDishModel from the body, and an empty list is passed on as empty.
            return this.stockService.GetItemSelectedMaterial(dishModels) ;
        }
        #endregion

        /// <summary>
        /// Has no HTTP attribute, but Web API's naming convention maps an action whose name starts
        /// with Get to GET, so this is still a GET endpoint.
        /// </summary>
        public APIResult GetServiceProviderList() {

            return this.stockService.GetServiceProviderList();
        }

        #region 直接入库

        /// <summary>
        /// Also a GET by the same naming convention, with no parameters.
        /// </summary>
        public APIResult GetDirectStockSheet() {

            return this.stockService.GetDirectStockSheet();
        }

        [HttpGet]
        public APIResult GetDirectStockSheetDetail(string sheetNo, string providerNo) {

            // Detail needs both sheetNo and providerNo.
            return this.stockService.GetDirectStockSheetDetail(sheetNo, providerNo);
        }

        /// <summary>
        /// Has no attribute and its name does not start with a verb, so Web API exposes it for POST
        /// only, and DirectMaster binds from the body.
        /// </summary>
        public APIResult SaveDirectStockSheet(DirectMaster data)
        {
            return this.stockService.SaveDirectStockSheet(data);
        }

        /// <summary>
        /// 直接入库确认
        /// </summary>
        public APIResult AuthDirectStockSheet(string sheetNo,string operId)
        {
            // POST only by convention, yet its two simple string arguments are still read from the
            // query string, not the body.
            return this.stockService.AuthDirectStockSheet(sheetNo,operId);
        }

        /// <summary>
        /// 直接入库取消
        /// </summary>
        public APIResult CancelDirectStockSheet(string sheetNo, string operId)
        {

            // Follows the same POST-only convention as AuthDirectStockSheet.
            return this.stockService.CancelDirectStockSheet(sheetNo,operId);
        }
        #endregion

        #region 采购入库

        /// <summary>
        /// 采购入库列表
        /// </summary>
        public APIResult GetStockPurchaseSheet() {

            // A GET by naming convention.
            return this.stockService.GetStockPurchaseSheet();
        }

        /// <summary>
        /// 采购入库详情
        /// </summary>
        public APIResult GetStockPurchaseSheetDetail(string sheetNo, string isRefreshPrice) {

            // A GET by naming convention, and isRefreshPrice is again a string flag.
            return this.stockService.GetStockPurchaseSheetDetail(sheetNo, isRefreshPrice);
        }

        public APIResult SaveStockPurchaseSheet(PurchaseMaster data)
        {
            // POST only by convention, with PurchaseMaster read from the body.
            return this.stockService.SaveStockPurchaseSheet(data);
        }

        /// <summary>
        /// 采购入库确认
        /// </summary>
        public APIResult AuthStockPurchaseSheet(string sheetNo,string operId)
        {
            // Purchase sheets are identified by sheetNo alone, without a branch.
            return this.stockService.AuthStockPurchaseSheet(sheetNo,operId);
        }

        /// <summary>
        /// 采购入库取消
        /// </summary>
        public APIResult CancelStockPurchaseSheet(string sheetNo, string operId)
        {

            // POST only by convention, taking the same arguments as AuthStockPurchaseSheet.
            return this.stockService.CancelStockPurchaseSheet(sheetNo, operId);
        }
        #endregion
    }
}
