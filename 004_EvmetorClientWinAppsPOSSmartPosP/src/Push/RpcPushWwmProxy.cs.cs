/*
 * Receives pushed RPC requests for online takeaway orders and turns them into local POS orders,
 * payments and printouts. All deserializes the request, picks a handler by QueryType, logs the
 * request and the reply, and afterwards may raise CompleteEvent on a background task.
 * RequestOfflineDataV2 is the order intake: it converts the pushed dish and memo JSON into a
 * SaleOrderData, releases stock held by an earlier copy of the same bill, checks and deducts
 * sell-off stock, applies promotions, saves the order and replies with per-line detail JSON.
 * CheckOutSum later attaches the online payment to that saved order. It then either auto-accepts
 * the order (print, commit, upload, delete the local copy) or saves it for the cashier, and leaves
 * a message in m_completeEventParam, which All reads once the handler returns. The stock rollback
 * list, the Convert helpers and the print helpers are shared by these handlers.
 */
using Microsoft.Common;
using Newtonsoft.Json;
using Npgsql;
using RabbitQMClient;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPos.LocalDAL.Push;
using Evmetor.Client.WinApps.POS.SmartPos.LocalDAL.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.AttachProperty;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.wct3;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.AOP.Promotion;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.BaseInfo.Offline;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.DataExchange;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Lock;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Push.ApiRequest.OrderClient;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.SellOff;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Setting.KitchenPrint;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Setting.OtherSetting;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Setting.PrintTicket.PrintModel;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.Takeaway.Wwm;
using Evmetor.Client.WinApps.POS.SmartPos.SerivceDAL.BillData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EasyConfig;
using EasyConfig.Model;
using System.Windows.Forms;
using WCT3.PBWebBrowser;
using Newtonsoft.Json.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.Push
{
    /// <summary>
    /// The proxies are created once per instance and reused by every push handled through it.
    /// m_completeEventParam carries a value from a handler back to All, so calls that overlap on
    /// one instance share that field.
    /// </summary>
    public class RpcPushWwmProxy : BaseRpcPushProxy
    {
        private readonly ItemProxy m_itemproxy = new ItemProxy();
        private readonly MemberProxy m_memberproxy = new MemberProxy();
        /// <summary>
        /// Used only for the Insert of a freshly converted order during intake. Every lookup,
        /// update, save and delete of existing orders goes through m_saleorderproxy instead.
        /// </summary>
        private readonly SaleOrderDao m_saleorderdao = new SaleOrderDao();
        private readonly SaleOrderProxy m_saleorderproxy = new SaleOrderProxy();
        private readonly OfflineOrderProxy m_offlineorderproxy = new OfflineOrderProxy();
        private readonly PayModeProxy m_paymodeproxy = new PayModeProxy();
        private readonly DeskProxy m_deskproxy = new DeskProxy();
        private readonly PBWebBrowserProxy m_pbwebbrowserproxy = new PBWebBrowserProxy();
        private readonly SellOffProxy m_sellOffProxy = new SellOffProxy();
        private readonly TableLockProxy m_tableLockProxy = new TableLockProxy();
        private readonly SQLiteMainLockProxy m_mainLockProxy = new SQLiteMainLockProxy();
        private readonly Config m_config = EasyConfigCy.Instance.Config;
        /// <summary>
        /// Message for CompleteEvent. All clears it before dispatching, and only CheckOutSum
        /// assigns it, after a successful auto-accept or save. All raises the event only when it is
        /// non-null after the handler returns.
        /// </summary>
        private object m_completeEventParam = null;

        /// <summary>
        /// 推送数据接口
        /// </summary>
        /// <param name="_request"></param>
        /// <returns></returns>
        public override RpcResult<object> All(string _request)
        {
            // Cleared first so that a message left over from an earlier checkout on this instance
            // cannot raise an event for an unrelated request.
            m_completeEventParam = null;
            // No try block guards All itself. Malformed JSON, or JSON that deserializes to null,
            // throws to the caller before any handler runs or anything is logged.
            BaseRpcRequest _data = Newtonsoft.Json.JsonConvert.DeserializeObject<BaseRpcRequest>(_request);

            GLog.Instance.WriteLog(_data.QueryType.ToString() + "微外卖Rpc推送：" + _request, GLogEnum.V3PrintLog);
            RpcResult<object> returndata = new RpcResult<object>();

            // Each handler catches its own exceptions and reports them in ErrMessage. A QueryType
            // that is not listed leaves returndata as a new, empty result, and that empty result
            // is still logged and returned.
            switch (_data.QueryType)
            {
                case QueryType.GetBillNo: returndata = GetBillNo(_data); break;
                case QueryType.RequestOfflineDataV2: returndata = RequestOfflineDataV2(_data); break;
                case QueryType.CheckPay: returndata = CheckPay(_data); break;
                case QueryType.Finnish: returndata = Finnish(_data); break;
                case QueryType.CheckOutSum: returndata = CheckOutSum(_data); break;

            }

            // The event is raised on a background task, so the reply is returned without waiting
            // for subscribers. The closure uses the value captured when the task is queued.
            object completeEventParam = m_completeEventParam;
            // Only CheckOutSum can leave a value here, so the other query types never raise the
            // event. The message and the QueryType are both captured before the task is queued.
            if (completeEventParam != null)
            {
                Task.Factory.StartNew(() =>
                {
                    RpcRabbitClientArgs args = new RpcRabbitClientArgs();
                    args.QueryType = _data.QueryType;
                    args.Param = completeEventParam;
                    // CompleteEvent is not declared in this class, so it comes from
                    // BaseRpcPushProxy. The null-conditional call skips it when nobody subscribed.
                    // Subscribers run on the thread pool, so an exception they throw is not seen
                    // by All or by the RPC reply.
                    CompleteEvent?.Invoke(this, args);
                });
            }

            // The reply is logged after the event task is queued, so the log line may appear
            // before or after the subscribers have run.
            GLog.Instance.WriteLog(_data.QueryType.ToString() + "微外卖Rpc推送返回：" + JsonConvert.SerializeObject(returndata), GLogEnum.V3PrintLog);
            return returndata;
        }

        /// <summary>
        /// Creates a new initial local order with the "WM" argument and returns its OrderNo as
        /// Data. On failure Data is an empty string and ErrMessage explains why.
        /// </summary>
        private RpcResult<object> GetBillNo(BaseRpcRequest data)
        {
            RpcResult<object> returndata = new RpcResult<object>();
            try
            {
                // A missing request, a missing payload or a payload whose text is empty is
                // rejected before any order is created.
                if (data == null || data.QueryData == null || string.IsNullOrEmpty(data.QueryData.ToString()))
                {
                    returndata.ErrMessage = "传入参数不能为空！";
                    return returndata;
                }
                string orderNo = string.Empty;
                var _reqeust = Newtonsoft.Json.JsonConvert.DeserializeObject<GetBillNoRequest>(data.QueryData.ToString());
                // orderNo is still empty at this point, so this branch runs on every valid call
                // and each call creates a fresh order number.
                if (string.IsNullOrEmpty(orderNo))
                {
                    var orderResult = m_saleorderproxy.CreateInitOrder(null, "WM");
                    // The error is copied even when Data is present. OrderNo is read only when
                    // there is no error and Data is non-null, so a failed creation replies with ""
                    // plus the message.
                    returndata.ErrMessage = orderResult.ErrMessage;
                    if (string.IsNullOrEmpty(orderResult.ErrMessage) && orderResult.Data != null)
                    {
                        orderNo = orderResult.Data.OrderNo;
                    }
                }
                returndata.Data = orderNo;
            }
            catch (Exception e)
            {
                returndata.ErrMessage = e.Message;
            }
            return returndata;
        }

        /// <summary>
        /// 获取脱机数据V2
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private RpcResult<object> RequestOfflineDataV2(BaseRpcRequest data)
        {
            // Pipeline for one pushed bill: convert the rows, release stock held by an unaccepted
            // earlier copy, check stock on merged totals, deduct per line, run promotions, drop
            // zero lines, insert, then build the reply. Any early return or exception before the
            // insert gives back what was deducted, so a failed push leaves stock as it was.
            RpcResult<object> returndata = new RpcResult<object>();
            string billnoerr = string.Empty;
            // Holds each (item, quantity) pair that UpdateQuantity has already subtracted for this
            // push. RestoreQuantity can then hand back exactly those amounts and no others.
            List<KeyValuePair<ItemData, decimal>> deducted = new List<KeyValuePair<ItemData, decimal>>();
            try
            {
                var request = JsonConvert.DeserializeObject<RequestOfflineDataV2Request>(data.QueryData.ToString());
                //单据明细--商品列表
                var listDish = Newtonsoft.Json.JsonConvert.DeserializeObject<List<selrofen_u_tmp_orderdish>>(request.midDishDetailJson ?? "");
                //单据明细--商品备注
                var listMemo = Newtonsoft.Json.JsonConvert.DeserializeObject<List<selrofen_u_orderdish_memo>>(request.midMemos ?? "");
                //会员信息
                var memberInfo = JsonConvert.DeserializeObject<MemberInfo>(request.memberJson ?? "");
                //0 外卖订单  1 自提订单
                var _addRessType = request.addRessType;
                //单号
                var _billNo = listDish.First().billno;
                // The bill and table numbers come from the first dish row only. A missing or empty
                // dish list makes First throw here; the catch reports it, and nothing has been
                // deducted yet.
                billnoerr = _billNo;
                //台号
                var _tableNo = listDish.First().tableno;
                //将台号转换为本地账台
                var deskList = GetTableByCardNo(_tableNo);
                // If the desk lookup logged an error, GetTableByCardNo returned null and
                // FirstOrDefault throws into the catch. If it simply found nothing, a placeholder
                // desk named after the pushed table number is used, so CardNo still carries that
                // number.
                var deskData = deskList.FirstOrDefault();
                if (deskData == null)
                {
                    deskData = new DeskData();
                    deskData.DeskName = _tableNo;
                }

                // The converter is given one guest and sets Confirmed; this handler overrides the
                // state to Normal. Normal is the only state that ReturnQuantity deletes, so if the
                // same bill is pushed again this copy can be replaced.
                SaleOrderData saleOrderData = ConvertToSaleOrderData(_billNo, deskData, deskList, listDish, listMemo, 1, _addRessType);
                saleOrderData.State = OrderState.Normal;
                // The pushed guest count replaces the default only when it is positive. Next, the
                // last four characters of OrderNo become CardNo: a bill ending in 0123 gets 0123.
                // A bill number shorter than four characters makes Substring throw into the catch,
                // before any stock is touched.
                if (request.personnum > 0)
                {
                    saleOrderData.ConsumerCount = request.personnum;
                }
                //标记微外卖订单取单号
                saleOrderData.CardNo = saleOrderData.OrderNo.Substring(saleOrderData.OrderNo.Length - 4);
                #region 检查订单数据
                //检查会员
                if (memberInfo != null)
                {
                    // ConvertToMember returns an empty MemberData rather than null when the code
                    // or phone is not found. Only a lookup error aborts the intake; otherwise the
                    // order gets either the member or a blank one.
                    var memberData = ConvertToMember(memberInfo.memberNo);
                    if (!string.IsNullOrEmpty(memberData.ErrMessage))
                    {
                        returndata.ErrMessage = memberData.ErrMessage;
                        return returndata;
                    }
                    saleOrderData.MemberInfo = memberData.Data;
                }

                //退回原订单的估清数量
                RabbitQMClient.SQLResult<bool> returnresult = ReturnQuantity(_billNo);
                // Runs before the stock check. An earlier Normal-state copy of this bill is
                // deleted and its quantities given back first; without that, a re-pushed bill
                // would count its dishes twice against the sell-off limit.
                if (!string.IsNullOrEmpty(returnresult.ErrMessage))
                {
                    returndata.ErrMessage = returnresult.ErrMessage;
                    return returndata;
                }
                //估清数量
                RabbitQMClient.SQLResult<bool> isenoughresult = IsItemsSellOut(saleOrderData.ItemList);
                // The check uses merged totals, so two lines of the same dish with quantities 1
                // and 2 are checked as 3. The deduction below still runs once per line.
                if (!string.IsNullOrEmpty(isenoughresult.ErrMessage))
                {
                    returndata.ErrMessage = isenoughresult.ErrMessage;
                    return returndata;
                }
                // Deduction runs line by line. If a later step fails before the order is saved,
                // the lines already deducted are given back.
                foreach (SaleItemData saleItemData in saleOrderData.ItemList)
                {
                    // Deduction is per top-level line. UpdateQuantity also deducts the catalog
                    // package components of that item, multiplied by the line quantity. A failure
                    // gives back every earlier line of this push before replying.
                    RabbitQMClient.SQLResult<bool> enough = UpdateQuantity(saleItemData.ItemData, saleItemData.SaleQuantity);
                    if (!string.IsNullOrEmpty(enough.ErrMessage))
                    {
                        RestoreQuantity(deducted);
                        returndata.ErrMessage = string.Format("菜品[{0}]估清:{1}", saleItemData.ItemName, enough.ErrMessage);
                        return returndata;
                    }
                    // The pair is recorded only after the deduction succeeds, so the failing line
                    // itself is never given back.
                    deducted.Add(new KeyValuePair<ItemData, decimal>(saleItemData.ItemData, saleItemData.SaleQuantity));
                }
                #endregion

                // CalculatePromotion replaces returndata. On success it is an empty result, which
                // the reply builder overwrites later; on error, stock is restored and its message
                // is returned.
                returndata = CalculatePromotion(saleOrderData);
                if (!string.IsNullOrEmpty(returndata.ErrMessage)) { RestoreQuantity(deducted); return returndata; }

                // Zero-quantity lines are removed only after promotions, so the promotion
                // calculation still sees them but the saved order and the reply do not.
                if (saleOrderData.ItemList != null && saleOrderData.ItemList.Count > 0)
                {
                    //删除数量为0的菜品
                    saleOrderData.ItemList.RemoveAll(f => f.SaleQuantity == 0);
                }

                //保存到本地
                Microsoft.Common.SQLResult<SaleOrderData> returnOrderData = m_saleorderdao.Insert(saleOrderData, null);
                // A failed insert means no order holds the stock, so every deducted line is given
                // back before the error is returned.
                if (!string.IsNullOrEmpty(returnOrderData.ErrMessage))
                {
                    RestoreQuantity(deducted);
                    returndata.ErrMessage = returnOrderData.ErrMessage;
                    return returndata;
                }
                // Cleared once the insert succeeds. A later null result or an exception while
                // building the reply then leaves the stock with the saved order instead of giving
                // it back.
                deducted.Clear();

                SaleOrderData saleOrderResult = returnOrderData.Data;
                // A null result without an error keeps the deduction, because the insert reported
                // success.
                if (saleOrderResult == null)
                {
                    returndata.ErrMessage = string.Format("订单[{0}]保存数据到本地返回值为null", saleOrderData.OrderNo);
                    return returndata;
                }

                // The reply is built from the order the insert returned, not from the in-memory
                // copy, so any values changed by the save are what the caller receives.
                returndata = ConvertToReturnOrderDetailInfoResult(saleOrderResult);
            }
            catch (Exception e)
            {
                // Gives back whatever is still in deducted. After a successful insert the list is
                // empty, so this does nothing there.
                RestoreQuantity(deducted);
                returndata.ErrMessage = e.Message;
            }
            return returndata;
        }

        /// <summary>
        /// Reports whether the pushed bill can be settled online. It must exist locally and must
        /// not carry any payment yet; a lookup error, a missing order or an existing payment each
        /// produce a specific ErrMessage.
        /// </summary>
        private RpcResult<object> CheckPay(BaseRpcRequest data)
        {
            //检查是否可以结账
            RpcResult<object> returndata = new RpcResult<object>();

            try
            {
                var _request = JsonConvert.DeserializeObject<CheckPayRequest>(data.QueryData.ToString());
                string _orderNo = _request.billno;
                if (string.IsNullOrEmpty(_orderNo))
                {
                    returndata.ErrMessage = "传入订单号不能为空！";
                    return returndata;
                }
                var returnOrderData = m_saleorderproxy.SelectByOrderNo(_orderNo);
                // The lookup error is copied first. The generic not-found text is used only when
                // the lookup itself gave no message, so a real database error is not hidden.
                returndata.ErrMessage = returnOrderData.ErrMessage;
                if (returnOrderData.Data == null)
                {
                    if (string.IsNullOrEmpty(returndata.ErrMessage))
                    {
                        returndata.ErrMessage = string.Format("本地无法找到订单[{0}]的数据！", _orderNo);
                    }
                    return returndata;
                }
                // Any existing payment, however small, counts as a partial payment taken at the
                // counter and blocks online settlement.
                if (returnOrderData.Data.PayList != null && returnOrderData.Data.PayList.Count > 0)
                {
                    returndata.ErrMessage = string.Format("订单[{0}]已有部分付款，请到前台进行结账", _orderNo);
                }
                returndata.Data = string.Format("订单[{0}]可以结账", _orderNo);
            }
            catch (Exception e)
            {
                returndata.ErrMessage = e.Message;
            }
            return returndata;
        }

        /// <summary>
        /// 附加内容--订单完成
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private RpcResult<object> Finnish(BaseRpcRequest data)
        {
            // Attaches delivery details to an existing local order and writes it back with Update.
            // The customer block is replaced by a new OrderCustomerData, and Memo is overwritten
            // with vch_memo, even when the pushed fields are empty.
            RpcResult<object> returndata = new RpcResult<object>();

            try
            {
                var request = JsonConvert.DeserializeObject<FinnishRequest>(data.QueryData.ToString());
                string _orderNo = request.billno;
                if (string.IsNullOrEmpty(_orderNo))
                {
                    returndata.ErrMessage = "传入订单号不能为空！";
                    return returndata;
                }
                var returnOrderData = m_saleorderproxy.SelectByOrderNo(_orderNo);
                returndata.ErrMessage = returnOrderData.ErrMessage;
                if (returnOrderData.Data == null)
                {
                    if (string.IsNullOrEmpty(returndata.ErrMessage))
                    {
                        returndata.ErrMessage = string.Format("本地无法找到订单[{0}]的数据！", _orderNo);
                    }
                    return returndata;
                }


                var returndata2 = returnOrderData.Data;
                var orderCustomerData = new OrderCustomerData();
                //送餐地址及时间
                orderCustomerData.ArriveAddress = request.vch_address;
                // The delivery time is kept as text in ArriveNote, in the form yyyy-MM-dd
                // HH:mm:ss; a dt_deliver of 18:30 on some day becomes that day followed by
                // 18:30:00.
                orderCustomerData.ArriveNote = request.dt_deliver.ToString("yyyy-MM-dd HH:mm:ss");
                orderCustomerData.CustomerName = request.vch_person;
                orderCustomerData.Telephone = request.vch_tel;
                returndata2.CustomerInfo = orderCustomerData;
                returndata2.Memo = request.vch_memo;
                // Only the ErrMessage of the update result is read; the returned order data is not
                // used further.
                returnOrderData = m_saleorderproxy.Update(returndata2);
                if (!string.IsNullOrEmpty(returnOrderData.ErrMessage))
                {
                    returndata.ErrMessage = string.Format("本地订单[{0}]的数据更新失败！", _orderNo);
                }
                returndata.Data = string.Format("订单[{0}]信息附加成功！", _orderNo);


            }
            catch (Exception e)
            {
                returndata.ErrMessage = e.Message;
            }
            return returndata;
        }

        /// <summary>
        /// 向POS发起线上付款结账请求
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private RpcResult<object> CheckOutSum(BaseRpcRequest data)
        {
            // Applies an online payment to a saved local order. It then either auto-accepts the
            // order or saves it for manual acceptance. On success Data is the order's CardNo, the
            // four-character take number set at intake, and m_completeEventParam holds the text
            // All sends with CompleteEvent.
            RpcResult<object> returndata = new RpcResult<object>();
            // Starts true and becomes false only when the order's SaleAmount exceeds its
            // PayAmount. It gates auto-acceptance together with the setting.
            bool issuccess = true;
            try
            {
                CheckOutSumRequest request = JsonConvert.DeserializeObject<CheckOutSumRequest>(data.QueryData.ToString());
                string billno = request.billno;
                if (string.IsNullOrEmpty(billno))
                {
                    returndata.ErrMessage = "传入订单号不能为空！";
                    return returndata;
                }
                var returnOrderData = m_saleorderproxy.SelectByOrderNo(billno);
                returndata.ErrMessage = returnOrderData.ErrMessage;
                var saleOrderData = returnOrderData.Data;
                if (saleOrderData == null)
                {
                    if (string.IsNullOrEmpty(returndata.ErrMessage))
                    {
                        returndata.ErrMessage = string.Format("本地无法找到订单[{0}]的数据,无法结账！", billno);
                    }
                    return returndata;
                }
                //就餐人数
                if (saleOrderData.ConsumerCount <= 1 && request.personnum > 1 && saleOrderData.ConsumerCount != 0)
                {
                    // The pushed count is taken only when the stored count is at most one but not
                    // zero, and the pushed count is above one. Stored 1 with request 3 gives 3;
                    // stored 0 stays 0; stored 2 stays 2.
                    saleOrderData.ConsumerCount = request.personnum;
                }
                //桌号取单号
                if (!string.IsNullOrEmpty(request.TakeNo))
                {
                    // A pushed TakeNo wins. Otherwise the CardNo from intake, the last four
                    // characters of the bill number, is used as TakeNo.
                    saleOrderData.TakeNo = request.TakeNo;
                }
                else
                {
                    saleOrderData.TakeNo = saleOrderData.CardNo;
                }
                // The member is looked up again when the request names one and the order has none,
                // or the request matches neither the stored member code nor the stored phone.
                if ((saleOrderData.MemberInfo == null && !string.IsNullOrEmpty(request.memberno)) || (saleOrderData.MemberInfo != null && !string.IsNullOrEmpty(request.memberno) && !((saleOrderData.MemberInfo.MemberCode ?? "").Equals(request.memberno) || (saleOrderData.MemberInfo.Phone ?? "").Equals(request.memberno))))
                {
                    // A lookup happens when the request names a member and either the order has
                    // none, or neither the stored MemberCode nor the stored Phone equals the
                    // request. Lookup errors are ignored here. Data is never null, so an unknown
                    // member becomes a blank MemberData and the block below still runs.
                    RabbitQMClient.SQLResult<MemberData> memberResult = ConvertToMember(request.memberno);
                    saleOrderData.MemberInfo = memberResult.Data;
                }
                if (saleOrderData.MemberInfo != null)
                {
                    // num_payrealamount is written both to ConsumeAmount and to a fresh
                    // CurrentConsumeInfoData, replacing any earlier consume info on the member.
                    saleOrderData.MemberInfo.ConsumeAmount = request.num_payrealamount;
                    var ConsumeInfoData1 = new ConsumeInfoData();
                    ConsumeInfoData1.ConsumeAmount = request.num_payrealamount;
                    saleOrderData.MemberInfo.CurrentConsumeInfoData = ConsumeInfoData1;
                }
                //支付数据转换为微外卖支付
                var payResult = ConvertToPayItemData(request);
                // A payment conversion error aborts here. The edits above exist only on the
                // in-memory order, because nothing has been written back yet.
                if (!string.IsNullOrEmpty(payResult.ErrMessage))
                {
                    returndata.ErrMessage = payResult.ErrMessage;
                    return returndata;
                }
                // New payment lines are appended to existing ones; when the order had none, the
                // converted list becomes PayList directly.
                if (saleOrderData.PayList != null && saleOrderData.PayList.Count() > 0)
                {
                    saleOrderData.PayList.AddRange(payResult.Data);
                }
                else
                {
                    saleOrderData.PayList = payResult.Data;
                }
                // PayState becomes FullPay whenever any payment line exists, whatever the amounts.
                // The amount comparison is made separately just below.
                if (saleOrderData.PayList != null && saleOrderData.PayList.Count > 0)
                {
                    saleOrderData.PayState = OrderPayState.FullPay;
                }
                //检查是否执行自动审单配置
                OtherSettingProxy outtakeawayauto = new OtherSettingProxy("WctTakeAwayAuto");
                // Auto-accept needs both the WctTakeAwayAuto setting and a PayAmount not below
                // SaleAmount. With sale 50 and paid 45 the order goes to manual acceptance even
                // when the setting is on.
                if (saleOrderData.SaleAmount > saleOrderData.PayAmount)
                {
                    issuccess = false;
                }
                // Chooses the wording for the event message: 自取 for self pickup, 配送 for delivery.
                var saleOrderDeliverType = saleOrderData.OrderDeliverType == OrderDeliverType.Self ? "自取" : "配送";
                if (outtakeawayauto.GetWctTakeAwayAuto() && issuccess)
                {
                    // The order is marked Confirmed and printed before CommitOrder runs, so
                    // kitchen and receipt prints are started even if the commit then fails.
                    saleOrderData.State = OrderState.Confirmed;
                    //微外卖打印
                    PrintOrder(saleOrderData, saleOrderData.ItemList);
                    // CommitOrder posts the order, saves it to the offline store, uploads it and
                    // on success deletes the local copy. Any error it reports is returned, and no
                    // event message is set.
                    RabbitQMClient.SQLResult<bool> sqlResult = CommitOrder(saleOrderData);
                    returndata.ErrMessage = sqlResult.ErrMessage;
                    if (!string.IsNullOrEmpty(sqlResult.ErrMessage))
                    {
                        returndata.ErrMessage = sqlResult.ErrMessage;
                        return returndata;
                    }
                    // Set only after a successful commit, so All raises CompleteEvent only for an
                    // order that was actually accepted.
                    m_completeEventParam = string.Format("微外卖{1}订单[{0}]已线上付款并自动接单！", billno ?? "", saleOrderDeliverType);
                }
                else
                {
                    //保存订单为已下单
                    Microsoft.Common.SQLResult<SaleOrderData> returnOrderData2 = m_saleorderproxy.Save(saleOrderData);
                    // Manual path: Save writes the payment, member and take number back to the
                    // local order. The stored State is not changed here; the message tells the
                    // cashier to accept the order.
                    returndata.ErrMessage = returnOrderData2.ErrMessage;
                    if (!string.IsNullOrEmpty(returnOrderData2.ErrMessage))
                    {
                        returndata.ErrMessage = returnOrderData2.ErrMessage;
                        return returndata;
                    }
                    m_completeEventParam = string.Format("微外卖{1}订单[{0}]已线上付款,请注意接单！", billno ?? "", saleOrderDeliverType);
                }
                // The reply carries CardNo, the take number set at intake, rather than the TakeNo
                // chosen above.
                returndata.Data = saleOrderData.CardNo;


            }

            catch (Exception e)
            {
                returndata.ErrMessage = e.Message;
            }
            return returndata;
        }

        #region Convert
        /// <summary>
        /// 转换为本地订单数据
        /// </summary>
        /// <param name="billno"></param>
        /// <param name="deskData"></param>
        /// <param name="_deskList"></param>
        /// <param name="listDish"></param>
        /// <param name="listMemo"></param>
        /// <param name="consumerCount"></param>
        /// <param name="addRessType"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public SaleOrderData ConvertToSaleOrderData(string billno, DeskData deskData, List<DeskData> _deskList, List<selrofen_u_tmp_orderdish> listDish, List<selrofen_u_orderdish_memo> listMemo, int consumerCount, int addRessType, string operId = "")
        {
            // Copies tenant and branch from the logged-in operator, takes the table name and area
            // from deskData, adds each non-null desk in _deskList as a master desk, converts the
            // lines and totals SaleAmount. Any failure is rethrown with a conversion prefix.
            SaleOrderData returndata = new SaleOrderData();
            try
            {
                returndata.OrderNo = billno;
                returndata.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                returndata.TenantCode = SysEnvironment.LoginData.OperatorData.TenantCode;
                returndata.TenantName = SysEnvironment.LoginData.OperatorData.TenantName;
                returndata.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
                returndata.BranchCode = SysEnvironment.LoginData.OperatorData.BranchCode;

                returndata.CardNo = deskData.DeskName;
                returndata.AreaName = deskData.AreaName;

                returndata.DiscountRate = 100;
                returndata.DiscountType = DiscountType.Normal;
                returndata.ConsumerCount = consumerCount;
                returndata.SaleType = OrderType.Normal;
                returndata.FromType = OrderFromType.SelfPlusCash; //微外卖固定自助
                returndata.State = OrderState.Confirmed; //不设置为新单
                returndata.PayState = OrderPayState.NoPay;

                #region 台号
                returndata.DeskList = new List<DeskData>();
                foreach (DeskData bdDesk in _deskList)
                {
                    // A later desk's non-empty AreaName overrides the earlier value. With two
                    // desks in areas A and B, the order ends in area B.
                    if (bdDesk != null && !string.IsNullOrEmpty(bdDesk.ToString()))
                    {
                        if (!string.IsNullOrEmpty(bdDesk.AreaName))
                        {
                            returndata.AreaName = bdDesk.AreaName;
                        }
                        // Every desk kept is flagged as master, so an order pushed with several
                        // desks has several masters.
                        bdDesk.IsMaster = "1";
                        returndata.DeskList.Add(bdDesk);
                    }
                }
                #endregion

                #region --操作员信息
                returndata.OperatorData = SysEnvironment.LoginData.OperatorData;
                #endregion

                returndata.Memo = "";
                // The order memo is the memo row with id 0. Dish-level memos use the dish's own
                // id, so they are not confused with it.
                if (listDish != null && listDish.Count > 0)
                {
                    var memo = listMemo?.Find(f => f.id == 0);
                    if (memo != null)
                    {
                        returndata.Memo = memo.print_memo;
                    }
                }

                returndata.CustomerInfo = null;

                #region 查数据获得最早的一条菜品时间并赋值
                // BillDate is the earliest operdate among the dishes. Rows at 12:05 and 12:01 give
                // 12:01. An empty list makes Min throw, and the catch turns that into the
                // conversion error.
                returndata.BillDate = listDish.Select(f => f.operdate).Min().ToString("yyyy-MM-dd HH:mm:ss");
                #endregion
                // ---时段
                returndata.TimeSegment = SysEnvironment.WorkTimeSegment;
                // ---营业日期
                returndata.EndBillDate = SysEnvironment.WorkTime;
                returndata.UpdateTime = SysEnvironment.WorkTime;
                returndata.SourceBillNo = ""; // ---相关销售单号
                returndata.ReturnReason = "";
                // Lines are converted before the delivery type and totals, because the total below
                // sums the converted lines.
                returndata.ItemList = ConvertToSaleItemData(listDish, listMemo);

                // Only 0 means delivery; every other value means self pickup, so 1 and 2 both
                // become Self.
                if (addRessType == 0)
                {
                    returndata.OrderDeliverType = OrderDeliverType.Distribution;
                }
                else
                {
                    returndata.OrderDeliverType = OrderDeliverType.Self;
                }

                // SaleAmount is each line's real amount plus its add-on, child add-on and child
                // price amounts. A line with 20, 3, 0 and 2 adds 25. AddPremium recomputes the
                // total the same way after premiums are added.
                returndata.SaleAmount = 0;
                foreach (var item in returndata.ItemList)
                {
                    returndata.SaleAmount += item.SaleRealAmount + item.AttachAmount + item.ChildAttachAmount + item.ChildddPriceAmount;
                }
            }
            catch (Exception e)
            {
                // The new exception keeps only the message text. The original exception is not
                // attached as InnerException, so its stack trace is lost.
                throw new Exception(string.Format("微外卖下单转换数据:{0}", e.Message));
            }
            return returndata;
        }

        /// <summary>
        /// 转换菜品
        /// </summary>
        /// <param name="listDish"></param>
        /// <param name="listMemo"></param>
        /// <returns></returns>
        public List<SaleItemData> ConvertToSaleItemData(List<selrofen_u_tmp_orderdish> listDish, List<selrofen_u_orderdish_memo> listMemo)
        {
            // Turns dish rows into top-level sale lines. Package children (suitflag Y) are nested
            // under their parent (suitflag P), and each child's surcharge is folded into the
            // parent's prices while the child itself is priced at zero.
            List<SaleItemData> returndata = new List<SaleItemData>();
            try
            {
                // Rows are processed in ascending id. A parent row with a lower id than its
                // children is then seen first. Children find their parent by comparing suitno with
                // the parent's ItemId text.
                var listDishOrderBy = listDish.OrderBy(f => f.id).ToList();

                SaleItemData packageItemTemp = null;

                foreach (selrofen_u_tmp_orderdish _dish in listDishOrderBy)
                {
                    SaleItemData saleItemData = new SaleItemData();

                    // The parent is remembered before its fields are filled.
                    // ConvertToSaleItemDataDetail fills the same object, so ItemId is set by the
                    // time a child compares against it.
                    if (_dish.suitflag == "P")
                    {
                        packageItemTemp = saleItemData;
                    }

                    // Memos for this row must match its billno, tableno and id. With no memo list
                    // this is null, which ConvertToAttachProperty treats as no add-ons.
                    List<selrofen_u_orderdish_memo> memos = listMemo?.FindAll(f => f.billno == _dish.billno && f.tableno == _dish.tableno && f.id == _dish.id);
                    var convertResult = ConvertToSaleItemDataDetail(saleItemData, _dish, memos);
                    // Conversion errors are only logged; the partly filled line is still added to
                    // the order.
                    if (!string.IsNullOrEmpty(convertResult.ErrMessage))
                    {
                        GLog.Instance.WriteLog("微外卖" + convertResult.ErrMessage, GLogEnum.V3PrintLog);
                    }

                    //套餐子菜品,挂在父菜品下;
                    if (_dish.suitflag == "Y")
                    {
                        // If the most recent parent does not match suitno, the last top-level line
                        // with the same OrderNo and a matching ItemId is used instead. When
                        // neither matches, the child row is dropped from the order.
                        if (packageItemTemp == null || packageItemTemp.ItemId.ToString() != _dish.suitno)
                        {
                            packageItemTemp = returndata.FindLast(f => f.OrderNo == _dish.billno && f.ItemId.ToString() == _dish.suitno);
                            if (packageItemTemp == null)
                            {
                                continue;
                            }
                        }

                        if (packageItemTemp.ChildItems == null)
                        {
                            packageItemTemp.ChildItems = new List<SaleItemData>();
                        }

                        //子行号信息;
                        saleItemData.ParentNo = packageItemTemp.RowNo;

                        // A child line itself costs nothing. Its price, and the catalog retail
                        // price of its item, are zeroed so that only the parent carries the
                        // amount.
                        saleItemData.OriginalPrice = 0;
                        saleItemData.SalePrice = 0;
                        if (saleItemData.ItemData != null && saleItemData.ItemData.PriceData != null)
                        {
                            saleItemData.ItemData.PriceData.RetailPrice = 0;
                        }

                        // For a surcharge (amt_add), any add-on amount already inside it is
                        // subtracted before the rest goes to the parent. amt_add 5 with
                        // AttachAmount 2 adds 3 to each parent price field; amt_add 1 with
                        // AttachAmount 2 adds the full 1.
                        if (_dish.amt_add > 0)
                        {
                            decimal itemPrice = _dish.amt_add;

                            //微外卖2.0 凉菜包含加料价格,套餐主菜没有;
                            //保存的时候会减掉加料原价;
                            if (itemPrice >= saleItemData.AttachAmount
                                && saleItemData.AttachAmount > 0)
                            {
                                itemPrice -= saleItemData.AttachAmount;
                            }

                            packageItemTemp.OriginalPrice += itemPrice;
                            packageItemTemp.SalePrice += itemPrice;
                            packageItemTemp.VipPrice += itemPrice;
                            packageItemTemp.ItemVipPrice += itemPrice;
                            packageItemTemp.PackageAddPrice += itemPrice;

                            if (packageItemTemp.ItemData != null)
                            {
                                packageItemTemp.ItemData.VipPrice += itemPrice;

                                if (packageItemTemp.ItemData.PriceData != null)
                                {
                                    packageItemTemp.ItemData.PriceData.RetailPrice += itemPrice;
                                }
                            }

                            // The parent's discount is recomputed from the new totals: SalePrice
                            // 33 and OriginalPrice 36 give about 91.67. If OriginalPrice is still
                            // zero, the decimal division throws and the catch rethrows it.
                            packageItemTemp.DiscountRate = packageItemTemp.SalePrice / packageItemTemp.OriginalPrice * 100;
                        }
                        packageItemTemp.ChildItems.Add(saleItemData);
                    }
                    else
                    {
                        // Parents, ordinary dishes and fee rows all land at the top level. Only Y
                        // rows go under a parent.
                        returndata.Add(saleItemData);
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure while converting rows aborts the whole order; the catch in
                // RequestOfflineDataV2 then reports it.
                throw new Exception("下单转换微外卖订单为本地订单异常:" + e.Message);
            }
            return returndata;
        }

        /// <summary>
        /// 转换菜品
        /// </summary>
        /// <param name="saleItemData">本地菜品</param>
        ///  <param name="dish">菜品</param>
        ///  <param name="listMemo">菜品备注</param>
        /// <returns></returns>
        public RabbitQMClient.SQLResult<SaleItemData> ConvertToSaleItemDataDetail(SaleItemData saleItemData, selrofen_u_tmp_orderdish dish, List<selrofen_u_orderdish_memo> listMemo)
        {
            // Fills one sale line from a dish row. It resolves the catalog item, stamps operator
            // and row data, adds add-on and spec properties, then derives prices and print flags.
            // Errors come back in ErrMessage, and the line keeps whatever was filled before the
            // failure.
            RabbitQMClient.SQLResult<SaleItemData> returndata = new RabbitQMClient.SQLResult<SaleItemData>();
            try
            {
                long _itemid = 0;
                // A dishno that is not numeric leaves _itemid at 0, which is then used both for
                // the catalog lookup and as the final ItemId.
                long.TryParse(dish.dishno, out _itemid);
                ItemData itemData = null;
                // The two fee codes become temporary items with id -1 and category -1. They are
                // named from the code and never looked up in the catalog.
                if (dish.dishno == "DIS0002" || dish.dishno == "DIS0000")
                {
                    _itemid = -1;
                    itemData = new ItemData();
                    itemData.ItemCode = "-1";
                    itemData.ItemId = -1;
                    itemData.IsTempItem = "1";
                    itemData.CategoryId = -1;
                    if (dish.dishno == "DIS0002")
                    {
                        itemData.ItemName = "餐盒费";
                        itemData.CategoryName = "餐盒费";
                    }
                    if (dish.dishno == "DIS0000")
                    {
                        itemData.ItemName = "配送费";
                        itemData.CategoryName = "配送费";
                    }

                }
                else
                {
                    itemData = m_itemproxy.SelectItemData(_itemid, "", "", true);
                }
                // When the catalog has no such item, a blank ItemData is used, priced only through
                // VipPrice set to the pushed dish price.
                if (itemData == null)
                {
                    itemData = new ItemData();
                    itemData.VipPrice = dish.price;
                }

                saleItemData.ItemData = itemData;

                saleItemData.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                saleItemData.TenantCode = SysEnvironment.LoginData.OperatorData.TenantCode;
                saleItemData.TenantName = SysEnvironment.LoginData.OperatorData.TenantName;
                saleItemData.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
                saleItemData.BranchCode = SysEnvironment.LoginData.OperatorData.BranchCode;

                saleItemData.OrderNo = dish.billno;
                saleItemData.FromType = OrderFromType.SelfPlusCash; //微外卖固定自助
                saleItemData.OperCode = SysEnvironment.LoginData.OperatorData.UserCode;
                // A new SaleItemData gets the business WorkTime here, unless CreateTime was
                // already set on it.
                if (string.IsNullOrEmpty(saleItemData.CreateTime))
                {
                    saleItemData.CreateTime = SysEnvironment.WorkTime;
                }

                // Row numbers equal the pushed dish id. A child's ParentNo therefore ends up as
                // its parent's dish id.
                saleItemData.RowNo = dish.id; // 行号
                saleItemData.ServerRowNo = dish.id;
                saleItemData.SaleQuantity = dish.num;
                saleItemData.DiscountType = DiscountType.Normal;
                saleItemData.Memo = "";

                saleItemData.ActionType = SeleItemActionType.Normal;

                #region 判断是否有做法
                //做法
                var attachResult = ConvertToAttachProperty(itemData.ItemId, dish.num, listMemo);
                // Add-ons are built with itemData.ItemId before it is overwritten below. That id
                // is the catalog id, -1 for fee rows, or whatever the blank item holds.
                if (!string.IsNullOrEmpty(attachResult.ErrMessage))
                {
                    returndata.ErrMessage = attachResult.ErrMessage;
                    return returndata;
                }

                if (attachResult.Data != null)
                {
                    //做法赋值
                    saleItemData.AttachPropertyItemList.AddRange(attachResult.Data);
                }

                #endregion

                //规格单价
                CalculateSpecPrice(saleItemData, dish);

                //折扣
                if (dish.price_org > 0)
                {
                    // With an original price, the discount is price over price_org as a
                    // percentage: 18 over 20 gives 90.
                    saleItemData.DiscountRate = dish.price / dish.price_org * 100;
                }
                else
                {
                    // Without an original price, the pushed discount value is used directly,
                    // converted to decimal.
                    saleItemData.DiscountRate = (decimal)dish.discount;
                }

                saleItemData.TPPaidMeg = "";
                // The parsed dish number overwrites the id even for an item found in the catalog,
                // so ItemId always follows dishno.
                itemData.ItemId = _itemid;
                if (string.IsNullOrEmpty(itemData.ItemCode))
                {
                    itemData.ItemCode = "-1";
                }
                // Fee rows are forced back to category -1 and code "-1", in case the defaults
                // above changed them.
                if (itemData.ItemId == -1)
                {
                    itemData.CategoryId = -1;
                    itemData.ItemCode = "-1";
                } //临时菜。。无类别，商品代码-1
                // RetailPrice is replaced when the item has no price data or the row has a
                // positive original price. price_org 20 with OriginalSpecPrice 0 gives 20.
                if (itemData.PriceData == null || dish.price_org > 0)
                {
                    var itemPriceData = new ItemPriceData();
                    itemPriceData.RetailPrice = dish.price_org - saleItemData.OriginalSpecPrice;
                    itemData.PriceData = itemPriceData; //2023/4/25 这个只是商品本身的价格 没包含套餐加价及做法加价;
                }
                saleItemData.OriginalPrice = dish.price_org - saleItemData.OriginalSpecPrice; //ok;

                if (itemData.PrintOptionData == null)
                {
                    itemData.PrintOptionData = new ItemOptionPrintData();
                    itemData.PrintOptionData.PrinterNo = "1";
                }
                // Items without a category never print labels; the fee rows below are also turned
                // off explicitly.
                if (itemData.CategoryId == 0)
                {
                    itemData.PrintOptionData.LabelPrintOpened = "N";
                }

                saleItemData.VipPrice = itemData.VipPrice;
                saleItemData.DiscountReason = DiscountReason.Normal;
                saleItemData.DiscountType = DiscountType.WmDish; //ok;

                saleItemData.ProgressState = SaleItemProgressStatus.NotPrint; //默认未打印，收银是需要打印的;
                saleItemData.PrinterNo = "1"; //默认第一个打印机；
                saleItemData.LabelPrint = "1"; //是否需要打印标签；

                // Fee rows go to printer "0" with labels off, overriding the defaults set just
                // above for both the item and the line.
                if (dish.dishno == "DIS0002" || dish.dishno == "DIS0000")
                {
                    itemData.PrintOptionData.PrinterNo = "0"; //0固定，(餐盒费)不需打印；
                    itemData.PrintOptionData.LabelPrintOpened = "N";
                    saleItemData.PrinterNo = "0"; //0固定，(餐盒费)不需打印；
                    saleItemData.LabelPrint = "0";
                }

                // SalePrice is the pushed price less the line's SpecPrice. PackageAddPrice records
                // amt_add on every line, children included.
                saleItemData.SalePrice = dish.price - saleItemData.SpecPrice;
                saleItemData.PackageAddPrice = dish.amt_add;
            }
            catch (Exception e)
            {
                // Data is cleared on an exception. ConvertToSaleItemData reads only ErrMessage and
                // keeps its own reference to the line.
                returndata.Data = null;
                returndata.ErrMessage = "微外卖转换订单异常:" + e.Message;
            }
            return returndata;
        }

        /// <summary>
        /// 将微外卖做法备注转为本地订单做法
        /// </summary>
        /// <param name="_itemId"></param>
        /// <param name="_itemNum"></param>
        /// <param name="listMemo"></param>
        /// <returns></returns>
        private RabbitQMClient.SQLResult<List<AttachPropertyItemData>> ConvertToAttachProperty(long _itemId, decimal _itemNum, List<selrofen_u_orderdish_memo> listMemo)
        {
            // Builds one add-on property per memo row. A null or empty list gives an empty list
            // rather than null, so the caller's AddRange always has something to add.
            RabbitQMClient.SQLResult<List<AttachPropertyItemData>> result = new RabbitQMClient.SQLResult<List<AttachPropertyItemData>>();
            try
            {
                if (listMemo == null || listMemo.Count() == 0)
                {
                    result.Data = new List<AttachPropertyItemData>();
                    return result;
                }
                List<AttachPropertyItemData> listAttachProperty = new List<AttachPropertyItemData>();
                foreach (selrofen_u_orderdish_memo memo in listMemo)
                {
                    AttachPropertyItemData attachProperty = new AttachPropertyItemData();
                    // A dish quantity of zero is treated as one when splitting memo quantities.
                    // Memo num 4 on a dish of 2 gives 2 per unit; on a dish of 0 it gives 4.
                    if (_itemNum == 0)
                    {
                        _itemNum = 1;
                    }
                    attachProperty.Quantity = memo.num / _itemNum;
                    attachProperty.Price = memo.price;
                    attachProperty.PropertyId = 0;
                    //qtyflag 做法类型： Y 加料、N  口味
                    if (memo.qtyflag == "Y")
                    {
                        // qtyflag "Y" marks a condiment. Any other value, null included, is filed
                        // as a taste.
                        attachProperty.PropertyCode = "condiments";
                    }
                    else
                    {
                        attachProperty.PropertyCode = "taste";
                    }

                    // PropertyId stays 0. The memo's int_pm_id, no and print_memo supply the
                    // property item id, code and display name.
                    attachProperty.ItemId = _itemId;
                    attachProperty.PropertyItemId = memo.int_pm_id;
                    attachProperty.PropertyItemCode = memo.no;
                    attachProperty.PropertyItemName = memo.print_memo;

                    listAttachProperty.Add(attachProperty);
                }
                result.Data = listAttachProperty;
            }
            catch (Exception ex)
            {
                result.ErrMessage = string.Format("error from MobileProxy.ConvertToSaleFlowIngredientData():{0}", ex.Message);
            }
            return result;
        }

        /// <summary>
        /// 将微外卖菜品规格转为本地订单做法
        /// </summary>
        /// <param name="_ItemSpecName"></param>
        /// <param name="_Price"></param>
        private List<AttachPropertyItemData> ToItemSpecNameData(string _ItemSpecName, decimal _Price = 0)
        {
            // An empty spec name gives an empty list. Otherwise it gives a single "spec" property
            // with quantity 1, whose price and VIP price are the given price clamped at zero: -3
            // becomes 0.
            if (string.IsNullOrEmpty(_ItemSpecName))
            {
                return new List<AttachPropertyItemData>();
            }
            if (_Price < 0)
            {
                _Price = 0;
            }

            AttachPropertyItemData _IngreSpecNameData = new AttachPropertyItemData();
            List<AttachPropertyItemData> _DCIngredientSpecNameDataList = new List<AttachPropertyItemData>();

            _IngreSpecNameData.PropertyItemName = _ItemSpecName;
            _IngreSpecNameData.Price = _Price;
            _IngreSpecNameData.VipPrice = _Price;
            _IngreSpecNameData.Quantity = 1;
            _IngreSpecNameData.PropertyCode = "spec";
            _DCIngredientSpecNameDataList.Add(_IngreSpecNameData);

            return _DCIngredientSpecNameDataList;
        }

        /// <summary>
        /// 转换本地规格单价
        /// </summary>
        /// <param name="saleItemData"></param>
        /// <param name="dish"></param>
        private void CalculateSpecPrice(SaleItemData saleItemData, selrofen_u_tmp_orderdish dish)
        {
            // The spec entry is priced at the dish's full original price. A package child whose
            // spec is 无 gets no entry, while a top-level dish with 无 still gets one, and an empty
            // spec adds nothing.
            decimal itemOriginalPrice = dish.price_org; //使用商品原价

            #region 规格判断
            if (!string.IsNullOrEmpty(dish.spec))
            {
                //套餐下的子菜品spec为无，不处理
                if (dish.spec == "无" && dish.suitflag == "Y")
                {
                    return;
                }

                saleItemData.AttachPropertyItemList.AddRange(ToItemSpecNameData(dish.spec, itemOriginalPrice));
            }
            #endregion
        }

        /// <summary>
        /// 转换支付
        /// </summary>
        /// <param name="checkOutSumRequest"></param>
        /// <returns></returns>
        public RabbitQMClient.SQLResult<List<PayItemData>> ConvertToPayItemData(CheckOutSumRequest checkOutSumRequest)
        {
            // Builds one payment line from the checkout request. Data is always a list, even after
            // an exception, in which case it is empty and ErrMessage is set.
            RabbitQMClient.SQLResult<List<PayItemData>> returndata = new RabbitQMClient.SQLResult<List<PayItemData>>();
            List<PayItemData> listPayItemData = new List<PayItemData>();
            try
            {
                var paymode = ConvertToPayItemData(checkOutSumRequest.paymode);
                // A mapping error is copied but does not stop the lookup. CheckOutSum aborts on
                // the copied message afterwards.
                returndata.ErrMessage = paymode.ErrMessage;
                var paymodedata = m_paymodeproxy.SelectPayModeByCode(paymode.Data);
                #region --支付方式信息
                PayModeData payMode = paymodedata.Data;
                // A lookup error or a missing pay mode is replaced by a built-in online mode with
                // id 0 in RMB. The payment is still recorded when the mapped code is not set up
                // locally.
                if (!string.IsNullOrEmpty(paymodedata.ErrMessage) || payMode == null)
                {
                    payMode = new PayModeData();
                    payMode.PayModeId = 0;
                    payMode.PayModeCode = "WCTORDER";
                    payMode.PayModeName = "微外卖线上支付";
                    payMode.CurrencyId = 1;
                    payMode.CurrencyCode = "RMB";
                    payMode.CurrencyName = "人民币";
                    payMode.IsDisabled = "0";
                }
                #endregion
                PayItemData payItemData = new PayItemData();
                payItemData.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                payItemData.TenantCode = SysEnvironment.LoginData.OperatorData.TenantCode;
                payItemData.TenantName = SysEnvironment.LoginData.OperatorData.TenantName;
                payItemData.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
                payItemData.BranchCode = SysEnvironment.LoginData.OperatorData.BranchCode;
                payItemData.PayMode = payMode;
                // cost becomes the paid amount and present becomes the reward amount. payno and
                // out_trade_no are kept as the payment order number and card number for later
                // matching.
                payItemData.PayAmount = checkOutSumRequest.cost;
                payItemData.PayAction = PayAction.Normal;
                payItemData.OrderNo = checkOutSumRequest.billno;
                payItemData.RewardAmount = checkOutSumRequest.present;// 赠送(找零)
                payItemData.PayOrderNo = checkOutSumRequest.payno;
                payItemData.PayCardNo = checkOutSumRequest.out_trade_no;
                payItemData.Memo = string.Format("微外卖线上支付[{0}],会员[{1}/{2}]", checkOutSumRequest.paymode, checkOutSumRequest.memberno, checkOutSumRequest.cardno); //备注
                listPayItemData.Add(payItemData);
            }
            catch (Exception e)
            {
                returndata.ErrMessage = string.Format("微外卖转换支付流水出错:{0}", e.Message);
            }
            returndata.Data = listPayItemData;
            return returndata;
        }

        /// <summary>
        ///  转换支付方式
        /// </summary>
        /// <param name="paymodewct"></param>
        /// <returns></returns>
        public RabbitQMClient.SQLResult<string> ConvertToPayItemData(string paymodewct)
        {
            // Maps the pushed pay code after trimming and upper-casing, so " wx" gives SXP_WX.
            // Every unknown code falls to CAS. A null code makes Trim throw, which yields
            // ErrMessage with Data left null.
            RabbitQMClient.SQLResult<string> returndata = new RabbitQMClient.SQLResult<string>();
            try
            {
                //支付方式:WM=微外卖支付,WX=微信支付,ALI=支付宝支付,其他=现金
                switch (paymodewct.Trim().ToUpper())
                {
                    case "WM":
                        returndata.Data = "SAV";
                        break;
                    case "WX":
                        returndata.Data = "SXP_WX";
                        break;
                    case "ALI":
                        returndata.Data = "SXP_ALI";
                        break;
                    default:
                        returndata.Data = "CAS";
                        break;
                }
            }
            catch (Exception e)
            {
                returndata.ErrMessage = string.Format("微外卖转换支付流水出错:{0}", e.Message);
            }
            return returndata;
        }

        /// <summary>
        /// 转换会员
        /// </summary>
        /// <param name="memberNo">会员号或者手机号</param>
        /// <returns>SQLResult.Data为会员数据,找不到时为空会员</returns>
        public RabbitQMClient.SQLResult<MemberData> ConvertToMember(string memberNo)
        {
            // The same trimmed text is sent as both MemberCode and Phone, so either a member
            // number or a phone number can match. Data is never null: it is the found member or an
            // empty MemberData, even when ErrMessage is set.
            RabbitQMClient.SQLResult<MemberData> returndata = new RabbitQMClient.SQLResult<MemberData>();
            MemberData memberData = new MemberData();
            try
            {
                MemberQuery memberQuery = new MemberQuery();
                memberQuery.MemberCode = memberNo.Trim();
                memberQuery.Phone = memberNo.Trim();
                memberQuery.IsSupportBreakNetwork = true; //这个是、支持断网
                var memberResult = m_memberproxy.SelectById(memberQuery); //查询
                if (!string.IsNullOrEmpty(memberResult.ErrMessage))
                {
                    returndata.ErrMessage = memberResult.ErrMessage;
                }
                if (memberResult.Data != null)
                {
                    memberData = memberResult.Data;
                }

            }
            catch (Exception ex)
            {
                returndata.ErrMessage = string.Format("转换会员数据[{0}]失败，原因:{1}", memberNo, ex.Message);
            }
            returndata.Data = memberData;
            return returndata;
        }

        public Newtonsoft.Json.Linq.JObject DeConvertToTeaFee(SaleItemData saleItemData)
        {
            // Builds the JSON row for a table-fee line, flagged with teefeetype "Y" and priced at
            // the line's real amount. It returns null after logging if any field read throws.
            JObject jObject = new JObject();
            try
            {
                jObject["ch_dishno"] = saleItemData.ItemCode;
                jObject["dishname"] = saleItemData.ItemName;
                jObject["teefeetype"] = "Y";
                jObject["dish_spec"] = "";
                jObject["num_price"] = saleItemData.SaleRealAmount; //桌位费
                jObject["dish_unit"] = "";
                jObject["dish_unitname"] = saleItemData.UnitName;
                jObject["dishtypeno"] = saleItemData.ItemCategoryId;
                jObject["dishtypename"] = saleItemData.ItemCategoryName;
            }
            catch (Exception ex)
            {
                SmartLog.GLog.Instance.WriteLog(string.Format("微外卖转成桌位费失败,原因:{0}", ex.Message), GLogEnum.V3PrintLog);
                return null;
            }
            return jObject;
        }

        /// <summary>
        /// 转成菜品返回对象
        /// </summary>
        /// <param name="saleorderdata"></param>
        /// <param name="saleItemData"></param>
        /// <returns></returns>
        public ReturnOrderDetailInfo DeConvertToReturnOrderDetailInfo(SaleOrderData saleorderdata, SaleItemData saleItemData)
        {
            // Builds one reply row for a sale line, with the line's pricing, spec and category
            // plus order-level bill, table and memo fields. It returns null after logging if
            // anything throws, and the caller skips null rows.
            ReturnOrderDetailInfo returnOrderDetailInfo = new ReturnOrderDetailInfo();
            try
            {

                returnOrderDetailInfo.iscanusedishticket = false;
                returnOrderDetailInfo.disfav = "0";
                returnOrderDetailInfo.ch_consult = "";
                returnOrderDetailInfo.int_flowid_tmp = 0;
                returnOrderDetailInfo.int_id = 0;
                returnOrderDetailInfo.present_amt = 0;
                returnOrderDetailInfo.kd_date = saleorderdata.CreateTime;
                returnOrderDetailInfo.ch_type = "2";
                returnOrderDetailInfo.int_person = saleorderdata.ConsumerCount;
                returnOrderDetailInfo.dishmemo = "";
                returnOrderDetailInfo.int_discount = saleItemData.DiscountRate;
                returnOrderDetailInfo.num_price_add = 0; //做法价格;
                // OriginalPrice had the spec's original price subtracted during conversion, so
                // adding SpecPrice here restores a full unit price for the row.
                returnOrderDetailInfo.num_price = saleItemData.OriginalPrice + saleItemData.SpecPrice; //商品原价;
                returnOrderDetailInfo.num_num = saleItemData.SaleQuantity;
                // The spec name shown comes from the first attached property coded "spec", the one
                // added by CalculateSpecPrice.
                var specData = saleItemData.AttachPropertyItemList.Find(f => f.PropertyCode == "spec");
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
                // The line's own bill number wins; the order's number fills in when the line has
                // none.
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

                // The original amount includes the spec amount, while num_amt is the line's real
                // amount alone. Add-on amounts are reported in a separate row.
                returnOrderDetailInfo.num_amt_org = saleItemData.OriginalRealAmount + saleItemData.SpecAmount;
                returnOrderDetailInfo.num_amt = saleItemData.SaleRealAmount;
                returnOrderDetailInfo.disfav = "1";

                #region 赋值菜品当前金额

                // ticket_amt includes all add-on and child amounts unless IsCashCoupon is exactly
                // "N". A null flag also counts, and the field stays unset when ItemData is null.
                if (saleItemData.ItemData != null && saleItemData.ItemData.IsCashCoupon != "N")
                {
                    returnOrderDetailInfo.ticket_amt = saleItemData.SaleRealAmount + saleItemData.AttachAmount + saleItemData.ChildAttachAmount + saleItemData.ChildddPriceAmount;
                }

                #endregion

            }
            catch (Exception ex)
            {
                SmartLog.GLog.Instance.WriteLog(string.Format("微外卖转成线上结账信息失败,原因:{0}", ex.Message), GLogEnum.V3PrintLog);
                return null;
            }
            return returnOrderDetailInfo;
        }

        /// <summary>
        /// 转成菜品套餐优惠返回对象
        /// </summary>
        /// <param name="saleItemData"></param>
        /// <returns></returns>
        public DishFavTicket DeConvertToDishFavTicket(SaleItemData saleItemData)
        {
            // Fills a DishFavTicket from the line, with int_id 0. It returns null after logging if
            // any assignment throws.
            DishFavTicket returnOrderDetailInfo = new DishFavTicket();
            try
            {
                returnOrderDetailInfo.vch_memberno = saleItemData.ItemCode; //vch_memberno: 会员卡号(可空)
                returnOrderDetailInfo.ch_dishfavno = saleItemData.ItemCode; //ch_dishfavno: 套餐代码|有值会覆盖上一层的
                returnOrderDetailInfo.vch_ticketname = saleItemData.ItemCode; //vch_ticketname: 套餐名称
                returnOrderDetailInfo.tickey_type = saleItemData.ItemCode; //tickey_type: 套餐类型: 0 | 1数量2折扣3特价
                returnOrderDetailInfo.ch_dishno = saleItemData.ItemCode; //ch_dishno: 套餐菜品编号(可与ch_dishno同时存在只处理ch_dishno)
                returnOrderDetailInfo.vch_spec = saleItemData.ItemCode; //vch_spec: 套餐菜品规格(缺省)
                returnOrderDetailInfo.num_ticket = saleItemData.ItemCode; //num_ticket: 套餐菜品数量(缺省时=1,当套餐类型为1时通用)
                returnOrderDetailInfo.num_amt = saleItemData.OriginalPrice; //num_amt: 套餐菜品特价(缺省,当套餐类型为3时通用)
                returnOrderDetailInfo.dt_begin = saleItemData.ItemCode; //dt_begin: 套餐有效期起(默认家当前日期00)
                returnOrderDetailInfo.dt_end = saleItemData.ItemCode; //dt_end: 套餐有效期止(默认家当前日期23)
                returnOrderDetailInfo.ch_payno = saleItemData.ItemCode; //ch_payno: 支付方式(默认订餐-TicketNowPay且转为:双方代金券2.0的扣券支付方式编号)
                returnOrderDetailInfo.ch_branchno = saleItemData.ItemCode; //ch_branchno: 分店编号(可空)
                returnOrderDetailInfo.ch_flag = saleItemData.ItemCode; //ch_flag: 1解除,0或缺省加入套餐
                returnOrderDetailInfo.ch_type = saleItemData.ItemCode; //ch_type: 业务类型(KS快速,Eat即食,Take外卖QW外卖WM微外卖)
                returnOrderDetailInfo.dt_stime = saleItemData.ItemCode; //dt_stime: 适用有效时间段始(时时分分)
                returnOrderDetailInfo.dt_etime = saleItemData.ItemCode; //dt_etime: 适用有效时间段止(时时分分)
                returnOrderDetailInfo.int_id = 0;
            }
            catch (Exception ex)
            {
                SmartLog.GLog.Instance.WriteLog(string.Format("微外卖转成桌位费失败,原因:{0}", ex.Message), GLogEnum.V3PrintLog);
                return null;
            }
            return returnOrderDetailInfo;
        }

        /// <summary>
        /// 转--做法加价；每次只保存单个做法;
        ///     从菜品的循环中如果发现有做法加价，将无法保存，所有设计为循环所有菜品进行计算下单;
        /// </summary>
        /// <param name="saleorderdata"></param>
        /// <param name="saleItemData"></param>
        /// <returns></returns>
        public ReturnOrderDetailInfo AttachPriceConvertToReturnOrderDetailInfo(SaleOrderData saleorderdata, SaleItemData saleItemData)
        {
            // Builds the separate reply row, dish number "DISHBE", that carries a line's add-on
            // and child amounts. Discount, disfav and ticket_amt are all zero, so no promotion or
            // ticket applies to it.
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

                returnOrderDetailInfo.num_price_add = 0; //做法价格;
                // Unit price and amount use the same sum: AttachAmount 3, ChildAttachAmount 1 and
                // ChildddPriceAmount 2 give 6. The original amount sums the Original counterparts
                // instead.
                returnOrderDetailInfo.num_price = saleItemData.AttachAmount + saleItemData.ChildAttachAmount + saleItemData.ChildddPriceAmount; //做法商品原价;
                returnOrderDetailInfo.num_num = saleItemData.SaleQuantity;
                returnOrderDetailInfo.ch_seriesno = string.Empty;
                returnOrderDetailInfo.vch_seriesname = string.Empty;
                returnOrderDetailInfo.ch_typeno = saleItemData.ItemCategoryId.ToString();
                returnOrderDetailInfo.vch_typename = saleItemData.ItemCategoryName;
                // The row name is the printable add-on text with newlines removed. A null text
                // throws, so the row is logged and returned as null, and the caller skips it.
                returnOrderDetailInfo.ch_dishname = saleItemData.PrintAttachroperty.Replace("\n", "");
                returnOrderDetailInfo.ch_dishno = "DISHBE"; //固定做法加价;
                returnOrderDetailInfo.ch_tableno = saleorderdata.CardNo;
                if (string.IsNullOrEmpty(saleItemData.OrderNo))
                {
                    returnOrderDetailInfo.ch_billno = saleorderdata.OrderNo;
                }
                else
                {
                    returnOrderDetailInfo.ch_billno = saleItemData.OrderNo;
                }
                returnOrderDetailInfo.vch_billmemo = ""; //单备注;
                returnOrderDetailInfo.ret_message = "OK";
                returnOrderDetailInfo.issuccess = "Y";
                returnOrderDetailInfo.payno = "";
                returnOrderDetailInfo.dish_must = false; //必须当下支付菜品;
                returnOrderDetailInfo.dishfavticket = null; //菜品套餐优惠;

                returnOrderDetailInfo.num_amt_org = saleItemData.OriginalAttcahAmount + saleItemData.OriginalChildAttcahAmount + saleItemData.OriginalChildddPriceAmount;
                returnOrderDetailInfo.num_amt = saleItemData.AttachAmount + saleItemData.ChildAttachAmount + saleItemData.ChildddPriceAmount;
                returnOrderDetailInfo.disfav = "0";
                returnOrderDetailInfo.ticket_amt = 0;
            }
            catch (Exception ex)
            {
                SmartLog.GLog.Instance.WriteLog(string.Format("转成桌位费失败,原因:{0}", ex.Message), GLogEnum.V3PrintLog);
                return null;
            }
            return returnOrderDetailInfo;
        }

        /// <summary>
        /// 将微外卖转成POS的返回对象
        /// </summary>
        /// <param name="saleOrderData"></param>
        /// <returns></returns>
        private RpcResult<object> ConvertToReturnOrderDetailInfoResult(SaleOrderData saleOrderData)
        {
            // Flattens the saved order into reply rows. Each top-level line comes first, then its
            // add-on row, then each child with its own add-on row. The list is sent back as a JSON
            // string in Data.
            RpcResult<object> returndata = new RpcResult<object>();
            try
            {
                if (saleOrderData == null)
                {
                    returndata.ErrMessage = string.Format("订单保存数据到本地返回值为null");
                    return returndata;
                }

                List<ReturnOrderDetailInfo> returnOrderDetailInfoList = new List<ReturnOrderDetailInfo>();
                if (saleOrderData.ItemList != null)
                {
                    foreach (SaleItemData saleItemData in saleOrderData.ItemList)
                    {
                        // Rows that failed to convert come back null and are skipped, so the reply
                        // may have fewer rows than the order.
                        ReturnOrderDetailInfo returnOrderDetailInfo = DeConvertToReturnOrderDetailInfo(saleOrderData, saleItemData);
                        if (returnOrderDetailInfo != null)
                        {
                            returnOrderDetailInfoList.Add(returnOrderDetailInfo);
                        }
                        // An add-on row is added only when the line has attached properties and
                        // non-blank printable text. A spec alone, which also sits in that list,
                        // still needs printable text to qualify.
                        if (saleItemData.AttachPropertyItemList.Count > 0 && !string.IsNullOrEmpty(saleItemData.PrintAttachroperty.Trim()))
                        {
                            ReturnOrderDetailInfo returnOrderattachDetailInfo = AttachPriceConvertToReturnOrderDetailInfo(saleOrderData, saleItemData);
                            if (returnOrderattachDetailInfo != null)
                            {
                                returnOrderDetailInfoList.Add(returnOrderattachDetailInfo);
                            }
                        }

                        #region 组合与必选菜品，目前回单时候组合和推荐组合都放在菜品ChildItems中
                        if (saleItemData.ChildItems != null && saleItemData.ChildItems.Count > 0)
                        {
                            foreach (SaleItemData saleChildItemData in saleItemData.ChildItems)
                            {
                                ReturnOrderDetailInfo returnOrderDetailInfoChild =
                                    DeConvertToReturnOrderDetailInfo(saleOrderData, saleChildItemData);
                                // Child rows keep their quantity and names but have their amounts
                                // zeroed, because their surcharge was already folded into the
                                // parent's prices during conversion.
                                if (returnOrderDetailInfoChild != null)
                                {
                                    //仅套餐时候才有其他金额，前提是套餐子菜品Child的OriginalPrice价格为0;
                                    returnOrderDetailInfoChild.num_amt_org = 0;
                                    returnOrderDetailInfoChild.num_amt = 0;
                                    returnOrderDetailInfoList.Add(returnOrderDetailInfoChild);
                                }

                                if (saleChildItemData.AttachPropertyItemList.Count > 0 && !string.IsNullOrEmpty(saleChildItemData.PrintAttachroperty.Trim()))
                                {
                                    ReturnOrderDetailInfo returnOrderAttchDetailInfoChild = AttachPriceConvertToReturnOrderDetailInfo(saleOrderData, saleChildItemData);
                                    if (returnOrderAttchDetailInfoChild != null)
                                    {
                                        returnOrderDetailInfoList.Add(returnOrderAttchDetailInfoChild);
                                    }
                                }
                            }
                        }
                        #endregion

                    }
                }

                // Data holds the serialized string, not the list object, so the RPC reply carries
                // JSON text inside JSON.
                returndata.Data = JsonConvert.SerializeObject(returnOrderDetailInfoList);
            }
            catch (Exception e)
            {
                returndata.ErrMessage = e.Message;
            }
            return returndata;
        }

        /// <summary>
        /// 按微外卖桌号查询POS台号等
        /// </summary>
        /// <param name="_cardno"></param>
        /// <returns></returns>
        public List<DeskData> GetTableByCardNo(string _cardno)
        {
            // Three outcomes. A data error is logged and gives null; a match gives the desks
            // found; no match gives an empty list. Callers must tell null apart from empty.
            Microsoft.Common.SQLResult<List<DeskData>> results = new PushMobilebuffDao().GetTableByCardNo(_cardno);
            if (!string.IsNullOrEmpty(results.ErrMessage))
            {
                SmartLog.GLog.Instance.WriteLog("微外卖 error from MobileProxy.GetTableByCardNo()" + results.ErrMessage, GLogEnum.V3PrintLog);
                return null;
            }
            else if (results.Data != null && results.Data.Count > 0)
            {
                return results.Data;
            }
            else
            {
                return new List<DeskData>();
            }
        }

        /// <summary>
        /// 计算优惠活动并返回优惠信息字符串
        /// </summary>
        /// <returns></returns>
        public RpcResult<object> CalculatePromotion(SaleOrderData saleOrderData)
        {
            RpcResult<object> returndata = new RpcResult<object>();
            try
            {
                //计算优惠
                Microsoft.Common.SQLResult<bool> calculateResult = CalculateFace.Calculate(saleOrderData, "add");
                // Promotions are calculated with the "add" mode first. An error there stops before
                // any premium is added.
                returndata.ErrMessage = calculateResult.ErrMessage;
                if (!string.IsNullOrEmpty(returndata.ErrMessage))
                    return returndata;

                // Premium lines are added only after the promotion calculation succeeds. The
                // returned result, error or empty, becomes this method's result.
                returndata = AddPremium(saleOrderData);
                if (!string.IsNullOrEmpty(returndata.ErrMessage))
                    return returndata;
            }
            catch (Exception e)
            {
                returndata.ErrMessage = e.Message;
            }
            return returndata;
        }

        /// <summary>
        /// 计算优惠后返回增加赠送项
        /// </summary>
        /// <param name="saleOrderData"></param>
        /// <returns></returns>
        public RpcResult<object> AddPremium(SaleOrderData saleOrderData)
        {
            RpcResult<object> returndata = new RpcResult<object>();
            try
            {
                // Adds premium items through the order proxy, then recomputes SaleAmount with the
                // same per-line formula used at conversion, so the total includes any lines just
                // added.
                Microsoft.Common.SQLResult<SaleOrderData> premimumResult = m_saleorderproxy.AddPremium(saleOrderData);
                if (!string.IsNullOrEmpty(premimumResult.ErrMessage))
                {
                    returndata.ErrMessage = premimumResult.ErrMessage;
                    return returndata;
                }
                //重新计算销售金额
                saleOrderData.SaleAmount = 0;
                foreach (var item in saleOrderData.ItemList)
                {
                    saleOrderData.SaleAmount += item.SaleRealAmount + item.AttachAmount + item.ChildAttachAmount + item.ChildddPriceAmount;
                }
            }
            catch (Exception e)
            {
                returndata.ErrMessage = e.Message;
            }
            return returndata;
        }

        /// <summary>
        /// Writes the NotPrint to Printed change for the whole order first. The in-memory lines are
        /// changed only after the database update succeeds, so a false result leaves them as
        /// NotPrint.
        /// </summary>
        private bool UpdateProgressState(SaleOrderData saleOrderData)
        {
            //打印状态修改;
            saleOrderData.ItemList.GetIDS("SaleItemId", "ProgressState", SaleItemProgressStatus.NotPrint);
            Microsoft.Common.SQLResult<SaleItemData> progressResult = m_saleorderproxy.UpdateItemListProgressState(saleOrderData.OrderNo, SaleItemProgressStatus.NotPrint, SaleItemProgressStatus.Printed);
            if (!string.IsNullOrEmpty(progressResult.ErrMessage))
            {
                SmartLog.GLog.Instance.WriteLog(string.Format("微外卖更改打印状态错误:{0}", progressResult.ErrMessage), GLogEnum.V3PrintLog);
                return false;
            }

            foreach (SaleItemData saleItemData in saleOrderData.ItemList)
            {
                if (saleItemData.ProgressState == SaleItemProgressStatus.NotPrint)
                {
                    saleItemData.ProgressState = SaleItemProgressStatus.Printed;
                }
            }
            return true;
        }
        #endregion

        #region --估清信息
        /// <summary>
        /// 更新估清数量
        /// </summary>
        /// <param name="_itemData"></param>
        /// <param name="_sellQuantity"></param>
        /// <returns></returns>
        private RabbitQMClient.SQLResult<bool> UpdateQuantity(ItemData _itemData, decimal _sellQuantity)
        {
            // Deducts the item, then each catalog package component at PackageQuantity times the
            // sold quantity: 2 packages with a component quantity of 3 take 6. A negative quantity
            // gives stock back the same way. It stops at the first failure, leaving earlier parts
            // of this call applied.
            RabbitQMClient.SQLResult<bool> returndata = new RabbitQMClient.SQLResult<bool> { Data = true };
            try
            {
                var updateresult = m_sellOffProxy.UpdateQuantityBySaleQuantity(_itemData, _sellQuantity);
                if (!string.IsNullOrEmpty(updateresult.ErrMessage))
                {
                    returndata.ErrMessage = updateresult.ErrMessage;
                    returndata.Data = false;
                    return returndata;
                }

                if (_itemData.ChildItems != null && _itemData.ChildItems.Count > 0)
                {
                    foreach (ItemData _childItemData in _itemData.ChildItems)
                    {
                        updateresult = m_sellOffProxy.UpdateQuantityBySaleQuantity(_childItemData, _childItemData.PackageQuantity * _sellQuantity);
                        if (!string.IsNullOrEmpty(updateresult.ErrMessage))
                        {
                            returndata.ErrMessage = updateresult.ErrMessage;
                            returndata.Data = false;
                            return returndata;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                returndata.ErrMessage = e.Message;
                returndata.Data = false;
            }
            return returndata;
        }

        /// <summary>
        /// Gives back each recorded pair by deducting its negated quantity. Failures are logged and
        /// the loop continues. The list is cleared so a second call cannot give the same stock back
        /// twice.
        /// </summary>
        private void RestoreQuantity(List<KeyValuePair<ItemData, decimal>> deducted)
        {
            foreach (KeyValuePair<ItemData, decimal> pair in deducted)
            {
                RabbitQMClient.SQLResult<bool> restore = UpdateQuantity(pair.Key, pair.Value * -1);
                if (!string.IsNullOrEmpty(restore.ErrMessage))
                {
                    SmartLog.GLog.Instance.WriteLog(string.Format("微外卖退估清数量失败:{0}", restore.ErrMessage), GLogEnum.V3PrintLog);
                }
            }
            deducted.Clear();
        }

        /// <summary>
        /// 是否足够数量
        /// </summary>
        /// <param name="_itemData"></param>
        /// <param name="_sellQuantity"></param>
        /// <returns></returns>
        private RabbitQMClient.SQLResult<bool> IsEnoughQuantity(ItemData _itemData, decimal _sellQuantity)
        {
            // Only a Data value of false counts as a shortage. Components are checked at
            // PackageQuantity times the requested quantity, and an exception also reports false
            // with its message.
            RabbitQMClient.SQLResult<bool> returndata = new RabbitQMClient.SQLResult<bool> { Data = true };
            try
            {

                var forbidden = m_sellOffProxy.IsEnough(_itemData, _sellQuantity);
                if (forbidden.Data == false)
                {
                    returndata.Data = forbidden.Data;
                    returndata.ErrMessage = forbidden.ErrMessage;
                    return returndata;
                }

                if (_itemData.ChildItems != null && _itemData.ChildItems.Count > 0)
                {
                    foreach (ItemData _childItemData in _itemData.ChildItems)
                    {
                        forbidden = m_sellOffProxy.IsEnough(_childItemData, _childItemData.PackageQuantity * _sellQuantity);
                        if (forbidden.Data == false)
                        {
                            returndata.Data = forbidden.Data;
                            returndata.ErrMessage = forbidden.ErrMessage;
                            return returndata;
                        }
                    }
                }

            }
            catch (Exception e)
            {
                returndata.ErrMessage = e.Message;
                returndata.Data = false;
            }
            return returndata;
        }

        /// <summary>
        /// 判断是否足够数量
        /// </summary>
        /// <param name="saleItemDatas"></param>
        /// <returns></returns>
        private RabbitQMClient.SQLResult<bool> IsItemsSellOut(List<SaleItemData> saleItemDatas)
        {
            // Merges the lines and then checks each merged total. It stops at the first check that
            // returns an ErrMessage, and that message becomes the result.
            RabbitQMClient.SQLResult<bool> returndata = new RabbitQMClient.SQLResult<bool> { Data = true };
            try
            {
                //合并菜品后按总数量判断;
                RabbitQMClient.SQLResult<List<SaleItemData>> resultData = MergeItemList(saleItemDatas);
                if (!string.IsNullOrEmpty(resultData.ErrMessage))
                {
                    returndata.ErrMessage = resultData.ErrMessage;
                    return returndata;
                }

                foreach (SaleItemData _item in resultData.Data)
                {
                    RabbitQMClient.SQLResult<bool> enough = IsEnoughQuantity(_item.ItemData, _item.SaleQuantity);
                    if (!string.IsNullOrEmpty(enough.ErrMessage))
                    {
                        returndata.ErrMessage = enough.ErrMessage;
                        return returndata;
                    }
                }

            }
            catch (Exception e)
            {
                returndata.ErrMessage = e.Message;
                returndata.Data = false;
            }
            return returndata;
        }

        /// <summary>
        /// 合并菜品
        /// </summary>
        /// <param name="saleItemDatas"></param>
        /// <returns></returns>
        private RabbitQMClient.SQLResult<List<SaleItemData>> MergeItemList(List<SaleItemData> saleItemDatas)
        {
            // Works on copies made with Serial.Copy, so adding up quantities never changes the
            // order's own lines. Items 7 (qty 1) and 7 (qty 2) merge into one entry of 3. Child
            // lines join the same flat list by ItemId, with their own quantity and no parent
            // multiplier.
            RabbitQMClient.SQLResult<List<SaleItemData>> returndata = new RabbitQMClient.SQLResult<List<SaleItemData>>();
            try
            {
                List<SaleItemData> saleItemDataList = new List<SaleItemData>();
                foreach (SaleItemData _item in saleItemDatas)
                {
                    //如果已存在此项菜品，相加菜品数量，否则添加该项菜品;
                    SaleItemData saleItemData = saleItemDataList.Find(f => f.ItemId == _item.ItemId);
                    if (saleItemData == null)
                    {
                        SaleItemData cloneItemData = Microsoft.Common.Serial.Copy(_item) as SaleItemData;
                        saleItemDataList.Add(cloneItemData);
                    }
                    else
                    {
                        saleItemData.SaleQuantity += _item.SaleQuantity;
                    }

                    //子菜品也合并且一同相加;
                    if (_item.ChildItems != null)
                    {
                        foreach (SaleItemData _childItem in _item.ChildItems)
                        {
                            SaleItemData childItemData = saleItemDataList.Find(f => f.ItemId == _childItem.ItemId);
                            if (childItemData == null)
                            {
                                SaleItemData cloneItemData = Microsoft.Common.Serial.Copy(_childItem) as SaleItemData;
                                saleItemDataList.Add(cloneItemData);
                            }
                            else
                            {
                                childItemData.SaleQuantity += _childItem.SaleQuantity;
                            }
                        }
                    }
                }
                returndata.Data = saleItemDataList;
            }
            catch (Exception e)
            {
                returndata.ErrMessage = e.Message;
            }
            return returndata;
        }

        /// <summary>
        /// 删除未接单的原订单并退回估清数量
        /// </summary>
        /// <param name="_billno"></param>
        /// <returns></returns>
        private RabbitQMClient.SQLResult<bool> ReturnQuantity(string _billno)
        {
            // Looks up a stored copy of the bill; a null bill number is searched as an empty
            // string.
            RabbitQMClient.SQLResult<bool> returndata = new RabbitQMClient.SQLResult<bool> { Data = true };
            try
            {
                _billno = _billno ?? "";
                var orderData = m_saleorderproxy.SelectByOrderNo(_billno.Trim());
                if (!string.IsNullOrEmpty(orderData.ErrMessage))
                {
                    returndata.ErrMessage = orderData.ErrMessage;
                    return returndata;
                }
                // Only a copy still in Normal state is replaced. Any other state is left alone and
                // no stock is given back for it.
                if (orderData.Data != null && orderData.Data.State == OrderState.Normal)
                {
                    // The order is deleted before its stock is given back. A give-back failure
                    // returns at once, leaving the remaining lines of the deleted order as they
                    // were.
                    var deleteresult = m_saleorderproxy.Delete(orderData.Data);
                    if (!string.IsNullOrEmpty(deleteresult.ErrMessage))
                    {
                        returndata.ErrMessage = deleteresult.ErrMessage;
                        return returndata;
                    }

                    foreach (var saleItemData in orderData.Data.ItemList)
                    {
                        RabbitQMClient.SQLResult<bool> enough = UpdateQuantity(saleItemData.ItemData, saleItemData.SaleQuantity * -1);
                        if (!string.IsNullOrEmpty(enough.ErrMessage))
                        {
                            returndata.ErrMessage = string.Format("订单[{2}]菜品[{0}]退估清数量:{1}", saleItemData.ItemName, enough.ErrMessage, _billno);
                            return returndata;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                returndata.ErrMessage = e.Message;
                returndata.Data = false;
            }
            return returndata;
        }

        /// <summary>
        /// 按会员查询订单
        /// </summary>
        /// <param name="_memberId"></param>
        /// <returns></returns>
        private RabbitQMClient.SQLResult<bool> ReturnQuantityByMemberId(long _memberId)
        {
            RabbitQMClient.SQLResult<bool> returndata = new RabbitQMClient.SQLResult<bool> { Data = true };
            try
            {
                var paras = m_saleorderproxy.SelectByMemberId(_memberId);
                if (!string.IsNullOrEmpty(paras.ErrMessage))
                {
                    returndata.ErrMessage = paras.ErrMessage;
                    return returndata;
                }
                foreach (SaleOrderData _order in paras.Data)
                {
                    if (_order == null)
                    {
                        continue;
                    }
                    var state = _order.State;
                }
            }
            catch (Exception e)
            {
                returndata.ErrMessage = e.Message;
                returndata.Data = false;
            }
            return returndata;
        }
        #endregion

        #region --打印

        public RabbitQMClient.SQLResult<bool> CommitOrder(SaleOrderData _order)
        {
            // An order without an OrderNo is refused before anything is posted.
            RabbitQMClient.SQLResult<bool> returndata = new RabbitQMClient.SQLResult<bool>();
            if (string.IsNullOrEmpty(_order.OrderNo))
            {
                returndata.ErrMessage = string.Format("自动接单失败:订单号为空");
                return returndata;
            }

            #region 线上款项核销交班
            // Intake always sets FromType to SelfPlusCash, so for those orders the payment list is
            // not consulted. Other orders qualify when any payment uses SAV or SCO.
            if (_order.FromType == OrderFromType.SelfPlusCash ||
                _order.PayList.FindAll(f => f.PayMode.PayModeCode == "SAV" || f.PayMode.PayModeCode == "SCO").Count() > 0)
            {
                //公用逻辑结账保存
                Microsoft.Common.SQLResult<bool> result = new SaleOrderService().Commit(_order, false);
                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    // A commit error saying the sale already exists removes the local copy. Every
                    // commit error also sets IsReceivedDeskOrder in the shared cache and is kept
                    // as the result.
                    if (result.ErrMessage.Contains(string.Format("销售单[{0}]已存在", _order.OrderNo)))
                    {
                        m_saleorderproxy.Delete(_order);
                    }

                    LocalDALCacheData.Instance.IsReceivedDeskOrder = true;
                    returndata.ErrMessage = result.ErrMessage;
                }
                else
                {
                    // After a successful local commit the order is also committed through
                    // WctTakeAwayProxy. Its error is recorded, but the offline save below still
                    // runs.
                    WctTakeAwayProxy _TakeAwayProxy = new WctTakeAwayProxy();
                    var WwmCommit = _TakeAwayProxy.Commit(_order);
                    if (!string.IsNullOrEmpty(WwmCommit.ErrMessage))
                    {
                        returndata.ErrMessage = WwmCommit.ErrMessage;
                    }
                }
            }
            #endregion

            #region 线上配送数据
            // SaveToOffline runs even after a commit error. An upload is triggered only when that
            // save succeeds; a save error replaces any earlier message.
            var saveoffline = m_saleorderproxy.SaveToOffline(_order, false); //会员计算，并保存到线下数据库;
            if (string.IsNullOrEmpty(saveoffline.ErrMessage))
            {
                DataExchangeProxy _dataExchangeProxy = new DataExchangeProxy();
                _dataExchangeProxy.UploadData(true);
            }
            else
            {
                returndata.ErrMessage = saveoffline.ErrMessage;
            }

            // Any recorded error returns here, so the local copy is kept for another attempt,
            // except in the already-exists case handled above.
            if (!string.IsNullOrEmpty(returndata.ErrMessage))
            {
                return returndata;
            }

            //清单本地存储库;
            var deleteresult = m_saleorderproxy.Delete(_order);
            // On the success path the local order is removed. The delete's error, if any, becomes
            // the only result.
            returndata.ErrMessage = deleteresult.ErrMessage;
            #endregion

            return returndata;
        }

        /// <summary>
        /// 打印厨房小票、结账单、标签
        /// </summary>
        /// <param name="saleOrderData"></param>
        /// <param name="saleItemDatas"></param>
        private void PrintOrder(SaleOrderData saleOrderData, List<SaleItemData> saleItemDatas)
        {
            // Kitchen printing runs on the calling thread, and its exceptions are only logged. The
            // receipt, pickup bill and label then print on separate background tasks; receipt
            // errors whose text contains 未开启 are not logged.
            try
            {
                //执行厨打;
                KitchenPrintProxy _KitchenPrintProxy = new KitchenPrintProxy();
                _KitchenPrintProxy.KitPrint(saleOrderData, saleItemDatas, KitPrintType.OrderFood);
            }
            catch (Exception ex)
            {
                SmartLog.GLog.Instance.WriteLog(string.Format("微外卖厨打失败：{0}", ex), GLogEnum.V3PrintLog);
            }
            Task.Factory.StartNew(() =>
            {
                PrintTemplate _PrintTemplate = new PrintTemplate();
                var resultPrintSaleReceipt = _PrintTemplate.SaleReceipt(saleOrderData, saleItemDatas, "结账单");
                if (!string.IsNullOrEmpty(resultPrintSaleReceipt.ErrMessage) && !resultPrintSaleReceipt.ErrMessage.Contains("未开启"))
                {
                    SmartLog.GLog.Instance.WriteLog(string.Format("微外卖小票打印失败：{0}", resultPrintSaleReceipt.ErrMessage), GLogEnum.V3PrintLog);
                }
            });
            // The 外送单 bill is printed only for orders whose OrderDeliverType is Self; delivery
            // orders get the receipt and labels only.
            if (saleOrderData.OrderDeliverType == OrderDeliverType.Self)
            {
                Task.Factory.StartNew(() =>
                {
                    PrintTemplate _PrintTemplate = new PrintTemplate();
                    var resultPrintSaleReceipt = _PrintTemplate.WctTakeAwayBill(saleOrderData, saleItemDatas, "外送单");
                    if (!string.IsNullOrEmpty(resultPrintSaleReceipt.ErrMessage))
                    {
                        SmartLog.GLog.Instance.WriteLog(string.Format("微外卖自取单打印失败：{0}", resultPrintSaleReceipt.ErrMessage), GLogEnum.V3PrintLog);
                    }
                });
            }
            // The print-state update after this task runs as soon as the tasks are queued, without
            // waiting for any of them to finish. Its true or false result is not checked.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    PrintTemplate _PrintTemplate = new PrintTemplate();
                    _PrintTemplate.PrintLabel(saleOrderData, saleItemDatas);
                }
                catch (Exception ex)
                {
                    SmartLog.GLog.Instance.WriteLog(string.Format("微外卖标签打印失败：{0}", ex), GLogEnum.V3PrintLog);
                }
            });

            //更改打印状态;
            UpdateProgressState(saleOrderData);
        }
        #endregion
    }
}
