/*
 * Reads and writes system parameters, stored as key/value rows per tenant, through a SQLite
 * data-access object. The two instance methods pass the caller's query to a new DAO and return its
 * result unchanged. The static GetValue overloads build a query for one key and tenant. SetValue
 * first looks the key up through GetValue, then inserts a new row or updates the existing one.
 * GetSaleDate reads the "BillDate" parameter through SystemParmProxy and falls back to today's
 * date.
 */
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.ServiceMode;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.SystemParm;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.SystemParme;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm.SQLite
{
    public class SQLiteSystemParmProxy
    {
        public SQLiteSystemParmProxy()
        {

        }


        /// <summary>
        /// 查询单表
        /// </summary>
        /// <param name="_systemParmQuery"></param>
        /// <returns></returns>
        public SQLResult<List<SystemParmData>> SelectAll(SystemParmQuery _systemParmQuery)
        {
            SQLiteSystemParmDao _sQLiteSystemParmDao = new SQLiteSystemParmDao();
            return _sQLiteSystemParmDao.SelectAll(_systemParmQuery);
        }

        /// <summary>
        /// 查询单表
        /// </summary>
        /// <param name="_systemParmQuery"></param>
        /// <returns></returns>
        public SQLResult<Dictionary<string, string>> Select(SystemParmQuery _systemParmQuery)
        {
            SQLiteSystemParmDao _sQLiteSystemParmDao = new SQLiteSystemParmDao();
            return _sQLiteSystemParmDao.Select(_systemParmQuery);
        }

        /// <summary>
        /// 读取参数值
        /// </summary>
        /// <param name="_keyId"></param>
        /// <returns></returns>
        public static SystemParmData GetValue(string _keyId, long _tenantId = -1)
        {
            SystemParmQuery query = new SystemParmQuery()
            {
                TenantId = (_tenantId < 0) ? SysEnvironment.LoginData.OperatorData.TenantId : (int)_tenantId,
                KeyId = _keyId
            };
            SQLResult<SystemParmData> result = new SQLiteSystemParmDao().SelectById(query);
            // A DAO error is not logged here; it becomes null. Otherwise Data is returned as is,
            // and it may itself be null.
            if (!string.IsNullOrEmpty(result.ErrMessage))
                return null;
            return result.Data;
        }

        public static string GetValue(string _keyId, string _defaultValue, long _tenantId = -1)
        {
            SystemParmQuery query = new SystemParmQuery()
            {
                TenantId = (_tenantId < 0) ? SysEnvironment.LoginData.OperatorData.TenantId : (int)_tenantId,
                KeyId = _keyId
            };
            SQLResult<SystemParmData> result = new SQLiteSystemParmDao().SelectById(query);
            // A DAO error and a missing row both yield the caller's default, so the two cases look
            // the same to the caller.
            if (!string.IsNullOrEmpty(result.ErrMessage))
                return _defaultValue;
            if (result.Data == null)
                return _defaultValue;
            return result.Data.KeyValue;
        }

        public static bool SetValue(string _keyId, string _value, long _tenantId = -1, int _isOnline = 0, SysParmsCategory _category = SysParmsCategory.None)
        {
            SQLiteSystemParmDao _dao = new SQLiteSystemParmDao();
            // GetValue returns null both for a missing key and for a lookup error, so either case
            // leads to an insert attempt.
            SystemParmData _data = GetValue(_keyId, _tenantId);
            if (_data == null)
            {
                _data = new SystemParmData();
                _data.KeyId = _keyId;
                _data.KeyValue = _value;
                _data.TenantId = (_tenantId < 0) ? SysEnvironment.LoginData.OperatorData.TenantId : (int)_tenantId;
                _data.IsOnline = _isOnline;
                _data.Category = _category;
                SQLResult<SystemParmData> _result = _dao.Insert(_data);
                if (!string.IsNullOrEmpty(_result.ErrMessage))
                {
                    // Insert failures are logged as exceptions and reported to the caller only as
                    // false.
                    GLog.Instance.WriteLog(_result.ErrMessage, GLogEnum.Exception);
                    return false;
                }
            }
            else
            {
                // A write happens only when the value, online flag or category differs; an
                // unchanged parameter returns true without touching the database.
                if ((_data.KeyValue != _value) || (_data.IsOnline != _isOnline) || (_data.Category != _category))
                {
                    _data.KeyValue = _value;
                    _data.IsOnline = _isOnline;
                    _data.Category = _category;
                    SQLResult<string> _result2 = _dao.Update(_data);
                    if (!string.IsNullOrEmpty(_result2.ErrMessage))
                    {
                        GLog.Instance.WriteLog(_result2.ErrMessage, GLogEnum.Exception);
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 获取营业日期
        /// </summary>
        /// <returns></returns>
        public static string GetSaleDate()
        {
            string _saleDate = SystemParmProxy.GetValue("BillDate", "");
            // An empty value, or a date earlier than the current moment, is replaced. A stored
            // date of today parses to midnight, which is already past, so it is replaced too,
            // though by the same day. A value DateTime.Parse cannot read throws out of this
            // method.
            if (string.IsNullOrEmpty(_saleDate) || DateTime.Parse(_saleDate) < DateTime.Now)
            {
                // Formats the fallback as year-month-day with zero padding.
                _saleDate = DateTime.Now.ToString("yyyy-MM-dd");
            }
            return _saleDate;
        }
    }
}
