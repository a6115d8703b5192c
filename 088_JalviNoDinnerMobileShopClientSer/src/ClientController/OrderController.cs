/*
 * Exposes the order-handling Web API for the mobile shop client, turning each HTTP action into a
 * call on the order service (and, in one place, the member service) that the constructor obtains
 * from ServiceFactory. The order-placing actions share one path: get a bill number from the
 * service (or use a reservation id), get a starting dish id with GetOrderIntId, have
 * OnlineModelConvertOffline fill a list of dish rows and a list of memo rows, serialize both lists
 * to JSON and hand them to the service. The payment actions first normalise the incoming PayInfo,
 * and most other actions pass their arguments straight through. Many actions fill in a default
 * bracketed message when the service reports State false with a blank Msg, so callers always see
 * some error text in those cases. Errors usually come back as an APIResult with State false rather
 * than as an HTTP error.
 */
using JalviNo.Dinner.MobileShop.ClientService.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using Newtonsoft.Json;
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.SocketInterface;
using JalviNo.SocketClient;
using JalviNo.SocketBase;
using JalviNo.Dinner.MobileShop.ClientMiddleware.Common;
using EVMETOR.Mobile.Common;
using System.Data;
using JalviNo.Dinner.MobileShop.ClientMiddleware;
using Newtonsoft.Json.Linq;
using System.Net.Http;
namespace JalviNo.Dinner.MobileShop.ClientService.ClientController
{
    /// <summary>
    /// 订单
    /// </summary>
    public class OrderController : ApiController, ISocketOrder
    {
        /// <summary>
        /// 订单服务
        /// </summary>
        private IOrderServices orderService = null;
        /// <summary>
        /// 会员服务
        /// </summary>
        private IMemberServices memberServices = null;

        /// <summary>
        /// Runs for each controller instance. Every action below depends on these two service
        /// fields being set here.
        /// </summary>
        public OrderController()
        {
            orderService = ServiceFactory.CreateService<IOrderServices>();
            memberServices = ServiceFactory.CreateService<IMemberServices>();
        }

        /// <summary>
        /// Echoes the caller's string next to the local time. It makes no service call, so it can
        /// be used to check that the endpoint answers.
        /// </summary>
        public APIResult GetClientData(string strParam)
        {
            return new APIResult { State = true, Data = "ServerDate:" + strParam + " and ClientDate:" + DateTime.Now.ToString() };
        }

        /// <summary>
        /// 获取线下订单
        /// </summary>
        /// <param name="evmetor_uuid"></param>
        /// <param name="billno"></param>
        /// <param name="evmetor_tno"></param>
        /// <param name="kind"></param>
        /// <param name="sxid"></param>
        /// <param name="phoneno"></param>
        /// <param name="isdiscount"></param>
        /// <returns></returns>
        [HttpGet]
        public APIResult GetOrder(string evmetor_uuid, string billno, string evmetor_tno, string kind, string sxid, string phoneno, bool isdiscount)
        {
            // The outer try covers the whole lookup. Any exception is logged and control falls
            // through to the generic failure result returned at the end.
            try
            {
                string err = "";
                var result = new APIResult();
                #region 备用
                // The member lookup is optional. The inner catch swallows any failure in the
                // lookup or the deserialization, so the order query still runs without a member.
                MemberInfo member = null;
                try

                {
                    if (!string.IsNullOrEmpty(sxid))
                    {
                        // Looks up the member by sxid, passing the literal field selector
                        // "MemberNo". A successful result is expected to carry a JSON array of
                        // MemberInfo in Data.
                        result = memberServices.GetMember(evmetor_uuid, sxid, "MemberNo");
                        if (result.State && result.Data != null)
                        {
                            var list = JsonConvert.DeserializeObject<List<MemberInfo>>(result.Data.ToStr());
                            if (list.Count > 0)
                            {
                                // Only the first matching member is used when several come back.
                                member = list.FirstOrDefault();
                            }
                        }
                    }
                }
                catch { }
                // The member goes to the service as its ToStr() text. An empty string means that
                // no member was found.
                var param = member == null ? "" : member.ToStr();
                #endregion
                // phoneno is not forwarded. The member context reaches the service only through
                // param.
                var r = orderService.GetOrder(evmetor_uuid, billno, evmetor_tno, kind, param, isdiscount);
                // Whatever the service returns is wrapped as Data with State true. Callers
                // therefore have to read Data to learn the service's own outcome.
                return new APIResult() { State = true, Data = r, Msg = err };
            }
            catch (Exception e)
            {
                ClientLogger.global_logger.Error("GetOrderError:" + e.Message, e);
            }
            // Reached only after an exception has been caught above.
            return new APIResult() { State = false, Msg = "获取线下订单失败！" };
        }

