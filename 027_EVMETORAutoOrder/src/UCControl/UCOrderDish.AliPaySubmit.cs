/*
 * Handles mobile payment checkout for the self-service ordering control. EditPayModelsBeforeAliPay
 * and WPCheckoutPrePay each rebuild _currentOrder and _checkout from _ListCurrentOrderDish, check
 * the pay settings and the "UU" or "WP" pay mode, run the checkout calculation and refuse if other
 * pay rows exist or nothing is due. The first only returns whether Alipay may go ahead. The second
 * also shows the pay-code dialog and passes a successful result to WPPaySubmit. AliPaySubmit takes
 * a completed trade result, adds the pay rows and gift amount, saves the order and checkout, logs,
 * prints in the background and shows the result dialog. When the save fails or an exception is
 * thrown, the trade goes to MobliePayDataAction instead.
 */
using EVMETOR.AutoOrder.Forms;
using EVMETOR.Client.Common;
using EVMETOR.Client.Common.Business;
using EVMETOR.Core;
using EVMETOR.Core.Utils;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Services.BaseData;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Services.Sys;
using EVMETOR.Win;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DalreVo;
using ObneNex;
using Newtonsoft.Json;
using System.Security.Cryptography;
using System.IO;
using EVMETOR.AutoOrder.Properties;
using System.Threading.Tasks;
using System.Threading;

