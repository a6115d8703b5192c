/*
 * Builds the settlement view of an unpaid offline bill for the mobile shop as an APIResult whose
 * Data is a flat list of ReturnOrderDetailInfo rows. ReturnOrder first checks that the bill exists
 * in the temporary order-dish table. In the Cy or Hy business modes it also reads the opened-table
 * record. It then loads the temporary order master through IOrderTempService and applies
 * discounts, member offers or marketing projects to a CheckoutMasterModel. Calcuate on that model
 * yields the totals, from which it emits one row per dish plus summary rows with fixed ch_dishno
 * codes. Any failure ends in a result with State false, either as a single error row or, for
 * exceptions, only a message.
 */
using MobileShopApplictionContext = JalviNo.Dinner.MobileShop.ClientMiddleware.Common.MobileCofingContext;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Newtonsoft.Json;
using JalviNo.Dinner.MobileShop.ClientMiddleware;
using JalviNo.Dinner.MobileShop.ClientMiddleware.Common;
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using EVMETOR.Client.Common;
using EVMETOR.Client.Common.Business;
using EVMETOR.Core;
using EVMETOR.Core.Data;
using EVMETOR.Core.Utils;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Models.Vip;

namespace EVMETOR.MobileShop.Service
{
    public partial class OrderServices : IOrderServices, IBaseBusiness
    {
        #region 选中需要买单的账单

