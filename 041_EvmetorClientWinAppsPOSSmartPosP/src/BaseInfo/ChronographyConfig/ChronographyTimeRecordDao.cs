/*
 * Reads and upserts rows in the chronographytimerecords table, where each row is one start-to-end
 * run of a timer entry. Select works like the entry reader: GetFilter turns the query's raw Where
 * text into a clause, and GetSQL adds it and sorts the results by createtime ascending. Update
 * copies the record into a row shaped from the table and writes it in its own transaction. Like
 * the entry writer, it reports failure through ErrMessage and opens and disposes a fresh
 * connection on every call.
 */
using Microsoft.Common;
using Npgsql;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.ChronographyConfig;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.BaseInfo.ChronographyConfig
{
    public class ChronographyTimeRecordDao
    {
        private string m_chronograpyMapping = "\n        \n        ";

        private string m_chronograpySQL = @"select a.* from ChronographyTimerecords as a ";
        /// <summary>
        /// A null query returns every record. On failure Data stays unset and ErrMessage holds the
        /// message; the connection is disposed either way.
        /// </summary>
        public SQLResult<List<ChronographyTimeRecord>> Select(ChronographyTimeRecordQuery query)
        {
            SQLResult<List<ChronographyTimeRecord>> sqlResult = new SQLResult<List<ChronographyTimeRecord>>();
            DbConnection conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                SQLStatementData statement = GetSQL(query, conn);
                DataTable table = ComEntityNpgsql.Select(statement.SQL, statement.Parameters, conn).Table;
                sqlResult.Data = Table.ConvertTableToList<ChronographyTimeRecord>(table, m_chronograpyMapping);
            }
            catch (Exception ex)
            {
                sqlResult.ErrMessage = "error from ChronographyTimeRecordDao.Select():" + ex.Message;
            }
            finally
            {
                conn.Dispose();
            }
            return sqlResult;
        }

        private SQLStatementData GetSQL(ChronographyTimeRecordQuery _query, DbConnection _conn)
        {
            string _sql = string.Format(m_chronograpySQL);

            SQLFilterData sqlfilter = GetFilter(_query, _conn);
            if (sqlfilter != null && !string.IsNullOrEmpty(sqlfilter.Where))
            {
                _sql += " WHERE " + sqlfilter.Where;
            }
            // The sort is appended after any WHERE clause, so records come back oldest first by
            // creation time.
            _sql += " order by a.createtime ";

            SQLStatementData sqlstatement = new SQLStatementData();
            sqlstatement.SQL = _sql;
            if (sqlfilter != null)
            {
                sqlstatement.Parameters = sqlfilter.Parameters;
            }

            return sqlstatement;
        }

        /// <summary>
        /// Joins the caller's raw Where text with a fixed "a.Id != 0" test and strips the leading
        /// four characters. "x=1" thus becomes " x=1 and (a.Id != 0)". A null query returns null,
        /// so no WHERE clause is added.
        /// </summary>
        private SQLFilterData GetFilter(ChronographyTimeRecordQuery _query, DbConnection _conn)
        {
            if (_query == null)
            {
                return null;
            }
            SQLFilterData sqlfilter = new SQLFilterData();
            StringBuilder filterstring = new StringBuilder();

            if (!string.IsNullOrEmpty(_query.Where))
            {
                filterstring.Append(" and " + _query.Where);
            }

            filterstring.Append(" and (a.Id != 0)");

            string strfilter = filterstring.ToString();
            if (strfilter != "")
            {
                strfilter = strfilter.Substring(4);
            }
            sqlfilter.Where = strfilter;
            return sqlfilter;
        }

        /// <summary>
        /// An Id above zero updates that record; otherwise a new row is inserted. Data holds the
        /// passed record only after a successful commit.
        /// </summary>
        public SQLResult<ChronographyTimeRecord>Update(ChronographyTimeRecord chronographyTimeRecord)
        {
            SQLResult<ChronographyTimeRecord> sqlResult = new SQLResult<ChronographyTimeRecord>();
            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        string where = " Id is not null ";

                        DataRow itemRecordRow = ComEntityBase.CreateRow("chronographytimerecords", null, conn, trans);
                        Table.SetValue(itemRecordRow, "itemid", chronographyTimeRecord.ItemId);
                        Table.SetValue(itemRecordRow, "billid", chronographyTimeRecord.BillId);
                        Table.SetValue(itemRecordRow, "billno", chronographyTimeRecord.BillNo);
                        Table.SetValue(itemRecordRow, "chronographtitemid", chronographyTimeRecord.ChronographtItemId);
                        Table.SetValue(itemRecordRow, "rowno", chronographyTimeRecord.RowNo);
                        // DateTime.MinValue marks an unset time, and such a time is not copied
                        // into the row.
                        if (chronographyTimeRecord.StartTime != DateTime.MinValue)
                        {
                            Table.SetValue(itemRecordRow, "starttime", chronographyTimeRecord.StartTime);
                        }
                        if (chronographyTimeRecord.EndTime != DateTime.MinValue)
                        {
                            Table.SetValue(itemRecordRow, "endtime", chronographyTimeRecord.EndTime);
                        }
                        if (chronographyTimeRecord.CreateTime != DateTime.MinValue)
                        {
                            Table.SetValue(itemRecordRow, "createtime", chronographyTimeRecord.CreateTime);
                        }
                        

                        if (chronographyTimeRecord.Id > 0)
                        {
                            where += string.Format(" and Id='{0}'", chronographyTimeRecord.Id);
                            ComEntityBase.Update(itemRecordRow, where, trans);
                        }
                        else
                        {
                            // On insert, createtime is always replaced with
                            // SysEnvironment.WorkTime, even if the record carried its own
                            // CreateTime.
                            Table.SetValue(itemRecordRow, "createtime", SysEnvironment.WorkTime);
                            ComEntityNpgsql.Insert(itemRecordRow, trans);
                        }

                        trans.Commit();
                        sqlResult.Data = chronographyTimeRecord;
                    }
                    catch (Exception ex)
                    {
                        sqlResult.ErrMessage = "error from ChronographyTimeRecordDao.Update()" + ex.Message;
                        trans.Rollback();
                    }
                    finally
                    {
                        if (trans != null)
                        {
                            trans.Dispose();
                        }
                    }
                }
            }
            return sqlResult;
        }
    }
}
