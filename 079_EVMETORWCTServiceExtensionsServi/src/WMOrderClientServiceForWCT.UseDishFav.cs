/*
 * Applies member dish coupons to a pending order, records a finished takeaway order, and hands out
 * bill numbers and next line ids to ordering clients. UseDishFav loads the member's coupons and
 * the temporary order through service proxies, edits the order's dish lines in memory for each
 * coupon, and then saves the whole order in one PostgreSQL transaction. Finnish inserts one
 * takeaway row into selrofen_u_togo, with totals summed from the bill's unpaid lines, and skips
 * bills already recorded. Bill numbers from GetBillNo start with "T". Finnish's duplicate check
 * and GetOrderIntId also look such a bill up under its "B" form.
 */
using JalviNo.Dinner.WCT3.ClientService.Services;
using JalviNo.Dinner.SocketMiddleware.Interface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using JalviNo.Dinner.SocketMiddleware.Model;
using JALVINO.BCP;
using EVMETOR.Middleware;
using System.Data;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Data;
using EVMETOR.Core;
using Npgsql;
using System.Data.Common;
using EVMETOR.Client.Common.Business;
using EVMETOR.Core.Data.Mapping;
using EVMETOR.Middleware.Entities.Pos;
using AutoMapper;
using EVMETOR.Middleware.Services;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Client.Common;
using EVMETOR.Middleware.Services.Vip;
using EVMETOR.Middleware.Models.Vip;
using EVMETOR.Middleware.Models.BaseData;

