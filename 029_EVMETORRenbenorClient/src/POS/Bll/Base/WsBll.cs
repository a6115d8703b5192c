/*
 * Business-layer access to customer delivery records. Lookups by phone number, or by branch and
 * flow number, go through GConn.ServerDal and map the first returned row into a t_rm_salecust_send
 * via DataRowToIEntity. The remaining methods pass DataTables and insert or update results
 * straight through. The entity lookups return null when the query yields no rows.
 */
using System;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Model.Pos;
using System.Data;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Util;
namespace EVMETOR.Renbenor.Client.POS.Bll.Base
{
    public class WsBll
    {

        /// <summary>
        /// 通过客户电话查询客户送货信息(微商城)
        /// </summary>
        /// <param name="custTel"></param>
        /// <returns></returns>
        public t_rm_salecust_send GetList(String custTel)
        {
            t_rm_salecust_send wsEntity = null;
            DataTable dt = GConn.ServerDal.WsGetSelect(custTel);
            if (dt.Rows.Count > 0) { wsEntity = DataRowToIEntity(dt.Rows[0]); }
            return wsEntity;
        }

        /// <summary>
        /// real_date is not read from the row but stamped with the local clock at mapping time, so
        /// mapping the same row twice gives different real_date values. Every other listed column
        /// must exist in the row's table.
        /// </summary>
        public t_rm_salecust_send DataRowToIEntity(DataRow row)
        {
            return new t_rm_salecust_send()
            {
                flow_no = SIString.TryStr(row["flow_no"]),
                take_change = SIString.TryDec(row["take_change"]),
                send_oper = SIString.TryStr(row["send_oper"]),
                sale_amt = SIString.TryDec(row["sale_amt"]),
                pay_flag = SIString.TryStr(row["pay_flag"]),
                oper_id = SIString.TryStr(row["oper_id"]),
                oper_date = SIString.TryDateTime(row["oper_date"]),
                real_date = DateTime.Now,
                branch_no = SIString.TryStr(row["branch_no"]),
                cust_name = SIString.TryStr(row["cust_name"]),
                cust_man = SIString.TryStr(row["cust_man"]),
                cust_addr = SIString.TryStr(row["cust_addr"]),
                cust_tel = SIString.TryStr(row["cust_tel"]),
                cust_other1 = SIString.TryStr(row["cust_other1"]),
                cust_other2 = SIString.TryStr(row["cust_other2"]),
                cust_other3 = SIString.TryStr(row["cust_other3"])
            };
        }
        /// <summary>
        ///  送货信息接口
        /// </summary>
        /// <param name="branch_no"></param>
        /// <param name="pay_flag"></param>
        /// <param name="flow_no"></param>
        /// <param name="posId"></param>
        /// <returns></returns>
        public DataTable WsGetSelect(string branch_no, string pay_flag, string flow_no, string posId)
        {
            return GConn.ServerDal.WsGetSelect(branch_no, pay_flag, flow_no, posId);
        }
        /// <summary>
        /// Uses the two-argument WsGetSelect overload, keyed by branch and flow number, and maps
        /// only the first row, returning null when none comes back.
        /// </summary>
        public t_rm_salecust_send GetCusSendEntity(string branch_no, string flow_no)
        {
            t_rm_salecust_send entity = null;
            DataTable dt = GConn.ServerDal.WsGetSelect(branch_no, flow_no);
            if (dt.Rows.Count > 0) { entity = DataRowToIEntity(dt.Rows[0]); }
            return entity;
        }
        /// <summary>
        /// 新增修改送货人信息(微商城)(直接不同过service服务走 直接走业务层)
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public bool CusSend_Insert(t_rm_salecust_send entity)
        {
            // Reports success only when the DAL returns a positive number, so zero or a negative
            // value comes back as false rather than as an exception.
            return GConn.ServerDal.CusSend_Insert(entity) > 0;
        }
        /// <summary>
        /// 修改送货人信息(微商城)
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public bool CusSend_Update(t_rm_salecust_send entity)
        {
            // Same rule as the insert: a positive DAL result means true.
            return GConn.ServerDal.CusSend_Update(entity) > 0;
        }
        public DataTable WsGetSenders(string branchNo, string operId)
        {
            return GConn.ServerDal.WsGetSenders(branchNo, operId);
        }
    }
}
