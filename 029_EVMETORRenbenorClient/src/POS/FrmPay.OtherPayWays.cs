/*
 * Adds the payment-screen actions that go beyond a plain amount entry: on-account payment,
 * whole-order discount and bargained price, cancelling the whole order, manual promotion, the
 * pick-a-payment-method dialog, and WeChat payment through an external program. Every action first
 * checks the POS state, connectivity and what is already in _listPayFlow or _frmMain.ListSaleFlow,
 * and returns false with a message at the first failed check. Successful payments are handed to
 * PayAmt with a t_bd_payment_info looked up through _payBll. Actions that change prices instead
 * recompute in the fixed order GetTotalAmt, CalcBalancePayAmt, RefreshPayScreen. WeChat payment
 * exchanges data with its helper executable through ini files in the startup folder and blocks
 * until that process exits.
 */
using System;
using Global = EVMETOR.Renbenor.Common.Global;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.POS.Bll.Base;
using EVMETOR.Renbenor.Client.POS.FrmBase;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Model.Pos.Model;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Client.POS.Bll;
using EVMETOR.Renbenor.Model.Pos.Enums;

namespace EVMETOR.Renbenor.Client.POS
{
    /// <summary>
    /// 付款界面
    /// </summary>
    public partial class FrmPay : FrmPos
    {
        /// <summary>
        /// 挂账(会员销售)
        /// </summary>
        /// <returns></returns>
        public bool PayWayForGua()
        {
            #region 判断是否有挂账权限和是否可以履行挂账

            // The clone is passed by ref, so anything the grant check assigns back to the
            // parameter lands in this local variable and never replaces Global.GSale.Operator
            // itself.
            t_sys_operator curOperator = Global.GSale.Operator.Clone() as t_sys_operator;
            if (!Common.GFunc.PosCheckGrant(ref curOperator, PosGrant.CanSaleGua))
            {
                ShowMessage("没有挂账权限！");
                return false;
            }

            // 如果断网则提示
            if (!GConn.IsConnectServer)
            {
                MsgBox.Show("断网状态下，此功能键无效!");
                return false;
            }

            if (_frmMain.CurSaleWay == PosSaleWay.Gift)
            {
                ShowMessage("当前状态，此功能键无效!");
                return false; // 赠送状态禁用
            }


            // The check reads the amount shown on the label rather than _balancePayAmt, so it
            // depends on the screen having been refreshed.
            decimal remainAmt = SIString.TryDec(lbRemainAmt.Text); // 剩余金额
            if (remainAmt <= 0)
            {
                MsgBox.Show("应收金额为0，无需挂账！");
                txtPayInput.Focus();
                return false;
            }

            // 判断是否已有此付款方式
            foreach (t_rm_payflow temp in _listPayFlow)
            {
                // Only one on-account (GZH) payment line is allowed per order; a second attempt is
                // rejected before any amount is read.
                if (temp.pay_way == "GZH")
                {
                    ShowMessage("当前已存在挂账付款,不允许继续使用挂账!");
                    return false;
                }
            }

            #endregion

            #region 获取挂账的金额信息

            // The entered amount, not the remaining amount, becomes the on-account payment, so a
            // partial on-account payment is possible.
            decimal payAmt = SIString.TryDec(txtPayInput.Text); // 输入金额
            if (payAmt <= 0)
            {
                MsgBox.Show("请输入挂账金额！");
                txtPayInput.Focus();
                return false;
            }

            // The modal order picker is opened with the code "GZ"; cancelling it also clears the
            // main form's input.
            FrmGetOrder frmGetOrder = new FrmGetOrder("GZ");
            frmGetOrder.ShowDialog();
            if (frmGetOrder.IsCancel)
            {
                ShowMessage("取消挂账操作！");
                _frmMain.ClearInput();
                return false; // 取消挂账操作
            }
            t_rm_salespe_info salespeInfo = frmGetOrder.RetSaleflow;
            // The sale amount of the returned record is overwritten with the entered amount, e.g.
            // entering 50 on a 120 order stores 50.
            salespeInfo.sale_amt = payAmt;
            // This is assigned before the GZH payment info is looked up, so it stays set even when
            // that lookup fails below.
            _gz_salespe_info = salespeInfo;   // 把整单会员销售的绑定给_gz_salespe_info,其他地方要用到此参数

            #endregion


            t_bd_payment_info payInfo = _payBll.GetPayWayInfo("GZH"); // 挂账(会员)
            if (payInfo == null)
            {
               
                txtPayInput.Focus();
                txtPayInput.SelectAll();
                ShowMessage("挂账(GZH)付款方式数据残缺!");
                return false;
            }


            // Only reached after every check and the picker succeeded; PayAmt records the
            // on-account line with the entered amount.
            PayAmt(payInfo, payAmt);


            
            return true;
           
        }

