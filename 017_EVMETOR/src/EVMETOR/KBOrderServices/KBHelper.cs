using System.Collections.Generic;
using JalviNo.Dinner.SocketMiddleware.Model;
using JalviNo.Dinner.KB.Client;

namespace EVMETOR.KBOrderServices
{
    /// <summary>
    /// One parameter of a statement handed to the head office through the Koubei cloud.
    /// </summary>
    public class KbSqlParameter
    {
        public string ParaName { get; set; }

        public object ParaValue { get; set; }
    }

    /// <summary>
    /// Calls of the Koubei cloud made for the till's bills.
    /// </summary>
    public static class KBHelper
    {
        /// <summary>
        /// Returns the local bill of a refunded Koubei order.
        /// </summary>
        public static APIResult RetrunKbOrder(string billno)
        {
            return KBOrderOper.Post("RetrunKbOrder", new { BillNo = billno, ShopId = KBOrderConfig.Current.ShopId });
        }

        /// <summary>
        /// Hands the settlement rows (each the statement in @MDDD and its parameters) to the
        /// head office.
        /// </summary>
        public static APIResult CallWriteHqData(List<KbSqlParameter[]> sqlList)
        {
            return KBOrderOper.Post("WriteHqData", new { BranchNo = KBOrderConfig.Current.BranchNo, Data = sqlList });
        }
    }
}
