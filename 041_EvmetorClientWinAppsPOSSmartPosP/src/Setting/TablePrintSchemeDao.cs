/*
 * Reads print schemes from the TablePrintSchemes table over an Npgsql connection and returns them
 * as a list ordered by TableId. Select gets its statement from GetSQL, which takes its WHERE text
 * from GetFilter, then runs the statement and converts the table using an empty mapping string.
 * Errors during building, running or converting come back in ErrMessage rather than being thrown.
 */
using Microsoft.Common;
using Npgsql;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.TablePrintScheme;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Text;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Setting
{
    public class TablePrintSchemeDao
    {
        private string m_TablePrintSchemesMapping = "";
        private string m_TablePrintSchemesSQL = "select * from TablePrintSchemes";

        public TablePrintSchemeDao()
        {
        }

        public SQLResult<List<TablePrintSchemeData>> Select(TablePrintSchemeQuery tablePrintSchemes)
        {
            SQLResult<List<TablePrintSchemeData>> ret = new SQLResult<List<TablePrintSchemeData>>();            
            using (var conn = SysConnection.GetNpgsqlConnectionSql())
            {
                try
                {
                    SQLStatementData sqlData = GetSQL(tablePrintSchemes, conn);
                    DataTable dt = ComEntityNpgsql.Select(sqlData.SQL, sqlData.Parameters, conn).Table;
                    ret.Data = Table.ConvertTableToList<TablePrintSchemeData>(dt, this.m_TablePrintSchemesMapping);
                }
                catch (Exception e)
                {
                    ret.ErrMessage = "error from ItemDao.Select():" + e.Message;
                }
            }
            return ret;
        }
        private SQLStatementData GetSQL(TablePrintSchemeQuery query, DbConnection conn)
        {
            string sql = this.m_TablePrintSchemesSQL;

            SQLFilterData filter = this.GetFilter(query, conn);
            if (filter != null && !string.IsNullOrEmpty(filter.Where))
            {
                sql += " WHERE " + filter.Where;
            }
            // The ordering is appended after the optional WHERE so that it stays at the end of the
            // statement.
            sql += " Order By TableId ";

            SQLStatementData data = new SQLStatementData();
            data.SQL = sql;
            if (filter != null) { data.Parameters = filter.Parameters; }

            return data;
        }

        private SQLFilterData GetFilter(TablePrintSchemeQuery query, DbConnection conn)
        {
            // A null query produces no filter, so every row is returned.
            if (query == null) { return null; }
            SQLFilterData sqlFilterData = new SQLFilterData();
            StringBuilder strbuilder = new StringBuilder();
            // The caller's Where text is inserted as raw SQL. For example, "TableId = 5" becomes
            // "and TableId = 5", and cutting the four-character prefix below restores "TableId =
            // 5".
            if (!string.IsNullOrEmpty(query.Where)) { strbuilder.Append("and " + query.Where); }

            string strSql = strbuilder.ToString();
            if (strSql != "") { strSql = strSql.Substring(4); }
            sqlFilterData.Where = strSql;
            return sqlFilterData;
        }
    }
}
