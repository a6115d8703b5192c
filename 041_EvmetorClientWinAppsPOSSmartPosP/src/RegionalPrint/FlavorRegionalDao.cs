/*
 * Reads flavor regional print settings from PostgreSQL for one tenant and branch, adding each
 * row's kitchen print scheme number as PrinterNo. Select opens a connection, and GetSQL builds the
 * statement from the fixed subquery, the WHERE text from GetFilter and an ORDER BY. The resulting
 * table is then mapped to FlavorRegionalData using the alias list. Errors are caught and returned
 * in ErrMessage, and the connection is disposed in every case.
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
    public class FlavorRegionalDao
    {
        /// <summary>
        /// These are the column-to-property aliases used by Table.ConvertTableToList. branchid is
        /// selected but has no alias here, so it is used only by the branch filter.
        /// </summary>
        private string m_flavorregionalMapping = @"id as Id,
        tenantid as TenantId,
        printtype as PrintType,
        FlavorId as FlavorId,
        number as Number,
        settingid as SettingId,
        printerid as PrinterId,
        printerno as PrinterNo,
        kitchenregionaltype as KitchenRegionalType,
        productregionaltype as ProductRegionalType,
        printbill as PrintBill";
        /// <summary>
        /// Wrapping the join in subquery a lets the filters and ORDER BY name columns as a.x. Id
        /// comes from row_number and is numbered from 1. The left join keeps settings that have no
        /// matching scheme and gives them a null printerno.
        /// </summary>
        private string m_flavorregionalSQL = @"select a.* from (	
                    select 
                    row_number() over() as id,
                    ig.tenantid,
                    ig.branchid,
                    ig.printtype,
                    ig.flavorid,
                    ig.number,
                    ig.settingid,
                    ig.printerid,
                    k.kitprintschemeno printerno,
                    ig.kitchenregionaltype,
                    ig.productregionaltype,
                    ig.printbill
                    from flavorregionals as ig
                    left join kitchenprintschemes as k on k.realid=ig.printerid
                    ) a ";

        /// <summary>
        /// Data is set only when both the query and the mapping succeed; otherwise ErrMessage holds
        /// the reason.
        /// </summary>
        public SQLResult<List<FlavorRegionalData>> Select(FlavorRegionalQuery _query)
        {
            SQLResult<List<FlavorRegionalData>> _result = new SQLResult<List<FlavorRegionalData>>();

            DbConnection _conn = SysConnection.GetNpgsqlConnectionSql();

            try
            {
                SQLStatementData _stmt = GetSQL(_query, _conn);
                DataTable _table = ComEntityNpgsql.Select(_stmt.SQL, _stmt.Parameters, _conn).Table;
                _result.Data = Table.ConvertTableToList<FlavorRegionalData>(_table, m_flavorregionalMapping);
            }
            catch (Exception _ex)
            {
                _result.ErrMessage = "error from FlavorRegionalDao.Select():" + _ex.Message;
            }
            finally
            {
                _conn.Dispose();
            }

            return _result;
        }

        private SQLStatementData GetSQL(FlavorRegionalQuery _query, DbConnection _conn)
        {
            // The template has no {0} placeholder, so Format returns it unchanged.
            String _sql = string.Format(m_flavorregionalSQL, _query.TenantId);

            SQLFilterData _filter = GetFilter(_query, _conn);
            if (_filter != null && !string.IsNullOrEmpty(_filter.Where))
            {
                _sql += " WHERE " + _filter.Where;
            }

            if (_query != null && !string.IsNullOrEmpty(_query.OrderBy))
            {
                // A caller's OrderBy replaces the default row-number order and is inserted as raw
                // SQL text.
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
        /// Each condition is appended with a leading " and ", and the first one is trimmed at the
        /// end. Tenant and branch are always filtered, FlavorId only when it is positive, and
        /// PrintType only when it is set.
        /// </summary>
        private SQLFilterData GetFilter(FlavorRegionalQuery _query, DbConnection _conn)
        {
            if (_query == null)
                return null;

            SQLFilterData _filter = new SQLFilterData();
            StringBuilder _where = new StringBuilder();

            if (!string.IsNullOrEmpty(_query.Where))
            {
                // The caller's Where is raw SQL and is placed before the parameterised conditions.
                _where.Append(" and " + _query.Where);
            }

            _filter.Parameters.Add(new NpgsqlParameter("@tenantId", _query.TenantId));
            _where.Append(" and a.tenantId = @tenantId");

            _filter.Parameters.Add(new NpgsqlParameter("@branchId", _query.BranchId));
            _where.Append(" and a.branchid = @branchId");

            if (_query.FlavorId > 0)
            {
                _filter.Parameters.Add(new NpgsqlParameter("@FlavorId", _query.FlavorId));
                _where.Append(" and a.FlavorId = @FlavorId");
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
                // Substring(4) removes the leading " and", so " and a.tenantId = @tenantId and
                // ..." becomes " a.tenantId = @tenantId and ...". The tenant clause is always
                // added, so this string is never empty here.
                _sWhere = _sWhere.Substring(4);
            }

            _filter.Where = _sWhere;

            return _filter;
        }
    }
}
