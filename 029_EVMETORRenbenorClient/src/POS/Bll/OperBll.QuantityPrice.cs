/*
 * Handles several cashier function keys on the POS main form: changing the quantity of the
 * selected sale line, negotiating its price, taking an order deposit, querying stock, re-uploading
 * data and routing delivery orders. Each handler first checks the form state, sale mode,
 * connection and selected line, and on a failed check shows a message and returns false. The
 * quantity and price handlers write straight into the t_rm_saleflow object that is the grid's
 * current row, then refresh the form and write an operation log. The deposit handler stores its
 * order and pay rows in one database transaction before it opens the cash drawer and prints a
 * slip.
 */
using PrintString = EVMETOR.Hardware.Printer.PrintString;
namespace EVMETOR.Renbenor.Client.POS.Bll
{
    using EVMETOR.Renbenor.Client.Common;
    using EVMETOR.Renbenor.Client.POS.Bll.Base;
    using EVMETOR.Renbenor.Common;
    using EVMETOR.Renbenor.Common.Global;
    using EVMETOR.Renbenor.Device;
    using EVMETOR.Renbenor.Model;
    using EVMETOR.Renbenor.Model.Pos;
    using EVMETOR.Renbenor.Model.Pos.Enums;
    using EVMETOR.Renbenor.Util;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;

