/*
 * Handlers for push requests from the scan-to-order side, each taking a BaseRpcRequest whose
 * QueryData holds JSON for a specific request type and returning an RpcResult<object> in which a
 * non-empty ErrMessage means failure; exceptions are caught and turned into that message. They
 * read and write local sale orders and desks, and take a table lock through Locked before order or
 * payment work, while RequestOfflineDataV2 calls UnLocked on each exit once its steps begin.
 * HandleOnlineCheckOut only queues a sum-bill request in CheckOutSumCacheProxy, and the public
 * CheckOutSum processes one such request. WaiterConfirm and CheckOutSum both set the shared field
 * m_completeEventParam, which CheckOutSum passes to BaseRpcPushProxy.CompleteEvent on a background
 * task.
 */
using Newtonsoft.Json;
using RabbitQMClient;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.PrintDriver;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Member;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.wct3;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Push.ApiRequest.OrderClient;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Forms;
using EasyConfig;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Push
{
    public partial class RpcPushWct4Proxy : RpcBaseProxy
    {
        /// <summary>
        /// Returns the next free item row number for an order: the highest RowNo among its items
        /// plus one, so rows 1, 2 and 5 give 6, and an order with no items, or no order found
        /// without an error, gives 1. If the lookup reports an error, Data stays null and only
        /// ErrMessage is set.
        /// </summary>
        private RpcResult<object> GetOrderIntId(BaseRpcRequest data)
        {
            RpcResult<object> result = new RpcResult<object>();
            try
            {
                if (data == null || data.QueryData == null || string.IsNullOrEmpty(data.QueryData.ToString()))
                {
                    result.ErrMessage = "传入参数不能为空！";
                    return result;
                }
                // A JSON body that deserializes to null makes the billno access throw, which the
                // catch turns into ErrMessage.
                GetOrderIntIdRequest getOrderIntIdRequest = JsonConvert.DeserializeObject<GetOrderIntIdRequest>(data.QueryData.ToString());
                Microsoft.Common.SQLResult<Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder.SaleOrderData> _result = m_saleorderproxy.SelectByOrderNo(getOrderIntIdRequest.billno, false);
                int orderItemId = 0;
                result.ErrMessage = _result.ErrMessage;
                if (string.IsNullOrEmpty(_result.ErrMessage))
                {
                    if (_result.Data != null && _result.Data.ItemList != null && _result.Data.ItemList.Count > 0)
                    {
                        orderItemId = _result.Data.ItemList.Select(f => f.RowNo).Max();
                    }
                    orderItemId++;
                    result.Data = orderItemId;
                }
            }
            catch (Exception ex)
            {
                result.ErrMessage = ex.Message;
            }
            return result;
        }
        //扫码点餐Pad本地传菜
        [Obsolete("先结模式不走线下")]
        private RpcResult<object> RequestOfflineDataV2(BaseRpcRequest data)
        {
            // Builds a local waiting order from the dish, memo and member JSON in the request,
            // checks stock and promotions, saves it and opens its desks. Every failure after the
            // table lock is taken calls UnLocked(tableNo) before returning, and the catch does the
            // same.
            RpcResult<object> rr = new RpcResult<object>();
            // Declared outside the try so the catch block can release the lock on the same table.
            string tableNo = string.Empty;
            try
            {
                RequestOfflineDataV2Request request_ = JsonConvert.DeserializeObject<RequestOfflineDataV2Request>(data.QueryData.ToString());
                string sxid = request_.evmetor_uuid;
                List<selrofen_u_tmp_orderdish> cymend = JsonConvert.DeserializeObject<List<selrofen_u_tmp_orderdish>>(request_.midDishDetailJson ?? "");
                List<selrofen_u_orderdish_memo> lMemo = JsonConvert.DeserializeObject<List<selrofen_u_orderdish_memo>>(request_.midMemos ?? "");
                MemberInfo memberInfo = JsonConvert.DeserializeObject<MemberInfo>(request_.memberJson ?? "");
                // Bill number and table come from the first dish row; an empty dish list makes
                // First throw, which ends in the catch.
                string orderNo = cymend.First().billno;
                tableNo = cymend.First().tableno;
                var deskDataList = GetTableByCardNo(tableNo, "");
                Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk.DeskData deskData = deskDataList.FirstOrDefault();
                if (deskData == null)
                {
                    // A placeholder desk named after the table keeps ConvertToSaleOrderData
                    // supplied with a desk when the table number matches no local desk.
                    deskData = new LocalMode.BaseInfo.Desk.DeskData() { DeskName = tableNo };
                }
                if (deskDataList != null && deskDataList.Count > 0)
                {
                    // The table is locked only when it matched a real desk; a failed lock returns
                    // at once, with the lock's message.
                    RpcResult<bool> rs = Locked(TableLockType.WxSon, TableLockType.WxOperation, tableNo, "扫码点餐计算点菜数据", sxid);
                    if (!rs.Data)
                    {
                        rr.ErrMessage = rs.ErrMessage;
                        return rr;
                    }
                }
                LocalMode.Sale.SaleOrder.SaleOrderData saleOrderDataData = ConvertToSaleOrderData(orderNo, deskData, deskDataList, cymend, lMemo, request_.personnum, request_.addRessType);
                saleOrderDataData.FromType = Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom.OrderFromType.MiniApp_Desk;
                saleOrderDataData.State = Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom.OrderState.Waiting;
                if (request_.personnum > 0)
                {
                    saleOrderDataData.ConsumerCount = request_.personnum;
                }
                //无桌散点
                if (request_.billkind == "1" && saleOrderDataData.CardNo == "Q000" && saleOrderDataData.OrderNo.Length > 4)
                {
                    saleOrderDataData.TakeNo = "";
                }
                else if (request_.billkind == "0" || request_.billkind == null)
                {
                    //解决Bug:活动内设了消费人数，再加单后会导致重复计算
                    if (deskData.OrderList != null && deskData.OrderList.Count > 0)
                    {
                        // If any earlier order on this desk already has payments, the new order's
                        // consumer count is set to 0, so people counted once are not counted again
                        // when more dishes are added.
                        List<Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder.SaleOrderData> od = deskData.OrderList.FindAll(f => f.PayList != null && f.PayList.Count > 0);
                        if (od != null && od.Count > 0)
                        {
                            saleOrderDataData.ConsumerCount = 0;
                        }
                    }
                    saleOrderDataData.TakeNo = saleOrderDataData.CardNo;
                }
                // The request's evmetor_uuid is stamped on the order and on every item line, the
                // same value that ReturnQuantityBysxid is called with below.
                saleOrderDataData.sxid = sxid;
                foreach (var item in saleOrderDataData.ItemList)
                {
                    item.sxid = sxid;
                }
                // Steps run in a fixed order: quantities for this uuid and then for the order
                // number are returned, the member is resolved, sell-out is checked on the new
                // items, and only then are promotions calculated; the first step that reports an
                // error stops the chain.
                if (!string.IsNullOrEmpty(sxid))
                {
                    RabbitQMClient.SQLResult<bool> sreutlv = ReturnQuantityBysxid(sxid);
                    if (!string.IsNullOrEmpty(sreutlv.ErrMessage))
                    {
                        rr.ErrMessage = sreutlv.ErrMessage;
                        UnLocked(tableNo);
                        return rr;
                    }
                }
                if (memberInfo != null)
                {
                    // The member is looked up by number; a lookup error aborts the order, while a
                    // missing member just leaves the order without MemberId.
                    RabbitQMClient.SQLResult<LocalMode.Member.Archive.MemberData> lmd = ConvertToMember(memberInfo.memberNo);
                    if (!string.IsNullOrEmpty(lmd.ErrMessage))
                    {
                        rr.ErrMessage = lmd.ErrMessage;
                        UnLocked(tableNo);
                        return rr;
                    }
                    if (lmd.Data != null)
                    {
                        saleOrderDataData.MemberId = lmd.Data.MemberId;
                        saleOrderDataData.MemberInfo = lmd.Data;
                    }
                }
                RabbitQMClient.SQLResult<bool> qutRs = ReturnQuantity(orderNo);
                if (!string.IsNullOrEmpty(qutRs.ErrMessage))
                {
                    rr.ErrMessage = qutRs.ErrMessage;
                    UnLocked(tableNo);
                    return rr;
                }
                RabbitQMClient.SQLResult<bool> istsellout = IsItemsSellOut(saleOrderDataData.ItemList);
                if (!string.IsNullOrEmpty(istsellout.ErrMessage))
                {
                    rr.ErrMessage = istsellout.ErrMessage;
                    UnLocked(tableNo);
                    return rr;
                }
                // CalculatePromotion's result replaces rr, so its ErrMessage aborts here; on
                // success rr is replaced again by the converted order further down.
                rr = CalculatePromotion(saleOrderDataData);
                if (!string.IsNullOrEmpty(rr.ErrMessage))
                {
                    UnLocked(tableNo);
                    return rr;
                }
                if (saleOrderDataData.ItemList != null && saleOrderDataData.ItemList.Count > 0)
                {
                    // Runs after CalculatePromotion, so lines whose SaleQuantity is 0 at that
                    // point are dropped before the insert.
                    saleOrderDataData.ItemList.RemoveAll(f => f.SaleQuantity == 0);
                }

                Microsoft.Common.SQLResult<Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder.SaleOrderData> result = m_saleorderdao.Insert(saleOrderDataData);
                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    rr.ErrMessage = result.ErrMessage;
                    UnLocked(tableNo);
                    return rr;
                }
                Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder.SaleOrderData saleOrderData = result.Data;
                // Insert can succeed without returning data; that case is reported as an error
                // naming the order number.
                if (saleOrderData == null)
                {
                    rr.ErrMessage = string.Format("订单[{0}]保存数据到本地返回值为null", saleOrderDataData.OrderNo);
                    UnLocked(tableNo);
                    return rr;
                }
                if (saleOrderData.DeskList != null && saleOrderData.DeskList.Count > 0)
                {
                    // Desks attached to the saved order are moved to the Opening state with the
                    // current local time formatted as yyyy-MM-dd HH:mm:ss.
                    Microsoft.Common.SQLResult<List<Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk.DeskData>> stateResult = m_deskproxy.UpdataState(saleOrderData.DeskList, Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom.DeskState.Opening, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    if (!string.IsNullOrEmpty(stateResult.ErrMessage))
                    {
                        rr.ErrMessage = string.Format("订单[{0}]开桌出错:{1}", saleOrderDataData.OrderNo, stateResult.ErrMessage);
                        UnLocked(tableNo);
                        return rr;
                    }
                }
                rr = ConvertToReturnOrderDetailInfoResult(saleOrderData);
                UnLocked(tableNo);

            }
            catch (Exception ex)
            {
                rr.ErrMessage = ex.Message;
                UnLocked(tableNo);
            }
            return rr;
        }

        /// <summary>
        /// 服务员确认
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private RpcResult<object> WaiterConfirm(BaseRpcRequest data)
        {
            // Logs the waiter's confirmation to the cloud log and keeps the request in
            // m_completeEventParam, where a later CheckOutSum can pick it up for CompleteEvent.
            RpcResult<object> rr = new RpcResult<object>();
            try
            {
                WaiterConfirmRequest request_ = JsonConvert.DeserializeObject<WaiterConfirmRequest>(data.QueryData.ToString());
                string tableno = request_.tableno;
                GLog.Instance.WriteLog($"服务员[{request_.empno}]确认对桌台[{request_.tableno}]下单,备注[{request_.memo}]", Evmetor.Client.WinApps.POS.SmartLog.GLogEnum.Cloud);
                // Data is "true" before the optional save, so a failed SaveUnReceiveOrder gives a
                // result with both Data "true" and an ErrMessage.
                rr.Data = "true";
                m_completeEventParam = request_;
                //是否存在未接单
                if(request_.type == "1")
                {
                    // Only type "1" saves unreceived orders for the table; other types just record
                    // the confirmation.
                    RpcResult<object> _rr = SaveUnReceiveOrder(tableno);
                    if (!string.IsNullOrEmpty(_rr.ErrMessage))
                    {
                        rr.ErrMessage = _rr.ErrMessage;
                    }
                }
            }
            catch (Exception ex)
            {
                rr.ErrMessage = ex.Message;
            }
            return rr;
        }
        /// <summary>
        /// 检测是否可以进行在线支付
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private RpcResult<object> CheckPay(BaseRpcRequest data)
        {
            // Decides whether an order may be paid online, returning a readable ErrMessage for the
            // first rule that blocks it and a "can check out" text in Data when all pass.
            RpcResult<object> rr = new RpcResult<object>();
            try
            {
                CheckPayRequest request_ = JsonConvert.DeserializeObject<CheckPayRequest>(data.QueryData.ToString());
                string billNo = request_.billno;
                string sxid = request_.evmetor_uuid;
                // Kind "0" skips every check and returns an empty result; any other kind,
                // including a missing one, runs them.
                int order_type = request_.kind == "0" ? 0 : 1;
                if (order_type != 0)
                {
                    if (string.IsNullOrEmpty(billNo))
                    {
                        rr.ErrMessage = "传入订单号不能为空！";
                        return rr;
                    }

                    Microsoft.Common.SQLResult<Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder.SaleOrderData> _result = m_saleorderproxy.SelectByOrderNo(billNo, false);

                    rr.ErrMessage = _result.ErrMessage;

                    // With no order data, the lookup's own error is kept if there is one,
                    // otherwise a not-found message naming the bill is used.
                    if (_result.Data == null)
                    {
                        if (string.IsNullOrEmpty(rr.ErrMessage))
                        {
                            rr.ErrMessage = string.Format("本地无法找到订单[{0}]的数据！", billNo);
                        }
                        return rr;
                    }
                    // The blocking checks run in order: any existing payment, any item with
                    // attached position items, any item still waiting for weighing, then the
                    // stored-value checks below.
                    if (_result.Data.PayList != null && _result.Data.PayList.Count > 0)
                    {
                        rr.ErrMessage = string.Format("订单[{0}]已有部分付款，请到前台进行结账", billNo);
                        return rr;
                    }
                    if (_result.Data.ItemList != null)
                    {
                        if (_result.Data.ItemList.Where(f => f.AttachPositionItemList != null && f.AttachPositionItemList.Count > 0).Count() > 0)
                        {
                            rr.ErrMessage = string.Format("订单[{0}]有部位品项，请到前台进行结账", billNo);
                            return rr;
                        }
                    }
                    if (_result.Data.ItemList != null)
                    {
                        if (_result.Data.ItemList.Any(c => c.ProgressState == SaleItemProgressStatus.WaitForWeighing))
                        {
                            rr.ErrMessage = "存在未称重品项，请先在前台操作称重确认!";
                            return rr;
                        }
                    }
                    //添加会员储值支付的条件，如果订单中存在储值支付，则直接抛出无法在线支付;

                    if (request_.PayType == "SAV")
                    {
                        RabbitQMClient.SQLResult<bool> resCheckSav = ValidateSavPay(_result.Data);
                        if (!string.IsNullOrWhiteSpace(resCheckSav.ErrMessage))
                        {
                            rr.ErrMessage = resCheckSav.ErrMessage;
                            return rr;
                        }
                    }

                    // Allowance rules apply only to orders with a member, and then only when
                    // paying by SAV or when the request carries a member amount or an allowance
                    // above zero.
                    if (_result.Data.MemberId > 0)
                    {//有会员参与折扣的，且大于0
                        if (request_.PayType == "SAV" || request_.memamt > 0 || request_.allowance > 0)
                        {
                            string errMsg = ValidateAllowance(_result.Data, request_.memamt, request_.allowance);
                            if (!string.IsNullOrWhiteSpace(errMsg))
                            {
                                rr.ErrMessage = errMsg;
                                return rr;
                            }
                        }
                    }

                    rr.Data = string.Format("订单[{0}]可以结账", billNo);
                    // After all checks pass, the table is locked for online checkout under the
                    // order's CardNo; a failed lock sets ErrMessage even though Data already holds
                    // the success text.
                    if (_result.Data.DeskList != null && _result.Data.DeskList.Count > 0)
                    {
                        RpcResult<bool> re = Locked(TableLockType.WxSon, TableLockType.WxCheckout, _result.Data.CardNo, string.Format("扫码点餐订单{0}进行线上支付", billNo), sxid);
                        if (!re.Data)
                        {
                            rr.ErrMessage = re.ErrMessage;
                            return rr;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                rr.ErrMessage = ex.Message;
            }
            return rr;
        }
        //结账
        private RpcResult<object> CheckOutPay(BaseRpcRequest data)
        {
            // Parses the request and its member JSON and reports Data 0; a parse failure comes
            // back as ErrMessage.
            RpcResult<object> rr = new RpcResult<object>();
            try
            {
                CheckOutPayRequest request_ = JsonConvert.DeserializeObject<CheckOutPayRequest>(data.QueryData.ToString());
                MemberInfo memberInfo = JsonConvert.DeserializeObject<MemberInfo>(request_.memberJson);
                rr.Data = 0;
            }
            catch (Exception ex)
            {
                rr.ErrMessage = ex.Message;
            }
            return rr;
        }
        /// <summary>
        /// 处理线上合单请求
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private RpcResult<object> HandleOnlineCheckOut(BaseRpcRequest data)
        {
            // Validates and parses the combined-bill request, then places it in the
            // CheckOutSumCacheProxy queue and replies at once without Data; parse or queue errors
            // are written to the cloud log and returned.
            RpcResult<object> result = new RpcResult<object>();

            CheckOutSumBillRequest _checkOutSumBillRequest = new CheckOutSumBillRequest();
            try
            {
                if (data == null || data.QueryData == null || string.IsNullOrEmpty(data.QueryData.ToString()))
                {
                    result.ErrMessage = "传入参数不能为空！";
                    return result;
                }
                _checkOutSumBillRequest = JsonConvert.DeserializeObject<CheckOutSumBillRequest>(data.QueryData.ToString());
                CheckOutSumCacheProxy.Instance.OrderEnqueue(_checkOutSumBillRequest);
            }
            catch (Exception ex)
            {
                Evmetor.Client.WinApps.POS.SmartLog.GLog.Instance.WriteLog("处理线上结账订单失败：" + ex.Message, Evmetor.Client.WinApps.POS.SmartLog.GLogEnum.Cloud);
                result.ErrMessage = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Saves one combined bill through CheckOutSumSave and then decides what, if anything, to
        /// send through CompleteEvent. Cases: error with loop off and WctErrorTip not "1" sends a
        /// CheckOutSumParam as Wct3RelieveTableReply; error with WctErrorTip "1" sends the bare
        /// error text as Wct3CollectMoneyReply; loop on clears the error and the parameter so no
        /// final event is sent.
        /// </summary>
        public RpcResult<object> CheckOutSum(CheckOutSumBillRequest _checkOutSumBillRequest)
        {
            RpcResult<object> rr = new RpcResult<object>();
            bool loop = false;
            try
            {
                // Loop is read before saving so its value survives an exception thrown by
                // CheckOutSumSave.
                loop = _checkOutSumBillRequest.Loop;
                rr = CheckOutSumSave(_checkOutSumBillRequest);
            }
            catch (Exception ex)
            {
                rr.ErrMessage = ex.Message;
            }
            if (!string.IsNullOrEmpty(rr.ErrMessage))
            {
                // Any failure replaces the shared parameter with a notice of type "2" whose notice
                // and voice texts are both the error message.
                m_completeEventParam = new CheckOutSumParam
                {
                    NoticeMsg = rr.ErrMessage,   /*不管是线上线下 都需要通知*/
                    VoiceMsg = rr.ErrMessage,       /*不管是线上线下 都需要播报*/
                    NoticeType = "2"
                };
                //扫码点餐错误处理
                if (!string.IsNullOrEmpty(rr.ErrMessage))
                {
                    // Only when the save returned a CheckOutSumRequest that is not a retry is it
                    // recorded as an error bill, with order_type "0" and the failure reason.
                    var request = rr.Data as CheckOutSumRequest;
                    if (request != null && !request.isRetry)
                    {
                        request.order_type = "0";
                        request.FailReason = rr.ErrMessage;
                        //保存错误
                        SaveErrorBill(request);
                        // The error-bill reply is raised on a background task so the caller is not
                        // held up by event handlers; it captures this instance and the value of
                        // m_completeEventParam at the time the task is queued.
                        object errorBillParam = this.m_completeEventParam;
                        Task.Factory.StartNew(() =>
                        {
                            RpcRabbitClientArgs args = new RpcRabbitClientArgs();
                            args.QueryType = RabbitQMClient.QueryType.Wct3ErrorBillReply;
                            args.Param = errorBillParam;
                            if (BaseRpcPushProxy.CompleteEvent != null)
                            {
                                BaseRpcPushProxy.CompleteEvent(this, args);
                            }

                        });
                    }
                }
                // The bill number is removed from WCT_BillNoCache on every failure, whether or not
                // an error bill was saved.
                WCT_BillNoCache.Remove(_checkOutSumBillRequest.BillNo);
                GLog.Instance.WriteLog("扫码点餐结账失败:" + rr.ErrMessage, GLogEnum.Cloud);
            }
            // In loop mode the caller sees success and no completion event follows, because both
            // the error and the shared parameter are cleared.
            if (loop)
            {
                rr.ErrMessage = "";
                this.m_completeEventParam = null;
            }
            //线下点餐
            QueryType _queryType = QueryType.Wct3RelieveTableReply;
            //mq返回错误数据模式 针对Mini
            if (!string.IsNullOrEmpty(rr.ErrMessage))
            {
                string wctErrorTip = "0";
                // A missing config section or a null WctErrorTip counts as "0", which keeps the
                // error notice parameter and the relieve-table reply type.
                var c = EasyConfig.EasyConfigCy.Instance.Config?.wct3Config;
                if (c != null)
                {
                    wctErrorTip = c.WctErrorTip ?? "0";
                }
                if (wctErrorTip == "1")
                {
                    this.m_completeEventParam = rr.ErrMessage;
                    _queryType = QueryType.Wct3CollectMoneyReply; //只返回错误文本
                }
            }
            // The lambda reads m_completeEventParam when the task runs, not when it is queued, and
            // the event is raised only if a handler is attached at that moment.
            if (this.m_completeEventParam != null)
            {
                Task.Factory.StartNew(() =>
                {
                    RpcRabbitClientArgs args = new RpcRabbitClientArgs();
                    args.QueryType = _queryType;
                    args.Param = this.m_completeEventParam;
                    if (BaseRpcPushProxy.CompleteEvent != null)
                    {
                        BaseRpcPushProxy.CompleteEvent(this, args);
                    }
                });
            }

            return rr;

        }

    }
}
