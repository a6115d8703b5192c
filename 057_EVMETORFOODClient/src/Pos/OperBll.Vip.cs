/*
 * Holds the POS key handlers for deleting a sale line, stock lookup, entering serial numbers,
 * recording a non-trade cash in or out, and attaching or dropping a member on the current sale.
 * Each handler first checks the form's PosState, CurSaleWay and line counts, then works directly
 * on the shared _frmMain state: BindingSaleFlow and ListSaleFlow for lines, VipSaleState,
 * MemberKeZhi and KZRetInfo for members. The member paths end by repricing every line already
 * entered, through ResetSaleFlowByVip or ResetSaleFlowByKZVip, and so must run after the member
 * state has been set or cleared. Devices such as scales, customer displays, printers and the cash
 * drawer are updated at the end of each path.
 */
using System;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.Base;
using EVMETOR.Renbenor.Model.Pos.Enums;
using EVMETOR.FOOD.Device;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.VIP;
using KzMemberPay;
using KzMemberPay.Model;
using KzMemberPay.Command;
using EVMETOR.FOOD.Device.Balance;
using EVMETOR.Balance;

using EVMETOR.FOOD.Base.Model;

using EVMETOR.FOOD.Client.Pos.Commen;
using EVMETOR.FOOD.Promote;


