/*
 * Reads and writes timer entries in the ChronographyItems table and logs each run of a timer as a
 * start/end row in chronographytimerecords. Each public method opens its own Npgsql connection
 * from SysConnection and disposes it before returning. Writes run inside one transaction and
 * report failure through SQLResult.ErrMessage rather than by throwing. Select builds its statement
 * through GetSQL and GetFilter. Status changes can be paired with a time-record insert (when a
 * timer starts) or an end-time update (when it stops), so the entry and its history stay in step.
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
    /// <summary>
    /// Each call opens and disposes its own connection, so an instance holds no open resources
    /// between calls.
    /// </summary>
    public class ChronographyItemDao
    {
        /// <summary>
        /// Mapping argument passed unchanged to Table.ConvertTableToList by both select methods.
        /// </summary>
        private string m_chronograpyMapping = "\n        \n        ";

        /// <summary>
        /// Base query; GetSQL appends any WHERE clause to it, so the alias "a" must stay for caller
        /// filters and the Id clause.
        /// </summary>
        private string m_chronograpySQL = @"select a.* from ChronographyItems as a ";
        /// <summary>
        /// Returns entries matching the query's raw Where text. A null query gives no WHERE clause
        /// and so every row. On failure Data is left unset and ErrMessage holds the message; the
        /// connection is disposed either way.
        /// </summary>
        public SQLResult<List<ChronographyItemData>> Select(ChronographyItemQuery query)
        {
            SQLResult<List<ChronographyItemData>> sqlResult = new SQLResult<List<ChronographyItemData>>();
            DbConnection conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                SQLStatementData statement = GetSQL(query, conn);
                DataTable table = ComEntityNpgsql.Select(statement.SQL, statement.Parameters, conn).Table;
                sqlResult.Data = Table.ConvertTableToList<ChronographyItemData>(table, m_chronograpyMapping);
            }
            catch (Exception ex)
            {
                sqlResult.ErrMessage = "error from ChronographyItemDao.Select():" + ex.Message;
            }
            finally
            {
                conn.Dispose();
            }
            return sqlResult;
        }

        /// <summary>
        /// Finds entries whose reminder is due: status other than 3, a reminder time set and not
        /// later than the local clock. Each row also carries the sale line's item name (matched on
        /// billno and rowno) and the table's name (matched on deskid). Because both joins are LEFT,
        /// rows with no match still come back with those names null.
        /// </summary>
        public SQLResult<List<ChronographyItemData>> SelectChronographyItemRemindData()
        {
            SQLResult<List<ChronographyItemData>> sqlResult = new SQLResult<List<ChronographyItemData>>();
            DbConnection conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                DataTable table = ComEntityNpgsql.Select(@"SELECT c.* , s.itemname AS ItemName , t.name AS DeskName
                                        FROM chronographyitems  c 
                                        LEFT JOIN saleflows  s ON c.billno=s.billno
                                        AND c.rowno=s.rowno 
                                        LEFT JOIN tables  t ON c.deskid = t.id
                                        WHERE c.status!=3 
                                        AND c.remindtime IS NOT NULL
                                        AND c.remindtime <= '" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'", conn).Table;
                sqlResult.Data = Table.ConvertTableToList<ChronographyItemData>(table, m_chronograpyMapping);
            }
            catch (Exception ex)
            {
                // Unlike Select, the exception is rethrown after ErrMessage is set, so callers get
                // the exception and never see this result.
                sqlResult.ErrMessage = "error from ChronographyItemDao.SelectChronographyItemRemindData():" + ex.Message;
                throw;
            }
            finally
            {
                conn.Dispose();
            }
            return sqlResult;
        }

        /// <summary>
        /// 更新计时条目数据
        /// </summary>
        public SQLResult<ChronographyItemData> UpdateChronographyItemData(ChronographyItemData chronographyItemData, bool isUpdateItemRecord = false,
                                                       DateTime? leaveTime = null, DateTime? remindTime = null)
        {
            // Always writes Status and can also set LeaveTime and Remindtime, all in one
            // transaction with an optional time-record change. When the leave time moves without
            // an explicit remind time, the reminder keeps its old lead. For example, old leave
            // 14:00 and old remind 13:50 give a 10-minute gap; a new leave time of 15:30 then sets
            // remind to 15:20.
            SQLResult<ChronographyItemData> sqlResult = new SQLResult<ChronographyItemData>();
            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // Despite its name, this collects the extra SET assignments that go
                        // between Status and the WHERE clause.
                        string where = string.Empty;
                        if (leaveTime.HasValue)
                        {
                            where = string.Format(" ,LeaveTime ='{0:yyyy-MM-dd HH:mm:ss}' ", leaveTime);
                            //修改预离开时间的时候，提醒时间也要修改
                            if (!remindTime.HasValue && !string.IsNullOrEmpty(chronographyItemData.Remindtime) && !string.IsNullOrEmpty(chronographyItemData.LeaveTime))
                            {
                                where = @where + string.Format(",Remindtime = '{0:yyyy-MM-dd HH:mm:ss} '",
                                    leaveTime.Value.AddMinutes(-(System.DateTime.Parse(chronographyItemData.LeaveTime) - System.DateTime.Parse(chronographyItemData.Remindtime)).TotalMinutes));
                            }
                        }
                        // An explicit remindTime is appended after any derived one, so when both
                        // are present the column is assigned twice in one statement.
                        if (remindTime.HasValue)
                        {
                            where = where + string.Format(" ,Remindtime = '{0:yyyy-MM-dd HH:mm:ss}' ", remindTime);
                        }
                        where = string.Format("update ChronographyItems set Status ={0}  {1} where id ={2}", (int)chronographyItemData.Status, where, chronographyItemData.Id);
                        // The id and status come from the item object; the status is written as
                        // its integer value.
                        ComEntityBase.Execute(where, trans);

                        // Runs in the same transaction as the status update, so a failure here
                        // also undoes the status change.
                        if (isUpdateItemRecord)
                        {
                            string itemRecordSql = "";
                            // Starting a timer opens a new time record stamped now; the item's
                            // ChronographyId is written to the chronographtitemid column.
                            if (chronographyItemData.Status == ChronographyStatus.Run)
                            {
                                itemRecordSql = @"INSERT INTO public.chronographytimerecords(itemid, billid, billno, chronographtitemid, rowno, starttime, createtime) VALUES " +
                                                  string.Format(@"({0},{1},{2},{3},{4},'{5:yyyy-MM-dd HH:mm:ss}','{6:yyyy-MM-dd HH:mm:ss}'); ",
                                                            chronographyItemData.ItemId,
                                                            SqlLiteral(chronographyItemData.BillId),
                                                            SqlLiteral(chronographyItemData.BillNo),
                                                            chronographyItemData.ChronographyId,
                                                            SqlLiteral(chronographyItemData.RowNo),
                                                            DateTime.Now,
                                                            DateTime.Now);
                            }
                            else if (chronographyItemData.Status == ChronographyStatus.TimeOut || chronographyItemData.Status == ChronographyStatus.Stop)
                            {
                                // Stopping or timing out closes only the newest record (highest
                                // id) for this bill number and row number by setting its end time
                                // to now.
                                itemRecordSql = string.Format(@"update chronographytimerecords set endtime = '{0:yyyy-MM-dd HH:mm:ss}' where id = (select max(id) from chronographytimerecords where billno={1} and rowno={2})", DateTime.Now, SqlLiteral(chronographyItemData.BillNo), SqlLiteral(chronographyItemData.RowNo));
                            }
                            ComEntityBase.Execute(itemRecordSql, trans);
                        }

                        // Data is set only after a successful commit; after a rollback it stays
                        // unset and ErrMessage explains why.
                        trans.Commit();
                        sqlResult.Data = chronographyItemData;
                    }
                    catch (Exception ex)
                    {
                        sqlResult.ErrMessage = "error from ChronographyItemDao.UpdateChronographyItemData()" + ex.Message;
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

        /// <summary>
        /// Upserts one entry. The item's fields are copied into a row shaped from the
        /// chronographyitems table. An Id above zero updates that row; otherwise a new row is
        /// inserted with the item's CreateTime. The entry itself is returned on success.
        /// </summary>
        public SQLResult<ChronographyItemData> Update(ChronographyItemData chronographyItemData)
        {
            SQLResult<ChronographyItemData> sqlResult = new SQLResult<ChronographyItemData>();
            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        // Base condition; the Id test is appended to it for updates, and it is
                        // passed unchanged for inserts.
                        string where = " Id is not null ";

                        DataRow itemRecordRow = ComEntityBase.CreateRow("chronographyitems", null, conn, trans);
                        Table.SetValue(itemRecordRow, "billid", chronographyItemData.BillId);
                        Table.SetValue(itemRecordRow, "billno", chronographyItemData.BillNo);
                        Table.SetValue(itemRecordRow, "rowno", chronographyItemData.RowNo);
                        Table.SetValue(itemRecordRow, "itemid", chronographyItemData.ItemId);
                        Table.SetValue(itemRecordRow, "deskid", chronographyItemData.DeskId);
                        Table.SetValue(itemRecordRow, "chronographyid", chronographyItemData.ChronographyId);
                        Table.SetValue(itemRecordRow, "chronographytype", chronographyItemData.ChronographyType);
                        Table.SetValue(itemRecordRow, "chronographydata", chronographyItemData.ChronographyData);
                        Table.SetValue(itemRecordRow, "status", chronographyItemData.Status);
                        Table.SetValue(itemRecordRow, "remindtime", chronographyItemData.Remindtime);
                        Table.SetValue(itemRecordRow, "leavetime", chronographyItemData.LeaveTime);
                        Table.SetValue(itemRecordRow, "saleflowtimestampid", chronographyItemData.SaleFlowTimeStampId);

                        if (chronographyItemData.Id > 0)
                        {
                            where += string.Format(" and Id='{0}'", chronographyItemData.Id);
                            ComEntityBase.Update(itemRecordRow, where, trans);
                        }
                        else
                        {
                            Table.SetValue(itemRecordRow, "createtime", chronographyItemData.CreateTime);
                            ComEntityNpgsql.Insert(itemRecordRow, where, trans);
                        }

                        trans.Commit();
                        sqlResult.Data = chronographyItemData;
                    }
                    catch (Exception ex)
                    {
                        sqlResult.ErrMessage = "error from ChronographyItemDao.Update()" + ex.Message;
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

        /// <summary>
        /// Marks every given entry as running and logs a start time record for each, all in one
        /// transaction, so a failure on any item rolls back the whole batch. The objects in the
        /// list are changed in place (Status becomes Run) before the database is written, even if
        /// the commit later fails. An empty list commits nothing and returns the list.
        /// </summary>
        public SQLResult<List<ChronographyItemData>> UpdateChronographyItemStatus(List<ChronographyItemData> chronographyItemDatas)
        {
            SQLResult<List<ChronographyItemData>> sqlResult = new SQLResult<List<ChronographyItemData>>();
            using (NpgsqlConnection conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        foreach (var chronographyItem in chronographyItemDatas)
                        {
                            chronographyItem.Status = ChronographyStatus.Run;
                            //修改条目状态
                            string where = string.Empty;
                            where = string.Format("update ChronographyItems set Status ={0}  {1} where id ={2}", (int)chronographyItem.Status, where, chronographyItem.Id);
                            ComEntityBase.Execute(where, trans);
                            // One timestamp serves as both starttime and createtime, so the two
                            // columns match exactly for each record.
                            var time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            //记录计时计时的时间
                            ComEntityBase.Execute(@"INSERT INTO chronographytimerecords(itemid, billid, billno, chronographtitemid, rowno, starttime, createtime) VALUES " +
                                              string.Format(@"({0},{1},{2},{3},{4},'{5}','{6}'); ",
                                                        chronographyItem.ItemId,
                                                        SqlLiteral(chronographyItem.BillId),
                                                        SqlLiteral(chronographyItem.BillNo),
                                                        chronographyItem.ChronographyId,
                                                        SqlLiteral(chronographyItem.RowNo),
                                                        time,
                                                        time), trans);
                        }

                        trans.Commit();
                        sqlResult.Data = chronographyItemDatas;
                    }
                    catch (Exception ex)
                    {
                        sqlResult.ErrMessage = "error from ChronographyItemDao.UpdateChronographyItemData()" + ex.Message;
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

        /// <summary>
        /// Builds a PostgreSQL escape-string literal. Backslashes are doubled and single quotes
        /// doubled, so O'Ne\il becomes E'O''Ne\\il'. A null value becomes an empty quoted literal.
        /// </summary>
        private static string SqlLiteral(object value)
        {
            string text = value == null ? string.Empty : value.ToString();
            return "E'" + text.Replace("\\", "\\\\").Replace("'", "''") + "'";
        }

        /// <summary>
        /// Adds " WHERE " plus the filter text to the base query only when GetFilter returned a
        /// non-empty clause, and passes on the filter's parameters if there is a filter.
        /// </summary>
        private SQLStatementData GetSQL(ChronographyItemQuery _query, DbConnection _conn)
        {
            string _sql = string.Format(m_chronograpySQL);

            SQLFilterData sqlfilter = GetFilter(_query, _conn);
            if (sqlfilter != null && !string.IsNullOrEmpty(sqlfilter.Where))
            {
                _sql += " WHERE " + sqlfilter.Where;
            }

            SQLStatementData sqlstatement = new SQLStatementData();
            sqlstatement.SQL = _sql;
            if (sqlfilter != null)
            {
                sqlstatement.Parameters = sqlfilter.Parameters;
            }

            return sqlstatement;
        }

        /// <summary>
        /// Joins the caller's raw Where text and a fixed "a.Id != 0" test with " and ", then
        /// removes the first four characters. For Where "a.status=1" the text " and a.status=1 and
        /// (a.Id != 0)" becomes " a.status=1 and (a.Id != 0)". Because the Id test is always added,
        /// any non-null query yields a non-empty clause.
        /// </summary>
        private SQLFilterData GetFilter(ChronographyItemQuery _query, DbConnection _conn)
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
    }
}
