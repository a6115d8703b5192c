/*
 * Holds one attached property of an item or category as a node in a tree: Owner links up to the
 * parent node, Properties holds child nodes and Items holds the selectable values. Both lists
 * start empty, so a new node can be filled with Add without a null check, but their setters accept
 * any list, including null. Setting Owner does not add the node to the parent's Properties, nor
 * the other way round, so code that builds the tree keeps both links in step.
 */
using System;
using System.Collections.Generic;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.AttachProperty
{
    /// <summary>
    /// 附属属性对象模型
    /// </summary>
    [Serializable]
    public class AttachPropertyData : SubBaseData
    {
        /// <summary>
        /// 商品ID
        /// </summary>
        private long m_itemId;
        /// <summary>
        /// 类别ID
        /// </summary>
        private long m_categoryId;
        /// <summary>
        /// 属性ID
        /// </summary>
        private long m_propertyId;
        /// <summary>
        /// 属性代码
        /// </summary>
        private string m_propertyCode;
        /// <summary>
        /// 属性名称
        /// </summary>
        private string m_propertyName;
        /// <summary>
        /// 所属属性
        /// </summary>
        private AttachPropertyData m_owner;
        /// <summary>
        /// 子属性集合
        /// </summary>
        private List<AttachPropertyData> m_properties = new List<AttachPropertyData>();
        /// <summary>
        /// 属性值集合
        /// </summary>
        private List<AttachPropertyItemData> m_items = new List<AttachPropertyItemData>();
        /// <summary>
        /// 是否包含数量
        /// </summary>
        private string m_isIncludeQuantity = "0";

        /// <summary>
        /// Leaves the ids at zero, the code and name null, and IsIncludeQuantity at "0".
        /// </summary>
        public AttachPropertyData()
        {
        }

        public long ItemId
        {
            get { return m_itemId; }
            set { m_itemId = value; }
        }

        public long CategoryId
        {
            get { return m_categoryId; }
            set { m_categoryId = value; }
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

        public string PropertyName
        {
            get { return m_propertyName; }
            set { m_propertyName = value; }
        }

        /// <summary>
        /// Returns the list the node holds, so changes made through it change this node; assigning
        /// replaces the whole list.
        /// </summary>
        public List<AttachPropertyData> Properties
        {
            get { return m_properties; }
            set { m_properties = value; }
        }

        public List<AttachPropertyItemData> Items
        {
            get { return m_items; }
            set { m_items = value; }
        }

        /// <summary>
        /// A string flag that starts at "0"; no other value is checked here.
        /// </summary>
        public string IsIncludeQuantity
        {
            get { return m_isIncludeQuantity; }
            set { m_isIncludeQuantity = value; }
        }

        public AttachPropertyData Owner
        {
            get { return m_owner; }
            set { m_owner = value; }
        }
    }
}
