/*
 * Takes JSON push requests for the scan-to-order side, sends each to a private handler by its
 * QueryType, and returns an RpcResult whose Data is often a serialized JSON string. The handlers
 * turn remote order lines into local SaleOrderData (items, set-meal children, attach properties,
 * specs, members, payments), run promotion and premium calculation, check and deduct sell-out
 * stock, save through the local DAO or proxy, and print kitchen, total and label tickets. The
 * instance field m_completeEventParam is cleared at the start of each All call and set by handlers
 * that want the front end told something; All then passes it to CompleteEvent on a background
 * task. ConfirmSave and RequestOfflineDataV2 take a table lock keyed by table name and the
 * request's evmetor_uuid (sxid) before changing data, and call UnLocked on their exit paths. Stock
 * stays balanced by giving back the quantities of provisional Cache-state orders before the new
 * content deducts them again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RabbitQMClient;
using Microsoft.Common;
using EasyConfig;

using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.Common.Extend;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPos.LocalDAL.Push;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.AOP.Promotion;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.AttachProperty;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.Offline;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Lock;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Wct;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.wct3;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.AOP.Promotion;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.DataExchange;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Lock;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Push.ApiRequest;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Push.ApiRequest.OrderClient;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Setting.KitchenPrint;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Setting.OtherSetting;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Setting.PrintTicket.PrintModel;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.SystemParm;
using WCT3.PBWebBrowser;

namespace Evmetor.Client.WinApps.POS.Service.BLL.Push
{
    /// <summary>
    /// 微餐厅推送Rabbit服务
    /// </summary>
    public class RpcPushWct3Proxy : BaseRpcPushProxy
    {
        //微餐厅点餐Rabbit完成通知数据 
        private object m_completeEventParam = null;

        /// <summary>
        /// 微餐厅数据推送
        /// </summary>
        /// <param name="_request"></param>
        /// <returns></returns>
        public override RpcResult<object> All(string _request)
        {
            // Cleared per request so a notification from an earlier call is never raised again.
            // Handlers below set it to a string tag ("refresh", "NewOrder", "addItem"), to an
            // error text, to the waiter request object or to a CheckOutSumParam, and the block
            // after the switch reads it.
            m_completeEventParam = null;
            // Only the envelope is parsed here. QueryData stays a nested payload that each handler
            // turns back into text with ToString() and deserializes into its own request type.
            BaseRpcRequest reqest = JsonConvert.DeserializeObject<BaseRpcRequest>(_request);
            // The skip test is a plain substring match on the raw request text, not on the parsed
            // QueryType. The same test guards the response log at the end of this method, so one
            // query type is never logged in either direction.
            if(!_request.Contains("\"QueryType\":12,"))//订单状态
                GLog.Instance.WriteLog(reqest.QueryType +"Rpc推送："+ _request, GLogEnum.Wct3TrainData);

            // Starts empty, so CloseWin and any QueryType without a case return neither Data nor
            // ErrMessage. Such requests raise no notification unless a handler has set
            // m_completeEventParam.
            var result = new RpcResult<object>();
            switch (reqest.QueryType)
            {
                case QueryType.TableStatus://获取桌态
                    result = TableStatus(reqest);
                    break;

                case QueryType.GetVersion:
                    result = GetVersion();
                    break;

                case QueryType.GetOrder:
                    result = GetOrder(reqest);
                    break;

                case QueryType.Confirm:
                    result = Confirm(reqest);
                    break;

                case QueryType.GetBillNo:
                    result = GetBillNo(reqest);
                    break;
                case QueryType.GetOrderIntId:
                    result = GetOrderIntId(reqest);
                    break;
                case QueryType.RequestOfflineData:
                    result = RequestOfflineDataV2(reqest);
                    break;
                case QueryType.WaiterConfirm:
                    result = WaiterConfirm(reqest);
                    break;
                case QueryType.CheckPay:
                    result = CheckPay(reqest);
                    break;
                case QueryType.CheckOutPay:
                    result = CheckOutPay(reqest);
                    break;
                case QueryType.CheckOutSum:
                    result = CheckOutSum(reqest);
                    break;
                case QueryType.GetOrderState:
                    result = GetOrderState(reqest);
                    break;
                case QueryType.CheckOutTicket:
                    result = CheckOutTicket(reqest);
                    break;
                case QueryType.CheckOutDishFavTicket:
                    result = CheckOutDishFavTicket(reqest);
                    break;
                case QueryType.GetPromotionItemList:
                    result = GetPromotionItemList(reqest);
                    break;
                case QueryType.OrderDishDishFav:
                    result = OrderDishDishFav(reqest);
                    break;
                case QueryType.CloseWin:
                    break;
            }

            // The notification type defaults to the request's own type. It switches to LocalNotice
            // only when an error is to be shown at the front end.
            QueryType _queryType = reqest.QueryType;
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                // The null-conditional chain means a missing config or wct3Config section leaves
                // errors unannounced, and only the exact string "1" turns this on. When it is on,
                // the error text replaces any param a handler set, such as Confirm's own error
                // param or ConfirmSave's "NewOrder".
                if (EasyConfigCy.Instance.Config?.wct3Config?.WctErrorTip == "1")
                {
                    m_completeEventParam = result.ErrMessage;
                    _queryType = QueryType.LocalNotice;
                }
            }

            if (m_completeEventParam != null)
            {
                // Copied into a local so the task captures this call's value. The next All call
                // clears the field at its start and must not change what this task sends.
                var _param = m_completeEventParam;
                // Raised on a thread-pool task so the RPC reply is not held up by subscribers. The
                // handler may therefore run after All has already returned its result.
                Task.Factory.StartNew(() =>
                {
                    var _args = new RpcRabbitClientArgs();
                    _args.QueryType = _queryType;
                    _args.Param = _param;
                    CompleteEvent?.Invoke(this, _args);
                });
            }

            // Logs the full serialized RpcResult, including Data and ErrMessage, under the same
            // substring exclusion as the request log.
            if (!_request.Contains("\"QueryType\":12,"))//订单状态
                GLog.Instance.WriteLog(reqest.QueryType +"Rpc推送返回："+ JsonConvert.SerializeObject(result), GLogEnum.Wct3TrainData);

            return result;
        }

        /// <summary>
        /// 获取桌态
        /// </summary>
        /// <returns></returns>
        private RpcResult<object> TableStatus(BaseRpcRequest data)
        {
            // Replies with JSON of the form {IsOpen, TeaFee}. TeaFee is present only when the desk
            // has orders.
            var result = new RpcResult<object>();
            try
            {
                // The payload must be non-empty text, because it is deserialized from its string
                // form.
                if (data == null || data.QueryData == null || string.IsNullOrEmpty(data.QueryData.ToString()))
                {
                    result.ErrMessage = "传入桌位号不能为空！";
                    return result;
                }

                GetTableStateRequest getTableStateRequest = JsonConvert.DeserializeObject<GetTableStateRequest>(data.QueryData.ToString());

                // tableno names the desk and evmetor_uuid is the session id (sxid), which is used
                // below only to narrow several unpaid orders down to one.
                string _deskName = getTableStateRequest.tableno;
                string _sxid = getTableStateRequest.evmetor_uuid;
                JObject resultObj = new JObject();
                // GetTableByCardNo can return several desk rows for one name; only the first is
                // inspected.
                DeskData _deskData =
                    GetTableByCardNo(_deskName).FirstOrDefault();
                if (_deskData == null)
                {
                    result.ErrMessage = $"没有找到桌位[{_deskName}]的信息";
                    return result;
                }
                // The table counts as closed only when both the local UseState and the WctState
                // are Free. Any other combination, such as Free locally but Yes on the scan-order
                // side, reports IsOpen true.
                if (_deskData.UseState == DeskState.Free && (DeskWctState)_deskData.WctState == DeskWctState.Free)
                {
                    resultObj["IsOpen"] = false;
                }
                else
                {
                    resultObj["IsOpen"] = true;
                }

                if (_deskData.OrderList != null && _deskData.OrderList.Count > 0)
                {
                    // Check for several unpaid orders. "Unpaid" means no pay lines and a PayState
                    // other than FullPayment, narrowed to the sxid when one is given. Example:
                    // three orders, two unpaid, sxid matching one gives one left and passes; with
                    // no sxid two are left and the request fails.
                    if (_deskData.OrderList.Count > 1)
                    {
                        List<SaleOrderData> noPayOrderList = _deskData.OrderList.FindAll(f => (f.PayList == null || f.PayList.Count == 0) && f.PayState != OrderPayState.FullPayment);
                        if (!string.IsNullOrEmpty(_sxid))
                            noPayOrderList = noPayOrderList.FindAll(f => _sxid.Equals(f.sxid));
                        if (noPayOrderList != null && noPayOrderList.Count > 1)
                        {
                            result.ErrMessage = $"桌位[{_deskName}]存在[{_deskData.OrderList.Count}]张未付款订单";
                            return result;
                        }
                    }

                    // Any order on the desk forces IsOpen true, whatever the desk states said
                    // above.
                    resultObj["IsOpen"] = true;

                    //查询订单
                    List<JObject> listTeaFee = new List<JObject>();
                    // Fee lines are gathered from every order on the desk, paid or not. A line
                    // counts when its category id is 0 or its Memo is exactly "Premium".
                    foreach (var o in _deskData.OrderList)
                    {
                        foreach (SaleItemData itemData in o.ItemList)
                        {
                            if (itemData.ItemCategoryId == 0 || itemData.Memo == "Premium")
                            {
                                JObject jobj = DeConvertToTeaFee(itemData);

                                if (jobj != null)
                                {
                                    listTeaFee.Add(jobj);
                                }
                            }
                        }
                    }
                    // The serialize/deserialize round trip turns the List<JObject> into a JToken
                    // array that can be assigned as a JObject property.
                    resultObj["TeaFee"] = JsonConvert.DeserializeObject<JToken>(JsonConvert.SerializeObject(listTeaFee));
                }
                // Data is the JSON text of resultObj, not the JObject itself.
                result.Data = JsonConvert.SerializeObject(resultObj);

            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        private RpcResult<object> GetVersion()
        {
            // Reports SysConfig.Version with no error path.
            return new RpcResult<object> { Data = SysConfig.Version };
        }

        /// <summary>
        /// 获取桌的订单，为挂账付款用
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private RpcResult<object> GetOrder(BaseRpcRequest data)
        {
            // Returns the lines of the table's single unpaid order in the remote detail format, so
            // that order can be settled on account. For kind "1" it may also attach a member and
            // recalculate first.
            var result = new RpcResult<object>();
            try
            {
                if (data == null || data.QueryData == null || string.IsNullOrEmpty(data.QueryData.ToString()))
                {
                    result.ErrMessage = "传入参数不能为空！";
                    return result;
                }

                GetOrdeRequest getOrderRequest = JsonConvert.DeserializeObject<GetOrdeRequest>(data.QueryData.ToString());

                string _deskName = getOrderRequest.tableno;
                string _sxid = getOrderRequest.evmetor_uuid;
                // Unlike TableStatus, the sxid is also passed to the desk lookup.
                DeskData _deskData = GetTableByCardNo(_deskName, _sxid).FirstOrDefault();
                if (_deskData == null)
                {
                    result.ErrMessage = $"没有找到桌位[{_deskName}]的信息";
                    return result;
                }

                // Same unpaid rule as TableStatus: no pay lines and not FullPayment. A desk with
                // no such order is an error.
                List<SaleOrderData> noPayOrderList = _deskData.OrderList.FindAll(f => (f.PayList == null || f.PayList.Count == 0) && f.PayState != OrderPayState.FullPayment);
                if (noPayOrderList == null || noPayOrderList.Count == 0)
                {
                    result.ErrMessage = $"桌位[{_deskName}]不存在未付款订单";
                    return result;
                }

                // With several unpaid orders the sxid filter must leave exactly one. Without an
                // sxid, several orders always fail. Example: two unpaid orders and an sxid
                // matching one gives one order; matching none gives an error that reports a count
                // of 0.
                if (noPayOrderList != null && noPayOrderList.Count > 1)
                {
                    if (!string.IsNullOrEmpty(_sxid))
                    {
                        noPayOrderList = noPayOrderList.FindAll(f => _sxid.Equals(f.sxid));
                    }

                    if (noPayOrderList.Count != 1)
                    {
                        result.ErrMessage = $"桌位[{_deskName}]存在拼桌存在[{noPayOrderList.Count}]张订单";
                        return result;
                    }
                }

                List<ReturnOrderDetailInfo> returnOrderDetailInfos = new List<ReturnOrderDetailInfo>();

                //WCT缓存中查出来的数据
                foreach (var o in noPayOrderList)
                {
                    // For kind "1", an order with no member gets the member from memberJson.
                    // Promotions are then recalculated, the order is updated through the DAO, and
                    // "refresh" is queued so the front end reloads it. No stock quantity changes
                    // on this path.
                    if (o.ItemList != null)
                    {
                        //会员挂单支付的订单，给订单会员赋值。
                        if (getOrderRequest.kind.Equals("1") && o.MemberInfo == null && !string.IsNullOrEmpty(getOrderRequest.memberJson))
                        {
                            MemberInfo memberInfo = JsonConvert.DeserializeObject<MemberInfo>(getOrderRequest.memberJson);

                            if (memberInfo != null && !string.IsNullOrEmpty(memberInfo.memberNo))
                            {
                                // ConvertToMember returns null Data for an unknown or empty
                                // number. The order then stays memberless and the promotion and
                                // update steps are skipped.
                                var o1 = ConvertToMember(memberInfo.memberNo);
                                o.MemberInfo = o1.Data;
                            }
                            if (o.MemberInfo != null)
                            {
                                // Replaces result with the promotion outcome. On success its Data
                                // is empty and is set later from the converted lines.
                                result = CalculatePromotion(o);
                                if (!string.IsNullOrEmpty(result.ErrMessage))
                                {
                                    return result;
                                }

                                //会员保存数据不更新数量，结账时再扣减数量

                                SQLResult<SaleOrderData> o3 = m_saleorderdao.Update(o);
                                if (!string.IsNullOrEmpty(o3.ErrMessage))
                                {
                                    result.ErrMessage = o3.ErrMessage;
                                    return result;
                                }

                                m_completeEventParam = "refresh";
                            }
                        }


                        // i gives top-level lines the int_id values 1, 2, 3 in ItemList order.
                        // Child and attach-price lines get 0 and do not advance it. Example: item
                        // A with two children, then item B, gives A=1, children 0 and 0, B=2.
                        // OrderDishDishFav later uses these ids as ItemList indexes.
                        int i = 1;
                        foreach (SaleItemData saleItemData in o.ItemList)
                        {
                            ReturnOrderDetailInfo toConvertReturnOrderDetailInfo = DeConvertToReturnOrderDetailInfo(o,
                                saleItemData, i);
                            if (toConvertReturnOrderDetailInfo != null)
                            {
                                returnOrderDetailInfos.Add(toConvertReturnOrderDetailInfo);
                            }

                            // An extra line is sent only when the item has attach properties that
                            // produce printable text. That line carries the attach and child
                            // add-on amounts under dish code DISHBE.
                            if (saleItemData.AttachPropertyItemList.Count > 0 &&
                                !string.IsNullOrEmpty(saleItemData.PrintAttachroperty.Trim()))
                            {
                                ReturnOrderDetailInfo attachPriceConvertooReturnOrderDetailInfo =
                                    AttachPriceConvertToReturnOrderDetailInfo(o, saleItemData);
                                if (attachPriceConvertooReturnOrderDetailInfo != null)
                                {
                                    returnOrderDetailInfos.Add(attachPriceConvertooReturnOrderDetailInfo);
                                }
                            }

                            i++;

                            if (saleItemData.ChildItems != null && saleItemData.ChildItems.Count > 0)
                            {
                                foreach (SaleItemData childSaleItemData in saleItemData.ChildItems)
                                {
                                    ReturnOrderDetailInfo toConvertReturnOrderDetailInfo2 =
                                        DeConvertToReturnOrderDetailInfo(o, childSaleItemData, 0);
                                    if (toConvertReturnOrderDetailInfo2 != null)
                                    {
                                        // Set-meal children are sent with zero add-on and zero
                                        // amount. Their add-on charges were already folded into
                                        // the parent line by ConvertToSaleItemData, so the parent
                                        // carries the money.
                                        toConvertReturnOrderDetailInfo2.num_price_add = 0;
                                        toConvertReturnOrderDetailInfo2.num_amt = 0;

                                        returnOrderDetailInfos.Add(toConvertReturnOrderDetailInfo2);
                                    }

                                    if (childSaleItemData.AttachPropertyItemList.Count > 0 &&
                                        !string.IsNullOrEmpty(childSaleItemData.PrintAttachroperty.Trim()))
                                    {
                                        ReturnOrderDetailInfo attachPriceConvertooReturnOrderDetailInfo =
                                            AttachPriceConvertToReturnOrderDetailInfo(o, childSaleItemData);

                                        if (attachPriceConvertooReturnOrderDetailInfo != null)
                                        {
                                            returnOrderDetailInfos.Add(attachPriceConvertooReturnOrderDetailInfo);
                                        }
                                    }
                                }

                                // For a set meal whose DiscountType is Price, the parent's
                                // in-memory SalePrice is raised by the item's PackageAddPrice.
                                // This runs after that line was converted for the reply above.
                                if (saleItemData.DiscountType == DiscountType.Price)
                                {
                                    saleItemData.SalePrice = saleItemData.SalePrice + saleItemData.ItemData.PackageAddPrice;
                                }
                            }
                        }
                    }
                }

                // Data is the JSON array of all detail lines, built from the unpaid order or
                // orders that survived the filters.
                result.Data = JsonConvert.SerializeObject(returnOrderDetailInfos);
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 点餐确认，加菜
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private RpcResult<object> Confirm(BaseRpcRequest data)
        {
            // Confirms a customer's order or added dishes. All the work is in ConfirmSave; this
            // wrapper only validates the payload and decides whether the failure text is queued
            // for the front end.
            var result = new RpcResult<object>();
            try
            {
                if (data == null || data.QueryData == null || string.IsNullOrEmpty(data.QueryData.ToString()))
                {
                    result.ErrMessage = "传入参数不能为空！";
                    return result;
                }

                ConfirmRequest confirmRequest = JsonConvert.DeserializeObject<ConfirmRequest>(data.QueryData.ToString());
                result = ConfirmSave(confirmRequest);
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }
            // With system parameter IsEmpCheck equal to "true", a failed confirm queues its error
            // text. If WctErrorTip is also "1", All later replaces it with the same text and the
            // LocalNotice type.
            if (!string.IsNullOrEmpty(result.ErrMessage) && SystemParmProxy.GetValue("IsEmpCheck", "false") == "true")
            {
                m_completeEventParam = result.ErrMessage;
            }
            return result;
        }

        private RpcResult<object> ConfirmSave(ConfirmRequest confirmRequest)
        {
            // Saves a confirmed order, either as a new order or by adding lines to the table's
            // existing unpaid order. Steps: convert, member, merge, lock, find the existing order,
            // promotions, sell-out check, stock deduction, premiums, insert, open the desk, print,
            // reply. Any failure after the lock unlocks the table and returns at once.
            var result = new RpcResult<object>();
            // Declared outside the try so the finally block can unlock it. It stays empty when no
            // lock was taken by this call.
            string cardNo = string.Empty;
            try
            {
                string sxid = confirmRequest.evmetor_uuid;
                // midDishDetailJson holds the order lines and midMemosJson their memos. memberJson
                // may be absent; the ?? "" passes an empty string, which Json.NET deserializes to
                // a null MemberInfo instead of failing on null input.
                List<selrofen_u_tmp_orderdish> listDish = JsonConvert.DeserializeObject<List<selrofen_u_tmp_orderdish>>(confirmRequest.midDishDetailJson);
                List<selrofen_u_orderdish_memo> listMemo = JsonConvert.DeserializeObject<List<selrofen_u_orderdish_memo>>(confirmRequest.midMemosJson);
                MemberInfo memberInfo = JsonConvert.DeserializeObject<MemberInfo>(confirmRequest.memberJson ?? "");
                // Bill number and table come from the first dish line. An empty list makes First()
                // throw, which the catch turns into ErrMessage.
                string orderNo = listDish.First().billno;
                cardNo = listDish.First().tableno;
                int consumerCount = confirmRequest.int_people;
                bool isExistOrder = false;

                SaleOrderData oldSaleOrderData = null;

                // All local desk rows with this table name. When there are none, a new DeskData
                // carrying only the name is used for conversion, and the lock step below is
                // skipped.
                List<DeskData> _deskList = GetTableByCardNo(cardNo);
                var deskData = _deskList.FirstOrDefault();
                if (deskData == null)
                {
                    deskData = new DeskData();
                    deskData.DeskName = cardNo;
                }

                SaleOrderData saleOrderData = ConvertToSaleOrderData(orderNo, deskData, _deskList, listDish, listMemo, consumerCount);

                saleOrderData.sxid = sxid;

                // A phone number in the request takes precedence over the member number inside
                // memberJson. Lookup errors are only logged, so the order continues without a
                // member instead of failing.
                if (memberInfo != null || !string.IsNullOrEmpty(confirmRequest.phoneno))
                {
                    string _wctMemberNo;
                    if (!string.IsNullOrEmpty(confirmRequest.phoneno))
                    {
                        _wctMemberNo = confirmRequest.phoneno;
                    }
                    else
                    {
                        _wctMemberNo = memberInfo?.memberNo ?? "";
                    }

                    RabbitQMClient.SQLResult<MemberData> memberData3 = ConvertToMember(_wctMemberNo);

                    if (!string.IsNullOrEmpty(memberData3.ErrMessage))
                    {
                        GLog.Instance.WriteLog(memberData3.ErrMessage, GLogEnum.Error);
                    }
                    if (memberData3.Data != null)
                    {
                        saleOrderData.MemberInfo = memberData3.Data;
                    }

                }

                // Lines whose default option is weighed (IsWeight "Y") get WeightState Print.
                foreach (SaleItemData saleItemData in saleOrderData.ItemList)
                {
                    if (saleItemData.ItemData != null
                        && saleItemData.ItemData.DefaultOptionData != null
                        && saleItemData.ItemData.DefaultOptionData.IsWeight.Equals("Y"))
                    {
                        saleItemData.WeightState = SaleItemWeightStatus.Print;
                    }
                }

                // Keeps references to the newly submitted lines only. For an add-item confirm it
                // is the list sent to the printers, while saleOrderData itself may become the
                // whole existing order below.
                List<SaleItemData> toAddSaleItemData = new List<SaleItemData>();
                foreach (SaleItemData item in saleOrderData.ItemList)
                {
                    saleOrderData.sxid = sxid;
                    toAddSaleItemData.Add(item);
                }

                //微餐厅有拆合订单，需要合并订单数据，不然会重复提示估清问题
                RabbitQMClient.SQLResult<List<SaleItemData>> toAddSaleItemData2 = MergeItemList(saleOrderData.ItemList);
                if (!string.IsNullOrEmpty(toAddSaleItemData2.ErrMessage))
                {
                    result.ErrMessage = toAddSaleItemData2.ErrMessage;
                    return result;
                }
                List<SaleItemData> mergeItemList = toAddSaleItemData2.Data;

                //先上锁，上锁不成功，返回提示重新下单
                if (_deskList != null && _deskList.Count > 0)
                {
                    var rsp = Locked(TableLockType.Locked, TableLockType.CommitOrder, cardNo, "扫码点餐确认下单", sxid);
                    if (!rsp.Data)
                    {
                        result.ErrMessage = rsp.ErrMessage;
                        cardNo = string.Empty;
                        return result;
                    }
                }

                //查询有没有本地订单数据
                SQLResult<bool> query = m_saleorderproxy.Exist(orderNo.Trim());
                if (!string.IsNullOrEmpty(query.ErrMessage))
                {
                    result.ErrMessage = query.ErrMessage;
                    UnLocked(cardNo);
                    return result;
                }

                #region 判断数据，桌位存在订单但无订单数据则保存为本地订单数据

                // When the bill number is unknown but the desk has orders, one unpaid order on the
                // desk is adopted as the order to add to. Two or more unpaid orders are rejected
                // as ambiguous.
                if (!query.Data && deskData.OrderList != null && deskData.OrderList.Count > 0)
                {
                    List<SaleOrderData> noPayOrderList = deskData.OrderList
                        .FindAll(f => (f.PayList == null || f.PayList.Count == 0) && f.PayState != OrderPayState.FullPayment);
                    if (noPayOrderList != null)
                    {
                        if (noPayOrderList.Count == 1)
                        {
                            isExistOrder = true;
                            oldSaleOrderData = noPayOrderList.FirstOrDefault();
                        }
                        else if (noPayOrderList.Count > 1)
                        {
                            result.ErrMessage = $"桌位[{cardNo}]存在[{deskData.OrderList.Count}]张未付款订单";
                            UnLocked(cardNo);
                            return result;
                        }
                    }
                }

                #endregion

                #region 判断订单是否存在确定是否新增订单，加菜处理

                if (query.Data || isExistOrder)
                {
                    //先判断微餐厅订单是否已经存在
                    if (query.Data)
                    {
                        SQLResult<SaleOrderData> dd = m_saleorderproxy.SelectByOrderNo(orderNo.Trim());
                        if (!string.IsNullOrEmpty(dd.ErrMessage))
                        {
                            result.ErrMessage = dd.ErrMessage;
                            UnLocked(cardNo);
                            return result;
                        }

                        oldSaleOrderData = dd.Data;
                    }


                    // A Cache-state order, such as the provisional one saved by
                    // RequestOfflineDataV2, is dropped. ReturnQuantity deletes it and gives its
                    // stock back, and the submission is then saved as a fresh order.
                    if (oldSaleOrderData != null && oldSaleOrderData.State == OrderState.Cache)
                    {
                        RabbitQMClient.SQLResult<bool> dd = ReturnQuantity(orderNo);
                        if (!string.IsNullOrEmpty(dd.ErrMessage))
                        {
                            result.ErrMessage = dd.ErrMessage;
                            UnLocked(cardNo);
                            return result;
                        }

                        m_completeEventParam = "NewOrder";
                    }
                    else
                    {
                        // Otherwise the order number must not already be in the offline store. If
                        // it is, adding dishes is refused with the order's number.
                        var o9 = m_saleorderdao.ExistOffline(orderNo.Trim());
                        if (!string.IsNullOrEmpty(o9.ErrMessage))
                        {
                            result.ErrMessage = o9.ErrMessage;
                            UnLocked(cardNo);
                            return result;
                        }

                        if (o9.Data)
                        {
                            result.ErrMessage = $"订单[{orderNo}]已结账，不能加菜！";
                            UnLocked(cardNo);
                            return result;
                        }

                        //已存在订单则使用原销售单对象,将新增列表合并到销售单的列表下

                        oldSaleOrderData.ItemList.AddRange(saleOrderData.ItemList);
                        // The new lines have been appended to the existing order's ItemList. A
                        // member found on the new submission replaces the old member and member
                        // id.
                        if (saleOrderData.MemberInfo != null)
                        {
                            oldSaleOrderData.MemberId = saleOrderData.MemberId;
                            oldSaleOrderData.MemberInfo = saleOrderData.MemberInfo;
                        }
                        if (!string.IsNullOrEmpty(saleOrderData.Memo))
                        {
                            // Keeps the existing memo whenever it is non-null; the new memo is
                            // used only if the old one is null.
                            oldSaleOrderData.Memo = oldSaleOrderData.Memo ?? saleOrderData.Memo ?? "";
                        }
                        // From here saleOrderData is the existing order with the new lines
                        // appended, so promotions, premiums and the insert apply to the whole
                        // order.
                        saleOrderData = oldSaleOrderData;

                        m_completeEventParam = "addItem";
                    }
                }
                else
                {
                    m_completeEventParam = "NewOrder";
                }

                #endregion

                #region 促销计算

                // Runs the "add" promotion calculation, then premiums, then a SaleAmount recount.
                result = CalculatePromotion(saleOrderData);
                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    UnLocked(cardNo);
                    return result;
                }

                #endregion

                //估清判断：判断菜品是否已经估清，估清不能下单
                var o7 = IsItemsSellOut(mergeItemList);
                if (!string.IsNullOrEmpty(o7.ErrMessage))
                {
                    result.ErrMessage = o7.ErrMessage;
                    UnLocked(cardNo);
                    return result;
                }

                //扣减库存量
                foreach (var saleItemData in mergeItemList)
                {
                    // Each merged entry deducts its summed quantity. UpdateQuantity also deducts
                    // the stock of the item's package children.
                    var o8 = UpdateQuantity(saleItemData.ItemData, saleItemData.SaleQuantity);
                    if (!string.IsNullOrEmpty(o8.ErrMessage))
                    {
                        result.ErrMessage = $"扫码点餐下单[{orderNo}]失败,菜品[{saleItemData.ItemName}]估清:{o8.ErrMessage}";
                        UnLocked(cardNo);
                        return result;
                    }
                }


                #region 附加赠送

                result = AddPremium(saleOrderData);
                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    UnLocked(cardNo);
                    return result;
                }

                #endregion


                //保存数据                
                SQLResult<SaleOrderData> _saleOrder = m_saleorderdao.Insert(saleOrderData);
                if (!string.IsNullOrEmpty(_saleOrder.ErrMessage))
                {
                    result.ErrMessage = $"订单[{saleOrderData.OrderNo}]保存数据到本地出错:{_saleOrder.ErrMessage}";
                    UnLocked(cardNo);
                    return result;
                }

                // From here the DAO's returned copy drives desk state, printing and the reply, not
                // the object that was passed in.
                SaleOrderData _saleOrderData = _saleOrder.Data;
                if (_saleOrderData == null)
                {
                    result.ErrMessage = $"订单[{saleOrderData.OrderNo}]保存数据到本地返回值为null";
                    UnLocked(cardNo);
                    return result;
                }

                //开桌，处理桌位状态
                if (_saleOrderData.DeskList != null && _saleOrderData.DeskList.Count > 0)
                {
                    // Every desk row linked to the saved order is set Busy, stamped with the
                    // current local time as yyyy-MM-dd HH:mm:ss.
                    var o6 = m_deskproxy.UpdataState(_saleOrderData.DeskList, DeskState.Busy, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    if (!string.IsNullOrEmpty(o6.ErrMessage))
                    {
                        result.ErrMessage = $"订单[{saleOrderData.OrderNo}]开桌出错:{o6.ErrMessage}";

                        UnLocked(cardNo);
                        return result;
                    }
                }

                // m_completeEventParam is always "NewOrder" or "addItem" here. A new order prints
                // every line, premiums included, only when Wct3PrintPremium is on. Otherwise, and
                // for every add-item confirm, only the submitted lines print, so lines already on
                // the order are not sent to the kitchen again.
                if (m_completeEventParam.ToString() == "NewOrder" && SystemParmProxy.Wct3PrintPremium)
                {
                    PrintOrder(_saleOrderData, _saleOrderData.ItemList);
                }
                else
                {
                    PrintOrder(_saleOrderData, toAddSaleItemData);
                }

                // The reply lists every line of the saved order, not only the newly added ones.
                result = ConvertToReturnOrderDetailInfoResult(_saleOrderData);
                return result;
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }
            finally
            {
                // Runs on every exit; when cardNo is empty, UnLocked returns at once without
                // touching the lock store.
                UnLocked(cardNo);
            }

            return result;
        }

        /// <summary>
        /// sxid获取流水号——之前是工作台流水号，订单号等，现在没有这些流水号了，要增加是否下单sxid字段就可以
        /// billkind 0桌单点餐，1外卖单 2扫码加菜
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private RpcResult<object> GetBillNo(BaseRpcRequest data)
        {
            // Returns the order number the remote side should use. For a table order it reuses the
            // number of the session's unpaid order when one can be chosen; otherwise it creates a
            // new one.
            var result = new RpcResult<object>();
            try
            {
                if (data == null || data.QueryData == null || string.IsNullOrEmpty(data.QueryData.ToString()))
                {
                    result.ErrMessage = "传入参数不能为空！";
                    return result;
                }
                string orderNo = string.Empty;

                GetBillNoRequest getBillNorequest = JsonConvert.DeserializeObject<GetBillNoRequest>(data.QueryData.ToString());
                string _sxid = getBillNorequest.evmetor_uuid;
                if (getBillNorequest.billkind == "0")
                {
                    var resp = GetTableByCardNo(getBillNorequest.tableno, _sxid);
                    DeskData _deskData = resp.FirstOrDefault();

                    if (_deskData == null)
                    {
                        result.ErrMessage = $"没有找到桌位[{getBillNorequest.tableno}]的信息";
                        return result;
                    }

                    // A number is reused only when the desk has more than one order and the sxid
                    // matches one unpaid order. Several unpaid orders and no match is an error.
                    // With zero or one order on the desk, orderNo stays empty and a new number is
                    // created below.
                    if (_deskData.OrderList.Count > 1)
                    {
                        List<SaleOrderData> noPayOrderList = _deskData.OrderList.FindAll(f => (f.PayList == null || f.PayList.Count == 0) && f.PayState != OrderPayState.FullPayment);
                        if (!string.IsNullOrEmpty(_sxid))
                            orderNo = noPayOrderList.Find(f => _sxid.Equals(f.sxid))?.OrderNo ?? "";
                        if (string.IsNullOrEmpty(orderNo) && noPayOrderList != null && noPayOrderList.Count > 1)
                        {
                            if (noPayOrderList.Count > 1)
                            {
                                result.ErrMessage = $"桌位[{getBillNorequest.tableno}]存在[{_deskData.OrderList.Count}]张未付款订单";
                                return result;
                            }
                            else if (noPayOrderList.Count == 1)
                            {
                                orderNo = noPayOrderList[0].OrderNo;
                            }
                        }
                    }
                }

                {
                    // Any billkind other than "0", or no reusable number, gets a fresh order from
                    // CreateInitOrder with source tag "WCT". Its error text replaces
                    // result.ErrMessage even when empty.
                    if (string.IsNullOrEmpty(orderNo))
                    {
                        var o3 = m_saleorderproxy.CreateInitOrder(null, "WCT");
                        result.ErrMessage = o3.ErrMessage;
                        if (string.IsNullOrEmpty(o3.ErrMessage))
                            if (o3.Data != null)
                                orderNo = o3.Data.OrderNo;
                    }
                }                
                // Data is the number as a string. It can be empty if creation returned no order
                // and no error.
                result.Data = orderNo;
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }


        private RpcResult<object> GetOrderIntId(BaseRpcRequest data)
        {
            var result = new RpcResult<object>();
            try
            {
                if (data == null || data.QueryData == null || string.IsNullOrEmpty(data.QueryData.ToString()))
                {
                    result.ErrMessage = "传入参数不能为空！";
                    return result;
                }

                GetOrderIntIdRequest getOrderIntIdRequest = JsonConvert.DeserializeObject<GetOrderIntIdRequest>(data.QueryData.ToString());
                var o = m_saleorderproxy.SelectByOrderNo(getOrderIntIdRequest.billno);

                int id = 0;
                result.ErrMessage = o.ErrMessage;

                if (string.IsNullOrEmpty(o.ErrMessage))
                {
                    if (o.Data != null)
                    {
                        if (o.Data.ItemList != null && o.Data.ItemList.Count > 0)
                        {
                            // The next row id is the highest RowNo plus one. An unknown order or
                            // one without items yields 1. Example: RowNos 1, 2 and 5 give 6. On a
                            // lookup error Data stays unset.
                            id = o.Data.ItemList.Select(f => f.RowNo).Max();
                        }
                    }
                    id = id + 1;

                    result.Data = id;
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        private RpcResult<object> RequestOfflineDataV2(BaseRpcRequest data)
        {
            // Builds a provisional Cache-state order from the submitted dishes, so prices,
            // promotions and stock can be worked out and returned. ConfirmSave later discards it
            // through ReturnQuantity when the same bill is confirmed.
            var result = new RpcResult<object>();
            string cardNo = string.Empty;
            try
            {
                RequestOfflineDataV2Request requestOfflineDataV2Request = JsonConvert.DeserializeObject<RequestOfflineDataV2Request>(data.QueryData.ToString());
                string sxid = requestOfflineDataV2Request.evmetor_uuid;

                List<selrofen_u_tmp_orderdish>
                    listDish = JsonConvert.DeserializeObject<List<selrofen_u_tmp_orderdish>>(requestOfflineDataV2Request.midDishDetailJson ?? "");

                var requestOfflineDataV2Requesti1 = requestOfflineDataV2Request.midMemos ?? "";
                List<selrofen_u_orderdish_memo>
                    listMemo = JsonConvert.DeserializeObject<List<selrofen_u_orderdish_memo>>(requestOfflineDataV2Requesti1);

                var requestOfflineDataV2Requesti2 = requestOfflineDataV2Request.memberJson ?? "";
                MemberInfo memberInfo = JsonConvert.DeserializeObject<MemberInfo>(requestOfflineDataV2Requesti2);

                string orderNo = listDish.First().billno;
                cardNo = listDish.First().tableno;

                List<DeskData> _deskList = GetTableByCardNo(cardNo);
                var deskData = _deskList.FirstOrDefault();
                if (deskData == null)
                {
                    deskData = new DeskData();
                    deskData.DeskName = cardNo;
                }

                //先上锁，上锁不成功，返回提示重新下单
                if (_deskList != null && _deskList.Count > 0)
                {
                    // On lock failure this returns without calling UnLocked, leaving the current
                    // holder's lock in place.
                    var rsp = Locked(TableLockType.Locked, TableLockType.CommitOrder, cardNo, "扫码点餐计算点菜数据", sxid);
                    if (!rsp.Data)
                    {
                        result.ErrMessage = rsp.ErrMessage;
                        return result;
                    }
                }

                // The head count starts at 1 and is replaced by personnum only when personnum is
                // positive.
                SaleOrderData saleOrderData = ConvertToSaleOrderData(orderNo, deskData, _deskList, listDish, listMemo, 1);

                // Cache marks the order as provisional. GetOrderState reports it as Create, and
                // ReturnQuantity and ReturnQuantityBysxid delete only Cache orders.
                saleOrderData.State = OrderState.Cache;

                if (requestOfflineDataV2Request.personnum > 0)
                {
                    saleOrderData.ConsumerCount = requestOfflineDataV2Request.personnum;
                }

                //关台订单台号保存，需要取尾号
                if (requestOfflineDataV2Request.billkind == "1" && saleOrderData.CardNo == "Q000" && saleOrderData.OrderNo.Length > 4)
                {
                    // For billkind "1" on table Q000, the table becomes the last four characters
                    // of the order number; for example "A12345678" gives "5678". Numbers of four
                    // characters or fewer keep Q000.
                    saleOrderData.CardNo = saleOrderData.OrderNo.Substring(saleOrderData.OrderNo.Length - 4);
                }
                else if (requestOfflineDataV2Request.billkind == "0" || requestOfflineDataV2Request.billkind == null)
                {

                    //云店员餐餐厅人数在已有订单中增加时人数不增加
                    if (deskData.OrderList != null && deskData.OrderList.Count > 0)
                    {
                        // For table orders (billkind "0" or null), the filter selects orders that
                        // already have pay lines. If any exist, ConsumerCount is set to 0 so this
                        // order adds no people.
                        List<SaleOrderData> noPayOrderList = deskData.OrderList
                        .FindAll(f => (f.PayList != null && f.PayList.Count > 0));

                        if (noPayOrderList != null && noPayOrderList.Count > 0)
                        {
                            saleOrderData.ConsumerCount = 0;

                        }
                    }
                }
                saleOrderData.sxid = sxid;

                foreach (SaleItemData saleItemData in saleOrderData.ItemList)
                {
                    // Each line is tagged with the session id, matching the order-level sxid that
                    // ReturnQuantityBysxid searches on.
                    saleItemData.sxid = sxid;
                }
                if (!string.IsNullOrEmpty(sxid))
                {
                    // Earlier provisional orders of the same session are deleted and their stock
                    // returned first. Repeated calculations for one session therefore do not keep
                    // stacking deductions.
                    var _ret = ReturnQuantityBysxid(sxid);
                    if (!string.IsNullOrEmpty(_ret.ErrMessage))
                    {
                        result.ErrMessage = _ret.ErrMessage;
                        UnLocked(cardNo);
                        return result;
                    }
                }


                //处理会员数据
                if (memberInfo != null)
                {
                    // Unlike ConfirmSave, a member lookup error here aborts the request and
                    // unlocks.
                    RabbitQMClient.SQLResult<MemberData> _resultMember = ConvertToMember(memberInfo.memberNo);
                    if (!string.IsNullOrEmpty(_resultMember.ErrMessage))
                    {
                        result.ErrMessage = _resultMember.ErrMessage;
                        UnLocked(cardNo);
                        return result;
                    }
                    if (_resultMember.Data != null)
                    {
                        saleOrderData.MemberInfo = _resultMember.Data;
                    }
                }

                #region 估清处理


                //临时估清数量减菜品数量，防止 保存数据前task删除了估清数据
                RabbitQMClient.SQLResult<bool> d = ReturnQuantity(orderNo);
                if (!string.IsNullOrEmpty(d.ErrMessage))
                {
                    result.ErrMessage = d.ErrMessage;
                    UnLocked(cardNo);
                    return result;
                }

                //判断菜品是否已经估清，估清不能下单
                var v = IsItemsSellOut(saleOrderData.ItemList);
                if (!string.IsNullOrEmpty(v.ErrMessage))
                {
                    result.ErrMessage = v.ErrMessage;
                    UnLocked(cardNo);
                    return result;
                }

                //扣减库存量
                foreach (SaleItemData saleItemData in saleOrderData.ItemList)
                {
                    // Stock is deducted per top-level line here, not per merged entry as in
                    // ConfirmSave. Package children are covered through the item's ChildItems
                    // inside UpdateQuantity.
                    var o8 = UpdateQuantity(saleItemData.ItemData, saleItemData.SaleQuantity);
                    if (!string.IsNullOrEmpty(o8.ErrMessage))
                    {
                        result.ErrMessage = $"菜品[{saleItemData.ItemName}]估清:{o8.ErrMessage}";
                        UnLocked(cardNo);
                        return result;
                    }
                }
                #endregion

                #region 促销计算

                // Promotions are calculated after stock deduction, so a promotion failure unlocks
                // and returns with the deduction already applied to the stock figures.
                result = CalculatePromotion(saleOrderData);
                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    UnLocked(cardNo);
                    return result;
                }
                #endregion

                //去除已经不点的菜品
                if (saleOrderData.ItemList != null && saleOrderData.ItemList.Count > 0)
                {
                    // Lines left with zero quantity after promotion are dropped before the insert.
                    saleOrderData.ItemList.RemoveAll(f => f.SaleQuantity == 0);
                }

                SQLResult<SaleOrderData> _saleOrder = m_saleorderdao.Insert(saleOrderData);
                if (!string.IsNullOrEmpty(_saleOrder.ErrMessage))
                {
                    result.ErrMessage = _saleOrder.ErrMessage;
                    UnLocked(cardNo);
                    return result;
                }

                SaleOrderData _saleOrderData = _saleOrder.Data;
                if (_saleOrderData == null)
                {
                    result.ErrMessage = $"订单[{saleOrderData.OrderNo}]保存数据到本地返回值为null";
                    UnLocked(cardNo);
                    return result;
                }

                //开桌，处理桌位状态
                if (_saleOrderData.DeskList != null && _saleOrderData.DeskList.Count > 0)
                {
                    var o6 = m_deskproxy.UpdataState(_saleOrderData.DeskList, DeskState.Busy, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    if (!string.IsNullOrEmpty(o6.ErrMessage))
                    {
                        result.ErrMessage = $"订单[{saleOrderData.OrderNo}]开桌出错:{o6.ErrMessage}";

                        UnLocked(cardNo);
                        return result;
                    }
                }

                // The reply is the converted line list of the saved provisional order. The lock is
                // released before returning.
                result = ConvertToReturnOrderDetailInfoResult(_saleOrderData);
                UnLocked(cardNo);
                return result;
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
                UnLocked(cardNo);
            }

            return result;
        }

        /// <summary>
        /// 服务员点餐确认
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private RpcResult<object> WaiterConfirm(BaseRpcRequest data)
        {
            var result = new RpcResult<object>();
            try
            {
                // Logs who confirmed which table and why, then replies at once; the real handling
                // is the notification and the optional state refresh.
                WaiterConfirmRequest waiterConfirmRequest = JsonConvert.DeserializeObject<WaiterConfirmRequest>(data.QueryData.ToString());
                string _deskName = waiterConfirmRequest.tableno;


                GLog.Instance.WriteLog($"服务员[{waiterConfirmRequest.empno}]确认对桌台[{waiterConfirmRequest.tableno}]下单,备注[{waiterConfirmRequest.memo}]",
                    GLogEnum.Wct3TrainData);

                // Data stays "true" even when SaveUnReceiveOrder fails; that failure appears only
                // in ErrMessage.
                result.Data = "true";

                // The whole request object becomes the CompleteEvent payload.
                m_completeEventParam = waiterConfirmRequest;

                // Type "1" also refreshes the table's scan-order state from the remote cache.
                if (waiterConfirmRequest.type == "1")
                {
                    var ed = SaveUnReceiveOrder(_deskName);
                    if (!string.IsNullOrEmpty(ed.ErrMessage))
                    {
                        result.ErrMessage = ed.ErrMessage;
                    }
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }


        /// <summary>
        /// 微餐厅预结账支付通知本地服务
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private RpcResult<object> CheckPay(BaseRpcRequest data)
        {
            var result = new RpcResult<object>();
            try
            {
                CheckPayRequest checkPayRequest = JsonConvert.DeserializeObject<CheckPayRequest>(data.QueryData.ToString());
                string _billno = checkPayRequest.billno;
                string _sxid = checkPayRequest.evmetor_uuid;
                if (string.IsNullOrEmpty(_billno))
                {
                    result.ErrMessage = "传入订单号不能为空！";
                    return result;
                }

                // Loads the local order named by billno. A lookup error and a missing order both
                // end the request, and the DAL message is kept when there is one.
                SQLResult<SaleOrderData> o = m_saleorderproxy.SelectByOrderNo(_billno);
                result.ErrMessage = o.ErrMessage;

                var saleOrderData = o.Data;
                if (saleOrderData == null)
                {
                    if (string.IsNullOrEmpty(result.ErrMessage))
                    {
                        result.ErrMessage = $"本地无法找到订单[{_billno}]的数据！";
                    }
                    return result;
                }

                // An order with any existing payment must be settled at the front desk and cannot
                // be paid online.
                if (saleOrderData.PayList != null && saleOrderData.PayList.Count > 0)
                {
                    result.ErrMessage = $"订单[{_billno}]已有部分付款，请到前台进行结账";
                    return result;
                }
                // Data is filled before the save. If the save fails, the reply carries both this
                // text and the failure in ErrMessage.
                result.Data = $"订单[{_billno}]可以结账";

                // WctPaying keeps ReturnQuantityBysxid from deleting the order until its
                // elapsed-time threshold has passed.
                saleOrderData.PayState = OrderPayState.WctPaying;
                SQLResult<SaleOrderData> saleOrderData2 = m_saleorderproxy.Save(saleOrderData);
                result.ErrMessage = saleOrderData2.ErrMessage;
                if (!string.IsNullOrEmpty(saleOrderData2.ErrMessage))
                {
                    result.ErrMessage = $"更改订单[{_billno}]状态失败:{saleOrderData2.ErrMessage}";
                    return result;
                }

                // The Pay lock is taken after the state save and is not released in this method.
                // CheckOutSum's finally block calls UnLocked on the order's CardNo.
                var rsp = Locked(TableLockType.Locked, TableLockType.Pay, saleOrderData.CardNo, $"扫码点餐订单{_billno}进行线上支付", _sxid);
                if (!rsp.Data)
                {
                    result.ErrMessage = rsp.ErrMessage;
                    return result;
                }

            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }


        /// <summary>
        /// 微餐厅直接结账完成
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private RpcResult<object> CheckOutPay(BaseRpcRequest data)
        {
            var result = new RpcResult<object>();
            try
            {
                // Parses the payload and member JSON and replies with Data 0; a malformed payload
                // surfaces as ErrMessage.
                CheckOutPayRequest checkOutPayRequest = JsonConvert.DeserializeObject<CheckOutPayRequest>(data.QueryData.ToString());
                //获取会员的消费金额，积分信息等。
                MemberInfo memberInfo = JsonConvert.DeserializeObject<MemberInfo>(checkOutPayRequest.memberJson);

                result.Data = 0;

            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 微餐厅直接结账完成
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private RpcResult<object> CheckOutSum(BaseRpcRequest data)
        {
            // Applies a completed online payment to the local order. It either checks the order
            // out automatically or saves it for the cashier to confirm, and in both cases queues a
            // notice and voice text.
            var result = new RpcResult<object>();
            string cardNo = string.Empty;
            try
            {
                bool flag = true;//是否已全额付款

                CheckOutSumRequest checkOutSumRequest = JsonConvert.DeserializeObject<CheckOutSumRequest>(data.QueryData.ToString());
                string _billno = checkOutSumRequest.billno;
                string _sxid = checkOutSumRequest.evmetor_uuid;
                if (string.IsNullOrEmpty(_billno))
                {
                    result.ErrMessage = "传入订单号不能为空！";
                    return result;
                }

                SQLResult<SaleOrderData> saleOrderDataQuery = m_saleorderproxy.SelectByOrderNo(_billno, true);
                result.ErrMessage = saleOrderDataQuery.ErrMessage;

                SaleOrderData _saleOrdeData = saleOrderDataQuery.Data;
                if (_saleOrdeData == null)
                {
                    if (string.IsNullOrEmpty(result.ErrMessage))
                    {
                        result.ErrMessage = $"本地无法找到订单[{_billno}]的数据,无法结账！";
                    }
                    return result;
                }

                // Set once the order is found, so the finally block releases the table lock taken
                // during CheckPay.
                cardNo = _saleOrdeData.CardNo;

                // The paid head count replaces the order's only when the order holds a value of 1
                // or less other than 0. Example: order 1 and request 4 gives 4; order 0 stays 0;
                // order 3 stays 3.
                if (_saleOrdeData.ConsumerCount <= 1 && checkOutSumRequest.personnum > 1 && _saleOrdeData.ConsumerCount != 0)
                {
                    _saleOrdeData.ConsumerCount = checkOutSumRequest.personnum;
                }


                // Moving the order out of Cache stops ReturnQuantity and ReturnQuantityBysxid from
                // deleting it.
                _saleOrdeData.State = OrderState.Print;

                if (string.IsNullOrEmpty(_saleOrdeData.sxid) && !string.IsNullOrEmpty(_sxid))
                {
                    _saleOrdeData.sxid = _sxid;
                }

                _saleOrdeData.TakeNo = checkOutSumRequest.TakeNo;

                //结账会员与订单会员不一致时，重新取会员数据
                if (_saleOrdeData.MemberInfo == null && !string.IsNullOrEmpty(checkOutSumRequest.memberno)
                    || _saleOrdeData.MemberInfo != null && !(_saleOrdeData.MemberInfo.MemberCode ?? "").Equals(checkOutSumRequest.memberno)
                    && !(_saleOrdeData.MemberInfo.Phone ?? "").Equals(checkOutSumRequest.memberno))
                {
                    // && binds tighter than ||, so the member is fetched again when the order has
                    // none and memberno is given, or when the order's member code and phone both
                    // differ from memberno. If the lookup finds nothing, the existing member
                    // stays.
                    string _wctMemberNo = checkOutSumRequest.memberno;
                    RabbitQMClient.SQLResult<MemberData> memberData = ConvertToMember(_wctMemberNo);
                    if (memberData.Data != null)
                    {
                        _saleOrdeData.MemberInfo = memberData.Data;
                    }
                }

                if (_saleOrdeData.MemberInfo != null)
                {
                    // The amount actually paid becomes the member's consume amount, both on
                    // MemberInfo and in a new CurrentConsumeInfoData.
                    _saleOrdeData.MemberInfo.ConsumeAmount = checkOutSumRequest.num_payrealamount;
                    ConsumeInfoData consumeInfo = new ConsumeInfoData();
                    consumeInfo.ConsumeAmount = checkOutSumRequest.num_payrealamount;
                    _saleOrdeData.MemberInfo.CurrentConsumeInfoData = consumeInfo;
                }

                // Applies the promotion chosen online when ProId is positive and the order has
                // lines.
                CalculateEffectPromotiont(_saleOrdeData,checkOutSumRequest.ProId);

                //支付流水转换
                RabbitQMClient.SQLResult<List<PayItemData>> dd = ConvertToPayItemData(checkOutSumRequest);
                if (!string.IsNullOrEmpty(dd.ErrMessage))
                {
                    result.ErrMessage = dd.ErrMessage;
                    return result;
                }
                // New pay lines are appended to existing ones, or become the list when there are
                // none. Any pay line at all sets FirstPay.
                if (_saleOrdeData.PayList != null && _saleOrdeData.PayList.Count() > 0)
                {
                    _saleOrdeData.PayList.AddRange(dd.Data);
                }
                else
                {
                    _saleOrdeData.PayList = dd.Data;
                }
                if (_saleOrdeData.PayList != null && _saleOrdeData.PayList.Count > 0)
                {
                    _saleOrdeData.PayState = OrderPayState.FirstPay;
                }

                OtherSettingProxy otherSettingProxy = new OtherSettingProxy("NULL");

                // The order counts as fully paid when SaleAmount does not exceed PayAmount.
                // Example: sale 88.00 with pay 88.00 keeps flag true; pay 80.00 sets it false.
                if (_saleOrdeData.SaleAmount > _saleOrdeData.PayAmount)
                {
                    flag = false;
                }
                
                //结账完成完成的第二种类型订单，自动结账[参数为1时]
                if (otherSettingProxy.GetWct3AutoAccount() && flag)
                {
                    // Auto checkout needs the GetWct3AutoAccount setting and full payment. In both
                    // branches kind "1" skips kitchen printing.
                    if (checkOutSumRequest.kind != "1") //结账成功，根据参数看是否确认下单。
                        PrintOrder(_saleOrdeData, _saleOrdeData.ItemList);

                    // The sale receipt prints on a background task using the order object. Errors
                    // whose text contains "未开启" are not logged.
                    Task.Factory.StartNew(() =>
                    {
                        //打印销售小票
                        PrintTemplate printTemplate = new PrintTemplate();
                        SQLResult<string> sd = printTemplate.SaleReceipt(_saleOrdeData, _saleOrdeData.ItemList, "结账单");
                        if (!string.IsNullOrEmpty(sd.ErrMessage) && !sd.ErrMessage.Contains("未开启"))
                        {
                            GLog.Instance.WriteLog($"小票打印失败：{sd.ErrMessage}", GLogEnum.Wct3TrainData);
                        }
                    });

                    //保存到离线表
                    var o2 = CommitOrder(_saleOrdeData);
                    // CommitOrder submits the order, stores it offline and deletes the local copy.
                    // Its error ends the request before the notice is queued.
                    result.ErrMessage = o2.ErrMessage;
                    if (!string.IsNullOrEmpty(o2.ErrMessage))
                    {
                        result.ErrMessage = o2.ErrMessage;
                        return result;
                    }

                    //结账完成，提醒桌号
                    m_completeEventParam = new CheckOutSumParam()
                    {
                        NoticeMsg = $"订单[{_billno ?? ""}]已线上付款并自动结账！",
                        VoiceMsg = $"扫码点餐已线上付款{_saleOrdeData.PayAmount.ToString()}元并自动结账"
                    };
                }
                else//常规结账
                {
                    // Without auto checkout the order is only saved with its payments and Print
                    // state, and the notice asks staff to confirm checkout.
                    SQLResult<SaleOrderData> o2 = m_saleorderproxy.Save(_saleOrdeData);
                    result.ErrMessage = o2.ErrMessage;
                    if (!string.IsNullOrEmpty(o2.ErrMessage))
                    {
                        result.ErrMessage = o2.ErrMessage;
                        return result;
                    }
                    if (checkOutSumRequest.kind != "1")//结账成功，根据参数看是否确认下单。
                        PrintOrder(_saleOrdeData, _saleOrdeData.ItemList);

                    //结账完成，提醒桌号
                    m_completeEventParam = new CheckOutSumParam()
                    {
                        NoticeMsg = $"订单[{_billno ?? ""}]已线上付款,请确认结账！",
                        VoiceMsg = $"扫码点餐已线上付款{_saleOrdeData.PayAmount.ToString()}元请确认结账"
                    };
                }

                // Data returns the take-number from the request, now stored on the order.
                result.Data = _saleOrdeData.TakeNo;
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }
            finally
            {
                UnLocked(cardNo);
            }

            return result;
        }

        /// <summary>
        /// 只要确认下单都不保存数据
        /// </summary>
        /// <param name="tableno"></param>
        /// <returns></returns>
        private RpcResult<object> SaveUnReceiveOrder(string tableno)
        {
            // Asks the remote service whether the table has a cached confirmed order and sets the
            // WCT state of every local desk row with that name to match.
            var result = new RpcResult<object>();
            try
            {
                var resp = GetTableByCardNo(tableno);
                if (resp == null || resp.Count == 0)
                {
                    result.ErrMessage = $"没有找到桌位[{tableno}]的信息";
                    return result;
                }

                //有在自身门店，保存桌台号到表，定时通知餐厅该台有未接收订单

                string baseUrl = SysConfig.WctbaseUrl;
                long tenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                long branchId = SysEnvironment.LoginData.OperatorData.BranchId;

                APIResult apiResult = m_pbwebbrowserproxy.GetCacheConfimOrder(baseUrl, tenantId, branchId, tableno);

                // Fails only when the service sent a message and no data; a message that comes
                // with data is ignored.
                if (!string.IsNullOrEmpty(apiResult.Msg) && apiResult.Data == null)
                {
                    result.ErrMessage = apiResult.Msg;
                    return result;
                }

                // Data present means the table has a waiting order (Yes); no data means Free.
                DeskWctState newState = DeskWctState.Free;
                if (apiResult.Data != null)
                {
                    newState = DeskWctState.Yes;
                }
                else
                {
                    newState = DeskWctState.Free;
                }
                var o8 = m_deskproxy.UpdataWctState(resp, newState);
                if (!string.IsNullOrEmpty(o8.ErrMessage))
                {
                    result.ErrMessage = $"更新桌位[{tableno}]微餐厅状态[{DeskWctState.Yes.ToString()}]出错:{o8.ErrMessage}";
                    return result;
                }

                // The shared cache flag is raised after the state update succeeds.
                LocalDALCacheData.Instance.IsReceivedDeskOrder = true;


            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 打印订单数据
        /// </summary>
        /// <param name="saleOrderData">订单数据</param>
        /// <param name="saleItemDatas">待打印数据</param>
        private void PrintOrder(SaleOrderData saleOrderData, List<SaleItemData> saleItemDatas)
        {
            //厨打出票方式变更，对微餐厅订单不做任何情况的特殊要求
            try
            {
                // Kitchen printing runs synchronously; its exceptions are only logged so the
                // caller's result is unaffected.
                KitchenPrintProxy kitchenPrintProxy = new KitchenPrintProxy();
                kitchenPrintProxy.KitPrint(saleOrderData, saleItemDatas);
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog($"厨打失败：{ex}", GLogEnum.Wct3TrainData);
            }

            // The total receipt and the label print run on separate background tasks, with no
            // ordering between them and the kitchen print.
            Task.Factory.StartNew(() =>
            {
                //打印点菜小票总单
                PrintTemplate printTemplate = new PrintTemplate();
                SQLResult<string> sd = printTemplate.TotalReceipt(saleOrderData, saleItemDatas, true);
                if (!string.IsNullOrEmpty(sd.ErrMessage) && !sd.ErrMessage.Contains("未开启"))
                {
                    GLog.Instance.WriteLog($"小票总单打印失败：{sd.ErrMessage}", GLogEnum.Wct3TrainData);
                }
            });

            Task.Factory.StartNew(() =>
            {
                try
                {
                    //打印标签
                    PrintTemplate printTemplate = new PrintTemplate();
                    printTemplate.PrintLabel(saleOrderData, saleItemDatas);
                }
                catch (Exception ex)
                {
                    GLog.Instance.WriteLog($"标签打印失败：{ex}", GLogEnum.Wct3TrainData);
                }
            });


            // Runs without waiting for the background print tasks and moves Pack lines of the
            // order to Printed.
            UpdateProgressState(saleOrderData);

        }

        /// <summary>
        /// 获取订单状态
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private RpcResult<object> GetOrderState(BaseRpcRequest data)
        {
            var result = new RpcResult<object>();
            // Request is the reply for early failures such as an empty bill number or a lookup
            // error.
            result.Data = BillState.Request;
            try
            {
                GetOrderStateRequest getOrderStateRequest = JsonConvert.DeserializeObject<GetOrderStateRequest>(data.QueryData.ToString());
                string _billno = getOrderStateRequest.billno;

                if (string.IsNullOrEmpty(_billno))
                {
                    result.ErrMessage = "传入订单号不能为空！";
                    return result;
                }

                //本地DAL查询
                SQLResult<SaleOrderData> o = m_saleorderproxy.SelectByOrderNo(_billno);
                if (!string.IsNullOrEmpty(o.ErrMessage))
                {
                    result.ErrMessage = o.ErrMessage;
                    return result;
                }

                var saleOrderData = o.Data;
                if (saleOrderData != null)
                {
                    // Local order states: Create when the order is still Cache, Print once it has
                    // moved past Cache, and UnPack when any line is Printed; the Printed test is
                    // applied last and wins.
                    result.Data = BillState.Create;//0

                    if (saleOrderData.State != OrderState.Cache)
                    {
                        result.Data = BillState.Print;//1
                    }

                    if (saleOrderData.ItemList != null)
                    {
                        if (saleOrderData.ItemList.Find(f => f.ProgressState == SaleItemProgressStatus.Printed) != null)
                        {
                            result.Data = BillState.UnPack;//2
                        }
                    }

                    return result;
                }

                // Without a local order the offline store is searched next. Any line there with
                // ReturnQuantity above 0 turns UnReceivePay into CheckOutPrint.
                SQLResult<OfflineOrderData> e = m_offlineorderproxy.SelectByOrderNo(_billno);
                if (!string.IsNullOrEmpty(e.ErrMessage))
                {
                    result.ErrMessage = e.ErrMessage;
                    return result;
                }
                var offlineOrderData = e.Data;
                if (offlineOrderData != null)
                {
                    result.Data = BillState.UnReceivePay;//4

                    if (offlineOrderData.ItemList != null)
                    {
                        if (offlineOrderData.ItemList.Find(f => f.ReturnQuantity > 0) != null)
                        {
                            result.Data = BillState.CheckOutPrint;//5
                        }
                    }

                    return result;
                }

                // Found in neither store; the message names tenant, branch and bill number from
                // the request.
                result.ErrMessage = $"商户[{getOrderStateRequest.tenantid}]门店[{getOrderStateRequest.branchid}]未找到订单[{getOrderStateRequest.billno}]";
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 结账完成消费小票使用
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private RpcResult<object> CheckOutTicket(BaseRpcRequest data)
        {
            var result = new RpcResult<object>();
            result.Data = BillState.Request;
            try
            {
                CheckOutTicketRequest checkOutTicketRequest = JsonConvert.DeserializeObject<CheckOutTicketRequest>(data.QueryData.ToString());
                string payno = checkOutTicketRequest.payno;
                decimal couponamt = checkOutTicketRequest.couponamt;
                string membercouponId = checkOutTicketRequest.membercouponId;
                string ticketno = checkOutTicketRequest.ticketno;
                string branchid = checkOutTicketRequest.branchid.ToString();

                if (string.IsNullOrEmpty(payno))
                {
                    result.ErrMessage = "传入订单号不能为空！";
                    return result;
                }

                //扣减本地消费卷数量
                SQLResult<SaleOrderData> o = m_saleorderproxy.SelectByOrderNo(payno, true);
                if (!string.IsNullOrEmpty(o.ErrMessage))
                {
                    result.ErrMessage = o.ErrMessage;
                    return result;
                }

                SaleOrderData saleOrderData = o.Data;
                // The pay mode with code "COU" is looked up for this tenant; GetPayMode returns
                // null when that query reports an error.
                PayModeData _payMode = GetPayMode("COU");
                // Adds one coupon pay line for the whole coupon amount; the member fields on it
                // are filled only when the order has a member.
                CreatePayItem(saleOrderData, _payMode, couponamt, membercouponId, ticketno, branchid);

                SQLResult<SaleOrderData> o2 = m_saleorderproxy.Save(saleOrderData);
                if (!string.IsNullOrEmpty(o2.ErrMessage))
                {
                    result.ErrMessage = o2.ErrMessage;
                    return result;
                }

            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 点心类菜品离线完成消费券使用
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private RpcResult<object> CheckOutDishFavTicket(BaseRpcRequest data)
        {
            var result = new RpcResult<object>();
            result.Data = BillState.Request;
            try
            {
                BaseApiRequest baseApiRequest = JsonConvert.DeserializeObject<BaseApiRequest>(data.QueryData.ToString());
                List<CheckOutDishFavTicket> checkOutTicketRequestList =
                    JsonConvert.DeserializeObject<List<CheckOutDishFavTicket>>(baseApiRequest.mlist ?? "");

                // Only the first entry's payno chooses the order; every entry in the list is
                // applied to that order.
                string payno = checkOutTicketRequestList[0].payno;

                if (string.IsNullOrEmpty(payno))
                {
                    result.ErrMessage = "传入订单号不能为空！";
                    return result;
                }

                //扣减本地消费卷数量
                SQLResult<SaleOrderData> o = m_saleorderproxy.SelectByOrderNo(payno);
                if (!string.IsNullOrEmpty(o.ErrMessage))
                {
                    result.ErrMessage = o.ErrMessage;
                    return result;
                }

                SaleOrderData saleOrderData = o.Data;

                foreach (CheckOutDishFavTicket item in checkOutTicketRequestList)
                {
                    // The matching line needs the same ItemId and SpecId and a CouponNo containing
                    // the ticket number as a substring. OrderDishDishFav fills CouponNo as
                    // space-separated numbers.
                    SaleItemData couponItem = saleOrderData.ItemList.Find(f =>
                    f.ItemId == item.itemId
                    && f.SpecId == item.SpecId
                    && f.CouponNo != null
                    && f.CouponNo.Contains(item.ch_dishfavno));
                    if (couponItem == null)
                    {
                        result.ErrMessage = string.Format("没有找到优惠券[{0}]对应的菜品", item.ch_dishfavno);
                        return result;
                    }
                    // The pay amount is the line's SalePrice, a unit price, and is not multiplied
                    // by quantity.
                    decimal couponamt = couponItem.SalePrice;

                    string membercouponId = item.membercouponId;
                    string ticketno = item.ch_dishfavno;
                    string branchid = baseApiRequest.branchid.ToString();

                    PayModeData _payMode = GetPayMode("COU");
                    CreatePayItem(saleOrderData, _payMode, couponamt, membercouponId, ticketno, branchid);
                }

                SQLResult<SaleOrderData> o2 = m_saleorderproxy.Save(saleOrderData);
                if (!string.IsNullOrEmpty(o2.ErrMessage))
                {
                    result.ErrMessage = o2.ErrMessage;
                    return result;
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }
        /// <summary>
        /// 点心类菜品离线点心券对应菜品
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private RpcResult<object> OrderDishDishFav(BaseRpcRequest data)
        {
            var result = new RpcResult<object>();
            result.Data = BillState.Request;
            try
            {
                BaseApiRequest baseApiRequest = JsonConvert.DeserializeObject<BaseApiRequest>(data.QueryData.ToString());
                List<OrderDishDishFav> Request =
                    JsonConvert.DeserializeObject<List<OrderDishDishFav>>(baseApiRequest.mlist ?? "");

                string billno = Request[0].billno;

                if (string.IsNullOrEmpty(billno))
                {
                    result.ErrMessage = "传入订单号不能为空！";
                    return result;
                }

                //扣减本地消费卷数量
                SQLResult<SaleOrderData> o = m_saleorderproxy.SelectByOrderNo(billno, false);
                if (!string.IsNullOrEmpty(o.ErrMessage))
                {
                    result.ErrMessage = o.ErrMessage;
                    return result;
                }

                SaleOrderData saleOrderData = o.Data;
                // Every line's CouponNo is cleared first, so this request fully replaces earlier
                // ticket assignments.
                saleOrderData.ItemList.ForEach(f =>
                {
                    f.CouponNo = "";
                });

                foreach (OrderDishDishFav item in Request)
                {

                    // int_id is taken as a 1-based index into ItemList, matching the numbering
                    // given to top-level lines in the detail replies. An index outside the list
                    // throws, and the catch reports it.
                    SaleItemData saleItemData = saleOrderData.ItemList[item.int_id - 1];
                    if (saleItemData != null)
                    {
                        // Numbers are appended with a leading space: "" becomes " T01", then " T01
                        // T02" when a second ticket names the same line.
                        saleItemData.CouponNo = saleItemData.CouponNo + " " + item.ch_dishfavno;
                    }
                }

                SQLResult<SaleOrderData> o2 = m_saleorderproxy.Save(saleOrderData);
                if (!string.IsNullOrEmpty(o2.ErrMessage))
                {
                    result.ErrMessage = o2.ErrMessage;
                    return result;
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }
        /// <summary>
        /// 获取微餐厅门店的的带适用范围的促销列表
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private RpcResult<object> GetPromotionItemList(BaseRpcRequest data)
        {
            var result = new RpcResult<object>();
            result.Data = null;
            try
            {
                GetPromotionItemListRequest getPromotionItemListRequest = JsonConvert.DeserializeObject<GetPromotionItemListRequest>(data.QueryData.ToString());
                string billno = getPromotionItemListRequest.BillNo;
                string branchid = getPromotionItemListRequest.branchid.ToString();
                if (string.IsNullOrEmpty(billno))
                {
                    result.ErrMessage = "传入订单号不能为空！";
                    return result;
                }

                SQLResult<SaleOrderData> o = m_saleorderproxy.SelectByOrderNo(billno, true);
                if (!string.IsNullOrEmpty(o.ErrMessage))
                {
                    result.ErrMessage = o.ErrMessage;
                    return result;
                }

                // Gets the promotions that apply to the current order contents.
                SQLResult<List<RegularData>> ssrf = CalculateFace.GetEffectPromotionList(o.Data);
                if (!string.IsNullOrEmpty(ssrf.ErrMessage))
                {
                    result.ErrMessage = ssrf.ErrMessage;
                    return result;
                }

                // Each promotion's ReductionAmount is the negated AddPrice as a double; for
                // example AddPrice -5.00 gives 5.0. A null list or a conversion error yields JSON
                // null.
                List<WctPromotion> wctPromotions = DeConvertToWctPromotion(ssrf.Data);
                result.Data = JsonConvert.SerializeObject(wctPromotions);
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }
        #region Method
        #region 上锁
        /// <summary>
        /// 上锁
        /// </summary>
        /// <param name="pretableLockType">上锁前预警状态[用于前台提示]</param>
        /// <param name="tableLockType">上锁状态[用于前台提示]</param>
        /// <param name="_deskName">桌台名称</param>
        /// <param name="lockReason">锁台原因[用于前台提示]</param>
        /// <returns>上锁结果</returns>
        public RpcResult<bool> Locked(TableLockType pretableLockType, TableLockType tableLockType
            , string _deskName, string lockReason, string sxid = null)
        {
            var result = new RpcResult<bool>();
            result.Data = true;
            // Returns success without locking when the desk name is empty or IsWctLocked is "0". A
            // missing setting counts as "1", which means locking is on.
            if (string.IsNullOrEmpty(_deskName) || ((EasyConfigCy.Instance.Config?.wct3Config?.IsWctLocked ?? "1") == "0"))
            {
                return result;
            }
            try
            {
                // Reads any existing lock on the desk for the same session before writing a new
                // one.
                SQLResult<LockedData> o15 = m_tableLockProxy.GetLocked(_deskName, pretableLockType, lockTag: false, sxid);
                if (!string.IsNullOrEmpty(o15.ErrMessage))
                {
                    result.ErrMessage = o15.ErrMessage;
                    result.Data = false;
                    return result;
                }

                // A non-null Tag signals an existing lock. It is accepted only when the holder's
                // OperCode equals this sxid, so a session can lock again over its own lock;
                // otherwise the Tag text becomes the error.
                if (o15.Tag != null)
                {
                    if (string.IsNullOrEmpty(o15.Data?.OperCode) || !o15.Data.OperCode.Equals(sxid))
                    {
                        result.ErrMessage = o15.Tag.ToString();
                        result.Data = false;
                        return result;
                    }
                }

                SQLResult<bool> o16 = m_tableLockProxy.Locked(pretableLockType, tableLockType, _deskName, lockReason, lockTag: false, sxid);

                if (!string.IsNullOrEmpty(o16.ErrMessage))
                {
                    result.ErrMessage = o16.ErrMessage;
                    result.Data = false;
                    return result;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and treated as success, so a failing lock store does not
                // stop ordering.
                GLog.Instance.WriteLog("微餐厅锁异常：" + ex.Message, GLogEnum.Wct3TrainData);
                result.Data = true;
            }
            return result;
        }

        #endregion

        #region 解锁
        /// <summary>
        /// 解锁
        /// </summary>
        /// <param name="_deskName"></param>
        /// <returns></returns>
        public RpcResult<bool> UnLocked(string _deskName = "")
        {
            var result = new RpcResult<bool>();
            result.Data = true;
            // An empty name is a successful no-op; ConfirmSave's finally block relies on this
            // after clearing cardNo.
            if (string.IsNullOrEmpty(_deskName))
            {
                return result;
            }

            // Releases the WCT lock by desk name alone, without checking which session holds it.
            SQLResult<bool> o17 = m_tableLockProxy.UnlockedWct(_deskName);
            if (!string.IsNullOrEmpty(o17.ErrMessage))
            {
                result.ErrMessage = o17.ErrMessage;
                result.Data = false;
                return result;
            }

            return result;
        }

        #endregion

        #region 订单锁定整体
        /// <summary>
        ///锁定整体
        /// </summary>
        /// <param name="tableLockType">上锁状态[用于前台提示]</param>
        /// <param name="mark">mark</param>
        /// <param name="lockReason">锁台原因[用于前台提示]</param>
        /// <returns>上锁结果</returns>
        public RpcResult<bool> OrderLocked(TableLockType tableLockType
            , string mark, string lockReason, string user)
        {
            // Locks a mark in the main lock store under type Wct. Any existing lock fails, with no
            // same-session exception as in Locked, and exceptions count as success.
            var result = new RpcResult<bool>();
            result.Data = true;
            if (string.IsNullOrEmpty(mark))
            {
                return result;
            }
            try
            {
                SQLResult<POS.SmartPos.LocalMode.SQLiteLockedData> o15 = m_mainLockProxy.GetLocked(MainLockType.Wct, mark, user, false);
                if (!string.IsNullOrEmpty(o15.ErrMessage))
                {
                    result.ErrMessage = o15.ErrMessage;
                    result.Data = false;
                    return result;
                }

                if (o15.Tag != null)
                {
                    result.ErrMessage = o15.Tag.ToString();
                    result.Data = false;
                    return result;
                }

                SQLResult<bool> o16 = m_mainLockProxy.Locked(MainLockType.Wct, mark, tableLockType, lockReason, user, false);

                if (!string.IsNullOrEmpty(o16.ErrMessage))
                {
                    result.ErrMessage = o16.ErrMessage;
                    result.Data = false;
                    return result;
                }

            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("微餐厅锁异常：" + ex.Message, GLogEnum.Wct3TrainData);
                result.Data = true;
            }
            return result;
        }

        #endregion

        #region ConvertToSaleOrderData

        /// <summary>
        /// 转换数据
        /// </summary>
        /// <param name="billno"></param>
        /// <param name="deskData"></param>
        /// <param name="_deskList"></param>
        /// <param name="listDish"></param>
        /// <param name="listMemo"></param>
        /// <param name="consumerCount"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public SaleOrderData ConvertToSaleOrderData(string billno, DeskData deskData, List<DeskData> _deskList,
            List<selrofen_u_tmp_orderdish> listDish, List<selrofen_u_orderdish_memo> listMemo, int consumerCount,
            string operId = "")
        {
            // Builds a SaleOrderData from remote dish and memo lines. Tenant and branch come from
            // the logged-in operator, the desk from the arguments, and lines from
            // ConvertToSaleItemData. Any exception is rethrown with a prefix.
            SaleOrderData saleOrderData = new SaleOrderData();
            try
            {
                saleOrderData.OrderNo = billno; //收银单号

                saleOrderData.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                saleOrderData.TenantCode = SysEnvironment.LoginData.OperatorData.TenantCode;
                saleOrderData.TenantName = SysEnvironment.LoginData.OperatorData.TenantName;
                saleOrderData.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
                saleOrderData.BranchCode = SysEnvironment.LoginData.OperatorData.BranchCode;

                saleOrderData.CardNo = deskData.DeskName; //桌号				

                saleOrderData.AreaName = deskData.AreaName; //区域名称

                // 100 means no order-level discount.
                saleOrderData.DiscountRate = 100M;
                saleOrderData.DiscountType = DiscountType.Null; //折扣方式
                saleOrderData.ConsumerCount = consumerCount; //消费人数


                saleOrderData.SaleType = OrderType.Domestic; //单据类型 


                saleOrderData.FromType = OrderFromType.OnlineService;
                // Orders start as Print and UnPay; RequestOfflineDataV2 changes the state to Cache
                // afterwards.
                saleOrderData.State = OrderState.Print;
                saleOrderData.PayState = OrderPayState.UnPay;

                saleOrderData.DeskList = new List<DeskData>();
                // Every non-null desk row is attached and flagged IsMaster "1", changing the
                // passed objects. When several rows have an AreaName, the last one wins.
                foreach (var _deskData in _deskList)
                {
                    if (_deskData != null && !string.IsNullOrEmpty(_deskData.ToString()))
                    {
                        if (!string.IsNullOrEmpty(_deskData.AreaName))
                        {
                            saleOrderData.AreaName = _deskData.AreaName;
                        }
                        _deskData.IsMaster = "1";
                        saleOrderData.DeskList.Add(_deskData);
                    }
                }

                saleOrderData.OperatorData = SysEnvironment.LoginData.OperatorData; //操作员

                saleOrderData.Memo = "";
                if (listDish != null && listDish.Count > 0)
                {
                    // The order memo comes from the memo entry whose id is 0; dish memos use the
                    // dish's own id.
                    selrofen_u_orderdish_memo u_orderdish_Memo = listMemo.Find(f => f.id == 0);
                    if (u_orderdish_Memo != null)
                    {
                        saleOrderData.Memo = u_orderdish_Memo.print_memo;
                    }
                }
                saleOrderData.CustomerInfo = null;



                // BillDate is the earliest operdate across all dish lines.
                saleOrderData.BillDate = listDish.Select(f => f.operdate).Min().ToString("yyyy-MM-dd HH:mm:ss");
                saleOrderData.TimeSegment = SysEnvironment.WorkTimeSegment;
                saleOrderData.EndBillDate = SysEnvironment.WorkTime;
                saleOrderData.UpdateTime = SysEnvironment.WorkTime;

                saleOrderData.SourceBillNo = ""; //原单号 
                saleOrderData.ReturnReason = ""; //退货原因 
                saleOrderData.ItemList = ConvertToSaleItemData(listDish, listMemo);
                saleOrderData.IsPackage = false;

                saleOrderData.SaleAmount = 0;

                // The first total counts line amount plus attach, child attach and child add-on
                // amounts. AddPremium recounts it the same way after promotions.
                foreach (SaleItemData saleItemData in saleOrderData.ItemList)
                {
                    saleOrderData.SaleAmount = saleOrderData.SaleAmount + saleItemData.SaleRealAmount
                    + saleItemData.AttachAmount + saleItemData.ChildAttachAmount + saleItemData.ChildddPriceAmount;
                }

            }
            catch (Exception ex)
            {
                throw new Exception("微餐厅下单转换数据:" + ex.Message);
            }

            return saleOrderData;
        }

        /// <summary>
        /// 转换订单菜品数据
        /// </summary>
        /// <param name="listDish"></param>
        /// <param name="listMemo"></param>
        /// <returns></returns>
        public List<SaleItemData> ConvertToSaleItemData(List<selrofen_u_tmp_orderdish> listDish,
            List<selrofen_u_orderdish_memo> listMemo)
        {
            List<SaleItemData> saleItemDataList = new List<SaleItemData>();
            try
            {
                // Sorted by id so each set-meal parent is normally met before its children.
                List<selrofen_u_tmp_orderdish> dishList = listDish.OrderBy(f => f.id).ToList();

                SaleItemData pSaleItemData = null;

                foreach (selrofen_u_tmp_orderdish _dish in dishList)
                {
                    SaleItemData saleItemData = new SaleItemData();

                    //记录套餐父节点，以便后续子菜到父节点内寻找
                    if (_dish.suitflag == "P")
                    {
                        // "P" marks a set-meal parent; it is remembered so the following "Y"
                        // children can attach to it.
                        pSaleItemData = saleItemData;
                    }

                    // A dish's memos are those with the same bill number, table number and id.
                    List<selrofen_u_orderdish_memo> _listMemo = listMemo.FindAll(f => f.billno == _dish.billno && f.tableno == _dish.tableno && f.id == _dish.id);


                    RabbitQMClient.SQLResult<SaleItemData> dd = ConvertToSaleItemDataDetail(saleItemData, _dish, _listMemo);

                    // Conversion errors are only logged, and the line is still added with whatever
                    // fields were set.
                    if (!string.IsNullOrEmpty(dd.ErrMessage))
                    {
                        GLog.Instance.WriteLog(dd.ErrMessage, GLogEnum.Wct3TrainData);
                    }

                    //套餐菜品逻辑
                    if (_dish.suitflag == "Y")
                    {
                        // A child attaches to the remembered parent when its ItemId equals suitno.
                        // Otherwise it attaches to the last top-level line of the same bill with
                        // that ItemId; a child with no such line is skipped.
                        if (pSaleItemData == null || pSaleItemData.ItemId.ToString() != _dish.suitno)
                        {
                            //没有父节点时从记录的已保存对象中取出
                            pSaleItemData = saleItemDataList.FindLast(f => f.OrderNo == _dish.billno && f.ItemId.ToString() == _dish.suitno);

                            if (pSaleItemData == null)
                            {
                                continue;
                            }
                        }

                        if (pSaleItemData.ChildItems == null)
                        {
                            pSaleItemData.ChildItems = new List<SaleItemData>();
                        }

                        //父节点ParentNo赋值，执行优惠计算后根据父子节点一起计算，非父子节点为单品优惠。
                        saleItemData.ParentNo = pSaleItemData.RowNo;
                        // Children carry no price of their own; their extra charge moves to the
                        // parent below.
                        saleItemData.OriginalPrice = 0;
                        saleItemData.SalePrice = 0;
                        if (saleItemData.ItemData != null && saleItemData.ItemData.PriceData != null)
                        {
                            saleItemData.ItemData.PriceData.RetailPrice = 0;
                        }

                        if (_dish.amt_add > 0)
                        {
                            //份价
                            decimal unitAmount = _dish.amt_add;

                            //额外收费计算方式：附属
                            if (unitAmount >= saleItemData.AttachAmount && saleItemData.AttachAmount > 0)
                            {
                                unitAmount -= saleItemData.AttachAmount;
                            }

                            pSaleItemData.OriginalPrice += unitAmount;

                            pSaleItemData.SalePrice += unitAmount;

                            pSaleItemData.VipPrice += unitAmount;
                            pSaleItemData.ItemVipPrice += unitAmount;

                            pSaleItemData.PackageAddPrice += unitAmount;
                            if (pSaleItemData.ItemData != null)
                            {
                                pSaleItemData.ItemData.VipPrice += unitAmount;
                                if (pSaleItemData.ItemData.PriceData != null)
                                {
                                    pSaleItemData.ItemData.PriceData.RetailPrice += unitAmount;
                                }
                            }

                            // The parent's rate is recomputed from the new prices. Example:
                            // original 30, sale 27, plus 4 gives 31/34*100, about 91.18.
                            pSaleItemData.DiscountRate = pSaleItemData.SalePrice / pSaleItemData.OriginalPrice * 100;
                        }

                        // Children live only in the parent's ChildItems and are not in the
                        // returned top-level list.
                        pSaleItemData.ChildItems.Add(saleItemData);
                    }
                    else
                    {
                        //非套餐菜品
                        saleItemDataList.Add(saleItemData);
                    }

                }

            }
            catch (Exception ex)
            {
                throw new Exception("下单转换微餐厅订单为本地订单异常:" + ex.Message);
            }

            return saleItemDataList;
        }

        /// <summary>
        /// 转换订单详细数据
        /// </summary>
        /// <param name="saleItemData"></param>
        /// <param name="dish"></param>
        /// <param name="listMemo"></param>
        public RabbitQMClient.SQLResult<SaleItemData> ConvertToSaleItemDataDetail(SaleItemData saleItemData, selrofen_u_tmp_orderdish dish, List<selrofen_u_orderdish_memo> listMemo)
        {

            var result = new RabbitQMClient.SQLResult<SaleItemData>();
            try
            {
                long itemId = 0;
                // dishno is parsed as the local item id; a non-numeric value leaves 0.
                long.TryParse(dish.dishno, out itemId);

                // An item not found locally gets a new ItemData priced at the dish price, with
                // printer and label set to "1".
                ItemData itemData = m_itemproxy.SelectItemData(itemId);
                if (itemData == null)
                {
                    itemData = new ItemData();
                    itemData.VipPrice = dish.price;
                    saleItemData.PrinterNo = "1";
                    saleItemData.LabelPrint = "1";
                }
                saleItemData.ItemData = itemData;

                saleItemData.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                saleItemData.TenantCode = SysEnvironment.LoginData.OperatorData.TenantCode;
                saleItemData.TenantName = SysEnvironment.LoginData.OperatorData.TenantName;
                saleItemData.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
                saleItemData.BranchCode = SysEnvironment.LoginData.OperatorData.BranchCode;
                saleItemData.OrderNo = dish.billno;
                saleItemData.FromType = OrderFromType.OnlineService;
                saleItemData.OperCode = SysEnvironment.LoginData.OperatorData.UserCode;
                saleItemData.UpdateTime = SysEnvironment.WorkTime;
                if (string.IsNullOrEmpty(saleItemData.CreateTime))
                {
                    saleItemData.CreateTime = SysEnvironment.WorkTime;
                }
                // Remote ids become RowNo and ServerRowNo, and a parent's RowNo becomes its
                // children's ParentNo.
                saleItemData.RowNo = dish.id;
                saleItemData.ServerRowNo = dish.id;
                saleItemData.SaleQuantity = dish.num;
                saleItemData.DiscountType = DiscountType.Null;
                saleItemData.Memo = "";
                saleItemData.ActionType = SeleItemActionType.Normal;
                saleItemData.VipPrice = dish.price;
                saleItemData.ItemVipPrice = dish.price;

                //口味、加料
                RabbitQMClient.SQLResult<List<AttachPropertyItemData>> attachResult = ConvertToAttachProperty(itemData.ItemId, dish.num, listMemo);
                if (!string.IsNullOrEmpty(attachResult.ErrMessage))
                {
                    result.ErrMessage = attachResult.ErrMessage;
                    return result;
                }
                if (attachResult.Data != null)
                {
                    saleItemData.AttachPropertyItemList.AddRange(attachResult.Data);
                }

                //规格
                CalculateSpecPrice(saleItemData, dish);

                // With a positive original price the rate is price/price_org*100, for example
                // 18/20*100 = 90. Otherwise the remote discount value is used as sent.
                if (dish.price_org > 0)
                {
                    saleItemData.DiscountRate = dish.price / dish.price_org * 100;
                }
                else
                {
                    saleItemData.DiscountRate = (decimal)dish.discount;
                }
                saleItemData.TPPaidMeg = "";

                itemData.ItemId = itemId;
                if (string.IsNullOrEmpty(saleItemData.ItemData.ItemCode))
                {
                    saleItemData.ItemData.ItemCode = "-1";
                }
                // An item id of -1 also forces category and code to -1.
                if (saleItemData.ItemData.ItemId == -1)
                {
                    saleItemData.ItemData.CategoryId = -1;

                    saleItemData.ItemData.ItemCode = "-1";

                }
                //改为特殊菜品不取菜品保存价格
                if (saleItemData.ItemData.PriceData == null || dish.price_org > 0)
                {
                    // Retail price is rebuilt when missing or when an original price is given: the
                    // original price less the spec's original price.
                    ItemPriceData itemPriceData = new ItemPriceData();
                    itemPriceData.RetailPrice = dish.price_org - saleItemData.OriginalSpecPrice;
                    saleItemData.ItemData.PriceData = itemPriceData;
                }

                // Example: price_org 25 with OriginalSpecPrice 5 gives OriginalPrice 20.
                saleItemData.OriginalPrice = dish.price_org - saleItemData.OriginalSpecPrice;

                if (saleItemData.ItemData.PrintOptionData == null)
                {
                    saleItemData.ItemData.PrintOptionData = new ItemOptionPrintData();
                    saleItemData.ItemData.PrintOptionData.PrinterNo = "1";
                }

                //不是菜品的非菜菜品估计都不打标签
                if (saleItemData.ItemData.CategoryId == 0)
                {
                    // Items in category 0 never print labels.
                    saleItemData.ItemData.PrintOptionData.LabelPrintOpened = "N";
                }

                // For a locally found item this replaces the dish price set above with the item's
                // stored VipPrice.
                saleItemData.VipPrice = saleItemData.ItemData.VipPrice;

                saleItemData.DiscountReason = DiscountReason.Null;
                saleItemData.DiscountType = DiscountType.Update;

                // Pack marks the line as not yet printed; UpdateProgressState later moves it to
                // Printed.
                saleItemData.ProgressState = SaleItemProgressStatus.Pack;

                // Sale price excludes the spec part, mirroring OriginalPrice.
                saleItemData.SalePrice = dish.price - saleItemData.SpecPrice;

                saleItemData.PackageAddPrice = dish.amt_add;

            }
            catch (Exception ex)
            {
                result.Data = null;

                result.ErrMessage = "微餐厅转换订单异常:" + ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 附加价格的菜品属性
        /// </summary>
        /// <param name="_itemId"></param>
        /// <param name="listMemo"></param>
        /// <param name="_itemNum"></param>
        /// <returns></returns>
        private RabbitQMClient.SQLResult<List<AttachPropertyItemData>> ConvertToAttachProperty(long _itemId
            , decimal _itemNum, List<selrofen_u_orderdish_memo> listMemo)
        {
            var result = new RabbitQMClient.SQLResult<List<AttachPropertyItemData>>();
            try
            {
                // A dish without memos gets an empty list, not null.
                if (listMemo == null || listMemo.Count() == 0)
                {
                    result.Data = new List<AttachPropertyItemData>();
                    return result;
                }
                List<AttachPropertyItemData> copyAttributeList = new List<AttachPropertyItemData>();
                foreach (var memo in listMemo)
                {
                    AttachPropertyItemData attachPropertyItemData = new AttachPropertyItemData();
                    // A zero dish quantity is treated as 1 so the division below cannot fail.
                    if (_itemNum == 0)
                    {
                        _itemNum = 1;
                    }
                    // Memo quantities are totals for the line, so the per-dish quantity is num
                    // divided by the dish count. Example: 4 toppings on 2 dishes gives 2.
                    attachPropertyItemData.Quantity = memo.num / _itemNum;
                    attachPropertyItemData.Price = memo.price;
                    attachPropertyItemData.PropertyId = 0;
                    // qtyflag "Y" files the memo as condiments, anything else as taste.
                    if (memo.qtyflag == "Y")
                    {
                        attachPropertyItemData.PropertyCode = "condiments";
                    }
                    else
                    {
                        attachPropertyItemData.PropertyCode = "taste";
                    }
                    attachPropertyItemData.ItemId = _itemId;
                    attachPropertyItemData.PropertyItemId = memo.int_pm_id;
                    attachPropertyItemData.PropertyItemCode = memo.no;
                    attachPropertyItemData.PropertyItemName = memo.print_memo;
                    copyAttributeList.Add(attachPropertyItemData);
                }
                result.Data = copyAttributeList;
            }

            catch (Exception ex)
            {
                result.ErrMessage = string.Format("error from MobileProxy.ConvertToSaleFlowIngredientData():{0}", ex.Message);

            }

            return result;

        }

        /// <summary>
        /// 规格名称数据
        /// </summary>
        /// <param name="_ItemSpecName"></param>
        /// <param name="_Price"></param>
        /// <param name="vipPrice"></param>
        /// <returns></returns>
        private List<AttachPropertyItemData> ToItemSpecNameData(string _ItemSpecName, decimal _Price = 0m, decimal vipPrice = -9997M)
        {
            if (string.IsNullOrEmpty(_ItemSpecName))
            {
                return new List<AttachPropertyItemData>();
            }

            // Negative prices are raised to 0 before use.
            if (_Price < 0)
            {
                _Price = 0;

            }
            // -9997 is the default that means no VIP price was passed; it then equals the adjusted
            // price. Example: ToItemSpecNameData("L", -3) gives price 0 and VIP 0.
            if (vipPrice == -9997M)
            {
                vipPrice = _Price;
            }

            AttachPropertyItemData itemData_Spec = new AttachPropertyItemData();
            List<AttachPropertyItemData> list = new List<AttachPropertyItemData>();

            itemData_Spec.PropertyItemName = _ItemSpecName;
            itemData_Spec.Price = _Price;
            itemData_Spec.VipPrice = vipPrice;
            itemData_Spec.Quantity = 1;
            itemData_Spec.PropertyCode = "spec";

            list.Add(itemData_Spec);

            return list;
        }

        private void CalculateSpecPrice(SaleItemData saleItemData, selrofen_u_tmp_orderdish dish)
        {
            // The spec line's price is the dish's original price, and its VIP price is the dish
            // price unless the item's "spec" property has an entry with the same name, whose
            // VipPrice is used instead.
            decimal _specPrice = dish.price_org;
            decimal _vipPrice = dish.price;

            if (saleItemData.ItemData?.AttachPropertyList != null)
            {
                AttachPropertyData attachPropertyData = saleItemData.ItemData.AttachPropertyList
                    .Find(f => f.PropertyCode == "spec");
                if (attachPropertyData != null && attachPropertyData.Items != null)
                {
                    AttachPropertyItemData attachPropertyItemData
                        = attachPropertyData.Items.Find(f => f.PropertyItemName == dish.spec);
                    if (attachPropertyItemData != null)
                    {
                        _vipPrice = attachPropertyItemData.VipPrice;
                    }
                }
            }

            if (!string.IsNullOrEmpty(dish.spec))
            {
                // A set-meal child whose spec is "无" gets no spec line.
                if (dish.spec == "无" && dish.suitflag == "Y")
                {

                }
                else
                {
                    List<AttachPropertyItemData> itemDatas = ToItemSpecNameData(dish.spec, _specPrice, _vipPrice);

                    saleItemData.AttachPropertyItemList.AddRange(itemDatas);
                }
            }
        }

        #endregion

        #region 转化实体数据

        /// <summary>
        /// 支付转换
        /// </summary>
        /// <param name="checkOutSumRequest"></param>
        /// <returns></returns>
        public RabbitQMClient.SQLResult<List<PayItemData>> ConvertToPayItemData(CheckOutSumRequest checkOutSumRequest)
        {
            RabbitQMClient.SQLResult<List<PayItemData>> result = new RabbitQMClient.SQLResult<List<PayItemData>>();
            List<PayItemData> toAddPayItemDataList = new List<PayItemData>();

            try
            {
                // Maps the remote pay code to a local pay-mode code, then looks that mode up.
                var o3 = ConvertToPayItemData(checkOutSumRequest.paymode);
                result.ErrMessage = o3.ErrMessage;

                var o4 = m_paymodeproxy.SelectPayModeByCode(o3.Data);
                PayModeData _payMode = o4.Data;

                // When the lookup fails or finds nothing, a built-in mode with code WCTORDER and
                // RMB currency is used, so the payment is still recorded.
                if (!string.IsNullOrEmpty(o4.ErrMessage) || _payMode == null)
                {
                    _payMode = new PayModeData();
                    _payMode.PayModeId = 0;
                    _payMode.PayModeCode = "WCTORDER";
                    _payMode.PayModeName = "微餐厅线上支付";
                    _payMode.CurrencyId = 1;
                    _payMode.CurrencyCode = "RMB";
                    _payMode.CurrencyName = "人民币";
                    _payMode.IsDisabled = "0";
                }


                PayItemData _outPayItemData = new PayItemData();
                _outPayItemData.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                _outPayItemData.TenantCode = SysEnvironment.LoginData.OperatorData.TenantCode;
                _outPayItemData.TenantName = SysEnvironment.LoginData.OperatorData.TenantName;
                _outPayItemData.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
                _outPayItemData.BranchCode = SysEnvironment.LoginData.OperatorData.BranchCode;
                _outPayItemData.PayMode = _payMode;
                // cost becomes the paid amount and present the reward amount. payno and
                // out_trade_no are kept as the pay order and card numbers.
                _outPayItemData.PayAmount = checkOutSumRequest.cost;
                _outPayItemData.PayAction = PayAction.Checkout;
                _outPayItemData.OrderNo = checkOutSumRequest.billno;
                _outPayItemData.RewardAmount = checkOutSumRequest.present;
                _outPayItemData.PayOrderNo = checkOutSumRequest.payno;//微餐厅销售微信支付单号
                _outPayItemData.PayCardNo = checkOutSumRequest.out_trade_no;

                _outPayItemData.Memo = $"微餐厅线上支付[{checkOutSumRequest.paymode}],会员[{checkOutSumRequest.memberno}/{checkOutSumRequest.cardno}]";

                toAddPayItemDataList.Add(_outPayItemData);
            }
            catch (Exception ex)
            {
                result.ErrMessage = string.Format("微餐厅转换支付流水出错:{0}", ex.Message);
            }

            // Data is set even after an exception, possibly to an empty list; CheckOutSum checks
            // ErrMessage before using it.
            result.Data = toAddPayItemDataList;

            return result;
        }

        /// <summary>
        /// 支付转换
        /// </summary>
        /// <param name="paymodewct"></param>
        /// <returns></returns>
        public RabbitQMClient.SQLResult<string> ConvertToPayItemData(string paymodewct)
        {
            RabbitQMClient.SQLResult<string> result = new RabbitQMClient.SQLResult<string>();
            try
            {
                // The code is trimmed and upper-cased before matching; any unknown code maps to
                // CAS.
                switch (paymodewct.Trim().ToUpper())
                {
                    case "WM":
                        result.Data = "SAV"; //1 微信会员
                        break;
                    case "WX":
                        result.Data = "SXP_WX"; //2 微信支付
                        break;
                    case "ALI":
                        result.Data = "SXP_ALI"; //3 支付宝
                        break;
                    default:
                        result.Data = "CAS";
                        break;
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = string.Format("微餐厅转换支付流水出错:{0}", ex.Message);
            }

            return result;
        }
        /// <summary>
        /// member
        /// </summary>
        /// <param name="memberNo"></param>
        /// <returns></returns>
        public RabbitQMClient.SQLResult<MemberData> ConvertToMember(string memberNo)
        {
            RabbitQMClient.SQLResult<MemberData> result = new RabbitQMClient.SQLResult<MemberData>();
            MemberData memberData = new MemberData();
            try
            {
                // An empty number returns no data and no error, which callers treat as having no
                // member.
                if (string.IsNullOrEmpty(memberNo))
                {
                    return result;
                }

                // The same value is set as both member code and phone, so either one can match.
                MemberQuery memberQuery = new MemberQuery();
                memberQuery.MemberCode = memberNo.Trim();
                memberQuery.Phone = memberNo.Trim();
                memberQuery.IsSupportBreakNetwork = true;


                // A lookup error and found data can both be present in the result; both are passed
                // through.
                SQLResult<MemberData> o7 = m_memberproxy.SelectById(memberQuery);
                if (!string.IsNullOrEmpty(o7.ErrMessage))
                {
                    result.ErrMessage = o7.ErrMessage;
                }

                if (o7.Data != null)
                {
                    result.Data = o7.Data;
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = string.Format("转换会员数据[{0}]失败，原因:{1}", memberNo, ex.Message);
            }

            return result;
        }
        #endregion

        #region 转换微餐厅数据实体
        /// <summary>
        /// 桌位费JO回去。
        /// </summary>
        /// <param name="saleItemData"></param>
        /// <returns></returns>
        public JObject DeConvertToTeaFee(SaleItemData saleItemData)
        {
            // Turns a fee or premium line into the remote fee JSON; num_price carries the line
            // amount SaleRealAmount. Returns null on error.
            JObject jObject = new JObject();
            try
            {
                jObject["ch_dishno"] = saleItemData.ItemCode;
                jObject["dishname"] = saleItemData.ItemName;
                jObject["teefeetype"] = "Y";

                jObject["dish_spec"] = "";
                jObject["num_price"] = saleItemData.SaleRealAmount;
                jObject["dish_unit"] = "";
                jObject["dish_unitname"] = saleItemData.UnitName;

                jObject["dishtypeno"] = saleItemData.ItemCategoryId;
                jObject["dishtypename"] = saleItemData.ItemCategoryName;

            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog($"转成桌位费失败,原因:{ex.Message}", GLogEnum.Wct3TrainData);
                return null;
            }
            return jObject;
        }

        /// <summary>
        /// 正常菜品，赠送菜品
        /// </summary>
        /// <param name="saleItemData"></param>
        /// <returns></returns>
        public ReturnOrderDetailInfo DeConvertToReturnOrderDetailInfo(SaleOrderData saleorderdata, SaleItemData saleItemData, int i = 0)
        {
            // Maps one local line to the remote detail shape; i becomes int_id. Returns null on
            // error after logging.
            ReturnOrderDetailInfo returnOrderDetailInfo = new ReturnOrderDetailInfo();
            try
            {
                returnOrderDetailInfo.iscanusedishticket = false;
                returnOrderDetailInfo.ch_consult = "";
                returnOrderDetailInfo.int_flowid_tmp = 0;
                returnOrderDetailInfo.int_id = i;
                returnOrderDetailInfo.present_amt = 0;
                returnOrderDetailInfo.kd_date = saleorderdata.CreateTime;
                returnOrderDetailInfo.ch_type = "2";
                returnOrderDetailInfo.int_person = saleorderdata.ConsumerCount;
                returnOrderDetailInfo.dishmemo = "";
                returnOrderDetailInfo.int_discount = saleItemData.DiscountRate;
                returnOrderDetailInfo.num_price_add = 0;
                // The unit price sent includes the spec price; for example 20 plus 5 gives 25.
                returnOrderDetailInfo.num_price = saleItemData.OriginalPrice + saleItemData.SpecPrice;
                returnOrderDetailInfo.num_num = saleItemData.SaleQuantity;
                AttachPropertyItemData specData
                    = saleItemData.AttachPropertyItemList.Find(f => f.PropertyCode == "spec");
                if (specData != null)
                {
                    returnOrderDetailInfo.vch_spec = specData.PropertyItemName;
                }
                
                returnOrderDetailInfo.ch_seriesno = string.Empty;
                returnOrderDetailInfo.vch_seriesname = string.Empty;
                returnOrderDetailInfo.ch_typeno = saleItemData.ItemCategoryId.ToString();
                returnOrderDetailInfo.vch_typename = saleItemData.ItemCategoryName;
                returnOrderDetailInfo.ch_dishname = saleItemData.ItemName;
                returnOrderDetailInfo.ch_dishno = saleItemData.ItemId.ToString();
                returnOrderDetailInfo.ch_tableno = saleorderdata.CardNo;
                // The line's own order number is used when set, otherwise the order's.
                if (string.IsNullOrEmpty(saleItemData.OrderNo))
                {
                    returnOrderDetailInfo.ch_billno = saleorderdata.OrderNo;
                }
                else
                {
                    returnOrderDetailInfo.ch_billno = saleItemData.OrderNo;

                }
                returnOrderDetailInfo.vch_billmemo = saleorderdata.Memo;
                returnOrderDetailInfo.ret_message = "OK";
                returnOrderDetailInfo.issuccess = "Y";

                returnOrderDetailInfo.payno = "";

                returnOrderDetailInfo.dish_must = false;
                returnOrderDetailInfo.dishfavticket = null;

                returnOrderDetailInfo.num_amt_org = saleItemData.OriginalRealAmount + saleItemData.SpecAmount;
                returnOrderDetailInfo.num_amt = saleItemData.SaleRealAmount;

                returnOrderDetailInfo.disfav = "1";//是否优惠 
                // A line counts toward coupon value unless its item is marked IsCashCoupon "N".
                // The value is the line amount plus all attach and add-on amounts.
                if (saleItemData.ItemData != null && saleItemData.ItemData.IsCashCoupon != "N")
                {
                    returnOrderDetailInfo.ticket_amt = saleItemData.SaleRealAmount + saleItemData.AttachAmount
                        + saleItemData.ChildAttachAmount + saleItemData.ChildddPriceAmount;
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog($"转成桌位费失败,原因:{ex.Message}", GLogEnum.Wct3TrainData);
                return null;
            }
            return returnOrderDetailInfo;
        }

        /// <summary>
        /// 附加赠送菜品计算额外价格显示
        /// </summary>
        /// <param name="saleItemData"></param>
        /// <returns></returns>
        public ReturnOrderDetailInfo AttachPriceConvertToReturnOrderDetailInfo(SaleOrderData saleorderdata, SaleItemData saleItemData)
        {
            // Produces the extra DISHBE line for a line's attach charges. It has int_id 0, no
            // discount, and is marked as not discountable.
            ReturnOrderDetailInfo returnOrderDetailInfo = new ReturnOrderDetailInfo();
            try
            {
                returnOrderDetailInfo.iscanusedishticket = false;
                returnOrderDetailInfo.ch_consult = "";
                returnOrderDetailInfo.int_flowid_tmp = 0;
                returnOrderDetailInfo.int_id = 0;
                returnOrderDetailInfo.present_amt = 0;
                returnOrderDetailInfo.kd_date = saleorderdata.CreateTime;
                returnOrderDetailInfo.ch_type = "2";
                returnOrderDetailInfo.int_person = saleorderdata.ConsumerCount;
                returnOrderDetailInfo.dishmemo = "";
                returnOrderDetailInfo.int_discount = 0;
                returnOrderDetailInfo.num_price_add = 0;
                // Price, original and sale amounts are sums of the attach, child attach and child
                // add-on parts.
                returnOrderDetailInfo.num_price = saleItemData.AttachAmount + saleItemData.ChildAttachAmount 
                    + saleItemData.ChildddPriceAmount; //优惠后总价值
                returnOrderDetailInfo.num_num = saleItemData.SaleQuantity;
                returnOrderDetailInfo.ch_seriesno = string.Empty;
                returnOrderDetailInfo.vch_seriesname = string.Empty;
                returnOrderDetailInfo.ch_typeno = saleItemData.ItemCategoryId.ToString();
                returnOrderDetailInfo.vch_typename = saleItemData.ItemCategoryName;
                // The printable attach text, with newlines removed, is shown as the dish name.
                returnOrderDetailInfo.ch_dishname = saleItemData.PrintAttachroperty.Replace("\n", "");//菜品名称		
                returnOrderDetailInfo.ch_dishno = "DISHBE";
                returnOrderDetailInfo.ch_tableno = saleorderdata.CardNo;
                if (string.IsNullOrEmpty(saleItemData.OrderNo))
                {
                    returnOrderDetailInfo.ch_billno = saleorderdata.OrderNo;
                }
                else
                {
                    returnOrderDetailInfo.ch_billno = saleItemData.OrderNo;

                }
                returnOrderDetailInfo.vch_billmemo = "";
                returnOrderDetailInfo.ret_message = "OK";
                returnOrderDetailInfo.issuccess = "Y";

                returnOrderDetailInfo.payno = "";

                returnOrderDetailInfo.dish_must = false;
                returnOrderDetailInfo.dishfavticket = null;

                returnOrderDetailInfo.num_amt_org = saleItemData.OriginalAttcahAmount + saleItemData.OriginalChildAttcahAmount
                    + saleItemData.OriginalChildddPriceAmount;
                returnOrderDetailInfo.num_amt = saleItemData.AttachAmount + saleItemData.ChildAttachAmount 
                    + saleItemData.ChildddPriceAmount;//不显示折扣购券的计算

                returnOrderDetailInfo.disfav = "0";//是否优惠 
                returnOrderDetailInfo.ticket_amt = 0.00m;
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog($"转成桌位费失败,原因:{ex.Message}", GLogEnum.Wct3TrainData);
                return null;
            }
            return returnOrderDetailInfo;
        }

        /// <summary>
        /// 点心消费券转换
        /// </summary>
        /// <param name="saleItemData"></param>
        /// <returns></returns>
        public DishFavTicket DeConvertToDishFavTicket(SaleItemData saleItemData)
        {
            // Builds a DishFavTicket that copies ItemCode into every string field and
            // OriginalPrice into num_amt.
            DishFavTicket dishFavTicket = new DishFavTicket();
            try
            {
                dishFavTicket.vch_memberno = saleItemData.ItemCode;
                dishFavTicket.ch_dishfavno = saleItemData.ItemCode;
                dishFavTicket.vch_ticketname = saleItemData.ItemCode;
                dishFavTicket.tickey_type = saleItemData.ItemCode;
                dishFavTicket.ch_dishno = saleItemData.ItemCode;
                dishFavTicket.vch_spec = saleItemData.ItemCode;
                dishFavTicket.num_ticket = saleItemData.ItemCode;
                dishFavTicket.num_amt = saleItemData.OriginalPrice;
                dishFavTicket.dt_begin = saleItemData.ItemCode;
                dishFavTicket.dt_end = saleItemData.ItemCode;
                dishFavTicket.ch_payno = saleItemData.ItemCode;// 支付编码
                dishFavTicket.ch_branchno = saleItemData.ItemCode;
                dishFavTicket.ch_flag = saleItemData.ItemCode;
                dishFavTicket.ch_type = saleItemData.ItemCode;
                dishFavTicket.dt_stime = saleItemData.ItemCode;
                dishFavTicket.dt_etime = saleItemData.ItemCode;
                dishFavTicket.int_id = 0;
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog($"转成桌位费失败,原因:{ex.Message}", GLogEnum.Wct3TrainData);
                return null;
            }
            return dishFavTicket;
        }

        /// <summary>
        /// 转换微餐厅名单制适用范围数据
        /// </summary>
        /// <param name="regularDataList"></param>
        /// <returns></returns>
        public List<WctPromotion> DeConvertToWctPromotion(List<RegularData> regularDataList)
        {
            // A null input gives null, and a conversion error also gives null.
            if (regularDataList == null)
            {
                return null;
            }

            List<WctPromotion> wctPromotions = new List<WctPromotion>();
            try
            {
                foreach (RegularData regularData in regularDataList)
                {
                    WctPromotion wctPromotion = new WctPromotion();
                    wctPromotion.ProId = regularData.ProId;
                    wctPromotion.Name = regularData.Name; //名称
                    wctPromotion.SheetNo = regularData.SheetNo;

                    wctPromotion.ReductionAmount = (double)(regularData.AddPrice * -1M);//优惠金额

                    wctPromotions.Add(wctPromotion);
                }
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog($"转成线上促销异常,原因:{ex.Message}", GLogEnum.Wct3TrainData);
                return null;
            }
            return wctPromotions;
        }

        #endregion

        #region 转换本地订单数据为微餐厅订单数据

        /// <summary>
        /// 订单转换回返
        /// </summary>
        /// <param name="saleOrderData"></param>
        /// <returns></returns>
        private RpcResult<object> ConvertToReturnOrderDetailInfoResult(SaleOrderData saleOrderData)
        {
            // Builds the same reply shape as GetOrder: numbered top-level lines, their attach
            // lines, and children whose original and sale amounts are zeroed.
            var result = new RpcResult<object>();
            try
            {
                if (saleOrderData == null)
                {
                    result.ErrMessage = string.Format("订单保存数据到本地返回值为null");
                    return result;
                }

                List<ReturnOrderDetailInfo> returnOrderDetailInfos = new List<ReturnOrderDetailInfo>();
                if (saleOrderData.ItemList != null)
                {
                    int i = 1;
                    foreach (SaleItemData saleItemData in saleOrderData.ItemList)
                    {
                        ReturnOrderDetailInfo toConvertReturnOrderDetailInfo = DeConvertToReturnOrderDetailInfo(saleOrderData, saleItemData, i);
                        if (toConvertReturnOrderDetailInfo != null)
                        {
                            returnOrderDetailInfos.Add(toConvertReturnOrderDetailInfo);
                        }

                        if (saleItemData.AttachPropertyItemList.Count > 0
                                       && !string.IsNullOrEmpty(saleItemData.PrintAttachroperty.Trim()))
                        {
                            ReturnOrderDetailInfo attachPriceConvertooReturnOrderDetailInfo =
                                AttachPriceConvertToReturnOrderDetailInfo(saleOrderData, saleItemData);
                            if (attachPriceConvertooReturnOrderDetailInfo != null)
                            {
                                returnOrderDetailInfos.Add(attachPriceConvertooReturnOrderDetailInfo);
                            }
                        }

                        i++;
                        if (saleItemData.ChildItems != null && saleItemData.ChildItems.Count > 0)
                        {
                            foreach (SaleItemData childSaleItemData in saleItemData.ChildItems)
                            {

                                ReturnOrderDetailInfo toConvertReturnOrderDetailInfo2 =
                                    DeConvertToReturnOrderDetailInfo(saleOrderData, childSaleItemData, 0);
                                if (toConvertReturnOrderDetailInfo2 != null)
                                {
                                    toConvertReturnOrderDetailInfo2.num_amt_org = 0;
                                    toConvertReturnOrderDetailInfo2.num_amt = 0;

                                    returnOrderDetailInfos.Add(toConvertReturnOrderDetailInfo2);
                                }

                                if (childSaleItemData.AttachPropertyItemList.Count > 0 &&
                                    !string.IsNullOrEmpty(childSaleItemData.PrintAttachroperty.Trim()))
                                {
                                    ReturnOrderDetailInfo attachPriceConvertooReturnOrderDetailInfo =
                                        AttachPriceConvertToReturnOrderDetailInfo(saleOrderData, childSaleItemData);

                                    if (attachPriceConvertooReturnOrderDetailInfo != null)
                                    {
                                        returnOrderDetailInfos.Add(attachPriceConvertooReturnOrderDetailInfo);
                                    }
                                }
                            }
                        }
                    }
                }

                result.Data = JsonConvert.SerializeObject(returnOrderDetailInfos);

            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        #endregion

        #region 其他方法
        /// <summary>
        /// 获取桌位的全部未付款订单
        /// </summary>
        /// <param name="_cardno"></param>
        /// <returns></returns>
        public List<DeskData> GetTableByCardNo(string _cardno, string sxid = "")
        {
            // A new DAO is made per call. A lookup error is logged and yields null, while no match
            // yields an empty list.
            SQLResult<List<DeskData>> o40 = new PushMobilebuffDao().GetTableByCardNo(_cardno, sxid);
            if (!string.IsNullOrEmpty(o40.ErrMessage))
            {
                GLog.Instance.WriteLog("error from MobileProxy.GetTableByCardNo()" + o40.ErrMessage, GLogEnum.Wct3TrainData);
                return null;
            }

            if (o40.Data != null && o40.Data.Count > 0)
            {
                return o40.Data;
            }
            return new List<DeskData>();
        }

        /// <summary>
        /// 促销计算
        /// </summary>
        /// <param name="saleOrderData"></param>
        /// <returns></returns>
        public RpcResult<object> CalculatePromotion(SaleOrderData saleOrderData)
        {
            var result = new RpcResult<object>();
            try
            {
                // Runs the "add" promotion mode; AddPremium then adds premiums and recounts
                // SaleAmount.
                var o5 = CalculateFace.Calculate(saleOrderData, "add");
                result.ErrMessage = o5.ErrMessage;
                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    return result;
                }

                result = AddPremium(saleOrderData);
                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    return result;
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 促销计算
        /// </summary>
        /// <param name="saleOrderData"></param>
        /// <returns></returns>
        public RpcResult<object> CalculateEffectPromotiont(SaleOrderData saleOrderData,long proid)
        {
            var result = new RpcResult<object>();
            try
            {
                // Does nothing without a positive promotion id or without lines.
                if (proid<=0 || saleOrderData?.ItemList == null || saleOrderData.ItemList.Count ==0)
                {
                    return result;
                }
                var o5 = CalculateFace.CalculateEffectPromotionList(saleOrderData, proid);
                result.ErrMessage = o5.ErrMessage;
                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    return result;
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 附加赠送
        /// </summary>
        /// <param name="saleOrderData"></param>
        /// <returns></returns>
        public RpcResult<object> AddPremium(SaleOrderData saleOrderData)
        {
            var result = new RpcResult<object>();
            try
            {
                //附加赠送，促销未能改去掉item的问题，不然能直接回去该值为要赠送数量，不需要附加赠送额外加一次
                SQLResult<SaleOrderData> dd = m_saleorderproxy.AddPremium(saleOrderData);
                if (!string.IsNullOrEmpty(dd.ErrMessage))
                {
                    result.ErrMessage = dd.ErrMessage;
                    return result;
                }

                //计算总价
                saleOrderData.SaleAmount = 0;

                foreach (SaleItemData saleItemData in saleOrderData.ItemList)
                {
                    saleOrderData.SaleAmount = saleOrderData.SaleAmount + saleItemData.SaleRealAmount
                    + saleItemData.AttachAmount+saleItemData.ChildAttachAmount + saleItemData.ChildddPriceAmount;
                }

            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 更新打印状态
        /// </summary>
        /// <param name="saleOrderData"></param>
        private bool UpdateProgressState(SaleOrderData saleOrderData)
        {
            saleOrderData.ItemList.GetIDS<SaleItemData>("SaleItemId", "ProgressState", SaleItemProgressStatus.Pack);

            // Moves the order's Pack lines to Printed in storage first, then mirrors the change on
            // the in-memory lines. A storage error is logged and leaves the memory state alone.
            SQLResult<SaleItemData> fall = m_saleorderproxy.UpdateItemListProgressState(saleOrderData.OrderNo
                , SaleItemProgressStatus.Pack, SaleItemProgressStatus.Printed);
            if (!string.IsNullOrEmpty(fall.ErrMessage))
            {
                GLog.Instance.WriteLog($"更改打印状态错误:{fall.ErrMessage}", GLogEnum.Wct3TrainData);
                return false;
            }

            foreach (SaleItemData saleItemData in saleOrderData.ItemList)
            {
                if (saleItemData.ProgressState == SaleItemProgressStatus.Pack)
                {
                    saleItemData.ProgressState = SaleItemProgressStatus.Printed;
                }
            }

            return true;
        }

        /// <summary>
        /// 扣减库存量
        /// </summary>
        /// <param name="_itemData"></param>
        /// <param name="_sellQuantity"></param>
        /// <returns></returns>
        private RabbitQMClient.SQLResult<bool> UpdateQuantity(ItemData _itemData, decimal _sellQuantity)
        {
            RabbitQMClient.SQLResult<bool> result = new RabbitQMClient.SQLResult<bool>();
            result.Data = true;
            try
            {
                //扣减单品库存
                SQLResult<ItemData> dd = m_sellOffProxy.UpdateQuantityBySaleQuantity(_itemData, _sellQuantity);
                if (!string.IsNullOrEmpty(dd.ErrMessage))
                {
                    result.ErrMessage = dd.ErrMessage;
                    result.Data = false;
                    return result;
                }

                //扣减套餐子菜品库存
                if (_itemData.ChildItems != null && _itemData.ChildItems.Count > 0)
                {
                    foreach (var packageItem in _itemData.ChildItems)
                    {
                        // Child stock changes by package quantity times the sold quantity, with
                        // package quantity cut to a whole number. Example: package 2 and sold 3
                        // gives 6; package 1.5 counts as 1.
                        dd = m_sellOffProxy.UpdateQuantityBySaleQuantity(packageItem,
                            (int)packageItem.PackageQuantity * _sellQuantity);
                        if (!string.IsNullOrEmpty(dd.ErrMessage))
                        {
                            result.ErrMessage = dd.ErrMessage;
                            result.Data = false;
                            return result;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
                result.Data = false;
            }

            return result;
        }

        /// <summary>
        /// 判断数量是否足够
        /// </summary>
        /// <param name="_itemData"></param>
        /// <param name="_sellQuantity"></param>
        /// <returns></returns>
        private RabbitQMClient.SQLResult<bool> IsEnoughQuantity(ItemData _itemData, decimal _sellQuantity)
        {
            RabbitQMClient.SQLResult<bool> result = new RabbitQMClient.SQLResult<bool>();
            result.Data = true;
            try
            {
                //判断估清单品
                SQLResult<bool> dd = m_sellOffProxy.IsEnough(_itemData, _sellQuantity);
                // Stops at the first item or child whose quantity is not enough and passes on that
                // message.
                if (!dd.Data)
                { //库存不足
                    result.Data = dd.Data;
                    result.ErrMessage = dd.ErrMessage;
                    return result;
                }

                //判断估清，套餐菜品
                if (_itemData.ChildItems != null && _itemData.ChildItems.Count > 0)
                {
                    foreach (var packageItem in _itemData.ChildItems)
                    {
                        dd = m_sellOffProxy.IsEnough(packageItem,
                            (int)packageItem.PackageQuantity * _sellQuantity);
                        if (!dd.Data)
                        { //库存不足
                            result.Data = dd.Data;
                            result.ErrMessage = dd.ErrMessage;
                            return result;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
                result.Data = false;
            }

            return result;
        }


        /// <summary>
        /// 所有菜品估清检查
        /// </summary>
        /// <param name="saleItemDatas"></param>
        /// <returns></returns>
        private RabbitQMClient.SQLResult<bool> IsItemsSellOut(List<SaleItemData> saleItemDatas)
        {
            RabbitQMClient.SQLResult<bool> result = new RabbitQMClient.SQLResult<bool>()
            {
                Data = true
            };
            try
            {
                // Merges first so a dish spread over several lines or set meals is checked against
                // its total.
                RabbitQMClient.SQLResult<List<SaleItemData>> o9 = MergeItemList(saleItemDatas);
                if (!string.IsNullOrEmpty(o9.ErrMessage))
                {
                    result.ErrMessage = o9.ErrMessage;
                    return result;
                }
                // The first merged entry that reports an error message ends the check.
                foreach (var _item in o9.Data)
                {
                    RabbitQMClient.SQLResult<bool> dd = IsEnoughQuantity(_item.ItemData,_item.SaleQuantity);
                    if (!string.IsNullOrEmpty(dd.ErrMessage))
                    {
                        result.ErrMessage = dd.ErrMessage;
                        return result;
                    }
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
                result.Data = false;
            }

            return result;
        }

        /// <summary>
        /// 合并订单列表
        /// </summary>
        private RabbitQMClient.SQLResult<List<SaleItemData>> MergeItemList(List<SaleItemData> saleItemDatas)
        {
            RabbitQMClient.SQLResult<List<SaleItemData>> result = new RabbitQMClient.SQLResult<List<SaleItemData>>();
            try
            {
                List<SaleItemData> itemList = new List<SaleItemData>();
                foreach (var _item in saleItemDatas)
                {
                    // Lines are combined by ItemId into copies, so summing does not change the
                    // caller's lines. Children join the same flat list, so dish 5 sold alone with
                    // quantity 1 and inside a set with quantity 2 becomes one entry with quantity
                    // 3.
                    var checkItem = itemList.Find(f => f.ItemId == _item.ItemId);
                    if (checkItem == null)
                    {
                        var copyItem = Serial.Copy(_item) as SaleItemData;
                        itemList.Add(copyItem);
                    }
                    else
                    {
                        checkItem.SaleQuantity += _item.SaleQuantity;
                    }

                    if (_item.ChildItems != null)
                    {
                        foreach (var _childItem in _item.ChildItems)
                        {
                            var checkChildItem = itemList.Find(f => f.ItemId == _childItem.ItemId);
                            if (checkChildItem == null)
                            {
                                var copyChildItem = Serial.Copy(_childItem) as SaleItemData;
                                itemList.Add(copyChildItem);
                            }
                            else
                            {
                                checkChildItem.SaleQuantity += _childItem.SaleQuantity;
                            }
                        }
                    }
                }

                result.Data = itemList;
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// 还原订单数量
        /// </summary>
        private RabbitQMClient.SQLResult<bool> ReturnQuantity(string _billno)
        {
            RabbitQMClient.SQLResult<bool> result = new RabbitQMClient.SQLResult<bool>()
            {
                Data = true
            };
            try
            {
                _billno = _billno ?? "";

                // Only an order still in Cache state is touched: it is deleted, then each
                // top-level line's stock is given back.
                SQLResult<SaleOrderData> fall = m_saleorderproxy.SelectByOrderNo(_billno.Trim());
                if (!string.IsNullOrEmpty(fall.ErrMessage))
                {
                    result.ErrMessage = fall.ErrMessage;
                    return result;
                }

                if (fall.Data != null && fall.Data.State == OrderState.Cache)
                {
                    var o16 = m_saleorderproxy.Delete(fall.Data);
                    if (!string.IsNullOrEmpty(o16.ErrMessage))
                    {
                        result.ErrMessage = o16.ErrMessage;
                        return result;
                    }

                    foreach (var _item in fall.Data.ItemList)
                    {
                        RabbitQMClient.SQLResult<bool> dd = UpdateQuantity(_item.ItemData, _item.SaleQuantity *- 1);
                        if (!string.IsNullOrEmpty(dd.ErrMessage))
                        {
                            result.ErrMessage = $"订单[{_billno}]菜品[{_item.ItemName}]退估清数量:{dd.ErrMessage}";
                            return result;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
                result.Data = false;
            }

            return result;
        }

        /// <summary>
        /// 还原实体数量
        /// </summary>
        private RabbitQMClient.SQLResult<bool> ReturnQuantityByMemberId(long _memberId)
        {
            RabbitQMClient.SQLResult<bool> result = new RabbitQMClient.SQLResult<bool>()
            {
                Data = true
            };
            try
            {
                // Releases every Cache order of the member except those from WhatsOnline, deleting
                // each and giving back its stock.
                SQLResult<List<SaleOrderData>> fall = m_saleorderproxy.SelectByMemberId(_memberId);
                if (!string.IsNullOrEmpty(fall.ErrMessage))
                {
                    result.ErrMessage = fall.ErrMessage;
                    return result;
                }

                foreach (var o15 in  fall.Data)
                {
                    if (o15 != null && o15.State == OrderState.Cache && o15.FromType!= OrderFromType.WhatsOnline)
                    {
                        var o16 = m_saleorderproxy.Delete(o15);
                        if (!string.IsNullOrEmpty(o16.ErrMessage))
                        {
                            result.ErrMessage = o16.ErrMessage;
                            return result;
                        }

                        foreach (var _item in o15.ItemList)
                        {
                            RabbitQMClient.SQLResult<bool> dd = UpdateQuantity(_item.ItemData, _item.SaleQuantity * -1);
                            if (!string.IsNullOrEmpty(dd.ErrMessage))
                            {
                                result.ErrMessage = $"订单[{o15.OrderNo}]菜品[{_item.ItemName}]退估清数量:{dd.ErrMessage}";
                                return result;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
                result.Data = false;
            }

            return result;
        }

        /// <summary>
        /// 还原实体数量
        /// </summary>
        private RabbitQMClient.SQLResult<bool> ReturnQuantityBysxid(string sxid)
        {
            RabbitQMClient.SQLResult<bool> result = new RabbitQMClient.SQLResult<bool>()
            {
                Data = true
            };
            try
            {
                SQLResult<List<SaleOrderData>> fall = m_saleorderproxy.SelectBysxid(sxid);
                if (!string.IsNullOrEmpty(fall.ErrMessage))
                {
                    result.ErrMessage = fall.ErrMessage;
                    return result;
                }

                foreach (var o15 in fall.Data)
                {
                    if (o15 != null && o15.FromType != OrderFromType.WhatsOnline && o15.State == OrderState.Cache)
                    {
                        // The outer test admits UnPay orders or WctPaying orders older than 600.
                        // The inner test then needs UnPay or WctPaying older than 259200, so a
                        // WctPaying order is released only past the larger value. Example:
                        // WctPaying with 1000 elapsed passes the outer test and fails the inner,
                        // so it is kept.
                        if (o15.PayState == OrderPayState.UnPay
                            || (o15.PayState == OrderPayState.WctPaying && DateTimeExtend.GetTotalSeconds(DateTime.Now, o15.UpdateTime) > 600))
                        {
                            if (o15.PayState == OrderPayState.UnPay
                            || (o15.PayState == OrderPayState.WctPaying && DateTimeExtend.GetTotalSeconds(DateTime.Now, o15.UpdateTime) > 259200))
                            {
                                var o16 = m_saleorderproxy.Delete(o15);
                                if (!string.IsNullOrEmpty(o16.ErrMessage))
                                {
                                    result.ErrMessage = o16.ErrMessage;
                                    return result;
                                }
                                foreach (var _item in o15.ItemList)
                                {
                                    RabbitQMClient.SQLResult<bool> dd = UpdateQuantity(_item.ItemData, _item.SaleQuantity * -1);
                                    if (!string.IsNullOrEmpty(dd.ErrMessage))
                                    {
                                        result.ErrMessage = $"订单[{o15.OrderNo}]菜品[{_item.ItemName}]退估清数量:{dd.ErrMessage}";
                                        return result;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
                result.Data = false;
            }

            return result;
        }

        /// <summary>
        /// 预结账自动结账逻辑
        /// </summary>
        /// <param name="_order">订单</param>
        /// <returns></returns>
        public RabbitQMClient.SQLResult<bool> CommitOrder(SaleOrderData _order)
        {
            var result = new RabbitQMClient.SQLResult<bool>();

            // An empty order number fails before anything is sent or stored.
            if (string.IsNullOrEmpty(_order.OrderNo))
            {
                result.ErrMessage = string.Format("自动结账失败:订单号为空");
                return result;
            }

            //先判断订单来源
            if (_order.FromType == OrderFromType.OnlineService
                || _order.PayList.FindAll(f => f.PayMode.PayModeCode == "SAV"|| f.PayMode.PayModeCode == "SCO").Count() > 0)
            {
                SaleOrderData order = _order;

                //改为提交下单接口
                SQLResult<bool> o14 =
                    new POS.SmartPos.SerivceDAL.BillData.SaleOrderService().Commit(order, false);
                if (!string.IsNullOrEmpty(o14.ErrMessage))
                {
                    if (o14.ErrMessage.Contains($"销售单[{order.OrderNo}]已存在"))
                    {
                        m_saleorderproxy.Delete(order);
                    }

                    LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
                    result.ErrMessage = o14.ErrMessage;
                }
            }

            {
                // The offline save and upload run whether or not the submission above succeeded.
                SaleOrderData order = _order;
                var o15 = m_saleorderproxy.SaveToOffline(order, false);
                if (string.IsNullOrEmpty(o15.ErrMessage))
                {
                    //数据上传
                    DataExchangeProxy exchangeProxy = new DataExchangeProxy();
                    exchangeProxy.UploadData(true);
                }
                else
                {
                    result.ErrMessage = o15.ErrMessage;
                }
            }

            // Any earlier error keeps the local order; only full success deletes it.
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                return result;
            }

            var o16 = m_saleorderproxy.Delete(_order);
            result.ErrMessage = o16.ErrMessage;

            return result;
        }

        /// <summary>
        /// 取支付模型
        /// </summary>
        /// <param name="_code"></param>
        /// <returns></returns>
        public PayModeData GetPayMode(string _code)
        {
            // Looks the code up for the current tenant and returns the first match, or null when
            // the query reports an error.
            PayModeQuery _query = new PayModeQuery();
            _query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            _query.PayModeCode = _code;

            PayModeProxy _proxy = new PayModeProxy();
            var o16 = _proxy.Select(_query);
            if (!string.IsNullOrEmpty(o16.ErrMessage))
            {
                return null;
            }

            return o16.Data.FirstOrDefault();
        }

        /// <summary>
        /// 创建支付流水
        /// </summary>
        /// <param name="saleOrderData"></param>
        /// <param name="_payMode">支付方式</param>
        /// <param name="_amount">支付金额</param>
        /// <param name="membercouponId"></param>
        /// <param name="CouponNo"></param>
        /// <param name="branchid"></param>
        public void CreatePayItem(SaleOrderData saleOrderData,
            PayModeData _payMode, decimal _amount, string membercouponId, string CouponNo, string branchid)
        {
            SaleOrderData _order = saleOrderData;
            PayItemData _payItem = new PayItemData();
            _payItem.OrderId = _order.OrderId;
            _payItem.OrderNo = _order.OrderNo;
            _payItem.TenantId = SysEnvironment.TenantData.TenantId;
            // branchid must be numeric; a non-numeric value throws to the caller.
            _payItem.BranchId = int.Parse(branchid);
            _payItem.PayAction = PayAction.Checkout;
            _payItem.PayMode = _payMode;
            _payItem.PayAmount = _amount;
            // For a member order paid by coupon (COU), the member coupon id, the coupon number and
            // the member channel are recorded on the pay line.
            if (_order.MemberInfo != null)
            {
                if (_payMode.PayModeCode.Equals("COU"))
                {
                    _payItem.PayCardNo = membercouponId;
                    _payItem.Memo = CouponNo;
                    _payItem.PayChannel = VerChannel.fromMember;
                }
            }
            _order.PayList.Add(_payItem);
        }
        #endregion
        #endregion

        #region Param

        #region 代理接口
        /// <summary>
        /// Each proxy is created once per instance and shared by all handlers.
        /// </summary>
        private readonly POS.SmartPos.Proxy.BaseInfo.Item.ItemProxy m_itemproxy = new POS.SmartPos.Proxy.BaseInfo.Item.ItemProxy();
        private readonly POS.SmartPos.Proxy.Member.Archive.MemberProxy m_memberproxy = new POS.SmartPos.Proxy.Member.Archive.MemberProxy();

        /// <summary>
        /// The DAO does the direct inserts, updates and offline checks, while the sale-order proxy
        /// does lookups, saves, deletes and state updates.
        /// </summary>
        private readonly POS.SmartPos.LocalDAL.Sale.SaleOrder.SaleOrderDao m_saleorderdao = new POS.SmartPos.LocalDAL.Sale.SaleOrder.SaleOrderDao();
        private readonly POS.SmartPos.Proxy.Sale.SaleOrder.SaleOrderProxy m_saleorderproxy = new POS.SmartPos.Proxy.Sale.SaleOrder.SaleOrderProxy();
        private readonly POS.SmartPos.Proxy.BaseInfo.Offline.OfflineOrderProxy
            m_offlineorderproxy = new POS.SmartPos.Proxy.BaseInfo.Offline.OfflineOrderProxy();
        private readonly POS.SmartPos.Proxy.BaseInfo.PayMode.PayModeProxy m_paymodeproxy = new POS.SmartPos.Proxy.BaseInfo.PayMode.PayModeProxy();
        private readonly POS.SmartPos.Proxy.BaseInfo.Desk.DeskProxy m_deskproxy = new POS.SmartPos.Proxy.BaseInfo.Desk.DeskProxy();
        private readonly PBWebBrowserProxy m_pbwebbrowserproxy = new PBWebBrowserProxy();
        private readonly POS.SmartPos.Proxy.SellOff.SellOffProxy m_sellOffProxy = new POS.SmartPos.Proxy.SellOff.SellOffProxy();
        /// <summary>
        /// The table-lock proxy backs Locked and UnLocked; the main-lock proxy backs OrderLocked.
        /// </summary>
        private readonly POS.SmartPos.Proxy.Lock.TableLockProxy m_tableLockProxy = new TableLockProxy();
        private readonly POS.SmartPos.Proxy.Lock.SQLiteMainLockProxy m_mainLockProxy = new SQLiteMainLockProxy();

        #endregion
        #endregion
    }
}
