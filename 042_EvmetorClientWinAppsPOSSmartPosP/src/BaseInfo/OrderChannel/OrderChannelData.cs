/*
 * Holds a plain serializable record of an order channel. It covers tenant, name, numeric type,
 * description, front-end visibility, sort order, a delete flag, and audit fields for the creator,
 * the last operator and a revision number. Unlike the other data classes here it has no base
 * class, so it carries its own operator and date fields.
 */
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.OrderChannel
{
    [Serializable]
    public class OrderChannelData
    {
        private long m_id;
        private long m_tenantId;
        private string m_name;
        private int m_type;
        private string m_instroduce;
        private bool m_isShowOnFront;
        /// <summary>
        /// IsDelete is a string rather than a bool. It starts as null, and its values are never
        /// interpreted in this class.
        /// </summary>
        private string m_isDelete;
        private int m_sortNo;
        private long m_lastOperID;
        /// <summary>
        /// Both date fields default to DateTime.MinValue until set, and that is what an unsaved
        /// channel reports for OperDate and LastOperDate.
        /// </summary>
        private System.DateTime m_lastOperDate;
        private long m_operId;
        private System.DateTime m_operDate;
        /// <summary>
        /// Revision is only stored; nothing in this class increments or compares it.
        /// </summary>
        private long m_revision;

        public OrderChannelData()
        { }

        public long Id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        public long TenantId
        {
            get { return m_tenantId; }
            set { m_tenantId = value; }
        }

        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        public int Type
        {
            get { return m_type; }
            set { m_type = value; }
        }

        public string Instroduce
        {
            get { return m_instroduce; }
            set { m_instroduce = value; }
        }

        public bool IsShowOnFront
        {
            get { return m_isShowOnFront; }
            set { m_isShowOnFront = value; }
        }
        public string IsDelete
        {
            get { return m_isDelete; }
            set { m_isDelete = value; }
        }
        public int SortNo
        {
            get { return m_sortNo; }
            set { m_sortNo = value; }
        }

        public long OperId
        {
            get { return m_operId; }
            set { m_operId = value; }
        }

        public System.DateTime OperDate
        {
            get { return m_operDate; }
            set { m_operDate = value; }
        }
        public long LastOperId
        {
            get { return m_lastOperID; }
            set { m_lastOperID = value; }
        }

        public System.DateTime LastOperDate
        {
            get { return m_lastOperDate; }
            set { m_lastOperDate = value; }
        }

        public long Revision
        {
            get { return m_revision; }
            set { m_revision = value; }
        }
    }
}
