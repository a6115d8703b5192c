using System;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.AOP.Promotion;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.AOP.Promotion
{
    /// <summary>
    /// 应用结果信息
    /// </summary>
    [Serializable]
    public class ApplyResultData
    {
        /// <summary>
        /// Defaults to "Promotion" until the caller sets another source.
        /// </summary>
        private string m_source = "Promotion";
        private RegularData m_reguarData;
        /// <summary>
        /// Value and quantity start at zero, so an unset result adds nothing to an order.
        /// </summary>
        private decimal m_price = 0;
        private decimal m_saleQuantity = 0;

        public ApplyResultData()
        {
        }

        /// <summary>
        /// 属性描述: 来源
        /// 属性类型: string
        /// 字段名: m_source
        /// </summary>
        public string Source
        {
            set { m_source = value; }
            get { return m_source; }
        }

        /// <summary>
        /// 属性描述: 执行的Rule信息
        /// 属性类型: Evmetor.Client.WinApps.POS.SmartPos.LocalMode.AOP.Promotion.RegularData
        /// 字段名: m_reguarData
        /// </summary>
        public Evmetor.Client.WinApps.POS.SmartPos.LocalMode.AOP.Promotion.RegularData ReguarData
        {
            set { m_reguarData = value; }
            get { return m_reguarData; }
        }

        /// <summary>
        /// 属性描述: 劵值
        /// 属性类型: decimal
        /// 字段名: m_price
        /// </summary>
        public decimal Price
        {
            set { m_price = value; }
            get { return m_price; }
        }

        /// <summary>
        /// 属性描述: 数量
        /// 属性类型: decimal
        /// 字段名: m_saleQuantity
        /// </summary>
        public decimal SaleQuantity
        {
            set { m_saleQuantity = value; }
            get { return m_saleQuantity; }
        }

    }
}
