/*
 * Loads the logged-in tenant's system parameters, menu data, promotion rules, discount schemes and
 * payment modes into process-wide static caches, and reads and writes single parameter rows
 * through SystemParmDao. GetSysParmDictionary fills Npgsysparm from a fixed key list, and the flag
 * properties then read that dictionary through TryGetValue, falling back to a default when it is
 * null, empty or lacks the key. Each cache loader queries one source for the current tenant, logs
 * and shows a message box on error, and stores the list in a static field that other code reads.
 * GetValue and SetValue take the tenant from SysEnvironment.LoginData when the tenant argument is
 * negative, so a login must exist before they run with default arguments. CheckIsZalreNo relies on
 * GetPayModeData having filled payModeDataList, while PreBillQRCodeSwitch and ClearShopCache call
 * HTTP endpoints taken from SysConfig.
 */
using Microsoft.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.Common.Cryptography;
using Evmetor.Client.WinApps.POS.ServiceMode.Login;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.AOP.Promotion;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.SystemParm;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.AOP.Promotion;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Category;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.ChronographyConfig;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.SystemParme;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Category;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Item;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.PayMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.SerivceDAL.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm
{
    /// <summary>
    /// 系统参数解析代理类
    /// </summary>
    public class SystemParmProxy
    {
        /// <summary>
        /// 系统参数清单
        /// </summary>    
        private static Dictionary<string, string> m_Npgsysparm;

        /// <summary>
        /// 系统参数清单
        /// </summary>
        public static Dictionary<string, string> Npgsysparm
        {
            // Assigned by GetSysParmDictionary and null until then. TryGetValue treats a null or
            // empty dictionary as having no keys, so before loading, OnlyZalreNo and
            // Wct3AutoAccount read as true and NotSupportCash and Wct3PrintPremium read as false.
            // NotSupportCash's first lookup equals null only when a null value is stored under its
            // key; otherwise its second lookup decides, and a missing key gives "N" and so false.
            get { return m_Npgsysparm; }
            set { m_Npgsysparm = value; }
        }

        /// <summary>
        /// 系统参数清单
        /// </summary>    
        private static Dictionary<string, string> m_SQLsysparm;

        /// <summary>
        /// 系统参数清单
        /// </summary>
        public static Dictionary<string, string> SQLsysparm
        {
            get { return m_SQLsysparm; }
            set { m_SQLsysparm = value; }
        }

        public static bool ib_DataDown = true;
        public static bool ib_DataDishDown = true;
        /// <summary>
        /// Static caches shared by the whole process. Each starts as an empty list and is replaced
        /// as a whole by its loader (SetItemDataList, SetItemCategoryDataList,
        /// SetItemRecommendDataList, GetitemPromotionRegular, GetDiscountSchemeData,
        /// GetPayModeData). The field and the property are both public and refer to the same list,
        /// so code that kept a reference to the old list still sees the old contents after a
        /// reload.
        /// </summary>
        public static List<ItemData> m_listItemData = new List<ItemData>();
        public static List<ItemData> itemDataList
        {
            get
            {
                return m_listItemData;
            }
            set
            {
                m_listItemData = value;
            }
        }

        /// <summary>
        /// Filled by the query with Isvisiable set to true, while itemDataList comes from the same
        /// query with Isvisiable set to false.
        /// </summary>
        public static List<ItemData> m_listInVisibleItemData = new List<ItemData>();
        public static List<ItemData> itemInVisibleDataList
        {
           get
           {
                return m_listInVisibleItemData;
           }
           set
           {
                m_listInVisibleItemData = value;
           }
        }
        
        /// <summary>
        /// Replaced by SetItemCategoryDataList with the categories queried with ParentId -1.
        /// </summary>
        public static List<CategoryData> m_itemCategoryDataList = new List<CategoryData>();
        public static List<CategoryData> itemCategoryDataList
        {
            get
            {
                return m_itemCategoryDataList;
            }
            set
            {
                m_itemCategoryDataList = value;
            }
        }
        
        /// <summary>
        /// Replaced by SetItemRecommendDataList, which filters on the tenant only.
        /// </summary>
        public static List<ItemRecommendData> m_itemRecommendDataList = new List<ItemRecommendData>();
        public static List<ItemRecommendData> itemRecommendDataList
        {
            get
            {
                return m_itemRecommendDataList;
            }
            set
            {
                m_itemRecommendDataList = value;
            }
        }
        public static List<ChronographyConfigData> m_ChronographyConfigDataList = new List<ChronographyConfigData>();
        /// <summary>
        /// Replaced by GetitemPromotionRegular from the local promotion-rule table.
        /// </summary>
        public static List<RegularData> m_RegularDataList = new List<RegularData>();
        public static List<RegularData> regularDataList
        {
            get
            {
                return m_RegularDataList;
            }
            set
            {
                m_RegularDataList = value;
            }
        }
        /// <summary>
        /// Replaced by GetPayModeData. CheckIsZalreNo searches this list for the mode coded SXP.
        /// </summary>
        public static List<PayModeData> m_PayModeDataList = new List<PayModeData>();
        public static List<DiscountSchemeData> m_DiscountSchemeDataList = new List<DiscountSchemeData>();
        public static List<DiscountSchemeData> DiscountSchemeDataList
        {
            get
            {
                return m_DiscountSchemeDataList;
            }
            set
            {
                m_DiscountSchemeDataList = value;
            }
        }
        public static List<PayModeData> payModeDataList
        {
            get
            {
                return m_PayModeDataList;
            }
            set
            {
                m_PayModeDataList = value;
            }
        }
        /// <summary>
        /// 强制独立支付
        /// </summary>
        public static bool OnlyZalreNo { get { return TryGetValue(Npgsysparm, "OnlyZalreNo", "Y") == "Y"; } }
        /// <summary>
        /// 不支持现金支付
        /// </summary>
        public static bool NotSupportCash { get { return TryGetValue(Npgsysparm, "NotSupportCash", "Y") == null ? false : TryGetValue(Npgsysparm, "NotSupportCash", "N") == "Y"; } }

        /// <summary>
        /// 用餐后下单自动生成账单
        /// </summary>
        public static bool Wct3AutoAccount { get { return TryGetValue(Npgsysparm, "Wct3AutoAccount", "Y") == "Y"; } }
        /// <summary>
        /// 是否打印溢价菜品
        /// </summary>
        public static bool Wct3PrintPremium { get { return TryGetValue(Npgsysparm, "Wct3PrintPremium", "N") == "Y"; } }

        /// <summary>
        /// 查询系统参数
        /// </summary>
        /// <param name="_systemParmQuery">SystemParmQuery</param>
        /// <returns>参数[key,value]清单</returns>
        public SQLResult<Dictionary<string, string>> Select(SystemParmQuery _systemParmQuery)
        {
            // This is an instance method, so static callers such as GetDictionary create a
            // SystemParmProxy to reach it. The DAO result, including any ErrMessage, is passed
            // back unchanged.
            SystemParmDao dao = new SystemParmDao();
            return dao.Select(_systemParmQuery);
        }

        /// <summary>
        /// 获取本机参数KeyId
        /// </summary>
        /// <param name="_keyId">键值Id</param>
        /// <param name="_tenantId">租户Id</param>
        /// <returns>返回单参数</returns>
        public static SystemParmData GetValue(string _keyId,long _tenantId=-1, string _clientIP = null)
        {
            SystemParmQuery _query = new SystemParmQuery();
            // A negative tenant id, including the default -1, means the logged-in operator's
            // tenant. Any other value is narrowed to int.
            _query.TenantId =  _tenantId < 0 ?SysEnvironment.LoginData.OperatorData.TenantId : (int)_tenantId;
            _query.KeyId = _keyId;
            // With no client IP the ClientIP filter is left unset, so the lookup is by tenant and
            // key alone.
            if (!string.IsNullOrEmpty(_clientIP))
            {
                _query.ClientIP = _clientIP;
            }
          

            SystemParmDao dao = new SystemParmDao();
            SQLResult<SystemParmData> result = dao.SelectById(_query);
            // Returns null on a query error, and also when result.Data is null because no row
            // matched, so callers cannot tell the two cases apart.
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                return null;
            }
            else
            {
                return result.Data;
            }
        }

        /// <summary>
        /// 获取参数Value
        /// </summary>
        /// <param name="_keyId">键值Id</param>
        /// <param name="_defaultValue">默认值</param>
        /// <param name="_tenantId">租户Id</param>
        /// <returns>返回参数对应KeyValue</returns>
        public static string GetValue(string _keyId, string _defaultValue, long _tenantId=-1, string _clientIP = null, string _LocalGuid = null)
        {
            SystemParmQuery _query = new SystemParmQuery();
            _query.TenantId = _tenantId < 0 ? SysEnvironment.LoginData.OperatorData.TenantId : (int)_tenantId;
            // The ClientIP filter is filled first from _LocalGuid, not from _clientIP. _clientIP
            // is tried only as a fallback below.
            _query.KeyId = _keyId;
            if (!string.IsNullOrEmpty(_LocalGuid))
            {
                _query.ClientIP = _LocalGuid;
            }

            SystemParmDao dao = new SystemParmDao();
            SQLResult<SystemParmData> result = dao.SelectById(_query);
            // A query error returns the default at once, without trying the fallback lookup.
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                return _defaultValue;
            }
            else if (result.Data == null)
            {
                // No row was found under _LocalGuid, or under tenant and key alone when _LocalGuid
                // was empty, so the query is retried with _clientIP in the same ClientIP field.
                // For example, GetSysParmDictionary looks up DisplayType first by client GUID and
                // then by local IP, and then asks once more itself with neither.
                if (!string.IsNullOrEmpty(_clientIP))
                {
                    _query.ClientIP = _clientIP;
                    result = dao.SelectById(_query);
                    if (!string.IsNullOrEmpty(result.ErrMessage)|| result.Data == null)
                    {
                        return _defaultValue;
                    }
                    else
                    {
                        return result.Data.KeyValue;
                    }
                }
                else
                {
                    return _defaultValue;
                }
               
            }
            else
            {
                return result.Data.KeyValue;
            }
        }

        /// <summary>
        /// 更新参数Value
        /// </summary>
        /// <param name="_keyId">键值Id</param>
        /// <param name="_value">参数值</param>
        /// <param name="_tenantId">租户Id</param>
        /// <returns>更新成功返回True,否则返回False</returns>
        public static bool SetValue(string _keyId, string _value, long _tenantId=-1, string _clientIP = null,int _isOnline=0,SysParmsCategory _category= default(SysParmsCategory))
        {
            // Looks up the row by tenant, key and optional client IP. It inserts a row when none
            // exists, updates the row when the value, IsOnline or Category differs, and otherwise
            // writes nothing.
            SystemParmDao dao = new SystemParmDao();

            //先检查是否存在参数,这里完全可以选择不查询参数表,直接更新,然后根据返回值判断是否支持更新,从而实现新增操作.
            //兼顾到日后的代码重构,这里我们让它先查询再确定操作方式
            // A query error is not taken as a missing row, so no duplicate row is inserted.
            SystemParmQuery _query = new SystemParmQuery();
            _query.TenantId = _tenantId < 0 ? SysEnvironment.LoginData.OperatorData.TenantId : (int)_tenantId;
            _query.KeyId = _keyId;
            if (!string.IsNullOrEmpty(_clientIP))
            {
                _query.ClientIP = _clientIP;
            }
            SQLResult<SystemParmData> selectResult = dao.SelectById(_query);
            if (!string.IsNullOrEmpty(selectResult.ErrMessage))
            {
                return false;
            }
            SystemParmData data = selectResult.Data;
            if (data == null)
            {
                //无此参数记录,创建新的记录
                data = new SystemParmData();
                data.KeyId = _keyId;
                data.KeyValue = _value;
                // Uses the same tenant rule as the lookup, so a later lookup with the same
                // arguments finds the inserted row.
                data.TenantId = _tenantId < 0 ? SysEnvironment.LoginData.OperatorData.TenantId : (int)_tenantId;
                data.ClientIP = _clientIP;
                data.IsOnline = _isOnline;
                data.Category = _category;
                var result = dao.Insert(data);
                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    return false;
                }
            }
            else if(data.KeyValue != _value || data.IsOnline != _isOnline || data.Category != _category)
            {
                //修改参数记录
                data.KeyValue = _value;
                // ClientIP is overwritten here, but this branch is reached only when KeyValue,
                // IsOnline or Category differ. A row that differs only in ClientIP is left as it
                // is.
                data.ClientIP = _clientIP;
                data.IsOnline = _isOnline;
                data.Category = _category;
                var result = dao.Update(data);
                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    return false;
                }
            }

            // Reached after a successful insert or update, and also when the existing row already
            // held the same value, IsOnline and Category. An unchanged call therefore still
            // reports success.
            return true;
        }

        /// <summary>
        /// 获取系统当前营业日期
        /// </summary>
        /// <returns>返回营业日期</returns>
        public static string GetSaleDate()
        {
            //颗粒到门店的最高优先级,以门店参数表为主
            string _saleDate= GetValue("BillDate", "");
            // A date-only BillDate parses to midnight, so any date up to and including today is
            // earlier than DateTime.Now and is replaced with today's date. Only a future BillDate
            // is returned as stored. For example, at 10:00 on day D, a stored D becomes D
            // formatted through the today branch, while D+1 is returned unchanged.
            if(string.IsNullOrEmpty(_saleDate) || DateTime.Parse(_saleDate) < DateTime.Now)
            {
                _saleDate = DateTime.Now.ToString("yyyy-MM-dd");
            }
            return _saleDate;
        }

        /// <summary>
        /// 读取字典，若未发现则返回默认值
        /// </summary>
        /// <param name="_dic">被检查字典</param>
        /// <param name="_key">键值</param>
        /// <param name="_default">默认值</param>
        /// <returns>value值</returns>
        public static string TryGetValue(Dictionary<string, string> _dic, string _key, string _default)
        {
            // A null or empty dictionary yields the default. The flag properties rely on this
            // before GetSysParmDictionary has run.
            if (_dic == null || _dic.Count == 0)
                return _default;
            // A key that is present with a null value returns null, not the default.
            if(_dic.ContainsKey(_key))
            {
                return _dic[_key];
            }
            else
            {
                return _default;
            }
            
        }

        /// <summary>
        /// 更新字典，若未发现则增加
        /// </summary>
        /// <param name="_dic">被更新字典</param>
        /// <param name="_key">键值</param>
        /// <param name="_default">新值</param>
        public static void TrySetValue(Dictionary<string, string> _dic, string _key, string _default)
        {
            // The dictionary must not be null. An existing key is overwritten and a missing one is
            // added, so repeated calls with the same key do not fail on duplicates.
            if (_dic.ContainsKey(_key))
            {
                _dic[_key]= _default;
            }
            else
            {
                _dic.Add(_key, _default); 
            }
        }

        public static ParmResult m_parmResult;
        static string m_mess = "0";

        public static ParmResult parmResult
        {
            // Loads on first read. The AES key is the tenant code with a fixed suffix, the cipher
            // text is the SaftSetData row from the local SQLite parameter table, and the decrypted
            // JSON becomes the cached ParmResult. If deserialization yields null, the next read
            // loads again. GetParmResult does the same, but caches an empty ParmResult when no
            // SaftSetData is stored.
            get { if (m_parmResult == null)
                {
                    string tenantCode = SysEnvironment.LoginData.OperatorData.TenantCode + "AES_KEY_SUFFIX_PLACEHOLDER";
                    string saftsetdata = SQLiteSystemParamTool.GetValue("SaftSetData", "", SysEnvironment.LoginData.OperatorData.TenantId);
                    string plaintext = AesHelper.AESDecrypt(saftsetdata, tenantCode);
                    parmResult = JsonConvert.DeserializeObject<ParmResult>(plaintext);
                }
                return m_parmResult; }
            set { m_parmResult = value; }
        }

        public static string IsMess
        {
            get { return m_mess; }
            set { m_mess = value; }
        }

        /// <summary>
        /// 缓存菜品数据
        /// </summary>
        public static void SetItemDataList()
        {
            
            // The two queries differ only in Isvisiable: false fills itemDataList and true fills
            // itemInVisibleDataList. Both attach child items and properties, sort by SortNo then
            // Id, and exclude category 0.
            ItemQuery _ItemdataQuery = new ItemQuery();
            _ItemdataQuery.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;           
            _ItemdataQuery.CategoryId = -1;
            _ItemdataQuery.IsAttachChildItem = "1";
            _ItemdataQuery.IsAttachProperty = "1";
            _ItemdataQuery.Isvisiable = false;
            _ItemdataQuery.OrderBy = "a.SortNo,a.Id ";
            //菜品分类为0是沽清菜品,沽清菜品有单独的表处理
            _ItemdataQuery.Where = " a.CategoryId !=0 ";
            ItemProxy _ItemProxy = new ItemProxy();
            SQLResult<List<ItemData>> result = _ItemProxy.Select(_ItemdataQuery);
            // A failure here returns before the second query runs, so both lists keep their
            // previous contents.
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                GLog.Instance.WriteLog(string.Format("Proxy->SystemParmProxy->1:[{0}]", result.ErrMessage), GLogEnum.二级日志);
                MessageBox.Show("Proxy->SystemParmProxy->1:" + result.ErrMessage, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            else
            {
                itemDataList = result.Data;
            }

            ItemQuery _ItemdataInVisibleQuery = new ItemQuery();
            _ItemdataInVisibleQuery.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            _ItemdataInVisibleQuery.CategoryId = -1;
            _ItemdataInVisibleQuery.IsAttachChildItem = "1";
            _ItemdataInVisibleQuery.IsAttachProperty = "1";
            _ItemdataInVisibleQuery.Isvisiable = true;
            _ItemdataInVisibleQuery.OrderBy = "a.SortNo,a.Id ";
            //菜品分类为0是沽清菜品,沽清菜品有单独的表处理
            _ItemdataInVisibleQuery.Where = " a.CategoryId !=0 ";
            ItemProxy _ItemProxy2 = new ItemProxy();
            result = _ItemProxy2.Select(_ItemdataInVisibleQuery);
            // If only this second query fails, itemInVisibleDataList keeps its old contents while
            // itemDataList already holds the new result.
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                GLog.Instance.WriteLog(string.Format("Proxy->SystemParmProxy->2:[{0}]", result.ErrMessage), GLogEnum.二级日志);
                MessageBox.Show("Proxy->SystemParmProxy->2:" + result.ErrMessage, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                itemInVisibleDataList = result.Data;
            }
        }

        /// <summary>
        /// 缓存菜品分类数据
        /// </summary>
        public static void SetItemCategoryDataList()
        {


            CategoryQuery _CategorydataQuery = new CategoryQuery();          
            SQLResult<List<CategoryData>> result = null;
            
            _CategorydataQuery.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;

            CategoryProxy _CategoryProxy = new CategoryProxy();

            // ParentId -1 is passed to the category proxy as given, with sorting by SortNo then
            // Id.
            _CategorydataQuery.ParentId = -1;
            _CategorydataQuery.OrderBy = " a.SortNo,a.Id ";
            result = _CategoryProxy.Select(_CategorydataQuery);

            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                GLog.Instance.WriteLog(string.Format("Proxy->SystemParmProxy->2:[{0}]", result.ErrMessage), GLogEnum.二级日志);
                MessageBox.Show("Proxy->SystemParmProxy->2:" + result.ErrMessage, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // The assignment also runs after the error branch, so the cache takes result.Data from
            // a failed query instead of keeping its previous list. The log tag "->2" is shared
            // with SetItemDataList's second query and with SetItemRecommendDataList, so the
            // message text alone does not show which loader failed.
            itemCategoryDataList = result.Data;
        }

        /// <summary>
        /// 缓存菜品推荐数据
        /// </summary>
        public static void SetItemRecommendDataList()
        {


            ItemRecommendQuery _itemrecommenddataQuery = new ItemRecommendQuery();
            SQLResult<List<ItemRecommendData>> result = null;

            _itemrecommenddataQuery.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;

            ItemRecommendProxy _itemrecommendProxy = new ItemRecommendProxy();

            result = _itemrecommendProxy.Select(_itemrecommenddataQuery);

            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
               GLog.Instance.WriteLog(string.Format("Proxy->SystemParmProxy->2:[{0}]", result.ErrMessage), GLogEnum.二级日志);
                MessageBox.Show("Proxy->SystemParmProxy->2:" + result.ErrMessage, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // As in the category loader, the cache is assigned whether or not ErrMessage was set.
            itemRecommendDataList = result.Data;
        }

        /// <summary>
        /// 缓存菜品促销数据
        /// </summary>
        public static void GetitemPromotionRegular()
        {
            // Promotion rules are read directly through the local PromotionRegularDao, not through
            // a proxy class, and the tenant is the only filter.
            PromotionRegularDao _itempromotionregularProxy = new PromotionRegularDao();
            RegularQuery _itempromotionregularQuery = new RegularQuery();
            _itempromotionregularQuery.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            RegularQuery _RegularQuery = _itempromotionregularQuery;
            SQLResult<List<RegularData>> result = _itempromotionregularProxy.Select(_RegularQuery);
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                GLog.Instance.WriteLog(string.Format("Proxy->SystemParmProxy->3:[{0}]", result.ErrMessage), GLogEnum.二级日志);
                MessageBox.Show("Proxy->SystemParmProxy->3:" + result.ErrMessage, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Assigned after an error as well, so the list then holds whatever data the failed
            // result carries.
            regularDataList = result.Data;
        }
        /// <summary>
        /// 缓存权限折扣者数据
        /// </summary>
        public static void GetDiscountSchemeData()
        {
            // Discount schemes are queried with a RegularQuery that carries only the tenant id,
            // the same query type used for promotion rules. The log tag "->3" is shared with
            // GetitemPromotionRegular.
            DiscountSchemeDao _DiscountSchemeProxy = new DiscountSchemeDao();
            RegularQuery _itempromotionregularQuery = new RegularQuery();
            _itempromotionregularQuery.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            RegularQuery _RegularQuery = _itempromotionregularQuery;
            SQLResult<List<DiscountSchemeData>> result = _DiscountSchemeProxy.Select(_RegularQuery);
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                GLog.Instance.WriteLog(string.Format("Proxy->SystemParmProxy->3:[{0}]", result.ErrMessage), GLogEnum.二级日志);
                MessageBox.Show("Proxy->SystemParmProxy->3:" + result.ErrMessage, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            DiscountSchemeDataList = result.Data;
        }
        /// <summary>
        /// 缓存付款方式档案数据
        /// </summary>
        public static void GetPayModeData()
        {
            // The payment-mode query filters on the tenant only. This list is the one
            // CheckIsZalreNo later searches.
            PayModeProxy _PayModeProxy = new PayModeProxy();
            PayModeQuery _payModeQuery = new PayModeQuery();
            _payModeQuery.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            PayModeQuery _query = _payModeQuery;
            SQLResult<List<PayModeData>> result = _PayModeProxy.Select(_query);
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                GLog.Instance.WriteLog(string.Format("Proxy->SystemParmProxy->getpaymode:[{0}]", result.ErrMessage), GLogEnum.二级日志);
                MessageBox.Show("Proxy->getpaymode->3:" + result.ErrMessage, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // CheckIsZalreNo reads this list, so an error here also affects that check.
            payModeDataList = result.Data;
        }

        /// <summary>
        /// 缓存系统设置
        /// </summary>
        public static void GetParmResult()
        {
            // Uses the same key and source as the lazy parmResult getter. Assigning through the
            // property replaces any cached object, so calling this again reloads the settings from
            // SQLite.
            string tenantCode = SysEnvironment.LoginData.OperatorData.TenantCode + "AES_KEY_SUFFIX_PLACEHOLDER";
            string saftsetdata = SQLiteSystemParamTool.GetValue("SaftSetData", "", SysEnvironment.LoginData.OperatorData.TenantId);

            if (!string.IsNullOrEmpty(saftsetdata))
            {
                string plaintext = AesHelper.AESDecrypt(saftsetdata, tenantCode);
                parmResult = JsonConvert.DeserializeObject<ParmResult>(plaintext);
               
            }
            else
            {
                // With no stored settings, an empty ParmResult is cached, so later reads of
                // parmResult find a non-null value and do not try to decrypt.
                parmResult = new ParmResult();
            }
        }

        public static void ClearShopCache()
        {
            try
            {
                // The response is discarded and any exception is only logged, so callers never
                // learn whether the request succeeded. The ShopCache value 13 is sent as given.
                string url = SysConfig.SetScanCodeUrl(SysConfig.SCAN_SHOPCACHE);
                JObject jobj = new JObject();
                jobj["ShopCache"] = 13;
                SysHttpHelper.HttpPost<object>(url, jobj);
            }
            catch(Exception e)
            {
                GLog.Instance.WriteLog(string.Format("ClearShopCache错误:{0}", e.Message), GLogEnum.二级日志);
            }
            
        }

        /// <summary>
        /// 缓存参数
        /// </summary>
        public static Dictionary<string, string> GetSysParmDictionary()
        {
            // Only the keys named here are loaded into Npgsysparm. Properties such as
            // OnlyZalreNo, NotSupportCash, Wct3AutoAccount and Wct3PrintPremium read from that
            // dictionary, so a key removed from this list makes them fall back to their defaults.
            string keyId = "AutoCardNo,AutoCardResetTime,AutoCardLastDate,AutoMaxCardNo,AutoMinCardNo,AutoCurrentCardNo,QuickPay,TypeVisible,AutoClearDesk,SubdVisible,ShowScan,ShowScanTime,Lockable,Wct3AutoAccount,Wct3PrintPremium,AutoClosePay,ClosePayTime,CodePayOpen,IsOpen,MinNum,MaxNum,WctTakeAwayAuto,WctTakeAwayAutoDelivery,SelfRegu,ItemSignShow,KitWeightConfrim,WaiterInType,ItemIsCurOper,ItemIsSaleter,IsMemberDay,IsMemberDayOfWeek,IsMemberDayOfMonth,IsMemberDayDiscountOfType,MemberDayDiscount,IsUseItemDiscount,HxPrintWeightNotice,HxPrintWeightNoticeSchemeNo,KitchPrintHand,KitchPrintHandUp,TakeNoFrom,TakeNoTo,TakeNoResetTime,IsOpenCallNum,CallNumSelectInterval,HistorySelectInterval,CallNumDelay,CallNumCount,CallNumMealTimeDelay,CallNumOpenAudio,CanllNumIsOpenScreen,sp_enable,dishQuick,OpenMobilePos,DcbValidDate,IsMobilePayRound,SmallChangeRound,isKitchenPrint,IsPrintTotalDishBill,IsOneDishOneBill,IsPrintAmount,IsMergeSameItemKit,IsSameItemKit,IsPrintWaitItems,IsChangeTableNotPrintItems,IsHurryUpNotPrintItems,IsHangUpNotPrintItems,IsReturnItemNotKitPrint,IsReturnItemNotManuPrint,IsChangeTableNotPrint,IsAddDeskDish,IsPrintItemMark,IsOneVoteOneControl,KitListIP,KitListPort,KitListPaperWidth,KitListPrintQty,KitListPrintItemUnit,KitListClassPrint,KitListClassOrderPrint,IsFullScreen,YKTSecretKey,YKTURL,OnlyZalreNo,NotSupportCash";

            SystemParmQuery _query = new SystemParmQuery();
            _query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            // KeyIds carries the whole comma-separated list, so one query loads every listed key.
            _query.KeyIds = keyId;
            // Empty if the query failed, so the defaults apply.
            Npgsysparm = GetDictionary(_query) ?? new Dictionary<string, string>();
            // An AutoCardResetTime stored as text containing Chinese date or time words (year,
            // month, day, weekday, or the character used in the morning/afternoon marks) is
            // rewritten here. It is parsed, formatted as yyyy-MM-dd HH:mm:ss and saved back for
            // the whole tenant with category PosMake. The rewritten text contains none of those
            // words, so later loads skip this block.
            if (Npgsysparm.ContainsKey("AutoCardResetTime"))
            {
                if (Npgsysparm["AutoCardResetTime"].Contains("年") || Npgsysparm["AutoCardResetTime"].Contains("月")
                    || Npgsysparm["AutoCardResetTime"].Contains("日") || Npgsysparm["AutoCardResetTime"].Contains("星期")
                    || Npgsysparm["AutoCardResetTime"].Contains("午")
                    )
                {

                    DateTime currTime = DateTime.Now;

                    DateTime.TryParse(Npgsysparm["AutoCardResetTime"], out currTime);
                    Npgsysparm["AutoCardResetTime"] = currTime.ToString("yyyy-MM-dd HH:mm:ss");

                    // The result of SetValue is ignored. The in-memory dictionary already holds
                    // the normalized text even if the save fails.
                    SetValue("AutoCardResetTime", Npgsysparm["AutoCardResetTime"], -1, (string)null, 0, SysParmsCategory.PosMake);
                }
            }


            // DisplayType is looked up in three steps: by client GUID, then by local IP inside
            // GetValue, then here by tenant and key alone when both returned the default -1. For
            // example, with no per-terminal row and a tenant row of 2, the first call gives "-1"
            // and the second gives "2". If nothing is found, "-1" is stored.
            short DisplayStyle = short.Parse(GetValue("DisplayType", "-1", -1, SysTool.GetLocalIp(), SysTool.GetClientGuid()));
            if (DisplayStyle == -1)
            {
                DisplayStyle = short.Parse(GetValue("DisplayType", "-1", -1, null, null));
            }
            // DisplayType is not in keyId, so it is added to the loaded dictionary after the
            // query.
            Npgsysparm.Add("DisplayType", DisplayStyle.ToString());
            // The same dictionary object is kept in Npgsysparm and returned to the caller.
            return Npgsysparm;
        }

        /// <summary>
        /// 根据查询条件获取系统参数字典
        /// </summary>
        /// <param name="_systemParmQuery">查询条件[支持按主键Id字符串</param>
        /// <returns>返回参数字典</returns>
        public static Dictionary<string, string> GetDictionary(SystemParmQuery _systemParmQuery)
        {
            SystemParmProxy _proxy = new SystemParmProxy();
            SQLResult<Dictionary<string, string>> result = _proxy.Select(_systemParmQuery);

            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                // The message box is modal and blocks the calling thread until it is dismissed.
                // After that, null is returned, and GetSysParmDictionary turns null into an empty
                // dictionary.
                GLog.Instance.WriteLog(string.Format("Proxy->SystemParmProxy->4:[{0}]", result.ErrMessage), GLogEnum.二级日志);
                MessageBox.Show("Proxy->SystemParmProxy->4:" + result.ErrMessage, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Callers receive null on error.
                return null;
            }
            return result.Data;
        }

        public SQLResult<bool> PreBillQRCodeSwitch(string val)
        {
            SQLResult<bool> result = new SQLResult<bool>();
            string url = SysConfig.API_PreBillQRCodeSwitch;
            try
            {
                // The local parameter is written with SetValue's defaults (IsOnline 0, default
                // category) before the server call. It stays written if the server rejects the
                // change or the request fails, and SetValue's own result is ignored.
                SystemParmProxy.SetValue("IsPreBillQRCodePay", val);
                JObject postData = new JObject();
                RequestService.SetApiRequst(postData);
                // Value is set after SetApiRequst has filled postData.
                postData["Value"] = val;
                HttpResult httpResult = SysHttpHelper.Post(url, postData.ToString(), true, false);

                // A transport failure returns with Data still false, the bool default, and
                // ErrMessage taken from the HTTP result.
                if (!string.IsNullOrEmpty(httpResult.ErrorMessage) || httpResult.Error != null)
                {
                    result.ErrMessage = httpResult.ErrorMessage;
                    GLog.Instance.WriteLog(string.Format("Proxy->SystemParmProxy->PreBillQRCodeSwitch:[{0}]", result.ErrMessage), GLogEnum.二级日志);

                    return result;
                }
                JObject json = JObject.Parse(httpResult.Data);
                // A Code of "1" means the server refused, and its Message becomes ErrMessage. Any
                // other Code counts as success.
                if (json["Code"].ToString() == "1")
                {
                    result.Data = false;
                    result.ErrMessage = json["Message"].ToString();
                    GLog.Instance.WriteLog(string.Format("Proxy->SystemParmProxy->PreBillQRCodeSwitch:[{0}]", result.ErrMessage), GLogEnum.二级日志);

                    return result;
                }
                result.Data = true;
            }
            catch (Exception ex)
            {
                // Reached when the reply is not JSON or lacks Code or Message, and when SetValue
                // or the request throws. All of these give Data false with the exception message.
                result.Data = false;
                result.ErrMessage = ex.Message;
                GLog.Instance.WriteLog(string.Format("Proxy->SystemParmProxy->PreBillQRCodeSwitch:[{0}]", result.ErrMessage), GLogEnum.二级日志);

                return result;
            }

            return result;
        }

        /// <summary>
        /// 检查是否开通独立支付
        /// </summary>
        /// <returns></returns>
        public bool CheckIsZalreNo()
        {
            string message = "";
            // Depends on GetPayModeData having filled the list. The first mode with code SXP is
            // taken.
            var PayMode = payModeDataList.Where(x => x.PayModeCode == "SXP").FirstOrDefault();
            // A found mode whose ToString text is empty is treated the same as no mode.
            if (PayMode == null || string.IsNullOrEmpty(PayMode.ToString()))
            {
                message = $"聚合Pay付款方式残缺!";
                GLog.Instance.WriteLog($"CheckIsZalreNo:[{message}]", GLogEnum.二级日志);
                return false;
            }

            // SysEnvironment.PayParms must contain payment settings. A null or empty dictionary
            // fails the check.
            Dictionary<string, string> PayParms = SysEnvironment.PayParms;
            if (PayParms == null || PayParms.Count == 0)
            {
                message = "提示：可能是未【开通】该支付方式，或者数据下传出现丢失!";
                GLog.Instance.WriteLog($"CheckIsZalreNo:[{message}]", GLogEnum.二级日志);
                return false;
            }
            //扫码付款未开通
            string zalreNoCode = "AUTHPAY_SXP_ZalreNoCode";
            string zalreNoCodeVal = PayParms.ContainsKey(zalreNoCode) ? PayParms[zalreNoCode] : "";
            //被扫付款未开通
            string zalreNoCodeCommon = "AUTHPAY_SXP_ZalreNoCodeCommon";
            string zalreNoCodeCommonVal = PayParms.ContainsKey(zalreNoCodeCommon) ? PayParms[zalreNoCodeCommon] : "";

            // One non-empty value among the two keys is enough. Only when both are missing or
            // empty does the check fail. The messages are written to the log only, and the caller
            // receives just false.
            if (string.IsNullOrEmpty(zalreNoCodeVal) && string.IsNullOrEmpty(zalreNoCodeCommonVal))
            {
                message = "门店移动支付未开通请开通此功能!";
                GLog.Instance.WriteLog($"CheckIsZalreNo:[{message}]", GLogEnum.二级日志);
                return false;
            }
            return true;
        }
    }
}