namespace EVMETOR.FOOD.Client.Pos
{
    using SICalendar = EVMETOR.Renbenor.BLL.ChineseCalendar;
    using TLDISMART = EVMETOR.Hardware.Balance.TLDISMART;
    /// <summary>
    /// Pos操作逻辑
    /// </summary>
    public partial class OperBll : IDisposable
    {
        #region 取消商品
        /// <summary>
        /// 取消商品
        /// </summary>
        public void FunKeyCan()
        {
            //原逻辑 ①pos状态，②取消状态，，考虑到 1：操作权限 2：商品状态（自动称 经济称）
            string cashierNo = GSale.CashierNo;

            _frmMain.ShowMessage("商品取消操作！");
            if (_frmMain.PosState == PosOpState.PosSale)
            {
                if (_frmMain.CurSaleWay == PosSaleWay.SaleIn || _frmMain.CurSaleWay == PosSaleWay.SaleRet)
                {
                    if (_frmMain.BindingSaleFlow.Count > 0)
                    {

                        // PosCheckGrant gets a clone by ref, so anything it writes back through
                        // the reference lands on the local copy and not on GSale.Operator.
                        t_sys_operator oper = GSale.Operator.Clone() as t_sys_operator;//操作权限
                        if (!GFunc.PosCheckGrant(ref oper, PosGrant.Del))
                        {
                            _frmMain.ShowMessage("删除商品操作取消！");
                            return;
                        }
                        // With IsDelItemType set, the key toggles item-cancel mode. Outside the
                        // mode, Yes enters it and returns, and No falls through to delete a line
                        // right away. Inside the mode, the key only leaves the mode and deletes
                        // nothing.
                        if (GParam.IsDelItemType)
                        {
                            if (!_frmMain.IsItemCancel)
                            {
                                _retMsg = "【是】进入商品取消状态？\n【否】则删除最后一笔商品！\n  请确认。";
                                if (MsgBox.ShowYesNo(_retMsg) == DialogResult.Yes)
                                {
                                    _frmMain.IsItemCancel = true;//状态刷新
                                    _frmMain.ShowMessage("进入商品取消状态中....");
                                    _frmMain.ClearInput();
                                    return;
                                }
                            }
                            else
                            {
                                _frmMain.IsItemCancel = false;//状态刷新
                                _frmMain.ShowMessage("");
                                return;
                            }
                        }

                        t_rm_saleflow flow;
                        int index;

                        // The typed number picks the row. Non-numeric input gives -1, and any
                        // value of 0 or less, or at or past Count, falls back to the grid's
                        // current Position. With 5 rows, input "3" removes row 3, while "7" or "0"
                        // removes the selected row.
                        index = SIString.TryInt(_frmMain.InputText, -1);//返回的是特定整数类型
                        if (index <= 0 || index >= _frmMain.BindingSaleFlow.Count)
                        {
                            index = _frmMain.BindingSaleFlow.Position;
                        }
                        flow = _frmMain.BindingSaleFlow[index] as t_rm_saleflow;

                        //实称和经济称不能完全兼容
                        if (flow.measure_flag == 1 && BalanceFatory.IsOpen && GParam.IsPCSacleWeighing)
                        {
                            // A zero accumulated weight means the scale total was already reset,
                            // so a weighed line can no longer be matched against it and the delete
                            // is refused.
                            if (GWeight.AccumulativeWeight == 0)
                            {
                                _frmMain.ShowMessage("连续称重操作时秤上已拿下的商品不允许在此处删除！请重置！");
                                return;
                            }
                            if (DialogResult.Yes == MsgBox.ShowYesNo("是否已拿下对应的商品？"))
                            {
                                // Expected leftover is accumulated weight minus this line's
                                // quantity, compared with the live net reading. With an
                                // accumulated 1.500, a line of 0.500 and a net of 1.000, the gap
                                // is 0 and the delete goes ahead. A net of 1.200 gives 0.200, over
                                // the 0.01 tolerance, so it is refused.
                                decimal weightresult = Math.Abs(GWeight.AccumulativeWeight - flow.sale_qnty - decimal.Parse(_frmMain.lbNet.Text.ToString()));
                                double allowerr = 0.01;
                                if (weightresult > decimal.Parse(allowerr.ToString()))//称重误差
                                {
                                    _frmMain.ShowMessage("拿下商品的重量和手动删除商品的重量不一致！请重试");
                                    return;
                                }
                                else
                                {
                                    // Only the matched quantity is taken off the running total, so
                                    // the lines still on the scale keep their share.
                                    GWeight.AccumulativeWeight -= flow.sale_qnty;
                                }

                            }
                            else
                            {
                                _frmMain.ShowMessage("请先拿下对应的商品后再使用“删除”！");
                                return;

                            }
                        }




                        // Moves the selection before the removal. When Position is 1 or more, it
                        // is set to Count minus 2, which is the index the last row will have once
                        // one row is gone. A selection at 0 is left as it is.
                        if (_frmMain.BindingSaleFlow.Position >= 1)
                        {
                            _frmMain.BindingSaleFlow.Position = _frmMain.BindingSaleFlow.Count - 2;
                        }
                        _frmMain.BindingSaleFlow.RemoveAt(index);

                        // Only the in sale way re-totals the item's quantities across the
                        // remaining lines. Lines whose sell_way is "C" are skipped.
                        if (_frmMain.CurSaleWay == PosSaleWay.SaleIn && flow.sell_way != "C")//再调整
                        {
                            SaleQtyInPLU(_frmMain.ListSaleFlow, flow, false);
                        }

                        // The VIVA price display is given the new current line, which is null when
                        // the list has just become empty.
                        if (BalanceFatory.Balance == BalanceType.VIVA)
                        {
                            t_rm_saleflow tmpTest = _frmMain.BindingSaleFlow.Current as t_rm_saleflow;
                            this.ShowPriceVIVA(tmpTest);
                        }

                        _frmMain.GeneralRefresh();
                        _retMsg = "删除商品<" + flow.item_no + ">数量<" + flow.sale_qnty.ToString(GParam.FormatQty) + ">";
                        // The member's card_id goes into the operation log only while a member
                        // sale is active, and an empty string otherwise.
                        GLog.WritePosOperLog("DEL", false, flow.item_no, flow.sale_money, flow.sale_price,
                            _frmMain.VipSaleState ? _frmMain.VipInfo.card_id : string.Empty, string.Empty, _retMsg, GSale.CashierNo);

                        // Saves the list after every delete, so a crash or restart can recover the
                        // sale as it now stands.
                        _lostSaveBll.SaveTempSaleRow(_frmMain.ListSaleFlow);

                        // With a line still selected, the scale type decides how it is shown.
                        // TelLink, Datecs, VIVA and unknown types show nothing here.
                        if (_frmMain.BindingSaleFlow.Current != null)
                        {
                            t_rm_saleflow saleflow = _frmMain.BindingSaleFlow.Current as t_rm_saleflow;
                            switch (GParam.DefaultScalesType)
                            {
                                case PCScalesTypeEnum.TelLink:
                                    break;

                                case PCScalesTypeEnum.Datecs:
                                    break;

                                case PCScalesTypeEnum.VIVA:
                                    break;

                                case PCScalesTypeEnum.TLD:
                                    int wayflag = 0;
                                    int qty = 0;
                                    string ss_dd;
                                    // The TLD display gets way flag 0 and quantity 0 for weighed
                                    // lines, and way flag 1 with the quantity truncated to a whole
                                    // number for counted lines. For example, 3.0 pieces becomes 3.
                                    if (saleflow.measure_flag == 1) //qty参与显示跟踪屏金额，计算方式不同
                                    {
                                        wayflag = 0;
                                        qty = 0;
                                        ss_dd = "";
                                    }
                                    else
                                    {
                                        wayflag = 1;
                                        qty = (int)saleflow.sale_qnty;
                                        ss_dd = "";
                                    }


                                    StringBuilder TLD_itemName = new StringBuilder(saleflow.last_item_name);
                                    StringBuilder TLD_ss_dd = new StringBuilder(ss_dd);
                                    // The price is sent in hundredths and truncated. 12.345
                                    // becomes 1234 and 5.5 becomes 550.
                                    int priceint = (int)(saleflow.sale_price * 100);
                                    TLDISMART.ShowProduct_stdcall(TLD_itemName, priceint, wayflag, qty, TLD_ss_dd, 0);
                                    break;

                                case PCScalesTypeEnum.DIGI5800:
                                    //编辑模式显示
                                    if (GParam.IsDisplayModel)
                                    {
                                        EVMETOR.FOOD.Device.Balance.DIGI5800.ClearDisplayText();
                                        string rightStr_DIGI5800 = saleflow.sale_price.ToString(GParam.FormatPrice);
                                        string rightStr2_DIGI5800 = saleflow.sale_money.ToString(GParam.FormatMoney);
                                        // Each field keeps at most its rightmost 14 characters, is
                                        // padded left to 14, and gets a 6-character label, giving
                                        // a 20-character line. Price goes on display row 1 and
                                        // total on row 2.
                                        if (rightStr_DIGI5800.Length > 14)
                                        {
                                            rightStr_DIGI5800 = rightStr_DIGI5800.Substring(rightStr_DIGI5800.Length - 14, 14);
                                        }
                                        rightStr_DIGI5800 = "Price:" + rightStr_DIGI5800.PadLeft(14, ' ');
                                        if (rightStr2_DIGI5800.Length > 14)
                                        {
                                            rightStr2_DIGI5800 = rightStr2_DIGI5800.Substring(rightStr2_DIGI5800.Length - 14, 14);
                                        }
                                        rightStr2_DIGI5800 = "Total:" + rightStr2_DIGI5800.PadLeft(14, ' ');
                                        EVMETOR.FOOD.Device.Balance.DIGI5800.ShowDisplayText(1, 1, 0, rightStr_DIGI5800);
                                        EVMETOR.FOOD.Device.Balance.DIGI5800.ShowDisplayText(1, 2, 0, rightStr2_DIGI5800);

                                    }
                                    else
                                    {
                                        // In non-edit mode, the customer display is written only
                                        // when it exists and is not set to money-only display.
                                        if (GDevice.PosDisplay != null && !GDevice.PosDisplay.MoneyDispWay)
                                        {
                                            GDevice.PosDisplay.Display(PosOpState.PosSale, saleflow.last_item_name, saleflow.sale_qnty.ToString(GParam.FormatQty),
                                                saleflow.sale_price.ToString(GParam.FormatPrice), 
                                                saleflow.sale_money.ToString(GParam.FormatMoney));
                                        }

                                    }
                                    break;
                                case PCScalesTypeEnum.ACS_L:
                                    string ss_dd_1 = string.Empty;
                                    // For weighed lines, the tare currently shown on the form is
                                    // passed as the first value, and for other lines zero is
                                    // passed.
                                    EVMETOR.FOOD.Device.Balance.ACS_L.DisplayText(saleflow.measure_flag == (int)EMeasureFlag.WeightSale
                                        ? SIString.TryDec(this._frmMain.lbTare.Text) : 0, saleflow.sale_qnty, saleflow.sale_price, saleflow.sale_money, ref ss_dd_1);
                                    break;
                                case PCScalesTypeEnum.LSCSlave:
                                    //兼容MT15-P06/08
                                    if(GDevice.PosDisplay != null && GDevice.PosDisplay.CustDispName.Equals("中科英泰WIN3000(CD110)") && GDevice.PosDisplay.IsOpen)
                                    {
                                        if(!GDevice.PosDisplay.MoneyDispWay)
                                        {
                                            GDevice.PosDisplay.DisplayStr(saleflow.sale_price.ToString(GParam.FormatPrice), "单价");
                                        }
                                    }
                                    else
                                    {
                                        if (GDevice.PosDisplay != null && !GDevice.PosDisplay.MoneyDispWay)
                                        {
                                            GDevice.PosDisplay.Display(PosOpState.PosSale, saleflow.last_item_name, saleflow.sale_qnty.ToString(GParam.FormatQty),
                                                saleflow.sale_price.ToString(GParam.FormatPrice), saleflow.sale_money.ToString(GParam.FormatMoney));
                                        }
                                    }
                                    break;
                                default:
                                    break;
                            }


                        }
                        else
                        {
                            // With no line left, the display is reset to zeros, using the same
                            // split between the single-value display and the full display.
                            if (GDevice.PosDisplay != null && GDevice.PosDisplay.CustDispName.Equals("中科英泰WIN3000(CD110)") && GDevice.PosDisplay.IsOpen)
                            {
                                if (!GDevice.PosDisplay.MoneyDispWay)
                                {
                                    GDevice.PosDisplay.DisplayStr("0.00", "单价");
                                }
                            }
                            else
                            {
                                if (GDevice.PosDisplay != null && !GDevice.PosDisplay.MoneyDispWay)
                                {
                                    GDevice.PosDisplay.Display(PosOpState.PosSale, string.Empty, "0.00", "0.00", "0.00");
                                }
                            }
                        }
                    }
                    // This runs for both the in and return ways even when there were no lines to
                    // delete. An empty sale drops the salesman unless IsPosLastSaleMan keeps the
                    // last one.
                    if (_frmMain.BindingSaleFlow.Count == 0)
                    {
                        if (!GVip.IsPosLastSaleMan)
                        {
                            GSale.SaleMan = null;
                        }
                        _frmMain.SetScreenForSaleMan();
                    }

                    _frmMain.SendSellDataToViceOrEndSell();
                    return;
                }
            }
            _frmMain.ShowMessage("当前状态，此功能键无效！");
        }
        #endregion

