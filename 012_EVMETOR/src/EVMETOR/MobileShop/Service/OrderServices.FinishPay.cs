/*
 * Settles a mobile-shop order and records its payments. The method first applies any dish coupons
 * on the bill. It then checks the dining table and its open bill against the checkout and rebuilds
 * the order master from the temporary order. After reapplying discounts, it works out cost,
 * discount, wipe and due on the checkout and appends one payment detail for each payment source.
 * It saves through one of two services, chosen by business mode. On success it logs, runs gift and
 * red-packet sending, starts background kitchen prints and pushes a message; on failure or
 * exception it undoes the dish-number move and the coupon use.
 */
using MobileShopApplictionContext = JalviNo.Dinner.MobileShop.ClientMiddleware.Common.MobileCofingContext;
using Newtonsoft.Json;
using GalriNex;
using EVMETOR.Core;
using EVMETOR.Core.Data;
using EVMETOR.Core.Utils;
using EVMETOR.Hardware;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Models.Vip;
using EVMETOR.Middleware.Services.BaseData;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Services.Sys;
using EVMETOR.Middleware.Services.Vip;
using EVMETOR.PGSQLServer;
using EVMETOR.Client.Common;
using EVMETOR.Client.Common.Business;
using JalviNo.Dinner.MobileShop.ClientMiddleware;
using JalviNo.Dinner.MobileShop.ClientMiddleware.Common;
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using SysSettingModel = EVMETOR.Middleware.Models.Sys.SysSettingModel;

