/*
 * Loads and saves a group of system parameters for a settings type T. Key ids come from extension
 * helpers applied to typeof(T) and are cached as one comma-joined string. That string is sent with
 * the logged-in operator's tenant id to a parameter query, and the returned key/value dictionary
 * is copied onto a T instance. Saving walks the same two value sets of a T and writes each pair on
 * its own. Errors are logged, not thrown.
 */
using System;
using System.Collections.Generic;
using Evmetor.Client.WinApps.POS.Common.Extend;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.SystemParme;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.Base
{
    public class BaseSettingProxy<T> where T : class, new()
    {
        #region Field
        /// <summary>
        /// Comma-joined key ids for T, built lazily; it stays empty when T yields no keys, and in
        /// that case every load tries to build it again.
        /// </summary>
        string m_allKeyIds = "";
        #endregion

        /// <summary>
        /// Fills m_allKeyIds up front, so the GetAllkeys call inside GetAllSystemParm has nothing
        /// to do once keys exist.
        /// </summary>
        public BaseSettingProxy()
        {
            GetAllkeys();
        }

        #region public Method
        /// <summary>
        /// When data is null a fresh T is created and returned; on any exception the error is
        /// logged and the same object is returned, possibly only partly filled.
        /// </summary>
        public T GetAll(T data = null)
        {
            try
            {
                if (data == null)
                {
                    data = new T();
                }
                GetAllSystemParm(data);
            }
            catch (Exception ex)
            {
                GLog.Instance.WriteLog("BaseSettingProxy获取所有配置,异常:" + ex.Message, GLogEnum.Error);
            }
            return data;
        }

        /// <summary>
        /// Enabled-flag values are written first, then dictionary values, each with its own
        /// SetValue call; the first exception stops the loop, logs, and returns false, leaving
        /// pairs already written in place.
        /// </summary>
        public bool SaveAll(T data, SysParmsCategory _category = SysParmsCategory.None)
        {
            try
            {
                foreach (KeyValuePair<string, string> item in data.GetSettingEnabledValue<T>())
                {
                    SystemParmProxy.SetValue(item.Key, item.Value,-1,null,0,_category);
                }
                foreach (KeyValuePair<string, string> item in data.GetDictionaryValue<T>())
                {
                    SystemParmProxy.SetValue(item.Key, item.Value,-1,null,0, _category);
                }
            }
            catch (Exception ex)
            {

                GLog.Instance.WriteLog("BaseSettingProxy保存所有配置,异常:" + ex.Message, GLogEnum.Error);
                return false;
            }
            return true;
        }
        #endregion

        #region Method
        /// <summary>
        /// Group names come before description entries, so group names "A" and descriptions "B","C"
        /// give "A,B,C"; null lists are skipped.
        /// </summary>
        void GetAllkeys()
        {
            if (string.IsNullOrEmpty(m_allKeyIds))
            {
                List<string> keys = new List<string>();
                List<string> list = typeof(T).GetSettingEnabledGroupNameList();
                if (list != null)
                {
                    keys.AddRange(list);
                }
                list = typeof(T).GetDescriptionList();
                if (list != null)
                {
                    keys.AddRange(list);
                }
                if (keys != null && keys.Count > 0)
                {
                    m_allKeyIds = string.Join(",", keys);
                }
            }
        }

        void GetAllSystemParm(T data)
        {
            GetAllkeys();

            SystemParmQuery query = new SystemParmQuery();
            query.KeyIds = m_allKeyIds;
            // Needs SysEnvironment.LoginData and its operator to be populated before any load.
            query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            SystemParmProxy sysParmProxy = new SystemParmProxy();
            Dictionary<string, string> result = sysParmProxy.Select(query).Data;

            // Both copy steps read the same dictionary: dictionary-bound properties first, then
            // enabled flags.
            result.SetDictionaryValue<T>(data);
            result.SetSettingEnabledValue<T>(data);
        }
        #endregion
    }
}
