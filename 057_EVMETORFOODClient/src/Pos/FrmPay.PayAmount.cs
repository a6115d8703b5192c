/*
 * Completes one tender on the payment form. It checks the amount, builds a payment row converted
 * at the tender's rate, and appends it to the payment list together with any change, split-voucher
 * or rounding rows. If the tender leaves an amount owing, the rows are saved for power-loss
 * recovery and the call returns true so another tender can be entered. Once the sale is covered,
 * it checks stored-value card balances, runs the KeZhi settlement or refund calls and saves
 * through PayOperForUpdateDataBll, then records the last-sheet summary, clears the recovery data,
 * opens the drawer and prints. Failures either return false, sometimes after removing stored-value
 * rows, or close the form with _retType set to -1.
 */
using System;
using FrmBase = EVMETOR.Win.FrmBase;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Windows.Forms;
using EVMETOR.FOOD;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.Base.Model;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Model.Pos.Enums;
using EVMETOR.Renbenor.Util;
using System.Collections.Generic;
using System.Threading;
using EVMETOR.FOOD.Device.Balance;
using EVMETOR.FOOD.Device.Printer.LabelPrinter;
using EVMETOR.FOOD.Device;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.FOOD.Client.Common;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using EVMETOR.FOOD.VIP;
using KzMemberPay.Model;
using KzMemberPay.Command;
namespace EVMETOR.FOOD.Client.Pos
{
    using t_bd_payment_info = EVMETOR.FOOD.Base.t_bd_payment_info;
    public partial class FrmPay : FrmBase
    {
        #region 付款处理
        /// <summary>
        /// Returns false when the tender is refused or a later check fails. Returns true both when
        /// an amount is still owing, so the form stays open for the next tender, and when the sale
        /// has been completed. payAmt is in the tender's own currency. The fields _totalAmt,
        /// _balancePayAmt and the payment list carry the sale's state from one call to the next for
        /// the same sale.
        /// </summary>
        public bool PayAmt(t_bd_payment_info payInfo, decimal payAmt)
        {
            //只能在销售状态和请求转换状态下付款 
            if (_frmMain.PosState != PosOpState.SaleOper)
            {
                // Any POS state other than SaleOper rejects the tender with a message before
                // anything is recorded.
                ShowMessage("当前状态，此功能键无效!");
                return false;
            }
            #region 输入金额异常判断
            // A PosDealMaxAmt of 0 turns the ceiling off; otherwise an input above it is refused,
            // e.g. limit 5000 and input 6000 returns false with nothing added. The test uses the
            // raw input, before the sign flip and rate conversion below.
            if (payAmt > GParam.PosDealMaxAmt && GParam.PosDealMaxAmt != 0)
            {
                ShowMessage(string.Format("超过结算最大金额：{0} !", GParam.PosDealMaxAmt.ToString("N2")));
                return false;
            }
            #endregion
            decimal convertAmt = 0;//折合金额
            decimal chgAmt = 0;//找赎零
            // totalPayAmt is what earlier tenders of this sale already cover, read before the
            // current row is added; every change, cap and rounding step below relies on it
            // excluding this tender.
            decimal totalPayAmt = GetTotalPayedAmt();
            // A negative sale total means a return, so the input is forced negative to match the
            // sign of the amount owed; e.g. total -45 and input 50 become -50.
            if (_totalAmt < 0)
                payAmt = -Math.Abs(payAmt);
            _currentRate = payInfo.rate;
            // VIP tenders are taken at face value with no rate applied, while other tenders are
            // multiplied by the rate. Both are rounded to two decimals through the "0.00" format,
            // e.g. 10 at rate 0.8567 gives 8.567 and is kept as 8.57.
            if (payInfo.pay_way.Equals("VIP"))
            {
                decimal payAmtTmp = payAmt;
                //会员付款不做抹零
                convertAmt = SIString.TryDec(payAmtTmp.ToString("0.00"));
            }
            else
            {
                //需要将输入的付款金额折算成有效付款金额:(支付方式金额=输入金额*汇率)
                decimal payAmtTmp = payAmt * payInfo.rate;
                convertAmt = SIString.TryDec(payAmtTmp.ToString("0.00"));
            }
            //以有效付款金额计算找赎：已付款金额+本次折合金额-应付款金额=找零金额
            decimal dChg = totalPayAmt + convertAmt - _balancePayAmt;
            // Positive chgAmt means this tender overpays, negative means something is still owed.
            // Example: owed 100, earlier tenders 30, this tender 80 gives 10 change, while a
            // tender of 50 gives -20. In returns the signs are reversed, which is why later tests
            // pair Sale with > 0 and Return with < 0.
            chgAmt = SIString.TryDec(dChg.ToString("0.00"));
            //如果此时支付方式不是找零方式也不是代金券，则判断是否输入了大于应付金额的值
            if (payInfo.pay_way != "SHP" && payInfo.pay_way != "DJF")
            {
                // The change ceiling applies only to sales, only to tenders other than SHP and
                // DJF, and only while GParam.IsChgAmtNotLimit is set. With GivChgMaxAmt 20, a
                // change of 25 is refused, and the input box is focused and selected so the
                // cashier can retype.
                if (_frmMain.CurSaleWay == PosSaleWay.Sale)
                {
                    if (GParam.IsChgAmtNotLimit)
                    {
                        if (chgAmt > GParam.GivChgMaxAmt)
                        {
                            txtPayInput.Focus();
                            txtPayInput.SelectAll();
                            ShowMessage("找零金额不能超过" + GParam.GivChgMaxAmt.ToString("0.00") + ",请重新输入付款金额!");
                            return false;
                        }
                    }
                }
            }
            else
            {
                if (payInfo.pay_way == "SHP")
                {
                    #region 输入金额异常判断
                    if (payAmt > GParam.PosDealMaxAmt && GParam.PosDealMaxAmt != 0)
                    {
                        ShowMessage(string.Format("超过结算最大金额：{0} !", GParam.PosDealMaxAmt.ToString("N2")));
                        return false;
                    }
                    #endregion
                }
            }
            #region 定义日志对象及相关变量
            // now is fixed once and passed with every monitor entry of this call, while date is
            // refreshed per entry. ts first holds a stage's start time in milliseconds and is then
            // replaced by elapsed minus start, giving that stage's duration; every timed stage
            // below repeats this pattern.
            string now = DateTime.Now.ToString("yyMMddHHmmssfff");
            Stopwatch oTest = new Stopwatch();
            string methodName = "----付款----";
            int ts = 0;
            string date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff");
            List<t_sys_monitoring_log> monitorItem = null;
            // The monitor list and stopwatch are created only while IsRecordItemSLog is on, and
            // monitorItem is used only inside blocks guarded by the same flag.
            if (GLog.IsRecordItemSLog)
            {
                monitorItem = new List<t_sys_monitoring_log>();
                GLog.SetMornitorLog(monitorItem, now, methodName, ts, date);
                oTest.Start();//计算执行时间开始
            }
            #endregion
            #region 生成并保存付款流水，组织付款显示信息
            // payFlow is the row for this tender. Its amounts may still be cut back to the amount
            // owed by the change handling further down, after it has been added to the list. A
            // rate of exactly 1 records the currency as COIN_RMB, and any other rate uses the
            // tender's pay_way code. sell_way is the character whose code is the CurSaleWay value.
            t_rm_payflow payFlow = new t_rm_payflow();

            // A non-empty WddSheetNo replaces PayRemark, so every row of an order-linked sale
            // carries that number in remark. WddSheetNo is used again after saving to update the
            // order status, and it is cleared when a sale completes.
            if (!string.IsNullOrEmpty(_frmMain.WddSheetNo))
            {
                PayRemark = _frmMain.WddSheetNo;
            }
            payFlow.remark = PayRemark;
            //支付方式代码
            payFlow.pay_way = payInfo.pay_way;
            //支付方式名称
            payFlow.pay_name = payInfo.pay_name;
            //付款币种（人民币）
            payFlow.coin_no = (payInfo.rate == 1) ? COIN_RMB : payInfo.pay_way;
            //付款汇率
            payFlow.coin_rate = payInfo.rate;

            payFlow.sale_amount = _totalAmt;
            //付款金额（代找零方式为负数，用于累加）
            payFlow.pay_amount = payAmt;
            //折合人民币，收银方式为正，付款方式为负，
            payFlow.convert_amt = convertAmt;
            //流水方式标志

            payFlow.sell_way = Convert.ToChar(_frmMain.CurSaleWay).ToString();
            payFlow.card_no = SIString.TryStr(payInfo.PayCardNo).Trim();
            // The VIP card fields are filled only while VipSaleState is set, and VipInfo is then
            // read without a null check, so it must be present in that state.
            payFlow.card_id = _frmMain.VipSaleState ? SIString.TryStr(_frmMain.VipInfo.card_id).Trim() : string.Empty;
            payFlow.vip_no = _frmMain.VipSaleState ? SIString.TryStr(_frmMain.VipInfo.card_no).Trim() : string.Empty;
            //操作员
            payFlow.oper_id = GSale.CashierNo;
            //操作日期
            payFlow.oper_date = DateTime.Now;
            //原销售小票号（当退货时该值为被退货的销售流水号）
            payFlow.voucher_no = SIString.TryStr(_frmMain.RetInfo.ReturnSrcFlowNo).Trim();
            // For VIP tenders the memo comes from _remark, which is emptied straight away so the
            // text cannot attach to a later tender. Other tenders take the memo supplied with
            // payInfo.
            if (payFlow.pay_way == "VIP")
            {
                payFlow.memo = _remark;
                _remark = "";
            }
            else
            {
                //备注
                payFlow.memo = SIString.TryStr(payInfo.PayMemo).Trim();
            }
            payFlow.jf_flag = SIString.TryStr(payInfo.jf_flag).Trim();
            //会员名称
            payFlow.vip_name = payInfo.VipName;
            //储值卡余额
            payFlow.remain_amt = payInfo.remain_amt;
            // flow_id numbers rows from 1 in list order. It is taken from the current count just
            // before each Add, so the change and rounding rows that follow continue the sequence;
            // code that removes rows renumbers them the same way.
            payFlow.flow_id = _bindingPayFlow.Count + 1;
            // An empty salesperson id falls back to "9999"; the separate change rows copy this
            // value from payFlow.
            payFlow.sale_man = SIString.TryStr(GSale.SaleMan.sale_id).Trim() != string.Empty ? SIString.TryStr(GSale.SaleMan.sale_id).Trim() : "9999";

            if (_frmMain.CurSaleWay == PosSaleWay.Sale)
            {
                string flowNo = string.Empty;
                // In a sale, an SHP memo containing the online coupon marker carries a code after
                // its last "|". That code is sent to FrmScanCode.UseDiscountVoucherInfo until the
                // call succeeds or the cashier declines a retry. flowNo comes back holding the
                // message that is logged and shown.
                if (payFlow.pay_way.Equals("shp", StringComparison.CurrentCultureIgnoreCase)
                && payFlow.memo.IndexOf("线上优惠券") != -1)
                {
                    bool hasFinish = true;
                    while (hasFinish)
                    {
                        string code = payFlow.memo.Substring(payFlow.memo.LastIndexOf("|") + 1);
                        GLog.WriteSHPLog(true, "线上优惠券状态修改开始 单号：" + GFunc.GetFlowNo() + " 随机号：" + code);
                        if (!FrmScanCode.UseDiscountVoucherInfo(code, ref flowNo))
                        {
                            GLog.WriteSHPLog(true, flowNo);
                            // Declining the retry abandons the whole payment: _retType becomes -1,
                            // the form closes, and this row is never added to the list.
                            if (MsgBox.ShowYesNo(flowNo + "是否重试？") == DialogResult.No)
                            {
                                ShowMessage(flowNo);
                                _retType = -1;
                                this.Close();
                                return false;
                            }
                        }
                        else
                        {
                            // On success, the "|code" suffix is cut from the memo so the saved row
                            // keeps only the text before the last "|"; e.g. "线上优惠券|A1" becomes
                            // "线上优惠券".
                            payFlow.memo = payFlow.memo.Substring(0, payFlow.memo.LastIndexOf("|"));
                            hasFinish = false;
                            GLog.WriteSHPLog(true, "线上优惠券状态修改完成");
                        }
                    }
                }
            }
            //添加到购物篮
            _bindingPayFlow.Add(payFlow);

            // && binds tighter than ||, so this reads (Sale and change > 0) or (Return and change
            // < 0), meaning the tender overpays. Only then, and only online with IsVipSmallPay on
            // and a VIP card id present, can part of the change be offered to the card's wallet.
            if (_frmMain.CurSaleWay == PosSaleWay.Sale && chgAmt > 0 || _frmMain.CurSaleWay == PosSaleWay.Return && chgAmt < 0)
            {
                if (GConn.IsConnectServer)
                {
                    if (GParam.IsVipSmallPay)
                    {
                        if (_frmMain.VipSaleState && _frmMain.VipInfo != null && !string.IsNullOrEmpty(_frmMain.VipInfo.card_id))
                        {
                            if ((!(_frmMain.VipInfo.saving_flag == "1")) //如果储值卡没有被挂失
                                || GParam.IsSavSmallPay   //或者挂失的储值卡小数点后有零钱也转存
                                )
                            {
                                // smallAmt takes part of the change according to SmallPayNormSet.
                                // With change 12.34: the default keeps the part below one unit,
                                // 1234 % 100 / 100 = 0.34; case 0 gives 1234 % 10 / 100 = 0.04;
                                // case 2 gives 12.34 % 10 = 2.34; case 3 gives 12.34 % 100 =
                                // 12.34. Any other setting keeps the default.
                                decimal smallAmt = chgAmt * 100 % 100 / 100;
                                switch (GParam.SmallPayNormSet)
                                {
                                    case 0:
                                        {
                                            smallAmt = chgAmt * 100 % 10 / 100;
                                        }
                                        break;
                                    case 2:
                                        {
                                            smallAmt = chgAmt % 10;
                                        }
                                        break;
                                    case 3:
                                        {
                                            smallAmt = chgAmt % 100;
                                        }
                                        break;
                                }
                                // A zero result, e.g. change 12.00 under the default rule, skips
                                // the prompt. The prompt defaults to No, and only Yes passes the
                                // amount to VipSmallManage.
                                if (smallAmt > 0)
                                {
                                    if (MessageBox.Show("是否将零钱存进零钱包中?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                                    {
                                        VipSmallManage(true, smallAmt);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            #region 赠品控制
            // Gift control runs only in a normal sale that is now fully covered (change 0 or
            // more), with pos_Gift_exctrl on and gifts pending. The dictionary is then replaced
            // with an empty one, so a later call finds nothing left to apply.
            if (_frmMain.CurSaleWay == PosSaleWay.Sale && OperBll.dicGift != null && OperBll.dicGift.Count > 0 && GParam.pos_Gift_exctrl && chgAmt >= 0) //正销售
            {
                setGiftModel();
                OperBll.dicGift = new Dictionary<string, decimal>();
            }
            #endregion
            //处理找赎流水
            if (_frmMain.CurSaleWay == PosSaleWay.Sale && chgAmt > 0 || _frmMain.CurSaleWay == PosSaleWay.Return && chgAmt < 0)
            {
                // This uses the same overpay test as above, and four cases follow: SHP without
                // IsShpPayChg, DJF, GParam.RecordGivChg, or else shrinking payFlow itself. The
                // first three build a separate row, which is added after payFlow.
                t_rm_payflow chgPayFlow = null;
                if (payFlow.pay_way == "SHP" && !GParam.IsShpPayChg)
                {
                    chgPayFlow = new t_rm_payflow();
                    // The SHP row is cut back to the amount still owed, and the excess goes to a
                    // separate SHC row. Example: owed 100, nothing paid before, SHP 120 gives
                    // change 20, so the SHP row becomes 100 and the SHC row 20 with sell_way "A".
                    // In a return the SHC amounts are -chgAmt with sell_way "B". Both pay_amount
                    // and convert_amt receive the owed amount, with no rate applied.
                    payFlow.pay_amount = payFlow.convert_amt = _balancePayAmt - totalPayAmt;
                    chgPayFlow.pay_way = "SHC";
                    chgPayFlow.pay_name = "购物券(找)";
                    chgPayFlow.coin_no = COIN_RMB;
                    chgPayFlow.coin_rate = 1;
                    chgPayFlow.sale_amount = _totalAmt;
                    if (_frmMain.CurSaleWay == PosSaleWay.Return)
                    {
                        chgPayFlow.pay_amount = -chgAmt;
                        chgPayFlow.convert_amt = -chgAmt;
                        chgPayFlow.sell_way = "B";
                    }
                    else if (_frmMain.CurSaleWay == PosSaleWay.Sale)
                    {
                        chgPayFlow.pay_amount = chgAmt;
                        chgPayFlow.convert_amt = chgAmt;
                        chgPayFlow.sell_way = "A";
                    }
                    chgPayFlow.card_no = SIString.TryStr(payInfo.PayCardNo).Trim();
                    chgPayFlow.card_id = _frmMain.VipSaleState ? SIString.TryStr(_frmMain.VipInfo.card_id).Trim() : string.Empty;
                    chgPayFlow.vip_no = _frmMain.VipSaleState ? SIString.TryStr(_frmMain.VipInfo.card_no).Trim() : string.Empty;
                    //操作员
                    chgPayFlow.oper_id = GSale.CashierNo;
                    //操作日期
                    chgPayFlow.oper_date = payFlow.oper_date;
                    //原销售小票号（当退货时该值为被退货的销售流水号）
                    chgPayFlow.voucher_no = SIString.TryStr(_frmMain.RetInfo.ReturnSrcFlowNo).Trim();
                    chgPayFlow.jf_flag = SIString.TryStr(payInfo.jf_flag).Trim();
                    chgPayFlow.sale_man = payFlow.sale_man;
                    chgPayFlow.flow_id = _bindingPayFlow.Count + 1;
                }
                else if (payFlow.pay_way == "DJF")
                {
                    // DJF keeps its full amount, and the change is written as a negative COIN_RMB
                    // row at rate 1 with the same sell_way as payFlow. Example: owed 100, DJF 120
                    // gives change 20 and a row of -20.
                    chgPayFlow = new t_rm_payflow();
                    chgPayFlow.pay_way = COIN_RMB;
                    chgPayFlow.pay_name = "人民币";
                    chgPayFlow.sell_way = payFlow.sell_way;
                    chgPayFlow.coin_no = COIN_RMB;
                    chgPayFlow.coin_rate = 1;
                    chgPayFlow.sale_amount = _totalAmt;
                    chgPayFlow.pay_amount = -chgAmt;
                    chgPayFlow.convert_amt = -chgAmt;
                    chgPayFlow.card_no = SIString.TryStr(payInfo.PayCardNo).Trim();
                    chgPayFlow.card_id = _frmMain.VipSaleState ? SIString.TryStr(_frmMain.VipInfo.card_id).Trim() : string.Empty;
                    chgPayFlow.vip_no = _frmMain.VipSaleState ? SIString.TryStr(_frmMain.VipInfo.card_no).Trim() : string.Empty;
                    //操作员
                    chgPayFlow.oper_id = GSale.CashierNo;
                    //操作日期
                    chgPayFlow.oper_date = payFlow.oper_date;
                    //原销售小票号（当退货时该值为被退货的销售流水号）
                    chgPayFlow.voucher_no = SIString.TryStr(_frmMain.RetInfo.ReturnSrcFlowNo).Trim();
                    chgPayFlow.jf_flag = SIString.TryStr(payInfo.jf_flag).Trim();
                    chgPayFlow.flow_id = _bindingPayFlow.Count + 1;
                    chgPayFlow.sale_man = payFlow.sale_man;
                }
                else if (GParam.RecordGivChg)
                {
                    //碎项用现金找
                    //找赎流水
                    string payWay = string.Empty, payName = string.Empty;
                    // Under RecordGivChg the change gets its own row with sell_way "D". Only a
                    // COIN_RMB tender lends its code, name and rate. For any other tender payWay
                    // and payName stay empty and the rate stays 1, and a rate of 0 or below is
                    // also replaced by 1.
                    decimal rate = 1;
                    chgPayFlow = new t_rm_payflow();
                    if (payFlow.pay_way == COIN_RMB)
                    {
                        payWay = payFlow.pay_way;
                        payName = payFlow.pay_name;
                        rate = payFlow.coin_rate;

                    }
                    if (rate <= 0)
                    {
                        rate = 1.00M;
                    }
                    chgPayFlow = new t_rm_payflow();
                    chgPayFlow.pay_way = payWay;
                    chgPayFlow.pay_name = payName + "找零";
                    chgPayFlow.coin_no = rate == 1 ? COIN_RMB : payWay;
                    chgPayFlow.coin_rate = rate;
                    chgPayFlow.sale_amount = _totalAmt;
                    // pay_amount is the change in the row's currency and convert_amt the converted
                    // value; e.g. change 10 at rate 1 gives 10 and 10, at rate 2 it gives 5 and
                    // 10.
                    chgPayFlow.pay_amount = chgAmt / rate;
                    chgPayFlow.convert_amt = chgAmt;
                    chgPayFlow.sell_way = "D";
                    chgPayFlow.card_no = SIString.TryStr(payInfo.PayCardNo).Trim();
                    chgPayFlow.card_id = _frmMain.VipSaleState ? SIString.TryStr(_frmMain.VipInfo.card_id).Trim() : string.Empty;
                    chgPayFlow.vip_no = _frmMain.VipSaleState ? SIString.TryStr(_frmMain.VipInfo.card_no).Trim() : string.Empty;
                    chgPayFlow.oper_id = GSale.CashierNo;
                    chgPayFlow.oper_date = payFlow.oper_date;
                    chgPayFlow.voucher_no = SIString.TryStr(_frmMain.RetInfo.ReturnSrcFlowNo).Trim();
                    chgPayFlow.sale_man = payFlow.sale_man;
                    chgPayFlow.flow_id = _bindingPayFlow.Count + 1;
                }
                else
                {
                    // With no separate change row, the tender itself is cut to the amount owed and
                    // keeps the change as chg_amt. Example: owed 100, earlier 30, cash 80 at rate
                    // 1 gives pay_amount 70, convert_amt 70 and chg_amt 10. pay_amount is divided
                    // by coin_rate and rounded to two decimals.
                    payFlow.pay_amount = Math.Round((_balancePayAmt - totalPayAmt) / payFlow.coin_rate, 2);
                    payFlow.convert_amt = _balancePayAmt - totalPayAmt;
                    payFlow.chg_amt = chgAmt;
                }

                // chgPayFlow stays null on the last branch, so nothing more is added there.
                if (chgPayFlow != null)
                {
                    _bindingPayFlow.Add(chgPayFlow);
                }
            }
            // This test also passes when the tender exactly covers the amount owed, so the
            // rounding row is written whenever this call settles the sale. _totalAmt minus
            // _balancePayAmt is the amount waived, e.g. 100.37 - 100.30 gives a CHG row of 0.07
            // with convert_amt 0. Any sell_way other than "B" is written as "A".
            if (_frmMain.CurSaleWay == PosSaleWay.Sale && chgAmt >= 0 || _frmMain.CurSaleWay == PosSaleWay.Return && chgAmt <= 0)//分录抹零或付款时整数找赎
            {
                if (_totalAmt != _balancePayAmt)
                {
                    //抹零流水
                    t_rm_payflow payflowchg = new t_rm_payflow();

                    payflowchg.pay_way = "CHG";
                    payflowchg.pay_name = "抹零";
                    payflowchg.coin_no = COIN_RMB;
                    payflowchg.coin_rate = 1;
                    payflowchg.sale_amount = _totalAmt;
                    payflowchg.pay_amount = _totalAmt - _balancePayAmt;
                    payflowchg.convert_amt = 0;
                    payflowchg.sell_way = payFlow.sell_way != "B" ? "A" : payFlow.sell_way;
                    payflowchg.card_no = SIString.TryStr(payInfo.PayCardNo).Trim();
                    payflowchg.card_id = _frmMain.VipSaleState ? SIString.TryStr(_frmMain.VipInfo.card_id).Trim() : string.Empty;
                    payflowchg.vip_no = _frmMain.VipSaleState ? SIString.TryStr(_frmMain.VipInfo.card_no).Trim() : string.Empty;
                    //操作员
                    payflowchg.oper_id = GSale.CashierNo;
                    //操作日期
                    payflowchg.oper_date = payFlow.oper_date;
                    //原销售小票号（当退货时该值为被退货的销售流水号）
                    payflowchg.voucher_no = SIString.TryStr(_frmMain.RetInfo.ReturnSrcFlowNo).Trim();
                    payflowchg.jf_flag = SIString.TryStr(payInfo.jf_flag).Trim();
                    payflowchg.flow_id = _bindingPayFlow.Count + 1;
                    _bindingPayFlow.Add(payflowchg);
                }
            }

            // The first timed stage runs from the stopwatch start, because ts is still 0 here.
            if (GLog.IsRecordItemSLog)
            {
                methodName = "赋值";
                ts = (int)oTest.ElapsedMilliseconds - ts;
                date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff");
                GLog.SetMornitorLog(monitorItem, now, methodName, ts, date);
            }
            // Moving to the last position selects the newest row after the adds above.
            _bindingPayFlow.Position = _bindingPayFlow.Count - 1;

            if (GLog.IsRecordItemSLog)
            {
                ts = (int)oTest.ElapsedMilliseconds;
            }
            // The message shows payFlow's final pay_amount, which after the change handling can be
            // the capped amount rather than the typed one; e.g. cash 80 against 70 owed shows
            // 70.00.
            ShowMessage(string.Format("{0}付款，金额: {1}。", payFlow.pay_name, payFlow.pay_amount.ToString("0.00")));
            RefreshPayScreen();
            if (GLog.IsRecordItemSLog)
            {
                methodName = "界面刷新";
                ts = (int)oTest.ElapsedMilliseconds - ts;
                date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff");
                GLog.SetMornitorLog(monitorItem, now, methodName, ts, date);
            }
            // When the newer KeZhi payment is on and _paymentRet holds a result, every kz row gets
            // a memo of the member's mobileNo (or empty), then "kz", then KzPaySeq. The return
            // branch further down reads a KeZhi sequence as the text after "kz" in a memo.
            if (GParam.EnablePayKeZhi && GParam.EnableNewPayKeZhi && _paymentRet != null)
            {
                foreach (t_rm_payflow item in ListPayFlow)
                {
                    if (item.pay_way.Equals("kz", StringComparison.CurrentCultureIgnoreCase))
                    {
                        item.memo = (_frmMain.KZRetInfo != null ? _frmMain.KZRetInfo.mobileNo : string.Empty) + "kz" + _paymentRet.KzPaySeq;
                    }
                }
            }
            // The recovery save that follows runs before the early return below, so the tenders of
            // a partly paid sale are kept as well. That data is deleted only after the sale has
            // been saved.
            if (GLog.IsRecordItemSLog)
            {
                ts = (int)oTest.ElapsedMilliseconds;
            }
            //保存断电保护数据

            _lostSaveBll.SaveTempPayRow(_listPayFlow);
            if (GLog.IsRecordItemSLog)
            {
                methodName = "保存断电保护数据";
                ts = (int)oTest.ElapsedMilliseconds - ts;
                date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff");
                GLog.SetMornitorLog(monitorItem, now, methodName, ts, date);
            }
            // An under-payment (sale with change below 0, or return with change above 0) ends the
            // call here with true. The rows are kept and the form waits for another tender;
            // everything after this line runs only once the sale is covered.
            if (_frmMain.CurSaleWay == PosSaleWay.Sale && chgAmt < 0 || _frmMain.CurSaleWay == PosSaleWay.Return && chgAmt > 0)
            {
                return true;
            }
            #endregion
            #region 储值卡余额校验
            if (GLog.IsRecordItemSLog)
            {
                ts = (int)oTest.ElapsedMilliseconds;
            }
            try
            {
                // _dtSavPayList is rebuilt on each completing call, with one row per card number
                // and memo pair holding the summed SAV amounts.
                bool hasSavPay = false;

                _dtSavPayList = new DataTable();
                _dtSavPayList.Columns.Add("card_id");
                _dtSavPayList.Columns.Add("pay_amt");
                _dtSavPayList.Columns.Add("jm_residual_amt");
                _dtSavPayList.Columns.Add("pay_flow_memo");

                foreach (t_rm_payflow item in _listPayFlow)
                {
                    if (item.pay_way.Equals("SAV") && !string.IsNullOrEmpty(item.card_no))
                    {
                        hasSavPay = true;
                        // Single quotes in the card number and memo are doubled so the values stay
                        // inside the string literals of the DataTable.Select filter.
                        DataRow[] findRow = _dtSavPayList.Select(string.Format(" card_id='{0}' and pay_flow_memo='{1}' ", item.card_no.Replace("'", "''"), (item.memo ?? string.Empty).Replace("'", "''")));
                        if (findRow != null && findRow.Length > 0)
                        {
                            // Repeated SAV tenders on the same card and memo are summed, e.g. 30
                            // and 25 on one card make a single row of 55.
                            findRow[0]["pay_amt"] = SIString.TryDec(findRow[0]["pay_amt"]) + item.pay_amount;
                        }
                        else
                        {
                            _dtSavPayList.Rows.Add(item.card_no, item.pay_amount, "", item.memo);
                        }

                        // When PaiedByWx is set, each SAV row's remain_amt is refreshed here from
                        // the service by card_id. The balance check below is then skipped by the
                        // break at the top of its loop.
                        if (_frmMain.PaiedByWx)
                        {
                            VipBll vipBll = new VipBll();
                            string card = SIString.TryStr(item.card_id).Trim();
                            t_rm_vip_info vipInfo = vipBll.GetVipInfoForService(card);
                            item.remain_amt = vipInfo.remain_amt;
                        }
                    }
                }
                _lstSavVips = new List<t_rm_vip_info>();
                VipBll v_VipBll = new VipBll();
                bool flag = false;

                foreach (DataRow row in _dtSavPayList.Rows)
                {
                    Predicate<t_rm_payflow> tPred = null;

                    if (_frmMain.PaiedByWx)
                    {
                        break;
                    }
                    string cardId = SIString.TryStr(row["card_id"]);
                    // Each card's current record is fetched from the service by card number and
                    // kept in _lstSavVips.
                    t_rm_vip_info vipInfo = v_VipBll.GetVipInfoForService(cardId);
                    _lstSavVips.Add(vipInfo);
                    decimal dPayAmt = SIString.TryDec(row["pay_amt"]);
                    decimal dJmResidualAmt = 0;
                    // Only rows whose memo is exactly "储值卡付款" are checked. dJmResidualAmt is the
                    // balance left after this sale; it is multiplied by 10000 and passed through
                    // SIEncrypt.Encrypt into jm_residual_amt. For example, 12.5 becomes the text
                    // 125000.0 before encryption.
                    if (row["pay_flow_memo"].ToString() == "储值卡付款")
                    {
                        dJmResidualAmt = vipInfo.remain_amt - dPayAmt;
                        decimal remainAmt = dJmResidualAmt * 10000;
                        string encrypt = SIEncrypt.Encrypt(remainAmt.ToString());
                        row["jm_residual_amt"] = encrypt;
                        // A negative result in a sale means the card no longer covers its share.
                        // For example, balance 50 against 55 gives -5; the message shows the
                        // current balance, and the card's SAV rows with that memo are removed.
                        // During a return a negative result is accepted.
                        if (dJmResidualAmt < 0)
                        {
                            if (_frmMain.CurSaleWay != PosSaleWay.Return)
                            {
                                flag = true;
                                MsgBox.Show(string.Format("储值卡[{0}]余额有变动，现在余额[{1}]使当前金额不足以付款，请重新付款！", vipInfo.card_no, vipInfo.remain_amt.ToString("N2")));
                                // The predicate is built once per card row and captures that row's
                                // cardId. It compares card numbers case-insensitively after
                                // trimming.
                                _listPayFlow.RemoveAll(tPred ?? (tPred = (t_rm_payflow a) => { return a.pay_way == "SAV" && a.card_no.Trim().ToUpper() == cardId.Trim().ToUpper() && a.memo.Trim() == "储值卡付款"; }));

                            }
                        }
                    }

                }
                // After any removal the rest are renumbered from 1, the binding is reset and moved
                // to the last row, and false is returned so the removed amount can be paid another
                // way.
                if (flag)
                {
                    for (int i = 0; i < _listPayFlow.Count; i++)
                    {
                        _listPayFlow[i].flow_id = i + 1;
                    }
                    _bindingPayFlow.ResetBindings(false);
                    _bindingPayFlow.MoveLast();
                    RefreshPayScreen();
                    return false;
                }
                // Offline, any SAV tender stops the sale. All SAV rows are removed and the rest
                // renumbered as above, and false is returned.
                if (!GConn.IsConnectServer)
                {
                    if (hasSavPay)
                    {
                        MsgBox.Show(string.Format("断网状态不能使用储值卡，请使用其它方式付款！"));
                        _listPayFlow.RemoveAll(a => { return a.pay_way == "SAV"; });
                        for (int i = 0; i < _listPayFlow.Count; i++)
                        {
                            _listPayFlow[i].flow_id = i + 1;
                        }
                        _bindingPayFlow.ResetBindings(false);
                        _bindingPayFlow.MoveLast();
                        RefreshPayScreen();
                        return false;
                    }

                }

            }
            catch (Exception ex)
            {
                // Any exception in the check shows its message and returns false with the rows
                // left as they are.
                MsgBox.Show("储值卡校验失败！" + ex.Message);
                return false;
            }
            if (GLog.IsRecordItemSLog)
            {
                methodName = "储值卡余额校验";
                ts = (int)oTest.ElapsedMilliseconds - ts;
                date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff");
                GLog.SetMornitorLog(monitorItem, now, methodName, ts, date);
            }
            #endregion
            // When _salespe_info is set, the settlement calls and the database save are skipped
            // and control goes straight to the closing steps. Receipt printing is skipped as well
            // in that case.
            if (_salespe_info == null)
            {
                #region 调用客至结算接口
                if (GParam.EnablePayKeZhi)
                {
                    #region 客至结算
                    if (GLog.IsRecordItemSLog)
                    {
                        ts = (int)oTest.ElapsedMilliseconds;
                    }
                    // while (true) acts as the retry loop for the older KeZhi calls. continue
                    // repeats the whole attempt, including a new flow number and goods list, and
                    // the break at the end leaves after a single pass. The newer calls retry in
                    // their own inner loops.
                    while (true)
                    {
                        string payFlowNo = SIString.TryStr(GFunc.GetFlowNo());
                        List<Goods> goodsList = new List<Goods>();
                        foreach (t_rm_saleflow item in _frmMain.ListSaleFlow)
                        {
                            goodsList.Add(new Goods()
                            {
                                goodsId = item.item_no
                                , goodsName = item.item_name
                                , brandId = item.item_brand
                                , classsId = item.item_clsno
                                , gPrice = Convert.ToDouble(item.sale_money)
                                , num = Convert.ToDouble(item.sale_qnty)
                            });
                        }
                        bool isPayWay = false;
                        double tkPrice = 0;
                        // Only the first kz row is considered. When KeZhiPayResult is present, its
                        // payDetails fees are summed into tkPrice, e.g. fees 3 and 2 give 5, which
                        // the older settlement sends as kPrice.
                        foreach (t_rm_payflow item in _listPayFlow)
                        {
                            if (item.pay_way.Equals("kz", StringComparison.CurrentCultureIgnoreCase)
                                && KeZhiPayResult != null)
                            {
                                isPayWay = true;
                                foreach (KeZhiPayDetails item2 in KeZhiPayResult.payDetails)
                                {
                                    tkPrice += item2.fee;
                                }
                                break;
                            }
                        }
                        // Settlement is sent only for sales, and only when a kz row was found or
                        // the newer payment result is held.
                        if (isPayWay || (GParam.EnablePayKeZhi && GParam.EnableNewPayKeZhi && _paymentRet != null))
                        {
                            if (_frmMain.CurSaleWay == PosSaleWay.Sale)
                            {
                                if (GParam.EnableNewPayKeZhi)
                                {
                                    // The newer settlement sends operFlg "1" and treats retCode
                                    // "0" as success. Each failure asks whether to retry.
                                    // Declining resends the request with operFlg "0", then closes
                                    // the form with _retType -1.
                                    Completion finalPayment = new Completion();

                                    finalPayment.shopId = AppInfo.BranchNo;
                                    finalPayment.terminalNo = GSale.PosId;
                                    finalPayment.memberId = _paymentRet.MemberId;
                                    finalPayment.paySeq = payFlowNo;
                                    finalPayment.kzPaySeq = _paymentRet.KzPaySeq;
                                    finalPayment.orderPrice = Convert.ToDouble(_balancePayAmt);
                                    finalPayment.kzPrice = Convert.ToDouble(_paymentRet.PaidMoney);
                                    finalPayment.operFlg = "1";
                                    finalPayment.operId = GSale.Operator.oper_id;
                                    finalPayment.time = _kzTimeStr;
                                    PaymentMethod _paymentMetho = new PaymentMethod();
                                    bool isFinalPayment = true;
                                    while (isFinalPayment)
                                    {
                                        Result _resultFinalPaymentModel = _paymentMetho.SettleOrCancel(finalPayment);
                                        if (_resultFinalPaymentModel == null || string.IsNullOrEmpty(_resultFinalPaymentModel.retCode) || _resultFinalPaymentModel.retCode.ToString().Trim() != "0") //付款失败
                                        {
                                            string failMsg = _resultFinalPaymentModel != null ? _resultFinalPaymentModel.msg : string.Empty;
                                            if (MsgBox.ShowYesNo("客至确认支付失败！原因：" + failMsg + "\r\n是否重试？") == DialogResult.No)
                                            {
                                                finalPayment.operFlg = "0";
                                                _paymentMetho.SettleOrCancel(finalPayment);
                                                ShowMessage("付款失败！");
                                                _retType = -1;
                                                this.Close();
                                                return false;
                                            }
                                        }
                                        else
                                        {
                                            isFinalPayment = false;
                                        }
                                    }
                                }
                                else
                                {
                                    // The older settlement takes payKey and kzPaySeq from
                                    // KeZhiPayResult when it is present. Otherwise payKey falls
                                    // back to MemberKeZhi, or to empty, and kzPaySeq is empty.
                                    SettlementKeZhiParam KeZhi = new SettlementKeZhiParam()
                                    {
                                        memberId = _frmMain.MemberKeZhi == null ? "" : _frmMain.MemberKeZhi.memberId
                                        ,
                                        operFlg = "1"/*结账:1、撤销:2*/
                                        ,
                                        payKey = KeZhiPayResult == null ? (_frmMain.MemberKeZhi == null ? "" : _frmMain.MemberKeZhi.payKey) : KeZhiPayResult.payKey/*下单或结算返回*/
                                        ,
                                        shopId = AppInfo.BranchNo
                                        ,
                                        terminalNo = GSale.PosId
                                        ,
                                        paySeq = payFlowNo/*下单流水号*/
                                        ,
                                        kzPaySeq = KeZhiPayResult == null ? "" : KeZhiPayResult.kzPaySeq/*客至支付流水*/
                                        ,
                                        tPrice = Convert.ToDouble(_balancePayAmt)/*订单流水价格*/
                                        ,
                                        kPrice = tkPrice/*扣除客至费用*/
                                        ,
                                        goodsList = goodsList/*货物列表*/
                                        ,
                                        keyt = GParam.KeZhiKeyt/*调用方*/
                                        ,
                                        merchantId = GParam.KeZhiMerchantId/*商户标示*/
                                    };
                                    SettlementResult finalPaymentModel = _keZhiService.ConfirmKeZhiSettlement(KeZhi);
                                    // The older API reports success as retCode "1", unlike the "0"
                                    // checked by the newer calls. Yes retries through the outer
                                    // loop; No calls KeZhi_AllCancel and closes the form with
                                    // _retType -1.
                                    if (finalPaymentModel == null || string.IsNullOrEmpty(finalPaymentModel.retCode) || finalPaymentModel.retCode.ToString().Trim() != "1")
                                    {
                                        string msg = "客至支付失败！" + Environment.NewLine + "是：重试。否：退出。";
                                        if (finalPaymentModel != null && !string.IsNullOrEmpty(finalPaymentModel.msg))
                                        {
                                            msg += Environment.NewLine + finalPaymentModel.msg;
                                        }
                                        if (MsgBox.ShowYesNo(msg) == DialogResult.Yes)
                                        {
                                            continue;
                                        }
                                        KeZhi_AllCancel();
                                        ShowMessage("取消付款！");
                                        _retType = -1;
                                        this.Close();
                                        return false;
                                    }
                                }
                            }
                        }
                        // For returns, the kz check, member lookup and refund below run on every
                        // pass, whether or not a sale settlement was sent above.
                        if (_frmMain.CurSaleWay == PosSaleWay.Return)
                        {
                            GLog.WriteKZLog(false, "客至退货条件判断");
                            string memo = "";
                            bool iskzpay = false;
                            if (_frmMain.RetInfo != null && _frmMain.RetInfo.PayWayDt != null && _frmMain.RetInfo.PayWayDt.Rows.Count > 0)
                            {
                                foreach (DataRow item in _frmMain.RetInfo.PayWayDt.Rows)
                                {
                                    // The KeZhi sequence is the text after the first "kz" in the
                                    // first PayWayDt memo that contains it, e.g. "M01kzS99" gives
                                    // "S99". Finding one marks the return as a KeZhi payment.
                                    if (!item["memo"].Equals(DBNull.Value) && item["memo"].ToString().IndexOf("kz") > -1)
                                    {
                                        iskzpay = true;
                                        //回显里取到的客至支付流水号
                                        string confirmsRefund = item["memo"].ToString();
                                        memo = confirmsRefund.Substring(confirmsRefund.IndexOf("kz") + 2);
                                        break;
                                    }
                                }
                            }
                            string memberId = string.Empty;
                            if (_frmMain.RetInfo != null && _frmMain.RetInfo.PayDt != null && _frmMain.RetInfo.PayDt.Rows.Count > 0)
                            {
                                foreach (DataRow item in _frmMain.RetInfo.PayDt.Rows)
                                {
                                    // memberId comes from the first PayDt row with a memo. Under
                                    // the newer API any non-null memo is taken; otherwise only an
                                    // 11-character memo starting with "1" counts.
                                    if (GParam.EnableNewPayKeZhi)
                                    {
                                        if (item["memo"].Equals(DBNull.Value))
                                        {
                                            continue;
                                        }
                                        iskzpay = true;
                                        memberId = item["memo"].ToString().Trim();
                                        break;
                                    }
                                    if (!item["memo"].Equals(DBNull.Value) && item["memo"].ToString().Trim().StartsWith("1") && item["memo"].ToString().Trim().Length == 11)
                                    {
                                        iskzpay = true;
                                        memberId = item["memo"].ToString().Trim();
                                        break;
                                    }
                                }
                            }
                            string srcFlowNo = string.Empty;
                            if (_frmMain.RetInfo != null && !string.IsNullOrEmpty(_frmMain.RetInfo.ReturnSrcFlowNo))
                            {
                                srcFlowNo = _frmMain.RetInfo.ReturnSrcFlowNo;
                            }
                            // The refund runs only when a KeZhi payment was found and
                            // EnablePayKeZhi is on.
                            if (iskzpay && GParam.EnablePayKeZhi)
                            {
                                if (GParam.EnableNewPayKeZhi)
                                {
                                    // Without a source flow number or KeZhi sequence, break leaves
                                    // the retry loop, and the sale goes on to be saved with no
                                    // refund call.
                                    if (string.IsNullOrEmpty(srcFlowNo) || string.IsNullOrEmpty(memo))
                                    {
                                        break;
                                    }
                                    decimal retAmt = 0;
                                    SaleBillBll m_BillingBll = new SaleBillBll();
                                    // Returned quantities are matched against the original sale's
                                    // gathered rows. Each item takes from rows with the same
                                    // item_no and quantity above 0, and the taken amount is
                                    // subtracted from that row so another line of the same item
                                    // cannot claim it. Example: returning 3 against rows of 2 and
                                    // 5 takes 2 then 1, leaving 0 and 4. retAmt adds returnQty
                                    // times the current line's absolute sale_price.
                                    DataTable dt = m_BillingBll.GetSaleFlowGather(GSale.StoreNo, srcFlowNo);
                                    List<ReturnGoodInfo> retGoodsList = new List<ReturnGoodInfo>();
                                    foreach (t_rm_saleflow item in _frmMain.ListSaleFlow)
                                    {
                                        decimal goodQty = Math.Abs(item.sale_qnty);
                                        foreach (DataRow dr in dt.Rows)
                                        {
                                            decimal qty = SIString.TryDec(dr["sale_qnty"].ToString().Trim());
                                            if (dr["item_no"].ToString().Trim() == item.item_no.Trim() && qty > 0)
                                            {
                                                decimal returnQty = qty > goodQty ? goodQty : qty;
                                                retGoodsList.Add(new ReturnGoodInfo() { goodsId = item.item_no/*商品标示*/, goodsName = item.item_name, num = Math.Abs(Convert.ToDouble(returnQty)), gPrice = Math.Abs(Convert.ToDouble(returnQty * Math.Abs(item.sale_price))) });
                                                retAmt = retAmt + returnQty * Math.Abs(item.sale_price);
                                                dr["sale_qnty"] = qty - returnQty;
                                                goodQty = goodQty - returnQty;
                                            }
                                            if (goodQty <= 0)
                                            {
                                                break;
                                            }
                                        }
                                    }
                                    //按抹零方式处理退款金额
                                    if (GParam.PosDctMax == 1.0M)
                                    {
                                        // The refund is rounded by PosDctMax; take 12.34 as the
                                        // amount. 1.0 drops the part below one unit, (1234 - 34) /
                                        // 100 = 12, and 0.1 gives 12.30. 0.5 rounds half away from
                                        // zero to 12, and 0.05 rounds to one decimal, 12.3. 2.0
                                        // raises any fraction to the next whole number, 13, and
                                        // 10.0 gives (1234 - 234) / 100 = 10. Other values leave
                                        // the amount unchanged.
                                        retAmt = (retAmt * 100 - retAmt * 100 % 100) / 100;
                                    }
                                    else if (GParam.PosDctMax == 0.1M)
                                    {
                                        retAmt = (retAmt * 100 - retAmt * 100 % 10) / 100;
                                    }
                                    else if (GParam.PosDctMax == 0.5M)
                                    {
                                        retAmt = Math.Round(retAmt, 0, MidpointRounding.AwayFromZero);
                                    }
                                    else if (GParam.PosDctMax == 0.05M)
                                    {
                                        retAmt = Math.Round(retAmt, 1, MidpointRounding.AwayFromZero);
                                    }
                                    else if (GParam.PosDctMax == 2.0M)
                                    {
                                        decimal intAmt = Math.Truncate(retAmt);
                                        if (intAmt != retAmt)
                                        {
                                            retAmt = intAmt + 1;
                                        }
                                    }
                                    else if (GParam.PosDctMax == 10.0M)
                                    {
                                        retAmt = (retAmt * 100 - retAmt * 100 % 1000) / 100;
                                    }
                                    // memberId is sent empty; the refund names the original sale
                                    // by srcFlowNo and the KeZhi sequence.
                                    GoodsReturn finalRefund = new GoodsReturn();
                                    finalRefund.shopId = EVMETOR.FOOD.Common.AppInfo.BranchNo;
                                    finalRefund.terminalNo = GSale.PosId;
                                    finalRefund.memberId = "";
                                    finalRefund.paySeq = srcFlowNo;
                                    finalRefund.kzPaySeq = memo;
                                    finalRefund.repealFee = Convert.ToDouble(retAmt);
                                    finalRefund.goodsList = retGoodsList;
                                    finalRefund.fOperId = GSale.CashierNo;
                                    PaymentMethod _paymentMethod = new PaymentMethod();
                                    bool isReturn = true;
                                    string returnStr = "";
                                    while (isReturn)
                                    {
                                        Result _resultFinalReturnModel;
                                        // _keZhiPayRet selects ReturnedPurchaseStoredCard,
                                        // reported as a refund, instead of ReturnedPurchase,
                                        // reported as a return. retCode "0" counts as success, and
                                        // declining a retry closes the form with _retType -1
                                        // without a cancel call.
                                        if (_keZhiPayRet)
                                        {
                                            _resultFinalReturnModel = _paymentMethod.ReturnedPurchaseStoredCard(finalRefund);
                                            returnStr = "退款";
                                        }
                                        else
                                        {
                                            _resultFinalReturnModel = _paymentMethod.ReturnedPurchase(finalRefund);
                                            returnStr = "退货";
                                        }
                                        if (_resultFinalReturnModel == null || string.IsNullOrEmpty(_resultFinalReturnModel.retCode) || _resultFinalReturnModel.retCode.ToString().Trim() != "0") //付款失败
                                        {
                                            string failMsg = _resultFinalReturnModel != null ? _resultFinalReturnModel.msg : string.Empty;
                                            if (MsgBox.ShowYesNo("客至" + returnStr + "失败！原因：" + failMsg + "\r\n是否重试？") == DialogResult.No)
                                            {
                                                ShowMessage("客至" + returnStr + "失败！");
                                                _retType = -1;
                                                this.Close();
                                                return false;
                                            }
                                        }
                                        else
                                        {
                                            isReturn = false;
                                        }
                                    }
                                }
                                else
                                {
                                    GLog.WriteKZLog(false, "客至退货调用接口" + KeZhiMemberSevice._keZhiSaleReturnUrl);
                                    // The older return sends the whole _balancePayAmt as
                                    // repealFee, with the goods list built from the current sale.
                                    // retCode "1" counts as success, and failures are handled as
                                    // in the older settlement above.
                                    SaleReturnKeZhiParam KeZhi = new SaleReturnKeZhiParam()
                                    {
                                        memberId = memberId
                                        ,
                                        shopId = AppInfo.BranchNo
                                        ,
                                        terminalNo = GSale.PosId
                                        ,
                                        keyt = GParam.KeZhiKeyt/*调用方*/
                                        ,
                                        merchantId = GParam.KeZhiMerchantId/*商户标示*/
                                        ,
                                        repealFee = Convert.ToDouble(_balancePayAmt)/*撤销金额*/
                                        ,
                                        paySeq = srcFlowNo/*下单流水号*/
                                        ,
                                        kzPaySeq = memo/*客至支付流水*/
                                        ,
                                        goodsList = goodsList/*货物列表*/
                                    };
                                    SaleReturnKeZhiResult finalRefund = _keZhiService.KeZhiSaleReturn(KeZhi);
                                    if (finalRefund == null || string.IsNullOrEmpty(finalRefund.retCode) || finalRefund.retCode.ToString().Trim() != "1")
                                    {
                                        string msg = "客至支付失败！" + Environment.NewLine + "是：重试。否：退出。";
                                        if (finalRefund != null && !string.IsNullOrEmpty(finalRefund.msg))
                                        {
                                            msg += Environment.NewLine + finalRefund.msg;
                                        }
                                        if (MsgBox.ShowYesNo(msg) == DialogResult.Yes)
                                        {
                                            continue;
                                        }
                                        KeZhi_AllCancel();
                                        ShowMessage("取消付款！");
                                        _retType = -1;
                                        this.Close();
                                        return false;
                                    }
                                }
                            }
                        }

                        // Reaching this break means the pass finished without a retry.
                        break;
                    }
                    if (GLog.IsRecordItemSLog)
                    {
                        methodName = "客至支付";
                        ts = (int)oTest.ElapsedMilliseconds - ts;
                        date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff");
                        GLog.SetMornitorLog(monitorItem, now, methodName, ts, date);
                    }
                    #endregion
                }
                // With the newer API, KeZhiOtherPay and then KeZhiOtherRet must both succeed;
                // either one returning false stops the call before the save.
                if (GParam.EnableNewPayKeZhi)
                {
                    if (!KeZhiOtherPay())
                    {
                        return false;
                    }
                    if (!KeZhiOtherRet()) return false;
                }
                #endregion
                #region 更改相关数据库表记录
                // The save object works on the main form and this form, and receives RetListTend
                // and RetVipInfo before SaveData is called.
                PayOperForUpdateDataBll PayOperBll = new PayOperForUpdateDataBll(this._frmMain, this);
                PayOperBll.RetListTend = RetListTend;
                PayOperBll.RetVipInfo = RetVipInfo;
                try
                {
                    // The flow-update log brackets the save with start and end markers. Errors
                    // while writing it are swallowed, so the log cannot stop the save.
                    if (GLog.IsRecordFlowUpdateLog)
                    {
                        //流水号获取在数据层，小票号获取在业务层，这里需要两个都记录
                        string str = "-----------------------------------------------------------------------------";
                        str += Environment.NewLine;
                        str += "开始保存流水：PayAmt() -> " + SIString.TryStr(GFunc.GetFlowNo());
                        GLog.WriteFlowUpdateLog(str);
                    }
                }
                catch (Exception) { }
                string flowNoSaved = "";
                if (GLog.IsRecordItemSLog)
                {
                    ts = (int)oTest.ElapsedMilliseconds;
                }
                // If SaveData returns false, all SAV rows are removed, the rest are renumbered and
                // false is returned so another tender can be entered, the same steps as the
                // offline stored-value check.
                if (!PayOperBll.SaveData(ref flowNoSaved))
                {
                    MsgBox.Show(string.Format("断网状态不能使用储值卡，请使用其它方式付款！"));
                    _listPayFlow.RemoveAll(a => { return a.pay_way == "SAV"; });
                    for (int i = 0; i < _listPayFlow.Count; i++)
                    {
                        _listPayFlow[i].flow_id = i + 1;
                    }
                    _bindingPayFlow.ResetBindings(false);
                    _bindingPayFlow.MoveLast();
                    RefreshPayScreen();
                    return false;
                }

                //售货员卡
                if (GConn.IsConnectServer && GParam.CodeDeny)
                {
                    // ActionCodeWork.ACode is filled from the payment list before the thread
                    // starts. doWork runs on its own thread and is not joined, so the sale carries
                    // on without waiting for it.
                    ActionCodeWork.ACode = ActionCodeWork.setData(ListPayFlow);
                    Thread sellerNew = new Thread(new ThreadStart(ActionCodeWork.doWork));
                    sellerNew.Start();
                }

                if (GLog.IsRecordItemSLog)
                {
                    methodName = "保存销售数据";
                    ts = (int)oTest.ElapsedMilliseconds - ts;
                    date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff");
                    GLog.SetMornitorLog(monitorItem, now, methodName, ts, date);
                }
                // 更改微订单信息状态
                if (GConn.IsConnectServer && !string.IsNullOrEmpty(_frmMain.WddSheetNo))
                {
                    // The order status is updated only when online and only for an order-linked
                    // sale.
                    if (GLog.IsRecordItemSLog)
                    {
                        ts = (int)oTest.ElapsedMilliseconds;
                    }
                    WddBll wddbll = new WddBll();
                    wddbll.UpdateWddInfo(GSale.BranchNo, _frmMain.WddSheetNo);
                    if (GLog.IsRecordItemSLog)
                    {
                        methodName = "更改微订单状态";
                        ts = (int)oTest.ElapsedMilliseconds - ts;
                        date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff");
                        GLog.SetMornitorLog(monitorItem, now, methodName, ts, date);
                    }
                }
                try
                {
                    // The end marker logs the flow_no of the first payment row after the save.
                    if (GLog.IsRecordFlowUpdateLog)
                    {
                        //流水号获取在数据层，小票号获取在业务层，这里需要两个都记录
                        string str = "保存流水结束：PayAmt() -> " + SIString.TryStr(ListPayFlow[0].flow_no);
                        str += Environment.NewLine;
                        str += "-----------------------------------------------------------------------------";
                        GLog.WriteFlowUpdateLog(str);
                    }
                }
                catch (Exception) { }

                // In study mode (IsStudyFlag) _isPay stays unset, and the first row gets a fresh
                // number from GFunc.GetFlowNo below.
                if (!GParam.IsStudyFlag)
                {
                    _isPay = true;
                }
                #endregion
            }

            #region 清除全局相关记录
            if (GLog.IsRecordItemSLog)
            {
                ts = (int)oTest.ElapsedMilliseconds;
            }
            // The first payment row's flow_no becomes the last-sheet number. The summary also
            // stores the total, quantity, discount and this call's change.
            if (!GParam.IsStudyFlag)
            {
                //取出第一条付款数据的销售流水号作为上单小票号
                _frmMain.LastSheetInfo.sheet_no = ListPayFlow[0].flow_no;
            }
            else
            {
                // In study mode the number comes from GFunc.GetFlowNo and is written onto the
                // first row before being copied.
                ListPayFlow[0].flow_no = GFunc.GetFlowNo();
                _frmMain.LastSheetInfo.sheet_no = ListPayFlow[0].flow_no;
            }
            _frmMain.LastSheetInfo.amt = TotalAmt;
            _frmMain.LastSheetInfo.qty = GetTotalQty();
            _frmMain.LastSheetInfo.preAmt = GetDisAmt();
            _frmMain.LastSheetInfo.chgAmt = chgAmt;

            if (GLog.IsRecordItemSLog)
            {
                methodName = "保存上单";
                ts = (int)oTest.ElapsedMilliseconds - ts;
                date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff");
                GLog.SetMornitorLog(monitorItem, now, methodName, ts, date);
            }

            // The recovery data written with each tender is deleted only here, after the save and
            // summary, so a failure earlier leaves it in place.
            if (GLog.IsRecordItemSLog)
            {
                ts = (int)oTest.ElapsedMilliseconds;
            }
            //清除断电保护数据
            _lostSaveBll.DeleteTempData(DeleteModel.All);
            if (GLog.IsRecordItemSLog)
            {
                methodName = "删除断电保护数据";
                ts = (int)oTest.ElapsedMilliseconds - ts;
                date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff");
                GLog.SetMornitorLog(monitorItem, now, methodName, ts, date);
            }

            // From here the sale counts as finished even if the drawer, printing or labels below
            // fail.
            _isSaleOver = true;

            if (GLog.IsRecordItemSLog)
            {
                ts = (int)oTest.ElapsedMilliseconds;
            }
            GvPayFlow.Refresh();
            if (GLog.IsRecordItemSLog)
            {
                methodName = "刷新界面";
                ts = (int)oTest.ElapsedMilliseconds - ts;
                date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff");
                GLog.SetMornitorLog(monitorItem, now, methodName, ts, date);
            }

            //动力小件秤使用 begin 
            bool isDynamicSmallTable = false;
            // Any row paid as COIN_RMB, SHP, HKD or USD counts as a cash-type tender for the
            // drawer rule.
            foreach (t_rm_payflow tmp in ListPayFlow)
            {
                if (tmp.pay_way == COIN_RMB || tmp.pay_way == "SHP" || tmp.pay_way == "HKD" || tmp.pay_way == "USD")
                {
                    isDynamicSmallTable = true;
                    break;
                }
            }
            // The drawer opens when NoCash_NoOpen is off, or when it is on and a cash-type row
            // exists. It also needs IsOpenDrawerAfterPay, a non-zero total, and one of the listed
            // drawer, printer or scale setups. A failure to open only shows a message.
            if (!GParam.NoCash_NoOpen || (isDynamicSmallTable && GParam.NoCash_NoOpen))
            {
                if (GParam.IsOpenDrawerAfterPay && this.TotalAmt != 0)
                {
                    if (GDevice.IsBoardCashBox || !GDevice.PosPrinter.IsWindowPrinter
                        || (GDevice.DrawPort != "NONE" && GDevice.DrawInstruction != "")
                        || GParam.DefaultScalesType == PCScalesTypeEnum.YGXJS)
                    {
                        try
                        {
                            if (GLog.IsRecordItemSLog)
                            {
                                ts = (int)oTest.ElapsedMilliseconds;
                            }
                            GDevice.OpenCash(GSale.CashierNo);
                            if (GLog.IsRecordItemSLog)
                            {
                                methodName = "开钱箱";
                                ts = (int)oTest.ElapsedMilliseconds - ts;
                                date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff");
                                GLog.SetMornitorLog(monitorItem, now, methodName, ts, date);
                            }
                        }
                        catch (Exception)
                        {
                            ShowMessage("开钱箱失败!");
                        }
                    }
                }
            }

            // The receipt prints unless IsStopPrint is set, and only on the path that went through
            // the save.
            if (!_frmMain.IsStopPrint)
            {
                if (_salespe_info == null)
                {
                    if (GLog.IsRecordItemSLog)
                    {
                        ts = (int)oTest.ElapsedMilliseconds;
                    }
                    PayOperForPrintDataBll PayOperBll1 = new PayOperForPrintDataBll(this._frmMain, this);
                    PayOperBll1.PrintData();
                    if (GLog.IsRecordItemSLog)
                    {
                        methodName = "小票打印";
                        ts = (int)oTest.ElapsedMilliseconds - ts;
                        date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff");
                        GLog.SetMornitorLog(monitorItem, now, methodName, ts, date);
                    }
                }
            }
            // Labels print after payment only when a sale line has fresh_sque "1",
            // IsPrtFreshAfterPay is set, and LabelPrinter.CreateInstance returns a printer.
            if (_frmMain.ListSaleFlow.Exists(m => m.fresh_sque == "1") && GParam.IsPrtFreshAfterPay)
            {
                LabelPrinter ipos871 = LabelPrinter.CreateInstance();
                if (ipos871 != null)
                {
                    if (GLog.IsRecordItemSLog)
                    {
                        ts = (int)oTest.ElapsedMilliseconds;
                    }

                    // Each label code is the last 6 characters of the line's flow_no, e.g.
                    // 12345678 gives 345678; shorter numbers are used whole.
                    int itemCodeLen = 6;
                    foreach (t_rm_saleflow item in _frmMain.ListSaleFlow)
                    {
                        if (item.fresh_sque == "1")
                        {
                            // One label is printed per whole unit, with j running from 1 while j
                            // <= sale_qnty. A quantity of 3 gives labels 1/3, 2/3 and 3/3, 2.5
                            // gives two labels, and a quantity below 1 gives none. A single unit
                            // is labelled just "1", and the port is opened and closed around every
                            // label.
                            for (int j = 1; j <= item.sale_qnty; j++)
                            {
                                ipos871.Data.LabelCode = item.flow_no.ToString();
                                if (ipos871.Data.LabelCode.Length > itemCodeLen)
                                {
                                    ipos871.Data.LabelCode = ipos871.Data.LabelCode.Substring(ipos871.Data.LabelCode.Length - itemCodeLen);
                                }
                                ipos871.Data.ItemName = item.item_name;
                                ipos871.Data.Price = item.sale_price;
                                if (item.sale_qnty == 1)
                                {
                                    ipos871.Data.Number = "1";
                                }
                                else
                                {
                                    ipos871.Data.Number = string.Format("{0}/{1}", j, item.sale_qnty);
                                }
                                ipos871.PrintDelegate = new Print(ipos871.FreshItemPrint);
                                LabelPrinter.openport(ipos871.PrinterSetting.PrinterName);
                                ipos871.PrintLabel();
                                LabelPrinter.closeport();
                            }
                        }

                    }
                    if (GLog.IsRecordItemSLog)
                    {
                        methodName = "标签打印";
                        ts = (int)oTest.ElapsedMilliseconds - ts;
                        date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff");
                        GLog.SetMornitorLog(monitorItem, now, methodName, ts, date);
                    }
                }
            }
            // 动力小件秤使用 end

            //为了方便BakData查询而添加日志记录
            if (!GParam.IsStudyFlag)
            {
                // The upload log of sale lines, payment rows and RalvibexList is written only
                // outside study mode.
                if (GLog.IsRecordItemSLog)
                {
                    ts = (int)oTest.ElapsedMilliseconds;
                }
                GLog.WriteUploadData(_frmMain.ListSaleFlow, ListPayFlow, RalvibexList);
                if (GLog.IsRecordItemSLog)
                {
                    methodName = "保存BakData日志";
                    ts = (int)oTest.ElapsedMilliseconds - ts;
                    date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff");
                    GLog.SetMornitorLog(monitorItem, now, methodName, ts, date);
                }
            }

            if (GLog.IsRecordItemSLog)
            {
                // The monitor log closes with the total elapsed time of the whole call.
                oTest.Stop();
                GLog.WriteMonitorLog(monitorItem, (int)oTest.ElapsedMilliseconds);
            }
            //清除微订单信息
            _frmMain.WddSheetNo = string.Empty;
            // true here means the sale was completed, as opposed to the earlier true for a partial
            // tender.
            return true;
            #endregion
        }
        #endregion
    }
}