        /// <summary>
        /// 整单折扣
        /// </summary>
        /// <returns>操作是否成功</returns>
        public bool PayWayForAllDis()
        {
            ShowMessage("开始折扣！");
            #region >>

            // The checks run in a fixed order: parameter ban, then POS state New, then at least
            // one item, then no payments yet, then no existing discount line.
            if (Global.GParam.IsZbBanDiscount)  //如果禁止整单折扣
            {
                ShowMessage("收银设置已禁止整单折扣");
                MsgBox.Show("收银设置已禁止整单折扣");
                return false;
            }
            if (_frmMain.PosState != PosOpState.New)
            {
                ShowMessage("当前状态，此功能键无效!");
                return false;
            }
            if (_frmMain.BindingSaleFlow.Count == 0)
            {
                ShowMessage("当前无商品销售，操作取消!");
                return false;
            }
            // A whole-order discount changes the amount due, so it is refused once any payment
            // line exists.
            if (_listPayFlow.Count > 0)
            {
                ShowMessage("当前已付款，整单折扣必须在未付款时使用!");
                return false;
            }

            // 判断是否已有整单折扣
            foreach (t_rm_saleflow saleflow in _frmMain.ListSaleFlow)
            {
                // A sale line flagged "da" marks a whole-order discount already applied, so a
                // second one is refused.
                if (saleflow.spec_flag == "da")
                {
                    ShowMessage("当前已存在整单折扣!");
                    return false;
                }
            }

            #endregion

            t_sys_operator retOperator = Global.GSale.Operator.Clone() as t_sys_operator; // 当前折扣人

            var allDis = new PayOperForAllDisBll(_frmMain, this);
            // On success the totals are recomputed in order: the total first, then the balance
            // due, which depends on it, then the screen.
            if (allDis.Discount(retOperator))
            {
                GetTotalAmt();    // 重新获取合计金额
                CalcBalancePayAmt(); // 计算待付款金额
                RefreshPayScreen();  // 刷新付款界面
                return true;
            }
            return false;
        }

        /// <summary>
        /// 整单议价
        /// </summary>
        /// <returns>操作是否成功</returns>
        public bool PayWayForAllPrc()
        {
            ShowMessage("开始整单议价！");
            // Whole-order pricing is blocked by the same IsZbBanDiscount parameter that blocks
            // whole-order discount.
            if (Global.GParam.IsZbBanDiscount) //如果禁止整单议价
            {
                ShowMessage("收银设置已禁止整单议价");
                MsgBox.Show("收银设置已禁止整单议价");
                return false;
            }

            if (_frmMain.PosState != PosOpState.New)
            {
                ShowMessage("当前状态，此功能键无效!");
                return false;
            }
            if (_frmMain.BindingSaleFlow.Count == 0)
            {
                ShowMessage("当前无商品销售，操作取消!");
                return false;
            }
            if (_listPayFlow.Count > 0)
            {
                ShowMessage("当前已付款，整单议价必须在未付款时使用!");
                return false;
            }

            // 判断是否已有整单议价
            foreach (t_rm_saleflow saleflow in _frmMain.ListSaleFlow)
            {
                // The "pa" flag plays the same role for whole-order pricing that "da" plays for
                // discount; each is checked only against its own flag.
                if (saleflow.spec_flag == "pa")
                {
                    ShowMessage("当前已存在整单议价!");
                    return false;
                }
            }

            t_sys_operator retOperator = Global.GSale.Operator.Clone() as t_sys_operator; // 当前議價人

            var allPrc = new PayOperForAllPrcBll(_frmMain, this);
            if (allPrc.Price(retOperator))
            {
                GetTotalAmt();    // 重新获取合计金额
                CalcBalancePayAmt(); // 计算待付款金额
                RefreshPayScreen();  // 刷新付款界面
                return true;
            }
            return false;
        }

