/*
 * Handles keyboard and on-screen button input on the payment form, validates what is typed into
 * the amount box, and computes the totals, balance and change shown while paying. FrmPay_KeyDown
 * either collects digits once the sale is over or maps a key to a configured function record for
 * CallKeyFunc, while picPayNum_Click dispatches on the clicked PictureBox's Tag; both route the
 * same command strings to the PayWayFor methods, and digit commands reach txtPayInput through
 * SendKeys so txtPayInput_KeyPress checks them like typed keys. The methods share the fields
 * _isSaleOver, _retType (0 after a finished sale, -1 after cancelling), _listPayFlow, _totalAmt
 * and _balancePayAmt. GetTotalAmt fills _totalAmt, CalcBalancePayAmt rounds it into
 * _balancePayAmt, and RefreshPayScreen reads both, so they must run in that order for fresh
 * figures. When a command finishes the sale, doWork starts on a background thread, which
 * FrmPay_FormClosed aborts after deleting the pay temp data.
 */
using SISKeyCode = EVMETOR.UnionPay.VELTEVIKString;
using System;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.POS.FrmBase;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using System.Threading;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Client.POS.Bll.Base;
using EVMETOR.Renbenor.Model.Pos.Model;

namespace EVMETOR.Renbenor.Client.POS
{
    public partial class FrmPay : FrmPos
    {

        /// <summary>
        /// Form-level key handler with two modes chosen by _isSaleOver: after the sale, digits
        /// build up ScanText and any other key closes the form; before it, named keys act directly
        /// and other keys are looked up in GParam.FunKeys2.
        /// </summary>
        private void FrmPay_KeyDown(object sender, KeyEventArgs e)
        {
            if (_isSaleOver)//关闭窗口
            {
                // The result code is set to 0 before either branch, so a digit key also leaves the
                // finished-sale result in place if the form closes later.
                _retType = 0;
                // The key is turned into text by SISKeyCode.ParseKeyCode from the Shift state and
                // key code, and only the ten single-digit strings count as scan input.
                string strKey = SISKeyCode.ParseKeyCode(e.Shift, e.KeyCode);
                if (strKey == "0" || strKey == "1" || strKey == "2" || strKey == "3" || strKey == "4" ||
                               strKey == "5" || strKey == "6" || strKey == "7" || strKey == "8" || strKey == "9")
                {
                    ScanText += strKey;
                    // _tmScanRun is set here but never cleared in this method, so only the first
                    // digit starts _tmScan and later digits only lengthen ScanText.
                    if (_tmScanRun == false)
                    {
                        _tmScanRun = true;
                        _tmScan.Start();
                    }
                }
                else
                {
                    Close();
                }
                // Returning here means the thread start at the end of this method can only run
                // when _isSaleOver was false on entry and became true during this call.
                return;
            }
            else
            {
                // Alt+F4 is marked handled, but because KeyData includes the Alt modifier it
                // matches no named case and still goes to the default branch.
                if (e.KeyCode == Keys.F4 && e.Alt)
                {
                    e.Handled = true;
                }
                // Matching on KeyData includes modifiers, so Shift+Enter or Ctrl+Tab, for example,
                // skip the named cases and are treated as function-key text.
                switch (e.KeyData)
                {
                    case Keys.Tab://点击Tab键
                        {
                            txtPayInput.Focus();
                            break;
                        }
                    case Keys.Enter://Enter 默认输入金额付款
                        {
                            // Enter pays only when GParam.IsRmb_SK is set; the call passes
                            // btnNumEnter as sender, so the command run is whatever that button's
                            // Tag holds.
                            if (GParam.IsRmb_SK)
                            {
                                picPayNum_Click(btnNumEnter, e);
                            }
                            break;
                        }
                    case Keys.Escape://退出
                        {
                            // Escape is handled the same way through btnFuncEsc's Tag, so its
                            // confirmation and cancel logic lives in picPayNum_Click.
                            picPayNum_Click(btnFuncEsc, e);
                            break;
                        }
                    // Navigation keys are swallowed here so they never reach the default branch
                    // and raise the "undefined function key" message.
                    case Keys.PageUp:
                    case Keys.PageDown:
                    case Keys.Left:
                    case Keys.Up:
                    case Keys.Right:
                    case Keys.Down:
                        {
                            break;
                        }
                    default:
                        {
                            string keyStr2 = SISKeyCode.ParseKeyCode(e.Shift, e.KeyCode);
                            // With Caps Lock on the key text is upper-cased before lookup, so
                            // bindings in GParam.FunKeys2 must be stored in the case that matches
                            // the lock state.
                            if (Control.IsKeyLocked(Keys.Capital))
                            {
                                keyStr2 = keyStr2.ToUpper();
                            }
                            // FunKeys2 maps key text to a t_rm_function record, which CallKeyFunc
                            // runs by its func_id.
                            if (GParam.FunKeys2.ContainsKey(keyStr2))
                            {

                                // A function key bound to "." is refused with a message, because
                                // the decimal point has to stay free for typing amounts.
                                if (keyStr2.Equals("."))
                                {
                                    MsgBox.Show("小数点\".\"不允许允当功能键，请更改POS功能键设置。");
                                    return;
                                }
                                if (keyStr2.Equals("."))
                                {
                                    MsgBox.Show("小数点\".\"不允许允当功能键，请更改POS功能键设置。");
                                    return;

                                }
                                CallKeyFunc(GParam.FunKeys2[keyStr2]);
                            }
                            else
                            {
                                // Unbound keys whose text is one character or empty are ignored
                                // without a message; only multi-character names such as an unbound
                                // "F7" are reported.
                                if (keyStr2.Length != 1 && keyStr2 != "")
                                {
                                    MsgBox.Show(string.Format("功能键[{0}]未定义！", keyStr2));
                                }
                            }
                            break;
                        }
                }
            }

            // Runs only when this call just finished the sale; input is disabled and doWork starts
            // on a new thread, provided _isWorking is still true and GParam.WaitTime is not
            // negative.
            if (_isSaleOver && _isWorking == true && GParam.WaitTime >= 0)
            {
                txtPayInput.Enabled = false;
                _backGroundThread = new Thread(new ThreadStart(doWork));//创建线程
                _backGroundThread.Start();//开始进程
            }
        }