        /// <summary>
        /// 请求线下数据
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        [AcceptVerbs("Get", "Post")]
        public APIResult RequestOfflineData(RequestBase<ScanCodeOrderMasterModel> param)
        {
            // Both the envelope and its Data are required. Everything below reads param.Data
            // without further checks.
            if (param == null || param.Data == null)
            {
                ClientLogger.Info("【###】RequestOfflineData接口的参数为空");
                return new APIResult { State = false, Msg = "【RequestOfflineData】下单失败，可能原因是您的内部网络不稳定，请重试！" };
            }
            ClientLogger.Info(string.Format("【#001】RequestOfflineData 下单数据{0}", param.ToStr()));
            var order = param.Data;
            string sxid = param.sxid;
            string phoneno = param.phoneno;
            string tableno = param.evmetor_tno;
            var sk = "";

            APIResult resultMember = null;
            // Member details are fetched only when a phone number is supplied. sk is passed as an
            // empty string.
            if (!string.IsNullOrEmpty(phoneno))
            {
                resultMember = orderService.GetMemberInfo(sxid, phoneno, "", sk);
            }
            #region 获取Guid标识下单操作，防止重复下单
            var guid = Guid.NewGuid().ToString();
            #endregion

            #region 获取线下会员
            // With no member result the deserializer is given an empty string, which Json.NET
            // turns into null. The next block then replaces it with a blank MemberInfo, so member
            // is never null after that block.
            MemberInfo member = JsonConvert.DeserializeObject<MemberInfo>(resultMember != null && resultMember.Data != null ? resultMember.Data.ToString() : "");

            #region 如果此获取方式无效，再进行赋值为空
            if (member == null)
            {
                member = new MemberInfo();
            }
            #endregion
            #endregion

            #region 获取线下开单号
            // Asks for a bill number for the table, passing "0" where Confirm passes "1", and with
            // an empty original.
            var result = orderService.GetBillNo(tableno, "0", "");
            if (result == null || !result.State)
            {
                // Keeps the service's own message when there is one and falls back to a fixed text
                // otherwise.
                var strMsg = result?.Msg;
                if (string.IsNullOrWhiteSpace(strMsg))
                {
                    strMsg = "获取线下开单号失败";
                }
                return new APIResult() { State = false, Msg = strMsg };
            }

            // The bill number is read as the text form of Data. It becomes billno on every dish
            // and memo row.
            var billno = result.Data.ToString();
            #endregion

            #region 线上下单
            var lis_offlineDish = new List<selrofen_u_tmp_orderdish>();
            var lis_memos = new List<selrofen_u_orderdish_memo>();
            // The service supplies the first id for the new dish rows. OnlineModelConvertOffline
            // numbers the rows upward from it.
            var ret = orderService.GetOrderIntId(billno, tableno);
            if (ret == null || !ret.State)
            {
                var strMsg = ret?.Msg;
                if (string.IsNullOrWhiteSpace(strMsg))
                {
                    strMsg = "获取线下菜品IntId失败";
                }
                return new APIResult() { State = false, Msg = strMsg };
            }
            // ret.Data has to hold an integer string. Convert.ToInt32 throws otherwise, and this
            // method has no try around it.
            int intId = Convert.ToInt32(ret.Data.ToString());
            // Fills lis_offlineDish and lis_memos in place. It also changes fields on the items of
            // order.Details.
            OnlineModelConvertOffline(order, tableno, billno, intId, lis_offlineDish, lis_memos);

            string jsonDishMemo = JsonConvert.SerializeObject(lis_offlineDish);
            string jsonMemos = JsonConvert.SerializeObject(lis_memos);
            // mem is the member result's raw JSON text, or empty when no member was fetched.
            var mem = resultMember != null && resultMember.Data != null ? resultMember.Data.ToStr() : "";
            // A temporary member is not sent to the service at all.
            if (member.IsTempMember == "1")
            {
                mem = "";
            }
            // Sends the serialized rows, the member text, the operator and the table, with an
            // empty fifth argument.
            var r = orderService.RequestOfflineDataV2(param.evmetor_uuid, jsonDishMemo, jsonMemos, mem, "", param.Data.operId, tableno);
            if (r == null)
            {
                return new APIResult { State = false, Msg = "请求线下数据失败" };
            }
            if (!r.State)
            {
                if (string.IsNullOrWhiteSpace(r.Msg))
                {
                    r.Msg = "[IOrderServices：RequestOfflineDataV2]接口报错";
                }
                return new APIResult { State = false, Msg = r.Msg };
            }
            // A successful result is expected to carry a JSON array of ReturnOrderDetailInfo.
            if (r.Data != null)
            {
                List<ReturnOrderDetailInfo> list = JsonConvert.DeserializeObject<List<ReturnOrderDetailInfo>>(r.Data.ToStr());

                if (list.Count > 0)
                {
                    #region
                    // Only the first detail row is checked for a payment number, and only that row
                    // receives one.
                    if (string.IsNullOrEmpty(list.First().payno))
                    {
                        MobileCofingContext.Current.WriteLog("获取线下PayNo", null);
                        // Asks the service for a payment number with "0". A null result aborts the
                        // request. A result with null Data makes the bill number serve as the
                        // payment number.
                        var resultPayNo = orderService.GetPayNo("0");
                        if (resultPayNo == null)
                        {
                            MobileCofingContext.Current.WriteLog("获取线下支付号失败！", null);
                            return new APIResult { State = false, Msg = "获取线下支付号失败" };
                        }
                        if (resultPayNo.Data != null)
                        {
                            list.First().payno = resultPayNo.Data.ToString();
                        }
                        else
                        {
                            list.First().payno = billno;
                        }
                        MobileCofingContext.Current.WriteLog("PayNo:" + list.First().payno, null);
                    }
                    MobileCofingContext.Current.WriteLog("处理可用券金额兼容", null);
                    // A null ticket_amt falls back to the text form of num_amt. For example,
                    // num_amt 25.5 gives ticket_amt "25.5".
                    list.ForEach(de =>
                    {
                        if (de.ticket_amt == null)
                        {
                            de.ticket_amt = de.num_amt.ToString();
                        }
                    });
                    MobileCofingContext.Current.WriteLog("处理可用券金额兼容结束", null);
                    #endregion
                }
                // An empty list still counts as success and is returned as an empty Data list.
                return new APIResult { State = true, Data = list };
            }
            // Reached when the service reports success but returns no Data.
            return new APIResult { State = false, Msg = "请求线下数据失败" };

            #endregion
        }

        /// <summary>
        /// 扫码点菜下单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        [AcceptVerbsAttribute("Get", "Post")]
        public APIResult Confirm(RequestBase<ScanCodeOrderMasterModel> param)
        {
            // The null envelope and the null Data are reported with different codes (#001 and
            // #002), so the log and the message tell the two cases apart.
            if (param == null)
            {
                ClientLogger.Info("【###】Confirm接口的参数为空");
                return new APIResult { State = false, Msg = "【Confirm #001】下单失败，可能原因是您的内部网络不稳定，请重试！" };
            }

            if (param.Data == null)
            {
                ClientLogger.Info("【###】Confirm接口的参数中的落单菜品信息为空");
                return new APIResult { State = false, Msg = "【Confirm #002】下单失败，可能原因是您的内部网络不稳定，请重试！" };
            }
            ClientLogger.Info(string.Format("【#001】Confirm 下单数据{0}", param.ToStr()));
            ScanCodeOrderMasterModel order = param.Data;
            string sxid = param.sxid;
            string phoneno = param.phoneno;
            string tableno = param.evmetor_tno;
            // A non-empty wayno marks a shared order and switches the bill-number call to
            // ShareGetBillNo.
            string wayno = order.wayno;

            //修改返会数据
            string resultValue = "", memberno = "";
            // sk, resultValue and memberno are used only in the log lines below.
            string sk = "0";

            // A missing UID gets a fresh GUID, so the Confirm call always receives a non-empty
            // UID.
            if (string.IsNullOrEmpty(order.UID))
            {
                order.UID = Guid.NewGuid().ToString();
            }

            MemberInfo member = null;

            if (member == null)
            {
                member = new MemberInfo();
            }

            // Every step from here on is inside the try. Any exception, for example a non-numeric
            // IntId, comes back as State false with the exception message.
            try
            {
                // A null or blank original is normalised to an empty string before it is passed to
                // the bill-number call.
                string strOriginal = string.IsNullOrWhiteSpace(order.original) ? "" : order.original;

                APIResult result = new APIResult(){State = false};
                //分享点菜
                if (!string.IsNullOrWhiteSpace(wayno))
                {
                    // The shared path passes wayno and "1". The plain path passes "1" without
                    // wayno. Both pass the normalised original.
                    result = orderService.ShareGetBillNo(tableno, wayno, "1", strOriginal);
                }
                else
                {
                    result = orderService.GetBillNo(tableno, "1", strOriginal);
                }
                // Unlike RequestOfflineData, this path always uses a fixed failure text and drops
                // the service's message.
                if (result == null || !result.State)
                    return new APIResult { State = false, Msg = "获取线下开单号失败" };

                string billno = result.Data.ToString();
                ClientLogger.Info("Confirm billno " + billno);
                #region 线上下单
                // The starting dish id is fetched for the bill that was just obtained, and the
                // converted rows are numbered from it.
                var result_IntID = orderService.GetOrderIntId(billno, tableno);
                if (result_IntID == null || !result_IntID.State)
                    return new APIResult { State = false, Msg = "获取线下菜品IntId失败" };
                int intId = Convert.ToInt32(result_IntID.Data.ToString());
                ClientLogger.Info(string.Format("Confirm intId {0}", intId));
                var lis_offlineDish = new List<selrofen_u_tmp_orderdish>();
                var lis_memos = new List<selrofen_u_orderdish_memo>();
                OnlineModelConvertOffline(order, tableno, billno, intId, lis_offlineDish, lis_memos);
                ClientLogger.Info("下单数据转化成功");
                string jsonDishMemo = JsonConvert.SerializeObject(lis_offlineDish);
                string jsonMemos = JsonConvert.SerializeObject(lis_memos);
                // An empty employee number defaults to "0000" before the call.
                if (string.IsNullOrEmpty(order.empno))
                {
                    order.empno = "0000";
                }

                ClientLogger.Info("begin call Confirm");
                // A null personnum is sent as 1. The UID and is_multi_table_oper come from the
                // order as received.
                result = orderService.Confirm(param.evmetor_uuid, jsonDishMemo, jsonMemos, order.personnum ?? 1, order.empno, order.UID, order.operId, order.is_multi_table_oper);
                // Only the log text differs between outcomes. The service result is returned as it
                // is, apart from the default message below.
                if (result.State == false)
                {
                    ClientLogger.Info(string.Format("Confirm 下单失败{0}_{1}_{2}_{3}:{4}", resultValue, memberno, tableno, billno, result.Msg));
                }
                else
                {
                    ClientLogger.Info(string.Format("Confirm 下单成功{0}_{1}_{2}_{3}:{4}", resultValue, memberno, tableno, billno, sk));
                }
                // Fills in a default message only for a failure that carries no text.
                if(result.State == false && string.IsNullOrWhiteSpace(result.Msg))
                {
                    result.Msg = "[IOrderServices：Confirm]接口报错";
                }
                return result;
                #endregion
            }
            catch (Exception ex)
            {
                ClientLogger.Info("Confirm 下单失败 " + ex.Message + " " + ex.Source);
                return new APIResult { State = false, Msg = ex.Message };
            }
        }