namespace EVMETOR.AutoOrder.UCControl
{
    public partial class UCOrderDish : UserControl
    {
        /// <summary>
        /// Turns a completed trade (rt) into pay rows on _checkout and saves them with
        /// currentOrder. dCurAmt is the amount asked for and rt.receipt_amount is what was actually
        /// received. The received amount decides the rows. With 30 due and 28 received, a UF row of
        /// 2 and an Alipay row of 28 are added. With no UF mode, one Alipay row of 30 is added.
        /// When 30 or more, or zero, is received, one Alipay row of 30 is added.
        /// </summary>
        private void AliPaySubmit(Ali2ReturnToProduct rt, decimal dCurAmt, List<PayModeModel> _allPayMode, CheckoutMasterModel _checkout, OrderMasterModel currentOrder, PayModeModel zfbPayWay, List<OrderDishModel> SaleList)
        {
            // If this check fails, the paid trade is only recorded for later handling, and no pay
            // row, log or save is made.
            if (!PaySubmitCheck(currentOrder, SaleList)) { MobliePayDataAction(rt.trade_no, zfbPayWay.Paymodeno, rt.receipt_amount); return; }

            // The trade number is written as Memo on the UF and Alipay rows. It is also the key
            // passed to MobliePayDataAction if saving fails.
            string message = rt.trade_no;
            decimal sRealPay = rt.receipt_amount;
            try
            {
                // The label shows success before anything is saved, because the money has already
                // been taken.
                this.lbPayMsg.Text = "付款成功";

                //写付款日志 
                Logger.LogFaceManager(string.Format("付款码：{0}  付款成功:{1} trade_no:{2}  out_trade_no:{3}  realPay:{4} dCurAmt:{5}",
                    _BarCode, rt.tradeflag, rt.trade_no, rt.out_trade_no, rt.receipt_amount, dCurAmt));

                //优惠差额的就用优惠方式付掉
                if (sRealPay < dCurAmt && sRealPay != decimal.Zero)
                {
                    //自助快餐只有一个优惠付款方式----优惠付款方式：优免UF
                    var ufModel = _allPayMode.Where(p => p.Paymodeno.Equals("UF")).SingleOrDefault();
                    // SingleOrDefault throws if more than one UF mode exists. The outer catch then
                    // sends the trade to MobliePayDataAction.
                    if (ufModel != null)
                    {
                        // FlowID is the current row count plus one. The UF row is added before the
                        // Alipay row, so it gets the lower number.
                        CheckoutDetailModel c = new CheckoutDetailModel()
                        {
                            Computer = AutoOrderConfig.Current.ComputerName,
                            PosNo = ClientConfig.Current.PosNo,
                            DtOperdate = DateTime.Now,
                            Face = dCurAmt - sRealPay,
                            FlowID = _checkout.Details.Count + 1,
                            OperID = Singleton<OperatorModel>.Instance.VchOperID,
                            PayMode = ufModel,
                            Payamount = dCurAmt - sRealPay,
                            RealAmount = dCurAmt - sRealPay,
                            PayModeNo = ufModel.Paymodeno,
                            Rate = ufModel.Rate,
                            Kind = "D",
                            Upflag = "N",
                            ChangeRmb = decimal.Zero,
                            Memo = message,
                        };
                        _checkout.Details.Add(c);
                    }
                    else
                    {
                        //不拆分优惠，以实际大为准，多的部分舍弃
                        sRealPay = dCurAmt;
                    }
                }
                else
                {
                    // Covers a receipt equal to or above dCurAmt, or a zero receipt. The row is
                    // recorded at dCurAmt, so any excess received is not stored.
                    sRealPay = dCurAmt;
                }

               

                // The Alipay pay row uses the amount settled above, so its amount plus any UF row
                // equals dCurAmt.
                CheckoutDetailModel w = new CheckoutDetailModel()
                {
                    DtOperdate = DateTime.Now,
                    Face = sRealPay,
                    FlowID = _checkout.Details.Count + 1,
                    OperID = Singleton<OperatorModel>.Instance.VchOperID,
                    PayMode = zfbPayWay,
                    Payamount = sRealPay,
                    RealAmount = sRealPay,
                    ChangeRmb = decimal.Zero,
                    PayModeNo = zfbPayWay.Paymodeno,
                    Rate = zfbPayWay.Rate,
                    Upflag = "N",
                    Kind = "D",
                    Computer = AutoOrderConfig.Current.ComputerName,
                    PosNo = ClientConfig.Current.PosNo,
                    Memo = message
                };
                _checkout.Details.Add(w);

                // Works out the gift amount from the gift series returned by the service. If no
                // series is returned, giftAmount stays 0 and _checkout.Gift is left unchanged.
                decimal giftAmount = 0;
                List<EVMETOR.Middleware.Models.BaseData.DishSeriesModel> gift = EVMETOR.Middleware.ServiceProxy.Create<IClsService>().GetGiftSeries();
                if (gift != null && gift.Count > 0)
                {
                    // index builds up gift units across all series. It is an int, so each series
                    // adds a truncated whole number.
                    int index = 0;
                    foreach (var item in gift)
                    {
                        // Reads only the first table of the order, so the order must have at least
                        // one. The prepare methods here create exactly one. Dishes whose
                        // ChPresentflag is "Y" are left out.
                        var dish = currentOrder.Tables[0].OrderDishes.ToList().FindAll(x => x.ChPresentflag != "Y" && x.Dish.ChTypeno.Trim() == item.ChSeriesno.Trim());
                        if (dish != null && dish.Count > 0)
                        {
                            // Net value per dish is price × (ordered − returned) ×
                            // IntDiscount/100. For example 10 × (3 − 1) × 0.9 = 18 when
                            // IntDiscount is 90.
                            var price = dish.Sum(x => x.NumPrice * (x.NumNum - x.NumBack) * ((x.IntDiscount * 0.01).TryDec()));
                            // A series counts only when its net value reaches NumGiftunit. The
                            // check on NumGiftamount keeps the later division from being by zero.
                            if (price >= item.NumGiftunit && item.NumGiftamount != 0)
                            {
                                decimal? money = _cashSetting.Gift_Minamount * item.NumGiftunit / item.NumGiftamount;
                                if (money != 0)
                                {
                                    // Adds truncate(value / NumGiftunit × NumGiftamount). With
                                    // value 250, unit 100 and amount 10, that adds truncate(25) =
                                    // 25.
                                    index += Convert.ToInt32(Math.Truncate(Convert.ToDecimal(price / item.NumGiftunit) * Convert.ToDecimal(item.NumGiftamount)));
                                }
                            }
                        }
                    }
                    if (_cashSetting.Gift_Minamount != 0)
                    {
                        // Rounds the units down to whole multiples of Gift_Minamount. With index
                        // 25 and Gift_Minamount 10: truncate(2.5) = 2, and 2 × 10 = 20.
                        giftAmount = Math.Truncate(Convert.ToDecimal(index / _cashSetting.Gift_Minamount)) * Math.Truncate(_cashSetting.Gift_Minamount);
                    }
                }
                // Gift is only overwritten when positive, so a zero result keeps the value the
                // checkout already had.
                if (giftAmount > 0)
                {
                    _checkout.Gift = giftAmount;
                }

                //品项销售记录
                string recordStr = "支付宝结账品项销售落单包括";
                // Collects at most three dish names. At i = 2 the trailing comma is trimmed and
                // the loop stops, so five dishes give "A,B,C等5条…". With one or two dishes the loop
                // ends without trimming, and the last comma stays.
                for (int i = 0; i < SaleList.Count; i++)
                {
                    var model = SaleList[i];
                    recordStr = recordStr + model.ChDishName + ",";
                    if (i > 1)
                    {
                        recordStr = recordStr.TrimEnd(new[] { ',' });
                        break;
                    }
                }
                // The total shown is _checkout.Due formatted with two decimals. The log is written
                // before the save is attempted.
                recordStr += "等" + SaleList.Count + "条品项销售记录，总消费金额：" + _checkout.Due.TryDec().ToString("0.00") + "元";
                CommonService.SaveSystemLog("前台营业日志",
                                           "落单",
                                           recordStr,
                                           "消费单",
                                           ClientConfig.Current.TempBillNo,
                                           _oper.VchOperID, "");

                // A nonzero Wipe gets its own XX pay row, unless one is already in the details.
                // The XX mode is fetched again from _payModeService, not taken from _allPayMode.
                // Without that mode no row is added.
                if (_checkout.Wipe != decimal.Zero)
                {
                    if (_checkout.Details.Where(d => d.PayModeNo.Equals("XX")).SingleOrDefault() == null)
                    {
                        var push = _payModeService.GetAllPayMode().Where(p => p.Paymodeno.Equals("XX")).SingleOrDefault();
                        if (push != null)
                        {
                            _checkout.Details.Add(new CheckoutDetailModel()
                            {
                                DtOperdate = DateTime.Now,
                                Computer = AutoOrderConfig.Current.ComputerName,
                                PosNo = ClientConfig.Current.PosNo,
                                Face = _checkout.Wipe,
                                FlowID = _checkout.Details.Count + 1,
                                OperID = _oper.VchOperID,
                                PayMode = push,
                                Kind = "D",
                                Payamount = _checkout.Wipe,
                                RealAmount = _checkout.Wipe,
                                PayModeNo = push.Paymodeno,
                                Rate = push.Rate,
                                Upflag = "N"
                            });
                        }
                    }
                }
                var error = "";
                // Saves order and checkout together, passed by ref. The steps after this read
                // Billno, Payno and GetFoodNo from _checkout, and printing uses currentOrder.
                if (_orderMasterService.SaveOrderAndCheckout("2", ref currentOrder, ref _checkout, ref error))
                {
                    // _IsPay is set only after a successful save.
                    _IsPay = true;

                    //埋单日志
                    var recordS = "埋单金额：" + _checkout.Due.ToString("0.00") + ",结算单号：" + _checkout.Payno;
                    CommonService.SaveSystemLog("前台营业日志",
                                              "埋单",
                                              recordS,
                                              "消费单",
                                              _checkout.Billno,
                                              _oper.VchOperID, _oper.VchOperID);
                    // Writes one cashier log per pay row, including the UF, Alipay and XX rows
                    // added above.
                    foreach (var item in _checkout.Details)
                    {
                        var record = "使用收银方式" + item.PayMode.Paymode + "付款：" + item.RealAmount.ToString("0.00");
                        CommonService.SaveSystemLog("前台营业日志",
                                                  "收银",
                                                  record,
                                                  "消费单",
                                                  _checkout.Billno,
                                                  _oper.VchOperID, "");

                    }

                    // Byte snapshots are taken here, on the UI thread. Deserializing them in the
                    // task gives the printers their own copies of the order and checkout, separate
                    // from the objects used afterwards.
                    var currentOrderBytes = SerializationHelper.SerializeObjectToBytes(currentOrder);
                    var checkoutBytes = SerializationHelper.SerializeObjectToBytes(_checkout);

                    //打印
                    Task.Factory.StartNew(() =>
                    {
                        var currentOrderClone = SerializationHelper.DeserializeObjectFromBytes<OrderMasterModel>(currentOrderBytes);
                        var checkoutClone = SerializationHelper.DeserializeObjectFromBytes<CheckoutMasterModel>(checkoutBytes);
                        PosPrint(currentOrderClone, checkoutClone);
                        // Kitchen, dish-out, label and call printing happen only when SaleMode is
                        // not "TABLE", in any letter case. For takeaway add-on orders, kitchen and
                        // dish-out slips print only if IsKitchenPrint is set. Orders built by the
                        // prepare methods here have both flags false, so they take the else
                        // branch.
                        if (ClientConfig.Current.SaleMode.ToUpper() != "TABLE")//快餐模式下才有打印这个操作
                        {
                            if (currentOrderClone.IsWMAdditionalSelected == true)
                            {
                                if (currentOrderClone.IsKitchenPrint == true)
                                {
                                    GKitchenLabelPrinter.KitchenPrint(currentOrderClone, "外卖补单");
                                    GKitchenLabelPrinter.DishOutPrint(currentOrderClone, "出品单");
                                }
                            }
                            else
                            {
                                GKitchenLabelPrinter.KitchenPrint(currentOrderClone, "厨打单");
                                GKitchenLabelPrinter.DishOutPrint(currentOrderClone, "出品单");
                            }
                            //产品打印标签
                            GKitchenLabelPrinter.LabelPrint(currentOrderClone, "1", null);
                            //厨房叫单
                            GKitchenLabelPrinter.DishOutCommand(currentOrderClone, false);
                        }
                    });
                    // Blocks the UI thread for 500 ms. It does not wait for the print task to
                    // finish.
                    Thread.Sleep(500);

                    // Links the temporary bill number to the saved Billno.
                    CommonService.RefreshBillNo(ClientConfig.Current.TempBillNo, _checkout.Billno);
                    // The result dialog is modal over the shared parent form _f. It receives the
                    // Payno, the field _dCurAmt (not the dCurAmt parameter) and the food pickup
                    // number. After it closes, btnBack is clicked to leave the screen.
                    FrmShowCheckout fsc = new FrmShowCheckout();
                    ClientConfig.Current._f.Show(this.FindForm());
                    fsc._pForm = ClientConfig.Current._f; //获取父窗体
                    fsc._billno = _checkout.Payno;
                    fsc._decRecivied = this._dCurAmt; //获取总实付金额
                    fsc._getfoodno = _checkout.GetFoodNo;
                    fsc.ShowDialog(ClientConfig.Current._f);
                    this.Focus();
                    btnBack.PerformClick();
                }
                else
                {
                    // The save failed, so the already-paid trade is recorded with sRealPay. By
                    // this point that value may have been replaced by dCurAmt.
                    MobliePayDataAction(message, zfbPayWay.Paymodeno, sRealPay);
                }
            }
            catch (Exception ex)
            {
                // An exception from any step above, including printing setup or the dialog,
                // records the trade. This also happens after a successful save. sRealPay is the
                // raw receipt or the adjusted amount, depending on where the exception was thrown.
                MobliePayDataAction(message, zfbPayWay.Paymodeno, sRealPay);
                Logger.ErrorLog("自助大屏 AliPaySubmit异常！", ex);
            }
        }



