/*
 * Pairs an item id and a spec id with the spec's name, regular price and member price. Both prices
 * are decimals that default to 0, and no fallback is coded. A spec whose member price was never
 * set therefore reads VipPrice as 0 instead of falling back to Price.
 */
using System;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item
{
    /// <summary>
    /// 商品规格
    /// </summary>
    [Serializable]
    public class ItemSpc
    {
        private long m_itemId;
        /// <summary>
        ///  商品Id
        /// </summary>
        public long ItemId
        {
            get { return m_itemId; }
            set { m_itemId = value; }
        }
        private long m_specId;
        /// <summary>
        ///  规格Id
        /// </summary>
        public long SpecId
        {
            get { return m_specId; }
            set { m_specId = value; }
        }

        private string m_specName;
        /// <summary>
        ///  规格名
        /// </summary>
        public string SpecName
        {
            get { return m_specName; }
            set { m_specName = value; }
        }

        private decimal m_price;
        /// <summary>
        /// 规格价格
        /// </summary>
        public decimal Price
        {
            get { return m_price; }
            set { m_price = value; }
        }

        /// <summary>
        /// Independent of Price; nothing here keeps VipPrice at or below Price.
        /// </summary>
        private decimal m_vipPrice;
        /// <summary>
        /// 会员规格价格
        /// </summary>
        public decimal VipPrice
        {
            get { return m_vipPrice; }
            set { m_vipPrice = value; }
        }
    }
}
