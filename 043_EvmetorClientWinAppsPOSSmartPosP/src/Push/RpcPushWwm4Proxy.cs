/*
 * Handles RPC pushes for the 微外卖 takeaway channel and turns an online checkout push into a saved,
 * optionally auto-accepted local sale order. All deserializes the request, dispatches on QueryType
 * and, if m_completeEventParam is set afterwards, raises CompleteEvent on a background task.
 * HandleOnlineCheckOut only hands the request to CheckOutSumCacheProxy. CheckOutSum wraps
 * CheckOutSumSave, turns its errors into notices and error bills, and raises its own
 * CompleteEvent. CheckOutSumSave uses the static WM_BillNoCache to skip concurrent pushes of the
 * same bill. It then builds payments and coupon amounts, saves the order and, when enabled, prints
 * it, commits it, sends messages and starts delivery.
 */
using EasyConfig;
using Microsoft.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RabbitQMClient;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.ServiceMode.BaseInfo;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Coupon;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.wct3;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Coupon;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Push.ApiRequest.OrderClient;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.KitchenPrint;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.OtherSetting;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.TakeNo;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Takeaway.Wwm;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Push
{
    /// <summary>
    /// 微外卖订单的处理  相应RPC方法
    /// </summary>
    public class RpcPushWwm4Proxy : RpcBaseProxy
    {
        /// <summary>
        /// Shared by every instance because it is static: the key is a bill number and the value is
        /// true while CheckOutSumSave is handling that bill. When the call comes through
        /// CheckOutSum, the entry is removed on every path except the early return for a bill that
        /// is already in progress. A direct caller of CheckOutSumSave leaves the entry behind on
        /// its later error returns.
        /// </summary>
        public static Dictionary<string, bool> WM_BillNoCache = new Dictionary<string, bool>();

        public override RpcResult<object> All(string _request)
        {
            // Cleared before dispatch so a value left by an earlier call on this instance is not
            // raised again after this request.
            base.m_completeEventParam = null;
            m_fromType = OrderFromType.WTA;
            PushDataType = PushDataType.RpcWmOrder4;
            // A QueryType with no case below leaves res as an empty result with no data and no
            // error.
            BaseRpcRequest data = JsonConvert.DeserializeObject<BaseRpcRequest>(_request);
            GLog.Instance.WriteLog($"{data.QueryType}微外卖Rpc推送：{_request}");
            RpcResult<object> res = new RpcResult<object>();
            switch (data.QueryType)
            {
                case QueryType.GetBillNo:
                    res = GetBillNo(data);
                    break;
                case QueryType.RequestOfflineData:
                    res = RequestOfflineDataV2(data);
                    break;
                case QueryType.CheckPay:
                    res = CheckPay(data);
                    break;
                case QueryType.Finnish:
                    res = Finnish(data);
                    break;
                case QueryType.HandleOnlineCheckOut:
                    res = HandleOnlineCheckOut(data);
                    break;
            }
            // The task uses the value captured when it is queued.
            object completeEventParam = base.m_completeEventParam;
            // The event is raised on a thread-pool task, so All returns and logs its result
            // without waiting for CompleteEvent subscribers.
            if (completeEventParam != null)
            {
                Task.Factory.StartNew(() =>
                {
                    RpcRabbitClientArgs args = new RpcRabbitClientArgs();
                    args.QueryType = data.QueryType;
                    args.Param = completeEventParam;
                    CompleteEvent?.Invoke(this, args);
                });
            }
            GLog.Instance.WriteLog($"{data.QueryType}微外卖Rpc推送返回：{JsonConvert.SerializeObject(res)}");

            return res;
        }

        [Obsolete("微外卖订单号由线上生成")]
        private RpcResult<object> GetBillNo(BaseRpcRequest data)
        {
            RpcResult<object> res = new RpcResult<object>();
            try
            {
                // Always succeeds with an empty string as Data.
                res.Data = "";
            }
            catch (Exception ex)
            {
                res.ErrMessage = ex.Message;
            }
            return res;
        }

        [Obsolete("微外卖订单不走线下")]
        private RpcResult<object> RequestOfflineDataV2(BaseRpcRequest data)
        {
            RpcResult<object> res = new RpcResult<object>();
            string tableNo = string.Empty;
            try
            {
                RequestOfflineDataV2Request req = JsonConvert.DeserializeObject<RequestOfflineDataV2Request>(data.QueryData.ToString());
                // When a JSON field is missing, the empty-string fallback makes Newtonsoft return
                // null. A null or empty dish list makes First() throw, and the catch below turns
                // that into ErrMessage. A missing memberJson only skips the member step.
                List<selrofen_u_tmp_orderdish> dishDetailList = JsonConvert.DeserializeObject<List<selrofen_u_tmp_orderdish>>(req.midDishDetailJson ?? "");
                List<selrofen_u_orderdish_memo> dishMemoList = JsonConvert.DeserializeObject<List<selrofen_u_orderdish_memo>>(req.midMemos ?? "");
                MemberInfo midMemberInfo = JsonConvert.DeserializeObject<MemberInfo>(req.memberJson ?? "");
                int addressType = req.addRessType;
                // The bill number and table number come from the first dish row, so every row is
                // taken to belong to the same bill.
                var billNo = dishDetailList.First().billno;
                tableNo = dishDetailList.First().tableno;
                List<DeskData> tables = GetTableByCardNo(tableNo);
                DeskData deskData = tables.FirstOrDefault();
                // When no table matches the number, a bare DeskData carrying only the table number
                // as its name is used.
                if (deskData == null)
                {
                    deskData = new DeskData();
                    deskData.DeskName = tableNo;
                }
                SaleOrderData saleOrderData = ConvertToSaleOrderData(billNo, deskData, tables, dishDetailList, dishMemoList, 1, addressType);
                saleOrderData.State = OrderState.未审核;
                if (req.personnum > 0) saleOrderData.ConsumerCount = req.personnum;
                // CardNo becomes the last four characters of OrderNo, for example "A00012345"
                // gives "2345". An OrderNo shorter than four characters throws and ends up in
                // ErrMessage.
                saleOrderData.CardNo = saleOrderData.OrderNo.Substring(saleOrderData.OrderNo.Length - 4);
                if (midMemberInfo != null)
                {

                    var memberRes = ConvertToMember(midMemberInfo.memberNo);
                    // Each of the following steps (member, returned quantities, sell-out check,
                    // promotion, insert) stops at its first error and returns only that message.
                    if (!string.IsNullOrEmpty(memberRes.ErrMessage))
                    {
                        res.ErrMessage = memberRes.ErrMessage;
                        return res;
                    }
                    saleOrderData.MemberInfo = memberRes.Data;
                }

                //设置已出商品
                var res2 = ReturnQuantity(billNo);
                if (!string.IsNullOrEmpty(res2.ErrMessage))
                {
                    res.ErrMessage = res2.ErrMessage;
                    return res;
                }
                var sellOutRes = IsItemsSellOut(saleOrderData.ItemList);
                if (!string.IsNullOrEmpty(sellOutRes.ErrMessage))
                {
                    res.ErrMessage = sellOutRes.ErrMessage;
                    return res;
                }

                // res is replaced by the promotion result here. On success its Data is overwritten
                // again by the converted stored order at the end.
                res = CalculatePromotion(saleOrderData);
                if (!string.IsNullOrEmpty(res.ErrMessage))
                {
                    return res;
                }
                // The zero-quantity lines are removed after the promotion calculation and before
                // the insert, so the stored order does not contain them.
                if (saleOrderData.ItemList != null && saleOrderData.ItemList.Count > 0)
                {
                    //退菜的的菜品
                    saleOrderData.ItemList.RemoveAll(f => f.SaleQuantity == 0);
                }
                var localSaveRes = m_saleorderdao.Insert(saleOrderData);
                if (!string.IsNullOrEmpty(localSaveRes.ErrMessage))
                {
                    res.ErrMessage = localSaveRes.ErrMessage;
                    return res;
                }
                var saleOrderDataRes = localSaveRes.Data;
                // A successful insert with null data is still reported as a failure.
                if (saleOrderDataRes == null)
                {
                    res.ErrMessage = $"订单[{saleOrderData.OrderNo}]保存数据到本地返回值为null";
                    return res;
                }
                res = ConvertToReturnOrderDetailInfoResult(saleOrderDataRes);
            }
            catch (Exception ex)
            {
                res.ErrMessage = ex.Message;
            }
            return res;
        }

        /// <summary>
        /// 判断是否能结账
        /// </summary>
        private RpcResult<object> CheckPay(BaseRpcRequest data)
        {
            RpcResult<object> res = new RpcResult<object>();
            try
            {
                CheckPayRequest req = JsonConvert.DeserializeObject<CheckPayRequest>(data.QueryData.ToString());
                string billNo = req.billno;
                string evmetor_uuid = req.evmetor_uuid;
                bool isGift = req.kind == "0" ? true : false;
                var array = req.saleInfos;
                // Apart from a deserialization exception, this always reports that the bill can be
                // checked out. The request fields are read but do not affect the answer.
                res.Data = $"订单[{billNo}]可以结账";
            }
            catch (Exception ex)
            {
                res.ErrMessage = ex.Message;
            }
            return res;
        }

        [Obsolete("微外卖订单由线上处理")]
        private RpcResult<object> Finnish(BaseRpcRequest data)
        {
            RpcResult<object> res = new RpcResult<object>();
            try
            {
                res.Data = "";
            }
            catch (Exception ex)
            {
                res.ErrMessage = ex.Message;
            }
            return res;
        }

        /// <summary>
        /// 线上微外卖订单的处理
        /// </summary>
        private RpcResult<object> HandleOnlineCheckOut(BaseRpcRequest data)
        {
            RpcResult<object> res = new RpcResult<object>();
            CheckOutSumBillRequest checkOutSumBillRequest = new CheckOutSumBillRequest();
            try
            {
                // A missing or empty QueryData is rejected before deserialization.
                if (data == null || data.QueryData == null || string.IsNullOrEmpty(data.QueryData.ToString()))
                {
                    res.ErrMessage = "传入参数不能为空！";
                    return res;
                }
                checkOutSumBillRequest = JsonConvert.DeserializeObject<CheckOutSumBillRequest>(data.QueryData.ToString());
                var loop = checkOutSumBillRequest.Loop;
                // The checkout itself is not done here: the request is handed to
                // CheckOutSumCacheProxy and an empty result with no error is returned at once.
                CheckOutSumCacheProxy.Instance.OrderEnqueue(checkOutSumBillRequest);
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("处理线上结账订单失败：" + ex.Message);
                res.ErrMessage = ex.Message;
            }
            return res;
        }

        /// <summary>
        /// Runs CheckOutSumSave and converts any error into a notice with NoticeType "2". It also
        /// saves an error bill when possible and releases the bill's WM_BillNoCache entry. The
        /// notice is then raised through CompleteEvent on a background task.
        /// </summary>
        public RpcResult<object> CheckOutSum(CheckOutSumBillRequest _checkOutSumBillRequest)
        {
            RpcResult<object> res = new RpcResult<object>();
            bool loop = false;
            try
            {
                loop = _checkOutSumBillRequest.Loop;
                // Any exception thrown out of CheckOutSumSave is caught here, so the error
                // handling below also covers it.
                res = CheckOutSumSave(_checkOutSumBillRequest);
            }
            catch (Exception ex)
            {
                res.ErrMessage = ex.Message;
            }
            if (!string.IsNullOrEmpty(res.ErrMessage))
            {
                //扫码点餐结账失败推送消息提示
                m_completeEventParam = new CheckOutSumParam
                {
                    NoticeMsg = res.ErrMessage,
                    VoiceMsg = res.ErrMessage,
                    NoticeType = "2",
                };
                if (!string.IsNullOrEmpty(res.ErrMessage))
                {
                    // res.Data is a CheckOutSumRequest only when CheckOutSumSave failed after
                    // loading the cached pay order. Earlier failures leave Data null, and success
                    // or a CommitOrder error sets it to the TakeNo string, so in those cases no
                    // error bill is saved.
                    var waimienCheckOutSumRequest = res.Data as CheckOutSumRequest;
                    // Requests already marked isRetry are not saved again as error bills.
                    if (waimienCheckOutSumRequest != null && !waimienCheckOutSumRequest.isRetry)
                    {
                        waimienCheckOutSumRequest.order_type = "1"; 
                        waimienCheckOutSumRequest.FailReason = res.ErrMessage;
                        SaveErrorBill(waimienCheckOutSumRequest);
                    }
                }
                GLog.Instance.WriteLog("扫码点餐结账失败:" + res.ErrMessage);
                WM_BillNoCache.Remove(_checkOutSumBillRequest.BillNo);
            }

            if (loop)
            { // 要循环推送，需要置空
                // After this, the error-tip block and the event below are both skipped, so a
                // looped push never produces a failure notice and the caller sees no error.
                res.ErrMessage = "";
                m_completeEventParam = null;
            }

            QueryType _queryType = QueryType.HandleOnlineCheckOut;

            // 扫码点餐处理线上订单失败的情况下，如果开关设置为“结账成功才有提示”，则确保为提示弹窗
            if (!string.IsNullOrEmpty(res.ErrMessage))
            {
                // A missing configuration counts as "0", which keeps the CheckOutSumParam notice
                // under HandleOnlineCheckOut. With "1", the notice is replaced by the bare error
                // string raised under QueryType.Default.
                var errTip = EasyConfigCy.Instance.Config?.wct3Config?.WctErrorTip ?? "0";
                if (errTip == "1")
                {
                    m_completeEventParam = res.ErrMessage;
                    _queryType = QueryType.Default;
                }
            }

            // The task uses the value captured when it is queued.
            object completeEventParam = m_completeEventParam;
            if (completeEventParam != null)
            {
                // The param value is captured into a local before queueing, so a later change to
                // m_completeEventParam does not alter this event.
                Task.Factory.StartNew(() =>
                {
                    RpcRabbitClientArgs args = new RpcRabbitClientArgs();
                    args.QueryType = _queryType;
                    args.Param = completeEventParam;
                    CompleteEvent?.Invoke(this, args);
                });
            }
            return res;
        }

        public RpcResult<object> CheckOutSumSave(CheckOutSumBillRequest checkOutSumBillRequest)
        {
            RpcResult<object> res = new RpcResult<object>();
            CheckOutSumRequest _checkOutSumRequest = null;

            try
            {
                // Stays true only when the order is fully paid (see the SaleAmount check further
                // down). Auto-accepting the order requires it.
                bool tenantSellOutCheck = true;
                #region 同时推送判断
                if (!string.IsNullOrWhiteSpace(checkOutSumBillRequest.BillNo))
                {
                    bool bExist = false;
                    // A bill already in progress returns an empty, error-free result, so
                    // CheckOutSum shows no failure notice for the duplicate push. A
                    // whitespace-only BillNo skips this guard and is never added to the cache.
                    if (WM_BillNoCache.TryGetValue(checkOutSumBillRequest.BillNo, out bExist) && bExist)
                    {
                        var msg = $"RpcPushWwm4Proxy.CheckOutSumSave：订单[{checkOutSumBillRequest.BillNo}]数据：同时推送.";
                        GLog.Instance.WriteLog(msg);
                        return res;
                    }
                    else
                    {
                        WM_BillNoCache.Add(checkOutSumBillRequest.BillNo, true);
                    }
                }
                #endregion
                if (string.IsNullOrEmpty(checkOutSumBillRequest.BillNo))
                {
                    res.ErrMessage = "订单号为空！";
                    return res;
                }

                // A bill already stored offline counts as checked out: it returns success with no
                // data after releasing the cache entry.
                if (m_saleorderdao.ExistOffline(checkOutSumBillRequest.BillNo.Trim()).Data)
                {
                    GLog.Instance.WriteLog($"订单[{checkOutSumBillRequest.BillNo}]已结账");
                    WM_BillNoCache.Remove(checkOutSumBillRequest.BillNo);
                    return res;
                }

                var cachOrderRes = GetTableCachePayOrder(checkOutSumBillRequest.BillNo);
                if (!string.IsNullOrWhiteSpace(cachOrderRes.ErrMessage))
                {
                    // For looped pushes, a missing or failed cached order is dropped silently. No
                    // error message means CheckOutSum will not notify or save an error bill.
                    if (!checkOutSumBillRequest.Loop)
                    {
                        res.ErrMessage = cachOrderRes.ErrMessage;
                    }
                    WM_BillNoCache.Remove(checkOutSumBillRequest.BillNo);
                    return res;
                }
                if (cachOrderRes.Data == null)
                {
                    if (!checkOutSumBillRequest.Loop)
                    {
                        res.ErrMessage = $"订单数据不存在";
                    }
                    WM_BillNoCache.Remove(checkOutSumBillRequest.BillNo);
                    return res;
                }
                // The cached pay order is removed before the order is processed. A later failure
                // therefore cannot pick it up from this cache again, and CheckOutSum saves it as
                // an error bill instead.
                RemoveTableCachePayOrder(checkOutSumBillRequest.BillNo);
                _checkOutSumRequest = cachOrderRes.Data;
                // Data is set to the cached request now so CheckOutSum can recover it on any later
                // failure. On success it is replaced by the TakeNo.
                res.Data = cachOrderRes.Data;
                string billNo = _checkOutSumRequest.billno;
                SaleOrderData saleOrderData = _checkOutSumRequest.SaleOrder;
                if (saleOrderData != null)
                {
                    // Every pass gives the order a new OrderId and marks its AuxData action as
                    // "new" before it is saved.
                    saleOrderData.OrderId = Guid.NewGuid().ToString();
                    saleOrderData.AuxData = new AuxData() { Action = "new" };
                    if (saleOrderData.CustomerInfo == null)
                    {
                        saleOrderData.CustomerInfo = new OrderCustomerData();
                    }
                }

                if (saleOrderData == null)
                {
                    res.ErrMessage = string.IsNullOrEmpty(res.ErrMessage) ? $"本地无法找到订单[{billNo}]的数据,无法结账！" : res.ErrMessage;
                    return res;
                }

                // A payment already on the order whose PayCardNo equals out_trade_no means this
                // payment was recorded before, so the push is rejected.
                if (!string.IsNullOrEmpty(_checkOutSumRequest.out_trade_no) &&
                    saleOrderData.PayList.Where(f => f.PayCardNo == _checkOutSumRequest.out_trade_no).Count() > 0)
                {
                    res.ErrMessage = $"订单[{billNo}]已存在，并已支付，请在订单界面查看！";
                    return res;
                }
                // The guest count is replaced only when the order holds 1 (or a negative count)
                // and the request asks for more than 1. For example, 1 with personnum 3 becomes 3,
                // while 0 or 2 stay as they are.
                if (saleOrderData.ConsumerCount <= 1 && _checkOutSumRequest.personnum > 1 && saleOrderData.ConsumerCount != 0)
                {
                    saleOrderData.ConsumerCount = _checkOutSumRequest.personnum;
                }
                saleOrderData.OperatorData = GetDefaultOperatorData();
                // BillDate is reset to the time of this checkout, not kept from the cached order.
                saleOrderData.BillDate = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
                // TakeNo keeps the order's own value first, then the request's value, then the
                // current take number. If that lookup fails, TakeNo stays empty.
                if (string.IsNullOrEmpty(saleOrderData.TakeNo))
                {
                    if (!string.IsNullOrEmpty(_checkOutSumRequest.TakeNo))
                    {
                        saleOrderData.TakeNo = _checkOutSumRequest.TakeNo;
                    }
                    else
                    {
                        var takeNoRes = TakeNoProxy.Instance.GetCurrentTakeNo();
                        if (string.IsNullOrEmpty(takeNoRes.ErrMessage))
                        {
                            saleOrderData.TakeNo = takeNoRes.Data;
                        }
                    }
                }


                // A member that cannot be resolved is ignored here and the checkout continues
                // without member data.
                if (!string.IsNullOrEmpty(_checkOutSumRequest.memberno))
                {
                    //会员结账
                    var memberRes = ConvertToMember(_checkOutSumRequest.memberno);
                    if (memberRes.Data != null)
                    {
                        saleOrderData.MemberId = memberRes.Data.MemberId;
                        saleOrderData.MemberInfo = memberRes.Data;
                    }
                }
                // The consumption and remaining-balance figures come from the request as given,
                // whether the member was set above or was already on the cached order.
                if (saleOrderData.MemberInfo != null)
                {
                    saleOrderData.MemberInfo.ConsumeAmount = _checkOutSumRequest.num_payrealamount;
                    saleOrderData.MemberInfo.RemainAmount = _checkOutSumRequest.card_remain;
                    //本次消费信息
                    ConsumeInfoData thisMemberConsumeInfoData = new ConsumeInfoData();
                    thisMemberConsumeInfoData.ConsumeAmount = _checkOutSumRequest.num_payrealamount;
                    saleOrderData.MemberInfo.CurrentConsumeInfoData = thisMemberConsumeInfoData;
                    _checkOutSumRequest.memberid = saleOrderData.MemberId;
                }

                // The sell-out check runs only for kind "0".
                if (_checkOutSumRequest.kind == "0")
                {
                    var isSellOutRes = IsItemsSellOut(saleOrderData.ItemList, false);
                    if (!string.IsNullOrWhiteSpace(isSellOutRes.ErrMessage))
                    {
                        res.ErrMessage = isSellOutRes.ErrMessage;
                        return res;
                    }
                }
                var paylistRes = ConvertToPayItemData(_checkOutSumRequest);
                if (!string.IsNullOrEmpty(paylistRes.ErrMessage))
                {
                    res.ErrMessage = paylistRes.ErrMessage;
                    return res;
                }
                // When the order already has payments, the new list is appended only if no
                // existing payment matches the first new item on PayOrderNo, PayAmount and
                // PayAction. This keeps a repeated push from doubling the payments.
                if (saleOrderData.PayList != null && saleOrderData.PayList.Count() > 0)
                {
                    var first_paydata = paylistRes.Data.First();
                    if (saleOrderData.PayList.Find(f => f.PayOrderNo == first_paydata.PayOrderNo && f.PayAmount == first_paydata.PayAmount && f.PayAction == first_paydata.PayAction) == null)
                    {
                        saleOrderData.PayList.AddRange(paylistRes.Data);
                    }
                }
                else
                {
                    saleOrderData.PayList = paylistRes.Data;
                }

                MemberCouponQuery memberCouponQuery = new MemberCouponQuery();
                memberCouponQuery.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                // Coupon ids are the PayCardNo values of "COU" payments parsed as long. A
                // non-numeric card number throws and the catch reports it. ToArray never returns
                // null, so only the length check matters.
                memberCouponQuery.MemberCouponId = saleOrderData.PayList.Where(x => x.PayMode.PayModeCode == "COU").Select(x => x.PayCardNo).ToArray().Select(long.Parse).ToArray();
                if (memberCouponQuery.MemberCouponId != null && memberCouponQuery.MemberCouponId.Length > 0)
                {
                    MemberCouponProxy memberCouponProxy = new MemberCouponProxy();
                    var inComeRes = memberCouponProxy.SelectInComeAmount(memberCouponQuery);
                    if (inComeRes.Data != null && inComeRes.Data.Count > 0)
                    {
                        // For each coupon payment, PayMode is replaced by the matching system
                        // pay-mode entry. PayDiffAmount becomes the coupon's income amount minus
                        // the paid amount, for example income 8 and payment 10 give -2. Only
                        // income rows with Type 1 are used.
                        foreach (var item in saleOrderData.PayList)
                        {
                            if (item.PayMode.PayModeCode == "COU")
                            {
                                var temp_PayMode = SystemParmProxy.payModeDataList.Where(x => x.PayModeCode == item.PayMode.PayModeCode).FirstOrDefault();
                                if (temp_PayMode != null)
                                {
                                    item.PayMode = temp_PayMode;
                                }
                                var temp_Data = inComeRes.Data.Where(x => x.ECouponId.ToString() == item.PayCardNo && x.Type == 1).FirstOrDefault();
                                if (temp_Data != null)
                                {
                                    item.PayDiffAmount = temp_Data.InComeAmount - item.PayAmount;
                                }
                            }
                        }
                    }
                }
                if (saleOrderData.PayList != null && saleOrderData.PayList.Count > 0)
                {
                    saleOrderData.PayState = OrderPayState.已付款;
                }
                OtherSettingProxy otherSettingProxy = new OtherSettingProxy("WctTakeAwayAuto");
                // An underpaid order is still saved, but it is not auto-accepted below.
                if (saleOrderData.SaleAmount > saleOrderData.PayAmount)
                {
                    tenantSellOutCheck = false;
                }

                // The order is saved before auto-acceptance. The state changes made after this
                // point are applied to the in-memory object.
                var saleOrderRes = m_saleorderproxy.Save(saleOrderData, true, true);
                if (!string.IsNullOrEmpty(saleOrderRes.ErrMessage))
                {
                    res.ErrMessage = saleOrderRes.ErrMessage;
                    return res;
                }

                // Later branches compare against this text, so SelfTake is "自取" and every other
                // deliver type is treated as "配送".
                string deliver = saleOrderData.OrderDeliverType == OrderDeliverType.SelfTake ? "自取" : "配送";
                string m_Sender_NoticeTitle = $"您有一笔新的微外卖{deliver}订单，请及时处理！";
                string m_Sender_VoiceMsg = $"您有一笔新的微外卖{deliver}订单，请及时处理！";
                if (otherSettingProxy.GetWctTakeAwayAuto() && tenantSellOutCheck)
                {
                    // The state is set before printing and committing so both see the order as
                    // accepted.
                    saleOrderData.State = OrderState.出单厨打;
                    PrintOrder(saleOrderData, saleOrderData.ItemList);
                    var _res = CommitOrder(saleOrderData);
                    if (!string.IsNullOrEmpty(_res.ErrMessage))
                    {
                        // A commit error does not stop the messages, delivery and notice below.
                        // Because ErrMessage is now set, CheckOutSum replaces the final notice
                        // with an error notice, and res.Data becomes the TakeNo, so no error bill
                        // is saved.
                        res.ErrMessage = _res.ErrMessage;
                    }

                    //发送短信
                    string dishNameStr = string.Join(",", saleOrderData.ItemList.Select(c => c.ItemName + "*" + c.SaleQuantity.ToString()).ToList());
                    // Only the first three items are listed when there are more. For example, five
                    // items give "A*1,B*2,C*1...".
                    if (saleOrderData.ItemList.Count() > 3)
                    {
                        dishNameStr = string.Join(",", saleOrderData.ItemList.Take(3).Select(c => c.ItemName + "*" + c.SaleQuantity.ToString()).ToList()) + "...";
                    }
                    // The SMS is sent only for self-take orders that have a telephone number.
                    if (saleOrderData.CustomerInfo != null && !string.IsNullOrWhiteSpace(saleOrderData.CustomerInfo.Telephone)
                        && deliver== "自取")
                    {
                        string showArriveNote = saleOrderData.CustomerInfo.ArriveNote.Contains("1900") ? "现在下单" : saleOrderData.CustomerInfo.ArriveNote;
                        SmsMessage smsMessage = new SmsMessage
                        {
                            Phone = saleOrderData.CustomerInfo.Telephone,
                            SendTitle = "外卖接单成功提醒",
                            Content = "尊敬的" + saleOrderData.CustomerInfo.Telephone + "客户您好,门店" +
                            "(" + SysEnvironment.LoginData.OperatorData.BranchName + ")" + "已接到您的下单品项" +
                            "【" + dishNameStr + "】,请留意您的取餐号" +
                            "【" + saleOrderData.TakeNo + "】，自取时间【" + showArriveNote + "】",
                            Remark = ""
                        };
                        new WeChatMessageService().SendSMS(smsMessage);
                    }

                    //按模板发送微信推送
                    WeChatMessage weChatMessage = new WeChatMessage
                    {
                        MemberId = saleOrderData.MemberId.ToString(),
                        TemplateType = 5,
                        Title = "接单成功通知",
                        First = "餐厅已确定您的订单，菜品正在制作中，请耐心等候",
                        Keyword1 = SysEnvironment.LoginData.OperatorData.BranchName,
                        Keyword2 = saleOrderData.BillDate,
                        Keyword3 = dishNameStr,
                        Keyword4 = saleOrderData.SaleAmount.ToString("0.00") + "元",
                        Remark = string.IsNullOrWhiteSpace(saleOrderData.TakeNo) ? "" : "请留意您的取餐号【" + saleOrderData.TakeNo + "】"
                    };
                    new WeChatMessageService().SendWeChatMessage(weChatMessage);
                    m_Sender_NoticeTitle = $"您有一笔新的微外卖{deliver}订单，已为您自动接单，请及时处理！";
                    m_Sender_VoiceMsg = $"您有一笔新的微外卖{deliver}订单，已为您自动接单，请及时处理！";
                    //当配送类型为配送单，且开启自动配送
                    if (otherSettingProxy.GetWctTakeAwayAutoDelivery() && deliver == "配送")
                    {
                        if (saleOrderData.State == OrderState.顾客结账 || saleOrderData.State == OrderState.出单厨打)
                        {
                            m_Sender_NoticeTitle = $"您有一笔新的微外卖{deliver}订单，已为您自动接单，请及时配送！";
                            m_Sender_VoiceMsg = $"您有一笔新的微外卖{deliver}订单，已为您自动接单，请及时配送！";
                            saleOrderData.CustomerInfo.SendName = SysEnvironment.LoginData.OperatorData.UserName;
                            WctTakeAwayProxy wctTakeAwayProxy = new WctTakeAwayProxy();
                            // A failed delivery request is only logged and changes the notice
                            // text. The delivery slip is still printed and the state still moves
                            // to 派送中.
                            Microsoft.Common.SQLResult<JObject> deliveringOrderRes = wctTakeAwayProxy.DeliveringOrder(saleOrderData);
                            if (!string.IsNullOrEmpty(deliveringOrderRes.ErrMessage))
                            {
                                GLog.Instance.WriteLog(string.Format("微外卖订单自动配送失败：订单[{0}]，异常信息：{1}", billNo, deliveringOrderRes.ErrMessage));
                                m_Sender_NoticeTitle = $"您有一笔新的微外卖{billNo ?? ""}{deliver}订单，打印外送单失败，请及时处理！";
                                m_Sender_VoiceMsg = $"您有一笔新的微外卖{billNo ?? ""}{deliver}订单，打印外送单失败，请及时处理！";
                            }
                            PrintTemplate printTemplate = new PrintTemplate();
                            Microsoft.Common.SQLResult<string> printResult = printTemplate.WctTakeAwayBill(saleOrderData, saleOrderData.ItemList, "外送单", 1);
                            if (!string.IsNullOrEmpty(printResult.ErrMessage))
                            {
                                GLog.Instance.WriteLog(string.Format("微外卖外送单打印失败：{0}", printResult.ErrMessage));
                            }
                            saleOrderData.State = OrderState.派送中;
                        }
                    }
                }

                // The final notice depends on which branches ran. CheckOutSum overwrites it when
                // ErrMessage is set.
                m_completeEventParam = new CheckOutSumParam
                {
                    NoticeMsg = m_Sender_NoticeTitle,
                    VoiceMsg = m_Sender_VoiceMsg,
                }; 
                // The result of removing the stored order is not checked, so a failure there does
                // not affect the checkout result.
                RemoveRedisOrder(saleOrderData.OrderNo);
                res.Data = saleOrderData.TakeNo;
                WM_BillNoCache.Remove(checkOutSumBillRequest.BillNo);

            }
            catch (Exception ex)
            {
                // An exception keeps whatever Data was already set, so after the cached order was
                // loaded CheckOutSum can still save it as an error bill.
                res.ErrMessage = ex.Message;
                GLog.Instance.WriteLog($"wmCheckOutSumSave异常：{ex.ToString()}");
            }
            return res;
        }

        /// <summary>
        /// 打印微外卖订单、厨打
        /// </summary>
        private void PrintOrder(SaleOrderData saleOrderData, List<SaleItemData> saleItemDatas)
        {
            //厨打
            DishOutProxy dishout = new DishOutProxy();
            // The dish-out save is outside any try, so an exception here reaches CheckOutSumSave's
            // catch and fails the checkout. Kitchen print errors below are only logged.
            dishout.DishoutSave(saleOrderData, saleItemDatas);
            try
            {
                KitchenPrintProxy kitchenPrintProxy = new KitchenPrintProxy();
                kitchenPrintProxy.KitPrint(saleOrderData, saleItemDatas, KitPrintType.Order);
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog(string.Format("微外卖厨打失败：{0}", ex));
            }
            //小票、标签
            Task.Factory.StartNew(() =>
            {
                //小票
                PrintTemplate printTemplate = new PrintTemplate();
                Microsoft.Common.SQLResult<string> printResult = printTemplate.SaleReceipt(saleOrderData, saleItemDatas, "结账单", false, 1, saleOrderData.FromType);
                // Errors containing "未开启" are not logged.
                if (!string.IsNullOrEmpty(printResult.ErrMessage) && !printResult.ErrMessage.Contains("未开启"))
                {
                    GLog.Instance.WriteLog(string.Format("微外卖小票打印失败：{0}", printResult.ErrMessage));
                }

                //打印微外卖自取单
                if (saleOrderData.OrderDeliverType == OrderDeliverType.SelfTake)
                {
                    PrintTemplate pickupTemplate = new PrintTemplate();
                    // Self-take orders also print the same "外送单" template used for delivery slips.
                    printResult = pickupTemplate.WctTakeAwayBill(saleOrderData, saleItemDatas, "外送单", 1);
                    if (!string.IsNullOrEmpty(printResult.ErrMessage))
                    {
                        GLog.Instance.WriteLog(string.Format("微外卖自取单打印失败：{0}", printResult.ErrMessage));
                    }
                }

                //标签打印
                try
                {
                    PrintTemplate labelTemplate = new PrintTemplate();
                    labelTemplate.PrintLabel(saleOrderData, saleItemDatas, true, 1);
                }
                catch (Exception ex)
                {
                    GLog.Instance.WriteLog(string.Format("微外卖标签打印失败：{0}", ex));
                }
            });
            UpdateProgressState(saleOrderData);
        }
        
        /// <summary>
        /// 微外卖订单-删除本地 Redis 中的微外卖订单
        /// </summary>
        private RpcResult<bool> RemoveRedisOrder(string billNo)
        {
            // Posts the bill number as {"BillNo": ...} to the configured endpoint. The response is
            // not inspected, so Data is true whenever the post does not throw.
            RpcResult<bool> res = new RpcResult<bool>();
            try
            {
                JObject param = new JObject();
                param["BillNo"] = billNo;
                SysHttpHelper.HttpPost<JObject>(SysConfig.SetScanCodeUrl(SysConfig.WTA_REMOVEREDISORDER), param);
                res.Data = true;
            }
            catch (Exception ex)
            {
                res.ErrMessage = ex.Message;
                res.Data = false;
            }
            return res;
        }
    }
}
