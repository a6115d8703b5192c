/*
 * Reads item regional print settings from PostgreSQL for one tenant, resolving each row's area and
 * printer from the regional details of its setting and print type. Select opens a connection, and
 * GetSQL combines the subquery with the WHERE text from GetFilter and an ORDER BY. The rows are
 * then mapped to ItemRegionalData using the alias list. Failures come back in ErrMessage rather
 * than as exceptions, and the connection is always disposed. Unlike FlavorRegionalDao, no branch
 * filter is applied.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Text;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.RegionalPrint;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartLog;
using Npgsql;
using System.Data.Common;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.RegionalPrint
{
    public class ItemRegionalDao
    {
        /// <summary>
        /// These are the aliases for ConvertTableToList. branchid and subdid are selected but not
        /// mapped to properties.
        /// </summary>
        private string m_itemregionalMapping = @"id as Id,
        tenantid as TenantId,
        printtype as PrintType,
        itemid as ItemId,
        areaid as AreaId,
        number as Number,
        settingid as SettingId,
        printerid as PrinterId,
        printerno as PrinterNo,
        kitchenregionaltype as KitchenRegionalType,
        productregionaltype as ProductRegionalType,
        printbill as PrintBill";
        /// <summary>
        /// The left join to regionaldetails matches on both settingid and printtype, so a setting
        /// with several matching detail rows yields one row for each, each with its own row_number
        /// id. An item's own printerid wins when it is positive; otherwise the detail's printer is
        /// used, or 0 and an empty printerno when no detail matched. For example, item printerid 0
        /// with detail printer 5 gives printerid 5 and that detail's printerno.
        /// </summary>
        private string m_itemregionalSQL = @"select a.* from (	
	                                    select 
	                                    row_number() over() as id,
	                                    ig.tenantid,
	                                    ig.branchid,
	                                    ig.printtype,
	                                    ig.itemid,
	                                    coalesce(rd.areaid,0) as areaid,
	                                    ig.number,
	                                    ig.settingid,
                                        i.subdid,
	                                    (case when ig.printerid > 0 then ig.printerid else coalesce(rd.printerid,0) end) as printerid,
                                        (case when ig.printerid > 0 then ig.printerno else coalesce(rd.printerno,'') end) as printerno,
	                                    ig.kitchenregionaltype,
	                                    ig.productregionaltype,
	                                    ig.printbill
	                                    from itemregionals as ig
	                                    left join regionaldetails as rd on ig.settingid=rd.settingid and ig.printtype=rd.printtype
                                        left join items as i on i.id = ig.itemid
	                                    ) a ";

        /// <summary>
        /// Data is set only when both the query and the mapping succeed; otherwise ErrMessage
        /// carries the exception text.
        /// </summary>
        public SQLResult<List<ItemRegionalData>> Select(ItemRegionalQuery _query)
        {
            SQLResult<List<ItemRegionalData>> _result = new SQLResult<List<ItemRegionalData>>();

            DbConnection _conn = SysConnection.GetNpgsqlConnectionSql();

            try
            {
                SQLStatementData _stmt = GetSQL(_query, _conn);
                DataTable _table = ComEntityNpgsql.Select(_stmt.SQL, _stmt.Parameters, _conn).Table;
                _result.Data = Table.ConvertTableToList<ItemRegionalData>(_table, m_itemregionalMapping);
            }
            catch (Exception _ex)
            {
                _result.ErrMessage = "error from ItemRegionalDao.Select():" + _ex.Message;
            }
            finally
            {
                _conn.Dispose();
            }

            return _result;
        }

        private SQLStatementData GetSQL(ItemRegionalQuery _query, DbConnection _conn)
        {
            // The template contains no {0}, so Format leaves it as it is.
            String _sql = string.Format(m_itemregionalSQL, _query.TenantId);

            SQLFilterData _filter = GetFilter(_query, _conn);
            if (_filter != null && !string.IsNullOrEmpty(_filter.Where))
            {
                _sql += " WHERE " + _filter.Where;
            }

            if (_query != null && !string.IsNullOrEmpty(_query.OrderBy))
            {
                // A caller's OrderBy is raw SQL and replaces the default order by row-number id.
                _sql += " Order By " + _query.OrderBy;
            }
            else
            {
                _sql += " Order By a.Id";
            }

            SQLStatementData stmt = new SQLStatementData();

            stmt.SQL = _sql;
            if (_filter != null)
            {
                stmt.Parameters = _filter.Parameters;
            }

            return stmt;
        }

        /// <summary>
        /// Conditions are appended with a leading " and " and trimmed once at the end. The tenant
        /// is always filtered, ItemId and AreaId only when positive, and PrintType only when it is
        /// set.
        /// </summary>
        private SQLFilterData GetFilter(ItemRegionalQuery _query, DbConnection _conn)
        {
            if (_query == null)
                return null;

            SQLFilterData _filter = new SQLFilterData();
            StringBuilder _where = new StringBuilder();

            if (!string.IsNullOrEmpty(_query.Where))
            {
                // The caller's Where is raw SQL and comes first, ahead of the parameterised
                // conditions.
                _where.Append(" and " + _query.Where);
            }

            _filter.Parameters.Add(new NpgsqlParameter("@tenantId", _query.TenantId));
            _where.Append(" and a.tenantId = @tenantId");

            if (_query.ItemId > 0)
            {
                _filter.Parameters.Add(new NpgsqlParameter("@itemId", _query.ItemId));
                _where.Append(" and a.ItemId = @itemId");
            }

            // Rows without a matching detail get areaid 0 from coalesce, so any positive AreaId
            // filter drops them.
            if (_query.AreaId > 0)
            {
                _filter.Parameters.Add(new NpgsqlParameter("@areaId", _query.AreaId));
                _where.Append(" and a.AreaId = @areaId");
            }

            if (_query.PrintType != null)
            {
                // PrintType is sent as a Byte parameter.
                _filter.Parameters.Add(new NpgsqlParameter("@printType", (Byte)_query.PrintType));
                _where.Append(" and a.PrintType = @printType");
            }

            _where.Append(" and (a.Id != 0)");

            string _sWhere = _where.ToString();
            if (_sWhere != "")
            {
                // Substring(4) strips the leading " and", so " and a.tenantId = @tenantId" becomes
                // " a.tenantId = @tenantId". The tenant clause guarantees that the string is not
                // empty.
                _sWhere = _sWhere.Substring(4);
            }

            _filter.Where = _sWhere;

            return _filter;
        }
    }
}
