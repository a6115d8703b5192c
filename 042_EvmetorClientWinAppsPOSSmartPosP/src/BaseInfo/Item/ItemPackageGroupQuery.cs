/*
 * Query counterpart of the package group data, with the same identity, name and selection fields
 * plus an ItemIds filter string. IsMustSelect and IsMultiSelect are bools here, while
 * ItemPackageGroupData holds the same flags as strings, so mapping between the two classes needs a
 * bool-to-string conversion. The constructor sets the name to "默认分组", both flags to false and
 * SelectQty to zero.
 */
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item
{
    /// <summary>
    /// 套餐组合分组
    /// </summary>
    [System.Serializable()]
    public class ItemPackageGroupQuery : BaseQuery
    {
        private long m_id;

        public long Id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        private long m_tenantid;

        public long TenantId
        {
            get { return m_tenantid; }
            set { m_tenantid = value; }
        }

        private long m_branchid;

        public long BranchId
        {
            get { return m_branchid; }
            set { m_branchid = value; }
        }

        private long m_itemId;

        public long ItemId
        {
            get { return m_itemId; }
            set { m_itemId = value; }
        }

        private string m_name;
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        /// <summary>
        /// A bool here, while ItemPackageGroupData stores this flag as a string defaulting to "N".
        /// </summary>
        private bool m_isMustSelect;
        public bool IsMustSelect
        {
            get { return m_isMustSelect; }
            set { m_isMustSelect = value; }
        }

        private decimal m_selectQty;
        public decimal SelectQty
        {
            get { return m_selectQty; }
            set { m_selectQty = value; }
        }


        private bool m_isMultiSelect;
        public bool IsMultiSelect
        {
            get { return m_isMultiSelect; }
            set { m_isMultiSelect = value; }
        }
        public ItemPackageGroupQuery()
        {
            m_name = "默认分组";
            m_isMustSelect = false;
            m_selectQty = default(decimal);
            m_isMultiSelect = false;
        }

        /// <summary>
        /// Kept as one unparsed string; its format is set entirely by the code that fills in the
        /// query.
        /// </summary>
        private string m_itemIds;
        /// <summary>
        /// 条件筛选
        /// </summary>
        public string ItemIds
        {
            get { return m_itemIds; }
            set { m_itemIds = value; }
        }
    }
}