namespace EVMETOR.WCTServiceExtensions.Service
{
    public partial class WMOrderClientServiceForWCT : BaseService, IWMOrderClientService, ISocketServiceBase
    {
        /// <summary>
        /// 使用菜品优惠券
        /// </summary>
        /// <param name="orderDishDishFavs"></param>
        /// <returns></returns>
        public APIResult UseDishFav(List<OrderDishDishFav> orderDishDishFavs)
       {
            // An empty or null request counts as success and returns before any service or
            // database is contacted.
            if (orderDishDishFavs == null || orderDishDishFavs.Count == 0)
            {
                return new APIResult() { State = true };
            }

            // Both proxies point at the configured server address. The coupon proxy is used once,
            // here. The spec proxy is used only by upgrade coupons.
            var _VipService = ServiceProxy.Create<IVipMember>(ClientConfig.Current.ServerAddress);
            var _DishService = ServiceProxy.Create<IVipMemberCalc>(ClientConfig.Current.ServerAddress);
            // Coupons are fetched once, for the branch and for the first item's member only. Every
            // item in the request is checked against this single list.
            var _TicketList = _VipService.GetDishTicketsByMemNoAndBranchNo(ClientConfig.Current.BranchNo, orderDishDishFavs[0].memberno, "2");

            // No coupons at all still reports State true, with a message and no changes saved.
            if (_TicketList == null || _TicketList.Count == 0)
            {
                Logger.WriteWCT3WMLog(string.Format("会员菜品券不存在：memberno[{0}] ", orderDishDishFavs[0].memberno));
                return new APIResult() { State = true, Msg = "线下未查询到可用菜品券" };
            }

            // The temporary order is loaded by the first item's bill number. An item carrying
            // another bill number will not find its line in the lookup below.
            var OrderTemp = ServiceProxy.Create<IOrderTempService>().GetWCTOrderTempByBillNo(orderDishDishFavs[0].billno);




            foreach (var item in orderDishDishFavs)
            {
                // The line must match the item's bill number and line id in the first table of the
                // loaded order.
                var _OrderDish = OrderTemp.Tables[0].OrderDishes.ToList().Find(x => x.ChBillno == item.billno && x.IntId == item.int_id);
                if (_OrderDish == null)
                {
                    Logger.WriteWCT3WMLog(string.Format("单号[{0}] 点菜序号[{1}]的菜不存在  ", item.billno, item.int_id));
                    // A missing line reports State false; a missing ticket still reports State
                    // true. Processing stops there and nothing is saved, including changes made
                    // to earlier items.
                    return new APIResult() { State = false, Msg = string.Format("单号[{0}] 点菜序号[{1}]的菜不存在  ", item.billno, item.int_id) };
                }

                // Coupons are matched by DishfavNo. If several share one, Find returns the first
                // in the list.
                var _DishTicket = _TicketList.Find(x => x.DishfavNo == item.ch_dishfavno);
                if (_DishTicket == null)
                {
                    Logger.WriteWCT3WMLog(string.Format("菜品券号[{0}]不存在  ", item.ch_dishfavno));
                    return new APIResult() { State = true, Msg = string.Format("菜品券号[{0}]不存在", item.ch_dishfavno) };
                }

                // Gift coupon: one unit of the line becomes a separate free line marked with
                // present flag "Y" and consult code "E". The original consult code is kept in
                // RenbenorSpecFlag.
                if (_DishTicket.TickeType == "0")//赠送菜
                {
                    // The clone is built before the original is changed, so it starts from the
                    // original's full values.
                    OrderDishModel _Orderdish = _OrderDish.DeepClone();
                    _Orderdish.ChPresentflag = "Y";
                    _Orderdish.DishTicketNo = _DishTicket.TicketNo;
                    _Orderdish.DishfavNo = _DishTicket.DishfavNo;
                    _Orderdish.NumNum = 1;
                    // The new line id is one above the highest id in the order.
                    // FlashOrderDishMemoIntId is called right after, following the id change.
                    // Example: ids 1..5 give the clone id 6.
                    _Orderdish.IntId = OrderTemp.Tables[0].OrderDishes.Max(a => a.IntId) + 1;
                    _Orderdish.FlashOrderDishMemoIntId();
                    _Orderdish.Ticket_int_id = _DishTicket.int_id;
                    _Orderdish.VipDishTicket = _DishTicket;

                    _Orderdish.RenbenorSpecFlag = _Orderdish.ChConsult;
                    _Orderdish.ChConsult = "E";

                    _Orderdish.VchMemo = "菜品券：" + _DishTicket.DishfavNo;
                    // The clone gets one unit's share of each memo quantity. Example: 3 units with
                    // a memo quantity of 6 give the clone a memo quantity of 2.
                    _Orderdish.Memo.ToList().ForEach(m =>
                    {
                        m.NumNum = m.NumNum / _OrderDish.NumNum;
                    });

                    // With more than one unit the original loses one unit and its per-unit memo
                    // share. With 3 units and memo 6 it keeps 2 units and memo 4. The memo step
                    // must run before NumNum is decremented, because it divides by the old
                    // quantity.
                    if (_OrderDish.NumNum > 1)
                    {
                        Logger.WriteWCT3WMLog(string.Format("菜品[{0}]数量[{1}]大于1，使用菜品赠送券进行拆分 ", _OrderDish.ChDishName + "(" + _OrderDish.ChDishno + ")", _OrderDish.NumNum));
                        _OrderDish.Memo.ToList().ForEach(m =>
                        {
                            m.NumNum = m.NumNum - (m.NumNum / _OrderDish.NumNum);
                        });
                        _OrderDish.NumNum--;
                        // Only a split gets a new UUID. When the line had a single unit, the clone
                        // replaces it and keeps the original UUID.
                        _Orderdish.UUID = Guid.NewGuid();
                    }
                    else
                    {
                        OrderTemp.Tables[0].OrderDishes.Remove(_OrderDish);
                    }
                    OrderTemp.Tables[0].OrderDishes.Add(_Orderdish);
                    // The coupon is marked used here, in memory only. It is persisted with the
                    // order in the save below.
                    _DishTicket.TicketState = TicketState.UsedOrder;
                    _DishTicket.Remark = string.Format("已兑换 {0} {1}{2}", _Orderdish.ChDishName, 1, _Orderdish.VchSpec);
                    // The log runs after the split, so it shows the quantity left on the original
                    // line.
                    Logger.WriteWCT3WMLog(string.Format("菜品[{0}] 原规格[{2}] 数量[{1}]，使用菜品赠送券[{3}] ", _OrderDish.ChDishName + "(" + _OrderDish.ChDishno + ")", _OrderDish.NumNum, _OrderDish.VchSpec, _DishTicket.DishfavNo + "(" + _DishTicket.DishfavName + ")"));

                }
                else if (_DishTicket.TickeType == "1")//升级菜
                {


                    // Specs are looked up by the trimmed dish number. List order decides which
                    // spec counts as the next one.
                    var _dishSpec = _DishService.GetDishSpecBydishNo(_OrderDish.ChDishno.Trim());

                    string _newSpec = null;
                    // The new spec is the entry right after the line's current spec. The loop does
                    // not break, so with duplicate spec names the last match wins. Example: with
                    // [S, M, L], M gives L, while L or an unknown spec gives null.
                    for (int i = 0; i < _dishSpec.Count; i++)
                    {
                        if (_dishSpec[i].VchSpec == _OrderDish.VchSpec && i < (_dishSpec.Count - 1))
                        {
                            _newSpec = _dishSpec[i + 1].VchSpec;
                        }
                    }

                    // With no higher spec the item is skipped: the line and the coupon stay
                    // unchanged and no message is returned.
                    if (string.IsNullOrEmpty(_newSpec))
                    {
                        continue;
                    }


                    // With several units, one unit is split off as the upgraded line, and the memo
                    // and quantity adjustments follow the same arithmetic as the gift case.
                    if (_OrderDish.NumNum > 1)
                    {
                        OrderDishModel _Orderdish = _OrderDish.DeepClone();
                        _Orderdish.DishTicketNo = _DishTicket.TicketNo;
                        _Orderdish.DishfavNo = _DishTicket.DishfavNo;
                        _Orderdish.NumNum = 1;

                        _Orderdish.VchMemo = "菜品券：" + _DishTicket.DishfavNo;
                        _Orderdish.VchSpecOrg = _Orderdish.VchSpec;
                        _Orderdish.VchSpec = _newSpec;
                        _Orderdish.VipDishTicket = _DishTicket;

                        _Orderdish.ChConsultOrg = _Orderdish.ChConsult;
                        _Orderdish.ChConsult = "F";
                        _Orderdish.UUID = Guid.NewGuid();

                        _Orderdish.IntId = OrderTemp.Tables[0].OrderDishes.Max(a => a.IntId) + 1;
                        _Orderdish.FlashOrderDishMemoIntId();
                        _Orderdish.Ticket_int_id = _DishTicket.int_id;
                        _Orderdish.Memo.ToList().ForEach(m =>
                        {
                            m.NumNum = m.NumNum / _OrderDish.NumNum;
                        });
                        OrderTemp.Tables[0].OrderDishes.Add(_Orderdish);
                        _DishTicket.TicketState = TicketState.UsedOrder;
                        _DishTicket.Remark = string.Format("已升级 {0} {1}{2}", _Orderdish.ChDishName, 1, _Orderdish.VchSpec);
                        Logger.WriteWCT3WMLog(string.Format("菜品[{0}] 原规格[{2}] 数量[{1}]大于1，使用菜品升级券进行拆分 ", _OrderDish.ChDishName + "(" + _OrderDish.ChDishno + ")", _OrderDish.NumNum, _Orderdish.VchSpecOrg));
                        _OrderDish.Memo.ToList().ForEach(m =>
                        {
                            m.NumNum = m.NumNum - (m.NumNum / _OrderDish.NumNum);
                        });
                        _OrderDish.NumNum--;
                    }
                    else
                    {
                        // A single-unit line is upgraded in place. It still gets a fresh id, max +
                        // 1. Its own id is part of that max, so the new id is always above its old
                        // one.
                        _OrderDish.DishTicketNo = _DishTicket.TicketNo;
                        _OrderDish.DishfavNo = _DishTicket.DishfavNo;
                        _OrderDish.VchMemo = "菜品券：" + _DishTicket.DishfavNo;
                        _OrderDish.NumNum = 1;

                        _OrderDish.IntId = OrderTemp.Tables[0].OrderDishes.Max(a => a.IntId) + 1;
                        _OrderDish.FlashOrderDishMemoIntId();
                        _OrderDish.Ticket_int_id = _DishTicket.int_id;
                        _OrderDish.VchSpecOrg = _OrderDish.VchSpec;
                        _OrderDish.ChConsultOrg = _OrderDish.ChConsult;
                        _OrderDish.VchSpec = _newSpec;
                        _OrderDish.VipDishTicket = _DishTicket;
                        _OrderDish.ChConsult = "F";
                        _DishTicket.TicketState = TicketState.UsedOrder;
                        _DishTicket.Remark = string.Format("已升级 {0} {1}{2}", _OrderDish.ChDishName, 1, _OrderDish.VchSpec);
                    }

                    // For a split line VchSpecOrg is unset on the original, so this log shows that
                    // field as it already was.
                    Logger.WriteWCT3WMLog(string.Format("菜品[{0}] 原规格[{2}] 数量[{1}]，使用菜品升级券[{3}] ", _OrderDish.ChDishName + "(" + _OrderDish.ChDishno + ")", _OrderDish.NumNum, _OrderDish.VchSpecOrg, _DishTicket.DishfavNo + "(" + _DishTicket.DishfavName + ")"));

                }
                else if (_DishTicket.TickeType == "2") //折让菜
                {
                    //优惠金额
                    try
                    {
                        // The amount comes from the first detail entry that contains the line's
                        // DishNoAndSpec as a substring. It is the text after the first '^'.
                        // Example: "X^5.50" gives 5.50.
                        var list = _DishTicket.DishNoAndSpecsAndZRdetial.FindAll(a => a.IndexOf(_OrderDish.DishNoAndSpec) != -1);
                        if (list != null && list.Count > 0)
                        {
                            // Any failure in matching or parsing is swallowed and leaves the
                            // coupon's Amount as it already was. The allowance below then uses
                            // that value.
                            _DishTicket.Amount = Convert.ToDecimal(list[0].Substring(list[0].IndexOf('^') + 1));
                        }
                    }
                    catch (Exception)
                    {
                    }

                    if (_OrderDish.NumNum > 1)
                    {
                        OrderDishModel _Orderdish = _OrderDish.DeepClone();
                        _Orderdish.DishTicketNo = _DishTicket.TicketNo;
                        _Orderdish.DishfavNo = _DishTicket.DishfavNo;
                        _Orderdish.VchMemo = "菜品券：" + _DishTicket.DishfavNo;
                        _Orderdish.NumNum = 1;
                        _Orderdish.IntId = OrderTemp.Tables[0].OrderDishes.Max(a => a.IntId) + 1;
                        _Orderdish.FlashOrderDishMemoIntId();
                        _Orderdish.Ticket_int_id = _DishTicket.int_id;
                        _Orderdish.NumAllowance = _DishTicket.Amount;
                        _Orderdish.ChAllowanceflag = "Y";
                        _Orderdish.VipDishTicket = _DishTicket;
                        _Orderdish.ChConsultOrg = _Orderdish.ChConsult;
                        _Orderdish.ChConsult = "G";
                        _Orderdish.UUID = Guid.NewGuid();

                        // When price plus price add is negative, that total is added to the
                        // allowance. Example: price -2, add 0 and amount 5 give an allowance of 3.
                        if ((_Orderdish.NumPrice + _Orderdish.NumPriceAdd) < 0)
                        {
                            _Orderdish.NumAllowance += _Orderdish.NumPrice + _Orderdish.NumPriceAdd;
                        }

                       // Memo quantities are split by the same per-unit rule as the gift case,
                       // before the original's quantity is decremented.
                       _Orderdish.Memo.ToList().ForEach(m =>
                        {
                            m.NumNum = m.NumNum / _OrderDish.NumNum;
                        });
                        OrderTemp.Tables[0].OrderDishes.Add(_Orderdish);
                        _DishTicket.TicketState = TicketState.UsedOrder;
                        _DishTicket.Remark = string.Format("已折让 {0} {1}{2}", _Orderdish.ChDishName, 1, _Orderdish.VchSpec);
                        Logger.WriteWCT3WMLog(string.Format("菜品[{0}] 原规格[{2}] 数量[{1}]大于1，使用菜品折让券进行拆分 ", _OrderDish.ChDishName + "(" + _OrderDish.ChDishno + ")", _OrderDish.NumNum, _Orderdish.VchSpec));
                       _OrderDish.Memo.ToList().ForEach(m =>
                        {
                            m.NumNum = m.NumNum - (m.NumNum / _OrderDish.NumNum);
                        });
                        _OrderDish.NumNum--;
                    }
                    else
                    {
                        // A single-unit line takes the allowance in place and gets a fresh line
                        // id, as in the upgrade case.
                        _OrderDish.DishTicketNo = _DishTicket.TicketNo;
                        _OrderDish.DishfavNo = _DishTicket.DishfavNo;
                        _OrderDish.VchMemo = "菜品券：" + _DishTicket.DishfavNo;
                        _OrderDish.NumNum = 1;
                        _OrderDish.IntId = OrderTemp.Tables[0].OrderDishes.Max(a => a.IntId) + 1;
                        _OrderDish.FlashOrderDishMemoIntId();
                        _OrderDish.Ticket_int_id = _DishTicket.int_id;
                        _OrderDish.ChAllowanceflag = "Y";
                        _OrderDish.NumAllowance = _DishTicket.Amount;
                        _OrderDish.VipDishTicket = _DishTicket;
                        _OrderDish.ChConsultOrg = _OrderDish.ChConsult;
                        _OrderDish.ChConsult = "G";

                        if ((_OrderDish.NumPrice + _OrderDish.NumPriceAdd) < 0)
                        {
                            _OrderDish.NumAllowance += _OrderDish.NumPrice + _OrderDish.NumPriceAdd;
                        }

                        _DishTicket.TicketState = TicketState.UsedOrder;
                        _DishTicket.Remark = string.Format("已折让 {0} {1}{2}", _OrderDish.ChDishName, 1, _OrderDish.VchSpec);
                    }

                    Logger.WriteWCT3WMLog(string.Format("菜品[{0}] 原规格[{2}] 数量[{1}]，使用菜品折让券[{3}] ", _OrderDish.ChDishName + "(" + _OrderDish.ChDishno + ")", _OrderDish.NumNum, _OrderDish.VchSpec, _DishTicket.DishfavNo + "(" + _DishTicket.DishfavName + ")"));
                }


            }
            // Any other coupon type matches no branch, and its item is left unchanged. All edits
            // from the loop are saved together here.
            APIResult result = new APIResult();
            using (var ms = new EVMETOR.Middleware.Data.PGSqlHelper(EVMETOR.PGSQLServer.PgConfig.Current.PGSQLConnectionStrings))
            {
                try
                {
                    ms.BeginTransaction();
                    string msg = string.Empty;
                    // SaveDishTicketOrder decides success and fills msg. Its result is passed back
                    // unchanged: the transaction commits on true and rolls back on false.
                    bool u = Wct3BusinessService.SaveDishTicketOrder(ms, OrderTemp, ref msg);
                    result.State = u;
                    result.Msg = msg;
                    if (u)
                    {
                        ms.CompleteTransaction();
                    }
                    else
                    {
                        ms.AbortTransaction();
                    }
                    return result;
                }
                catch (Exception ex)
                {

                    // An exception during the save rolls back, is logged, and returns its message
                    // with State false.
                    ms.AbortTransaction();
                    Logger.WriteWCT3WMLog("菜品券保存", ex);
                    return new APIResult() { State = false, Msg = ex.Message };
                }


            }
        }

