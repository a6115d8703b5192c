/*
 * Plain serializable record for one order source, holding its id, code, name and a count of orders
 * from that source not yet accepted.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.OrderSource
{
    /// <summary>
    /// 订单来源数据类
    /// </summary>
    [Serializable]
    public class OrderSourceData : BaseData
    {
        private int m_orderSourceId;
        /// <summary>
        /// 订单来源ID
        /// </summary>
        public int OrderSourceId
        {
            get { return m_orderSourceId; }
            set { m_orderSourceId = value; }
        }

        private string m_orderSourceCode;
        /// <summary>
        /// 订单来源编码
        /// </summary>
        public string OrderSourceCode
        {
            get { return m_orderSourceCode; }
            set { m_orderSourceCode = value; }
        }

        private string m_orderSourceName;
        /// <summary>
        /// 订单来源名称
        /// </summary>
        public string OrderSourceName
        {
            get { return m_orderSourceName; }
            set { m_orderSourceName = value; }
        }

        /// <summary>
        /// The explicit 0 matches the int default; the setter takes any value, negatives included,
        /// so callers own keeping the count meaningful.
        /// </summary>
        private int m_unReceiveOrderCount = 0;
        /// <summary>
        /// 未接受的订单数
        /// </summary>
        public int UnReceiveOrderCount
        {
            get { return m_unReceiveOrderCount; }
            set { m_unReceiveOrderCount = value; }
        }
    }
}