        /// <summary>
        /// 清除全部
        /// </summary>
        /// <returns></returns>
        public bool PayWayForAllCan()
        {
            // A deposit (DJF) payment line blocks cancelling, and this check runs before the user
            // is asked to confirm; the comparison ignores case.
            foreach (t_rm_payflow tempFlow in _listPayFlow)
            {
                if (tempFlow.pay_way.ToUpper() == "DJF")
                {
                    MsgBox.Show("当前付款存在订金付款，请先付款完毕！");
                    return false;
                }
            }

            if (_listPayFlow.Count > 0)
            {
                // Confirmation is asked only when payments exist; an unpaid order is cancelled
                // without a prompt.
                if (MsgBox.ShowYesNo("已部分付款,确认是否整单取消？") == DialogResult.No)
                {
                    return false;
                }
            }


            var allCan = new PayOperForAllCanBll(_frmMain, this);
            if (allCan.AllCan())
            {
                // After the business layer accepts the cancel, the sale lines are cleared and the
                // auto-saved temporary data is deleted. The form is then marked finished with
                // return type 0 before it closes.
                _frmMain.ListSaleFlow.Clear(); // 清空前台销售记录
                // 删除缓存数据
                _lostSaveBll.DeleteTempData(DeleteModel.AutoSave);
                _isSaleOver = true; // 销售结束
                _retType = 0;     // 整单取消
                this.Close();

                return true;
            }
            return false;
        }

        /// <summary>
        /// 手工促销计算
        /// </summary>
        /// <returns></returns>
        public bool PayWayForHandPromotion()
        {
            // The main form computes the promotion with the "prt" argument; the payment screen
            // recomputes only when that call reports success.
            bool retBl = this._frmMain.CalHandPromotion("prt", true); // 计算促销活动方案价
            if (retBl)
            {
                GetTotalAmt();    // 重新获取合计金额
                CalcBalancePayAmt(); // 计算待付款金额
                RefreshPayScreen();  // 刷新付款界面
                return true;
            }
            return false;
        }

