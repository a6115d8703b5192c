/*
 * Settles one table's bill and records which external order number paid it. The method rebuilds an
 * order master from the temporary order for the table and recomputes the amount due. It rejects
 * the request when that amount differs from the amount the caller sends. It then builds payment
 * detail rows and saves the order and checkout through one of two save paths, chosen by shop mode.
 * After a successful save it queues bookkeeping SQL (order-number link, order list, temp-row
 * cleanup, pickup row) and runs it in one batch, writes system logs and starts kitchen printing on
 * a background task. The caller sees the rebuilt order and checkout through the two ref
 * parameters.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using JalviNo.Dinner.KZSocketMiddleware.Interface;
using JalviNo.Dinner.KZSocketMiddleware.Model;
using JalviNo.Dinner.WCT3.KZClientService.Common;
using JalviNo.Dinner.WCT3.KZClientService.Services;
using EVMETOR.Client.Common;
using EVMETOR.Client.Common.Business;
using EVMETOR.Core;
using EVMETOR.Core.Utils;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Services.BaseData;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Services.Sys;
using EVMETOR.PGSQLServer;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace EVMETOR.KZService.Service
{
    public partial class OrderKZClientServiceForNORVANIX : BaseService, IOrderClientService
    {
        #region 埋单
        /// <summary>
        /// Returns an APIResult whose State is true only when the save and the bookkeeping batch
        /// both finish. Every early return and every caught exception leaves State false and puts
        /// the reason in Msg. currentOrder and _checkout are dereferenced before the try block, so
        /// a null for either throws to the caller instead of becoming a failed result. On success,
        /// currentOrder refers to a new object built here, not the one passed in.
        /// </summary>
        private APIResult FinishPay(string kzorderno, string kind, decimal cost, List<PayMethodInfo> paymodeList, decimal payamount
           , string out_trade_no, int personnum, decimal MJJE, string ticketno, decimal ticketamt
           , string shopmode, string fPaySource, string fRemark, string fEatModel, string fScheduledTime
           , ref CheckoutMasterModel _checkout, ref OrderMasterModel currentOrder)
        {
            // Reads currentOrder.Billno from the incoming order, which is replaced further down,
            // so the log shows the bill number the caller supplied.
            Logger.KZLog($"开始结账：Billno[{currentOrder.Billno}] Tableno[{_checkout.Tableno}]  kind:{kind} shopmode:{shopmode}  ");
            // Starting with State false lets every early return below report failure without
            // setting State again.
            APIResult result = new APIResult() { State = false };
            string msg = string.Empty;
            // The original number must be kept because currentOrder is replaced and its Billno may
            // be rewritten from a T prefix to a B prefix. The saved value drives the memo lookup,
            // the B-prefix test before saving, UpdateOrderdishNo and RollBackDishNo.
            string tempBillno = currentOrder.Billno;  //暂存临时单号
            // Used to pick the matching table out of the temporary order, since the temp bill can
            // hold several tables.
            var tableno = _checkout.Tableno;
            // This helper uses PgConfig's connection string and carries the bookkeeping batch. The
            // count and memo queries go through a second helper built from GlobalConfig.
            PGSqlHelper sqlHelper = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings);
            //扫码点餐
            var shopModeInt = shopmode == "1" ? "1" : "0";
            // Any kind other than "0" is treated as "1". For example, null or "2" both mean
            // checkout only.
            var kindInt = kind == "0" ? "0" : "1"; //结账方式：0-结账并打印小票  1-仅结账
            #region 初始化结账ORDERMASTER
            try
            {
                //获取餐桌
                var mTableService = ServiceProxy.Create<IDiningTableService>();
                DiningTableModel objTable = null;
                // In shop mode "0" no table lookup happens. The model is built from the checkout's
                // own numbers, so the not-found check below cannot trigger on this path.
                if (shopModeInt == "0")
                {
                    objTable = new DiningTableModel()
                    {
                        Tableno = _checkout.Tableno,
                        Billno = _checkout.Billno
                    };
                }
                else
                {
                    // Only shop mode "1" reads the stored table, which may return null for an
                    // unknown table number.
                    objTable = mTableService.GetTableByNo(_checkout.Tableno);
                }
                if (objTable == null)
                {
                    msg = $"餐桌号[{_checkout.Tableno}]不存在！";
                    Logger.KZLog(msg);
                    result.Msg = msg;
                    return result;
                }
                // For an unopened table the bill number is borrowed from the checkout. This makes
                // the prefix-free comparison below compare the checkout number with itself, so it
                // passes whenever the request is not rejected here.
                if (string.IsNullOrEmpty(objTable.Billno))
                {
                    msg = $"该餐桌[{_checkout.Tableno}]未开台！";
                    Logger.KZLog(msg);
                    objTable.Billno = _checkout.Billno;
                    if (kindInt == "1" && shopModeInt == "1") //只结账时、未开台，需要提示；结账并打印小票时，称为预结
                    {
                        result.Msg = msg;
                        return result;
                    }
                }
                //。。判断扫码单号。。
                if (shopModeInt == "1")
                {
                    // The first character is ignored, so "T000123" and "B000123" count as the same
                    // bill, because both reduce to "000123". An empty bill number makes Substring
                    // throw, and the catch turns that into a failed result.
                    if (objTable.Billno.Substring(1) != _checkout.Billno.Substring(1))
                    {
                        msg = $"餐桌[{_checkout.Tableno}]当前单号[{objTable.Billno}]与扫码结账单号[{_checkout.Billno}]不匹配，请问询服务员！";
                        Logger.KZLog(msg);
                        result.Msg = msg;
                        return result;
                    }
                }
                //获取点菜
                var tempBillInfo = ServiceProxy.Create<IOrderTempService>().GetWCTOrderTempByBillNo(_checkout.Billno);
                // A missing temp order means nothing is left to settle for this bill, so the
                // method stops before building anything.
                if (tempBillInfo == null)
                {
                    msg = $"餐桌[{_checkout.Tableno}]获取点菜信息失败，可能已经结账完成，请问询服务员！";
                    Logger.KZLog(msg);
                    result.Msg = msg;
                    return result;
                }
                if (_checkout.VipMember != null)
                {
                    // 顾客卡主卡号
                    var basememberno = _checkout.VipMember.Memberno;
                    // Every dish on every table of the temp bill gets the member number, not only
                    // the dishes on the table being settled.
                    tempBillInfo.Tables.ToList().ForEach(t =>
                    {
                        t.OrderDishes.ToList().ForEach(d => { d.VchMemberno = basememberno; });  //点菜主卡号以结账主卡号为主
                    });
                }
                //cashier setting
                var cashierset = CommFunc.GetCashierSetting(ClientConfig.Current.PosNo);
                // The operator singleton's VchOperID is stamped on the table row and on each
                // payment detail built here.
                var operInfo = Singleton<OperatorModel>.Instance;
                //构建结账MASTER
                currentOrder = new OrderMasterModel()
                {
                    OperDate = DateTime.Now,
                    OperID = operInfo.VchOperID
                };
                currentOrder.Billno = tempBillInfo.Billno;
                // Business is "2" for shop mode "1" and "1" otherwise.
                currentOrder.Business = shopModeInt == "1" ? "2" : "1";
                currentOrder.Busmode = tempBillInfo.Busmode;
                currentOrder.Bustype = tempBillInfo.Bustype;
                currentOrder.MainTableno = tempBillInfo.MainTableno;
                currentOrder.OperID = tempBillInfo.OperID;
                currentOrder.OperDate = tempBillInfo.OperDate;
                currentOrder.State = tempBillInfo.State;
                currentOrder.Workno = tempBillInfo.Workno;
                currentOrder.FlowNo = tempBillInfo.FlowNo;
                var payModeService = ServiceProxy.Create<IPayModeService>();
                var orderService = ServiceProxy.Create<IOrderMasterService>();
                var lstPayMode = payModeService.GetAllPayMode();
                // Only the table matching the checkout's table number is settled; other tables on
                // the same temp bill are left as they are.
                var table = tempBillInfo.Tables.FirstOrDefault(x => x.TableNo == tableno);
                if (table == null)
                {
                    msg = $"餐桌[{_checkout.Tableno}]获取点菜信息失败！";
                    Logger.KZLog(msg);
                    result.Msg = msg;
                    return result;
                }
                var dishs = table.OrderDishes;
                // Each dish line contributes (NumNum - NumBack) * NumPrice + NumPriceAdd, with
                // NumPriceAdd added once per line. For example, 3 ordered, 1 returned, price 10
                // and add-on 2 gives 2 * 10 + 2 = 22.
                currentOrder.Tables.Add(new OrderTableModel()
                {
                    TableNo = _checkout.Tableno,
                    Person = personnum,
                    Billno = table.Billno,
                    Deposit = table.Deposit,
                    MarkId = table.MarkId,
                    Memo = table.Memo,
                    TableName = table.TableName,
                    Waiter = table.Waiter,
                    WayName = table.WayName,
                    WayNo = table.WayNo,
                    Workno = table.Workno,
                    OperID = operInfo.VchOperID,
                    DtOperdate = DateTime.Now,
                    Upflag = "N",
                    State = "1",
                    ChOrigin = "WS",
                    OrderDishes = dishs,
                    Cost = dishs.Sum(o => (o.NumNum - o.NumBack) * o.NumPrice + o.NumPriceAdd)
                });
                //订单详情ChPosNo赋值
                currentOrder.Tables[0].OrderDishes.ToList().ForEach(x => x.PosNo = ClientConfig.Current.PosNo);
                // The comparison right after this call reads _checkout.Due, so this call must run
                // first, on the order that now holds only the settled table.
                _checkout.Calcuate(currentOrder, null, "02");

                //跟对结账金额
                if (_checkout.Due != cost)
                {
                    // Decimal comparison is exact, so 100.00 and 100 match, but 99.99 against a
                    // due of 100 rejects the request.
                    msg = $"餐桌[{_checkout.Tableno}] [{_checkout.Billno}]结账金额[{cost}]与实际应收金额[{_checkout.Due}]不一致，请问询服务员！";
                    Logger.KZLog(msg);
                    result.Msg = msg;
                    return result;
                }
                //实收金额
                _checkout.Invoice = _checkout.Due;
                // An existing Bustype on the checkout is kept; only a null one is filled from the
                // order.
                if (_checkout.Bustype == null)
                {
                    _checkout.Bustype = currentOrder.Bustype;
                }
                // Counts earlier settled checkout rows for this bill that have state Y and a
                // non-zero cost. Any such row marks the order as a further partial payment.
                var sql = $"select count(1) from selrofen_u_checkout_master where ch_billno = '{currentOrder.Billno}' and ch_state = 'Y' and num_cost != 0 ";
                PGSqlHelper orderdb = new PGSqlHelper(GlobalConfig.Current.PGSQLConnectionStrings);
                var hasPayCount = orderdb.ExecuteQueryAsSingle(sql, System.Data.CommandType.Text);
                // A null scalar is treated as no earlier payments, so Convert.ToInt32 below
                // receives 0.
                if (hasPayCount == null) hasPayCount = 0;
                if (Convert.ToInt32(hasPayCount) > 0)
                {
                    currentOrder.IsMultPay = true;  //账单已存在已结账记录，设置为部分结账
                }

                // With pay source "1" the memo comes from the temp table row of the original bill
                // number, and it replaces the table memo only when that row has non-empty text.
                // Any other source uses fRemark directly; a null fRemark makes the ToString call
                // throw into the catch.
                if (fPaySource == "1")
                {
                    string sqlmemo = $"select vch_memo from selrofen_u_tmp_table where trim(ch_billno) = '{tempBillno.Trim().Replace("'", "''")}' and trim(ch_tableno) = '{_checkout.Tableno.Trim().Replace("'", "''")}' limit 1";
                    var tempmemo = orderdb.ExecuteQueryAsSingle(sqlmemo, CommandType.Text);
                    Logger.KZLog("查询原开台备注：" + sqlmemo.ToString());
                    if (tempmemo != null && !string.IsNullOrEmpty(tempmemo.ToString()))
                    {
                        Logger.KZLog("查询到原开台备注：" + tempmemo.ToString());
                        currentOrder.Tables[0].Memo = tempmemo.ToString();
                    }
                }
                else
                {
                    Logger.KZLog("开台备注：" + fRemark.ToString());
                    currentOrder.Tables[0].Memo = fRemark;
                }
                // Because StrOpeId is fixed here, both detail blocks below set OfflineWxpayflag to
                // "Y".
                var StrOpeId = "ZK";
                //构建结账DETAIL
                //1、构建支付方式
                #region 支付方式
                var _checkout_detailList = ConvertKZPayListToLocalPayList(paymodeList, _checkout, lstPayMode, operInfo.VchOperID);
                // An empty converted list aborts the request, and the message carries the
                // serialized incoming pay list.
                if (_checkout_detailList.Count == 0)
                {
                    msg = $"餐桌[{_checkout.Tableno}]结账未查询到收银方式[{JsonConvert.SerializeObject(paymodeList)}]，请问询服务员！";
                    Logger.KZLog(msg);
                    result.Msg = msg;
                    return result;
                }
                // Clearing first replaces any rows already on the checkout with the converted
                // list, so rows from a previous call do not accumulate.
                _checkout.Details.Clear();
                foreach (var _checkout_detail in _checkout_detailList)
                {
                    _checkout.Details.Add(_checkout_detail);
                }
                #endregion

                {
                    //1.1现金券
                    if (MJJE != decimal.Zero)
                    {
                        // SingleOrDefault throws if pay mode "YY" appears more than once. If it is
                        // missing, reading Paymodeno below throws; in both cases the catch returns
                        // the error.
                        PayModeModel paymodeModel_ = lstPayMode.Where(p => p.Paymodeno.Equals("YY")).SingleOrDefault();
                        CheckoutDetailModel detail_ = new CheckoutDetailModel();
                        detail_.DtOperdate = DateTime.Now;
                        // The absolute value records a negative MJJE as a positive payment. For
                        // example, -5 becomes 5 in Face, Payamount and RealAmount.
                        detail_.Face = Math.Abs(MJJE);
                        detail_.Payno = _checkout.Payno;
                        // FlowID continues the sequence after the rows already added. For example,
                        // two converted rows give this row FlowID 3.
                        detail_.FlowID = _checkout.Details.Count + 1;
                        detail_.OperID = operInfo.VchOperID;
                        detail_.PayMode = paymodeModel_;
                        detail_.Payamount = Math.Abs(MJJE);
                        detail_.RealAmount = Math.Abs(MJJE);
                        detail_.ChangeRmb = decimal.Zero;
                        detail_.PayModeNo = paymodeModel_.Paymodeno;
                        detail_.Rate = paymodeModel_.Rate;
                        detail_.Upflag = "N";
                        detail_.Computer = vchComputer;
                        detail_.PosNo = ClientConfig.Current.PosNo;
                        detail_.Memo = "";
                        detail_.VoucherName = "";
                        detail_.Kind = "U";
                        detail_.MemberNo = _checkout.VipMember == null ? "" : _checkout.VipMember.Memberno;
                        detail_.OfflineWxpayflag = StrOpeId == "WP" ? "N" : "Y";
                        _checkout.Details.Add(detail_);
                    }

                    //1.2门票
                    if (ticketamt != decimal.Zero)
                    {
                        // The ticket row uses pay mode "WW" and keeps ticketamt's sign. The ticket
                        // number is stored both as TicketNo and as VoucherName.
                        PayModeModel paymodeModel_ = lstPayMode.Where(p => p.Paymodeno.Equals("WW")).SingleOrDefault();
                        CheckoutDetailModel detail_ = new CheckoutDetailModel();
                        detail_.DtOperdate = DateTime.Now;
                        detail_.Payno = _checkout.Payno;
                        detail_.Face = ticketamt;
                        detail_.FlowID = _checkout.Details.Count + 1;
                        detail_.OperID = operInfo.VchOperID;
                        detail_.PayMode = paymodeModel_;
                        detail_.Payamount = ticketamt;
                        detail_.RealAmount = ticketamt;
                        detail_.ChangeRmb = decimal.Zero;
                        detail_.PayModeNo = paymodeModel_.Paymodeno;
                        detail_.Rate = paymodeModel_.Rate;
                        detail_.Upflag = "N";
                        detail_.Computer = vchComputer;
                        detail_.PosNo = ClientConfig.Current.PosNo;
                        detail_.Memo = "";
                        detail_.TicketNo = ticketno;
                        detail_.VoucherName = ticketno;
                        detail_.Kind = "U";
                        detail_.MemberNo = _checkout.VipMember == null ? "" : _checkout.VipMember.Memberno;
                        detail_.OfflineWxpayflag = StrOpeId == "WP" ? "N" : "Y";
                        _checkout.Details.Add(detail_);
                    }
                    {
                        // With foodNoKind set to "1", the tests below select the "A" prefix and an
                        // empty result.Data whatever the shop mode.
                        var foodNoKind = "1";
                        if (string.IsNullOrEmpty(_checkout.GetFoodNo))
                        {
                            if (shopModeInt == "0" && foodNoKind == "0")
                            {
                                // The pickup number is a letter plus the last four characters of
                                // the bill number. For example, "B000123" gives "A0123". A bill
                                // number shorter than four characters makes Substring throw.
                                _checkout.GetFoodNo = "B" + _checkout.Billno.Substring(_checkout.Billno.Length - 4, 4);
                            }
                            else
                            {
                                _checkout.GetFoodNo = "A" + _checkout.Billno.Substring(_checkout.Billno.Length - 4, 4);
                            }
                            // currentOrder only receives the number when it is generated here;
                            // after a successful save it is copied again from the checkout.
                            currentOrder.GetFoodNo = _checkout.GetFoodNo;
                        }
                        if (shopModeInt == "0" && foodNoKind == "0")
                        {
                            // result.Data is set before the save, so a failed result can still
                            // carry it.
                            result.Data = _checkout.GetFoodNo;
                        }
                        else
                        {
                            result.Data = "";
                        }
                        var gGeneralInfo = ServiceProxy.Create<ISysParameterService>().GetGeneralSetting(ClientConfig.Current.PosNo);
                        // In shop mode "1", when the general setting does not allow automatic
                        // checkout for this mode, the order is saved as a prepayment.
                        if (shopModeInt == "1" && !gGeneralInfo.AutoCheckoutForSM)
                        {
                            currentOrder.IsPrePay = true;
                        }

                        if (fPaySource == "1")
                        {
                            // The external order number is attached to the checkout only for pay
                            // source "1". The bookkeeping SQL below uses the kzorderno parameter
                            // in every case.
                            _checkout.kzorderno = kzorderno;
                        }
                        //获取赠送信息
                        decimal _giftTotalAmt = 0;
                        // For each gift series, this sums the discounted net amount of non-present
                        // dishes whose type matches the series and converts it into gift units.
                        // The total is then rounded down to whole multiples of Gift_Minamount.
                        var seriesList = ServiceProxy.Create<IClsService>().GetGiftSeries();
                        if (seriesList != null && seriesList.Count > 0)
                        {
                            int _unitCount = 0;
                            foreach (var item in seriesList)
                            {
                                var _tempDishList = currentOrder.Tables[0].OrderDishes.ToList().FindAll(x => x.ChPresentflag != "Y" && x.Dish != null && x.Dish.ChTypeno.Trim() == item.ChSeriesno.Trim());
                                if (_tempDishList != null && _tempDishList.Count > 0)
                                {
                                    // IntDiscount is a percentage. A dish priced 50 with net
                                    // quantity 2 and IntDiscount 90 contributes 50 * 2 * 0.9 = 90.
                                    var _tempTotalAmt = _tempDishList.Sum(x => (x.NumPrice * (x.NumNum - x.NumBack) * Convert.ToDecimal(x.IntDiscount * 0.01)));
                                    if (_tempTotalAmt >= item.NumGiftunit && item.NumGiftamount != 0)
                                    {
                                        // This product is only used as a zero test. A series whose
                                        // product comes to zero adds no units.
                                        var _tempCount = cashierset.Gift_Minamount * item.NumGiftunit / item.NumGiftamount;
                                        if (_tempCount != 0)
                                        {
                                            // A series total of 250 with NumGiftunit 100 and
                                            // NumGiftamount 10 adds truncate(2.5 * 10) = 25 units.
                                            _unitCount = _unitCount + Convert.ToInt32(Math.Truncate(Convert.ToDecimal(_tempTotalAmt / item.NumGiftunit) * Convert.ToDecimal(item.NumGiftamount)));
                                        }
                                    }
                                }
                            }
                            // With 25 units and Gift_Minamount 10, truncate(25 / 10) * 10 gives a
                            // gift total of 20.
                            _giftTotalAmt = Math.Truncate(Convert.ToDecimal(_unitCount / cashierset.Gift_Minamount)) * Math.Truncate(cashierset.Gift_Minamount);
                        }
                        if (_giftTotalAmt > 0)
                        {
                            // A zero result leaves whatever Gift value the checkout already had.
                            _checkout.Gift = _giftTotalAmt;
                        }


                        var checkoutMsg = string.Empty;
                        bool isOk = false;
                        // Shop mode "1" saves through the table-order path. The other mode uses
                        // the order service after possibly renumbering the bill.
                        if (shopModeInt == "1")
                        {
                            var isUse = false;
                            // isUse is true for checkout-only requests. For checkout-and-print it
                            // is true only when the original bill number already started with "B".
                            if (kindInt == "1" || (kindInt == "0" && tempBillno.StartsWith("B")))
                            {
                                isUse = true;
                            }
                            isOk = Wct3BusinessService.SaveTableOrderForKZPay(currentOrder, _checkout, isUse, ref checkoutMsg);
                        }
                        else
                        {
                            // A bill prefixed "T" is renamed to "B" with the same remainder, for
                            // example "T000123" to "B000123". The new number is set on the order,
                            // the checkout, the table, each dish and each dish memo so that all
                            // saved rows agree.
                            if (currentOrder.Billno.StartsWith("T"))
                            {
                                var billno1 = currentOrder.Billno;
                                billno1 = "B" + billno1.Substring(1);
                                currentOrder.Billno = billno1;
                                _checkout.Billno = billno1;
                                currentOrder.Tables[0].Billno = billno1;
                                currentOrder.Tables[0].OrderDishes.ToList().ForEach(x =>
                                {
                                    x.ChBillno = billno1;
                                    if (x.Memo != null)
                                        x.Memo.ToList().ForEach(t =>
                                        {
                                            t.ChBillno = billno1;
                                        });
                                });

                                // Stored dish rows are renamed before the save. On a failed save,
                                // RollBackDishNo is called with the original number and the
                                // table's current number.
                                UpdateOrderdishNo(tempBillno, billno1, currentOrder.Tables[0].TableNo);
                            }
                            isOk = orderService.SaveOrderAndCheckout("0", ref currentOrder, ref _checkout, ref checkoutMsg);
                        }

                        if (isOk)
                        {
                            currentOrder.GetFoodNo = _checkout.GetFoodNo;
                            //更新支付信息
                            var sqlKzorderno = kzorderno?.Replace("'", "''");
                            var sqlTableno = _checkout.Tableno?.Replace("'", "''");
                            var dic = new Dictionary<string, DbParameter[]>();
                            // An existing link row for this bill and external order is updated
                            // with the new pay number; otherwise a new row is inserted. Either
                            // statement is only queued in dic at this point.
                            sql = $"select 1 from selrofen_kz_order_bill where ch_billno = '{_checkout.Billno}' and kzorderno = '{sqlKzorderno}'";
                            if (sqlHelper.ExecuteQueryAsSingle(sql, CommandType.Text).TryInt() > 0)
                            {
                                dic.Add($@"update selrofen_kz_order_bill set ch_payno = '{_checkout.Payno}',iskz = '0',dt_operdate = '{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")}'
	 where ch_billno = '{_checkout.Billno}' and kzorderno = '{sqlKzorderno}'", null);
                            }
                            else
                            {
                                sql = $@"INSERT INTO selrofen_kz_order_bill
(kzorderno, ch_billno, dt_operdate,ch_payno, iskz)
VALUES
(   '{sqlKzorderno}','{_checkout.Billno}', '{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") }', '{_checkout.Payno}',  '0' )
";
                                dic.Add(sql, null);
                            }

                            // The existence check matches on bill, table and pay number. The
                            // update resets the order state fields and int_cnt to 0 for that bill
                            // and table.
                            sql = $@"select 1 from kz_orderlist where vch_billno = '{_checkout.Billno}' and vch_fTableCode = '{sqlTableno}' and vch_payno = '{_checkout.Payno}'";
                            if (sqlHelper.ExecuteQueryAsSingle(sql, CommandType.Text).TryInt() > 0)
                            {
                                sql = $@"update kz_orderlist set vch_fOrderNum = '{sqlKzorderno}',vch_fOrderState = '1',vch_state = '0',int_cnt= 0
		where vch_billno = '{_checkout.Billno}' and vch_fTableCode = '{sqlTableno}'";
                                dic.Add(sql, null);
                            }
                            else
                            {
                                sql = $@"INSERT INTO kz_orderlist
(vch_fOrderNum, vch_fTableCode, vch_fOrderState,vch_billno, vch_state,date_createdate,date_operdate,int_cnt, vch_memo, vch_payno)
VALUES
(   '{sqlKzorderno}','{sqlTableno}','1',  '{_checkout.Billno}', '0','{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") }', '{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") }', 0,  '{""}',  '{_checkout.Payno}' )
";
                                dic.Add(sql, null);
                            }

                            // Only shop mode "0" deletes the temporary dish and dish-memo rows for
                            // this bill and table.
                            if (shopModeInt == "0")
                            {
                                sql = $@"{"".PadLeft(1, ' ')}DELETE FROM selrofen_u_tmp_orderdish WHERE ch_billno = '{_checkout.Billno}' AND ch_tableno = '{_checkout.Tableno.Trim().Replace("'", "''")}' ";
                                dic.Add(sql, null);

                                sql = $@"{"".PadLeft(1, ' ')}DELETE FROM selrofen_u_tmp_orderdish_memo WHERE ch_billno = '{_checkout.Billno}' AND ch_tableno = '{_checkout.Tableno.Trim().Replace("'", "''")}' ";
                                dic.Add(sql, null);
                            }

                            // Only for checkout-and-print in shop mode "0" with eat model "2".
                            // fEatModel is set on the order only here, and the print labels
                            // further down read it.
                            if (kindInt == "0" && shopModeInt == "0" && fEatModel == "2")
                            {
                                // 自取
                                currentOrder.fEatModel = fEatModel;
                                // The value is split on '^' as time^name^phone. An empty or
                                // missing time falls back to the current time, and missing name or
                                // phone become empty. A null fScheduledTime makes Split throw into
                                // the catch.
                                string[] arryScheduledTime = fScheduledTime.Split('^');
                                string stF_Diningtime = arryScheduledTime.Length > 0 && !string.IsNullOrWhiteSpace(arryScheduledTime[0]) ? arryScheduledTime[0] : DateTime.Now.GetGeneralTimeString("yyyy-MM-dd HH:mm:ss");
                                string stF_Bill_Name = arryScheduledTime.Length > 1 ? arryScheduledTime[1] : "";
                                string stF_Bill_phone = arryScheduledTime.Length > 2 ? arryScheduledTime[2] : "";

                                currentOrder.fScheduledTime = stF_Diningtime;
                                currentOrder.Diningtime = stF_Diningtime.TryDateTime().Value;

                                // Writes the pickup record with the checkout's cost, discount,
                                // present and allowance values, pay flag Y, origin "KZ", the
                                // pickup number and a sequential GUID as uuid. Name and phone have
                                // their quotes doubled.
                                sql = $@" insert into	selrofen_u_togo
 (   ch_billno , num_cost , num_discount ,num_present , num_blotout ,num_intend ,vch_togo_operID ,vch_address ,vch_person ,vch_tel ,
    vch_operid ,dt_operdate , dt_deliver ,ch_payflag ,ch_payno ,ch_upflag ,vch_memo ,ch_wxpayno ,num_allowance , ch_state ,
ws_flag,  ch_origin, ch_getfoodno,dayseq,dt_orderdate,dt_diningtime,ch_billnoonline,vch_discountmemo,uuid)
                                                                            VALUES  ( 
    '{currentOrder.Billno}', {_checkout.Cost} , {_checkout.Discount} ,{_checkout.Present} , {0} , {0},'{""}' ,'{""}' , '{stF_Bill_Name.Replace("'", "''")}' ,'{stF_Bill_phone.Replace("'", "''")}' ,
'{_checkout.OperID}' ,'{_checkout.DtOperdate.GetGeneralTimeString("yyyy-MM-dd HH:mm:ss")}' , '{currentOrder.Diningtime.GetGeneralTimeString("yyyy-MM-dd HH:mm:ss") }' , '{"Y"}' , '{_checkout.Payno}' , '{"N"}' ,'{""}' ,   '{""}' ,{_checkout.Allowance} ,  '{""}' ,
'{"Y"}' , '{"KZ"}','{_checkout.GetFoodNo}',  '{""}','{currentOrder.OperDate.GetGeneralTimeString("yyyy-MM-dd HH:mm:ss")}','{currentOrder.Diningtime.GetGeneralTimeString("yyyy-MM-dd HH:mm:ss")}', '{""}','{""}','{ ((object)EVMETOR.Core.Extensions.SequentialGUID(Guid.NewGuid())).ToStr("") }' )";
                                dic.Add(sql, null);
                            }

                            // Every queued statement runs in this one call. If it throws, the
                            // catch reports failure even though the order and checkout save above
                            // has already run.
                            sqlHelper.ExecuteNonQuery(dic);

                            result.State = true;
                            result.Msg = "成功";

                            string vchOpertype = "埋单";
                            string logInfo = string.Format("客至埋单金额：{0},结算单号：{1}", _checkout.Due, _checkout.Payno);
                            // One log entry covers the whole settlement, followed by one entry per
                            // payment detail.
                            EVMETOR.Client.Common.Business.CommonService.SaveSystemLog("前台营业日志",
                                vchOpertype, logInfo, "消费单", _checkout.Billno, Singleton<OperatorModel>.Instance.VchOperID, Singleton<OperatorModel>.Instance.VchOperID);
                            foreach (var item in _checkout.Details)
                            {
                                vchOpertype = "收银";
                                logInfo = string.Format("使用收银方式{0}付款：{1}", item.PayMode.Paymode, item.RealAmount);
                                EVMETOR.Client.Common.Business.CommonService.SaveSystemLog("前台营业日志",
                                    vchOpertype, logInfo, "消费单", _checkout.Billno, Singleton<OperatorModel>.Instance.VchOperID, "");
                            }
                            // Only the last logInfo reaches this log, which is the line for the
                            // last payment detail.
                            Logger.KZLog(logInfo);


                            // Kitchen printing runs for shop mode "0", and for shop mode "1" only
                            // when kind is "0".
                            if (shopModeInt == "0" || (shopModeInt == "1" && kindInt == "0"))
                            {
                                // The serialize-and-deserialize round trip gives the background
                                // task its own copy of the order, so later changes the caller
                                // makes to currentOrder do not reach the printers.
                                byte[] slzBuf = SerializationHelper.SerializeObjectToBytes(currentOrder);
                                OrderMasterModel printOrder = SerializationHelper.DeserializeObjectFromBytes<OrderMasterModel>(slzBuf);
                                // The task is not awaited, so print errors do not change the
                                // result, which is already marked successful.
                                Task.Factory.StartNew(() =>
                                {
                                    GKitchenLabelPrinter.KitchenPrint(printOrder, printOrder.fEatModel == "2" ? "[自取]厨打单" : "厨打单");  //自动打印
                                    GKitchenLabelPrinter.DishOutPrint(printOrder, printOrder.fEatModel == "2" ? "[自取]出品单" : "出品单");
                                    GKitchenLabelPrinter.LabelPrint(printOrder, "1");
                                    GKitchenLabelPrinter.DishOutCommand(printOrder);
                                });
                            }
                        }
                        else
                        {
                            // Undoes the dish renumbering done before the save, using the original
                            // bill number and the table's current one.
                            RollBackDishNo(tempBillno, currentOrder.Tables[0].Billno, currentOrder.Tables[0].TableNo);
                            Logger.KZLog($"客至埋单异常：{checkoutMsg}");
                            var vchOpertype = "埋单";
                            var logInfo = $"客至埋单异常：{checkoutMsg}";
                            EVMETOR.Client.Common.Business.CommonService.SaveSystemLog("前台营业日志",
                                vchOpertype, logInfo, "消费单", _checkout.Billno, Singleton<OperatorModel>.Instance.VchOperID, Singleton<OperatorModel>.Instance.VchOperID);
                            result.State = false;
                            result.Msg = $"{logInfo}";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches every exception raised from the table lookup onward. The message shown
                // to the caller is ex.Message, while the log gets the full exception text.
                Logger.KZLog($"结账异常:{ex.ToString()}");
                result.State = false;
                result.Msg = ex.Message;
            }
            #endregion
            // Every success and failure path that does not return early reaches this single
            // return.
            return result;
        }
        #endregion
    }
}