        /// <summary>
        /// 外卖完成操作
        /// </summary>
        /// <param name="billno">单号</param>
        /// <param name="vch_address">地址</param>
        /// <param name="vch_person">收货人</param>
        /// <param name="vch_tel">联系电话</param>
        /// <param name="dt_deliver">送货时间</param>
        /// <param name="payno">付款方式编号</param>
        /// <param name="ch_wxpayno">送货地址经纬度，以逗号分隔</param>
        /// <param name="vch_wbillno">外卖单号</param>
        /// <param name="dayseq">单据日流水号</param>
        /// <param name="vch_memo">外卖备注</param>
        /// <returns></returns>
        public APIResult Finnish(string billno, string vch_address, string vch_person, string vch_tel, DateTime dt_deliver, string payno, string ch_wxpayno,string vch_wbillno,string dayseq,string vch_memo)
        {           
            // The outer catch covers failures outside the insert transaction, such as the
            // duplicate check, the operator lookup and the totals query. Each of them returns the
            // same generic failure message.
            try
            {
                Logger.WriteWCT3WMLog(string.Format("#4Finnish执行外卖数据插入到【selrofen_u_togo】表。BillNo:{0}", billno));
                using (var ms = new EVMETOR.Middleware.Data.PGSqlHelper(EVMETOR.PGSQLServer.PgConfig.Current.PGSQLConnectionStrings))
                {
                    // A "T" bill number is also checked in its "B" form. Example: "T0001" is
                    // checked as both "T0001" and "B0001". The row is still inserted under the
                    // number as given.
                    string _tmpBillno = billno;
                    if (billno.StartsWith("T"))
                    {
                        _tmpBillno = "B" + billno.Substring(1);
                    }

                    string chkSql = " SELECT COUNT(0) FROM selrofen_u_togo WHERE ch_billno = @billno or ch_billno = @tmpbillno";
                    int count = ms.ExecuteQueryAsSingle(chkSql, CommandType.Text, new DbParameter[] { new NpgsqlParameter("billno", billno), new NpgsqlParameter("tmpbillno", _tmpBillno) }).TryInt();
                    // An existing row counts as success. A repeated call does not insert a second
                    // takeaway row for the bill.
                    if (count >= 1)
                    {
                        Logger.WriteWCT3WMLog(string.Format("#5Finnish 外卖单:【{0}】已存在！", billno));
                        return new APIResult() { State = true, Msg = string.Format("外卖单:【{0}】已存在！", billno) };
                    }

                    var user = GetWct3Operator();


                    // The address is measured in bytes of the system default encoding. Above 60
                    // bytes, only its last 30 characters are kept. Example: a 40-character address
                    // keeps characters 10 to 39.
                    if (!string.IsNullOrWhiteSpace(vch_address) && Encoding.Default.GetBytes(vch_address).Length > 60)
                    {
                        vch_address = vch_address.Substring(vch_address.Length > 30 ? vch_address.Length - 30 : 0, 30);
                    }
                    vch_person = CommonService.CutString(vch_person, 16, true);

                    // A delivery time left at year 1, the DateTime default, is moved to year 1900
                    // with month, day and time kept. Example: 0001-01-01 00:00 becomes 1900-01-01
                    // 00:00.
                    if (dt_deliver.Year == 1)
                    {
                        dt_deliver = new DateTime(1900, dt_deliver.Month, dt_deliver.Day, dt_deliver.Hour, dt_deliver.Minute, dt_deliver.Second);
                    }
                    // The new row is marked paid, not uploaded, sourced "WS", and carries the
                    // given memo after a "WCT3" prefix. Its money fields are filled below.
                    var UTogoModel = new EVMETOR.Middleware.Models.Pos.UTogoModel
                    {
                        ChBillno = billno,
                        ChPayno = payno,
                        NumBlotout = 0M,
                        NumIntend = 0M,
                        VchTogoOperID = string.Empty,
                        VchAddress = vch_address,
                        VchPerson = vch_person,
                        VchTel = vch_tel,
                        VchOperID = user.VchOperID,
                        DtOperdate = DateTime.Now,
                        DtOrderDate = DateTime.Now,
                        Diningtime = dt_deliver,
                        ChPayflag = "Y",
                        ChUpflag = "N",
                        VchMemo = string.IsNullOrWhiteSpace(vch_memo) ? "WCT3" : "WCT3:" + vch_memo,
                        ChWxpayno = "",
                        Allowance = 0,
                        WsFlag = "Y",
                        DaySeq = dayseq,
                        ChOrigin="WS"
                    };

                    // Without an address the pickup number comes from the automatic generator when
                    // the cashier setting is on. Otherwise it is "B" plus a generated "ZQ" number.
                    if (string.IsNullOrWhiteSpace(vch_address))
                    {
                        if (CommFunc.GetCashierSetting(ClientConfig.Current.PosNo).OpenGetFoodNoAutoSetting)
                        {
                            CommonService cs = new CommonService();
                            UTogoModel.Getfoodno = cs.GenerateNumForGetFoodNo(SheetTypeData.OnFoodNo, billno, "9");
                        }
                        else
                        {
                            CommonService cs = new CommonService();
                            string tmpcallno = cs.GenerateWCT3GetFoodNo("ZQ", 0);
                            if (string.IsNullOrWhiteSpace(tmpcallno))
                            {
                                // If no number is generated, the last four characters of the bill
                                // number are used. Example: "T123450017" gives "B0017".
                                UTogoModel.Getfoodno = "B" + billno.Substring(billno.Length - 4, 4);
                            }
                            else
                            {
                                UTogoModel.Getfoodno = "B" + tmpcallno;
                            }
                        }


                    }
                    else
                    {

                        // With an address, the pickup number is the automatic number, or "A" plus
                        // the last four characters of the bill number.
                        if (CommFunc.GetCashierSetting(ClientConfig.Current.PosNo).OpenGetFoodNoAutoSetting)
                        {
                            CommonService cs = new CommonService();
                            UTogoModel.Getfoodno = cs.GenerateNumForGetFoodNo(SheetTypeData.OnFoodNo, billno, "9");
                        }
                        else
                        {
                            UTogoModel.Getfoodno = "A" + billno.Substring(billno.Length - 4, 4);
                        }

                    }



                    // Only the bill's lines with an empty ch_payno are summed. Gift lines go to
                    // num_present, the rest go to num_cost and num_discount. Example: 3 ordered, 1
                    // returned, price 10, add 2 give 22, and int_discount 90 gives num_discount 22
                    // × 0.1 = 2.2.
                    chkSql = @"   SELECT  SUM(CASE WHEN ch_presentflag = 'Y' THEN 0
                                                             ELSE ( ( num_num - COALESCE(num_back, 0) ) * num_price + num_price_add )
                                                                        * ( 1 - int_discount * 0.01 )
                                                                END) AS num_discount ,
                                                            SUM(CASE WHEN ch_presentflag = 'Y' THEN 0
                                                                        ELSE ( ( num_num - COALESCE(num_back, 0) ) * num_price
                                                                            + num_price_add )
                                                                                END) AS num_cost ,
                                                            SUM(CASE WHEN ch_presentflag = 'Y'
                                                                        THEN ( num_num - COALESCE(num_back, 0) ) * num_price
                                                                            + num_price_add
                                                                        ELSE 0
                                                                END) AS num_present
                                                    FROM    selrofen_u_tmp_orderdish
                                                    WHERE   ch_billno = @billno AND COALESCE(ch_payno,'') = ''  ";
                    var chkTbl = ms.ExecuteQueryAsDataTable(chkSql, CommandType.Text, new DbParameter[] { new NpgsqlParameter("billno", billno) });
                    // An aggregate query returns one row even when no lines match, with 0M passed
                    // as the fallback for each column. The else branch covers a missing table.
                    if (chkTbl != null && chkTbl.Rows != null && chkTbl.Rows.Count >= 1)
                    {
                        UTogoModel.NumCost = chkTbl.Rows[0]["num_cost"].TryDec(0M);
                        UTogoModel.NumDiscount = chkTbl.Rows[0]["num_discount"].TryDec(0M);
                        UTogoModel.NumPresent = chkTbl.Rows[0]["num_present"].TryDec(0M);
                    }
                    else
                    {
                        UTogoModel.NumCost = 0;
                        UTogoModel.NumDiscount = 0;
                        UTogoModel.NumPresent = 0;
                    }

                    try
                    {
                        ms.BeginTransaction();
                        // The model is mapped to the entity, and the insert SQL is looked up by
                        // the entity's full type name. Parameters are then built from the entity
                        // for that SQL.
                        var entity = Mapper.Map<EVMETOR.Middleware.Entities.Pos.UTogo>(UTogoModel);
                        var mapping = EntityMappingCollection.Mappings[entity.GetType().FullName];
                        var pars = ms.GetParametersFromEntity(entity, mapping.InsertSql);
                        if (ms.ExecuteNonQuery(mapping.InsertSql, System.Data.CommandType.Text, pars) > 0)
                        {
                            Logger.WriteWCT3WMLog(string.Format("#1Finnish执行成功，外卖表cybr_u_togo中插入数据成功。BillNo:{0} ", UTogoModel.ChBillno));
                            // The commit happens before the coordinate insert, so the takeaway row
                            // stays saved even if that insert fails.
                            ms.CompleteTransaction();


                            // The coordinates arrive as "longitude,latitude". Any error here,
                            // including a value without a comma, is swallowed and the result still
                            // reports success.
                            if(!string.IsNullOrEmpty(ch_wxpayno)) {
                                try {
                                    string LongNum = "", LatNum = "";

                                    string[] DeliverAddrArray = ch_wxpayno.Split(',');
                                    LongNum = DeliverAddrArray[0];
                                    LatNum = DeliverAddrArray[1];

                                    ms.ExecuteNonQuery("insert into selrofen_bt_wct3_deliver_other(ch_branchno,ch_billno,longitude,latitude)values(@branchno,@billno,@longitude,@latitude)", CommandType.Text,
                                        new DbParameter[] { new NpgsqlParameter("branchno", ClientConfig.Current.BranchNo), new NpgsqlParameter("billno", UTogoModel.ChBillno), new NpgsqlParameter("longitude", LongNum), new NpgsqlParameter("latitude", LatNum) });
                                }
                                catch { }
                            }



                            return new APIResult() { State = true, Msg = "成功！" };
                        }
                        else
                        {
                            Logger.WriteWCT3WMLog(string.Format("#2Finnish执行失败，外卖表cybr_u_togo中插入数据失败。BillNo:{0} ", UTogoModel.ChBillno));
                            ms.AbortTransaction();
                            return new APIResult() { State = false, Msg = "生成外卖数据失败！" };
                        }
                    }
                    catch (Exception exe)
                    {
                        Logger.WriteWCT3WMLog(string.Format("#3Finnish执行过程中发生异常，外卖表cybr_u_togo中插入数据失败。BillNo:{0}，原因:{1}", UTogoModel.ChBillno, exe.ToString()), null);
                        // A failed or throwing insert rolls back, and nothing is written for the
                        // bill.
                        ms.AbortTransaction();
                        return new APIResult() { State = false, Msg = "生成外卖数据失败！" };
                    }
                }
            }
            catch (Exception ex) {
                Logger.WriteWCT3WMLog(string.Format("#4Finnish执行过程中发生异常，生成外卖数据失败。BillNo:{0}，原因:{1}", billno, ex.ToString()), null);
                return new APIResult() { State = false, Msg = "生成外卖数据失败！" };                  
            }
        }

