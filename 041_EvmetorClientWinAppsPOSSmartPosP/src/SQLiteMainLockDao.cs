using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Lock = Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Lock;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Text;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL
{
    /// <summary>
    /// Local SQLite store of locks, keyed by Type and Mark. Each lock carries its state, reason,
    /// time, user, operator code and IP.
    /// </summary>
    public class SQLiteMainLockDao
    {
        #region 初始化

        /// <summary>
        /// Maps query columns to SQLiteMainLockData properties. The Locked_* columns are also
        /// folded into LockedInfo through GetCollapseConfig.
        /// </summary>
        readonly private string m_tablelockMapping = @"tenantId as TenantId,
        BranchId as BranchId,
        Type as Type,
        Mark as Mark,
        Id as TableLockId,

        Locked_State as Locked_State,
        Locked_Reason as Locked_Reason,
        Locked_LockedTime as Locked_LockedTime,
        Locked_User as Locked_User,
        Locked_OperCode as Locked_OperCode,
        Locked_IP as Locked_IP";
        /// <summary>
        /// Maps the Locked_* columns onto SQLiteLockedData. It is used both by SelectLockedData and
        /// for the LockedInfo collapse.
        /// </summary>
        readonly private string m_tablelock_lockedMapping = @"Locked_State as State,
        Locked_Reason as Reason,    
        Locked_LockedTime as LockedTime,
        Locked_User as User,
        Locked_OperCode as OperCode,
        Locked_IP as IP";
        readonly private string m_deskSQL = @"select *
        from MainLocks a ";

        #endregion 初始化

        public SQLiteMainLockDao()
        {
        }



        public SQLResult<SQLiteMainLockData> SelectById(Lock.SQLiteLockQuery _deskQuery)
        {
            SQLResult<SQLiteMainLockData> result = new SQLResult<SQLiteMainLockData>();
            DbConnection _conn = SysConnection.GetSQLiteConnectionSQL();
            try
            {
                List<CollapseData> collapse = GetCollapseConfig();
                SQLStatementData statement = GetSQL(_deskQuery, _conn);
                DataRow row = ComEntitySQL.Select(statement.SQL, statement.Parameters, _conn).Row;
                result.Data = Table.ConvertRowToData<SQLiteMainLockData>(row, m_tablelockMapping, null, collapse);
            }
            catch (Exception error)
            {
                result.ErrMessage = "error from SQLiteLockDao.SelectById():" + error.Message;
            }
            finally
            {
                _conn.Dispose();
            }
            return result;
        }


        public SQLResult<List<SQLiteMainLockData>> Select(Lock.SQLiteLockQuery _deskQuery)
        {
            SQLResult<List<SQLiteMainLockData>> result = new SQLResult<List<SQLiteMainLockData>>();

            DbConnection _conn = SysConnection.GetSQLiteConnectionSQL();
            try
            {
                List<CollapseData> collapse = GetCollapseConfig();
                SQLStatementData statement = GetSQL(_deskQuery, _conn);
                DataTable table = ComEntitySQL.Select(statement.SQL, statement.Parameters, _conn).Table;
                result.Data = Table.ConvertTableToList<SQLiteMainLockData>(table, m_tablelockMapping, null, collapse);
            }
            catch (Exception error)
            {
                result.ErrMessage = "error from SQLiteLockDao.Select():" + error.Message;
            }
            finally
            {
                _conn.Dispose();
            }
            return result;
        }

        public PaginationResult<List<SQLiteMainLockData>> SelectPage(Lock.SQLiteLockQuery _deskQuery, int _pageIndex, int _pageSize, bool _isGetRecCount)
        {
            PaginationResult<List<SQLiteMainLockData>> result = new PaginationResult<List<SQLiteMainLockData>>();
            DbConnection _conn = SysConnection.GetSQLiteConnectionSQL();
            try
            {
                List<CollapseData> collapse = GetCollapseConfig();
                SQLStatementData statement = GetSQL(_deskQuery, _conn);
                result = ComEntitySQLite.SelectPage(statement.SQL, statement.Parameters, _pageIndex, _pageSize, _isGetRecCount, _conn)
                    .ConvertToPaginationResult<SQLiteMainLockData>(m_tablelockMapping, collapse);
            }
            catch (Exception error)
            {
                result.ErrMessage = "error from SQLiteLockDao.SelectPage():" + error.Message;
            }
            finally
            {
                _conn.Dispose();
            }
            return result;
        }

        /// <summary>
        /// If a transaction is passed in, the caller owns it: this method neither commits nor
        /// disposes it. With no transaction, it opens its own connection and transaction and closes
        /// both afterwards.
        /// </summary>
        public SQLResult<SQLiteMainLockData> Insert(SQLiteMainLockData tableLockData, DbTransaction _trans = null)
        {
            SQLResult<SQLiteMainLockData> result = new SQLResult<SQLiteMainLockData>();
            bool isSelfTransaction = false;
            DbConnection _conn = null;

            if (_trans == null)
            {
                _conn = SysConnection.GetSQLiteConnectionSQL();
                _trans = _conn.BeginTransaction();
                isSelfTransaction = true;
            }

            try
            {
                ComEntitySQLite.Insert(CreateTableLockRow(tableLockData, _trans), _trans as System.Data.SQLite.SQLiteTransaction);
                if (isSelfTransaction)
                {
                    _trans.Commit();
                }
                result.Data = tableLockData;
            }
            catch (Exception error)
            {
                // This also rolls back a transaction the caller passed in, so after a failed
                // insert the caller's transaction is no longer usable.
                if (_trans != null)
                {
                    _trans.Rollback();
                }
                // An error mentioning the iu_billNo index is reported with a fixed message instead
                // of the raw error text.
                if (error.Message.IndexOf("iu_billNo") >= 0)
                {
                    result.ErrMessage = "单号不能重复!";
                }
                else
                {
                    result.ErrMessage = "error from SQLiteLockDao.Insert()" + error.Message;
                }

            }
            finally
            {
                // The non-short-circuit & evaluates both sides. _conn is non-null only when
                // isSelfTransaction is true, so disposing it here is reached only in that case.
                if (_trans != null & isSelfTransaction)
                {
                    _trans.Dispose();
                    _conn.Dispose();
                }
            }
            return result;
        }

        public SQLResult<SQLiteLockedData> SelectLockedData(MainLockType type, string mark)
        {
            SQLResult<SQLiteLockedData> result = new SQLResult<SQLiteLockedData>();
            DbConnection _conn = SysConnection.GetSQLiteConnectionSQL();
            try
            {
                DataRow row = ComEntitySQL.Select(@"select Locked_State, Locked_Reason,Locked_LockedTime,Locked_User,Locked_OperCode,Locked_IP from MainLocks where Type ="
                    + (int)type + " and  Mark = '" + EscapeSqlValue(mark) + "'", _conn).Row;

                result.Data = Table.ConvertRowToData<SQLiteLockedData>(row, m_tablelock_lockedMapping, null);
            }
            catch (Exception error)
            {
                result.ErrMessage = "error from SQLiteLockDao.SelectLocked():" + error.Message;
            }
            finally
            {
                _conn.Dispose();
            }
            return result;
        }

        /// <summary>
        /// Performs an upsert inside one transaction: if a row exists for Type and Mark, its lock
        /// fields are overwritten; otherwise a new row is inserted. Operator code defaults to
        /// "0000" when no operator is logged in.
        /// </summary>
        public SQLResult<bool> Locked(MainLockType type, string mark, TableLockType tableLockType, string lockReason = "", string user = "")
        {
            SQLResult<bool> result = new SQLResult<bool>();
            using (DbConnection _conn = SysConnection.GetSQLiteConnectionSQL())
            {
                using (DbTransaction _trans = _conn.BeginTransaction())
                {
                    try
                    {
                        string lockedTime = SysEnvironment.WorkTime;
                        string operCode = "0000";
                        string ip = SysTool.GetLocalIp();
                        if (SysEnvironment.LoginData != null && SysEnvironment.LoginData.OperatorData != null)
                        {
                            // A logged-in operator with a null UserCode is recorded as an empty
                            // string, not as "0000".
                            operCode = SysEnvironment.LoginData.OperatorData.UserCode ?? "";
                        }

                        DataRow checkingAuthorization = ComEntitySQL.Select(@"select count(1) from MainLocks where Type =" + (int)type + " and  Mark = '" + EscapeSqlValue(mark) + "' ", _trans).Row;

                        // Because the count is read inside the same transaction as the write, the
                        // check and the write happen together.
                        if (checkingAuthorization != null && (long)checkingAuthorization[0] > 0)
                        {
                            ComEntityBase.Execute(@"update MainLocks set Locked_State =" + (int)tableLockType + ",Locked_LockedTime ='" + EscapeSqlValue(lockedTime) +
                                "',Locked_User ='" + EscapeSqlValue(user) + "',Locked_OperCode ='" + EscapeSqlValue(operCode) + "',Locked_IP ='" + EscapeSqlValue(ip) + "',Locked_Reason ='" + EscapeSqlValue(lockReason)
                                + "' where Type =" + (int)type + " and  Mark = '" + EscapeSqlValue(mark) + "'", _trans);
                        }
                        else
                        {
                            SQLiteMainLockData table = new SQLiteMainLockData();
                            // The insert path reads LoginData.OperatorData without a null check,
                            // unlike the operator-code lookup above.
                            table.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
                            table.TenantCode = SysEnvironment.LoginData.OperatorData.TenantCode;
                            table.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
                            table.BranchCode = SysEnvironment.LoginData.OperatorData.BranchCode;
                            table.Type = type;
                            table.Mark = mark;
                            table.LockedInfo = new SQLiteLockedData();
                            table.LockedInfo.State = tableLockType;
                            table.LockedInfo.LockedTime = lockedTime;
                            table.LockedInfo.User = user;
                            table.LockedInfo.OperCode = operCode;
                            table.LockedInfo.IP = ip;
                            table.LockedInfo.Reason = lockReason;
                            // Insert receives this transaction, so the commit below stays with
                            // this method. An insert failure is passed on through ErrMessage, but
                            // Data is still set to true.
                            var resultInsert = Insert(table, _trans);
                            result.ErrMessage = resultInsert.ErrMessage;
                        }
                        _trans.Commit();
                        result.Data = true;

                    }
                    catch (Exception error)
                    {
                        result.ErrMessage = "error from SQLiteLockDao.Locked()" + error.Message;
                        result.Data = false;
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

        /// <summary>
        /// 清除锁定
        /// </summary>
        /// <returns></returns>
        public SQLResult<bool> CleanLocked()
        {
            SQLResult<bool> result = new SQLResult<bool>();
            using (DbConnection _conn = SysConnection.GetSQLiteConnectionSQL())
            {
                using (DbTransaction _trans = _conn.BeginTransaction())
                {
                    try
                    {
                        // The update has no WHERE clause, so every row in MainLocks is set to
                        // Unlock.
                        ComEntityBase.Execute(@"update MainLocks set Locked_State =" + (int)TableLockType.None, _trans);

                        _trans.Commit();
                        result.Data = true;

                    }
                    catch (Exception error)
                    {
                        result.ErrMessage = "error from SQLiteLockDao.CleanLocked()" + error.Message;
                        result.Data = false;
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

        private SQLStatementData GetSQL(Lock.SQLiteLockQuery _deskQuery, DbConnection _conn)
        {
            string strSQL = "";

            strSQL = m_deskSQL;

            // m_deskSQL contains no {0}, so the tenant id is not inserted here. Tenant filtering
            // comes from GetFilter.
            strSQL = string.Format(
                strSQL, _deskQuery.TenantId
            );

            SQLFilterData filter = GetFilter(_deskQuery, _conn);
            if (filter != null && !string.IsNullOrEmpty(filter.Where))
            {
                strSQL = strSQL + " WHERE " + filter.Where;
            }
            if (_deskQuery != null && !string.IsNullOrEmpty(_deskQuery.OrderBy))
            {
                strSQL = strSQL + " Order By " + _deskQuery.OrderBy;
            }
            else
            {
                strSQL += " Order By a.tenantId,a.Id";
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
        private SQLFilterData GetFilter(Lock.SQLiteLockQuery _deskQuery, DbConnection _conn)
        {
            if (_deskQuery == null)
                return null;

            SQLFilterData filter = new SQLFilterData();

            StringBuilder sb_where = new StringBuilder();
            if (!string.IsNullOrEmpty(_deskQuery.Where))
            {
                sb_where.Append(" and " + _deskQuery.Where);
            }

            // NpgsqlParameter objects are passed to the SQLite-side Select helpers here.
            filter.Parameters.Add(new Npgsql.NpgsqlParameter("@tenantId", _deskQuery.TenantId));
            // Rows whose tenant is 0 match every tenant, alongside the queried tenant's own rows.
            sb_where.Append(string.Format(" and (a.tenantId = @tenantId or a.tenantId=0)"));
            if (_deskQuery.DeskId > 0)
            {
                filter.Parameters.Add(new Npgsql.NpgsqlParameter("@deskId", _deskQuery.DeskId));
                sb_where.Append(string.Format(" and a.id = @deskId"));
            }
            if (!string.IsNullOrEmpty(_deskQuery.DeskIds))
            {
                // ToIdList parses each entry as a long and rebuilds the list, so only integers
                // reach the IN clause. Empty entries are skipped, and a non-numeric entry throws
                // FormatException. An input of only commas yields "in()".
                sb_where.AppendFormat(" and a.id in({0}) ", ToIdList(_deskQuery.DeskIds));
            }

            if (_deskQuery.RemoveId > 0)
            {
                filter.Parameters.Add(new Npgsql.NpgsqlParameter("@removeDeskId", _deskQuery.RemoveId));
                sb_where.Append(string.Format(" and a.id != @removeDeskId"));
            }

            if (!string.IsNullOrEmpty(_deskQuery.RemoveId_All))
            {
                sb_where.AppendFormat(" and a.id not in ({0}) ", ToIdList(_deskQuery.RemoveId_All));
            }

            if (!string.IsNullOrEmpty(_deskQuery.DeskName))
            {
                // Spaces are removed from the name and quotes are doubled, then it is used as a
                // case-insensitive regex match. Regex metacharacters in the name stay active.
                sb_where.AppendFormat(" and a.Name ~* '.*{0}.*'", _deskQuery.DeskName.Replace(" ", "").Replace("'", "''"));
            }

            string strWhere = sb_where.ToString();
            if (strWhere != "")
            {
                strWhere = strWhere.Substring(4);
            }

            filter.Where = strWhere;
            return filter;
        }
        #endregion


        /// <summary>
        /// Tells the row converter to build the LockedInfo object from the Locked_* columns using
        /// the locked mapping.
        /// </summary>
        private List<CollapseData> GetCollapseConfig()
        {
            return new List<CollapseData>()
            {
                new CollapseData()
                {
                    PropertyName = "LockedInfo",
                    Mapping = m_tablelock_lockedMapping,
                    EmptyField = "",
                    EmptyValue = ""
                }
            };
        }

        private DataRow CreateTableLockRow(SQLiteMainLockData tableLockData, DbTransaction _trans)
        {
            DataRow row = ComEntityBase.CreateRow("MainLocks", _trans);

            Table.SetValue(row, "TenantId", tableLockData.TenantId);
            Table.SetValue(row, "BranchId", tableLockData.BranchId);
            Table.SetValue(row, "Type", tableLockData.Type);
            Table.SetValue(row, "Mark", tableLockData.Mark);

            // A missing LockedInfo is created on the caller's object with the current work time,
            // so the input is changed as a side effect.
            if (tableLockData.LockedInfo == null)
            {
                tableLockData.LockedInfo = new SQLiteLockedData();
                tableLockData.LockedInfo.LockedTime = SysEnvironment.WorkTime;
            }

            Table.SetValue(row, "Locked_State", tableLockData.LockedInfo.State);
            Table.SetValue(row, "Locked_Reason", tableLockData.LockedInfo.Reason);
            Table.SetValue(row, "Locked_LockedTime", tableLockData.LockedInfo.LockedTime);
            Table.SetValue(row, "Locked_User", tableLockData.LockedInfo.User);
            Table.SetValue(row, "Locked_OperCode", tableLockData.LockedInfo.OperCode);
            Table.SetValue(row, "Locked_IP", tableLockData.LockedInfo.IP);

            return row;
        }

        private static string EscapeSqlValue(string value)
        {
            // Doubles single quotes for use inside a quoted SQL literal. A null value passes
            // through as null, and concatenation then turns it into an empty string.
            return value == null ? null : value.Replace("'", "''");
        }

        private static string ToIdList(string ids)
        {
            List<string> values = new List<string>();
            foreach (string item in ids.Split(','))
            {
                string text = item.Trim();
                if (text.Length == 0)
                {
                    continue;
                }
                long id = long.Parse(text, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture);
                values.Add(id.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            return string.Join(",", values.ToArray());
        }
    }
}
