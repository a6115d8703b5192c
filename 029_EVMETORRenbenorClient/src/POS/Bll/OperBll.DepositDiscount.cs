/*
 * Implements several cashier function keys of the point-of-sale front end: deposit refund,
 * single-line discount, bill lookup, settlement, password change and holding goods from an earlier
 * receipt. Each method first checks the main form's sale mode, operating state, server connection
 * or practice flag, and stops with a message when a check fails. Work then passes through modal
 * dialogs whose results drive business-layer calls. The shared state is the main form's sale
 * lines, binding source and operating state, plus global sale, device and parameter settings.
 */
using PrintString = EVMETOR.Hardware.Printer.PrintString;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Model.Pos.Enums;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.POS.Bll.Base;
using EVMETOR.Renbenor.Device;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.POS.Bll
{
    /// <summary> 前台交易操做逻辑 </summary>
    public partial class OperBll : IDisposable
    {
        /// <summary> 订金返还操作 </summary>
        public bool FunKeyDjf()
        {
            // Guards run in this order: return mode, server connection, practice mode, operating
            // state (goods entry or payment), then an empty sale list; every guard after the first
            // also clears the input before returning false.
            if (_frmMain.CurSaleWay == PosSaleWay.Out)
            {
                _frmMain.ShowMessage("退货状态，此功能键无效!");
                return false;
            }
            _frmMain.ShowMessage("订金操作！");
            if (!GConn.IsConnectServer)
            {
                _frmMain.ShowMessage("该功能必须在联网下才可使用！");
                _frmMain.ClearInput();
                return false;
            }
            if (GParam.IsStudyFlag)
            {
                _frmMain.ShowMessage("练习模式下该功能不能使用！");
                _frmMain.ClearInput();
                return false;
            }
            if (_frmMain.PosState != PosOpState.SaleStart && _frmMain.PosState != PosOpState.SalePay)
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
            FrmGetSheetNo frmGetSheetNo = new FrmGetSheetNo();
            frmGetSheetNo.ShowDialog();
            string orderNo = frmGetSheetNo.RetFlowNo;
            // An empty number from the dialog is treated as cancellation and returns false without
            // any message.
            if (orderNo == string.Empty) return false;
            t_rm_salespe_info saleOrder = new t_rm_salespe_info();
            // _dsh is replaced with a new instance on every call; a null lookup result covers both
            // an unknown deposit number and one with nothing left to refund.
            _dsh = new DshBll();
            saleOrder = _dsh.GetSaleOrderBill(orderNo, GSale.StoreNo, "DJ");
            if (saleOrder == null)
            {
                _frmMain.ShowMessage("输入订金单号无效或是没有可退金额,请重新输入！");
                _frmMain.ClearInput();
                return false;
            }
            FrmGetOrder frmGetOrder = new FrmGetOrder(saleOrder);
            frmGetOrder.ShowDialog();
            // The confirmation dialog shows the found order; cancelling there returns before any
            // payment is taken.
            if (frmGetOrder.IsCancel)
            {
                _frmMain.ShowMessage("取消订金返还操作！");
                _frmMain.ClearInput();
                return false;
            }
            // The payment dialog is opened with the deposit order rather than sale lines; a
            // RetType of -1 means payment was abandoned, and nothing has been written at that
            // point.
            FrmPay frmPay = new FrmPay(_frmMain, saleOrder);
            frmPay.ShowDialog();
            if (frmPay.RetType == -1) return false;
            List<t_rm_payflow> listPayFlow = frmPay.ListPayFlow;
            // Each payment line from the dialog becomes a refund record stamped with a new flow
            // number, the store, shift "1", the current cashier and the time.
            foreach (t_rm_payflow payFlow in listPayFlow)
            {
                payFlow.flow_no = GFunc.GetFlowNo();
                payFlow.branch_no = GSale.StoreNo;
                payFlow.oper_date = DateTime.Now;
                payFlow.shift_no = "1";
                payFlow.memo = "订金返还";
                payFlow.sell_way = "B";
                // Both amounts are negated, so a 50.00 payment is stored as -50.00 for pay_amount
                // and sale_amount.
                payFlow.pay_amount = -payFlow.pay_amount;
                payFlow.sale_amount = -payFlow.sale_amount;
                // Only an empty salesman is replaced by the current salesman; a null value is left
                // as it is.
                if (payFlow.sale_man == "")
                    payFlow.sale_man = GSale.SaleMan.sale_id;
                payFlow.oper_id = GSale.CashierNo;
                payFlow.cashier_no = GSale.CashierNo;
                if (payFlow.memo == null)
                    payFlow.memo = string.Empty;
            }
            // The deposit order is restamped with a new flow number, the current time, cashier and
            // store, the RDJ pay_way code and pay_flag "1", and sent as a one-item list.
            List<t_rm_salespe_info> listSaleOrder = new List<t_rm_salespe_info>();
            saleOrder.flow_no = GFunc.GetFlowNo();
            saleOrder.pay_way = "RDJ";
            saleOrder.oper_date = DateTime.Now;
            saleOrder.oper_id = GSale.CashierNo;
            saleOrder.branch_no = GSale.StoreNo;
            saleOrder.pay_flag = "1";
            listSaleOrder.Add(saleOrder);
            SaleSpeInfoBll saleSpeBll = new SaleSpeInfoBll();
            try
            {
                // Orders, negated payment lines, the original deposit number and another new flow
                // number go in a single call; any exception propagates out, so on failure nothing
                // is printed and the sale state is not reset.
                saleSpeBll.UpdateOrderData(listSaleOrder, listPayFlow, orderNo, GFunc.GetFlowNo());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // A receipt is printed only when a printer object exists and printing has not been
            // stopped on the main form.
            if (GDevice.PosPrinter != null && !_frmMain.IsStopPrint)
            {
                // The printer is opened before the lines are built and closed after the cut, so
                // each refund receipt uses its own open/close cycle.
                GDevice.PosPrinter.OpenPrinter(GDevice.PrinterName, GDevice.PrintPortInfo, GDevice.PrinterPort);
                PrintPaper printer = new PrintPaper(GDevice.PosPrinter);
                List<PrintString> printList = new List<PrintString>();
                printList.Add(new PrintString("==============================="));
                printList.Add(new PrintString("交易类型: 订金返还"));
                // The printed transaction number comes from a further GetFlowNo call made at print
                // time.
                printList.Add(new PrintString(string.Format("交易编号: {0}", GFunc.GetFlowNo())));
                printList.Add(new PrintString(string.Format("原凭证号: {0}", orderNo)));
                printList.Add(new PrintString(string.Format("订金金额: {0}", saleOrder.sale_amt)));
                printList.Add(new PrintString(string.Format("客户编码: {0}", saleOrder.temp_cust_no)));
                printList.Add(new PrintString(string.Format("客户名称: {0}", saleOrder.cust_name)));
                printList.Add(new PrintString(string.Format("客户电话: {0}", saleOrder.cust_tel)));
                printList.Add(new PrintString(string.Format("联系人:  {0}", saleOrder.cust_man)));
                printList.Add(new PrintString(string.Format("客户备注1:  {0}", saleOrder.cust_other1)));
                printList.Add(new PrintString(string.Format("客户备注2:  {0}", saleOrder.cust_other2)));
                GFunc.AddListPrt(printList, printer.PrintFooterEmptyLine());
                // When bill-print logging is enabled, the same line list is written to the log
                // before it is printed.
                if (GLog.IsLogBillPrint) GLog.WritePrintInfo(printList);
                GDevice.PosPrinter.PrintOut(printList);
                GDevice.PosPrinter.PrintCut();
                GDevice.PosPrinter.ClosePrinter();
            }
            // Only after the data has been saved does the sale state reset and the screen refresh.
            _frmMain.ResetSaleState(false, true);
            _frmMain.GeneralRefresh();
            return true;
        }

        /// <summary> 单笔折扣 </summary>
        public bool FunKeyDct()
        {
            _frmMain.ShowMessage("开始折扣！");
            // Discount is allowed only in the goods-entry state and only in the normal or return
            // sale mode.
            if (_frmMain.PosState != PosOpState.SaleStart || (_frmMain.CurSaleWay != PosSaleWay.Out && _frmMain.CurSaleWay != PosSaleWay.In))
            {
                _frmMain.ShowMessage("当前状态，此功能键无效!");
                return false;
            }
            if (_frmMain.BindingSaleFlow.Count == 0)
            {
                _frmMain.ShowMessage("当前无商品销售，操作取消!");
                return false;
            }
            if (_frmMain.BindingSaleFlow.Current == null)
            {
                _frmMain.ShowMessage("请选择需要折扣的商品!");
                return false;
            }
            // The discount applies to the line currently selected in the binding source.
            t_rm_saleflow saleFlow = _frmMain.BindingSaleFlow.Current as t_rm_saleflow;
            // Lines with temp_dram_flag "1" or without en_dis "1" are refused outright, whatever
            // the discount parameters say.
            if (saleFlow.temp_dram_flag == "1")
            {
                _frmMain.ShowMessage("所选商品[" + saleFlow.item_name + "]不允许折扣！");
                return false;
            }
            if (saleFlow.en_dis != "1")
            {
                _frmMain.ShowMessage("所选商品[" + saleFlow.item_name + "]不允许折扣！");
                return false;
            }
            // A line flagged ds with an empty plan_no is exactly what this key leaves behind, so a
            // second manual discount is refused; a ds line carrying a plan number passes this
            // check.
            if ((saleFlow.spec_flag == "ds") && (saleFlow.plan_no == ""))
            {
                _frmMain.ShowMessage("所选商品[" + saleFlow.item_name + "]已经设置折扣，更改折扣请删掉商品重新添加！");
                return false;
            }
            // With the parameter off, any existing price cut (sale price below source price) or a
            // ps/ds flag blocks the discount; with it on, those lines may be discounted again.
            if (!GParam.IsPriceDctSpecItem)
            {
                if (saleFlow.sale_price < saleFlow.source_price)
                {
                    _frmMain.ShowMessage("所选商品[" + saleFlow.item_name + "]已存在优惠，不允许折扣！");
                    return false;
                }
                if ((saleFlow.spec_flag == "ps" || saleFlow.spec_flag == "ds"))    //如果该商品有过产品议价或是已经折扣就不允许再折扣 
                {
                    _frmMain.ShowMessage("所选商品[" + saleFlow.item_name + "]已经议价或折扣过，不允许折扣！");
                    return false;
                }
            }
            // A clone of the global operator is used, so authorising through a different operator
            // does not change the logged-in one.
            t_sys_operator oper = GSale.Operator.Clone() as t_sys_operator;

            #region 收银员权限
            decimal tempAmt;//最大折扣金额
            FrmInputDct frmInputDct;
            decimal inputDctAmt;//输入的折扣金额
            // Repeats until an operator whose limit covers the requested price is found, or the
            // user cancels.
            while (true)
            {
                // oper is passed by reference, so the grant check can hand back a different
                // authorising operator; after a refused limit it is passed in as null.
                if (!GFunc.PosCheckGrant(ref oper, PosGrant.Dct))
                {
                    _frmMain.ShowMessage("折扣取消！");
                    return false;
                }
                //收银员折扣度为100%或未设置直接返回
                if (oper.limit_discount == 1 || !oper.limit_discount.HasValue)
                {
                    _frmMain.ShowMessage("收银员[" + oper.oper_id + "]的折扣为100%，不允许折扣！");
                    return false;
                }

                // tempAmt is the lowest price this operator may allow: a limit of 0.8 on a 25.00
                // line gives 20.00.
                tempAmt = oper.limit_discount.Value * saleFlow.sale_price;
                frmInputDct = new FrmInputDct();
                frmInputDct.ShowDialog();
                if (frmInputDct.IsRetType == -1)
                {
                    _frmMain.ShowMessage("折扣取消!");
                    return false;
                }

                inputDctAmt = 0;
                // RetType 0 means a percentage of the current price: 90 on 25.00 gives 22.50; any
                // other type takes the entered value as the new price.
                if (frmInputDct.IsRetType == 0)
                {
                    inputDctAmt = frmInputDct.IsRetValue * saleFlow.sale_price * (decimal)0.01;
                }
                else
                {
                    inputDctAmt = frmInputDct.IsRetValue;
                }
                // With a 20.00 floor, entering 18.00 triggers the prompt; answering Yes clears
                // oper and loops for another operator, No cancels.
                if (tempAmt > inputDctAmt)
                {
                    if (MsgBox.ShowYesNo("当前收银员折扣度不足，是否选择其它收银员！") == DialogResult.No)
                    {
                        _frmMain.ShowMessage("折扣取消！");
                        return false;
                    }
                    oper = null;
                    continue;
                }
                break;
            }
            #endregion

            //获取该商品的最低出售价
            decimal inMinPrice = _itemBll.GetItemMinPrice(saleFlow.item_no);
            // A minimum price of 0 means no floor; otherwise, for example, a minimum of 21.00
            // rejects a new price of 20.50.
            if (inMinPrice > inputDctAmt && inMinPrice != 0)
            {
                _frmMain.ShowMessage(string.Format("折扣后的价格低于该商品的最低售价[{0}]，不允许折扣！", inMinPrice.ToString("N2")));
                return false;
            }

            // The new price, the ds flag and an empty plan_no are written together, which is the
            // pair the earlier check uses to block repeat discounts.
            saleFlow.sale_price = inputDctAmt;
            saleFlow.spec_flag = "ds";
            saleFlow.plan_no = string.Empty;
            // This is only a warning against the line's price field; the discount stays applied.
            if (GParam.IsNegPrcAlert && saleFlow.sale_price < saleFlow.price)
            {
                MsgBox.Show("商品议价后售价低于商品进价！");
            }
            _frmMain.GeneralRefresh2();
            _frmMain.ShowMessage("折扣成功！");
            // The log entry records the new price, the VIP card when a member sale is active, and
            // the operator who authorised the discount.
            GLog.WritePosOperLog("OCT", false, saleFlow.item_no, saleFlow.sale_money, saleFlow.sale_price, _frmMain.VipSaleState ? _frmMain.VipInfo.card_id : string.Empty, string.Empty, "单笔折扣", oper.oper_id);
            return true;
        }

        /// <summary> 交易查询 </summary>
        public bool QureyForBill()
        {
            // Bill lookup is blocked in return mode and needs the lookup grant; it returns true
            // however the lookup dialog is closed.
            if (_frmMain.CurSaleWay == PosSaleWay.Out)
            {
                _frmMain.ShowMessage("退货状态，此功能键无效!");
                return false;
            }
            t_sys_operator oper = GSale.Operator.Clone() as t_sys_operator;
            if (!GFunc.PosCheckGrant(ref oper, PosGrant.Quh))
            {
                _frmMain.ShowMessage("交易查询取消！");
                return false;
            }
            FrmQureyBill frmQureyBill = new FrmQureyBill();
            frmQureyBill.ShowDialog();
            return true;
        }

        /// <summary> 结算交易 </summary>
        public void FunKeyTot(bool bOnLoading)
        {
            if (GLog.IsRecordItemSLog) GLog.WriteItemSLog("结算：备份数据开始");
            // The sale lines are deep-copied before promotions run, so a cancelled payment can
            // restore them exactly as entered.
            List<t_rm_saleflow> listTemp = new List<t_rm_saleflow>();
            foreach (var item in _frmMain.ListSaleFlow)
            {
                listTemp.Add(item.Clone() as t_rm_saleflow);
            }
            if (GLog.IsRecordItemSLog) GLog.WriteItemSLog("结算：备份数据结束");

            if (GLog.IsRecordItemSLog) GLog.WriteItemSLog("结算：促销处理开始");
            // When called during loading, the state checks and the full-amount promotion are
            // skipped and the payment dialog opens directly.
            if (!bOnLoading)
            {
                if (_frmMain.PosState != PosOpState.SaleStart)
                {
                    _frmMain.ShowMessage("销售状态必须为商品录入才可结算!");
                    _frmMain.ResetSaleState(false,true);//销售当前状态必须为商品录入
                    return;
                }
                if (_frmMain.BindingSaleFlow.Count == 0)
                {
                    _frmMain.ShowMessage("商品列表无数据，重新开始交易!");
                    _frmMain.ResetSaleState(false,true);
                    return;
                }

                // The full-amount promotion is applied only outside return mode.
                if (_frmMain.CurSaleWay != PosSaleWay.Out)
                {
                    FullAmtTOT(_frmMain.ListSaleFlow, true);
                    _frmMain.GeneralRefresh();
                    _retMsg = "开始付款..";
                    _frmMain.ShowMessage(_retMsg);
                    GLog.WriteLocalOperLog(_retMsg);
                }
            }
            if (GLog.IsRecordItemSLog) GLog.WriteItemSLog("结算：促销处理结束");
            if (GLog.IsRecordItemSLog) GLog.WriteItemSLog("结算：加载结算界面开始");

            // When the drawer is not set to open after payment, it is opened here before the
            // payment dialog.
            if (GParam.IsOpenDrawerAfterPay == false)
            {
                GDevice.OpenCash(GSale.CashierNo);
            }
            // The state becomes SalePay before the dialog opens and is set back to SaleStart only
            // on cancellation.
            _frmMain.SetPosState(PosOpState.SalePay);
            FrmPay frmPay = new FrmPay(_frmMain, bOnLoading);
            frmPay.ShowDialog();
            string scanText = frmPay.ScanText;
            if (GLog.IsRecordItemSLog) GLog.WriteItemSLog("结算：加载结算界面结束");
            // On cancellation the list is rebuilt from the backup, rebound, moved to the last line
            // and re-totalled, undoing any promotion changes.
            if (frmPay.RetType == -1)
            {
                _frmMain.SetPosState(PosOpState.SaleStart);
                _frmMain.ListSaleFlow.Clear();
                foreach (var item in listTemp)
                {
                    // Each backup item is cloned again, so the restored lines do not share objects
                    // with the backup list.
                    _frmMain.ListSaleFlow.Add(item.Clone() as t_rm_saleflow);
                }
                _frmMain.BindingSaleFlow.ResetBindings(true);
                _frmMain.BindingSaleFlow.MoveLast();
                _frmMain.GvSaleFlow.Refresh();
                _frmMain.SetTotalAmt();
                _frmMain.DelBottle();
                return;
            }
            // After a completed payment, the pending return-quantity updates are cleared.
            if (_frmMain.ListUpdateRetQty != null && _frmMain.ListUpdateRetQty.Count > 0)
                _frmMain.ListUpdateRetQty.Clear();

            // The second argument is the negation of the payment dialog's IsPay flag.
            _frmMain.ResetSaleState(false, !frmPay.IsPay);

            //自动扫描
            if (!string.IsNullOrEmpty(scanText) && scanText.Trim().Length > 2)
            {
                // Text scanned in the payment dialog that is longer than two characters after
                // trimming, such as "123", is fed straight into item entry; "12" is ignored.
                _frmMain.InputText = scanText;
                FunKeyPLU(true);
            }
        }

        /// <summary>
        /// 修改收银员密码
        /// </summary>
        public bool FunForOperPwd()
        {
            // Password change requires the goods-entry state with an empty sale list and a server
            // connection.
            if (_frmMain.PosState != PosOpState.SaleStart || _frmMain.BindingSaleFlow.Count!=0)
            {
                _frmMain.ShowMessage("当前状态，此功能键无效!");
                return false;
            }
            if (!GConn.IsConnectServer)
            {
                _frmMain.ShowMessage("必须在联网状态下才可使用该功能！");
                return false;
            }
            // Cashier number 1001 is always refused here.
            if (GSale.CashierNo == "1001")
            {
                MsgBox.Show("收银员[1001]的密码不允许在前台修改！");
                return false;
            }
            FrmChangePwd _frmChangePwd = new FrmChangePwd();
            _frmChangePwd.ShowDialog();
            return true;
        }


        /// <summary>
        /// 寄存操作
        /// </summary>
        public bool FunKeyDep()
        {
            // Hold workflow: enter a receipt number, subtract quantities already held and not yet
            // picked up, let the user choose quantities, then save and print.
            _frmMain.ShowMessage("寄存操作！");
            if (!GConn.IsConnectServer)
            {
                _frmMain.ShowMessage("该功能必须在联网下才可使用！");
                _frmMain.ClearInput();
                return false;
            }
            if (GParam.IsStudyFlag)
            {
                _frmMain.ShowMessage("练习模式下该功能不能使用！");
                _frmMain.ClearInput();
                return false;
            }

            // The input dialog is opened with false; cancelling it and entering an empty number
            // are reported separately.
            FrmDepPickInput frmDepPickInput = new FrmDepPickInput(false);
            frmDepPickInput.ShowDialog();
            if (frmDepPickInput.IsCancel)
            {
                _frmMain.ShowMessage("取消寄存！");
                return false;
            }
            if (frmDepPickInput.RetFlowNo == string.Empty)
            {
                _frmMain.ShowMessage("原单号不能为空！");
                return false;
            }
            SaleJcBll saleJcBll = new SaleJcBll();
            string flowNo = frmDepPickInput.RetFlowNo;
            //前台 寄存 用户可以输入任何小票编号进入到寄存商品窗口
            DataTable dtAllItems = saleJcBll.GetSaleFlowJcData(GSale.StoreNo, flowNo);
            // A number with no sale lines for this store is rejected before any held data is read.
            if (dtAllItems == null || dtAllItems.Rows.Count < 1)
            {
                _frmMain.ShowMessage("此单号无商品可寄存！");
                return false;
            }

            //获取此单号中已寄存未提货商品信息
            DataTable retDataList = new DataTable();
            // These are the items from this receipt that are held and not yet picked up.
            DataTable dtsaleJc = saleJcBll.GetSaleFlowRetData(GSale.StoreNo, flowNo);
            //寄存明细中有寄存过的记录  寄存商品的数量中剔除已寄存未提货 相应的寄存数量显示默认为未寄存数量即可寄存            
            if (dtsaleJc != null && dtsaleJc.Rows.Count > 0)
            {
                // Clone copies only the column layout; rows are added below only when they still
                // have a quantity left to hold.
                retDataList = dtAllItems.Clone();
                foreach (DataRow item in dtAllItems.Rows)
                {
                    foreach (DataRow row in dtsaleJc.Rows)
                    {
                        // Sale rows and held rows are matched by item number and sale price
                        // compared as text, so the same item at two prices is treated as two
                        // lines.
                        if (item["item_no"].ToString() == row["item_no"].ToString() && item["sale_price"].ToString() == row["sale_price"].ToString())
                        {
                            decimal salejcQtyOld = SIString.TryDec(item["sale_qnty"]);   //未寄存数量
                            decimal salejcQtyNew = SIString.TryDec(row["sale_qnty"]);    //已寄存数量
                            // Held quantities are negative here. Sold 5 and held -3: 5 <= 3 is
                            // false, so 2 remain and the held row drops to 0. Sold 3 and held -5:
                            // the sale row becomes 0 and the held row keeps -2 for a later
                            // matching sale row.
                            if (salejcQtyOld <= -salejcQtyNew)
                            {
                                item["sale_qnty"] = 0;
                                // The unused part of the held quantity stays on the held row, so
                                // it is subtracted from the next sale row with the same item and
                                // price.
                                row["sale_qnty"] = salejcQtyNew + salejcQtyOld;
                                item["sale_money"] = 0;
                                break;
                            }
                            item["sale_qnty"] = salejcQtyNew + salejcQtyOld;  //此次可寄存数量
                            // The line amount is recomputed from the remaining quantity and the
                            // unit price.
                            item["sale_money"] = SIString.TryDec(item["sale_qnty"]) * SIString.TryDec(item["sale_price"]);
                            // The held row is zeroed once it has been fully absorbed, so it is not
                            // subtracted twice.
                            row["sale_qnty"] = 0;
                            break;
                        }
                    }

                    //大于零的才是未寄存的数据
                    if (SIString.TryDec(item["sale_qnty"]) > 0)
                    {
                        // Only rows with a positive remaining quantity are offered, copied by
                        // value through ItemArray.
                        retDataList.Rows.Add(item.ItemArray);
                    }
                }
            }
            else //无已寄存数据时
            {
                // With nothing held yet, the full receipt, data included, is offered.
                retDataList = dtAllItems.Copy();
            }

            // This catches receipts where every item is already fully held.
            if (retDataList == null || retDataList.Rows.Count < 1)
            {
                _frmMain.ShowMessage("此单号无商品可寄存！");
                return false;
            }
            //选择寄存商品窗口
            FrmDepItem frmDepItem = new FrmDepItem(retDataList);
            frmDepItem.ShowDialog();
            // The chosen rows carry the quantity to hold in jc_qnty; an empty or null result
            // counts as cancellation.
            if (frmDepItem.RetDt != null && frmDepItem.RetDt.Rows.Count > 0)
            {
                //判断商品标志
                bool retIsStock = false;
                //寄存商品列表
                List<t_rm_saleflow_jc> lstSaleJc = new List<t_rm_saleflow_jc>();
                //寄存时间
                DateTime jcTime = DateTime.Now;
                //寄存操作
                foreach (DataRow row in frmDepItem.RetDt.Rows)
                {                    
                    // For each chosen row a held record is built: sale_money is price times held
                    // quantity, and pref_amt is (source price − sale price) × quantity, e.g. (12 −
                    // 10) × 3 = 6; item_oo is true when item_stock is "0".
                    t_rm_saleflow_jc saleJc = new t_rm_saleflow_jc()
                    {
                        branch_no = SIString.TryStr(row["branch_no"]),
                        card_id = SIString.TryStr(row["card_id"]),
                        card_no = SIString.TryStr(row["card_no"]),
                        item_no = SIString.TryStr(row["item_no"]),
                        item_name = SIString.TryStr(row["item_name"]),
                        sale_qnty = SIString.TryDec(row["jc_qnty"]),
                        ret_qty = SIString.TryDec(row["ret_qty"]),
                        sale_price = SIString.TryDec(row["sale_price"]),
                        sale_money = SIString.TryDec(row["sale_price"]) * SIString.TryDec(row["jc_qnty"]),
                        sale_man = SIString.TryStr(row["sale_man"]),
                        SaleManName = SIString.TryStr(row["sale_name"]),
                        flow_id = SIString.TryDec(row["flow_id"]),
                        item_subname = SIString.TryStr(row["item_subname"]),
                        item_subno = SIString.TryStr(row["item_subno"]),
                        source_price = SIString.TryDec(row["source_price"]),//系统原价
                        in_price = SIString.TryDec(row["in_price"]),//实际原价
                        item_flag = SIString.TryStr(row["combine_sta"]),
                        cost_price = SIString.TryDec(row["cost_price"]),
                        item_oo = SIString.TryStr(row["item_stock"]) == "0" ? true : false,//是否缺货    
                        oper_id = GSale.Operator.oper_id,
                        flow_no = flowNo,
                        sell_way = "A",//销售方式修改为A
                        oper_date = jcTime,
                        jc_flag = "1",
                        jc_qty=SIString.TryDec(row["jc_qnty"]),
                        pref_amt = new decimal?(SIString.TryDec(row["jc_qnty"]) * SIString.TryDec(row["source_price"]) - SIString.TryDec(row["sale_price"]) * SIString.TryDec(row["jc_qnty"]))
                        
                    };
                    // The stock flag is raised by any chosen row, including rows whose held
                    // quantity is 0 and which are not saved.
                    if (saleJc.item_oo)
                        retIsStock = true;
                    // Lines with a held quantity of 0 are not saved, and split items are added
                    // for combined items only when the line is kept.
                    if (SIString.TryDec(row["jc_qnty"]) > 0)
                    {
                        lstSaleJc.Add(saleJc);
                    }

                    //如果是已拆组商品，则把拆分的小计的情况拼入机动
                    if (saleJc.item_flag == "1" && SIString.TryDec(row["jc_qnty"]) > 0)
                        AddSplitItem(saleJc, lstSaleJc, ref retIsStock);
                }

                // When connected, the database connection is checked again before saving; when not
                // connected, this check is skipped and the save is still attempted.
                if (GConn.IsConnectServer && !GConn.CheckDBConnectForOperate("商品寄存"))
                {
                    return false;
                }

                // Items and stock changes are saved in one call, with false and the stock flag
                // passed through; failure returns before anything is printed.
                if (!saleJcBll.SaveDepItemAndChangeStock(lstSaleJc, false, retIsStock))
                {
                    _frmMain.ShowMessage("寄存失败！");
                    return false;
                }
                // The hold slip is printed from the saved list with mode 0.
                PrintDepPick(lstSaleJc, 0);

            }
            else
            {
                // Reached when the item dialog returns no rows.
                _frmMain.ShowMessage("取消寄存！");
                return false;
            }
            // The success message is shown only after the chosen items have been saved.
            _frmMain.ShowMessage("寄存成功！");
            return true;
        }

    }
}
