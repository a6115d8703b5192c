/*
 * Loads booking orders and takeaway orders as paginated SaleOrderData lists. For bookings,
 * SelectPage_DGYD turns the query into a numeric status and calls BakedService.GetBakedOrder. It
 * reads TotalPages, TotalItems and OrderList from the JSON reply, converts the orders, and passes
 * them to GetDgydSaleOrderData. That method overlays locally stored records while keeping each
 * booking's BakingBookOrder, memo and amount. The takeaway methods build a PagerViewModel and hand
 * off to TakeawayCandaoProxy or TakeawayWSXwmProxy, and the "Finish" variants first rebuild an
 * OfflineOrderQuery as a SaleOrderQuery with StateValues "Finished". The methods that build their
 * own page result start it empty and report exceptions through ErrMessage instead of throwing.
 */
using System;
using System.Collections.Generic;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Sale.SaleOrder;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.Common;
using System.Data;
using Evmetor.Client.WinApps.POS.SmartLog;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Takeaway;
using System.Web.UI.WebControls;
using Button = System.Windows.Forms.Button;
using Label = System.Windows.Forms.Label;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.CakeScheduled;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway;
using SaleOrderQuery = Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder.SaleOrderQuery;
using OfflineOrderQuery = Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Offline.OfflineOrderQuery;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.CakeScheduled;
using Newtonsoft.Json.Linq;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.Baked;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Member;
using System.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder
{
    /// <summary>
    /// 点菜相关操作
    /// </summary>
    public partial class SaleOrderProxy
    {
        /// <summary>
        /// Merges booking orders with matching local sale records by OrderNo, replacing list
        /// entries in place and returning the same list; every entry must have a non-null
        /// BakingBookOrder, and any entry that gets replaced must also have a
        /// BakingBookOrder.Amount with a value.
        /// </summary>
        public List<SaleOrderData> GetDgydSaleOrderData(List<SaleOrderData> saleOrderDatas)
        {
            // Builds a quoted, comma-separated list of order numbers for an IN-style filter, for
            // example orders A1 and B2 give "'A1','B2'"; an empty input gives an empty string, and
            // the same text is reused later as BillNos for the offline query.
            var billNos = string.Join(",", saleOrderDatas.Select(x => ("'" + x.OrderNo + "'")).ToList());
            var query = new SaleOrderQuery()
            {
                TenantId = SysEnvironment.LoginData.OperatorData.TenantId,
                OrderNos = billNos,
                IsAttachItems = "1",
                IsAttachPayItems = "1",
                IsAttachMemberInfo = "1"
            };
            // A separate proxy instance serves both the Select and SelectOffline lookups below.
            var proxy = new SaleOrderProxy();
            var dgydOrder = proxy.Select(query);

            // On a failed local lookup the booking data is returned untouched, so the caller still
            // gets every order, just without local details.
            if (!string.IsNullOrEmpty(dgydOrder.ErrMessage))
            {
                GLog.Instance.WriteLog("获取本地预定订单异常:" + dgydOrder.ErrMessage, GLogEnum.Warn);
                return saleOrderDatas;
            }
            for (var i = 0; i < saleOrderDatas.Count; i++)
            {
                var item = saleOrderDatas[i];
                // Only the first local record with the same OrderNo is used; an order with no
                // local match keeps its booking-side data.
                var value = dgydOrder.Data.Where(x => x.OrderNo == item.OrderNo).FirstOrDefault();
                if (value != null)
                {
                    // The local record replaces the list entry, so the booking object is saved
                    // first and reattached. The booking's memo wins when it is not blank, and
                    // SaleAmount always comes from the booking amount, not from the local total.
                    var bakingBookOrder = item.BakingBookOrder;
                    item = value;
                    item.BakingBookOrder = bakingBookOrder;
                    item.Memo = string.IsNullOrWhiteSpace(item.BakingBookOrder.Memo) ? item.Memo : item.BakingBookOrder.Memo;
                    item.SaleAmount = bakingBookOrder.Amount.Value;
                    saleOrderDatas[i] = item;
                }
            }
            // The offline lookup runs only when at least one order has PayFlag set, but it filters
            // by every order number, not just the paid ones.
            if (saleOrderDatas.Where(x => x.BakingBookOrder.PayFlag).ToList().Count > 0)
            {
                var offlineOrderQuery = new LocalMode.BaseInfo.Offline.OfflineOrderQuery();
                // The status value and the other filters are passed to SelectOffline as they
                // stand.
                offlineOrderQuery.Status = -99;
                offlineOrderQuery.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                offlineOrderQuery.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
                offlineOrderQuery.BillNos = billNos;
                offlineOrderQuery.NoHavSaleFlow = false;
                var dgydOrderRecord = proxy.SelectOffline(offlineOrderQuery);

                // If this second lookup fails, the list already holds the merges from the first
                // pass and is returned as is.
                if (!string.IsNullOrEmpty(dgydOrderRecord.ErrMessage))
                {
                    GLog.Instance.WriteLog("获取本地预定订单异常:" + dgydOrderRecord.ErrMessage, GLogEnum.Warn);
                    return saleOrderDatas;
                }
                // This pass runs over the list the first pass may already have changed. An offline
                // record therefore overrides a local record with the same OrderNo, and the booking
                // fields are carried over again from the entry.
                for (var i = 0; i < saleOrderDatas.Count; i++)
                {
                    var item = saleOrderDatas[i];
                    var value = dgydOrderRecord.Data.Where(x => x.OrderNo == item.OrderNo).FirstOrDefault();
                    if (value != null)
                    {
                        var bakingBookOrder = item.BakingBookOrder;
                        item = value;
                        item.BakingBookOrder = bakingBookOrder;
                        item.Memo = string.IsNullOrWhiteSpace(item.BakingBookOrder.Memo) ? item.Memo : item.BakingBookOrder.Memo;
                        item.SaleAmount = bakingBookOrder.Amount.Value;
                        saleOrderDatas[i] = item;
                    }
                }
            }

            // Orders whose FromType is BakedApp get ItemData looked up by ItemId in the cached
            // SystemParmProxy.itemDataList; this is skipped entirely when the cache is null or
            // empty.
            var bakedOrder = saleOrderDatas.Where(x => x.BakingBookOrder.FromType == BakingOrderFromType.BakedApp).ToList();
            if (SystemParmProxy.itemDataList?.Count > 0 && bakedOrder.Count > 0)
            {
                foreach (var record in bakedOrder)
                {
                    foreach (var item in record.ItemList)
                    {
                        var itemData = SystemParmProxy.itemDataList.Where(x => x.ItemId == item.ItemId).FirstOrDefault();
                        // When no cached item matches, a blank ItemData with an empty PriceData is
                        // set, so after this loop ItemData and its PriceData are never null for
                        // these orders.
                        item.ItemData = itemData ?? new LocalMode.BaseInfo.Item.ItemData() { PriceData = new LocalMode.BaseInfo.Item.ItemPriceData() };
                    }
                }
            }
            return saleOrderDatas;
        }

        /// <summary>
        /// 查询预定订单列表
        /// </summary>
        /// <param name="_saleOrderQuery">查询参数</param>
        /// <param name="_pageIndex">页索引</param>
        /// <param name="_pageSize">页大小</param>
        /// <returns>订单列表</returns>
        public PaginationResult<List<SaleOrderData>> SelectPage_DGYD(SaleOrderQuery _saleOrderQuery, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            // The page starts with zero counts and an empty list, which is what the caller sees
            // when the service returns no order list or an exception occurs before anything is
            // added.
            PaginationResult<List<SaleOrderData>> pageData = new PaginationResult<List<SaleOrderData>>(_pageIndex, _pageSize);

            pageData.RecNum = 0;
            pageData.PageCount = 0;
            pageData.Data = new List<SaleOrderData>();

            try
            {
                var servicce = new SerivceDAL.Baked.BakedService();
                // Maps the query to the service's status filter, with -1 as the default.
                // Self-pickup gives 0; otherwise StateValues "3" gives 已提交. IsPay overrides both
                // back to -1, so a paid self-pickup query sends -1.
                int OrderStatus = -1;
                if (_saleOrderQuery.OrderDeliverType == OrderDeliverType.自取)//自取
                {
                    OrderStatus = 0;
                }
                else if (_saleOrderQuery.StateValues == "3")
                {
                    OrderStatus = (int)BakingOrderStatus.已提交;
                }
                if (_saleOrderQuery.IsPay)
                {
                    OrderStatus = -1;
                }

                var result = servicce.GetBakedOrder(_pageIndex, _pageSize, _saleOrderQuery.SearchText, _saleOrderQuery.FromDate, _saleOrderQuery.ToDate, OrderStatus, _saleOrderQuery.IsPay,BakingOrderStatus.None);

                // A reply without Data or without an OrderList yields an empty page with no error
                // message.
                if (result.Data != null && result.Data["OrderList"] != null)
                {
                    // The page count and record count are parsed only when present. A non-numeric
                    // value leaves 0 because int.TryParse writes 0 on failure.
                    string pc = result.Data["TotalPages"]?.ToString();
                    string rc = result.Data["TotalItems"]?.ToString();
                    if (!string.IsNullOrEmpty(pc))
                    {
                        int pageCount = 0;
                        int.TryParse(pc, out pageCount);
                        pageData.PageCount = pageCount;
                    }
                    if (!string.IsNullOrEmpty(rc))
                    {
                        int recNum = 0;
                        int.TryParse(rc, out recNum);
                        pageData.RecNum = recNum;
                    }
                    // Each JSON order is turned back into a string because ConvertToSaleOrderData
                    // takes a list of strings.
                    var list=new List<string>();
                    foreach (var jtoken in result.Data["OrderList"] )
                    {
                        list.Add(jtoken.ToString());
                    }

                    // Orders are added only after the merge with local data finishes, so an
                    // exception inside it leaves Data empty even though PageCount and RecNum may
                    // already be set.
                    pageData.Data.AddRange(GetDgydSaleOrderData(servicce.ConvertToSaleOrderData(list)));
                }
                return pageData;

            }
            catch (Exception ex)
            {
                // The exception text is kept in ErrMessage and the partly filled page is still
                // returned.
                pageData.ErrMessage = "error from SaleOrderProxy.SelectPage_DGYD()：" + ex.Message;
            }

            return pageData;
        }

        /// <summary>
        /// 查询待完成订单
        /// </summary>
        /// <param name="_offlineOrderQuery">查询参数</param>
        /// <param name="_pageIndex">页索引</param>
        /// <param name="_pageSize">页大小</param>
        /// <returns>订单列表</returns>
        private PaginationResult<List<SaleOrderData>> SelectPageFinish_ELM(OfflineOrderQuery _offlineOrderQuery, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            // Rebuilds the offline query as a sale query for unsettled orders in the "Finished"
            // state, newest first, with desks, items and member info attached. TenantId comes from
            // the current login, not from the offline query.
            SaleOrderQuery _saleOrderQuery = new SaleOrderQuery();
            _saleOrderQuery.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            _saleOrderQuery.FromType = _offlineOrderQuery.FromType;
            _saleOrderQuery.FromDate = _offlineOrderQuery.FromDate;
            _saleOrderQuery.ToDate = _offlineOrderQuery.ToDate;
            _saleOrderQuery.StateValues = "Finished";
            _saleOrderQuery.PayState = OrderPayState.未结账;
            _saleOrderQuery.SearchText = _offlineOrderQuery.SearchText;
            _saleOrderQuery.IsAttachDesks = "1";
            _saleOrderQuery.IsAttachItems = "1";
            _saleOrderQuery.IsAttachMemberInfo = "1";
            _saleOrderQuery.IsAscOrderBy = "0";

            return this.SelectPage_ELM(_saleOrderQuery, _pageIndex, _pageSize, _isGetRecCount);
        }

        /// <summary>
        /// 退菜
        /// </summary>
        /// <param name="_saleOrderData">订单信息</param>
        /// <param name="_saleItemData">退菜的明细</param>
        /// <returns></returns>
        private SQLResult<SaleOrderData> ReturnItem_ELM(SaleOrderData _saleOrderData, SaleItemData _saleItemData)
        {            
            return new SQLResult<SaleOrderData>();
        }

        /// <summary>
        /// 退单(退整个订单，非退订单中的部分菜)
        /// </summary>
        /// <returns></returns>
        private SQLResult<SaleOrderData> ReturnOrder_ELM(SaleOrderData _saleOrderData)
        {
            return new SQLResult<SaleOrderData>();
        }



        /// <summary>
        /// 美团订单
        /// </summary>
        /// <param name="_saleOrderQuery"></param>
        /// <param name="_pageIndex"></param>
        /// <param name="_pageSize"></param>
        /// <param name="_isGetRecCount"></param>
        /// <returns></returns>
        private PaginationResult<List<SaleOrderData>> SelectPage_CandaoMeituan(SaleOrderQuery _saleOrderQuery, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            PaginationResult<List<SaleOrderData>> pageData = new PaginationResult<List<SaleOrderData>>(_pageIndex, _pageSize);

            pageData.RecNum = 0;
            pageData.PageCount = 0;
            pageData.Data = new List<SaleOrderData>();

            try
            {
                // Candao and WSX paging both take a PagerViewModel, and both pass StateValues
                // through GetMeituanStateValues before the call.
                var takeawayCandaoProxy = new TakeawayCandaoProxy();
                var paginationQuery = new PagerViewModel();
                paginationQuery.PageSize = _pageSize;
                paginationQuery.CurrentPage = _pageIndex;
                var stateValues = GetMeituanStateValues(_saleOrderQuery.StateValues);
                // The proxy's result replaces the prepared empty page, so its counts and list are
                // returned exactly as the takeaway proxy built them.
                pageData = takeawayCandaoProxy.SelectOrders(_saleOrderQuery,stateValues, paginationQuery,_saleOrderQuery.OrderDeliverType);
            }
            catch (Exception ex)
            {
                // Only an exception leaves the prepared empty page in place, now carrying this
                // message.
                pageData.ErrMessage = "error from SaleOrderProxy.SelectPage_MeiTuan()：" + ex.Message;
            }

            return pageData;
        }

        /// <summary>
        /// 美团完成订单
        /// </summary>
        /// <param name="_saleOrderQuery"></param>
        /// <param name="_pageIndex"></param>
        /// <param name="_pageSize"></param>
        /// <param name="_isGetRecCount"></param>
        /// <returns></returns>
        private PaginationResult<List<SaleOrderData>> SelectPageFinish_CandaoMeituan(OfflineOrderQuery _offlineOrderQuery, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            // Uses the same field mapping as the ELM finished-order query, then goes to the Candao
            // paging method instead.
            SaleOrderQuery _saleOrderQuery = new SaleOrderQuery();
            _saleOrderQuery.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            _saleOrderQuery.FromType = _offlineOrderQuery.FromType;
            _saleOrderQuery.FromDate = _offlineOrderQuery.FromDate;
            _saleOrderQuery.ToDate = _offlineOrderQuery.ToDate;
            _saleOrderQuery.StateValues = "Finished";
            _saleOrderQuery.PayState = OrderPayState.未结账;
            _saleOrderQuery.SearchText = _offlineOrderQuery.SearchText;
            _saleOrderQuery.IsAttachDesks = "1";
            _saleOrderQuery.IsAttachItems = "1";
            _saleOrderQuery.IsAttachMemberInfo = "1";
            _saleOrderQuery.IsAscOrderBy = "0";

            return this.SelectPage_CandaoMeituan(_saleOrderQuery, _pageIndex, _pageSize, _isGetRecCount);
        }

        #region 外卖订单

        /// <summary>
        /// 外卖订单-未完成
        /// </summary>
        /// <param name="_saleOrderQuery"></param>
        /// <param name="_pageIndex"></param>
        /// <param name="_pageSize"></param>
        /// <param name="_isGetRecCount"></param>
        /// <returns></returns>
        private PaginationResult<List<SaleOrderData>> SelectPage_WSX(SaleOrderQuery _saleOrderQuery, int _pageIndex, int _pageSize, TakeawayType takeawayType, bool _isGetRecCount)
        {
            // Works the same way as the Candao method, except that takeawayType is passed along so
            // TakeawayWSXwmProxy can tell the takeaway channels apart.
            PaginationResult<List<SaleOrderData>> pageData = new PaginationResult<List<SaleOrderData>>(_pageIndex, _pageSize);

            pageData.RecNum = 0;
            pageData.PageCount = 0;
            pageData.Data = new List<SaleOrderData>();

            try
            {
                var takeawayWSXwmProxy = new TakeawayWSXwmProxy();
                var paginationQuery = new PagerViewModel();
                paginationQuery.PageSize = _pageSize;
                paginationQuery.CurrentPage = _pageIndex;
                var stateValues = GetMeituanStateValues(_saleOrderQuery.StateValues);
                pageData = takeawayWSXwmProxy.SelectOrders(_saleOrderQuery, stateValues, paginationQuery, takeawayType,_saleOrderQuery.OrderDeliverType);
            }
            catch (Exception ex)
            {
                pageData.ErrMessage = "error from SaleOrderProxy.SelectPage_MeiTuan()：" + ex.Message;
            }

            return pageData;
        }

        /// <summary>
        /// 外卖订单-已完成
        /// </summary>
        /// <param name="_offlineOrderQuery"></param>
        /// <param name="_pageIndex"></param>
        /// <param name="_pageSize"></param>
        /// <param name="_isGetRecCount"></param>
        /// <returns></returns>
        private PaginationResult<List<SaleOrderData>> SelectPageFinish_WSX(OfflineOrderQuery _offlineOrderQuery, int _pageIndex, int _pageSize, bool _isGetRecCount, TakeawayType takeawayType)
        {
            // takeawayType is the last parameter here but comes before _isGetRecCount in
            // SelectPage_WSX, so the arguments are reordered in the call below.
            SaleOrderQuery _saleOrderQuery = new SaleOrderQuery();
            _saleOrderQuery.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            _saleOrderQuery.FromType = _offlineOrderQuery.FromType;
            _saleOrderQuery.FromDate = _offlineOrderQuery.FromDate;
            _saleOrderQuery.ToDate = _offlineOrderQuery.ToDate;
            _saleOrderQuery.StateValues = "Finished";
            _saleOrderQuery.PayState = OrderPayState.未结账;
            _saleOrderQuery.SearchText = _offlineOrderQuery.SearchText;
            _saleOrderQuery.IsAttachDesks = "1";
            _saleOrderQuery.IsAttachItems = "1";
            _saleOrderQuery.IsAttachMemberInfo = "1";
            _saleOrderQuery.IsAscOrderBy = "0";

            return this.SelectPage_WSX(_saleOrderQuery, _pageIndex, _pageSize, takeawayType, _isGetRecCount);
        }
        #endregion

        /// <summary>
        /// 查询异常订单
        /// </summary>
        /// <param name="_saleOrderQuery"></param>
        /// <param name="_pageIndex"></param>
        /// <param name="_pageSize"></param>
        /// <param name="_isGetRecCount"></param>
        /// <returns></returns>
        public PaginationResult<List<SaleOrderData>> SelectPage_YCDD(SaleOrderQuery _saleOrderQuery, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            // The abnormal-order page holds a single SaleOrderData whose only set field is Msg,
            // filled by GetErrOrderReturnMsg. RecNum and PageCount stay 0 even though the list has
            // one entry.
            PaginationResult<List<SaleOrderData>> pageData = new PaginationResult<List<SaleOrderData>>(_pageIndex, _pageSize);
            pageData.RecNum = 0;
            pageData.PageCount = 0;
            pageData.Data = new List<SaleOrderData>();
            try
            {
                var orderData = new SaleOrderData();
                // If GetErrOrderReturnMsg throws, no entry is added and the exception text goes
                // into ErrMessage.
                orderData.Msg = GetErrOrderReturnMsg(_saleOrderQuery);
                pageData.Data.Add(orderData);
            }
            catch (Exception ex)
            {
                pageData.ErrMessage = "error from SaleOrderProxy.SelectPage_YCDD()：" + ex.Message;
            }
            return pageData;
        }
        
    }
}