        #region 库存查询
        /// <summary>
        /// Requires a server connection and a separate grant for own-store and cross-store queries.
        /// It returns true once the query dialog closes, whatever the user did in it.
        /// </summary>
        public bool QureyForStock(bool isLocal)
        {
            if (!GConn.IsConnectServer)
            {
                _frmMain.ShowMessage(string.Format("“{0}库存”功能必须在联网状态才能使用！", isLocal ? "本店" : "跨店"));
                _frmMain.ClearInput();
                return false;
            }
            t_sys_operator oper = GSale.Operator.Clone() as t_sys_operator;
            if (isLocal)
            {
                if (!GFunc.PosCheckGrant(ref oper, PosGrant.StockQuery))
                {
                    _frmMain.ShowMessage("库存查询取消！");
                    return false;
                }
            }
            else
            {
                if (!GFunc.PosCheckGrant(ref oper, PosGrant.StockQueryOutBranch))
                {
                    _frmMain.ShowMessage("库存查询取消！");
                    return false;
                }
            }

            FrmQueryStock frmStock = new FrmQueryStock(isLocal);
            frmStock.ShowDialog();

            return true;
        }
        #endregion

        #region 串号操作
        /// <summary>
        /// 串号操作
        /// </summary>
        public bool FunForSeirals()
        {
            _frmMain.ShowMessage("串号操作开始！");

            if (_frmMain.PosState != PosOpState.PosSale || _frmMain.BindingSaleFlow.Count <= 0)
            {
                _frmMain.ShowMessage("当前状态，此功能键无效!");
                return false;
            }

            if (_frmMain.BindingSaleFlow.Current == null)
            {
                _frmMain.ShowMessage("请选择需要录入串号的商品!");
                return false;
            }
            t_rm_saleflow flow = _frmMain.BindingSaleFlow.Current as t_rm_saleflow;

            if (flow.allow_flag != "1")
            {
                _frmMain.ShowMessage(string.Format("商品[{0}]不允许输入串号，可到商品档案中开启!", flow.item_no));
                return false;
            }

            FrmSerialInput frm = new FrmSerialInput(flow.serials_no);
            frm.ShowDialog();
            if (!frm.IsCancel)
            {
                flow.serials_no = frm.RetSerialNo;
            }

            _frmMain.ShowMessage("串号操作结束！");
            return true;
        }
        #endregion

