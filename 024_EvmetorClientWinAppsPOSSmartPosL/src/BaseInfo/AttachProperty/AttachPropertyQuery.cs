/*
 * Carries the filters for loading attached properties: a brand id, one item id or a string of
 * several item ids, and a flag saying whether properties and their values are wanted. It adds
 * these to whatever BaseQuery supplies and holds no logic of its own.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.AttachProperty
{
    /// <summary>
    /// 附加属性查询数据
    /// </summary>
    [Serializable]
    public class AttachPropertyQuery: BaseQuery
    {
        private long m_brandId;
        private long m_itemId;
        /// <summary>
        /// Null by default. The format of the list is not defined here, so the code that reads it
        /// decides how ids are separated.
        /// </summary>
        private string m_itemIds;
        /// <summary>
        /// Defaults to "1", so a query built without touching this flag asks for properties and
        /// values. Callers must set another string to opt out.
        /// </summary>
        private string m_isAttachPropertyItem="1";

        public AttachPropertyQuery()
        { 
        }

        /// <summary>
        /// 品牌ID
        /// </summary>
        public long BrandId
        {
            get { return m_brandId; }
            set { m_brandId = value; }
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
        /// 菜品编号
        /// </summary>
        public string ItemIds
        {
            get { return m_itemIds; }
            set { m_itemIds = value; }
        }

        /// <summary>
        /// 是否获取属性和属性值 
        /// </summary>
        public string IsAttachPropertyItem
        {
            get { return m_isAttachPropertyItem; }
            set { m_isAttachPropertyItem = value; }
        }
    }
}