        /// <summary>
        /// 扫码点菜下单(预定)
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        [AcceptVerbsAttribute("Get", "Post")]
        public APIResult ConfirmPreOrdering(RequestBase<ScanCodeOrderMasterModel> param)
        {
            #region Model转换
            // Null envelope or null Data ends the call at once, with no logging.
            if (param == null || param.Data == null)
                return new APIResult { State = false, Msg = "【ConfirmPreOrdering】下单失败，可能原因是您的内部网络不稳定，请重试！" };
            ScanCodeOrderMasterModel order = param.Data;
            string sxid = param.sxid;
            string phoneno = param.phoneno;
            string tableno = param.evmetor_tno;
            string reserveId = param.reserveId;

            // As in Confirm, a missing UID is replaced by a new GUID.
            if (string.IsNullOrEmpty(order.UID))
            {
                order.UID = Guid.NewGuid().ToString();
            }

            //修改返会数据
            string resultValue = "", memberno = "", sk = "";
            APIResult resultmemberno = null;
            // Member details are looked up only when a phone number is given. sk is an empty
            // string here.
            if (!string.IsNullOrEmpty(phoneno))
            {
                // 获取会员信息
                resultmemberno = orderService.GetMemberInfo(sxid, phoneno, "", sk);
            }


            #region 获取Guid标识下单操作，防止重复下单
            var guid = Guid.NewGuid().ToString();
            #endregion

            #region 获取会员
            // Same null-tolerant deserialization as in RequestOfflineData, followed by replacing
            // null with a blank MemberInfo.
            MemberInfo member = JsonConvert.DeserializeObject<MemberInfo>(resultmemberno != null && resultmemberno.Data != null ? resultmemberno.Data.ToString() : "");

            #region 如果此获取方式无效，再进行赋值为空
            if (member == null)
            {
                member = new MemberInfo();
            }
            #endregion
            #endregion

            #region 预定功能：安心点赋值
            // No bill number is requested on this path. The reservation id from the request serves
            // as the bill number for every row.
            string billno = reserveId;
            // Failure to get the starting dish id ends the call with a fixed message. This method
            // has no try, so exceptions from the conversion escape.
            var result_IntID = orderService.GetOrderIntId(billno, tableno);
            if (result_IntID == null || !result_IntID.State)
                return new APIResult { State = false, Msg = "获取线下菜品IntId失败" };
            int intId = Convert.ToInt32(result_IntID.Data.ToString());
            var lis_offlineDish = new List<selrofen_u_tmp_orderdish>();
            var lis_memos = new List<selrofen_u_orderdish_memo>();
            OnlineModelConvertOffline(order, tableno, billno, intId, lis_offlineDish, lis_memos);

            string jsonDishMemo = JsonConvert.SerializeObject(lis_offlineDish);
            string jsonMemos = JsonConvert.SerializeObject(lis_memos);
            if (string.IsNullOrEmpty(order.empno))
            {
                order.empno = "0000";
            }
            // Uses the same Confirm call as a normal order, with is_multi_table_oper fixed to "0".
            var result = orderService.Confirm(param.evmetor_uuid, jsonDishMemo, jsonMemos, order.personnum ?? 1, order.empno, order.UID, order.operId, "0");
            // A null service result is turned into a failure here, before State is read.
            if (result == null)
                return new APIResult { State = false, Msg = "[IOrderServices：Confirm]接口报错" };
            if (result.State == false)
            {
                // The failure is written through MobileCofingContext rather than ClientLogger.
                // resultValue and memberno are always empty in this text.
                MobileCofingContext.Current.WriteLog(string.Format("Confirm 下单失败{0}_{1}_{2}_{3}:{4}", resultValue, memberno, tableno, billno, result.Msg), null);
            }

            if (result.State == false && string.IsNullOrWhiteSpace(result.Msg))
            {
                result.Msg = "[IOrderServices：Confirm]接口报错";

            }
            return result;
            #endregion
            #endregion
        }

        /// <summary>
        /// 会员支付
        /// </summary>
        /// <returns></returns>
        [AcceptVerbsAttribute("Get", "Post")]
        public APIResult MemberPay(MemberPayRequest request)
        {
            // Forwards every field of the request unchanged to the service's MemberPay.
            var r = orderService.MemberPay(request.sxid, request.phoneno, request.afterpay, request.amount, request.ticketno, request.ticketamt, request.num_buyprice, request.sk, request.intducid, request.intducamt, request.intductype, request.intducnum, request.memberno, request.operId, request.miandanAmount, request.voucherTicketNo, request.voucherTicketAmount, request.Data, request.miandanReason, request.isPrePay);
            // Gives a failure with a blank message a bracketed default naming the service method.
            if(r.State == false && string.IsNullOrWhiteSpace(r.Msg))
            {
                r.Msg = "[IOrderServices：MemberPay]接口报错";
            }
            return r;
        }

