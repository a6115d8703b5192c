/*
 * Filters keystrokes in the payment amount box, routes the pay form's function keys to their
 * payment handlers, and runs the KeZhi member payment, refund and follow-up reporting calls. Each
 * key press is checked by building the text the key would produce and cancelling the key when that
 * text breaks the amount format. CallKeyFunc maps a lower-cased function id to a PayWayFor method,
 * and its escape path cancels any pending KeZhi payment before closing the form with _retType -1.
 * PayKeZhi builds an order from the main form's sale flows and calls the service in a retry loop;
 * it can replace _totalAmt and _balancePayAmt with a discounted figure and books the paid amount
 * through PayAmt. KeZhiOtherPay writes a result marker into the pay flow memos, and KeZhiOtherRet
 * later reads the text after that marker back out of the original sale's payment rows to refund
 * it.
 */
using System;
using FrmBase = EVMETOR.Win.FrmBase;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Base.Model;

namespace EVMETOR.FOOD.Client.Pos
{
    using t_bd_payment_info = EVMETOR.FOOD.Base.t_bd_payment_info;
    using t_rm_function = EVMETOR.FOOD.Base.t_rm_function;
    /// <summary>
    /// 销售付款界面（纸币界面）
    /// </summary>
    public partial class FrmPay : FrmBase
    {
        /// <summary>
        /// Lets through only digits, '.', '-' and backspace (char 8). For an accepted key it builds
        /// the text the box would hold afterwards, and any format rule below can cancel the key by
        /// setting e.Handled before the box changes.
        /// </summary>
        private void txtPayInput_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar.ToString() == "0" || e.KeyChar.ToString() == "1" || e.KeyChar.ToString() == "2" || e.KeyChar.ToString() == "3" || e.KeyChar.ToString() == "4"
             || e.KeyChar.ToString() == "5" || e.KeyChar.ToString() == "6" || e.KeyChar.ToString() == "7" || e.KeyChar.ToString() == "8" || e.KeyChar.ToString() == "9"
             || e.KeyChar.ToString() == "." || e.KeyChar.ToString() == "-" || e.KeyChar == 8)
            {
                string inputTxt = string.Empty;
                if (e.KeyChar == 8)
                {
                    // With the caret at the start, backspace removes only the selected span. For
                    // example "12.50" with start 0 and length 2 becomes ".50". With no selection
                    // the text stays the same.
                    if (txtPayInput.SelectionStart == 0)
                    {
                        inputTxt = txtPayInput.Text.Substring(txtPayInput.SelectionLength,
                            txtPayInput.Text.Length - txtPayInput.SelectionLength
                            );
                    }
                    else
                    {
                        // Otherwise one character before the caret is dropped when nothing is
                        // selected, or none when a selection exists, and the selected span is cut
                        // out. For example "12.50" with the caret at 3 and no selection becomes
                        // "1250".
                        inputTxt = txtPayInput.Text.Substring(0, txtPayInput.SelectionStart - (txtPayInput.SelectionLength > 0 ? 0 : 1)) +
                        txtPayInput.Text.Substring(txtPayInput.SelectionStart + txtPayInput.SelectionLength,
                        txtPayInput.Text.Length - txtPayInput.SelectionStart - txtPayInput.SelectionLength);
                    }
                }
                else
                {
                    // A typed key replaces the selection at the caret. For example "0.00" fully
                    // selected, as the reset key leaves it, becomes "5" when 5 is typed.
                    inputTxt = txtPayInput.Text.Substring(0, txtPayInput.SelectionStart) + e.KeyChar.ToString() +
                          txtPayInput.Text.Substring(txtPayInput.SelectionStart + txtPayInput.SelectionLength,
                             txtPayInput.Text.Length - txtPayInput.SelectionStart - txtPayInput.SelectionLength);
                }
                inputTxt = SIString.TryStr(inputTxt).Trim();
                // A leading zero must be followed by '.', so "05" is refused while "0.5" is
                // accepted.
                if (inputTxt.Length >= 2 && inputTxt.Substring(0, 1) == "0" && inputTxt.Substring(1, 1) != "."
                    )
                {
                    e.Handled = true; ;

                    return;
                }
                // Refuses text whose fourth character from the end is '.', which means three
                // decimal places. For example "12.345" (length 6, '.' at index 2) is refused.
                if (inputTxt.Length >= 5 && inputTxt.Substring(inputTxt.Length - 4, 1) == ".")
                {
                    e.Handled = true;
                    return;
                }

                // A text worth zero is kept only when every character is '0' or '.', as in "0." or
                // "0.0". Any other character in a zero-valued text cancels the key.
                if (SIString.TryDec(inputTxt) == 0)
                {
                    // bErr stays true only while every character checked is '0' or '.'. An empty
                    // text never enters the loop, so deleting the last character is still allowed.
                    bool bErr = true;
                    for (int i = 0; i < inputTxt.Length; i++)
                    {
                        if (inputTxt.Substring(i, 1) != "." && inputTxt.Substring(i, 1) != "0")
                        {
                            bErr = false;
                            break;
                        }
                    }
                    if (!bErr)
                    {
                        e.Handled = true;
                        return;
                    }
                }
            }
            else
            {
                // Every other key is swallowed, so letters and symbols never reach the box.
                e.Handled = true;
            }
        }


        /// <summary>
        /// Dispatches a function key record by its lower-cased func_id. Once the sale is over, any
        /// key closes the form with _retType 0, and a null record does nothing. Unless a case
        /// returns early, the pay list title panel is repainted after the switch.
        /// </summary>
        private void CallKeyFunc(t_rm_function keyfunc)
        {
            try
            {
                if (_isSaleOver)
                {
                    _retType = 0;
                    this.Close();
                    return;
                }
                if (keyfunc == null)
                {
                    return;
                }
                string key = keyfunc.func_id.ToLower();


                // Ids that start with GPAR2.cusPayHKprefix go to PayWayForOther with the prefix
                // text removed. Replace removes every occurrence of that text in the id, not only
                // the leading one.
                if (key.StartsWith(GPAR2.cusPayHKprefix))
                {
                    string selstring = key.Replace(GPAR2.cusPayHKprefix,"");
                    PayWayForOther(selstring);
                    return;
                }

                switch (key.ToLower())
                {
                    // Digit, '.' and backspace keys are replayed into the focused input box, so
                    // they pass through txtPayInput_KeyPress and its format rules like typed keys
                    // do.
                    case "0":
                    case "1":
                    case "2":
                    case "3":
                    case "4":
                    case "5":
                    case "6":
                    case "7":
                    case "8":
                    case "9":
                    case ".":
                    case "{backspace}"://退格
                        txtPayInput.Focus();
                        // SendKeys reads "{backspace}" as the backspace key code, and the other
                        // ids as literal characters.
                        SendKeys.Send(key.ToLower());
                        break;
                    case "reset"://清空
                        // Selecting the whole "0.00" text makes the next typed digit replace it
                        // completely.
                        txtPayInput.Text = "0.00";
                        txtPayInput.SelectAll();
                        break;
                    // The two zeros are sent one at a time, and each is checked by the key filter.
                    // With the caret after "1" they give "100". In an empty box the second zero
                    // would make "00", which the leading-zero rule refuses.
                    case "00":
                        txtPayInput.Focus();
                        SendKeys.Send("0");
                        SendKeys.Send("0");
                        break;
                    case "enter":
                        {
                            // Enter pays in cash only when GParam.IsPosPayEnterForRMB is set.
                            // Otherwise it only triggers the title refresh.
                            if (!GParam.IsPosPayEnterForRMB)
                            {
                                break;
                            }
                            PayWayForRMB();
                        }
                        break;
                    case "rmb":
                        {
                            PayWayForRMB();
                        }
                        break;
                    case "cdt":
                        {
                            PayWayForCRD();
                        }
                        break;
                    case "sav":
                        {
                            //检查数据库连接
                            GConn.CheckDbConnect();
                            PayWayForSAV();
                        }
                        break;
                    case "cek":
                        {
                            PayWayForCHQ();
                        }
                        break;
                    case "gwq":
                        {
                            PayWayForGWQ();
                        }
                        break;
                    case "jf":
                        {
                            PayWayForScore();
                        }
                        break;
                    case "wxz"://微信支付
                        {
                            PayWayForWX();
                        }
                        break;
                    case "gua":
                        {
                            //检查数据库连接
                            GConn.CheckDbConnect();
                            PayWayForGua();
                        }
                        break;
                    case "zfb":
                        {
                            GConn.CheckDbConnect();
                            // Only an Alipay_version of exactly "2.0" uses PayWayForBarcode2. Any
                            // other value uses PayWayForBarcode.
                            if (GParam.Alipay_version == "2.0")
                            {
                                PayWayForBarcode2();
                            }
                            else
                            {
                                PayWayForBarcode();
                            }
                        }
                        break;
                    case "order":
                        {
                            //检查数据库连接
                            GConn.CheckDbConnect();
                            PayWayForOrder();
                        }
                        break;
                    case "payother":
                        {
                            //检查数据库连接
                            GConn.CheckDbConnect();

                            // The plain other-payment key passes an empty selection, while
                            // prefixed hotkeys pass their id suffix.
                            PayWayForOther(string.Empty);

                        }
                        break;
                    case "alldis":
                        {
                            //检查数据库连接
                            GConn.CheckDbConnect();
                            PayWayForAllDis();
                        }
                        break;
                   
                    case "allprc":
                        {
                            //检查数据库连接
                            GConn.CheckDbConnect();
                            PayWayForAllPrc();
                        }
                        break;
                    case "allcan":
                        {
                            GConn.CheckDbConnect();
                            //检查付款流水中是否存在支付宝付款
                            foreach (t_rm_payflow f in _listPayFlow)
                            {
                                // Cancelling everything is refused while any pay flow has pay_way
                                // ZFB in any letter case.
                                if (f.pay_way.ToUpper() == "ZFB")
                                {
                                    MsgBox.Show("当前付款存在支付宝付款，请先付款完毕！");
                                    return;
                                }
                            }
                            PayWayForAllCan();
                        }
                        break;
                    case "payesc":
                        {
                            // Escape cancels the whole payment. It is refused while an SHP flow
                            // whose memo holds the online coupon text exists, while a ZFB flow
                            // exists, or while _isGZH is set and any flow exists.
                            bool isContinue = true;
                            //检查付款流水中是否存 线上优惠券
                            foreach (t_rm_payflow f2 in _listPayFlow)
                            {
                                if (f2.pay_way.ToUpper() == "SHP" && f2.memo.IndexOf("线上优惠券") != -1)
                                {
                                    MsgBox.Show("当前付款存在线上优惠券付款，请先付款完毕！");
                                    return;
                                }
                                else if (f2.pay_way.ToUpper() == "ZFB")
                                {
                                    MsgBox.Show("当前付款存在支付宝付款，请先付款完毕！");
                                    return;
                                }
                            }
                            if (_isGZH && _listPayFlow.Count > 0)
                            {
                                MsgBox.Show("当前挂账回款不允许部分付款，请先付款完毕！");
                                return;
                            }

                            // Both yes/no prompts are shown when both conditions hold, even after
                            // a No on the first. A No on either one keeps the form open.
                            if (_frmMain.OrderInfo.isOrderStatus)
                            {
                                if (MsgBox.ShowYesNo("存在订金付款,退出将取消订金付款,确认是否退出？") == DialogResult.No)
                                {
                                    isContinue = false;
                                }
                            }
                            if (_listPayFlow.Count > 0)
                            {
                                if (MsgBox.ShowYesNo("在未付款完毕时退出，将取消付款，确认是否退出？") == DialogResult.No)
                                {
                                    isContinue = false;
                                }
                            }
                            if (isContinue
                                )
                            {
                                // Confirming the exit clears the deposit order info on the
                                // main form, only once every prompt has been confirmed.
                                if (_frmMain.OrderInfo.isOrderStatus)
                                {
                                    _frmMain.SetOrderInfo(new t_rm_order_info());
                                }
                                // The log entry is written before any cancel request, so it
                                // appears even when a cancel later fails.
                                GLog.WriteKZLog(false, "CallKeyFunc ESC 退出调用撤销");
                                // KeZhiPayResult holds the result of the dialog-based flow in
                                // PayKeZhi. That payment is cancelled through KeZhi_AllCancel.
                                if (KeZhiPayResult != null)
                                {
                                    KeZhi_AllCancel();
                                }
                                // _paymentRet holds the result of the newer StartPay flow. It is
                                // cancelled by a Completion with operFlg "0" and an empty paySeq.
                                // The Completion carries the KeZhi sequence, the paid money, the
                                // current _balancePayAmt and the same _kzTimeStr that the order
                                // used.
                                if (_paymentRet != null)
                                {                                  
                                    KzMemberPay.Model.Completion com = new KzMemberPay.Model.Completion();
                                    com.shopId = AppInfo.BranchNo;
                                    com.terminalNo = GSale.PosId;
                                    com.memberId = _paymentRet.MemberId;
                                    com.paySeq = "";
                                    com.kzPaySeq = _paymentRet.KzPaySeq;
                                    com.orderPrice = Convert.ToDouble(_balancePayAmt);
                                    com.kzPrice = Convert.ToDouble(_paymentRet.PaidMoney);
                                    com.operFlg = "0";
                                    com.operId = GSale.Operator.oper_id;
                                    com.time = _kzTimeStr;

                                    KzMemberPay.Command.PaymentMethod kzp = new KzMemberPay.Command.PaymentMethod();
                                    bool repet = true;
                                    // Retries until the service returns retCode "0" or the cashier
                                    // answers No. A null result or an empty code counts as a
                                    // failure. If the cashier gives up, the form still closes
                                    // below with _retType -1.
                                    while (repet)
                                    {
                                        KzMemberPay.Model.Result com_kzResult = kzp.SettleOrCancel(com);
                                        if (com_kzResult == null || String.IsNullOrEmpty(com_kzResult.retCode)
                                        || com_kzResult.retCode.ToString().Trim() != "0")
                                        {
                                            if (EVMETOR.Renbenor.Common.MsgBox.ShowYesNo("客至撤销支付失败！原因：" + (com_kzResult == null ? "" : com_kzResult.msg) + "\r\n是否重试？") == System.Windows.Forms.DialogResult.No)
                                            {
                                                repet = false;
                                            }
                                        }
                                        else
                                        {
                                            repet = false;
                                        }
                                    }

                                }
                                ShowMessage("取消付款！");
                                _retType = -1;
                                this.Close();
                                return;
                            }
                        }
                        break;
                }
                plPayListTilte.Refresh();
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }


        /// <summary>
        /// Exposes the result kept by the newer StartPay flow of PayKeZhi.
        /// </summary>
        public KzMemberPay.Model.PaymentRet KzPaymentRet
        {
            get { return _paymentRet; }
        }

        /// <summary>
        /// 客至的支付结果
        /// </summary>
        public Base.Model.PayKeZhiResult KeZhiPayResult { get;private set; }
        

        /// <summary>
        /// 客至支付
        /// </summary>
        /// <returns></returns>
        private bool PayKeZhi(string payway,decimal totalPayedAmt)
        {
            // Checks the payway record first: a missing record or one that is not available
            // refocuses the input box and returns false. It then refuses a second payment of the
            // same payway in this sale and sends returns to PayKezhiForRet. Otherwise it picks the
            // newer service flow or the dialog flow according to GParam.EnableNewPayKeZhi.
            t_bd_payment_info payInfo = _payBll.GetPayWayInfo(payway);
            if (payInfo == null || !payInfo.available)
            {
                txtPayInput.Focus();
                txtPayInput.SelectAll();
                if (payInfo == null)
                {
                    ShowMessage(payway + "付款方式数据残缺!");
                }
                else
                {
                    ShowMessage("付款方式[" + payInfo.pay_name + "]已经禁用,不允许付款!");
                }
                return false;
            }

            foreach (t_rm_payflow t in _listPayFlow)// 如果当前交易已经使用的付款中 存在客至付款 不允许使用其它客至付款
            {
                // The match ignores letter case, so "KZ" and "kz" count as the same payway.
                if (t.pay_way.Equals(payway, StringComparison.CurrentCultureIgnoreCase))
                {
                    ShowMessage("该笔交易中已经使用过客至支付,不能继续使用.请选择其它支付方式!");
                    return false;
                }
            }
            
            if (_frmMain.CurSaleWay == Enums.PosSaleWay.Return) //如果是退换货，走另外逻辑
            {
                // The return path ignores both arguments. It uses its own fixed "KZ" payway and
                // its own already-paid total.
                return PayKezhiForRet();
            }

            if (GParam.EnableNewPayKeZhi)
            {
                //新的客至支付
                _kzTimeStr = System.DateTime.Now.ToString("yyyyMMddHHmmss");
                List<KzMemberPay.Model.Good> lstGoods = new List<KzMemberPay.Model.Good>();
                double allPrice = 0, discountPrice = 0, vipPrice = 0;
                foreach (t_rm_saleflow flow in _frmMain.ListSaleFlow)
                {
                    // In a plain sale, a line with negative sale_money means an exchange and stops
                    // the KeZhi payment. Otherwise quantities and money are sent as absolute
                    // values rounded to 4 places.
                    if (flow.sale_money < 0 && _frmMain.CurSaleWay == Enums.PosSaleWay.Sale)
                    {
                        MsgBox.Show("换货不能使用客至支付!");
                        return false;
                    }
                    // vipPrice falls back to sale_price when vip_price is zero or less. For
                    // example vip_price 0, sale_price 12.5 and quantity 2 give 25. discountFlag is
                    // 0 whenever sale_price differs from source_price, and otherwise it is the
                    // value SIString.TryInt returns for en_dis.
                    KzMemberPay.Model.Good g = new KzMemberPay.Model.Good()
                    {
                        goodsId = flow.item_no,
                        goodsName = flow.item_name,
                        grandId = flow.item_brand,
                        classsId = flow.item_clsno,
                        num = Math.Abs(Convert.ToDouble(flow.sale_qnty)),
                        discountPrice = Math.Abs(Convert.ToDouble(Math.Round(flow.sale_money, 4))),
                        allPrice = Math.Abs(Convert.ToDouble(Math.Round(flow.source_money, 4))),
                        vipPrice = Math.Abs(Convert.ToDouble(Math.Round((flow.vip_price <= 0 ? flow.sale_price : flow.vip_price) * flow.sale_qnty, 4))),
                        discountFlag = flow.source_price != flow.sale_price ? 0 : SIString.TryInt(flow.en_dis)
                    };
                    // The totals add up in double and are rounded to 2 places only when they are
                    // placed on the order.
                    allPrice += g.allPrice;
                    discountPrice += g.discountPrice;
                    vipPrice += g.vipPrice;
                    lstGoods.Add(g);
                }
                
               
                KzMemberPay.Model.Order order = new KzMemberPay.Model.Order();
                order.goodsList = lstGoods;
                order.operId = GSale.Operator.oper_id;
                order.orderPrice = Math.Round(allPrice,2);
                order.shopId = AppInfo.BranchNo;
                // The fee asked for is the remaining balance minus what is already paid. For
                // example a balance of 100 with 30 paid asks for 70.00.
                order.payFee = Math.Round(Convert.ToDouble(_balancePayAmt - totalPayedAmt),2); //将要进行客至支付的金额
                order.time = _kzTimeStr;
                order.terminalNo = GSale.PosId;
                order.discountPrice = Math.Round(discountPrice,2);
                order.vipPrice = Math.Round(vipPrice,2);
                if (_frmMain.KZRetInfo != null)
                {
                    order.memberInfo = _frmMain.KZRetInfo;
                }
                
                KzMemberPay.Command.PaymentMethod kzp = new KzMemberPay.Command.PaymentMethod();
                KzMemberPay.Model.PaymentRet kzResult = null;
                bool repet = true;
                // A null result or an empty KzPaySeq ends as a cancel with no retry. A RetCode
                // other than "0" offers a retry, and "0" leaves the loop with kzResult set.
                while (repet)
                {
                    kzResult = kzp.StartPay(order);
                    if (kzResult == null || string.IsNullOrEmpty(kzResult.KzPaySeq))
                    {
                        ShowMessage("取消付款！");
                        return false;
                    }
                    if (kzResult.RetCode != "0")
                    {
                        if (EVMETOR.Renbenor.Common.MsgBox.ShowYesNo("客至支付失败！原因：" + kzResult.Msg + "\r\n是否重试？") == DialogResult.No)
                        {
                            ShowMessage("客至支付失败！");
                            return false;
                        }
                    }
                    else
                    {
                        repet = false;
                    }
                   
                }
                if (_frmMain.KZRetInfo!=null)
                {
                    //更新销售流水中的备注字段
                    foreach (t_rm_saleflow flow in _frmMain.ListSaleFlow)
                    {
                        // Every sale line's memo is overwritten with the member's mobile number.
                        flow.memo = _frmMain.KZRetInfo.mobileNo;
                    }
                }


                //客至修改优惠方式后 重置合计 并更新界面显示
                decimal djAmount = SIString.TryDec(kzResult.DisCountMoney); //抵金
                // When the service returns a positive credit amount, the sale total is recomputed
                // as the rounded allPrice minus that amount.
                if (djAmount > 0)
                {
                    //计算成交金额
                    decimal dddamount = 0;
                    // The rounded double is turned into a decimal through its string form. If that
                    // parse fails, the payment just taken is cancelled with the same
                    // SettleOrCancel retry the escape path uses, and false is returned.
                    if (!decimal.TryParse(Math.Round(allPrice,2).ToString(),out dddamount))
                    {
                        ShowMessage("客至支付失败！");
                        MsgBox.Show("计算优惠金额失败，即将撤销支付！");

                        KzMemberPay.Model.Completion com = new KzMemberPay.Model.Completion();
                        com.shopId = AppInfo.BranchNo;
                        com.terminalNo = GSale.PosId;
                        com.memberId = kzResult.MemberId;
                        com.paySeq = "";
                        com.kzPaySeq = kzResult.KzPaySeq;
                        com.orderPrice = Convert.ToDouble(_balancePayAmt);
                        com.kzPrice = Convert.ToDouble(kzResult.PaidMoney);
                        com.operFlg = "0";
                        com.operId = GSale.Operator.oper_id;
                        com.time = _kzTimeStr;
                        repet = true;
                        while (repet)
                        {
                            KzMemberPay.Model.Result com_kzResult = kzp.SettleOrCancel(com);
                            if (com_kzResult == null || String.IsNullOrEmpty(com_kzResult.retCode)
                            || com_kzResult.retCode.ToString().Trim() != "0")
                            {
                                if (EVMETOR.Renbenor.Common.MsgBox.ShowYesNo("客至撤销支付失败！原因：" + (com_kzResult == null ? "" : com_kzResult.msg) + "\r\n是否重试？") == System.Windows.Forms.DialogResult.No)
                                {
                                    repet = false;
                                }
                            }
                            else
                            {
                                repet = false;
                            }
                        }
                        return false;
                    }
                    
                    // For example allPrice 120.00 and a credit of 20 give 100, which becomes both
                    // _totalAmt and _balancePayAmt. The screen is redrawn here only when PaidMoney
                    // is zero, because otherwise PayAmt below is the next step.
                    decimal offerAmt = dddamount - djAmount;
                    if (SIString.TryDec(kzResult.PaidMoney,0) == 0)
                    {
                        _totalAmt = offerAmt;
                        _balancePayAmt = _totalAmt;
                        RefreshPayScreen();
                    }
                    else
                    {
                        _totalAmt = offerAmt;
                        _balancePayAmt = _totalAmt;
                    }
                   
                }
                // Kept so that escape can cancel this payment later through SettleOrCancel.
                _paymentRet = kzResult;
                decimal kzpPayAmt = SIString.TryDec(kzResult.PaidMoney);
                // The amount is booked when something was paid, or when the credit brought the
                // balance to zero. For example allPrice 100 with a credit of 100 leaves a balance
                // of 0, and PayAmt is called with 0 so the sale can finish.
                if (Math.Abs(kzpPayAmt) > 0 || _balancePayAmt==0) //如果支付金额为零 图习惯 不让其退出
                {
                    //如果抵金
                    if (_totalAmt  < kzpPayAmt && kzpPayAmt+djAmount==Convert.ToDecimal(allPrice)) //抵金 且其他支付=客至实支付
                    {
                        payInfo.pay_memo = "跳过找零";
                    }
                   
                    PayAmt(payInfo, kzpPayAmt);
                }
                return true;

            }



            // The dialog flow sends signed line quantities and money with no Abs. The member id
            // and payKey come from MemberKeZhi, or are empty strings when it is null. tPrice is
            // the whole balance, while payFee is the balance minus what is already paid.
            List<Goods> goodslist = new List<Goods>();
            //销售流水转换成 客至内存结构
            foreach (t_rm_saleflow flow in _frmMain.ListSaleFlow)
            {
                goodslist.Add(new Goods() { goodsId = flow.item_no, goodsName = flow.item_name, brandId = flow.item_brand, classsId = flow.item_clsno, num = Convert.ToDouble(flow.sale_qnty), gPrice = Convert.ToDouble(flow.sale_money) });
            }

           
            PayKeZhiParam payParam = new PayKeZhiParam()
            {
                memberId = _frmMain.MemberKeZhi == null ? "" : _frmMain.MemberKeZhi.memberId,
                shopId = AppInfo.BranchNo,
                terminalNo = GSale.PosId,
                payKey = _frmMain.MemberKeZhi == null ? "" : _frmMain.MemberKeZhi.payKey,
                tPrice = Convert.ToDouble(_balancePayAmt),
                payFee = Convert.ToDouble(_balancePayAmt - totalPayedAmt),
                goodsList = goodslist,
                merchantId = GParam.KeZhiMerchantId,
                keyt = GParam.KeZhiKeyt
            };
            FrmPayKeZhi frmkz = new FrmPayKeZhi(payParam);
            frmkz.ShowDialog();
            // Cancel is checked before the result, and both a cancel and a missing result return
            // false without booking anything.
            if (frmkz.IsCancel)
            {
                ShowMessage("取消付款！");
                return false;
            }
            else if (frmkz.KeZhiPaymentResult == null)
            {
                ShowMessage("客至支付失败！");
                return false;
            }
            // The amount booked is the sum of every payDetails fee. For example fees of 30 and 20
            // book 50.
            KeZhiPayResult = frmkz.KeZhiPaymentResult; //传输客至支付结果
            decimal payAmt = 0;
            foreach (var pp in KeZhiPayResult.payDetails)
            {
                payAmt += Convert.ToDecimal(pp.fee);
            }
            PayAmt(payInfo, payAmt);
            return true;
        }

        /// <summary>
        /// 客至支付 退货时的逻辑
        /// </summary>
        /// <returns></returns>
        private bool PayKezhiForRet()
        {
            //检查数据库连接
            if (!GConn.CheckDbConnect2())
            {
                ShowMessage("断网状态下，不能使用客至支付!");
                return false;
            }
            // A KeZhi refund needs a database connection, a return made against the original
            // receipt, and no other payment yet. It also needs the "KZ" payway to be available and
            // unused in this return, and a "kz" row among the original sale's payment rows.
            if (!_frmMain.RetInfo.IsReturnBySheet)
            {
                MsgBox.Show("非按单退货，不能退客至！");
                return false;
            }
            string payway = "KZ";
            // Any nonzero already-paid total blocks the refund, so KZ has to be the first payment
            // of the return.
            decimal totalPayedAmt = GetTotalPayedAmt();    //已付款金额
            if (totalPayedAmt!=0)
            {
                ShowMessage("该笔交易中已经使用了其它支付方式,不能再使用客至支付!");
                return false;
            }
            t_bd_payment_info payInfo = _payBll.GetPayWayInfo(payway);
            if (payInfo == null || !payInfo.available)
            {
                txtPayInput.Focus();
                txtPayInput.SelectAll();
                if (payInfo == null)
                {
                    ShowMessage(payway + "付款方式数据残缺!");
                }
                else
                {
                    ShowMessage("付款方式[" + payInfo.pay_name + "]已经禁用,不允许付款!");
                }
                return false;
            }

            foreach (t_rm_payflow t in _listPayFlow)
            {
                if(t.pay_way.Equals(payway, StringComparison.CurrentCultureIgnoreCase))
                {
                    ShowMessage("该笔交易中已经使用过客至支付,不能继续使用.请选择其它支付方式!");
                    return false;
                }
            }

            bool bOrgKZPay= false;
            if (_frmMain.RetInfo != null && _frmMain.RetInfo.PayWayDt != null && _frmMain.RetInfo.PayWayDt.Rows.Count > 0)
            {
                foreach (DataRow row in _frmMain.RetInfo.PayWayDt.Rows)
                {
                    // Every row is scanned. DBNull values are skipped, and the pay_way text is
                    // trimmed and compared without regard to letter case.
                    if (!row["pay_way"].Equals(System.DBNull.Value) && row["pay_way"].ToString().Trim().Equals("kz", StringComparison.CurrentCultureIgnoreCase))
                    {
                        bOrgKZPay = true;
                    }
                }
            }
            if (!bOrgKZPay)
            {
                ShowMessage("原单无客至付款记录,不允许使用客至退款!");
                return false; //无客至付款记录 不允许使用
            }

            decimal kzAmt = 0;
            // The amount comes from the input box. Zero is refused unless the remaining-amount
            // label also reads as zero. For example an input of 0.00 with a remaining of -35.00
            // prompts again, while 0 with 0 goes through with a zero amount.
            kzAmt = SIString.TryDec(txtPayInput.Text);
            if (kzAmt == 0 && kzAmt != SIString.TryDec(lbRemainAmt.Text))
            {
                txtPayInput.Focus();
                txtPayInput.SelectAll();
                ShowMessage("请输入付款金额!");
                return false;
            }
            
            // The flag is raised only around this PayAmt call, so that call can tell it is booking
            // a KeZhi refund.
            _keZhiPayRet = true;
            PayAmt(payInfo, kzAmt);
            _keZhiPayRet = false;

            return true;
        }

        #region 其它平台 的会员逻辑
        /// <summary>
        /// KeZhiOtherPay 付款之前的调用
        /// 客至的其它SAAS平台代码
        /// </summary>
        /// <returns></returns>
        public bool KeZhiOtherPay()
        {
            //检查是否是 客至商 是否要传销售
            if (_frmMain.KZRetInfo != null && _frmMain.CurSaleWay == Enums.PosSaleWay.Sale)
            {
                // Runs only for a sale that has a KeZhi member on the main form. In every other
                // case it returns true without any service call.
                bool bKzPayway = false;// 客至支付
                // 查看付款中是否有 KZ pay way
                foreach (t_rm_payflow p in _listPayFlow)
                {
                    if (p.pay_way.Equals("kz", StringComparison.CurrentCultureIgnoreCase))
                    {
                        bKzPayway = true;
                        break;
                    }
                }

                if (bKzPayway) //如果有客至支付，则后台已刷新会员积分
                    return true;

                // The goods are built the same way as in PayKeZhi's newer flow, but without the
                // exchange check. payFee is the rounded sum of line sale money, not a remaining
                // balance, and ssisOrderNum is the flow number from GFunc.GetFlowNo.
                _kzTimeStr = System.DateTime.Now.ToString("yyyyMMddHHmmss");
                List<KzMemberPay.Model.Good> lstGoods = new List<KzMemberPay.Model.Good>();
                double allPrice = 0,discountPrice = 0, vipPrice = 0;
                foreach (t_rm_saleflow flow in _frmMain.ListSaleFlow)
                {
                    KzMemberPay.Model.Good g = new KzMemberPay.Model.Good()
                    {
                        goodsId = flow.item_no,
                        goodsName = flow.item_name,
                        grandId = flow.item_brand,
                        classsId = flow.item_clsno,
                        num = Math.Abs(Convert.ToDouble(flow.sale_qnty)),
                        discountPrice = Math.Abs(Convert.ToDouble(Math.Round(flow.sale_money, 4))),
                        allPrice = Math.Abs(Convert.ToDouble(Math.Round(flow.source_money, 4))),
                        vipPrice = Math.Abs(Convert.ToDouble(Math.Round((flow.vip_price <= 0 ? flow.sale_price : flow.vip_price) * flow.sale_qnty, 4))),
                        discountFlag = flow.source_price != flow.sale_price ? 0 : SIString.TryInt(flow.en_dis)
                    };
                    allPrice += g.allPrice;
                    discountPrice += g.discountPrice;
                    vipPrice += g.vipPrice;
                    lstGoods.Add(g);
                }

                //记销售凭证
                KzMemberPay.Model.OtherOrder order = new KzMemberPay.Model.OtherOrder();
                order.goodsList = lstGoods;
                order.operId = GSale.Operator.oper_id;
                order.orderPrice = Math.Round(allPrice, 2);
                order.shopId = AppInfo.BranchNo;
                order.payFee = Math.Round(discountPrice, 2);
                order.time = _kzTimeStr;
                order.terminalNo = GSale.PosId;
                order.discountPrice = Math.Round(discountPrice, 2);
                order.vipPrice = Math.Round(vipPrice, 2);
                order.memberInfo = _frmMain.KZRetInfo;
                order.ssisOrderNum = GFunc.GetFlowNo();

                KzMemberPay.Command.PaymentMethod kzp = new KzMemberPay.Command.PaymentMethod();
                KzMemberPay.Model.Result kzResult = null;
                bool repet = true;
                while (repet)
                {
                    // Retries until retCode "0". If the cashier answers No, the form closes with
                    // _retType -1 and false is returned, so the caller must not go on with the
                    // sale.
                    kzResult = kzp.OtherComplete(order);
                    if (kzResult == null || String.IsNullOrEmpty(kzResult.retCode)
                    || kzResult.retCode.ToString().Trim() != "0")
                    {
                        if (EVMETOR.Renbenor.Common.MsgBox.ShowYesNo("客至会员销售流水提交失败！原因：" + (kzResult == null ? "" : kzResult.msg) + "\r\n是否重试？") == System.Windows.Forms.DialogResult.No)
                        {
                            ShowMessage("客至会员销售流水提交失败！");
                            _retType = -1;
                            this.Close();
                            return false;
                        }
                    }
                    else
                    {
                        repet = false;
                    }
                }

                //更新销售流水中的备注字段
                foreach (t_rm_saleflow flow in _frmMain.ListSaleFlow)
                {
                    // After a successful report, every sale line memo gets the member's mobile
                    // number.
                    flow.memo = order.memberInfo.mobileNo;
                }
                foreach (t_rm_payflow flow in _listPayFlow)
                {
                    // Each pay flow memo becomes the mobile number, then kzOtherRetMark, then the
                    // service's result text. KeZhiOtherRet later reads back everything after the
                    // marker as the KeZhi sequence to refund.
                    flow.memo = order.memberInfo.mobileNo + kzOtherRetMark + kzResult.result;//如果该流水退货 需要使用
                }
            }
            return true;
        }


        /// <summary>
        /// 客至的其它SAAS退货逻辑
        /// </summary>
        /// <returns></returns>
        public bool KeZhiOtherRet()
        {
            // Runs only for returns. It returns true with no service call when there is no return
            // info, the return is not made against a receipt, no marker is found, or the source
            // flow number is empty.
            if (_frmMain.CurSaleWay == Enums.PosSaleWay.Return)
            {

                #region  检查是否是客至退货逻辑
                if (_frmMain.RetInfo == null)
                {
                    return true;
                }
                if (!_frmMain.RetInfo.IsReturnBySheet) //非凭单退货 不退款
                {

                    return true;
                }
               
                GLog.WriteKZLog(false, "客至退货条件判断");
                //检查原交易是否是 客至会员交易    
                string kzReturnSeq = "";
                if (_frmMain.RetInfo != null && _frmMain.RetInfo.PayWayDt != null && _frmMain.RetInfo.PayWayDt.Rows.Count > 0)
                {
                    foreach (DataRow row in _frmMain.RetInfo.PayWayDt.Rows)
                    {
                        // The first payment row whose memo contains the marker wins. The sequence
                        // is the text after the first occurrence of the marker in that memo.
                        if (!row["memo"].Equals(System.DBNull.Value) && row["memo"].ToString().IndexOf(kzOtherRetMark) > -1)
                        {
                            string memo = row["memo"].ToString();
                            kzReturnSeq = memo.Substring(memo.IndexOf(kzOtherRetMark) + kzOtherRetMark.Length);
                            break;
                        }
                    }
                }

                if (kzReturnSeq == "")//没发现客至退货编号 不允许使用
                {
                    return true; //无客至付款记录 不允许使用
                }
                #endregion
                string retFlowNoDoFlowNo = string.Empty;
                //退货单号通过卖场退货
                retFlowNoDoFlowNo = _frmMain.RetInfo.ReturnSrcFlowNo;

                // The original sale is found through ReturnSrcFlowNo. An empty value skips the
                // refund and returns true.
                if (!string.IsNullOrEmpty(retFlowNoDoFlowNo))
                {
                    decimal repealFee = 0; //退款金额
                    SaleBillBll bll = new SaleBillBll();
                    DataTable dt = bll.GetSaleFlowGather(GSale.StoreNo, retFlowNoDoFlowNo);
                    List<KzMemberPay.Model.ReturnGoodInfo> lstReturnGoods = new List<KzMemberPay.Model.ReturnGoodInfo>();
                    foreach (t_rm_saleflow flow in _frmMain.ListSaleFlow)
                    {
                        // Each returned line uses up original rows that have the same trimmed
                        // item_no and a positive remaining quantity, in row order. For example a
                        // return of 5 against rows of 3 and 4 takes 3 and then 2.
                        decimal itemNum = Math.Abs(flow.sale_qnty);
                        foreach (DataRow dr in dt.Rows)
                        {
                            decimal orgSaleNum = SIString.TryDec(dr["sale_qnty"].ToString().Trim());
                            if (dr["item_no"].ToString().Trim() == flow.item_no.Trim() && orgSaleNum > 0)
                            {
                                decimal num = orgSaleNum > itemNum ? itemNum : orgSaleNum;
                                lstReturnGoods.Add(new KzMemberPay.Model.ReturnGoodInfo
                                {
                                    goodsId = flow.item_no,
                                    goodsName = flow.item_name,
                                    num = Convert.ToDouble(num),
                                    gPrice = Convert.ToDouble(num * Math.Abs(Math.Round(flow.sale_price, 4)))
                                });
                                // The refund is the matched quantity times the absolute sale price
                                // rounded to 4 places. The goods entry sends the same matched
                                // quantity and its money.
                                repealFee += num * Math.Abs(Math.Round(flow.sale_price, 4));
                                // The quantity used is subtracted in the DataTable itself, so a
                                // later return line of the same item cannot claim it again. In the
                                // example above the rows are left at 0 and 2.
                                dr["sale_qnty"] = orgSaleNum - num;
                                itemNum -= num;
                            }
                            // Stops scanning rows once the line's whole quantity is matched.
                            if (itemNum <= 0)
                            {
                                break;
                            }
                        }
                    }

                    // When no original row matched, nothing is sent and true is returned.
                    if (lstReturnGoods.Count == 0)
                    {
                        return true;
                    }

                    // The refund request carries no member id. It names the original flow number
                    // as paySeq, the parsed KeZhi sequence and the cashier number.
                    KzMemberPay.Model.GoodsReturn gr = new KzMemberPay.Model.GoodsReturn();
                    gr.shopId = AppInfo.BranchNo;
                    gr.terminalNo = GSale.PosId;
                    gr.memberId = "";
                    gr.paySeq = retFlowNoDoFlowNo;
                    gr.kzPaySeq = kzReturnSeq;
                    gr.repealFee = Convert.ToDouble(repealFee);
                    gr.goodsList = lstReturnGoods;
                    gr.fOperId = GSale.CashierNo;
                    
                    KzMemberPay.Command.PaymentMethod kzp = new KzMemberPay.Command.PaymentMethod();
                    bool repet = true;
                    // Retries until retCode "0". If the cashier answers No, the form closes with
                    // _retType -1 and false is returned.
                    while (repet)
                    {
                        KzMemberPay.Model.Result kzResult = kzp.ReturnedPurchase(gr);
                        if (kzResult == null || String.IsNullOrEmpty(kzResult.retCode)
                        || kzResult.retCode.ToString().Trim() != "0")
                        {
                            if (EVMETOR.Renbenor.Common.MsgBox.ShowYesNo("客至退货失败！原因：" + (kzResult == null ? "" : kzResult.msg) + "\r\n是否重试？") == System.Windows.Forms.DialogResult.No)
                            {
                                ShowMessage("客至退货失败！");
                                _retType = -1;
                                this.Close();
                                return false;
                            }
                        }
                        else
                        {
                            repet = false;
                        }
                    }
                }
                

            }
            // true means the caller may go on, including every case where no KeZhi refund applied.
            return true;
        }
        #endregion

    }
}
