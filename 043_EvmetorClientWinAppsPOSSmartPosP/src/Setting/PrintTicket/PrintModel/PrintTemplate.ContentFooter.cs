/*
 * Prints the closing part of a sale ticket: the totals row, then optional sections listing
 * returned lines, tail-compensation refunds and temp-settled returns, and then summary rows for
 * discount, free-of-charge, rounding, wipe-zero, total savings, original total and receivable. The
 * return sections work on objects returned by Serial.Copy and reassign their ItemList before
 * passing them to PrintContent or PrintContentNew. The sums _sumQty, _sumPrice and _sumAmount go
 * by ref into each section in turn, so each section receives whatever the previous call left in
 * them. The method also overwrites SaleAmount on the caller's order before computing the summary
 * values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.PrintDriver;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.Print;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel
{
    public partial class PrintTemplate
    {
        /// <summary>
        /// 结账总信息
        /// </summary>
        /// <param name="_printerDriver"></param>
        /// <param name="_saleOrderData"></param>
        /// <param name="_sumQty">数量</param>
        /// <param name="_sumAmount">金额</param>
        /// <param name="_sumPrice">原价</param>
        /// <param name="columnWidth"></param>
        private void PrintConteFooter(IPrinterDriver _printerDriver, SaleOrderData _saleOrderData, decimal _sumQty, decimal _sumAmount, decimal _sumPrice, int columnWidth = 0, string _title = "")
        {
            // Signed total used only by the pre-checkout (预结账单) formula further down: for example,
            // _sumAmount of 100 gives 100 on a sale and -100 on a RETURN order.
            decimal financeSumPrice = Math.Abs(_sumAmount);
            if (_saleOrderData.SaleType == OrderType.RETURN)
            {
                financeSumPrice *= -1;
            }
            // priceStr holds the sum price in every case. At most one of realamt or saleRealamt is
            // filled, chosen by the first true flag in the chain below. "0.##" drops trailing
            // zeros, so 12.50 prints as "12.5" and 12 as "12".
            string priceStr = _sumPrice.ToString("0.##");
            string realamt = "";
            string saleRealamt = "";
            if (printTicketProxy.ReceiptDetailModel.IsBillPrintPrice)
            {
                priceStr = _sumPrice.ToString("0.##");
            }
            else if (printTicketProxy.ReceiptDetailModel.IsBillPrintAmount)
            {
                realamt = _sumPrice.ToString("0.##");
            }
            else if (printTicketProxy.ReceiptDetailModel.IsBillPrintSalePrice)
            {
                saleRealamt = _sumPrice.ToString("0.##");
            }
            // The new layout puts "--" in both price columns and prints sum price and amount
            // separately. A true IsBillPrintTotal hides the row only in the new layout; the old
            // layout always prints it.
            if (printTicketProxy.ReceiptDetailModel.EnableNew)
            {
                if (!printTicketProxy.ReceiptDetailModel.IsBillPrintTotal)
                {
                    PrintContentDetailRowNew(_printerDriver, "合计:", _sumQty.ToString("0.##"), "--", "--", _sumPrice.ToString("0.##"), _sumAmount.ToString("0.##"));
                }
            }
            else
            {
                PrintContentDetailRow(_printerDriver, "合计:", _sumQty.ToString("0.##"), priceStr, realamt, saleRealamt);
            }
            _printerDriver.PrintDivisionString();

            var _saleOrderData_tmp = Serial.Copy(_saleOrderData) as SaleOrderData;
            // Keeps the copy's original item list before the return section replaces ItemList. The
            // tail-compensation section below filters and looks up items against this list.
            var itemListData = _saleOrderData_tmp.ItemList;
            //退单打印
            if (printTicketProxy.ReceiptDetailModel.IsBillPrintReturn)
            {
                // FindAll returns an empty list rather than null when nothing matches, so the
                // count test alone decides whether any return printing happens.
                var tmpItemList = _saleOrderData_tmp.ItemList.FindAll(f => f.ReturnSaleQty > 0);
                if (tmpItemList != null && tmpItemList.Count > 0)
                {
                    //整单退款
                    if (_saleOrderData_tmp.ReturnInfoList != null && _saleOrderData_tmp.ReturnInfoList.Count > 0)
                    {
                        // When ReturnInfoList has entries, the lines to print are rebuilt from its
                        // whole-order-refund (整单退款) records instead of the lines with
                        // ReturnSaleQty. The ItemData lookup uses SystemParmProxy.itemDataList and
                        // yields null when the id is absent. If no record has that type, the list
                        // is empty and the section prints nothing.
                        List<LocalMode.BaseInfo.Item.ItemData> itemDataList = Serial.Copy(SystemParmProxy.itemDataList) as List<LocalMode.BaseInfo.Item.ItemData>;
                        tmpItemList = _saleOrderData_tmp.ReturnInfoList.Where(s => s.ReturnQtyType == ReturnQtyType.整单退款).Select(s => new SaleItemData
                        {
                            ItemId = s.ItemId,
                            ItemName = s.ItemName,
                            OrderNo = s.SourceBillNo,
                            OriginalPrice = s.SalePrice,
                            SaleQuantity = s.Quantity,
                            ReturnQuantity = s.Quantity,
                            ActionType = SeleItemActionType.退项,
                            ItemData = itemDataList.Find(f => f.ItemId == s.ItemId),
                            Memo = s.Reason
                        }).ToList();
                        foreach (var item in tmpItemList)
                        {
                            // Each rebuilt line gets its amounts computed from its price and
                            // quantity before printing and is flagged as a return print.
                            SaleOrderTool.CalculateItemDefaultAmount(item);
                            item.IsReturnPrint = true;
                        }
                    }

                    // This loop walks every line of the copy, not just tmpItemList, setting the
                    // sale quantity to the returned quantity. The entries FindAll picked are among
                    // those lines, so they print with returned quantities.
                    foreach (var item in _saleOrderData_tmp.ItemList)
                    {
                        item.SaleQuantity = item.ReturnSaleQty;
                        item.ActionType = SeleItemActionType.退项;
                        SaleOrderTool.CalculateItemDefaultAmount(item);
                        item.IsReturnPrint = true;
                    }
                }
                // The section prints only what ends up in tmpItemList: either the lines with
                // ReturnSaleQty > 0 or the whole-order-refund records.
                _saleOrderData_tmp.ItemList = tmpItemList;
                if (_saleOrderData_tmp.ItemList != null && _saleOrderData_tmp.ItemList.Any())
                {
                    if (printTicketProxy.ReceiptDetailModel.EnableNew)
                    {
                        PrintContentNew(_saleOrderData_tmp, _saleOrderData_tmp.ItemList, _printerDriver, ref _sumQty, ref _sumPrice, ref _sumAmount, "退项信息", false);
                    }
                    else
                    {
                        PrintContent(_saleOrderData_tmp, _saleOrderData_tmp.ItemList, _printerDriver, ref _sumQty, ref _sumPrice, ref _sumAmount, "退项信息", false);
                    }
                    _printerDriver.PrintDivisionString();
                }
            }

            #region 尾单补差打印
            // Ids come from itemListData, the copy's original lines, because ItemList may already
            // have been replaced by the return section.
            List<long> itemIdList = itemListData.Select(x => x.ItemId).ToList();

            // Selects tail-compensation (尾单补差) refund records whose item is on the original order.
            // The Contains filter means the Find on itemListData always has a matching line to
            // take ItemData from. A null ReturnInfoList makes ruleList null, and the
            // null-conditional Count test then skips the section.
            var ruleList = _saleOrderData_tmp?.ReturnInfoList?.Where(x => x.ReturnQtyType == ReturnQtyType.尾单补差 && itemIdList.Contains(x.ItemId)).Select(s =>
                 new SaleItemData
                 {
                     ItemId = s.ItemId,
                     ItemName = s.ItemName,
                     OrderNo = s.SourceBillNo,
                     OriginalPrice = s.SalePrice,
                     SaleQuantity = s.Quantity,
                     ReturnQuantity = s.Quantity,
                     ActionType = SeleItemActionType.退项,
                     ItemData = itemListData.Find(f => f.ItemId == s.ItemId).ItemData,
                     Memo = s.Reason
                 }).ToList();
            if (ruleList?.Count > 0)
            {
                _saleOrderData_tmp.ItemList = ruleList;

                if (printTicketProxy.ReceiptDetailModel.EnableNew)
                {
                    PrintContentNew(_saleOrderData_tmp, _saleOrderData_tmp.ItemList, _printerDriver, ref _sumQty, ref _sumPrice, ref _sumAmount, "退款信息", false);
                }
                else
                {
                    PrintContent(_saleOrderData_tmp, _saleOrderData_tmp.ItemList, _printerDriver, ref _sumQty, ref _sumPrice, ref _sumAmount, "退款信息", false);
                }
                _printerDriver.PrintDivisionString();
            }
            #endregion

            // Any title containing 结账总单 matches, including the reprint title.
            if (_title.Contains("重打结账总单") || _title.Contains("结账总单"))
            {
                // A fresh copy of the caller's order is taken, so this section ignores the
                // ItemList replacements made above.
                var _saleOrderData_tmpRe = Serial.Copy(_saleOrderData) as SaleOrderData;
                // Only lines whose ActionType was already 退项 before the loop are printed under
                // 暂结退项. The loop then recalculates every line of this copy as a return.
                var tmpItemList = _saleOrderData_tmpRe.ItemList.FindAll(f => f.ActionType == SeleItemActionType.退项);
                if (tmpItemList != null && tmpItemList.Count > 0)
                {
                    foreach (var item in _saleOrderData_tmpRe.ItemList)
                    {
                        item.SaleQuantity = item.SaleQuantity;
                        item.ActionType = SeleItemActionType.退项;
                        SaleOrderTool.CalculateItemDefaultAmount(item);
                        item.IsReturnPrint = true;
                    }
                }
                _saleOrderData_tmpRe.ItemList = tmpItemList;
                if (_saleOrderData_tmpRe.ItemList != null && _saleOrderData_tmpRe.ItemList.Any())
                {
                    if (printTicketProxy.ReceiptDetailModel.EnableNew)
                    {
                        PrintContentNew(_saleOrderData_tmpRe, _saleOrderData_tmpRe.ItemList, _printerDriver, ref _sumQty, ref _sumPrice, ref _sumAmount, "暂结退项", false);
                    }
                    else
                    {
                        PrintContent(_saleOrderData_tmpRe, _saleOrderData_tmpRe.ItemList, _printerDriver, ref _sumQty, ref _sumPrice, ref _sumAmount, "暂结退项", false);
                    }
                    _printerDriver.PrintDivisionString();
                }
            }

            // SaleAmount on the caller's order is rebuilt from the lines. For example,
            // SaleRealAmount 10 plus AttachAmount 2 with no child amounts adds 12. This value
            // becomes the income fallback when there are no payments.
            _saleOrderData.SaleAmount = 0m;//原价(同优惠后金额)
            foreach (var item in _saleOrderData.ItemList)
            {

                _saleOrderData.SaleAmount += item.SaleRealAmount + item.AttachAmount + item.ChildAttachAmount + item.ChildddPriceAmount;
            }

            decimal sumHalfPrice = 0;//合计抹零
            decimal sumDiscountPrice = 0;//合计折扣
            decimal sumMantissaPrice = 0;//合计免单
            decimal sumOriginalPrice = 0;//合计原价金额，优惠合计=原价合计-应收支付
            decimal sumOdd = 0;//合计四舍五入
            decimal sumTurnOverPrice = 0;//兑换的找零

            //字体
            int[] fontSize = ToFontSize(printTicketProxy.EndFont);
            bool isBold = printTicketProxy.EndFontBold;
            // With no PayList, all payment-derived sums stay 0.
            if (_saleOrderData.PayList != null)
            {
                //合计四舍五入
                sumOdd = _saleOrderData.PayList.Where(p => p.PayAction == PayAction.ODD).Sum(p => p.PayAmount);
                //合计抹零
                sumHalfPrice = _saleOrderData.PayList.Where(p => p.PayAction == PayAction.WipeZero).Sum(p => p.PayAmount);
                //合计免单
                sumMantissaPrice = _saleOrderData.PayList.Where(p => p.PayAction == PayAction.Free).Sum(p => p.PayAmount);
                //兑换找零
                sumTurnOverPrice = _saleOrderData.PayList.Where(p => p.PayAction == PayAction.TurnOver).Sum(p => p.PayAmount);

                // Turnover change is made positive on a RETURN order and negative otherwise. For
                // example, PayAmount 105 with turnover 5 on a sale gives income 105 + (-5) = 100.
                if (_saleOrderData.SaleType == OrderType.RETURN)
                {
                    sumTurnOverPrice = Math.Abs(sumTurnOverPrice);
                }
                else
                {
                    sumTurnOverPrice = -Math.Abs(sumTurnOverPrice);
                }
            }

            // tempSumIncome is compared with the baking booking amount below. tempIncome, built
            // with the same expression, feeds the savings total.
            decimal tempSumIncome = _saleOrderData.PayList != null && _saleOrderData.PayList.Count > 0 ?
                _saleOrderData.PayAmount + sumTurnOverPrice : //实收金额(减去支付的找零.如果退单,支付的找零是负数,要变成正数)
                _saleOrderData.SaleAmount;

            // Counts summary rows. On most rows, an odd count passes -1 and false, and an even
            // count passes 1 and true, so the alignment arguments alternate row by row.
            int PrintRowNum = 0;

            //应收金额
            decimal tempIncome = _saleOrderData.PayList != null && _saleOrderData.PayList.Count > 0 ?
                _saleOrderData.PayAmount + sumTurnOverPrice : //实收金额(减去支付的找零.如果退单,支付的找零是负数,要变成正数)
                _saleOrderData.SaleAmount;

            //合计原价金额，优惠合计=原价合计-应收支付
            sumOriginalPrice = _saleOrderData.NewOriginalAmount - tempIncome;
            if (_title.Contains("预结账单"))
            {
                // On a pre-checkout bill the savings use the signed footer amount and add back
                // free, wipe-zero and rounding amounts: for example, 120 - 100 + (0 + 0.5 + 0) =
                // 20.5.
                sumOriginalPrice = _saleOrderData.NewOriginalAmount - financeSumPrice + (sumMantissaPrice + sumHalfPrice + sumOdd);
            }

            foreach (var item in _saleOrderData.ItemList)
            {
                // Each line adds its original amount plus spec amount minus its sale amount plus
                // spec amount. For example, (15 + 0) - (12 + 0) adds 3.
                sumDiscountPrice += (item.OriginalRealAmount + item.OriginalSpecAmount) - (item.SaleRealAmount + item.SpecAmount);
            }
            // The row is gated on the order's DiscountAmount but prints the line-derived
            // sumDiscountPrice. A true IsBillPrintDiscountAmount suppresses it.
            if (!printTicketProxy.ReceiptDetailModel.IsBillPrintDiscountAmount && _saleOrderData.DiscountAmount != 0)
            {
                PrintRowNum++;//合计
                if (!printTicketProxy.ReceiptDetailModel.IsBillPrintDiscountTotal)
                {
                    // Width is half the line, taken from columnWidth or, when it is 0 or less,
                    // from PrinterByte, minus one.
                    _printerDriver.ColumnPrint($"折扣:{sumDiscountPrice.ToString("#0.00")}", fontSize[0], fontSize[1], isBold, ((columnWidth > 0 ? columnWidth : printTicketProxy.PrinterByte)) / 2 - 1, PrintRowNum % 2 == 0 ? 1 : -1, PrintRowNum % 2 == 0 ? true : false);
                }
                else
                {
                    // When IsBillPrintDiscountTotal is set, the discount row is always bold and
                    // uses -1 and true regardless of the row count.
                    _printerDriver.ColumnPrint($"折扣:{sumDiscountPrice.ToString("#0.00")}", fontSize[0], fontSize[1], true, ((columnWidth > 0 ? columnWidth : printTicketProxy.PrinterByte)) / 2 - 1, -1, true);
                }
            }

            // Free-of-charge prints whenever it is nonzero and uses the full half width, without
            // the minus one.
            if (sumMantissaPrice != 0)
            {
                PrintRowNum++;//合计
                _printerDriver.ColumnPrint($"免单:{sumMantissaPrice.ToString("#0.00")}", fontSize[0], fontSize[1], isBold, ((columnWidth > 0 ? columnWidth : printTicketProxy.PrinterByte)) / 2, PrintRowNum % 2 == 0 ? 1 : -1, PrintRowNum % 2 == 0 ? true : false);

            }

            if (printTicketProxy.ReceiptDetailModel.IsBillPrintOdd && sumOdd != 0)
            {
                PrintRowNum++;
                _printerDriver.ColumnPrint($"四舍五入:{sumOdd.ToString("#0.00")}", fontSize[0], fontSize[1], isBold, ((columnWidth > 0 ? columnWidth : printTicketProxy.PrinterByte)) / 2 - 1, PrintRowNum % 2 == 0 ? 1 : -1, PrintRowNum % 2 == 0 ? true : false);


            }

            // Wipe-zero is gated by the same IsBillPrintOdd flag as rounding.
            if (printTicketProxy.ReceiptDetailModel.IsBillPrintOdd && sumHalfPrice != 0)
            {
                PrintRowNum++;//合计
                _printerDriver.ColumnPrint($"抹零:{sumHalfPrice.ToString("#0.00")}", fontSize[0], fontSize[1], isBold, ((columnWidth > 0 ? columnWidth : printTicketProxy.PrinterByte)) / 2, PrintRowNum % 2 == 0 ? 1 : -1, PrintRowNum % 2 == 0 ? true : false);

            }
            // For an unpaid baking booking whose income differs from the booking amount, the
            // unpaid balance is removed from savings: for example, Amount 200 and DepositAmt 50
            // subtract 150. Both values are read through .Value.
            if (_saleOrderData?.BakingBookOrder != null && !_saleOrderData.BakingBookOrder.PayFlag)
            {
                if (tempSumIncome != _saleOrderData.BakingBookOrder.Amount.Value)
                {
                    sumOriginalPrice = sumOriginalPrice - (_saleOrderData.BakingBookOrder.Amount.Value - _saleOrderData.BakingBookOrder.DepositAmt.Value);
                }
            }
            // A cake schedule always removes its balance (Amount - Deposit) from savings.
            if (_saleOrderData.CakeScheduledData != null)
            {
                sumOriginalPrice = sumOriginalPrice - (_saleOrderData.CakeScheduledData.Amount - _saleOrderData.CakeScheduledData.Deposit);
            }
            
            // Savings print only when nonzero and not suppressed by IsBillPrintDiscountTotal. The
            // row is always bold with -1 and true.
            if (!printTicketProxy.ReceiptDetailModel.IsBillPrintDiscountTotal && sumOriginalPrice != 0)
            {
                PrintRowNum++;

                _printerDriver.ColumnPrint($"优惠合计:{sumOriginalPrice.ToString("#0.00")}", fontSize[0], fontSize[1], true, ((columnWidth > 0 ? columnWidth : printTicketProxy.PrinterByte)) / 2 - 1, -1, true);
            }

            //原价合计
            if (printTicketProxy.ReceiptDetailModel.IsPrintOriginalTotal)
            {
                PrintRowNum++;
                int printByte = (columnWidth > 0 ? columnWidth : printTicketProxy.PrinterByte) / 2;
                _printerDriver.ColumnPrint($"原价合计:{_saleOrderData.NewOriginalAmount.ToString("#0.00")}", fontSize[0], fontSize[1], true, printByte, -1, false);
            }
            //应收金额
            if (!printTicketProxy.ReceiptDetailModel.IsBillPrintAccount)
            {
                PrintRowNum++;
                int flag = -1;//空格靠右对齐
                int printByte = (columnWidth > 0 ? columnWidth : printTicketProxy.PrinterByte) / 2 - 1;
                // Receivable is the original amount minus savings: for example, 120 - 20 = 100. In
                // the ordinary case this equals tempIncome; the booking and cake adjustments raise
                // it by the unpaid balance.
                _printerDriver.ColumnPrint($"应收:{(_saleOrderData.NewOriginalAmount - sumOriginalPrice).ToString("#0.00")}", fontSize[0], fontSize[1], true, printByte, flag, true);
            }
            // The closing divider prints only if at least one summary row was counted.
            if (PrintRowNum > 0)
            {
                _printerDriver.PrintDivisionString();
            }
        }
    }
}
