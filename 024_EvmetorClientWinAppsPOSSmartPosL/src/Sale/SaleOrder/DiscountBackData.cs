/*
 * Serializable record of a line's promotion flag together with the unit price and the amount it
 * carried before a discount was applied. Each property reads and writes its backing field directly
 * with no validation, so all three read as zero until assigned.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Sale.SaleOrder
{
    /// <summary>
    /// 授权退货
    /// </summary>
    [Serializable]
    public class DiscountBackData
    {
        #region 成员变量

        private int m_discountType;                 // 促销标记
        /// <summary>
        /// Holds the pre-discount price exactly as given; nothing here recomputes it from
        /// CacheAmount or checks the two against each other.
        /// </summary>
        private decimal m_cachePrice;               // 原单价
        private decimal m_cacheAmount;              // 折扣前金额

        #endregion

        #region 构造函数

        public DiscountBackData()
        {
        }

        #endregion

        #region 属性

        /// <summary>
        /// 促销标记
        /// </summary>
        public int DiscountType
        {
            get { return m_discountType; }
            set { m_discountType = value; }
        }

        /// <summary>
        /// 原单价
        /// </summary>
        public decimal CachePrice
        {
            get { return m_cachePrice; }
            set { m_cachePrice = value; }
        }

        /// <summary>
        /// 折扣前金额
        /// </summary>
        public decimal CacheAmount
        {
            get { return m_cacheAmount; }
            set { m_cacheAmount = value; }
        }

        #endregion
    }
}
