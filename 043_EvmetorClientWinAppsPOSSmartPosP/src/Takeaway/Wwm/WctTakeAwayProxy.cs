/*
 * Connects POS sale orders with a remote takeaway service for one order source. It pages remote
 * order lists and merges them with locally stored offline orders. It pushes state changes (accept,
 * cancel, deliver, pick-up, pick-up reminder) as JSON posts, and keeps a local takeaway-order
 * table in step through TakeawayOrderDao. Most outbound calls share one shape: a JObject with
 * tenant, branch, order number and a resetdb flag from ResetDB, passed through
 * RequestService.SetApiRequst and posted with myhttpHelper, where status 1 means success and msg
 * carries the error. Local-table writes start from ConvertToWwmTakeAwayOrders, whose Pending
 * status each caller overrides. PrintOrder and UpdateProgressState handle kitchen, receipt, slip
 * and label printing, and mark printed items.
 */
using Microsoft.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Takeaway;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Offline;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway.Candao.ApiResponse;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway.Candao.ApiResponse.MeiTuan;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Offline;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.DataExchange;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.BillData;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.Common;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Takeaway.Wwm
{
    /// <summary>
    /// Holds no per-order state between calls: each method builds its own request body and DAO
    /// objects, and the instance fields are helpers plus a config reference.
    /// </summary>
    public class WctTakeAwayProxy
    {
        /// <summary>
        /// True unless a config with a wct3Config section is loaded and its WwmApiResetDB is
        /// exactly "0". So no config or no section gives true, "0" gives false, and "1", "" or any
        /// other text gives true. The value goes into every request body this class builds, as
        /// resetdb.
        /// </summary>
        public bool ResetDB => m_config == null || m_config.wct3Config == null || m_config.wct3Config.WwmApiResetDB != "0";
        private readonly List<JObject> meituanOrders = new List<JObject>();
        /// <summary>
        /// Shared JSON poster for the list, state-update and reminder calls; Commit instead posts
        /// through the static SysHttpHelper.
        /// </summary>
        private readonly myhttpHelper m_myhttpHelper = new myhttpHelper();
        private static readonly string _updateEleMessageTime = string.Empty;
        /// <summary>
        /// Used by ReceiveOrder for the offline save and delete, and by UpdateProgressState for the
        /// stored item progress update.
        /// </summary>
        private SaleOrderProxy saleOrderProxy = new SaleOrderProxy();
        private static string m_token;
        private static JObject m_takeawayapitoken = new JObject();
        /// <summary>
        /// Holds the Config object read when the proxy is constructed; ResetDB reads through this
        /// reference on each access.
        /// </summary>
        private EasyConfig.Model.Config m_config = EasyConfig.EasyConfigCy.Instance.Config;

        #region 微餐厅外卖查询
        /// <summary>
        /// 获取微餐厅外卖订单列表
        /// </summary>
        /// <param name="_saleOrderQuery"></param>
        /// <param name="_status"></param>
        /// <param name="_page"></param>
        /// <returns></returns>
        public PaginationResult<List<SaleOrderData>> SelectWWMOrders(SaleOrderQuery _saleOrderQuery, TakeawayMenuType _status,
            PagerViewModel _page,OrderDeliverType orderDeliverType = OrderDeliverType.TakeOut)
        {
            // The page index and size are echoed from _page unchanged, while GetOrderList sends
            // CurrentPage + 1 to the remote side; PageCount and RecNum come from the remote
            // response. The rows returned are local offline orders matched to the remote rows by
            // Select_OffLineOrder, with remote customer and status fields laid over them.
            PaginationResult<List<SaleOrderData>> return_data = new PaginationResult<List<SaleOrderData>>();
            try
            {
                return_data.PageIndex = _page.CurrentPage;
                return_data.PageSize = _page.PageSize;

                var ret = GetOrderList(_saleOrderQuery, _status, _page, orderDeliverType);
                // A missing response layer or a non-empty error ends here without rows.
                // GetOrderList keeps remote data even when status is not 1, but its error text
                // still routes that case here.
                if (ret == null || ret.Data == null || ret.Data.data == null || !string.IsNullOrEmpty(ret.ErrMessage))
                {
                    return_data.ErrMessage = ret.ErrMessage;
                    return return_data;
                }
                List<TakeawayOrder> ret_data = ret.Data.data;
                return_data.PageCount = ret.Data.PageCounts;
                return_data.RecNum = ret.Data.ItemCounts;
                List<SaleOrderData> _data = new List<SaleOrderData>();

                // Wraps each order number in single quotes in place, on the remote objects
                // themselves, so the join below gives a list such as 'A1','B2' for the offline
                // query's BillNos. Select_OffLineOrder matches offline orders against this quoted
                // form, so the quoting must happen before that call.
                ret_data.ForEach(f => f.orderNo = "'" + f.orderNo + "'");

                var _biilnos = string.Join(",", ret_data.Select(f => f.orderNo));
                // With no remote rows, no offline query runs and Data is an empty list. A null
                // from Select_OffLineOrder sets the error message, and Data is then null rather
                // than empty.
                if (ret_data.Count() > 0)
                {
                    _data = Select_OffLineOrder(ret_data, _biilnos);
                    if (_data == null)
                    {
                        return_data.ErrMessage = "获取微餐厅外卖离线订单失败";
                    }
                }
                return_data.Data = _data;
            }
            catch (Exception ex)
            {
                return_data.ErrMessage = string.Format("获取微餐厅外卖单据列表，失败,原因：{0}", ex.Message);
                GLog.Instance.WriteLog(return_data.ErrMessage, GLogEnum.异常);
            }
            return return_data;
        }
        #endregion

        #region 微餐厅外卖保存
        /// <summary>
        /// 将订单推送至云端
        /// </summary>
        /// <param name="_saleOrderData"></param>
        /// <returns></returns>
        public SQLResult<bool> Commit(SaleOrderData _saleOrderData)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            try
            {
                #region 同步至餐道中心
                // Posts the body from ReqCommitData to API_COMMITWMBILL. A transport error string
                // is returned at once; otherwise ToResponseCode reads the JSON reply, where Code
                // "0" means success. ReceiveOrder calls this only after the sale order has been
                // committed through SaleOrderService.
                var url = SysConfig.API_COMMITWMBILL;
                var body = ReqCommitData(_saleOrderData);
                var ret = SysHttpHelper.Post(url, body.ToString());
                if (!string.IsNullOrEmpty(ret.ErrorMessage))
                {
                    result.ErrMessage = ret.ErrorMessage;
                    return result;
                }
                result = ToResponseCode(ret);
                #endregion
            }
            catch (Exception ex)
            {
                result.ErrMessage = "error from WctTakeAwayProxy.Commit():" + ex.Message;
            }
            return result;
        }

        /// <summary>
        /// DESC:保存微餐厅外卖订单到本地
        /// </summary>
        /// <param name="_order"></param>
        /// <returns></returns>
        public SQLResult<TakeawayOrder> SaveWwmTakeawayorder(SaleOrderData _order)
        {
            SQLResult<TakeawayOrder> ret = new SQLResult<TakeawayOrder>();
            try
            {
                // Inserts only when no local record exists for the order number; an existing
                // record is not updated. Calling this twice for one order therefore inserts the
                // first time and returns an "already exists" error with no Data the second time.
                TakeawayOrderDao takeawayOrderDao = new TakeawayOrderDao();
                TakeawayOrder wwmTakeAwayOrders = ConvertToWwmTakeAwayOrders(_order);
                GLog.Instance.WriteLog("保存微餐厅外卖订单到本地 TakeAwayOrders :[" + wwmTakeAwayOrders.orderNo + "], 状态为:" + wwmTakeAwayOrders.orderStatus, GLogEnum.微餐厅外卖);
                // A failed existence check stops before any insert, so a lookup error never
                // produces a duplicate row.
                var existResult = takeawayOrderDao.ExistByOrderNo(wwmTakeAwayOrders.orderNo);
                if (!string.IsNullOrWhiteSpace(existResult.ErrMessage))
                {
                    ret.ErrMessage = existResult.ErrMessage;
                    GLog.Instance.WriteLog(existResult.ErrMessage, GLogEnum.微餐厅外卖);
                    return ret;
                }
                if (!existResult.Data)
                {
                    var tTakeAwayOrders = takeawayOrderDao.Insert(wwmTakeAwayOrders);
                    if (!string.IsNullOrEmpty(tTakeAwayOrders.ErrMessage))
                    {
                        GLog.Instance.WriteLog("微餐厅外卖订单:[" + wwmTakeAwayOrders.orderNo + "],保存本地 TakeAwayOrders 失败,原因：" + tTakeAwayOrders.ErrMessage, GLogEnum.微餐厅外卖);
                    }
                    // The insert result is returned as is, including its error, which is only
                    // logged here.
                    return tTakeAwayOrders;
                }
                ret.ErrMessage = "微餐厅外卖订单[" + wwmTakeAwayOrders.orderNo + "]，已存在！";
                GLog.Instance.WriteLog(ret.ErrMessage, GLogEnum.微餐厅外卖);

            }
            catch (Exception ex)
            {
                ret.ErrMessage = string.Format("微餐厅外卖保存本地 TakeAwayOrders 失败,原因：{0}", ex.Message);
                GLog.Instance.WriteLog(ret.ErrMessage, GLogEnum.微餐厅外卖);
            }
            return ret;
        }
        #endregion

        #region 微餐厅外卖动作
        /// <summary>
        /// Fetches one page of remote orders for the logged-in tenant and branch. The menu tab and
        /// deliver type are turned into status and send-type filters, and the search text and date
        /// range are passed through.
        /// </summary>
        public SQLResult<GetOrderListClientResponse> GetOrderList(SaleOrderQuery _saleOrderQuery,
            TakeawayMenuType _status,
            PagerViewModel _page, OrderDeliverType orderDeliverType = OrderDeliverType.TakeOut)
        {
            // Each call blocks the calling thread for 100 ms before building the request;
            // SelectWWMOrders inherits this delay on every page load.
            System.Threading.Thread.Sleep(100);
            SQLResult<GetOrderListClientResponse> ret = new SQLResult<GetOrderListClientResponse>();
            try
            {
                // Both filters are integer lists re-serialized into JSON arrays. For example, the
                // Receive tab with TakeOut gives statuses Pending, Accepted and Refunding and
                // sendTypes [1].
                List<int> ls_status = ConvertToTakeawayOrderStatus(_status);
                List<int> ls_sendTypes = ConvertToTakeawayOrderDeliverType(orderDeliverType, _status);
                var body_data = new JObject();
                #region 请求菜到
                body_data["tenantId"] = SysEnvironment.LoginData.OperatorData.TenantId;
                body_data["branchId"] = SysEnvironment.LoginData.OperatorData.BranchId;
                // CurrentPage 0 is sent as page 1, CurrentPage 2 as page 3.
                body_data["page"] = _page.CurrentPage + 1;
                body_data["PageSize"] = _page.PageSize;
                body_data["statuses"] = JsonConvert.DeserializeObject<JToken>(JsonConvert.SerializeObject(ls_status));
                body_data["sendTypes"] = JsonConvert.DeserializeObject<JToken>(JsonConvert.SerializeObject(ls_sendTypes));
                body_data["Filter"] = _saleOrderQuery.SearchText;
                body_data["beginTime"] = _saleOrderQuery.FromDate;
                body_data["endTime"] = _saleOrderQuery.ToDate;
                body_data["resetdb"] = ResetDB;
                // SetApiRequst is applied to the body before every myhttpHelper post in this
                // class; Commit's post is the one that skips it.
                RequestService.SetApiRequst(body_data);
                BaseCandaoApiResponse<GetOrderListClientResponse> ret_takeaway = m_myhttpHelper.Post<BaseCandaoApiResponse<GetOrderListClientResponse>>(SysConfig.API_GETWMBILL, body_data);
                #endregion

                // Data is assigned before the status check, so a failed response can come back
                // with both data and ErrMessage; callers decide by ErrMessage.
                ret.Data = ret_takeaway.data;
                if (ret_takeaway.status != 1)
                {
                    ret.ErrMessage = ret_takeaway.msg;
                }
            }
            catch (Exception ex)
            {
                ret.ErrMessage = string.Format("获取微餐厅外卖单据列表异常,原因：{0}", ex.Message);
            }
            return ret;
        }
        /// <summary>
        /// 查询离线订单
        /// </summary>
        /// <param name="takeawaylist"></param>
        /// <param name="biilnos"></param>
        /// <returns></returns>
        public List<SaleOrderData> Select_OffLineOrder(List<TakeawayOrder> takeawaylist,string biilnos)
        {
            try
            {
                // Loads local offline orders by the quoted, comma-joined bill numbers for the
                // logged-in tenant and branch, with Status set to -99 as given. Each one is
                // converted to a SaleOrderData and gets fields from its matching remote
                // TakeawayOrder. Any exception ends in null as well, so callers see null for both
                // query and conversion failures.
                var pro = new OfflineOrderProxy();
                var saleDao = new SaleOrderProxy();
                List<SaleOrderData> ls_data = new List<SaleOrderData>();
                OfflineOrderQuery _offlineOrderQuery = new OfflineOrderQuery();
                _offlineOrderQuery.Status = -99;
                _offlineOrderQuery.BillNos = biilnos;
                _offlineOrderQuery.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                _offlineOrderQuery.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
                var ret_data = pro.Select(_offlineOrderQuery);
                if (!string.IsNullOrEmpty(ret_data.ErrMessage))
                {
                    GLog.Instance.WriteLog(string.Format("微餐厅外卖获取离线订单错误, 原因：{0}", ret_data.ErrMessage), GLogEnum.异常);
                    // Returns null rather than an empty list. Callers must handle null, and
                    // SelectWWMOrders reports it as an error.
                    return null;
                }
                foreach (var item in ret_data.Data) // 外卖单转换为微餐厅单
                {
                    var offdata = saleDao.ConvertToSaleOrder(item);
                    // Compares against the quoted numbers made in SelectWWMOrders: offline OrderNo
                    // A1 matches remote orderNo 'A1'. If an offline order has no remote
                    // counterpart, First throws, and the catch below returns null for the whole
                    // page.
                    var ls_tak = takeawaylist.Where(f => f.orderNo == "'" + offdata.OrderNo + "'").First();
                    // CreateTime comes from the offline bill date, and any payment line at all
                    // marks the order Paid.
                    offdata.CreateTime = item.BillDate;
                    if (offdata.PayList.Count() > 0)
                    {
                        offdata.PayState = OrderPayState.Paid;
                    }
                    // Customer details, state and deliver type are taken from the remote record
                    // and replace the converted offline values; of the drivers, only the first
                    // one's name is copied.
                    offdata.CustomerInfo.ArriveAddress = ls_tak.address;
                    offdata.CustomerInfo.Telephone = ls_tak.phone;
                    offdata.CustomerInfo.CustomerName = ls_tak.name;
                    offdata.CustomerInfo.ArriveNote = ls_tak.sendTime;
                    offdata.State = ConvertToOrderState(ls_tak.orderStatus);
                    offdata.OrderDeliverType = ConvertToOrderDeliverType(ls_tak.orderType);
                    if (ls_tak.orderDriverList?.Count > 0)
                    {
                        offdata.CustomerInfo.SendName = ls_tak.orderDriverList[0].name;
                    }
                    ls_data.Add(offdata);
                }
                return ls_data;
            }
            catch(Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("系统错误, 原因：{0}",ex.Message), GLogEnum.异常);
                return null;
            }

        }
        /// <summary>
        /// 取消订单
        /// </summary>
        /// <param name="_order"></param>
        /// <returns></returns>
        public SQLResult<JObject> CancelOrder(SaleOrderData _order,bool isReturn = false)
        {
            // Sends the Cancel status to API_UPDATESTATE. With isReturn true, both the request and
            // the local update use SourceBillNo instead of OrderNo; ConvertToReturnData sets that
            // field to the original sale's number, so a return order cancels its source order. A
            // remote failure returns before any local change.
            SQLResult<JObject> ret = new SQLResult<JObject>();
            var orderNo = _order.OrderNo;
            JObject body_data = new JObject();
            try
            {
                #region 请求菜到
                body_data["tenantId"] = _order.TenantId;
                body_data["branchId"] = _order.BranchId;
                body_data["orderNo"] = isReturn ? _order.SourceBillNo : orderNo;
                // The status is sent as the enum's integer value, the same encoding
                // DeliveringOrder and TakeOrder use.
                body_data["status"] = (int)TakeawayOrderStatus.Cancel;
                body_data["resetdb"] = ResetDB;
                RequestService.SetApiRequst(body_data);
                BaseCandaoApiResponse ret_takeaway = m_myhttpHelper.Post<BaseCandaoApiResponse>(SysConfig.API_UPDATESTATE, body_data);
                if (ret_takeaway.status != 1)
                {
                    ret.ErrMessage = ret_takeaway.msg;
                }
                else
                {
                    if (ret_takeaway.data != null)
                    {
                        ret.Data = JObject.FromObject(ret_takeaway.data);
                    }
                }
                if(!string.IsNullOrEmpty(ret.ErrMessage))
                {
                    // Remote messages containing the cancel-failure phrase get a retry hint
                    // appended; other messages are returned unchanged.
                    if (ret.ErrMessage.Contains("取消订单失败"))
                    {
                        ret.ErrMessage = ret.ErrMessage + "\n请稍后重试！";
                    }
                    return ret;
                }
                // The local takeaway record is updated only after the cloud call succeeds, and the
                // update's own result is ignored.
                UpdateTakeawayorderForCancel(_order, isReturn);
                #endregion
            }
            catch (Exception ex)
            {
                ret.ErrMessage = string.Format("取消微餐厅外卖单据[{0}]失败,原因：{1}", orderNo, ex.Message);
                GLog.Instance.WriteLog(ret.ErrMessage, GLogEnum.错误);
            }
            return ret;
        }
        /// <summary>
        /// 微餐厅自动接单
        /// </summary>
        /// <param name="_order"></param>
        /// <returns></returns>
        public SQLResult<bool> ReceiveOrder(SaleOrderData _order)
        {
            // Accepts an incoming order in stages. Orders from OrderFromType.微餐厅, or with any
            // payment whose PayModeCode is "SAV" or "SCO", are committed through SaleOrderService
            // and then pushed to the cloud by Commit; 微餐厅 orders also get a local takeaway record.
            // After that, the order is saved offline and, on success, uploaded. The offline copy
            // is deleted only if no step reported an error, and the delete's error becomes the
            // result.
            var result = new SQLResult<bool>();
            // An empty order number stops before any save or upload.
            if (string.IsNullOrEmpty(_order.OrderNo))
            {
                result.ErrMessage = string.Format("自动接单失败:订单号为空");
                return result;
            }
            if (_order.FromType == OrderFromType.微餐厅   // 微餐厅更具支付方式插入到本地微餐厅单据表中
                || _order.PayList.FindAll(f => f.PayMode.PayModeCode == "SAV" || f.PayMode.PayModeCode == "SCO").Count() > 0)
            {
                SaleOrderService saleOrderService = new SaleOrderService();
                // A PayOperId of 0 is replaced by the logged-in user id before the commit, and the
                // change is logged as a warning.
                if (_order.PayOperId == 0)
                {
                    GLog.Instance.WriteLog(string.Format("订单[{0}]接单WctTakeAwayProxy_ReceiveOrder支付操作人为0，赋值为当前登录账户id：{1}", _order.OrderNo, SysEnvironment.LoginData.OperatorData.UserId), GLogEnum.警告);
                    _order.PayOperId = SysEnvironment.LoginData.OperatorData.UserId;
                }
                // 保存微餐厅外卖单
                var send_res = saleOrderService.Commit(_order, false, null);
                if (!string.IsNullOrEmpty(send_res.ErrMessage)){
                    // When the commit reports that the sale order already exists, the offline copy
                    // is deleted through saleOrderProxy. On any failed commit, IsReceivedDeskOrder
                    // is set and the cloud push is skipped, but the local steps below still run.
                    if (send_res.ErrMessage.Contains($"销售单[{_order.OrderNo}]已存在"))// 单号存在
                    {
                        saleOrderProxy.Delete(_order); // 删除订单
                    }
                    LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
                    result.ErrMessage = send_res.ErrMessage;

                }else{

                    // A new proxy instance performs the cloud push; a cloud error is kept in
                    // result but does not stop the steps below.
                    WctTakeAwayProxy wwm = new WctTakeAwayProxy();
                    // 微餐厅外卖接单
                    var res_receive = wwm.Commit(_order);
                    if (!string.IsNullOrEmpty(res_receive.ErrMessage))
                    {
                        result.ErrMessage = res_receive.ErrMessage;
                    }
                }
                // 保存微餐厅外卖单据
                if (_order.FromType == OrderFromType.微餐厅)
                {
                    SaveWwmTakeawayorder(_order);
                }
            }
            // Reached by every order past the empty-number check, whatever happened above; the
            // upload runs only when this offline save itself succeeded.
            var localOrder = saleOrderProxy.SaveToOffline(_order);
            if (string.IsNullOrEmpty(localOrder.ErrMessage))
            {
                DataExchangeProxy dataExchange = new DataExchangeProxy();
                dataExchange.UploadData(true);
            }else
            {
                result.ErrMessage = localOrder.ErrMessage;
            }
            // Any earlier error returns here and leaves the offline copy in place; otherwise the
            // copy is removed, and a delete failure is the only error reported.
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                return result;
            }
            localOrder = saleOrderProxy.Delete(_order);
            result.ErrMessage = localOrder.ErrMessage;
            return result;
        }

        /// <summary>
        /// 微餐厅外卖配送
        /// </summary>
        /// <param name="_order"></param>
        /// <returns></returns>
        public SQLResult<JObject> DeliveringOrder(SaleOrderData _order)
        {
            // Sends the Delivering status to API_UPDATESTATE together with the driver name from
            // CustomerInfo.SendName. A remote failure returns the remote message with a
            // delivery-failure suffix.
            SQLResult<JObject> ret = new SQLResult<JObject>();
            // Read with ?. so that a null order reaches the check below instead of throwing.
            var orderNo = _order?.OrderNo;
            JObject body_data = new JObject();

            if (_order == null)
            {
                ret.ErrMessage = "请选择配送订单！";
                return ret;
            }

            if (string.IsNullOrEmpty(orderNo))
            {
                ret.ErrMessage = "订单号不能为空！";
                return ret;
            }

            try
            {
                // The local record is set to delivering before the cloud call, and that update's
                // result is not checked.
                UpdateTakeawayorderForDelivering(_order);
                #region 请求菜到
                body_data["tenantId"] = _order.TenantId;
                body_data["branchId"] = _order.BranchId;
                body_data["orderNo"] = orderNo;
                body_data["status"] =  (int)TakeawayOrderStatus.Delivering;
                // CustomerInfo must be non-null here; otherwise the exception lands in the catch
                // after the local record has already been set to Delivering.
                body_data["DriverName"] = _order.CustomerInfo.SendName;
                body_data["resetdb"] = ResetDB;
                RequestService.SetApiRequst(body_data);
                BaseCandaoApiResponse ret_takeaway = m_myhttpHelper.Post<BaseCandaoApiResponse>(SysConfig.API_UPDATESTATE, body_data);
                if (ret_takeaway.status != 1)
                {
                    ret.ErrMessage = ret_takeaway.msg;
                }
                else
                {
                    if (ret_takeaway.data != null)
                    {
                        ret.Data = JObject.FromObject(ret_takeaway.data);
                    }
                }
                if (!string.IsNullOrEmpty(ret.ErrMessage))
                {
                    ret.ErrMessage = ret.ErrMessage + ":微餐厅外卖配送失败,\n请稍后重试！";
                    return ret;
                }
                #endregion
            }
            catch (Exception ex)
            {
                ret.ErrMessage = string.Format("微餐厅外卖配送失败,原因：{0}", ex.Message);
            }
            return ret;
        }
        /// <summary>
        /// 更新微餐厅外卖单配送状态
        /// </summary>
        /// <param name="_order"></param>
        /// <returns></returns>
        public SQLResult<bool> UpdateTakeawayorderForDelivering(SaleOrderData _order)
        {
            // Rewrites the local takeaway record with status Delivering through
            // UpdateOrderForWwmStatus, rebuilding every field from the sale order. Data is true
            // only when the DAO reports no error.
            SQLResult<bool> ret = new SQLResult<bool>();

            var orderNo = _order?.OrderNo;

            if (_order == null)
            {
                ret.ErrMessage = "请选择配送订单！";
                return ret;
            }

            if (string.IsNullOrEmpty(orderNo))
            {
                ret.ErrMessage = "订单号不能为空！";
                return ret;
            }

            try
            {
                TakeawayOrder takeawayOrder = ConvertToWwmTakeAwayOrders(_order);
                takeawayOrder.orderStatus = TakeawayOrderStatus.Delivering;
                // A non-empty SendName replaces any driver list that ConvertToWwmTakeAwayOrders
                // built from DriverName; otherwise that list, if any, is written unchanged.
                if (_order.CustomerInfo != null && !string.IsNullOrEmpty(_order.CustomerInfo.SendName))
                {
                    List<TakeawayOrderDriver> takeawayOrderDrivers = new List<TakeawayOrderDriver>();
                    TakeawayOrderDriver driver = new TakeawayOrderDriver();
                    driver.name = _order.CustomerInfo.SendName;
                    takeawayOrderDrivers.Add(driver);
                    takeawayOrder.orderDriverList = takeawayOrderDrivers;

                }
                var takeawayOrderDao = new TakeawayOrderDao();
                var rt = takeawayOrderDao.UpdateOrderForWwmStatus(takeawayOrder);
                if (!string.IsNullOrEmpty(rt.ErrMessage))
                {
                    ret.Data = false;
                    ret.ErrMessage = "微餐厅外卖配送时修改本地订单[" + orderNo + "]信息失败,原因：" + rt.ErrMessage;
                    GLog.Instance.WriteLog(ret.ErrMessage, GLogEnum.微餐厅外卖);
                    return ret;
                } else
                {
                    ret.Data = true;
                }
            }
            catch (Exception ex)
            {
                ret.Data = false;
                ret.ErrMessage = "微餐厅外卖配送时修改本地订单[" + orderNo + "]信息失败,原因：" + ex.Message;
                GLog.Instance.WriteLog(ret.ErrMessage, GLogEnum.微餐厅外卖);
            }
            return ret;
        }
        public SQLResult<bool> UpdateTakeawayorderForCancel(SaleOrderData _order, bool isReturn = false)
        {
            // Picks the order number the same way CancelOrder does (SourceBillNo when isReturn),
            // then reads the local 微餐厅 record for it. If that record is currently Delivering, it
            // is written as Complated rather than Cancel; any other state, or no record at all,
            // gives Cancel.
            SQLResult<bool> ret = new SQLResult<bool>();

            var _orderno = isReturn?_order?.SourceBillNo: _order?.OrderNo;
            TakeawayOrderStatus _takeawayOrderStatus = TakeawayOrderStatus.Cancel;
            if (_order == null)
            {
                ret.ErrMessage = "请选要取消的订单！";
                return ret;
            }
            
            if (string.IsNullOrEmpty(_orderno))
            {
                ret.ErrMessage = "订单号不能为空！";
                return ret;
            }

            try
            {
                TakeawayOrderDao takeawayOrderDao = new TakeawayOrderDao();
                TakeawayOrderQuery takeawayOrderQuery = new TakeawayOrderQuery();
                takeawayOrderQuery.TenantId = _order.TenantId;
                takeawayOrderQuery.BranchId = (long)_order.BranchId;
                takeawayOrderQuery.TakeawayType = TakeawayType.微餐厅;
                takeawayOrderQuery.OrderNo = _orderno;
                // Null Data from Select behaves like no record, and FirstOrDefault keeps only an
                // exact orderNo match.
                var offlineOrderData = takeawayOrderDao.Select(takeawayOrderQuery).Data?.FirstOrDefault(n => n.orderNo == _orderno);
                if(offlineOrderData != null &&offlineOrderData.orderStatus == TakeawayOrderStatus.Delivering)
                {
                    _takeawayOrderStatus = TakeawayOrderStatus.Complated;
                }
                TakeawayOrder takeawayOrder = ConvertToWwmTakeAwayOrders(_order);
                takeawayOrder.orderStatus = _takeawayOrderStatus;
                // ConvertToWwmTakeAwayOrders sets orderNo from OrderNo, so it is overwritten here;
                // for a return, the write then targets the source bill's record.
                takeawayOrder.orderNo = _orderno;
                var rt = takeawayOrderDao.UpdateOrderForWwmStatus(takeawayOrder);
                if (!string.IsNullOrEmpty(rt.ErrMessage))
                {
                    ret.Data = false;
                    ret.ErrMessage = "微餐厅外卖取消订单时修改本地订单[" + _orderno + "]信息失败,原因：" + rt.ErrMessage;
                    GLog.Instance.WriteLog(ret.ErrMessage, GLogEnum.微餐厅外卖);
                    return ret;
                }
                else
                {
                    ret.Data = true;
                }
            }
            catch (Exception ex)
            {
                ret.Data = false;
                ret.ErrMessage = "微餐厅外卖取消订单时修改本地订单[" + _orderno + "]信息失败,原因：" + ex.Message;
                GLog.Instance.WriteLog(ret.ErrMessage, GLogEnum.微餐厅外卖);
            }
            return ret;
        }

        public SQLResult<bool> UpdateTakeawayorderForTakeOrder(SaleOrderData _order)
        {
            // Writes status Delivering to the local record, the same status DeliveringOrder uses.
            // Drivers come only from what ConvertToWwmTakeAwayOrders builds from DriverName.
            // TakeOrder calls this before its cloud request and ignores the result.
            SQLResult< bool > ret = new SQLResult< bool >();

            var orderNo = _order?.OrderNo;

            if (_order == null)
            {
                ret.ErrMessage = "请选择要取餐订单！";
                return ret;
            }

            if (string.IsNullOrEmpty(orderNo))
            {
                ret.ErrMessage = "订单号不能为空！";
                return ret;
            }

            try
            {
                TakeawayOrder takeawayOrder = ConvertToWwmTakeAwayOrders(_order);
                takeawayOrder.orderStatus = TakeawayOrderStatus.Delivering;
                var takeawayOrderDao = new TakeawayOrderDao();
                var rt = takeawayOrderDao.UpdateOrderForWwmStatus(takeawayOrder);
                if (!string.IsNullOrEmpty(rt.ErrMessage))
                {
                    ret.Data = false;
                    ret.ErrMessage = "微餐厅外卖取餐时修改本地订单[" + orderNo + "]信息失败,原因：" + rt.ErrMessage;
                    GLog.Instance.WriteLog(ret.ErrMessage, GLogEnum.微餐厅外卖);
                    return ret;
                }
                else
                {
                    ret.Data = true;
                }
            }
            catch (Exception ex)
            {
                ret.Data = false;
                ret.ErrMessage = "微餐厅外卖取餐时修改本地订单[" + orderNo + "]信息失败,原因：" + ex.Message;
                GLog.Instance.WriteLog(ret.ErrMessage, GLogEnum.微餐厅外卖);
            }
            return ret;
        }
        /// <summary>
        /// 微餐厅外卖取餐
        /// </summary>
        /// <param name="_order"></param>
        /// <returns></returns>
        public SQLResult<JObject> TakeOrder(SaleOrderData _order)
        {
            // Pick-up counterpart of DeliveringOrder: it updates the local record first, then
            // posts status Delivering without a driver name. A remote failure returns the message
            // with a pick-up-failure suffix, while the local record keeps its new status.
            SQLResult<JObject> ret = new SQLResult<JObject>();
            var orderNo = _order?.OrderNo;
            JObject body_data = new JObject();

            if (_order == null)
            {
                ret.ErrMessage = "请选择取餐订单！";
                return ret;
            }

            if (string.IsNullOrEmpty(orderNo))
            {
                ret.ErrMessage = "订单号不能为空！";
                return ret;
            }

            try
            {
                UpdateTakeawayorderForTakeOrder(_order);
                #region 请求菜到
                body_data["tenantId"] = _order.TenantId;
                body_data["branchId"] = _order.BranchId;
                body_data["orderNo"] = orderNo;
                body_data["status"] = (int)TakeawayOrderStatus.Delivering;
                body_data["resetdb"] = ResetDB;
                RequestService.SetApiRequst(body_data);
                BaseCandaoApiResponse ret_takeaway = m_myhttpHelper.Post<BaseCandaoApiResponse>(SysConfig.API_UPDATESTATE, body_data);
                if (ret_takeaway.status != 1)
                {
                    ret.ErrMessage = ret_takeaway.msg;
                }
                else
                {
                    if (ret_takeaway.data != null)
                    {
                        ret.Data = JObject.FromObject(ret_takeaway.data);
                    }
                }
                if (!string.IsNullOrEmpty(ret.ErrMessage))
                {
                    ret.ErrMessage = ret.ErrMessage + ":微餐厅外卖取餐失败,\n请稍后重试！";
                    return ret;
                }
                #endregion
            }
            catch (Exception ex)
            {
                ret.ErrMessage = string.Format("微餐厅外卖取餐失败,原因：{0}", ex.Message);
            }
            return ret;
        }


        /// <summary>
        /// 微餐厅外卖取餐提醒
        /// </summary>
        /// <param name="_order"></param>
        public SQLResult<JObject> OrderMsgSend(SaleOrderData _order)
        {
            // Posts a pick-up reminder to API_ORDERMSGSEND with the customer name, amount, phone,
            // TakeNo as cradno, and a bill time. There is no null check on the order or its
            // customer info; any resulting exception is caught, logged and returned as ErrMessage.
            SQLResult<JObject> ret = new SQLResult<JObject>();
            JObject body_data = new JObject();
            var orderNo = _order.OrderNo;
            try
            {
                // An arrive note containing "1900" is replaced by the current local time as
                // yyyy-MM-dd HH:mm:ss; any other note is sent as is, and a null note throws into
                // the catch.
                string _arriveNote = _order.CustomerInfo.ArriveNote.Contains("1900") ? DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") : _order.CustomerInfo.ArriveNote;
                body_data["tenantId"] = _order.TenantId;
                body_data["branchId"] = _order.BranchId;
                body_data["orderNo"] = orderNo;
                body_data["name"] = _order.CustomerInfo.CustomerName;
                body_data["Price"] = _order.SaleAmount;
                body_data["billTime"] = _arriveNote;
                body_data["phone"] = _order.CustomerInfo.Telephone;
                body_data["cradno"] = _order.TakeNo;
                body_data["resetdb"] = ResetDB;
                RequestService.SetApiRequst(body_data);
                BaseCandaoApiResponse ret_meituan = m_myhttpHelper.Post<BaseCandaoApiResponse>(SysConfig.API_ORDERMSGSEND, body_data);
                if (ret_meituan.status != 1)
                {
                    ret.ErrMessage = ret_meituan.msg;
                }
                else
                {
                    if (ret_meituan.data != null)
                    {
                        ret.Data = JObject.FromObject(ret_meituan.data);
                    }
                }
            }
            catch (Exception ex)
            {
                ret.ErrMessage = string.Format("取餐提醒失败，单据[{0}],原因：{1}", orderNo, ex.Message);
                GLog.Instance.WriteLog(ret.ErrMessage, GLogEnum.错误);
            }
            return ret;
        }
        #endregion
        #region 方法
        /// <summary>
        /// 微餐厅外卖订单请求配送方式转换
        /// </summary>
        /// <param name="orderDeliverType"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public List<int> ConvertToTakeawayOrderDeliverType(OrderDeliverType orderDeliverType, TakeawayMenuType status)
        {
            // Builds the sendTypes filter for GetOrderList. TakeOut gives [1] on the Receive tab
            // and [1, 2] on any other tab; Delivering gives [2]. Every other deliver type gives
            // the seven codes 0, 5, 6, 4, 3, 1, 2 in that order.
            var result = new List<int>();
            switch (orderDeliverType)
            {
                case OrderDeliverType.TakeOut:
                    if (status == TakeawayMenuType.Receive)
                    {
                        // The break inside this branch leaves the switch, so 2 is not added for
                        // Receive.
                        result.Add(1);
                        break;
                    }
                    result.Add(1);
                    result.Add(2);
                    break;
                case OrderDeliverType.Delivering:
                    result.Add(2);
                    break;
                default:
                    result.Add(0);
                    result.Add(5);
                    result.Add(6);
                    result.Add(4);
                    result.Add(3);
                    result.Add(1);
                    result.Add(2);
                    break;
            }
            return result;
        }
        /// <summary>
        /// 微餐厅外卖存库状态转换
        /// </summary>
        /// <param name="_status"></param>
        /// <returns></returns>
        public List<int> ConvertToTakeawayOrderStatus(TakeawayMenuType _status)
        {
            // Maps the menu tab to the statuses sent to the remote list call. All asks for
            // Refunded only, Delivering for Cancel, and Done for Cancel, Delivering and Complated;
            // Waiting asks for Waiting. Receive and return_Receive share Accepted and Refunding,
            // and Receive adds Pending. Any other tab gives an empty list, which is still sent.
            var result = new List<int>();
            switch (_status)
            {
                case TakeawayMenuType.All:
                    result.Add((int)TakeawayOrderStatus.Refunded);
                    break;
                case TakeawayMenuType.Receive:
                    result.Add((int)TakeawayOrderStatus.Pending);
                    result.Add((int)TakeawayOrderStatus.Accepted);
                    result.Add((int)TakeawayOrderStatus.Refunding);
                    break;
                case TakeawayMenuType.Delivering:
                    result.Add((int)TakeawayOrderStatus.Cancel);
                    break;
                case TakeawayMenuType.Done:
                    result.Add((int)TakeawayOrderStatus.Cancel);
                    result.Add((int)TakeawayOrderStatus.Delivering);
                    result.Add((int)TakeawayOrderStatus.Complated);
                    break;
                case TakeawayMenuType.Waiting:
                    result.Add((int)TakeawayOrderStatus.Waiting);
                    break;
                case TakeawayMenuType.return_Receive:// 退单
                    result.Add((int)TakeawayOrderStatus.Accepted);
                    result.Add((int)TakeawayOrderStatus.Refunding);
                    break;
            }
            return result;
            #endregion
        }

        #region private
        /// <summary>
        /// 转换成响应（0为成功）
        /// </summary>
        /// <param name="_result"></param>
        /// <returns></returns>
        private SQLResult<bool> ToResponseCode(HttpResult _result)
        {
            // Reads an HttpResult. A non-null Error gives its message; otherwise Data is parsed as
            // a JSON object and its Code is compared as text with "0". So {"Code":0} sets Data
            // true, and {"Code":5,"Message":"x"} sets Data false with ErrMessage x. Unparseable
            // data, or a missing Code or Message key, throws inside the try, and the exception
            // message becomes ErrMessage.
            SQLResult<bool> result = new SQLResult<bool>();
            try
            {
                if (_result.Error != null)
                {
                    result.ErrMessage = _result.Error.Message;
                    return result;
                }
                JObject _jobject = (JObject)JsonConvert.DeserializeObject<JObject>(_result.Data);
                if (_jobject["Code"].ToString().Equals("0"))
                {
                    result.Data = true;
                }
                else
                {
                    result.Data = false;
                    result.ErrMessage = _jobject["Message"].ToString();
                }
                return result;
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }
            return result;
        }
        /// <summary>
        /// 转换成同步请求
        /// </summary>
        /// <param name="_data"></param>
        /// <returns></returns>
        private JObject ReqCommitData(SaleOrderData _data)
        {
            // Builds the commit body from the sale order, with state and deliver type as their
            // integer values and CardNo sent as cradno; OrderMsgSend sends TakeNo under that same
            // key. CustomerInfo must be non-null, or Commit's catch receives the exception.
            JObject _jobject = new JObject()
            {
                ["tenantId"] = _data.TenantId,
                ["branchId"] = _data.BranchId,
                ["orderId"] = _data.OrderId,
                ["orderNo"] = _data.OrderNo,
                ["name"] = _data.CustomerInfo.CustomerName,
                ["phone"] = _data.CustomerInfo.Telephone,
                ["address"] = _data.CustomerInfo.ArriveAddress,
                ["sendTime"] = _data.CustomerInfo.ArriveNote,
                ["billTime"] = _data.CreateTime,
                ["status"] = Convert.ToInt32(_data.State),
                ["cradno"] = _data.CardNo,
                ["sendType"] = (int)_data.OrderDeliverType,
                ["resetdb"] = ResetDB
            };
            return _jobject;
        }
        /// <summary>
        /// 微餐厅外卖订单转化Siss订单枚举
        /// </summary>
        /// <param name="orderType"></param>
        /// <returns></returns>
        private OrderDeliverType ConvertToOrderDeliverType(TakeawayOrderType orderType)
        {
            // Only Waimai maps to Delivering; every other order type gives TakeOut.
            // ConvertToWwmTakeAwayOrders goes the other way, storing TakeOut as Eatin and every
            // other deliver type as Waimai.
            OrderDeliverType result = OrderDeliverType.TakeOut;
            switch (orderType)
            {
                case TakeawayOrderType.Waimai:
                    result = OrderDeliverType.Delivering;
                    break;
            }
            return result;
        }

        /// <summary>
        /// 微餐厅外卖订单转化Siss订单枚举
        /// </summary>
        /// <param name="_status"></param>
        /// <returns></returns>
        private OrderState ConvertToOrderState(TakeawayOrderStatus _status)
        {
            // Maps a remote status to the POS state. Accepted and RefundCanceling both become
            // TakeOut, Refunding becomes Gettings, and Refunded becomes Paid; statuses with no
            // case, such as Waiting, stay OrderState.All.
            OrderState result = OrderState.All;
            switch (_status)
            {
                case TakeawayOrderStatus.Cancel:
                    result = OrderState.Cancel;
                    break;
                case TakeawayOrderStatus.Complated:
                    result = OrderState.签收;
                    break;
                case TakeawayOrderStatus.Refunded:
                    result = OrderState.Paid;
                    break;
                case TakeawayOrderStatus.Pending:
                    result = OrderState.Receiving;
                    break;
                case TakeawayOrderStatus.Accepted:
                    result = OrderState.TakeOut;
                    break;
                case TakeawayOrderStatus.RefundCanceling:
                    result = OrderState.TakeOut;
                    break;
                case TakeawayOrderStatus.Refunding:
                    result = OrderState.Gettings;
                    break;
                case TakeawayOrderStatus.Delivering:
                    result = OrderState.Delivering;
                    break;
            }
            return result;
        }

        /// <summary>
        /// 微餐厅外卖订单结构转化
        /// </summary>
        /// <param name="_order"></param>
        /// <returns></returns>
        private TakeawayOrder ConvertToWwmTakeAwayOrders(SaleOrderData _order)
        {
            // Same "1900" replacement as OrderMsgSend, but null-safe: with no CustomerInfo or
            // ArriveNote, the ?? false keeps the original, null, note.
            string _arriveNote = _order.CustomerInfo?.ArriveNote?.Contains("1900") ?? false ? DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") : _order.CustomerInfo?.ArriveNote;
            // Builds a complete TakeawayOrder with status Pending; the Update methods override
            // orderStatus, and sometimes orderNo and drivers, before writing.
            TakeawayOrder result = new TakeawayOrder();
            result.TenantId = _order.TenantId;
            result.BranchId = _order.BranchId;
            // orderId and orderNo both take OrderNo, and below, takeNo and tableNum both take
            // CardNo.
            result.orderId = _order.OrderNo;
            result.orderNo = _order.OrderNo;
            result.name = _order.CustomerInfo?.CustomerName;
            result.address = _order.CustomerInfo?.ArriveAddress;
            result.sendTime = _arriveNote;
            result.orderTime = _order.CreateTime;
            result.phone = _order.CustomerInfo?.Telephone;
            result.TakeawayType = TakeawayType.微餐厅;
            result.orderStatus = TakeawayOrderStatus.Pending;
            result.takeNo = _order.CardNo;
            result.sn = _order.FlowNo;
            result.thirdSn = _order.ThirdFlowNo;
            result.tableNum = _order.CardNo;
            result.orderType = (_order.OrderDeliverType == OrderDeliverType.TakeOut) ? TakeawayOrderType.Eatin : TakeawayOrderType.Waimai;
            // SaleAmount is narrowed from decimal to float for the stored price.
            result.price = (float)_order.SaleAmount;
            result.OperDate = _order.CreateTime;
            // A driver list is built only when DriverName is set; otherwise orderDriverList keeps
            // TakeawayOrder's default.
            if (!string.IsNullOrEmpty(_order.DriverName))
            {
                List<TakeawayOrderDriver> takeawayOrderDrivers = new List<TakeawayOrderDriver>();
                TakeawayOrderDriver driver = new TakeawayOrderDriver();
                driver.name = _order.DriverName;
                takeawayOrderDrivers.Add(driver);
                result.orderDriverList = takeawayOrderDrivers;
            }

            return result;
        }

        public SQLResult<SaleOrderData> ConvertToReturnData(SaleOrderData _saleOrderData)
        {
            // Makes a return copy of a sale: the copy gets SourceBillNo set to the original
            // OrderNo and SaleType Charge. How items and payments change depends on whether any
            // item is already marked 退菜. Any exception, such as a null list in the copy, is
            // returned as ErrMessage.
            SQLResult<SaleOrderData> result = new SQLResult<SaleOrderData>();
            try
            {
                result.Data = SaleOrderTool.CopySaleOrderData(_saleOrderData);
                result.Data.OrderNo = result.Data.OrderNo;
                result.Data.SourceBillNo = _saleOrderData.OrderNo;
                result.Data.SaleType = OrderType.Charge;
                // When returned items exist, only they are kept, and SaleAmount is rebuilt from
                // their real, attach, child attach and ChildddPriceAmount amounts. For example,
                // two items of 12 and 8 with no extras give 20, and only the first payment line
                // stays, with PayAmount 20.
                List<SaleItemData> return_items = result.Data.ItemList.FindAll(f => f.ActionType == SeleItemActionType.退菜);
                if (return_items != null && return_items.Count > 0)
                {
                    result.Data.ItemList = return_items;
                    result.Data.SaleAmount = decimal.Zero;
                    foreach (SaleItemData item in return_items)
                    {
                        result.Data.SaleAmount = result.Data.SaleAmount + item.SaleRealAmount + item.AttachAmount + item.ChildAttachAmount + item.ChildddPriceAmount;
                    }
                    if (result.Data.PayList != null && result.Data.PayList.Count > 0)
                    {
                        PayItemData pay = result.Data.PayList[0];
                        pay.PayAmount = result.Data.SaleAmount;
                        result.Data.PayList = new List<PayItemData>();
                        result.Data.PayList.Add(pay);
                    }
                }
                else
                {
                    // With no 退菜 items, every item is marked 退菜 and every payment is negated, so
                    // 30 becomes -30, while SaleAmount keeps its copied value.
                    foreach (SaleItemData item in result.Data.ItemList)
                    {
                        item.ActionType = SeleItemActionType.退菜;
                    }
                    foreach (PayItemData pay in result.Data.PayList)
                    {
                        pay.PayAmount = pay.PayAmount * -1;
                    }
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = string.Format("将订单转为退单失败，原因:{0}", ex.Message);
            }
            return result;
        }

        /// <summary>
        /// With both flags false, prints the kitchen order on the calling thread, then the receipt,
        /// a slip when deliver type or state is Delivering, and product labels in a background
        /// task. isOnlyWm true skips kitchen, receipt and labels but forces the slip. ib_printBill
        /// true skips kitchen, slip and labels, leaving only the receipt when isOnlyWm is false.
        /// Failures are logged, not returned.
        /// </summary>
        public void PrintOrder(SaleOrderData saleOrderData,
            List<Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder.SaleItemData> saleItemDatas,
            bool isOnlyWm = false, bool ib_printBill = false)
        {
            // 后厨
            if (!ib_printBill)
            {
                if (!isOnlyWm)   // 只退外卖小票时，不打印厨单
                {
                    try
                    {
                        Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.KitchenPrint.KitchenPrintProxy kitchenPrintProxy = new Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.KitchenPrint.KitchenPrintProxy();
                        // A kitchen-print exception is logged and does not stop the receipt, slip
                        // and label printing below.
                        kitchenPrintProxy.KitPrint(saleOrderData, saleItemDatas, LocalMode.BizCom.KitPrintType.None,null, "");
                    }
                    catch (Exception ex)
                    {
                        GLog.Instance.WriteLog(string.Format("微外卖厨打失败：{0}", ex), GLogEnum.微餐厅外卖);
                    }
                }
                
            }
            // This task is not awaited, so the method returns, and UpdateProgressState runs,
            // possibly before these prints finish.
            Task.Factory.StartNew(() =>
            {
                if (!isOnlyWm)
                {
                    // ===========外卖小票==================
                    Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel.PrintTemplate printTemplate =
                        new Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel.PrintTemplate();
                    var saleReceipt = printTemplate.SaleReceipt(saleOrderData, saleItemDatas, "结账单", false, 1, LocalMode.BizCom.OrderFromType.微餐厅);
                    // Receipt errors containing "未开启" are not logged; all other receipt errors
                    // are.
                    if (!string.IsNullOrEmpty(saleReceipt.ErrMessage) && !saleReceipt.ErrMessage.Contains("未开启"))
                    {
                        GLog.Instance.WriteLog(string.Format("微外卖小票打印失败：{0}", saleReceipt.ErrMessage), GLogEnum.微餐厅外卖);
                    }
                }

                if (!ib_printBill)
                {
                    // ==========自取单==================
                    if (saleOrderData.OrderDeliverType == OrderDeliverType.Delivering || isOnlyWm
                        || saleOrderData.State == OrderState.Delivering)
                    {
                        Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel.PrintTemplate printTemplate =
                        new Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel.PrintTemplate();
                        var print_pickuporder = printTemplate.WctTakeAwayBill(saleOrderData, saleItemDatas, "外送单");
                        if (!string.IsNullOrEmpty(print_pickuporder.ErrMessage))
                        {
                            GLog.Instance.WriteLog(string.Format("微外卖自取单/外送单打印失败：{0}", print_pickuporder.ErrMessage), GLogEnum.微餐厅外卖);
                        }
                    }
                    // ==========产品标签=========== 只有接单才打印
                    if (!isOnlyWm)
                    {
                        try
                        {
                            Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel.PrintTemplate printTemplate =
                            new Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel.PrintTemplate();
                            printTemplate.PrintLabel(saleOrderData, saleItemDatas, true);
                        }
                        catch (Exception ex)
                        {
                            GLog.Instance.WriteLog(string.Format("微外卖标签打印失败：{0}", ex), GLogEnum.微餐厅外卖);
                        }
                    }
                }
            });
            // Runs whatever the flags are, including when kitchen printing was skipped or threw;
            // its bool result is not used here.
            UpdateProgressState(saleOrderData);
        }


        // 更新后厨打单的打印状态为已打印
        private bool UpdateProgressState(
            SaleOrderData saleOrderData)
        {
            // Entity.GetIDS receives the item list, the SaleItemId and ProgressState field names
            // and the Transfer status before the stored update. The stored items of this order
            // then move from Transfer to Printed.
            Entity.GetIDS<Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder.SaleItemData>(saleOrderData.ItemList, "SaleItemId", "ProgressState",
            LocalMode.BizCom.SaleItemProgressStatus.Transfer, false);
            var updateKitchen = saleOrderProxy.UpdateItemListProgressState(saleOrderData.OrderNo,
                LocalMode.BizCom.SaleItemProgressStatus.Transfer,
                LocalMode.BizCom.SaleItemProgressStatus.Printed);

            // On failure, the in-memory item states are left untouched, so the object still shows
            // Transfer.
            if (!string.IsNullOrEmpty(updateKitchen.ErrMessage))
            {
                GLog.Instance.WriteLog(string.Format("微外卖更改打印状态错误:{0}", updateKitchen.ErrMessage), GLogEnum.微餐厅外卖);
                return false;
            }
            // Mirrors the stored change in memory: only items in Transfer become Printed, and
            // items in any other state keep it.
            foreach (var item in saleOrderData.ItemList)
            {
                if (item.ProgressState == LocalMode.BizCom.SaleItemProgressStatus.Transfer)
                {
                    item.ProgressState = LocalMode.BizCom.SaleItemProgressStatus.Printed;
                }
            }

            return true;
        }


        #endregion
    }
}
