/*
 * Handles reverse-checkout requests and order-state queries that arrive from an external ordering
 * channel, keyed by an external order number stored in selrofen_kz_order_bill. KzDeleteBill finds
 * the local bill and payment for the old external number and runs a chain of guard checks. It then
 * negates the dish and checkout figures and saves them through IOrderMasterService. Only after
 * that save succeeds does it relink the bill and kz_orderlist rows to the new external number.
 * OrderCheck and GetTableOrderState are read-only probes over the same tables, and SqlText escapes
 * every value spliced into their SQL strings.
 */
using EVMETOR.Core;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Services;
using EVMETOR.Middleware.Services.BaseData;
using EVMETOR.Middleware.Services.Pos;
using JalviNo.Dinner.KZSocketMiddleware.KZModel;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace EVMETOR.KZService.Service
{
    public partial class OrderKZClientServiceForNORVANIX : JalviNo.Dinner.WCT3.KZClientService.Services.BaseService, JalviNo.Dinner.KZSocketMiddleware.Interface.IOrderClientService, JALVINO.BCP.ISocketServiceBase
    {

        /// <summary>
        /// Escapes a value for use inside a single-quoted SQL literal by doubling each quote, so
        /// "a'b" becomes "a''b"; null becomes an empty string rather than throwing.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        #region 正餐单交班前
        /// <summary>
        /// Returns State=true only when the reversal is saved and the follow-up SQL batch runs;
        /// every guard failure returns early with State=false and a message, and each exit logs the
        /// result.
        /// </summary>
        public JalviNo.Dinner.KZSocketMiddleware.Model.APIResult KzDeleteBill(string kzorderno_old, string kzorderno_new, string reason)
        {
            var result = new JalviNo.Dinner.KZSocketMiddleware.Model.APIResult() { State = true };
            EVMETOR.Middleware.Logger.KZLog(string.Format("KzBackBill收到反结账推送:{0} 新订单号:{1}  备注：{2}", kzorderno_old, kzorderno_new, reason));
            using (var db = new EVMETOR.Middleware.Data.PGSqlHelper(EVMETOR.PGSQLServer.PgConfig.Current.PGSQLConnectionStrings))
            {
                try
                {
                    // Takes only the most recent link row by operation date, so older rows for the
                    // same external number are ignored.
                    string sql = string.Format("select * from selrofen_kz_order_bill where kzorderno = '{0}' order by dt_operdate desc  limit 1", SqlText(kzorderno_old));
                    var dt_kzorder = db.ExecuteQueryAsDataTable(sql);
                    if (dt_kzorder == null || dt_kzorder.Rows.Count == 0)
                    {
                        result.State = false;
                        result.Msg = string.Format("线下未找到此订单:{0}", kzorderno_old);
                        EVMETOR.Middleware.Logger.KZLog(string.Format("KzBackBill反结账返回结果：{0} ", Newtonsoft.Json.JsonConvert.SerializeObject(result)));
                        return result;
                    }

                    // The bill number is used later for table comparison, the order lookup and the
                    // WHERE clauses; the payment number must be present for the checkout lookup.
                    string billno = dt_kzorder.Rows[0]["ch_billno"].ToString();
                    string payno = dt_kzorder.Rows[0]["ch_payno"].ToString();
                    EVMETOR.Middleware.Logger.KZLog(string.Format("进行反结账的订单单号为[{0}],结账单号为[{1}]", billno, payno));

                    // After a successful reversal the link row's ch_payno is cleared, so an
                    // already reversed bill would stop here or earlier.
                    if (string.IsNullOrEmpty(payno))
                    {
                        result.State = false;
                        result.Msg = string.Format("线下未找到开单号对应的结账单号:{0}", billno);
                        EVMETOR.Middleware.Logger.KZLog(string.Format("KzBackBill反结账返回结果：{0} ", Newtonsoft.Json.JsonConvert.SerializeObject(result)));
                        return result;
                    }

                    var orderMasterService = ServiceProxy.Create<IOrderMasterService>();
                    var diningTableService = ServiceProxy.Create<IDiningTableService>();
                    // Both lookups rely on billno and payno already being validated above; their
                    // results are used without null checks.
                    var ordermaster = orderMasterService.GetOrderMasterModelByPayNo(billno.Trim(), payno);
                    var checkoutmaster = orderMasterService.GetCheckOutMaster(payno.Trim());

                    #region 必要判断

                    //是快餐单
                    if ("1".Equals(ordermaster.Business))
                    {
                        result.State = false;
                        result.Msg = string.Format("指定结算单[{0}]是快餐单，需要进行退单，不能反结账", payno);
                        EVMETOR.Middleware.Logger.KZLog(string.Format("KzBackBill反结账返回结果：{0} ", Newtonsoft.Json.JsonConvert.SerializeObject(result)));
                        return result;
                    }

                    var table = diningTableService.GetTableByNo(checkoutmaster.Tableno);

                    //餐桌不存在
                    if (table == null)
                    {
                        result.State = false;
                        result.Msg = string.Format("指定结算单[{0}]的餐桌[{1}]不存在，不能反结账", payno, checkoutmaster.Tableno);
                        EVMETOR.Middleware.Logger.KZLog(string.Format("KzBackBill反结账返回结果：{0} ", Newtonsoft.Json.JsonConvert.SerializeObject(result)));
                        return result;
                    }

                    //餐桌正在使用
                    if (!string.IsNullOrEmpty(table.Billno) && !billno.Equals(table.Billno))
                    {
                        result.State = false;
                        result.Msg = string.Format("指定餐桌[{0}]正在使用，当前使用单号[{1}]，不能反结账", checkoutmaster.Tableno, billno);
                        EVMETOR.Middleware.Logger.KZLog(string.Format("KzBackBill反结账返回结果：{0} ", Newtonsoft.Json.JsonConvert.SerializeObject(result)));
                        return result;
                    }

                    //餐桌已经停用
                    if ("Y".Equals(table.Stopflag))
                    {
                        result.State = false;
                        result.Msg = string.Format("指定结算单[{0}]的餐桌[{1}]已经停用，不能反结账", payno, checkoutmaster.Tableno);
                        EVMETOR.Middleware.Logger.KZLog(string.Format("KzBackBill反结账返回结果：{0} ", Newtonsoft.Json.JsonConvert.SerializeObject(result)));
                        return result;
                    }

                    //已经反结账
                    if ("T".Equals(checkoutmaster.State))
                    {
                        result.State = false;
                        result.Msg = string.Format("指定结算单[{0}]已经反结账，不能重复操作", payno);
                        EVMETOR.Middleware.Logger.KZLog(string.Format("KzBackBill反结账返回结果：{0} ", Newtonsoft.Json.JsonConvert.SerializeObject(result)));
                        return result;
                    }

                    //是否已经交班
                    var handoverTime = ServiceProxy.Create<IHandoverService>().GetHandoverTime(checkoutmaster.OperID);
                    // A null handover time means the operator has not handed over yet, so the
                    // check is skipped; otherwise a checkout at or before the handover time is
                    // refused.
                    if (handoverTime != null)
                    {
                        if (checkoutmaster.DtOperdate <= handoverTime)
                        {
                            result.State = false;
                            result.Msg = string.Format("指定结算单[{0}]已经交班，不能反结账", payno);
                            EVMETOR.Middleware.Logger.KZLog(string.Format("KzBackBill反结账返回结果：{0} ", Newtonsoft.Json.JsonConvert.SerializeObject(result)));
                            return result;
                        }
                    }

                    //是否已经日结
                    if (ServiceProxy.Create<ILocalSettlementService>().CheckSettime(checkoutmaster.DtOperdate))
                    {
                        result.State = false;
                        result.Msg = string.Format("指定结算单[{0}]已经日结，不能反结账", payno);
                        EVMETOR.Middleware.Logger.KZLog(string.Format("KzBackBill反结账返回结果：{0} ", Newtonsoft.Json.JsonConvert.SerializeObject(result)));
                        return result;
                    }

                    // Reversal needs payment detail lines both for the channel check below and for
                    // the negation loop later.
                    if (checkoutmaster.Details == null || checkoutmaster.Details.Count == 0)
                    {
                        result.State = false;
                        result.Msg = string.Format("指定结算单[{0}]没有结账明细，不能反结账", payno);
                        EVMETOR.Middleware.Logger.KZLog(string.Format("KzBackBill反结账返回结果：{0} ", Newtonsoft.Json.JsonConvert.SerializeObject(result)));
                        return result;
                    }

                    // At least one payment line's Computer value must contain one of the two
                    // channel marker texts; a null Computer counts as an empty string and never
                    // matches.
                    if (!checkoutmaster.Details.ToList().Exists(x => (x.Computer ?? "").Contains("餐易") || (x.Computer ?? "").Contains("客至")))
                    {
                        result.State = false;
                        result.Msg = string.Format("指定结算单[{0}]不是客至付款，不能反结账", payno);
                        EVMETOR.Middleware.Logger.KZLog(string.Format("KzBackBill反结账返回结果：{0} ", Newtonsoft.Json.JsonConvert.SerializeObject(result)));
                        return result;
                    }

                    #endregion

                    // Copies the checkout total onto every table of the order before the dish
                    // figures are reversed.
                    foreach (var ordertable in ordermaster.Tables)
                    {
                        ordertable.Cost = checkoutmaster.Cost;
                    }

                    //开单数据
                    var ordercopy = ordermaster;
                    List<EVMETOR.Middleware.Models.Pos.OrderDishModel> lstOrderDish = new List<EVMETOR.Middleware.Models.Pos.OrderDishModel>();
                    // Flattens the dishes of all tables into one list so a single loop can reverse
                    // them.
                    ordercopy.Tables.ToList().ForEach(x => lstOrderDish.AddRange(x.OrderDishes));

                    //遍历菜品 菜品重置为退菜状态
                    foreach (var dish in lstOrderDish)
                    {
                        // Despite the inline note, this is the quantity still ordered, not yet
                        // returned: NumNum 3 with NumBack 1 gives 2, and the dish ends as NumNum
                        // 0, NumBack 2.
                        decimal backnum = dish.NumNum - dish.NumBack;//已退数量

                        dish.ChUpflag = "N";
                        if (dish.ChDishflag == "Y")
                        {
                            dish.ChPresentflag = "N";

                            // Runs once per flagged dish but always copies the same Allowance;
                            // PointAmount is negated later, so Allowance 5 ends as PointAmount -5.
                            checkoutmaster.PointAmount = checkoutmaster.Allowance;
                        }
                        dish.NumNum = 0;
                        dish.NumBack = backnum;
                        dish.NumPriceAddSuit = -dish.NumPriceAddSuit;

                        // Memo items with a positive remaining quantity move it wholly into
                        // NumBack; otherwise NumBack is zeroed and the zero or negative remainder
                        // goes to NumNum, so 1 ordered and 1 returned ends as 0 and 0.
                        if (dish.Memo != null && dish.Memo.Count > 0)
                        {
                            foreach (var m in dish.Memo)
                            {
                                decimal nummemo_back = m.NumNum - m.NumBack;
                                if (nummemo_back > 0)
                                {
                                    m.NumNum = 0;
                                    m.NumBack = nummemo_back;
                                }
                                else
                                {
                                    m.NumBack = 0;
                                    m.NumNum = nummemo_back;
                                }
                                m.ChUpflag = "N";
                            }
                        }
                        // Allowance and, for count flags "Y" or "C", the count are negated so the
                        // reversal offsets the original figures.
                        dish.NumAllowance = -dish.NumAllowance;
                        if (dish.ChMcountflag == "Y" || dish.ChMcountflag == "C")
                        {
                            dish.NumMcount = -dish.NumMcount;
                        }

                        dish.vch_impower = "0000";
                        // The log quantity is taken after the reset, so it is the negated
                        // remaining quantity; the earlier example logs -2.
                        dish.Logs.Add(new EVMETOR.Middleware.Models.Pos.OrderDishLogModel()
                        {
                            OrderDishId = dish.UUID,
                            Operdate = DateTime.Now,
                            OperID = Singleton<EVMETOR.Middleware.Models.Sys.OperatorModel>.Instance.VchOperID,
                            Upflag = "N",
                            Memo = "退单",
                            Qty = dish.NumNum - dish.NumBack,
                            Impower = Singleton<EVMETOR.Middleware.Models.Sys.OperatorModel>.Instance.VchOperID,
                            Reason = reason,
                            Type = Convert.ToInt32(EVMETOR.Middleware.Models.Pos.OrderDishLogType.退单).ToString()
                        });
                        // Tags each dish with the new external order number.
                        dish.kz_flowid = kzorderno_new;
                    }



                    //结账数据
                    var result_co_new = checkoutmaster;
                    // Unpayno keeps the original payment number so the reversing checkout points
                    // back to it.
                    result_co_new.Unpayno = checkoutmaster.Payno;
                    // All money totals are negated and the state set to "T", making this record
                    // offset the original checkout; it is stamped with the current operator and
                    // time.
                    result_co_new.Discount = -checkoutmaster.Discount;
                    result_co_new.Cost = -checkoutmaster.Cost;
                    result_co_new.Present = -checkoutmaster.Present;
                    result_co_new.PayDiscount = -checkoutmaster.PayDiscount;
                    result_co_new.Allowance = -checkoutmaster.Allowance;
                    result_co_new.PointAmount = -checkoutmaster.PointAmount;
                    result_co_new.State = "T";
                    result_co_new.Upflag = "N";
                    result_co_new.OperID = Singleton<EVMETOR.Middleware.Models.Sys.OperatorModel>.Instance.VchOperID;
                    result_co_new.DtOperdate = DateTime.Now;

                    foreach (var detail in result_co_new.Details)
                    {
                        // Payment lines with mode "WP" have their memo cleared; every line then
                        // has its amounts, change and face value negated and is marked not
                        // uploaded.
                        if("WP".Equals(detail.PayModeNo.Trim()))
                        {
                            detail.Memo = string.Empty;
                        }

                        detail.Upflag = "N";
                        detail.Payamount = -detail.Payamount;
                        detail.Change = -detail.Change;
                        detail.ChangeRmb = -detail.ChangeRmb;
                        detail.RealAmount = -detail.RealAmount;
                        detail.Face = -detail.Face;


                    }

                    string mess = String.Empty;
                    // The order and checkout are passed by ref, so the service may replace them;
                    // on failure mess carries its error text.
                    if (orderMasterService.SaveTableReturnCheckout(ref ordercopy, ref result_co_new, ref mess))
                    {
                        // The statements are collected and run together by ExecuteNonQuery; the
                        // keys are the SQL texts themselves.
                        Dictionary<string, DbParameter[]> dic = new Dictionary<string, DbParameter[]>();

                        // Relinks the bill to the new external number, resets iskz and clears
                        // ch_payno, so the old external number no longer finds this row.
                        dic.Add(string.Format(@"update selrofen_kz_order_bill set kzorderno = '{0}',iskz = '0',ch_payno = ''
	 where ch_billno = '{1}' and ch_payno = '{2}' ", SqlText(kzorderno_new), SqlText(billno), SqlText(payno)), null);

                        sql = string.Format("select 1 from kz_orderlist where vch_billno = '{0}' and vch_fTableCode = '{1}' and vch_payno = '{2}' ", SqlText(billno), SqlText(checkoutmaster.Tableno), SqlText(payno));
                        // An existing kz_orderlist row for this bill, table and payment is updated
                        // in place; without one, a new row is inserted.
                        if (EVMETOR.Core.Extensions.TryInt(db.ExecuteQueryAsSingle(sql)) > 0)
                        {
                            sql = string.Format(@"update kz_orderlist set vch_fOrderNum = '{0}',vch_fOrderState = '2',vch_state = '0',vch_payno = ''
		where vch_billno = '{1}' and vch_fTableCode = '{2}'  and vch_payno = '{3}'  ", SqlText(kzorderno_new), SqlText(billno), SqlText(checkoutmaster.Tableno), SqlText(payno));
                            dic.Add(sql, null);
                        }
                        else
                        {
                            // Placeholder {5} fills both date columns with the same timestamp, the
                            // reason goes into the memo and the payment number is written empty,
                            // matching the cleared payno in the update branch.
                            sql = @"INSERT INTO kz_orderlist
(vch_fOrderNum, vch_fTableCode, vch_fOrderState,vch_billno, vch_state,date_createdate,date_operdate,int_cnt, vch_memo, vch_payno)
VALUES
(   '{0}','{1}','2',  '{2}', '0','{5}', '{5}', 0,  '{3}',  '{4}' )
";
                            sql = string.Format(sql, SqlText(kzorderno_new), SqlText(checkoutmaster.Tableno), SqlText(billno), SqlText(reason), "",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                            dic.Add(sql, null);
                        }


                        db.ExecuteNonQuery(dic);

                        //日志
                        string logMemo = "原单号：" + result_co_new.Billno;
                        EVMETOR.Client.Common.Business.CommonService.SaveSystemLog("前台营业日志", "反结账", logMemo,
                            "消费单", result_co_new.Billno,
                            Singleton<EVMETOR.Middleware.Models.Sys.OperatorModel>.Instance.VchOperID, Singleton<EVMETOR.Middleware.Models.Sys.OperatorModel>.Instance.VchOperID);

                        // Table cost is recalculated only after the reversal and the link updates
                        // have been written.
                        EVMETOR.Middleware.ServiceProxy.Create<IOrderTempService>().ReCalcTableCost(ordermaster.Billno);

                        //推送成功，进行修改
                        result.State = true;

                    }
                    else
                    {
                        // A failed save leaves the link tables untouched, since the SQL batch runs
                        // only on success.
                        EVMETOR.Middleware.Logger.KZLog("反结账失败：" + mess);
                        result.Msg = "反结账失败：" + mess;
                        result.State = false;
                    }


                }
                catch (Exception exc)
                {
                    EVMETOR.Middleware.Logger.KZLog("反结账异常", exc);
                    // Exceptions return a fresh result with the exception message and skip the
                    // final result log below.
                    return new JalviNo.Dinner.KZSocketMiddleware.Model.APIResult() { State = false, Msg = exc.Message };
                }
            }
            EVMETOR.Middleware.Logger.KZLog(string.Format("KzBackBill反结账返回结果：{0} ", Newtonsoft.Json.JsonConvert.SerializeObject(result)));
            return result;

        }
        #endregion

        #region 其他订单接口
        /// <summary>
        /// Always reports success and does no work.
        /// </summary>
        public JalviNo.Dinner.KZSocketMiddleware.Model.APIResult TableWaitBalacnce(string billno, string tableno)
        {
            //xsk暂不处理这
            return new JalviNo.Dinner.KZSocketMiddleware.Model.APIResult()
            {
                State = true,
            };
        }

        /// <summary>
        /// Defaults to success and fails only when the table already has temporary dish rows for
        /// this bill linked to a different external order number.
        /// </summary>
        public JalviNo.Dinner.KZSocketMiddleware.Model.APIResult OrderCheck(string billno, string tableno, string kzorderno)
        {
            var result = new JalviNo.Dinner.KZSocketMiddleware.Model.APIResult() { State = true, Msg = "成功，没有未处理的订单" };
            EVMETOR.Middleware.Logger.KZLog(string.Format("OrderCheck开始 billno:{0} tableno:{1}  kzorderno:{2}", billno, tableno, kzorderno));
            using (var db = new EVMETOR.Middleware.Data.PGSqlHelper(EVMETOR.PGSQLServer.PgConfig.Current.PGSQLConnectionStrings))
            {
                try
                {
                    // Table code "Q000" skips the query and always returns the default success.
                    if (tableno != "Q000")
                    {
                        string sql = string.Format(@"select COUNT(1) from selrofen_u_tmp_orderdish a,selrofen_kz_order_bill b
	                                              where a.ch_billno = '{0}' and a.ch_tableno = '{1}' and a.ch_billno = b.ch_billno and b.kzorderno <> '{2}'", SqlText(billno), SqlText(tableno), SqlText(kzorderno));
                        var o = db.ExecuteQueryAsSingle(sql);
                        if (o != null && EVMETOR.Core.Extensions.TryInt(o) > 0)
                        {
                            result.State = false;
                            result.Msg = "有未处理的订单，不能下单";
                        }
                    }

                    EVMETOR.Middleware.Logger.KZLog(string.Format("OrderCheck返回结果：{0} ", Newtonsoft.Json.JsonConvert.SerializeObject(result)));
                    return result;

                }
                catch (Exception exc)
                {
                    EVMETOR.Middleware.Logger.KZLog("OrderCheck异常", exc);
                    return new JalviNo.Dinner.KZSocketMiddleware.Model.APIResult() { State = false, Msg = exc.Message };
                }
            }

        }

        /// <summary>
        /// Sets ch_state as follows: "3" for errors or an unresolvable order, "2" for a reversed
        /// checkout, "0" for a settled one with its payno, and "1" for a bill still open on the
        /// table.
        /// </summary>
        public JalviNo.Dinner.KZSocketMiddleware.KZModel.OrderState GetTableOrderState(string fTableCode, string fOrderNum)
        {
            var result = new JalviNo.Dinner.KZSocketMiddleware.KZModel.OrderState() { kzorderno = fOrderNum, tableno = fTableCode };
            EVMETOR.Middleware.Logger.KZLog(string.Format("GetTableOrderState开始 fTableCode:{0} fOrderNum:{1} ", fTableCode, fOrderNum));
            using (var db = new EVMETOR.Middleware.Data.PGSqlHelper(EVMETOR.PGSQLServer.PgConfig.Current.PGSQLConnectionStrings))
            {
                try
                {
                    string sql = string.Format(@"	select COUNT(1) from  selrofen_kz_order_bill where kzorderno = '{0}'", SqlText(fOrderNum));
                    var o = db.ExecuteQueryAsSingle(sql);
                    // More than one link row for the external number is treated as inconsistent
                    // data.
                    if (o != null && EVMETOR.Core.Extensions.TryInt(o) > 1)
                    {
                        result.ch_state = "3";
                        result.retmess = "数据有误找到两个线下单号(1)!";
                        EVMETOR.Middleware.Logger.KZLog(string.Format("GetTableOrderState返回结果：{0} ", Newtonsoft.Json.JsonConvert.SerializeObject(result)));
                        return result;
                    }

                    // A count of zero means no local bill is linked to this external number.
                    if (EVMETOR.Core.Extensions.TryInt(o) == 0)
                    {
                        result.ch_state = "3";
                        result.retmess = "没有找到对应的订单信息[" + fOrderNum + "]";
                        EVMETOR.Middleware.Logger.KZLog(string.Format("GetTableOrderState返回结果：{0} ", Newtonsoft.Json.JsonConvert.SerializeObject(result)));
                        return result;
                    }


                    // Trailing spaces are trimmed from the bill number because it is compared and
                    // spliced into the later queries.
                    sql = string.Format(@"select rtrim(ch_billno) from selrofen_kz_order_bill where kzorderno = '{0}' limit 1
    ", SqlText(fOrderNum));
                    var ch_billno = db.ExecuteQueryAsSingle(sql);
                    var billno = ch_billno == null ? "" : ch_billno.ToString();
                    result.billno = billno;

                    sql = string.Format(@"select   rtrim(ch_payno) as ch_payno,rtrim(ch_tableno) as ch_tableno, ch_state 
		from selrofen_u_checkout_master where ch_billno = '{0}' and ch_tableno = '{1}' limit 1 ", SqlText(billno), SqlText(fTableCode));
                    var dt_coMaster = db.ExecuteQueryAsDataTable(sql);
                    // Checkout state "T" is the value KzDeleteBill writes for a reversal, and "Y"
                    // is reported as settled; any other state falls through to the open-table
                    // check.
                    if (dt_coMaster != null && dt_coMaster.Rows.Count > 0)
                    {
                        if (dt_coMaster.Rows[0]["ch_state"].ToString() == "T")
                        {
                            result.ch_state = "2";
                            result.retmess = string.Format("[{0}此单号已退单", dt_coMaster.Rows[0]["ch_payno"].ToString());
                            EVMETOR.Middleware.Logger.KZLog(string.Format("GetTableOrderState返回结果：{0} ", Newtonsoft.Json.JsonConvert.SerializeObject(result)));
                            return result;
                        }
                        if (dt_coMaster.Rows[0]["ch_state"].ToString() == "Y")
                        {
                            result.ch_state = "0";
                            result.payno = dt_coMaster.Rows[0]["ch_payno"].ToString();
                            result.retmess = string.Format("[{0}此单号已经结算", dt_coMaster.Rows[0]["ch_payno"].ToString());
                            EVMETOR.Middleware.Logger.KZLog(string.Format("GetTableOrderState返回结果：{0} ", Newtonsoft.Json.JsonConvert.SerializeObject(result)));
                            return result;
                        }
                    }


                    // A temporary table row for this bill and table means the bill is still open
                    // locally.
                    sql = string.Format("select 1 from selrofen_u_tmp_table where ch_billno = '{0}' and ch_tableno = '{1}' ", SqlText(billno), SqlText(fTableCode));
                    o = db.ExecuteQueryAsSingle(sql);
                    if (EVMETOR.Core.Extensions.TryInt(o) > 0)
                    {
                        result.ch_state = "1";
                        result.retmess = string.Format("线下未结算");
                        EVMETOR.Middleware.Logger.KZLog(string.Format("GetTableOrderState返回结果：{0} ", Newtonsoft.Json.JsonConvert.SerializeObject(result)));
                        return result;
                    }

                    // Reached when the external number is linked but no checkout or open table
                    // matches this table code, so the bill may have moved tables.
                    result.ch_state = "3";
                    result.retmess = string.Format("有客至单号，未找到相应的线下单号，可能已经转台或者并台");
                    EVMETOR.Middleware.Logger.KZLog(string.Format("GetTableOrderState返回结果：{0} ", Newtonsoft.Json.JsonConvert.SerializeObject(result)));
                    return result;
                }
                catch (Exception exc)
                {
                    EVMETOR.Middleware.Logger.KZLog("GetTableOrderState异常", exc);
                    // Unlike KzDeleteBill, an exception here does not return early; it sets state
                    // "3" and falls through to the shared log and return.
                    result.ch_state = "3";
                    result.retmess = string.Format("检测异常:{0}", exc.Message);

                }
            }
            EVMETOR.Middleware.Logger.KZLog(string.Format("GetTableOrderState返回结果：{0} ", Newtonsoft.Json.JsonConvert.SerializeObject(result)));
            return result;
        }
        #endregion
    }
}