        /// <summary>
        /// 支付缓存
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        public APIResult CachePayOrder(PayInfo request)
        {
            
            // A null body is rejected with a retry hint before anything is logged or forwarded.
            if (request == null)
            {
                ClientLogger.Info("【###】CachePayOrder接口的参数为空");
                return new APIResult { State = false, Msg = "【CachePayOrder】操作失败，可能原因是您的内部网络不稳定，请重试！" };
            }
            // Logs the whole request as JSON before it is normalised.
            ClientLogger.Info(string.Format("[CachePayOrder #001] 缓存结算参数：{0}", JsonConvert.SerializeObject(request)));
            if(request.Data != null)
            {
                // Empty table and way numbers inside Data are taken from the request's top-level
                // tno and tablewayno fields.
                if (string.IsNullOrEmpty(request.Data.tableno))
                {
                    request.Data.tableno = request.tno;
                }
                if (string.IsNullOrEmpty(request.Data.tablewayno))
                {
                    request.Data.tablewayno = request.tablewayno;
                }
                // Double quotes are stripped from the payment number, so a value like "\"123\""
                // becomes "123".
                if (!string.IsNullOrWhiteSpace(request.Data.payno))
                {
                    request.Data.payno = request.Data.payno.Replace("\"", "");
                }
            }
            // Forwards the normalised request to the service's CachePayOrder.
            var res = orderService.CachePayOrder(request.sxid, request.phoneno, request.afterpay, request.ticketno, request.ticketamt, request.num_buyprice, request.sk, request.intducid, request.intducamt, request.intductype, request.intducnum, request.operId, request.Data);
            if (res.State == false && string.IsNullOrWhiteSpace(res.Msg))
            {
                res.Msg = "[IOrderServices：CachePayOrder]接口报错";
            }
            return res;
        }

        /// <summary>
        /// 结算接口
        /// </summary>
        /// <param name="payRequest"></param>
        /// <returns></returns>
        [HttpPost]
        public APIResult PayOrder(PayInfo payRequest)
        {
            if (payRequest == null)
            {
                ClientLogger.Info("【###】PayOrder接口的参数为空");
                return new APIResult { State = false, Msg = "【PayOrder】操作失败，可能原因是您的内部网络不稳定，请重试！" };
            }
            ClientLogger.Info(string.Format("[PayOrder #001] 结算参数：{0}", JsonConvert.SerializeObject(payRequest)));

            // Same normalisation as CachePayOrder, except that tablewayno is not filled in here.
            if(payRequest.Data != null)
            {
                if (string.IsNullOrEmpty(payRequest.Data.tableno))
                {
                    payRequest.Data.tableno = payRequest.tno;
                }
                if (!string.IsNullOrWhiteSpace(payRequest.Data.payno))
                {
                    payRequest.Data.payno = payRequest.Data.payno.Replace("\"", "");
                }
            }
            // Settlement goes through the service's PayCallback with the payment code, amounts,
            // pay way and the normalised Data.
            var res = orderService.PayCallback(payRequest.sxid, payRequest.phoneno, payRequest.payCode, payRequest.total_cost, payRequest.mlje, payRequest.pay_way, payRequest.afterpay, payRequest.operId, payRequest.miandanAmount, payRequest.voucherTicketNo, payRequest.voucherTicketAmount, payRequest.otherPayInfo, payRequest.Data, payRequest.miandanReason, payRequest.isPrePay);
            if (res.State == false && string.IsNullOrWhiteSpace(res.Msg))
            {
                res.Msg = "[IOrderServices：PayCallback]接口报错";
            }
            return res;
        }

        /// <summary>
        /// 订单某菜品退菜
        /// </summary>
        /// <param name="tableNo"></param>
        /// <param name="dishIntId"></param>
        /// <param name="dishNo"></param>
        /// <param name="num"></param>
        /// <returns></returns>
        [HttpGet]
        public APIResult ReturnOrderDish(string uuid, string operId, string tableNo, string dishIntId, string dishNo, decimal orderQty, decimal returnQty, string reason)
        {
            // The ordered quantity is rounded to an int with Convert.ToInt32, which rounds halves
            // to even, so 2.5 becomes 2 and 3.5 becomes 4. returnQty is passed through as a
            // decimal.
            int num = Convert.ToInt32(orderQty);
            // Forwards the rounded quantity with the other arguments to the service's ReturnDish.
            var res = orderService.ReturnDish(uuid,operId, tableNo, dishIntId, dishNo, num, returnQty, reason);
            if (res.State == false && string.IsNullOrWhiteSpace(res.Msg))
            {
                res.Msg = "[IOrderServices：ReturnDish]接口报错";
            }
            return res;
        }

        /// <summary>
        /// 分享订单某菜品退菜
        /// </summary>
        /// <param name="tableNo"></param>
        /// <param name="dishIntId"></param>
        /// <param name="dishNo"></param>
        /// <param name="num"></param>
        /// <returns></returns>
        [HttpGet]
        public APIResult ShareReturnOrderDish(string uuid, string operId, string tableNo, string billNo, string wayNo, string dishIntId, string dishNo, decimal orderQty, decimal returnQty, string reason)
        {
            // Same rounding as ReturnOrderDish, here for a shared order identified by bill and way
            // number.
            int num = Convert.ToInt32(orderQty);
            var res = orderService.ShareReturnOrderDish(uuid, operId, tableNo, billNo, wayNo, dishIntId, dishNo, num, returnQty, reason);
            if (res.State == false && string.IsNullOrWhiteSpace(res.Msg))
            {
                // The default message names ReturnDish, although the call made above is
                // ShareReturnOrderDish.
                res.Msg = "[IOrderServices：ReturnDish]接口报错";
            }
            return res;
        }

        /// <summary>
        /// 订单某菜品赠送
        /// </summary>
        /// <param name="tableNo"></param>
        /// <param name="dishIntId"></param>
        /// <param name="dishNo"></param>
        /// <param name="presentFlag"></param>
        /// <param name="memo"></param>
        /// <returns></returns>
        [AcceptVerbsAttribute("Get", "Post")]
        public APIResult PresentDish(string uuid, string tableNo, string dishIntId, string dishNo, string presentFlag, string memo, string operId)
        {
            // Passes the arguments straight through. No default message is added when the result
            // is a failure.
            return orderService.PresentDish(uuid, tableNo, dishIntId, dishNo, presentFlag, memo,operId);
        }

        /// <summary>
        /// 分享订单某菜品赠送
        /// </summary>
        /// <param name="tableNo"></param>
        /// <param name="dishIntId"></param>
        /// <param name="dishNo"></param>
        /// <param name="presentFlag"></param>
        /// <param name="memo"></param>
        /// <returns></returns>
        [AcceptVerbsAttribute("Get", "Post")]
        public APIResult SharePresentDish(string uuid, string tableNo, string billNo, string wayNo, string dishIntId, string dishNo, string presentFlag, string memo, string operId)
        {
            // The shared variant also passes the bill and way number, and its result is returned
            // unchanged.
            return orderService.SharePresentDish(uuid, tableNo, billNo, wayNo, dishIntId, dishNo, presentFlag, memo, operId);
        }

