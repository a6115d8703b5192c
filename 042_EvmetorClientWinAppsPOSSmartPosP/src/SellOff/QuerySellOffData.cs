/*
 * Data for sell-off listings. SellOffData carries an item's id, code, name, mnemonic, unit, and
 * remaining and stock quantities. SellOffQuery extends BaseQuery with a single item id, a string
 * of ids and a quantity. The two quantity getters trim the stored decimal by formatting it as text
 * and parsing it back, then write the trimmed value into the field before returning it.
 */
using System;

using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.SellOff
{
    public class SellOffData : BaseData
    {
        private long m_itemId;
        private string m_itemCode;
        private string m_itemName;
        private string m_unitName;
        private decimal m_remainQuantity;
        private decimal m_stockQuantity;
        private string m_itemMnemonic;

        public SellOffData()
        { }

        public long ItemId
        {
            get { return m_itemId; }
            set { m_itemId = value; }
        }
        public string ItemName
        {
            get { return m_itemName; }
            set { m_itemName = value; }
        }
        public string itemCode
        {
            get { return m_itemCode; }
            set { m_itemCode = value; }
        }
        public string itemMnemonic
        {
            get { return m_itemMnemonic; }
            set { m_itemMnemonic = value; }
        }

        public string UnitName
        {
            get { return m_unitName; }
            set { m_unitName = value; }
        }

        public decimal RemainQuantity
        {
            get {
                if (m_remainQuantity != 0)
                {
                    // The "#.####" format keeps at most four decimal places, rounding the rest,
                    // and drops trailing zeros, so 3.140000 becomes 3.14 and 2.71828 becomes
                    // 2.7183. Both formatting and parsing use the current culture. Zero is skipped
                    // because "#.####" formats zero as an empty string, which decimal.Parse
                    // rejects.
                    m_remainQuantity = decimal.Parse(m_remainQuantity.ToString("#.####"));
                }
                return m_remainQuantity;
            }
            set { m_remainQuantity = value; }
        }

        public decimal StockQuantity
        {
            get {
                if (m_stockQuantity != 0)
                {
                    // Uses the same four-place trim as RemainQuantity, and the trimmed value
                    // replaces the stored field.
                    m_stockQuantity = decimal.Parse(m_stockQuantity.ToString("#.####"));
                }
                return m_stockQuantity;
            }
            set { m_stockQuantity = value; }
        }
    }

    [Serializable]
    public class SellOffQuery : BaseQuery
    {
        private long m_itemId;
        /// <summary>
        /// Held as one string that the class never splits or checks, so callers set its format.
        /// </summary>
        private string m_itemIds;
        private long m_qty;

        public SellOffQuery() 
        { }
        public long qty
        {
            get { return m_qty; }
            set { m_qty = value; }
        }
        public long ItemId
        {
            get { return m_itemId; }
            set { m_itemId = value; }
        }
        public string ItemIds
        {
            get { return m_itemIds; }
            set { m_itemIds = value; }
        }
    }
}