        /// <summary>
        /// Validates each key for txtPayInput by building the text it would produce and setting
        /// Handled to reject it; accepted keys are left for the TextBox to apply. Only digits, '.',
        /// '-' and Backspace (char 8) are considered; every other character is rejected.
        /// </summary>
        private void txtPayInput_KeyPress(object sender, KeyPressEventArgs e)
        {
            string pressStr = e.KeyChar.ToString();
            ///金额数值验证,增加输入小数点逻辑；
            if (pressStr == "0" || pressStr == "1" || pressStr == "2" || pressStr == "3" || pressStr == "4" ||
                pressStr == "5" || pressStr == "6" || pressStr == "7" || pressStr == "8" || pressStr == "9" || pressStr == "." || pressStr == "-" || e.KeyChar == 8)
            {
                //按下的是backspace
                string inputamt = string.Empty;
                // Backspace at position 0 removes only the selected text, so with no selection the
                // text stays as it is; anywhere else it removes the selection, or the character
                // before the caret when nothing is selected.
                if (e.KeyChar == 8)
                {
                    if (txtPayInput.SelectionStart == 0)
                    {
                        // Example: text "12.50" with the first two characters selected becomes
                        // ".50".
                        inputamt = txtPayInput.Text.Substring(txtPayInput.SelectionLength, txtPayInput.Text.Length - txtPayInput.SelectionLength);
                    }
                    else
                    {

                        // Example: text "12.50" with the caret at 2 and nothing selected drops the
                        // character before the caret and becomes "1.50"; with a selection only the
                        // selection is removed.
                        inputamt = txtPayInput.Text.Substring(0, txtPayInput.SelectionStart - (txtPayInput.SelectionLength > 0 ? 0 : 1))
                            + txtPayInput.Text.Substring(txtPayInput.SelectionStart + txtPayInput.SelectionLength, txtPayInput.Text.Length - txtPayInput.SelectionStart - txtPayInput.SelectionLength);
                    }
                }
                else
                {
                    // The typed character replaces any selection, e.g. the fully selected "0.00"
                    // that RefreshPayScreen leaves in the box becomes "5" when 5 is pressed.
                    inputamt = txtPayInput.Text.Substring(0, txtPayInput.SelectionStart)
                        + e.KeyChar.ToString()
                        + txtPayInput.Text.Substring(txtPayInput.SelectionStart + txtPayInput.SelectionLength, txtPayInput.Text.Length - txtPayInput.SelectionStart - txtPayInput.SelectionLength);
                }

                // Checks below run on the trimmed candidate text, not on the current box content.
                inputamt = SIString.TryStr(inputamt).Trim();
                //如果输入的以0开头,跟个非小数点的字符？ 是的话拒绝
                if (inputamt.Length >= 2 && inputamt.Substring(0, 1) == "0" && inputamt.Substring(1, 1) != ".")
                {
                    e.Handled = true;
                    return;
                }
                //如果小数点后大于二就拒绝
                if (inputamt.Length - 1 - inputamt.IndexOf(".") > 2 && inputamt.IndexOf(".") != -1)
                {
                    e.Handled = true;
                    return;
                }
                //如果输入的是负数要跟个非负号的字符
                if (inputamt.Length > 0 && inputamt.Substring(inputamt.Length - 1) == "-")
                {
                    e.Handled = true;
                    return;
                }
                // When the text reads as zero it is accepted only if every character is '0' or
                // '.', so "0." or "." can be typed on the way to an amount; an empty result always
                // passes because the loop finds nothing to reject.
                if (SIString.TryDec(inputamt) == 0)
                {
                    bool flag = true;
                    for (int i = 0; i < inputamt.Length; i++)
                    {
                        if (inputamt.Substring(i, 1) != "." && inputamt.Substring(i, 1) != "0")
                        {
                            flag = false;

                            break;
                        }
                    }

                    if (!flag)
                    {
                        e.Handled = true;

                        return;
                    }
                }


            }
            else
            {
                //其他字符
                e.Handled = true;

            }
        }