        /// <summary>
        /// 特送
        /// </summary>
        /// <param name="tableNo"></param>
        /// <param name="dishNo"></param>
        /// <param name="dishIntId"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        [AcceptVerbsAttribute("Get", "Post")]
        public APIResult DishMakeOut(string uuid, string tableNo, string dishNo, string dishIntId, string operId)
        {
            // Passes the arguments straight through, and the result is returned unchanged.
            return orderService.DishMakeOut(uuid, tableNo, dishNo, dishIntId, operId);
        }

        /// <summary>
        /// 分享特送
        /// </summary>
        /// <param name="tableNo"></param>
        /// <param name="dishNo"></param>
        /// <param name="dishIntId"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        [AcceptVerbsAttribute("Get", "Post")]
        public APIResult ShareDishMakeOut(string uuid, string tableNo, string wayNo, string billNo, string dishNo, string dishIntId, string operId)
        {
            // The shared variant passes the way and bill number along with the dish, and its
            // result is returned unchanged.
            return orderService.ShareDishMakeOut(uuid, tableNo, wayNo, billNo, dishNo, dishIntId, operId);
        }

        /// <summary>
        /// 转菜
        /// </summary>
        /// <param name="originalTableNo"></param>
        /// <param name="newTableNo"></param>
        /// <param name="dishIntId"></param>
        /// <param name="dishNo"></param>
        /// <param name="num"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        [AcceptVerbsAttribute("Get", "Post")]
        public APIResult ChangeDish(string uuid, string originalTableNo, string newTableNo, string dishIntId, string dishNo, string num, string operId)
        {
            // Moves a dish between tables. num is passed as the string it was received as.
            return orderService.ChangeDish(uuid, originalTableNo, newTableNo, dishIntId, dishNo, num, operId);
        }

        /// <summary>
        /// 分享转菜
        /// </summary>
        /// <param name="originalTableNo"></param>
        /// <param name="newTableNo"></param>
        /// <param name="dishIntId"></param>
        /// <param name="dishNo"></param>
        /// <param name="num"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        [AcceptVerbsAttribute("Get", "Post")]
        public APIResult ShareChangeDish(string uuid, string originalTableNo, string originalWayNo, string originalBillNo, string newTableNo, string newWayNo, string newBillNo, string dishIntId, string dishNo, string num, string operId)
        {
            // Identifies both the source and the target by table, way and bill number.
            return orderService.ShareChangeDish(uuid, originalTableNo, originalWayNo, originalBillNo, newTableNo, newWayNo, newBillNo, dishIntId, dishNo, num, operId);
        }

        /// <summary>
        /// 批量转菜
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost]
        public APIResult BatchChangeDish(BatchChangeDishModel model)
        {
            // The whole model is forwarded unchanged.
            return orderService.BatchChangeDish(model);
        }

