/*
 * Filter object for system parameters, by one key or by several.
 */
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.SystemParme
{
    public class SystemParmQuery : BaseQuery
    {
        private string m_keyId;
        /// <summary>
        /// 参数键
        /// </summary>
        public string KeyId
        {
            get { return m_keyId; }
            set { m_keyId = value; }
        }

        /// <summary>
        /// Several keys packed into one string, as opposed to the single key in KeyId.
        /// </summary>
        private string m_keyIds;
        /// <summary>
        /// 参数键集合
        /// </summary>
        public string KeyIds
        {
            get { return m_keyIds; }
            set { m_keyIds = value; }
        }
    }
}