        #region 按键
        //执行键盘命令
        private void CallKeyFunc(t_rm_function keyfunc)
        {
            // Runs the command named by keyfunc.func_id in lowercase; the command set matches
            // picPayNum_Click except that there is no "prt" case, "gwq" runs without a connection
            // check, and no worker thread is started or pay list cleared here.
            try
            {
                /// 若已结算完毕，按下任意键及关闭窗口
                if (_isSaleOver)
                {
                    // Once the sale is over, any function key closes the form with result 0 before
                    // the record is even checked for null.
                    _retType = 0;
                    Close();
                    return;
                }
                /// 功能键判断
                if (keyfunc == null)
                {
                    return;
                }

                // CheckDate runs before every command, after the sale-over and null checks.
                CheckDate();

                string funId = keyfunc.func_id.ToLower();

                switch (funId.ToLower())
                {
                    #region 数字键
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
                    case "{backspace}":     //点击退格键
                        {
                            ///将数字输出到文本框
                            txtPayInput.Focus();
                            // Focus goes to txtPayInput first so the keystroke sent by SendKeys
                            // passes through txtPayInput_KeyPress like a typed key; "{backspace}"
                            // is SendKeys syntax for the Backspace key.
                            SendKeys.Send((funId).ToLower());
                            break;
                        }
                    case "reset":
                        {
                            // Reset writes "0.00" straight into Text, bypassing key validation,
                            // and selects it so the next digit replaces the whole value.
                            txtPayInput.Text = SIString.TryDec("0").ToString("0.00");
                            txtPayInput.SelectAll();
                            break;
                        }
                    case "00":
                        {
                            txtPayInput.Focus();
                            // "00" is sent as two separate zeros, each checked by
                            // txtPayInput_KeyPress on its own, e.g. "5" becomes "500", while an
                            // empty box gets a single "0" because "00" breaks the leading-zero
                            // rule.
                            SendKeys.Send("0");
                            SendKeys.Send("0");
                            break;
                        }

                    #endregion
                    case "enter":
                    case "rmb":
                        {
                            // Here "enter" pays cash with no GParam.IsRmb_SK check; that check
                            // applies only to the Enter key in FrmPay_KeyDown.
                            PayWayForRMB();
                            break;
                        }
                    case "cdt":
                        {
                            PayWayForCRD();
                            break;
                        }
                    case "sav":
                        {
                            //判断数据库是否在自动断线重连，如果是就提示
                            GConn.CheckDbConnect();
                            PayWayForSAV();
                            break;
                        }
                    case "cek":
                        {
                            PayWayForCHQ();
                            break;
                        }
                    case "gwq":
                        {
                            PayWayForGWQ();
                            break;
                        }
                    case "wxz":
                        {
                            PayWayForWX();
                            break;
                        }
                    case "gua":
                        {
                            //判断数据库是否在自动断线重连，如果是就提示
                            GConn.CheckDbConnect();
                            PayWayForGua();
                            break;
                        }
                    case "zfb":
                        {
                            //判断数据库是否在自动断线重连，如果是就提示
                            GConn.CheckDbConnect();
                            PayWayForBarcode();
                            break;
                        }
                    case "order":
                        {
                            //判断数据库是否在自动断线重连，如果是就提示
                            GConn.CheckDbConnect();
                            PayWayForOrder();
                            break;
                        }

                    case "payother":
                        {
                            //判断数据库是否在自动断线重连，如果是就提示
                            GConn.CheckDbConnect();
                            PayWayForOther();
                            break;
                        }

                    case "alldis":
                        {
                            //判断数据库是否在自动断线重连，如果是就提示
                            GConn.CheckDbConnect();
                            PayWayForAllDis();
                            break;
                        }

                    case "allprc":
                        {
                            //判断数据库是否在自动断线重连，如果是就提示
                            GConn.CheckDbConnect();
                            PayWayForAllPrc();
                            break;
                        }

                    case "allcan":
                        {
                            //判断数据库是否在自动断线重连，如果是就提示
                            GConn.CheckDbConnect();
                            // Cancelling all payments is refused while any recorded payment has
                            // pay_way ZFB, compared case-insensitively; the return skips the panel
                            // refresh.
                            foreach (t_rm_payflow payflow in _listPayFlow)
                            {
                                if (payflow.pay_way.ToUpper() == "ZFB")
                                {
                                    MsgBox.Show("当前付款存在支付宝付款，请先付款完毕！");
                                    return;
                                }
                            }
                            PayWayForAllCan();
                            break;
                        }
                    case "payesc":
                        {
                            foreach (t_rm_payflow payflow in _listPayFlow)
                            {
                                if (payflow.pay_way.ToUpper() == "ZFB")
                                {
                                    MsgBox.Show("当前付款存在支付宝付款，请先付款完毕！");
                                    return;
                                }
                            }
                            bool isCancel = true;
                            // A partly paid _isGZH settlement cannot be left; this is checked only
                            // after the ZFB scan.
                            if (_isGZH && _listPayFlow.Count > 0)
                            {
                                MsgBox.Show("当前挂账回款不允许部分付款，请先付款完毕！");
                                return;
                            }
                            // Both confirmations are asked in turn, even if the first was answered
                            // No; a No to either keeps the form open.
                            if (_frmMain.OrderInfo.isOrderStatus)
                            {
                                if (MsgBox.ShowYesNo("存在订金付款,退出将取消订金付款,确认是否退出？") == DialogResult.No)
                                {
                                    isCancel = false;
                                }
                            }
                            if (_listPayFlow.Count > 0)
                            {
                                if (MsgBox.ShowYesNo("在未付款完毕时退出，将取消付款，确认是否退出？") == DialogResult.No)
                                {
                                    isCancel = false;
                                }
                            }
                            if (isCancel)
                            {
                                // On cancel, pending order information is replaced by an empty
                                // t_rm_order_info, and _retType -1 tells the caller that payment
                                // was cancelled.
                                if (_frmMain.OrderInfo.isOrderStatus)
                                {
                                    _frmMain.SetOrderInfo(new t_rm_order_info());
                                }
                                ShowMessage("取消付款！");
                                _retType = -1;
                                Close();
                                return;
                            }
                            // Reached only when the user declined to leave, so the panel is
                            // refreshed and the form stays open.
                            break;
                        }
                }

                ///刷新窗体
                plPayListTilte.Refresh();

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Handles the on-screen PictureBox buttons by their Tag, and also Enter and Escape
        /// forwarded from FrmPay_KeyDown; after a successful command that finishes the sale it
        /// starts the doWork thread, and on any exception it empties the bound pay list before
        /// rethrowing.
        /// </summary>
        private void picPayNum_Click(object sender, EventArgs e)
        {
            try
            {
                /// 若已结算完毕，按下任意键及关闭窗口
                if (_isSaleOver)
                {
                    _retType = 0;
                    Close();
                    return;
                }

                // A sender that is not a PictureBox, or one with an empty Tag, does nothing, so
                // btnNumEnter and btnFuncEsc must be PictureBoxes with tags for forwarded keys to
                // work.
                PictureBox pic = sender as PictureBox;
                if (pic == null)
                {
                    return;
                }
                string strTag = SIString.TryStr(pic.Tag).Trim();
                if (strTag == string.Empty)
                {
                    return;
                }

                // CheckDate runs only after a non-empty tag has been found.
                CheckDate();
                switch (strTag.ToLower())
                {
                    #region 数字键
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
                    case "{backspace}":     //点击退格键
                        {
                            ///将数字输出到文本框
                            txtPayInput.Focus();
                            SendKeys.Send((strTag).ToLower());
                            break;
                        }
                    case "reset":
                        {
                            txtPayInput.Text = SIString.TryDec("0").ToString("0.00");
                            txtPayInput.SelectAll();
                            break;
                        }
                    case "00":
                        {
                            txtPayInput.Focus();
                            SendKeys.Send("0");
                            SendKeys.Send("0");
                            break;
                        }
                    #endregion

                    // Pays the entered amount in cash, the same as the "rmb" case.
                    case "enter":
                        ///现金付款
                        {
                            if (strTag.ToLower() == "enter" || strTag.ToLower() == "rmb")
                            {
                                PayWayForRMB();
                            }
                            break;
                        }
                    case "rmb":
                        {
                            PayWayForRMB();
                            break;
                        }
                    case "cdt":
                        {
                            PayWayForCRD();
                            break;
                        }
                    case "sav":
                        {
                            //判断数据库是否在自动断线重连，如果是就提示
                            GConn.CheckDbConnect();

                            PayWayForSAV();
                            break;
                        }
                    case "cek":
                        {
                            PayWayForCHQ();
                            break;
                        }
                    case "gwq":
                        {
                            //判断数据库是否在自动断线重连，如果是就提示
                            GConn.CheckDbConnect();
                            PayWayForGWQ();
                            break;
                        }
                    case "wxz":
                        {
                            PayWayForWX();
                            break;
                        }
                    case "gua":
                        {
                            //判断数据库是否在自动断线重连，如果是就提示
                            GConn.CheckDbConnect();
                            PayWayForGua();
                            break;
                        }
                    case "zfb":
                        {
                            //判断数据库是否在自动断线重连，如果是就提示
                            GConn.CheckDbConnect();
                            PayWayForBarcode();
                            break;
                        }
                    case "order":
                        {
                            //判断数据库是否在自动断线重连，如果是就提示
                            GConn.CheckDbConnect();

                            PayWayForOrder();
                            break;
                        }

                    case "payother":
                        {
                            //判断数据库是否在自动断线重连，如果是就提示
                            GConn.CheckDbConnect();

                            PayWayForOther();
                            break;
                        }

                    case "alldis":
                        {
                            //判断数据库是否在自动断线重连，如果是就提示
                            GConn.CheckDbConnect();
                            PayWayForAllDis();
                            break;
                        }

                    case "allprc":
                        {
                            //判断数据库是否在自动断线重连，如果是就提示
                            GConn.CheckDbConnect();
                            PayWayForAllPrc();
                            break;
                        }

                    case "allcan":
                        {
                            //判断数据库是否在自动断线重连，如果是就提示
                            GConn.CheckDbConnect();


                            foreach (t_rm_payflow payflow in _listPayFlow)
                            {
                                if (payflow.pay_way.ToUpper() == "ZFB")
                                {
                                    MsgBox.Show("当前付款存在支付宝付款，请先付款完毕！");
                                    return;
                                }
                            }


                            // Reached only when no recorded payment has pay_way ZFB.
                            PayWayForAllCan();

                            break;
                        }

                    case "payesc":
                        {
                            foreach (t_rm_payflow payflow in _listPayFlow)
                            {
                                if (payflow.pay_way.ToUpper() == "ZFB")
                                {
                                    MsgBox.Show("当前付款存在支付宝付款，请先付款完毕！");
                                    return;
                                }
                            }
                            bool isCancel = true;
                            if (_isGZH && _listPayFlow.Count > 0)
                            {
                                MsgBox.Show("当前挂账回款不允许部分付款，请先付款完毕！");
                                return;
                            }
                            if (_frmMain.OrderInfo.isOrderStatus)
                            {
                                if (MsgBox.ShowYesNo("存在订金付款,退出将取消订金付款,确认是否退出？") == DialogResult.No)
                                {
                                    isCancel = false;
                                }
                            }
                            if (_listPayFlow.Count > 0)
                            {
                                if (MsgBox.ShowYesNo("在未付款完毕时退出，将取消付款，确认是否退出？") == DialogResult.No)
                                {
                                    isCancel = false;
                                }
                            }
                            // Same rules as the keyboard escape in CallKeyFunc; a No to either
                            // question breaks to the panel refresh instead of closing.
                            if (!isCancel)
                            {
                                break;
                            }
                            if (_frmMain.OrderInfo.isOrderStatus)
                            {
                                _frmMain.SetOrderInfo(new t_rm_order_info());
                            }
                            ShowMessage("取消付款！");
                            _retType = -1;
                            Close();

                            return;
                        }
                    // Only the buttons can run "prt"; CallKeyFunc has no such case.
                    case "prt":
                        {
                            PayWayForHandPromotion();

                            break;
                        }
                }

                ///刷新窗体
                plPayListTilte.Refresh();

            }
            catch (Exception ex)
            {
                // Any exception from a payment command empties the bound pay-flow list, redraws
                // the figures and asks for a new payment method before being rethrown to the
                // caller.
                if (_bindingPayFlow != null)
                {
                    _bindingPayFlow.Clear();
                    RefreshPayScreen();
                    ShowMessage("请重新选择付款方式！");
                }
                throw ex;
            }
            // FrmPay_KeyDown runs its own thread check after forwarding a key here and requires
            // _isWorking to be true, so clearing it before the start stops that check from
            // starting a second doWork thread unless _isWorking is set again in between.
            if (_isSaleOver == true && GParam.WaitTime >= 0)
            {
                txtPayInput.Enabled = false;
                _isWorking = false;
                _backGroundThread = new Thread(new ThreadStart(doWork));//创建线程
                _backGroundThread.Start();//开始进程
            }
        }

        /// <summary>
        /// The pay temp data is deleted on every close; the worker thread is aborted and _bClosed
        /// set only if a thread was started.
        /// </summary>
        private void FrmPay_FormClosed(object sender, FormClosedEventArgs e)
        {
            _lostSaveBll.DeleteTempData(DeleteModel.pay);
            if (_backGroundThread != null)
            {
                _backGroundThread.Abort();
                _backGroundThread = null;

                _bClosed = true;
            }
        }

        #endregion 按键
        #region 计算

        /// <summary>
        /// 计算待付款金额
        /// </summary>
        /// <returns></returns>
        public decimal CalcBalancePayAmt()
        {
            // Rounds _totalAmt by GParam.PosDctMax and stores the result in _balancePayAmt; only
            // the six values tested change the amount. For 12.34: 1.0 gives 1234 - 34 = 1200, so
            // 12.00; 0.1 gives 1234 - 4 = 1230, so 12.30; 0.5 rounds to whole units, 12 (12.50
            // gives 13); 0.05 rounds to one decimal, 12.3 (12.35 gives 12.4); 2.0 rounds up any
            // fraction, 13; 10 drops the remainder below 10, 1234 - 234 = 1000, so 10.00.
            decimal totalDctAmt = 0;
            decimal totalAmt = _totalAmt;
            if (GParam.PosDctMax == Convert.ToDecimal(1.0)) //到元
            {
                // Decimal % keeps the dividend's sign, so a negative total truncates toward zero,
                // e.g. -12.34 gives (-1234 + 34) / 100 = -12.00.
                totalDctAmt = (totalAmt * 100 - ((totalAmt * 100) % 100)) / 100;
            }
            else if (GParam.PosDctMax == Convert.ToDecimal(0.1)) //到角
            {
                totalDctAmt = (totalAmt * 100 - ((totalAmt * 100) % 10)) / 100;
            }
            else if (GParam.PosDctMax == Convert.ToDecimal(0.5)) //五角
            {
                totalDctAmt = Math.Round(totalAmt, 0, MidpointRounding.AwayFromZero);
            }
            else if (GParam.PosDctMax == Convert.ToDecimal(0.05)) //到五分
            {
                totalDctAmt = Math.Round(totalAmt, 1, MidpointRounding.AwayFromZero);
            }
            else if (GParam.PosDctMax == Convert.ToDecimal(2.0)) //到末位double  进
            {
                totalDctAmt = Math.Truncate(totalAmt);
                if (totalDctAmt != totalAmt)
                {
                    totalDctAmt = totalDctAmt + 1;
                }
            }
            else if (GParam.PosDctMax == Convert.ToDecimal(10))///舍张
            {
                totalDctAmt = (totalAmt * 100 - ((totalAmt * 100) % 1000)) / 100;
            }
            else//无抹分
            {
                totalDctAmt = totalAmt;
            }

            _balancePayAmt = totalDctAmt;

            // The "0.00" string round trip limits the balance to two decimal places before it is
            // stored and returned.
            _balancePayAmt = SIString.TryDec(_balancePayAmt.ToString("0.00"));
            return _balancePayAmt;
        }
        /// <summary>
        /// 计算输入汇率后抹零
        /// </summary>
        /// <returns></returns>
        public decimal RoundAmt(decimal inputAmt)
        {
            // Applies the same PosDctMax rounding as CalcBalancePayAmt to the given amount,
            // without reading or writing any field, e.g. 0.1 turns 45.67 into 45.60.
            decimal totalDctAmt = 0;
            if (GParam.PosDctMax == Convert.ToDecimal(1.0)) //到元
            {
                totalDctAmt = (inputAmt * 100 - ((inputAmt * 100) % 100)) / 100;
            }
            else if (GParam.PosDctMax == Convert.ToDecimal(0.1)) //到角
            {
                totalDctAmt = (inputAmt * 100 - ((inputAmt * 100) % 10)) / 100;
            }
            else if (GParam.PosDctMax == Convert.ToDecimal(0.5)) //五角
            {
                totalDctAmt = Math.Round(inputAmt, 0, MidpointRounding.AwayFromZero);
            }
            else if (GParam.PosDctMax == Convert.ToDecimal(0.05)) //到五分
            {
                totalDctAmt = Math.Round(inputAmt, 1, MidpointRounding.AwayFromZero);
            }
            else if (GParam.PosDctMax == Convert.ToDecimal(2.0)) //到末位double  进
            {
                totalDctAmt = Math.Truncate(inputAmt);
                if (totalDctAmt != inputAmt)
                {
                    totalDctAmt = totalDctAmt + 1;
                }
            }
            else if (GParam.PosDctMax == Convert.ToDecimal(10))///舍张
            {
                totalDctAmt = (inputAmt * 100 - ((inputAmt * 100) % 1000)) / 100;
            }
            else//无抹分
            {
                totalDctAmt = inputAmt;
            }

            totalDctAmt = SIString.TryDec(totalDctAmt.ToString("0.00"));
            return totalDctAmt;
        }


        /// <summary>
        /// 计算已付款金额
        /// </summary>
        /// <returns></returns>
        public Decimal GetTotalPayedAmt()
        {
            // Totals what has been paid so far from _listPayFlow; lines with sell_way D are
            // skipped whatever their pay_way, as are GIF and SHC lines, so they never count toward
            // the paid amount.
            decimal totalAmt = 0;
            ///计算折抹金额
            foreach (t_rm_payflow payflow in _listPayFlow)
            {
                if (!(payflow.pay_way == "SHP" && payflow.sell_way == "D"))
                {

                    if (payflow.pay_way == "GIF" || payflow.pay_way.Equals("SHC") || payflow.sell_way.Equals("D"))
                    {
                        continue;
                    }
                    else if (payflow.pay_way.Equals("LEV"))
                    { //负值
                        // LEV lines reduce the paid total by their converted amount, e.g. a 50.00
                        // cash line plus a 5.00 LEV line gives 45.00.
                        totalAmt -= payflow.convert_amt;
                    }
                    else
                    {
                        // Every other line adds its converted amount together with its chg_amt.
                        totalAmt += (payflow.convert_amt + payflow.chg_amt);
                    }
                }

            }
            totalAmt = SIString.TryDec(totalAmt.ToString("0.00"));
            return totalAmt;
        }

        /// <summary>
        /// 计算总金额
        /// </summary>
        /// <returns></returns>
        public Decimal GetTotalAmt()
        {
            // Resets and refills the shared _totalAmt field from the main form's sale lines, so
            // CalcBalancePayAmt sees the new total only after this runs; an empty list gives 0.00.
            _totalAmt = 0;
            foreach (t_rm_saleflow saleflow in _frmMain.ListSaleFlow)
            {
                _totalAmt += saleflow.sale_money;
            }
            _totalAmt = SIString.TryDec(_totalAmt.ToString("0.00"));
            return _totalAmt;
        }

        /// <summary>
        /// 计算总数量
        /// </summary>
        /// <returns></returns>
        public Decimal GetTotalQty()
        {
            decimal totalQty = 0;
            foreach (t_rm_saleflow saleflow in _frmMain.ListSaleFlow)
            {
                totalQty += (decimal)saleflow.sale_qnty;
            }
            // Quantity is rounded with GParam.FormatQty rather than the two-decimal money format.
            totalQty = SIString.TryDec(totalQty.ToString(GParam.FormatQty));
            return totalQty;
        }

        /// <summary>
        /// 计算折扣金额
        /// </summary>
        /// <returns></returns>
        public Decimal GetDisAmt()
        {
            decimal totalDisAmt = 0;
            foreach (t_rm_saleflow saleflow in _frmMain.ListSaleFlow)
            {
                // Only lines whose sale price differs from the source price add to the total, e.g.
                // source 10.00, sale 8.00, quantity 3 adds 6.00; a sale price above the source
                // price adds a negative amount.
                if (saleflow.sale_price != saleflow.source_price)
                {
                    totalDisAmt += (saleflow.source_price - saleflow.sale_price) * (decimal)saleflow.sale_qnty;
                }
            }
            totalDisAmt = SIString.TryDec(totalDisAmt.ToString("0.00"));
            return totalDisAmt;
        }

        /// <summary>
        /// 计算原始金额
        /// </summary>
        /// <returns></returns>
        public decimal GetSourceAmt()
        {
            decimal totalSourceAmt = 0;
            foreach (t_rm_saleflow saleflow in _frmMain.ListSaleFlow)
            {
                // Sums the source price times quantity for every line, whether or not it was
                // discounted.
                totalSourceAmt += (decimal)saleflow.source_price * saleflow.sale_qnty;
            }
            totalSourceAmt = SIString.TryDec(totalSourceAmt.ToString("0.00"));
            return totalSourceAmt;
        }

        #endregion

        #region 刷新付款界面

        /// <summary>
        /// Refreshes the total, remaining, paid and change labels from _totalAmt, _balancePayAmt
        /// and GetTotalPayedAmt, resets the amount box, and mirrors the figures to the customer
        /// display and, when enabled, the second screen; CalcBalancePayAmt must already have set
        /// _balancePayAmt.
        /// </summary>
        private void RefreshPayScreen()
        {
            decimal paySum = GetTotalPayedAmt();

            lbBTotalAmt.Text = _totalAmt.ToString("0.00");
            lbRemainAmt.Text = _balancePayAmt.ToString("0.00");
            lbPaedAmt.Text = paySum.ToString("0.00");

            //未付款完毕
            if (paySum < Math.Abs(_balancePayAmt))
            {

                // Not yet fully paid: e.g. balance 100.00 with 30.00 paid shows 70.00 remaining
                // and no change.
                lbRemainAmt.Text = (_balancePayAmt - paySum).ToString("0.00");
                lbPaedAmt.Text = paySum.ToString("0.00");
                lbChgAmt.Text = "0.00";

                lbChgAmt.Text = SIString.TryDec(lbChgAmt.Text.Trim()).ToString("0.00");

                // The amount box is prefilled with the remaining amount and selected so typing
                // replaces it, unless GParam.IsDeaflutPayamount asks for an empty box.
                txtPayInput.Text = GParam.IsDeaflutPayamount ? "" : lbRemainAmt.Text;
                txtPayInput.SelectAll();
                if (GDevice.PosDisplay != null)
                {
                    // BNECDIS decides whether the customer display shows paid and remaining
                    // amounts or the remaining amount twice.
                    if (GDevice.PosDisplay.BNECDIS)
                    {
                        GDevice.PosDisplay.Display(EVMETOR.Renbenor.Model.Pos.Enums.PosOpState.PayDisplay, "", "", lbPaedAmt.Text, lbRemainAmt.Text);
                    }
                    else
                    {
                        GDevice.PosDisplay.Display(EVMETOR.Renbenor.Model.Pos.Enums.PosOpState.PayDisplay, "", "", lbRemainAmt.Text, lbRemainAmt.Text);
                    }
                }
            }
            else
            {
                if (Math.Abs(_balancePayAmt) >= 0)//已经付款完毕
                {
                    lbRemainAmt.Text = "0.00";

                    lbRemainAmt.Text = SIString.TryDec(lbRemainAmt.Text.Trim()).ToString("0.00");
                    if (paySum != _balancePayAmt)
                    {
                        // A zero _currentRate is replaced by 1 in the field itself before
                        // dividing, so the division never fails and the rate stays 1 afterwards.
                        if (_currentRate == 0) { _currentRate = 1; }
                        // Change is the overpayment divided by the current rate, e.g. balance
                        // 88.00, paid 100.00, rate 1 gives 12.00.
                        lbChgAmt.Text = ((paySum - _balancePayAmt) / _currentRate).ToString("0.00");
                    }
                    else
                    {
                        lbChgAmt.Text = "0.00";
                        lbChgAmt.Text = SIString.TryDec(lbChgAmt.Text.Trim()).ToString("0.00");
                    }
                    // With payment complete the box shows the zero remaining amount, selected.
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
                if (GDevice.PosDisplay != null)
                {
                    if (GDevice.PosDisplay.BNECDIS)
                    {
                        // After full payment the display switches to the change state, again
                        // choosing the amounts by BNECDIS.
                        GDevice.PosDisplay.Display(EVMETOR.Renbenor.Model.Pos.Enums.PosOpState.ChgDisplay, "", "", lbPaedAmt.Text, lbChgAmt.Text);
                    }
                    else
                    {
                        GDevice.PosDisplay.Display(EVMETOR.Renbenor.Model.Pos.Enums.PosOpState.ChgDisplay, "", "", lbChgAmt.Text, lbChgAmt.Text);
                    }
                }

            }
            // The second screen gets the card id only during a VIP sale with VipInfo present,
            // otherwise an empty string, along with the balance quantity from the main form.
            if (GParam.IsDouble == true)
            {
                string cardNo = string.Empty;
                if (_frmMain.VipSaleState && _frmMain.VipInfo != null)
                {
                    cardNo = _frmMain.VipInfo.card_id;
                }
                _frmMain.SetDoubleDisplay("0", lbBTotalAmt.Text, lbRemainAmt.Text, lbPaedAmt.Text, lbChgAmt.Text, _frmMain.lbBalQnty.Text, cardNo);
            }
        }

        /// <summary>
        /// 显示提示信息
        /// </summary>
        /// <param name="strMsg">提示信息</param>
        public void ShowMessage(string strMsg)
        {
            // Replaces, rather than appends to, lbMsg's text, always with the same fixed prefix.
            this.lbMsg.Text = "提示信息：" + strMsg;
        }

        #endregion
    }
}
