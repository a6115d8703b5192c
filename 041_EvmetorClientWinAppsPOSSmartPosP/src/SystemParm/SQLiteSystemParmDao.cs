/*
 * Data access for the SysParms table in the local SQLite database. Each public method opens its
 * own connection through SysConnection. The reads share GetSQL and GetFilter, which turn a
 * SystemParmQuery into a SELECT whose WHERE clause is assembled as text. The writes run inside a
 * transaction that is rolled back when an exception is thrown in its try block. Exceptions inside
 * those try blocks are caught and returned as a message in SQLResult.ErrMessage, which callers
 * check instead of catching. Values placed inside single quotes pass through EscapeSql first.
 */
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.SystemParme;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.SystemParm
{
    public class SQLiteSystemParmDao
    {
        private readonly string m_sysParamsMapping = "";
        /// <summary>
        /// Every read starts from this unfiltered SELECT, and GetSQL appends the WHERE clause.
        /// </summary>
        private readonly string m_sysParamsSQL = "SELECT * FROM SysParms";

        /// <summary>
        /// 查询本地配置项
        /// </summary>
        public SQLResult<List<SystemParmData>> SelectAll(SystemParmQuery _systemParmQuery)
        {
            // If an exception is thrown, Data stays unset and only ErrMessage is filled.
            SQLResult<List<SystemParmData>> _result = new SQLResult<List<SystemParmData>>();
            using (DbConnection _conn = SysConnection.GetSQLiteConnectionSQL())
            {
                try
                {
                    SQLStatementData _sp = GetSQL(_systemParmQuery, _conn);
                    List<SystemParmData> _data = Table.ConvertTableToList<SystemParmData>(ComEntitySQLite.Select(_sp.SQL, _sp.Parameters, _conn).Table, m_sysParamsMapping);
                    _result.Data = _data;
                }
                catch (Exception _ex)
                {
                    _result.ErrMessage = "error from SysParamsDao.SelectAll():" + _ex.Message;

                }
                finally
                {
                    _conn.Dispose();
                }
            }
            return _result;
        }
        /// <summary>
        /// 查询本地配置项
        /// </summary>
        public SQLResult<SystemParmData> SelectById(SystemParmQuery _systemParmQuery)
        {
            SQLResult<SystemParmData> _result = new SQLResult<SystemParmData>();
            using (DbConnection _conn = SysConnection.GetSQLiteConnectionSQL())
            {
                try
                {
                    SQLStatementData _sp = GetSQL(_systemParmQuery, _conn);
                    var _data = Table.ConvertRowToData<SystemParmData>(ComEntityBase.Select(_sp.SQL, _sp.Parameters, _conn, false).Row, m_sysParamsMapping);
                    _result.Data = _data;
                    // When a positive tenant has no row, the query is rebuilt with TenantId 0.
                    // GetFilter turns that into TenantId in (-1,0,0), so a shared row stored under
                    // 0 or -1 is returned instead. Example: tenant 12 has no row for a key, so the
                    // second query looks at tenants -1 and 0.
                    if (_data == null && _systemParmQuery.TenantId > 0)
                    {
                        // GetFilter reads the tenant from the query object, so the tenant must be
                        // changed there before the SQL is rebuilt.
                        _systemParmQuery.TenantId = 0;
                        _sp = GetSQL(_systemParmQuery, _conn);
                        _data = Table.ConvertRowToData<SystemParmData>(ComEntityBase.Select(_sp.SQL, _sp.Parameters, _conn, false).Row, m_sysParamsMapping);
                        _result.Data = _data;
                    }
                }
                catch (Exception _ex)
                {
                    _result.ErrMessage = "error from SQLiteSystemParmDao.Select():" + _ex.Message;

                }
                finally
                {
                    _conn.Dispose();
                }
            }
            return _result;
        }

        /// <summary>
        /// 查询本地配置项
        /// </summary>
        public SQLResult<Dictionary<string, string>> Select(SystemParmQuery _systemParmQuery)
        {
            // Data starts as an empty dictionary, so an error or an empty match still returns a
            // non-null dictionary.
            SQLResult<Dictionary<string, string>> _result = new SQLResult<Dictionary<string, string>>() { Data = new Dictionary<string, string>() };
            using (DbConnection _conn = SysConnection.GetSQLiteConnectionSQL())
            {
                try
                {
                    SQLStatementData _sp = GetSQL(_systemParmQuery, _conn);
                    List<SystemParmData> _data = Table.ConvertTableToList<SystemParmData>(ComEntitySQLite.Select(_sp.SQL, _sp.Parameters, _conn).Table, m_sysParamsMapping);
                    foreach (var __data in _data)
                    {
                        // Dictionary.Add throws on a repeated KeyId, for example the same key
                        // stored under both tenant -1 and tenant 0. The catch then sets
                        // ErrMessage, and Data keeps the entries added before the repeat.
                        _result.Data.Add(__data.KeyId, __data.KeyValue);
                    }
                }
                catch (Exception _ex)
                {
                    _result.ErrMessage = "error from SQLiteSystemParmDao.Select():" + _ex.Message;

                }
                finally
                {
                    _conn.Dispose();
                }
            }
            return _result;
        }

        /// <summary>
        /// 插入
        /// </summary>
        public SQLResult<SystemParmData> Insert(SystemParmData _systemParmeData)
        {
            SQLResult<SystemParmData> _result = new SQLResult<SystemParmData>();
            using (DbConnection _conn = SysConnection.GetSQLiteConnectionSQL())
            {
                using (DbTransaction _tran = _conn.BeginTransaction())
                {
                    try
                    {
                        // The existing row for this tenant and key is deleted inside the same
                        // transaction as the insert. This leaves one row for the pair, and a
                        // failed insert rolls the delete back.
                        string _condition =
                           string.Format("TenantId = {0} and KeyId = '{1}'", _systemParmeData.TenantId, EscapeSql(_systemParmeData.KeyId));
                        ComEntityBase.Delete("SysParms", _condition, _tran);

                        // The same transaction is passed to both row creation and the insert, so
                        // both run on the connection that owns it.
                        ComEntitySQLite.Insert(CreateSystemParmeRow(_systemParmeData, _tran as System.Data.SQLite.SQLiteTransaction),
                            _tran as System.Data.SQLite.SQLiteTransaction);
                        _tran.Commit();
                        // Data is set only after a successful commit, so it stays unset on
                        // failure.
                        _result.Data = _systemParmeData;
                    }
                    catch (Exception _ex)
                    {
                        if (_tran != null)
                        {
                            _tran.Rollback();
                        }
                        _result.ErrMessage = "error from SystemParmeDao.Insert()" + _ex.Message;
                    }
                    finally
                    {
                        if (_tran != null)
                        {
                            _tran.Dispose();
                        }
                        _conn.Dispose();
                    }
                }
            }
            return _result;
        }

        /// <summary>
        /// 插入
        /// </summary>
        public SQLResult<SystemParmData> InsertList(List<SystemParmData> systemParmeDataList)
        {
            SQLResult<SystemParmData> _result = new SQLResult<SystemParmData>();
            using (DbConnection _conn = SysConnection.GetSQLiteConnectionSQL())
            {
                using (DbTransaction _tran = _conn.BeginTransaction())
                {
                    try
                    {
                        // Each KeyId is escaped and quoted for the IN list: keys A and B'C become
                        // 'A','B''C'.
                        var _KeyIDs = systemParmeDataList.Select(x => { return "'" + EscapeSql(x.KeyId) + "'"; }).ToList();
                        var _KeyIds = string.Join(",", _KeyIDs);
                        string _condition =
                           string.Format("TenantId = {0} and KeyId in ({1})", systemParmeDataList[0].TenantId, _KeyIds);
                        ComEntityBase.Delete("SysParms", _condition, _tran);
                        List<string> _sqlList = new List<string>();
                        foreach (SystemParmData systemParmeData in systemParmeDataList)
                        {
                            // Unlike Insert, each statement is built as text and also writes
                            // ClientIP. Text columns are escaped, and numeric columns are
                            // formatted directly.
                            string _insertSql = "INSERT INTO SysParms"
                                           + "  (TenantId,KeyId,KeyValue,ClientIP,IsOnline,Category)" + " VALUES"
                                           + string.Format(" ({0},'{1}','{2}','{3}',{4},{5})",
                                               systemParmeData.TenantId,
                                               EscapeSql(systemParmeData.KeyId),
                                               EscapeSql(systemParmeData.KeyValue),
                                               EscapeSql(systemParmeData.ClientIP), systemParmeData.IsOnline,
                                               (int)systemParmeData.Category);

                            _sqlList.Add(_insertSql);

                        }
                        // All inserts run as one semicolon-joined batch in the transaction. If the
                        // batch throws, the rollback undoes the delete and any inserts that
                        // already ran.
                        ComEntityBase.Execute(string.Join(";", _sqlList), _tran);

                        _tran.Commit();
                    }
                    catch (Exception _ex)
                    {
                        if (_tran != null)
                        {
                            _tran.Rollback();
                        }
                        // Data is never set by this method, so callers learn the outcome only from
                        // ErrMessage.
                        _result.ErrMessage = "error from SystemParmeDao.InsertList()" + _ex.Message;
                    }
                    finally
                    {
                        if (_tran != null)
                        {
                            _tran.Dispose();
                        }
                        _conn.Dispose();
                    }
                }
            }
            return _result;
        }

        /// <summary>
        /// 更新
        /// </summary>
        public SQLResult<string> Update(SystemParmData _systemParmeData)
        {
            SQLResult<string> _result = new SQLResult<string>();
            using (DbConnection _conn = SysConnection.GetSQLiteConnectionSQL())
            {
                using (DbTransaction _tran = _conn.BeginTransaction())
                {
                    try
                    {
                        // Rows are matched by tenant and key, so updating a tenant that has no row
                        // of its own changes nothing.
                        string _condition = string.Format(" TenantId = {0} and KeyId = '{1}' ", _systemParmeData.TenantId, EscapeSql(_systemParmeData.KeyId));
                        ComEntityBase.Update(CreateSystemParmeRow(_systemParmeData, _tran as System.Data.SQLite.SQLiteTransaction), _condition,
                            _tran);
                        _tran.Commit();
                    }
                    catch (Exception _ex)
                    {
                        if (_tran != null)
                        {
                            _tran.Rollback();
                        }
                        _result.ErrMessage = "error from SQLiteSystemParmDao.Update()" + _ex.Message;
                    }
                    finally
                    {
                        if (_tran != null)
                        {
                            _tran.Dispose();
                        }
                        _conn.Dispose();
                    }
                }
            }
            return _result;
        }

        /// <summary>
        /// 生产SQL
        /// </summary>
        private SQLStatementData GetSQL(SystemParmQuery _systemParmQuery, DbConnection _conn)
        {
            string _sql = string.Format(this.m_sysParamsSQL);
            SQLFilterData _filter = GetFilter(_systemParmQuery, _conn);
            // A non-null query always yields a TenantId clause, so every non-null query gets a
            // WHERE.
            if (_filter != null && !string.IsNullOrEmpty(_filter.Where))
            {
                _sql += " WHERE " + _filter.Where;
            }
            SQLStatementData _result = new SQLStatementData();
            _result.SQL = _sql;
            if (_filter != null)
            {
                _result.Parameters = _filter.Parameters;
            }
            return _result;
        }

        /// <summary>
        /// 获得查询条件
        /// </summary>
        private SQLFilterData GetFilter(SystemParmQuery _systemParmQuery, DbConnection _conn)
        {
            // A null query yields no filter, so GetSQL selects the whole table.
            if (_systemParmQuery == null)
            {
                return null;
            }
            SQLFilterData _filterData = new SQLFilterData();
            StringBuilder _condSql = new StringBuilder();
            // A custom Where is placed first, so its first four characters are the ones the final
            // Substring removes. Each clause below starts with " and" so the pieces join
            // correctly.
            if (!string.IsNullOrEmpty(_systemParmQuery.Where))
            {
                _condSql.Append(_systemParmQuery.Where);
            }

            // A positive tenant matches exactly. Zero or a negative value also matches the shared
            // tenants: 0 gives TenantId in (-1,0,0), and -3 gives TenantId in (-1,0,-3).
            if (_systemParmQuery.TenantId > 0)
            {
                _condSql.Append(" and TenantId = " + _systemParmQuery.TenantId.ToString());
            }
            else
            {
                _condSql.Append(" and TenantId in (-1,0," + _systemParmQuery.TenantId.ToString() + ")");
            }

            // A positive Category takes precedence over CategoryStr. CategoryStr is inserted into
            // the IN list exactly as given.
            if (_systemParmQuery.Category > 0)
            {
                _condSql.Append(" and Category = " + _systemParmQuery.Category.ToString());
            }
            else if (!string.IsNullOrWhiteSpace(_systemParmQuery.CategoryStr))
            {
                _condSql.Append(" and Category in (" + _systemParmQuery.CategoryStr + ")");
            }

            //增加自定义条件
            if (!string.IsNullOrEmpty(_systemParmQuery.KeyId))
            {
                // Action picks the match. "like" prefixes the key with AUTHPAY_ and matches by
                // prefix, "all" matches any key starting with the value, and anything else matches
                // exactly. For example, KeyId X with "like" gives KeyId like 'AUTHPAY_X%'.
                if (_systemParmQuery.Action == "like")
                {
                    _condSql.AppendFormat(" and KeyId like 'AUTHPAY_{0}%'", EscapeSql(_systemParmQuery.KeyId));
                }
                else if (_systemParmQuery.Action == "all")
                {
                    _condSql.AppendFormat(" and KeyId like '{0}%'", EscapeSql(_systemParmQuery.KeyId));
                }
                else
                {
                    _condSql.Append(" and KeyId = '" + EscapeSql(_systemParmQuery.KeyId) + "'");
                }
            }

            if (!string.IsNullOrEmpty(_systemParmQuery.KeyIds))
            {
                // KeyIds is a comma-separated list. Escaping happens before the commas become
                // quote separators, so a,b becomes 'a','b'.
                _condSql.AppendFormat(" and KeyId in({0})", "'" + EscapeSql(_systemParmQuery.KeyIds).Replace(",", "','") + "'");
            }
            string _condSqlStr = _condSql.ToString();
            // A TenantId clause is always appended above, so this string is never empty here.
            if (_condSqlStr != "")
            {
                // Substring(4) strips " and" but keeps the space after it, so " and TenantId = 5"
                // becomes " TenantId = 5".
                _condSqlStr = _condSqlStr.Substring(4);//去掉首位的and关键字。
            }
            _filterData.Where = _condSqlStr;
            return _filterData;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string _value)
        {
            // Doubling single quotes keeps a value inside its SQL string literal. Null is returned
            // unchanged, and string.Format renders it as empty text.
            return _value == null ? null : _value.Replace("'", "''");
        }

        #region system params

        /// <summary>
        /// Creats a new dataRow object of SystemParme.
        /// </summary>
        /// <param name="_systemParmeData">New SystemParme data object</param>
        /// <param name="_conn">transaction object</param>
        /// <returns>Returns DataRow of SystemParme.</returns>
        private DataRow CreateSystemParmeRow(SystemParmData _systemParmeData, System.Data.SQLite.SQLiteTransaction _conn)
        {
            // The row is created for SysParms under the given transaction. Only the five columns
            // set below receive values, so ClientIP is not written on the Insert and Update paths.
            DataRow _row = ComEntityBase.CreateRow("SysParms", _conn);

            Table.SetValue(_row, "TenantId", _systemParmeData.TenantId);
            Table.SetValue(_row, "KeyId", _systemParmeData.KeyId);
            Table.SetValue(_row, "KeyValue", _systemParmeData.KeyValue);
            Table.SetValue(_row, "IsOnline", _systemParmeData.IsOnline);
            Table.SetValue(_row, "Category", _systemParmeData.Category);

            return _row;
        }

        #endregion

    }
}
