/*
 * Serves as the serializable base record: a row index, tenant and branch identity, creation and
 * update stamps kept as strings, and a string disabled flag defaulting to "0". AuxData and
 * AuxState are created lazily on first read. Even after a caller assigns null, the next read
 * replaces it with a fresh instance, so the getters never return null. Tag carries an arbitrary
 * object and is left out of Newtonsoft JSON output.
 */
using System;
using Microsoft.Common;


namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase
{
    [Serializable]
    public class BaseData
    {
        private int m_rowIndex;
        /// <summary>
        /// 行号
        /// </summary>	
        public int RowIndex
        {
            get { return m_rowIndex; }
            set { m_rowIndex = value; }
        }

        private int m_tenantId;
        /// <summary>
        /// 租户Id
        /// </summary>	
        public int TenantId
        {
            get { return m_tenantId; }
            set { m_tenantId = value; }
        }

        private string m_tenantCode;
        /// <summary>
        /// 租户编号
        /// </summary>	
        public string TenantCode
        {
            get { return m_tenantCode; }
            set { m_tenantCode = value; }
        }

        private string m_tenantName;
        /// <summary>
        /// 租户编名称
        /// </summary>	
        public string TenantName
        {
            get { return m_tenantName; }
            set { m_tenantName = value; }
        }


        private int m_branchId;
        /// <summary>
        /// 机构Id
        /// </summary>
        public int BranchId
        {
            get { return m_branchId; }
            set { m_branchId = value; }
        }

        /// <summary>
        /// 机构代号
        /// </summary>
        private string m_branchcode;
        public string BranchCode
        {
            get { return m_branchcode; }
            set { m_branchcode = value; }
        }


        /// <summary>
        /// Timestamps are plain strings, so no format is enforced here, and sorting or comparing
        /// them works on text rather than on time.
        /// </summary>
        private string m_createTime;
        /// <summary>
        /// 创建时间
        /// </summary>	
        public string CreateTime
        {
            get { return m_createTime; }
            set { m_createTime = value; }
        }

        private string m_updateTime;
        /// <summary>
        /// 更新时间
        /// </summary>	
        public string UpdateTime
        {
            get { return m_updateTime; }
            set { m_updateTime = value; }
        }

        /// <summary>
        /// Uses the strings "0" and "1" rather than a bool. Any other string is stored unchanged.
        /// </summary>
        private string m_isDisabled = "0";
        /// <summary>
        /// 是否禁用，0：未禁用；1：禁用
        /// </summary>	
        public string IsDisabled
        {
            get { return m_isDisabled; }
            set { m_isDisabled = value; }
        }

        AuxData m_auxData;
        /// <summary>
        /// 辅助操作数据对象
        /// </summary>
        [NotCompare()]
        public AuxData AuxData
        {
            // Reading AuxData on a fresh object allocates one, so anything that reads this
            // property, including a property-based serializer, sees an empty AuxData rather than
            // null.
            get { if (m_auxData == null) { m_auxData = new AuxData(); } return m_auxData; }
            set { m_auxData = value; }
        }

        AuxState m_auxState;
        /// <summary>
        /// 辅助操作状态对象
        /// </summary>
        [NotCompare()]
        public AuxState AuxState
        {
            get { if (m_auxState == null) { m_auxState = new AuxState(); } return m_auxState; }
            set { m_auxState = value; }
        }

        private object m_tag = null;
        /// <summary>
        /// 保留附加变量
        /// </summary>	
        [Newtonsoft.Json.JsonIgnore()]
        public object Tag
        {
            // Because Tag is marked JsonIgnore, it is not written during JSON serialization and is
            // null after a JSON round-trip.
            get { return m_tag; }
            set { m_tag = value; }
        }

        public BaseData() { }
    }
}
