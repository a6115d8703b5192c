/*
 * Reads recommended-item rows from the itemrecommends table for one tenant, which can be narrowed
 * by category and by SubdId. Select opens a connection and gets its statement from GetSQL, which
 * adds GetFilter's WHERE and parameters plus an ORDER BY. It then converts the table into
 * ItemRecommendData with m_subdMapping and disposes the connection in finally. Exceptions are
 * returned in ErrMessage and are not thrown.
 */
using Microsoft.Common;
using Newtonsoft.Json;
using Npgsql;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.Item
{
    public class ItemRecommendDao
    {
        /// <summary>
        /// Maps only four columns; Id is filtered and sorted on but is not copied into the results.
        /// </summary>
        private string m_subdMapping = "TenantId as TenantId,\r\n" +
        "        CategoryId as CategoryId,\r\n" +
        "        SubdId as SubdId,\r\n" +
        "        ItemId as ItemId";
        private string m_subdSQL = "select a.* from itemrecommends as a ";

        public ItemRecommendDao()
        { }

        /// <summary>
        /// Returns all matching rows as a list; this class has no single-row or paged variant.
        /// </summary>
        public SQLResult<List<ItemRecommendData>> Select(ItemRecommendQuery _query)
        {
            SQLResult<List<ItemRecommendData>> _result = new SQLResult<List<ItemRecommendData>>();
            DbConnection _conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                SQLStatementData _sqlData = GetSQL(_query, _conn);

                DataTable _dataTable = ComEntityNpgsql.Select(_sqlData.SQL, _sqlData.Parameters, _conn).Table;
                _result.Data = Table.ConvertTableToList<ItemRecommendData>(_dataTable, m_subdMapping);
            }
            catch (Exception _ex)
            {
                _result.ErrMessage = "error from ItemRecommendDao.Select():" + _ex.Message;
            }
            finally
            {
                _conn.Dispose();
            }
            return _result;
        }
        private SQLStatementData GetSQL(ItemRecommendQuery _query, DbConnection _conn)
        {
            // string.Format with no arguments returns the template as it is.
            string _sql = string.Format(m_subdSQL);
            #region filter
            SQLFilterData _filterData = GetFilter(_query, _conn);
            if (_filterData != null && !string.IsNullOrEmpty(_filterData.Where))
            {
                _sql = _sql + " WHERE " + _filterData.Where;
            }
            #endregion
            if (_query != null && !string.IsNullOrEmpty(_query.OrderBy))
            {
                _sql = _sql + " Order By " + _query.OrderBy;
            }
            else
            {
                // The default order is by Id alone, not by tenant first as in the other item DAOs
                // in this document.
                _sql += " Order By a.Id";
            }
            SQLStatementData _sqlData = new SQLStatementData();
            _sqlData.SQL = _sql;
            if (_filterData != null) { _sqlData.Parameters = _filterData.Parameters; }
            return _sqlData;
        }

        private SQLFilterData GetFilter(ItemRecommendQuery _query, DbConnection _conn)
        {
            if (_query == null) { return null; }
            SQLFilterData _result = new SQLFilterData();
            StringBuilder _sb = new StringBuilder();
            if (!string.IsNullOrEmpty(_query.Where))
            {
                _sb.Append(" and " + _query.Where);
            }
            _result.Parameters.Add(new NpgsqlParameter("@tenantId", _query.TenantId));
            _sb.Append(" and a.tenantId = @tenantId");

            // A zero or negative CategoryId or SubdId leaves that column unrestricted. Example:
            // CategoryId 3 and SubdId 0 give ' a.tenantId = @tenantId and a.categoryid=@categoryId
            // and (a.Id != 0)'.
            if (_query.CategoryId > 0)
            {
                _result.Parameters.Add(new NpgsqlParameter("@categoryId", _query.CategoryId));
                _sb.Append(" and a.categoryid=@categoryId");
            }
            if (_query.SubdId > 0)
            {
                _result.Parameters.Add(new NpgsqlParameter("@subdId", _query.SubdId));
                _sb.Append(" and a.subdid=@subdId");
            }
            // Always appended last, so rows with Id 0 are never returned, whatever other filters
            // apply.
            _sb.Append(" and (a.Id != 0)");
            string _where = _sb.ToString();
            // Strips the leading ' and' from the first clause; the string is never empty at this
            // point because the tenant and Id clauses are always added.
            if (_where != "") { _where = _where.Substring(4); }
            _result.Where = _where;

            return _result;

        }
    }
}
