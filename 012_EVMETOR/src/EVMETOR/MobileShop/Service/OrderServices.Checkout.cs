/*
 * PreCheckOutPrint builds the pre-checkout view of one bill: it reads the open-table record (in
 * JAVA or CSharpCF mode) and the temporary dish order, converts the order, and applies either a
 * member discount or a marketing discount. It then runs the cashier calculation on a fresh
 * CheckoutMasterModel and assembles detail lines for dishes, promotion, wipe-zero and the voucher,
 * e-coupon and member-balance payable amounts. CanUseVoucherPayAmt supplies the voucher amount for
 * that sequence. The four payment methods pass the amount and code to NORVANIXHelper and
 * deserialize its JSON reply into an APIResult. ApplyMemberPriceToTable switches the dishes of one
 * temporary table to member prices.
 */
using MobileShopApplictionContext = JalviNo.Dinner.MobileShop.ClientMiddleware.Common.MobileCofingContext;
using Newtonsoft.Json;
using JalviNo.Dinner.MobileShop.ClientMiddleware;
using JalviNo.Dinner.MobileShop.ClientMiddleware.Common;
using JalviNo.Dinner.MobileShop.NetworkMiddleware;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface;
using JalviNo.Dinner.MobileShop.NetworkMiddleware.Model;
using EVMETOR.Client.Common;
using EVMETOR.Client.Common.Business;
using EVMETOR.Core;
using EVMETOR.Core.Data;
using EVMETOR.Core.Utils;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Models.Vip;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.MobileShop.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Cryptography;
namespace EVMETOR.MobileShop.Service
{
    public partial class OrderServices : IOrderServices
    {
        #region 结账相关
        /// <summary>
        /// 代金券可支付金额
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        private decimal CanUseVoucherPayAmt(OrderMasterModel order)
        {
            // Both totals use the same line formula, (net quantity × NumPrice + NumPriceAdd +
            // NumAllowance) × IntDiscount / 100 − NumAllowance. For example, net 2, price 10, add
            // 2, allowance 5 and discount 90 gives (20 + 2 + 5) × 0.9 − 5 = 19.3.
            decimal normalAmt = 0.00m;
            decimal taocanAmt = 0.00m;
            foreach (var table in order.Tables)
            {
                foreach (var item in table.OrderDishes)
                {
                    var dish = item.Dish;
                    // Suit components are priced with their parent's net quantity (NumNum −
                    // NumBack) rather than their own.
                    if (item.ChSuitflag.IsTrue())
                    {
                        OrderDishModel parent = null;
                        // The scan runs from the end of the table's list, so the last dish whose
                        // ChDishno equals the item's ChSuitno and whose ChSuitflag is "P" becomes
                        // the parent.
                        for (int checkindex = table.OrderDishes.Count() - 1; checkindex >= 0; checkindex--)
                        {
                            if (table.OrderDishes.ToList()[checkindex].ChDishno.Trim().Equals(item.ChSuitno.Trim()) && table.OrderDishes.ToList()[checkindex].ChSuitflag.Equals("P"))
                            {
                                parent = table.OrderDishes.ToList()[checkindex];
                                break;
                            }
                        }

                        // Lines whose dish type has TokenFlag "Y" go into normalAmt; all others go
                        // into taocanAmt.
                        if (dish.TypeModel != null && dish.TypeModel.TokenFlag == "Y")
                        {
                            normalAmt += (((parent.NumNum - parent.NumBack) * item.NumPrice + item.NumPriceAdd + item.NumAllowance) * 1m * item.IntDiscount / 100) - item.NumAllowance;
                        }
                        else
                        {
                            taocanAmt += (((parent.NumNum - parent.NumBack) * item.NumPrice + item.NumPriceAdd + item.NumAllowance) * 1m * item.IntDiscount / 100) - item.NumAllowance;
                        }
                    }
                    else
                    {
                        // Presented dishes that are not suit components are left out of both
                        // totals.
                        if (!item.ChPresentflag.IsTrue())
                        {
                            if (dish.TypeModel != null && dish.TypeModel.TokenFlag == "Y")
                            {
                                normalAmt += (((item.NumNum - item.NumBack) * item.NumPrice + item.NumPriceAdd + item.NumAllowance) * 1m * item.IntDiscount / 100) - item.NumAllowance;
                            }
                            else
                            {
                                taocanAmt += (((item.NumNum - item.NumBack) * item.NumPrice + item.NumPriceAdd + item.NumAllowance) * 1m * item.IntDiscount / 100) - item.NumAllowance;
                            }
                        }
                    }
                }
            }

           // Only the TokenFlag "Y" total is returned as the voucher-payable amount.
           return normalAmt;
        }

