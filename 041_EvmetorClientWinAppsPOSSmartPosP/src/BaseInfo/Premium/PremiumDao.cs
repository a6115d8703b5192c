/*
 * Reads premium records from the premiumItems table over a PostgreSQL connection and maps each row
 * onto PremiumData. Each public method opens its own connection, builds the same statement through
 * GetSQL, runs it as a single row, a full list or one page, and converts the result using the
 * column mapping. GetSQL takes its WHERE text and parameters from GetFilter, so the two always
 * stay aligned. Any exception is caught and its message is returned in ErrMessage instead of being
 * thrown.
 */
using Microsoft.Common;
using Npgsql;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Premium;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;


namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.Premium
{
    public class PremiumDao
    {
        /// <summary>
        /// Pairs of database column and alias that the conversion helpers use to fill PremiumData,
        /// for example premiumType fills ValueType and rangeType fills ApplyObjectType.
        /// </summary>
        private String m_premiumMapping = @"tenantId as TenantId,
        branchId as BranchId,
        premiumId as PremiumId,
        premiumName as PremiumName,
        premiumType as ValueType,
        premiumValue as Value,
        rangeType as ApplyObjectType,
        tableOrAreaId as ApplyObjectId,
        itemId as ItemId";

        /// <summary>
        /// The base query has no format placeholders, so the String.Format call in GetSQL returns
        /// it unchanged.
        /// </summary>
        private String m_premiumSQL = @"select a.*        
        from premiumItems a";

        public PremiumDao()
        { 
        }

        public SQLResult<PremiumData> SelectById(PremiumQuery _premiumQuery)
        {
            SQLResult<PremiumData> oRes = new SQLResult<PremiumData>();

            // The using block disposes the connection on success and on failure, so each call
            // opens and closes its own connection.
            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                try
                {
                    List<CollapseData> collapses = this.GetCollapseConfig();
                    SQLStatementData sqlData = this.GetSQL(_premiumQuery, conn);
                    // Only one row is converted, so when the filter matches several rows the
                    // caller gets just the one the helper returns under the default or given
                    // ordering.
                    DataRow row = ComEntityNpgsql.Select(sqlData.SQL, sqlData.Parameters, conn).Row;
                    oRes.Data = Table.ConvertRowToData<PremiumData>(row, m_premiumMapping, null, collapses);
                }
                catch (Exception ex)
                {
                    // On failure Data is left unset and the caller has to check ErrMessage; this
                    // includes a non-numeric BusinessModel, which makes int.Parse throw.
                    oRes.ErrMessage = "error from PremiumDao.SelectById():" + ex.Message;
                }
            }

            return oRes;
        }

        public SQLResult<List<PremiumData>> Select(PremiumQuery _premiumQuery)
        {
            SQLResult<List<PremiumData>> oRes = new SQLResult<List<PremiumData>>();

            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                try
                {
                    List<CollapseData> collapses = this.GetCollapseConfig();
                    SQLStatementData sqlData = this.GetSQL(_premiumQuery, conn);
                    DataTable table = ComEntityBase.Select(sqlData.SQL, sqlData.Parameters, conn, false).Table;
                    oRes.Data = Table.ConvertTableToList<PremiumData>(table, m_premiumMapping, null, collapses);
                }
                catch (Exception ex)
                {
                    oRes.ErrMessage = "error from PremiumDao.Select():" + ex.Message;
                }
            }

            return oRes;
        }

        public PaginationResult<List<PremiumData>> SelectPage(PremiumQuery _premiumQuery, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            PaginationResult<List<PremiumData>> oRes = new PaginationResult<List<PremiumData>>();
            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                try
                {
                    List<CollapseData> collapses = this.GetCollapseConfig();
                    SQLStatementData sqlData = this.GetSQL(_premiumQuery, conn);

                    // oRes is replaced by the converted page, so the instance created above only
                    // carries the error when an exception is thrown before this assignment
                    // completes.
                    oRes = Entity.ConvertToPaginationResult<PremiumData>(ComEntityNpgsql.SelectPage(sqlData.SQL, sqlData.Parameters,
                        _pageIndex, _pageSize, _isGetRecCount, conn), m_premiumMapping, collapses);
                }
                catch (Exception ex)
                {
                    oRes.ErrMessage = "error from PremiumDao.SelectPage():" + ex.Message;
                }
            }

            return oRes;
        }

        private SQLStatementData GetSQL(PremiumQuery _premiumQuery, System.Data.Common.DbConnection _conn)
        {
            String sSql = String.Format(m_premiumSQL, _premiumQuery.TenantId);

            SQLFilterData sqlFilter = GetFilter(_premiumQuery, _conn);
            // A WHERE clause is added only when at least one condition was built; a null query or
            // one with no set criteria selects every row.
            if (sqlFilter != null && !String.IsNullOrEmpty(sqlFilter.Where))
            {
                sSql += " WHERE " + sqlFilter.Where;
            }

            if (_premiumQuery != null && !string.IsNullOrEmpty(_premiumQuery.OrderBy))
            {
                sSql += " Order By " + _premiumQuery.OrderBy;
            }
            else
            {
                // A fixed fallback order keeps results and page boundaries stable when the caller
                // gives no OrderBy.
                sSql += " Order By a.tenantId,a.Id";
            }

            SQLStatementData oRes = new SQLStatementData()
            {
                SQL = sSql
            };

            // Parameters are copied only when a filter exists, which keeps them matched to the
            // @names used in the WHERE text.
            if (sqlFilter != null)
            {
                oRes.Parameters = sqlFilter.Parameters;
            }

            return oRes;
        }

        private SQLFilterData GetFilter(PremiumQuery _premiumQuery, System.Data.Common.DbConnection _conn)
        {
            if (_premiumQuery == null)
            {
                return null;
            }

            SQLFilterData oRes = new SQLFilterData();
            StringBuilder condition = new StringBuilder();

            if (!string.IsNullOrEmpty(_premiumQuery.Where))
            {
                // The caller's own Where text is joined verbatim as the first condition, before
                // the parameterised ones.
                condition.Append(" and " + _premiumQuery.Where);
            }

            if (_premiumQuery.TenantId > 0)
            {
                oRes.Parameters.Add(new NpgsqlParameter("@tenantId", _premiumQuery.TenantId));
                // Rows whose tenantId is 0 are returned along with the requested tenant's rows, so
                // a TenantId of 5 matches tenantId 5 or 0.
                condition.Append(" and (a.tenantId = @tenantId or a.tenantId=0)");
            }

            // A PremiumId of zero or less leaves the id unfiltered.
            if (_premiumQuery.PremiumId > 0)
            {
                oRes.Parameters.Add(new NpgsqlParameter("@premiumId", _premiumQuery.PremiumId));
                condition.Append(" and a.id = @premiumId");
            }
            if (!string.IsNullOrEmpty(_premiumQuery.BusinessModel))
            {
                oRes.Parameters.Add(new NpgsqlParameter("@businessModel", int.Parse(_premiumQuery.BusinessModel)));
                condition.Append(" and a.BusinessModel = @businessModel");
            }
            string sWhere = condition.ToString();
            if (sWhere != "")
            {
                // Every condition starts with " and ", so cutting four characters removes the
                // leading " and" and leaves a space, e.g. " and a.id = @premiumId" becomes " a.id
                // = @premiumId".
                sWhere = sWhere.Substring(4);
            }

            oRes.Where = sWhere;

            return oRes;
        }

        private List<CollapseData> GetCollapseConfig()
        {
            // A new empty list is returned on every call, so the converters receive no collapse
            // settings.
            List<CollapseData> collapses = new List<CollapseData>();
            return collapses;
        }
    }
}
