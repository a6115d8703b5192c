/*
 * Runs cash-register operations on the main sale form `_frmMain`. A new delivery order stores the
 * customer record and a negative change-payment row, prints a slip, then clears the sale. An
 * existing delivery, found by flow number, is either settled with a positive payment or reversed
 * into negated sale and payment lines, each inside a database transaction. The other operations
 * remove an item line, open cashier reconciliation, open two stock-in sheets and switch member
 * pricing on or off. `_frmMain`, `_SalecustSendBll`, `_lostSaveBll`, `dtMenu` and `_retMsg` are
 * shared, and `dtMenu` must be loaded before `GetFunc` is called.
 */
using PrintString = EVMETOR.Hardware.Printer.PrintString;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Client.Modules.Mft;
using EVMETOR.Renbenor.Client.POS.Bll.Base;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Common.Utils;
using EVMETOR.Renbenor.Device;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Model.Pos.Enums;
using EVMETOR.Renbenor.Model.Pos.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.POS.Bll
{
    /// <summary>
    /// POS收银 - 操作业务
    /// </summary>
    public partial class OperBll : IDisposable
    {
        #region 外送
        /// <summary>
        /// 保存外送
        /// </summary>
        private bool SaveWsData()
        {
            // The dialog is prefilled from the pending delivery customer fields on `_frmMain`;
            // only when no name is pending is the current member passed instead, and only if that
            // member has a non-empty `card_id`.
            FrmGetWs frmGetWs = new FrmGetWs();
            if (string.IsNullOrEmpty(_frmMain.WddCusName))
            {
                if (_frmMain.VipInfo != null && !string.IsNullOrEmpty(_frmMain.VipInfo.card_id))
                {
                    frmGetWs.vipInfo = _frmMain.VipInfo;
                }
            }
            else
            {
                frmGetWs.WddCusName = _frmMain.WddCusName;
                frmGetWs.WddCusTel = _frmMain.WddCusTel;
                frmGetWs.WddCusAddr = _frmMain.WddCusAddr;
            }
            frmGetWs.ShowDialog();
            // A cancelled dialog returns false before anything is saved, leaving the sale list
            // untouched.
            if (frmGetWs.IsCancel)
            {
                _frmMain.ShowMessage("取消外送操作！");
                _frmMain.ClearInput();
                return false;
            }

            // The dialog's record supplies `take_change`, which becomes the change row below, and
            // the customer fields printed on the slip.
            t_rm_salecust_send saleCust = frmGetWs.RetSaleCust;
            string flowNo = GFunc.GetFlowNo();
            decimal saleAmt = 0;
            decimal saleQty = 0;
            decimal preAmt = 0;
            // Totals are summed line by line. The markdown only counts lines whose price was
            // changed: for example, source 10.00, sale 8.00 and quantity 3 adds 6.00. A sale price
            // above the source price adds a negative amount.
            foreach (t_rm_saleflow item in _frmMain.ListSaleFlow)
            {
                saleAmt += item.sale_money;
                saleQty += item.sale_qnty;
                if (item.sale_price != item.source_price)
                {
                    preAmt += (item.source_price - item.sale_price) * item.sale_qnty;
                }
            }
            // Rounding happens once, after summing, so the per-line products are kept at full
            // precision until here.
            preAmt = Math.Round(preAmt, 2);
            // 零钞
            t_rm_payflow payFlow = new t_rm_payflow();
            payFlow.flow_id = 1;
            payFlow.sale_amount = saleAmt;
            payFlow.branch_no = GSale.StoreNo;
            payFlow.pay_way = "RMB";
            payFlow.sell_way = "B";
            payFlow.card_no = string.Empty;
            payFlow.coin_no = "RMB";
            payFlow.coin_rate = 1;
            // Whatever sign `take_change` carries, the stored amount is never positive: "50" and
            // "-50" both give -50. The settlement path flips this sign for reversals by checking
            // `sell_way` "B".
            payFlow.pay_amount = -Math.Abs(SIString.TryDec(saleCust.take_change));
            payFlow.oper_date = DateTime.Now;
            payFlow.oper_id = GSale.CashierNo;
            payFlow.counter_no = string.Empty;
            payFlow.sale_man = GSale.SaleMan.sale_id;
            payFlow.shift_no = GSale.ShiftNumber.Trim();
            // Both `card_id` and `vip_no` come from the member card only while `VipSaleState` is
            // true, which requires `VipInfo` to be non-null in that state; otherwise both are
            // null.
            payFlow.card_id = _frmMain.VipSaleState ? SIString.TryStr(_frmMain.VipInfo.card_id).Trim() : null;
            payFlow.vip_no = _frmMain.VipSaleState ? SIString.TryStr(_frmMain.VipInfo.card_id).Trim() : null;
            payFlow.memo = "外送零钱";

            FrmPay frmPay = new FrmPay(_frmMain, true);
            PayOperForUpdateDataBll payOper = new PayOperForUpdateDataBll(_frmMain, frmPay);
            // `payOper` is built around this `frmPay`, and the change row is placed in
            // `frmPay.ListPayFlow` before `payOper.SaveData` runs below.
            frmPay.ListPayFlow.Add(payFlow);

            // The delivery record is stamped with the new flow number, store, cashier, both
            // timestamps and the summed sale amount before it is inserted.
            saleCust.flow_no = flowNo;
            saleCust.branch_no = GSale.StoreNo;
            saleCust.oper_id = GSale.CashierNo;
            saleCust.oper_date = DateTime.Now;
            saleCust.real_date = DateTime.Now;
            saleCust.sale_amt = saleAmt;

            try
            {
                string errorMsg = string.Empty;
                // The change payment is saved only when the delivery record insert succeeds; if
                // the insert returns false or the payment save fails, nothing is printed and the
                // sale is kept.
                if (_SalecustSendBll.CusSend_Insert(saleCust))
                {
                    if (!payOper.SaveData(ref errorMsg))
                    {
                        frmPay.Close();
                        _frmMain.ShowMessage("保存流水失败！");
                        return false;
                    }
                }
                else
                {
                    frmPay.Close();
                    _frmMain.ShowMessage("外送单保存失败！");
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            // Clearing the pending customer fields makes the next delivery dialog fall back to the
            // member data, as decided at the top of this method.
            frmPay.Close();
            _frmMain.WddCusName = string.Empty;
            _frmMain.WddCusTel = string.Empty;
            _frmMain.WddCusAddr = string.Empty;
            //最后交易信息
            _frmMain.LastSheetInfo.sheet_no = flowNo;
            // `LastSheetInfo` keeps the flow number and the totals computed above. The change
            // amount is recorded as 0 here even though a change row was saved.
            _frmMain.LastSheetInfo.amt = saleAmt;
            _frmMain.LastSheetInfo.qty = saleQty;
            _frmMain.LastSheetInfo.preAmt = preAmt;
            _frmMain.LastSheetInfo.chgAmt = 0;
            bool isZh = true;
            // `isZh` ends up true only when `GDevice.HZPrinter` equals "1"; it is passed to the
            // header, title and detail builders.
            isZh = GDevice.HZPrinter == "1";
            #region 打印小票
            // The slip is printed only when a printer object exists and printing is not stopped.
            // In every case the sale is still reset afterwards, because the save has already
            // succeeded.
            if (GDevice.PosPrinter != null && !_frmMain.IsStopPrint)
            {
                // The printer is opened before any line is built and closed after the print loop,
                // so all output goes through one open session.
                GDevice.PosPrinter.OpenPrinter(GDevice.PrinterName, GDevice.PrintPortInfo, GDevice.PrinterPort);
                PrintPaper printPaper = new PrintPaper(GDevice.PosPrinter);
                List<PrintString> listPrt = new List<PrintString>();
                //打印小票头部
                t_sys_printer_head printHeadInfo = new t_sys_printer_head();
                printHeadInfo.branch_no = GSale.BranchNo;
                printHeadInfo.branch_name = GSale.BranchName;
                printHeadInfo.store_no = GSale.StoreNo;
                printHeadInfo.store_name = GSale.StoreName;
                printHeadInfo.cashier_no = GSale.CashierNo;
                printHeadInfo.cashier_name = GSale.Operator.oper_name;
                printHeadInfo.sale_man = GSale.SaleMan.sale_id;
                printHeadInfo.sale_name = GSale.SaleMan.sale_name;
                printHeadInfo.flow_no = payFlow.flow_no;
                printHeadInfo.oper_date = payFlow.oper_date;

                // The slip order is blank head lines, header, detail title, item lines, the
                // delivery footer built below, then blank footer lines.
                GFunc.AddListPrt(listPrt, printPaper.PrintHeadEmptyLine());
                GFunc.AddListPrt(listPrt, printPaper.PrintHeader(true, printHeadInfo, isZh));
                GFunc.AddListPrt(listPrt, printPaper.PrintDetailTitle(isZh));
                GFunc.AddListPrt(listPrt, printPaper.PrintDetail(_frmMain.ListSaleFlow, isZh, false));
                //打印小票底部
                listPrt.Add(new PrintString("交易类型: " + "外送"));
                listPrt.Add(new PrintString(string.Format("交易编号: {0}", flowNo)));
                listPrt.Add(new PrintString(string.Format("销售金额: {0}", saleAmt.ToString("N2"))));
                // The stored change amount is negative, so `Math.Abs` restores it for display: -50
                // prints as 50.00 with "N2".
                listPrt.Add(new PrintString(string.Format("零钞金额: {0}", Math.Abs(payFlow.pay_amount).ToString("N2"))));
                listPrt.Add(new PrintString(string.Format("客户名称: {0}", saleCust.cust_name)));
                listPrt.Add(new PrintString(string.Format("客户电话: {0}", saleCust.cust_tel)));
                listPrt.Add(new PrintString(string.Format("客户地址: {0}", saleCust.cust_addr)));
                listPrt.Add(new PrintString(string.Format("联 系 人: {0}", saleCust.cust_man)));
                listPrt.Add(new PrintString(string.Format("客户备注1: {0}", saleCust.cust_other1)));
                listPrt.Add(new PrintString(string.Format("客户备注2: {0}", saleCust.cust_other2)));
                listPrt.Add(new PrintString(string.Format("客户备注3: {0}", saleCust.cust_other3)));
                GFunc.AddListPrt(listPrt, printPaper.PrintFooterEmptyLine());
                if (GLog.IsLogBillPrint)
                {
                    GLog.WritePrintInfo(listPrt);
                }
                // With `Count` fixed at 1, the loop prints a single copy, each copy preceded by a
                // 50 ms pause.
                int Count = 1; // 打印份数
                for (int i = 0; i < Count; i++)
                {
                    System.Threading.Thread.Sleep(50);
                    GDevice.PosPrinter.PrintOut(listPrt);
                }
                GDevice.PosPrinter.ClosePrinter();
            }
            #endregion
            // The sale state is reset and the screen refreshed, then the temporary recovery data
            // is deleted with `Full` mode, so the completed delivery is not offered for recovery.
            _frmMain.ResetSaleState(false, false);
            _frmMain.GeneralRefresh();
            _lostSaveBll.DeleteTempData(DeleteModel.Full);
            return true;
        }

        private bool GetWsData()
        {
            // The query dialog returns both the delivery flow number and which of the two
            // operations to run on it.
            FrmQueryWs frmQueryWs = new FrmQueryWs();
            frmQueryWs.ShowDialog();
            if (frmQueryWs.IsCancel)
            {
                _frmMain.ShowMessage("取消外送操作！");
                _frmMain.ClearInput();
                return false;
            }
            string flowNo = frmQueryWs.RetFlowNo;
            string operType = frmQueryWs.OperType;
            SaleBillBll saleBillBll = new SaleBillBll();
            // The lookup is limited to the current store; an unknown number shows a message and
            // returns false with nothing written.
            t_rm_salecust_send saleCust = _SalecustSendBll.GetCusSendEntity(GSale.StoreNo, flowNo);
            if (saleCust == null)
            {
                _frmMain.ShowMessage("外送单号不存在！");
                _frmMain.ClearInput();
                return false;
            }

            // Any `OperType` other than the two handled strings does nothing and still returns
            // true.
            if (operType == "外送回款")
            {
                // The amount comes from `SIString.TryDec` applied to `take_change` plus `sale_amt`
                // from the stored record. Answering No returns false before any row is built.
                decimal payAmt = SIString.TryDec(saleCust.take_change + saleCust.sale_amt);
                if (MsgBox.ShowYesNo("是否确认外送回款为[" + SIString.TryStr(payAmt) + "]元!") == DialogResult.No)
                {
                    return false;
                }
                #region 回款
                t_rm_payflow payFlow = new t_rm_payflow();
                payFlow.flow_no = flowNo;
                // The settlement row reuses the original delivery flow number with `flow_id` 2,
                // after the change row that used 1. It is saved with `sell_way` "A" and a positive
                // amount, and its memo holds the operation text.
                payFlow.flow_id = 2;
                payFlow.sale_amount = payAmt;
                payFlow.branch_no = GSale.StoreNo;
                payFlow.pay_way = "RMB";
                payFlow.sell_way = "A";
                payFlow.card_no = string.Empty;
                payFlow.coin_no = "RMB";
                payFlow.coin_rate = 1;
                payFlow.pay_amount = payAmt;
                payFlow.oper_date = DateTime.Now;
                payFlow.oper_id = GSale.CashierNo;
                payFlow.counter_no = string.Empty;
                payFlow.sale_man = GSale.SaleMan.sale_id;
                payFlow.shift_no = GSale.ShiftNumber.Trim();
                payFlow.cashier_no = GSale.CashierNo;
                payFlow.memo = operType;

                List<t_rm_payflow> listPayFlow = new List<t_rm_payflow>();
                listPayFlow.Add(payFlow);

                //交易事务操作
                IDbTransaction conn = CommBll.BeginSQLTrans();
                // The connection is taken from the transaction before the try, so the finally
                // block can close it after either a commit or a rollback.
                IDbConnection dbConn = conn.Connection;
                try
                {
                    // Only payment rows are saved here; the null argument means no sale lines
                    // accompany the settlement.
                    saleBillBll.SavePosBill(true, null, listPayFlow, conn);
                    conn.Commit();
                }
                catch (Exception ex)
                {
                    Logger.Instance.Error(ex);
                    conn.Rollback();
                    throw ex;
                }
                finally
                {
                    if (dbConn != null && dbConn.State == ConnectionState.Open)
                    {
                        dbConn.Close();
                        dbConn.Dispose();
                    }
                }

                // The paid flag is set only after the commit, because a failed save rethrows from
                // the catch above and never reaches this line.
                saleCust.pay_flag = "1";
                _SalecustSendBll.CusSend_Update(saleCust);
                // 保存对账信息
                try
                {
                    // A reconciliation failure is logged and swallowed, so the settlement still
                    // completes and the cash drawer opens.
                    AccountBll accountBll = new AccountBll();
                    accountBll.SaveCashierPayFlow(listPayFlow);
                }
                catch (Exception ex)
                {
                    GLog.WriteErrorLog("外送保存收银员对账数据异常," + ex.Message);
                }
                #endregion
                GDevice.OpenCash(GSale.CashierNo);
                _frmMain.ShowMessage("外送回款成功,开始新的交易.....");
                _frmMain.ClearInput();
            }
            else if (operType == "外送退单")
            {
                #region 退单
                // The reversal gets a new flow number, while the original sale and payment lines
                // are loaded by the old one.
                string newFlowNo = GFunc.GetFlowNo();
                List<t_rm_saleflow> saleFlowList = saleBillBll.GetSaleflowList(GSale.StoreNo, flowNo);
                List<t_rm_payflow> payFlowList = saleBillBll.GetPayflowListOrg(GSale.StoreNo, flowNo);
                // 生成退货明细
                foreach (t_rm_saleflow item in saleFlowList)
                {
                    item.flow_no = newFlowNo;
                    // Line ids are shifted past the original count: three lines with ids 1, 2 and
                    // 3 become 4, 5 and 6. Quantities and amounts are forced negative regardless
                    // of their stored sign.
                    item.flow_id += saleFlowList.Count;
                    item.sell_way = "B"; // 交易类型
                    item.sale_qnty = -Math.Abs(item.sale_qnty);
                    item.sale_money = -Math.Abs(item.sale_money);
                    item.oper_date = DateTime.Now;
                    item.posid = GSale.PosId;
                }
                // 生成退货支付
                foreach (t_rm_payflow item in payFlowList)
                {
                    item.flow_no = newFlowNo;
                    // The sign test must run before `sell_way` is overwritten. A "B" change row of
                    // -50 becomes +50, other rows keep their sign, and every row then becomes "A".
                    if (item.sell_way == "B") item.pay_amount = -item.pay_amount;
                    item.sell_way = "A";
                    item.memo = operType;
                }
                //交易事务操作
                IDbTransaction conn = CommBll.BeginSQLTrans();
                // Same transaction pattern as the settlement, but errors are rolled back and
                // rethrown without being logged first.
                IDbConnection dbConn = conn.Connection;
                try
                {
                    saleBillBll.SavePosBill(true, saleFlowList, payFlowList, conn);
                    conn.Commit();
                }
                catch (Exception ex)
                {
                    conn.Rollback();
                    throw ex;
                }
                finally
                {
                    if (dbConn != null && dbConn.State == ConnectionState.Open)
                    {
                        dbConn.Close();
                        dbConn.Dispose();
                    }
                }

                // Flag "2" marks the delivery as reversed, as opposed to "1" for settled, and is
                // set only after the commit.
                saleCust.pay_flag = "2";
                _SalecustSendBll.CusSend_Update(saleCust);
                // 保存对账信息
                try
                {
                    AccountBll accountBll = new AccountBll();
                    accountBll.SaveCashierPayFlow(payFlowList);
                }
                catch (Exception ex)
                {
                    GLog.WriteErrorLog("外送保存收银员对账数据异常," + ex.Message);
                }
                #endregion
                _frmMain.ResetSaleState(false, true);
                _frmMain.ShowMessage("外送退单成功,开始新的交易.....");
                _frmMain.ClearInput();
            }

            return true;
        }
        #endregion

        #region 商品取消
        /// <summary>
        /// 商品取消
        /// </summary>
        public void FunKeyCan()
        {
            _frmMain.ShowMessage("商品取消操作！");
            // The key only works in normal state during a sale or refund; otherwise only the
            // invalid-key message is shown.
            if (_frmMain.PosState == PosOpState.Normal
                && (_frmMain.CurSaleWay == PosSaleWay.Sales || _frmMain.CurSaleWay == PosSaleWay.Refund))
            {
                if (_frmMain.BindingSaleFlow.Count > 0)
                {
                    t_sys_operator opInfo = GSale.Operator.Clone() as t_sys_operator;
                    // The grant check runs on a clone passed by ref, so reassigning `opInfo`
                    // inside the check never touches `GSale.Operator`.
                    if (!GFunc.PosCheckGrant(ref opInfo, PosGrant.SaleCancel))
                    {
                        _frmMain.ShowMessage("删除商品操作取消！");
                        return;

                    }
                    // In this mode the key toggles item-cancel state. The first press asks: Yes
                    // enters the state and returns, while No falls through and deletes the
                    // selected line. A press while already in the state leaves it and returns
                    // without deleting.
                    if (GParam.IsDelItemType)
                    {
                        if (!_frmMain.IsItemCancel)
                        {
                            _retMsg = "【是】进入商品取消状态？\n【否】删除当前选中的商品！\n  请确认。";
                            if (MsgBox.ShowYesNo(_retMsg) == DialogResult.Yes)
                            {
                                _frmMain.IsItemCancel = true;
                                _frmMain.ShowMessage("进入商品取消状态中....");
                                _frmMain.ClearInput();
                                return;
                            }
                        }
                        else
                        {
                            _frmMain.IsItemCancel = false;
                            _frmMain.ShowMessage("");
                            return;
                        }
                    }
                    // Typed numbers pick a row only within 1 to Count-1. With 5 rows, "2" picks
                    // row 2, while 0, 5 or the default -1 fall back to the current position, which
                    // is the only way row 0 can be chosen.
                    int index = SIString.TryInt(_frmMain.InputText, -1);
                    if (index <= 0 || index >= _frmMain.BindingSaleFlow.Count)
                    {
                        index = _frmMain.BindingSaleFlow.Position;
                    }
                    t_rm_saleflow saleFlow = _frmMain.BindingSaleFlow[index] as t_rm_saleflow;
                    // The row to remove is already fixed by `index`. The position is moved to
                    // Count-2, the row that will be last after removal, but only when it was not
                    // already on the first row.
                    if (_frmMain.BindingSaleFlow.Position >= 1)
                    {
                        _frmMain.BindingSaleFlow.Position = _frmMain.BindingSaleFlow.Count - 2;
                    }
                    _frmMain.BindingSaleFlow.RemoveAt(index);
                    // Only sales lines whose `sell_way` is not "C" are passed to `SaleQtyInPLU`;
                    // refund lines skip it.
                    if (_frmMain.CurSaleWay == PosSaleWay.Sales)
                    {
                        if (saleFlow.sell_way != "C")
                        {
                            SaleQtyInPLU(_frmMain.ListSaleFlow, saleFlow, false, true);
                        }
                    }
                    _frmMain.GeneralRefresh();
                    _retMsg = "删除商品<" + saleFlow.item_no + ">数量<" + saleFlow.sale_qnty.ToString(GParam.FormatQty) + ">";
                    GLog.WritePosOperLog("DEL", false, saleFlow.item_no, saleFlow.sale_money, saleFlow.sale_price, (_frmMain.VipSaleState) ? _frmMain.VipInfo.card_id : string.Empty, string.Empty, _retMsg, GSale.CashierNo);
                    // The recovery copy is rewritten after the deletion so it matches the
                    // shortened list.
                    _lostSaveBll.SaveTempSaleRow(_frmMain.ListSaleFlow, _frmMain.VipSaleState ? _frmMain.VipInfo : null);
                    // The customer display shows the row that is now current. A display with
                    // `BNECDIS` gets only the price and `TotalAmt`; otherwise, unless
                    // `MoneyDispWay` is set, it gets name, quantity, price and amount. With no
                    // rows left it shows zeros.
                    if (_frmMain.BindingSaleFlow.Current != null)
                    {
                        t_rm_saleflow saleCurIndex = _frmMain.BindingSaleFlow.Current as t_rm_saleflow;
                        if (GDevice.PosDisplay != null)
                        {
                            if (GDevice.PosDisplay.BNECDIS)
                            {
                                GDevice.PosDisplay.Display(PosOpState.Normal, "", "", saleCurIndex.sale_price.ToString("0.00"), _frmMain.TotalAmt);
                            }
                            else if (!GDevice.PosDisplay.MoneyDispWay)
                            {
                                GDevice.PosDisplay.Display(PosOpState.Normal, saleCurIndex.last_item_name, saleCurIndex.sale_qnty.ToString(GParam.FormatQty), saleCurIndex.sale_price.ToString(GParam.FormatPrice), saleCurIndex.sale_money.ToString(GParam.FormatMoney));
                            }
                        }
                    }
                    else
                    {
                        if (GDevice.PosDisplay != null)
                        {
                            if (GDevice.PosDisplay.BNECDIS)
                            {
                                GDevice.PosDisplay.Display(PosOpState.Normal, "", "", "0.00", "0.00");
                            }
                            else if (!GDevice.PosDisplay.MoneyDispWay)
                            {
                                GDevice.PosDisplay.Display(PosOpState.Normal, "", "0.00", "0.00", "0.00");
                            }
                        }

                    }
                }
                // This check also runs when the list was already empty. It clears the salesman and
                // resets the sale for a refund or an exchange, meaning a sale with return rows.
                if (_frmMain.BindingSaleFlow.Count == 0)
                {
                    GSale.SaleMan = null;
                    _frmMain.SetScreenForSaleMan();
                    if (_frmMain.CurSaleWay == PosSaleWay.Refund || (_frmMain.CurSaleWay == PosSaleWay.Sales && _frmMain.RetInfo.SaleDt.Rows.Count > 0))
                    {
                        _frmMain.ResetSaleState(false, false);
                    }
                }
                else if (_frmMain.BindingSaleFlow.Count >= 1 && _frmMain.CurSaleWay == PosSaleWay.Sales && GParam.IsSalesMore && null != GSale.SaleMan && "" != GSale.SaleMan.sale_id)
                {
                    // When several salesmen are allowed and the current salesman no longer appears
                    // on any remaining line (compared case-insensitively), the salesman is
                    // restored from the last line's `sale_man`.
                    string SaleManNew = GSale.SaleMan.sale_id;
                    bool SaleManExist = false;
                    foreach (t_rm_saleflow item in _frmMain.BindingSaleFlow)
                    {
                        if (!string.IsNullOrEmpty(item.sale_man) && item.sale_man.ToLower() == SaleManNew.ToLower())
                        {
                            SaleManExist = true;
                            break;
                        }
                    }
                    if (!SaleManExist)
                    {
                        t_rm_saleflow saleManAfterCan = _frmMain.BindingSaleFlow[_frmMain.BindingSaleFlow.Count - 1] as t_rm_saleflow;
                        if (saleManAfterCan != null && !string.IsNullOrEmpty(saleManAfterCan.sale_man))
                        {
                            SaleManBll saleManBll = new SaleManBll();
                            GSale.SaleMan = saleManBll.GetSaleManInfo(saleManAfterCan.sale_man, GSale.StoreNo);//恢复原来的销售员信息
                            _frmMain.SetScreenForSaleMan();
                        }
                    }
                }
            }
            else
            {
                _frmMain.ShowMessage("当前状态，此功能键无效!");
            }
        }
        #endregion

        #region 收银对账
        /// <summary>
        /// 收银对账
        /// </summary>
        public bool FunForAccount()
        {
            // Reconciliation is refused during a refund and needs the `Account` grant.
            // `FunKeyPLU(false)` runs after the dialog closes.
            if (_frmMain.CurSaleWay == PosSaleWay.Refund)
            {
                _frmMain.ShowMessage("退货状态，此功能键无效!");
                return false;
            }

            t_sys_operator opInfo = GSale.Operator.Clone() as t_sys_operator;
            if (!GFunc.PosCheckGrant(ref opInfo, PosGrant.Account))
            {
                _frmMain.ShowMessage("收银对账取消！");
                return false;
            }

            FrmAccount frmAccount = new FrmAccount();
            frmAccount.ShowDialog();
            FunKeyPLU(false);
            return true;
        }
        #endregion        
        #region 打开现烤入库单

        /// <summary>
        /// 打开现烤入库单
        /// </summary>
        public void OpenME()
        {
            // The sheet needs a server connection. `dtMenu` is loaded only once, when it is null
            // or empty, and is then reused by `GetFunc`.
            if (!GConn.IsConnectServer)
            {
                _frmMain.ShowMessage("该功能必须在联网下才可使用！");
                _frmMain.ClearInput();
                return;
            }
            FrmSheetMB frm = new FrmSheetMB();
            if (dtMenu == null || dtMenu.Rows.Count == 0)
            {
                SYSMenuBll menuBll = new SYSMenuBll();
                dtMenu = menuBll.Select();
            }
            frm.MenuModel = GetFunc("J104");

            // A null result means either no menu row or no open grant; only the grant case shows a
            // message, in `OpenGrant`.
            if (frm.MenuModel == null)
            {
                return;
            }

            frm.FormBorderStyle = FormBorderStyle.Sizable;
            frm.StartPosition = FormStartPosition.CenterParent;
            // The window is sized relative to the primary screen: 1920x1080 gives a client area of
            // 1720x930.
            frm.ClientSize = new Size(Screen.PrimaryScreen.Bounds.Width - 200, Screen.PrimaryScreen.Bounds.Height - 150);
            frm.MaximizeBox = true;
            frm.MinimizeBox = true;
            frm.WindowState = FormWindowState.Normal;
            frm.Text = "现烤入库单";
            frm.ShowDialog();
        }
        #endregion

        #region 打开制裱入库单

        /// <summary>
        /// 打开制裱入库单
        /// </summary>
        public void OpenMC()
        {
            // Same flow as `OpenME`, for menu id "J103".
            if (!GConn.IsConnectServer)
            {
                _frmMain.ShowMessage("该功能必须在联网下才可使用！");
                _frmMain.ClearInput();
                return;
            }
            FrmSheetMC frm = new FrmSheetMC();
            if (dtMenu == null || dtMenu.Rows.Count == 0)
            {
                SYSMenuBll menuBll = new SYSMenuBll();
                dtMenu = menuBll.Select();
            }

            frm.MenuModel = GetFunc("J103");
            if (frm.MenuModel == null)
            {
                return;
            }
      
            frm.FormBorderStyle = FormBorderStyle.Sizable;
            frm.StartPosition = FormStartPosition.CenterParent;
            frm.ClientSize = new Size(Screen.PrimaryScreen.Bounds.Width -200, Screen.PrimaryScreen.Bounds.Height-150);
            frm.MaximizeBox = true;
            frm.MinimizeBox = true;
            frm.WindowState = FormWindowState.Normal;
            frm.Text = "裱花入库单";
            frm.ShowDialog();
        }
        #endregion

        #region 获取权限
        public FuncMode GetFunc(string strType)
        {
            DataRow[] dr;
            // `dtMenu` must already be loaded. The filter compares `menu_id` to `strType` as a
            // quoted literal, and only the first matching row is used.
            dr = dtMenu.Select("menu_id = '" + strType + "'");
            if (dr == null || dr.Length == 0)
            {
                return null;
            }
            else
            {
                DataRow fun = dr[0];
                FuncMode funInfo = new FuncMode();
                funInfo.FuncName = fun["menu_name"].ToString();
                funInfo.FuncId = fun["menu_id"].ToString();
                funInfo.FuncType = "";
                funInfo.FuncFrm = fun["net_menu_code"].ToString();
                funInfo.OpenType = fun["open_type"].ToString();
                funInfo.FuncParam = fun["net_open_parameter"].ToString();
                funInfo.SuperFunc = fun["net_parent_mode"].ToString();
                // The mapped function is returned only when its open grant is set; otherwise the
                // caller gets null.
                if (OpenGrant(funInfo))
                {
                    return funInfo;
                }
                else
                {
                    return null;
                }
            }
        }

        private bool OpenGrant(FuncMode funInfo)
        {
            // The grant string is read position by position, with "1" granting the right at that
            // position. For example, "10010000" grants open and print only. Fewer than eight
            // characters makes `Substring` throw `ArgumentOutOfRangeException`.
            string under = GCommonBll.GetOperatorFunctionGrant(GOper.FuncGrantData, funInfo.FuncId);
            funInfo.GrantOpen = under.Substring(0, 1) == "1";
            funInfo.GrantEdit = under.Substring(1, 1) == "1";
            funInfo.GrantDelete = under.Substring(2, 1) == "1";
            funInfo.GrantPrint = under.Substring(3, 1) == "1";
            funInfo.GrantSetting = under.Substring(4, 1) == "1";
            funInfo.GrantApprove = under.Substring(5, 1) == "1";
            funInfo.GrantChangePrice = under.Substring(6, 1) == "1";
            funInfo.GrantExcel = under.Substring(7, 1) == "1";
            // Only the open right decides the result; the other seven flags are just recorded on
            // `funInfo`.
            if (!funInfo.GrantOpen)
            {
                MsgBox.Show(string.Format("用户[{0}]没有[{1}]打开权限！", GOper.OperId, funInfo.FuncName));
                return false;
            }
            return true;
        }
        #endregion
        #region 会员卡操作
        public bool FunKeyVip()
        {
            _frmMain.ShowMessage("会员操作!");
            // The guards run in order: not normal state; a refund that already uses a member; an
            // exchange; a return by sheet. Each guard shows a message, clears input and returns
            // false.
            if (_frmMain.PosState != PosOpState.Normal)
            {
                _frmMain.ShowMessage("当前状态下，该功能键无效！.");
                _frmMain.ClearInput();
                return false;
            }
            if (_frmMain.CurSaleWay == PosSaleWay.Refund && _frmMain.VipSaleState)
            {
                _frmMain.ShowMessage("按单退货，原单是会员卡付款，不能再使用会员卡！");
                _frmMain.ClearInput();
                return false;
            }
            if (_frmMain.CurSaleWay == PosSaleWay.Sales && _frmMain.RetInfo.SaleDt.Rows.Count > 0)
            {
                _frmMain.ShowMessage("换货中不允许使用会员卡，如会员卡换货可先退货后会员卡销售！");
                _frmMain.ClearInput();
                return false;
            }
            if (_frmMain.RetInfo.IsReturnBySheet)
            {
                _frmMain.ShowMessage("按单退货，该功能键无效！");
                _frmMain.ClearInput();
                return false;
            }
            // The key toggles membership: an active member is removed, otherwise member input
            // starts.
            if (_frmMain.VipSaleState)
            {
                return ResetVipInfo();
            }
            else
            {
                return InputVipInfo();
            }
        }
        private bool ResetVipInfo()
        {
            // Declining keeps the member and returns false.
            if (MsgBox.ShowYesNo("是否取消当前会员的交易？") == DialogResult.No)
            {
                _frmMain.ClearInput();
                return false;
            }
            // An empty `t_rm_vip_info` replaces the member. Remaining lines are then repriced
            // using the state as it reads after this reset, and an empty list resets the whole
            // sale instead.
            _frmMain.SetVipSaleState(false, new t_rm_vip_info());
            _frmMain.SetScreenForVip();
            if (_frmMain.PosState == PosOpState.Normal && _frmMain.BindingSaleFlow.Count >= 1)
            {
                ResetSaleFlowByVip(_frmMain.VipSaleState);
            }
            else if (_frmMain.BindingSaleFlow.Count == 0)
            {
                _frmMain.ResetSaleState(false, false);
            }
            return true;
        }
        #endregion
    }

}