        #region 非交易操作
        /// <summary>
        /// 非交易操作
        /// </summary>
        public bool FunKeyPrilevo()
        {
            if (_frmMain.CurSaleWay == PosSaleWay.SaleRet)
            {
                _frmMain.ShowMessage("退货状态，此功能键无效!");
                return false;
            }

            if (_frmMain.PosState != PosOpState.PosSale && _frmMain.PosState != PosOpState.PosSign)
            {
                _frmMain.ShowMessage("当前状态，此功能键无效！");
                _frmMain.ClearInput();
                return false;
            }

            if (_frmMain.ListSaleFlow.Count > 0)
            {
                _frmMain.ShowMessage("销售状态下，此功能键无效！");
                _frmMain.ClearInput();
                return false;
            }

            if (!GConn.IsConnectServer)
            {
                _frmMain.ShowMessage("“非交易”功能必须在联网状态才能使用！");
                _frmMain.ClearInput();
                return false;
            }

            FrmPrilevo frm = new FrmPrilevo();
            frm.ShowDialog();
            if (frm.IsCancel)
            {
                _frmMain.ShowMessage("取消非交易！");
                _frmMain.ClearInput();
                return false;
            }

            // The dialog supplies the pay type, amount and memo. The rest is filled here as one
            // row with flow_id 1, a fresh flow number, the local currency code at rate 1, and
            // pay_amount equal to sale_amount.
            t_rm_payflow flow = frm.RetPayflow;
            string flowno = GFunc.GetFlowNo();
            flow.flow_id = 1;
            flow.flow_no = flowno;
            flow.branch_no = GSale.StoreNo;
            flow.card_no = string.Empty;
            flow.coin_no = "RMB";
            flow.coin_rate = 1;
            flow.pay_amount = flow.sale_amount;
            flow.oper_date = DateTime.Now;
            flow.oper_id = GSale.CashierNo;
            flow.counter_no = string.Empty;
            flow.shift_no = string.Empty;

            List<t_rm_payflow> listFlow = new List<t_rm_payflow>();
            listFlow.Add(flow);

            #region 非交易保存到数据库
            // Practice mode skips both database writes but still opens the drawer and prints the
            // slip.
            if (!GParam.IsStudyFlag)
            {
                // The bill is saved inside the transaction, and any exception rolls it back before
                // being rethrown to the caller.
                IDbTransaction trans = CommBll.BeginSQLTrans();
                try
                {
                    bll.SavePosBill(true, null, listFlow, trans);

                    AccountBll accountBll = new AccountBll();
                    accountBll.SaveCashierPayFlow(listFlow);

                    trans.Commit();
                }
                catch (Exception ex)
                {
                    trans.Rollback();
                    throw ex;
                }
            }
            #endregion

            GDevice.OpenCash(GSale.CashierNo);

            //非交易完成后自动打印小票
            if (!_frmMain.IsStopPrint)
            {
                // There are two print paths. The scale-API PC printer is used when it is enabled
                // and present, otherwise the POS printer, and with neither nothing is printed.
                // Both paths print the same lines.
                if (GParam.IsUseScaleAPI && GDevice.EvmetorBalanceFactory != null && GDevice.EvmetorBalanceFactory.IsPCPrinter)
                {
                    List<EVMETORPrintString> lstPrint = new List<EVMETORPrintString>();

                    lstPrint.Add(new EVMETORPrintString("============================="));
                    lstPrint.Add(new EVMETORPrintString("交易类型: 非交易"));
                    lstPrint.Add(new EVMETORPrintString(string.Format("收 银 员: {0}", GSale.CashierNo)));
                    lstPrint.Add(new EVMETORPrintString(string.Format("付款名称: {0}", flow.pay_name)));
                    // A negative amount prints as expense and zero or more as income. The amount
                    // itself is printed as entered, with its sign.
                    if (SIString.TryDec(flow.sale_amount) < 0)
                    {
                        lstPrint.Add(new EVMETORPrintString(string.Format("收支标示: 支出 ")));
                    }
                    else
                    {
                        lstPrint.Add(new EVMETORPrintString(string.Format("收支标示: 收入")));
                    }
                    lstPrint.Add(new EVMETORPrintString(string.Format("收支金额: {0}", flow.sale_amount)));
                    lstPrint.Add(new EVMETORPrintString(string.Format("备    注: {0}", flow.memo)));

                    // PrintInfo.FootEmptyLine blank lines pad the end of the slip so it can be
                    // torn off past the cutter.
                    for (int i = 0; i < PrintInfo.FootEmptyLine; i++)
                    {
                        lstPrint.Add(new EVMETORPrintString("\r\n"));
                    }
                    GDevice.EvmetorBalanceFactory.Print(lstPrint);
                }
                else if (GDevice.PosPrinter != null)
                {
                    // The POS printer is opened, written, cut and closed within this one slip, so
                    // it is not held open between prints.
                    GDevice.PosPrinter.OpenPrinter(GDevice.PrinterName, GDevice.PrintPortInfo, GDevice.PrinterPort);
                    PrintPaper prtPaper = new PrintPaper(GDevice.PosPrinter);
                    List<PrintString> listPrtLeft = new List<PrintString>();

                    listPrtLeft.Add(new PrintString("============================="));
                    listPrtLeft.Add(new PrintString("交易类型: 非交易"));
                    listPrtLeft.Add(new PrintString(string.Format("收 银 员: {0}", GSale.CashierNo)));
                    listPrtLeft.Add(new PrintString(string.Format("付款名称: {0}", flow.pay_name)));
                    if (SIString.TryDec(flow.sale_amount) < 0)
                    {
                        listPrtLeft.Add(new PrintString(string.Format("收支标示: 支出 ")));
                    }
                    else
                    {
                        listPrtLeft.Add(new PrintString(string.Format("收支标示: 收入")));
                    }
                    listPrtLeft.Add(new PrintString(string.Format("收支金额: {0}", flow.sale_amount)));
                    listPrtLeft.Add(new PrintString(string.Format("备    注: {0}", flow.memo)));
                    GFunc.AddListPrt(listPrtLeft, prtPaper.PrintFooterEmptyLine());
                    if (GLog.IsLogBillPrint)
                    {
                        GLog.WritePrintInfo(listPrtLeft);
                    }
                    GDevice.PosPrinter.PrintOut(listPrtLeft);
                    GDevice.PosPrinter.PrintCut();
                    GDevice.PosPrinter.ClosePrinter();
                }

            }
            // Clears the form back to a fresh sale once the non-trade is done.
            _frmMain.ResetSaleState(false, true);
            _frmMain.GeneralRefresh();
            return true;
        }
        #endregion

