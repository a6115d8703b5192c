/*
 * Reads order channels from the OrderChannels table, aliased a, as a single row, a full list or a
 * page. All three reads build their SQL through GetSQL. GetSQL takes the WHERE text and parameters
 * from GetFilter and then adds an ORDER BY. A connection opened for the call runs the SQL and is
 * disposed in finally. Exceptions raised while querying become ErrMessage text instead of
 * propagating.
 */
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.OrderChannel;
using Npgsql;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Data.Common;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.OrderChannel
{
    /// <summary>
    /// 订单渠道数据访问类
    /// </summary>
    public class OrderChannelDao
    {
        /// <summary>
        /// The alias a is what the filter and the default ordering refer to, as in a.tenantId and
        /// a.Id.
        /// </summary>
        private string m_SQL = @"select a.* from OrderChannels a ";

        /// <summary>
        /// 构造函数
        /// </summary>
        public OrderChannelDao()
        {
        }
        /// <summary>
        /// 根据查询条件获取一条数据
        /// </summary>
        /// <param name="query">订单渠道查询条件</param>
        /// <returns>返回一条数据</returns>
        public SQLResult<OrderChannelData> SelectById(OrderChannelQuery query)
        {
            SQLResult<OrderChannelData> _result = new SQLResult<OrderChannelData>();
            DbConnection  _conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                SQLStatementData sqlData = this.GetSQL(query, _conn);

                // Only the helper's single Row is converted into OrderChannelData, even when the
                // filter matches several channels.
                DataRow _dr = ComEntitySQL.Select(sqlData.SQL, sqlData.Parameters,_conn).Row;

                _result.Data = Table.ConvertRowToData<OrderChannelData>(_dr);
            }
            catch (Exception ex)
            {
                _result.ErrMessage = "error from OrderChannelDao.SelectById():" + ex.Message;
            }
            finally
            {
                _conn.Dispose();
            }
            return _result;
        }

        /// <summary>
        /// 获取列表
        /// </summary>
        /// <param name="query">订单渠道查询条件</param>
        /// <returns>返回列表</returns>
        public SQLResult<List<OrderChannelData>> Select(OrderChannelQuery query)
        {
            SQLResult<List<OrderChannelData>> _result = new SQLResult<List<OrderChannelData>>();
            DbConnection _conn =SysConnection.GetNpgsqlConnectionSql();          
            try
            {
                SQLStatementData sqlData = GetSQL(query, _conn);

                // Every matching row becomes one OrderChannelData, in the order set by GetSQL.
                DataTable _tb = ComEntityNpgsql.Select(sqlData.SQL, sqlData.Parameters,_conn).Table;
                _result.Data = Table.ConvertTableToList<OrderChannelData>(_tb);
            }
            catch (Exception ex)
            {
                _result.ErrMessage = "error from OrderChannelDao.Select():" + ex.Message;
            }
            finally
            {
                _conn.Dispose();
            }
            return _result;
        }

        /// <summary>
        /// 分页获取列表
        /// </summary>
        /// <param name="query">订单渠道查询条件</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="pageSize">一页记录条数</param>
        /// <param name="isGetRecCount">是否获取总记录数</param>
        /// <returns>返回结果</returns>
        public PaginationResult<List<OrderChannelData>> SelectPage(OrderChannelQuery query, int pageIndex, int pageSize, bool isGetRecCount)
        {
            PaginationResult<List<OrderChannelData>> _result = new PaginationResult<List<OrderChannelData>>();
            DbConnection _conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                SQLStatementData sqlData = GetSQL(query,_conn);

                // SelectPage receives SQL that is already ordered, so pages follow SortNo and then
                // Id unless the query's OrderBy overrides that.
                _result = Entity.ConvertToPaginationResult<OrderChannelData>(ComEntityNpgsql.SelectPage(sqlData.SQL, sqlData.Parameters, pageIndex, pageSize, isGetRecCount, _conn));
            }
            catch (Exception ex)
            {
                _result.ErrMessage = "error from OrderChannelDao.SelectPage():" + ex.Message;
            }
            finally
            {
                _conn.Dispose();
            }
            return _result;
        }
        /// <summary>
        /// 组织查询sql
        /// </summary>
        /// <param name="query">订单渠道查询条件</param>
        /// <returns>返回sql语句及参数</returns>
        private SQLStatementData GetSQL(OrderChannelQuery query, DbConnection _conn)
        {
            string _sql = string.Format(this.m_SQL,query.TenantId);
            SQLFilterData sqlFilterData = this.GetFilter(query,_conn);
            if (sqlFilterData != null && !String.IsNullOrEmpty(sqlFilterData.Where))
            {
                _sql = _sql + " WHERE " + sqlFilterData.Where;
            }
            // A caller-supplied OrderBy is appended as given. Otherwise channels sort by SortNo
            // and then by Id, which keeps rows with equal SortNo in a fixed order across pages.
            if (query != null && !String.IsNullOrEmpty(query.OrderBy))
            {
                _sql = _sql + " Order By " + query.OrderBy;
            }
            else
            {
                _sql = _sql + " Order By SortNo asc,a.Id asc";
            }
            SQLStatementData sqlData = new SQLStatementData();
            sqlData.SQL = _sql;
            if (sqlFilterData != null)
            {
                sqlData.Parameters = sqlFilterData.Parameters;
            }
            return sqlData;
        }

        /// <summary>
        /// 根据查询参数获取查询条件
        /// </summary>
        /// <param name="query">订单渠道查询条件.</param>
        /// <returns>返回查询条件</returns>
        private SQLFilterData GetFilter(OrderChannelQuery query, DbConnection _conn)
        {
            if (query == null)
            {
                return null;
            }

            SQLFilterData result = new SQLFilterData();
            StringBuilder _where = new StringBuilder();
            // The caller's Where text is copied in as raw SQL rather than as a parameter, and gets
            // the same leading " and" as every other fragment.
            if (!string.IsNullOrEmpty(query.Where))
            {
                _where.Append(" and " + query.Where);
            }
            // A TenantId of zero or below is filled from the current environment and written back
            // into the caller's query object, so the query comes back with TenantId set.
            if (query.TenantId <= 0)
                query.TenantId = SysEnvironment.TenantData.TenantId;  //给租户Id赋值
            // Rows whose tenantId is 0 are matched alongside the tenant's own; for example,
            // TenantId 5 gives " and (a.tenantId = 0 or a.tenantId = 5)".
            _where.Append(string.Format(" and (a.tenantId = 0 or a.tenantId = {0})", query.TenantId));
            if (!string.IsNullOrEmpty(query.Name))
            {
                // Spaces are removed and % is appended, so the Name "Take Away" becomes the prefix
                // pattern "TakeAway%".
                result.Parameters.Add(new NpgsqlParameter("@name", query.Name.Replace(" ", "") + "%"));
                _where.Append(" and a.Name like @name");
            }
            // Unless the caller asks for channels not shown on the front, only rows with
            // IsShowOnFront true are returned.
            if (!query.IsQueryFrontUndisplay)
            {
                _where.AppendFormat(" and a.IsShowOnFront=true");
            }

            // This is always appended, so the row with Id 0 and rows flagged IsDelete 'Y' are left
            // out of every result. It also means a non-null query never has an empty WHERE, and
            // Substring(4) then strips the first fragment's leading " and".
            _where.Append(" and (a.Id != 0) and a.IsDelete<>'Y' ");
            string _where2 = _where.ToString();
            if (_where2 != "")
            {
                _where2 = _where2.Substring(4);
            }
            result.Where = _where2;
            return result;
        }
    }
}
