/*
 * Reads customer-display settings from the PosDisplaies table over an Npgsql connection. Both
 * public queries pass the caller's PosDisplayData to GetSQL. GetSQL asks GetFilter for a WHERE
 * clause built from whichever of Factory, Name and Language are set, then appends ordering by
 * Name. Results are converted through the column mapping string. Failures come back in ErrMessage
 * instead of being thrown.
 */
using Microsoft.Common;
using Npgsql;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.CustDisplay;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Setting
{
    public class PosDisplaiesDao
    {
        /// <summary>
        /// A comma-separated column list with each column aliased to its own name, passed to both
        /// the row and the table conversions.
        /// </summary>
        private string m_PosDisplaiesMapping = "Id as Id,\r\n        Factory as Factory,\r\n        Name as Name,\r\n        Model as Model,\r\n        Language as Language,\r\n        Lines as Lines,\r\n        Length as Length,\r\n        Charset as Charset,\r\n        Baudrate as Baudrate,\r\n        Parity as Parity,\r\n        Databit as Databit,\r\n        Stopbit as Stopbit,\r\n        FlagDTR as FlagDTR,\r\n        FlagRTS as FlagRTS,\r\n        InitCmd as InitCmd,\r\n        Line1Before as Line1Before,\r\n        Line1Display as Line1Display,\r\n        Line1After as Line1After,\r\n        Line2Before as Line2Before,\r\n        Line2Display as Line2Display,\r\n        Line2After as Line2After,\r\n        Line3Before as Line3Before,\r\n        Line3Display as Line3Display,\r\n        Line3After as Line3After,\r\n        LightDisplay as LightDisplay,\r\n        LightBlack as LightBlack,\r\n        LightPrice as LightPrice,\r\n        LightTotal as LightTotal,\r\n        LightPaid as LightPaid,\r\n        LightChange as LightChange,\r\n        SoundFunc as SoundFunc,\r\n        SoundCmd1 as SoundCmd1,\r\n        SoundCmd2 as SoundCmd2,\r\n        SoundCmd3 as SoundCmd3";
        private string m_PosDisplaiesSQL = "select * from PosDisplaies";

        public PosDisplaiesDao() { }

        /// <summary>
        /// Runs the same filtered query as Select but converts only the result's Row into one
        /// object. Despite the name, a set Factory or a non-negative Language also narrows the
        /// match. The return sits inside the using block, so the connection is disposed after the
        /// result is built.
        /// </summary>
        public SQLResult<PosDisplayData> SelectByName(PosDisplayData _posDisplayData)
        {
            SQLResult<PosDisplayData> ret = new SQLResult<PosDisplayData>();
            using (var conn = SysConnection.GetNpgsqlConnectionSql())
            {
                // Errors from building, running or converting the query land in ErrMessage;
                // obtaining the connection happens before the try, so a failure there propagates.
                try
                {
                    SQLStatementData sqlData = this.GetSQL(_posDisplayData, conn);
                    DataRow row = ComEntitySQL.Select(sqlData.SQL, sqlData.Parameters, conn).Row;
                    ret.Data = Table.ConvertRowToData<PosDisplayData>(row, this.m_PosDisplaiesMapping);
                }
                catch (Exception exception)
                {
                    ret.ErrMessage = "error from ItemDao.SelectById():" + exception.Message;
                }
                return ret;
            }
        }

        /// <summary>
        /// Returns all matching displays as a list ordered by Name. A null argument applies no
        /// filter and reads the whole table.
        /// </summary>
        public SQLResult<List<PosDisplayData>> Select(PosDisplayData _PosDisplayData)
        {
            SQLResult<List<PosDisplayData>> ret = new SQLResult<List<PosDisplayData>>();
            using (var conn = SysConnection.GetNpgsqlConnectionSql())
            {
                try
                {
                    SQLStatementData sqlData = this.GetSQL(_PosDisplayData, conn);
                    DataTable table = ComEntityNpgsql.Select(sqlData.SQL, sqlData.Parameters, conn).Table;
                    ret.Data = Table.ConvertTableToList<PosDisplayData>(table, this.m_PosDisplaiesMapping);
                }
                catch (Exception exception)
                {
                    ret.ErrMessage = "error from ItemDao.Select():" + exception.Message;
                }
            }
            return ret;
        }

        /// <summary>
        /// The WHERE keyword is added only for a non-empty filter, and the ordering is appended
        /// last so it stays at the end of the statement.
        /// </summary>
        private SQLStatementData GetSQL(PosDisplayData _posDisplayData, DbConnection conn)
        {
            string sql = this.m_PosDisplaiesSQL;
            SQLFilterData filter = this.GetFilter(_posDisplayData, conn);
            if ((filter != null) && !string.IsNullOrEmpty(filter.Where))
            {
                sql = sql + " WHERE " + filter.Where;
            }
            sql = sql + " Order By Name";
            SQLStatementData data = new SQLStatementData();
            data.SQL = sql;
            if (filter != null)
            {
                data.Parameters = filter.Parameters;
            }
            return data;
        }

        private SQLFilterData GetFilter(PosDisplayData posDisplayData, DbConnection conn)
        {
            // A null input yields no filter, which GetSQL treats as no WHERE clause.
            if (posDisplayData == null) { return null; }

            SQLFilterData sqlFilterData = new SQLFilterData();
            StringBuilder strbuilder = new StringBuilder();
            // Single quotes are doubled, so a value such as O'Neil stays inside its literal as
            // 'O''Neil'.
            if (!string.IsNullOrEmpty(posDisplayData.Factory)) { strbuilder.AppendFormat("and Factory = '{0}' ", posDisplayData.Factory.Replace("'", "''")); }
            if (!string.IsNullOrEmpty(posDisplayData.Name)) { strbuilder.AppendFormat(" and Name = '{0}'", posDisplayData.Name.Replace("'", "''")); }
            // A negative Language skips this condition, so every language matches.
            if (posDisplayData.Language >= 0) { strbuilder.AppendFormat(" and Language = {0}", posDisplayData.Language); }
            string strSql = strbuilder.ToString();
            if (strSql != "")
            {
                // Each clause starts with a four-character connective, either "and " or " and", so
                // cutting four characters removes the first one. For example, Name B with Language
                // 2 gives " and Name = 'B' and Language = 2", which becomes " Name = 'B' and
                // Language = 2".
                strSql = strSql.Substring(4);
            }
            sqlFilterData.Where = strSql;
            return sqlFilterData;
        }
    }
}
