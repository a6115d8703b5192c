/*
 * Describes an attached property of a dish item or category as a tree node. Properties holds child
 * nodes, Items holds the node's selectable values, and Owner points back to the parent. The two
 * directions are independent fields: adding a node to a parent's Properties does not set its
 * Owner, and setting Owner does not add it to the parent's list. Both lists start empty, but their
 * setters store whatever reference they receive, including null.
 */
using System;
using System.Collections.Generic;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Common;

namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.AttachProperty
{
    /// <summary>
    /// 附加属性数据
    /// </summary>
    [System.Serializable]
    public class AttachPropertyData : SubBaseData
    {
        private long m_itemId;
        private long m_categoryId;
        private long m_propertyId;
        private string m_propertyCode;
        private string m_propertyName;
        /// <summary>
        /// Null for a top-level node. Code that walks upward must stop at null.
        /// </summary>
        private AttachPropertyData m_owner;
        /// <summary>
        /// Both lists start empty so callers can iterate or add without a null check, unless a
        /// setter later replaces them with null.
        /// </summary>
        private List<AttachPropertyData> m_properties = new List<AttachPropertyData>();
        private List<AttachPropertyItemData> m_items = new List<AttachPropertyItemData>();

        /// <summary>
        /// Compared as text, with "0" as the default, so code that has never set it sees the
        /// single-choice case.
        /// </summary>
        private string m_isIncludeQuantity = "0"; //是否是多个选择，如果选择多个表示其选择由内部循环进行更改

        public AttachPropertyData()
        { 
        }

        /// <summary>
        /// 菜品编号
        /// </summary>
        public long ItemId
        {
            get { return m_itemId; }
            set { m_itemId = value; }
        }

        /// <summary>
        /// 品类编号
        /// </summary>
        public long CategoryId
        {
            get { return m_categoryId; }
            set { m_categoryId = value; }
        }

        /// <summary>
        /// 属性编号
        /// </summary>
        public long PropertyId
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
        /// 属性名称
        /// </summary>
        public string PropertyName
        {
            get { return m_propertyName; }
            set { m_propertyName = value; }
        }

        /// <summary>
        /// 包含属性集
        /// </summary>
        public List<AttachPropertyData> Properties
        {
            get { return m_properties; }
            // The caller's list reference is stored as given. Later changes the caller makes to
            // that list appear here, and assigning null makes Properties return null, since this
            // getter has no lazy rebuild.
            set { m_properties = value; }
        }

        /// <summary>
        /// 属性值集
        /// </summary>
        public List<AttachPropertyItemData> Items
        {
            get { return m_items; }
            // Same storage rule as Properties: the reference is kept as given, and null is not
            // replaced.
            set { m_items = value; }
        }

        /// <summary>
        /// 是否是多个选择，如果选择多个表示其选择由内部循环进行更改 
        /// </summary>
        public string IsIncludeQuantity
        {
            get { return m_isIncludeQuantity; }
            set { m_isIncludeQuantity = value; }
        }

        /// <summary>
        /// 父级
        /// </summary>
        public AttachPropertyData Owner
        {
            get { return m_owner; }
            // Only this field is set. The parent's Properties list is not touched.
            set { m_owner = value; }
        }
    }
}
