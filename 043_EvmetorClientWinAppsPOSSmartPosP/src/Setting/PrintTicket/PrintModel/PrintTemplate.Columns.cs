/*
 * Formats receipt output and sends it through a printer driver. Shared helpers lay out wrapped
 * item columns, and separate printouts cover a stock list and member stored-value recharge and
 * refund slips, alongside a font builder and a cash-drawer opener. Each printout first reads the
 * PrinterOpened system parameter and prints nothing unless it is "Y". It then builds a
 * PrinterDriver from ReceiptInitParam and printTicketProxy.PrinterByte, opens it, writes lines,
 * feeds and cuts, and closes the driver in a finally block. Column widths are byte counts out of
 * PrinterByte, and the name column takes whatever the fixed columns leave over.
 */
using Microsoft.Common;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.PrintDriver;
using Evmetor.Client.WinApps.POS.PrintDriver.Param;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.StoredValue;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.Print;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm.SQLite;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.Stock;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Threading;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel
{
    public partial class PrintTemplate
    {
        /// <summary>
        /// Prints one item as five side-by-side columns (name, count, sale, pay, mean), wrapping
        /// each value into its own column width and continuing on extra rows until the longest
        /// column is exhausted.
        /// </summary>
        void FiveColumn(Evmetor.Client.WinApps.POS.PrintDriver.IPrinterDriver printerDriver, int leftMarginsByte, String name, String count, String sale, String pay, String mean)
        {
            // Default fixed widths in bytes; the name column is sized from what remains after
            // these.
            int saleByte = 8;
            int payByte = 8;
            int meanByte = 8;
            int countByte = 5;

            // A 32-byte line narrows sale and pay to 7 bytes each so the name column keeps some
            // room.
            if (printTicketProxy.PrinterByte == 32)
            {
                saleByte = 7;
                payByte = 7;
            }
            // Export mode is checked after the 32-byte case, so its wider sale and pay columns
            // (12) and count column (6) win over the narrow-printer values.
            if (this.m_isExport)
            {
                saleByte = 12;
                payByte = 12;
                countByte = 6;
            }

            // Worked example with a 48-byte line, margin 0 and no export: 48 - 5 - 8 - 8 - 8 = 19
            // bytes for the name. With a 32-byte line: 32 - 5 - 7 - 7 - 8 = 5 bytes.
            int nameByte = printTicketProxy.PrinterByte - countByte - saleByte - payByte - meanByte - leftMarginsByte;

            // Each value is split into a list of pieces that fit its column width; a value longer
            // than its width produces several pieces, one per printed row.
            List<string> nameList = SysTool.CutStrList(name, (decimal)nameByte, printTicketProxy.PrinterByte, 1, 1, false, printTicketProxy.ReceiptDetailModel.EnableNew);
            List<string> countList = SysTool.CutStrList(count, (decimal)countByte, printTicketProxy.PrinterByte, 1, 1, false, printTicketProxy.ReceiptDetailModel.EnableNew);
            List<string> saleList = SysTool.CutStrList(sale, (decimal)saleByte, printTicketProxy.PrinterByte, 1, 1, false, printTicketProxy.ReceiptDetailModel.EnableNew);
            List<string> payList = SysTool.CutStrList(pay, (decimal)payByte, printTicketProxy.PrinterByte, 1, 1, false, printTicketProxy.ReceiptDetailModel.EnableNew);
            List<string> meanList = SysTool.CutStrList(mean, (decimal)meanByte, printTicketProxy.PrinterByte, 1, 1, false, printTicketProxy.ReceiptDetailModel.EnableNew);


            // The first row reads index 0 of every list without a check, so this relies on
            // CutStrList returning at least one piece even for an empty value. Only the last cell
            // of a row passes true in the seventh argument, the same flag the full-width
            // single-line labels below pass on every call.
            printerDriver.ColumnPrint(nameList[0], 1, 1, false, nameByte, -1, false, false, false, ' ');
            printerDriver.ColumnPrint(countList[0], 1, 1, false, countByte, -1, false, false, false, ' ');
            printerDriver.ColumnPrint(saleList[0], 1, 1, false, saleByte, -1, false, false, false, ' ');
            printerDriver.ColumnPrint(payList[0], 1, 1, false, payByte, -1, false, false, false, ' ');
            printerDriver.ColumnPrint(meanList[0], 1, 1, false, meanByte, -1, true, false, false, ' ');

            // The row count is the longest wrapped column; with a name split into 3 pieces and all
            // others in 1, rows 1 and 2 are printed by the loop below.
            int rowCount = new List<int>() { nameList.Count, saleList.Count, payList.Count, meanList.Count, countList.Count }.Max();
            for (int i = 1; i < rowCount; i++)
            {
                // Columns that have run out of pieces print "-" so every continuation row still
                // fills all five cells and keeps later columns aligned.
                string mname = nameList.Count <= i ? "-" : nameList[i];
                string mCount = countList.Count <= i ? "-" : countList[i];
                string msale = saleList.Count <= i ? "-" : saleList[i];
                string mpay = payList.Count <= i ? "-" : payList[i];
                string mmean = meanList.Count <= i ? "-" : meanList[i];

                printerDriver.ColumnPrint(mname, 1, 1, false, nameByte, -1, false, false, false, ' ');
                printerDriver.ColumnPrint(mCount, 1, 1, false, countByte, -1, false, false, false, ' ');
                printerDriver.ColumnPrint(msale, 1, 1, false, saleByte, -1, false, false, false, ' ');
                printerDriver.ColumnPrint(mpay, 1, 1, false, payByte, -1, false, false, false, ' ');
                printerDriver.ColumnPrint(mmean, 1, 1, false, meanByte, -1, true, false, false, ' ');
            }
        }

        /// <summary>
        /// Same layout as FiveColumn without the count column, so the name column gains the count
        /// column's bytes.
        /// </summary>
        void FourColumn(Evmetor.Client.WinApps.POS.PrintDriver.IPrinterDriver printerDriver, int leftMarginsByte, String name, String sale, String pay, String mean)
        {
            int saleByte = 8;
            int payByte = 8;
            int meanByte = 8;
            if (printTicketProxy.PrinterByte == 32)
            {
                saleByte = 7;
                payByte = 7;
            }
            if (this.m_isExport)
            {
                saleByte = 12;
                payByte = 12;
            }

            // Worked example with a 48-byte line, margin 2 and export on: 48 - 12 - 12 - 8 - 2 =
            // 14 bytes for the name.
            int nameByte = printTicketProxy.PrinterByte - saleByte - payByte - meanByte - leftMarginsByte;

            List<string> nameList = SysTool.CutStrList(name, (decimal)nameByte, printTicketProxy.PrinterByte, 1, 1, false, printTicketProxy.ReceiptDetailModel.EnableNew);
            List<string> saleList = SysTool.CutStrList(sale, (decimal)saleByte, printTicketProxy.PrinterByte, 1, 1, false, printTicketProxy.ReceiptDetailModel.EnableNew);
            List<string> payList = SysTool.CutStrList(pay, (decimal)payByte, printTicketProxy.PrinterByte, 1, 1, false, printTicketProxy.ReceiptDetailModel.EnableNew);
            List<string> meanList = SysTool.CutStrList(mean, (decimal)meanByte, printTicketProxy.PrinterByte, 1, 1, false, printTicketProxy.ReceiptDetailModel.EnableNew);


            // As in FiveColumn, index 0 of each list is read without checking, and only the mean
            // cell passes true in the seventh argument.
            printerDriver.ColumnPrint(nameList[0], 1, 1, false, nameByte, -1, false, false, false, ' ');
            printerDriver.ColumnPrint(saleList[0], 1, 1, false, saleByte, -1, false, false, false, ' ');
            printerDriver.ColumnPrint(payList[0], 1, 1, false, payByte, -1, false, false, false, ' ');
            printerDriver.ColumnPrint(meanList[0], 1, 1, false, meanByte, -1, true, false, false, ' ');

            // Missing pieces past a column's length are replaced with "-" in the loop, exactly as
            // in the five-column layout.
            int rowCount = new List<int>() { nameList.Count, saleList.Count, payList.Count, meanList.Count }.Max();
            for (int i = 1; i < rowCount; i++)
            {
                string mname = nameList.Count <= i ? "-" : nameList[i];
                string msale = saleList.Count <= i ? "-" : saleList[i];
                string mpay = payList.Count <= i ? "-" : payList[i];
                string mmean = meanList.Count <= i ? "-" : meanList[i];

                printerDriver.ColumnPrint(mname, 1, 1, false, nameByte, -1, false, false, false, ' ');
                printerDriver.ColumnPrint(msale, 1, 1, false, saleByte, -1, false, false, false, ' ');
                printerDriver.ColumnPrint(mpay, 1, 1, false, payByte, -1, false, false, false, ' ');
                printerDriver.ColumnPrint(mmean, 1, 1, false, meanByte, -1, true, false, false, ' ');
            }
        }

        /// <summary>
        /// Prints one key/value line; the key column passes -1 and the value column passes 1 in the
        /// sixth argument, and the value cell carries the row-ending flag.
        /// </summary>
        public void PrintBusinesColumn(IPrinterDriver printerDriver, int keyWidth = 21, int valueWidth = 6, string key = "", string value = "")
        {
            printerDriver.ColumnPrint(key, 1, 1, false, keyWidth, -1, false, false, false, ' ');
            printerDriver.ColumnPrint(value, 1, 1, false, valueWidth, 1, true, false, false, ' ');
        }

        /// <summary>
        /// Issues the same two driver calls with the same arguments as PrintBusinesColumn.
        /// </summary>
        public void PrintBusinesThreeColumn(IPrinterDriver printerDriver, int keyWidth = 21, int valueWidth = 6, string key = "", string value = "")
        {
            printerDriver.ColumnPrint(key, 1, 1, false, keyWidth, -1, false, false, false, ' ');
            printerDriver.ColumnPrint(value, 1, 1, false, valueWidth, 1, true, false, false, ' ');
        }

        /// <summary>
        /// Prints a stock list as a titled two-column sheet (name and quantity). Every failure is
        /// reported through ErrMessage, including a disabled printer, an empty list, missing print
        /// settings, or any exception; on success no ErrMessage is assigned here.
        /// </summary>
        public SQLResult<string> PrintStockData(List<StockData> stockDataList)
        {
            SQLResult<string> result = new SQLResult<string>();

            // A missing parameter falls back to "N", so printing stays off unless the setting is
            // explicitly "Y".
            string isOpened = Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm.SQLite.SQLiteSystemParmProxy.GetValue("PrinterOpened", "N", -1L);
            if (isOpened != "Y")
            {
                result.ErrMessage = string.Format("小票打印设置未开启");
                return result;
            }
            // Both a null list and an empty list end here without touching the printer.
            if ((stockDataList?.Count ?? 0) <= 0)
            {
                result.ErrMessage = string.Format("不打印空数据");
                return result;
            }

            try
            {
                // ReceiptInitParam can return null when receipt printing has not been configured;
                // that case is reported rather than passed to the driver.
                Evmetor.Client.WinApps.POS.PrintDriver.Param.ChannelInitParam param = this.ReceiptInitParam();
                if (param == null)
                {
                    result.ErrMessage = string.Format("小票打印参数必须进行设置");
                    return result;
                }

                // OpenPrinter is called before the try so ClosePrinter in the finally only runs
                // for a printer that opened; an exception from OpenPrinter goes straight to the
                // outer catch.
                PrinterDriver printerDriver = new PrinterDriver(param, printTicketProxy.PrinterByte, null, null);
                printerDriver.OpenPrinter();
                try
                {
                // Title at double size (2, 2), bold, spanning the full line width with 0 in the
                // alignment argument, followed by a divider line.
                printerDriver.ColumnPrint("库存单", 2, 2, true, printTicketProxy.PrinterByte, 0, true, false, false, ' ');
                printerDriver.PrintDivisionString();

                // The quantity column is fixed at 6 bytes and the name gets the rest; for a
                // 32-byte line that leaves 26 bytes.
                int countByte = 6;
                int nameByte = printTicketProxy.PrinterByte - countByte;

                printerDriver.ColumnPrint("名称", 1, 1, true, nameByte, -1, false, false, false, ' ');
                printerDriver.ColumnPrint("数量", 1, 1, true, countByte, 0, true, false, false, ' ');
                foreach (StockData item in stockDataList)
                {
                    printerDriver.ColumnPrint(item.MaterialName, 1, 1, false, nameByte, -1, false, false, false, ' ');
                    // "0.00##" always shows two decimals and at most four: 1.5 prints "1.50" and
                    // 0.125 prints "0.125". A longer value will not fit the 6-byte column unless
                    // the driver wraps or truncates it.
                    printerDriver.ColumnPrint(item.StockQty.ToString("0.00##"), 1, 1, false, countByte, 1, true, false, false, ' ');
                }

                // Blank lines advance the paper before CutPaper.
                printerDriver.Print(" ", 1, 1, false, true);
                printerDriver.Print(" ", 1, 1, false, true);
                printerDriver.Print(" ", 1, 1, false, true);
                printerDriver.Print(" ", 1, 1, false, true);
                printerDriver.CutPaper();
                }
                finally
                {
                    printerDriver.ClosePrinter();
                }
            }
            catch (Exception e)
            {
                // The full exception text, including the stack trace, goes back to the caller and
                // is also written to the log.
                result.ErrMessage = e?.ToString();
                GLog.Instance.WriteLog("PrintStockData:" + e?.ToString(), GLogEnum.INFONAL);
            }

            return result;
        }

        /// <summary>
        /// Prints a member stored-value recharge slip. It returns false only when printing is
        /// disabled; otherwise exceptions from the driver or the data objects propagate to the
        /// caller after the printer is closed. Passing repeat as true switches the title to the
        /// reprint variant.
        /// </summary>
        public bool PrintMemberRecharge(StoredValueData _data, MemberData _member, PayItemData _payItem, bool repeat = false)
        {
            // Logs the calling method through stack frame 1 (the direct caller of this method)
            // together with operator, member code and amounts. _member and _data are dereferenced
            // here, before the enabled check, so null arguments throw even when printing is off.
            GLog.Instance.WriteLog(string.Format("会员充值小票:from {0}.{1}();时间[{2}],收银员[{3}],会员号[{4}],冲赠金额[{5}],充值金额[{6}]",
                new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().ReflectedType.FullName,
                new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().Name,
                DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                SysEnvironment.LoginData.OperatorData.UserCode,
                _member.MemberCode,
                _data.SavingAmount.ToString("0.##"),
                _data.RealAmount.ToString("0.##"))
        , GLogEnum.INFONAL);

            // Same PrinterOpened gate as PrintStockData, but here a disabled printer is reported
            // only by the false return.
            string isOpened = Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm.SQLite.SQLiteSystemParmProxy.GetValue("PrinterOpened", "N", -1L);
            if (isOpened != "Y")
            {
                return false;
            }

            // Unlike PrintStockData, the result of ReceiptInitParam is handed to the driver
            // without a null check.
            PrinterDriver printerDriver = new PrinterDriver(this.ReceiptInitParam(), printTicketProxy.PrinterByte, null, null);
            printerDriver.OpenPrinter();
            try
            {
            printerDriver.ColumnPrint((repeat == true) ? "补打充值小票" : "充值小票", 2, 2, false, printTicketProxy.PrinterByte, 0, true, false, false, ' ');
            printerDriver.ColumnPrint("交易单号:" + _data.BillNo, 1, 1, false, printTicketProxy.PrinterByte, -1, true, false, false, ' ');
            printerDriver.ColumnPrint("交易时间:" + _data.OperDate.ToString(), 1, 1, false, printTicketProxy.PrinterByte, -1, true, false, false, ' ');
            printerDriver.ColumnPrint("门    店:" + (SysEnvironment.LoginData.OperatorData.BranchName), 1, 1, false, printTicketProxy.PrinterByte, -1, true, false, false, ' ');
            printerDriver.ColumnPrint("收 银 员:" + SysEnvironment.LoginData.OperatorData.UserCode + SysEnvironment.LoginData.OperatorData.UserName, 1, 1, false, printTicketProxy.PrinterByte, -1, true, false, false, ' ');
            printerDriver.PrintDivisionString();
            // The member name is passed through MemberSettingProxy with argument 1, and the
            // returned text is appended after the member code instead of printing the raw name.
            String privacyMessage = new MemberSettingProxy().GetPrivacyMessage(_member.MemberName, 1);
            printerDriver.ColumnPrint("会 员 号:" + _member.MemberCode + privacyMessage, 1, 1, false, printTicketProxy.PrinterByte, -1, true, false, false, ' ');
            printerDriver.ColumnPrint("充值金额:" + _data.RealAmount.ToString("0.####"), 1, 1, false, printTicketProxy.PrinterByte, -1, true, false, false, ' ');
            printerDriver.ColumnPrint("赠送金额:" + _data.RewardAmount.ToString("0.####"), 1, 1, false, printTicketProxy.PrinterByte, -1, true, false, false, ' ');
            printerDriver.ColumnPrint("赠送积分:" + _data.RewardScore.ToString("0.####"), 1, 1, false, printTicketProxy.PrinterByte, -1, true, false, false, ' ');
            printerDriver.ColumnPrint("赠送优惠券:" + _data.RewardCouponStr, 1, 1, false, printTicketProxy.PrinterByte, -1, true, false, false, ' ');
            printerDriver.ColumnPrint("余    额:" + _data.RemainSavingAmount.ToString("0.####"), 1, 1, false, printTicketProxy.PrinterByte, -1, true, false, false, ' ');
            // Remaining points are the member's stored RemainScore plus this recharge's
            // RewardScore; for example 100 + 20 prints "120".
            printerDriver.ColumnPrint("剩余积分:" + ((decimal)_data.MemberInfo.RemainScore + _data.RewardScore).ToString("0.####"), 1, 1, false, printTicketProxy.PrinterByte, -1, true, false, false, ' ');
            printerDriver.ColumnPrint("支付方式:" + _payItem.PayMode.PayModeName, 1, 1, false, printTicketProxy.PrinterByte, -1, true, false, false, ' ');
            // The deposit line appears only when a nonzero deposit was collected.
            if (_data.DepositAmount != 0.00m)
            {
                printerDriver.ColumnPrint("收取押金:" + _data.DepositAmount.ToString("0.####"), 1, 1, false, printTicketProxy.PrinterByte, -1, true, false, false, ' ');
            }

            printerDriver.Print(" ", 1, 1, false, true);
            printerDriver.Print(" ", 1, 1, false, true);
            printerDriver.Print(" ", 1, 1, false, true);
            printerDriver.Print(" ", 1, 1, false, true);
            printerDriver.CutPaper();
            }
            finally
            {
                // The printer is closed even if a line fails, and true is returned only when every
                // line and the cut completed.
                printerDriver.ClosePrinter();
            }
            return true;
        }

        /// <summary>
        /// Refund counterpart of PrintMemberRecharge, with the same gate, logging, open/close
        /// pattern and exception behaviour, but with refund labels and no reprint option.
        /// </summary>
        public bool PrintMemberRefund(StoredValueData _data, MemberData _member, PayItemData _payItem)
        {
            // Records the caller and amounts before the enabled check, so it runs and dereferences
            // its arguments even when printing is off.
            GLog.Instance.WriteLog(string.Format("会员退充值小票:from {0}.{1}();时间[{2}],收银员[{3}],会员号[{4}],冲赠金额[{5}],充值金额[{6}]",
              new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().ReflectedType.FullName,
              new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().Name,
                DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                SysEnvironment.LoginData.OperatorData.UserCode,
                _member.MemberCode,
                _data.SavingAmount.ToString("0.##"),
                _data.RealAmount.ToString("0.##"))
                , GLogEnum.INFONAL);

            string isOpened = Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm.SQLite.SQLiteSystemParmProxy.GetValue("PrinterOpened", "N", -1L);
            if (isOpened != "Y")
            {
                return false;
            }

            PrinterDriver printerDriver = new PrinterDriver(this.ReceiptInitParam(), printTicketProxy.PrinterByte, null, null);
            printerDriver.OpenPrinter();
            try
            {
            printerDriver.ColumnPrint("退充值小票", 2, 2, false, printTicketProxy.PrinterByte, 0, true, false, false, ' ');
            printerDriver.ColumnPrint("交易单号:" + _data.BillNo, 1, 1, false, printTicketProxy.PrinterByte, -1, true, false, false, ' ');
            printerDriver.ColumnPrint("交易时间:" + _data.OperDate.ToString(), 1, 1, false, printTicketProxy.PrinterByte, -1, true, false, false, ' ');
            printerDriver.ColumnPrint("门    店:" + (SysEnvironment.LoginData.OperatorData.BranchName), 1, 1, false, printTicketProxy.PrinterByte, -1, true, false, false, ' ');
            printerDriver.ColumnPrint("收 银 员:" + SysEnvironment.LoginData.OperatorData.UserCode + SysEnvironment.LoginData.OperatorData.UserName, 1, 1, false, printTicketProxy.PrinterByte, -1, true, false, false, ' ');
            printerDriver.PrintDivisionString();
            String privacyMessage = new MemberSettingProxy().GetPrivacyMessage(_member.MemberName, 1);
            printerDriver.ColumnPrint("会 员 号:" + _member.MemberCode + privacyMessage, 1, 1, false, printTicketProxy.PrinterByte, -1, true, false, false, ' ');
            printerDriver.ColumnPrint("退款金额:" + _data.RealAmount.ToString("0.####"), 1, 1, false, printTicketProxy.PrinterByte, -1, true, false, false, ' ');
            printerDriver.ColumnPrint("赠送退金额:" + _data.RewardAmount.ToString("0.####"), 1, 1, false, printTicketProxy.PrinterByte, -1, true, false, false, ' ');
            printerDriver.ColumnPrint("赠送退积分:" + _data.RewardScore.ToString("0.####"), 1, 1, false, printTicketProxy.PrinterByte, -1, true, false, false, ' ');
            printerDriver.ColumnPrint("赠送退券:" + _data.RewardCouponStr, 1, 1, false, printTicketProxy.PrinterByte, -1, true, false, false, ' ');
            printerDriver.ColumnPrint("余    额:" + _data.RemainSavingAmount.ToString("0.####"), 1, 1, false, printTicketProxy.PrinterByte, -1, true, false, false, ' ');
            // Uses the same formula as the recharge slip, adding RewardScore to RemainScore.
            printerDriver.ColumnPrint("剩余积分:" + ((decimal)_data.MemberInfo.RemainScore + _data.RewardScore).ToString("0.####"), 1, 1, false, printTicketProxy.PrinterByte, -1, true, false, false, ' ');
            printerDriver.ColumnPrint("退款方式:" + _payItem.PayMode.PayModeName, 1, 1, false, printTicketProxy.PrinterByte, -1, true, false, false, ' ');
            // The deposit-refund line is printed only for a nonzero deposit.
            if (_data.DepositAmount != 0.00m)
            {
                printerDriver.ColumnPrint("退 押 金:" + _data.DepositAmount.ToString("0.####"), 1, 1, false, printTicketProxy.PrinterByte, -1, true, false, false, ' ');
            }

            printerDriver.Print(" ", 1, 1, false, true);
            printerDriver.Print(" ", 1, 1, false, true);
            printerDriver.Print(" ", 1, 1, false, true);
            printerDriver.Print(" ", 1, 1, false, true);
            printerDriver.CutPaper();
            }
            finally
            {
                printerDriver.ClosePrinter();
            }
            return true;
        }

        /// <summary>
        /// Builds a font from a size label converted by LableToFontSize, bold when requested and
        /// regular otherwise, measured in points.
        /// </summary>
        public Font GetFont(string _fontsize, bool _isBold)
        {
            FontStyle fontStyle = FontStyle.Regular;
            if (_isBold)
            {
                fontStyle = FontStyle.Bold;
            }

            return new Font("宋体", LableToFontSize(_fontsize), fontStyle, GraphicsUnit.Point, 134);
        }

        /// <summary>
        /// Opens the cash drawer through the receipt printer channel, retrying on failure. tryagain
        /// counts the current attempt and starts at 1 by default.
        /// </summary>
        public SQLResult<bool> OpenCashBox(int tryagain = 1)
        {
            // Data starts as true and is set to false only on the configuration check or after the
            // last retry fails.
            SQLResult<bool> result = new SQLResult<bool> { Data = true };

            // The print settings are checked before any attempt; a missing configuration fails at
            // once without retrying.
            Evmetor.Client.WinApps.POS.PrintDriver.Param.ChannelInitParam param = this.ReceiptInitParam();
            if (param == null)
            {
                result.ErrMessage = "请先设置小票打印!";
                result.Data = false;
                return result;
            }

            try
            {
                Evmetor.Client.WinApps.POS.PrintDriver.Param.PrintCmdParam cmdparam = new Evmetor.Client.WinApps.POS.PrintDriver.Param.PrintCmdParam();
                // The drawer command comes from the CashBoxInst system parameter as a
                // comma-separated string, with a built-in default, and is converted to bytes by
                // StrTobytArr.
                cmdparam.OpenCashBoxCmd = cmdparam.StrTobytArr(Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm.SQLite.SQLiteSystemParmProxy.GetValue("CashBoxInst", "27,112,0,128,128", -1L));

                PrinterDriver printerDriver = new PrinterDriver(param, printTicketProxy.PrinterByte, null, cmdparam);
                printerDriver.OpenCashBox();
            }
            catch (Exception ex)
            {
                // Each failed attempt is logged as a warning with its attempt number.
                GLog.Instance.WriteLog(string.Format("开钱箱第{0}次打开失败,请检查打印机是否正常！\n{1}", tryagain.ToString(), ex.Message), GLogEnum.WARN);

                // Retry trace with the default start: attempts 1, 2 and 3 each fail, wait 500 ms
                // and recurse, and attempt 4 is the last. That makes at most four attempts and
                // about 1.5 seconds of waiting.
                if (tryagain <= 3)
                {
                    Thread.Sleep(500);

                    tryagain = tryagain + 1;
                    // The recursive call's result replaces this one, so a later success returns
                    // Data true with no error message.
                    result = OpenCashBox(tryagain);
                }
                else
                {
                    // After the final failure, the exception message is matched by substring to
                    // choose a hint for the operator; the first two cases keep the original
                    // message after the hint, while the third replaces it.
                    if (ex.Message.Contains("连接网络端口超时"))
                    {
                        result.ErrMessage = string.Format("{0}\n{1}", "请检查钱箱是否连接正常", ex.Message);
                    }
                    else if (ex.Message.Contains("连接失败"))
                    {
                        result.ErrMessage = string.Format("{0}\n{1}", "请检查钱箱设置是否正确、是否连接正常", ex.Message);
                    }
                    else if (ex.Message.Contains("没有连接"))
                    {
                        result.ErrMessage = string.Format("{0}", "请检查钱箱是否连接正常");
                    }
                    else
                    {
                        result.ErrMessage = ex.Message;
                    }
                    result.Data = false;
                    return result;
                }
            }

            // Reached after a first-try success, or with the result returned by a successful or
            // failed retry.
            return result;
        }
    }
}