        /// <summary>
        /// 返回账单(订单信息)
        /// </summary>
        /// <param name="billno">账单号</param>
        /// <param name="kind">类型</param>
        /// <param name="tableno">台号</param>
        /// <returns></returns>
        private APIResult ReturnOrder(string billno, string kind, string tableno, MemberInfo member, string tableMemo = "", bool isShowYH = false)
        {
            // The result starts as failed and is switched to State true only after every row has
            // been built, so each early return and the catch path report failure.
            APIResult user = new APIResult();
            user.State = false;
            
            // Logs the request inputs, writing a placeholder instead of the member number when no
            // member is given.
            Logger.WriteMobileShopLog("查询线下订单billno:" + billno + "  kind:" + kind + " tableno:" + tableno + " member:" + (member == null ? "无" : member.memberNo), null);

            // The download setting is read once here and is used below only to decide whether an
            // opened-table record is required.
            var mobileSetting = MobileShopApplictionContext.Current.MobileConfig.DownloadSetting;
            List<ReturnOrderDetailInfo> list = new List<ReturnOrderDetailInfo>();
            try
            {
                // The query only tests whether any dish row exists for the bill; an empty scalar
                // result means the bill is already settled or unknown.
                string str = string.Format("SELECT 1 FROM selrofen_u_tmp_orderdish where ch_billno = '{0}'", EscapeSqlLiteral(billno));
                string cy_tmpbillno = "";
                cy_tmpbillno = _dbHelper.ExecuteQueryAsSingle(str, CommandType.Text).ToStr();
                if (string.IsNullOrEmpty(cy_tmpbillno))
                {
                    user.State = false;
                    user.Msg = "未找到需要结账的账单，请确认是否已经结账（暂结）！";
                    // Each failure path returns exactly one row with issuccess "N", ch_type "1",
                    // zero amounts and the message prefixed by an error label, so callers can read
                    // the error from Data as well as from Msg.
                    list.Add(new ReturnOrderDetailInfo()
                    {
                        ch_billno = billno,
                        issuccess = "N",
                        ret_message = "错误：" + user.Msg,
                        ch_tableno = tableno,
                        num_num = 0,
                        num_price = 0,
                        num_price_add = 0,
                        int_discount = 0,
                        num_amt = 0,
                        num_amt_org = 0,
                        dishmemo = "",
                        int_person = 0,
                        vch_billmemo = "",
                        ch_type = "1",
                        kd_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        ch_dishno = "",
                        ch_dishname = "",
                        ch_seriesno = "",
                        vch_seriesname = "",
                        vch_spec = "",
                        ch_typeno = "",
                        vch_typename = ""
                    });
                    user.Data = list;
                    return user;
                }

                // These defaults (one person, the current time, an empty memo) are what the rows
                // carry whenever the business mode is not Cy or Hy.
                int int_person = 1;
                string kd_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                string vch_billmemo = string.Empty;
                // Only in these two modes must an opened-table row match both bill and table; if
                // it is missing, the method returns the error row without going further.
                if (mobileSetting.BunessMode == BunessMode.Cy || mobileSetting.BunessMode == BunessMode.Hy)
                {
                    str = string.Format(@"Select  int_person, vch_memo, dt_operdate
	                                          from selrofen_u_tmp_table 
	                                          where ch_billno = '{0}' AND ch_tableno = '{1}' limit 1", EscapeSqlLiteral(billno), EscapeSqlLiteral(tableno));
                    DataTable dtPeopleNum = _dbHelper.ExecuteQueryAsDataTable(str, CommandType.Text);
                    if (dtPeopleNum == null || dtPeopleNum.Rows.Count == 0)
                    {
                        user.State = false;
                        user.Msg = "未找到开台信息!";
                        list.Add(new ReturnOrderDetailInfo()
                        {
                            ch_billno = billno,
                            issuccess = "N",
                            ret_message = "错误：" + user.Msg,
                            ch_tableno = tableno,
                            num_num = 0,
                            num_price = 0,
                            num_price_add = 0,
                            int_discount = 0,
                            num_amt = 0,
                            num_amt_org = 0,
                            dishmemo = "",
                            int_person = 0,
                            vch_billmemo = "",
                            ch_type = "1",
                            kd_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                            ch_dishno = "",
                            ch_dishname = "",
                            ch_seriesno = "",
                            vch_seriesname = "",
                            vch_spec = "",
                            ch_typeno = "",
                            vch_typename = ""
                        });
                        user.Data = list;
                        return user;
                    }
                    // The head count, bill memo and opening time are copied from that first row
                    // into every row built later.
                    int_person = dtPeopleNum.Rows[0]["int_person"].TryInt();
                    vch_billmemo = dtPeopleNum.Rows[0]["vch_memo"].ToStr();
                    // dt_operdate is round-tripped through its string form; if it cannot be
                    // parsed, the exception lands in the catch block and the whole call fails.
                    kd_date = DateTime.Parse(dtPeopleNum.Rows[0]["dt_operdate"].ToString()).ToString("yyyy-MM-dd HH:mm:ss");
                }

                str = string.Format(@"SELECT sum ( ( num_num - COALESCE( num_back,0))* num_price + num_price_add )
		FROM selrofen_u_tmp_orderdish WHERE ch_billno = '{0}' AND ch_tableno = '{1}' AND COALESCE( ch_payno,'') = '' ", EscapeSqlLiteral(billno), EscapeSqlLiteral(tableno));
                cy_tmpbillno = _dbHelper.ExecuteQueryAsSingle(str, CommandType.Text).ToStr();
                decimal cost = cy_tmpbillno.TryDec();
                str = string.Format(@"SELECT  sum ( case when ch_presentflag = 'Y' then 0 else( ( num_num - num_back ) *  num_price + num_price_add ) * ( 1 - int_discount * 0.01) end)
		FROM selrofen_u_tmp_orderdish WHERE ch_billno =  '{0}' AND ch_tableno =  '{1}' AND COALESCE( ch_payno,'') = '' ", EscapeSqlLiteral(billno), EscapeSqlLiteral(tableno));
                cy_tmpbillno = _dbHelper.ExecuteQueryAsSingle(str, CommandType.Text).ToStr();
                decimal discount_s = cy_tmpbillno.TryDec();
                decimal present_amt = 0;
                decimal discount = cost - discount_s - present_amt;

                // The temporary order master is loaded with the table number, bill number, the
                // current time and the caller's table memo; a null result ends the call with the
                // error row.
                var s = ServiceProxy.Create<IOrderTempService>();
                var tmp = s.GetOrderTempMasterByBillNo(new DiningTableModel() { Tableno = tableno, Billno = billno, Opertime = DateTime.Now, Memo = tableMemo });
                if (tmp == null)
                {
                    user.State = false;
                    user.Msg = "未找到相应的订单点菜信息!";
                    list.Add(new ReturnOrderDetailInfo()
                    {
                        ch_billno = billno,
                        issuccess = "N",
                        ret_message = "错误：" + user.Msg,
                        ch_tableno = tableno,
                        num_num = 0,
                        num_price = 0,
                        num_price_add = 0,
                        int_discount = 0,
                        num_amt = 0,
                        num_amt_org = 0,
                        dishmemo = "",
                        int_person = 0,
                        vch_billmemo = "",
                        ch_type = "1",
                        kd_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        ch_dishno = "",
                        ch_dishname = "",
                        ch_seriesno = "",
                        vch_seriesname = "",
                        vch_spec = "",
                        ch_typeno = "",
                        vch_typename = ""
                    });
                    user.Data = list;
                    return user;
                }


                // When the bill spans several tables, only the table whose trimmed number matches
                // the request is kept; if none matches, all tables stay, and the dish loop below
                // reads just the first one.
                if (tmp.Tables.Count > 1)
                {
                    var models = tmp.Tables;
                    var _table = models.FirstOrDefault(o => o.TableNo.Trim() == tableno.Trim());
                    if (_table != null)
                    {
                        tmp.Tables.Clear();
                        tmp.Tables.Add(_table);
                    }
                }

                // Stays null unless a member number is supplied and GetCurMember resolves it.
                VipMemberModel member_cy = null;
                    

                // The checkout master starts with zero discount, present and gift amounts, state
                // "Y" and the current POS number, computer name and business date; Calcuate later
                // fills in the totals that the summary rows read.
                var market_input = new CheckoutMasterModel()
                {
                    OperID = tmp.OperID,
                    DtOperdate = DateTime.Now,
                    Discount = 0,
                    Present = 0,
                    PayDiscount = 0,
                    State = "Y",
                    Computer = Computer.Instance.ComputerName,
                    PosNo = ClientConfig.Current.PosNo,
                    Gift = 0,
                    Giftflag = "N",
                    Upflag = "N",
                    DtDate = ClientConfig.Current.CurrentSettime,
                    IsExitChcekout = false

                };
                
                // The member lookup runs only when a member object with a non-empty member number
                // is passed.
                if (member != null) {
                    if (!string.IsNullOrEmpty(member.memberNo)) {
                        member_cy = GetCurMember(member.memberNo);
                    }
                }
            
                // The order is converted to checkout form first because DiscountAction works on
                // that form and reports through useOtherDis whether a discount was already
                // applied.
                var input = Wct3BusinessService.OrderTmpTOMaster(tmp);
                bool useOtherDis = false;
                input = DiscountAction(billno, input, market_input, out useOtherDis);


                //如果没优惠的情况，替代默认的促销配置信息
                if (!useOtherDis) {
                    if (member_cy != null) {
                        tmp = VipMemberYHAction(member_cy, tmp);
                    } else {
                        InitUseMarketingDisProject(tmp, market_input, tmp.OperID);
                    }
                }

                // The member is attached to the checkout master before Calcuate, so that
                // calculation sees the member.
                if (member_cy != null) { market_input.VipMember = member_cy; }

                // The cashier setting for this POS drives both Calcuate and the wipe-zero step
                // below, so both must use the same setting.
                var cashin = EVMETOR.Middleware.Models.Sys.SysSettingModel.CashierSettingModel.GetCashierSetting(EVMETOR.Client.Common.ClientConfig.Current.PosNo);
                // Calcuate must run before Cost, Discount, Present, DueDzq and DueMP are read; the
                // values computed before this point are replaced here.
                market_input.Calcuate(input, cashin);
                cost = market_input.Cost;
                discount_s = market_input.Discount;
                present_amt = market_input.Present;
                discount = cost - discount_s - present_amt;

                // With isShowYH the discount appears as its own DISCOUNTPRICE row; otherwise it is
                // added back into the total. For example, cost 100, discount 10 and present 5 give
                // 85, which becomes 95 when no discount row is shown.
                if (discount_s > 0)
                {
                    if (isShowYH)
                    {
                        list.Add(new ReturnOrderDetailInfo()
                        {
                            ch_billno = billno,
                            issuccess = "Y",
                            ret_message = "OK",
                            ch_tableno = tableno,
                            num_num = 0,
                            num_price = 0,
                            num_price_add = 0,
                            int_discount = 0,
                            num_amt = 1 * discount_s,
                            num_amt_org = 0,
                            dishmemo = "",
                            int_person = int_person,
                            vch_billmemo = "",
                            ch_type = "1",
                            kd_date = kd_date,
                            ch_dishno = "DISCOUNTPRICE",
                            ch_dishname = "折扣金额",
                            ch_seriesno = "",
                            vch_seriesname = "",
                            vch_spec = "",
                            ch_typeno = "",
                            vch_typename = ""
                        });
                    }
                    else {
                        discount += discount_s;
                    }
                }

                string showName = string.Empty;
                EVMETOR.Middleware.Models.Pos.PromotionProModel proModel = null;
                // CalcPromotionAmt returns the promotion amount and fills showName and proModel
                // through ref; only a positive amount produces a row.
                var promotionRes = Wct3BusinessService.CalcPromotionAmt(input, market_input, ref showName, ref proModel, 0);
                if (promotionRes > 0)
                {
                    // The MMCX row carries the promotion as a negative num_amt, with the promotion
                    // model's Amount as its price, or 0 when no model came back.
                    list.Add(new ReturnOrderDetailInfo()
                    {
                        ch_billno = billno,
                        issuccess = "Y",
                        ret_message = "OK",
                        ch_tableno = tableno,
                        num_num = 0,
                        num_price = proModel == null ? 0 : proModel.Amount,
                        num_price_add = 0,
                        int_discount = 0,
                        num_amt = 0 - promotionRes,
                        num_amt_org = 0,
                        dishmemo = "",
                        int_person = int_person,
                        vch_billmemo = "",
                        ch_type = "1",
                        kd_date = kd_date,
                        ch_dishno = "MMCX",
                        ch_dishname = showName,
                        ch_seriesno = "",
                        vch_seriesname = "",
                        vch_spec = "",
                        ch_typeno = "",
                        vch_typename = ""
                    });
                }

                string memo_dish = "";
                // Only input.Tables[0] is walked, so the table narrowing above decides which
                // dishes appear; a bill with no tables throws and ends in the catch block.
                foreach (var item in input.Tables[0].OrderDishes)
                {
                    memo_dish = "";
                    // The original amount uses NumPriceOrg1 when it is set and NumPriceOrg
                    // otherwise, times the unpaid quantity NumNum minus NumBack.
                    decimal num_amt = (item.NumNum - item.NumBack) * Convert.ToDecimal(item.NumPriceOrg1 == null ? item.NumPriceOrg : item.NumPriceOrg1);
                    // Set-meal lines (ChSuitflag "Y", case-insensitive) always get an original
                    // amount of 0.
                    if (!string.IsNullOrWhiteSpace(item.ChSuitflag) && item.ChSuitflag.Equals("Y", StringComparison.CurrentCultureIgnoreCase)) {
                        num_amt = 0;  //套餐是不计算金额的
                    }
                    // Lines whose whole quantity has been backed out are skipped, so a dish with
                    // NumNum 2 and NumBack 2 produces no row.
                    if (item.NumNum - item.NumBack == 0)
                        continue;
                    // Set-meal lines also get a display prefix in front of the dish name.
                    if (!string.IsNullOrWhiteSpace(item.ChSuitflag) && item.ChSuitflag.Equals("Y", StringComparison.CurrentCultureIgnoreCase))
                        memo_dish = "[套]";
                    // Dish rows use ch_type "2". For a non-present line, num_amt is (quantity ×
                    // price + add) × IntDiscount × 0.01, so 2 × 10 + 1 at IntDiscount 90 gives
                    // 18.9. A present line gets price 0 and num_amt 0, with quantity × price moved
                    // into present_amt, and disfav "0".
                    ReturnOrderDetailInfo orderInfo = new ReturnOrderDetailInfo()
                    {
                        ch_billno = billno,
                        issuccess = "Y",
                        ret_message = "OK",
                        ch_tableno = tableno,
                        int_id = item.IntId,
                        num_num = (item.NumNum - item.NumBack),//授权后的菜品数量 - 付款后的菜品数量   = 可以点击买单的菜品数
                        num_price = (item.ChPresentflag.IsTrue() ? 0 : item.NumPrice),//授权后的菜品单价
                        present_amt = (item.ChPresentflag.IsTrue() ? (item.NumNum - item.NumBack) * item.NumPrice : 0),
                        num_price_add = item.NumPriceAdd,
                        int_discount = item.IntDiscount,
                        num_amt = (item.ChPresentflag.IsTrue() == true ? 0 : (((item.NumNum - item.NumBack) * item.NumPrice + item.NumPriceAdd) * item.IntDiscount * Convert.ToDecimal(0.01))),
                        num_amt_org = num_amt,
                        dishmemo = "",
                        int_person = int_person,
                        vch_billmemo = vch_billmemo,
                        ch_type = "2",
                        kd_date = kd_date,
                        ch_dishno = item.ChDishno,
                        ch_dishname = memo_dish + item.ChDishName,
                        ch_seriesno = item.Dish.ChSeriesno,
                        vch_seriesname = item.Dish.ChSeriesName,
                        vch_spec = item.VchSpec,
                        ch_typeno = item.Dish.ChTypeno,
                        vch_typename = item.Dish.ChTypeName,
                        disfav = item.ChPresentflag.IsTrue() ? "0" : "1",   //0 不可以打折，1可以打折
                    };
                    // Memos whose ChQtyflag is "Y" or "B" (any case) are appended as
                    // name×quantity, with the quantity formatted "#0.##" so that 2.50 shows as
                    // 2.5. All other memos are appended by name, and each entry ends with a
                    // semicolon.
                    if (item.Memo != null)
                    {
                        foreach (var memo in item.Memo)
                        {
                            if (!string.IsNullOrEmpty(memo.ChQtyflag) && (new string[] { "Y", "B" }).Contains(memo.ChQtyflag.ToUpper()))
                            {
                                orderInfo.dishmemo += string.Format("{0}×{1}", memo.VchPrintMemo, (memo.NumNum - memo.NumBack).ToString("#0.##")) + ";";
                            }
                            else
                            {
                                orderInfo.dishmemo += memo.VchPrintMemo + ";";
                            }
                        }
                    }
                    // dish_must is always false for every dish row.
                    orderInfo.dish_must = false;//临时解决方案  m.必点菜标志

                    //系统定义参数，自己组吧  自己组参数，只有一个实收,多餐次是不开通代金卷的
                    if (item.Dish.TypeModel.DzqFlag != "N")
                        orderInfo.ticket_amt = orderInfo.num_amt.ToString();
                    else
                        orderInfo.ticket_amt = "0";
                    list.Add(orderInfo);
                }
                // CalcuateWipeZero runs after Calcuate and with the same cashier setting; a MLJE
                // row is added only when it returns a positive amount.
                decimal lot_amt = market_input.CalcuateWipeZero(cashin);
                if (lot_amt > 0)
                {
                    var showLotName = string.Empty;
                    var lotType = string.Empty;
                    int enfect = 0;
                    // MlType is turned into a string, so a null value yields "" and falls to the
                    // default branch, which repeats case "0".
                    switch (cashin.MlType + "")
                    {
                        // For MlType "0" and the default, lotType is "1" and enfect maps MlSet 0,
                        // 1, 2, 3 to 1, 5, 2, 3; any other MlSet leaves enfect at 1.
                        case "0":
                            showLotName = "抹零";
                            lotType = "1";
                            enfect = 1;
                            if (cashin.MlSet == 0)
                                enfect = 1;
                            if (cashin.MlSet == 1)
                                enfect = 5;
                            if (cashin.MlSet == 2)
                                enfect = 2;
                            if (cashin.MlSet == 3)
                                enfect = 3;
                            break;
                        // For MlType "1", lotType is "2" and enfect is FourHomesFive plus one for
                        // values 0 to 3, otherwise 1.
                        case "1":
                            showLotName = "四舍五入";
                            lotType = "2";
                            enfect = 1;
                            if (cashin.FourHomesFive == 0)
                                enfect = 1;
                            if (cashin.FourHomesFive == 1)
                                enfect = 2;
                            if (cashin.FourHomesFive == 2)
                                enfect = 3;
                            if (cashin.FourHomesFive == 3)
                                enfect = 4;
                            break;
                        // For MlType "2", lotType is "3" and enfect is Fracion plus one for values
                        // 0 to 3, otherwise 1.
                        case "2":
                            showLotName = "零头进位";
                            lotType = "3";
                            enfect = 1;
                            if (cashin.Fracion == 0)
                                enfect = 1;
                            if (cashin.Fracion == 1)
                                enfect = 2;
                            if (cashin.Fracion == 2)
                                enfect = 3;
                            if (cashin.Fracion == 3)
                                enfect = 4;
                            break;
                        default:
                            showLotName = "抹零";
                            lotType = "1";
                            enfect = 1;
                            if (cashin.MlSet == 0)
                                enfect = 1;
                            if (cashin.MlSet == 1)
                                enfect = 5;
                            if (cashin.MlSet == 2)
                                enfect = 2;
                            if (cashin.MlSet == 3)
                                enfect = 3;
                            break;
                    }
                    // The MLJE row stores lotType in ch_seriesno and enfect, as a string, in
                    // vch_seriesname, with the wipe-zero amount in both num_amt and num_amt_org.
                    list.Add(new ReturnOrderDetailInfo()
                    {
                        ch_billno = billno,
                        issuccess = "Y",
                        ret_message = "OK",
                        ch_tableno = tableno,
                        num_num = 1,
                        num_price = 0,
                        num_price_add = 0,
                        int_discount = 0,
                        num_amt = lot_amt,
                        num_amt_org = lot_amt,
                        dishmemo = "",
                        int_person = int_person,
                        vch_billmemo = "",
                        ch_type = "1",
                        kd_date = kd_date,
                        ch_dishno = "MLJE",
                        ch_dishname = showLotName,
                        ch_seriesno = lotType,
                        vch_seriesname = enfect.ToString(),
                        vch_spec = "",
                        ch_typeno = "",
                        vch_typename = ""
                    });
                }



                /*支付相关*/
                decimal DuePay = CanUseVoucherPayAmt(input);
                // The VoucherCanPayAmt row is always added, even when CanUseVoucherPayAmt returns
                // zero.
                list.Add(new ReturnOrderDetailInfo()
                {
                    ch_billno = billno,
                    issuccess = "Y",
                    ret_message = "OK",
                    ch_tableno = tableno,
                    num_num = 1,
                    num_price = 0,
                    num_price_add = 0,
                    int_discount = 0,
                    num_amt = DuePay,
                    num_amt_org = 0,
                    dishmemo = "",
                    int_person = int_person,
                    vch_billmemo = "",
                    ch_type = "1",
                    kd_date = kd_date,
                    ch_dishno = "VoucherCanPayAmt",
                    ch_dishname = "代金券可支付金额",
                    ch_seriesno = "",
                    vch_seriesname = "",
                    vch_spec = "",
                    ch_typeno = "",
                    vch_typename = ""
                });

                // DueDzq comes from Calcuate and is always emitted as the DzqCanPayAmt row.
                decimal dzqpayamt = market_input.DueDzq;
                list.Add(new ReturnOrderDetailInfo()
                {
                    ch_billno = billno,
                    issuccess = "Y",
                    ret_message = "OK",
                    ch_tableno = tableno,
                    num_num = 1,
                    num_price = 0,
                    num_price_add = 0,
                    int_discount = 0,
                    num_amt = dzqpayamt,
                    num_amt_org = 0,
                    dishmemo = "",
                    int_person = int_person,
                    vch_billmemo = "",
                    ch_type = "1",
                    kd_date = kd_date,
                    ch_dishno = "DzqCanPayAmt",
                    ch_dishname = "电子券可支付金额",
                    ch_seriesno = "",
                    vch_seriesname = "",
                    vch_spec = "",
                    ch_typeno = "",
                    vch_typename = ""
                });

                // DueMP comes from Calcuate and is always emitted as the VipCardCanPayAmt row, the
                // last row in the list.
                decimal vipbalance = market_input.DueMP;
                list.Add(new ReturnOrderDetailInfo()
                {
                    ch_billno = billno,
                    issuccess = "Y",
                    ret_message = "OK",
                    ch_tableno = tableno,
                    num_num = 1,
                    num_price = 0,
                    num_price_add = 0,
                    int_discount = 0,
                    num_amt = vipbalance,
                    num_amt_org = 0,
                    dishmemo = "",
                    int_person = int_person,
                    vch_billmemo = "",
                    ch_type = "1",
                    kd_date = kd_date,
                    ch_dishno = "VipCardCanPayAmt",
                    ch_dishname = "会员余额可支付金额",
                    ch_seriesno = "",
                    vch_seriesname = "",
                    vch_spec = "",
                    ch_typeno = "",
                    vch_typename = ""
                });
                user.State = true;
                // Code carries the final total as text with two decimals, so 95 becomes "95.00".
                user.Code = discount.ToString("0.00");
                user.Data = list;
            }
            catch (Exception ex)
            {
                // On any exception, State is false and Msg holds the exception message; Data is
                // not assigned on this path.
                Logger.WriteMobileShopLog("pr_wct_returnorder查询线下订单异常", ex);
                user.State = false;
                user.Msg = ex.Message;
            }
            // The serialized result is logged after both success and exceptions, but the three
            // early error returns skip this log.
            Logger.WriteMobileShopLog("查询线下订单返回:" + JsonConvert.SerializeObject(user), null);
            return user;
        }

        /// <summary>
        /// Doubles every single quote so the value stays inside the quoted SQL literal it is
        /// formatted into, for example O'Hara becomes O''Hara; a null input returns null, which
        /// string.Format writes as an empty string.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #endregion
    }
}
