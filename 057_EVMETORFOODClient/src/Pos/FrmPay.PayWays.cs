/*
 * Implements the tender handlers of the POS payment form: Alipay barcode, cash, bank card,
 * voucher, cheque, points, deposit and on-account payment. Each handler first runs guard checks,
 * such as POS state, connectivity, remaining balance and earlier tenders of the same kind. It then
 * looks up the payment-way record by its code, refusing a missing or disabled one, and gets an
 * amount from the input box, a dialog or an external program before handing record and amount to
 * PayAmt. The Alipay and bank-card handlers may overwrite _balancePayAmt just before PayAmt and
 * put it back in a finally block unless PayAmt returns true. The Alipay handler talks to
 * AliV2CR.exe only through files in the startup folder.
 */
using System;
using FrmBase = EVMETOR.Win.FrmBase;
using LockInfo = EVMETOR.Renbenor.Common.LockInfo;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Diagnostics;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.Base.Model;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Client.UnionPay;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.VIP;

namespace EVMETOR.FOOD.Client.Pos
{
    using t_bd_payment_info = EVMETOR.FOOD.Base.t_bd_payment_info;
    public partial class FrmPay : FrmBase
    {
        /// <summary>
        /// 支付宝2.0条码支付
        /// </summary>
        /// <returns></returns>
        public bool PayWayForBarcode2()
        {
            // Practice mode and the offline state both stop the Alipay path before any file is
            // written or any program started.
            if (GParam.IsStudyFlag) { ShowMessage("练习模式下该功能不能使用！"); return false; }
            if (!GConn.IsConnectServer) { ShowMessage("必须为联网状态才可使用本功能！"); return false; }
            // Only the Normal POS state accepts tenders; most handlers below open with this same
            // guard.
            if (_frmMain.PosState != Enums.PosOpState.Normal)
            {
                ShowMessage("当前状态，此功能键无效!");
                return false;
            }
            // With ISV authorization on, only store id and app id are required; without it both
            // RSA keys must be set too, because they are written to disk for the external program
            // further down.
            if (GParam.Alipay_authorize)
            {
                if (string.IsNullOrEmpty(GParam.Alipay_storeid) || string.IsNullOrEmpty(GParam.Alipay_appid))
                {
                    MsgBox.Show("支付宝2.0相关参数未设置，请到总部系统—“系统管理”—“系统设置”—“移动支付”页面中设置！");
                    return false;
                }
            }
            else if (string.IsNullOrEmpty(GParam.Alipay_storeid) || string.IsNullOrEmpty(GParam.Alipay_appid)
                || string.IsNullOrEmpty(GParam.Alipay_public_key) || string.IsNullOrEmpty(GParam.Alipay_private_key))
            {
                MsgBox.Show("支付宝2.0相关参数未设置，请到总部系统—“系统管理”—“系统设置”—“移动支付”页面中设置！");
                return false;
            }
            // On the first tender of a RealPay bill the whole _totalAmt is charged; otherwise the
            // remainder is charged, e.g. a balance of 100 with 30 already tendered in cash gives
            // 70.
            decimal payamt = 0;
            if (GParam.RealPay && _listPayFlow.Count == 0)
            {
                payamt = _totalAmt;
            }
            else
            {
                payamt = _balancePayAmt - GetTotalPayedAmt();
            }
            // A PosDealMaxAmt of zero means there is no ceiling.
            if (payamt > GParam.PosDealMaxAmt && GParam.PosDealMaxAmt != 0)
            { ShowMessage(string.Format("超过结算最大金额：{0} !", GParam.PosDealMaxAmt.ToString("N2"))); return false; }
            // Only exactly zero is refused here; a negative amount goes on to the return branch.
            if (payamt == 0)
            {
                ShowMessage("已付款完毕,已付款金额不能大于应付金额！");
                return false;
            }
            string refundAuthCode = string.Empty;
            decimal refAmt = 0;
            // A return can only go back to Alipay when it is made against the original sheet and
            // every original tender was ZFB or CHG. The memo of the first original payment row
            // supplies the original trade reference, which is passed on the command line.
            if (_frmMain.CurSaleWay == Enums.PosSaleWay.RetSale)
            {
                if (!_frmMain.RetInfo.IsReturnBySheet)
                {
                    MsgBox.Show("非按单退货，不能退支付宝！");
                    return false;
                }
                // Any original payment row whose pay_way is something other than ZFB or CHG is
                // returned by this DataTable filter and blocks the refund.
                DataRow[] drA = _frmMain.RetInfo.PayWayDt.Select(" pay_way<>'ZFB' AND pay_way<>'CHG'");
                if (drA != null && drA.Length > 0)
                {
                    MsgBox.Show("按单退货退支付宝,付款方式必须全部为支付宝付款方式！");
                    return false;
                }
                refundAuthCode = SIString.TryStr(_frmMain.RetInfo.PayWayDt.Rows[0]["memo"]);
                if (refundAuthCode.Length == 0)
                {
                    MsgBox.Show("没有找到原单号！");
                    return false;
                }
                // The refund amount is written as a positive value whatever sign payamt carries.
                refAmt = Math.Abs(payamt);
            }
            else if (_listPayFlow != null && _listPayFlow.Count > 0)
            {
                // On a sale at most one Alipay tender is allowed per bill.
                if (_listPayFlow.Exists(p => p.pay_way == "ZFB"))
                {
                    MsgBox.Show("本单已存在支付宝付款，不能再使用支付宝付款！");
                    return false;
                }
            }
            t_bd_payment_info payinfo = _payBll.GetPayWayInfo("ZFB");
            // Focus and selection go back to the input box so the cashier can choose another
            // tender; the same block recurs in every handler for its own code.
            if (payinfo == null || payinfo.available == false)
            {
                (txtPayInput as TextBox).Focus();
                (txtPayInput as TextBox).SelectAll();
                if (payinfo == null)
                {
                    ShowMessage("ZFB付款方式数据残缺!");
                }
                else
                {
                    ShowMessage("付款方式[" + payinfo.pay_name + "]已经禁用,不允许付款!");
                }
                return false;
            }
            // AliV2CR.exe reads the merchant private key and the Alipay public key from these
            // fixed files in the startup folder, and both files are rewritten on every call.
            string path = Application.StartupPath + "\\rsa_private_key.txt";
            File.WriteAllText(path, GParam.Alipay_private_key);
            path = Application.StartupPath + "\\alipay_rsa_public_key.txt";
            File.WriteAllText(path, GParam.Alipay_public_key);
            // Splits payamt into discountable and undiscountable parts, on sales only. Mode 1
            // makes everything undiscountable. Mode 2 makes it discountable only on the first
            // tender of a bill with no line carrying spec_flag or plan_no. Mode 3 makes it
            // discountable only on the first tender. Any other mode, and any return, leaves both
            // at 0. E.g. mode 3 with 30 already paid and 70 due sends 0 discountable and 70
            // undiscountable.
            decimal discountAmt = 0;
            decimal undiscountAmt = 0;
            if (_frmMain.CurSaleWay == Enums.PosSaleWay.Sale)
            {
                if (GParam.Alipay_discount_mode == "1")
                {
                    undiscountAmt = payamt;
                }
                else if (GParam.Alipay_discount_mode == "2")
                {
                    if (_listPayFlow != null && _listPayFlow.Count > 0)
                    {
                        undiscountAmt = payamt;
                    }
                    else
                    {
                        bool hasSpec = false;
                        // A single sale line with a special flag or a plan number is enough to
                        // make the whole amount undiscountable.
                        foreach (t_rm_saleflow saleflow in _frmMain.ListSaleFlow)
                        {
                            if (SIString.TryStr(saleflow.spec_flag).Length > 0 || SIString.TryStr(saleflow.plan_no).Length > 0)
                            {
                                hasSpec = true;
                                break;
                            }
                        }
                        if (hasSpec)
                        {
                            undiscountAmt = payamt;
                        }
                        else
                        {
                            discountAmt = payamt;
                        }
                    }
                }
                else if (GParam.Alipay_discount_mode == "3")
                {
                    if (_listPayFlow != null && _listPayFlow.Count > 0)
                    {
                        undiscountAmt = payamt;
                    }
                    else
                    {
                        discountAmt = payamt;
                    }
                }
            }
            // Builds the goods detail JSON array by hand, one object per sale line with commas
            // only between objects, e.g. two lines give [{...},{...}]; it is written as UTF-8 to
            // aliv2gd.txt, and only on sales.
            if (_frmMain.CurSaleWay == Enums.PosSaleWay.Sale)
            {
                //商品明细
                StringBuilder goodsDetail = new StringBuilder();
                goodsDetail.Append("[");
                for (int idx = 0; idx < _frmMain.ListSaleFlow.Count; idx++)
                {
                    goodsDetail.AppendFormat("{{\"goods_id\":\"{0}\",\"alipay_goods_id\":null,", _frmMain.ListSaleFlow[idx].item_no)
                        .AppendFormat("\"goods_name\":\"{0}\",\"quantity\":\"{1}\",", _frmMain.ListSaleFlow[idx].item_name, _frmMain.ListSaleFlow[idx].sale_qnty)
                        .AppendFormat("\"price\":\"{0}\",\"goods_category\":null,", _frmMain.ListSaleFlow[idx].sale_price)
                        .Append("\"body\":null}");
                    if (idx < _frmMain.ListSaleFlow.Count - 1)
                    {
                        goodsDetail.Append(",");
                    }
                }
                goodsDetail.Append("]");
                path = Application.StartupPath + "\\aliv2gd.txt";
                File.WriteAllText(path, goodsDetail.ToString(), Encoding.UTF8);
            }
            // AliV2Input.ini passes the transaction context to AliV2CR.exe; flow_no is a fresh
            // flow number that is checked again later against the returned out_trade_no.
            path = Application.StartupPath + "\\AliV2Input.ini";
            string flowno = GFunc.GetFlowNo();
            // Without a lock number the softdog id falls back to a fixed string of eight zeros.
            string softdogId = SIString.TryStr(LockInfo.LockNo);
            if (string.IsNullOrEmpty(softdogId))
            {
                softdogId = "00000000";
            }
            SIIniFile.SetLocalSysParam("alipay", "store_id", GParam.Alipay_storeid, path);
            SIIniFile.SetLocalSysParam("alipay", "app_name", "秤心管家3", path);
            SIIniFile.SetLocalSysParam("alipay", "subject", "条码支付-" + GSale.BranchName, path);
            SIIniFile.SetLocalSysParam("alipay", "softdog_id", softdogId, path);
            // sell_way is A for a sale and B for anything else.
            SIIniFile.SetLocalSysParam("alipay", "sell_way", _frmMain.CurSaleWay == Enums.PosSaleWay.Sale ? "A" : "B", path);
            SIIniFile.SetLocalSysParam("alipay", "flow_no", flowno, path);
            SIIniFile.SetLocalSysParam("alipay", "branch_no", GSale.BranchNo, path);
            SIIniFile.SetLocalSysParam("alipay", "refund_amount", refAmt.ToString(), path);
            SIIniFile.SetLocalSysParam("alipay", "discountable_amount", discountAmt.ToString(), path);
            SIIniFile.SetLocalSysParam("alipay", "undiscountable_amount", undiscountAmt.ToString(), path);
            SIIniFile.SetLocalSysParam("alipay", "is_isv_auth", GParam.Alipay_authorize ? "1" : "0", path);
            // The presence of the program is checked only after the input files have been written,
            // so a missing program still leaves those files behind.
            path = Application.StartupPath + "\\AliV2CR.exe";
            if (!File.Exists(path))
            {
                ShowMessage("没有支付服务程序AliV2CR.exe！");
                return false;
            }
            ShowMessage("正在等待支付宝交易，请稍等.....");
            // The command line joins app id, amount, original trade reference and WCF address with
            // the literal separator [sp], e.g. "appid[sp]70[sp][sp]host" on a sale, where the
            // reference is empty.
            string cmdLine = string.Format("{0}[sp]{1}[sp]{2}[sp]{3}", GParam.Alipay_appid, payamt, refundAuthCode, GParam.WCFIP);
            // Builds a pay-log entry of the ini values and of the command line before the program
            // is launched.
            StringBuilder logBuilder = new StringBuilder();
            logBuilder.Append("写入AliV2Input.ini文件的各参数值：\r\n{");
            logBuilder.Append("store_id：");
            logBuilder.Append(GParam.Alipay_storeid);
            logBuilder.Append(",app_name：秤心管家,subject：条码支付-");
            logBuilder.Append(GVar.BranchName);
            logBuilder.Append(",softdog_id：");
            logBuilder.Append(softdogId);
            logBuilder.Append(",sell_way：");
            logBuilder.Append("A");
            logBuilder.Append(",flow_no：");
            logBuilder.Append(flowno);
            logBuilder.Append(",branch_no：");
            logBuilder.Append(GVar.BranchNo);
            logBuilder.Append(",refund_amount：");
            logBuilder.Append("0");
            logBuilder.Append(",discountable_amount：");
            logBuilder.Append("0");
            logBuilder.Append(",undiscountable_amount：");
            logBuilder.Append(payamt.ToString());
            logBuilder.Append("}\r\n");
            logBuilder.Append("启动支付宝[2.0]程序时传入参数：\r\n{");
            logBuilder.Append(cmdLine);
            logBuilder.Append("}\r\n");
            GLog.WritePayLog(logBuilder.ToString(), null);
            // Any old result file is deleted before launch so that its absence after exit can be
            // read as a cancellation. If it cannot be deleted the payment is abandoned rather than
            // reading a result left by an earlier run.
            string resultFile = Path.Combine(Application.StartupPath, "AliV2Result.ini");
            if (File.Exists(resultFile))
            {
                try
                {
                    // Normal attributes are set first because File.Delete throws on a read-only
                    // file.
                    File.SetAttributes(resultFile, FileAttributes.Normal);
                    File.Delete(resultFile);
                }
                catch (Exception ex)
                {
                    string errMsg = "删除文件时异常，请手动删除此文件：" + resultFile + " \r\n异常信息:" + ex.Message;
                    GLog.WritePayLog(errMsg, null);
                    MsgBox.Show(errMsg);
                    return false;
                }
            }
            try
            {
                GLog.WritePayLog(string.Format("启动了支付程序:{0}", path), null);
                // On returns the balance panel is laid out, refreshed and shown first, and the
                // launch runs through Invoke. In both branches WaitForExit blocks the calling
                // thread, so the form does not respond until the payment program exits.
                if (_frmMain.CurSaleWay == Enums.PosSaleWay.RetSale)
                {
                    tblPanelBalance.ResumeLayout();
                    tblPanelBalance.Refresh();
                    tblPanelBalance.Show();
                    this.Invoke(new EventHandler((s, e) =>
                    {
                        ProcessStartInfo startInfo = new ProcessStartInfo();
                        startInfo.FileName = path;
                        startInfo.Arguments = cmdLine;
                        Process process = new Process();
                        process.StartInfo = startInfo;
                        process.Start();
                        process.WaitForExit();
                    }));
                }
                else
                {
                    ProcessStartInfo startInfo = new ProcessStartInfo();
                    startInfo.FileName = path;
                    startInfo.Arguments = cmdLine;
                    Process process = new Process();
                    process.StartInfo = startInfo;
                    process.Start();
                    process.WaitForExit();
                }
                GLog.WritePayLog(string.Format("支付程序已退出:{0}", path), null);
            }
            catch (Exception ex)
            {
                string errMsg = "启动/运行程序时异常：" + ex.Message;
                GLog.WritePayLog(errMsg, null);
                MsgBox.Show(errMsg);
                return false;
            }
            // A missing result file after exit counts as a cancellation and is logged only to the
            // pay log, with no mobile-pay record.
            path = Application.StartupPath + "\\AliV2Result.ini";
            if (!File.Exists(path))
            {
                GLog.WritePayLog("AliV2Result.ini不存在，程序判断为取消支付宝支付\r\n", null);
                return false;
            }
            // tradeflag defaults to 0, so a result file without that key also counts as a
            // cancellation; a cancellation writes a mobile-pay record with status 0.
            string tradeflag = SIIniFile.GetLocalSysParam("alipay", "tradeflag", "0", path);
            GLog.WritePayLog(string.Format("环节检测 tradeflag:{0}", tradeflag), null);
            if (tradeflag == "0")
            {
                logBuilder = new StringBuilder();
                logBuilder.Append("支付宝[2.0]程序返回数据：\r\n{ tradeflag:");
                logBuilder.Append(tradeflag);
                logBuilder.Append("}，程序判断为取消支付宝支付\r\n");
                GLog.WritePayLog(logBuilder.ToString(), null);
                ShowMessage("取消付款!");
                AddMobilePayLog(payinfo.pay_way, flowno, payinfo.PayMemo, "0", "取消付款！", payamt);
                return false;
            }
            // IsUseAliPay is set as soon as a non-zero tradeflag is read, before the out_trade_no
            // check, so it stays true even when that check rejects the result.
            IsUseAliPay = true;
            string tradeNo = SIIniFile.GetLocalSysParam("alipay", "trade_no", string.Empty, path);
            string receiptAmount = SIIniFile.GetLocalSysParam("alipay", "receipt_amount", "0", path);
            // If receipt_amount cannot be parsed, TryParse leaves _alipayActullyPayAmt at zero.
            decimal.TryParse(receiptAmount, out _alipayActullyPayAmt);
            string outTradeNo = SIIniFile.GetLocalSysParam("alipay", "out_trade_no", "", path);
            GLog.WritePayLog(string.Format("环节检测 out_trade_no:{0}", outTradeNo), null);
            if (_frmMain.CurSaleWay == Enums.PosSaleWay.Sale)
            {
                // On sales the merchant order number must contain the flow_no sent in the ini
                // file, which ties the result to this transaction. Only then does trade_no become
                // the payment memo; on returns PayMemo keeps its looked-up value.
                if (!outTradeNo.Contains(flowno))
                {
                    logBuilder = new StringBuilder();
                    logBuilder.Append("支付宝[2.0]程序返回数据：\r\n{ tradeflag:");
                    logBuilder.Append(tradeflag);
                    logBuilder.Append(",trade_no:");
                    logBuilder.Append(payinfo.PayMemo != null ? payinfo.PayMemo : "");
                    logBuilder.Append(",out_trade_no:");
                    logBuilder.Append(outTradeNo != null ? outTradeNo : "");
                    logBuilder.Append("}，程序判断为支付宝支付失败\r\n");
                    GLog.WritePayLog(logBuilder.ToString(), null);
                    string errInfo = string.Format("交易有异常，商户单号[{0}]不包含业务流水号[{1}]", outTradeNo, flowno);
                    GLog.WritePayLog(errInfo, null);
                    MsgBox.Show(errInfo);
                    return false;
                }
                payinfo.PayMemo = tradeNo;
            }
            logBuilder = new StringBuilder();
            logBuilder.Append("支付宝[2.0]程序返回数据：\r\n{ tradeflag:");
            logBuilder.Append(tradeflag);
            logBuilder.Append(",trade_no:");
            logBuilder.Append(payinfo.PayMemo != null ? payinfo.PayMemo : "");
            logBuilder.Append(",out_trade_no:");
            logBuilder.Append(outTradeNo != null ? outTradeNo : "");
            logBuilder.Append("},程序判断为支付宝支付成功\r\n");
            GLog.WritePayLog(logBuilder.ToString(), null);
            // Zero marks "keep the new balance": PayAmt returning true sets oldbalancePayAmt to 0
            // and the finally block leaves _balancePayAmt alone, while a false result puts the
            // saved balance back. A balance that was zero beforehand is likewise left as it is.
            decimal oldbalancePayAmt = _balancePayAmt;
            try
            {
                // On the first tender of a RealPay bill, when the amount equals the total in size,
                // the balance is set to _totalAmt for the PayAmt call.
                if (GParam.RealPay && _listPayFlow.Count == 0 && Math.Abs(payamt) == Math.Abs(_totalAmt))
                {
                    _balancePayAmt = _totalAmt;
                }
                if (PayAmt(payinfo, payamt))
                {
                    oldbalancePayAmt = 0;
                }
                else
                {
                    // When Alipay has taken the money but PayAmt returns false, this is only
                    // logged, and the method still goes on to report success.
                    GLog.WritePayLog(string.Format("支付宝[2.0]支付成功，结算失败[{0},{1},{2}]", flowno, DateTime.Now, payinfo.PayMemo), null);
                }
                // The status 1 mobile-pay record is written whether PayAmt succeeded or not.
                AddMobilePayLog(payinfo.pay_way, flowno, payinfo.PayMemo, "1", "", payamt);
            }
            finally
            {
                if (oldbalancePayAmt != 0m)
                {
                    _balancePayAmt = oldbalancePayAmt;
                }
            }
            // Returns true whenever Alipay reported success, whatever PayAmt returned.
            return true;
        }

