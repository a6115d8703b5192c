/*
 * Receives HTTP callbacks from four delivery channels, coded MT, ELM, BD and CD in the SQL and log
 * categories, and turns them into changes to the order tables. Order pushes and refund callbacks
 * mostly hand the raw body to a background queue together with a service method and answer at
 * once, while cancel and status-change callbacks write to the database inline through _dataHelper.
 * Inline cancels update the order rows, call the matching *SaveOrderSettlement with state 9 to
 * copy settlement data, then record a refund row through the *SaveOnlineCancelOrder helpers in the
 * other part of the class. Most replies are a UTF-8 JSON WebResponseModel whose Sucess flag
 * reports the outcome, and wherever AppSetting.DbType is set to something other than "1",
 * order-table SQL is rewritten from cyhq_u_tmp_orderdish_qu to selrofen_u_tmp_orderdish_qu before
 * it runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;

using EVMETOR.Core.Data;
using EVMETOR.DeliveryService.DataQueue;
using EVMETOR.DeliveryService.Expand;
using EVMETOR.DeliveryService.Models;
using EVMETOR.DeliveryService.Models.BaiDuModel;
using EVMETOR.DeliveryService.Models.ELMModel;
using EVMETOR.DeliveryService.Services;

namespace EVMETOR.DeliveryService
{
    [System.ServiceModel.ServiceContract]
    [System.ServiceModel.Activation.AspNetCompatibilityRequirements(RequirementsMode = System.ServiceModel.Activation.AspNetCompatibilityRequirementsMode.Allowed)]
    [System.ServiceModel.ServiceBehavior(InstanceContextMode = System.ServiceModel.InstanceContextMode.PerCall)]
    public partial class DeliveryService
    {
        /// <summary>
        /// Database access used by the inline handlers here and by every helper in the other part
        /// of the class; each instance builds its own in the constructor.
        /// </summary>
        private IDatabaseHelper _dataHelper;
        /// <summary>
        /// Supplies the BD order-detail lookup, CreateData, the source tag passed to auto-accept,
        /// the BD state-9 settlement copy and the reply body of BaiduOrderPushCallbackOld.
        /// </summary>
        private BDOrderService _bdOrderService;

        /// <summary>
        /// Only its ElemOrderPushCallback and ElemReturnOrderPushCallback methods are used, as
        /// actions placed on the ELM queues.
        /// </summary>
        private ElmOrderService _elemOrderService;
        /// <summary>
        /// Provides the queued actions for MT and CD pushes and refunds, plus the CD business-type
        /// lookup and the automatic refund agreement used by the CD cancel.
        /// </summary>
        private MeiTuanServices _meituanService;

        /// <summary>
        /// The contract uses InstanceContextMode.PerCall, so WCF constructs a new DeliveryService
        /// for every request; each request therefore gets its own MsSqlHelper on
        /// AppSetting.ConnectionString and its own channel service objects, and no instance state
        /// carries over between calls.
        /// </summary>
        public DeliveryService()
        {
            _dataHelper = new MsSqlHelper(AppSetting.ConnectionString);
            _bdOrderService = new BDOrderService();
            _elemOrderService = new ElmOrderService();
            _meituanService = new MeiTuanServices();
        }

        #region 美团

        /// <summary>
        /// 美团外卖推送订单回调
        /// </summary>
        /// <param name="inputStream"></param>
        /// <returns></returns>
        [System.ServiceModel.OperationContract]
        [System.ServiceModel.Web.WebInvoke(Method = "*", UriTemplate = "/OrderPushCallback")]
        public Stream OrderPushCallback(Stream inputStream)
        {
            WebResponseModel webResponseModel = new WebResponseModel();
            string request = string.Empty;
            // The body is read in full as UTF-8 text; disposing the StreamReader also closes
            // inputStream, so the request stream cannot be read a second time after this block.
            using (StreamReader reader = new StreamReader(inputStream, Encoding.UTF8))
            {
                request = reader.ReadToEnd();
            }
            // The raw body is logged under the "MT" category before it is queued, so it is on
            // record whatever the queued work does with it later.
            LogHelper.Info("接收订单请求信息：" + request, "MT");
            // The handler only enqueues: the QueueInvokeItem pairs the raw body with
            // _meituanService.OrderPushCallback, whose (string, IDatabaseHelper) signature the
            // Action type demands; no database helper is passed from this instance.
            MTDataBaseQueueTask.Current.AddQueue(new QueueInvokeItem()
            {
                Args = request,
                Action = new Action<string, IDatabaseHelper>(_meituanService.OrderPushCallback)
            });
            // Sucess is set true without waiting for or inspecting the queued work, so the reply
            // acknowledges receipt only; nothing from the order processing feeds into it.
            webResponseModel.Sucess = true;

            // The reply is built with ExpandJson.ToJson, while the cancel handlers use
            // AppSetting.ObjectToJsonString; either way the JSON is wrapped as UTF-8 bytes in a
            // MemoryStream positioned at its start.
            return new MemoryStream(Encoding.UTF8.GetBytes(EVMETOR.DeliveryService.Expand.ExpandJson.ToJson(webResponseModel)));
        }

        /// <summary>
        /// 美团外卖取消订单回调
        /// </summary>
        /// <param name="inputStream"></param>
        /// <returns></returns>
        [System.ServiceModel.OperationContract]
        [System.ServiceModel.Web.WebInvoke(Method = "*", UriTemplate = "/OrderCancelCallback")]
        public Stream OrderCancelCallback(Stream inputStream)
        {
            string request = string.Empty;
            string result = string.Empty;
            WebResponseModel webResponseModel = new WebResponseModel();
            using (StreamReader reader = new StreamReader(inputStream, Encoding.UTF8))
            {
                request = reader.ReadToEnd();
            }
            // An empty body is acknowledged with Sucess true and touches no data, so an empty
            // probe request never reaches the parser.
            if (string.IsNullOrEmpty(request))
            {
                webResponseModel.Sucess = true;
                result = AppSetting.ObjectToJsonString(webResponseModel);
                return new MemoryStream(Encoding.UTF8.GetBytes(result));
            }
            LogHelper.Info("请求信息：" + request, "MT");
            try
            {
                // The body is URL-decoded before CommonFunction.CreateCancelModel parses it, so a
                // form-encoded payload is turned back into plain text first.
                var mtCancelOrderModel = CommonFunction.CreateCancelModel(HttpUtility.UrlDecode(request));
                // A null model is answered exactly like an empty body, Sucess true, with nothing
                // written.
                if (mtCancelOrderModel == null)
                {
                    webResponseModel.Sucess = true;
                    result = AppSetting.ObjectToJsonString(webResponseModel);
                    return new MemoryStream(Encoding.UTF8.GetBytes(result));
                }

                //判断线上是否已同意退款
                object ObjIsAgree = _dataHelper.ExecuteQueryAsSingle(@"select count(1) From waimai_order_refund where OrderId=@orderId and RefundStatus=3", CommandType.Text, new DbParameter[] { new SqlParameter("@orderId", mtCancelOrderModel.orderCancel.orderId ?? string.Empty) });
                // If waimai_order_refund already holds a row for this order with RefundStatus 3,
                // the cancel is refused with Sucess false, and neither the order rows, the
                // settlement tables nor the refund records change.
                if (ObjIsAgree != null && Convert.ToInt32(ObjIsAgree) > 0)
                {
                    webResponseModel.Sucess = false;
                    result = AppSetting.ObjectToJsonString(webResponseModel);
                    return new MemoryStream(Encoding.UTF8.GetBytes(result));
                }

                //解析请求体
                if (mtCancelOrderModel == null || mtCancelOrderModel.orderCancel == null)
                {
                    throw new Exception("json字符串解析失败");
                }

                //修改订单状态
                string strSqlCmd = @"UPDATE cyhq_u_tmp_orderdish_qu SET ch_state = '4',ch_print = 'O',back_reason = @reason,isCancel = 'Y'
                                             ,isUserCancel='1'
                                             WHERE exists(select 1 From cyhq_u_tmp_orderdish_qu a where a.int_flowID=cyhq_u_tmp_orderdish_qu.int_flowID and a.orderno = @orderId and left(a.ch_billno, 2) = 'MT' and ch_state not in('5','6','7'))";
                // Only a non-null DbType other than "1" switches tables; a null DbType keeps the
                // cyhq_ name. Replace rewrites every occurrence, including the one inside the
                // EXISTS subquery, so both references always point at the same table.
                if (AppSetting.DbType != "1" && AppSetting.DbType != null)
                {
                    strSqlCmd = strSqlCmd.Replace("cyhq_u_tmp_orderdish_qu", "selrofen_u_tmp_orderdish_qu");
                }
                // The update marks every row sharing an int_flowID with a row whose orderno
                // matches, whose ch_billno starts with "MT" and whose ch_state is not '5', '6' or
                // '7'. back_reason joins reasonCode and reason with a colon, so code 12 and reason
                // "late" store "12:late".
                int effectCount = _dataHelper.ExecuteNonQuery(strSqlCmd, CommandType.Text, new DbParameter[] {
                    new SqlParameter("@orderId", mtCancelOrderModel.orderCancel.orderId ?? string.Empty),
                    new SqlParameter("@reason", mtCancelOrderModel.orderCancel.reasonCode + ":" + mtCancelOrderModel.orderCancel.reason) });
                // The state-9 settlement copy runs whether or not the update matched any row;
                // MtSaveOrderSettlement logs and swallows its own errors, so it cannot turn this
                // request into a failure.
                MtSaveOrderSettlement(null, mtCancelOrderModel.orderCancel.orderId, 9);
                //写入线上撤单数据
                if (!AppSetting.ProductName.Contains("星食客"))
                {
                    // Taken together, the two conditions write the online cancel record in every
                    // case except when ProductName contains the product marker text and DbType is
                    // "1"; a marker with any other DbType writes it once.
                    MtSaveOnlineCancelOrder(mtCancelOrderModel);
                }
                if (AppSetting.ProductName.Contains("星食客")&&!AppSetting.DbType.Equals("1"))
                {
                    MtSaveOnlineCancelOrder(mtCancelOrderModel);
                }
                // A count of 0 still counts as success, so a cancel for an unknown order, or one
                // whose rows are all in ch_state 5, 6 or 7, is acknowledged with Sucess true; only
                // a negative count is reported as a database failure.
                if (effectCount >= 0)
                {
                    webResponseModel.Sucess = true;
                }
                else
                {
                    webResponseModel.Sucess = false;
                    webResponseModel.Message = "数据库执行异常";
                }
            }
            catch (Exception ex)
            {
                // Any exception, parse failures included, is logged under "MT" and answered with
                // Sucess false and a message made of the exception text, "--" and any
                // inner-exception text.
                LogHelper.Error(ex, "MT");
                webResponseModel.Sucess = false;
                webResponseModel.Message = ex.Message + "--" + (ex.InnerException != null ? ex.InnerException.Message : string.Empty);
                result = AppSetting.ObjectToJsonString(webResponseModel);
                return new MemoryStream(Encoding.UTF8.GetBytes(result));
            }
            // Only this success path logs the reply before returning it; the early returns above
            // send their replies without a log entry.
            result = AppSetting.ObjectToJsonString(webResponseModel);
            LogHelper.Info("返回结果：" + result, "MT");
            return new MemoryStream(Encoding.UTF8.GetBytes(result));
        }

        /// <summary>
        /// 美团外卖申请退款回调
        /// </summary>
        /// <param name="inputStream"></param>
        /// <returns></returns>
        [System.ServiceModel.OperationContract]
        [System.ServiceModel.Web.WebInvoke(Method = "*", UriTemplate = "/OrderRefundCallback")]
        public Stream OrderRefundCallback(Stream inputStream)
        {
            WebResponseModel webResponseModel = new WebResponseModel();
            string request = string.Empty;
            using (StreamReader reader = new StreamReader(inputStream, Encoding.UTF8))
            {
                request = reader.ReadToEnd();
            }
            // Refund requests go to the separate MTRefundDataBaseQueueTask rather than the order
            // queue, and unlike the partial-refund handler the raw body is not logged here.
            MTRefundDataBaseQueueTask.Current.AddQueue(new QueueInvokeItem()
            {
                Args = request,
                Action = new Action<string, IDatabaseHelper>(_meituanService.OrderRefundCallback)
            });
            webResponseModel.Sucess = true;
            return new MemoryStream(Encoding.UTF8.GetBytes(EVMETOR.DeliveryService.Expand.ExpandJson.ToJson(webResponseModel)));
        }

        /// <summary>
        /// 美团外卖部分退款
        /// </summary>
        /// <param name="inputStream"></param>
        /// <returns></returns>
        [System.ServiceModel.OperationContract]
        [System.ServiceModel.Web.WebInvoke(Method = "*", UriTemplate = "/OrderPartRefundCallback")]
        public Stream OrderPartRefundCallback(Stream inputStream)
        {
            WebResponseModel webResponseModel = new WebResponseModel();
            string request = string.Empty;
            using (StreamReader reader = new StreamReader(inputStream, Encoding.UTF8))
            {
                request = reader.ReadToEnd();
            }
            LogHelper.Info("部分退款请求信息：" + request, "MT");
            // Partial refunds share the MT refund queue with full refunds, with
            // _meituanService.OrderPartRefundCallback as the action; the body is logged first.
            MTRefundDataBaseQueueTask.Current.AddQueue(new QueueInvokeItem()
            {
                Args = request,
                Action = new Action<string, IDatabaseHelper>(_meituanService.OrderPartRefundCallback)
            });
            // As with the other queued handlers, Sucess true only confirms that the body was
            // queued.
            webResponseModel.Sucess = true;
            return new MemoryStream(Encoding.UTF8.GetBytes(EVMETOR.DeliveryService.Expand.ExpandJson.ToJson(webResponseModel)));

        }
        /// <summary>
        /// 美团订单状态推送
        /// </summary>
        /// <param name="inputStream"></param>
        /// <returns></returns>
        [System.ServiceModel.OperationContract()]
        [System.ServiceModel.Web.WebInvoke(Method = "*", UriTemplate = "/MTOrderStatusChange")]
        public Stream MTOrderStatusChange(Stream inputStream)
        {
            WebResponseModel webResponseModel = new WebResponseModel();
            try
            {
                string request = string.Empty;
                using (StreamReader reader = new StreamReader(inputStream, Encoding.UTF8))
                {
                    request = reader.ReadToEnd();
                }
                // If parsing yields no object or State is null, the Equals call below throws, and
                // the catch answers Sucess false with the exception text behind a fixed prefix.
                var orderStateRequest = ExpandJson.ToObject<OrderStateRequest>(request);
                Dictionary<string, DbParameter[]> dicComd = new Dictionary<string, DbParameter[]>();
                string cmdSql = string.Empty;

                // State "2" sets isConfirm 'Y', ch_state '9' and int_tsCount 0 on every row
                // sharing an int_flowID with an MT-prefixed row of this order.
                if (orderStateRequest.State.Equals("2"))
                {
                    cmdSql = @"update dbo.cyhq_u_tmp_orderdish_qu set isConfirm = 'Y',ch_state='9',int_tsCount= 0 
                                              WHERE exists(select 1 From cyhq_u_tmp_orderdish_qu a where a.int_flowID=cyhq_u_tmp_orderdish_qu.int_flowID and a.orderno = @orderId and left(a.ch_billno, 2) = 'MT')";
                }

                // State "5" only sets isReceived 'Y'; any other state leaves cmdSql as an empty
                // string.
                if (orderStateRequest.State.Equals("5"))
                {
                    cmdSql = @"update dbo.cyhq_u_tmp_orderdish_qu set isReceived = 'Y' WHERE exists(select 1 From cyhq_u_tmp_orderdish_qu a where a.int_flowID=cyhq_u_tmp_orderdish_qu.int_flowID and a.orderno = @orderId and left(a.ch_billno, 2) = 'MT')";
                }


                // The log insert is guarded by IF NOT EXISTS on (OrderId, BusinessType, Status),
                // so repeating a push with the same status adds no second TakeOutOrder_log row.
                // MtSaveOnlineCancelOrder later looks for the Status 2 entry written here to
                // choose which refund status it records.
                string comdSql = string.Format(@"if not exists(select 1 from TakeOutOrder_log where OrderId=@orderId and BusinessType='MT' and Status=@status)
                         begin   insert into TakeOutOrder_log(OrderId,BusinessType,Status,Remark)values(@orderId,'{0}',@status,'{1}') end", "MT", "订单状态变更");

                // The table rename applies only to the order update; TakeOutOrder_log has a single
                // name for every DbType.
                if (AppSetting.DbType != "1" && AppSetting.DbType != null)
                {
                    cmdSql = cmdSql.Replace("cyhq_u_tmp_orderdish_qu", "selrofen_u_tmp_orderdish_qu");
                }

                // The dictionary is keyed by SQL text, so the two commands must differ or Add
                // throws ArgumentException; string.Format with no arguments returns each text
                // unchanged only while it contains no braces, and a brace added to the SQL would
                // throw FormatException.
                dicComd.Add(string.Format(cmdSql), new DbParameter[] { new SqlParameter("@orderId", orderStateRequest.OrderId ?? string.Empty) });
                dicComd.Add(string.Format(comdSql), new DbParameter[] { new SqlParameter("@orderId", orderStateRequest.OrderId ?? string.Empty), new SqlParameter("@status", orderStateRequest.State) });
                // Both commands are handed to the helper in one call, with 60 as its timeout
                // argument.
                _dataHelper.ExecuteNonQuery(dicComd, 60);

                webResponseModel.Sucess = true;
            }
            catch (Exception ex)
            {
                webResponseModel.Sucess = false;
                // Failures are not logged here; the exception text goes back to the caller in the
                // reply.
                webResponseModel.Message = "客户端异常：" + ex.Message;
            }
            return new MemoryStream(Encoding.UTF8.GetBytes(EVMETOR.DeliveryService.Expand.ExpandJson.ToJson(webResponseModel)));
        }
        #endregion


        #region 饿了么

        /// <summary>
        /// 饿了么订单推送
        /// </summary>
        /// <param name="inputStream"></param>
        /// <returns></returns>
        [System.ServiceModel.OperationContract]
        [System.ServiceModel.Web.WebInvoke(Method = "*", UriTemplate = "/ElemOrderPushCallback")]
        public Stream ElemOrderPushCallback(Stream inputStream)
        {
            string request = string.Empty;
            WebResponseModel webResponseModel = new WebResponseModel();
            using (StreamReader reader = new StreamReader(inputStream, Encoding.UTF8))
            {
                request = reader.ReadToEnd();
            }
            LogHelper.Info("接收订单请求信息：" + request, "ELM");

            // ELM pushes go to their own ElmDataBaseQueueTask, with
            // _elemOrderService.ElemOrderPushCallback as the action; the body was logged under
            // "ELM" just above.
            ElmDataBaseQueueTask.Current.AddQueue(new QueueInvokeItem()
            {
                Args = request,
                Action = new Action<string, IDatabaseHelper>(_elemOrderService.ElemOrderPushCallback)
            });
            webResponseModel.Sucess = true;
            return new MemoryStream(Encoding.UTF8.GetBytes(EVMETOR.DeliveryService.Expand.ExpandJson.ToJson(webResponseModel)));
        }


        /// <summary>
        /// 饿了么取消订单
        /// </summary>
        /// <param name="inputStream"></param>
        /// <returns></returns>
        [System.ServiceModel.OperationContract]
        [System.ServiceModel.Web.WebInvoke(Method = "*", UriTemplate = "/ElemOrderCancelCallback")]
        public Stream ElemOrderCancelCallback(Stream inputStream)
        {
            WebResponseModel webResponseModel = new WebResponseModel();
            // effectCount starts at 0, so an empty body skips all database work yet still falls
            // through to the success branch and reports Sucess true.
            int effectCount = 0;
            try
            {
                string request = string.Empty;
                using (StreamReader reader = new StreamReader(inputStream, Encoding.UTF8))
                {
                    request = reader.ReadToEnd();
                }
                LogHelper.Info("饿了么取消请求信息：" + request, "ELM");
                if (!string.IsNullOrEmpty(request))
                {
                    // The body is parsed as JSON directly, without the URL-decoding the MT cancel
                    // applies, and no refund-status check precedes the update as it does for MT.
                    var elemCancelOrderModel = ExpandJson.ToObject<ElemCancelOrder>(request);
                    //解析请求体
                    string strSqlCmd = @"UPDATE cyhq_u_tmp_orderdish_qu SET ch_state = '4',ch_print = 'O',back_reason = @reason,isCancel = 'Y',isUserCancel='1' WHERE exists(select 1 From cyhq_u_tmp_orderdish_qu a where a.int_flowID=cyhq_u_tmp_orderdish_qu.int_flowID and a.orderno = @orderId and left(a.ch_billno, 2) = 'EL' and ch_state not in('5','6','7'))";
                    if (AppSetting.DbType != "1" && AppSetting.DbType != null)
                    {
                        strSqlCmd = strSqlCmd.Replace("cyhq_u_tmp_orderdish_qu", "selrofen_u_tmp_orderdish_qu");
                    }
                    // Rows are matched by the "EL" bill prefix; back_reason receives the request's
                    // state value through Convert.ToString, which gives an empty string when state
                    // is null.
                    effectCount = _dataHelper.ExecuteNonQuery(strSqlCmd, CommandType.Text, new DbParameter[] {
                        new SqlParameter("@orderId", elemCancelOrderModel.orderId ?? string.Empty),
                        new SqlParameter("@reason", Convert.ToString((object)elemCancelOrderModel.state)) });
                    //修改订单状态
                    ElmSaveOrderSettlement(null, elemCancelOrderModel.orderId, 9);
                    // The same product-marker rule as the MT cancel decides whether the online
                    // cancel record is written: it is skipped only when ProductName contains the
                    // marker and DbType is "1".
                    if (!AppSetting.ProductName.Contains("星食客"))
                    {
                        ElmSaveOnlineCancelOrder(elemCancelOrderModel);
                    }
                    if (AppSetting.ProductName.Contains("星食客") && !AppSetting.DbType.Equals("1"))
                    {
                        ElmSaveOnlineCancelOrder(elemCancelOrderModel);
                    }
                }
                // A count of 0 is success here too; only a negative count from the helper is
                // reported with a failure message.
                if (effectCount >= 0)
                {
                    webResponseModel.Sucess = true;
                }
                else
                {
                    webResponseModel.Sucess = false;
                    webResponseModel.Message = "数据库操作失败";
                }

                LogHelper.Info("返回结果：" + EVMETOR.DeliveryService.Expand.ExpandJson.ToJson(webResponseModel), "ELM");
                return new MemoryStream(Encoding.UTF8.GetBytes(EVMETOR.DeliveryService.Expand.ExpandJson.ToJson(webResponseModel)));
            }
            catch (Exception ex)
            {
                // Exceptions are logged under "ELM" and answered with Sucess false and the
                // exception and inner-exception texts joined by "--".
                LogHelper.Error(ex, "ELM");
                webResponseModel.Sucess = false;
                webResponseModel.Message = ex.Message + "--" + (ex.InnerException != null ? ex.InnerException.Message : string.Empty);
                return new MemoryStream(Encoding.UTF8.GetBytes(EVMETOR.DeliveryService.Expand.ExpandJson.ToJson(webResponseModel)));
            }
        }


        /// <summary>
        ///饿了么申请退款
        /// </summary>
        /// <param name="inputStream"></param>
        /// <returns></returns>
        [System.ServiceModel.OperationContract]
        [System.ServiceModel.Web.WebInvoke(Method = "*", UriTemplate = "/ElemReturnOrderPushCallback")]
        public Stream ElemReturnOrderPushCallback(Stream inputStream)
        {
            WebResponseModel webResponseModel = new WebResponseModel();
            string request = string.Empty;
            using (StreamReader reader = new StreamReader(inputStream, Encoding.UTF8))
            {
                request = reader.ReadToEnd();
            }

            //申请/申请成功/不同意/失败
            ElmRefundDataBaseQueueTask.Current.AddQueue(new QueueInvokeItem()
            {
                Args = request,
                Action = new Action<string, IDatabaseHelper>(_elemOrderService.ElemReturnOrderPushCallback)
            });
            // Sucess is true as soon as the body has been placed on ElmRefundDataBaseQueueTask;
            // the body is neither logged nor checked in this handler.
            webResponseModel.Sucess = true;
            return new MemoryStream(Encoding.UTF8.GetBytes(EVMETOR.DeliveryService.Expand.ExpandJson.ToJson(webResponseModel)));
        }

        /// <summary>
        /// 饿了吗部分退款回调
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Stream ElemOrderPartRefundCallback(string request)
        {
            // This method takes the body as a string and carries no OperationContract attribute,
            // so it is not exposed as a service operation; all of its work runs inline through the
            // stored procedure pr_elmorder_partRefund.
            WebResponseModel webResponseModel = new WebResponseModel();
            string result = string.Empty;
            try
            {
                LogHelper.Info("部分退款请求信息：" + request, "ELM");
                // A null model skips the procedure call entirely but still answers Sucess true.
                ElemRefundOrder elmRefundOrderModel = ExpandJson.ToObject<ElemRefundOrder>(request);
                if (elmRefundOrderModel != null)
                {
                    //退款菜品
                    string itemDetail = string.Empty;
                    // decCH stays 0 and is passed to the procedure unchanged as @decCH.
                    decimal decCH = 0;
                    string refundStatus = "1";
                    // Each goods item becomes "vfoodId,price,quantity,,,name|", with two empty
                    // fields before the name, after any text from the first '[' onward is cut from
                    // the name. For example id 11, price 8.5, quantity 2 and name "Rice[L]" give
                    // "11,8.5,2,,,Rice|". A null goodsList throws into the catch.
                    elmRefundOrderModel.goodsList.ForEach(dish =>
                    {
                        if (dish.name.Contains("["))
                        {
                            dish.name = dish.name.Substring(0, dish.name.IndexOf('['));
                        }
                        itemDetail += dish.vfoodId + "," + dish.price.ToString() + "," + dish.quantity.ToString() + ",," + "," + dish.name + "|";
                    });
                    // TrimEnd drops the final '|', so items are separated rather than terminated
                    // by '|'; with no goods itemDetail stays empty.
                    itemDetail = itemDetail.TrimEnd("|".ToArray());
                    // refundStatus is matched case-insensitively: "applied" maps to "1",
                    // "successful" to "3", "rejected" to "5" and "failed" to "6"; any other value
                    // keeps the default "1", and a null value throws on ToLower.
                    switch (elmRefundOrderModel.refundStatus.ToLower())
                    {
                        case "applied":
                            refundStatus = "1";
                            break;
                        case "successful":
                            refundStatus = "3";
                            break;
                        case "rejected":
                            refundStatus = "5";
                            break;
                        case "failed":
                            refundStatus = "6";
                            break;
                        default:
                            break;
                    }
                    // @orderTime is the server's local time formatted as text, not a value from
                    // the request, and @productName collapses any name containing the product
                    // marker to the marker alone.
                    DataTable partRefund = _dataHelper.ExecuteQueryAsDataTable("pr_elmorder_partRefund ", CommandType.StoredProcedure, new SqlParameter("@restaurantid", elmRefundOrderModel.shopId),
                                                                                                                                        new SqlParameter("@orderno", elmRefundOrderModel.orderId),
                                                                                                                                        new SqlParameter("@totalmoney", elmRefundOrderModel.totalPrice),
                                                                                                                                        new SqlParameter("@memo", elmRefundOrderModel.reason),
                                                                                                                                        new SqlParameter("@orderTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")),
                                                                                                                                        new SqlParameter("@itemDetail", itemDetail),
                                                                                                                                         new SqlParameter("@productName", AppSetting.ProductName.Contains("星食客") ? "星食客" : AppSetting.ProductName),
                                                                                                                                        new SqlParameter("@decCH", decCH),
                                                                                                                                        new SqlParameter("@refundStatus", refundStatus));
                    // The table the procedure returns is only logged as JSON; it does not affect
                    // the reply.
                    LogHelper.Info(string.Format("门店：{0},订单ID：{1}执行存储过程结果:{2}", elmRefundOrderModel.shopId, elmRefundOrderModel.orderId, Newtonsoft.Json.JsonConvert.SerializeObject(partRefund)), "ELM");
                }
                // Sucess true is reported regardless of what the procedure returned, as long as
                // nothing threw.
                webResponseModel.Sucess = true;
                result = AppSetting.ObjectToJsonString(webResponseModel);
                LogHelper.Info("返回结果：" + result, "ELM");
                return new MemoryStream(Encoding.UTF8.GetBytes(result));
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex, "ELM");
                webResponseModel.Sucess = false;
                webResponseModel.Message = ex.Message + "--" + (ex.InnerException != null ? ex.InnerException.Message : string.Empty);
                result = AppSetting.ObjectToJsonString(webResponseModel);
                return new MemoryStream(Encoding.UTF8.GetBytes(result));
            }
        }


        /// <summary>
        /// 饿了么订单状态变更信息传输
        /// </summary>
        /// <param name="inputStream"></param>
        /// <returns></returns>
        [System.ServiceModel.OperationContract()]
        [System.ServiceModel.Web.WebInvoke(Method = "*", UriTemplate = "/ElmOrderStatusChange")]
        public Stream ElmOrderStatusChange(Stream inputStream)
        {
            WebResponseModel webResponseModel = new WebResponseModel();
            try
            {
                string request = string.Empty;
                using (StreamReader reader = new StreamReader(inputStream, Encoding.UTF8))
                {
                    request = reader.ReadToEnd();
                }
                var orderStateRequest = ExpandJson.ToObject<OrderStateRequest>(request);
                Dictionary<string, DbParameter[]> dicComd = new Dictionary<string, DbParameter[]>();
                string cmdSql = string.Empty;

                // State "12" sets isConfirm 'Y', ch_state '9' and int_tsCount 0 on rows sharing an
                // int_flowID with an EL-prefixed row of this order.
                if (orderStateRequest.State.Equals("12"))
                {
                    cmdSql = @"update dbo.cyhq_u_tmp_orderdish_qu set isConfirm = 'Y',ch_state='9',int_tsCount= 0 
                                              WHERE exists(select 1 From cyhq_u_tmp_orderdish_qu a where a.int_flowID=cyhq_u_tmp_orderdish_qu.int_flowID and a.orderno = @orderId and left(a.ch_billno, 2) = 'EL')";
                }
                // Numeric states 51 through 56 inclusive set isReceived 'Y', so "53" qualifies and
                // "57" does not. State is converted with Convert.ToInt32 even after matching "12",
                // so a non-numeric state throws and is answered with Sucess false.
                if (Convert.ToInt32(orderStateRequest.State) >= 51 && Convert.ToInt32(orderStateRequest.State) <= 56)
                {
                    cmdSql = @"update dbo.cyhq_u_tmp_orderdish_qu set isReceived = 'Y' WHERE exists(select 1 From cyhq_u_tmp_orderdish_qu a where a.int_flowID=cyhq_u_tmp_orderdish_qu.int_flowID and a.orderno = @orderId and left(a.ch_billno, 2) = 'EL')";
                }

                // The status log is written under BusinessType 'ELM'; ElmSaveOnlineCancelOrder
                // later checks it for Status 12.
                string comdSql = string.Format(@"if not exists(select 1 from TakeOutOrder_log where OrderId=@orderId and BusinessType='ELM' and Status=@status)
                         begin insert into TakeOutOrder_log(OrderId,BusinessType,Status,Remark)values(@orderId,'{0}',@status,'{1}') end", "ELM", "订单状态变更");


                if (AppSetting.DbType != "1" && AppSetting.DbType != null)
                {
                    cmdSql = cmdSql.Replace("cyhq_u_tmp_orderdish_qu", "selrofen_u_tmp_orderdish_qu");
                }

                // Same dictionary rule as the MT status handler: the two SQL texts are the keys
                // and must differ.
                dicComd.Add(string.Format(cmdSql), new DbParameter[] { new SqlParameter("@orderId", orderStateRequest.OrderId ?? string.Empty) });
                dicComd.Add(string.Format(comdSql), new DbParameter[] { new SqlParameter("@orderId", orderStateRequest.OrderId ?? string.Empty), new SqlParameter("@status", orderStateRequest.State) });

                // Both commands are passed together in one helper call with 60 as its timeout
                // argument.
                _dataHelper.ExecuteNonQuery(dicComd, 60);

                webResponseModel.Sucess = true;
            }
            catch (Exception ex)
            {
                webResponseModel.Sucess = false;
                webResponseModel.Message = "客户端异常：" + ex.Message;
            }
            return new MemoryStream(Encoding.UTF8.GetBytes(EVMETOR.DeliveryService.Expand.ExpandJson.ToJson(webResponseModel)));
        }
        #endregion


        #region 百度
        /// <summary>
        /// 百度订单推送
        /// </summary>
        /// <param name="inputStream"></param>
        /// <returns></returns>
        [System.ServiceModel.OperationContract]
        [System.ServiceModel.Web.WebInvoke(Method = "*", UriTemplate = "/BDOrderPushCallback")]
        public Stream BDOrderPushCallback(Stream inputStream)
        {
            WebResponseModel webResponseModel = new WebResponseModel();
            string request = string.Empty;
            using (StreamReader reader = new StreamReader(inputStream, Encoding.UTF8))
            {
                request = reader.ReadToEnd();
            }

            LogHelper.Info("请求信息：" + request, "BD");
            try
            {
                // An empty body is rejected by throwing, so unlike the MT and CD cancels it is
                // answered with Sucess false.
                if (string.IsNullOrEmpty(request))
                {
                    throw new Exception("请求参数为空！");
                }
                // The body is URL-decoded, then deserialized with DateTimeZoneHandling.Utc so
                // dates in BD_PushOrder are held as UTC.
                request = HttpUtility.UrlDecode(request);
                BD_PushOrder model = Newtonsoft.Json.JsonConvert.DeserializeObject<BD_PushOrder>(request, new Newtonsoft.Json.JsonSerializerSettings { DateTimeZoneHandling = Newtonsoft.Json.DateTimeZoneHandling.Utc });
                //解析请求体
                if (model == null)
                {
                    throw new Exception("json字符串解析失败");
                }
                if (model != null)
                {
                    // CheckOrderExits with "B" matches any stored row for this order number whose
                    // ch_paymode starts with B; when one exists the push is acknowledged without
                    // fetching or creating anything, so a repeated push does not create the order
                    // twice.
                    if (!CheckOrderExits(model.order.order_id, "B"))
                    {

                        // The push carries only the order id; the full order is fetched with
                        // QueryOrderDetail and handed to CreateData, whose string result then
                        // becomes the onlineBrandNo argument of the auto-accept call.
                        // ZiDongReciveOrder rethrows its errors, so a failure there yields Sucess
                        // false after CreateData has already run.
                        string strOrderDetail = _bdOrderService.QueryOrderDetail(model.order.order_id);
                        string strResult = _bdOrderService.CreateData(strOrderDetail);
                        //自动接单
                        ZiDongReciveOrder(model.order.order_id, strResult.ToString(), "BD", _bdOrderService.source);
                    }
                }
                else
                {
                    throw new Exception("获取订单号失败！");
                }
                webResponseModel.Sucess = true;
                LogHelper.Info("返回结果：" + EVMETOR.DeliveryService.Expand.ExpandJson.ToJson(webResponseModel), "BD");

                return new MemoryStream(Encoding.UTF8.GetBytes(EVMETOR.DeliveryService.Expand.ExpandJson.ToJson(webResponseModel)));
            }
            catch (Exception ex)
            {
                // Exceptions, the empty-body and parse failures thrown above included, are
                // answered with Sucess false and logged under "BD".
                webResponseModel.Sucess = false;
                webResponseModel.Message = ex.Message + "--" + (ex.InnerException != null ? ex.InnerException.Message : string.Empty);
                LogHelper.Error(ex, "BD");
                return new MemoryStream(Encoding.UTF8.GetBytes(EVMETOR.DeliveryService.Expand.ExpandJson.ToJson(webResponseModel)));
            }

        }

        /// <summary>
        /// 百度订单状态推送
        /// </summary>
        /// <param name="inputStream"></param>
        /// <returns></returns>
        [System.ServiceModel.OperationContract()]
        [System.ServiceModel.Web.WebInvoke(Method = "*", UriTemplate = "/BaiduOrderPushCallbackOld")]
        public Stream BdOrderStatusChange(Stream inputStream)
        {
            // This method is served at the "/BaiduOrderPushCallbackOld" URI template; the method
            // of that name below carries no OperationContract and is not routed.
            WebResponseModel webResponseModel = new WebResponseModel();
            try
            {
                string request = string.Empty;
                using (StreamReader reader = new StreamReader(inputStream, Encoding.UTF8))
                {
                    request = reader.ReadToEnd();
                }
                var orderStateRequest = ExpandJson.ToObject<OrderStateRequest>(request);
                Dictionary<string, DbParameter[]> dicComd = new Dictionary<string, DbParameter[]>();
                string cmdSql = string.Empty;

                // Only State "4" builds an update: it sets isCancel 'Y', isUserCancel '1',
                // ch_state '4' and int_tsCount 0 on BD-prefixed rows whose ch_state is not '5',
                // '6' or '7'.
                if (orderStateRequest.State.Equals("4"))
                {
                    cmdSql = @"update dbo.cyhq_u_tmp_orderdish_qu set isCancel = 'Y',ch_state='4',int_tsCount= 0,isUserCancel='1'  WHERE exists(select 1 From cyhq_u_tmp_orderdish_qu a where a.int_flowID=cyhq_u_tmp_orderdish_qu.int_flowID and a.orderno = @orderId and left(a.ch_billno, 2) = 'BD' and ch_state not in('5','6','7'))";
                    // The BD settlement copy is called here, before the dictionary of commands is
                    // executed, so it runs even if the update later fails.
                    _bdOrderService.BdSaveOrderSettlement(null, orderStateRequest.OrderId, 9);
                }

                // The log insert is guarded per (OrderId, 'BD', Status), so a repeated status push
                // adds no duplicate row.
                string comdSql = string.Format(@"if not exists(select 1 from TakeOutOrder_log where OrderId=@orderId and BusinessType='BD' and Status=@status)
                         begin  insert into TakeOutOrder_log(OrderId,BusinessType,Status,Remark)values(@orderId,'{0}',@status,'{1}') end", "BD", "订单状态变更");

                if (AppSetting.DbType != "1" && AppSetting.DbType != null)
                {
                    cmdSql = cmdSql.Replace("cyhq_u_tmp_orderdish_qu", "selrofen_u_tmp_orderdish_qu");
                }

                // A null OrderId is sent as an empty string, which matches no order rows.
                dicComd.Add(string.Format(cmdSql), new DbParameter[] { new SqlParameter("@orderId", orderStateRequest.OrderId ?? string.Empty) });
                dicComd.Add(string.Format(comdSql), new DbParameter[] { new SqlParameter("@orderId", orderStateRequest.OrderId ?? string.Empty), new SqlParameter("@status", orderStateRequest.State) });

                // Both commands run in one helper call with 60 as its timeout argument.
                _dataHelper.ExecuteNonQuery(dicComd, 60);

                webResponseModel.Sucess = true;
            }
            catch (Exception ex)
            {
                webResponseModel.Sucess = false;
                webResponseModel.Message = "客户端异常：" + ex.Message;
            }
            return new MemoryStream(Encoding.UTF8.GetBytes(EVMETOR.DeliveryService.Expand.ExpandJson.ToJson(webResponseModel)));
        }

        /// <summary>
        /// Handles the older form-encoded BD callback carrying a cmd field: "order.create" creates
        /// and auto-accepts a new order, and "order.status.push" applies the cancel update and
        /// writes the status log. Its reply comes from _bdOrderService.ReturnResult rather than
        /// from a WebResponseModel.
        /// </summary>
        public Stream BaiduOrderPushCallbackOld(Stream inputStream)
        {
            try
            {
                WebResponseModel webResponseModel = new WebResponseModel();
                string request = string.Empty;
                using (StreamReader reader = new StreamReader(inputStream, Encoding.UTF8))
                {
                    request = reader.ReadToEnd();
                }
                LogHelper.Info("请求信息：" + request, "BD");
                // The body is split on '&' and each piece on '=', with no URL-decoding. The loop
                // stops before the last piece, so "a=1&b=2&c=3" yields only a and b; a piece
                // without '=' throws IndexOutOfRangeException, a repeated key throws from
                // Dictionary.Add, and a value keeps only its text between the first and second
                // '='.
                var array = request.Split("&".ToArray());
                Dictionary<string, string> valueList = new Dictionary<string, string>();
                for (int i = 0; i < array.Length - 1; i++)
                {
                    var tmp = array[i].Split('=');
                    valueList.Add(tmp[0], tmp[1]);
                }
                // The pairs are turned into a JSON object so ExpandJson can bind them to
                // BD_CommonModel, and the body field is then parsed a second time as BDPushOrder.
                request = ExpandJson.ToJson(valueList);
                var baidu = ExpandJson.ToObject<BD_CommonModel>(request);
                var bdOrder = ExpandJson.ToObject<BDPushOrder>(baidu.body.ToString());
                var orderNum = bdOrder.order_id;//订单号
                // An empty order_id skips both commands, but the method still returns
                // ReturnResult.
                if (!string.IsNullOrEmpty(orderNum))
                {
                    //新订单推送
                    if (baidu.cmd == "order.create")
                    {
                        // The same existence check as BDOrderPushCallback keeps a repeated create
                        // from building the order twice.
                        if (!CheckOrderExits(orderNum, "B"))
                        {
                            string strOrderDetail = _bdOrderService.QueryOrderDetail(orderNum);
                            string strResult = _bdOrderService.CreateData(strOrderDetail);
                            //自动接单
                            ZiDongReciveOrder(orderNum, strResult.ToString(), "BD", _bdOrderService.source);
                        }
                    }
                    if (baidu.cmd == "order.status.push")
                    {
                        Dictionary<string, DbParameter[]> dicComd = new Dictionary<string, DbParameter[]>();
                        string cmdSql = string.Empty;
                        // For status "4" this variant updates BD-prefixed rows without the
                        // ch_state 5, 6, 7 exclusion used by BdOrderStatusChange.
                        if (bdOrder.status.Equals("4"))
                        {
                            cmdSql = @"update dbo.cyhq_u_tmp_orderdish_qu set isCancel = 'Y',ch_state='4',int_tsCount= 0,isUserCancel='1'  WHERE exists(select 1 From cyhq_u_tmp_orderdish_qu a where a.int_flowID=cyhq_u_tmp_orderdish_qu.int_flowID and a.orderno = @orderId and left(a.ch_billno, 2) = 'BD')";
                            // As in BdOrderStatusChange, the settlement copy runs before the
                            // update and log commands are executed.
                            _bdOrderService.BdSaveOrderSettlement(null, orderNum, 9);
                        }

                        string comdSql = string.Format(@"if not exists(select 1 from TakeOutOrder_log where OrderId=@orderId and BusinessType='BD' and Status=@status)
                         begin  insert into TakeOutOrder_log(OrderId,BusinessType,Status,Remark)values(@orderId,'{0}',@status,'{1}') end", "BD", "订单状态变更");
                        if (AppSetting.DbType != "1" && AppSetting.DbType != null)
                        {
                            cmdSql = cmdSql.Replace("cyhq_u_tmp_orderdish_qu", "selrofen_u_tmp_orderdish_qu");
                        }
                        dicComd.Add(string.Format(cmdSql), new DbParameter[] { new SqlParameter("@orderId", orderNum) });
                        // @status is the order status converted with Convert.ToString, so the log
                        // row keeps the status as text.
                        dicComd.Add(string.Format(comdSql), new DbParameter[] { new SqlParameter("@orderId", orderNum), new SqlParameter("@status", Convert.ToString((object)bdOrder.status)) });
                        _dataHelper.ExecuteNonQuery(dicComd, 60);
                    }
                }

                LogHelper.Info("返回结果：" + EVMETOR.DeliveryService.Expand.ExpandJson.ToJson(webResponseModel), "BD");
            }
            catch (Exception)
            {
                // The catch rethrows unchanged, so any failure propagates out of the method
                // instead of producing a reply.
                throw;
            }
            // Reached only when no exception occurred; webResponseModel is logged above but never
            // filled in or returned.
            return _bdOrderService.ReturnResult();
        }

        #endregion

        #region 餐道

        /// <summary>
        /// CD订单推送
        /// </summary>
        /// <param name="inputStream"></param>
        /// <returns></returns>
        [System.ServiceModel.OperationContract]
        [System.ServiceModel.Web.WebInvoke(Method = "*", UriTemplate = "/CDOrderPushCallback")]
        public Stream CDOrderPushCallback(Stream inputStream)
        {
            WebResponseModel webResponseModel = new WebResponseModel();
            string request = string.Empty;
            using (StreamReader reader = new StreamReader(inputStream, Encoding.UTF8))
            {
                request = reader.ReadToEnd();
            }
            LogHelper.Info("接收订单请求信息：" + request, "MT");
            // CD pushes share the MT order queue, with _meituanService.CDOrderPushCallback as the
            // action, and are logged under the "MT" category.
            MTDataBaseQueueTask.Current.AddQueue(new QueueInvokeItem()
            {
                Args = request,
                Action = new Action<string, IDatabaseHelper>(_meituanService.CDOrderPushCallback)
            });
            webResponseModel.Sucess = true;

            return new MemoryStream(Encoding.UTF8.GetBytes(EVMETOR.DeliveryService.Expand.ExpandJson.ToJson(webResponseModel)));
        }


        /// <summary>
        /// CD订单取消回调
        /// </summary>
        /// <param name="inputStream"></param>
        /// <returns></returns>
        [System.ServiceModel.OperationContract]
        [System.ServiceModel.Web.WebInvoke(Method = "*", UriTemplate = "/CDOrderCancelCallback")]
        public Stream CDOrderCancelCallback(Stream inputStream)
        {
            string request = string.Empty;
            string result = string.Empty;
            WebResponseModel webResponseModel = new WebResponseModel();
            using (StreamReader reader = new StreamReader(inputStream, Encoding.UTF8))
            {
                request = reader.ReadToEnd();
            }
            // An empty body is acknowledged with Sucess true and changes nothing.
            if (string.IsNullOrEmpty(request))
            {
                webResponseModel.Sucess = true;
                result = AppSetting.ObjectToJsonString(webResponseModel);
                return new MemoryStream(Encoding.UTF8.GetBytes(result));
            }
            LogHelper.Info("请求信息：" + request, "MT");
            try
            {
                //解析请求体
                var mtCancelOrderModel = Newtonsoft.Json.JsonConvert.DeserializeObject<CanDaoPushData<CanDaoOrderDataModel>>(request);
                // The body is parsed directly as CanDaoPushData<CanDaoOrderDataModel>, without
                // URL-decoding; a null result is acknowledged with Sucess true.
                if (mtCancelOrderModel == null)
                {
                    webResponseModel.Sucess = true;
                    result = AppSetting.ObjectToJsonString(webResponseModel);
                    return new MemoryStream(Encoding.UTF8.GetBytes(result));
                }

                // This inner try looks for pending refund rows with RefundStatus 1; any error
                // inside it is only logged under "MT", and processing falls through to the checks
                // below.
                try
                {
                    DataTable dtRefundInfo = _dataHelper.ExecuteQueryAsDataTable(@"select count(1) as ApplyCount,isnull(BusinessType,'') as BusinessType,isnull(ch_branchNo,'') as BranchNo  From waimai_order_refund where OrderId=@orderId and RefundStatus=1   group by BusinessType,ch_branchNo", CommandType.Text, new DbParameter[] { new SqlParameter("@orderId", mtCancelOrderModel.data.orderId.ToString()) });
                    // Only the first group of the grouped count is read, so with rows under
                    // several business types or branches just one of them drives the automatic
                    // agreement.
                    if (dtRefundInfo != null && dtRefundInfo.Rows.Count > 0 && Convert.ToInt32(dtRefundInfo.Rows[0]["ApplyCount"]) > 0)
                    {
                        string bunessType = dtRefundInfo.Rows[0]["BusinessType"].ToString();
                        string branchno = dtRefundInfo.Rows[0]["BranchNo"].ToString();

                        //自动同意退单
                        _meituanService.CDCancelOrderZiDonAgree(mtCancelOrderModel.data.orderId.ToString(), branchno, bunessType, _dataHelper);

                        // After the refund is agreed, the cancel itself is answered with Sucess
                        // false and no order rows are touched.
                        webResponseModel.Sucess = false;
                        result = AppSetting.ObjectToJsonString(webResponseModel);
                        return new MemoryStream(Encoding.UTF8.GetBytes(result));
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.Error(ex, "MT");
                }


                //判断线上是否已同意退款
                object ObjIsAgree = _dataHelper.ExecuteQueryAsSingle(@"select count(1) From waimai_order_refund where OrderId=@orderId and RefundStatus=3", CommandType.Text, new DbParameter[] { new SqlParameter("@orderId", mtCancelOrderModel.data.orderId.ToString()) });
                // A refund row with RefundStatus 3 also stops the cancel with Sucess false, as in
                // the MT cancel.
                if (ObjIsAgree != null && Convert.ToInt32(ObjIsAgree) > 0)
                {
                    webResponseModel.Sucess = false;
                    result = AppSetting.ObjectToJsonString(webResponseModel);
                    return new MemoryStream(Encoding.UTF8.GetBytes(result));
                }

                //解析请求体
                if (mtCancelOrderModel == null)
                {
                    throw new Exception("json字符串解析失败");
                }
                // The bill prefix defaults to "MT"; for any other type from GetCdBunessType the
                // last character is dropped, so a type of "ELM" would give "EL", matching the
                // two-character left(ch_billno, 2) comparison. An empty type makes Substring throw
                // into the outer catch.
                string onLineParentCode = "MT";
                string bunessType1 = _meituanService.GetCdBunessType(mtCancelOrderModel.data.orderId.ToString());

                if (bunessType1 != "MT")
                {
                    onLineParentCode = bunessType1.Substring(0, bunessType1.Length - 1);
                }

                //修改订单状态
                string strSqlCmd = @"UPDATE cyhq_u_tmp_orderdish_qu SET ch_state = '4',ch_print = 'O',back_reason = @reason,isCancel = 'Y'
                                             ,isUserCancel='1'
                                             WHERE exists(select 1 From cyhq_u_tmp_orderdish_qu a where a.int_flowID=cyhq_u_tmp_orderdish_qu.int_flowID and a.orderno = @orderId and left(a.ch_billno, 2) = @billType and ch_state not in('5','6','7'))";
                if (AppSetting.DbType != "1" && AppSetting.DbType != null)
                {
                    strSqlCmd = strSqlCmd.Replace("cyhq_u_tmp_orderdish_qu", "selrofen_u_tmp_orderdish_qu");
                }
                // Unlike the MT cancel, back_reason is the fixed text passed as @reason, and the
                // bill prefix arrives as @billType instead of being written into the SQL.
                int effectCount = _dataHelper.ExecuteNonQuery(strSqlCmd, CommandType.Text, new DbParameter[] {
                    new SqlParameter("@orderId", mtCancelOrderModel.data.orderId.ToString()),
                    new SqlParameter("@reason", "线上取消"),
                    new SqlParameter("@billType", onLineParentCode ?? string.Empty) });
                // The shortened prefix is passed as the business type, but the state-9 branch of
                // CDSaveOrderSettlement uses only the order id.
                CDSaveOrderSettlement(null, mtCancelOrderModel.data.orderId.ToString(), 9, onLineParentCode);

                //写入线上撤单数据
                if (!AppSetting.ProductName.Contains("星食客"))
                {
                    // The online cancel record takes the full type from GetCdBunessType, not the
                    // shortened prefix; the product-marker rule is the same as for MT.
                    CDSaveOnlineCancelOrder(mtCancelOrderModel.data, bunessType1);
                }
                if (AppSetting.ProductName.Contains("星食客") && !AppSetting.DbType.Equals("1"))
                {
                    CDSaveOnlineCancelOrder(mtCancelOrderModel.data, bunessType1);
                }
                // As with MT, a count of 0 is still reported as success.
                if (effectCount >= 0)
                {
                    webResponseModel.Sucess = true;
                }
                else
                {
                    webResponseModel.Sucess = false;
                    webResponseModel.Message = "数据库执行异常";
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged under "MT", the category shared by every CD handler, and
                // answered with Sucess false.
                LogHelper.Error(ex, "MT");
                webResponseModel.Sucess = false;
                webResponseModel.Message = ex.Message + "--" + (ex.InnerException != null ? ex.InnerException.Message : string.Empty);
                result = AppSetting.ObjectToJsonString(webResponseModel);
                return new MemoryStream(Encoding.UTF8.GetBytes(result));
            }
            result = AppSetting.ObjectToJsonString(webResponseModel);
            LogHelper.Info("返回结果：" + result, "MT");
            return new MemoryStream(Encoding.UTF8.GetBytes(result));
        }

        /// <summary>
        /// CD订单申请退款
        /// </summary>
        /// <param name="inputStream"></param>
        /// <returns></returns>
        [System.ServiceModel.OperationContract]
        [System.ServiceModel.Web.WebInvoke(Method = "*", UriTemplate = "/CDOrderRefundCallback")]
        public Stream CDOrderRefundCallback(Stream inputStream)
        {
            WebResponseModel webResponseModel = new WebResponseModel();
            string request = string.Empty;
            using (StreamReader reader = new StreamReader(inputStream, Encoding.UTF8))
            {
                request = reader.ReadToEnd();
            }
            // CD refund requests use the MT refund queue with
            // _meituanService.CDOrderRefundCallback; the body is not logged here.
            MTRefundDataBaseQueueTask.Current.AddQueue(new QueueInvokeItem()
            {
                Args = request,
                Action = new Action<string, IDatabaseHelper>(_meituanService.CDOrderRefundCallback)
            });
            webResponseModel.Sucess = true;
            return new MemoryStream(Encoding.UTF8.GetBytes(EVMETOR.DeliveryService.Expand.ExpandJson.ToJson(webResponseModel)));
        }

        /// <summary>
        /// 餐道部分退款
        /// </summary>
        /// <param name="inputStream"></param>
        /// <returns></returns>
        [System.ServiceModel.OperationContract]
        [System.ServiceModel.Web.WebInvoke(Method = "*", UriTemplate = "/CDOrderPartRefundCallback")]
        public Stream CDOrderPartRefundCallback(Stream inputStream)
        {
            WebResponseModel webResponseModel = new WebResponseModel();
            string request = string.Empty;
            using (StreamReader reader = new StreamReader(inputStream, Encoding.UTF8))
            {
                request = reader.ReadToEnd();
            }
            LogHelper.Info("部分退款请求信息：" + request, "MT");
            // CD partial refunds also go to the MT refund queue and are logged under "MT".
            MTRefundDataBaseQueueTask.Current.AddQueue(new QueueInvokeItem()
            {
                Args = request,
                Action = new Action<string, IDatabaseHelper>(_meituanService.CDOrderPartRefundCallback)
            });
            webResponseModel.Sucess = true;
            return new MemoryStream(Encoding.UTF8.GetBytes(EVMETOR.DeliveryService.Expand.ExpandJson.ToJson(webResponseModel)));
        }


        /// <summary>
        /// CD订单状态推送
        /// </summary>
        /// <param name="inputStream"></param>
        /// <returns></returns>
        [System.ServiceModel.OperationContract()]
        [System.ServiceModel.Web.WebInvoke(Method = "*", UriTemplate = "/CDOrderStatusChange")]
        public Stream CDOrderStatusChange(Stream inputStream)
        {
            WebResponseModel webResponseModel = new WebResponseModel();
            try
            {
                string request = string.Empty;
                using (StreamReader reader = new StreamReader(inputStream, Encoding.UTF8))
                {
                    request = reader.ReadToEnd();
                }
                // The body is deserialized with Json.NET directly; State is compared with ==, so a
                // null State matches neither case instead of throwing, while a null OrderId throws
                // at ToString below.
                var orderStateRequest = Newtonsoft.Json.JsonConvert.DeserializeObject<OrderStateRequest>(request);
                Dictionary<string, DbParameter[]> dicComd = new Dictionary<string, DbParameter[]>();
                string cmdSql = string.Empty;

                // Neither CD update filters on ch_billno, so rows with any bill prefix and this
                // orderno are changed.
                if (orderStateRequest.State == "2")
                {
                    cmdSql = @"update dbo.cyhq_u_tmp_orderdish_qu set isConfirm = 'Y',ch_state='9',int_tsCount= 0 
                                              WHERE exists(select 1 From cyhq_u_tmp_orderdish_qu a where a.int_flowID=cyhq_u_tmp_orderdish_qu.int_flowID and a.orderno = @orderId)";
                }

                // State "5" sets only isReceived; any other state leaves cmdSql empty.
                if (orderStateRequest.State == "5")
                {
                    cmdSql = @"update dbo.cyhq_u_tmp_orderdish_qu set isReceived = 'Y' WHERE exists(select 1 From cyhq_u_tmp_orderdish_qu a where a.int_flowID=cyhq_u_tmp_orderdish_qu.int_flowID and a.orderno = @orderId )";
                }


                // The status log is written under BusinessType 'CD', with the same IF NOT EXISTS
                // guard as the other channels.
                string comdSql = string.Format(@"if not exists(select 1 from TakeOutOrder_log where OrderId=@orderId and BusinessType='CD' and Status=@status)
                         begin   insert into TakeOutOrder_log(OrderId,BusinessType,Status,Remark)values(@orderId,'{0}',@status,'{1}') end", "CD", "订单状态变更");

                if (AppSetting.DbType != "1" && AppSetting.DbType != null)
                {
                    cmdSql = cmdSql.Replace("cyhq_u_tmp_orderdish_qu", "selrofen_u_tmp_orderdish_qu");
                }

                dicComd.Add(string.Format(cmdSql), new DbParameter[] { new SqlParameter("@orderId", orderStateRequest.OrderId.ToString()) });
                // (object)State ?? string.Empty sends an empty string as @status when State is
                // null.
                dicComd.Add(string.Format(comdSql), new DbParameter[] { new SqlParameter("@orderId", orderStateRequest.OrderId.ToString()), new SqlParameter("@status", (object)orderStateRequest.State ?? string.Empty) });
                // Both commands go to the helper in one call with 60 as its timeout argument.
                _dataHelper.ExecuteNonQuery(dicComd, 60);

                webResponseModel.Sucess = true;
            }
            catch (Exception ex)
            {
                webResponseModel.Sucess = false;
                webResponseModel.Message = "客户端异常：" + ex.Message;
            }
            return new MemoryStream(Encoding.UTF8.GetBytes(EVMETOR.DeliveryService.Expand.ExpandJson.ToJson(webResponseModel)));
        }
        #endregion



    }
}
