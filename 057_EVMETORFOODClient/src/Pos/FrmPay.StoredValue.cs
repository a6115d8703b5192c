/*
 * Refreshes the payment screen and handles two payment methods: stored value (SAV) and scan-to-pay
 * (ZFB). RefreshPayScreen compares the amount paid so far with _balancePayAmt to fill in the
 * remaining and change labels. It then sends those figures to whichever scale, customer display or
 * secondary screen is configured. PayWayForSAV and PayWayForBarcode check the sale state, look up
 * the pay way record and open a modal dialog to get an amount. Each then calls PayAmt with a
 * temporarily adjusted _balancePayAmt, which a finally block puts back unless PayAmt succeeds. The
 * flows share _listPayFlow, _totalAmt and _balancePayAmt with the rest of the form.
 */
using System;
using FrmBase = EVMETOR.Win.FrmBase;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Collections.Generic;
using System.Data;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Device.Balance;
using EVMETOR.FOOD.Device;
using EVMETOR.FOOD.VIP;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.BLL;
using EVMETOR.Renbenor.ExControls;
using Newtonsoft.Json.Linq;
using ReportDesigner;
using System.CodeDom;

namespace EVMETOR.FOOD.Client.Pos
{
    using TLDISMART = EVMETOR.Hardware.Balance.TLDISMART;
    using t_bd_payment_info = EVMETOR.FOOD.Base.t_bd_payment_info;
    /// <summary> 付款界面
    /// </summary>
    public partial class FrmPay : FrmBase
    {
        #region 方法
        /// <summary>
        /// 刷新界面
        /// </summary>
        private void RefreshPayScreen()
        {
            // The sum of payments already recorded decides which branch runs below: money still
            // owed, or nothing owed and change possibly due.
            decimal paedAmt = GetTotalPayedAmt();

            // These are first-pass values; both branches below overwrite the remaining and paid
            // labels.
            lbBTotalAmt.Text = _totalAmt.ToString("0.00");
            lbRemainAmt.Text = _balancePayAmt.ToString("0.00");
            lbPaedAmt.Text = paedAmt.ToString("0.00");

            // The paid amount is compared with the size of the balance. Example: balance 50.00 and
            // paid 20.00 takes this branch, showing 30.00 remaining and 0.00 change.
            if (paedAmt < Math.Abs(_balancePayAmt))//如果已付金额小于应付金额
            {
                // Remaining is balance minus paid, e.g. 50.00 - 20.00 = 30.00.
                lbRemainAmt.Text = (_balancePayAmt - paedAmt).ToString("0.00");
                lbPaedAmt.Text = paedAmt.ToString("0.00");
                lbChgAmt.Text = "0.00";
                lbChgAmt.Text = SIString.TryDec(lbChgAmt.Text.Trim()).ToString("0.00");
                // With IsRemainAmtEmpty the input box starts blank; otherwise it is prefilled with
                // the remaining amount. SelectAll lets the cashier's first keystroke replace that
                // text.
                txtPayInput.Text = GParam.IsRemainAmtEmpty ? string.Empty : lbRemainAmt.Text;
                txtPayInput.SelectAll();
                // Only the configured scale or display type gets the remaining amount; the first
                // four types listed receive nothing here.
                switch (GParam.DefaultScalesType)
                {
                    case PCScalesTypeEnum.天丰维舟:
                    case PCScalesTypeEnum.AVC蓝屏显示器:
                    case PCScalesTypeEnum.晶华APW500:
                    case PCScalesTypeEnum.AVC大客户显示器:
                        break;
                    case PCScalesTypeEnum.哲扬:
                        decimal totalAmt = Convert.ToDecimal(lbRemainAmt.Text.Trim());
                        decimal paidAmt = Convert.ToDecimal(lbPaedAmt.Text.Trim());
                        // This device takes integer cents, so amounts are multiplied by 100 and
                        // truncated, e.g. 30.456 becomes 3045. Change is sent as 0 because money
                        // is still owed.
                        int TotalAmt = (int)(totalAmt * 100);
                        int PaidAmt = (int)(paidAmt * 100);
                        TLDISMART.ShowBalance_stdcall(TotalAmt, PaidAmt, 0);
                        break;
                    case PCScalesTypeEnum.淘汰电脑磅秤显示器:
                        //如果没有配置使用“电脑秤屏显对象”，继续使用以前的代码，否则使用“电脑秤屏显对象”操作电脑秤，把电脑屏幕作为电脑秤的显示介质
                        if (GParam.IsDisplayModel)
                        {
                            DIGI5800.ClearDisplayText();
                            string strTotal = "Total:" + lbRemainAmt.Text.Trim();
                            // The scale text is clipped to 14 characters, e.g. "Total:123456.78"
                            // (15 characters) is shown as "Total:123456.7".
                            if (strTotal.Length > 14)
                            {
                                strTotal = strTotal.Substring(0, 14);
                            }
                            DIGI5800.ShowDisplayText((int)Enums.DisplayPosition.Bottom, 1, 0, strTotal);
                        }
                        else
                        {
                            // When the display model is off, the generic POS display gets the
                            // remaining amount in the 结算 state. It is skipped if no display object
                            // exists.
                            if (GDevice.PosDisplay != null)
                            {
                                GDevice.PosDisplay.Display(Enums.PosOpState.结算, string.Empty, string.Empty, lbRemainAmt.Text, lbRemainAmt.Text);
                            }
                        }
                        break;
                    case PCScalesTypeEnum.码捷显示器:
                        string strReturn = string.Empty;
                        // This display type receives the remaining amount as a decimal parsed from
                        // the label.
                        ACS_L.DisplayText(0, 0, 0, SIString.TryDec(lbRemainAmt.Text), ref strReturn);
                        break;
                    case PCScalesTypeEnum.客显:
                    case PCScalesTypeEnum.不配置设备:
                        // For the one customer display model named by this fixed string, when it
                        // is open, DisplayStr shows the remaining amount labelled "总计". If
                        // MoneyDispWay is set, that model is sent nothing here. Every other
                        // display uses the generic Display call.
                        if (GDevice.PosDisplay != null && GDevice.PosDisplay.CustDispName.Equals("中科英泰WIN3000(CD110)") && GDevice.PosDisplay.IsOpen)
                        {
                            if (!GDevice.PosDisplay.MoneyDispWay)
                            {
                                GDevice.PosDisplay.DisplayStr(lbRemainAmt.Text, "总计");
                            }
                        }
                        else
                        {
                            if (GDevice.PosDisplay != null)
                            {
                                GDevice.PosDisplay.Display(Enums.PosOpState.结算, string.Empty, string.Empty, lbRemainAmt.Text, lbRemainAmt.Text);
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
            else//扣除应付金额，剩下的为找零金额
            {
                if (Math.Abs(_balancePayAmt) >= 0)
                {
                    // Nothing remains owed, so the remaining label is set to zero.
                    lbRemainAmt.Text = "0.00";
                    lbRemainAmt.Text = SIString.TryDec(lbRemainAmt.Text.Trim()).ToString("0.00");
                    // Change is (paid - balance) / _currentRate. Example: balance 50.00, paid
                    // 100.00, rate 1 gives 50.00. A zero rate is replaced by 1 in the field
                    // itself, so the change persists for later calls.
                    if (paedAmt != _balancePayAmt)
                    {
                        if (_currentRate == 0) _currentRate = 1;//防止除数为零
                        lbChgAmt.Text = ((paedAmt - _balancePayAmt) / _currentRate).ToString("0.00");
                    }
                    else
                    {
                        lbChgAmt.Text = "0.00";
                        lbChgAmt.Text = SIString.TryDec(lbChgAmt.Text.Trim()).ToString("0.00");
                    }
                    // The input box shows the 0.00 remaining amount, selected for overwriting.
                    txtPayInput.Text = lbRemainAmt.Text;
                    txtPayInput.SelectAll();
                }
                else
                {
                    lbChgAmt.Text = "0.00";
                    lbChgAmt.Text = SIString.TryDec(lbChgAmt.Text.Trim()).ToString("0.00");
                    lbPaedAmt.Text = _balancePayAmt.ToString("0.00");
                    txtPayInput.Text = lbRemainAmt.Text;
                }
                // The labels repaint immediately, before the device calls below run.
                lbRemainAmt.Refresh();
                lbPaedAmt.Refresh();
                lbChgAmt.Refresh();
                switch (GParam.DefaultScalesType)
                {
                    case PCScalesTypeEnum.天丰维舟:
                    case PCScalesTypeEnum.AVC蓝屏显示器:
                    case PCScalesTypeEnum.晶华APW500:
                    case PCScalesTypeEnum.AVC大客户显示器:
                        break;
                    case PCScalesTypeEnum.哲扬:
                        // Here the total is the raw balance, and negative change is clamped to 0.
                        // Example: total 50.00, paid 100.00 sends 5000, 10000 and 5000 cents.
                        decimal totalAmt = _balancePayAmt;
                        decimal paidAmt = Convert.ToDecimal(lbPaedAmt.Text.Trim());
                        int TotalAmt = (int)(totalAmt * 100);
                        int PaidAmt = (int)(paidAmt * 100);
                        int ChangeAmt = (int)(((paidAmt - totalAmt) >= 0 ? (paidAmt - totalAmt) : (0)) * 100);
                        TLDISMART.ShowBalance_stdcall(TotalAmt, PaidAmt, ChangeAmt);
                        break;
                    case PCScalesTypeEnum.淘汰电脑磅秤显示器:
                        //如果没有配置使用“电脑秤屏显对象”，继续使用以前的代码，否则使用“电脑秤屏显对象”操作电脑秤，把电脑屏幕作为电脑秤的显示介质
                        if (GParam.IsDisplayModel)
                        {
                            DIGI5800.ClearDisplayText();
                            string strTotal = "Total:" + lbRemainAmt.Text.Trim();
                            if (strTotal.Length > 14)
                            {
                                strTotal = strTotal.Substring(0, 14);
                            }
                            // The change line is clipped to 14 characters like the total line, and
                            // is written on display row 2 under the total on row 1.
                            string strChg = "ChgAmt:" + lbChgAmt.Text.Trim();
                            if (strChg.Length > 14)
                            {
                                strChg = strChg.Substring(0, 14);
                            }
                            DIGI5800.ShowDisplayText((int)Enums.DisplayPosition.Bottom, 1, 0, strTotal);
                            DIGI5800.ShowDisplayText((int)Enums.DisplayPosition.Bottom, 2, 0, strChg);
                        }
                        else
                        {
                            if (GDevice.PosDisplay != null)
                            {
                                // The generic display switches to the 找零 state and shows the
                                // change amount.
                                GDevice.PosDisplay.Display(Enums.PosOpState.找零, string.Empty, string.Empty, lbChgAmt.Text, lbChgAmt.Text);
                            }
                        }
                        break;
                    case PCScalesTypeEnum.码捷显示器:
                        string strReturn = string.Empty;
                        // This display type is still sent the remaining amount, which is 0.00 in
                        // this branch, not the change.
                        ACS_L.DisplayText(0, 0, 0, SIString.TryDec(lbRemainAmt.Text), ref strReturn);
                        break;
                    case PCScalesTypeEnum.客显:
                    case PCScalesTypeEnum.不配置设备:
                        if (GDevice.PosDisplay != null && GDevice.PosDisplay.CustDispName.Equals("中科英泰WIN3000(CD110)") && GDevice.PosDisplay.IsOpen)
                        {
                            if (!GDevice.PosDisplay.MoneyDispWay)
                            {
                                // This path sends the change with the "找零" label.
                                GDevice.PosDisplay.DisplayStr(lbChgAmt.Text, "找零");
                            }
                        }
                        else
                        {
                            if (GDevice.PosDisplay != null)
                            {
                                // Displays other than the named model get the change through the
                                // generic Display call in the 找零 state.
                                GDevice.PosDisplay.Display(Enums.PosOpState.找零, string.Empty, string.Empty, lbChgAmt.Text, lbChgAmt.Text);
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
            // In dual-screen mode, the secondary screen gets the current label texts plus the
            // discount from GetDisAmt. This runs after either branch.
            if (GParam.IsDouble)
            {
                ViceController.PayData payd = new ViceController.PayData { TotalAmt = lbBTotalAmt.Text, RecAmt = lbRemainAmt.Text, PreAmt = GetDisAmt().ToString("0.00"), RealAmt = lbPaedAmt.Text, OddAmt = lbChgAmt.Text };
                ViceController.ViceManager.GetViceManager().SendPayData(payd);
            }
        }

        /// <summary>
        /// 显示提示信息
        /// </summary>
        public void ShowMessage(string strMsg)
        {
            // Every message gets the same fixed prefix before it is shown in the message label.
            lbMsg.Text = "提示信息：" + strMsg;
        }

        #endregion

        #region 付款方式
        /// <summary> 储值付款
        /// 储值卡取消和返回按钮统一处理，取消时退出付款
        /// </summary>
        public bool PayWayForSAV()
        {

            // The amount paid before this stored-value payment is used below to work out the
            // amount to collect.
            decimal paedAmt = GetTotalPayedAmt();

            // The state, connection and feature checks each return false with a message and change
            // nothing.
            if (_frmMain.PosState != Enums.PosOpState.结算)
            {
                ShowMessage("当前状态，此功能键无效!");
                return false;
            }
            if (!GConn.IsConnectServer)
            {
                ShowMessage("必须为联网状态才可使用本功能！");
                return false;
            }
            if (!GVip.IsVipSav)
            {
                ShowMessage("储值消费功能未启用!");
                MsgBox.Show("储值消费功能未启用!");
                return false;
            }
            #region 会员内部卡储值消费

            //获取储值付款方式信息
            t_bd_payment_info savInfo = _payBll.GetPayWayInfo("SAV");
            // The SAV pay way must exist and be enabled; otherwise focus goes back to the input
            // box and no payment is made.
            if (savInfo == null || !savInfo.available)
            {
                txtPayInput.Focus();
                txtPayInput.SelectAll();
                if (savInfo == null)
                {
                    ShowMessage("SAV付款方式数据残缺!");
                }
                else
                {
                    ShowMessage("付款方式[" + savInfo.pay_name + "]已经禁用,不允许付款!");
                }
                return false;
            }

            //已储值付款的银额
            decimal dSavPayAmt = 0;
            // Sums the converted amounts of earlier SAV payments on this bill, matching pay_way
            // without regard to case. The sum goes to the dialog, and a non-zero sum stops sale
            // details from being sent below.
            foreach (t_rm_payflow t in _listPayFlow)
            {
                if (t.pay_way.ToUpper() == "SAV")
                {
                    dSavPayAmt += t.convert_amt;
                }
            }

            //生成流水号
            string strFlowNo = GFunc.GetFlowNo();
            //判断是否需要传入销售明细
            List<t_rm_saleflow> tlist = null;
            // Sale lines go to the dialog only for the bill's first SAV payment, and only for a
            // normal sale or a return with IsRetProjectNum; otherwise tlist stays null.
            if ((dSavPayAmt == 0) && (_frmMain.CurSaleWay == Enums.PosSaleWay.正常销售 ||
                                      (_frmMain.CurSaleWay == Enums.PosSaleWay.退货销售
                                      && GParam.IsRetProjectNum)))
            {
                tlist = _frmMain.ListSaleFlow;
            }
            // The global card type is saved so the choice below applies only to this payment; it
            // is put back after the dialog closes.
            int record = GVip.VipSavCardType;
            //此处加入会员卡类型选项
            if (GParam.IsMulitSaveCard == true)
            {
                // Yes sets card type 2 (magnetic or barcode card), No sets 1 (IC card); any other
                // result keeps the saved type.
                DialogResult dr = MsgBox.ShowYesNo("请选择储值卡是【磁卡或条码卡】或【IC卡】\n"
                                    + "点击\"是\"代表【磁卡或条码卡】\n" + "点击\"否\"代表【IC卡】"
                                    );
                if (dr == DialogResult.Yes)
                {
                    GVip.VipSavCardType = 2;
                }
                if (dr == DialogResult.No)
                {
                    GVip.VipSavCardType = 1;
                }
            }

            decimal decAmt = 0;
            // The amount offered is the whole _totalAmt when RealPay is on and nothing has been
            // paid yet. Otherwise it is the balance minus what is paid, e.g. 80.00 - 30.00 =
            // 50.00.
            if (GParam.RealPay && _listPayFlow.Count == 0)
            {
                decAmt = _totalAmt;
            }
            else
            {
                decAmt = _balancePayAmt - paedAmt;
            }

            t_rm_vip_info vipInfo = null;
            // With the service enabled and a member on the sale, member details are fetched from
            // the service by card id. The fresh instance is immediately replaced by that result.
            if (AppInfo.EnableWCF && _frmMain.VipSaleState)
            {
                string cardNo = _frmMain.VipInfo.card_id;
                vipInfo = new t_rm_vip_info();
                vipInfo = _vipBll.GetVipInfoForService(cardNo);
            }

            FrmSavPay frmPay = null;
            // Both branches build the dialog with the same arguments except the member shown: the
            // service copy here, or the main form's VipInfo below. A member is shown only if
            // IsAutoDisplayVip is set and this is a member sale. ShowDialog blocks until the
            // dialog closes.
            if (AppInfo.EnableWCF)
            {
                frmPay = new FrmSavPay(GSale.BranchNo, strFlowNo, GSale.CashierNo, savInfo, decAmt, dSavPayAmt, tlist, GVip.IsAutoDisplayVip && _frmMain.VipSaleState ? vipInfo : null, _frmMain.CurSaleWay, _frmMain.VipInfo,ListPayFlow);
                frmPay.ShowDialog();
            }
            else
            {
                frmPay = new FrmSavPay(GSale.BranchNo, strFlowNo, GSale.CashierNo, savInfo, decAmt, dSavPayAmt, tlist, GVip.IsAutoDisplayVip && _frmMain.VipSaleState ? _frmMain.VipInfo : null, _frmMain.CurSaleWay, _frmMain.VipInfo, ListPayFlow);
                frmPay.ShowDialog();
            }
            // The card type is restored before the cancel check, so it is restored on cancel too.
            GVip.VipSavCardType = record;//恢复储值卡类型
            // Either cancel flag from the dialog counts as a cancelled payment.
            if (frmPay.IsCancel || frmPay.IsFrmCancel)
            {
                ShowMessage("取消付款！");
                return false;
            }
            else
            {
                // retAmt starts as the amount the dialog returned; a card exchange below replaces
                // it with the value of the exchanged goods.
                decimal retAmt = frmPay.RetAmt;
                bool sellMode = false;
                RetVipInfo = frmPay.RetVipInfo;//获取储值返回的会员信息

                #region 储值换卡处理
                // When the dialog returns exchange entitlements, the payment is booked under pay
                // way SAX. It keeps the card number from the SAV record.
                if (frmPay.RetListTend != null)
                {
                    #region 储值换卡处理
                    string payCardNo = savInfo.PayCardNo;
                    savInfo = _payBll.GetPayWayInfo("SAX");
                    if (savInfo == null)
                    {
                        txtPayInput.Focus();
                        txtPayInput.SelectAll();
                        ShowMessage("SAX付款方式数据残缺!");
                        return false;
                    }
                    savInfo.PayCardNo = payCardNo;
                    decimal Re_real_Qty = 0;
                    foreach (t_rm_tend_vip_info tend in frmPay.RetListTend)
                    {
                        // Sum_use_Qty is how many more units this entitlement can cover, e.g.
                        // limit 5 and already exchanged 2 leaves 3.
                        decimal Sum_use_Qty = tend.limit_qty.Value - tend.real_qty.Value;
                        //用来判断实际替换货品数量大于等于限制数量不进行替换操作
                        if (!(tend.real_qty >= tend.limit_qty))
                        {
                            //更新储值换卡替换品项数量
                            foreach (t_rm_saleflow item in _frmMain.ListSaleFlow)
                            {
                                // Only sale lines whose sell_way is not "C" and whose item number
                                // matches the entitlement are considered.
                                if ((item.sell_way != "C") &&
                                    SIString.IsEqual(item.item_no, tend.item_no))
                                {
                                    //销售
                                    if (item.sell_way == "A")
                                    {
                                        //若此销售数量大于可替换数量
                                        if (item.sale_qnty > Sum_use_Qty)
                                        {
                                            // If a sale line has more units than the entitlement
                                            // can cover, only the coverable units are used, and
                                            // the break stops the scan for this entitlement.
                                            // Example: limit 5, real 2, line of 4 at 10.00 gives
                                            // real 5, use_qty +3 and 30.00 added to the exchange
                                            // amount.
                                            tend.real_qty = Sum_use_Qty + tend.real_qty.Value;//实换数量=实换数量+可销售数量
                                            tend.use_qty += Sum_use_Qty;
                                            Re_real_Qty += Sum_use_Qty * item.sale_price;//换品金额
                                            tend.Use_Money += Sum_use_Qty * item.sale_price;
                                            break;
                                        }
                                        //小于的情况
                                        else
                                        {
                                            // Otherwise the whole line is consumed and the
                                            // remaining allowance is recomputed for the next
                                            // matching line. Example: 2 units takes real from 2 to
                                            // 4, leaving 1.
                                            tend.real_qty = tend.real_qty + item.sale_qnty;
                                            tend.use_qty += item.sale_qnty;//可用数量=原可用数量+分摊数量
                                            Re_real_Qty += item.sale_qnty * item.sale_price;//换品金额 = 换品金额+分摊数量*销售价
                                            tend.Use_Money += item.sale_qnty * item.sale_price;
                                            Sum_use_Qty = tend.limit_qty.Value - tend.real_qty.Value;
                                        }
                                    }
                                    //退货
                                    else if (item.sell_way == "B")
                                    {
                                        // On a return line, real_qty drops by the returned units
                                        // but never below 0. The exchange amount still grows by
                                        // the returned units (or by what was exchanged) times the
                                        // price. Example: real 3 and a return of -1 gives real 2
                                        // and use_qty -1.
                                        if (tend.real_qty - Math.Abs(item.sale_qnty) > 0)
                                        {
                                            tend.use_qty += -Math.Abs(item.sale_qnty);
                                            Re_real_Qty += Math.Abs(item.sale_qnty) * item.sale_price;
                                            tend.Use_Money += Math.Abs(item.sale_qnty) * item.sale_price;
                                            tend.real_qty = tend.real_qty.Value - Math.Abs(item.sale_qnty);
                                        }
                                        else
                                        {
                                            tend.use_qty += -tend.real_qty.Value;
                                            Re_real_Qty += Math.Abs(tend.real_qty.Value) * item.sale_price;
                                            tend.Use_Money += Math.Abs(tend.real_qty.Value) * item.sale_price;
                                            tend.real_qty = 0;
                                        }
                                    }
                                    // Unless ISPosRecSaleMan is set, matched lines lose their
                                    // commission rates and get sale_man "9999".
                                    if (!GParam.ISPosRecSaleMan)
                                    {
                                        item.sale_rate = 0;
                                        item.clss_rate = 0;
                                        item.Brand_rate = 0;
                                        item.sale_duty_rate = 0;
                                        item.sale_man = "9999";
                                    }
                                }
                            }
                        }
                    }
                    // The entitlements are kept on the form. The payment amount becomes the total
                    // value of exchanged goods, and sellMode makes the card balance below skip
                    // deductions.
                    RetListTend = frmPay.RetListTend;
                    retAmt = Re_real_Qty;
                    sellMode = true;
                    #endregion
                }

                #endregion

                #region 处理付款方式信息
                if (frmPay.RetVipInfo != null)
                {
                    // Outside an exchange, the displayed card balance is the card's remaining
                    // amount minus this payment minus earlier payments on this bill with the same
                    // card. Example: 200.00 - 50.00 - 30.00 = 120.00.
                    savInfo.VipName = frmPay.RetVipInfo.vip_name; //记会员名
                    decimal real_amt = 0;

                    if (_listPayFlow != null)
                    {
                        foreach (t_rm_payflow item in _listPayFlow)
                        {
                            if (!string.IsNullOrEmpty(item.card_no) && item.card_no.Trim().Equals(frmPay.RetVipInfo.card_no))
                            {
                                real_amt += item.pay_amount;//卡会员之前拆分付款信息是否使用该会员卡付过款，如果是将实付过的金额计入卡余额
                            }
                        }
                    }
                    if (!sellMode)
                    {
                        savInfo.remain_amt = frmPay.RetVipInfo.remain_amt - retAmt - real_amt;
                    }
                    else
                    {
                        savInfo.remain_amt = frmPay.RetVipInfo.remain_amt;
                    }
                }

                #endregion
                #region 储值付款

                // The balance is saved so the finally block can put it back if PayAmt returns
                // false or throws. On success, PayAmt's result is left in place.
                decimal recHamount = _balancePayAmt;   //始日应收金额
                try
                {
                    //当联网付款，如果在本笔交易之前没有使用过任何付款方式付过款，而且使用储值付款把本笔交易全部付清，把储值替换出来货品累积起来的金额作为应收付款金额
                    if (GParam.RealPay && _listPayFlow.Count == 0 && Math.Abs(retAmt) == Math.Abs(_totalAmt))
                    {
                        // When this first payment matches the whole total in size, the balance is
                        // set to the total so PayAmt settles the full bill.
                        _balancePayAmt = _totalAmt;
                    }
                    else if (GParam.RealPay && _listPayFlow.Count == 0 && Math.Abs(retAmt) > Math.Abs(_balancePayAmt))
                    {
                        // On a first payment larger than the balance, the amount is capped to the
                        // balance, e.g. 100.00 against 95.00 becomes 95.00.
                        retAmt = _balancePayAmt;
                    }
                    //处理付款信息
                    if (PayAmt(savInfo, retAmt))
                    {
                        // Clearing the saved value tells the finally block not to restore it.
                        recHamount = 0;
                    }
                }
                finally
                {
                    //恢复始日金额
                    if (recHamount != 0)
                        _balancePayAmt = recHamount;
                }
                // Returns true once the dialog was confirmed, whatever PayAmt returned.
                return true;
                #endregion

            }

            #endregion

        }

        /// <summary> 扫码付款
        /// </summary>
        public bool PayWayForBarcode()
        {
            // Scan payments are refused in practice mode.
            if (GParam.IsStudyFlag)
            {
                ShowMessage("练习模式下该功能不能使用！");
                return false;
            }
            // Both mobile payment parameters must be set before any scan payment is allowed.
            if (GParam.UserPID == "" || GParam.MD5Key == "")
            {
                MsgBox.Show("支付宝相关参数未设置，请到总部系统—“系统管理”—“系统设置”—“移动支付”页面中设置!");
                return false;
            }
            #region 基础判断
            // The same state and connection checks as stored-value payment, each returning false
            // without side effects.
            if (_frmMain.PosState != Enums.PosOpState.结算)
            {
                ShowMessage("当前状态，此功能键无效!");
                return false;
            }
            if (!GConn.IsConnectServer)
            {
                ShowMessage("必须为联网状态才可使用本功能！");
                return false;
            }
            //取原单号 退)
            bool IsSaleWay = _frmMain.CurSaleWay == Enums.PosSaleWay.正常销售;

            string orderNo = string.Empty;
            // A return can refund by scan only if it is made against the original sheet, and that
            // sheet's pay ways must all be ZFB or CHG.
            if (!IsSaleWay)//退
            {
                if (!_frmMain.RetInfo.IsReturnBySheet)
                {
                    MsgBox.Show("非按单退货，不能退支付宝！");
                    return false;
                }
                DataRow[] dr = _frmMain.RetInfo.PayWayDt.Select(" pay_way<>'ZFB' AND pay_way<>'CHG'");
                if (dr != null && dr.Length > 0)
                {
                    MsgBox.Show("按单退货退支付宝,付款方式必须全部为支付宝付款方式！");
                    return false;
                }
                // The original order number is taken from the first payment row's card_no, or from
                // memo when that is blank or whitespace. Rows[0] requires the table to have at
                // least one row.
                orderNo = SIString.TryStr(_frmMain.RetInfo.PayWayDt.Rows[0]["card_no"]);
                if (string.IsNullOrEmpty(orderNo) || string.IsNullOrEmpty(orderNo.Trim()))
                {
                    orderNo = SIString.TryStr(_frmMain.RetInfo.PayWayDt.Rows[0]["memo"]);
                }
                if (string.IsNullOrEmpty(orderNo) || string.IsNullOrEmpty(orderNo.Trim()))
                {
                    MsgBox.Show("没有找到原单号！");
                    return false;
                }
            }
            else//正
            {
                #region 判断是否存在支付宝付款
                // On a normal sale, a bill may carry only one ZFB payment.
                if (_listPayFlow != null && _listPayFlow.Count > 0)
                {
                    if (_listPayFlow.Exists(a => a.pay_way == "ZFB"))
                    {
                        MsgBox.Show("本单已存在支付宝付款，不能再使用支付宝付款！");
                        return false;
                    }
                }
                #endregion
            }

            #endregion

            #region 获取付款方式信息

            //已付款的金额
            decimal dPayAmt = GetTotalPayedAmt();

            //获取付款方式信息
            t_bd_payment_info BarCode = _payBll.GetPayWayInfo("ZFB");
            // The ZFB pay way must exist and be enabled; otherwise the input box regains focus.
            if (BarCode == null || !BarCode.available)
            {
                txtPayInput.Focus();
                txtPayInput.SelectAll();
                if (BarCode == null)
                {
                    ShowMessage("ZFB付款方式数据残缺!");
                }
                else
                {
                    ShowMessage("付款方式[" + BarCode.pay_name + "]已经禁用,不允许付款!");
                }
                return false;
            }

            #endregion

            decimal decAmt = 0;

            // The amount is worked out as for stored value: the full total on a first RealPay
            // payment, otherwise the balance minus what is paid.
            if (GParam.RealPay && _listPayFlow.Count == 0)
            {
                decAmt = _totalAmt;
            }
            else
            {
                decAmt = _balancePayAmt - dPayAmt;
            }
            // A PosDealMaxAmt of 0 means no limit. Example: a 500.00 limit rejects a 600.00
            // amount.
            if (decAmt > GParam.PosDealMaxAmt && GParam.PosDealMaxAmt != 0)
            {
                ShowMessage(string.Format("超过结算最大金额：{0} !", GParam.PosDealMaxAmt.ToString("N2")));
                return false;
            }
            // This flow number tags the mobile payment log entries for this attempt, on both the
            // cancel and success paths.
            string flowNo = GFunc.GetFlowNo();//获取流水号
            // The start entry is flagged " 金额不等" when balance minus paid differs from the
            // remaining label.
            GLog.WriteZfbLog(string.Format("<==========支付开始，合计金额：{0} 应收金额：{1} 已付金额：{2} 支付宝应付金额：{3}{4}",
                lbBTotalAmt.Text,
                lbRemainAmt.Text,
                lbPaedAmt.Text,
                _balancePayAmt - dPayAmt, (_balancePayAmt - dPayAmt != SIString.TryDec(lbRemainAmt.Text) ? " 金额不等" : string.Empty)));
            //打开二维码扫描窗口
            FrmPayBarCode frmBarCode = new FrmPayBarCode(decAmt, orderNo);
            // The scan dialog gets the amount and the original order number, which is empty for a
            // sale.
            frmBarCode.ShowDialog();
            if (frmBarCode.IsCancel)//取消付款
            {
                // A cancel is logged with status "0", an empty memo and the requested amount.
                AddMobilePayLog(BarCode.pay_way, flowNo, "", "0", "取消付款！", decAmt);
                GLog.WriteZfbLog("支付未完成==========>");
                ShowMessage("取消付款！");
                return false;
            }
            // After a confirmed scan, the amount paid becomes what the dialog reports, and its
            // memo is kept on the pay way record for PayAmt.
            IsUseAliPay = true;
            decAmt = frmBarCode.ReturnMoney;
            BarCode.PayMemo = frmBarCode.ReturnMemo;
            GLog.WriteZfbLog(string.Format("支付成功，实收金额：{0} 单号：{1} 提交到付款方法金额：{2}{3}==========>", frmBarCode.ReturnMoney, frmBarCode.ReturnMemo, decAmt, frmBarCode.ReturnMoney == decAmt ? string.Empty : " 金额不等！"));

            //执行付款操作
            decimal recHamount = _balancePayAmt;   //始日应收金额
            // The balance is saved and restored as in stored-value payment; there is no cap step
            // here.
            try
            {
                //当联网付款，如果在本笔交易之前没有使用过任何付款方式付过款，而且使用该付款方式把本笔交易全部付清，把累积起来的金额作为应收付款金额
                if (GParam.RealPay && _listPayFlow.Count == 0 && Math.Abs(decAmt) == Math.Abs(_totalAmt))
                {
                    // A first payment equal in size to the whole total sets the balance to the
                    // total before paying.
                    _balancePayAmt = _totalAmt;
                }
                //处理付款信息
                if (PayAmt(BarCode, decAmt))
                {
                    // On success the saved value is cleared so the finally block keeps PayAmt's
                    // balance.
                    recHamount = 0;
                }
                // Success is logged with status "1" and a signed amount, positive for sales and
                // negative for returns, e.g. 30.00 on a return logs -30.00. It is written whenever
                // PayAmt returns without throwing.
                AddMobilePayLog(BarCode.pay_way, flowNo, frmBarCode.ReturnMemo, "1", "", Math.Abs(decAmt) * (IsSaleWay ? 1 : -1));

            }
            finally
            {
                //恢复始日金额
                if (recHamount != 0)
                    _balancePayAmt = recHamount;
            }
            // Returns true once the scan was confirmed, whatever PayAmt returned.
            return true;
        }
        #endregion
    }
}
