/*
 * Holds one product promotion rule as plain properties: date and time strings, a weekday number, a
 * scope, item, spec and category ids, prices, a discount rate, full-reduction settings, a member
 * type and item and category lists. Nothing here validates or interprets values, and each property
 * only stores and returns its field. Some fields start at sentinel defaults rather than zero. The
 * Disabled and Enabled list properties share backing fields in pairs, so code that builds a rule
 * must treat each pair as one list. Every list getter creates an empty list when its field is
 * null, so none returns null.
 */
using System;
using System.Collections.Generic;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.AOP.Promotion
{
    /// <summary>
    /// 商品营销
    /// </summary>
    [Serializable]
    public class RegularData : BaseData
    {
        #region Model
        private long m_promotionItemId;
        private DiscountType m_discountType;
        private string m_sheetNo;
        /// <summary>
        /// Dates and times are kept as raw strings, with no parsing or format check here.
        /// </summary>
        private string m_fromDate;
        private string m_toDate;
        private string m_fromTime;
        private string m_toTime;
        /// <summary>
        /// Defaults to ScopeType.Item, the zero value, when never set.
        /// </summary>
        private ScopeType m_scopeType;
        private long m_itemId;
        private long m_categoryId;
        private decimal m_orignalPrice;
        private decimal m_specialPrice;
        /// <summary>
        /// Integer rate with no range check, so 0 or negative values are stored as given.
        /// </summary>
        private int m_discount;
        /// <summary>
        /// Defaults to FullReductionType.Reduce (0) when never set.
        /// </summary>
        private FullReductionType m_fullReductionType;
        private decimal m_fullAmount;
        private decimal m_reduceAmount;
        /// <summary>
        /// A short rather than a bool, and the setter does not limit it to 0 or 1.
        /// </summary>
        private short m_isMultiple;
        /// <summary>
        /// Defaults to ApplyType.All (0) when never set.
        /// </summary>
        private ApplyType m_applyType;
        private long m_specId;
        private decimal m_addPrice;
        /// <summary>
        /// Defaults to PromotionItemApplyMode.Promotion (0) when never set.
        /// </summary>
        private PromotionItemApplyMode m_itemApplyMode;
        private long m_proId;
        /// <summary>
        /// Shared by DisabledItemId and EnabledItemId, whose getters and setters all use this one
        /// field.
        /// </summary>
        private List<RegularItemIdData> m_disabledItemId;
        /// <summary>
        /// Shared in the same way by DisabledCategoryId and EnabledCategoryId.
        /// </summary>
        private List<long> m_disabledCategoryId;
        /// <summary>
        /// Kept apart from the other lists, so gift entries never mix with the item entries.
        /// </summary>
        private List<RegularItemIdData> m_giftItemId;
        /// <summary>
        /// Starts at -1 instead of 0, so an unset Week differs from a stored 0. No meaning for
        /// either number is attached in this class.
        /// </summary>
        private int m_week = -1;
        /// <summary>
        /// Starts at -999, so a rule whose member type was never set can be told apart from member
        /// type 0.
        /// </summary>
        private int m_memberTypeId = -999;

        /// <summary>
        /// 编号
        /// </summary>
        public long PromotionItemId
        {
            set { m_promotionItemId = value; }
            get { return m_promotionItemId; }
        }
        /// <summary>
        /// 优惠形式
        /// </summary>
        public DiscountType DiscountType
        {
            set { m_discountType = value; }
            get { return m_discountType; }
        }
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
        /// 营销创建单号(自动生成，不允许更改)
        /// </summary>
        public string SheetNo
        {
            set { m_sheetNo = value; }
            get { return m_sheetNo; }
        }
        /// <summary>
        /// 营销时间
        /// </summary>
        public string FromDate
        {
            set { m_fromDate = value; }
            get { return m_fromDate; }
        }
        public string ToDate
        {
            set { m_toDate = value; }
            get { return m_toDate; }
        }
        public string FromTime
        {
            set { m_fromTime = value; }
            get { return m_fromTime; }
        }
        public string ToTime
        {
            set { m_toTime = value; }
            get { return m_toTime; }
        }
        public int Week
        {
            set { m_week = value; }
            get { return m_week; }
        }
        public ScopeType ScopeType
        {
            set { m_scopeType = value; }
            get { return m_scopeType; }
        }
        /// <summary>
        /// 商品编号
        /// </summary>
        public long ItemId
        {
            set { m_itemId = value; }
            get { return m_itemId; }
        }
        /// <summary>
        /// 类别编号
        /// </summary>
        public long CategoryId
        {
            set { m_categoryId = value; }
            get { return m_categoryId; }
        }
        /// <summary>
        /// 会员类型编号
        /// </summary>
        public int MemberTypeId
        {
            set { m_memberTypeId = value; }
            get { return m_memberTypeId; }
        }
        /// <summary>
        /// 原价（改价用）
        /// </summary>
        public decimal OrignalPrice
        {
            set { m_orignalPrice = value; }
            get { return m_orignalPrice; }
        }
        /// <summary>
        /// 特价
        /// </summary>
        public decimal SpecialPrice
        {
            set { m_specialPrice = value; }
            get { return m_specialPrice; }
        }
        /// <summary>
        /// 打折率	
        /// </summary>
        public int Discount
        {
            set { m_discount = value; }
            get { return m_discount; }
        }
        /// <summary>
        /// 满减打折类别
        /// </summary>
        public FullReductionType FullReductionType
        {
            set { m_fullReductionType = value; }
            get { return m_fullReductionType; }
        }
        /// <summary>
        /// 满N
        /// </summary>
        public decimal FullAmount
        {
            set { m_fullAmount = value; }
            get { return m_fullAmount; }
        }
        /// <summary>
        /// 减去
        /// </summary>
        public decimal ReduceAmount
        {
            set { m_reduceAmount = value; }
            get { return m_reduceAmount; }
        }
        /// <summary>
        /// 是否允许多次（满送）
        /// </summary>
        public short IsMultiple
        {
            set { m_isMultiple = value; }
            get { return m_isMultiple; }
        }
        /// <summary>
        /// 适用范围
        /// </summary>
        public ApplyType ApplyType
        {
            set { m_applyType = value; }
            get { return m_applyType; }
        }
        public long SpecId
        {
            set { m_specId = value; }
            get { return m_specId; }
        }
        public decimal AddPrice
        {
            set { m_addPrice = value; }
            get { return m_addPrice; }
        }
        public PromotionItemApplyMode ItemApplyMode
        {
            set { m_itemApplyMode = value; }
            get { return m_itemApplyMode; }
        }
        /// <summary>
        /// 商品排除
        /// </summary>
        public List<RegularItemIdData> DisabledItemId
        {
            set
            {
                m_disabledItemId = value;
            }
            get
            {
                // Created on first read. Because RegularItemIdData overrides Equals, Contains,
                // IndexOf and Remove on this list match entries by ItemId and SpecId rather than
                // by reference.
                if (m_disabledItemId == null)
                {
                    m_disabledItemId = new List<RegularItemIdData>();
                }
                return m_disabledItemId;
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
                if (m_disabledCategoryId == null)
                {
                    m_disabledCategoryId = new List<long>();
                }
                return m_disabledCategoryId;
            }
        }
        /// <summary>
        /// 商品排除
        /// </summary>
        public List<RegularItemIdData> EnabledItemId
        {
            set
            {
                // Assigns the field that DisabledItemId also returns. For example, setting
                // EnabledItemId to a two-entry list makes DisabledItemId.Count equal 2.
                m_disabledItemId = value;
            }
            get
            {
                if (m_disabledItemId == null)
                {
                    m_disabledItemId = new List<RegularItemIdData>();
                }
                return m_disabledItemId;
            }
        }
        /// <summary>
        /// 大类排除
        /// </summary>
        public List<long> EnabledCategoryId
        {
            set
            {
                // Uses the same field as DisabledCategoryId, so whichever setter runs last decides
                // the list for both.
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
        public List<RegularItemIdData> GiftItemId
        {
            set
            {
                m_giftItemId = value;
            }
            get
            {
                // Created lazily like the other lists, but from its own field.
                if (m_giftItemId == null)
                {
                    m_giftItemId = new List<RegularItemIdData>();
                }
                return m_giftItemId;
            }
        }
        #endregion Model
    }
}
