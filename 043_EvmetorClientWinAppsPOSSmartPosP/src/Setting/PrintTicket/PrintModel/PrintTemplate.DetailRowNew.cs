/*
 * Prints one receipt detail row through a printer driver as fixed-width columns: item name, then
 * quantity, price and amount columns. Column widths and on/off switches come from
 * printTicketProxy's receipt detail settings. Each method uses the ticket's content font and bold
 * setting when no font array is passed. The line-end flag given to ColumnPrint is worked out so
 * that the last enabled column closes the printed line. A long item name is split into pieces: the
 * first piece shares the line with the numeric columns, and each later piece prints on its own
 * line below.
 */
using System.Collections.Generic;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.PrintDriver;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.Print;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel
{
    public partial class PrintTemplate
    {
        private void PrintContentDetailRowNew(IPrinterDriver printerDriver, string _itemName, string _saleQuantity,
                    string _price, string _amount, string _salePrice, string _saleAmount, int[] _contentFont = null)
        {
            // Bold is read from the settings only in the fallback branch, so a caller-supplied
            // font always prints non-bold.
            bool contentBold = false;
            if (_contentFont == null)
            {
                _contentFont = ToFontSize(printTicketProxy.ContentFont);
                contentBold = printTicketProxy.ContentFontBold;
            }

            //获取单据项内容的换行后的内容
            bool isLine = false;
            List<string> listStr = new List<string>();
            // With wrapping on, CutStrList splits the name using the item column width, the
            // printer byte setting, the font size and bold. Only the first piece prints here, and
            // the code reads listStr[0] without checking the count. The other pieces wait until
            // the numeric columns have finished the line.
            if (printTicketProxy.ReceiptBaseMoreModel.IsNewLine)
            {
                listStr = SysTool.CutStrList(_itemName, printTicketProxy.ReceiptDetailModel.BillItemWidth
                                             , printTicketProxy.PrinterByte, _contentFont[0], _contentFont[1], contentBold, printTicketProxy.ReceiptDetailModel.EnableNew);
                // The item column passes false as the line-end flag, so the following columns
                // continue on the same line. Its alignment argument is -1, where quantity uses 0
                // and the other columns use 1.
                printerDriver.ColumnPrint(listStr[0], _contentFont[0], _contentFont[1], contentBold, int.Parse(printTicketProxy.ReceiptDetailModel.BillItemWidth.ToString()), -1, isLine, true, false, ' ');
            }
            else
            {
                printerDriver.ColumnPrint(_itemName, _contentFont[0], _contentFont[1], contentBold, int.Parse(printTicketProxy.ReceiptDetailModel.BillItemWidth.ToString()), -1, isLine, true, false, ' ');
            }

            if (printTicketProxy.ReceiptDetailModel.IsBillPrintQty)
            {
                // A column ends the line only when no later column is enabled. Example: quantity
                // and amount on, all others off. Here isLine is false, because the amount column
                // is still to come. At the amount column it becomes true, so the amount column
                // ends the line.
                isLine = !printTicketProxy.ReceiptDetailModel.IsBillPrintPrice && !printTicketProxy.ReceiptDetailModel.IsBillPrintAmount && !printTicketProxy.ReceiptDetailModel.IsBillPrintSalePrice && !printTicketProxy.ReceiptDetailModel.IsBillPrintSaleAmount;
                printerDriver.ColumnPrint(_saleQuantity, _contentFont[0], _contentFont[1], contentBold, int.Parse(printTicketProxy.ReceiptDetailModel.BillQtyWidth.ToString()), 0, isLine, false, false, ' ');
            }
            if (printTicketProxy.ReceiptDetailModel.IsBillPrintPrice)
            {
                isLine = !printTicketProxy.ReceiptDetailModel.IsBillPrintAmount && !printTicketProxy.ReceiptDetailModel.IsBillPrintSalePrice && !printTicketProxy.ReceiptDetailModel.IsBillPrintSaleAmount;
                printerDriver.ColumnPrint(_price, _contentFont[0], _contentFont[1], contentBold, int.Parse(printTicketProxy.ReceiptDetailModel.BillPriceWidth.ToString()), 1, isLine, false, false, ' ');
            }
            if (printTicketProxy.ReceiptDetailModel.IsBillPrintAmount)
            {
                isLine = !printTicketProxy.ReceiptDetailModel.IsBillPrintSalePrice && !printTicketProxy.ReceiptDetailModel.IsBillPrintSaleAmount;
                printerDriver.ColumnPrint(_amount, _contentFont[0], _contentFont[1], contentBold, int.Parse(printTicketProxy.ReceiptDetailModel.BillAmountWidth.ToString()), 1, isLine, false, false, ' ');
            }
            if (printTicketProxy.ReceiptDetailModel.IsBillPrintSalePrice)
            {
                isLine = !printTicketProxy.ReceiptDetailModel.IsBillPrintSaleAmount;
                printerDriver.ColumnPrint(_salePrice, _contentFont[0], _contentFont[1], contentBold, int.Parse(printTicketProxy.ReceiptDetailModel.BillSalePriceWidth.ToString()), 1, isLine, false, false, ' ');
            }
            if (printTicketProxy.ReceiptDetailModel.IsBillPrintSaleAmount)
            {
                // Sale amount is the last possible column, so it always ends the line. Its width
                // comes from BillSalePriceWidth, so both sale columns use the same width.
                printerDriver.ColumnPrint(_saleAmount, _contentFont[0], _contentFont[1], contentBold, int.Parse(printTicketProxy.ReceiptDetailModel.BillSalePriceWidth.ToString()), 1, true, false, false, ' ');

            }

            //打印商品名称换行后的内容
            if (printTicketProxy.ReceiptBaseMoreModel.IsNewLine && listStr.Count > 1)
            {
                // The loop starts at 1 because piece 0 already printed beside the numbers. Each
                // later piece is printed in the item column width with line-end true, so each one
                // takes a full line of its own.
                for (int i = 1; i < listStr.Count; i++)
                {
                    printerDriver.ColumnPrint(listStr[i], _contentFont[0], _contentFont[1], contentBold, int.Parse(printTicketProxy.ReceiptDetailModel.BillItemWidth.ToString()), -1, true, false, false, ' ');
                }
            }
        }
        /// <summary>
        /// 打印多行(超打规则:换行打印)
        /// </summary>
        /// <param name="printerDriver"></param>
        /// <param name="_itemName"></param>
        /// <param name="_saleQuantity"></param>
        /// <param name="_price"></param>
        /// <param name="_saleAmount"></param>
        /// <param name="_salePrice"></param>
        /// <param name="_contentFont"></param>
        private void PrintContentDetailRowsNew(PrinterDriver printerDriver, string _itemName, string _saleQuantity,
                    string _price, string _saleAmount, string _salePrice, int[] _contentFont = null)
        {
            // In this method _saleAmount comes before _salePrice, which is the reverse of
            // PrintContentDetailRowNew. _saleAmount is printed in the amount column.
            bool contentBold = false;
            if (_contentFont == null)
            {
                _contentFont = ToFontSize(printTicketProxy.ContentFont);
                contentBold = printTicketProxy.ContentFontBold;
            }
            int itemLength = 0;
            if (_contentFont != null && _contentFont.Length > 0)
            {
                // The character limit is the item column width divided by the first font value.
                // Example: width 24 and font value 2 give 12. If the font array is empty, the
                // limit stays 0.
                itemLength = int.Parse(printTicketProxy.ReceiptDetailModel.BillItemWidth.ToString()) / _contentFont[0];
            }
            //获取商品名称的换行后的内容
            List<string> listStr = printerDriver.BlockByte(_itemName, itemLength);
            for (int i = 0; i < listStr.Count; i++)
            {
                // Only the first name piece shares its line with the numeric columns.
                if (i == 0)
                {
                    printerDriver.ColumnPrint(listStr[i], _contentFont[0], _contentFont[1], contentBold, int.Parse(printTicketProxy.ReceiptDetailModel.BillItemWidth.ToString()), -1, false, false, false, ' ');
                    if (printTicketProxy.ReceiptDetailModel.IsBillPrintQty)
                    {
                        // This method has no sale-amount column, so each line-end check looks only
                        // at price, amount and sale price.
                        printerDriver.ColumnPrint(_saleQuantity, _contentFont[0], _contentFont[1], contentBold, int.Parse(printTicketProxy.ReceiptDetailModel.BillQtyWidth.ToString()), 0, !printTicketProxy.ReceiptDetailModel.IsBillPrintPrice && !printTicketProxy.ReceiptDetailModel.IsBillPrintAmount && !printTicketProxy.ReceiptDetailModel.IsBillPrintSalePrice, false, false, ' ');
                    }
                    if (printTicketProxy.ReceiptDetailModel.IsBillPrintPrice)
                    {
                        printerDriver.ColumnPrint(_price, _contentFont[0], _contentFont[1], contentBold, int.Parse(printTicketProxy.ReceiptDetailModel.BillPriceWidth.ToString()), 1, !printTicketProxy.ReceiptDetailModel.IsBillPrintAmount && !printTicketProxy.ReceiptDetailModel.IsBillPrintSalePrice, false, false, ' ');
                    }
                    if (printTicketProxy.ReceiptDetailModel.IsBillPrintAmount)
                    {
                        // The _saleAmount argument fills the amount column using BillAmountWidth.
                        printerDriver.ColumnPrint(_saleAmount, _contentFont[0], _contentFont[1], contentBold, int.Parse(printTicketProxy.ReceiptDetailModel.BillAmountWidth.ToString()), 1, !printTicketProxy.ReceiptDetailModel.IsBillPrintSalePrice, false, false, ' ');
                    }
                    if (printTicketProxy.ReceiptDetailModel.IsBillPrintSalePrice)
                    {
                        // This argument is always true inside this branch, so the sale-price
                        // column always ends the line.
                        printerDriver.ColumnPrint(_salePrice, _contentFont[0], _contentFont[1], contentBold, int.Parse(printTicketProxy.ReceiptDetailModel.BillSalePriceWidth.ToString()), 1, printTicketProxy.ReceiptDetailModel.IsBillPrintSalePrice, false, false, ' ');
                    }
                }
                else
                {
                    // Each continuation piece is printed on its own line in the item column width,
                    // with the line-end flag set to true.
                    printerDriver.ColumnPrint(listStr[i], _contentFont[0], _contentFont[1], contentBold, int.Parse(printTicketProxy.ReceiptDetailModel.BillItemWidth.ToString()), -1, true, false, false, ' ');
                }
            }
        }
    }
}