        /// <summary>
        /// 现金付款
        /// </summary>
        /// <returns> 现金付款成功返回TRUE，否则返回FALSE</returns>
        public bool PayWayForRMB()
        {
            if (_frmMain.PosState != Enums.PosOpState.Normal)
            {
                ShowMessage("当前状态，此功能键无效!");
                return false;
            }
            // The cash amount is the value typed into the input box.
            decimal payamt = SIString.TryDec(txtPayInput.Text);
            //应付为0则不进行下列操作
            if (SIString.TryDec(lbRemainAmt.Text) == 0 && ListPayFlow.Count > 0)
            {
                // A zero remaining amount with tenders already recorded is treated as an
                // inconsistent bill, and the form is closed through the escape button's click
                // handler.
                MsgBox.Show("注意：本单异常,系统将退出当前结算界面,请重新结算！", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                picPayNum_Click(btnFuncEsc, null);
                return false;
            }

            // A non-empty WddSheetNo marks a micro-order bill, and such a bill can only be settled
            // with cash while connected.
            if (!GConn.IsConnectServer && !string.IsNullOrEmpty(_frmMain.WddSheetNo))
            {
                MsgBox.Show("微订单结算必须联网！");
                return false;
            }
            // Zero input is refused unless the remaining amount is zero too, so a zero bill with
            // no tenders yet can still be closed with cash, e.g. remaining 0 with input 0 passes,
            // while remaining 5 with input 0 is refused.
            if (payamt == 0 && payamt != SIString.TryDec(lbRemainAmt.Text))
            {
                (txtPayInput as TextBox).Focus();
                (txtPayInput as TextBox).SelectAll();
                ShowMessage("请输入付款金额!");
                return false;
            }
            t_bd_payment_info payinfo = _payBll.GetPayWayInfo(FrmPay.COIN_RMB);
            if (payinfo == null || payinfo.available == false)
            {
                (txtPayInput as TextBox).Focus();
                (txtPayInput as TextBox).SelectAll();
                if (payinfo == null)
                {
                    ShowMessage("RMB付款方式数据残缺!");
                }
                else
                {
                    ShowMessage("付款方式[" + payinfo.pay_name + "]已经禁用,不允许付款!");
                }
                return false;
            }
            // PayAmt's result is ignored and the handler always returns true after this point.
            PayAmt(payinfo, payamt);
            return true;
        }

        /// <summary>
        /// 银行卡付款
        /// </summary>
        /// <returns></returns>
        public bool PayWayForCRD()
        {
            if (_frmMain.PosState != Enums.PosOpState.Normal)
            {
                ShowMessage("当前状态，此功能键无效!");
                return false;
            }
            decimal payedamt = GetTotalPayedAmt();
            // Sizes are compared so the same check works for the negative balances of returns,
            // e.g. a balance of -50 with -50 already paid gives 0 and is blocked.
            if (Math.Abs(_balancePayAmt) - Math.Abs(payedamt) <= 0)
            {
                ShowMessage("已付款完毕,已付款金额不能大于应付金额！");
                return false;
            }
            t_bd_payment_info payinfo = _payBll.GetPayWayInfo("CRD");
            if (payinfo == null || payinfo.available == false)
            {
                (txtPayInput as TextBox).Focus();
                (txtPayInput as TextBox).SelectAll();
                if (payinfo == null)
                {
                    ShowMessage("CRD付款方式数据残缺!");
                }
                else
                {
                    ShowMessage("付款方式[" + payinfo.pay_name + "]已经禁用,不允许付款!");
                }
                return false;
            }
            // PayCardName is the label for the card number field in the dialog that follows.
            payinfo.PayCardName = "银行卡号:";

            decimal payamt = 0;
            // The starting amount follows the same rule as Alipay: the full total on the first
            // RealPay tender, otherwise the remainder.
            if (GParam.RealPay && _listPayFlow.Count == 0)
            {
                payamt = _totalAmt;
            }
            else
            {
                payamt = _balancePayAmt - payedamt;
            }
            Bank bank = UnionPayFunc.GetBank();//外设设置-银联接口设置，选择的一个银联接口方式
            bool falg = true;
            // The UnionPay dialog is used only when the chosen bank interface is enabled and
            // UnionPay is switched on; otherwise the plain payment-way dialog takes the card
            // tender.
            if (bank.IsEnable == 1 && GParam.IsShow_UnionPay)//启用了银联接口设置
            {
                // An empty PayNo or 00 means no UnionPay method has been chosen.
                if (bank.PayNo.Length == 0 || bank.PayNo == "00")
                {
                    MsgBox.Show("未设置银联支付接口！\n请在[外设设置-银联接口设置]中选择一种支付方式");
                    return false;
                }
                FrmUnionPay frmUnionPay = null;
                // A positive balance uses the sale constructor; a zero or negative balance uses
                // the constructor that also takes the return info.
                if (_balancePayAmt > 0)
                {
                    frmUnionPay = new FrmUnionPay(payinfo, payamt, bank);
                }
                else
                {
                    frmUnionPay = new FrmUnionPay(_frmMain.RetInfo, payinfo, payamt, bank);
                }
                frmUnionPay.ShowDialog();
                // IsCancel true means the cashier cancelled. RetAmt from the dialog replaces the
                // proposed amount, and the tender is renamed for UnionPay.
                falg = frmUnionPay.IsCancel;
                payamt = frmUnionPay.RetAmt;
                payinfo.pay_name = "银联支付";
            }
            else
            {
                FrmPayWay frmpaymkm = new FrmPayWay(payinfo, payamt);
                frmpaymkm.ShowDialog();
                falg = frmpaymkm.IsCancel;
                payamt = frmpaymkm.RetAmt;
            }
            if (falg)
            {
                ShowMessage("取消付款！");
                return false;
            }
            // The dialog may return more than the balance. When the card amount is smaller than
            // the total in size but larger than the balance, the balance is raised to it for
            // PayAmt; e.g. total 100, balance 60 and card 80 make the balance 80. The finally
            // block restores the old balance unless PayAmt returns true.
            decimal oldbalancePayAmt = _balancePayAmt;
            try
            {
                if (Math.Abs(payamt) < Math.Abs(_totalAmt))
                {
                    if (Math.Abs(payamt) > Math.Abs(_balancePayAmt))
                    {
                        _balancePayAmt = payamt;
                    }
                }
                else if (GParam.RealPay && _listPayFlow.Count == 0 && Math.Abs(payamt) == Math.Abs(_totalAmt))
                {
                    _balancePayAmt = _totalAmt;
                }
                if (PayAmt(payinfo, payamt))
                {
                    oldbalancePayAmt = 0;
                }
            }
            finally
            {
                if (oldbalancePayAmt != 0m)
                {
                    _balancePayAmt = oldbalancePayAmt;
                }
            }
            // Returns true after a non-cancelled dialog even when PayAmt returns false.
            return true;
        }

        /// <summary>
        /// 购物券付款
        /// </summary>
        /// <returns></returns>
        public bool PayWayForGWQ()
        {
            if (_frmMain.PosState != Enums.PosOpState.Normal)
            {
                ShowMessage("当前状态，此功能键无效!");
                return false;
            }
            decimal payedamt = GetTotalPayedAmt();
            if (Math.Abs(_balancePayAmt) - Math.Abs(payedamt) <= 0)
            {
                ShowMessage("已付款完毕,已付款金额不能大于应付金额！");
                return false;
            }
            // When voucher checking is on, the voucher has to be verified, which needs a server
            // connection.
            if (GParam.IsCertUse && !GConn.IsConnectServer)
            {
                MsgBox.Show("礼券需要检查有效性，必须在联网下使用！");
                return false;
            }

            // Vouchers are booked under the payment code SHP.
            t_bd_payment_info payinfo = _payBll.GetPayWayInfo("SHP");
            if (payinfo == null || payinfo.available == false)
            {
                (txtPayInput as TextBox).Focus();
                (txtPayInput as TextBox).SelectAll();
                if (payinfo == null)
                {
                    ShowMessage("SHP付款方式数据残缺!");
                }
                else
                {
                    ShowMessage("付款方式[" + payinfo.pay_name + "]已经禁用,不允许付款!");
                }
                return false;
            }
            payinfo.PayCardName = "购物券号:";
            // The dialog gets the remaining amount, the full balance and the main form, and its
            // RetAmt becomes the tender amount.
            FrmPayWay frmshopping = new FrmPayWay(payinfo, _balancePayAmt - payedamt, _balancePayAmt, _frmMain);
            frmshopping.ShowDialog();
            if (frmshopping.IsCancel)
            {
                ShowMessage("取消付款！");
                return false;
            }

            if (_frmMain.CurSaleWay == Enums.PosSaleWay.Sale)
            {
                // Checking applies on sales when it is on globally or when the dialog asked for it
                // through _needCertUse, and only while online.
                if (GParam.IsCertUse || frmshopping._needCertUse)
                {
                    if (GConn.IsConnectServer)
                    {
                        //检查礼券号
                        foreach (t_rm_payflow info in this._bindingPayFlow)
                        {
                            // A voucher number already among the bound SHP tenders is refused;
                            // Object.Equals also treats two null card numbers as equal.
                            if (info.pay_way == "SHP" && Object.Equals(info.card_no, payinfo.PayCardNo))
                            {
                                MsgBox.Show(string.Format("礼券号[{0}]已经使用！", info.card_no));
                                return false;
                            }
                        }
                    }
                }
            }
            PayAmt(payinfo, frmshopping.RetAmt);
            return true;
        }

        /// <summary>
        /// 支票付款
        /// </summary>
        /// <returns></returns>
        public bool PayWayForCHQ()
        {
            if (_frmMain.PosState != Enums.PosOpState.Normal)
            {
                ShowMessage("当前状态，此功能键无效!");
                return false;
            }
            // The cheque handler repeats the card handler's check that something is still left to
            // pay.
            decimal payedamt = GetTotalPayedAmt();
            if (Math.Abs(_balancePayAmt) - Math.Abs(payedamt) <= 0)
            {
                ShowMessage("已付款完毕,已付款金额不能大于应付金额！");
                return false;
            }
            //获取付款相关的流水信息
            t_bd_payment_info payinfo = _payBll.GetPayWayInfo("CHQ");
            if (payinfo == null || payinfo.available == false)
            {
                (txtPayInput as TextBox).Focus();
                (txtPayInput as TextBox).SelectAll();
                if (payinfo == null)
                {
                    ShowMessage("CHQ付款方式数据残缺!");
                }
                else
                {
                    ShowMessage("付款方式[" + payinfo.pay_name + "]已经禁用,不允许付款!");
                }
                return false;
            }
            // PayCardName is the label for the cheque number field in the dialog.
            payinfo.PayCardName = "支票号码:";
            // The dialog proposes the remaining amount, and the tender uses the dialog's RetAmt.
            FrmPayWay frmchk = new FrmPayWay(payinfo, _balancePayAmt - payedamt);
            frmchk.ShowDialog();
            if (frmchk.IsCancel)
            {
                ShowMessage("取消付款！");
                return false;
            }
            PayAmt(payinfo, frmchk.RetAmt);
            return true;
        }

        /// <summary>
        /// 积分付款
        /// </summary>
        /// <returns></returns>
        public bool PayWayForScore()
        {
            if (_frmMain.PosState != Enums.PosOpState.Normal)
            {
                ShowMessage("当前状态，此功能键无效!");
                return false;
            }
            if (!GConn.IsConnectServer)
            {
                ShowMessage("必须为联网状态才可使用本功能！");
                return false;
            }
            // Points can only be used after a member card has been entered on the main form.
            if (!_frmMain.VipSaleState)
            {
                ShowMessage("请先输入会员卡后才能使用积分付款功能！");
                return false;
            }
            decimal payedamt = GetTotalPayedAmt();
            //获取付款相关的流水信息
            t_bd_payment_info payinfo = _payBll.GetPayWayInfo("VIP");
            if (payinfo == null || payinfo.available == false)
            {
                (txtPayInput as TextBox).Focus();
                (txtPayInput as TextBox).SelectAll();
                if (payinfo == null)
                {
                    ShowMessage("积分付款(VIP)付款方式数据残缺!");
                }
                else
                {
                    ShowMessage("付款方式[" + payinfo.pay_name + "]已经禁用,不允许付款!");
                }
                return false;
            }
            //积分抵现
            decimal HaveBeenPayedAmt = 0m;

            // Adds up the converted amounts of earlier VIP tenders, with the pay_way compared
            // case-insensitively, so the points dialog knows how much has already been redeemed,
            // e.g. two earlier points tenders of 5 and 3 pass 8.
            foreach (t_rm_payflow flow in _listPayFlow)
            {
                if (flow.pay_way.ToUpper() == "VIP")
                {
                    HaveBeenPayedAmt += flow.convert_amt;
                }
            }
            // Each points payment gets its own payment flow number for the dialog.
            string flowno = GFunc.GetFlowNo();//支付流水
            t_rm_vip_info retVipInfo = null;
            // With WCF on, fresh member data is fetched from the service by card id, and the new
            // object is replaced at once by the result of that call; otherwise the cached VipInfo
            // of the main form is used.
            if (EVMETOR.FOOD.Common.AppInfo.EnableWCF)
            {
                string cardid = _frmMain.VipInfo.card_id;
                retVipInfo = new t_rm_vip_info();
                retVipInfo = _vipBll.GetVipInfoForService(cardid);
            }
            FrmPayScore pay = null;
            if (EVMETOR.FOOD.Common.AppInfo.EnableWCF)
            {
                pay = new FrmPayScore(flowno, GSale.CashierNo, retVipInfo, _balancePayAmt - payedamt, HaveBeenPayedAmt, ListPayFlow);
            }
            else
            {
                pay = new FrmPayScore(flowno, GSale.CashierNo, _frmMain.VipInfo, _balancePayAmt - payedamt, HaveBeenPayedAmt, ListPayFlow);
            }
            pay.ShowDialog();
            if (pay.IsCancel)
            {
                ShowMessage("取消付款！");
                return false;
            }
            // The dialog's memo is kept in _remark, and its ReturnMoney is the tender amount.
            _remark = pay.ReturnMemo;
            PayAmt(payinfo, pay.ReturnMoney);
            return true;
        }

        /// <summary>
        /// 订金抵现
        /// </summary>
        /// <returns></returns>
        public bool PayWayForOrder()
        {
            // Only one deposit tender is allowed per bill, and this is checked before
            // connectivity.
            foreach (t_rm_payflow info in _listPayFlow)
            {
                if (info.pay_way == "DJF")
                {
                    ShowMessage("当前已存在订金付款,不允许继续使用订金付款!");
                    return false;
                }
            }
            if (!GConn.IsConnectServer)
            {
                MsgBox.Show("断网状态不允许使用订金付款!");
                return false;
            }
            // The order query dialog is opened in DJ mode to pick a deposit order.
            FrmQuerySaleOrder fqso = new FrmQuerySaleOrder("DJ");
            fqso.ShowDialog();
            if (fqso.IsCancel)
            {
                ShowMessage("取消订金付款!");
                return false;
            }
            string flwno = fqso.RetFlwoNo;
            // An empty flow number from the dialog ends the handler quietly, with no message.
            if (flwno == string.Empty)
            {
                return false;
            }
            else
            {
                DshBll salespeBll = new DshBll();
                // _order_salespe_info is stored before the DJF lookup, so it stays set even when
                // that payment way is then refused.
                _order_salespe_info = salespeBll.GetSaleOrderBill(flwno, GSale.StoreNo, "DJ");
                if (_order_salespe_info == null)
                {
                    ShowMessage("选择的订金单号无效,请重新输入！");
                    _frmMain.ClearInput();
                    return false;
                }
                t_bd_payment_info payinfo = _payBll.GetPayWayInfo("DJF");
                if (payinfo == null || payinfo.available == false)
                {
                    (txtPayInput as TextBox).Focus();
                    (txtPayInput as TextBox).SelectAll();
                    if (payinfo == null)
                    {
                        ShowMessage("订金付款(DJF)付款方式数据残缺!");
                    }
                    else
                    {
                        ShowMessage("付款方式[" + payinfo.pay_name + "]已经禁用,不允许付款!");
                    }
                    return false;
                }

                // The tender amount is the sale_amt of the chosen deposit order.
                PayAmt(payinfo, _order_salespe_info.sale_amt);
                return true;
            }
        }

        /// <summary>
        /// 挂账付款
        /// </summary>
        /// <returns></returns>
        public bool PayWayForGua()
        {
            if (!GConn.IsConnectServer)
            {
                MsgBox.Show("断网状态下，此功能键无效!");
                return false;
            }
            // On-account payment is refused on returns.
            if (_frmMain.CurSaleWay == Enums.PosSaleWay.RetSale)
            {
                ShowMessage("当前状态，此功能键无效!");
                return false;
            }
            // The remaining amount shown on the label must be positive before anything can be put
            // on account.
            decimal payamt = SIString.TryDec(lbRemainAmt.Text);
            if (payamt <= 0)
            {
                MsgBox.Show("应收金额为0，无需挂账！");
                txtPayInput.Focus();
                return false;
            }
            // Only one on-account tender is allowed per bill.
            foreach (t_rm_payflow info in _listPayFlow)
            {
                if (info.pay_way == "GZH")
                {
                    ShowMessage("当前已存在挂账付款,不允许继续使用挂账!");
                    return false;
                }
            }
            // The typed amount must be positive, and it, not the remaining amount, becomes both
            // the tender and the account record's sale_amt.
            decimal newpayamt = SIString.TryDec(txtPayInput.Text);
            if (newpayamt <= 0)
            {
                MsgBox.Show("请输入挂账金额！");
                txtPayInput.Focus();
                return false;
            }
            // The order dialog in GZ mode picks the account record for the current member.
            FrmGetOrder fgod = new FrmGetOrder("GZ", _frmMain.VipInfo);
            fgod.ShowDialog();
            if (fgod.IsCancel)
            {
                ShowMessage("取消挂账操作！");
                _frmMain.ClearInput();
                return false;
            }
            t_rm_salespe_info salespe = fgod.RetSaleflow;
            salespe.sale_amt = newpayamt;
            // _gz_salespe_info is stored with the typed amount before the GZH lookup, so it stays
            // set even when that payment way is refused.
            _gz_salespe_info = salespe;
            t_bd_payment_info payinfo = _payBll.GetPayWayInfo("GZH");
            if (payinfo == null || payinfo.available == false)
            {
                (txtPayInput as TextBox).Focus();
                (txtPayInput as TextBox).SelectAll();
                if (payinfo == null)
                {
                    ShowMessage("挂账(GZH)付款方式数据残缺!");
                }
                else
                {
                    ShowMessage("付款方式[" + payinfo.pay_name + "]已经禁用,不允许付款!");
                }
                return false;
            }
            List<t_rm_salespe_info> salespeList = new List<t_rm_salespe_info>();
            salespeList.Add(salespe);
            // PayAmt's result is ignored, and the handler returns true.
            PayAmt(payinfo, newpayamt);
            return true;
        }
    }
}
