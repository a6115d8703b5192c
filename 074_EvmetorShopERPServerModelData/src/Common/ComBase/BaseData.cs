/*
 * Serves as the common base for stored records, giving each one a tenant id, a create time, an
 * update time and a disabled flag. All of these are strings except the tenant id. It also links to
 * an AuxData and an AuxState object. Both start null, so callers must assign them before reading
 * their members. Both are marked NotCompare, unlike the other properties here.
 */
using System;
using Microsoft.Common;

namespace Evmetor.ShopERP.Server.ModelData.Common.ComBase
{
    [Serializable]
    public class BaseData
    {
        /// <summary>
        /// Reads 0 when never set, since it is an int.
        /// </summary>
        private int m_tenantId;
        private string m_createTime;
        private string m_updateTime;
        private string m_isDisabled;
        private AuxData m_auxData;
        private AuxState m_auxState;

        public BaseData()
        {
        }

        public int TenantId
        {
            get { return m_tenantId; }
            set { m_tenantId = value; }
        }

        public string CreateTime
        {
            get { return m_createTime; }
            set { m_createTime = value; }
        }

        public string UpdateTime
        {
            get { return m_updateTime; }
            set { m_updateTime = value; }
        }

        public string IsDisabled
        {
            get { return m_isDisabled; }
            set { m_isDisabled = value; }
        }

        [NotCompare]
        public AuxData AuxData
        {
            get { return m_auxData; }
            set { m_auxData = value; }
        }

        [NotCompare]
        public AuxState AuxState
        {
            get { return m_auxState; }
            set { m_auxState = value; }
        }
    };
}
