/*
 * Reverses a settled order in response to a pushed refund request identified by kzorderno_org,
 * with reason recorded on dish logs and the order list. The latest selrofen_kz_order_bill row
 * gives the bill and pay numbers, and the order and checkout are loaded through service proxies. A
 * chain of guards then rejects the request, each one logging its result and returning early. When
 * every guard passes, dish quantities and checkout amounts are inverted in place and saved. On
 * success the link tables are updated, a system log is written, a kitchen dish-out label is sent
 * and the checkout slip is reprinted.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Newtonsoft.Json;
using JalviNo.Dinner.KZSocketMiddleware.Interface;
using JalviNo.Dinner.KZSocketMiddleware.Model;
using JalviNo.Dinner.WCT3.KZClientService.Services;
using EVMETOR.Client.Common;
using EVMETOR.Client.Common.Business;
using EVMETOR.Core;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Services.BaseData;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.PGSQLServer;
using JALVINO.BCP;

namespace EVMETOR.KZService.Service
{
    public partial class OrderKZClientServiceForNORVANIX : BaseService, IOrderClientService, ISocketServiceBase
    {

        public APIResult KzBackBill(string kzorderno_org, string reason)
        {
            // State starts true and is only set false by a guard or a failed save, so reaching the
            // final return without a failure reports success.
            var BackErrorMsg = new APIResult { State = true };
            Logger.KZLog($"KzBackBill收到退单推送:{kzorderno_org} 备注:{reason}");
            using (var db = new PGSqlHelper(EVMETOR.PGSQLServer.PgConfig.Current.PGSQLConnectionStrings))
            {
                try
                {
                    // Orders by dt_operdate descending with limit 1, so when several rows share
                    // the order number only the most recent decides billno and payno.
                    var sql = $"select * from selrofen_kz_order_bill where kzorderno = '{SqlLiteral(kzorderno_org)}' order by dt_operdate desc limit 1";
                    var dt = db.ExecuteQueryAsDataTable(sql, System.Data.CommandType.Text);
                    if (dt == null || dt.Rows.Count == 0)
                    {
                        BackErrorMsg.State = false;
                        BackErrorMsg.Msg = $"线下未找到此订单:{kzorderno_org}";
                        Logger.KZLog($"KzBackBill退单返回结果：{JsonConvert.SerializeObject(BackErrorMsg)} ");
                        return BackErrorMsg;
                    }

                    var billno = dt.Rows[0]["ch_billno"].ToString();
                    var payno = dt.Rows[0]["ch_payno"].ToString();

                    // A bill row with no pay number has not been settled, so there is no checkout
                    // to reverse.
                    if (string.IsNullOrEmpty(payno))
                    {
                        BackErrorMsg.State = false;
                        BackErrorMsg.Msg = $"线下未找到开单号对应的结账单号:{billno}";
                        Logger.KZLog($"KzBackBill退单返回结果：{JsonConvert.SerializeObject(BackErrorMsg)} ");
                        return BackErrorMsg;
                    }

                    var mgr_om = ServiceProxy.Create<IOrderMasterService>();
                    var mgr_dt = ServiceProxy.Create<IDiningTableService>();
                    var orderms = mgr_om.GetOrderMasterModelByPayNo(billno.Trim(), payno);

                    var chkm = mgr_om.GetCheckOutMaster(payno.Trim());

                    // Business value "2" is rejected here, and the message sends that kind of
                    // order to checkout reversal instead.
                    if (orderms.Business == "2")
                    {
                        BackErrorMsg.State = false;
                        BackErrorMsg.Msg = $"指定结算单[{payno}]是正餐单据，只能进行反结账，不能退单";
                        Logger.KZLog($"KzBackBill退单返回结果：{JsonConvert.SerializeObject(BackErrorMsg)} ");
                        return BackErrorMsg;
                    }
                    // State "T" is the same value this method writes at the end, which stops a
                    // second push from reversing the checkout twice.
                    if (chkm.State == "T")
                    {
                        BackErrorMsg.State = false;
                        BackErrorMsg.Msg = $"指定结算单[{payno}]已经退单，不能重复操作";
                        Logger.KZLog($"KzBackBill退单返回结果：{JsonConvert.SerializeObject(BackErrorMsg)} ");
                        return BackErrorMsg;
                    }
                    // A null handover time means no handover is recorded for that operator, so
                    // this guard passes; otherwise a checkout made at or before the handover is
                    // rejected.
                    var handover_time = ServiceProxy.Create<IHandoverService>().GetHandoverTime(chkm.OperID);

                    if (handover_time != null && chkm.DtOperdate <= handover_time)
                    {
                        BackErrorMsg.State = false;
                        BackErrorMsg.Msg = $"指定结算单[{payno}]已经交班，不能退单";
                        Logger.KZLog($"KzBackBill退单返回结果：{JsonConvert.SerializeObject(BackErrorMsg)} ");
                        return BackErrorMsg;
                    }

                    // CheckSettime returning true for the checkout time means that period is
                    // already closed, so the checkout is refused.
                    if (ServiceProxy.Create<ILocalSettlementService>().CheckSettime(chkm.DtOperdate))
                    {
                        BackErrorMsg.State = false;
                        BackErrorMsg.Msg = $"指定结算单[{payno}]已经日结，不能退单";
                        Logger.KZLog($"KzBackBill退单返回结果：{JsonConvert.SerializeObject(BackErrorMsg)} ");
                        return BackErrorMsg;
                    }

                    if (chkm.Details == null || chkm.Details.Count == 0)
                    {
                        BackErrorMsg.State = false;
                        BackErrorMsg.Msg = $"指定结算单[{payno}]没有结账明细，不能退单";
                        Logger.KZLog($"KzBackBill退单返回结果：{JsonConvert.SerializeObject(BackErrorMsg)} ");
                        return BackErrorMsg;
                    }
                    // At least one payment detail must have a Computer field containing one of the
                    // two marker strings; null fields count as empty and never match.
                    if (!chkm.Details.ToList().Exists(x =>
                        (x.Computer ?? "").Contains("餐易") || (x.Computer ?? "").Contains("客至")))
                    {
                        BackErrorMsg.State = false;
                        BackErrorMsg.Msg = $"指定结算单[{payno}]不是客至付款，不能退单";
                        Logger.KZLog($"KzBackBill退单返回结果：{JsonConvert.SerializeObject(BackErrorMsg)} ");
                        return BackErrorMsg;
                    }

                    // Each table's Cost is copied from the checkout while that amount is still
                    // positive, before the checkout amounts are negated further down.
                    foreach (var tab in orderms.Tables)
                        tab.Cost = chkm.Cost;
                    var om = orderms;

                    var lstOrderDish = new List<OrderDishModel>();
                    // The flattened list holds the same dish objects as om's tables, so every
                    // change in the loop below is saved with om.
                    om.Tables.ToList().ForEach(x => lstOrderDish.AddRange(x.OrderDishes));

                    foreach (var d in lstOrderDish)
                    {
                        // Example: NumNum 5 and NumBack 2 give realNum 3, after which NumNum
                        // becomes 0 and NumBack 3.
                        var realNum = d.NumNum - d.NumBack;
                        d.ChUpflag = "N";

                        if (d.ChDishflag == "Y")
                        {
                            d.ChPresentflag = "N";
                            chkm.PointAmount = chkm.Allowance;
                        }

                        d.NumNum = 0;
                        d.NumBack = realNum;
                        d.NumPriceAddSuit = -d.NumPriceAddSuit;


                        if (d.Memo != null && d.Memo.Count > 0)
                        {
                            foreach (var m in d.Memo)
                            {
                                // A positive net memo quantity moves into NumBack, for example 2
                                // and 0 become 0 and 2. A zero or negative net value stays in
                                // NumNum with NumBack cleared, for example 1 and 1 become 0 and 0.
                                var memonum = m.NumNum - m.NumBack;
                                if (memonum > 0)
                                {
                                    m.NumNum = 0;
                                    m.NumBack = memonum;
                                }
                                else
                                {
                                    m.NumBack = 0;
                                    m.NumNum = memonum;
                                }
                                m.ChUpflag = "N";
                            }
                        }

                        d.NumAllowance = -d.NumAllowance;
                        // The count is negated only for flags "Y" and "C"; dishes with any other
                        // flag keep NumMcount unchanged.
                        if (d.ChMcountflag == "Y" || d.ChMcountflag == "C")
                            d.NumMcount = -d.NumMcount;

                        d.vch_impower = "0000";
                        // The log is built after the swap, so Qty is 0 minus realNum, for example
                        // -3 for the dish above.
                        d.Logs.Add(new OrderDishLogModel
                        {
                            OrderDishId = d.UUID,
                            Operdate = DateTime.Now,
                            OperID = Singleton<OperatorModel>.Instance.VchOperID,
                            Upflag = "N",
                            Memo = "退单",
                            Qty = d.NumNum - d.NumBack,
                            Impower = Singleton<OperatorModel>.Instance.VchOperID,
                            Reason = reason,
                            Type = Convert.ToInt32(OrderDishLogType.退单).ToString()
                        });
                    }

                    // cm and chkm are the same object, so each line below negates a field once in
                    // place, and Unpayno keeps the original pay number for the log memo.
                    var cm = chkm;
                    cm.Unpayno = chkm.Payno;
                    cm.Discount = -chkm.Discount;
                    cm.Cost = -chkm.Cost;
                    cm.Present = -chkm.Present;
                    cm.PayDiscount = -chkm.PayDiscount;
                    cm.Allowance = -chkm.Allowance;
                    cm.PointAmount = -chkm.PointAmount;
                    cm.State = "T";
                    cm.Upflag = "N";
                    cm.OperID = Singleton<OperatorModel>.Instance.VchOperID;
                    cm.DtOperdate = DateTime.Now;
                    foreach (var d in cm.Details)
                    {
                        // Payment mode "WP" has its Memo cleared. Every detail has its amounts
                        // negated so the reversal offsets the original payment.
                        if ("WP".Equals(d.PayModeNo.Trim()))
                            d.Memo = string.Empty;
                        d.Upflag = "N";
                        d.Payamount = -d.Payamount;
                        d.Change = -d.Change;
                        d.ChangeRmb = -d.ChangeRmb;
                        d.RealAmount = -d.RealAmount;
                        d.Face = -d.Face;
                    }
                    om.Upflag = "N";

                    var msg = string.Empty;

                    // The save receives om and cm by reference, and on failure msg carries the
                    // text that is logged and returned.
                    if (mgr_om.SaveOrderAndCheckout("1", ref om, ref cm, ref msg))
                    {
                        var cmds = new Dictionary<string, DbParameter[]>();

                        // Clears ch_payno on the bill row and sets iskz to '1', leaving the row
                        // without a settled pay number.
                        cmds.Add(($"update selrofen_kz_order_bill set " +
                                  $"kzorderno = '{SqlLiteral(kzorderno_org)}'," +
                                  $"iskz = '1',ch_payno = ''\r\n" +
                                  $"	 where ch_billno = '{SqlLiteral(billno)}'"), null);

                        //操作kz_orderlist表
                        sql = $"select 1 from kz_orderlist where vch_billno = '{SqlLiteral(billno)}' and vch_fTableCode = '{SqlLiteral(chkm.Tableno)}'";
                        // An existing kz_orderlist row for this bill and table is updated to state
                        // '2'; otherwise a new row is inserted.
                        if (db.ExecuteQueryAsSingle(sql, System.Data.CommandType.Text).TryInt() > 0)
                        {
                            sql = $"update kz_orderlist set " +
                                  $"vch_fOrderNum = '{SqlLiteral(kzorderno_org)}',vch_fOrderState = '2',vch_state = '0',vch_payno = '' \r\n\t\t" +
                                  $"where vch_billno = '{SqlLiteral(billno)}' and vch_fTableCode = '{SqlLiteral(chkm.Tableno)}'";
                            cmds.Add(sql, null);
                        }
                        else
                        {
                            var formate = @"INSERT INTO kz_orderlist
(vch_fOrderNum, vch_fTableCode, vch_fOrderState,vch_billno, vch_state,date_createdate,date_operdate,int_cnt, vch_memo, vch_payno)
VALUES
(   '{0}','{1}','2',  '{2}', '0','{5}', '{5}', 0,  '{3}',  '{4}' )
";
                            // Placeholder {4} receives an empty string, so vch_payno is blank. {5}
                            // fills both the create and operate dates with the current time, and
                            // the reason goes into vch_memo.
                            sql = string.Format(formate, SqlLiteral(kzorderno_org), SqlLiteral(chkm.Tableno), SqlLiteral(billno), SqlLiteral(reason), "", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                            cmds.Add(sql, null);
                        }
                        db.ExecuteNonQuery(cmds);

                        var memo = "原单号：" + cm.Unpayno;
                        CommonService.SaveSystemLog("前台营业日志", "退单", memo, "消费单", cm.Billno, Singleton<OperatorModel>.Instance.VchOperID, Singleton<OperatorModel>.Instance.VchOperID);

                        //退后厨菜
                        var oredrMasterModelForDishOut = mgr_om.GetOrderMasterModelByPayNo(billno.Trim(), cm.Payno);
                        if (oredrMasterModelForDishOut != null && om != null)
                        {
                            om.Tables.ToList().ForEach(y =>
                            {
                                y.OrderDishes.ToList().ForEach(z =>
                                {
                                    oredrMasterModelForDishOut.Tables.ToList().ForEach(x =>
                                    {
                                        x.OrderDishes.ToList().Where(n => n.ChDishno.Equals(z.ChDishno) && n.VchSpec == z.VchSpec).ToList().ForEach(p =>
                                        {
                                            p.NumBack = z.NumBack;
                                        });
                                    });
                                });
                            });

                            //全单标签打印接口
                            GKitchenLabelPrinter.DishOutCommand(oredrMasterModelForDishOut, false);

                        }

                        // The printer is set up for the first table's number, and the checkout
                        // slip prints only if that setup returns true.
                        if (GPosDevice.InitPrinter(false, true, false, om.Tables[0].TableNo, "1"))
                        {
                            //退单后需要打印结账单！！！
                            GPosDevice.PrintData(om, cm, "结账单");
                        }
                        BackErrorMsg.State = true;
                    }
                    else
                    {
                        Logger.KZLog("退单失败：" + msg);
                        BackErrorMsg.Msg = "退单失败：" + msg;
                        BackErrorMsg.State = false;
                    }
                }
                catch (Exception ex)
                {
                    // The exception path logs the error and returns its message directly, so it
                    // skips the final result log below.
                    Logger.KZLog("退单异常", ex);
                    return new APIResult
                    {
                        State = false,
                        Msg = ex.Message
                    };
                }
            }

            // Only the success path and a failed save reach this point; every guard returns
            // earlier with its own log line.
            Logger.KZLog($"KzBackBill退单返回结果：{JsonConvert.SerializeObject(BackErrorMsg)} ");
            return BackErrorMsg;
        }
    }
}