        #region 会员操作

        #region  会员（包括客至会员）

        //总的方法
        public bool FunKeyVip(bool isKeZhiMember)
        {
            if (GParam.IsStudyFlag)
            {
                MsgBox.Show("练习模式下该功能不能使用！");
                return false;
            }
            if (_frmMain.MemberKeZhi != null)
            {
                InputKeZhiMember();
                return false;
            }

            _frmMain.ShowMessage("会员操作！");

            if (_frmMain.PosState != PosOpState.PosSale)
            {
                _frmMain.ShowMessage("当前状态下，该功能键无效！");
                _frmMain.ClearInput();
                return false;
            }

            // An exchange, meaning the in sale way while RetInfo still holds returned rows, cannot
            // take a member card.
            if (_frmMain.CurSaleWay == PosSaleWay.SaleIn && _frmMain.RetInfo.SaleDt.Rows.Count > 0)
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

            if (isKeZhiMember)
            {
                return InputKeZhiMember();
            }

            if (_frmMain.VipSaleState)
            {
                return ResetVipInfo();
            }
            else
            {
                return InputVipInfo();
            }

        }
        #endregion

        #region 客至会员

        /// <summary>
        /// 客至会员
        /// </summary>
        /// <returns></returns>
        private bool InputKeZhiMember()
        {
            if (_frmMain.VipSaleState)
            {
                FunKeyVip(false);
                return false;
            }

            if (_frmMain.MemberKeZhi != null)
            {
                if (MsgBox.ShowYesNo("是否取消当前客至会员的交易？") == DialogResult.Yes)
                {
                    _frmMain.MemberKeZhi = null;
                    _frmMain.KZRetInfo = null;

                    _frmMain.SetVipSaleState(false, new t_rm_vip_info());
                    _frmMain.SetScreenForVip();

                    // Cancelling reprices the lines for a non-member when there are lines, and
                    // resets the sale state when there are none.
                    if (_frmMain.PosState == PosOpState.PosSale && _frmMain.BindingSaleFlow.Count >= 1)
                    {
                        ResetSaleFlowByKZVip(false);
                    }
                    else if (_frmMain.BindingSaleFlow.Count == 0)
                    {
                        _frmMain.ResetSaleState(false, false);
                    }

                    return false;
                }
            }

            #region 客至会员获取信息

            PaymentMethod kzpay = new PaymentMethod();
            // The login request carries the terminal, shop and cashier with the current time as a
            // 14-digit yyyyMMddHHmmss stamp. Any retCode other than "0" ends the attempt silently
            // with false.
            PayLogin tmp = new PayLogin
            {
                terminalNo = GSale.PosId,
                ShopID = AppInfo.BranchNo,
                operId = GSale.CashierNo,
                time = DateTime.Now.ToString("yyyyMMddHHmmss")
            };
            PayLoginRet ret = kzpay.PayLogin(tmp);
            if (ret.retCode != "0")
            {
                return false;
            }

            _frmMain.KZRetInfo = ret.result;

            MemberKeZhi memKZ = new MemberKeZhi();
            memKZ.birthday = ret.result.birthday;
            // Convert.ToInt32 rounds the point balance to a whole number, so 12.5 becomes 12 and
            // 13.5 becomes 14.
            memKZ.integral = Convert.ToInt32(ret.result.integral);
            memKZ.level = ret.result.level;
            memKZ.levelCode = ret.result.levelCode;
            memKZ.memberId = ret.result.memberId;
            memKZ.mobileNo = ret.result.mobileNo;
            memKZ.name = ret.result.name;
            memKZ.discountflag = ret.result.discountflag;

            //获取客至会员的等级匹配如下
            VipBll bllVipType = new VipBll();

            // The KeZhi level code must match a local member type. Its first row supplies the
            // price type, sale way and discount used to reprice the lines.
            DataTable dtVipType = bllVipType.GetVipTypeInfo(memKZ.levelCode);
            if (dtVipType.Rows.Count == 0)
            {
                MsgBox.Show("本系统会员等级未能匹配客至会员等级[" + memKZ.levelCode + "]，请检查！");
                return false;
            }

            memKZ.price_type = Convert.ToInt32(dtVipType.Rows[0]["price_type"]);
            memKZ.sale_way = dtVipType.Rows[0]["sale_way"].ToString();
            memKZ.PriceDiscount = Convert.ToDecimal(dtVipType.Rows[0]["discount"]);

            #endregion

            _frmMain.SetScreenForPosId();
            // The KeZhi member is stored on the form before the screen is refreshed and the
            // existing lines are repriced with it.
            _frmMain.SetKeZhiMemberSaleState(memKZ);

            string rtnString = string.Format("会员卡号[{0}] 姓名[{1}] 积分：{2} 类型：{3} 生日：{4}",
                                   GVip.IsVipNoInvisible ? "*******" : memKZ.memberId,
                                   memKZ.name,
                                   memKZ.integral.ToString("0.00"),
                                   "客至会员",
                                   memKZ.birthday);
            _frmMain.SetScreenForKeZhiMember();

            if (_frmMain.PosState == PosOpState.PosSale && _frmMain.BindingSaleFlow.Count >= 1)
            {
                ResetSaleFlowByKZVip(true);
            }

            return true;
        }
        #endregion
        #region  取消当前会员交易
        /// <summary>
        /// Asks first and keeps the member when the answer is No. Yes clears both the KeZhi and the
        /// normal member, sets IsReRead, and reprices the existing lines according to whatever
        /// VipSaleState now reports.
        /// </summary>
        private bool ResetVipInfo()
        {
            if (MsgBox.ShowYesNo("是否取消当前会员的交易？") == DialogResult.No)
            {
                _frmMain.ClearInput();
                return false;
            }
            _frmMain.MemberKeZhi = null;
            _frmMain.KZRetInfo = null;

            _frmMain.SetVipSaleState(false, new t_rm_vip_info());//只是清缓存
            _frmMain.SetScreenForVip();//界面显示
            _frmMain.IsReRead = true;

            if (_frmMain.PosState == PosOpState.PosSale && _frmMain.BindingSaleFlow.Count >= 1)
            {
                ResetSaleFlowByVip(_frmMain.VipSaleState);//较复杂一点
            }

            return true;
        }
        #endregion