        /// <summary>
        /// 获取时段号
        /// </summary>
        /// <param name="kind"></param>
        /// <returns></returns>
        public APIResult GetBillNo(string kind)
        {
            // The result starts as failed. Every path below returns its own new result.
            APIResult result = new APIResult();
            result.State = false;
            try
            {
               
                    var db = new EVMETOR.Middleware.Data.PGSqlHelper(EVMETOR.PGSQLServer.PgConfig.Current.PGSQLConnectionStrings);
                   
                    // The generator builds a new number from a yyMMdd pattern and a width of 4. A
                    // blank value is reported as too many requests, not as an exception.
                    string _Bno = new CommonService().GenerateNewNum(EVMETOR.Middleware.Models.SheetType.yyMMddDiningtable_BillNo, "yyMMdd", string.Empty, 4, null);
                    if (string.IsNullOrWhiteSpace(_Bno))
                    {
                        return new APIResult() { State = false, Msg = "当前请求过多，请稍后重试！" };
                    }
                    // The first character of the generated number is replaced by "T". Example:
                    // "B1234560001" becomes "T1234560001".
                    _Bno = "T" + _Bno.Substring(1);

                    Logger.WriteWCT3WMLog(string.Format("GetBillNo返回 :  billno :{0}", _Bno));
                    return new APIResult() { State = true, Data = _Bno };
            }
            catch (Exception ex)
            {
                Logger.WriteWCT3WMLog(string.Format("GetBillNo返回异常 : {0}", ex.ToString()));
                return new APIResult() { State = false, Msg = ex.Message };
            }



        }

