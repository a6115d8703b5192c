/*
 * Describes one selectable value of an attached property, with its price, quantity and selection
 * state. Amount is derived as Quantity times Price, IsItemNumEqual is derived from
 * NotItemNumEqual, and the Equals overload decides when two values count as the same by ids,
 * codes, name, price and quantity. Fields that start as "0" or as an empty string are text flags
 * rather than bool.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.AttachProperty
{
    /// <summary>
    /// 附属属性信息对象模型
    /// </summary>
    [Serializable]
    public class AttachPropertyItemData : SubBaseData
    {
        /// <summary>  
        /// 商品ID 
        /// </summary> 
        private long m_itemId;
        /// <summary>  
        /// 属性ID 
        /// </summary> 
        private long m_propertyId;
        /// <summary>  
        /// 属性代码 
        /// </summary> 
        private string m_propertyCode;
        /// <summary>  
        /// 属性值ID 
        /// </summary> 
        private long m_propertyItemId;
        /// <summary>  
        /// 属性值代码 
        /// </summary> 
        private string m_propertyItemCode;
        /// <summary>  
        /// 属性值名称 
        /// </summary> 
        private string m_propertyItemName ;
        /// <summary>
        /// 价格  
        /// </summary> 
        private decimal m_price;
        /// <summary>
        /// 数量  
        /// </summary> 
        private decimal  m_quantity;
        /// <summary>  
        /// 可编辑价格 
        /// </summary>
        private bool m_isEditPrice;
        /// <summary>
        /// Stored and returned as set; it takes no part in Amount or Equals.
        /// </summary>
        private decimal m_vipPrice;
        /// <summary>
        /// Starts as "0"; Equals does not compare it, so two values that differ only here count as
        /// equal.
        /// </summary>
        private string m_checked = "0";

        /// <summary>
        /// Add and Sub start as empty strings rather than null, so reading them before assignment
        /// gives "".
        /// </summary>
        private string m_add = "";
        private string m_sub = "";
        /// <summary>
        /// 0    关联自身商品 1 不关联自身商品
        /// </summary>
        public int NotItemNumEqual { set; get; }
        /// <summary>
        /// 是否关联自身商品
        /// </summary>
        public bool IsItemNumEqual
        {
            // True only when NotItemNumEqual is exactly 0; 1 or any other number, such as -1,
            // gives false.
            get
            {
                return NotItemNumEqual == 0;
            }
        }

        /// <summary>
        /// 临时厨打单位
        /// </summary>
        public string TempKitchen { get; set; } = "";

        /// <summary>
        /// 是否自动点选厨打
        /// </summary>
        public bool IsRelatedKitchen { set; get; }
        /// <summary>
        /// 属性值图标路径
        /// </summary>
        public string PropertyIcon { set; get; }

    

        public AttachPropertyItemData()
        {
        }

        public long ItemId
        {
            get { return m_itemId; }
            set { m_itemId = value; }
        }

        public long PropertyId
        {
            get { return m_propertyId; }
            set { m_propertyId = value; }
        }
        public string PropertyCode
        {
            get { return m_propertyCode; }
            set { m_propertyCode = value; }
        }

        public long PropertyItemId
        {
            get { return m_propertyItemId; }
            set { m_propertyItemId = value; }
        }
        public string PropertyItemCode
        {
            get { return m_propertyItemCode; }
            set { m_propertyItemCode = value; }
        }
        public string PropertyItemName
        {
            get { return m_propertyItemName; }
            set { m_propertyItemName = value; }
        }

        public decimal Price
        {
            get { return m_price; }
            set { m_price = value; }
        }

        public decimal VipPrice
        {
            get { return m_vipPrice; }
            set { m_vipPrice = value; }
        }

        public decimal Quantity
        {
            get { return m_quantity; }
            set { m_quantity = value; }
        }

        public bool IsEditPrice
        {
            get { return m_isEditPrice; }
            set { m_isEditPrice = value; }
        }

        /// <summary>
        /// Computed on each read and never stored; for Quantity 2 and Price 3.5 it returns 7.0.
        /// Decimal multiplication throws OverflowException when the product is outside the decimal
        /// range.
        /// </summary>
        public decimal Amount
        {
            get
            {
                return Quantity*Price;
            }
        }

        public string Checked
        {
            get { return m_checked; }
            set { m_checked = value; }
        }

        public string Add
        {
            get { return m_add; }
            set { m_add = value; }
        }

        public string Sub
        {
            get { return m_sub; }
            set { m_sub = value; }
        }

        /// <summary>
        /// 判断相同
        /// </summary>
        /// <param name="attachPropertyItemData"></param>
        /// <returns></returns>
        public bool Equals(AttachPropertyItemData attachPropertyItemData)
        {
            // This overload, not object.Equals, runs only when it is called with an argument typed
            // AttachPropertyItemData; a null argument returns false instead of throwing.
            if(attachPropertyItemData==null)
            {
                return false;
            }
            // Strings are compared with !=, which compares their text ordinally, and two nulls
            // count as equal.
            if (attachPropertyItemData.PropertyId != PropertyId
                || attachPropertyItemData.PropertyCode != PropertyCode
                || attachPropertyItemData.ItemId != ItemId
                || attachPropertyItemData.PropertyItemId != PropertyItemId
                || attachPropertyItemData.PropertyItemName != PropertyItemName
                || attachPropertyItemData.PropertyItemCode != PropertyItemCode
                )
            {
                return false;
            }
            // Decimal != compares values, so 1.0 and 1.00 are equal here; VipPrice, IsEditPrice
            // and the kitchen and icon settings are not compared.
            if (attachPropertyItemData.Price != Price
                || attachPropertyItemData.Quantity != Quantity)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Auto-property that defaults to 0 and is not compared by Equals.
        /// </summary>
        public int SortNo
        {
            set;
            get;
        }
    }
}
