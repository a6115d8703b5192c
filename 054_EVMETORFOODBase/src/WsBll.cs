/*
 * Reads and writes takeaway delivery records through the server data layer, mapping result rows to
 * t_rm_salecust_send entities. Both single-record lookups, one by customer phone and one by branch
 * and flow number, keep only the first returned row and return null when there is none. The
 * three-argument query hands back the whole table. Insert and update report success as a count
 * above zero from the server layer.
 */
using System.Data;
using EVMETOR.Renbenor.Util;


namespace EVMETOR.FOOD.Base
{
    public class WsBll
    {
        /// <summary>
        /// 根据外卖商品与配送信息实体
        /// </summary>
        /// <param name="custTel"></param>
        /// <returns></returns>
        public t_rm_salecust_send GetList(string custTel)
        {
            t_rm_salecust_send entity = null;
            // Uses the one-argument WsGetSelect overload with the phone value, and if several
            // deliveries match, the rest are ignored.
            DataTable dt = GConn.ServerDal.WsGetSelect(custTel);
            if (dt.Rows.Count > 0)
            {
                entity = DataRowToIEntity(dt.Rows[0]);
            }
            return entity;
        }

        /// <summary>
        /// datarow转为实体
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public t_rm_salecust_send DataRowToIEntity(DataRow row)
        {
            // Each property is read by column name, so a table missing any of these columns makes
            // the DataRow indexer throw ArgumentException.
            return new t_rm_salecust_send()
            {
                flow_no = SIString.TryStr(row["flow_no"]),
                take_change = SIString.TryDec(row["take_change"]),
                send_oper = SIString.TryStr(row["send_oper"]),
                sale_amt = SIString.TryDec(row["sale_amt"]),
                pay_flag = SIString.TryStr(row["pay_flag"]),

                oper_id = SIString.TryStr(row["oper_id"]),
                oper_date = SIString.TryDateTime(row["oper_date"]),
                real_date = SIString.TryDateTime(row["real_date"]),
                branch_no = SIString.TryStr(row["branch_no"]),
                cust_name = SIString.TryStr(row["cust_name"]),
                cust_man = SIString.TryStr(row["cust_man"]),
                cust_addr = SIString.TryStr(row["cust_addr"]),
                cust_tel = SIString.TryStr(row["cust_tel"]),
                cust_other1 = SIString.TryStr(row["cust_other1"]),
                cust_other2 = SIString.TryStr(row["cust_other2"]),
                cust_other3 = SIString.TryStr(row["cust_other3"]),
            };
        }

        /// <summary>
        /// 查询外卖信息
        /// </summary>
        /// <param name="branch_no"></param>
        /// <param name="pay_flag"></param>
        /// <param name="flow_no"></param>
        /// <returns></returns>
        public DataTable WsGetSelect(string branch_no, string pay_flag, string flow_no)
        {
            return GConn.ServerDal.WsGetSelect(branch_no, pay_flag, flow_no);
        }


        public t_rm_salecust_send GetCusSendEntity(string branch_no, string flow_no)
        {
            t_rm_salecust_send entity = null;
            // This two-argument overload filters by branch and flow number, and like GetList it
            // maps only the first row.
            DataTable dt = GConn.ServerDal.WsGetSelect(branch_no, flow_no);
            if (dt.Rows.Count > 0)
            {
                entity = DataRowToIEntity(dt.Rows[0]);
            }
            return entity;
        }

        public bool CusSend_Insert(t_rm_salecust_send entity)
        {
            // True means the server layer returned a count above zero, while zero or a negative
            // count gives false.
            return GConn.ServerDal.CusSend_Insert(entity) > 0;
        }

        public bool CusSend_Update(t_rm_salecust_send entity)
        {
            return GConn.ServerDal.CusSend_Update(entity) > 0;
        }

        public DataTable WsGetSenders(string branchNo, string operId)
        {
            return GConn.ServerDal.WsGetSenders(branchNo, operId);
        }
    }
}
