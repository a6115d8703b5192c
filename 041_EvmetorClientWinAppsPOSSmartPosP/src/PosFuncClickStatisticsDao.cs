/*
 * Reads and maintains per-day click counters for POS functions in the PostgreSQL table
 * PosFuncClickStatistics. Select builds its query through GetSQL, which takes the WHERE clause and
 * parameters from GetFilter. It runs the query on a fresh Npgsql connection and maps the rows to
 * PosFuncClickStatistics objects through m_Mapping. InsertOrUpdateFuncStatistics records one click
 * with a single upsert keyed by tenant, branch, function and today's date. Delete removes a tenant
 * and branch's rows inside a transaction. Each public method opens and disposes its own connection
 * and reports failures through ErrMessage instead of throwing.
 */
using Microsoft.Common;
using Npgsql;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.Common.Skin;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.PosFuncClickStatistics;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL
{
      public class PosFuncClickStatisticsDao
      {
            /// <summary>
            /// Alias list that maps the lowercase column names to PosFuncClickStatistics property
            /// names. The lastclicktime column is read into the LastClickDate property.
            /// </summary>
            private string m_Mapping = @"id as Id,
        tenantid as TenantId,
        branchid as BranchId,
        functionid as FunctionId,
        functionname as FunctionName,
        clickcount as ClickCount,
        firstclickdate as FirstClickDate,
        lastclicktime as LastClickDate,
        remark as Remark";

            #region 初始化

            /// <summary>
            /// The alias a is what GetFilter and the default ordering refer to, so a.tenantId,
            /// a.branchid and a.Id resolve only while this alias stays.
            /// </summary>
            readonly private string m_SQL = @" select *  from PosFuncClickStatistics as a ";

            #endregion 初始化

            public PosFuncClickStatisticsDao()
            {
            }

            /// <summary>
            /// 查询功能点击统计
            /// </summary>
            /// <param name="_query"></param>
            /// <returns></returns>
            public SQLResult<List<PosFuncClickStatistics>> Select(PosFuncClickStatisticsQuery _query)
            {
                // Any exception from building or running the query is caught and turned into
                // ErrMessage, leaving Data unset. The connection is disposed in every case.
                SQLResult<List<PosFuncClickStatistics>> result = new SQLResult<List<PosFuncClickStatistics>>();

                DbConnection _conn = SysConnection.GetNpgsqlConnectionSql();

                try
                {
                    SQLStatementData statement = GetSQL(_query, _conn);
                    DataTable table = ComEntityNpgsql.Select(statement.SQL, statement.Parameters, _conn).Table;
                    result.Data = Table.ConvertTableToList<PosFuncClickStatistics>(table, m_Mapping);
                }
                catch (Exception error)
                {
                    result.ErrMessage = "error from PosFuncClickStatisticsDao.Select():" + error.Message;
                }
                finally
                {
                    _conn.Dispose();
                }

                return result;
            }

            public SQLResult<bool> InsertOrUpdateFuncStatistics(long tenantId, long branchId, PosFunction posFunction, String remark)
            {
                  string funcName = string.Empty;
                  // The enum's numeric value is stored as functionid, so the counters are tied to
                  // the numbers of the PosFunction members rather than to their names.
                  int funcId =   (int)posFunction;
                  SQLResult<bool> result = new SQLResult<bool>();
                  // The display name comes from the enum member's remark attribute. Only the
                  // insert branch of the upsert writes FunctionName and Remark; the update branch
                  // leaves them as they were.
                  funcName = EnumRemarkAttribute.GetEnumRemark(posFunction);
                  // The local date as yyyy-MM-dd text is part of the conflict key, so each
                  // function gets one row per day and the count starts again at 1 on a new day.
                  string dateFrist = System.DateTime.Now.ToString("yyyy-MM-dd");
                  using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
                  {


                        try
                        {
                              // The ON CONFLICT target needs a unique constraint or index on
                              // (TenantId, BranchId, functionid, FirstClickDate). A first click
                              // inserts ClickCount 1; each later click that day adds 1 and
                              // refreshes LastClickTime, so two clicks leave one row with
                              // ClickCount 2.
                              string _strSQL = @"
                INSERT INTO PosFuncClickStatistics ( TenantId,BranchId,functionid,FunctionName,ClickCount,FirstClickDate,LastClickTime,Remark )
                    VALUES  ( @TenantId,@BranchId,@FuncId,@FuncName,1,@DateFirst,now(),@Remark)
                ON CONFLICT (TenantId,BranchId,functionid,FirstClickDate) 
                DO UPDATE SET ClickCount=PosFuncClickStatistics.ClickCount+1,LastClickTime=now();";
                              List<DbParameter> _parms = new List<DbParameter>
                              {
                              new NpgsqlParameter("@TenantId", tenantId),
                              new NpgsqlParameter("@BranchId", branchId),
                              new NpgsqlParameter("@FuncId", funcId),
                              new NpgsqlParameter("@FuncName", funcName),
                              new NpgsqlParameter("@DateFirst",dateFrist),
                              new NpgsqlParameter("@Remark",remark)

                        };

                              ComEntityBase.Execute(_strSQL, _parms, _conn);
                        }
                        catch (Exception error)
                        {
                              result.ErrMessage = "error from SaleOrderDao.InsertOrUpdateFuncStatistics()" + error.Message;
                        }
                        finally
                        {
                              _conn.Dispose();
                        }


                  }
                  result.Data = true;
                  return result;

            }
         /// <summary>
         /// 删除一条数据
         /// </summary>
         /// <param name="_data"></param>
         /// <returns></returns>
            public SQLResult<PosFuncClickStatistics> Delete(PosFuncClickStatistics _data)
            {
                // Deletes every row of the given tenant and branch, or, when FirstClickDate is
                // set, only the rows whose firstclickdate is below it. On success _data itself is
                // returned as Data.
                SQLResult<PosFuncClickStatistics> result = new SQLResult<PosFuncClickStatistics>();
                using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
                {
                    using (NpgsqlTransaction _trans = _conn.BeginTransaction())
                    {
                        try
                        {
                              // The tenant and branch ids are numbers formatted into the text. The
                              // optional date is quoted with any embedded single quote doubled, so
                              // it stays one literal.
                              string condition =   string.Format("tenantId={0} and branchid={1}", _data.TenantId, _data.BranchId);
                              if (!string.IsNullOrWhiteSpace(_data.FirstClickDate))
                              {
                                    condition = condition + " and firstclickdate <'" + _data.FirstClickDate.Replace("'", "''") + "'";
                              }
                            ComEntityBase.Delete("PosFuncClickStatistics", condition, _trans);

                            result.Data = _data;

                            _trans.Commit();
                        }
                        catch (Exception error)
                        {
                            // The rollback undoes the delete, and the message is returned instead
                            // of the exception being rethrown.
                            _trans.Rollback();
                            result.ErrMessage = "error from PosFuncClickStatisticsDao.Delete()" + error.Message;
                        }
                        finally
                        {
                            if (_trans != null)
                            {
                                _trans.Dispose();
                            }
                            _conn.Dispose();
                        }
                    }
                }
                return result;
            }

  

            #region GetSQL

            /// <summary>
            /// 根据条件
            /// </summary>
            /// <param name="_query"></param>
            /// <param name="_conn"></param>
            /// <returns></returns>
            private SQLStatementData GetSQL(PosFuncClickStatisticsQuery _query, DbConnection _conn)
            {
                string strSQL = string.Format(
                    m_SQL, _query.TenantId
                );

                // GetFilter returns null only for a null query; in that case no WHERE clause and
                // no parameters are attached.
                SQLFilterData filter = GetFilter(_query, _conn);
                if (filter != null && !string.IsNullOrEmpty(filter.Where))
                {
                    strSQL = strSQL + " WHERE " + filter.Where;
                }
                // A caller's OrderBy is inserted as raw SQL text and replaces the default ordering
                // by a.Id.
                if (_query != null && !string.IsNullOrEmpty(_query.OrderBy))
                {
                    strSQL = strSQL + " Order By " + _query.OrderBy;
                }
                else
                {
                    strSQL += " Order By a.Id";
                }
                SQLStatementData statement = new SQLStatementData();
                statement.SQL = strSQL;
                if (filter != null)
                {
                    statement.Parameters = filter.Parameters;
                }
                return statement;
            }
            #endregion



            #region 过滤条件
            /// <summary>
            /// 过滤条件
            /// </summary>
            /// <param name="_query"></param>
            /// <param name="_conn"></param>
            /// <returns></returns>
            private SQLFilterData GetFilter(PosFuncClickStatisticsQuery _query, DbConnection _conn)
            {
                // Builds the conditions as a chain of " and ..." fragments, so each can be added
                // on its own, then cuts off the leading connector.
                if (_query == null)
                    return null;

                SQLFilterData filter = new SQLFilterData();

                StringBuilder sb_where = new StringBuilder();
                if (!string.IsNullOrEmpty(_query.Where))
                {
                    // The caller's Where text goes in as raw SQL, ahead of the fixed tenant and
                    // branch conditions.
                    sb_where.Append(" and " + _query.Where);
                }
                // Tenant and branch are always filtered, so for a non-null query the clause is
                // never empty.
                filter.Parameters.Add(new NpgsqlParameter("@tenantId", _query.TenantId));
                sb_where.Append(string.Format(" and a.tenantId = @tenantId"));
                filter.Parameters.Add(new NpgsqlParameter("@branchId", _query.BranchId));
                sb_where.Append(string.Format(" and a.branchid = @branchId"));

                if (!string.IsNullOrWhiteSpace(_query.StatisticDate))
                {
                    filter.Parameters.Add(new NpgsqlParameter("@firstclickdate", _query.StatisticDate));
                    // StatisticDate is an exclusive upper bound: only rows first clicked before
                    // that date match.
                    sb_where.Append(string.Format(" and a.firstclickdate < @firstclickdate"));
                }
                sb_where.Append( " and (a.Id != 0)");

                string strWhere = sb_where.ToString();
                if (strWhere != "")
                {
                    // Substring(4) drops the first " and" (a space plus three letters), so " and x
                    // and y" becomes " x and y"; the leading space left over is harmless after
                    // WHERE.
                    strWhere = strWhere.Substring(4);
                }

                filter.Where = strWhere;
                return filter;
            }
            #endregion 过滤条件





      }
}