    public partial class OperBll : IDisposable
    {
         /// <summary>
         /// 功能键  SC 数量输入
         /// </summary>
         public bool FunKeyNum(bool isShowWindow)
         {
             // Changes the quantity of the current sale line. The isShowWindow flag chooses
             // between a dialog and the text already in the input box; either way the value ends
             // up in InputText and is parsed further down. Only Normal state in SALE or BACKUP
             // mode is accepted.
             _frmMain.ShowMessage("数量输入！");
             if ((_frmMain.PosState != PosOpState.Normal) ||
                 (!((_frmMain.CurSaleWay == PosSaleWay.SALE) || (_frmMain.CurSaleWay == PosSaleWay.BACKUP))))
             {
                 _frmMain.ShowMessage("当前状态，此功能键无效!");
                 return false;
             }
 
             // An empty bound list has no current row to edit, so the method returns before
             // Current is read.
             if (_frmMain.BindingSaleFlow.Count == 0)
             {
                 _frmMain.ShowMessage("当前无商品销售，操作取消");
                 return false;
             }
 
             t_rm_saleflow saleItem = _frmMain.BindingSaleFlow.Current as t_rm_saleflow;
             // Lines with temp_dram_flag "1" or a CertNo are locked; the message calls CertNo
             // lines exchange items and the rest collection items.
             if (saleItem.temp_dram_flag == "1" || !string.IsNullOrEmpty(saleItem.CertNo))
             {
                 var type = string.IsNullOrEmpty(saleItem.CertNo) ? "领取" : "兑换商品";
                 _frmMain.ShowMessage($"当前商品{saleItem.item_name}为{type}，不允许改数量");
                 return false;
             }
 
             // With IsScalQtyModify on, a fresh item is refused outright and the attempt is
             // logged. A measure_flag 1 item is handled differently: its quantity is forced to "1"
             // and the dialog is skipped, so the edit goes on with quantity 1 instead of stopping.
             if (GParam.IsScalQtyModify && saleItem.IsFreshItem)
             {
                 if (GLog.IsRecordItemSLog)
                 {
                     GLog.WriteItemSLog("试图修改生鲜商品数量，此操作被系统阻止！");
                 }
                 _frmMain.ShowMessage("当前商品为“电子秤商品”不能更改数量！");
                 _frmMain.ClearInput();
                 return false;
             }
             if (GParam.IsScalQtyModify && saleItem.measure_flag == 1)
             {
                 _frmMain.ShowMessage("当前商品为“电子秤商品”不能更改数量！");
                 _frmMain.InputText = "1";
                 isShowWindow = false;
             }
             if (isShowWindow)
             {
 
                 // The grant check works on a clone, so PosCheckGrant can put an authorizing
                 // operator in opInfo through ref without changing GSale.Operator. Authorization
                 // is asked before the dialog only for SALE mode lines whose sell_way is not "B".
                 t_sys_operator opInfo = GSale.Operator.Clone() as t_sys_operator;
                 if ((_frmMain.CurSaleWay == PosSaleWay.SALE && saleItem.sell_way != "B") &&
                     !GFunc.PosCheckGrant(ref opInfo, PosGrant.NUMMofity))
                 {
                     _frmMain.ShowMessage("取消数量授权！");
                     return false;
                 }
                 FrmInputNum fim = new FrmInputNum();
                 fim.ShowDialog();
                 if (fim.IsCancel)
                 {
                     _frmMain.ShowMessage("取消数量输入！");
                     return false;
                 }
                 _frmMain.InputText = fim.RetNum.ToString();
             }
             // Negative entries are refused here, so later steps start from a non-negative typed
             // value; the sign for returns is applied further down.
             decimal newNum = _frmMain.InputText.TryDec();
             if (newNum < 0)
             {
                 MsgBox.Show("数量或重量不允许输入负数");
                 return false;
             }
 
             if (newNum < 0 && _frmMain.CurSaleWay == PosSaleWay.SALE)
             {
                 if (Math.Abs(newNum) >= GParam.MaxSaleQty)
                 {
                     _frmMain.ShowMessage(string.Format("输入的数值过大，请输入(0.01-{0}间的正负数)！", (GParam.MaxSaleQty - 0.01M).ToString("#,###,###.00")));
                     _frmMain.DefaultItemQnty = 1;
                     _frmMain.ClearInput();
                     return false;
                 }
                 saleItem.sale_qnty = newNum;
                 saleItem.sale_money = saleItem.sale_qnty * saleItem.sale_price;
                 saleItem.source_money = saleItem.source_price * saleItem.sale_qnty;
             }
             else
             {
                 // oldNum keeps the quantity from before the edit for the grant check on
                 // decreases.
                 decimal oldNum = saleItem.sale_qnty;
 
                 // The accepted range is above 0 and below MaxSaleQty, so zero also fails; with
                 // MaxSaleQty 10000 the message shows 9,999.99 as the upper bound.
                 if (!(newNum > 0) || !(newNum < GParam.MaxSaleQty))
                 {
                     _frmMain.ShowMessage(string.Format("请正确输入数量值(0.01 - {0})！", (GParam.MaxSaleQty - 0.01M).ToString("#,###,###.00")));
                     _frmMain.DefaultItemQnty = 1;
                     _frmMain.ClearInput();
                     return false;
                 }
                 // Return quantities are stored negative, both in BACKUP mode and for sell_way "B"
                 // lines in SALE mode, so typing 3 stores -3.
                 if (_frmMain.CurSaleWay == PosSaleWay.BACKUP
                     || (_frmMain.CurSaleWay == PosSaleWay.SALE && saleItem.sell_way == "B"))
                 {
                     newNum = -newNum;
                 }
                 // Math.Truncate rounds toward zero, so 2.5 leaves 0.5 and is refused, while -3
                 // leaves 0 and passes.
                 if (GParam.IsIntQuantity && ((newNum - Math.Truncate(newNum)) != 0))
                 {
                     _frmMain.ShowMessage("禁止输入带小数数量，前台POS设置中的[收银参数]可停止本功能！");
                     _frmMain.DefaultItemQnty = 1;
                     _frmMain.ClearInput();
                     return false;
                 }
                 // When IsItemCancel is set the edit stops without a message; only the default
                 // quantity is reset.
                 if (_frmMain.IsItemCancel)
                 {
                     _frmMain.DefaultItemQnty = 1;
                     return false;
                 }
                 // A gift line has a sale price of 0 or less, a positive source price and sell_way
                 // "C"; its quantity stays fixed unless IsGiftNumModify is set.
                 if ((saleItem.sale_price <= 0)
                     && (saleItem.source_price > 0)
                     && (saleItem.sell_way == "C")
                     && !GParam.IsGiftNumModify)
                 {
                     _frmMain.ShowMessage("当前商品为赠品不能更改数量！");
                     _frmMain.ClearInput();
                     return false;
                 }
                 t_sys_operator opInfo = GSale.Operator.Clone() as t_sys_operator;
                 // Lowering the quantity of a normal SALE line needs the NUMMofity grant; raising
                 // it does not.
                 if ((_frmMain.CurSaleWay == PosSaleWay.SALE && saleItem.sell_way != "B") && newNum < oldNum &&
                     !GFunc.PosCheckGrant(ref opInfo, PosGrant.NUMMofity))
                 {
                     _frmMain.ShowMessage("赠送取消！");
                     return false;
                 }
 
                 //检查库存
                 decimal needSaleQnty = 0;
                 // The stock check totals every line with the same item_no, then swaps the current
                 // line's old quantity for the new one. Lines of 2 and 3 for one item, with the 3
                 // changed to 5, give 5 + 5 - 3 = 7.
                 foreach (t_rm_saleflow subItem in _frmMain.ListSaleFlow)
                 {
                     if (saleItem.item_no == subItem.item_no)
                     {
                         needSaleQnty += subItem.sale_qnty;
                     }
                 }
 
                 //算最终需要的销量
                 needSaleQnty = needSaleQnty + newNum - saleItem.sale_qnty;
 
                 // CheckItemStockQty gets that total together with the whole list; on false only
                 // the input is cleared here.
                 if (!CheckItemStockQty(needSaleQnty, saleItem, _frmMain.ListSaleFlow))
                 {
                     _frmMain.ClearInput();
                     return false;
                 }
 
                 //检查销售小票里的数量
                 if ((_frmMain.CurSaleWay == PosSaleWay.BACKUP && _frmMain.RetInfo.IsReturnBySheet) && GParam.IsRetInSales && _frmMain.RetInfo.SaleDt.Rows.Count > 0)
                 {
                     // For a return by receipt with IsRetInSales on, the item must appear on the
                     // original receipt, named in messages by RdmNo when it is set and otherwise
                     // by ReturnSrcFlowNo. The total of all lines of this item must not exceed the
                     // receipt total.
                     bool isRdm = !string.IsNullOrEmpty(_frmMain.RetInfo.RdmNo);
                     DataRow[] rows = _frmMain.RetInfo.SaleDt.Select(" item_no = '" + saleItem.item_no + "'");
                     if (rows.Length == 0)
                     {
                         _frmMain.ShowMessage($"输入的商品不属于[{(isRdm ? _frmMain.RetInfo.RdmNo : _frmMain.RetInfo.ReturnSrcFlowNo)}]销售小票，请重新输入！");
                         _frmMain.ClearInput();
                         return false;
                     }
                     decimal maxNum = 0;
                     // inputNum starts from the change to the current line's quantity and then adds
                     // every line of this item, the current one included, so it holds the total after
                     // the change. Compare by absolute value because return quantities are negative.
                     var inputNum = newNum - saleItem.sale_qnty;
                     foreach (DataRow row in rows)
                     {
                         maxNum += row["sale_qnty"].TryDec();
                     }
                     foreach (t_rm_saleflow subItem in _frmMain.ListSaleFlow)
                     {
                         if (subItem.item_no == saleItem.item_no)
                         {
                             inputNum += subItem.sale_qnty;
                         }
                     }
 
                     // With a receipt total of 5, where lines -2 and -1 exist and the -1 becomes
                     // -4: inputNum is -4 - (-1) = -3, plus -2 and -1 makes -6, and |-6| > 5 is
                     // refused.
                     if (Math.Abs(inputNum) > Math.Abs(maxNum))
                     {
                         _frmMain.ShowMessage($"输入的商品数量大于[{(isRdm ? _frmMain.RetInfo.RdmNo : _frmMain.RetInfo.ReturnSrcFlowNo)}]销售小票原单商品总数[{maxNum.ToString(GParam.FormatQty)}]，请重新输入！");
                         _frmMain.ClearInput();
                         return false;
                     }
                 }
 
                 //退货检查原单
                 if (_frmMain.CurSaleWay == PosSaleWay.BACKUP && _frmMain.RetInfo.IsReturnBySheet && _frmMain.RetInfo.SaleDt.Rows.Count > 0)
                 {
                     // This check runs for any return by receipt, whether or not IsRetInSales is
                     // set, and compares only this line's new quantity with the receipt total. An
                     // item that is not on the receipt passes it.
                     DataRow[] rowsW = _frmMain.RetInfo.SaleDt.Select(" item_no = '" + saleItem.item_no + "'");
                     if (rowsW.Length > 0)
                     {
                         // All matching receipt rows are summed here, as in the check above.
                         decimal maxNum = 0;
                         foreach (DataRow row in rowsW)
                         {
                             maxNum += row["sale_qnty"].TryDec();
                         }
 
                         if (Math.Abs(newNum) > Math.Abs(maxNum))
                         {
                             _frmMain.ShowMessage($"输入的商品数量大于[{Math.Abs(newNum).ToString("N2")}]销售小票原单商品数[{Math.Abs(maxNum).ToString("N2")}]，请重新输入！");
                             _frmMain.ClearInput();
                             return false;
                         }
                     }
                 }
 
                 // The amounts are recomputed from the new quantity, so return lines get negative
                 // sale_money and source_money.
                 saleItem.sale_qnty = newNum;
                 saleItem.sale_money = saleItem.sale_qnty * saleItem.sale_price;
                 saleItem.source_money = saleItem.source_price * saleItem.sale_qnty;
 
                 //更改商品数量后修改关联的PLU
                 if (_frmMain.CurSaleWay == PosSaleWay.SALE && saleItem.sell_way != "C")
                 {
                     // In SALE mode, lines other than gift lines ("C") pass the whole list and the
                     // edited line to SaleQtyInPLU.
                     SaleQtyInPLU(_frmMain.ListSaleFlow, saleItem, false, true);
                 }
             }
             // After the change the form is refreshed and the edit is logged under "NUM", with the
             // member card id when a VIP sale is active. The temporary sale rows are then saved
             // with the VIP info, or with null when there is no member.
             _frmMain.GeneralRefresh2();
             _retMsg = "将货号为<" + saleItem.item_no + ">的商品数量改为<" + saleItem.sale_qnty + ">";
             GLog.WritePosOperLog("NUM", false, saleItem.item_no, saleItem.sale_money,
                 saleItem.sale_price,
                 _frmMain.VipSaleState ? _frmMain.VipInfo.card_id : string.Empty,
                 string.Empty, _retMsg, GSale.CashierNo);
             //保存交易数据
             _lostSaveBll.SaveTempSaleRow(_frmMain.ListSaleFlow, _frmMain.VipSaleState ? _frmMain.VipInfo : null);
             // With BNECDIS set, the customer display shows the unit price and the order total, or
             // zeros when the grid is empty or has no current row. Otherwise, unless MoneyDispWay
             // is set, it shows the line's name, quantity, price and amount in the configured
             // formats.
             if (GDevice.PosDisplay != null)
             {
                 if (GDevice.PosDisplay.BNECDIS)
                 {
                     if ((_frmMain.GvSaleFlow.RowCount == 0) || (_frmMain.BindingSaleFlow.Current == null))
                     {
                         GDevice.PosDisplay.Display(PosOpState.Normal, "", "", "0.00", "0.00");
                     }
                     else
                     {
                         GDevice.PosDisplay.Display(PosOpState.Normal, "", "", saleItem.sale_price.ToString("0.00"), _frmMain.TotalAmt);
                     }
                 }
                 else if (!GDevice.PosDisplay.MoneyDispWay)
                 {
                     GDevice.PosDisplay.Display(PosOpState.Normal, saleItem.last_item_name,
                         saleItem.sale_qnty.ToString(GParam.FormatQty),
                         saleItem.sale_price.ToString(GParam.FormatPrice),
                         saleItem.sale_money.ToString(GParam.FormatMoney));
                 }
             }
             return true;
         }
 
 
        /// <summary>
        /// Returns true and has no other effect.
        /// </summary>
        public bool FunForLock()
        {
            return true;
        }
 