        //收银试算[支付宝付款方式]
        private bool EditPayModelsBeforeAliPay()
        {
            // cDishList is the same list as _ListCurrentOrderDish, not a copy. The order table
            // below holds it directly as OrderDishes.
            List<OrderDishModel> cDishList = _ListCurrentOrderDish;
            if (cDishList.Count < 1)
            {
                return false;
            }
            List<OrderDishModel> _newDishes = new List<OrderDishModel>();
            //落单
            foreach (var model in cDishList)
            {
                // CheckDishWarn runs once for each distinct ChDishno and VchSpec pair, and the
                // first failure stops with false. _newDishes is used only for this de-duplication.
                // The order still gets the full list, duplicates included.
                var m = _newDishes.Where(a => a.ChDishno.Equals(model.ChDishno) && a.VchSpec.Equals(model.VchSpec)).Count();
                if (m == 0)
                {
                    if (!CheckDishWarn(model, true)) { return false; }
                    _newDishes.Add(model);
                }
            }
            //检查付款方式
            _zfbPayWay = _allPayMode.Where(p => p.Paymodeno.Equals("UU")).SingleOrDefault();
            // A setting value of "0" means off. When IsAliPayAuthorization is "0", the app id, key
            // and public key must all be set.
            if (_mobliePaySetting.IsUseAliPay == "0")
            {
                MessageBoxEX.Show("前台未开启使用支付宝！不能使用！");
                return false;
            }
            if (_mobliePaySetting.IsAliPayAuthorization == "0")
            {
                if (string.IsNullOrEmpty(_mobliePaySetting.alipay_appid) || string.IsNullOrEmpty(_mobliePaySetting.alipay_key) || string.IsNullOrEmpty(_mobliePaySetting.alipay_public_key))
                {
                    MessageBoxEX.Show("支付宝相关参数未设置，请到门店系统—“设置”—“移动支付”页面中设置!");
                    return false;
                }
            }
            // Refuses when the UU pay mode is missing. The lookup throws instead if more than one
            // UU mode exists.
            if (_zfbPayWay == null || string.IsNullOrEmpty(_zfbPayWay.ToString()))
            {
                MessageBoxEX.Show("支付宝付款方式残缺！");
                return false;
            }
            //店内快餐结账计算
            _currentOrder = new OrderMasterModel();
            _currentOrder.OperDate = DateTime.Now;
            _currentOrder.OperID = _oper.VchOperID;
            _checkout = new CheckoutMasterModel()
            {
                OperID = _oper.VchOperID,
                DtOperdate = DateTime.Now,
                Discount = decimal.Zero,
                Present = decimal.Zero,
                PayDiscount = decimal.Zero,
                State = "Y",
                Computer = AutoOrderConfig.Current.ComputerName,
                PosNo = ClientConfig.Current.PosNo,
                Gift = decimal.Zero,
                Giftflag = "N",
                Upflag = "N",
                DtDate = ClientConfig.Current.CurrentSettime,
            };
            var dishes = cDishList;
            // Table cost adds NumPriceAdd once per line, not per unit. For example 2 ordered, 0
            // returned, price 12 and add 3 gives 27.
            _currentOrder.Tables.Add(new OrderTableModel()
            {
                TableNo = _tableNo,
                Person = _person,
                TableName = _tableName,
                OperID = _oper.VchOperID,
                DtOperdate = DateTime.Now,
                Upflag = "N",
                State = "1",
                OrderDishes = dishes,
                Cost = dishes.Sum(o => ((o.NumNum - o.NumBack) * o.NumPrice) + o.NumPriceAdd)
            });

            // These locals are always false, so the order is treated as not a takeaway add-on. The
            // ChangePrice branches below never run with them.
            bool _IsKitchenPrint = false;
            string _TogoOperID = string.Empty;
            bool _IsWMAdditionalSelected = false;
            _currentOrder.IsKitchenPrint = _IsKitchenPrint;
            _currentOrder.TogoOperID = _TogoOperID;
            _currentOrder.IsWMAdditionalSelected = _IsWMAdditionalSelected;
            // YHInit runs on the fresh checkout and order before Calcuate works out the pay
            // details for mode "UU".
            YHInit(_IsWMAdditionalSelected, _checkout, _currentOrder);
            //计算实际付款明细
            _checkout.Calcuate(_currentOrder, _cashSetting,"UU");
            // For example Cost 100, Present 0, Discount 10, Wipe 0.5 and Allowance 0 give Due
            // 89.5. Invoice is set to the same value.
            _checkout.Due = _checkout.Cost - _checkout.Present - _checkout.Discount - _checkout.Wipe - _checkout.Allowance;
            _checkout.Invoice = _checkout.Due;
            // More than one detail row after the calculation means another pay mode is already in
            // use. Discounts applied by YHInit are then cleared with ClearDiscount before
            // refusing.
            if (_checkout != null && _checkout.Details.Count > 1)
            {
                MessageBoxEX.Show("已存在其它支付方式,不能使用支付宝!");
                if (_IsWMAdditionalSelected)
                {
                    ChangePrice("NumPriceOrg1");
                }
                ClearDiscount(_checkout, _currentOrder);
                return false;
            }
            // A Due of zero or less cannot be paid by Alipay, and the discounts are cleared the
            // same way.
            if (_checkout.Due <= decimal.Zero)
            {
                MessageBoxEX.Show("应付金额小于等于0，不能使用支付宝!");
                if (_IsWMAdditionalSelected)
                {
                    ChangePrice("NumPriceOrg1");
                }
                ClearDiscount(_checkout, _currentOrder);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Prepares the order and checkout the same way as the Alipay path, for pay mode "WP". It
        /// also collects the payment through a pay-code dialog and hands the result to WPPaySubmit.
        /// On any refusal it returns without a result.
        /// </summary>
        private void WPCheckoutPrePay()
        {
            List<OrderDishModel> cDishList = _ListCurrentOrderDish;
            if (cDishList.Count < 1)
            {
                return;
            }
            List<OrderDishModel> _newDishes = new List<OrderDishModel>();
            //落单
            foreach (var model in cDishList)
            {
                var m = _newDishes.Where(a => a.ChDishno.Equals(model.ChDishno) && a.VchSpec.Equals(model.VchSpec)).Count();
                if (m == 0)
                {
                    if (!CheckDishWarn(model, true)) { return; }
                    _newDishes.Add(model);

                }
            }
            _wxPayWay = _allPayMode.Where(p => p.Paymodeno.Equals("WP")).SingleOrDefault(); //微信支付
            if (_mobliePaySetting.IsUseWeiXinPay == "0")
            {
                MessageBoxEX.Show("前台未开启使用微信支付！不能使用！");
                return;
            }
            // All five WeChat settings are required. Unlike the Alipay path, no authorization flag
            // skips this check.
            if (string.IsNullOrEmpty(_mobliePaySetting.Appid) || string.IsNullOrEmpty(_mobliePaySetting.WXPayMchId) || string.IsNullOrEmpty(_mobliePaySetting.wxpay_sub_mch_id) ||
                string.IsNullOrEmpty(_mobliePaySetting.WXAppkey) || string.IsNullOrEmpty(_mobliePaySetting.WXServerip))
            {
                MessageBoxEX.Show("微信支付相关参数未设置，请到门店系统—“系统设置”—“移动支付设置”页面中设置!");
                return;
            }
            if (_wxPayWay == null || string.IsNullOrEmpty(_wxPayWay.ToString()))
            {
                MessageBoxEX.Show("微信支付付款方式残缺！");
                return;
            }

            //店内快餐结账计算
            _checkout = new CheckoutMasterModel()
            {
                OperID = _oper.VchOperID,
                DtOperdate = DateTime.Now,
                Discount = decimal.Zero,
                Present = decimal.Zero,
                PayDiscount = decimal.Zero,
                State = "Y",
                Computer = AutoOrderConfig.Current.ComputerName,
                PosNo = ClientConfig.Current.PosNo,
                Gift = decimal.Zero,
                Giftflag = "N",
                Upflag = "N",
                DtDate = ClientConfig.Current.CurrentSettime,
            };
            _currentOrder = new OrderMasterModel();
            _currentOrder.OperDate = DateTime.Now;
            _currentOrder.OperID = _oper.VchOperID;
            var dishes = cDishList;
            _currentOrder.Tables.Add(new OrderTableModel()
            {
                TableNo = _tableNo,
                Person = _person,
                TableName = _tableName,
                OperID = _oper.VchOperID,
                DtOperdate = DateTime.Now,
                Upflag = "N",
                State = "1",
                OrderDishes = dishes,
                Cost = dishes.Sum(o => ((o.NumNum - o.NumBack) * o.NumPrice) + o.NumPriceAdd)
            });

            bool _IsKitchenPrint = false;
            string _TogoOperID = string.Empty;
            bool _IsWMAdditionalSelected = false;
            _currentOrder.IsKitchenPrint = _IsKitchenPrint;
            _currentOrder.TogoOperID = _TogoOperID;
            _currentOrder.IsWMAdditionalSelected = _IsWMAdditionalSelected;
            YHInit(_IsWMAdditionalSelected, _checkout, _currentOrder);
            //计算实际付款明细
            _checkout.Calcuate(_currentOrder, _cashSetting,"WP");
            _checkout.Due = _checkout.Cost - _checkout.Present - _checkout.Discount - _checkout.Wipe - _checkout.Allowance;
            _checkout.Invoice = _checkout.Due;
            if (_checkout != null && _checkout.Details.Count > 1)
            {
                MessageBoxEX.Show("已存在其它支付方式,不能使用微信支付!");
                if (_IsWMAdditionalSelected)
                {
                    ChangePrice("NumPriceOrg1");
                }
                ClearDiscount(_checkout, _currentOrder);
                return;
            }
            if (_checkout.Due <= decimal.Zero)
            {
                MessageBoxEX.Show("应付金额小于等于0，不能使用微信支付！");
                if (_IsWMAdditionalSelected)
                {
                    ChangePrice("NumPriceOrg1");
                }
                ClearDiscount(_checkout, _currentOrder);
                return;
            }
            string strMessage = string.Empty;
            decimal dCurRealPay = _checkout.Details.Sum(d => d.RealAmount);
            Logger.LogCheckout(string.Format("开始微信付款：{0} ", _dCurAmt));
            // The amount to collect is Due minus what existing pay rows already cover.
            _dCurAmt = _checkout.Due - dCurRealPay;

            WxPayInfo wxPayinfo = new WxPayInfo();
            wxPayinfo.app_name = ClientConfig.Current.ProductName;
            wxPayinfo.appid = _mobliePaySetting.Appid;
            wxPayinfo.mch_id = _mobliePaySetting.WXPayMchId;
            wxPayinfo.sub_mch_id = _mobliePaySetting.wxpay_sub_mch_id;
            wxPayinfo.key = _mobliePaySetting.WXAppkey;
            wxPayinfo.wxpay_serverip = _mobliePaySetting.WXServerip;
            wxPayinfo.softdog_id = ServerUtils.GetDogId();

            CommonService cservice = new CommonService();
            // The flow number comes from GenerateNewNum for the checkout sheet type, using a
            // "yyMMdd" pattern and width 4.
            wxPayinfo.flow_no = cservice.GenerateNewNum(EVMETOR.Middleware.Models.SheetType.CheckoutMaster, "yyMMdd", "", 4, null);

            // The amount is sent in cents: |amount| is rounded half away from zero to 2 decimals,
            // then multiplied by 100. For example 12.345 becomes 12.35 and then "1235". That
            // string is encrypted with RsaEncryptStr before being set.
            wxPayinfo.total_fee_enc = RsaEncryptStr("DalreVo", Convert.ToInt32(Math.Round(Math.Abs(_dCurAmt), 2, MidpointRounding.AwayFromZero) * 100).ToString()); //1元：100
            wxPayinfo.out_trade_no = string.Empty;
            wxPayinfo.refund_fee = 0;
            wxPayinfo.sell_way = "A";
            wxPayinfo.branch_no = ClientConfig.Current.BranchNo;
            wxPayinfo.appid = _mobliePaySetting.Appid;
            wxPayinfo.EnableQueryOrderBtn = 1;
            wxPayinfo.lock_serial_no = ServerUtils.GetSerailNo();
            // Amounts under 0.005 round to 0 cents and are rejected before the dialog is shown, as
            // are negative amounts.
            if (_dCurAmt < 0 || Convert.ToInt32(Math.Round(Math.Abs(_dCurAmt), 2, MidpointRounding.AwayFromZero) * 100) == 0) { MessageBoxEX.Show("支付金额为0，请使用其它支付方式！"); ClearDiscount(_checkout, _currentOrder); return; }
            // Uses the owner branch's company name when OwnerBranch is set, otherwise the branch
            // number.
            wxPayinfo.body = "扫码支付-" + (ClientConfig.Current.OwnerBranch == null ? ClientConfig.Current.BranchNo : ClientConfig.Current.OwnerBranch.VchCompany);
            wxPayinfo.interface_type = 2;

            wxPayinfo.RandomNoLen = 4;
            // The dialog is shown modally over the shared parent form. A DialogResult of OK means
            // the payment went through and _wxrtn holds the result.
            var FrmPayCodeShow = new FrmPayCodeShow(null, _dCurAmt);
            FrmPayCodeShow._wxPayinfo = wxPayinfo;
            FrmPayCodeShow._Type = "WX";
            ClientConfig.Current._f.Show(this.FindForm());
            FrmPayCodeShow._pForm = ClientConfig.Current._f; //获取父窗体
            FrmPayCodeShow.ShowDialog(ClientConfig.Current._f);
            this.Focus();

            // On cancel or failure the trade status goes back to NO_TRADE, discounts are cleared
            // and the dialog is disposed.
            if (FrmPayCodeShow.DialogResult != DialogResult.OK)
            {
                _CurrentTradeStatus = TradeStatusEnum.NO_TRADE;
                ClearDiscount(_checkout, _currentOrder);
                FrmPayCodeShow.Dispose();
                return;
            }
            // The result is read before Dispose and used after the dialog is gone.
            DalreVo.WxReturnToProduct rt = FrmPayCodeShow._wxrtn;
            FrmPayCodeShow.Dispose();
            //显示付款成功
            this.lbPayMsg.Text = "付款成功";
            // ToList passes new list instances of the pay modes and dishes. Their elements are the
            // same objects as the fields hold.
            WPPaySubmit(rt, _dCurAmt, _allPayMode.ToList(), _checkout, _currentOrder, _wxPayWay, _ListCurrentOrderDish.ToList());
        }
    }


}
