/*
 * SystemParmData holds one system parameter as a key and a string value, with the client IP, an
 * online flag and a category; SystemParmQuery holds the key, keys, IP and category values used to
 * look parameters up. The category is an enum in the data class but an int in the query, with
 * CategoryStr for several categories at once, so moving a category between them takes a cast.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.SystemParme
{
    /// <summary>
    ///  系统参数业务模型类
    /// </summary>
    public class SystemParmData : BaseData
    {
        /// <summary>
        /// 参数ID
        /// </summary>
        private string keyId;
        /// <summary>
        /// 参数值
        /// </summary>
        private string keyValue;

        /// <summary>
        /// 录入计算机IP
        /// </summary>
        private string m_clientIP;
        /// <summary>
        /// 所属类别：1租户级别，2门店级别，3POS级别
        /// </summary>
        private SysParmsCategory m_category;
        /// <summary>
        /// 是否在线参数
        /// </summary>
        private int m_isOnline;
        public SystemParmData()
        {
        }
        public string KeyId
        {
            get { return keyId; }
            set { keyId = value; }
        }

        /// <summary>
        /// The value is kept as text whatever the parameter's kind, so numbers and flags are stored
        /// in string form.
        /// </summary>
        public string KeyValue
        {
            get { return keyValue; }
            set { keyValue = value; }
        }

        public string ClientIP
        {
            get { return m_clientIP; }
            set { m_clientIP = value; }
        }
        /// <summary>
        /// An int with no range check, starting at 0.
        /// </summary>
        public int IsOnline
        {
            get { return m_isOnline; }
            set { m_isOnline = value; }
        }
        public SysParmsCategory Category
        {
            get { return m_category; }
            set { m_category = value; }
        }
    }

    /// <summary>
    ///  系统参数查询条件类
    /// </summary>
    public class SystemParmQuery : BaseQuery
    {
        private string m_keyId;
        /// <summary>
        /// 多个参数ID，中间用逗号分割
        /// </summary>
        private string m_keyIds;
        private string m_clientIP;
        /// <summary>
        /// Starts at 0; casting between this int and SysParmsCategory keeps the numeric value.
        /// </summary>
        private int m_category;
        /// <summary>
        /// 多种类型
        /// </summary>
        private string m_categoryStr;

        public SystemParmQuery()
        {
        }
        public string KeyId
        {
            get { return m_keyId; }
            set { m_keyId = value; }
        }
        /// <summary>
        /// Stored as given; this class does not split it on the commas.
        /// </summary>
        public string KeyIds
        {
            get { return m_keyIds; }
            set { m_keyIds = value; }
        }
        public string ClientIP
        {
            get { return m_clientIP; }
            set { m_clientIP = value; }
        }
        public int Category
        {
            get { return m_category; }
            set { m_category = value; }
        }
        public string CategoryStr
        {
            get { return m_categoryStr; }
            set { m_categoryStr = value; }
        }
    }
}
