/*
 * Holds process-wide static caches of parameters and base data (items, categories, promotion
 * rules, pay modes), along with the parameter lookups that fill them. Loaders such as
 * SetItemDataList and GetSysParmDictionary query a proxy or DAO for the logged-in tenant and
 * replace the matching cached list or dictionary. On failure they log through GLog and show a
 * message box. The Wct3 flags read the Npgsysparm dictionary, so GetSysParmDictionary must run
 * before them. GetValue and SetValue go to SystemParmDao on every call and can be scoped to one
 * client through the query's ClientIP field.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.AOP.Promotion;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.Category;
using Evmetor.Client.WinApps.POS.SmartPos.LocalDAL.AOP.Promotion;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.BaseInfo.Category;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.SystemParme;
using Evmetor.Client.WinApps.POS.SmartPos.LocalDAL.SystemParm;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.SystemParm
{
    /// <summary>
    /// All data members are static, so every caller shares one set of caches; the only instance
    /// method is Select, which GetDictionary reaches through a throwaway instance.
    /// </summary>
    public class SystemParmProxy
    {
        #region 将参数放在内存中
        public static bool ib_DataDown = true;//是否回写
        public static bool ib_DataDishDown = true;//是否回写
        /// <summary>
        /// This public field and the itemDataList property refer to the same slot, so assigning
        /// through either one replaces what the other returns.
        /// </summary>
        public static List<ItemData> m_listItemData = new List<ItemData>();

        /// <summary>
        /// Null until GetSysParmDictionary assigns it; TryGetValue calls ContainsKey on it, which
        /// throws on null, so the Wct3 properties need that load first.
        /// </summary>
        private static Dictionary<string, string> m_Npgsysparm;
        private static Dictionary<string, string> m_SQLsysparm;

        //菜品类别数据

        public static List<CategoryData> m_itemCategoryDataList = new List<CategoryData>();

        //收银促销方案类型数据
        public static List<RegularData> m_RegularDataList = new List<RegularData>();

        //支付方式类型数据
        public static List<PayModeData> m_PayModeDataList = new List<PayModeData>();


        public static Dictionary<string, string> Npgsysparm
        {
            get { return SystemParmProxy.m_Npgsysparm; }
            set { SystemParmProxy.m_Npgsysparm = value; }
        }

        public static Dictionary<string, string> SQLsysparm
        {
            get { return SystemParmProxy.m_SQLsysparm; }
            set { SystemParmProxy.m_SQLsysparm = value; }
        }
        public static List<ItemData> itemDataList
        {
            get { return SystemParmProxy.m_listItemData; }
            set { SystemParmProxy.m_listItemData = value; }
        }
        public static List<CategoryData> itemCategoryDataList
        {
            get { return SystemParmProxy.m_itemCategoryDataList; }
            set { SystemParmProxy.m_itemCategoryDataList = value; }
        }
        public static List<RegularData> regularDataList
        {
            get { return SystemParmProxy.m_RegularDataList; }
            set { SystemParmProxy.m_RegularDataList = value; }
        }
        public static List<PayModeData> payModeDataList
        {
            get { return SystemParmProxy.m_PayModeDataList; }
            set { SystemParmProxy.m_PayModeDataList = value; }
        }

        public static bool Wct3AutoAccount
        {
            get
            {
                // Default "Y": true unless the loaded dictionary holds some other value for the
                // key.
                return TryGetValue(Npgsysparm, "Wct3AutoAccount", "Y") == "Y";
            }
        }

        public static bool Wct3PrintPremium
        {
            get
            {
                // Default "N": true only when the loaded value is exactly "Y".
                return TryGetValue(Npgsysparm, "Wct3PrintPremium", "N") == "Y";
            }
        }

        #endregion

        /// <summary>
        /// 根据条件查询参数
        /// </summary>
        /// <param name="_systemParmQuery"></param>
        /// <returns></returns>
        public SQLResult<Dictionary<string, string>> Select(SystemParmQuery _systemParmQuery)
        {
            // Returns the raw SQLResult; GetDictionary is the wrapper that checks ErrMessage.
            return new SystemParmDao().Select(_systemParmQuery);
        }

        /// <summary>
        /// 根据参数KeyId找对应参数配置
        /// </summary>
        /// <param name="_keyId"></param>
        /// <param name="_tenantId"></param>
        /// <param name="_clientIP"></param>
        /// <returns></returns>
        public static SystemParmData GetValue(string _keyId, long _tenantId = -1, string _clientIP = null)
        {
            // A negative _tenantId, the default -1, selects the logged-in operator's tenant; any
            // other value is cast to int.
            SystemParmQuery _systemParmQuery = new SystemParmQuery()
            {
                TenantId = _tenantId < 0 ? SysEnvironment.LoginData.OperatorData.TenantId : (int)_tenantId,
                KeyId = _keyId,
            };
            // ClientIP is set only for a non-empty _clientIP; otherwise the query keeps its
            // initial ClientIP.
            if (!string.IsNullOrEmpty(_clientIP))
            {
                _systemParmQuery.ClientIP = _clientIP;
            }
            // Unlike the string overload, this issues a single query and never retries with a
            // different client scope.
            SQLResult<SystemParmData> _sqlResult = new SystemParmDao().SelectById(_systemParmQuery);
            if (!string.IsNullOrEmpty(_sqlResult.ErrMessage))
            {
                // A DAO error and a missing row both come back as null.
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
        public static string GetValue(string _keyId, string _defaultValue, long _tenantId = -1, string _clientIP = null, string _LocalGuid = null)
        {
            //参数加载（获取再都从本地数据库表中获取）
            SystemParmDao _systemParmDao = new SystemParmDao();

            SystemParmQuery _systemParmQuery = new SystemParmQuery()
            {
                TenantId = _tenantId < 0 ? SysEnvironment.LoginData.OperatorData.TenantId : (int)_tenantId,
                KeyId = _keyId,
            };
            // The first lookup is scoped by _LocalGuid, which travels in the ClientIP field; with
            // no guid the query keeps its initial ClientIP.
            if (!string.IsNullOrEmpty(_LocalGuid))
            {
                _systemParmQuery.ClientIP = _LocalGuid;
            }
            SQLResult<SystemParmData> _sqlResult = _systemParmDao.SelectById(_systemParmQuery);
            // A DAO error on the first lookup returns the default at once, without trying
            // _clientIP.
            if (!string.IsNullOrEmpty(_sqlResult.ErrMessage))
            {
                return _defaultValue;
            }
            // The fallback runs only when the first query succeeded, found no row and a _clientIP
            // was given: the same query is rerun with ClientIP replaced by _clientIP. For example,
            // in GetSysParmDictionary a guid lookup that finds nothing is retried by local IP, and
            // that row's value is returned; if neither matches, _defaultValue comes back.
            if (null == _sqlResult.Data)
            {
                if (!string.IsNullOrEmpty(_clientIP))
                {
                    _systemParmQuery.ClientIP = _clientIP;
                    //还没有锁定的时候
                    _sqlResult = _systemParmDao.SelectById(_systemParmQuery);
                    if (!string.IsNullOrEmpty(_sqlResult.ErrMessage) || null == _sqlResult.Data)
                    {
                        return _defaultValue;
                    }
                    return _sqlResult.Data.KeyValue;
                }
                return _defaultValue;

            }
            else
            {
                return _sqlResult.Data.KeyValue;
            }
        }


        /// <summary>
        /// Inserts or updates one parameter row, keyed by tenant, key and optional client scope,
        /// and returns false on any DAO error without logging it.
        /// </summary>
        public static bool SetValue(string _keyId, string _value, long _tenantId = -1, string _clientIP = null)
        {
            //参数加载（获取再都从本地数据库表中获取）
            SystemParmDao _systemParmDao = new SystemParmDao();

            SystemParmQuery _systemParmQuery = new SystemParmQuery()
            {
                TenantId = _tenantId < 0 ? SysEnvironment.LoginData.OperatorData.TenantId : (int)_tenantId,
                KeyId = _keyId,
            };
            if (!string.IsNullOrEmpty(_clientIP))
            {
                _systemParmQuery.ClientIP = _clientIP;
            }
            // Unlike the SQLite SetValue, a read error here stops with false instead of going on
            // to an insert.
            SQLResult<SystemParmData> _selectResult = _systemParmDao.SelectById(_systemParmQuery);
            if (!string.IsNullOrEmpty(_selectResult.ErrMessage))
            {
                return false;
            }
            SystemParmData _systemParmData = _selectResult.Data;
            if (null == _systemParmData)
            {
                // New rows carry the given _clientIP, which may be null when no client scope was
                // passed.
                _systemParmData = new SystemParmData();
                _systemParmData.KeyId = _keyId;
                _systemParmData.KeyValue = _value;
                _systemParmData.TenantId = _tenantId < 0 ? SysEnvironment.LoginData.OperatorData.TenantId : (int)_tenantId;
                _systemParmData.ClientIP = _clientIP;
                SQLResult<SystemParmData> _sqlResult = _systemParmDao.Insert(_systemParmData);
                if (!string.IsNullOrEmpty(_sqlResult.ErrMessage))
                {
                    return false;
                }
            }
            else
            {
                // An unchanged value is not written even when _clientIP differs from the stored
                // one; when the value changes, ClientIP is overwritten with _clientIP as well.
                if (_systemParmData.KeyValue != _value)
                {
                    _systemParmData.KeyValue = _value;
                    _systemParmData.ClientIP = _clientIP;
                    SQLResult<string> _sqlResult = _systemParmDao.Update(_systemParmData);
                    if (!string.IsNullOrEmpty(_sqlResult.ErrMessage))
                    {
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
            string _date = GetValue("BillDate", "");
            // Same rule as the SQLite GetSaleDate: a past or today's BillDate becomes today's date
            // as yyyy-MM-dd, and a future date is kept as stored.
            if (string.IsNullOrEmpty(_date) || DateTime.Parse(_date) < DateTime.Now)
            {
                _date = DateTime.Now.ToString("yyyy-MM-dd");
            }

            return _date;
        }

        /// <summary>
        /// 根据Key值获得数据 如果存在返回value,不存在返回默认值
        /// </summary>
        /// <param name="_dic"></param>
        /// <param name="_key"></param>
        /// <param name="_default"></param>
        /// <returns></returns>
        public static string TryGetValue(Dictionary<string, string> _dic, string _key, string _default)
        {
            // ContainsKey is checked first so that a missing key yields _default instead of a
            // KeyNotFoundException; _dic itself must not be null.
            if (_dic.ContainsKey(_key))
            {
                //说明存在数据
                return _dic[_key];
            }
            else
            {
                return _default;
            }
        }

        /// <summary>
        /// 添加新的字典项
        /// </summary>
        /// <param name="_dic"></param>
        /// <param name="_key"></param>
        /// <param name="_default"></param>
        public static void TrySetValue(Dictionary<string, string> _dic, string _key, string _default)
        {
            // Despite its name, _default is the value written: an existing key is overwritten and
            // a new key is added, so repeated calls never throw on duplicates.
            if (_dic.ContainsKey(_key))
            {
                _dic[_key] = _default;
            }
            else
            {
                _dic.Add(_key, _default);
            }
        }


        public static void SetItemDataList()
        {
            // The Where clause excludes items whose CategoryId is 0, and OrderBy sorts by SortNo,
            // then Id.
            ItemQuery _itemQuery = new ItemQuery()
            {
                TenantId = SysEnvironment.LoginData.OperatorData.TenantId,
                CategoryId = -1,
                IsAttachChildItem = "1",
                IsAttachProperty = "1",
                OrderBy = "a.SortNo,a.Id ",
                Where = " a.CategoryId !=0 ",
            };

            ItemProxy _itemProxy = new ItemProxy();
            SQLResult<List<ItemData>> _sqlResult = _itemProxy.Select(_itemQuery);
            // On error the method returns before the assignment, so the previously cached
            // itemDataList stays in place.
            if (!string.IsNullOrEmpty(_sqlResult.ErrMessage))
            {
                GLog.Instance.WriteLog(string.Format("Proxy->SystemParmProxy->1:[{0}]", _sqlResult.ErrMessage), GLogEnum.Error);
                MessageBox.Show("Proxy->SystemParmProxy->1:" + _sqlResult.ErrMessage, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The cached list is replaced outright, not merged, so earlier references to the old
            // list no longer see updates.
            itemDataList = _sqlResult.Data;
        }

        public static void SetItemCategoryDataList()
        {
            CategoryQuery _categoryQuery = new CategoryQuery();
            CategoryProxy _categoryProxy = new CategoryProxy();
            SQLResult<List<CategoryData>> _sqlResult = null;
            _categoryQuery.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            _categoryQuery.ParentId = -1;
            _categoryQuery.OrderBy = " a.SortNo,a.Id ";
            _sqlResult = _categoryProxy.Select(_categoryQuery);
            // This loader does not return on error: after the log entry and message box,
            // itemCategoryDataList is still set to the result's Data.
            if (!string.IsNullOrEmpty(_sqlResult.ErrMessage))
            {
                GLog.Instance.WriteLog(string.Format("Proxy->SystemParmProxy->2:[{0}]", _sqlResult.ErrMessage), GLogEnum.Error);
                MessageBox.Show("Proxy->SystemParmProxy->2:" + _sqlResult.ErrMessage, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            itemCategoryDataList = _sqlResult.Data;
        }

        public static void GetitemPromotionRegular()
        {
            PromotionRegularDao _promotionRegularDao = new PromotionRegularDao();
            RegularQuery _regularQuery = new RegularQuery()
            {
                TenantId = SysEnvironment.LoginData.OperatorData.TenantId,
            };

            SQLResult<List<RegularData>> _sqlResult = _promotionRegularDao.Select(_regularQuery);
            // As with categories, regularDataList is assigned the result's Data whether or not the
            // query reported an error.
            if (!string.IsNullOrEmpty(_sqlResult.ErrMessage))
            {
                GLog.Instance.WriteLog(string.Format("Proxy->SystemParmProxy->3:[{0}]", _sqlResult.ErrMessage), GLogEnum.Error);
                MessageBox.Show("Proxy->SystemParmProxy->3:" + _sqlResult.ErrMessage, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            regularDataList = _sqlResult.Data;
        }

        public static void GetPayModeData()
        {
            PayModeProxy _PayModeProxy = new PayModeProxy();
            PayModeQuery _payModeQuery = new PayModeQuery()
            {
                TenantId = SysEnvironment.LoginData.OperatorData.TenantId,
            };

            SQLResult<List<PayModeData>> _sqlResult = _PayModeProxy.Select(_payModeQuery);
            // As with categories, payModeDataList is assigned the result's Data whether or not the
            // query reported an error.
            if (!string.IsNullOrEmpty(_sqlResult.ErrMessage))
            {
                GLog.Instance.WriteLog(string.Format("Proxy->SystemParmProxy->getpaymode:[{0}]", _sqlResult.ErrMessage), GLogEnum.Error);
                MessageBox.Show("Proxy->getpaymode->3:" + _sqlResult.ErrMessage, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            payModeDataList = _sqlResult.Data;
        }

        public static void GetSysParmDictionary()
        {
            // KeyIds is a single comma-separated string of parameter keys, and the returned
            // dictionary becomes the Npgsysparm cache.
            SystemParmQuery _systemParmQuery = new SystemParmQuery()
            {
                TenantId = SysEnvironment.LoginData.OperatorData.TenantId,
                /*从ClientSystemParm参数表中获取数据*/
                KeyIds = "AutoCardNo,AutoCardResetTime,AutoCardLastDate,AutoMaxCardNo,AutoMinCardNo,AutoCurrentCardNo," +
                        "QuickPay,AutoClearDesk,ShowScan,ShowScanTime,Lockable,Wct3AutoAccount,Wct3PrintPremium," +
                        "AutoClosePay,ClosePayTime,CodePayOpen,IsOpen,MinNum,MaxNum,WctTakeAwayAuto,SelfRegu,ItemSignShow",
            };

            // Empty if the query failed, so the defaults apply.
            Npgsysparm = GetDictionary(_systemParmQuery) ?? new Dictionary<string, string>();

            // DisplayType is looked up by this client's guid first, then by its local IP. If that
            // still yields -1, the tenant-wide row with no client scope is tried, and -1 remains
            // if none exists. Int16.Parse throws on any stored value that is not a 16-bit integer.
            Int16 _DisplayType = Int16.Parse(GetValue("DisplayType", "-1", -1, SysTool.GetLocalIp(), SysTool.GetClientGuid()));
            //如果是独享WebService的，电脑名称需要忽略，以IP为准通讯，所以见客户参数存在
            if (_DisplayType == -1)
            {
                _DisplayType = Int16.Parse(GetValue("DisplayType", "-1"));
            }
            // Add throws if the key is already present; DisplayType is not among the KeyIds
            // requested above.
            Npgsysparm.Add("DisplayType", _DisplayType.ToString());

        }

        public static Dictionary<string, string> GetDictionary(SystemParmQuery _systemParmQuery)
        {

            // Errors are logged, shown in a message box and returned as null, which
            // GetSysParmDictionary replaces with an empty dictionary.
            SystemParmProxy parmproxy = new SystemParmProxy();
            SQLResult<Dictionary<string, string>> _sqlResult = parmproxy.Select(_systemParmQuery);
            if (!string.IsNullOrEmpty(_sqlResult.ErrMessage))
            {
                GLog.Instance.WriteLog(string.Format("Proxy->SystemParmProxy->4:[{0}]", _sqlResult.ErrMessage), GLogEnum.Error);
                MessageBox.Show("Proxy->SystemParmProxy->4:" + _sqlResult.ErrMessage, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            else
            {
                return _sqlResult.Data;
            }
        }
    }
}