        /// <summary>
        /// 其他付款处理
        /// </summary>
        /// <returns></returns>
        public bool PayWayForOther()
        {
            if (_frmMain.PosState != PosOpState.New)
            {
                ShowMessage("当前状态，此功能键无效!");
                return false;
            }
            decimal payedAmt = GetTotalPayedAmt();

            // The touch dialog returns a payment code; a cancel or an empty code ends the action
            // without paying.
            FrmPayOtherForTouch frmPayWayForTouch = new FrmPayOtherForTouch();
            frmPayWayForTouch.Size = new Size(660, 300);
            frmPayWayForTouch.ShowDialog();
            string payway = frmPayWayForTouch.RetPayWay;
            if (frmPayWayForTouch.IsCancel || string.IsNullOrEmpty(payway))
            {
                ShowMessage("取消付款！");
                return false; // 取消付款
            }
            
                

            // VIP, SAC and GZH are matched without regard to case and handed to their dedicated
            // methods before any payment info is looked up. Their own checks, such as the POS
            // state, then apply instead of the rest of this method.
            if (payway.ToUpper().Equals("VIP")) // 返回是积分付款
            {
                return PayWayForScore();
            }
            if (payway.ToUpper().Equals("SAC")) // 返回是储值卡付款
            {
                return PayWayForSAC();
            }

            if (payway.ToUpper().Equals("GZH")) // 返回是会员挂账
            {
                return PayWayForGua();
            }

            t_bd_payment_info payInfo = _payBll.GetPayWayInfo(payway);
            if (payInfo == null)
            {
                
                txtPayInput.Focus();
                txtPayInput.SelectAll();
                ShowMessage(payway + "付款方式数据残缺!");
                return false;
            }


           




            // 团购券提示

            if (payInfo.pay_way == "TGQ" || (payInfo.pay_name.Contains("团购")))
            {
                // Group-buy voucher detection accepts either the TGQ code or a payment name
                // containing 团购. A later CHQ or SHP branch overwrites this label.
                payInfo.PayCardName = "团购券:";
            }

           



            if (payInfo.pay_way == "CHQ")
            {
                payInfo.PayCardName = "支票号码:";
            }
            else if (payInfo.pay_way == "SHP") // 如果是礼券付款
            {
                // 已有打折商品时不允许使用礼券付款
                if (Global.GParam.IsRebateNoSavProm)
                {
                    // When IsRebateNoSavProm is on, any sale line flagged "ps" or "ds" blocks
                    // gift-voucher payment.
                    t_rm_saleflow temp =
                    _frmMain.ListSaleFlow.Find(
                                               flow => flow.spec_flag == "ps" || flow.spec_flag == "ds");
                    if (temp != null)
                    {
                        ShowMessage("前台单据已有打折商品，不允许使用礼券付款！");
                        MsgBox.Show("前台单据已有打折商品，不允许使用礼券付款！");
                        return false;
                    }
                }

                // Absolute values make the check work for negative (return) amounts too: a balance
                // of 100 with 100 already paid gives 0 and is refused, as does -100 paid -100.
                if ((Math.Abs(_balancePayAmt) - Math.Abs(payedAmt)) <= 0)
                {
                    ShowMessage("已付款完毕,已付款金额不能大于应付金额！");
                    return false;
                }
                //礼券需要检查有效性和余额，只能联网才可以使用礼券（参数不启用，则不检查联网情况也可以使用礼券）
                if (Global.GParam.IsCertUse && ! GConn.IsConnectServer)
                {
                    MsgBox.Show("礼券需要检查有效性，必须在联网下使用！");
                    return false;
                }
                payInfo.PayCardName = "购物券号:";
            }
            // 显示有卡号或礼券号界面
            FrmPayWay frmPayWay = new FrmPayWay(payInfo, _balancePayAmt, _balancePayAmt - payedAmt);
            frmPayWay.ShowDialog();
            if (frmPayWay.IsCancel)
            {
                ShowMessage("取消付款！");
                return false; // 取消付款
            }

            // A dialog tagged "SHP" must also pass VerifyCorrectDataForCoupon before the amount is
            // recorded.
            if (frmPayWay.Tag != null && frmPayWay.Tag.ToString() == "SHP" && !VerifyCorrectDataForCoupon())
            {
                return false;
            }
            if (frmPayWay.DtTGQ != null && frmPayWay.DtTGQ.Rows.Count > 0) //团购券，把数据表绑定到此变量，支付成功后保存
            {
                this.dtTGQ = frmPayWay.DtTGQ;
            }

            // The amount recorded is the one the dialog returns, not the remaining balance.
            PayAmt(payInfo, frmPayWay.RetAmt);


            

            return true;
        }