namespace EVMETOR.MobileShop.Service
{
    public partial class OrderServices : IOrderServices, IBaseBusiness
    {
        /// <summary>
        /// Returns an APIResult whose State becomes true only in the success branch after saving.
        /// cost is the amount paid through the main pay mode; in the fixed modes it must equal the
        /// computed due. paymode "wm" builds the main detail from pay mode "02", "other" adds no
        /// main detail, and any other value appends paymodeDetial itself. currentOrder is replaced
        /// by a new instance, and _checkout is filled in and saved, so callers see both through
        /// ref. oper falls back to the OperatorModel singleton when null.
        /// </summary>
        private APIResult FinishPay(CheckoutDetailModel paymodeDetial, decimal cost, string paymode, decimal payamount,
           string out_trade_no, int personnum, decimal MJJE, string ticketno, decimal ticketamt, decimal miandanAmount,
            string voucherTicketNo, decimal voucherTicketAmount,
           ref CheckoutMasterModel _checkout, ref OrderMasterModel currentOrder, List<OtherPayMode> otherPayModeInfo,
           bool isRetry = false, string cancelmemdis = "", decimal num_buyprice = 0,string wx_sub_openid="",decimal intducpoint=0, decimal intducamt=0,OperatorModel oper = null, string miandanReason="")
        {
            Logger.WriteMobileShopLog(string.Format("开始结账：Billno[{0}] Tableno[{1}]",currentOrder.Billno,_checkout.Tableno), null);
            APIResult aPIResult = new APIResult();
            // Starts as a failure; each early return below only adds a message to it.
            aPIResult.State = false;
            string text = string.Empty;
            // Captured before currentOrder is replaced at the order rebuild, because the coupon
            // lookup, the bill renumbering and the rollbacks all need the bill number the caller
            // passed in.
            string oldBillno = currentOrder.Billno;
            // Set just before UpdateOrderdishNo runs, so the catch block rolls back dish numbers
            // only when the move was started.
            bool dishNoMoved = false;

            var dbHelper = new PGSqlHelper(PgConfig.Current.PGSQLConnectionStrings);
            // Dish coupons stored for the old bill are read before the try block, with single
            // quotes doubled. The same list is reused to set coupon buy prices and to decide
            // whether RollBackDishFav must run on any later failure.
            IList<OrderDishDishFav> dishFavList = dbHelper.ExecuteQueryAsList<OrderDishDishFav>(string.Format("select * from selrofen_wct_dishfav where billno = '{0}'", (oldBillno ?? string.Empty).Replace("'", "''")));
            if (dishFavList != null && dishFavList.Count > 0)
            {
                Logger.WriteMobileShopLog(string.Format("发现存在菜品券：Billno[{0}] Tableno[{1}]", currentOrder.Billno, _checkout.Tableno));
                // The coupons are consumed before any table or order check. If this call fails,
                // its result is returned as is and nothing else has changed yet.
                aPIResult = UseDishFav(dishFavList.ToList(), _checkout.Payno);
                if (!aPIResult.State)
                {
                    Logger.WriteMobileShopLog(string.Format("使用菜品券失败：{0}", aPIResult.Msg));
                    return aPIResult;
                }
            }
            try
            {
            // posNo and kcMode are derived once and steer every later branch. StoreMode gives
            // "1"/"1", FixedMode gives "1"/"2", SupermarkFixedMode gives "1"/"4", and every other
            // mode gives "0"/"1". For example, FixedMode must have an open table, must match the
            // paid amount exactly and saves through SaveOrderAndCheckout. StoreMode is marked
            // prepay and saves through MobilePosShop_SaveTableOrderForPay.
            string posNo = "0";
            string kcMode = "1";
            if (MobileShopApplictionContext.Current.MobileConfig.DownloadSetting.BunessMode == BunessMode.StoreMode ||
                MobileShopApplictionContext.Current.MobileConfig.DownloadSetting.BunessMode == BunessMode.FixedMode ||
                MobileShopApplictionContext.Current.MobileConfig.DownloadSetting.BunessMode == BunessMode.SupermarkFixedMode)
            {
                posNo = "1";
                if (MobileShopApplictionContext.Current.MobileConfig.DownloadSetting.BunessMode == BunessMode.FixedMode)
                {
                    kcMode = "2";
                }else if(MobileShopApplictionContext.Current.MobileConfig.DownloadSetting.BunessMode == BunessMode.SupermarkFixedMode)
                {
                    kcMode = "4";
                }
                else
                {
                    kcMode = "1";
                }
            }
            else
            {
                posNo = "0";
                kcMode = "1";
            }
            var diningTableService = ServiceProxy.Create<IDiningTableService>();
            DiningTableModel diningtable = null;
            //如果餐厅模式且台号为Q000走此段判断
            if (posNo == "0" && _checkout.Tableno.ToUpper().Equals("Q000"))
            {
                //餐厅结算台号为Q000  单号是叫号的单号
                diningtable = new DiningTableModel
                {
                    Tableno = _checkout.Tableno,
                    Billno = _checkout.Billno,
                };
            }
            else
            {
                // Every other table number is looked up through the table service; a null result
                // fails just below.
                diningtable = diningTableService.GetTableByNo(_checkout.Tableno, string.Empty);
            }
            if (diningtable == null)
            {
                text = string.Format("餐桌号[{0}]不存在！", _checkout.Tableno);
                Logger.WriteMobileShopLog(text);
                aPIResult.Msg = text;
                return aPIResult;
            }
            // With no open bill, the table borrows the checkout's bill number, so the bill-number
            // comparison below passes. kcMode "1" carries on from here, while the fixed modes "2"
            // and "4" stop with the not-opened message.
            if (string.IsNullOrEmpty(diningtable.Billno))
            {
                text = string.Format("该餐桌[{0}]未开台！", _checkout.Tableno);
                Logger.WriteMobileShopLog(text);
                //移动餐厅开台优化提速可能导致餐厅服务再结账时存在台面与开台表Data未更新
                diningtable.Billno = _checkout.Billno;
                if (kcMode == "2"|| kcMode=="4")
                {
                    aPIResult.Msg = text;
                    return aPIResult;
                }
            }
            if (posNo == "1")
            {
                // Bill numbers are compared without their first character, so a prefix change is
                // tolerated: "T0123" on the table matches "B0123" on the checkout. A bill number
                // that is null or empty would throw here and land in the catch block.
                if (diningtable.Billno.Substring(1) != _checkout.Billno.Substring(1))
                {
                    text = string.Format("餐桌[{0}]当前单号[{1}]与移动餐厅结账单号[{2}]不匹配，请问询服务员！", _checkout.Tableno, diningtable.Billno, _checkout.Billno);
                    Logger.WriteMobileShopLog(text);
                    aPIResult.Msg = text;
                    return aPIResult;
                }
            }
            var tempOrderService = ServiceProxy.Create<IOrderTempService>();
            // A missing temporary order is reported as possibly already settled, because it is the
            // only source of the dishes to be billed.
            var tempOrder = tempOrderService.GetWCTOrderTempByBillNo(_checkout.Billno);
            if (tempOrder == null)
            {
                text = string.Format("餐桌[{0}]获取点菜信息失败，可能已经结账完成，请问询服务员！", _checkout.Tableno);
                Logger.WriteMobileShopLog(text);
                aPIResult.Msg = text;
                return aPIResult;
            }
            // Business is "1" for posNo "0" and "2" otherwise, while Busmode is "1" in both cases;
            // these values are copied onto the rebuilt order below.
            if (posNo == "0")
            {
                tempOrder.Business = "1";
                tempOrder.Busmode = "1";
            }
            else
            {
                tempOrder.Business = "2";
                tempOrder.Busmode = "1";
            }
            // When several tables share the temporary order, the list is narrowed to the table
            // being checked out (trimmed match). If none matches, the list is left unchanged, and
            // Tables[0] below is then whichever table comes first.
            if (tempOrder.Tables.Count > 1)
            {
                var tablno = _checkout.Tableno.Trim();
                var firtTable = tempOrder.Tables.
                    FirstOrDefault(x => x.TableNo.Trim().
                        Equals(tablno));
                if (firtTable != null)
                {
                    tempOrder.Tables.Clear();
                    tempOrder.Tables.Add(firtTable);
                }
            }
            var tableno = _checkout.Tableno;
            // This second lookup matches the table number exactly, without trimming. Its Billno,
            // deposit, waiter and way fields go onto the rebuilt table row, and a miss fails with
            // a KZLog entry.
            var dtTable = tempOrder.Tables
                .FirstOrDefault(x => x.TableNo.Equals(tableno));
            if (dtTable == null)
            {
                text = string.Format("餐桌[{0}]获取点菜信息失败！", _checkout.Tableno);
                Logger.KZLog(text);
                aPIResult.Msg = text;
                return aPIResult;
            }
            // This cashier setting is read once and drives the wipe-zero amount, the gift
            // calculation and CheckoutTime.
            SysSettingModel.CashierSettingModel cashierSetting = CommFunc.GetCashierSetting(ClientConfig.Current.PosNo);
            if (oper == null)
            {
                oper = Singleton<OperatorModel>.Instance;
            }
            // The caller's order is discarded. OperDate and OperID set here are overwritten a few
            // lines later by the temporary order's own values.
            currentOrder = new OrderMasterModel
            {
                OperDate = DateTime.Now,
                OperID = oper.VchOperID,
            };
            #region 单头信息
            currentOrder.Billno = tempOrder.Billno;
            currentOrder.Business = tempOrder.Business;
            currentOrder.Busmode = tempOrder.Busmode;
            currentOrder.Bustype = tempOrder.Bustype;
            currentOrder.MainTableno = tempOrder.MainTableno;
            currentOrder.OperID = tempOrder.OperID;
            currentOrder.OperDate = tempOrder.OperDate;
            currentOrder.State = tempOrder.State;
            currentOrder.Workno = tempOrder.Workno;
            currentOrder.FlowNo = tempOrder.FlowNo;
            // The rebuilt table row reuses this dish collection from the temporary order, not a
            // copy. Later member, coupon and discount steps that go through tempOrder.Tables[0]
            // therefore act on the same list that is saved.
            var orderdishes = tempOrder.Tables[0].OrderDishes;
            currentOrder.Tables.Add(new OrderTableModel
            {
                TableNo = _checkout.Tableno,
                OperID = oper.VchOperID,
                DtOperdate = DateTime.Now,
                Upflag = "N",
                State = "1",
                ChOrigin = "MP",
                OrderDishes = orderdishes,
                Cost = orderdishes.Sum(o => ((o.NumNum - o.NumBack) * o.NumPrice) + o.NumPriceAdd),
                Memo = tempOrder.Tables[0].Memo,
                BillnoMemo = tempOrder.Tables[0].BillnoMemo,
                Billno = dtTable.Billno,
                Deposit = dtTable.Deposit,
                MarkId = dtTable.MarkId,
                Person = personnum < 1 ? 1 : personnum,
                TableName = dtTable.TableName,
                Waiter = dtTable.Waiter,
                WayName = dtTable.WayName,
                WayNo = dtTable.WayNo,
                Workno = dtTable.Workno
            });
            // Each dish is stamped with this POS number before saving.
            currentOrder.Tables[0].OrderDishes.ToList().ForEach(x =>
            {
                x.PosNo = ClientConfig.Current.PosNo;
            });
            currentOrder.KcFlag = MobileCofingContext.Current.MobileConfig.DownloadSetting.BunessMode.ToString();
            #endregion

            #region vip菜品券信息
            // For a member checkout, the member number is stamped on every dish of every table in
            // the temporary order.
            if (_checkout.VipMember != null)
            {
                var memberno = _checkout.VipMember.Memberno;
                tempOrder.Tables.ToList().ForEach(table =>
                {
                    table.OrderDishes.ToList().ForEach(i =>
                    {
                        i.VchMemberno = memberno;
                    });
                });
                // A dish coupon is recognised by "菜品券" in the dish memo. It is matched on the
                // coupon number in the memo (as the WCT3 checkout reads it) and the dish number.
                var isHaveDishTicket = tempOrder.Tables[0].OrderDishes.ToList().Exists(x => x.VchMemo != null && x.VchMemo.Contains("菜品券"));
                if (isHaveDishTicket)
                {
                    // Member dish tickets are fetched from the server only when some dish memo
                    // mentions a dish coupon.
                    var vipMemberService = ServiceProxy.Create<IVipMember>(ClientConfig.Current.ServerAddress);
                    List<VipDishTicketModel> myTicketlist = vipMemberService.GetDishTicketsByMemNoAndBranchNo(ClientConfig.Current.BranchNo, memberno);
                    if (myTicketlist != null && myTicketlist.Count > 0)
                    {
                        foreach (var item in tempOrder.Tables[0].OrderDishes)
                        {
                            VipDishTicketModel ticket = null;
                            if (!string.IsNullOrEmpty(item.VchMemo))
                            {
                                // A ticket matches a dish when the dish memo contains the ticket's
                                // DishfavNo and the dish numbers are equal. The buy price is then
                                // taken from the coupon row with the same ticket number, when one
                                // exists.
                                ticket = myTicketlist.Find(x => item.VchMemo.Contains(x.DishfavNo) && x.DishNo == item.ChDishno);
                                if (dishFavList != null && dishFavList.Count > 0 && ticket!=null)
                                {
                                    var currticket = dishFavList.FirstOrDefault(x => x.ch_dishfavno == ticket.TicketNo);
                                    if (currticket != null)
                                    {
                                        ticket.NumBuyprice = currticket.num_buyprice;
                                       
                                    }
                                }
                                // The dish's ticket is assigned even when no match was found,
                                // which leaves it null. A matched ticket is removed from the pool,
                                // so two dishes with the same number need two tickets, and each
                                // dish gets a different one.
                                item.VipDishTicket = ticket;
                                if (ticket != null)
                                {
                                    myTicketlist.Remove(ticket);
                                }
                            }
                        }
                    }
                }
            }
            #endregion
            #region 折扣项目处理
            bool isRepeat = false;
            // DiscountAction rebuilds the order's discount items and reports through isRepeat.
            // When isRepeat is true, both the member discount and the marketing discount below are
            // skipped.
            currentOrder = DiscountAction(currentOrder.Billno, currentOrder, _checkout, out isRepeat);
            if (!isRepeat)
            {
                if (_checkout.VipMember != null)
                {
                    // cancelmemdis "1" skips the member discount and only stamps the member
                    // number. Any other value runs CalcMemberDiscount, and the error text it
                    // returns is not examined.
                    if (!cancelmemdis.Equals("1"))
                    {
                        String error = String.Empty;
                        CalcMemberDiscount(_checkout.VipMember, tempOrder, ref error);
                    }
                    else
                    {
                        string memberno = _checkout.VipMember.Memberno;
                        tempOrder.Tables.ToList().ForEach(table =>
                        {
                            table.OrderDishes.ToList().ForEach(i =>
                            {
                                i.VchMemberno = memberno;
                            });
                        });
                    }
                }
                else
                {
                    // Checkouts without a member get the marketing discount projects instead.
                    InitUseMarketingDisProject(tempOrder, _checkout, tempOrder.OperID);
                }
            }
            #endregion

            var paymodeService = ServiceProxy.Create<IPayModeService>();
            var orderService = ServiceProxy.Create<IOrderMasterService>();
            var payModeAll = paymodeService.GetAllPayMode();
            decimal discount = 0;
            //优惠
            foreach (OrderDishModel dish in tempOrder.Tables[0].OrderDishes)
            {
                // The dish discounts are summed into the bill discount.
                discount += dish.CalcuateDiscount();

                // A type "0" dish ticket adds the dish's unit price plus add-on, minus its
                // discount, to Present. For example, price 20, add-on 0 and discount 5 add 15.
                if (dish.VipDishTicket != null && dish.VipDishTicket.TickeType == "0")
                {
                    _checkout.Present = _checkout.Present + (dish.NumPrice + dish.NumPriceAdd - dish.CalcuateDiscount());
                }
                if (dish.NumAllowance != 0)
                {
                    _checkout.Allowance = _checkout.Allowance + dish.NumAllowance;
                }
            }
            // Cost is recomputed from the dishes after all discount steps have run.
            _checkout.Cost = tempOrder.Tables[0].OrderDishes.CalcuateCostAmount();
            // A discount already on the checkout is kept when the dishes yield none; otherwise it
            // is replaced. For example, an existing discount of 8 with a dish total of 0 stays 8,
            // while a dish total of 5 makes it 5.
            if (discount == 0 && _checkout.Discount > 0)
            {
                _checkout.Discount = _checkout.Discount + discount;
            }
            else
            {
                _checkout.Discount = discount;
            }
            decimal wipezero = 0;
            wipezero = _checkout.CalcuateWipeZero(cashierSetting);
            _checkout.Wipe = wipezero;
            // For example, cost 100, present 15, discount 5, wipe 0.5 and allowance 0 give a due
            // of 79.5. Invoice is set to the same value.
            _checkout.Due = _checkout.Cost - _checkout.Present - _checkout.Discount - _checkout.Wipe - _checkout.Allowance;
            _checkout.Invoice = _checkout.Due;
            if (_checkout.Bustype == null)
            {
                _checkout.Bustype = currentOrder.Bustype;
            }

            // If this bill already has a settled checkout with nonzero cost, the order is flagged
            // as a multiple payment. A null count is treated as zero.
            string sql = string.Format("select count(1) from selrofen_u_checkout_master where ch_billno = '{0}' and ch_state = 'Y' and num_cost != 0 ", (currentOrder.Billno ?? string.Empty).Replace("'", "''"));
            var checkoutDbHelper = new PGSqlHelper(GlobalConfig.Current.PGSQLConnectionStrings);
            var multFlag = checkoutDbHelper.ExecuteQueryAsSingle(sql);
            if (multFlag == null)
                multFlag = 0;
            if (Convert.ToInt32(multFlag) > 0)
                currentOrder.IsMultPay = true;

            #region 会员充值
            if (_checkout.VipMember != null)
            {
                string cardno = _checkout.VipMember.Cardno;
            }
            #endregion

            #region 支付方式
            // Default pay mode number. It changes only in the caller-detail branch, and later
            // OfflineWxpayflag assignments compare it with "WP".
            string paymodeno = "02";
            //处理支付方式
            if (paymode.ToLower().Equals("wm"))
            {
                var paymodel = payModeAll.Where(t => t.Paymodeno.Equals(paymodeno)).FirstOrDefault();
                if (paymodel == null)
                {
                    text = string.Format("餐桌[{0}]结账未查询到收银方式[{1}]，请问询服务员！", _checkout.Tableno, paymodeno);
                    Logger.WriteWCT3Log(text);
                    aPIResult.Msg = text;
                    return aPIResult;
                }
                // The extra payments are subtracted so the main detail covers only the rest. For
                // example, cost 100 with extra payments of 30 and 20 records 50.
                decimal tempAmount = 0;
                if (otherPayModeInfo != null && otherPayModeInfo.Count > 0)
                {
                    otherPayModeInfo.ForEach(other =>
                    {
                        tempAmount += other.payCostAmount;
                    });
                }
                var paydetail = new CheckoutDetailModel();
                paydetail.DtOperdate = DateTime.Now;
                paydetail.Face = cost;
                paydetail.Payno = _checkout.Payno;
                // FlowID numbers the details in the order they are appended, starting from 1.
                paydetail.FlowID = (long)(_checkout.Details.Count + 1);
                paydetail.OperID = oper.VchOperID;
                paydetail.PayMode = paymodel;
                paydetail.Payamount = cost - tempAmount;
                paydetail.RealAmount = cost - tempAmount;
                paydetail.ChangeRmb = 0;
                paydetail.PayModeNo = paymodel.Paymodeno;
                paydetail.Rate = paymodel.Rate;
                paydetail.Upflag = "N";
                paydetail.Computer = "移动POS3:MobilePOS";
                paydetail.PosNo =ClientConfig.Current.PosNo;
                paydetail.Memo = out_trade_no;
                paydetail.VoucherName = "";
                paydetail.Kind = "U";

                // A secondary member number, when present, takes precedence over the member's own
                // number.
                paydetail.MemberNo = _checkout.VipMember == null ? "" : (string.IsNullOrEmpty(_checkout.secMemberNo) ? _checkout.VipMember.Memberno : _checkout.secMemberNo);
                paydetail.Cardno = paydetail.MemberNo;
                // In this branch paymodeno is still "02", so this flag is set to "Y".
                paydetail.OfflineWxpayflag = paymodeno == "WP" ? "N" : "Y";
                paydetail.WX_sub_openid = wx_sub_openid;
                _checkout.Details.Add(paydetail);
            }
            else if(!(paymode == "other"))
            {
                // The caller's detail is appended as is, apart from the fields set here.
                paymodeno = paymodeDetial.PayModeNo;
                CheckoutDetailModel paydetail = paymodeDetial;
                decimal PayAmount = 0;
                // PayAmount is 0, so the test reduces to cost exceeding due. For example, due 79.5
                // and cost 100 give change 20.5 and a real amount of 79.5; otherwise the caller's
                // amounts are kept.
                if (PayAmount + cost > _checkout.Due)
                {
                    paydetail.Change = (PayAmount + cost) - _checkout.Due;
                    paydetail.RealAmount = _checkout.Due - PayAmount;
                }

                paydetail.FlowID = (long)(_checkout.Details.Count + 1);
                paydetail.Computer = "移动POS3:MobilePOS";
                paydetail.PosNo = ClientConfig.Current.PosNo;
                paydetail.Kind = "U";
                paydetail.MemberNo = _checkout.VipMember == null ? "" : (string.IsNullOrEmpty(_checkout.secMemberNo) ? _checkout.VipMember.Memberno : _checkout.secMemberNo);

                _checkout.Details.Add(paydetail);
            }

            if (otherPayModeInfo != null && otherPayModeInfo.Count > 0)
            {
                // Each extra payment becomes its own detail. "00" maps to the cash pay mode, and
                // "88" goes through UseVoucher with the stated amount, being skipped when that
                // returns null. Any other number is looked up directly. If no pay mode matches, or
                // a number appears twice, the lookup or the Paymodeno access throws, and the catch
                // block rolls back.
                foreach (var otherPay in otherPayModeInfo)
                {
                    if (otherPay.payModeNo == "00")
                    {
                        var paymodel = payModeAll.Where(t => t.Paymodeno.Equals(WCTPayMode.Cash)).SingleOrDefault();

                        var paydetail = new CheckoutDetailModel();
                        paydetail.DtOperdate = DateTime.Now;
                        paydetail.Face = otherPay.payCostAmount;
                        paydetail.Payno = _checkout.Payno;
                        paydetail.FlowID = (long)(_checkout.Details.Count + 1);
                        paydetail.OperID = oper.VchOperID;
                        paydetail.PayMode = paymodel;
                        paydetail.Payamount = otherPay.payCostAmount;
                        paydetail.RealAmount = otherPay.payCostAmount;
                        paydetail.ChangeRmb = 0;
                        paydetail.PayModeNo = paymodel.Paymodeno;
                        paydetail.Rate = paymodel.Rate;
                        paydetail.Upflag = "N";
                        paydetail.Computer = "移动POS3:MobilePOS";
                        paydetail.PosNo = ClientConfig.Current.PosNo;
                        paydetail.Memo = otherPay.payMemo;
                        paydetail.VoucherName = "";
                        paydetail.Kind = "U";
                        paydetail.MemberNo = _checkout.VipMember == null ? "" : (string.IsNullOrEmpty(_checkout.secMemberNo) ? _checkout.VipMember.Memberno : _checkout.secMemberNo);
                        paydetail.OfflineWxpayflag = paymodeno == "WP" ? "N" : "Y";
                        paydetail.WX_sub_openid = wx_sub_openid;
                        _checkout.Details.Add(paydetail);
                    }
                    else if (otherPay.payModeNo.Equals("88"))
                    {
                        var voucherDetailModel = UseVoucher(otherPay.payMemo, _checkout, payModeAll.ToList(),
                                  oper.VchOperID, otherPay.payCostAmount);
                        if (voucherDetailModel != null)
                        {
                            _checkout.Details.Add(voucherDetailModel);
                        }
                    }
                    else
                    {
                        var paymodel = payModeAll.Where(t => t.Paymodeno.Equals(otherPay.payModeNo)).SingleOrDefault();
                        var paydetail = new CheckoutDetailModel();
                        paydetail.DtOperdate = DateTime.Now;
                        paydetail.Face = otherPay.payCostAmount;
                        paydetail.Payno = _checkout.Payno;
                        paydetail.FlowID = (long)(_checkout.Details.Count + 1);
                        paydetail.OperID = oper.VchOperID;
                        paydetail.PayMode = paymodel;
                        paydetail.Payamount = otherPay.payCostAmount;
                        paydetail.RealAmount = otherPay.payCostAmount;
                        paydetail.ChangeRmb = 0;
                        paydetail.PayModeNo = paymodel.Paymodeno;
                        paydetail.Rate = paymodel.Rate;
                        paydetail.Upflag = "N";
                        paydetail.Computer = "移动POS3:MobilePOS";
                        paydetail.PosNo = ClientConfig.Current.PosNo;
                        paydetail.Memo = otherPay.payMemo;
                        paydetail.VoucherName = "";
                        paydetail.Kind = "U";
                        // For generic extra payments, the member field carries the payment memo
                        // rather than a member number.
                        paydetail.MemberNo = otherPay.payMemo;
                        paydetail.OfflineWxpayflag = paymodeno == "WP" ? "N" : "Y";
                        paydetail.WX_sub_openid = wx_sub_openid;
                        _checkout.Details.Add(paydetail);
                    }
                }
            }
            //处理代金券
            if (!string.IsNullOrEmpty(voucherTicketNo) && voucherTicketAmount != 0)
            {
                var voucherDetailModel = UseVoucher(voucherTicketNo, _checkout, payModeAll.ToList(),
                            oper.VchOperID, 0);
                if (voucherDetailModel == null)
                {
                    if (dishFavList != null && dishFavList.Count > 0)
                    {
                        this.RollBackDishFav(dishFavList.ToList(), currentOrder);
                    }
                    return new APIResult { State = false, Msg = "代金券使用失败!" };
                }
                _checkout.Details.Add(voucherDetailModel);
            }
            //处理免单
            if (miandanAmount != 0)
            {
                var paymodel = payModeAll.Where(p => p.Paymodeno.Equals("YY")).SingleOrDefault();
                var paydetail = new CheckoutDetailModel();
                paydetail.DtOperdate = DateTime.Now;
                paydetail.Face = Math.Abs(miandanAmount);
                paydetail.Payno = _checkout.Payno;
                paydetail.FlowID = (long)(_checkout.Details.Count + 1);
                paydetail.OperID = oper.VchOperID;
                paydetail.PayMode = paymodel;
                paydetail.Payamount = Math.Abs(miandanAmount);
                paydetail.RealAmount = Math.Abs(miandanAmount);
                paydetail.ChangeRmb = 0;
                paydetail.PayModeNo = paymodel.Paymodeno;
                paydetail.Rate = paymodel.Rate;
                paydetail.Upflag = "N";
                paydetail.Computer = "移动POS3:MobilePOS";
                paydetail.PosNo = ClientConfig.Current.PosNo;
                if (!string.IsNullOrEmpty(miandanReason))
                {
                    paydetail.Memo = miandanReason; 
                }
                else
                {
                    paydetail.Memo = "手动免单";
                }
                paydetail.Kind = "U";
                paydetail.MemberNo = oper.VchOperID;

                _checkout.Details.Add(paydetail);
            }
            // MJJE is also booked under "YY" as an absolute value, in a detail separate from the
            // free-order one.
            if (MJJE != 0)
            {
                var paymodel = payModeAll.Where(p => p.Paymodeno.Equals("YY")).SingleOrDefault();
                var paydetail = new CheckoutDetailModel();
                paydetail.DtOperdate = DateTime.Now;
                paydetail.Face = Math.Abs(MJJE);
                paydetail.Payno = _checkout.Payno;
                paydetail.FlowID = (long)(_checkout.Details.Count + 1);
                paydetail.OperID = oper.VchOperID;
                paydetail.PayMode = paymodel;
                paydetail.Payamount = Math.Abs(MJJE);
                paydetail.RealAmount = Math.Abs(MJJE);
                paydetail.ChangeRmb = 0;
                paydetail.PayModeNo = paymodel.Paymodeno;
                paydetail.Rate = paymodel.Rate;
                paydetail.Upflag = "N";
                paydetail.Computer = "移动POS3:MobilePOS";
                paydetail.PosNo = ClientConfig.Current.PosNo;
                paydetail.Memo = "";
                paydetail.Kind = "U";
                paydetail.VoucherName = "";
                paydetail.MemberNo = _checkout.VipMember == null ? "" : _checkout.VipMember.Memberno;
                _checkout.Details.Add(paydetail);
            }
            // A nonzero wipe amount is booked under "XX". Its memo text is chosen by MlType, and
            // any value other than 0, 1 or 2 gets the same text as 0.
            if (wipezero != 0)
            {
                string remark = string.Empty;
                switch (cashierSetting.MlType)
                {
                    case 0:
                        remark = "抹零";
                        break;
                    case 1:
                        remark = "四舍五入";
                        break;
                    case 2:
                        remark = "零头进位";
                        break;
                    default:
                        remark = "抹零";
                        break;
                }

                var paymodel = payModeAll.Where(p => p.Paymodeno.Equals("XX")).SingleOrDefault();
                var paydetail = new CheckoutDetailModel();
                paydetail.DtOperdate = DateTime.Now;
                paydetail.Face = wipezero;
                paydetail.Payno = _checkout.Payno;
                paydetail.FlowID = (long)(_checkout.Details.Count + 1);
                paydetail.OperID = oper.VchOperID;
                paydetail.PayMode = paymodel;
                paydetail.Payamount = wipezero;
                paydetail.RealAmount = wipezero;
                paydetail.ChangeRmb = 0;
                paydetail.PayModeNo = paymodel.Paymodeno;
                paydetail.Rate = paymodel.Rate;
                paydetail.Upflag = "N";
                paydetail.Computer = "移动POS3:MobilePOS";
                paydetail.PosNo = ClientConfig.Current.PosNo;
                paydetail.Memo = remark;
                paydetail.VoucherName = "";
                paydetail.Kind = "U";
                paydetail.MemberNo = _checkout.VipMember == null ? "" : _checkout.VipMember.Memberno;
                _checkout.Details.Add(paydetail);
            }
            // A ticket amount is booked under "WW", and its real amount is capped at the due. For
            // example, due 30 with a 50 ticket records a pay amount of 50 and a real amount of 30.
            // BusAmt carries the caller's buy price.
            if (ticketamt != 0)
            {
                var paymodel = payModeAll.Where(p => p.Paymodeno.Equals("WW")).SingleOrDefault();
                var paydetail = new CheckoutDetailModel();
                paydetail.DtOperdate = DateTime.Now;
                paydetail.Face = ticketamt;
                paydetail.Payno = _checkout.Payno;
                paydetail.FlowID = (long)(_checkout.Details.Count + 1);
                paydetail.OperID = oper.VchOperID;
                paydetail.PayMode = paymodel;
                paydetail.Payamount = ticketamt;
                if (_checkout.Due < ticketamt)//应收款小于实收款时则设置实收款等于应收款
                {
                    paydetail.RealAmount = _checkout.Due;
                }
                else
                {
                    paydetail.RealAmount = ticketamt;
                }
                paydetail.ChangeRmb = 0;
                paydetail.PayModeNo = paymodel.Paymodeno;
                paydetail.Rate = paymodel.Rate;
                paydetail.Upflag = "N";
                paydetail.Computer = "移动POS3:MobilePOS";
                paydetail.PosNo = ClientConfig.Current.PosNo;
                paydetail.Memo = "";
                paydetail.TicketNo = ticketno;
                paydetail.VoucherName = ticketno;
                paydetail.Kind = "U";
                paydetail.BusAmt = num_buyprice;
                paydetail.MemberNo = _checkout.VipMember == null ? "" : _checkout.VipMember.Memberno;
                _checkout.Details.Add(paydetail);
            }
            //处理积分转储值
            if (intducpoint > 0 && intducamt > 0)
            {
                var paymodelInt = payModeAll.Where(p => p.Paymodeno.Equals("02")).FirstOrDefault();
                if (paymodelInt != null)
                {
                    var paymodelInc = payModeAll.Where(p => p.Paymodeno.Equals("Z3", StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();//积分转储值

                    MemberStatusChangedModel memberStatuChanged = new MemberStatusChangedModel();
                    memberStatuChanged.OperID = oper.VchOperID;
                    memberStatuChanged.Branchno = ClientConfig.Current.BranchNo;
                    memberStatuChanged.Memo = "积分转储值";
                    memberStatuChanged.Num_Amount = intducamt;
                    memberStatuChanged.Point = intducpoint;
                    memberStatuChanged.PayModel = paymodelInc;
                    memberStatuChanged.PayModelNo = "Z3";
                    CheckoutDetailModel payDetail = new CheckoutDetailModel();
                    payDetail.DtOperdate = DateTime.Now;
                    payDetail.Face = memberStatuChanged.Num_Amount;
                    payDetail.Payno = _checkout.Payno;
                    payDetail.FlowID = _checkout.Details.Count + 1;
                    payDetail.OperID = oper.VchOperID;
                    payDetail.PayMode = paymodelInt;
                    payDetail.PayModeNo = paymodelInt.Paymodeno;
                    payDetail.Rate = paymodelInt.Rate;
                    payDetail.Payamount = memberStatuChanged.Num_Amount;
                    payDetail.RealAmount = memberStatuChanged.Num_Amount;
                    payDetail.PayRealAmount = memberStatuChanged.Num_Amount;
                    payDetail.ChangeRmb = 0;
                    payDetail.Kind = "U";
                    payDetail.Upflag = "N";
                    payDetail.Computer = "移动POS3:MobilePOS";
                    payDetail.PosNo = ClientConfig.Current.PosNo;
                    payDetail.MemberNo = _checkout.VipMember == null ? "" : _checkout.VipMember.Memberno;
                    payDetail.Memo = "积分付款:" + memberStatuChanged.Point;
                    payDetail.Cardno = _checkout.VipMember == null ? "" : _checkout.VipMember.Cardno;
                    payDetail.VoucherName = "";
                    payDetail.StatusModel = memberStatuChanged;

                    _checkout.Details.Add(payDetail);
                }
            }
            #endregion


            // The pickup number is a prefix letter plus the last four characters of the bill
            // number. "B" is used for SupermarkMode, which always has posNo "0", and "A" for
            // everything else; for example, "T00012345" gives "A2345". A bill number shorter than
            // four characters throws.
            if (posNo == "0" && MobileShopApplictionContext.Current.MobileConfig.DownloadSetting.BunessMode == BunessMode.SupermarkMode)
            {
                _checkout.GetFoodNo = "B" + _checkout.Billno.Substring(_checkout.Billno.Length - 4, 4);
            }
            else
            {
                _checkout.GetFoodNo = "A" + _checkout.Billno.Substring(_checkout.Billno.Length - 4, 4);
            }
            currentOrder.GetFoodNo = _checkout.GetFoodNo;

            var paraService = ServiceProxy.Create<ISysParameterService>();
            paraService.GetGeneralSetting(ClientConfig.Current.PosNo);
            // Only StoreMode (posNo "1", kcMode "1") marks the order as prepaid.
            if (posNo == "1" && kcMode == "1")
                currentOrder.IsPrePay = true;
            decimal gift = 0;
            //如果小吃单中菜品有配置赠送菜系，更新账单的赠送金额
            var BASERVICE = ServiceProxy.Create<IClsService>();
            var giftSeries = BASERVICE.GetGiftSeries();
            if (giftSeries != null && giftSeries.Count > 0)
            {
                int giftUnit = 0;
                foreach (var item in giftSeries)
                {
                    var currentOrderDishs = currentOrder.Tables[0].OrderDishes.ToList().FindAll(item1 => (item1.Dish?.ChSeriesno == item1.Dish?.ChSeriesno && item1.Dish?.ChSeriesno == item.ChSeriesno));
                    if (currentOrderDishs != null && currentOrderDishs.Count > 0)
                    {
                        // This is the discounted sales value of the dishes in one gift series. For
                        // example, price 20, net quantity 3 and IntDiscount 90 give 20*3*0.9 = 54.
                        var priceCount = currentOrderDishs.Sum(x => x.NumPrice * (x.NumNum - x.NumBack) * Convert.ToDecimal(x.IntDiscount * 0.01));
                        // A series counts only when its sales reach NumGiftunit, its NumGiftamount
                        // is nonzero, and the scaled minimum is nonzero.
                        if (priceCount >= item.NumGiftunit && item.NumGiftamount != 0 && (cashierSetting.Gift_Minamount * item.NumGiftunit / item.NumGiftamount) != 0)
                        {
                            // Whole gift units per series. For example, sales 54, unit 50 and
                            // amount 10 give trunc(54/50*10) = trunc(10.8) = 10.
                            giftUnit += Convert.ToInt32(Math.Truncate(Convert.ToDecimal(priceCount / item.NumGiftunit) * Convert.ToDecimal(item.NumGiftamount)));
                        }
                    }
                }
                // The gift is the total units rounded down to whole multiples of Gift_Minamount;
                // for example, 10 units with a minimum of 3 give trunc(10/3)*3 = 9. A zero minimum
                // gives no gift.
                gift = cashierSetting.Gift_Minamount == 0 ? 0 : (Math.Truncate(Convert.ToDecimal(giftUnit / cashierSetting.Gift_Minamount))) * Math.Truncate(cashierSetting.Gift_Minamount);
            }
            if (gift > 0)
            {
                _checkout.Gift = gift;
            }

            // The Due read in the amount check below is the value left by this call.
            _checkout.Calcuate(currentOrder, cashierSetting);

            // This is the amount still expected from the main payment: due minus the ticket,
            // absolute MJJE, points, free-order and voucher amounts, floored at 0 and rounded to 2
            // places with midpoints away from zero. For example, due 79.5 and a ticket of 20 give
            // 59.5.
            decimal telephonePayAmount = Math.Round(_checkout.Due - (ticketamt + Math.Abs(MJJE) + intducamt + miandanAmount + voucherTicketAmount) < 0 ? 0 : _checkout.Due - (ticketamt + Math.Abs(MJJE) + intducamt + miandanAmount + voucherTicketAmount), 2, MidpointRounding.AwayFromZero);
            // kcMode "2" and "4" only occur with posNo "1". In these fixed modes the paid cost
            // must equal the expected amount exactly; any difference rolls back the dish coupons
            // and fails before anything is saved.
            if (kcMode == "2"|| kcMode == "4")
            {
                if (posNo == "1" && telephonePayAmount != cost)
                {
                    text = string.Format("餐桌[{0}]结账移动餐厅结账金额[{1}]与实际应收金额[{2}]不一致，请问询服务员！", _checkout.Tableno, cost, telephonePayAmount);
                    Logger.WriteMobileShopLog(text);
                    if (dishFavList != null && dishFavList.Count > 0)
                    {
                        this.RollBackDishFav(dishFavList.ToList(), currentOrder);
                    }
                    aPIResult.Msg = text;
                    aPIResult.State = false;
                    return aPIResult;
                }
            }
           
            
            var msg = string.Empty;
            var result = false;
            _checkout.CheckoutTime = cashierSetting.CheckoutTime;
            // StoreMode saves through the WCT3 business service, attaching member sale tickets
            // when there are any, and keeps the bill number unchanged.
            if (kcMode == "1" && posNo == "1")
            {
                var saletiets = GetMemberSaleTickets(_checkout);
                if (saletiets != null && saletiets.Count > 0)
                    _checkout.SaleTicket = saletiets;
                result = Wct3BusinessService.MobilePosShop_SaveTableOrderForPay(currentOrder, _checkout, ref msg,"移动POS3:MobilePOS");
            }
            else
            {
                // In the other modes, a bill starting with "T" is renumbered with "B" and the same
                // remainder, for example "T0123" to "B0123". The new number is written to the
                // order, checkout, table row and each dish.
                if (currentOrder.Billno.StartsWith("T"))
                {
                    var billno = "B" + currentOrder.Billno.Substring(1);
                    currentOrder.Billno = billno;
                    _checkout.Billno = billno;
                    currentOrder.Tables[0].Billno = billno;
                    currentOrder.Tables[0].OrderDishes.ToList().ForEach(x =>
                    {
                        x.Billno= billno;
                    });
                    // The dish-warning statements are collected into the map and run together,
                    // only on the first attempt and not when isRetry is set.
                    if (!isRetry)
                    {
                        var commService = new CommonService();
                        var sqlMap = new Dictionary<string, DbParameter[]>();
                        commService.UpdateDishWarn(true, currentOrder.Tables[0].OrderDishes, sqlMap);
                        if (sqlMap.Count > 0)
                        {
                            _dbHelper.ExecuteNonQuery(sqlMap);
                        }
                    }
                    // Set before UpdateOrderdishNo, so an exception thrown inside it still leads
                    // the catch block to move the dish numbers back.
                    dishNoMoved = true;
                    UpdateOrderdishNo(oldBillno, billno, currentOrder.Tables[0].TableNo);
                }

                // Every detail, including caller-supplied ones, gets the same computer tag; in
                // posNo "0" each dish is also tagged.
                foreach (var item in _checkout.Details)
                {
                    item.Computer = "移动POS3:MobilePOS";
                }
                if (posNo.Equals("0"))
                {
                    foreach (var table in currentOrder.Tables)
                    {
                        foreach (var orderDish in table.OrderDishes)
                        {
                            orderDish.VchComputer = "移动POS3:MobilePOS";
                        }
                    }
                }
                var saletiets = GetMemberSaleTickets(_checkout);
                if (saletiets != null && saletiets.Count > 0)
                    _checkout.SaleTicket = saletiets;
                // The order and checkout are passed by ref and may come back replaced. The
                // temporary order is prepared only after a successful save.
                result = orderService.SaveOrderAndCheckout("0", ref currentOrder, ref _checkout, ref msg);
                if (result)
                {
                    Wct3BusinessService.PrepareTempOrder(currentOrder);
                }
            }
            // Success path: the gift and red-packet sends and the log entries run after the save,
            // and the State is set true within this block.
            if (result)
            {
                Logger.WriteMobileShopLog(string.Format("消费送礼：{0}", JsonConvert.SerializeObject(_checkout)));
                CommonService.CostSendGiftGiving(payamount.ToString(), "1", "2", currentOrder, _checkout);
                aPIResult.State = true;
                aPIResult.Msg = "成功";
                string str = "移动餐厅埋单金额：" + _checkout.Due + ",结算单号：" + _checkout.Payno;
                CommonService.SaveSystemLog("前台营业日志", "埋单", str,
                    "消费单", _checkout.Billno, oper.VchOperID, oper.VchOperID);

                //收银日志记录
                foreach (var item in _checkout.Details)
                {
                    str = "使用收银方式" + item.PayMode.Paymode + "付款：" + item.RealAmount;
                    CommonService.SaveSystemLog("前台营业日志", "收银", str,
                        "消费单", _checkout.Billno, oper.VchOperID, "");
                }
                var vipcardno = string.Empty;
                if (_checkout.VipMember != null)
                {
                    vipcardno = _checkout.VipMember.Memberno;
                }
                CommonService.CostRedSend(ClientConfig.Current.BranchNo, _checkout.Payno, vipcardno, currentOrder.OperID);
                Logger.WriteMobileShopLog(str);

                // && binds before ||, so this means posNo "0", or posNo "1" with kcMode "1"; the
                // fixed modes do not print. The serialize round-trip gives the background task its
                // own copy of the order, independent of later changes to currentOrder.
                if (posNo == "0" || posNo == "1" && kcMode == "1")
                {
                    var printOrder = SerializationHelper.DeserializeObjectFromBytes<OrderMasterModel>(SerializationHelper.SerializeObjectToBytes(currentOrder));
                    Task.Factory.StartNew(() =>
                    {
                        // The till's kitchen, dish-out and label prints, as the WCT3 checkout does.
                        GKitchenLabelPrinter.KitchenPrint(printOrder, "厨打单", (UTogoModel)null);
                        GKitchenLabelPrinter.DishOutPrint(printOrder, "出品单");
                        GKitchenLabelPrinter.LabelPrint(printOrder, "1", (UTogoModel)null);
                        GKitchenLabelPrinter.DishOutCommand(printOrder, false);
                    });
                }
       
                // Only posNo "1" modes push the checkout message.
                if (!string.IsNullOrWhiteSpace(posNo) && posNo.Equals("1"))
                {
                    CommonService.PushCheckoutMessage(currentOrder, _checkout);
                }
            }
            else
            {
                // The save failed. The dish numbers are moved back from the table's current bill
                // number to the old one, and the coupons are rolled back.
                this.RollBackDishNo(oldBillno, currentOrder.Tables[0].Billno, currentOrder.Tables[0].TableNo);
                if (dishFavList != null && dishFavList.Count > 0)
                {
                    this.RollBackDishFav(dishFavList.ToList(), currentOrder);
                }
                Logger.WriteMobileShopLog(string.Format("移动餐厅埋单异常：{0}", msg));
                string str2 = "移动餐厅埋单异常：" + msg;
                CommonService.SaveSystemLog("前台营业日志", "埋单", str2,
                    "消费单", _checkout.Billno, oper.VchOperID, oper.VchOperID);
                aPIResult.State = false;
                aPIResult.Msg = str2;
            }
        }
        catch (Exception ex)
        {
            // Dish numbers are moved back only if renumbering had started. Failures thrown before
            // the try block, in the coupon query or UseDishFav, are not caught here.
            if (dishNoMoved)
            {
                this.RollBackDishNo(oldBillno, currentOrder.Tables[0].Billno, currentOrder.Tables[0].TableNo);
            }
            if (dishFavList != null && dishFavList.Count > 0)
            {
                this.RollBackDishFav(dishFavList.ToList(), currentOrder);
            }
            Logger.WriteMobileShopLog(string.Format("结账异常:{0}", ex.ToString()));
            aPIResult.State = false;
            aPIResult.Msg = ex.Message;
        }
        if (!aPIResult.State)
        {
            // A member-timeout message is mapped to the code "MemberPay_OutOfTime", so callers can
            // tell it apart from other failures.
            if (aPIResult.Msg.Contains("会员数据处理超时"))
            {
                aPIResult.Code = "MemberPay_OutOfTime";
            }
        }
        return aPIResult;
    }
  
    }
}
