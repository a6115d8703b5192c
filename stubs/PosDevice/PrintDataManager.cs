// Stand-in for the till's custom receipt print engine (PrintDataManager and its receipt
// templates such as XY0010, the ticket printed after a table move), not in the source. The
// ticket goes to the receipt printer, and with no printer attached (see GPosDevice) nothing is
// printed.
using System.Data.Common;
using EVMETOR.Middleware;

namespace EVMETOR.Client.Common
{
    public class PrintDataManager
    {
        public PrintDataManager(bool isPrint, bool isPreview)
        {
        }

        public void XY0010ReceiptPrint(XY0010.XY0010Param param)
        {
            if (!GPosDevice.InitPrinter(false, true, false, param.TableNo, "转台单"))
                Logger.WriteWCT3Log($"转台单未打印(单号[{param.BillNo}] 台位[{param.TableNo}])");
        }
    }

    public class XY0010
    {
        /// <summary>
        /// What the table-move ticket reads: the bill's database, the operator, the bill and the
        /// table it moved to.
        /// </summary>
        public class XY0010Param
        {
            public DbConnection Con { get; set; }
            public string Employee { get; set; }
            public string BillNo { get; set; }
            public string TableNo { get; set; }
        }
    }
}
