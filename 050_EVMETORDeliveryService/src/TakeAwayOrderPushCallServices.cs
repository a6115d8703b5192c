/*
 * Accepts takeaway-order push callbacks for the MT, ELM, BD and CD channels and turns each into
 * either a queued job or direct SQL against the local order tables. New-order, refund and
 * part-refund pushes for MT, ELM and CD are handed unparsed to a queue task together with a
 * service method, and are answered with success at once. Cancel and status pushes run their SQL in
 * the request and answer from the outcome. A cancel first marks the order rows, then copies the
 * order's state-8 settlement rows to state 9, then records a refund request. The settlement and
 * refund helpers log and swallow their own errors, so they never change a callback's reply.
 */
using JALVINO.BCP;
using EVMETOR.Core.Data;
using EVMETOR.DeliveryService.DataQueue;
using EVMETOR.DeliveryService.Expand;
using EVMETOR.DeliveryService.Interface;
using EVMETOR.DeliveryService.Models;
using EVMETOR.DeliveryService.Models.BaiDuModel;
using EVMETOR.DeliveryService.Models.ELMModel;
using EVMETOR.DeliveryService.Services;
using EVMETOR.DeliveryService.Socket;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Web;

namespace EVMETOR.DeliveryService
{
    /// <summary>
    /// 外送推送服务
    /// </summary>
    public class TakeAwayOrderPushCallServices: ITakeAwayOrderPushCallServices, ISocketServiceBase
    {
        /// <summary>
        /// The single MsSqlHelper on AppSetting.ConnectionString that every direct query in this
        /// class uses. It also opens the transaction in ZiDongReciveOrder and is passed to
        /// CDCancelOrderZiDonAgree, so that call works against the same database.
        /// </summary>
        private IDatabaseHelper _dataHelper;

        /// <summary>
        /// Used only on the BD paths: it fetches order detail and builds insert data for
        /// BDOrderPushCallback, and runs BdSaveOrderSettlement when a BD cancel status arrives.
        /// </summary>
        private BDOrderService _bdOrderService;

        /// <summary>
        /// Supplies the Action delegates that the ELM new-order and after-sale queue items run
        /// later. It is never called directly here.
        /// </summary>
        private ElmOrderService _elemOrderService;

        /// <summary>
        /// Supplies the queued actions for both the MT and the CD pushes, which share payload
        /// shapes. It also supplies the CD helpers GetCdBunessType and CDCancelOrderZiDonAgree.
        /// </summary>
        private MeiTuanServices _meituanService;
 
        /// <summary>
        /// Each instance builds its own helper and service objects. The queue tasks are reached
        /// through their static Current members, so a queued item carries a delegate bound to this
        /// instance's service object.
        /// </summary>
        public TakeAwayOrderPushCallServices()
        {
            this._dataHelper = new MsSqlHelper(AppSetting.ConnectionString);
            this._bdOrderService = new BDOrderService();
            this._elemOrderService = new ElmOrderService();
            this._meituanService = new MeiTuanServices();
        }

        /// <summary>
        /// 创建SQL参数
        /// </summary>
        private static DbParameter NewParameter(string name, object value)
        {
            // A null value is replaced with string.Empty, so a missing field such as an absent
            // order id is sent as an empty string instead of as a parameter with no value.
            // Non-null values, including decimals, pass through unchanged.
            return new SqlParameter(name, value ?? string.Empty);
        }

        #region 美团推送相关
        /// <summary>
        /// 美团新订单推送回调接口
        /// </summary>
        /// <param name="requestArgs">Json字符串 订单数据</param>
        public string MTOrderPushCallback(string requestArgs)
        {
            // The reply is built before any work is done and only reports that the push was
            // queued.
            WebResponseModel responseModel = new WebResponseModel();
            LogHelper.Info("接收订单请求信息：" + requestArgs, "MT");
            MTDataBaseQueueTask queueTask = MTDataBaseQueueTask.Current;
            // The raw request string goes into the queue unparsed. MTDataBaseQueueTask later runs
            // _meituanService.OrderPushCallback on it, so parse or storage failures never reach
            // this caller.
            QueueInvokeItem queueItem = new QueueInvokeItem()
            {
                Args = requestArgs,
                Action = _meituanService.OrderPushCallback,
            };
            queueTask.AddQueue(queueItem);
            responseModel.Sucess = true;
            return ExpandJson.ToJson(responseModel);
        }
        /// <summary>
        /// 美团订单取消推送回调接口
        /// </summary>
        /// <param name="requestArgs">Json字符串 取消订单信息</param>
        public string MTOrderCancelCallback(string requestArgs)
        {
            // On every return path, the ObjectToJsonString output is passed through
            // ExpandJson.ToJson a second time. CDOrderCancelCallback returns the
            // ObjectToJsonString output directly instead.
            string json = requestArgs;
            string resultJson = string.Empty;
            WebResponseModel responseModel = new WebResponseModel();
            // An empty or null body is answered with success, and the database is not touched.
            if (string.IsNullOrEmpty(json))
            {
                responseModel.Sucess = true;
                resultJson = AppSetting.ObjectToJsonString(responseModel);
                return ExpandJson.ToJson(resultJson);
            }
            LogHelper.Info("请求信息：" + json, "MT");
            try
            {
                // The body arrives URL-encoded and is decoded before CreateCancelModel parses it
                // into the cancel model.
                CancelOrderRequestModel mtCancelOrderModel = CommonFunction.CreateCancelModel(HttpUtility.UrlDecode(json));

                // If any waimai_order_refund row for this order has RefundStatus 3, the cancel is
                // refused with Sucess=false. In that case the order rows, the settlement copy and
                // the refund record are all left alone.
                var refundCount = _dataHelper.ExecuteQueryAsSingle("select count(1) From waimai_order_refund where OrderId=@orderId and RefundStatus=3", CommandType.Text, new DbParameter[] { NewParameter("@orderId", mtCancelOrderModel?.orderCancel?.orderId) });
                if (refundCount != null && Convert.ToInt32(refundCount) > 0)
                {
                    responseModel.Sucess = false;
                    resultJson = AppSetting.ObjectToJsonString(responseModel);
                    return ExpandJson.ToJson(resultJson);
                }

                // A model or orderCancel that failed to parse is turned into an exception, so the
                // catch block reports the failure message to the caller.
                if (mtCancelOrderModel == null || mtCancelOrderModel.orderCancel == null)
                {
                    throw new Exception("json字符串解析失败");
                }
                // Sets ch_state '4', ch_print 'O' and the cancel flags on every row of each flow
                // whose order number matches and whose bill number starts with 'MT'. Rows with
                // ch_state 5, 6 or 7 are excluded by the subquery, so an order already in those
                // states is not overwritten.
                string sql = @"UPDATE cyhq_u_tmp_orderdish_qu SET ch_state = '4',ch_print = 'O',back_reason = @reason,isCancel = 'Y',isUserCancel='1' 
                                             WHERE exists(select 1 From cyhq_u_tmp_orderdish_qu a where a.int_flowID=cyhq_u_tmp_orderdish_qu.int_flowID and a.orderno = @orderId and left(a.ch_billno, 2) = 'MT' and ch_state not in('5','6','7'))";

                // A null DbType, or "1", keeps the cyhq_ tables. Any other value switches every
                // statement to the matching selrofen_ tables. The same rule is repeated wherever a
                // query touches cyhq_u_tmp_orderdish_qu.
                if (AppSetting.DbType != null && AppSetting.DbType != "1")
                {
                    sql = sql.Replace("cyhq_u_tmp_orderdish_qu", "selrofen_u_tmp_orderdish_qu");
                }
                // The stored reason joins the code and the text with a colon, so reasonCode 1001
                // with reason "x" is saved as "1001:x". queryResult is the affected-row count.
                var queryResult = _dataHelper.ExecuteNonQuery(sql, CommandType.Text, new DbParameter[]
                {
                    NewParameter("@orderId", mtCancelOrderModel.orderCancel.orderId),
                    NewParameter("@reason", mtCancelOrderModel.orderCancel.reasonCode + ":" + mtCancelOrderModel.orderCancel.reason)
                });
                //请求详情
                MtSaveOrderSettlement(null, mtCancelOrderModel.orderCancel.orderId, 9);
                //订单取消
                if (!AppSetting.ProductName.Contains("星食客"))
                {
                    MtSaveOnlineCancelOrder(mtCancelOrderModel);
                }
                //星食客云端商户推送取消订单数据
                if (AppSetting.ProductName.Contains("星食客") && AppSetting.DbType != null && AppSetting.DbType != "1")
                {
                    MtSaveOnlineCancelOrder(mtCancelOrderModel);
                }
                // Success depends only on the update. Zero matched rows still gives queryResult 0,
                // which passes the >= 0 test, so a cancel for an unknown or already finished order
                // is answered with success.
                if (queryResult >= 0)
                {
                    responseModel.Sucess = true;
                }
                else
                {
                    responseModel.Sucess = false;
                    responseModel.Message = "数据库执行异常";
                }
                resultJson = AppSetting.ObjectToJsonString(responseModel);
                LogHelper.Info("返回结果：" + resultJson, "MT");
                return ExpandJson.ToJson(resultJson);
            }
            catch (Exception ex)
            {
                // Both the exception message and any inner exception message are returned, joined
                // by "--", so the caller sees the database error text.
                LogHelper.Error(ex, "MT");
                responseModel.Sucess = false;
                responseModel.Message = ex.Message + "--" + ex.InnerException?.Message;
                resultJson = AppSetting.ObjectToJsonString(responseModel);
                return ExpandJson.ToJson(resultJson);
            }
        }
        /// <summary>
        /// 订单退款成功时触发退款成功推送回调接口
        /// </summary>
        /// <param name="requestArgs">Json字符串 退款成功的订单信息</param>
        public string MTOrderRefundCallback(string requestArgs)
        {
            WebResponseModel responseModel = new WebResponseModel();
            string resultJson = string.Empty;
            string json = requestArgs;
            // Full refunds go to MTRefundDataBaseQueueTask, which is the queue that the MT part
            // refunds and both CD refund callbacks also use.
            MTRefundDataBaseQueueTask queueTask = MTRefundDataBaseQueueTask.Current;
            QueueInvokeItem queueItem = new QueueInvokeItem()
            {
                Args = json,
                Action = _meituanService.OrderRefundCallback
            };
            // Queuing happens before the reply, and the reply is success no matter what
            // OrderRefundCallback later does with the string.
            queueTask.AddQueue(queueItem);
            responseModel.Sucess = true;
            return ExpandJson.ToJson(responseModel);
        }
        /// <summary>
        ///订单部分退款成功触发退款推送回调接口
        /// </summary>
        /// <param name="requestArgs">Json字符串 退款单信息</param>
        public string MTOrderPartRefundCallback(string requestArgs)
        {
            WebResponseModel resultModel = new WebResponseModel();
            // Uses the same refund queue as the full refund, so full and part refunds run through
            // one queue task.
            MTRefundDataBaseQueueTask queueTask = MTRefundDataBaseQueueTask.Current;
            QueueInvokeItem queueItem = new QueueInvokeItem()
            {
                Args = requestArgs,
                Action = _meituanService.OrderPartRefundCallback
            };
            queueTask.AddQueue(queueItem);
            resultModel.Sucess = true;
            return ExpandJson.ToJson(resultModel);

        }
        /// <summary>
        /// 美团订单状态变更时触发回调接口
        /// </summary>
        /// <param name="requestArgs">Json字符串  订单ID和订单状态信息</param>
        public string MTOrderStatusChange(string requestArgs)
        {
            WebResponseModel responseModel = new WebResponseModel();
            try
            {
                // A body that does not parse, or one without a State, throws, and the catch
                // answers with Sucess=false and the message.
                var orderInfo = ExpandJson.ToObject<OrderStateRequest>(requestArgs);
                Dictionary<string, DbParameter[]> dicComd = new Dictionary<string, DbParameter[]>();
                string updateSql = string.Empty;
                // State "2" confirms the order, sets ch_state '9' and resets int_tsCount to 0.
                // State "5" only sets isReceived. For any other state, updateSql stays an empty
                // string and is still added as the first batch entry. Both statements cover only
                // rows in flows with an 'MT' bill-number prefix.
                if (orderInfo.State.Equals("2"))
                {
                    updateSql = @"update dbo.cyhq_u_tmp_orderdish_qu set isConfirm = 'Y',ch_state='9',int_tsCount= 0  WHERE exists(select 1 From cyhq_u_tmp_orderdish_qu a where a.int_flowID=cyhq_u_tmp_orderdish_qu.int_flowID and a.orderno = @orderId and left(a.ch_billno, 2) = 'MT')";
                }
                if (orderInfo.State.Equals("5"))
                {
                    updateSql = @"update dbo.cyhq_u_tmp_orderdish_qu set isReceived = 'Y' WHERE exists(select 1 From cyhq_u_tmp_orderdish_qu a where a.int_flowID=cyhq_u_tmp_orderdish_qu.int_flowID and a.orderno = @orderId and left(a.ch_billno, 2) = 'MT')";
                }
                // The existence check uses the same OrderId, BusinessType 'MT' and Status as the
                // insert, so a repeated push of one status is logged once. MtSaveOnlineCancelOrder
                // later looks for the Status 2 row written here.
                string insertSql = @"if not exists(select 1 from TakeOutOrder_log where OrderId=@orderId and BusinessType='MT' and Status=@status)
                         begin   insert into TakeOutOrder_log(OrderId,BusinessType,Status,Remark)values(@orderId,'MT',@status,'订单状态变更') end";
                // The rewrite touches only the update. TakeOutOrder_log has no cyhq_ prefix.
                if (AppSetting.DbType != null && AppSetting.DbType != "1")
                {
                    updateSql = updateSql.Replace("cyhq_u_tmp_orderdish_qu", "selrofen_u_tmp_orderdish_qu");
                }
                // string.Format with no arguments returns the text unchanged because the SQL
                // contains no braces. The two dictionary keys are different texts, so both Add
                // calls succeed.
                dicComd.Add(string.Format(updateSql), new DbParameter[] { NewParameter("@orderId", orderInfo.OrderId) });
                dicComd.Add(string.Format(insertSql), new DbParameter[] { NewParameter("@orderId", orderInfo.OrderId), NewParameter("@status", orderInfo.State) });
                // The update and the log insert are passed together with the value 60, which every
                // batched call in this class uses.
                _dataHelper.ExecuteNonQuery(dicComd, 60);
                responseModel.Sucess = true;
            }
            catch (Exception ex)
            {
                responseModel.Sucess = false;
                responseModel.Message = "客户端异常：" + ex.Message;

            }
            // Sucess is true only when the batch returned without throwing. No row count is
            // checked.
            return ExpandJson.ToJson(responseModel);
        }
        #endregion

