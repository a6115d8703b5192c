/*
 * Holds one row that maps a dish on a takeaway platform to a local dish. The platform side is the
 * E-prefixed category name, item id, item name, spec id and spec name. The local side is ItemId,
 * ItemSpecId, ItemSpecName and the ItemData object. The class is serializable and derives from
 * BaseData. It only stores values: every property is a plain get and set with no checks or derived
 * values.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway
{
    /// <summary>
    /// 菜品对照
    /// </summary>
    [Serializable]
    public class TakeawayItemData : BaseData
    {
        /// <summary>
        /// The constructor only runs BaseData's constructor. Long ids start at 0 and string fields
        /// start as null until they are set.
        /// </summary>
        public TakeawayItemData()
            : base()
        {
        }
        #region TakeawayItemId
        /// <summary>
        /// This is the row's own mapping key, kept apart from both the platform id and the local
        /// item id.
        /// </summary>
        private long m_takeawayItemId;
        /// <summary>
        /// TakeawayItemId
        /// </summary>
        public long TakeawayItemId
        {
            get { return this.m_takeawayItemId; }
            set { this.m_takeawayItemId = value; }
        }
        #endregion
        #region ECategoryName
        /// <summary>
        /// The platform category name is stored as text, and nothing here links it to a local
        /// category.
        /// </summary>
        private string m_eCategoryName;
        /// <summary>
        /// ECategoryName
        /// </summary>
        public string ECategoryName
        {
            get { return this.m_eCategoryName; }
            set { this.m_eCategoryName = value; }
        }
        #endregion
        #region EItemId
        /// <summary>
        /// The platform item id is a long, but ESpecId below is a string. Platform spec ids are
        /// therefore stored as text, not as numbers.
        /// </summary>
        private long m_eitemId;
        /// <summary>
        /// EItemId
        /// </summary>
        public long EItemId
        {
            get { return this.m_eitemId; }
            set { this.m_eitemId = value; }
        }
        #endregion
        #region EitemName
        private string m_eitemName;
        /// <summary>
        /// EitemName
        /// </summary>
        public string EitemName
        {
            get { return this.m_eitemName; }
            set { this.m_eitemName = value; }
        }
        #endregion
        #region ESpecId
        private string m_eSpecId;
        /// <summary>
        /// ESpecId
        /// </summary>
        public string ESpecId
        {
            get { return this.m_eSpecId; }
            set { this.m_eSpecId = value; }
        }
        #endregion
        #region ESpecName
        private string m_eSpecName;
        /// <summary>
        /// ESpecName
        /// </summary>
        public string ESpecName
        {
            get { return this.m_eSpecName; }
            set { this.m_eSpecName = value; }
        }
        #endregion
        #region ItemId
        /// <summary>
        /// ItemId and the ItemData object are assigned on their own. Nothing here keeps ItemId
        /// equal to whatever id the ItemData object carries.
        /// </summary>
        private long m_itemId;
        /// <summary>
        /// ItemId
        /// </summary>
        public long ItemId
        {
            get { return this.m_itemId; }
            set { this.m_itemId = value; }
        }
        #endregion

        /// <summary>
        /// 服务器菜品规格Id
        /// </summary>
        public long ItemSpecId { get; set; }
        /// <summary>
        /// 服务器菜品规格名称
        /// </summary>
        public string ItemSpecName { get; set; }

        /// <summary>
        /// This Type is an OrderPayState, while TakeawayItemQuery.Type is a TakeawayType. Copying
        /// one into the other needs an explicit conversion.
        /// </summary>
        private OrderPayState m_type;
        /// <summary>
        /// 类型
        /// </summary>
        public OrderPayState Type
        {
            get
            {
                return m_type;
            }
            set
            {
                m_type = value;
            }
        }

        /// <summary>
        /// This holds the matched local dish record exactly as the caller sets it. This class never
        /// fills it in or looks it up.
        /// </summary>
        private ItemData m_itemData;
        /// <summary>
        /// 对照的菜品数据
        /// </summary>
        public ItemData ItemData
        {
            get
            {
                return m_itemData;
            }
            set
            {
                m_itemData = value;
            }
        }
    }
}
