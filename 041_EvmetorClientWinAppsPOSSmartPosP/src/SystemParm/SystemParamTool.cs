/*
 * Static helpers that read and write tenant system parameters by building a SystemParmQuery or
 * SystemParmData and handing it to a new SystemParmDao (or MobileShopDao) on each call. Each DAO
 * call returns an SQLResult, and a non-empty ErrMessage is its only failure signal: the readers
 * turn it into null or a supplied default, and the writers turn it into false. A negative tenant
 * id means the logged-in operator's tenant. SetValue reads through GetValue first and then chooses
 * between insert and update, so it relies on the read and the write using the same tenant and
 * client IP.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.MobileShop;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.SystemParme;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MobileShop;
using BizCom = Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.SystemParm
{
    /// <summary>
    /// 系统参数工具类
    /// </summary>
    public class SystemParamTool
    {
        /// <summary>
        /// 查询系统参数单张表结构
        /// </summary>
        /// <param name="_tenantId"></param>
        /// <param name="_isonline">是否联网</param>
        /// <param name="_category">参数分类</param>
        /// <returns></returns>
        public static List<SystemParmData> GetAllValue(long _tenantId, int _isonline, int _category)
        {
            // The long tenant id is narrowed to int, and a value of 0 or below leaves GetFilter
            // without a tenant clause, so rows of every tenant are read. No ClientIP is set, so
            // rows shared by all terminals come back together with rows stored under this
            // machine's IP or client GUID.
            SystemParmQuery _systemParmQuery = new SystemParmQuery()
            {
                TenantId = (int)_tenantId,
                Category = _category
            };

            SystemParmDao _systemParmDao = new SystemParmDao();
            SQLResult<List<SystemParmData>> _SQLResult = _systemParmDao.SelectAll(_systemParmQuery);

            // Any DAO error is reported as null rather than an empty list, so callers must tell
            // null apart from an empty list of parameters.
            if (!string.IsNullOrEmpty(_SQLResult.ErrMessage))
            {
                return null;
            }

            // The online flag is filtered in memory after the query. For example, rows with
            // IsOnline 0, 1, 1 and _isonline 1 leave two rows. A null or empty Data is returned
            // unchanged.
            if (_SQLResult.Data != null && _SQLResult.Data.Any())
            {
                _SQLResult.Data = _SQLResult.Data.FindAll(c => c.IsOnline == _isonline);
            }

            return _SQLResult.Data;
        }

        /// <summary>
        ///     查询支付集系统参数单张表结构
        /// </summary>
        /// <param name="_tenantId"></param>
        /// <param name="_isonline">是否联网</param>
        /// <param name="_categoryStr">参数分类</param>
        /// <returns></returns>
        public static List<SystemParmData> GetAllValue(long _tenantId, int _isonline, string _categoryStr)
        {
            // CategoryStr is a comma-separated category list such as "1,3", which GetFilter places
            // in "Category in (1,3)". Category keeps its numeric default of zero, so the list is
            // the filter that applies.
            SystemParmQuery _systemParmQuery = new SystemParmQuery()
            {
                TenantId = (int)_tenantId,
                CategoryStr = _categoryStr
            };

            SystemParmDao _systemParmDao = new SystemParmDao();
            SQLResult<List<SystemParmData>> _SQLResult = _systemParmDao.SelectAll(_systemParmQuery);

            if (!string.IsNullOrEmpty(_SQLResult.ErrMessage))
            {
                return null;
            }

            if (_SQLResult.Data != null && _SQLResult.Data.Any())
            {
                _SQLResult.Data = _SQLResult.Data.FindAll(c => c.IsOnline == _isonline);
            }

            return _SQLResult.Data;
        }

        /// <summary>
        /// 查询系统参数单张表结构
        /// </summary>
        /// <param name="_tenantId"></param>
        /// <returns></returns>
        public static List<MobileShopData> GetMobileAllValue(long _tenantId)
        {
            // Errors are handled the same way as in the SystemParmData readers, but rows come from
            // MobileShopDao and no online filtering is applied.
            MobileShopQuery _systemParmQuery = new MobileShopQuery()
            {
                TenantId = (int)_tenantId
            };

            MobileShopDao _systemParmDao = new MobileShopDao();
            SQLResult<List<MobileShopData>> _SQLResult = _systemParmDao.SelectAll(_systemParmQuery);

            if (!string.IsNullOrEmpty(_SQLResult.ErrMessage))
            {
                return null;
            }

            return _SQLResult.Data;
        }

        /// <summary>
        /// 获取系统参数
        /// </summary>
        /// <param name="_keyId"></param>
        /// <param name="_tenantId"></param>
        /// <param name="_clientip"></param>
        /// <returns></returns>
        public static SystemParmData GetValue(string _keyId, long _tenantId = -1, string _clientip = "")
        {
            // Only negative ids switch to the logged-in operator's tenant. Passing 0 keeps 0, and
            // GetFilter then adds no tenant clause. An empty _clientip widens the match to shared
            // rows plus this machine's IP and client GUID.
            SystemParmQuery _systemParmQuery = new SystemParmQuery()
            {
                TenantId = _tenantId < 0 ? SysEnvironment.LoginData.OperatorData.TenantId : (int)_tenantId,
                KeyId = _keyId,
                ClientIP = _clientip
            };

            SystemParmDao _systemParmDao = new SystemParmDao();
            SQLResult<SystemParmData> _SQLResult = _systemParmDao.SelectById(_systemParmQuery);

            if (!string.IsNullOrEmpty(_SQLResult.ErrMessage))
            {
                return null;
            }

            return _SQLResult.Data;
        }

        /// <summary>
        /// 获取系统参数
        /// </summary>
        /// <param name="_keyId"></param>
        /// <param name="_defaultValue"></param>
        /// <param name="_tenantId"></param>
        /// <param name="_clientip">不赋值（"") 默认用 IP,NetBios硬盘ID</param>
        /// <returns></returns>
        public static string GetValue(string _keyId, string _defaultValue, long _tenantId = -1, string _clientip = "")
        {
            SystemParmQuery _systemParmQuery = new SystemParmQuery()
            {
                TenantId = _tenantId < 0 ? SysEnvironment.LoginData.OperatorData.TenantId : (int)_tenantId,
                KeyId = _keyId,
                ClientIP = _clientip
            };

            SystemParmDao _systemParmDao = new SystemParmDao();
            SQLResult<SystemParmData> _SQLResult = _systemParmDao.SelectById(_systemParmQuery);

            // Both an error and a null row give _defaultValue. A row that is found but has a null
            // KeyValue returns null, not the default.
            if (!string.IsNullOrEmpty(_SQLResult.ErrMessage))
            {
                return _defaultValue;
            }

            if (_SQLResult.Data == null)
            {
                return _defaultValue;
            }

            return _SQLResult.Data.KeyValue;
        }

        /// <summary>
        /// 设置系统参数
        /// </summary>
        /// <param name="_keyId"></param>
        /// <param name="_value"></param>
        /// <param name="_tenantId"></param>
        /// <param name="_clientip">不赋值（"") 默认用 IP,NetBios硬盘ID</param>
        /// <param name="_isOnline"></param>
        /// <param name="_category"></param>
        /// <returns></returns>
        public static bool SetValue(string _keyId, string _value, long _tenantId = -1, string _clientip = "", int _isOnline = 0,BizCom.SysParmsCategory _category = BizCom.SysParmsCategory.None)
        {
            SystemParmDao _systemParmDao = new SystemParmDao();
            // The lookup uses the same tenant and client IP as the write, so an existing row is
            // updated instead of a second one being added.
            SystemParmData _systemParmData = GetValue(_keyId, _tenantId, _clientip);
            if (_systemParmData == null)
            {
                _systemParmData = new SystemParmData();

                _systemParmData.KeyId = _keyId;
                _systemParmData.KeyValue = _value;
                _systemParmData.TenantId = _tenantId < 0 ? SysEnvironment.LoginData.OperatorData.TenantId : (int)_tenantId;
                _systemParmData.ClientIP = _clientip;
                _systemParmData.IsOnline = _isOnline;
                _systemParmData.Category = _category;
                // Insert first deletes rows with the same tenant and key (and the same client IP
                // when one is given) inside its transaction, so this acts as a replace.
                if (!string.IsNullOrEmpty(_systemParmDao.Insert(_systemParmData).ErrMessage))
                {
                    return false;
                }
            }
            else if (_systemParmData.KeyValue != _value || _systemParmData.IsOnline != _isOnline || _systemParmData.Category != _category)
            {
                _systemParmData.KeyValue = _value;
                _systemParmData.ClientIP = _clientip;
                _systemParmData.IsOnline = _isOnline;
                _systemParmData.Category = _category;
                // With an empty ClientIP, the WHERE clause in Update has only tenant and key, so
                // every client's row for that key is rewritten.
                if (!string.IsNullOrEmpty(_systemParmDao.Update (_systemParmData).ErrMessage))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 强制修改
        /// </summary>
        /// <param name="_keyId"></param>
        /// <param name="_value"></param>
        /// <param name="_tenantId"></param>
        /// <returns></returns>
        public static bool UpdateAll(string _keyId, string _value, long _tenantId = -1)
        {
            // Unlike SetValue, this does no read first. It overwrites the KeyValue of every row
            // with this tenant and key, whatever its ClientIP, IsOnline and Category, and it
            // returns true even if no row matched.
            SystemParmDao _systemParmDao = new SystemParmDao();
            SystemParmData _systemParmData = new SystemParmData();

            _systemParmData.KeyId = _keyId;
            _systemParmData.TenantId = _tenantId < 0 ? SysEnvironment.LoginData.OperatorData.TenantId : (int)_tenantId;
            _systemParmData.KeyValue = _value;
            if (!string.IsNullOrEmpty(_systemParmDao.UpdateAll (_systemParmData).ErrMessage))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 存储数据
        /// </summary>
        /// <param name="systemParmDatas"></param>
        /// <returns></returns>
        public static SQLResult<SystemParmData> SetValueList(List<SystemParmData> systemParmDatas)
        {
            // This passes straight to InsertList, which sets only ErrMessage, so callers should
            // check ErrMessage rather than Data.
            var _systemParmDao = new SystemParmDao();
            return _systemParmDao.InsertList(systemParmDatas);
            
        }
    }
}
