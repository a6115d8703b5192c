// Stand-in for the till's receipt printer (GPosDevice of EVMETOR.Client.Common, not in the
// source). No receipt printer is attached here: InitPrinter answers that the printer is not
// ready, so the callers print nothing (they print only after InitPrinter succeeds).
// The slips for the pad (MobilePrintOrderDish, MobileShopPrintData) are none without a printer.
// GPosDeviceSingle is the same printer as an object (one per print job, as 079's callers use it).
// The cash drawer behind it is not there either: OpenCash opens nothing. What the receipt code
// asks of it that is no device work (the member number and name as a receipt shows them) is done.
using System.Collections.Generic;
using EVMETOR.Hardware.Printer;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys.SysSettingModel;

namespace EVMETOR.Client.Common
{
    public static class GPosDevice
    {
        /// <summary>
        /// The receipt settings the next ticket prints with (the kiosk sets paper width and fonts).
        /// </summary>
        public static BillSettingModel _billSetting = new BillSettingModel();

        /// <summary>
        /// Gets the receipt printer ready for a ticket of the given table and kind: there is none.
        /// </summary>
        public static bool InitPrinter(bool isOpenCash, bool isPrint, bool isTest = false, string tableNo = "", string printType = "", string printerNo = "", float copies = 0)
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

        /// <summary>
        /// The order slip's lines for the pad to print: no printer is set up, so there are none.
        /// </summary>
        public static List<PrintString> MobilePrintOrderDish(OrderTempMasterModel order, List<OrderDishModel> dishes, string title)
        {
            return null;
        }

        /// <summary>
        /// The checkout slip's blocks for the pad to print (with the take-out order when the slip is
        /// a take-out's): no printer is set up, so there are none.
        /// </summary>
        public static List<MobilePrintBlock> MobileShopPrintData(OrderMasterModel order, CheckoutMasterModel checkout, string title, string endString, object detail = null, object togo = null)
        {
            return null;
        }

        /// <summary>
        /// Prints lines of text (the settings screen's test page): no printer, nothing prints.
        /// </summary>
        public static void PrintStrings(List<PrintString> lines)
        {
            Logger.WriteWCT3Log($"小票打印机未连接(打印{lines?.Count ?? 0}行)");
        }

        /// <summary>
        /// Opens the cash drawer on the receipt printer: there is none.
        /// </summary>
        public static void OpenCash()
        {
            Logger.WriteWCT3Log("钱箱未连接");
        }

        /// <summary>
        /// The member number as a receipt shows it. With a hidden-digit count in the bill setting
        /// (<c>DelTelNo</c>, the one the receipt applies to telephone numbers) the digits after the
        /// first three are starred as the telephone is: "13812345678" with 4 gives "138****5678".
        /// </summary>
        public static string GetMemberString(string memberNo, BillSettingModel setting)
        {
            int hidNum;
            if (string.IsNullOrEmpty(memberNo) || setting == null || !int.TryParse(setting.DelTelNo, out hidNum) || hidNum <= 0 || memberNo.Length <= 3)
            {
                return memberNo;
            }
            int starred = System.Math.Min(hidNum, memberNo.Length - 3);
            return memberNo.Substring(0, 3) + new string('*', starred) + memberNo.Substring(3 + starred);
        }

        /// <summary>
        /// The member name as a receipt shows it: the first character, the rest starred ("张三丰"
        /// gives "张**").
        /// </summary>
        public static string GetMemberNameString(string memberName)
        {
            if (string.IsNullOrEmpty(memberName) || memberName.Length < 2)
            {
                return memberName;
            }
            return memberName.Substring(0, 1) + new string('*', memberName.Length - 1);
        }
    }

    /// <summary>
    /// One printed copy of a slip: the bytes sent to the printer, one entry a line; or one element
    /// of a slip that a device lays out itself (text, picture or barcode, where and how to print it).
    /// </summary>
    public class MobilePrintBlock
    {
        public List<byte[]> Strs { get; set; } = new List<byte[]>();

        public string Text { get; set; }
        public int Wait { get; set; }
        public bool IsBelowCut { get; set; }
        public bool IsCut { get; set; }
        public bool IsPrintBarcode { get; set; }
        public bool IsUserBmp { get; set; }
        public int Left { get; set; }
        public int Pos { get; set; }
        public int PourOut { get; set; }
        public int Size { get; set; }
        public int Width { get; set; }
        public int Row { get; set; }
        public int PrintCount { get; set; }
        public bool IsAlwaysPrint { get; set; }
        public byte[] Bmp { get; set; }
        public string BarcodeContent { get; set; }
        public int DeminLine { get; set; }
        public int DeminRight { get; set; }
        public int BarcodeType { get; set; }
        public int BarcodeWidth { get; set; }
        public int BarcodeHeight { get; set; }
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