        /// <summary>
        /// Appends one dish row per order detail to list, plus zero or more memo rows to memos. The
        /// memo rows hold the order-level note and each dish's behaviors. Dish ids start at int_id
        /// and rise by one for each row added. int_id is passed by value, so the caller's counter
        /// does not change.
        /// </summary>
        private static void OnlineModelConvertOffline(ScanCodeOrderMasterModel order, string tableno, string billno, int int_id, List<selrofen_u_tmp_orderdish> list, List<selrofen_u_orderdish_memo> memos)
        {
            if (order == null)
            {
                ClientLogger.Info("Error:传入Order不能为null");
            }
            // The order's way number is copied onto every dish row.
            string wayno = order.wayno;

            #region 【备注】
            // A non-empty order-level memo becomes a single memo row of type "3". Its id is 0 and
            // its int_pm_id is 1, so it is not tied to any dish row.
            if (!string.IsNullOrEmpty(order.memo))
            {
                memos.Add(new selrofen_u_orderdish_memo
                {
                    id = 0,
                    billno = billno,
                    tableno = tableno,
                    type = "3",
                    num = 1,
                    int_pm_id = 1,
                    hand = "N",
                    weigh = "N",
                    no = "",
                    print_memo = order.memo,
                    price = 0,
                    qtyflag = "N"
                });
            }
            #endregion
            //线上下单的菜都是新下菜的
            order.Details.ForEach((item) =>
            {
                #region 折扣菜拼装
                // Details whose itemno is "Dis0005" produce no row and use up no id.
                if (item.itemno == "Dis0005")
                {
                    return;
                }
                #endregion
                // Writes the default back onto the caller's detail item.
                if (string.IsNullOrEmpty(item.special))
                {
                    item.special = "N";
                }
                //菜的价格处理
                if (item.saleprice_org == null || item.saleprice_org == 0)
                {
                    // A null or zero original price falls back to the sale price, which is also
                    // written back onto the item.
                    item.saleprice_org = item.saleprice;
                }

                // Each included detail takes the next id. For example, int_id 7 with three details
                // gives ids 7, 8 and 9. The memo rows below point at the row through model.id.
                selrofen_u_tmp_orderdish model = new selrofen_u_tmp_orderdish
                {
                    is_need_repeat_check = order.is_need_repeat_check,
                    original = order.original,
                    confirm_order_type = order.confirm_order_type,
                    lsc_suit_spec = order.lsc_suit_spec,
                    lsc_suit_price = order.lsc_suit_price,
                    id = int_id++,
                    billno = billno,
                    tableno = tableno,
                    wayno = wayno,
                    dishno = item.itemno,
                    dishname = item.item_name,
                    spec = item.item_spec,
                    ordishno = item.ordishno,
                    ordishspec = item.ordishspec,
                    num = item.ordernum ?? 1,
                    price = item.saleprice ?? 0,
                    price_org = item.saleprice_org ?? 0,
                    amt_change = item.suitflag == "Y" ? (item.add_suit ?? 0) * (item.ordernum ?? 1) : 0,
                    change_dish = "",
                    suitflag = string.IsNullOrEmpty(item.suitflag) ? "N" : item.suitflag,
                    suitno = item.suitno,
                    special = item.special,
                    dishflag = "N",
                    operdate = DateTime.Now,
                    hangUp = item.hangUp,
                    isweighing = string.IsNullOrWhiteSpace(item.isweighing) ? "N" : item.isweighing,
                    weigh = string.IsNullOrWhiteSpace(item.weigh) ? "N" : item.weigh,
                    memo = item.memo,
                    memo_price_add = item.memo_price_add,
                    seriesNo = item.seriesNo,
                    typeNo = item.typeNo,
                    discount = item.int_discount,
                    ch_consult = item.ch_consult,
                    reason = item.reason,
                    printProjectId = item.printProjectId,
                    isProduced = item.isProduced,
                    fixedYH = item.fixedYH,
                    eat_way_flag = string.IsNullOrWhiteSpace(item.eat_way_flag) ? "" : item.eat_way_flag,
                    eat_way_main_dishno = string.IsNullOrWhiteSpace(item.eat_way_main_dishno) ? "" : item.eat_way_main_dishno,
                    presentFlag = item.presentFlag
                };

                // Sums the surcharge from all of this dish's behaviors. The sum later goes into
                // amt_add.
                decimal add_price = 0;

                try
                {
                    if (!string.IsNullOrEmpty(item.behaviors))
                    {
                        // Behaviors come in one of two formats: a JSON array of DishBehavior, or a
                        // legacy text list separated by "|" and "^".
                        if (item.behaviors.Trim().StartsWith("["))
                        {
                            var behaviorList = JsonConvert.DeserializeObject<List<DishBehavior>>(item.behaviors);
                            string temp_print = "";
                            int pos = 0;
                            foreach (var behavior in behaviorList)
                            {
                                // int_pm_id is the behavior's 1-based position within this dish's
                                // behavior list.
                                int index = ++pos;
                                // Flag "B" charges the behavior once per dish ordered, so its memo
                                // quantity is the dish quantity. With price 2 and 3 dishes,
                                // add_price grows by 6.
                                if (behavior.QtyFlag == "B")
                                {
                                    memos.Add(new selrofen_u_orderdish_memo()
                                    {
                                        billno = billno,
                                        tableno = tableno,
                                        id = model.id,
                                        int_pm_id = index,
                                        type = string.IsNullOrEmpty(behavior.ch_type) ? "1" : behavior.ch_type,
                                        no = behavior.BehaviorNo,
                                        print_memo = behavior.BehaviorName,
                                        num = item.ordernum ?? 1,
                                        price = behavior.AddPrice ?? 0,
                                        qtyflag = behavior.QtyFlag,
                                        hand = "N",
                                        weigh = "N"
                                    });
                                    add_price += (behavior.AddPrice ?? 0) * ((item.ordernum ?? 1));
                                }
                                else if (behavior.QtyFlag == "K")
                                {
                                    // Flag "K" multiplies the dish quantity by the behavior count.
                                    // A negative dish quantity always gives a negative result, so
                                    // ordernum -2 with Count -1 gives -2 rather than 2.
                                    decimal qty = (item.ordernum ?? 1) * behavior.Count;
                                    if (item.ordernum < 0)
                                    {
                                        qty = Math.Abs(qty) * -1;
                                    }
                                    memos.Add(new selrofen_u_orderdish_memo()
                                    {
                                        billno = billno,
                                        tableno = tableno,
                                        id = model.id,
                                        int_pm_id = index,
                                        type = string.IsNullOrEmpty(behavior.ch_type) ? "1" : behavior.ch_type,
                                        no = behavior.BehaviorNo,
                                        print_memo = behavior.BehaviorName,
                                        num = qty,
                                        price = behavior.AddPrice ?? 0,
                                        qtyflag = behavior.QtyFlag,
                                        hand = "N",
                                        weigh = "N"
                                    });
                                    add_price += (behavior.AddPrice ?? 0) * (qty);
                                }
                                else
                                {
                                    // Any other flag uses the behavior count alone, whatever the
                                    // dish quantity.
                                    memos.Add(new selrofen_u_orderdish_memo()
                                    {
                                        billno = billno,
                                        tableno = tableno,
                                        id = model.id,
                                        int_pm_id = index,
                                        type = string.IsNullOrEmpty(behavior.ch_type) ? "1" : behavior.ch_type,
                                        no = behavior.BehaviorNo,
                                        print_memo = behavior.BehaviorName,
                                        num = behavior.Count,
                                        price = behavior.AddPrice ?? 0,
                                        qtyflag = behavior.QtyFlag,
                                        hand = "N",
                                        weigh = "N"
                                    });
                                    add_price += (behavior.AddPrice ?? 0) * (behavior.Count);
                                }
                                // The print memo joins the behavior names, each followed by ";",
                                // for example "A;B;".
                                temp_print += behavior.BehaviorName + ";";
                            }
                            model.vch_print_memo = temp_print;
                        }
                        else
                        {
                            // Legacy format: entries separated by "|", each holding five "^"
                            // fields in this order: number, name, quantity, price, flag.
                            List<string> behaviorList = item.behaviors.Split('|').ToList();
                            string temp_print = "";
                            int pos = 0;
                            foreach (string behavior in behaviorList)
                            {
                                string[] behaviors = behavior.Split('^');
                                pos++;
                                // Entries without exactly five fields are skipped. They still
                                // advance pos, so later entries keep their positions as int_pm_id.
                                if (behaviors.Length == 5)
                                {
                                    int index = pos;
                                    // int.Parse throws on a non-integer quantity. The catch below
                                    // logs the raw text and rethrows.
                                    int int_qty = int.Parse(behaviors[2]);

                                    decimal price = 0;
                                    // An unparsable price leaves price at 0 instead of failing.
                                    decimal.TryParse(behaviors[3], out price);
                                    if (behaviors[4] == "B")
                                    {
                                        memos.Add(new selrofen_u_orderdish_memo()
                                        {
                                            billno = billno,
                                            tableno = tableno,
                                            id = model.id,
                                            int_pm_id = index,
                                            type = "1",
                                            no = behaviors[0],
                                            print_memo = behaviors[1],
                                            num = item.ordernum ?? 1,
                                            price = price,
                                            qtyflag = behaviors[4],
                                            hand = "N",
                                            weigh = "N"
                                        }); //做法数量 * 菜数量
                                        // Same rule as the JSON "B" case, except that the memo
                                        // type is always "1" in this format.
                                        add_price += price * (item.ordernum ?? 1);
                                        temp_print += behaviors[1] + ";";
                                    }
                                    else if (behaviors[4] == "K")
                                    {
                                        // Same sign rule as the JSON "K" case. For example,
                                        // ordernum -2 with quantity 3 gives -6.
                                        decimal qty = (item.ordernum ?? 1) * int_qty;
                                        if (item.ordernum < 0)
                                        {
                                            qty = Math.Abs(qty) * -1;
                                        }
                                        memos.Add(new selrofen_u_orderdish_memo()
                                        {
                                            billno = billno,
                                            tableno = tableno,
                                            id = model.id,
                                            int_pm_id = index,
                                            type = "1",
                                            no = behaviors[0],
                                            print_memo = behaviors[1],
                                            num = qty,
                                            price = price,
                                            qtyflag = behaviors[4],
                                            hand = "N",
                                            weigh = "N"
                                        });
                                        add_price += price * qty;
                                        temp_print += behaviors[1] + ";";
                                    }//随便用： 做法数量
                                    else
                                    {
                                        memos.Add(new selrofen_u_orderdish_memo()
                                        {
                                            billno = billno,
                                            tableno = tableno,
                                            id = model.id,
                                            int_pm_id = index,
                                            type = "1",
                                            no = behaviors[0],
                                            print_memo = behaviors[1],
                                            num = int_qty,
                                            price = price,
                                            qtyflag = behaviors[4],
                                            hand = "N",
                                            weigh = "N"
                                        });
                                        // The surcharge uses the entry's own quantity, whatever
                                        // the dish quantity.
                                        add_price += price * ((int)int_qty);
                                        temp_print += behaviors[1] + ";";
                                    }
                                }
                            }
                            model.vch_print_memo = temp_print;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Rethrows after logging, so the caller sees the failure. Rows added for
                    // earlier details stay in the lists.
                    ClientLogger.Info("item.behaviors Parse Error：" + item.behaviors);   
                    throw;
                }
                // The total surcharge is the behavior surcharges plus the suit change. For
                // example, add_price 4 plus amt_change 6 gives 10.
                model.amt_add = add_price + model.amt_change;
                // The dish row is appended after its memo rows, so dish and memo entries line up
                // only through id.
                list.Add(model);
            });
        }
        [AcceptVerbsAttribute("Get", "Post")]
        public APIResult GetSaleInformation(string billno, string tableno, string cardno)
        {
            // Forwards bill, table and card number, and gives a failure with a blank message a
            // default.
            var r = orderService.GetSaleInformation(billno, tableno, cardno);
            if (r.State == false && string.IsNullOrWhiteSpace(r.Msg))
            {
                r.Msg = "[IOrderServices：GetSaleInformation]接口报错";
            }
            return r;
        }
        /// <summary>
        /// 可用优惠券计算
        /// </summary>
        /// <param name="billno"></param>
        /// <param name="tableno"></param>
        /// <returns></returns>
        [AcceptVerbsAttribute("Get", "Post")]
        public APIResult GetSaleInformation_UseTicket(RequestBase<QueryPayInfoModel> param)
        {
            // Created before the try, so the catch can mark it failed even when the service call
            // threw.
            APIResult result = new APIResult();
            try
            {
                result = orderService.GetSaleInformation_UseTicket(param);
                if (result.State == false && string.IsNullOrWhiteSpace(result.Msg))
                {
                    result.Msg = "[IOrderServices：GetSaleInformation_UseTicket]接口报错";
                }
            } catch (Exception ex)
            {
                // The exception is logged at info level, and its message becomes the result's Msg.
                ClientLogger.Info("GetSaleInformation_UseTicket", ex);
                result.State = false;
                result.Msg = ex.Message;
            }
            return result;
        }
        /// <summary>
        /// 结算小票打印
        /// </summary>
        /// <param name="res"></param>
        /// <returns></returns>
        [AcceptVerbsAttribute("Get", "Post")]
        public APIResult PreCheckOutPrint(string billno, string tableno, string operId)
        {
            // Passes the arguments straight through. The service's result is returned as it is.
            return orderService.PreCheckOutPrint(billno, tableno, operId);
        }

        /// <summary>
        /// 重打当天的结算小票
        /// </summary>
        /// <param name="payno"></param>
        /// <returns></returns>
        [AcceptVerbsAttribute("Get", "Post")]
        public APIResult RePrintCheckoutOrder(string payno)
        {
            // Only the payment number identifies the receipt to reprint.
            return orderService.RePrintCheckoutOrder(payno);
        }
        /// <summary>
        /// 重打当天的结算小票
        /// </summary>
        /// <param name="payno"></param>
        /// <returns></returns>
        [HttpGet]
        public APIResult RePrintZD(string billno, string tableno, string operId)
        {
            // Identifies the bill by bill number, table and operator, and returns the service
            // result unchanged.
            return orderService.RePrintZD(billno, tableno, operId);
        }
        /// <summary>
        /// 正单、反结_Pad请求退款Api
        /// </summary>
        /// <param name="payno"></param>
        /// <returns></returns>
        [AcceptVerbsAttribute("Get", "Post")]
        public APIResult RefundOrder(string payno, string refundType)
        {
            // Both arguments go straight to the service.
            return orderService.RefundOrder(payno, refundType);
        }
        /// <summary>
        /// 部分退款
        /// </summary>
        /// <param name="dishList"></param>
        /// <returns></returns>
        [AcceptVerbsAttribute("Get", "Post")]
        public APIResult PartRefundOrder(List<PartRefundDishModel> dishList)
        {
            // The whole dish list is forwarded unchanged.
            return orderService.PartRefundOrder(dishList);
        }
        /// <summary>
        /// 结账清台
        /// </summary>
        /// <param name="tableno"></param>
        /// <returns></returns>
        [AcceptVerbsAttribute("Get", "Post")]
        public APIResult CheckoutClearTable(string tableno)
        {
            // Passes only the table number.
            return orderService.CheckoutClearTable(tableno);
        }
        /// <summary>
        /// 获取支付二维码
        /// </summary>
        /// <param name="tableno"></param>
        /// <returns></returns>
        [AcceptVerbsAttribute("Get", "Post")]
        public APIResult GetPayQrCode(string tableno, string tablename)
        {
            // Starts as a failure, so each early return below has State false unless it is set to
            // true.
            APIResult res = new APIResult();
            res.State = false;
            try
            {
                // A failed merchant check is returned as it is, with its own message.
                APIResult merchant = orderService.GetPadQrCodePayCheck(tableno);
                if (!merchant.State)
                {
                    return merchant;
                }
                // Reads wct_shopid and branchno by reflection from the runtime type of Data. A
                // missing property or a non-string value throws and ends in the catch below.
                var wct_shopid = (string)merchant.Data.GetType().GetProperty("wct_shopid").GetValue(merchant.Data, null);
                var branchno = (string)merchant.Data.GetType().GetProperty("branchno").GetValue(merchant.Data, null);
                // An empty or blank product code ends with the restart hint further down.
                String productcode = GlobalSettings.GetProductCode();
                if (!String.IsNullOrWhiteSpace(productcode))
                {
                    string payUrl = "";
                    // The comparison ignores case. This branch sends tablename as both tno and
                    // tname, while the other branch sends tableno as tno.
                    if (productcode.Equals("issmsj3", StringComparison.CurrentCultureIgnoreCase))
                    {
                        string param = $"mno={wct_shopid}&sno={branchno}&tno={tablename}&tname={tablename}&ispay=1";
                        // The whole query string is URL-encoded so that it travels as the value of
                        // a single param argument.
                        string url = System.Web.HttpUtility.UrlEncode(param);
                        var clientId = GlobalSettings.GetClientID();
                        // In this branch the host is chosen by the client id prefix. In the other
                        // branch ClientContext.IsTest chooses it.
                        if (clientId.StartsWith("32"))
                        {
                            payUrl = $"http://cy.example/user/wx/AuthrizeUser?product=WCTYDCPRO&&param={url}";
                        }
                        else
                        {
                            payUrl = $"http://user.example/wx/AuthrizeUser?product=WCTYDCPRO&&param={url}";
                        }
                        ;
                    }
                    else
                    {
                        string param = $"mno={wct_shopid}&sno={branchno}&tno={tableno}&tname={tablename}&ispay=1";
                        string url = System.Web.HttpUtility.UrlEncode(param);
                        // The test flag selects the host, and the product argument differs from
                        // the first branch.
                        if (ClientContext.IsTest)
                        {
                            payUrl = $"http://cy.example/user/wx/AuthrizeUser?product=WCTDC&&param={url}";
                        }
                        else
                        {
                            payUrl = $"http://user.example/wx/AuthrizeUser?product=WCTDC&&param={url}";
                        }
                        ;
                    }
                    if (string.IsNullOrWhiteSpace(payUrl))
                    {
                        res.State = false;
                        res.Msg = $"产品：【{productcode}】暂不支持结账功能！";
                        return res;
                    }
                    // On success Data holds the full authorization URL to be shown as a QR code.
                    ClientLogger.Info($"【pad】GetPayQrCode: 二维码url{payUrl}");
                    res.State = true;
                    res.Data = payUrl;
                    return res;
                }
                else
                {
                    res.State = false;
                    res.Msg = $"识别产品编码失败，请重启门店后重试！";
                    return res;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including those from the reflection reads, is returned as a
                // failure carrying its message.
                res.State = false;
                res.Msg = ex.Message;
                return res;
            }
        }

        /// <summary>
        /// 菜折扣
        /// </summary>
        /// <param name="tableno"></param>
        /// <param name="dishIntId"></param>
        /// <param name="DishNoAndSpec"></param>
        /// <param name="operType"></param>
        /// <param name="operValue"></param>
        /// <param name="isSave"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        [AcceptVerbsAttribute("Get", "Post")]
        public APIResult FixDishDiscount(string uuid, string operType, decimal operValue, string isSave, string tableNo, string dishIntId, string DishNoAndSpec, string reason, string operId)
        {
            // Forwards the discount operation as given. operValue is a decimal whose meaning
            // depends on operType in the service.
            return orderService.FixDishDiscount(uuid, operType, operValue, isSave, tableNo, dishIntId, DishNoAndSpec, reason, operId);
        }

        /// <summary>
        /// 分享菜折扣
        /// </summary>
        /// <param name="tableno"></param>
        /// <param name="dishIntId"></param>
        /// <param name="DishNoAndSpec"></param>
        /// <param name="operType"></param>
        /// <param name="operValue"></param>
        /// <param name="isSave"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        [AcceptVerbsAttribute("Get", "Post")]
        public APIResult ShareFixDishDiscount(string uuid, string operType, decimal operValue, string isSave, string tableNo, string wayNo, string billNo, string dishIntId, string DishNoAndSpec, string reason, string operId)
        {
            // The shared variant also passes way and bill number, and its result is returned
            // unchanged.
            return orderService.ShareFixDishDiscount(uuid, operType, operValue, isSave, tableNo, wayNo, billNo, dishIntId, DishNoAndSpec, reason, operId);
        }
        /// <summary>
        /// 【四川新增接口】获取vip支付流水
        /// </summary>
        /// <param name="uuid"></param>
        /// <returns></returns>
        [AcceptVerbsAttribute("Get", "Post")]
        public APIResult GetJalvinoPayHistoryOrder(string uuid)
        {
            // Only the uuid is passed, and the service's result is returned unchanged.
            return orderService.GetJalvinoPayHistoryOrder(uuid);
        }

        /// <summary>
        /// 【四川新增接口】获取银商支付流水
        /// </summary>
        /// <param name="uuid"></param>
        /// <returns></returns>
        [AcceptVerbsAttribute("Get", "Post")]
        public APIResult GetUnionPayHistoryOrder(string uuid)
        {
            // Only the uuid is passed, and the service's result is returned unchanged.
            return orderService.GetUnionPayHistoryOrder(uuid);
        }
        /// <summary>
        /// 上传甄选店的离线订单
        /// </summary>
        /// <param name="orderList"></param>
        /// <returns></returns>
        [AcceptVerbsAttribute("Get", "Post")]
        public APIResult UploadOfflineOrders(List<OfflineOrderModel> orderList)
        {
            // Only a null list is rejected. An empty list reaches the service as an empty
            // converted list.
            if (orderList == null)
            {
                ClientLogger.Info("【###】UploadOfflineOrders接口的参数为空");
                return new APIResult { State = false, Msg = "【UploadOfflineOrders】操作失败，可能原因是您的内部网络不稳定，请重试！" };
            }
            // intId is not advanced between orders, so the dish ids of each uploaded order start
            // again at 1.
            int intId = 1;
            // Every uploaded order is converted under the fixed table number "Q000".
            string tableno = "Q000";
            string memberno = "";
            var lis_offlineList = new List<ConvertOfflineOrderModel>();
            foreach (var item in orderList)
            {
                var list_dish = new List<selrofen_u_tmp_orderdish>();
                var list_memo = new List<selrofen_u_orderdish_memo>();
                // The empty memberno fills the billno argument, so the converted dish and memo
                // rows carry an empty bill number.
                OnlineModelConvertOffline(item.order_info.Data, tableno, memberno, intId, list_dish, list_memo);
                // Each order keeps its branch, pay time and pay info next to its own converted
                // dish and memo lists.
                lis_offlineList.Add(new ConvertOfflineOrderModel() { branch_no = item.branch_no, branch_name = item.branch_name, pay_time = item.pay_time, pay_info = item.pay_info, dish_list = list_dish, dishmemo_list = list_memo });
            }
            // All converted orders go to the service in one call.
            return orderService.UploadOfflineOrders(lis_offlineList);
        }

        /// <summary>
        /// 查询团餐菜品券
        /// </summary>
        /// <param name="ticketBarcode"></param>
        /// <returns></returns>
        [AcceptVerbsAttribute("Get", "Post")]
        public APIResult QueryTcDishTicket(string ticketBarcode)
        {
            // Looks up a group-meal dish ticket by barcode.
            return orderService.QueryTcDishTicket(ticketBarcode);
        }
        /// <summary>
        /// 团餐券结算
        /// </summary>
        /// <param name="dataList"></param>
        /// <returns></returns>
        [HttpPost]
        public APIResult TcDishTicketPay(List<TCTicketModel> dataList)
        {
            // Settles the whole ticket list in one service call.
            return orderService.TcDishTicketPay(dataList);
        }
        /// <summary>
        /// 拼团券做券抵用
        /// </summary>
        /// <param name="ticket_code"></param>
        /// <returns></returns>
        [HttpPost]
        public APIResult TiktokGroupTicketPay(string ticket_code, string table_no, string billno)
        {
            // Applies the ticket code to the given table and bill.
            return orderService.TiktokGroupTicketPay(ticket_code, table_no, billno);
        }
        /// <summary>
        /// 查询团购券信息
        /// </summary>
        /// <param name="ticket_code"></param>
        /// <returns></returns>
        [HttpGet]
        public APIResult QueryTiktokVouchers(string ticket_code)
        {
            // Queries a group-purchase voucher by its code.
            return orderService.QueryTiktokVouchers(ticket_code);
        }

        /// <summary>
        /// 抖音团购券核验
        /// </summary>
        /// <param name="paramModel"></param>
        /// <returns></returns>
        [HttpPost]
        public APIResult TiktokVouchersVerify(TiktokVoucherParamModel paramModel)
        {
            // The verification model is forwarded unchanged.
            return orderService.TiktokVouchersVerify(paramModel);
        }

        /// <summary>
        /// 查询美团券码
        /// </summary>
        /// <param name="tableno"></param>
        /// <param name="betchno"></param>
        /// <returns></returns>
        [HttpGet]
        public APIResult QueryMeiTuanVoucherInfo(string coupon_code, string coupon_type)
        {
            // Passes the coupon code and type to the service, and its result is returned
            // unchanged.
            return orderService.QueryMeiTuanVoucherInfo(coupon_code, coupon_type);
        }
    }
}
