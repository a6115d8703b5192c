/*
 * Reads and writes key/value parameters in the SQLite store through SQLiteSystemParmDao, and each
 * call builds its own DAO and query. The two GetValue overloads report a miss differently: one
 * returns the whole row or null, the other returns the value text or a caller default. SetValue
 * uses the row overload to choose between insert and update. Throughout, a tenant id below zero
 * means the logged-in operator's tenant.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPos.LocalDAL.SystemParm;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.SystemParme;
using Evmetor.Client.WinApps.POS.SmartLog;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.SystemParm.SQLite
{
    /// <summary>
    /// 老版的参数表，保存为SQLite文本，考虑可以加密处理（暂时没加密处理）
    /// </summary>
    public class SQLiteSystemParmProxy
    {
        public SQLiteSystemParmProxy()
        {
        }

        /// <summary>
        /// 根据条件查询参数
        /// </summary>
        /// <param name="_systemParmQuery"></param>
        /// <returns></returns>
        public SQLResult<Dictionary<string, string>> Select(SystemParmQuery _systemParmQuery)
        {
            // Returns the raw SQLResult, so the caller must check ErrMessage itself.
            return new SQLiteSystemParmDao().Select(_systemParmQuery);
        }

        /// <summary>
        /// 根据参数KeyId找对应参数配置
        /// </summary>
        /// <param name="_keyId"></param>
        /// <param name="_tenantId"></param>
        /// <returns></returns>
        public static SystemParmData GetValue(string _keyId, long _tenantId = -1)
        {
            SQLiteSystemParmDao _systemParmDao = new SQLiteSystemParmDao();

            // A negative _tenantId, the default -1, selects the logged-in operator's tenant; any
            // other value is cast to int.
            SystemParmQuery _systemParmQuery = new SystemParmQuery()
            {
                TenantId = _tenantId < 0 ? SysEnvironment.LoginData.OperatorData.TenantId : (int)_tenantId,
                KeyId = _keyId,
            };

            SQLResult<SystemParmData> _sqlResult = _systemParmDao.SelectById(_systemParmQuery);
            // A DAO error is reported as null, just like a row that does not exist, so callers
            // cannot tell the two apart.
            if (!string.IsNullOrEmpty(_sqlResult.ErrMessage))
            {
                return null;
            }

            return _sqlResult.Data;
        }


        /// <summary>
        /// 根据参数KeyId找对应参数配置
        /// </summary>
        /// <param name="_keyId">参数fk</param>
        /// <param name="_defaultValue">默认值</param>
        /// <returns></returns>
        public static string GetValue(string _keyId, string _defaultValue, long _tenantId = -1)
        {
            SQLiteSystemParmDao _systemParmDao = new SQLiteSystemParmDao();

            SystemParmQuery _systemParmQuery = new SystemParmQuery()
            {
                TenantId = _tenantId < 0 ? SysEnvironment.LoginData.OperatorData.TenantId : (int)_tenantId,
                KeyId = _keyId,
            };
            SQLResult<SystemParmData> _sqlResult = _systemParmDao.SelectById(_systemParmQuery);
            // An error and a missing row both fall back to _defaultValue; a row whose KeyValue is
            // empty is returned as is.
            if (!string.IsNullOrEmpty(_sqlResult.ErrMessage))
            {
                return _defaultValue;
            }
            if (null == _sqlResult.Data)
            {
                return _defaultValue;
            }

            return _sqlResult.Data.KeyValue;
        }

        /// <summary>
        /// 设置参数值
        /// </summary>
        /// <param name="_keyId"></param>
        /// <param name="_value"></param>
        /// <param name="_tenantId"></param>
        /// <returns></returns>
        public static bool SetValue(string _keyId, string _value, long _tenantId = -1)
        {
            SQLiteSystemParmDao _systemParmDao = new SQLiteSystemParmDao();

            // With a long tenant argument this binds to the row-returning overload; a null result,
            // from a missing row or a read error, sends control to the insert branch.
            SystemParmData _systemParmData = GetValue(_keyId, _tenantId);
            if (null == _systemParmData)
            {
                _systemParmData = new SystemParmData();
                _systemParmData.KeyId = _keyId;
                _systemParmData.KeyValue = _value;
                _systemParmData.TenantId = _tenantId < 0 ? SysEnvironment.LoginData.OperatorData.TenantId : (int)_tenantId;
                SQLResult<SystemParmData> _sqlResult = _systemParmDao.Insert(_systemParmData);
                if (!string.IsNullOrEmpty(_sqlResult.ErrMessage))
                {
                    // Failures are logged through GLog and reported as false rather than thrown.
                    GLog.Instance.WriteLog(_sqlResult.ErrMessage, GLogEnum.Error);
                    return false;
                }
            }
            else
            {
                // Writing the same value again is skipped and still returns true, so only changed
                // values reach the DAO.
                if (_systemParmData.KeyValue != _value)
                {
                    _systemParmData.KeyValue = _value;
                    SQLResult<string> _sqlResult = _systemParmDao.Update(_systemParmData);
                    if (!string.IsNullOrEmpty(_sqlResult.ErrMessage))
                    {
                        GLog.Instance.WriteLog(_sqlResult.ErrMessage, GLogEnum.Error);
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 获取销售日期
        /// </summary>
        /// <returns></returns>
        public static string GetSaleDate()
        {
            // Reads BillDate through SystemParmProxy, so this goes to SystemParmDao rather than
            // the SQLite DAO used by the rest of this class.
            string _date = SystemParmProxy.GetValue("BillDate", "");
            // A stored date parses to midnight, so today's date is also earlier than DateTime.Now
            // and is rewritten as today in yyyy-MM-dd form. Only a future date is returned as
            // stored, and text that DateTime.Parse cannot read throws.
            if (string.IsNullOrEmpty(_date) || DateTime.Parse(_date) < DateTime.Now)
            {
                _date = DateTime.Now.ToString("yyyy-MM-dd");
            }

            return _date;
        }
    }
}
