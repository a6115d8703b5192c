/*
 * Reads discount scheme detail rows from a PostgreSQL database through Npgsql and returns them as
 * DiscountSchemeData objects. SelectById and Select open their own connection, build one shared
 * statement through GetSQL and run it with ComEntitySQL. SelectById converts the result's Row and
 * Select converts its whole Table, both using the m_regularMapping column list. GetSQL takes its
 * WHERE text and parameters from GetFilter and always sorts by a.Id. Once the connection exists, a
 * failure is returned in ErrMessage instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.Common;

using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.AOP.Promotion;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.AOP.Promotion
{
    /// <summary>
    /// 商品折扣折扣方案品类
    /// </summary>
    public class DiscountSchemeDao
    {
        /// <summary>
        /// Pairs in "column as Property" form that the Table conversion helpers use to copy result
        /// columns onto DiscountSchemeData properties, so each column named here must appear in the
        /// a.* result.
        /// </summary>
        private string m_regularMapping = @"tenantId as TenantId,
        branchId as BranchId,
        id as DiscountSchemeCategoryId,
        categoryId as CategoryId,
        discount as Discount,
        applytype as ApplyType";

        /// <summary>
        /// Base query with no WHERE or ORDER BY, because GetSQL appends both and a second clause of
        /// either kind would break the statement.
        /// </summary>
        private string m_regularSQL = @"select a.*
        from discountschemedetails a";

        public DiscountSchemeDao()
        {
        }

        /// <summary>
        /// 查询单条折扣方案品类
        /// </summary>
        /// <param name="_regularQuery"></param>
        /// <returns></returns>
        public SQLResult<DiscountSchemeData> SelectById(RegularQuery _regularQuery)
        {
            // If any step in the try throws, Data keeps its default value, so callers should look
            // at ErrMessage before using Data.
            SQLResult<DiscountSchemeData> extMan = new SQLResult<DiscountSchemeData>();

            // The connection is opened outside the try, so a failure here reaches the caller as an
            // exception and not as ErrMessage.
            Npgsql.NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                SQLStatementData sqlStat = GetSQL(_regularQuery, conn);
                DataRow dr = ComEntitySQL.Select(sqlStat.SQL, sqlStat.Parameters, conn).Row;
                extMan.Data = Table.ConvertRowToData<DiscountSchemeData>(dr, m_regularMapping);
            }
            catch (Exception e)
            {
                extMan.ErrMessage = "error from RegularDao.SelectById():" + e.Message;
            }
            finally
            {
                // Disposing in finally releases the connection whether the query succeeded or
                // failed.
                conn.Dispose();
            }
            return extMan;
        }

        /// <summary>
        /// 读取商品折扣方案品类
        /// </summary>
        /// <param name="_regularQuery"></param>
        /// <returns></returns>
        public SQLResult<List<DiscountSchemeData>> Select(RegularQuery _regularQuery)
        {
            SQLResult<List<DiscountSchemeData>> extMan = new SQLResult<List<DiscountSchemeData>>();

            Npgsql.NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                SQLStatementData sqlStat = GetSQL(_regularQuery, conn);
                // Same statement as SelectById, but every returned row is turned into a list
                // entry.
                DataTable dt = ComEntitySQL.Select(sqlStat.SQL, sqlStat.Parameters, conn).Table;
                extMan.Data = Table.ConvertTableToList<DiscountSchemeData>(dt, m_regularMapping);
            }
            catch (Exception e)
            {
                extMan.ErrMessage = "error from RegularDao.Select():" + e.Message;
            }
            finally
            {
                conn.Dispose();
            }
            return extMan;
        }

        /// <summary>
        /// 读取商品折扣方案品类（GetSQL）
        /// </summary>
        /// <returns></returns>
        private SQLStatementData GetSQL(RegularQuery _regularQuery, DbConnection _conn)
        {
            string sql = string.Format(m_regularSQL, _regularQuery.TenantId);
            SQLFilterData filter = GetFilter(_regularQuery, _conn);
            // WHERE is added only when the filter produced text, so a query with no conditions
            // gives the plain, sorted select.
            if ((filter != null) && (!string.IsNullOrEmpty(filter.Where)))
            {
                sql += " WHERE " + filter.Where;
            }
            // A fixed sort by id keeps repeated reads in the same row order.
            sql += " Order By a.Id";

            SQLStatementData data = new SQLStatementData();
            data.SQL = sql;
            // With no filter, Parameters keeps whatever default SQLStatementData gives it.
            if (filter != null)
            {
                data.Parameters = filter.Parameters;
            }
            return data;
        }

        /// <summary>
        /// 根据参数获得查询和参数
        /// </summary>
        /// <param name="_regularQuery"></param>
        /// <param name="_conn"></param>
        /// <returns></returns>
        private SQLFilterData GetFilter(RegularQuery _regularQuery, System.Data.Common.DbConnection _conn)
        {
            if (_regularQuery == null)
            {
                return null;
            }

            SQLFilterData filter = new SQLFilterData();
            StringBuilder strWhere = new StringBuilder();
            // The query's own raw condition text is placed first, exactly as given.
            if (!string.IsNullOrEmpty(_regularQuery.Where))
            {
                strWhere.Append(" and " + _regularQuery.Where);
            }
            // A TenantId of 0 or below adds no tenant condition, so rows of every tenant match.
            if (_regularQuery.TenantId > 0)
            {
                filter.Parameters.Add(new Npgsql.NpgsqlParameter("@tenantId", _regularQuery.TenantId));
                strWhere.Append(" and  (a.tenantId = @tenantId)");
            }
            if (_regularQuery.ItemId > 0)
            {
                filter.Parameters.Add(new Npgsql.NpgsqlParameter("@itemId", _regularQuery.ItemId));
                // Rows with modetype 29 match for any item, and other rows match when itemid is 0
                // or the requested id. With ItemId 5, rows (itemid 0, modetype 3), (5, 3) and (8,
                // 29) match, and (8, 3) does not.
                strWhere.Append(" and ( (( a.itemid = 0  or a.itemid = @itemId) and a.modetype <> 29 ) or ( a.modetype = 29)) ");
            }

            string strWhere2 = strWhere.ToString();
            // Every clause begins with " and", so cutting four characters removes only the first
            // connector. For example, " and  (a.tenantId = @tenantId)" becomes "  (a.tenantId =
            // @tenantId)". Any new clause must start the same way.
            if (strWhere2 != "")
                strWhere2 = strWhere2.Substring(4);
            filter.Where = strWhere2;

            return filter;
        }
    }
}