        #region 饿了么推送相关
        /// <summary>
        /// 饿了么新订单推送/配送状态推送
        /// </summary>
        /// <param name="requestArgs">Json字符串 新订单数据</param>
        public string ElemOrderPushCallback(string requestArgs)
        {
            string json = requestArgs;
            WebResponseModel responseModel = new WebResponseModel();
            // Logged under the "ELM" tag, which the other ELM paths in this class also use.
            LogHelper.Info("接收订单请求信息：" + json, "ELM");
            ElmDataBaseQueueTask queueTask = ElmDataBaseQueueTask.Current;
            // New-order and delivery-status pushes arrive on this one entry point, and both are
            // queued unparsed for ElemOrderPushCallback on ElmDataBaseQueueTask.
            QueueInvokeItem queueItem = new QueueInvokeItem()
            {
                Args = json,
                Action = _elemOrderService.ElemOrderPushCallback
            };
            queueTask.AddQueue(queueItem);
            responseModel.Sucess = true;
            return ExpandJson.ToJson(responseModel);

        }
        /// <summary>
        /// 饿了么退款推送
        /// </summary>
        /// <param name="requestArgs">Json字符串 订单退款数据</param>
        public string ElemOrderCancelCallback(string requestArgs)
        {
            WebResponseModel responseModel = new WebResponseModel();
            // resultCode starts at 0, so an empty body skips all database work and still reaches
            // the success branch below.
            int resultCode = 0;
            try
            {
                string json = requestArgs;
                LogHelper.Info("饿了么取消请求信息：" + json, "ELM");
                if (!string.IsNullOrEmpty(json))
                {
                    // Unlike the MT cancel, there is no URL decoding and no refund-status check
                    // before the update. A parse that yields null throws when orderId is read, and
                    // the catch reports it.
                    ElemCancelOrder elmOrderRefundModel = ExpandJson.ToObject<ElemCancelOrder>(json);
                    // Uses the same cancel update as the MT path but matches bill prefix 'EL', and
                    // it stores the push's state value as back_reason.
                    string updateSql = @"UPDATE cyhq_u_tmp_orderdish_qu SET ch_state = '4',ch_print = 'O',back_reason = @reason,isCancel = 'Y',isUserCancel='1' WHERE exists(select 1 From cyhq_u_tmp_orderdish_qu a where a.int_flowID=cyhq_u_tmp_orderdish_qu.int_flowID and a.orderno = @orderId and left(a.ch_billno, 2) = 'EL' and ch_state not in('5','6','7'))";

                    // This query exists only for the log line below. It reads ch_state with nolock
                    // for every 'EL' row of the order so that the states before the cancel are
                    // recorded.
                    var selectSql = @"select ch_state From cyhq_u_tmp_orderdish_qu a(nolock) where  a.orderno = @orderId and left(a.ch_billno, 2) = 'EL' ";
                    if (AppSetting.DbType != null && AppSetting.DbType != "1")
                    {
                        updateSql = updateSql.Replace("cyhq_u_tmp_orderdish_qu", "selrofen_u_tmp_orderdish_qu");
                        selectSql = selectSql.Replace("cyhq_u_tmp_orderdish_qu", "selrofen_u_tmp_orderdish_qu");
                    }
                    LogHelper.Info("饿了么取消开始ch_state：" + ExpandJson.ToJson(_dataHelper.ExecuteQueryAsDataTable(selectSql, CommandType.Text, new DbParameter[] { NewParameter("@orderId", elmOrderRefundModel.orderId) })), "ELM");

                    // The update runs after the state snapshot is logged, so the log shows the
                    // rows as they were before the cancel.
                    resultCode = _dataHelper.ExecuteNonQuery(updateSql, CommandType.Text, new DbParameter[]
                    {
                        NewParameter("@orderId", elmOrderRefundModel.orderId),
                        NewParameter("@reason", elmOrderRefundModel.state)
                    });
                    // Copies this order's ELM state-8 settlement rows to state 9. ELM case 9 has
                    // no existence guard, so a repeated cancel push copies them again.
                    ElmSaveOrderSettlement(null, elmOrderRefundModel.orderId, 9);
                    // The same product-name and DbType rule as the MT cancel decides whether
                    // ElmSaveOnlineCancelOrder records the refund request.
                    if (!AppSetting.ProductName.Contains("星食客"))
                    {
                        ElmSaveOnlineCancelOrder(elmOrderRefundModel);
                    }
                    //星食客云端商户推送取消订单数据
                    if (AppSetting.ProductName.Contains("星食客") && !AppSetting.DbType.Equals("1"))
                    {
                        ElmSaveOnlineCancelOrder(elmOrderRefundModel);
                    }
                }
                // Success is reported when the update count is 0 or more, and also when the body
                // was empty and resultCode kept its initial 0.
                if (resultCode >= 0)
                {
                    responseModel.Sucess = true;
                }
                else
                {
                    responseModel.Sucess = false;
                    responseModel.Message = "数据库操作失败";
                }
                LogHelper.Info("返回结果：" + ExpandJson.ToJson(responseModel), "ELM");
                return ExpandJson.ToJson(responseModel);
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex, "ELM");
                responseModel.Sucess = false;
                responseModel.Message = ex.Message + "--" + ex.InnerException?.Message;
                return ExpandJson.ToJson(responseModel);
            }
        }
        /// <summary>
        /// 饿了么售后退款推送
        /// </summary>
        /// <param name="requestArgs">Json字符串 售后退款订单数据</param>
        public string ElemReturnOrderPushCallback(string requestArgs)
        {
            WebResponseModel responseModel = new WebResponseModel();
            string json = requestArgs;
            // After-sale refunds go to their own ElmRefundDataBaseQueueTask, separate from the
            // queue used for new orders.
            ElmRefundDataBaseQueueTask queueTask = ElmRefundDataBaseQueueTask.Current;
            QueueInvokeItem queueItem = new QueueInvokeItem()
            {
                Args = json,
                Action = _elemOrderService.ElemReturnOrderPushCallback
            };
            queueTask.AddQueue(queueItem);
            responseModel.Sucess = true;
            return ExpandJson.ToJson(responseModel);
        }
        /// <summary>
        /// 饿了么订单状态变更时触发回调接口
        /// </summary>
        /// <param name="requestArgs">Json字符串 订单ID和订单状态信息</param>
        public string ElmOrderStatusChange(string requestArgs)
        {

            WebResponseModel responseModel = new WebResponseModel();
            try
            {
                // A State that is null or not a number makes the comparisons below throw, and the
                // catch reports "客户端异常：" plus the message.
                var orderInfo = ExpandJson.ToObject<OrderStateRequest>(requestArgs);
                Dictionary<string, DbParameter[]> dicComd = new Dictionary<string, DbParameter[]>();
                string updateSql = string.Empty;
                // State "12" confirms the order, setting ch_state '9' and resetting int_tsCount,
                // for rows in flows with an 'EL' bill prefix. ElmSaveOnlineCancelOrder later looks
                // for the Status 12 log row that this call writes.
                if (orderInfo.State.Equals("12"))  //确认
                {
                    updateSql = @"update dbo.cyhq_u_tmp_orderdish_qu set isConfirm = 'Y',ch_state='9',int_tsCount= 0  WHERE exists(select 1 From cyhq_u_tmp_orderdish_qu a where a.int_flowID=cyhq_u_tmp_orderdish_qu.int_flowID and a.orderno = @orderId and left(a.ch_billno, 2) = 'EL')";
                }
                // 用户收到货
                if (Convert.ToInt32(orderInfo.State) >= 51 && Convert.ToInt32(orderInfo.State) <= 56)
                {
                    updateSql = @"update dbo.cyhq_u_tmp_orderdish_qu set isReceived = 'Y' WHERE exists(select 1 From cyhq_u_tmp_orderdish_qu a where a.int_flowID=cyhq_u_tmp_orderdish_qu.int_flowID and a.orderno = @orderId and left(a.ch_billno, 2) = 'EL')";
                }


                // The log entry uses BusinessType 'ELM', while the bill-number prefix in the
                // update is 'EL'. The existence check and the insert both use 'ELM', so a repeated
                // status is logged once.
                string insertSql = @"if not exists(select 1 from TakeOutOrder_log where OrderId=@orderId and BusinessType='ELM' and Status=@status)
                         begin insert into TakeOutOrder_log(OrderId,BusinessType,Status,Remark)values(@orderId,'ELM',@status,'订单状态变更') end";
                if (AppSetting.DbType != null && AppSetting.DbType != "1")
                {
                    updateSql = updateSql.Replace("cyhq_u_tmp_orderdish_qu", "selrofen_u_tmp_orderdish_qu");
                }
                dicComd.Add(string.Format(updateSql), new DbParameter[] { NewParameter("@orderId", orderInfo.OrderId) });
                dicComd.Add(string.Format(insertSql), new DbParameter[] { NewParameter("@orderId", orderInfo.OrderId), NewParameter("@status", orderInfo.State) });
                // The batch runs inside the try block, so any database failure turns into
                // Sucess=false with the exception message.
                _dataHelper.ExecuteNonQuery(dicComd, 60);
                responseModel.Sucess = true;
            }
            catch (Exception ex)
            {
                responseModel.Sucess = false;
                responseModel.Message = "客户端异常：" + ex.Message;

            }
            return ExpandJson.ToJson(responseModel);
        }
        /// <summary>
        /// 百度订单相关状态通知回调(状态变更通知、订单完结通知)
        /// </summary>
        /// <param name="requestArgs">Json字符串 订单状态数据实体</param>
        public string BdOrderStatusChange(string requestArgs)
        {
            WebResponseModel responseModel = new WebResponseModel();
            try
            {
                var orderInfo = ExpandJson.ToObject<OrderStateRequest>(requestArgs);
                Dictionary<string, DbParameter[]> dicComd = new Dictionary<string, DbParameter[]>();
                string updateSql = string.Empty;
                // Only state "4" builds an update. It cancels rows in flows with a 'BD' bill
                // prefix and skips rows with ch_state 5, 6 or 7. Every other state only writes the
                // log row.
                if (orderInfo.State.Equals("4")) //用户取消
                {
                    updateSql = @"update dbo.cyhq_u_tmp_orderdish_qu set isCancel = 'Y',ch_state='4',int_tsCount= 0,isUserCancel='1'  WHERE exists(select 1 From cyhq_u_tmp_orderdish_qu a where a.int_flowID=cyhq_u_tmp_orderdish_qu.int_flowID and a.orderno = @orderId and left(a.ch_billno, 2) = 'BD' and ch_state not in('5','6','7'))";
                    // The settlement copy runs before the batch below, so it has already happened
                    // even if the batch then throws.
                    _bdOrderService.BdSaveOrderSettlement(null, orderInfo.OrderId, 9);
                }
                // The existence guard uses the same OrderId, 'BD' and Status as the insert, so a
                // repeated BD status is logged once.
                string insertSql = @"if not exists(select 1 from TakeOutOrder_log where OrderId=@orderId and BusinessType='BD' and Status=@status)
                         begin  insert into TakeOutOrder_log(OrderId,BusinessType,Status,Remark)values(@orderId,'BD',@status,'订单状态变更') end";
                if (AppSetting.DbType != null && AppSetting.DbType != "1")
                {
                    updateSql = updateSql.Replace("cyhq_u_tmp_orderdish_qu", "selrofen_u_tmp_orderdish_qu");
                }
                dicComd.Add(string.Format(updateSql), new DbParameter[] { NewParameter("@orderId", orderInfo.OrderId) });
                dicComd.Add(string.Format(insertSql), new DbParameter[] { NewParameter("@orderId", orderInfo.OrderId), NewParameter("@status", orderInfo.State) });
                // Both statements go in one call. When the state is not "4", the first entry is
                // the empty update text.
                _dataHelper.ExecuteNonQuery(dicComd, 60);
                responseModel.Sucess = true;
            }
            catch (Exception ex)
            {
                responseModel.Sucess = false;
                responseModel.Message = "客户端异常：" + ex.Message;

            }
            return ExpandJson.ToJson(responseModel);
        }
        #endregion
        #region 百度相关
        /// <summary>
        /// 百度新订单推送回调接口
        /// </summary>
        /// <param name="requestArgs">Json字符串 订单数据</param>
        public string BDOrderPushCallback(string requestArgs)
        {
            WebResponseModel responseModel = new WebResponseModel();
            string json = requestArgs;
            string createOrderSucess = string.Empty;
            BD_ResponseModel model = new BD_ResponseModel();
            LogHelper.Info("请求信息：" + json, "BD");
            try
            {
                // Unlike the queued MT and ELM pushes, an empty body here throws, so the caller
                // receives Sucess=false.
                if (string.IsNullOrEmpty(json))
                {
                    throw new Exception("请求参数为空！");
                }
                // The body is URL-decoded, then deserialized with DateTimeZoneHandling.Utc, so
                // dates in the payload are read as UTC.
                json = HttpUtility.UrlDecode(json);
                BD_PushOrder orderResult = Newtonsoft.Json.JsonConvert.DeserializeObject<BD_PushOrder>(json, new Newtonsoft.Json.JsonSerializerSettings() { DateTimeZoneHandling = Newtonsoft.Json.DateTimeZoneHandling.Utc });
                if (orderResult == null)
                {
                    throw new Exception("json字符串解析失败");
                }
                if (orderResult != null)
                {
                    #region 插入数据修改为自动接单后调用，根据自动接单判断是否需要写入数据库
                    // The order is processed only if no local row has this order number and a
                    // ch_paymode starting with "B". This keeps a repeated push from running
                    // auto-accept twice. The detail is fetched from the service, and the string
                    // form of CreateData's result is passed as ZiDongReciveOrder's onlineBrandNo
                    // argument.
                    if (!CheckOrderExits(orderResult.order.order_id, "B"))
                    {
                        var queryOrderResult = _bdOrderService.QueryOrderDetail(orderResult.order.order_id);
                        var createOrderData = _bdOrderService.CreateData(queryOrderResult);
                        ZiDongReciveOrder(orderResult.order.order_id, createOrderData.ToString(), "BD");
                    }
                    #endregion
                }
                else
                {
                    throw new Exception("获取订单号失败！");
                }
                // Success is reported both when the order was processed and when it already
                // existed locally. Exceptions rethrown by ZiDongReciveOrder end in the catch with
                // Sucess=false.
                responseModel.Sucess = true;
                LogHelper.Info("返回结果：" + ExpandJson.ToJson(responseModel), "BD");
                return ExpandJson.ToJson(responseModel);
            }
            catch (Exception e)
            {
                responseModel.Sucess = false;
                responseModel.Message = e.Message + "--" + e.InnerException?.Message;
                LogHelper.Error(e, "BD");
                return ExpandJson.ToJson(responseModel);
            }
        }
        #endregion
        #region 餐道
        /// <summary>
        /// 餐道新订单推送回调接口
        /// </summary>
        /// <param name="requestArgs">Json字符串 订单数据</param>
        public string CDOrderPushCallback(string requestArgs)
        {
            //美团结构和餐道订单和退单类似的，这里使用相同的结构
            WebResponseModel responseModel = new WebResponseModel();
            // CD orders are logged under the "MT" tag and queued on MTDataBaseQueueTask, but they
            // are run by CDOrderPushCallback rather than the MT handler.
            LogHelper.Info("接收订单请求信息：" + requestArgs, "MT");
            MTDataBaseQueueTask queueTask = MTDataBaseQueueTask.Current;
            QueueInvokeItem queueItem = new QueueInvokeItem()
            {
                Args = requestArgs,
                Action = _meituanService.CDOrderPushCallback,
            };
            queueTask.AddQueue(queueItem);
            responseModel.Sucess = true;
            return ExpandJson.ToJson(responseModel);
        }
        /// <summary>
        /// 餐道订单取消推送回调接口
        /// </summary>
        /// <param name="requestArgs">Json字符串 取消订单信息</param>
        public string CDOrderCancelCallback(string requestArgs)
        {
            //美团结构和餐道订单和退单类似的，这里使用相同的结构
            string json = string.Empty;
            string resultJson = string.Empty;
            WebResponseModel responseModel = new WebResponseModel();
            json = requestArgs;
            // An empty body is answered with success, and the JSON is returned once-serialized,
            // without the extra ExpandJson.ToJson pass used by MTOrderCancelCallback.
            if (string.IsNullOrEmpty(json))
            {
                responseModel.Sucess = true;
                resultJson = AppSetting.ObjectToJsonString(responseModel);
                return resultJson;
            }
            LogHelper.Info("请求信息：" + json, "MT");
            try
            {
                // The body is parsed without URL decoding into the CD push wrapper. A null result
                // is answered with success and changes nothing.
                CanDaoPushData<CanDaoOrderDataModel> orderData = Newtonsoft.Json.JsonConvert.DeserializeObject<CanDaoPushData<CanDaoOrderDataModel>>(json);
                if (orderData == null)
                {
                    responseModel.Sucess = true;
                    return resultJson = AppSetting.ObjectToJsonString(responseModel);
                }
                #region 餐道存在自动拒单特性代码调整，当餐道进行自动拒单时，直接取消本地订单
                try
                {
                    // Looks for pending RefundStatus 1 requests for this order, grouped by
                    // business type and branch. Only the first group's BusinessType and BranchNo
                    // are used.
                    DataTable queryDt = _dataHelper.ExecuteQueryAsDataTable(@"select count(1) as ApplyCount,isnull(BusinessType,'') as BusinessType,isnull(ch_branchNo,'') as BranchNo  From waimai_order_refund where OrderId=@orderId and RefundStatus=1   group by BusinessType,ch_branchNo", CommandType.Text, new DbParameter[] { NewParameter("@orderId", orderData.data.orderId.ToString()) });
                    // If a pending request exists, CDCancelOrderZiDonAgree is called with that
                    // type and branch. The cancel is then answered with Sucess=false, and the
                    // local update and refund record below are skipped.
                    if (queryDt != null && queryDt.Rows.Count > 0 && Convert.ToInt32(queryDt.Rows[0]["ApplyCount"]) > 0)
                    {
                        string erByType = queryDt.Rows[0]["BusinessType"].ToString();
                        string erBranchNo = queryDt.Rows[0]["BranchNo"].ToString();
                        //自动拒单，回传到三方服务器
                        _meituanService.CDCancelOrderZiDonAgree(orderData.data.orderId.ToString(), erBranchNo, erByType,_dataHelper);
                        responseModel.Sucess = false;
                        return resultJson = AppSetting.ObjectToJsonString(responseModel);
                    }
                }
                catch (Exception ex)
                {
                    // A failure in this pending-request check is only logged. Processing then
                    // continues with the normal cancel path below.
                    LogHelper.Error(ex, "MT");
                }
                #endregion
                // Same rule as the MT cancel: any RefundStatus 3 row for the order refuses the
                // cancel with Sucess=false.
                var refundCount = _dataHelper.ExecuteQueryAsSingle("select count(1) From waimai_order_refund where OrderId=@orderId and RefundStatus=3", CommandType.Text, new DbParameter[] { NewParameter("@orderId", orderData.data.orderId.ToString()) });
                if (refundCount != null && Convert.ToInt32(refundCount) > 0)
                {
                    responseModel.Sucess = false;
                    return resultJson = AppSetting.ObjectToJsonString(responseModel);
                }

                if (orderData == null)
                {
                    throw new Exception("json字符串解析失败");
                }
                var bunessType = "MT";
                var orderBunessType = "";

                // The value from GetCdBunessType is kept in full for CDSaveOnlineCancelOrder. Any
                // value other than "MT" loses its last character for the update and the settlement
                // copy, so "ABC" would become "AB". An empty value makes Substring throw, and the
                // outer catch reports it.
                orderBunessType = _meituanService.GetCdBunessType(orderData.data.orderId.ToString());

                if (orderBunessType != "MT")
                {
                    bunessType = orderBunessType.Substring(0, orderBunessType.Length - 1);
                }
                // Unlike the MT and ELM cancels, the channel prefix comes from the @businessType
                // parameter compared with the first two characters of ch_billno. The reason is
                // fixed text instead of coming from the push.
                string sql = @"UPDATE cyhq_u_tmp_orderdish_qu SET ch_state = '4',ch_print = 'O',back_reason = '线上取消',isCancel = 'Y',isUserCancel='1' 
                                             WHERE exists(select 1 From cyhq_u_tmp_orderdish_qu a where a.int_flowID=cyhq_u_tmp_orderdish_qu.int_flowID and a.orderno = @orderId and left(a.ch_billno, 2) = @businessType and ch_state not in('5','6','7'))";

                if (AppSetting.DbType != null && AppSetting.DbType != "1")
                {
                    sql = sql.Replace("cyhq_u_tmp_orderdish_qu", "selrofen_u_tmp_orderdish_qu");
                }
                // The full SQL text is logged after the table rewrite, so the log shows which
                // table family was used.
                LogHelper.Info("餐道取消更新语句：" + sql, "MT");
                var queryResult = _dataHelper.ExecuteNonQuery(sql, CommandType.Text, new DbParameter[]
                {
                    NewParameter("@orderId", orderData.data.orderId.ToString()),
                    NewParameter("@businessType", bunessType)
                });
                //请求详情
                CDSaveOrderSettlement(null, orderData.data.orderId.ToString(), 9, bunessType);
                //订单取消
                if (!AppSetting.ProductName.Contains("星食客"))
                {
                    CDSaveOnlineCancelOrder(orderData.data, orderBunessType);
                }
                //星食客云端商户推送取消订单数据
                if (AppSetting.ProductName.Contains("星食客") && !AppSetting.DbType.Equals("1"))
                {
                    CDSaveOnlineCancelOrder(orderData.data, orderBunessType);
                }
                // As in the MT cancel, zero updated rows still counts as success. Only a negative
                // count reports "数据库执行异常".
                if (queryResult >= 0)
                {
                    responseModel.Sucess = true;
                }
                else
                {
                    responseModel.Sucess = false;
                    responseModel.Message = "数据库执行异常";
                }
                resultJson = AppSetting.ObjectToJsonString(responseModel);
                LogHelper.Info("返回结果：" + resultJson, "MT");
                return resultJson;
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex, "MT");
                responseModel.Sucess = false;
                responseModel.Message = ex.Message + "--" + ex.InnerException?.Message;
                return resultJson = AppSetting.ObjectToJsonString(responseModel);
            }
        }
        /// <summary>
        /// 餐道退款推送回调接口
        /// </summary>
        /// <param name="requestArgs">Json字符串 订单数据</param>
        public string CDOrderRefundCallback(string requestArgs)
        {
           WebResponseModel responseModel = new WebResponseModel();
            string resultJson = string.Empty;
            string json = requestArgs;
            // CD full refunds share MTRefundDataBaseQueueTask with the MT refunds and are run by
            // _meituanService.CDOrderRefundCallback.
            MTRefundDataBaseQueueTask queueTask = MTRefundDataBaseQueueTask.Current;
            QueueInvokeItem queueItem = new QueueInvokeItem()
            {
                Args = json,
                Action = _meituanService.CDOrderRefundCallback
            };
            queueTask.AddQueue(queueItem);
            responseModel.Sucess = true;
            return ExpandJson.ToJson(responseModel);
        }
        /// <summary>
        /// 餐道部分退款成功触发退款推送回调接口
        /// </summary>
        /// <param name="requestArgs">Json字符串 退款单信息</param>
        public string CDOrderPartRefundCallback(string requestArgs)
        {
            WebResponseModel responseModel = new WebResponseModel();
            string json = requestArgs;
            // CD part refunds also go to MTRefundDataBaseQueueTask, here with
            // CDOrderPartRefundCallback as the action.
            MTRefundDataBaseQueueTask queueTask = MTRefundDataBaseQueueTask.Current;
            QueueInvokeItem queueItem = new QueueInvokeItem()
            {
                Args = json,
                Action = _meituanService.CDOrderPartRefundCallback
            };
            queueTask.AddQueue(queueItem);
            responseModel.Sucess = true;
            return ExpandJson.ToJson(responseModel);
        }
        /// <summary>
        /// 餐道订单状态变更时触发回调接口
        /// </summary>
        /// <param name="requestArgs">Json字符串 订单ID和订单状态信息</param>
        public string CDOrderStatusChange(string requestArgs)
        {
            WebResponseModel responseModel = new WebResponseModel();
            try
            {
                string json = string.Empty;
                json = requestArgs;
                // Parsed directly with Newtonsoft rather than ExpandJson. OrderId.ToString() below
                // throws on a missing id, and the catch reports it.
                OrderStateRequest orderInfo = Newtonsoft.Json.JsonConvert.DeserializeObject<OrderStateRequest>(json);

                Dictionary<string, DbParameter[]> dicComd = new Dictionary<string, DbParameter[]>();
                string updateSql = string.Empty;
                // Uses the same "2" and "5" updates as MTOrderStatusChange, but with no
                // bill-number prefix filter. Any row whose flow contains this order number is
                // updated, whichever channel it belongs to.
                if (orderInfo.State == "2")
                {
                    updateSql = @"update dbo.cyhq_u_tmp_orderdish_qu set isConfirm = 'Y',ch_state='9',int_tsCount= 0  WHERE exists(select 1 From cyhq_u_tmp_orderdish_qu a where a.int_flowID=cyhq_u_tmp_orderdish_qu.int_flowID and a.orderno = @orderId)";
                }
                if (orderInfo.State == "5")
                {
                    updateSql = @"update dbo.cyhq_u_tmp_orderdish_qu set isReceived = 'Y' WHERE exists(select 1 From cyhq_u_tmp_orderdish_qu a where a.int_flowID=cyhq_u_tmp_orderdish_qu.int_flowID and a.orderno = @orderId )";
                }
                // The existence check and the insert both use BusinessType 'CD', so a repeated
                // push of the same status adds nothing.
                string insertSql = @"if not exists(select 1 from TakeOutOrder_log where OrderId=@orderId and BusinessType='CD' and Status=@status)
                         begin   insert into TakeOutOrder_log(OrderId,BusinessType,Status,Remark)values(@orderId,'CD',@status,'订单状态变更') end";
                if (AppSetting.DbType != null && AppSetting.DbType != "1")
                {
                    updateSql = updateSql.Replace("cyhq_u_tmp_orderdish_qu", "selrofen_u_tmp_orderdish_qu");
                }
                dicComd.Add(string.Format(updateSql), new DbParameter[] { NewParameter("@orderId", orderInfo.OrderId.ToString()) });
                dicComd.Add(string.Format(insertSql), new DbParameter[] { NewParameter("@orderId", orderInfo.OrderId.ToString()), NewParameter("@status", orderInfo.State) });
                // The update and the guarded log insert run together in one call, with no check of
                // the affected rows.
                _dataHelper.ExecuteNonQuery(dicComd, 60);
                responseModel.Sucess = true;
            }
            catch (Exception ex)
            {
                responseModel.Sucess = false;
                responseModel.Message = "客户端异常：" + ex.Message;

            }
            return ExpandJson.ToJson(responseModel);
        }
        #endregion

        /// <summary>
        /// 发送本地消息卡
        /// </summary>
        /// <param name="message">即将发送的消息内容</param>
        /// <returns></returns>
        public string SendClientMessage(string message)
        {
            // The message is forwarded only if a ShowSeverMessage handler is attached. "OK" is
            // returned either way, so the caller cannot tell whether it was shown.
            if (SocketConnectManager.Instance.ShowSeverMessage != null)
            {
                SocketConnectManager.Instance.ShowSeverMessage(message);
            }
            return "OK";
        }

        /// <summary>
        /// 美团订单结算信息入库(加入temp表)
        /// </summary>
        /// <param name="mtOrderModel">美团订单模型</param>
        public void MtSaveOrderSettlement(OrderPushRequestModel mtOrderModel, string orderId, int orderStatus)
        {
            // Only states 8 and 9 do anything. Every other value falls through the switch. Any
            // exception is logged under "MT" and swallowed, so callers such as
            // MTOrderCancelCallback carry on.
            try
            {
                switch (orderStatus)
                {
                    // Case 8 needs a full order model. Both mtOrderModel and its order are
                    // dereferenced without null checks, and a null is caught and logged by the
                    // catch below.
                    case 8: //存储新订单数据

                        #region 存储详情表
                        string sqlComd = string.Empty;
                        string branchNo = "";
                        // Maps the order's ePoiId to a local branch through
                        // selrofen_bt_branch_online_relation. With no mapping, branchNo stays
                        // empty and the rows are stored without a branch.
                        var tBranchNo = _dataHelper.ExecuteQueryAsSingle("select branchno from selrofen_bt_branch_online_relation where online_branchno = @onlineBranchNo", CommandType.Text, new DbParameter[] { NewParameter("@onlineBranchNo", mtOrderModel.ePoiId) });
                        if (tBranchNo != null)
                        {
                            branchNo = tBranchNo.ToString();
                        }
                        Dictionary<string, DbParameter[]> dicComd = new Dictionary<string, DbParameter[]>();
                        // The summary insert is guarded on order id, state and 'MT', so a repeated
                        // state-8 call adds no second summary row. logisticsCode is written empty.
                        sqlComd = string.Format(@"if not EXISTS (select 1 From cyhq_u_tmp_orderdish_qu_Settlement where orderId=@orderId and orderState=@orderStatus and  businessType='MT')
                                      begin   ");
                        sqlComd += string.Format(@"INSERT INTO [cyhq_u_tmp_orderdish_qu_Settlement]([foodShareFeeChargeByPoi],[logisticsFee],[orderId],[originalPrice],[wmPoiReceiveCent],[ch_branchNo],[operDate],orderState,businessType,platChargeFee,merchantChargeFee,orderIdView,logisticsCode) VALUES(@foodShareFeeChargeByPoi,@logisticsFee,@orderId,@originalPrice,@wmPoiReceiveCent,@ch_branchNo,GETDATE(),@orderStatus,'MT',@platChargeFee,@merchantChargeFee,@orderIdView,'')  end;    ");

                        // extras and poiReceiveDetail are JSON strings inside the order and are
                        // parsed separately. When either parses to null, its fees stay at zero.
                        var extras = ExpandJson.ToObject<List<MtExtras>>(mtOrderModel.order.extras);
                        var poiReceiveDetail = ExpandJson.ToObject<MtPoiReceiveDetail>(mtOrderModel.order.poiReceiveDetail);
                        decimal platChargeFee = default(decimal);
                        decimal merchantChargeFee = default(decimal);
                        decimal foodShareFeeChargeByPoi = default(decimal);
                        decimal logisticsFee = default(decimal);
                        decimal wmPoiReceiveCent = default(decimal);
                        // Platform and merchant charges are the sums over all extras. For example,
                        // mt_charge values 2 and 3 give platChargeFee 5.
                        if (extras != null)
                        {
                            platChargeFee = extras.Sum(o => o.mt_charge);
                            merchantChargeFee = extras.Sum(o => o.poi_charge);
                        }
                        // These three amounts are divided by 100 before storage, like the activity
                        // moneyCent values below.
                        if (poiReceiveDetail != null)
                        {
                            foodShareFeeChargeByPoi = poiReceiveDetail.foodShareFeeChargeByPoi / 100;
                            logisticsFee = poiReceiveDetail.logisticsFee / 100;
                            wmPoiReceiveCent = poiReceiveDetail.wmPoiReceiveCent / 100;
                        }
                        dicComd.Add(sqlComd, new DbParameter[]
                       {
                            new SqlParameter("@orderId", mtOrderModel.order.orderId),  //订单Id
                            new SqlParameter("@orderStatus", orderStatus),//订单状态
                            new SqlParameter("@foodShareFeeChargeByPoi", foodShareFeeChargeByPoi) ,
                            new SqlParameter("@logisticsFee", logisticsFee),
                            new SqlParameter("@originalPrice", mtOrderModel.order.originalPrice),
                            new SqlParameter("@wmPoiReceiveCent",wmPoiReceiveCent),
                            new SqlParameter("@ch_branchNo",branchNo),
                            new SqlParameter("@platChargeFee",platChargeFee),
                            new SqlParameter("@merchantChargeFee",merchantChargeFee),
                            new SqlParameter("@orderIdView",mtOrderModel.order.orderIdView),
                       });

                        // The guard is per side and activity, so each activity is stored once
                        // per order and state.
                        sqlComd = string.Format(@"if not EXISTS (select 1 From cyhq_u_tmp_orderdish_qu_SettlementAct where orderId=@orderId and orderState=@orderStatus and  businessType='MT' and activeSide='plat' and feeTypeId=@feeTypeId)
                                      begin    ");
                        sqlComd += string.Format(@"INSERT INTO [dbo].[cyhq_u_tmp_orderdish_qu_SettlementAct]([comment],[feeTypeDesc],[feeTypeId],[moneyCent],[orderId],[ch_branchNo],[OperDate],orderState,businessType,activeSide,orderIdView) VALUES(@comment,@feeTypeDesc,@feeTypeId,@moneyCent,@orderId,@ch_branchNo,getdate(),@orderStatus,@businessType,@activeSide,@orderIdView)  end;   ");
                        // j is shared by both activity loops. Each activity's key gets j spaces
                        // appended, so the identical SQL text can be added to the dictionary once
                        // per activity without a duplicate-key exception. For example, the first
                        // plat activity ends in one space and the second in two.
                        int j = 0;

                        // A missing poiReceiveDetail skips the activity rows, and the summary row
                        // is still saved.
                        if (poiReceiveDetail?.actOrderChargeByMt != null)
                        {
                            poiReceiveDetail.actOrderChargeByMt.ForEach(item =>
                            {
                                j++;
                                dicComd.Add(sqlComd + "".PadLeft(j, ' '), new DbParameter[]
                                    {
                                    new SqlParameter("@orderId", mtOrderModel.order.orderId),
                                    new SqlParameter("@orderStatus", orderStatus),
                                    new SqlParameter("@comment", item.comment),
                                    new SqlParameter("@feeTypeDesc", item.feeTypeDesc),
                                    new SqlParameter("@feeTypeId",item.feeTypeId),
                                    new SqlParameter("@moneyCent",item.moneyCent/100),
                                    new SqlParameter("@ch_branchNo",branchNo),
                                    new SqlParameter("@businessType","MT"),
                                    new SqlParameter("@activeSide","plat"),
                                    new SqlParameter("@orderIdView",mtOrderModel.order.orderIdView)
                                    });

                            });
                        }

                        // The merchant side has its own guard on activeSide 'merchant'. Because j
                        // keeps counting from the plat loop, its padding continues where that loop
                        // stopped.
                        sqlComd = string.Format(@"if not EXISTS (select 1 From cyhq_u_tmp_orderdish_qu_SettlementAct where orderId=@orderId and orderState=@orderStatus and  businessType='MT' and activeSide='merchant' and feeTypeId=@feeTypeId)
                                      begin    ");
                        sqlComd += string.Format(@"INSERT INTO [dbo].[cyhq_u_tmp_orderdish_qu_SettlementAct]([comment],[feeTypeDesc],[feeTypeId],[moneyCent],[orderId],[ch_branchNo],[OperDate],orderState,businessType,activeSide,orderIdView) VALUES(@comment,@feeTypeDesc,@feeTypeId,@moneyCent,@orderId,@ch_branchNo,getdate(),@orderStatus,@businessType,@activeSide,@orderIdView)  end;     ");
                        if (poiReceiveDetail?.actOrderChargeByPoi != null)
                        {
                            poiReceiveDetail.actOrderChargeByPoi.ForEach(item =>
                            {
                                j++;
                                dicComd.Add(sqlComd + "".PadLeft(j, ' '), new DbParameter[]
                                    {
                                        new SqlParameter("@orderId", mtOrderModel.order.orderId),
                                        new SqlParameter("@orderStatus", orderStatus),
                                        new SqlParameter("@comment", item.comment),
                                        new SqlParameter("@feeTypeDesc", item.feeTypeDesc),
                                        new SqlParameter("@feeTypeId",item.feeTypeId),
                                        new SqlParameter("@moneyCent",item.moneyCent/100),
                                        new SqlParameter("@ch_branchNo",branchNo),
                                        new SqlParameter("@businessType","MT"),
                                        new SqlParameter("@activeSide","merchant"),
                                        new SqlParameter("@orderIdView",mtOrderModel.order.orderIdView)
                                    });

                            });

                        }

                        // All statements, summary and activities, go to ExecuteNonQuery in one
                        // call.
                        _dataHelper.ExecuteNonQuery(dicComd, 60);
                        #endregion
                        break;
                    case 9:
                        // Copies the state-8 summary rows to state 9, keeping the original
                        // operDate. The copy happens only when no state-9 MT summary exists yet,
                        // so a repeated cancel adds nothing. With no state-8 row, nothing is
                        // copied.
                        string sqlSelect = @"INSERT INTO [cyhq_u_tmp_orderdish_qu_Settlement]([foodShareFeeChargeByPoi],[logisticsFee],[orderId],[originalPrice],[wmPoiReceiveCent],[ch_branchNo],[operDate],orderState,businessType,platChargeFee,merchantChargeFee,orderIdView,logisticsCode) select [foodShareFeeChargeByPoi],[logisticsFee],[orderId],[originalPrice],[wmPoiReceiveCent],[ch_branchNo],[operDate],9,businessType,platChargeFee,merchantChargeFee,orderIdView,logisticsCode  From cyhq_u_tmp_orderdish_qu_Settlement as m where m.orderId=@orderId and m.orderState=8  and  businessType='MT' and not exists (select 1 From cyhq_u_tmp_orderdish_qu_Settlement where orderId=@orderId and orderState=9 and businessType='MT')    ";
                        // The activity copy has its own guard, so it is skipped once any state-9
                        // MT activity row exists for the order, even if the summary copy did
                        // nothing.
                        sqlSelect += @"      if not EXISTS (select 1 From cyhq_u_tmp_orderdish_qu_SettlementAct where orderId=@orderId and orderState=9 and businessType='MT') begin INSERT INTO [dbo].[cyhq_u_tmp_orderdish_qu_SettlementAct]([comment],[feeTypeDesc],[feeTypeId],[moneyCent],[orderId],[ch_branchNo],[OperDate],orderState,businessType,activeSide,orderIdView) select [comment],[feeTypeDesc],[feeTypeId],[moneyCent],[orderId],[ch_branchNo],[OperDate],9,businessType,activeSide,orderIdView  From cyhq_u_tmp_orderdish_qu_SettlementAct as b where b.orderId=@orderId and b.orderState=8 and  businessType='MT' end ";
                        _dataHelper.ExecuteNonQuery(sqlSelect, CommandType.Text, new DbParameter[] { NewParameter("@orderId", orderId) });
                        break;
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex, "MT");
            }
        }
        /// <summary>
        /// 线上美团订单取消
        /// </summary>
        /// <param name="mtCancelOrderModel">美团取消订单模型</param>
        public void MtSaveOnlineCancelOrder(CancelOrderRequestModel mtCancelOrderModel)
        {
            try
            {
                string sql = string.Empty;
                // For each group the total is SUM(num_num*num_price) minus num_disamt. For
                // example, lines of 2×10 and 1×5 with num_disamt 3 give payAmount 22. Only the
                // first row of the result is used.
                sql = @"SELECT  orderno,ch_branchno,SUM(num_num*num_price)-num_disamt as payAmount,contact,mobile 
                                                                                FROM  cyhq_u_tmp_orderdish_qu where orderno=@orderId 
                                                                                group by orderno,ch_branchno,num_disamt,contact,mobile ";
                if (AppSetting.DbType != null && AppSetting.DbType != "1")
                {
                    sql = sql.Replace("cyhq_u_tmp_orderdish_qu", "selrofen_u_tmp_orderdish_qu");
                }
                string branchno = "";
                string username = "";
                string mobile = "";
                decimal payAmount = 0;
                // When the order has no local rows, branch, contact and mobile stay empty and
                // payAmount stays 0. The refund record is still written with those values.
                var dt = _dataHelper.ExecuteQueryAsDataTable(sql, CommandType.Text, new DbParameter[] { NewParameter("@orderId", mtCancelOrderModel.orderCancel.orderId) });
                if (dt != null && dt.Rows.Count > 0)
                {
                    branchno = dt.Rows[0]["ch_branchno"].ToString();
                    username = dt.Rows[0]["contact"].ToString();
                    mobile = dt.Rows[0]["mobile"].ToString();
                    payAmount = string.IsNullOrEmpty(dt.Rows[0]["payAmount"].ToString()) ? 0 : Convert.ToDecimal(dt.Rows[0]["payAmount"].ToString());
                }

                // A Status 2 log row means MTOrderStatusChange has seen the order confirmed. In
                // that case the request is stored with RefundStatus 1 and is guarded against an
                // existing status-1 request. Otherwise it is stored with RefundStatus 9 and
                // guarded against status 9 or 10.
                var chargetType = _dataHelper.ExecuteQueryAsSingle("select count(1) From TakeOutOrder_log where orderId=@orderId and BusinessType='MT' and Status=2", CommandType.Text, new DbParameter[] { NewParameter("@orderId", mtCancelOrderModel.orderCancel.orderId) });
                if (Convert.ToInt32(chargetType) > 0)
                {
                    sql = @"if not EXISTS(select 1 from waimai_order_refund where OrderId=@orderId and ch_branchNo=@branchNo and BusinessType='MT' and RefundStatus=1) 
                                        begin     
                                           insert into   waimai_order_refund(OrderId,ch_branchNo,BusinessType,RefundApplyUser,RefundApplyUserPhone,RefundApplyTime,RefundStatus,RefundAmt,RefundReson)  
                                           values(@orderId,@branchNo,'MT',@userName,@mobile,GETDATE(),1,@payAmount,@reason)    
                                         end ; ";
                    // The refund-log insert sits outside the guard, so every call adds one
                    // waimai_order_refund_log row, even when the refund row already existed.
                    sql += @"       insert into waimai_order_refund_log(OrderId,ch_branchNo,BusinessType,OperCode,OperDate,Remark)values(@orderId,@branchNo,'MT','OnlineCancel',GETDATE(),@reason)";
                }
                else
                {
                    sql = @"if not EXISTS(select 1 from waimai_order_refund where OrderId=@orderId and ch_branchNo=@branchNo and BusinessType='MT' and RefundStatus in (9,10)) 
                                        begin     
                                           insert into   waimai_order_refund(OrderId,ch_branchNo,BusinessType,RefundApplyUser,RefundApplyUserPhone,RefundApplyTime,RefundStatus,RefundAmt,RefundReson)  
                                           values(@orderId,@branchNo,'MT',@userName,@mobile,GETDATE(),9,@payAmount,@reason)    
                                         end ; ";
                    sql += @"       insert into waimai_order_refund_log(OrderId,ch_branchNo,BusinessType,OperCode,OperDate,Remark)values(@orderId,@branchNo,'MT','OnlineCancel',GETDATE(),@reason)";
                }
                // Only the reason text, without the reason code, is stored as RefundReson and as
                // the log remark.
                _dataHelper.ExecuteNonQuery(sql, CommandType.Text, new DbParameter[]
                {
                    NewParameter("@orderId", mtCancelOrderModel.orderCancel.orderId),
                    NewParameter("@branchNo", branchno),
                    NewParameter("@userName", username),
                    NewParameter("@mobile", mobile),
                    NewParameter("@payAmount", payAmount),
                    NewParameter("@reason", mtCancelOrderModel.orderCancel.reason)
                });
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex, "MT");
            }
        }
        /// <summary>
        /// 饿了么订单结算信息入库(加入temp表)
        /// </summary>
        /// <param name="elmOrderModel">饿了么订单模型</param>
        public void ElmSaveOrderSettlement(ElemOrder elmOrderModel, string orderId, int orderStatus)
        {
            // Errors are logged under the tag "ElM" and swallowed. Only states 8 and 9 do
            // anything.
            try
            {
                switch (orderStatus)
                {
                    case 8: //存储新订单数据

                        #region 存储详情表
                        string sqlComd = string.Empty;
                        string branchNo = "";
                        // Inside case 8 the ternary takes the order's shopId, which is looked up
                        // in selrofen_bt_branch_elm_relation. When no row matches, branchNo stays
                        // empty.
                        var tBranchNo = _dataHelper.ExecuteQueryAsSingle("select branchno from selrofen_bt_branch_elm_relation where elm_branchno = @elmBranchNo", CommandType.Text, new DbParameter[] { NewParameter("@elmBranchNo", (orderStatus == 8 ? elmOrderModel.shopId.ToString() : orderId)) });
                        if (tBranchNo != null)
                        {
                            branchNo = tBranchNo.ToString();
                        }
                        Dictionary<string, DbParameter[]> dicComd = new Dictionary<string, DbParameter[]>();
                        sqlComd = string.Format(@"if not EXISTS (select 1 From cyhq_u_tmp_orderdish_qu_Settlement where orderId=@orderId and orderState=@orderStatus and  businessType='ELM')
                                      begin   ");
                        sqlComd += string.Format(@"INSERT INTO [cyhq_u_tmp_orderdish_qu_Settlement]([foodShareFeeChargeByPoi],[logisticsFee],[orderId],[originalPrice],[wmPoiReceiveCent],[ch_branchNo],[operDate],orderState,businessType,platChargeFee,merchantChargeFee,orderIdView,logisticsCode) VALUES(@foodShareFeeChargeByPoi,@logisticsFee,@orderId,@originalPrice,@wmPoiReceiveCent,@ch_branchNo,GETDATE(),@orderStatus,'ELM',@platChargeFee,@merchantChargeFee,@orderIdView,'')  end;    ");
                        decimal elemePart = default(decimal);
                        decimal merchantChargeFee = default(decimal);
                        decimal foodShareFeeChargeByPoi = default(decimal);
                        decimal logisticsFee = default(decimal);
                        decimal wmPoiReceiveCent = default(decimal);
                        // The platform part, shop part and service fee are stored with their signs
                        // flipped, while deliverFee and income are stored as given. The platform
                        // charge also adds hongbao, so elemePart -4 with hongbao 1 stores
                        // platChargeFee 5.
                        elemePart = -elmOrderModel.elemePart;
                        merchantChargeFee = -elmOrderModel.shopPart;
                        foodShareFeeChargeByPoi = -elmOrderModel.serviceFee;
                        logisticsFee = elmOrderModel.deliverFee;
                        wmPoiReceiveCent = elmOrderModel.income;
                        dicComd.Add(sqlComd, new DbParameter[]
                       {
                           new SqlParameter("@orderId", elmOrderModel.id),  //订单Id
                            new SqlParameter("@orderStatus", orderStatus),//订单状态
                            new SqlParameter("@foodShareFeeChargeByPoi",foodShareFeeChargeByPoi),
                            new SqlParameter("@logisticsFee", logisticsFee),
                            new SqlParameter("@originalPrice", elmOrderModel.originalPrice),
                            new SqlParameter("@wmPoiReceiveCent",wmPoiReceiveCent),   //u_price这个字段是实收金额
                            new SqlParameter("@ch_branchNo",branchNo),
                            new SqlParameter("@platChargeFee",elemePart + elmOrderModel.hongbao),
                            new SqlParameter("@merchantChargeFee",merchantChargeFee),
                            new SqlParameter("@orderIdView",elmOrderModel.id)
                       });

                        // The activity guard has no activeSide condition, and all ELM activities
                        // are stored as the merchant side.
                        sqlComd = string.Format(@"if not EXISTS (select 1 From cyhq_u_tmp_orderdish_qu_SettlementAct where orderId=@orderId and orderState=@orderStatus and  businessType='ELM' and feeTypeId=@feeTypeId)
                                      begin    ");
                        sqlComd += string.Format(@"INSERT INTO [dbo].[cyhq_u_tmp_orderdish_qu_SettlementAct]([comment],[feeTypeDesc],[feeTypeId],[moneyCent],[orderId],[ch_branchNo],[OperDate],orderState,businessType,activeSide,orderIdView) VALUES(@comment,@feeTypeDesc,@feeTypeId,@moneyCent,@orderId,@ch_branchNo,getdate(),@orderStatus,@businessType,@activeSide,@orderIdView)  end;     ");

                        if (elmOrderModel.orderActivities != null)
                        {
                            // index starts at 0, so the first activity's key is the bare SQL text
                            // and each later key adds one more space. The amount is negated, so an
                            // amount of -3 is stored as 3.
                            int index = 0;
                            elmOrderModel.orderActivities.ForEach(item =>
                            {
                                dicComd.Add(sqlComd + "".PadLeft(index, ' '), new DbParameter[]
                                    {
                                        new SqlParameter("@orderId", elmOrderModel.id),
                                        new SqlParameter("@orderStatus", orderStatus),
                                        new SqlParameter("@comment", item.name),
                                        new SqlParameter("@feeTypeDesc", item.name),
                                        new SqlParameter("@feeTypeId",item.categoryId),
                                        new SqlParameter("@moneyCent",-item.amount),
                                        new SqlParameter("@ch_branchNo",branchNo),
                                        new SqlParameter("@businessType","ELM"),
                                        new SqlParameter("@activeSide","merchant"),
                                        new SqlParameter("@orderIdView",elmOrderModel.id)
                                    });
                                index++;
                            });
                        }
                        // The summary and all activity rows go to ExecuteNonQuery in one call, as
                        // in the MT case.
                        _dataHelper.ExecuteNonQuery(dicComd, 60);
                        #endregion
                        break;
                    case 9:
                        // Unlike the MT and CD copies, neither insert has an existence guard, so
                        // each call copies the state-8 rows to state 9 again.
                        string sqlSelect = @"INSERT INTO [cyhq_u_tmp_orderdish_qu_Settlement]([foodShareFeeChargeByPoi],[logisticsFee],[orderId],[originalPrice],[wmPoiReceiveCent],[ch_branchNo],[operDate],orderState,businessType,platChargeFee,merchantChargeFee,orderIdView,logisticsCode) select [foodShareFeeChargeByPoi],[logisticsFee],[orderId],[originalPrice],[wmPoiReceiveCent],[ch_branchNo],[operDate],9,businessType,platChargeFee,merchantChargeFee,orderIdView,logisticsCode  From cyhq_u_tmp_orderdish_qu_Settlement as m where m.orderId=@orderId and m.orderState=8 and  businessType='ELM' ";
                        sqlSelect += @"    INSERT INTO [dbo].[cyhq_u_tmp_orderdish_qu_SettlementAct]([comment],[feeTypeDesc],[feeTypeId],[moneyCent],[orderId],[ch_branchNo],[OperDate],orderState,businessType,activeSide,orderIdView) select [comment],[feeTypeDesc],[feeTypeId],[moneyCent],[orderId],[ch_branchNo],[OperDate],9,businessType,activeSide,orderIdView  From cyhq_u_tmp_orderdish_qu_SettlementAct as b where b.orderId=@orderId and b.orderState=8 and  businessType='ELM'  ";
                        _dataHelper.ExecuteNonQuery(sqlSelect, CommandType.Text, new DbParameter[] { NewParameter("@orderId", orderId) });
                        break;
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex, "ElM");
            }
        }
        /// <summary>
        /// 线上饿了么订单取消
        /// </summary>
        /// <param name="elmCancelOrderModel">饿了么取消订单模型</param>
        public void ElmSaveOnlineCancelOrder(ElemCancelOrder elmCancelOrderModel)
        {
            try
            {
                string sql = string.Empty;
                // Uses the same payAmount calculation and first-row rule as
                // MtSaveOnlineCancelOrder, read from the table family that DbType selects.
                sql = @"SELECT  orderno,ch_branchno,SUM(num_num*num_price)-num_disamt as payAmount,contact,mobile 
                                                                                FROM  cyhq_u_tmp_orderdish_qu where orderno=@orderId 
                                                                                group by orderno,ch_branchno,num_disamt,contact,mobile ";
                if (AppSetting.DbType != null && AppSetting.DbType != "1")
                {
                    sql = sql.Replace("cyhq_u_tmp_orderdish_qu", "selrofen_u_tmp_orderdish_qu");
                }
                string branchno = "";
                string username = "";
                string mobile = "";
                decimal payAmount = 0;
                var dt = _dataHelper.ExecuteQueryAsDataTable(sql, CommandType.Text, new DbParameter[] { NewParameter("@orderId", elmCancelOrderModel.orderId) });
                if (dt != null && dt.Rows.Count > 0)
                {
                    branchno = dt.Rows[0]["ch_branchno"].ToString();
                    username = dt.Rows[0]["contact"].ToString();
                    mobile = dt.Rows[0]["mobile"].ToString();
                    payAmount = string.IsNullOrEmpty(dt.Rows[0]["payAmount"].ToString()) ? 0 : Convert.ToDecimal(dt.Rows[0]["payAmount"].ToString());
                }

                // Status 12 is the confirm state that ElmOrderStatusChange logs. It selects
                // RefundStatus 1, guarded against an existing status 1, or otherwise RefundStatus
                // 9, guarded against status 9 or 10.
                var chargetType = _dataHelper.ExecuteQueryAsSingle("select count(1) From TakeOutOrder_log where orderId=@orderId and BusinessType='ELM' and Status=12", CommandType.Text, new DbParameter[] { NewParameter("@orderId", elmCancelOrderModel.orderId) });
                if (Convert.ToInt32(chargetType) > 0)
                {
                    // ELM requests store fixed reason texts instead of the push's state, so no
                    // @reason parameter is passed.
                    sql = @"if not EXISTS(select 1 from waimai_order_refund where OrderId=@orderId and ch_branchNo=@branchNo and BusinessType='ELM' and RefundStatus=1) 
                                        begin     
                                           insert into   waimai_order_refund(OrderId,ch_branchNo,BusinessType,RefundApplyUser,RefundApplyUserPhone,RefundApplyTime,RefundStatus,RefundAmt,RefundReson)  
                                           values(@orderId,@branchNo,'ELM',@userName,@mobile,GETDATE(),1,@payAmount,'线上用户申请取消')    
                                         end ; ";
                    // As on the MT path, the log row is inserted on every call, outside the guard.
                    sql += @"       insert into waimai_order_refund_log(OrderId,ch_branchNo,BusinessType,OperCode,OperDate,Remark)values(@orderId,@branchNo,'ELM','OnlineCancel',GETDATE(),'线上用户申请取消')";
                }
                else
                {
                    sql = @"if not EXISTS(select 1 from waimai_order_refund where OrderId=@orderId and ch_branchNo=@branchNo and BusinessType='ELM' and RefundStatus in (9,10)) 
                                        begin     
                                           insert into   waimai_order_refund(OrderId,ch_branchNo,BusinessType,RefundApplyUser,RefundApplyUserPhone,RefundApplyTime,RefundStatus,RefundAmt,RefundReson)  
                                           values(@orderId,@branchNo,'ELM',@userName,@mobile,GETDATE(),9,@payAmount,'线上用户取消')    
                                         end ; ";
                    sql += @"       insert into waimai_order_refund_log(OrderId,ch_branchNo,BusinessType,OperCode,OperDate,Remark)values(@orderId,@branchNo,'ELM','OnlineCancel',GETDATE(),'线上用户取消')";
                }
                _dataHelper.ExecuteNonQuery(sql, CommandType.Text, new DbParameter[]
                {
                    NewParameter("@orderId", elmCancelOrderModel.orderId),
                    NewParameter("@branchNo", branchno),
                    NewParameter("@userName", username),
                    NewParameter("@mobile", mobile),
                    NewParameter("@payAmount", payAmount)
                });
            }
            catch (Exception ex)
            {

                LogHelper.Error(ex, "ELM");
            }
        }

        /// <summary>
        /// 时间戳转化为时间
        /// </summary>
        /// <param name="timeStamp"></param>
        /// <returns></returns>
        private string ConvertUnikTimeToDateTime(string timeStamp)
        {
            // The epoch is converted to local time first, so the result is local time.
            DateTime time = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            // Appending seven zeros turns seconds into 100-nanosecond ticks. For example, "60"
            // becomes 600000000 ticks, one minute after the epoch. A non-numeric string makes
            // long.Parse throw.
            long lTime = long.Parse(timeStamp + "0000000");
            TimeSpan toNow = new TimeSpan(lTime);
            return time.Add(toNow).ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// 获取订单中是否存在本地数据
        /// </summary>
        /// <param name="orderNo">订单编号</param>
        /// <returns></returns>
        private bool CheckOrderExits(string orderNo,string orderType)
        {
            // Matches the order number together with a ch_paymode that starts with orderType.
            // BDOrderPushCallback passes "B", so only rows of that pay mode count.
            string sql = @"SELECT DISTINCT orderno FROM dbo.cyhq_u_tmp_orderdish_qu WHERE orderNo=@orderNo and ch_paymode like @orderType + '%' ";
            if (AppSetting.DbType != null && AppSetting.DbType != "1")
            {
                sql = sql.Replace("cyhq_u_tmp_orderdish_qu", "selrofen_u_tmp_orderdish_qu");
            }
            var ds = _dataHelper.ExecuteQueryAsDataTable(sql,CommandType.Text, new DbParameter[] { NewParameter("@orderNo", orderNo), NewParameter("@orderType", orderType) });
            // A null table and an empty table both return false. Any matching row returns true.
            if (ds != null)
            {
                if (ds.Rows.Count > 0)
                {
                    return true;
                }
                return false;
            }
            return false;
        }

        #region 自动接单逻辑处理
        private void ZiDongReciveOrder(string orderId, string onlineBrandNo, string businessType)
        {
            // The transaction is opened before anything else. Every early exit below rolls it
            // back, and it is committed only after the accept request has been sent.
            var transaction = _dataHelper.BeginTransaction(IsolationLevel.ReadCommitted);
            try
            {
                string url = string.Empty;
                // The Is_Debug value in the EVMETOR section of the ini file chooses the endpoint.
                // When it is missing, the default "0" selects the first address.
                if (CommonFunction.GetIniFileValue("EVMETOR", "Is_Debug", "0").Equals("0"))
                {
                    url = "http://oms.example:8080/MiddleWareService/OrderOper";
                }
                else
                {
                    url = "http://203.0.113.10:8080/MiddleWareService/OrderOper";
                }
                // Checks that the procedure exists. When it does not, the else branch rolls back
                // and nothing is written or sent.
                var storeScript = _dataHelper.ExecuteQueryAsSingle("SELECT 1 FROM sysobjects WHERE name = 'pr_wxsf_takeout_dish_write_last'", CommandType.Text);
                if (storeScript != null)
                {
                    LogHelper.Info("判断过程是否存在pr_wxsf_takeout_dish_write_last：" + storeScript.ToString(), "Comon");
                    if (!string.IsNullOrEmpty(storeScript.ToString()))
                    {
                        // @result and @is_upstate are unbounded output parameters (Size -1). The
                        // procedure's answer is read from them first, and from its first result
                        // table only when @is_upstate is not "Y".
                        DbParameter[] dbParameter = new DbParameter[]
                        {
                            new SqlParameter("@orderno ",orderId),new SqlParameter("@result","") { Direction = ParameterDirection.Output, Size = -1 },new SqlParameter("@is_upstate","") { Direction = ParameterDirection.Output, Size = -1 }
                        };
                        var dbSet = _dataHelper.ExecuteQueryAsDataSet("exec pr_wxsf_takeout_dish_write_last @orderno,@result output,@is_upstate output", CommandType.Text, dbParameter);
                        LogHelper.Info("自动接单调用过程pr_wxsf_takeout_dish_write_last：" + dbParameter[1].Value.ToString() + dbParameter[2].Value.ToString(), "Comon");
                        string is_upstate = dbParameter[2].Value.ToString();
                        // When @is_upstate is "Y" and @result is not "N", the receive-order
                        // request is POSTed and the transaction is committed. The commit does not
                        // depend on what the endpoint returns.
                        if (!string.IsNullOrEmpty(is_upstate) && is_upstate.ToUpper().Equals("Y"))
                        {
                            if (dbParameter[1].Value.ToString().ToUpper() == "N") //需要回滚数据
                            {
                                transaction.Rollback();
                                return;
                            }
                            var response = CommonFunction.InovkeQuery(ExpandJson.ToJson(new
                            {
                                orderId = orderId,
                                onlineBrandNo = onlineBrandNo,
                                businessType = businessType,
                                reason = "商户自动接单",
                                operTypeStr = "ReceiveOrder",
                                operType = 0
                            }), url, "POST");
                            transaction.Commit();
                            LogHelper.Info("接单接口返回："+ response, "Comon");
                        }
                        else
                        {
                            // In the fallback, a missing data set, no tables or an empty first
                            // table each roll back. Column 0 of the first row acts as the result
                            // and column 1 as the update flag.
                            if (dbSet == null)
                            {
                                transaction.Rollback();
                                return;
                            }
                            if (dbSet.Tables.Count == 0)
                            {
                                transaction.Rollback();
                                return;
                            }
                            if (dbSet.Tables[0].Rows.Count == 0)
                            {
                                transaction.Rollback();
                                return;
                            }
                            string result = dbSet.Tables[0].Rows[0][0].ToString();
                            string is_upstate_1 = dbSet.Tables[0].Rows[0][1].ToString();
                            LogHelper.Info("自动接单调用过程(table)pr_wxsf_takeout_dish_write_last：" + Newtonsoft.Json.JsonConvert.SerializeObject(dbSet.Tables[0]), "Comon");
                            // Result "N" rolls back. Otherwise a "Y" flag posts the accept request
                            // and commits, and any other flag rolls back without sending.
                            if (result.ToUpper() == "N") //需要回滚数据
                            {
                                transaction.Rollback();
                                return;
                            }
                            if (is_upstate_1.ToUpper() == "Y")
                            {
                                var response1 = CommonFunction.InovkeQuery(ExpandJson.ToJson(new
                                {
                                    orderId = orderId,
                                    onlineBrandNo = onlineBrandNo,
                                    businessType = businessType,
                                    reason = "商户自动接单",
                                    operTypeStr = "ReceiveOrder",
                                    operType = 0
                                }), url, "POST");
                                transaction.Commit();
                                LogHelper.Info("接单接口返回：" + response1, "Comon");
                            }
                            else
                            {
                                transaction.Rollback();
                            }
                        }
                    }
                }
                else
                {
                    transaction.Rollback();
                }
            }
            catch (Exception ex)
            {
                // Any exception rolls back and is rethrown, so BDOrderPushCallback's catch reports
                // the failure to the caller.
                transaction.Rollback();
                LogHelper.Error(ex, "Comon");
                throw;
            }

        }
        #endregion

        /// <summary>
        /// 餐道订单结算信息入库(加入temp表)
        /// </summary>
        /// <param name="cdOrderModel">餐道订单模型</param>
        public void CDSaveOrderSettlement(CanDaoOrderDataModel cdOrderModel, string orderId, int orderStatus,string bunessType)
        {
            // Failures are logged under "MT" and swallowed. Case 8 reads cdOrderModel, and case 9
            // reads only orderId and the business type.
            try
            {
                switch (orderStatus)
                {
                    case 8: //存储新订单数据

                        #region 存储详情表
                        string sqlComd = string.Empty;
                        string branchNo = "";
                        // The local branch comes from selrofen_bt_branch_cd_relation via the
                        // order's storeId. It stays empty when there is no mapping.
                        var tBranchNo = _dataHelper.ExecuteQueryAsSingle("select branchno from selrofen_bt_branch_cd_relation where online_branchno = @onlineBranchNo", CommandType.Text, new DbParameter[] { NewParameter("@onlineBranchNo", cdOrderModel.storeId) });
                        if (tBranchNo != null)
                        {
                            branchNo = tBranchNo.ToString();
                        }
                        Dictionary<string, DbParameter[]> dicComd = new Dictionary<string, DbParameter[]>();
                        sqlComd = @"if not EXISTS (select 1 From cyhq_u_tmp_orderdish_qu_Settlement where orderId=@orderId and orderState=@orderStatus and  businessType=@businessType)
                                      begin   ";
                        // Unlike the MT and ELM summaries, this row also stores mobile, contact
                        // and the third-party daily sequence. The fees are stored as given, with
                        // no division or sign change.
                        sqlComd += @"INSERT INTO [cyhq_u_tmp_orderdish_qu_Settlement]([foodShareFeeChargeByPoi],[logisticsFee],[orderId],[originalPrice],[wmPoiReceiveCent],[ch_branchNo],[operDate],orderState,businessType,platChargeFee,merchantChargeFee,orderIdView,logisticsCode,mobile,contact,dayseq) VALUES(@foodShareFeeChargeByPoi,@logisticsFee,@orderId,@originalPrice,@wmPoiReceiveCent,@ch_branchNo,GETDATE(),@orderStatus,@businessType,@platChargeFee,@merchantChargeFee,@orderIdView,'',@mobile,@contact,@dayseq)  end;    ";
                        decimal platChargeFee = cdOrderModel.thirdPlatformBearPrice;
                        decimal merchantChargeFee = cdOrderModel.merchantBearPrice;
                        decimal foodShareFeeChargeByPoi = cdOrderModel.commission;
                        decimal logisticsFee = cdOrderModel.deliveryFee;
                        decimal wmPoiReceiveCent = cdOrderModel.merchantPrice;

                        dicComd.Add(sqlComd, new DbParameter[]
                       {
                            new SqlParameter("@orderId", cdOrderModel.orderId),  //订单Id
                            new SqlParameter("@orderStatus", orderStatus),//订单状态
                            new SqlParameter("@foodShareFeeChargeByPoi", foodShareFeeChargeByPoi) ,
                            new SqlParameter("@logisticsFee", logisticsFee),
                            new SqlParameter("@originalPrice", cdOrderModel.productPrice),
                            new SqlParameter("@wmPoiReceiveCent",wmPoiReceiveCent),
                            new SqlParameter("@ch_branchNo",branchNo),
                            new SqlParameter("@platChargeFee",platChargeFee),
                            new SqlParameter("@merchantChargeFee",merchantChargeFee),
                            new SqlParameter("@orderIdView",cdOrderModel.orderNo),
                            new SqlParameter("@mobile",cdOrderModel.phone),
                            new SqlParameter("@contact",cdOrderModel.name),
                            new SqlParameter("@dayseq",cdOrderModel.thirdSn),
                            NewParameter("@businessType", bunessType),
                       });
                        // The summary row is written and the dictionary cleared before the
                        // activities are added, so each activity batch below starts empty.
                        _dataHelper.ExecuteNonQuery(dicComd, 60);
                        dicComd.Clear();
                        // The existence guard checks the same @businessType and feeTypeId that the
                        // insert writes, so each activity is stored once per order and state.
                        sqlComd = string.Format(@"if not EXISTS (select 1 From cyhq_u_tmp_orderdish_qu_SettlementAct where orderId=@orderId and orderState=@orderStatus and  businessType=@businessType and activeSide='plat' and feeTypeId=@feeTypeId)
                                      begin    ");
                        sqlComd += string.Format(@"INSERT INTO [dbo].[cyhq_u_tmp_orderdish_qu_SettlementAct]([comment],[feeTypeDesc],[feeTypeId],[moneyCent],[orderId],[ch_branchNo],[OperDate],orderState,businessType,activeSide,orderIdView) VALUES(@comment,@feeTypeDesc,@feeTypeId,@moneyCent,@orderId,@ch_branchNo,getdate(),@orderStatus,@businessType,@activeSide,@orderIdView)  end;   ");

                        if (cdOrderModel.discounts != null)
                        {
                            cdOrderModel.discounts.ForEach(item =>
                            {
                                // A discount counts as platform-borne only when thirdSubsidy is
                                // non-zero and merchantSubsidy is zero. Each item's batch runs and
                                // is cleared inside the loop, so the repeated SQL key never
                                // collides and needs no padding.
                                if (item.thirdSubsidy != 0 && item.merchantSubsidy == 0)
                                {
                                    dicComd.Add(sqlComd, new DbParameter[]
                                    {
                                    new SqlParameter("@orderId", cdOrderModel.orderId),
                                    new SqlParameter("@orderStatus", orderStatus),
                                    new SqlParameter("@comment", item.content),
                                    new SqlParameter("@feeTypeDesc", item.title),
                                    new SqlParameter("@feeTypeId",item.thirdId),
                                    new SqlParameter("@moneyCent",item.price),
                                    new SqlParameter("@ch_branchNo",branchNo),
                                    new SqlParameter("@businessType",bunessType),
                                    new SqlParameter("@activeSide","plat"),
                                    new SqlParameter("@orderIdView",cdOrderModel.orderNo)
                                    });
                                }
                                // This runs for every discount, including the ones not added as
                                // plat rows, in which case the dictionary passed is empty.
                                _dataHelper.ExecuteNonQuery(dicComd, 60);
                                dicComd.Clear();
                            });

                        }

                        sqlComd = string.Format(@"if not EXISTS (select 1 From cyhq_u_tmp_orderdish_qu_SettlementAct where orderId=@orderId and orderState=@orderStatus and  businessType=@businessType and activeSide='merchant' and feeTypeId=@feeTypeId)
                                      begin    ");
                        sqlComd += string.Format(@"INSERT INTO [dbo].[cyhq_u_tmp_orderdish_qu_SettlementAct]([comment],[feeTypeDesc],[feeTypeId],[moneyCent],[orderId],[ch_branchNo],[OperDate],orderState,businessType,activeSide,orderIdView) VALUES(@comment,@feeTypeDesc,@feeTypeId,@moneyCent,@orderId,@ch_branchNo,getdate(),@orderStatus,@businessType,@activeSide,@orderIdView)  end;     ");
                        if (cdOrderModel.discounts != null)
                        {
                            // Every discount not already written as plat above is written as a
                            // merchant row.
                            cdOrderModel.discounts.ForEach(item =>
                            {
                                if (item.thirdSubsidy != 0 && item.merchantSubsidy == 0) return;
                                // The merchant row stores the same price, title and thirdId as a
                                // plat row would. Only activeSide differs.
                                dicComd.Add(sqlComd, new DbParameter[]
                                    {
                                        new SqlParameter("@orderId", cdOrderModel.orderId),
                                        new SqlParameter("@orderStatus", orderStatus),
                                        new SqlParameter("@comment", item.content),
                                        new SqlParameter("@feeTypeDesc", item.title),
                                        new SqlParameter("@feeTypeId",item.thirdId),
                                        new SqlParameter("@moneyCent",item.price),
                                        new SqlParameter("@ch_branchNo",branchNo),
                                        new SqlParameter("@businessType",bunessType),
                                        new SqlParameter("@activeSide","merchant"),
                                        new SqlParameter("@orderIdView",cdOrderModel.orderNo)
                                    });
                                _dataHelper.ExecuteNonQuery(dicComd, 60);
                                dicComd.Clear();
                            });
                        }
                        _dataHelper.ExecuteNonQuery(dicComd, 60);
                        #endregion
                        break;
                    case 9:
                        // The copy matches on orderId and the business type prefix, and is skipped
                        // when state-9 rows of that type already exist.
                        string sqlSelect = @"if not EXISTS (select 1 From cyhq_u_tmp_orderdish_qu_Settlement where orderId=@orderId and orderState=9 and businessType like @businessType + '%') begin INSERT INTO [cyhq_u_tmp_orderdish_qu_Settlement]([foodShareFeeChargeByPoi],[logisticsFee],[orderId],[originalPrice],[wmPoiReceiveCent],[ch_branchNo],[operDate],orderState,businessType,platChargeFee,merchantChargeFee,orderIdView,logisticsCode,mobile,contact,dayseq) select [foodShareFeeChargeByPoi],[logisticsFee],[orderId],[originalPrice],[wmPoiReceiveCent],[ch_branchNo],[operDate],9,businessType,platChargeFee,merchantChargeFee,orderIdView,logisticsCode,mobile,contact,dayseq  From cyhq_u_tmp_orderdish_qu_Settlement as m where m.orderId=@orderId and m.orderState=8 and m.businessType like @businessType + '%' end  ";
                        // The activity copy is guarded separately from the summary copy, using the
                        // same LIKE prefix on business type.
                        sqlSelect += @"      if not EXISTS (select 1 From cyhq_u_tmp_orderdish_qu_SettlementAct where orderId=@orderId and orderState=9 and businessType like @businessType + '%') begin INSERT INTO [dbo].[cyhq_u_tmp_orderdish_qu_SettlementAct]([comment],[feeTypeDesc],[feeTypeId],[moneyCent],[orderId],[ch_branchNo],[OperDate],orderState,businessType,activeSide,orderIdView) select [comment],[feeTypeDesc],[feeTypeId],[moneyCent],[orderId],[ch_branchNo],[OperDate],9,businessType,activeSide,orderIdView  From cyhq_u_tmp_orderdish_qu_SettlementAct as b where b.orderId=@orderId and b.orderState=8 and b.businessType like @businessType + '%' end  ";
                        _dataHelper.ExecuteNonQuery(sqlSelect, CommandType.Text, new DbParameter[] { NewParameter("@orderId", orderId), NewParameter("@businessType", bunessType) });
                        break;
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex, "MT");
            }
        }

        /// <summary>
        /// 餐道线上订单取消
        /// </summary>
        /// <param name="cdorderData">餐道订单模型</param>
        public void CDSaveOnlineCancelOrder(CanDaoOrderDataModel cdorderData,string bunessType)
        {
            try
            {
                string sql = string.Empty;
                // Uses the same payAmount calculation and first-row rule as the MT and ELM cancel
                // helpers.
                sql = @"SELECT  orderno,ch_branchno,SUM(num_num*num_price)-num_disamt as payAmount,contact,mobile 
                                                                                FROM  cyhq_u_tmp_orderdish_qu where orderno=@orderId 
                                                                                group by orderno,ch_branchno,num_disamt,contact,mobile ";
                if (AppSetting.DbType != null && AppSetting.DbType != "1")
                {
                    sql = sql.Replace("cyhq_u_tmp_orderdish_qu", "selrofen_u_tmp_orderdish_qu");
                }
                string branchno = "";
                string username = "";
                string mobile = "";
                decimal payAmount = 0;
                var dt = _dataHelper.ExecuteQueryAsDataTable(sql, CommandType.Text, new DbParameter[] { NewParameter("@orderId", cdorderData.orderId) });
                if (dt != null && dt.Rows.Count > 0)
                {
                    branchno = dt.Rows[0]["ch_branchno"].ToString();
                    username = dt.Rows[0]["contact"].ToString();
                    mobile = dt.Rows[0]["mobile"].ToString();
                    payAmount = string.IsNullOrEmpty(dt.Rows[0]["payAmount"].ToString()) ? 0 : Convert.ToDecimal(dt.Rows[0]["payAmount"].ToString());
                }

                // The confirm check and both refund inserts use the bunessType argument rather
                // than a fixed channel code. MTOrderStatusChange logs BusinessType 'MT', so a
                // Status 2 row here is only found when the argument matches a BusinessType that
                // has been logged.
                var chargetType = _dataHelper.ExecuteQueryAsSingle("select count(1) From TakeOutOrder_log where orderId=@orderId and BusinessType=@businessType and Status=2", CommandType.Text, new DbParameter[] { NewParameter("@orderId", cdorderData.orderId), NewParameter("@businessType", bunessType) });
                if (Convert.ToInt32(chargetType) > 0)
                {
                    // Same RefundStatus 1 versus 9 choice as the other channels, with an empty
                    // reason and remark.
                    sql = @"if not EXISTS(select 1 from waimai_order_refund where OrderId=@orderId and ch_branchNo=@branchNo and BusinessType=@businessType and RefundStatus=1) 
                                        begin     
                                           insert into   waimai_order_refund(OrderId,ch_branchNo,BusinessType,RefundApplyUser,RefundApplyUserPhone,RefundApplyTime,RefundStatus,RefundAmt,RefundReson)  
                                           values(@orderId,@branchNo,@businessType,@userName,@mobile,GETDATE(),1,@payAmount,'')    
                                         end ; ";
                    sql += @"       insert into waimai_order_refund_log(OrderId,ch_branchNo,BusinessType,OperCode,OperDate,Remark)values(@orderId,@branchNo,@businessType,'OnlineCancel',GETDATE(),'')";
                }
                else
                {
                    sql = @"if not EXISTS(select 1 from waimai_order_refund where OrderId=@orderId and ch_branchNo=@branchNo and BusinessType=@businessType and RefundStatus in (9,10)) 
                                        begin     
                                           insert into   waimai_order_refund(OrderId,ch_branchNo,BusinessType,RefundApplyUser,RefundApplyUserPhone,RefundApplyTime,RefundStatus,RefundAmt,RefundReson)  
                                           values(@orderId,@branchNo,@businessType,@userName,@mobile,GETDATE(),9,@payAmount,'')    
                                         end ; ";
                    sql += @"       insert into waimai_order_refund_log(OrderId,ch_branchNo,BusinessType,OperCode,OperDate,Remark)values(@orderId,@branchNo,@businessType,'OnlineCancel',GETDATE(),'')";
                }
                // The log row is inserted on every call, outside the guard.
                _dataHelper.ExecuteNonQuery(sql, CommandType.Text, new DbParameter[]
                {
                    NewParameter("@orderId", cdorderData.orderId),
                    NewParameter("@branchNo", branchno),
                    NewParameter("@businessType", bunessType),
                    NewParameter("@userName", username),
                    NewParameter("@mobile", mobile),
                    NewParameter("@payAmount", payAmount)
                });
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex, "MT");
            }
        }
    }
}
