using System;
using System.Data;
using System.Data.SqlClient;
using DBHelper = EVMETOR.Renbenor.DAL.DBHelper;

namespace EVMETOR.FOOD.Base
{
    /// <summary>
    /// Home deliveries (WsBll): the delivery records of t_rm_salecust_send (one per receipt and
    /// branch) and the branch operators who deliver.
    /// </summary>
    public partial class SqlDal
    {
        private const string SendColumns = "flow_no,branch_no,cust_name,cust_man,cust_addr,cust_tel,cust_other1,cust_other2,cust_other3,take_change,send_oper,sale_amt,pay_flag,oper_id,oper_date,real_date";

        /// <summary>
        /// The customer's last delivery (its name and address fill the next one).
        /// </summary>
        public DataTable WsGetSelect(string custTel)
        {
            return DBHelper.GetData("select top 1 " + SendColumns + " from t_rm_salecust_send where cust_tel = @cust_tel order by oper_date desc",
                new SqlParameter("@cust_tel", custTel ?? string.Empty));
        }

        /// <summary>
        /// The branch's deliveries in the pay state, whose receipt, phone, customer, contact or
        /// address holds the key (all of them for an empty key).
        /// </summary>
        public DataTable WsGetSelect(string branch_no, string pay_flag, string flow_no)
        {
            return DBHelper.GetData("select " + SendColumns + @" from t_rm_salecust_send where branch_no = @branch_no and pay_flag = @pay_flag
                and (flow_no like @key or cust_tel like @key or cust_name like @key or cust_man like @key or cust_addr like @key) order by oper_date desc",
                new SqlParameter("@branch_no", branch_no ?? string.Empty), new SqlParameter("@pay_flag", pay_flag ?? string.Empty),
                new SqlParameter("@key", "%" + flow_no + "%"));
        }

        public DataTable WsGetSelect(string branch_no, string flow_no)
        {
            return DBHelper.GetData("select " + SendColumns + " from t_rm_salecust_send where branch_no = @branch_no and flow_no = @flow_no",
                new SqlParameter("@branch_no", branch_no ?? string.Empty), new SqlParameter("@flow_no", flow_no ?? string.Empty));
        }

        private static SqlParameter[] SendParameters(t_rm_salecust_send entity)
        {
            return new[]
            {
                new SqlParameter("@flow_no", (object)entity.flow_no ?? DBNull.Value), new SqlParameter("@branch_no", (object)entity.branch_no ?? DBNull.Value),
                new SqlParameter("@cust_name", (object)entity.cust_name ?? DBNull.Value), new SqlParameter("@cust_man", (object)entity.cust_man ?? DBNull.Value),
                new SqlParameter("@cust_addr", (object)entity.cust_addr ?? DBNull.Value), new SqlParameter("@cust_tel", (object)entity.cust_tel ?? DBNull.Value),
                new SqlParameter("@cust_other1", (object)entity.cust_other1 ?? DBNull.Value), new SqlParameter("@cust_other2", (object)entity.cust_other2 ?? DBNull.Value),
                new SqlParameter("@cust_other3", (object)entity.cust_other3 ?? DBNull.Value), new SqlParameter("@take_change", (object)entity.take_change ?? DBNull.Value),
                new SqlParameter("@send_oper", (object)entity.send_oper ?? DBNull.Value), new SqlParameter("@sale_amt", (object)entity.sale_amt ?? DBNull.Value),
                new SqlParameter("@pay_flag", (object)entity.pay_flag ?? DBNull.Value), new SqlParameter("@oper_id", (object)entity.oper_id ?? DBNull.Value),
                new SqlParameter("@oper_date", (object)entity.oper_date ?? DBNull.Value), new SqlParameter("@real_date", (object)entity.real_date ?? DBNull.Value),
            };
        }

        public int CusSend_Insert(t_rm_salecust_send entity)
        {
            return DBHelper.ExecuteSql("insert into t_rm_salecust_send (" + SendColumns + ") values (@" + SendColumns.Replace(",", ",@") + ")", SendParameters(entity));
        }

        /// <summary>
        /// Rewrites the delivery of the receipt (pay state, sender, change, customer).
        /// </summary>
        public int CusSend_Update(t_rm_salecust_send entity)
        {
            return DBHelper.ExecuteSql(@"update t_rm_salecust_send set cust_name = @cust_name, cust_man = @cust_man, cust_addr = @cust_addr, cust_tel = @cust_tel,
                cust_other1 = @cust_other1, cust_other2 = @cust_other2, cust_other3 = @cust_other3, take_change = @take_change, send_oper = @send_oper,
                sale_amt = @sale_amt, pay_flag = @pay_flag, oper_id = @oper_id, oper_date = @oper_date, real_date = @real_date
                where flow_no = @flow_no and branch_no = @branch_no", SendParameters(entity));
        }

        /// <summary>
        /// The branch's operators whose code or name matches the pattern.
        /// </summary>
        public DataTable WsGetSenders(string branchNo, string operId)
        {
            return DBHelper.GetData("select oper_id, oper_name from t_sys_operator where branch_no = @branch_no and (oper_id like @key or oper_name like @key) order by oper_id",
                new SqlParameter("@branch_no", branchNo ?? string.Empty), new SqlParameter("@key", operId ?? "%"));
        }
    }
}
