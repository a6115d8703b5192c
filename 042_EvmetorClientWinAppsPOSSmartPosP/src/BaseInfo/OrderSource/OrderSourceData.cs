/*
 * OrderSourceData holds one order source with a count of orders not yet received, and
 * OrderSourceQuery holds the id, code and name used to look sources up. The data class keeps its
 * id as an int and the query keeps it as a long, so moving a query id into the data class needs an
 * explicit cast.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.OrderSource
{
    /// <summary>
    /// 订单来源信息业务模型类
    /// </summary>
    [Serializable]
    public class OrderSourceData : BaseData
    {
        private int m_orderSourceId;
        private string m_orderSourceCode;
        private string m_orderSourceName;
        /// <summary>
        /// An int starting at 0; it is only stored here and nothing in this class changes it.
        /// </summary>
        private int m_unReceiveOrderCount;

        /// <summary>
        /// All fields start at their defaults: the id and the count at 0, the strings null.
        /// </summary>
        public OrderSourceData()
        {
        }

        public int OrderSourceId
        {
            get { return m_orderSourceId; }
            set { m_orderSourceId = value; }
        }

        public string OrderSourceCode
        {
            get { return m_orderSourceCode; }
            set { m_orderSourceCode = value; }
        }

        public string OrderSourceName
        {
            get { return m_orderSourceName; }
            set { m_orderSourceName = value; }
        }

        public int UnReceiveOrderCount
        {
            get { return m_unReceiveOrderCount; }
            set { m_unReceiveOrderCount = value; }
        }
    }

    /// <summary>
    /// 订单来源查询条件类
    /// </summary>
    [Serializable]
    public class OrderSourceQuery : BaseQuery
    {
        private long m_orderSourceId;
        private string m_orderSourceCode;
        private string m_orderSourceName;

        /// <summary>
        /// Leaves the id at 0 and the code and name null.
        /// </summary>
        public OrderSourceQuery()
        {
        }

        public long OrderSourceId
        {
            get { return m_orderSourceId; }
            set { m_orderSourceId = value; }
        }

        public string OrderSourceCode
        {
            get { return m_orderSourceCode; }
            set { m_orderSourceCode = value; }
        }

        public string OrderSourceName
        {
            get { return m_orderSourceName; }
            set { m_orderSourceName = value; }
        }
    }
}
