/*
 * Loads item sale-time rows, with their date bounds, time bounds and Week value, from the
 * ItemSaleTimes table for a tenant, as one row, a list or a page. Each public method opens a
 * connection and builds its statement through GetSQL, which adds GetFilter's WHERE and parameters
 * plus an ORDER BY. It then runs the statement, converts the result with m_itemSaleTimeMapping,
 * and disposes the connection in finally. Errors do not propagate: the exception message is
 * prefixed with the method name and stored in ErrMessage, and Data is not assigned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using System.Data.SQLite;

using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.Item
{
    public class ItemSaleTimeDao
    {

        /// <summary>
        /// Column-alias list handed to every conversion call in this class, covering Id, the date
        /// and time bounds and Week.
        /// </summary>
        private string m_itemSaleTimeMapping = "Id as Id,\r\n" +
"        TenantId as TenantId,\r\n" +
"        BranchId as BranchId,\r\n" +
"        ItemId as ItemId,\r\n" +
"        BeginDate as BeginDate,\r\n" +
"        EndDate as EndDate,\r\n" +
"        BeginTime as BeginTime,\r\n" +
"        EndTime as EndTime,\r\n" +
"        Week as Week ";

        /// <summary>
        /// Fixed select with no WHERE or ORDER BY; it has no format placeholder, so the
        /// string.Format in GetSQL returns it unchanged.
        /// </summary>
        private string m_itemSaleTimeSQL = "select a.* \r\n" +
"        from ItemSaleTimes a";

        public ItemSaleTimeDao()
        {

        }

        /// <summary>
        /// Converts only the Row of the select result into one ItemSaleTimeData; set Id in the
        /// query to pick a specific record, since otherwise more than one row can match.
        /// </summary>
        public SQLResult<ItemSaleTimeData> SelectById(ItemSaleTimeQuery _itemSaleTimeQuery)
        {
            SQLResult<ItemSaleTimeData> _result = new SQLResult<ItemSaleTimeData>();
            DbConnection _conn = SysConnection.GetConnectionSQL();
            try
            {
                SQLStatementData _sqlData = GetSQL(_itemSaleTimeQuery, _conn);
                DataRow _row = ComEntityNpgsql.Select(_sqlData.SQL, _sqlData.Parameters, _conn).Row;
                _result.Data = Table.ConvertRowToData<ItemSaleTimeData>(_row, m_itemSaleTimeMapping);
            }
            catch (Exception _ex)
            {
                _result.ErrMessage = "error from ItemSaleTimeDao.SelectById():" + _ex.Message;
            }
            finally
            {
                _conn.Dispose();
            }
            return _result;
        }

        /// <summary>
        /// Uses the same statement as SelectById, but converts the whole table to a list and runs
        /// through ComEntityBase.Select on a connection from GetNpgsqlConnectionSql.
        /// </summary>
        public SQLResult<List<ItemSaleTimeData>> Select(ItemSaleTimeQuery _itemSaleTimeQuery)
        {
            SQLResult<List<ItemSaleTimeData>> _result = new SQLResult<List<ItemSaleTimeData>>();
            Npgsql.NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                SQLStatementData _sqlData = GetSQL(_itemSaleTimeQuery, _conn);
                DataTable _dataTable = ComEntityBase.Select(_sqlData.SQL, _sqlData.Parameters, _conn, false).Table;
                _result.Data = Table.ConvertTableToList<ItemSaleTimeData>(_dataTable, m_itemSaleTimeMapping);
            }
            catch (Exception _ex)
            {
                _result.ErrMessage = "error from ItemSaleTimeDao.Select():" + _ex.Message;
            }
            finally
            {
                _conn.Dispose();
            }
            return _result;
        }


        /// <summary>
        /// Hands the page index, page size and record-count flag straight to
        /// ComEntityNpgsql.SelectPage, along with the same statement and parameters.
        /// </summary>
        public PaginationResult<List<ItemSaleTimeData>> SelectPage(ItemSaleTimeQuery _itemSaleTimeQuery, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            PaginationResult<List<ItemSaleTimeData>> _result = new PaginationResult<List<ItemSaleTimeData>>();
            Npgsql.NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                SQLStatementData _sqlData = GetSQL(_itemSaleTimeQuery, _conn);
                // On success the converted page replaces the result created above; if this line
                // throws, ErrMessage is written to that earlier empty result.
                _result = Entity.ConvertToPaginationResult<ItemSaleTimeData>(ComEntityNpgsql.SelectPage(_sqlData.SQL, _sqlData.Parameters, _pageIndex, _pageSize, _isGetRecCount, _conn), m_itemSaleTimeMapping);
            }
            catch (Exception _ex)
            {
                _result.ErrMessage = "error from ItemSaleTimeDao.SelectPage():" + _ex.Message;
            }
            finally
            {
                _conn.Dispose();
            }
            return _result;
        }

        private SQLStatementData GetSQL(ItemSaleTimeQuery _itemSaleTimeQuery, DbConnection _conn)
        {
            string _sql = string.Format(m_itemSaleTimeSQL, _itemSaleTimeQuery.TenantId);

            SQLFilterData _filterData = GetFilter(_itemSaleTimeQuery, _conn);
            if (_filterData != null && !string.IsNullOrEmpty(_filterData.Where))
            {
                _sql = _sql + " WHERE " + _filterData.Where;
            }

            // A non-empty OrderBy is used verbatim in place of the default order by tenant and
            // then Id.
            if (_itemSaleTimeQuery != null && !string.IsNullOrEmpty(_itemSaleTimeQuery.OrderBy))
            {
                _sql = _sql + " Order By " + _itemSaleTimeQuery.OrderBy;
            }
            else
            {
                _sql += " Order By a.tenantId,a.Id";
            }
            SQLStatementData _sqlData = new SQLStatementData();
            _sqlData.SQL = _sql;
            // Parameters are copied only when GetFilter returned an object, which it does for
            // every non-null query.
            if (_filterData != null) { _sqlData.Parameters = _filterData.Parameters; }
            return _sqlData;
        }

        private SQLFilterData GetFilter(ItemSaleTimeQuery _itemSaleTimeQuery, DbConnection _conn)
        {
            if (_itemSaleTimeQuery == null) { return null; }
            SQLFilterData _result = new SQLFilterData();
            StringBuilder _sb = new StringBuilder();
            if (!string.IsNullOrEmpty(_itemSaleTimeQuery.Where))
            {
                // Caller-supplied SQL is inserted as it is, before the tenant clause, and should
                // refer to the table as a.
                _sb.Append(" and " + _itemSaleTimeQuery.Where);
            }
            _result.Parameters.Add(new Npgsql.NpgsqlParameter("@tenantId", _itemSaleTimeQuery.TenantId));
            _sb.Append(" and a.tenantId = @tenantId");

            if (_itemSaleTimeQuery.Id > 0)
            {
                _result.Parameters.Add(new Npgsql.NpgsqlParameter("@ItemSaleTimeId", _itemSaleTimeQuery.Id));
                _sb.Append(" and a.id = @ItemSaleTimeId");
            }

            // An ItemId above zero takes priority, and ItemIds is read only when ItemId is not
            // set.
            if (_itemSaleTimeQuery.ItemId > 0)
            {
                _result.Parameters.Add(new Npgsql.NpgsqlParameter("@ItemSaleTimeItemId", _itemSaleTimeQuery.ItemId));
                _sb.Append(" and a.itemId = @ItemSaleTimeItemId");
            }
            else if (!string.IsNullOrEmpty(_itemSaleTimeQuery.ItemIds))
            {
                List<string> _itemIdNames = new List<string>();
                foreach (string _itemId in _itemSaleTimeQuery.ItemIds.Split(','))
                {
                    long _id;
                    // Entries are trimmed of spaces and single quotes and skipped unless they
                    // parse as a long. Example: "7,'8'" binds @ItemSaleTimeItemIds0 = 7 and
                    // @ItemSaleTimeItemIds1 = 8 and appends ' and a.itemId in (
                    // @ItemSaleTimeItemIds0,@ItemSaleTimeItemIds1 )'.
                    if (long.TryParse(_itemId.Trim(' ', '\''), out _id))
                    {
                        string _name = "@ItemSaleTimeItemIds" + _itemIdNames.Count;
                        _result.Parameters.Add(new Npgsql.NpgsqlParameter(_name, _id));
                        _itemIdNames.Add(_name);
                    }
                }
                _sb.AppendFormat(" and a.itemId in ( {0} )", string.Join(",", _itemIdNames.ToArray()));
            }

            string _where = _sb.ToString();
            if (_where != "") { _where = _where.Substring(4); }
            _result.Where = _where;

            return _result;
        }

    }
}