        /// <summary>
        /// 预打
        /// </summary>
        /// <param name="billno"></param>
        /// <param name="tableno"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public APIResult PreCheckOutPrint(string billno, string tableno, string operId)
        {
            Logger.WriteMobileShopLog(string.Format("提交预打单{0}{1}{2}", billno, tableno, operId));
            APIResult acceptResult = new APIResult();
            var temp = new CheckoutMasterModel();

            OrderMasterModel order = new OrderMasterModel();
            List<ReturnOrderDetailInfo> resultOrder = new List<ReturnOrderDetailInfo>();
            // These defaults (one person, current time, empty memo) stand when the business mode
            // is neither JAVA nor CSharpCF.
            var number = 1;
            var kdDate=DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            var memo = string.Empty;

            if (MobileShopApplictionContext.Current.MobileConfig.DownloadSetting.BunessMode==BunessMode.JAVA|| MobileShopApplictionContext.Current.MobileConfig.DownloadSetting.BunessMode == BunessMode.CSharpCF)
            {
                //获取开台信息
                var sql = string.Format(@"Select  int_person, vch_memo, dt_operdate
	                                          from selrofen_u_tmp_table 
	                                          where ch_billno = '{0}' AND ch_tableno = '{1}' limit 1", (billno ?? string.Empty).Replace("'", "''"), (tableno ?? string.Empty).Replace("'", "''"));
                // Before billno and tableno are formatted into the SQL text, any single quotes in
                // them are doubled, and a null becomes an empty string.
                var tmpTables = _dbHelper.ExecuteQueryAsDataTable(sql, CommandType.Text);
                // If no open-table row exists, the method fails here, before any order or discount
                // work.
                if (tmpTables == null || tmpTables.Rows.Count == 0)
                {
                    return new APIResult()
                    {
                        State = false,
                        Msg = "未找到开台信息"
                    };
                }
                number = tmpTables.Rows[0]["int_person"].TryInt();
                memo = tmpTables.Rows[0]["vch_memo"].ToStr();
                // The open time is normalised to "yyyy-MM-dd HH:mm:ss"; DateTime.Parse throws if
                // the stored value cannot be parsed.
                kdDate = DateTime.Parse(tmpTables.Rows[0]["dt_operdate"].ToString()).ToString("yyyy-MM-dd HH:mm:ss");
            }
            //获得点菜信息
            var orderTempService = ServiceProxy.Create<IOrderTempService>();

            // The temporary order is looked up by bill and table, with the current time passed as
            // the operation time.
            var tmpMaster = orderTempService.GetOrderTempMasterByBillNo(new DiningTableModel
            {
                Tableno = tableno,
                Billno = billno,
                Opertime = DateTime.Now
            });
            if (tmpMaster == null)
            {
                Logger.WriteMobileShopLog(string.Format("线上预打单线下返回：{0}", "未找到相应的订单点菜信息"));
                return new APIResult()
                {
                    State = false,
                    Msg = "未找到相应的订单点菜信息"
                };
            }
            else
            {
                // When the bill spans several tables, only the table whose trimmed number equals
                // tableno is kept. If none matches, every table stays.
                if (tmpMaster.Tables.Count > 1)
                {
                    var t=tmpMaster.Tables.FirstOrDefault(o => o.TableNo.Trim() == tableno.Trim());
                    if (t != null)
                    {
                      
                        tmpMaster.Tables.Clear();
                        tmpMaster.Tables.Add(t);

                    }
                }

            }
            // 保存并预打印账单
            order = Wct3BusinessService.OrderTmpTOMaster(tmpMaster);//订单数据类型转换

            // Discount, present, pay discount and gift start at zero here; DiscountAction and
            // Calcuate fill in the real figures.
            temp = new CheckoutMasterModel
            {
                OperID = operId,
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


            var isUseMemberDiscount = false;
            // DiscountAction can replace the order and reports through the out flag whether a
            // member discount was applied.
            order = DiscountAction(billno, order, temp, out isUseMemberDiscount);

            // The marketing discount project is set up only when no member discount was used, so
            // the two never apply together.
            if (!isUseMemberDiscount)
            {
                InitUseMarketingDisProject(tmpMaster, temp, operId);
            }


            EVMETOR.Middleware.Models.Sys.SysSettingModel.CashierSettingModel cashierSetting = EVMETOR.Middleware.Models.Sys.SysSettingModel.CashierSettingModel.GetCashierSetting(ClientConfig.Current.PosNo);
            // The promotion amount, wipe-zero amount, DueDzq and DueMP used below are all read
            // from temp after this calculation.
            temp.Calcuate(order, cashierSetting);

            #region ***********优惠营销*************
            var spname = string.Empty;
            PromotionProModel pmdetailmodel = null;
            // spname and pmdetailmodel are filled through ref. The last argument passes 0 as a
            // decimal.
            var spvalue = Wct3BusinessService.CalcPromotionAmt(order, temp, ref spname, ref pmdetailmodel, 0.0M);
            // A promotion line (code MMCX) is added only for a positive amount, and the amount is
            // negated so that it reduces the bill. A promotion of 12 becomes a line of −12.
            if (spvalue > 0)
            {
                resultOrder.Add(new ReturnOrderDetailInfo
                {
                    ch_billno = billno,
                    issuccess = "Y",
                    ret_message = "OK",
                    ch_tableno = tableno,
                    num_num = 0,
                    num_price = pmdetailmodel == null ? 0.0M : pmdetailmodel.Amount,
                    num_price_add = 0.0M,
                    int_discount = 0.0M,
                    num_amt = -1 * spvalue,
                    num_amt_org = 0.0M,
                    dishmemo = "",
                    int_person = number,
                    vch_billmemo = "",
                    ch_type = "1",
                    kd_date = kdDate,
                    ch_dishno = "MMCX",
                    ch_dishname = spname,
                    ch_seriesno = "",
                    vch_seriesname = "",
                    vch_spec = "",
                    ch_typeno = "",
                    vch_typename = ""
                });
            }
            #endregion

            // Only the first table is listed. After the narrowing above, that is the requested
            // table whenever one matched.
            foreach (var item in order.Tables[0].OrderDishes)
            {
                var izhekou = "";
                // The original amount uses NumPriceOrg1 when it is set, and NumPriceOrg otherwise.
                var ztPrice = (item.NumNum - item.NumBack) * Convert.ToDecimal(item.NumPriceOrg1 != null ? item.NumPriceOrg1 : item.NumPriceOrg);
                // Suit components show an original amount of 0, since their value sits on the suit
                // parent.
                if (!string.IsNullOrWhiteSpace(item.ChSuitflag) && item.ChSuitflag.Equals("Y", StringComparison.CurrentCultureIgnoreCase))
                {
                    ztPrice = 0;
                }
                // Fully returned dishes (net quantity 0) produce no line.
                if ((item.NumNum - item.NumBack) == 0)
                    continue;
                if (!string.IsNullOrWhiteSpace(item.ChSuitflag) && item.ChSuitflag.Equals("Y", StringComparison.CurrentCultureIgnoreCase))
                {
                    izhekou = "[套]";
                }




                // num_amt is (net × price + price add) × discount %. Net 2, price 15, add 1 and
                // discount 80 gives 31 × 0.8 = 24.8. A presented dish instead gets price and
                // amount 0, its value goes to present_amt, and disfav is "0".
                var returnData = new ReturnOrderDetailInfo
                {
                    ch_billno = billno,
                    issuccess = "Y",
                    ret_message = "OK",
                    ch_tableno = tableno,
                    int_id = item.IntId,
                    num_num = (item.NumNum - item.NumBack),
                    num_price = item.ChPresentflag.IsTrue() ? 0 : item.NumPrice,
                    present_amt = item.ChPresentflag.IsTrue() ? (item.NumNum - item.NumBack) * item.NumPrice : 0,
                    num_price_add = item.NumPriceAdd,
                    int_discount = item.IntDiscount,
                    num_amt = item.ChPresentflag.IsTrue() ? 0 : ((item.NumNum - item.NumBack) * item.NumPrice + item.NumPriceAdd) * item.IntDiscount * 0.01m,
                    num_amt_org = ztPrice,
                    dishmemo = "",
                    int_person = number,
                    vch_billmemo = memo,
                    ch_type = "2",
                    kd_date = kdDate,
                    ch_dishno = item.ChDishno,
                    ch_dishname = izhekou + item.ChDishName,
                    ch_seriesno = item.Dish.ChSeriesno,
                    vch_seriesname = item.Dish.ChSeriesName,
                    vch_spec = item.VchSpec,
                    ch_typeno = item.Dish.ChTypeno,
                    vch_typename = item.Dish.ChTypeName,
                    disfav = (item.ChPresentflag.IsTrue()) ? "0" : "1"
                };

                // Each print memo is appended with a trailing ";". When a memo's quantity flag is
                // Y or B, the memo's net quantity is added after "×" using format "#0.##", so 1.50
                // prints as "1.5".
                if (item.Memo != null)
                {
                    foreach (var pos in item.Memo)
                    {
                        if (!string.IsNullOrEmpty(pos.ChQtyflag))
                        {
                            if (new string[] { "Y", "B" }.Contains(pos.ChQtyflag.ToUpper()))
                            {
                                returnData.dishmemo += $"{pos.VchPrintMemo}×{(pos.NumNum - pos.NumBack).ToString("#0.##")}" + ";";
                                continue;
                            }
                        }
                        returnData.dishmemo += pos.VchPrintMemo + ";";
                    }
                }
                returnData.dish_must = false;
                // A dish whose type DzqFlag is anything other than "N" exposes its full num_amt as
                // ticket_amt. Otherwise ticket_amt is "0".
                if (item.Dish.TypeModel.DzqFlag != "N")
                    returnData.ticket_amt = returnData.num_amt.ToString();
                else
                    returnData.ticket_amt = "0"; resultOrder.Add(returnData);
            }

            // CalcuateWipeZero returns the wipe-zero amount from the cashier settings, and a line
            // (code MLJE) is added only when that amount is positive.
            var orderAmt = temp.CalcuateWipeZero(cashierSetting);//抹零
            if (orderAmt > 0)
            {

                string res = "";
                string tp = "";
                int tpn = 0;
                // MlType picks the label and the type code tp. A sub-setting then picks tpn, and
                // any sub-setting value outside 0–3 leaves tpn at 1.
                switch (cashierSetting.MlType)
                {
                    // With type 0, MlSet 0, 1, 2 and 3 map to tpn 1, 5, 2 and 3.
                    case 0:
                        res = "抹零";
                        tp = "1";
                        tpn = 1;
                        if (cashierSetting.MlSet == 0)
                            tpn = 1;
                        if (cashierSetting.MlSet == 1)
                            tpn = 5;
                        if (cashierSetting.MlSet == 2)
                            tpn = 2;
                        if (cashierSetting.MlSet == 3)
                            tpn = 3;
                        break;
                    // With type 1, FourHomesFive 0–3 map to tpn 1–4.
                    case 1:
                        res = "四舍五入";
                        tp = "2";
                        tpn = 1;
                        if (cashierSetting.FourHomesFive == 0)
                            tpn = 1;
                        if (cashierSetting.FourHomesFive == 1)
                            tpn = 2;
                        if (cashierSetting.FourHomesFive == 2)
                            tpn = 3;
                        if (cashierSetting.FourHomesFive == 3)
                            tpn = 4;
                        break;
                    // With type 2, Fracion 0–3 map to tpn 1–4.
                    case 2:
                        res = "零头进位";
                        tp = "3";
                        tpn = 1;
                        if (cashierSetting.Fracion == 0)
                            tpn = 1;
                        if (cashierSetting.Fracion == 1)
                            tpn = 2;
                        if (cashierSetting.Fracion == 2)
                            tpn = 3;
                        if (cashierSetting.Fracion == 3)
                            tpn = 4;
                        break;
                    // Any other MlType is treated exactly like type 0.
                    default:
                        res = "抹零";
                        tp = "1";
                        tpn = 1;
                        if (cashierSetting.MlSet == 0)
                            tpn = 1;
                        if (cashierSetting.MlSet == 1)
                            tpn = 5;
                        if (cashierSetting.MlSet == 2)
                            tpn = 2;
                        if (cashierSetting.MlSet == 3)
                            tpn = 3;
                        break;
                }


                // The label goes in ch_dishname, the type code in ch_seriesno and tpn as text in
                // vch_seriesname. Both the amount and the original amount are the wipe-zero
                // amount.
                resultOrder.Add(new ReturnOrderDetailInfo
                {
                    ch_billno = billno,
                    issuccess = "Y",
                    ret_message = "OK",
                    ch_tableno = tableno,
                    num_num = 1,
                    num_price = 0.0M,
                    num_price_add = 0.0M,
                    int_discount = 0,
                    num_amt = orderAmt,
                    num_amt_org = orderAmt,
                    dishmemo = "",
                    int_person = number,
                    vch_billmemo = "",
                    ch_type = "1",
                    kd_date = kdDate,
                    ch_dishno = "MLJE",
                    ch_dishname = res,
                    ch_seriesno = tp,
                    vch_seriesname = tpn.ToString(),
                    vch_spec = "",
                    ch_typeno = "",
                    vch_typename = ""

                });
            }
            // The voucher-payable line holds the TokenFlag "Y" total computed by
            // CanUseVoucherPayAmt over all tables of the order.
            var vouchercanpayamt = CanUseVoucherPayAmt(order);

            resultOrder.Add(new ReturnOrderDetailInfo
            {
                ch_billno = billno,
                issuccess = "Y",
                ret_message = "OK",
                ch_tableno = tableno,
                num_num = 1,
                num_price = 0.0M,
                num_price_add = 0.0M,
                int_discount = 0,
                num_amt = vouchercanpayamt,
                num_amt_org = 0.0m,
                dishmemo = "",
                int_person = number,
                vch_billmemo = "",
                ch_type = "1",
                kd_date = kdDate,
                ch_dishno = "VoucherCanPayAmt",
                ch_dishname = "代金券可支付金额",
                ch_seriesno = "",
                vch_seriesname = "",
                vch_spec = "",
                ch_typeno = "",
                vch_typename = ""

            });

            // The e-coupon payable amount is taken from temp.DueDzq as left by the calculation.
            var daniquancanpayamt = temp.DueDzq;
            resultOrder.Add(new ReturnOrderDetailInfo
            {
                ch_billno = billno,
                issuccess = "Y",
                ret_message = "OK",
                ch_tableno = tableno,
                num_num = 1,
                num_price = 0.0M,
                num_price_add = 0.0M,
                int_discount = 0,
                num_amt = daniquancanpayamt,
                num_amt_org = 0.0m,
                dishmemo = "",
                int_person = number,
                vch_billmemo = "",
                ch_type = "1",
                kd_date = kdDate,
                ch_dishno = "DzqCanPayAmt",
                ch_dishname = "电子券可支付金额",
                ch_seriesno = "",
                vch_seriesname = "",
                vch_spec = "",
                ch_typeno = "",
                vch_typename = ""

            });



            // The member-balance payable amount is taken from temp.DueMP.
            var huiyuanyecanpayamt = temp.DueMP;
            resultOrder.Add(new ReturnOrderDetailInfo
            {
                ch_billno = billno,
                issuccess = "Y",
                ret_message = "OK",
                ch_tableno = tableno,
                num_num = 1,
                num_price = 0.0M,
                num_price_add = 0.0M,
                int_discount = 0,
                num_amt = huiyuanyecanpayamt,
                num_amt_org = 0.0m,
                dishmemo = "",
                int_person = number,
                vch_billmemo = "",
                ch_type = "1",
                kd_date = kdDate,
                ch_dishno = "VipCardCanPayAmt",
                ch_dishname = "会员余额可支付金额",
                ch_seriesno = "",
                vch_seriesname = "",
                vch_spec = "",
                ch_typeno = "",
                vch_typename = ""

            });



            acceptResult.State = true;
            acceptResult.Msg = "预打成功";
            // The returned Data is built by GetPosPrintData from order and temp, with 1 as its
            // third argument.
            acceptResult.Data = GetPosPrintData(order, temp, 1);

            // In offline-print mode the bill is printed on the local device titled "预打结账单". The
            // caller then receives State false with a message saying printing was handed off, not
            // the print data.
            if (MobileShopApplictionContext.Current.MobileConfig.DownloadSetting.IsOfflineCheckPrint)
            {
                GPosDevice.PrintData(order, temp, "预打结账单", null, null);
                Logger.WriteMobileShopLog(string.Format("线下执行预打单{0}{1}完成。", billno, tableno));
                return new APIResult()
                {
                    State = false,
                    Msg = "设置为线下打印预打单，已提交线下打印"
                };
            }
            else
            {
                // The full result is serialized into the log before it is returned.
                Logger.WriteMobileShopLog(string.Format("返回线上预打单{0}{1}完成。线下返回：{2}", billno, tableno,JsonConvert.SerializeObject(acceptResult)));
                return acceptResult;
            }
        }

        /// <summary>
        /// 自助点菜微信支付
        /// </summary>
        /// <param name="payamount">支付金额</param>
        /// <param name="payCode">微信扫码支付付款码</param>
        /// <returns>订单详情</returns>
        public APIResult WPCheckout(decimal payamount, string payCode)
        {
            // NORVANIXHelper returns a JSON string, which is deserialized directly into the
            // APIResult handed back to the caller.
            var returnstr = NORVANIXHelper.WPCheckout(payamount, payCode);
            var model = JsonConvert.DeserializeObject<APIResult>(returnstr);
            return model;
        }

        /// <summary>
        /// 支付宝支付
        /// </summary>
        /// <param name="payamount"></param>
        /// <param name="payCode"></param>
        /// <returns></returns>
        public APIResult AliPayCheckout(decimal payamount, string payCode)
        {
            // Same pattern as WPCheckout: the helper's JSON reply becomes the APIResult.
            var returnstr = NORVANIXHelper.AliPayCheckout(payamount, payCode);
            var model = JsonConvert.DeserializeObject<APIResult>(returnstr);
            return model;
        }

        /// <summary>
        /// 云支付
        /// </summary>
        /// <param name="payamount">支付金额</param>
        /// <param name="payCode">微信扫码支付付款码</param>
        /// <returns>订单详情</returns>
        public APIResult ZalreNoCheckout(decimal payamount, string payCode)
        {
            // Same pattern: the amount and code go to the helper, and its JSON reply is
            // deserialized.
            var returnstr = NORVANIXHelper.ZalreNoCheckout(payamount, payCode);
            var model = JsonConvert.DeserializeObject<APIResult>(returnstr);
            return model;
        }

        /// <summary>
        /// 现金结账处理
        /// </summary>
        /// <param name="payamount">现金金额</param>
        /// <param name="due">应收金额</param>
        /// <returns></returns>
        public APIResult CashPayCheckOut(decimal payamount, decimal due)
        {
            // The cash amount and the amount due both go to the helper, and its JSON reply is
            // deserialized into the result.
            var returnstr = NORVANIXHelper.CashCheckout(payamount, due);
            APIResult model = JsonConvert.DeserializeObject<APIResult>(returnstr);
            return model;
        }

        #endregion

        #region *********************通用方法

        private void ApplyMemberPriceToTable(OrderTempTableModel x)
        {
            // Only dishes chosen by GetNormalOrderDishesForPriceYH and then passed through
            // FilterPlusPrice are repriced; other dishes in the table are untouched.
            var normalDishAry = GetNormalOrderDishesForPriceYH(x.OrderDishes);

            FilterPlusPrice(normalDishAry).ToList().ForEach(d =>
            {
                // Dishes whose ChSpecialflagM is set to anything other than "N" are skipped, so
                // running this twice does not reprocess them.
                if (!string.IsNullOrEmpty(d.ChSpecialflagM) && d.ChSpecialflagM != "N")
                    return;
                // The member price replaces any discount (100 means none). The original special
                // flag is kept in RenbenorSpecFlag so it can be restored.
                d.IntDiscount = 100;
                d.RenbenorSpecFlag = d.ChSpecialflag;

                //获取规格
                if (!string.IsNullOrEmpty(d.VchSpec))
                {
                    // The spec is matched by trimmed name. SingleOrDefault throws if two specs
                    // share that name.
                    DishSpecModel specModel_M = d.Dish.DishSpecs.Where(p => p.VchSpec.Trim().Equals(d.VchSpec.Trim())).SingleOrDefault();
                    if (specModel_M != null)
                    {
                        // The member price is NumMPrice1, falling back to the spec's normal
                        // NumPrice1 when NumMPrice1 converts to 0.
                        d.NumMPrice = (specModel_M.NumMPrice1.TryDec() == 0) ? specModel_M.NumPrice1.TryDec() : specModel_M.NumMPrice1.TryDec();
                    }
                    else
                    {
                        // A missing spec is logged and leaves the member price at 0, so the
                        // branches below keep the current price.
                        Logger.Error("会员刷卡异常：品项信息缺失（规格数据问题）",new Exception(), true);
                        d.NumMPrice = 0;
                    }
                }

                // For dishes already at a special price, the lower of the special and a set member
                // price wins. A tie or no member price (0) keeps the special price and marks the
                // dish as not member-priced.
                if (d.ChSpecialflag == "Y")
                {
                    // For example, a special price of 20 with a member price of 18 switches to 18,
                    // while a member price of 20 or 0 keeps 20.
                    if (d.NumMPrice <= 0 || d.NumMPrice >= d.NumPrice)
                    {
                        d.NumPrice = d.NumPrice;
                        d.ChSpecialflag = "Y";
                        d.ChSpecialflagM = "N";
                        d.IfMemberPrice = false;
                    }
                    else
                    {
                        d.NumPrice = d.NumMPrice;
                        d.ChSpecialflag = "Y";
                        d.ChSpecialflagM = "Y";
                        d.IfMemberPrice = true;
                    }
                }
                else
                {
                    // A positive member price replaces both NumPrice and NumPriceOrg and marks the
                    // dish special and member-priced. Otherwise the price is unchanged, although
                    // IntDiscount has already been reset to 100.
                    if (d.NumMPrice > 0)
                    {
                        d.NumPrice = d.NumMPrice;
                        d.NumPriceOrg = d.NumMPrice;
                        d.ChSpecialflag = "Y";
                        d.ChSpecialflagM = "Y";
                        d.IfMemberPrice = true;
                    }
                }
            });
        }

        #endregion


    }
}
