using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using EVMETOR.Middleware.Entities.Pos;
using EVMETOR.Middleware.Models.Pos;

namespace EVMETOR.Client.Common.Business.Pos
{
    /// <summary>
    /// The members of 070's IUTogoService that the class holds in another form or not at all:
    /// the dispatches with an error text (the updates above, failing when no bill was changed),
    /// the cancel of the local bills of an online order the platform refused (as CancelOrder does
    /// for each), and the printed flag of a takeaway bill (selrofen_u_togo.is_print).
    /// </summary>
    public partial class UTogoService
    {
        public bool Send(IList<UTogoModel> listModel, string sendId, out string errMsg)
        {
            bool result = Send(listModel, sendId);
            errMsg = result ? string.Empty : "配送单更新失败";
            return result;
        }

        public bool SendWS(UTogoModel togoModel, string emp, out string errMsg)
        {
            bool result = SendWS(togoModel, emp);
            errMsg = result ? string.Empty : "配送单更新失败";
            return result;
        }

        public bool CancelOrderByOnlineOrderNo(string orderno)
        {
            var togos = _uTogoRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<UTogo>(
                "select * from selrofen_u_togo where trim(ch_billnoonline) = @orderno",
                parameterValues: new DbParameter[] { CreateParameter("@orderno", (orderno ?? "").Trim()) }).ToList();
            if (togos.Count == 0)
                return false;
            return togos.All(t => CancelOrder(t.ChBillno));
        }

        public bool UpdateYdWaimaiPrintFlag(string billno, string is_print)
        {
            return _uTogoRepository.DatabaseHelper.ExecuteNonQuery(
                "update selrofen_u_togo set is_print = @is_print where ch_billno = @billno",
                parameterValues: new DbParameter[] { CreateParameter("@is_print", is_print), CreateParameter("@billno", billno) }) > 0;
        }
    }
}
