/*
 * Serializable record of one promotion result for an item, linking the rule that produced it
 * (RegularData) to a source label that defaults to "Promotion", plus a price adjustment and a
 * quantity that both start at zero until set.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.AOP.Promotion;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.AOP.Promotion
{
    [Serializable()]
    public class ApplyResultData
    {
        public ApplyResultData()
        { }
        /// <summary>
        /// Keeps "Promotion" unless a caller assigns another value through Source.
        /// </summary>
        private string m_source = "Promotion";
        public string Source
        {
            get { return this.m_source; }
            set { this.m_source = value; }
        }
        /// <summary>
        /// Stays null until assigned, so readers of ReguarData must allow for a result that carries
        /// no rule.
        /// </summary>
        private RegularData m_reguarData;
        public RegularData ReguarData
        {
            get { return this.m_reguarData; }
            set { this.m_reguarData = value; }
        }
        private decimal m_price = 0m;
        /// <summary>
        /// 表示一个货品内部的促销，为负数，如10元变8元，这10元就会划到这件货品中
        /// </summary>
        public decimal Price
        {
            get { return this.m_price; }
            set { this.m_price = value; }
        }
        private decimal m_saleQuantity = 0m;
        /// <summary>
        /// 在营销促销中，表示送的数量
        /// </summary>
        public decimal SaleQuantity
        {
            get { return this.m_saleQuantity; }
            set { this.m_saleQuantity = value; }
        }
    }
}
