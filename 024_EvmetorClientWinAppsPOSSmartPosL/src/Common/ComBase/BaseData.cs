/*
 * Common serializable base for records such as SaleOrderData. It holds a row index, tenant and
 * branch identity, create and update times as strings, a disabled flag, an untyped Tag and two
 * helper records. AuxData and AuxState are created on first read, so subclasses and callers can
 * write through them without null checks. Most properties are plain field wrappers with no
 * validation, and defaults come only from field initializers.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Common.ComBase
{
    using System;
    using System.Runtime.CompilerServices;

    using Microsoft.Common;

    [Serializable]
    public class BaseData
    {
        /// <summary>
        /// The row index is a plain int that is never derived here and defaults to 0.
        /// </summary>
        private int m_rowIndex;
        private int m_tenantId;
        private string m_tenantCode;
        private string m_tenantName;
        private int m_branchId;

        /// <summary>
        /// Every new instance gets this fixed default branch code until a caller sets BranchCode.
        /// BranchId is separate and starts at 0, so the two values are not kept in step.
        /// </summary>
        private string m_branchcode = "2779";
        /// <summary>
        /// Times are kept as strings, so their format is whatever the caller writes, and nothing
        /// here parses them.
        /// </summary>
        private string m_createTime;
        private string m_updateTime;
        /// <summary>
        /// The disabled flag is stored as a string and starts at "0".
        /// </summary>
        private string m_isDisabled = "0";
        private AuxData m_auxData;
        private AuxState m_auxState;
        private object m_tag;

        public BaseData()
        {
        }

        public int RowIndex
        {
            get
            {
                return this.m_rowIndex;
            }
            set
            {
                this.m_rowIndex = value;
            }
        }

        public int TenantId
        {
            get
            {
                return this.m_tenantId;
            }
            set
            {
                this.m_tenantId = value;
            }
        }
        /// <summary>
        /// 租户编号
        /// </summary>
        public string TenantCode
        {
            get
            {
                return this.m_tenantCode;
            }
            set
            {
                this.m_tenantCode = value;
            }
        }
        /// <summary>
        /// 租户名称
        /// </summary>
        public string TenantName
        {
            get
            {
                return this.m_tenantName;
            }
            set
            {
                this.m_tenantName = value;
            }
        }

        public int BranchId
        {
            get
            {
                return this.m_branchId;
            }
            set
            {
                this.m_branchId = value;
            }
        }

        public string BranchCode
        {
            get
            {
                return this.m_branchcode;
            }
            set
            {
                this.m_branchcode = value;
            }
        }

        public string CreateTime
        {
            get
            {
                return this.m_createTime;
            }
            set
            {
                this.m_createTime = value;
            }
        }

        public string UpdateTime
        {
            get
            {
                return this.m_updateTime;
            }
            set
            {
                this.m_updateTime = value;
            }
        }

        public string IsDisabled
        {
            get
            {
                return this.m_isDisabled;
            }
            set
            {
                this.m_isDisabled = value;
            }
        }
        [NotCompare]
        public AuxData AuxData
        {
            get
            {
                // A null field is replaced by a fresh AuxData on the next read, including a null
                // written through the setter, so this getter never returns null.
                if (this.m_auxData == null)
                {
                    this.m_auxData = new AuxData();
                }
                return this.m_auxData;
            }
            set
            {
                this.m_auxData = value;
            }
        }
        [NotCompare]
        public AuxState AuxState
        {
            get
            {
                // This uses the same on-demand pattern as AuxData, so reading always yields an
                // AuxState instance.
                if (this.m_auxState == null)
                {
                    this.m_auxState = new AuxState();
                }
                return this.m_auxState;
            }
            set
            {
                this.m_auxState = value;
            }
        }
        /// <summary>
        /// Untyped slot for any object a caller wants to attach; nothing in this class reads it.
        /// </summary>
        public object Tag
        {
            get
            {
                return this.m_tag;
            }
            set
            {
                this.m_tag = value;
            }
        }
    }
}