        /// <summary>
        /// 微信支付处理
        /// </summary>
        /// <returns></returns>
        public bool PayWayForWX()
        {
            if (_frmMain.PosState != PosOpState.New)
            {
                ShowMessage("当前状态，此功能键无效!");
                return false;
            }
            if (!GConn.IsConnectServer)
            {
                ShowMessage("必须为联网状态才可使用本功能！");
                return false;
            }
            bool isSalGoods = false;
            foreach (t_rm_saleflow tempFlow in _frmMain.ListSaleFlow)
            {
                // The loop stops at the first line whose sell way is "B"; surrounding spaces are
                // trimmed before the comparison.
                if (tempFlow.sell_way.Trim() == "B")
                {
                    isSalGoods = true;
                    break;
                }
            }
            if (isSalGoods && _frmMain.CurSaleWay == PosSaleWay.Lend)
            {
                MsgBox.Show("换货不能使用微信支付！");
                return false;
            }
            // All five WeChat parameters must be non-empty before anything is written or launched.
            if (string.IsNullOrEmpty(GPAR2.wx_appid)
                || string.IsNullOrEmpty(GPAR2.wx_mch_id)
                || string.IsNullOrEmpty(GPAR2.wx_sub_mch_id)
                || string.IsNullOrEmpty(GPAR2.wx_appkey)
                || string.IsNullOrEmpty(GPAR2.wx_serverip))
            {
                MsgBox.Show("微信支付相关参数未设置，请到总部系统—“系统管理”—“系统设置”—“移动支付”页面中设置!");
                return false;
            }
            string alias = "Wxpay";
            string key = "refund_fee";
            // isSale is true only in the Lend sale way; every other sale way takes the refund path
            // below.
            bool isSale = _frmMain.CurSaleWay == PosSaleWay.Lend;

            // 退货时取原单号
            string oriTradeNo = string.Empty;
            if (!isSale)
            {
                if (!_frmMain.RetInfo.IsReturnBySheet)
                {
                    MsgBox.Show("非按单退货，不能退微信！");
                    return false;
                }
                // A refund is allowed only when every original payment row is WXZ or CHG; one row
                // of any other kind refuses the refund.
                DataRow[] otherRows = _frmMain.RetInfo.PayWayDt.Select(" pay_way<>'WXZ' AND pay_way<>'CHG'");
                if (otherRows != null && otherRows.Length > 0)
                {
                    MsgBox.Show("按单退货退微信,付款方式必须全部为微信付款方式！");
                    return false;
                }
                // The original trade number is read from the first payment row's card_no and falls
                // back to its memo when that is blank or only spaces.
                oriTradeNo = SIString.TryStr(_frmMain.RetInfo.PayWayDt.Rows[0]["card_no"]);
                if (string.IsNullOrEmpty(oriTradeNo) || string.IsNullOrEmpty(oriTradeNo.Trim()))
                {
                    oriTradeNo = SIString.TryStr(_frmMain.RetInfo.PayWayDt.Rows[0]["memo"]);
                }
                if (string.IsNullOrEmpty(oriTradeNo) || string.IsNullOrEmpty(oriTradeNo.Trim()))
                {
                    MsgBox.Show("没有找到原单号！");
                    return false;
                }
            }
            else if (_listPayFlow != null && _listPayFlow.Count > 0)
            {
                // In the Lend sale way only one WXZ line may exist per order.
                if (_listPayFlow.Exists(flow => flow.pay_way == "WXZ"))
                {
                    MsgBox.Show("本单已存在微信付款，不能再使用微信付款！");
                    return false;
                }
            }

            WxPayInfo wxPayInfo = new WxPayInfo();
            wxPayInfo.appid = GPAR2.wx_appid;
            wxPayInfo.mch_id = GPAR2.wx_mch_id;
            wxPayInfo.sub_mch_id = GPAR2.wx_sub_mch_id;
            wxPayInfo.key = GPAR2.wx_appkey;
            wxPayInfo.wxpay_serverip = GPAR2.wx_serverip;

            decimal payedAmt = GetTotalPayedAmt();
            t_bd_payment_info payInfo = _payBll.GetPayWayInfo("WXZ");
            if (payInfo == null)
            {
                txtPayInput.Focus();
                txtPayInput.SelectAll();
                ShowMessage("WXZ付款方式数据残缺!");
                return false;
            }

            decimal remainAmt = _balancePayAmt - payedAmt; // 待付金额
            string lockNo = LockInfo.LockNo;
            if (string.IsNullOrEmpty(lockNo) || string.IsNullOrEmpty(lockNo.Trim()))
            {
                // A blank lock number is replaced by a fixed fallback so that softdog_id is never
                // written empty.
                lockNo = "00000000";
            }
            string flowNo = GFunc.GetFlowNo();
            wxPayInfo.app_name = "烘焙之星9";
            wxPayInfo.body = "条码支付-" + GPAR2.Cus_Name;
            wxPayInfo.sell_way = "A";
            wxPayInfo.out_trade_no = string.Empty;
            if (!isSale)
            {
                // Fees are sent in the smallest currency unit: the absolute pending amount is
                // rounded to 2 decimals and multiplied by 100. For example, -12.3456 becomes 12.35
                // and then 1235.
                wxPayInfo.refund_fee = Convert.ToInt32(Math.Round(Math.Abs(remainAmt), 2) * 100);
                wxPayInfo.sell_way = "B";
                wxPayInfo.out_trade_no = oriTradeNo;
            }
            wxPayInfo.softdog_id = lockNo;
            wxPayInfo.flow_no = flowNo;
            wxPayInfo.total_fee = Convert.ToInt32(Math.Round(Math.Abs(remainAmt), 2) * 100);
            // total_fee becomes 0 when the pending amount rounds to 0.00, for example 0.004, so
            // the helper is never started for a zero payment.
            if (wxPayInfo.total_fee == 0)
            {
                MessageBox.Show("支付金额为0，请使用其它支付方式！");
                return false;
            }

            // 写入支付参数文件
            string inputFile = Path.Combine(Application.StartupPath, "WxpayInput.ini");
            // These ini values are written before the helper starts so that it can read them.
            // refund_fee is written under the Wxpay section through the alias and key variables.
            SIIniFile.SetLocalSysParam("Wxpay", "app_name", wxPayInfo.app_name, inputFile);
            SIIniFile.SetLocalSysParam("Wxpay", "body", wxPayInfo.body, inputFile);
            SIIniFile.SetLocalSysParam(alias, key, wxPayInfo.refund_fee.ToString(), inputFile);
            SIIniFile.SetLocalSysParam("Wxpay", "sub_appid", wxPayInfo.sub_appid, inputFile);
            SIIniFile.SetLocalSysParam("Wxpay", "softdog_id", wxPayInfo.softdog_id, inputFile);
            SIIniFile.SetLocalSysParam("Wxpay", "sell_way", wxPayInfo.sell_way, inputFile);
            SIIniFile.SetLocalSysParam("Wxpay", "flow_no", wxPayInfo.flow_no, inputFile);
            SIIniFile.SetLocalSysParam("Wxpay", "branch_no", Global.GSale.BranchNo, inputFile);

            // 调用微信支付程序
            string separator = "\n";
            // The helper receives its values as one newline-separated argument string in this
            // order: appid, mch_id, sub_mch_id, key, out_trade_no, total_fee, server ip. In the
            // sale path out_trade_no is empty, which leaves an empty slot.
            string args = wxPayInfo.appid + separator + wxPayInfo.mch_id + separator + wxPayInfo.sub_mch_id + separator
                          + wxPayInfo.key + separator + wxPayInfo.out_trade_no + separator
                          + wxPayInfo.total_fee.ToString() + separator + wxPayInfo.wxpay_serverip;
            string exePath = Path.Combine(Application.StartupPath, "EvmetorWxpayClientRequest.exe");
            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.FileName = exePath;
            startInfo.Arguments = " " + args;
            // Deleting the old result first means the result file read below can only come from
            // this run; a leftover success file would otherwise be accepted as payment.
            File.Delete(Path.Combine(Application.StartupPath, "WxpayResult.ini"));
            Process process = new Process();
            process.StartInfo = startInfo;
            process.Start();
            // WaitForExit blocks this thread, and so the form, until the helper ends.
            process.WaitForExit();
            process.Dispose();

            // 读取支付结果
            string resultFile = Path.Combine(Application.StartupPath, "WxpayResult.ini");
            if (File.Exists(resultFile))
            {
                string tradeFlag = SIIniFile.GetLocalSysParam("Wxpay", "wxpay_tradeflag", "", resultFile);
                // Only a trade flag of exactly "1", ignoring surrounding spaces, counts as
                // success; any other value or a missing file is treated as a cancel.
                if (!string.IsNullOrEmpty(tradeFlag) && tradeFlag.Trim() == "1")
                {
                    // The recorded amount is the locally computed pending amount, rounded by
                    // RoundAmt, not a figure read from the result file. Only in the sale path is
                    // the trade number from the result stored in PayMemo.
                    decimal payAmt = remainAmt;
                    if (isSale)
                    {
                        string tradeNo = SIIniFile.GetLocalSysParam("Wxpay", "out_trade_no", "", resultFile);
                        payInfo.PayMemo = tradeNo;
                    }
                    payAmt = RoundAmt(payAmt);
                    PayAmt(payInfo, payAmt);
                }
                else
                {
                    ShowMessage("取消付款！");
                    return false;
                }
            }
            else
            {
                ShowMessage("取消付款！");
                return false;
            }
            return true;
        }
    }
}
