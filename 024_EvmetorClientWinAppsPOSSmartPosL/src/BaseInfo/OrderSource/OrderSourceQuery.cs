/*
 * Filter object for looking up order sources by id, code or name on top of the shared BaseQuery
 * fields.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.OrderSource
{
    /// <summary>
    /// 订单来源查询数据类
    /// </summary>
    [Serializable]
    public class OrderSourceQuery : BaseQuery
    {
        /// <summary>
        /// Typed long while OrderSourceData uses int, so copying a query id onto a record needs it
        /// to be within int range.
        /// </summary>
        private long m_orderSourceId;
        /// <summary>
        /// 订单来源ID
        /// </summary>
        public long OrderSourceId
        {
            get { return m_orderSourceId; }
            set { m_orderSourceId = value; }
        }

        private string m_orderSourceCode;
        /// <summary>
        /// 订单来编码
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
    }
}
