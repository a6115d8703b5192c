/*
 * Reads allowance sheets from PostgreSQL and counts a member's bills paid with given payment
 * codes. SelectById and Select share GetSQL, which adds the GetFilter conditions and an id sort to
 * the base query. The two methods then convert the result's Row or Table through the
 * m_allowanceMapping column list. BillCount builds its own statement: it joins bill and
 * payment-flow tables for one member and time range, and the payment codes it checks depend on a
 * flag. Every method opens a connection, disposes it in finally, and returns exception text in
 * ErrMessage.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.Common;

using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;

using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Allowance;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Allowance
{
    /// <summary>
    /// Each public method opens and disposes its own connection, so no state is kept between calls.
    /// </summary>
    public class AllowanceDao
    {
        /// <summary>
        /// Column names on the left must exist in the AllowanceSheets result, and the names on the
        /// right are the AllowanceData properties filled from them.
        /// </summary>
        private string m_allowanceMapping = @"TenantId as TenantId,
        Id as Id,
        SheetId as SheetId,
        Code as Code,
        Name as Name,
        AgreementUnitId as AgreementUnitId,
        MemberCategoryId as MemberCategoryId,
        UseType as UseType,
        UseValue as UseValue,
        IsSavingLimit as IsSavingLimit,
        IsMarketLimit as IsMarketLimit,
        MarketLimitCount as MarketLimitCount,
        IsOverdraw as IsOverdraw,
        CreditLine as CreditLine";

        /// <summary>
        /// GetSQL adds the WHERE and ORDER BY clauses, so neither belongs here.
        /// </summary>
        private string m_allowanceSQL = @"select a.*
        from AllowanceSheets a";

        public AllowanceDao()
        {
        }

        /// <summary>
        /// 根据AllowanceId查询
        /// </summary>
        /// <param name="_allowanceQuery"></param>
        /// <returns></returns>
        public SQLResult<AllowanceData> SelectById(AllowanceQuery _allowanceQuery)
        {
            // Callers get either Data filled or ErrMessage set, depending on whether the try block
            // finished.
            SQLResult<AllowanceData> extMan = new SQLResult<AllowanceData>();

            // The connection is created before the try, so a failure to open it is thrown to the
            // caller and never appears in ErrMessage.
            Npgsql.NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                SQLStatementData sqlStat = GetSQL(_allowanceQuery, conn);
                DataRow dr = ComEntitySQL.Select(sqlStat.SQL, sqlStat.Parameters, conn).Row;
                extMan.Data = Table.ConvertRowToData<AllowanceData>(dr, m_allowanceMapping);
            }
            catch (Exception e)
            {
                extMan.ErrMessage = "error from AllowanceDao.SelectById():" + e.Message;
            }
            finally
            {
                conn.Dispose();
            }
            return extMan;
        }

        /// <summary>
        /// 读取会员余额商品分类
        /// </summary>
        /// <param name="_allowanceQuery"></param>
        /// <returns></returns>
        public SQLResult<List<AllowanceData>> Select(AllowanceQuery _allowanceQuery)
        {
            SQLResult<List<AllowanceData>> extMan = new SQLResult<List<AllowanceData>>();

            Npgsql.NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                SQLStatementData sqlStat = GetSQL(_allowanceQuery, conn);
                DataTable dt = ComEntitySQL.Select(sqlStat.SQL, sqlStat.Parameters, conn).Table;
                // Every row of the returned table becomes one AllowanceData, following
                // m_allowanceMapping.
                extMan.Data = Table.ConvertTableToList<AllowanceData>(dt, m_allowanceMapping);
            }
            catch (Exception e)
            {
                extMan.ErrMessage = "error from AllowanceDao.Select():" + e.Message;
            }
            finally
            {
                conn.Dispose();
            }
            return extMan;
        }

        /// <summary>
        /// Counts the distinct bills a member paid with the matching payment codes in the period
        /// from _begin up to but not including _end.
        /// </summary>
        public SQLResult<int> BillCount(long _tenantId, long _memberId, bool _isSavingLimit, DateTime _begin, DateTime _end)
        {
            SQLResult<int> result = new SQLResult<int>();

            Npgsql.NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                // Joins bills to their payment flows by billno, keeps only rows with saletype 0,
                // and counts each bill once even if it has several matching payment rows. The >=
                // and < bounds mean a flow at exactly _end is left out.
                string sql = @"select count(distinct b.billno)     
                                from offbillinfo a
                                join offpayflows b on a.billno = b.billno
                                where b.tenantid=@tenantId and b.memberid=@memberId and a.saletype=0 and b.createtime >=@begin and b.createtime<@end";
                // When _isSavingLimit is true, payments coded SAV or BT are counted. Otherwise
                // only BT payments are counted.
                if (_isSavingLimit)
                {
                    sql += " and b.paymentcode in ('SAV','BT')";
                }
                else
                {
                    sql += " and b.paymentcode = 'BT'";
                }

                // All values except the two fixed payment-code lists are passed as parameters.
                List<DbParameter> sqlParas = new List<DbParameter>();
                sqlParas.Add(new Npgsql.NpgsqlParameter("@tenantId", _tenantId));
                sqlParas.Add(new Npgsql.NpgsqlParameter("@memberId", _memberId));
                sqlParas.Add(new Npgsql.NpgsqlParameter("@begin", _begin));
                sqlParas.Add(new Npgsql.NpgsqlParameter("@end", _end));
                object value = ComEntityBase.Select(sql, sqlParas, conn, false).Value;

                // A null or empty scalar gives 0. Any other value is parsed as Int32, and a value
                // that cannot be parsed throws, which the catch turns into ErrMessage.
                result.Data = string.IsNullOrEmpty(value == null ? "" : value.ToString()) ? 0 : Int32.Parse(value.ToString());
            }
            catch (Exception e)
            {
                result.ErrMessage = "error from AllowanceDao.BillCount():" + e.Message;
            }
            finally
            {
                conn.Dispose();
            }

            return result;
        }

        /// <summary>
        /// 根据参数获得查询和参数
        /// </summary>
        /// <param name="_allowanceQuery"></param>
        /// <param name="_conn"></param>
        /// <returns></returns>
        private SQLStatementData GetSQL(AllowanceQuery _allowanceQuery, DbConnection _conn)
        {
            // Runs the base template through string.Format with the tenant id, so any brace added
            // to m_allowanceSQL would be read as a format item.
            string sql = string.Format(m_allowanceSQL, (_allowanceQuery).TenantId);
            SQLFilterData filter = GetFilter(_allowanceQuery, _conn);
            // A WHERE clause is written only when the filter text is non-empty.
            if ((filter != null) && (!string.IsNullOrEmpty(filter.Where)))
            {
                sql += " WHERE " + filter.Where;
            }
            // A fixed sort by id keeps the row order stable between calls.
            sql += " Order By a.Id";

            SQLStatementData data = new SQLStatementData();
            data.SQL = sql;
            if (filter != null)
            {
                data.Parameters = filter.Parameters;
            }
            return data;
        }

        /// <summary>
        /// 根据参数获得查询和参数
        /// </summary>
        /// <param name="_allowanceQuery"></param>
        /// <param name="_conn"></param>
        /// <returns></returns>
        private SQLFilterData GetFilter(AllowanceQuery _allowanceQuery, DbConnection _conn)
        {
            if (_allowanceQuery == null)
            {
                return null;
            }

            SQLFilterData filter = new SQLFilterData();
            StringBuilder strWhere = new StringBuilder();
            // Raw condition text supplied on the query comes first, unchanged.
            if (!string.IsNullOrEmpty(_allowanceQuery.Where))
            {
                strWhere.Append(" and " + _allowanceQuery.Where);
            }
            // A tenant condition is added only for positive ids, so a TenantId of 0 matches every
            // tenant.
            if ((_allowanceQuery).TenantId > 0)
            {
                filter.Parameters.Add(new Npgsql.NpgsqlParameter("@tenantId", (_allowanceQuery).TenantId));
                strWhere.Append(" and (a.tenantId = @tenantId)");
            }
            // The member category condition is optional in the same way, and 0 or below means any
            // category.
            if (_allowanceQuery.MemberCategoryId > 0)
            {
                filter.Parameters.Add(new Npgsql.NpgsqlParameter("@MemberCategoryId", _allowanceQuery.MemberCategoryId));
                strWhere.Append(" and (a.MemberCategoryId = @MemberCategoryId)");
            }

            // Each clause starts with " and". Substring(4) strips the first connector, turning "
            // and (a.tenantId = @tenantId)" into " (a.tenantId = @tenantId)".
            string strWhere2 = strWhere.ToString();
            if (strWhere2 != "")
                strWhere2 = strWhere2.Substring(4);
            filter.Where = strWhere2;

            return filter;
        }
    }
}