        #region 普通会员
        /// <summary>
        /// 普通会员
        /// </summary>
        /// <returns></returns>
        private bool InputVipInfo()
        {
            FrmInputVip frm = new FrmInputVip();
            frm.ShowDialog();

            _frmMain.SetScreenForPosId();

            if (frm.RetVipInfo == null)
            {
                _frmMain.ShowMessage("取消会员输入！");
                _frmMain.ClearInput();
                return false;
            }

            t_rm_vip_info tmpvip = frm.RetVipInfo;
            if (GVip.IsVipNeedPwd && tmpvip.pass.TryStr().Trim() != string.Empty)
            {
                FrmInputPwd pwdfrm = new FrmInputPwd(tmpvip.pass);
                pwdfrm.ShowDialog();
                if (!pwdfrm.IsValid)
                {
                    _frmMain.ShowMessage("取消会员密码输入！");
                    _frmMain.ClearInput();
                    return false;
                }
            }

            // Member state is set before the message and reminders, so it stays active even if a
            // reminder box is closed.
            _frmMain.SetVipSaleState(true, tmpvip);
            _frmMain.IsReRead = true;
            // Available points are ralvibex_num minus dec_num, shown as 0.00 when either is null.
            // The stored balance is hidden as "***" unless IsShow_Save_Amt is on. Offline, the
            // message drops points and balance.
            string rtnString = string.Format("会员卡号[{0}] 姓名[{1}] 积分：{2} 类型：{3}  余额：{4}",
                                GVip.IsVipNoInvisible ? "*******" : tmpvip.card_no,
                                tmpvip.vip_name,
                                ((tmpvip.ralvibex_num - tmpvip.dec_num) ?? 0).ToString("0.00"),
                                tmpvip.type_name,
                                GParam.IsShow_Save_Amt ? tmpvip.remain_amt.ToString("0.00") : "***");
            if (!GConn.IsConnectServer)
            {
                rtnString = string.Format("会员卡号[{0}] 姓名[{1}] 类型：{2}",
                    GVip.IsVipNoInvisible ? "*******" : tmpvip.card_no,
                    tmpvip.vip_name, tmpvip.type_name);
            }

            if (tmpvip.birthday != null)
            {
                // The birthday is shown as month.day with its calendar flag, and a missing flag
                // counts as the solar calendar.
                rtnString += string.Format(" 生日：{0}({1})", tmpvip.birthday.Value.ToString("M.d"), 
                    string.IsNullOrEmpty(tmpvip.bth_flag) ? "公历" : tmpvip.bth_flag);
            }

            // With ProcodeType "2" the baby's name is appended when one exists. Every other type
            // ends the message with an exclamation mark instead.
            if (GParam.ProcodeType.Equals("2"))
            {
                string s = _vipBll.GetVipBabyName(tmpvip.card_id);
                if (!string.IsNullOrEmpty(s))
                {
                    rtnString += string.Format(" 宝宝姓名:{0}", s);
                }
            }
            else
            {
                rtnString +="！";
            }

            _frmMain.ShowMessage(rtnString);
            _frmMain.SetScreenForVip();
            if (GVip.IsVipBirthAwoke)
            {
                if (tmpvip.birthday != null)
                {
                    if (string.IsNullOrEmpty(tmpvip.bth_flag))
                    {
                        tmpvip.bth_flag = "公历";
                    }
                    DateTime todayDt = DateTime.Now;
                    // For a lunar birthday, today is converted to the lunar calendar, so the month
                    // and day comparisons below happen in that calendar.
                    if (tmpvip.bth_flag == "农历")
                    {
                        todayDt = SICalendar.GetLaunDay(DateTime.Now);
                    }

                    todayDt = todayDt.Date;
                    DateTime birthDate = tmpvip.birthday.Value.Date;
                    int year = DateTime.Now.Year,
                        month = birthDate.Month,
                        day = birthDate.Day;
                    // The next birthday falls this year unless today's month and day are already
                    // past it, in which case it moves to next year.
                    if (todayDt.Month > month || (todayDt.Month == month && todayDt.Day > day))
                    {
                        year = year + 1;
                    }
                    // The day is clamped to the target month's length, so a 29 February birthday
                    // becomes 28 February in a year without that day.
                    day = Math.Min(day, DateTime.DaysInMonth(year, month));
                    birthDate = new DateTime(year, month, day);

                    if (todayDt.Date == birthDate.Date)
                    {
                        MsgBox.Show(string.Format("{0}：今天是你的生日！", tmpvip.vip_name,
                                birthDate.ToString("yyyy年MM月dd日")));
                    }
                    else if (GVip.VipBirthDays > 0 && todayDt > birthDate.AddDays(-GVip.VipBirthDays) &&
                        todayDt < birthDate)
                    {
                        if (tmpvip.bth_flag == "农历")
                        {
                            MsgBox.Show(string.Format("{0}：农历{1}是你的生日！", tmpvip.vip_name,
                                birthDate.ToString("yyyy年MM月dd日")));
                        }
                        else
                        {
                            MsgBox.Show(string.Format("{0}：公历{1}是你的生日！", tmpvip.vip_name,
                                birthDate.ToString("yyyy年MM月dd日")));
                        }
                    }
                }
            }

            #region 可用积分礼品提示
            // Gift alert: requires a connection, the alert option and a positive point balance. A
            // null balance makes the comparison false, so no lookup is made.
            if (GConn.IsConnectServer && GVip.IsVipGiftAlret && tmpvip.ralvibex_num - tmpvip.dec_num > 0) 
            {
                VipBll bll = new VipBll();
                bool isCanGetVipGift = bll.GetVipGiftForFull(GSale.BranchNo,(tmpvip.ralvibex_num - tmpvip.dec_num) ?? 0);
                if (isCanGetVipGift)
                {
                    MsgBox.Show(string.Format("尊敬的{0}：{1} 先生/女士您有积分礼品可兑换！"
                        , tmpvip.card_id, tmpvip.vip_name));
                }
            }
            #endregion

            // Existing lines are repriced only after the member is in place, so SetVipPrice sees
            // the new member.
            if (_frmMain.PosState == PosOpState.PosSale && _frmMain.BindingSaleFlow.Count >= 1)
            {
                ResetSaleFlowByVip(_frmMain.VipSaleState);//较复杂一点
            }

            return true;
        }
        #endregion

