/*
 * Takes ELM takeaway pushes, writes them to the local order, refund and settlement tables, and
 * sends signed order actions back to the ELM API. A new-order push is flattened into an
 * item-detail string and saved by pr_elmorder_input. If the order is not already stored,
 * auto-acceptance, state-8 settlement rows and an optional invoice record follow in that order.
 * Refund and cancel pushes go to one of three paths: full cancellation, the partial-refund
 * procedure, or status rows in waimai_order_refund. Every outbound call first gets a shop access
 * token, then posts a request signed with the configured client key. Table names switch from cyhq_
 * to selrofen_ when AppSetting.DbType is set and is not "1".
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using EVMETOR.Core;
using EVMETOR.Core.Data;
using EVMETOR.Core.Utils;
using System.Text;

using EVMETOR.DeliveryService.Expand;
using EVMETOR.DeliveryService.Models;
using EVMETOR.DeliveryService.Models.ELMModel;

namespace EVMETOR.DeliveryService.Services
{
    /// <summary>
    /// Each instance opens its own database helper from AppSetting.ConnectionString. Most methods
    /// log exceptions and swallow them, so callers get no error back; QueryElmOrder,
    /// ConfirmRefundOrder, RegectReturnOrder and ReceivedOrder have no try, so their exceptions
    /// reach the caller.
    /// </summary>
    public class ElmOrderService
    {
        /// <summary>
        /// The default helper for any method given a null helper. Many statements use it directly
        /// even when a helper is passed in, so those writes always go to
        /// AppSetting.ConnectionString.
        /// </summary>
        private IDatabaseHelper _dataHelper;
        /// <summary>
        /// Client key read once per instance from the ELM_2.0 section of the ini file, empty if
        /// missing. It goes into the metas block of every signed ELM_2.0 request built below.
        /// </summary>
        readonly string key = CommonFunction.GetIniFileValue("ELM_2.0", "Client_Key", "");
        /// <summary>
        /// Client secret read from the same ini section, empty if the entry is missing.
        /// </summary>
        readonly string secret = CommonFunction.GetIniFileValue("ELM_2.0", "Secret", "");
        #region 构造函数
        /// <summary>
        /// Only the helper is set here; key and secret are already set by their field initializers.
        /// </summary>
        public ElmOrderService()
        {
            this._dataHelper = new MsSqlHelper(AppSetting.ConnectionString);
        }

        #endregion




        #region 饿了么订单回调方法
        /// <summary>
        /// Handles a new-order push whose JSON body is in args. The steps run in a fixed order:
        /// parse, build the item and activity strings, skip duplicates, run the insert procedure,
        /// auto-accept, save settlement, then save the invoice. Settlement rows therefore exist
        /// only for orders that passed the duplicate check. Any exception ends the whole method and
        /// is only logged.
        /// </summary>
        public void ElemOrderPushCallback(string args, IDatabaseHelper dataHelper)
        {
            try
            {

                // The passed helper, or the fallback, is used only for the duplicate check,
                // auto-acceptance and settlement. The insert procedure and the invoice save always
                // use this._dataHelper.
                if (dataHelper == null) { dataHelper = this._dataHelper; }
                //记录请求信息
                LogHelper.Info("接收订单请求参数:" + args, "ELM");
                // A null or empty body is logged, and nothing is written.
                if (!string.IsNullOrEmpty(args))
                {
                    //返序列化
                    ElemOrder m_elemOrderModel = ExpandJson.ToObject<ElemOrder>(args);
                    // Each kept dish adds "id,price,quantity,spec,attributes,name|". For example,
                    // dish 101 at 12.5 × 2 with spec Large, attributes Hot and Mild, and name
                    // "Noodles[big]" gives "101,12.5,2,Large,Hot;Mild;,Noodles|".
                    string itemDetail = string.Empty;
                    // Summed from the activities below, but then replaced by activityTotal plus
                    // hongbao before it is used.
                    decimal m_activityAmout = 0;
                    string m_activeDesc = string.Empty;
                    // With no groups, itemDetail stays empty and the procedure still runs with an
                    // empty item list.
                    if (m_elemOrderModel.groups != null)
                    {
                        foreach (var item in m_elemOrderModel.groups)
                        {
                            // Each group is read as a JObject and its "items" array is parsed
                            // again. A group that is not an object, or has no items key, throws,
                            // and the whole push ends in the catch.
                            List<ElemGoodsItem> goodDetails = ExpandJson.ToObject<List<ElemGoodsItem>>((item as JObject)["items"].ToString());
                            if (goodDetails != null)
                            {
                                //循环取菜品信息
                                goodDetails.ForEach(dish =>
                                {
                                    #region 循环菜品信息组装数据

                                    // Lines with the gift id never reach itemDetail, so the
                                    // procedure gets no row for them.
                                    if (dish.id != -70000)//赠品暂时不处理
                                    {
                                        // Every attribute value is followed by ';', so the field
                                        // keeps a trailing semicolon, for example "Hot;Mild;".
                                        string attu = "";
                                        if (dish.attributes != null)
                                        {
                                            dish.attributes.ForEach(att =>
                                            {
                                                attu += att.value + ";";
                                            });
                                        }
                                        string sepec = "";
                                        if (dish.newSpecs != null)
                                        {
                                            // Only the last spec survives. For specs Small then
                                            // Large, sepec ends as "Large".
                                            dish.newSpecs.ForEach(sep =>
                                            {
                                                sepec = sep.value;
                                            });
                                        }

                                        // Cuts the name at its first '['. IndexOf must be above 0,
                                        // so a name that starts with '[' is kept whole, while
                                        // "Noodles[big]" becomes "Noodles".
                                        if (dish.name.IndexOf("[") > 0)
                                        {
                                            dish.name = dish.name.Substring(0, dish.name.IndexOf("["));
                                        }
                                        itemDetail += dish.id + "," + dish.price.ToString() + "," + dish.quantity.ToString() + "," + sepec + "," + attu + "," + dish.name + "|";
                                    }


                                    #endregion
                                });
                            }
                        }
                    }
                    // Removes the trailing '|' left by the last dish, so "a|b|" becomes "a|b".
                    itemDetail = itemDetail.TrimEnd("|".ToArray());

                    //组装活动信息
                    if (m_elemOrderModel.orderActivities != null)
                    {
                        // Each activity adds to the amount. Only named ones add "name:amount;" to
                        // the description, for example "Discount:5;".
                        foreach (var item in m_elemOrderModel.orderActivities)
                        {
                            m_activityAmout += item.amount;
                            if (!string.IsNullOrEmpty(item.name))
                            {
                                m_activeDesc += item.name + ":" + item.amount.ToString() + ";";
                            }
                        }
                    }
                    // The discount sent as @decYH is the order's activityTotal plus hongbao. For
                    // example, 5 + 2 gives 7, which is passed as -7. The description always ends
                    // with the hongbao text, even when hongbao is 0.
                    m_activityAmout = m_elemOrderModel.activityTotal + m_elemOrderModel.hongbao;
                    m_activeDesc = m_activeDesc + "红包优惠：" + m_elemOrderModel.hongbao.ToString();

                    // Looks for the order id with a paymode starting with "E". If it is found, the
                    // push is treated as a repeat and only logged. In the insert call: @phone is
                    // the first phone (empty list gives ""); @address is empty for
                    // orderBusinessType 1; @pay_type is "2" when paid online, else "1"; @orderType
                    // is 2 for booked orders, else orderBusinessType.
                    if (!CheckOrderExits(m_elemOrderModel.id, "E", dataHelper))
                    {
                        //执行存储过程保存订单信息
                        DataTable resultDataTable = this._dataHelper
                                .ExecuteQueryAsDataTable("pr_elmorder_input ", System.Data.CommandType.StoredProcedure
                                , new SqlParameter("@restaurantid", m_elemOrderModel.shopId)
                                , new SqlParameter("@orderno", m_elemOrderModel.id)
                                , new SqlParameter("@ch_memberno", "")
                                , new SqlParameter("@shipping_fee", m_elemOrderModel.deliverFee)
                                 , new SqlParameter("@totalmoney", m_elemOrderModel.totalPrice)
                                , new SqlParameter("@name", m_elemOrderModel.consignee)
                                , new SqlParameter("@phone", m_elemOrderModel.phoneList.Count > 0 ? m_elemOrderModel.phoneList.FirstOrDefault().ToString() : "")
                                , new SqlParameter("@address", m_elemOrderModel.orderBusinessType == 1 ? "" : m_elemOrderModel.deliveryPoiAddress)
                                , new SqlParameter("@memo", m_elemOrderModel.description)
                                , new SqlParameter("@orderTime", m_elemOrderModel.createdAt)
                                 , new SqlParameter("@diningtime", m_elemOrderModel.orderBusinessType == 1 ? m_elemOrderModel.pickUpTime : m_elemOrderModel.deliverTime == null ? "" : m_elemOrderModel.orderBusinessType == 0 ? m_elemOrderModel.deliverTime : m_elemOrderModel.pickUpTime)
                                , new SqlParameter("@pay_type", m_elemOrderModel.onlinePaid == true ? "2" : "1")
                                , new SqlParameter("@itemDetail", itemDetail)
                                , new SqlParameter("@decCH", m_elemOrderModel.packageFee)
                                , new SqlParameter("@decYH", -Math.Abs(m_activityAmout))
                                , new SqlParameter("@descript", m_activeDesc)
                                , new SqlParameter("@daySeq", m_elemOrderModel.daySn)
                                 , new SqlParameter("@orderType", m_elemOrderModel.book == true ? 2 : m_elemOrderModel.orderBusinessType));
                        // Runs after the order rows exist, because the acceptance procedure reads
                        // them by order number. The shop id is passed as the online brand number.
                        ZiDongReciveOrder(m_elemOrderModel.id, m_elemOrderModel.shopId.ToString(), "ELM", dataHelper);

                        // Same choice as @diningtime. Type 1 takes pickUpTime. Otherwise a null
                        // deliverTime gives "", type 0 takes deliverTime, and any other type takes
                        // pickUpTime. For example, type 0 with deliverTime "12:30" gives "12:30",
                        // while type 2 with the same value gives pickUpTime.
                        string deliverTime = m_elemOrderModel.orderBusinessType == 1 ? m_elemOrderModel.pickUpTime : m_elemOrderModel.deliverTime == null ? "" : m_elemOrderModel.orderBusinessType == 0 ? m_elemOrderModel.deliverTime : m_elemOrderModel.pickUpTime;
                        //保存订单结算信息
                        ElmSaveOrderSettlement(m_elemOrderModel, m_elemOrderModel.id, 8, dataHelper, m_elemOrderModel.packageFee, deliverTime);

                        //保存需要开票信息
                        if (m_elemOrderModel.invoiced == true)//需要开票
                        {
                            // InvoiceType is "0" when invoiceType equals "personal" in any letter
                            // case and "1" otherwise. Is_MakeInvoice starts as "N".
                            TakeAwayInvoiceModel takeawayInvoiceModel = new TakeAwayInvoiceModel()
                            {
                                OrderId = m_elemOrderModel.id,
                                BusinessType = "ELM",
                                InvoiceEin = m_elemOrderModel.taxpayerId,
                                InvoiceTitle = m_elemOrderModel.invoice,
                                InvoiceType = m_elemOrderModel.invoiceType.ToLower() == "personal" ? "0" : "1",// 发票类型  Personal 个人 organization 企业
                                LocalBranchNo = m_elemOrderModel.shopId.ToString(),
                                Is_MakeInvoice = "N"

                            };
                            CommonFunction.SaveTakeAwayInvoice(takeawayInvoiceModel, this._dataHelper);
                        }


                        // The procedure's result table is serialized only for the log line.
                        string rs = ExpandJson.ToJson(resultDataTable);
                        LogHelper.Info(string.Format("门店：{0},订单ID：{1}执行存储过程结果：{2}", m_elemOrderModel.shopId, m_elemOrderModel.id, rs), "ELM");
                    }
                    else
                    {
                        LogHelper.Info(string.Format("门店：{0},订单ID：{1}执行存储过程结果：订单重复推送", m_elemOrderModel.shopId, m_elemOrderModel.id), "ELM");
                    }
                }
                else
                {
                    LogHelper.Info(string.Format("请求信息为空{0}", args), "ELM");
                }

            }
            catch (Exception ex)
            {
                // The push is dropped after logging, and the caller gets no error.
                LogHelper.Error(ex, "ELM");

            }
        }

        #endregion




        #region 饿了么退单回调方法
        /// <summary>
        /// 饿了么推送退单方法
        /// </summary>
        /// <param name="requestStr"></param>
        /// <param name="dataHelper"></param>
        public void ElemReturnOrderPushCallback(string requestStr, IDatabaseHelper dataHelper)
        {

            // The passed helper is not used after this line: every call below gets
            // this._dataHelper.
            if (dataHelper == null) { dataHelper = this._dataHelper; }
            // Filled in by each branch and written to the log, but the method returns void, so the
            // caller never receives it.
            WebResponseModel result = new WebResponseModel();
            try
            {
                LogHelper.Info("饿了么退款请求信息：" + requestStr, "ELM");
                // Stays null for an empty body. The refundType check below then throws, and the
                // catch only logs it.
                ElemRefundOrder elemRefundRequest = null;
                if (!string.IsNullOrEmpty(requestStr))
                {

                    elemRefundRequest = ExpandJson.ToObject<ElemRefundOrder>(requestStr);
                }
                LogHelper.Info("饿了么退款请求信息json格式化后的数据：" + JsonConvert.SerializeObject(elemRefundRequest), "ELM");
                // A "part" refund, in any letter case, is handed to the partial-refund procedure
                // with the raw request, and nothing else runs here.
                if (elemRefundRequest.refundType.ToLower().Equals("part"))
                {
                    ElemOrderPartRefundCallback(requestStr, _dataHelper);
                    return;
                }

                if (elemRefundRequest.state != null)
                {
                    // An "invalid" or "cancelled" state is a full cancellation. The order lines
                    // are marked cancelled, the settlement is copied to state 9, and an
                    // online-cancel refund row may be recorded. The method then returns without
                    // reaching the refund-status branch.
                    if (elemRefundRequest.state == "invalid" || elemRefundRequest.state == "cancelled")
                    {
                        string updcommd = string.Empty;
                        LogHelper.Info("饿了么退款请求信息用户取消开始1：" + elemRefundRequest.orderId, "ELM");


                        //订单已经打印完成
                        if (AppSetting.ProductName.Contains("星食客"))
                        {
                            // Under the product-name check, only rows with no RefundStatus are
                            // cancelled. The other branch instead skips rows whose ch_state is 5,
                            // 6 or 7. Both update every row that shares an int_flowID with an
                            // "EL"-prefixed bill of the order.
                            LogHelper.Info("饿了么退款请求信息用户取消开始2：" + elemRefundRequest.orderId, "ELM");
                            // Only the fixed cancel reason is formatted into the text; the order
                            // number stays a parameter.
                            updcommd = string.Format(
                                @"UPDATE cyhq_u_tmp_orderdish_qu SET ch_state = '4',ch_print = 'O',back_reason = '{0}',isCancel = 'Y',isUserCancel='1' 
                       WHERE exists(select 1 From cyhq_u_tmp_orderdish_qu a where a.int_flowID=cyhq_u_tmp_orderdish_qu.int_flowID and a.orderno = @orderNo and left(a.ch_billno, 2) = 'EL')  
                       and (RefundStatus is null or RefundStatus='')"
                                , "取消订单");
                        }
                        else
                        {
                            updcommd = string.Format(
                               @"UPDATE cyhq_u_tmp_orderdish_qu SET ch_state = '4',ch_print = 'O',back_reason = '{0}',isCancel = 'Y',isUserCancel='1' 
                       WHERE exists(select 1 From cyhq_u_tmp_orderdish_qu a where a.int_flowID=cyhq_u_tmp_orderdish_qu.int_flowID and a.orderno = @orderNo and left(a.ch_billno, 2) = 'EL') and ch_state not in('5','6','7')"
                               , "取消订单");
                        }


                        // 云版本替换
                        if (AppSetting.DbType != null && AppSetting.DbType != "1")
                        {
                            // A DbType other than "1" uses the selrofen_ table names. A null DbType
                            // keeps the cyhq_ names.
                            updcommd = updcommd.Replace("cyhq_u_tmp_orderdish_qu", "selrofen_u_tmp_orderdish_qu");
                        }
                        // Logs the final SQL after the table-name swap.
                        LogHelper.Info("饿了么退款请求信息用户取消开始3：" + updcommd, "ELM");

                        // The affected-row count is only logged, and the steps after it run even
                        // when it is 0.
                        int cancelCount = this._dataHelper.ExecuteNonQuery(updcommd, CommandType.Text
                                , new SqlParameter("@orderNo", elemRefundRequest.orderId ?? ""));
                        LogHelper.Info("饿了么退款请求信息用户取消开始4：" + cancelCount.ToString(), "ELM");
                        // Copies the state-8 settlement and activity rows to state 9 for this
                        // order.
                        this.ElmSaveOrderSettlement(null, elemRefundRequest.orderId, 9, _dataHelper, 0, "");

                        //星食客不为商户退款打印票据
                        if (!AppSetting.ProductName.Contains("星食客"))
                        {
                            // Outside the product-name check, every full cancellation records an
                            // online-cancel refund row.
                            ElemCancelOrder elemCancelOrderModel = new ElemCancelOrder()
                            {
                                orderId = elemRefundRequest.orderId,
                                state = "4", //取消订单
                                shopId = elemRefundRequest.shopId
                            };
                            this.ElmSaveOnlineCancelOrder(elemCancelOrderModel, this._dataHelper);
                        }
                        // 云版本替换
                        if (AppSetting.ProductName.Contains("星食客") && !AppSetting.DbType.Equals("1"))
                        {
                            // Under the product-name check, the cancel row is recorded only when
                            // DbType is not "1".
                            ElemCancelOrder elemCancelOrderModel = new ElemCancelOrder()
                            {
                                orderId = elemRefundRequest.orderId,
                                state = "4", //取消订单
                                shopId = elemRefundRequest.shopId
                            };
                            this.ElmSaveOnlineCancelOrder(elemCancelOrderModel, this._dataHelper);
                        }
                        return;
                    }
                }
                // A reason containing "template call" is treated as a test push: it is marked
                // successful and nothing is stored.
                if (elemRefundRequest.reason.Contains("模板调用"))
                {
                    result.Sucess = true;
                    return;
                }
                // Turns the pushed Unix-seconds text into "yyyy-MM-dd HH:mm:ss" before it is used
                // as @updateTime.
                if (!string.IsNullOrEmpty(elemRefundRequest.updateTime))
                {
                    elemRefundRequest.updateTime = ConvertUnikTimeToDateTime(elemRefundRequest.updateTime);
                }

                // Gets the full order from the ELM API for the applicant name, phones and total.
                // If no token is available it returns null, building the refund parameters then
                // throws, and the push ends in the catch.
                ElemOrder elmOrderModel = this.QueryElmOrder(elemRefundRequest.shopId, elemRefundRequest.orderId);
                string branchNo = "";
                // Maps the ELM shop id to the local branch number. If there is no mapping,
                // branchNo stays "", and the refund rows are keyed by that empty branch.
                object objBranchNo = this._dataHelper.ExecuteQueryAsSingle("select branchno from selrofen_bt_branch_elm_relation where elm_branchno=@shopId", System.Data.CommandType.Text
                        , new SqlParameter("@shopId", elemRefundRequest.shopId ?? ""));
                if (objBranchNo != null)
                {
                    branchNo = objBranchNo.ToString();
                }
                string insertCommd = string.Empty;
                List<DbParameter> refundParams = new List<DbParameter>();

                // With no refundStatus nothing is written and the result counts as success.
                if (null == elemRefundRequest.refundStatus)
                {
                    result.Sucess = true;
                }
                else
                {
                    // "applied" inserts a status-1 request unless a status-1 row already exists
                    // for this order, branch and ELM. Any other existing status does not block the
                    // insert.
                    if (elemRefundRequest.refundStatus.Equals("applied"))
                    {
                        refundParams.AddRange(CreateRefundParameters(elemRefundRequest, elmOrderModel));
                        insertCommd = @"if not EXISTS(select 1 from waimai_order_refund where OrderId=@orderId and ch_branchNo=@branchNo and BusinessType='ELM' and RefundStatus=1) 
                                        begin     
                                           insert into   waimai_order_refund(OrderId,ch_branchNo,BusinessType,RefundApplyUser,RefundApplyUserPhone,RefundApplyTime,RefundStatus,RefundAmt,RefundReson)  
                                           values(@orderId,@branchNo,'ELM',@applyUser,@applyUserPhone,@updateTime,1,@refundAmt,@refundReason)    
                                         end ; ";
                    }
                    // "successful" inserts a status-3 row if the order has no refund row at all.
                    // Otherwise it sets status 3 and the agree time on the existing row or rows.
                    // The settlement is also copied to state 9.
                    if (elemRefundRequest.refundStatus.Equals("successful"))
                    {
                        //有可能没有申请就直接同意。
                        refundParams.AddRange(CreateRefundParameters(elemRefundRequest, elmOrderModel));
                        insertCommd = @"if not EXISTS(select 1 from waimai_order_refund where OrderId=@orderId and ch_branchNo=@branchNo and BusinessType='ELM' ) 
                                        begin     
                                           insert into waimai_order_refund(OrderId,ch_branchNo,BusinessType,RefundApplyUser,RefundApplyUserPhone,RefundApplyTime,RefundStatus,RefundAmt,RefundReson)  
                                           values(@orderId,@branchNo,'ELM',@applyUser,@applyUserPhone,@updateTime,3,@refundAmt,@refundReason)    
                                         end  else begin  update  waimai_order_refund set RefundAgreeTime=@updateTime,RefundStatus=3 where  OrderId=@orderId and ch_branchNo=@branchNo and BusinessType='ELM' end ;";
                        //保存订单结算信息
                        this.ElmSaveOrderSettlement(null, elemRefundRequest.orderId, 9, _dataHelper, 0, "");
                    }
                    // "rejected" inserts a status-5 row, or sets status 5 and the reject time on
                    // an existing row.
                    if (elemRefundRequest.refundStatus.Equals("rejected"))
                    {
                        //有可能没有申请直接拒绝
                        refundParams.AddRange(CreateRefundParameters(elemRefundRequest, elmOrderModel));
                        insertCommd = @"if not EXISTS(select 1 from waimai_order_refund where OrderId=@orderId and ch_branchNo=@branchNo and BusinessType='ELM') 
                                        begin     
                                           insert into   waimai_order_refund(OrderId,ch_branchNo,BusinessType,RefundApplyUser,RefundApplyUserPhone,RefundApplyTime,RefundStatus,RefundAmt,RefundReson)  
                                           values(@orderId,@branchNo,'ELM',@applyUser,@applyUserPhone,@updateTime,5,@refundAmt,@refundReason)    
                                         end  else begin  update  waimai_order_refund set RegectRefundTime=@updateTime,RefundStatus=5 where  OrderId=@orderId and ch_branchNo=@branchNo and BusinessType='ELM'  end;";
                    }
                    // "failed" stores status 6 and uses the database clock instead of updateTime
                    // for both the insert and the update.
                    if (elemRefundRequest.refundStatus.Equals("failed"))
                    {
                        refundParams.AddRange(CreateRefundParameters(elemRefundRequest, elmOrderModel));
                        insertCommd = @"if not EXISTS(select 1 from waimai_order_refund where OrderId=@orderId and ch_branchNo=@branchNo and BusinessType='ELM') 
                                        begin     
                                           insert into   waimai_order_refund(OrderId,ch_branchNo,BusinessType,RefundApplyUser,RefundApplyUserPhone,RefundApplyTime,RefundStatus,RefundAmt,RefundReson)  
                                           values(@orderId,@branchNo,'ELM',@applyUser,@applyUserPhone,GETDATE(),6,@refundAmt,@refundReason)    
                                         end  else begin  update  waimai_order_refund set UserCancelRefundTime=GETDATE(),RefundStatus=6 where  OrderId=@orderId and ch_branchNo=@branchNo and BusinessType='ELM' end;";
                    }
                    // The log row is appended for every status. If the status matches none of the
                    // four names, this log insert is the whole batch.
                    insertCommd += @"       insert into waimai_order_refund_log(OrderId,ch_branchNo,BusinessType,OperCode,OperDate,Remark)values(@orderId,@branchNo,'ELM',@operCode,GETDATE(),'')";
                    // These three parameters are shared by every branch. The branch-specific ones
                    // were added earlier and are unused if no branch matched.
                    refundParams.Add(new SqlParameter("@orderId", elemRefundRequest.orderId ?? ""));
                    refundParams.Add(new SqlParameter("@branchNo", branchNo));
                    refundParams.Add(new SqlParameter("@operCode", elemRefundRequest.refundStatus));

                    // Success is judged by the affected-row count the helper returns for the whole
                    // batch.
                    int iRecord = this._dataHelper.ExecuteNonQuery(insertCommd, System.Data.CommandType.Text, refundParams.ToArray());
                    if (iRecord > 0)
                    {
                        result.Sucess = true;
                    }
                    else
                    {
                        result.Sucess = false;
                        result.Message = "数据库操作失败";
                    }
                    LogHelper.Info("返回结果：" + ExpandJson.ToJson(result), "ELM");
                }
            }
            catch (Exception ex)
            {
                result.Sucess = false;
                // Keeps both the outer and the inner exception messages, joined by "--".
                result.Message = ex.Message + "--" + (ex.InnerException != null ? ex.InnerException.Message : "");
                LogHelper.Error(ex, "ELM");
            }
        }

        /// <summary>
        /// 组装退款记录参数
        /// </summary>
        /// <param name="refundRequest"></param>
        /// <param name="orderModel"></param>
        /// <returns></returns>
        private List<DbParameter> CreateRefundParameters(ElemRefundOrder refundRequest, ElemOrder orderModel)
        {
            // The applicant and phone come from the queried order, not from the push. The phone
            // list is stored as JSON text, for example ["111","222"]. The refund amount is always
            // the order's full totalPrice. A missing reason or updateTime becomes "".
            return new List<DbParameter>()
            {
                new SqlParameter("@applyUser", orderModel.consignee ?? ""),
                new SqlParameter("@applyUserPhone", ExpandJson.ToJson(orderModel.phoneList)),
                new SqlParameter("@refundAmt", orderModel.totalPrice),
                new SqlParameter("@refundReason", refundRequest.reason ?? ""),
                new SqlParameter("@updateTime", refundRequest.updateTime ?? "")
            };
        }

        /// <summary>
        /// 保存部分退款
        /// </summary>
        /// <param name="request"></param>
        /// <param name="dataHelper"></param>
        public void ElemOrderPartRefundCallback(string request, IDatabaseHelper dataHelper)
        {
            // Exceptions are logged and swallowed, so a failed partial refund leaves no trace
            // except the error log.
            try
            {
                LogHelper.Info("部分退款请求信息：" + request, "ELM");
                // A body that deserializes to null skips all writes, but the success line below is
                // still logged.
                ElemRefundOrder elemRefundOrderRequest = ExpandJson.ToObject<ElemRefundOrder>(request);
                if (elemRefundOrderRequest != null)
                {
                    // Each goods line adds "vfoodId,price,quantity,,,name|". The spec and
                    // attribute fields are always empty, so the procedure sees the same six-field
                    // layout as a new order.
                    string itemDetail = string.Empty;
                    // Never changed, so @decCH is always 0 for partial refunds.
                    decimal m_activityAmout = 0;
                    string m_activeDesc = string.Empty;
                    string refundStatus = "1";
                    elemRefundOrderRequest.goodsList.ForEach(dish =>
                    {
                        // Unlike the new-order path, this uses Contains, so a name that starts
                        // with '[' becomes "". "Rice[M]" becomes "Rice".
                        if (dish.name.Contains("["))
                        {
                            dish.name = dish.name.Substring(0, dish.name.IndexOf('['));
                        }
                        itemDetail += dish.vfoodId + "," + dish.price.ToString() + "," + dish.quantity.ToString() + "," + "" + "," + "" + "," + dish.name + "|";
                    });
                    itemDetail = itemDetail.TrimEnd("|".ToArray());
                    // Maps applied, successful, rejected and failed, in any letter case, to 1, 3,
                    // 5 and 6. Any other status keeps the default "1". A null status throws.
                    switch (elemRefundOrderRequest.refundStatus.ToLower())
                    {
                        case "applied": refundStatus = "1"; break;
                        case "successful": refundStatus = "3"; break;
                        case "rejected": refundStatus = "5"; break;
                        case "failed": refundStatus = "6"; break;
                    }
                    // @orderTime is the local time of this call, not the refund time. @productName
                    // is cut down to the short marker whenever the configured name contains it.
                    DataTable resultDataTable = this._dataHelper.ExecuteQueryAsDataTable("pr_elmorder_partRefund ", System.Data.CommandType.StoredProcedure
                                , new SqlParameter("@restaurantid", elemRefundOrderRequest.shopId)
                                , new SqlParameter("@orderno", elemRefundOrderRequest.orderId)
                                , new SqlParameter("@totalmoney", elemRefundOrderRequest.totalPrice)
                                , new SqlParameter("@memo", elemRefundOrderRequest.reason)
                                , new SqlParameter("@orderTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"))
                                , new SqlParameter("@itemDetail", itemDetail)
                                , new SqlParameter("@productName", AppSetting.ProductName.Contains("星食客") ? "星食客" : AppSetting.ProductName)
                                , new SqlParameter("@decCH", m_activityAmout)
                                , new SqlParameter("@refundStatus", refundStatus));
                    LogHelper.Info(string.Format("门店：{0},订单ID：{1}执行存储过程结果:{2}", elemRefundOrderRequest.shopId, elemRefundOrderRequest.orderId, JsonConvert.SerializeObject(resultDataTable)), "ELM");
                }
                // Logged even when no request object was parsed.
                LogHelper.Info("返回结果：成功", "ELM");
            }

            catch (Exception ex)
            {
                LogHelper.Error(ex, "ELM");
            }
        }

        /// <summary>
        /// 退款、取消单后需要将服单变为已服，否则有可能附单
        /// </summary>
        /// <param name="orderId"></param>
        public void UpdateElemOrderStatus(string orderId)
        {
            // Marks every row sharing an int_flowID with the order's "EL" bills as confirmed, sets
            // state 9, and resets the count to 0. The statement text names the cyhq_ table.
            try
            {
                string updCommd = "update dbo.cyhq_u_tmp_orderdish_qu set isConfirm = 'Y',ch_state='9',int_tsCount= 0  WHERE exists(select 1 From cyhq_u_tmp_orderdish_qu a where a.int_flowID=cyhq_u_tmp_orderdish_qu.int_flowID and a.orderno = @orderNo and left(a.ch_billno, 2) = 'EL')";
                this._dataHelper.ExecuteNonQuery(updCommd, CommandType.Text, new SqlParameter("@orderNo", orderId ?? ""));
            }
            catch (Exception)
            {
                // Rethrows with the stack kept, so the caller sees any database error.
                throw;
            }
        }
        #endregion




        #region 饿了么线上取消订单
        /// <summary>
        /// 饿了么线上取消订单
        /// </summary>
        /// <param name="elmCancelOrderModel"></param>
        /// <param name="dataHelper"></param>
        public void ElmSaveOnlineCancelOrder(ElemCancelOrder elmCancelOrderModel, IDatabaseHelper dataHelper)
        {
            // Records a customer cancellation in waimai_order_refund and always adds an
            // OnlineCancel log row. Errors are logged and swallowed.
            try
            {
                //将订单信息保存到WaimaiOrderRefund表
                string updCommd = string.Empty;
                // payAmount subtracts num_disamt once per group of rows sharing the same discount,
                // contact and phone. For example, lines of 2 × 10 and 1 × 5 with disamt 3 give 22.
                // Only the first group is read below.
                updCommd = @"SELECT  orderno,ch_branchno,SUM(num_num*num_price)-num_disamt as payAmount,contact,mobile 
                                                                                FROM  cyhq_u_tmp_orderdish_qu where orderno=@orderNo 
                                                                                group by orderno,ch_branchno,num_disamt,contact,mobile ";
                // 云版本替换
                if (AppSetting.DbType != null && AppSetting.DbType != "1")
                {
                    updCommd = updCommd.Replace("cyhq_u_tmp_orderdish_qu", "selrofen_u_tmp_orderdish_qu");
                }
                #region 保存退单信息---固定（客人取消）的
                string Ch_branchno = "";
                string contact = "";
                string mobile = "";
                decimal payAmount = 0;
                DataTable dtTemplateDetail = this._dataHelper.ExecuteQueryAsDataTable(updCommd, CommandType.Text
                        , new SqlParameter("@orderNo", elmCancelOrderModel.orderId ?? ""));
                // When the order has no rows, the refund row is still written, with an empty
                // branch, empty contact and an amount of 0.
                if (dtTemplateDetail != null && dtTemplateDetail.Rows.Count > 0)
                {
                    Ch_branchno = dtTemplateDetail.Rows[0]["ch_branchno"].ToString();
                    contact = dtTemplateDetail.Rows[0]["contact"].ToString();
                    mobile = dtTemplateDetail.Rows[0]["mobile"].ToString();
                    payAmount = string.IsNullOrEmpty(dtTemplateDetail.Rows[0]["payAmount"].ToString()) ? 0 : Convert.ToDecimal(dtTemplateDetail.Rows[0]["payAmount"].ToString());
                }
                // A TakeOutOrder_log entry with Status 12 for this ELM order selects the "apply to
                // cancel" form. Otherwise the plain "cancelled" form is used.
                object o = this._dataHelper.ExecuteQueryAsSingle("select count(1) From TakeOutOrder_log where orderId=@orderNo and BusinessType='ELM' and Status=12", CommandType.Text
                        , new SqlParameter("@orderNo", elmCancelOrderModel.orderId ?? ""));
                string refundReason = string.Empty;
                if (Convert.ToInt32(o) > 0)
                {
                    // Inserts a status-1 request unless one already exists for the order and
                    // branch. The log row is added either way.
                    updCommd = @"if not EXISTS(select 1 from waimai_order_refund where OrderId=@orderNo and ch_branchNo=@branchNo and BusinessType='ELM' and RefundStatus=1) 
                                        begin     
                                           insert into   waimai_order_refund(OrderId,ch_branchNo,BusinessType,RefundApplyUser,RefundApplyUserPhone,RefundApplyTime,RefundStatus,RefundAmt,RefundReson)  
                                           values(@orderNo,@branchNo,'ELM',@contact,@mobile,GETDATE(),1,@payAmount,@reason)    
                                         end ; ";
                    updCommd += @"       insert into waimai_order_refund_log(OrderId,ch_branchNo,BusinessType,OperCode,OperDate,Remark)values(@orderNo,@branchNo,'ELM','OnlineCancel',GETDATE(),@reason)";
                    refundReason = "线上用户申请取消";
                }
                else
                {
                    // Inserts a status-9 row unless a status 9 or 10 row already exists, so
                    // repeated cancels add only log rows.
                    updCommd = @"if not EXISTS(select 1 from waimai_order_refund where OrderId=@orderNo and ch_branchNo=@branchNo and BusinessType='ELM' and RefundStatus in (9,10)) 
                                        begin     
                                           insert into   waimai_order_refund(OrderId,ch_branchNo,BusinessType,RefundApplyUser,RefundApplyUserPhone,RefundApplyTime,RefundStatus,RefundAmt,RefundReson)  
                                           values(@orderNo,@branchNo,'ELM',@contact,@mobile,GETDATE(),9,@payAmount,@reason)    
                                         end ; ";
                    updCommd += @"       insert into waimai_order_refund_log(OrderId,ch_branchNo,BusinessType,OperCode,OperDate,Remark)values(@orderNo,@branchNo,'ELM','OnlineCancel',GETDATE(),@reason)";
                    refundReason = "线上用户取消";
                }
                // Every parameter is bound in both forms, and the reason text tells the two apart
                // in the log.
                this._dataHelper.ExecuteNonQuery(updCommd, CommandType.Text
                        , new SqlParameter("@orderNo", elmCancelOrderModel.orderId ?? "")
                        , new SqlParameter("@branchNo", Ch_branchno)
                        , new SqlParameter("@contact", contact)
                        , new SqlParameter("@mobile", mobile)
                        , new SqlParameter("@payAmount", payAmount)
                        , new SqlParameter("@reason", refundReason));

                #endregion
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex, "ELM");

            }
        }
        #endregion




        #region 退款协助方法
        /// <summary>
        /// 检查订单是否已经存在
        /// </summary>
        /// <param name="orderNo"></param>
        /// <param name="orderType"></param>
        /// <param name="dataHelper"></param>
        /// <returns></returns>
        public bool CheckOrderExits(string orderNo, string orderType, IDatabaseHelper dataHelper)
        {
            // Returns true only when at least one matching row is found. A null table, no rows, or
            // an exception all give false, so a failed check makes the caller insert the order as
            // new.
            try
            {
                if (dataHelper == null) { dataHelper = this._dataHelper; }
                // The type is a prefix match: "E" matches any paymode that starts with E. The
                // nolock hint reads without waiting for other writers' locks.
                string commd = @"SELECT DISTINCT orderno FROM dbo.cyhq_u_tmp_orderdish_qu(nolock) WHERE orderNo=@orderNo and ch_paymode like @orderType + '%' ";
                // 云版本替换
                if (AppSetting.DbType != null && AppSetting.DbType != "1")
                {
                    commd = commd.Replace("cyhq_u_tmp_orderdish_qu", "selrofen_u_tmp_orderdish_qu");
                }
                DataTable resultDataTable = dataHelper.ExecuteQueryAsDataTable(commd, System.Data.CommandType.Text
                        , new SqlParameter("@orderNo", orderNo ?? "")
                        , new SqlParameter("@orderType", orderType ?? ""));

                if (resultDataTable != null)
                {
                    if (resultDataTable.Rows.Count > 0)
                    {
                        return true;
                    }
                    else { return false; }
                }
                else { return false; }
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex, "ELM");
                return false;
            }
        }

        /// <summary>
        /// 订单自动接单
        /// </summary>
        /// <param name="orderId">订单ID</param>
        /// <param name="onlineBrandNo">线上品牌编号</param>
        /// <param name="businessType">业务类型</param>
        private void ZiDongReciveOrder(string orderId, string onlineBrandNo, string businessType, IDatabaseHelper _dataHelper)
        {
            // Every path below either commits or rolls back this transaction. The catch rolls back
            // on any exception, without logging it.
            var tran = _dataHelper.BeginTransaction(IsolationLevel.ReadCommitted);
            try
            {
                string billQueryUrlPath = string.Empty;

                // An Is_Debug value of "0", which is also the default when the entry is missing,
                // selects the first OrderOper endpoint. Any other value selects the second.
                if (CommonFunction.GetIniFileValue("EVMETOR", "Is_Debug", "0").Equals("0"))
                {
                    billQueryUrlPath = "http://oms.example:8080/MiddleWareService/OrderOper";
                }
                else
                {
                    billQueryUrlPath = "http://203.0.113.10:8080/MiddleWareService/OrderOper";
                }

                // Without pr_wxsf_takeout_dish_write_last in the database, automatic acceptance
                // does nothing and the transaction is rolled back.
                object objIsExits = _dataHelper.ExecuteQueryAsSingle("SELECT 1 FROM sysobjects WHERE name = 'pr_wxsf_takeout_dish_write_last'", System.Data.CommandType.Text);
                if (objIsExits == null || string.IsNullOrEmpty(objIsExits.ToString())) { tran.Rollback(); return; }
                if (objIsExits != null)
                {
                    LogHelper.Info("判断过程是否存在pr_wxsf_takeout_dish_write_last：" + objIsExits.ToString(), "Comon");

                    if (!string.IsNullOrEmpty(objIsExits.ToString()))
                    {
                        // @result and @is_upstate are unbounded output strings that the procedure
                        // fills in.
                        DbParameter[] parames = new DbParameter[]{new SqlParameter("@orderno ",orderId),
                    new SqlParameter("@result",""){Direction=ParameterDirection.Output, Size = -1},
                    new SqlParameter("@is_upstate","") { Direction=ParameterDirection.Output, Size = -1 }};
                        DataSet dsResult = _dataHelper.ExecuteQueryAsDataSet("exec pr_wxsf_takeout_dish_write_last @orderno,@result output,@is_upstate output", CommandType.Text, parames);
                        // The two outputs are joined into one log line, for example "YY".
                        LogHelper.Info("自动接单调用过程pr_wxsf_takeout_dish_write_last：" + parames[1].Value.ToString() + parames[2].Value.ToString(), "Comon");
                        // When is_upstate is "Y", the output parameters decide. An @result of "N"
                        // rolls back; any other result calls the middleware ReceiveOrder action
                        // and commits.
                        string isExceute = parames[2].Value.ToString();
                        if (!string.IsNullOrEmpty(isExceute) && isExceute.ToUpper().Equals("Y"))
                        {
                            if (parames[1].Value.ToString().ToUpper() == "N")
                            { tran.Rollback(); return; }
                            // Posts the order id, brand number, business type, a fixed operator
                            // name, ReceiveOrder and listBuyOut 0 as JSON.
                            string jsonParameters = CommonFunction
                             .InovkeQuery(ExpandJson.ToJson(new
                             {
                                 orderId = orderId,
                                 onlineBrandNo = onlineBrandNo,
                                 businessType = businessType,
                                 operUser = "商户自动接单",
                                 operType = "ReceiveOrder",
                                 listBuyOut = 0
                             }), billQueryUrlPath, "POST");
                            // The commit comes only after the HTTP call returns, so an exception
                            // from the call rolls the work back instead.
                            tran.Commit();
                            LogHelper.Info("接单接口返回：" + jsonParameters, "Comon");
                        }
                        else
                        {
                            #region 区分N和Y--N回滚退出
                            // Otherwise the decision comes from the first row of the first result
                            // table: column 0 is the result type and column 1 the auto-accept
                            // flag. A missing table or row rolls back.
                            if (dsResult == null) { tran.Rollback(); return; }
                            if (dsResult.Tables.Count == 0) { tran.Rollback(); return; }
                            if (dsResult.Tables[0].Rows.Count == 0) { tran.Rollback(); return; }
                            string resultType = dsResult.Tables[0].Rows[0][0].ToString();
                            string isExecuteAutoInvoke = dsResult.Tables[0].Rows[0][1].ToString();
                            LogHelper.Info("自动接单调用过程(table)pr_wxsf_takeout_dish_write_last：" + JsonConvert.SerializeObject(dsResult.Tables[0]), "Comon");
                            // A result type of "N", in any letter case, rolls back before the flag
                            // is read.
                            if (resultType.ToUpper() == "N")
                            {
                                tran.Rollback();
                                return;
                            }
                            // Only a flag of "Y" calls the middleware and commits. Any other value
                            // rolls back.
                            if (isExecuteAutoInvoke.ToUpper() == "Y")
                            {
                                string jsonParameters = CommonFunction
                                              .InovkeQuery(ExpandJson.ToJson(new
                                              {
                                                  orderId = orderId,
                                                  onlineBrandNo = onlineBrandNo,
                                                  businessType = businessType,
                                                  operUser = "商户自动接单",
                                                  operType = "ReceiveOrder",
                                                  listBuyOut = 0
                                              }), billQueryUrlPath, "POST");
                                tran.Commit();
                                LogHelper.Info("接单接口返回：" + jsonParameters, "Comon");
                            }
                            else
                            {
                                //不执行自动接单-回滚退出。
                                tran.Rollback();
                            }
                            #endregion
                        }

                    }
                }
            }
            catch {
                tran.Rollback();
            }

        }

        #endregion




        #region 饿了么订单结算
        /// <summary>
        /// 饿了么订单结算
        /// </summary>
        /// <param name="elmOrderModel"></param>
        /// <param name="orderId"></param>
        /// <param name="orderStatus"></param>
        /// <param name="_dataHelper"></param>
        public void ElmSaveOrderSettlement(ElemOrder elmOrderModel, string orderId, int orderStatus, IDatabaseHelper _dataHelper, decimal canhefee, string deliverTime)
        {
            // Order status 8 writes the accepted-order settlement and one activity row per
            // activity from the order model. Status 9 copies the existing state-8 rows to state 9
            // by order id. Any other status does nothing. Errors are logged and swallowed.
            try
            {
                switch (orderStatus)
                {
                    case 8:
                        //接收订单
                        //执行订单结算的相关操作

                        string comdSql = string.Empty;
                        string branchNo = "";
                        // In this case orderStatus is always 8, so the lookup key is the order's
                        // shop id. A null model throws here and ends in the catch.
                        object objBatchNo = _dataHelper.ExecuteQueryAsSingle("select branchno from selrofen_bt_branch_elm_relation where elm_branchno = @shopId", System.Data.CommandType.Text
                                , new SqlParameter("@shopId", (orderStatus == 8 ? elmOrderModel.shopId.ToString() : orderId) ?? ""));
                        if (objBatchNo != null)
                        {
                            branchNo = objBatchNo.ToString();
                        }
                        Dictionary<string, DbParameter[]> dicComd = new Dictionary<string, DbParameter[]>();
                        // The settlement row is inserted only if none exists for this order, state
                        // and ELM, so a repeated push adds nothing.
                        comdSql = string.Format("if not EXISTS (select 1 From cyhq_u_tmp_orderdish_qu_Settlement where orderId=@orderId and orderState=@orderStatus and  businessType='ELM')\r\n                                      begin   ", orderId);
                        comdSql += string.Format("INSERT INTO [cyhq_u_tmp_orderdish_qu_Settlement]([foodShareFeeChargeByPoi],[logisticsFee],[orderId],[originalPrice],[wmPoiReceiveCent],[ch_branchNo],[operDate],orderState,businessType,platChargeFee,merchantChargeFee,orderIdView,logisticsCode,mobile,contact,dayseq,merchantDeliverySubsidy,canhefee,deliverTime) VALUES(@foodShareFeeChargeByPoi,@logisticsFee,@orderId,@originalPrice,@wmPoiReceiveCent,@ch_branchNo,GETDATE(),@orderStatus,'ELM',@platChargeFee,@merchantChargeFee,@orderIdView,'',@mobile,@contact,@dayseq,@merchantDeliverySubsidy,@canhefee,@deliverTime)  end;    ");
                        //平台收取
                        decimal elmeChargeFee = 0;
                        //门店收取
                        decimal elmeRestaurantChargeFee = 0;
                        //服务费
                        decimal elmeParkageFee = 0;
                        //配送费
                        decimal elmeDeliverFee = 0;
                        //餐厅实收
                        decimal elmeRestaurantIncomeFee = 0;
                        // Platform part, shop part and service fee are stored negated, while the
                        // delivery fee and income keep their sign. For example, elemePart 3.2
                        // becomes -3.2, and with hongbao 2 the stored platChargeFee is -3.2 + 2 =
                        // -1.2.
                        elmeChargeFee = -elmOrderModel.elemePart;
                        elmeRestaurantChargeFee = -elmOrderModel.shopPart;
                        elmeParkageFee = -elmOrderModel.serviceFee;
                        elmeDeliverFee = elmOrderModel.deliverFee;
                        elmeRestaurantIncomeFee = elmOrderModel.income;
                        // The subsidy is stored as its absolute value. The mobile is the first
                        // phone, or "" when the list is empty.
                        dicComd.Add(comdSql, new SqlParameter[]{
                            new SqlParameter("@orderId",elmOrderModel.id),
                            new SqlParameter("@orderStatus",orderStatus),
                            new SqlParameter("@foodShareFeeChargeByPoi",elmeParkageFee),
                            new SqlParameter("@logisticsFee",elmeDeliverFee),
                            new SqlParameter("@originalPrice",elmOrderModel.originalPrice),
                            new SqlParameter("@wmPoiReceiveCent",elmeRestaurantIncomeFee),
                            new SqlParameter("@ch_branchNo",branchNo),
                            new SqlParameter("@platChargeFee",elmeChargeFee+elmOrderModel.hongbao),
                            new SqlParameter("@merchantChargeFee",elmeRestaurantChargeFee),
                            new SqlParameter("@orderIdView",elmOrderModel.id),
                            new SqlParameter("@mobile",elmOrderModel.phoneList.Count > 0 ? elmOrderModel.phoneList.FirstOrDefault().ToString() : ""),
                            new SqlParameter("@contact",elmOrderModel.consignee),
                            new SqlParameter("@dayseq",elmOrderModel.daySn),
                            new SqlParameter("@merchantDeliverySubsidy",Math.Abs(elmOrderModel.merchantDeliverySubsidy)),
                            new SqlParameter("@canhefee",canhefee),
                            new SqlParameter("@deliverTime",deliverTime)});
                        _dataHelper.ExecuteNonQuery(dicComd, 60);
                        // Cleared because the same SQL text is the dictionary key again below, and
                        // adding a key that is already present would throw.
                        dicComd.Clear();

                        //保存用户活动信息
                        comdSql = string.Format("if not EXISTS (select 1 From cyhq_u_tmp_orderdish_qu_SettlementAct where orderId=@orderId and orderState=@orderStatus and  businessType='ELM' and feeTypeId=@feeTypeId)\r\n                                      begin    ", orderId);
                        // One activity row per order, state and feeTypeId. Two activities with the
                        // same categoryId keep only the first.
                        comdSql += string.Format("INSERT INTO [dbo].[cyhq_u_tmp_orderdish_qu_SettlementAct]([comment],[feeTypeDesc],[feeTypeId],[moneyCent],[orderId],[ch_branchNo],[OperDate],orderState,businessType,activeSide,orderIdView) VALUES(@comment,@feeTypeDesc,@feeTypeId,@moneyCent,@orderId,@ch_branchNo,getdate(),@orderStatus,@businessType,@activeSide,@orderIdView)  end;     ");
                        if (elmOrderModel.orderActivities != null)
                        {
                            elmOrderModel.orderActivities.ForEach(item =>
                            {
                                // Each activity is added, run and cleared on its own, because
                                // every entry would share the same key text. The amount is stored
                                // negated and activeSide is always "merchant".
                                dicComd.Add(comdSql, new SqlParameter[]{
                                    new SqlParameter("@orderId",elmOrderModel.id),
                                    new SqlParameter("@orderStatus",orderStatus),
                                    new SqlParameter("@comment",item.name),
                                    new SqlParameter("@feeTypeDesc",item.name),
                                    new SqlParameter("@feeTypeId",item.categoryId),
                                    new SqlParameter("@moneyCent",-item.amount),
                                    new SqlParameter("@ch_branchNo",branchNo),
                                    new SqlParameter("@businessType","ELM"),
                                    new SqlParameter("@activeSide","merchant"),
                                    new SqlParameter("@orderIdView",elmOrderModel.id),

                            });
                                _dataHelper.ExecuteNonQuery(dicComd, 60);
                                dicComd.Clear();
                            });
                        }
                        // The dictionary is empty here after the loop's clears.
                        _dataHelper.ExecuteNonQuery(dicComd, 60);
                        // 过程执行相对独立，所以采用了生成过程成功后再保存几个结算表。
                        break;
                    case 9:
                        // Copies the state-8 settlement row as state 9 unless a state-9 row
                        // already exists, so a second cancel keeps the first copy.
                        string saveComd = @"INSERT INTO [cyhq_u_tmp_orderdish_qu_Settlement]([foodShareFeeChargeByPoi],[logisticsFee],[orderId],[originalPrice],[wmPoiReceiveCent],[ch_branchNo],[operDate],orderState,businessType,platChargeFee,merchantChargeFee,orderIdView,logisticsCode,mobile,contact,dayseq,merchantDeliverySubsidy,canhefee,deliverTime) select [foodShareFeeChargeByPoi],[logisticsFee],[orderId],[originalPrice],[wmPoiReceiveCent],[ch_branchNo],[operDate],9,businessType,platChargeFee,merchantChargeFee,orderIdView,logisticsCode,mobile,contact,dayseq,merchantDeliverySubsidy,canhefee,deliverTime  From cyhq_u_tmp_orderdish_qu_Settlement as m 
                                                     where m.orderId=@orderId and m.orderState=8 and  businessType='ELM' and  not exists (select *From cyhq_u_tmp_orderdish_qu_Settlement where orderId=@orderId and OrderState='9' and businessType='ELM')";
                        // Activity rows for state 9 are deleted and copied again from state 8 each
                        // time, so they always mirror the current state-8 rows.
                        saveComd += @"    delete cyhq_u_tmp_orderdish_qu_SettlementAct where  orderId=@orderId and orderState=9 and  businessType='ELM'     INSERT INTO [dbo].[cyhq_u_tmp_orderdish_qu_SettlementAct]([comment],[feeTypeDesc],[feeTypeId],[moneyCent],[orderId],[ch_branchNo],[OperDate],orderState,businessType,activeSide,orderIdView) select [comment],[feeTypeDesc],[feeTypeId],[moneyCent],[orderId],[ch_branchNo],[OperDate],9,businessType,activeSide,orderIdView  From cyhq_u_tmp_orderdish_qu_SettlementAct as b where b.orderId=@orderId and b.orderState=8 and  businessType='ELM'  ";
                        _dataHelper.ExecuteNonQuery(saveComd, System.Data.CommandType.Text, new SqlParameter("@orderId", orderId ?? ""));

                        break;

                }
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex, "ElM");
            }

        }
        #endregion


        #region 查询饿了么订单
        /// <summary>
        /// 查询饿了么订单
        /// </summary>
        /// <param name="shopId">门店ID</param>
        /// <param name="orderNo">订单编号</param>
        /// <returns></returns>
        public ElemOrder QueryElmOrder(string shopId, string orderNo)
        {
            // The shop id is posted to the configured token URL. An empty reply, or a reply
            // without AccessToken, returns null.
            string queryTokenUrl = CommonFunction.GetIniFileValue("EVMETOR", "QueryElemTokenUrl", "");
            var getAccessTokenJson = CommonFunction.InovkeQuery(shopId, queryTokenUrl, "POST");
            if (string.IsNullOrEmpty(getAccessTokenJson))
            { return null; }
            var accessTokenModel = ExpandJson.ToObject<ElemAccessTokenInfo>(getAccessTokenJson);
            if (string.IsNullOrEmpty(accessTokenModel.AccessToken))
            { return null; }
            string requstUrl = CommonFunction.GetIniFileValue("ELM_2.0", "GetShopDataUrl", "");
            // The same timestamp goes both into the body and into the signing call.
            int timeSpan = CommonFunction.GetTimeSpan(0);

            // The request body carries a new request id per call, the client key and timestamp,
            // the order id, the getOrder action and the shop token. The signature field holds
            // fixed text, and the signed request comes from RequestElemSignature.
            var orderSignature = new
            {
                nop = "1.0.0",
                id = Guid.NewGuid(),
                metas = new { app_key = key, timestamp = timeSpan },
                @params = new { orderId = orderNo },
                action = "eleme.order.getOrder",
                token = accessTokenModel.AccessToken,
                signature = "signatureWateValue"
            };
            // The signed parameter list holds orderId="…" in the same form as the value in
            // @params.
            var m_signature = CommonFunction.RequestElemSignature(new List<string>() { string.Format("orderId=\"{0}\"", orderNo) }, ExpandJson.ToJson(orderSignature), timeSpan, orderSignature.action, orderSignature.token);

            string m_queryOrderResult = CommonFunction.CreatePostHttpResponse(requstUrl, m_signature);

            var o = ExpandJson.ToObject<ElemOrdrResponse<ElemOrder>>(m_queryOrderResult);
            // Returns the result part of the response. There is no try, so network or parse
            // exceptions reach the caller.
            return o.result;
        }

        #endregion


        /// <summary>
        /// 转换饿了么时间格式
        /// </summary>
        /// <param name="timeStamp"></param>
        /// <returns></returns>
        private string ConvertUnikTimeToDateTime(string timeStamp)
        {

            // The epoch is passed through the current time zone's ToLocalTime, so the text
            // returned is local time.
            DateTime dateTimeStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            // Appending seven zeros turns seconds into ticks of 100 ns. For example, "1500000000"
            // becomes 15000000000000000 ticks, which is 1,500,000,000 seconds after the epoch.
            // Text that is not digits throws.
            long lTime = long.Parse(timeStamp + "0000000");
            TimeSpan toNow = new TimeSpan(lTime);
            return dateTimeStart.Add(toNow).ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// 饿了么接单
        /// </summary>
        public string ReceivedOrder(string orderno)
        {
            

            // The ini file is read from the folder of the running executable.
            string iniPath = System.Windows.Forms.Application.StartupPath + @"\" + "CommonApi.ini";
            string baseUrl = IniFileHelper.GetLocalSysParam("ELM", "BaseURL", string.Empty, iniPath);
            // The OrderConfirm path template has {0} replaced by the order number.
            string orderConfirm = IniFileHelper.GetLocalSysParam("ELM", "OrderConfirm", string.Empty, iniPath).Replace("{0}", orderno);
            // Elapsed time since 1970-01-01 by the UTC clock, so the signed timestamp does not
            // depend on the local time zone.
            TimeSpan ts = DateTime.UtcNow.Subtract(DateTime.Parse("1970-01-01"));

            var data = new Dictionary<string, string>();
            var dataBody = new Dictionary<string, string>();
            // 准备数据
            data.Add("consumer_key", AppSetting.ELM_Consumer_Key);
            // Whole seconds, the same value used in the query string below.
            data.Add("timestamp", Convert.ToInt64(ts.TotalSeconds).ToString());
            data.Add("status", "1");
            dataBody.Add("status", "1");
            //计算待签名字符串
            string stringA = ElemeHelper.ConcatParams(data);
            string urlSTRING = baseUrl + orderConfirm + "?" + stringA + AppSetting.ELM_Consumer_Secret;
            string urlHEX = CommonFunction.StringToHexString(urlSTRING, Encoding.UTF8);
            string sig = ElemeHelper.Hash_SHA_1( urlHEX,false);
            // The final query holds only consumer_key, sig and timestamp, in that order. The
            // signed status=1 is sent in the body instead.
            urlSTRING = baseUrl + orderConfirm + string.Format("?consumer_key={0}&sig={2}&timestamp={1}", AppSetting.ELM_Consumer_Key, Convert.ToInt64(ts.TotalSeconds), sig.ToLower());
            string jsonBody = ElemeHelper.ConcatParams(dataBody);
            // Sends the body with PUT and returns the raw reply text unparsed.
            string jsonReq = CommonFunction.ELM_InovkeQuery(jsonBody, urlSTRING, "PUT");
            return jsonReq;

        }

        /// <summary>
        /// 饿了么确认订单
        /// </summary>
        public string ConfirmOrder2(string shopId, string orderNo)
        {
            // Returns "OK", the last ELM error code, the no-authorization text, or "Faile" when an
            // exception is thrown.
            try
            {
                var Url = CommonFunction.GetIniFileValue("EVMETOR", "QueryElemTokenUrl", "");

                var tokenResult = CommonFunction.InovkeQuery(shopId, Url, "POST");
                if (string.IsNullOrEmpty(tokenResult))
                {
                    return "没有门店授权";
                }
                var para = tokenResult.ToObject<ElemAccessTokenInfo>();
                if (string.IsNullOrEmpty(para.AccessToken))
                {
                    return "没有门店授权";
                }
                // Computed once, so every retry below sends the same timestamp.
                var timeSpan = CommonFunction.GetTimeSpan(0);

                ElemOrdrResponse<object> result = null;
                bool chageAccessToken = true;
                // Up to 20 attempts. The loop ends on the first reply without an error, or on any
                // error code other than EXCEED_LIMIT or INVALID_SIGNATURE.
                for (int i = 0; i < 20; i++)
                {
                    if (!chageAccessToken)
                    {
                        break;
                    }
                    // Each attempt builds a new body with a new request id, then signs it again.
                    var model = new { version = "1.0.0", id = Guid.NewGuid(), metas = new { appKey = key, timestamp = timeSpan }, @params = new { orderId = orderNo }, action = "eleme.order.confirmOrderLite", token = para.AccessToken, signature = "signatureWateValue" };
                    var signatureBuilder = new List<string>();
                    signatureBuilder.Add(String.Format("orderId=\"{0}\"", orderNo));
                    var reqUrl = CommonFunction.RequestElemSignature(signatureBuilder, model.ToJson(), timeSpan, model.action, model.token);
                    var ss = CommonFunction.CreatePostHttpResponse(CommonFunction.GetIniFileValue("ELM_2.0", "GetShopDataUrl", ""), reqUrl);
                    result = ss.ToObject<ElemOrdrResponse<object>>();
                    // A reply that does not parse leaves result null, this check throws, and the
                    // method returns "Faile".
                    if (result.error == null)//没有错误，说明OK，退出
                    {
                        chageAccessToken = false;
                        continue;
                    }
                    //如果是请求太频繁或签名错误，继续重试
                    if (result.error.code.Equals("EXCEED_LIMIT") || result.error.code.Equals("INVALID_SIGNATURE"))
                    {
                        chageAccessToken = true;
                        continue;
                    }
                    chageAccessToken = false;
                }
                // If all 20 attempts hit a retryable code, that last code is returned.
                if (result.error!= null)
                {
                    LogHelper.Info("饿了么确认订单定时推送返回结果：" + result.ToJson(),"ELM");
                    return result.error.code;
                }
                LogHelper.Info("饿了么确认订单定时推送返回结果：" + result.ToJson(),"ELM");
                return "OK";
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex,"ELM");
                return "Faile";
            }
        }

        /// <summary>
        /// 饿了么取消订单
        /// </summary>
        public string CancelOrder2(string shopId, string orderNo, string reason)
        {
            // Returns "OK", the ELM error code, the no-authorization text, or "Faile" when an
            // exception is thrown. There is no retry.
            try
            {
                var Url = CommonFunction.GetIniFileValue("EVMETOR", "QueryElemTokenUrl", "");

                var tokenResult = CommonFunction.InovkeQuery(shopId, Url, "POST");
                if (string.IsNullOrEmpty(tokenResult))
                {
                    return "没有门店授权";
                }
                var para = tokenResult.ToObject<ElemAccessTokenInfo>();
                if (string.IsNullOrEmpty(para.AccessToken))
                {
                    return "没有门店授权";
                }
                int timeSpan = CommonFunction.GetTimeSpan(0);
                // The cancel type is always "others", and the caller's reason is passed as given.
                var model = new { version = "1.0.0", id = Guid.NewGuid(), metas = new { appKey = key, timestamp = timeSpan }, @params = new { orderId = orderNo, reason = reason, type ="others" }, action = "eleme.order.cancelOrderLite", token = para.AccessToken, signature = "signatureWateValue" };
                // In the signed list the reason is named "reason", as it is in @params.
                var signatureBuilder = new List<string> { String.Format("orderId=\"{0}\"", orderNo), String.Format("reason=\"{0}\"", reason), String.Format("type=\"{0}\"", "others") };
                var reqUrl = CommonFunction.RequestElemSignature(signatureBuilder, model.ToJson(), timeSpan, model.action, model.token);
                var ss = CommonFunction.CreatePostHttpResponse(CommonFunction.GetIniFileValue("ELM_2.0", "GetShopDataUrl", ""), reqUrl);
                // A reply that does not parse leaves result null, so the log line throws and the
                // method returns "Faile".
                var result = ss.ToObject<ElemOrdrResponse<object>>();


                LogHelper.Info("饿了么取消订单定时推送返回结果：" + result.ToJson(), "ELM");
                if (result.error != null)
                {
                    return result.error.code;
                }
                return "OK";
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex, "ELM");
                return "Faile";
            }
        }

        /// <summary>
        /// 确认退单
        /// </summary>
        public ElemOrdrResponse<Object> ConfirmRefundOrder(string orderId, string shopId)
        {
            // Returns null when no token is available. There is no try, so request or parse
            // exceptions reach the caller.
            var Url = CommonFunction.GetIniFileValue("EVMETOR", "QueryElemTokenUrl", "");

            var tokenResult = CommonFunction.InovkeQuery(shopId, Url, "POST");
            if (string.IsNullOrEmpty(tokenResult))
            {
                return null;
            }
            var para = tokenResult.ToObject<ElemAccessTokenInfo>();
            if (string.IsNullOrEmpty(para.AccessToken))
            {
                return null;
            }

            int timeSpan = CommonFunction.GetTimeSpan(0);
            // Agrees to the refund for the given order. The only signed parameter is the order id.
            var model = new { version = "1.0.0", id = Guid.NewGuid(), metas = new { appKey = key, timestamp = timeSpan }, @params = new { orderId = orderId }, action = "eleme.order.agreeRefundLite", token = para.AccessToken, signature = "signatureWateValue" };
            var signatureBuilder = new List<string> { String.Format("orderId=\"{0}\"", orderId) };
            var reqUrl = CommonFunction.RequestElemSignature(signatureBuilder, model.ToJson(), timeSpan, model.action, model.token);
            LogHelper.Info("饿了么确认退单请求信息：" + orderId, "ELM");
            var ss = CommonFunction.CreatePostHttpResponse(CommonFunction.GetIniFileValue("ELM_2.0", "GetShopDataUrl", ""), reqUrl);
            // The parsed reply is returned as is, and the caller must check its error field.
            var result = ss.ToObject<ElemOrdrResponse<object>>();
            LogHelper.Info("饿了么确认退单返回信息：" + result.ToJson(), "ELM");


            return result;
        }

        /// <summary>
        /// 拒绝退单
        /// </summary>
        public ElemOrdrResponse<Object> RegectReturnOrder(string orderId, string shopId)
        {
            // Returns null when no token is available. Other failures throw to the caller.
            var Url = CommonFunction.GetIniFileValue("EVMETOR", "QueryElemTokenUrl", "");

            var tokenResult = CommonFunction.InovkeQuery(shopId, Url, "POST");
            if (string.IsNullOrEmpty(tokenResult))
            {
                return null;
            }
            var para = tokenResult.ToObject<ElemAccessTokenInfo>();
            if (string.IsNullOrEmpty(para.AccessToken))
            {
                return null;
            }

            int timeSpan = CommonFunction.GetTimeSpan(0);
            // Always sends the same fixed merchant-rejection reason. The signed list below repeats
            // it in the same order as @params.
            var model = new { version = "1.0.0", id = Guid.NewGuid(), metas = new { appKey = key, timestamp = timeSpan }, @params = new { orderId = orderId, reason = "商家拒绝退单" }, action = "eleme.order.disagreeRefundLite", token = para.AccessToken, signature = "signatureWateValue" };
            var signatureBuilder = new List<string> { String.Format("orderId=\"{0}\"", orderId), String.Format("reason=\"{0}\"", "商家拒绝退单") };
            var reqUrl = CommonFunction.RequestElemSignature(signatureBuilder, model.ToJson(), timeSpan, model.action, model.token);
            LogHelper.Info("饿了么拒绝退单请求信息：" + orderId, "ELM");
            var ss = CommonFunction.CreatePostHttpResponse(CommonFunction.GetIniFileValue("ELM_2.0", "GetShopDataUrl", ""), reqUrl);
            // The parsed reply is returned unchanged, so a non-null error is left to the caller.
            var result = ss.ToObject<ElemOrdrResponse<object>>();
            LogHelper.Info("饿了么拒绝退单返回结果：" + result.ToJson(), "ELM");

            return result;
        }
    }
}
