/*
 * Holds one regular promotion line as a serializable record that extends BaseData. Each property
 * only returns or overwrites its field, with no checks or side effects. Any value is accepted,
 * including null strings and negative numbers. The record holds a sheet number, a date and time
 * window, a week value, a target that is either an item or a category, a member type, an original
 * and a special price, and a discount.
 */
using System;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Common.ComBase;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Common;
namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.AOP.Promotion {
    /// <summary>
    /// Runtime serialization stores the private m_ fields by name, so renaming them breaks reading
    /// data saved earlier.
    /// </summary>
    [Serializable]
    public class RegularData:BaseData {
        private long m_promotionItemId;
        private DiscountType m_discountType;
        private string m_sheetNo;
        /// <summary>
        /// Dates and times stay as raw strings; nothing here parses them or checks their order, so
        /// FromDate may fall after ToDate.
        /// </summary>
        private string m_fromDate;
        private string m_toDate;
        private string m_fromTime;
        private string m_toTime;
        /// <summary>
        /// Starts at -1 instead of 0, so a record built by the constructor has Week -1 until a
        /// caller assigns it.
        /// </summary>
        private int m_week = -1;
        /// <summary>
        /// Defaults to Item, the enum's 0 value; nothing here clears or checks ItemId or CategoryId
        /// to match it.
        /// </summary>
        private ApplyType m_applyType;
        private long m_itemId;
        private long m_categoryId;
        /// <summary>
        /// Defaults to -999 on construction, and readers see that value until something assigns
        /// MemberTypeId.
        /// </summary>
        private int m_memberTypeId = -999;
        private decimal m_orignalPrice;
        private decimal m_specialPrice;
        /// <summary>
        /// Stored as an int, so no fractional discount fits; its scale is whatever the code that
        /// fills it uses.
        /// </summary>
        private int m_discount;
        public RegularData():base() {
        }
        public long PromotionItemId {
            get {
                return m_promotionItemId;
            }
            set {
                m_promotionItemId = value;
            }
        }
        public DiscountType DiscountType {
            get {
                return m_discountType;
            }
            set {
                m_discountType = value;
            }
        }
        public string SheetNo {
            get {
                return m_sheetNo;
            }
            set {
                m_sheetNo = value;
            }
        }
        public string FromDate {
            get {
                return m_fromDate;
            }
            set {
                m_fromDate = value;
            }
        }
        public string ToDate {
            get {
                return m_toDate;
            }
            set {
                m_toDate = value;
            }
        }

        public string FromTime {
            get {
                return m_fromTime;
            }
            set {
                m_fromTime = value;
            }
        }
        public string ToTime {
            get {
                return m_toTime;
            }
            set {
                m_toTime = value;
            }
        }

        public int Week {
            get {
                return m_week;
            }
            set {
                m_week = value;
            }
        }

        public ApplyType ApplyType {
            get {
                return m_applyType;
            }
            set {
                m_applyType = value;
            }
        }
        public long ItemId {
            get {
                return m_itemId;
            }
            set {
                m_itemId = value;
            }
        }
        public long CategoryId {
            get {
                return m_categoryId;
            }
            set {
                m_categoryId = value;
            }
        }
        public int MemberTypeId {
            get {
                return m_memberTypeId;
            }
            set {
                m_memberTypeId = value;
            }
        }

        public decimal OrignalPrice {
            get {
                return m_orignalPrice;
            }
            set {
                m_orignalPrice = value;
            }
        }
        public decimal SpecialPrice {
            get {
                return m_specialPrice;
            }
            set {
                m_specialPrice = value;
            }
        }

        public int Discount {
            get {
                return m_discount;
            }
            set {
                m_discount = value;
            }
        }
    }
}
