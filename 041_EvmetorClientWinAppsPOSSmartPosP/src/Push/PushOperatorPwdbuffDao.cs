/*
 * Writes pushed operator records into the local Operators table and clears LoginLogs rows for
 * given operators. UpdateItem wraps ChangeOperator in WithSqliteTrans, logs any failure and
 * rethrows it. ChangeOperator replaces operators by deleting every row whose Id matches a record
 * and then saving a table built by CreateOperatorsTable, so it acts as delete-then-insert.
 * ChangeOperator and DeleteLoginLogs join a caller's transaction when one is passed, and otherwise
 * open, commit and dispose their own.
 */
using Microsoft.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Npgsql;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.DataExchange;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.DataExchange;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Push
{
    public class PushOperatorPwdbuffDao : PushBasebuffDao
    {
        /// <summary>
        /// Because a transaction is passed to ChangeOperator, its errors are rethrown rather than
        /// returned in ErrMessage, so they reach this catch and are logged and rethrown.
        /// </summary>
        public void UpdateItem(List<JObject> items)
        {
            try
            {
                WithSqliteTrans(_trans =>
                {
                    ChangeOperator(items, _trans);
                });
            }
            catch (Exception _ex)
            {
                errorLog(_ex);
                throw _ex;
            }

        }


        public SQLResult<List<JObject>> ChangeOperator(List<JObject> _items, NpgsqlTransaction _trans = null)
        {
            SQLResult<List<JObject>> _result = new SQLResult<List<JObject>>();

            // _isNewTrans records ownership: only an owned transaction is committed and disposed
            // here.
            bool _isNewTrans = false;
            NpgsqlConnection _conn = null;
            if (_trans == null)
            {
                _conn = SysConnection.GetNpgsqlConnectionSql();
                _trans = _conn.BeginTransaction();
                _isNewTrans = true;
            }

            try
            {
                // The deletes run before the save, so each record's old row is removed before its
                // new row is written.
                foreach (JObject _item in _items)
                {
                    string str = string.Format("Id='{0}'", _item["Id"].ToString().Replace("'", "''"));
                    ComEntityBase.Delete("Operators", str, _trans);
                }
                // 插入数据
                ComEntityBase.SaveTable(CreateOperatorsTable(_items, _trans), _trans);

                if (_isNewTrans)
                {
                    _trans.Commit();
                }

                // Data is set to the input list only after every step succeeded; on an owned
                // failure Data stays unset and ErrMessage carries the value returned by errorLog.
                _result.Data = _items;
            }
            catch (Exception _ex)
            {
                // Errors are reported through ErrMessage when this method owns the transaction;
                // inside a caller's transaction they are rethrown so the caller rolls back.
                if (_trans != null && _isNewTrans)
                {
                    _trans.Rollback();
                }

                _result.ErrMessage = errorLog(_ex);
                if (!_isNewTrans)
                {
                    throw;
                }
            }
            finally
            {
                if (_trans != null && _isNewTrans)
                {
                    _trans.Dispose();
                    _conn.Dispose();
                }
            }
            return _result;
        }


        public void DeleteLoginLogs(List<JObject> list, NpgsqlTransaction _trans = null)
        {
            bool _isNewTrans = false;
            NpgsqlConnection _conn = null;
            if (_trans == null)
            {
                _conn = SysConnection.GetNpgsqlConnectionSql();
                _trans = _conn.BeginTransaction();
                _isNewTrans = true;
            }

            try
            {
                foreach (JObject _obj in list)
                {
                    // Login logs are matched on both the operator id and the tenant taken from the
                    // record itself, unlike Operators rows, which take the tenant from the
                    // logged-in operator.
                    string _where = string.Format("OperId = '{0}' and TenantId = '{1}'"
                        , _obj["Id"].ToString().Replace("'", "''"), _obj["TenantId"].ToString().Replace("'", "''"));
                    ComEntityBase.Delete("LoginLogs", _where, _trans);
                }

                if (_isNewTrans)
                {
                    _trans.Commit();
                }
            }
            catch (Exception _ex)
            {
                // This rollback runs whether or not the transaction is owned, and the exception is
                // always rethrown after logging.
                if (_trans != null)
                    _trans.Rollback();
                errorLog(_ex);
                throw _ex;
            }
            finally
            {
                if (_trans != null && _isNewTrans)
                {
                    _trans.Dispose();
                    _conn.Dispose();
                }
            }
        }
        /// <summary>
        /// Builds a table with the Operators structure and one row per record. Tenant and branch
        /// fields come from the logged-in operator, EmployeeId repeats the record's Id, and
        /// DiscountAmount always starts at 0. An empty list yields the bare structure, so SaveTable
        /// gets no rows.
        /// </summary>
        private DataTable CreateOperatorsTable(List<JObject> jarr, NpgsqlTransaction trans)
        {
            DataTable structTable = ComEntityBase.GetTableStruct("Operators", trans);
            if (jarr.Count() <= 0)
            {
                return structTable;
            }
            foreach (JObject jo in jarr)
            {
                DataRow dr = structTable.NewRow();
                dr.SetValue("Id", jo["Id"].ToString());
                dr.SetValue("TenantId", SysEnvironment.LoginData.OperatorData.TenantId);
                dr.SetValue("TenantCode", SysEnvironment.LoginData.OperatorData.TenantCode);
                dr.SetValue("BranchId", SysEnvironment.LoginData.OperatorData.BranchId);
                dr.SetValue("BranchCode", SysEnvironment.LoginData.OperatorData.BranchCode);
                dr.SetValue("Code", jo["Code"].ToString());
                dr.SetValue("Name", jo["Name"].ToString());
                dr.SetValue("Password", jo["Password"].ToString());
                dr.SetValue("EmployeeId", jo["Id"].ToString());
                dr.SetValue("Status", jo["Status"].ToString());
                dr.SetValue("IsCashier", jo["IsCashier"].ToString());
                dr.SetValue("PosGrant", jo["PosGrant"].ToString());
                dr.SetValue("DiscountLimit", jo["DiscountLimit"].ToString());
                // A record without an ExemptLimit key gets the string 9999; any other key used
                // here that is missing makes ToString throw on null.
                dr.SetValue("ExemptLimit", jo["ExemptLimit"] == null ?   "9999" : jo["ExemptLimit"].ToString());
                dr.SetValue("DiscountAmount", 0);
                dr.SetValue("revision", jo["Revision"].ToString());
                structTable.Rows.Add(dr);
            }
            return structTable;
        }

    }
}