        #region 刷新明细

        /// <summary>
        /// Rebuilds the sale by typing each item again. The rows are copied first so they are still
        /// reachable after BindingSaleFlow is cleared. Each non-"C" row is replayed as item code
        /// then quantity through FunKeyPLU and FunKeyNum, and "C" rows are dropped rather than
        /// re-entered.
        /// </summary>
        private bool ResetSaleFlowByVip()
        {
            List<t_rm_saleflow> listFlow = new List<t_rm_saleflow>();
            foreach (t_rm_saleflow saleflow in _frmMain.ListSaleFlow)
            {
                listFlow.Add(saleflow);
            }
            _frmMain.BindingSaleFlow.Clear();

            foreach (t_rm_saleflow saleflow in listFlow)
            {
                if (saleflow.sell_way != "C")
                {
                    _frmMain.InputText = saleflow.item_no;
                    FunKeyPLU(false);
                    _frmMain.InputText = saleflow.sale_qnty.ToString();
                    FunKeyNum(false);
                }
            }
            _frmMain.GeneralRefresh();
            _frmMain.SendSellDataToViceOrEndSell();
            return true;
        }

        /// <summary>
        /// Reprices in place. Quantities are first re-totalled across the whole list, then each
        /// line gets the member price, or has source_vip_price zeroed when no member is active. The
        /// vice screen is then updated, but the sale is not ended.
        /// </summary>
        private bool ResetSaleFlowByVip(bool isVip)
        {
            SaleQtyInPLU(_frmMain.ListSaleFlow);
            foreach (t_rm_saleflow saleflow in _frmMain.ListSaleFlow)
            {
                if (isVip)
                {
                    SetVipPrice(saleflow);
                }
                else
                {
                    saleflow.source_vip_price = 0;
                }
            }

            _frmMain.GeneralRefresh();
            _frmMain.SendSellDataToVice();
            return true;
        }
        #endregion

        #endregion

    }
}
