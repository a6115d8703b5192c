/*
 * Data access for the SysParms table over an Npgsql connection obtained on each call. Reads go
 * through GetSQL and GetFilter, which turn a SystemParmQuery into "SELECT * FROM SysParms WHERE
 * ..." with the values spliced into the text after EscapeSql doubles their quotes. The rows are
 * then converted into one SystemParmData, a list, or a key-to-value dictionary. Each write opens
 * its own transaction, commits on success and rolls back on any exception. Every method reports
 * failure by filling ErrMessage on the returned SQLResult rather than throwing, and disposes its
 * connection in finally.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using Microsoft.Common;
using Npgsql;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.SystemParme;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.SystemParm
{
    public class SystemParmDao
    {
        private readonly string m_sysParamsMapping = "";

        /// <summary>
        /// This is the base query for every read; GetSQL appends the WHERE body that GetFilter
        /// builds.
        /// </summary>
        private readonly string m_sysParamsSQL = @"SELECT * FROM SysParms";

        public SystemParmDao()
        {
        }

        /// <summary>
        /// Returns one SystemParmData built from the row that ComEntityBase.Select yields for the
        /// filtered query. Any exception, including one during conversion, becomes ErrMessage and
        /// leaves Data unassigned.
        /// </summary>
        public SQLResult<SystemParmData> SelectById(SystemParmQuery _systemParmQuery)
        {
            SQLResult<SystemParmData> _sqlResult = new SQLResult<SystemParmData>();
            DbConnection _conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                SQLStatementData _sqlStatementData = this.GetSQL(_systemParmQuery, _conn);
                SystemParmData _systemParmData = Table.ConvertRowToData< SystemParmData>(ComEntityBase.Select(_sqlStatementData.SQL, _sqlStatementData.Parameters, _conn, false).Row, m_sysParamsMapping, null);
                _sqlResult.Data = _systemParmData;
            }
            catch (Exception ex)
            {
                _sqlResult.ErrMessage = "error from SysParamsDao.Select():" + ex.Message;
            }
            finally
            {
                // Dispose runs on both the success and the failure path, so no connection outlives
                // the call.
                _conn.Dispose();
            }

            return _sqlResult;
        }

        /// <summary>
        /// Uses the same filter as SelectById but converts the whole result table, so the shared
        /// row and the per-client rows of one key can both appear.
        /// </summary>
        public SQLResult<List<SystemParmData>> SelectAll(SystemParmQuery _systemParmQuery)
        {
            SQLResult<List<SystemParmData>> _sqlResult = new SQLResult<List<SystemParmData>>();
            DbConnection _conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                SQLStatementData _sqlStatementData = this.GetSQL(_systemParmQuery, _conn);
                List < SystemParmData > _listSystemParmData = Table.ConvertTableToList<SystemParmData>(ComEntitySQL.Select(_sqlStatementData.SQL, _sqlStatementData.Parameters, _conn).Table,  m_sysParamsMapping, null);
                _sqlResult.Data = _listSystemParmData;
            }
            catch (Exception ex)
            {
                _sqlResult.ErrMessage = "error from SysParamsDao.SelectAll():" + ex.Message;
            }
            finally
            {
                _conn.Dispose();
            }
            return _sqlResult;
        }

        /// <summary>
        /// Collapses rows into a KeyId-to-KeyValue map. Data is created before the query runs, so
        /// an error still returns an empty, non-null dictionary.
        /// </summary>
        public SQLResult<Dictionary<string,string>> Select(SystemParmQuery _systemParmQuery)
        {
            SQLResult<Dictionary<string, string>> _sqlResult = new SQLResult<Dictionary<string, string>>();
            _sqlResult.Data = new Dictionary<string, string>();
            DbConnection _conn = SysConnection.GetNpgsqlConnectionSql();
            try
            {
                SQLStatementData _sqlStatementData = this.GetSQL(_systemParmQuery, _conn);
                List<SystemParmData> _listSystemParmData = Table.ConvertTableToList<SystemParmData>(ComEntitySQL.Select(_sqlStatementData.SQL, _sqlStatementData.Parameters, _conn).Table, m_sysParamsMapping, null);
                // When two rows both carry a client IP, the later one in result order wins, and
                // the base query sets no ordering.
                foreach (SystemParmData _systemParmData in _listSystemParmData)
                {
                    // A row for this terminal's client IP takes precedence over the shared row
                    // for the same key.
                    if (!_sqlResult.Data.ContainsKey(_systemParmData.KeyId))
                    {
                        _sqlResult.Data.Add(_systemParmData.KeyId, _systemParmData.KeyValue);
                    }
                    else if (!string.IsNullOrEmpty(_systemParmData.ClientIP))
                    {
                        _sqlResult.Data[_systemParmData.KeyId] = _systemParmData.KeyValue;
                    }
                }
            }
            catch (Exception ex)
            {
                _sqlResult.ErrMessage = "error from SysParamsDao.Select():" + ex.Message;
            }
            finally
            {
                _conn.Dispose();
            }
            return _sqlResult;
        }

        /// <summary>
        /// Acts as a replace: rows for the same tenant and key are deleted and the new row is
        /// inserted in one transaction, so either both happen or neither does.
        /// </summary>
        public SQLResult<SystemParmData> Insert(SystemParmData _systemParmeData)
        {
            SQLResult<SystemParmData> _sqlResult = new SQLResult<SystemParmData>();
            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction _trans = _conn.BeginTransaction())
                {
                    try
                    {
                        string _where = string.Format("TenantId = {0} and KeyId = '{1}'", _systemParmeData.TenantId, EscapeSql(_systemParmeData.KeyId));
                        // Without a client IP the delete is not narrowed, so every client's row
                        // for the key is removed before the shared row is inserted.
                        if (!string.IsNullOrEmpty(_systemParmeData.ClientIP))
                        {
                            _where += string.Format(" and ClientIP = '{0}' ", EscapeSql(_systemParmeData.ClientIP));
                        }
                        ComEntityBase.Delete("SysParms", _where, _trans);
                        ComEntityNpgsql.Insert(this.CreateSystemParmeRow(_systemParmeData, _trans), _trans);
                        _trans.Commit();
                        // Data is set only after the commit. On failure it stays unassigned and
                        // ErrMessage carries the exception text.
                        _sqlResult.Data = _systemParmeData;
                    }
                    catch (Exception ex)
                    {
                        if (_trans != null)
                        {
                            _trans.Rollback();
                        }
                        _sqlResult.ErrMessage = "error from SystemParmeDao.Insert()" + ex.Message;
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
            return _sqlResult;
        }

        /// <summary>
        /// 存储数据
        /// </summary>
        /// <param name="systemParmeDataList"></param>
        /// <returns></returns>
        public SQLResult<SystemParmData> InsertList(List<SystemParmData> systemParmeDataList)
        {
            var _sqlResult = new SQLResult<SystemParmData>();
            using (var _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (var _trans = _conn.BeginTransaction())
                {
                    try
                    {
                        // Each key has its quotes doubled and is wrapped in quotes; for example,
                        // keys A and it's give 'A','it''s' for the IN list.
                        var idString = systemParmeDataList.Select(x=>"'"+EscapeSql(x.KeyId)+"'").ToList();

                        var KeyIds = string.Join(",",idString);
                        var _where = string.Format("TenantId = {0} and KeyId in ({1})", systemParmeDataList[0].TenantId, KeyIds);
                        ComEntityBase.Delete("SysParms", _where, _trans);
                        var sqlList = new List<string>();
                        foreach (var _systemParmeData in systemParmeDataList)
                        {
                            // A null ClientIP or KeyValue comes back from EscapeSql as null and
                            // interpolates as empty text, giving '' in the statement, which
                            // matches the empty string that CreateSystemParmeRow stores.
                            var sql =
                                $"INSERT INTO SysParms  (TenantId,KeyId,KeyValue,ClientIP,IsOnline,Category) VALUES" +
                                $" ({_systemParmeData.TenantId},'{EscapeSql(_systemParmeData.KeyId)}','{EscapeSql(_systemParmeData.KeyValue)}','{EscapeSql(_systemParmeData.ClientIP)}',{_systemParmeData.IsOnline},{(int)_systemParmeData.Category})";
                            sqlList.Add(sql);
                        }

                        // All inserts run as one command in the transaction, so any failing
                        // statement throws and the delete is rolled back as well.
                        ComEntityBase.Execute(string.Join(";",sqlList), _trans);
                        _trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        if (_trans != null)
                        {
                            _trans.Rollback();
                        }
                        _sqlResult.ErrMessage = "error from SystemParmeDao.InsertList()" + ex.Message;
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
            return _sqlResult;
            
        }

        /// <summary>
        /// Writes every column from CreateSystemParmeRow onto the rows matched by tenant and key,
        /// narrowed by client IP only when one is given. Data is left unassigned even on success.
        /// </summary>
        public SQLResult<string> Update(SystemParmData _systemParmeData)
        {
            SQLResult<string> _sqlResult = new SQLResult<string>();
            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction _trans = _conn.BeginTransaction())
                {
                    try
                    {
                        string _where = string.Format(" TenantId = {0} and KeyId = '{1}' ", _systemParmeData.TenantId, EscapeSql(_systemParmeData.KeyId));
                        if (!string.IsNullOrEmpty(_systemParmeData.ClientIP))
                        {
                            _where += string.Format(" and ClientIP = '{0}' ", EscapeSql(_systemParmeData.ClientIP));
                        }
                        ComEntityBase.Update(this.CreateSystemParmeRow(_systemParmeData, _trans), _where, _trans);
                        _trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        if (_trans != null)
                        {
                            _trans.Rollback();
                        }
                        _sqlResult.ErrMessage = "error from SysParamsDao.Update()" + ex.Message;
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
            return _sqlResult;
        }

        /// <summary>
        /// Changes only KeyValue, on every row of the tenant and key whatever its ClientIP, inside
        /// its own transaction.
        /// </summary>
        public SQLResult<string> UpdateAll(SystemParmData _systemParmeData)
        {
            SQLResult<string> _sqlResult = new SQLResult<string>();
            using (NpgsqlConnection _conn = SysConnection.GetNpgsqlConnectionSql())
            {
                using (NpgsqlTransaction _trans = _conn.BeginTransaction())
                {
                    try
                    {
                        string _where = string.Format(" TenantId = {0} and KeyId = '{1}' ", _systemParmeData.TenantId, EscapeSql(_systemParmeData.KeyId));
                        // A null KeyValue formats as empty text, so the column becomes ''.
                        ComEntityBase.Execute(string.Format("update SysParms set KeyValue='{0}' where {1}", EscapeSql(_systemParmeData.KeyValue), _where), _trans);
                        _trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        if (_trans != null)
                        {
                            _trans.Rollback();
                        }
                        _sqlResult.ErrMessage = "error from SysParamsDao.Update()" + ex.Message;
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
            return _sqlResult;
        }

        private SQLStatementData GetSQL(SystemParmQuery _systemParmQuery, DbConnection _conn)
        {
            // The base query contains no braces, so string.Format returns it unchanged.
            string Sql = string.Format(this.m_sysParamsSQL);
            SQLFilterData _sqlFilterData = this.GetFilter(_systemParmQuery, _conn);
            if (_sqlFilterData != null && !string.IsNullOrEmpty(_sqlFilterData.Where))
            {
                Sql = Sql + " WHERE " + _sqlFilterData.Where;
            }
            SQLStatementData _SQLStatement = new SQLStatementData();
            _SQLStatement.SQL = Sql;
            // Parameters are copied from the filter, but GetFilter does not set them; every filter
            // value is already written into the SQL text.
            if (_sqlFilterData != null)
            {
                _SQLStatement.Parameters = _sqlFilterData.Parameters;
            }
            return _SQLStatement;
        }

        /// <summary>
        /// Builds a WHERE body from the query fields that are set, each added as " and ...". A null
        /// query gives null, and GetSQL then runs the bare SELECT.
        /// </summary>
        private SQLFilterData GetFilter(SystemParmQuery _systemParmQuery, DbConnection _conn)
        {
            if (_systemParmQuery == null)
            {
                return null;
            }
            SQLFilterData _sqlFilterData = new SQLFilterData();
            StringBuilder wherestr = new StringBuilder();
            if (!string.IsNullOrEmpty(_systemParmQuery.Where))
            {
                wherestr.Append(_systemParmQuery.Where);
            }
            // A tenant id of zero or below adds no clause, so rows of all tenants match.
            if (_systemParmQuery.TenantId > 0)
            {
                wherestr.Append(" and TenantId = " + _systemParmQuery.TenantId);
            }
            // A positive Category takes precedence over CategoryStr, and the CategoryStr text goes
            // into the IN list exactly as given.
            if (_systemParmQuery.Category > 0)
            {
                wherestr.Append(" and Category = " + _systemParmQuery.Category);
            }
            else if (!string.IsNullOrWhiteSpace(_systemParmQuery.CategoryStr))
            {
                wherestr.Append(" and Category in (" + _systemParmQuery.CategoryStr + ")");
            }
            // One of these two branches always runs, so the filter is never empty for a non-null
            // query. Without an explicit client IP, the rows matched are the shared ones (empty or
            // null ClientIP) plus those stored under this machine's local IP or client GUID.
            if (!string.IsNullOrEmpty(_systemParmQuery.ClientIP))
            {
                wherestr.Append(string.Format(" and ClientIP = '{0}' ", EscapeSql(_systemParmQuery.ClientIP)));
            }
            else
            {
                wherestr.Append(string.Format(" and (ClientIP = '' or ClientIP is null or ClientIP = '{0}' or ClientIP = '{1}' ) ", SysTool.GetLocalIp(), SysTool.GetClientGuid()));
            }
            if (!string.IsNullOrEmpty(_systemParmQuery.KeyId))
            {
                // Action picks how the key is matched. "like" adds the AUTHPAY_ prefix, so KeyId
                // WX gives "KeyId like 'AUTHPAY_WX%'". "Pay" and "all" do a plain prefix match.
                // Any other value, including null, gives an exact match.
                if (_systemParmQuery.Action == "like")
                {
                    wherestr.AppendFormat(" and KeyId like 'AUTHPAY_{0}%'", EscapeSql(_systemParmQuery.KeyId));
                }
                else 
                    if (_systemParmQuery.Action == "Pay")
                {
                    wherestr.AppendFormat(" and KeyId like '{0}%'", EscapeSql(_systemParmQuery.KeyId));
                }
                else if(_systemParmQuery.Action == "all")
                {
                    wherestr.AppendFormat(" and KeyId like '{0}%'", EscapeSql(_systemParmQuery.KeyId));
                }
                else
                {
                    wherestr.Append(" and KeyId = '" + EscapeSql(_systemParmQuery.KeyId) + "'");
                }
            }
            if (!string.IsNullOrEmpty(_systemParmQuery.KeyIds))
            {
                // KeyIds is one comma-separated string. After the quotes are doubled, each comma
                // becomes ',' so that every id is quoted; for example, A,B gives "KeyId
                // in('A','B')".
                wherestr.AppendFormat(" and KeyId in({0})", "'" + EscapeSql(_systemParmQuery.KeyIds).Replace(",", "','") + "'");
            }
            string _where = wherestr.ToString();
            if (_where != "")
            {
                // Substring(4) drops the first four characters, which is the " and" of the first
                // clause. For example, " and TenantId = 5 and ..." becomes " TenantId = 5 and
                // ...".
                _where = _where.Substring(4);
            }
            _sqlFilterData.Where = _where;
            return _sqlFilterData;
        }

        /// <summary>
        /// 由SystemParmeData创建DataRow。
        /// </summary>
        /// <param name="_systemParmeData"></param>
        /// <returns></returns>
        private DataRow CreateSystemParmeRow(SystemParmData _systemParmeData, NpgsqlTransaction _conn)
        {
            // The row comes from ComEntityBase.CreateRow for SysParms on the given transaction. A
            // null ClientIP is stored as an empty string, so shared rows are written as '' rather
            // than null, and Category is stored as its integer value.
            DataRow _dataRow = ComEntityBase.CreateRow("SysParms", _conn);
            Table.SetValue(_dataRow, "TenantId", _systemParmeData.TenantId);
            Table.SetValue(_dataRow, "KeyId", _systemParmeData.KeyId);
            Table.SetValue(_dataRow, "KeyValue", _systemParmeData.KeyValue);
            Table.SetValue(_dataRow, "ClientIP", _systemParmeData.ClientIP ?? "");
            Table.SetValue(_dataRow, "IsOnline", _systemParmeData.IsOnline);
            Table.SetValue(_dataRow, "Category", (int)_systemParmeData.Category);
            return _dataRow;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="_value"></param>
        /// <returns></returns>
        private static string EscapeSql(string _value)
        {
            // Doubles every single quote so the value stays inside its quoted literal; for
            // example, it's becomes it''s. Null stays null.
            return _value == null ? null : _value.Replace("'", "''");
        }

    }
}
