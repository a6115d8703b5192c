/*
 * Chooses the printer for checkout and takeaway receipts from a table's print scheme and copies
 * that printer's settings onto a receipt printer proxy. Each Set method works out a desk id from
 * the order and loads the scheme rows with SelectByTableId. It takes a printer id from the first
 * row, finds the kitchen print scheme whose RealId matches, and writes that scheme's IP, port,
 * printer type, Windows print mode and printer name onto the proxy. Data is true on every return,
 * and each skipped case returns early with the proxy left as it was.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.KitchenPrint;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.TablePrintScheme;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.Print;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Setting;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.PrintKitchen;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.TablePrintScheme;
using System;
using System.Collections.Generic;
using System.Linq;
using WinPrintModel = Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.Print.WinPrintModel;
using BizWinPrintModel = Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom.WinPrintModel;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.TablePrintScheme
{
    public class TablePrintSchemeProxy
    {
        #region  根据摆台ID查询
        /// <summary>
        /// Builds the WHERE text by string formatting and limits the rows to the logged-in
        /// operator's tenant and branch; table id 0 holds the scheme used for orders with no desk.
        /// </summary>
        public  SQLResult<List<TablePrintSchemeData>> SelectByTableId(long  tableId)
        {
            TablePrintSchemeQuery query = new TablePrintSchemeQuery()
            {
                Where =
                string.Format(" tableId={0} and TenantId={1} and BranchId={2}",
                tableId,
                 SysEnvironment.LoginData.OperatorData.TenantId,
                 SysEnvironment.LoginData.OperatorData.BranchId)
            };

            TablePrintSchemeDao dao = new TablePrintSchemeDao();

            return dao.Select(query);
        }
        #endregion


        #region 结账单打印方案
        /// <summary>
        /// Configures the total-receipt proxy. The order must pass the desk and payment checks,
        /// then the scheme row for the desk supplies TotalOrderPrintId, which is matched against
        /// the kitchen print schemes.
        /// </summary>
        public SQLResult<bool> SetPrintTotalReceiptParam(SaleOrderData saleOrderData, PrintTotalTicketProxy printTotalTicketProxy, OrderFromType triggerFromType = OrderFromType.PcSale)
        {


            // Data starts true and is never changed, so callers can only tell a failed lookup from
            // a skip by reading ErrMessage.
            SQLResult<bool> result = new SQLResult<bool>() { Data = true };

            // Stays 0 for orders whose FromType is WctSale, so those read the scheme stored under
            // table id 0.
            long DeskId = 0;

            #region 获取打印方案

            if (saleOrderData.FromType != OrderFromType.WctSale)//来自微生活不获取桌台号
            {

                if (saleOrderData.DeskData == null)
                    return result;

                // Only the first payment entry is checked; an order first paid by Recharge or Pets
                // keeps the printer settings the proxy already has.
                if (saleOrderData.PayList != null && saleOrderData.PayList?.Count > 0 && (saleOrderData.PayList[0].PayFromType == PayFromType.Recharge ||
                   saleOrderData.PayList[0].PayFromType == PayFromType.Pets))
                {
                    return result;
                }

                // Each listed trigger source takes the order's desk id, and any other trigger
                // returns unchanged. A desk id of 0 also returns, so a scheme is only ever looked
                // up for a real desk here.
                switch (triggerFromType)
                {
                    case OrderFromType.Pad:
                    case OrderFromType.Card:
                    case OrderFromType.CardRDcp:
                    case OrderFromType.Rtb:
                    case OrderFromType.RDcp:
                    case OrderFromType.PcSale:
                    case OrderFromType.WctSale:
                    case OrderFromType.Deliver:
                    case OrderFromType.CardOffApp:
                        {
                            if (saleOrderData.DeskData != null && saleOrderData.DeskData.DeskId != 0)
                            {
                                DeskId = saleOrderData.DeskData.DeskId;
                            }
                            else
                            {
                                return result;
                            }
                            break;

                        }
                    default:
                        return result;


                }

            }
            Microsoft.Common.SQLResult<List<TablePrintSchemeData>> retPrintScheme = SelectByTableId(DeskId);

            // No scheme row, or a lookup error, ends the method; only the error text is passed on,
            // and an empty result is reported as plain success.
            if (!string.IsNullOrEmpty(retPrintScheme.ErrMessage) || retPrintScheme.Data.Count <= 0)
            {
                result.ErrMessage = retPrintScheme.ErrMessage;
                return result;
            }



            // Only the first scheme row is used. The id is not checked for 0 here, so a zero id
            // goes on to match any kitchen scheme whose RealId is 0.
            int printId = retPrintScheme.Data[0].TotalOrderPrintId;

            // Kitchen print schemes act as the list of known printers, and their RealId is what
            // the table scheme ids point to.
            List<KitPrintSchemesData> printSchemes = new KitchenPrintProxy().GetKitchenPrintSchemes();

            if (printSchemes == null || printSchemes.Count <= 0)
            {
                return result;
            }
            // If several schemes share the RealId, the first one in list order wins; when none
            // match, the proxy is left as it was.
            List<KitPrintSchemesData> curSchemeList = printSchemes.Where(x => x.RealId == printId).Select(x => x).ToList();

            if (curSchemeList.Count > 0)
            {

                printTotalTicketProxy.PrinterTcpIP = curSchemeList[0].KitPrinterIP;

                printTotalTicketProxy.PrinterTcpPort = curSchemeList[0].KitPrinterPort;

                // Any printer type other than WIN is treated as a network printer, so its IP and
                // port copied above are what gets used.
                if (curSchemeList[0].KitPrinterType == PrinterTypeEnum.WIN)
                {
                    printTotalTicketProxy.PrinterType = PrinterType.WIN;
                }
                else
                {
                    printTotalTicketProxy.PrinterType = PrinterType.TCP;
                }

                // The two WinPrintModel enums come from different namespaces and are aliased at
                // the top; every mode other than COMMAND becomes DOCUMENT.
                if (curSchemeList[0].KitPrintWinPrintModel == BizWinPrintModel.COMMAND)
                {
                    printTotalTicketProxy.WinPrintType = WinPrintModel.COMMAND;
                }
                else
                {
                    printTotalTicketProxy.WinPrintType = WinPrintModel.DOCUMENT;
                }

                printTotalTicketProxy.PrintName = curSchemeList[0].KitPrinter;
            }

            #endregion
            return result;
        }
        #endregion


        #region 结账单打印方案（除厨打外）
        /// <summary>
        /// Same flow as SetPrintTotalReceiptParam, but it sets up the ordinary receipt proxy from
        /// SettlementBillPrintId.
        /// </summary>
        public SQLResult<bool> SetSaleReceiptParam(SaleOrderData saleOrderData, PrintTicketProxy printTicketProxy, string title = "结账单", OrderFromType triggerFromType = OrderFromType.PcSale)
        {


            SQLResult<bool> result = new SQLResult<bool>() { Data = true };

            long DeskId = 0;

            #region 获取打印方案

            if (saleOrderData.FromType != OrderFromType.WctSale)//来自微生活不获取桌台号
            {

                if (saleOrderData.DeskData == null)
                    return result;

                if (saleOrderData.PayList != null && saleOrderData.PayList ?.Count > 0 && (saleOrderData.PayList[0].PayFromType == PayFromType.Recharge ||
                   saleOrderData.PayList[0].PayFromType == PayFromType.Pets))
                {
                    return result;
                }

                switch (triggerFromType)
                {
                    case OrderFromType.Pad:
                    case OrderFromType.Card:
                    case OrderFromType.CardRDcp:
                    case OrderFromType.Rtb:
                    case OrderFromType.RDcp:
                    case OrderFromType.PcSale:
                    case OrderFromType.WctSale:
                    case OrderFromType.Deliver:
                    case OrderFromType.CardOffApp:
                        {
                            if (saleOrderData.DeskData != null && saleOrderData.DeskData.DeskId != 0)
                            {
                                DeskId = saleOrderData.DeskData.DeskId;
                            }
                            else
                            {
                                return result;
                            }
                            break;

                        }
                    default:
                        return result;


                }

            }
            Microsoft.Common.SQLResult<List<TablePrintSchemeData>> retPrintScheme = SelectByTableId(DeskId);

            if (!string.IsNullOrEmpty(retPrintScheme.ErrMessage) || retPrintScheme.Data.Count <= 0)
            {
                result.ErrMessage = retPrintScheme.ErrMessage;
                return result;
            }



            // A zero SettlementBillPrintId means no printer is assigned for this bill, and the
            // proxy keeps its current printer.
            int printId = retPrintScheme.Data[0].SettlementBillPrintId;
            if (printId == 0)
            {
                return result;
            }

            List<KitPrintSchemesData> printSchemes = new KitchenPrintProxy().GetKitchenPrintSchemes();

            if (printSchemes == null || printSchemes.Count <= 0)
            {
                return result;
            }
            List<KitPrintSchemesData> curSchemeList = printSchemes.Where(x => x.RealId == printId).Select(x => x).ToList();

            if (curSchemeList.Count > 0)
            {

                printTicketProxy.PrinterTcpIP = curSchemeList[0].KitPrinterIP;

                printTicketProxy.PrinterTcpPort = curSchemeList[0].KitPrinterPort;

                if (curSchemeList[0].KitPrinterType == PrinterTypeEnum.WIN)
                {
                    printTicketProxy.PrinterType = PrinterType.WIN;
                }
                else
                {
                    printTicketProxy.PrinterType = PrinterType.TCP;
                }

                if (curSchemeList[0].KitPrintWinPrintModel == BizWinPrintModel.COMMAND)
                {
                    printTicketProxy.WinPrintType = WinPrintModel.COMMAND;
                }
                else
                {
                    printTicketProxy.WinPrintType = WinPrintModel.DOCUMENT;
                }

                printTicketProxy.PrintName = curSchemeList[0].KitPrinter;
            }

            #endregion
            return result;
        }
        #endregion


        #region 领取微生活的外卖单必须指定打印机
        /// <summary>
        /// Only takeaway orders whose FromType is WctSale are handled; every other order returns at
        /// once with the proxy unchanged.
        /// </summary>
        public SQLResult<bool> SetWctTakeAwayParam(SaleOrderData saleOrderData, PrintTicketProxy printTicketProxy)
        {
            SQLResult<bool> result = new SQLResult<bool>() { Data = true };

            if (saleOrderData.SaleType != OrderType.TAkeout)
            {
                return result;
            }

            if (saleOrderData.FromType != OrderFromType.WctSale)
            {
                return result;
            }


            // Takeaway orders have no desk, so their printer ids are read from the scheme stored
            // under table id 0.
            var retPrintScheme = SelectByTableId(0);

            // Unlike the two receipt methods, a lookup error here is not copied into ErrMessage,
            // so the caller sees plain success.
            if (!string.IsNullOrEmpty(retPrintScheme.ErrMessage) || retPrintScheme.Data.Count <= 0)
            {
                return result;
            }

            int printId = 0;

            // Self-pickup (Fetch) orders use SelfTakeBillPrintId, and every other delivery type
            // uses TakeOutBillPrintId.
            if (saleOrderData.OrderDeliverType == OrderDeliverType.Fetch)
            {
                printId = retPrintScheme.Data[0].SelfTakeBillPrintId;
            }
            else
            {
                printId = retPrintScheme.Data[0].TakeOutBillPrintId;
            }


            List<KitPrintSchemesData> printSchemes = new KitchenPrintProxy().GetKitchenPrintSchemes();

            if (printSchemes == null || printSchemes.Count <= 0)
            {
                // The check above already found this message empty, so this return still reports
                // no error.
                result.ErrMessage = retPrintScheme.ErrMessage;
                return result;
            }
            // The match and the copy below follow the same rules as in the receipt methods: the
            // first matching RealId is used, non-WIN types are treated as TCP, and non-COMMAND
            // modes become DOCUMENT.
            List<KitPrintSchemesData> curSchemeList = printSchemes.Where(x => x.RealId == printId).Select(x => x).ToList();

            if (curSchemeList.Count > 0)
            {

                printTicketProxy.PrinterTcpIP = curSchemeList[0].KitPrinterIP;

                printTicketProxy.PrinterTcpPort = curSchemeList[0].KitPrinterPort;

                if (curSchemeList[0].KitPrinterType == PrinterTypeEnum.WIN)
                {
                    printTicketProxy.PrinterType = PrinterType.WIN;
                }
                else
                {
                    printTicketProxy.PrinterType = PrinterType.TCP;
                }

                if (curSchemeList[0].KitPrintWinPrintModel == BizWinPrintModel.COMMAND)
                {
                    printTicketProxy.WinPrintType = WinPrintModel.COMMAND;
                }
                else
                {
                    printTicketProxy.WinPrintType = WinPrintModel.DOCUMENT;
                }

                printTicketProxy.PrintName = curSchemeList[0].KitPrinter;
            }


            return result;
        }

        #endregion
    }
}
