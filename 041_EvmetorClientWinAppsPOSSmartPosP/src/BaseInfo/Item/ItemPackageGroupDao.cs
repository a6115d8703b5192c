/*
 * Reads item package group rows from the ItemPackageGroups table for a tenant, as one row, a full
 * list or a page. Each public query method opens its own connection, asks GetSQL for the
 * statement, runs it, converts the result into ItemPackageGroupData through the shared column
 * mapping, and disposes the connection in finally. GetSQL wraps the fixed select with the WHERE
 * text and parameters from GetFilter and then adds an ORDER BY. Exceptions are not rethrown but
 * come back as ErrMessage on the result object, so callers must check it before using Data.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;

using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.Item
{
    public class ItemPackageGroupDao
    {

        /// <summary>
        /// Column-alias list handed to every row, table and page conversion in this class, so
        /// SelectById, Select and SelectPage all read the same columns.
        /// </summary>
        private readonly string m_itemPackageGroupMapping = "Id as Id,\r\n" +
"        TenantId as TenantId,\r\n" +
"        BranchId as BranchId,\r\n" +
"        ItemId as ItemId,\r\n" +
"        Name as Name,\r\n" +
"        IsMustSelect as IsMustSelect,\r\n" +
"        IsMultiSelect as IsMultiSelect,\r\n" +
"        SelectQty as SelectQty ";

        /// <summary>
        /// Base statement with no WHERE or ORDER BY, which GetSQL appends; it has no format
        /// placeholder, so string.Format returns it unchanged.
        /// </summary>
        private readonly string m_itemPackageGroupSQL = "select a.* \r\n" +
"        from ItemPackageGroups a";

        public ItemPackageGroupDao()
        {

        }

        /// <summary>
        /// Runs the filtered statement and converts only the Row of the select result into a single
        /// ItemPackageGroupData; without an Id in the query, more than one tenant row can match.
        /// </summary>
        public SQLResult<ItemPackageGroupData> SelectById(ItemPackageGroupQuery _itemPackageGroupQuery)
        {
            SQLResult<ItemPackageGroupData> _result = new SQLResult<ItemPackageGroupData>();
            DbConnection _conn = SysConnection.GetConnectionSQL();
            try
            {
                SQLStatementData _sqlData = GetSQL(_itemPackageGroupQuery, _conn);
                DataRow _row = ComEntityNpgsql.Select(_sqlData.SQL, _sqlData.Parameters, _conn).Row;
                _result.Data = Table.ConvertRowToData<ItemPackageGroupData>(_row, m_itemPackageGroupMapping);
            }
            catch (Exception _ex)
            {
                _result.ErrMessage = "error from ItemPackageGroupDao.SelectById():" + _ex.Message;
            }
            finally
            {
                _conn.Dispose();
            }
            return _result;
        }

        /// <summary>
        /// Returns all matching rows as a list; unlike SelectById it takes its connection from
        /// GetNpgsqlConnectionSql and runs through ComEntityBase.Select with false as the last
        /// argument.
        /// </summary>
        public SQLResult<List<ItemPackageGroupData>> Select(ItemPackageGroupQuery _itemPackageGroupQuery)
        {
            SQLResult<List<ItemPackageGroupData>> _result = new SQLResult<List<ItemPackageGroupData>>();
            Npgsql.NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                SQLStatementData _sqlData = GetSQL(_itemPackageGroupQuery, _conn);
                DataTable _dataTable = ComEntityBase.Select(_sqlData.SQL, _sqlData.Parameters, _conn, false).Table;
                _result.Data = Table.ConvertTableToList<ItemPackageGroupData>(_dataTable, m_itemPackageGroupMapping);
            }
            catch (Exception _ex)
            {
                _result.ErrMessage = "error from ItemPackageGroupDao.Select():" + _ex.Message;
            }
            finally
            {
                _conn.Dispose();
            }
            return _result;
        }


        /// <summary>
        /// Passes the page index, page size and record-count flag unchanged to
        /// ComEntityNpgsql.SelectPage, together with the same WHERE, ORDER BY and parameters that
        /// Select uses.
        /// </summary>
        public PaginationResult<List<ItemPackageGroupData>> SelectPage(ItemPackageGroupQuery _itemPackageGroupQuery, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            PaginationResult<List<ItemPackageGroupData>> _result = new PaginationResult<List<ItemPackageGroupData>>();
            Npgsql.NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                SQLStatementData _sqlData = GetSQL(_itemPackageGroupQuery, _conn);
                // On success the converted page replaces the result created above; if this line
                // throws, ErrMessage is written to that earlier empty result.
                _result = Entity.ConvertToPaginationResult<ItemPackageGroupData>(ComEntityNpgsql.SelectPage(_sqlData.SQL, _sqlData.Parameters, _pageIndex, _pageSize, _isGetRecCount, _conn), m_itemPackageGroupMapping);
            }
            catch (Exception _ex)
            {
                _result.ErrMessage = "error from ItemPackageGroupDao.SelectPage():" + _ex.Message;
            }
            finally
            {
                _conn.Dispose();
            }
            return _result;
        }

        private SQLStatementData GetSQL(ItemPackageGroupQuery _itemPackageGroupQuery, DbConnection _conn)
        {
            // TenantId is passed as a format argument, but the template has no placeholder, so the
            // tenant is restricted only by the @tenantId parameter that GetFilter adds.
            string _sql = string.Format(m_itemPackageGroupSQL, _itemPackageGroupQuery.TenantId);

            SQLFilterData _filterData = GetFilter(_itemPackageGroupQuery, _conn);
            if (_filterData != null && !string.IsNullOrEmpty(_filterData.Where))
            {
                _sql = _sql + " WHERE " + _filterData.Where;
            }

            // A non-empty OrderBy is appended verbatim in place of the default order by tenant and
            // then Id.
            if (_itemPackageGroupQuery != null && !string.IsNullOrEmpty(_itemPackageGroupQuery.OrderBy))
            {
                _sql = _sql + " Order By " + _itemPackageGroupQuery.OrderBy;
            }
            else
            {
                _sql += " Order By a.tenantId,a.Id";
            }
            SQLStatementData _sqlData = new SQLStatementData();
            _sqlData.SQL = _sql;
            // When there is no filter, Parameters keeps whatever value a new SQLStatementData
            // starts with.
            if (_filterData != null) { _sqlData.Parameters = _filterData.Parameters; }
            return _sqlData;
        }

        private SQLFilterData GetFilter(ItemPackageGroupQuery _itemPackageGroupQuery, DbConnection _conn)
        {
            if (_itemPackageGroupQuery == null) { return null; }
            SQLFilterData _result = new SQLFilterData();
            StringBuilder _sb = new StringBuilder();
            if (!string.IsNullOrEmpty(_itemPackageGroupQuery.Where))
            {
                // Raw caller SQL goes first and unparameterised, so it must name the table by the
                // alias a like the other clauses.
                _sb.Append(" and " + _itemPackageGroupQuery.Where);
            }
            // The tenant clause is always added, so for a non-null query the WHERE text is never
            // empty.
            _result.Parameters.Add(new Npgsql.NpgsqlParameter("@tenantId", _itemPackageGroupQuery.TenantId));
            _sb.Append(" and a.tenantId = @tenantId");

            if (_itemPackageGroupQuery.Id > 0)
            {
                _result.Parameters.Add(new Npgsql.NpgsqlParameter("@ItemPackageGroupId", _itemPackageGroupQuery.Id));
                _sb.Append(" and a.id = @ItemPackageGroupId");
            }

            // A single ItemId above zero takes priority, and the ItemIds list is read only when
            // ItemId is zero or negative.
            if (_itemPackageGroupQuery.ItemId > 0)
            {
                _result.Parameters.Add(new Npgsql.NpgsqlParameter("@ItemPackageGroupItemId", _itemPackageGroupQuery.ItemId));
                _sb.Append(" and a.itemid = @ItemPackageGroupItemId");
            }
            else if (!string.IsNullOrEmpty(_itemPackageGroupQuery.ItemIds))
            {
                List<string> _itemIdNames = new List<string>();
                foreach (string _itemId in _itemPackageGroupQuery.ItemIds.Split(','))
                {
                    long _id;
                    // Each entry is trimmed of spaces and single quotes and kept only if it parses
                    // as a long, so "'12', x, 30" binds @ItemPackageGroupItemIds0 = 12 and
                    // @ItemPackageGroupItemIds1 = 30; numbering by the accepted count keeps the
                    // names consecutive.
                    if (long.TryParse(_itemId.Trim(' ', '\''), out _id))
                    {
                        string _name = "@ItemPackageGroupItemIds" + _itemIdNames.Count;
                        _result.Parameters.Add(new Npgsql.NpgsqlParameter(_name, _id));
                        _itemIdNames.Add(_name);
                    }
                }
                _sb.AppendFormat(" and a.itemid in ( {0} )", string.Join(",", _itemIdNames.ToArray()));
            }

            string _where = _sb.ToString();
            // Substring(4) drops ' and' but keeps the space after it, which does no harm after '
            // WHERE '.
            if (_where != "") { _where = _where.Substring(4); }
            _result.Where = _where;

            return _result;
        }

    }
}
