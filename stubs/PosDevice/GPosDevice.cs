// Stand-in for the till's receipt printer (GPosDevice of EVMETOR.Client.Common, not in the
// source). No receipt printer is attached here: InitPrinter answers that the printer is not
// ready, so the callers print nothing (they print only after InitPrinter succeeds).
// GPosDeviceSingle is the same printer as an object (one per print job, as 079's callers use it).
using System.Collections.Generic;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models.Pos;

namespace EVMETOR.Client.Common
{
    public static class GPosDevice
    {
        /// <summary>
        /// Gets the receipt printer ready for a ticket of the given table and kind: there is none.
        /// </summary>
        public static bool InitPrinter(bool isOpenCash, bool isPrint, bool isTest, string tableNo, string printType, string printerNo = "", float copies = 0)
        {
            Logger.WriteWCT3Log($"小票打印机未连接(台位[{tableNo}] 类型[{printType}])");
            return false;
        }

        public static void PrintData(OrderMasterModel order, CheckoutMasterModel checkout, string title, object detail = null, object togo = null)
        {
        }

        public static void PrintOrderDish(OrderTempMasterModel order, List<OrderDishModel> dishes, string title)
        {
        }

        public static void KcPrintOrderDish(OrderMasterModel order, string title)
        {
        }
    }

    public class GPosDeviceSingle
    {
        public bool InitPrinter(bool isOpenCash, bool isPrint, bool isTest, string tableNo, string printType, string printerNo = "", float copies = 0)
        {
            return GPosDevice.InitPrinter(isOpenCash, isPrint, isTest, tableNo, printType, printerNo, copies);
        }

        public void PrintData(OrderMasterModel order, CheckoutMasterModel checkout, string title, object detail = null, object togo = null)
        {
            GPosDevice.PrintData(order, checkout, title, detail, togo);
        }
    }
}