         /// <summary>
         /// 库存查询
         /// </summary>
         /// <returns></returns>
         public bool QureyForStock(bool isLocal)
         {
             // Needs a server connection; isLocal is passed to the stock dialog, and the method
             // returns true whatever happens in it.
             if (!GConn.IsConnectServer)
             {
                 _frmMain.ShowMessage("断网状态下，此功能键无效！");
                 _frmMain.ClearInput();
                 return false;
             }
             FrmQueryStock frm = new FrmQueryStock(isLocal);
             frm.ShowDialog();
             return true;
         }
 
         /// <summary>
         /// FUN9  PCH 商品议价
         /// </summary>
         public bool FunKeyPrc()
         {
             // Negotiates the unit price of the current line. The checks run in order: state,
             // empty list, no selection, collection line, change_price not "1", and gift line
             // (sell_way compared case-insensitively). Unless IsPriceDctSpecItem is set, lines
             // already below source_price or flagged "ps" or "ds" are also refused.
             _frmMain.ShowMessage("开始议价！");
             if ((_frmMain.PosState != PosOpState.Normal) ||
                 !((_frmMain.CurSaleWay == PosSaleWay.SALE) || (_frmMain.CurSaleWay == PosSaleWay.BACKUP)))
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
                 _frmMain.ShowMessage("请选择需要议价的商品!");
                 return false;
             }
             t_rm_saleflow saleItem = _frmMain.BindingSaleFlow.Current as t_rm_saleflow;
             if (saleItem.temp_dram_flag == "1")
             {
                 _frmMain.ShowMessage("当前商品" + saleItem.item_name + "为领取，不允许议价！");
                 return false;
             }
             if (saleItem.change_price != "1")
             {
                 _frmMain.ShowMessage("所选商品[" + saleItem.item_name + "]不允许议价！");
                 return false;
             }
 
