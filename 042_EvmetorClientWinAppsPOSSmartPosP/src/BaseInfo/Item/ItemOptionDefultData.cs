/*
 * Holds a set of default item option flags, each a string with a preset value. Two flag styles sit
 * side by side: IsManageSpec, IsLimitQuantity, IsWeight and IsModifyStock default to "0", while
 * IsAllowDiscount, IsLimitSaleTime, IsAllowCouponPay and IsAllowMemberPay default to "Y". Code
 * that reads these flags must compare each one against the style its own default uses.
 */
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item
{
    /// <summary>
    /// 默认 ItemSetOpion表数据
    /// </summary>
    [Serializable]
    public class ItemOptionDefultData
    {
        /// <summary>
        /// Numeric-string style flag defaulting to "0", unlike the "Y" flags further down.
        /// </summary>
        private string m_isManageSpec = "0";

        public string IsManageSpec
        {
            get { return m_isManageSpec; }
            set { m_isManageSpec = value; }
        }
        private string m_isLimitQuantity = "0";

        public string IsLimitQuantity
        {
            get { return m_isLimitQuantity; }
            set { m_isLimitQuantity = value; }
        }
        private string m_isWeight = "0";

        public string IsWeight
        {
            get { return m_isWeight; }
            set { m_isWeight = value; }
        }
        /// <summary>
        /// Defaults to "Y", so a new instance allows discounts unless a caller changes it.
        /// </summary>
        private string m_isAllowDiscount = "Y";

        public string IsAllowDiscount
        {
            get { return m_isAllowDiscount; }
            set { m_isAllowDiscount = value; }
        }
        private string m_isModifyStock = "0";

        public string IsModifyStock
        {
            get { return m_isModifyStock; }
            set { m_isModifyStock = value; }
        }
        /// <summary>
        /// Also "Y" by default, so sale-time limiting starts switched on for a new instance.
        /// </summary>
        private string m_isLimitSaleTime = "Y";

        public string IsLimitSaleTime
        {
            get { return m_isLimitSaleTime; }
            set { m_isLimitSaleTime = value; }
        }
        private string m_isAllowCouponPay = "Y";

        public string IsAllowCouponPay
        {
            get { return m_isAllowCouponPay; }
            set { m_isAllowCouponPay = value; }
        }
        private string m_isAllowMemberPay = "Y";

        public string IsAllowMemberPay
        {
            get { return m_isAllowMemberPay; }
            set { m_isAllowMemberPay = value; }
        }
    }
}
