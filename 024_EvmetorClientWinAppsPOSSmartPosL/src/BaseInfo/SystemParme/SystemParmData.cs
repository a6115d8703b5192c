/*
 * Key/value pair for one system parameter, both kept as strings so callers parse the value
 * themselves.
 */
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.SystemParme
{
    public class SystemParmData : BaseData
    {
        private string keyId;
        /// <summary>
        /// 参数键
        /// </summary>
        public string KeyId
        {
            get { return keyId; }
            set { keyId = value; }
        }

        private string keyValue;
        /// <summary>
        /// 参数值
        /// </summary>
        public string KeyValue
        {
            get { return keyValue; }
            set { keyValue = value; }
        }

        private int tenantId;
    }
}
