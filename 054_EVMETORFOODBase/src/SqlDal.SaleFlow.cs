using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using DBHelper = EVMETOR.Renbenor.DAL.DBHelper;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Base
{
    /// <summary>
    /// Sale and payment flows on the server (SaleBillBll while connected): the local insert
    /// statements and values of SqliteDal.SaleFlow, the look-ups of SqliteDal.Lookups in T-SQL.
    /// </summary>
    public partial class SqlDal
    {
        private static List<SqlParameter> ToSqlParameters(IEnumerable<System.Data.SQLite.SQLiteParameter> local)
        {
            var parms = new List<SqlParameter>();
            foreach (var p in local)
            {
                parms.Add(new SqlParameter(p.ParameterName, p.Value ?? DBNull.Value));
            }
            return parms;
        }

        public int SaveSaleFlow(List<t_rm_saleflow> listSaleflow, IDbTransaction iTrans)
        {
            var local = new SqliteDal(null, null);
            string sql = local.GetSaleInsertSql();
            int rows = 0;
            foreach (var item in listSaleflow)
            {
                rows += DBHelper.ExecuteSql(sql, ToSqlParameters(local.GetSaleInsertParamete(item)).ToArray(), iTrans);
            }
            return rows;
        }

        /// <summary>
        /// Queues the sale rows' inserts in posSqlList; SaveData runs them.
        /// </summary>
        public int SaveSaleFlow(List<t_rm_saleflow> listSaleflow, List<PosSqlClass> posSqlList)
        {
            var local = new SqliteDal(null, null);
            string sql = local.GetSaleInsertSql();
            foreach (var item in listSaleflow)
            {
                posSqlList.Add(new PosSqlClass { Sql = sql, paramDetail = ToSqlParameters(local.GetSaleInsertParamete(item)) });
            }
            return listSaleflow.Count;
        }

        /// <summary>
        /// Inserts the payment rows on the caller's transaction, with the local insert statement and
        /// values (SqliteDal.GetPayInsertSql/GetPayInsertParamete); returns the rows added.
        /// </summary>
        public int SavePayFlow(List<t_rm_payflow> listPayflow, IDbTransaction iTrans)
        {
            var local = new SqliteDal(null, null);
            string sql = local.GetPayInsertSql();
            int rows = 0;
            foreach (var item in listPayflow)
            {
                rows += DBHelper.ExecuteSql(sql, ToSqlParameters(local.GetPayInsertParamete(item)).ToArray(), iTrans);
            }
            return rows;
        }

        /// <summary>
        /// Queues the payment rows' inserts in posSqlList; SaveData runs them.
        /// </summary>
        public int SavePayFlow(List<t_rm_payflow> listPayflow, List<PosSqlClass> posSqlList)
        {
            var local = new SqliteDal(null, null);
            string sql = local.GetPayInsertSql();
            foreach (var item in listPayflow)
            {
                posSqlList.Add(new PosSqlClass { Sql = sql, paramDetail = ToSqlParameters(local.GetPayInsertParamete(item)) });
            }
            return listPayflow.Count;
        }

        /// <summary>
        /// Runs the queued statements (stored procedures where IsStore) on the caller's transaction.
        /// </summary>
        public int SaveData(List<PosSqlClass> posSqlList, IDbTransaction objTrans)
        {
            int rows = 0;
            foreach (var item in posSqlList)
            {
                rows += DBHelper.ExecuteSqlEx(item.Sql, item.paramDetail ?? new List<SqlParameter>(), objTrans, item.IsStore);
            }
            return rows;
        }

        public bool IsExistSaleBill(string flowNo)
        {
            string sql = "select SUM(isnull(SaleCOunt,0)) from (select COUNT(1) as SaleCOunt from t_rm_saleflow where rtrim(ltrim(flow_no))=@flowNo union all select COUNT(1) as SaleCOunt from t_rm_payflow where rtrim(ltrim(flow_no))=@flowNo) B";
            return SIString.TryInt(DBHelper.GetSingle(sql, new SqlParameter("@flowNo", flowNo ?? string.Empty))) > 0;
        }

        public bool SaleFlowExists(string branchNo, string FlowNo)
        {
            const string sql = "select count(1) from t_rm_saleflow where flow_no like upper(@FlowNo)";
            return SIString.TryInt(DBHelper.GetSingle(sql, new SqlParameter("@FlowNo", FlowNo.Trim()))) > 0;
        }

        public string GetDownFlowNo(string branchNo, string FlowNo, string posID)
        {
            const string sql = @"select top 1 flow_no from t_rm_payflow where branch_no = @branchNo and REPLACE(flow_no,'T','') > REPLACE(@FlowNo,'T','')
                              and flow_no like @posID order by replace(flow_no,'T','') ASC";
            return SIString.TryStr(DBHelper.GetSingle(sql, new SqlParameter("@branchNo", branchNo), new SqlParameter("@FlowNo", FlowNo), new SqlParameter("@posID", "%" + posID + "%")));
        }

        public string GetUpFlowNo(string branchNo, string FlowNo, string posID)
        {
            const string sql = @"select top 1 flow_no from t_rm_payflow where branch_no = @branchNo and REPLACE(flow_no,'T','') < REPLACE(@FlowNo,'T','')
                              and flow_no like @posID order by replace(flow_no,'T','') desc";
            return SIString.TryStr(DBHelper.GetSingle(sql, new SqlParameter("@branchNo", branchNo), new SqlParameter("@FlowNo", FlowNo), new SqlParameter("@posID", "%" + posID + "%")));
        }

        /// <summary>
        /// The till's last receipt number in the branch (receipt numbers hold the till id).
        /// </summary>
        public string SaleFlowMax(string branchNo, string posID)
        {
            const string sql = "select top 1 flow_no from t_rm_saleflow where branch_no = @branchNo and flow_no like @posID order by replace(flow_no,'T','') desc";
            return SIString.TryStr(DBHelper.GetSingle(sql, new SqlParameter("@branchNo", branchNo), new SqlParameter("@posID", "%" + posID + "%")));
        }

        /// <summary>
        /// The sale lines of one receipt with the item's name, unit and size (SqliteDal.Lookups's columns).
        /// </summary>
        public DataTable GetSaleFlowData(string branchNo, string FlowNo)
        {
            const string sql = @"select flow_id,flow_no,s.branch_no,rtrim(s.item_no) as item_no,s.source_price,s.sale_price,s.cost_price,
                                 sale_qnty,sale_money,(case when sell_way ='C' then '赠送' when sell_way ='B' then '退货' when sell_way ='A' then '销售' else '其他' end) as sell_way,s.oper_id,
                                 sale_man, s.oper_date,shift_no,spec_flag,pref_amt,s.in_price,
                                 ralvibex_num,dec_rate,card_id,card_no,pro_id,clss_rate,Brand_rate,sale_rate,sale_duty_rate,plan_no,s.item_unitcode,s.unit_no2,unit_qty,
                                 i.unit_no,i.item_name,i.item_subname,i.item_size,u.unit_spec
                                from t_rm_saleflow s
                                left join t_bd_item_info i on i.item_no = s.item_no
                                left join t_bd_item_much_unit u on u.item_no = s.item_no and u.unit_no = s.unit_no2
                                where flow_no = upper(@FlowNo)
                                order by flow_no,flow_id";
            return DBHelper.GetData(sql, new SqlParameter("@FlowNo", FlowNo.Trim()));
        }
    }
}