             if (saleItem.sell_way.ToUpper() == "C")
             {
                 _frmMain.ShowMessage("赠送商品[" + saleItem.item_name + "]不允许议价！");
                 return false;
             }
             if (!GParam.IsPriceDctSpecItem)
             {
                 if (saleItem.sale_price < saleItem.source_price)
                 {
                     _frmMain.ShowMessage("所选商品[" + saleItem.item_name + "]已存在优惠，不允许议价！");
                     return false;
                 }
             }
 
             if (!GParam.IsPriceDctSpecItem)
             {
                 if (saleItem.spec_flag == "ps" || saleItem.spec_flag == "ds")
                 {
                     _frmMain.ShowMessage("所选商品[" + saleItem.item_name + "]已经议价或议价过，不允许议价！");
                     return false;
                 }
             }
             t_sys_operator opInfo = GSale.Operator.Clone() as t_sys_operator;
             // Each pass asks for authorization and then for a price. If the price is below what
             // the operator may grant, the cashier can pick another operator: opInfo is set to
             // null and the loop starts again. The loop ends only at a return or the break after a
             // successful change.
             while (true)
             {
                 if (!GFunc.PosCheckGrant(ref opInfo, PosGrant.PriceMofity))
                 {
                     _frmMain.ShowMessage("议价取消！");
                     return false;
                 }
                 // A limit_discount of 1 or null allows no discount, so negotiation is refused for
                 // that operator.
                 if ((opInfo.limit_discount == 1) || (opInfo.limit_discount == null))
                 {
                     _frmMain.ShowMessage("收银员[" + opInfo.oper_id + "]的折扣为100%，不允许议价！");
                     return false;
                 }
                 // The lowest allowed price is the discount limit times the current sale price; a
                 // limit of 0.8 on a price of 10 gives 8.
                 decimal minPrice = (decimal)opInfo.limit_discount * saleItem.sale_price;
                 FrmInputPrc frm = new FrmInputPrc();
                 frm.ShowDialog();
                 if (frm.IsRetType == -1)
                 {
                     _frmMain.ShowMessage("议价取消！");
                     return false;
                 }
 
                 decimal retVal = frm.IsRetValue;
 
                 // When IsRetType is 1 the entered value is divided by the absolute quantity, so
                 // it is treated as a line amount: 30 on a quantity of -3 becomes a unit price of
                 // 10.
                 if (frm.IsRetType == 1)
                 {
                     retVal /= Math.Abs(saleItem.sale_qnty);
                 }
                 if (minPrice > retVal)
                 {
                     //授权收银员折扣比输入的价格低！
                     if (MsgBox.ShowYesNo("当前收银员折扣度不足，是否选择其它收银员！") == DialogResult.No)
                     {
                         _frmMain.ShowMessage("议价取消！");
                         return false;
                     }
                     opInfo = null;  //重新授权
                     continue;
                 }
                 // The item's minimum selling price counts only when it is not 0; falling below it
                 // ends the negotiation with no retry.
                 decimal conMinPrice = _itemBll.GetItemMinPrice(saleItem.item_no);//获取最低售价控制信息
                 if (conMinPrice > retVal && conMinPrice != 0)
                 {
                     _frmMain.ShowMessage($"议价后的价格低于该商品的最低售价[{conMinPrice.ToString("N2")}]，不允许议价！");
                     return false;
                 }
                 // The line is flagged "ps", so a later negotiation is refused unless
                 // IsPriceDctSpecItem is set, and plan_no is cleared to detach the line from its
                 // promotion.
                 saleItem.sale_price = retVal;
                 saleItem.spec_flag = "ps";
                 saleItem.plan_no = string.Empty;//去掉促销活动
 
                 // Going below the item's price field with IsNegPrcAlert set only shows a warning;
                 // the new price is kept.
                 if (GParam.IsNegPrcAlert && saleItem.sale_price < saleItem.price)
                 {
                     MsgBox.Show("商品议价后售价低于商品进价！");
                 }
                 break;
 
             }
 
