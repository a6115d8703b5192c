/*
 * Reads printer records from a local SQLite database table named Categories and returns them as
 * CookPrinterData objects. SelectById, Select and SelectPage each open a SQLite connection, build
 * the statement with GetSQL and dispose the connection in finally. GetSQL takes its conditions and
 * SQLite parameters from GetFilter and uses the query's OrderBy text, or a.Id when that is empty.
 * GetFilter always limits rows to the query's tenant and always leaves out rows whose id is 0.
 * Failures after the connection is open come back in ErrMessage.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.Common;

using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;

using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.CookPrinter;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.CookPrinter
{
    /// <summary>
    /// 打印机数据层
    /// </summary>
    public class CookPrinterDao
    {
        /// <summary>
        /// Column-to-property pairs used by the Table conversion helpers, where the left side is a
        /// column of the selected table and the right side is the CookPrinterData property.
        /// </summary>
        private string m_cookPrinterMapping = @"tenantId as TenantId,
        Id as CookPrinterId,
        Code as CookPrinterCode,
        Name as CookPrinterName,
        isDisabled as IsDisabled,
        parentId as ParentId,
        parentId as ParentName,
        createTime as CreateTime,
        updateTime as UpdateTime";

        /// <summary>
        /// Only the select and FROM, because GetSQL appends the WHERE and ORDER BY clauses.
        /// </summary>
        private string m_cookPrinterSQL = @"select a.*
                                         from Categories a ";

        public CookPrinterDao()
        {
        }

        /// <summary>
        /// 根据CookPrinterId查询
        /// </summary>
        /// <param name="_cookPrinterQuery"></param>
        /// <returns></returns>
        public SQLResult<CookPrinterData> SelectById(CookPrinterQuery _cookPrinterQuery)
        {
            SQLResult<CookPrinterData> extMan = new SQLResult<CookPrinterData>();

            // This connection comes from the SQLite factory, so the parameters GetFilter builds
            // are SQLiteParameter objects to match.
            DbConnection conn = SysConnection.GetSQLiteConnectionSQL();
            try
            {
                SQLStatementData sqlStat = GetSQL(_cookPrinterQuery, conn);
                DataRow dr = ComEntitySQL.Select(sqlStat.SQL, sqlStat.Parameters, conn).Row;
                // The result's Row is converted through the same mapping Select uses for whole
                // tables.
                extMan.Data = Table.ConvertRowToData<CookPrinterData>(dr, m_cookPrinterMapping);
            }
            catch (Exception e)
            {
                extMan.ErrMessage = "error from CookPrinterDao.SelectById():" + e.Message;
            }
            finally
            {
                // Runs on success and failure alike, so the connection is always released.
                conn.Dispose();
            }
            return extMan;
        }

        /// <summary>
        /// 读取打印机列表
        /// </summary>
        /// <param name="_cookPrinterQuery"></param>
        /// <returns></returns>
        public SQLResult<List<CookPrinterData>> Select(CookPrinterQuery _cookPrinterQuery)
        {
            SQLResult<List<CookPrinterData>> extMan = new SQLResult<List<CookPrinterData>>();

            DbConnection conn = SysConnection.GetSQLiteConnectionSQL();
            try
            {
                SQLStatementData sqlStat = GetSQL(_cookPrinterQuery, conn);
                DataTable dt = ComEntitySQLite.Select(sqlStat.SQL, sqlStat.Parameters, conn).Table;
                // Each row of the returned table becomes one CookPrinterData.
                extMan.Data = Table.ConvertTableToList<CookPrinterData>(dt, m_cookPrinterMapping);
            }
            catch (Exception e)
            {
                extMan.ErrMessage = "error from CookPrinterDao.Select():" + e.Message;
            }
            finally
            {
                conn.Dispose();
            }
            return extMan;
        }

        /// <summary>
        /// 读取打印机列表分页
        /// </summary>
        /// <param name="_cookPrinterQuery"></param>
        /// <param name="_pageIndex"></param>
        /// <param name="_pageSize"></param>
        /// <param name="_isGetRecCount"></param>
        /// <returns></returns>
        public PaginationResult<List<CookPrinterData>> SelectPage(
            CookPrinterQuery _cookPrinterQuery, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            PaginationResult<List<CookPrinterData>> extMan = new PaginationResult<List<CookPrinterData>>();

            DbConnection conn = SysConnection.GetSQLiteConnectionSQL();
            try
            {
                SQLStatementData sqlStat = GetSQL(_cookPrinterQuery, conn);
                ComEntitySQL.Select(sqlStat.SQL, conn);
            }
            catch (Exception e)
            {
                extMan.ErrMessage = "error from CookPrinterDao.SelectPage():" + e.Message;
            }
            finally
            {
                conn.Dispose();
            }
            return extMan;
        }

        /// <summary>
        /// 读取打印机列表（GetSQL）
        /// </summary>
        /// <returns></returns>
        private SQLStatementData GetSQL(CookPrinterQuery _cookPrinterQuery, DbConnection _conn)
        {
            string sql = string.Format(m_cookPrinterSQL, _cookPrinterQuery.TenantId);
            SQLFilterData filter = GetFilter(_cookPrinterQuery, _conn);
            // Because GetFilter always adds the tenant and id conditions for a non-null query, a
            // WHERE clause is written for every non-null query.
            if ((filter != null) && (!string.IsNullOrEmpty(filter.Where)))
            {
                sql += " WHERE " + filter.Where;
            }
            // The caller's OrderBy text is used as given. Without it, rows are sorted by a.Id.
            if ((_cookPrinterQuery != null) && (!string.IsNullOrEmpty(_cookPrinterQuery.OrderBy)))
            {
                sql += " Order By " + _cookPrinterQuery.OrderBy;
            }
            else
            {
                sql += " Order By a.Id";
            }

            SQLStatementData data = new SQLStatementData();
            data.SQL = sql;
            // Parameters and WHERE text come from the same filter object, so each @name in the
            // WHERE has its value.
            if (filter != null)
            {
                data.Parameters = filter.Parameters;
            }
            return data;
        }

        /// <summary>
        /// 根据参数获得查询和参数
        /// </summary>
        /// <param name="_cookPrinterQuery"></param>
        /// <param name="_conn"></param>
        /// <returns></returns>
        private SQLFilterData GetFilter(CookPrinterQuery _cookPrinterQuery, DbConnection _conn)
        {
            if (_cookPrinterQuery == null)
            {
                return null;
            }

            SQLFilterData filter = new SQLFilterData();
            StringBuilder strWhere = new StringBuilder();

            // The query's raw condition text comes first, unchanged.
            if (!string.IsNullOrEmpty(_cookPrinterQuery.Where))
            {
                strWhere.Append(" and " + _cookPrinterQuery.Where);
            }

            // The tenant condition is added every time, even when TenantId is 0, so only rows of
            // that exact tenant match.
            filter.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@tenantId", _cookPrinterQuery.TenantId));
            strWhere.Append(" and a.tenantId = @tenantId");

            // A positive CookPrinterId narrows the result to that one id.
            if (_cookPrinterQuery.CookPrinterId > 0)
            {
                filter.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@cookPrinterId", _cookPrinterQuery.CookPrinterId));
                strWhere.Append(" and a.Id = @cookPrinterId");
            }

            if (!string.IsNullOrEmpty(_cookPrinterQuery.CookPrinterCode))
            {
                // Spaces are removed and a trailing % is added, so this is a prefix match. For
                // example, "PR 01" becomes "PR01%" and matches codes such as PR010 and PR01A.
                filter.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@cookPrinterCode", _cookPrinterQuery.CookPrinterCode.Replace(" ", "") + "%"));
                strWhere.Append(" and a.Code like @cookPrinterCode");
            }

            if (!string.IsNullOrEmpty(_cookPrinterQuery.CookPrinterName))
            {
                // Same prefix rule for names: "Bar  One" becomes "BarOne%".
                filter.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@cookPrinterName", _cookPrinterQuery.CookPrinterName.Replace(" ", "") + "%"));
                strWhere.Append(" and a.Name like @cookPrinterName");
            }

            //是否停用
            if (!string.IsNullOrEmpty(_cookPrinterQuery.IsDisabled))
            {
                // IsDisabled is compared as the string the query holds, so it must be written in
                // the form the column stores.
                filter.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@isDisabled", _cookPrinterQuery.IsDisabled));
                strWhere.Append(" and a.IsDisabled = @isDisabled");
            }

            //Id等于0的排除掉
            strWhere.Append(" and (a.Id != 0)");

            // Every clause starts with " and". Substring(4) strips the first connector: with no
            // optional filters, " and a.tenantId = @tenantId and (a.Id != 0)" becomes " a.tenantId
            // = @tenantId and (a.Id != 0)".
            string strWhere2 = strWhere.ToString();
            if (strWhere2 != "")
                strWhere2 = strWhere2.Substring(4);
            filter.Where = strWhere2;

            return filter;
        }
    }
}
