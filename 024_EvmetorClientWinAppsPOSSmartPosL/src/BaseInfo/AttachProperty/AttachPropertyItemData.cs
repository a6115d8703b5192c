/*
 * One selectable value of an attached property, carrying a unit price and a quantity. Amount is
 * computed from these two on every read, never stored, so it cannot go stale. Checked marks
 * whether the value is picked, as a string that defaults to "0". PropertyId and PropertyItemId are
 * ints here, while AttachPropertyData.PropertyId is a long, so copying an id between the two types
 * needs a cast.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Common;

namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.AttachProperty
{
    /// <summary>
    /// 附加属性值数据
    /// </summary>
    [System.Serializable]
    public class AttachPropertyItemData : SubBaseData
    {
        private long m_itemId;
        /// <summary>
        /// An int, unlike the long ItemId beside it and the long PropertyId in AttachPropertyData.
        /// </summary>
        private int m_propertyId;
        private string m_propertyCode;
        private int m_propertyItemId;
        private string m_propertyItemCode;
        private string m_propertyItemName;
        private decimal m_price;
        /// <summary>
        /// Defaults to 0, so Amount is 0 until a quantity is set, even when Price is nonzero.
        /// </summary>
        private decimal m_quantity;
        /// <summary>
        /// String selection flag starting at "0", so a new value reads as not picked until a caller
        /// writes another string.
        /// </summary>
        private string m_checked = "0";

        public AttachPropertyItemData()
        { 
        }

        /// <summary>
        /// 菜品ID
        /// </summary>
        public long ItemId
        {
            get { return m_itemId; }
            set { m_itemId = value; }
        }

        /// <summary>
        /// 属性编号
        /// </summary>
        public int PropertyId
        {
            get { return m_propertyId; }
            set { m_propertyId = value; }
        }

        /// <summary>
        /// 属性编码
        /// </summary>
        public string PropertyCode
        {
            get { return m_propertyCode; }
            set { m_propertyCode = value; }
        }

        /// <summary>
        /// 属性值编号
        /// </summary>
        public int PropertyItemId
        {
            get { return m_propertyItemId; }
            set { m_propertyItemId = value; }
        }

        /// <summary>
        /// 属性值编码
        /// </summary>
        public string PropertyItemCode
        {
            get { return m_propertyItemCode; }
            set { m_propertyItemCode = value; }
        }

        /// <summary>
        /// 属性值名称
        /// </summary>
        public string PropertyItemName
        {
            get { return m_propertyItemName; }
            set { m_propertyItemName = value; }
        }

        /// <summary>
        /// 单价
        /// </summary>
        public decimal Price
        {
            get { return m_price; }
            set { m_price = value; }
        }

        /// <summary>
        /// 数量
        /// </summary>
        public decimal Quantity
        {
            get { return m_quantity; }
            set { m_quantity = value; }
        }

        /// <summary>
        /// 小计(Price*Quantity)
        /// </summary>
        public decimal Amount
        {
            // Recomputed on each read. For example, Price 12.50 and Quantity 2 give 25.00. Decimal
            // arithmetic keeps the cents exact, and decimal multiplication throws
            // OverflowException only for results beyond the decimal range.
            get { return Quantity * Price; }
        }

        /// <summary>
        /// 属性值是否选中
        /// </summary>
        public string Checked
        {
            get { return m_checked; }
            // Stored and returned as text, so callers must use the same string values when they
            // set and test it.
            set { m_checked = value; }
        }
    }
}
