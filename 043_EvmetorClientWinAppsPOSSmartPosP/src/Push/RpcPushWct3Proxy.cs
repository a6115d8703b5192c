/*
 * Handles scan-to-order push requests that arrive as JSON. All parses each request, routes it by
 * QueryType to one private handler, returns that handler's RpcResult and logs both the request and
 * the reply. Handlers may set m_completeEventParam while they run; All clears it first, and if it
 * is set at the end, raises BaseRpcPushProxy.CompleteEvent on a background task with that value.
 * ConfirmSave and RequestOfflineDataV2 take a table lock through Locked before writing and release
 * it with UnLocked on each exit. CheckPay takes a pay lock keyed by the order's card number, and
 * CheckOutSum releases it with the same key. The handlers report failures, including caught
 * exceptions, in ErrMessage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using RabbitQMClient;
using Microsoft.Common;
using Newtonsoft.Json.Linq;
using EasyConfig;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Push.ApiRequest.OrderClient;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Push.ApiRequest;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Coupon;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.wct3;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Offline;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Wct;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Lock;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.AOP.Promotion;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.AOP.Promotion;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.KitchenPrint;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.OtherSetting;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.TakeNo;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Coupon;

using WCT3.PBWebBrowser;
using Evmetor.Client.WinApps.POS;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Push
{
    /// <summary>
    /// Stateful per instance: m_completeEventParam, m_fromType and PushDataType are written on
    /// every All call. Two requests running at once on one instance would share them.
    /// </summary>
    public class RpcPushWct3Proxy : RpcBaseProxy
    {
        /// <summary>
        /// Shared by every ConfirmSave call on this instance. ConfirmSave calls GetWaiterInType
        /// before it reads WaiterInType, so the setting is refreshed on each confirm.
        /// </summary>
        private OtherSettingProxy _otherSettingProxy = new OtherSettingProxy("");

        /// <summary>
        /// Entry point for one push request. The order is fixed: reset state, dispatch, apply the
        /// error-tip rule, raise the completion event, then log the reply. A QueryType with no case
        /// returns an empty result, with no Data and no ErrMessage.
        /// </summary>
        public override RpcResult<object> All(string _request)
        {
            // Cleared before dispatch so a value left by the previous request cannot raise a
            // completion event for this one. Only the handler that runs now can set it again.
            m_completeEventParam = null;
            m_fromType = OrderFromType.WCT;
            PushDataType = PushDataType.Wct3;
            // A payload that does not deserialize throws out of All. Only the handlers catch their
            // own exceptions.
            var model = JsonConvert.DeserializeObject<BaseRpcRequest>(_request);
            // A plain substring test on the raw JSON. The request is left out of the log only when
            // the text holds exactly "QueryType":12 followed directly by a comma. Any other
            // spacing or property order is logged.
            if (!_request.Contains("\"QueryType\":12,"))
            {
                GLog.Instance.WriteLog(model.QueryType.ToString() + "Rpc推送：" + _request, GLogEnum.PRI4);
            }

            // Stays empty when the QueryType matches no case below. The caller then gets a result
            // with neither Data nor ErrMessage.
            var reslt = new RpcResult<object>();
            switch (model.QueryType)
            {
                case QueryType.TableStatus:
                    reslt = TableStatus(model);
                    break;
                case QueryType.GetVersion:
                    reslt = GetVersion();
                    break;
                case QueryType.GetOrder:
                    reslt = GetOrder(model);
                    break;
                case QueryType.Confirm:
                    reslt = Confirm(model);
                    break;
                case QueryType.GetBillNo:
                    reslt = GetBillNo(model);
                    break;
                case QueryType.GetOrderIntId:
                    reslt = GetOrderIntId(model);
                    break;
                case QueryType.RequestOfflineDataV2:
                    reslt = RequestOfflineDataV2(model);
                    break;
                case QueryType.WaiterConfirm:
                    reslt = WaiterConfirm(model);
                    break;
                case QueryType.CheckPay:
                    reslt = CheckPay(model);
                    break;
                case QueryType.CheckOutPay:
                    reslt = CheckOutPay(model);
                    break;
                case QueryType.CheckOutSum:
                    reslt = CheckOutSum(model);
                    break;
                case QueryType.GetOrderState:
                    reslt = GetOrderState(model);
                    break;
                case QueryType.CheckOutTicket:
                    reslt = CheckOutTicket(model);
                    break;
                case QueryType.CheckOutDishFavTicket:
                    reslt = CheckOutDishFavTicket(model);
                    break;
                case QueryType.GetPromotionItemList:
                    reslt = GetPromotionItemList(model);
                    break;
                case QueryType.OrderDishDishFav:
                    reslt = OrderDishDishFav(model);
                    break;
            }

            // Copied so the error-tip rule below can change the type sent with the event without
            // changing the type used for logging.
            var queryType = model.QueryType;
            if (!string.IsNullOrEmpty(reslt.ErrMessage))
            {
                // Applies only when a handler returned an error and wct3Config.WctErrorTip is "1";
                // a missing config counts as "0". The error text then replaces any parameter the
                // handler set, and listeners get it under QueryType.Default instead of the
                // original type.
                if ((EasyConfigCy.Instance.Config?.wct3Config?.WctErrorTip ?? "0") == "1")
                {
                    m_completeEventParam = reslt.ErrMessage;
                    queryType = QueryType.Default;
                }
            }

            if (m_completeEventParam != null)
            {
                // Copied into a local before the task starts. The lambda would otherwise read the
                // field later, after a following All call may already have cleared or replaced it.
                var completeParam = m_completeEventParam;
                // The event is raised on a thread-pool task, so All returns its reply without
                // waiting for subscribers. Subscribers therefore run off the calling thread.
                Task.Factory.StartNew(() =>
                {
                    var param = new RpcRabbitClientArgs()
                    {
                        QueryType = queryType,
                        Param = completeParam
                    };
                    BaseRpcPushProxy.CompleteEvent?.Invoke(this, param);
                });
            }

            // Uses the same substring filter as the request log, so requests skipped there also
            // get no reply log.
            if (!_request.Contains("\"QueryType\":12,"))
            {
                GLog.Instance.WriteLog(model.QueryType.ToString() + "Rpc推送返回：" + JsonConvert.SerializeObject(reslt), GLogEnum.PRI4);
            }

            return reslt;
        }

        #region 具体实现

        /// <summary>
        /// 获取桌台状态
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private RpcResult<object> TableStatus(BaseRpcRequest data)
        {
            // The reply Data is a JSON string holding IsOpen and, when the table has orders, a
            // TeaFee array.
            var reslt = new RpcResult<object>();
            try
            {
                // A null or blank QueryData is rejected before parsing, because the table number
                // comes from it.
                if (data == null || data.QueryData == null || string.IsNullOrEmpty(data.QueryData.ToString()))
                {
                    reslt.ErrMessage = "传入桌位号不能为空！";
                    return reslt;
                }

                var getRequest = JsonConvert.DeserializeObject<GetTableStateRequest>(data.QueryData.ToString());
                var tableNo = getRequest.tableno;
                string _sxid = getRequest.evmetor_uuid;

                // Looked up by table number only. evmetor_uuid is applied afterwards, just to the
                // unpaid-order count.
                var table = GetTableByCardNo(tableNo).FirstOrDefault();
                if (table == null)
                {
                    reslt.ErrMessage = $"没有找到桌位[{tableNo}]的信息";
                    return reslt;
                }

                JObject tableObj = new JObject();
                // Reported closed only when both the desk use state and the scan-order state are
                // Close. Either one open counts as open, and any order on the table forces IsOpen
                // to true below.
                if (table.UseState == DeskState.Close
                    && table.WctState == DeskWctState.Close)
                {
                    tableObj["IsOpen"] = false;
                }
                else
                {
                    tableObj["IsOpen"] = true;
                }

                if (table.OrderList != null && table.OrderList.Count > 0)
                {
                    // With a single order there is nothing to check. With several, an order counts
                    // as unpaid when it has no pay lines and is not Paid; the list is then
                    // narrowed to the caller's evmetor_uuid when one is given. Example: three
                    // orders, two unpaid, no uuid gives an error; a uuid matching one of the two
                    // lets the request through.
                    if (table.OrderList.Count > 1)
                    {
                        var wpOrders = table.OrderList.FindAll(f => (f.PayList == null || f.PayList.Count == 0) && f.PayState != OrderPayState.Paid);
                        if (!string.IsNullOrEmpty(_sxid))
                        {
                            wpOrders = wpOrders.FindAll(f => _sxid.Equals(f.sxid));
                        }

                        if (wpOrders != null && wpOrders.Count > 1)
                        {
                            // The count in this message is the table's total order count, not the
                            // number of unpaid orders found.
                            reslt.ErrMessage = $"桌位[{tableNo}]存在[{table.OrderList.Count}]张未付款订单";
                            return reslt;
                        }
                    }

                    tableObj["IsOpen"] = true;
                    
                    //获取茶位费
                    List<JObject> teaFeeList = new List<JObject>();
                    // Walks the items of every order on the table, paid ones included. Any item
                    // with category id 0 or Memo "Premium" is handed to DeConvertToTeaFee, and
                    // null results are dropped.
                    foreach (var order in table.OrderList)
                    {
                        foreach (var item in order.ItemList)
                        {
                            if (item.ItemCategoryId == 0 || item.Memo == "Premium")
                            {
                                JObject teaFee = DeConvertToTeaFee(item);
                                if (teaFee != null)
                                {
                                    teaFeeList.Add(teaFee);
                                }
                            }
                        }
                    }

                    // Round-tripped through JSON so the list is embedded as a JSON array in
                    // tableObj.
                    tableObj["TeaFee"] = JsonConvert.DeserializeObject<JToken>(JsonConvert.SerializeObject(teaFeeList));
                }

                // Data is a serialized string, not the JObject itself.
                reslt.Data = JsonConvert.SerializeObject(tableObj);
            }
            catch (Exception ex)
            {
                // Any exception, including JSON parse errors or a null list inside the loops, ends
                // up here as the error text.
                reslt.ErrMessage = ex.Message;
            }

            return reslt;
        }

        /// <summary>
        /// 获取系统版本号
        /// </summary>
        /// <returns></returns>
        private RpcResult<object> GetVersion()
        {
            // Returns the configured version string as Data, with no error path.
            return new RpcResult<object>()
            {
                Data = SysConfig.Version
            };
        }

        /// <summary>
        /// 获取点菜明细
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private RpcResult<object> GetOrder(BaseRpcRequest data)
        {
            // Returns a JSON array of order-detail rows for the one unpaid order on the table. It
            // may first apply member pricing and save the order.
            var reslt = new RpcResult<object>();
            try
            {
                if (data == null || data.QueryData == null || string.IsNullOrEmpty(data.QueryData.ToString()))
                {
                    reslt.ErrMessage = "传入参数不能为空！";
                    return reslt;
                }

                var getOrderRequest = JsonConvert.DeserializeObject<GetOrdeRequest>(data.QueryData.ToString());
                var tableNo = getOrderRequest.tableno;
                string _sxid = getOrderRequest.evmetor_uuid;
                // Unlike TableStatus, the uuid is passed into the table lookup as well as used to
                // filter orders.
                var table = GetTableByCardNo(tableNo,_sxid).FirstOrDefault();
                if (table == null)
                {
                    reslt.ErrMessage = $"没有找到桌位[{tableNo}]的信息";
                    return reslt;
                }

                // Unpaid means no pay lines and PayState not Paid. A table with only paid orders
                // gets an error.
                var orderList = table.OrderList.FindAll(f => (f.PayList == null || f.PayList.Count == 0) && f.PayState != OrderPayState.Paid);
                if (orderList == null || orderList.Count == 0)
                {
                    reslt.ErrMessage = $"桌位[{tableNo}]不存在未付款订单";
                    return reslt;
                }

                // With several unpaid orders, the uuid must narrow them to exactly one. Without a
                // uuid, two unpaid orders always fail. When only one unpaid order exists, the uuid
                // is not checked against it.
                if (orderList != null && orderList.Count > 1)
                {
                    if (!string.IsNullOrEmpty(_sxid))
                    {
                        orderList = orderList.FindAll(f => _sxid.Equals(f.sxid));
                    }

                    if (orderList.Count != 1)
                    {
                        reslt.ErrMessage = $"桌位[{tableNo}]存在拼桌存在[{orderList.Count}]张订单";
                        return reslt;
                    }
                }

                List<ReturnOrderDetailInfo> items = new List<ReturnOrderDetailInfo>();
                foreach (var order in orderList)
                {
                    if (order.ItemList != null)
                    {
                        //计算会员价
                        if (getOrderRequest.kind.Equals("1") && order.MemberInfo == null && !string.IsNullOrEmpty(getOrderRequest.memberJson))
                        {
                            var memberInfo = JsonConvert.DeserializeObject<MemberInfo>(getOrderRequest.memberJson);
                            if (memberInfo != null && !string.IsNullOrEmpty(memberInfo.memberNo))
                            {
                                var memberRslt = ConvertToMember(memberInfo.memberNo);
                                order.MemberInfo = memberRslt.Data;
                            }

                            // When a member is attached, promotions are recalculated and the order
                            // is saved through m_saleorderdao.Update. The "refresh" parameter then
                            // makes All raise a completion event. A promotion or save error
                            // returns at once, so no rows are sent.
                            if (order.MemberInfo != null)
                            {
                                // Overwrites reslt. On success, its Data is replaced by the rows
                                // at the end.
                                reslt = CalculatePromotion(order);
                                if (!string.IsNullOrEmpty(reslt.ErrMessage))
                                {
                                    return reslt;
                                }
                                //保存计算会员价结果
                                var rsltSale = m_saleorderdao.Update(order);
                                if (!string.IsNullOrEmpty(rsltSale.ErrMessage))
                                {
                                    reslt.ErrMessage = rsltSale.ErrMessage;
                                    return reslt;
                                }
                                m_completeEventParam = $"refresh";
                            }
                        }

                        // Row numbers start at 1 and go up once per top-level item. Attach-price
                        // rows and child rows do not move the counter, and child rows are built
                        // with 0.
                        int i = 1;
                        foreach (var item in order.ItemList)
                        {
                            var addDetail = DeConvertToReturnOrderDetailInfo(order,item, i);
                            if (addDetail != null)
                            {
                                items.Add(addDetail);
                            }

                            //做法关联金额
                            if (item.AttachPropertyItemList.Count > 0 && !string.IsNullOrEmpty(item.PrintAttachroperty.Trim()))
                            {
                                var addDetailAttachPropery = AttachPriceConvertToReturnOrderDetailInfo(order, item);
                                if (addDetailAttachPropery != null)
                                {
                                    items.Add(addDetailAttachPropery);
                                }
                            }

                            // Counted after the item and its attach row, so the next top-level
                            // item gets the next number whatever rows were added in between.
                            i++;
                            //小吃明细
                            if (item.ChildItems != null && item.ChildItems.Count > 0)
                            { 
                                foreach (var siteItem in item.ChildItems)
                                {
                                    // Child items are listed with their add price and amount set
                                    // to 0, so these rows add nothing to the total shown for the
                                    // parent.
                                    var siteDetail = DeConvertToReturnOrderDetailInfo(order, siteItem, 0);
                                    if (siteDetail != null)
                                    {
                                        siteDetail.num_price_add = 0;
                                        siteDetail.num_amt = 0;
                                        items.Add(siteDetail);
                                    }
                                    //做法关联金额
                                    if (siteItem.AttachPropertyItemList.Count > 0 && !string.IsNullOrEmpty(siteItem.PrintAttachroperty.Trim()))
                                    {
                                        var addDetailAttachPropery = AttachPriceConvertToReturnOrderDetailInfo(order, siteItem);
                                        if (addDetailAttachPropery != null)
                                        {
                                            items.Add(addDetailAttachPropery);
                                        }
                                    }
                                }
                                // Only for combo items that have children. SalePrice is raised by
                                // the package add price after this item's row was built, on the
                                // in-memory item, and nothing saves it here.
                                if (item.DiscountType == DiscountType.Comb)
                                {
                                    item.SalePrice += item.ItemData.PackageAddPrice;
                                }
                            }
                        }
                    }
                }

                // Serialized list of every row collected from the selected order.
                reslt.Data = JsonConvert.SerializeObject(items);
            }
            catch (Exception ex)
            {
                reslt.ErrMessage = ex.Message;
            }

            return reslt;
        }

        /// <summary>
        /// 确认下单
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private RpcResult<object> Confirm(BaseRpcRequest data)
        {
            // Parses the confirm payload and delegates all work to ConfirmSave. The only extra
            // step is the employee error notice.
            var reslt = new RpcResult<object>();
            try
            {
                if (data == null || data.QueryData == null || string.IsNullOrEmpty(data.QueryData.ToString()))
                {
                    reslt.ErrMessage = "传入参数不能为空！";
                    return reslt;
                }

                var confirmRequest = JsonConvert.DeserializeObject<ConfirmRequest>(data.QueryData.ToString());
                reslt = ConfirmSave(confirmRequest);

            }
            catch (Exception ex)
            {
                reslt.ErrMessage = ex.Message;
            }

            //发送员工推送结果消息
            if (!string.IsNullOrEmpty(reslt.ErrMessage) && SystemParmProxy.GetValue("IsEmpCheck", "false") == "true")
            {
                m_completeEventParam = $"{reslt.ErrMessage}";
            }

            return reslt;
        }

        /// <summary>
        /// 保存确认下单
        /// </summary>
        /// <param name="confirmRequest"></param>
        /// <returns></returns>
        private RpcResult<object> ConfirmSave(ConfirmRequest confirmRequest)
        {
            // Creates or extends the table's sale order from a scan-order confirm. It merges and
            // sell-out-checks the items, applies promotions and premiums, inserts the order, opens
            // the desk and prints. The table lock is held from the lock step until the finally
            // block.
            var reslt = new RpcResult<object>();
            // Declared outside the try so the finally block can unlock. Set back to empty when the
            // lock is refused, because UnLocked does nothing on an empty name; this keeps a lock
            // held by someone else in place.
            string _deskName = string.Empty;
            try
            {
                String _uuid = confirmRequest.evmetor_uuid;
                // The bill number and table come from the first dish row. An empty or missing dish
                // list makes First throw, and the message is returned through the catch.
                var billDishList = JsonConvert.DeserializeObject<List<selrofen_u_tmp_orderdish>>(confirmRequest.midDishDetailJson);
                var memoList = JsonConvert.DeserializeObject<List<selrofen_u_orderdish_memo>>(confirmRequest.midMemosJson);
                // A missing memberJson is parsed as "", which Json.NET turns into null, so no
                // member is taken from it.
                var member = JsonConvert.DeserializeObject<MemberInfo>(confirmRequest.memberJson ?? "");
                var _billNo = billDishList.First().billno;
                _deskName = billDishList.First().tableno;
                int _ConsumerCount = confirmRequest.int_people;
                bool isExistBill = false;
                SaleOrderData nowOrderData = null;

                var tableList = GetTableByCardNo(_deskName);

                // When no desk matches, a placeholder with only the name is used so the bill can
                // still be built. tableList is then empty, and the lock step below is skipped.
                var desk = tableList.FirstOrDefault();
                if (desk == null)
                {
                    desk = new DeskData();
                    desk.DeskName = _deskName;
                }
                var bill = ConvertToSaleOrderData(_billNo, desk, tableList, billDishList, memoList, _ConsumerCount,0, "");
                bill.sxid = _uuid;
                bill.FromType = OrderFromType.WCT;

                // The phone number wins over memberJson's memberNo. A failed lookup is only
                // logged, and the bill continues without a member.
                if (member != null || !string.IsNullOrEmpty(confirmRequest.phoneno))
                {
                    var memberNo = !string.IsNullOrEmpty(confirmRequest.phoneno) ? confirmRequest.phoneno : (member?.memberNo ?? "");
                    var memberRslt = ConvertToMember(memberNo);
                    if (!string.IsNullOrEmpty(memberRslt.ErrMessage))
                    {
                        GLog.Instance.WriteLog(memberRslt.ErrMessage, GLogEnum.Error);
                    }

                    if (memberRslt.Data != null)
                    {
                        bill.MemberInfo = memberRslt.Data;
                    }
                }

                //如果是微生活快照，那么此处不会按照厅管体系配置才对
                //是否服务员落单
                _otherSettingProxy.GetWaiterInType();
                foreach (var item in bill.ItemList)
                {
                    if (_otherSettingProxy.WaiterInType != 3)
                    {
                        item.WaiterId = SysEnvironment.LoginData.OperatorData.UserId;
                    }
                    if (item.ItemData != null && item.ItemData.DefaultOptionData != null && item.ItemData.DefaultOptionData.IsWeight.Equals("Y"))
                    {
                        item.WeightState = SaleItemWeightStatus.ExistWeight;
                    }
                }


                // Holds the request's own items, stamped with the uuid, before they are merged or
                // appended to an existing order. PrintOrder uses it for add-item printing.
                List<SaleItemData> saleItemDataList = new List<SaleItemData>();
                foreach (var item in bill.ItemList)
                {
                    item.sxid = _uuid;
                    bill.sxid = _uuid;
                    saleItemDataList.Add(item);
                }

                //合并下单
                RabbitQMClient.SQLResult<List<SaleItemData>> merge = MergeItemList(bill.ItemList);
                if (!string.IsNullOrEmpty(merge.ErrMessage))
                {
                    reslt.ErrMessage = merge.ErrMessage;
                    return reslt;
                }
                var items = merge.Data;

                // Locking applies only when the desk exists. Create is requested with this uuid as
                // the session, so Locked lets the same uuid lock again.
                if (tableList != null && tableList.Count > 0)
                {
                    //桌台锁
                    var locked = Locked(TableLockType.None, TableLockType.Create, _deskName, "扫码点餐确认下单", _uuid);
                    if (!locked.Data)
                    {
                        reslt.ErrMessage = locked.ErrMessage;
                        _deskName = string.Empty;
                        return reslt;
                    }
                }

                //查找存在未付款订单
                var exist = m_saleorderproxy.Exist(_billNo.Trim());
                if (!string.IsNullOrEmpty(exist.ErrMessage))
                {
                    reslt.ErrMessage = exist.ErrMessage;
                    UnLocked(_deskName);
                    return reslt;
                }

                // When the bill number is not known locally, the desk's single unpaid order is
                // reused. Example: the desk holds one unpaid order and a new bill number arrives,
                // so the new items go onto that order. Two or more unpaid orders stop the confirm.
                if (!exist.Data && desk.OrderList != null && desk.OrderList.Count > 0)
                {
                    var waitPayOrderList = desk.OrderList.FindAll(f => (f.PayList == null || f.PayList.Count == 0) && f.PayState != OrderPayState.Paid);
                    if (waitPayOrderList != null)
                    {
                        if (waitPayOrderList.Count == 1)
                        {
                            isExistBill = true;
                            nowOrderData = waitPayOrderList.FirstOrDefault();
                        }
                        else if (waitPayOrderList.Count > 1)
                        {
                            // This message reports the desk's total order count, not the unpaid
                            // count.
                            reslt.ErrMessage = $"桌位[{_deskName}]存在[{desk.OrderList.Count}]张未付款订单";
                            UnLocked(_deskName);
                            return reslt;
                        }
                    }
                }

                if (exist.Data || isExistBill)
                {
                    //保存数据到账单结构
                    if (exist.Data)
                    {
                        // The existing order is loaded by the request's bill number, so it
                        // replaces whatever the desk lookup would give.
                        var resultOrder = m_saleorderproxy.SelectByOrderNo(_billNo.Trim());
                        if (!string.IsNullOrEmpty(resultOrder.ErrMessage))
                        {
                            reslt.ErrMessage = resultOrder.ErrMessage;
                            UnLocked(_deskName);
                            return reslt;
                        }
                        nowOrderData = resultOrder.Data;
                    }

                    // An existing order still in Normal state has its earlier quantities given
                    // back through ReturnQuantity. The freshly built bill then goes ahead as a new
                    // order.
                    if (nowOrderData != null && nowOrderData.State == OrderState.Normal)
                    {
                        //把点菜数量还回去
                        var result = ReturnQuantity(_billNo);
                        if (!string.IsNullOrEmpty(result.ErrMessage))
                        {
                            reslt.ErrMessage = result.ErrMessage;
                            UnLocked(_deskName);
                            return reslt;
                        }

                        m_completeEventParam = $"NewOrder";
                    }
                    else
                    {
                        //当前订单已转离线-->标记
                        var resultOffline = m_saleorderdao.ExistOffline(_billNo.Trim());
                        if (!string.IsNullOrEmpty(resultOffline.ErrMessage))
                        {
                            reslt.ErrMessage = resultOffline.ErrMessage;
                            UnLocked(_deskName);
                            return reslt;
                        }

                        if (resultOffline.Data)
                        {
                            reslt.ErrMessage = $"订单[{_billNo}]已结账，不能加菜！";
                            UnLocked(_deskName);
                            return reslt;
                        }

                        // Request items are added both to the full list and to the new-items list
                        // of the existing order. The existing order then becomes the bill that is
                        // saved.
                        nowOrderData.ItemList.AddRange(bill.ItemList);
                        nowOrderData.ItemNewList.AddRange(bill.ItemList);
                        if (bill.MemberInfo != null)
                        {
                            nowOrderData.MemberId = bill.MemberId;
                            nowOrderData.MemberInfo = bill.MemberInfo;
                        }
                        if (!string.IsNullOrEmpty(bill.Memo))
                        {
                            // An existing memo is kept. The request memo is used only when the
                            // order has none.
                            nowOrderData.Memo = nowOrderData.Memo ?? bill.Memo ?? "";
                        }
                        bill = nowOrderData;

                        m_completeEventParam = $"addItem";
                    }
                }
                else
                {
                    m_completeEventParam = $"NewOrder";
                }

                // PayOperId falls back to 0 when no default operator is set.
                bill.OperatorData = GetDefaultOperatorData();
                bill.PayOperId = bill.OperatorData == null ? 0 : bill.OperatorData.UserId;
                
                //享惠计算
                reslt = CalculatePromotion(bill);
                if (!string.IsNullOrEmpty(reslt.ErrMessage))
                {
                    UnLocked(_deskName);
                    return reslt;
                }
                
                //是否有沽清
                var resultSellOut = IsItemsSellOut(items, true);
                if (!string.IsNullOrEmpty(resultSellOut.ErrMessage))
                {
                    reslt.ErrMessage = resultSellOut.ErrMessage;
                    UnLocked(_deskName);
                    return reslt;
                }


                //加赠送单品
                reslt = AddPremium(bill);
                if (!string.IsNullOrEmpty(reslt.ErrMessage))
                {
                    UnLocked(_deskName);
                    return reslt;
                }

                // The take number is set to the card number before the insert.
                bill.TakeNo = bill.CardNo;
                var result1 = m_saleorderdao.Insert(bill, null, true);
                if (!string.IsNullOrEmpty(result1.ErrMessage))
                {
                    reslt.ErrMessage = $"订单[{bill.OrderNo}]保存数据到本地出错:{result1.ErrMessage}";
                    UnLocked(_deskName);
                    return reslt;
                }
                var saleOrderData = result1.Data;
                if (saleOrderData == null)
                {
                    reslt.ErrMessage = $"订单[{bill.OrderNo}]保存数据到本地返回值为null";
                    UnLocked(_deskName);
                    return reslt;
                }

                // Desks linked to the saved order are set to Opening with the current time,
                // because a desk may not have been opened by a tablet.
                if (saleOrderData.DeskList != null && saleOrderData.DeskList.Count > 0)
                {
                    //有些平板开没开微餐厅-->开台
                    var deskResult = m_deskproxy.UpdataState(saleOrderData.DeskList, DeskState.Opening, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    if (!string.IsNullOrEmpty(deskResult.ErrMessage))
                    {
                        reslt.ErrMessage = $"订单[{bill.OrderNo}]开桌出错:{deskResult.ErrMessage}";
                        UnLocked(_deskName);
                        return reslt;
                    }
                }
                //打印订单，登记出品单
                if (m_completeEventParam.ToString() == "NewOrder" && SystemParmProxy.Wct3PrintPremium)
                {
                    PrintOrder(saleOrderData, saleOrderData.ItemList);
                }
                else
                {
                    PrintOrder(saleOrderData, saleItemDataList, true);
                }

                // The reply is built from the saved order, not from the request.
                reslt = ConvertToReturnOrderDetailInfoResult(saleOrderData);
            }
            catch (Exception ex)
            {
                reslt.ErrMessage = ex.Message;
            }
            finally
            {
                // Runs for every exit. After an early return that has already unlocked, this calls
                // UnLocked again with the same name. After a refused lock the name is empty, so
                // this call does nothing.
                UnLocked(_deskName);
            }

            return reslt;
        }

        /// <summary>
        /// 获取下单的账单号
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private RpcResult<object> GetBillNo(BaseRpcRequest data)
        {
            // Returns the bill number the scan client should use: an existing unpaid order's
            // number when billkind is "0" and one can be chosen, otherwise a newly created one.
            var reslt = new RpcResult<object>();
            try
            {
                if (data == null || data.QueryData == null || string.IsNullOrEmpty(data.QueryData.ToString()))
                {
                    reslt.ErrMessage = "传入参数不能为空！";
                    return reslt;
                }
                var billNoString = string.Empty;
                var getReq = JsonConvert.DeserializeObject<GetBillNoRequest>(data.QueryData.ToString());
                string _sxid = getReq.evmetor_uuid;
                // Any billkind other than "0" skips the lookup and always creates a new bill
                // number.
                if (getReq.billkind == "0")
                {
                    //查找未付款订单
                    var table = GetTableByCardNo(getReq.tableno,_sxid).FirstOrDefault();
                    if (table == null)
                    {
                        reslt.ErrMessage = $"没有找到桌位[{getReq.tableno}]的信息";
                        return reslt;
                    }

                    // The existing number is looked for only when the table has more than one
                    // order; the uuid picks its unpaid order. Without a match, more than one
                    // unpaid order is an error. A table with one order or none falls through to
                    // creating a new number.
                    if (table.OrderList.Count > 1)
                    {
                        var wpOrders = table.OrderList.FindAll(f => (f.PayList == null || f.PayList.Count == 0) && f.PayState != OrderPayState.Paid);
                        if (!string.IsNullOrEmpty(_sxid))
                        {
                            billNoString = wpOrders.Find(f => _sxid.Equals(f.sxid))?.OrderNo ?? "";
                        }
                        if (string.IsNullOrEmpty(billNoString) && wpOrders != null && wpOrders.Count > 1)
                        {
                            if (wpOrders.Count > 1)
                            {
                                reslt.ErrMessage = $"桌位[{getReq.tableno}]存在[{table.OrderList.Count}]张未付款订单";
                                return reslt;
                            }
                            else if (wpOrders.Count == 1)
                            {
                                billNoString = wpOrders[0].OrderNo;
                            }
                                
                        }
                    }
                }
                if (string.IsNullOrEmpty(billNoString))
                {
                    // CreateInitOrder's error is copied even on success, where it is empty. Data
                    // stays empty when creation fails.
                    var result = m_saleorderproxy.CreateInitOrder(null, "WCT");
                    reslt.ErrMessage = result.ErrMessage;
                    if (string.IsNullOrEmpty(result.ErrMessage) && result.Data != null)
                    {
                        billNoString = result.Data.OrderNo;
                    }
                }

                reslt.Data = billNoString;
            }
            catch (Exception ex)
            {
                reslt.ErrMessage = ex.Message;
            }
            return reslt;
        }

        /// <summary>
        /// 获取定单号的自增ID
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private RpcResult<object> GetOrderIntId(BaseRpcRequest data)
        {
            // Returns the next item row id for a bill: the highest RowNo plus 1. Example: rows 1,
            // 2 and 5 give 6.
            var reslt = new RpcResult<object>();
            try
            {
                if (data == null || data.QueryData == null || string.IsNullOrEmpty(data.QueryData.ToString()))
                {
                    reslt.ErrMessage = "传入参数不能为空！";
                    return reslt;
                }

                var getIntId = JsonConvert.DeserializeObject<GetOrderIntIdRequest>(data.QueryData.ToString());

                int intId = 0;
                var result = m_saleorderproxy.SelectByOrderNo(getIntId.billno);
                reslt.ErrMessage = result.ErrMessage;
                if (string.IsNullOrEmpty(result.ErrMessage))
                {
                    // A bill with no items, or one that is not found without an error, leaves
                    // intId at 0, so the reply is 1.
                    if (result.Data != null && result.Data.ItemList != null && result.Data.ItemList.Count > 0)
                    {
                        intId = result.Data.ItemList.Select(f => f.RowNo).Max();
                    }
                    intId++; //微餐厅那边，这个要加1
                    reslt.Data = intId;
                }
            }
            catch (Exception ex)
            {
                reslt.ErrMessage = ex.Message;
            }

            return reslt;
        }

        /// <summary>
        /// 收到离线数据
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private RpcResult<object> RequestOfflineDataV2(BaseRpcRequest data)
        {
            // Builds a sale order from a scan client's offline dish data and inserts it. It
            // returns the saved order's detail rows, with the table locked from the lock step to
            // the end.
            var reslt = new RpcResult<object>();
            var _deskName = string.Empty;
            try
            {
                // QueryData is not checked first. A null value throws and is reported through the
                // catch.
                var offlineData = JsonConvert.DeserializeObject<RequestOfflineDataV2Request>(data.QueryData.ToString());
                String _uuid = offlineData.evmetor_uuid;
                // Missing JSON is parsed as "", which yields null, so First below throws on
                // missing dish data and the catch reports it.
                var billDishList = JsonConvert.DeserializeObject<List<selrofen_u_tmp_orderdish>>(offlineData.midDishDetailJson ?? "");
                var memoList = JsonConvert.DeserializeObject<List<selrofen_u_orderdish_memo>>(offlineData.midMemos ?? "");
                var member = JsonConvert.DeserializeObject<MemberInfo>(offlineData.memberJson ?? "");

                var _billNo = billDishList.First().billno;
                _deskName = billDishList.First().tableno;
                var tableList = GetTableByCardNo(_deskName);

                var desk = tableList.FirstOrDefault();
                if (desk == null)
                {
                    desk = new DeskData();
                    desk.DeskName = _deskName;
                }
                if (tableList != null && tableList.Count > 0)
                {
                    //桌台锁
                    var locked = Locked(TableLockType.None, TableLockType.Create, _deskName, "扫码点餐计算点菜数据", _uuid);
                    if (!locked.Data)
                    {
                        reslt.ErrMessage = locked.ErrMessage;
                        return reslt;
                    }
                }

                // Built with one consumer. personnum replaces this only when it is positive.
                var bill = ConvertToSaleOrderData(_billNo, desk, tableList, billDishList, memoList, 1,0, "");
                bill.FromType = OrderFromType.WCT;
                bill.State = OrderState.Normal;
                
                if (offlineData.personnum > 0)
                {
                    bill.ConsumerCount = offlineData.personnum;
                }
                // Billkind "1" with card number "Q000" and a bill number longer than 4 characters
                // clears the take number. Any other billkind value keeps what
                // ConvertToSaleOrderData set.
                if (offlineData.billkind == "1" && bill.CardNo == "Q000" && bill.OrderNo.Length > 4)
                {
                    bill.TakeNo = "";
                }
                else if (offlineData.billkind == "0" || offlineData.billkind == null)
                {
                    if (desk.OrderList != null && desk.OrderList.Count > 0)
                    {
                        var waitPayOrder = desk.OrderList.FindAll(f => f.PayList != null && f.PayList.Count > 0);
                        if (waitPayOrder != null && waitPayOrder.Count > 0)
                        {
                            bill.ConsumerCount = 0;
                        }
                    }
                    bill.TakeNo = bill.CardNo;
                }
                bill.sxid = _uuid;

                foreach (var item in bill.ItemList)
                {
                    item.sxid = _uuid;
                }
                //把点菜数量还回去
                if (!string.IsNullOrEmpty(_uuid))
                {
                    var result = ReturnQuantityBysxid(_uuid);
                    if (!string.IsNullOrEmpty(result.ErrMessage))
                    {
                        reslt.ErrMessage = result.ErrMessage;
                        UnLocked(_deskName);
                        return reslt;
                    }
                }

                // Here a failed member lookup ends the request with an error. ConfirmSave only
                // logs it.
                if (member != null)
                {
                    var memberRslt = ConvertToMember(member.memberNo);
                    if (!string.IsNullOrEmpty(memberRslt.ErrMessage))
                    {
                        reslt.ErrMessage = memberRslt.ErrMessage;
                        UnLocked(_deskName);
                        return reslt;
                    }
                    if (memberRslt.Data != null)
                    {
                        bill.MemberInfo = memberRslt.Data;
                    }
                }
                //把点菜数量还回去
                var result1 = ReturnQuantity(_billNo);
                if (!string.IsNullOrEmpty(result1.ErrMessage))
                {
                    reslt.ErrMessage = result1.ErrMessage;
                    UnLocked(_deskName);
                    return reslt;
                }
                //是否沽清
                var resultSellOut = IsItemsSellOut(bill.ItemList,true);
                if (!string.IsNullOrEmpty(resultSellOut.ErrMessage))
                {
                    reslt.ErrMessage = resultSellOut.ErrMessage;
                    UnLocked(_deskName);
                    return reslt;
                }

                //享惠计算
                reslt = CalculatePromotion(bill);
                if (!string.IsNullOrEmpty(reslt.ErrMessage))
                {
                    UnLocked(_deskName);
                    return reslt;
                }

                // Zero-quantity rows are removed after promotions have run, so rows the
                // calculation set to 0 are not saved.
                if (bill.ItemList != null && bill.ItemList.Count > 0)
                {
                    //去掉赠送列为0的数据
                    bill.ItemList.RemoveAll(f => f.SaleQuantity == 0);
                }

                var result4 = m_saleorderdao.Insert(bill,null, true);
                if (!string.IsNullOrEmpty(result4.ErrMessage))
                {
                    reslt.ErrMessage = result4.ErrMessage;
                    UnLocked(_deskName);
                    return reslt;
                }
                var saleOrderData = result4.Data;
                if (saleOrderData == null)
                {
                    reslt.ErrMessage = $"订单[{bill.OrderNo}]保存数据到本地返回值为null";
                    UnLocked(_deskName);
                    return reslt;
                }
                if (saleOrderData.DeskList != null && saleOrderData.DeskList.Count > 0)
                {
                    //有些平板开没开微餐厅-->开台
                    var deskResult = m_deskproxy.UpdataState(saleOrderData.DeskList, DeskState.Opening, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    if (!string.IsNullOrEmpty(deskResult.ErrMessage))
                    {
                        reslt.ErrMessage = $"订单[{bill.OrderNo}]开桌出错:{deskResult.ErrMessage}";
                        UnLocked(_deskName);
                        return reslt;
                    }
                }

                reslt = ConvertToReturnOrderDetailInfoResult(saleOrderData);

                // No finally block is used here; the success path and the catch each unlock on
                // their own.
                UnLocked(_deskName);
            }
            catch (Exception ex)
            {
                reslt.ErrMessage = ex.Message;
                UnLocked(_deskName);
            }

            return reslt;
        }

        /// <summary>
        /// 服务员确认下单
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private RpcResult<object> WaiterConfirm(BaseRpcRequest data)
        {
            // Records a waiter's confirm and always returns Data "true". The request model becomes
            // the completion parameter so listeners receive it.
            var reslt = new RpcResult<object>();
            try
            {
                var model = JsonConvert.DeserializeObject<WaiterConfirmRequest>(data.QueryData.ToString());

                var _deskName = model.tableno;

                GLog.Instance.WriteLog(string.Format("服务员[{0}]确认对桌台[{1}]下单,备注[{2}]", model.empno, model.tableno, model.memo),
                                       GLogEnum.PRI4);

                reslt.Data = "true";
                m_completeEventParam = model; //确认下完单后，发微信消息

                // Type "1" also refreshes the table's pending scan orders. That error is returned,
                // but Data and the completion parameter stay set.
                if (model.type == "1")
                {
                    var resultUnReceive = SaveUnReceiveOrder(_deskName);
                    if (!string.IsNullOrEmpty(resultUnReceive.ErrMessage))
                    {
                        reslt.ErrMessage = resultUnReceive.ErrMessage;
                    }
                }
            }
            catch (Exception ex)
            {
                reslt.ErrMessage = ex.Message;
            }

            return reslt;
        }

        /// <summary>
        /// 扫码核销请求
        /// (通过扫码核销能找到订单，但是实际订单还没落单)
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private RpcResult<object> CheckPay(BaseRpcRequest data)
        {
            // Checks that a bill can be paid online, marks it Waiting and takes a pay lock on its
            // card number. CheckOutSum releases that lock with UnLocked.
            var reslt = new RpcResult<object>();
            try
            {
                var checkPayRequest = JsonConvert.DeserializeObject<CheckPayRequest>(data.QueryData.ToString());
                var billNo = checkPayRequest.billno;
                var _uuid = checkPayRequest.evmetor_uuid;

                if (string.IsNullOrEmpty(billNo))
                {
                    reslt.ErrMessage = "传入订单号不能为空！";
                    return reslt;
                }

                // A missing order returns the lookup error, or a not-found message when the lookup
                // gave none.
                var resultOrder = m_saleorderproxy.SelectByOrderNo(billNo);
                reslt.ErrMessage = resultOrder.ErrMessage;
                if (resultOrder.Data == null)
                {
                    if (string.IsNullOrEmpty(reslt.ErrMessage))
                    {
                        reslt.ErrMessage = $"本地无法找到订单[{billNo}]的数据！";
                    }
                    return reslt;
                }

                // Any existing pay line sends the customer to the front desk instead.
                if (resultOrder.Data.PayList != null && resultOrder.Data.PayList.Count > 0)
                {
                    reslt.ErrMessage = $"订单[{billNo}]已有部分付款，请到前台进行结账";
                    return reslt;
                }
               
                // Stored-value payment must pass ValidateSavPay before the order changes.
                if (checkPayRequest.PayType == "SAV")
                {
                    //储值支付
                    var sav = ValidateSavPay(resultOrder.Data);
                    if (!string.IsNullOrWhiteSpace(sav.ErrMessage))
                    {
                        reslt.ErrMessage = sav.ErrMessage;
                        return reslt;
                    }
                }
                // Set before the save and lock, so a later error reply still carries this Data
                // text.
                reslt.Data = $"订单[{billNo}]可以结账";

                // The order is saved as Waiting before the lock is tried. A refused lock returns
                // an error with that state already saved.
                resultOrder.Data.PayState = OrderPayState.Waiting;
                var cyy = m_saleorderproxy.Save(resultOrder.Data, true, true);
                reslt.ErrMessage = cyy.ErrMessage;
                if (!string.IsNullOrEmpty(cyy.ErrMessage))
                {
                    reslt.ErrMessage = $"更改订单[{billNo}]状态失败:{cyy.ErrMessage}";
                    return reslt;
                }

                var locked = Locked(TableLockType.None, TableLockType.Pay, resultOrder.Data.CardNo, $"扫码点餐订单{billNo}进行线上支付", _uuid);
                if (!locked.Data)
                {
                    reslt.ErrMessage = locked.ErrMessage;
                    return reslt;
                }
            }
            catch (Exception ex)
            {
                reslt.ErrMessage = ex.Message;
            }

            return reslt;
        }

        /// <summary>
        /// 通知pos账单支付成功
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private RpcResult<object> CheckOutPay(BaseRpcRequest data)
        {
            // Only parses the payload. Data is 0 unless parsing throws, in which case the message
            // is returned.
            var reslt = new RpcResult<object>();
            try
            {
                var postString = JsonConvert.DeserializeObject<CheckOutPayRequest>(data.QueryData.ToString());

                var member = JsonConvert.DeserializeObject<MemberInfo>(postString.memberJson);

                reslt.Data = 0;
            }
            catch (Exception ex)
            {
                reslt.ErrMessage = ex.Message;
            }

            return reslt;
        }

        /// <summary>
        /// 线上扫码支付成功
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private RpcResult<object> CheckOutSum(BaseRpcRequest data)
        {
            // Applies a confirmed online payment to a local order. It checks duplicates, updates
            // member, promotion and payment lines, then commits automatically or saves for cashier
            // confirmation. The finally block releases the card-number lock.
            var reslt = new RpcResult<object>();
            // Cleared when the sale amount is above the paid amount, which stops automatic
            // settling.
            bool isCouPayAutoAccount = true;
            // Stays empty until the order is found, so exits before that point make the finally's
            // UnLocked do nothing.
            string cardNo = string.Empty;
            try
            {
                var _checkOutSumRequest = JsonConvert.DeserializeObject<CheckOutSumRequest>(data.QueryData.ToString());
                var billno = _checkOutSumRequest.billno;
                string _uuid = _checkOutSumRequest.evmetor_uuid;
                if (string.IsNullOrEmpty(billno))
                {
                    reslt.ErrMessage = "传入订单号不能为空！";
                    return reslt;
                }

                #region 订单是否存在

                //已结账的则返回错误
                var offLineOrderQuery = new OfflineOrderQuery();
                offLineOrderQuery.BillNo = billno;
                offLineOrderQuery.Status = -1;
                offLineOrderQuery.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                var offlineRslt = m_offlineorderproxy.Select(offLineOrderQuery);
                if (string.IsNullOrEmpty(offlineRslt.ErrMessage)
                    && offlineRslt.Data != null
                    && offlineRslt.Data.Count > 0)
                {
                    reslt.ErrMessage = $"该订单[{billno}]已结账！";
                    return reslt;
                }

                var resulto = m_saleorderproxy.SelectByOrderNo(billno, true);
                reslt.ErrMessage = resulto.ErrMessage;
                var _saleOrdeData = resulto.Data;
                if (_saleOrdeData == null)
                {
                    if (string.IsNullOrEmpty(reslt.ErrMessage))
                    {
                        reslt.ErrMessage = $"本地无法找到订单[{billno}]的数据,无法结账！";
                    }
                    return reslt;
                }
                cardNo = _saleOrdeData.CardNo;

                // The same out_trade_no already stored as a pay card number means the payment was
                // applied before.
                if (!string.IsNullOrEmpty(_checkOutSumRequest.out_trade_no))
                {
                    if (_saleOrdeData.PayList.Where(f => f.PayCardNo == _checkOutSumRequest.out_trade_no).Count() > 0)
                    {
                        reslt.ErrMessage = $"订单[{billno}]已存在，并已支付，请在订单界面查看！";
                        return reslt;
                    }
                }

                #endregion

                // Only a stored count of 1 (or negative) is replaced, and only when the request
                // reports more than one person. Example: stored 1 with request 4 gives 4; stored 0
                // or 2 stays as it is.
                if (_saleOrdeData.ConsumerCount <= 1)
                {
                    if (_checkOutSumRequest.personnum > 1 && _saleOrdeData.ConsumerCount != 0)
                    {
                        _saleOrdeData.ConsumerCount = _checkOutSumRequest.personnum;
                    }
                }

                _saleOrdeData.OperatorData = GetDefaultOperatorData();
                _saleOrdeData.PayOperId = _saleOrdeData.OperatorData == null ? 0 : _saleOrdeData.OperatorData.UserId;

                #region 会员

                // Marked Cashed before either the commit or the save below.
                _saleOrdeData.State = OrderState.Cashed;
                if (string.IsNullOrEmpty(_saleOrdeData.sxid) && !string.IsNullOrEmpty(_uuid))
                {
                    _saleOrdeData.sxid = _uuid;
                }
                // An empty take number gets the current one from TakeNoProxy, falling back to the
                // request's TakeNo when that call fails or returns empty.
                if (string.IsNullOrEmpty(_saleOrdeData.TakeNo))
                {
                    var willPayNo = TakeNoProxy.Instance.GetCurrentTakeNo();
                    if (string.IsNullOrEmpty(willPayNo.ErrMessage) && !string.IsNullOrEmpty(willPayNo.Data))
                    {
                        _saleOrdeData.TakeNo = willPayNo.Data;
                    }
                    else
                    {
                        _saleOrdeData.TakeNo = _checkOutSumRequest.TakeNo;
                    }
                }

                //改变为订单微餐厅结账的时候再保存
                if (_saleOrdeData.MemberInfo == null && !string.IsNullOrEmpty(_checkOutSumRequest.memberno) || _saleOrdeData.MemberInfo != null && !(_saleOrdeData.MemberInfo.MemberCode ?? "").Equals(_checkOutSumRequest.memberno) && !(_saleOrdeData.MemberInfo.Phone ?? "").Equals(_checkOutSumRequest.memberno))
                {
                    var memberRslt = ConvertToMember(_checkOutSumRequest.memberno);
                    if (memberRslt.Data != null)
                    {
                        _saleOrdeData.MemberInfo = memberRslt.Data;
                    }
                }

                // The member's consumption is set to the amount actually paid online.
                if (_saleOrdeData.MemberInfo != null)
                {
                    _saleOrdeData.MemberInfo.ConsumeAmount = _checkOutSumRequest.num_payrealamount;
                    ConsumeInfoData currentConsumeInfoData = new ConsumeInfoData();
                    currentConsumeInfoData.ConsumeAmount = _checkOutSumRequest.num_payrealamount;
                    _saleOrdeData.MemberInfo.CurrentConsumeInfoData = currentConsumeInfoData;
                }

                //享惠(享惠计算在结账之前，所以在线支付的券也可以考虑享惠)
                CalculateEffectPromotiont(_saleOrdeData, _checkOutSumRequest.ProId);

                #endregion

                #region 付款方式
                //拆分支付方式
                var couPayList = _saleOrdeData.PayList.FindAll(f => f.PayChannel == VerChannel.WeChat).OrderBy(v => v.PayAmount).ToList();                      
                if (couPayList != null && couPayList.Count > 0)
                {
                    //计算优惠券的总金额
                    decimal coutAmount = couPayList.Select(f => f.PayAmount).Sum();
                    //因为已经先享惠过了，所以线上支付的券金额都为正，以"小到大"的方式拆分，一一减，最终得到0
                    if (coutAmount > _saleOrdeData.SaleAmount)
                    {
                        PayItemData itemInfo = null;
                        decimal comPayAmount = 0;
                        for (int pay = 0; pay < couPayList.Count; pay++)
                        {
                            itemInfo = couPayList[pay];
                            // A zero sale amount or a zero line sets the line to 0, and it is not
                            // added to the running total.
                            if (_saleOrdeData.SaleAmount == 0 || itemInfo.PayAmount == 0)
                            {
                                itemInfo.PayAmount = 0;
                            }
                            else if (pay != (couPayList.Count - 1))   //未到最后一个优惠券
                            {
                                //优惠券金额/优惠券的总金额 X 点单的总金额
                                itemInfo.PayAmount = itemInfo.PayAmount * _saleOrdeData.SaleAmount / coutAmount;
                                comPayAmount += itemInfo.PayAmount;
                            }
                            else   //最后一个优惠券就倒冲
                            {
                                itemInfo.PayAmount = _saleOrdeData.SaleAmount - comPayAmount;
                            }
                        }
                    }
                }

                // The coupon ids are the pay card numbers of COU lines within the WeChat list. A
                // card number that is not numeric makes long.Parse throw, and the catch reports
                // it.
                MemberCouponQuery query = new MemberCouponQuery();
                query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                query.MemberCouponId = couPayList.Where(x => x.PayMode.PayModeCode == "COU").Select(x => x.PayCardNo)
                      .Select(long.Parse).ToArray();
                if (query.MemberCouponId != null && query.MemberCouponId.Count() > 0)
                {
                    var incomeAmountList = new MemberCouponProxy().SelectInComeAmount(query);
                    if (incomeAmountList.Data != null && incomeAmountList.Data.Count > 0)
                    {
                        // The difference is set only for COU lines whose pay mode has
                        // IsCalculateIncome "Y" and that have a type-1 income record. Example:
                        // income 18 against a line of 15 gives a difference of 3.
                        foreach (var item in couPayList)
                        {
                            var paymode = SystemParmProxy.payModeDataList.Where(x => x.PayModeCode == item.PayMode.PayModeCode).FirstOrDefault();
                            if (item.PayMode.PayModeCode == "COU"
                                 && paymode != null && paymode.IsCalculateIncome == "Y")   //增加配置，需要计算的情况战才有差异金额
                            {
                                MemberCouponInComeAmount _InComeAmountInfo = incomeAmountList.Data.Where(x => x.ECouponId.ToString() == item.PayCardNo && x.Type == 1).FirstOrDefault();
                                if (_InComeAmountInfo != null)
                                {
                                    item.PayDiffAmount = (_InComeAmountInfo.InComeAmount - item.PayAmount);
                                }
                            }
                        }
                    }
                }
                // Pay lines built from the request. A conversion error stops before anything is
                // saved.
                var result = ConvertToPayItemData(_checkOutSumRequest);
                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    reslt.ErrMessage = result.ErrMessage;
                    return reslt;
                }

                if (_saleOrdeData.PayList != null && _saleOrdeData.PayList.Count() > 0)
                {
                    // Only the first new line is compared, by pay order number, amount and action.
                    // A repeated push with the same first payment therefore adds nothing. An empty
                    // conversion result makes First throw.
                    PayItemData _payData = result.Data.First();
                    if (_saleOrdeData.PayList.Find(f => f.PayOrderNo == _payData.PayOrderNo && f.PayAmount == _payData.PayAmount && f.PayAction == _payData.PayAction) == null)
                    {
                        _saleOrdeData.PayList.AddRange(result.Data);
                    }
                }
                else
                {
                    _saleOrdeData.PayList = result.Data;
                }

                //已经结账--避免后面新增支付导致导购查询订单金额不一致
                if (_saleOrdeData.PayList != null && _saleOrdeData.PayList.Count > 0)
                {
                    _saleOrdeData.PayState = OrderPayState.Paid;
                }

                #endregion

                #region 自动结账
                OtherSettingProxy otherSettingProxy = new OtherSettingProxy("NULL");
                if (_saleOrdeData.SaleAmount > _saleOrdeData.PayAmount)
                {
                    isCouPayAutoAccount = false;
                }
                // Automatic settling needs the Wct3AutoAccount setting and a paid amount at least
                // equal to the sale amount. Kind "1" skips order printing on both paths.
                if (otherSettingProxy.GetWct3AutoAccount() && isCouPayAutoAccount)
                {
                    if (_checkOutSumRequest.kind!="1")
                    {
                        PrintOrder(_saleOrdeData, _saleOrdeData.ItemList);
                    }
                    // The receipt prints on a background task started before CommitOrder, so it
                    // does not wait for the commit result. Only failures outside the text filter
                    // are logged.
                    Task.Factory.StartNew(() =>
                    {
                        var tem = new PrintTemplate();
                        var Rsult = tem.SaleReceipt(_saleOrdeData, _saleOrdeData.ItemList, "结账单");
                        if (!string.IsNullOrEmpty(Rsult.ErrMessage) && !Rsult.ErrMessage.Contains("未开启"))
                        {
                            GLog.Instance.WriteLog(string.Format("小票打印失败：{0}", Rsult.ErrMessage), GLogEnum.PRI4);
                        }
                    });

                    var cyy = CommitOrder(_saleOrdeData);
                    reslt.ErrMessage = cyy.ErrMessage;
                    if (!string.IsNullOrEmpty(cyy.ErrMessage))
                    {
                        reslt.ErrMessage = cyy.ErrMessage;
                        return reslt;
                    }

                    // The voice text uses the desk name only when the desk has a positive id and a
                    // non-blank name. Otherwise it uses the generic scan-order wording.
                    m_completeEventParam = new CheckOutSumParam
                    {
                        NoticeMsg = $"订单[{billno ?? ""}]已线上付款并自动结账！",
                        VoiceMsg = (_saleOrdeData?.DeskData?.DeskId ?? 0) > 0 && !string.IsNullOrWhiteSpace(_saleOrdeData.DeskData.DeskName) ?
                                   $"桌台{_saleOrdeData.DeskData.DeskName}已线上付款{_saleOrdeData.PayAmount}元并自动结账" : $"扫码点餐已线上付款{_saleOrdeData.PayAmount.ToString()}元并自动结账"
                    };
                }
                else
                {
                    //保存二次入库
                    var cyy1 = m_saleorderproxy.Save(_saleOrdeData, true, true);
                    reslt.ErrMessage = cyy1.ErrMessage;
                    if (!string.IsNullOrEmpty(cyy1.ErrMessage))
                    {
                        reslt.ErrMessage = cyy1.ErrMessage;
                        return reslt;
                    }
                    if (_checkOutSumRequest.kind != "1")
                    {
                        PrintOrder(_saleOrdeData, _saleOrdeData.ItemList);
                    }

                    m_completeEventParam = new CheckOutSumParam
                    {
                        NoticeMsg = $"订单[{billno ?? ""}]已线上付款,请确认结账！",
                        VoiceMsg = (_saleOrdeData?.DeskData?.DeskId ?? 0) > 0 && !string.IsNullOrWhiteSpace(_saleOrdeData.DeskData.DeskName) ?
                                   $"桌台{_saleOrdeData.DeskData.DeskName}已线上付款{_saleOrdeData.PayAmount}元请确认结账" : $"扫码点餐已线上付款{_saleOrdeData.PayAmount.ToString()}元请确认结账"
                    };

                    // Raises the shared "received" tip count once for each order waiting for
                    // confirmation.
                    LocalDALCacheData.Instance.Takeaway.WctChildTip["received"].Count += 1;
                }

                // On success, the reply carries the order's take number.
                reslt.Data = _saleOrdeData.TakeNo;
                #endregion
            }
            catch (Exception ex)
            {
                reslt.ErrMessage = ex.Message;
            }
            finally
            {
                // Runs for every exit, including early returns and caught exceptions. It uses the
                // card number that CheckPay locked with.
                UnLocked(cardNo);
            }
            return reslt;
        }

        /// <summary>
        /// 收银台确认下单
        /// </summary>
        /// <param name="tableno"></param>
        /// <returns></returns>
        private RpcResult<object> SaveUnReceiveOrder(string tableno)
        {
            // Reloads the table's pending scan orders from the web service and sets the scan-order
            // state of every desk sharing that table number.
            var reslt = new RpcResult<object>();
            try
            {
                //根据桌位号，取得当前桌位全部信息
                var tableList = GetTableByCardNo(tableno);

                if (tableList == null || tableList.Count == 0)
                {
                    reslt.ErrMessage = $"没有找到桌位[{tableno}]的信息";
                    return reslt;
                }

                //获取该商户门店的缓存消息记录
                var baseUrl = SysConfig.WctbaseUrl;
                var tenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                var branchId = SysEnvironment.LoginData.OperatorData.BranchId;
                var rslt = m_pbwebbrowserproxy.GetCacheConfimOrder(baseUrl, tenantId, branchId, tableno);
                // An error counts only when a message comes back without data. A message alongside
                // data is ignored.
                if (!string.IsNullOrEmpty(rslt.Msg) && rslt.Data == null)
                {
                    reslt.ErrMessage = rslt.Msg;
                    return reslt;
                }

                // Pending data means WaitConfim; no data returns the desks to Close.
                var wctState = DeskWctState.Close;
                if (rslt.Data != null)  //有待确认订单
                {
                    wctState = DeskWctState.WaitConfim;
                }
                else
                {
                    wctState = DeskWctState.Close;
                }

                // The cast gives null when there is no data or the data is another type.
                var models = rslt.Data as ScanCodeOrderMasterModel;
                //批量更新桌台状态；如果是没有订单则恢复原来的微生活状态
                var resultDesk = m_deskproxy.UpdataWctState(tableList, wctState,models);
                if (!string.IsNullOrEmpty(resultDesk.ErrMessage))
                {
                    reslt.ErrMessage = $"更新桌位[{tableno}]微餐厅状态[{DeskWctState.WaitConfim}]出错:{resultDesk.ErrMessage}";
                    return reslt;
                }

                // Raises the shared flag that a desk order was received. It is set only after the
                // desk update succeeds.
                LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
            }
            catch (Exception ex)
            {
                reslt.ErrMessage = ex.Message;
            }

            return reslt;
        }

        /// <summary>
        /// 打印订单，登记出品单
        /// </summary>
        /// <param name="saleOrderData"></param>
        /// <param name="saleItemDatas"></param>
        private void PrintOrder(SaleOrderData saleOrderData, List<SaleItemData> saleItemDatas,bool isAdd = false)
        {
            // Dish-out registration runs first and outside any try, so its exceptions reach the
            // caller's catch. isAdd is passed as "Y" or empty.
            DishOutProxy m_dishOutProxy = new DishOutProxy();
            m_dishOutProxy.DishoutSave(saleOrderData, saleItemDatas, isAdd?"Y":"");
            try
            {
                // Kitchen print failures are only logged, so the receipt, label and progress steps
                // still run.
                KitchenPrintProxy _kitchenProxy = new KitchenPrintProxy();
                _kitchenProxy.KitPrint(saleOrderData, saleItemDatas, KitPrintType.New, null);
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("厨打失败：{0}", ex), GLogEnum.PRI4);
            }

            // The total receipt and the labels each print on their own background task. PrintOrder
            // does not wait for them, and their errors are only logged.
            Task.Factory.StartNew(() =>
            {
                var tem = new PrintTemplate();
                var Rsult = tem.PrintTotalReceipt(saleOrderData, saleItemDatas, true, false, false);
                if (!string.IsNullOrEmpty(Rsult.ErrMessage) && !Rsult.ErrMessage.Contains("未开启"))
                {
                    GLog.Instance.WriteLog(string.Format("小票总单打印失败：{0}", Rsult.ErrMessage), GLogEnum.PRI4);
                }
            });

            //打印标签
            Task.Factory.StartNew(() =>
            {
                try
                {
                    var tem = new PrintTemplate();
                    tem.PrintLabel(saleOrderData, saleItemDatas, true);
                }
                catch (Exception ex)
                {
                    GLog.Instance.WriteLog(string.Format("标签打印失败：{0}", ex), GLogEnum.PRI4);
                }
            });

            // Runs right after the print tasks start, without waiting for them to finish.
            UpdateProgressState(saleOrderData);
        }

        /// <summary>
        /// 通过订单ID获取订单状态
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private RpcResult<object> GetOrderState(BaseRpcRequest data)
        {
            // Reports where a bill stands: still local, moved offline, or not found. The result is
            // returned as a BillState in Data.
            var reslt = new RpcResult<object>();
            // NotExist is the default and stays in Data for every error reply.
            reslt.Data = BillState.NotExist;
            try
            {
                var getOrderState = JsonConvert.DeserializeObject<GetOrderStateRequest>(data.QueryData.ToString());
                var billNo = getOrderState.billno;

                if(string.IsNullOrEmpty(billNo))
                {
                    reslt.ErrMessage = "传入订单号不能为空！";
                    return reslt;
                }

                var resultSaled = m_saleorderproxy.SelectByOrderNo(billNo);
                if (!string.IsNullOrEmpty(resultSaled.ErrMessage))
                {
                    reslt.ErrMessage = resultSaled.ErrMessage;
                    return reslt;
                }
                var salesData = resultSaled.Data;
                // A local order is NeedConfirm while Normal and OnlinePayed otherwise. Any cooked
                // item overrides both with Cooked.
                if (salesData != null)  //在线订单在本地
                {
                    reslt.Data = BillState.NeedConfirm;
                    if (salesData.State != OrderState.Normal)
                    {
                        reslt.Data = BillState.OnlinePayed;
                    }
                    if (salesData.ItemList != null)
                    {
                        if (salesData.ItemList.Find(f => f.ProgressState == SaleItemProgressStatus.Cooked) != null)
                        {
                            reslt.Data = BillState.Cooked;
                        }
                    }

                    return reslt;
                }
                var resultOffline = m_offlineorderproxy.SelectByOrderNo(billNo);
                if (!string.IsNullOrEmpty(resultOffline.ErrMessage))
                {
                    reslt.ErrMessage = resultOffline.ErrMessage;
                    return reslt;
                }

                var offlineData = resultOffline.Data;
                // An offline copy gives Synchronous, or SynAndReturn when any item has a returned
                // quantity.
                if (offlineData != null)  //在线订单转离线
                {
                    reslt.Data = BillState.Synchronous;//在线订单被锁，账单从在线库移到离线库，离线库中的数据在线上服务端已经隔离删除了，所以需要还原
                    if (offlineData.ItemList != null)
                    {
                        if (offlineData.ItemList.Find(f => f.ReturnQuantity > 0) != null)
                        {
                            reslt.Data = BillState.SynAndReturn;
                        }
                    }
                    return reslt;
                }

                // Found in neither store, so an error is returned and Data stays NotExist.
                reslt.ErrMessage = $"商户[{getOrderState.tenantid}]门店[{getOrderState.branchid}]未找到订单[{getOrderState.billno}],可能订单正在转完成状态中。5秒后重新手动刷新该界面，获取最新状态";
            }
            catch (Exception ex)
            {
                reslt.ErrMessage = ex.Message;
            }

            return reslt;
        }

        /// <summary>
        /// 核销储值券
        /// </summary>
        private RpcResult<object> CheckOutTicket(BaseRpcRequest data)
        {
            // Adds a stored-value coupon payment to a local bill and saves it. Data stays
            // NotExist, even on success.
            var reslt = new RpcResult<object>();
            reslt.Data = BillState.NotExist;
            try
            {
                var req = JsonConvert.DeserializeObject<CheckOutTicketRequest>(data.QueryData.ToString());
                var billNo = req.payno;
                var couponAmt = req.couponamt;
                var memberCouponId = req.membercouponId;
                var ticketNo = req.ticketno;
                var branchId = req.branchid.ToString();
                if (string.IsNullOrEmpty(billNo))
                {
                    reslt.ErrMessage = "传入订单号不能为空！";
                    return reslt;
                }

                //已结账的则返回错误
                var result = m_saleorderproxy.SelectByOrderNo(billNo, true);
                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    reslt.ErrMessage = result.ErrMessage;
                    return reslt;
                }

                // ValidateCouPay runs only when a member coupon id is given.
                if (!string.IsNullOrWhiteSpace(memberCouponId))
                {
                    //储值支付
                    var cou = ValidateCouPay(result.Data);
                    if (!string.IsNullOrWhiteSpace(cou.ErrMessage))
                    {
                        reslt.ErrMessage = cou.ErrMessage;
                        return reslt;
                    }
                }

                var o = result.Data;
                var PayMode = GetPayMode("COU");

                // One COU pay line for the coupon amount, added to the in-memory order before the
                // single save.
                CreatePayItem(o, PayMode, couponAmt, memberCouponId, ticketNo, branchId);
                
                var cyy = m_saleorderproxy.Save(o, true, true);
                if (!string.IsNullOrEmpty(cyy.ErrMessage))
                {
                    reslt.ErrMessage = cyy.ErrMessage;
                    return reslt;
                }
            }
            catch (Exception ex)
            {
                reslt.ErrMessage = ex.Message;
            }

            return reslt;
        }

        /// <summary>
        /// 核销菜品抵扣券
        /// </summary>
        private RpcResult<object> CheckOutDishFavTicket(BaseRpcRequest data)
        {
            // Turns each dish-deduction ticket into a COU pay line priced at its matched item's
            // sale price, then saves the bill once. Data stays NotExist.
            var reslt = new RpcResult<object>();
            reslt.Data = BillState.NotExist;
            String payno = "";
            try
            {
                var baseReq = JsonConvert.DeserializeObject<BaseApiRequest>(data.QueryData.ToString());
                var req = JsonConvert.DeserializeObject<List<CheckOutDishFavTicket>>(baseReq.mlist ?? "");
                // The bill number comes from the first ticket. An empty or missing list makes the
                // index throw, and the catch reports it.
                payno = req[0].payno;
                if (string.IsNullOrEmpty(payno))
                {
                    reslt.ErrMessage = "传入订单号不能为空！";
                    return reslt;
                }

                //已结账的则返回错误
                var result = m_saleorderproxy.SelectByOrderNo(payno);
                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    reslt.ErrMessage = result.ErrMessage;
                    return reslt;
                }

                string ticketNo = "";
                var o = result.Data;
                // The coupon check runs once for the whole list, not per ticket.
                if (req != null && req.Count > 0)
                {
                    //储值支付
                    var cou = ValidateCouPay(o);
                    if (!string.IsNullOrWhiteSpace(cou.ErrMessage))
                    {
                        reslt.ErrMessage = cou.ErrMessage;
                        return reslt;
                    }
                }
                foreach (var item in req)
                {
                    //CH_DISHFAVNO 手持下单不需要保存，直接用列表
                    var couponItem = o.ItemList.Find(f => f.ItemId == item.itemId && f.SpecId == item.SpecId && (f.CouponNo ?? "").Contains(item.ch_dishfavno));
                    // The first ticket without a matching item returns before the save, so pay
                    // lines added for earlier tickets stay in memory only.
                    if (couponItem == null)
                    {
                        reslt.ErrMessage = $"订单[{payno}]未找到券[{item.ch_dishfavno}]对应的菜品！";
                        return reslt;
                    }
                    decimal couponAmt = couponItem.SalePrice;
                    string memberCouponId = item.membercouponId;
                    ticketNo = item.ch_dishfavno;
                    var branchId = baseReq.branchid.ToString();
                    var PayMode = GetPayMode("COU");

                    CreatePayItem(o, PayMode, couponAmt, memberCouponId, ticketNo, branchId);
                }
                var cyy = m_saleorderproxy.Save(o, true, true);
                if (!string.IsNullOrEmpty(cyy.ErrMessage))
                {
                    reslt.ErrMessage = cyy.ErrMessage;
                    return reslt;
                }
            }
            catch (Exception ex)
            {
                reslt.ErrMessage = ex.Message;
            }

            return reslt;
        }

        /// <summary>
        /// Reassigns dish-deduction ticket numbers to a bill's items by position and saves the
        /// bill. Data stays NotExist.
        /// </summary>
        private RpcResult<object> OrderDishDishFav(BaseRpcRequest data)
        {
            var reslt = new RpcResult<object>();
            reslt.Data = BillState.NotExist;
            try
            {
                var baseReq = JsonConvert.DeserializeObject<BaseApiRequest>(data.QueryData.ToString());
                var req = JsonConvert.DeserializeObject<List<OrderDishDishFav>>(baseReq.mlist ?? "");
                var billNo = req[0].billno;
                if (string.IsNullOrEmpty(billNo))
                {
                    reslt.ErrMessage = "传入订单号不能为空！";
                    return reslt;
                }

                //已结账的则返回错误
                var result = m_saleorderproxy.SelectByOrderNo(billNo);
                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    reslt.ErrMessage = result.ErrMessage;
                    return reslt;
                }

                var o = result.Data;
                // Every item's ticket numbers are cleared first, so the request replaces the whole
                // assignment.
                o.ItemList.ForEach(f => f.CouponNo = "");
                foreach (var item in req)
                {
                    // int_id is a 1-based position in ItemList. A value out of range throws, and
                    // the catch returns the error with nothing saved.
                    SaleItemData orderDish = o.ItemList[item.int_id - 1];
                    if (orderDish != null)
                    {
                        // Each number is added with a leading space. Example: tickets T1 and T2 on
                        // one item give " T1 T2", which the substring match in
                        // CheckOutDishFavTicket finds.
                        orderDish.CouponNo += " " + item.ch_dishfavno;
                    }
                }
                var cyy = m_saleorderproxy.Save(o, true, true);
                if (!string.IsNullOrEmpty(cyy.ErrMessage))
                {
                    reslt.ErrMessage = cyy.ErrMessage;
                    return reslt;
                }
            }
            catch (Exception ex)
            {
                reslt.ErrMessage = ex.Message;
            }

            return reslt;
        }

        /// <summary>
        /// 获取订单的可用优惠活动列表
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private RpcResult<object> GetPromotionItemList(BaseRpcRequest data)
        {
            // Returns the promotions that apply to a bill, serialized as JSON in Data. Data stays
            // null when the bill has no items.
            var reslt = new RpcResult<object>();
            reslt.Data = null;
            try
            {
                var m = JsonConvert.DeserializeObject<GetPromotionItemListRequest>(data.QueryData.ToString());
                var billNo = m.BillNo;
                var branchId = m.branchid.ToString();

                if (string.IsNullOrEmpty(billNo))
                {
                    reslt.ErrMessage = "传入订单号不能为空！";
                    return reslt;
                }

                //已结账的则返回错误
                var result = m_saleorderproxy.SelectByOrderNo(billNo, true);
                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    reslt.ErrMessage = result.ErrMessage;
                    return reslt;
                }

                var sale = result.Data;
                // A missing bill or one with no items returns null Data without an error.
                if (sale?.ItemList == null || sale.ItemList.Count == 0)
                {
                    return reslt;
                }

                var rslt = CalculateFace.GetEffectPromotionList(sale);
                if (!string.IsNullOrEmpty(rslt.ErrMessage))
                {
                    reslt.ErrMessage = rslt.ErrMessage;
                    return reslt;
                }

                // The promotions are converted together with the bill's sale amount before
                // serialization.
                var items = DeConvertToWctPromotion(rslt.Data, sale.SaleAmount);
                reslt.Data = JsonConvert.SerializeObject(items);
            }
            catch (Exception ex)
            {
                reslt.ErrMessage = ex.Message;
            }

            return reslt;
        }

        #endregion

        #region 锁定和解锁

        /// <summary>
        /// 锁定桌台
        /// </summary>
        /// <returns></returns>
        public RpcResult<bool> Locked(TableLockType pretableLockType, TableLockType tableLockType, string _deskName,string lockReason,string sxid = null)
        {
            // Starts as true, so every exit that does not set false counts as locked.
            RpcResult<bool> reslt = new RpcResult<bool>();
            reslt.Data = true;
            // Locking is skipped, and reported as success, when there is no desk name or
            // wct3Config.IsWctLocked is "0". A missing config counts as "1", so locking stays on.
            if (string.IsNullOrEmpty(_deskName) || (EasyConfigCy.Instance.Config?.wct3Config?.IsWctLocked ?? "1") == "0")
            {
                return reslt;
            }
            try
            {
                // A non-null Tag means an existing lock. It lets the request through only when
                // that lock's OperCode equals the given uuid. Example: a lock held by uuid X
                // admits X again but refuses Y with the Tag text; a null uuid is always refused.
                var lockedResult = m_tableLockProxy.GetLocked(_deskName, pretableLockType, false, sxid);
                if (!string.IsNullOrEmpty(lockedResult.ErrMessage))
                {
                    reslt.ErrMessage = lockedResult.ErrMessage;
                    reslt.Data = false;
                    return reslt;
                }
                if (lockedResult.Tag != null)
                {
                    if (string.IsNullOrEmpty(lockedResult.Data?.OperCode) || !lockedResult.Data.OperCode.Equals(sxid))
                    {
                        reslt.ErrMessage = lockedResult.Tag.ToString();
                        reslt.Data = false;
                        return reslt;
                    }
                }

                // Takes the lock after the check. Its error is returned with Data false.
                var result = m_tableLockProxy.Locked(pretableLockType, tableLockType, _deskName, lockReason, false, sxid);
                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    reslt.ErrMessage = result.ErrMessage;
                    reslt.Data = false;
                    return reslt;
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog($"微餐厅锁异常：{ex.Message}", GLogEnum.PRI4);
                reslt.Data = true;
            }

            return reslt;
        }

        /// <summary>
        /// 解锁桌台
        /// </summary>
        /// <returns></returns>
        public RpcResult<bool> UnLocked(string _deskName = "")
        {
            // An empty name returns success without calling the lock store; callers use this to
            // make repeat unlocks harmless.
            RpcResult<bool> reslt = new RpcResult<bool>();
            reslt.Data = true;
            if (string.IsNullOrEmpty(_deskName))
            {
                return reslt;
            }

            // Failures come back as Data false, and no caller in this class checks it.
            var result = m_tableLockProxy.UnlockedWct(_deskName);
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                reslt.ErrMessage = result.ErrMessage;
                reslt.Data = false;
                return reslt;
            }

            return reslt;
        }


        /// <summary>
        /// 锁定、解锁账单
        /// </summary>
        /// <param name="tableLockType"></param>
        /// <param name="mark"></param>
        /// <param name="lockReason"></param>
        /// <returns></returns>
        public RpcResult<bool> OrderLocked(TableLockType tableLockType, string mark, string lockReason,string user)
        {
            // Locks a sale order by its mark in the main lock store. Unlike Locked, any existing
            // lock refuses the request, whoever holds it.
            RpcResult<bool> reslt = new RpcResult<bool>();
            reslt.Data = true;
            // An empty mark is reported as locked without touching the store.
            if (string.IsNullOrEmpty(mark))
            {
                return reslt;
            }

            try
            {
                var lockedResult = m_mainLockProxy.GetLocked(MainLockType.SaleOrder, mark, user,false);
                if (!string.IsNullOrEmpty(lockedResult.ErrMessage))
                {
                    reslt.ErrMessage = lockedResult.ErrMessage;
                    reslt.Data = false;
                    return reslt;
                }
                // Any existing lock on the mark refuses the request with the Tag text, even when
                // the same user holds it.
                if (lockedResult.Tag != null)
                {
                    reslt.ErrMessage = lockedResult.Tag.ToString();
                    reslt.Data = false;
                    return reslt;
                }

                var result = m_mainLockProxy.Locked(MainLockType.SaleOrder, mark, tableLockType, lockReason, user, false);
                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    reslt.ErrMessage = result.ErrMessage;
                    reslt.Data = false;
                    return reslt;
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog($"微餐厅锁异常：{ex.Message}", GLogEnum.PRI4);
                reslt.Data = true;
            }

            return reslt;
        }

        #endregion
    }
}
