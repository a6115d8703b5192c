/*
 * Runs the ordering screen's exit, payment start and member card reading. timerBack_Tick clicks
 * Back after the configured idle time. btnBack_Click either leaves the payment view or clears the
 * order and raises ClickFuncAction with Close; when leaving the payment view it first cancels a
 * pending scan trade through PayMain and re-queries it. btnScanPay_Click checks the dishes and
 * mobile pay settings, works out which channels are usable, and asks for a table and a pay method
 * before calling a prepay routine or WaitPay. WaitPay swaps in the payment panel and resets
 * per-trade fields; for card payment it starts a BackgroundWorker whose result is typed into
 * txtBarCode with an Enter key.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.AutoOrder;
using EVMETOR.AutoOrder.Forms;
using EVMETOR.Middleware.Services.BaseData;
using EVMETOR.Middleware.Models.Vip;
using EVMETOR.Middleware.Services.Vip;
using EVMETOR.Client.Common;
using GalriNex;
using EVMETOR.Core;
using EVMETOR.Win;
using EVMETOR.Hardware;
using Newtonsoft.Json;
using EVMETOR.Middleware.Services.Pos;

namespace EVMETOR.AutoOrder.UCControl
{
    public partial class UCOrderDish : UserControl
    {
        /// <summary>
        /// Kind of card being read. Only IC is ever assigned here, and ReadICCardStart starts the
        /// worker only while the value is IC.
        /// </summary>
        public enum CardSerise
        {
            Non,
            IC,
            ID,
            QR
        }

        #region 方法区

        /// <summary>
        /// Shows the remaining idle seconds in lbTimer and triggers Back once the idle time reaches
        /// AutoAppContext._autoSetting.TimeSpan.
        /// </summary>
        private void timerBack_Tick(object sender, EventArgs e)
        {
            // Integer division truncates, so 45,999 ms of idle time counts as 45 seconds. With
            // TimeSpan 60 the label then reads "(15)".
            long seconds = GetLastInputTime() / 1000;

            var FormAuto = Application.OpenForms.OfType<Form>().ToList();
            //长时间未操作，触发回退首页
            if (seconds >= AutoAppContext._autoSetting.TimeSpan)
            {
                // PerformClick runs btnBack_Click, so a timeout gets the same re-entry guard and
                // payment-state checks as a real tap.
                btnBack.PerformClick();
            }
            else
            {
                this.lbTimer.Text = "(" + (AutoAppContext._autoSetting.TimeSpan - (int)seconds).ToString() + ")";
            }
        }

        /// <summary>
        /// Has two paths. While the payment panel is visible and _IsPay is false, it returns to the
        /// dish view, but stays put if the trade has already succeeded or is found paid during
        /// cancel. Otherwise it clears the order, resets trade state and raises
        /// ClickFuncAction(Close) so the owner leaves the screen.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            try
            {
                // Re-entry guard. The finally block clears _isDoingBack on every exit, including
                // the early returns and exceptions.
                if (_isDoingBack)
                {
                    Logger.AutoOrderLog("【UCOrderDish #301】 点菜界面点击【返回】按钮---防止重复点击处理！");
                    return;
                }

                _isDoingBack = true;

                // Stopping the reader first detaches its completion handler, so a card read that
                // finishes during the unwind no longer writes into txtBarCode.
                StopReadICCard();

                var FormAuto = Application.OpenForms.OfType<Form>().ToList();
                // Closes the top-most open form, such as a dialog left over this screen, unless it
                // is FrmMain or has an empty Name.
                if (FormAuto.Count > 0)
                {
                    Logger.AutoOrderLog("【退出点餐界面 #003】：btnBack_Click---");
                    //暂时处理，为什么会报异常 2016-09-03 15:48:12 Exception
                    if (FormAuto[FormAuto.Count - 1].Name != "FrmMain" && FormAuto[FormAuto.Count - 1].Name != "")
                    {
                        FormAuto[FormAuto.Count - 1].Close();
                    }
                }

                // An order with no table gets one table built from the current dish list. Cost
                // adds NumPriceAdd once per line, not per unit: NumNum 3, NumBack 1, NumPrice 10,
                // NumPriceAdd 2 gives (3-1)*10+2 = 22.
                if (_currentOrder != null)
                {
                    if (_currentOrder.Tables == null || _currentOrder.Tables.Count == 0)
                    {
                        if (_currentOrder.Tables == null)
                            _currentOrder.Tables = new List<OrderTableModel>();
                        _currentOrder.Tables.Add(new OrderTableModel
                        {
                            OperID = _oper.VchOperID,
                            DtOperdate = DateTime.Now,
                            Upflag = "N",
                            State = "1",
                            OrderDishes = _ListCurrentOrderDish,
                            Cost = _ListCurrentOrderDish.Sum(o => (o.NumNum - o.NumBack) * o.NumPrice + o.NumPriceAdd)
                        });
                    }

                }

                Logger.AutoOrderLog("【退出点餐界面 #004】：btnBack_Click");

                // The payment-view path applies only while the payment panel is showing and _IsPay
                // is false. Any other state falls through to the full exit path.
                if (panelPayShow.Visible && !_IsPay)
                {
                    Logger.AutoOrderLog("【退出支付界面 #005】：btnBack_Click");

                    //解决bug：支付成功后回到首页——支付成功提示之前去除了loading，重新加载了点餐
                    if (_CurrentTradeStatus == TradeStatusEnum.TRADE_SUCCESS)
                    {
                        Logger.AutoOrderLog("【退出支付界面 #006】：btnBack_Click-- 结账处理中，不返回了，等待结账完成");
                        return;
                    }

                    //如果是扫码正扫，需要解锁相应门店的订单查询
                    if (_CurrentTradeStatus == TradeStatusEnum.WAIT_BUYER_PAY)
                    {
                        Logger.AutoOrderLog("【退出支付界面 #007】：btnBack_Click--WAIT_BUYER_PAY");
                        _IsBreakQuery = true;

                        if (zalrenoInfo != null)
                        {
                            // interface_type 9 is sent as the cancel request; the same zalrenoInfo
                            // object is reused and retyped for the follow-up query.
                            zalrenoInfo.interface_type = 9;
                            PayReturnToProduct _rt = new PayMain().Main(zalrenoInfo);
                            Logger.AutoOrderLog("取消本次交易：" + JsonConvert.SerializeObject(zalrenoInfo));
                            Logger.AutoOrderLog("取消结果：" + JsonConvert.SerializeObject(_rt));

                            // If the cancel reply says the order is already paid, the payment
                            // status is queried with interface_type 3. When that query reports it
                            // paid, the order is recorded as the status poll would record it and
                            // the screen stays on the payment view.
                            if (_rt.msg != null && _rt.msg.Contains("已支付"))
                            {
                                zalrenoInfo.interface_type = 3;
                                _rt = new PayMain().Main(zalrenoInfo);
                                Logger.AutoOrderLog("取消交易失败，再次查询付款状态：" + JsonConvert.SerializeObject(zalrenoInfo));
                                Logger.AutoOrderLog("查询付款状态结果：" + JsonConvert.SerializeObject(_rt));
                                // tradeflag 1 is treated as paid. Any other value falls through
                                // and the view goes back to dishes as if the cancel had worked.
                                if (_rt.tradeflag == 1)
                                {
                                    // The poll may have seen the payment first and recorded it already.
                                    if (_CurrentTradeStatus != TradeStatusEnum.TRADE_SUCCESS)
                                    {
                                        _CurrentTradeStatus = TradeStatusEnum.TRADE_SUCCESS;
                                        lbPayMsg.Text = "付款成功";
                                        // Receives copies (ToList) of the pay modes and dish list,
                                        // together with the current amount, checkout, order and
                                        // ZalreNo pay way.
                                        ZalreNoSubmit(_rt, this._dCurAmt, this._allPayMode.ToList(), this._checkout, this._currentOrder, this._zalreNoWay, this._ListCurrentOrderDish.ToList());
                                    }
                                    return;
                                }
                            }
                        }
                    }
                    Logger.AutoOrderLog("【退出支付界面 #008】：btnBack_Click---加载点菜界面");
                    #region 会员支付，1.先显示点菜界面，在显示支付界面
                    // Reverses the layout change made by WaitPay. The payment and member-pay
                    // panels are removed, panelDish goes back to row 0 and panelMiddle to row 1,
                    // and panelPay is added to row 2 only if it is missing.
                    if (_ucMemberPay != null && tlpMain.Controls.Contains(_ucMemberPay))
                    {
                        tlpMain.Controls.Remove(_ucMemberPay);
                    }
                    tlpMain.Controls.Remove(panelPayShow);
                    tlpMain.Controls.Add(panelMiddle, 0, 1);
                    tlpMain.Controls.Add(panelDish, 0, 0);
                    if (!tlpMain.Controls.Contains(panelPay))
                    {
                        tlpMain.Controls.Add(panelPay, 0, 2);
                    }
                    #endregion
                    panelPayShow.Visible = false;
                    // The scan button, hidden by WaitPay, comes back along with the dish view.
                    btnScanPay.Visible = true;

                    _IsBreakQuery = true;

                    // Restores the centred "返 回" caption that WaitPay had changed to a
                    // left-aligned cancel-payment caption.
                    btnBack.Text = "返 回";
                    btnBack.TextAlign = ContentAlignment.MiddleCenter;
                    return;

                }
                else
                {
                    // With no ClickFuncAction subscriber this path does nothing and simply
                    // returns.
                    if (ClickFuncAction != null)
                    {
                        Logger.AutoOrderLog("【退出点餐界面 #009】：btnBack_Click---先退回点菜界面，再退回UCMain主界面");
                        _IsPay = false;
                        // Empties the dish list, refreshes the displayed total and hides every
                        // UCDishSelect, so the next visit starts with an empty order.
                        if (_ListCurrentOrderDish != null && _ListCurrentOrderDish.Count > 0)
                            _ListCurrentOrderDish.Clear();
                        DisplaySaleAmt();

                        tlpSelect.Controls.OfType<UCDishSelect>().ToList().ForEach(x => { x.Visible = false; });

                        #region 会员支付，1.先显示点菜界面，在显示支付界面
                        if (_ucMemberPay != null && tlpMain.Controls.Contains(_ucMemberPay))
                        {
                            tlpMain.Controls.Remove(_ucMemberPay);
                        }
                        tlpMain.Controls.Remove(panelPayShow);
                        tlpMain.Controls.Add(panelMiddle, 0, 1);
                        tlpMain.Controls.Add(panelDish, 0, 0);
                        if (!tlpMain.Controls.Contains(panelPay))
                        {
                            tlpMain.Controls.Add(panelPay, 0, 2);
                        }
                        #endregion

                        panelPayShow.Visible = false;
                        btnScanPay.Visible = true;
                        _IsBreakQuery = true;

                        btnBack.Text = "返 回";
                        btnBack.TextAlign = ContentAlignment.MiddleCenter;

                        // Trade state goes back to NO_TRADE before the owner is told to close, so
                        // a later visit does not see a stale status.
                        _CurrentTradeStatus = TradeStatusEnum.NO_TRADE;

                        ClickFuncAction(ClickArgs.Close, null);
                    }
                    return;
                }

            }
            catch (Exception ex)
            {
                // Exceptions are only logged. Layout changes made before the failure stay in
                // place, and finally still clears _isDoingBack.
                Logger.ErrorLog("【UCOrderDish #303】自助点餐：点菜界面点击【返回】按钮，处理过程中发生异常！", ex);
                return;
            }
            finally
            {
                Logger.AutoOrderLog("【UCOrderDish #304】自助点餐：点菜界面点击【返回】按钮，处理完成！");
                _isDoingBack = false;
            }
        }

        /// <summary>
        /// Checks the order and settings, then chooses a pay path. With PayType 1, a usable ZalreNo
        /// channel goes straight to ZalreNoCheckoutPrePay; otherwise Alipay or WeChat prepay runs.
        /// Any other PayType goes through WaitPay with the selected mode.
        /// </summary>
        private void btnScanPay_Click(object sender, EventArgs e)
        {
            //1.验证是否已经点餐
            //  1.1.如果没有点餐，则提示 您还没有点餐
            //  1.2.如果关闭移动支付，则直接退出
            if (_ListCurrentOrderDish == null || _ListCurrentOrderDish.Count == 0)
            {
                MessageBoxEX.Show("您还没有点餐!");
                return;
            }
            else if (_mobliePaySetting == null)
            {
                MessageBoxEX.Show("移动支付相关参数未设置，请到门店系统—“系统管理”—“移动支付设置”页面中设置!");
                return;
            }

            // The empty-order and missing-settings checks run before this guard. The guard itself
            // is cleared in finally on every exit.
            if (_isDoingPay)
            {
                Logger.AutoOrderLog("【UCOrderDish #401】支付过程中，防止重复点击处理！");
                return;
            }

            try
            {
                _isDoingPay = true;

                // All three channels start as usable, and the settings below can switch each one
                // off.
                _isZalreNo = true;
                _isAliPay = true;
                _isWXPay = true;

                List<OrderDishModel> currentOrderDishes = new List<OrderDishModel>();
                // Checks each dish code and spec pair with CheckDishWarn. Pairs for which it
                // returns false are collected, and the list is reported as sold out.
                foreach (OrderDishModel model in _ListCurrentOrderDish)
                {
                    if (currentOrderDishes.Count(a => a.ChDishno.Equals(model.ChDishno) && a.VchSpec.Equals(model.VchSpec)) == 0)
                    {
                        bool IsWarn = CheckDishWarn(model, true);
                        if (!IsWarn)
                        {
                            currentOrderDishes.Add(model);
                        }
                    }
                }

                // Any collected dish blocks payment. The names are joined with commas, for example
                // "A,B", and the click ends.
                if (currentOrderDishes != null && currentOrderDishes.Count > 0)
                {
                    string dishes = "";
                    currentOrderDishes.ForEach(w => { dishes += w.DishNameAndSpec + ","; });
                    dishes = dishes.TrimEnd(',');
                    MessageBoxEX.Show(string.Format("所点品项：【{0}】已被沽清，请重新点餐！", dishes));
                    return;
                }

                // The ZalreNo channel needs a non-empty ZalreNo_ID.
                if (string.IsNullOrEmpty(_mobliePaySetting.ZalreNo_ID))
                {
                    _isZalreNo = false;
                }
                // Alipay is off when IsUseAliPay is "0". When it is on without authorization mode
                // ("0"), the appid, key and public key must all be set.
                if (_mobliePaySetting.IsUseAliPay == "0")
                {
                    _isAliPay = false;
                }
                else
                {
                    if (_mobliePaySetting.IsAliPayAuthorization == "0")
                    {
                        if (string.IsNullOrEmpty(_mobliePaySetting.alipay_appid) || string.IsNullOrEmpty(_mobliePaySetting.alipay_key) ||
                            string.IsNullOrEmpty(_mobliePaySetting.alipay_public_key))
                        {
                            _isAliPay = false;
                        }
                    }
                }
                if (_mobliePaySetting.IsUseWeiXinPay == "0")
                {
                    _isWXPay = false;
                }
                else
                {
                    // WeChat needs all five of Appid, merchant id, sub-merchant id, app key and
                    // server ip; any empty one disables it.
                    if (string.IsNullOrEmpty(_mobliePaySetting.Appid) || string.IsNullOrEmpty(_mobliePaySetting.WXPayMchId) || string.IsNullOrEmpty(_mobliePaySetting.wxpay_sub_mch_id)
                        || string.IsNullOrEmpty(_mobliePaySetting.WXAppkey) || string.IsNullOrEmpty(_mobliePaySetting.WXServerip))
                    {
                        _isWXPay = false;
                    }
                }

                //20190313获取Pay付款方式
                if (_isZalreNo)
                {
                    // Needs exactly one pay mode with number "ZU". None shows a message and stops;
                    // more than one makes SingleOrDefault throw, which the catch below logs.
                    _zalreNoWay = _allPayMode.Where(p => p.Paymodeno.Equals("ZU")).SingleOrDefault();
                    if (_zalreNoWay == null)
                    {
                        MessageBoxEX.Show("基础资料：AcmePay付款方式缺失，请联系工作人员处理！");
                        return;
                    }
                }

                // Hall orders with MustCheckPh ask for a table first. A blank table number or name
                // becomes "Q000", zero persons becomes 1, and any result other than Yes cancels
                // the payment.
                if (_OrderType == "1" && _autoSetting.MustCheckPh)//厅堂点餐
                {
                    FrmTableInput f = new FrmTableInput();
                    if (f.ShowDialog() == DialogResult.Yes)
                    {
                        _tableNo = string.IsNullOrEmpty(f.TableNo) ? "Q000" : f.TableNo;//设置牌号.2014-7-16..
                        _person = f.Person == 0 ? 1 : f.Person;
                        _tableName = string.IsNullOrEmpty(f.TableName) ? "Q000" : f.TableName;
                    }

                    else { return; }
                }

                // The Alipay discount mode held on the control overrides the one in the mobile pay
                // settings.
                if (_Setting_Ali_YH_Mode != _mobliePaySetting.alipay_dis_mode)
                {
                    _mobliePaySetting.alipay_dis_mode = _Setting_Ali_YH_Mode;
                }


                // Marks a trade as being prepared. The cancel paths below set it back to NO_TRADE.
                _CurrentTradeStatus = TradeStatusEnum.PREPARE;

                //先判断是先选择付款方式再扫码付款吗
                if (AutoAppContext._autoSetting.PayType == 1)
                {
                    //扫码选择付款方式
                    if (_isZalreNo)
                    {
                        // Under PayType 1 the ZalreNo channel needs no method choice or discount
                        // check.
                        ZalreNoCheckoutPrePay();
                    }
                    else
                    {
                        // btnScanPay.Tag holds a preset method: 0 asks through FrmPaySelect, 1 is
                        // Alipay, 2 is WeChat.
                        int _SelectPayMode = btnScanPay.Tag.TryInt();
                        string fk = "0";
                        if (_SelectPayMode == 0)
                        {
                            FrmPaySelect Form = new FrmPaySelect();
                            Form.Alipay_Dis_Mode = _mobliePaySetting.alipay_dis_mode;
                            //获取点餐最上面那层
                            ClientConfig.Current._f.Show(this.FindForm());
                            Form._pForm = ClientConfig.Current._f;
                            Form.AllPayMode = _allPayMode;
                            Form._isWXPay = _isWXPay;
                            Form._isZalreNo = _isZalreNo;
                            Form._isAliPay = _isAliPay;

                            Form.ShowDialog(ClientConfig.Current._f);
                            this.Focus();
                            // Any result other than Yes from the selection dialog cancels the
                            // trade and disposes the dialog.
                            if (Form.DialogResult != DialogResult.Yes)
                            {
                                _CurrentTradeStatus = TradeStatusEnum.NO_TRADE;
                                Form.Dispose();
                                return;
                            }
                            // The discount mode picked in the dialog is saved to the settings and
                            // kept in fk for the check below.
                            _mobliePaySetting.alipay_dis_mode = Form.Alipay_Dis_Mode;
                            fk = Form.Alipay_Dis_Mode;
                            _SelectPayMode = Form._SelectPayMode;
                            Form.Dispose();
                        }
                        else if (_SelectPayMode == 1)
                        {
                            fk = _mobliePaySetting.alipay_dis_mode;
                            if (!string.IsNullOrWhiteSpace(_mobliePaySetting.alipay_dis_mode))
                            {
                                // Discount mode "3" means the customer must choose a discount
                                // type. Cancelling that dialog ends the trade, and here the choice
                                // is also written back to the settings.
                                if (_mobliePaySetting.alipay_dis_mode == "3")
                                {
                                    FrmSelectMobilePayYHType frmzfb = new FrmSelectMobilePayYHType();
                                    if (frmzfb.ShowDialog() == DialogResult.Cancel)
                                    {
                                        _CurrentTradeStatus = TradeStatusEnum.NO_TRADE;
                                        return;
                                    }
                                    fk = frmzfb.ZFB_YHType;
                                    _mobliePaySetting.alipay_dis_mode = frmzfb.ZFB_YHType;
                                }
                            }
                        }


                        if (_SelectPayMode == 1)
                        {
                            // Alipay needs a real discount choice. A blank value, "0" or "3" still
                            // in fk blocks it, and the trade goes back to NO_TRADE.
                            if (string.IsNullOrWhiteSpace(fk) || "0" == fk || "3" == fk)
                            {
                                _CurrentTradeStatus = TradeStatusEnum.NO_TRADE;
                                MessageBoxEX.Show("支付宝优惠方式未选择，无法使用【支付宝】付款！");
                                return;
                            }
                            AliPayCheckoutPrePay();
                        }
                        else if (_SelectPayMode == 2)
                        {
                            WPCheckoutPrePay();
                        }
                        else
                        {
                            // Reached when the selected method is neither 1 nor 2. The trade
                            // status stays as set before this point.
                            EVMETOR.AutoOrder.Forms.MessageBoxEX.Show("正扫请选择移动支付方式！");
                            return;
                        }
                    }
                }
                else
                {
                    // This branch also accepts 10 for Alipay. WaitPay accepts 2 or 20 for WeChat,
                    // 3 or 30 for member pay, and treats any other number as card pay.
                    int _SelectPayMode = btnScanPay.Tag.TryInt();
                    string fk = "0";
                    if (_SelectPayMode == 0)
                    {
                        FrmPaySelect Form = new FrmPaySelect();
                        //获取点餐最上面那层
                        ClientConfig.Current._f.Show(this.FindForm());
                        Form._pForm = ClientConfig.Current._f;
                        Form.Alipay_Dis_Mode = _mobliePaySetting.alipay_dis_mode;
                        Form.AllPayMode = _allPayMode;
                        Form._isWXPay = _isWXPay;
                        Form._isZalreNo = _isZalreNo;
                        Form._isAliPay = _isAliPay;

                        Form.ShowDialog(ClientConfig.Current._f);
                        this.Focus();
                        if (Form.DialogResult != DialogResult.Yes)
                        {
                            _CurrentTradeStatus = TradeStatusEnum.NO_TRADE;
                            Form.Dispose();
                            return;
                        }
                        _mobliePaySetting.alipay_dis_mode = Form.Alipay_Dis_Mode;
                        fk = Form.Alipay_Dis_Mode;
                        _SelectPayMode = Form._SelectPayMode;
                        Form.Dispose();
                    }
                    else if (_SelectPayMode == 1 || _SelectPayMode == 10)
                    {
                        fk = _mobliePaySetting.alipay_dis_mode;
                        if (!string.IsNullOrWhiteSpace(_mobliePaySetting.alipay_dis_mode))
                        {
                            if (_mobliePaySetting.alipay_dis_mode == "3")
                            {
                                FrmSelectMobilePayYHType frmzfb = new FrmSelectMobilePayYHType();
                                if (frmzfb.ShowDialog() == DialogResult.Cancel)
                                {
                                    _CurrentTradeStatus = TradeStatusEnum.NO_TRADE;
                                    return;
                                }
                                // Unlike the PayType 1 branch, the chosen discount type only goes
                                // into fk; the settings keep "3".
                                fk = frmzfb.ZFB_YHType;
                            }
                        }
                    }

                    if (_SelectPayMode == 1 || _SelectPayMode == 10)
                    {
                        // When the ZalreNo channel is usable, the Alipay discount check is
                        // skipped.
                        if (!_isZalreNo)//Pay支付不判断
                        {
                            if (string.IsNullOrWhiteSpace(fk) || "0" == fk || "3" == fk)
                            {
                                _CurrentTradeStatus = TradeStatusEnum.NO_TRADE;
                                MessageBoxEX.Show("支付宝优惠方式未选择，无法使用【支付宝】付款！");
                                return;
                            }
                        }
                    }

                    // A mode still at 0 here means the selection dialog returned no method, so the
                    // trade is dropped.
                    if (_SelectPayMode == 0)
                    {
                        _CurrentTradeStatus = TradeStatusEnum.NO_TRADE;
                        MessageBoxEX.Show("当前付款方式不明确，请退出重试！");
                        return;
                    }
                    else
                        WaitPay(_SelectPayMode);
                }

                return;
            }
            catch (Exception ex)
            {
                Logger.AutoOrderLog("【UCOrderDish #402】支付过程中发生异常！");
                // Exceptions are logged and swallowed, and finally clears _isDoingPay whatever the
                // outcome.
                Logger.ErrorLog("btnScanPay_Click:付款过程中发生异常！", ex);
                return;
            }
            finally
            {
                Logger.AutoOrderLog("【UCOrderDish #403】支付完成！");
                _isDoingPay = false;
            }
        }

        #endregion


        /// <summary>
        /// Switches the screen to the waiting-for-payment view for the given mode and resets every
        /// per-trade field. The customer's scan or card input then arrives through txtBarCode.
        /// </summary>
        private void WaitPay(int type)
        {
            try
            {
                isThreeInOne = false;

                Logger.AutoOrderLog("显示支付等待界面！");

                // Modes 1 and 10 show the Alipay background and 2 and 20 the WeChat one. 10 and 20
                // also queue an Enter key into an empty txtBarCode.
                if (type == 1 || type == 10)
                {
                    panelPayShow.BackgroundImage = Properties.Resources.evmetor_alipayidx;
                    //1.支付宝
                    if (type == 10)//支付 支付宝三合一协议
                    {
                        // BeginInvoke defers the Enter until the current handler returns. By then
                        // the panel swap below has happened and txtBarCode has focus, so the key
                        // reaches its handler with an empty code.
                        this.BeginInvoke((MethodInvoker)(() =>
                        {
                            try
                            {
                                txtBarCode.Text = "";
                                txtBarCode.Focus();
                                SendKeys.Flush();
                                SendKeys.SendWait("{ENTER}");
                            }
                            catch (Exception ex)
                            {
                                Logger.ErrorLog("win刷脸机 type == 10 发生异常！", ex);
                            }
                        }));
                    }

                }
                else if (type == 2 || type == 20)
                {
                    Logger.LogFaceManager("[Face#0-WX]");
                    panelPayShow.BackgroundImage = Properties.Resources.evmetor_wxpayidx;
                    //2.微信
                    if (type == 20)
                    {
                        this.BeginInvoke((MethodInvoker)(() =>
                        {
                            try
                            {
                                txtBarCode.Text = "";
                                txtBarCode.Focus();
                                SendKeys.Flush();
                                SendKeys.SendWait("{ENTER}");
                            }
                            catch (Exception ex)
                            {
                                Logger.ErrorLog("win刷脸机 type == 20 发生异常！", ex);
                            }
                        }));
                    }
                }
                else if (type == 3 || type == 30)
                {
                    // Modes 3 and 30 only change the background; no reader or key is started.
                    panelPayShow.BackgroundImage = Properties.Resources.evmetor_msjvip_pay;
                }
                else
                {
                    // Every other mode is card payment, so the IC reader is started here. Its
                    // result is typed into txtBarCode by the completion handler.
                    panelPayShow.BackgroundImage = Properties.Resources.evmetor_msjcard_pay;

                    #region 启动会员IC卡读卡服务
                    ReadICCardStart();
                    #endregion
                }
                // The payment panel replaces the dish and middle panels and spans two rows;
                // btnBack_Click undoes this exact change.
                tlpMain.Controls.Remove(panelMiddle);
                tlpMain.Controls.Remove(panelDish);
                tlpMain.Controls.Add(panelPayShow, 0, 0);
                tlpMain.SetRowSpan(panelPayShow, 2);
                panelPayShow.Visible = true;
                panelPayShow.Dock = DockStyle.Fill;
                // The amount, order, checkout, pay ways, codes and payflag are reset so nothing
                // from an earlier attempt carries into this trade. _IsBreakQuery is cleared for
                // the new trade.
                _PayMode = type;
                btnScanPay.Visible = false;
                _dCurAmt = 0.00m;
                _currentOrder = new OrderMasterModel();
                _checkout = new CheckoutMasterModel();
                _zfbPayWay = null;
                _wxPayWay = null;
                _IsBreakQuery = false;
                txtBarCode.Text = "";
                _BarCode = string.Empty;
                _FaceCode = string.Empty;
                payflag = "0";

                
                // Back now acts as cancel payment, and btnBack_Click restores the caption when it
                // leaves this view.
                btnBack.Text = "取消支付";
                btnBack.TextAlign = ContentAlignment.MiddleLeft;

                lbPayMsg.Text = "正在付款......";
                txtBarCode.Focus();

                Logger.LogFaceManager("[Face#10] 等待支付界面");
            }
            catch (Exception ex)
            {
                // Errors are logged only, so any layout or state change made before the failure
                // stays in place.
                Logger.Error(ex, true);
            }
            
        }

        #region IC卡
        /// <summary>
        /// Defaults to Non until InitReadICCard sets IC, and ReadICCardStart checks it before
        /// starting a read.
        /// </summary>
        public CardSerise cardSerise
        {
            get;
            set;
        }

        /// <summary>
        /// 读卡完成触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            //winform关闭后，后台线程执行完关闭会触发此事件，导致报异常
            if (this.IsDisposed)
            {
                return;
            }

            // A reader error is shown to the user. Reader initialisation failures get a connection
            // hint and stop the loop; any other error restarts the read and refocuses the empty
            // barcode box.
            if (!string.IsNullOrEmpty(strErr))
            {
                if (strErr.Contains("初始读写器失败"))
                {
                    strErr = string.Format("{0}\r\n请检查读卡器设备连接是否正常！", strErr);
                }
                MsgBox.Information(strErr, "");
                if (!strErr.Contains("初始读写器失败"))
                {
                    ReadICCardStart();
                    txtBarCode.Text = "";
                    txtBarCode.Focus();
                }
                return;
            }

            // A card number is typed into txtBarCode and followed by Enter on the UI thread, so
            // the barcode handler treats it like a scanned code.
            if (!string.IsNullOrEmpty(strCardID))
            {
                Logger.AutoOrderLog(string.Format("【自助大屏：IC卡读卡完成 002】读到的会员卡号：{0}", strCardID));
                this.BeginInvoke((MethodInvoker)(() =>
                {
                    try
                    {
                        Logger.AutoOrderLog(string.Format("【自助大屏：IC卡读卡完成 003】Enter键发送 读卡结果：{0}", strCardID));
                        txtBarCode.Focus();
                        txtBarCode.Text = strCardID;
                        SendKeys.Flush();
                        SendKeys.SendWait("{ENTER}");
                    }
                    catch (Exception ex)
                    {
                        Logger.ErrorLog("【自助大屏：IC卡 004】Enter键发送 读卡结果，执行会员查询时发生异常！", ex);
                    }
                }));
                return;
            }

            // A read with neither an error nor a card number only refocuses the barcode box and
            // does not restart reading.
            txtBarCode.Focus();
        }

        /// <summary>
        /// 读卡方法执行异步，绑定资源，如下方法为自动循环读IC卡
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Logs the card number left from the previous read before both shared fields are
            // cleared.
            Logger.AutoOrderLog(string.Format("【自助大屏：IC卡读卡开始 001】读到的会员卡号：{0}", strCardID));
            strCardID = "";
            strErr = "";
            // Runs on the worker thread. The card number and the error text via ref are left in
            // the shared strCardID and strErr fields, which the completion handler reads on the UI
            // thread.
            strCardID = GReader.GetCardID(ref strErr);
            Logger.AutoOrderLog(string.Format("【自助大屏：IC卡读卡完成 002】读到的会员卡号：{0}", strCardID));
        }

        /// <summary>
        /// Creates the worker and wires both handlers, then loads the vip_ic_password server
        /// parameter into Config.CardPassWord. Failures are only logged, so the worker can exist
        /// without the password being set.
        /// </summary>
        private void InitReadICCard()
        {
            try
            {
                Logger.AutoOrderLog(string.Format("【自助点餐（IC卡）：读卡 001】开启会员实体支付，读卡服务初始化！"));
                cardSerise = CardSerise.IC;
                _backgroundWorker = new BackgroundWorker();
                _backgroundWorker.DoWork += _backgroundWorker_DoWork;
                _backgroundWorker.RunWorkerCompleted += _backgroundWorker_RunWorkerCompleted;
                _backgroundWorker.WorkerSupportsCancellation = true;

                _iServerParameter = ServiceProxy.Create<IVipServerParameterService>(ClientConfig.Current.ServerAddress);
                var listSysParam = _iServerParameter.GetVipServerParameter().ToList();
                var pwdParam = listSysParam.Find(x => x.VchParameter == "vip_ic_password");
                if (pwdParam != null)
                {
                    Config.CardPassWord = pwdParam.VchValue;
                }
            }
            catch (Exception ex)
            {
                Logger.AutoOrderLog(string.Format("【自助点餐（IC卡）：InitReadICCard--Error 901】开启会员实体支付，读卡服务初始化时发生异常！Exception:{0}", ex.Message));
            }
        }

        /// <summary>
        /// 启动读卡服务
        /// </summary>
        private void ReadICCardStart()
        {
            // The worker is created lazily on the first card payment.
            if (_backgroundWorker == null)
            {
                Logger.AutoOrderLog(string.Format("【自助点餐（IC卡）：读卡 002】未开启会员实体支付，读卡服务未初始化，重新初始化InitReadICCard！"));
                //读卡方法执行异步，绑定资源，如下方法为自动循环读IC卡
                InitReadICCard();
            }

            // A read starts only for IC cards and only when no read is running. Removing and
            // re-adding the completion handler leaves it attached exactly once, even after
            // StopReadICCard has detached it.
            if (cardSerise == CardSerise.IC && !_backgroundWorker.IsBusy)
            {
                Logger.AutoOrderLog(string.Format("【自助点餐（IC卡）：读卡 003】"));
                _backgroundWorker.RunWorkerCompleted -= _backgroundWorker_RunWorkerCompleted;
                _backgroundWorker.RunWorkerCompleted += _backgroundWorker_RunWorkerCompleted;
                _backgroundWorker.RunWorkerAsync();
                return;
            }

            // Reached when a read is already running or the card type is not IC, so no second read
            // starts.
            Logger.AutoOrderLog(string.Format("【自助点餐（IC卡）：读卡 004】"));
        }

        /// <summary>
        /// 会员查询完成后停止读卡
        /// </summary>
        /// <returns></returns>
        private void StopReadICCard()
        {
            // Acts only when card payment is enabled and a read is running. CancelAsync only sets
            // CancellationPending, which DoWork here does not read, so detaching the handler is
            // what keeps a late result out of txtBarCode.
            try
            {
                Logger.AutoOrderLog(string.Format("【UCOrderDish #302-0】自助点餐（IC卡）：StopReadICCard"));
                if (_autoSetting != null && _autoSetting.IsOpenCardPay)
                {
                    Logger.AutoOrderLog(string.Format("【UCOrderDish #302-1】自助点餐（IC卡）：停止读卡（001）"));
                    if (_backgroundWorker != null && _backgroundWorker.IsBusy)
                    {
                        Logger.AutoOrderLog(string.Format("【UCOrderDish #302-2】自助点餐（IC卡）：停止读卡（002）"));
                        _backgroundWorker.CancelAsync();
                        _backgroundWorker.RunWorkerCompleted -= _backgroundWorker_RunWorkerCompleted;
                        // ReadICCardStart attaches the handler again before the next read.
                        Config.IsBreakReadCard = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorLog("【UCOrderDish #302-3】StopReadICCard发生异常！", ex);
            }
        }

        #endregion



    }
}
