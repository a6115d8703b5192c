/*
 * Reads market settings rows from the MarketSettings table through Npgsql and returns them as one
 * MarketData, a list, or a page. Each public method opens its own connection and builds the
 * statement with GetSQL. GetSQL takes the WHERE text and parameters from GetFilter, then appends
 * ordering. The method then runs the statement, converts the result with an empty collapse
 * configuration, and disposes the connection in finally. Exceptions are caught and returned
 * through ErrMessage rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;

using Npgsql;

using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Market;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.Market
{
    public class MarketDao
    {
        private string m_marketMapping;
        /// <summary>
        /// Base query selecting every MarketSettings column under alias a; GetSQL appends WHERE and
        /// ORDER BY, so filter columns carry the a. prefix to match.
        /// </summary>
        private string m_marketSQL =
            @"select a.*        
        from MarketSettings a";

        public MarketDao()
        {
        }

        /// <summary>
        /// Uses the same filter and ordering as Select but converts only the Row of the select
        /// result; on failure Data stays unset and ErrMessage holds the prefixed message.
        /// </summary>
        public SQLResult<MarketData> SelectById(MarketQuery _marketQuery)
        {
            SQLResult<MarketData> result = new SQLResult<MarketData>();
            System.Data.Common.DbConnection conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                // 获取折叠列配置
                List<CollapseData> listCollapseConfig = GetCollapseConfig();

                // 获取查询语句
                SQLStatementData sqlData = GetSQL(_marketQuery, conn);

                DataRow row = ComEntityNpgsql.Select(sqlData.SQL, sqlData.Parameters, conn).Row;
                result.Data = Table.ConvertRowToData<MarketData>(row, m_marketMapping, null, listCollapseConfig);
            }
            catch (System.Exception ex)
            {
                result.ErrMessage = "error from marketDao.SelectById():" + ex.Message;
            }
            finally
            {
                conn.Dispose();
            }

            return result;
        }

        public SQLResult<List<MarketData>> Select(MarketQuery _marketQuery)
        {
            SQLResult<List<MarketData>> result = new SQLResult<List<MarketData>>();
            System.Data.Common.DbConnection conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                // 获取折叠列配置
                List<CollapseData> listCollapseConfig = GetCollapseConfig();

                // 获取查询语句
                SQLStatementData sqlData = GetSQL(_marketQuery, conn);

                DataTable dt = ComEntityBase.Select(sqlData.SQL, sqlData.Parameters, conn, false).Table;
                result.Data = Table.ConvertTableToList<MarketData>(dt, m_marketMapping, null, listCollapseConfig);
            }
            catch (System.Exception ex)
            {
                result.ErrMessage = "error from MarketDao.Select():" + ex.Message;
            }
            finally
            {
                conn.Dispose();
            }

            return result;
        }

        /// <summary>
        /// Pages the same filtered, ordered query through ComEntityNpgsql.SelectPage, passing page
        /// index, size and the record-count flag through. On success the converted result replaces
        /// the local one; on an exception the initially created result is returned with ErrMessage
        /// set.
        /// </summary>
        public PaginationResult<List<MarketData>> SelectPage(MarketQuery _marketQuery, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            PaginationResult<List<MarketData>> result = new PaginationResult<List<MarketData>>();
            Npgsql.NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                // 获取折叠列配置
                List<CollapseData> listCollapseConfig = GetCollapseConfig();

                // 获取查询语句
                SQLStatementData sqlData = GetSQL(_marketQuery, conn);

                PaginationData pageResult = ComEntityNpgsql.SelectPage(sqlData.SQL, sqlData.Parameters, _pageIndex, _pageSize, _isGetRecCount, conn);
                result = Entity.ConvertToPaginationResult<MarketData>(pageResult, m_marketMapping, listCollapseConfig);
            }
            catch (System.Exception ex)
            {
                result.ErrMessage = "error from marketDao.SelectPage():" + ex.Message;
            }
            finally
            {
                conn.Dispose();
            }

            return result;
        }

        private SQLStatementData GetSQL(MarketQuery _marketQuery, System.Data.Common.DbConnection _conn)
        {
            #region 生成sql

            // The base SQL has no format placeholders, so TenantId has no effect here.
            string sql = string.Format(m_marketSQL, _marketQuery?.TenantId);
            // 生成过滤条件
            SQLFilterData filter = GetFilter(_marketQuery, _conn);
            if (filter != null && !string.IsNullOrEmpty(filter.Where))
            {
                sql = sql + " WHERE " + filter.Where;
            }

            // Order By
            if (_marketQuery != null && !string.IsNullOrEmpty(_marketQuery.OrderBy))
            {
                // Caller-supplied OrderBy text is appended as given and replaces the default
                // tenant-then-id order.
                sql = sql + " Order By " + _marketQuery.OrderBy;
            }
            else
            {
                sql += " Order By a.tenantId,a.Id";
            }

            SQLStatementData sqlData = new SQLStatementData();
            sqlData.SQL = sql;
            // Parameters are assigned only when a filter exists; a null query leaves them as
            // SQLStatementData starts.
            if (filter != null)
            {
                sqlData.Parameters = filter.Parameters;
            }

            #endregion

            return sqlData;
        }

        /// <summary>
        /// Chains ' and ...' fragments: the query's raw Where text first, then tenant and branch
        /// matches. Each match also admits rows whose column is 0, so TenantId 5 returns tenant 5
        /// rows plus shared tenant-0 rows. A value of 0 or less adds no condition.
        /// </summary>
        private SQLFilterData GetFilter(MarketQuery _marketQuery, System.Data.Common.DbConnection _conn)
        {
            if (_marketQuery == null)
            {
                return null;
            }

            SQLFilterData filter = new SQLFilterData();
            StringBuilder sqlConditon = new StringBuilder();

            if (!string.IsNullOrEmpty(_marketQuery.Where))
            {
                sqlConditon.Append(" and " + _marketQuery.Where);
            }

            if (_marketQuery.TenantId > 0)
            {
                filter.Parameters.Add(new NpgsqlParameter("@tenantId", _marketQuery.TenantId));
                sqlConditon.Append(" and (a.tenantId = @tenantId or a.tenantId=0)");
            }

            if (_marketQuery.BranchId > 0)
            {
                filter.Parameters.Add(new NpgsqlParameter("@branchId", _marketQuery.BranchId));
                sqlConditon.Append(" and (a.BranchId = @branchId or a.BranchId=0)");
            }

     
            string strWhere = sqlConditon.ToString();
            if (strWhere != "")
            {
                // Drops the leading ' and': ' and (a.BranchId = @branchId or a.BranchId=0)'
                // becomes ' (a.BranchId = @branchId or a.BranchId=0)', keeping one leading space.
                strWhere = strWhere.Substring(4);
            }

            filter.Where = strWhere;
            return filter;
        }

        /// <summary>
        /// Returns a new empty list on every call; each select method passes it to the converters
        /// as their collapse configuration.
        /// </summary>
        private List<CollapseData> GetCollapseConfig()
        {
            List<CollapseData> listCollapseConfig = new List<CollapseData>();
            return listCollapseConfig;
        }
    }
}
