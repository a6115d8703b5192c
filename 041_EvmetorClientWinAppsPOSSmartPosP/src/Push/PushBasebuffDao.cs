/*
 * Provides shared helpers for classes that write pushed data into the local PostgreSQL store. The
 * helpers run a delegate inside one transaction, delete a row by id for the logged-in tenant, log
 * an error tagged with the calling method, and turn JSON tokens into strings, numbers and
 * formatted date text. WithSqliteTrans and DeleteDataById both commit on success and roll back on
 * an exception. WithSqliteTrans rethrows the exception, while DeleteDataById reports it in its
 * result. The numeric and string converters never throw for missing or unparseable values and fall
 * back to 0 or an empty string.
 */
using Microsoft.Common;
using Npgsql;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using System;
using System.Diagnostics;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Data.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Push
{
    /// <summary>
    /// The converters are protected, so only subclasses can call them.
    /// </summary>
    public class PushBasebuffDao
    {
        /// <summary>
        /// Receives the open transaction and must run all its commands on it, so that they commit
        /// or roll back together.
        /// </summary>
        public delegate void ExecuteSqlAction(Npgsql.NpgsqlTransaction tran);

        public void WithSqliteTrans(ExecuteSqlAction action)
        {

            using (Npgsql.NpgsqlTransaction tran = SysConnection.GetNpgsqlTransactionSQL())
            {
                try
                {
                    // Commit runs only if the action returns without throwing.
                    action.Invoke(tran);
                    tran.Commit();
                }
                catch (Exception)
                {
                    // Rollback undoes everything the action did, and the bare throw passes the
                    // original exception and its stack trace to the caller.
                    tran.Rollback();
                    throw;
                }
                finally
                {
                    tran.Dispose();
                }
            }
        }

        /// <summary>
        /// Deletes the row with a matching id from the given table, limited to the current
        /// operator's tenant or tenant 0. With no transaction passed, it opens its own connection
        /// and transaction, commits, and disposes both. With a caller's transaction, commit and
        /// disposal are left to the caller. Failures are written to ErrMessage instead of being
        /// thrown.
        /// </summary>
        public SQLResult<Boolean> DeleteDataById(string _tablename, string _id, NpgsqlTransaction _trans = null)
        {
            SQLResult<Boolean> _result = new SQLResult<Boolean>();
            bool _isRootTrans = false;

            NpgsqlConnection _conn = null;
            if (_trans == null)
            {
                _conn = SysConnection.GetNpgsqlConnectionSql();
                _trans = _conn.BeginTransaction();
                _isRootTrans = true;
            }

            try
            {
                // Single quotes in the id are doubled so it stays inside the SQL literal, and a
                // null id becomes an empty literal; for example, id a'b ends the clause as
                // id='a''b'.
                string whereStr = string.Format("(tenantId={0} or tenantId=0) and id='{1}'", (SysEnvironment.LoginData.OperatorData as BaseData).TenantId, (_id ?? "").Replace("'", "''"));

                ComEntityNpgsql.Delete(_tablename, whereStr, _trans);

                if (_isRootTrans)
                {
                    _trans.Commit();
                }
            }
            catch (Exception _ex)
            {
                if (_trans != null)
                {
                    _trans.Rollback();
                }
                // The message names the table and carries the exception text.
                _result.ErrMessage = "删除表[" + _tablename + "]数据出错:" + _ex.Message;
            }
            finally
            {
                // Only the transaction and connection this method created are disposed, so a
                // caller's transaction stays open for its owner.
                if (_trans != null && _isRootTrans)
                {
                    _trans.Dispose();

                    _conn.Dispose();
                }
            }

            return _result;
        }

        /// <summary>
        /// Builds text such as "error from Class.Method():message" that names the method which
        /// called errorLog, because frame 1 of a fresh StackTrace is the caller.
        /// </summary>
        public string errorLog(Exception ex = null)
        {
            string errLog = string.Empty;
            try
            {
                errLog = string.Format("error from {0}.{1}():{2}", new StackTrace().GetFrame(1).GetMethod().ReflectedType.Name, new StackTrace().GetFrame(1).GetMethod().Name, ex == null ? "" : ex.Message);
            }
            finally
            {
                // Because this is in finally, the log write happens even if building the text
                // threw; in that case errLog is still empty when it is written.
                GLog.Instance.WriteLog(errLog, GLogEnum.InstructionLog);
            }
            return errLog;
        }

        protected string ConvertJTokenToStr(JToken jToken)
        {
            string str = "";

            if (jToken != null)
            {
                str = jToken.ToString();
            }
            return str;
        }

        /// <summary>
        /// Maps "true" and "false" in any letter case to 1 and 0 and otherwise parses a short. Text
        /// such as "abc" or the out-of-range "70000" gives 0, because TryParse sets v to 0 on
        /// failure.
        /// </summary>
        protected short ConvertJTokenToShort(JToken jToken)
        {
            short v = 0;

            if (jToken != null && !string.IsNullOrEmpty(jToken.ToString()))
            {
                if (jToken.ToString().ToLower() == "true")
                {
                    v = 1;
                }
                else if (jToken.ToString().ToLower() == "false")
                {
                    v = 0;
                }
                else
                {
                    short.TryParse(jToken.ToString(), out v);
                }
            }
            return v;
        }

        protected decimal ConvertJTokenToDecimal(JToken jToken)
        {
            decimal v = 0;

            if (jToken != null && !string.IsNullOrEmpty(jToken.ToString()))
            {
                // Parsing follows the current culture's number format, and unparseable text leaves
                // 0.
                decimal.TryParse(jToken.ToString(), out v);
            }
            return v;
        }

        protected Int64 ConvertJTokenToLong(JToken jToken)
        {
            Int64 v = 0;

            if(jToken != null && !string.IsNullOrEmpty(jToken.ToString()))
            {
                Int64.TryParse(jToken.ToString(), out v);
            }
            return v;
        }

        /// <summary>
        /// Returns the date as 24-hour year-month-day hours:minutes:seconds text, or an empty
        /// string for a null or empty token. ToObject throws if the value cannot be read as a
        /// DateTime, and that exception reaches the caller.
        /// </summary>
        protected string ConvertJTokenToDateTime(JToken jToken)
        {
            string str = "";

            if (jToken != null && !string.IsNullOrEmpty(jToken.ToString()))
            {
                DateTime v = jToken.ToObject<DateTime>();
                str = v.ToString("yyyy-MM-dd HH:mm:ss");
            }
            return str;
        }
    }
}
