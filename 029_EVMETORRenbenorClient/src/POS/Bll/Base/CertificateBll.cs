/*
 * Loads and updates gift certificates through GConn.ServerDal. The read maps the first returned
 * row into a t_rm_gift_certificate. The writes either run under a caller's IDbTransaction or take
 * a caller's PosSqlClass list. Each write reports success only when the server call returns a
 * count above zero.
 */
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Util;
using System;
using System.Collections.Generic;
using System.Data;

namespace EVMETOR.Renbenor.Client.POS.Bll.Base
{
    public class CertificateBll
    {
        /// <summary>
        /// Returns null when the lookup yields no rows. If several rows come back, only the first
        /// is read.
        /// </summary>
        public t_rm_gift_certificate GetCertificate(string giftNo)
        {
            t_rm_gift_certificate cert = null;
            DataTable dt = GConn.ServerDal.GetCertificate(giftNo);
            if (dt.Rows.Count > 0)
            {
                DataRow row = dt.Rows[0];
                cert = new t_rm_gift_certificate();
                // Only the certificate number is trimmed, so the other string fields keep any
                // padding the database returns.
                cert.giftcert_no = SIString.TryStr(row["giftcert_no"]).Trim();
                cert.flow_no = SIString.TryStr(row["flow_no"]);
                cert.pay_oper = SIString.TryStr(row["pay_oper"]);
                cert.pay_date = SIString.TryDateTime(row["pay_date"]);
                cert.pay_branch = SIString.TryStr(row["pay_branch"]);
                cert.gift_type = SIString.TryStr(row["gift_type"]);
                cert.gift_money = SIString.TryDec(row["gift_money"]);
                cert.oper_id = SIString.TryStr(row["oper_id"]);
                cert.oper_date = SIString.TryDateTime(row["oper_date"]);
                cert.status = SIString.TryStr(row["status"]);
                cert.begin_date = SIString.TryDateTime(row["begin_date"]);
                cert.end_date = SIString.TryDateTime(row["end_date"]);
                cert.send_branch = SIString.TryStr(row["send_branch"]);
                cert.consume_amt = SIString.TryDec(row["consume_amt"]);
                cert.gift_cls_name = SIString.TryStr(row["gift_cls_name"]);
            }
            return cert;
        }

        public bool UpdateCertificate(string giftNo, string flowNo, string operId, string branchNo, IDbTransaction iTrans)
        {
            // True when the server call reports at least one affected row. A result of zero or
            // less means nothing was updated.
            return GConn.ServerDal.UpdateCertificate(giftNo, flowNo, operId, branchNo, iTrans) > 0;
        }

        /// <summary>
        /// This overload takes a PosSqlClass list instead of an open transaction, and passes it
        /// through to the server call.
        /// </summary>
        public bool UpdateCertificate(string giftNo, string flowNo, string operId, string branchNo, List<PosSqlClass> posSqlList)
        {
            return GConn.ServerDal.UpdateCertificate(giftNo, flowNo,
                operId, branchNo, posSqlList) > 0;
        }

        /// <summary>
        /// Success again depends on the server call returning a positive count for the given
        /// certificate, flow and operator.
        /// </summary>
        public bool InsertCertificateToFlow(string giftNo, string flowNo, string operId, string branchNo,
                                            List<PosSqlClass> posSqlList)
        {
            return GConn.ServerDal.InsertCertificateToFlow(giftNo, flowNo,
                operId, branchNo, posSqlList) > 0;
        }
    }
}
