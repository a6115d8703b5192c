/*
 * Handles push requests that arrive as JSON for the Wct4 source: All reads the envelope, picks a
 * handler by QueryType, and returns that handler's RpcResult, logging the request and the
 * response. Handlers can put a payload in the shared m_completeEventParam field, which All resets
 * on entry and reads after dispatch; if it holds a value, BaseRpcPushProxy.CompleteEvent is raised
 * on a background task. HandleOnlineConfirm stores a confirmed order as a pending record and
 * queues it through ConfirmCacheProxy. HandlerLocalConfirm runs ConfirmSave on a queued request,
 * records failures and raises the same event. When the WctErrorTip setting is "1", any error text
 * replaces the event payload and the event is sent with QueryType.Default.
 */
using Microsoft.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RabbitMQ.Client;
using RabbitQMClient;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.wct3;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.DeskArea;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Push.ApiRequest.OrderClient;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Push
{
    /// <summary>
    /// Wct4推送调用
    /// </summary>
    public partial class RpcPushWct4Proxy : RpcBaseProxy
    {
        /// <summary>
        /// 处理推送消息
        /// </summary>
        /// <param name="_request">请求参数</param>
        /// <returns></returns>
        public override RpcResult<object> All(string _request)
        {
            // Reset the shared event payload before dispatch. Handlers set it while they run and
            // it is read after the switch to decide whether CompleteEvent fires, so a value left
            // from an earlier request would otherwise be pushed again.
            m_completeEventParam = null;
            // Both source fields are set before any handler runs, so they hold the Wct4 source for
            // the whole request.
            m_fromType = OrderFromType.Wct4;
            PushDataType = PushDataType.Wct4;

            // QueryData stays untyped here. Each handler turns it back into its own request type
            // by calling ToString and deserializing it again.
            var baseQueryData = JsonConvert.DeserializeObject<BaseRpcRequest>(_request);
            #region 日志记录
            // Skips the log for GetOrderState by searching the raw JSON for the text "QueryType":
            // followed by the enum's number and a comma. The test is on the text, so the filter
            // only matches when the number is written with no spaces and is followed by a comma.
            if (!_request.Contains("\"QueryType\":" + (int)QueryType.GetOrderState + ","))
            {
                GLog.Instance.WriteLog(baseQueryData.QueryType.ToString() + "Rpc推送：" + _request, GLogEnum.scan);
            }
            #endregion
            // A request type that has no handler (the default branch and ClientAutoConfirm)
            // returns this empty result, with no Data and no ErrMessage.
            var result = new RpcResult<object>();
            #region 接收小程序消息
            switch (baseQueryData.QueryType)
            {
                //桌位查询
                case QueryType.TableStatus:
                    {
                        result = TableStatus(baseQueryData);
                    }
                    break;
                //客户端版本查询
                case QueryType.GetVersion:
                    {
                        result = GetVersion();
                    }
                    break;
                //获取订单
                case QueryType.GetOrder:
                    {
                        result = GetOrder(baseQueryData);
                    }
                    break;
                //确认订单
                case QueryType.HandleOnlineConfirm:
                    {
                        result = HandleOnlineConfirm(baseQueryData);
                    }
                    break;
                //获取流水号
                case QueryType.GetBillNo:
                    {
                        result = GetBillNo(baseQueryData);
                    }
                    break;
                //获取内部单号
                case QueryType.GetOrderIntId:
                    {
                        result = GetOrderIntId(baseQueryData);
                    }
                    break;
                //请求离线鼎单
                case QueryType.RequestOfflineData:
                    {
                        // RequestOfflineData is answered by the V2 handler.
                        result = RequestOfflineDataV2(baseQueryData);
                    }
                    break;
                //服务响应
                case QueryType.WaiterConfirm:
                    {
                        result = WaiterConfirm(baseQueryData);
                    }
                    break;
                case QueryType.CheckPay:
                    {
                        result = CheckPay(baseQueryData);
                    }
                    break;
                case QueryType.CheckOutPay:
                    {
                        result = CheckOutPay(baseQueryData);
                    }
                    break;
                case QueryType.HandleOnlineCheckOut:
                    {
                        result = HandleOnlineCheckOut(baseQueryData);
                    }
                    break;
                case QueryType.GetOrderState:
                    {
                        result = GetOrderState(baseQueryData);
                    }
                    break;
                case QueryType.CheckOutTicket:
                    {
                        result = CheckOutTicket(baseQueryData);
                    }
                    break;
                case QueryType.CheckOutDishFavTicket:
                    {
                        result = CheckOutDishFavTicket(baseQueryData);
                    }
                    break;
                //扫码点餐查询加价品项
                case QueryType.GetPromotionItemList:
                    {
                        result = GetPromotionItemList(baseQueryData);
                    }
                    break;
                case QueryType.OrderDishDishFav:
                    {
                        result = OrderDishDishFav(baseQueryData);
                    }
                    break;
                case QueryType.ClientAutoConfirm:
                    {
                        // No lookup or reply data for this type. The payload is only stored so it
                        // goes out through CompleteEvent with QueryType ClientAutoConfirm once
                        // dispatch ends.
                        m_completeEventParam = JsonConvert.DeserializeObject<WaiterConfirmRequest>(baseQueryData.QueryData.ToString());
                    }
                    break;
                default:
                    break;
            }
            #endregion 接收小程序消息
            // A copy of the type, so it can be switched to Default below without changing
            // baseQueryData, which the response log still reads.
            QueryType _queryType = baseQueryData.QueryType;
            //处理推送，返回提示信息
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                // The setting defaults to "0" when the config, its wct3Config or WctErrorTip is
                // missing or empty. Only the exact value "1" turns on error forwarding.
                string _sWctErrorTip = "0";
                if (!string.IsNullOrEmpty(EasyConfig.EasyConfigCy.Instance.Config?.wct3Config?.WctErrorTip )) _sWctErrorTip = EasyConfig.EasyConfigCy.Instance.Config?.wct3Config?.WctErrorTip;
                // With forwarding on, any handler error replaces the payload with the error text
                // and sends QueryType.Default. For example, if GetOrder fails because the table
                // has no unpaid order, that message is raised through CompleteEvent even though
                // the handler set no payload.
                if(_sWctErrorTip == "1")
                {
                    m_completeEventParam = result.ErrMessage;
                    _queryType = QueryType.Default;
                }

            }

            // With forwarding off and no payload set by a handler, no event is raised and only the
            // result is returned.
            if (m_completeEventParam != null)
            {
                // Subscribers run on a thread-pool task, so All returns its result without waiting
                // for them, and anything they throw does not reach this method.
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    RpcRabbitClientArgs args = new RpcRabbitClientArgs();
                    args.QueryType = _queryType;
                    args.Param = m_completeEventParam;
                    // The null-conditional call makes a missing subscriber a no-op.
                    BaseRpcPushProxy.CompleteEvent?.Invoke(this, args);

                });
            }
            #region 日志记录
            // The same text filter as on entry keeps GetOrderState responses out of the log.
            if (!_request.Contains("\"QueryType\":" + (int)QueryType.GetOrderState + ","))
            {
                GLog.Instance.WriteLog(baseQueryData.QueryType.ToString() + "Rpc推送返回：" + JsonConvert.SerializeObject(result), GLogEnum.scan);
            }
            
            #endregion
            return result;
        }

        /// <summary>
        /// 桌位查询
        /// </summary>
        /// <returns></returns>
        private RpcResult<object> TableStatus(BaseRpcRequest data)
        {
            // Every failure below returns through ErrMessage with Data left null, and exceptions
            // are caught at the end. The caller never sees a throw from this method.
            var result = new RpcResult<object>();
            try
            {
                if (data == null || data.QueryData == null || string.IsNullOrEmpty(data.QueryData.ToString()))
                {
                    result.ErrMessage = "，传入桌位号不能为空！";
                    return result;
                }
                // evmetor_uuid is read, but unlike GetOrder the table lookup here uses only the
                // table number.
                var _request = JsonConvert.DeserializeObject<GetTableStateRequest>(data.QueryData.ToString());
                
                var _cardNo = _request.tableno;
                var _sxid = _request.evmetor_uuid;

                JObject jobject = new JObject();
                // When several desks match the number, only the first is used.
                var deskInfo = GetTableByCardNo(_cardNo).FirstOrDefault();
                if (deskInfo == null)
                {
                    result.ErrMessage = string.Format("，没有找到桌位[{0}]的信息，请联系服务员处理", _cardNo);
                    return result;
                }
                // The table is reported closed only when it is Idle and WctState, cast to int, is
                // -99. Any other combination reports it open; for example, an Idle desk with
                // WctState 0 gives IsOpen true.
                if (deskInfo.UseState == DeskState.Idle && (int)deskInfo.WctState == -99)
                {
                    jobject["IsOpen"] = false;
                }
                else
                {
                    jobject["IsOpen"] = true;
                }
                // When the desk has orders, IsOpen is forced to true whatever the check above
                // gave.
                if (deskInfo.OrderList != null && deskInfo.OrderList.Count > 0)
                {
                    // Only unpaid orders count toward a shared table. Two NotPay orders give the
                    // error, while one unpaid order plus any number of paid ones continues.
                    if (deskInfo.OrderList.Where(s => s.PayState == OrderPayState.NotPay).Count() > 1)
                    {
                        result.ErrMessage = string.Format("，当前桌位为拼桌状态，不支持扫码点餐，请联系服务员处理", _cardNo, deskInfo.OrderList.Count);
                        return result;
                    }
                    //还存在账单
                    jobject["IsOpen"] = true;
                    // The person count comes from the first order in the list, which need not be
                    // the unpaid one.
                    jobject["personnum"] = deskInfo.OrderList.FirstOrDefault().ConsumerCount;
                    List<JObject> teafeelist = new List<JObject>();

                    foreach (var order in deskInfo.OrderList)
                    {
                        foreach (SaleItemData itemdata in order.ItemList)
                        {
                            //套餐子菜，加价商品，不支持退
                            if (itemdata.ItemCategoryId == 0 || itemdata.Memo == "Premium")
                            {
                                // Only lines with ItemCategoryId 0 or Memo "Premium" are
                                // converted. A null from DeConvertToTeaFee drops the line.
                                var teafee = DeConvertToTeaFee(itemdata);
                                if (teafee != null)
                                {
                                    teafeelist.Add(teafee);
                                }
                            }
                        }
                    }
                    
                    // The list is serialized and read back so that TeaFee holds a JSON array token
                    // rather than a .NET list.
                    jobject["TeaFee"] = JsonConvert.DeserializeObject<JToken>(JsonConvert.SerializeObject(teafeelist));
                }
                // Data is a JSON string, not an object. personnum and TeaFee are present only when
                // the desk had orders.
                result.Data = JsonConvert.SerializeObject(jobject);
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }
            return result;
        }
        /// <summary>
        /// 服务端版本信息
        /// </summary>
        /// <returns></returns>
        private RpcResult<object> GetVersion()
        {

            // Always succeeds and returns SysConfig.Version as Data.
            return new RpcResult<object>()
            {
                Data = SysConfig.Version,
            };

        }
        /// <summary>
        /// 获取订单
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private RpcResult<object> GetOrder(BaseRpcRequest data)
        {

            // Builds a flat list of display rows for the one unpaid order on the table and returns
            // it as a JSON string. Errors go into ErrMessage and exceptions are caught below.
            var result = new RpcResult<object>();
            try
            {
                if (data == null || data.QueryData == null || string.IsNullOrEmpty(data.QueryData.ToString()))
                {
                    result.ErrMessage = "传入参数不能为空！";
                    return result;
                }
                var _request = JsonConvert.DeserializeObject<GetOrdeRequest>(data.QueryData.ToString());

                var _cardNo = _request.tableno;
                var _sxid = _request.evmetor_uuid;

                // Here the uuid is passed to the table lookup along with the table number.
                var deskInfo = GetTableByCardNo(_cardNo,_sxid).FirstOrDefault();
                if (deskInfo == null)
                {
                    result.ErrMessage = string.Format("没有找到桌位[{0}]的信息", _cardNo);
                    return result;
                }

                //查询桌位的订单未支付情况
                List<SaleOrderData> cardbill = deskInfo.OrderList.FindAll(f => (f.PayList == null || f.PayList.Count == 0) && f.PayState != OrderPayState.PayOut);

                // cardbill holds the orders that have no payment entries and whose state is not
                // PayOut.
                if (cardbill == null || cardbill.Count == 0)
                {
                    result.ErrMessage = string.Format("桌位[{0}]不存在未付款订单", _cardNo);
                    return result;
                }
                // With several candidates, an order is chosen by matching sxid to the request
                // uuid. For example, two orders where one sxid matches leave one order and
                // processing goes on. With an empty uuid, or zero or two matches, the error
                // reports the count.
                if (cardbill != null && cardbill.Count > 1)
                {
                    if (!string.IsNullOrEmpty(_sxid))
                    {
                        cardbill = cardbill.FindAll(f => _sxid.Equals(f.sxid));
                    }
                    if (cardbill.Count != 1)
                    {
                        result.ErrMessage = string.Format("桌位[{0}]存在拼桌存在[{1}]张订单", _cardNo, cardbill.Count);
                        return result;
                    }
                }
                // The chosen order number is used to check for a submission that is still in
                // progress.
                var saleorderno = cardbill.FirstOrDefault()?.OrderNo;
                //判断是否存在下单中的数据
                //先查询是否存在下单中的数据
                var pendingOrders = m_saleorderproxy.GetWctTablePendingOrders(new SaleOrderQuery() { OrderNo = saleorderno ,StateValues = "1" })?.Data;
                // The query asks for state "1", the same value HandleOnlineConfirm gives
                // HandleStatus when it stores a pending order. Any match stops the bill from being
                // returned.
                if (pendingOrders != null && pendingOrders.Count > 0)
                {
                    result.ErrMessage = "当前桌台已有订单正在下单中,请稍后！";
                    return result;
                }
                //处理该账单的最低消费情况
                DeskAreaProxy axproxy = new DeskAreaProxy();
                foreach (var t in cardbill)
                {
                    // Runs for each remaining order before its rows are built. The amount and
                    // content outputs are not used here.
                    axproxy.IsAccordLowConsumer(t, out decimal amount, out string content, true, true, false);
                }
                // Rows from every order and every summary row are appended in this order: item,
                // its attachment row, its child rows, then the discount, allowance and limit rows.
                List<ReturnOrderDetailInfo> ordersJsonStr = new List<ReturnOrderDetailInfo>();

                foreach (var t in cardbill)
                {
                    if (t.ItemList != null)
                    {
                        //订单未绑定会员时，绑定扫码会员并重新计算优惠
                        if (_request.kind.Equals("1") && t.MemberInfo == null && !string.IsNullOrEmpty(_request.memberJson))
                        {
                            // A member is bound only when kind is "1", the order has no member yet
                            // and the request carries member JSON with a non-empty memberNo.
                            var scanMember = JsonConvert.DeserializeObject<MemberInfo>(_request.memberJson);
                            if (scanMember != null && !string.IsNullOrEmpty(scanMember.memberNo))
                            {
                                // A member is set on the order only when the lookup returns Data.
                                // Otherwise MemberInfo stays null and the promotion step below is
                                // skipped.
                                var memberResult = ConvertToMember(scanMember.memberNo, true);
                                if (memberResult.Data != null)
                                {
                                    t.MemberId = memberResult.Data.MemberId;
                                    t.MemberInfo = memberResult.Data;
                                }
                            }
                            if (t.MemberInfo != null)
                            {
                                // result is replaced by the promotion result. On success its Data
                                // is overwritten later by the row list, so only its ErrMessage
                                // matters here.
                                result = CalculatePromotion(t);
                                if (!string.IsNullOrEmpty(result.ErrMessage))
                                {
                                    return result;
                                }
                                // The recalculated order is saved before the rows are built, so
                                // the reply reflects the member prices. A save error ends the
                                // call.
                                var updateResult = m_saleorderdao.Update(t, null, null, null, null, true);
                                if (!string.IsNullOrEmpty(updateResult.ErrMessage))
                                {
                                    result.ErrMessage = updateResult.ErrMessage;
                                    return result;
                                }
                                // "refresh" makes All raise CompleteEvent with QueryType GetOrder
                                // after the reply is built.
                                m_completeEventParam = "refresh";
                            }
                        }

                        //生产订单明细
                        int irow = 1;
                        // Row numbers start at 1 for each order and advance once per top-level
                        // item. Child rows get 0, and attachment rows get no number of their own.
                        foreach (var bsitem in t.ItemList)
                        {
                            var itemsave = DeConvertToReturnOrderDetailInfo(t,bsitem, irow);
                            if (itemsave != null)
                            {
                                if (bsitem.ChildItems != null && bsitem.ChildItems.Count > 0)
                                {
                                    // For items with children, the parent row carries the child
                                    // attachment and child price amounts. For example, an original
                                    // amount of 30, attach 2, child attach 1 and child price 3
                                    // give num_amt_org 36.
                                    itemsave.num_amt_org = bsitem.OriginalRealAmount + bsitem.AttachAmount + bsitem.OriginalChildAttcahAmount + bsitem.OriginalChildddPriceAmount;
                                    itemsave.num_amt = bsitem.SaleRealAmount + bsitem.AttachAmount + bsitem.ChildAttachAmount + bsitem.ChildddPriceAmount;
                                }
                                ordersJsonStr.Add(itemsave);
                            }
                            //存在加料情况下
                            if (bsitem.AttachPropertyItemList.Count > 0 && !string.IsNullOrEmpty(bsitem.PrintAttachroperty.Trim()))
                            {
                                // An attachment row is added only when the item has attachment
                                // entries and PrintAttachroperty has non-blank text.
                                var itemAttachProperty = AttachPriceConvertToReturnOrderDetailInfo(t,bsitem);
                                //不为空的情况下才进行加入
                                if (itemAttachProperty != null)
                                {
                                    ordersJsonStr.Add(itemAttachProperty);
                                }

                            }
                            // The counter advances after the attachment row, so the next item gets
                            // the next number whatever rows were added.
                            irow++;
                            if (bsitem.ChildItems != null && bsitem.ChildItems.Count > 0)
                            {
                                foreach (SaleItemData childitem in bsitem.ChildItems)
                                {
                                    var itemsave2 = DeConvertToReturnOrderDetailInfo(t,childitem, 0);
                                    if (itemsave2 != null)
                                    {
                                        // Child rows are zeroed because their attach and price
                                        // amounts are already added into the parent's num_amt
                                        // above. Keeping them would count the money twice.
                                        itemsave2.num_price_add = 0;
                                        itemsave2.num_amt = 0;
                                        itemsave2.disfav = "0";
                                        ordersJsonStr.Add(itemsave2);
                                    }
                                    //存在加料情况下
                                    if (childitem.AttachPropertyItemList.Count > 0 && !string.IsNullOrEmpty(childitem.AttachropertyView.Trim()))
                                    {
                                        // Child attachments test AttachropertyView rather than the
                                        // PrintAttachroperty used for top-level items.
                                        var itemAttachProperty = AttachPriceConvertToReturnOrderChildDetailInfo(t,childitem);
                                        //不为空的情况下才进行加入
                                        if (itemAttachProperty != null)
                                        {
                                            ordersJsonStr.Add(itemAttachProperty);
                                        }

                                    }
                                }
                                #region 如果存在子菜、特殊做法情况下
                                if (bsitem.DiscountType == DiscountType.Package)
                                {
                                    // This change runs after the item's rows are built, so it
                                    // changes the order object but not the rows already in the
                                    // list.
                                    bsitem.SalePrice = bsitem.SalePrice + bsitem.ItemData.PackageAddPrice;
                                }
                                #endregion
                            }
                        }
                        if (t.DiscountAmount > 0)
                        {
                            // An order-level discount becomes a separate MEMDIS row of type "1",
                            // holding the absolute value of DiscountAmount.
                            ReturnOrderDetailInfo itemPayCommSave = new ReturnOrderDetailInfo();
                            itemPayCommSave.ch_type = "1";
                            itemPayCommSave.ch_dishno = "MEMDIS";
                            itemPayCommSave.ch_dishname = "折扣优惠";
                            itemPayCommSave.num_amt = Math.Abs(t.DiscountAmount);
                            ordersJsonStr.Add(itemPayCommSave);
                        }
                    }
                    //增加全单补贴金额
                    decimal allowance = 0, limitCheckOutAllowance = 0;
                    if (!string.IsNullOrEmpty(_request.memberJson) )
                    {
                        // The allowance depends only on member JSON being present and
                        // MemberInfoNow being set, not on kind. It applies to each order in
                        // cardbill.
                        var membeTmpinfo = JsonConvert.DeserializeObject<MemberInfo>(_request.memberJson);

                        if (t.MemberInfoNow != null && membeTmpinfo != null)
                        {
                            allowance = CalculateAllowance(t, membeTmpinfo.allowanceamount, out limitCheckOutAllowance);
                        }
                    }
                    //计算会员价和补贴金额
                    if (allowance > 0)
                    {
                        // The allowance row has type "99" and is rounded to two places with
                        // midpoints away from zero, so 12.345 becomes 12.35.
                        ReturnOrderDetailInfo itemPayCommSave = new ReturnOrderDetailInfo();
                        itemPayCommSave.ch_type = "99";
                        itemPayCommSave.ch_dishno = "BT";
                        itemPayCommSave.ch_dishname = "使用补贴金额";
                        itemPayCommSave.num_amt = Math.Round( allowance,2,MidpointRounding.AwayFromZero);
                        ordersJsonStr.Add(itemPayCommSave);
                    }
                    if (limitCheckOutAllowance > 0)
                    {
                        // A second row of type "100" carries the limit value that
                        // CalculateAllowance returns through its out parameter.
                        ReturnOrderDetailInfo itemPayCommSave = new ReturnOrderDetailInfo();
                        itemPayCommSave.ch_type = "100";
                        itemPayCommSave.ch_dishno = "BTLIMIT";
                        itemPayCommSave.ch_dishname = "限制会员支付+补贴金额";
                        itemPayCommSave.num_amt = Math.Round(limitCheckOutAllowance, 2, MidpointRounding.AwayFromZero);
                        ordersJsonStr.Add(itemPayCommSave);
                    }
                }
                if (ordersJsonStr != null && ordersJsonStr.Any())
                {
                    foreach (var item in ordersJsonStr)
                    {
                        //最终转换成wct金额
                        item.num_amt = Math.Round(item.num_amt, 4);
                        item.num_amt_org = Math.Round(item.num_amt_org, 4);
                    }
                }

                // With no rows, Data is the JSON text of an empty array.
                result.Data = JsonConvert.SerializeObject(ordersJsonStr);
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 确认订单
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private RpcResult<object> HandleOnlineConfirm(BaseRpcRequest data)
        {

            // Stores the confirmed order once and queues it. The order is not saved here, and
            // success returns an empty result.
            var result = new RpcResult<object>();
            try
            {
                if (data == null || data.QueryData == null || string.IsNullOrEmpty(data.QueryData.ToString()))
                {
                    result.ErrMessage = "传入参数不能为空！";
                    return result;
                }
                var _request = JsonConvert.DeserializeObject<ConfirmBillRequest>(data.QueryData.ToString());

                // Loop marks a repeated check. When it is true, a missing cached order returns an
                // empty result with no message, so the caller can try again until the cache fills.
                var _bloop = _request.Loop;
                var _tableNo = string.Empty;
                var _cacheData = new ConfirmRequest();


                #region 检查订单是否存在
                //采用线上确认或线下确认，先做如下处理
                var _coresult = GetTableCacheOrder(_request.Guid);
                // A lookup error is shown only when Loop is false. Either way the method stops.
                if (!string.IsNullOrWhiteSpace(_coresult.ErrMessage))
                {
                    //小程序确认按钮点击过早，ws3.0未下载到数据，在轮询的时候可以先不返回提示
                    if (!_bloop)
                    {
                        result.ErrMessage = _coresult.ErrMessage;
                    }
                    return result;
                }
                // A result without data, or with no table number, counts as not yet available,
                // under the same Loop rule.
                if (_coresult.Data == null || string.IsNullOrWhiteSpace(_coresult.Data.tableNo))
                {
                    //小程序确认按钮点击过早，ws3.0未下载到数据，在轮询的时候可以先不返回提示
                    if (!_bloop)
                    {
                        result.ErrMessage = "订单数据不存在";
                    }
                    return result;
                }
                _cacheData = _coresult.Data;
                _tableNo = _coresult.Data.tableNo;
                var _member = JsonConvert.DeserializeObject<MemberInfo>(_cacheData.memberJson ?? "");
                #endregion 检查订单是否存在

                #region 检查是否已有账单数据，并组织账单数据

                // The bill number comes from the first dish entry. An empty dish list makes First
                // throw, which the catch below turns into ErrMessage.
                var _bilno = (JsonConvert.DeserializeObject<List<selrofen_u_tmp_orderdish>>(_cacheData.midDishDetailJson)).First().billno;
                List<DeskData> _deskData = GetTableByCardNo(_tableNo);
                var _tableObj = _deskData.FirstOrDefault();
                // An unknown table does not stop the confirmation. A blank DeskData named after
                // the table number is used, with a default DeskId.
                if (_tableObj == null)
                {
                    _tableObj = new DeskData();
                    _tableObj.DeskName = _tableNo;
                }

                // The Guid is the duplicate key. Only the first confirmation for a Guid stores a
                // pending record and clears the cache, while a Guid already stored goes straight
                // to the queue.
                if (m_saleorderproxy.ExistWctTablePendingOrder(_request.Guid).Data == false)
                {
                    // The record starts with HandleStatus 1 and HandleCount One, and PushTime is
                    // stored as formatted text.
                    var _WctTablePendingOrder = new WctTablePendingOrder()
                    {
                        BillNo = _bilno,
                        DeskId = _tableObj.DeskId,
                        DeskName = _tableObj.DeskName,
                        Guid = _request.Guid,
                        evmetor_uuid = _cacheData.evmetor_uuid,
                        DishDetailJson = _cacheData.midDishDetailJson,
                        MemberJson = _cacheData.memberJson,
                        MemosJson = _cacheData.midMemosJson,
                        mlist = _cacheData.mlist,
                        PersonNum = _cacheData.int_people,
                        PhoneNo = _cacheData.phoneno,
                        uid = _cacheData.uid,
                        openid = _cacheData.openid,
                        empno = _cacheData.empno,
                        PushTime = _cacheData.PushTime.ToString("yyyy-MM-dd HH:mm:ss"),
                        CreateTime = SysEnvironment.WorkTime,
                        HandleStatus = 1,
                        HandleCount = (int)HanleQueueCountEnum.One
                    };

                    var _coResult = m_saleorderproxy.AddWctTablePendingOrder(_WctTablePendingOrder);
                    // If the save fails, the cached order is kept, so a later confirmation with
                    // the same Guid can try again.
                    if (!_coResult.Data)
                    {
                        result.ErrMessage = "订单保存失败";
                        return result;
                    }
                    // The cache entry is removed only after the pending record is saved.
                    RemoveTableCacheOrder(_request.Guid);


                }

                // Runs for a new Guid and for one already stored. The request itself, not the
                // cached data, is what gets queued.
                ConfirmCacheProxy.Instance.OrderEnqueue(_request);
                #endregion

            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 处理确认订单
        /// </summary>
        /// <param name="_cacheData"></param>
        /// <returns></returns>

        public RpcResult<object> HandlerLocalConfirm(ConfirmBillRequest _cacheData)
        {

            // Processes a queued ConfirmBillRequest, the type HandleOnlineConfirm queues. It
            // returns ConfirmSave's result, marks the pending record as failed with status 0 and
            // the message on error, and notifies subscribers.
            var result = new RpcResult<object>();
            //添加消息内容对象的信息(基本内容为：订单标识信息内容)

            #region 执行确认扫码订单
            result = ConfirmSave(_cacheData);
            //处理检查是否成功。做状态记录处理
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                //原成功的做失败记录处理
                m_saleorderproxy.UpdateWctTablePendingOrderHandleStatus(_cacheData.Guid, 0, result.ErrMessage);

            }
            //如果存在错误的情况下
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                // The failure notice uses NoticeType "2", with the error text as both the shown
                // message and the spoken message and an empty Action.
                m_completeEventParam = new ConfirmParam()
                {
                    Action = string.Empty,
                    NoticeMsg = result.ErrMessage,
                    VoiceMsg = result.ErrMessage,
                    NoticeType = "2"
                };
                // Every failed save is logged, whatever the WctErrorTip setting.
                GLog.Instance.WriteLog("扫码点餐下单失败:" + result.ErrMessage, GLogEnum.scan);
            }
            // Events from this path use HandleOnlineConfirm as their type unless error forwarding
            // switches it below.
            QueryType _queryType = QueryType.HandleOnlineConfirm;
            //处理推送，返回提示信息
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                string _sWctErrorTip = "0";
                if (!string.IsNullOrEmpty(EasyConfig.EasyConfigCy.Instance.Config?.wct3Config?.WctErrorTip)) _sWctErrorTip = EasyConfig.EasyConfigCy.Instance.Config?.wct3Config?.WctErrorTip;
                // Follows the same WctErrorTip rule as All. "1" replaces the ConfirmParam above
                // with the plain error string and sends QueryType.Default.
                if (_sWctErrorTip == "1")
                {
                    m_completeEventParam = result.ErrMessage;
                    _queryType = QueryType.Default;
                }

            }

            if (m_completeEventParam != null)
            {
                // As in All, subscribers run on a background task, so this method returns without
                // waiting for them.
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    RpcRabbitClientArgs args = new RpcRabbitClientArgs();
                    args.QueryType = _queryType;
                    args.Param = m_completeEventParam;
                    BaseRpcPushProxy.CompleteEvent?.Invoke(this, args);

                });
            }
            
            #endregion

            // The caller gets ConfirmSave's result unchanged. Status updates and events do not
            // change it.
            return result;
        }
    }
}
