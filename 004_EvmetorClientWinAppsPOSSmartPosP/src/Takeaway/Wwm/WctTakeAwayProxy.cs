/*
 * Connects the point of sale to a remote takeaway ordering service over HTTP and ties its orders
 * to the sales kept locally. SelectWWMOrders asks GetOrderList for one page of remote orders,
 * filtered by the status codes and send types that the conversion helpers build from the chosen
 * tab and delivery type. It then passes the quoted order numbers to Select_OffLineOrder, which
 * joins them with local offline orders and overlays the remote customer, state and delivery
 * fields. CancelOrder, DeliveringOrder, TakeOrder and OrderMsgSend each post one JSON request
 * through the shared myhttpHelper and read its status field. ReceiveOrder commits and saves a
 * received order locally, and PrintOrder starts the print jobs and then marks the items as printed
 * through the shared saleOrderProxy field.
 */
using Microsoft.Common;
using NP.Utility;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Takeaway;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Takeaway.Candao.ApiResponse;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Takeaway.Candao.ApiResponse.MeiTuan;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.BaseInfo.Offline;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.DataExchange;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Setting.KitchenPrint;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Setting.PrintTicket.PrintModel;
using Evmetor.Client.WinApps.POS.SmartPos.SerivceDAL.BillData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;
using WWM;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.Takeaway.Wwm
{
    /// <summary>
    /// 微餐厅外卖代理
    /// </summary>
    public class WctTakeAwayProxy
    {
        static string m_token;

        // 订单获取时间
        readonly static string _updateEleMessageTime = string.Empty;

        readonly List<JObject> meituanOrders = new List<JObject>();

        /// <summary>
        /// This instance is shared by ReceiveOrder and UpdateProgressState; Select_OffLineOrder
        /// creates its own local proxy instead.
        /// </summary>
        SaleOrderProxy saleOrderProxy = new SaleOrderProxy();
        /// <summary>
        /// Sends every JSON request in this class that expects a status/msg/data response; Commit
        /// goes through SysHttpHelper instead and reads a Code/Message body.
        /// </summary>
        readonly myhttpHelper m_myhttpHelper = new myhttpHelper();
        static JObject m_takeawayapitoken = new JObject();

        /// <summary>
        /// Builds one page of orders for the takeaway screen. The page number and size are copied
        /// first, and the page and record counts come from the remote reply. Data holds only the
        /// orders that Select_OffLineOrder finds locally, so it can hold fewer items than the
        /// remote page. Any exception is logged and returned as ErrMessage.
        /// </summary>
        public PaginationResult<List<SaleOrderData>> SelectWWMOrders(SaleOrderQuery _saleOrderQuery, TakeawayMenuType _status,
            PagerViewModel _page, OrderDeliverType orderDeliverType = OrderDeliverType.ServeInCateen)
        {
            PaginationResult<List<SaleOrderData>> paginationResult = new PaginationResult<List<SaleOrderData>>();
            try
            {
                paginationResult.PageIndex = _page.CurrentPage;
                paginationResult.PageSize = _page.PageSize;
                SQLResult<GetOrderListClientResponse> listResult = GetOrderList(_saleOrderQuery, _status, _page, orderDeliverType);
                // The method returns early when the reply, its payload or its list is null, or
                // when an error message is set; Data is then left unset.
                if (listResult?.Data?.data == null || !string.IsNullOrEmpty(listResult.ErrMessage))
                {
                    paginationResult.ErrMessage = listResult.ErrMessage;
                    return paginationResult;
                }
                List<TakeawayOrder> billList = listResult.Data.data;
                paginationResult.PageCount = listResult.Data.PageCounts;
                paginationResult.RecNum = listResult.Data.ItemCounts;
                List<SaleOrderData> savelist = new List<SaleOrderData>();
                // 转换云中心Data
                billList.ForEach(f => { f.orderNo = "\'" + f.orderNo + "\'"; });
                var orderNos = string.Join(",", billList.Select(f => f.orderNo));
                // An empty remote page skips the local query and returns an empty list with no
                // error.
                if (billList.Count() > 0)
                {
                    savelist = Select_OffLineOrder(billList, orderNos);
                    // The null result is still assigned to Data below, so the caller gets both the
                    // error text and a null list.
                    if (savelist == null)
                    {
                        paginationResult.ErrMessage = "获取微餐厅外卖离线订单失败";
                    }
                }
                paginationResult.Data = savelist;
            }
            catch (Exception error)
            {
                paginationResult.ErrMessage = string.Format("获取微餐厅外卖单据列表，失败,原因：{0}", error.Message);
                GLog.Instance.WriteLog(paginationResult.ErrMessage, GLogEnum.Tip);
            }
            return paginationResult;
        }

        /// <summary>
        /// Pushes a received order to the commit endpoint. The payload comes from ReqCommitData. A
        /// transport error message is returned as it stands; otherwise ToResponseCode decides
        /// success from the body's Code field.
        /// </summary>
        public SQLResult<bool> Commit(SaleOrderData _saleOrderData)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            try
            {
                var requesturl = SysConfig.API_COMMITWMBILL;
                var reqdata = ReqCommitData(_saleOrderData);
                var hr = SysHttpHelper.Post(requesturl, reqdata.ToString(),true);
                if (!string.IsNullOrEmpty(hr.ErrorMessage))
                {
                    result.ErrMessage = hr.ErrorMessage;
                    return result;
                }
                result = ToResponseCode(hr);
            }
            catch (Exception ex)
            {
                result.ErrMessage = "error from WctTakeAwayProxy.Commit():" + ex.Message;
            }
            return result;
        }

        #region 微餐厅外卖接口
        /// <summary>
        /// Fetches one page of remote orders. The calling thread is blocked for 100 ms before each
        /// request. The tab is mapped to status codes and the delivery type to send-type codes, and
        /// both are sent as JSON arrays together with the tenant, branch, search text and date
        /// range.
        /// </summary>
        public SQLResult<GetOrderListClientResponse> GetOrderList(SaleOrderQuery _saleOrderQuery, TakeawayMenuType _status,
            PagerViewModel _page, OrderDeliverType orderDeliverType = OrderDeliverType.ServeInCateen)
        {
            System.Threading.Thread.Sleep(100);
            SQLResult<GetOrderListClientResponse> result = new SQLResult<GetOrderListClientResponse>();
            try
            {
                List<int> statuss = ConvertToTakeawayOrderStatus(_status);
                List<int> sendTypes = ConvertToTakeawayOrderDeliverType(orderDeliverType,_status);
                JObject jRoot = new JObject();
                jRoot["tenantId"] = SysEnvironment.LoginData.OperatorData.TenantId;
                jRoot["branchId"] = SysEnvironment.LoginData.OperatorData.BranchId;
                // The local page index starts at zero and the remote one at one; for example,
                // CurrentPage 0 requests page 1.
                jRoot["page"] = _page.CurrentPage + 1;
                jRoot["PageSize"] = _page.PageSize;
                // A round trip through JSON turns the int list into a JToken array, such as [2,3],
                // so it serializes as an array inside jRoot.
                jRoot["statuses"] = JsonConvert.DeserializeObject<JToken>(JsonConvert.SerializeObject(statuss));
                jRoot["sendTypes"] = JsonConvert.DeserializeObject<JToken>(JsonConvert.SerializeObject(sendTypes));
                jRoot["Filter"] = _saleOrderQuery.SearchText;
                jRoot["beginTime"] = _saleOrderQuery.FromDate;
                jRoot["endTime"] = _saleOrderQuery.ToDate;
                BaseCandaoApiResponse<GetOrderListClientResponse> listResult =
                    m_myhttpHelper.Post<BaseCandaoApiResponse<GetOrderListClientResponse>>(SysConfig.API_GETWMBILL, jRoot);
                // Data is copied before the status check, so a failed reply can still carry data;
                // SelectWWMOrders treats any error message as failure anyway.
                result.Data = listResult.data;
                if (listResult.status != 1)
                {
                    result.ErrMessage = listResult.msg;
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = string.Format("获取微餐厅外卖单据列表异常,原因：{0}", ex.Message);
            }
            return result;
        }

        /// <summary>
        /// 查找本地订单
        /// </summary>
        /// <param name="takeawaylist"></param>
        /// <param name="biilnos"></param>
        /// <returns></returns>
        public List<SaleOrderData> Select_OffLineOrder(List<TakeawayOrder> takeawaylist, string biilnos)
        {
            try
            {
                // Local offline orders are matched against the remote list and rebuilt as
                // SaleOrderData. Only orders found locally are returned, in the order the offline
                // query gives them.
                OfflineOrderProxy offlineorderProxy = new OfflineOrderProxy();
                SaleOrderProxy saleOrderProxy = new SaleOrderProxy();
                List<SaleOrderData> savelist = new List<SaleOrderData>();
                LocalMode.BaseInfo.Offline.OfflineOrderQuery query = new LocalMode.BaseInfo.Offline.OfflineOrderQuery();
                query.Status = 5;
                // This expects the comma-separated, single-quoted list that SelectWWMOrders
                // builds.
                query.BillNos = biilnos;
                query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                query.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
                SQLResult<List<LocalMode.BaseInfo.Offline.OfflineOrderData>> offresult = offlineorderProxy.Select(query);
                if (!string.IsNullOrEmpty(offresult.ErrMessage))
                {
                    GLog.Instance.WriteLog(string.Format("微餐厅外卖获取离线订单错误, 原因：{0}", offresult.ErrMessage), GLogEnum.Tip);
                    // Returns null rather than an empty list, which SelectWWMOrders reports as an
                    // error.
                    return null;
                }
                // For each local match, the remote address, phone, name, send time, state and
                // delivery type overwrite the converted local values.
                foreach (var item in offresult.Data)
                {
                    SaleOrderData offdata = saleOrderProxy.ConvertToSaleOrder(item);

                    // The quotes are added back so this comparison matches the quoted remote
                    // numbers. First throws when no remote order matches; the catch below then
                    // logs the error and the whole call returns null.
                    TakeawayOrder _local = takeawaylist.Where(f => f.orderNo == "\'" + offdata.OrderNo + "\'").First();
                    offdata.CreateTime = item.BillDate;

                    // Any payment line at all marks the order as fully paid.
                    if (offdata.PayList.Count() > 0)
                    {
                        offdata.PayState = OrderPayState.PayFinish;
                    }

                    offdata.CustomerInfo.ArriveAddress = _local.address;
                    offdata.CustomerInfo.Telephone = _local.phone;
                    offdata.CustomerInfo.CustomerName = _local.name;
                    // The send time is stored as text in yyyy-MM-dd HH:mm:ss form, and
                    // ReqCommitData later sends it back as sendTime. A null sendTime makes .Value
                    // throw, which is handled by the same catch.
                    offdata.CustomerInfo.ArriveNote = _local.sendTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
                    offdata.State = ConvertToOrderState(_local.orderStatus);
                    offdata.OrderDeliverType = ConvertToOrderDeliverType(_local.orderType);
                    // Only the first driver's name is kept; an empty or null driver list leaves
                    // SendName unchanged.
                    if(_local.orderDriverList?.Count > 0)
                    {
                        offdata.CustomerInfo.SendName = _local.orderDriverList[0].name;
                    }
                    savelist.Add(offdata);
                }
                return savelist;
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("系统错误, 原因：{0}", ex.Message), GLogEnum.Tip);
                return null;
            }
        }

        /// <summary>
        /// Asks the remote service to set an order to the Cancel status. With isReturn, the return
        /// order's SourceBillNo is sent, which ConvertToReturnData sets to the original order
        /// number. A reply with status 1 succeeds and its data, if any, becomes a JObject.
        /// </summary>
        public SQLResult<JObject> CancelOrder(SaleOrderData _order,bool isReturn = false)
        {
            SQLResult<JObject> result = new SQLResult<JObject>();
            string orderId = _order.OrderId;
            string billNo = _order.OrderNo;
            JObject jRoot = new JObject();
            try
            {
                jRoot["tenantId"] = _order.TenantId;
                jRoot["branchId"] = _order.BranchId;
                jRoot["orderNo"]= isReturn ? _order.SourceBillNo : billNo;
                jRoot["status"] = (int)TakeawayOrderStatus.Cancel;
                BaseCandaoApiResponse result2print =
                    m_myhttpHelper.Post<BaseCandaoApiResponse>(SysConfig.API_UPDATESTATE, jRoot);
                if (result2print.status != 1)
                {
                    result.ErrMessage = result2print.msg;
                }
                else if (result2print.data != null)
                {
                    result.Data = JObject.FromObject(result2print.data);
                }
                // When the remote message contains the cancel-failed text, a please-retry hint is
                // added to it.
                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    if (result.ErrMessage.Contains("取消订单失败"))
                    {
                        result.ErrMessage = result.ErrMessage + "\n请稍后重试！";
                    }
                    return result;
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = string.Format("取消微餐厅外卖单据[{0}]失败,原因：{1}", billNo, ex.Message);
                // Exceptions are logged at Error level, unlike the list queries, which log at Tip.
                GLog.Instance.WriteLog(result.ErrMessage, GLogEnum.Error);
            }
            return result;
        }

        /// <summary>
        /// Accepts an order in a fixed sequence. Orders from the EleCollectMoney source, or with
        /// any SAV or SCO payment, are first committed as a sale and then pushed to the remote
        /// service. Every order is then saved offline, and an upload is triggered after a
        /// successful save. The local copy is deleted only if no step reported an error. Data is
        /// never set, so callers can judge success only by an empty ErrMessage.
        /// </summary>
        public SQLResult<bool> ReceiveOrder(SaleOrderData _order)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            if (string.IsNullOrEmpty(_order.OrderNo))
            {
                result.ErrMessage = string.Format("自动接单失败:订单号为空");
                return result;
            }
            if (_order.FromType == OrderFromType.EleCollectMoney ||
                _order.PayList.FindAll(f => f.PayMode.PayModeCode == "SAV" || f.PayMode.PayModeCode == "SCO").Count() > 0)
            {
                SQLResult<bool> resultCommit = new SaleOrderService().Commit(_order,false);
                if (!string.IsNullOrEmpty(resultCommit.ErrMessage))
                {
                    // A sale-already-exists reply deletes the local copy, and the cache flag is
                    // still set so that a pending upload is flagged.
                    if (resultCommit.ErrMessage.Contains(string.Format("销售单[{0}]已存在", _order.OrderNo)))
                    {
                        saleOrderProxy.Delete(_order);
                    }
                    //有新的销售单需要上传服务器
                    LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
                    result.ErrMessage = resultCommit.ErrMessage;
                }
                else
                {
                    WctTakeAwayProxy wctproxy = new WctTakeAwayProxy();
                    // This runs only after the local commit succeeded, so the remote service is
                    // never told about a sale that failed to commit.
                    SQLResult<bool> setResult2State = wctproxy.Commit(_order);
                    if (!string.IsNullOrEmpty(setResult2State.ErrMessage))
                    {
                        result.ErrMessage = setResult2State.ErrMessage;
                    }
                }
            }
            // The offline save runs even when the commit branch above reported an error, and an
            // error from the save replaces that earlier message.
            SQLResult<SaleOrderData> save2localorder = saleOrderProxy.SaveToOffline(_order,false);
            if (string.IsNullOrEmpty(save2localorder.ErrMessage))
            {
                DataExchangeProxy dataexchangeProxy = new DataExchangeProxy();
                dataexchangeProxy.UploadData(true);
            }
            else
            {
                result.ErrMessage = save2localorder.ErrMessage;
            }
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                return result;
            }
            // This is reached only when every earlier step left ErrMessage empty; the delete's own
            // message becomes the result.
            SQLResult<SaleOrderData> save2sqliteorder = saleOrderProxy.Delete(_order);
            result.ErrMessage = save2sqliteorder.ErrMessage;
            return result;
        }

        /// <summary>
        /// Marks an order as out for delivery by posting the WaitArriveCounter status with the
        /// driver name taken from CustomerInfo.SendName. A null order or an empty order number is
        /// rejected before any request. Any remote error gets a delivery-failed and retry suffix.
        /// </summary>
        public SQLResult<JObject> DeliveringOrder(SaleOrderData _order)
        {
            SQLResult<JObject> result = new SQLResult<JObject>();
            string orderNo = _order?.OrderNo;
            JObject jRoot = new JObject();
            try
            {
                if (_order == null)
                {
                    result.ErrMessage = "请选择配送订单！";
                    return result;
                }
                if (string.IsNullOrEmpty(orderNo))
                {
                    result.ErrMessage = "订单号不能为空！";
                    return result;
                }
                jRoot["tenantId"] = _order.TenantId;
                jRoot["branchId"] = _order.BranchId;
                jRoot["orderNo"] = orderNo;
                jRoot["status"] = (int)TakeawayOrderStatus.WaitArriveCounter;
                jRoot["DriverName"] = _order.CustomerInfo.SendName;
                BaseCandaoApiResponse result2undown =
                    m_myhttpHelper.Post<BaseCandaoApiResponse>(SysConfig.API_UPDATESTATE, jRoot);
                if (result2undown.status != 1)
                {
                    result.ErrMessage = result2undown.msg;
                }
                else if (result2undown.data != null)
                {
                    result.Data = JObject.FromObject(result2undown.data);
                }
                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    result.ErrMessage = result.ErrMessage + ":微餐厅外卖配送失败,\n请稍后重试！";
                    return result;
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = string.Format("微餐厅外卖配送失败,原因：{0}", ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Marks an order as picked up. It posts the same WaitArriveCounter status as
        /// DeliveringOrder but sends no driver name, and remote errors get a pickup-failed suffix.
        /// </summary>
        public SQLResult<JObject> TakeOrder(SaleOrderData _order)
        {
            SQLResult<JObject> result = new SQLResult<JObject>();
            string orderNo = _order?.OrderNo;
            JObject jRoot = new JObject();
            try
            {
                if (_order == null)
                {
                    result.ErrMessage = "请选择取餐订单！";
                    return result;
                }
                if (string.IsNullOrEmpty(orderNo))
                {
                    result.ErrMessage = "订单号不能为空！";
                    return result;
                }
                jRoot["tenantId"] = _order.TenantId;
                jRoot["branchId"] = _order.BranchId;
                jRoot["orderNo"] = orderNo;
                jRoot["status"] = (int)TakeawayOrderStatus.WaitArriveCounter;
                BaseCandaoApiResponse result2undown =
                    m_myhttpHelper.Post<BaseCandaoApiResponse>(SysConfig.API_UPDATESTATE, jRoot);
                if (result2undown.status != 1)
                {
                    result.ErrMessage = result2undown.msg;
                }
                else if (result2undown.data != null)
                {
                    result.Data = JObject.FromObject(result2undown.data);
                }
                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    result.ErrMessage = result.ErrMessage + ":微餐厅外卖取餐失败,\n请稍后重试！";
                    return result;
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = string.Format("微餐厅外卖取餐失败,原因：{0}", ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Posts a pickup reminder with the customer's name, phone, card number, sale amount and
        /// bill time. A reply with status 1 returns its data as a JObject; other statuses return
        /// the remote msg with no suffix, and exceptions are logged at Error level.
        /// </summary>
        public SQLResult<JObject> OrderMsgSend(SaleOrderData _order)
        {
            SQLResult<JObject> result = new SQLResult<JObject>();
            string orderId = _order.OrderId;
            string billNo = _order.OrderNo;
            JObject jRoot = new JObject();
            try
            {
                jRoot["tenantId"] = _order.TenantId;
                jRoot["branchId"] = _order.BranchId;
                jRoot["orderNo"] = billNo;
                jRoot["name"] = _order.CustomerInfo.CustomerName;
                jRoot["Price"] = _order.SaleAmount;
                jRoot["billTime"] = _order.CreateTime;
                jRoot["phone"] = _order.CustomerInfo.Telephone;
                jRoot["cradno"] = _order.CardNo;

                BaseCandaoApiResponse result2print =
                    m_myhttpHelper.Post<BaseCandaoApiResponse>(SysConfig.API_ORDERMSGSEND, jRoot);
                if (result2print.status != 1)
                {
                    result.ErrMessage = result2print.msg;
                }
                else if (result2print.data != null)
                {
                    result.Data = JObject.FromObject(result2print.data);
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = string.Format("取餐提醒失败，单据[{0}],原因：{1}", billNo, ex.Message);
                GLog.Instance.WriteLog(result.ErrMessage, GLogEnum.Error);
            }
            return result;
        }

        #region 类型转换
        /// <summary>
        /// Maps the delivery filter to remote send-type codes. ServeInCateen, which GetOrderList
        /// uses by default, gives [1] on the Request tab and [1,2] on any other tab, and SendTogo
        /// gives [2]. Every other value asks for all seven codes.
        /// </summary>
        public List<int> ConvertToTakeawayOrderDeliverType(OrderDeliverType orderDeliverType, TakeawayMenuType status)
        {
            List<int> sendTypes = new List<int>();
            switch (orderDeliverType)
            {
                case OrderDeliverType.ServeInCateen://到店
                    if(status == TakeawayMenuType.Request)
                    {
                        sendTypes.Add(1);
                        break;
                    }
                    sendTypes.Add(1);
                    sendTypes.Add(2);
                    break;
                case OrderDeliverType.SendTogo://外送
                    sendTypes.Add(2);
                    break;
                default:
                    sendTypes.Add(0);//唯复外卖
                    sendTypes.Add(5);//饿了么外卖
                    sendTypes.Add(6);//微社区外卖
                    sendTypes.Add(4);//云指外卖
                    sendTypes.Add(3);//百度外卖
                    sendTypes.Add(1);
                    sendTypes.Add(2);
                    break;
            }
            return sendTypes;
        }

        /// <summary>
        /// Maps a screen tab to the remote status codes to request. History and Completed both
        /// include Cancel. An unlisted tab gives an empty list, which GetOrderList still sends as
        /// an empty statuses array.
        /// </summary>
        public List<int> ConvertToTakeawayOrderStatus(TakeawayMenuType _status)
        {
            List<int> list = new List<int>();
            switch (_status)
            {
                case TakeawayMenuType.New:
                    list.Add((int)TakeawayOrderStatus.Submit);
                    break;
                case TakeawayMenuType.Request://商家
                    list.Add((int)TakeawayOrderStatus.HasBeSure);
                    list.Add((int)TakeawayOrderStatus.HasReceipt);
                    list.Add((int)TakeawayOrderStatus.Ready);
                    break;
                case TakeawayMenuType.History:
                    list.Add((int)TakeawayOrderStatus.Cancel);
                    break;
                case TakeawayMenuType.Completed:
                    list.Add((int)TakeawayOrderStatus.Cancel);
                    list.Add((int)TakeawayOrderStatus.WaitArriveCounter);
                    list.Add((int)TakeawayOrderStatus.Paid);
                    break;
                case TakeawayMenuType.HandIn:
                    list.Add((int)TakeawayOrderStatus.HasDown);
                    break;
                case TakeawayMenuType.NewSelf:
                    list.Add((int)TakeawayOrderStatus.HasReceipt);
                    list.Add((int)TakeawayOrderStatus.Ready);
                    break;
                default:
                    break;
            }
            return list;
        }

        /// <summary>
        /// Turns the commit endpoint's reply into a result. A transport Error wins; otherwise the
        /// body must be a JSON object whose Code is "0" for success, and any other code returns
        /// false with the body's Message. A missing key or a body that isn't an object throws, and
        /// the exception message becomes the error.
        /// </summary>
        private SQLResult<bool> ToResponseCode(HttpResult _result)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            try
            {
                if (_result.Error != null)
                {
                    result.ErrMessage = _result.Error.Message;
                    return result;
                }
                JObject reso = (JObject)JsonConvert.DeserializeObject(_result.Data);
                if (reso["Code"].ToString().Equals("0"))
                {
                    result.Data = true;
                }
                else
                {
                    result.Data = false;
                    result.ErrMessage = reso["Message"].ToString();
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
        /// State and OrderDeliverType are sent as their enum integers, and sendTime carries the
        /// ArriveNote text that Select_OffLineOrder filled in.
        /// </summary>
        private JObject ReqCommitData(SaleOrderData _data)
        {
            JObject jRoot = new JObject();
            jRoot["tenantId"] = _data.TenantId;
            jRoot["branchId"] = _data.BranchId;
            jRoot["orderId"] = _data.OrderId;
            jRoot["orderNo"] = _data.OrderNo;
            jRoot["name"] = _data.CustomerInfo.CustomerName;
            jRoot["phone"] = _data.CustomerInfo.Telephone;
            jRoot["address"] = _data.CustomerInfo.ArriveAddress;
            jRoot["sendTime"] = _data.CustomerInfo.ArriveNote;
            jRoot["billTime"] = _data.CreateTime;
            jRoot["status"] = (int)_data.State;
            jRoot["cradno"] = _data.CardNo;
            jRoot["sendType"] = (int)_data.OrderDeliverType;
            return jRoot;
        }

        /// <summary>
        /// Any order type other than SendTogo is treated as dine-in or pickup.
        /// </summary>
        private OrderDeliverType ConvertToOrderDeliverType(TakeawayOrderType orderType)
        {
            OrderDeliverType orderDeliverType = OrderDeliverType.ServeInCateen;
            if (orderType == TakeawayOrderType.SendTogo)
            {
                orderDeliverType = OrderDeliverType.SendTogo;
            }
            return orderDeliverType;
        }

        /// <summary>
        /// Maps a remote status back to the local order state. WaitReceipt and HasReceipt both
        /// become ReceivedOrder, and any unlisted status, such as HasDown, becomes None.
        /// </summary>
        private OrderState ConvertToOrderState(TakeawayOrderStatus _status)
        {
            OrderState orderState = OrderState.None;
            switch (_status)
            {
                case TakeawayOrderStatus.Cancel:
                    orderState = OrderState.Cancel;
                    break;
                case TakeawayOrderStatus.Submit:
                    orderState = OrderState.Submit;
                    break;
                case TakeawayOrderStatus.WaitReceipt:
                    orderState = OrderState.ReceivedOrder;
                    break;
                case TakeawayOrderStatus.HasBeSure:
                    orderState = OrderState.Order;
                    break;
                case TakeawayOrderStatus.HasReceipt:
                    orderState = OrderState.ReceivedOrder;
                    break;
                case TakeawayOrderStatus.Ready:
                    orderState = OrderState.FinishFood;
                    break;
                case TakeawayOrderStatus.WaitArriveCounter:
                    orderState = OrderState.WaitOutOfFactory;
                    break;
                case TakeawayOrderStatus.Paid:
                    orderState = OrderState.ReceivedRepast;
                    break;
                default:
                    break;
            }
            return orderState;
        }
        #endregion

        /// <summary>
        ///将订单转换为退单
        /// </summary>
        /// <param name="_saleOrderData"></param>
        /// <returns></returns>
        public SQLResult<SaleOrderData> ConvertToReturnData(SaleOrderData _saleOrderData)
        {
            // Builds a return order from a copy of the sale, with SourceBillNo pointing at the
            // original number and the sale type set to Return. Any exception, such as a null
            // PayList in the whole-order branch, is returned as ErrMessage.
            SQLResult<SaleOrderData> result = new SQLResult<SaleOrderData>();
            try
            {
                result.Data = SaleOrderTool.CopySaleOrderData(_saleOrderData);
                result.Data.OrderNo = result.Data.OrderNo;
                result.Data.SourceBillNo = _saleOrderData.OrderNo;
                result.Data.SaleType = Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BizCom.OrderType.Return;

                //清楚非退单商品
                List<SaleItemData> exitItems = result.Data.ItemList.FindAll(f => f.ActionType == SeleItemActionType.Return);
                // When some items are already flagged for return, only those are kept and
                // SaleAmount is recomputed from four amounts per item. For example, items with
                // 10+2+0+0 and 5+0+1+0 give 18, and the order is left with one payment line, the
                // first one, set to 18.
                if (exitItems != null && exitItems.Count > 0)
                {
                    result.Data.ItemList = exitItems;

                    result.Data.SaleAmount = 0;
                    foreach (var item in exitItems)
                    {
                        result.Data.SaleAmount += item.SaleRealAmount + item.AttachAmount + item.ChildAttachAmount + item.ChildddPriceAmount;
                    }
                    if (result.Data.PayList != null && result.Data.PayList.Count > 0)
                    {
                        PayItemData pid = result.Data.PayList[0];
                        pid.PayAmount = result.Data.SaleAmount;
                        result.Data.PayList = new List<PayItemData>();
                        result.Data.PayList.Add(pid);
                    }
                }
                else
                {
                    // With no flagged items, the whole order is returned: every item is flagged
                    // Return and every payment is negated, so a payment of 30 becomes -30.
                    foreach (var item in result.Data.ItemList)
                    {
                        item.ActionType = SeleItemActionType.Return;
                    }
                    foreach (var item in result.Data.PayList)
                    {
                        item.PayAmount = item.PayAmount * -1;
                    }
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = string.Format("将订单转为退单失败，原因:{0}", ex.Message);
            }
            return result;
        }

        #region 打印
        /// <summary>
        /// 打印单据
        /// </summary>
        /// <param name="saleOrderData"></param>
        public void PrintOrder(SaleOrderData saleOrderData, List<SaleItemData> saleItemDatas, bool isOnlyWm = false)
        {
            // Kitchen printing runs on the calling thread; its exceptions are logged so that the
            // other print jobs still start.
            if (isOnlyWm == false)
            {
                try
                {
                    KitchenPrintProxy kPrintProxy = new KitchenPrintProxy();
                    kPrintProxy.KitPrint(saleOrderData, saleItemDatas, KitPrintType.SaleNew);
                }
                catch (Exception ex)
                {
                    GLog.Instance.WriteLog(string.Format("微外卖厨打失败：{0}", ex), GLogEnum.Debug);
                }
            }

            if (isOnlyWm == false)
            {
                // The receipt prints on a background task. Errors containing the not-enabled text
                // are not logged, so a printer that is turned off stays silent.
                Task.Factory.StartNew(() =>
                {
                    PrintTemplate printTemplate = new PrintTemplate();
                    SQLResult<string> result2print = printTemplate.SaleReceipt(saleOrderData, saleItemDatas, "结账单");
                    if (!string.IsNullOrEmpty(result2print.ErrMessage)
                    && !result2print.ErrMessage.Contains("未开启"))
                    {
                        GLog.Instance.WriteLog(string.Format("微外卖小票打印失败：{0}", result2print.ErrMessage), GLogEnum.Debug);
                    }
                });
            }
            // The delivery slip prints for deliveries, for slip-only calls, and for orders in the
            // WaitOutOfFactory state; a slip-only call skips the kitchen, receipt and label jobs.
            if (saleOrderData.OrderDeliverType == OrderDeliverType.SendTogo || isOnlyWm == true
            || saleOrderData.State == OrderState.WaitOutOfFactory)
            {
                Task.Factory.StartNew(() =>
                {
                    PrintTemplate printTemplate = new PrintTemplate();
                    SQLResult<string> result2print = printTemplate.WctTakeAwayBill(saleOrderData, saleItemDatas, "外送单");
                    if (!string.IsNullOrEmpty(result2print.ErrMessage))
                    {
                        GLog.Instance.WriteLog(string.Format("微外卖自取单/外送单打印失败：{0}", result2print.ErrMessage), GLogEnum.Debug);
                    }
                });
            }
            if (isOnlyWm == false)
            {
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        PrintTemplate printTemplate = new PrintTemplate();
                        printTemplate.PrintLabel(saleOrderData, saleItemDatas);
                    }
                    catch(Exception ex)
                    {
                        GLog.Instance.WriteLog(string.Format("微外卖标签打印失败：{0}", ex), GLogEnum.Debug);
                    }
                });
            }
            // This runs right after the tasks are started and does not wait for them, so items are
            // marked printed whatever the print jobs report.
            UpdateProgressState(saleOrderData);
        }

        /// <summary>
        /// 更新销售单打印状态
        /// </summary>
        /// <param name="saleOrderData"></param>
        /// <returns></returns>
        private bool UpdateProgressState(SaleOrderData saleOrderData)
        {
            saleOrderData.ItemList.GetIDS("SaleItemId", "ProgressState", SaleItemProgressStatus.Unprinted);
            var updateResult = saleOrderProxy.UpdateItemListProgressState(saleOrderData.OrderNo, SaleItemProgressStatus.Unprinted, SaleItemProgressStatus.Printed);
            if (!string.IsNullOrEmpty(updateResult.ErrMessage))
            {
                GLog.Instance.WriteLog(string.Format("微外卖更改打印状态错误:{0}", updateResult.ErrMessage), GLogEnum.Debug);
                return false;
            }
            else
            {
                foreach (var item in saleOrderData.ItemList)
                {
                    if (item.ProgressState == SaleItemProgressStatus.Unprinted)
                    {
                        item.ProgressState = SaleItemProgressStatus.Printed;
                    }
                }
            }
            return true;
        }
        #endregion
        #endregion
    }
}
