/*
 * Records one tender against the current sale and, once the sale is fully paid, finishes it. The
 * entered amount is converted to the base currency with the tender's rate and compared with the
 * payable balance (_balancePayAmt) to get change. One or more t_rm_payflow rows are appended to
 * _bindingPayFlow, plus change or rounding rows where they apply, and the list is saved as
 * temporary data. If money is still owed, it returns at that point. Otherwise it checks
 * stored-value card balances again, saves the sale through PayOperForUpdateDataBll, then opens the
 * cash drawer, prints and logs the upload.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Media;
using System.Threading;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.POS.Bll;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Model.Pos.Enums;
using EVMETOR.Renbenor.Model.Pos.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Client.POS.Bll.Base;
using EVMETOR.Renbenor.BLL.Common;
using SWK_SaleWayType = EVMETOR.Renbenor.Model.Pos.Enums.PosSaleWay;

namespace EVMETOR.Renbenor.Client.POS
{
    public partial class FrmPay : FrmBase.FrmPos
    {
        /// <summary>
        /// 付款
        /// </summary>
        /// <param name="payInfo">付款方式</param>
        /// <param name="payAmt">本次付款金额</param>
        /// <returns></returns>
        public bool PayAmt(t_bd_payment_info payInfo, decimal payAmt)
        {
            // Payments are only accepted while the main POS form is in its normal state; any other
            // state rejects the key with a message.
            if (_frmMain.PosState != PosOpState.Normal)
            {
                ShowMessage("当前状态，此功能键无效!");
                return false;
            }
            // ShowMsg acts as a gate: when it returns false the payment is abandoned before any
            // row is built.
            var showMsg = ShowMsg();
            if (!showMsg)
            {
                return false;
            }

            // The single-payment limit is checked against the raw text in the input box, not
            // against the payAmt argument.
            decimal inputAmt = SIString.TryDec(txtPayInput.Text);

            #region 一次最大付款金额判断
            // A PosDealMaxAmt of zero turns the limit off; otherwise any typed amount above it is
            // refused.
            if (inputAmt > GParam.PosDealMaxAmt && GParam.PosDealMaxAmt != 0)
            {
                ShowMessage(string.Format("超过结算最大金额：{0} !", GParam.PosDealMaxAmt.ToString("N2")));
                return false;
            }
            #endregion

            //转换插入数据库的付款金额
            decimal dePayAmount = 0;
            //check付款金额
            decimal deChg = 0;
            //当前已付总金额
            decimal totalPayAmt = GetTotalPayedAmt();
            // A negative sale total is a refund, so the tender is forced negative whatever sign
            // was passed in, keeping every row's sign consistent with the sale.
            if (this._totalAmt < 0)
            {
                payAmt = -Math.Abs(payAmt);
            }
            // The rate is kept in _currentRate for use outside this method.
            _currentRate = payInfo.rate;
            // The tender is converted to the base currency and rounded to two places through a
            // string format; for example, 10 units at rate 6.5 become 65.00.
            decimal convertAmt = payAmt * payInfo.rate;
            dePayAmount = SIString.TryDec(convertAmt.ToString("0.00"));
            // Change is worked out on magnitudes, so sales and refunds use the same formula. For
            // example, with a balance of 87.50, 50.00 already paid and 40.00 tendered, the change
            // is 50 + 40 - 87.50 = 2.50. A negative result means money is still owed.
            decimal deChangeAmount = Math.Abs(totalPayAmt) + Math.Abs(dePayAmount) - Math.Abs(_balancePayAmt);
            deChg = SIString.TryDec(deChangeAmount.ToString("0.00"));

            //无论什么付款方式都进行付款控制,付款后找零不能大于参数金额
            if (payInfo.pay_way != "SHP" && payInfo.pay_way != "DJF" && payInfo.pay_way != "SAC" && deChg > GParam.GivChgMaxAmt && GParam.IsChgAmtNotLimit)
            {
                txtPayInput.Focus();
                txtPayInput.SelectAll();
                ShowMessage("找零金额不能超过" + GParam.GivChgMaxAmt.ToString("0.00") + ",请重新输入付款金额!");
                return false;
            }

            #region 团购券
            //多选团购券付款时先插数据
            bool IsListTGQ = false;
            // A group-buy tender, matched by pay_way TGQ or by a name containing 团购, with rows in
            // dtTGQ adds one flow per selected voucher instead of one flow for the whole tender.
            if (payInfo.pay_way == "TGQ" || payInfo.pay_name.Contains("团购"))
            {
                if (dtTGQ != null && dtTGQ.Rows.Count > 0)
                {
                    IsListTGQ = true;
                    foreach (System.Data.DataRow dr in dtTGQ.Rows)
                    {
                        t_rm_payflow flow = new t_rm_payflow();
                        flow.remark = PayRemark;
                        flow.pay_way = payInfo.pay_way;
                        flow.pay_name = payInfo.pay_name;
                        // coin_no is the RMB code whenever the rate is 1; otherwise the pay_way
                        // code stands as the currency code.
                        flow.coin_no = payInfo.rate == 1 ? COIN_RMB : payInfo.pay_way;
                        flow.coin_rate = payInfo.rate;
                        flow.sale_amount = _totalAmt;
                        // Each voucher row gives its amount in column 1 and its number in column
                        // 0; the amount is parsed strictly, so a non-numeric cell throws.
                        flow.pay_amount = decimal.Parse(dr[1].ToString());
                        flow.convert_amt = SIString.TryDec((flow.pay_amount * payInfo.rate).ToString("0.00"));
                        flow.sell_way = Convert.ToChar(_frmMain.CurSaleWay).ToString();
                        flow.card_no = dr[0].ToString();
                        flow.card_id = _frmMain.VipSaleState ? SIString.TryStr(_frmMain.VipInfo.card_id).Trim() : string.Empty;
                        flow.vip_no = _frmMain.VipSaleState ? SIString.TryStr(_frmMain.VipInfo.card_no).Trim() : string.Empty;
                        flow.oper_id = GSale.CashierNo;
                        flow.oper_date = DateTime.Now;
                        flow.voucher_no = SIString.TryStr(_frmMain.RetInfo.ReturnSrcFlowNo).Trim();
                        flow.memo = SIString.TryStr(payInfo.PayMemo).Trim();
                        flow.jf_flag = SIString.TryStr(payInfo.jf_flag).Trim();
                        flow.vip_name = payInfo.VipName;
                        flow.remain_amt = payInfo.remain_amt;
                        // flow_id is Count + 1 at the moment each row is built, so voucher rows
                        // are numbered in sequence as they are added.
                        flow.flow_id = _bindingPayFlow.Count + 1;
                        flow.Change_name = flow.pay_name;
                        // A blank salesperson id is stored as "9999".
                        flow.sale_man = SIString.TryStr(GSale.SaleMan.sale_id).Trim() == string.Empty ? "9999" : SIString.TryStr(GSale.SaleMan.sale_id).Trim();
                        _bindingPayFlow.Add(flow);
                    }
                }
            }
            #endregion

            #region 付款流水
            //插入付款流水数据
            t_rm_payflow payFlow = new t_rm_payflow();
            payFlow.remark = PayRemark;
            payFlow.pay_way = payInfo.pay_way;
            payFlow.pay_name = payInfo.pay_name;
            payFlow.coin_no = payInfo.rate == 1 ? COIN_RMB : payInfo.pay_way;
            payFlow.coin_rate = payInfo.rate;
            payFlow.sale_amount = _totalAmt;
            payFlow.pay_amount = payAmt;
            payFlow.convert_amt = dePayAmount;
            payFlow.sell_way = Convert.ToChar(_frmMain.CurSaleWay).ToString();
            payFlow.card_no = SIString.TryStr(payInfo.PayCardNo).Trim();
            payFlow.card_id = _frmMain.VipSaleState ? SIString.TryStr(_frmMain.VipInfo.card_id).Trim() : string.Empty;
            payFlow.vip_no = _frmMain.VipSaleState ? SIString.TryStr(_frmMain.VipInfo.card_no).Trim() : string.Empty;
            payFlow.oper_id = GSale.CashierNo;
            payFlow.oper_date = DateTime.Now;
            payFlow.voucher_no = SIString.TryStr(_frmMain.RetInfo.ReturnSrcFlowNo).Trim();
            payFlow.memo = SIString.TryStr(payInfo.PayMemo).Trim();
            payFlow.jf_flag = SIString.TryStr(payInfo.jf_flag).Trim();
            payFlow.vip_name = payInfo.VipName;
            payFlow.remain_amt = payInfo.remain_amt;
            // flow_id is taken after any voucher rows, so it continues their numbering.
            payFlow.flow_id = _bindingPayFlow.Count + 1;
            payFlow.Change_name = payFlow.pay_name;
            payFlow.sale_man = SIString.TryStr(GSale.SaleMan.sale_id).Trim() == string.Empty ? "9999" : SIString.TryStr(GSale.SaleMan.sale_id).Trim();
            if (!IsListTGQ)
            {
                _bindingPayFlow.Add(payFlow);
            }
            #endregion

            #region 零钱存进零钱包

            // Offering to put change into the member's small-change wallet needs positive change,
            // a server connection, the IsVipSmallPay parameter, a member sale with a card id, and
            // saving_flag "0".
            if (deChg > 0 && GConn.IsConnectServer && GParam.IsVipSmallPay && _frmMain.VipSaleState && _frmMain.VipInfo != null && !string.IsNullOrEmpty(_frmMain.VipInfo.card_id) && _frmMain.VipInfo.saving_flag == "0")
            {
                // Only the fractional part of the change is offered. For example, change 3.45
                // gives 345 % 100 / 100 = 0.45, and whole-unit change gives 0, so no prompt
                // appears.
                decimal decCount = deChg * 100 % 100 / 100;
                if (decCount > 0)
                {
                    //询问
                    DialogResult dlgresult = MessageBox.Show("是否将零钱存进零钱包中?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                    if (dlgresult == DialogResult.Yes)
                    {
                        VipSmallManage(true, decCount);
                    }
                }
            }
            #endregion


            #region 找零

            // Positive change is recorded in one of five ways, depending on the tender and
            // parameters; whatever row payFlowSrc ends up holding is appended after the branches.
            if (deChg > 0)
            {
                t_rm_payflow payFlowSrc = null;

                // When a shopping voucher may not give change, its flow is cut down to the
                // remaining balance and the excess is written as a separate SHC row.
                if (payFlow.pay_way == "SHP" && !GParam.IsShpPayChg)
                {

                    payFlowSrc = new t_rm_payflow();
                    payFlow.convert_amt = payFlow.pay_amount = this._balancePayAmt - totalPayAmt;

                    payFlowSrc.pay_way = "SHC";
                    payFlowSrc.pay_name = "购物券(找)";
                    payFlowSrc.coin_no = COIN_RMB;
                    payFlowSrc.coin_rate = 1;
                    payFlowSrc.sale_amount = _totalAmt;
                    // The SHC row gets an amount and sell_way only for refund (negative, "B") and
                    // retail (positive, "A") sale ways.
                    if (_frmMain.CurSaleWay == SWK_SaleWayType.退货)
                    {
                        payFlowSrc.pay_amount = -deChg;
                        payFlowSrc.convert_amt = -deChg;
                        payFlowSrc.sell_way = "B";
                    }
                    else if (_frmMain.CurSaleWay == SWK_SaleWayType.零售)
                    {
                        payFlowSrc.pay_amount = deChg;
                        payFlowSrc.convert_amt = deChg;
                        payFlowSrc.sell_way = "A";
                    }
                    payFlowSrc.card_no = SIString.TryStr(payInfo.PayCardNo).Trim();
                    payFlowSrc.card_id = _frmMain.VipSaleState ? SIString.TryStr(_frmMain.VipInfo.card_id).Trim() : string.Empty;
                    payFlowSrc.vip_no = _frmMain.VipSaleState ? SIString.TryStr(_frmMain.VipInfo.card_no).Trim() : string.Empty;
                    payFlowSrc.oper_id = GSale.CashierNo;
                    payFlowSrc.oper_date = payFlow.oper_date;
                    payFlowSrc.voucher_no = SIString.TryStr(_frmMain.RetInfo.ReturnSrcFlowNo).Trim();
                    payFlowSrc.jf_flag = SIString.TryStr(payInfo.jf_flag).Trim();
                    payFlowSrc.sale_man = payFlow.sale_man;
                    payFlowSrc.flow_id = _bindingPayFlow.Count + 1;
                }
                else if (payFlow.pay_way == "DJF")
                {
                    // A DJF tender returns its change as a negative RMB row, leaving the DJF flow
                    // at its full amount.
                    payFlowSrc = new t_rm_payflow();
                    payFlowSrc.pay_way = COIN_RMB;
                    payFlowSrc.pay_name = "人民币";
                    payFlowSrc.sell_way = payFlow.sell_way;
                    payFlowSrc.coin_no = COIN_RMB;
                    payFlowSrc.coin_rate = 1;
                    payFlowSrc.sale_amount = _totalAmt;
                    payFlowSrc.pay_amount = -deChg;
                    payFlowSrc.convert_amt = -deChg;
                    payFlowSrc.card_no = SIString.TryStr(payInfo.PayCardNo).Trim();
                    payFlowSrc.card_id = _frmMain.VipSaleState ? SIString.TryStr(_frmMain.VipInfo.card_id).Trim() : string.Empty;
                    payFlowSrc.vip_no = _frmMain.VipSaleState ? SIString.TryStr(_frmMain.VipInfo.card_no).Trim() : string.Empty;
                    payFlowSrc.oper_id = GSale.CashierNo;
                    payFlowSrc.oper_date = payFlow.oper_date;
                    payFlowSrc.voucher_no = SIString.TryStr(_frmMain.RetInfo.ReturnSrcFlowNo).Trim();
                    payFlowSrc.jf_flag = SIString.TryStr(payInfo.jf_flag).Trim();
                    payFlowSrc.flow_id = _bindingPayFlow.Count + 1;
                    payFlowSrc.sale_man = payFlow.sale_man;
                }
                else if (payFlow.pay_way == "SAC")
                {
                    // SAC change is taken off the SAC flow itself, toward zero whatever its sign;
                    // for example, 100.00 with 3.00 change becomes 97.00. The change is kept in
                    // _sacReAmt and no extra row is added.
                    payFlow.pay_amount = payFlow.pay_amount - Math.Sign(payFlow.pay_amount) * deChg;
                    payFlow.convert_amt = payFlow.convert_amt - Math.Sign(payFlow.convert_amt) * deChg;
                    _sacReAmt = deChg;
                }
                else if (GParam.RecordGivChg)
                {
                    string coin_no = string.Empty;
                    string strPayName = string.Empty;
                    decimal coin_rate = 1;
                    payFlowSrc = new t_rm_payflow();

                    // The tender's currency code, name and rate carry over only for an RMB tender;
                    // any other tender leaves an empty code and name and rate 1.
                    if (payFlow.pay_way == COIN_RMB)
                    {
                        coin_no = payFlow.pay_way;
                        strPayName = payFlow.pay_name;
                        coin_rate = payFlow.coin_rate;
                    }
                    // A rate of zero or below is replaced by 0.01 so that the division below
                    // cannot fail.
                    if (coin_rate <= 0)
                    {
                        coin_rate = 0.01M;
                    }
                    payFlowSrc = new t_rm_payflow();
                    payFlowSrc.pay_way = coin_no;
                    payFlowSrc.pay_name = strPayName + "找零";
                    payFlowSrc.coin_no = coin_rate == 1 ? COIN_RMB : coin_no;
                    payFlowSrc.coin_rate = coin_rate;
                    payFlowSrc.sale_amount = _totalAmt;
                    // The change amount is expressed in the row's currency by dividing the
                    // base-currency change by its rate.
                    payFlowSrc.pay_amount = deChg / coin_rate;
                    payFlowSrc.convert_amt = deChg;
                    payFlowSrc.sell_way = "D";
                    payFlowSrc.card_no = SIString.TryStr(payInfo.PayCardNo).Trim();
                    payFlowSrc.card_id = _frmMain.VipSaleState ? SIString.TryStr(_frmMain.VipInfo.card_id).Trim() : string.Empty;
                    payFlowSrc.vip_no = _frmMain.VipSaleState ? SIString.TryStr(_frmMain.VipInfo.card_no).Trim() : string.Empty;
                    payFlowSrc.oper_id = GSale.CashierNo;
                    payFlowSrc.oper_date = payFlow.oper_date;
                    payFlowSrc.voucher_no = SIString.TryStr(_frmMain.RetInfo.ReturnSrcFlowNo).Trim();
                    payFlowSrc.sale_man = payFlow.sale_man;
                }
                else
                {
                    // With no separate change row, the tender is cut down to exactly the remaining
                    // balance, converted back into its own currency, and the change goes into
                    // chg_amt. For example, with rate 6.5, 65.00 still owed and 20 units paid
                    // (130.00), pay_amount becomes 10.00 and chg_amt 65.00.
                    payFlow.pay_amount = Math.Round((_balancePayAmt - totalPayAmt) / payFlow.coin_rate, 2);
                    payFlow.convert_amt = _balancePayAmt - totalPayAmt;
                    payFlow.chg_amt = deChg;
                }


                if (payFlowSrc != null)
                {
                    _bindingPayFlow.Add(payFlowSrc);
                }

            }
            #endregion


            #region 抹零时删除mlysf及差额不为零的情况
            // Once the sale is fully paid and the payable balance differs from the sale total (a
            // rounding-off), a CHG row records the difference. Its convert_amt of 0 keeps it out
            // of the paid total; for example, a total of 87.53 and a balance of 87.50 record 0.03.
            // Sales whose sell_way is "B" are excluded.
            if (deChg >= 0 && _totalAmt != _balancePayAmt && payFlow.sell_way != "B")
            {
                t_rm_payflow mlyFlow = new t_rm_payflow();

                mlyFlow.pay_way = "CHG";
                mlyFlow.pay_name = "抹零";
                mlyFlow.coin_no = COIN_RMB;
                mlyFlow.coin_rate = 1;
                mlyFlow.sale_amount = _totalAmt;
                mlyFlow.pay_amount = _totalAmt - _balancePayAmt;
                mlyFlow.convert_amt = 0;
                mlyFlow.sell_way = "A";
                mlyFlow.card_no = SIString.TryStr(payInfo.PayCardNo).Trim();
                mlyFlow.card_id = _frmMain.VipSaleState ? SIString.TryStr(_frmMain.VipInfo.card_id).Trim() : string.Empty;
                mlyFlow.vip_no = _frmMain.VipSaleState ? SIString.TryStr(_frmMain.VipInfo.card_no).Trim() : string.Empty;
                mlyFlow.oper_id = GSale.CashierNo;
                mlyFlow.oper_date = payFlow.oper_date;
                mlyFlow.voucher_no = SIString.TryStr(_frmMain.RetInfo.ReturnSrcFlowNo).Trim();
                mlyFlow.jf_flag = SIString.TryStr(payInfo.jf_flag).Trim();
                mlyFlow.flow_id = _bindingPayFlow.Count + 1;
                _bindingPayFlow.Add(mlyFlow);
            }


            #endregion

            // The grid cursor moves to the newest row so the cashier sees what was just added.
            _bindingPayFlow.Position = _bindingPayFlow.Count - 1;

            ShowMessage(string.Format("{0}付款，金额: {1}。", payFlow.pay_name, payFlow.pay_amount.ToString("0.00")));

            #region 金额计算并显示
            // The totals shown are recalculated before the temporary save, so the screen matches
            // the stored rows.
            RefreshPayScreen();
            #endregion
            #region 暂存数据
            // Pay rows are stored as temporary data after every tender; the temporary data is
            // deleted only once the sale has been saved.
            _lostSaveBll.SaveTempPayRow(_listPayFlow);
            #endregion

            // A negative change means the balance is still owed: the tender stays recorded and the
            // method returns so another tender can be entered. Everything below runs only once the
            // sale is fully paid.
            if (deChg < 0)
            {
                return true;
            }

            #region VIP储值卡检验
            bool flagSav = false;
            try
            {
                bool flagXnp = false;
                // Stored-value payments are summed per card and memo, so several SAV tenders on
                // one card are checked against its balance as a single total.
                _dtSavPayList = new DataTable();
                _dtSavPayList.Columns.Add("card_id");
                _dtSavPayList.Columns.Add("pay_amt");
                _dtSavPayList.Columns.Add("jm_residual_amt");
                _dtSavPayList.Columns.Add("pay_flow_memo");
                foreach (t_rm_payflow dr in _listPayFlow)
                {
                    if (dr.pay_way.Equals("SAV") && !string.IsNullOrEmpty(dr.card_no))
                    {
                        flagXnp = true;
                        flagSav = true;
                        // Single quotes are doubled so that a card number or memo containing an
                        // apostrophe cannot break the DataTable.Select filter.
                        DataRow[] dt = _dtSavPayList.Select(string.Format(" card_id='{0}' and pay_flow_memo='{1}' ", dr.card_no.Replace("'", "''"), (dr.memo ?? string.Empty).Replace("'", "''")));
                        if (dt != null && dt.Length > 0)
                        {
                            dt[0]["pay_amt"] = SIString.TryDec(dt[0]["pay_amt"]) + dr.pay_amount;
                        }
                        else
                        {
                            _dtSavPayList.Rows.Add(dr.card_no, dr.pay_amount, "", dr.memo);
                        }
                    }
                }

                _lstSavVips = new List<t_rm_vip_info>();
                var vipBll = new VipBll();
                bool isChg = false;
                if (flagSav && GLog.IsRecordItemSLog)
                {
                    GLog.WriteItemSLog("结算：储值余额校验开始");
                }
                foreach (DataRow dr in _dtSavPayList.Rows)
                {
                    {
                        string id = SIString.TryStr(dr["card_id"]);
                        // Card data is fetched again at payment time, so changes to the balance
                        // since the tender was taken are caught here.
                        t_rm_vip_info vipInfo = vipBll.GetVipInfo(id);

                        _lstSavVips.Add(vipInfo);

                        decimal amt = SIString.TryDec(dr["pay_amt"]);
                        decimal jm_residual_amt = 0;
                        // The memo decides which balance is checked: 储值卡付款 draws on remain_amt,
                        // and any other memo draws on the gift amount send_amt.
                        if (dr["pay_flow_memo"].ToString() == "储值卡付款")
                        {
                            jm_residual_amt = vipInfo.remain_amt - amt;
                            // The remaining balance is scaled by 10000 and stored encrypted; the
                            // gift-amount branch stores its remaining amount as a plain value.
                            string enStr = SIEncrypt.Encrypt((jm_residual_amt * 10000).ToString());
                            dr["jm_residual_amt"] = enStr;
                            // A shortfall is ignored for refunds. Otherwise every SAV row for that
                            // card with this memo is removed, comparing card numbers without
                            // regard to case or spaces.
                            if (jm_residual_amt < 0 && this._frmMain.CurSaleWay != SWK_SaleWayType.退货)
                            {
                                isChg = true;
                                MsgBox.Show(string.Format("储值卡[{0}]余额有变动，现在余额[{1}]使当前金额不足以付款，请重新付款！", vipInfo.card_no, vipInfo.remain_amt.ToString("N2")));
                                if (GSavCardLog.IsRecordSavCardSLog)
                                {
                                    GSavCardLog.WriteSavCardSLog(string.Format("  储值卡：{0} 余额有变动，现在余额：{1}，不足本次付款：{2}", vipInfo.card_id, vipInfo.remain_amt.ToString("#0.00"), amt.ToString("#0.00")));
                                    GSavCardLog.WriteSavCardSLog("  将取消本次储值付款");
                                }
                                _listPayFlow.RemoveAll(a => a.pay_way == "SAV" && a.card_no.Trim().ToUpper() == id.Trim().ToUpper() && a.memo.Trim() == "储值卡付款");
                            }
                            else
                            {
                                if (GSavCardLog.IsRecordSavCardSLog)
                                {
                                    GSavCardLog.WriteSavCardSLog(string.Format("  储值卡：{0}，付款金额：{1}", vipInfo.card_id, amt.ToString("#0.00")));
                                }
                            }
                        }
                        else
                        {
                            jm_residual_amt = vipInfo.send_amt - amt;
                            dr["jm_residual_amt"] = (jm_residual_amt);
                            if (jm_residual_amt < 0 && this._frmMain.CurSaleWay != SWK_SaleWayType.退货)
                            {
                                isChg = true;
                                MsgBox.Show(string.Format("储值卡[{0}]赠送金额余额有变动，现在赠送金额余额[{1}]使当前金额不足以付款，请重新付款！", vipInfo.card_no, vipInfo.send_amt.ToString("N2")));
                                if (GSavCardLog.IsRecordSavCardSLog)
                                {
                                    GSavCardLog.WriteSavCardSLog(string.Format("  储值卡：{0} 赠送金额余额有变动，现在赠送金额余额：{1}，不足本次付款：{2}", vipInfo.card_id, vipInfo.send_amt.ToString("#0.00"), amt.ToString("#0.00")));
                                    GSavCardLog.WriteSavCardSLog("  将取消本次储值付款");
                                }
                                _listPayFlow.RemoveAll(a => a.pay_way == "SAV" && a.card_no.Trim().ToUpper() == id.Trim().ToUpper() && a.memo.Trim() == "赠送金额");
                            }
                            else
                            {
                                if (GSavCardLog.IsRecordSavCardSLog)
                                {
                                    GSavCardLog.WriteSavCardSLog(string.Format("  储值卡：{0}，使用赠送金额付款：{1}", vipInfo.card_id, amt.ToString("#0.00")));
                                }
                            }
                        }
                    }
                }
                // isChg is tested only after the loop, so every card is checked and every short
                // card's rows are removed before the cashier is sent back to pay again.
                if (isChg)
                {
                    //调整id
                    for (int j = 0; j < _listPayFlow.Count; j++)
                    {
                        // After removals, flow_id is renumbered from 1 so the ids stay contiguous.
                        _listPayFlow[j].flow_id = j + 1;
                    }

                    _bindingPayFlow.ResetBindings(false);

                    _bindingPayFlow.MoveLast();
                    RefreshPayScreen();
                    return false;
                }
                // With no server connection, all stored-value tenders are removed and the sale is
                // not completed.
                if (!GConn.IsConnectServer && flagXnp)
                {
                    MsgBox.Show(string.Format("断网状态不能使用储值卡，请使用其它方式付款！"));
                    if (GSavCardLog.IsRecordSavCardSLog)
                    {
                        GSavCardLog.WriteSavCardSLog(string.Format("  断网状态不能使用储值卡，请使用其它方式付款"));
                    }
                    _listPayFlow.RemoveAll(a => a.pay_way == "SAV");

                    //调整id
                    for (int j = 0; j < _listPayFlow.Count; j++)
                    {
                        _listPayFlow[j].flow_id = j + 1;
                    }

                    _bindingPayFlow.ResetBindings(false);

                    _bindingPayFlow.MoveLast();
                    RefreshPayScreen();
                    return false;
                }

            }
            catch (Exception ex)
            {
                MsgBox.Show("储值卡校验失败！" + ex.Message);
                return false;
            }
            if (flagSav && GLog.IsRecordItemSLog)
            {
                GLog.WriteItemSLog("结算：储值余额校验结束");
            }
            #endregion

            #region 保存数据

            #region 预销售方式
            // Sales with _salespe_info set skip saving to the database here, and the receipt
            // printing below is skipped for them too.
            if (_salespe_info == null)
            {
                //调变数据入库

                PayOperForUpdateDataBll updateDataBll = new PayOperForUpdateDataBll(_frmMain, this);
                updateDataBll.RetListTend = RetListTend;
                updateDataBll.RetVipInfo = RetVipInfo;
                // Log writes are wrapped so that a logging error cannot stop the save.
                try
                {
                    if (GLog.IsRecordFlowUpdateLog)
                    {
                        //开始保存流水
                        var txt = "-----------------------------------------------------------------------------";
                        txt += Environment.NewLine;
                        txt += "开始保存流水：PayAmt() -> " + SIString.TryStr(GFunc.GetFlowNo());
                        GLog.WriteFlowUpdateLog(txt);
                    }
                }
                catch (Exception)
                {
                    //写入失败忽略
                }
                string flowNo = "";
                if (GLog.IsRecordItemSLog)
                {
                    GLog.WriteItemSLog("结算：保存流水开始");
                }
                bool ret = false;
                // SaveData returns the result and passes the flow number back by reference; on
                // failure the sale stays open and the method returns false.
                ret = updateDataBll.SaveData(ref flowNo);
                if (GLog.IsRecordItemSLog)
                {
                    GLog.WriteItemSLog("结算：保存流水结束");
                }
                if (GSavCardLog.IsRecordSavCardSLog)
                {
                    if (flagSav)
                    {
                        if (ret)
                        {
                            GSavCardLog.WriteSavCardSLog("-------------------------------储值付款结束----------------------------");
                        }
                        else
                        {
                            GSavCardLog.WriteSavCardSLog("--------------------------储值付款保存数据失败-------------------------");
                        }
                    }

                }
                try
                {
                    if (GLog.IsRecordFlowUpdateLog)
                    {
                        //保存结束。
                        var txt = "保存流水结束：PayAmt() -> " + SIString.TryStr(ListPayFlow[0].flow_no);
                        txt += Environment.NewLine;
                        txt += "-----------------------------------------------------------------------------";
                        GLog.WriteFlowUpdateLog(txt);
                    }
                }
                catch (Exception)
                {
                    //写入失败忽略
                }

                if (!ret)
                {
                    ShowMessage("保存流水失败！");
                    return false;
                }

                // In study mode _isPay is not set.
                if (!GParam.IsStudyFlag)
                {
                    _isPay = true;
                }
            }
            #endregion

            _frmMain.PadOrderFlowNo = string.Empty;
            // The last-sheet summary kept on the main form is filled from the saved rows. In study
            // mode a new flow number is generated for every sale.
            if (ListPayFlow.Count > 0)
            {
                if (!GParam.IsStudyFlag)
                {
                    _frmMain.LastSheetInfo.sheet_no = ListPayFlow[0].flow_no;
                }
                else
                {
                    //学习模式每笔都生成新的流水号
                    ListPayFlow[0].flow_no = GFunc.GetFlowNo();
                    _frmMain.LastSheetInfo.sheet_no = ListPayFlow[0].flow_no;
                }
                _frmMain.LastSheetInfo.amt = TotalAmt;
                _frmMain.LastSheetInfo.qty = GetTotalQty();
                _frmMain.LastSheetInfo.preAmt = GetDisAmt();
                _frmMain.LastSheetInfo.chgAmt = deChg;
            }
            // The temporary copy is deleted only after a successful save, so a crash before this
            // point leaves the pay rows recoverable.
            _lostSaveBll.DeleteTempData(DeleteModel.ALLDATA);

            //must be after save
            _isSaleOver = true;
            // The grid is repainted and held for half a second so the final rows are visible
            // before the drawer and printer take over.
            Application.DoEvents();
            GvPayFlow.Refresh();
            Thread.Sleep(500);
            Application.DoEvents();
            #endregion

            #region 付款后打开钱箱
            // The drawer opens only for a non-zero sale, and only when a drawer port and
            // instruction are configured or one of the two named cash-register scales is the
            // default scale type.
            if (GParam.IsOpenDrawerAfterPay && TotalAmt != 0)
            {
                if ((GDevice.PosCashBox != null && GDevice.DrawPort != null && GDevice.DrawPort != "NONE" && GDevice.DrawInstruction != null) || (!string.IsNullOrEmpty(GParam.DefaultScalesTypeName) && GParam.DefaultScalesTypeName.ToUpper() == "托利多iSmart".ToUpper()) || (!string.IsNullOrEmpty(GParam.DefaultScalesTypeName) && GParam.DefaultScalesTypeName.ToUpper() == "DIGI-5800收银称".ToUpper()))
                {
                    #region 启动钱箱默认
                    //如果启动了钱箱则由参数控制无现金时是否打开钱箱
                    //未启动时则当付款中有现金时才打开钱箱
                    bool isHaveCash = false;
                    foreach (var item in ListPayFlow)
                    {
                        // RMB and DJF tenders count as cash, and SHP tenders count as cash only
                        // when shopping vouchers may give change.
                        if ((item.pay_way.ToUpper() == COIN_RMB || item.pay_way.ToUpper() == "DJF") || (GParam.IsShpPayChg && item.pay_way.ToUpper() == "SHP"))
                        {
                            isHaveCash = true;
                            break;
                        }
                    }
                    // With IsNoCashNoOpen off the drawer always opens; with it on, it opens only
                    // if some tender is cash.
                    if (!GParam.IsNoCashNoOpen || isHaveCash) GDevice.OpenCash(GSale.CashierNo);
                    #endregion
                }
            }
            #endregion

            #region 打印小票
            if (!_frmMain.IsStopPrint && _salespe_info == null)
            {
                // The receipt and kitchen tickets are printed in turn; labels are printed here
                // only when Label_wgprint_enable is false.
                PayOperForPrintDataBll printDataBll = new PayOperForPrintDataBll(_frmMain, this);
                printDataBll.PrintData();
                printDataBll.KitchenPrint();
                if (!GParam.Label_wgprint_enable)
                {
                    //打印卷标
                    CheckLabelPrinter(_frmMain.ListSaleFlow);
                }
            }
            #endregion

            // Sale and pay rows are logged for upload unless IsNotRecordPayCount is set.
            if (!GParam.IsNotRecordPayCount) GLog.WriteUploadData(_frmMain.ListSaleFlow, ListPayFlow, RalvibexList);
            // The group-buy selection is replaced with an empty table so the next sale does not
            // reuse the vouchers.
            dtTGQ = new DataTable();

            return true;
        }
    }
}
