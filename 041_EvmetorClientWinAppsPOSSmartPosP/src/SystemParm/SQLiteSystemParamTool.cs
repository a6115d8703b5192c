/*
 * Reads and writes system parameter rows in the local POS database. It does this by filling
 * SystemParmQuery objects and passing them to SQLiteSystemParmDao, which runs the SQLite queries.
 * Reads turn a DAO error into null or into a supplied default rather than an exception. A negative
 * tenant argument stands for the logged-in operator's tenant. SetValue builds on GetValue: it
 * looks the key up first, updates the row in place only when it belongs to the requested tenant,
 * and otherwise inserts a new row.
 */
using System.Collections.Generic;
using System.Linq;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.SystemParme;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.Common;
using EasyConfig;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.SystemParm
{
    public class SQLiteSystemParamTool
    {
        /// <summary>
        /// 获取全部
        /// </summary>
        public static List<SystemParmData> GetValueAll(long _tenantId,int _isOnline,int _category)
        {
            // A category of 0 or below adds no category condition in the DAO, so every category
            // for the tenant is read before the online filter runs.
            SystemParmQuery _query = new SystemParmQuery();
            _query.TenantId = (int)_tenantId;
            _query.Category = _category;            

            SQLiteSystemParmDao _dao = new SQLiteSystemParmDao();
            var _result = _dao.SelectAll(_query);
            // Any DAO error becomes a null return and its message is dropped.
            if (!string.IsNullOrEmpty(_result.ErrMessage))
            {
                return null;
            }
            if (_result.Data!=null && _result.Data.Any())
            {
                // IsOnline is filtered in memory after the query; with _isOnline 1, only rows
                // whose IsOnline is 1 are kept.
                _result.Data = _result.Data.FindAll(c => c.IsOnline == _isOnline);
              
            }
            return _result.Data;

        }

        public static List<SystemParmData> GetValueAll(long _tenantId, int _isOnline, string _categoryStr)
        {
            SystemParmQuery _query = new SystemParmQuery();
            _query.TenantId = (int)_tenantId;
            // Category stays 0, so the DAO uses CategoryStr and splices it into an IN list: "1,2"
            // selects Category in (1,2).
            _query.CategoryStr = _categoryStr;


            SQLiteSystemParmDao _dao = new SQLiteSystemParmDao();
            var _result = _dao.SelectAll(_query);
            if (!string.IsNullOrEmpty(_result.ErrMessage))
            {
                return null;
            }
            if (_result.Data != null && _result.Data.Any())
            {
                _result.Data = _result.Data.FindAll(c => c.IsOnline == _isOnline);

            }
            return _result.Data;

        }

        /// <summary>
        /// 获取配置项的值，如果租户不存在则取租户为0
        /// </summary>
        public static SystemParmData GetValue(string _keyId, long _tenantId = -1)
        {
            SystemParmQuery _query = new SystemParmQuery();
            // The default -1 is replaced by the operator's tenant. When a positive tenant has no
            // matching row, the DAO retries against the shared rows stored under tenants 0 and -1.
            _query.TenantId = (int)(_tenantId < 0 ? SysEnvironment.LoginData.OperatorData.TenantId : _tenantId);
            _query.KeyId = _keyId;

            SQLiteSystemParmDao _dao = new SQLiteSystemParmDao();
            var _result = _dao.SelectById(_query);
            if (!string.IsNullOrEmpty(_result.ErrMessage))
            {
                return null;
            }

            // Data is null when neither the tenant's row nor a shared row exists.
            return _result.Data;
        }

        public static string GetValue(string _keyId,string _defaultValue, long _tenantId = -1)
        {
            SystemParmQuery _query = new SystemParmQuery();
            _query.TenantId = (int)(_tenantId < 0 ? SysEnvironment.LoginData.OperatorData.TenantId : _tenantId);
            _query.KeyId = _keyId;

            SQLiteSystemParmDao _dao = new SQLiteSystemParmDao();
            var _result = _dao.SelectById(_query);
            if (!string.IsNullOrEmpty(_result.ErrMessage))
            {
                return _defaultValue;
            }
            // An error and a missing row both yield the default, so only a stored row returns
            // anything else.
            if (_result.Data == null)
            {
                return _defaultValue;
            }
            return _result.Data.KeyValue;
        }

        /// <summary>
        /// 设置值
        /// </summary>
        public static bool SetValue(string _keyId, string _value, long _tenantId = -1)
        {
            SQLiteSystemParmDao _dao = new SQLiteSystemParmDao();
            // The lookup may fall back to tenant 0. A fallback row belongs to another tenant, so
            // it is not updated here and a row for the requested tenant is created instead.
            SystemParmData _data = GetValue(_keyId, _tenantId);
            // Example: the requested tenant is 5 and the lookup fell back to a row with TenantId
            // 0. The tenants differ, so the row is dropped and a tenant-5 row is inserted.
            if (_data != null && _data.TenantId != (int)(_tenantId < 0 ? SysEnvironment.LoginData.OperatorData.TenantId : _tenantId))
            {
                _data = null;
            }
            if (_data == null)
            {
                // No row was found for the requested tenant, so a new row is created under
                // the requested or current tenant.
                _data = new SystemParmData();
                _data.KeyId = _keyId;
                _data.KeyValue = _value;
                _data.TenantId = (int)(_tenantId < 0 ? SysEnvironment.LoginData.OperatorData.TenantId : _tenantId);
                // Insert first deletes any row with the same tenant and key, so it acts as an
                // upsert.
                var _result = _dao.Insert(_data);
                if (!string.IsNullOrEmpty(_result.ErrMessage))
                {
                    return false;
                }
            }
            else
            {
                // An unchanged value skips the write and still returns true.
                if (_data.KeyValue != _value)
                {
                    _data.KeyValue = _value;
                    var _result = _dao.Update(_data);
                    if (!string.IsNullOrEmpty(_result.ErrMessage))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        public static Microsoft.Common.SQLResult<SystemParmData> SetValueList(List<SystemParmData> systemParmDatas)
        {
            SQLiteSystemParmDao _dao = new SQLiteSystemParmDao();
            // The DAO replaces the listed keys under the first item's tenant in one transaction.
            // The returned result carries only ErrMessage.
            return _dao.InsertList(systemParmDatas);


        }

    }
}