        /// <summary>
        /// 获取赠送的金额
        /// </summary>
        /// <param name="billno"></param>
        /// <param name="tableno"></param>
        /// <param name="payno"></param>
        /// <returns></returns>
        public APIResult GetGiftAmount(string billno, string tableno, string payno)
        {
            // The gift amount is always reported as 0 with State true, and the parameters are not
            // used.
            return new APIResult() { State = true, Data = 0 };
        }

        /// <summary>
        /// 点菜序号
        /// </summary>
        /// <param name="billno"></param>
        /// <param name="tableno"></param>
        /// <returns></returns>
        public APIResult GetOrderIntId(string billno, string tableno)
        {
            try
            {

                using (var db = new PGSqlHelper(EVMETOR.PGSQLServer.PgConfig.Current.PGSQLConnectionStrings))
                {

                    // A "T" bill number is looked up in its "B" form, the same mapping Finnish
                    // uses for its duplicate check.
                    if (billno.StartsWith("T"))
                    {
                        billno = "B" + billno.Substring(1);
                    }


                    // IS NOT DISTINCT FROM lets a null table number, passed as DBNull, match rows
                    // whose table number is null. Plain equality would match none of them.
                    string sql = @"  SELECT max(int_id) FROM v_u_orderdish
	                                        WHERE ch_billno =  @billno AND ch_tableno IS NOT DISTINCT FROM @tableno";


                    var _intid = db.ExecuteQueryAsSingle(sql, CommandType.Text, new DbParameter[] { new NpgsqlParameter("billno", billno), new NpgsqlParameter("tableno", (object)tableno ?? DBNull.Value) });

                    // The next line id is the highest existing id plus one. A bill with no lines
                    // gets 1. Example: ids up to 7 give 8.
                    int intid = 0;
                    if (_intid != null)
                        intid = _intid.TryInt();
                    intid++;
                    Logger.WriteWCT3WMLog(string.Format("GetOrderIntId '{0}','{1}' 结果:{2}", billno, tableno, intid));
                    return new APIResult() { State = true, Data = intid };
                }
            }
            catch
            {
                // Any exception returns State false with no message and no log entry.
                return new APIResult() { State = false };
            }


        }
    }
}
