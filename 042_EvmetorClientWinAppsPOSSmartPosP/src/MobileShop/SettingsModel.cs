/*
 * Holds settings as key, value and description rows in SettingsData. SettingsQuery holds lookup
 * criteria by one key, a separate keys string or a description. Both classes only wrap private
 * fields, and their empty constructors leave everything null.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MobileShop
{
    /// <summary>
    /// sys_settings 数据实体类
    /// </summary>
    public class SettingsData : BaseData
    {
        #region Model
        /// <summary>
        /// 键值
        /// </summary>
        private string keyId;
        /// <summary>
        /// 键值
        /// </summary>
        private string keyValue;
        /// <summary>
        /// 描述
        /// </summary>
        private string description;
        #endregion Model
        public SettingsData()
        {

        }
        /// <summary>
        /// 键值
        /// </summary>
        public string KeyId
        {
            get { return this.keyId; }
            set { this.keyId = value; }
        }
        /// <summary>
        /// 键值
        /// </summary>
        public string KeyValue
        {
            // The value is text, so numbers or flags stored here must be parsed by whoever reads
            // them.
            get { return this.keyValue; }
            set { this.keyValue = value; }
        }
        /// <summary>
        /// 描述
        /// </summary>
        public string Description
        {
            get { return this.description; }
            set { this.description = value; }
        }
    }
    /// <summary>
    /// sys_settings 查询类
    /// </summary>
    public class SettingsQuery : BaseQuery
    {
        private string m_keyId;
        private string m_keyIds;
        /// <summary>
        /// 描述
        /// </summary>
        private string m_desc;
        public SettingsQuery()
        {

        }
        /// <summary>
        /// Null means no key was set; an empty string is a distinct value.
        /// </summary>
        public string KeyId
        {
            get { return this.m_keyId; }
            set { this.m_keyId = value; }
        }
        /// <summary>
        /// A single string despite the plural name; nothing here splits it into separate keys.
        /// </summary>
        public string KeyIds
        {
            get { return this.m_keyIds; }
            set { this.m_keyIds = value; }
        }
        /// <summary>
        /// 描述 
        /// </summary>
        public string Desc
        {
            get { return this.m_desc; }
            set { this.m_desc = value; }
        }
    }
}
