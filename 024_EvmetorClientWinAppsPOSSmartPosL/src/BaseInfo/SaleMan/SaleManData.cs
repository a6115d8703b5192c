/*
 * Plain serializable record for one salesperson, with id, code, name and a sales total. Unlike its
 * sibling data classes it derives from nothing, so it has none of the members BaseData provides.
 */
using System;

namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.SaleMan
{
    /// <summary>
    /// 导购员数据类
    /// </summary>
    [Serializable]
    public class SaleManData
    {
        private long m_saleManId;
        /// <summary>
        /// 导购员Id
        /// </summary>
        public long SaleManId
        {
            get { return m_saleManId; }
            set { m_saleManId = value; }
        }

        private string m_saleManCode;
        /// <summary>
        /// 导购员编码
        /// </summary>
        public string SaleManCode
        {
            get { return m_saleManCode; }
            set { m_saleManCode = value; }
        }

        private string m_saleManName;
        /// <summary>
        /// 导购员名称
        /// </summary>
        public string SaleManName
        {
            get { return m_saleManName; }
            set { m_saleManName = value; }
        }

        /// <summary>
        /// A decimal that starts at 0; nothing here sums or updates it, callers fill it.
        /// </summary>
        private decimal m_saleAmount;
        /// <summary>
        /// 导购员业绩
        /// </summary>
        public decimal SaleAmount
        {
            get { return m_saleAmount; }
            set { m_saleAmount = value; }
        }
    }
}
