using System;
using System.Data;
using System.Data.SqlClient;
using DBHelper = EVMETOR.Renbenor.DAL.DBHelper;

namespace EVMETOR.FOOD.Base
{
    /// <summary>
    /// The cashier's reconciliation (AccountBll) on head office: the money a cashier took that the
    /// till's own payment records do not hold, stored-value recharges (t_rm_vip_savelist, oper_type
    /// 4, paid amount real_amt; the recharge screen records the till number as flow_no) and credit
    /// repayments (t_rm_payflow rows with memo 挂账回款). Periods as the local queries: after the
    /// start, up to and with the end.
    /// </summary>
    public partial class SqlDal
    {
        public DataTable GetValueCardRechargeAccount(string branchNo, string posId, string cashierId, DateTime dtFrom, DateTime dtTo)
        {
            string strSql = @"select payway as pay_way, sum(real_amt) as payAmount from t_rm_vip_savelist
                where oper_type = '4' and branch_no = @branchNo and flow_no = @posId and oper_id = @cashierId
                  and ope_date > @begintime and ope_date <= @endtime
                group by payway";
            return DBHelper.GetData(strSql, new SqlParameter[] {
                new SqlParameter("@branchNo", branchNo ?? string.Empty),
                new SqlParameter("@posId", posId ?? string.Empty),
                new SqlParameter("@cashierId", cashierId ?? string.Empty),
                new SqlParameter("@begintime", dtFrom),
                new SqlParameter("@endtime", dtTo) });
        }

        public DataTable GetGzhkAccount(string branchNo, string cashierId, DateTime dtFrom, DateTime dtTo)
        {
            string strSql = @"select pay_way, sum(pay_amount) as payAmount from t_rm_payflow
                where memo = '挂账回款' and branch_no = @branchNo and oper_id = @cashierId
                  and oper_date > @begintime and oper_date <= @endtime
                group by pay_way";
            return DBHelper.GetData(strSql, new SqlParameter[] {
                new SqlParameter("@branchNo", branchNo ?? string.Empty),
                new SqlParameter("@cashierId", cashierId ?? string.Empty),
                new SqlParameter("@begintime", dtFrom),
                new SqlParameter("@endtime", dtTo) });
        }
    }
}
