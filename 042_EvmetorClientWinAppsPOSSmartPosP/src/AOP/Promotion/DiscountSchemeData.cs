/*
 * Holds one member discount scheme: a name, an owning ProId, a category id, an integer Discount,
 * an ApplyType scope and a list of category ids. Every member is a plain get and set over its
 * field with no validation. DisabledCategoryId and EnabledCategoryId are two views of one backing
 * list, so whatever is assigned or added through one is what the other returns. That list is
 * created empty on first read, so neither property returns null.
 */
using System;
using System.Collections.Generic;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.AOP.Promotion
{
    /// <summary>
    /// 折扣方案（会员）
    /// </summary>
    [Serializable]
    public class DiscountSchemeData : BaseData
    {
        #region Model
        private DiscountType m_discountType;
        private long m_categoryId;
        private int m_discount;
        /// <summary>
        /// Starts at ApplyType.All, the enum's zero value, until a caller assigns something else.
        /// </summary>
        private ApplyType m_applyType;
        private long m_proId;
        /// <summary>
        /// Backs both DisabledCategoryId and EnabledCategoryId, and stays null until one of their
        /// getters runs or a setter assigns it.
        /// </summary>
        private List<long> m_disabledCategoryId;

        /// <summary>
        /// 编号
        /// </summary>
        public long DiscountSchemeCategoryId { get; set; }
        /// <summary>
        /// 主家Id
        /// </summary>
        public long ProId
        {
            set
            {
                m_proId = value;
            }
            get
            {
                return m_proId;
            }
        }
        /// <summary>
        /// 名称
        /// </summary>
        string m_name = "";
        public string Name
        {
            set
            {
                m_name = value;
            }
            get
            {
                return m_name;
            }
        }

        /// <summary>
        /// 大类Id
        /// </summary>
        public long CategoryId
        {
            set
            {
                m_categoryId = value;
            }
            get
            {
                return m_categoryId;
            }
        }
        /// <summary>
        /// 折扣率
        /// </summary>
        public int Discount
        {
            // The integer rate is stored as given, and no range is enforced, so 0 or negative
            // values pass through.
            set
            {
                m_discount = value;
            }
            get
            {
                return m_discount;
            }
        }
        /// <summary>
        /// 适用范围
        /// </summary>
        public ApplyType ApplyType
        {
            set
            {
                m_applyType = value;
            }
            get
            {
                return m_applyType;
            }
        }
        /// <summary>
        /// 大类排除
        /// </summary>
        public List<long> DisabledCategoryId
        {
            set
            {
                m_disabledCategoryId = value;
            }
            get
            {
                // Created lazily, so reading an untouched scheme yields an empty list that callers
                // may add to, and that list is then kept.
                if (m_disabledCategoryId == null)
                {
                    m_disabledCategoryId = new List<long>();
                }
                return m_disabledCategoryId;
            }
        }
        /// <summary>
        /// 大类排除
        /// </summary>
        public List<long> EnabledCategoryId
        {
            set
            {
                // Writes the same field as the DisabledCategoryId setter, so assigning here also
                // replaces the list that DisabledCategoryId returns.
                m_disabledCategoryId = value;
            }
            get
            {
                if (m_disabledCategoryId == null)
                {
                    m_disabledCategoryId = new List<long>();
                }
                return m_disabledCategoryId;
            }
        }
        #endregion Model
    }
}