             _frmMain.GeneralRefresh2();
             _frmMain.ShowMessage("议价成功！");
             // The log records the authorizing operator's oper_id, who can differ from the
             // cashier.
             GLog.WritePosOperLog("PRC", false, saleItem.item_no, saleItem.sale_money,
                saleItem.sale_price,
                _frmMain.VipSaleState ? _frmMain.VipInfo.card_id : string.Empty, string.Empty,
                 "单笔议价", opInfo.oper_id);
             return true;
         }
 
         /// <summary>
         /// FUN7  D 订金操作
         /// </summary>
         public bool FunKeyDsh()
         {
             // A deposit can be taken only outside BACKUP mode, online, outside practice mode, in
             // Normal or Standby state, and with no sale lines, since it ends by resetting the
             // sale state.
             if (_frmMain.CurSaleWay == PosSaleWay.BACKUP)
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
             if (_frmMain.PosState != PosOpState.Normal && _frmMain.PosState != PosOpState.Standby)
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
             FrmGetOrder fom = new FrmGetOrder("DJ");
             fom.ShowDialog();
             if (fom.IsCancel)
             {
                 _frmMain.ShowMessage("取消订金收取操作！");
                 _frmMain.ClearInput();
                 return false;
             }
             // The order dialog's RetSaleflow gives the deposit amount and the customer fields
             // used for the pay row and the slip.
             var temp = fom.RetSaleflow;
             //保存付款交易数据
             var flowNo = GFunc.GetFlowNo();
             // The single pay row records cash ("RMB") at rate 1 under a new flow number, with pay
             // and sale amount both equal to the deposit.
             t_rm_payflow payRow = new t_rm_payflow();
             payRow.flow_id = 1;
             payRow.flow_no = flowNo;
             payRow.sale_amount = temp.sale_amt;
             payRow.branch_no = GSale.StoreNo;
             payRow.pay_way = "RMB";
             payRow.sell_way = "A";
             payRow.card_no = string.Empty;
             payRow.coin_no = "RMB";
             payRow.coin_rate = 1;
             payRow.pay_amount = temp.sale_amt;
             payRow.oper_date = DateTime.Now;
             payRow.oper_id = GSale.CashierNo;
             payRow.counter_no = string.Empty;
             payRow.sale_man = GSale.SaleMan.sale_id;
             payRow.shift_no = "1";
             payRow.memo = "订金收取";
             payRow.cashier_no = GSale.CashierNo;
             List<t_rm_payflow> payList = new List<t_rm_payflow>();
             payList.Add(payRow);
             List<t_rm_salespe_info> dshList = new List<t_rm_salespe_info>();
             dshList.Add(temp);
             DshBll dshBll = new DshBll();
             // UpdateOrderData gets both lists and the transaction. It commits on success; on an
             // exception it logs, rolls back and rethrows, so the drawer, log and slip steps are
             // skipped. The finally block closes the connection in both cases.
             IDbTransaction transObj = CommBll.BeginSQLTrans();
             try
             {
                 dshBll.UpdateOrderData(dshList, payList, transObj);
                 transObj.Commit();
             }
             catch (Exception ex)
             {
                 EVMETOR.Renbenor.Common.Utils.Logger.Instance.Error(ex);
                 if (transObj != null)
                 {
                     transObj.Rollback();
                 }
                 throw ex;
             }
             finally
             {
                 if (transObj.Connection != null)
                 {
                     transObj.Connection.Close();
                     transObj.Connection.Dispose();
                 }
             }
             // The drawer opens only for a positive amount with a cash box, drawer port (not
             // "NONE") and drawer instruction configured; an error opening it is shown but does
             // not stop the method.
             if (payRow.pay_amount > 0
                 && GDevice.PosCashBox != null
                 && GDevice.DrawPort != null
                 && GDevice.DrawPort != "NONE"
                 && GDevice.DrawInstruction != null)
             {
                 try
                 {
                     GDevice.OpenCash(GSale.CashierNo);
                 }
                 catch (Exception ex)
                 {
                     MsgBox.Show(ex.Message);
                 }
             }
             //保存log日志
             GLog.WritePosOperLog("DSH", false, "", temp.sale_amt, 0,
                     _frmMain.VipSaleState ? _frmMain.VipInfo.card_id : string.Empty, string.Empty, "", GSale.CashierNo);
             //打印订单
             if (GDevice.PosPrinter != null && !_frmMain.IsStopPrint)
             {
                 // The slip lists the flow number, amount and customer details with footer blank
                 // lines added; the printed lines are also logged when IsLogBillPrint is set.
                 GDevice.PosPrinter.OpenPrinter(GDevice.PrinterName, GDevice.PrintPortInfo,
                     GDevice.PrinterPort);
                 PrintPaper printObj = new PrintPaper(GDevice.PosPrinter);
                 List<PrintString> prtList = new List<PrintString>();
                 prtList.Add(new PrintString("==============================="));
                 prtList.Add(new PrintString("交易类型: 订金收取"));
                 prtList.Add(new PrintString($"交易编号: {flowNo}"));
                 prtList.Add(new PrintString($"订金金额: {temp.sale_amt}"));
                 prtList.Add(new PrintString($"客户编码: {temp.temp_cust_no}"));
                 prtList.Add(new PrintString($"客户名称: {temp.cust_name}"));
                 prtList.Add(new PrintString($"客户电话: {temp.cust_tel}"));
                 prtList.Add(new PrintString($"联系人:  {temp.cust_man}"));
                 prtList.Add(new PrintString($"客户备注1:  {temp.cust_other1}"));
                 prtList.Add(new PrintString($"客户备注2:  {temp.cust_other2}"));
                 GFunc.AddListPrt(prtList, printObj.PrintFooterEmptyLine());
                 if (GLog.IsLogBillPrint)
                 {
                     GLog.WritePrintInfo(prtList);
                 }
                 GDevice.PosPrinter.PrintOut(prtList);
                 GDevice.PosPrinter.PrintCut();
                 GDevice.PosPrinter.ClosePrinter();
             }
             // The sale state is reset and the form refreshed once the deposit is stored.
             _frmMain.ResetSaleState(false, true);
             _frmMain.GeneralRefresh();
             return true;
         }
 
