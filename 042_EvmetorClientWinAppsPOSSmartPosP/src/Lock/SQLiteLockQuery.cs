/*
 * A filter for table-lock lookups, built on BaseQuery. It holds a single desk id, a desk id list
 * and a removal id list as raw strings, a desk name, a removal id and a lock state. Every property
 * only stores and returns its backing field, with no validation or parsing. How the list strings
 * are split is left to whatever reads the query. Its members match TableLockQuery one for one.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Lock
{
    using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
    using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
    using System;

    /// <summary>
    /// [Serializable] opts the class into runtime serialization, which also needs BaseQuery to be
    /// serializable.
    /// </summary>
    [Serializable]
    public class SQLiteLockQuery : BaseQuery
    {
        /// <summary>
        /// Long fields start at 0, so an unset DeskId cannot be told apart from an explicit desk id
        /// of 0.
        /// </summary>
        private long m_deskId;
        private string m_deskIds;
        private string m_deskName;
        private long m_removeId;
        private string m_removeId_All;
        /// <summary>
        /// Defaults to the enum's zero value until State is assigned.
        /// </summary>
        private TableLockType m_state;

        public long DeskId
        {
            get
            {
                return this.m_deskId;
            }
            set
            {
                this.m_deskId = value;
            }
        }

        public string DeskIds
        {
            get
            {
                return this.m_deskIds;
            }
            set
            {
                this.m_deskIds = value;
            }
        }

        public string DeskName
        {
            get
            {
                return this.m_deskName;
            }
            set
            {
                this.m_deskName = value;
            }
        }

        public long RemoveId
        {
            get
            {
                return this.m_removeId;
            }
            set
            {
                this.m_removeId = value;
            }
        }

        public string RemoveId_All
        {
            get
            {
                return this.m_removeId_All;
            }
            set
            {
                this.m_removeId_All = value;
            }
        }

        public TableLockType State
        {
            get
            {
                return this.m_state;
            }
            set
            {
                this.m_state = value;
            }
        }
    }
}
