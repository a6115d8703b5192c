/*
 * Carries the filter values for looking up dish-mapping rows. These are the mapping key, the
 * platform item id and name, the local item id and a TakeawayType. It derives from BaseQuery and
 * only stores values.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Takeaway
{
    /// <summary>
    /// 菜品对照
    /// </summary>
    public class TakeawayItemQuery : BaseQuery
    {
        /// <summary>
        /// The constructor only chains to BaseQuery. Unset ids stay 0 and the platform item name
        /// stays null.
        /// </summary>
        public TakeawayItemQuery()
            : base()
        {
        }
        #region TakeawayItemId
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
        #region EItemId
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
        #region ItemId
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
        /// Type is a TakeawayType here, not the OrderPayState used by TakeawayItemData. Filtering
        /// against stored rows therefore needs a conversion between the two enums.
        /// </summary>
        private TakeawayType m_type;
        /// <summary>
        /// 类型
        /// </summary>
        public TakeawayType Type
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
    }
}