         /// <summary>
         /// 数据重新上传
         /// </summary>
         public void DataReTransfer()
         {
             // Re-uploading needs a server connection; it then calls GInit.ReTransfer(true).
             if (!GConn.IsConnectServer)
             {
                 _frmMain.ShowMessage("该功能必须在联网下才可使用！");
                 _frmMain.ClearInput();
                 return;
             }
             GInit.ReTransfer(true);
         }
        
        /// <summary>
        /// 外送单
        /// </summary>
        /// <returns></returns>
        public bool WSong()
        {
            // Delivery orders need a connection, must be outside practice mode and need Normal
            // state in SALE mode. An empty sale calls GetWsData and a sale with lines calls
            // SaveWsData; in both cases the method returns true.
            _frmMain.ShowMessage("外送操作！");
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
            if (_frmMain.PosState != PosOpState.Normal || _frmMain.CurSaleWay != PosSaleWay.SALE)
            {
                _frmMain.ShowMessage("销售状态下才可使用！");
                _frmMain.ClearInput();
                return false;
            }

            //不存在销售商品，那么进行提货等操作
            if (_frmMain.ListSaleFlow.Count == 0)
            {
               GetWsData();
            }
            //存在销售商品，那么进行外送处理
            else
            {
                SaveWsData();
            }

            return true;
        }
    }
}
