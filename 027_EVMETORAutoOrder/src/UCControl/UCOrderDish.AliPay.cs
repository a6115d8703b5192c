/*
 * Runs Alipay checkout for the self-service ordering control in two ways. AliPayCheckoutPrePay
 * builds the order and bill itself and lets a QR-code dialog take the payment. AliPayCheckout
 * handles a barcode or face payment on a bill already prepared by EditPayModelsBeforeAliPay. Both
 * charge Due minus what the bill's Details already cover and describe the charge to the payment
 * library in an AlipayV2PayInfo: the amount, its discountable or undiscountable share, and one
 * goods line per dish. Both end in AliPaySubmit on success or ClearDiscount on failure. They share
 * the control's _checkout, _currentOrder, _dCurAmt, _CurrentTradeStatus and lbPayMsg fields, and a
 * barcode payment may finish later on a background poller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.AutoOrder.Forms;
using EVMETOR.Middleware.Models.BaseData;
using System.IO;
using EVMETOR.Client.Common.Business;
using EVMETOR.Middleware;
using EVMETOR.Core.Utils;
using EVMETOR.Core;
using System.Threading.Tasks;
using Newtonsoft.Json;
using EVMETOR.Client.Common.SetModels;
using EVMETOR.Client.Common;

namespace EVMETOR.AutoOrder.UCControl
{
    /// <summary>
    /// 支付宝结账部分
    /// </summary>
    partial class UCOrderDish
    {
        /// <summary>
        /// 支付宝扫码结账
        /// </summary>
        private void AliPayCheckoutPrePay()
        {
            // This is the same list object as _ListCurrentOrderDish, not a copy.
            List<OrderDishModel> _orderDishs = _ListCurrentOrderDish;

            // An empty order ends the checkout silently, before any setting or pay mode is
            // checked.
            if (_orderDishs.Count < 1) return;

            List<OrderDishModel> newOrderDishs = new List<OrderDishModel>();

            foreach (var model in _orderDishs)
            {
                // Each dish number and spec pair is checked only once, so a dish that appears
                // several times is warned about only at its first occurrence.
                if (newOrderDishs.Where(a => a.ChDishno.Equals(model.ChDishno) && a.VchSpec.Equals(model.VchSpec)).Count() == 0)
                {
                    // The first dish that CheckDishWarn rejects stops the whole checkout before
                    // any bill is built.
                    if (!CheckDishWarn(model, true))
                    {
                        return;
                    }
                    else
                    {
                        newOrderDishs.Add(model);
                    }
                }
            }
            // SingleOrDefault gives null when no pay mode has number UU, which the check further
            // down reports, and throws if more than one matches.
            _zfbPayWay = _allPayMode.Where(p => p.Paymodeno.Equals("UU")).SingleOrDefault();

            if (_mobliePaySetting.IsUseAliPay == "0")
            {
                MessageBoxEX.Show("前台未开启使用支付宝！不能使用！");
                return;
            }

            // Only when IsAliPayAuthorization is "0" must the app id and both key strings be set,
            // because only then are the keys copied into payinfo below.
            if (_mobliePaySetting.IsAliPayAuthorization == "0")
            {
                if (string.IsNullOrEmpty(_mobliePaySetting.alipay_appid) ||
                    string.IsNullOrEmpty(_mobliePaySetting.alipay_key) ||
                    string.IsNullOrEmpty(_mobliePaySetting.alipay_public_key))
                {
                    MessageBoxEX.Show("支付宝相关参数未设置，请到门店系统—“系统管理”—“移动支付设置”页面中设置!");
                    return;
                }
            }

            if (_zfbPayWay == null || string.IsNullOrEmpty(_zfbPayWay.ToString()))
            {
                MessageBoxEX.Show("支付宝付款方式残缺！");
                return;
            }

            // A fresh order and checkout master replace whatever the fields held, so every attempt
            // starts from zero discounts and amounts.
            _currentOrder = new OrderMasterModel()
            {
                OperDate = DateTime.Now,
                OperID = _oper.VchOperID,
            };
            //账单信息
            _checkout = new CheckoutMasterModel()
            {
                OperID = _oper.VchOperID,
                DtOperdate = DateTime.Now,
                Discount = 0,
                Present = 0,
                PayDiscount = 0,
                State = "Y",
                Computer = AutoOrderConfig.Current.ComputerName,
                PosNo = ClientConfig.Current.PosNo,
                Gift = 0,
                Giftflag = "N",//赠送
                Upflag = "N",
                DtDate = ClientConfig.Current.CurrentSettime
            };
            // The table cost per dish is ordered minus returned quantity times price, plus the
            // add-on price. For example, 3 ordered and 1 returned at 12.00 with 2.00 added gives
            // 26.00.
            List<OrderDishModel> ods = _ListCurrentOrderDish;
            _currentOrder.Tables.Add(new OrderTableModel()
            {
                TableNo = this._tableNo,
                Person = this._person,
                TableName = this._tableName,
                OperID = _oper.VchOperID,
                DtOperdate = DateTime.Now,
                Upflag = "N",
                State = "1",
                OrderDishes = ods,
                Cost = ods.Sum(o => (o.NumNum - o.NumBack) * o.NumPrice + o.NumPriceAdd)
            });
            bool e = false; string f = string.Empty; bool g = false;

            _currentOrder.IsKitchenPrint = e; _currentOrder.TogoOperID = f; _currentOrder.IsWMAdditionalSelected = g;

            // YHInit prepares discounts on the new order before Calcuate fills the totals and
            // Details for pay mode UU. Due then subtracts present, discount, wipe and allowance
            // from cost, so a cost of 100 with discount 10 and wipe 0.50 gives 89.50.
            YHInit(g, _checkout, _currentOrder);
            _checkout.Calcuate(_currentOrder, _cashSetting, "UU");
            _checkout.Due = _checkout.Cost - _checkout.Present - _checkout.Discount - _checkout.Wipe - _checkout.Allowance;
            _checkout.Invoice = _checkout.Due;

            // More than one Details entry means another payment already applies, so Alipay is
            // refused and ClearDiscount undoes the discounts YHInit and Calcuate applied.
            if (_checkout != null && _checkout.Details.Count > 1)
            {
                MessageBoxEX.Show("已存在其它支付方式,不能使用支付宝!");
                //恢复传进来的单价
                if (g)
                {
                    ChangePrice("NumPriceOrg1");
                }
                ClearDiscount(_checkout, _currentOrder);
                return;
            }
            // A zero or negative due, for example after a full discount, also undoes the discounts
            // and stops.
            if (_checkout.Due <= 0)
            {
                MessageBoxEX.Show("应付金额小于等于0，不能使用支付宝!");
                //恢复传进来的单价
                if (g)
                {
                    ChangePrice("NumPriceOrg1");
                }
                ClearDiscount(_checkout, _currentOrder);
                return;
            }

            // The charge is what Details do not yet cover: Due 89.50 with 20.00 already recorded
            // charges 69.50.
            decimal sumvalue = _checkout.Details.Sum(d => d.RealAmount);
            _dCurAmt = _checkout.Due - sumvalue;
            Logger.LogCheckout(string.Format("开始支付宝付款：{0} ", _dCurAmt));
            CommonService commSvr = new CommonService();
            string output_trade_no = string.Empty;
            // The flow number comes from CommonService's session-number sequence with a yyMMdd
            // date part and is sent as payinfo.flow_no.
            output_trade_no = commSvr.GenerateNewNum(SheetType.SessionNumber, "yyMMdd", "", 4);
            //2.确认AliV2Input.ini不存在
            var filetoDel = Application.StartupPath + "\\AliV2Input.ini";
            // A leftover AliV2Input.ini in the startup folder is removed before the new payment
            // starts.
            if (File.Exists(filetoDel))
            {
                File.Delete(filetoDel);
            }
            //3.向Dll中传入参数，返回二维码地址后显示之
            File.WriteAllText(Application.StartupPath + "\\rsa_private_key.txt", _mobliePaySetting.alipay_key);
            // Together with the line above, this rewrites both key text files in the startup
            // folder from the current settings on every attempt.
            File.WriteAllText(Application.StartupPath + "\\alipay_rsa_public_key.txt", _mobliePaySetting.alipay_public_key);

            // Mode 1 reports the whole charge as undiscountable. Mode 2 does the same if any
            // payment detail exists or any dish carries a discount amount, a present flag of Y or
            // an IntDiscount below 100, and otherwise reports it all as discountable. With any
            // other mode both stay zero. For example, in mode 2 one dish at IntDiscount 90 makes
            // 69.50 undiscountable and 0 discountable.
            decimal discount = new decimal(), undiscount = new decimal();
            if (_mobliePaySetting.alipay_dis_mode == "1")
            {
                undiscount = _dCurAmt;
            }
            else if (_mobliePaySetting.alipay_dis_mode == "2")
            {
                if (_checkout.Details != null && _checkout.Details.Count > 0)
                {
                    undiscount = _dCurAmt;
                }
                else
                {
                    var udmark = false;
                    foreach (var dish in _currentOrder.Tables[0].OrderDishes)
                    {
                        if (dish.DiscountAmt > 0 || dish.ChPresentflag == "Y" || dish.IntDiscount < 100)
                        {
                            udmark = true;
                            break;
                        }
                    }
                    if (udmark)
                        undiscount = _dCurAmt;
                    else
                        discount = _dCurAmt;
                }
            }

            var payinfo = new ObneNex.AlipayV2PayInfo();
            // An empty alipay_store_id falls back to the branch number.
            payinfo.store_id = string.IsNullOrEmpty(_mobliePaySetting.alipay_store_id) ? ClientConfig.Current.BranchNo : _mobliePaySetting.alipay_store_id;
            payinfo.sell_way = "A";
            // The amount is formatted to two decimals, so 69.5 becomes "69.50", before
            // RsaEncryptStr encrypts it.
            payinfo.total_amount_enc = RsaEncryptStr("ObneNex", _dCurAmt.ToString("0.00"));
            payinfo.app_id = _mobliePaySetting.alipay_appid;
            payinfo.subject = "扫码支付-" + (ClientConfig.Current.OwnerBranch == null ? ClientConfig.Current.BranchNo : ClientConfig.Current.OwnerBranch.VchCompany);
            payinfo.app_name = ClientConfig.Current.ProductName;
            payinfo.softdog_id = ServerUtils.GetDogId();
            payinfo.branch_no = ClientConfig.Current.BranchNo;
            payinfo.discountable_amount = discount.ToString();
            payinfo.undiscountable_amount = undiscount.ToString();
            // int.Parse throws if IsAliPayAuthorization is not an integer string.
            payinfo.is_isv_auth = int.Parse(_mobliePaySetting.IsAliPayAuthorization);
            // The merchant's own key strings are sent only when IsAliPayAuthorization is "0",
            // matching the earlier parameter check.
            if (_mobliePaySetting.IsAliPayAuthorization == "0")
            {
                payinfo.privite_key_str = _mobliePaySetting.alipay_key;
                payinfo.alipay_publick_key_str = _mobliePaySetting.alipay_public_key;
            }
            payinfo.server_ip = _mobliePaySetting.WXServerip;

            payinfo.goods_detail = new List<ObneNex.goods_detail>();

            payinfo.flow_no = output_trade_no;
            payinfo.EnableQueryOrderBtn = 1;

            payinfo.lock_serial_no = ServerUtils.GetSerailNo();
            // There is one goods line per dish, in list order. The name falls back to the dish
            // number when it is empty, and price and ordered quantity are given to two decimals.
            for (int i = 0; i < this._currentOrder.Tables[0].OrderDishes.Count; i++)
            {
                var dict = this._currentOrder.Tables[0].OrderDishes[i];
                payinfo.goods_detail.Add(new ObneNex.goods_detail
                {
                    goods_id = dict.ChDishno,
                    goods_name = string.IsNullOrEmpty(dict.ChDishName) ? dict.ChDishno : dict.ChDishName,
                    price = dict.NumPrice.ToString("0.00"),
                    quantity = dict.NumNum.ToString("0.00")
                });
            }
            payinfo.interface_type = 2;
            payinfo.auth_code = _BarCode;

            // FrmPayCodeShow gets the amount and pay info and runs the payment itself; it is
            // opened modally over ClientConfig.Current._f, which is shown first with this
            // control's form as owner.
            var pFM = new FrmPayCodeShow(null, _dCurAmt);
            {
                pFM._aliPayinfo = payinfo;
                pFM._Type = "ZFB";
            }

            ClientConfig.Current._f.Show(this.FindForm());
            pFM._pForm = ClientConfig.Current._f;
            pFM.ShowDialog(ClientConfig.Current._f);

            this.Focus();

            // Any result other than OK resets the trade status and undoes the discounts, so the
            // next attempt starts clean.
            if (pFM.DialogResult != DialogResult.OK)
            {
                _CurrentTradeStatus = TradeStatusEnum.NO_TRADE;
                ClearDiscount(_checkout, _currentOrder);
                pFM.Dispose();
                return;
            }
            // The payment result is read from the dialog before Dispose releases it.
            ObneNex.Ali2ReturnToProduct rt = pFM._alirtn;
            pFM.Dispose();

            lbPayMsg.Text = "付款成功";
            // The pay modes and dish list are passed as new lists made by ToList, while the
            // checkout and order are passed as the shared objects.
            AliPaySubmit(rt, this._dCurAmt, this._allPayMode.ToList(), this._checkout, this._currentOrder, this._zfbPayWay, _ListCurrentOrderDish.ToList());
        }

        /// <summary>
        /// A payType of "1" runs face payment and returns; any other value, including the default
        /// empty string, charges the scanned barcode in _BarCode.
        /// </summary>
        private void AliPayCheckout(string payType = "")
        {
            List<OrderDishModel> orderDishs = this._ListCurrentOrderDish;

            if (orderDishs.Count < 1) return;

            // While an earlier barcode payment is still being polled the status is WAIT_BUYER_PAY,
            // and a new attempt is ignored so a second payment is not started alongside it.
            if (_CurrentTradeStatus == TradeStatusEnum.WAIT_BUYER_PAY)
            {
                Middleware.Logger.LogCheckout("【自助大屏 #002】AliPayCheckout--前次发起的支付还在处理中，本次操作无效！");
                return;
            }

            //处理支付前折扣-----2017.8.3
            if (!EditPayModelsBeforeAliPay())
                return;

            // This relies on EditPayModelsBeforeAliPay having filled _checkout; the charge is Due
            // minus what Details already cover.
            decimal sumvalue = _checkout.Details.Sum(d => d.RealAmount);
            _dCurAmt = _checkout.Due - sumvalue;

            if (!string.IsNullOrWhiteSpace(payType))
            {
                if (payType == "1")//ZFB #刷脸支付
                {
                    // DoEvents lets the form repaint before the face device work blocks.
                    Application.DoEvents();
                    //刷脸需要的实体
                    FaceRecognition.Model.FacePayParam inputparam = AutoOrder.FaceRecognitionServices.FaceContextServices.Current.EditFacePayGoodsInfo(_currentOrder, _checkout, "ZFB");
                    try
                    {
                        //新刷脸调用方式
                        Logger.LogFaceManager($"[Face#6 ZFB win大屏机]");
                        // The timeout setting is in seconds. Zero or negative becomes 60, and
                        // values above 35 lose 5 seconds, so 60 becomes 55 and 30 stays 30; the
                        // result is then turned into milliseconds, for example 55000.
                        int timeout = AutoAppContext._autoSetting.TimeSpan;
                        if (timeout <= 0)
                            timeout = 60;
                        if ((timeout - 5) > 30)
                            timeout -= 5;

                        int faceTimeOut = timeout * 1000;
                        Logger.LogFaceManager($"[Face#7 ZFB win大屏机]开始进行支付宝刷脸，超时时间设置：{faceTimeOut}");
                        Application.DoEvents();
                        string outOfTimeMsg = "刷脸超时";
                        FaceRecognition.Model.FaceDataReturn OutPut = null;
                        // FacePayAction runs on a worker task so the wait can be bounded.
                        // outOfTimeMsg keeps the timeout text unless the task finishes and
                        // replaces it with the result message.
                        Task t = Task.Factory.StartNew(() =>
                        {
                            OutPut = FaceRecognition.FaceManagerExWithPay.FacePayAction(inputparam);
                            Logger.LogFaceManager($"[Face#8 ZFB 支付]win大屏机刷脸获取支付码，结果：{(OutPut != null ? JsonConvert.SerializeObject(OutPut) : "")}");
                            outOfTimeMsg = OutPut.msg;
                        });
                        // Wait returns after faceTimeOut milliseconds even if the task is still
                        // running; the task is not cancelled, and a faulted task rethrows here
                        // into the catch.
                        t.Wait(faceTimeOut);
                        Application.DoEvents();
                        // A null result, or a message containing the timeout text, is treated as
                        // failure and clears _FaceCode. This also covers a timeout reported by the
                        // face library itself.
                        if (OutPut == null || (!string.IsNullOrWhiteSpace(outOfTimeMsg) && outOfTimeMsg.Contains("刷脸超时")))
                        {
                            Logger.LogFaceManager($"[Face#9] ZFB FacePay:0 ---{("支付失败，" + outOfTimeMsg)}");
                            lbPayMsg.Text = "支付失败，" + outOfTimeMsg;
                            lbPayMsg.Refresh();
                            this._FaceCode = "";
                            return;
                        }
                        else
                        {
                            // On success only trade_no is filled in the return object, from
                            // outTradeNo, before the payment is recorded.
                            if (OutPut.status)
                            {
                                Logger.LogFaceManager($"[Face#10]  ZFB  FacePay:1 ----{("支付成功！")}");
                                lbPayMsg.Text = "支付成功！";
                                lbPayMsg.Refresh();
                                this._FaceCode = OutPut.FaceCode;
                                ObneNex.Ali2ReturnToProduct faceRt = new ObneNex.Ali2ReturnToProduct();
                                faceRt.trade_no = OutPut.outTradeNo;
                                AliPaySubmit(faceRt, this._dCurAmt, this._allPayMode.ToList(), this._checkout, this._currentOrder, this._zfbPayWay, _ListCurrentOrderDish.ToList());
                            }
                            else
                            {
                                // A refused face payment shows the library's message and clears
                                // the stored face code.
                                Logger.LogFaceManager($"[Face#11]  ZFB  FacePay:2 ---{("支付失败，" + OutPut.msg)}");
                                lbPayMsg.Text = "支付失败，" + OutPut.msg;
                                lbPayMsg.Refresh();
                                this._FaceCode = "";
                            }
                        }
                    }
                    catch (Exception exf)
                    {
                        // Exceptions from the try block are logged in full, and the label shows
                        // only the message.
                        Logger.LogFaceManager($"[Face#12]  ZFB  FacePay:3 ---{exf.ToString()}");
                        lbPayMsg.Text = "刷脸异常，" + exf.Message;
                    }
                    Logger.LogFaceManager($"[Face#13]  ZFB  FacePay:End");
                    // The face path always returns here, so the barcode code below never runs for
                    // payType "1".
                    return;
                }
            }

            // From here the barcode path repeats the QR setup above and differs only in the
            // subject prefix and the interface type.
            CommonService commSvr = new CommonService();
            string output_trade_no = string.Empty;
            output_trade_no = commSvr.GenerateNewNum(SheetType.SessionNumber, "yyMMdd", "", 4);
            //2.确认AliV2Input.ini不存在
            var filetoDel = Application.StartupPath + "\\AliV2Input.ini";
            if (File.Exists(filetoDel))
            {
                File.Delete(filetoDel);
            }
            //3.向Dll中传入参数，返回二维码地址后显示之
            File.WriteAllText(Application.StartupPath + "\\rsa_private_key.txt", _mobliePaySetting.alipay_key);
            File.WriteAllText(Application.StartupPath + "\\alipay_rsa_public_key.txt", _mobliePaySetting.alipay_public_key);

            decimal discount = new decimal(), undiscount = new decimal();
            // The discountable or undiscountable split follows the same rule as in
            // AliPayCheckoutPrePay.
            if (_mobliePaySetting.alipay_dis_mode == "1")
            {
                undiscount = _dCurAmt;
            }
            else if (_mobliePaySetting.alipay_dis_mode == "2")
            {
                if (_checkout.Details != null && _checkout.Details.Count > 0)
                {
                    undiscount = _dCurAmt;
                }
                else
                {
                    var udmark = false;
                    foreach (var dish in _currentOrder.Tables[0].OrderDishes)
                    {
                        if (dish.DiscountAmt > 0 || dish.ChPresentflag == "Y" || dish.IntDiscount < 100)
                        {
                            udmark = true;
                            break;
                        }
                    }
                    if (udmark)
                        undiscount = _dCurAmt;
                    else
                        discount = _dCurAmt;
                }
            }

            var payinfo = new ObneNex.AlipayV2PayInfo();
            payinfo.store_id = string.IsNullOrEmpty(_mobliePaySetting.alipay_store_id) ? ClientConfig.Current.BranchNo : _mobliePaySetting.alipay_store_id;
            payinfo.sell_way = "A";
            payinfo.total_amount_enc = RsaEncryptStr("ObneNex", _dCurAmt.ToString("0.00"));
            payinfo.app_id = _mobliePaySetting.alipay_appid;
            payinfo.subject = "条码支付-" + (ClientConfig.Current.OwnerBranch == null ? ClientConfig.Current.BranchNo : ClientConfig.Current.OwnerBranch.VchCompany);
            payinfo.app_name = ClientConfig.Current.ProductName;
            payinfo.softdog_id = ServerUtils.GetDogId();
            payinfo.branch_no = ClientConfig.Current.BranchNo;
            payinfo.discountable_amount = discount.ToString();
            payinfo.undiscountable_amount = undiscount.ToString();
            payinfo.is_isv_auth = int.Parse(_mobliePaySetting.IsAliPayAuthorization);
            if (_mobliePaySetting.IsAliPayAuthorization == "0")
            {
                payinfo.privite_key_str = _mobliePaySetting.alipay_key;
                payinfo.alipay_publick_key_str = _mobliePaySetting.alipay_public_key;
            }
            payinfo.server_ip = _mobliePaySetting.WXServerip;

            payinfo.goods_detail = new List<ObneNex.goods_detail>();

            payinfo.flow_no = output_trade_no;
            payinfo.EnableQueryOrderBtn = 1;

            payinfo.lock_serial_no = ServerUtils.GetSerailNo();
            for (int i = 0; i < this._currentOrder.Tables[0].OrderDishes.Count; i++)
            {
                var dict = this._currentOrder.Tables[0].OrderDishes[i];
                payinfo.goods_detail.Add(new ObneNex.goods_detail
                {
                    goods_id = dict.ChDishno,
                    goods_name = string.IsNullOrEmpty(dict.ChDishName) ? dict.ChDishno : dict.ChDishName,
                    price = dict.NumPrice.ToString("0.00"),
                    quantity = dict.NumNum.ToString("0.00")
                });
            }
            // Interface type 6 with the scanned barcode as auth_code is sent synchronously through
            // Main, which blocks the calling thread until it answers.
            payinfo.interface_type = 6;
            payinfo.auth_code = _BarCode;

            var mn = new ObneNex.EvmetorAlipay2Main();
            var rt = mn.Main(payinfo);

            Middleware.Logger.LogCheckout(string.Format("【原生支付宝】二维码支付，返回结果：{0}", JsonConvert.SerializeObject(rt)));

            // payflag starts as the returned tradeflag text and code 10000 forces "1". Further
            // down only "0" counts as failure; every other value is recorded as paid.
            payflag = rt.tradeflag.ToString();

            if (rt.code == "10000")
            {
                payflag = "1";
            }

            #region 进行轮询判断是否支付密码成功
            // Codes 10003 and 20000 do not finish the payment here; a background poll does, and
            // the WAIT_BUYER_PAY status makes new calls return at the top meanwhile.
            if (rt.code == "10003" || rt.code == "20000")
            {
                lbPayMsg.Text = "请在手机上输入支付密码......";
                _CurrentTradeStatus = TradeStatusEnum.WAIT_BUYER_PAY;

                //启动一线程，判断支付状态
                Task.Factory.StartNew(() =>
                {
                    // The poller waits 3 seconds, switches the shared payinfo to interface type 3,
                    // then calls Main every 5 seconds until tradeflag is 1 or _IsBreakQuery is
                    // set.
                    System.Threading.Thread.Sleep(3000);
                    payinfo.interface_type = 3;
                    EVMETOR.Middleware.Logger.AutoOrderLog(string.Format("付款码：{1}  结账需要输入密码验证等待,{0} ", rt.code, _BarCode));

                    while (true)
                    {
                        // When _IsBreakQuery is set, the poll ends with payflag "0"; nothing else
                        // is reset here.
                        if (_IsBreakQuery)
                        {
                            payflag = "0";
                            return;
                        }

                        rt = mn.Main(payinfo);
                        if (rt.tradeflag == 1)
                        {
                            EVMETOR.Middleware.Logger.AutoOrderLog(string.Format("付款码：{1}  结账输入密码验证成功,{0} ", rt.tradeflag, _BarCode));
                            payflag = "1";

                            // The label update and AliPaySubmit are passed to MarshalInvoke
                            // instead of running directly on the worker task.
                            this.MarshalInvoke(() =>
                            {
                                lbPayMsg.Text = "付款成功";
                                AliPaySubmit(rt, this._dCurAmt, this._allPayMode.ToList(), this._checkout, this._currentOrder, this._zfbPayWay, _ListCurrentOrderDish.ToList());
                            });
                            break;
                        }

                        System.Threading.Thread.Sleep(5000);//周期为5秒
                    }
                });

                // The method returns at once; the payment is recorded later by the poller.
                return;
            }
            #endregion

            #region [支付完成，记账]
            // A failed or cancelled barcode payment shows and logs the returned message and undoes
            // the discounts so the customer can retry.
            if (payflag == "0")//取消
            {
                this.Focus();
                lbPayMsg.Text = "付款失败：" + rt.msg + " 请重试！";
                EVMETOR.Middleware.Logger.AutoOrderLog(string.Format("付款码：{1}  结账失败,{0} ", rt.msg, _BarCode));

                ClearDiscount(_checkout, _currentOrder);
                return;
            }

            // Any payflag other than "0" records the payment immediately with the returned result.
            lbPayMsg.Text = "付款成功";
            AliPaySubmit(rt, this._dCurAmt, this._allPayMode.ToList(), this._checkout, this._currentOrder, this._zfbPayWay, _ListCurrentOrderDish.ToList());
            #endregion
        }
    }
}
